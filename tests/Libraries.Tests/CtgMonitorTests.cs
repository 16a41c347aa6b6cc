/*
 * Exercises the CtgMonitor library with xUnit facts: "Key=Value;" pattern strings are parsed,
 * merged and serialized; composite segments are edited; setup parameters get defaults; the static
 * preset collection is backed by a schema, a factory file and a user file; the model stages and
 * applies patterns; and the preview simulator produces samples. CtgPatternCollection keeps its
 * state in static members, so any fact that reads presets first calls NewPresetFolder. Assigning
 * Path is what creates or loads the files. Later facts rewrite those files through a DataSet and
 * assign Path again to force a reload, which checks that older preset formats are upgraded and
 * that user presets survive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CtgMonitor;
using Xunit;

namespace Libraries.Tests
{
    // CtgPatternCollection is static: every test that needs presets points it at a fresh folder.
    public class CtgMonitorTests
    {
        /// <summary>
        /// Each call makes a new folder under the temp path, named by a GUID in "N" format (32 hex
        /// digits), so no test reads files another test left behind. Assigning the folder to
        /// CtgPatternCollection.Path is the step that creates the three files and loads the
        /// presets.
        /// </summary>
        static string NewPresetFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "CtgMonitorTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            CtgPatternCollection.Path = folder;
            return folder;
        }

        // ---- jobs ----

        [Fact]
        public void NewPatternSerializeApplyCopy()
        {
            // Type=2 gives a CtgSimplePattern of SimpleFHR, and serializing it returns the same
            // text.
            CtgPattern p = CtgPattern.NewPattern("Version=1;Type=2;Acc=1;LateDecel=0.2");
            Assert.IsType<CtgSimplePattern>(p);
            Assert.Equal(CtgPatternType.SimpleFHR, p.PatternType);
            Assert.Equal("Version=1;Type=2;Acc=1;LateDecel=0.2", p.Serialize());

            // Apply merges new keys into the existing values. HrOffset comes out ahead of Acc and
            // LateDecel, so the output follows a fixed parameter order, not the order in which
            // values were applied.
            p.Apply("Version=1;Type=2;HrOffset=-10");
            Assert.Equal("Version=1;Type=2;HrOffset=-10;Acc=1;LateDecel=0.2", p.Serialize());

            CtgSimplePattern copy = new CtgSimplePattern();
            copy.Copy(p);
            Assert.Equal(p.Serialize(), copy.Serialize());
            // Copy requires a source of the same kind, so a composite source throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => copy.Copy(new CtgCompositePattern()));
        }

        [Fact]
        public void CompositePatternEditing()
        {
            // Count=2 is followed by one group per segment; each Min starts a new segment, and its
            // Max and values belong to that segment.
            string text = "Version=1;Type=12;Count=2;Min=10;Max=20;HrOffset=10;Acc=0;Min=5;Max=5;HrOffset=-20;Acc=1";
            CtgCompositePattern p = (CtgCompositePattern)CtgPattern.NewPattern(text);
            Assert.Equal(CtgPatternType.CompositeFHR, p.PatternType);
            Assert.Equal(2, p.Count);
            Assert.Equal(text, p.Serialize());

            // Trace, with Add and Copy appending to the end: [A(10..20), B(5..5)] becomes [A, B,
            // C(1..2)], then [A, B, C, A'], then Swap gives [B, A, C, A'], and Remove(2) gives [B,
            // A, A']. That yields minimum times 5, 10, 10 and HrOffset values -20, 10, 10.
            p.Add(1, 2, "HrOffset=5");
            p.Copy(0);
            p.Swap(0, 1);
            p.Remove(2);
            Assert.Equal(new[] { 5, 10, 10 }, p.SubPatterns.Select(s => s.MinimumTime));
            Assert.Equal(new[] { -20.0, 10, 10 }, p.SubPatterns.Select(s => s.GetAsSimplePattern().GetDouble(CtgParameterNames.HrOffset)));

            // A simple FHR string is accepted, and only its values are stored, without Version and
            // Type. The Type=4 (uterine activity) string is refused and leaves segment 0
            // unchanged.
            Assert.True(p.UpdateSubPattern(0, "Version=1;Type=2;HrOffset=30"));
            Assert.False(p.UpdateSubPattern(0, "Version=1;Type=4;UaDuration=60"));
            Assert.Equal("HrOffset=30", p.SubPatterns[0].Pattern);
        }

        [Fact]
        public void SetupParseAndSerialize()
        {
            CtgSetup setup = new CtgSetup();
            // A new setup starts with defaults, such as HrBase 140 and InhibitRandom set.
            Assert.Equal(140, setup.GetInt(CtgParameterNames.HrBase));
            Assert.Equal(1, setup.GetBool(CtgParameterNames.InhibitRandom));

            setup.Clear();
            // Clear removes the defaults, so only applied keys are serialized. "Unknown" is not a
            // parameter name and is dropped, and UaInterval keeps its fraction.
            setup.Apply("UaHeight=45;UaInLabor=1;Unknown=3;UaInterval=3.3");
            Assert.Equal("UaHeight=45;UaInterval=3.3;UaInLabor=1", setup.Serialize());
            Assert.Equal(3.3f, setup.GetFloat(CtgParameterNames.UaInterval));
            Assert.Equal(1, setup.GetBool(CtgParameterNames.UaInLabor));
            setup.SetValue(CtgParameterNames.UaInLabor, 2.0); // a bool parameter ignores a double
            Assert.Equal(1, setup.GetBool(CtgParameterNames.UaInLabor));
        }

        [Fact]
        public void PathCreatesAndLoadsThePresetFiles()
        {
            // Assigning Path to an empty folder writes all three files before any preset is read.
            string folder = NewPresetFolder();
            foreach (string file in new[] { "CtgPatternsSchema.xml", "ZalrevelCtgPatterns.xml", "UserCtgPatterns.xml" })
                Assert.True(File.Exists(Path.Combine(folder, file)), file);

            // The factory set holds 10 fetal heart presets, the four variability presets in this
            // order, and 6 uterine activity presets.
            Assert.Equal(10, CtgPatternCollection.FetalHeartPatterns.Count);
            Assert.Equal(new[] { "Marked", "Moderate", "Minimal", "Absent" }, CtgPatternCollection.VariabilityPatterns);
            Assert.Equal(6, CtgPatternCollection.UterineActivityPatterns.Count);
            Assert.StartsWith("Version=1;Type=12;Count=4;", CtgPatternCollection.GetPattern("Episodic Accelerations"));
            // An unknown name returns an empty string rather than null or an exception.
            Assert.Equal("", CtgPatternCollection.GetPattern("No such preset"));
        }

        [Fact]
        public void UserPresetsAreAddedUpdatedDeletedAndKept()
        {
            string folder = NewPresetFolder();
            // The handler counts notifications only while it is subscribed. The test expects three
            // of them across the add, the update and the delete.
            int changes = 0;
            Action changed = () => changes++;
            CtgPatternCollection.SubscribeToPatternCollectionChanged(changed);
            CtgPatternCollection.Add("Mine", CtgPatternType.SimpleBV, "Version=1;Type=3;LTVBaseGain=5", true);
            CtgPatternCollection.Update("Mine", "Mine 2", "Version=1;Type=3;LTVBaseGain=6");
            CtgPatternCollection.Delete("Moderate"); // factory presets stay
            CtgPatternCollection.UnsubscribeFromPatternCollectionChanged(changed);
            Assert.Equal(3, changes);
            // Changes are written to the user file at once, without a separate save call.
            Assert.Contains("Mine 2", File.ReadAllText(Path.Combine(folder, "UserCtgPatterns.xml")));

            CtgPatternCollection.Path = folder; // reload from the files
            // After the reload, the renamed user preset follows the factory variability presets.
            Assert.Equal(new[] { "Marked", "Moderate", "Minimal", "Absent", "Mine 2" }, CtgPatternCollection.VariabilityPatterns);
            Assert.True(CtgPatternCollection.IsPatternUserDefined("Mine 2"));
            Assert.Equal("Version=1;Type=3;LTVBaseGain=6", CtgPatternCollection.GetPattern("Mine 2"));

            // Deleting a user preset removes it from the file too, so it stays gone after another
            // reload.
            CtgPatternCollection.Delete("Mine 2");
            CtgPatternCollection.Path = folder;
            Assert.False(CtgPatternCollection.PresetExist("Mine 2"));
        }

        [Fact]
        public void ClassifiesPatterns()
        {
            NewPresetFolder();
            string late = CtgPatternCollection.GetPattern("Late Decelerations");
            // The "Late Decelerations" preset string parses as SimpleFHR. It counts as a fetal
            // heart pattern, not a uterine activity pattern.
            Assert.Equal(CtgPatternType.SimpleFHR, CtgPatternCollection.GetPatternType(late));
            Assert.True(CtgPatternCollection.IsFetalHeartRatePattern(late));
            Assert.False(CtgPatternCollection.IsUterineActivityPattern(late));
            Assert.True(CtgPatternCollection.IsCompositePattern(CtgPatternCollection.GetPattern("Prolonged Decelerations")));
            Assert.True(CtgPatternCollection.IsSimpleValuesPattern(CtgPatternCollection.DefaultSimplePattern()));
            // a live pattern counts for every group
            Assert.True(CtgPatternCollection.IsVaribilityPattern("Version=1;Type=1;HrBase=120"));
            // MatchingFetalHeart returns the names of presets whose values equal the given ones.
            // Here LateDecel is 0.2 and every other FHR value is 0.
            Assert.Equal(new List<string> { "Late Decelerations" },
                CtgPatternCollection.MatchingFetalHeart("Version=1;Type=2;HrOffset=0;Acc=0;LateDecel=0.2;VariableDecel=0;EarlyDecel=0;Sinusoid=0"));
        }

        [Fact]
        public void DescribesPatterns()
        {
            NewPresetFolder();
            // GetLogMsg writes the category, then the name of the matching preset.
            Assert.Equal("Fetal Heart Rate: Late Decelerations", CtgPatternCollection.GetLogMsg(CtgPatternCollection.GetPattern("Late Decelerations")));
            Assert.Equal("Uterine Activity (UA): 04:10", CtgPatternCollection.GetLogMsg(CtgPatternCollection.GetPattern("04:10")));
            // Type=99 matches no preset, so the message describes the HrBase value instead.
            Assert.Equal("Fetal heart rate baseline (average line): 150", CtgPatternCollection.GetLogMsg("Version=1;Type=99;HrBase=150"));
            // no preset matches: the values are described
            Assert.Equal("Fetal heart rate acceleration added: 0.5",
                CtgPatternCollection.GetPatternDescription(CtgParameter.FetalHeartPattern, "Version=1;Type=2;Acc=0.5"));
            // A composite description lists each segment's time window.
            string composite = CtgPatternCollection.GetPatternDescription(CtgParameter.FetalHeartPattern,
                "Version=1;Type=12;Count=2;Min=10;Max=20;HrOffset=10;Min=5;Max=6;HrOffset=-20");
            Assert.Contains("At time between: 10 and 20", composite);
            Assert.Contains("At time between: 5 and 6", composite);
        }

        [Fact]
        public void GetDataRowForPatternString()
        {
            NewPresetFolder();
            // The row holds the preset's name, its category text and whether it is user defined.
            DataRow row = CtgPatternCollection.GetDataRowForPatternString(CtgPatternCollection.GetPattern("Minimal"));
            Assert.Equal("Minimal", row["Name"]);
            Assert.Equal("Baseline Variability", row["Type"]);
            Assert.Equal(false, row["UserDefined"]);
            // Null is returned when no preset has these values, and also for a Type=99 string.
            Assert.Null(CtgPatternCollection.GetDataRowForPatternString("Version=1;Type=3;LTVBaseGain=99"));
            Assert.Null(CtgPatternCollection.GetDataRowForPatternString("Version=1;Type=99;HrBase=150"));
        }

        [Fact]
        public void ModelStagesAndAppliesPatterns()
        {
            NewPresetFolder();
            CtgModel model = new CtgModel();
            // A new model starts with a baseline of 140.
            Assert.Equal(140, model.FhrBaseline);
            List<string> applied = new List<string>();
            model.Applied += applied.Add;

            model.InputPattern(CtgPatternCollection.GetPattern("Marked")); // stored, not reported
            // SetFHPattern and SetSimpleValues each mark their part dirty, while InputPattern only
            // stores.
            model.SetFHPattern(CtgPatternCollection.GetPattern("Sinusoid"));
            model.SetSimpleValues("Version=1;Type=99;HrBase=120");
            // The first ApplyPattern raises Applied for each dirty part, fetal heart first and
            // simple values second, then clears the dirty flags.
            model.ApplyPattern();
            model.ApplyPattern(); // nothing is dirty any more

            Assert.Equal(2, applied.Count);
            Assert.Equal(CtgPatternType.SimpleFHR, CtgPatternCollection.GetPatternType(applied[0]));
            Assert.Contains("Sinusoid=1", applied[0]);
            Assert.Equal("Version=1;Type=99;HrBase=120", applied[1]);
            // BVPattern holds the values of "Marked", including LTVBaseGain=12.7. The live pattern
            // carries the HrBase set through SetSimpleValues.
            Assert.Contains("LTVBaseGain=12.7", model.BVPattern);
            Assert.Contains("HrBase=120", model.GetLivePattern());
        }

        [Fact]
        public void Version0PresetFileLoadsWithItsValues()
        {
            // A preset folder from before the Misc table: a preset is its type name, then (per segment
            // of a composite: position, length and) the setup values in CtgParameterNames order, "-" for none.
            string folder = NewPresetFolder();
            // The Misc table is removed from the schema, and the factory file is written with no
            // rows. This leaves neither a version entry nor factory presets.
            DataSet old = new DataSet();
            old.ReadXmlSchema(Path.Combine(folder, "CtgPatternsSchema.xml"));
            old.Tables.Remove("Misc");
            old.WriteXmlSchema(Path.Combine(folder, "CtgPatternsSchema.xml"));
            old.WriteXml(Path.Combine(folder, "ZalrevelCtgPatterns.xml"));
            old.Tables["Patterns"].Rows.Add("Old contractions", "Uterine Activity",
                "SimpleUA;-;-;-;-;-;-;-;-;-;-;-;60;45;12;4;-;-;-;-;-;1;-;-;-;-;-;-;-;-;-;1", true);
            old.Tables["Patterns"].Rows.Add("Old dip", "Fetal Heart",
                "CompositeFHR;1;10;20;-;-20;1;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-;-", true);
            old.WriteXml(Path.Combine(folder, "UserCtgPatterns.xml"));

            // Reloading converts the user rows and rebuilds the factory presets, which the check
            // on "Late Decelerations" confirms.
            CtgPatternCollection.Path = folder;
            // a simple preset takes the defaults where it has none
            string ua = CtgPatternCollection.GetPattern("Old contractions");
            Assert.StartsWith("Version=1;Type=4;HrBase=140;", ua);
            Assert.Contains(";UaDuration=60;UaHeight=45;UaBaseLine=12;UaInterval=4;", ua);
            Assert.Contains(";UaInLabor=1;", ua);
            Assert.EndsWith(";OpenIV=0;ProlapsedCord=1", ua);
            // A composite segment keeps only its set values, with no defaults filled in.
            Assert.Equal("Version=1;Type=12;Count=1;Min=10;Max=20;HrOffset=-20;Acc=1", CtgPatternCollection.GetPattern("Old dip"));
            Assert.Contains("Old dip", CtgPatternCollection.FetalHeartPatterns);
            Assert.Contains("Late Decelerations", CtgPatternCollection.FetalHeartPatterns);
        }

        [Fact]
        public void PreviewSimulatorThroughTheStandIn()
        {
            // With both variability gains at 0 and UaDuration at 0, the sample is deterministic.
            // FHR is HrBase plus HrOffset, 130 + 10 = 140, and UA is the baseline 12.
            FetalSimDllWrapper sim = new FetalSimDllWrapper();
            CtgSetup setup = new CtgSetup();
            setup.Apply("HrBase=130;HrOffset=10;LTVBaseGain=0;STVBaseGain=0;UaDuration=0;UaBaseLine=12");
            FetalSimDllWrapper.FetalSimSample sample = sim.Update(setup);
            Assert.Equal(140, sample.FHR);
            Assert.Equal(12, sample.UA);

            // in labour: a contraction of 60 s peaks at height + baseline after 30 s
            setup.Apply("UaDuration=60;UaHeight=50;UaInterval=3");
            // Restart resets the simulator so that the 601 updates cover a contraction from its
            // start. The peak is 50 + 12 = 62, checked to 3 decimal places.
            sim.Restart();
            double peak = 0;
            for (int n = 0; n <= 600; n++)
                peak = Math.Max(peak, sim.Update(setup).UA);
            Assert.Equal(62, peak, 3);
        }

        // ---- rules ----

        [Fact]
        public void PatternCodes()
        {
            // Each of these codes builds a simple pattern, and 12, 13 and 14 build composites,
            // which also need a Count. Type=5 is not a known code, so NewPattern returns null.
            foreach (int code in new[] { 1, 2, 3, 4, 22, 23, 24, 99 })
                Assert.IsType<CtgSimplePattern>(CtgPattern.NewPattern("Version=1;Type=" + code));
            foreach (int code in new[] { 12, 13, 14 })
                Assert.IsType<CtgCompositePattern>(CtgPattern.NewPattern("Version=1;Type=" + code + ";Count=0"));
            Assert.Null(CtgPattern.NewPattern("Version=1;Type=5"));
            // A string with no Type key is classed as (CtgPatternType)int.MaxValue.
            Assert.Equal((CtgPatternType)int.MaxValue, CtgPatternCollection.GetPatternType("Version=1;HrBase=3"));
            Assert.Equal("Version=1;Type=1", CtgPatternCollection.EmptyPattern);

            // a single-value override is stored as its simple type, and kept when asked
            CtgPattern p = new CtgSimplePattern();
            // Applying a Type=23 string to an existing simple pattern stores it as SimpleBV.
            // NewPattern on the same text keeps SingleValueOverrideBV.
            p.Apply("Version=1;Type=23;STVBaseGain=2");
            Assert.Equal(CtgPatternType.SimpleBV, p.PatternType);
            Assert.Equal(CtgPatternType.SingleValueOverrideBV, CtgPattern.NewPattern("Version=1;Type=23;STVBaseGain=2").PatternType);
        }

        [Fact]
        public void AddRefusesTypesWithoutCategoryAndDuplicateNames()
        {
            NewPresetFolder();
            // LivePattern has no preset category, so Add rejects it.
            Assert.Throws<ArgumentException>(() => CtgPatternCollection.Add("Live", CtgPatternType.LivePattern, "Version=1;Type=1", true));
            // "Normal" already exists as a factory preset, and the exception carries the resource
            // message.
            ArgumentException e = Assert.Throws<ArgumentException>(() => CtgPatternCollection.Add("Normal", CtgPatternType.SimpleFHR, "Version=1;Type=2", true));
            Assert.Equal(CtgMonitor.Properties.Resources.ErrorPresetAlreadyExist, e.Message);
        }

        [Fact]
        public void SubPatternTimeIsRandomInMinMax()
        {
            // Time is drawn from Min up to but not including Max, so 10..13 gives 10, 11 or 12.
            // The 300 draws are expected to hit all three values.
            CtgCompositeSubPattern sub = new CtgCompositeSubPattern(10, 13, "HrOffset=5");
            HashSet<int> seen = new HashSet<int>();
            for (int n = 0; n < 300; n++)
            {
                int t = sub.Time;
                Assert.InRange(t, 10, 12);
                seen.Add(t);
                // Every seventh pass sleeps 16 ms so the clock seed changes between draws.
                System.Threading.Thread.Sleep(n % 7 == 0 ? 16 : 0); // a new Random per call is seeded by the clock
            }
            Assert.Equal(3, seen.Count);
            // When Min equals Max, Time returns that single value.
            Assert.Equal(7, new CtgCompositeSubPattern(7, 7, "").Time);

            sub.MinimumTime = 20; // min above max raises max
            // After Min is set to 20, Max rises to 20. Setting Max to 5 then lowers Min to 5.
            Assert.Equal(20, sub.MaximumTime);
            sub.MaximumTime = 5; // max below min lowers min
            Assert.Equal(5, sub.MinimumTime);
        }

        [Fact]
        public void RegionIsKeptInTheUserFile()
        {
            string folder = NewPresetFolder();
            CtgModel model = new CtgModel();
            // A new model scrolls in US mode by default. Setting Scrolling stores the region in
            // the user file, so the setting survives the reload on the next line.
            Assert.Equal(RegionalSettings.US, model.Scrolling);
            model.Scrolling = RegionalSettings.NonUS;
            CtgPatternCollection.Path = folder;
            Assert.Equal(RegionalSettings.NonUS, CtgPatternCollection.Region);
        }

        [Fact]
        public void OldFactoryPresetsAreRebuiltAndUserPresetsKept()
        {
            string folder = NewPresetFolder();
            CtgPatternCollection.Add("Mine", CtgPatternType.SimpleUA, "Version=1;Type=4;UaDuration=30", true);
            string factoryFile = Path.Combine(folder, "ZalrevelCtgPatterns.xml");
            DataSet factory = new DataSet();
            factory.ReadXmlSchema(Path.Combine(folder, "CtgPatternsSchema.xml"));
            factory.ReadXml(factoryFile);
            // Rows.Find works by name because the schema defines primary keys. Marking the factory
            // file as version 1 and deleting Sinusoid makes the file look outdated.
            factory.Tables["Misc"].Rows.Find("FactoryPresetVersion")["Value"] = "1";
            factory.Tables["Patterns"].Rows.Find("Sinusoid").Delete();
            factory.WriteXml(factoryFile);

            // The reload rebuilds the factory file, which brings Sinusoid back and writes version
            // 2. The user preset "Mine" is kept, and no "_old" copy of the user file is left
            // behind.
            CtgPatternCollection.Path = folder;
            Assert.Contains("Sinusoid", CtgPatternCollection.FetalHeartPatterns);
            Assert.Equal("Version=1;Type=4;UaDuration=30", CtgPatternCollection.GetPattern("Mine"));
            Assert.Contains("<Value>2</Value>", File.ReadAllText(factoryFile));
            Assert.False(File.Exists(Path.Combine(folder, "UserCtgPatterns.xml_old")));

            // a current pattern needs no upgrade
            Assert.Equal("", CtgPatternCollection.UpgradePatternToCurrentVersion("Version=1;Type=2;Acc=1"));
        }

        [Fact]
        public void OldFactoryPresetsAreRebuiltWithoutAUserFile()
        {
            string folder = NewPresetFolder();
            string factoryFile = Path.Combine(folder, "ZalrevelCtgPatterns.xml");
            DataSet factory = new DataSet();
            factory.ReadXmlSchema(Path.Combine(folder, "CtgPatternsSchema.xml"));
            factory.ReadXml(factoryFile);
            factory.Tables["Misc"].Rows.Find("FactoryPresetVersion")["Value"] = "1";
            factory.WriteXml(factoryFile);
            // The same rebuild also runs with no user file present, and the 10 factory fetal heart
            // presets come back.
            File.Delete(Path.Combine(folder, "UserCtgPatterns.xml"));

            CtgPatternCollection.Path = folder;
            Assert.Contains("<Value>2</Value>", File.ReadAllText(factoryFile));
            Assert.Equal(10, CtgPatternCollection.FetalHeartPatterns.Count);
        }
    }
}
