using System;
using System.Linq;
using System.Reflection;
using NetCommonLib;
using Xunit;
using DescriptionAttribute = SapsCommonResources.Reflection.DescriptionAttribute;

public class NetCommonLibTests
{
    static string DescriptionOf(Enum value) =>
        value.GetType().GetField(value.ToString()).GetCustomAttribute<DescriptionAttribute>()?.Description;

    [Fact]
    public void Enums_CarryTheirDescriptions()
    {
        Assert.Equal("Cardiovascular", DescriptionOf(DrugCategory.cv));
        Assert.Equal("Drug category is not initialized.", DescriptionOf(DrugCategory.uninitialized));
        Assert.Null(DescriptionOf(DrugCategory.glucosereg));
        Assert.Equal("All labs are included", DescriptionOf(BloodLab.ALL_LABS));
        Assert.Equal("Sodium - blood chemistry.", DescriptionOf(BloodLab.NA_LAB));
        Assert.Equal("Coagulation panel", DescriptionOf(VenousPanels.COAGULATION_PANEL));
        Assert.Equal("Gram/time", DescriptionOf(UnitType.UNITS_GRAM));
        // the framework reads the same text
        Assert.Equal("Cardiovascular", typeof(DrugCategory).GetField("cv").GetCustomAttribute<System.ComponentModel.DescriptionAttribute>().Description);
    }

    [Fact]
    public void DescribedEnums_DescribeEveryMemberButTheNotedOnes()
    {
        foreach (Type t in new[] { typeof(BloodLab), typeof(UnitType), typeof(VenousPanels), typeof(DrugCategory) })
            foreach (string name in Enum.GetNames(t).Where(n => n != "glucosereg" && n != "size"))
                Assert.False(string.IsNullOrEmpty(DescriptionOf((Enum)Enum.Parse(t, name))), t.Name + "." + name);
    }

    [Fact]
    public void StoredNumbers_StayFixed()
    {
        Assert.Equal(65535, (int)BloodLab.ALL_LABS);
        Assert.Equal(59, Enum.GetValues(typeof(BloodLab)).Cast<int>().Count(v => v < 65535));
        Assert.Equal(58, (int)BloodLab.CA_LAB);
        Assert.Equal(new[] { -1, 0, 9, 21, 23 }, new[] { DrugCategory.uninitialized, DrugCategory.analgesic, DrugCategory.cv, DrugCategory.end, DrugCategory.size }.Select(v => (int)v));
        Assert.Equal(150, (int)DrugEnum.NUMBER_OF);
        Assert.Equal(Enumerable.Range(0, 151), Enum.GetValues(typeof(DrugEnum)).Cast<int>().OrderBy(v => v));
        Assert.Equal(Enumerable.Range(0, 22), Enum.GetValues(typeof(FocusPictureType)).Cast<int>().OrderBy(v => v));
        Assert.Equal(10, (int)UnitType.UNITS_NUMBER_OF);
        Assert.Equal(14, (int)UnitTypeEnum.UNIT_NUMBER_OF);
        Assert.Equal(2, (int)EventRegistrationDataSet.MED);
        Assert.Equal(new[] { -3, -2, -1, 0, 1, 2, 3 }, new[] { UnitPrefix.NANO, UnitPrefix.MICRO, UnitPrefix.MILLI, UnitPrefix.NONE, UnitPrefix.KILO, UnitPrefix.MEGA, UnitPrefix.GIGA }.Select(v => (int)v));
    }

    [Fact]
    public void VenousPanels_AreFlagsInsideAllPanels()
    {
        var panels = Enum.GetValues(typeof(VenousPanels)).Cast<int>().Where(v => v != 0 && v != 65535).ToArray();
        Assert.Equal(7, panels.Length);
        Assert.All(panels, v => Assert.Equal(v, (int)VenousPanels.ALL_PANELS & v));
        Assert.Equal(127, panels.Aggregate(0, (a, v) => a | v));
    }
}
