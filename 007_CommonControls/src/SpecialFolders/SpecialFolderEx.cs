/*
 * Assigns each special folder name a fixed integer, so values can be stored as numbers and cast
 * back.
 */
namespace SpecialFolders
{
    public enum SpecialFolderEx
    {
        ApplicationData = 26,
        CommonApplicationData = 35,
        CommonDocuments = 46,
        CommonProgramFiles = 43,
        Cookies = 33,
        Desktop = 0,
        DesktopDirectory = 16,
        Favorites = 6,
        History = 34,
        InternetCache = 32,
        LocalApplicationData = 28,
        MyComputer = 17,
        MyDocuments = 5,
        MyMusic = 13,
        MyPictures = 39,
        /// <summary>
        /// Shares 5 with MyDocuments, so the two compare equal and formatting the value may print
        /// either name.
        /// </summary>
        Personal = 5,
        ProgramFiles = 38,
        Programs = 2,
        Recent = 8,
        SendTo = 9,
        StartMenu = 11,
        Startup = 7,
        System = 37,
        Templates = 21,
        Windows = 36
    }
}
