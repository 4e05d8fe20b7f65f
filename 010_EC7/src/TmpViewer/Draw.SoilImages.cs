using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using EC7.Models;
using EC7.ViewModels;
using BraveRex.Converters;

namespace EC7.TmpViewer
{
    public static partial class Draw
    {
        /// <summary>
        /// Metoda rysująca widok do pliku obrazu.
        /// </summary>
        /// <returns>Tablica bajtów zawierająca reprezentację graficzną widoku.</returns>
        public static byte[] StressDrawViewImage()
        {
            // Builds a report image purely from a styled resource: the style must set Source,
            // since it is read straight back from the new Image without any layout pass.
            var convert = new BitmapImageToByteArrayConverter();
            Image naps = new Image { Style = App.mainWindow.FindResource("NIMT3Style") as Style };
            return (byte[])convert.ConvertBack(naps.Source, typeof(byte[]), null, null);
        }

        /// <summary>
        /// Metoda rysująca widok do pliku obrazu wersja druga.
        /// </summary>
        /// <returns>Tablica bajtów zawierająca reprezentację graficzną widoku.</returns>
        public static byte[] SoilDrawViewImage2()
        {
            Image naps = new Image { Style = App.mainWindow.FindResource("SoilReportImage") as Style };

            var convert = new BitmapImageToByteArrayConverter();
            return (byte[])convert.ConvertBack(naps.Source, typeof(byte[]), null, null);
        }

        /// <summary>
        /// Metoda rysująca widok do pliku obrazu.
        /// </summary>
        /// <returns>Tablica bajtów zawierająca reprezentację graficzną widoku.</returns>
        public static byte[] SoilDrawViewImage(SoilModel smodel, List<StressesSettlement> st)
        {
            Size s = new Size(300, 400);

            // Works on a clone, over soil data of its own, so that changing Z below never alters
            // the caller's soil model or the soil page's layers.
            SoilModel posmodel = smodel.Clone();
            // The fill sets the soil page's shared save flag; it is left as it was found.
            bool isSaveNeeded = SoilParametersViewModel.isSaveNeeded;
            SoilParametersViewModel spvm = new SoilParametersViewModel(posmodel, new SoilViewModel(new GeoSoilProfile.GeoDataService()));
            spvm.UpdateModel();
            SoilParametersViewModel.isSaveNeeded = isSaveNeeded;

            var ss = spvm.SoilViewModel.DataTest;

            try
            {
                // Moves the formation of the last soil layer down to the bottom of the last stress
                // layer (absolute depth plus thickness), so the profile reaches as deep as the
                // stresses. An empty list or a missing previous model throws, and the exception is
                // swallowed so the profile keeps its own depth.
                ss.Last().GetPreviousModel().Z = -(Math.Abs(st.Last().Z) + st.Last().hi);
            }
            catch (Exception)
            {
            }

            GROStressViewer kk = new GROStressViewer()
            {
                DataContext = spvm,
                Width = s.Width,
                Height = s.Height,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                ClipToBounds = true,
                SnapsToDevicePixels = true,
                SV_FormationLineVisibility = Visibility.Visible,
                SV_FormationSource = spvm.SoilViewModel.FormationLevel,
                SV_Id = 0,
                SV_ItemsSource = spvm.SoilViewModel.DataModel,
                SV_MinScale = spvm.SoilViewModel.DataModel.MinimumScale,
                SV_SectionDescriptionVisibility = Visibility.Hidden,
                SV_SelectedProfile = spvm.SoilViewModel.SelectedIndex,
                SV_TopOffset = 30,
                SV_WaterLineVisibility = spvm.SoilViewModel.DataModel.IsWaterPresent ? Visibility.Visible : Visibility.Hidden,
                SV_WaterSource = spvm.SoilViewModel.WaterLevel,
            };

            // Stress lines are drawn only from two points up; with fewer the image shows the soil
            // profile alone.
            if (st.Count >= 2)
                kk.SetStressesSettlementList(st);

            // The control is never shown on screen, so the explicit Measure, Arrange and
            // UpdateLayout are what give it a real 300 by 400 layout before it is rendered;
            // without them it would render empty.
            kk.Width = s.Width;
            kk.Height = s.Height;
            kk.Measure(s);
            kk.Arrange(new System.Windows.Rect(s));
            kk.UpdateLayout();

            return ImageGeneratorBase.SaveGROViewerToByteArray(kk);
        }

        /// <summary>
        /// Metoda rysująca widok do pliku obrazu.
        /// </summary>
        /// <returns>Tablica bajtów zawierająca reprezentację graficzną widoku.</returns>
        public static byte[] DrawSubstratImage()
        {
            Image naps = new Image { Style = App.mainWindow.FindResource("SettlementReportImage") as Style };

            var convert = new BitmapImageToByteArrayConverter();
            return (byte[])convert.ConvertBack(naps.Source, typeof(byte[]), null, null);
        }

