/*
 * Holds a parameter whose value is a double, int, string or bool and converts it to and from a
 * tagged text form such as "Int(42)". Both constructors pick, by reflection, how to parse T and
 * which tag wraps it; the VariantData constructor then reads the initial value. DeserializeData
 * reads the string after the base data, strips the tag, parses the inner text and raises the
 * change event when the result differs from localValue. SerializeData wraps valueToSend in the
 * tag. Setting paramValue stores only the pending value and then passes the serialized text to the
 * application callback, or to SetValue when no callback is attached.
 */
using System;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS
{

    /// <summary>
    /// Class for holding parameter value types.
    /// </summary>
    /// <typeparam name="T">The variable primitive of the parameter.</typeparam>
    public class ParameterDocValue<T> : ParameterDoc where T : IComparable<T>
    {
        /// <summary>
        /// Pending value written by SerializeData; the paramValue setter changes it, while
        /// localValue changes only when DeserializeData reads a different value.
        /// </summary>
        private T valueToSend;
        private T localValue;
        /// <summary>
        /// Set by ResolveTag; the single "_" marks where the value text goes.
        /// </summary>
        private string tagForCurrentType;
        /// <summary>
        /// Used only when no Parse method exists, which for the accepted types means string through
        /// its char[] constructor.
        /// </summary>
        private ConstructorInfo ctor;
        private MethodInfo meth;

        /// <summary>
        /// Constructs a ParameterDocValue with the given name, description and onset delegate.
        /// </summary>
        /// <param name="aName">The name of the parameter.</param>
        /// <param name="aDescription">The description of the parameter.</param>
        /// <param name="aSetParamCall">The Onset callback function for the application.</param>
        public ParameterDocValue(string aName, string aDescription, SetParamCall aSetParamCall)
            : base(aName, aDescription, aSetParamCall)
        {
            // Both steps throw NotSupportedException for unsupported T, so an invalid type fails
            // at construction, before anything is parsed.
            SetupReflectionType();
            ResolveTag();
        }

        /// <summary>
        /// Constructs a ParameterDocValue with the given data and onset delegate.
        /// </summary>
        /// <param name="aVariantData">The VariantData container, containing necessary information about the parameter.</param>
        /// <param name="aSetParamCall">The Onset callback function for the application.</param>
        public ParameterDocValue(VariantData aVariantData, SetParamCall aSetParamCall)
            : base(aVariantData, aSetParamCall)
        {
            SetupReflectionType();
            ResolveTag();
            bool unpack = true;
            // Runs after the reflection setup because UnStream needs meth or ctor and Tag to read
            // the initial value.
            this.DeserializeData(new MemoryStream(mVariantData.GetValueBytes()), ref unpack);
        }

        private void SetupReflectionType()
        {
            Type curType = typeof(T);

            // Double and Int32 match this overload, so they parse with
            // CultureConverter.NumberFormat rather than the thread culture.
            this.meth = curType.GetMethod("Parse", new Type[] { typeof(string), typeof(NumberFormatInfo) });
            if (this.meth == null)
            {
                // Boolean has only Parse(string) and ends up here.
                this.meth = curType.GetMethod("Parse", new Type[] { typeof(string) });
                if (this.meth == null)
                {
                    // String has no Parse, so it is built from its characters instead.
                    this.ctor = curType.GetConstructor(new Type[] { typeof(char[]) });
                    if (this.ctor == null)
                    {
                        throw new NotSupportedException("Type not supported");
                    }
                }
            }
        }

	/// <sumary>
        /// See ParameterDoc.DeserializeData.
	/// </sumary>
        public override bool DeserializeData(MemoryStream data, ref bool unpackEverything)
        {
            if (!base.DeserializeData(data, ref unpackEverything))
            {
                return false;
            }

            string val;
            if (!DataSerialization.GetStringFromStream(data, out val))
            {
                return false;
            }

            if (typeof(T) == typeof(string))
            {
                // Reinterprets the DefaultEncoding bytes as UTF-8; SerializeData applies the
                // inverse conversion.
                val = Encoding.UTF8.GetString(DataSerialization.DefaultEncoding.GetBytes(val));
            }
            
            T newValue = default(T);
            try
            {
                UnStream(val, ref newValue);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, string.Format("ParameterDocValue.DeserializeData failed Parameter='{0}' Value='{1}' Type='{2}'", this.Name, val, typeof(T).ToString()));
                return false;
            }

            // localValue starts as default(T), so a first received "Int(0)" or "Bool(False)"
            // raises no event.
            if (newValue.CompareTo(localValue) != 0)
            {
                this.localValue = newValue;
                this.valueToSend = this.localValue;

                if (ParameterValueChanged != null)
                {
                    ParameterValueChanged(this, new PropertyChangedEventArgs("Value"));
                    // The new value is already stored; only the return value reports that not
                    // everything was unpacked.
                    if (!unpackEverything)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

	/// <sumary>
        /// See ParameterDoc.SerializeData.
	/// </sumary>
        public override bool SerializeData(MemoryStream stream)
        {
            if (!base.SerializeData(stream))
            {
                return false;
            }

            try
            {
                string val = CultureConverter.ToString(this.valueToSend);

                if (typeof(T) == typeof(string))
                {
                    val = DataSerialization.DefaultEncoding.GetString(Encoding.UTF8.GetBytes(val));
                }

                // Only the char[] constructor path, which is string here, gets escaping;
                // backslashes are doubled first so the backslash added before ")" is not doubled
                // again, e.g. a)b becomes a\)b.
                if (this.meth == null)
                {
                    val = val.Replace("\\", "\\\\").Replace(")", "\\)");
                }

                // Example: Tag "Int(_)" with value 42 yields "Int(42)"; the stream is then rewound
                // to its start.
                DataSerialization.PushStringOntoStream(stream, this.Tag.Replace("_", val));
                stream.Position = 0;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return false;
            }
            return true;
        }

        private void UnStream(string newValue, ref T t)
        {
            StringBuilder sb = new StringBuilder(newValue);
            // Only the prefix is checked: "Int(_)" becomes "Int", so "Int(7)" passes.
            if (!(sb.ToString().StartsWith(this.Tag.Replace("(_)", ""))))
            {
                throw new FormatException(string.Format("ParameterDocValue<{2}>.UnStream. Incorrect format of serialized value. Parameter name='{0}', Value='{1}'", this.Name, newValue, typeof(T).ToString()));
            }
            // For "Int(7)", IndexOf("(") + 1 is 4, so removing four characters leaves "7)"; the
            // next step drops the last character, which is assumed to be ")", leaving "7".
            sb = sb.Remove(0, this.Tag.IndexOf("(") + 1);
            sb = sb.Remove(sb.Length - 1, 1);

            if (this.meth != null)
            {
                if (this.meth.GetParameters().Length > 1)
                {
                    // Parse is static, so the target argument t is ignored by Invoke.
                    t = (T)this.meth.Invoke(t, new object[] { sb.ToString(), CultureConverter.NumberFormat });
                }
                else
                {
                    t = (T)this.meth.Invoke(t, new object[] { sb.ToString() });
                }
            }
            else
            {
                // Reverses the escaping from SerializeData before the characters go to the
                // constructor.
                sb = sb.Replace("\\)", ")").Replace("\\\\", "\\");
                t = (T)this.ctor.Invoke(new object[] { (char[])sb.ToString().ToCharArray() });
            }
        }

        private void ResolveTag()
        {
            Type curType = typeof(T);

            string str = curType.FullName;
            // Only these four exact type names are accepted; for example, long and float are
            // rejected here even though they have Parse methods.
            if (str.Equals("System.Double"))
            {
                this.tagForCurrentType = "Double(_)";
            }
            else if (str.Equals("System.Int32"))
            {
                this.tagForCurrentType = "Int(_)";
            }
            else if (str.Equals("System.String"))
            {
                this.tagForCurrentType = "GString(_)";
            }
            else if (str.Equals("System.Boolean"))
            {
                this.tagForCurrentType = "Bool(_)";
            }
            else
            {
                throw new NotSupportedException("The type is not supported");
            }
        }

        /// <summary>
        /// Gets or sets the value of the parameter.
        /// </summary>
        public T paramValue
        {
            get { return this.localValue; }
            set
            {
                lock (this)
                {
                    // Also true when the value is unchanged but a different value is still
                    // pending, so setting the current value again resends it.
                    if (!object.Equals(localValue, value) || !object.Equals(localValue, valueToSend))
                    {
                        valueToSend = value;
                        string val = Serialize();
                        // On an empty result nothing is sent, but valueToSend keeps the new value.
                        if (val.Length == 0)
                        {
                            return;
                        }

                        // The callback gets the host name, parameter name and type from
                        // mVariantData plus the serialized text; localValue is not changed here.
                        if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
                        {
                            mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, val);
                        }
                        else
                        {
                            this.SetValue(val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a string that represents the parameter.
        /// </summary>
        /// <returns>A string containing the value of the variable.</returns>
        public override string ToString()
        {
            return this.paramValue.ToString();
        }

        /// <summary>
        /// Gets the current tag (typename) of the parameter.
        /// </summary>
        public string Tag
        {
            // Contains the "_" placeholder, e.g. "Double(_)".
            get { return this.tagForCurrentType; }
        }

        /// <summary>
        /// Removes the specified event handler from ParameterValueChanged.
        /// </summary>
        /// <param name="listener">The property changed delegate to remove.</param>
        public void RemoveValueListener(PropertyChangedEventHandler listener)
        {
            this.ParameterValueChanged -= listener;
        }

        /// <summary>
        /// Adds an event handler to ParameterValueChanged.
        /// </summary>
        /// <param name="listener">The property changed delegate to add.</param>
        public void AddValueListener(PropertyChangedEventHandler listener)
        {
            // Removing first means repeated calls with the same handler leave it registered once.
            this.ParameterValueChanged -= listener;
            this.ParameterValueChanged += listener;
        }

        /// <summary>
        /// Event triggered on change of value.
        /// </summary>
        private event PropertyChangedEventHandler ParameterValueChanged;
    }
}
