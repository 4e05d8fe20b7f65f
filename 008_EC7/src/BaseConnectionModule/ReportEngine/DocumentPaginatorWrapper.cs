/*
 * Wraps another DocumentPaginator so each page it returns carries a footer with a one-based page
 * number and an optional centred header. The constructor shrinks the inner paginator's page size
 * by the margins. GetPage then stacks a white background, the inner page scaled to 95 percent, and
 * the text, and shifts the whole stack by the margin. Page count, validity, size and source come
 * straight from the inner paginator.
 */
using System.Windows.Documents;
using System.Windows;
using System.Windows.Media;

namespace BaseConnectionModule.ReportEngine
{
    public class DocumentPaginatorWrapper : DocumentPaginator
    {
        private Size m_Size;
        private Size m_Margin;
        private DocumentPaginator m_Paginator;
        private Typeface typeface;
       
        private string m_footText = string.Empty;
        private string m_HeadText = string.Empty;

        public DocumentPaginatorWrapper(DocumentPaginator paginator, Size pageSize, Size margin, string foodText, string headingText)
        {
            m_Paginator = paginator;
            m_Size = pageSize;
            // The margin is taken off both sides. For example, an 816 by 1056 page with a 48 by 48
            // margin lays content out at 720 by 960.
            m_Paginator.PageSize = new Size(m_Size.Width - margin.Width * 2, m_Size.Height - margin.Height * 2);
            m_Margin = margin;

            m_footText = foodText;

            m_HeadText = headingText;
        }

        #region Utilities

        Rect CreateRectWithMargin(Rect rect)
        {
            // An empty rect is returned unchanged; any other rect is shifted by the margin and
            // keeps its size.
            if (rect.IsEmpty) { return rect; }
            return new Rect(rect.Left + m_Margin.Width, rect.Top + m_Margin.Height, rect.Width, rect.Height);
        }

        #endregion

        public override DocumentPage GetPage(int pageNumber)
        {
            var page = m_Paginator.GetPage(pageNumber);
            // When the inner page has no visual, there is nothing to decorate, so null is
            // returned.
            if (page.Visual == null) { return null; }

            DrawingVisual drawingVisual;
            DrawingContext drawingContext;

            var containerVisual = new ContainerVisual();

            drawingVisual = new DrawingVisual();
            using (drawingContext = drawingVisual.RenderOpen())
            {
                // The typeface is created on first use and reused for later pages.
                if (typeface == null)
                    typeface = new System.Windows.Media.Typeface("JY Times New Roman");

                // pageNumber is zero-based, so the first page shows 1.
                FormattedText text = new FormattedText(m_footText + @" [" + (pageNumber + 1), System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, typeface, 14, Brushes.Black);
                drawingContext.DrawText(text, new Point(page.ContentBox.BottomRight.X - 10, page.ContentBox.BottomRight.Y));

                if (!string.IsNullOrEmpty(m_HeadText))
                {
                    text = new FormattedText(m_HeadText, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, typeface, 14, Brushes.Black);
                    text.TextAlignment = System.Windows.TextAlignment.Center;

                    drawingContext.DrawText(text, new Point(page.ContentBox.Width / 2, page.ContentBox.TopRight.Y - 10));
                }
            }

            var backgroundVisual = new DrawingVisual();
            using (drawingContext = backgroundVisual.RenderOpen())
            {
                //to white out any existing page decorations provided by other code
                drawingContext.DrawRectangle(new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)), null, page.ContentBox);
            }
            // Children render in the order they are added, so the background sits underneath, the
            // page goes over it, and the header and footer land on top.
            containerVisual.Children.Add(backgroundVisual);

            var containerVisual1 = new ContainerVisual();
            containerVisual1.Children.Add(page.Visual);
            // Scaling by 0.95 and offsetting by 2.5 percent of each dimension centres the page.
            // For example, a content box 800 wide becomes 760 wide, with 20 on each side.
            containerVisual1.Transform = new MatrixTransform(0.95, 0, 0, 0.95, .025 * page.ContentBox.Width, .025 * page.ContentBox.Height);
            containerVisual.Children.Add(containerVisual1);

            containerVisual.Children.Add(drawingVisual);
            containerVisual.Transform = new TranslateTransform(m_Margin.Width, m_Margin.Height);

            return new DocumentPage(containerVisual);
        }

        public override bool IsPageCountValid
        {
            get { return m_Paginator.IsPageCountValid; }
        }

        public override int PageCount
        {
            get { return m_Paginator.PageCount; }
        }

        public override Size PageSize
        {
            get { return m_Paginator.PageSize; }
            // The setter passes the size straight through, so margins are not subtracted again as
            // they are in the constructor.
            set { m_Paginator.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return (m_Paginator.Source); }
        }
    }
}
