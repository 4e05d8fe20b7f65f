/*
 * Maps the current culture's national annex name to one of seven annex objects. The static
 * constructor creates each object once, so every caller of GetAnnex shares the same instance for a
 * given name.
 */
namespace EC7.NationalAnnex
{
	public static class NationalAnnexContext
	{
		private static CENannex cenAnnex;

		private static PolishNationalAnnex polishAnnex;

		private static BritishNationalAnnex britishAnnex;

		private static FrenchNationalAnnex frenchAnnex;

		private static BulgarianNationalAnnex bulgarianAnnex;

		private static DanishNationalAnnex danishAnnex;

		private static FinishNationalAnnex finishAnnex;

		public static NationalAnnex GetAnnex()
		{
			switch (BraveRex.Culture.CurrentNationalAnnexName)
			{
			case "ANNEX_NAME_0":
				return cenAnnex;
			case "ANNEX_NAME_1":
				return polishAnnex;
			case "ANNEX_NAME_2":
				return britishAnnex;
			case "ANNEX_NAME_3":
				return frenchAnnex;
			case "ANNEX_NAME_4":
				return bulgarianAnnex;
			case "ANNEX_NAME_5":
				return danishAnnex;
			case "ANNEX_NAME_6":
				return finishAnnex;
			// Any name not listed, including null, falls back to the CEN annex.
			default:
				return cenAnnex;
			}
		}

		/// <summary>
		/// This runs before GetAnnex's first use, so none of the returned fields are still null.
		/// </summary>
		static NationalAnnexContext()
		{
			cenAnnex = new CENannex();
			polishAnnex = new PolishNationalAnnex();
			britishAnnex = new BritishNationalAnnex();
			frenchAnnex = new FrenchNationalAnnex();
			bulgarianAnnex = new BulgarianNationalAnnex();
			danishAnnex = new DanishNationalAnnex();
			finishAnnex = new FinishNationalAnnex();
		}
	}
}
