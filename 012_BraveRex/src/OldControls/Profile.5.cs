/*
 * Builds the drawing of a profile for the current view. Each method copies InsertionPoint, reads
 * the view field MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB, and for Side, Top or Section calls helpers
 * that lay out shared figure fields around that point. Trench, Trench2 and Trench3 then append the
 * filled figures to ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures. Axis and Trench58 only hand the
 * point, or a corner derived from it, to other helpers. The Trench methods reuse the same figure
 * fields, and a view value outside the three cases draws nothing, since no switch has a default.
 */
namespace BraveRex.OldControls
{
    public partial class Profile : IDraw
    {
        /// <summary>
        /// The attribute keeps the JIT from inlining this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Trench()

        {
            // A new Point built from InsertionPoint's X and Y is the anchor for every view below.
            System.Windows.Point insertion = new System.Windows.Point(InsertionPoint.X, InsertionPoint.Y);
            System.Windows.Point start;
            double height;
            double width;
            double offset;
            double inner;
            ViewType view;
            view = MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB;

            switch (view)
            {
                // One helper fills all three side figures around the insertion point, and all
                // three are appended, so the side view adds three figures in the order they were
                // passed.
                case ViewType.Side:
                    // рисуем боковой вид
                    LBOLEDGGFFBGONKENHAEGLFPJDDBGDBAKIEJ(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG, HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD, EBMHEBGDKLHAFECFCBCAKJCKPODKLONHJLNA, insertion);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(EBMHEBGDKLHAFECFCBCAKJCKPODKLONHJLNA);
                    break;
                // The top view is a single figure whose width argument is
                // ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP, the same value the section uses as its
                // full width.
                case ViewType.Top:
                    // рисуем вид сверху
                    AMJMCEOJOAFGCKMCEKIIFBBAMEFPFMEDNBPL(HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG, insertion, ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG);
                    break;
                case ViewType.Section:
                    // Shifts from the insertion point to the top-left corner of a box
                    // ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP wide and
                    // IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF tall centred on it; with 100, 200 and
                    // insertion (0, 0), start is (-50, -100).
                    start = new System.Windows.Point(insertion.X - ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2.0d, insertion.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0d);
                    // The start helper and the outline helper below both receive this same corner.
                    AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ, start);
                    // Four sizes feed the outline helper: height takes
                    // LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN off
                    // GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG, and offset is what remains of the full
                    // width after three sizes are taken off.
                    height = GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                    width = ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP;
                    offset = width - KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                    // Subtracts twice GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG and twice
                    // ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI from the full height; with 200, 10 and
                    // 12, inner is 156.
                    inner = IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF - GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG * 2.0d - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI * 2.0d;
                    FLJMIIFGCENGPKOBMDMNMCKHNJGMKHEDLCCH(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ, start, height, width, offset, inner);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ);
                    break;
            }

            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Trench2()

