using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HAVAFullSetup.Utils;
using Xunit;

namespace HAVAFullSetup.Tests
{
	// The advanced mode's info tab, its network settings page and the box's
	// clock, entered as a user does: through the wizard's pages to the box's password, then
	// Advanced.
	public class AdvancedModeTests
	{
		/// <summary>
		/// A box configured over the cable (DHCP, so it answers at 127.0.0.1/8): Next through the
		/// wizard, the box's password on the login page, then Advanced, which opens the info tab.
		/// </summary>
		internal static void EnterAdvanced(Wizard w)
		{
			w.ChangeBox(s => { s.Ethernet.Plugged = true; s.Configured = 1; });
			w.Start();
			for (int i = 0; i < 8 && !w.Get<Button>("buttonAdvanced").Enabled; i++)
			{
				if (w.Location == "enmNetworkLogin")
					w.Get<TextBox>("textBoxVideoPassword").Text = w.Box(s => s.Password);
				w.Get<Button>("buttonNext").PerformClick();
				w.PumpUntil(() => w.Get<Button>("buttonNext").Enabled);
			}
			w.Get<Button>("buttonAdvanced").PerformClick();
			Assert.True(w.PumpUntil(() => w.Location == "enmAdvancedInfoTab"), w.Location);
		}

		static string Row(Wizard w, string strList, string strLabel)
		{
			foreach (ListViewItem item in w.Get<ListView>(strList).Items)
				if (item.Text == ResourceReader.GetString(strLabel))
					return item.SubItems[1].Text;
			return null;
		}

		/// <summary>
		/// Clicks Apply and answers the boxes it opens with the given buttons, in turn; gives their
		/// texts.
		/// </summary>
		static List<string> Apply(Wizard w, params string[] answers)
		{
			List<string> seen = new List<string>();
			foreach (string strAnswer in answers)
				w.Answer(strAnswer, seen);
			w.Get<Button>("buttonApply").PerformClick();
			return seen;
		}

		static void ManualAddress(Wizard w, string strAddress, string strMask, string strGateway)
		{
			w.Get<RadioButton>("radioButtonAdvancedVideoIPManual").Checked = true;
			w.Get<Control>("ipAddressControlAdvancedVideoIPAddress").Text = strAddress;
			w.Get<Control>("ipAddressControlAdvancedVideoSubnetMask").Text = strMask;
			w.Get<Control>("ipAddressControlAdvancedVideoGateway").Text = strGateway;
		}

		static void OpenNetworkPage(Wizard w)
		{
			w.Get<Button>("buttonAdvancedSetup").PerformClick();
			Assert.True(w.PumpUntil(() => w.Location == "enmAdvancedSetup"), w.Location);
		}

		[Fact]
		public void InfoTabShowsTheBoxAddressMaskMacAndUsbDisk()
		{
			Wizard.Run(w =>
			{
				EnterAdvanced(w);

				// The General list, the IR chip's name in it and the Wi-Fi tab come from the
				// messages the wizard posts to itself.
				Assert.Equal(w.Box(s => s.Name), Row(w, "listViewGeneral", "str_495"));
				Assert.Equal(ResourceReader.GetString("str_686"), Row(w, "listViewGeneral", "str_499"));
				Assert.Contains(w.Get<TabPage>("tabPageNetwork"), w.Get<TabControl>("tabControlInfo").TabPages.Cast<TabPage>());
				Assert.Equal("DHCP", Row(w, "listViewLan", "str_524"));
				Assert.Equal("127.0.0.1", Row(w, "listViewLan", "str_525"));
				Assert.Equal("255.0.0.0", Row(w, "listViewLan", "str_526"));
				Assert.Equal(w.Box(s => s.EthernetMac), Row(w, "listViewLan", "str_528"));
				// Refresh reloads the tab on show, with what the box holds now.
				w.ChangeBox(s => s.EthernetMac = "02:1A:2B:3C:4D:99");
				w.Get<TabControl>("tabControlInfo").SelectedTab = w.Get<TabPage>("tabPageLAN");
				w.Get<Button>("buttonRefresh").PerformClick();
				Assert.Equal("02:1A:2B:3C:4D:99", Row(w, "listViewLan", "str_528"));
				ListViewItem usb = w.Get<ListView>("listViewAdvancedUSB").Items[0];
				Assert.Contains("Flash Disk", usb.SubItems[1].Text);
				Assert.Contains("Composite", Row(w, "listViewAudioVideo", "str_508"));
			});
		}

