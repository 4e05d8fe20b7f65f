/*
 * Wraps the isCircCol flag in a dependency property and supplies a change handler that rebuilds
 * ColumnRect by calling CalculateColumn.
 */
using System.Windows;

using BraveRex.Controls.Viewers;
using EC7.Common;

namespace EC7.Controls {
	public partial class CircularPadDiagonalSectionShape : FoundationSectionShape {
		public bool isCircCol { get { return (bool)GetValue(isCircColProperty); } set { SetValue(isCircColProperty, value); } }
		protected virtual void OnisCircColChanged(bool oldValue, bool newValue) { ColumnRect = CalculateColumn(); }
	}
}
