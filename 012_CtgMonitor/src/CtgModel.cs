using System.Runtime.CompilerServices;
using System;

namespace CtgMonitor
{
	/// <summary>
	/// Holds the current pattern for each kind plus a merged live pattern. Each dirty flag marks a
	/// pattern that ApplyPattern has yet to report.
	/// </summary>
	public class CtgModel
	{
		CtgPattern patternFetalHeartRateBaseLine;
		CtgPattern patternCustom;
		CtgPattern patternFHR;
		CtgPattern patternUA;
		CtgPattern patternBV;
		/// <summary>
		/// Merged view of every simple pattern applied so far; composite patterns are never merged
		/// into it.
		/// </summary>
		private CtgSimplePattern patternLive = new CtgSimplePattern();
		bool patternDirtyFHRBaseLine;
		bool patternDirtyCustom;
		bool patternDirtyAppliedFHR;
		bool patternDirtyUA;
		bool patternDirtyBV;

		public event Action<CtgPattern> LivePatternChanged;
		public event Action<CtgPattern> SetPatternChanged;
		public event Action<string> Applied;

		/// <summary>
		/// Starts from the library defaults with every dirty flag false, so nothing is reported
		/// until a setter is called.
		/// </summary>
		public CtgModel()
		{
			patternLive.Clear();
			patternFetalHeartRateBaseLine = CtgPattern.NewPattern(CtgPatternCollection.DefaultSimplePattern());
			patternDirtyFHRBaseLine = false;
			patternLive.Apply(patternFetalHeartRateBaseLine.Serialize(), true);

			patternFHR = CtgPattern.NewPattern(CtgPatternCollection.GetPattern("Normal"));
			patternDirtyAppliedFHR = false;
			if(patternFHR.IsSimple)
			{
				patternLive.Apply(patternFHR.Serialize(), true);
			}
			
			patternUA = CtgPattern.NewPattern(CtgPatternCollection.GetPattern("Not in labor"));
			patternDirtyUA = false;
			if(patternUA.IsSimple)
			{
				patternLive.Apply(patternUA.Serialize(), true);
			}
			
			patternBV = CtgPattern.NewPattern(CtgPatternCollection.GetPattern("Moderate"));
			patternDirtyBV = false;
			if(patternBV.IsSimple)
			{
				patternLive.Apply(patternBV.Serialize(), true);
			}
			
			// The custom pattern starts as a snapshot of the live pattern after all defaults are
			// merged, so this line must stay last.
			patternCustom = CtgPattern.NewPattern(patternLive.Serialize());
			patternDirtyCustom = false;
		}

		#region Interface staff

		public string GetLivePattern()
		{
			return patternLive.Serialize();
		}



		/// <summary>
		/// Inputs the new pattern which can be anything of CtgPattern.
		/// Later on, when ApplyPatterns() is called, this pattern will be distributed according to its type.
		/// </summary>
		/// <param name="value">The pattern which can by anything among FHR,UA,BV and Live.</param>
		public void InputPattern(string value)
		{
			//for every pattern, input it to its holder.
			CtgPattern pt = CtgPattern.NewPattern(value);
			// Unlike the Set methods, this one never sets a dirty flag, so its patterns are not
			// reported by ApplyPattern.
			switch(pt.PatternType)
			{
				case CtgPatternType.SimpleFHR:
				case CtgPatternType.CompositeFHR:
					patternFHR = pt;
					break;
				// A single-value override changes one value in the current pattern instead of
				// replacing it.
				case CtgPatternType.SingleValueOverrideFHR:
					patternFHR.Apply(value, true);
					break;
				case CtgPatternType.SimpleUA:
				case CtgPatternType.CompositeUA:
					patternUA = pt;
					break;
				case CtgPatternType.SingleValueOverrideUA:
					patternUA.Apply(value, true);
					break;
				case CtgPatternType.SimpleBV:
				case CtgPatternType.CompositeBV:
					patternBV = pt;
					break;
				case CtgPatternType.SingleValueOverrideBV:
					patternBV.Apply(value, true);
					break;
				case CtgPatternType.FetalHeartRateBaseLine:
					patternFetalHeartRateBaseLine = pt;
					break;
				// A live pattern is copied into all four holders, and each copy is retagged with
				// that holder's type.
				case CtgPatternType.LivePattern:
					//find out which pattern does wee get out of this one and overwrite the commands.
					//copy stuff
					CtgPattern temp = new CtgSimplePattern();
					temp.Copy(pt);
					temp.PatternType = CtgPatternType.SimpleFHR;
					patternFHR = temp;
					temp = new CtgSimplePattern();
					temp.Copy(pt);
					temp.PatternType = CtgPatternType.SimpleBV;
					patternBV = temp;
					temp = new CtgSimplePattern();
					temp.Copy(pt);
					temp.PatternType = CtgPatternType.SimpleUA;
					patternUA = temp;
					temp = new CtgSimplePattern();
					temp.Copy(pt);
					temp.PatternType = CtgPatternType.FetalHeartRateBaseLine;
					patternFetalHeartRateBaseLine = temp;
					
					break;
			}
			// Simple patterns are also merged into the live view; composite ones are only stored.
			if(pt.IsSimple)
			{
				patternLive.Apply(value, true);
			}
			if (SetPatternChanged != null) { SetPatternChanged.Invoke(pt); }
		}
		/// <summary>
		/// Sets the custom pattern.
		/// </summary>
		/// <param name="value">The value.</param>
		public void SetCustomPattern(string value)
		{
			patternCustom = CtgPattern.NewPattern(value);
			patternDirtyCustom = true;
			
			patternLive.Apply(value, true);
			if (SetPatternChanged != null) { SetPatternChanged.Invoke(patternCustom); }
		}
		/// <summary>
		/// Sets the UA pattern.
		/// </summary>
		/// <param name="value">The value.</param>
		public void SetUAPattern(string value)
		{
			patternUA = CtgPattern.NewPattern(value);
			patternDirtyUA = true;

			if(patternUA.IsSimple)
			{
				patternLive.Apply(value, true);
			}
			if (SetPatternChanged != null) { SetPatternChanged.Invoke(patternUA); }
		}
		/// <summary>
		/// Sets the BV pattern.
		/// </summary>
		/// <param name="value">The value.</param>
		public void SetBVPattern(string value)
		{
			patternBV = CtgPattern.NewPattern(value);
			patternDirtyBV = true;

			if (patternBV.IsSimple)
			{
				patternLive.Apply(value, true);
			}
			if (SetPatternChanged != null) { SetPatternChanged.Invoke(patternBV); }
		}
		/// <summary>
		/// Sets the fh pattern.
		/// </summary>
		/// <param name="value">The value.</param>
		public void SetFHPattern(string value)
		{
			patternFHR = CtgPattern.NewPattern(value);
			patternDirtyAppliedFHR = true;

			if (patternFHR.IsSimple)
			{
				patternLive.Apply(value, true);
			}
			if (SetPatternChanged != null) { SetPatternChanged.Invoke(patternFHR); }
		}
		/// <summary>
		/// Sets the simple values.
		/// </summary>
		/// <param name="value">The value.</param>
		public void SetSimpleValues(string value)
		{
			patternFetalHeartRateBaseLine = CtgPattern.NewPattern(value);
			fhrBaseLine_ = patternFetalHeartRateBaseLine.GetSetup().GetInt(CtgParameterNames.HrBase);
			patternDirtyFHRBaseLine = true;

			patternLive.Apply(value, true);
			if (SetPatternChanged != null) { SetPatternChanged.Invoke(patternFetalHeartRateBaseLine); }
		}
		/// <summary>
		/// Sets the live pattern.
		/// This method is kinda a special one.
		/// It sends the pattern back for live displaying so that we can see that smth has happend when we play with the parmaters.
		/// </summary>
		/// <param name="value">The value.</param>
		public void SetLivePattern(string value)
		{
			CtgPattern p = CtgPattern.NewPattern(value);
			patternLive.Apply(value, true);
			
			if (LivePatternChanged != null) { LivePatternChanged.Invoke(p); }
		}

