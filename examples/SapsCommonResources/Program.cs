using System;
using System.Drawing;
using SapsCommonResources;

// Starts as a program of the suite does: the language from the command line (lang=xx, else the
// registry, else English), then the texts it shows. With a language other than the system's
// (e.g. lang=ja) it asks about changing the system locale, unless that choice was stored.
static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        string lang = Translator.setCultureInfoFromStartArgs(args);
        Console.WriteLine("registered language: " + lang + " (Locale " + Translator.Locale + ", SpecificLocale " + Translator.SpecificLocale + ")");
        Console.WriteLine("system locale: " + Translator.GetSystemLocale());
        foreach (string key in new[] { "Select the manikin to connect to", "BonjourServiceStopped", "Zeroed CVP transducer",
                                      "analgesic", "ATROPINE", "¤SomeModelValue", "NoSuchKey" })
            Console.WriteLine("gettextTranslate(\"" + key + "\") = \"" + Translator.gettextTranslate(key) + "\"");
        Console.WriteLine("serverStringTranslate(\"ZeroPressTwoLine\") = \"" + Translator.serverStringTranslate("ZeroPressTwoLine").Replace(Environment.NewLine, "\\n") + "\"");
        Console.WriteLine("drugNameTranslate(\"EPINEPHRINE\") = \"" + Translator.drugNameTranslate("EPINEPHRINE") + "\"");
        Console.WriteLine("drugCategoryTranslate(\"cv\") = \"" + Translator.drugCategoryTranslate("cv") + "\"");
        Image picture = Translator.drugImageTranslate("PICT_EPIPEN");
        Console.WriteLine("drugImageTranslate(\"PICT_EPIPEN\") = " + (picture == null ? "null" : picture.Width + "x" + picture.Height + " image"));
        Console.WriteLine("patientIntroductionTranslate(\"p1\") = " + (Translator.patientIntroductionTranslate("p1") ?? "null"));

        try
        {
            bool quit = Translator.QueryAboutChangingSystemLocale(lang);
            Console.WriteLine("QueryAboutChangingSystemLocale(\"" + lang + "\") = " + quit);
        }
        catch (Exception e)
        {
            // OK starts the Windows regional settings (control.exe), which this system has not.
            Console.WriteLine("QueryAboutChangingSystemLocale: the regional settings could not be opened: " + e.Message);
            return 1;
        }
        return 0;
    }
}
