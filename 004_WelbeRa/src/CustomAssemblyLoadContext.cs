/*
 * An isolated load context whose Load override returns null, leaving every dependency to default
 * resolution.
 */
using System.Reflection;
using System.Runtime.Loader;

class CustomAssemblyLoadContext : AssemblyLoadContext
{
    public CustomAssemblyLoadContext() : base()
    {

    }

    protected override Assembly? Load(AssemblyName assemblyName)
    {
        return null;
    }
}
