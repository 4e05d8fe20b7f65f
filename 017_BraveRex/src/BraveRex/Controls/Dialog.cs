using System.Globalization;
using System.Windows;
using BraveRex.Controls.Dialogs.Model;
using BraveRex.Controls.Dialogs.View;
using BraveRex.Controls.Dialogs.ViewModel;

namespace BraveRex.Controls
{
    /// <summary>
    /// Opens the dialogs of this assembly.
    /// </summary>
    public static class Dialog
    {
        /// <summary>
        /// Shows the design-settings dialog over the model, its texts in the given culture and its
        /// default approach taken from the national annex. OK writes the edits into the model's
        /// current approach; the result is the dialog's.
        /// </summary>
        public static bool? StartDesignSettingsDialog(DesignSettingsDialogModel model, CultureInfo culture, CultureInfo nationalAnnex, Window owner)
        {
            Dialogs.Properties.Resources.Culture = culture;
            // The view model reads the annex while it loads the selected approach.
            model.Annex = nationalAnnex;

            DesignSettingsDialogView view = new DesignSettingsDialogView();
            view.Owner = owner;
            view.DataContext = new DesignSettingsDialogViewModel(model);
            return view.ShowDialog();
        }
    }
}
