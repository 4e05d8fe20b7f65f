using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;

using BIMCommonUtils;

using GeoRobot;

using static EC7.Calculation.Calc;
using EC7.Models;
using EC7.Properties;
using EC7.Views;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class LoadsViewModel : BaseViewModel
    {
        #region Public properties

        public bool IsARSAimportWindowActive
        {
            get { return HPNMIAOEPBPAAGACJBIOMEBNLMOMEGKJAFFM; }
            set { HPNMIAOEPBPAAGACJBIOMEBNLMOMEGKJAFFM = value; }
        }

        #endregion Public properties

        #region Commands

        #region Delete all Loads
        /// <summary>
        /// Comand delete all loads
        /// </summary>
        private void DeleteAllLoads()
        {
            // Design loads are cleared without asking; the other load kind needs confirmation
            // first.
            if (IsDesignLoads)
            {
                JEIEKEAIOAIHENBOIAGCGKENPHEGHJIMJCLP.DesignLoads.UserLoadsCombination.Clear();
                // After the user combinations are cleared, the default combinations are recomputed
                // so the list is not left empty.
                JEIEKEAIOAIHENBOIAGCGKENPHEGHJIMJCLP.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI, NGDCILGIOONALCCNEMGONNKLLOOHDDLHJH(JEIEKEAIOAIHENBOIAGCGKENPHEGHJIMJCLP));
                OnPropertyChanged("IsWindowDirty");
            }
            else
            {
                if (MessageBoxResult.OK == MessageBox.Show(Resources.DeleteLoads, Vocabulary.Warning, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation))
                {
                    JEIEKEAIOAIHENBOIAGCGKENPHEGHJIMJCLP.NatureLoads.UserLoadsCombination.Clear();
                    JEIEKEAIOAIHENBOIAGCGKENPHEGHJIMJCLP.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI, NGDCILGIOONALCCNEMGONNKLLOOHDDLHJH(JEIEKEAIOAIHENBOIAGCGKENPHEGHJIMJCLP));
                    OnPropertyChanged("IsWindowDirty");
                }
            }
        }

        #endregion Delete all Loads

        #region Information about changing VA values

        private void ResetVAValues()
        {
            // Zeroes every value shown for the current load and then refreshes the explanation
            // text bound to them.
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.AFPAJEDKBDCCLNNFIAFKKBHCNOODMHCNNDKL = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.CGDJKDOKCNBGGBACIPHMOLCKKFANGCHDIAPO = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.PAPNOGIILFGLDELDHFMLMCDHPJPCPJAFNCOI = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.CAFMJJMMGBDDPFCFPAPCEMCOCLAOGNCIDFML = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.MJPGJCCIALANGLGGHNEFJCDEKPEGOJOCIBLN = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.JGODJCPLKCCMHBJJKHPCNBMFFBGANCAOMEMG = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.GEODBOAKDHOFBGHEKFOEIJMPBNLIHDNLILIC = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.HGLAIADPMEAENAKKNKNDLHFAMEGFLOINNINH = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.JOBECBCPJLNBMGKPBOCHGHMBEMOJEGNODEII = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.OMMKJNHDAJIDCNGFCBPGCCMOLBFCGPAKBICE = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.FBHJMLGEAEJKGFMLEBFCIKKCEBNHENNPGGJO = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.EKHBIAKOKEIGEOFIEFLLPHHILIEDEADEGHNN = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.OGININNLPMPMAHGDDFNAOMLBDCHLBJLKMLGD = 0.0;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.CHCGKFEFDEBFBOLPBFDNJFLMBIDGHEIMLOKL = 0.0;
            OnPropertyChanged("VAexplanation");
        }
        #endregion

        #region Import Loads from ARSA

        private void ExecuteImportLoadsFromARSA()
        {
            ImportLoadsFromARSA();
        }

        private void ImportLoadsFromARSA()
        {
            ShowImportLoadsFromARSAWindow();
        }

        private void ShowImportLoadsFromARSAWindow()
        {
            try
            {
                //Check whether ARSA is running
                Process[] processes = Process.GetProcessesByName(ParameterForARSAcommunication.MEKIDBPNHICPAJHOAFEFGBKDCHBEBONKIBDG);
                // An empty process list means the analysis application is not running; throwing
                // here routes to the warning box below instead of opening the import window.
                if (processes.Count() == 0)
                {
                    throw new Exception(ExceptionMessages.ElementIsNotRunning);
                }

                //Establish connection with ARSA model
                using (var robotGeoManager = new RobotGeoManager())
                {
                    if (robotGeoManager != null)
                    {
                        // Only one import window at a time: a second request while one is open
                        // skips creation and just keeps the flag set.
                        if (!IsARSAimportWindowActive)
                        {
                            ImportDesignLoadsFromARSA importDesignLoadsFromARSA = new ImportDesignLoadsFromARSA();

                            HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.IsDesignLoad = IsDesignLoads;
                            HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.WindowTitle = OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.Title.RemoveForbiddenCharactorsInName();
                            importDesignLoadsFromARSA.DataContext = HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD;
                            // Lets the window's view model close its own window without holding a
                            // reference to the view.
                            HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.CloseActiveWindow =
                                (s, h) =>
                                {
                                    importDesignLoadsFromARSA.Close();
                                };
                            // Subscribed on every opening, so each new window adds another handler
                            // to the same view model.
                            HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.PropertyChanged += HKCDAJMMAHMICEOCGMNGEAKNBCOHOFFLJBPJ;
                            HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.WindowClosed += GGFNJHKPHICKLAKOHOLLEJLIHHMLKCKFKAMK;

                            importDesignLoadsFromARSA.Show();
                        }

                        // Cleared again only by OnImportLoadsFromARSAWindowClosed; if that never
                        // runs, no further import window can be opened.
                        IsARSAimportWindowActive = true;
                    }
                }
            }
            catch (Exception exception)
            {
                // Covers both the not-running case and any failure to connect or build the window;
                // the user sees only the message text.
                MessageBox.Show(exception.Message, Vocabulary.Warning, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void OnImportLoadsFromARSAWindowClosed()
        {
            IsARSAimportWindowActive = false;
        }

        public void GetImportedLoads()
        {
            try
            {
                for (int i = 0; i < HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.ImportedDesignLoadCollectionFromARSA.Count; i++)
                {
                    Load currentLoad = HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.ImportedDesignLoadCollectionFromARSA[i];
                    currentLoad.IsSelected = (HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.ImportedDesignLoadCollectionFromARSA[i]).IsSelected;
                    currentLoad.LimiteState = (HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.ImportedDesignLoadCollectionFromARSA[i]).LimiteState;
                    // Passes the whole imported collection, so the comment for one load can depend
                    // on the other imported loads with the same limit state.
                    currentLoad.Comment = EFMKLPOGIGCJDGPGHDHBDFPCJAICPMIKNENL(currentLoad.LimiteState, HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.ImportedDesignLoadCollectionFromARSA, true, currentLoad.Comment);

                    // Only loads that pass this check against the current list and load kind are
                    // added.
                    if (IHNJLKDIHEDAACLPAIBPBHFHDKOCFNFBKNFJ(currentLoad, this.LoadList, HGDEOKBNFBMAMPAMGANGMBJDPCHFFLGOEHAD.IsDesignLoad))
                    {
                        this.AddImportedLoad(currentLoad);
                    }
                }
            }
            catch { }
            
            OnPropertyChanged("VAexplanation");
            OnPropertyChanged("IsWindowDirty");
        }

        /// <summary>
        /// Copies the imported load's values into the shared edit fields and then commits them
        /// through the usual add path, so an import behaves like a manual entry.
        /// </summary>
        private void AddImportedLoad(Load loadToAdd)
        {
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.OIILDGCINNIKBODAOJHNLMDFCPLINOMOCKMJ = loadToAdd.Title;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.CGDJKDOKCNBGGBACIPHMOLCKKFANGCHDIAPO = loadToAdd.VerticalPlanedLoad;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.CAFMJJMMGBDDPFCFPAPCEMCOCLAOGNCIDFML = loadToAdd.HorizontalPlanedLoad;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.MJPGJCCIALANGLGGHNEFJCDEKPEGOJOCIBLN = loadToAdd.MomentPlanedLoad;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.HGLAIADPMEAENAKKNKNDLHFAMEGFLOINNINH = loadToAdd.VA;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.BFNIHPPHLBGJFDENLODPHIOFDCEJCMAPPGLH = loadToAdd.Comment;
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.JOBECBCPJLNBMGKPBOCHGHMBEMOJEGNODEII = loadToAdd.HorizontalNormalLoad;
            // This field is reset to zero rather than taken from the imported load.
            BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.JGODJCPLKCCMHBJJKHPCNBMFFBGANCAOMEMG = 0.0;

            PIMJEDEOKFOGAINLLLEPBBKAPGLNMPKGFNKG(false, true);
        }
        #endregion Import Loads from ARSA
        #endregion Commands
    }
}
