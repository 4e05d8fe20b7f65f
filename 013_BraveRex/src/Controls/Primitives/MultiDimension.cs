/*
 * Abstract dimension base that keeps named geometries in a protected list, with a start point only
 * it can set and a settable figure collection.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Controls.Primitives
{
    public abstract class MultiDimension : ExtendedDimension
    {
        #region Members

        protected readonly List<KeyValuePair<string, Geometry>> geometries;


        #endregion

        #region Properties

        public Point StartPoint { get; private set; }
        public DimensionFigureCollection Figures { get; set; }

        protected internal override IEnumerable<KeyValuePair<string, Geometry>> Geometries
        {
            // Hands out the list itself, so entries that subclasses add show through here.
            get { return geometries; }
        }

        #endregion
    }
}
