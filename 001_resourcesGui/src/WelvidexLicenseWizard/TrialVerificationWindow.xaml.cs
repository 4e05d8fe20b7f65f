/*
 * Code-behind for the security-code page, which moves focus between six single-digit boxes and
 * fills them from the clipboard. On load it clears the combined code and every TextBox in the
 * window, then focuses the first box in CodePanel. Typing a digit moves focus forward, and
 * Backspace in an empty box moves it back. The Paste command writes the text boxes, while the
 * Paste button writes the CodeDigit properties directly.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Interaction logic for TrialVerificationWindow.xaml
    /// </summary>
    public partial class TrialVerificationWindow : LicenseWizardBaseWindow
    {
        public TrialVerificationWindow(LicenseWizardData data) : base(data)
        {
            InitializeComponent();
        }

        public override LicenseWizardBaseWindow Clone()
        {
            return new TrialVerificationWindow(data);
        }

        /// <summary>
        /// Returns only the base title when there is no data or the localized text is blank;
        /// otherwise it appends " - " and that text.
        /// </summary>
        public override string GetTitle()
        {
            // Append the localized verification title to the base title
            string verificationTitle = this.data?.TrialValidationData.StrTrialCodeVerificationForm;
            return base.GetTitle() + (!string.IsNullOrWhiteSpace(verificationTitle) ? " - " + verificationTitle : string.Empty);
        }

        /// <summary>
        /// Every TextBox found in the visual tree is cleared, whatever it belongs to, not only the
        /// code boxes.
        /// </summary>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Reset input when window is loaded
            var vm = this.DataContext as LicenseWizardData;
            if (vm != null)
            {
                vm.TrialValidationData.TrialVerificationCode = string.Empty;
            }
            var allTextBoxes = this.FindVisualChildren<TextBox>().ToList();
            foreach (var t in allTextBoxes)
            {
                t.Text = string.Empty;
            }

            // Focus moves only when CodePanel's first child is a Border wrapping a TextBox; any
            // other layout leaves focus unchanged.
            if (CodePanel.Children.Count > 0 && CodePanel.Children[0] is Border firstBorder && firstBorder.Child is TextBox firstTextBox)
                firstTextBox.Focus();
        }
        /// <summary>
        /// Handles only the Paste command and marks it handled even when the clipboard text is
        /// rejected, so the default paste into a single box never runs.
        /// </summary>
        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Paste)
            {
                if (Clipboard.ContainsText())
                {
                    var clipboardText = Clipboard.GetText().Trim();
                    // The text is trimmed first, then it must be exactly six characters that
                    // int.TryParse accepts; anything else is ignored.
                    if (clipboardText.Length == 6 && int.TryParse(clipboardText, out _))
                    {
                        // Assumes the first six TextBoxes in visual order are the code boxes;
                        // setting each Text fires TextChanged, which moves focus forward before
                        // the final jump to the last box.
                        var allTextBoxes = this.FindVisualChildren<TextBox>().ToList();

                        // Pass 1: Set all text
                        for (int i = 0; i < 6; i++)
                            allTextBoxes[i].Text = clipboardText[i].ToString();

                        // Pass 2: SINGLE focus jump to last box, cursor at end only
                        allTextBoxes.Last().Focus();
                        allTextBoxes.Last().CaretIndex = allTextBoxes.Last().Text.Length;

                    }
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// Same clipboard check as OnPaste, but writes the view model's digit properties, each of
        /// which rebuilds the combined code. It does nothing if the DataContext is not
        /// LicenseWizardData or has no TrialValidationData.
        /// </summary>
        private void OnPaste_Click(object sender, RoutedEventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                var clipboardText = Clipboard.GetText().Trim();
                if (clipboardText.Length == 6 && int.TryParse(clipboardText, out _))
                {
                    // Inject directly into ViewModel
                    var vm = this.DataContext as LicenseWizardData;
                    if (vm?.TrialValidationData != null)
                    {
                        vm.TrialValidationData.CodeDigit1 = clipboardText[0].ToString();
                        vm.TrialValidationData.CodeDigit2 = clipboardText[1].ToString();
                        vm.TrialValidationData.CodeDigit3 = clipboardText[2].ToString();
                        vm.TrialValidationData.CodeDigit4 = clipboardText[3].ToString();
                        vm.TrialValidationData.CodeDigit5 = clipboardText[4].ToString();
                        vm.TrialValidationData.CodeDigit6 = clipboardText[5].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Blocks input whose first character is not a digit.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!char.IsDigit(e.Text, 0))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Backspace in an empty box moves focus to the previous box with the caret at its end; a
        /// box that still has text keeps the default behavior. This relies on each box sitting in a
        /// Border inside a StackPanel.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null) return;

            if (e.Key == Key.Back && string.IsNullOrEmpty(textBox.Text))
            {
                if (textBox.Parent is Border border &&
                    border.Parent is StackPanel stackPanel)
                {
                    int index = stackPanel.Children.IndexOf(border);
                    if (index > 0)
                    {
                        if (stackPanel.Children[index - 1] is Border previousBorder &&
                            previousBorder.Child is TextBox prevTextBox)
                        {
                            prevTextBox.Focus();
                            prevTextBox.CaretIndex = prevTextBox.Text.Length;
                        }
                    }
                }
            }
        }
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null) return;
            // Only a text of exactly one character advances focus, so clearing a box leaves focus
            // where it is.
            if (textBox.Text.Length == 1)
            {
                MoveFocusToNext(textBox);
            }
        }

        private void MoveFocusToNext(TextBox textBox)
        {
            var allTextBoxes = this.FindVisualChildren<TextBox>().ToList();
            int currentIndex = allTextBoxes.IndexOf(textBox);

            if (currentIndex < allTextBoxes.Count - 1)
                allTextBoxes[currentIndex + 1].Focus();
        }
    }
}
