using BraveRex.Converters;
using Xunit;

namespace BraveRex.Tests
{
    public class ConvertersTests
    {
        [Fact]
        public void UnitsConvertAppliesTheNamedConversionOrAFactor()
        {
            Assert.Equal(2.5, Units.Convert("ValueToKilo", 2500.0), 9);
            Assert.Equal(250.0, Units.Convert("ValueToMilli", 0.25), 9);
            Assert.Equal(3.0, Units.Convert("1.5", 2.0), 9);
            Assert.True(double.IsNaN(Units.Convert("NoSuchUnit", 1.0)));
            Assert.True(double.IsNaN(Units.Convert("", 1.0)));
        }

        [Fact]
        public void ImperialUnitsGoToSI()
        {
            Assert.Equal(6.894757, Units.KipOnSquareInchToPascal(1.0) / 1e6, 6);
            Assert.Equal(2.714471, Units.KipOnCubicInchToNewtonOnCubicMeter(1.0) / 1e8, 6);
            Assert.Equal(3.048, Units.FootToMeter(10.0), 9);
        }

        [Fact]
        public void LetterNumberingRoundTrips()
        {
            Assert.Equal("BB", Strings.NumberToAAA(27));
            Assert.Equal("bb", Strings.NumberToAAA(27, false));
            Assert.Equal(27, Strings.AAAToNumber("bb"));
            Assert.Equal(-1, Strings.AAAToNumber("B1"));
            Assert.Equal("MCMXCIV", Strings.NumberToRoman(1994));
            Assert.Equal(string.Empty, Strings.NumberToRoman(4000));
        }
    }
}
