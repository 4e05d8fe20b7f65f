/*
 * Declares an internal class that has no members at all.
 */
using BraveRex.Controls.Primitives;

internal class ILLicenseModule
{
}
