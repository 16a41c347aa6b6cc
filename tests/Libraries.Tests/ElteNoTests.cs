using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Apple.DNSSD;
using ElteNo;
using LinkboxSelectionForm;
using LinkboxSelectionResourceLib;
using Microsoft.Win32;
using NetDataLib;
using ObsaVex;
using Xunit;

namespace Libraries.Tests
{
    [CollectionDefinition("ElteNo", DisableParallelization = true)]
    public class ElteNoCollection { }

    // 009 ElteNo: the select-manikin dialog, started as a caller does (LinkBoxSelectionFormWrapper.RunForm on
    // its own UI thread). Manikins: NetDataLib's ServerFacade announcing "testmanikin" (ALS) by alive data, and
    // the Apple.DNSSD stand-in's responder on 127.0.0.1 (App.config). On Mono the Bonjour service counts as not
    // installed, so the dialog's two message boxes about it are closed first. Every wait is bounded.
    [Collection("ElteNo")]
    public class ElteNoTests : IDisposable
    {
        const string Alive = "testmanikin [ALS]";
        static readonly string[] Keys = { @"Software\Zalrevel Medical\Legacy Instructor Application\LastConnection",
                                          @"Software\Zalrevel Medical\Legacy Instructor Application SimMom\LastConnection" };
        readonly object[] savedChoices;

        public ElteNoTests()
        {
            savedChoices = Keys.Select(k => { using (var key = Registry.CurrentUser.CreateSubKey(k)) { var v = key.GetValue("SimulatorName"); key.DeleteValue("SimulatorName", false); return v; } }).ToArray();
            ServerFacade server = ServerFacade.sGet();
            server.setValdaVo3GManikinType((int)ManikinNameEnum.ALS);
            server.mReadyToSend = true;
            server.AddRpcUriAddress("net.tcp://localhost:15021/SapsServices/ManikinService/Binary");
            // the dialog lists the oldest alive data of the last 5 s: wait until none of another type (an earlier class's) is left
            Assert.True(WaitFor(() => ClientFacade.sGet().GetServerAliveDataNoOlderThan(5000, "testmanikin").All(a => a.ValdaVo3GManikinType == (int)ManikinNameEnum.ALS)));
        }

        public void Dispose()
        {
            for (int i = 0; i < Keys.Length; i++)
                using (var key = Registry.CurrentUser.CreateSubKey(Keys[i]))
                    if (savedChoices[i] != null) key.SetValue("SimulatorName", savedChoices[i]); else key.DeleteValue("SimulatorName", false);
        }

        static string StoredChoice(int key = 0)
        {
            using (var k = Registry.CurrentUser.OpenSubKey(Keys[key])) return k == null ? null : (string)k.GetValue("SimulatorName");
        }

        static MdnsResponder Manikin(string name, params string[] txt)
        {
            return new MdnsResponder(name, "_simlink._tcp", "manikin-1.local.", 15021, IPAddress.Loopback, txt);
        }

        static bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            for (int waited = 0; waited < ms; waited += 100)
            {
                if (condition()) return true;
                Thread.Sleep(100);
            }
            return condition();
        }

        /// <summary>The dialog as the wrapper runs it; what reaches the callback is in Chosen.</summary>
        sealed class Dialog : IDisposable, IIPSelectedHandler
        {
            public readonly List<string> Chosen = new List<string>();
            public readonly SelectManikinForm Form;
            readonly Thread m_Ui;

            public Dialog(IAForManikin ia = IAForManikin.IAForManikin_None)
            {
                var wrapper = new LinkBoxSelectionFormWrapper();
                wrapper.SetCallBackObject(this);
                m_Ui = new Thread(() => wrapper.RunForm(false, ia)) { IsBackground = true };
                m_Ui.SetApartmentState(ApartmentState.STA);
                m_Ui.Start();
                SelectManikinForm found = null;
                Assert.True(WaitFor(() =>
                {
                    foreach (Form f in OpenForms())
                    {
                        if (f is SelectManikinForm) { if (f.Visible) found = (SelectManikinForm)f; }
                        else if (f.Visible) f.BeginInvoke((Action)f.Close); // the Bonjour boxes
                    }
                    return found != null;
                }));
                Form = found;
            }

