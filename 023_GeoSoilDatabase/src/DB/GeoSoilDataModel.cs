using System;
using System.ComponentModel;
using System.Windows;
using GeoSoilDatabase.Resource;
using static System.Math;

namespace GeoSoilDatabase.DB;

/// <summary>
///   Represents a group of <see cref="GeoSoilEntity" /> that form a soil model.
/// </summary>
[Serializable]
public class GeoSoilDataModel : GeoSoilEntity, IDisposable
{
    public static double ProfileScale = 1;

    public GeoSoilDataModel() { }

    /// <summary>
    ///   A new layer chained below <paramref name="previousModel" /> (null for the top layer).
    /// </summary>
    public GeoSoilDataModel(GeoSoilDataModel previousModel)
    {
        SetNewPreviousModel(previousModel);
    }

    private bool _isLastLayer;

    /// <summary>
    ///   True if this <see cref="GeoSoilDataModel" /> is the last one of the
    ///   layers of a circuit.
    /// </summary>
    public bool IsLastLayer
    {
        get => _isLastLayer;
        set
        {
            _isLastLayer = value;
            NotifyPropertyChanged(nameof(IsLastLayer));
            // T may depend on whether this is the last layer, so it is raised again here.
            NotifyPropertyChanged("T");
        }
    }

    /// <summary>
    ///   Used to connect each <see cref="GeoSoilDataModel" /> to its
    ///   neighbour associated with the layer above it.
    /// </summary>
    private GeoSoilDataModel _previousModel;

    /// <summary>
    ///   Global model id.
    /// </summary>
    public long GUID { get; set; }

    double _h;

    double _z;

    private int _gId;

    /// <summary>
    ///   True once this <see cref="GeoSoilDataModel" /> has a name.
    /// </summary>
    public bool IsInitialized
    {
        get => G_Name != null;
        set { }
    }

    /// <summary>
    /// The top of a layer is the bottom of the layer above, or 0 for the first layer.
    /// </summary>
    private double TopValue => _previousModel?.Z ?? 0;

    public double Z
    {
        get => _z;
        set
        {
            if (_z == value) return;
            // Only negative depths are accepted, and a layer's bottom must lie strictly below the
            // bottom of the layer above; any other value is ignored without notice.
            if (!(value < 0)) return;
            if (_previousModel != null && !(_previousModel.Z > value)) return;
            _z = value;
            // Z and H keep each other in step: with a top of -2 and Z set to -5, H becomes 3;
            // setting H then computes the same Z again, so the equality checks stop the mutual
            // calls from looping.
            if (H != Abs(TopValue - _z)) H = Abs(TopValue - _z);
            NotifyPropertyChanged(nameof(Z));
            NotifyPropertyChanged("Zref");
        }
    }

    public double Ztop
    {
        get => TopValue;
        set
        {
            // Moving this layer's top moves the bottom of the layer above, and that layer's change
            // event then brings this layer back in line. The top layer's top is fixed at 0.
            if (_previousModel != null) _previousModel.Z = value;
        }
    }

    public double H
    {
        get => _h;
        set
        {
            // Zero, negative and NaN thicknesses are ignored, so a layer never has zero height.
            if (!(value > 0)) return;
            _h = value;
            // The layer top stays fixed and the bottom moves: with a top of -2 and H set to 3, Z
            // becomes -5.
            if (Z != TopValue - Abs(_h)) Z = TopValue - Abs(_h);
            NotifyPropertyChanged(nameof(H));
        }
    }


    public string G_IdString => _gId == 0 ? string.Empty : _gId.ToString();

    public int G_Id
    {
        get => _gId;
        set
        {
            _gId = value;
            NotifyPropertyChanged(nameof(G_Id));
            NotifyPropertyChanged(nameof(G_IdString));
        }
    }


    public long G_Color_Long
    {
        get => G_Name != null ? G_Color : 0;
        set => G_Color = value;
    }

    public double G_IDILValidated
    {
        get => g_IDIL;
        set
        {
            if (g_IDIL == value) return;
            if (validIDIL(value)) G_IDIL = value;
        }
    }


    #region private Methods - helps to improve the performance and make the GeoSoilDataTable [Observable]

