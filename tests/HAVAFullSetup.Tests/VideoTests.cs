using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BoxStandIn;
using Xunit;

namespace HAVAFullSetup.Tests
{
	/// <summary>
	/// The way to the video tab, as a user goes it on a box set up before. The video pages need a
	/// box this PC reaches: the factory box is only its own access point, which this PC is not
	/// on, so the box is set up (configured) and on the cable.
	/// </summary>
	internal static class VideoSteps
	{
		internal const int SEARCH_MS = 30000;

		internal static void Start(Wizard w, Action<BoxState> change = null)
		{
			w.ChangeBox(s =>
			{
				s.Configured = 1;
				s.Ethernet.Plugged = true;
				if (change != null)
					change(s);
			});
			w.Start();
		}

		internal static void Click(Wizard w, string strButton)
		{
			w.Get<Button>(strButton).PerformClick();
		}

		/// <summary>Welcome, Next; Skip the software check; the search finds the box.</summary>
		internal static void ToPasswordPage(Wizard w)
		{
			Click(w, "buttonNext");
			Assert.True(w.PumpUntil(() => w.Location == "enmUpdate_CheckVersion"), w.Location);
			Click(w, "buttonSkip");
			Assert.True(w.PumpUntil(() => w.Location == "enmSelectHAVA" || w.Location == "enmNetworkLogin", SEARCH_MS), w.Location);
			if (w.Location == "enmSelectHAVA")
				Click(w, "buttonNext");
			Assert.Equal("enmNetworkLogin", w.Location);
		}

		/// <summary>The box's password, Next on the connected page, Skip the firmware page.</summary>
		internal static void ToVideoPage(Wizard w)
		{
			ToPasswordPage(w);
			w.Get<TextBox>("textBoxVideoPassword").Text = "admin";
			Click(w, "buttonNext");
			Assert.Equal("enmConnectedToHAVA", w.Location);
			Click(w, "buttonNext");
			Assert.True(w.PumpUntil(() => w.Location == "enmNetworkLocalIMage", SEARCH_MS), w.Location);
			Click(w, "buttonSkip");
			Assert.True(w.PumpUntil(() => w.Location == "enmVideoDisplayVideo", SEARCH_MS), w.Location);
		}

		internal static MnsmtdRecdr.CMonsnRecorderClass Recorder(Wizard w)
		{
			return w.Get<MnsmtdRecdr.CMonsnRecorderClass>("m_Recorder");
		}
	}

	// The video tab: input choice, preview, the video standard and the settings file.
	public class VideoTests
	{
		static readonly string s_strSettings = Path.Combine(Wizard.StartFolder, "WizardSettings.dat");

