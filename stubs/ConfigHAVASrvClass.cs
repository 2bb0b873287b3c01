// Stand-in for the box's configuration server, the COM class HAVASrvConfigLib.ConfigHAVASrvClass
// whose records, enums and event delegates are in 002_HAVASrvConfigLib. Each object is one session
// with the simulated box (stubs/SimulatedBox.cs): Init2 opens it, SetUser logs in, UnInit closes
// it. Getters answer from the box's state or from what the box derives from it; setters change the
// state. The events of _IConfigHAVASrvEvents are raised while the matching call runs: firmware
// progress during UpdateFirmware, ChannelScanned during the scan that SetFrequencyTable2 starts,
// and the UPnP test events while a UPnP search runs. The box's licence always reports it locked.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using BoxStandIn;

namespace HAVASrvConfigLib
{
	public class ConfigHAVASrvClass
	{
		// Last IR errors (GetLastIRError).
		const int IR_ERR_NONE = 0;
		const int IR_ERR_LEARN_TIMEOUT = unchecked((int)0x80040301);
		const int IR_ERR_NO_SESSION = 0x201;
		const int IR_ERR_NO_DEVICE = 0x202;
		const int IR_ERR_NO_PATTERN = 0x203;
		const int IR_ERR_BAD_PATTERN = 0x204;
		const int IR_ERR_NOT_SUPPORTED = 0x205;
		const int IR_ERR_BAD_FILE = 0x206;

		// Remote session states reported in p2p_status.
		const int P2P_IDLE = 0;
		const int P2P_REGISTERING = 1;
		const int P2P_ACCEPTING = 2;
		const int P2P_CONNECTED = 4;

		// Time-server states besides enmSyncStatus.
		const int SYNC_NEVER = 0;
		const int SYNC_DONE = 1;

		const int SCAN_STEP_MS = 20;
		const int FIRMWARE_STEPS = 20;
		const int FIRMWARE_STEP_MS = 100;
		const int REBOOT_SECONDS = 5;
		const int LEARN_LISTEN_MS = 500;

		bool m_bInit;
		bool m_bLoggedIn;
		bool m_bIRInterfaceOpen;
		int m_iLastIRError;

		// UPnP test
		bool m_bUPnPInit;
		volatile bool m_bUPnPStop;
		volatile bool m_bUPnPDeviceFound;
		Thread m_threadUPnP;

		public event _IConfigHAVASrvEvents_UpdateProgressFirmWareEventHandler UpdateProgressFirmWare;
		public event _IConfigHAVASrvEvents_ChannelScannedEventHandler ChannelScanned;
		public event _IConfigHAVASrvEvents_UPnPTestDeviceAddedEventHandler UPnPTestDeviceAdded;
		public event _IConfigHAVASrvEvents_UPnPTestDeviceRemovedEventHandler UPnPTestDeviceRemoved;
		public event _IConfigHAVASrvEvents_UPnPTestSearchCompletedEventHandler UPnPTestSearchCompleted;
		public event _IConfigHAVASrvEvents_UPnPTestSystemUpdatedEventHandler UPnPTestSystemUpdated;
		public event _IConfigHAVASrvEvents_UPnPTestRecordingStartedEventEventHandler UPnPTestRecordingStartedEvent;
		public event _IConfigHAVASrvEvents_UPnPTestRecordingStoppedEventEventHandler UPnPTestRecordingStoppedEvent;
		public event _IConfigHAVASrvEvents_UPnPTestCDSDiedEventHandler UPnPTestCDSDied;

		#region Session

		/// <summary>
		/// Opens the session with the box whose driver carries strDeviceName. Empty credentials open
		/// it without a user; otherwise the user must be the box's (or empty) and the password its
		/// current or factory one. The session is logged in when the current password was given.
		/// </summary>
		public bool Init2(string strDeviceName, string strUser, string strPassword)
		{
			m_bInit = false;
			m_bLoggedIn = false;
			if (string.IsNullOrEmpty(strDeviceName))
				return false;
			return SimulatedBox.Read(delegate (BoxState s)
			{
				if (!SimulatedBox.IsReachable(s))
					return false;
				strUser = strUser ?? "";
				strPassword = strPassword ?? "";
				if (strUser.Length > 0 && strUser != s.User)
					return false;
				if (strPassword.Length > 0 && strPassword != s.Password && strPassword != s.FactoryPassword)
					return false;
				if (strUser.Length > 0 && strPassword.Length == 0 && s.Password.Length > 0)
					return false;
				m_bInit = true;
				m_bLoggedIn = strPassword == s.Password;
				return true;
			});
		}

		public bool UnInit()
		{
			m_bInit = false;
			m_bLoggedIn = false;
			m_bIRInterfaceOpen = false;
			return true;
		}

		/// <summary>
		/// Logs the session in: the user must be the box's (an empty user is the box's user) and the
		/// password its current one.
		/// </summary>
		public bool SetUser(string strUser, string strPassword)
		{
			if (!m_bInit)
				return false;
			m_bLoggedIn = SimulatedBox.Read(delegate (BoxState s)
			{
				return SimulatedBox.IsReachable(s) && ((strUser ?? "").Length == 0 || strUser == s.User)
					&& (strPassword ?? "") == s.Password;
			});
			return m_bLoggedIn;
		}

		public bool GetUserId(ref int id)
		{
			if (!m_bLoggedIn)
				return false;
			int iId = 0;
			bool bOk = Query(delegate (BoxState s) { iId = s.UserId; return true; });
			if (bOk)
				id = iId;
			return bOk;
		}

		/// <summary>
		/// Sets the logged-in user's password; id must be that user's.
		/// </summary>
		public bool ChangePassword(int id, string strNewPassword)
		{
			if (!m_bLoggedIn || string.IsNullOrEmpty(strNewPassword) || strNewPassword.Length > 63)
				return false;
			return Update(delegate (BoxState s)
			{
				if (id != s.UserId)
					return false;
				s.Password = strNewPassword;
				if (strNewPassword != s.FactoryPassword)
					s.Configured |= 0x02;
				else
					s.Configured &= ~0x02;
				return true;
			});
		}

		/// <summary>
		/// Whether the session is open and the box answers.
		/// </summary>
		public bool GetHAVAState()
		{
			return m_bInit && SimulatedBox.Read(SimulatedBox.IsReachable);
		}

		#endregion

		#region Names, versions and status

		public string GetName()
		{
			string strName = null;
			Query(delegate (BoxState s) { strName = s.Name; return true; });
			return strName;
		}

		public bool SetName(string strName)
		{
			if (!m_bLoggedIn || string.IsNullOrEmpty(strName) || strName.Trim().Length == 0 || strName.Length > 31)
				return false;
			return Update(delegate (BoxState s) { s.Name = strName; return true; });
		}

		public bool GetHavaInfo(ref hvc_geninfo info)
		{
			hvc_geninfo result = new hvc_geninfo();
			bool bOk = Query(delegate (BoxState s)
			{
				result.id = SimulatedBox.HexBytes(s.Id, 0x10);
				result.hw_ver = s.HardwareVersion;
				result.fw_ver = s.FirmwareVersion;
				result.ir_ver = s.IrVersion;
				result.eth_mac = SimulatedBox.MacBytes(s.EthernetMac);
				result.wifi_mac = s.HasWifi ? SimulatedBox.MacBytes(s.WifiMac) : new byte[6];
				result.sn = new byte[0x10];
				byte[] sn = Encoding.ASCII.GetBytes(s.SerialNumber);
				Array.Copy(sn, result.sn, Math.Min(sn.Length, 0x10));
				return true;
			});
			if (bOk)
				info = result;
			return bOk;
		}

		/// <summary>
		/// hw_cap tells what the hardware has: byte 0 marks the table as filled, bit 1 of byte 4 an
		/// enabled Wi-Fi card, bit 0 of byte 24 a tuner.
		/// </summary>
		public bool GetHavaInfo3(ref tag_hvc_geninfo_s2 info)
		{
			tag_hvc_geninfo_s2 result = new tag_hvc_geninfo_s2();
			bool bOk = Query(delegate (BoxState s)
			{
				result.size = 200;
				result.id = SimulatedBox.HexBytes(s.Id, 0x10);
				result.hw_ver = s.HardwareVersion;
				result.fw_ver = s.FirmwareVersion;
				result.ir_ver = s.IrVersion;
				result.sn = SimulatedBox.SBytes(s.SerialNumber, 40);
				result.hw_cap = new byte[0x80];
				result.hw_cap[0] = 1;
				if (s.HasWifi)
					result.hw_cap[4] = 0x02;
				else
					result.hw_cap[4] = 0x01;
				if (HasTuner(s))
					result.hw_cap[24] = 0x01;
				return true;
			});
			if (bOk)
				info = result;
			return bOk;
		}

