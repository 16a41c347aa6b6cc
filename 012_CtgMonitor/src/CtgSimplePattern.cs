/*
 * A pattern with a single CtgSetup of parameter values, read from and written to the
 * "Version=..;Type=..;key=value;..." text format. Apply strips the header, settles the pattern
 * type and feeds each remaining segment to the setup; Serialize writes the header back in front of
 * the setup's own text. The typed getters and setters pass straight through to the setup.
 */
using System;

namespace CtgMonitor
{
    public class CtgSimplePattern : CtgPattern
    {
        CtgSetup setup_ = new CtgSetup();

        public override CtgSetup GetSetup()
        {
            return setup_;
        }

        public override string GetDescription()
        {
            switch(PatternType)
            {
                case CtgPatternType.SimpleBV:
                    return setup_.GetBVDescription();
                case CtgPatternType.SimpleFHR:
                    return setup_.GetFHDescription();
                case CtgPatternType.SimpleUA:
                    return setup_.GetUADescription();
                case CtgPatternType.FetalHeartRateBaseLine:
                    return setup_.GetFetalHeartRateBaseLineDescription();
                default:
                    return "";
            }
        }

        /// <summary>
        /// Does not clear setup_: segments absent from the text keep their earlier values, which is
        /// why NewPattern and Copy call Clear first.
        /// </summary>
        public override void Apply(string pattern, bool useOnlyStorablePatternTypes)
        {
            string version = "";
            string patternType = "";
            ExtractVersionAndType(ref pattern, ref version, ref patternType);
            // Enum.Parse throws if the Type segment is missing, since it rejects an empty string.
            CtgPatternType type = (CtgPatternType)Enum.Parse(typeof(CtgPatternType), patternType);
            // With storable types only, a single-value override type is stored as its simple
            // counterpart, e.g. SingleValueOverrideUA becomes SimpleUA.
            if (useOnlyStorablePatternTypes)
            {
                switch (type)
                {
                    case CtgPatternType.SingleValueOverrideBV:
                        PatternType = CtgPatternType.SimpleBV; break;
                    case CtgPatternType.SingleValueOverrideFHR:
                        PatternType = CtgPatternType.SimpleFHR; break;
                    case CtgPatternType.SingleValueOverrideUA:
                        PatternType = CtgPatternType.SimpleUA; break;
                    default:
                        PatternType = type;
                        break;
                }
            }
            else
            {
                PatternType = type;
            }
            string[] pats = pattern.Split(';');
            for (int i = 0; i < pats.Length; i++)
            {
                setup_.Apply(pats[i]);
            }
        }

        public override void Clear()
        {
            setup_.Clear();
        }

        public override string Serialize()
        {
            // The type is written as its integer value, which Enum.Parse in Apply reads back.
            return "Version=" + CtgPatternCollection.Version + ";Type=" + ((int)PatternType).ToString() + ";" + setup_.Serialize();
        }

        /// <summary>
        /// Clears first and applies with override types kept, so the copy keeps the source's exact
        /// type and values.
        /// </summary>
        public void Copy(CtgSimplePattern source)
        {
            Clear();
            Apply(source.Serialize(), false);
        }

        /// <summary>
        /// Throws ArgumentException for any source that is not a simple pattern.
        /// </summary>
        public override void Copy(CtgPattern source)
        {
            CtgSimplePattern simple = source as CtgSimplePattern;
            if (simple == null)
            {
                throw new ArgumentException("Assigning composite pattern to simple pattern not allowed");
            }
            else
            {
                Copy(simple);
            }
        }

        public void SetValue(CtgParameterNames key, double value)
        {
            setup_.SetValue(key, value);
        }

        public void SetValue(CtgParameterNames key, bool value)
        {
            setup_.SetValue(key, value);
        }

        public double GetDouble(CtgParameterNames key)
        {
            return setup_.GetDouble(key);
        }

        public float GetFloat(CtgParameterNames key)
        {
            return setup_.GetFloat(key);
        }

        public int GetInt(CtgParameterNames key)
        {
            return setup_.GetInt(key);
        }

        public int GetBool(CtgParameterNames key)
        {
            return setup_.GetBool(key);
        }
    }
}
