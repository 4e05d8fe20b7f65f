/*
 * Stores an identified 3D point as a mutable value type. It can be read, mirrored through the
 * origin, or formatted as text.
 */
namespace GeoRobot
{
	public struct RobotGeoNode
	{
		/// <summary>
		/// Builds a node with id -1 at the origin, whatever the argument's value.
		/// </summary>
		public RobotGeoNode(bool isEmpty)
		{
			this.id = -1;
			this.x = 0.0;
			this.y = 0.0;
			this.z = 0.0;
		}

		public RobotGeoNode(int id, double x, double y, double z)
		{
			this.id = id;
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public int Id
		{
			get
			{
				return this.id;
			}
		}

		public double X
		{
			get
			{
				return this.x;
			}
		}

		public double Y
		{
			get
			{
				return this.y;
			}
		}

		public double Z
		{
			get
			{
				return this.z;
			}
		}

		public override string ToString()
		{
			return string.Format(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3508), new object[]
			{
				this.id,
				this.x,
				this.y,
				this.z
			});
		}

		/// <summary>
		/// Mirrors the point in place, so calling it on a copy returned by a property changes only
		/// that copy.
		/// </summary>
		public void Negative()
		{
			this.x = -this.x;
			this.y = -this.y;
			this.z = -this.z;
		}

		private int id;

		private double x;

		private double y;

		private double z;
	}
}
