/*
 * Base class for patterns and home of the text helpers they share. Serialized patterns begin with
 * "Version=..;Type=..;" segments: NewPattern reads the type code from a copy of the text to choose
 * the simple or composite subclass, then hands that subclass the full text to parse. ExtractString
 * peels off one leading key=value segment at a time. The base methods are empty defaults for
 * subclasses to override.
 */
using System;

namespace CtgMonitor
{
    public class CtgPattern
    {
        public virtual CtgPatternType PatternType { get; set; }
        public bool IsSimple
        {
            get { switch(PatternType)
                {
                    case CtgPatternType.LivePattern:
                    case CtgPatternType.SimpleFHR:
                    case CtgPatternType.SimpleBV:
                    case CtgPatternType.SimpleUA:
                    case CtgPatternType.SingleValueOverrideFHR:
                    case CtgPatternType.SingleValueOverrideBV:
                    case CtgPatternType.SingleValueOverrideUA:
                    case CtgPatternType.FetalHeartRateBaseLine:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public CtgPattern()
        {

        }

        public virtual CtgSetup GetSetup()
        {
            return null;
        }

        public virtual string GetDescription()
        {
            return null;
        }

        public virtual void Apply(string pattern, bool useOnlyStorablePatternTypes)
        {
        }

        /// <summary>
        /// Defaults to storable types only, which lets CtgSimplePattern fold single-value override
        /// types into their plain counterparts.
        /// </summary>
        public virtual void Apply(string pattern)
        {
            Apply(pattern, true);
        }

        public virtual void Clear()
        {

        }

        public virtual string Serialize()
        {
            return "";
        }

        public virtual void Copy(CtgPattern source)
        {

        }

        /// <summary>
        /// The type code is matched as numeric text, so a type written by name or an unlisted code
        /// returns null. Apply runs with useOnlyStorablePatternTypes false, so override types are
        /// kept as parsed.
        /// </summary>
        public static CtgPattern NewPattern(string pattern)
        {
            string version = CtgPatternCollection.Version.ToString();
            // Stays "0" when no Type value can be read; that matches no case and yields null.
            string patternType = "0";
            CtgPattern patt = null;
            // Extraction works on a copy, so Apply below still receives the header.
            string tmpPattern = pattern;
            ExtractVersionAndType(ref tmpPattern, ref version, ref patternType);

            switch (patternType)
            {
                    // simple
                case "1":
                case "2":
                case "3":
                case "4":
                case "22":
                case "23":
                case "24":
                case "99":
                    patt = new CtgSimplePattern();
                    break;
                    // composite
                case "12":
                case "13":
                case "14":
                    patt = new CtgCompositePattern();
                    break;
            }
            if (patt != null)
            {
                patt.Clear();
                patt.Apply(pattern, false);
            }
            return patt;
        }

        /// <summary>
        /// Moves the leading segment out of pattern: for "A=5;B=6", value becomes "5" and pattern
        /// "B=6"; with no ';' the whole text is the segment and pattern becomes empty. Only text
        /// between the first and second '=' is kept. A segment without '=' throws
        /// IndexOutOfRangeException, which is caught before either argument changes, so value keeps
        /// its prior value and pattern is not consumed.
        /// </summary>
        public static void ExtractString(ref string pattern, ref string value)
        {
            try
            {
                int i = pattern.IndexOf(';');
                string val = "";
                if(i > 0)
                {
                    val = pattern.Substring(0, i);
                    value = val.Split('=')[1];
                    pattern = pattern.Substring(i + 1);

                }
                else
                {
                    value = pattern.Split('=')[1];
                    pattern = "";
                }
                
            }
            catch( IndexOutOfRangeException )
            {
            }
        }

        public static void ExtractVersionAndType(ref string pattern, ref string version, ref string type)
        {
            ExtractString(ref pattern, ref version);
            ExtractString(ref pattern, ref type);
        }
    }
}
