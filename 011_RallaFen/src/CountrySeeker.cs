/*
 * Finds the English name of the user's country by asking Windows for the user's nation geo id,
 * reading one kind of geo text for it, and looking that text up in a map from three-letter ISO
 * region codes to English names. The map is a static cache filled on the first call from every
 * specific culture .NET knows. A native failure, or text that is not a key in the map, gives null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Runtime.InteropServices;
using System;

namespace RallaFen
{
    internal static class CountrySeeker
    {
        /// <summary>
        /// Returns the user's geo id for the given class; GetCountry always asks for Nation.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
        static extern int GetUserGeoID(GeoClass geoClass);

        [DllImport("kernel32.dll")]
        static extern int GetUserDefaultLCID();

        /// <summary>
        /// Writes up to cchData characters of the requested geo data into lpGeoData; the return
        /// value is not checked, so a failed call leaves the buffer empty and the lookup misses.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern int GetGeoInfo(int geoid, int geoType, StringBuilder lpGeoData, int cchData, int langid);

        public enum GeoClass
        {
            Nation = 16,
            Region = 14
        }

        public enum SYSGEOTYPE
        {
            GEO_NATION = 0x0001,
            GEO_LATITUDE = 0x0002,
            GEO_LONGITUDE = 0x0003,
            GEO_ISO2 = 0x0004,
            GEO_ISO3 = 0x0005,
            GEO_RFC1766 = 0x0006,
            GEO_LCID = 0x0007,
            GEO_FRIENDLYNAME = 0x0008,
            GEO_OFFICIALNAME = 0x0009,
            GEO_TIMEZONES = 0x000A,
            GEO_OFFICIALLANGUAGES = 0x000B,
            GEO_ISO_UN_NUMBER = 0x000C,
            GEO_PARENT = 0x000D,
            GEO_DIALINGCODE = 0x000E,
            GEO_CURRENCYCODE = 0x000F,
            GEO_CURRENCYSYMBOL = 0x0010,
            GEO_NAME = 0x0011,
            GEO_ID = 0x0012
        }

        /// <summary>
        /// Keyed by three-letter ISO region code; when several cultures share a region, the first
        /// one enumerated supplies the name.
        /// </summary>
        private static Dictionary<string, string> alpha3ToFullCountryName = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Complements the <see cref="RegionInfo.CurrentRegion"/> property by looking up the English name of the user's country
        /// </summary>
        /// <returns>The English country name, or null if it cannot be found</returns>
        public static string GetCountry(SYSGEOTYPE geoType)
        {
            if (alpha3ToFullCountryName.Count == 0)
            {
                CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
                foreach (var c in cultures)
                {
                    try
                    {
                        // Cultures whose LCID cannot build a RegionInfo throw here and are skipped
                        // by the empty catch.
                        RegionInfo r = new RegionInfo(c.LCID);
                        if (!alpha3ToFullCountryName.ContainsKey(r.ThreeLetterISORegionName))
                        {
                            alpha3ToFullCountryName.Add(r.ThreeLetterISORegionName, r.EnglishName);
                        }
                    }
                    catch { }
                }
            }

            try
            {
                int geoId = GetUserGeoID(GeoClass.Nation);
                int localeId = GetUserDefaultLCID();

                StringBuilder geoName = new StringBuilder(100);
                GetGeoInfo(geoId, (int)geoType, geoName, geoName.Capacity, localeId);
                string isoResult = geoName.ToString().Trim();

                // Only geo types whose text is a three-letter region code, such as GEO_ISO3, can
                // match a key.
                if (!string.IsNullOrEmpty(isoResult) && alpha3ToFullCountryName.TryGetValue(isoResult, out string value))
                {
                    return value;
                }
            }
            catch (Exception)
            {
                //Ignore missing GeoInfo
            }

            return null;
        }
    }
}
