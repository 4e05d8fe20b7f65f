/*
 * Holds the loads and combinations of one design case: two lists of T loads, a list of Combination
 * objects, correlation safety factors and the live load action setting. Assigning the safety
 * factors pushes their psi0 values into each combination already held. Set the combination list
 * first, because combinations assigned afterwards keep their own factors.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EC7.Models
{
    public class DesignLoadsModel<T> where T : Load, new()
    {
        /// <summary>
        /// _LoadsCombination is reached through UserLoadsCombination, and _LC is reached through
        /// LoadsCombination.
        /// </summary>
        protected ObservableCollection<T> _LoadsCombination;
        protected ObservableCollection<T> _LC;
        protected ObservableCollection<Combination> _Combination;
        protected CorrelationSafetyFactors _SafetyCorrelationCombination;
        protected List<OnActionsGEO> _SafetyPartial;

        protected ELifeLoadsAct _LifeLoadsAct;
        public virtual ObservableCollection<T> LoadsCombination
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

        public virtual ObservableCollection<T> UserLoadsCombination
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

        public virtual CorrelationSafetyFactors SafetyCorrelationCombination
        {
            get
            {
                return _SafetyCorrelationCombination;
            }
            set
            {
                _SafetyCorrelationCombination = value;
                // When there is no combination list yet, only the factors are stored, and nothing
                // is copied later when a list is assigned.
                if (_Combination == null)
                    return;
                // inicializace kvantového zatížení uživatelské pro daný soubor
                foreach (Combination iCo in _Combination)
                {
                    // Each combination's factors are overwritten. For example, a value with PsiOS
                    // 0.5 gives every combination PsiOS 0.5. A null value with a non-null list
                    // throws here.
                    iCo.PsiOE = value.PsiOE;
                    iCo.PsiOW = value.PsiOW;
                    iCo.PsiOS = value.PsiOS;
                }
            }
        }

        public virtual ELifeLoadsAct LifeLoadsAct
        {
            get
            {
                return _LifeLoadsAct;
            }
            set
            {
                _LifeLoadsAct = value;
            }
        }

        /// <summary>
        /// In this class PreLifeLoadsAct and LifeLoadsAct share _LifeLoadsAct, so setting either
        /// one changes what both return. NatureLoadsModel gives it a field of its own.
        /// </summary>
        public virtual ELifeLoadsAct PreLifeLoadsAct
        {
            get
            {
                return _LifeLoadsAct;
            }
            set
            {
                _LifeLoadsAct = value;
            }
        }
        bool _LoadCases;
        public bool LoadCases
        {
            get
            {
                return _LoadCases;
            }
            set
            {
                _LoadCases = value;
            }
        }

        public virtual ObservableCollection<Combination> CombinationCorrelation
        {
            get
            {
                return _Combination;
            }
            set
            {
                _Combination = value;
            }
        }
    }
}