		public bool GetHavaIDKey(ref string strId, ref string strKey)
		{
			string strBoxId = null, strBoxKey = null;
			bool bOk = Query(delegate (BoxState s) { strBoxId = s.Id; strBoxKey = s.IdKey; return true; });
			if (bOk)
			{
				strId = strBoxId;
				strKey = strBoxKey;
			}
			return bOk;
		}

		/// <summary>
		/// The box's licence: always locked, with no authorisation string.
		/// </summary>
		public bool GetHavaLicense(ref string strAuthorization, ref bool bLocked)
		{
			if (!Query(delegate (BoxState s) { return true; }))
				return false;
			strAuthorization = "";
			bLocked = true;
			return true;
		}

		/// <summary>
		/// The box's licence status: always locked.
		/// </summary>
		public bool GetHavaLicenseStatus(ref bool bLocked)
		{
			if (!Query(delegate (BoxState s) { return true; }))
				return false;
			bLocked = true;
			return true;
		}

		public bool GetHavaStatus(ref hvc_status status)
		{
			hvc_status result = new hvc_status();
			bool bOk = Query(delegate (BoxState s)
			{
				result.eth_status = (int)EthernetStatus(s);
				result.wifi_status = (int)WifiStatus(s);
				result.local_cnc = s.LocalClients;
				result.p2p_cnc = s.RemoteClients;
				result.rpc_cnc = 1;
				result.upnp_status = s.UpnpEnabled && SimulatedBox.HasUplink(s) ? (int)__MIDL___MIDL_itf_HAVASrvConfig_0000_0005.enmUPNP_PORTMAP_SUCCESS : (int)__MIDL___MIDL_itf_HAVASrvConfig_0000_0005.enmUPNP_PORTMAP_UNKNOWN;
				result.upnp_port = s.UpnpEnabled ? s.RemotePort : 0;
				result.configured = s.Configured;
				result.rem_configured = s.RemoteChannelFlags != 0 ? 1 : 0;
				result.external_port = s.RemotePort;
				result.p2p_status = P2pStatus(s);
				result.p2p_error = 0;
				return true;
			});
			if (bOk)
				status = result;
			return bOk;
		}

		/// <summary>
		/// The second record, with the box's external address in strExternalAddress.
		/// </summary>
		public bool GetHavaStatus2(ref tag_hvc_status_s2 status, ref string strExternalAddress)
		{
			tag_hvc_status_s2 result = new tag_hvc_status_s2();
			string strAddress = null;
			bool bOk = Query(delegate (BoxState s)
			{
				result = Status2(s);
				strAddress = SimulatedBox.HasUplink(s) ? s.Address : "";
				return true;
			});
			if (bOk)
			{
				status = result;
				strExternalAddress = strAddress;
			}
			return bOk;
		}

		public bool GetHavaStatus3(ref tag_hvc_status_s2 status)
		{
			tag_hvc_status_s2 result = new tag_hvc_status_s2();
			bool bOk = Query(delegate (BoxState s) { result = Status2(s); return true; });
			if (bOk)
				status = result;
			return bOk;
		}

		/// <summary>
		/// Group 0 is the current recording; enmRecordGroup_MicroSDCard the storage card.
		/// </summary>
		public bool GetHavaRecordingStatus(int iGroup, ref tag_recording_status_t status)
		{
			tag_recording_status_t result = new tag_recording_status_t();
			bool bOk = Query(delegate (BoxState s)
			{
				result.size = 304;
				result.title = SimulatedBox.SBytes(s.Recording ? s.RecordingTitle : "", 0x100);
				result.storage_fs_id = SimulatedBox.SBytes("", 0x10);
				if (iGroup == 0)
				{
					result.status = s.Recording ? (int)enmHAVA_RECORD_INFO.enmHAVA_IS_RECORDING : 0;
					return true;
				}
				if (iGroup != (int)enmRecordGroup_t.enmRecordGroup_MicroSDCard || !HasStorage(s))
					return false;
				result.storage_fs_id = SimulatedBox.SBytes(s.StorageFs, 0x10);
				result.storage_size = s.StorageSizeKb;
				result.storage_free_size = s.StorageFreeKb;
				result.storage_id = 1;
				return true;
			});
			if (bOk)
				status = result;
			return bOk;
		}

		/// <summary>
		/// The IR blaster chip's library and software versions.
		/// </summary>
		public bool GetVersion(ref string strLibraryVersion, ref string strSoftwareVersion)
		{
			string strLib = null, strSoft = null;
			bool bOk = Query(delegate (BoxState s) { strLib = s.IrLibraryVersion; strSoft = s.IrSoftwareVersion; return true; });
			if (bOk)
			{
				strLibraryVersion = strLib;
				strSoftwareVersion = strSoft;
			}
			return bOk;
		}

		#endregion

		#region Network

		public bool GetConfig2(enmNIC_IDX nic, ref HAVA_Config config)
		{
			HAVA_Config result = new HAVA_Config();
			bool bOk = Query(delegate (BoxState s)
			{
				if (IsEthernet(nic))
				{
					result.mode = 0;
					result.ip_fl = s.Ethernet.Dhcp ? 1 : 0;
					result.mac_addr = SimulatedBox.MacBytes(s.EthernetMac);
					result.standard = -1;
					result.freq = -1;
					return true;
				}
				if (nic != enmNIC_IDX.enmNIC_IDX_WIFI)
					return false;
				result.mode = s.Wifi.Mode;
				result.ip_fl = (s.Wifi.Mode == 2 && s.Wifi.Dhcp) ? 1 : 0;
				result.mac_addr = s.HasWifi ? SimulatedBox.MacBytes(s.WifiMac) : new byte[6];
				result.standard = s.Wifi.Mode == 3 ? s.Ap.Band : s.Wifi.Band;
				result.freq = WifiChannel(s);
				return true;
			});
			if (bOk)
				config = result;
			return bOk;
		}

		/// <summary>
		/// From a NIC's settings: iDhcp is 1 with DHCP on, iDynamic 1 when DHCP gave the NIC its
		/// address, iGateway 1 when the NIC has a gateway.
		/// </summary>
		public bool GetIPFlags(ref HAVA_Config config, ref int iDhcp, ref int iDynamic, ref int iGateway)
		{
			HAVA_Config cfg = config;
			int iD = 0, iDyn = 0, iGw = 0;
			bool bOk = Query(delegate (BoxState s)
			{
				bool bWifi = cfg.mode == 2 || cfg.mode == 3;
				iD = (cfg.ip_fl & 1) != 0 ? 1 : 0;
				string strIp = bWifi ? WifiIp(s) : EthernetIp(s);
				iDyn = (iD == 1 && strIp.Length > 0) ? 1 : 0;
				string strGw = bWifi ? (s.Wifi.Mode == 2 && !s.Wifi.Dhcp ? s.Wifi.Gateway : "") : (s.Ethernet.Dhcp ? "" : s.Ethernet.Gateway);
				iGw = (strGw.Length > 0 || iDyn == 1) ? 1 : 0;
				return true;
			});
			if (bOk)
			{
				iDhcp = iD;
				iDynamic = iDyn;
				iGateway = iGw;
			}
			return bOk;
		}

		public bool GetNICStatus(enmNIC_IDX nic, ref tag_hvc_nic_status_s status, ref string strIp)
		{
			tag_hvc_nic_status_s result = new tag_hvc_nic_status_s();
			string strAddress = "";
			bool bOk = Query(delegate (BoxState s)
			{
				result.size = 64;
				string strMask, strGw;
				if (IsEthernet(nic))
				{
					result.nic_idx = __MIDL___MIDL_itf_HAVASrvConfig_0000_0003.enmNIC_IDX_ETH;
					result.nic_status = EthernetStatus(s);
					strAddress = EthernetIp(s);
					strMask = s.Ethernet.Dhcp ? "255.0.0.0" : s.Ethernet.Mask;
					strGw = s.Ethernet.Dhcp ? "" : s.Ethernet.Gateway;
				}
				else if (nic == enmNIC_IDX.enmNIC_IDX_WIFI)
				{
					result.nic_idx = __MIDL___MIDL_itf_HAVASrvConfig_0000_0003.enmNIC_IDX_WIFI;
					result.nic_status = WifiStatus(s);
					strAddress = WifiIp(s);
					bool bStatic = s.Wifi.Mode == 2 && !s.Wifi.Dhcp;
					strMask = bStatic ? s.Wifi.Mask : "255.0.0.0";
					strGw = bStatic ? s.Wifi.Gateway : "";
					result.has_signal_strength = 1;
					result.signal_strength = result.nic_status == __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Connected ? 80 : 0;
				}
				else
				{
					return false;
				}
				result.ip = Address(strAddress);
				result.masklen = strAddress.Length > 0 ? SimulatedBox.MaskLength(strMask) : 0;
				result.gw = Address(strAddress.Length > 0 ? strGw : "");
				return true;
			});
			if (bOk)
			{
				status = result;
				strIp = strAddress;
			}
			return bOk;
		}

