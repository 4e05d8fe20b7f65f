using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PositionLegendLabels()
        {
            // The three labels are placed below the element whose top and height are read here.
            // They are offset from the X1 of the same line.
            double top = (double)this.KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP.GetValue(Canvas.TopProperty) + this.KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP.ActualHeight;
            this.DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG[0].SetValue(Canvas.LeftProperty, this.JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.X1 + 35.0);
            this.DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG[0].SetValue(Canvas.TopProperty, top);
            this.DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG[1].SetValue(Canvas.LeftProperty, this.JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.X1 + 2.0);
            this.DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG[1].SetValue(Canvas.TopProperty, top + 35.0);
            this.DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG[2].SetValue(Canvas.LeftProperty, this.JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.X1 + 16.0);
            this.DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG[2].SetValue(Canvas.TopProperty, top + 17.0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetResultValue(int c)
        {
            switch (this.ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[c].Kxx;
                case Resource.ChartMode.Kxy:
                    return this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[c].Kxy;
                case Resource.ChartMode.Ks:
                    return this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[c].Kxx;
                case Resource.ChartMode.Kw:
                    return this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[c].Kxy;
                default:
                    return this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[c].Kxx;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetAlternateResultValue(int c)
        {
            switch (this.ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return this.FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA[c].kxx;
                case Resource.ChartMode.Kxy:
                    return this.FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA[c].kxy;
                case Resource.ChartMode.Ks:
                    return this.FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA[c].kxx;
                case Resource.ChartMode.Kw:
                    return this.FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA[c].kxy;
                default:
                    return this.FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA[c].kxx;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetMaxResultValue()
        {
            switch (this.ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Select(k => k.Kxx).Max();
                case Resource.ChartMode.Kxy:
                    return this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Select(k => k.Kxy).Max();
                case Resource.ChartMode.Ks:
                    return this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Select(k => k.Kxx).Max();
                case Resource.ChartMode.Kw:
                    return this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Select(k => k.Kxy).Max();
                default:
                    return this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Select(k => k.Kxx).Max();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetUnitLabel()
        {
            switch (this.ChartMode)
            {
                case Resource.ChartMode.Kxx:
                    return "[fqlc]";
                case Resource.ChartMode.Kxy:
                    return "[fqf]";
                case Resource.ChartMode.Ks:
                    return "[fbmulc]";
                case Resource.ChartMode.Kw:
                    return "[fts]";
                default:
                    return "[fqfc]";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GenerateTip(double newY)
        {
            double boundaryDepth;
            double boundaryValue;
            // The tip depth is shifted by 0.25 here, and the boundary test adds another 0.45, so
            // the boundary check runs 0.7 below the raw input.
            newY += 0.25;
            // A tip near a boundary shows that boundary's value, and interpolation is skipped.
            if (this.TryGetBoundaryValue(newY + 0.45, out boundaryDepth, out boundaryValue))
            {
                // The placeholders are ordered "{0}: {2} {1}", so the text reads depth, then
                // value, then unit. Depth is rounded to RobotLength decimals and the value to
                // RobotStress decimals.
                return string.Format("{0}: {2} {1}", Math.Round(newY / this.FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI, this.IPMFIODOFAGMIOMBEAGNMACAODBJAIJOCFKD.RobotLength), this.GetUnitLabel(), Math.Round(boundaryValue, this.IPMFIODOFAGMIOMBEAGNMACAODBJAIJOCFKD.RobotStress));
            }
            double depth = newY / this.FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI;
            Point lower = this.FindLowerPoint(depth);
            Point upper = this.FindUpperPoint(depth);
            // The depth becomes an offset from the lower layer's depth before it is scaled.
            depth -= lower.X;
            // This is linear interpolation with the offset rounded to 2 decimals first. For
            // example, lower (2, 10), upper (4, 20) and depth 3 give offset 1 and 10 + 1 * 10 / 2
            // = 15. If no layer lies deeper than the depth, both points are (0,0), and the double
            // division gives NaN.
            double value = lower.Y + Math.Round(depth, 2) * (upper.Y - lower.Y) / (upper.X - lower.X);
            return string.Format("{0}: {2} {1}", Math.Round(newY / this.FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI, this.IPMFIODOFAGMIOMBEAGNMACAODBJAIJOCFKD.RobotLength), this.GetUnitLabel(), Math.Round(value, this.IPMFIODOFAGMIOMBEAGNMACAODBJAIJOCFKD.RobotStress));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool TryGetBoundaryValue(double c, out double e, out double i)
        {
            for (int num = 0; num < this.PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI.Count; num++)
            {
                if (Math.Abs(c - this.PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[num].Y1 + this.EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL) < 0.5)
                {
                    // Layer depths are stored as negative Z, so negating Z gives a
                    // positive depth.
                    e = -this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[num + 1].Z;
                    i = this.GetResultValue(num + 1);
                    return true;
                }
            }
            e = 0.0;
            i = 0.0;
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Point FindLowerPoint(double c)
        {
            for (int num = 0; num < this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count; num++)
            {
                if (num > 0 && -this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[num].Z > c)
                {
                    return new Point(-this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[num - 1].Z, this.GetResultValue(num - 1));
                }
            }
            return default(Point);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Point FindUpperPoint(double c)
        {
            for (int num = 0; num < this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count; num++)
            {
                if (-this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[num].Z > c)
                {
                    return new Point(-this.DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[num].Z, this.GetResultValue(num));
                }
            }
            return default(Point);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<FrameworkElement> GetShapes()
        {
            List<FrameworkElement> list = new List<FrameworkElement>();
            list.Add(this.HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL);
            list.Add(this.JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI);
            for (int i = 0; i < this.AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Count; i++)
            {
                list.Add(this.AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i]);
            }
            for (int i = 0; i < this.FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO.Count; i++)
            {
                list.Add(this.FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[i]);
            }
            for (int i = 0; i < this.PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI.Count; i++)
            {
                list.Add(this.PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[i]);
            }
            for (int i = 0; i < this.LJODCNMBLDBEKPALFOGGNILGHDHNMLCNIGGC.Count; i++)
            {
                foreach (FrameworkElement item in this.LJODCNMBLDBEKPALFOGGNILGHDHNMLCNIGGC[i].GetLevelLineShapes())
                {
                    list.Add(item);
                }
            }
            for (int i = 0; i < this.NPDOEAOBBJMGCNEABKDPBPNAIBFJCFOELGIL.Count; i++)
            {
                list.Add(this.NPDOEAOBBJMGCNEABKDPBPNAIBFJCFOELGIL[i]);
            }
            for (int i = 0; i < this.MGBIAOJGGKKHOAEHJNCKFCCNNIKELPDPOJJG.Count; i++)
            {
                list.Add(this.MGBIAOJGGKKHOAEHJNCKFCCNNIKELPDPOJJG[i]);
            }
            if (this.ChartMode == Resource.ChartMode.Ks || this.ChartMode == Resource.ChartMode.Kw)
            {
                for (int i = 0; i < this.CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN.Count; i++)
                {
                    list.Add(this.CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN[i]);
                }
                // Only the first Count - 1 entries are taken. Each one is paired with the entry at
                // the same index in the second list, so that list needs at least Count - 1 items.
                for (int i = 0; i < this.AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK.Count - 1; i++)
                {
                    list.Add(this.AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK[i]);
                    list.Add(this.BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN[i]);
                }
            }
            // The second list must hold at least as many items as the first, because both are read
            // at index i.
            for (int i = 0; i < this.FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Count; i++)
            {
                list.Add(this.FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC[i]);
                list.Add(this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL[i]);
            }
            for (int i = 0; i < this.PGMMDCHIIPJLEEBABEAGOLMFDFJHCIEIMINL.Count; i++)
            {
                list.Add(this.PGMMDCHIIPJLEEBABEAGOLMFDFJHCIEIMINL[i]);
            }
            for (int i = 0; i < this.BPAKEHFBCEHJHIDAINPJJINGAKEGMICIMKPJ.Count; i++)
            {
                list.Add(this.BPAKEHFBCEHJHIDAINPJJINGAKEGMICIMKPJ[i]);
            }
            // This assumes at least three legend labels, the same three positioned in
            // PositionLegendLabels.
            for (int i = 0; i < 3; i++)
            {
                list.Add(this.DCIPIJOABBIIPOEKOKBBCKFGKNGFNKOGOBLG[i]);
            }
            list.Add(this.NHADBFIOBEBOHLAJPMIEBBBCAJLOCGIJIJJN);
            list.Add(this.KCNDGNMFPCKCHKJGAPPIDEBKGNOCGABGINEP);
            if (this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Count > 0)
            {
                list.Add(this.GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last());
            }
            list.Add(this.FMJPMHHIDAOOFLAFBPNKDJMLAIGGGPLJMMIB);
            list.Add(this.KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP);
            return list;
        }
    }
}
