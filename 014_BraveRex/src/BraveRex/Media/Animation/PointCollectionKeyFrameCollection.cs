/*
 * Freezable list of point-collection key frames; the framework calls CreateInstanceCore for an
 * empty instance when it copies one.
 */
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using System.Windows.Media.Animation;

namespace BraveRex.Media.Animation {
	public sealed class PointCollectionKeyFrameCollection: FreezableCollection<PointCollectionKeyFrame> {

	

		#region Methods

		protected override Freezable CreateInstanceCore() {
			return (new PointCollectionKeyFrameCollection());
		}
		#endregion
	}
}
