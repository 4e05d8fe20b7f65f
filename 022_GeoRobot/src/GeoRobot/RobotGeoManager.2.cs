using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using GeoRobot.Resource;

using RobotOM;

namespace GeoRobot
{
    /// <summary>
    /// Single shared connection to the analysis application; GetThis creates it lazily, GetNewThis
    /// replaces it, Dispose clears both the connection and the shared instance.
    /// </summary>
    public class RobotGeoManager : IDisposable
    {
        #region Fields

        private static RobotGeoManager _This;
        private IRobotApplication _RobotGeoAplication;

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor. Korzystanie z jednego modułu zawsze w tej samej sesji (GetThis); EC7 łączy się
        /// nim także wprost
        /// </summary>
        public RobotGeoManager()
        {
            // Próba powiązania
            _RobotGeoAplication = RobotConnection.Connection(false);

            // Ustawienie, czy Robot jest połączony
            RobotGeoData.GetThis.IsActiveRobot = (_RobotGeoAplication == null || _RobotGeoAplication.Visible == 0) ? false : true;
        }

        /// <summary>
        /// Właściwość metody, dostęp do obiektu na innych klasach żeby nie mogły tworzyc obiektu
        /// </summary>
        public static RobotGeoManager GetThis
        {
            get
            {
                if (_This == null)
                {
                    _This = new RobotGeoManager();
                }

                return _This;
            }
        }
        /// <summary>
        /// Właściwość metody, nowy this
        /// </summary>
        public static RobotGeoManager GetNewThis
        {
            get
            {
                // Always opens a fresh connection and replaces the shared instance, so earlier
                // references to GetThis keep the old connection object.
                _This = new RobotGeoManager();

                return _This;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Właściwość metody, zwraca obiekt na RSA
        /// </summary>
        public IRobotApplication RobotGeoAplication
        {
            // Reads the connection through the shared instance, not this one, so an instance kept
            // after GetNewThis or Dispose sees the current shared state, or throws after Dispose.
            get { return _This._RobotGeoAplication; }
        }
        /// <summary>
        /// Właściwość metody,  zwraca czy RSA jest zainicjalizowany
        /// </summary>
        public bool IsRobotConnected
        {
            get { if(_RobotGeoAplication != null) {return true;}return false; }
        }

        #endregion

        #region Metody proste

        /// <summary>
        /// Zwraca wersję projektu
        /// </summary>
        /// <returns>Wersja</returns>
        public double GetRobotVersion()
        {
            if (_RobotGeoAplication != null)
            {
                return this._RobotGeoAplication.Version;
            }

            return 0.0;
        }
        /// <summary>
        /// Ustawienie danych w RobotGeoData na podstawie programu Robot
        /// </summary>
        public void SetToRobotGeoData()
        {
            if (_RobotGeoAplication != null)
            {
                SelectedBar.SetToRobotGeoData(_RobotGeoAplication);
            }
        }
        /// <summary>
        /// Wybieranie pali za proces obliczeniowy
        /// </summary>
        /// <returns>Wybór pali</returns>
        public bool PrepareToSelectePile()
        {
            // Without a connection no selection is prepared and false is returned.
            return _RobotGeoAplication != null ? RobotGeoData.GetThis.PrepareToSelectePile() : false;
        }
        /// <summary>
        /// Zaznaczenie wybranego pala
        /// </summary>
        public void SetSelectionPile(int pileID)
        {
            if (_RobotGeoAplication != null)
            {
                // Indices at or beyond the pile count are ignored silently; a negative index is
                // not checked here.
                if (pileID < RobotGeoData.GetThis.Piles.Count())
                {
                    RobotGeoPile pile = RobotGeoData.GetThis.Piles[pileID];

                    pile.IsSelectedForCalculation = true;

                    RobotGeoData.GetThis.Piles[pileID] = pile;
                }
            }
        }
        /// <summary>
        /// Odselekcja wszystkich prętów
        /// </summary>
        public void DeSelectedUserBars()
        {
            if (_RobotGeoAplication != null)
            {
                SelectedBar.DeSelectedUserBar(_RobotGeoAplication);
            }
        }

        #endregion

        #region Metody Support

        /// <summary>
        /// Ustawienie podpory na konkretnym palu
        /// </summary>
        public int SetSupport(RobotGeoPile pile, double offsetZ,
            double kxx, double kxy, double kz,
            int hx, int hy, int hz,
            double alfa, double beta, double gamma)
        {
            if (_RobotGeoAplication != null)
            {
                return RoborSupport.Set(_RobotGeoAplication.Project.Structure, pile, offsetZ,
                    kxx, kxy, kz, hx, hy, hz,
                    alfa, beta, gamma);
            }

            // -1 means no connection; otherwise the value comes from RoborSupport.Set.
            return -1;
        }
        /// Ustawienie podpory na konkretnym palu
        public int SetSupport(int pileID, double x, double y, double z,
            double kxx, double kxy, double kz,
            int hx, int hy, int hz,
            double alfa, double beta, double gamma)
        {
            if (_RobotGeoAplication != null)
            {
                return RoborSupport.Set(_RobotGeoAplication.Project.Structure, pileID, x, y, z,
                    kxx, kxy, kz, hx, hy, hz,
                    alfa, beta, gamma);
            }

            return -1;
        }
        /// <summary>
        /// Ustawienie podpory poziomej na konkretynym palu
        /// </summary>
        public void SetHorizontalSupport(RobotGeoPile pile, double kp)
        {
            if (_RobotGeoAplication != null)
            {
                RoborSupport.SetHorizontal(_RobotGeoAplication.Project.Structure, pile, kp);
            }
        }
        
        /// <summary>
        /// Usunięcie pojedyńczej podpory
        /// </summary>
        /// <param name="barId">ID pręta</param>
        public void DeleteSupport(int barId)
        {
            if (_RobotGeoAplication != null)
            {
                RoborSupport.DeleteSupports(_RobotGeoAplication.Project.Structure, barId);
            }
        }
        /// <summary>
        /// Kopiowanie podpory
        /// </summary>
        public void CopySupport(int nodeId, double dx, double dy, double dz)
        {
            if (_RobotGeoAplication != null)
            {
                RoborSupport.CopySupport(_RobotGeoAplication.Project.Structure, nodeId, dx, dy, dz);
            }
        }
        /// <summary>
        /// Kopiowanie podpory
        /// </summary>
        public void CopySupport(List<int> nodesID, List<System.Windows.Point> moveVectors)
        {
            if (_RobotGeoAplication != null)
            {
                RoborSupport.CopySupport(_RobotGeoAplication.Project.Structure, nodesID, moveVectors);
            }
        }
        /// <summary>
        /// Kopiowanie wszystkich zaznaczonych
        /// </summary>
        public void CopySelectedSupport(double dx, double dy, double dz)
        {
            if (_RobotGeoAplication != null)
            {
                RoborSupport.CopySelectedSupport(_RobotGeoAplication.Project.Structure, dx, dy, dz);
            }
        }
        /// <summary>
        /// Zaznaczanie wszystkich w licie Id
        /// </summary>
        public void SelectingSupportByID(List<int> supportsID)
        {
            // A null or empty list is ignored, so RoborSupport is called only when there are IDs
            // to select.
            if (_RobotGeoAplication != null && supportsID != null && supportsID.Count > 0)
            {
                RoborSupport.SelectingSupportByID(_RobotGeoAplication.Project.Structure, supportsID);
            }
        }
        /// <summary>
        /// Odznaczenie wszystkich
        /// </summary>
        public void DeSelectAll()
        {
            if (_RobotGeoAplication != null)
            {
                RoborSupport.DeSelectAll(_RobotGeoAplication.Project.Structure);
            }
        }
        /// <summary>
        /// Odznaczenie
        /// </summary>
        public void DeSelect(RobotObjectType robotObjectType)
        {
            if (_RobotGeoAplication != null)
            {
                RoborSupport.DeSelect(_RobotGeoAplication.Project.Structure, robotObjectType);
            }
        }
        /// <summary>
        /// Tymczasowa funkcja, która odznacza pal wtedy gdy pochylenie pala jest
        /// > 2.0. Aby nie było takiej sytuacji, że zaznaczone są pale pochylone i takie
        /// nie pochylone.
        /// </summary>
        public void UnselectPileIfSlopeIsTooLarge()
        {
            if (!RobotGeoData.GetThis.IsSelectedData)
            {
                return;
            }

            // Indices are collected first and changed in a second pass so the Piles collection is
            // never assigned to while it is being enumerated.
            List<int> idOFPile = new List<int>();
            int i = 0;

            // Wyszukanie zaznaczonych pali o zbyt dużym pochyleniu..
            foreach (RobotGeoPile pile in RobotGeoData.GetThis.Piles)
            {
                // A pile is treated as too steep when its vertical length is under half its full
                // length, e.g. vertical 4.0 over length 10.0 gives 0.4 and the pile is unselected,
                // while 6.0 over 10.0 gives 0.6 and it stays.
                if (pile.IsSelectedForCalculation && pile.VerticalLength() / pile.Length() < 0.5)
                {
                    idOFPile.Add(i);
                }

                i++;
            }

            // Odznaczenie znalezionych pali..
            foreach (int id in idOFPile)
            {
                // The pile is read, changed and written back by index, so the change reaches the
                // stored list even when RobotGeoPile is a value type.
                RobotGeoPile pileTemp = RobotGeoData.GetThis.Piles[id];

                pileTemp.IsSelectedForCalculation = false;

                RobotGeoData.GetThis.Piles[id] = pileTemp;
            }
        }

        #endregion

        #region Metody inne

        /// <summary>
        /// Metoda wyświetlająca informację o połączeniu
        /// stanowiącym o powodzeniu procesu obliczeniowego
        /// </summary>
        public void ShowPiterConnectionMessageBox()
        {
            string message = string.Empty;
            int pileNo = -1;
            // A connection whose window is hidden counts as not visible; then the message stays
            // empty and an empty box is shown.
            bool isRobotVisible = _RobotGeoAplication != null && _RobotGeoAplication.Visible != 0;

            if (isRobotVisible)
            {
                if (RobotGeoData.GetThis.IsActiveRobot)
                {
                    foreach (RobotGeoPile pile in RobotGeoData.GetThis.Piles)
                    {
                        if (pile.IsSelectedForCalculation)
                        {
                            pileNo = pile.Id;
                            break;
                        }
                    }

                    // The first selected pile with a positive Id is named in the message.
                    if (pileNo > 0)
                    {
                        message += string.Format("{0}{1}", Environment.NewLine,
                            string.Format(RobotGeoStrings.RobotAnalysisPileNo, pileNo));
                    }
                    else
                    {
                        message += string.Format(RobotGeoStrings.RobotNotCorrectSelectionGroup, Environment.NewLine);
                    }
                }
                else
                {
                    message += string.Format("{0}{1}", Environment.NewLine, RobotGeoStrings.RobotNotSelected);
                }
            }
            
            MessageBox.Show(message, RobotGeoStrings.PopupInformation, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        /// <summary>
        /// Wyświetla informację o połączeniu z programem Robot
        /// i o zaznaczonych palach
        /// </summary>
        public void ShowConnectionMessageBox()
        {
            string message = string.Empty;

            bool isRobotVisible = _RobotGeoAplication != null && _RobotGeoAplication.Visible != 0;

            // Informacja o połączeniu z RSA
            message += !isRobotVisible ? RobotGeoStrings.RobotNotActive : string.Format(RobotGeoStrings.RobotActive, GetRobotVersion());

            if (isRobotVisible)
            {
                // Zaznaczone są pale w danych
                if (RobotGeoData.GetThis.IsSelectedData)
                {
                    bool column = false;

                    foreach (RobotGeoPile p in RobotGeoData.GetThis.Piles)
                    {
                        RobotGeoSection section = p.CrossSection;

                        if (section.IsCorrectSectionForCalculationPile())
                        {
                            column = true;
                            break;
                        }
                    }

                    string pile = "Pile";

                    // Appends the data description, the text "Pile" and "True" or "False",
                    // depending on whether any pile has a section that passes
                    // IsCorrectSectionForCalculationPile.
                    message += string.Format("{0}{1}{2}",
                        RobotGeoData.GetThis.ToString(),
                        pile,
                        column.ToString());

                    String imp = "Piles:";

                    foreach (RobotGeoPile p in RobotGeoData.GetThis.Piles)
                    {
                        if (p.IsSelectedForCalculation)
                        {
                            // Each selected pile overwrites imp rather than appending, so only the
                            // last selected Id ends up in the message.
                            imp = " " + p.Id.ToString();
                        }
                    }

                    message += string.Format("{0}", imp);
                }
                else
                {
                    // No format items are present, so the empty argument array leaves the text
                    // unchanged.
                    message += string.Format("No piles selected.", new object[0]);
                }
            }

            // Wyświetlanie okienka z informacjami o połączeniu
            MessageBox.Show(message, RobotGeoStrings.PopupInformation, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        /// <summary>
        /// Pobiera ustawiony język przez ustawienia
        /// lokalne albo z opcji programu Robot
        /// </summary>
        /// <param name="languageEnum">Rodzaj języka</param>
        /// <returns>Język ustawienia</returns>
        public int GetLanguage(LanguageEnum languageEnum)
        {
            int language;
            
            // The value chosen by the switch always replaces this initial value; RegionalSettings
            // and any unlisted value map to the regional language.
            IRobotLanguage currentLanguage = IRobotLanguage.I_L_PRINTOUT;

            switch (languageEnum)
            {
                case LanguageEnum.WorkingLanguage:
                    currentLanguage = IRobotLanguage.I_L_WORK;
                    break;
                case LanguageEnum.PrintoutLanguage:
                    currentLanguage = IRobotLanguage.I_L_PRINTOUT;
                    break;
                default:
                    currentLanguage = IRobotLanguage.I_L_REGIONAL;
                    break;
            }
            
            if (_RobotGeoAplication != null)
            {
                language = _RobotGeoAplication.Kernel.Preferences.GetLanguage(currentLanguage);
            }
            else
            {
                // Without a connection 0 is returned, which GetLanguageAsCultureName maps to the
                // default culture.
                language = 0;
            }
            
            return language;
        }
        /// <summary>
        /// Pobiera język jako tekst jak jest używa kultura
        /// </summary>
        public string GetLanguageAsCultureName(LanguageEnum languageEnum)
        {
            string de;
            
            int language = 0;

            if (GetThis.RobotGeoAplication != null)
            {
                language = GetLanguage(languageEnum);
            }
            
            // Only the three listed codes map to specific cultures; every other code, including 0
            // without a connection, falls back to en-GB.
            switch (language)
            {
                case 33:
                    de = "de-DE";
                    break;
                case 44:
                    // Code 44 and the default give the same culture.
                    de = "en-GB";
                    break;
                case 48:
                    de = "es-ES";
                    break;
                default:
                    de = "en-GB";
                    break;
            }

            return de;
        }

        #endregion

        #region Metody odswiezajace i statyczne

        /// <summary>
        /// Pobranie statycznych jednostek dluogsci
        /// </summary>
        public void GetStaticUnits()
        {
            // Passes the connection even when it is null; no check is made here.
            RobotGeoStaticUnit.GetData(_RobotGeoAplication);
        }
        /// <summary>
        /// Zwraca obiekt jednstki
        /// </summary>
        public RobotGeoUnit GetUnits()
        {
            // Creates a new unit object on every call, also when the connection is null.
            return new RobotGeoUnit(this._RobotGeoAplication);
        }
        /// <summary>
        /// Odswieza widok w programie Robot
        /// </summary>
        public void Refresh()
        {
            if(_RobotGeoAplication != null)
            {
                RobotViewMngr viewMngr = _RobotGeoAplication.Project.ViewMngr;
                
                viewMngr.Refresh();
            }
        }
        /// <summary>
        /// Minimalizuje okno RSA po procesie obliczenia pala
        /// </summary>
        public void MinimalizeWindow()
        {
            if(_RobotGeoAplication != null)
            {
                // Only minimises the window; it is not closed or released.
                _RobotGeoAplication.Window.State = IRobotWindowState.I_WS_MINIMIZE;
            }
        }

        #endregion

        /// <summary>
        /// Metoda zwalnia pamięć.
        /// </summary>
        public void Dispose()
        {
            // Only drops references; the application process and its window stay as they are.
            _RobotGeoAplication = null;
            _This = null;
        }

        /// <summary>
        /// The numeric values are part of the contract, since callers may cast ints to this enum.
        /// </summary>
        public enum LanguageEnum : int
        {
            RegionalSettings = 0,
            WorkingLanguage = 1,
            PrintoutLanguage = 2,
        }

        public enum RobotObjectType : int
        {
            Bar = 0,
            Case = 1,
            Famyly = 2,
            FineElement = 3,
            Geometry = 4,
            Object = 5,
            Panel = 6,
            Uudefined = 7,
            Volume = 8,
            Node = 9,
            All = 10,
        }
    }
}
