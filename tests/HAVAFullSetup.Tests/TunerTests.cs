/*
 * Drives the wizard to the video tab of a box on input 3, where the tuner is chosen, then tests a
 * full scan, a stopped scan and a fixed channel on the connections page, checking each against the
 * box state read through w.Box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HAVAFullSetup.Tests
{
	// The tuner: channel scan, channel list and switching, fixed channel.
	public class TunerTests
	{
		/// <summary>
		/// The video page of a box whose input is its tuner (the tuner button is checked), then Next
		/// past the picture and sound page.
		/// </summary>
		static void ToConnectionsPage(Wizard w)
		{
			// Input 3 is the box setting under which the video page checks the tuner button, as
			// asserted below.
			VideoSteps.Start(w, s => s.CurrentInput = 3);
			VideoSteps.ToVideoPage(w);
			Assert.True(w.Get<RadioButton>("radioButtonInternalTuner").Checked);
			VideoSteps.Click(w, "buttonNext");
			Assert.Equal("enmAVSettings", w.Location);
			VideoSteps.Click(w, "buttonNext");
			Assert.Equal("enmVideoConnection", w.Location);
		}

		internal static void ToScanPage(Wizard w)
		{
			ToConnectionsPage(w);
			Assert.True(w.Get<RadioButton>("radioButtonCNCTnInternalTuner").Checked);
			VideoSteps.Click(w, "buttonNext");
			Assert.Equal("enmVideoScanChannels", w.Location);
		}

		static List<string> Channels(Wizard w)
		{
			// Items become strings so the list compares directly with the box's channels turned
			// into strings the same way.
			return w.Get<ComboBox>("comboBoxChannelList").Items.Cast<object>().Select(o => o.ToString()).ToList();
		}

		[Fact]
		public void ScanFromTheScanPageFillsTheChannelListAndAChosenChannelIsTuned()
		{
			Wizard.Run(w =>
			{
				ToScanPage(w);
				Assert.Equal("United States", w.Get<ComboBox>("comboBoxVideoLocation").Text);
				Assert.Equal("NTSC_M", w.Get<ComboBox>("comboBoxTVStandard").Text);
				Assert.True(w.Get<RadioButton>("radioButtonAntenna").Checked);
				Assert.Empty(Channels(w));

				VideoSteps.Click(w, "buttonChannelScan");
				// While the scan runs, the flag is set and Next is disabled; the flag clearing
				// tells the test that the scan ended.
				Assert.True(w.Get<bool>("m_ScanStarted"));
				Assert.False(w.Get<Button>("buttonNext").Enabled);
				Assert.True(w.PumpUntil(() => !w.Get<bool>("m_ScanStarted")));

				List<string> stations = w.Box(s => s.StationsAir).Select(c => c.ToString()).ToList();
				Assert.Equal(stations, Channels(w));
				// The scan is also saved on the box under the entry for country 1 and not cable,
				// with the same channels in the same order.
				Assert.Equal(stations, w.Box(s => s.Scans.Single(x => x.Country == 1 && !x.Cable).Channels).Select(c => c.ToString()).ToList());
				Assert.True(w.Get<Button>("buttonNext").Enabled);

				w.Get<ComboBox>("comboBoxChannelList").SelectedItem = "7";
				Assert.Equal(7, w.Box(s => s.TunerChannel));
			});
		}

		[Fact]
		public void StoppedScanKeepsTheChannelsFoundBeforeTheStop()
		{
			Wizard.Run(w =>
			{
				ToScanPage(w);
				ProgressBar progress = w.Get<ProgressBar>("progressBarScanChannels");
				VideoSteps.Click(w, "buttonChannelScan");
				// Stopped once the scan is past channel 13 (211.25 MHz).
				Assert.True(w.PumpUntil(() => progress.Value > 211250));
				// A second click on the scan button stops the scan; the flag clears at once, but
				// the scan thread is waited for separately before the list is read.
				VideoSteps.Click(w, "buttonChannelScan");
				Assert.False(w.Get<bool>("m_ScanStarted"));
				Assert.True(w.PumpUntil(() => !w.Get<Thread>("m_thdScanChannels").IsAlive));
				w.Pump(100);

				List<string> stations = w.Box(s => s.StationsAir).Select(c => c.ToString()).ToList();
				List<string> found = Channels(w);
				Assert.Contains("13", found);
				Assert.True(found.Count < stations.Count, string.Join(",", found));
				// The found channels must be a leading part of the air stations: 13 is kept,
				// nothing after the stop appears, and scan order is kept.
				Assert.Equal(stations.Take(found.Count), found);
				Assert.True(w.Get<ComboBox>("comboBoxChannelList").Enabled);
			});
		}

		[Fact]
		public void FixedChannelOfAnExternalDeviceReachesTheBox()
		{
			Wizard.Run(w =>
			{
				ToConnectionsPage(w);
				ComboBox channel = w.Get<ComboBox>("comboBoxConnectionsChannel");
				Assert.Equal(0, channel.SelectedIndex);

				// 'Scanning' is still chosen: no channel to tune yet.
				w.Get<RadioButton>("radioButtonExternal").Checked = true;
				Assert.True(channel.Enabled);
				channel.SelectedItem = "5";
				Assert.Equal(5, w.Box(s => s.TunerChannel));

				VideoSteps.Click(w, "buttonNext");
				Assert.Equal("enmDeviceDetails", w.Location);
				// After Next, the box keeps the chosen channel 5 as its fixed channel, with
				// TunerMap 0.
				Assert.Equal(0, w.Box(s => s.TunerMap));
				Assert.Equal(5, w.Box(s => s.FixedChannel));
			});
		}
	}
}