		/// <summary>
		/// The DHCP server a NIC runs: the Wi-Fi NIC in access-point mode; never the wired one.
		/// </summary>
		public bool GetAPConfig(int iNic, ref hvc_apsetup apsetup)
		{
			hvc_apsetup result = new hvc_apsetup();
			bool bOk = Query(delegate (BoxState s)
			{
				result.ifidx = iNic;
				result.dhcp_first_ip = new byte[8];
				if (iNic == (int)enmNIC_IDX.enmNIC_IDX_WIFI)
				{
					result.dhcp_on = (s.Wifi.Mode == 3 && s.Ap.DhcpServer) ? 1 : 0;
					result.dhcp_first_ip = SimulatedBox.Ip8(s.Ap.DhcpFirstIp);
					result.dhcp_ip_count = s.Ap.DhcpCount;
					return true;
				}
				return IsEthernet((enmNIC_IDX)iNic);
			});
			if (bOk)
				apsetup = result;
			return bOk;
		}

		/// <summary>
		/// The address this machine reaches the box at: the wired port's when the cable is in, else
		/// the Wi-Fi NIC's.
		/// </summary>
		public bool GetHAVAIPFrmIHava(ref string strIp)
		{
			string strAddress = null;
			bool bOk = Query(delegate (BoxState s)
			{
				strAddress = s.Ethernet.Plugged ? EthernetIp(s) : WifiIp(s);
				return true;
			});
			if (bOk)
				strIp = strAddress;
			return bOk;
		}

		/// <summary>
		/// Sets the box's Wi-Fi: mode 2 joins the network strSSID, mode 3 makes the box an access
		/// point named strSSID. security is 0 none, 1 WEP, 3 WPA.
		/// </summary>
		public bool ConfigureHAVABox(int iMode, string strSSID, int iSecurity, int iKeyActive, int iKeyIndex,
			string strKey, int iKeyLength, bool bDhcp, string strIp, string strMask, string strGateway,
			bool bAutoDns, string strDns1, string strDns2, int iBand, bool bSetChannel, int iChannel)
		{
			return ConfigureHava((int)enmNIC_IDX.enmNIC_IDX_WIFI, iMode, strSSID, iSecurity, iKeyActive, iKeyIndex,
				strKey, iKeyLength, bDhcp, strIp, strMask, strGateway, bAutoDns, strDns1, strDns2, iBand, bSetChannel, iChannel);
		}

		/// <summary>
		/// Sets one NIC. For the wired NIC only the address settings count (mode, SSID, security,
		/// band and channel are ignored); for the Wi-Fi NIC see ConfigureHAVABox. A static address
		/// needs a valid address and mask.
		/// </summary>
		public bool ConfigureHava(int iNic, int iMode, string strSSID, int iSecurity, int iKeyActive, int iKeyIndex,
			string strKey, int iKeyLength, bool bDhcp, string strIp, string strMask, string strGateway,
			bool bAutoDns, string strDns1, string strDns2, int iBand, bool bSetChannel, int iChannel)
		{
			if (!m_bLoggedIn)
				return false;
			if (!bDhcp && (!SimulatedBox.IsIPv4(strIp) || !SimulatedBox.IsIPv4(strMask)
				|| (!string.IsNullOrEmpty(strGateway) && !SimulatedBox.IsIPv4(strGateway))))
				return false;
			if (!bAutoDns && !string.IsNullOrEmpty(strDns1) && !SimulatedBox.IsIPv4(strDns1))
				return false;
			string strNetKey = KeyText(strKey, iKeyLength);
			if (IsEthernet((enmNIC_IDX)iNic))
			{
				return Update(delegate (BoxState s)
				{
					s.Ethernet.Dhcp = bDhcp;
					s.Ethernet.Ip = bDhcp ? "" : strIp;
					s.Ethernet.Mask = bDhcp ? "" : strMask;
					s.Ethernet.Gateway = bDhcp ? "" : (strGateway ?? "");
					s.Ethernet.AutoDns = bAutoDns;
					s.Ethernet.Dns1 = bAutoDns ? "" : (strDns1 ?? "");
					s.Ethernet.Dns2 = bAutoDns ? "" : (strDns2 ?? "");
					s.Configured |= 0x01;
					return true;
				});
			}
			if (iNic != (int)enmNIC_IDX.enmNIC_IDX_WIFI || (iMode != 2 && iMode != 3) || string.IsNullOrEmpty(strSSID) || strSSID.Length > 32)
				return false;
			if (iSecurity != 0 && iSecurity != 1 && iSecurity != 3)
				return false;
			if (iSecurity != 0 && strNetKey.Length == 0)
				return false;
			return Update(delegate (BoxState s)
			{
				if (!s.HasWifi)
					return false;
				string strOldAp = s.Wifi.Mode == 3 ? s.Ap.Ssid : null;
				if (iMode == 3)
				{
					s.Ap.Ssid = strSSID;
					s.Ap.Security = iSecurity;
					s.Ap.Key = iSecurity == 0 ? "" : strNetKey;
					s.Ap.KeyIndex = iKeyIndex;
					if (bSetChannel && iChannel > 0)
						s.Ap.Channel = iChannel;
					s.Ap.Band = iBand;
				}
				else
				{
					s.Wifi.Ssid = strSSID;
					s.Wifi.Security = iSecurity;
					s.Wifi.Key = iSecurity == 0 ? "" : strNetKey;
					s.Wifi.KeyIndex = iKeyIndex;
					s.Wifi.Channel = bSetChannel ? Math.Max(iChannel, 0) : 0;
					s.Wifi.Band = iBand;
					s.Wifi.Dhcp = bDhcp;
					s.Wifi.Ip = bDhcp ? "" : strIp;
					s.Wifi.Mask = bDhcp ? "" : strMask;
					s.Wifi.Gateway = bDhcp ? "" : (strGateway ?? "");
					s.Wifi.AutoDns = bAutoDns;
					s.Wifi.Dns1 = bAutoDns ? "" : (strDns1 ?? "");
					s.Wifi.Dns2 = bAutoDns ? "" : (strDns2 ?? "");
				}
				s.Wifi.Mode = iMode;
				s.Configured |= 0x01;
				// The access point the PC was on goes away or restarts under its new name.
				if (strOldAp != null && s.Pc.ActiveSsid == strOldAp && (iMode != 3 || s.Ap.Ssid != strOldAp))
					s.Pc.ActiveSsid = "";
				return true;
			});
		}

		public bool GetBCastConfig(ref hvc_broadcast broadcast)
		{
			hvc_broadcast result = new hvc_broadcast();
			bool bOk = Query(delegate (BoxState s)
			{
				result.rem_channel_flags = s.RemoteChannelFlags;
				result.rem_port_type = s.RemotePortType;
				result.rem_port = s.RemotePort;
				result.upnp_port_count = s.UpnpPortCount;
				result.p2p_server_ip = SimulatedBox.Ip8(s.P2pServer);
				result.p2p_server_user = SimulatedBox.SBytes(s.User, 0x40);
				result.p2p_server_passwd = new sbyte[0x40];
				result.p2p_server_port = s.P2pServerPort;
				return true;
			});
			if (bOk)
				broadcast = result;
			return bOk;
		}

		/// <summary>
		/// Stores the remote-viewing settings; the P2P server address, user and password are kept.
		/// </summary>
		public bool SetBCastConfig(ref hvc_broadcast broadcast)
		{
			hvc_broadcast value = broadcast;
			if (!m_bInit)
				return false;
			if (value.rem_port_type != (int)__MIDL___MIDL_itf_HAVASrvConfig_0000_0002.enmREM_PORT_UPNP
				&& value.rem_port_type != (int)__MIDL___MIDL_itf_HAVASrvConfig_0000_0002.enmREM_PORT_MANUAL)
				return false;
			if (value.rem_port <= 0 || value.rem_port > 65535)
				return false;
			return Update(delegate (BoxState s)
			{
				s.RemoteChannelFlags = value.rem_channel_flags;
				s.RemotePortType = value.rem_port_type;
				s.RemotePort = value.rem_port;
				s.UpnpPortCount = value.upnp_port_count;
				if (value.p2p_server_port > 0)
					s.P2pServerPort = value.p2p_server_port;
				return true;
			});
		}

		/// <summary>
		/// Restarts the box's remote session. 0 when it came back up; 1 when the box has no way out
		/// to register with.
		/// </summary>
		public int reset_network()
		{
			if (!m_bInit)
				return 1;
			int iResult = 1;
			Update(delegate (BoxState s)
			{
				s.RemoteClients = 0;
				iResult = SimulatedBox.HasUplink(s) ? 0 : 1;
				return true;
			});
			return iResult;
		}

