/*
 * Holds the fetal simulator parameters as a dictionary of typed values with defaults, and converts
 * them to and from a text form of Name=value items separated by semicolons. Serialize and Apply
 * form a round trip, and Apply merges a string into the existing values, so setups from several
 * patterns can be layered onto one instance. The description methods build readable summaries of
 * parameter groups and skip values that are NA or print as "0". The typed getters fall back to
 * zero, so callers always get a number.
 */
using System;
using System.Collections.Generic;

namespace CtgMonitor
{
    public class CtgSetup
    {
        /// <summary>
        /// Separates items in the serialized form; '=' separates the name from the value inside
        /// each item.
        /// </summary>
        private const char delim = ';';

        /// <summary>
        /// Delegates to each parameter's own Clear; the set of keys stays the same.
        /// </summary>
        public void Clear()
        {
            foreach (KeyValuePair<CtgParameterNames, CtgParam> kv in this.params_)
            {
                kv.Value.Clear();
            }
        }

        // Dictionary (associative array) for parameters:
        private Dictionary<CtgParameterNames, CtgParam> params_ = new Dictionary<CtgParameterNames, CtgParam>();

        /// <summary>
        /// Fixes the key set: every later indexer lookup needs its key to have been added here, and
        /// these are the values a fresh setup serializes. Doubles and booleans use separate
        /// parameter classes, and the typed getters and setters depend on that split.
        /// </summary>
        public CtgSetup()
        {
            params_.Add(CtgParameterNames.HrBase, new CtgParamDouble(140));
            params_.Add(CtgParameterNames.HrOffset, new CtgParamDouble(0));
            params_.Add(CtgParameterNames.Acc, new CtgParamDouble(0));
            params_.Add(CtgParameterNames.Stimulation, new CtgParamDouble(0));
            params_.Add(CtgParameterNames.BasefSPO2, new CtgParamDouble(0));
            params_.Add(CtgParameterNames.LTVBaseGain, new CtgParamDouble(7)); // In BPM
            params_.Add(CtgParameterNames.LTVBaseFreq, new CtgParamDouble(0.1)); //In cps
            params_.Add(CtgParameterNames.STVBaseGain, new CtgParamDouble(3)); // In BPM
            params_.Add(CtgParameterNames.LateDecel, new CtgParamDouble(0));
            params_.Add(CtgParameterNames.VariableDecel, new CtgParamDouble(0));
            params_.Add(CtgParameterNames.EarlyDecel, new CtgParamDouble(0));
            params_.Add(CtgParameterNames.UaDuration, new CtgParamDouble(0));
            params_.Add(CtgParameterNames.UaHeight, new CtgParamDouble(60));
            params_.Add(CtgParameterNames.UaBaseLine, new CtgParamDouble(15));
            params_.Add(CtgParameterNames.UaInterval, new CtgParamDouble((double)2.5));
            params_.Add(CtgParameterNames.MomPosition, new CtgParamDouble(0));
            params_.Add(CtgParameterNames.Effacement, new CtgParamDouble(0));
            params_.Add(CtgParameterNames.Station, new CtgParamDouble(0));

            params_.Add(CtgParameterNames.Sinusoid, new CtgParamBool(false));
            params_.Add(CtgParameterNames.Pushing, new CtgParamBool(false));
            params_.Add(CtgParameterNames.UaInLabor, new CtgParamBool(false));
            params_.Add(CtgParameterNames.MomOnO2, new CtgParamBool(false));
            params_.Add(CtgParameterNames.Amnioinfusion, new CtgParamBool(false));
            params_.Add(CtgParameterNames.InhibitRandom, new CtgParamBool(true));
            params_.Add(CtgParameterNames.UARef, new CtgParamBool(false));
            params_.Add(CtgParameterNames.Oxytocin, new CtgParamBool(false));
            params_.Add(CtgParameterNames.Terbutaline, new CtgParamBool(false));
            params_.Add(CtgParameterNames.MagnesiumSulfate, new CtgParamBool(false));
            params_.Add(CtgParameterNames.Nifedipine, new CtgParamBool(false));
            params_.Add(CtgParameterNames.OpenIV, new CtgParamBool(false));
            params_.Add(CtgParameterNames.ProlapsedCord, new CtgParamBool(false));


        }

