using System;
using System.ComponentModel;
using BraveRex.Data;
using EC7.Models;
using BraveRex.Controls.Viewers;

namespace EC7.ViewModels
{
    /// <summary>
    /// Vue modèle de gestion du module de la géométrie des fondations.
    /// </summary>
    public class GeometryViewModel : BaseViewModel
    {
        #region Private properties
        private BaseViewModel _currentViewer;
        private INotifyPropertyChanged _currentData;
        private GeometryModel _geometryModel;
        private Action _onRefreshDocAndView;
        private MainModel _mainModel;
        private SelectionView _sv;
        #endregion
        #region Public methods
        /// <summary>
        /// Rafraichit uniquement les paramètres de la vue courante.
        /// </summary>
        public void Refresh()
        {
            // Copies every matching parameter into the drawing again without rebuilding either
            // view model.
            UpdateCurrentData();
        }
        #endregion
        #region Disposal methods
        #endregion
        #region Constructor
        /// <summary>
        /// The geometry page (or the pile positions page) of the foundation in the model: the
        /// drawing of the selected foundation type and the parameters that drive it.
        /// </summary>
        public GeometryViewModel(MainModel mainModel, Action onRefreshDocAndView, SelectionView sv)
        {
            _mainModel = mainModel;
            _geometryModel = mainModel.FoundationModel;
            _onRefreshDocAndView = onRefreshDocAndView;
            _sv = sv;
            RefreshViewer();
            if (sv == SelectionView.PilesLocation)
            {
                CurrentData = new PileCapDataViewModel(mainModel);
                _currentData.PropertyChanged += CurrentDataViewModel_PropertyChanged;
            }
            else
            {
                CurrentData = new GeometryDataViewModel(mainModel, onRefreshDocAndView);
                _currentData.PropertyChanged += VM_PropertyChanged;
            }
        }
        #endregion
        #region Event handlers
        /// <summary>
        /// Méthode lancée lorsqu'une propriété du modèle des données change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "Schema")
            {
                return;
            }
            // The viewer is rebuilt before the new parameter set is assigned, because the
            // CurrentData setter copies values into CurrentViewer and would skip the copy if no
            // viewer existed yet.
            RefreshViewer();
            // Assigning CurrentData subscribes to its changes and fills the new viewer straight
            // away.
            CurrentData = new GeometryDataViewModel(_mainModel, _onRefreshDocAndView);
            UpdateCurrentData();
        }
        private void CurrentDataViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "Schema")
            {
                return;
            }
            // Any change of "Schema" in the parameters swaps in a pile cap parameter set.
            CurrentData = new PileCapDataViewModel(_mainModel);
            UpdateCurrentData();
        }
        #endregion
        #region Public properties
        public SelectionView SV
        {
            get { return _sv; }
            set { _sv = value; }
        }
        /// <summary>
        /// Recrée la vue modèle de la zone de dessin selon le type de sélection.
        /// </summary>
        private void RefreshViewer()
        {
            // A selection type not listed here leaves the previous viewer in place.
            switch (_geometryModel.SelectionType)
            {
                case SelectionTypes.PileCap3:
                    // The three pile cap types share PadOneModel and differ by the count passed in
                    // (3, 1 or 2) together with SV.
                    CurrentViewer = new ViewerModels.PadOneModel(3, this.SV);
                    break;
                case SelectionTypes.PadTwo:
                    CurrentViewer = new ViewerModels.PadTwoModel();
                    break;
                case SelectionTypes.TrapezPadOne:
                    CurrentViewer = new ViewerModels.TrapezOneModel();
                    break;
                case SelectionTypes.StepPadTwo:
                    CurrentViewer = new ViewerModels.StepTwoModel();
                    break;
                case SelectionTypes.StepStrip:
                    CurrentViewer = new ViewerModels.StepStripModel();
                    break;
                case SelectionTypes.Strip:
                    CurrentViewer = new ViewerModels.StripModel();
                    break;
                case SelectionTypes.CircPadOne:
                    CurrentViewer = new ViewerModels.CircPadOneModel();
                    break;
                case SelectionTypes.PileCapSimple:
                    CurrentViewer = new ViewerModels.PadOneModel(1, this.SV);
                    break;
                case SelectionTypes.TrapezPadTwo:
                    CurrentViewer = new ViewerModels.TrapezTwoModel();
                    break;
                case SelectionTypes.TrapezStrip:
                    CurrentViewer = new ViewerModels.TrapezStripModel();
                    break;
                case SelectionTypes.StepPadOne:
                    CurrentViewer = new ViewerModels.StepOneModel();
                    break;
                case SelectionTypes.PadOne:
                    CurrentViewer = new ViewerModels.PadOneModel();
                    break;
                case SelectionTypes.PileCapPermuted:
                    CurrentViewer = new ViewerModels.PadOneModel(2, this.SV);
                    break;
            }
                
        }
        /// <summary>
        /// Vue modèle de la zone de dessin.
        /// </summary>
        public BaseViewModel CurrentViewer
        {
            get { return _currentViewer; }
            set 
            {
                _currentViewer = value;
                OnPropertyChanged("CurrentViewer"); 
            }
        }

        /// <summary>
        /// Vue modèle des paramètres de la vue courante
        /// </summary>
        public INotifyPropertyChanged CurrentData
        {
            get { return _currentData; }
            set
            {
                _currentData = value;
                // Subscribing here means later edits to the parameters reach the drawing one
                // property at a time.
                _currentData.PropertyChanged += DataViewModel_PropertyChanged;
                // The copy runs before the change notification, so bindings see a drawing that
                // already matches the parameters.
                UpdateCurrentData();
                OnPropertyChanged("CurrentData");
            }
        }
        /// <summary>
        /// Update de la vue modèle des paramètres de la vue courante.
        /// </summary>
        private void UpdateCurrentData()
        {
            // Returns early until both a viewer and a parameter set exist, so the copy only runs
            // once both sides are available.
            if (_currentData == null || _currentViewer == null)
            {
                return;
            }

            // Récupération de toutes les propriétés publiques.
            System.Reflection.PropertyInfo[] properties = _currentData.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                System.Reflection.PropertyInfo dataProperty = properties[i];
                // Properties are matched by name only, so renaming one side silently stops it from
                // reaching the drawing.
                System.Reflection.PropertyInfo modelProperty = _currentViewer.GetType().GetProperty(dataProperty.Name);

                if (modelProperty == null)
                {
                    continue;
                }

                // Numbers are tried before booleans, so any value whose text parses as a double is
                // scaled, even when the data property is not a double. Both ToString and TryParse
                // use the current culture, so a decimal separator written one way is read back the
                // same way. The factor turns input into drawing units, so 1.2 becomes 60.
                if (double.TryParse(dataProperty.GetValue(_currentData, null).ToString(), out double lengthValue))
                {
                    modelProperty.SetValue(_currentViewer, lengthValue * 50d, null);
                    continue;
                }

                // Values that parse neither as a number nor as a boolean are skipped, and the
                // viewer property keeps its previous value.
                if (bool.TryParse(dataProperty.GetValue(_currentData, null).ToString(), out bool booleanValue))
                {
                    modelProperty.SetValue(_currentViewer, booleanValue, null);
                }
                
            }
        }
        /// <summary>
        /// Lié à la mise à jour des vues modèles de paramètres de la vue.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Check si la vue modèle des paramètres de la vue existe.
            if (_currentViewer == null)
            {
                return;
            }


            // Cas ou l'on a une propriété modifiée dans les paramètres.
            System.Reflection.PropertyInfo dataProperty = _currentData.GetType().GetProperty(e.PropertyName);

            if (dataProperty == null)
            {
                return;
            }

            // Récupération des vues modèles associées à l'entité géométrique et setting des valeurs sur les vues.
            System.Reflection.PropertyInfo modelProperty = _currentViewer.GetType().GetProperty(dataProperty.Name);
            if (modelProperty != null)
            {
                // Same rules as UpdateCurrentData: numbers are multiplied by 50 and booleans are
                // copied as they are.
                if (double.TryParse(dataProperty.GetValue(_currentData, null).ToString(), out double lengthValue))
                {
                    modelProperty.SetValue(_currentViewer, lengthValue * 50d, null);
                    return;
                }

                if (bool.TryParse(dataProperty.GetValue(_currentData, null).ToString(), out bool booleanValue))
                {
                    modelProperty.SetValue(_currentViewer, booleanValue, null);
                }
            }
        }
        #endregion
    }
}
