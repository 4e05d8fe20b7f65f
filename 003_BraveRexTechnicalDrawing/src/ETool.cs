namespace BraveRex.TechnicalDrawing
{
	/// <summary>
	/// Tool numbers as CProject.CreateTool and CMain.SetActTool take them.
	/// </summary>
	public enum ETool
	{
		ET_ElementSelection,
		ET_NodeSelection,
		ET_DrawPoint,
		ET_DrawLine,
		ET_DrawPolyline,
		ET_DrawCircle,
		ET_DrawRectangle,
		ET_DrawEllipse,
		ET_DrawPolygon,
		ET_DimmensionLine,
		ET_AngleDimmension,
		ET_Text,
		ET_ShadedText,
		ET_Table,
		ET_DrawView
	}
}
