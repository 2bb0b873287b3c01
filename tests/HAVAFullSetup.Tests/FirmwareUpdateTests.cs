using System;
using System.IO;
using System.Windows.Forms;
using BoxStandIn;
using Xunit;

namespace HAVAFullSetup.Tests
{
	// The firmware update, from the wizard's firmware check after the box is found and from
	// the advanced firmware tab, with image files made for each test (format in stubs/SimulatedBox.cs).
	public class FirmwareUpdateTests
	{
		/// <summary>The factory box's firmware version, 10.005 of kernel 2.</summary>
		static readonly uint Factory = new BoxState().FirmwareVersion;

		/// <summary>
		/// A firmware folder of the test's own, in place of the one the registry names; the broken
		/// image in it is no image at all.
		/// </summary>
		static string Folder(Wizard w)
		{
			string strFolder = Path.Combine(w.StateFolder, "Firmware");
			Directory.CreateDirectory(strFolder);
			File.WriteAllText(Path.Combine(strFolder, "broken.img"), "not a firmware image\n");
			w.Set("m_strFirmwareFilesDir", strFolder);
			return strFolder;
		}

		static string Image(string strFolder, string strName, int iType, uint uFirmware)
		{
			string strPath = Path.Combine(strFolder, strName);
			File.WriteAllText(strPath, "format=box-firmware-image/1\ntype=" + iType + "\nhardware=1002003\nfirmware=" + uFirmware + "\ndata:\n");
			return strPath;
		}

		/// <summary>
		/// Welcome, Next, Skip the software check; the box search finds the box. A box set up before
		/// asks for its password first.
		/// </summary>
		static void ToConnectedPage(Wizard w)
		{
			w.Get<Button>("buttonNext").PerformClick();
			Assert.True(w.PumpUntil(() => w.Location == "enmUpdate_CheckVersion"));
			w.Get<Button>("buttonSkip").PerformClick();
			Assert.True(w.PumpUntil(() => w.Location == "enmConnectedToHAVA" || w.Location == "enmNetworkLogin"));
			if (w.Location == "enmNetworkLogin")
			{
				w.Get<TextBox>("textBoxVideoPassword").Text = w.Box(s => s.Password);
				w.Get<Button>("buttonNext").PerformClick();
				Assert.True(w.PumpUntil(() => w.Location == "enmConnectedToHAVA"));
			}
		}

		/// <summary>Next on the connected page runs the firmware check.</summary>
		static void CheckFirmware(Wizard w)
		{
			ToConnectedPage(w);
			w.Get<Button>("buttonNext").PerformClick();
			Assert.True(w.PumpUntil(() => w.Location != "enmCheckingForSoftwareUpdates" && w.Location != "enmConnectedToHAVA"));
		}

		static void UpdateNow(Wizard w)
		{
			Assert.Equal("enmInstallVersion", w.Location);
			w.Get<Button>("buttonUpdateFirmware").PerformClick();
			Assert.True(w.PumpUntil(() => w.Location != "enmInstallVersion", 20000));
		}

		[Fact]
		public void FirmwarePageInstallsTheNewerImageIntoTheBox()
		{
			using (new SoftwareUpdateTests.VersionServer(SoftwareUpdateTests.Installed))
				Wizard.Run(w =>
				{
					w.Start();
					string strFolder = Folder(w);
					Image(strFolder, "older.img", 3, 2010003);
					Image(strFolder, "newer.img", 3, 2010007);

					CheckFirmware(w);
					Assert.Equal(ResourceReader.GetString("str_552") + "10.007-32", w.Get<Label>("labelMessage").Text.Split('\n')[0]);
					UpdateNow(w);

					Assert.Equal(2010007u, w.Box(s => s.FirmwareVersion));
					Assert.Equal("\n" + ResourceReader.GetString("str_557"), w.Get<Label>("labelMessage6").Text);
					Assert.Equal(255, w.Get<ProgressBar>("progressBarFirmwareUpdate").Value);
					// The factory box, back after its restart, goes on to its Wi-Fi settings.
					Assert.True(w.PumpUntil(() => w.Location == "enmEnterWiFiNetworkSettings", 20000), w.Location);
				});
		}

		[Fact]
		public void NoNewerImageShowsFirmwareUpToDate()
		{
			using (new SoftwareUpdateTests.VersionServer(SoftwareUpdateTests.Installed))
				Wizard.Run(w =>
				{
					w.Start();
					string strFolder = Folder(w);
					Image(strFolder, "older.img", 3, 2010003);
					Image(strFolder, "same.img", 3, Factory);

					CheckFirmware(w);

					Assert.Equal("enmSoftwareUptodate", w.Location);
					Assert.Equal(ResourceReader.GetString("str_367"), w.Title);
				});
		}

