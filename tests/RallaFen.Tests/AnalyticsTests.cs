using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using RallaFen;
using Xunit;

namespace RallaFen.Tests
{
    public class AnalyticsTests
    {
        // The library's callers hand in their own events; this is the plainest one.
        private sealed class TestEvent : ITelemetryEvent
        {
            private string name;
            private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
            public TestEvent(string name) { this.name = name; }
            public Dictionary<string, string> GetParameters() => parameters;
            public string GetName() => name;
            public void SetName(string n) => name = n;
            public void SetParameter(string key, string value) => parameters[key] = value;
            public bool GetParameter(string key, ref string value) => parameters.TryGetValue(key, out value);
            public bool GetEngagementTime(out DateTime date) { date = DateTime.Now; return false; }
            public void SetEngagementTime(DateTime date) { }
            public long GetThreadId() => 1;
            public bool IsOngoingEvent(out string commandName) { commandName = null; return false; }
            public bool IsEndEvent(out string commandName) { commandName = null; return false; }
            public bool IsLaunchAppEvent() => true;
        }

        // A collection endpoint on a free loopback port, where the manager is pointed.
        private static HttpListener StartCollector()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var http = new HttpListener();
            http.Prefixes.Add($"http://127.0.0.1:{port}/mp/");
            http.Start();
            GrGoogleAnalyticsManager.CollectAddress = $"http://127.0.0.1:{port}/mp/collect";
            return http;
        }

        [Fact]
        public async Task SentEventIsPostedToTheCollectionEndpoint()
        {
            using (var http = StartCollector())
            {
                GrGoogleAnalyticsManager.ConnectivityHosts = new[] { "127.0.0.1" };
                using (var manager = new GrGoogleAnalyticsManager("G-TEST", "secret", "EC7", "1.0", false, "42"))
                {
                    var e = new TestEvent(TelemetryKeys.LaunchApp);
                    e.SetParameter(TelemetryKeys.ApplicationNameProperty, "EC7");
                    manager.SendEvent(e);

                    var contextTask = http.GetContextAsync();
                    Assert.Same(contextTask, await Task.WhenAny(contextTask, Task.Delay(20000)));
                    var context = contextTask.Result;
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    context.Response.StatusCode = 204;
                    context.Response.Close();

                    Assert.Equal("G-TEST", context.Request.QueryString["measurement_id"]);
                    Assert.Contains("launch_app", body);
                    Assert.Contains("\"42\"", body);
                }
            }
        }

        [Fact]
        public async Task EventIsPostedAfterAnOfflineStart()
        {
            using (var http = StartCollector())
            {
                // No host answers the start's connectivity check; the network is there by the
                // time the event goes.
                GrGoogleAnalyticsManager.ConnectivityHosts = new string[0];
                using (var manager = new GrGoogleAnalyticsManager("G-TEST", "secret", "EC7", "1.0", false, "42"))
                {
                    manager.SendEvent(new TestEvent(TelemetryKeys.LaunchApp));
                    var contextTask = http.GetContextAsync();
                    Assert.Same(contextTask, await Task.WhenAny(contextTask, Task.Delay(20000)));
                    contextTask.Result.Response.StatusCode = 204;
                    contextTask.Result.Response.Close();
                }
            }
        }

        [Fact]
        public async Task NothingIsPostedWhenStatisticsAreOff()
        {
            const string keyPath = "Software\\Welvidex\\License Manager\\";
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath))
                key.SetValue("statistics", 0);
            try
            {
                using (var http = StartCollector())
                {
                    GrGoogleAnalyticsManager.ConnectivityHosts = new[] { "127.0.0.1" };
                    using (var manager = new GrGoogleAnalyticsManager("G-TEST", "secret", "EC7", "1.0", false, "42"))
                    {
                        manager.SendEvent(new TestEvent(TelemetryKeys.LaunchApp));
                        var contextTask = http.GetContextAsync();
                        Assert.NotSame(contextTask, await Task.WhenAny(contextTask, Task.Delay(5000)));
                    }
                }
            }
            finally
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath, true))
                    key?.DeleteValue("statistics", false);
            }
        }
    }
}
