/*
 * Interface for the geotechnical data service window. It exposes the soil data collections, the
 * strata number list, the drawing, water, interpolation and settlement options, and the database
 * language. It also raises property-change notifications through INotifyPropertyChanged.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using GeoCommonUtils;
using GeoSoilProfile.Extensions.ExtensionBase;
using GeoSoilDatabase.DB;
using GeoSoilDatabase;

namespace GeoSoilProfile
{
    /// <summary>
    /// Interfejs dostępowy do GeoDataService (głównego okna serwisu danych geotechnicznych)
    /// </summary>
    public interface IGeoDataService : INotifyPropertyChanged
    {
        ObservableCollection<GeoSoilDataModel> GetCollection();

        ObservableCollection<int> StrataList { get; }

        ObservableCollection<int> RefreshStrataList();

        //
        // Cechy okna serwisu danych geotechnicznych
        //
        bool IsDrawingDisabled {get;set;}
        bool IsInterpolationDefinedByUser {get;set;}
        bool IsWaterPresent { get; set; }
        bool IloscOsiadajacychChecked { get; set; }
        int ActiveViewerId { get; set; }
        int SelectedProfile { get; set; }
        int IloscOsiadajacych {get;set;}
        double InterpolationLevel { get; set; }
        double MinimumScale {get;set;}
        double WaterLevel {get;set;}
        ObservableCollection<GeoSoilDataModel> DataTestCollection { get; set; }

        /// <summary>
        /// Pozwala usunąć stałe (&lt;=Silverlight3) problemy z ObCollection Move
        /// </summary>
        bool ObColl_Move_SLWorkaround { get; set; }
        /// <summary>
        /// Takes the concrete GeoDataService class rather than this interface, so any implementer
        /// and caller both depend on that class.
        /// </summary>
        void CopySelected(GeoDataService geoDataService);
        /// <summary>
        /// Public, so code outside the implementation can raise PropertyChanged for a property it
        /// names.
        /// </summary>
        void OnPropertyChanged(string propertyName);

        LocalizationNameEnum DatabaseLanguage { get; set; }
    }
}
