using System;
using System.Windows;

namespace BraveRex.Data.Personalization
{
    /// <summary>
    /// Describes the horizontal alignment value of a property.
    /// </summary>
    public enum Alignment
    {
        /// <summary>
        /// The property is to be left aligned.
        /// </summary>
        Left = 0x00000,
        /// <summary>
        /// The property is to be centered.
        /// </summary>
        Middle = 0x10000,
        /// <summary>
        /// The property is to be right aligned.
        /// </summary>
        Right = 0x20000,
    }

    /// <summary>
    /// Describes the type of value of a property
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// The property values are integer numbers.
        /// </summary>
        Int,
        /// <summary>
        /// The property values follow a boolean logic ( <see cref="T:System.Boolean"/> ).
        /// </summary>
        Bool,
        /// <summary>
        /// The property values are char arrays.
        /// </summary>
        String,
        /// <summary>
        /// The property values are instances of the <see cref="T:System.DateTime"/> structure.
        /// </summary>
        DateTime,
        /// <summary>
        /// The property values are instances of the <see cref="T:System.Windows.Media.Imaging.BitmapSource"/> class.
        /// </summary>
        Bitmap,
    }

    /// <summary>
    /// Describes the part of a document that will contain the property.
    /// </summary>
    public enum Location
    {
        /// <summary>
        /// The location of the property is not defined. The property will not be included in the header or the footer of the document.
        /// </summary>
        None = 0x000000,
        /// <summary>
        /// The property will be included in the header of the document.
        /// </summary>
        Header = 0x1000000,
        /// <summary>
        /// The property will be included in the footer of the document.
        /// </summary>
        Footer = 0x2000000,
    }
}
