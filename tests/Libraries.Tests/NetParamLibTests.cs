/*
 * Tests the parameter library's shared ParameterManager, the ParameterFactory that turns server
 * VariantData into typed parameter classes, and the serialization of parameter lists. The helpers
 * build the value strings that SetValue and SetParameterValue take. Each one writes a ushort
 * version and then a payload into a MemoryStream and turns the bytes into a string with the
 * library's default encoding. DocWire puts the show and enabled header of DOC parameters in front
 * of the payload. Every test begins with Fresh, which reinitializes the one manager, so parameters
 * made by earlier tests are not found again by name and type. For example, the version theory
 * recreates "V" in each case and expects its starting value of 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Resources;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;
using Xunit;

// NetParamLibCS (015). ParameterManager is a process-wide singleton that NetClientManager also resets,
// so these tests and NetClientLibTests share one collection (never in parallel).
[Collection("ParameterManager")]
public class NetParamLibTests
{
    // The value bytes of a typed parameter as the server sends them: ushort version, then the payload.
    internal static string Wire(ushort version, Action<MemoryStream> payload)
    {
        // The version must come first: parameters read the first two bytes as the version, as the
        // TriggerEvent check reads them with ToUInt16 at offset 0, before the payload.
        MemoryStream ms = new MemoryStream();
        DataSerialization.PushUShortOntoStream(ms, version);
        payload(ms);
        // Some tests turn this string back into bytes with GetBytes and compare the results, so
        // they depend on the default encoding returning these bytes unchanged.
        return DataSerialization.DefaultEncoding.GetString(ms.ToArray());
    }

    /// <summary>
    /// An int payload after the version, used for MODEL ints and for enum values. For example,
    /// IntWire(1, 60) is version 1 followed by the int 60.
    /// </summary>
    static string IntWire(ushort version, int value)
    {
        return Wire(version, ms => DataSerialization.PushIntOntoStream(ms, value));
    }

    // DOC parameters: show, lock id, enabled, lock id, then their own payload.
    static string DocWire(ushort version, bool show, bool enabled, Action<MemoryStream> payload)
    {
        // DOC values start with a header of show, an int lock id, enabled and a second int lock
        // id. Both lock ids are written as 0 here, and only show and enabled vary between tests.
        return Wire(version, ms =>
        {
            DataSerialization.PushBoolOntoStream(ms, show);
            DataSerialization.PushIntOntoStream(ms, 0);
            DataSerialization.PushBoolOntoStream(ms, enabled);
            DataSerialization.PushIntOntoStream(ms, 0);
            payload(ms);
        });
    }

    /// <summary>
    /// DOC values carry a tagged text after the header, such as "Int(3)" or
    /// "TimeListInt(r|1000|5|2000|7)", with show and enabled both true.
    /// </summary>
    static string DocString(ushort version, string tagged)
    {
        return DocWire(version, true, true, ms => DataSerialization.PushStringOntoStream(ms, tagged));
    }

    /// <summary>
    /// Fills a VariantData the way the server would send it. The host is "server", which a
    /// SetParamCall later receives as its target, as in "server/R/2".
    /// </summary>
    internal static VariantData Data(string name, ParameterType type, VariantType variant, string value)
    {
        return new VariantData { mHostName = "server", mParameterName = name, mParameterType = (int)type,
                                 mVariantType = (int)variant, mValue = value };
    }

    static ParameterManager Fresh()
    {
        // sGet returns the one process-wide manager, so this state is shared with
        // NetClientLibTests through the collection.
        ParameterManager pm = ParameterManager.sGet();
        pm.initializeParameters();
        return pm;
    }

    /// <summary>
    /// Counts how often the handler is raised while act runs. The add delegate lets one helper
    /// attach to any listener method, such as value or event listeners, of any parameter type.
    /// </summary>
    static int Changes<TP>(TP p, Action<TP, PropertyChangedEventHandler> add, Action act)
    {
        int n = 0;
        add(p, (s, e) => n++);
        act();
        return n;
    }

    // ---- jobs ----

    [Fact]
    public void ManagerAddsGetsAndSetsParameters()
    {
        ParameterManager pm = Fresh();
        // A MODEL int arriving with version 1 and value 60 becomes a ParameterVariableInteger
        // holding 60.
        Parameter hr = pm.AddParameterListParameter("vitals", Data("HR", ParameterType.MODEL, VariantType.VARIANT_INT, IntWire(1, 60)), null);
        Assert.IsType<ParameterVariableInteger>(hr);
        Assert.Equal("2_HR", hr.UniqueId);
        // the factory registers it in the main list, so the manager finds it by name and type only
        Assert.Same(hr, pm.GetParameter("HR", ParameterType.MODEL));
        Assert.Null(pm.GetParameter("HR", ParameterType.DOC));
        // A second parameter with the same name and type is refused with -1.
        Assert.Equal(-1, pm.AddParameter(new Parameter(Data("HR", ParameterType.MODEL, VariantType.VARIANT_INT, ""), null)));

        // Version 2 is newer than the stored version 1, so 75 is taken and the call returns 0.
        Assert.Equal(0, pm.SetParameterValue("HR", ParameterType.MODEL, IntWire(2, 75)));
        Assert.Equal(75, ((ParameterVariableInteger)hr).paramValue);
        // The manager gives back the whole wire string last set, including the version, not just
        // the int.
        Assert.Equal(IntWire(2, 75), pm.GetParameterValue("HR", ParameterType.MODEL));
        Assert.Equal(-1, pm.SetParameterValue("nope", ParameterType.MODEL, "x"));
        Assert.Null(pm.GetParameterValue("nope", ParameterType.MODEL));

        ParameterList list = pm.GetParameterList("vitals");
        Assert.Equal(1, list.GetCount());
        // Adding a component list that already exists returns 0 and keeps the same list object.
        Assert.Equal(0, pm.AddComponentParameterList("vitals"));
        Assert.Same(list, pm.GetParameterList("vitals"));
        // Asserts -1 for HR, which was created with a null SetParamCall.
        Assert.Equal(-1, pm.ResendParameterValue("HR", ParameterType.MODEL));

        // a local parameter made from a name: a DOC int is a ParameterDocValue<int>, reused on the next call
        Parameter local = pm.AddParameterListParameter("mine", "a counter", "Count", ParameterType.DOC, VariantType.VARIANT_INT);
        Assert.IsType<ParameterDocValue<int>>(local);
        Assert.Equal("Local", local.HostName);
        // The list name differs, but the name and type match, so the existing parameter is
        // returned instead of a new one.
        Assert.Same(local, pm.AddParameterListParameter("other", "a counter", "Count", ParameterType.DOC, VariantType.VARIANT_INT));
    }

    [Fact]
    public void ManagerSubscribesCallbacksToKnownParameters()
    {
        ParameterManager pm = Fresh();
        pm.AddParameterListParameter("vitals", Data("HR", ParameterType.MODEL, VariantType.VARIANT_INT, IntWire(1, 60)), null);
        pm.AddParameterListParameter("vitals", Data("RR", ParameterType.MODEL, VariantType.VARIANT_INT, IntWire(1, 12)), null);

        var indexed = new List<int>();
        var plain = new List<byte[]>();
        // The delegate cast picks the overload. The indexed one returns an array of VariantData
        // for the subscribed parameter, here only RR.
        VariantData[] init = pm.AddParameterListParameter("monitor", "RR", ParameterType.MODEL, (ByteArrayIndexDelegate)((d, i) => indexed.Add(i)));
        Assert.Equal("RR", init.Single().mParameterName);
        // The plain ByteArrayDelegate overload returns one VariantData.
        VariantData vd = pm.AddParameterListParameter("log", "HR", ParameterType.MODEL, (ByteArrayDelegate)(d => plain.Add(d)));
        Assert.Equal("HR", vd.mParameterName);
        // A name that no list knows gives null, and nothing is subscribed.
        Assert.Null(pm.AddParameterListParameter("monitor", "unknown", ParameterType.MODEL, (ByteArrayIndexDelegate)((d, i) => { })));

        pm.SetParameterValue("RR", ParameterType.MODEL, IntWire(2, 20));
        pm.SetParameterValue("HR", ParameterType.MODEL, IntWire(2, 80));
        // The indexed callback receives 0, even though RR is the second entry of "vitals".
        Assert.Equal(new[] { 0 }, indexed);
        // The plain callback receives the raw bytes of the wire string, version included.
        Assert.Equal(DataSerialization.DefaultEncoding.GetBytes(IntWire(2, 80)), plain.Single());
    }

    [Fact]
    public void ServerListSerializesItsValuesAndReadsThemBackPackedAndOrdered()
    {
        // Both layouts must round-trip through a fresh manager.
        foreach (NetDataLib.LayoutKind layout in new[] { NetDataLib.LayoutKind.PACKED, NetDataLib.LayoutKind.SEQUENTIAL })
        {
            ParameterManager pm = Fresh();
            pm.AddParameterListParameter("vitals", Data("HR", ParameterType.MODEL, VariantType.VARIANT_INT, IntWire(1, 72)), null);
            pm.AddParameterListParameter("vitals", Data("Who", ParameterType.MODEL, VariantType.VARIANT_STRING,
                Wire(1, ms => DataSerialization.PushStringOntoStream(ms, "SimMom"))), null);
            // The server list hands out a delegate that fills a ContentsData with the list's
            // values. Here it returns 0 and names the contents "SP", binary, formatter version
            // "0".
            RetrieveContentsDataDelegate retrieve = pm.AddServerParameterList("vitals");
            ContentsData contents = new ContentsData { mLayoutKind = layout };
            Assert.Equal(0L, retrieve(ref contents));
            Assert.Equal("SP", contents.mName);
            Assert.Equal(ContentsType.BINARY, contents.mType);
            Assert.Equal("0", contents.mFormatterVersion);

            // A new manager whose parameters start with empty values, so 72 and the string can
            // only come from deserialization. The call returns the count of values read, which is
            // 2.
            pm = Fresh();
            pm.AddParameterListParameter("vitals", Data("HR", ParameterType.MODEL, VariantType.VARIANT_INT, ""), null);
            pm.AddParameterListParameter("vitals", Data("Who", ParameterType.MODEL, VariantType.VARIANT_STRING, ""), null);
            Assert.Equal(2L, pm.GetParameterList("vitals").DeserializeRawData(new DataPacket { mContentsData = contents }));
            Assert.Equal(72, ((ParameterVariableInteger)pm.GetParameter("HR", ParameterType.MODEL)).paramValue);
            Assert.Equal("SimMom", ((ParameterVariableString)pm.GetParameter("Who", ParameterType.MODEL)).paramValue);
        }
    }

    [Fact]
    public void ValueParametersTakeServerValuesAndTellTheirListeners()
    {
        Fresh();
        ParameterFactory f = ParameterFactory.sGet();
        // The factory picks the class from the variant type and reads the starting value from the
        // wire.
        var i = (ParameterVariableInteger)f.createParameter(Data("I", ParameterType.MODEL, VariantType.VARIANT_INT, IntWire(1, 5)), null);
        var d = (ParameterVariableDouble)f.createParameter(Data("D", ParameterType.MODEL, VariantType.VARIANT_REAL,
            Wire(1, ms => DataSerialization.PushDoubleOntoStream(ms, 1.5))), null);
        var s = (ParameterVariableString)f.createParameter(Data("S", ParameterType.MODEL, VariantType.VARIANT_STRING,
            Wire(1, ms => DataSerialization.PushStringOntoStream(ms, "a"))), null);
        Assert.Equal(5, i.paramValue);
        Assert.Equal(1.5, d.paramValue);
        Assert.Equal("a", s.paramValue);

        // Each SetValue with a newer version raises exactly one change on the value listener.
        Assert.Equal(1, Changes(i, (p, h) => p.AddValueListener(h), () => i.SetValue(IntWire(2, 6))));
        Assert.Equal(1, Changes(d, (p, h) => p.AddValueListener(h), () => d.SetValue(Wire(2, ms => DataSerialization.PushDoubleOntoStream(ms, 2.25)))));
        Assert.Equal(1, Changes(s, (p, h) => p.AddValueListener(h), () => s.SetValue(Wire(2, ms => DataSerialization.PushStringOntoStream(ms, "b")))));
        Assert.Equal(6, i.paramValue);
        Assert.Equal(2.25, d.paramValue);
        Assert.Equal("b", s.paramValue);
        // After a change the time is at least 0. Before any change it is -1, as the
        // unchanged-value test shows.
        Assert.True(i.GetTimeSinceLastChange() >= 0);

        // a value set on a parameter with a SetParamCall goes to the server, not into the value
        var sent = new List<string>();
        Fresh();
        var remote = (ParameterVariableInteger)f.createParameter(Data("R", ParameterType.MODEL, VariantType.VARIANT_INT, IntWire(1, 1)),
            (target, name, type, value) => { sent.Add(target + "/" + name + "/" + type); return 0; });
        // Assigning paramValue calls the SetParamCall with host, name and type number, and the
        // local value stays 1 until the server sends the value back.
        remote.paramValue = 9;
        Assert.Equal(new[] { "server/R/2" }, sent);
        Assert.Equal(1, remote.paramValue);
    }

    [Fact]
    public void EnumParameterMapsNamesAndValues()
    {
        Fresh();
        // Enum entries map names to values, and the current value 7 is looked up to give ToString
        // its name.
        VariantData vd = Data("Rhythm", ParameterType.MODEL, VariantType.VARIANT_ENUM, IntWire(1, 7));
        vd.mEnumEntriesList = new[] { new EnumData { mEnumName = "Sinus", mEnumValue = 0 }, new EnumData { mEnumName = "VFib", mEnumValue = 7 } };
        var e = (ParameterVariableEnum)ParameterFactory.sGet().createParameter(vd, null);
        Assert.Equal(7, e.paramValue);
        Assert.Equal("VFib", e.ToString());
        Assert.Equal(0, e.GetIntValueByName("Sinus"));
        Assert.Equal(new[] { "Sinus", "VFib" }, e.GetEnumNames());
        Assert.Equal(new[] { 0, 7 }, e.GetEnumValues());
        Assert.Equal(2, e.GetEnumCount());
        // Setting 0 with version 2 counts as one change, and ToString now gives the name of entry
        // 0.
        Assert.Equal(1, Changes(e, (p, h) => p.AddValueListener(h), () => e.SetValue(IntWire(2, 0))));
        Assert.Equal("Sinus", e.ToString());
    }

    [Fact]
    public void DocParametersCarryShowEnabledValuesAndEvents()
    {
        Fresh();
        ParameterFactory f = ParameterFactory.sGet();
        var n = (ParameterDocValue<int>)f.createParameter(Data("N", ParameterType.DOC, VariantType.VARIANT_INT, DocString(1, "Int(3)")), null);
        var x = (ParameterDocValue<double>)f.createParameter(Data("X", ParameterType.DOC, VariantType.VARIANT_REAL, DocString(1, "Double(2.5)")), null);
        var b = (ParameterDocValue<bool>)f.createParameter(Data("B", ParameterType.DOC, VariantType.VARIANT_BOOL, DocString(1, "Bool(True)")), null);
        // The backslash lets a ")" stand inside GString(...), so the value read is "a)b".
        var s = (ParameterDocValue<string>)f.createParameter(Data("S", ParameterType.DOC, VariantType.VARIANT_STRING, DocString(1, "GString(a\\)b)")), null);
        Assert.Equal(3, n.paramValue);
        Assert.Equal(2.5, x.paramValue);
        Assert.True(b.paramValue);
        Assert.Equal("a)b", s.paramValue);
        Assert.True(n.Show);
        Assert.True(n.Enabled);

        // Version 2 over version 1, with Int(4), raises one value change.
        Assert.Equal(1, Changes(n, (p, h) => p.AddValueListener(h), () => n.SetValue(DocString(2, "Int(4)"))));
        Assert.Equal(4, n.paramValue);
        int shown = 0, enabled = 0;
        n.AddShowListener((o, e) => shown++);
        n.AddEnabledListener((o, e) => enabled++);
        n.SetValue(DocWire(3, false, false, ms => DataSerialization.PushStringOntoStream(ms, "Int(5)")));
        // with unpackEverything false the first change (show) stops the unpacking of that update
        Assert.Equal(1, shown);
        Assert.Equal(0, enabled);
        Assert.False(n.Show);
        Assert.Equal(4, n.paramValue);

        // events: a true flag triggers the listeners each time, nothing is kept
        var ev = (ParameterDocEvent)f.createParameter(Data("Shock", ParameterType.DOC, VariantType.VARIANT_EVENT,
            DocWire(1, true, true, ms => DataSerialization.PushBoolOntoStream(ms, false))), null);
        var sent = new List<string>();
        Assert.Equal(1, Changes(ev, (p, h) => p.AddEventListener(h), () => ev.SetValue(DocWire(2, true, true,
            ms => DataSerialization.PushBoolOntoStream(ms, true)))));
        // EVENT_BOOL carries two bools: the event flag (false) and then the value (true), which
        // paramValue returns.
        var evb = (ParameterDocEventBool)f.createParameter(Data("Alarm", ParameterType.DOC, VariantType.VARIANT_EVENT_BOOL,
            DocWire(1, true, true, ms => { DataSerialization.PushBoolOntoStream(ms, false); DataSerialization.PushBoolOntoStream(ms, true); })), null);
        Assert.True(evb.paramValue);

        // TriggerEvent sends "trigger" (flag true) through the SetParamCall
        Fresh();
        var remote = (ParameterDocEvent)f.createParameter(Data("Go", ParameterType.DOC, VariantType.VARIANT_EVENT_ACTION,
            DocWire(1, true, true, ms => DataSerialization.PushBoolOntoStream(ms, false))), (t, nm, ty, v) => { sent.Add(v); return 0; });
        remote.TriggerEvent(this, EventArgs.Empty);
        byte[] bytes = DataSerialization.DefaultEncoding.GetBytes(sent.Single());
        // The sent string begins with version 0 and ends with the flag byte 1.
        Assert.Equal(0, BitConverter.ToUInt16(bytes, 0));
        Assert.Equal(1, bytes[bytes.Length - 1]);
    }

    [Fact]
    public void TimeListKeepsTimeValuePairsInARollingWindow()
    {
        Fresh();
        var t = (ParameterDocTimeList<int>)ParameterFactory.sGet().createParameter(Data("Trend", ParameterType.DOC, VariantType.VARIANT_TIMELIST_INT,
            DocString(1, "TimeListInt(r|1000|5|2000|7)")), null);
        // "r" starts the list afresh, and the pairs that follow alternate time and value.
        Assert.Equal(new[] { 1000, 2000 }, t.paramValue.Select(p => p.Key));
        Assert.Equal(new[] { 5, 7 }, t.paramValue.Select(p => p.Value));
        // appended ("a", no reset); the newest time is over 120000 past the oldest, so each new pair drops one
        Assert.Equal(1, Changes(t, (p, h) => p.AddValueListener(h), () => t.SetValue(DocString(2, "TimeListInt(a|130000|9)"))));
        // 130000 − 1000 = 129000, which is over 120000, so the pair at 1000 is dropped. That
        // leaves 2000 and 130000.
        Assert.Equal(new[] { 2000, 130000 }, t.paramValue.Select(p => p.Key));
        // Assigning null to the list throws a plain Exception.
        Assert.Throws<Exception>(() => t.paramValue = null);
    }

    class SwedishTranslator : NetParamLibCS.Translator
    {
        /// <summary>
        /// A test translator that knows only "Quit". Any other key gives "" or the given default.
        /// </summary>
        public string translate(string key) { return key == "Quit" ? "Avsluta" : ""; }
        public string translate(string key, string defaultValue) { return key == "Quit" ? "Avsluta" : defaultValue; }
        public void addResourceManager(ResourceManager rm) { }
    }

    [Fact]
    public void CultureConverterTranslatesAndFormatsForTheNetwork()
    {
        // ActiveTranslator is static, so the previous one is put back in finally even if an
        // assertion fails.
        Translator before = CultureConverter.ActiveTranslator;
        try
        {
            CultureConverter.ActiveTranslator = null;
            // With no translator the key comes back unchanged, and with a default the default
            // comes back.
            Assert.Equal("Quit", CultureConverter.translate("Quit"));
            Assert.Equal("fallback", CultureConverter.translate("Quit", "fallback"));
            CultureConverter.ActiveTranslator = new SwedishTranslator();
            Assert.Equal("Avsluta", CultureConverter.translate("Quit"));
            // A translator that does not know the key still yields the caller's default.
            Assert.Equal("d", CultureConverter.translate("Other", "d"));
        }
        finally { CultureConverter.ActiveTranslator = before; }

        // Values for the network use en-US with "." as the separator and no grouping, so 1234.5
        // becomes "1234.5".
        Assert.Equal("en-US", CultureConverter.NetworkCulture);
        Assert.Equal("1234.5", CultureConverter.ToString(1234.5));
        Assert.Equal("2.5", CultureConverter.ToString((object)2.5));
        Assert.Equal("7", CultureConverter.ToString((object)7));
        Assert.Equal(".", CultureConverter.NumberFormat.NumberDecimalSeparator);
    }

    // ---- rules ----

    [Theory]
    [InlineData(0, 1, true)]         // the next version
    [InlineData(65535, 0, true)]     // wraps after 65535
    [InlineData(50, 10, false)]      // older
    [InlineData(100, 65000, false)]  // older across the wrap
    [InlineData(7, 7, false)]        // the same version
    public void VersionGoesForwardOnlyAndWrapsAround(int current, int received, bool taken)
    {
        Fresh();
        var p = (ParameterVariableInteger)ParameterFactory.sGet().createParameter(
            Data("V", ParameterType.MODEL, VariantType.VARIANT_INT, IntWire(0, 1)), null);
        // forward jumps of under 32768 bring the version to the current one
        for (int v = 0; v < current; ) { v = Math.Min(v + 30000, current); p.SetValue(IntWire((ushort)v, 1)); }
        // The received version counts as newer when (received − current) mod 65536 is between 1
        // and 32767. 0−65535 wraps to 1 and is taken. 10−50 gives 65496 and is older. 65000−100
        // gives 64900 and is older. 7−7 gives 0 and is not taken.
        p.SetValue(IntWire((ushort)received, 2));
        Assert.Equal(taken ? 2 : 1, p.paramValue);
    }

    [Fact]
    public void PackedLayoutIsIndexThenShortStringAndTheIndexWins()
    {
        ParameterManager pm = Fresh();
        pm.AddParameterListParameter("l", Data("A", ParameterType.MODEL, VariantType.VARIANT_STRING, ""), null);
        pm.AddParameterListParameter("l", Data("B", ParameterType.MODEL, VariantType.VARIANT_STRING, ""), null);
        ParameterList list = pm.GetParameterList("l");
        // These values are written raw, without a version, and serialization writes them back as
        // they are.
        pm.SetParameterValue("A", ParameterType.MODEL, "x");
        pm.SetParameterValue("B", ParameterType.MODEL, "yz");

        ContentsData packed = new ContentsData { mLayoutKind = NetDataLib.LayoutKind.PACKED };
        list.SerializeRawData(ref packed);
        // Packed layout: a ushort index, then a ushort length, then the characters, so entry 0 is
        // 0,0 then 1,0 then 'x'.
        Assert.Equal(new byte[] { 0, 0, 1, 0, (byte)'x', 1, 0, 2, 0, (byte)'y', (byte)'z' }, packed.GetBinary());
        ContentsData ordered = new ContentsData { mLayoutKind = NetDataLib.LayoutKind.KV };
        list.SerializeRawData(ref ordered);
        // The KV layout leaves out the index: only the length and the characters of each value, in
        // list order.
        Assert.Equal(new byte[] { 1, 0, (byte)'x', 2, 0, (byte)'y', (byte)'z' }, ordered.GetBinary());

        // packed: index 1 first, then an index past the end (skipped, still counted)
        ContentsData incoming = new ContentsData { mLayoutKind = NetDataLib.LayoutKind.PACKED };
        incoming.SetBinary(new byte[] { 1, 0, 1, 0, (byte)'q', 9, 0, 1, 0, (byte)'r' });
        // Index 1 sets B to "q" and A stays "x". Index 9 is past the two entries, so it is
        // skipped, but both entries still count toward 2.
        Assert.Equal(2L, list.DeserializeRawData(new DataPacket { mContentsData = incoming }));
        Assert.Equal("x", pm.GetParameterValue("A", ParameterType.MODEL));
        Assert.Equal("q", pm.GetParameterValue("B", ParameterType.MODEL));
        // a cut-off value fails the whole read
        incoming.SetBinary(new byte[] { 0, 0, 5, 0, (byte)'q' });
        // The length is given as 5, but only one byte follows.
        Assert.Equal(-1L, list.DeserializeRawData(new DataPacket { mContentsData = incoming }));
    }

    [Fact]
    public void EnumLookupsOfUnknownEntries()
    {
        Fresh();
        VariantData vd = Data("E", ParameterType.MODEL, VariantType.VARIANT_ENUM, IntWire(1, 3));
        vd.mEnumEntriesList = new[] { new EnumData { mEnumName = "One", mEnumValue = 1 } };
        var e = (ParameterVariableEnum)ParameterFactory.sGet().createParameter(vd, null);
        // An unknown name gives -1.
        Assert.Equal(-1, e.GetIntValueByName("Two"));
        Assert.Throws<IndexOutOfRangeException>(() => e.GetNameByIntValue(3));
        // Value 3 is not among the entries, so looking up its name throws, and ToString does the
        // same lookup.
        Assert.Throws<IndexOutOfRangeException>(() => e.ToString());
        // The variant type of an enum is 5, matching the numbers listed in the factory test.
        Assert.Equal(5, e.GetVariableType());
    }

    [Fact]
    public void FactoryPicksTheClassByVariantTypeNumber()
    {
        Fresh();
        Func<string, ParameterType, int, Parameter> make = (name, type, variant) => ParameterFactory.sGet().createParameter(
            new VariantData { mParameterName = name, mParameterType = (int)type, mVariantType = variant, mValue = "" }, null);
        // the numbers the server sends: BOOL 1, INT 2, REAL 3, STRING 4, ENUM 5, EVENT 6, EVENT_ACTION 7, EVENT_BOOL 8, TIMELIST_INT 12
        Assert.IsType<Parameter>(make("b", ParameterType.MODEL, 1));
        Assert.IsType<ParameterDocValue<bool>>(make("b", ParameterType.DOC, 1));
        Assert.IsType<ParameterVariableDouble>(make("r", ParameterType.MODEL, 3));
        Assert.IsType<ParameterDocValue<string>>(make("s", ParameterType.DOC, 4));
        // A MODEL event (6) is still built as a ParameterDocEvent.
        Assert.IsType<ParameterDocEvent>(make("e", ParameterType.MODEL, 6));
        Assert.IsType<ParameterDocEvent>(make("a", ParameterType.DOC, 7));
        Assert.IsType<ParameterDocEventBool>(make("eb", ParameterType.DOC, 8));
        // Variant 9 is not among the listed numbers and yields a plain Parameter.
        Assert.IsType<Parameter>(make("c", ParameterType.MODEL, 9));
        // an existing name and type is returned as it is
        Assert.IsType<ParameterVariableDouble>(make("r", ParameterType.MODEL, 2));
    }

    [Fact]
    public void AnUnchangedValueNotifiesNobody()
    {
        Fresh();
        Parameter p = ParameterFactory.sGet().createParameter(Data("P", ParameterType.MODEL, VariantType.VARIANT_INT, IntWire(1, 1)), null);
        int calls = 0;
        // The same counter is raised both by the byte-array callback and by PropertyChanged.
        p.AddOnChangeCallback(d => calls++);
        ((INotifyPropertyChanged)p).PropertyChanged += (s, e) => calls++;
        // A null callback is refused with -1.
        Assert.Equal(-1, p.AddOnChangeCallback((ByteArrayDelegate)null));
        Assert.Equal(-1, p.GetTimeSinceLastChange());
        // Version 1 is not newer than the stored version 1, so nothing fires.
        p.SetValue(IntWire(1, 1));
        Assert.Equal(0, calls);
        // Version 2 is taken even though the int is still 1, and it brings the count to 2.
        p.SetValue(IntWire(2, 1));
        Assert.Equal(2, calls);
    }
}
