#region Imports

using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Shapes;
using GeoSoilDatabase;
using GeoSoilProfile.CommonTasks;
using GeoSoilProfile.ChartLibrary;

#endregion

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetElevationLines()
        {
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO;
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO;
            // Canvas Y grows downward, so the ordinate is negated before scaling and offset; the
            // list must hold at least one item.
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.Y1 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[0].Ordinate * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.Y2 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count - 1].Ordinate * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;

            // This line copies its Y ends from the line set above, so it must stay after those
            // assignments.
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.X1 = 2.2 * MDGCFHCGCMOEDABABNJPDECKNMIFFDPHENKF;
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.X2 = 2.2 * MDGCFHCGCMOEDABABNJPDECKNMIFFDPHENKF;
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.Y1 = HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.Y1;
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.Y2 = HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.Y2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLevelMarksOnChart()
        {
            // CreateLevelMarks must run first; DrawMarksOnChart indexes into the marks it appends.
            CreateLevelMarks();

            DrawMarksOnChart();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateLevelMarks()
        {
            // добавление новых меток
            for (int i = 0; i < FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA.Count; i++)
            {
                // Two marks per result: even index 2i goes on the first elevation line, odd index
                // 2i+1 on the second.
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Add(new Ellipse
                {
                    Width = 5,
                    Height = 5,
                    StrokeThickness = 0.5,
                    Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush
                });

                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Add(new Ellipse
                {
                    Width = 5,
                    Height = 5,
                    StrokeThickness = 0.5,
                    Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush
                });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawMarksOnChart()
        {
            int j = 0;

            for (int i = 0; i < FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA.Count; i++)
            {
                // j advances twice per result, matching the pair layout that CreateLevelMarks
                // builds.
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].SetValue(Canvas.ZIndexProperty, 100);
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].SetValue(
                    Canvas.TopProperty,
                    -FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA[i].Ordinate * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI - AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].ActualHeight / 2 + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL
                    );
                // Subtracting half the size centres the mark on the line; the mark is placed on
                // the first line at X1.
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].SetValue(
                    Canvas.LeftProperty,
                    HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.X1 - AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].ActualWidth / 2
                    );
                j++;

                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].SetValue(Canvas.ZIndexProperty, 100);
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].SetValue(
                    Canvas.TopProperty,
                    -FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA[i].Ordinate * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI - AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].ActualHeight / 2 + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL
                    );
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[j].SetValue(
                    Canvas.LeftProperty,
                    JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.X1 - AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].ActualWidth / 2
                    );
                j++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawHorizontalGridLines()
        {
            int j = 0;

            // Points are taken in pairs (c, c+1); with an odd count the last point gets no
            // segment, and with fewer than two points no line is drawn.
            for (int c = 0; c < DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count - 1; c += 2)
            {
                Line line1 = new Line
                {
                    X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1
                        + NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(c) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL,
                    Y1 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[c].Ordinate * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL,
                    X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1
                        + NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(c + 1) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL,
                    Y2 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[c + 1].Ordinate * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL,
                    Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush,
                    StrokeThickness = 0.5,
                };
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO.Add(line1);
                // Indexing by j reaches the new line only when the list starts empty.
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[j].SetValue(Canvas.ZIndexProperty, 100);
                j++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetHorizontalGridLines()
        {
            int j = 0;

            // This must follow the same pairing as DrawHorizontalGridLines, and the count must be
            // unchanged, or an index runs past the list.
            for (int i = 0; i < DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count - 1; i += 2)
            {
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[j].X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1 +
                                NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(i) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL;
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[j].Y1 = -(DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i].Ordinate) * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[j].X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1 +
                       NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(i + 1) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL;
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[j].Y2 = -(DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i + 1].Ordinate) * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
                j++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLevelLines()
        {
            int j = 0;

            // добавление новых линий
            for (int i = 0; i < DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count - 1; i++)
            {
                // One line per boundary from index 1 on, shifted 0.25 down; its length is the
                // value at that point divided by the same divisor the grid uses.
                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI.Add(new Line()
                {
                    X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1,
                    Y1 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i + 1].Ordinate * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + 0.25 + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL,
                    X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1 + NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(i + 1) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL,
                    Y2 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i + 1].Ordinate * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + 0.25 + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL,
                    Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush,
                    StrokeThickness = 0.5
                });

                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[j].SetValue(Canvas.ZIndexProperty, 100);
                j++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLevelHorizonalLinesChart()
        {
            for (int i = 0; i < DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count - 1; i++)
            {
                // Index i here is the same index the line was created with in DrawLevelLines.
                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[i].X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1;
                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[i].Y1 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i + 1].Ordinate * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + 0.25 + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[i].X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1 +
                                            NNEKPLBNCDJCHLNHFPIAOAFCCBPGNHIALLGJ(i + 1) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL;
                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[i].Y2 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i + 1].Ordinate * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + 0.25 + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawRemainLevelLines(List<LevelLine> mainLevelLines)
        {
            MHPNADPNLENCIOOBDIGOFNHOLLBCJHCHBEJA.Clear();
            int i = 0, j = 0;
            // The step is 3% of the last line's YCoord, e.g. 400 gives 12. Last() throws on an
            // empty list, and the step must be positive for the loop to advance.
            double devL = 0.03 * mainLevelLines.Last().YCoord;
            // The 0.25 matches the offset used for the level lines.
            double devTop = ((double)KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP.GetValue(Canvas.TopProperty)) + 0.25;

            double bottom = KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP.Height 
                            + 8.0 
                            + (double)KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP.GetValue(Canvas.TopProperty) 
                            - EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
            double fict, yRes;
            bool isNear = false;

            while (devTop < bottom)
            {
                isNear = false;
                // The step comes before the test, so the first candidate lies one step below the
                // start.
                devTop += devL;
                for (int k = 0; k < PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI.Count; k++)
                {
                    // Candidates within 5 of an existing level line are skipped, but i still
                    // counts them, so i numbers steps, not drawn lines.
                    if (Math.Abs(devTop - PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[k].Y1) < 5)
                    {
                        isNear = true;
                        i++;
                        break;
                    }
                }
                if (!isNear)
                {
                    i++;
                    // For a point drawn at Y = -o * FBHH… + EINI…, this gives -o.
                    fict = (devTop - EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL) / FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI;
                    Point p0 = GGDKFLCDPFDHNNABFEHDIOLELJCMNOJEBLAF(fict);
                    Point p1 = EPAKNNFGAMIGDACMBAKDALNBNOPPNHCFEPNN(fict);
                    fict = fict - p0.X;
                    // Linear interpolation, with the offset from p0.X rounded to 2 places. For p0
                    // = (1, 10), p1 = (3, 20) and offset 1, the result is 10 + 1 * 10 / 2 = 15.
                    yRes = p0.Y + (Math.Round(fict, 2)) * (p1.Y - p0.Y) / (p1.X - p0.X);
                    // A NaN result, such as 0/0 when p0 and p1 coincide, adds no line.
                    if (!double.IsNaN(yRes))
                    {
                        BPAKEHFBCEHJHIDAINPJJINGAKEGMICIMKPJ.Add(new Line()
                        {
                            X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1,
                            Y1 = devTop,
                            X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 0.5 + yRes / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL,
                            Y2 = devTop,
                            Stroke = HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush,
                            StrokeThickness = 0.5
                        });
                        // j reaches the new line only if this list is empty on entry; only the
                        // value list is cleared above.
                        BPAKEHFBCEHJHIDAINPJJINGAKEGMICIMKPJ[j].SetValue(Canvas.ZIndexProperty, 100);
                        MHPNADPNLENCIOOBDIGOFNHOLLBCJHCHBEJA.Add(yRes);
                        // Dictionary.Add throws on a duplicate key; keys restart at 1 on every
                        // call, so the dictionary must not already hold them.
                        JHDGGKGHNMOCHJDGEPLOABBBNALAEOOCMMFC.Add(i, yRes);
                        j++;
                    }
                }
            }
        }
    }
}
