/*
 * Declares an empty internal class that has no members, fields or behavior.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;

internal class ILLicenseModule
{
}
