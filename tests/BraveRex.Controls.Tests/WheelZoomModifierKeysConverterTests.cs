using System;
using System.Windows.Input;
using BraveRex.Controls.Input;
using Xunit;

namespace BraveRex.Controls.Tests
{
    public class WheelZoomModifierKeysConverterTests
    {
        [Fact]
        public void ModifierKeysRoundTripThroughTheirText()
        {
            var converter = new WheelZoomModifierKeysConverter();
            string text = (string)converter.ConvertTo(null, null, ModifierKeys.Control | ModifierKeys.Alt, typeof(string));
            Assert.Equal("Ctrl+Alt", text);
            Assert.Equal(ModifierKeys.Control | ModifierKeys.Alt, converter.ConvertFrom(null, null, text));
            Assert.Equal(ModifierKeys.Control, converter.ConvertFrom(null, null, " control "));
            Assert.Throws<NotSupportedException>(() => converter.ConvertFrom(null, null, "Ctrl+Hyper"));
        }
    }
}
