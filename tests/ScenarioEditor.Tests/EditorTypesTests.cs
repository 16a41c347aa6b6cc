/*
 * Round-trip checks for three editor types. A monitor layout is loaded from tab-separated text,
 * stored, and reloaded to the same text. A remote's button table is written to an XML file and
 * read back together with the sounds it names. Handler entries are packed into an attribute string
 * that also drives the generated command code. Tests that read Params call Params.initParams
 * before building the object under test.
 */
using System;
using System.Collections;
using System.IO;
using ValdaVo;
using ValdaVo.Remote_Control;
using Xunit;

namespace ScenarioEditor.Tests
{
	// Monitor Layout...: the layout chosen in MonitorSelection is kept as text and shown again from it.
	public class MonitorSelectionTests
	{
		[Fact]
		public void AStoredLayoutLoadsBack()
		{
			Params.initParams();
			string stored;
			using (MonitorSelection ms = new MonitorSelection())
			{
				// The input is a layout key on the first line, then one tab-separated row per
				// waveform. The stored text adds a LAYOUT_NAME row holding the translated layout
				// name, as the asserts below check.
				ms.Load("Waveform4Layout\nwaveForm1\tCO2\tCO2\tWAVE\tIdle\n");
				stored = ms.Store();
				Assert.Equal(Params.resTranslate("Waveform4LayoutText"), ms.getSelectedLayoutName());
			}
			Assert.StartsWith("Waveform4Layout\n", stored);
			Assert.Contains("LAYOUT_NAME\t" + Params.resTranslate("Waveform4LayoutText") + "\n", stored);
			Assert.Equal(Params.resTranslate("Waveform4LayoutText"), MonitorSelection.GetLayoutDescFromData(stored));
			using (MonitorSelection again = new MonitorSelection())
			{
				again.Load(stored);
				// Loading stored text and storing it again must give identical text, so Store
				// output is a fixed point of Load.
				Assert.Equal(stored, again.Store());
			}
		}

		[Fact]
		public void TheCtgChoiceIsKept()
		{
			Params.initParams();
			using (MonitorSelection ms = new MonitorSelection())
			{
				ms.setLayoutMode(true);
				// The CTG choice is written as the last row of the stored text, so EndsWith checks
				// both its value and its place.
				ms.CheckDisplayCtgCheckBox();
				string stored = ms.Store();
				Assert.EndsWith("SHOW_CTG\t1\n", stored);
				using (MonitorSelection again = new MonitorSelection())
				{
					again.Load(stored);
					Assert.EndsWith("SHOW_CTG\t1\n", again.Store());
				}
			}
		}
	}

	// Configure Remote...: the remote's buttons are saved in remote.xml and read back, with the sounds they play.
	public class XMLRemoteControlTests
	{
		[Fact]
		public void TheTableRoundTripsAndListsItsSounds()
		{
			string file = Path.Combine(Path.GetTempPath(), "remote" + Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				Hashtable t = new Hashtable();
				t["A1"] = "ABCSuction";
				t["A2"] = "SNDCough";
				t["CShift5"] = "SNDCough";
				XMLRemoteControl.SaveRemoteControlToXMLFile(file, t);
				Hashtable back = XMLRemoteControl.LoadRemoteControlFromXMLFile(file);
				Assert.Equal(3, back.Count);
				Assert.Equal("ABCSuction", back["A1"]);
				// Of the three entries, ABCSuction is not listed as a sound. The two SNDCough
				// buttons give a single Cough with the prefix dropped, so duplicate sounds
				// collapse to one.
				Assert.Equal(new object[] { "Cough" }, XMLRemoteControl.GetUsedSoundsOnRemoteControl(file).ToArray());
			}
			finally
			{
				File.Delete(file);
			}
		}
	}

	// The handler action: started/stopped handlers give the attributes the frame and the converters read.
	public class GenericHandlerActionTests
	{
		[Fact]
		public void ConvertedHandlersGiveAttributesAndCode()
		{
			Params.initParams();
			using (GenericHandlerAction g = new GenericHandlerAction())
			{
				g.addOldHandler("medic_handlers/drug1.hna", true);
				g.addOldHandler("abc_handlers/air1.hna", false);
				g.populateTree();
				g.UnPackAttributes(g.getConvertedOldHandlers());
				// The packed form is a count followed by path;flag; pairs, with true as 1 and
				// false as 0. Two handlers therefore give 2;path;1;path;0;.
				Assert.Equal("2;medic_handlers/drug1.hna;1;abc_handlers/air1.hna;0;", g.getConvertedOldHandlers());
				Assert.Contains("medic_handlers/drug1.hna;1;", g.getAttributes());
				// Each handler gives its own SendGenericHandlerAction line, with the path in
				// braces and the same 1 or 0 flag.
				Assert.Contains("SendGenericHandlerAction {\"medic_handlers/drug1.hna\"} 1", g.getAssociatedCode());
				Assert.Contains("SendGenericHandlerAction {\"abc_handlers/air1.hna\"} 0", g.getAssociatedCode());
			}
		}
	}
}
