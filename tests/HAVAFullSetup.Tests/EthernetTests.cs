using System.Windows.Forms;
using Xunit;

namespace HAVAFullSetup.Tests
{
    // Setting the box up over the cable. The PC's own link is read through WMI, which fails
    // here, so the wizard always takes the cable-not-connected branch of WiredSetup and
    // WiredSetupFirstTime.
    public class EthernetTests
    {
        static void Click(Wizard w, string strButton)
        {
            DetectTests.Click(w, strButton);
        }

        /// <summary>
        /// The search finds no box and the user answers the questions up to the connection type.
        /// </summary>
        static void ToConnectionType(Wizard w, bool bFirstTime)
        {
            w.Start();
            Click(w, "Detect");
            Assert.True(w.PumpUntil(() => w.Location == "enmDevicePoweredOnEthernet", DetectTests.SEARCH_MS), w.Location);
            Click(w, "Next");
            Assert.Equal("enmIsItFirstTime", w.Location);
            w.Get<RadioButton>(bFirstTime ? "radioFirstTimeHava" : "radioHAVAConfiguredEarlier").Checked = true;
            Click(w, "Next");
        }

        [Fact]
        public void ChoosingTheCableLeadsThroughTheWiredPagesToTheBoxFoundByCable()
        {
            Wizard.Run(w =>
            {
                // A box set up before, on a Wi-Fi network out of reach, its cable not yet plugged.
                w.ChangeBox(s => { s.Configured = 1; s.Wifi.Mode = 2; s.Wifi.Ssid = "Elsewhere"; });
                ToConnectionType(w, false);
                Assert.Equal("enmHowIsHavaConnected", w.Location);
                w.Get<RadioButton>("radioConnectedEthernetCable").Checked = true;
                Click(w, "Next");
                Assert.Equal("enmEthernetConnectAndRetry1", w.Location);
                Assert.Equal(ResourceReader.GetString("str_349"), w.Title);

                // The cable goes in, but the PC's link still reads as down: the page stays.
                w.ChangeBox(s => s.Ethernet.Plugged = true);
                Click(w, "Retry");
                Assert.Equal("enmEthernetConnectAndRetry1", w.Location);

                // The Detect tab searches again and finds the box over the cable.
                Click(w, "Detect");
                Assert.True(w.PumpUntil(() => w.Location == "enmNetworkLogin", DetectTests.SEARCH_MS), w.Location);
                Assert.Equal(1, w.Get<int>("m_iFindHAVAs"));
            });
        }

        [Fact]
        public void TheBoxConnectedByCablePageRetriesUntilTheBoxAnswers()
        {
            Wizard.Run(w =>
            {
                w.Start();
                // WiredSetup's step once the PC's link is up.
                w.Call("CheckHAVAConnectedByEthernet");
                Assert.Equal("enmHavaConnectedEther", w.Location);
                Assert.Equal(ResourceReader.GetString("str_345"), w.Title);

                w.ChangeBox(s => s.Ethernet.Plugged = true);
                Click(w, "Retry");
                Assert.Equal("enmNetworkLogin", w.Location);
            });
        }

        [Fact]
        public void TheCablePageOfTheFirstWiredSetupRetriesAndNextGoesOnOverWiFi()
        {
            Wizard.Run(w =>
            {
                w.ChangeBox(s => s.PoweredOn = false);
                ToConnectionType(w, false);
                Click(w, "Next");
                Assert.Equal("enmConnectSameNetwork1", w.Location);
                Click(w, "Next");
                Assert.Equal("enmConnectEthernet", w.Location);
                Click(w, "Retry");
                Assert.Equal("enmConnectEthernet", w.Location);

                // The PC's Wi-Fi link is read through WMI too: the PC-not-connected page.
                Click(w, "Next");
                Assert.Equal("enmPCNotConnectedWirelessly", w.Location);
            });
        }

        [Fact]
        public void TheResetPageSearchesAgainOnRetry()
        {
            Wizard.Run(w =>
            {
                // A first setup with the box's network not around leads to the reset page.
                w.ChangeBox(s => s.PoweredOn = false);
                ToConnectionType(w, true);
                Assert.Equal("enmHAVAReset", w.Location);
                Click(w, "Back");
                Assert.Equal("enmIsItFirstTime", w.Location);
                Click(w, "Next");
                Assert.Equal("enmHAVAReset", w.Location);

                w.ChangeBox(s => s.PoweredOn = true);
                Click(w, "Retry");
                Assert.True(w.PumpUntil(() => w.Location == "enmConnectedToHAVA", DetectTests.SEARCH_MS), w.Location);
            });
        }
    }
}
