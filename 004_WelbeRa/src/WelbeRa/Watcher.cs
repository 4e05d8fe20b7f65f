/*
 * Tracks process IDs of processes that have a module ending in Constants.NamedUserModuleMarker
 * loaded, keeps the named-user client synchronized with that set, and serves a per-user named pipe
 * for control messages. Construction runs Init, which resets the client, runs this executable with
 * "-user" to learn path, name and SID, and seeds the set from a full process scan. ExecuteAsync
 * then runs two loops until Ctrl+C: a watcher that prunes exited IDs each tick and resyncs when
 * flagged or hourly, and a pipe server that handles one line per connection. The set is guarded by
 * locking on itself.
 */
using System.Diagnostics;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

namespace WelbeRa {
    public class Watcher {
        /// <summary>
        /// Messages arrive as "Name" or "Name=value" and are matched case-insensitively;
        /// Enum.TryParse also accepts numeric text, so "2" is read as Ping.
        /// </summary>
        public enum PipeMessage {
            Invalid,
            Init,
            Ping,
            NamedUserProcessId,
            Sync
        }

        // PInvoke declarations
        const uint PROCESS_QUERY_INFORMATION = 0x0400;
        /// <summary>
        /// These two rights are what EnumProcessModules and GetModuleFileNameEx need on the process
        /// handle.
        /// </summary>
        const uint PROCESS_VM_READ = 0x0010;

        [DllImport("psapi.dll", SetLastError = true)]
        static extern bool EnumProcessModules(IntPtr hProcess, [Out] IntPtr[] lphModule, uint cb, [MarshalAs(UnmanagedType.U4)] out uint lpcbNeeded);

