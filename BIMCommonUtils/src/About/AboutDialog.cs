using System.Windows;
using System.Windows.Controls;

namespace BIMCommonUtils.About
{
    /// <summary>
    /// The About box: the program's name and version, closed by OK.
    /// </summary>
    public class AboutDialog : Window
    {
        public AboutDialog(string applicationName, string version)
        {
            Title = applicationName;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var ok = new Button { Content = "OK", IsDefault = true, IsCancel = true, MinWidth = 75, Margin = new Thickness(0, 12, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => Close();
            var panel = new StackPanel { Margin = new Thickness(16) };
            panel.Children.Add(new TextBlock { Text = applicationName, FontWeight = FontWeights.Bold, FontSize = 16 });
            panel.Children.Add(new TextBlock { Text = version });
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
