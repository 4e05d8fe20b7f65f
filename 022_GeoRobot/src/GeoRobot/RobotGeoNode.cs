/*
 * Holds one node of the robot coordinate system as a value: an integer id plus X, Y and Z
 * coordinates, which only the constructors and Negative can change.
 */
namespace GeoRobot
{
    /// <summary>
    /// 用于机器人坐标系下的节点信息的结构,显示为节点编号和三维信息
    /// </summary>
    public struct RobotGeoNode
    {
        /// <summary>
        /// Builds the placeholder node with Id -1 at the origin, which the empty pile uses for both
        /// ends.
        /// </summary>
        public RobotGeoNode(bool isEmpty)
            : this()
        {
            Id = -1;
            X = 0;
            Y = 0;
            Z = 0;
        }
        public RobotGeoNode(int id, double x, double y, double z)
            : this()
        {
            Id = id;
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        #region properties
        /// <summary>
        /// 节点编号
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// 机器人坐标系的X坐标
        /// </summary>
        public double X { get; private set; }

        /// <summary>
        /// 机器人坐标系的Y坐标
        /// </summary>
        public double Y { get; private set; }

        /// <summary>
        /// 机器人坐标系的Z坐标
        /// </summary>
        public double Z { get; private set; }
        #endregion

        public override string ToString()
        {
            return string.Format("Id:{0}, X:{1}, Y:{2}, Z:{3}", Id, X, Y, Z);
        }

        /// <summary>
        /// 逆转取负
        /// </summary>
        public void Negative()
        {
            // As this is a struct, only the variable it is called on is flipped; a copy returned
            // from a property getter is left unchanged.
            X = -X;
            Y = -Y;
            Z = -Z;
        }
    }
}
