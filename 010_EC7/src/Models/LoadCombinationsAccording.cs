/*
 * Holds three independent on/off switches, each a plain bool with a getter and a setter, and
 * nothing ties them together.
 */
using EC7;

namespace EC7.Models
{
    public class LoadCombinationsAccording
    {
        private bool active610;

        private bool active610a;

        private bool active610b;

        public bool isActive610
        {
            get
            {
                return this.active610;
            }
            set
            {
                this.active610 = value;
            }
        }

        public bool isActive610a
        {
            get
            {
                return this.active610a;
            }
            set
            {
                this.active610a = value;
            }
        }

        public bool isActive610b
        {
            get
            {
                return this.active610b;
            }
            set
            {
                this.active610b = value;
            }
        }

        /// <summary>
        /// The empty constructor leaves all three switches false, and nothing here stops none, one
        /// or all of them from being true at once.
        /// </summary>
        public LoadCombinationsAccording()
        {
        }
    }
}
