using System;
using System.Collections;
using System.IO;

namespace ValdaVo
{
	/// <summary>
	/// Loads the ECG options of one manikin model (inits\ecg*.ini) into an ECGWaveformLookupTable.
	/// The file is an ini file with one section per basic rhythm:
	///   [Sinus]
	///   HeartRates=40;60;80     DefaultHR=80
	///   BloodPressures=120/80;90/60     DefaultBP=120/80
	///   PrematureComplexes=None;PVC
	/// Lines starting with ';' or '#' are comments.
	/// </summary>
	public class ECGOptionsLoader
	{
		private ECGWaveformLookupTable table;
		private bool loaded = false;

		public ECGOptionsLoader(ECGWaveformLookupTable lookupTable)
		{
			table = lookupTable;
		}

		/// <summary>
		/// Reads the file, relative to the program folder (Params.CodeBase) unless rooted. Returns
		/// false when the file is missing, unreadable or holds no rhythm.
		/// </summary>
		public bool loadECGFromFile(string relPath)
		{
			string path = relPath.Replace('\\', Path.DirectorySeparatorChar);
			if (!Path.IsPathRooted(path))
				path = Path.Combine(Params.CodeBase ?? "", path);
			int rhythms = 0;
			try
			{
				foreach (string raw in File.ReadAllLines(path))
				{
					string line = raw.Trim();
					if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
						continue;
					if (line.StartsWith("[") && line.EndsWith("]"))
					{
						table.setBasicRhythm(new BasicRhythmName(line.Substring(1, line.Length - 2).Trim()));
						rhythms++;
						continue;
					}
					int eq = line.IndexOf('=');
					if (eq < 0 || rhythms == 0)
						throw new FormatException("Unexpected line in " + path + ": " + line);
					string key = line.Substring(0, eq).Trim();
					string[] values = line.Substring(eq + 1).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					switch (key)
					{
						case "HeartRates":
							table.setHeartRates(new ArrayList(values));
							break;
						case "DefaultHR":
							table.setDefaultHR(Int32.Parse(values[0].Trim()));
							break;
						case "BloodPressures":
							ArrayList bps = new ArrayList();
							foreach (string v in values)
								bps.Add(new ArrayList(v.Trim().Split('/')));
							table.setBloodPressures(bps);
							break;
						case "DefaultBP":
							string[] sd = values[0].Trim().Split('/');
							BloodPressure bp = new BloodPressure();
							bp.setSystolic(Int32.Parse(sd[0]));
							bp.setDiastolic(Int32.Parse(sd[1]));
							table.setDefaultBP(bp);
							break;
						case "PrematureComplexes":
							table.setPrematureComplex(new ArrayList(values));
							break;
						default:
							throw new FormatException("Unknown key in " + path + ": " + key);
					}
				}
			}
			catch (Exception e)
			{
				Params.dbPriOut("ECG options not loaded from " + path + ": " + e.Message, 1);
				return false;
			}
			loaded = rhythms > 0;
			table.setEcgOptionsFinished(loaded);
			return loaded;
		}

		public bool IsECGOptionsLoaded()
		{
			return loaded;
		}
	}

	/// <summary>
	/// The patient type of an ECG lookup table.
	/// </summary>
	public class PatientType
	{
	}

	/// <summary>
	/// The name of a basic rhythm as written in the ECG options file; ToString gives the
	/// translated text.
	/// </summary>
	public class BasicRhythmName
	{
		private string name;

		public BasicRhythmName(string name)
		{
			this.name = name;
		}

		public string getName()
		{
			return name;
		}

		public override string ToString()
		{
			return Params.resTranslate(name);
		}
	}

	/// <summary>
	/// A systolic/diastolic pair, shown as "120/80".
	/// </summary>
	public class BloodPressure
	{
		private int systolic;
		private int diastolic;

		public void setSystolic(int s)
		{
			systolic = s;
		}

		public void setDiastolic(int d)
		{
			diastolic = d;
		}

		public override bool Equals(object obj)
		{
			BloodPressure other = obj as BloodPressure;
			return other != null && other.systolic == systolic && other.diastolic == diastolic;
		}

		public override int GetHashCode()
		{
			return systolic * 1000 + diastolic;
		}

		public override string ToString()
		{
			return systolic + "/" + diastolic;
		}
	}

	/// <summary>
	/// One kind of premature complex allowed with a basic rhythm.
	/// </summary>
	public class PrematureComplex
	{
		private string type;

		public void setType(string t)
		{
			type = t;
		}

		public override string ToString()
		{
			return type;
		}
	}
}
