// Stand-in for the driver and firewall installer library (namespace DrvInstallCtrl) that the wizard
// uses in CheckUDPPort to find and open the box's firewall ports. The ports opened are kept in a
// small state file, one "<port>/<udp|tcp><TAB><name>" line each: FIREWALL_STATE_FILE, default
// ~/.config/box-standin/firewall.txt.
using System;
using System.Collections.Generic;
using System.IO;

namespace DrvInstallCtrl
{
	public interface CDrvrInstallSetup
	{
		bool IsFirewallPortOpened(int iPort, bool bUDP, string strName);
		bool AddFirewallPort(int iPort, bool bUDP, string strName);
	}

	public class CDrvrInstallSetupClass : CDrvrInstallSetup
	{
		/// <summary>True when the port is open for the protocol, under whatever name it was opened.</summary>
		public bool IsFirewallPortOpened(int iPort, bool bUDP, string strName)
		{
			if (!IsValidPort(iPort))
				return false;
			string strRule = Rule(iPort, bUDP);
			foreach (string strLine in ReadRules())
			{
				if (strLine.Split('\t')[0] == strRule)
					return true;
			}
			return false;
		}

		/// <summary>Opens the port for the protocol under a name; fails for a port outside 1..65535 or an empty name.</summary>
		public bool AddFirewallPort(int iPort, bool bUDP, string strName)
		{
			if (!IsValidPort(iPort) || string.IsNullOrEmpty(strName) || strName.IndexOfAny(new char[] { '\t', '\r', '\n' }) != -1)
				return false;
			if (IsFirewallPortOpened(iPort, bUDP, strName))
				return true;
			try
			{
				string strPath = StateFile();
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strPath)));
				File.AppendAllText(strPath, Rule(iPort, bUDP) + "\t" + strName + Environment.NewLine);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		private static bool IsValidPort(int iPort)
		{
			return iPort >= 1 && iPort <= 65535;
		}

		private static string Rule(int iPort, bool bUDP)
		{
			return iPort + (bUDP ? "/udp" : "/tcp");
		}

		private static string[] ReadRules()
		{
			string strPath = StateFile();
			return File.Exists(strPath) ? File.ReadAllLines(strPath) : new string[0];
		}

		private static string StateFile()
		{
			string strPath = Environment.GetEnvironmentVariable("FIREWALL_STATE_FILE");
			if (string.IsNullOrEmpty(strPath))
				strPath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config"), "box-standin"), "firewall.txt");
			return strPath;
		}
	}
}
