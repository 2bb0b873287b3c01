// Stand-in for the box and Wi-Fi link library (namespace HAVAConfigLib, the class behind the
// wizard's field m_HAVAConfig): this PC's Wi-Fi adapter (SSID scan of the networks around, the
// box's own SSID among them while it is an access point; joining an SSID open or protected; the
// adapter's state and active SSID), the TCP session with the box (Connect, Disconnect,
// IsHAVAConnected: the simulated box at 127.0.0.1 accepts when the user and password match), the
// staged settings (SSID, key, encryption mode, channel, band, IP, mask, gateway, DNS, DHCP) that
// SaveConfig writes to the box, and the firmware image checks. The adapter and the box are the
// simulated box's state (stubs/SimulatedBox.cs, which also describes the .img format); the card
// name the wizard passes is not used, the PC has one Wi-Fi adapter.
using System;
using System.Collections.Generic;
using BoxStandIn;

namespace HAVAConfigLib
{
	public class ConfigureClass
	{
		/// <summary>
		/// Kinds of network adapter, as bits of GetAdapterTypes.
		/// </summary>
		public enum AdapterTypes
		{
			AT_Wireless = 1,
			AT_NDIS = 2
		}

		// The last scan (ListSSIDs).
		List<BoxNetwork> m_Scan = new List<BoxNetwork>();

		// The TCP session with the box.
		bool m_bConnected;

		// Staged settings, written by SaveConfig.
		int m_iMode = 2;
		string m_strSSID = "";
		int m_iEncMode;
		int m_iKeyIndex = 1;
		string m_strKey = "";
		int m_iChannel;
		int m_iBand = -1;
		bool m_bDhcp = true;
		string m_strIp = "";
		string m_strMask = "";
		string m_strGateway = "";
		bool m_bAutoDns = true;
		string m_strDnsPreferred = "";
		string m_strDnsAlternate = "";

		#region Wi-Fi adapter

		/// <summary>
		/// Scans for the networks around; SSIDCount and GetSSIDName/Privacy/NetworkType read the
		/// result.
		/// </summary>
		public bool ListSSIDs(string strCardName, int iTimeout)
		{
			List<BoxNetwork> scan = SimulatedBox.Read(delegate (BoxState s)
			{
				return s.Pc.Present ? SimulatedBox.VisibleNetworks(s) : new List<BoxNetwork>();
			});
			m_Scan = scan;
			return scan.Count > 0;
		}

		public uint SSIDCount()
		{
			return (uint)m_Scan.Count;
		}

		public string GetSSIDName(uint uIndex)
		{
			return uIndex < m_Scan.Count ? m_Scan[(int)uIndex].Ssid : null;
		}

		/// <summary>
		/// 0 open, 1 WEP, 3 WPA.
		/// </summary>
		public uint GetSSIDPrivacy(uint uIndex)
		{
			return uIndex < m_Scan.Count ? m_Scan[(int)uIndex].Privacy : 0;
		}

		/// <summary>
		/// 1 802.11b, 2 802.11a, 3 802.11g.
		/// </summary>
		public uint GetSSIDNetworkType(uint uIndex)
		{
			return uIndex < m_Scan.Count ? m_Scan[(int)uIndex].NetworkType : 0;
		}

		/// <summary>
		/// Scans and reports whether the network strSSID is around.
		/// </summary>
		public bool IsSSIdFound(string strSSID, string strCardName, int iScanTime)
		{
			ListSSIDs(strCardName, iScanTime);
			foreach (BoxNetwork net in m_Scan)
			{
				if (net.Ssid == strSSID)
					return true;
			}
			return false;
		}

		public bool GetAdapterTypes(string strCardName, ref int iAdapterTypes)
		{
			int iTypes = 0;
			bool bPresent = SimulatedBox.Read(delegate (BoxState s) { iTypes = s.Pc.AdapterTypes; return s.Pc.Present; });
			iAdapterTypes = bPresent ? iTypes : 0;
			return bPresent;
		}

		/// <summary>
		/// Whether the adapter is associated with a network; false when there is no adapter.
		/// </summary>
		public bool IsAdapterConnected(string strCardName, ref bool bConnected)
		{
			bool bAssociated = false;
			bool bPresent = SimulatedBox.Read(delegate (BoxState s) { bAssociated = s.Pc.ActiveSsid.Length > 0; return s.Pc.Present; });
			if (bPresent)
				bConnected = bAssociated;
			return bPresent;
		}

