/*
 * Reads the working language, main directory and user configuration directory from the Robot
 * application's preferences into locals that are then discarded, so the method returns and stores
 * nothing.
 */
using RobotOM;

namespace GeoRobot
{
    public static class RobotGeoInfo
    {
        public static void GetLanguage(IRobotApplication robotApp)
        {
            //Test of language
            var testLanguage = robotApp.Kernel.Preferences.GetLanguage(IRobotLanguage.I_L_WORK);//IRobotLanguageRO
            var testDir = robotApp.Kernel.Preferences.GetDirectory(IRobotDirectory.I_D_MAIN);//Test
            var testDirExt = robotApp.Kernel.Preferences.GetDirectoryExt(IRobotDirectoryExtension.I_DE_USER_CONF);//Test IRobotDirectoryExtensionRO
        }
    }
}