		/// <summary>
		/// Applies the pattern to the parent application.
		/// </summary>
		public void ApplyPattern()
		{
			if (Applied != null) {
				//apply each pattern, if it is dirty.
				if (patternDirtyCustom)
				{
					patternDirtyCustom = false;
					Applied(patternCustom.Serialize());
				}
				if(patternDirtyUA)
				{
					patternDirtyUA = false;
					Applied(patternUA.Serialize());
				}
				if(patternDirtyBV)
				{
					patternDirtyBV = false;
					Applied(patternBV.Serialize());
				}
				if(patternDirtyAppliedFHR)
				{
					patternDirtyAppliedFHR = false;
					Applied(patternFHR.Serialize());
				}
				if(patternDirtyFHRBaseLine)
				{
					patternDirtyFHRBaseLine = false;
					Applied(patternFetalHeartRateBaseLine.Serialize());
				}
			}
		}

		#endregion

		#region Daughter's house

		public string FHRPattern
		{
			get { return patternFHR.Serialize(); }
			set { SetFHPattern(value); }
		}
		public string BVPattern
		{
			get { return patternBV.Serialize(); }
			set { SetBVPattern(value); }
		}
		public string UAPattern 
		{
			get { return patternUA.Serialize(); }
			set { SetUAPattern(value); }
		}
		public string SimplePattern
		{
			get { return patternFetalHeartRateBaseLine.Serialize(); }
			set { SetSimpleValues(value); }
		}
		public RegionalSettings Scrolling
		{
			get { return CtgPatternCollection.Region; }
			set { CtgPatternCollection.Region = value; }
		}

		#endregion

		/// <summary>
		/// Returned by FhrBaseline only while the baseline pattern is dirty.
		/// </summary>
		private int fhrBaseLine_;

		public int FhrBaseline
		{
			get 
			{ 
				if(patternDirtyFHRBaseLine)
				{
					return fhrBaseLine_;
				}
				else
				{
					return patternFetalHeartRateBaseLine.GetSetup().GetInt(CtgParameterNames.HrBase);
				};
			}
			// Stores the value and also writes it into the baseline pattern's setup, so the getter
			// gives the same number from either branch.
			set { fhrBaseLine_ = value;
				patternFetalHeartRateBaseLine.GetSetup().SetValue(CtgParameterNames.HrBase, (double)value);
			}
		}

		/// <summary>
		/// Clears all dirty flags, so pending changes are dropped without being reported; the
		/// patterns themselves keep their values.
		/// </summary>
		public void RestoreState()
		{
			if(patternDirtyAppliedFHR)
			{
				patternDirtyAppliedFHR = false;
			}
			if(patternDirtyBV)
			{
				patternDirtyBV = false;
			}
			if (patternDirtyCustom)
			{
				patternDirtyCustom = false;
			}
			if(patternDirtyFHRBaseLine)
			{
				patternDirtyFHRBaseLine = false;
			}
			if(patternDirtyUA)
			{
				patternDirtyUA = false;
			}
		}
	}
}
