/*
 * Tests the Translator static class. This covers lookups across its resource tables, the lookups
 * in each single table, and language choice from start arguments or the registry. It also covers
 * the drug alias culture and the locale-change question with a remembered choice. The constructor
 * saves the private static tables (read by reflection), the UI culture, the drug culture, the
 * command-line flag and two registry values. Dispose puts them all back, so a test may swap tables
 * with Use or write registry values. Tests with the real tables check the texts shipped. The rules
 * tests install small Table objects to pin down lookup order and key rewriting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NetCommonLib;
using SapsCommonResources;
using Xunit;

/// <summary>These tests swap Translator's static tables and change the registry and culture: they run alone.</summary>
[CollectionDefinition("Translator", DisableParallelization = true)]
public class TranslatorCollection { }

/// <summary>
/// Translator's tables, the UI culture and the registry values are process-wide, so this collection
/// never runs in parallel.
/// </summary>
[Collection("Translator")]
public class SapsCommonResourcesTests : IDisposable
{
    /// <summary>
    /// The registry key under which the checkbox message box stores a remembered choice, one value
    /// per question name.
    /// </summary>
    const string BoxKey = @"Software\Zalrevel\userdata\customMessageBox";
    /// <summary>
    /// Names of Translator's private static fields. The first five are searched by gettextTranslate
    /// in this order, as the first-table theory checks pair by pair.
    /// </summary>
    static readonly string[] Tables = { "miscRes", "customActionResource", "defaultActionResource", "serverResource", "drugResource", "patientResource" };
    readonly Dictionary<string, object> savedTables = new Dictionary<string, object>();
    readonly CultureInfo savedCulture = Thread.CurrentThread.CurrentUICulture;
    readonly CultureInfo savedDrugCulture = Translator.DrugAliasLocation;
    readonly bool savedCommandLine = Translator.LanguageSetThroughCommandLine;
    /// <summary>
    /// Null when the registry value did not exist, so Restore then deletes it again.
    /// </summary>
    readonly object savedLanguage, savedChoice;

    public SapsCommonResourcesTests()
    {
        // Static fields, so GetValue and SetValue take null as the instance.
        foreach (string t in Tables) savedTables[t] = Field(t).GetValue(null);
        // CreateSubKey opens the key or creates it, so reading works on a machine that never had
        // it.
        using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Zalrevel Medical\")) savedLanguage = key.GetValue("language");
        using (var key = Registry.CurrentUser.CreateSubKey(BoxKey)) savedChoice = key.GetValue("QueryAboutChangingSystemLocale");
    }

    public void Dispose()
    {
        foreach (var t in savedTables) Field(t.Key).SetValue(null, t.Value);
        Thread.CurrentThread.CurrentUICulture = savedCulture;
        Translator.DrugAliasLocation = savedDrugCulture;
        Translator.LanguageSetThroughCommandLine = savedCommandLine;
        Restore(@"Software\Zalrevel Medical\", "language", savedLanguage);
        Restore(BoxKey, "QueryAboutChangingSystemLocale", savedChoice);
    }

    static FieldInfo Field(string name) => typeof(Translator).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);

    /// <summary>
    /// A null value deletes the entry, and the false argument means a missing one throws nothing.
    /// Any other value is written. Tests also use this to set up the registry.
    /// </summary>
    static void Restore(string path, string name, object value)
    {
        using (var key = Registry.CurrentUser.CreateSubKey(path))
            if (value == null) key.DeleteValue(name, false); else key.SetValue(name, value);
    }

    /// <summary>A resource table with the given key/value pairs, put in place of one of Translator's tables.</summary>
    class Table : ResourceManager
    {
        readonly Dictionary<string, object> entries = new Dictionary<string, object>();
        /// <summary>
        /// The pairs alternate key and value.
        /// </summary>
        public Table(params object[] pairs) { for (int i = 0; i < pairs.Length; i += 2) entries[(string)pairs[i]] = pairs[i + 1]; }
        /// <summary>
        /// A missing key gives null, which Translator treats as a miss. The culture is ignored.
        /// </summary>
        public override object GetObject(string name, CultureInfo culture) => entries.TryGetValue(name, out object v) ? v : null;
        public override object GetObject(string name) => GetObject(name, null);
        public override string GetString(string name, CultureInfo culture) => GetObject(name, culture) as string;
        public override string GetString(string name) => GetString(name, null);
    }

    /// <summary>
    /// With no pairs this installs an empty table, so every lookup in it misses.
    /// </summary>
    static void Use(string table, params object[] pairs) => Field(table).SetValue(null, new Table(pairs));

    // ---- jobs

    [Fact]
    public void GettextTranslate_GivesTheTextOfTheDialogKeys()
    {
        Assert.StartsWith("The Bonjour service is stopped.", Translator.gettextTranslate("BonjourServiceStopped"));
        Assert.Equal("The Bonjour service could not be started: busy", string.Format(Translator.gettextTranslate("BonjourServiceFailedStart"), "busy"));
        // Keys that are already English text come back as themselves.
        Assert.Equal("Don't show this warning again", Translator.gettextTranslate("Don't show this warning again"));
        Assert.Equal("Zeroed CVP transducer", Translator.gettextTranslate("Zeroed CVP transducer"));
    }

    [Fact]
    public void GettextTranslateSpecific_FallsBackToEnglishForALanguageWithoutTexts()
    {
        // Both cultures give the English text for this key.
        Assert.Equal("Use English instead", Translator.gettextTranslateSpecific("UseEnglishInstead", new CultureInfo("ja")));
        Assert.Equal("Use English instead", Translator.gettextTranslateSpecific("UseEnglishInstead", new CultureInfo("zh-CN")));
    }

    [Fact]
    public void TableLookups_ReadTheirOwnTable()
    {
        // The escaped line break in the server text becomes Environment.NewLine.
        Assert.Equal("Zero" + Environment.NewLine + "pressure", Translator.serverStringTranslate("ZeroPressTwoLine"));
        Assert.Equal("Epinephrine", Translator.drugNameTranslate("EPINEPHRINE"));
        Assert.Equal("Cardiovascular", Translator.drugCategoryTranslate("cv"));
        Assert.Equal("Atropine", Translator.drugStringTranslate("DrugName_ATROPINE"));
        Assert.Equal("Infusion", Translator.drugAdminTypeTranslate("INFUSION"));
        // The drug image lookup returns an image, whose width here is 16.
        Assert.Equal(16, Translator.drugImageTranslate("PICT_EPIPEN").Width);
    }

    [Fact]
    public void TableLookups_MissGivesTheNameBackOrNull()
    {
        // String tables give back the name on a miss. The image and patient lookups give null.
        Assert.Equal("Defib", Translator.defaultActionTranslate("Defib"));
        Assert.Equal("MyAction", Translator.customActionTranslate("MyAction"));
        Assert.Equal("IV", Translator.drugAdminTypeTranslate("IV"));
        Assert.Equal("unknown", Translator.drugCategoryTranslate("unknown"));
        Assert.Null(Translator.drugImageTranslate("PICT_NONE"));
        Assert.Null(Translator.patientIntroductionTranslate("p1"));
        Assert.Null(Translator.patientGeneralLearningObjectivesTranslate("1"));
        Assert.Null(Translator.patientSpecificLearningObjectivesTranslate("1"));
    }

    [Fact]
    public void SetCultureInfoFromStartArgs_TakesTheFirstLangArgument()
    {
        // The first LANG= argument wins over the later lang=ko. The call also sets Locale and the
        // command-line flag.
        Assert.Equal("ja", Translator.setCultureInfoFromStartArgs(new[] { "trendViewer=1", "LANG=ja", "lang=ko" }));
        Assert.Equal("ja", Translator.Locale);
        Assert.True(Translator.LanguageSetThroughCommandLine);
    }

    [Theory]
    [InlineData("zh", "zh-CN", "zh-CN")]
    [InlineData("ZH-CN", "zh-CN", "zh-CN")]
    [InlineData("us", "en-us", "en-US")]
    [InlineData("ko", "ko", "ko")]
    [InlineData("fr", "en", "en")]
    public void RegisterLanguage_KnowsFiveLanguagesAndElseEnglish(string asked, string registered, string culture)
    {
        // The returned name is the registered form, and the UI culture follows. "us" becomes
        // en-us, and an unknown "fr" becomes "en".
        Assert.Equal(registered, Translator.registerLanguage(asked));
        Assert.Equal(culture, Thread.CurrentThread.CurrentUICulture.Name);
    }

    [Fact]
    public void RegisterLanguage_WithoutALanguageReadsTheRegistryThenTakesEnglish()
    {
        // With no arguments the language comes from the registry value. Once that value is
        // deleted, an empty request gives "en".
        Restore(@"Software\Zalrevel Medical\", "language", "ko");
        Assert.Equal("ko", Translator.setCultureInfoFromStartArgs(new string[0]));
        Restore(@"Software\Zalrevel Medical\", "language", null);
        Assert.Equal("en", Translator.registerLanguage(""));
    }

    [Fact]
    public void SetDrugCulture_SetsTheCultureOfTheDrugAliases()
    {
        Translator.registerLanguage("en-us");
        // null takes the current language's culture, "Current" takes the same CurrentUICulture
        // object, "install" takes InstalledUICulture, and a name takes that culture. An unknown
        // name throws.
        Translator.SetDrugCulture(null);
        Assert.Equal("en-US", Translator.DrugAliasLocation.Name);
        Translator.SetDrugCulture("Current");
        Assert.Same(CultureInfo.CurrentUICulture, Translator.DrugAliasLocation);
        Translator.SetDrugCulture("install");
        Assert.Equal(CultureInfo.InstalledUICulture, Translator.DrugAliasLocation);
        Translator.SetDrugCulture("de-DE");
        Assert.Equal("de-DE", Translator.DrugAliasLocation.Name);
        Assert.ThrowsAny<CultureNotFoundException>(() => Translator.SetDrugCulture("no-such-culture-xx"));
    }

    [Fact]
    public void RegisterLanguage_KeepsADrugCultureSetBefore()
    {
        // A drug culture set before registerLanguage is kept, not replaced by the new language.
        Translator.SetDrugCulture("de-DE");
        Translator.registerLanguage("ja");
        Assert.Equal("de-DE", Translator.DrugAliasLocation.Name);
    }

    [Fact]
    public void QueryAboutChangingSystemLocale_ShowsTheBoxAndKeepsTheTickedChoice()
    {
        // Clearing the stored choice makes the box appear.
        Restore(BoxKey, "QueryAboutChangingSystemLocale", null);
        var seen = new List<string>();
        // A Windows Forms timer ticks on this thread while the modal box runs its message loop.
        // Each tick finds the visible box, records its texts, ticks the checkbox and clicks "Use
        // English instead".
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            Form box = Application.OpenForms.OfType<MessageBoxWithCheckbox>().FirstOrDefault(f => f.Visible);
            if (box == null) return;
            seen.Add(box.Text);
            foreach (Control c in box.Controls) seen.Add(c.Text);
            box.Controls.OfType<CheckBox>().Single().Checked = true;
            box.Controls.OfType<Button>().Single(b => b.Text == "Use English instead").PerformClick();
        };
        timer.Start();
        try
        {
            // "Use English instead" gives false, and the ticked checkbox stores "False" under the
            // question's name.
            Assert.False(Translator.QueryAboutChangingSystemLocale("ja"));
            Assert.Contains("System language differs", seen);
            Assert.Contains("Quit and change locale", seen);
            Assert.Contains("Remember this choice", seen);
            using (var key = Registry.CurrentUser.OpenSubKey(BoxKey))
                Assert.Equal("False", key.GetValue("QueryAboutChangingSystemLocale"));

            seen.Clear();
            Assert.False(Translator.QueryAboutChangingSystemLocale("ja")); // the kept choice: no box
            Assert.Empty(seen);
        }
        finally { timer.Dispose(); }
    }

    // ---- rules

    [Fact]
    public void QueryAboutChangingSystemLocale_NeverAsksForEnglish()
    {
        // The stored choice is cleared first, so the false results come from the language and not
        // from a remembered answer.
        Restore(BoxKey, "QueryAboutChangingSystemLocale", null);
        Assert.False(Translator.QueryAboutChangingSystemLocale("en"));
        Assert.False(Translator.QueryAboutChangingSystemLocale("fr")); // becomes en
    }

    [Fact]
    public void MessageBoxWithCheckbox_StoredChoiceAnswersWithoutShowing()
    {
        // The second argument names the registry value that holds the remembered choice.
        var box = new MessageBoxWithCheckbox(null, "SapsCommonResourcesTests");
        Restore(BoxKey, "SapsCommonResourcesTests", "True");
        // "True" answers OK and "false" answers Cancel without showing. "maybe" or no value gives
        // null from showThisDialog.
        Assert.Equal(DialogResult.OK, box.showMeModal());
        Restore(BoxKey, "SapsCommonResourcesTests", "false");
        Assert.Equal(DialogResult.Cancel, box.showMeModal());
        Restore(BoxKey, "SapsCommonResourcesTests", "maybe");
        Assert.Null(box.showThisDialog());
        Restore(BoxKey, "SapsCommonResourcesTests", null);
        Assert.Null(box.showThisDialog());
    }

    [Theory]
    [InlineData("misc", "miscRes", "customActionResource")]
    [InlineData("custom", "customActionResource", "defaultActionResource")]
    [InlineData("default", "defaultActionResource", "serverResource")]
    [InlineData("server", "serverResource", "drugResource")]
    public void GettextTranslate_FirstTableInOrderWins(string expected, string first, string second)
    {
        // Every table is emptied first, and then only the two given tables hold "Key".
        foreach (string t in Tables) Use(t);
        Use(first, "Key", expected);
        Use(second, "Key", "later");
        Assert.Equal(expected, Translator.gettextTranslate("Key"));
    }

    [Fact]
    public void GettextTranslate_TriesDrugPrefixesInOrder()
    {
        foreach (string t in Tables) Use(t);
        // X has a name, category and admin entry and gives the name. Y has only a category entry
        // and Z only an admin entry.
        Use("drugResource", "DrugName_X", "name", "DrugCategory_X", "category", "AdminType_X", "admin", "DrugCategory_Y", "category", "AdminType_Z", "admin");
        Assert.Equal("name", Translator.gettextTranslate("X"));
        Assert.Equal("category", Translator.gettextTranslate("Y"));
        Assert.Equal("admin", Translator.gettextTranslate("Z"));
        // A bare key in the drug table beats the DrugName_ form.
        Use("drugResource", "X", "bare", "DrugName_X", "name");
        Assert.Equal("bare", Translator.gettextTranslate("X"));
    }

    [Fact]
    public void GettextTranslate_EmptyOrMissingTextGivesTheKey()
    {
        foreach (string t in Tables) Use(t);
        // The empty text in miscRes ends the search: the key comes back, and serverResource's text
        // is not used.
        Use("miscRes", "Blank", "");
        Use("serverResource", "Blank", "not reached");
        Assert.Equal("Blank", Translator.gettextTranslate("Blank"));
        Assert.Equal("Nothing", Translator.gettextTranslate("Nothing"));
        // A null key throws a NullReferenceException.
        Assert.Throws<NullReferenceException>(() => Translator.gettextTranslate(null));
    }

    [Fact]
    public void GettextTranslate_IgnoresCase()
    {
        // An all-capitals key still finds the real entry.
        Assert.Equal("Use English instead", Translator.gettextTranslate("USEENGLISHINSTEAD"));
    }

    [Theory]
    [InlineData("¤HeartRate", "Model_HeartRate")]
    [InlineData("\uFFFDHeartRate", "Model_HeartRate")]
    [InlineData("+HeartRate", "+HeartRate")]
    [InlineData("\uFFFDH", "\uFFFDH")]
    public void GettextTranslate_ModelKeyPrefixBecomesModel_(string key, string looked)
    {
        foreach (string t in Tables) Use(t);
        Use("miscRes", "Model_HeartRate", "Heart rate");
        Assert.Equal(looked == "Model_HeartRate" ? "Heart rate" : looked, Translator.gettextTranslate(key));
        Use("miscRes");
        Assert.Equal(looked, Translator.gettextTranslate(key));
    }

    [Fact]
    public void GettextTranslate_MapsTheLauncherGuidelineTexts()
    {
        // The two guideline headings map to shorter fixed titles. The bare name without a year
        // comes back unchanged.
        Assert.Equal("American Heart Association Guidelines 2005", Translator.gettextTranslate("American Heart Association (Guidelines 2005)"));
        Assert.Equal("American Heart Association Guidelines 2010", Translator.gettextTranslate("ECC - American Heart Association Guidelines 2010 ..."));
        Assert.Equal("American Heart Association", Translator.gettextTranslate("American Heart Association"));
    }

    [Fact]
    public void TableLookups_ExpandEscapedLineBreaksAndTabs()
    {
        // The default action table turns \n into Environment.NewLine and \t into a tab, and the
        // custom action table expands \t too.
        Use("defaultActionResource", "A", @"one\ntwo\tthree");
        Assert.Equal("one" + Environment.NewLine + "two\tthree", Translator.defaultActionTranslate("A"));
        Use("customActionResource", "A", @"x\ty");
        Assert.Equal("x\ty", Translator.customActionTranslate("A"));
    }

    [Fact]
    public void PatientTexts_StripALowercasePFromTheId()
    {
        Use("patientResource", "Introduction_12", "intro", "GenLearnObj_12", "general", "SpeLearnObj_12", @"a\nb");
        // "p12" and "12" both find the entries stored under 12. An uppercase "P12" does not, and
        // gives null.
        Assert.Equal("intro", Translator.patientIntroductionTranslate("p12"));
        Assert.Equal("intro", Translator.patientIntroductionTranslate("12"));
        Assert.Null(Translator.patientIntroductionTranslate("P12"));
        Assert.Equal("general", Translator.patientGeneralLearningObjectivesTranslate("p12"));
        Assert.Equal("a" + Environment.NewLine + "b", Translator.patientSpecificLearningObjectivesTranslate("p12"));
    }

    [Fact]
    public void DrugTable_NamesEveryCategoryDrugAndAdminTypeOfNetCommonLib()
    {
        // A miss returns the name, so a result equal to the name means the real drug table lacks
        // that entry. The loops skip the markers uninitialized and end, the _NOT_USED and
        // CUSTOMDRUG names and NUMBER_OF.
        foreach (string a in Enum.GetNames(typeof(AdminType)))
            Assert.NotEqual(a, Translator.drugAdminTypeTranslate(a));
        foreach (DrugCategory c in Enum.GetValues(typeof(DrugCategory)))
            if (c > DrugCategory.uninitialized && c < DrugCategory.end)
                Assert.NotEqual(c.ToString(), Translator.drugCategoryTranslate(c.ToString()));
        foreach (string d in Enum.GetNames(typeof(DrugEnum)))
            if (!d.EndsWith("_NOT_USED") && !d.StartsWith("CUSTOMDRUG") && d != "NUMBER_OF")
                Assert.NotEqual(d, Translator.drugNameTranslate(d));
    }

    [Theory]
    [InlineData("ja", true)]
    [InlineData("日本", false)]
    public void IsAscii(string text, bool ascii)
    {
        // Latin letters count as ASCII, while the two CJK characters do not.
        Assert.Equal(ascii, Translator.isAscii(text));
    }
}
