/*
 * Draws a Profile onto a WPF Canvas and exposes its dimensions and display settings as properties.
 * Draw resets the path geometry and runs one shape builder chosen by ProfileType, negating the
 * length field for left-facing profiles while that builder runs. It then styles and transforms the
 * path and adds it to the canvas. Side and Top views also add two GapLine objects built from
 * PathPoints plus one more element and stop there, while other views add up to two further
 * elements only when they exist. The RotationAngle and ScaleFactor setters pass new values to the
 * same objects that Draw attaches to its elements.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BraveRex.OldControls
{
    public partial class Profile : IDraw
    {
        //Public

        public void Draw(Canvas c)
        {
            // When this check on 428 is true, Draw returns before touching any field or the
            // canvas, so everything stays as it was.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(428))
            {
                return;
            }

            // Stored before any shape is built, so this field holds the canvas passed to the
            // current call.
            PAABCBDECCLIMNBMFHIFMLDDNIIAABGJOHOA = c;

            // Each call rebuilds the geometry. These Segments collections go through tc, and
            // EBMHEBGDKLHAFECFCBCAKJCKPODKLONHJLNA.Segments is cleared outright, so it starts
            // empty before the builder runs.
            tc(AGPGDIJGEIJNHHGEMBDAGMDJOAOIAKHGPJLG.Segments);
            tc(HJNADBAKEADALIMCOEEMKOELGOOFKIEGKKOD.Segments);
            EBMHEBGDKLHAFECFCBCAKJCKPODKLONHJLNA.Segments.Clear();
            tc(GFAFGNHMABMPLFKHEALDHGEBBLCDJFEOOJFP.Segments);
            tc(ABNMOBDOHOHOCFPAILIKGGNFKCAANEIDMAOJ.Segments);
            tc(POJDPJBHJILBFPIAEIMIKBCHLKCELIBBPDLE.Segments);
            tc(HDIDBDBILHFEMOGNCPNAHHHNGEPNCDNNPDJG.Segments);
            tg(te(ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK));
            tr(OAMBFJBHEMDIIGIAOEJGFNHGKHJKMGFJJFNF, null);
            ts(OAMBFJBHEMDIIGIAOEJGFNHGKHJKMGFJJFNF, null);
            ti(EMFADMKDAEIPEBANMDFKCOBLFNKHCNGFPJMM.Children);
            tt(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, null);
            tj(BELJIIEFMMDNFBBNKKBJKOKCNIPGNCJGMFPJ);
            tj(GPKBGANHNBJKJILBPOAHOOINPJPCJFMNBOKD);

            // For Direction.Left the Length backing field is negated, so the builder below works
            // with a mirrored length. For example, a Length of 300 is seen as -300 by the builder.
            if (CBFAHMLKKIHLCFPKANBDBGDIMGKJKPMPPGOH == Direction.Left)
            {
                IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN *= -1;
            }

            // Picks one builder per ProfileType. A value with no case here builds nothing, and
            // styling continues on whatever the earlier steps left.
            switch (NLHKHCDFECJDNKBLILFCKGOOBPJFPLDPJIJG)
            {
                case ProfileType.H_Shape:
                    GGKKDJPOHKOJHADFPLGJGBKJDBPFHMIKKHFN();
                    break;
                case ProfileType.HH_Shape:
                    BMAMEEPGGDFPGCFNJEBBCDEOMJMLMDIMIGJH();
                    break;
                case ProfileType.L_Shape:
                    IDLOKOLDCMLNMBLAHOPKILGNFONILDIDHDFA();
                    break;
                case ProfileType.LL_Shape:
                    MNAMHEIDOGABFOFIKHEMACGKKEFDFLBBPHGH();
                    break;
                case ProfileType.T_Shape:
                    KKGBBBOGEOFOBNAJKBDMIKFGHDGKJIBOILHM();
                    break;
                case ProfileType.C_Shape:
                    LBIKIEKHMMGDLJNJJKIMCCAGBDJMJIJCJAED();
                    break;
                case ProfileType.JC_Shape:
                    NADNPAKHCHGIPJFGEDJDJEGDFDONFHDPHDHP();
                    break;
                case ProfileType.CJ_Shape:
                    FPEIHCHELCIPOKMPMMFANBOLLKAJCBNPKEPH();
                    break;
                case ProfileType.O_Shape:
                    ILAAGMOBMBGMGNKHDMGBJANILMPINAKMOMFF();
                    break;
                case ProfileType.D_Shape:
                    PMCDILDCIIKLHGPIGGPNCBBLJHOFNALFNLEL();
                    break;
            }

            // Undoes the earlier negation, so Length reads 300 again after Draw. Both checks read
            // the same direction field, so they stay paired unless a builder changes it.
            if (CBFAHMLKKIHLCFPKANBDBGDIMGKJKPMPPGOH == Direction.Left)
            {
                IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN *= -1;
            }

            tu(EMFADMKDAEIPEBANMDFKCOBLFNKHCNGFPJMM.Children, GMPGGMJMHBLMLPAIMLENOBBKJJEMBOGAMMDA);
            // RotationAngle's setter passes this same object to ug.
            EMFADMKDAEIPEBANMDFKCOBLFNKHCNGFPJMM.Children.Add(GKAMJKMNIIMNHBHIEHJCOEJNAACFFPFDNHJN);
            tv(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, GLIANAJHGPNCDKBFLDHGMJAIDKGFJMOFLHAP);
            tx(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, NNBCCPHDHPALLMGOCMDJHMCHMCIJLPLPEKJB);
            // This is the StrockeThickness backing field, so a new thickness takes effect on the
            // next Draw.
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, JBOIELGHFPKJAFHEMJOLBKNLHLEFHKKGOMDM);
            ty(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, ODCAIOMHFMACNCMKLOIAODNHAJELDMMAKPAP);

            // Only O_Shape and D_Shape in Section view pass OAMBFJBHEMDIIGIAOEJGFNHGKHJKMGFJJFNF
            // to tt. Every other combination of type and view passes
            // ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK.
            if ((NLHKHCDFECJDNKBLILFCKGOOBPJFPLDPJIJG == ProfileType.O_Shape | NLHKHCDFECJDNKBLILFCKGOOBPJFPLDPJIJG == ProfileType.D_Shape) ? false : true)
            {
                tt(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK);
            }
            else if (MHJFGPNLMIAOLIPHCLAOHCGHNFPJCFLFEJMB != ViewType.Section)
            {
                tt(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, ECFIHFHFGMFFAMKANFPAFLALJJMLNPALOLLK);
            }
            else
            {
                tt(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, OAMBFJBHEMDIIGIAOEJGFNHGKHJKMGFJJFNF);
            }

            tz(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, EMFADMKDAEIPEBANMDFKCOBLFNKHCNGFPJMM);
            // This collection went through tj near the start of Draw, and the path is added to it
            // only after styling.
            GPKBGANHNBJKJILBPOAHOOINPJPCJFMNBOKD.Add(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM);
            ua(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, OCLLCAAHLDHEKOLNJJGMHPNFJOMIHBNDPCGO);
            ub(MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM, Tag);
            uc(c.Children, MGGOLIOJJNOFEBBFILNGCEIJDDHKIAGKNPLM);

            // Side and Top views need PathPoints to hold at least four points: indices 1 and 2
            // form the first GapLine, and 0 and 3 the second. This branch returns, so the
            // null-checked elements further down are handled only for other views.
            if (View == ViewType.Side || View == ViewType.Top)
            {
                AGBMGNPKMAPHJNJACMBKANBNGEFAIKKDLGHC = new GapLine(PathPoints[1], PathPoints[2]);
                tx(AGBMGNPKMAPHJNJACMBKANBNGEFAIKKDLGHC, sx());
                // This line takes the shared transform directly as its RenderTransform, while the
                // other elements receive it through tz.
                AGBMGNPKMAPHJNJACMBKANBNGEFAIKKDLGHC.RenderTransform = EMFADMKDAEIPEBANMDFKCOBLFNKHCNGFPJMM;
                AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(AGBMGNPKMAPHJNJACMBKANBNGEFAIKKDLGHC, IsStartGaped);

                MFPHJPNIDJHNCEEGMMIINAEMFMIEEABMKPBD = new GapLine(PathPoints[0], PathPoints[3]);
                tx(MFPHJPNIDJHNCEEGMMIINAEMFMIEEABMKPBD, ta());
                tz(MFPHJPNIDJHNCEEGMMIINAEMFMIEEABMKPBD, EMFADMKDAEIPEBANMDFKCOBLFNKHCNGFPJMM);
                // IsStartGaped goes with the line from points 1 to 2, and IsEndGaped with the line
                // from points 0 to 3.
                AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(MFPHJPNIDJHNCEEGMMIINAEMFMIEEABMKPBD, IsEndGaped);

                tx(EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE, sx());
                tz(EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE, EMFADMKDAEIPEBANMDFKCOBLFNKHCNGFPJMM);
                c.Children.Add(AGBMGNPKMAPHJNJACMBKANBNGEFAIKKDLGHC);
                uc(c.Children, MFPHJPNIDJHNCEEGMMIINAEMFMIEEABMKPBD);
                c.Children.Add(EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE);
                return;
            }

            // Outside Side and Top views these two elements are optional. Each is styled, given
            // the shared transform through tz and added to the canvas only when not null.
            if (EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE != null)
            {
                EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE.Stroke = (Brush)sx();
                tz(EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE, EMFADMKDAEIPEBANMDFKCOBLFNKHCNGFPJMM);
                uc(c.Children, EOLOBBNLNIKBLGLHDEBIOKDKMBIKILDHBCOE);
            }

            if (DNDIFGDADPFNPOJNJPPPGGCLNIBDBLCINOMC != null)
            {
                tx(DNDIFGDADPFNPOJNJPPPGGCLNIBDBLCINOMC, sx());
                tz(DNDIFGDADPFNPOJNJPPPGGCLNIBDBLCINOMC, EMFADMKDAEIPEBANMDFKCOBLFNKHCNGFPJMM);
                uc(c.Children, DNDIFGDADPFNPOJNJPPPGGCLNIBDBLCINOMC);
            }
        }

        #region Properties
        /// <summary>
        /// Length shares its backing field with the sign flip in Draw, so a shape builder that
        /// reads it during a left-facing Draw gets the negated value.
        /// </summary>
        public double Length
        {
            get { return IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN; }
            set { IFKFBGBJMAMAJGLMICKNNFPMOFENHOFMGMEN = value; }
        }
        public double Width
        {
            get { return ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP; }
            set { ALLAIDIFJGOCNEAMPGJKEBMIFBAAAPMKDCMP = value; }
        }
        public double Height
        {
            get { return IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF; }
            set { IECOAPEGMPEFOMAOBPGJGEOACPHGGLOMCLJF = value; }
        }
        public bool IsSensitive
        {
            get { return HIKOLHIMIFPHEDHKJHBLAMLDBHJDMLAPEMLI; }
            set { HIKOLHIMIFPHEDHKJHBLAMLDBHJDMLAPEMLI = value; }
        }
        /// <summary>
        /// Like most properties here, ra, rs, tf and tw only read and write their backing fields,
        /// with no checks.
        /// </summary>
        public double ra
        {
            get { return ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI; }
            set { ICJBJPPEKANHLLFEAHKFHMABDLJNNGIFHDMI = value; }
        }
        public double rs
        {
            get { return LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN; }
            set { LCPKNJLJCOEPPMMOFKDCHMMOPDDJAMDFGCKN = value; }
        }
        public double tf
        {
            get { return GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG; }
            set { GDFLFKAJNKNFCKGMJNFKNKIGJIJPNLCJHNHG = value; }
        }
        public double tw
        {
            get { return KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG; }
            set { KHNJBFGAFPEEDFBPPKNPDPPKEDMCGCCPDPEG = value; }
        }
        public double StratAxisLength
        {
            get { return MAEFHIPOKAPOJBGCBJMPFLEIOMCEIFCIMPMB; }
            set { MAEFHIPOKAPOJBGCBJMPFLEIOMCEIFCIMPMB = value; }
        }
        public double EndAxisLength
        {
            get { return KOKIPPOHIOLNGMABDHDIFOHBBLOJGPDEEBBK; }
            set { KOKIPPOHIOLNGMABDHDIFOHBBLOJGPDEEBBK = value; }
        }
        public double MiddleDistance
        {
            get { return ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF; }
            set { ECMNDBLIGGAONMBIMFCPIIKJLGPGHBGPBAJF = value; }
        }
        public double RotationAngle
        {
            get { return AEBDBGACBEKJGLDGCBFCPNNIAIFJKAGKJCKM; }
            set
            {
                // The angle is stored first, then passed to ug together with the object Draw adds
                // to the shared transform's Children. CutByObject runs again only when
                // HAAHKDPPCFMGDBIPLPGGLACLLIKHJNLCEHEI is set; when it is null the setter stops
                // after ug.
                AEBDBGACBEKJGLDGCBFCPNNIAIFJKAGKJCKM = value;
                ug(GKAMJKMNIIMNHBHIEHJCOEJNAACFFPFDNHJN, AEBDBGACBEKJGLDGCBFCPNNIAIFJKAGKJCKM);
                if (HAAHKDPPCFMGDBIPLPGGLACLLIKHJNLCEHEI == null)
                {
                    return;
                }

                CutByObject(HAAHKDPPCFMGDBIPLPGGLACLLIKHJNLCEHEI);
            }
        }
        public double ScaleFactor
        {
            get { return CMKPBMIHGEOGMEJIILHKMLJOBLDHGJCMAFAC; }
            set
            {
                // The new factor goes to uh and ui with the object Draw passes to tu, then to
                // AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL with two further fields. The setter does
                // not call Draw.
                CMKPBMIHGEOGMEJIILHKMLJOBLDHGJCMAFAC = value;
                uh(GMPGGMJMHBLMLPAIMLENOBBKJJEMBOGAMMDA, CMKPBMIHGEOGMEJIILHKMLJOBLDHGJCMAFAC);
                ui(GMPGGMJMHBLMLPAIMLENOBBKJJEMBOGAMMDA, CMKPBMIHGEOGMEJIILHKMLJOBLDHGJCMAFAC);
                AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(OIIOMPFPNMHMHAJNPMEKIIHKGCNEHCOAPNCO, IGMFKIGMAJHDCIJOKOKDBOEGDHOGOIFHENHO, CMKPBMIHGEOGMEJIILHKMLJOBLDHGJCMAFAC);
            }
        }
        public double StrockeThickness
        {
            get { return JBOIELGHFPKJAFHEMJOLBKNLHLEFHKKGOMDM; }
            set { JBOIELGHFPKJAFHEMJOLBKNLHLEFHKKGOMDM = value; }
        }
        #endregion
    }
}
