/*
 * Builds parameters and registers them with ParameterManager, so each pair of name and parameter
 * type is created once. The first createParameter fills a VariantData with the host name 'Local'
 * and an empty value and passes it to the second. That overload first asks ParameterManager for an
 * existing parameter and returns it if one is found. Otherwise the variant type picks the concrete
 * class, with the DOC parameter type selecting ParameterDocValue<T> for the int, real, string and
 * bool variants, and the new parameter is added to the manager before it is returned.
 */
using NetRpcLib;
using NetDataLib;

namespace NetParamLibCS
{
    public sealed class ParameterFactory
    {
        /// <summary>
        /// The private constructor means instances come only from this class; sThis is set by its
        /// field initializer, so sGet normally returns that instance.
        /// </summary>
        private ParameterFactory() { }

        public static ParameterFactory sGet()
        {
            if (sThis == null)
            {
                sThis = new ParameterFactory();
            }
            return sThis;
        }

        public Parameter createParameter(string aParameterName, string aParameterDescr, 
            ParameterType aParameterType, VariantType aVariantType, SetParamCall aSetParamCall)
        {
            VariantData aVariantData = new VariantData();
            // The Parameter and ParameterDoc setters later pass this host name to SetParamCall.
            aVariantData.mHostName = "Local";
            aVariantData.mParameterName = aParameterName;
            aVariantData.mDescription = aParameterDescr;
            aVariantData.mParameterType = (int)aParameterType;
            aVariantData.mVariantType = (int)aVariantType;
            aVariantData.mValue = "";
            return createParameter(aVariantData, aSetParamCall);
        }
        public Parameter createParameter(VariantData aVariantData, 
            SetParamCall aSetParamCall)
        {
            // The lookup uses only name and parameter type, so an existing parameter is returned
            // even if its variant type differs or another SetParamCall is supplied, and the given
            // VariantData is not used.
            Parameter retParameter = ParameterManager.sGet().GetParameter(aVariantData.mParameterName, (ParameterType)aVariantData.mParameterType);
            if (retParameter != null)
            {
                return retParameter;
            }
            // The DOC flag matters only for the four value variants; the enum, event and time-list
            // variants choose their class regardless of it.
            bool isDocParam = (aVariantData.mParameterType == (int)ParameterType.DOC);

            switch (aVariantData.mVariantType)
            {
                case (int)VariantType.VARIANT_INT:
                    {
                        if (isDocParam)
                        {
                            retParameter = new ParameterDocValue<int>(aVariantData, 
                                aSetParamCall);
                        }
                        else
                        {
                            retParameter = new ParameterVariableInteger(aVariantData, 
                                aSetParamCall);
                        }
                    };
                    break;
                case (int)VariantType.VARIANT_REAL:
                    {
                        if (isDocParam)
                        {
                            retParameter = new ParameterDocValue<double>(aVariantData, 
                                aSetParamCall);
                        }
                        else
                        {
                            retParameter = new ParameterVariableDouble(aVariantData, 
                                aSetParamCall);
                        }
                    };
                    break;
                case (int)VariantType.VARIANT_STRING:
                    {
                        if (isDocParam)
                        {
                            retParameter = new ParameterDocValue<string>(aVariantData, 
                                aSetParamCall);
                        }
                        else
                        {
                            retParameter = new ParameterVariableString(aVariantData, 
                                aSetParamCall);
                        }
                    };
                    break;
                case (int)VariantType.VARIANT_BOOL:
                    {
                        // A BOOL parameter that is not DOC gets a plain Parameter.
                        if (isDocParam)
                        {
                            retParameter = new ParameterDocValue<bool>(aVariantData, 
                                aSetParamCall);
                        }
                        else
                        {
                            retParameter = new Parameter(aVariantData, aSetParamCall);
                        }
                    };
                    break;
                case (int)VariantType.VARIANT_ENUM:
                    {
                        retParameter = new ParameterVariableEnum(aVariantData, 
                            aSetParamCall);
                    };
                    break;
                // Plain events and action events share ParameterDocEvent, while the bool event
                // variant has its own class.
                case (int)VariantType.VARIANT_EVENT:
                    {
                        retParameter = new ParameterDocEvent(aVariantData, 
                            aSetParamCall);
                    };
                    break;
                case (int)VariantType.VARIANT_EVENT_ACTION:
                    {
                        retParameter = new ParameterDocEvent(aVariantData, 
                            aSetParamCall);
                    };
                    break;
                case (int)VariantType.VARIANT_EVENT_BOOL:
                    {
                        retParameter = new ParameterDocEventBool(aVariantData, 
                            aSetParamCall);
                    };
                    break;
                // ParameterDocTimeList<int> unpacks the initial value from the VariantData inside
                // its constructor.
                case (int)VariantType.VARIANT_TIMELIST_INT:
                    {
                        retParameter = new ParameterDocTimeList<int>(aVariantData, 
                            aSetParamCall);
                    };
                    break;
                // Unknown variant types fall back to a plain Parameter, so every variant type
                // leaves the switch with a result.
                default:
                    {
                        retParameter = new Parameter(aVariantData, aSetParamCall);
                    };
                    break;
            }
            if (retParameter != null)
            {
                // Registering here lets the lookup above find this parameter on the next call with
                // the same name and type.
                ParameterManager.sGet().AddParameter(retParameter);
            }
            return retParameter;
        }

        private static ParameterFactory sThis = new NetParamLibCS.ParameterFactory();
    }
}
