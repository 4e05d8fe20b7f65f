using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;


namespace BraveRex.OldControls.Primitives
{
	/// <summary>
	/// Lays out dimension annotations: UpdateDimensions repeatedly nudges extension lines and
	/// connection points until nothing moves, and only then rebuilds the geometries.
	/// </summary>
	public class DimensionDrawer
	{
		readonly Pen pen;
		readonly List <KeyValuePair<string, Geometry>> labels;
		readonly HashSet<ExtensionLine> extensionLines;
		List<SimpleDimension> simpleDimensions;
		double padding;
		double exPadding;
		double protuberance;
		List<DimensionBase> dimensions;

		public ILookup<string, Geometry> Geometries { get; private set; }
		public ILookup<string, LabelDescription> Labels { get; private set; }
		public List<DimensionBase> Dimensions { get => dimensions; set => dimensions = value; }
		public double Padding { get => padding; set => padding = value; }
		public double ExPadding { get => exPadding; set => exPadding = value; }
		public double Protuberance { get => protuberance; set => protuberance = value; }

		public DimensionDrawer()
		{
			Dimensions = new List<DimensionBase>();
			// Transparent because this pen is only used for stroke hit tests in SomeOtherFunc,
			// which sets its thickness before each use.
			pen = new Pen( Brushes.Transparent, 1) { StartLineCap = PenLineCap.Flat, EndLineCap = PenLineCap.Flat };
			labels = new List<KeyValuePair<string, Geometry>>();
			extensionLines = new HashSet<ExtensionLine>();
			simpleDimensions = new List<SimpleDimension>(0);
		}


		public void UpdateDimensions(Duration duration)
		{
			foreach( ExtensionLine extensionLine in extensionLines)
			{
				extensionLine.FindExtensionLineIntersections();
			}
			simpleDimensions = SomeFunc( Dimensions);
			// Shortest segment first, by squared length: lengths 3 and 4 give 9 − 16 = −7, so the
			// 3 sorts first. SomeOtherFunc relies on this order to test each segment only against
			// shorter ones.
			simpleDimensions.Sort (( a, b) => Convert.ToInt32( a.Vector.LengthSquared - b.Vector.LengthSquared) );
			// Повторять, пока хоть что-то смещается
			bool flag = true;
			// Ends only after a full pass in which no padding, rearrangement or segment push
			// reports a change.
			while( flag)
			{
				flag = false;
				// Extension lines with the largest ShortestLineBefore count get their padding
				// first.
				foreach (ExtensionLine extensionLine in extensionLines.OrderByDescending( p => p.ShortestLineBefore().Count) )
				{
					flag |= extensionLine.ApplyPadding(Padding);
				}
				foreach (DirectDimension directDimension in from d in Dimensions
																										where ( d is DirectDimension)
																										select ( d as DirectDimension) )
				{
					directDimension.ArrangeConnectionPoints();
				}
				foreach( DimensionBase dimension in Dimensions)
				{
					flag |= dimension.RearrangeConnectionPoints(Padding);
				}
				flag |= SomeOtherFunc( simpleDimensions);
			}
			// Geometry is built once, after the layout has settled, so the animation duration
			// applies to the final positions only.
			foreach (DimensionBase dimension in Dimensions)
			{
				dimension.UpdateGeometry(duration, Protuberance);
			}
			foreach (ExtensionLine extensionLine in extensionLines)
			{
				extensionLine.EditGeometries(duration, Protuberance, ExPadding);
			}
		}


		/// <summary>
		/// Flattens Dimensions into segments: simple dimensions as they are, and multi-dimensions
		/// as the segments of each figure. Any other dimension type is skipped.
		/// </summary>
		List <SimpleDimension> SomeFunc (List <DimensionBase> dimensions)
		{
			List<SimpleDimension> dims = new List<SimpleDimension>(dimensions.Count);
			foreach ( DimensionBase dimension in dimensions)
			{
				if ( dimension is SimpleDimension)
				{
					dims.Add( dimension as SimpleDimension );
				}
				else if ( dimension is MultiDimension)
				{
					foreach ( DimensionFigure figure in (dimension as MultiDimension).Figures)
					{
						dims.AddRange(figure.Segments);
					}
				}
			}
			return dims;
		}


		bool SomeOtherFunc (List <SimpleDimension> dimensionSegments)
		{
			bool thereWasCombining = false;
			// A stroke 10% wider than Padding also counts segments that lie just inside the
			// padding distance as overlapping.
			pen.Thickness = Padding * 1.1;
			// Every later (longer) segment is tested against each earlier one, so one segment may
			// be pushed several times in a single pass.
			for( int longer = 1; longer < dimensionSegments.Count; longer++)
			{
				SimpleDimension longerSegment = dimensionSegments[longer];
				for( int shorter = 0; shorter < longer; shorter++)
				{
					switch(longerSegment.Geometry.StrokeContainsWithDetail( pen, dimensionSegments[shorter].Geometry))
					{
						case IntersectionDetail.FullyContains:
							// A fully covered shorter segment pushes the longer one out by a whole
							// Padding, while a partial overlap pushes it by half.
							longerSegment.MakeOutPoint(Padding);
							thereWasCombining = true;
							break;
						case IntersectionDetail.Intersects:
							longerSegment.MakeOutPoint(Padding / 2);
							thereWasCombining = true;
							break;
						default:
							break;
					}
				}
			}
			return thereWasCombining;
		}


		/// <summary>
		/// A single pass with no settling loop: ApplyPadding results are ignored, geometry is
		/// rebuilt without animation, and extension padding is zero.
		/// </summary>
		public void ScalePadding (double scale)
		{
			foreach( ExtensionLine extensionLine in extensionLines)
			{
				extensionLine.ApplyPadding(Padding * scale);
			}
			foreach( DimensionBase d in Dimensions)
			{
				d.UpdateGeometry(default(Duration), Protuberance);
			}
			foreach( ExtensionLine extensionLine in extensionLines)
			{
				extensionLine.EditGeometries(default(Duration), Protuberance, 0);
			}
		}


		/// <summary>
		/// simpleDimensions is left unchanged here. UpdateDimensions rebuilds it from Dimensions.
		/// </summary>
		public void Clear ()
		{
			Dimensions.Clear();
			labels.Clear();
			extensionLines.Clear();
		}
	}
}
