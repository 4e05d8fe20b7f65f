// Stand-in for the Robot structural-analysis host (RobotOM COM interface): the structure model held
// in memory (nodes, bars, labels, selections, editing), no COM.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RobotOM
{
    public interface IRobotDataObject
    {
        void SetLabel(IRobotLabelType type, string name);
    }

    public interface IRobotDataObjectServer
    {
    }

    public interface IRobotCollection
    {
        int Count { get; }
        object Get(int idx);
    }

    public interface IRobotBar : IRobotDataObject
    {
        int Number { get; }
        int StartNode { get; }
        int EndNode { get; }
        IRobotObjectStructuralType StructuralType { get; }
        IRobotLabel GetLabel(IRobotLabelType type);
    }

    /// <summary>
    /// Objects of one server, in number order; Get takes a 1-based index.
    /// </summary>
    public class RobotCollection : IRobotCollection
    {
        private readonly List<object> items;

        public RobotCollection(IEnumerable<object> items)
        {
            this.items = items.ToList();
        }

        public int Count { get { return items.Count; } }

        public object Get(int idx)
        {
            return idx >= 1 && idx <= items.Count ? items[idx - 1] : null;
        }
    }

    public class RobotStructure
    {
        private readonly RobotNodeServer nodes;
        private readonly RobotBarServer bars;
        private readonly RobotLabelServer labels = new RobotLabelServer();
        private readonly RobotSelectionFactory selections = new RobotSelectionFactory();
        private readonly RobotStructureEditTools edit;
        private readonly RobotCaseServer cases = new RobotCaseServer();
        private readonly RobotResultServer results = new RobotResultServer();

        public RobotStructure()
        {
            nodes = new RobotNodeServer(this);
            bars = new RobotBarServer(this);
            edit = new RobotStructureEditTools(this);
        }

        public RobotNodeServer Nodes { get { return nodes; } }
        public RobotBarServer Bars { get { return bars; } }
        public RobotLabelServer Labels { get { return labels; } }
        public RobotSelectionFactory Selections { get { return selections; } }
        public RobotStructureEditTools Edit { get { return edit; } }
        public RobotCaseServer Cases { get { return cases; } }
        public RobotResultServer Results { get { return results; } }

        /// <summary>
        /// The calculation model exists once results are held.
        /// </summary>
        public bool IsCalcModelGenerated { get { return results.Nodes.Reactions.HasValues; } }
    }

    /// <summary>
    /// Labels attached to one object, by label type, resolved by name from the stored labels.
    /// </summary>
    public abstract class RobotLabeledObject : IRobotDataObject
    {
        private readonly RobotStructure owner;
        private readonly Dictionary<IRobotLabelType, RobotLabel> objectLabels = new Dictionary<IRobotLabelType, RobotLabel>();

        protected RobotLabeledObject(RobotStructure owner)
        {
            this.owner = owner;
        }

        public void SetLabel(IRobotLabelType type, string name)
        {
            RobotLabel label = owner.Labels.Find(type, name);
            if (label == null)
                throw new ArgumentException("No stored label " + type + " named " + name);
            objectLabels[type] = label;
        }

        public IRobotLabel GetLabel(IRobotLabelType type)
        {
            RobotLabel label;
            return objectLabels.TryGetValue(type, out label) ? label : null;
        }

        public int HasLabel(IRobotLabelType type)
        {
            return objectLabels.ContainsKey(type) ? 1 : 0;
        }

        public void RemoveLabel(IRobotLabelType type)
        {
            objectLabels.Remove(type);
        }

        internal void CopyLabelsTo(RobotLabeledObject other)
        {
            foreach (var pair in objectLabels)
                other.objectLabels[pair.Key] = pair.Value;
        }
    }

    public class RobotNode : RobotLabeledObject, IRobotNode
    {
        public RobotNode(RobotStructure owner, int number, double x, double y, double z)
            : base(owner)
        {
            Number = number;
            X = x;
            Y = y;
            Z = z;
        }

        public int Number { get; private set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>
        /// A node is supported in the calculation model when it carries a support label.
        /// </summary>
        public bool HasCalcSupport { get { return HasLabel(IRobotLabelType.I_LT_NODE_SUPPORT) != 0; } }
    }

    public class RobotBar : RobotLabeledObject, IRobotBar
    {
        public RobotBar(RobotStructure owner, int number, int startNode, int endNode)
            : base(owner)
        {
            Number = number;
            StartNode = startNode;
            EndNode = endNode;
        }

        public int Number { get; private set; }
        public int StartNode { get; private set; }
        public int EndNode { get; private set; }
        public IRobotObjectStructuralType StructuralType { get; set; }
    }

    public class RobotNodeServer : IRobotNodeServer
    {
        private readonly RobotStructure owner;
        private readonly SortedDictionary<int, RobotNode> nodes = new SortedDictionary<int, RobotNode>();

        public RobotNodeServer(RobotStructure owner)
        {
            this.owner = owner;
        }

        public IRobotDataObject Get(int obj_num)
        {
            RobotNode node;
            return nodes.TryGetValue(obj_num, out node) ? node : null;
        }

        public IRobotCollection GetAll()
        {
            return new RobotCollection(nodes.Values);
        }

        public void Delete(int obj_num)
        {
            nodes.Remove(obj_num);
        }

        /// <summary>
        /// Creating a node under a number in use replaces that node.
        /// </summary>
        public void Create(int num, double _x, double _y, double _z)
        {
            nodes[num] = new RobotNode(owner, num, _x, _y, _z);
        }

        public int FreeNumber
        {
            get
            {
                int number = 1;
                while (nodes.ContainsKey(number))
                    number++;
                return number;
            }
        }
    }

    public class RobotBarServer : IRobotDataObjectServer
    {
        private readonly RobotStructure owner;
        private readonly SortedDictionary<int, RobotBar> bars = new SortedDictionary<int, RobotBar>();

        public RobotBarServer(RobotStructure owner)
        {
            this.owner = owner;
        }

        public IRobotDataObject Get(int obj_num)
        {
            RobotBar bar;
            return bars.TryGetValue(obj_num, out bar) ? bar : null;
        }

        public int Exist(int obj_num)
        {
            return bars.ContainsKey(obj_num) ? 1 : 0;
        }

        public void Create(int num, int startNode, int endNode)
        {
            bars[num] = new RobotBar(owner, num, startNode, endNode);
        }
    }

    /// <summary>
    /// Labels by type and name. Create makes a label with empty data of its type; Store keeps it under
    /// its name so that objects can take it.
    /// </summary>
    public class RobotLabelServer
    {
        private readonly Dictionary<Tuple<IRobotLabelType, string>, RobotLabel> stored = new Dictionary<Tuple<IRobotLabelType, string>, RobotLabel>();

        public IRobotLabel Create(IRobotLabelType type, string name)
        {
            return new RobotLabel(type, name);
        }

        public void Store(IRobotLabel label)
        {
            var robotLabel = (RobotLabel)label;
            stored[Tuple.Create(robotLabel.Type, robotLabel.Name)] = robotLabel;
        }

        internal RobotLabel Find(IRobotLabelType type, string name)
        {
            RobotLabel label;
            return stored.TryGetValue(Tuple.Create(type, name), out label) ? label : null;
        }
    }

    public class RobotLabel : IRobotLabel
    {
        public RobotLabel(IRobotLabelType type, string name)
        {
            Type = type;
            Name = name;
            if (type == IRobotLabelType.I_LT_NODE_SUPPORT)
                Data = new RobotNodeSupportData();
            else if (type == IRobotLabelType.I_LT_BAR_SECTION)
                Data = new RobotBarSectionData();
        }

        public IRobotLabelType Type { get; private set; }
        public string Name { get; private set; }
        public object Data { get; private set; }
    }

    public class RobotNodeSupportData : IRobotNodeSupportData
    {
        public int UX { get; set; }
        public int UY { get; set; }
        public int UZ { get; set; }
        public int RX { get; set; }
        public int RY { get; set; }
        public int RZ { get; set; }
        public double KX { get; set; }
        public double KY { get; set; }
        public double KZ { get; set; }
        public double HX { get; set; }
        public double HY { get; set; }
        public double HZ { get; set; }
        public double Alpha { get; set; }
        public double Beta { get; set; }
        public double Gamma { get; set; }
    }

    /// <summary>
    /// The current selection of each object type; changes made through it are the program's own.
    /// </summary>
    public class RobotSelectionFactory
    {
        private readonly Dictionary<IRobotObjectType, RobotSelection> selections = new Dictionary<IRobotObjectType, RobotSelection>();

        public RobotSelection Get(IRobotObjectType type)
        {
            RobotSelection selection;
            if (!selections.TryGetValue(type, out selection))
                selections[type] = selection = new RobotSelection();
            return selection;
        }
    }

    public class RobotSelection : IRobotSelection
    {
        private readonly List<int> numbers = new List<int>();

        public void Clear()
        {
            numbers.Clear();
        }

        public int Count { get { return numbers.Count; } }

        public void AddOne(int _obj_num)
        {
            if (!numbers.Contains(_obj_num))
                numbers.Add(_obj_num);
        }

        public int Get(int _idx)
        {
            return _idx >= 1 && _idx <= numbers.Count ? numbers[_idx - 1] : 0;
        }
    }

    public class RobotStructureEditTools
    {
        private readonly RobotStructure owner;

        public RobotStructureEditTools(RobotStructure owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Moves the node by (dx, dy, dz), or makes repeatCount copies of it (with its labels), the
        /// k-th one k times the vector away.
        /// </summary>
        public void TranslateNode(int nodeNumber, double dx, double dy, double dz, IRobotTranslateOptions options, int repeatCount)
        {
            var node = owner.Nodes.Get(nodeNumber) as RobotNode;
            if (node == null)
                return;
            if (options == IRobotTranslateOptions.I_TO_MOVE)
            {
                node.X += dx;
                node.Y += dy;
                node.Z += dz;
                return;
            }
            for (int k = 1; k <= repeatCount; k++)
            {
                int number = owner.Nodes.FreeNumber;
                owner.Nodes.Create(number, node.X + k * dx, node.Y + k * dy, node.Z + k * dz);
                node.CopyLabelsTo((RobotNode)owner.Nodes.Get(number));
            }
        }

        /// <summary>
        /// Translates every selected node.
        /// </summary>
        public void SelTranslate(double dx, double dy, double dz, IRobotTranslateOptions options, int repeatCount)
        {
            RobotSelection selection = owner.Selections.Get(IRobotObjectType.I_OT_NODE);
            var numbers = Enumerable.Range(1, selection.Count).Select(selection.Get).ToList();
            foreach (int number in numbers)
                TranslateNode(number, dx, dy, dz, options, repeatCount);
        }
    }
}
