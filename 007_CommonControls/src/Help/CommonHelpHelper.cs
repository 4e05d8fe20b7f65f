/*
 * Opens a compiled help file using a new, never-shown form as owner, returning silently if the
 * file is missing or anything throws.
 */
using System.IO;
using System.Windows.Forms;

namespace CommonControls.Help
{
  public class CommonHelpHelper
  {
    public static void ShowHelp(string chmFile)
    {
      try
      {
        if (!File.Exists(chmFile))
          return;
        Form form = new Form();
        form.CreateControl();
        System.Windows.Forms.Help.ShowHelp(form, "file://" + chmFile);
      }
      catch
      {
      }
    }
  }
}
