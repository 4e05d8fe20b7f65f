// Stand-in for the Robot structural-analysis host (RobotOM COM interface): load cases and the node
// reactions of the results, held in memory (the stand-in does not analyse), no COM.
using System.Collections.Generic;
using System.Linq;

namespace RobotOM
{
    public enum IRobotCaseNature
    {
        I_CN_PERMANENT,
        I_CN_EXPLOATATION,
        I_CN_WIND,
        I_CN_SNOW,
        I_CN_TEMPERATURE,
        I_CN_ACCIDENTAL,
        I_CN_SEISMIC
    }

    public enum IRobotCaseType
    {
        I_CT_SIMPLE,
        I_CT_COMBINATION,
        I_CT_CODE_COMBINATION,
        I_CT_MOBILE
    }

    public interface IRobotCase
    {
        int Number { get; set; }
        IRobotCaseType Type { get; }
        string Name { get; set; }
        IRobotCaseNature Nature { get; set; }
    }

    public interface IRobotCaseCollection : IRobotCollection
    {
    }

    public interface IRobotReactionData
    {
        double FX { get; }
        double FY { get; }
        double FZ { get; }
        double MX { get; }
        double MY { get; }
    }

    public interface IRobotReactionServer
    {
        RobotReactionData ValueEx(int node_num, int case_num, int case_cmpnt = 1);
    }

    public class RobotCase : IRobotCase
    {
        public RobotCase(int number, string name, IRobotCaseType type, IRobotCaseNature nature, int componentCount)
        {
            Number = number;
            Name = name;
            Type = type;
            Nature = nature;
            ComponentCount = componentCount;
        }

        public int Number { get; set; }
        public IRobotCaseType Type { get; private set; }
        public string Name { get; set; }
        public IRobotCaseNature Nature { get; set; }
        public int ComponentCount { get; private set; }
    }

    public class RobotCaseCollection : RobotCollection, IRobotCaseCollection
    {
        public RobotCaseCollection(IEnumerable<RobotCase> cases)
            : base(cases)
        {
        }
    }

    /// <summary>
    /// Load cases by number; GetAll and GetMany list them in number order.
    /// </summary>
    public class RobotCaseServer
    {
        private readonly SortedDictionary<int, RobotCase> cases = new SortedDictionary<int, RobotCase>();

        public RobotCase Create(int number, string name, IRobotCaseType type, IRobotCaseNature nature, int componentCount = 1)
        {
            return cases[number] = new RobotCase(number, name, type, nature, componentCount);
        }

        public object Get(int number)
        {
            RobotCase robotCase;
            return cases.TryGetValue(number, out robotCase) ? robotCase : null;
        }

        public RobotCaseCollection GetAll()
        {
            return new RobotCaseCollection(cases.Values);
        }

        public RobotCaseCollection GetMany(RobotSelection selection)
        {
            var numbers = Enumerable.Range(1, selection.Count).Select(selection.Get);
            return new RobotCaseCollection(cases.Values.Where(c => numbers.Contains(c.Number)));
        }

        public int GetCmpntCount(int number)
        {
            RobotCase robotCase;
            return cases.TryGetValue(number, out robotCase) ? robotCase.ComponentCount : 0;
        }
    }

    public class RobotResultServer
    {
        private readonly RobotNodeResultServer nodes = new RobotNodeResultServer();

        public RobotNodeResultServer Nodes { get { return nodes; } }
    }

    public class RobotNodeResultServer
    {
        private readonly RobotReactionServer reactions = new RobotReactionServer();

        public RobotReactionServer Reactions { get { return reactions; } }
    }

    public class RobotReactionData : IRobotReactionData
    {
        public RobotReactionData(double fx, double fy, double fz, double mx, double my)
        {
            FX = fx;
            FY = fy;
            FZ = fz;
            MX = mx;
            MY = my;
        }

        public double FX { get; private set; }
        public double FY { get; private set; }
        public double FZ { get; private set; }
        public double MX { get; private set; }
        public double MY { get; private set; }
    }

    /// <summary>
    /// Reactions of the supported nodes per case and case component; a node without results reads
    /// zero.
    /// </summary>
    public class RobotReactionServer : IRobotReactionServer
    {
        private readonly Dictionary<string, RobotReactionData> values = new Dictionary<string, RobotReactionData>();

        internal bool HasValues { get { return values.Count > 0; } }

        public RobotReactionData ValueEx(int node_num, int case_num, int case_cmpnt = 1)
        {
            RobotReactionData value;
            return values.TryGetValue(Key(node_num, case_num, case_cmpnt), out value) ? value : new RobotReactionData(0, 0, 0, 0, 0);
        }

        public void Set(int node_num, int case_num, int case_cmpnt, RobotReactionData value)
        {
            values[Key(node_num, case_num, case_cmpnt)] = value;
        }

        private static string Key(int node, int robotCase, int component)
        {
            return node + "/" + robotCase + "/" + component;
        }
    }
}
