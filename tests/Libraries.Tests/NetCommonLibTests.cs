/*
 * Checks that the shared enums carry the library's DescriptionAttribute text, read by reflection
 * from each value's field.
 */
using System;
using System.Reflection;
using NetCommonLib;
using Xunit;
using DescriptionAttribute = SapsCommonResources.Reflection.DescriptionAttribute;

public class NetCommonLibTests
{
    /// <summary>
    /// Finds the enum member's field by name; returns null when the field has no such attribute.
    /// </summary>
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
}
