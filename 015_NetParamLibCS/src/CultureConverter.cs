using System;
using System.Globalization;

namespace NetParamLibCS
{
    public static class CultureConverter
    {
        private static Translator translator = null;

        /// <summary>
        /// Numbers sent over the network are formatted with this culture, not the user's, so both
        /// ends read the same decimal separator.
        /// </summary>
        private static System.Globalization.CultureInfo networkCulture = new System.Globalization.CultureInfo("en-US");

        public static Translator ActiveTranslator {
            set {
                CultureConverter.translator = value;
            }
            get {
                return translator;
            }
        }

        public static String translate(String key) {
            if (translator != null)
            {
			    return translator.translate(key);
		    }
		    // With no translator the key itself is used as the text.
		    return key;
	    }

        public static String translate(String key, String defaultValue) {
		    if( translator != null ){
			    return translator.translate(key, defaultValue);
		    }
		    return defaultValue;
	    }

        /**
         * @return the NumberFormat of the network culture.  By default this is the for en-US.
         */
        public static NumberFormatInfo NumberFormat {
            get { return networkCulture.NumberFormat; }
        }

        /**
         * @return the name of the network culture.  By default this is the for en-US.
         */
         public static String NetworkCulture {
             set 
             { 
                 // Takes any culture name CultureInfo accepts; an unknown name throws and the old
                 // culture stays.
                 networkCulture = new System.Globalization.CultureInfo(value);
             }
             get
             {
                 return networkCulture.Name;
             }
         }

        /**
         * @return A String representation of the double using the NetworkCulture's NumberFormat
         */
        public static String ToString(double val) {
		    return val.ToString(networkCulture.NumberFormat);
	    }

        public static String ToString(Object o) {
            // Only a boxed double gets the network culture; other numbers such as float or decimal
            // use the current culture. A null argument throws.
            if (o.GetType().Equals(typeof(double)))
            {
                return ((double)o).ToString(networkCulture.NumberFormat);
            }
            else
            {
                return o.ToString();
            }
        }
    }
}
