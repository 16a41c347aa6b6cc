// NetParamLibCS example: parameters as the server describes them (VariantData with wire values) go into a
// parameter list; the list is serialized as a send job would (packed and ordered) and read back into a
// fresh set of parameters, whose typed values and change notifications are printed.
using System;
using System.ComponentModel;
using System.IO;
using NetDataLib;
using NetRpcLib;
using NetParamLibCS;

class Program
{
    // the value bytes of a typed parameter: ushort version, then the payload
    static string Wire(ushort version, Action<MemoryStream> payload)
    {
        MemoryStream ms = new MemoryStream();
        DataSerialization.PushUShortOntoStream(ms, version);
        payload(ms);
        return DataSerialization.DefaultEncoding.GetString(ms.ToArray());
    }

    // a DOC value: show, lock id, enabled, lock id, then "Tag(value)"
    static string DocWire(ushort version, string tagged)
    {
        return Wire(version, ms =>
        {
            DataSerialization.PushBoolOntoStream(ms, true);
            DataSerialization.PushIntOntoStream(ms, 0);
            DataSerialization.PushBoolOntoStream(ms, true);
            DataSerialization.PushIntOntoStream(ms, 0);
            DataSerialization.PushStringOntoStream(ms, tagged);
        });
    }

    static VariantData Data(string name, ParameterType type, VariantType variant, string value)
    {
        VariantData vd = new VariantData();
        vd.mHostName = "server";
        vd.mParameterName = name;
        vd.mParameterType = (int)type;
        vd.mVariantType = (int)variant;
        vd.mValue = value;
        vd.mEnumEntriesList = new EnumData[] {
            new EnumData { mEnumName = "Sinus", mEnumValue = 0 },
            new EnumData { mEnumName = "VFib", mEnumValue = 7 } };
        return vd;
    }

    static void Fill(string list, bool withValues)
    {
        ParameterManager pm = ParameterManager.sGet();
        pm.AddParameterListParameter(list, Data("HR", ParameterType.MODEL, VariantType.VARIANT_INT,
            withValues ? Wire(1, ms => DataSerialization.PushIntOntoStream(ms, 72)) : ""), null);
        pm.AddParameterListParameter(list, Data("Temp", ParameterType.DOC, VariantType.VARIANT_REAL,
            withValues ? DocWire(1, "Double(37.5)") : ""), null);
        pm.AddParameterListParameter(list, Data("Rhythm", ParameterType.MODEL, VariantType.VARIANT_ENUM,
            withValues ? Wire(1, ms => DataSerialization.PushIntOntoStream(ms, 7)) : ""), null);
        pm.AddParameterListParameter(list, Data("Name", ParameterType.MODEL, VariantType.VARIANT_STRING,
            withValues ? Wire(1, ms => DataSerialization.PushStringOntoStream(ms, "SimMan (adult)")) : ""), null);
    }

    static void Print(string title)
    {
        ParameterManager pm = ParameterManager.sGet();
        ParameterVariableInteger hr = (ParameterVariableInteger)pm.GetParameter("HR", ParameterType.MODEL);
        ParameterDocValue<double> temp = (ParameterDocValue<double>)pm.GetParameter("Temp", ParameterType.DOC);
        ParameterVariableEnum rhythm = (ParameterVariableEnum)pm.GetParameter("Rhythm", ParameterType.MODEL);
        ParameterVariableString name = (ParameterVariableString)pm.GetParameter("Name", ParameterType.MODEL);
        Console.WriteLine("{0}: HR={1} Temp={2} Rhythm={3} ({4}) Name='{5}'", title, hr.paramValue,
            CultureConverter.ToString(temp.paramValue), rhythm.paramValue,
            rhythm.paramValue == 7 ? rhythm.GetNameByIntValue(7) : "-", name.paramValue);
    }

    static int Main()
    {
        ParameterManager pm = ParameterManager.sGet();

        // server side: the list "vitals" with its values
        Fill("vitals", true);
        Print("server parameters");
        ParameterList vitals = pm.GetParameterList("vitals");
        Console.WriteLine("list '{0}' holds {1} parameters; HR's unique id is {2}", vitals.GetName(),
            vitals.GetCount(), vitals.GetParameter(0).UniqueId);

        // the send job's contents, packed and ordered
        RetrieveContentsDataDelegate retrieve = pm.AddServerParameterList("vitals");
        ContentsData packed = new ContentsData { mLayoutKind = NetDataLib.LayoutKind.PACKED };
        retrieve(ref packed);
        ContentsData ordered = new ContentsData { mLayoutKind = NetDataLib.LayoutKind.SEQUENTIAL };
        retrieve(ref ordered);
        Console.WriteLine("serialized as '{0}' ({1}): packed {2} bytes, ordered {3} bytes", packed.mName,
            packed.mType, packed.GetBinary().Length, ordered.GetBinary().Length);

        // client side: the same names without values, then the packet read back into them
        pm.initializeParameters();
        Fill("vitals", false);
        Print("client before");
        ParameterVariableInteger hr = (ParameterVariableInteger)pm.GetParameter("HR", ParameterType.MODEL);
        hr.AddValueListener(delegate(object s, PropertyChangedEventArgs e) {
            Console.WriteLine("  HR changed: {0}", ((ParameterVariableInteger)s).paramValue); });
        pm.AddParameterListParameter("monitor", "HR", ParameterType.MODEL, delegate(byte[] data, int index) {
            Console.WriteLine("  subscriber: HR at index {0} got {1} bytes", index, data.Length); });
        DataPacket packet = new DataPacket { mContentsData = packed };
        long read = pm.GetParameterList("vitals").DeserializeRawData(packet);
        Console.WriteLine("read {0} values from the packed packet", read);
        Print("client after");

        // the ordered layout, into a fresh set again
        pm.initializeParameters();
        Fill("vitals", false);
        read = pm.GetParameterList("vitals").DeserializeRawData(new DataPacket { mContentsData = ordered });
        Console.WriteLine("read {0} values from the ordered packet", read);
        Print("client after (ordered)");

        // a local value set through the manager, and the network culture
        Console.WriteLine("GetParameterValue(Name) is {0} characters of wire data",
            pm.GetParameterValue("Name", ParameterType.MODEL).Length);
        Console.WriteLine("translate('Quit') with no translator: {0}; 1234.5 in the network culture ({1}): {2}",
            CultureConverter.translate("Quit"), CultureConverter.NetworkCulture, CultureConverter.ToString(1234.5));
        return 0;
    }
}
