/*
 * Helpers for the about window: prompt text by id, license and feature details, EULA filename,
 * server assignments, named-user state, remaining offline seconds and an analytics switch.
 */
using System.Collections.Generic;

namespace Welvidex.Common.About
{
    public interface ITools
    {
        string getPrompt(int idString);
        string getPrompt(int idString, string fallback);

        List<LicenseDetail> GetLicenseFeaturesInfo(List<pairFeatureInfo> _listFeatures);

        string GetEulaFilename();

        /// <summary>
        /// The list is passed by ref, so the implementation may replace the list object; read the
        /// variable after the call.
        /// </summary>
        void GetInfoCurrentLicenses(string szFeatureQueryStatus, int iFeatureVersion, ref List<LicenseSummary> _listLicenses);

        void LaunchServerAssignemnts();

        bool IsNamedUserOnline();
        string GetNamedUser();
        void RefreshNamedUserConnection();

        long GetRemainingOfflineSeconds();
        void SetGoogleAnalyticsIsEnabled(bool isEnabled);
    }
}
