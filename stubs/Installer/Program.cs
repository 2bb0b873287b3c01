// Stand-in for the product installer: run once before the wizard's first start (and by the tests),
// it writes the registry values the wizard reads (FillHavaWizardRegRootKeys, ReadRegistry,
// sGetUserSelectedLangFromRegistry, the client key, LearnTimeout) and the device manager entries of
// the box's drivers (read by the DeviceInfo stand-in), and the Windows time-zone key that
// TimeZoneUtils.BuildClientTimeZones reads, computed from this machine's own time-zone database.
// The company, player and wizard names, the root key and the device name are read at run time
// from the wizard assembly's static fields, so no file here holds them. Values point at the files
// shipped with the wizard and at this machine (the version server stand-in for UpdateURL and
// InternetURL).
//   Installer.exe [wizard exe] [port]
// wizard exe: default HAVAFullSetup.exe beside this program, else the wizard's build output
// (../../../../../001_HAVAFullSetup/bin/Debug/net48/HAVAFullSetup.exe from this program's folder).
// port: the version server stand-in's port; default the environment variable VERSION_SERVER_PORT,
// else 8765.
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Installer
{
	class Program
	{
		const string WIZARD_FILE = "HAVAFullSetup.exe";
		const string WIZARD_FORM = "HAVAFullSetup.Form1";
		const int DEFAULT_PORT = 8765;
		// The device manager's class of media devices.
		const string MEDIA_CLASS_GUID = "{4D36E96C-E325-11CE-BFC1-08002BE10318}";
		const string TIME_ZONES_KEY = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones";

		static int Main(string[] args)
		{
			try
			{
				string strWizard = args.Length > 0 ? Path.GetFullPath(args[0]) : FindWizard();
				int iPort = DEFAULT_PORT;
				string strPort = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("VERSION_SERVER_PORT");
				if (!string.IsNullOrEmpty(strPort) && (!int.TryParse(strPort, out iPort) || iPort < 1 || iPort > 65535))
				{
					Console.Error.WriteLine("Not a port: " + strPort);
					return 2;
				}
				Install(strWizard, iPort);
				return 0;
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Installer failed: " + ex.Message);
				return 1;
			}
		}

		static string FindWizard()
		{
			string strHere = AppDomain.CurrentDomain.BaseDirectory;
			string strBeside = Path.Combine(strHere, WIZARD_FILE);
			if (File.Exists(strBeside))
				return strBeside;
			string strBuilt = Path.GetFullPath(Path.Combine(strHere, "../../../../../001_HAVAFullSetup/bin/Debug/net48/" + WIZARD_FILE));
			if (File.Exists(strBuilt))
				return strBuilt;
			throw new FileNotFoundException("Wizard not found beside the installer nor at " + strBuilt);
		}

		static string StaticString(Type form, string strField)
		{
			FieldInfo field = form.GetField(strField, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
			if (field == null)
				throw new MissingFieldException(form.FullName, strField);
			return (string)field.GetValue(null);
		}

		static void Install(string strWizard, int iPort)
		{
			Assembly wizard = Assembly.LoadFrom(strWizard);
			Type form = wizard.GetType(WIZARD_FORM, true);
			string strCompany = StaticString(form, "m_strCompanyName");
			string strPlayer = StaticString(form, "m_strHavaPlayerName");
			string strWizardName = StaticString(form, "m_strHavaWizardName");
			string strRoot = StaticString(form, "m_strHavaRootKey");
			string strDevice = StaticString(form, "m_strDeviceName");
			// The wizard tells the two drivers apart by whether a name holds the video driver's
			// name, so the remote's name must not hold it.
			string strRemoteDevice = "Remote Control Receiver";
			string strVersion = wizard.GetName().Version.ToString();
			string strWizardDir = Path.GetDirectoryName(strWizard);
			string strServer = "http://127.0.0.1:" + iPort;

			// HKLM\SOFTWARE\<company>\Registry Keys\<name>: RegistryKey gives the root of each product.
			string strRegistryKeys = @"SOFTWARE\" + strCompany + @"\Registry Keys";
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(strRegistryKeys + @"\" + strWizardName))
				key.SetValue("RegistryKey", strRoot);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(strRegistryKeys + @"\" + strPlayer))
				key.SetValue("RegistryKey", strRoot);

			// HKCU\Software\<root>: the product values.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + strRoot))
			{
				key.SetValue("CentralServerAddress", "127.0.0.1");
				key.SetValue("UpdateURL", strServer + "/version");
				key.SetValue("Version", strVersion);
			}

			// HKCU\Software\<root>\<player>: the client key. No player program ships here, so only
			// its version is written and the wizard offers no player launch.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + strRoot + @"\" + strPlayer))
				key.SetValue("Version", strVersion);

			// HKCU\Software\<root>\<wizard>: the wizard's values.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + strRoot + @"\" + strWizardName))
			{
				key.SetValue("UserSelectedLanguage", "en_US");
				key.SetValue("XMLDBPL", "IRCodesPL.xml");
				key.SetValue("XMLDBPK", "IRCodesPK.xml");
				key.SetValue("XMLDBAxum", "IRCodesAxum.xml");
				key.SetValue("XMLDBGondar", "IRCodesGondar.xml");
				key.SetValue("ScartBuild", 0);
				key.SetValue("FirmwarePath", Path.Combine(strWizardDir, "Firmware"));
				key.SetValue("DeviceName", strDevice);
				key.SetValue("RemoteDeviceName", strRemoteDevice);
				// The box stand-in's factory password (stubs/SimulatedBox.cs).
				key.SetValue("HAVAPass", new BoxStandIn.BoxState().FactoryPassword);
				// The box stand-in answers on this machine, under its own SSID.
				key.SetValue("HAVAIP", "127.0.0.1");
				key.SetValue("HAVASSID", new BoxStandIn.BoxAccessPoint().Ssid);
				key.SetValue("InternetURL", strServer + "/internet");
				// Milliseconds, small so that tests do not wait long.
				key.SetValue("WaitTime", 2000);
				key.SetValue("WZCWaitTime", 2000);
				key.SetValue("HAVAResetTime", 3000);
				key.SetValue("TCPIPConnectTime", 2000);
				// Seconds.
				key.SetValue("LearnTimeout", "10");
				key.SetValue("HAVAPort", 5000);
				key.SetValue("UPNPPortUDP", 1900);
				key.SetValue("UPNPPortTCP", 2869);
				key.SetValue("ServiceFileName", "BoxWirelessService");
				key.SetValue("WirelessServiceName", "Box Wireless Service");
				key.SetValue("ServiceNDIS", "BoxNdisService");
			}
			// The box's drivers: its video and remote devices in the MEDIA device class, as the device
			// manager lists them (read by the DeviceInfo stand-in).
			string strMediaClass = @"SYSTEM\CurrentControlSet\Control\Class\" + MEDIA_CLASS_GUID;
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(strMediaClass))
				key.SetValue("Class", "MEDIA");
			string[] devices = new string[] { strDevice, strRemoteDevice };
			for (int i = 0; i < devices.Length; i++)
			{
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(strMediaClass + @"\" + i.ToString("0000")))
				{
					key.SetValue("DriverDesc", devices[i]);
					key.SetValue("DriverVersion", strVersion);
				}
			}
			WriteTimeZones();
			Console.WriteLine("Registry values written for the wizard at " + strWizard + " (servers at " + strServer + ")");
		}

		// One subkey per zone of this machine (a '/' of its ID would nest keys, so it becomes a
		// space), as Windows fills the key: Display "(GMT+01:00) Europe/Berlin", Std and Dlt the
		// zone's standard and daylight names, and TZI in the REG_TZI_FORMAT layout (Bias,
		// StandardBias, DaylightBias, then StandardDate and DaylightDate as SYSTEMTIMEs; 44 bytes,
		// minutes west of UTC) from the zone's base offset and its daylight rule for this year.
		static void WriteTimeZones()
		{
			int iYear = DateTime.Now.Year;
			using (RegistryKey zones = Registry.LocalMachine.CreateSubKey(TIME_ZONES_KEY))
				foreach (TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones())
				{
					// Windows keeps one daylight period a year: it begins where a daylight rule's
					// start falls in this year and ends where one's end does (for a zone south of
					// the equator these are two rules). A rule of fixed dates has its start in the
					// year it begins and its end in the year it ends.
					TimeZoneInfo.AdjustmentRule daylightStart = null, daylightEnd = null;
					foreach (TimeZoneInfo.AdjustmentRule rule in zone.GetAdjustmentRules())
					{
						if (rule.DaylightDelta == TimeSpan.Zero || rule.DateStart.Year > iYear || rule.DateEnd.Year < iYear)
							continue;
						if (!rule.DaylightTransitionStart.IsFixedDateRule || rule.DateStart.Year == iYear)
							daylightStart = rule;
						if (!rule.DaylightTransitionEnd.IsFixedDateRule || rule.DateEnd.Year == iYear)
							daylightEnd = rule;
					}
					bool bDaylight = daylightStart != null && daylightEnd != null;
					MemoryStream tzi = new MemoryStream();
					using (BinaryWriter writer = new BinaryWriter(tzi))
					{
						writer.Write(-(int)zone.BaseUtcOffset.TotalMinutes);
						writer.Write(0);
						writer.Write(bDaylight ? -(int)daylightStart.DaylightDelta.TotalMinutes : 0);
						WriteTransition(writer, bDaylight ? daylightEnd.DaylightTransitionEnd : (TimeZoneInfo.TransitionTime?)null, iYear);
						WriteTransition(writer, bDaylight ? daylightStart.DaylightTransitionStart : (TimeZoneInfo.TransitionTime?)null, iYear);
					}
					TimeSpan offset = zone.BaseUtcOffset;
					using (RegistryKey key = zones.CreateSubKey(zone.Id.Replace('/', ' ')))
					{
						key.SetValue("Display", "(GMT" + (offset < TimeSpan.Zero ? "-" : "+") + offset.Duration().ToString(@"hh\:mm") + ") " + zone.Id);
						key.SetValue("Std", zone.StandardName);
						key.SetValue("Dlt", zone.DaylightName);
						key.SetValue("TZI", tzi.ToArray(), RegistryValueKind.Binary);
					}
				}
		}

		// A SYSTEMTIME as Windows gives a yearly transition: year 0, month, day of the week, its
		// week in the month (5 the last), and the local time of day; all zero for none. A fixed
		// date of this year becomes its weekday's week.
		static void WriteTransition(BinaryWriter writer, TimeZoneInfo.TransitionTime? transition, int iYear)
		{
			short[] time = new short[8];
			if (transition.HasValue)
			{
				TimeZoneInfo.TransitionTime t = transition.Value;
				time[1] = (short)t.Month;
				if (t.IsFixedDateRule)
				{
					time[2] = (short)new DateTime(iYear, t.Month, t.Day).DayOfWeek;
					time[3] = (short)(t.Day + 7 > DateTime.DaysInMonth(iYear, t.Month) ? 5 : (t.Day + 6) / 7);
				}
				else
				{
					time[2] = (short)t.DayOfWeek;
					time[3] = (short)t.Week;
				}
				time[4] = (short)t.TimeOfDay.Hour;
				time[5] = (short)t.TimeOfDay.Minute;
				time[6] = (short)t.TimeOfDay.Second;
				time[7] = (short)t.TimeOfDay.Millisecond;
			}
			foreach (short sPart in time)
				writer.Write(sPart);
		}
	}
}
