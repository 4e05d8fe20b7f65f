using System.Diagnostics;
using System.IO.Pipes;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace WelbeRa.Tests
{
    public class WatcherTests
    {
        static readonly string appHost = Path.Combine(AppContext.BaseDirectory, OperatingSystem.IsWindows() ? "WelbeRa.exe" : "WelbeRa");

        static (int code, string output) Run(string args, int timeout = 20000)
        {
            using var process = Process.Start(new ProcessStartInfo(appHost, args) { RedirectStandardOutput = true, UseShellExecute = false })!;
            var output = process.StandardOutput.ReadToEndAsync();
            if (!process.WaitForExit(timeout)) { process.Kill(true); return (-1, ""); }
            return (process.ExitCode, output.Result.Trim());
        }

        [Fact]
        public void IdentityLineIsPrinted()
        {
            var (code, output) = Run("-i");
            Assert.Equal(0, code);
            var parts = output.Split(';');
            Assert.Equal(3, parts.Length);
            Assert.Equal(Environment.MachineName, parts[1]);
            Assert.StartsWith(Environment.MachineName, parts[2]);
        }

        [Fact]
        public void SecondInstanceExits()
        {
            string sid = Run("-user").output.Split(';')[2];
            using var mutex = new Mutex(false, $"Global\\WelbeRaMutex-{sid}");
            Assert.True(mutex.WaitOne(0));
            try { Assert.Equal((0, ""), Run("", 30000)); }
            finally { mutex.ReleaseMutex(); }
        }

        [Fact]
        public void CtrlCStopsTheWatcher()
        {
            var start = new ProcessStartInfo(appHost) { RedirectStandardError = true, UseShellExecute = false };
            start.Environment["XDG_DATA_HOME"] = Directory.CreateTempSubdirectory().FullName;
            using var process = Process.Start(start)!;
            process.StandardError.ReadLine(); // its first round has run: Ctrl+C is handled
            Process.Start("kill", $"-INT {process.Id}")!.WaitForExit();
            bool stopped = process.WaitForExit(10000);
            if (!stopped) process.Kill(true);
            Assert.True(stopped);
            Assert.Equal(0, process.ExitCode);
        }

        // The sessions server refuses as its stand-in does; what it was asked is recorded.
        sealed class RefusingSessions : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly List<string> Requests = new List<string>();
            public string Url { get; }
            public RefusingSessions()
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
                probe.Stop();
                listener.Prefixes.Add(Url + "/");
                listener.Start();
                Task.Run(async () =>
                {
                    while (listener.IsListening)
                    {
                        var context = await listener.GetContextAsync();
                        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        lock (Requests) Requests.Add($"{context.Request.HttpMethod} {context.Request.Url!.PathAndQuery} {body}");
                        context.Response.StatusCode = 403;
                        context.Response.Close();
                    }
                });
            }
            public bool WaitFor(Func<string, bool> match, int count = 1)
            {
                for (int i = 0; i < 300; i++, Thread.Sleep(100))
                    lock (Requests) if (Requests.Count(match) >= count) return true;
                return false;
            }
            public void Dispose() => listener.Close();
        }

        static Process StartNamedUserProgram(string dir)
        {
            // a program with the named-user module marker mapped: a copy of sleep under that name
            string marker = Path.Combine(dir, "DalvoVex.dll");
            File.Copy("/bin/sleep", marker, true);
            File.SetUnixFileMode(marker, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            return Process.Start(marker, "300");
        }

        [Fact]
        public void WatcherPostsScannedProcessesDeletesDeadOnesAndAnswersThePipe()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            string agentRoot = Path.Combine(dir, "Welvidex", "userdata");
            Directory.CreateDirectory(agentRoot);
            File.WriteAllText(Path.Combine(agentRoot, "namedusertokens.json"), "{\"umn\": \"ann@example.org\", \"accessToken\": \"t1\"}");
            using var server = new RefusingSessions();
            AppContext.SetData("WelbeRa.SessionsUrl", server.Url);
            typeof(Watcher).GetField("tick", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, 200);

            using var program = StartNamedUserProgram(dir);
            Thread.Sleep(300);
            var watcher = new Watcher();
            _ = watcher.ExecuteAsync();

            // posted, refused, and posted again on the next round
            string pid = program.Id.ToString();
            Assert.True(server.WaitFor(r => r.StartsWith("POST /api/v1/sessions/ ") && r.Contains($"\"processId\": \"{pid}\"") && r.Contains("ann@example.org"), 2));
            program.Kill();
            program.WaitForExit();
            Assert.True(server.WaitFor(r => r == $"DELETE /api/v1/sessions/{pid}?UMN=ann@example.org "));

            using var gone = Process.Start("/bin/true")!;
            gone.WaitForExit();
            // The watcher answers by closing the pipe. A message that reaches the pipe the watcher is still
            // closing is reset unread (Unix sockets), so it is sent again.
            void Send(string message)
            {
                for (int attempt = 0; attempt < 10; attempt++)
                {
                    using var pipe = new NamedPipeClientStream(".", "WelbeRa_" + Environment.UserName, PipeDirection.InOut);
                    pipe.Connect(10000);
                    var writer = new StreamWriter(pipe) { AutoFlush = true };
                    writer.WriteLine(message);
                    try { Assert.Null(new StreamReader(pipe).ReadLine()); return; } catch (IOException) { }
                }
                Assert.Fail($"{message} was reset every time");
            }
            Send("Ping");
            Send($"NamedUserProcessId={gone.Id}");
            Assert.True(server.WaitFor(r => r.StartsWith($"DELETE /api/v1/sessions/{gone.Id}?")));
            // a refused re-sync keeps the watcher re-syncing, so it is asked last
            Send("Sync");
        }
    }
}
