/*
 * Connects the loads screen's buttons to commands and turns pasted clipboard tables into loads.
 * Each command is created on its first get and cached in a field, so every binding shares one
 * instance. Setting the selected load refreshes the edit command's enabled state through
 * AbleToEditCurrentPoint. The reset command picks a group of CALoads values from
 * ResetLoadFlagIndex, restores them to fixed defaults and raises change notifications so the bound
 * fields re-read them. A paste runs AddLoadFromTableClick, then DoAddLoadFromTable, which checks
 * each row's cell count against the foundation type and hands matching rows to ParseLoadValues.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BraveRex.Converters;
using EC7.Models;
using EC7.Commands;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class LoadsViewModel : BaseViewModel
    {
        /// <summary>
        /// Bound selection of the loads list; the getter returns the backing field as stored, and
        /// writes go through the setter so the edit button's state is recomputed.
        /// </summary>
        public Load IsSelectedItem
        {
            get
            {
                return _selectedLoad;
            }
            // Setting the selection clears the flag below before asking the edit command to
            // re-query AbleToEditCurrentPoint, so the edit button follows the new item.
            set
            {
                _selectedLoad = value;
                _canEditLoad = false;

                _editLoadCommand.RaiseCanExecuteChanged();

                // Raised after the field and the edit command are updated, so anything reacting to
                // the notification already sees the new selection.
                OnPropertyChanged("IsSelectedItem");
            }
        }
        public ICommand AddLoadFromTable
        {
            get
            {
                // Built on the first read only; later reads return the same cached command.
                if (_addLoadFromTableCommand == null)
                    _addLoadFromTableCommand = new DelegateCommand(AddLoadFromTableClick);

                return _addLoadFromTableCommand;
            }
        }

        public ICommand AddLoadClick
        {
            get
            {
                if (_NewLoadCommand == null)
                    _NewLoadCommand = new DelegateCommand(() => AddCurrentLoad(false, false));

                return _NewLoadCommand;
            }
        }
        public ICommand EditLoadClick
        {
            get
            {
                if (_editLoadCommand == null)
                    _editLoadCommand = new DelegateCommand(EditLoad, AbleToEditCurrentPoint);

                return _editLoadCommand;
            }
        }
        public ICommand propResetLoad
        {
            // The reset target comes from casting ResetLoadFlagIndex to LoadNames. For example, an
            // index that maps to Soil_Nail_3 zeroes only SpecificForceN3. When CALoads is null the
            // command does nothing and raises no notifications.
            get { return _ResetLoadCommand ?? (_ResetLoadCommand = new DelegateCommand(delegate
            {
                LoadNames loadName = (LoadNames)ResetLoadFlagIndex;
                if (CALoads != null)
                {
                    // The surcharge reset zeroes every additional uniform and continuous load
                    // field: the constant, triangle, trapezoid and diagonal groups, their C and O
                    // start/end values, and their vertical and horizontal parts.
                    if (loadName == LoadNames.External_Surchage)
                    {
                        CALoads.CAddUniformLoad = 0;
                        CALoads.CAddContLoadConstant = 0;

                        CALoads.CAddUniformLoad_Vert = 0;
                        CALoads.CAddUniformLoad_Hor = 0;

                        CALoads.CAddContLoadConstant_Vert = 0;
                        CALoads.CAddContLoadConstant_Hor = 0;

                        CALoads.CAddContLoadTriangleStart = 0;
                        CALoads.CAddContLoadTriangleEnd = 0;
                        CALoads.OAddContLoadTriangleStart = 0;
                        CALoads.OAddContLoadTriangleEnd = 0;

                        CALoads.CAddContLoadTriangleStart_Vert = 0;
                        CALoads.CAddContLoadTriangleStart_Hor = 0;
                        CALoads.CAddContLoadTriangleEnd_Vert = 0;
                        CALoads.CAddContLoadTriangleEnd_Hor = 0;

                        CALoads.CAddContLoadTrapezoidStart = 0;
                        CALoads.CAddContLoadTrapezoidEnd = 0;
                        CALoads.OAddContLoadTrapezoidStart = 0;
                        CALoads.OAddContLoadTrapezoidEnd = 0;

                        CALoads.CAddContLoadTrapezoidStart_Vert = 0;
                        CALoads.CAddContLoadTrapezoidStart_Hor = 0;
                        CALoads.CAddContLoadTrapezoidEnd_Vert = 0;
                        CALoads.CAddContLoadTrapezoidEnd_Hor = 0;

                        CALoads.CAddContLoadDiagStart = 0;
                        CALoads.CAddContLoadDiagEnd = 0;
                        CALoads.OAddContLoadDiagStart = 0;
                        CALoads.OAddContLoadDiagEnd = 0;

                        CALoads.CAddContLoadDiagStart_Vert = 0;
                        CALoads.CAddContLoadDiagStart_Hor = 0;
                        CALoads.CAddContLoadDiagEnd_Vert = 0;
                        CALoads.CAddContLoadDiagEnd_Hor = 0;


                        // These notifications use the view model's bound property names, which
                        // differ from the CALoads field names. Each name must match its binding
                        // exactly, or that field keeps showing the old value after the reset.
                        OnPropertyChanged("UniformLoadOld");
                        OnPropertyChanged("UniformLoadNew");
                        OnPropertyChanged("ContinuousOldConstant");
                        OnPropertyChanged("ContinuousNewConstant");

                        OnPropertyChanged("UniformLoadVert");
                        OnPropertyChanged("UniformLoadHori");
                        OnPropertyChanged("ContLoadConstantVertical");
                        OnPropertyChanged("ContLoadConstantHorizontal");

                        OnPropertyChanged("ContLoadTriaLengthStart");
                        OnPropertyChanged("ContLoadTriaLengthEnd");
                        OnPropertyChanged("ContLoadTriaOldMagnitudeStart");
                        OnPropertyChanged("ContLoadTriaOldMagnitudeEnd");

                        OnPropertyChanged("ContLoadTriaVerticalStart");
                        OnPropertyChanged("ContLoadTriaHorizontalStart");
                        OnPropertyChanged("ContLoadTriaVerticalEnd");
                        OnPropertyChanged("ContLoadTriaHorizontalEnd");

                        OnPropertyChanged("ContLoadTrapLengthStart");
                        OnPropertyChanged("ContLoadTrapLengthEnd");
                        OnPropertyChanged("ContLoadTrapOldMagnitudeStart");
                        OnPropertyChanged("ContLoadTrapOldMagnitudeEnd");

                        OnPropertyChanged("ContLoadTrapVerticalStart");
                        OnPropertyChanged("ContLoadTrapHorizontalStart");
                        OnPropertyChanged("ContLoadTrapVerticalEnd");
                        OnPropertyChanged("ContLoadTrapHorizontalEnd");


                        OnPropertyChanged("ContLoadDiaLengthStart");
                        OnPropertyChanged("ContLoadDiaLengthEnd");
                        OnPropertyChanged("ContLoadDiaOldMagnitudeStart");
                        OnPropertyChanged("ContLoadDiaOldMagnitudeEnd");

                        OnPropertyChanged("ContLoadDiaVerticalStart");
                        OnPropertyChanged("ContLoadDiaHorizontalStart");
                        OnPropertyChanged("ContLoadDiaVerticalEnd");
                        OnPropertyChanged("ContLoadDiaHorizontalEnd");

                    }
                    else if (loadName == LoadNames.Ground_Slope ||
                            loadName == LoadNames.Surcharge_Slope ||
                            loadName == LoadNames.WallFriction_Slope)
                    {
                        // All three slope entries share one reset, which sets Slope to 0 and
                        // SlopeHalf to 1.
                        CALoads.Slope = 0;
                        CALoads.SlopeHalf = 1;

                        OnPropertyChanged("Slope");
                        OnPropertyChanged("SlopeHalf");
                    }

                    else
                    {
                        // The switch has no default case. A LoadNames value not listed here leaves
                        // CALoads unchanged, although the shared notifications below still fire.
                        switch (loadName)
                        {
                            case LoadNames.Soil_Nail_1: CALoads.SpecificForceN1 = 0; OnPropertyChanged("SpecificForceN1"); break;
                            case LoadNames.Soil_Nail_2: CALoads.SpecificForceN2 = 0; OnPropertyChanged("SpecificForceN2"); break;
                            case LoadNames.Soil_Nail_3: CALoads.SpecificForceN3 = 0; OnPropertyChanged("SpecificForceN3"); break;
                            case LoadNames.Soil_Nail_4: CALoads.SpecificForceN4 = 0; OnPropertyChanged("SpecificForceN4"); break;
                            case LoadNames.Soil_Nail_5: CALoads.SpecificForceN5 = 0; OnPropertyChanged("SpecificForceN5"); break;
                            case LoadNames.Soil_Nail_6: CALoads.SpecificForceN6 = 0; OnPropertyChanged("SpecificForceN6"); break;
                            case LoadNames.Soil_Nail_7: CALoads.SpecificForceN7 = 0; OnPropertyChanged("SpecificForceN7"); break;
                            case LoadNames.Soil_Nail_8: CALoads.SpecificForceN8 = 0; OnPropertyChanged("SpecificForceN8"); break;
                            case LoadNames.Earthquake:

                                // The earthquake reset restores fixed defaults: hazard 0.05,
                                // LDivision 0, amplification 1, management class I, soil class A
                                // and the actual design spectrum.
                                CALoads.Hazard = 0.05;
                                CALoads.LDivision = 0;
                                CALoads.Amplification = 1;
                                CALoads.Management = ManagementClass.I;
                                CALoads.SoilClass = SoilClass.Class_A;
                                CALoads.MyDesignSpectrum = Eurocode8InputData.DesignSpectrum.Actual;

                                // The chained assignment gives CollFactorN and OriCollFactorN on
                                // EditEQ the same value, 0.350.
                                EditEQ.CollFactorN = EditEQ.OriCollFactorN = 0.350;

                                break;
                        }
                    }

                    // These notifications run after every branch, including the surcharge and
                    // slope resets, so the nail force and earthquake fields re-read their values
                    // whichever group was reset.
                    OnPropertyChanged("SpecificForceN1");
                    OnPropertyChanged("SpecificForceN2");
                    OnPropertyChanged("SpecificForceN3");
                    OnPropertyChanged("SpecificForceN4");
                    OnPropertyChanged("SpecificForceN5");
                    OnPropertyChanged("SpecificForceN6");
                    OnPropertyChanged("SpecificForceN7");
                    OnPropertyChanged("SpecificForceN8");

                    OnPropertyChanged("Hazard");
                    OnPropertyChanged("Amplification");
                    OnPropertyChanged("LDivision");
                    OnPropertyChanged("Management");
                    OnPropertyChanged("SoilClass");
                    
                    // Raised in addition to SoilClass, so both bound names re-read the soil class
                    // after the reset.
                    OnPropertyChanged("SoilClassIndex");

                    OnPropertyChanged("CollFactorN");
                }
            })); }
        }
        public ICommand RemLoadClick
        {
            get
            {
                if (_DeleteLoadCommand == null)
                    _DeleteLoadCommand = new DelegateCommand(OnRemoveCommand);

                return _DeleteLoadCommand;
            }
        }
        public ICommand AddCorrelationSafetyFactorsClick
        {
            // Same lazy pattern: the null-coalescing assignment creates the command once and
            // returns the cached instance afterwards.
            get { return _correlationSafetyFactorsCommand ?? (_correlationSafetyFactorsCommand = new DelegateCommand(OnCorrelationSafetyFactorsCommand)); }
        }
        public ICommand propDeleteAll { get { return _deleteAllCommand ?? (_deleteAllCommand = new DelegateCommand(DeleteAllLoads)); } }

        public ICommand ImportFromARSA
        {
            get
            {
                // Created on the first read and cached, like the other commands.
                return _ImportDesignLoadsCommand ?? (_ImportDesignLoadsCommand = new DelegateCommand(ExecuteImportLoadsFromARSA));
            }
        }

        /// <summary>
        /// Copies a Load into the given LoadViewModel. Positions, eccentricities, width, length and
        /// angle go through GetUnitsPragClass; ForceN, both moments and ForceH go through
        /// Units.KiloToValue; Name, Type and IsDesign are copied unchanged. It returns false only
        /// when lod is null and true in every other case.
        /// </summary>
        private bool IsValidInput(Load lod, LoadViewModel v)
        {
            if (lod == null)
                return false;

            v.Name = lod.Name;
            v.Type = lod.Type;
            v.PositionX = GetUnitsPragClass(lod.PositionX);
            v.PositionY = GetUnitsPragClass(lod.PositionY);
            v.ForceN = Units.KiloToValue(lod.ForceN);
            v.MomentX = Units.KiloToValue(lod.MomentX);
            v.MomentY = Units.KiloToValue(lod.MomentY);
            v.ForceH = Units.KiloToValue(lod.ForceH);
            v.EccentricityX = GetUnitsPragClass(lod.EccentricityX);
            v.EccentricityY = GetUnitsPragClass(lod.EccentricityY);
            v.Width = GetUnitsPragClass(lod.Width);
            v.Length = GetUnitsPragClass(lod.Length);
            v.Angle = GetUnitsPragClass(lod.Angle);
            v.IsDesign = lod.IsDesign;

            OnPropertyChanged("Name");
            OnPropertyChanged("Type");
            OnPropertyChanged("PositionX");
            OnPropertyChanged("PositionY");
            OnPropertyChanged("ForceN");
            OnPropertyChanged("MomentX");
            OnPropertyChanged("MomentY");
            OnPropertyChanged("ForceH");
            OnPropertyChanged("EccentricityX");
            OnPropertyChanged("EccentricityY");
            OnPropertyChanged("Width");
            OnPropertyChanged("Length");
            OnPropertyChanged("Angle");

            return true;
        }
        /// <summary>
        /// The edit button runs for any selected load.
        /// </summary>
        private bool AbleToEditCurrentPoint()
        {
            return _selectedLoad != null;
        }
        private void ShowWarning(string message)
        {
            // Shows a modal message box with an OK button and the warning icon, titled with the
            // Warning resource text.
            MessageBox.Show(message, Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
        private void AddLoadFromTableClick()
        {
            // Any exception from the paste ends up here, including the InvalidInput exception
            // thrown for an empty cell, and is shown as a warning. Rows handled before the failing
            // row are not rolled back here.
            try
            {
                DoAddLoadFromTable();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.InvalidInput, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }
        }
        private void DoAddLoadFromTable()
        {
            // Returns without any message when the clipboard holds no plain text.
            if (!Clipboard.ContainsText(TextDataFormat.Text))
                return;

            string clipbordData = Clipboard.GetText(TextDataFormat.Text);
            // The text is split only on '\n'. With CRLF line ends, each row keeps its '\r', which
            // stays at the end of the row's last cell and is passed on to ParseLoadValues.
            string[] lines = clipbordData.Split(new char[] { '\n' });

            // The index is 1-based, so it equals lines.Length on the last segment. For "a\tb\n",
            // the split gives two segments; on the second, the index is 2 and the segment is
            // empty, so the loop returns.
            int index = 0;
            foreach (string line in lines)
            {
                index++;
                // The segment after the final '\n' is parsed only when it holds text. Clipboard
                // tables normally end with a newline, so this drops the empty tail; a last row
                // without a newline is still parsed.
                if (index >= lines.Length && string.IsNullOrWhiteSpace(line))
                    return;

                if (line == null)
                    return;

                // Cells are separated by tabs. Any empty cell, as from two adjacent tabs or a
                // trailing tab, throws and ends the whole paste at that row. A cell holding only
                // '\r' is not empty and passes this check.
                string[] cells = line.Split(new char[] { '\t' });
                foreach (string cell in cells)
                {
                    if (string.IsNullOrEmpty(cell))
                        throw new Exception(Resources.InvalidInput);
                }

                // The foundation type is read for each row and fixes the required column count: 6
                // for the single-pad types, 11 for the two-pad types and 4 for the strip types.
                SelectionTypes selection = _workModel.FoundationModel.SelectionType;

                if ((cells.Length == 6) &&
                    (selection == SelectionTypes.CircPadOne ||
                     selection == SelectionTypes.PadOne ||
                     selection == SelectionTypes.StepPadOne ||
                     selection == SelectionTypes.TrapezPadOne))
                {
                    ParseLoadValues(cells);
                }
                else if ((cells.Length == 11) &&
                    (selection == SelectionTypes.StepPadTwo ||
                     selection == SelectionTypes.PadTwo ||
                     selection == SelectionTypes.TrapezPadTwo))
                {
                    ParseLoadValues(cells);
                }
                else if ((cells.Length == 4) &&
                    (selection == SelectionTypes.Strip ||
                     selection == SelectionTypes.TrapezStrip ||
                     selection == SelectionTypes.StepStrip))
                {
                    ParseLoadValues(cells);
                }
                else
                {
                    // A row whose cell count does not fit the foundation type shows a format hint
                    // and stops the paste, leaving earlier rows as already parsed. Only Strip gets
                    // the strip hint; TrapezStrip, StepStrip and the two-pad types get the general
                    // LoadsTableFormat text.
                    if (selection == SelectionTypes.CircPadOne ||
                        selection == SelectionTypes.PadOne ||
                        selection == SelectionTypes.StepPadOne ||
                        selection == SelectionTypes.TrapezPadOne)
                        MessageBox.Show(Resources.PadLoadsTableFormat);
                    else if (selection == SelectionTypes.Strip)
                        MessageBox.Show(Resources.StripLoadsTableFormat);
                    else
                        MessageBox.Show(Resources.LoadsTableFormat);

                    return;
                }
            }
        }
        private bool IsZero(double value)
        {
            // double.Epsilon is the smallest positive double, so this is true only for zero and
            // that smallest subnormal magnitude. In effect it is an exact zero test: 1e-300
            // returns false.
            return Math.Abs(value) <= double.Epsilon;
        }
    }
}
