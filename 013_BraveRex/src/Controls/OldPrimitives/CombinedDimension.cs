/*
 * Holds the state of a combined dimension: a map from each ExtendedDimension to a string, a map
 * from each ExtensionLine to an int, a pen, and three WPF containers. The constructor creates all
 * of them empty. The containers have private setters, so outside code can fill them but cannot
 * replace them.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace BraveRex.Controls.OldPrimitives
{
	public class CombinedDimension
	{
		public Dictionary<ExtendedDimension, string> Dimensions;
		public Dictionary<ExtensionLine, int> ExtensionLines;

		public Pen pen;

		private DrawingGroup drawing;

		private GeometryGroup dimensionGeometries;

		private DrawingGroup dimensionDrawings;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CombinedDimension(Pen pen)
		{
			ExtensionLines =
				new Dictionary<ExtensionLine, int>();
			Dimensions =
				new Dictionary
					<ExtendedDimension, string>();
			DimensionGeometries =
				new GeometryGroup();
			Drawing = new DrawingGroup();
			// The pen is stored as passed; a null pen is not rejected here.
			this.pen = pen;
			DimensionDrawings = new DrawingGroup();
		}

		public DrawingGroup Drawing
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return drawing; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { drawing = value; }
		}

		public GeometryGroup DimensionGeometries
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return dimensionGeometries; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { dimensionGeometries = value; }
		}

		public DrawingGroup DimensionDrawings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return dimensionDrawings; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { dimensionDrawings = value; }
		}
	}
}
