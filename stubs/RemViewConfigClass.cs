// Stand-in for the remote-viewing registration library (namespace RemViewCnfgLib) that the wizard
// uses through m_RemViewClass to read and register the box's remote friendly name at the central
// server. The central server is this machine: an address that is not this machine fails as an
// unreachable server. Registrations (server address, box ID and key, friendly name, comment) are
// kept in a small tab-separated file: REMVIEW_STATE_FILE, default ~/.config/box-standin/remview.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace RemViewCnfgLib
{
	public class RemViewConfigClass
	{
		/// <summary>SetInfo failure reasons.</summary>
		public const int FAIL_STORE = -3;          // the server could not keep the registration
		public const int FAIL_BOX_KEY = -2;        // the box ID is registered with another key
		public const int FAIL_SERVER = -1;         // the central server cannot be reached
		public const int FAIL_NAME_IN_USE = 1;     // another box holds the name on this server
		public const int FAIL_NAME_INVALID = 2;    // empty, longer than MAX_NAME_LENGTH, or a character not allowed

		public const int MAX_NAME_LENGTH = 32;

		/// <summary>
		/// Reads the box's registration. True with the name and comment when the box is
		/// registered, true with both empty when it is not; false when the server cannot be
		/// reached or the key does not match the registered one.
		/// </summary>
		public bool GetInfo(string strServer, string strBoxID, string strBoxKey, ref string strFriendlyName, ref string strComment)
		{
			if (!IsThisMachine(strServer))
				return false;
			string[] registration = Find(Load(), ServerKey(strServer), strBoxID);
			if (registration == null)
			{
				strFriendlyName = "";
				strComment = "";
				return true;
			}
			if (registration[2] != strBoxKey)
				return false;
			strFriendlyName = registration[3];
			strComment = registration[4];
			return true;
		}

		/// <summary>
		/// Registers the box under a friendly name. A name holding '*' is flagged through
		/// bIncludesStar and not registered; otherwise a refusal returns false with its reason.
		/// </summary>
		public bool SetInfo(string strServer, string strBoxID, string strBoxKey, string strFriendlyName, string strComment, ref bool bIncludesStar, ref int iFailureReason)
		{
			bIncludesStar = false;
			iFailureReason = 0;
			if (!IsThisMachine(strServer))
			{
				iFailureReason = FAIL_SERVER;
				return false;
			}
			if (strFriendlyName != null && strFriendlyName.IndexOf('*') != -1)
			{
				bIncludesStar = true;
				return true;
			}
			if (!IsValidName(strFriendlyName))
			{
				iFailureReason = FAIL_NAME_INVALID;
				return false;
			}
			try
			{
				List<string[]> registrations = Load();
				string strServerKey = ServerKey(strServer);
				string[] registration = Find(registrations, strServerKey, strBoxID);
				if (registration != null && registration[2] != strBoxKey)
				{
					iFailureReason = FAIL_BOX_KEY;
					return false;
				}
				foreach (string[] other in registrations)
				{
					if (other[0] == strServerKey && other[1] != strBoxID
						&& string.Equals(other[3], strFriendlyName, StringComparison.OrdinalIgnoreCase))
					{
						iFailureReason = FAIL_NAME_IN_USE;
						return false;
					}
				}
				if (registration == null)
				{
					registration = new string[] { strServerKey, strBoxID, strBoxKey, "", "" };
					registrations.Add(registration);
				}
				registration[3] = strFriendlyName;
				registration[4] = Clean(strComment);
				Save(registrations);
				return true;
			}
			catch (IOException)
			{
				iFailureReason = FAIL_STORE;
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				iFailureReason = FAIL_STORE;
				return false;
			}
		}

		private static bool IsValidName(string strName)
		{
			if (string.IsNullOrEmpty(strName) || strName.Trim().Length == 0 || strName.Length > MAX_NAME_LENGTH)
				return false;
			foreach (char c in strName)
			{
				if (!char.IsLetterOrDigit(c) && c != ' ' && c != '-' && c != '_' && c != '.' && c != '\'')
					return false;
			}
			return true;
		}

		// The address may be a host name, an IP address or a URL.
		private static string ServerKey(string strServer)
		{
			string strHost = (strServer ?? "").Trim();
			Uri uri;
			if (strHost.Contains("://") && Uri.TryCreate(strHost, UriKind.Absolute, out uri))
				strHost = uri.Host;
			return strHost.ToLowerInvariant();
		}

		private static bool IsThisMachine(string strServer)
		{
			string strHost = ServerKey(strServer);
			if (strHost.Length == 0)
				return false;
			if (strHost == "localhost" || strHost == Dns.GetHostName().ToLowerInvariant())
				return true;
			IPAddress address;
			if (!IPAddress.TryParse(strHost, out address))
				return false;
			if (IPAddress.IsLoopback(address))
				return true;
			try
			{
				foreach (IPAddress local in Dns.GetHostAddresses(Dns.GetHostName()))
				{
					if (local.Equals(address))
						return true;
				}
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
			return false;
		}

		private static string[] Find(List<string[]> registrations, string strServerKey, string strBoxID)
		{
			foreach (string[] registration in registrations)
			{
				if (registration[0] == strServerKey && registration[1] == strBoxID)
					return registration;
			}
			return null;
		}

		private static string StateFile()
		{
			string strPath = Environment.GetEnvironmentVariable("REMVIEW_STATE_FILE");
			if (string.IsNullOrEmpty(strPath))
				strPath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config"), "box-standin"), "remview.txt");
			return strPath;
		}

		private static List<string[]> Load()
		{
			List<string[]> registrations = new List<string[]>();
			string strPath = StateFile();
			if (!File.Exists(strPath))
				return registrations;
			foreach (string strLine in File.ReadAllLines(strPath, new UTF8Encoding(false)))
			{
				string[] fields = strLine.Split('\t');
				if (fields.Length == 5)
					registrations.Add(fields);
			}
			return registrations;
		}

		private static void Save(List<string[]> registrations)
		{
			string strPath = StateFile();
			string strDir = Path.GetDirectoryName(Path.GetFullPath(strPath));
			Directory.CreateDirectory(strDir);
			List<string> lines = new List<string>();
			foreach (string[] registration in registrations)
				lines.Add(string.Join("\t", registration));
			File.WriteAllLines(strPath, lines.ToArray(), new UTF8Encoding(false));
		}

		private static string Clean(string strText)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in strText ?? "")
				sb.Append(char.IsControl(c) ? ' ' : c);
			return sb.ToString();
		}
	}
}