		public bool RebootHava()
		{
			if (!m_bLoggedIn)
				return false;
			bool bOk = Update(delegate (BoxState s)
			{
				s.RebootUntilTicks = DateTime.UtcNow.AddSeconds(REBOOT_SECONDS).Ticks;
				s.LocalClients = 0;
				s.RemoteClients = 0;
				return true;
			});
			if (bOk)
			{
				m_bInit = false;
				m_bLoggedIn = false;
			}
			return bOk;
		}

		/// <summary>
		/// Resets the IR blaster's memory: any level clears the downloaded code sets, level 2 and
		/// above also the device settings of every input.
		/// </summary>
		public bool MasterReset(int iLevel)
		{
			if (!m_bInit || iLevel < 1)
				return false;
			return Update(delegate (BoxState s)
			{
				s.CodeSets.Clear();
				if (iLevel >= 2)
					s.IrDevices.Clear();
				return true;
			});
		}

		#endregion

		#region Video and tuner

		public bool GetIAMAnalogVideoDecoderTVFormat(ref int iFormat)
		{
			int iStandard = 0;
			bool bOk = Query(delegate (BoxState s) { iStandard = s.VideoStandard; return true; });
			if (bOk)
				iFormat = iStandard;
			return bOk;
		}

		/// <summary>
		/// Sets the decoder's standard: one AnalogVideoStandard bit (1 NTSC-M ... 0x100000).
		/// </summary>
		public bool SetIAMAnalogVideoDecoderTVFormat(int iFormat)
		{
			if (!m_bInit || iFormat <= 0 || iFormat > 0x100000 || (iFormat & (iFormat - 1)) != 0)
				return false;
			return Update(delegate (BoxState s) { s.VideoStandard = iFormat; return true; });
		}

		/// <summary>
		/// The picture arriving on the current input: its size, field rate and lock; vSize 0 when
		/// no signal.
		/// </summary>
		public bool GetInputVideoFormat(int iStream, ref tag_tv_format format)
		{
			tag_tv_format result = new tag_tv_format();
			bool bOk = Query(delegate (BoxState s)
			{
				if (iStream != 0)
					return false;
				BoxInput input = SimulatedBox.FindInput(s, s.CurrentInput);
				int iLines = input == null ? 0 : input.SourceLines;
				if (input != null && input.PhysicalType == 1 && !TunerHasStation(s))
					iLines = 0;
				result.size = 20;
				result.vSize = iLines;
				result.hSize = iLines == 0 ? 0 : (iLines > 576 ? iLines * 16 / 9 : 720);
				result.freq = iLines == 0 ? 0 : (iLines == 576 ? 50 : 60);
				result.signal_lock = iLines == 0 ? 0 : 1;
				return true;
			});
			if (bOk)
				format = result;
			return bOk;
		}

		/// <summary>
		/// Opens the tuner: true when the box has one.
		/// </summary>
		public bool GetTunerItf()
		{
			return m_bInit && Query(HasTuner);
		}

		/// <summary>
		/// The input code the tuner is mapped to; -1 when none, 0 for a fixed channel.
		/// </summary>
		public bool GetTunerMap(ref int iInput)
		{
			int iMap = -1;
			bool bOk = Query(delegate (BoxState s) { iMap = s.TunerMap; return HasTuner(s); });
			if (bOk)
				iInput = iMap;
			return bOk;
		}

		public bool IRMapTuner(int iInput)
		{
			if (!m_bInit || iInput < -1 || iInput > 0xFF)
				return false;
			return Update(delegate (BoxState s)
			{
				if (!HasTuner(s))
					return false;
				s.TunerMap = iInput;
				return true;
			});
		}

		public bool GetFixedChannel(ref int iChannel)
		{
			int iFixed = -1;
			bool bOk = Query(delegate (BoxState s) { iFixed = s.FixedChannel; return s.FixedChannel > 0; });
			if (bOk)
				iChannel = iFixed;
			return bOk;
		}

		/// <summary>
		/// Fixes the tuner on a channel of the current frequency table.
		/// </summary>
		public bool SetFixedChannel(int iChannel)
		{
			if (!m_bInit)
				return false;
			return Update(delegate (BoxState s)
			{
				if (!InTable(s, iChannel))
					return false;
				s.FixedChannel = iChannel;
				s.TunerChannel = iChannel;
				return true;
			});
		}

		/// <summary>
		/// The current frequency table: country, 1 for cable, the line-in audio mask, the number
		/// of channels in the table and 0 (air) or 1 (cable).
		/// </summary>
		public bool GetFreqTable2(ref int iCountry, ref int iCable, ref uint uLineInAudioMap, ref int iChannels,
			ref int iReserved, ref int iFreqTable)
		{
			int iC = 0, iCab = 0, iCount = 0;
			uint uMap = 0;
			bool bOk = Query(delegate (BoxState s)
			{
				iC = s.Country;
				iCab = s.Cable ? 1 : 0;
				uMap = s.LineInAudioMap;
				iCount = SimulatedBox.FrequencyTable(s.Country, s.Cable).Count;
				return HasTuner(s);
			});
			if (bOk)
			{
				iCountry = iC;
				iCable = iCab;
				uLineInAudioMap = uMap;
				iChannels = iCount;
				iReserved = 0;
				iFreqTable = iCab;
			}
			return bOk;
		}

		// The box's TV standard numbers (0 NTSC-M, 1 PAL-B ...) by the decoder's AnalogVideoStandard bit.
		static readonly int[] s_TVStandardBits = { 0x1, 0x10, 0x40, 0x20, -1, 0x40000, -1, 0x100, -1, 0x200, 0x400, 0x80 };

		/// <summary>
		/// The current table as country, mode (0 antenna, 1 cable), the box's TV standard number
		/// for the decoder's standard (NTSC-M when it has none) and the table number.
		/// </summary>
		public bool GetFrequencyTable2Null(ref int iCountry, ref int iMode, ref uint uTVStandard, ref int iFreqTable)
		{
			int iC = 0, iCab = 0;
			uint uStd = 0;
			bool bOk = Query(delegate (BoxState s)
			{
				iC = s.Country;
				iCab = s.Cable ? 1 : 0;
				uStd = (uint)Math.Max(0, Array.IndexOf(s_TVStandardBits, s.VideoStandard));
				return HasTuner(s);
			});
			if (bOk)
			{
				iCountry = iC;
				iMode = iCab;
				uTVStandard = uStd;
				iFreqTable = iCab;
			}
			return bOk;
		}

		/// <summary>
		/// Loads the frequency table of the country for antenna (iCable 0) or cable (1) and scans
		/// it, lowest frequency first, raising ChannelScanned(frequency, highest frequency, ref stop)
		/// for each channel; a handler that sets stop ends the scan and keeps the channels found so
		/// far. The channels with a station become the table's scanned channels; channel gets the
		/// last channel found.
		/// </summary>
		public bool SetFrequencyTable2(int iCountry, int iCable, int iScanMode, int iReserved, ref tag_freq_channel_s channel)
		{
			if (!m_bInit || iCountry <= 0 || (iCable != 0 && iCable != 1))
				return false;
			bool bCable = iCable == 1;
			List<int> stations = null;
			bool bOk = Update(delegate (BoxState s)
			{
				if (!HasTuner(s))
					return false;
				s.Country = iCountry;
				s.Cable = bCable;
				stations = new List<int>(bCable ? s.StationsCable : s.StationsAir);
				return true;
			});
			if (!bOk)
				return false;

			List<KeyValuePair<int, int>> table = SimulatedBox.FrequencyTable(iCountry, bCable);
			int iMaxFreq = table[table.Count - 1].Value;
			List<int> found = new List<int>();
			tag_freq_channel_s last = new tag_freq_channel_s();
			for (int i = 0; i < table.Count; i++)
			{
				KeyValuePair<int, int> entry = table[i];
				if (stations.Contains(entry.Key))
				{
					found.Add(entry.Key);
					last.channel = entry.Key;
					last.startfreq = entry.Value - 1250;
					last.endfreq = entry.Value + 4750;
					last.scanfreq = entry.Value;
				}
				bool bStop = false;
				_IConfigHAVASrvEvents_ChannelScannedEventHandler handler = ChannelScanned;
				if (handler != null)
					handler(entry.Value, iMaxFreq, ref bStop);
				if (bStop)
					break;
				Thread.Sleep(SCAN_STEP_MS);
			}
			found.Sort();
			Update(delegate (BoxState s)
			{
				ScanResult scan = SimulatedBox.FindScan(s, iCountry, bCable);
				if (scan == null)
				{
					scan = new ScanResult { Country = iCountry, Cable = bCable };
					s.Scans.Add(scan);
				}
				scan.Channels = found;
				return true;
			});
			channel = last;
			return true;
		}

		/// <summary>
		/// Switches to the country's antenna (0) or cable (1) table without scanning.
		/// </summary>
		public bool SetFrequencyTable2Switch(int iCountry, int iFreqTable)
		{
			if (!m_bInit || iCountry <= 0 || (iFreqTable != 0 && iFreqTable != 1))
				return false;
			return Update(delegate (BoxState s)
			{
				if (!HasTuner(s))
					return false;
				s.Country = iCountry;
				s.Cable = iFreqTable == 1;
				return true;
			});
		}