		public string GetActiveSSID(string strCardName)
		{
			return SimulatedBox.Read(delegate (BoxState s) { return s.Pc.Present ? s.Pc.ActiveSsid : ""; });
		}

		/// <summary>
		/// The adapter's address: this machine's while it is on a network, else 0.0.0.0.
		/// </summary>
		public string GetCurrentIP(string strCardName)
		{
			return SimulatedBox.Read(delegate (BoxState s)
			{
				return s.Pc.Present && s.Pc.ActiveSsid.Length > 0 ? "127.0.0.1" : "0.0.0.0";
			});
		}

		public bool SetInfrastructureMode(string strCardName, bool bInfrastructure)
		{
			return SimulatedBox.Change(delegate (BoxState s)
			{
				if (!s.Pc.Present)
					return false;
				s.Pc.Infrastructure = bInfrastructure;
				return true;
			});
		}

		public bool DissociateAdapter(string strCardName)
		{
			return SimulatedBox.Change(delegate (BoxState s)
			{
				if (!s.Pc.Present)
					return false;
				s.Pc.ActiveSsid = "";
				return true;
			});
		}

		/// <summary>
		/// Joins an open network.
		/// </summary>
		public bool ConfigureSSID(string strCardName, string strSSID)
		{
			return Join(strSSID, 0, "");
		}

		/// <summary>
		/// Joins a WEP network with the key (iKeyLength characters, or hex digits).
		/// </summary>
		public bool ConfigureProtectedSSID(string strCardName, string strSSID, string strKey, int iKeyLength, int iKeyIndex)
		{
			return Join(strSSID, 1, KeyText(strKey, iKeyLength));
		}

		/// <summary>
		/// Joins a protected network; iAuthMode 0 to 2 are WEP (open, shared, automatic), 3 and
		/// above WPA.
		/// </summary>
		public bool ConfigureProtectedSSID2(string strCardName, string strSSID, string strKey, int iKeyLength, int iKeyIndex, int iAuthMode)
		{
			return Join(strSSID, iAuthMode >= 3 ? 3 : 1, KeyText(strKey, iKeyLength));
		}

		/// <summary>
		/// Associates the adapter with a network in range whose security takes the key; otherwise
		/// the adapter is left on no network.
		/// </summary>
		bool Join(string strSSID, int iSecurity, string strKey)
		{
			if (string.IsNullOrEmpty(strSSID))
				return false;
			return SimulatedBox.Change(delegate (BoxState s)
			{
				if (!s.Pc.Present || !s.Pc.Infrastructure)
					return false;
				BoxNetwork net = SimulatedBox.FindNetwork(s, strSSID);
				if (net == null || !SimulatedBox.KeyFits(net, iSecurity, strKey))
				{
					s.Pc.ActiveSsid = "";
					return false;
				}
				s.Pc.ActiveSsid = strSSID;
				return true;
			});
		}

		/// <summary>
		/// Checks a WEP key: 10 or 26 hex digits give the 5 or 13 characters they stand for, 5 or
		/// 13 characters are kept as typed; any other key gives an empty key and length 0. The
		/// wizard always passes iKeyType 0 (a key as typed).
		/// </summary>
		public bool CheckKeySize(string strKey, int iKeyType, ref string strNewKey, ref int iNewKeyLength)
		{
			strKey = strKey ?? "";
			string strResult = "";
			if ((strKey.Length == 10 || strKey.Length == 26) && SimulatedBox.IsHex(strKey))
				strResult = SimulatedBox.NormalizeKey(strKey);
			else if (strKey.Length == 5 || strKey.Length == 13)
				strResult = strKey;
			strNewKey = strResult;
			iNewKeyLength = strResult.Length;
			return strResult.Length > 0;
		}

		#endregion

		#region Session with the box

		/// <summary>
		/// Opens the TCP session with the box at strAddress; the box takes it when it is reachable
		/// from this machine and the user (empty for the box's user) and password are its own.
		/// </summary>
		public bool Connect(string strAddress, int iTimeout, string strUser, string strPassword)
		{
			m_bConnected = SimulatedBox.Read(delegate (BoxState s)
			{
				return SimulatedBox.IsBoxAddress(s, strAddress) && SimulatedBox.IsReachable(s)
					&& ((strUser ?? "").Length == 0 || strUser == s.User) && (strPassword ?? "") == s.Password;
			});
			return m_bConnected;
		}

