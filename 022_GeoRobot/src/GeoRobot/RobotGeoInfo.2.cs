/*
 * Queries a Robot application's kernel preferences for the working language, the main directory
 * and the user configuration directory, in that order, and keeps none of the returned values.
 */
namespace GeoRobot
{
    using RobotOM;
    using System.Runtime.CompilerServices;
    public static class RobotGeoInfo
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetLanguage(IRobotApplication robotApp)
        {
            robotApp.Kernel.Preferences.GetLanguage(IRobotLanguage.I_L_WORK);
            robotApp.Kernel.Preferences.GetDirectory(IRobotDirectory.I_D_MAIN);
            robotApp.Kernel.Preferences.GetDirectoryExt(IRobotDirectoryExtension.I_DE_USER_CONF);
        }
    }
}