        /// <summary>
        /// Writes every parameter that is not NA as the enum name, '=', and the parameter's
        /// ToString text, in dictionary enumeration order; a setup where every parameter is NA
        /// yields an empty string.
        /// </summary>
        public string Serialize()
        {
            string ret = "";
            foreach (KeyValuePair<CtgParameterNames, CtgParam> kv in this.params_)
            {
                if (!kv.Value.NA)
                {
                    // The delimiter is added only once ret is non-empty, so it falls between items
                    // and never at the start.
                    if (ret != "") { ret = ret + delim; }
                    ret = ret + kv.Key + "=" + kv.Value;
                }
            }
            return ret;
        }

        /// <summary>
        /// Describes only the fetal heart rate group, not the whole setup.
        /// </summary>
        public override String ToString()
        {
            return this.GetFHDescription();
        }

        /// <summary>
        /// Appends "label: value" for one parameter, skipping NA values and values whose text is
        /// "0". The prefix is added only when desc already has content, so with HrOffset at zero
        /// and Acc set, the result starts with the Acc label and no leading comma.
        /// </summary>
        private void AppendParameterDesc(ref string desc, CtgParameterNames paramName, string prefix)
        {
            if (!this.params_[paramName].NA && this.params_[paramName].ToString()!="0")
            {
                if (desc != "") { desc = desc + prefix; }
                desc = desc + CtgPatternCollection.GetParameterText(paramName) + ": " + this.params_[paramName];
            }
        }

        public string GetSimpleDescription()
        {
            string desc = "";
            AppendParameterDesc(ref desc, CtgParameterNames.HrBase, "");
            return desc;
        }

        public string GetFHDescription()
        {
            string desc = "";
            // The cleared test compares text forms and does not look at NA, so it depends on each
            // parameter's ToString giving "0" for an empty value; if any one differs, only the
            // non-zero, non-NA parameters are listed.
            if (this.params_[CtgParameterNames.HrOffset].ToString() == "0" &&
                this.params_[CtgParameterNames.Acc].ToString() == "0" &&
                this.params_[CtgParameterNames.LateDecel].ToString() == "0" &&
                this.params_[CtgParameterNames.EarlyDecel].ToString() == "0" &&
                this.params_[CtgParameterNames.VariableDecel].ToString() == "0" &&
                this.params_[CtgParameterNames.Sinusoid].ToString() == "0")
            {
                desc = "All variables cleared";
            }
            else
            {
                AppendParameterDesc(ref desc, CtgParameterNames.HrOffset, "");
                AppendParameterDesc(ref desc, CtgParameterNames.Acc, ", ");
                AppendParameterDesc(ref desc, CtgParameterNames.LateDecel, ", ");
                AppendParameterDesc(ref desc, CtgParameterNames.EarlyDecel, ", ");
                AppendParameterDesc(ref desc, CtgParameterNames.VariableDecel, ", ");
                AppendParameterDesc(ref desc, CtgParameterNames.Sinusoid, ", ");
            }
            return desc;
        }

        public string GetBVDescription()
        {
            string desc = "";            
            // With the constructor defaults of 3, 7 and 0.1, a fresh setup is listed here rather
            // than reported as cleared.
            if (this.params_[CtgParameterNames.STVBaseGain].ToString() == "0" &&
                this.params_[CtgParameterNames.LTVBaseGain].ToString() == "0" &&
                this.params_[CtgParameterNames.LTVBaseFreq].ToString() == "0")
            {
                desc = "All variables cleared";
            }
            else
            {
                AppendParameterDesc(ref desc, CtgParameterNames.STVBaseGain, "");
                AppendParameterDesc(ref desc, CtgParameterNames.LTVBaseGain, ", ");
                AppendParameterDesc(ref desc, CtgParameterNames.LTVBaseFreq, ", ");
            }
            return desc;
        }
        public string GetUADescription()
        {
            string desc = "";
            
            // UaInLabor is a boolean parameter, so its text form also takes part in the zero test.
            if (this.params_[CtgParameterNames.UaHeight].ToString() == "0" &&
                this.params_[CtgParameterNames.UaDuration].ToString() == "0" &&
                this.params_[CtgParameterNames.UaInterval].ToString() == "0" &&
                this.params_[CtgParameterNames.UaBaseLine].ToString() == "0" &&
                this.params_[CtgParameterNames.UaInLabor].ToString() == "0")
            {
                desc = "All variables cleared";
            }
            else
            {
                AppendParameterDesc(ref desc, CtgParameterNames.UaHeight, "");
                AppendParameterDesc(ref desc, CtgParameterNames.UaDuration, ", ");
                AppendParameterDesc(ref desc, CtgParameterNames.UaInterval, ", ");
                AppendParameterDesc(ref desc, CtgParameterNames.UaBaseLine, ", ");
                AppendParameterDesc(ref desc, CtgParameterNames.UaInLabor, ", ");
            }
            return desc;
        }