		public bool IsHAVAConnected()
		{
			if (m_bConnected && !SimulatedBox.Read(SimulatedBox.IsReachable))
				m_bConnected = false;
			return m_bConnected;
		}

		public bool Disconnect()
		{
			bool bWasConnected = m_bConnected;
			m_bConnected = false;
			return bWasConnected;
		}

		/// <summary>
		/// Makes the box an access point named strSSID (iMode 3). The library reaches the box on its
		/// own: the wizard opens no session before this call.
		/// </summary>
		public bool ConfigureAPHAVA(int iMode, string strSSID, int iSecurity, int iKeyActive, int iKeyIndex,
			string strKey, int iKeyLength, int iBand, bool bSetChannel, int iChannel)
		{
			if (iMode != 3 || string.IsNullOrEmpty(strSSID) || strSSID.Length > 32)
				return false;
			if (iSecurity != 0 && iSecurity != 1)
				return false;
			string strNetKey = KeyText(strKey, iKeyLength);
			if (iSecurity == 1 && strNetKey.Length != 5 && strNetKey.Length != 13)
				return false;
			return SimulatedBox.Change(delegate (BoxState s)
			{
				if (!s.HasWifi || !SimulatedBox.IsReachable(s))
					return false;
				string strOldAp = s.Wifi.Mode == 3 ? s.Ap.Ssid : null;
				s.Wifi.Mode = 3;
				s.Ap.Ssid = strSSID;
				s.Ap.Security = iSecurity;
				s.Ap.Key = iSecurity == 0 ? "" : strNetKey;
				s.Ap.KeyIndex = iKeyIndex;
				s.Ap.Band = iBand;
				if (bSetChannel && iChannel > 0)
					s.Ap.Channel = iChannel;
				s.Configured |= 0x01;
				// The PC loses an access point that restarts under another name.
				if (s.Pc.ActiveSsid.Length > 0 && s.Pc.ActiveSsid == strOldAp && strOldAp != strSSID)
					s.Pc.ActiveSsid = "";
				return true;
			});
		}

		#endregion

		#region Staged settings

		/// <summary>
		/// 2 client of the network SSID, 3 access point named SSID.
		/// </summary>
		public int Mode
		{
			get { return m_iMode; }
			set { m_iMode = value; }
		}

		public string SSID
		{
			get { return m_strSSID; }
			set { m_strSSID = value ?? ""; }
		}

		/// <summary>
		/// 0 none, 1 WEP, 3 WPA.
		/// </summary>
		public int EncMode
		{
			get { return m_iEncMode; }
			set { m_iEncMode = value; }
		}

		/// <summary>
		/// 0 automatic.
		/// </summary>
		public int HAVAChannel
		{
			get { return m_iChannel; }
			set { m_iChannel = value; }
		}

		/// <summary>
		/// -1 or 0 automatic, 1 802.11a, 2 802.11b, 3 802.11g.
		/// </summary>
		public int HAVABand
		{
			get { return m_iBand; }
			set { m_iBand = value; }
		}

		public string IPAddr
		{
			get { return m_strIp; }
			set { m_strIp = value ?? ""; }
		}

		public string MaskAddr
		{
			get { return m_strMask; }
			set { m_strMask = value ?? ""; }
		}

		public string GateAddr
		{
			get { return m_strGateway; }
			set { m_strGateway = value ?? ""; }
		}

		public string DNSAddrPrefered
		{
			get { return m_strDnsPreferred; }
			set { m_strDnsPreferred = value ?? ""; }
		}

		public string DNSAddrAlternate
		{
			get { return m_strDnsAlternate; }
			set { m_strDnsAlternate = value ?? ""; }
		}

		public void SetIPAuto(bool bDhcp)
		{
			m_bDhcp = bDhcp;
		}

		public void EnableAutoDNS(bool bAutoDns)
		{
			m_bAutoDns = bAutoDns;
		}

		public void SetKey(int iKeyActive, int iKeyIndex, string strKey, int iKeyLength)
		{
			m_iKeyIndex = iKeyIndex;
			m_strKey = KeyText(strKey, iKeyLength);
		}

