/*
 * Drives the wizard's advanced video tab through its reflection helpers and checks what reaches
 * the simulated box, the recorder and the help provider. Each test runs inside Wizard.Run: it
 * reaches the tab through the video page or the scan page, then selects combo items, moves
 * trackbars and clicks buttons by control name. The results are read back from the box state, the
 * wizard's private fields or the controls. ToAdvancedVideoTab needs the preview graph that
 * VideoSteps.ToVideoPage builds. AdvancedThenVideo can also follow any page that shows the
 * Advanced button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BoxStandIn;
using Xunit;

namespace HAVAFullSetup.Tests
{
	// The advanced video tab: input, picture, tuner, IR blaster and IR learning tabs.
	public class AdvancedVideoTests
	{
		/// <summary>
		/// From the wizard's video page (its preview graph built), Advanced, then Video.
		/// </summary>
		static void ToAdvancedVideoTab(Wizard w)
		{
			VideoSteps.ToVideoPage(w);
			AdvancedThenVideo(w);
		}

		/// <summary>
		/// Each click is followed by pumping messages until the page changes, because the wizard
		/// switches pages asynchronously. On a timeout, the assert message is the page it stopped
		/// on.
		/// </summary>
		static void AdvancedThenVideo(Wizard w)
		{
			VideoSteps.Click(w, "buttonAdvanced");
			Assert.True(w.PumpUntil(() => w.Location == "enmAdvancedInfoTab"), w.Location);
			VideoSteps.Click(w, "buttonAdvancedVideo");
			Assert.True(w.PumpUntil(() => w.Location == "enmAdvancedVideoTab"), w.Location);
		}

		/// <summary>
		/// The assert fails the test at this step if the combo did not take the item, rather than
		/// letting a later check fail for an unclear reason.
		/// </summary>
		static void Select(Wizard w, string strCombo, object item)
		{
			ComboBox combo = w.Get<ComboBox>(strCombo);
			combo.SelectedItem = item;
			Assert.Equal(item, combo.SelectedItem);
		}

		[Fact]
		public void InputSliderAndIRCodeChosenOnTheAdvancedVideoTabReachTheBox()
		{
			Wizard.Run(w =>
			{
				VideoSteps.Start(w);
				ToAdvancedVideoTab(w);
				// The order matters: S-Video is index 1, which is the input number checked next.
				Assert.Equal(new object[] { "Composite", "S-Video", "Component", "Antenna/Cable (RF)" }, w.Get<ComboBox>("comboBoxVideoInputType").Items.Cast());

				Select(w, "comboBoxVideoInputType", "S-Video");
				Assert.Equal(1, w.Box(s => s.CurrentInput));
				w.Get<CheckBox>("checkBoxMapTuner").Checked = true;
				// Mapping the tuner stores the wizard's current input, converted to an int, as the
				// box's tuner map.
				Assert.Equal(Convert.ToInt32(w.Get<object>("m_CurrentInput")), w.Box(s => s.TunerMap));

				TrackBar brightness = w.Get<TrackBar>("trackBarAdvancedVideoBrightness");
				brightness.Value = 200;
				// Setting Value does not raise Scroll, so the handler is called directly.
				w.Call("trackBarAdvancedVideoBrightness_Scroll", brightness, EventArgs.Empty);
				// Integer division comes first: 10000 / 255 is 39, and 39 * 200 gives 7800, not
				// 7843.
				Assert.Equal(10000 / 255 * 200, VideoSteps.Recorder(w).VideoBrightness);
				Assert.Equal("200", w.Get<Label>("labelAdvBrightnessValue").Text);

				TabControl tabs = w.Get<TabControl>("tabControlAdvancedVideoSettings");
				tabs.SelectedTab = w.Get<TabPage>("tabPageAdvancedVideoIRBlaster");
				Select(w, "comboBoxAdvancedVideoDeviceList", "Cable Box");
				w.Get<ComboBox>("comboBoxAdvancedVideoBrand").SelectedIndex = 1;
				string strCode = w.Get<ComboBox>("comboBoxAdvancedVideoIRCode").Text;
				Select(w, "comboBoxAdvancedVideoButtons", "Digit 0");
				VideoSteps.Click(w, "buttonAdvancedVideoTest");

				// Digit 0 is key 2 of the IR key files; the code names the device set.
				string strSent = w.Box(s => s.LastIrSent);
				Assert.StartsWith("key 2 ", strSent);
				// The four digits after the letter are parsed as a number, which drops leading
				// zeros. For example, "C0102" gives "0102", then 102, and matches "device 2/102"
				// below.
				Assert.Contains(Convert.ToUInt32(strCode.Substring(1, 4)).ToString(), strSent);

				// A plain code after a continuous-key one (" +") takes the duration back to 0.
				Select(w, "comboBoxAdvancedVideoIRCode", strCode + " +");
				Select(w, "comboBoxAdvancedVideoIRCode", "C0102");
				Assert.Equal(0, w.Get<TrackBar>("trackBarCommandDuration").Value);
				Select(w, "comboBoxAdvancedVideoButtons", "Digit 0");
				VideoSteps.Click(w, "buttonAdvancedVideoTest");
				Assert.Equal("key 2 device 2/102", w.Box(s => s.LastIrSent));

				// A custom code (a DVR's, type 4): the box keeps it and Test sends to it.
				w.Get<TextBox>("textBoxIRAdvancedUserCode").Text = "V0305";
				VideoSteps.Click(w, "buttonADvancedIRUserCodeUpdate");
				int iInput = (int)w.Get<uint>("m_iHAVASelectedInput");
				IrDeviceSetting device = w.Box(s => s.IrDevices.Find(d => d.Input == iInput));
				Assert.Equal("4 305", device.DeviceType + " " + device.DeviceId);
				Select(w, "comboBoxAdvancedVideoButtons", "Digit 0");
				VideoSteps.Click(w, "buttonAdvancedVideoTest");
				Assert.Equal("key 2 device 4/305", w.Box(s => s.LastIrSent));

				// All types and all brands list the models of a brand that two types share.
				Select(w, "comboBoxAdvancedVideoDeviceList", "All");
				Select(w, "comboBoxAdvancedVideoBrand", "All");
				w.Get<RadioButton>("radioButtonAdvSelectbyModel").Checked = true;
				Assert.Contains("RS-20", w.Get<ComboBox>("comboBoxAdvancedVideoModel").Items.Cast());
			});
		}

		[Fact]
		public void TVFormatOnTheTunerTabReachesTheBoxAfterTheWizardsScanPage()
		{
			Wizard.Run(w =>
			{
				TunerTests.ToScanPage(w);
				Assert.Equal("NTSC_M", w.Get<ComboBox>("comboBoxTVStandard").Text);
				// What the scan page chooses is kept for the settings file, as is the tuner tab's.
				Select(w, "comboBoxVideoLocation", "Germany");
				Select(w, "comboBoxTVStandard", "PAL_B");
				// The scan page's choices land in the same fields the settings file is written
				// from.
				Assert.Equal("Germany PAL_B", w.Get<string>("m_strHAVACountry") + " " + w.Get<string>("m_strHAVAVideoStandard"));
				AdvancedThenVideo(w);
				// After a scan, the input combo shows the internal tuner's text, and only then is
				// the TV format combo enabled.
				Assert.Equal(w.Get<RadioButton>("radioButtonInternalTuner").Text, w.Get<ComboBox>("comboBoxVideoInputType").Text);
				Assert.True(w.Get<ComboBox>("comboBoxAdvancedVideoTVFormat").Enabled);

				w.Get<TabControl>("tabControlAdvancedVideoSettings").SelectedTab = w.Get<TabPage>("tabPageTVTuner");
				Select(w, "comboBoxAdvancedVideoCountry", "France");
				Select(w, "comboBoxAdvancedVideoTVFormat", "NTSC_M_J");
				// The box receives the chosen format as a numeric standard.
				Assert.Equal(0x2, w.Box(s => s.VideoStandard));
				Assert.Equal("France NTSC_M_J", w.Get<string>("m_strHAVACountry") + " " + w.Get<string>("m_strHAVAVideoStandard"));
			});
		}

		[Fact]
		public void OpenedBeforeAnyVolumeIsStoredTheTabKeepsTheRecordersVolume()
		{
			// Without a stored settings file, the tab has no saved volume and must take the
			// recorder's current level.
			System.IO.File.Delete(System.IO.Path.Combine(Wizard.StartFolder, "WizardSettings.dat"));
			Wizard.Run(w =>
			{
				AdvancedModeTests.EnterAdvanced(w);
				VideoSteps.Recorder(w).SetVolumeLevel(60);
				VideoSteps.Click(w, "buttonAdvancedVideo");
				Assert.True(w.PumpUntil(() => w.Location == "enmAdvancedVideoTab"), w.Location);
				Assert.Equal(60, w.Get<TrackBar>("trackBarVolume").Value);
				Assert.Equal(60, w.Get<int>("m_iAudioVolume"));
			});
		}

		[Fact]
		public void EachTabSetsItsHelpTopicTheLearningTabWritesTheKeyModeAndLeavingStopsThePreview()
		{
			Wizard.Run(w =>
			{
				VideoSteps.Start(w);
				ToAdvancedVideoTab(w);
				TabControl tabs = w.Get<TabControl>("tabControlAdvancedVideoSettings");
				HelpProvider help = w.Get<HelpProvider>("helpProvider1");
				Assert.Equal("videoinputadv.htm", help.GetHelpKeyword(w.Form));
				string[] topics = { "videotv.htm", "videoir.htm", "videochannel.htm" };
				// Tab indexes 1 to 3 map in order to the topics. Index 0, the input tab, keeps
				// "videoinputadv.htm".
				for (int i = 0; i < topics.Length; i++)
				{
					tabs.SelectedIndex = i + 1;
					Assert.Equal(topics[i], help.GetHelpKeyword(w.Form));
				}

				int iInput = (int)w.Get<uint>("m_iHAVASelectedInput");
				// This empties the box's IR settings for the selected input, so the learning tab
				// asks its question.
				w.ChangeBox(s => s.IrDevices.RemoveAll(d => d.Input == iInput));
				// No learned IR properties for the input: not chosen, back to the input tab.
				List<string> seen = new List<string>();
				// Every message box is answered No, and its text is added to seen.
				w.Answer("No", seen);
				tabs.SelectedTab = w.Get<TabPage>("tabPageIRLearning");
				Assert.Single(seen);
				Assert.Equal(w.Get<TabPage>("tabPageInput"), tabs.SelectedTab);
				Assert.Equal("videoinputadv.htm", help.GetHelpKeyword(w.Form));

				// After the refusal, the box again holds an entry for the input, carrying the
				// wizard's key mode and key time.
				IrDeviceSetting device = w.Box(s => s.IrDevices.Find(d => d.Input == iInput));
				Assert.NotNull(device);
				Assert.Equal(w.Get<short>("m_iSelectedIRKeyMode"), device.SendKeyMode);
				Assert.Equal(w.Get<short>("m_iSelectedIRKeyTime"), device.SendKeyTime);

				// Another advanced page stops the preview's upkeep.
				Assert.NotNull(w.Get<System.Threading.Thread>("m_threadMaintainAspectRatio"));
				VideoSteps.Click(w, "buttonAdvancedSettings");
				// Leaving for another advanced page clears the aspect-ratio thread field.
				Assert.Null(w.Get<System.Threading.Thread>("m_threadMaintainAspectRatio"));
			});
		}
	}

	static class ComboItems
	{
		/// <summary>
		/// Copies the items into an array so that Assert.Equal and Assert.Contains compare them as
		/// a sequence.
		/// </summary>
		internal static object[] Cast(this ComboBox.ObjectCollection items)
		{
			object[] all = new object[items.Count];
			items.CopyTo(all, 0);
			return all;
		}
	}
}
