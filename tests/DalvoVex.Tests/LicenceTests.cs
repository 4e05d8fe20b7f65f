using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DalvoVex;
using DalvoVex.NamedUser;
using DalvoVex.QLM;
using DalvoVex.Trial.Models;
using LicenceServers;
using Microsoft.Identity.Client;
using QlmLicenseLib;
using Xunit;

namespace DalvoVex.Tests
{
    public class LicenceTests
    {
        static LicenceTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "DalvoVexTests");
            Directory.CreateDirectory(dir);
            Welvidex.Data.DataRootDirs.UserInfoDir = dir;
            QLMProductMapping.FilePath = Path.Combine(dir, "mapping.json");
            File.WriteAllText(QLMProductMapping.FilePath,
                "{\"Applications\":[{\"ApplicationName\":\"MWF\",\"QlmApplicationName\":\"MWF\",\"Products\":[" +
                "{\"Code\":\"PRO\",\"ProductId\":7,\"QlmId\":\"g1\",\"PublicKey\":\"pk\"},{\"Code\":\"ASD\",\"ProductId\":8,\"QlmId\":\"g2\",\"PublicKey\":\"pk\"}]}]}");
            NamedAccountSorcerer.ConnectivityHosts = new[] { "127.0.0.1" };
        }

        [Fact]
        public void ActivationAndDeactivationAreRefusedByTheLicenceLibrary()
        {
            // An evaluation key stored for the product: a computer key without activation key.
            var lib = new QlmLicense { StoreKeysTo = EStoreKeysTo.stHKLM };
            lib.QueryProduct("g1", "PRO", 2, 42, "", "");
            lib.StoreLocalKeys("", "EVAL-COMPUTER-KEY");

            QLMWrapper wrapper = QLMWrapper.GetQlm("MWF", "2024.1").Single(w => w.ProductName == "PRO");
            Assert.True(wrapper.Keys.IsEvaluation);
            Assert.False(wrapper.IsValid());
            Assert.False(wrapper.IsActive);
            Assert.False(wrapper.Deactivate());

            var user = new UserData { FullName = "A User", Email = "a@b.c" };
            Assert.False(QLMWrapper.Activate("ANY-KEY", user, out QLMWrapper activated));
            Assert.Null(activated);
            Assert.Empty(QLMWrapper.GetValidQlm("MWF", "2024.1"));
            Assert.Equal(0, wrapper.GetRemainingActivations);
            Assert.False(wrapper.IsMaintenancePlanEnabled);
        }

        [Fact]
        public void VersionFilterMapsApplicationVersionsToProductVersions()
        {
            List<QLMWrapper> list = QLMWrapper.GetQlm("MWF", "2024.1");
            QLMWrapper pro = list.Single(w => w.ProductName == "PRO"), dts = list.Single(w => w.ProductName == "ASD");
            Assert.Equal((2, 42), (pro.MajorVersion, pro.MinorVersion));
            Assert.Equal((1, 0), (dts.MajorVersion, dts.MinorVersion));
            Assert.Null(QLMWrapper.GetQlm("MWF", ""));
            Assert.Empty(QLMWrapper.GetQlm("Unknown", "1.0"));
            Assert.True(QLMWrapper.SupportsQLM("MWF"));
        }

        [Fact]
        public void TrialRequestIsRefusedByTheTrialServer()
        {
            using (var server = new RefusingServer())
            {
                TrialDwarf.Initialize(server.BaseUrl, "token");
                var request = new TrialRequestModel { UserInfo = new UserInfo { Email = "a@b.c" }, ExtraParameters = new RequestExtraParameters() };
                Assert.False(TrialDwarf.TheOneAndOnly.SendCode(request).Result);
                Assert.DoesNotContain("true", TrialDwarf.TheOneAndOnly.VerifyCode(request).Result);
                Assert.False(TrialDwarf.TheOneAndOnly.IsUnreachableEmail("a@b.c"));
                Assert.Equal(new[] { "/RequestTrial", "/VerifyEmail", "/analyze_email" }, server.Requests);
            }
        }

        [Fact]
        public void SeatCountIsSharedBetweenManagers()
        {
            FloatingMemoryFileManager first = FloatingMemoryFileManager.Instance;
            var second = (FloatingMemoryFileManager)Activator.CreateInstance(typeof(FloatingMemoryFileManager), true);
            Assert.True(first.RegisterLicense("SEAT-KEY", "w1"));
            Assert.False(first.RegisterLicense("SEAT-KEY", "w2"));
            Assert.True(second.IsLicenseActiveInAnyProcess("SEAT-KEY"));
            Assert.False(first.UnregisterLicense("SEAT-KEY", "w1"));
            Assert.True(first.UnregisterLicense("SEAT-KEY", "w2"));
            Assert.False(second.IsLicenseActiveInAnyProcess("SEAT-KEY"));
        }

        private class Tokens : ITokenHandler
        {
            public string GetAccessToken() => "access";
            public string GetSessionsAccessToken() => "sessions";
            public bool RefreshToken() => false;
        }

        [Fact]
        public void NamedUserIsNotSignedInAndSessionCallsAreRefused()
        {
            using (var server = new RefusingServer())
            {
                ClientApp.AzureAdB2CHostname = server.BaseUrl.Substring("http://".Length);
                NamedAccountSorcerer sorcerer = NamedAccountSorcerer.TheOneAndOnly;
                sorcerer.Init("client-id", "B2C_1_signin", "B2C_1_reset", server.BaseUrl, server.BaseUrl, new[] { "a", "b" }, new Tokens());
                sorcerer.UMN = "user";
                Assert.True(sorcerer.IsInitialized);
                Assert.Null(sorcerer.SilentlyAuthenticate().token);
                Assert.NotEqual(B2CAuthenticationResult.Success, sorcerer.Authenticate().result);

                Response signIn = sorcerer.SignInSession("KEY");
                Assert.False(signIn.success);
                Assert.Equal(403, signIn.errorCode);
                Assert.False(sorcerer.CheckSession("KEY"));
                Assert.False(sorcerer.IsLicenseActivatedOnServer("KEY"));
                Assert.False(sorcerer.DeactivateLicenseOnServer("KEY"));
                int timeout = 0, heartbeat = 0;
                Assert.False(sorcerer.GetSessionTiming(ref timeout, ref heartbeat));
                Assert.Null(sorcerer.GetLicenses());
                Assert.Contains("/api/v1/session/sign-in", server.Requests);
                Assert.Contains("/api/my-licences", server.Requests);
            }
        }

        [Fact]
        public void DateRulesOfExpiryAndMaintenance()
        {
            var info = new ExpirationInfo();
            Assert.False(info.IsMaintenancePlanEnabled);
            info.MaintenanceRenewalDate = DateTime.MaxValue;
            Assert.False(info.IsMaintenancePlanEnabled);
            info.MaintenanceRenewalDate = DateTime.Today;
            Assert.True(info.IsMaintenancePlanEnabled);

            Assert.False(CacheToken.Invalid.Valid);
            Assert.True(new CacheToken(60).Valid);
        }

        [Fact]
        public void TokenCacheRoundTripsThroughTheProtectedFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "DalvoVexTests", "cache.dat");
            File.Delete(file);
            var helper = new TokenCacheHelper("client-id", file);
            var app = PublicClientApplicationBuilder.Create("client-id").Build();
            helper.Bind(app.UserTokenCache);
            var serializer = new Serializer { Data = new byte[] { 1, 2, 3 } };
            Invoke(helper, "AfterAccessNotification", new TokenCacheNotificationArgs(serializer, "client-id", null, true, false, null, true, null, CancellationToken.None));
            Assert.True(File.Exists(file));
            Assert.NotEqual(serializer.Data, File.ReadAllBytes(file));
            serializer.Data = null;
            Invoke(helper, "BeforeAccessNotification", new TokenCacheNotificationArgs(serializer, "client-id", null, false, false, null, true, null, CancellationToken.None));
            Assert.Equal(new byte[] { 1, 2, 3 }, serializer.Data);

            // a name outside Latin-1 round-trips through the string protection too
            var entropy = new List<byte> { 1, 2 };
            Assert.Equal("Łukasz Ωmega", Utils.Unprotect(Utils.Protect("Łukasz Ωmega", entropy), entropy));
        }

        [Fact]
        public void RememberedUserIsNotWrittenToTheSignInLog()
        {
            using (var server = new RefusingServer())
            {
                ClientApp.AzureAdB2CHostname = server.BaseUrl.Substring("http://".Length);
                // A user remembered in the token cache from an earlier sign-in.
                string user = "\"home_account_id\":\"jane-b2c_1_signin.tenant\",\"environment\":\"127.0.0.1\"";
                string json = "{\"Account\":{\"a\":{" + user + ",\"realm\":\"tenant\",\"local_account_id\":\"jane\",\"username\":\"jane@example.com\",\"authority_type\":\"MSSTS\"}},"
                    + "\"RefreshToken\":{\"r\":{" + user + ",\"client_id\":\"pii-client\",\"credential_type\":\"RefreshToken\",\"secret\":\"rt\"}}}";
                string cache = Path.Combine(ClientApp.welvidexUserDataFolder, "msal.cache.pii-client.dat");
                Directory.CreateDirectory(ClientApp.welvidexUserDataFolder);
                Invoke(new TokenCacheHelper("pii-client", cache), "AfterAccessNotification", new TokenCacheNotificationArgs(
                    new Serializer { Data = System.Text.Encoding.UTF8.GetBytes(json) }, "pii-client", null, true, false, null, true, null, CancellationToken.None));
                string log = Path.Combine(ClientApp.welvidexUserDataFolder, "msal.txt");
                int start = File.Exists(log) ? File.ReadAllText(log).Length : 0;

                Assert.Null(new NamedUserB2CAuthenticator("pii-client", "B2C_1_signin", "B2C_1_reset", "a").SilentlyAuthenticate().Item1);
                string written = File.ReadAllText(log).Substring(start);
                Assert.Contains("Found 1 cache accounts", written);
                Assert.DoesNotContain("jane@example.com", written);
            }
        }

        private static void Invoke(object target, string name, TokenCacheNotificationArgs args)
        {
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { args });
        }

        private class Serializer : ITokenCacheSerializer
        {
            public byte[] Data;
            public byte[] SerializeMsalV3() => Data;
            public void DeserializeMsalV3(byte[] msalV3State, bool shouldClearExistingCache = false) => Data = msalV3State;
            public byte[] SerializeAdalV3() => null;
            public void DeserializeAdalV3(byte[] adalV3State) { }
            public byte[] SerializeMsalV2() => null;
            public void DeserializeMsalV2(byte[] msalV2State) { }
        }
    }
}