		/// <summary>
		/// Writes the staged settings to the box over the session. They must hold together: an
		/// SSID, a key when encrypted, and a valid address and mask when DHCP is off.
		/// </summary>
		public bool SaveConfig()
		{
			if (!IsHAVAConnected())
				return false;
			if ((m_iMode != 2 && m_iMode != 3) || m_strSSID.Length == 0 || m_strSSID.Length > 32)
				return false;
			if (m_iEncMode != 0 && m_iEncMode != 1 && m_iEncMode != 3)
				return false;
			if (m_iEncMode != 0 && m_strKey.Length == 0)
				return false;
			if (!m_bDhcp && (!SimulatedBox.IsIPv4(m_strIp) || !SimulatedBox.IsIPv4(m_strMask)
				|| (m_strGateway.Length > 0 && !SimulatedBox.IsIPv4(m_strGateway))))
				return false;
			if (!m_bAutoDns && m_strDnsPreferred.Length > 0 && !SimulatedBox.IsIPv4(m_strDnsPreferred))
				return false;
			return SimulatedBox.Change(delegate (BoxState s)
			{
				if (!SimulatedBox.IsReachable(s) || !s.HasWifi)
					return false;
				string strOldAp = s.Wifi.Mode == 3 ? s.Ap.Ssid : null;
				if (m_iMode == 3)
				{
					s.Ap.Ssid = m_strSSID;
					s.Ap.Security = m_iEncMode;
					s.Ap.Key = m_iEncMode == 0 ? "" : m_strKey;
					s.Ap.KeyIndex = m_iKeyIndex;
					if (m_iChannel > 0)
						s.Ap.Channel = m_iChannel;
					s.Ap.Band = m_iBand;
				}
				else
				{
					s.Wifi.Ssid = m_strSSID;
					s.Wifi.Security = m_iEncMode;
					s.Wifi.Key = m_iEncMode == 0 ? "" : m_strKey;
					s.Wifi.KeyIndex = m_iKeyIndex;
					s.Wifi.Channel = Math.Max(m_iChannel, 0);
					s.Wifi.Band = m_iBand;
					s.Wifi.Dhcp = m_bDhcp;
					s.Wifi.Ip = m_bDhcp ? "" : m_strIp;
					s.Wifi.Mask = m_bDhcp ? "" : m_strMask;
					s.Wifi.Gateway = m_bDhcp ? "" : m_strGateway;
					s.Wifi.AutoDns = m_bAutoDns;
					s.Wifi.Dns1 = m_bAutoDns ? "" : m_strDnsPreferred;
					s.Wifi.Dns2 = m_bAutoDns ? "" : m_strDnsAlternate;
				}
				s.Wifi.Mode = m_iMode;
				s.Configured |= 0x01;
				if (strOldAp != null && s.Pc.ActiveSsid == strOldAp && (m_iMode != 3 || s.Ap.Ssid != strOldAp))
					s.Pc.ActiveSsid = "";
				return true;
			});
		}

		#endregion

		#region Firmware images

		/// <summary>
		/// The version of an image file: type*100000000 + firmware version.
		/// </summary>
		public bool GetFirmwareFileInfo(string strImageFile, ref uint uVersion)
		{
			FirmwareImage image = SimulatedBox.ParseImage(strImageFile);
			if (image == null)
				return false;
			uVersion = image.FileVersion;
			return true;
		}

		/// <summary>
		/// Checks that the file is an image for the box's hardware; iNextVersion gets the firmware
		/// version it holds.
		/// </summary>
		public bool ValidateFirmwareFile(string strImageFile, ref int iNextVersion)
		{
			FirmwareImage image = SimulatedBox.ParseImage(strImageFile);
			if (image == null)
				return false;
			if (!SimulatedBox.Read(delegate (BoxState s) { return s.HardwareVersion / 1000000 == image.Hardware / 1000000; }))
				return false;
			iNextVersion = (int)image.Firmware;
			return true;
		}

		#endregion

		static string KeyText(string strKey, int iLength)
		{
			string strText = SimulatedBox.NormalizeKey(strKey ?? "");
			if (iLength > 0 && iLength < strText.Length)
				strText = strText.Substring(0, iLength);
			return strText;
		}
	}
}
