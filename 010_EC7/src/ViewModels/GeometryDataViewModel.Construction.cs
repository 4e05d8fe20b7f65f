/*
 * Builds the geometry input page from the project's main model. The constructor hides the sections
 * and clears old errors. While loading is flagged, it copies the foundation model's values into
 * backing fields and announces them, then registers one check per row of text numbers. Each check
 * goes through CheckRule, which passes the foundation model, the rule's control key and the typed
 * value to CheckGeometryRule and returns its text. geometryModel has to be assigned before
 * UpdateDimensions or any check runs, because both read it.
 */
using System;
using System.Windows;
using BraveRex.Data;
using BraveRex.ViewModels;
using EC7.Models;
using EC7.Validations;

namespace EC7.ViewModels
{
    public partial class GeometryDataViewModel : ValidatingViewModel
    {
        /// <summary>
        /// Reads the foundation geometry from the project models and sets up the input checks.
        /// </summary>
        public GeometryDataViewModel(MainModel model, Action dlgMaterial)
        {
            Main = model;
            // Initialize only forwards to OnRegisterValidationRules, so the rules it registers
            // exist before the errors are cleared below.
            Initialize();
            // Beta checks are skipped from here on, and nothing in this constructor turns them
            // back on.
            IgnoreBetaValidations = true;

            // The backing fields are set directly, so all seven sections start hidden without
            // raising a change notice for each one.
            sectionVisibility1 = Visibility.Hidden;
            sectionVisibility2 = Visibility.Hidden;
            sectionVisibility3 = Visibility.Hidden;
            sectionVisibility4 = Visibility.Hidden;
            sectionVisibility5 = Visibility.Hidden;
            sectionVisibility6 = Visibility.Hidden;
            sectionVisibility7 = Visibility.Hidden;

            // Old errors are dropped for every public property before any value is loaded, so a
            // fresh page starts with no errors showing.
            ClearValidationRules();
            // Loading stays flagged from here until every notice below has been raised.
            SetGeometryLoading(true);

            // UpdateDimensions and CheckRule both read geometryModel, so it must be assigned
            // before either of them runs.
            geometryModel = model.FoundationModel;
            generalModel = model.GeneralModel;
            reinforcementParamModel = model.ReinforcementParamModel;
            // The callback may be null, because OpenEditMaterialDataBase invokes it through a null
            // check.
            changedCallback = dlgMaterial;
            designOptimization = model.DesignParamModel.Optimization;

            var gm = geometryModel;
            // A pile cap always starts on PadOne, whatever selection the model stored, and every
            // other kind takes the stored selection.
            if (gm.eFoundationType == EFoundationType.PileCap)
                selectionType = SelectionTypes.PadOne;
            else
                selectionType = gm.SelectionType;

            this.ConcreteMaterial = gm.ConcreteMaterial;

            // Filling the backing fields instead of the properties raises no notices and runs no
            // checks while the page is loading.
            _eFoundationType = gm.eFoundationType;
            _Shape = gm.Shape;
            _L3 = gm.L3;
            _aDX = gm.aDX;
            _aDY = gm.aDY;
            _DiametreFoot = gm.DiametreFoot;
            // _ex1, _h, _L2, _Lp and _isFixBu are copied again by UpdateDimensions, which reads
            // the same model values, so both copies agree.
            _ex1 = gm.ex1;
            _UnSurDiametreFoot = gm.UnSurDiametreFoot;
            _elongation = gm.elongation;
            _h = gm.h;
            _H1 = gm.H1;
            _H2 = gm.H2;
            _H3 = gm.H3;
            _H4 = gm.H4;
            _L4 = gm.L4;
            _LP = gm.LP;
            _L2 = gm.L2;
            _GCj1 = gm.GCj1;
            _GCj2 = gm.GCj2;
            _VerConstruc = gm.VerConstruc;
            _HoriConstru = gm.HoriConstru;
            _Lp = gm.Lp;
            _Vmax = gm.Vmax;
            _Hmax = gm.Hmax;
            _Kinclin = gm.Kinclin;
            _ConingFactor = gm.ConingFactor;
            _ExcentricityNoted = gm.ExcentricityNoted;
            _Kc = gm.Kc;
            _RatioKc = gm.RatioKc;
            _isFixBu = gm.isFixBu;
            _Area = gm.Area;
            _FoundationArea = gm.FoundationArea;
            _Spacingmax = gm.Spacingmax;
            _ThicknessCover = gm.ThicknessCover;

            // Passing true announces every property once the dimensions are in.
            UpdateDimensions(true);

            // Each call looks up a property name by its number and raises a change notice for it,
            // and UpdateProperty does no more than forward that notice.
            RaisePropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(52516));
            UpdateProperty(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(52564));
            UpdateProperty(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(52602));
            RaisePropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(52636));
            UpdateProperty(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(52674));
            UpdateProperty(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(52708));
            UpdateProperty(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(52730));
            UpdateProperty(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(52766));
            UpdateProperty(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(52800));

            // Loading is lowered before the rules are created, so checks made from now on are not
            // treated as part of the build.
            SetGeometryLoading(false);

