/*
 * Holds a fixed set of dotted name strings, most prefixed SoftwareUpdates, as public static fields
 * that the static constructor fills in. The fields are not readonly, so an assignment anywhere
 * changes the value every reader sees.
 */
using Microsoft.Win32;

namespace CommunicationComponents
{
    public class Statics
    {
        public static string HOST_ID;
        public static string HOST_ID_TYPE;
        public static string SERVER_HOST_ID;
        public static string ORDER_ID;

        public static string CULTURE_INFO;
        public static string LICENSE_STRING;
        public static string LOG_INFO;
        public static string LOG_INFO_ARRAY;
        public static string LOG_GZ_INFO;
        public static string LOG_GZ_INFO_ARRAY;
        public static string VER_INFO;
        public static string SAX_PACK;
        public static string SAX_GZ_PACK;
        public static string SE_SNIPPET;
        public static string UPDATES_STATUS;

        /// <summary>
        /// Runs once, before the first access to any field, so readers get these values and not
        /// null unless a field is reassigned.
        /// </summary>
        static Statics()
        {
            HOST_ID = "SoftwareUpdates.GetSystemID";
            HOST_ID_TYPE = "SoftwareUpdates.GetSystemIDType";
            SERVER_HOST_ID = "SoftwareUpdates.GetServerSystemID";
            ORDER_ID = "SoftwareUpdates.GetOrderID";

            CULTURE_INFO = "SoftwareUpdates.SetTranslation";
            LICENSE_STRING = "SoftwareUpdates.SendLicensingString";
            LOG_INFO = "SoftwareUpdates.SendLogRecord";
            LOG_INFO_ARRAY = "SoftwareUpdates.SendLogRecordArray";

            // The GZip names pair with the plain log names above, as ZPack pairs with Pack below.
            LOG_GZ_INFO = "SoftwareUpdates.SendLogRecordGZip";
            LOG_GZ_INFO_ARRAY = "SoftwareUpdates.SendLogRecordGZipArray";
            VER_INFO = "SoftwareUpdates.GetVersionInfoGZip";
            SAX_PACK = "Pack";
            SAX_GZ_PACK = "ZPack";
            SE_SNIPPET = "EngineStats.StatisicsSnippet";
            UPDATES_STATUS = "SoftwareUpdates.UpdatesStatus";
        }
    }
}