		/// <summary>
		/// The number of channels the last scan of the current table found.
		/// </summary>
		public bool GetScannedChannels(ref int iChannels, ref int iReserved)
		{
			int iCount = 0;
			bool bOk = Query(delegate (BoxState s)
			{
				ScanResult scan = SimulatedBox.FindScan(s, s.Country, s.Cable);
				iCount = scan == null ? 0 : scan.Channels.Count;
				return HasTuner(s);
			});
			if (bOk)
			{
				iChannels = iCount;
				iReserved = 0;
			}
			return bOk;
		}

		public bool GetScannedChannel(int iIndex, ref int iChannel)
		{
			int iFound = 0;
			bool bOk = Query(delegate (BoxState s)
			{
				ScanResult scan = SimulatedBox.FindScan(s, s.Country, s.Cable);
				if (scan == null || iIndex < 0 || iIndex >= scan.Channels.Count)
					return false;
				iFound = scan.Channels[iIndex];
				return true;
			});
			if (bOk)
				iChannel = iFound;
			return bOk;
		}

		/// <summary>
		/// Changes the channel of the source on an input: the tuner's own channel for the tuner
		/// input, otherwise the IR blaster sends the digits to the device set for that input.
		/// </summary>
		public bool SwitchChannel(int iChannel, int iInput)
		{
			if (!m_bInit || iChannel <= 0 || iChannel > 9999)
				return false;
			return Update(delegate (BoxState s)
			{
				BoxInput input = SimulatedBox.FindInput(s, iInput);
				if (input != null && input.PhysicalType == 1)
				{
					if (!InTable(s, iChannel))
						return false;
					input.Channel = iChannel;
					s.TunerChannel = iChannel;
					return true;
				}
				IrDeviceSetting device = FindIrDevice(s, iInput);
				if (device == null || (device.DeviceType == 0 && device.DeviceId == 0))
				{
					m_iLastIRError = IR_ERR_NO_DEVICE;
					return false;
				}
				if (input != null)
					input.Channel = iChannel;
				string strDigits = iChannel.ToString().PadLeft(Math.Max(device.Digits, 1), '0');
				s.LastIrSent = "channel " + strDigits + (device.Enter != 0 ? " enter" : "") + " input " + iInput;
				m_iLastIRError = IR_ERR_NONE;
				return true;
			});
		}

		public bool SetDriverParam(enmHAVA_DRIVER_PARAM param, int iValue)
		{
			if (!m_bInit)
				return false;
			if (param != enmHAVA_DRIVER_PARAM.enmHAVA_PARAM_ENABLE_TIME_SHIFT_BUFFER || iValue < 0)
				return false;
			return Update(delegate (BoxState s) { s.TimeShiftClip = iValue; return true; });
		}

		#endregion

		#region IR blaster

		/// <summary>
		/// Opens the IR blaster and tuner through the box's capture filter; that opens the session
		/// too, as Init2 does without a user.
		/// </summary>
		public bool InitIRInterface(object filterInterface)
		{
			m_bIRInterfaceOpen = Query(delegate (BoxState s) { return true; });
			m_bInit |= m_bIRInterfaceOpen;
			return m_bIRInterfaceOpen;
		}

		public bool UnInitIRInterface(ref bool bIsOpen)
		{
			bIsOpen = m_bIRInterfaceOpen;
			m_bIRInterfaceOpen = false;
			return true;
		}

		/// <summary>
		/// The IR device set for an input, with its device type and code.
		/// </summary>
		public bool GetDeviceInfo2(int iInput, ref tag_irb_devinfo info, ref uint uDeviceType, ref uint uDeviceId, bool bApply)
		{
			if (iInput < 0 || iInput > 0xFF)
				return false;
			IrDeviceSetting device = null;
			bool bOk = Query(delegate (BoxState s)
			{
				device = FindIrDevice(s, iInput) ?? new IrDeviceSetting { Input = iInput };
				return true;
			});
			if (!bOk)
				return false;
			tag_irb_devinfo result = new tag_irb_devinfo();
			result.size = 136;
			result.input = iInput;
			result.devid = (int)device.DeviceId;
			result.key_time = device.KeyTime;
			result.min_time = device.MinTime;
			result.max_time = device.MaxTime;
			result.digits = device.Digits;
			result.enter = device.Enter;
			result.brand = SimulatedBox.SBytes(device.Brand, 0x20);
			result.model = SimulatedBox.SBytes(device.Model, 0x40);
			result.rc_tag = device.RcTag;
			result.send_key_mode = device.SendKeyMode;
			result.send_key_time = device.SendKeyTime;
			info = result;
			uDeviceType = device.DeviceType;
			uDeviceId = device.DeviceId;
			return true;
		}

		/// <summary>
		/// Sets the IR device for info.input with its device type and code.
		/// </summary>
		public bool SetDeviceInfo2(ref tag_irb_devinfo info, uint uDeviceType, uint uDeviceId, bool bApply)
		{
			tag_irb_devinfo value = info;
			if (!m_bInit || value.input < 0 || value.input > 0xFF)
				return false;
			if (value.digits < 1 || value.digits > 4 || value.min_time > value.max_time)
				return false;
			return Update(delegate (BoxState s)
			{
				IrDeviceSetting device = FindIrDevice(s, value.input);
				if (device == null)
				{
					device = new IrDeviceSetting { Input = value.input };
					s.IrDevices.Add(device);
				}
				device.DeviceType = uDeviceType;
				device.DeviceId = uDeviceId;
				device.KeyTime = Math.Max(value.min_time, Math.Min(value.max_time, value.key_time));
				device.MinTime = value.min_time;
				device.MaxTime = value.max_time;
				device.Digits = value.digits;
				device.Enter = value.enter;
				device.Brand = SimulatedBox.FromSBytes(value.brand);
				device.Model = SimulatedBox.FromSBytes(value.model);
				device.RcTag = value.rc_tag;
				device.SendKeyMode = value.send_key_mode;
				device.SendKeyTime = value.send_key_time;
				return true;
			});
		}

		/// <summary>
		/// Loads an IR code file into the IR blaster for a device type and code. iHardStatus is 0
		/// when it was taken, otherwise the IR error.
		/// </summary>
		public bool IRDownLoadDevice(uint uDeviceType, uint uDeviceSet, ref string strFile, ref int iHardStatus)
		{
			if (!m_bInit)
			{
				iHardStatus = m_iLastIRError = IR_ERR_NO_SESSION;
				return false;
			}
			IrCodeSet codes = SimulatedBox.ParseCodeFile(strFile);
			if (codes == null)
			{
				iHardStatus = m_iLastIRError = IR_ERR_BAD_FILE;
				return false;
			}
			codes.DeviceType = uDeviceType;
			codes.DeviceSet = uDeviceSet;
			bool bOk = Update(delegate (BoxState s)
			{
				s.CodeSets.RemoveAll(delegate (IrCodeSet c) { return c.DeviceType == uDeviceType && c.DeviceSet == uDeviceSet; });
				s.CodeSets.Add(codes);
				return true;
			});
			iHardStatus = m_iLastIRError = bOk ? IR_ERR_NONE : IR_ERR_NO_SESSION;
			return bOk;
		}

		public bool IRIsDeviceSupported(uint uDeviceType, uint uDeviceSet, ref bool bSupported)
		{
			bool bFound = false;
			bool bOk = Query(delegate (BoxState s) { bFound = FindCodes(s, uDeviceType, uDeviceSet) != null; return true; });
			if (bOk)
				bSupported = bFound;
			return bOk;
		}

		/// <summary>
		/// The keys of a loaded code set, one character per key code.
		/// </summary>
		public bool GetKeyMap(uint uDeviceType, uint uDeviceSet, ref string strKeyMap)
		{
			string strKeys = null;
			bool bOk = Query(delegate (BoxState s)
			{
				IrCodeSet codes = FindCodes(s, uDeviceType, uDeviceSet);
				if (codes == null)
				{
					m_iLastIRError = IR_ERR_NOT_SUPPORTED;
					return false;
				}
				StringBuilder sb = new StringBuilder();
				foreach (int iKey in codes.Keys)
					sb.Append((char)iKey);
				strKeys = sb.ToString();
				return true;
			});
			if (bOk)
				strKeyMap = strKeys;
			return bOk;
		}

		public bool GetLastIRError(ref int iError)
		{
			iError = m_iLastIRError;
			return true;
		}

		public bool GetLearnedDevice(uint uSet, uint uSub, ref string strBrand, ref string strModel, ref int iType)
		{
			LearnedDevice found = null;
			bool bOk = IrQuery(delegate (BoxState s)
			{
				found = SimulatedBox.FindLearned(s, uSet, uSub);
				if (found == null)
				{
					m_iLastIRError = IR_ERR_NO_DEVICE;
					return false;
				}
				return true;
			});
			if (bOk)
			{
				strBrand = found.Brand;
				strModel = found.Model;
				iType = found.Category;
			}
			return bOk;
		}

