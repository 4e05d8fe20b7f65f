/*
 * Supplies license data to a window: server licenses, the automatic or manual selection state, the
 * current serial number, prompt text by id, and users.
 */
using Welvidex.Common.About;
using System.Collections.Generic;

namespace resourcesGui
{
    public interface IGatherData
    {
        List<LicenseServerDetail> GetListLicenses();

        stateOptionAutoManual GetStatusAutomatically();
        void SetCurrentSerialNumber(string newAssignSN);

        string GetCurrentSerialNumber();

        string getPrompt(int idString);

        List<string> GetUsers();
    }
}
