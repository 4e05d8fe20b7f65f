/*
 * Shows an element only when the Windows Media Player executable under Program Files has a major
 * file version at least the minimum given by the bound value.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;

namespace BraveRex.Converters
{
  /// <summary>
  /// Converts values if MediaElelemnt is supported to its corresponding <see cref="Visibility"/> value.
  /// </summary>
  public class MediaElelemntAvailabilityToVisibility : IValueConverter
  {
    #region IValueConverter members
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      bool success;
      int version = 10;
      // A value that doesn't parse as an integer falls back to a minimum of 10; "12" needs major
      // version 12 or later.
      success=int.TryParse(value.ToString(),out version);

      if (!success)
      {
        version = 10;
      }

      object result;

      try
      {
        // Any failure reading the file version, such as a missing executable, falls through to
        // Collapsed.
        var vInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Windows Media Player", "wmplayer.exe"));

        if (vInfo.FileMajorPart >= version)
        {
          result = Visibility.Visible;
          return result;
        }
      }
      catch { }

      result = Visibility.Collapsed;
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
    #endregion
  }
}
