using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HAVAFullSetup.Tests
{
	// Remote viewing, from the admin page's Next to the last page.
	public class RemoteViewingTests
	{
		/// <summary>
		/// Runs the body with the player's settings in the test's folder and the wizard's internet
		/// check answered on this machine, as the version server stand-in answers it.
		/// </summary>
		static void Run(Action<Wizard> body)
		{
			Wizard.Run(w =>
			{
				string strData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
				Environment.SetEnvironmentVariable("XDG_DATA_HOME", w.StateFolder);
				HttpListener internet = new HttpListener();
				try
				{
					w.ChangeBox(s => { s.Ethernet.Plugged = true; s.Configured = 0x03; });
					w.Start();
					string strURL = w.Get<string>("m_strInternetURL");
					internet.Prefixes.Add(strURL.Substring(0, strURL.LastIndexOf('/') + 1));
					internet.Start();
					new Thread(() =>
					{
						try
						{
							while (true)
								internet.GetContext().Response.Close();
						}
						catch (Exception) { }
					}) { IsBackground = true }.Start();
					body(w);
				}
				finally
				{
					internet.Close();
					Environment.SetEnvironmentVariable("XDG_DATA_HOME", strData);
				}
			});
		}

		/// <summary>
		/// From the admin page, keeping the box's password, to the remote page and its Next, until
		/// the registration thread has ended.
		/// </summary>
		static void Register(Wizard w)
		{
			AdminTests.ToAdminPage(w);
			Assert.True(w.Get<CheckBox>("checkBoxAdminLuChanged").Checked);
			w.Get<Button>("buttonNext").PerformClick();
			Assert.Equal("enmRemoteviewingSetup", w.Location);
			w.Get<Button>("buttonNext").PerformClick();
			Assert.True(w.PumpUntil(() => w.Location != "enmConfigRemoteViewing"));
		}

		[Fact]
		public void FriendlyNameOnTheRemotePagesReachesTheBoxAndThePlayerSettings()
		{
			Run(w =>
			{
				Register(w);
				Assert.Equal("enmRemoteViewingConfiguredSuccessfully", w.Location);
				Assert.Equal(1, w.Box(s => s.RemoteChannelFlags));
				Assert.Equal("Living Room", w.Get<TextBox>("textBoxremoteFriendlyName").Text);

				w.Get<TextBox>("textBoxremoteFriendlyName").Text = "Den Box";
				w.Get<Button>("buttonNext").PerformClick();

				Assert.Equal(ResourceReader.GetString("str_209"), w.Title);
				Assert.Equal("Den Box", w.Box(s => s.Name));
				Assert.Contains("\tDen Box\t", File.ReadAllText(Path.Combine(w.StateFolder, "remview.txt")));
				string strPlayer = File.ReadAllText(Path.Combine(w.StateFolder, "Example Vendor/HAVA/PlayerSettings.xml"));
				Assert.Contains("<HAVABoxP2PHAVAname Value=\"Den Box\" />", strPlayer);
			});
		}

		[Theory]
		[InlineData("", "str_469")]
		[InlineData("Taken Name", "str_676")]
		public void RefusedNameKeepsTheNamePage(string strName, string strMessage)
		{
			Run(w =>
			{
				File.WriteAllText(Path.Combine(w.StateFolder, "remview.txt"), "127.0.0.1\tOTHERBOX\tOTHERKEY\tTaken Name\t\n");
				Register(w);

				w.Get<TextBox>("textBoxremoteFriendlyName").Text = strName;
				List<string> seen = new List<string>();
				w.Answer("OK", seen);
				w.Get<Button>("buttonNext").PerformClick();

				Assert.Contains(ResourceReader.GetString(strMessage), Assert.Single(seen));
				Assert.Equal("enmRemoteViewingConfiguredSuccessfully", w.Location);
				Assert.Equal("Living Room", w.Box(s => s.Name));
				Assert.False(File.Exists(Path.Combine(w.StateFolder, "Example Vendor/HAVA/PlayerSettings.xml")));
			});
		}

		[Fact]
		public void FailedRegistrationOffersSkipToALocalSetup()
		{
			Run(w =>
			{
				// The box answers on its own access point but has no way out to register.
				w.ChangeBox(s => { s.Ethernet.Plugged = false; s.Pc.ActiveSsid = s.Ap.Ssid; });
				Register(w);
				Assert.Equal("enmRegisterationFailed", w.Location);

				Button skip = w.Get<Button>("buttonSkip");
				Assert.True(skip.Enabled);
				skip.PerformClick();

				Assert.Equal("enmRemoteViewingSkipped", w.Location);
				Assert.Equal(ResourceReader.GetString("str_231"), w.Get<Label>("labelMessage").Text);
			});
		}

		[Fact]
		public void RetryOnTheNoInternetPageRegistersWithoutTheCheck()
		{
			Run(w =>
			{
				w.Set("m_strInternetURL", "http://127.0.0.1:1/internet");
				Register(w);
				Assert.Equal("enmNoInternetConnection", w.Location);

				w.Get<Button>("buttonRetry").PerformClick();
				Assert.True(w.PumpUntil(() => w.Location != "enmConfigRemoteViewing"));

				Assert.Equal("enmRemoteViewingConfiguredSuccessfully", w.Location);
			});
		}

		/// <summary>
		/// A box that needs the router's UPnP: the router check's Retry searches again, and the
		/// stand-in's answer is drawn when the message the search posts arrives.
		/// </summary>
		[Theory]
		[InlineData(true, "str_209")]
		[InlineData(false, "str_681")]
		public void RouterCheckShowsTheUPnPAnswer(bool bUpnp, string strTitle)
		{
			Run(w =>
			{
				w.ChangeBox(s => { s.HardwareVersion = 2001000; s.UpnpEnabled = bUpnp; });
				Register(w);
				w.Get<Button>("buttonNext").PerformClick();
				Assert.Equal("enmUPnPProblem", w.Location);

				w.Get<Button>("buttonRetry").PerformClick();
				Assert.True(w.PumpUntil(() => w.Title == ResourceReader.GetString(strTitle) && w.Get<Button>("buttonRetry").Enabled == !bUpnp), w.Title);
			});
		}
	}
}