    /// <summary>
    ///   Handles Property Change for recalculate the Height
    ///   <param name="sender"></param>
    ///   <param name="el"></param>
    ///   <see cref="GeoSoilDataModel" />
    /// </summary>
    private void OnPreviousModelChanged(object sender, PropertyChangedEventArgs el)
    {
        // Only a change in the bottom depth of the layer above affects this layer's geometry.
        if (el.PropertyName != nameof(Z)) return;

        if (IsLastLayer)
        {
            // The last layer stretches down to -ProfileScale. With ProfileScale 10 and the layer
            // above ending at -4, H becomes 6; once the layer above reaches -ProfileScale or
            // deeper, the value 1 is used instead.
            var height = -ProfileScale < _previousModel.Z ? ProfileScale + _previousModel.Z : 1;
            // The last layer is never thinner than a tenth of ProfileScale, so with ProfileScale
            // 10 it keeps at least 1.
            H = height < ProfileScale * .1 ? ProfileScale * .1 : height;
            NotifyPropertyChanged("Hef");
        }

        // After the layer above moves, this layer keeps its thickness and shifts its bottom to
        // match the new top.
        Z = TopValue - H;
    }

    /// <summary>
    ///   Sets the shared information of the layer like Name, Consolid and Moisture_Type
    ///   given a Property name a value to be set on the object
    ///   <param name="propertyName">can be Name, Color, Consolid, Moisture_Type, or their binding paths G_Name, G_Color, G_Consolid, G_MoistureType</param>
    /// </summary>
    public void SetPropertyValue(string propertyName, object value)
    {
        switch (propertyName)
        {
            case "Name":
            case "G_Name":
                // Setting a name gives the model a new GUID taken from the current clock ticks.
                GUID = DateTime.Now.Ticks;
                G_Name = (string)value;
                break;
            case "Consolid":
            case "G_Consolid":
                G_Consolid = (string)value;
                break;
            case "Moisture_Type":
            case "G_MoistureType":
                G_MoistureType = (string)value;
                break;
            case "Color":
            case "G_Color":
                G_Color = (long)value;
                break;
        }
    }

    /// <summary>
    ///   While creating a new <see cref="GeoSoilDataModel" />, attach the <see cref="_previousModel" />
    ///   to the newly created one to update the properly Height and
    ///   order does not become messed.
    ///   <param name="newModel"></param>
    /// </summary>
    public void SetNewPreviousModel(GeoSoilDataModel newModel)
    {
        // if user remove and reinsert a layer on the same 
        // direction, the pointers are not being created correctly
        // cause the object removed was not detached from the listener.
        if (_previousModel != null) _previousModel.PropertyChanged -= OnPreviousModelChanged;
        _previousModel = newModel;
        // The subscription is what keeps this layer following the layer above, so it has to be
        // removed again on detach or Dispose.
        if (newModel != null) newModel.PropertyChanged += OnPreviousModelChanged;
    }

    /// <summary>
    ///   Purpose is to not expose the public field, although I only read at
    ///   this part of the lib lol. <see cref="_previousModel" />
    ///   <returns></returns>
    /// </summary>
    public GeoSoilDataModel GetPreviousModel()
    {
        return _previousModel;
    }

    /// <summary>
    ///   Return the right most common properties of the object to <see cref="GeoSoilAreaModel" /> for grouping.
    ///   <param name="propertyName"></param>
    /// </summary>
    public string GetStringValue(string propertyName)
    {
        switch (propertyName)
        {
            case "Name":
            case "G_Name":
                return G_Name;
            case "Consolid":
            case "G_Consolid":
                return G_Consolid;
            case "Moisture_Type":
            case "G_MoistureType":
                return G_MoistureType;
            default:
                return null;
        }
    }

    /// <summary>
    ///   After a model is deserialized, notifies the listeners so the values
    ///   are refreshed.
    /// </summary>
    public void RefreshValuesFromNorm()
    {
        if (G_Name != null)
            NotifyPropertyChanged(nameof(G_Name));
    }

    /// <summary>
    ///   Method responsible for check if a value is within the allowed range of the calculation method.
    ///   <returns></returns>
    /// </summary>
    private bool validIDIL(double value)
    {
        var returnVal = true;
        string message = null;
        // Range checks apply only to named layers that use this calculation method; in every other
        // case the value passes.
        if (IsInitialized && G_CalcMet == "Norma Localizada")
        {
            if (!G_IsCohesive)
            {
                if (value < .2)
                    message = Strings.V_IDMessage;
                else if (value > 1) message = Strings.V_IDMessage;
            }
            else if (value < 0 || value > .75)
            {
                message = Strings.V_ILMessage;
            }
        }

        if (message != null)
        {
            // A rejected value shows a modal warning, so this setter is meant to be called from
            // the UI thread.
            MessageBox.Show(message, Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            returnVal = false;
        }

        return returnVal;
    }

    #endregion

    #region Memory Cleanliness

    /// <summary>
    ///   This is just used when the <see cref="GeoSoilDataModel" />
    ///   is not used anymore to prevent the memory leak
    /// </summary>
    public void Dispose()
    {
        if (_previousModel != null) _previousModel.PropertyChanged -= OnPreviousModelChanged;
        _previousModel = null;
    }

    #endregion
}
