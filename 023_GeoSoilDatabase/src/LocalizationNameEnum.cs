namespace GeoSoilDatabase
{
    /// <summary>
    /// Nazwa slownika (?) -> odpowiada w przyblizeniu numerom lokalizacji z GEO5
    /// </summary>
    public enum LocalizationNameEnum
    {
        /// <summary>
        /// None is zero, so an unset field of this type reads as None.
        /// </summary>
        None = 0,

        US_001 = 1,

        /// <summary>
        /// Values are not in numeric order; lookups should go by value, not by position.
        /// </summary>
        PL_048 = 48,

        GB_044 = 44,

        FR_033 = 33,  

        RU_007 = 7,
    }
}
