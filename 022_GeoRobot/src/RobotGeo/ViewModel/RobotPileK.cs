/*
 * Stores eight pile options in a value type and converts them to and from an eight-element bool
 * array, so the flags can be passed around as a plain table. The index order is fixed: the five k
 * flags take indexes 0 to 4, then isSetAllPileData, isPullPileEnabled and ReplaceDirXonY take
 * indexes 5 to 7.
 */
using System;
using System.Linq;

namespace RobotGeo.ViewModel
{
    public struct RobotPileK
    {
        public bool kx;
        public bool kt;
        public bool kp;
        public bool kb;
        public bool kr;
        public bool isPullPileEnabled;
        public bool isSetAllPileData;
        public bool ReplaceDirXonY;

        public RobotPileK(bool kx, bool kt, bool kp, bool kb, bool kr,
            bool isSetAllPileData, bool isPullPileEnabled, bool ReplaceDirXonY)
        {
            this.kx = kx;
            this.kt = kt;
            this.kp = kp;
            this.kb = kb;
            this.kr = kr;
            this.isPullPileEnabled = isPullPileEnabled;
            this.isSetAllPileData = isSetAllPileData;
            this.ReplaceDirXonY = ReplaceDirXonY;
        }

        public bool[] ConvertToBoolTable
        {
            get
            {
                // Builds a new array on every read, so changing the returned array does not change
                // the struct.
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
        /// Copies an array laid out as ConvertToBoolTable produces it back into the fields. For
        /// example, {true,false,false,false,false,true,false,false} sets kx and isSetAllPileData
        /// and clears the other flags. Because RobotPileK is a struct, calling this on a copy
        /// updates only that copy.
        /// </summary>
        public bool ConvertFromBoolTable(bool[] _robotPileKAsBoolTable)
        {
            // A null array, or one whose length is not eight, returns false and leaves every field
            // unchanged.
            if (_robotPileKAsBoolTable == null) return false;
            if (_robotPileKAsBoolTable.Count() != 8) return false;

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
}
