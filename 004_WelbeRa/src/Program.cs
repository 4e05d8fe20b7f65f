/*
 * Dispatches on the first command-line argument. "-i" prints the machine SID, short name and full
 * name, read through a helper assembly in a separate load context. "-user" prints the user data
 * path, user name and SID. Any other input starts the named-user client, at most once per user
 * SID, under a global mutex. Fields are joined with ';' so the calling process can split them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using WelbeRa;

public class Program
{
    public static async Task Main(string[] args)
    {
        // The null-conditional guards a null array; an empty array makes FirstOrDefault return
        // null and falls through to the mutex path.
        if (args?.FirstOrDefault() == "-i")
        {
            Init();
            return;
        }
        if (args?.FirstOrDefault() == "-user")
        {
            // the watcher's relaunch asks this for the user it runs for: "path;name;sid"
            string userPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Welvidex", "userdata");
            Console.WriteLine(string.Join(';', new string[3] { userPath, Environment.UserName, Utils.GetCurrentUserSID() }));
            return;
        }

        // Putting the user's SID in a Global mutex name gives each user one instance across all
        // sessions.
        var instanceIdentity = $"Global\\WelbeRaMutex-{Utils.GetCurrentUserSID()}";
        using var mutex = new Mutex(false, instanceIdentity);
        // With a zero timeout, a second instance for the same SID fails at once and Main returns
        // without starting the client.
        if (mutex.WaitOne(TimeSpan.Zero, true))
        {
            NamedUserServiceClient.EnsureSecurityProtocol();
            await NamedUserClientUtils.Init(NamedUserServiceClient.GetInstance());
        }
    }

    private static void Init()
    {
        CustomAssemblyLoadContext customAssemblyLoadContext = new CustomAssemblyLoadContext();
        AppDomain.CurrentDomain.AssemblyResolve += Resolver;
        // Each value starts empty so a failed lookup still keeps its slot; if only the SID is
        // found, the SID is printed followed by two semicolons.
        string machineName = string.Empty;
        string machineSid = string.Empty;
        string machineNameFull = string.Empty;
        try
        {
            string fullPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            if (string.IsNullOrEmpty(fullPath))
            {
                // no common program files on this platform: the helper ships beside the program
                fullPath = AppContext.BaseDirectory;
            }

            string assemblyPath = Path.Combine(fullPath, "Welvidex", "ArkWatcher", "Microsoft.Win32.Registry.dll");
            // The helper is loaded into the custom context rather than the default one.
            Assembly assembly = customAssemblyLoadContext.LoadFromAssemblyPath(assemblyPath);

            Type registryUtilsType = assembly.GetType("WelbeRa.RegistryUtils");

            // Each static method is looked up by name and invoked without arguments; a missing
            // method or a non-string result leaves its field empty.
            MethodInfo? getSidMethod = registryUtilsType.GetMethod("GetSid");
            if (getSidMethod?.Invoke(null, null) is string sid)
            {
                machineSid = sid;
            }

            getSidMethod = registryUtilsType.GetMethod("GetMachineName");
            if (getSidMethod?.Invoke(null, null) is string machineNameFromRegistry)
            {
                machineName = machineNameFromRegistry;
            }

            getSidMethod = registryUtilsType.GetMethod("GetMachineNameFull");
            if (getSidMethod?.Invoke(null, null) is string machineNameFullFromRegistry)
            {
                machineNameFull = machineNameFullFromRegistry;
            }

        }
        catch { }
        finally
        {
            // Runs even when the helper is missing or throws, so the handler is always detached
            // and the three fields are always printed.
            AppDomain.CurrentDomain.AssemblyResolve -= Resolver;
            Console.WriteLine(string.Join(';', new string[3] { machineSid, machineName, machineNameFull }));
        }
    }

    /// <summary>
    /// Serves only the two names checked below, loading name.resources.dll from the requesting
    /// assembly's folder; any other request or failure returns null so normal resolution goes on.
    /// </summary>
    private static Assembly? Resolver(object? sender, ResolveEventArgs args)
    {
        if (args == null || args.Name == null || args.RequestingAssembly == null)
        {
            return null;
        }

        string requestedName = null;
        try
        {
            // An unparsable name leaves requestedName null, which then fails the name check.
            requestedName = new AssemblyName(args.Name).Name;
        }
        catch (Exception) { }
        if (requestedName != "readywelvidex-" && requestedName != "ompdev")
        {
            return null;
        }

        string isolatedPath = args.RequestingAssembly?.Location;
        if (isolatedPath == null)
        {
            return null;
        }

        string dirPath = Path.GetDirectoryName(isolatedPath);
        if (dirPath == null)
        {
            return null;
        };
        try
        {
            string pathToAssembly = Path.Combine(dirPath, $"{requestedName}.resources.dll");
            if (pathToAssembly == null || !File.Exists(pathToAssembly))
            {
                return null;
            }
            return Assembly.LoadFile(pathToAssembly);
        }
        catch (Exception) { }
        return null;
    }

    internal static NamedUserServiceClient GetNamedUserClient() => NamedUserServiceClient.GetInstance();

    public static void ResetNamedUserClient() => NamedUserServiceClient.Reset();

    // The program's own executable (its app host), which the watcher relaunches and registers.
    public static string? GetPrimaryModuleFile()
    {
        // On Windows the assembly's extension becomes .exe; elsewhere the extension is removed. If
        // that file is absent, the main module path is used.
        string appHost = Path.ChangeExtension(typeof(Program).Assembly.Location, OperatingSystem.IsWindows() ? ".exe" : null);
        return File.Exists(appHost) ? appHost : GetCurrentExecutablePath();
    }

    public static string? GetCurrentExecutablePath()
    {
        Process currentProcess = Process.GetCurrentProcess();
        try
        {
            return currentProcess?.MainModule?.FileName;
        }
        finally
        {
            if (currentProcess != null) currentProcess.Dispose();
        }
    }
}
