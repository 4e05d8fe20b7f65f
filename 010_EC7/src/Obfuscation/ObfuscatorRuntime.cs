// Stand-in for the obfuscator's start-up hook that the protected build injected into this
// assembly. The obfuscator's runtime is not part of the source, so the call does nothing.
namespace PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH
{
    internal static class OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO
    {
        internal static void SLV0fFIsptsZtjvFft17()
        {
        }
    }
}
