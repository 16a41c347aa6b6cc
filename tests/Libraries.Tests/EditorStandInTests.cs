// Tests of the rules that the scenario editor relies on in the stand-ins of the maker's libraries
// (stubs/OpenSaveLibrary, MySpinBoxControl, MaxMinControl, Simbox.Client).
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using OpenSaveLibrary;
using Simbox.Client;
using Xunit;

namespace Libraries.Tests
{
	public class EditorStandInTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "EditorStandInTests_" + Guid.NewGuid().ToString("N"));

		public EditorStandInTests() { Directory.CreateDirectory(dir); }
		public void Dispose() { Directory.Delete(dir, true); }

		class ClickablePopup : ButtonMultiStatePopup
		{
			public void UserClick()
			{
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
				OnMouseDown(e);
				OnMouseUp(e);
			}
		}

		[Fact]
		public void PopupClickCyclesOverOfferedStatesAndRaisesStateChanged()
		{
			ClickablePopup popup = new ClickablePopup();
			popup.AllowToggle = true;
			popup.NumStates = 3;
			popup.Buttons[1].ButtonIsDisabled = true;
			string seen = "";
			popup.StateChanged += (sender, state) => seen += state;

			popup.UserClick();   // 0 -> 2 (1 is not offered)
			popup.UserClick();   // 2 -> 0 (round the end)
			popup.State = 1;     // code may set any state in range

			Assert.Equal("201", seen);
			Assert.Equal(1, popup.State);
		}

		[Fact]
		public void TrackBarKeepsValueWithinLimits()
		{
			VolumeTrackBar bar = new VolumeTrackBar();
			bar.CurrentValue = 5;
			bar.MaxValue = 9;
			bar.MinValue = 0;
			int last = -1;
			bar.ValueChanged += (sender, value) => last = value;

			bar.CurrentValue = 42;
			Assert.Equal(9, bar.CurrentValue);
			Assert.Equal(9, last);

			bar.MinValue = 10;   // the value follows a raised minimum
			Assert.Equal(10, bar.CurrentValue);
			Assert.Equal(10, last);
		}

		[Fact]
		public void SaveDialogStaysOpenWhenOkClickedVetoes()
		{
			ScenarioSaveDialog dialog = new ScenarioSaveDialog(IntPtr.Zero);
			dialog.InitialDirectory = dir;
			dialog.DefaultExtension = ".sce";
			bool allow = false;
			string asked = null;
			dialog.OKClicked += path => { asked = path; return allow; };

			dialog.AcceptName("first");
			Assert.Equal(Path.Combine(dir, "first.sce"), asked);
			Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
			Assert.Equal("", dialog.FileName);

			allow = true;
			dialog.AcceptName("first");
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Equal(Path.Combine(dir, "first.sce"), dialog.FileName);

			dialog.InitialFile = "old";   // read back with the extension (conversion mode saves there)
			Assert.Equal("old.sce", dialog.InitialFile);
		}

		[Fact]
		public void OpenDialogGivesTheZipCommentOfTheChosenScenario()
		{
			string file = Path.Combine(dir, "s.sce");
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(file)))
			{
				zip.SetComment("A comment\r\nover two lines");
				zip.PutNextEntry(new ZipEntry("scenario.tcl"));
				zip.Write(new byte[] { 65 }, 0, 1);
			}
			File.WriteAllText(Path.Combine(dir, "plain.tcl"), "no zip");
			ScenarioOpenDialog dialog = new ScenarioOpenDialog(IntPtr.Zero);
			dialog.InitialDirectory = dir;
			dialog.Encoding = System.Text.Encoding.GetEncoding(1252);

			dialog.AcceptName("missing.sce");
			Assert.NotEqual(DialogResult.OK, dialog.DialogResult);

			dialog.AcceptName("s.sce");
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Equal(file, dialog.FileName);
			Assert.Equal("A comment\r\nover two lines", dialog.Comment);

			dialog.AcceptName("plain.tcl");
			Assert.Equal("", dialog.Comment);
		}

		[Fact]
		public void SpinBoxShowsNoChangeUntilTickedThenStartsAtDefault()
		{
			MySpinBoxControl.MySpinBoxControl spin = new MySpinBoxControl.MySpinBoxControl();
			spin.NoChangeText = "No Change";
			spin.Delimiter = ',';
			spin.DecimalPlaces = 1;
			spin.DefaultValue = 37.2M;
			spin.Change = false;
			Assert.False(spin.upDown.Enabled);
			Assert.Equal("No Change", spin.upDown.Text);

			spin.changeBox.Checked = true;   // the user ticks "Change"
			Assert.True(spin.Change);
			Assert.True(spin.upDown.Enabled);
			Assert.Equal(37.2M, spin.CurrentValue);
			Assert.Equal("37,2", spin.upDown.Text);
		}

		[Fact]
		public void MaxMinKeepsOrderAndReportsOnlyUserChanges()
		{
			MaxMinControl.MaxMinControl mm = new MaxMinControl.MaxMinControl();
			mm.Maximum = 300;
			mm.Minimum = 0;
			mm.CurrentMaximum = 120;
			mm.CurrentMinimum = 80;
			object reported = null;
			mm.OnChange = (sender, e) => reported = sender;

			mm.CurrentMaximum = 60;            // below the minimum: the minimum follows
			Assert.Equal(60, mm.CurrentMinimum);
			mm.CurrentMinimum = 90;            // above the maximum: the maximum follows
			Assert.Equal(90, mm.CurrentMaximum);
			Assert.Null(reported);             // changes by code are not reported

			mm.changeBox.Checked = true;       // the user ticks the box
			Assert.Same(mm, ((Control)reported).Parent);
			mm.SetChecked(false);
			Assert.False(mm.Checked());
		}

		[Fact]
		public void SimStoreLicenceIsAlwaysRefused()
		{
			string logged = null;
			SimboxManager.RegisterLogWriteCallback(message => logged = message);
			SimboxManager.InitDeviceId("AlsIa", 1.1);
			Assert.True(SimboxManager.IsSimStoreScenario("x.sca.cy8"));
			Assert.False(SimboxManager.IsSimStoreScenario("x.sca"));

			object cookie;
			string script;
			ZipFile zip;
			Assert.Equal(Result.LICENSE_MISSING, SimboxManager.LoadScenarioDirect("x.sca.cy8", true, out cookie, out script, out zip));
			Assert.Null(script);
			Assert.Null(zip);

			ZipOutputStream stream;
			Assert.Equal(Result.LICENSE_MISSING, SimboxManager.SaveScenarioDirect(cookie, "script", Path.Combine(dir, "y.cy8"), out stream));
			Assert.Null(stream);
			Assert.False(File.Exists(Path.Combine(dir, "y.cy8")));
			Assert.Contains("AlsIa", logged);
		}
	}
}
