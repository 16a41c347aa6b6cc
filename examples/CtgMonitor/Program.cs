using System;
using System.Data;
using System.IO;
using CtgMonitor;

// Uses CtgMonitor as the scenario editor does: a preset folder, the preset lists, a pattern
// applied through CtgModel, and the log text of what Applied reports; then a few preview samples,
// and a version-0 preset file upgraded as it loads.
class Program
{
    static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "CtgMonitorExample", "CTG");
        Directory.CreateDirectory(folder);
        CtgPatternCollection.Path = folder;
        Console.WriteLine("Preset folder: " + folder);
        foreach (string file in Directory.GetFiles(folder))
            Console.WriteLine("  " + Path.GetFileName(file));

        Console.WriteLine("Fetal heart presets: " + string.Join(", ", CtgPatternCollection.FetalHeartPatterns));
        Console.WriteLine("Variability presets: " + string.Join(", ", CtgPatternCollection.VariabilityPatterns));
        Console.WriteLine("Uterine activity presets: " + string.Join(", ", CtgPatternCollection.UterineActivityPatterns));

        CtgModel model = new CtgModel();
        model.Applied += pattern =>
        {
            Console.WriteLine("Applied: " + pattern);
            Console.WriteLine("  type: " + CtgPatternCollection.GetPatternType(pattern));
            Console.WriteLine("  log message: " + CtgPatternCollection.GetLogMsg(pattern).Replace(Environment.NewLine, " / "));
        };
        model.SetFHPattern(CtgPatternCollection.GetPattern("Late Decelerations"));
        model.SetUAPattern(CtgPatternCollection.GetPattern("03:10"));
        model.ApplyPattern();

        FetalSimDllWrapper preview = new FetalSimDllWrapper();
        CtgSetup setup = CtgPattern.NewPattern(model.GetLivePattern()).GetSetup();
        Console.Write("Preview (FHR/UA every 10 s):");
        for (int n = 0; n < 600; n++)
        {
            FetalSimDllWrapper.FetalSimSample sample = preview.Update(setup);
            if (n % 100 == 0)
                Console.Write(" " + sample.FHR + "/" + sample.UA);
        }
        Console.WriteLine();

        // A preset folder from before the Misc table (version 0): a preset is its type name, then the
        // setup values in CtgParameterNames order ("-" for none). Loading the folder upgrades it.
        string oldFolder = Path.Combine(folder, "version0");
        Directory.CreateDirectory(oldFolder);
        DataSet old = new DataSet();
        old.ReadXmlSchema(CtgPatternCollection.CtgPatternSchemaFile);
        old.Tables.Remove("Misc");
        old.WriteXmlSchema(Path.Combine(oldFolder, "CtgPatternsSchema.xml"));
        old.WriteXml(Path.Combine(oldFolder, "ZalrevelCtgPatterns.xml"));
        old.Tables["Patterns"].Rows.Add("Old contractions", "Uterine Activity",
            "SimpleUA;-;-;-;-;-;-;-;-;-;-;-;60;45;12;4;-;-;-;-;-;1;-;-;-;-;-;-;-;-;-;-", true);
        old.WriteXml(Path.Combine(oldFolder, "UserCtgPatterns.xml"));
        Console.WriteLine("Version-0 preset in " + Path.Combine(oldFolder, "UserCtgPatterns.xml") + ":");
        Console.WriteLine("  Old contractions: " + old.Tables["Patterns"].Rows[0]["Pattern"]);
        CtgPatternCollection.Path = oldFolder;
        string upgraded = CtgPatternCollection.GetPattern("Old contractions");
        Console.WriteLine("  loads as: " + upgraded);
        Console.WriteLine("  values: " + CtgPattern.NewPattern(upgraded).GetSetup().GetUADescription());
    }
}
