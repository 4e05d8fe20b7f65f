/*
 * A collection of BarThickness that only passes its useClone and maxInsertions arguments on to
 * MultiSelectableCollection. The parameterless form keeps the defaults of the base class.
 */
using System;
using BraveRex.Data;

namespace EC2.Data
{
    [Serializable]
    public class BarThicknessList : MultiSelectableCollection<BarThickness>
    {
        public BarThicknessList()
        {
        }
        public BarThicknessList(bool useClone)
            :
            base(useClone)
        { }

        public BarThicknessList(int maxInsertions)
            :
            base(maxInsertions)
        { }
        public BarThicknessList(bool useClone, int maxInsertions)
            :
            base(useClone, maxInsertions)
        { }
    }
}