		[Fact]
		public void VideoPageListsTheBoxInputsAndTheChosenInputReachesTheBox()
		{
			File.Delete(s_strSettings);
			try
			{
				string strStandard = null;
				int iVolume = -2;
				Wizard.Run(w =>
				{
					// A box of the second hardware series: the connected page starts the UPnP
					// search, which reports the box's recordings.
					VideoSteps.Start(w, s => s.HardwareVersion = 2002003);
					VideoSteps.Recorder(w).SetVolumeLevel(60);
					VideoSteps.ToVideoPage(w);

					Assert.Equal(ResourceReader.GetString("str_189"), w.Title);
					// No volume is stored yet: the page keeps the recorder's own.
					Assert.Equal(60, w.Get<int>("m_iAudioVolume"));
					Assert.False(w.Get<CheckBox>("checkBoxMuteAudio").Checked);
					RadioButton composite = w.Get<RadioButton>("radioButtonComposite");
					RadioButton svideo = w.Get<RadioButton>("radioButtonSVideo");
					Assert.True(composite.Checked, "the box's input");
					Assert.Equal(new[] { "Composite", "S-Video", "Component" },
						new[] { composite.Text, svideo.Text, w.Get<RadioButton>("radioButtonComponent").Text });
					Assert.NotEqual(MnsmtdRecdr.RECMMSTATE.RECMM_NULL, VideoSteps.Recorder(w).State);
					Assert.True(w.Get<Control>("pictureBoxPreview").Visible);
					Assert.Equal("NTSC_M", w.Get<string>("m_strHAVAVideoStandard"));

					// Nothing is plugged into S-Video: the recorder says so after the switch.
					svideo.PerformClick();
					Assert.Equal(1, w.Box(s => s.CurrentInput));
					Assert.False(w.Get<bool>("m_bVideoPesent"));
					composite.PerformClick();
					Assert.Equal(0, w.Box(s => s.CurrentInput));
					Assert.True(w.Get<bool>("m_bVideoPesent"));

					// A recording that starts on the box locks the inputs and its end frees them;
					// both changes are made on the form's own thread.
					List<System.Threading.Thread> changedOn = new List<System.Threading.Thread>();
					svideo.EnabledChanged += (s, e) => changedOn.Add(System.Threading.Thread.CurrentThread);
					w.ChangeBox(s => s.Recording = true);
					Assert.True(w.PumpUntil(() => !svideo.Enabled && w.Get<Control>("lblRecordingInProgress").Visible), "the inputs lock");
					w.ChangeBox(s => s.Recording = false);
					Assert.True(w.PumpUntil(() => svideo.Enabled && w.Get<Control>("pictureBoxPreview").Visible), "the inputs are free");
					Assert.Equal(new[] { System.Threading.Thread.CurrentThread, System.Threading.Thread.CurrentThread }, changedOn);

					// Next: the picture and sound page, whose sliders reach the recorder; Back and Next.
					VideoSteps.Click(w, "buttonNext");
					Assert.Equal("enmAVSettings", w.Location);
					TrackBar brightness = w.Get<TrackBar>("trackBarBrightness");
					Assert.True(brightness.Visible && brightness.Enabled);
					brightness.Value = 200;
					w.Call("trackBarBrightness_Scroll", brightness, EventArgs.Empty);
					Assert.Equal(10000 / 255 * 200, VideoSteps.Recorder(w).VideoBrightness);
					VideoSteps.Click(w, "buttonBack");
					Assert.True(w.PumpUntil(() => w.Location == "enmVideoDisplayVideo", VideoSteps.SEARCH_MS), w.Location);
					VideoSteps.Click(w, "buttonNext");
					VideoSteps.Click(w, "buttonNext");
					Assert.Equal("enmDeviceDetails", w.Location);
					Assert.Equal("Composite", w.Get<string>("m_strHAVACurrentConnection"));

					strStandard = w.Get<string>("m_strHAVAVideoStandard");
					iVolume = w.Get<int>("m_iAudioVolume");
					w.Answer("Yes");
					VideoSteps.Click(w, "buttonExit");
					w.Pump(200);
					Assert.True(w.Form.IsDisposed);
				});
				Wizard.Run(w =>
				{
					w.Start();
					Assert.Equal(strStandard, w.Get<string>("m_strHAVAVideoStandard"));
					Assert.Equal(iVolume, w.Get<int>("m_iAudioVolume"));
				});
			}
			finally
			{
				File.Delete(s_strSettings);
			}
		}

		[Fact]
		public void WrongBoxPasswordIsRefusedAndTheRightOneLeadsOn()
		{
			Wizard.Run(w =>
			{
				VideoSteps.Start(w);
				VideoSteps.ToPasswordPage(w);
				TextBox password = w.Get<TextBox>("textBoxVideoPassword");

				password.Text = "wrong";
				List<string> seen = new List<string>();
				w.Answer("OK", seen);
				VideoSteps.Click(w, "buttonNext");
				Assert.Single(seen);
				Assert.Contains(ResourceReader.GetString("str_103"), seen[0]);
				Assert.Equal("enmNetworkLogin", w.Location);
				Assert.Equal("", password.Text);
				Assert.NotEqual("wrong", w.Get<string>("m_HAVAPassword"));

				password.Text = "admin";
				VideoSteps.Click(w, "buttonNext");
				Assert.Equal("enmConnectedToHAVA", w.Location);
			});
		}
	}
}