		[Fact]
		public void ClockIsSyncedFromAnAddedTimeServerThenSetToACustomTime()
		{
			Wizard.Run(w =>
			{
				EnterAdvanced(w);
				w.Get<TabControl>("tabControlInfo").SelectedTab = w.Get<TabPage>("tabPageDateTimeInfo");

				// The list holds this machine's zones (the installer stand-in wrote them); the box has
				// no zone yet, so times are shown in UTC.
				ComboBox zones = w.Get<ComboBox>("comboTimeZones");
				Assert.Equal(TimeZoneInfo.GetSystemTimeZones().Count, zones.Items.Count);
				Assert.Equal(w.Box(s => s.TimeServers.Count), w.Get<ComboBox>("comboTimeServers").Items.Count);
				Assert.Equal(ResourceReader.GetString("str_649"), w.Get<Label>("labelCurrentTime").Text);
				w.Get<TextBox>("textUserTimeServer").Text = "time.example.org";
				w.Get<Button>("buttonAddTimeServer").PerformClick();
				Assert.Equal("time.example.org", w.Box(s => s.TimeServers[0]));
				Assert.Equal("time.example.org", w.Get<ComboBox>("comboTimeServers").Items[0]);
				w.Get<Button>("buttonUpdateDateTime").PerformClick();
				Assert.Contains("'time.example.org'", w.Get<Label>("labelLastSyncTime").Text);

				DateTime custom = new DateTime(2030, 5, 6, 7, 8, 0);
				w.Get<RadioButton>("radioSetTimeTo").Checked = true;
				w.Get<DateTimePicker>("datetimeCustom").Value = custom;
				w.Get<Button>("buttonUpdateDateTime").PerformClick();

				long lBoxTime = w.Box(s => (long)BoxStandIn.SimulatedBox.UnixNow() + s.ClockOffsetSeconds);
				Assert.InRange(lBoxTime - (long)TimeZoneUtils.ToLinuxTime(custom.ToUniversalTime()), -5, 5);
				Assert.Contains("2030", w.Get<Label>("labelCurrentTime").Text);
				Assert.Contains("(UTC)", w.Get<Label>("labelCurrentTime").Text);

				// Two zones of the list, the first and the first in daylight time at the box's time:
				// the box gets each one's ID and the page shows the box's time in it.
				Func<DateTime> box = () => TimeZoneUtils.FromLinuxTime((ulong)w.Box(s => (long)BoxStandIn.SimulatedBox.UnixNow() + s.ClockOffsetSeconds));
				Func<int, TimeZoneInfo> host = i => TimeZoneInfo.FindSystemTimeZoneById(((string)zones.Items[i]).Substring(((string)zones.Items[i]).IndexOf(") ") + 2));
				DateTime now = box();
				int iDaylight = Enumerable.Range(0, zones.Items.Count).First(i => host(i).IsDaylightSavingTime(TimeZoneInfo.ConvertTimeFromUtc(now, host(i))));
				foreach (int iZone in new[] { 0, iDaylight })
				{
					TimeZoneInfo zone = host(iZone);
					Func<DateTime, string> shown = t => TimeZoneInfo.ConvertTimeFromUtc(t, zone).ToLongDateString() + ", "
						+ TimeZoneInfo.ConvertTimeFromUtc(t, zone).ToShortTimeString() + " (" + zone.Id + ")";
					string strBefore = shown(box());
					zones.SelectedIndex = iZone;
					string strShown = w.Get<Label>("labelCurrentTime").Text;
					Assert.True(strShown.EndsWith(strBefore) || strShown.EndsWith(shown(box())), strShown);
					Assert.Equal(((TimeZoneUtils.TIME_ZONE_INFO)TimeZoneUtils.g_tziClientTimeZones[iZone]).Id, w.Box(s => s.TimeZoneId));
				}
			});
		}

		// A box without Wi-Fi: the page sets its cable link.
		[Fact]
		public void ApplyWithAManualAddressReachesTheBox()
		{
			Wizard.Run(w =>
			{
				w.ChangeBox(s => s.HasWifi = false);
				EnterAdvanced(w);
				OpenNetworkPage(w);

				ManualAddress(w, "192.168.1.50", "255.255.255.0", "192.168.1.1");
				w.Get<Control>("ipAddressControlAdvancedVideoDNSServer").Text = "192.168.1.2";
				List<string> seen = Apply(w, "Yes", "OK");

				Assert.Contains(ResourceReader.GetString("str_460"), seen[1]);
				Assert.Equal("False 192.168.1.50 255.255.255.0 192.168.1.1 False 192.168.1.2", w.Box(s =>
					s.Ethernet.Dhcp + " " + s.Ethernet.Ip + " " + s.Ethernet.Mask + " " + s.Ethernet.Gateway + " " + s.Ethernet.AutoDns + " " + s.Ethernet.Dns1));
			});
		}

