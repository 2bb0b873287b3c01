/*
 * Drives the setup wizard against a simulated box through its home Wi-Fi pages: joining an
 * existing network as a client, refusing keys of the wrong length, and making the box an access
 * point. Each test runs inside Wizard.Run. It moves between pages by clicking buttons or by
 * calling wizard methods by name, and sets the reply for a message box before the click that may
 * raise one. It reads or changes the box's state with Box and ChangeBox, and waits for slow steps
 * with PumpUntil and a limit of 60000.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HAVAFullSetup.Tests
{
	// The box onto the home Wi-Fi.
	public class HomeWifiTests
	{
		/// <summary>
		/// Clicks the named button, then lets the wizard's message loop run through Pump so that
		/// work queued by the click is done before the caller checks the page.
		/// </summary>
		static void Click(Wizard w, string strButton)
		{
			w.Get<Button>(strButton).PerformClick();
			w.Pump(300);
		}

		[Fact]
		public void BoxJoinsTheHomeWpaNetworkAndTheWizardGoesOnToVideo()
		{
			Wizard.Run(w =>
			{
				// Welcome, the update tab skipped, then the search finds the factory box on its
				// own network and connects.
				w.Start();
				Click(w, "buttonNext");
				Click(w, "buttonSkip");
				// Passing w.Location as the failure message means a timeout reports the page the
				// wizard stopped on.
				Assert.True(w.PumpUntil(() => w.Location == "enmConnectedToHAVA", 60000), w.Location);

				// The connected page's firmware check ends in Network_IsHavaConfigured.
				w.Call("Network_IsHavaConfigured");
				// The SSID list must hold the scanned networks in exactly this order.
				Assert.Equal("enmEnterWiFiNetworkSettings", w.Location);
				ComboBox comboSSID = w.Get<ComboBox>("comboBoxSSID23");
				Assert.Equal(new[] { "HomeNetwork", "CafeOpen", "NeighbourWEP" }, comboSSID.Items.Cast<string>());

				comboSSID.SelectedItem = "HomeNetwork";
				// Choosing HomeNetwork must turn on the WPA radio button by itself; the test never
				// sets the security.
				Assert.True(w.Get<RadioButton>("radioButtonWIFISettings23WPA").Checked);
				w.Get<TextBox>("textBoxKey23").Text = "homekey123";
				w.Get<TextBox>("textBoxConfirmKey23").Text = "homekey123";
				// The OK reply is set in advance; the key and its confirmation match and are 10
				// characters long.
				w.Answer("OK");
				Click(w, "buttonNext");

				// The box leaves its own network for the home one, and the computer is asked to
				// follow it.
				Assert.True(w.PumpUntil(() => w.Location == "enmConnectManually", 60000), w.Location);
				// These are the values the box holds after the settings were sent, compared as raw
				// numbers.
				Assert.Equal(2, w.Box(s => s.Wifi.Mode));
				Assert.Equal("HomeNetwork", w.Box(s => s.Wifi.Ssid));
				Assert.Equal(3, w.Box(s => s.Wifi.Security));
				Assert.Equal("homekey123", w.Box(s => s.Wifi.Key));
				Assert.True(w.Box(s => s.Wifi.Dhcp && s.Wifi.AutoDns));
				Assert.Equal(3, w.Box(s => s.Wifi.Band));
				Assert.Equal(0, w.Box(s => s.Wifi.Channel));

				// The computer is moved to HomeNetwork on the simulated box, so the wizard can
				// find it again after Next.
				w.ChangeBox(s => s.Pc.ActiveSsid = "HomeNetwork");
				Click(w, "buttonNext");
				Assert.True(w.PumpUntil(() => w.Get<object>("m_CurrentTab").ToString() == "enmTabVideo", 60000), w.Location);
			});
		}

		/// <summary>
		/// Two cases of a key whose length the network refuses: 4 characters for NeighbourWEP and 7
		/// for HomeNetwork, each with its own message field.
		/// </summary>
		[Theory]
		[InlineData("NeighbourWEP", "abcd", "m_strInvalidKeyMessage")]
		[InlineData("HomeNetwork", "short12", "m_strInvalidWPAKeyMessage")]
		public void KeyOfTheWrongLengthIsRefusedAndNothingIsSent(string strSSID, string strKey, string strMessage)
		{
			Wizard.Run(w =>
			{
				w.Start();
				// Calling the scan and entry methods directly skips the search and lands on the
				// settings page.
				w.Call("ScanHAVASSIDs");
				w.Call("Network_EnterWiFiSettings");
				w.Get<ComboBox>("comboBoxSSID23").SelectedItem = strSSID;
				w.Get<TextBox>("textBoxKey23").Text = strKey;
				w.Get<TextBox>("textBoxConfirmKey23").Text = strKey;
				List<string> seen = new List<string>();
				w.Answer("OK", seen);
				Click(w, "buttonNext");

				// Exactly one message is shown, and it holds the wizard's own text. The page
				// stays, the key box is emptied, and Mode is still 3 rather than the 2 a
				// successful join sets, so nothing reached the box.
				Assert.Contains(w.Get<string>(strMessage), Assert.Single(seen));
				Assert.Equal("enmEnterWiFiNetworkSettings", w.Location);
				Assert.Equal("", w.Get<TextBox>("textBoxKey23").Text);
				Assert.Equal(3, w.Box(s => s.Wifi.Mode));
			});
		}

		[Fact]
		public void BoxBecomesAnAccessPointWithItsOwnNameKeyAndChannel()
		{
			Wizard.Run(w =>
			{
				// The computer is on the box's network, where the search leaves it.
				w.Start();
				// This is where the search leaves the computer, so the access point pages start
				// from there.
				w.ChangeBox(s => s.Pc.ActiveSsid = "BOX_SETUP");
				w.Call("Network_UseAsAP");
				w.Get<RadioButton>("radioMakeHavaAccessPoint").Checked = true;
				Click(w, "buttonNext");
				Assert.Equal("enmIsConnectedToRouter", w.Location);
				Click(w, "buttonNext");
				Assert.Equal("enmEnterWiFiSettings", w.Location);

				w.Get<TextBox>("textBoxAccessPointSSID").Text = "MyBox";
				w.Get<RadioButton>("radioButtonWEP").Checked = true;
				w.Get<TextBox>("textBoxKey").Text = "12345";
				// The confirmation differs from the key in its last digit, so Next must refuse,
				// and the box keeps its SSID BOX_SETUP.
				w.Get<TextBox>("textBoxConfirmKey").Text = "12346";
				w.Answer("OK");
				Click(w, "buttonNext");
				Assert.Equal("enmEnterWiFiSettings", w.Location);
				Assert.Equal("BOX_SETUP", w.Box(s => s.Ap.Ssid));

				w.Get<TextBox>("textBoxKey").Text = "12345";
				w.Get<TextBox>("textBoxConfirmKey").Text = "12345";
				w.Get<ComboBox>("comboBoxWIFISettingsChannel").SelectedItem = "11";
				Click(w, "buttonNext");
				Assert.True(w.PumpUntil(() => w.Get<object>("m_CurrentTab").ToString() == "enmTabVideo", 60000), w.Location);
				// On success the box holds the new name, WEP security, key and channel 11, and the
				// computer has followed to MyBox.
				Assert.Equal("MyBox", w.Box(s => s.Ap.Ssid));
				Assert.Equal(1, w.Box(s => s.Ap.Security));
				Assert.Equal("12345", w.Box(s => s.Ap.Key));
				Assert.Equal(11, w.Box(s => s.Ap.Channel));
				Assert.Equal("MyBox", w.Box(s => s.Pc.ActiveSsid));
			});
		}
	}
}
