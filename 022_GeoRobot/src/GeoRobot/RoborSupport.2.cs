/*
 * Places supports for piles in a Robot structural model and edits the model's selections. The
 * public Set overloads create a new node at a free number, build a node-support label named from a
 * prefix plus the node id, store it and attach it to the node. SetHorizontal labels a pile's
 * existing bottom node the same way. DeleteSupports walks every node, strips support labels from a
 * bar's two end nodes and deletes other nodes that a CheckPoint built from those ends reports as
 * on the pile. The copy and selection helpers act through the model's Edit and Selections servers,
 * so CopySelectedSupport depends on what was selected beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using BIM;
using RobotGeoManager;
using RobotOM;

namespace GeoRobot
{
    public static partial class RoborSupport
    {
        public partial class CheckPoint
        {
            /// <summary>
            /// Dispatches on IsSlopedPile: the vertical test runs when it is false and the sloped
            /// test when it is true.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsOnPile(RobotNode node)
            {
                bool result = default;
                result = !IsSlopedPile ? IsOnVerticalPile(node) : IsOnSlopePile(node);

                return result;
            }

            /// <summary>
            /// A node counts as on a vertical pile when its Z lies in the closed range h1..Hz and
            /// its X and Y equal P1[0] and P2[0]. X and Y are compared with ==, without the Eps
            /// tolerance the sloped test uses.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsOnVerticalPile(RobotNode node)
            {
                var result = false;
                if (node.Z <= Hz && node.Z >= h1)
                {
                    if (node.X == P1[0] && node.Y == P2[0]) result = true;
                }

                return result;
            }

            /// <summary>
            /// Treats (P1[0], P2[0], P3[0]) as a point on the pile axis and n1, n2 as the change in
            /// X and Y per unit of Z, then checks the node against the axis point at the node's own
            /// height.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsOnSlopePile(RobotNode node)
            {
                bool result = default;
                {
                    double z1;
                    double k2;
                    // Z must lie between the smallest and largest entries of P3, whichever order
                    // they are stored in.
                    if (node.Z >= P3.Min() && node.Z <= P3.Max())
                    {
                        k2 = node.Z - P3[0];
                        // With P3[0] = 0, P1[0] = 2, n1 = 0.5 and node.Z = -4, k2 is -4 and z1 is
                        // 0, so node.X must be within Eps of 0. Despite their names, z1 is an X
                        // coordinate and z2 a Y coordinate.
                        z1 = (k2 * n1) + P1[0];
                        if (Math.Abs(z1 - node.X) < Eps)
                        {
                            var z2 = (k2 * n2) + P2[0];
                            if (Math.Abs(z2 - node.Y) < Eps)
                            {
                                result = true;
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Read only by IsOnPile to choose between the two tests.
            /// </summary>
            private bool IsSlopedPile;

            /// <summary>
            /// Read at index 0 for the base point, and P3 also by its Min and Max, so each array
            /// needs at least one element or the tests throw.
            /// </summary>
            private double[] P1;
            private double[] P2;
            private double[] P3;

            /// <summary>
            /// Per-unit-Z offsets of X and Y used only by the sloped test; Hz and h1 bound Z only
            /// in the vertical test.
            /// </summary>
            private double n1;
            private double n2;
            private double Hz;

            private double h1;

            /// <summary>
            /// Absolute tolerance for the X and Y comparisons in the sloped test.
            /// </summary>
            private const double Eps = 0.0001d;
        }

        /// <summary>
        /// Creates a support node offsetZ above the pile's top node (below it if negative), labels
        /// it and returns the new node number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Set(RobotStructure robotStructure, RobotGeoPile pile, double offsetZ, double kx, double ky, double kz, int hx, int hy, int hz, double alfa, double beta, double gamma)
        {
            var id = SetNodeSupport(robotStructure, pile, offsetZ);
            Set(id, robotStructure, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);

            return id;
        }

        /// <summary>
        /// Creates the support node at the given absolute coordinates instead of deriving them from
        /// a pile; the returned number is the FreeNumber read just before creation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Set(RobotStructure robotStructure, int pileID, double x, double y, double z, double kx, double ky, double kz, int hx, int hy, int hz, double alfa, double beta, double gamma)
        {
            var id = SetNodeSupport(robotStructure, pileID, x, y, z);
            Set(id, robotStructure, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);

            return id;
        }

        /// <summary>
        /// The label is created and stored under the node-specific name before SetLabel refers to
        /// that name, so these steps must keep this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Set(int id, RobotStructure robotStructure, double kx, double ky, double kz, int hx, int hy, int hz, double alfa, double beta, double gamma)
        {
            var index = GetIndex(id);

            Set(robotStructure, index, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);
            robotStructure.Nodes.Get(id).SetLabel(IRobotLabelType.I_LT_NODE_SUPPORT, index);
        }

        /// <summary>
        /// Gives the pile's existing bottom node a support label with only a vertical stiffness kp,
        /// and no new node is created. The label name uses the same prefix-plus-id scheme as Set,
        /// so a node handled by both shares one label name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetHorizontal(RobotStructure robotStructure, RobotGeoPile pile, double kp)
        {
            RobotGeoNode node = pile.GetBottomNode;
            int id = node.Id;
            string index = GetIndex(id);

            Set(robotStructure, kp, index);
            robotStructure.Nodes.Get(id).SetLabel(IRobotLabelType.I_LT_NODE_SUPPORT, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int SetNodeSupport(RobotStructure robotStructure, RobotGeoPile pile, double offsetZ)
        {
            // Read immediately before Create so the number is still unused when the node is made.
            var freeId = robotStructure.Nodes.FreeNumber;

            RobotGeoNode topNode = pile.GetTopNode;

            double x;
            double y;
            double z;
            x = topNode.X;
            y = topNode.Y;
            z = topNode.Z;

            // Only Z is shifted by offsetZ; X and Y are the top node's own coordinates.
            robotStructure.Nodes.Create(freeId, x, y, z + offsetZ);

            return freeId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int SetNodeSupport(RobotStructure robotStructure, int pileID, double x, double y, double z)
        {
            var freeId = robotStructure.Nodes.FreeNumber;
            robotStructure.Nodes.Create(freeId, x, y, z);

            return freeId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Set(RobotStructure robotStructure, string index, double kx, double ky, double kz, int hx, int hy, int hz, double alfa, double beta, double gamma)
        {
            RobotLabel nodeLabel = default;
            {
                RobotNodeSupportData s;

                // Create returns a label whose Data is cast to the support-data type before its
                // fields are filled; Store then writes the filled label into the model's labels.
                nodeLabel = (RobotLabel) robotStructure.Labels.Create(IRobotLabelType.I_LT_NODE_SUPPORT, index);
                s = (RobotNodeSupportData) nodeLabel.Data;
                // All six direction flags are set to 0, while KX..KZ, the H values and the three
                // angles come straight from the arguments. The int hx, hy and hz are widened to
                // double.
                s.UX = 0;
                s.UY = 0;
                s.UZ = 0;
                s.RX = 0;
                s.RY = 0;
                s.RZ = 0;
                s.KX = kx;
                s.KY = ky;
                s.KZ = kz;
                s.HX = hx;
                s.HY = hy;
                s.HZ = hz;
                s.Alpha = alfa;
                s.Beta = beta;
                s.Gamma = gamma;

                robotStructure.Labels.Store(nodeLabel);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Set(RobotStructure robotStructure, double kp, string index)
        {
            RobotLabel nodeLabel = default;
            {
                RobotNodeSupportData s;

                nodeLabel = (RobotLabel) robotStructure.Labels.Create(IRobotLabelType.I_LT_NODE_SUPPORT, index);
                s = (RobotNodeSupportData) nodeLabel.Data;
                // Only the three translational flags are reset here, so RX, RY, RZ and the angles
                // keep whatever Create provided. Every stiffness except KZ is zeroed.
                s.UX = 0;
                s.UY = 0;
                s.UZ = 0;
                s.HX = 0d;
                s.HY = 0d;
                s.HZ = 0d;
                s.KX = 0d;
                s.KY = 0d;
                s.KZ = kp;

                robotStructure.Labels.Store(nodeLabel);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetIndex(int id) => RobotGeoConstants.NodesIndexNamePart + id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasRobotBar(RobotStructure robotStructure, int barId)
        {
            // Exist reports presence as an int, which is nonzero when the bar exists.
            return robotStructure.Bars.Exist(barId) != 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteSupports(RobotStructure robotStructure, int barId)
        {
            RobotOM.IRobotBar bar = default;
            int startNodeId = default, endNodeId = default;
            CheckPoint checkPoint = default;
            RobotNodeServer nodes = default;
            IRobotCollection nodesOnBar = default;
            int i = default;
            RobotNode node;
            int res = default;
            var nodeNumber = default(int);
            RobotNode startNode = default;
            RobotNode endNode = default;

            if (HasRobotBar(robotStructure, barId))
            {
                // The as-cast yields null for any object that is not a RobotBar, and in that case
                // nothing is deleted.
                bar = robotStructure.Bars.Get(barId) as RobotBar;
                if (bar != null)
                {
                    startNodeId = bar.StartNode;
                    endNodeId = bar.EndNode;
                    startNode = robotStructure.Nodes.Get(startNodeId) as RobotNode;
                    endNode = robotStructure.Nodes.Get(endNodeId) as RobotNode;
                    // Built from the bar's end nodes and used below to recognise other nodes lying
                    // on the same pile.
                    checkPoint = new CheckPoint(startNode, endNode);
                    nodes = robotStructure.Nodes;
                    // Despite its name, this collection holds every node of the structure. Robot
                    // collections are 1-based, hence the loop runs from 1 to Count inclusive.
                    nodesOnBar = robotStructure.Nodes.GetAll();
                    for (i = 1; i <= nodesOnBar.Count; i++)
                    {
                        node = nodesOnBar.Get(i) as RobotNode;

                        if (node != null)
                        {
                            nodeNumber = node.Number;

                            // End nodes are kept and only lose their support label, and only when
                            // that label actually carries node-support data.
                            if (nodeNumber == startNodeId || nodeNumber == endNodeId)
                            {
                                res = node.HasLabel(IRobotLabelType.I_LT_NODE_SUPPORT);
                                if (res > 0)
                                {
                                    if (node.GetLabel(IRobotLabelType.I_LT_NODE_SUPPORT).Data is IRobotNodeSupportData)
                                    {
                                        node.RemoveLabel(IRobotLabelType.I_LT_NODE_SUPPORT);
                                    }
                                }
                            }
                            else if (checkPoint.IsOnPile(node))
                            {
                                // Any other node that passes the pile test is removed from the
                                // model, whether or not it is connected to this bar.
                                nodes.Delete(nodeNumber);
                            }
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySupport(RobotStructure robotStructure, int nodeID, double dx, double dy, double dz)
        {
            var editTools = robotStructure.Edit;
            // Copy mode with a count of 1 leaves the original node in place and adds one
            // translated copy.
            editTools.TranslateNode(nodeID, dx, dy, dz, IRobotTranslateOptions.I_TO_COPY, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySupport(RobotStructure robotStructure, List<int> nodesID, List<Point> moveVectors)
        {
            var editTools = robotStructure.Edit;
            // Each node is copied once per vector, so 2 nodes and 3 vectors give 6 new nodes. The
            // Z displacement is always 0 because Point carries only X and Y.
            foreach (int id in nodesID)
            {
                foreach (Point vector in moveVectors)
                {
                    editTools.TranslateNode(id, vector.X, vector.Y, 0, IRobotTranslateOptions.I_TO_COPY, 1);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySelectedSupport(RobotStructure robotStructure, double dx, double dy, double dz)
        {
            var editTools = robotStructure.Edit;
            // Acts on whatever is currently selected, so SelectingSupportByID and any earlier
            // selection left in place decide what gets copied.
            editTools.SelTranslate(dx, dy, dz, IRobotTranslateOptions.I_TO_COPY, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SelectingSupportByID(RobotStructure robotStructure, List<int> supportsID)
        {
            // Ids are added to the existing node selection without clearing it first. DeSelectAll
            // or DeSelect can be called beforehand to start from an empty selection.
            var selection = robotStructure.Selections.Get(IRobotObjectType.I_OT_NODE);
            if (selection != null)
            {
                foreach (int id in supportsID)
                {
                    selection.AddOne(id);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeSelectAll(RobotStructure robotStructure)
        {
            // Clears nine selection kinds; the same list is repeated under RobotObjectType.All in
            // DeSelect.
            SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_BAR));
            SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_CASE));
            SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_FAMILY));
            SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_FINITE_ELEMENT));
            SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_GEOMETRY));
            SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_NODE));
            SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_OBJECT));
            SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_PANEL));
            SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_VOLUME));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SelectionClear(RobotSelection robotSelection)
        {
            // Null and empty selections are skipped, so Clear runs only when there is something to
            // clear.
            if (robotSelection != null)
            {
                if (robotSelection.Count > 0)
                {
                    robotSelection.Clear();
                }
            }
        }

        /// <summary>
        /// Снимает выделение у объекта
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="robotObjectType"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeSelect(RobotStructure robotStructure, RobotObjectType robotObjectType)
        {
            // Each value clears the matching Robot selection, and the family selection is cleared
            // only under All. Any unlisted value reaches default and does nothing.
            switch (robotObjectType)
            {
                case RobotObjectType.Node:
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_NODE));
                    break;
                case RobotObjectType.Bar:
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_BAR));
                    break;
                case RobotObjectType.Geometry:
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_GEOMETRY));
                    break;
                case RobotObjectType.Panel:
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_PANEL));
                    break;
                case RobotObjectType.Case:
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_CASE));
                    break;
                case RobotObjectType.All:
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_BAR));
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_CASE));
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_FAMILY));
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_FINITE_ELEMENT));
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_GEOMETRY));
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_NODE));
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_OBJECT));
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_PANEL));
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_VOLUME));
                    break;
                case RobotObjectType.Object:
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_OBJECT));
                    break;
                case RobotObjectType.Volume:
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_VOLUME));
                    break;
                case RobotObjectType.FineElement:
                    SelectionClear(robotStructure.Selections.Get(IRobotObjectType.I_OT_FINITE_ELEMENT));
                    break;
                default:
                    break;
            }
        }
    }
}
