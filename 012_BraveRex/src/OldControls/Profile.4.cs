/*
 * Builds the outline of a profile for one of three view types (Section, Side, Top) and appends it
 * to the Figures collection of one shared geometry field. Four private variants work the same way:
 * an early-return check, reading the origin from InsertionPoint, switching on the view-type field,
 * having shape-specific helpers fill shared path-figure fields, then adding those figures. Every
 * variant reuses the same figure fields for each view, so the figures appended are whatever the
 * last helper call wrote into them. Any view type other than Section, Side or Top adds nothing.
 */
namespace BraveRex.OldControls {
    using System.Windows;
    using System.Windows.Media;
    
    
    public partial class Profile : IDraw {
        
        /// <summary>
        /// Draws the variant whose Section view is two mirrored figures side by side and whose Top
        /// view is two figures set above and below the origin. Nothing in this method clears
        /// Figures first, so every completed call appends more figures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BMAMEEPGGDFPGCFNJEBBCDEOMJMLMDIMIGJH() {
            // If this check returns true, the method returns before touching any figure, and the
            // geometry keeps whatever it already held.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(440))
                return;
            // All positions below are offsets from this copy of InsertionPoint.
            Point origin = new Point(this.InsertionPoint.X, this.InsertionPoint.Y);
            Profile.ViewType viewType = this.MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB;
            switch (viewType) {
            case Profile.ViewType.Section: {
                // The left figure starts half of ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP left of the
                // origin, while the right one starts only half of
                // ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF to the right. Both start half of
                // IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF above it. For example, with the origin at
                // (0,0), 100, 10 and 200, the starts are (-50,-100) and (5,-100).
                Point leftStart = new Point(origin.X-ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP/2, origin.Y-IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF/2);
                Point rightStart = new Point(origin.X+ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF/2, origin.Y-IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF/2);
                // The left figure's start is assigned directly, and the right figure gets its
                // start through the AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL helper. Both are set
                // before the outline helper below draws from them.
                this.GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP.StartPoint = leftStart;
                this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this.ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ, rightStart);
                double inset = (GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
                // Half of what remains of the full width once ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF
                // is removed. With 100 and 10 this gives 45, and offset then starts from 22.5.
                double halfWidth = (ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP-ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF)/2;
                double offset = halfWidth/2-KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG/2-ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                // The vertical run is the overall height minus twice tf and twice ra. If those two
                // are too large, the value can go negative, and nothing here checks for that.
                double height = (IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF-tf*2-ra*2);
                Size outerRadius = new Size(ra, ra);
                Size innerRadius = new Size(rs, rs);
                // Both figures get identical lengths and radii and differ only in their start
                // point, so the two halves come out the same shape.
                this.MJOGKPJOJHJKDFHGAIAPJKGPPBIPJONNJKFI(this.GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP, leftStart, inset, halfWidth, offset, height, outerRadius, innerRadius);
                this.MJOGKPJOJHJKDFHGAIAPJKGPPBIPJONNJKFI(this.ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ, rightStart, inset, halfWidth, offset, height, outerRadius, innerRadius);
                // The figures are added only after they are filled, so Figures receives finished
                // outlines.
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP)));
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ)));
                break;
            }
            // The Side view delegates all point calculation to one helper that fills three figures
            // from the origin.
            case Profile.ViewType.Side:
                this.BCCNBOCAFHGLEKPEALCGFPIMOIDHMLAJGHOO(this.AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG, this.HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD, this.EBMHEBGDKLHAFECFCBCAKJCKPODKLONHJLNA, origin);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG)));
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD)));
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(EBMHEBGDKLHAFECFCBCAKJCKPODKLONHJLNA)));
                break;
            case Profile.ViewType.Top: {
                double halfWidth = (ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP-ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF)/2;
                // The two starts lie symmetrically about the origin. With 100 and 10, halfWidth is
                // 45, so the Y offsets are ∓(22.5+5), which puts them at -27.5 and +27.5.
                Point upperStart = new Point(origin.X, origin.Y-halfWidth/2-ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF/2);
                Point lowerStart = new Point(origin.X, origin.Y+halfWidth/2+ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF/2);
                this.LAJEBLIIMAELDIDILCDMPDMLCNJCDGOJNOOI(this.POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE, upperStart, halfWidth);
                this.LAJEBLIIMAELDIDILCDMPDMLCNJCDGOJNOOI(this.HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG, lowerStart, halfWidth);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE)));
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG)));
                break;
            }
            // Unlisted view types leave Figures unchanged.
            default:
                break;
            }
        }
        
        /// <summary>
        /// Draws the variant whose Section view is a single figure spanning the full width. Its
        /// Side and Top views use two figures each.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void IDLOKOLDCMLNMBLAHOPKILGNFONILDIDHDFA() {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(444))
                return;
            Point origin = new Point(this.InsertionPoint.X, this.InsertionPoint.Y);
            Profile.ViewType viewType = this.MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB;
            switch (viewType) {
            case Profile.ViewType.Section: {
                // Here the start goes through the AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL helper,
                // unlike the first variant's left figure.
                Point start = new Point(origin.X-ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP/2, origin.Y-IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF/2);
                this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this.GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP, start);
                double inset = GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                double width = ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP;
                // flangeLength uses the full width, unlike the halved width in the fourth variant.
                // With a width of 100 and values 20, 5 and 3 subtracted, it is 72.
                double flangeLength = width-KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG-ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                // webLength starts from the full height and removes
                // GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG, ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI and
                // LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN. The same formula appears in the third and
                // fourth variants.
                double webLength = IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF-GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG-ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                double lipLength = KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                Size outerRadius = new Size(ra, ra);
                Size innerRadius = new Size(rs, rs);
                this.KIOBNDLFIOBGNEPECLIIOCADPMDAINGOKIFO(this.GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP, start, outerRadius, innerRadius, inset, width, flangeLength, webLength, lipLength);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP)));
                break;
            }
            case Profile.ViewType.Side:
                this.MFDKKKGBBDEEBELEACFMEEHCMHNBOGCIBJBP(this.AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG, this.HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD, origin);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG)));
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD)));
                break;
            case Profile.ViewType.Top:
                // The Top helper receives the full width and the origin and places both figures
                // itself, so no start points are computed here.
                this.KOHACKMIMDODHGAKJCHDBEDOJOMFABJJBDCC(this.POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE, this.HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG, origin, ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE)));
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG)));
                break;
            default:
                break;
            }
        }
        
        /// <summary>
        /// Draws the variant whose Section view is two figures built by one helper from the origin
        /// and half-width lengths. Its Side and Top views use two figures each.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MNAMHEIDOGABFOFIKHEMACGKKEFDFLBBPHGH() {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(448))
                return;
            Point origin = new Point(this.InsertionPoint.X, this.InsertionPoint.Y);
            Profile.ViewType viewType = this.MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB;
            switch (viewType) {
            case Profile.ViewType.Section: {
                double inset = (GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
                // The half-width is computed the same way as in the first variant. Here it feeds
                // flangeLength directly rather than being halved again.
                double halfWidth = (ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP-ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF)/2;
                double flangeLength = halfWidth-KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG-ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                double webLength = IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF-GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG-ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                double lipLength = KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                // This helper both positions and draws the two Section figures, so no start point
                // is set beforehand.
                this.CHMAEBKJCNAMOPJALLAKPGABAFNGILOIOPCI(this.GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP, this.ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ, origin, inset, halfWidth, flangeLength, webLength, lipLength);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP)));
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ)));
                break;
            }
            case Profile.ViewType.Side:
                this.HGCHACJLDLIOOJGBPDJKBDFDGNILLMJOIGEO(this.AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG, this.HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD, origin);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG)));
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD)));
                break;
            case Profile.ViewType.Top: {
                double halfWidth = (ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP-ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF)/2;
                // The Top helper gets the half-width and not the full width as in the second
                // variant, and it positions both figures from the origin.
                this.GJFLCKBLCGCDBDBLILKMHJGGFLDGONEEIGEK(this.POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE, this.HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG, origin, halfWidth);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE)));
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG)));
                break;
            }
            default:
                break;
            }
        }
        
        /// <summary>
        /// Draws the variant whose Top view is one figure and whose Section view is a single figure
        /// with radii taken from dimension fields rather than from ra and rs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void KKGBBBOGEOFOBNAJKBDMIKFGHDGKJIBOILHM() {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(452))
                return;
            Point origin = new Point(this.InsertionPoint.X, this.InsertionPoint.Y);
            Profile.ViewType viewType = this.MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB;
            switch (viewType) {
            // The Top view fills and adds only the first Top figure. The second one is left
            // untouched and is not appended.
            case Profile.ViewType.Top:
                this.NEHKICCBCMGMNGBLGNHOLHAMFDKIDDPGHNAB(this.POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE, origin);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE)));
                break;
            case Profile.ViewType.Side:
                this.HPGFFBEJNMLDDEGHEIBADDIGPDPMMONBMEMB(this.AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG, this.HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD, origin);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG)));
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD)));
                break;
            case Profile.ViewType.Section: {
                Point start = new Point(origin.X-ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP/2, origin.Y-IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF/2);
                this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this.GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP, start);
                double inset = GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                double width = ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP;
                // Both the width and KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG are halved here. With a
                // width of 100 and values 20, 5 and 3, flangeLength is 50-10-5-3 = 32.
                double flangeLength = width/2-KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG/2-ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                double webLength = IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF-GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG-ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN;
                // LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN is subtracted twice here, against once in
                // the other variants. With 20 and 3 this gives 14.
                double lipLength = KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG-LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN*2;
                // The corner sizes come from ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI and
                // LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN. Those same two values are also subtracted
                // in the length formulas above.
                Size outerRadius = new Size(ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI, ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI);
                Size innerRadius = new Size(LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN, LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN);
                this.MBALBGBFIGMEKKDCIEMMNCIJCKKCCDNGCHGM(this.GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP, start, outerRadius, innerRadius, inset, width, flangeLength, webLength, lipLength);
                this.ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.Figures.Add(((PathFigure)(GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP)));
                break;
            }
            default:
                break;
            }
        }
    }
}
