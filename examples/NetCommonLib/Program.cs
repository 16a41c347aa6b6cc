using System;
using System.Linq;
using System.Reflection;
using NetCommonLib;
using SapsCommonResources;

// Lists the shared enums of NetCommonLib as a client shows them: stored number, name and the
// text of the member's [Description]; drug categories also with their translated name.
// ./run.sh NetCommonLib [EnumName ...]  (default: DrugCategory VenousPanels UnitType)
static class Program
{
    static string DescriptionOf(Type type, string member)
    {
        var attribute = type.GetField(member).GetCustomAttribute<SapsCommonResources.Reflection.DescriptionAttribute>();
        return attribute == null ? "(no description)" : attribute.Description;
    }

    static int Main(string[] args)
    {
        string[] names = args.Length > 0 ? args : new[] { "DrugCategory", "VenousPanels", "UnitType" };
        foreach (string name in names)
        {
            Type type = typeof(DrugEnum).Assembly.GetType("NetCommonLib." + name);
            if (type == null || !type.IsEnum) { Console.WriteLine("no enum NetCommonLib." + name); return 2; }
            Console.WriteLine(name + ":");
            foreach (string member in Enum.GetNames(type))
            {
                object number = Convert.ChangeType(Enum.Parse(type, member), Enum.GetUnderlyingType(type));
                string line = "  " + number.ToString().PadLeft(5) + "  " + member.PadRight(32) + DescriptionOf(type, member);
                if (type == typeof(DrugCategory))
                    line += "  -> " + Translator.drugCategoryTranslate(member);
                Console.WriteLine(line);
            }
        }
        Console.WriteLine("DrugEnum.NUMBER_OF = " + (int)DrugEnum.NUMBER_OF + ", " + Translator.drugNameTranslate(DrugEnum.SALBUTAMOL.ToString()));
        return 0;
    }
}
