using System.Linq;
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

    // EC7's start sets the host's units under its own names, none of them a group;
    // each call leaves the groups as they were, and a factor asked of such a name still throws.
    [Fact]
    public void AppsRobotUnitsUnderNamesThatAreNoGroupLeaveTheGroupsUnchanged()
    {
        var settings = new RobotUnitSettings();
        string before = string.Join("|", settings.ListOfProperties.Select(p => p.Key + p.Value));
        settings.SetRobotUnit("x", "m", 0.001, 2);
        settings.SetRobotUnit("y", "m", 1e-05, 2);
        settings.SetRobotUnit("z2", "m", 0.001, 2);
        settings.SetRobotUnit("fz", "kN", 0.001, 2);
        settings.SetRobotUnit("mx", "kNm", 0.001, 2);
        settings.SetRobotUnit("fx", "kN", 0.001, 2);
        settings.SetRobotUnit("Msx", "kNm", 1000, 0);
        settings.SetRobotUnit("Msy", "kNm", 1, 4);
        settings.SetRobotUnit("Nsd", "kN", 1000, 1);
        settings.SetRobotUnit("Vsd", "kN", 1e-05, 2);
        settings.SetRobotUnit("Td", "kN", 1, 1);
        settings.SetRobotUnit("Sd", "kN", 0.01, 2);
        settings.SetRobotUnit("c_x-y-fi-z", "%", 0.01);
        Assert.Equal(before, string.Join("|", settings.ListOfProperties.Select(p => p.Key + p.Value)));
        Assert.Throws<UnitsHelperException>(() => settings.GetUnitFactor("x", "m"));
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