        /// <summary>
        /// Metoda umożliwiająca wygenerowanie obrazu przedstawiającego model fundamentu oraz rozkład naporów pod nim występujących.
        /// </summary>
        /// <returns>Tablica bajtów.</returns>
        public static byte[] StressesDistributionImage(
            EC7.Models.OptimizationModal omodel,
            GeometryModel model,
            StressesDistribution stress)
        {
            // With no geometry there is nothing to draw and callers get null rather than a byte
            // array.
            if (model == null) return null;

            //obszar widoku
            var content = new Canvas();

            //Niezbędne parametry opisujące wielkość obszaru
            double heigth = 50,
                width = heigth * 0.8;

            // Scales the largest corner stress to 80% of the margin width (32 units). For example,
            // a largest stress of 160 gives div = 0.2. If all four are zero, div is infinite and
            // the Q values become NaN or infinite.
            double div = width * 0.8 / Math.Max(Math.Max(stress.q1, stress.q2),
                                                Math.Max(stress.q3, stress.q4));

            double sizeY = heigth;
            double sizeX = heigth;

            double Q1 = stress.q1 * div,
                Q2 = stress.q2 * div,
                Q3 = stress.q3 * div,
                Q4 = stress.q4 * div,
                Q5 = stress.qmax * div,
                Q6 = stress.qmin * div;

            // S1 to S4 are in the order RectStress reads them: X1, X2, Y1, Y2.
            double S1 = stress.x1 * heigth,
                S2 = stress.x2 * heigth,
                S3 = stress.y1 * heigth,
                S4 = stress.y2 * heigth;

            //określa jaką szerokość geometryczną oznaczają puntky określające miejsce rysowania naprężeń
            //w zależności od tego czy używana jest tryb optymalizacji.
            double daxis = omodel.IsOptimization && omodel.L0 != model.L
                           ? omodel.L0
                           : model.L;

            if (model.SelectionType == SelectionTypes.CircPadOne)
            {
                // A circular pad is drawn as a square of side 50 times the diameter, and the
                // stress positions then refer to the radius rather than L.
                sizeX = sizeY = sizeY * (omodel.IsOptimization && !model.isFixR
                                    ? omodel.R0 * 2
                                    : model.R * 2);
                daxis = omodel.IsOptimization && omodel.R0 != model.R
                        ? omodel.R0
                        : model.R;
            }
            else
            {
                sizeX *= omodel.IsOptimization && !model.isFixL
                         ? omodel.L0
                         : model.L;
                sizeY *= omodel.IsOptimization && !model.isFixB
                         ? omodel.B0
                         : model.B;
            }

            // Converts stress positions into drawing units. For example, L = 2 gives sizeX =
            // 100 and koef = 100 / 200 = 0.5, so x1 to y2 are taken per centimetre of the reference width.
            double koef = sizeX / (daxis * 100);

            S1 *= koef;
            S2 *= koef;
            S3 *= koef;
            S4 *= koef;

            content.Children.Clear();

            //Cały obszar musi mieścić się w ramce wstępnie zdefiniowanej
            double Aread = Math.Max(Math.Max(Math.Max(Q1, Q2), Math.Max(Q3, Q4)), Math.Max(Q5, Q6));
            // NaN here comes from the division above; treating it as zero keeps the canvas size
            // finite.
            if (double.IsNaN(Aread))
                Aread = 0;

            // Leaves a margin of 40 plus the largest stress on every side of the footing, so the
            // stress diagram always fits inside the frame.
            content.Height = 2 * (width + Aread) + sizeY;
            content.Width = 2 * (width + Aread) + sizeX;

            DrawOptimized(omodel, model, content, new Point(content.Width / 2, content.Height / 2), heigth);

            //rectangles type for draw stress distribution
            var R = new RectStress();
            R.Point = new Point(content.Width / 2, content.Height / 2);
            R.Type = model.SelectionType;
            R.W = sizeX;
            R.H = sizeY;
            R.Q1 = Q1;
            R.Q2 = Q2;
            R.Q3 = Q3;
            R.Q4 = Q4;
            R.X1 = S1;
            R.X2 = S2;
            R.Y1 = S3;
            R.Y2 = S4;
            R.Qmax = Q5;
            R.Qmin = Q6;
            R.ColumnWidthX = model.l1;
            R.ColumnWidthY = model.b1;
            R.Stroke = Brushes.Black;
            R.Fill = Brushes.LightGray;

            content.Children.Add(R);
            DrawLoadEKNew(R, content);
            DrawFoundationDimensions(R, content);

            // The viewbox is laid out at its own size before export, since it is also never
            // displayed.
            var viewbox = ImageGeneratorBase.GetViewboxFromCanvasStress(content);
            var size = new Size(viewbox.Width, viewbox.Height);
            viewbox.Measure(size);
            viewbox.Arrange(new System.Windows.Rect(size));

            return ImageGeneratorBase.SaveCanvasToByteArray(viewbox);
        }
    }
}
