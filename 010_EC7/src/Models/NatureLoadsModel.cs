/*
 * Specialises DesignLoadsModel for Load items and remembers the previous live load action. The
 * list properties behave as in the base class, but setting LifeLoadsAct first copies the old value
 * aside.
 */
using System.Collections.ObjectModel;

namespace EC7.Models
{
    public class NatureLoadsModel<T> : DesignLoadsModel<Load>
    {
        protected ELifeLoadsAct _PreLifeLoadsAct;
        public override ObservableCollection<Load> LoadsCombination
        {
            get
            {
                return _LC;
            }

            set
            {
                _LC = value;
            }
        }

        public override ObservableCollection<Load> UserLoadsCombination
        {
            get
            {
                return _LoadsCombination;
            }

            set
            {
                _LoadsCombination = value;
            }
        }

        public override ELifeLoadsAct LifeLoadsAct
        {
            get
            {
                return _LifeLoadsAct;
            }
            set
            {
                // Saving the old value before overwriting is what makes PreLifeLoadsAct the prior
                // value. Setting A then B leaves LifeLoadsAct at B and PreLifeLoadsAct at A, and
                // setting B again makes both B.
                _PreLifeLoadsAct = _LifeLoadsAct;
                _LifeLoadsAct = value;
            }
        }

        public override ELifeLoadsAct PreLifeLoadsAct
        {
            get
            {
                return _PreLifeLoadsAct;
            }
            set
            {
                _PreLifeLoadsAct = value;
            }
        }
    }
}
