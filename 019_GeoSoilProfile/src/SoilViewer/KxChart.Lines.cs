using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// Interaction logic for KxChart.xaml
    /// </summary>
    public partial class KxChart
    {
        #region Event Handlers

        // Places the two vertical axis lines between the first and last depth
        private void PositionAxisLines()
        {
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO;
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO;
            // The Y mapping used throughout is y = -depth * scale + offset, so depth -2 with scale
            // 50 and offset 10 gives y 110. Indexing [0] and [Count - 1] needs at least one depth
            // entry, or it throws.
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.Y1 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[0].Z * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
            HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.Y2 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count - 1].Z * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;

            // The second axis line copies the first line's vertical span, so the first line must
            // be set before this.
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.X1 = 2.2 * MDGCFHCGCMOEDABABNJPDECKNMIFFDPHENKF;
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.X2 = 2.2 * MDGCFHCGCMOEDABABNJPDECKNMIFFDPHENKF;
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.Y1 = HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.Y1;
            JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.Y2 = HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.Y2;
        }

        private void DrawGridPoints()
        {
            // Creation must come first, because positioning indexes the ellipses that creation
            // adds.
            CreateGridPoints();
            PositionGridPoints();
        }

        // Creates two points for every table depth, one for each axis line
        private void CreateGridPoints()
        {
            // Two ellipses are added per depth in a fixed order: the first-axis point, then the
            // second-axis point. Positioning relies on this alternating order.
            for (int i = 0; i < FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA.Count; i++)
            {
                Ellipse gridPt = new Ellipse();
                gridPt.Width = 5;
                gridPt.Height = 5;
                gridPt.StrokeThickness = 0.5;
                gridPt.Stroke = (Brush)HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush;
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Add(gridPt);

                Ellipse avgPt = new Ellipse();
                avgPt.Width = 5;
                avgPt.Height = 5;
                avgPt.StrokeThickness = 0.5;
                avgPt.Stroke = (Brush)HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush;
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Add(avgPt);
            }
        }

        private void PositionGridPoints()
        {
            int ptIndex = 0;
            for (int i = 0; i < FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA.Count; i++)
            {
                // Subtracting half the height centres the 5-unit ellipse on the depth, moving it
                // up by 2.5.
                double top = -FHAKHCLPCCDJGPPDFLLKNLGLFEKGNIKFIEDA[i].Z * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI - AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Height / 2 + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;

                // ZIndex 100 keeps the markers above the profile lines, which are drawn at the
                // same level or lower.
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[ptIndex].SetValue(Panel.ZIndexProperty, 100);
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[ptIndex].SetValue(Canvas.TopProperty, top);
                // Subtracting half the width centres the marker horizontally on the axis line.
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[ptIndex].SetValue(Canvas.LeftProperty, HJKGGNLJHJLMHELDIHDKLNBLKOJKKOFBDNPL.X1 - AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Width / 2);
                ptIndex++;

                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[ptIndex].SetValue(Panel.ZIndexProperty, 100);
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[ptIndex].SetValue(Canvas.TopProperty, top);
                AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[ptIndex].SetValue(Canvas.LeftProperty, JOGLJACOCLBHOGELDBEBINAEAOMLNFFABBHI.X1 - AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[i].Width / 2);
                ptIndex++;
            }
        }

        // Creates the k, z profile segments
        private void DrawCrvLines()
        {
            int lineIndex = 0;
            // Entries are used in pairs, with i and i + 1 forming one segment. With 5 entries,
            // this draws 2 segments and leaves the last entry unused.
            for (int i = 0; i < DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count - 1; i += 2)
            {
                // The x value is the axis x plus 1, plus k divided by the horizontal scale. The
                // extra 1 keeps the segment off the axis stroke.
                Line grid = new Line()
                {
                    X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1 + GetResultValue(i) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL,
                    Y1 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i].Z * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL,
                    X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1 + GetResultValue(i + 1) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL,
                    Y2 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i + 1].Z * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL,
                    Stroke = (Brush)HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush,
                    StrokeThickness = 0.5
                };

                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO.Add(grid);
                // Indexing by lineIndex reaches the line just added only if the collection was
                // empty before this call.
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[lineIndex].SetValue(Panel.ZIndexProperty, 100);
                lineIndex++;
            }
        }

        private void ChangeCrvLines()
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(68))
                return;

            int lineIndex = 0;
            for (int i = 0; i < DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count - 1; i += 2)
            {
                // This relies on DrawCrvLines having created one line per pair, in the same order.
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[lineIndex].X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1 + GetResultValue(i) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL;
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[lineIndex].Y1 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i].Z * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[lineIndex].X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1 + GetResultValue(i + 1) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL;
                FLOGICCHCFALJOHNINKPCDACOIDCGHKIMHPO[lineIndex].Y2 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i + 1].Z * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
                lineIndex++;
            }
        }

        // Horizontal scale lines from the axis to the k value of each depth
        private void DrawScaleLines()
        {
            for (int i = 0; i < DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count - 1; i++)
            {
                // Each scale line sits at the lower depth of its interval, shifted down by 0.25.
                double y = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i + 1].Z * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + 0.25 + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;

                Line someLine = new Line();
                someLine.X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1;
                someLine.Y1 = y;
                someLine.X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1 + GetResultValue(i + 1) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL;
                someLine.Y2 = y;
                someLine.Stroke = (Brush)HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush;
                someLine.StrokeThickness = 0.5;

                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI.Add(someLine);
                // The [i] index matches the line just added only if the collection started empty.
                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[i].SetValue(Panel.ZIndexProperty, 100);
            }
        }

        private void ChangeScaleLines()
        {
            for (int i = 0; i < DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH.Count - 1; i++)
            {
                // This must use the same formula as DrawScaleLines, so that redrawn lines keep
                // their positions.
                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[i].X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1;
                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[i].Y1 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i + 1].Z * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + 0.25 + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[i].X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1 + GetResultValue(i + 1) / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL;
                PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[i].Y2 = -DGAEHLAPEDIACMMEKAENEIONLJAPOCAFEHDH[i + 1].Z * FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI + 0.25 + EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
            }
        }

        // Background lines at regular depth steps, skipping those close to a scale line
        private void DrawBackgroundGrid(List<LevelLine> mainLevelLines)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(80))
                return;

            // Only the k list is cleared here. The dictionary below is added to with Add, which
            // throws if a level key is already present.
            MHPNADPNLENCIOOBDIGOFNHOLLBCJHCHBEJA.Clear();
            int lineIndex = 0;
            int levelIndex = 0;
            // The step is 3% of the last main level's Y, so a YCoord of 400 gives a step of 12.
            double step = 0.03 * mainLevelLines.Last().YCoord;
            double posY = (double)KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP.GetValue(Canvas.TopProperty) + 0.25;
            double bottom = KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP.Height + 8 + (double)KOKFMAMEJDHNLJFNNCMCJKBGGJJEIANMEFLP.GetValue(Canvas.TopProperty) - EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL;
            double depth, k;
            bool nearScaleLine = false;

            // The bottom check comes before the increment, so the last candidate line can fall up
            // to one step past bottom.
            while (posY < bottom)
            {
                nearScaleLine = false;
                // Stepping before use places the first line one full step below the chart top.
                posY += step;

                for (int j = 0; j < PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI.Count; j++)
                {
                    // Lines within 5 units of a scale line are skipped so the two do not overlap.
                    if (Math.Abs(posY - PLMABAIEOOGNBMLKOCOCIDCCLJBILDGEJDPI[j].Y1) < 5)
                    {
                        nearScaleLine = true;
                        // The level index still advances for a skipped line, so keys count steps
                        // rather than drawn lines.
                        levelIndex++;
                        break;
                    }
                }

                if (nearScaleLine)
                    continue;

                levelIndex++;
                // This inverts the Y mapping to recover the depth from the canvas position.
                depth = (posY - EINIINLIOKPBLIPNGJMOGKFOLLKGINBBBMNL) / FBHHLPECJJILEHHLLOHHANAKHGNGNHEDAMCI;
                Point upperPt = FindLowerPoint(depth);
                Point lowerPt = FindUpperPoint(depth);
                // This is a linear interpolation between the neighbouring table points. With upper
                // (1.0, 4), lower (2.0, 8) and depth 1.5, the offset is 0.5 and k = 4 + 0.5 * 4 /
                // 1 = 6. The offset is rounded to 2 decimals.
                depth -= upperPt.X;
                k = upperPt.Y + Math.Round(depth, 2) * (lowerPt.Y - upperPt.Y) / (lowerPt.X - upperPt.X);

                // If both points have the same X, 0/0 gives NaN and the line is dropped. A nonzero
                // numerator over 0 gives infinity, which is not caught here.
                if (double.IsNaN(k))
                    continue;

                Line gridLevel = new Line()
                {
                    X1 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 1,
                    Y1 = posY,
                    X2 = ILDNFDEFOOEIHLJENBCDHKKEDJHLOBHGHLCO + 0.5 + k / AEELEOLLPIANHKFNDKCGGONNNAEMDNIPLJLL,
                    Y2 = posY,
                    Stroke = (Brush)HCJFCJAAIBDNOAJLHEFKDGPCHAJCGJHHAEGL.chartTextBrush,
                    StrokeThickness = 0.5
                };

                BPAKEHFBCEHJHIDAINPJJINGAKEGMICIMKPJ.Add(gridLevel);
                // Lines float over existing draw commands
                BPAKEHFBCEHJHIDAINPJJINGAKEGMICIMKPJ[lineIndex].SetValue(Panel.ZIndexProperty, 100);
                // The k list holds values only for drawn lines. The dictionary keys them by step
                // count, which rises strictly within one call.
                MHPNADPNLENCIOOBDIGOFNHOLLBCJHCHBEJA.Add(k);
                JHDGGKGHNMOCHJDGEPLOABBBNALAEOOCMMFC.Add(levelIndex, k);
                lineIndex++;
            }
        }

        #endregion
    }
}
