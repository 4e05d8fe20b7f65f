/*
 * Caches a Robot project's unit settings in static fields. GetData reads five unit types through
 * GetUnitData, which turns each into a RobotGeoUnitData holding name, precision and coefficient,
 * and then sets IsUnits. Until GetData runs with a non-null application, IsUnits is false and
 * every unit property returns a default struct. Callers should check IsUnits or call GetData
 * before reading the properties, and a later call overwrites all five values.
 */
using RobotOM;
using System.Runtime.CompilerServices;

namespace GeoRobot
{
	public static class RobotGeoStaticUnit
	{
		private static bool isUnits;

		private static RobotGeoUnitData structureDimension;

		private static RobotGeoUnitData sectionDimension;

		private static RobotGeoUnitData force;

		private static RobotGeoUnitData moment;

		private static RobotGeoUnitData stressDimension;

		public static bool IsUnits
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isUnits;
			}
		}

		public static RobotGeoUnitData StructureDimension
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return structureDimension;
			}
		}

		public static RobotGeoUnitData SectionDimension
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return sectionDimension;
			}
		}

		public static RobotGeoUnitData Force
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return force;
			}
		}

		public static RobotGeoUnitData Moment
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return moment;
			}
		}

		public static RobotGeoUnitData StressDimension
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return stressDimension;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetData(IRobotApplication robapp)
		{
			// A null application leaves the cached values and IsUnits as they were, so values from
			// an earlier call stay in place.
			if (robapp == null)
			{
				return;
			}
			RobotUnitMngr robotUnitMngr = robapp.Project.Preferences.Units;
			structureDimension = GetUnitData(robotUnitMngr, IRobotUnitType.I_UT_STRUCTURE_DIMENSION);
			sectionDimension = GetUnitData(robotUnitMngr, IRobotUnitType.I_UT_SECTION_DIMENSION);
			force = GetUnitData(robotUnitMngr, IRobotUnitType.I_UT_FORCE);
			moment = GetUnitData(robotUnitMngr, IRobotUnitType.I_UT_MOMENT);
			stressDimension = GetUnitData(robotUnitMngr, IRobotUnitType.I_UT_STRESS);
			// Set only after all five reads finish, so an exception partway through leaves IsUnits
			// unchanged even if some fields were already replaced.
			isUnits = true;
			robotUnitMngr = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static RobotGeoUnitData GetUnitData(RobotUnitMngr g, IRobotUnitType n)
		{
			// A null manager yields the default struct, with a null Name and zero Precision and
			// Coeff.
			if (g == null)
			{
				return default(RobotGeoUnitData);
			}
			RobotUnitData robotUnitData = g.Get(n);
			// The coefficient comes from the manager for the same unit type and is stored
			// alongside the unit's name and precision.
			double coeff = g.GetCoeff(n);
			string name = robotUnitData.Name;
			int precision = robotUnitData.Precision;
			robotUnitData = null;
			return new RobotGeoUnitData(name, precision, coeff);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RobotGeoStaticUnit()
		{
			isUnits = false;
		}
	}
}