        /// <summary>
        /// Gives the same result as GetSimpleDescription; both list only HrBase.
        /// </summary>
        public string GetFetalHeartRateBaseLineDescription()
        {
            string desc = "";
            AppendParameterDesc(ref desc, CtgParameterNames.HrBase, "");
            return desc;
        }

        /// <summary>
        /// Merges a serialized setup: each item is split at '=', names not defined in
        /// CtgParameterNames are skipped silently, and only the named parameters change, so
        /// "HrBase=150" alters the base rate and leaves the rest as they were. Name matching is
        /// case-sensitive.
        /// </summary>
        public void Apply(string newPattern)
        {
            int index=0;
            // Split the string into param='value' items
            // Set the appropriate class based on the param key
            string[] preprocessed = newPattern.Split(delim);
            foreach (string s in preprocessed)
            {
                 // index advances in step with the foreach, so preprocessed[index] is always the
                 // same string as s.
                 string[] s2 = preprocessed[index++].Split('=');
                 // An empty input yields one empty item, which fails this check and changes
                 // nothing.
                 if (Enum.IsDefined(typeof(CtgParameterNames), s2[0]))
                 {
                     try
                     {
                         CtgParameterNames key = (CtgParameterNames)Enum.Parse(typeof(CtgParameterNames), s2[0]);
                         // A name defined in the enum but not added in the constructor makes the
                         // indexer throw KeyNotFoundException; that exception is swallowed so the
                         // remaining items still apply.
                         this.params_[key].Apply(s2[1]);
                     }
                     catch (KeyNotFoundException)
                     {
                         // Bad pattern file!!
                     }

                 }
            }

        }

        /// <summary>
        /// Single-parameter form of Apply; the parameter object parses the value text itself.
        /// </summary>
        public void Apply(CtgParameterNames paramName, string value)
        {
            CtgParam param = this.params_[paramName];
            if (param!=null)
            {
                param.Apply(value);
            }
        }

        /// <summary>
        /// The as-cast yields null for a boolean parameter, so the call is ignored; the bool
        /// overload likewise ignores double parameters.
        /// </summary>
        public void SetValue(CtgParameterNames key, double value)
        {
            CtgParamDouble p = this.params_[key] as CtgParamDouble;
            if (p != null)
            {
                p.Value = value;
            }
        }
        public void SetValue(CtgParameterNames key, bool value)
        {
            CtgParamBool p = this.params_[key] as CtgParamBool;
            if (p != null)
            {
                p.Value = value;
            }
        }

        /// <summary>
        /// Returns 0.0 for boolean keys, NA values and a null Value, so callers cannot tell an
        /// unset parameter from an explicit zero.
        /// </summary>
        public double GetDouble(CtgParameterNames key)
        {
            CtgParamDouble p = this.params_[key] as CtgParamDouble;
            if (p != null && !p.NA && p.Value!=null && p.Value.Value!=Double.NaN)
            {
                return p.Value.Value;
            }
            return 0.0;
        }
        public float GetFloat(CtgParameterNames key)
        {
            CtgParamDouble p = this.params_[key] as CtgParamDouble;
            if (p != null && !p.NA && p.Value != null && p.Value.Value != Double.NaN)
            {
                return (float)p.Value.Value;
            }
            return (float)0.0;
        }
        /// <summary>
        /// Floors rather than truncates: 2.5 gives 2 and -0.5 gives -1.
        /// </summary>
        public int GetInt(CtgParameterNames key)
        {
            CtgParamDouble p = this.params_[key] as CtgParamDouble;
            if (p != null && !p.NA && p.Value != null)
            {
                return (int)Math.Floor(p.Value.Value);
            }
            return 0;
        }
        /// <summary>
        /// Returns the flag as the int 1 or 0, and 0 also covers NA, null and non-boolean keys.
        /// </summary>
        public int GetBool(CtgParameterNames key)
        {
            CtgParamBool p = this.params_[key] as CtgParamBool;
            if (p != null && !p.NA && p.Value != null)
            {
                if (!p.Value.Value)
                {
                    return 0;
                }
                return 1;
            }
            return 0;
        }
    }
}
