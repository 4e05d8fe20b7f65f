/*
 * Immutable pair of a double value and an integer count, set once by the constructor and exposed
 * only through read-only getters.
 */
using System.Runtime.CompilerServices;

namespace GeoRobot
{
	public struct CoordinateCount
	{
		private double n;

		private int count;

		public double N
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return n;
			}
		}

		public int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return count;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CoordinateCount(double n, int count)
		{
			this.n = n;
			this.count = count;
		}
	}
}
