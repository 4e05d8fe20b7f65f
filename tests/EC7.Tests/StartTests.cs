using Xunit;

namespace EC7.Tests
{
    public class StartTests
    {
        // The program starts only behind the licence check: App_Startup asks ProductLicense and
        // stops on a refusal. With no licence here the check never grants (the protection layer's
        // hidden strings are not shipped, so it may also stop with an error before asking).
        [Fact]
        public void LicenceCheckDoesNotGrantWithoutALicence()
        {
            bool granted = false;
            Record.Exception(() => granted = ProductLicense.Check("7.00", "PRODUCT_CODE", false, "en"));
            Assert.False(granted);
        }
    }
}
