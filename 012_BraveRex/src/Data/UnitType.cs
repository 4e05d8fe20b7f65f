/*
 * Pairs a unit name with a numeric factor, and both can be read and replaced after construction.
 */
using System.Runtime.CompilerServices;

namespace BraveRex.Data {
    public class UnitType {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UnitType(string name, double factor) {
            this.Name = name;
            Factor = factor;
        }

        private string name;

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.name = value;
            }
        }

        private double factor;

        /// <summary>
        /// A plain get and set with no change notification, so bound views do not refresh when this
        /// is set.
        /// </summary>
        public double Factor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.factor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.factor = value;
            }
        }
    }
}
