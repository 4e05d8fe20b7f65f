/*
 * Holds a dimension's start point, its figure collection and the name-keyed geometry and label
 * lists that the base type declares as overridable, each in a plain backing field with no initial
 * value, so they stay null until assigned.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Controls.OldPrimitives
{
    public class MultiDimension : ExtendedDimension
    {
        #region Private Data

        Point startPoint;

        DimensionFigureCollection figures;

        /// <summary>
        /// Key and value pairs rather than a dictionary, so order is kept and a name may repeat.
        /// </summary>
        List<KeyValuePair<string, Geometry>> geometries;

        List<KeyValuePair<string, LabelDescription>> labels;

        #endregion Private Data

        #region Public Properties

        public Point StartPoint
        {
            get { return startPoint; }
            private set { startPoint = value; }
        }

        public DimensionFigureCollection Figures
        {
            get { return figures; }
            set { figures = value; }
        }

        protected internal override List<KeyValuePair<string, Geometry>> Geometries
        {
            get { return geometries; }
            protected set { geometries = value; }
        }

        protected internal override List<KeyValuePair<string, LabelDescription>> Labels
        {
            get { return labels; }
            protected set { labels = value; }
        }
        #endregion Public Properties
    }
}
