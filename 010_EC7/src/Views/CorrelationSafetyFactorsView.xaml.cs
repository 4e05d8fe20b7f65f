/*
 * Edits the three psi factors of a CorrelationSafetyFactors model in a window, writing each parsed
 * text box value straight into the model as it is typed. The caller sets CorrelationSafety and
 * then calls Init, which records the model's current values and fills the text boxes while a flag
 * keeps the change handler from acting. OK closes and keeps the edits in the model, while Annuler
 * writes the recorded values back before closing.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;


namespace EC7.Views
    {
    /// <summary>
    /// Logique d'interaction pour CorrelationSafetyFactorsView.xaml
    /// </summary>
    public partial class CorrelationSafetyFactorsView : Window, INotifyPropertyChanged
        {
        /// <summary>
        /// The model being edited; it must be set before Init, since Init and every later edit read
        /// and write it directly.
        /// </summary>
        public EC7.Models.CorrelationSafetyFactors  CorrelationSafety;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name only when a handler is attached.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
            {
            if (PropertyChanged != null)
                {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

#region INITIALISATION

        /// <summary>
        /// True only while CorrelationSafety_Loaded fills the text boxes, so the TextChanged
        /// handler ignores those programmatic changes and does not write them back to the model.
        /// </summary>
        bool GlobalInitialise;

        /// <summary>
        /// Values of the model before any edit, restored when the window is cancelled.
        /// </summary>
        bool OriginalSaved;
        double OriginalPsiOE;
        double OriginalPsiOW;
        double OriginalPsiOS;

        /// <summary>
        /// Copies the model's current factors so Annuler can restore them, and marks them as saved.
        /// </summary>
        private void SaveOriginals()
            {
            OriginalPsiOE = CorrelationSafety.PsiOE;
            OriginalPsiOW = CorrelationSafety.PsiOW;
            OriginalPsiOS = CorrelationSafety.PsiOS;
            OriginalSaved = true;
            }

        public void Init()
            {
            CorrelationSafety_Loaded();
            }

        private void CorrelationSafety_Loaded()
            {
            // Saving before the text boxes are filled means cancelling restores the values the
            // window opened with.
            SaveOriginals();
            GlobalInitialise = true;
            txtPsiOE.Text = CorrelationSafety.PsiOE.ToString();
            txtPsiOW.Text = CorrelationSafety.PsiOW.ToString();
            txtPsiOS.Text = CorrelationSafety.PsiOS.ToString();
            GlobalInitialise = false;
            }

#endregion

#region PROPERTIES

        double PsiOEVariable;
        /// <summary>
        /// Window-level values with change notification; the edit handler writes to the model, not
        /// to these.
        /// </summary>
        public double PsiOE
            {
            get { return PsiOEVariable; }
            set
                {
                PsiOEVariable = value;
                OnPropertyChanged("PsiOE");
                }
            }

        double PsiOWVariable;
        public double PsiOW
            {
            get { return PsiOWVariable; }
            set
                {
                PsiOWVariable = value;
                OnPropertyChanged("PsiOW");
                }
            }

        double PsiOSVariable;
        public double PsiOS
            {
            get { return PsiOSVariable; }
            set
                {
                PsiOSVariable = value;
                OnPropertyChanged("PsiOS");
                }
            }

#endregion

#region METHODS

        private void BTN_OK_Click(object sender, RoutedEventArgs e)
            {
            // The edits are already in the model, so nothing more is written.
            Close();
            }

        private void BTN_Annuler_Click(object sender, RoutedEventArgs e)
            {
            // Without saved originals this window has not written to the model, so there is
            // nothing to restore.
            if (OriginalSaved)
                {
                CorrelationSafety.PsiOE = OriginalPsiOE;
                CorrelationSafety.PsiOW = OriginalPsiOW;
                CorrelationSafety.PsiOS = OriginalPsiOS;
                }
            Close();
            } 

        /// <summary>
        /// Writes a typed value straight into the model on every keystroke; Annuler restores the
        /// values held before the first edit.
        /// </summary>
        private void UserDoubleGeo_TextChanged(object sender, TextChangedEventArgs e)
            {
            if (!GlobalInitialise)
                {
                if (!OriginalSaved)
                    {
                    // Covers edits made without Init having run, so cancelling still has values to
                    // restore.
                    SaveOriginals();
                    }
                double _doubleValue = 0d;
                TextBox _textbox = sender as TextBox;
                // A failed parse leaves zero, and a zero result is retried with dots turned into
                // commas: under a comma-decimal culture, "0.35" fails first and "0,35" then parses
                // to 0.35. Text that still fails is stored as 0.
                double.TryParse(_textbox.Text, out _doubleValue);
                if (_doubleValue == 0d)
                    {
                    double.TryParse(_textbox.Text.Replace('.', ','), out _doubleValue);
                    }
                // The Tag of the text box picks which model factor receives the value; a Tag
                // matching none of the three leaves the model unchanged.
                if (_textbox.Tag.ToString().CompareTo("PSIOE") == 0)
                    {
                    CorrelationSafety.PsiOE = _doubleValue;
                    return;
                    }
                if (_textbox.Tag.ToString().CompareTo("PSIOW") == 0)
                    {
                    CorrelationSafety.PsiOW = _doubleValue;
                    return;
                    }
                if (_textbox.Tag.ToString().CompareTo("PSIOS") == 0)
                    {
                    CorrelationSafety.PsiOS = _doubleValue;
                    return;
                    }
                }

            }
        #endregion

        }
    }