            // property name / error message pairs of the input checks
            int[,] ruleTexts =
            {
                { 52824, 52844 }, { 52850, 52870 }, { 52876, 52896 }, { 52904, 52924 },
                { 52932, 52952 }, { 52960, 52980 }, { 52990, 53010 }, { 53020, 53040 },
                { 53048, 53068 }, { 53076, 53096 }, { 53104, 53124 }, { 53132, 53152 },
                { 53160, 53180 }, { 53188, 53208 }, { 53216, 53236 }, { 53244, 53264 },
                { 53270, 53290 }, { 53300, 53320 }, { 53328, 53348 }, { 53356, 53376 },
                { 53384, 53404 }, { 53412, 53432 }, { 53440, 53462 }, { 53468, 53490 },
                { 53498, 53520 }, { 53528, 53550 }
            };

            // With 26 rows this creates 26 rules. Column 0 of each row gives the property and
            // column 1 its message, and every rule shares CheckRule.
            for (int i = 0; i < ruleTexts.GetLength(0); i++)
            {
                // CheckRule is handed over as the function that takes the rule and the entered
                // value and returns the error text for it.
                ActionRule.CreateRule(
                    OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(ruleTexts[i, 0]),
                    OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(ruleTexts[i, 1]),
                    new Func<ActionRule, double, string>(CheckRule));
            }
        }

        // Values of the other footing kinds the geometry model carries; this page only keeps them.
        private EFoundationType _eFoundationType;
        private EC7.ViewerModels.ElementShape _Shape;
        private double _L3, _aDX, _aDY, _DiametreFoot, _UnSurDiametreFoot, _elongation, _H1, _H2, _H3, _H4, _L4, _LP, _GCj1, _GCj2,
            _VerConstruc, _HoriConstru, _Vmax, _Hmax, _Kinclin, _ConingFactor, _ExcentricityNoted, _Kc, _RatioKc, _Area, _FoundationArea,
            _Spacingmax, _ThicknessCover;

        /// <summary>
        /// The property is get-only, so the main model can be assigned only in the constructor.
        /// </summary>
        private MainModel Main { get; }

        /// <summary>
        /// Set while the page is built from the project, so the beta checks are not run then.
        /// </summary>
        public bool IgnoreBetaValidations { get; set; }

        private DesignReinforcementParameters ReinforecementParameters
        {
            // GetReinforcementParameters is called again on every read, so no result is kept here
            // between reads.
            get { return (DesignReinforcementParameters)GetReinforcementParameters(reinforcementParamModel); }
        }

        private void Initialize()
        {
            OnRegisterValidationRules();
        }

        /// <summary>
        /// Drops the errors every input of the page holds.
        /// </summary>
        private void ClearValidationRules()
        {
            // GetType returns the runtime type, so public properties inherited from the base view
            // model are cleared too.
            foreach (var property in GetType().GetProperties())
                ClearErrors(property.Name);
        }

        /// <summary>
        /// UpdateProperty and OnPropertyChanged both forward the name unchanged, so they behave the
        /// same.
        /// </summary>
        private void UpdateProperty(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }

        private void OnPropertyChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }

        private string CheckRule(ActionRule rule, double value)
        {
            // The rule's control key decides which dimension CheckGeometryRule checks against the
            // foundation model; the text it returns is cast to a string.
            return (string)CheckGeometryRule(geometryModel, (string)GetControlKey(rule), value);
        }

        /// <summary>
        /// Copies the dimensions and their fixed states from the geometry model into the page;
        /// with notify, the bound fields are told to read them again.
        /// </summary>
        private void UpdateDimensions(bool notify)
        {
            // Every value here is read from the same geometryModel that was assigned in the
            // constructor.
            var gm = geometryModel;
            _B = gm.B; _B1 = gm.B1; _b1 = gm.b1; _B2 = gm.B2; _b2 = gm.b2;
            _e2 = gm.e2; _ex1 = gm.ex1; _ex2 = gm.ex2; _ey = gm.ey; _L = gm.L;
            _L1 = gm.L1; _l1 = gm.l1; _L2 = gm.L2; _l2 = gm.l2; _h = gm.h;
            _h1 = gm.h1; _h2 = gm.h2; _R = gm.R; _r1 = gm.r1; _De = gm.De;
            _Bu = gm.Bu; _Bb = gm.Bb; _Ll = gm.Ll; _Lp = gm.Lp;
            _isCircCol = gm.isCircCol; _isFixDe = gm.isFixDe; _isFixR = gm.isFixR; _isFixh = gm.isFixh;
            _isFixBu = gm.isFixBu; _isFixB = gm.isFixB; _isFixL = gm.isFixL;
            _isFixBb = gm.isFixBb; _isFixLl = gm.isFixLl; _isFixLp = gm.isFixLp; _isEnable_h = gm.isEnable_h;
            // An empty name is the INotifyPropertyChanged signal that all properties changed, so
            // bindings read every value again.
            if (notify)
                RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Hands on to the main window's concrete catalogue (the callback opens the materials
        /// dialog), then announces the list so the page reads the materials again.
        /// </summary>
        private void OpenEditMaterialDataBase()
        {
            // The list is announced only after the callback returns, and with no callback only the
            // announcement is raised.
            changedCallback?.Invoke();
            RaisePropertyChanged("ConcreteMaterials");
        }
    }
}
