namespace GeoSoilDatabase
{
    /// <summary>
    /// Fixed names shared by the code and the soil database: the sand groups are the keys of
    /// NonCohesiveProperty.Group and NonCohesiveSoil.Group (fine, coarse and silty sands).
    /// </summary>
    public static class GeoSoilConstData
    {
        public const string fNonCohesiveSandMelkiScalarProp = "Melki";
        public const string fNonCohesiveSandKrupnieScalarProp = "Krupnie";
        public const string fNonCohesiveSandPilevatieScalarProp = "Pilevatie";

        /// <summary>Parameter name reported when a command is made without its action.</summary>
        public const string fExceptionExecute = "execute";
    }
}
