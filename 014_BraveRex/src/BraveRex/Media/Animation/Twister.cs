using System;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;

namespace BraveRex.Media.Animation {
	/// <summary>
	/// Implements a deformer that twists the incoming geometry around a specified <see cref="Axis" />.
	/// </summary>
	/// <remarks>
	/// The class uses double buffering: each call to Deform fills the buffer that was not returned by the previous call.
	/// </remarks>
	public sealed class Twister: Freezable, IDeformer {
		private Point3DCollection points;
		private Point3DCollection deformedPoints1;
		private AxisAngleRotation3D rotation;
		private RotateTransform3D transform;
		private bool useFirstBuffer;


		/// <summary>
		/// Initializes a new instance of the <see cref="Twister" /> class.
		/// </summary>
		public Twister() {
			this.points = new Point3DCollection();
			this.deformedPoints1 = new Point3DCollection();
			this.rotation = new AxisAngleRotation3D();
			this.transform = new RotateTransform3D(this.rotation);
		}


		#region Axis

		/// <summary>
		/// Specifies the axis around which the incoming geometry is being twisted.
		/// </summary>
		public Vector3D Axis {
			get {
				return ((Vector3D)(this.GetValue(AxisProperty)));
			}
			set {
				this.SetValue(AxisProperty, value);
			}
		}


		public static readonly DependencyProperty AxisProperty;
		#endregion

		#region Center

		/// <summary>
		/// The center point from which the twist emanates.
		/// </summary>
		public Point3D Center {
			get {
				return ((Point3D)(this.GetValue(CenterProperty)));
			}
			set {
				this.SetValue(CenterProperty, value);
			}
		}


		public static readonly DependencyProperty CenterProperty;
		#endregion

		#region MinAngle

		/// <summary>
		/// The minimum twist angle, in degrees, applies when Progress equals 0.0
		/// </summary>
		public Double MinAngle {
			get {
				return ((Double)(this.GetValue(MinAngleProperty)));
			}
			set {
				this.SetValue(MinAngleProperty, value);
			}
		}


		public static readonly DependencyProperty MinAngleProperty;
		#endregion

		#region MaxAngle

		/// <summary>
		/// The maximum twist angle, in degrees, applies when Progress equals 1.0
		/// </summary>
		public Double MaxAngle {
			get {
				return ((Double)(this.GetValue(MaxAngleProperty)));
			}
			set {
				this.SetValue(MaxAngleProperty, value);
			}
		}


		public static readonly DependencyProperty MaxAngleProperty;
		#endregion

		#region Methods

		protected override Freezable CreateInstanceCore() {
			return (new Twister());
		}


		/// <summary>
		/// Deforms the incoming geometry.
		/// </summary>
		/// <param name="pointsSrc">
		/// The original geometry to deform.
		/// </param>
		/// <param name="progress">
		/// The normalized progress along a specified timeline where a value of 1 is the farthest point in the enclosed timeline segment.
		/// </param>
		/// <returns>
		/// The deformed set of points that make up the deformed geometry.
		/// </returns>
		public Point3DCollection Deform(Point3DCollection pointsSrc, Double progress) {
			Point3DCollection points = default(Point3DCollection); Vector3D axis = default(Vector3D); Double angle = default(Double); Point3D point = default(Point3D); Point3DCollection.Enumerator enum0 = default(Point3DCollection.Enumerator); 
			axis = this.Axis;
			// The rotation and its centre are shared instance state, so concurrent calls to Deform
			// on one instance would overwrite each other.
			this.transform.CenterY = this.Center.Y;
			this.rotation.Axis = this.Axis;
			this.transform.CenterZ = this.Center.Z;
			// The returned collection is reused two calls later, so a caller may hold only the
			// latest two results before they are cleared and refilled.
			if (this.useFirstBuffer) {

				points = this.points;
			}
			else {
				points = this.deformedPoints1;
			}
			this.useFirstBuffer = (!this.useFirstBuffer);
			points.Clear();
			// Linear interpolation: with the defaults -90 and 90, progress 0.25 gives -45 degrees
			// per unit of distance along the axis.
			angle = this.MinAngle+progress*(this.MaxAngle-this.MinAngle);
			// Normalizing keeps the dot product a true distance, so the twist rate does not depend
			// on the axis length; a zero axis yields NaN components.
			axis.Normalize();
			this.transform.CenterX = this.Center.X;
			enum0 = pointsSrc.GetEnumerator();
			try {
				while (enum0.MoveNext()) {
					point = enum0.Current;
					// The angle grows with the signed distance of the point along the normalized
					// axis from Center, e.g. angle 45 and distance 2 rotate the point by 90
					// degrees; points on the plane through Center do not move.
					this.rotation.Angle = angle*Vector3D.DotProduct(axis, point-this.Center);
					points.Add(this.transform.Transform(point));
				}
			}
			finally {
				((IDisposable)enum0).Dispose();
			}

			return (points);
		}


		static Twister() {
			AxisProperty = DependencyProperty.Register("Axis", typeof(Vector3D), typeof(Twister), new PropertyMetadata(new Vector3D(0.0, 1.0, 0.0)));
			CenterProperty = DependencyProperty.Register("Center", typeof(Point3D), typeof(Twister), new PropertyMetadata(new Point3D(0.0, 0.0, 0.0)));
			// Defaults give a 180 degree span across full progress.
			MinAngleProperty = DependencyProperty.Register("MinAngle", typeof(Double), typeof(Twister), new PropertyMetadata(-90.0));
			MaxAngleProperty = DependencyProperty.Register("MaxAngle", typeof(Double), typeof(Twister), new PropertyMetadata(90.0));
		}
		#endregion
	}
}
