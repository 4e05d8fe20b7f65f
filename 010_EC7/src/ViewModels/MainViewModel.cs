/*
 * Drives the main window of a foundation design tool: it owns the shared MainModel, swaps the page
 * shown in CurrentView whenever the side control reports a selection, and routes project commands
 * to the serializer. Each page view model is built fresh on selection and receives the model plus
 * callbacks into this class for calculation issues and material dialogs. Choosing a foundation
 * type rebuilds the default pile layout and may clear and recompute load combinations. Design
 * settings from the dialog or from a national annex change are copied into
 * model.DesignSettingModel and trigger the same recomputation. After a new, open or platform load,
 * the approach list is trimmed and the last selected page is rebuilt so it reads the loaded data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using EC7.Models;
using EC7.Data;
using EC7.Commands;
using BraveRex.Platform;
using BraveRex.Dialogs;
using static EC7.Calculation.Calc;
using static BraveRex.Data.Material;
using BraveRex.Database;
using BraveRex.Controls.Dialogs.Model;
using WorkModel = EC7.Models.WorkModel;


namespace EC7.ViewModels
{
    // класс для работы с ViewModel page
    public class MainViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Page view model bound to the content area; it is only replaced through the CurrentView
        /// setter, which announces each replacement.
        /// </summary>
        private object currentView;
        private SideControlViewModel sideControlViewModel;
        private Settings settings;
        /// <summary>
        /// Shared data for every page; page view models are given this same instance, so their
        /// edits are seen here when loads or design settings are recomputed.
        /// </summary>
        public Models.MainModel model;
        private Models.GeometryModel currentGeometryModel;
        /// <summary>
        /// Serializer holding the current project data; New, Open, Save and the platform methods
        /// delegate to it, and calculation issues are added to or updated in its Data.
        /// </summary>
        private BraveRex.Serialize.ProjectSerializer<ProjectData, GeneralData, ElementData, IssueData> project;
        /// <summary>
        /// Last page chosen in ViewSelected; New, Open, OpenPlatform and SetDesignSettings pass it
        /// back to ViewSelected to rebuild that page against fresh data.
        /// </summary>
        private SelectionView selectionType;
        /// <summary>
        /// Commands are created on first access to DesignSettings or DefaultSettings and cached
        /// here, so bindings always get the same instance.
        /// </summary>
        private DelegateCommand designSettings;
        private DelegateCommand defaultSettings;

        #endregion

        #region Events

        public delegate void UnitSettingsChanged(EC7.ViewModels.MainViewModel model);
        
        public delegate void ChangedViewEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised by SelectViewModel_DesignApproachChanged right after it has switched CurrentView
        /// to a new geometry page, so listeners can react to the switch.
        /// </summary>
        public event ChangedViewEventHandler ChangedToGeometryView;

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor opens on the selection page; the project it is given is read afterwards.
        /// </summary>
        public MainViewModel(BraveRex.Serialize.ProjectSerializer<ProjectData, GeneralData, ElementData, IssueData> project)
        {
            this.project = project;
            // Settings are keyed by the EC7 assembly name taken from the workspace.
            this.settings = new Settings(BraveRex.Workspace.EC7AssemblyName);

            
            // Subscribes to a static event, so UnitSettings keeps a reference to this instance for
            // as long as the subscription lasts.
            UnitSettings.OnUnitsSettingsChanged += new UnitSettings.UnitsSettingsChangedEventHandler(unSettings_OnUnitsSettingsChanged_1);

            // The model must exist before the next two lines, because the side control callback
            // and the selection page both read it.
            this.model = new EC7.Models.MainModel();

            // ViewSelected is handed over as the callback, so clicks on the side control drive
            // every page switch.
            SideControlViewModel = new SideControlViewModel(ViewSelected);

            // The starting page is the selection page, wired to the same handler and foundation
            // model that ViewSelected uses for SelectionView.Selection.
            CurrentView = new SelectViewModel(SelectViewModel_DesignApproachChanged, model.ElementModel.FoundationModel);
        }
        /// <summary>
        /// Trims the approach list to its last two entries by removing from the front. The current
        /// index is then kept within 0..1 so it stays valid for the shortened list. A read project
        /// has the dialog model's own two before the file's two, so this runs on every project read.
        /// </summary>
        internal static void PrepareDatabase(DesignSettingsDialogModel designSettingsDialogModel)
        {
            // The annex is refreshed from the running culture setting before trimming, so an
            // opened file takes the program's current annex.
            designSettingsDialogModel.Annex = BraveRex.Culture.CurrentNationalAnnex;

            // Example: with four approaches the loop removes index 0 twice and keeps the former
            // entries 2 and 3; lists of zero, one or two entries are left alone.
            if (designSettingsDialogModel.ApproachList.Count > 2)
            {
                while (designSettingsDialogModel.ApproachList.Count != 2)
                {
                    designSettingsDialogModel.ApproachList.RemoveAt(0);
                }
            }

            // An index of 2 or more falls back to 0 rather than to 1; a negative index is not
            // touched.
            if (designSettingsDialogModel.CurrentApproachIdx > 1)
            {
                designSettingsDialogModel.CurrentApproachIdx = 0;
            }
        }
        #endregion
        #region  Methods

        /// <summary>
        /// Runs on a national annex switch. Reinforcement data is told about the new culture first.
        /// Then the approach type, its partial factors and the derived design settings are reset,
        /// but only while the approach at index 0 is current, so an approach at index 1 keeps its
        /// values.
        /// </summary>
        public void NationalAnnexChanging(CultureInfo PreviousCulture, CultureInfo NextCulture)
        {
            model.ReinforcementParamModel.ReinforcementParameters.Data.OnNationalAnnexChanged(null, NextCulture);

            DesignSettingsDialogModel designSettingsDialogModel = model.GeneralModel.DesignSettingsDialogModel;
            // A current index other than 0 stops here, after the reinforcement data has already
            // been updated.
            if (designSettingsDialogModel.CurrentApproachIdx != 0)
            {
                return;
            }

            designSettingsDialogModel.Annex = NextCulture;

            // Culture names from the catalog are mapped to positions 0 to 6; only the position
            // drives the approach chosen below.
            Dictionary<string, int> nationalAnnexes = new Dictionary<string, int>(7)
                {
                    { Catalog.GetString(58500), 0 },
                    { Catalog.GetString(58514), 1 },
                    { Catalog.GetString(58528), 2 },
                    { Catalog.GetString(58542), 3 },
                    { Catalog.GetString(58556), 4 },
                    { Catalog.GetString(58570), 5 },
                    { Catalog.GetString(58584), 6 }
                };
            string nationalAnnex = NextCulture.Name;
            int nationalAnnexIndex;
            // A culture name missing from the table yields -1, which the switch treats like any
            // unlisted position.
            if (nationalAnnex == null || !nationalAnnexes.TryGetValue(nationalAnnex, out nationalAnnexIndex))
            {
                nationalAnnexIndex = -1;
            }

            // Positions 1 and 2 select DA2, positions 4 and 5 select DA3, and 0, 3, 6 and -1 all
            // fall to DA1; for example, position 4 gives DA3.
            switch (nationalAnnexIndex)
            {
                case 1:
                case 2:
                    designSettingsDialogModel.CurrentApproach.DesignApproach = BraveRex.Controls.Dialogs.Model.DesignApproach.DA2;
                    break;
                case 4:
                case 5:
                    designSettingsDialogModel.CurrentApproach.DesignApproach = BraveRex.Controls.Dialogs.Model.DesignApproach.DA3;
                    break;
                default:
                    designSettingsDialogModel.CurrentApproach.DesignApproach = BraveRex.Controls.Dialogs.Model.DesignApproach.DA1;
                    break;
            }

            // Factor overrides are applied after the approach type is set, and SetDesignSettings
            // runs last, so the copied settings include both.
            ApproachList_ApproachListChanged(designSettingsDialogModel.CurrentApproach, NextCulture.Name);

            SetDesignSettings(designSettingsDialogModel);
        }

        /// <summary>
        /// Overwrites selected partial factors of an approach for three positions of a second
        /// catalog table. An unknown culture name, or position 0, 1 or 2, leaves every factor as it
        /// was.
        /// </summary>
        private void ApproachList_ApproachListChanged(BraveRex.Controls.Dialogs.Model.Approach CurrentApproach, string nationalAnnex)
        {
            if (nationalAnnex == null)
            {
                return;
            }

            Dictionary<string, int> nationalAnnexes = new Dictionary<string, int>(6)
                {
                    { Catalog.GetString(58598), 0 },
                    { Catalog.GetString(58612), 1 },
                    { Catalog.GetString(58626), 2 },
                    { Catalog.GetString(58640), 3 },
                    { Catalog.GetString(58654), 4 },
                    { Catalog.GetString(58668), 5 }
                };
            int nationalAnnexEd;
            if (!nationalAnnexes.TryGetValue(nationalAnnex, out nationalAnnexEd))
            {
                return;
            }

            // Each case writes only the factors it lists and keeps the others, so the result
            // depends on what the approach held before; position 3 sets YfM1 to 1.2 and YcM2,
            // YcuM2 and YyM2 to 1.6, 1.4 and 1.4.
            switch (nationalAnnexEd)
            {
                case 3:
                    CurrentApproach.YfM1 = 1.2;
                    CurrentApproach.YcM2 = 1.6;
                    CurrentApproach.YcuM2 = 1.4;
                    CurrentApproach.YyM2 = 1.4;
                    break;
                // Position 4 touches YGposA1, YQnegA2, YcuM2, YyM2 and the two R2 factors, for
                // example YRvR2 = 1.55.
                case 4:
                    CurrentApproach.YGposA1 = 0.9;
                    CurrentApproach.YQnegA2 = 1.0;
                    CurrentApproach.YcuM2 = 1.5;
                    CurrentApproach.YyM2 = 1.5;
                    CurrentApproach.YRvR2 = 1.55;
                    CurrentApproach.YRhR2 = 1.1;
                    break;
                // Position 5 writes nine factors, mostly action factors of sets A1 and A2, plus
                // YfM2, YcM2 and YcuM2.
                case 5:
                    CurrentApproach.YQnegA1 = 1.0;
                    CurrentApproach.YQposA1 = 1.0;
                    CurrentApproach.YGnegA2 = 1.2;
                    CurrentApproach.YQnegA2 = 1.0;
                    CurrentApproach.YQposA2 = 1.0;
                    CurrentApproach.YfM2 = 1.2;
                    CurrentApproach.YcM2 = 1.2;
                    CurrentApproach.YcuM2 = 1.8;
                    CurrentApproach.YGnegA1 = 1.25;
                    break;
            }
        }
        /// <summary>
        /// Given to the reinforcement, SLS and ULS pages as their send callback. It stamps the
        /// calculation type on the project's issue model, then asks for an issue description; only
        /// a confirmed dialog (true) adds the result as a new issue.
        /// </summary>
        private void SendToCalc(CalculationType type)
        {
            // The type is written before the dialog opens, so it stays on the issue model even
            // when the dialog is cancelled.
            project.Data.Issue.IssueModel.CalculationType = type;

            IssueDescriptionDialog inputIssueDialog = new IssueDescriptionDialog(App.mainWindow);
            inputIssueDialog.Project = project.Data;
            bool? dialogResult = inputIssueDialog.ShowDialog();

            // A null result ends here the same way false does: nothing is added.
            if (dialogResult == null)
                return;

            if (dialogResult == true)
            {
                project.Data.AddIssue(inputIssueDialog.Result);
            }
        }
        /// <summary>
        /// Same flow as SendToCalc, but a confirmed dialog replaces the project's issue through
        /// UpdateIssue instead of adding a new one.
        /// </summary>
        private void UpdateToCalc(CalculationType type)
        {
            project.Data.Issue.IssueModel.CalculationType = type;

            IssueDescriptionDialog inputIssueDialog = new IssueDescriptionDialog(App.mainWindow);
            inputIssueDialog.Project = project.Data;
            bool? dialogResult = inputIssueDialog.ShowDialog();

            if (dialogResult == null)
                return;

            if (dialogResult == true)
            {
                project.Data.UpdateIssue(inputIssueDialog.Result);
            }
        }
        /// <summary>
        /// Builds a new view model for the chosen page on every call, so a page starts from the
        /// current model state and drops any page-local state. The choice is stored first so later
        /// reloads can rebuild the same page. A value outside the listed cases is stored but leaves
        /// the current view unchanged.
        /// </summary>
        internal void ViewSelected(SelectionView select)
        {
            selectionType = select;

            switch (select)
            {
                case SelectionView.Selection:
                    {
                        CurrentView = new SelectViewModel(SelectViewModel_DesignApproachChanged, model.ElementModel.FoundationModel);

                        break;
                    }
                case SelectionView.Geometry:
                    {
                        // The geometry and pile-location pages share GeometryViewModel and differ
                        // only in the mode argument; each instance is also kept in its own field.
                        geometryViewModel = new GeometryViewModel(model, AddMaterial, SelectionView.Geometry);

                        {
                            CurrentView = geometryViewModel;
                        }

                        break;
                    }

                case SelectionView.PilesLocation:
                    {
                        pilesLocationViewModel = new GeometryViewModel(model, AddMaterial, SelectionView.PilesLocation);

                        {
                            CurrentView = pilesLocationViewModel;
                        }

                        break;
                    }
                case SelectionView.Reinforcment:
                    {
                        // Reinforcement, SLS and ULS pages receive SendToCalc and UpdateToCalc so
                        // they can create or update calculation issues.
                        CurrentView = new ReinforcmentViewModel(model, SendToCalc, UpdateToCalc, AddSteelMaterial);

                        break;
                    }
                case SelectionView.ReinforcementParameters:
                    {
                        CurrentView = new ReinforcementParametersViewModel(this.model, model.FoundationModel, AddSteelMaterial);

                        break;
                    }
                case SelectionView.DisignParameters:
                    {
                        CurrentView = new DesignParametersViewModel(this.model.DesignParamModel,
                                                                   this.model.FoundationModel,
                                                                   this.model.SoilModel);

                        break;
                    }
                case SelectionView.SLS:
                    {
                        CurrentView = new SLSViewModel(this.model, SendToCalc, UpdateToCalc);

                        break;
                    }
                case SelectionView.ULS:
                    {
                        CurrentView = new ULSViewModel(this.model, SendToCalc, UpdateToCalc);

                        break;
                    }
                case SelectionView.SoilParameters:
                    {
                        // The static save flag is cleared before the page is built, so the new
                        // page starts with no pending save.
                        SoilParametersViewModel.isSaveNeeded = false;
                        CurrentView = new SoilParametersViewModel(this.model.SoilModel);
                        break;
                    }
                case SelectionView.Loads:
                    {
                        CurrentView = new LoadsViewModel(this.model);

                        break;
                    }

            }
        }
        /// <summary>
        /// Callback from the selection page when a foundation type is picked. Leaving the pad-two,
        /// pad-one or strip family while loads are present warns that loads will be removed. The
        /// type is then stored, the piles are rebuilt and the element is renamed. If the flag is
        /// set, the geometry page opens.
        /// </summary>
        private void SelectViewModel_DesignApproachChanged(SelectionTypes selectionType, bool designApproachChanged)
        {
            // For an existing element the user is asked whether to start a new one; a No answer
            // keeps IsNewElement unchanged, but the type change still goes ahead.
            if (!project.Data.IsNewElement)
            {
                MessageBoxResult result = MessageBox.Show(Properties.Resources.DoYouWantToStartNewProject, Properties.Resources.AppCaption,
                                        MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    project.Data.IsNewElement = true;
                }
            }

            // The current type is read before it is overwritten further down, so the family checks
            // compare the old type with the new one.
            SelectionTypes currentType = model.ElementModel.FoundationModel.SelectionType;

            bool currentIsPadTwo = currentType == SelectionTypes.PadTwo
                                || currentType == SelectionTypes.TrapezPadTwo
                                || currentType == SelectionTypes.StepPadTwo;
            bool newIsPadTwo = selectionType == SelectionTypes.PadTwo
                                || selectionType == SelectionTypes.TrapezPadTwo
                                || selectionType == SelectionTypes.StepPadTwo;
            bool currentIsPadOne = currentType == SelectionTypes.PadOne
                                || currentType == SelectionTypes.CircPadOne
                                || currentType == SelectionTypes.TrapezPadOne
                                || currentType == SelectionTypes.StepPadOne;
            bool newIsPadOne = selectionType == SelectionTypes.PadOne
                                || selectionType == SelectionTypes.CircPadOne
                                || selectionType == SelectionTypes.TrapezPadOne
                                || selectionType == SelectionTypes.StepPadOne;
            bool currentIsStrip = currentType == SelectionTypes.Strip
                                || currentType == SelectionTypes.TrapezStrip
                                || currentType == SelectionTypes.StepStrip;
            bool newIsStrip = selectionType == SelectionTypes.Strip
                                || selectionType == SelectionTypes.TrapezStrip
                                || selectionType == SelectionTypes.StepStrip;

            // Only leaving a family counts: StepPadOne to CircPadOne stays inside the pad-one
            // family and skips the prompt, Strip to PadOne triggers it, and a current type outside
            // all three families, such as a pile cap, never does.
            if ((currentIsPadTwo && !newIsPadTwo)
                || (currentIsPadOne && !newIsPadOne)
                || (currentIsStrip && !newIsStrip))
            {
                // The prompt appears only when either load set already holds combinations.
                if (model.LoadsModel.DesignLoads.LoadsCombination.Count > 0
                    || model.LoadsModel.NatureLoads.LoadsCombination.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show(Properties.Resources.AllLoadsWillBeRemoved, Properties.Resources.AppCaption,
                                        MessageBoxButton.OKCancel);
                    // WorkModel wraps the element, issue and general models of App.mainProject; it
                    // is built before the answer is checked and is used for the recomputation
                    // below either way.
                    WorkModel workModel = new WorkModel(App.mainProject.Data.Element.ElementModel, App.mainProject.Data.Issue.IssueModel, App.mainProject.Data.General.GeneralModel);
                    // OK clears only the user-defined combinations; Cancel keeps them but does not
                    // stop the type change.
                    if (result == MessageBoxResult.OK)
                    {
                        if (model.LoadsModel.DesignLoads != null)
                        {
                            model.LoadsModel.DesignLoads.UserLoadsCombination.Clear();
                        }
                        if (model.LoadsModel.NatureLoads != null)
                        {
                            model.LoadsModel.NatureLoads.UserLoadsCombination.Clear();
                        }
                    }

                    // Combinations are recomputed whatever the answer: for the design loads when
                    // DesignCasesLoads is set, otherwise for the nature loads.
                    if (model.LoadsModel.DesignCasesLoads)
                    {
                        if (model.LoadsModel.DesignLoads != null)
                        {
                            model.LoadsModel.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(workModel, model.LoadsModel.DesignCasesLoads);
                        }
                    }
                    else if (model.LoadsModel.NatureLoads != null)
                    {
                        model.LoadsModel.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(workModel, model.LoadsModel.DesignCasesLoads);
                    }
                }
            }

            model.ElementModel.FoundationModel.SelectionType = selectionType;
            // The pile list is rebuilt from the new type: pile-cap types get 1 to 3 default piles,
            // and every other type leaves the list empty.
            PileListClear(TransSel(selectionType));//построение списка свай
            // FoundationType mirrors the new selection for bindings; the model's own value was set
            // two lines above.
            FoundationType = selectionType;
            project.Data.Element.SetDefaultName();

            if (designApproachChanged)
            {
                CurrentView = new GeometryViewModel(this.model, AddMaterial, SelectionView.Geometry);
                // The event is raised right after the view has changed.
                ChangedToGeometryView(this, new EventArgs());
            }
        }
        /// <summary>
        /// Maps a selection type to a default pile count: PileCapSimple gives 1, PileCapPermuted
        /// gives 2, PileCap3 gives 3, and every other type gives 0.
        /// </summary>
        public int TransSel (SelectionTypes st)//проверка типа выбора
        {
            int numberOfPilesTypes = 0;
            switch (st)
            {
                case SelectionTypes.PileCapSimple:
                case SelectionTypes.PileCapPermuted:
                case SelectionTypes.PileCap3:
                    if (st == SelectionTypes.PileCapSimple)
                    {
                        numberOfPilesTypes = 1;
                    }
                    else if (st == SelectionTypes.PileCapPermuted)
                    {
                        numberOfPilesTypes = 2;
                    }
                    else
                    {
                        numberOfPilesTypes = 3;
                    }
                    break;

            }
            return numberOfPilesTypes;

        }
        /// <summary>
        /// Clears the current piles and lays out a default set; a count of 0 from TransSel leaves
        /// the list empty, because PileListGenerate ignores counts below 1.
        /// </summary>
        public void PileListClear(int numberOfPiles)
        {
            model.FoundationModel.Piles.Clear();

            PileListGenerate(numberOfPiles);
        }


        /// <summary>
        /// Places pileCount piles about the footing centre, numbered from 1 in the order they are
        /// added. Counts outside 1 to 12 add nothing.
        /// </summary>
        private void PileListGenerate(int pileCount)
        {
            if (pileCount < 1 || pileCount > 12)
            {
                return;
            }

            double B = model.FoundationModel.B;                                        //ширина фундамента
           
            double L = model.FoundationModel.L;                                         //длина фундамента

            double X, Y, XOuter; //координаты сваи
            // Offsets are a quarter of the footing length along X and a quarter of the width along
            // Y, and XOuter works out to a third of L; for example, L = 6 and B = 4 give X = 1.5,
            // Y = 1 and XOuter = 2.
            X = L / 4;
            Y = B / 4;
            XOuter = X / 3 * 4;

            switch (pileCount)//выбор свай по положению
            {
                case 1:
                    model.FoundationModel.Piles.Add(new PileData(0d, 0d, 1));
                    break;

                // Two piles sit on the long axis at plus and minus X.
                case 2:
                    model.FoundationModel.Piles.Add(new PileData(X, 0d, 1));
                    model.FoundationModel.Piles.Add(new PileData(-X, 0d, 2));
                    break;

                case 3:
                    // Like the other layouts, these three piles put X in the first coordinate
                    // and Y in the second.
                    model.FoundationModel.Piles.Add(new PileData(X, 0d, 1));
                    model.FoundationModel.Piles.Add(new PileData(-X, Y, 2));
                    model.FoundationModel.Piles.Add(new PileData(-X, -Y, 3));
                    break;

                // Four piles sit at the corners of a rectangle with half-sizes X and Y, numbered
                // clockwise from (+X, +Y).
                case 4:
                    model.FoundationModel.Piles.Add(new PileData(X, Y, 1));
                    model.FoundationModel.Piles.Add(new PileData(X, -Y, 2));
                    model.FoundationModel.Piles.Add(new PileData(-X, -Y, 3));
                    model.FoundationModel.Piles.Add(new PileData(-X, Y, 4));
                    break;

                // Five piles: the four-pile rectangle plus one at the centre, which takes number
                // 1.
                case 5:
                    model.FoundationModel.Piles.Add(new PileData(0d, 0d, 1));
                    model.FoundationModel.Piles.Add(new PileData(X, Y, 2));
                    model.FoundationModel.Piles.Add(new PileData(X, -Y, 3));
                    model.FoundationModel.Piles.Add(new PileData(-X, -Y, 4));
                    model.FoundationModel.Piles.Add(new PileData(-X, Y, 5));
                    break;

                // Six piles add mid-side positions at (0, -Y) and (0, +Y) to the four corners.
                case 6:
                    model.FoundationModel.Piles.Add(new PileData(X, Y, 1));
                    model.FoundationModel.Piles.Add(new PileData(X, -Y, 2));
                    model.FoundationModel.Piles.Add(new PileData(0d, -Y, 3));
                    model.FoundationModel.Piles.Add(new PileData(-X, -Y, 4));
                    model.FoundationModel.Piles.Add(new PileData(-X, Y, 5));
                    model.FoundationModel.Piles.Add(new PileData(0d, Y, 6));
                    break;

                // Seven piles put the four corner piles at plus or minus XOuter, two piles on the
                // X axis at plus or minus X, and one at (0, -Y); with the example sizes the
                // corners sit at x = 2 and -2 and the axis piles at x = 1.5 and -1.5.
                case 7:
                    model.FoundationModel.Piles.Add(new PileData(XOuter, Y, 1));
                    model.FoundationModel.Piles.Add(new PileData(X, 0d, 2));
                    model.FoundationModel.Piles.Add(new PileData(0d, -Y, 3));
                    model.FoundationModel.Piles.Add(new PileData(XOuter, -Y, 4));
                    model.FoundationModel.Piles.Add(new PileData(-XOuter, -Y, 5));
                    model.FoundationModel.Piles.Add(new PileData(-X, 0d, 6));
                    model.FoundationModel.Piles.Add(new PileData(-XOuter, Y, 7));
                    break;

                // Eight piles: corners at plus or minus X and Y, end piles at plus or minus XOuter
                // on the X axis, and mid-side piles at (0, -Y) and (0, +Y).
                case 8:
                    model.FoundationModel.Piles.Add(new PileData(X, Y, 1));
                    model.FoundationModel.Piles.Add(new PileData(XOuter, 0d, 2));
                    model.FoundationModel.Piles.Add(new PileData(X, -Y, 3));
                    model.FoundationModel.Piles.Add(new PileData(0d, -Y, 4));
                    model.FoundationModel.Piles.Add(new PileData(-X, -Y, 5));
                    model.FoundationModel.Piles.Add(new PileData(-XOuter, 0d, 6));
                    model.FoundationModel.Piles.Add(new PileData(-X, Y, 7));
                    model.FoundationModel.Piles.Add(new PileData(0d, Y, 8));
                    break;

                // Nine piles form a 3 by 3 grid over x in {-X, 0, X} and y in {-Y, 0, Y}, with the
                // centre numbered 1 and the rest numbered around it.
                case 9:
                    model.FoundationModel.Piles.Add(new PileData(0d, 0d, 1));
                    model.FoundationModel.Piles.Add(new PileData(X, Y, 2));
                    model.FoundationModel.Piles.Add(new PileData(X, 0d, 3));
                    model.FoundationModel.Piles.Add(new PileData(X, -Y, 4));
                    model.FoundationModel.Piles.Add(new PileData(0d, -Y, 5));
                    model.FoundationModel.Piles.Add(new PileData(-X, -Y, 6));
                    model.FoundationModel.Piles.Add(new PileData(-X, 0d, 7));
                    model.FoundationModel.Piles.Add(new PileData(-X, Y, 8));
                    model.FoundationModel.Piles.Add(new PileData(0d, Y, 9));
                    break;

                case 10:
                case 11:
                case 12:
                    for (int number = 1; number <= pileCount; number++)
                    {
                        model.FoundationModel.Piles.Add(new PileData(B, L / 2, number));
                    }
                    break;
            }
        }

        void unSettings_OnUnitsSettingsChanged_1(object model, EventArgs e)
        {

        }


        #endregion

        #region Properties

        /// <summary>
        /// These hold the last geometry and pile-location pages; each new selection of those pages
        /// replaces them with a new instance.
        /// </summary>
        GeometryViewModel geometryViewModel;
        GeometryViewModel pilesLocationViewModel;


        /// <summary>
        /// The setter raises PropertyChanged so the bound content area swaps to the new page.
        /// </summary>
        public object CurrentView
        {
            get { return this.currentView; }
            set { this.currentView = value; OnPropertyChanged("CurrentView"); }
        }

        /// <summary>
        /// Within this class it is assigned once, in the constructor; the setter raises no change
        /// notification.
        /// </summary>
        public SideControlViewModel SideControlViewModel
        {
            get { return sideControlViewModel; }
            set
            {
                sideControlViewModel = value;
            }
        }

        SelectionTypes foundationType;
        /// <summary>
        /// Exposed for binding; SelectViewModel_DesignApproachChanged sets it after it has set the
        /// model's own selection type.
        /// </summary>
        public SelectionTypes FoundationType
        {
            get { return foundationType; }
            set
            {
                foundationType = value;
                OnPropertyChanged("FoundationType");
            }
        }

        #endregion
        #region Common
        #region new
        /// <summary>
        /// PrepareDatabase and SetDefaultName run whatever CreateNew returns, the modified flag is
        /// reset only for a true result, and the last page is rebuilt so it shows the new data.
        /// </summary>
        public void New(string projectType)
        {
            bool? created = project.CreateNew(projectType);
            PrepareDatabase(model.GeneralModel.DesignSettingsDialogModel);

            project.Data.Element.SetDefaultName();
            // The unmodified baseline of a project read from the template is taken after the trim.
            if (created == true)
                project.IsModified = false;

            ViewSelected(selectionType);
        }
        #endregion
        #region SaveAs
        /// <summary>
        /// Saving delegates to the serializer, and no view is rebuilt.
        /// </summary>
        public void SaveAs()
        {
            project.SaveAs();

        }
        #endregion
        #region Save
        public void Save()
        {
            project.Save();
        }
        #endregion
        #region Open
        /// <summary>
        /// Mirrors New: the approach list is trimmed even when Open returns false or null, the
        /// modified flag is cleared only for a true result, and the last page is rebuilt.
        /// </summary>
        public void Open()
        {

            bool? opened = project.Open();
            PrepareDatabase(model.GeneralModel.DesignSettingsDialogModel);
            if (opened == true)
                project.IsModified = false;

            ViewSelected(selectionType);
        }
        #endregion
        #endregion
        #region Platform
        #region OpenPlatform
        /// <summary>
        /// Loads the element stored on the platform under the configured calculation unit id.
        /// Content, when present, is opened as a full project; an empty stream instead seeds the
        /// current project from parameters of the element's metadata program. The approach list is
        /// trimmed and the page rebuilt in every case, even when nothing was loaded.
        /// </summary>
        public void OpenPlatform()
        {
            PlatformElement platformElement = PlatformEntry.LoadFromPlatform(Properties.Settings.Default.CalculationUnitId);
            if (platformElement != null)
            {
                if (platformElement.ContentStream.Length > 0)
                {
                    project.OpenPlatform(platformElement);
                }
                else
                {
                    BraveRex.Platform.Metadata metadata = platformElement.Metadata;
                    // Without a matching metadata program, no parameter is read and the project
                    // keeps its values.
                    Program js = metadata.GetProgram("EmbeddedFoundation", "7.0");
                    if (js != null)
                    {
                        // Each parameter is read only if its key exists, so ReturnParametr does
                        // not return null on these paths.
                        if (js.Parameters.ContainsKey("Название проекта"))
                        {
                            project.Data.Issue.Name = (string)ReturnParametr("Название проекта", js);
                        }
                        if (js.Parameters.ContainsKey("Загружаемый тип фундамента"))
                        {
                            int foundationTypeValue;
                            // Foundation type code 1 selects a pad foundation and 2 a strip
                            // foundation; any other integer gives a pile cap, and text that is not
                            // an integer leaves the selection as it was.
                            if (int.TryParse((string)ReturnParametr("Загружаемый тип фундамента", js), out foundationTypeValue))
                            {
                                switch (foundationTypeValue)
                                {
                                    case 1:
                                        project.Data.Element.ElementModel.FoundationModel.SuperiorSelection = SuperiorSelection.PadFoundation;
                                        break;
                                    case 2:
                                        project.Data.Element.ElementModel.FoundationModel.SuperiorSelection = SuperiorSelection.StripFoundation;
                                        break;
                                    default:
                                        project.Data.Element.ElementModel.FoundationModel.SuperiorSelection = SuperiorSelection.PileCap;
                                        break;
                                }
                            }
                        }
                        if (js.Parameters.ContainsKey("B foundation"))
                        {
                            // Numbers go through double.TryParse with the current culture, so the
                            // decimal separator must match it; text that fails to parse keeps the
                            // previous dimension.
                            if (double.TryParse(ReturnParametr("B foundation", js).Value, out double ResultB))
                                project.Data.Element.ElementModel.FoundationModel.B = ResultB;
                        }
                        if (js.Parameters.ContainsKey("L foundation"))
                        {
                            if (double.TryParse(ReturnParametr("L foundation", js).Value, out double ResultL))
                                project.Data.Element.ElementModel.FoundationModel.L = ResultL;

                        }
                        // h, ex1 and ey follow the same rule: parse the value, or keep the old
                        // one.
                        if(js.Parameters.ContainsKey("h"))
                        {
                            if(double.TryParse(ReturnParametr("h", js).Value,out double ResultH))
                                project.Data.Element.ElementModel.FoundationModel.h=ResultH;
                        }
                        if (js.Parameters.ContainsKey("ex1"))
                        {
                            if (double.TryParse(ReturnParametr("ex1", js).Value, out double Resultex))
                                project.Data.Element.ElementModel.FoundationModel.ex1 = Resultex;
                        }
                        if (js.Parameters.ContainsKey("ey"))
                        {
                            if (double.TryParse(ReturnParametr("ey", js).Value, out double Resultey))
                                project.Data.Element.ElementModel.FoundationModel.ey = Resultey;
                        }
                    }
                }
            }

            // Runs for every outcome above, including when the platform returned no element.
            PrepareDatabase(model.GeneralModel.DesignSettingsDialogModel);
            ViewSelected(selectionType);
        }

        #endregion
        #region SaveAsPlatform
        /// <summary>
        /// Saves to the platform under the same calculation unit id that OpenPlatform reads from.
        /// </summary>
        public void SaveAsPlatform() => project.SaveAsPlatform(Properties.Settings.Default.CalculationUnitId);
        #endregion
        #region BrowserPlatform
        public void BrowsePlatform() => project.BrowsePlatform();
        #endregion
        #endregion 
        #region Catalog
        /// <summary>
        /// Opens the materials dialog for concrete over the model's concrete list and is given to
        /// the geometry pages as their add-material callback; the dialog is modal, owned by the
        /// main window, and its result is not used here.
        /// </summary>
        private void AddMaterial()
        {
            MaterialsDialog w = new MaterialsDialog(this.model.GeneralModel.ConcreteMaterials, new MaterialType[] { MaterialType.Concrete });
            w.Owner = App.mainWindow;
            w.ShowDialog();
        }

        /// <summary>
        /// Same as AddMaterial but for reinforcement steel over the model's steel list; it is given
        /// to the reinforcement pages.
        /// </summary>
        private void AddSteelMaterial()
        {
            MaterialsDialog w = new MaterialsDialog(this.model.GeneralModel.SteelMaterials, new MaterialType[] { MaterialType.Reinforcement });
            w.Owner = App.mainWindow;
            w.ShowDialog();
        }
        #endregion
        #region Design Settings

        public ICommand DesignSettings
        {
            // The command is created on first access and reused afterwards.
            get { return designSettings ?? (this.designSettings = new DelegateCommand(DesignSettings_Execute)); }
        }

        /// <summary>
        /// Shows the design settings dialog over the model's settings with the current culture and
        /// annex; only a confirmed dialog copies the settings into the model.
        /// </summary>
        void DesignSettings_Execute()
        {
            bool? dialogResult = BraveRex.Controls.Dialog.StartDesignSettingsDialog(model.GeneralModel.DesignSettingsDialogModel,
                BraveRex.Culture.CurrentCulture, BraveRex.Culture.CurrentNationalAnnex, App.mainWindow);

            if (dialogResult != true)
                return;

            SetDesignSettings(model.GeneralModel.DesignSettingsDialogModel);
        }
       
        /// <summary>
        /// Copies the chosen approach from the dialog model into model.DesignSettingModel, then
        /// recomputes the load combinations and rebuilds the current page. With no current
        /// approach, nothing changes. Called by the dialog command and after a national annex
        /// change.
        /// </summary>
        public void SetDesignSettings(BraveRex.Controls.Dialogs.Model.DesignSettingsDialogModel settings)
        {
            Approach approach = settings.CurrentApproach;
            if (approach == null)
            {
                return;
            }
            if (model.DesignSettingModel == null)
            {
                model.DesignSettingModel = new Models.DesignSettingModel();
            }
            Models.DesignSettingModel designSettingModel = model.DesignSettingModel;
            designSettingModel.Index = settings.CurrentApproachIdx;
            designSettingModel.Name = approach.Name;

            // Any approach type other than DA1, DA2 or DA3 is stored as DA1.
            switch (approach.DesignApproach)
            {
                case BraveRex.Controls.Dialogs.Model.DesignApproach.DA1: designSettingModel.DesignApproach = Models.EDesignApproach.DA1; break;
                case BraveRex.Controls.Dialogs.Model.DesignApproach.DA2: designSettingModel.DesignApproach = Models.EDesignApproach.DA2; break;
                case BraveRex.Controls.Dialogs.Model.DesignApproach.DA3: designSettingModel.DesignApproach = Models.EDesignApproach.DA3; break;
                default: designSettingModel.DesignApproach = Models.EDesignApproach.DA1; break;
            }

            // The three formula flags go into a new object each time, replacing the previous one.
            Models.LoadCombinationsAccording loadCombinationsAccording = new Models.LoadCombinationsAccording();
            loadCombinationsAccording.isActive610 = approach.Formula610;
            loadCombinationsAccording.isActive610a = approach.Formula610a;
            loadCombinationsAccording.isActive610b = approach.Formula610b;
            designSettingModel.According = loadCombinationsAccording;

            List<BraveRex.Controls.Dialogs.Model.Factors> factorsList = approach.GetFactors();

            // Previous sets are cleared so the list ends with one entry per factor group from
            // GetFactors; for example, two groups give two sets.
            if (designSettingModel.SetCombinationSetsDesignApproach != null)
            {
                designSettingModel.SetCombinationSetsDesignApproach.Clear();
            }

            // Each set takes its action, soil and resistance factors from its own group, but the
            // uplift factors YGdst, YGstb and YQdst come from the approach and are the same in
            // every set.
            foreach (BraveRex.Controls.Dialogs.Model.Factors items in factorsList)
            {
                Models.setCombinationSetsDesignApproach combinationSetsDesign = new Models.setCombinationSetsDesignApproach();
                Models.OnActionsGEO actionsGEO = new Models.OnActionsGEO();
                Models.SoilParameters soil = new Models.SoilParameters();
                Models.Factors factors = new Models.Factors();
                Models.OnActionsUPL actionsUPL = new Models.OnActionsUPL();

                // All four parts of each set are marked active.
                actionsGEO.isActive = true;
                actionsGEO.Ygneg = items.AFactors.YGneg;
                actionsGEO.Ygpos = items.AFactors.YGpos;
                actionsGEO.Yqneg = items.AFactors.YQneg;
                actionsGEO.Yqpos = items.AFactors.YQpos;
                combinationSetsDesign.actionsGEO = actionsGEO;

                soil.isActive = true;
                soil.Yc = items.MFactors.Yc;
                soil.Ycu = items.MFactors.Ycu;
                soil.Yfi = items.MFactors.Yf;
                soil.Yqu = items.MFactors.Yqu;
                soil.Yy = items.MFactors.Yy;
                combinationSetsDesign.soil = soil;

                factors.isActive = true;
                factors.YRh = items.RFactors.YRh;
                factors.YRv = items.RFactors.YRv;
                combinationSetsDesign.factors = factors;

                actionsUPL.isActive = true;
                actionsUPL.YGdst = approach.YGdst;
                actionsUPL.YGstb = approach.YGstb;
                actionsUPL.YQdst = approach.YQdst;
                combinationSetsDesign.actionsUPL = actionsUPL;

                designSettingModel.SetCombinationSetsDesignApproach.Add(combinationSetsDesign);
            }

            // Combinations are rebuilt from App.mainProject's models: for the design loads when
            // DesignCasesLoads is set, otherwise for the nature loads.
            WorkModel workModel = new WorkModel(App.mainProject.Data.Element.ElementModel, App.mainProject.Data.Issue.IssueModel, App.mainProject.Data.General.GeneralModel);
            if (model.LoadsModel.DesignCasesLoads)
            {
                if (model.LoadsModel.DesignLoads != null)
                {
                    model.LoadsModel.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(workModel, workModel.LoadsModel.DesignCasesLoads);
                }
            }
            else if (model.LoadsModel.NatureLoads != null)
            {
                model.LoadsModel.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(workModel, workModel.LoadsModel.DesignCasesLoads);
            }
            // Rebuilding the last page lets it show the new settings.
            ViewSelected(selectionType);
        }
        #endregion

        public ICommand DefaultSettings
        {
            // Created once on first access and cached, like DesignSettings.
            get { return defaultSettings ?? (this.defaultSettings = new DelegateCommand(DefaultSettings_Execute)); }
        }
        void DefaultSettings_Execute()
        {
        }

        #region Refac
        /// <summary>
        /// Builds a named, grouped Parameter through the type's explicit conversion from a double;
        /// the string, int and bool overloads below do the same for their types.
        /// </summary>
        private static Parameter ConvertToParam(double val,string name,string group)
        {
            Parameter p = (Parameter)val;
            p.Name = name;
            p.Group = group;
            return p;
            
        }
        private static Parameter ConvertToParam(string val, string name, string group)
        {
            Parameter p = (Parameter)val;
            p.Name = name;
            p.Group = group;
            return p;

        }
        private static Parameter ConvertToParam(int val, string name, string group)
        {
            Parameter p = (Parameter)val;
            p.Name = name;
            p.Group = group;
            return p;

        }
        private static Parameter ConvertToParam(bool val, string name, string group)
        {
            Parameter p = (Parameter)val;
            p.Name = name;
            p.Group = group;
            return p;

        }
        /// <summary>
        /// Returns the named parameter of the program, or null when the key is absent, because
        /// TryGetValue then leaves the out value at its default.
        /// </summary>
        private static Parameter ReturnParametr(string q, Program js)
        {
            Parameter par = null;
            js.Parameters.TryGetValue(q, out par);           
            return par;
        }
        #endregion
    }
}
