using System;
using System.Collections.Generic;

namespace NetParamLibCS
{
    /// <summary>
    /// The enum representing all variant types. 
    /// </summary>
    [Serializable]
    public enum VariantType
    {
        ///<summary>
        /// Variant is uninitialized.
        ///</summary>
        VARIANT_UNINITIALIZED = 0,

        ///<summary>
        ///Variant is this type of boolean.
        ///</summary>
        VARIANT_BOOL,

        ///<summary>
        ///Variant is this type of int.
        ///</summary>
        VARIANT_INT,

        ///<summary>
        ///Variant is this type of double.
        ///</summary>
        VARIANT_REAL,

        ///<summary>
        ///Variant is this type of string.
        ///</summary>
        VARIANT_STRING,

        ///<summary>
        ///Variant is this type of enum.
        ///</summary>
        VARIANT_ENUM,

        ///<summary>
        ///Variant is this type of event.
        ///</summary>
        VARIANT_EVENT,

        ///<summary>
        ///Variant is this type of action on a event.
        ///</summary>
        VARIANT_EVENT_ACTION,

        ///<summary>
        ///Variant is this type of event with boolean.
        ///</summary>
        VARIANT_EVENT_BOOL,

        ///<summary>
        ///Variant is this type of char.
        ///</summary>
        VARIANT_CHAR_POINTER,

        ///<summary>
        ///Variant is this type of C++-style string.
        ///</summary>
        VARIANT_STDSTRING,

        ///<summary>
        ///Variant is this type of serialized string.
        ///</summary>
        VARIANT_P2SERIALIZABLE,

        ///<summary>
        ///Variant is this type of int List.
        ///</summary>
        VARIANT_TIMELIST_INT,
    }
}
