using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using Xunit;

public class UnitsTests
{
    [Fact]
    public void StressEnteredInKNPerSquareMetreIsShownInKPaAndBack()
    {
        var kNm2 = UnitsHelper.GetUnitByName(GroupsEnum.STRESS.ToString(), "kN/m2");
        var kPa = UnitsHelper.GetDefaultUnit(GroupsEnum.STRESS, false);
        double value = UnitsHelper.GetValue(150, kNm2);

        Assert.Equal(150000, value, 6);
        Assert.Equal(150, value.GetDisplay(kPa));
        Assert.Equal(150, UnitsHelper.GetValue(value.GetDisplay(kPa), kNm2) / 1000);
        Assert.Null(UnitsHelper.GetUnitByName(GroupsEnum.STRESS.ToString(), "kg"));
    }

    [Fact]
    public void RobotUnitsAreSharedAndFormatFollowsPrecision()
    {
        new RobotUnitSettings().SetRobotUnit(GroupsEnum.LENGTH.ToString(), "CENTIMETER", 0.001, 2);
        var unit = new RobotUnitSettings().ListOfProperties[GroupsEnum.LENGTH.ToString()];

        Assert.Equal("12.35 cm", 0.123456.GetDisplayWithUnit(unit).Replace(',', '.'));
        Assert.Equal(1000, new RobotUnitSettings().GetUnitFactor(GroupsEnum.Force.ToString(), "kN"));
    }

    [Fact]
    public void ToleranceComparisons()
    {
        Assert.True(1e6.ComplexEq(1e6 + 0.5));
        Assert.False(1e6.ComplexLt(1e6 + 0.5));
        Assert.True(1e6.ComplexLt(1e6 + 5));
        Assert.False(0.1.Eq(0.1001));
        Assert.True(ValueConversionUtils.IsInRange(3.0000000001, 3, 1));
        Assert.False(ValueConversionUtils.IsInRange(0.5, 3, 1));
        Assert.Equal(1.5, ValueConversionUtils.ParseValue("1,5", new System.Globalization.CultureInfo("pl-PL")));
    }
}
