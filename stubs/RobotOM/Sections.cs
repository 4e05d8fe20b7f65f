// Stand-in for the Robot structural-analysis host (RobotOM COM interface): bar section label data
// held in memory, no COM.
using System.Collections.Generic;

namespace RobotOM
{
    /// <summary>
    /// Section shapes by the codes the callers switch on.
    /// </summary>
    public enum IRobotBarSectionShapeType
    {
        I_BSST_UNKNOWN = 0,
        I_BSST_CONCRETE_RECTANGLE = -108,
        I_BSST_CONCRETE_CIRCLE = -103,
        I_BSST_TUBE = 36,
        I_BSST_RECTANGLE = 41,
        I_BSST_USER_BOX = 92,
        I_BSST_USER_TUBE = 93,
        I_BSST_USER_RECTANGLE = 100,
        I_BSST_USER_BOX_2 = 101,
    }

    public enum IRobotBarSectionDataValue
    {
        I_BSDV_AX,
        I_BSDV_IY,
        I_BSDV_IZ,
        I_BSDV_D,
        I_BSDV_TW,
        I_BSDV_BF,
    }

    public enum IRobotBarSectionNonstdDataValue
    {
        I_BSNDV_BOX_H,
        I_BSNDV_BOX_B,
    }

    public enum IRobotBarSectionConcreteDataValue
    {
        I_BSCDV_COL_B,
        I_BSCDV_COL_H,
        I_BSCDV_COL_DE,
    }

    /// <summary>
    /// Values of a section label: standard values, concrete values and the non-standard parts
    /// (numbered from 1). A value never set reads 0.
    /// </summary>
    public class RobotBarSectionData
    {
        private readonly Dictionary<IRobotBarSectionDataValue, double> values = new Dictionary<IRobotBarSectionDataValue, double>();
        private readonly List<RobotBarSectionNonstdData> nonstd = new List<RobotBarSectionNonstdData>();
        private readonly RobotBarSectionConcreteData concrete = new RobotBarSectionConcreteData();

        public IRobotBarSectionShapeType ShapeType { get; set; }
        public RobotBarSectionConcreteData Concrete { get { return concrete; } }
        public int NonstdCount { get { return nonstd.Count; } }

        public double GetValue(IRobotBarSectionDataValue kind)
        {
            double value;
            return values.TryGetValue(kind, out value) ? value : 0;
        }

        public void SetValue(IRobotBarSectionDataValue kind, double value)
        {
            values[kind] = value;
        }

        public RobotBarSectionNonstdData GetNonstd(int number)
        {
            return number >= 1 && number <= nonstd.Count ? nonstd[number - 1] : null;
        }

        public void CreateNonstd()
        {
            nonstd.Add(new RobotBarSectionNonstdData());
        }
    }

    public class RobotBarSectionNonstdData
    {
        private readonly Dictionary<IRobotBarSectionNonstdDataValue, double> values = new Dictionary<IRobotBarSectionNonstdDataValue, double>();

        public double GetValue(IRobotBarSectionNonstdDataValue kind)
        {
            double value;
            return values.TryGetValue(kind, out value) ? value : 0;
        }

        public void SetValue(IRobotBarSectionNonstdDataValue kind, double value)
        {
            values[kind] = value;
        }
    }

    public class RobotBarSectionConcreteData
    {
        private readonly Dictionary<IRobotBarSectionConcreteDataValue, double> values = new Dictionary<IRobotBarSectionConcreteDataValue, double>();

        public double GetValue(IRobotBarSectionConcreteDataValue kind)
        {
            double value;
            return values.TryGetValue(kind, out value) ? value : 0;
        }

        public void SetValue(IRobotBarSectionConcreteDataValue kind, double value)
        {
            values[kind] = value;
        }
    }
}