            static Form[] OpenForms()
            {
                try { return new ArrayList(Application.OpenForms).Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { return new Form[0]; }
            }

            public void DoEvent(string ip) { lock (Chosen) Chosen.Add(ip); }

            public T Field<T>(string name)
            {
                return (T)typeof(SelectManikinForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
            }

            public T On<T>(Func<SelectManikinForm, T> action) { return (T)Form.Invoke(action, Form); }

            public void Call(string method, params object[] args)
            {
                On(f => typeof(SelectManikinForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, args));
            }

            public string[] Items { get { return On(f => Field<ListBox>("manikinListBox").Items.Cast<object>().Select(o => o.ToString()).ToArray()); } }

            /// <summary>Selects the row; tells whether OK can be pressed for it, and presses it if asked.</summary>
            public bool Select(string row, bool pressOk = false)
            {
                return On(f =>
                {
                    Field<ListBox>("manikinListBox").SelectedItem = row;
                    bool enabled = Field<Button>("OKButton").Enabled;
                    if (pressOk) Field<Button>("OKButton").PerformClick();
                    return enabled;
                });
            }

            public void Press(string button) { On(f => { Field<Button>(button).PerformClick(); return 0; }); }

            public bool Closed { get { return m_Ui.Join(10000); } }

            public void Dispose()
            {
                if (m_Ui.IsAlive && !Form.IsDisposed) Form.BeginInvoke((Action)Form.Close);
                m_Ui.Join(10000);
            }
        }

        // ---- jobs ----

        [Fact]
        public void RunForm_ListsManikinsOfMdnsAndAliveData_BusyOneCannotBeChosen()
        {
            using (Manikin("SimMom 1", "manikin=22", "cid=Instructor PC"))
            using (var dialog = new Dialog())
            {
                Assert.True(WaitFor(() => dialog.Items.Length == 2), string.Join(" | ", dialog.Items));
                Assert.Equal(new[] { "SimMom 1 [SimMom] (Instructor PC)", Alive }, dialog.Items);
                Assert.False(dialog.Select("SimMom 1 [SimMom] (Instructor PC)")); // busy
                Assert.True(dialog.Select(Alive));
            }
        }

        [Fact]
        public void RunForm_OkHandsTheChosenAddressToTheCallbackAndStoresTheChoice()
        {
            using (var dialog = new Dialog())
            {
                Assert.True(WaitFor(() => dialog.Items.Contains(Alive)));
                Assert.True(dialog.Select(Alive, true));
                Assert.True(dialog.Closed);
                Assert.Equal(new[] { "127.0.0.1" }, dialog.Chosen);
                Assert.Equal("testmanikin", StoredChoice());
            }
        }

        [Fact]
        public void RunForm_TypedIpIsHandedBack()
        {
            using (var dialog = new Dialog())
            {
                dialog.On(f => dialog.Field<TextBox>("manualAddress").Focus());
                Assert.True(WaitFor(() => dialog.On(f => dialog.Field<TextBox>("manualAddress").Focused)));
                dialog.On(f => dialog.Field<TextBox>("manualAddress").Text = "127.0.0.5");
                Assert.True(dialog.On(f => dialog.Field<Button>("OKButton").Enabled));
                dialog.Press("OKButton");
                Assert.True(dialog.Closed);
                Assert.Equal(new[] { "127.0.0.5" }, dialog.Chosen);
            }
        }

        [Fact]
        public void RunForm_InvalidTypedIpIsNotConfirmed()
        {
            using (var dialog = new Dialog())
            {
                dialog.On(f => dialog.Field<TextBox>("manualAddress").Focus());
                Assert.True(WaitFor(() => dialog.On(f => dialog.Field<TextBox>("manualAddress").Focused)));
                dialog.On(f => dialog.Field<TextBox>("manualAddress").Text = "abc");
                dialog.Form.BeginInvoke((Action)(() => dialog.Field<Button>("OKButton").PerformClick()));
                Func<Form, Form> box = f => Application.OpenForms.Cast<Form>().FirstOrDefault(o => o != f && o.Visible);
                Assert.True(WaitFor(() => dialog.On(box) != null)); // "IP address invalid!"
                dialog.On(f => { box(f).Close(); return 0; });
                // what ShowDialog would return: OK is the button's own result, set before its click handler runs
                Assert.True(WaitFor(() => dialog.On(f => f.DialogResult) == DialogResult.None, 3000));
                Assert.True(dialog.On(f => f.Visible));
                Assert.Empty(dialog.Chosen);
            }
        }

        [Fact]
        public void RunForm_CancelClosesWithoutAnAddress()
        {
            using (var dialog = new Dialog())
            {
                dialog.Press("cancelButton");
                Assert.True(dialog.Closed);
                Assert.Empty(dialog.Chosen);
                Assert.Null(StoredChoice());
            }
        }

        [Fact]
        public void RunForm_AdvancedShowsAdaptersConnectionsAndUris()
        {
            using (var dialog = new Dialog())
            {
                Assert.True(WaitFor(() => dialog.Items.Contains(Alive)));
                Assert.Equal("Advanced >>", dialog.On(f => dialog.Field<Button>("advancedButton").Text));
                dialog.Press("advancedButton");
                Assert.Equal("Advanced <<", dialog.On(f => dialog.Field<Button>("advancedButton").Text));
                Assert.Equal(598, dialog.On(f => f.Height));
                Assert.Equal("All available", dialog.On(f => dialog.Field<ComboBox>("sourceNetworkDropdown").Text));
                const string wcf = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
                Assert.True(WaitFor(() => dialog.On(f =>
                {
                    dialog.Field<ListBox>("manikinListBox").SelectedItem = Alive;
                    ListBox connections = dialog.Field<ListBox>("manikinConnectionListbox");
                    if (connections.Items.Count == 0) return false;
                    connections.SelectedIndex = 0;
                    return connections.Text == "[WCF]  " + wcf;
                })));
                Assert.Equal(wcf, dialog.On(f => dialog.Field<TextBox>("manikinAddressTextBox").Text));
                dialog.Press("AdvancedConnectButton");
                Assert.True(dialog.Closed);
                Assert.Equal(new[] { "127.0.0.1" }, dialog.Chosen);
                Assert.Equal(wcf, dialog.Form.mSelectedMainTarget);
            }
        }

        [Fact]
        public void ConnectingToManikinDialog_ShowsItsMessage()
        {
            using (var connecting = new ConnectingToManikinDialog())
            {
                connecting.Message = LinkboxSelectionForm.Properties.Resources.PleaseWaitWhileStartingVirtualManikin;
                connecting.Show();
                Application.DoEvents();
                Assert.True(connecting.Visible);
                Control panel = connecting.Controls.Cast<Control>().Single();
                Assert.Equal(CommonStyles.SAPSBlack, panel.BackColor);
                Assert.Equal("Please wait while the virtual manikin is started...", panel.Controls.Cast<Control>().Single().Text);
                connecting.Close();
            }
        }

        [Fact]
        public void ManikinTypeManager_Conversions()
        {
            Assert.Equal(ManikinNameEnum.ALS, ManikinTypeManager.GetManikinTypeFromSimPadInt((int)SimPadManikinType.ALS_SIM));
            Assert.Equal(ManikinNameEnum.SimNewB, ManikinTypeManager.GetManikinTypeFromSimPadInt(30));
            Assert.Equal(ManikinNameEnum.MCKellyBasic, ManikinTypeManager.GetManikinTypeFromSimPadInt((int)SimPadManikinType.ECG_TRAINER));
            Assert.Equal(ManikinNameEnum.RASim, ManikinTypeManager.GetManikinTypeFromInt(14));
            Assert.Equal(16, ManikinTypeManager.GetManikinIntFromType(ManikinNameEnum.SimNewBAdv));
            Assert.Equal("Essential Bleeding", ManikinTypeManager.GetManikinName(ManikinNameEnum.ValdaVo3GEssentialBleeding, true));
            Assert.Equal("ValdaVo3G", ManikinTypeManager.GetManikinName(ManikinNameEnum.ValdaVo3G, false));
            Assert.Equal("SimMom", ManikinTypeManager.GetManikinName(ManikinNameEnum.SimMom, true));
            Assert.Equal("VirtualManikin:ValdaVo3G", ManikinTypeManager.GetVirtualManikinTypeCommandLine(null));
            Assert.Equal("VirtualManikin:SimBaby", ManikinTypeManager.GetVirtualManikinTypeCommandLine(ManikinNameEnum.SimBaby));
        }

        [Fact]
        public void FolderManager_PathsAndCases()
        {
            FolderManager folders = FolderManager.get();
            string simsw = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SimSW");
            Assert.Equal(simsw, folders.getLocalUserDirectory());
            Assert.Equal(Path.Combine(simsw, "userdata", "scenarios"), folders.getLocalScenarioDirectory());
            Assert.Equal(Path.Combine(simsw, "userdata_common", "Media"), folders.getUserMediaDirectory());
            Assert.Equal(Path.Combine("userdata", "scenarios", "case.scx"), folders.makePathRelative("/elsewhere/case.scx"));
            Assert.Equal(Path.Combine("progress", "restarted", "s.sss"), folders.makePathRelative("/elsewhere/s.sss"));
            Assert.Equal(Path.Combine("profiles", "a.ricfg"), folders.makePathRelative(Path.Combine(simsw, "profiles", "a.ricfg")));
            Assert.Equal(Path.Combine(simsw, "caseSelectionExamPreferences.xml"), folders.getCaseSelectionFile("Exam"));
            Assert.True(Directory.Exists(folders.GetSafeTempFolder()));

            string root = Path.Combine(Path.GetTempPath(), "ElteNoCases-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Sub"));
            foreach (string file in new[] { "b.escx", "a.scx", "notes.txt", Path.Combine("Sub", "c.scx") })
                File.WriteAllText(Path.Combine(root, file), "");
            try
            {
                List<DirectoryEntry> cases = folders.getCases(root);
                Assert.Equal(new[] { "Sub", "a", "b" }, cases.Select(c => c.niceName)); // folders, then .scx, then .escx
                Assert.True(cases[0].isFolder);
                Assert.Equal(new[] { "c" }, cases[0].next.Select(c => c.niceName));
                Assert.False(cases[1].isFolder);
                Assert.Equal("Case", DirectoryEntry.GetNiceName("Case.1b4e28ba-2fa1-11d2-883f-b9a761bde3fb.scx"));
                Assert.Equal("My.Case", DirectoryEntry.GetNiceName("My.Case.scx"));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void FolderManager_FileOutsideTheKnownFoldersIsUnderUserdata()
        {
            // no patients folder here, so the search finds no root
            Assert.Equal(Path.Combine("userdata", "notes.txt"), FolderManager.get().makePathRelative("/elsewhere/notes.txt"));
        }

        [Fact]
        public void FolderManager_DefaultTrendsSitBesideDefaultHandlers()
        {
            FolderManager folders = FolderManager.get();
            Assert.Equal(folders.getDefaultHandlerDirectory().Replace("handlers", "trends"), folders.getDefaultTrendDirectory());
        }

        // ---- rules ----

        [Fact]
        public void Rule_OlderVersionIsGreyedAndCannotBeChosen()
        {
            // a unit reserved by another mobile device is given version 0.0.0.0, older than ours
            using (Manikin("ALS 1", "manikin=1", "pmid=other device"))
            using (var dialog = new Dialog())
            {
                const string row = "ALS 1 [ALS Simulator] (other device)";
                Assert.True(WaitFor(() => dialog.Items.Contains(row)), string.Join(" | ", dialog.Items));
                Assert.False(dialog.Select(row));
                Assert.True(dialog.Select(Alive)); // same version
            }
        }

        [Fact]
        public void Rule_TypeMustMatchTheInstructorVariant_MdnsAddressIsHandedBack()
        {
            using (Manikin("SimMom 1", "manikin=22"))
            using (var dialog = new Dialog(IAForManikin.SIM_MOM))
            {
                Assert.True(WaitFor(() => dialog.Items.Length == 2), string.Join(" | ", dialog.Items));
                Assert.False(dialog.Select(Alive)); // ALS, but SimMom is wanted
                Assert.True(dialog.Select("SimMom 1 [SimMom]", true));
                Assert.True(dialog.Closed);
                Assert.Equal(new[] { "127.0.0.1" }, dialog.Chosen);
                Assert.Equal("SimMom 1", StoredChoice(1));
            }
        }

        [Fact]
        public void Rule_ReturnInTheListConfirmsLikeOk()
        {
            using (var dialog = new Dialog())
            {
                Assert.True(WaitFor(() => dialog.Items.Contains(Alive)));
                Assert.True(dialog.Select(Alive));
                dialog.Call("manikinListBox_KeyUp", null, new KeyEventArgs(System.Windows.Forms.Keys.Return));
                Assert.True(dialog.Closed);
                Assert.Equal(new[] { "127.0.0.1" }, dialog.Chosen);
            }
        }

        [Fact]
        public void Rule_IpCheck()
        {
            var form = (SelectManikinForm)FormatterServices.GetUninitializedObject(typeof(SelectManikinForm));
            GC.SuppressFinalize(form);
            MethodInfo verifyIp = typeof(SelectManikinForm).GetMethod("VerifyIp", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string, bool> ok = ip => (bool)verifyIp.Invoke(form, new object[] { ip });
            Assert.True(ok("192.168.1.5"));
            Assert.False(ok("192.168.1"));      // three parts
            Assert.False(ok("a.b.c.d"));        // not numbers
            Assert.False(ok("1000.1000.1000.1")); // 16 characters
            Assert.False(ok(""));
        }
    }
}
