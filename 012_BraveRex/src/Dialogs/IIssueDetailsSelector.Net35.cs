using System.Windows;
using BraveRex;
using BraveRex.Controls;
using BraveRex.Reporting;

namespace BraveRex.Dialogs
{
    /// <summary>
    /// An interface for Issue Details Window Page selector
    /// </summary>
    public interface IIssueDetailsSelector
    {
        /// <summary>
        /// A method that returns one of the available Issue Pages depending on the specified issue type.
        /// </summary>
        /// <param name="issue">The issue</param>
        /// <returns>The selected page type fro the available ones</returns>
        System.Type SelectPage(BraveRex.Data.UnitBase issue);
    }
}
