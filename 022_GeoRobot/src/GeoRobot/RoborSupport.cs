/*
 * Extension methods on RobotOM.RobotStructure that give pile nodes elastic supports, strip
 * supports from a bar, copy nodes and clear selections. The public Set overloads first create a
 * node under the structure's next free node number, either above a pile top or at given
 * coordinates. They then build a node support label named after that node number, store it, and
 * attach it to the node. SetHorizontal follows the same label steps but uses the pile's existing
 * bottom node instead of a new one. DeleteSupports uses the nested CheckPoint to decide which
 * nodes lie on the segment between a bar's two end nodes. The selection helpers route every clear
 * through ClearIfNotEmpty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace GeoRobot
{
    /// <summary>
    /// Robot结构支座设置拓展方法
    /// </summary>
    public static class RoborSupport
    {

        /// <summary>
        /// 设置支座坐标
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="pile"></param>
        /// <param name="offsetZ"></param>
        /// <param name="kx"></param>
        /// <param name="ky"></param>
        /// <param name="kz"></param>
        /// <param name="hx"></param>
        /// <param name="hy"></param>
        /// <param name="hz"></param>
        /// <param name="alfa"></param>
        /// <param name="beta"></param>
        /// <param name="gamma"></param>
        /// <returns>返回设置的支座的node编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Set(this RobotOM.RobotStructure robotStructure, RobotGeoPile pile, double offsetZ, double kx, double ky, double kz, int hx, int hy, int hz, double alfa, double beta, double gamma)//设置支座位值
        {
            // The new node copies the pile top's X and Y and adds offsetZ to its Z. For example, a
            // top at Z = 2.0 with offsetZ = -0.5 gives a node at Z = 1.5. Its number is both the
            // return value and the suffix of the label name.
            int supportId = robotStructure.CreateSupport(pile, offsetZ);
            // This must run after the node exists, because the inner Set attaches the label
            // through Nodes.Get(supportId).
            robotStructure.Set(supportId, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);
            return supportId;
        }
        /// <summary>
        /// 设置支座
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="pileID"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="kx"></param>
        /// <param name="ky"></param>
        /// <param name="kz"></param>
        /// <param name="hx"></param>
        /// <param name="hy"></param>
        /// <param name="hz"></param>
        /// <param name="alfa"></param>
        /// <param name="beta"></param>
        /// <param name="gamma"></param>
        /// <returns>node编号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Set(this RobotOM.RobotStructure robotStructure, int pileID, double x, double y, double z, double kx, double ky, double kz, int hx, int hy, int hz, double alfa, double beta, double gamma)//设置支座位值
        {
            // The node is placed at the absolute coordinates x, y, z, not relative to any pile
            // node, and then receives the same stiffness label as in the other overload.
            int supportId = robotStructure.CreateSupport(pileID, x, y, z);
            robotStructure.Set(supportId, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);
            return supportId;
        }
        /// <summary>
        /// robot中设置水平方向的弹性支座
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="pile">桩底部的弹性支座</param>
        /// <param name="kp">弹性系数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetHorizontal(this RobotOM.RobotStructure robotStructure, RobotGeoPile pile, double kp)
        {
            // No node is created here. The support goes on the pile's bottom node, so the label
            // name is built from that node's number.
            int supportId = pile.GetBottomNode.Id;
            string label = SpringSupportLabel(supportId);
            // The label has to be created and stored under this name before the next line can
            // attach it to the node by name.
            robotStructure.SetHorizontalLabel(kp, label);
            robotStructure.Nodes.Get(supportId).SetLabel(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT, label);
        }
        /// <summary>
        /// 生成弹性支座标签
        /// </summary>
        /// <param name="supportId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string SpringSupportLabel(int supportId)
        {
            // Each node gets its own label name: a fixed prefix followed by the node number. Node
            // 57, for example, gets the prefix plus "57". Both Set and SetHorizontal use this, so
            // a node's number identifies its label.
            return "弹性支座" + supportId.ToString();
        }
        /// <summary>
        /// 在桩顶上方偏移offsetZ处创建节点
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="pile"></param>
        /// <param name="offsetZ"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int CreateSupport(this RobotOM.RobotStructure robotStructure, RobotGeoPile pile, double offsetZ)
        {
            // FreeNumber is read before Create so the returned id and the number of the created
            // node are the same value.
            var id = robotStructure.Nodes.FreeNumber;
            var top = pile.GetTopNode;
            // Only Z is shifted. A positive offsetZ puts the node above the pile top and a
            // negative one puts it below.
            robotStructure.Nodes.Create(id, top.X, top.Y, top.Z + offsetZ);
            return id;
        }

        /// <summary>
        /// Creates a node at absolute coordinates under the next free node number and returns that
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int CreateSupport(this RobotOM.RobotStructure robotStructure, int pileID, double x, double y, double z)
        {
            var id = robotStructure.Nodes.FreeNumber;
            robotStructure.Nodes.Create(id, x, y, z);
            return id;
        }

        /// <summary>
        /// Builds a stiffness label named after nodeId, stores it, then attaches it to that
        /// existing node. Reversing the order would attach a label name that has not been stored
        /// yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Set(
    this RobotOM.RobotStructure robotStructure,
    int nodeId,
    double kx, double ky, double kz, int hx, int hy, int hz, double alfa, double beta, double gamma)//给节点上的支座设置刚度参数 使节点带有弹性支座
        {
            string label = SpringSupportLabel(nodeId);
            robotStructure.SetSupportLabel(label, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);
            robotStructure.Nodes.Get(nodeId).SetLabel(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT, label);      //把标签储存进节点里面！
        }
        /// <summary>
        /// 创建带刚度参数的结点支座标签
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="labelName"></param>
        /// <param name="kx"></param>
        /// <param name="ky"></param>
        /// <param name="kz"></param>
        /// <param name="hx"></param>
        /// <param name="hy"></param>
        /// <param name="hz"></param>
        /// <param name="alfa"></param>
        /// <param name="beta"></param>
        /// <param name="gamma"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetSupportLabel(
    this RobotOM.RobotStructure robotStructure,
    string labelName,
    double kx, double ky, double kz,
    int hx, int hy, int hz,
    double alfa, double beta, double gamma)
        {
            // Labels.Create returns the label as an interface. Casting it to RobotLabel gives
            // access to Data, which for a node support label is cast to RobotNodeSupportData.
            var label = (RobotOM.RobotLabel)robotStructure.Labels.Create(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT, labelName);       //我们创建一个结点支座标签
            var nodeSupportData = (RobotOM.RobotNodeSupportData)label.Data;//这是我们刚创建的结构的结点支座数据
            // UX through RZ are all set to 0, so no translation or rotation is rigidly fixed. The
            // restraint at the node comes from the KX, KY and KZ stiffness values.
            nodeSupportData.UX = 0;
            nodeSupportData.UY = 0;
            nodeSupportData.UZ = 0;
            nodeSupportData.RX = 0;
            nodeSupportData.RY = 0;
            nodeSupportData.RZ = 0;
            nodeSupportData.KX = kx;           //我们为结点支座数据填充数据
            nodeSupportData.KY = ky;
            nodeSupportData.KZ = kz;
            // HX, HY and HZ are passed through unchanged as integers. Alpha, Beta and Gamma set
            // the orientation angles of the support.
            nodeSupportData.HX = hx;
            nodeSupportData.HY = hy;
            nodeSupportData.HZ = hz;
            nodeSupportData.Alpha = alfa;
            nodeSupportData.Beta = beta;
            nodeSupportData.Gamma = gamma;
            // Edits to nodeSupportData only reach the model when the label is stored. Callers
            // attach the label to a node right after this method returns, so the store has to
            // happen here.
            robotStructure.Labels.Store(label);   //把我们刚修改的标签数据储存起来！
            label = null;
        }
        /// <summary>
        /// 创建只带Z向弹性系数的结点支座标签
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="kp">弹性系数</param>
        /// <param name="labelName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetHorizontalLabel(this RobotOM.RobotStructure robotStructure, double kp, string labelName)
        {
            // Unlike SetSupportLabel, this leaves RX, RY, RZ and the orientation angles as the new
            // label has them. Only UX, UY, UZ, the H fields and the three stiffnesses are written.
            var label = (RobotOM.RobotLabel)robotStructure.Labels.Create(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT, labelName);
            var nodeSupportData = (RobotOM.RobotNodeSupportData)label.Data;
            nodeSupportData.UX = 0;
            nodeSupportData.UY = 0;
            nodeSupportData.UZ = 0;
            nodeSupportData.HX = 0;
            nodeSupportData.HY = 0;
            nodeSupportData.HZ = 0;
            nodeSupportData.KX = 0;
            nodeSupportData.KY = 0;
            // Only KZ receives a stiffness (kp); KX and KY are set to 0.
            nodeSupportData.KZ = kp;
            robotStructure.Labels.Store(label);
            label = null;
        }
        /// <summary>
        /// 判断杆件是否存在
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="barId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool BarExists(RobotOM.RobotStructure robotStructure, int barId)
        {
            // Bars.Exist returns an integer, and any nonzero value counts as the bar existing.
            return robotStructure.Bars.Exist(barId) != 0;
        }
        #region 
        /// <summary>
        /// 删除特定杆件两端节点上的支座，并删除位于该杆件上的其余节点
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="barId">目标杆件编号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteSupports(this RobotOM.RobotStructure robotStructure, int barId)
        {
            // A bar number that is not in the model makes the whole call do nothing.
            if (!BarExists(robotStructure, barId))
                return;
            var robotBar = robotStructure.Bars.Get(barId) as RobotOM.RobotBar;
            if (robotBar == null)
                return;
            int endNodeID = robotBar.EndNode;
            int startNodeID = robotBar.StartNode;
            var startNode = robotStructure.Nodes.Get(startNodeID) as RobotOM.RobotNode;
            var endNode = robotStructure.Nodes.Get(endNodeID) as RobotOM.RobotNode;
            // The checker is built from the bar's start and end nodes, so "on the pile" means on
            // the straight segment between those two points, ends included.
            var checkPoint = new CheckPoint(startNode, endNode);
            RobotOM.RobotNodeServer robotNodeServer = robotStructure.Nodes;
            // The collection is indexed from 1, which is why the loop runs from 1 to Count
            // inclusive.
            RobotOM.IRobotCollection robotCollection = robotStructure.Nodes.GetAll();
            for (int i = 1; i <= robotCollection.Count; i++)
            {
                var node = robotCollection.Get(i) as RobotOM.RobotNode;
                if (node == null)
                    continue;
                int number = node.Number;
                // The bar's own end nodes are never deleted. They only lose their support label,
                // and only when they have one whose Data is node support data.
                if (number == startNodeID || number == endNodeID)
                {
                    //起点与终点只移除支座标签
                    if (node.HasLabel(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT) <= 0)
                        continue;
                    var supportData = node.GetLabel(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT).Data as RobotOM.IRobotNodeSupportData;
                    if (supportData == null)
                        continue;
                    node.RemoveLabel(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT);
                }
                else if (checkPoint.IsOnPile(node))
                {
                    //位于起点与终点之间桩上的节点直接删除
                    robotNodeServer.Delete(number);
                }
            }
            robotCollection = null;
            robotNodeServer = null;
            robotBar = null;
        }
        #endregion

        #region 节点操作

        /// <summary>
        /// 节点按照3维坐标复制
        /// </summary>
        /// <param name="nodeID"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        /// <param name="dz"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySupport(this RobotOM.RobotStructure robotStructure, int nodeID, double dx, double dy, double dz)
        {
            RobotOM.RobotStructureEditTools editTools = robotStructure.Edit;
            // I_TO_COPY keeps the original node and adds a copy shifted by dx, dy, dz.
            editTools.TranslateNode(nodeID, dx, dy, dz, RobotOM.IRobotTranslateOptions.I_TO_COPY, 1);
            editTools = null;
        }
        /// <summary>
        /// 批量复制
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="nodesID"></param>
        /// <param name="moveVectors"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySupport(this RobotOM.RobotStructure robotStructure, List<int> nodesID, List<Point> moveVectors)
        {
            // Every node is copied once per vector, so 3 node ids and 2 vectors produce 6 copy
            // calls. An empty list on either side copies nothing.
            var editTools = robotStructure.Edit;
            foreach (var item in nodesID)
            {
                foreach (var offsetPoint in moveVectors)
                {
                    // Only the X and Y of each Point are used and the Z shift is always 0, so the
                    // copies stay at the original node's height.
                    editTools.TranslateNode(item, offsetPoint.X, offsetPoint.Y, 0, RobotOM.IRobotTranslateOptions.I_TO_COPY, 1);
                }
            }
            editTools = null;
        }

        /// <summary>
        /// 按照3维坐标复制当前选择的对象
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        /// <param name="dz"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySelectedSupport(this RobotOM.RobotStructure robotStructure, double dx, double dy, double dz)
        {
            RobotOM.RobotStructureEditTools editTools = robotStructure.Edit;
            // This acts on whatever is currently selected. SelectingSupportByID can choose the
            // nodes first, and DeSelectAll or DeSelect can clear earlier picks.
            editTools.SelTranslate(dx, dy, dz, RobotOM.IRobotTranslateOptions.I_TO_COPY, 1);
            editTools = null;
        }
        /// <summary>
        /// 由支座ID选择
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="supportsID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SelectingSupportByID(this RobotOM.RobotStructure robotStructure, List<int> supportsID)
        {
            // The ids are added to the existing node selection without clearing it, so earlier
            // picks remain. If Selections.Get returns null, the ids are silently ignored.
            RobotOM.RobotSelection selection = robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_NODE);
            if (selection != null)
            {
                foreach (var item in supportsID)
                {
                    selection.AddOne(item);
                }

            }
            selection = null;
        }

        /// <summary>
        /// 取消所有选择项
        /// </summary>
        /// <param name="robotStructure"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeSelectAll(this RobotOM.RobotStructure robotStructure)
        {
            // Clears the selection for each of the nine object types listed below. Null or empty
            // selections are skipped inside ClearIfNotEmpty.
            robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_BAR).ClearIfNotEmpty();
            robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_CASE).ClearIfNotEmpty();
            robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_FAMILY).ClearIfNotEmpty();
            robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_FINITE_ELEMENT).ClearIfNotEmpty();
            robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_GEOMETRY).ClearIfNotEmpty();
            robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_NODE).ClearIfNotEmpty();
            robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_OBJECT).ClearIfNotEmpty();
            robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_PANEL).ClearIfNotEmpty();
            robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_VOLUME).ClearIfNotEmpty();
        }


        /// <summary>
        /// 进行非None的选择物clear
        /// </summary>
        /// <param name="selection"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ClearIfNotEmpty(this RobotOM.RobotSelection selection)
        {
            // The check lets callers pass Selections.Get results directly without their own null
            // or count test. Setting the parameter to null afterwards only affects this local
            // copy.
            if (selection != null && selection.Count > 0)
            {
                selection.Clear();
            }
            selection = null;
        }
        /// <summary>
        /// 取消分组管理器中的指定选择
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="robotObjectType"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeSelect(this RobotOM.RobotStructure robotStructure, RobotGeoManager.RobotObjectType robotObjectType)
        {
            // Each project-side RobotObjectType is mapped to the matching RobotOM type before
            // clearing. Famyly and Uudefined clear nothing, but All also clears the family
            // selection. Any value not listed falls to default and does nothing.
            switch (robotObjectType)
            {
                case RobotGeoManager.RobotObjectType.Bar:
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_BAR).ClearIfNotEmpty();
                    return;
                case RobotGeoManager.RobotObjectType.Case:
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_CASE).ClearIfNotEmpty();
                    return;
                case RobotGeoManager.RobotObjectType.Famyly:
                case RobotGeoManager.RobotObjectType.Uudefined:
                    return;
                case RobotGeoManager.RobotObjectType.FineElement:
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_FINITE_ELEMENT).ClearIfNotEmpty();
                    return;
                case RobotGeoManager.RobotObjectType.Geometry:
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_GEOMETRY).ClearIfNotEmpty();
                    return;
                case RobotGeoManager.RobotObjectType.Object:
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_OBJECT).ClearIfNotEmpty();
                    return;
                case RobotGeoManager.RobotObjectType.Panel:
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_PANEL).ClearIfNotEmpty();
                    return;
                case RobotGeoManager.RobotObjectType.Volume:
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_VOLUME).ClearIfNotEmpty();
                    return;
                case RobotGeoManager.RobotObjectType.Node:
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_NODE).ClearIfNotEmpty();
                    return;
                // All clears the same nine types in the same order as DeSelectAll.
                case RobotGeoManager.RobotObjectType.All:
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_BAR).ClearIfNotEmpty();
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_CASE).ClearIfNotEmpty();
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_FAMILY).ClearIfNotEmpty();
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_FINITE_ELEMENT).ClearIfNotEmpty();
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_GEOMETRY).ClearIfNotEmpty();
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_NODE).ClearIfNotEmpty();
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_OBJECT).ClearIfNotEmpty();
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_PANEL).ClearIfNotEmpty();
                    robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_VOLUME).ClearIfNotEmpty();
                    return;
                default:
                    return;
            }
        }
        #endregion

        /// <summary>
        /// 判断节点是否位于两桩节点之间的桩上
        /// </summary>
        public class CheckPoint
        {
            /// <summary>
            /// Tolerance is used only by the sloped-pile test; the vertical test compares X and Y
            /// exactly.
            /// </summary>
            private const double Tolerance = 0.0001;
            /// <summary>
            /// Set once in the constructor; it selects which test IsOnPile uses for the lifetime of
            /// the object.
            /// </summary>
            private bool isSlope;
            private double[] xs;
            private double[] ys;
            private double[] zs;
            private double slopeX;
            private double slopeY;
            private double maxZ;
            private double minZ;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CheckPoint(RobotOM.RobotNode pileNode_A, RobotOM.RobotNode pileNode_B)
            {
                xs = new double[] { pileNode_A.X, pileNode_B.X };
                ys = new double[] { pileNode_A.Y, pileNode_B.Y };
                zs = new double[] { pileNode_A.Z, pileNode_B.Z };
                maxZ = zs.Max();
                minZ = zs.Min();
                // A pile counts as vertical only when both ends have exactly equal X and exactly
                // equal Y. Any difference, however small, selects the sloped test.
                isSlope = !(xs[0] == xs[1] && ys[0] == ys[1]);
                if (!isSlope)
                    return;
                double dx = xs[0] - xs[1];
                double dy = ys[0] - ys[1];
                double dz = zs[0] - zs[1];
                // The slopes are the horizontal change per unit of Z. For A = (0,0,10) and B =
                // (2,0,0): dx = -2, dz = 10, slopeX = -0.2. If both ends share a Z, the slopes
                // stay 0.
                slopeX = dz != 0d ? dx / dz : 0d;
                slopeY = dz != 0d ? dy / dz : 0d;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsOnPile(RobotOM.RobotNode node)
            {
                // Picks the exact vertical test or the tolerance-based sloped test, depending on
                // how the ends compared in the constructor.
                return isSlope ? IsOnSlopePile(node) : IsOnVerticalPile(node);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsOnVerticalPile(RobotOM.RobotNode node)
            {
                // Z must lie in the inclusive range between the two ends, and X and Y must equal
                // the first end's values exactly.
                if (node.Z <= maxZ && node.Z >= minZ && node.X == xs[0] && node.Y == ys[0])
                    return true;
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsOnSlopePile(RobotOM.RobotNode node)
            {
                // The range check is inclusive at both ends. Because the comparisons are negated,
                // a NaN Z is also rejected.
                if (!(node.Z >= zs.Min()))
                    return false;
                if (!(node.Z <= zs.Max()))
                    return false;
                // The expected X and Y at the node's height are projected from the first end. With
                // the example above, a node at Z = 5 gives dz = -5 and x = -5 * -0.2 + 0 = 1, the
                // midpoint. When both ends share a Z, the slopes are 0 and only nodes within
                // Tolerance of the first end's X and Y pass.
                double dz = node.Z - zs[0];
                double x = dz * slopeX + xs[0];
                if (!(Math.Abs(x - node.X) < Tolerance))
                    return false;
                double y = dz * slopeY + ys[0];
                if (!(Math.Abs(y - node.Y) < Tolerance))
                    return false;
                return true;
            }
        }
    }
}
