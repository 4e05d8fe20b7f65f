/*
 * The constructor runs the static Initialize, which calls SLV0fFIsptsZtjvFft17, and only
 * afterwards passes the new instance to AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL, keeping that order.
 */
namespace BraveRex.TechnicalDrawing.Painting
{
    internal partial class PaintingExtension
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PaintingExtension()
        {
            Initialize();
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }
    }
}
