/*
 * Describes an about dialog that a caller fills through its setters with application name, build
 * details, logo, icon, credits text, features and components, and then opens with
 * TriggerShowDialog.
 */
using System;
using System.Collections.Generic;
using Welvidex.Common.About;

namespace resourcesGui
{
    public interface IAboutWindow
    {
        void SetApplicationName(string applicationName);

        void SetBuildInfo(string buildNumber, string buildData);

        void SetLogoPicture(string filenameLogo);

        void SetIcon(string filenameIcon);

        void SetCreditsContent(string copyright);

        void SetListFeatures(List<pairFeatureInfo> features);

        void SetListComponents(List<Component> components);

        Nullable<bool> TriggerShowDialog();
    }
}
