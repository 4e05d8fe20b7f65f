/*
 * Serves a WPF view of loads with tooltip texts, an image style, enum lists for combo boxes and
 * the active load and combination collections, and every setter here raises its own
 * property-change notice. The IsDesignLoads flag decides throughout whether model.DesignLoads or
 * model.NatureLoads is read or written. Setting LimiteStateNature renames the current entry
 * through MemberGenericName and switches IsQsur, while setting LifeLoadsAct recomputes the
 * combinations of the active model. NumOrdering4RepeatedIDs renumbers a load collection and swaps
 * it out and back in to force bound views to refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using EC7.Models;
using static EC7.Calculation.Calc;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class LoadsViewModel : BaseViewModel
    {
        public string IsToolTipVA
        {
            get { return toolTipVA; }
            set
            {
                toolTipVA = value;
                OnPropertyChanged("IsToolTipVA");
            }
        }

        public string IsToolTipVB
        {
            get
            {
                // The getter reloads Resources.AllVB on every read, so a value passed to the
                // setter is replaced the next time the property is read.
                toolTipVB = Resources.AllVB;
                return toolTipVB;
            }
            set
            {
                toolTipVB = value;
                OnPropertyChanged("IsToolTipVB");
            }
        }

        public string IsToolTipHxA
        {
            get { return toolTipHxA; }
            set
            {
                toolTipHxA = value;
                OnPropertyChanged("IsToolTipHxA");
            }
        }

        public string IsToolTipHxB
        {
            get { return toolTipHxB; }
            set
            {
                toolTipHxB = value;
                OnPropertyChanged("IsToolTipHxB");
            }
        }

        public string IsToolTipMyA
        {
            get { return toolTipMyA; }
            set
            {
                toolTipMyA = value;
                OnPropertyChanged("IsToolTipMyA");
            }
        }

        public string IsToolTipMyB
        {
            get { return toolTipMyB; }
            set
            {
                toolTipMyB = value;
                OnPropertyChanged("IsToolTipMyB");
            }
        }

        public string IsToolTipQsur
        {
            get { return toolTipQsur; }
            set
            {
                toolTipQsur = value;
                OnPropertyChanged("IsToolTipQsur");
            }

        }

        public int IsAnalysisImages
        {
            get { return isAnalysisImages; }
            set
            {
                isAnalysisImages = value;
                OnPropertyChanged("IsAnalysisImages");
            }
        }

        public Style IsImageStyle
        {
            // With no style set, it falls back to the application resource "NoAnalysisImageStyle";
            // FindResource throws if that key is not found, and the "as" cast gives null if the
            // resource is not a Style.
            get { return isImageStyle ?? Application.Current.FindResource("NoAnalysisImageStyle") as Style; }
            set
            {
                isImageStyle = value;
                OnPropertyChanged("IsImageStyle");
            }
        }

        public ELimiteStateNature LimiteStateNature
        {
            get { return _loadEntry.LimitStateNature; }
            set
            {
                // The new nature is stored before the name is built because MemberGenericName is
                // passed _loadEntry.LimitStateNature and picks its prefix from it.
                _loadEntry.LimitStateNature = value;
                string loadName = string.Empty;
                if (IsDesignLoads)
                {
                    loadName = MemberGenericName(_loadEntry.LimitStateNature, model.DesignLoads.UserLoadsCombination);
                    // Generates names again for as long as the candidate already matches a load
                    // name in the active design collection.
                    while (model.DesignLoads.UserLoadsCombination.Where(bufLoad => bufLoad.Name == loadName).Count() > 0)
                        loadName = MemberGenericName(_loadEntry.LimitStateNature, model.DesignLoads.UserLoadsCombination);
                }
                else
                {
                    loadName = MemberGenericName(_loadEntry.LimitStateNature, model.NatureLoads.UserLoadsCombination);
                    while (model.NatureLoads.UserLoadsCombination.Where(bufLoad => bufLoad.Name == loadName).Count() > 0)
                        loadName = MemberGenericName(_loadEntry.LimitStateNature, model.NatureLoads.UserLoadsCombination);
                }

                // Each change of nature overwrites the entry's current name with the generated
                // one, and raising "Name" makes the view show it.
                _loadEntry.Name = loadName;
                OnPropertyChanged("Name");

                // Snow and wind loads turn IsQsur off; every other nature turns it on.
                if (value == ELimiteStateNature.SnowLoads || value == ELimiteStateNature.WindLoads)
                    IsQsur = false;
                else
                    IsQsur = true;

                OnPropertyChanged("LimiteStateNature");
            }
        }
        /// <summary>
        /// Builds a prefix for the nature plus a counter that starts at 1 and grows until no load
        /// in LoadCollect has that name; for example, with "Gne1" and "Gne2" present, SnowLoads
        /// gives "Gne3". With IsDuplicated true, it returns nameDuplicated at once without checking
        /// the collection, so it can return null.
        /// </summary>
        string MemberGenericName(ELimiteStateNature _limiteStateNature, ObservableCollection<Load> LoadCollect, bool IsDuplicated = false, string nameDuplicated = null)
        {
            string bufnamegen = string.Empty;
            int inumb = 1;
            bool isCycle = true;

            // The lambda captures the variable bufnamegen rather than its value, so each check
            // inside the loop sees the name built in that pass.
            Func<Load, bool> predicateBuf = bufLoad => bufLoad.Name == bufnamegen;

            while (isCycle)
            {
                if (IsDuplicated)// duplicated
                {
                    bufnamegen = nameDuplicated;
                    return bufnamegen;
                }

                switch (_limiteStateNature)
                {
                    case ELimiteStateNature.ULS://
                        bufnamegen = Resources.ULS + inumb.ToString();
                        break;

                    case ELimiteStateNature.SLS://
                        bufnamegen = Resources.SLS + inumb.ToString();
                        break;

                    case ELimiteStateNature.DeadLoads:
                        bufnamegen = "Goβ" + inumb.ToString();
                        break;

                    case ELimiteStateNature.LifeLoads:
                        bufnamegen = "Gco" + inumb.ToString();
                        break;

                    case ELimiteStateNature.SnowLoads:
                        bufnamegen = "Gne" + inumb.ToString();
                        break;

                    case ELimiteStateNature.WindLoads:
                        bufnamegen = "Gwi" + inumb.ToString();
                        break;
                    // Natures not listed above get the ULS prefix.
                    default:
                        bufnamegen = Resources.ULS + inumb.ToString();
                        break;
                }

                //check 4 repeating of the LimiteState  
                if (LoadCollect.Where(predicateBuf).Count() == 0)
                    isCycle = false;
                else
                    inumb++;
            }

            return bufnamegen;
        }

        /// <summary>
        /// Sets each load's Num to its 1-based position, so a list of three loads becomes 1, 2, 3
        /// whatever numbers they held before.
        /// </summary>
        void NumOrdering4RepeatedIDs(DesignLoadsModel<Load> _oc)
        {
            for (int i = 0; i < _oc.UserLoadsCombination.Count; i++)
            {
                _oc.UserLoadsCombination[i].Num = i + 1;
            }

            //force refreshing of the Calc Controller - INotifyCollectionChanged::Listen does not work!
            ObservableCollection<Load> bufOCLoads = _oc.UserLoadsCombination;
            // Assigning an empty collection and raising "LoadList", then assigning the original
            // back and raising it again, makes bindings let go of the list and read it anew.
            _oc.UserLoadsCombination = new ObservableCollection<Load>();
            OnPropertyChanged("LoadList");
            _oc.UserLoadsCombination = bufOCLoads;
            OnPropertyChanged("LoadList");
        }

        public ELifeLoadsAct LifeLoadsAct
        {
            get
            {
                if (IsDesignLoads)
                    return model.DesignLoads.LifeLoadsAct;
                else
                    return model.NatureLoads.LifeLoadsAct;
            }
            set
            {
                // The value goes to the active model only, and then that model's LoadsCombination
                // is recomputed from _workModel and model.DesignCasesLoads.
                if (!IsDesignLoads)
                    model.NatureLoads.LifeLoadsAct = value;
                else
                    model.DesignLoads.LifeLoadsAct = value;

                if (IsDesignLoads)
                    model.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
                else
                    model.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);

                // "CombinationList" is raised so the view reads the recomputed combinations.
                OnPropertyChanged("CombinationList");
                OnPropertyChanged("LifeLoadsAct");
            }
        }

        /// <summary>
        /// ComboList for ELimiteStateNature Enum 4 ComboBox
        /// </summary>
        public Dictionary<ELimiteStateNature, string> ComboListEnum
        {
            // The names come from _loadEntry, so the combo box shows whatever the current load
            // entry carries.
            get { return _loadEntry.LimitStateNatureNames; }
            set
            {
                _loadEntry.LimitStateNatureNames = value;
                OnPropertyChanged("ComboListEnum");
            }
        }

        /// <summary>
        /// ComboList 4 LifeLoadsAct Enum 4 ComboBox
        /// </summary>
        public Dictionary<ELifeLoadsAct, string> ComboListLifeLoadsActEnum
        {
            // As with ComboListEnum, this list is stored on _loadEntry, and the setter replaces
            // the entry's own dictionary.
            get { return _loadEntry.LifeLoadsActNames; }
            set
            {
                _loadEntry.LifeLoadsActNames = value;
                OnPropertyChanged("ComboListLifeLoadsActEnum");
            }
        }

        /// <summary>
        /// The getter always returns the active model's collection and overwrites _LoadList, so a
        /// value given to the setter only lasts until the next read.
        /// </summary>
        public ObservableCollection<Load> LoadList
        {
            get
            {
                if (IsDesignLoads)
                    _LoadList = model.DesignLoads.UserLoadsCombination;
                else
                    _LoadList = model.NatureLoads.UserLoadsCombination;

                return _LoadList;
            }
            set
            {
                _LoadList = value;

                OnPropertyChanged("LoadList");
            }
        }

        public ObservableCollection<Combination> CombinationList
        {
            get
            {
                // In design mode, the active model's CombinationCorrelation is returned unchanged.
                if (IsDesignLoads)
                {
                    _LoadCombinationList = model.DesignLoads.CombinationCorrelation;
                }
                else
                {
                    // In nature mode, every read also assigns PsiOE, PsiOW and PsiOS, taking them
                    // from the first combination when the list has items and otherwise from
                    // defaults.
                    _LoadCombinationList = model.NatureLoads.CombinationCorrelation;
                    PsiOE = _LoadCombinationList.Count > 0 ? _LoadCombinationList[0].PsiOE : 0.71;
                    PsiOW = _LoadCombinationList.Count > 0 ? _LoadCombinationList[0].PsiOW : 0.6;
                    // The nested conditional gives the first combination's PsiOS when the list is
                    // not empty; otherwise it picks by foundation h, so h = 0.4 gives 0.5 and h =
                    // 0.8 gives 0.7.
                    PsiOS = _LoadCombinationList.Count > 0 ? _LoadCombinationList[0].PsiOS : _workModel.FoundationModel.h <= 0.5 ? 0.5 : 0.7;
                }
                return _LoadCombinationList;
            }
            set
            {
                // A value set here holds only until the next read, because the getter replaces
                // _LoadCombinationList with the active model's collection.
                _LoadCombinationList = value;
                OnPropertyChanged("CombinationList");
            }
        }
    }
}
