/*
 * Immutable record of one unit setting, holding its name, precision and a double coefficient.
 * RobotGeoStaticUnit.GetUnitData fills it from the Robot unit manager, and the default value has a
 * null name and zero precision and coefficient.
 */
using System.Runtime.CompilerServices;

namespace GeoRobot
{
	public struct RobotGeoUnitData
	{
		private int precision;

		private string name;

		private double coeff;

		public int Precision
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return precision;
			}
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return name;
			}
		}

		public double Coeff
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return coeff;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RobotGeoUnitData(string name, int precision, double coeff)
		{
			this.name = name;
			this.precision = precision;
			this.coeff = coeff;
		}
	}
}
