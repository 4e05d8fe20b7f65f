/*
 * Models a pile as a segment between two robot-coordinate nodes with a cross section, plus four
 * public coefficients that start at zero and are only printed here. Top, bottom and direction are
 * chosen by comparing the Z of the two nodes, so the stored node order does not affect them.
 * Length takes the length of the node-to-node difference vector, while VerticalLength uses only
 * the Z difference.
 */
using System;

namespace GeoRobot
{
    /// <summary>
    /// 用于机器人坐标系的桩结构,显示为一根桩和截面类型,机器人坐标系为右手系
    /// </summary>
    public struct RobotGeoPile
    {
        /// <summary>
        /// Empty pile: Id -1, placeholder nodes at the origin, a default section and zero
        /// coefficients.
        /// </summary>
        public RobotGeoPile(bool isEmpty)
            : this()
        {
            Id = -1;
            IsSelectedForCalculation = false;
            FirstNode = new RobotGeoNode(true);
            SecondNode = new RobotGeoNode(true);
            CrossSection = new RobotGeoSection();
            R11 = R12 = R21 = R22 = 0;
        }

        public RobotGeoPile(int id, RobotGeoNode firstNode, RobotGeoNode secondNode, RobotGeoSection crossSection)
            : this()
        {
            Id = id;
            IsSelectedForCalculation = false;
            FirstNode = firstNode;
            SecondNode = secondNode;
            CrossSection = crossSection;
            R11 = R12 = R21 = R22 = 0;
        }

        #region properties
        /// <summary>
        /// 桩编号
        /// </summary>
        public int Id { get; private set; }
        public bool IsSelectedForCalculation { get; set; }
        /// <summary>
        /// 桩起始端节点坐标
        /// </summary>
        public RobotGeoNode FirstNode { get; private set; }

        /// <summary>
        /// 桩终止端节点坐标
        /// </summary>
        public RobotGeoNode SecondNode { get; private set; }
               
        /// <summary>
        /// 桩的截面
        /// </summary>
        public RobotGeoSection CrossSection { get; private set; }

        public RobotGeoNode GetTopNode
        {
            get
            {
                // When both ends have equal Z, both getters return FirstNode, so top and bottom
                // are the same node for a horizontal pile.
                return FirstNode.Z >= SecondNode.Z ? FirstNode : SecondNode;
            }
        }

        public RobotGeoNode GetBottomNode
        {
            get
            {
                return FirstNode.Z <= SecondNode.Z ? FirstNode : SecondNode;
            }
        }
        /// <summary>
        /// 桩方向向量(由桩的下端沿桩长度方向指向上端)
        /// </summary>
        public RobotGeoNode GetDirectionVector
        {
            get
            {
                // Example: First (0,0,5) and Second (1,0,2) give (1,0,-3); Second is lower, so it
                // is negated to (-1,0,3), which points from bottom to top; the vector's Id is -1.
                RobotGeoNode n = new RobotGeoNode(-1,
                    SecondNode.X - FirstNode.X,
                    SecondNode.Y - FirstNode.Y,
                    SecondNode.Z - FirstNode.Z);
                if (SecondNode.Z < FirstNode.Z)
                {
                    n.Negative();
                }
                return n;
            }
        }
        #endregion

        /// <summary>
        /// 桩的长度
        /// </summary>
        public double Length()
        {
            RobotGeoVector3D dv = new RobotGeoVector3D(
                SecondNode.X - FirstNode.X,
                SecondNode.Y - FirstNode.Y,
                SecondNode.Z - FirstNode.Z);
            return Math.Abs(dv.Length());
        }

        /// <summary>
        /// Counts only the height difference, so a pile from (0,0,0) to (3,4,0) has vertical length
        /// 0.
        /// </summary>
        public double VerticalLength()
        {
            return Math.Abs(SecondNode.Z - FirstNode.Z);
        }

        public override string ToString()
        {
            // The text shows the node ids, each node's own text, the section text and, on a second
            // line, the four coefficients at two decimals.
            string head = string.Format("Id:{0}, Node[{1} {2}], Length:{3}",
                Id, FirstNode.Id.ToString(), SecondNode.Id.ToString(), Length());
            string type = string.Format("{0}, Nodes[{1}; {2}], Type:({3})",
                head, FirstNode.ToString(), SecondNode.ToString(), CrossSection.ToString());
            return type +
                string.Format("\nR11:{0},R12:{1},R21:{2},R22:{3}",
                R11.ToString("0.00"),
                R12.ToString("0.00"),
                R21.ToString("0.00"),
                R22.ToString("0.00"));
        }

        /// <summary>
        /// Coefficients set from outside; both constructors reset them to zero, and ToString is the
        /// only code here that reads them.
        /// </summary>
        public double R11;
        public double R12;
        public double R21;
        public double R22;
    }
}
