using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BoxStandIn;
using Xunit;

namespace HAVAFullSetup.Tests
{
    // Finding the box (Welcome > Next, the Detect tab, the search and the pages it leads to).
    public class DetectTests
    {
        internal const int SEARCH_MS = 30000;

        internal static void Click(Wizard w, string strButton)
        {
            w.Call("button" + strButton + "_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void WelcomeNextFindsTheBoxAndConnectsToIt()
        {
            Wizard.Run(w =>
            {
                w.Start();
                Click(w, "Next");
                Assert.Equal("enmUpdate_CheckVersion", w.Location);
                Click(w, "Skip");
                Assert.Equal("enmCheckingHAVA", w.Location);

                // The factory box is an access point the search sees; the PC joins it.
                Assert.True(w.PumpUntil(() => w.Location == "enmConnectedToHAVA", SEARCH_MS), w.Location);
                Assert.Equal(1, w.Get<int>("m_iScanHAVASSIDs"));
                Assert.Equal(w.Box(s => s.Ap.Ssid), w.Box(s => s.Pc.ActiveSsid));
                // The licence stays locked, and without a download named the wizard goes on.
                Assert.Equal("enmHavaStatus_Locked", w.Get<object>("m_HavaStatus").ToString());
            });
        }

        [Fact]
        public void NoBoxFoundShowsTheNotFoundPageAndRetrySearchesAgain()
        {
            Wizard.Run(w =>
            {
                w.ChangeBox(s => s.PoweredOn = false);
                w.Start();
                Click(w, "Detect");
                Assert.True(w.PumpUntil(() => w.Location == "enmDevicePoweredOnEthernet", SEARCH_MS), w.Location);
                Assert.Equal(ResourceReader.GetString("str_37"), w.Title);
                Assert.True(w.Get<Button>("buttonRetry").Enabled);

                w.ChangeBox(s => s.PoweredOn = true);
                Click(w, "Retry");
                Assert.Equal("enmCheckingHAVA", w.Location);
                Assert.True(w.PumpUntil(() => w.Location == "enmConnectedToHAVA", SEARCH_MS), w.Location);
            });
        }

        // What the search found decides the page: a box set up before answers on the home network
        // (the device search) and asks for its password; a new box without Wi-Fi on the cable is
        // logged in with the factory password.
        [Theory]
        [InlineData(false, "enmNetworkLogin")]
        [InlineData(true, "enmConnectedToHAVA")]
        public void TheSearchGoesOnByWhatItFound(bool bNewBoxOnCable, string strPage)
        {
            Wizard.Run(w =>
            {
                w.ChangeBox(s =>
                {
                    if (bNewBoxOnCable)
                    {
                        s.HasWifi = false;
                        s.Ethernet.Plugged = true;
                    }
                    else
                    {
                        s.Configured = 1;
                        s.Wifi.Mode = 2;
                        s.Wifi.Ssid = "HomeNetwork";
                        s.Wifi.Security = 3;
                        s.Wifi.Key = "homekey123";
                    }
                });
                w.Start();
                Click(w, "Detect");
                Assert.True(w.PumpUntil(() => w.Location == strPage, SEARCH_MS), w.Location);
                Assert.Equal(0, w.Get<int>("m_iScanHAVASSIDs"));
            });
        }

        [Fact]
        public void TwoBoxesAreListedAndNextTakesTheChosenOne()
        {
            Wizard.Run(w =>
            {
                // A second new box: its access point is among the networks the PC sees.
                string strOwn = w.Box(s => s.Ap.Ssid);
                w.ChangeBox(s => s.NetworksAround.Add(new BoxNetwork { Ssid = strOwn + "_2" }));
                w.Start();
                Click(w, "Detect");
                Assert.True(w.PumpUntil(() => w.Location == "enmSelectHAVA", SEARCH_MS), w.Location);
                ComboBox boxes = w.Get<ComboBox>("comboBoxHAVASSIDs");
                Assert.Equal(new object[] { strOwn + "_2", strOwn }, boxes.Items.Cast<object>());

                // No box chosen: the page stays and its hint turns red.
                boxes.SelectedIndex = -1;
                Click(w, "Next");
                Assert.Equal("enmSelectHAVA", w.Location);
                Assert.Equal(Color.Red, w.Get<Label>("labelMessage2").ForeColor);

                // The second box does not answer here: the page to choose another, and Back to the list.
                boxes.SelectedIndex = 0;
                Click(w, "Next");
                Assert.True(w.PumpUntil(() => w.Location == "enmSelectAnotherHAVA", SEARCH_MS), w.Location);
                Click(w, "Back");
                Assert.Equal("enmSelectHAVA", w.Location);

                boxes.SelectedIndex = 1;
                Click(w, "Next");
                Assert.True(w.PumpUntil(() => w.Location == "enmConnectedToHAVA", SEARCH_MS), w.Location);
                Assert.Equal(strOwn, w.Box(s => s.Pc.ActiveSsid));
            });
        }
    }
}
