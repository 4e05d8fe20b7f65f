using System;
using System.Windows.Media;

namespace BraveRex
{
    /// <summary>
    /// An interface for the visualization of an item.
    /// </summary>
    public interface IVisualFormattable
    {
        /// <summary>
        /// Returns the visualization of the visual item in an Image Source format.
        /// </summary>
        /// <returns>The visualization of that instance.</returns>
        ImageSource ToImage(String format, IFormatProvider formatProvider);
    }
}