		/// <summary>
		/// Registers the learned device with its category (iCategory); non-empty names replace its
		/// brand and model. The stored names and category come back.
		/// </summary>
		public bool SetLearnedDevice(uint uSet, uint uSub, ref string strBrand, ref string strModel, ref int iCategory)
		{
			string strB = strBrand, strM = strModel;
			int iCat = iCategory;
			LearnedDevice stored = null;
			bool bOk = IrUpdate(delegate (BoxState s)
			{
				LearnedDevice device = SimulatedBox.FindLearned(s, uSet, uSub);
				if (device == null)
				{
					device = new LearnedDevice { Set = uSet, Sub = uSub };
					s.Learned.Add(device);
				}
				if (!string.IsNullOrEmpty(strB))
					device.Brand = strB;
				if (!string.IsNullOrEmpty(strM))
					device.Model = strM;
				device.Category = iCat;
				stored = device;
				return true;
			});
			if (bOk)
			{
				strBrand = stored.Brand;
				strModel = stored.Model;
				iCategory = stored.Category;
			}
			return bOk;
		}

		/// <summary>
		/// The learned keys of a device, one character per key code.
		/// </summary>
		public bool GetPatternList(uint uSet, uint uSub, ref string strKeyList)
		{
			string strKeys = null;
			bool bOk = IrQuery(delegate (BoxState s)
			{
				LearnedDevice device = SimulatedBox.FindLearned(s, uSet, uSub);
				StringBuilder sb = new StringBuilder();
				if (device != null)
				{
					foreach (LearnedPattern pattern in device.Patterns)
						sb.Append((char)pattern.Key);
				}
				strKeys = sb.ToString();
				return true;
			});
			if (bOk)
				strKeyList = strKeys;
			return bOk;
		}

		/// <summary>
		/// Stores a learned pattern under a key of the device (created when missing).
		/// </summary>
		public bool SetPattern(uint uSet, uint uSub, uint uKey, string strPattern, int iSize)
		{
			if (uKey == 0 || uKey > 0xFFFF || !SimulatedBox.IsPattern(strPattern, iSize))
			{
				m_iLastIRError = IR_ERR_BAD_PATTERN;
				return false;
			}
			return IrUpdate(delegate (BoxState s)
			{
				LearnedDevice device = SimulatedBox.FindLearned(s, uSet, uSub);
				if (device == null)
				{
					device = new LearnedDevice { Set = uSet, Sub = uSub };
					s.Learned.Add(device);
				}
				device.Patterns.RemoveAll(delegate (LearnedPattern p) { return p.Key == uKey; });
				device.Patterns.Add(new LearnedPattern { Key = uKey, Size = iSize, Pattern = strPattern });
				device.Patterns.Sort(delegate (LearnedPattern a, LearnedPattern b) { return a.Key.CompareTo(b.Key); });
				return true;
			});
		}

		/// <summary>
		/// Sends a key: the stored pattern of a learned device, or the key of a code set downloaded
		/// into the IR blaster (uSet its device type, uSub its device set).
		/// </summary>
		public bool SendPattern(uint uSet, uint uSub, sbyte key)
		{
			return IrUpdate(delegate (BoxState s)
			{
				LearnedDevice device = SimulatedBox.FindLearned(s, uSet, uSub);
				IrCodeSet codes = FindCodes(s, uSet, uSub);
				if (device == null && codes != null)
				{
					if (!codes.Keys.Contains(key))
					{
						m_iLastIRError = IR_ERR_NO_PATTERN;
						return false;
					}
					s.LastIrSent = "key " + key + " device " + uSet + "/" + uSub;
					return true;
				}
				if (device == null)
				{
					m_iLastIRError = IR_ERR_NO_DEVICE;
					return false;
				}
				LearnedPattern pattern = device.Patterns.Find(delegate (LearnedPattern p) { return p.Key == (uint)key; });
				if (pattern == null)
				{
					m_iLastIRError = IR_ERR_NO_PATTERN;
					return false;
				}
				s.LastIrSent = "pattern " + pattern.Key + ": " + pattern.Pattern;
				return true;
			});
		}

		public bool DeletePattern(uint uSet, uint uSub, uint uKey)
		{
			return IrUpdate(delegate (BoxState s)
			{
				LearnedDevice device = SimulatedBox.FindLearned(s, uSet, uSub);
				if (device == null || device.Patterns.RemoveAll(delegate (LearnedPattern p) { return p.Key == uKey; }) == 0)
				{
					m_iLastIRError = device == null ? IR_ERR_NO_DEVICE : IR_ERR_NO_PATTERN;
					return false;
				}
				return true;
			});
		}

		public bool DeleteAllPatterns(uint uSet, uint uSub)
		{
			return IrUpdate(delegate (BoxState s)
			{
				LearnedDevice device = SimulatedBox.FindLearned(s, uSet, uSub);
				if (device == null)
				{
					m_iLastIRError = IR_ERR_NO_DEVICE;
					return false;
				}
				device.Patterns.Clear();
				return true;
			});
		}

		/// <summary>
		/// Sends a pattern that is not stored (a test of a captured one).
		/// </summary>
		public bool SendIRPattern(int iKey, int iReserved, string strPattern, int iSize)
		{
			if (!SimulatedBox.IsPattern(strPattern, iSize))
			{
				m_iLastIRError = IR_ERR_BAD_PATTERN;
				return false;
			}
			return IrUpdate(delegate (BoxState s)
			{
				s.LastIrSent = "pattern " + iKey + ": " + strPattern;
				return true;
			});
		}

		/// <summary>
		/// Listens on the box's IR receiver for the key; with a remote control pointed at the box
		/// its timings come back, otherwise the last IR error becomes a learning timeout.
		/// </summary>
		public bool LearnAndGetPattern(uint uKey, ref string strPattern, ref int iSize)
		{
			if (!m_bInit)
			{
				m_iLastIRError = IR_ERR_NO_SESSION;
				return false;
			}
			Thread.Sleep(LEARN_LISTEN_MS);
			string strCaptured = null;
			int iCaptured = 0;
			bool bOk = Query(delegate (BoxState s)
			{
				if (!s.RemoteInFront)
					return false;
				strCaptured = SimulatedBox.CapturePattern(s, uKey, out iCaptured);
				return true;
			});
			if (!bOk)
			{
				m_iLastIRError = IR_ERR_LEARN_TIMEOUT;
				return false;
			}
			strPattern = strCaptured;
			iSize = iCaptured;
			m_iLastIRError = IR_ERR_NONE;
			return true;
		}

		#endregion

		#region Firmware

		/// <summary>
		/// Writes a firmware image into the box, raising UpdateProgressFirmWare(done, total) as it
		/// goes; the box then runs the image's firmware version. iNextVersion is the version
		/// ValidateFirmwareFile read from the image, which the image must still hold, or the file
		/// type the wizard's own firmware pages pass (0, any image), or -1 (not validated).
		/// </summary>
		public bool UpdateFirmware(string strImageFile, int iNextVersion)
		{
			if (!m_bLoggedIn)
				return false;
			FirmwareImage image = SimulatedBox.ParseImage(strImageFile);
			if (image == null || (iNextVersion > 0 && (uint)iNextVersion != image.Firmware))
				return false;
			if (!Query(delegate (BoxState s) { return s.HardwareVersion / 1000000 == image.Hardware / 1000000; }))
				return false;
			for (int i = 0; i <= FIRMWARE_STEPS; i++)
			{
				_IConfigHAVASrvEvents_UpdateProgressFirmWareEventHandler handler = UpdateProgressFirmWare;
				if (handler != null)
					handler(i, FIRMWARE_STEPS);
				if (i < FIRMWARE_STEPS)
					Thread.Sleep(FIRMWARE_STEP_MS);
			}
			return Update(delegate (BoxState s) { s.FirmwareVersion = image.Firmware; return true; });
		}

		#endregion

		#region Clock

		/// <summary>
		/// The box's clock (seconds since 1970, UTC; ulong.MaxValue while it is not set) and its
		/// time zone id. Needs no session.
		/// </summary>
		public bool GetTime(ref ulong uTime, ref ulong uTimeZoneId)
		{
			ulong uT = 0, uZone = 0;
			bool bOk = SimulatedBox.Read(delegate (BoxState s)
			{
				if (!SimulatedBox.IsReachable(s))
					return false;
				uT = s.ClockSet ? (ulong)((long)SimulatedBox.UnixNow() + s.ClockOffsetSeconds) : ulong.MaxValue;
				uZone = s.TimeZoneId;
				return true;
			});
			if (bOk)
			{
				uTime = uT;
				uTimeZoneId = uZone;
			}
			return bOk;
		}

