/*
 * Holds single parameter values that may be "not available", with text conversion fixed to the
 * en-US culture: "-" stands for not available, doubles use en-US number format and booleans use
 * "0" and "1". The NA flag is consulted by each subclass before its stored value.
 */
namespace CtgMonitor
{
    class CtgParam
    {
        /// <summary>
        /// Shared by all parameters so parsing and formatting do not follow the machine's culture;
        /// "3.5" reads as 3.5 everywhere.
        /// </summary>
        public static System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
        public bool NA;

        public override string ToString()
        {
            return "";
        }

        public virtual void Parse(string val)
        {

        }

        public virtual void Apply(string val)
        {

        }

        public virtual void Clear()
        {
            // Only marks the value unavailable; the stored value is kept.
            NA = true;
        }

    }

    class CtgParamDouble : CtgParam
    {
        double value_;

        /// <summary>
        /// Null when NA is set or the stored value is NaN; assigning null or NaN only sets NA and
        /// leaves the previous number in value_.
        /// </summary>
        public double? Value { get { if (!double.IsNaN(value_) && !NA) { return value_; } else { return null; } }
            set { if (value.HasValue && !double.IsNaN(value.Value)) { value_ = value.Value; NA = false; } else { NA = true; } } }

        public CtgParamDouble(double? val)
        {
            Value = val;
        }

        public override string ToString()
        {
            if (NA)
            {
                return "-";
            }
            else
            {
                return value_.ToString(culture);
            }
        }

        /// <summary>
        /// Parse and Apply behave the same: "-" sets NA, and anything else must be a number in
        /// en-US format or double.Parse throws.
        /// </summary>
        public override void Parse(string val)
        {
            if (val != "-")
            {
                Value = double.Parse(val, culture);
                NA = false;
            }
            else
            {
                NA = true;
            }
        }

        public override void Apply(string val)
        {
            if (val != "-")
            {
                Value = double.Parse(val, culture);
                NA = false;
            }
            else
            {
                NA = true;
            }
        }
    }

    class CtgParamBool : CtgParam
    {
        bool value_;

        public bool? Value { get { if (!NA) { return value_; } else { return null; } }
                                    set { if (value.HasValue) { value_ = value.Value; NA = false; } else { NA = true; } } }

        public CtgParamBool(bool? val)
        {
            Value = val;
        }

        public override string ToString()
        {
            if (NA)
            {
                return "-";
            }
            if (value_ == false)
            {
                return "0";
            }
            else
            {
                return "1";
            }
        }

        public override void Parse(string val)
        {
            if (val != "-")
            {
                // Only exactly "1" gives true; any other text, such as "true" or "0", gives false.
                value_ = val == "1";
                NA = false;
            }
            else
            {
                NA = true;
            }
        }

        public override void Apply(string val)
        {
            if (val != "-")
            {
                value_ = val == "1";
                NA = false;
            }
            else
            {
                NA = true;
            }
        }
    }

}
