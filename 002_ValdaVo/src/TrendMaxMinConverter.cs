/*
 * Clamps the max and min values of each trend curve in a ';'-separated attribute string to the
 * absolute limits read from the trend parameter XML, and notes each change in the inherited
 * description. Tokens are taken in pairs, max then min, and the nth pair is checked against the
 * curve row looked up as n. The ValdaVo-to-SimBaby direction reuses the same clamping, while every
 * other direction returns the string unchanged.
 */
using System;
using SupportClass;
using System.Data;

namespace ValdaVo
{
    /// <summary>
    /// Summary description for TrendMaxMinConverter.
    /// </summary>
    public class TrendMaxMinConverter : ItemConverter
    {
        TrendParamReader myTrendReader;

        public TrendMaxMinConverter()
            : base()
        {
            // Built once per converter from Params.TrendParamXmlPath and reused on every call.
            myTrendReader = new TrendParamReader(Params.TrendParamXmlPath);
        }

        public override string getClassName()
        {
            return "TrendMaxMinAction";
        }

        public override string SimBaby_to_ValdaVo(string _attributeString, string _oldID)
        {
            Tokenizer st = new Tokenizer(_attributeString, ";");
            DataRow row;
            string converted = "";
            string integralValue = "";
            int lineNumber = 1;
            int multArabicVar = 1;

            // Reset on each call so that text and severity from a previous item do not carry over.
            description = "";
            notification = ConverterNotificationObject.NotificationTypes.NONE;

            
            while (st.HasMoreTokens())
            {
                integralValue = st.NextToken();
                                
                // The curve is found by position: the first pair is looked up as "1", the second
                // as "2", and so on.
                row = myTrendReader.ReadUniqueCurveDataRow(Convert.ToString(lineNumber));

                // An unknown curve returns the original input, dropping the pairs converted so
                // far; messages already added to description stay, and the notification remains
                // NONE.
                if (row == null) return _attributeString; //trend doesn't exist

                //MaxValue
                if (integralValue.Equals("-") == false)
                {
                    // A "-" token means no value and is copied through as is. Any other token must
                    // parse as a decimal under the current culture, or decimal.Parse throws out of
                    // this method.
                    decimal valueMax = decimal.Parse(integralValue);
                    decimal nMaxAbs = Convert.ToDecimal(row["absmax"]);

                    // Curves 2, 3, 8 and 9 hold values scaled by 100, so the limit is scaled and
                    // rounded too. Example: absmax 1.234 becomes 123.4 and rounds to 123; a value
                    // of 150 is replaced by "123", and the message shows 1.5 and 1.23 after
                    // dividing back by multArabicVar.
                    if (lineNumber == 2 || lineNumber == 3 || lineNumber == 8 || lineNumber == 9)
                    {
                        multArabicVar = 100;
                        nMaxAbs = decimal.Multiply(nMaxAbs, new decimal(100));
                        nMaxAbs = decimal.Round(nMaxAbs, 0);
                    }

                    if (valueMax > nMaxAbs)
                    {
                        integralValue = nMaxAbs.ToString();
                        description += string.Format(Params.resTranslate("TrendValueChanged"), Params.resTranslate("maxText"), row["name"], valueMax / multArabicVar, nMaxAbs / multArabicVar) + Environment.NewLine;
                    }
                }
                converted = converted + integralValue + ";";

                //MinValue
                integralValue = st.NextToken();
                // The min token is read without a HasMoreTokens check, so the string is expected
                // to hold complete max/min pairs.
                if (integralValue.Equals("-") == false)
                {
                    decimal valueMin = decimal.Parse(integralValue);
                    decimal nMinAbs = Convert.ToDecimal(row["absmin"]);

                    if (lineNumber == 2 || lineNumber == 3 || lineNumber == 8 || lineNumber == 9)
                    {
                        multArabicVar = 100;
                        nMinAbs = decimal.Multiply(nMinAbs, new decimal(100));
                        nMinAbs = decimal.Round(nMinAbs, 0);
                    }

                    // Same test mirrored: a value below the scaled lower limit is raised to it and
                    // a message is added.
                    if (valueMin < nMinAbs)
                    {
                        integralValue = nMinAbs.ToString();
                        description += string.Format(Params.resTranslate("TrendValueChanged"), Params.resTranslate("minText"), row["name"], valueMin / multArabicVar, nMinAbs / multArabicVar) + Environment.NewLine;
                    }
                }                
                converted = converted + integralValue + ";";

                lineNumber = lineNumber + 1;
                // Reset so the scaling of one curve does not carry into the next pair.
                multArabicVar = 1;
            }

            // The comparison is on text, so any difference between the input and the rebuilt
            // string, not only a clamped value, raises the ALERT.
            if (_attributeString != converted) notification = ConverterNotificationObject.NotificationTypes.ALERT;

            return converted;
        }

        public override string ValdaVo_to_SimBaby(string _attributeString, string _oldID)
        {
            // This direction applies the same limits and messages as SimBaby_to_ValdaVo.
            return SimBaby_to_ValdaVo(_attributeString, _oldID);
        }

        public override string SimBaby_to_SimNewB(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string ValdaVo_to_Als(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string AlsToSimJunior(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string AlsToSimMom(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string ValdaVoToSimJunior(string _attributeString, string _oldID)
        {
            return _attributeString;
        }

        public override string ValdaVoToSimMom(string _attributeString, string _oldID)
        {
            return _attributeString;
        }
    }
}
