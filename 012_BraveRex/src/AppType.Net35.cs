namespace BraveRex
{
    /// <summary>
    /// Applications of Elixir suite this page can be used in.
    /// </summary>
    public enum AppType
    {
        ///<summary>
        /// Unknown application or Application independent code.
        /// </summary>
        Unknown,

        ///<summary>
        /// EC2 for RC members Application.
        /// </summary>
        EC2RC,

        ///<summary>
        /// Eurocode 3 for Steel Construction.
        /// </summary>
        EC3SC,

        ///<summary>
        /// Eurocode 7 for Foundations Verifications.
        /// </summary>
        EC7FD,

        ///<summary>
        /// EC 3 for Steel Bridges.
        /// </summary>
        EC3SE
    }

    /// <summary>
    /// Cases of specialized cultures.
    /// </summary>
    public enum CultureType
    {
        /// <summary>
        /// The current UI culture.
        /// </summary>
        UICulture = 0,

        /// <summary>
        /// The reporting culture.
        /// </summary>
        ReportCulture = 1,

        /// <summary>
        /// The national annex culture.
        /// </summary>
        NationalAnnex = 2,
    }
}
