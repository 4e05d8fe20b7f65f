// Stand-in for the Robot structural-analysis host (RobotOM COM interface): the application, its
// kernel preferences, window and project. Plain in-memory objects, no COM.
using System;
using System.Collections.Generic;
using System.IO;

namespace RobotOM
{
    public interface IRobotApplication
    {
        int Visible { get; set; }
        int Interactive { get; set; }
        double Version { get; }
        RobotProject Project { get; }
        RobotKernel Kernel { get; }
        RobotWindow Window { get; }
    }

    /// <summary>
    /// The running host. Every instance attaches to the one program of this process, as creating the
    /// COM object attaches to a running Robot; it starts hidden (Visible 0) until shown.
    /// </summary>
    public class RobotApplication : IRobotApplication
    {
        private static readonly RobotProject project = new RobotProject();
        private static readonly RobotKernel kernel = new RobotKernel();
        private static readonly RobotWindow window = new RobotWindow();
        private static int visible;
        private static int interactive;

        public int Visible { get { return visible; } set { visible = value; } }
        public int Interactive { get { return interactive; } set { interactive = value; } }
        /// <summary>The stand-in's own version number.</summary>
        public double Version { get { return 1.0; } }
        public RobotProject Project { get { return project; } }
        public RobotKernel Kernel { get { return kernel; } }
        public RobotWindow Window { get { return window; } }
    }

    public class RobotKernel
    {
        private readonly RobotPreferences preferences = new RobotPreferences();

        public RobotPreferences Preferences { get { return preferences; } }
    }

    /// <summary>
    /// Program preferences: language codes per kind and the program folders.
    /// </summary>
    public class RobotPreferences
    {
        private readonly Dictionary<IRobotLanguage, int> languages = new Dictionary<IRobotLanguage, int>();

        public int GetLanguage(IRobotLanguage kind)
        {
            int code;
            return languages.TryGetValue(kind, out code) ? code : 0;
        }

        public void SetLanguage(IRobotLanguage kind, int code)
        {
            languages[kind] = code;
        }

        public string GetDirectory(IRobotDirectory directory)
        {
            return Path.Combine(Path.GetTempPath(), "RobotStandIn", directory.ToString());
        }

        public string GetDirectoryExt(IRobotDirectoryExtension directory)
        {
            return Path.Combine(Path.GetTempPath(), "RobotStandIn", directory.ToString());
        }
    }

    public class RobotWindow
    {
        public IRobotWindowState State { get; set; }
    }

    public class RobotProject
    {
        private RobotStructure structure = new RobotStructure();
        private readonly RobotProjectPreferences preferences = new RobotProjectPreferences();
        private readonly RobotViewMngr viewMngr = new RobotViewMngr();

        public IRobotProjectType Type { get; private set; }
        public RobotStructure Structure { get { return structure; } }
        public RobotProjectPreferences Preferences { get { return preferences; } }
        public RobotViewMngr ViewMngr { get { return viewMngr; } }

        /// <summary>
        /// Starts a new empty project of the given type in place of the open one.
        /// </summary>
        public void New(IRobotProjectType type)
        {
            Type = type;
            structure = new RobotStructure();
        }
    }

    public class RobotProjectPreferences
    {
        private readonly RobotUnitMngr units = new RobotUnitMngr();

        public RobotUnitMngr Units { get { return units; } }
    }

    public class RobotViewMngr : IRobotViewMngr
    {
        /// <summary>
        /// The stand-in shows no views, so there is nothing to redraw.
        /// </summary>
        public void Refresh()
        {
        }
    }

    /// <summary>
    /// Units of the project per unit type: name, display precision and coefficient (SI value of one
    /// unit). A new project holds metric units.
    /// </summary>
    public class RobotUnitMngr : IRobotUnitMngr
    {
        private readonly Dictionary<IRobotUnitType, RobotUnitData> units = new Dictionary<IRobotUnitType, RobotUnitData>();

        public RobotUnitMngr()
        {
            Set(IRobotUnitType.I_UT_STRUCTURE_DIMENSION, "m", 2, 1);
            Set(IRobotUnitType.I_UT_SECTION_DIMENSION, "cm", 1, 0.01);
            Set(IRobotUnitType.I_UT_SECTION_PROPERTIES, "cm", 2, 0.01);
            Set(IRobotUnitType.I_UT_FORCE, "kN", 2, 1000);
            Set(IRobotUnitType.I_UT_MOMENT, "kN*m", 2, 1000);
            Set(IRobotUnitType.I_UT_STRESS, "MPa", 2, 1e6);
            Set(IRobotUnitType.I_UT_DISPLACEMENT, "cm", 1, 0.01);
            Set(IRobotUnitType.I_UT_ANGLE_ROTATION_DATA, "Deg", 1, Math.PI / 180);
            Set(IRobotUnitType.I_UT_WEIGHT, "kN", 2, 1000);
            Set(IRobotUnitType.I_UT_MASS, "kg", 2, 1);
        }

        public bool UseMetricAsDefault { get; set; } = true;

        public RobotUnitData Get(IRobotUnitType type)
        {
            RobotUnitData data;
            if (!units.TryGetValue(type, out data))
                units[type] = data = new RobotUnitData { Name = string.Empty, Coeff = 1 };
            return data;
        }

        public double GetCoeff(IRobotUnitType type)
        {
            return Get(type).Coeff;
        }

        public void Set(IRobotUnitType type, string name, int precision, double coeff)
        {
            units[type] = new RobotUnitData { Name = name, Precision = precision, Coeff = coeff };
        }
    }

    public class RobotUnitData : IRobotUnitData
    {
        public int Precision { get; set; }
        public string Name { get; set; }
        public double Coeff { get; set; }
    }
}
