using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;

namespace WelbeRa {
    // The machine's identity as `WelbeRa -i` prints it: "sid;machine;machineFull". On Windows the
    // names come from the registry; where the platform has no registry, from its own sources.
    public static class RegistryUtils {
        const string computerNameKey = "SYSTEM\\CurrentControlSet\\Control\\ComputerName\\ComputerName";
        const string tcpipKey = "SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters";

        public static string GetSid() {
            if (OperatingSystem.IsWindows()) {
                // the account domain of a local account is the machine
                using var identity = WindowsIdentity.GetCurrent();
                return identity.User?.AccountDomainSid?.Value ?? string.Empty;
            }
            return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : string.Empty;
        }

        public static string GetMachineName() {
            if (OperatingSystem.IsWindows()) {
                return ReadLocalMachineValue(computerNameKey, "ComputerName") ?? Environment.MachineName;
            }
            return Environment.MachineName;
        }

        public static string GetMachineNameFull() {
            string host, domain;
            if (OperatingSystem.IsWindows()) {
                host = ReadLocalMachineValue(tcpipKey, "Hostname") ?? Environment.MachineName;
                domain = ReadLocalMachineValue(tcpipKey, "Domain");
            } else {
                var properties = IPGlobalProperties.GetIPGlobalProperties();
                host = properties.HostName;
                domain = properties.DomainName;
            }
            return string.IsNullOrEmpty(domain) || domain == "(none)" ? host : host + "." + domain;
        }

        static string? ReadLocalMachineValue(string subKey, string valueName) {
            var buffer = new StringBuilder(512);
            int size = buffer.Capacity * 2;
            int status = RegGetValue(HKEY_LOCAL_MACHINE, subKey, valueName, RRF_RT_REG_SZ, IntPtr.Zero, buffer, ref size);
            return status == 0 ? buffer.ToString() : null;
        }

        static readonly IntPtr HKEY_LOCAL_MACHINE = new IntPtr(unchecked((int)0x80000002));
        const int RRF_RT_REG_SZ = 0x00000002;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        static extern int RegGetValue(IntPtr hkey, string lpSubKey, string lpValue, int dwFlags, IntPtr pdwType, StringBuilder pvData, ref int pcbData);
    }
}