		// A box with Wi-Fi is in wireless mode and the page has its Wi-Fi tab; one without has not.
		[Theory]
		[InlineData(true, "short12", "192.168.1.50")]
		[InlineData(false, "", "")]
		public void ApplyRefusesAShortWpaKeyOrABlankAddressAndSendsNothing(bool bWireless, string strKey, string strAddress)
		{
			Wizard.Run(w =>
			{
				w.ChangeBox(s => s.HasWifi = bWireless);
				EnterAdvanced(w);
				OpenNetworkPage(w);
				string strBefore = w.Box(s => s.Wifi.Mode + s.Wifi.Ssid + s.Ethernet.Dhcp);

				if (bWireless)
				{
					Assert.Equal("HomeNetwork", w.Get<ComboBox>("comboBoxAdvancedVideoSSIDList").Text);
					Assert.True(w.Get<RadioButton>("radioButtonAdvancedWPA").Checked);
					w.Get<TextBox>("textBoxAdvancedVideoKey").Text = strKey;
					w.Get<TextBox>("textBoxAdvancedVideoConfirmKey").Text = strKey;
				}
				ManualAddress(w, strAddress, "255.255.255.0", "192.168.1.1");
				List<string> seen = Apply(w, "OK");

				Assert.Contains(bWireless ? w.Get<string>("m_strInvalidWPAKeyMessage") : ResourceReader.GetString("str_450"), seen[0]);
				Assert.Equal("", w.Get<TextBox>("textBoxAdvancedVideoKey").Text);
				Assert.Equal(strBefore, w.Box(s => s.Wifi.Mode + s.Wifi.Ssid + s.Ethernet.Dhcp));
			});
		}

		// Switching to access-point mode fills the channel list for band G; the page keeps the
		// scanned network's WPA choice, so a key is typed, and the box gets an open access point
		// with the name and channel chosen.
		[Fact]
		public void AccessPointModeSendsItsNameAndChannel()
		{
			Wizard.Run(w =>
			{
				EnterAdvanced(w);
				OpenNetworkPage(w);

				w.Get<RadioButton>("radioButtonAdvancedHAVAAsAccesspoint").Checked = true;
				w.Get<TextBox>("textBoxHAVAAccessP").Text = "MyBoxAP";
				w.Get<ComboBox>("comboBoxAdvancedChannel").SelectedItem = "11";
				w.Get<TextBox>("textBoxAdvancedVideoKey").Text = "apkey1234";
				w.Get<TextBox>("textBoxAdvancedVideoConfirmKey").Text = "apkey1234";
				List<string> seen = Apply(w, "Yes", "OK");

				Assert.Contains(ResourceReader.GetString("str_457"), seen[1]);
				Assert.Equal("3 MyBoxAP 11 0", w.Box(s => s.Wifi.Mode + " " + s.Ap.Ssid + " " + s.Ap.Channel + " " + s.Ap.Security));
			});
		}

		// Enter on the confirm box of the Settings page runs Apply (PreFilterMessage); Apply there
		// changes the box's password only when both boxes match.
		[Fact]
		public void SettingsApplyChangesThePasswordOnlyWhenBothBoxesMatch()
		{
			Wizard.Run(w =>
			{
				EnterAdvanced(w);
				w.Get<Button>("buttonAdvancedSettings").PerformClick();
				Assert.Equal("enmAdvancedDeviceTab", w.Location);

				w.Get<TextBox>("textBoxAdvAdminPassword").Text = "secret1";
				w.Get<TextBox>("textBoxAdvCnfrmAdminPassword").Text = "secret2";
				Apply(w, "OK");
				Assert.Equal("admin", w.Box(s => s.Password));

				w.Get<TextBox>("textBoxAdvAdminPassword").Text = "secret1";
				w.Get<TextBox>("textBoxAdvCnfrmAdminPassword").Text = "secret1";
				Apply(w);
				Assert.Equal("secret1", w.Box(s => s.Password));
				Assert.Equal(ResourceReader.GetString("str_538"), w.Get<Label>("labelHelpText").Text);
			});
		}
	}
}
