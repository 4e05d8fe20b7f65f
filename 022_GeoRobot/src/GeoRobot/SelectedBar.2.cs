/*
 * Copies the bars selected in Robot into the shared RobotGeoData instance as piles, and can clear
 * Robot's selections. Each pile is built from the bar's number, its start and end nodes and its
 * section parameters. SetToRobotGeoData empties the data first, so a null application or an empty
 * bar selection leaves it empty. GetPile and GetNode read the structure and fall back to objects
 * built with a true argument when a bar or node is not found.
 */
using System;
using System.Linq;

using RobotOM;

namespace GeoRobot
{
    public static class SelectedBar
    {
        /// <summary>
        /// میله های انتخاب شده در برنامه ربات به داده های جایگاهها منتقل می شود.
        /// </summary>
        public static void SetToRobotGeoData(IRobotApplication robapp)
        {
            RobotGeoData RGD = RobotGeoData.GetThis;
            RobotSelection selection;
            RobotStructure Structure;
            int i, N;
            IRobotBar pBar;
            // The data is cleared before the null and empty checks, so piles from an earlier call
            // never survive.
            RGD.Clear();
            if (robapp == null)
            {
                return;
            }
            selection = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_BAR);
            if (selection == null || selection.Count <= 0)
            {
                return;
            }
            Structure = robapp.Project.Structure;
            // Positions run from 1 to Count inclusive, so a selection of three bars reads Get(1),
            // Get(2) and Get(3), and each of these gives a bar number.
            for (i = 1; i <= selection.Count; ++i)
            {
                N = selection.Get(i);
                if (N <= 0)
                {
                    continue;
                }

                // This lookup repeats the one in GetPile, so numbers with no bar add nothing
                // instead of fallback piles.
                pBar = Structure.Bars.Get(N) as RobotBar;
                if (pBar != null)
                {
                    RGD.Piles.Add(GetPile(Structure, N));
                    // The flag is set only after a pile has been added for a bar that exists.
                    RGD.IsSelectedData = true;
                }
            }
        }
        /// <summary>
        /// موارد انتخاب شده قبلی برنامه ربات خالی می شود
        /// </summary>
        public static void DeSelectedUserBar(IRobotApplication robapp)
        {
            RobotSelection selection = null;
            IRobotObjectType[] objectTypes = new IRobotObjectType[]
            {
                IRobotObjectType.I_OT_BAR,
                IRobotObjectType.I_OT_CASE,
                IRobotObjectType.I_OT_FAMILY,
                IRobotObjectType.I_OT_GEOMETRY,
                IRobotObjectType.I_OT_FINITE_ELEMENT,
                IRobotObjectType.I_OT_NODE,
                IRobotObjectType.I_OT_OBJECT,
                IRobotObjectType.I_OT_PANEL,
                IRobotObjectType.I_OT_UNDEFINED,
                IRobotObjectType.I_OT_VOLUME
            };
            if (robapp == null)
            {
                return;
            }
            // Each listed type's selection is cleared, and types whose selection is null or
            // already empty are skipped.
            foreach (IRobotObjectType objectType in objectTypes)
            {
                selection = robapp.Project.Structure.Selections.Get(objectType);
                if (selection != null && selection.Count > 0)
                {
                    selection.Clear();
                }
            }
            selection = null;
        }
        private static RobotGeoPile GetPile(RobotStructure Structure, int barindex)
        {
            IRobotBar pBar;
            RobotGeoPile Item;
            RobotGeoSection PileSection;
            int startnodeindex;
            int endnodeindex;
            RobotGeoNode startnode;
            RobotGeoNode endnode;
            pBar = Structure.Bars.Get(barindex) as RobotBar;
            // If the bar is missing, this fallback pile is returned; otherwise it is replaced
            // below.
            Item = new RobotGeoPile(true);
            if (pBar == null)
            {
                return Item;
            }
            // SelectedBarSection.GetParameters reads the bar's section parameters before the node
            // lookups.
            PileSection = SelectedBarSection.GetParameters(pBar);
            startnodeindex = pBar.StartNode;
            endnodeindex = pBar.EndNode;
            startnode = GetNode(Structure, startnodeindex);
            endnode = GetNode(Structure, endnodeindex);
            Item = new RobotGeoPile(pBar.Number, startnode, endnode, PileSection);
            return Item;
        }

        private static RobotGeoNode GetNode(RobotStructure Structure, int i)
        {
            IRobotNode pNode;
            RobotGeoNode Item;
            pNode = Structure.Nodes.Get(i) as RobotNode;
            // If the node is missing, this fallback is returned; otherwise it is replaced by the
            // node's number and X, Y, Z coordinates.
            Item = new RobotGeoNode(true);
            if (pNode != null)
            {
                Item = new RobotGeoNode(pNode.Number, pNode.X, pNode.Y, pNode.Z);
            }
            return Item;
        }
    }
}
