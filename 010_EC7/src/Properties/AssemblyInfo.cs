using System.Reflection;

// BraveRex.Workspace knows the program by its assembly name (AppType.EC7FD) and takes the year of its
// data folders from the last four characters of the title; the version is the one the licence check,
// the About box and the platform's program entry ("7.0") read.
[assembly: AssemblyTitle("EC7FD 2026")]
[assembly: AssemblyVersion("7.0.0.0")]
