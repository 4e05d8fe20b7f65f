namespace Welvidex.Common.About
{
    // The about window's data, passed through IAboutWindow, IGatherData and ITools.
    public class pairFeatureInfo { }

    public class Component { }

    public class LicenseSummary { }

    public class LicenseServerDetail { }

    public class LicenseDetail { }
}
