/*
 * Reads the bars selected in a Robot model and copies the columns among them into the shared
 * RobotGeoData instance as piles, each with its two end nodes and a section. SetToRobotGeoData
 * drives the flow: it walks the bar selection and, for each column, calls GetPile. GetPile in turn
 * calls GetNode for both ends and SelectedBarSection.GetParameters for the section.
 * DeSelectedUserBar is separate and empties the selections of ten object types. Missing bars or
 * nodes yield placeholder objects built with the boolean constructor rather than nulls.
 */
using RobotOM;
using System.Runtime.CompilerServices;

namespace GeoRobot
{
    public static class SelectedBar
    {
        /// <summary>
        /// 获取选择的桩数据，并存储在RobotGeoData中
        /// </summary>
        /// <param name="robapp"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetToRobotGeoData(IRobotApplication robapp)
        {
            RobotGeoData robotGeoData = RobotGeoData.GetThis;
            // The shared data is cleared before the null check, so a null application still leaves
            // RobotGeoData empty.
            robotGeoData.Clear();
            if (robapp != null)
            {
                RobotOM.IRobotSelection selBars = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_BAR);
                RobotOM.RobotStructure rs = null;
                if (selBars != null && selBars.Count > 0)
                {
                    rs = robapp.Project.Structure;
                    // Selection indices are 1-based, running from 1 to Count inclusive, and each
                    // Get(i) gives the bar number at that position.
                    for (int i = 1; i <= selBars.Count; i++)
                    {
                        int barNumber = selBars.Get(i);
                        // Non-positive entries are skipped without fetching a bar.
                        if (barNumber <= 0)
                        {
                            continue;
                        }
                        IRobotBar bar = robapp.Project.Structure.Bars.Get(barNumber) as IRobotBar;
                        if (bar != null)
                        {
                            // Only bars typed as columns become piles. For a selection of bars 5,
                            // 7 and 9 where only 7 is a column, Piles gains one entry and
                            // IsSelectedData becomes true.
                            if (bar.StructuralType == IRobotObjectStructuralType.I_OST_COLUMN)
                            {
                                robotGeoData.Piles.Add(GetPile(rs, bar.Number));
                                // This method only ever sets the flag to true and never sets it
                                // back to false.
                                robotGeoData.IsSelectedData = true;
                            }
                        }
                    }
                    rs = null;
                }
                selBars = null;
            }
        }

        /// <summary>
        /// 清除 Robot 中各类对象的选择集
        /// </summary>
        /// <param name="robapp"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeSelectedUserBar(IRobotApplication robapp)
        {
            if (robapp != null)
            {
                // Each of the ten selection types below is cleared only when it exists and holds
                // at least one item. An empty or null selection is left untouched.
                RobotOM.IRobotSelection selObjs = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_BAR);
                if (selObjs != null && selObjs.Count > 0)
                {
                    selObjs.Clear();
                }
                selObjs = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_CASE);
                if (selObjs != null && selObjs.Count > 0)
                {
                    selObjs.Clear();
                }
                selObjs = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_FAMILY);
                if (selObjs != null && selObjs.Count > 0)
                {
                    selObjs.Clear();
                }
                selObjs = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_GEOMETRY);
                if (selObjs != null && selObjs.Count > 0)
                {
                    selObjs.Clear();
                }
                selObjs = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_FINITE_ELEMENT);
                if (selObjs != null && selObjs.Count > 0)
                {
                    selObjs.Clear();
                }
                selObjs = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_NODE);
                if (selObjs != null && selObjs.Count > 0)
                {
                    selObjs.Clear();
                }
                selObjs = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_OBJECT);
                if (selObjs != null && selObjs.Count > 0)
                {
                    selObjs.Clear();
                }
                selObjs = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_PANEL);
                if (selObjs != null && selObjs.Count > 0)
                {
                    selObjs.Clear();
                }
                selObjs = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_UNDEFINED);
                if (selObjs != null && selObjs.Count > 0)
                {
                    selObjs.Clear();
                }
                selObjs = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_VOLUME);
                if (selObjs != null && selObjs.Count > 0)
                {
                    selObjs.Clear();
                }
                selObjs = null;
            }
        }

        /// <summary>
        /// 获取桩数据 GEO
        /// </summary>
        /// <param name="structure1"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static RobotGeoPile GetPile(RobotOM.RobotStructure structure1, int num)
        {
            // The bar is fetched again by number from the given structure. If it is absent or not
            // a RobotBar, a placeholder pile from RobotGeoPile(true) is returned, so the caller
            // always receives a non-null pile.
            RobotOM.IRobotBar bar = structure1.Bars.Get(num) as RobotOM.RobotBar;
            RobotGeoPile robotGeoPile;
            if (bar != null)
            {
                int startnum = bar.StartNode;
                int endnum = bar.EndNode;

                RobotGeoNode startnode = GetNode(structure1, startnum);
                RobotGeoNode endnode = GetNode(structure1, endnum);
                // The section parameters come from the bar itself, independent of the two node
                // lookups above.
                RobotGeoSection section = SelectedBarSection.GetParameters(bar);
                robotGeoPile = new RobotGeoPile(bar.Number, startnode, endnode, section);
            }
            else { robotGeoPile = new RobotGeoPile(true); }

            return robotGeoPile;
        }

        /// <summary>
        /// 获取节点数据 GEO
        /// </summary>
        /// <param name="structure1"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static RobotGeoNode GetNode(RobotOM.RobotStructure structure1, int num)
        {
            // A missing node gives a placeholder from RobotGeoNode(true) instead of null, so a
            // pile is still built when one end cannot be resolved. Otherwise the node's number and
            // its X, Y and Z coordinates are copied.
            IRobotNode node = structure1.Nodes.Get(num) as RobotOM.RobotNode;
            RobotGeoNode robotGeoNode;
            if (node != null)
            {
                robotGeoNode = new RobotGeoNode(node.Number, node.X, node.Y, node.Z);
            }
            else
            {
                robotGeoNode = new RobotGeoNode(true);
            }
            return robotGeoNode;
        }
    }
}
