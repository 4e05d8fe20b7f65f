using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BIMCommonUtils.Controls
{
    /// <summary>
    /// The text box of the add-ins' forms (numbers entered in the unit shown beside it): selects
    /// its whole text on focus so a new value replaces the old one.
    /// </summary>
    public class BIMTextBox : TextBox
    {
        protected override void OnGotKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            SelectAll();
        }
    }

    /// <summary>
    /// A text block for parameter labels: TextToParse is shown with "_x" as subscript and "^x"
    /// as superscript (x: one character, or a {group}).
    /// </summary>
    public class LightweightParameterTextBlock : TextBlock
    {
        public static readonly DependencyProperty TextToParseProperty = DependencyProperty.Register(
            "TextToParse", typeof(string), typeof(LightweightParameterTextBlock),
            new PropertyMetadata(string.Empty, (d, e) => ((LightweightParameterTextBlock)d).Refresh()));

        public string TextToParse
        {
            get { return (string)GetValue(TextToParseProperty); }
            set { SetValue(TextToParseProperty, value); }
        }

        protected virtual void Refresh()
        {
            Fill(TextToParse);
        }

        protected void Fill(string text)
        {
            Inlines.Clear();
            if (string.IsNullOrEmpty(text))
                return;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if ((c == '_' || c == '^') && i + 1 < text.Length)
                {
                    int end = text[i + 1] == '{' ? text.IndexOf('}', i + 1) : i + 1;
                    if (end < 0)
                        end = text.Length - 1;
                    string part = text[i + 1] == '{' ? text.Substring(i + 2, end - i - 2) : text.Substring(i + 1, 1);
                    var run = new Run(part) { BaselineAlignment = c == '_' ? BaselineAlignment.Subscript : BaselineAlignment.Superscript };
                    run.FontSize = FontSize * 0.75;
                    Inlines.Add(run);
                    i = end + 1;
                    continue;
                }
                int next = text.IndexOfAny(new[] { '_', '^' }, i + 1);
                if (next < 0)
                    next = text.Length;
                Inlines.Add(new Run(text.Substring(i, next - i)));
                i = next;
            }
        }
    }

    /// <summary>
    /// A parameter label whose BottomText is shown as the subscript of its name (TextToParse).
    /// </summary>
    public class BIMParameterTextBlock : LightweightParameterTextBlock
    {
        public static readonly DependencyProperty BottomTextProperty = DependencyProperty.Register(
            "BottomText", typeof(string), typeof(BIMParameterTextBlock),
            new PropertyMetadata(string.Empty, (d, e) => ((BIMParameterTextBlock)d).Refresh()));

        public string BottomText
        {
            get { return (string)GetValue(BottomTextProperty); }
            set { SetValue(BottomTextProperty, value); }
        }

        protected override void Refresh()
        {
            Fill(string.IsNullOrEmpty(BottomText) ? TextToParse : TextToParse + "_{" + BottomText + "}");
        }
    }
}
