using System;
using System.IO;
using CtgMonitor;

// Uses CtgMonitor as the scenario editor does: a preset folder, the preset lists, a pattern
// applied through CtgModel, and the log text of what Applied reports; then a few preview samples.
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
    }
}
