using System;
using LicenseUtility.GUI;
using resourcesGui;
using Welvidex.Protection.Managed;
using Xunit;

public class LicenseListItemTests
{
    private class Fallback : ITranslator
    {
        public string Translate(TranslatableStringIds stringId, string fallbackString = "") => fallbackString;
    }

    [Fact]
    public void ExpiredLicenceIsMarked()
    {
        var data = new QlmLicenseDataCs { productName = "EC7", releaseVersion = "0", licenseMode = LicenseModeCs.EDU, expiration = DateTime.Today.AddDays(-3) };
        var item = new LicenseListItem(new Fallback(), data);
        Assert.True(item.IsExpired);
        Assert.Equal("-3", item.DaysLeft);
        Assert.Equal("EC7 DTS", item.ProductName);
        Assert.Equal("Educational", item.LicenseType);
        Assert.True(item.IsQlm);
        Assert.False(new LicenseListItem(new Fallback(), new QlmLicenseDataCs { expiration = DateTime.Today.AddDays(3) }).IsExpired);
    }

    [Fact]
    public void LifetimeTrialIsNeverExpired()
    {
        var data = new CryptlexLicenseDataCs { productName = "EC7", trial = true };
        var item = new LicenseListItem(new Fallback(), data);
        Assert.Equal("Lifetime", item.ExpirationDate);
        Assert.Equal("Lifetime", item.DaysLeft);
        Assert.False(item.IsExpired);
        Assert.Equal(("EC7 Trial", "Trial"), (item.ProductName, item.LicenseType));
        Assert.True(item.IsCryptlex && item.IsTrial);
    }
}
