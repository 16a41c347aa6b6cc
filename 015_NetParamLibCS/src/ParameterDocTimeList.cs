/*
 * Holds a time-stamped list of values of type T, filled from serialized strings of the form
 * tag-name(behaviour|time|value|time|value...). The constructor resolves how to parse T and which
 * tag to expect, then unpacks the current variant value with unpackEverything forced true. Each
 * DeserializeData call first lets ParameterDoc check the version and read the flag fields, then
 * reads one string, strips the tag and brackets, optionally clears the list, appends the pairs,
 * trims old entries and notifies value listeners. Only double, int, string and bool are accepted;
 * any other T makes the constructor throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using NetRpcLib;
using NetDataLib;
using System.ComponentModel;

namespace NetParamLibCS
{
    public class ParameterDocTimeList<T> : ParameterDoc
    {
        string tagForCurrentType;

		private event PropertyChangedEventHandler ParameterValueChanged;

		List<KeyValuePair<int, T>> localValue = new List<KeyValuePair<int, T>>();

		/// <summary>
		/// Tries Parse(string, NumberFormatInfo) first, then Parse(string), then a char[]
		/// constructor; string has no Parse method, so it ends on the constructor. UnStream needs
		/// meth or ctor to be set by this step.
		/// </summary>
		private void SetupReflectionType()
		{
			Type type = typeof(T);
			meth = type.GetMethod("Parse", new Type[] { typeof(string), typeof(System.Globalization.NumberFormatInfo) });
			if (meth == null)
			{
				meth = type.GetMethod("Parse", new Type[] { typeof(string) });
				if (meth == null)
				{
					ctor = type.GetConstructor(new Type[] { typeof(char[]) });
					if (ctor == null)
					{
						throw new NotSupportedException("Type not supported");
					}
				}
			}
		}

        public ParameterDocTimeList(VariantData aVariantData, SetParamCall aSetParamCall) 
            : base(aVariantData, aSetParamCall)
        {
            // Both lookups must run before the deserialization below, because that code reads Tag
            // and calls UnStream.
            SetupReflectionType();
            ResolveTag();
			bool dummy = true;
			DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref dummy);
        }


        public override bool DeserializeData(MemoryStream data, ref bool unpackEverything)
        {
            string stream = null;
            if (!base.DeserializeData(data, ref unpackEverything))
            {
                return false;
            }
            if (!DataSerialization.GetStringFromStream(data, out stream))
            {
                return false;
            }

            try
            {
                StringBuilder sb = new StringBuilder(stream);
                // check to see if have the correct format: 'XXX(_params)'
                if (!sb.ToString().StartsWith(Tag.Replace("(_)", "")))
                {
                    throw new FormatException(string.Format("Incorrect format: tag should be '{0}'", Tag));
                }

                // For int, 'TimeListInt(r|10|5|20|6)' loses 'TimeListInt(' and the closing
                // bracket, leaving 'r|10|5|20|6', which splits into five items.
                sb = sb.Remove(0, Tag.IndexOf("(") + 1);
                sb = sb.Remove(sb.Length - 1, 1);
                string[] list = sb.ToString().Split('|');

                if (list.Length < 1)
                {
                    throw new FormatException("Serialized value missing behavior specifier");
                }
                // if it's "clear on new value", then clear the current list
                if (list[0].Contains("r"))
                {
                    this.localValue.Clear();
                }
				// Trimming is decided once per call. If the oldest stored time stamp is more than
				// 120000 below the last incoming time stamp (list[Length-2]), each appended pair
				// removes the oldest entry. With a stored key of 1000 and a last incoming stamp of
				// 125000, 1000 < 5000, so two appended pairs drop two old entries. A list just
				// cleared by 'r' has no first entry and is not trimmed.
				bool deleteFirst = false;
				if (list.Length >= 3)
				{
					var last = int.Parse(list[list.Length - 2], CultureConverter.NumberFormat);
					var first = localValue.GetEnumerator();
					if (first.MoveNext())
					{
						if (first.Current.Key < last - 120000)
						{
							deleteFirst = true;
						}
					}
				}
                // Items after the behaviour specifier are taken in pairs; an unpaired trailing
                // time stamp makes list[i + 1] throw, and the catch below reports it and returns
                // false.
                for (int i = 1; i < list.Length; i += 2)
                {
                    int timestamp = int.Parse(list[i], CultureConverter.NumberFormat);
                    T value = default(T);
                    UnStream(list[i + 1], ref value);
                    this.localValue.Add(new KeyValuePair<int, T>(timestamp, value));
					if (deleteFirst)
					{
						localValue.RemoveAt(0);
					}
                }
                // if there are any parameters in the list, then call the handler
                if (list.Length > 1 && ParameterValueChanged != null)
                {
                    // After notifying, the result is false unless unpackEverything is set, as in
                    // ParameterDoc.
                    ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
                    if (!unpackEverything)
                        return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, 
                    string.Format("ParameterDocTimeList.DeserializeData. Parameter name='{0}', Value='{1}'", Name, stream));
                return false;
            }
        }

        public override bool SerializeData(MemoryStream stream)
        {
            if (!base.SerializeData(stream))
            {
                return false;
            }
            try
            {
                throw new Exception("The method or operation is not implemented.");
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex);
                return false;
            }
        }

        private void UnStream(string newValue, ref T t)
        {
			// The Parse paths receive newValue as given, with CultureConverter.NumberFormat when
			// the Parse found takes two arguments; the char[] constructor path receives str, in
			// which '\)' becomes ')' and '\\' becomes '\'.
			string str = newValue.Replace("\\)", ")").Replace("\\\\", "\\");
			if (meth != null)
			{
				if (meth.GetParameters().Length > 1)
				{
					t = (T)meth.Invoke(t, new object[] { newValue, CultureConverter.NumberFormat });
				}
				else
				{
					t = (T)meth.Invoke(t, new object[] { newValue });
				}
			}
			else
			{
				t = (T)ctor.Invoke(new object[] { str.ToString().ToCharArray() });
			}
        }

        // the checked tag is then removed
        private void ResolveTag()
        {
            // The tag is chosen by the full type name; DeserializeData requires the part before
            // '(_)' at the start of the string.
            Type t = typeof(T);
            string f = t.FullName;
            if (f.Equals("System.Double"))
            {
                tagForCurrentType = "TimeListDouble(_)";
            }
            else if (f.Equals("System.Int32"))
            {
                tagForCurrentType = "TimeListInt(_)";
            }
            else if (f.Equals("System.String"))
            {
                tagForCurrentType = "TimeListGString(_)";
            }
            else if (f.Equals("System.Boolean"))
            {
                tagForCurrentType = "TimeListBool(_)";
            }
            else
            {
                throw new NotSupportedException("The type is not supported");
            }
        }

		/// <summary>
		/// Hides the string paramValue of Parameter and returns the list object itself, so callers
		/// see later appends and trims.
		/// </summary>
		public new List<KeyValuePair<int,T>> paramValue
		{
			get
			{
				return localValue;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

        public override string ToString()
        {
			return paramValue.ToString();
        }

        public string Tag { get { return tagForCurrentType; } }

        public void RemoveValueListener(PropertyChangedEventHandler listener)
        {
            ParameterValueChanged -= listener;
        }

        public void AddValueListener(PropertyChangedEventHandler listener)
        {
            // Removing first means a handler added twice ends up subscribed once.
            ParameterValueChanged -= listener;
            ParameterValueChanged += listener;
        }

        ConstructorInfo ctor;
		MethodInfo meth;
    }
}
