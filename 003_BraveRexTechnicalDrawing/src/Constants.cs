namespace BraveRex.TechnicalDrawing
{
	/// <summary>
	/// Default sizes of the breaking-line markers (logical pen thickness, as the project's default
	/// pens for on-edge and internal breaks).
	/// </summary>
	public static class MConstants
	{
		public const float c_ftDefaultCenterMarkerSize = 0.25f;
		public const float c_ftDefaultBoundingpointSize = 0.7f;
	}

	/// <summary>
	/// Names of the pen display states.
	/// </summary>
	public static class CStrings
	{
		public const string CPen__sttNormal = "Normal";
		public const string CPen__sttSelected = "Selected";
		public const string CPen__sttOutsideSelected = "Outside selected";
		public const string CPen__sttOutsideNonSelected = "Outside non-selected";
		public const string CPen__sttLocked = "Locked";
		public const string CPen__sttOutsideLocked = "Outside locked";
		public const string CPen__sttDuringEdit = "During edit";
		public const string CPen__sttOutsideDuringEdit = "Outside during edit";
	}

	/// <summary>
	/// Display constants.
	/// </summary>
	public static class Cnst
	{
		public const string CtD_DisplayString_Precision = "0.###";
	}

	/// <summary>
	/// Strings shown in the property panel.
	/// </summary>
	public class CLanguage
	{
		public enum ELS { ELS_Misc_X, ELS_Misc_Y }

		public static readonly CLanguage _s_oInst = new CLanguage();

		public string GetLocalizedString(ELS e)
		{
			return e == ELS.ELS_Misc_X ? "X" : "Y";
		}
	}
}
