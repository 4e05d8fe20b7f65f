/*
 * Declares a dimension type built on ExtendedDimension that keeps a start point and a figure
 * collection, and overrides the base's geometry and label lists.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.OldControls.Primitives
{
    public class MultiDimension : ExtendedDimension
    {
        #region Instance fields

        private Point _StartPoint;

        #endregion

        #region Instance props

        public Point StartPoint
        {
            get { return _StartPoint; }

            // Only code inside this class can move the start point.
            private set { _StartPoint = value; }
        }

        public DimensionFigureCollection Figures { get; set; }

        /// <summary>
        /// The protected setter lets only derived code replace the keyed list.
        /// </summary>
        protected internal override List<KeyValuePair<String, Geometry>> Geometries { get; protected set; }

        protected internal override List<KeyValuePair<String, LabelDescription>> Labels { get; protected set; }

        #endregion
    }
}