		/// <summary>
		/// Sets the clock (unless uTime is ulong.MaxValue) and the time zone (unless uTimeZoneId is
		/// 0). Needs no session.
		/// </summary>
		public bool SetTime(ulong uTime, ulong uTimeZoneId)
		{
			return SimulatedBox.Change(delegate (BoxState s)
			{
				if (!SimulatedBox.IsReachable(s))
					return false;
				if (uTime != ulong.MaxValue)
				{
					s.ClockSet = true;
					s.ClockOffsetSeconds = (long)uTime - (long)SimulatedBox.UnixNow();
				}
				if (uTimeZoneId != 0)
					s.TimeZoneId = uTimeZoneId;
				return true;
			});
		}

		/// <summary>
		/// The time servers separated by commas, the preferred one first.
		/// </summary>
		public bool GetNtpServerList(ref string strServers, ref ulong uReserved)
		{
			string strList = null;
			bool bOk = Query(delegate (BoxState s) { strList = string.Join(",", s.TimeServers.ToArray()); return true; });
			if (bOk)
			{
				strServers = strList;
				uReserved = 0;
			}
			return bOk;
		}

		/// <summary>
		/// Adds a time server of the user's and makes it the preferred one.
		/// </summary>
		public bool SetCustomNtpServer(string strServer)
		{
			if (!m_bInit || !IsHostName(strServer))
				return false;
			return Update(delegate (BoxState s)
			{
				s.TimeServers.RemoveAll(delegate (string t) { return string.Equals(t, strServer, StringComparison.OrdinalIgnoreCase); });
				s.TimeServers.Insert(0, strServer.Trim());
				return true;
			});
		}

		/// <summary>
		/// Makes a listed time server the preferred one.
		/// </summary>
		public bool SetPreferredNtpServer(string strServer)
		{
			if (!m_bInit || string.IsNullOrEmpty(strServer))
				return false;
			return Update(delegate (BoxState s)
			{
				int iIndex = s.TimeServers.FindIndex(delegate (string t) { return string.Equals(t, strServer, StringComparison.OrdinalIgnoreCase); });
				if (iIndex < 0)
					return false;
				string strFound = s.TimeServers[iIndex];
				s.TimeServers.RemoveAt(iIndex);
				s.TimeServers.Insert(0, strFound);
				return true;
			});
		}

		/// <summary>
		/// Starts a synchronisation with the preferred time server. It needs the box's way out to
		/// the home network; it is in progress for a moment, then done (GetNtpStatus).
		/// </summary>
		public bool ForceNtpUpdate()
		{
			if (!m_bInit)
				return false;
			return Update(delegate (BoxState s)
			{
				if (s.TimeServers.Count == 0)
					return false;
				s.SyncServer = s.TimeServers[0];
				s.LastSyncAttempt = SimulatedBox.UnixNow();
				if (!SimulatedBox.HasUplink(s) || !IsHostName(s.SyncServer))
				{
					s.SyncStatus = (int)enmSyncStatus.enmSyncStatus_Failed;
					return true;
				}
				s.SyncStatus = (int)enmSyncStatus.enmSyncStatus_InProgress;
				s.SyncDoneTicks = DateTime.UtcNow.AddMilliseconds(1500).Ticks;
				return true;
			});
		}

		/// <summary>
		/// The time server used last, the time of the last good synchronisation (uLastSync), the
		/// time of the last attempt (uLastAttempt) and the state (0 never, 1 done, in progress,
		/// failed).
		/// </summary>
		public bool GetNtpStatus(int iReserved, ref string strServer, ref ulong uLastSync, ref ulong uLastAttempt, ref int iStatus)
		{
			string strS = null;
			ulong uSync = 0, uAttempt = 0;
			int iState = SYNC_NEVER;
			bool bOk = Update(delegate (BoxState s)
			{
				if (s.SyncStatus == (int)enmSyncStatus.enmSyncStatus_InProgress && DateTime.UtcNow.Ticks >= s.SyncDoneTicks)
				{
					s.SyncStatus = SYNC_DONE;
					s.LastSync = SimulatedBox.UnixNow();
					s.ClockSet = true;
					s.ClockOffsetSeconds = 0;
				}
				strS = s.SyncServer;
				uSync = s.LastSync;
				uAttempt = s.LastSyncAttempt;
				iState = s.SyncStatus;
				return true;
			});
			if (bOk)
			{
				strServer = strS;
				uLastSync = uSync;
				uLastAttempt = uAttempt;
				iStatus = iState;
			}
			return bOk;
		}

		#endregion

		#region USB

		/// <summary>
		/// Whether the box has USB, and how many devices are on it.
		/// </summary>
		public bool USBScan(ref int iCount, ref string strServerParam)
		{
			int iDevices = 0;
			bool bHasUsb = false;
			bool bOk = Query(delegate (BoxState s) { bHasUsb = s.HasUsb; iDevices = s.Usb.Count; return true; });
			if (!bOk)
			{
				iCount = -1;
				return false;
			}
			iCount = bHasUsb ? iDevices : 0;
			strServerParam = "usb";
			return bHasUsb;
		}

		public bool USBInfo(int iIndex, ref tag_usb_info_s info)
		{
			tag_usb_info_s result = new tag_usb_info_s();
			bool bOk = Query(delegate (BoxState s)
			{
				if (!s.HasUsb || iIndex < 0 || iIndex >= s.Usb.Count)
					return false;
				UsbDevice device = s.Usb[iIndex];
				result.size = 116;
				result.port = device.Port;
				result.type = (tagUSB_DEVICE_TYPE)device.Type;
				result.speed = (tagUSB_SPEED_MODE)device.Speed;
				result.manufacturer = SimulatedBox.SBytes(device.Manufacturer, 0x20);
				result.product = SimulatedBox.SBytes(device.Product, 0x40);
				result.inst_id = device.InstId;
				return true;
			});
			if (bOk)
				info = result;
			return bOk;
		}

		#endregion

		#region UPnP test

		/// <summary>
		/// Starts the UPnP control point on this machine; it does not need the box session.
		/// </summary>
		public bool UPnPTest_Initialize()
		{
			m_bUPnPInit = true;
			return true;
		}

		public bool UPnPTest_DeInitialize()
		{
			UPnPTest_StopEnumeratingDevices();
			m_bUPnPInit = false;
			return true;
		}

		/// <summary>
		/// Starts a UPnP search on this machine's network. While it runs, the box (if it answers
		/// UPnP and is reachable) is reported by UPnPTestDeviceAdded, then UPnPTestSearchCompleted;
		/// afterwards its recording starting or stopping, or its going away, are reported until
		/// the search is stopped.
		/// </summary>
		public bool UPnPTest_EnumerateDevices()
		{
			if (!m_bUPnPInit)
				return false;
			UPnPTest_StopEnumeratingDevices();
			m_bUPnPStop = false;
			m_bUPnPDeviceFound = false;
			m_threadUPnP = new Thread(new ThreadStart(UPnPSearch));
			m_threadUPnP.IsBackground = true;
			m_threadUPnP.Start();
			return true;
		}

		public bool UPnPTest_StopEnumeratingDevices()
		{
			m_bUPnPStop = true;
			Thread thread = m_threadUPnP;
			if (thread != null && thread != Thread.CurrentThread)
				thread.Join(2000);
			m_threadUPnP = null;
			return true;
		}

		/// <summary>
		/// Selects the box found by the search; it answers with UPnPTestSystemUpdated shortly after.
		/// </summary>
		public bool UPnPTest_SelectDevice()
		{
			if (!m_bUPnPInit || !m_bUPnPDeviceFound)
				return false;
			Thread thread = new Thread(new ThreadStart(delegate
			{
				Thread.Sleep(300);
				if (m_bUPnPStop || !Query(delegate (BoxState s) { return s.UpnpEnabled; }))
					return;
				_IConfigHAVASrvEvents_UPnPTestSystemUpdatedEventHandler handler = UPnPTestSystemUpdated;
				if (handler != null)
					handler();
			}));
			thread.IsBackground = true;
			thread.Start();
			return true;
		}

