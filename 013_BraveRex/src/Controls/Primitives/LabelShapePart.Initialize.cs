namespace BraveRex.Controls.Primitives
{
	public partial class LabelShapePart
	{
		/// <summary>Per-instance set-up hook called by the constructor; no part of this assembly implements it, so the call compiles away.</summary>
		static partial void Initialize(LabelShapePart part);
	}
}
