/*
 * Drives Edit ▸ Monitor Layout… without a user and checks the layout text that results. Arrange
 * answers the MonitorSelection dialog ahead of time, and each test calls it before the call that
 * opens the dialog. The first test checks the layout stored in the scenario, its description in
 * frame 0, and a save, delete and reload round trip. The second test runs the layout-dialog mode
 * against a host layout file and checks the file written to the given folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValdaVo;
using Xunit;

namespace ScenarioEditor.Tests
{
	// Edit ▸ Monitor Layout… (MonitorSelection) and the handle= layout-dialog mode.
	public class MonitorLayoutTests
	{
		// In the dialog: pick layout number 'layout', click its first editable field, give it 'item', On, then OK.
		static void Arrange(int layout, string item)
		{
			Editor.Answer<MonitorSelection>(d =>
			{
				((ComboBox)Editor.Field(d, "layoutChooser")).SelectedIndex = layout;
				MonitorLayoutPanel panel = (MonitorLayoutPanel)Editor.Field(d, "currentLayout");
				// First throws if the chosen layout has no editable MonitorLabel.
				panel.OnFieldClicked(panel.Controls.OfType<MonitorLabel>().First(l => l.Editable), EventArgs.Empty);
				ListBox items = (ListBox)Editor.Field(d, "itemList");
				// Items are matched by ToString. If none matches, FindIndex gives -1, which clears
				// the selection.
				items.SelectedIndex = items.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == item);
				((RadioButton)Editor.Field(d, "onButton")).Checked = true;
				((Button)Editor.Field(d, "okButton")).PerformClick();
			});
		}

		[Fact]
		public void ChosenLayoutIsStoredInTheScenarioAndShownInFrame0()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			string dir = Editor.TempDir();
			try
			{
				Arrange(1, "CO2");
				Editor.Call(se, "OnMenuMonitorLayout", null, EventArgs.Empty);

				string data = (string)Editor.Field(se, "monitorLayoutData");
				// Layout index 1 gives the Waveform3Layout header. Lines end in \n and fields are
				// tab-separated.
				Assert.StartsWith("Waveform3Layout\n", data);
				Assert.Contains("\tCO2\t", data);
				Assert.Contains("\tOn\n", data);
				ListBox info = (ListBox)Editor.Field(Editor.Frame0(se), "additionalInfo");
				Assert.Contains(info.Items.Cast<object>(), i => i.ToString().Contains("Three waveforms"));

				// saved with the scenario and read back
				Editor.Save(se, Path.Combine(dir, "layout.sce"));
				Editor.Call(se, "OnMenuMonitorDelete", null, EventArgs.Empty);
				// Deleting the layout empties the stored text, so the equality after reloading
				// proves the layout came from the saved file.
				Assert.Equal("", (string)Editor.Field(se, "monitorLayoutData"));
				Assert.True(se.createDiagramFromFile("layout.sce", dir));
				// Carriage returns are stripped on both sides so a line-ending change in the file
				// round trip doesn't fail the comparison.
				Assert.Equal(data.Replace("\r", ""), ((string)Editor.Field(se, "monitorLayoutData")).Replace("\r", ""));
			}
			finally
			{
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void LayoutDialogModeWritesTheLayoutToTmpFolder()
		{
			ScenEdit se = Editor.Start("ValdaVo");
			string dir = Editor.TempDir();
			try
			{
				string layoutFile = Path.Combine(dir, "host.lay");
				// The host file names a different layout, so the Waveform4Layout header checked
				// below must come from the dialog's choice of index 2.
				File.WriteAllText(layoutFile, "BigNumLayout\nLAYOUT_NAME\tBig numerics\n");
				Arrange(2, "Arterial BP");
				Editor.Call(se, "EditMonitorLayoutForValdaVo", layoutFile, dir, "12345", dir, "1");

				string written = File.ReadAllText(Path.Combine(dir, "tmpLayout43742848236.txt"));
				Assert.StartsWith("Waveform4Layout\n", written);
				Assert.Contains("\tArterial BP\t", written);
				Assert.EndsWith("SHOW_CTG\t1\n", written);
			}
			finally
			{
				Editor.Stop(se);
				Directory.Delete(dir, true);
			}
		}
	}
}