		void UPnPSearch()
		{
			Thread.Sleep(300);
			if (m_bUPnPStop)
				return;
			bool bRecording = false;
			bool bAnswers = SimulatedBox.Read(delegate (BoxState s)
			{
				bRecording = s.Recording;
				return s.UpnpEnabled && SimulatedBox.IsReachable(s);
			});
			if (bAnswers)
			{
				m_bUPnPDeviceFound = true;
				_IConfigHAVASrvEvents_UPnPTestDeviceAddedEventHandler added = UPnPTestDeviceAdded;
				if (added != null)
					added();
			}
			Thread.Sleep(100);
			if (m_bUPnPStop)
				return;
			_IConfigHAVASrvEvents_UPnPTestSearchCompletedEventHandler completed = UPnPTestSearchCompleted;
			if (completed != null)
				completed();
			while (!m_bUPnPStop && m_bUPnPDeviceFound)
			{
				Thread.Sleep(300);
				bool bNowRecording = false;
				bool bStillThere = SimulatedBox.Read(delegate (BoxState s)
				{
					bNowRecording = s.Recording;
					return s.UpnpEnabled && SimulatedBox.IsReachable(s);
				});
				if (m_bUPnPStop)
					break;
				if (!bStillThere)
				{
					m_bUPnPDeviceFound = false;
					_IConfigHAVASrvEvents_UPnPTestCDSDiedEventHandler died = UPnPTestCDSDied;
					if (died != null)
						died();
					_IConfigHAVASrvEvents_UPnPTestDeviceRemovedEventHandler removed = UPnPTestDeviceRemoved;
					if (removed != null)
						removed();
					break;
				}
				if (bNowRecording != bRecording)
				{
					bRecording = bNowRecording;
					if (bRecording)
					{
						_IConfigHAVASrvEvents_UPnPTestRecordingStartedEventEventHandler started = UPnPTestRecordingStartedEvent;
						if (started != null)
							started();
					}
					else
					{
						_IConfigHAVASrvEvents_UPnPTestRecordingStoppedEventEventHandler stopped = UPnPTestRecordingStoppedEvent;
						if (stopped != null)
							stopped();
					}
				}
			}
		}

		#endregion

		#region What the box derives

		/// <summary>
		/// Reads the state when the box answers.
		/// </summary>
		bool Query(Func<BoxState, bool> query)
		{
			return SimulatedBox.Read(delegate (BoxState s) { return SimulatedBox.IsReachable(s) && query(s); });
		}

		/// <summary>
		/// Changes the state when the session is open and the box answers.
		/// </summary>
		bool Update(Func<BoxState, bool> change)
		{
			if (!m_bInit)
				return false;
			return SimulatedBox.Change(delegate (BoxState s) { return SimulatedBox.IsReachable(s) && change(s); });
		}

		bool IrQuery(Func<BoxState, bool> query)
		{
			if (!m_bInit)
			{
				m_iLastIRError = IR_ERR_NO_SESSION;
				return false;
			}
			m_iLastIRError = IR_ERR_NONE;
			return Query(query);
		}

		bool IrUpdate(Func<BoxState, bool> change)
		{
			if (!m_bInit)
			{
				m_iLastIRError = IR_ERR_NO_SESSION;
				return false;
			}
			m_iLastIRError = IR_ERR_NONE;
			return Update(change);
		}

		static bool IsEthernet(enmNIC_IDX nic)
		{
			return nic == enmNIC_IDX.enmNIC_IDX_ETH || nic == enmNIC_IDX.eEthernetPort || nic == enmNIC_IDX.enmNIC_DMNMFI;
		}

		static bool HasTuner(BoxState s)
		{
			foreach (BoxInput input in s.Inputs)
			{
				if (input.PhysicalType == 1)
					return true;
			}
			return false;
		}

		static bool HasStorage(BoxState s)
		{
			if (!s.HasUsb)
				return false;
			foreach (UsbDevice device in s.Usb)
			{
				if (device.Type == (int)tagUSB_DEVICE_TYPE.USB_DEVICE_TYPE_MASS_STORAGE_DEVICE)
					return true;
			}
			return false;
		}

		static bool InTable(BoxState s, int iChannel)
		{
			foreach (KeyValuePair<int, int> entry in SimulatedBox.FrequencyTable(s.Country, s.Cable))
			{
				if (entry.Key == iChannel)
					return true;
			}
			return false;
		}

		static bool TunerHasStation(BoxState s)
		{
			return (s.Cable ? s.StationsCable : s.StationsAir).Contains(s.TunerChannel);
		}

		static IrDeviceSetting FindIrDevice(BoxState s, int iInput)
		{
			return s.IrDevices.Find(delegate (IrDeviceSetting d) { return d.Input == iInput; });
		}

		static IrCodeSet FindCodes(BoxState s, uint uType, uint uSet)
		{
			return s.CodeSets.Find(delegate (IrCodeSet c) { return c.DeviceType == uType && c.DeviceSet == uSet; })
				?? SimulatedBox.BuiltInCodes(uType, uSet);
		}

		static __MIDL___MIDL_itf_HAVASrvConfig_0000_0004 EthernetStatus(BoxState s)
		{
			if (!s.Ethernet.Plugged)
				return __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.eNICState_Down;
			if (!s.Ethernet.Dhcp && !SimulatedBox.IsIPv4(s.Ethernet.Ip))
				return __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.eIPState_Configuring;
			return __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.eIPState_Configured;
		}

		static __MIDL___MIDL_itf_HAVASrvConfig_0000_0004 WifiStatus(BoxState s)
		{
			if (!s.HasWifi)
				return __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Absent;
			if (s.Wifi.Mode == 3)
				return __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Connected;
			if (SimulatedBox.WifiClientConnected(s))
				return __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Connected;
			if (SimulatedBox.WifiClientAssociating(s))
				return __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Associating;
			return __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Disconnected;
		}

		/// <summary>
		/// The wired port's address: a static one as set, else the box's address while plugged.
		/// </summary>
		static string EthernetIp(BoxState s)
		{
			if (!s.Ethernet.Plugged)
				return "";
			return s.Ethernet.Dhcp ? s.Address : s.Ethernet.Ip;
		}

		/// <summary>
		/// The Wi-Fi NIC's address: a static one as set, else the box's address (127.0.0.2 when the
		/// cable carries 127.0.0.1).
		/// </summary>
		static string WifiIp(BoxState s)
		{
			if (WifiStatus(s) != __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Connected)
				return "";
			if (s.Wifi.Mode == 2 && !s.Wifi.Dhcp)
				return s.Wifi.Ip;
			return s.Ethernet.Plugged ? "127.0.0.2" : s.Address;
		}

		static int WifiChannel(BoxState s)
		{
			if (s.Wifi.Mode == 3)
				return s.Ap.Channel;
			if (!SimulatedBox.WifiClientConnected(s))
				return -1;
			if (s.Wifi.Channel > 0)
				return s.Wifi.Channel;
			BoxNetwork net = SimulatedBox.FindNetwork(s, s.Wifi.Ssid);
			return net == null ? -1 : net.Channel;
		}

		static int P2pStatus(BoxState s)
		{
			if (s.RemoteChannelFlags == 0)
				return P2P_IDLE;
			if (!SimulatedBox.HasUplink(s))
				return P2P_REGISTERING;
			return s.RemoteClients > 0 ? P2P_CONNECTED : P2P_ACCEPTING;
		}

		static tag_hvc_status_s2 Status2(BoxState s)
		{
			tag_hvc_status_s2 result = new tag_hvc_status_s2();
			result.size = 80;
			result.locks = 1;
			result.local_cnc = s.LocalClients;
			result.p2p_cnc = s.RemoteClients;
			result.rpc_cnc = 1;
			result.upnp_status = s.UpnpEnabled && SimulatedBox.HasUplink(s) ? __MIDL___MIDL_itf_HAVASrvConfig_0000_0005.enmUPNP_PORTMAP_SUCCESS : __MIDL___MIDL_itf_HAVASrvConfig_0000_0005.enmUPNP_PORTMAP_UNKNOWN;
			result.upnp_port = s.UpnpEnabled ? s.RemotePort : 0;
			result.configured = s.Configured;
			result.rem_configured = s.RemoteChannelFlags != 0 ? 1 : 0;
			result.external_port = s.RemotePort;
			result.p2p_status = P2pStatus(s);
			result.p2p_error = 0;
			result.external_ip = Address(SimulatedBox.HasUplink(s) ? s.Address : "");
			BoxInput input = SimulatedBox.FindInput(s, s.CurrentInput);
			result.tv_channel = (input != null && input.PhysicalType != 1 && input.Channel > 0) ? input.Channel : s.TunerChannel;
			return result;
		}

		static __MIDL___MIDL_itf_HAVASrvConfig_0000_0001 Address(string strAddress)
		{
			__MIDL___MIDL_itf_HAVASrvConfig_0000_0001 address = new __MIDL___MIDL_itf_HAVASrvConfig_0000_0001();
			address.ip6 = new int[3];
			address.ip4 = SimulatedBox.Ip4(strAddress);
			return address;
		}

		/// <summary>
		/// A key as the box stores it: the first iLength characters (a hex WEP key as its
		/// characters).
		/// </summary>
		static string KeyText(string strKey, int iLength)
		{
			string strText = SimulatedBox.NormalizeKey(strKey ?? "");
			if (iLength > 0 && iLength < strText.Length)
				strText = strText.Substring(0, iLength);
			return strText;
		}

		static bool IsHostName(string strServer)
		{
			return !string.IsNullOrEmpty(strServer) && Uri.CheckHostName(strServer.Trim()) != UriHostNameType.Unknown;
		}

		#endregion
	}
}
