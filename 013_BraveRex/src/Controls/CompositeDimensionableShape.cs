using BraveRex.Common;
using BraveRex.Controls.Primitives;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Controls
{
	/// <summary>
	/// Instances of this class are composite of different <see cref="System.Windows.Shapes.Shape"/>s.
	/// </summary>
	public abstract class CompositeDimensionableShape : CompositeScalableShape
	{
		/// <summary>
		/// Fixed layout distances for dimensions, in device-independent units.
		/// </summary>
		private const double DefaultProtuberance = 20;
		private const double DefaultPadding = 4;
		private const double DimensionOffset = 0;

		#region Fields

		protected readonly DimensionDrawer dimensionDrawer;
		/// <summary>
		/// Kept private so only copies from DimensionPen reach callers.
		/// </summary>
		private readonly Pen dimensionPen;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the pen for drawing dimensions.
		/// </summary>
		protected Pen DimensionPen { get { return dimensionPen.Clone(); } }

		#endregion

		#region Methods

		#region Protected Static Methods

		/// <summary>
		/// Create a generic dimension.
		/// </summary>
		/// <typeparam name="T">The <see cref="DimensionBase"/> of the new dimension.</typeparam>
		/// <param name="createDimension">The factory that creates the dimension.</param>
		/// <param name="initializeLabel">The initializer of the label. May be null.</param>
		/// <param name="dimensions">The set of all <see cref="DimensionBase"/>s all but the new dimension will be added.</param>
		/// <param name="labels">The set of all <see cref="ILabel"/>s all but the new label will be added.</param>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="orientation">The orientation.</param>
		/// <returns>The new generic dimension.</returns>
		protected static T CreateDimension<T>(Func<string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension, Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels, string name, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null) where T : DimensionBase
		{
			// The label is named after the dimension, so the name and the label stay paired one to
			// one.
			var label = new LabelShapePart(name);
			// The label goes into its container before the initializer runs, so the initializer
			// already sees it as part of the shape. If the factory later throws, the label stays
			// in the container with no dimension using it.
			labels.Add(label);
			// A null initializer is allowed and skipped. The label then keeps the state
			// LabelShapePart gives it on construction.
			if (initializeLabel != null) initializeLabel(label);
			// The factory runs after initialization, so it receives the label already set up.
			var dimension = createDimension(name, label, pinPoint1, pinPoint2, orientation);
			// ISet.Add ignores an element that is already present. If the set already holds an
			// equal dimension, the instance returned here is not in the set.
			dimensions.Add(dimension);
			return dimension;
		}

		/// <summary>
		/// Create a generic rotateable dimension.
		/// </summary>
		/// <typeparam name="T">The <see cref="DimensionBase"/> of the new dimension.</typeparam>
		/// <param name="createDimension">The factory that creates the dimension.</param>
		/// <param name="initializeLabel">The initializer of the label. May be null.</param>
		/// <param name="dimensions">The set of all <see cref="DimensionBase"/>s all but the new dimension will be added.</param>
		/// <param name="labels">The set of all <see cref="ILabel"/>s all but the new label will be added.</param>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <returns>The new generic rotateable dimension.</returns>
		protected static T CreateRotateableDimension<T>(Func<string, ILabel, PinPoint, PinPoint, bool, T> createDimension, Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels, string name, PinPoint pinPoint1, PinPoint pinPoint2) where T : DimensionBase
		{
			// Same steps as the non-rotateable overload: label created, added, initialized, then
			// the dimension is built.
			var label = new LabelShapePart(name);
			labels.Add(label);
			if (initializeLabel != null) initializeLabel(label);
			// This overload always passes true for isRotateable. Use another overload when a fixed
			// label direction is needed.
			var dimension = createDimension(name, label, pinPoint1, pinPoint2, true);
			dimensions.Add(dimension);
			return dimension;
		}

		/// <summary>
		/// Create a generic dimension.
		/// </summary>
		/// <typeparam name="T">The <see cref="DimensionBase"/> of the new dimension.</typeparam>
		/// <param name="createDimension">The factory that creates the dimension.</param>
		/// <param name="initializeLabel">The initializer of the label. May be null.</param>
		/// <param name="dimensions">The set of all <see cref="DimensionBase"/>s all but the new dimension will be added.</param>
		/// <param name="labels">The set of all <see cref="ILabel"/>s all but the new label will be added.</param>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="text">The text of the label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="orientation">The orientation.</param>
		/// <returns>The new generic dimension.</returns>
		protected static T CreateDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension, Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels, string name, string text, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null) where T : DimensionBase
		{
			// Same order as the other creators: the label is in its container and initialized
			// before the factory sees it.
			var label = new LabelShapePart(name);
			labels.Add(label);
			if (initializeLabel != null) initializeLabel(label);
			// The text goes to the factory separately from the name, so the shown text can differ
			// from the identifying name.
			var dimension = createDimension(name, text, label, pinPoint1, pinPoint2, orientation);
			dimensions.Add(dimension);
			return dimension;
		}

		/// <summary>
		/// Create a generic dimension.
		/// </summary>
		/// <typeparam name="T">The <see cref="DimensionBase"/> of the new dimension.</typeparam>
		/// <param name="createDimension">The factory that creates the dimension.</param>
		/// <param name="initializeLabel">The initializer of the label. May be null.</param>
		/// <param name="dimensions">The set of all <see cref="DimensionBase"/>s all but the new dimension will be added.</param>
		/// <param name="labels">The set of all <see cref="ILabel"/>s all but the new label will be added.</param>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="text">The text of the label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="orientation">The orientation.</param>
		/// <param name="isRotateable">A value indicating whether the label of the dimensions is orientated in horizotal direction.</param>
		/// <param name="isDirect">A value indicating wheter the dimension created directly between the two pin point.</param>
		/// <returns>The new generic dimension.</returns>
		protected static T CreateDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, Vector?, bool, bool, T> createDimension, Action<LabelShapePart> initializeLabel, ISet<DimensionBase> dimensions, ShapePartContainer<LabelShapePart> labels, string name, string text, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation, bool isRotateable, bool isDirect) where T : DimensionBase
		{
			// Same creation order as the other label-making overloads.
			var label = new LabelShapePart(name);
			labels.Add(label);
			if (initializeLabel != null) initializeLabel(label);
			// The orientation and both flags pass through unchanged. Their meaning is decided only
			// by the factory.
			var dimension = createDimension(name, text, label, pinPoint1, pinPoint2, orientation, isRotateable, isDirect);
			dimensions.Add(dimension);
			return dimension;
		}

		/// <summary>
		/// Create a generic rotateable dimension.
		/// </summary>
		/// <typeparam name="T">The <see cref="DimensionBase"/> of the new dimension.</typeparam>
		/// <param name="createDimension">The factory that creates the dimension.</param>
		/// <param name="dimensions">The set of all <see cref="DimensionBase"/>s all but the new dimension will be added.</param>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <returns>The new generic rotateable dimension.</returns>
		protected static T CreateRotateableDimension<T>(Func<string, ILabel, PinPoint, PinPoint, bool, T> createDimension, ISet<DimensionBase> dimensions, string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2) where T : DimensionBase
		{
			// The caller supplies the label, and it is not added to any container here. Placing it
			// in a container is the caller's job.
			var dimension = createDimension(name, label, pinPoint1, pinPoint2, true);
			dimensions.Add(dimension);
			return dimension;
		}

		/// <summary>
		/// Create a generic dimension.
		/// </summary>
		/// <typeparam name="T">The <see cref="DimensionBase"/> of the new dimension.</typeparam>
		/// <param name="createDimension">The factory that creates the dimension.</param>
		/// <param name="dimensions">The set of all <see cref="DimensionBase"/>s all but the new dimension will be added.</param>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="orientation">The orientation.</param>
		/// <returns>The new generic dimension.</returns>
		protected static T CreateDimension<T>(Func<string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension, ISet<DimensionBase> dimensions, string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null) where T : DimensionBase
		{
			// The label is used as given, and no container is touched. The orientation defaults to
			// null when omitted.
			var dimension = createDimension(name, label, pinPoint1, pinPoint2, orientation);
			dimensions.Add(dimension);
			return dimension;
		}

		/// <summary>
		/// Create a generic rotateable dimension.
		/// </summary>
		/// <typeparam name="T">The <see cref="DimensionBase"/> of the new dimension.</typeparam>
		/// <param name="createDimension">The factory that creates the dimension.</param>
		/// <param name="dimensions">The set of all <see cref="DimensionBase"/>s all but the new dimension will be added.</param>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="label">The label.</param>
		/// <param name="text">The text of the label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <returns>The new generic rotateable dimension.</returns>
		protected static T CreateRotateableDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, bool, T> createDimension, ISet<DimensionBase> dimensions, string name, ILabel label, string text, PinPoint pinPoint1, PinPoint pinPoint2) where T : DimensionBase
		{
			// isRotateable is always true here, as in the other rotateable overload.
			var dimension = createDimension(name, text, label, pinPoint1, pinPoint2, true);
			dimensions.Add(dimension);
			return dimension;
		}

		/// <summary>
		/// Create a generic dimension.
		/// </summary>
		/// <typeparam name="T">The <see cref="DimensionBase"/> of the new dimension.</typeparam>
		/// <param name="createDimension">The factory that creates the dimension.</param>
		/// <param name="dimensions">The set of all <see cref="DimensionBase"/>s all but the new dimension will be added.</param>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="label">The label.</param>
		/// <param name="text">The text of the label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="orientation">The orientation.</param>
		/// <returns>The new generic dimension.</returns>
		protected static T CreateDimension<T>(Func<string, string, ILabel, PinPoint, PinPoint, Vector?, T> createDimension, ISet<DimensionBase> dimensions, string name, ILabel label, string text, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null) where T : DimensionBase
		{
			// Only the dimension set changes. The label and its container are left as the caller
			// set them up.
			var dimension = createDimension(name, text, label, pinPoint1, pinPoint2, orientation);
			dimensions.Add(dimension);
			return dimension;
		}

		/// <summary>
		/// Create a dimension.
		/// </summary>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="isRotateable">A value indicating whether the label of the dimensions is orientated in horizotal direction.</param>
		/// <returns>The new dimension.</returns>
		protected static Dimension CreateDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
		{
			// These static factories match the Func signatures of the generic creators, so they
			// can be passed as method groups. For example, this one fits Func<string, ILabel,
			// PinPoint, PinPoint, bool, Dimension>.
			return new Dimension(name, label, pinPoint1, pinPoint2, isRotateable);
		}

		/// <summary>
		/// Create a direct dimension.
		/// </summary>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="isRotateable">A value indicating whether the label of the dimensions is orientated in horizotal direction.</param>
		/// <returns>The new direct dimension.</returns>
		protected static DirectDimension CreateDirectDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
		{
			// Fits the rotateable creators in the same way, producing a DirectDimension instead of
			// a Dimension.
			return new DirectDimension(name, label, pinPoint1, pinPoint2, isRotateable);
		}

		/// <summary>
		/// Create a dimension.
		/// </summary>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="orientation">The orientation.</param>
		/// <returns>The new dimension.</returns>
		protected static Dimension CreateDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
		{
			// Fits Func<string, ILabel, PinPoint, PinPoint, Vector?, Dimension> for the
			// CreateDimension overloads that take an orientation.
			return new Dimension(name, label, pinPoint1, pinPoint2, orientation);
		}

		/// <summary>
		/// Create a direct dimension.
		/// </summary>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="orientation">The orientation.</param>
		/// <returns>The new direct dimension.</returns>
		protected static DirectDimension CreateDirectDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
		{
			// Fits the same orientation-based factory signature, returning a DirectDimension.
			return new DirectDimension(name, label, pinPoint1, pinPoint2, orientation);
		}

		/// <summary>
		/// Create a dimension.
		/// </summary>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="text">The text of the label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="orientation">The orientation.</param>
		/// <returns>The new dimension.</returns>
		protected static Dimension CreateDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
		{
			// The text comes before the label in the parameter list, matching the order of the
			// Func types that carry text.
			return new Dimension(name, text, label, pinPoint1, pinPoint2, orientation);
		}

		/// <summary>
		/// Create a direct dimension.
		/// </summary>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="text">The text of the label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="orientation">The orientation.</param>
		/// <returns>The new direct dimension.</returns>
		protected static DirectDimension CreateDirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
		{
			// Fits Func<string, string, ILabel, PinPoint, PinPoint, Vector?, DirectDimension>.
			return new DirectDimension(name, text, label, pinPoint1, pinPoint2, orientation);
		}

		/// <summary>
		/// Create a direct dimension.
		/// </summary>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="text">The text of the label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="orientation">The orientation.</param>
		/// <param name="isRotateable">A value indicating whether the label of the dimensions is orientated in horizotal direction.</param>
		/// <param name="isDirect">A value indicating wheter the dimension created directly between the two pin point.</param>
		/// <returns>The new direct dimension.</returns>
		protected static DirectDimension CreateDirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation, bool isRotateable, bool isDirect)
		{
			// The only factory taking an orientation and both flags. It matches the nine-argument
			// Func of the matching CreateDimension overload.
			return new DirectDimension(name, text, label, pinPoint1, pinPoint2, orientation, isRotateable, isDirect);
		}

		/// <summary>
		/// Create a dimension.
		/// </summary>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="text">The text of the label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="isRotateable">A value indicating whether the label of the dimensions is orientated in horizotal direction.</param>
		/// <returns>The new dimension.</returns>
		protected static Dimension CreateDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
		{
			// Fits the text-carrying rotateable creator's Func<string, string, ILabel, PinPoint,
			// PinPoint, bool, T>.
			return new Dimension(name, text, label, pinPoint1, pinPoint2, isRotateable);
		}

		/// <summary>
		/// Create a direct dimension.
		/// </summary>
		/// <param name="name">The name of the dimension/label.</param>
		/// <param name="text">The text of the label.</param>
		/// <param name="label">The label.</param>
		/// <param name="pinPoint1">The first <see cref="PinPoint"/>.</param>
		/// <param name="pinPoint2">The second <see cref="PinPoint"/>.</param>
		/// <param name="isRotateable">A value indicating whether the label of the dimensions is orientated in horizotal direction.</param>
		/// <returns>The new direct dimension.</returns>
		protected static DirectDimension CreateDirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, bool isRotateable)
		{
			// Same signature as the overload above, producing a DirectDimension.
			return new DirectDimension(name, text, label, pinPoint1, pinPoint2, isRotateable);
		}

		#endregion

		#endregion
	}
}