        [DllImport("psapi.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern uint GetModuleFileNameEx(IntPtr hProcess, IntPtr hModule, [Out] System.Text.StringBuilder lpBaseName, [In, MarshalAs(UnmanagedType.U4)] int nSize);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr OpenProcess(uint processAccess, bool bInheritHandle, int processId);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Written by the pipe thread and read and pruned by the watcher thread; every access takes
        /// a lock on this set.
        /// </summary>
        HashSet<int> welvidexNamedUserProcessIds = new();

        /// <summary>
        /// When true, the watcher resyncs with the client on its next tick; Init, a Sync message
        /// and a failed removal set it, and only a successful sync clears it.
        /// </summary>
        bool synchNeeded = true;

        public Watcher() {
            Init(true);
        }

        public bool Init(bool resetClient = true) {
            if (InitInternal(resetClient)) {
                return true;
            }

            return false;
        }

        private bool InitInternal(bool resetClient) {
            bool initDone = false;
            // Raised before any step can fail, so even an unsuccessful Init leads the watcher to
            // resync.
            synchNeeded = true;

            if (resetClient) {
                Program.ResetNamedUserClient();
            }

            // init named user service client
            var client = Program.GetNamedUserClient();
            client.Init(this);

            string exePath = Program.GetPrimaryModuleFile();
            var proc = new Process();
            ProcessStartInfo psi = new ProcessStartInfo(exePath);
            psi.Arguments = "-user";
            psi.RedirectStandardOutput = true;
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            proc.StartInfo = psi;
            proc.Start();
            // All output is read before WaitForExit, so the child cannot block on a full output
            // pipe while this side waits for it to exit.
            string? output = proc.StandardOutput.ReadToEnd().Trim();
            proc.WaitForExit();
            string[]? returnData = output ==null ? null : output.Split(';');

            if (returnData != null) {
                // Expects exactly "path;name;sid"; any other field count, such as a path that
                // itself holds a semicolon, leaves the client's user data unset and Init returns
                // false.
                if (returnData.Length == 3) {
                    client.InitUserPath(returnData[0]);
                    client.InitUserName(returnData[1]);
                    client.InitNamedUserSID(returnData[2]);

                    if (!Helpers.IsNullOrEmpty(client.UserPath)) {
                        initDone = true;
                    }
                }
            }

            // Existing IDs are kept, not cleared; entries for exited processes are dropped later
            // by the watcher loop.
            foreach (var processId in FindAllWelvidexProcessIds()) {
                AddNamedUserProcessId(processId);
            }
            return initDone;
        }

        private void Pong() {
        }

        // Reads the tokens the named-user sign-in left in this user's agent root.
        public bool TryRefreshSingleInstanceTokens(bool userInitiated) {
            // Depends on Init having set the client's UserPath, since the tokens are loaded from
            // that folder.
            var client = Program.GetNamedUserClient();
            return NamedUserClientUtils.TryLoadTokens(client, client.UserPath);
        }

        /// <summary>
        /// Costs one module enumeration per running process; processes that cannot be opened or
        /// enumerated yield null and are skipped.
        /// </summary>
        private static HashSet<int> FindAllWelvidexProcessIds() {
            var currentSid = Utils.GetCurrentUserSID();
            var processIds = new HashSet<int>();
            // Snapshot of IDs only; a process that exits before its modules are read simply
            // returns null below.
            var running = Process.GetProcesses().Select(process => process.Id).ToList();

            foreach (var processId in running) {
                var modules = GetLoadedModules(processId);
                if (modules == null) {
                    continue;
                }

                if (modules.Any(m => m != null && m.EndsWith(Constants.NamedUserModuleMarker, StringComparison.OrdinalIgnoreCase))) {
                    processIds.Add(processId);
                }
            }

            return processIds;
        }

        public async Task ExecuteAsync() {
            using var cts = new CancellationTokenSource();

            // Cancelling the event keeps the process alive and instead signals both loops, which
            // stop at their next token check.
            Console.CancelKeyPress += (sender, eventArgs) => {
                eventArgs.Cancel = true;
                cts.Cancel();
            };

            // launch process watcher and named pipe server in background
            var watcherTask = Task.Run(() => StartProcessWatcher(cts.Token), cts.Token);
            var serverTask = Task.Run(() => StartNamedPipeServer(cts.Token), cts.Token);

            await Task.WhenAll(watcherTask, serverTask);
        }
        /// <summary>
        /// Each iteration creates a single-instance pipe, serves one connection and disposes it.
        /// Creating the pipe happens outside the try, so a creation failure ends this loop with an
        /// exception that surfaces from ExecuteAsync.
        /// </summary>
        private void StartNamedPipeServer(CancellationToken stoppingToken) {
            while (!stoppingToken.IsCancellationRequested) {
                PipeSecurity? pipeSecurity = null;
                if (OperatingSystem.IsWindows()) {
                    pipeSecurity = new PipeSecurity();
                    using (var currentIdentity = WindowsIdentity.GetCurrent()) {
                        // The ACL holds only this rule, giving full control to the current user's
                        // SID.
                        pipeSecurity.AddAccessRule(new PipeAccessRule(currentIdentity.User!, PipeAccessRights.FullControl, AccessControlType.Allow));
                    }
                }
                // where pipes carry no access rules, the pipe is kept to the current user
                using (var server = pipeSecurity != null
                    ? NamedPipeServerStreamAcl.Create(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1024, 1024, pipeSecurity)
                    : new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.CurrentUserOnly, 1024, 1024)) {
                    try {
                        // Blocks this thread until a client connects; cancellation throws here,
                        // the empty catch swallows it and the loop condition then ends the loop.
                        server.WaitForConnectionAsync(stoppingToken).GetAwaiter().GetResult();
                        using (var reader = new StreamReader(server)) {
                            string? line = reader.ReadLine();
                            string? result = HandlePipeMessage(line);

                            // A reply line is written only when the handler produced non-empty
                            // text.
                            if (!string.IsNullOrEmpty(result)) {
                                using (var writer = new StreamWriter(server) { AutoFlush = true }) {
                                    writer.WriteLine(result);
                                }
                            }
                        }
                    } catch { }
                }
            }
        }
        private void StartProcessWatcher(CancellationToken stoppingToken) {
            int synch = 0;
            try {
                while (!stoppingToken.IsCancellationRequested) {
                    // With tick at 60000 ms, synchLimit is 3600000 ms, so after 60 ticks a
                    // periodic resync runs. Success resets the counter; failure keeps synchNeeded
                    // true, so it is retried every tick.
                    if (synchNeeded || synch >= synchLimit) {
                        synchNeeded = !Program.GetNamedUserClient().NamedUserConnectionsSynchronized(FindAllWelvidexProcessIds().Select(id => id.ToString()).ToArray());
                        if(!synchNeeded) {
                            synch = 0;
                        }
                    }
                    // The lock is held while listing processes and calling
                    // RemoveNamedUserProcessId, which takes the same lock again; Monitor locks are
                    // reentrant, so this does not deadlock.
                    lock (welvidexNamedUserProcessIds) {
                        if (welvidexNamedUserProcessIds.Count > 0) {
                            var running = Process.GetProcesses().Select(process => process.Id).ToList();
                            // Copied with ToList because removal changes the set while it is being
                            // iterated.
                            foreach (int processId in welvidexNamedUserProcessIds.Where(id => !running.Contains(id)).ToList()) {
                                RemoveNamedUserProcessId(processId);
                            }
                        }
                    }

                    // Returns early when cancellation is signalled, after which the loop condition
                    // stops the watcher.
                    stoppingToken.WaitHandle.WaitOne(tick);
                    synch += tick;
                }
            } catch (OperationCanceledException) {
            }
        }

        /// <summary>
        /// Messages that are empty or fail to parse are ignored and null is returned.
        /// </summary>
        private string? HandlePipeMessage(string? message) {
            string? result = null;

            if (!ParsePipeMessage(message, out var key, out var value)) {
                return result;
            }

            switch (key) {
                case PipeMessage.Init:
                    Init(true);
                    break;
                case PipeMessage.Ping:
                    Pong();
                    break;
                case PipeMessage.NamedUserProcessId:
                    // A non-numeric value is ignored; the ID is added without a module check and
                    // pruned once the process is gone.
                    if (int.TryParse(value, out var namedUserProcessId)) {
                        AddNamedUserProcessId(namedUserProcessId);
                    }
                    break;
                case PipeMessage.Sync:
                    var client = Program.GetNamedUserClient();
                    // A Sync request with incomplete client identity reruns the full Init, which
                    // also sets synchNeeded, instead of only flagging a resync.
                    if (client == null || string.IsNullOrEmpty(client.NamedUserSID) || string.IsNullOrEmpty(client.UserName) || string.IsNullOrEmpty(client.UserPath)) {
                        Init(true);
                        break;
                    }
                    synchNeeded = true;
                    break;
            }

            return result;
        }

        private void AddNamedUserProcessId(int processId) {
            lock (welvidexNamedUserProcessIds) {
                welvidexNamedUserProcessIds.Add(processId);
            }
        }

        private void RemoveNamedUserProcessId(int processId) {
            bool removed = false;

            lock (welvidexNamedUserProcessIds) {
                if (welvidexNamedUserProcessIds.Contains(processId)) {
                    welvidexNamedUserProcessIds.Remove(processId);
                    removed = true;
                }
            }

            // The client is told only when this call actually removed the ID; if the client
            // reports failure, a full resync follows on the next tick.
            if (removed && !Program.GetNamedUserClient().RemoveNamedUserProcessSynchronized(processId)) {
                synchNeeded = true;
            }
        }

        private void ClearNamedUserProcessIds() {
            lock (welvidexNamedUserProcessIds) {
                welvidexNamedUserProcessIds.Clear();
            }
        }

        /// <summary>
        /// Returns null when the process cannot be opened or its modules cannot be listed.
        /// </summary>
        private static string[]? GetLoadedModules(int processId) {
            if (!OperatingSystem.IsWindows()) {
                // no psapi here: the runtime lists a process's mapped modules itself
                try {
                    using var process = Process.GetProcessById(processId);
                    return process.Modules.Cast<ProcessModule>().Select(m => m.FileName).ToArray();
                } catch {
                    return null;
                }
            }
            IntPtr hProcess = OpenProcess(PROCESS_QUERY_INFORMATION | PROCESS_VM_READ, false, processId);
            if (hProcess == IntPtr.Zero)
                return null;

            try {
                IntPtr[] hMods = new IntPtr[1024];
                uint cbNeeded = (uint)(IntPtr.Size * hMods.Length);
                if (!EnumProcessModules(hProcess, hMods, cbNeeded, out cbNeeded))
                    return null;

                // cbNeeded is the byte size for all modules and can exceed the buffer. Example: in
                // a 64-bit process with 1500 modules, 12000 / 8 gives 1500, clamped to 1024, so
                // the rest are not examined.
                int moduleCount = Math.Min((int)(cbNeeded / IntPtr.Size), hMods.Length);
                var modules = new string[moduleCount];
                for (int i = 0; i < moduleCount; i++) {
                    System.Text.StringBuilder sbModName = new System.Text.StringBuilder(1024);
                    GetModuleFileNameEx(hProcess, hMods[i], sbModName, (int)sbModName.Capacity);
                    modules[i] = sbModName.ToString();
                }
                return modules;
            } finally {
                CloseHandle(hProcess);
            }
        }

        /// <summary>
        /// Splits at the first '='. For example, "NamedUserProcessId=1234" gives that key with
        /// "1234", "ping" gives Ping with a null value, and "a=b=c" gives key "a" with "b=c".
        /// </summary>
        private static bool ParsePipeMessage(string? message, out PipeMessage key, out string? value) {
            key = PipeMessage.Invalid;
            value = null;

            if (string.IsNullOrEmpty(message)) {
                return false;
            }

            string messageKey = message;
            int separatorIndex = message.IndexOf('=');
            if (separatorIndex >= 0) {
                messageKey = message[..separatorIndex];
                value = message[(separatorIndex + 1)..];
            }

            return Enum.TryParse(messageKey, true, out key);
        }

        /// <summary>
        /// Milliseconds, as passed to WaitOne; one watcher tick is one minute.
        /// </summary>
        static int tick = 60000;
        static int synchLimit = tick * 60;
        /// <summary>
        /// Built from the user name, so each Windows user gets a separate pipe.
        /// </summary>
        static string pipeName = "WelbeRa_" + Environment.UserName;
    }
}
