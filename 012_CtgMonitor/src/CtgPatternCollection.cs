/*
 * Keeps one process-wide, static table of named CTG presets in a DataSet. The Patterns table holds
 * Name (the key), a Type category text, the serialized Pattern and a UserDefined flag, and a Misc
 * table holds key/value rows. Both are loaded from a schema XML, a factory preset XML and a user
 * preset XML under Path, and many accessors call Init, which builds the tables on first use. After
 * loading, CheckFormatVersion upgrades or regenerates the factory presets while carrying the user
 * presets over. Add, Update and Delete raise PatternCollectionChanged and then rewrite the user
 * XML, which receives only user-defined rows and the region setting. The remaining helpers parse
 * semicolon-separated key=value pattern strings, classify them by CtgPatternType and match them
 * textually against presets to produce preset names and log descriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows;
using System.Globalization;
using CtgMonitor.Properties;

namespace CtgMonitor
{
	/// <summary>
	/// CtgPatterns are serialized strings that describe a certain observable CTG pattern, which can be used in the CTG-simulator
	/// </summary>
	public class CtgPatternCollection
	{
        /// <summary>
        /// Gates every disk write (schema, factory XML, user XML). It becomes true only in the Path
        /// setter when the directory exists and is never cleared, so tables built lazily by Init
        /// before Path is set stay in memory only.
        /// </summary>
        private static bool patternCollectionObjectInitialized = false;
        /// <summary>
        /// The version this object (that manipulates the pattern data) is able to handle.
        /// </summary>
        private const int FileFormatVersion = 1;
        /// <summary>
        /// Altering the factory presets (names, type, etc) shall cause a bump of this number. Thus SimCtg software will update the preset file accordingly on first startup, if this
        /// number should it be decreased.
        /// </summary>
        private const int FactoryPresetVersion = 2;
		/// <summary>
		/// Shared DataSet holding both tables. InitPatternTable replaces it, while CreateTables
		/// swaps its tables in place.
		/// </summary>
		static DataSet ds;
		/// <summary>
		/// Points at ds.Tables["Patterns"], and CreatePatternsTable and InitPatternTable reassign
		/// it. Code must read this field after a rebuild rather than keep an older table reference.
		/// Null means nothing was loaded yet, which is what Init tests.
		/// </summary>
		static DataTable patterns;
        /// <summary>
        /// Holds the FileFormatVersion, FactoryPresetVersion and RegionSetting rows. It is null
        /// after InitPatternTable when the DataSet has no Misc table, and CheckFormatVersion treats
        /// that as the oldest layout.
        /// </summary>
        static DataTable misc;
        /// <summary>
        /// Triggerad when the underlying data collection changes
        /// </summary>
        private static event Action PatternCollectionChanged;

		#region Private methods
		// Initialize the table if it's not initialized already
		private static void Init()
		{
			// Only the first call loads here; the Path setter reloads regardless of this check.
			if (patterns == null)
                InitPatternTable();
		}

        /// <summary>
        /// Merges presets from another XML into the loaded set: rows whose Name is already present
        /// are skipped, so existing presets are left untouched. It uses ds without calling Init, so
        /// the collection must already be loaded. An unreadable XML is ignored silently, any error
        /// during the merge is shown in a message box, no change event is raised and nothing is
        /// saved here.
        /// </summary>
        public static void ReadExtraXmlFile(string xmlFile)
        {
            if (File.Exists(xmlFile))
            {
                // Read new "disjoint" file 
                DataSet tmpSet = new DataSet("CtgPatternData");
                // The schema, when present, gives the temporary set the same columns and key as ds
                // before the data is read.
                if (File.Exists(CtgPatternSchemaFile))
                {
                    tmpSet.ReadXmlSchema(CtgPatternSchemaFile);
                }
                try
                {
                    tmpSet.ReadXml(xmlFile);
                }
                catch (Exception)
                {
                    // Invalid preset file, just ignore it...
                    return;
                }
                // Union with current preset set
                try
                {
                    if (tmpSet.Tables.Count > 0)
                    {
                        List<string> namesAlreadyPresent = new List<string>();
                        // The names are gathered before the query below runs, so the filter tests
                        // against this fixed list rather than the table as it grows.
                        foreach (DataRow localPatRow in ds.Tables["Patterns"].Rows)
                        {
                            namesAlreadyPresent.Add((string)localPatRow["Name"]);
                        }
                        var unionSet =
                            from patRow in tmpSet.Tables["Patterns"].AsEnumerable()
                            where !namesAlreadyPresent.Contains(patRow.Field<string>("Name"))
                            select patRow;

                        foreach (DataRow unionedPat in unionSet)
                        {
                            // Values are copied by position, so the column order Name, Type,
                            // Pattern, UserDefined must match the Patterns table. UserDefined
                            // keeps whatever flag the extra XML carried.
                            ds.Tables["Patterns"].Rows.Add(new object[] { 
                                unionedPat["Name"],
                                unionedPat["Type"],
                                unionedPat["Pattern"],
                                unionedPat["UserDefined"] });
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show("Exception: " + e.Message);
                }
            }
        }

		// Creates the DataTable with all patterns.
		private static void InitPatternTable()
		{
			// Create new DataSet (The XML data set)
			ds = new DataSet("CtgPatternData");

            // The load order matters. The schema comes first so that ReadXml uses the typed
            // columns and keys, then the factory presets are read, then the user presets are read
            // into the same DataSet on top of them. Without a schema the factory data is generated
            // in code and no user XML is read.
            if (File.Exists(CtgPatternSchemaFile))
            {
                ds.ReadXmlSchema(CtgPatternSchemaFile);
                if (File.Exists(ZalrevelPatternFile))
                {
                    ds.ReadXml(ZalrevelPatternFile);
                }
                else
                {
                    // With no factory XML yet, tables and presets are built from code;
                    // CreateFactoryData writes the factory XML when Path is an existing directory.
                    CreateTables();
                    CreateFactoryData();
                }
                if (File.Exists(UserPatternFile))
                {
                    ds.ReadXml(UserPatternFile);
                }
            }
            else
            {
                CreateTables();
                CreateFactoryData();
            }

			// Rebinds the static fields because ReadXml or the schema may have created the tables.
			patterns = ds.Tables["Patterns"];
            misc = ds.Tables["Misc"];
            
            // Must run after the fields are bound, since it inspects misc and may replace both
            // tables.
            CheckFormatVersion();
		}

        /// <summary>
        /// Misc is created first, then Patterns. Each call drops the existing table of that name
        /// together with its rows and rebinds the static field.
        /// </summary>
        private static void CreateTables()
        {
            CreateMiscTable();
            CreatePatternsTable();
        }

        private static void CreatePatternsTable()
        {
            // Removing the table before adding it avoids a duplicate-name error from
            // DataTableCollection.Add and gives a fresh table with the expected columns.
            if (ds.Tables["Patterns"] != null)
            {
                ds.Tables.Remove("Patterns");
            }
            // Setup the table
            patterns = ds.Tables.Add("Patterns");
            // Name is the primary key, which is what Rows.Find(name) and Rows.Contains(name) rely
            // on elsewhere, and it rejects two presets with the same name.
            DataColumn primaryKey = patterns.Columns.Add("Name", typeof(string));
            patterns.PrimaryKey = new DataColumn[] { primaryKey };
            patterns.Columns.Add("Type", typeof(string));
            patterns.Columns.Add("Pattern", typeof(string));
            patterns.Columns.Add("UserDefined", typeof(bool));

            // Because CreateTables adds Misc first, the schema written here describes both tables.
            // SaveUserPatterns later reads this schema to build the user XML.
            if (patternCollectionObjectInitialized && Directory.Exists(Path))
            {
                ds.WriteXmlSchema(CtgPatternSchemaFile);
            }
        }

        private static void CreateMiscTable()
        {
            if (ds.Tables["Misc"] != null)
            {
                ds.Tables.Remove("Misc");
            }
            // Setup misc data table
            misc = ds.Tables.Add("Misc");
            DataColumn primaryKey = misc.Columns.Add("Key", typeof(string));
            misc.PrimaryKey = new DataColumn[] { primaryKey };
            misc.Columns.Add("Value", typeof(string));
        }

        /// <summary>
        /// Inserts or updates by key: an existing row's Value is overwritten, otherwise a new row
        /// is added. For example, calling it twice with RegionSetting leaves one row holding the
        /// second value.
        /// </summary>
        private static void AddMiscData(string key, string value)
        {
            DataRow theRow = misc.NewRow();
            if (misc.Rows.Contains(key))
            {
                misc.Rows.Find(key).SetField("Value", value);
            }
            else
            {
                theRow["Key"] = key;
                theRow["Value"] = value;
                misc.Rows.Add(theRow);
            }
        }

        /// <summary>
        /// Decides after loading whether the data can be used as it is. A missing Misc table
        /// triggers the version-1 upgrade. A file format newer than supported replaces all loaded
        /// rows, user presets included, with fresh factory data. A lower factory preset version
        /// regenerates the factory presets and reloads the user XML.
        /// </summary>
        private static void CheckFormatVersion()
        {
            // If we don't have the misc table we know that we have an old version of the preset file, from before the misc table (that means version 1)
            if (misc == null)
            {
                UpgradeUserPresetsVersion1();
                return;
            }

            int currentFileFormatVersion = 0;
            int curPresetVersion = 0;
            string rowValue = "";

            // Check FileFormatVersion
            DataRow dr = misc.Rows.Find("FileFormatVersion");
            // Missing
            if (dr == null)
            {
                // Missing version rows end the load with an exception that reaches whoever set
                // Path or triggered Init. The int.Parse below also throws on a non-numeric value.
                throw new Exception(string.Format(Properties.Resources.ErrorMissingFileFormatVersion, ZalrevelPatternFile));
            }
            else
            {
                // Get Value
                rowValue = dr.Field<string>("Value");
                currentFileFormatVersion = int.Parse(rowValue);
            }

            // Check FactoryPresetVersion
            dr = misc.Rows.Find("FactoryPresetVersion");
            // Missing
            if (dr == null)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorMissingFileFormatVersion, ZalrevelPatternFile));
            }
            else
            {
                // Get Value
                rowValue = dr.Field<string>("Value");
                curPresetVersion = int.Parse(rowValue);
            }

            // For example, a stored FileFormatVersion of 2 against the supported 1 shows the error
            // and rebuilds the factory data.
            if (currentFileFormatVersion > FileFormatVersion)
            {
                System.Windows.Forms.MessageBox.Show(Resources.ErrorInvalidPresetFileFormat);
                CreateTables();
                CreateFactoryData();
            }

            // For example, a stored FactoryPresetVersion of 1 is below 2, so the factory presets
            // are regenerated. The user XML is set aside first because CreateFactoryData calls
            // AddPattern, whose SaveUserPatterns rewrites the user XML after every preset while no
            // user rows are left in memory.
            if (curPresetVersion < FactoryPresetVersion)
            {
                // The user file is only kept aside when it exists. File.Copy throws if the "_old"
                // file is already there, so a leftover copy is never overwritten.
                bool hadUserFile = File.Exists(UserPatternFile);
                if (hadUserFile)
                {
                    File.Copy(UserPatternFile, UserPatternFile + "_old");
                }
                CreateTables();
                CreateFactoryData();
                if (hadUserFile)
                {
                    File.Delete(UserPatternFile);
                    File.Move(UserPatternFile + "_old", UserPatternFile);
                }
                // Reading after the restore merges the user rows and the RegionSetting row back
                // into the freshly built tables.
                if (File.Exists(UserPatternFile))
                {
                    ds.ReadXml(UserPatternFile);
                }
            }
        }

        // Special function for upgrading user presets from version 1 of the preset file format
        private static void UpgradeUserPresetsVersion1()
        {
            // Copy the patterns, from them we can now upgrade the user presets
            DataTable oldPatterns = patterns.Copy();
            // The copy just above is needed because CreateTables drops the table that patterns
            // points to. Each user-defined row is then converted and re-added through AddPattern,
            // which throws if a user preset shares a name with a factory preset. Factory rows of
            // the old table are not carried over; the regenerated ones replace them.
            CreateTables();
            CreateFactoryData();

            string patternString;
            string upgradedPattern;
            int rowCount = 0;
            foreach (DataRow pat in oldPatterns.Rows)
            {
                if (pat.Field<bool>("UserDefined"))
                {
                    patternString = pat.Field<string>("Pattern");
                    upgradedPattern = UpgradePatternToVersion1(patternString);
                    AddPattern(pat.Field<string>("Name"), pat.Field<string>("Type"), upgradedPattern, true);
                }
                rowCount++;
            }
        }

        /// <summary>
        /// Reads the version from the text before the first semicolon. "Version=1;Type=2" gives 1,
        /// "SimpleFHR;..." has no '=' and gives 0, and "Type=2;..." has a key other than Version
        /// and gives -1. A string with no semicolon makes Substring throw.
        /// </summary>
        private static int GetVersion(string pattern)
        {
            int version = -1;
            int idx = pattern.IndexOf(';');

            string type = pattern.Substring(0, idx);

            string[] typeSplit = type.Split(new char[] { '=' });
            switch (typeSplit.Length)
            {
                case 1:
                    version = 0;
                    break;
                case 2:
                    if (typeSplit[0] == "Version")
                    {
                        // Version 1 has the version number, we have an older version saved as Version0
                        version = int.Parse(typeSplit[1]);
                    }
                    break;
                default:
                    break;
            }

            return version;
        }

        /// <summary>
        /// Returns the converted string for version-0 presets. For version 1 or any other value it
        /// returns an empty string, not the input.
        /// </summary>
        public static string UpgradePatternToCurrentVersion(string preset)
        {
            string newPreset = "";

            int version = GetVersion(preset);
            switch (version)
            {
                case 0:
                    {
                        newPreset = UpgradePatternToVersion1(preset);
                    }
                    break;
                case 1:
                    break;
                default:
                    break;
            }
            
            return newPreset;
        }

        // UpgradePatternToVersion1
        // This function reads parameters in the correct order where we know that that order is wrong. This will not change preset validity since all parameters are saved together
        //   with parametername separated by colon. I.e a pre version 1 preset could look like this:
        //   "HrBase=234;Acc=0;<version0 missing Fhr parameter>;<version0 missing UaHeight parameter;Du=..."
        private static string UpgradePatternToVersion1(string oldPattern)
        {
            // Version-0 presets are purely positional: field 0 is the pattern type (an enum name
            // or number, as Enum.Parse accepts) and the fields after it are bare values. The index
            // i walks through the array and is shared with ParseVersion0Setup by ref.
            string[] parameters = oldPattern.Split(new char[] { ';' });
            CtgSetup tmp = new CtgSetup();
            tmp.Clear();
            int i = 0;
            string retValue = "";

            // Too few fields for the layout make the indexing throw, and an unknown type name
            // makes Enum.Parse throw; neither is caught in this method.
            CtgPatternType patType = (CtgPatternType)Enum.Parse(typeof(CtgPatternType), parameters[i++]);

            switch (patType)
            {
                case CtgPatternType.LivePattern:
                case CtgPatternType.SimpleFHR:
                case CtgPatternType.SimpleBV:
                case CtgPatternType.SimpleUA:
                case CtgPatternType.FetalHeartRateBaseLine:
                    {
                        // Simple types hold one block of 31 values starting at field 1. The block
                        // is applied to a scratch setup and copied into a new simple pattern whose
                        // Serialize produces the current layout.
                        CtgSimplePattern simple = new CtgSimplePattern();
                        simple.PatternType = patType;
                        tmp.Clear();
                        ParseVersion0Setup(tmp, parameters, ref i);
                        simple.GetSetup().Apply(tmp.Serialize());
                        retValue = simple.Serialize();
                    }
                    break;
                case CtgPatternType.CompositeFHR:
                    {
                        CtgCompositePattern comp = new CtgCompositePattern();
                        comp.PatternType = patType;

                        // The version-0 composite layout is: segment count, then for each segment
                        // its position, its length and the 31 setup values. Example: two segments
                        // take 1 + 2 × (2 + 31) = 67 fields after the type.
                        int nbrOfSegs = int.Parse(parameters[i++]);

                        // retValue is refreshed after every segment, so it ends up covering all of
                        // them. With a segment count of 0 the loop never runs and the result is an
                        // empty string.
                        int pos = 0, length = 0;
                        for (int j = 0; j < nbrOfSegs; j++)
                        {
                            pos = int.Parse(parameters[i++]);
                            length = int.Parse(parameters[i++]);
                            tmp.Clear();
                            ParseVersion0Setup(tmp, parameters, ref i);
                            comp.Add(pos, length, tmp.Serialize());
                            retValue = comp.Serialize();
                        }
                    }
                    break;
                // Types other than the five simple ones listed and CompositeFHR leave the result
                // as an empty string.
                default:
                    break;
            }
            return retValue;
        }

        private static void ParseVersion0Setup(CtgSetup tmp, string[] parameters, ref int i)
        {
            // Version 0 presets hold the parameters in enum order, starting with HrBase
            const int version0ParameterCount = 31;
            // Relies on CtgParameterNames being numbered so that ++ steps from HrBase through the
            // next 30 parameters in the order version-0 presets stored them. For example, entering
            // with i = 1 applies fields 1 to 31 and leaves i = 32 for the caller.
            CtgParameterNames name = CtgParameterNames.HrBase;
            for (int n = 0; n < version0ParameterCount; n++)
            {
                tmp.Apply(name, parameters[i++]);
                name++;
            }
        }

        /// <summary>
        /// Rebuilds the user XML from scratch. A fresh DataSet gets its tables from the schema,
        /// receives copies of the user-defined rows and, when set, the RegionSetting row, and is
        /// written only when Path is an existing directory. Version rows are not written, so on the
        /// next load they come from the factory XML read before it. Any failure, including a
        /// missing schema, goes to the console and is otherwise ignored.
        /// </summary>
        private static void SaveUserPatterns()
        {
            try
            {
                DataSet ds2 = new DataSet();
                ds2.ReadXmlSchema(CtgPatternSchemaFile);
                // Assumes the schema defines Patterns and Misc tables; otherwise the null table
                // throws and the catch skips the save.
                DataTable tmpPatterns = ds2.Tables["Patterns"];
                tmpPatterns.Rows.Clear();
                var presets =
                    from p in patterns.AsEnumerable().Cast<DataRow>()
                    where p.Field<bool>("UserDefined")
                    select p;

                foreach (var preset in presets)
                {
                    tmpPatterns.Rows.Add(new object[] { 
                        preset["Name"],
                        preset["Type"],
                        preset["Pattern"],
                        preset["UserDefined"] });
                }

                DataRow regionSetting = misc.Rows.Find("RegionSetting");
                if (regionSetting != null)
                {
                    ds2.Tables["Misc"].Rows.Add(new object[] { "RegionSetting", regionSetting["Value"] });
                }
                if (patternCollectionObjectInitialized && Directory.Exists(Path))
                {
                    ds2.WriteXml(UserPatternFile);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private static void ClearMiscData()
        {
            misc.Rows.Clear();
        }

        /// <summary>
        /// Clears every row, user-defined presets included.
        /// </summary>
        private static void ClearFactoryPresets()
        {
            patterns.Rows.Clear();
        }

        /// <summary>
        /// Resets both tables and refills them: the version rows first, then the built-in presets
        /// with UserDefined false, each prefixed with the current Version field. Every AddPattern
        /// call raises the change event and rewrites the user XML. Once the set is complete it is
        /// written as the factory XML when Path is an existing directory.
        /// </summary>
        private static void CreateFactoryData()
        {
            ClearMiscData();
            ClearFactoryPresets();
            AddMiscData("FileFormatVersion", FileFormatVersion.ToString());
            AddMiscData("FactoryPresetVersion", FactoryPresetVersion.ToString());

            // Create FHR patterns
            AddPattern("Normal", "Fetal Heart", "Version=" + FileFormatVersion.ToString() + ";Type=2;Acc=0;LateDecel=0;EarlyDecel=0;VariableDecel=0;Sinusoid=0;HrOffset=0", false);
            AddPattern("Accelerations", "Fetal Heart", "Version=" + FileFormatVersion.ToString() + ";Type=2;Acc=1;LateDecel=0;EarlyDecel=0;VariableDecel=0;Sinusoid=0;HrOffset=0", false);
            // Other composite patterns
            AddPattern("Episodic Accelerations", "Fetal Heart", "Version=" + FileFormatVersion.ToString() + ";Type=12;Count=4;Min=10;Max=10;HrOffset=10;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=15;Max=60;HrOffset=40;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=5;Max=5;HrOffset=25;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=120;Max=360;HrOffset=0;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0", false);
            AddPattern("Occasional Accelerations", "Fetal Heart", "Version=" + FileFormatVersion.ToString() + ";Type=12;Count=4;Min=10;Max=10;HrOffset=5;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=20;Max=40;HrOffset=30;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=10;Max=10;HrOffset=10;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=1200;Max=2400;HrOffset=0;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0", false);
            AddPattern("Early Decelerations", "Fetal Heart", "Version=" + FileFormatVersion.ToString() + ";Type=2;Acc=0;LateDecel=0;EarlyDecel=0.6;VariableDecel=0;Sinusoid=0;HrOffset=0", false);
            AddPattern("Variable Decelerations", "Fetal Heart", "Version=" + FileFormatVersion.ToString() + ";Type=12;Count=4;Min=10;Max=10;HrOffset=-10;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=20;Max=50;HrOffset=-70;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=10;Max=10;HrOffset=-15;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=60;Max=180;HrOffset=0;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0", false);
            AddPattern("Periodic Variable Decelerations", "Fetal Heart", "Version=" + FileFormatVersion.ToString() + ";Type=2;Acc=0;LateDecel=0;EarlyDecel=0;VariableDecel=0.5;Sinusoid=0;HrOffset=0", false);
            AddPattern("Prolonged Decelerations", "Fetal Heart", "Version=" + FileFormatVersion.ToString() + ";Type=12;Count=8;Min=10;Max=10;HrOffset=-15;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=5;Max=20;HrOffset=-25;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=30;Max=120;HrOffset=-40;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=5;Max=15;HrOffset=-20;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=30;Max=120;HrOffset=-40;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=60;Max=80;HrOffset=-35;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=40;Max=60;HrOffset=-20;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;Min=600;Max=900;HrOffset=0;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0", false);
            AddPattern("Late Decelerations", "Fetal Heart", "Version=" + FileFormatVersion.ToString() + ";Type=2;Acc=0;LateDecel=0.2;EarlyDecel=0;VariableDecel=0;Sinusoid=0;HrOffset=0", false);
            AddPattern("Sinusoid", "Fetal Heart", "Version=" + FileFormatVersion.ToString() + ";Type=2;Acc=0;LateDecel=0;EarlyDecel=0;VariableDecel=0;Sinusoid=1;HrOffset=0", false);

            // Create BV patterns with FetalHr and UaInLabor = 1 (no composite)
            AddPattern("Marked", "Baseline Variability", "Version=" + FileFormatVersion.ToString() + ";Type=3;LTVBaseGain=12.7;LTVBaseFreq=0.09;STVBaseGain=11.7", false);
            AddPattern("Moderate", "Baseline Variability", "Version=" + FileFormatVersion.ToString() + ";Type=3;LTVBaseGain=7;LTVBaseFreq=0.1;STVBaseGain=3", false);
            AddPattern("Minimal", "Baseline Variability", "Version=" + FileFormatVersion.ToString() + ";Type=3;LTVBaseGain=1.4;LTVBaseFreq=0.1;STVBaseGain=1.2", false);
            AddPattern("Absent", "Baseline Variability", "Version=" + FileFormatVersion.ToString() + ";Type=3;LTVBaseGain=0;LTVBaseFreq=0.1;STVBaseGain=0.1", false);

            // Create UA patterns
            AddPattern("Not in labor", "Uterine Activity", "Version=" + FileFormatVersion.ToString() + ";Type=4;UaDuration=0;UaInLabor=0", false);
            AddPattern("02:10", "Uterine Activity", "Version=" + FileFormatVersion.ToString() + ";Type=4;UaHeight=45;UaDuration=60;UaInterval=5;UaBaseLine=15;UaInLabor=1", false);
            AddPattern("03:10", "Uterine Activity", "Version=" + FileFormatVersion.ToString() + ";Type=4;UaHeight=45;UaDuration=60;UaInterval=3.3;UaBaseLine=15;UaInLabor=1", false);
            AddPattern("04:10", "Uterine Activity", "Version=" + FileFormatVersion.ToString() + ";Type=4;UaHeight=45;UaDuration=60;UaInterval=2.5;UaBaseLine=15;UaInLabor=1", false);
            AddPattern("05:10", "Uterine Activity", "Version=" + FileFormatVersion.ToString() + ";Type=4;UaHeight=45;UaDuration=60;UaInterval=2;UaBaseLine=15;UaInLabor=1", false);
            AddPattern("06:10", "Uterine Activity", "Version=" + FileFormatVersion.ToString() + ";Type=4;UaHeight=45;UaDuration=60;UaInterval=1.7;UaBaseLine=15;UaInLabor=1", false);

            // Written after all presets are in, so the factory XML holds the complete set plus the
            // version rows.
            if (patternCollectionObjectInitialized && Directory.Exists(Path))
            {
                ds.WriteXml(ZalrevelPatternFile); //This file shall never change!!!
            }
        }
		#endregion
		#region Public Properties
		/// <summary>
		/// With the current version this yields "Version=1;Type=1".
		/// </summary>
		public static string EmptyPattern
		{
            // Default empty pattern is the simple fetal heart rate pattern with type 1 (which means that in the input fields free text can also be put)
            get { return "Version=" + FileFormatVersion.ToString() + ";Type=1"; }
		}

        /// <summary>
        /// Returns the names whose Type column equals the given category text exactly, in table
        /// order. The category texts are the ones CreateFactoryData and Add write.
        /// </summary>
        private static List<string> GetPatternsOfType(string type)
        {
            Init();
            List<string> tmpList = new List<string>();
            var temp_query =
                from d in patterns.AsEnumerable()
                where d.Field<string>("Type") == type
                select d;
            foreach (DataRow dr in temp_query)
            {
                tmpList.Add(dr.Field<string>("Name"));
            }
            return tmpList;
        }

        /// <summary>
        /// Handlers run after each AddPattern, Add, Update and Delete, before the save, and Update
        /// and Delete raise the event even when they changed nothing. ReadExtraXmlFile does not
        /// raise it.
        /// </summary>
        public static void SubscribeToPatternCollectionChanged(Action theDelegate)
        {
            PatternCollectionChanged += theDelegate;
        }

        public static void UnsubscribeFromPatternCollectionChanged(Action theDelegate)
        {
            PatternCollectionChanged -= theDelegate;
        }

        /// <summary>
        /// Maps a parameter to its localized description; a parameter without a case here falls
        /// back to the enum member's name.
        /// </summary>
        public static string GetParameterText(CtgParameterNames name)
        {
            string retValue = name.ToString();

            switch (name)
            {
                case CtgParameterNames.HrBase:
                    retValue = Resources.ParamDescFhrBaseline;
                    break;
                case CtgParameterNames.Acc:
                    retValue = Resources.ParamDescFhrAcc;
                    break;
                case CtgParameterNames.LateDecel:
                    retValue = Resources.ParamDescFhrLateDecel;
                    break;
                case CtgParameterNames.EarlyDecel:
                    retValue = Resources.ParamDescFhrEarlyDecel;
                    break;
                case CtgParameterNames.VariableDecel:
                    retValue = Resources.ParamDescFhrVariableDecel;
                    break;
                case CtgParameterNames.Sinusoid:
                    retValue = Resources.ParamDescFhrSinusoid;
                    break;
                case CtgParameterNames.STVBaseGain:
                    retValue = Resources.ParamDescBvStvGain;
                    break;
                case CtgParameterNames.LTVBaseGain:
                    retValue = Resources.ParamDescBvLtvGain;
                    break;
                case CtgParameterNames.LTVBaseFreq:
                    retValue = Resources.ParamDescBvLtvFreq;
                    break;
                case CtgParameterNames.UaHeight:
                    retValue = Resources.ParamDescUaHeight;
                    break;
                case CtgParameterNames.UaDuration:
                    retValue = Resources.ParamDescUaDuration;
                    break;
                case CtgParameterNames.UaInterval:
                    retValue = Resources.ParamDescUaInterval;
                    break;
                case CtgParameterNames.UaBaseLine:
                    retValue = Resources.ParamDescUaBaseline;
                    break;
                case CtgParameterNames.UaInLabor:
                    retValue = Resources.ParamDescUaInLabor;
                    break;
                case CtgParameterNames.HrOffset:
                    retValue = Resources.ParamDescFhrOffset;
                    break;
                default:
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Overlays patt2 on patt1 field by field: both must have the same number of
        /// semicolon-separated fields, or ArgumentException is thrown, and a "-" field in patt2
        /// keeps patt1's field. The first field is then replaced by "10" whatever either input
        /// held. For example, "a;b;c" with "-;x;-" gives "10;x;c".
        /// </summary>
        public static string MergePatterns(string patt1, string patt2)
        {
            string[] mergeThese = patt1.Split(new char[] { ';' });
            string[] pattern = patt2.Split(new char[] { ';' });
            if (mergeThese.Length != pattern.Length)
            {
                throw new ArgumentException();
            }
            for (int i = 0; i < mergeThese.Length; i++)
            {
                if (pattern[i] != "-")
                {
                    mergeThese[i] = pattern[i];
                }
            }

            mergeThese[0] = "10";

            string output = "";
            // Rejoins the fields with semicolons; since the first field is never empty, empty
            // later fields stay as empty positions.
            foreach (string str in mergeThese)
            {
                if (output != "")
                {
                    output += ";";
                }
                output += str;
            }
            return output;
        }
		#endregion
		#region Static access methods
		/// <summary>
		/// Returns the serialized pattern of a preset, or an empty string when no preset has that
		/// name.
		/// </summary>
		public static string GetPattern(string name)
		{
			Init();
			DataRow pattern = patterns.Rows.Find(name);
			if(pattern == null) return "";
			string retVal = pattern.Field<string>("Pattern");
			return retVal;
		}

        /// <summary>
        /// Reads the Type field as an integer and casts it to CtgPatternType. A missing or
        /// non-numeric Type gives int.MaxValue, which the classification helpers below match to
        /// none of their cases.
        /// </summary>
        public static CtgPatternType GetPatternType(string pattern)
        {
            string[] patternEntries = pattern.Split(new char[] { ';' });
            int type = GetValueOfKeyFromPatternString("Type", patternEntries);
            int version = GetValueOfKeyFromPatternString("Version", patternEntries);
            return (CtgPatternType)type;
        }

        /// <summary>
        /// Builds a multi-line summary. It starts with the simple-values description for live and
        /// baseline patterns, then adds a headed line for each of the fetal heart, variability and
        /// uterine activity parts the type qualifies for. A LivePattern qualifies for all four. A
        /// newline goes only between non-empty parts, and an empty description leaves its part out.
        /// Any exception is shown in a message box and an empty string is returned.
        /// </summary>
        public static string GetLogMsg(string pattern)
        {
            try
            {
                string retValue = "";
                string didntFit = "";
                if (IsSimpleValuesPattern(pattern))
                {
                    retValue += GetPatternDescription(CtgParameter.SimpleValuesPattern, pattern);
                }
                if (IsFetalHeartRatePattern(pattern))
                {
                    didntFit = GetPatternDescription(CtgParameter.FetalHeartPattern, pattern);
                    if (didntFit != "")
                    {
                        if (retValue != "" && !retValue.EndsWith(Environment.NewLine))
                        {
                            retValue += Environment.NewLine;
                        }
                        retValue += Resources.HeaderFetalHeartPattern + ": " + didntFit;
                        didntFit = "";
                    }
                }
                if (IsVaribilityPattern(pattern))
                {
                    didntFit = GetPatternDescription(CtgParameter.BaselineVariabilityPattern, pattern);
                    if (didntFit != "")
                    {
                        if (retValue != "" && !retValue.EndsWith(Environment.NewLine))
                        {
                            retValue += Environment.NewLine;
                        }
                        retValue += Resources.HeaderBV + ": " + didntFit;
                        didntFit = "";
                    }
                }
                if (IsUterineActivityPattern(pattern))
                {
                    didntFit = GetPatternDescription(CtgParameter.UterineActivityPattern, pattern);
                    if (didntFit != "")
                    {
                        if (retValue != "" && !retValue.EndsWith(Environment.NewLine))
                        {
                            retValue += Environment.NewLine;
                        }
                        retValue += Resources.HeaderUA + ": " + didntFit;
                    }
                }

                return retValue;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Describes one aspect of a pattern. Simple types are applied to a scratch setup; the
        /// first matching preset name of the category is preferred, otherwise the setup composes a
        /// description. CompositeFHR is first matched as a whole against fetal heart presets and
        /// otherwise described segment by segment. Other types give an empty string, and so does an
        /// exception after its message box.
        /// </summary>
        public static string GetPatternDescription(CtgParameter param, string pattern)
        {
            try
            {
                string retValue = "";
                List<string> matchList = new List<string>();

                CtgSetup tmp = new CtgSetup();
                tmp.Clear();
                CtgPatternType patType = GetPatternType(pattern);

                switch (patType)
                {
                    case CtgPatternType.LivePattern:
                    case CtgPatternType.SimpleFHR:
                    case CtgPatternType.SimpleBV:
                    case CtgPatternType.SimpleUA:
                    case CtgPatternType.FetalHeartRateBaseLine:
                        {
                            tmp.Apply(pattern);
                            switch (param)
                            {
                                case CtgParameter.SimpleValuesPattern:
                                    retValue = tmp.GetSimpleDescription();
                                    break;
                                case CtgParameter.FetalHeartPattern:
                                    matchList = MatchingFetalHeart(pattern);
                                    if (matchList.Count > 0)
                                    {
                                        retValue = matchList[0];
                                    }
                                    else
                                    {
                                        retValue = tmp.GetFHDescription();
                                    }
                                    break;
                                case CtgParameter.UterineActivityPattern:
                                    matchList = MatchingUterineActivity(pattern);
                                    if (matchList.Count > 0)
                                    {
                                        retValue = matchList[0];
                                    }
                                    else
                                    {
                                        retValue = tmp.GetUADescription();
                                    }
                                    break;
                                case CtgParameter.BaselineVariabilityPattern:
                                    matchList = MatchingVariability(pattern);
                                    if (matchList.Count > 0)
                                    {
                                        retValue = matchList[0];
                                    }
                                    else
                                    {
                                        retValue = tmp.GetBVDescription();
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case CtgPatternType.CompositeFHR:
                        {
                            matchList = MatchingFetalHeart(pattern);
                            if (matchList.Count > 0)
                            {
                                retValue = matchList[0];
                            }
                            else
                            {
                                const string segmentStart = "Min";
                                const string nextSegmentStart = "Min";

                                // Segments are delimited by successive occurrences of "Min", so
                                // each runs from its Min key to the next one and the last runs to
                                // the end of the string. With the "Episodic Accelerations" preset,
                                // the first segment is
                                // "Min=10;Max=10;HrOffset=10;Acc=0;LateDecel=0;VariableDecel=0;EarlyDecel=0;Sinusoid=0;",
                                // which gives the line "At time between: 10 and 10".
                                int segIndex = pattern.IndexOf(segmentStart);
                                int segEndIndex = pattern.IndexOf(nextSegmentStart, segIndex + segmentStart.Length);
                                string segment = "";
                                // With a single Min, or none, segEndIndex starts at -1, the loop
                                // body never runs and the description stays empty.
                                while (segIndex > -1 && segEndIndex > -1 && segEndIndex > segIndex)
                                {
                                    segment = pattern.Substring(segIndex, segEndIndex - segIndex);

                                    string[] segTmp = segment.Split(new char[] { ';' });
                                    int max = GetValueOfKeyFromPatternString("Max", segTmp);
                                    // A segment lacking Min or Max prints int.MaxValue here, the
                                    // lookup's not-found value.
                                    int min = GetValueOfKeyFromPatternString("Min", segTmp);

                                    retValue += " At time between: " + min + " and " + max + Environment.NewLine;

                                    // Stripping the time and count keys and prefixing a SimpleFHR
                                    // type turns the segment into a simple pattern of its own. The
                                    // recursive call then describes it through the simple branch;
                                    // the segment above becomes "Type=" plus the SimpleFHR number,
                                    // followed by "HrOffset=10;Acc=0;...;Sinusoid=0;".
                                    string str = StripVersionTimeAndTypeInfo(segment);

                                    str = str.Insert(0, "Type=" + ((int)CtgPatternType.SimpleFHR).ToString() + ";");

                                    retValue += "  " + GetPatternDescription(CtgParameter.FetalHeartPattern, str) + Environment.NewLine;
                                    segIndex = segEndIndex;

                                    // After the last Min the search fails, so the end is set to
                                    // the string length. The loop then handles that final segment,
                                    // after which segIndex equals the length, this branch is
                                    // skipped and the loop ends because the end no longer lies
                                    // past the start.
                                    if (segIndex + segmentStart.Length < pattern.Length)
                                    {
                                        segEndIndex = pattern.IndexOf(nextSegmentStart, segIndex + segmentStart.Length);
                                        if (segEndIndex == -1)
                                        {
                                            segEndIndex = pattern.Length;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
                return retValue;

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Each key is removed once, which suffices for a segment since each segment carries one
        /// Min and one Max.
        /// </summary>
        private static string StripVersionTimeAndTypeInfo(string segment)
        {
            // strip versioninfo
            string retValue = StripKeyValue(segment, "Version");
            // strip typeinfo 
            retValue = StripKeyValue(retValue, "Type");
            // strip timeinfo
            retValue = StripKeyValue(retValue, "Max");
            retValue = StripKeyValue(retValue, "Min");
            retValue = StripKeyValue(retValue, "Count");

            return retValue;
        }

        /// <summary>
        /// Deletes from the first occurrence of keyToRemove up to and including the next semicolon.
        /// For example, "Min=10;Max=10;Acc=0;" with "Max" gives "Min=10;Acc=0;". The key is found
        /// as a substring, and a key in the last field with no trailing semicolon is left in place.
        /// </summary>
        private static string StripKeyValue(string pattern, string keyToRemove)
        {
            int idx = pattern.IndexOf(keyToRemove);
            if (idx != -1)
            {
                int eidx = pattern.IndexOf(";", idx);
                if (eidx != -1)
                {
                    return pattern.Remove(idx, eidx - idx + 1);
                }
            }

            return pattern;
        }

        /// <summary>
        /// Takes the first entry whose text contains the key, ignoring case, and parses what
        /// follows its first '='. For example, key "Type" over {"Version=1", "Type=12", "Count=4"}
        /// returns 12. No matching entry, no '=' or a non-integer value such as "0.6" all return
        /// int.MaxValue.
        /// </summary>
        private static int GetValueOfKeyFromPatternString(string key, string[] patternEntries)
        {
            string entry = "";
            int retValue = int.MaxValue;

            try
            {
                entry = patternEntries.First(i => i.ToLowerInvariant().Contains(key.ToLowerInvariant()));
            }
            catch
            {
                return retValue;
            }

            string[] typeStr = entry.Split(new char[] { '=' });
            if (typeStr.Length > 1)
            {
                try
                {
                    retValue = int.Parse(typeStr[1]);
                }
                catch
                {
                    retValue = int.MaxValue;
                }
            }

            return retValue;
        }

		/// <summary>
		/// The name must exist, since Find returns null for an unknown name and reading a field
		/// from null throws. Init is not called, so the collection must already be loaded.
		/// </summary>
		public static bool IsPatternUserDefined(string name)
		{
			return patterns.Rows.Find(name).Field<bool>("UserDefined");
		}

        /// <summary>
        /// Classifies by the Type field; a pattern without a numeric Type is not composite.
        /// </summary>
        public static bool IsCompositePattern(string value)
        {
            Init();
            return IsCompositePattern(GetPatternType(value));
        }

        public static bool IsCompositePattern(CtgPatternType type)
        {
            Init();                
            switch (type)
            {
                case CtgPatternType.CompositeFHR:
                case CtgPatternType.CompositeBV:
                case CtgPatternType.CompositeUA:
                    return true;
                default:
                    break;
            }
            return false;

        }

        /// <summary>
        /// Tests whether the pattern contains every field of the named preset, comparing the raw
        /// "key=value" texts. Extra fields in the pattern do not matter, but "Acc=0" and "Acc=0.0"
        /// differ, and the preset's Version field must be present too. presetName must name an
        /// existing row, since the row is used without a null check.
        /// </summary>
        private static bool IsPatternMatching(string presetName, string pattern)
        {
            Init();
            DataRow row = patterns.Rows.Find(presetName);
            CultureInfo current = CultureInfo.GetCultureInfo("en-US");
            bool isMatch = true;

            // Composite presets repeat the same field text in each segment, so a length check
            // against the de-duplicated Intersect could not succeed. Instead each preset field is
            // looked up among the pattern's fields.
            if (IsCompositePattern(pattern))
            {
                string[] presetParameters = row.Field<string>("Pattern").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string[] dataFields = pattern.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string pp in presetParameters)
                {
                    if (!dataFields.Contains(pp))
                    {
                        isMatch = false;
                        break;
                    }
                }
            }
            else
            {
                string[] presetParameters = row.Field<string>("Pattern").Split(new char[] { ';' });
                string[] dataFields = pattern.Split(new char[] { ';' });

                // Intersect yields distinct fields, so the lengths agree exactly when every preset
                // field occurs in the pattern, and a preset with a repeated field never matches
                // here. For example, the five fields of "Moderate" all found in a longer BV
                // pattern give a match.
                var q = presetParameters.Intersect(dataFields).ToArray();

                if (presetParameters.Length != q.Length)
                {
                    isMatch = false;
                }
            }

            return isMatch;
        }

        /// <summary>
        /// Returns, in the order given, the names of the presets whose fields all appear in the
        /// pattern. Several presets can match, and callers here use the first.
        /// </summary>
        public static List<string> MatchPattern(string pattern, List<string> presets)
        {
            Init();
            List<string> retVal = new List<string>();
            foreach (string presetName in presets)
            {
                if (IsPatternMatching(presetName, pattern))
                {
                    retVal.Add(presetName);
                }
            }
            return retVal;
        }

        /// <summary>
        /// LivePattern counts as a variability pattern as well as a fetal heart and uterine
        /// activity pattern, which is how a live pattern gets every part in GetLogMsg.
        /// </summary>
        public static bool IsVaribilityPattern(CtgPatternType value)
		{
			Init();
            switch (value)
            {
                case CtgPatternType.LivePattern:
                case CtgPatternType.SimpleBV:
                case CtgPatternType.CompositeBV:
                case CtgPatternType.SingleValueOverrideBV:
                    return true;
                default:
                    break;
            }
			return false;
		}

        public static bool IsVaribilityPattern(string value)
        {
            Init();
            return IsVaribilityPattern(GetPatternType(value));
        }

		/// <summary>
		/// Matches against every preset of the category, factory and user-defined alike.
		/// </summary>
		public static List<string> MatchingVariability(string value)
		{
			Init();
			return MatchPattern(value, VariabilityPatterns);
		}

        public static bool IsUterineActivityPattern(CtgPatternType value)
        {
            Init();
            switch (value)
            {
                case CtgPatternType.LivePattern:
                case CtgPatternType.SimpleUA:
                case CtgPatternType.CompositeUA:
                case CtgPatternType.SingleValueOverrideUA:
                    return true;
                default:
                    break;
            }            
            return false;

        }

        public static bool IsUterineActivityPattern(string value)
        {
            Init();
            return IsUterineActivityPattern(GetPatternType(value));
        }

		public static List<string> MatchingUterineActivity(string value)
		{
			Init();
			return MatchPattern(value, UterineActivityPatterns);
		}

        public static bool IsFetalHeartRatePattern(CtgPatternType value)
        {
            Init();
            switch (value)
            {
                case CtgPatternType.LivePattern:
                case CtgPatternType.SimpleFHR:
                case CtgPatternType.CompositeFHR:
                case CtgPatternType.SingleValueOverrideFHR:
                    return true;
                default:
                    break;
            }            
            return false;
        }

        public static bool IsFetalHeartRatePattern(string value)
        {
            Init();
            return IsFetalHeartRatePattern(GetPatternType(value));
        }

		public static List<string> MatchingFetalHeart(string value)
		{
			Init();
			return MatchPattern(value, FetalHeartPatterns);
		}

        // Returns true if this is a plain pattern setting all simple values
        public static bool IsSimpleValuesPattern(string value)
        {
            // Only LivePattern and FetalHeartRateBaseLine count as setting all simple values.
            Init();
            CtgPatternType type = GetPatternType(value);
            if (type == CtgPatternType.LivePattern || type == CtgPatternType.FetalHeartRateBaseLine)
                return true;
            return false;
            
        }

        /// <summary>
        /// The getter reads RegionSetting from Misc and falls back to US when the row is missing or
        /// its text is not a defined member name; it does not call Init. The setter stores the name
        /// and rewrites the user XML at once, which is where the setting is persisted.
        /// </summary>
        public static RegionalSettings Region
        {
            get
            {
                RegionalSettings retVal = RegionalSettings.US;
                if (misc.Rows.Contains("RegionSetting"))
                {
                    string regionStr = misc.Rows.Find("RegionSetting").Field<string>("Value");
                    if (Enum.IsDefined(typeof(RegionalSettings), regionStr))
                    {
                        retVal = (RegionalSettings)Enum.Parse(typeof(RegionalSettings), regionStr);
                    }
                }
                return retVal;
            }
            set
            {
                AddMiscData("RegionSetting", value.ToString());
                SaveUserPatterns();
            }
        }

        public static int Version
        {
            get
            {
                return FileFormatVersion;
            }
        }

        private static string path_;
        /// <summary>
        /// Setting Path reloads the whole collection from the three XMLs under it. Writing there is
        /// enabled only if the directory exists at that moment. While Path is null the names
        /// resolve relative to the working directory.
        /// </summary>
        public static string Path
        {
            get
            {
                return path_;
            }
            set
            {
                // The flag is set before InitPatternTable so that factory data generated during
                // this load is already written to disk.
                path_ = value;
                if (Directory.Exists(path_))
                {
                    patternCollectionObjectInitialized = true;
                }
                InitPatternTable();
            }
        }

        /// <summary>
        /// Appends the name with exactly one separator. For example, "presets" and "presets" plus a
        /// trailing separator both give "presets", one separator, then "CtgPatternsSchema.xml".
        /// </summary>
        public static string CtgPatternSchemaFile
        {
            get
            {
                if (Path != null)
                {
                    if (Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        return Path + "CtgPatternsSchema.xml";
                    }
                    return Path + System.IO.Path.DirectorySeparatorChar + "CtgPatternsSchema.xml";
                }
                return "CtgPatternsSchema.xml";
            }
        }

        /// <summary>
        /// Uses the same joining rule; this is the factory XML that CreateFactoryData writes and
        /// InitPatternTable reads first.
        /// </summary>
        public static string ZalrevelPatternFile
        {
            get
            {
                if (Path != null)
                {
                    if (Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        return Path + "ZalrevelCtgPatterns.xml";
                    }
                    return Path + System.IO.Path.DirectorySeparatorChar + "ZalrevelCtgPatterns.xml";
                }
                return "ZalrevelCtgPatterns.xml";
            }
        }

        /// <summary>
        /// Uses the same joining rule; this is the user XML that SaveUserPatterns writes and
        /// InitPatternTable reads after the factory presets.
        /// </summary>
        public static string UserPatternFile
        {
            get
            {
                if (Path != null)
                {
                    if (Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        return Path + "UserCtgPatterns.xml";
                    }
                    return Path + System.IO.Path.DirectorySeparatorChar + "UserCtgPatterns.xml";
                }
                return "UserCtgPatterns.xml";
            }
        }

		/// <summary>
		/// Recomputed from the current table on every access, so each call returns a new list
		/// reflecting the latest changes.
		/// </summary>
		public static List<string> FetalHeartPatterns
		{
			get
			{
				return GetPatternsOfType("Fetal Heart");
			}
		}

		public static List<string> VariabilityPatterns
		{
			get
			{
				return GetPatternsOfType("Baseline Variability");
			}
		}

		public static List<string> UterineActivityPatterns
		{
			get
			{
				return GetPatternsOfType("Uterine Activity");
			}
		}
		#endregion
		#region Manupulation methods
        /// <summary>
        /// Inserts with the category text given directly; factory generation and the version-1
        /// upgrade use it. A duplicate name throws before anything changes. Each call raises the
        /// change event and rewrites the user XML, so bulk inserts save once per row.
        /// </summary>
        private static void AddPattern(string name, string type, string pattern, bool userDefined)
        {
            if (PresetExist(name))
            {
                throw new ArgumentException(string.Format(Properties.Resources.ErrorPresetAlreadyExist, name));
            }
            DataRow dr = patterns.NewRow();
            dr["Name"] = name;
            dr["Type"] = type;
            dr["Pattern"] = pattern;
            dr["UserDefined"] = userDefined;
            patterns.Rows.Add(dr);
            if (PatternCollectionChanged != null)
            {
                PatternCollectionChanged();
            }
            SaveUserPatterns();
        }

        /// <summary>
        /// Derives the category from the pattern type. Only the simple and composite FHR, BV and UA
        /// types are accepted, so LivePattern or override types throw ArgumentException, as does an
        /// existing name. The row is added, handlers are notified and the user XML is saved; Init
        /// is not called, so the collection must be loaded.
        /// </summary>
        public static void Add(string name, CtgPatternType type, string pattern, bool userDefined)
        {
            if (PresetExist(name))
            {
                throw new ArgumentException(string.Format(Properties.Resources.ErrorPresetAlreadyExist, name));
            }
            DataRow dr = patterns.NewRow();
            dr["Name"] = name;
            switch (type)
            {
                case CtgPatternType.SimpleFHR:
                case CtgPatternType.CompositeFHR:
                    dr["Type"] = "Fetal Heart";
                    break;
                case CtgPatternType.SimpleBV:
                case CtgPatternType.CompositeBV:
                    dr["Type"] = "Baseline Variability";
                    break;
                case CtgPatternType.SimpleUA:
                case CtgPatternType.CompositeUA:
                    dr["Type"] = "Uterine Activity";
                    break;
                default:
                    throw new ArgumentException("Tried to add preset with invalid pattern type");
            }
            dr["Pattern"] = pattern;
            dr["UserDefined"] = userDefined;
            patterns.Rows.Add(dr);
            if (PatternCollectionChanged != null)
            {
                PatternCollectionChanged();
            }
            SaveUserPatterns();
        }

        /// <summary>
        /// Looks the name up by the primary key; patterns must already be loaded.
        /// </summary>
        public static bool PresetExist(string name)
        {
            return patterns.Rows.Find(name) != null;
        }
		// Updates a name and/or pattern in the database
		public static void Update(string oldName, string newName, string pattern)
		{
			// Only user-defined presets are renamed or changed. For a factory preset or an unknown
			// oldName nothing changes, yet handlers are still notified and the user XML rewritten.
			// A rename onto an existing name throws before any change, while keeping the same name
			// just replaces the pattern text.
			Init();
			if (oldName != newName && PresetExist(newName))
			{
				throw new ArgumentException(string.Format(Resources.ErrorPresetAlreadyExist, newName));
			}
			DataRow foundRow = patterns.Rows.Find(oldName);
			if (foundRow != null && foundRow.Field<bool>("UserDefined"))
			{
				foundRow["Name"] = newName;
				foundRow["Pattern"] = pattern;
			}
			if (PatternCollectionChanged != null)
			{
				PatternCollectionChanged();
			}
			SaveUserPatterns();
		}
		// Remove a pattern
		public static void Delete(string name)
		{
			// Removes a preset only if it is user-defined; factory or unknown names are ignored,
			// but the event and the save still happen.
			Init();
			DataRow foundRow = patterns.Rows.Find(name);
			if (foundRow != null && foundRow.Field<bool>("UserDefined"))
			{
				patterns.Rows.Remove(foundRow);
			}
			if (PatternCollectionChanged != null)
			{
				PatternCollectionChanged();
			}
			SaveUserPatterns();
		}

		#endregion
        /// <summary>
        /// Builds a FetalHeartRateBaseLine simple pattern, calls Clear, sets HrBase to 140 and
        /// returns the serialized form.
        /// </summary>
        public static string DefaultSimplePattern()
        {
            string empty = EmptyPattern;

            CtgSimplePattern p = new CtgSimplePattern();
            p.Clear();
            p.PatternType = CtgPatternType.FetalHeartRateBaseLine;
            p.GetSetup().SetValue(CtgParameterNames.HrBase, 140);
            
            return p.Serialize();
        }

        /// <summary>
        /// Finds the stored row of the first preset in the pattern's category whose fields all
        /// occur in the pattern. LivePattern, override and unknown types have no category here and
        /// give null, as does a pattern that matches no preset.
        /// </summary>
        public static DataRow GetDataRowForPatternString(string patternString)
        {
            CtgPatternType type = GetPatternType(patternString);
            List<string> matchingPresetNames = null;
            switch (type)
            {
                case CtgPatternType.SimpleBV:
                case CtgPatternType.CompositeBV:
                    matchingPresetNames = MatchingVariability(patternString);
                    break;
                case CtgPatternType.SimpleFHR:
                case CtgPatternType.CompositeFHR:
                    matchingPresetNames = MatchingFetalHeart(patternString);
                    break;
                case CtgPatternType.SimpleUA:
                case CtgPatternType.CompositeUA:
                    matchingPresetNames = MatchingUterineActivity(patternString);
                    break;
                default:
                    break;
            }
            if (matchingPresetNames != null)
            {
                if (matchingPresetNames.Count > 0)
                {
                    foreach (var patName in matchingPresetNames)
                    {
                        // Scans the table for the name and returns on the first hit; Name is the
                        // primary key, so there is at most one.
                        var tmpMatchRows =
                            from p in patterns.AsEnumerable().Cast<DataRow>()
                            where p.Field<string>("Name").Equals(patName)
                            select p;
                        foreach (var matchingRow in tmpMatchRows)
                        {
                            return matchingRow;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the parameter's name appears nowhere in the text; this is a plain
        /// substring test, so a name contained in a longer key passes it too. Simple patterns are
        /// parsed and asked for the value, while composite ones throw ArgumentOutOfRangeException.
        /// </summary>
        public static double? GetValueOfParameterFromPatternString(string patternString, CtgParameterNames param)
        {
            if (patternString.Contains(param.ToString()))
            {
                CtgPattern pat = CtgPattern.NewPattern(patternString);
                if (pat.IsSimple)
                {
                    return ((CtgSimplePattern)pat).GetDouble(param);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("CtgPatternCollectionGetValueOfParameterFromPatternString() does not handle composite patterns!");
                }
            }
            return null;
        }
	}
}
