using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HAVAFullSetup.Tests
{
	// The software update check of the Update tab, against the version server stand-in.
	public class SoftwareUpdateTests
	{
		// The wizard's web links start the browser by name; the browser stand-in (stubs/IExplore),
		// which the build copies into this folder, is found on PATH.
		static SoftwareUpdateTests()
		{
			Environment.SetEnvironmentVariable("PATH", Wizard.StartFolder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
		}

		/// <summary>
		/// The version server stand-in (stubs/VersionServer) as a child process on a free port of
		/// this machine, answering from a versions file of its own; VERSION_SERVER_PORT tells the
		/// installer stand-in, which the Wizard fixture runs, to point UpdateURL and InternetURL at it.
		/// </summary>
		internal sealed class VersionServer : IDisposable
		{
			readonly Process m_process;
			readonly string m_strFolder;
			readonly string m_strOldPort;
			public readonly string Url;

			/// <summary>The newest setup version the server offers.</summary>
			public VersionServer(string strNewest)
			{
				m_strFolder = Path.Combine(Path.GetTempPath(), "version-server-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(m_strFolder);
				Offer(strNewest);
				File.WriteAllText(Path.Combine(m_strFolder, "NewSetup.exe"), "new setup");
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int iPort = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				Url = "http://127.0.0.1:" + iPort;
				string strServer = Path.Combine(Wizard.StartFolder, "VersionServer.exe");
				ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + strServer + "\" " + iPort + " \"" + Path.Combine(m_strFolder, "versions.txt") + "\"");
				start.UseShellExecute = false;
				start.RedirectStandardOutput = true;
				m_process = Process.Start(start);
				// The server writes its first line once it listens.
				m_process.StandardOutput.ReadLine();
				m_process.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
				m_strOldPort = Environment.GetEnvironmentVariable("VERSION_SERVER_PORT");
				Environment.SetEnvironmentVariable("VERSION_SERVER_PORT", iPort.ToString());
			}

			/// <summary>Changes the newest version; the server reads its file for every request.</summary>
			public void Offer(string strNewest)
			{
				File.WriteAllText(Path.Combine(m_strFolder, "versions.txt"), "product=1\nfile=NewSetup.exe\ndefault=" + strNewest + "\n");
			}

			public void Stop()
			{
				if (!m_process.HasExited)
				{
					m_process.Kill();
					m_process.WaitForExit();
				}
			}

			public void Dispose()
			{
				Stop();
				Environment.SetEnvironmentVariable("VERSION_SERVER_PORT", m_strOldPort);
				try { Directory.Delete(m_strFolder, true); } catch (IOException) { }
			}
		}

		/// <summary>The version the installer stand-in registers: the wizard's own.</summary>
		internal static readonly string Installed = typeof(Form1).Assembly.GetName().Version.ToString();

		/// <summary>
		/// Welcome, Next to the Update tab's check page, Next to check; returns when the check ended.
		/// </summary>
		static void CheckForUpdates(Wizard w)
		{
			w.Start();
			w.Get<Button>("buttonNext").PerformClick();
			Assert.True(w.PumpUntil(() => w.Location == "enmUpdate_CheckVersion"));
			w.Get<Button>("buttonNext").PerformClick();
			Assert.True(w.PumpUntil(() => w.Location != "enmCheckingForSoftwareUpdates", 20000));
		}

		[Fact]
		public void NewerVersionOnTheServerShowsTheNewVersionPageWithItsLink()
		{
			using (VersionServer server = new VersionServer("9.0.0.0"))
				Wizard.Run(w =>
				{
					CheckForUpdates(w);

					Assert.Equal("enmNewVersionAvailable", w.Location);
					Assert.StartsWith(ResourceReader.GetString("str_383") + "9.0.0.0", w.Get<Label>("labelMessage").Text);
					LinkLabel link = w.Get<LinkLabel>("linkLabelDownLoadFile");
					Assert.True(link.Visible);
					Assert.Equal(server.Url + "/newversion", link.Text);

					// The link opens the page in the browser, which saves it into the current folder.
					string strOldFolder = Environment.CurrentDirectory;
					Environment.CurrentDirectory = w.StateFolder;
					try
					{
						typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
							.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
					}
					finally
					{
						Environment.CurrentDirectory = strOldFolder;
					}
					string strPage = Path.Combine(w.StateFolder, "newversion");
					Assert.True(w.PumpUntil(() => File.Exists(strPage) && File.ReadAllText(strPage).Contains("9.0.0.0"), 20000));
					Assert.Equal("enmNewVersionAvailable", w.Location);
				});
		}

		// The server has the installed version, cannot read its versions file (an error answer), or
		// does not answer at all.
		[Theory]
		[InlineData("installed", "enmSoftwareUptodate", "str_371")]
		[InlineData("not-a-version", "enmCheckVersionError", "str_688")]
		[InlineData(null, "enmNoInternet", "str_20")]
		public void ServerAnswerPicksThePage(string strNewest, string strPage, string strMessage)
		{
			using (VersionServer server = new VersionServer(strNewest == "installed" ? Installed : strNewest ?? Installed))
			{
				if (strNewest == null)
					server.Stop();
				Wizard.Run(w =>
				{
					CheckForUpdates(w);

					Assert.Equal(strPage, w.Location);
					Assert.Equal(ResourceReader.GetString(strMessage), w.Get<Label>("labelMessage").Text);
				});
			}
		}

		[Fact]
		public void RetryOnTheErrorPageAsksTheServerAgain()
		{
			using (VersionServer server = new VersionServer("not-a-version"))
				Wizard.Run(w =>
				{
					CheckForUpdates(w);
					Assert.Equal("enmCheckVersionError", w.Location);

					server.Offer("9.0.0.0");
					w.Get<Button>("buttonRetry").PerformClick();
					Assert.True(w.PumpUntil(() => w.Location == "enmNewVersionAvailable"));
				});
		}
	}
}
