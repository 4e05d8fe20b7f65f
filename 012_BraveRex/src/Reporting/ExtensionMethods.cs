using System;
using System.Windows;
using System.Windows.Threading;

namespace BraveRex.Reporting
{
    /// <summary>
    /// This class provides a number of useful extension methods.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// This method causes a UIElement to refresh and redaw itself.
        /// It should be used very sparingly and only when absolutely necessary.
        /// </summary>
        /// <param name="uiElement">The UIElement that will be refreshed.</param>
        public static void Refresh(this UIElement uiElement)
        {
            // Invoking an empty delegate at Render priority blocks until queued work at Render
            // priority or higher has run, so pending layout and rendering are completed before
            // returning.
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, (Action)delegate { });
        }
    }
}
