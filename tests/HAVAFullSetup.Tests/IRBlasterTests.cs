using System.Collections.Generic;
using System.Windows.Forms;
using BoxStandIn;
using Xunit;

namespace HAVAFullSetup.Tests
{
	// The IR blaster: the device of a video input chosen from the IR database, its test,
	// the next code, the remote-control settings, the media center remote and another input.
	public class IRBlasterTests
	{
		/// <summary>
		/// A box on the cable with the newest firmware image's version: Next through the wizard,
		/// the box's password at the login, the composite input of the video page, to the device
		/// page. The IR chip's versions are read in the handler of a message the wizard posts to
		/// itself at the connected page.
		/// </summary>
		static void ToDevicePage(Wizard w)
		{
			w.ChangeBox(s => { s.Ethernet.Plugged = true; s.Configured = 1; s.FirmwareVersion = 2010006; });
			w.Start();
			for (int i = 0; i < 12 && w.Location != "enmDeviceDetails"; i++)
			{
				if (w.Location == "enmNetworkLogin")
					w.Get<TextBox>("textBoxVideoPassword").Text = w.Box(s => s.Password);
				string strPage = w.Location;
				w.Get<Button>("buttonNext").PerformClick();
				w.PumpUntil(() => w.Location != strPage && w.Get<Button>("buttonNext").Enabled);
			}
			Assert.Equal("enmDeviceDetails", w.Location);
		}

		static IrDeviceSetting Device(Wizard w)
		{
			int iInput = (int)w.Get<uint>("m_iHAVASelectedInput");
			return w.Box(s => s.IrDevices.Find(d => d.Input == iInput));
		}

		[Fact]
		public void TestSendsTheChosenCommandOfEachCodeAndTheBoxKeepsTheDeviceAndItsChannelSettings()
		{
			Wizard.Run(w =>
			{
				ToDevicePage(w);
				w.Get<ComboBox>("comboBoxDeviceType").SelectedItem = ResourceReader.GetString("str_633");
				w.Get<ComboBox>("comboBoxBrand").SelectedItem = "Alder";
				w.Get<RadioButton>("radioButtonSelectByCode").Checked = true;
				ComboBox commands = w.Get<ComboBox>("comboBoxIRCommands");
				// Without "show all buttons": power, the digits, Enter and the channel keys.
				Assert.Equal(15, commands.Items.Count);
				commands.SelectedItem = "Channel Up";

				// C0101 comes with a code file, C0102 is built into the box; Try next code tests
				// each in turn. The box's chip learns, so each code comes also in its
				// continuous-key form (" +").
				w.Get<Button>("buttonVideoIRTest").PerformClick();
				Assert.Equal("key 13 device 2/101", w.Box(s => s.LastIrSent));
				w.Get<Button>("buttonVideoIRTestNextCode").PerformClick();
				Assert.Equal("C0101 +", w.Get<ComboBox>("comboBoxIRCode").Text);
				w.Get<Button>("buttonVideoIRTestNextCode").PerformClick();
				Assert.Equal("key 13 device 2/102", w.Box(s => s.LastIrSent));

				w.Get<Button>("buttonNext").PerformClick();
				Assert.Equal("enmRemoteControlSettings", w.Location);
				w.Get<ComboBox>("comboBoxPressMultipleDigits").SelectedItem = "4";
				w.Get<CheckBox>("checkBoxEnterForScanning").Checked = true;
				w.Get<Button>("buttonNext").PerformClick();
				Assert.Equal("enmMapMCE", w.Location);
				IrDeviceSetting device = Device(w);
				Assert.Equal("2 102 0 4 1", device.DeviceType + " " + device.DeviceId + " " + device.SendKeyMode + " " + device.Digits + " " + device.Enter);

				w.Get<CheckBox>("checkBoxMAPMCE").Checked = true;
				w.Get<Button>("buttonNext").PerformClick();
				Assert.Equal("enmConfigureAnotherInput", w.Location);
				Assert.Equal((int)w.Get<uint>("m_iHAVASelectedInput"), w.Box(s => s.TunerMap));
				w.Get<Button>("buttonBack").PerformClick();
				Assert.True(w.PumpUntil(() => w.Location == "enmVideoDisplayVideo"), w.Location);
			});
		}

