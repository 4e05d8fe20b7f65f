/// <summary>
/// Declares an empty internal class, with no members or behavior.
/// </summary>
internal class ILLicenseModule
{
}
