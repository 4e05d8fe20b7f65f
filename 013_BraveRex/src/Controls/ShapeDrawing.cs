namespace BraveRex.Controls
{
	/// <summary>Drawing-wide switches of the shape controls.</summary>
	public static class ShapeDrawing
	{
		/// <summary>When set, a part of a shape-part container may be replaced through its indexer; off by default.</summary>
		public static bool ALLOW_EDITING;
	}
}
