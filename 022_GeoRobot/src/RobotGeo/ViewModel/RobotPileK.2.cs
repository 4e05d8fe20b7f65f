/*
 * Carries eight on/off pile options: five stiffness switches plus pull-out, apply-to-all and X/Y
 * swap flags. It converts them to and from an eight-element bool array whose index order is fixed
 * by the property and the method below, and the constructor takes its arguments in that same array
 * order.
 */
using System.Linq;

namespace RobotGeo.ViewModel
{
    public struct RobotPileK
    {
        /// <summary>
        /// 軸剛性の有無
        /// </summary>
        public bool kx;
        /// <summary>
        /// ねじり剛性の有無
        /// </summary>
        public bool kt;
        /// <summary>
        /// 支持力による互いに対方向の力モーメント反力の有無
        /// </summary>
        public bool kp;
        /// <summary>
        /// 横方向の剛性の有無
        /// </summary>
        public bool kb;

        /// <summary>
        /// 回転拘束の剛性の有無
        /// </summary>
        public bool kr;

        /// <summary>
        /// 引き抜くことができるかできないか
        /// </summary>
        public bool isPullPileEnabled;


        /// <summary>
        /// 杭作成パレートの☑全てに杭のデータを割り当てる
        /// </summary>
        public bool isSetAllPileData;

        /// <summary>
        /// X方向とY方向を入れ替える
        /// </summary>
        public bool ReplaceDirXonY;

        /// <summary>
        /// Builds a new array on each read, so changing the returned array leaves the struct
        /// untouched. Indices 0 to 4 hold kx, kt, kp, kb and kr. Index 5 holds isSetAllPileData and
        /// index 6 holds isPullPileEnabled, the reverse of their declaration order.
        /// </summary>
        public bool[] ConvertToBoolTable
        {
            get {

                bool[] _robotPileKAsBoolTable = new bool[8];

                _robotPileKAsBoolTable[0] = kx;
                _robotPileKAsBoolTable[1] = kt;
                _robotPileKAsBoolTable[2] = kp;
                _robotPileKAsBoolTable[3] = kb;

                _robotPileKAsBoolTable[4] = kr;

                _robotPileKAsBoolTable[5] = isSetAllPileData;

                _robotPileKAsBoolTable[6] = isPullPileEnabled;

                _robotPileKAsBoolTable[7] = ReplaceDirXonY;

                return _robotPileKAsBoolTable;
            }
        }

        /// <summary>
        /// Overwrites all eight fields and returns true only for a non-null array of exactly eight
        /// entries; otherwise the struct is unchanged and false is returned. As a struct method it
        /// changes only the instance it is called on, so calling it on a copy, such as a value read
        /// from a property, updates just that copy.
        /// </summary>
        public bool ConvertFromBoolTable(bool[] _robotPileKAsBoolTable)
        {
            if(_robotPileKAsBoolTable != null)
            {
                // An array of seven or nine entries is rejected whole rather than partly applied.
                if(_robotPileKAsBoolTable.Count() == 8)
                {
                    kx = _robotPileKAsBoolTable[0];
                    kt = _robotPileKAsBoolTable[1];
                    kp = _robotPileKAsBoolTable[2];
                    kb = _robotPileKAsBoolTable[3];

                    kr = _robotPileKAsBoolTable[4];

                    isSetAllPileData = _robotPileKAsBoolTable[5];

                    isPullPileEnabled = _robotPileKAsBoolTable[6];

                    ReplaceDirXonY = _robotPileKAsBoolTable[7];

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Arguments follow the array order, with isSetAllPileData before isPullPileEnabled, so
        /// passing them in field declaration order would swap those two flags.
        /// </summary>
        public RobotPileK(bool kx, bool kt, bool kp, bool kb, bool kr, bool isSetAllPileData, bool isPullPileEnabled, bool ReplaceDirXonY)
        {
            this.kx = kx;
            this.kt = kt;
            this.kp = kp;
            this.kb = kb;

            this.kr = kr;

            this.isSetAllPileData = isSetAllPileData;

            this.isPullPileEnabled = isPullPileEnabled;

            this.ReplaceDirXonY = ReplaceDirXonY;
        }
    }
}
