using System.Runtime.InteropServices;
using System.Security.Principal;

namespace WelbeRa {
    static class Utils {
        public static string GetCurrentUserSID() {
            if (OperatingSystem.IsWindows()) {
                using var identity = WindowsIdentity.GetCurrent();
                return identity.User?.Value ?? string.Empty;
            }
            // a Unix user id in the SID form given to Unix users
            return "S-1-22-1-" + geteuid();
        }

        public static void WriteErrorToConsole(string message) {
            Console.Error.WriteLine(message);
        }

        public static string GetExceptionMessageChain(Exception e) {
            var messages = new List<string>();
            for (var current = e; current != null; current = current.InnerException) {
                messages.Add(current.Message);
            }
            return string.Join(" -> ", messages);
        }

        [DllImport("libc")]
        static extern uint geteuid();
    }
}