		[Fact]
		public void APlainCodeAfterAContinuousKeyCodeGoesOnWithTheDurationAtZero()
		{
			Wizard.Run(w =>
			{
				ToDevicePage(w);
				w.Get<ComboBox>("comboBoxDeviceType").SelectedItem = ResourceReader.GetString("str_633");
				w.Get<ComboBox>("comboBoxBrand").SelectedItem = "Alder";
				w.Get<RadioButton>("radioButtonSelectByCode").Checked = true;
				w.Get<ComboBox>("comboBoxIRCode").SelectedItem = "C0101 +";
				w.Get<Button>("buttonNext").PerformClick();
				Assert.Equal("enmRemoteControlSettings", w.Location);
				w.Get<Button>("buttonBack").PerformClick();
				Assert.True(w.PumpUntil(() => w.Location == "enmDeviceDetails"), w.Location);

				w.Get<ComboBox>("comboBoxIRCode").SelectedItem = "C0101";
				w.Get<Button>("buttonNext").PerformClick();
				w.Get<Button>("buttonNext").PerformClick();
				Assert.Equal("enmMapMCE", w.Location);
				Assert.Equal(0, w.Get<TrackBar>("trackBarCommandDuration").Value);
				Assert.Equal(0, Device(w).SendKeyMode);
			});
		}

		[Fact]
		public void AllTypesAndAllBrandsListTheCodesOfABrandSharedByTwoTypes()
		{
			Wizard.Run(w =>
			{
				ToDevicePage(w);
				string strAll = ResourceReader.GetString("str_ALL");
				w.Get<ComboBox>("comboBoxDeviceType").SelectedItem = strAll;
				w.Get<ComboBox>("comboBoxBrand").SelectedItem = strAll;
				w.Get<RadioButton>("radioButtonSelectByCode").Checked = true;
				Assert.Contains("S0201", w.Get<ComboBox>("comboBoxIRCode").Items.Cast());
			});
		}

		[Fact]
		public void NextWithADeviceTypeButNoBrandAsksForTheBrandAndStaysOnThePage()
		{
			Wizard.Run(w =>
			{
				ToDevicePage(w);
				w.Get<ComboBox>("comboBoxDeviceType").SelectedItem = ResourceReader.GetString("str_636");
				w.Get<ComboBox>("comboBoxBrand").SelectedIndex = -1;
				List<string> seen = new List<string>();
				w.Answer("OK", seen);
				w.Get<Button>("buttonNext").PerformClick();

				Assert.Contains(ResourceReader.GetString("str_188"), seen[0]);
				Assert.Equal("enmDeviceDetails", w.Location);
			});
		}

		[Fact]
		public void OnAChipThatLearnsTheLearnedDeviceIsListedAndItsTestSendsTheLearnedPattern()
		{
			Wizard.Run(w =>
			{
				// The box has learned Channel Up (key 13) of a cable box on the learning tab.
				w.ChangeBox(s =>
				{
					int iSize;
					LearnedDevice learned = new LearnedDevice { Set = 20, Category = 2 };
					learned.Patterns.Add(new LearnedPattern { Key = 13, Pattern = SimulatedBox.CapturePattern(s, 13, out iSize) });
					learned.Patterns[0].Size = iSize;
					s.Learned.Add(learned);
				});
				ToDevicePage(w);
				string strLearned = ResourceReader.GetString("str_582");
				w.Answer("OK");
				w.Get<ComboBox>("comboBoxDeviceType").SelectedItem = strLearned;
				Assert.Equal("Channel Up", w.Get<ComboBox>("comboBoxIRCommands").Text);

				w.Get<Button>("buttonVideoIRTest").PerformClick();
				Assert.StartsWith("pattern 13: 9000 4500", w.Box(s => s.LastIrSent));
				w.Get<Button>("buttonNext").PerformClick();
				Assert.Equal("enmMapMCE", w.Location);
				Assert.Equal(0xFFu, Device(w).DeviceType);
			});
		}
	}
}
