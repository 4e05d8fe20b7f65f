using System.Windows;
using System.Windows.Documents;

namespace BraveRex.Reporting
{
    /// <summary>
    /// Provides information regarding the change of the current block during document scrolling
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    public delegate void EventChangeCurrentBlock(string from, string to);

    // A shorter copy of IPreview: the fuller one, built, stands in PreviewPage.xaml.cs.
#if IPREVIEW_SHORT_COPY
    /// <summary>
    /// An interface for Complete and Synthetic calculation Previews
    /// </summary>
    public interface IPreview
    {
        /// <summary>
        /// Gets the report flow document
        /// </summary>
        System.Windows.Documents.FlowDocument FullDoc { get; set; }

        /// <summary>
        /// Gets the report flow document
        /// </summary>
        System.Windows.Documents.FlowDocument SimpleDoc { get; set; }

        /// <summary>
        /// A method that determines whether user choice of full report cannot be executed because of document size or value entry
        /// </summary>
        void CheckFullSimpleMode();

        /// <summary>
        /// A method that parses a flow document and processes sub and sup elements
        /// </summary>
        /// <param name="fDoc">The flow document requested for processing</param>
        void ParseSubSupElements(FlowDocument fDoc);

        /// <summary>
        /// A collection of visual resources. This collection contains all visual resources of
        /// both Preview and Plots.xaml together
        /// </summary>
        ResourceDictionary Resources { get; }

    }
#endif

    /// <summary>
    /// A delegate that provides information regarding units conversion.
    /// </summary>
    public delegate double UnitsConverter(double value, int decimalsCount = 3);
}