        {
            System.Windows.Point insertion = new System.Windows.Point(InsertionPoint.X, InsertionPoint.Y);
            System.Windows.Point first, second;
            double height;
            double halfWidth;
            double offset;
            double inner;
            ViewType view;
            view = MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB;

            switch (view)
            {
                // Same side view as in Trench: the same helper and the same three figures.
                case ViewType.Side:
                    // рисуем боковой вид
                    LBOLEDGGFFBGONKENHAEGLFPJDDBGDBAKIEJ(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG, HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD, EBMHEBGDKLHAFECFCBCAKJCKPODKLONHJLNA, insertion);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(EBMHEBGDKLHAFECFCBCAKJCKPODKLONHJLNA);
                    break;
                // The top view splits into two figures placed above and below the insertion point,
                // each (halfWidth + ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF) / 2 away; with
                // ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP = 100 and
                // ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF = 10, halfWidth is 45 and the points sit at
                // Y - 27.5 and Y + 27.5.
                case ViewType.Top:
                    // рисуем вид сверху
                    halfWidth = (ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP - ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF) / 2.0d;
                    first = new System.Windows.Point(insertion.X, insertion.Y - halfWidth / 2.0d - ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF / 2.0d);
                    second = new System.Windows.Point(insertion.X, insertion.Y + halfWidth / 2.0d + ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF / 2.0d);
                    // The upper point goes to HFLKHHHCFGCLOMHOMCGANCIPCGEGJFIINIKC and the lower
                    // to AMJMCEOJOAFGCKMCEKIIFBBAMEFPFMEDNBPL, the helper Trench uses for its
                    // single top figure; Trench3 swaps the two.
                    HFLKHHHCFGCLOMHOMCGANCIPCGEGJFIINIKC(POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE, first, halfWidth);
                    AMJMCEOJOAFGCKMCEKIIFBBAMEFPFMEDNBPL(HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG, second, halfWidth);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG);
                    break;
                // The section is drawn as two halves: first is the outer top-left corner as in
                // Trench, and second sits ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF / 2 right of the
                // insertion point; with 100 and 10, halfWidth is 45, first.X + halfWidth = -50 +
                // 45 = -5 and second.X = 5, leaving a gap of 10 between the halves.
                case ViewType.Section:
                    first = new System.Windows.Point(insertion.X - ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2.0d, insertion.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0d);
                    second = new System.Windows.Point(insertion.X + ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF / 2.0d, insertion.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0d);
                    // The left figure gets its StartPoint set directly, while the right one goes
                    // through the start helper Trench uses.
                    GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP.StartPoint = first;
                    AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ, second);
                    height = GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                    // Each half is measured with halfWidth instead of the full width, so offset
                    // here is taken within one half.
                    halfWidth = (ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP - ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF) / 2.0d;
                    offset = halfWidth - KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                    // This inner takes twice tf and twice ra off the full height, not the two
                    // sizes Trench subtracts.
                    inner = IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF - tf * 2.0d - ra * 2.0d;
                    // Both halves receive identical sizes; GOLALJDPKOOAOCNECIFOLAOLBKFOKLICBDJO
                    // draws the half at first and FLJMIIFGCENGPKOBMDMNMCKHNJGMKHEDLCCH, Trench's
                    // whole-section helper, draws the half at second.
                    GOLALJDPKOOAOCNECIFOLAOLBKFOKLICBDJO(GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP, first, height, halfWidth, offset, inner);
                    FLJMIIFGCENGPKOBMDMNMCKHNJGMKHEDLCCH(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ, second, height, halfWidth, offset, inner);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ);
                    break;
            }

            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Trench3()

        {
            System.Windows.Point insertion = new System.Windows.Point(InsertionPoint.X, InsertionPoint.Y);
            System.Windows.Point first, second;
            double height;
            double halfWidth;
            double offset;
            double inner;
            ViewType view;
            view = MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB;

            switch (view)
            {
                // Unlike Trench and Trench2, the side view is one figure filled by a single-figure
                // helper, so only one figure is appended.
                case ViewType.Side:
                    // рисуем боковой вид
                    LDGKPKKNDAEPGINEGFJBNLFCOODEMCIBKGGM(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG, insertion);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG);
                    break;
                // Same halfWidth and point positions as Trench2's top view, but the helpers are
                // swapped: AMJMCEOJOAFGCKMCEKIIFBBAMEFPFMEDNBPL fills the upper figure and
                // HFLKHHHCFGCLOMHOMCGANCIPCGEGJFIINIKC the lower.
                case ViewType.Top:
                    // рисуем вид сверху
                    halfWidth = (ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP - ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF) / 2.0d;
                    first = new System.Windows.Point(insertion.X, insertion.Y - halfWidth / 2.0d - ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF / 2.0d);
                    second = new System.Windows.Point(insertion.X, insertion.Y + halfWidth / 2.0d + ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF / 2.0d);
                    AMJMCEOJOAFGCKMCEKIIFBBAMEFPFMEDNBPL(POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE, first, halfWidth);
                    HFLKHHHCFGCLOMHOMCGANCIPCGEGJFIINIKC(HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG, second, halfWidth);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG);
                    break;
                // Same points and sizes as Trench2's section, except that both figures get their
                // start through AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL and the two outline helpers
                // are swapped between the halves.
                case ViewType.Section:
                    first = new System.Windows.Point(insertion.X - ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2.0d, insertion.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0d);
                    second = new System.Windows.Point(insertion.X + ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF / 2.0d, insertion.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0d);
                    AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP, first);
                    AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ, second);
                    height = GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                    halfWidth = (ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP - ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF) / 2.0d;
                    offset = halfWidth - KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG - ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI - LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                    inner = IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF - tf * 2.0d - ra * 2.0d;
                    FLJMIIFGCENGPKOBMDMNMCKHNJGMKHEDLCCH(GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP, first, height, halfWidth, offset, inner);
                    GOLALJDPKOOAOCNECIFOLAOLBKFOKLICBDJO(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ, second, height, halfWidth, offset, inner);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP);
                    ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ);
                    break;
            }

            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Axis()

        {
            System.Windows.Point insertion = new System.Windows.Point(InsertionPoint.X, InsertionPoint.Y);
            ViewType view;
            view = MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB;

            // Only the section has its own axis helper, while side and top share one; nothing is
            // added to Figures here, and any other view value draws no axis.
            switch (view)
            {
                case ViewType.Section:
                    NAMIKHNGLKHDJJNHBLIKKFKKNEKGDGLFOFLG(insertion);
                    break;
                case ViewType.Side:
                case ViewType.Top:
                    HPEOOFCOBBNDHAAFAKMIHKENOOGAEAEGHCMH(insertion);
                    break;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Trench58()

        {
            System.Windows.Point insertion = new System.Windows.Point(InsertionPoint.X, InsertionPoint.Y);
            ViewType view;
            view = MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB;

            switch (view)
            {
                // The section helper receives only the top-left corner of the box, computed as in
                // Trench, not the insertion point itself.
                case ViewType.Section:
                    KHFAOLEEOADPDKGMCHDKKOBKFAIOGAIGCNEP(new System.Windows.Point(insertion.X - ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP / 2.0d, insertion.Y - IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF / 2.0d));
                    break;
                // Side and top share one helper and differ in figure and length: the side passes
                // the full height IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF, the top passes the full
                // width ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP.
                case ViewType.Side:
                    // рисуем боковой вид
                    JLMGOHOHHINIFDHHFMLLOHHGNMBJOHFDPGDM(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG, insertion, IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF);
                    break;
                case ViewType.Top:
                    // рисуем вид сверху
                    JLMGOHOHHINIFDHHFMLLOHHGNMBJOHFDPGDM(POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE, insertion, ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP);
                    break;
            }
        }
    }
}