		// Without the Internet the firmware folder is offered as the local image; the install page
		// names the image it chose, whichever file was read last.
		[Fact]
		public void WithoutInternetNextOffersTheNewerLocalImage()
		{
			using (SoftwareUpdateTests.VersionServer server = new SoftwareUpdateTests.VersionServer(SoftwareUpdateTests.Installed))
			{
				server.Stop();
				Wizard.Run(w =>
				{
					w.Start();
					string strFolder = Folder(w);
					Image(strFolder, "a.img", 3, 2010003);
					Image(strFolder, "b.img", 3, 2010007);
					Image(strFolder, "c.img", 1, 2010004);
					Image(strFolder, "d.img", 3, 2010002);

					CheckFirmware(w);
					Assert.Equal("enmNetworkLocalIMage", w.Location);
					w.Get<Button>("buttonNext").PerformClick();

					Assert.Equal("enmInstallVersion", w.Location);
					Assert.Equal(ResourceReader.GetString("str_552") + "10.007", w.Get<Label>("labelMessage").Text.Split('\n')[0]);
					Assert.EndsWith("b.img", w.Get<string>("m_strNewFirmwareFilePath"));
				});
			}
		}

		// A 32-bit box offered only a newer 64-bit image gets the preparatory image first.
		[Fact]
		public void PreparatoryImageIsInstalledBeforeTheImage()
		{
			using (new SoftwareUpdateTests.VersionServer(SoftwareUpdateTests.Installed))
				Wizard.Run(w =>
				{
					w.Start();
					string strFolder = Folder(w);
					Image(strFolder, "prepare.img", 1, 2010004);
					Image(strFolder, "image64.img", 0, 2010008);

					CheckFirmware(w);
					Assert.Equal(ResourceReader.GetString("str_552") + "10.008-64", w.Get<Label>("labelMessage").Text.Split('\n')[0]);
					w.Get<Button>("buttonUpdateFirmware").PerformClick();

					Assert.True(w.PumpUntil(() => w.Box(s => s.FirmwareVersion) == 2010004u));
					Assert.True(w.PumpUntil(() => w.Box(s => s.FirmwareVersion) == 2010008u, 20000));
				});
		}

		// A box already on the home network, restarting with its new firmware, is found again after
		// the update, and the wizard goes on to the video tab rather than to the connection-lost text.
		[Fact]
		public void AfterTheUpdateABoxOnTheHomeNetworkGoesOnToVideo()
		{
			using (new SoftwareUpdateTests.VersionServer(SoftwareUpdateTests.Installed))
				Wizard.Run(w =>
				{
					w.ChangeBox(s =>
					{
						s.Configured = 1;
						s.Wifi.Mode = 2;
						s.Wifi.Ssid = "HomeNetwork";
						s.Wifi.Security = 3;
						s.Wifi.Key = "homekey123";
					});
					w.Start();
					Image(Folder(w), "newer.img", 3, 2010007);

					CheckFirmware(w);
					w.Get<Button>("buttonUpdateFirmware").PerformClick();
					Assert.True(w.PumpUntil(() => w.Box(s => s.FirmwareVersion) == 2010007u, 20000));
					w.ChangeBox(s => s.RebootUntilTicks = DateTime.UtcNow.AddSeconds(1.5).Ticks);

					Assert.True(w.PumpUntil(() => w.Get<object>("m_CurrentTab").ToString() == "enmTabVideo"));
					Assert.NotEqual("\n" + ResourceReader.GetString("str_558"), w.Get<Label>("labelMessage6").Text);
				});
		}

		// The advanced firmware tab (Advanced, then Update) with a file chosen in its file box.
		[Theory]
		[InlineData("newer.img", "str_566", 2010007u)]
		[InlineData("broken.img", "str_548", 2010005u)]
		public void AdvancedTabUpdatesFromTheChosenFile(string strFile, string strStatus, uint uFirmware)
		{
			Wizard.Run(w =>
			{
				w.ChangeBox(s => s.Configured = 1);
				w.Start();
				string strFolder = Folder(w);
				Image(strFolder, "newer.img", 3, 2010007);
				ToConnectedPage(w);
				w.Get<Button>("buttonAdvanced").PerformClick();
				Assert.True(w.PumpUntil(() => w.Location == "enmAdvancedInfoTab"));
				w.Get<Button>("buttonAdvancedUpdate").PerformClick();
				Assert.Equal("enmAdvancedFirmwareUpdateTab", w.Location);

				w.Get<Label>("labelFirmwarimage").Text = Path.Combine(strFolder, strFile);
				w.Get<Button>("buttonAdvancedFirmwareUpdate").PerformClick();

				Label status = w.Get<Label>("labelAdvancedFirmwareUpdateStatus");
				Assert.True(w.PumpUntil(() => status.Text == ResourceReader.GetString(strStatus), 20000), status.Text);
				Assert.Equal(uFirmware, w.Box(s => s.FirmwareVersion));
			});
		}
	}
}
