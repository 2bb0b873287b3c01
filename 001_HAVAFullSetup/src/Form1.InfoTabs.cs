/*
 * Reads the device's status through the m_HAVASrvConfig object and turns it into rows and labels
 * on the information tabs: wireless, remote access, USB and storage, and date and time. Each tab
 * method asks the config object for raw structures and converts them to text: packed IP bytes,
 * mask lengths, Linux times and kilobyte counts. It keeps the results in m_str fields shared with
 * the rest of the form, then clears and refills that tab's ListView or labels. The tab methods
 * catch every exception, log it with LogTrace and LogError, and still return true, so a failed
 * read can leave fields holding text from an earlier call. RestartUPnPSearch drives the discovery
 * state kept in m_enumUPnPStatus and the UPnP flags.
 */
namespace HAVAFullSetup
{
	using System;
	using System.Resources;
	using System.Text;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Net;
	using System.Threading;
	using System.Management;
	using System.ServiceProcess;
	using System.Diagnostics.Eventing.Reader;
	using HAVAFullSetup.Utils;
	using MnsnMessageBox = HAVAFullSetup.MelnoroMessage.MelnoroMessageBox;
	using HAVASrvConfigLib;
	using HAVAConfigLib;

	public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Windows shell API that writes a byte count into the buffer as short readable text with a
		/// unit, such as KB or MB. The public overload below supplies the buffer.
		/// </summary>
		[DllImport("Shlwapi.dll", CharSet=CharSet.Auto)]
		public static extern Int64 StrFormatByteSize (
			Int64 fileSize,
			[MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer,
			int bufferSize);

		// Copied from ConfigHAVA.h
		enum P2P_SESSION_STATUS {
			/// <summary>
			/// The numeric values must match the p2p_status the device reports, because
			/// GetRemoteTabInformation compares that field against these values cast to int.
			/// </summary>
			P2P_SESSION_IDLE = 0,		    //!< none
			P2P_SESSION_REGISTERING = 1,	//!< waiting for Rendezvous to set up external port (no transaction: go to IDLE if failed)
			P2P_SESSION_ACCEPTING = 2,	    //!< called from RegisterResp, tell HAVAServer (SetP2pInfo) and send out SessionInit
			P2P_SESSION_CONNECTING = 3,	    //!< called from SetP2pInfo or SessionInit, send out SessionInitAck (w/ external port)
			P2P_SESSION_CONNECTED = 4,	    //!< after all sent out, p2p tunnel connected, notify HAVAServer
			P2P_SESSION_DISCONNECTED = 5,   //!< session is cleared after time-out (60s) or network changes
			P2P_SESSION_FAILED = 6,		    //!< SetP2pInfo reports failure
			P2P_SESSION_UPNPFAILED = 7
		};

		/// <summary>
		/// Discovery state used by RestartUPnPSearch: WaitingForResponse is set only after both
		/// initialization and enumeration calls succeed.
		/// </summary>
		private enum enumUPnPStatus
		{
			enumUPnPStatus_None = 0,
			enumUPnPStatus_WaitingForResponse = 1,
			enumUPnPStatus_ResponseReceived_Success = 2,
			enumUPnPStatus_OK = 3,
			enumUPnPStatus_ResponseNotReceived = 4,
			enumUPnPStatus_NOTOK = 5
		};

		//add time control
		private bool DateTimeTab_UpdateTimeLabels()
		{
			try
			{
				// UInt64.MaxValue marks "no time received": if GetTime fails the value stays
				// unchanged, and the label then shows the alternative text instead of a date.
				UInt64 ulTime = UInt64.MaxValue;
				UInt64 ulId = 0ul;
				if (!m_HAVASrvConfig.GetTime(ref ulTime, ref ulId))
				{
					LogTrace("GetTime failed");
				}
				// Finds the time zone whose Id matches the device's zone id. Id 0 never matches,
				// so iTimeZone stays -1, the zone name falls back to "UTC" and no local conversion
				// is done.
				TimeZoneUtils.BuildClientTimeZones();
				int iTimeZone = -1;
				for (int i=0; i < TimeZoneUtils.g_tziClientTimeZones.Count; ++i)
				{
					TimeZoneUtils.TIME_ZONE_INFO TZ = (TimeZoneUtils.TIME_ZONE_INFO) TimeZoneUtils.g_tziClientTimeZones[i];
					if (0ul != ulId && TZ.Id == ulId)
					{
						// The combo is set to the same index i as the list entry, so its items
						// must be in the same order as g_tziClientTimeZones. The check avoids
						// raising a selection change when the index is already correct.
						if (0 < this.comboTimeZones.Items.Count && this.comboTimeZones.SelectedIndex != i)
						{
							this.comboTimeZones.SelectedIndex = i;
						}
						iTimeZone = i;
						break;
					}
				}

				string strZoneName = "UTC";
				if (0 <= iTimeZone && iTimeZone < TimeZoneUtils.g_tziClientTimeZones.Count)
				{
					TimeZoneUtils.TIME_ZONE_INFO TZ = (TimeZoneUtils.TIME_ZONE_INFO) TimeZoneUtils.g_tziClientTimeZones[iTimeZone];
					strZoneName = TZ.Display;
					// Shortens the display name. "(GMT-05:00) Eastern Time (US & Canada)" loses
					// everything up to the ")" and the leading space, leaving "Eastern Time (US &
					// Canada)". A name with two or more commas is cut after the second one, so
					// "Amsterdam, Berlin, Bern, Rome" becomes "Amsterdam, Berlin,...".
					if (strZoneName.StartsWith("(GMT"))
					{
						strZoneName = strZoneName.Substring(1 + strZoneName.IndexOf(")"));
					}
					strZoneName = strZoneName.TrimStart(" ".ToCharArray());
					int iComma = strZoneName.IndexOf(",",0);
					if (0 < iComma)
					{
						iComma = strZoneName.IndexOf(",",iComma+1);
						if (0 < iComma)
						{
							strZoneName = strZoneName.Substring(0,iComma+1) + "...";
						}
					}
				}

				if (UInt64.MaxValue != ulTime)
				{
					// The device time arrives in UTC as Linux time. It is shown unconverted when
					// no zone matched.
					DateTime DT = TimeZoneUtils.FromLinuxTime(ulTime);
					DateTime DTLocal = DT;
					if (0 <= iTimeZone && iTimeZone < TimeZoneUtils.g_tziClientTimeZones.Count)
					{
						TimeZoneUtils.TIME_ZONE_INFO TZ = (TimeZoneUtils.TIME_ZONE_INFO) TimeZoneUtils.g_tziClientTimeZones[iTimeZone];
						TimeZoneUtils.UTC2Local(TZ, DT, ref DTLocal);
					}
					this.labelCurrentTime.Text = ResourceReader.GetString("str_648") + DTLocal.ToLongDateString() + ", " + DTLocal.ToShortTimeString();
					if (0 < strZoneName.Length)
					{
						this.labelCurrentTime.Text += " (" + strZoneName + ")";
					}
				}
				else
				{
					this.labelCurrentTime.Text = ResourceReader.GetString("str_649");
				}

				this.labelLastSyncTime.Text = "";
				String strServer = null;
				UInt64 ulTimeSync0 = UInt64.MaxValue;
				UInt64 ulTimeSync1 = UInt64.MaxValue;
				Int32 iTimeSyncStatus = 0;
				if (!m_HAVASrvConfig.GetNtpStatus(/*Reserved*/0, ref strServer, ref ulTimeSync0, ref ulTimeSync1, ref iTimeSyncStatus))
				{
					LogTrace("GetNtpStatus failed");
					this.labelLastSyncTime.Text = "Failed to obtain internet time synchronization status";
				}
				else
				{
					// While the device reports a sync in progress, the loop polls up to 20 times
					// at 500 ms, which blocks this thread for at most about 10 seconds. Update()
					// repaints the label at once because the message loop cannot run during the
					// sleeps.
					int iWaitCounter = 20;
					int iWaitMilliSeconds = 500;
					for (int i=1; (int)HAVASrvConfigLib.enmSyncStatus.enmSyncStatus_InProgress == iTimeSyncStatus && i <= iWaitCounter; ++i)
					{
						this.labelLastSyncTime.Text = "Please wait while clock is being synchronized with internet time server...";
						this.labelLastSyncTime.Update();
						System.Threading.Thread.Sleep(iWaitMilliSeconds);
						if (!m_HAVASrvConfig.GetNtpStatus(/*Reserved*/0, ref strServer, ref ulTimeSync0, ref ulTimeSync1, ref iTimeSyncStatus))
						{
							// Failures reported during the waiting loop are likely not serious
							break;
						}
					}

					// Still in progress after the wait, or after a failed poll ended the loop
					// early, is shown as an error.
					if ((int)HAVASrvConfigLib.enmSyncStatus.enmSyncStatus_InProgress == iTimeSyncStatus)
					{
						this.labelLastSyncTime.Text = "Error synchronizing with internet time server.";
					}
					else if ((int)HAVASrvConfigLib.enmSyncStatus.enmSyncStatus_Failed == iTimeSyncStatus)
					{
						this.labelLastSyncTime.Text = "Error synchronizing with internet time server ";
						// In the failed case ulTimeSync1 is the time shown. 0 and UInt64.MaxValue
						// both mean no time, and the date is then left off.
						if (UInt64.MaxValue != ulTimeSync1 && 0ul != ulTimeSync1)
						{
							DateTime DT1 = TimeZoneUtils.FromLinuxTime(ulTimeSync1);
							DateTime DTLocal1 = DT1;
							if (0 <= iTimeZone && iTimeZone < TimeZoneUtils.g_tziClientTimeZones.Count)
							{
								TimeZoneUtils.TIME_ZONE_INFO TZ = (TimeZoneUtils.TIME_ZONE_INFO) TimeZoneUtils.g_tziClientTimeZones[iTimeZone];
								TimeZoneUtils.UTC2Local(TZ, DT1, ref DTLocal1);
							}
							this.labelLastSyncTime.Text += ResourceReader.GetString("str_656");
							this.labelLastSyncTime.Text += DTLocal1.ToShortDateString() + ", " + DTLocal1.ToShortTimeString();
						}
					}
					else if (UInt64.MaxValue != ulTimeSync0 && 0ul != ulTimeSync0)
					{
						DateTime DT0 = TimeZoneUtils.FromLinuxTime(ulTimeSync0);
						DateTime DTLocal0 = DT0;
						if (0 <= iTimeZone && iTimeZone < TimeZoneUtils.g_tziClientTimeZones.Count)
						{
							TimeZoneUtils.TIME_ZONE_INFO TZ = (TimeZoneUtils.TIME_ZONE_INFO) TimeZoneUtils.g_tziClientTimeZones[iTimeZone];
							TimeZoneUtils.UTC2Local(TZ, DT0, ref DTLocal0);
						}
						this.labelLastSyncTime.Text = ResourceReader.GetString("str_655");
						if (0 < strServer.Length)
						{
							string strExtraneous = "\t\r\n,; ";
							strServer = strServer.Trim(strExtraneous.ToCharArray());
							if (0 < strServer.Length)
							{
								this.labelLastSyncTime.Text += "'" + strServer + "' ";
							}
						}
						this.labelLastSyncTime.Text += ResourceReader.GetString("str_656");
						this.labelLastSyncTime.Text += DTLocal0.ToShortDateString() + ", " + DTLocal0.ToShortTimeString();
					}
					else if (0 == iTimeSyncStatus)
					{
						this.labelLastSyncTime.Text = "Failed to obtain the last synchronization time";
					}
				}
			}
			catch (System.Exception theException)
			{
				LogTrace( theException.Message );
				LogError( theException );
			}

			return (true);
		}

		private bool DateTimeTab_UpdateNtpServersCombo()
		{
			try
			{
				// The device returns every server in one string. Splitting on tab, CR, LF, comma,
				// semicolon and space gives empty parts between neighboring separators, and those
				// are skipped.
				string strNtpServerList = null;
				UInt64 ulReserved = 0ul;
				string strExtraneous = "\t\r\n,; ";
				if (!m_HAVASrvConfig.GetNtpServerList(ref strNtpServerList,ref ulReserved))
				{
					LogTrace("DateTimeTab_UpdateNtpServersCombo::GetNtpServerList failed");
				}
				else
				{
					string[] Servers = strNtpServerList.Split(strExtraneous.ToCharArray());
					this.comboTimeServers.Items.Clear();
					foreach (string strServer in Servers)
					{
						// FindStringExact ignores case, so a server that is already listed in any
						// letter case is not added twice.
						if (0 < strServer.Length && 0 > this.comboTimeServers.FindStringExact(strServer))
						{
							this.comboTimeServers.Items.Add(strServer as Object);
						}
					}
					if (0 < this.comboTimeServers.Items.Count && this.comboTimeServers.SelectedIndex != 0)
					{
						this.comboTimeServers.SelectedIndex = 0;
					}
					// Adding the user's server is allowed only when the text box is not empty and
					// its text is not already in the list.
					this.buttonAddTimeServer.Enabled = (0 <  this.textUserTimeServer.Text.Length 
												  && 0 > this.comboTimeServers.FindStringExact(this.textUserTimeServer.Text));
				}
			}
			catch (System.Exception theException)
			{
				LogTrace( theException.Message );
				LogError( theException );		
			}
			return (true);
		}
		//-------------------------------------
		// WIRELESS INFO TAB 
		//-------------------------------------
		private bool GetWirelessTabDetails()
		{
			try
			{	
				HAVASrvConfigLib.HAVA_Config HAVAConfig = new HAVASrvConfigLib.HAVA_Config();
				HAVASrvConfigLib.tag_hvc_nic_status_s CurNICStatus = new HAVASrvConfigLib.tag_hvc_nic_status_s();

				bool bResult1 = m_HAVASrvConfig.GetConfig2(HAVASrvConfigLib.enmNIC_IDX.enmNIC_IDX_WIFI, ref HAVAConfig);
					if(bResult1)
					{
						// Mode values 2 and 3 are the managed and access-point modes named in the
						// case comments. Any other mode leaves the mode text empty.
						switch(HAVAConfig.mode)
						{
							case 2:	//conf->mode == ::enmNicMode_Managed
							{
								this.m_strHAVAWirelessMode = m_strManaged;
								break;
							}
							case 3:	//conf->mode == ::enmNicMode_mAP	
							{
								this.m_strHAVAWirelessMode = m_strAccpoint;
								break;
							}
							default:
							{
								this.m_strHAVAWirelessMode = "";
								break;
							}

						}
					
					
						int iIPFlags   = 0;
						int dynamicIP  = 0;
						int iGateway   = 0;
					
							if(m_HAVASrvConfig.GetIPFlags(ref HAVAConfig,ref iIPFlags,ref dynamicIP,ref iGateway))
							{
								if(HAVAConfig.mode == 2)
								{
									// Only managed mode gets an addressing suffix. It reads as
									// dynamic only when both iIPFlags and dynamicIP are 1, and as
									// static otherwise.
									if(iIPFlags == 1 && dynamicIP == 1)
									{
										m_strHAVAWirelessMode = m_strHAVAWirelessMode + " - " + m_strDynamicIP;
									}
									else
									{
										m_strHAVAWirelessMode = m_strHAVAWirelessMode + " - " + m_strStaticIP;
									}
								}
							}

							//Ip, Subnet Mask, Gateway, Status

							string strIPAddress = "";
							bool bResult2 = m_HAVASrvConfig.GetNICStatus(HAVASrvConfigLib.enmNIC_IDX.enmNIC_IDX_WIFI,ref CurNICStatus,ref strIPAddress);
							if(bResult2)
							{
								// Address, mask and gateway are shown in access-point mode, or in
								// managed mode once the adapter is connected. In every other case
								// the three fields are blanked.
								if( 
									(Int32)HAVAConfig.mode == 3 ||
									((Int32)HAVAConfig.mode == 2  && (Int32)CurNICStatus.nic_status == (Int32)HAVASrvConfigLib.__MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Connected)
									)							
								{
									this.m_strHAVAIPAddress  = strIPAddress;	

									UInt32 val = 0;

									for(int i=0; i< CurNICStatus.masklen; i++)
									{
										val >>= 1;
										val  |= (UInt32)(0x1) <<  31;
									}
									//  for 4 bytes resolution
									string strMask = "";
									byte[] bValue  = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((int)val));
									UInt32 MaskVal = System.BitConverter.ToUInt32(bValue,0);
									Int64 MaskLongVal = System.Convert.ToInt64(MaskVal);
									strMask  = (new IPAddress(MaskLongVal)).ToString();
									
									m_strHAVASubnetMask = strMask;


									string strGateWay=""; 
									// A zero gateway is shown as an empty string. IPAddress takes
									// the first octet from the low byte of ip4.
									if(0 < CurNICStatus.gw.ip4)
									{
										strGateWay = (new IPAddress((long)CurNICStatus.gw.ip4)).ToString();
									}
									m_strHAVAGateway = strGateWay;
								}
								else
								{
									m_strHAVAIPAddress  = "";
									m_strHAVASubnetMask = "";
									m_strHAVAGateway    = "";
								}

								switch(CurNICStatus.nic_status)
								
								{
									// An absent adapter, and the disabled state below, clear
									// m_bHAVAWirelessMode. An all-zero MAC address further down
									// clears it as well.
									case HAVASrvConfigLib.__MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Absent:
									{
										m_strHAVAWirelessStatus = m_strAbsent;

										// Turn off WiFi completely on a device which does not have WiFi adapters
										//	MEMS-04581: Clean up unused Wireless related code
										//	
										LogTrace("Disable WiFi INFO tab: nic_status==-1 from GetConfig2(enmNIC_IDX_WIFI)");
										m_bHAVAWirelessMode = false;
													
										break;
									}
									case HAVASrvConfigLib.__MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_NoHavaSoftAP:
									{
										//
										// among the 3 failure latent states
										// latent succeed state is HVA_NET_NICSTATUS_CONNECTED
										//

										m_strHAVAWirelessStatus = m_strDisabled;

										// Turn off WiFi completely on a device which WiFi adapter is disabled completely
										//	MEMS-04581: Clean up unused Wireless related code
										//	
										LogTrace("Disable WiFi INFO tab: nic_status==0 from GetConfig2(enmNIC_IDX_WIFI)");
										m_bHAVAWirelessMode = false;

										break;
									}
									case HAVASrvConfigLib.__MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Disconnected:
									{
										m_strHAVAWirelessStatus = m_strDisconnected;
										break;
									}
									case HAVASrvConfigLib.__MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Associating:
									{
										m_strHAVAWirelessStatus = m_strObtainingIP;
										break;
									}
									case HAVASrvConfigLib.__MIDL___MIDL_itf_HAVASrvConfig_0000_0004.enmNicStatus_Connected:
									{
										m_strHAVAWirelessStatus = m_strConnected;
										break;
									}
									default:
									{
										m_strHAVAWirelessStatus = "";
										break;
									}
								}

							}
					

					
							//AP mode
							HAVASrvConfigLib.hvc_apsetup APSetup = new HAVASrvConfigLib.hvc_apsetup();
							
							if(m_HAVASrvConfig.GetAPConfig((Int32)HAVASrvConfigLib.enmNIC_IDX.enmNIC_IDX_WIFI, ref APSetup))
							{
								if((Int32)HAVAConfig.mode == 3)
								{
									Byte[] StartIP = APSetup.dhcp_first_ip;
									string strStartIP = "";

									if(StartIP.Length > 0)
									{
										UInt32 val1;
									
										val1  = (UInt32)StartIP[3] << 24;
										val1 += (UInt32)StartIP[2] << 16;
										val1 += (UInt32)StartIP[1] <<  8;
										val1 += (UInt32)StartIP[0] ;
										strStartIP  = (new IPAddress(val1)).ToString();
									}

									int iDot = strStartIP.LastIndexOf(".");
									if(-1 != iDot)
									{
										string strStartIP1 = strStartIP.Substring(0,iDot+1);
										string strPart     = strStartIP.Substring(iDot+1,strStartIP.Length - (iDot+1));
										int iPart          = System.Convert.ToInt32(strPart);
	
										iPart = iPart + APSetup.dhcp_ip_count;													
										string strStartIP2 = strStartIP1 + iPart.ToString();													
			
											this.m_strHAVAWirelessIPRange = strStartIP + " - " + strStartIP2;											
									}
								}
								else
								{
									this.m_strHAVAWirelessIPRange = "";
								}
							}

						}
					m_strHAVAMacID       = "";
					// The MAC address is built from the six bytes as uppercase hex pairs joined by
					// colons, for example "00:1A:2B:3C:4D:5E".
					string strMacID0 = HAVAConfig.mac_addr[0].ToString("X2");
					string strMacID1 = HAVAConfig.mac_addr[1].ToString("X2");
					string strMacID2 = HAVAConfig.mac_addr[2].ToString("X2");
					string strMacID3 = HAVAConfig.mac_addr[3].ToString("X2");
					string strMacID4 = HAVAConfig.mac_addr[4].ToString("X2");
					string strMacID5 = HAVAConfig.mac_addr[5].ToString("X2");
						m_strHAVAMacID = strMacID0 + ":" + strMacID1 + ":" + strMacID2 + ":" + strMacID3 + ":" + strMacID4 + ":" + strMacID5;

					if( HAVAConfig.mac_addr[0] == 0  &&
						HAVAConfig.mac_addr[1] == 0  &&
						HAVAConfig.mac_addr[2] == 0  &&
						HAVAConfig.mac_addr[3] == 0  &&
						HAVAConfig.mac_addr[4] == 0  &&
						HAVAConfig.mac_addr[5] == 0  
						)
					{
						// Turn off WiFi completely on a device which does not have WiFi adapters
						//	MEMS-04581: Clean up unused Wireless related code
						//			
						LogTrace("Disable WiFi INFO tab: mac_addr is zero from GetConfig2(enmNIC_IDX_WIFI)");
						m_bHAVAWirelessMode = false;
					}

					// Show WiFi Frequency or channel
					Int32 iFreq = HAVAConfig.freq;

					m_strWiFiChannel = "";
					// A frequency of -1 means none is reported, and the channel cell stays empty.
					if (-1 != iFreq)
					{
						m_strWiFiChannel = iFreq.ToString();
					}


					// Show WiFi Wireless Standard (802.11a or b or g)
					Int32 iStandard = HAVAConfig.standard;

					m_strWiFiBand = "";
					// Standard 0 or -1 shows the automatic setting, and 1, 2 and 3 show A, B and
					// G. Any other value leaves the band empty.
					if (0 == iStandard || -1 == iStandard)
					{
						m_strWiFiBand = m_strAuto;
					}
					else if (1 == iStandard)
					{
						m_strWiFiBand = "A";
					}
					else if (2 == iStandard)
					{
						m_strWiFiBand = "B";
					}
					else if (3 == iStandard)
					{
						m_strWiFiBand = "G";
					}

					listViewNetwork.GridLines = true;
					listViewNetwork.Items.Clear();
					
					ListViewItem listItem1 = new ListViewItem(new String[] {ResourceReader.GetString("str_524"), m_strHAVAWirelessMode}, -1);
					ListViewItem listItem2 = new ListViewItem(new String[] {ResourceReader.GetString("str_525"), m_strHAVAIPAddress}, -1);
					ListViewItem listItem3 = new ListViewItem(new String[] {ResourceReader.GetString("str_526"), m_strHAVASubnetMask}, -1);
					ListViewItem listItem4 = new ListViewItem(new String[] {ResourceReader.GetString("str_527"), m_strHAVAGateway}, -1);
					ListViewItem listItem5 = new ListViewItem(new String[] {ResourceReader.GetString("str_528"), m_strHAVAMacID}, -1);
					ListViewItem listItem6 = new ListViewItem(new String[] {ResourceReader.GetString("str_529"), m_strHAVAWirelessIPRange}, -1);
					ListViewItem listItem7 = new ListViewItem(new String[] {ResourceReader.GetString("str_530"), m_strHAVAWirelessStatus}, -1);
					ListViewItem listItem8 = new ListViewItem(new String[] {ResourceReader.GetString("str_531"), m_strWiFiBand}, -1);		//WiFi Band
					ListViewItem listItem9 = new ListViewItem(new String[] {ResourceReader.GetString("str_532"), m_strWiFiChannel}, -1);		// Channel
					// The rows are not added in variable order: the status row (listItem7) comes
					// before the IP range row (listItem6).
					listViewNetwork.Items.AddRange
						(new ListViewItem[] 
						{
							listItem1, listItem2, listItem3, 
							listItem4, listItem5, listItem7,
							listItem6, listItem8, listItem9
						});	

			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return true;
		}

		//-------------------------------------
		// REMOTE SETTING INFO TAB 
		//-------------------------------------
		private bool GetRemoteTabInformation()
		{
			try
			{
				//P2P server info
				HAVASrvConfigLib.hvc_broadcast BroadcastSettings = new HAVASrvConfigLib.hvc_broadcast();

				bool bResult = m_HAVASrvConfig.GetBCastConfig(ref BroadcastSettings);
					if(bResult)
					{	

						string strPort = BroadcastSettings.p2p_server_port.ToString();
						// The P2P server address bytes are packed low byte first, in the same way
						// as the DHCP start address on the wireless tab, so byte 0 becomes the
						// first octet.
						Byte[] IP    = BroadcastSettings.p2p_server_ip;
						string strIP = "";
						if(IP.Length > 0)
						{
							UInt32 val;
							val  = (UInt32)IP[3] << 24;
							val += (UInt32)IP[2] << 16;
							val += (UInt32)IP[1] <<  8;
							val += (UInt32)IP[0] ;
							strIP = (new IPAddress(val)).ToString();
						}

						this.m_strP2pServer = strIP + " : " + strPort;

					}

			

					//Remote Configured
					string SerialNumber ="";
					HAVASrvConfigLib.tag_hvc_status_s2 HavaGlobalSettings = new HAVASrvConfigLib.tag_hvc_status_s2();
					bResult = m_HAVASrvConfig.GetHavaStatus2(ref HavaGlobalSettings, ref SerialNumber);
					if(bResult)
					{

						if(1 == HavaGlobalSettings.rem_configured )
						{
							m_strHAVARemoteConfig = m_strYes;
						}
						else
						{
							m_strHAVARemoteConfig = m_strNo;
						}
											
						//p2p status
						switch((int)HavaGlobalSettings.p2p_status)
						{

							case ((int)P2P_SESSION_STATUS.P2P_SESSION_IDLE):				//fall through
							case ((int)P2P_SESSION_STATUS.P2P_SESSION_DISCONNECTED):		//fall through
							case ((int)P2P_SESSION_STATUS.P2P_SESSION_FAILED):
							{
								this.m_strP2pStatus = m_strDisconnected;
								break;
							}
							case ((int)P2P_SESSION_STATUS.P2P_SESSION_REGISTERING):		//fall through
							case ((int)P2P_SESSION_STATUS.P2P_SESSION_ACCEPTING):		//fall through
							case ((int)P2P_SESSION_STATUS.P2P_SESSION_CONNECTING):		//fall through
							case ((int)P2P_SESSION_STATUS.P2P_SESSION_CONNECTED):
							{
								this.m_strP2pStatus = m_strConnected;
								break;
							}
							default:
							{
								break;
							}


						}

						//Remote External Address
						 
						string strPort = HavaGlobalSettings.external_port.ToString();
						// The external address shown is the serial number returned with the
						// status, followed by the external port.
						m_strHAVARemoteExternalAddress = SerialNumber + " : " + strPort;
					
					}

					//Remote Central Server
					this.m_strHAVARemoteCentralServer = this.m_strRemoteCentralServerIP;
					
					GetHAVAIDKey();
	

			


			
					listViewAdvancedRemote.GridLines = true;
					listViewAdvancedRemote.Items.Clear();

					// construct the String[].  
					String[] RemoteFields1 = {ResourceReader.GetString("str_518"), m_strHAVARemoteConfig}; // "Remote access configured"
					String[] RemoteFields2 = {ResourceReader.GetString("str_519"), m_strHAVARemoteName}; // "Remote name"
					String[] RemoteFields3 = {ResourceReader.GetString("str_520"), m_strHAVARemoteExternalAddress}; // "Remote access address"
					String[] RemoteFields4 = {ResourceReader.GetString("str_521"), m_strHAVARemoteCentralServer}; // "Remote central server"

					// construct a ListViewItem with the above list. 
					ListViewItem listItem1 = new ListViewItem(RemoteFields1, -1);
					ListViewItem listItem2 = new ListViewItem(RemoteFields2, -1);
					ListViewItem listItem3 = new ListViewItem(RemoteFields3, -1);
					ListViewItem listItem4 = new ListViewItem(RemoteFields4, -1);
					// fix up "Remote central server" field for display

					string[] astrPartsRemoteCentalServer = m_strHAVARemoteCentralServer.Split(" ,".ToCharArray());
					string strCentralServers          = "";
					string strMore = "";
					int CentralServerCountLimit       = 0;
					int ServersAddedToString          = 0;
					foreach (string str in astrPartsRemoteCentalServer)
					{
						if(strCentralServers.Length < 50 && ServersAddedToString < 3)
						{
							if(strCentralServers.Length > 1)
							{
								strCentralServers += ", ";		
							}
							strCentralServers+=str;
							++ServersAddedToString;
						}
						else
						{
							if(strMore.Length > 1)
							{
								strMore += ", ";		
							}
							else
							{
								strCentralServers += ",";
							}
							strMore+=str;							
							++CentralServerCountLimit;
						}
					}

					listItem4.SubItems[1].Text	       = strCentralServers;
				

					// in columnar form
					String[] RemoteFields5 = {ResourceReader.GetString("str_522"), m_strP2pServer}; // "P2P server"
					String[] RemoteFields6 = {ResourceReader.GetString("str_523"), m_strP2pStatus}; // "P2P connection"
					
					ListViewItem listItem5 = new ListViewItem(RemoteFields5, -1);
					ListViewItem listItem6 = new ListViewItem(RemoteFields6, -1);

					this.listViewAdvancedRemote.Items.AddRange
						(new ListViewItem[] {listItem1, listItem2, listItem3, listItem4, listItem5, listItem6});
					// Add more central servers if available
					if(strMore.Length > 0)
					{
						// The extra row has an empty label cell and is inserted directly below the
						// central server row.
						listViewAdvancedRemote.Items.Insert(1+listViewAdvancedRemote.Items.IndexOf(listItem4), new ListViewItem(new String[] {"",strMore}, -1));	
					}



			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return true;
		}

		//-------------------------------------
		// USB INFO TAB 
		//-------------------------------------

		private string SByteToString(sbyte[] src)
		{
			// Copies signed bytes as characters up to the first zero and returns that prefix.
			// {72,105,0,...} gives "Hi", and an array with no zero is returned in full.
			char[] chars = new Char[src.Length];

			int strLength = 0;
			for(; strLength<src.Length; ++strLength)
			{
				chars[strLength] = (char)(byte)src[strLength];
				if(0 == chars[strLength])
				{
					break;
				}
			}
			string s = new String(chars);
			return(s.Substring(0,strLength));
		}

		private bool GetUSBTabInformation()
		{
			bool bHavaSeesStorageDevice = false;

			// Updates USB info on the Advanced Information Tab
			// Returns true if storage device is detected, else false.
			try
			{
				listViewAdvancedUSB.GridLines = true;
				listViewAdvancedUSB.Items.Clear();

				HAVASrvConfigLib.tag_usb_info_s UsbInfo = new HAVASrvConfigLib.tag_usb_info_s();
				int uiCnt = 0;
				string strServerParam = null;

				// USBScan reports whether USB is supported and how many devices are attached. When
				// it fails with a count of -1, a dialog offers to reboot the device.
				m_USBSupported = m_HAVASrvConfig.USBScan(ref uiCnt, ref strServerParam);
				if(true == m_USBSupported)
				{
						// The loop stops at the first device whose details cannot be read, so
						// later devices are not listed.
						for(int i1=0; i1<uiCnt; ++i1)
						{
							bool bResult = m_HAVASrvConfig.USBInfo(i1, ref UsbInfo);
							if(!bResult)
							{
								break;
							}
								string strManu = this.SByteToString(UsbInfo.manufacturer);
								string strModel = this.SByteToString(UsbInfo.product);
								string strType = "";
								
								switch(UsbInfo.type)
								{
									case HAVASrvConfigLib.tagUSB_DEVICE_TYPE.USB_DEVICE_TYPE_CAMERA:
										strType = ResourceReader.GetString("str_651");
										break;
									case HAVASrvConfigLib.tagUSB_DEVICE_TYPE.USB_DEVICE_TYPE_MASS_STORAGE_DEVICE:
										strType = ResourceReader.GetString("str_652");
										bHavaSeesStorageDevice = true;
										break;
									default:
										strType = ResourceReader.GetString("str_650");
										break;
								}

								string strPort = ResourceReader.GetString("str_653") +UsbInfo.port.ToString();
								string strInst = ResourceReader.GetString("str_654") +UsbInfo.inst_id.ToString();

								string [] strInfoArg;
								// Each row shows the port in the first column and, in the second,
								// the manufacturer, type, model and instance id joined by spaces.
								strInfoArg = new string [] {strPort, strManu + " " + strType + " " + strModel + " " + strInst};
								ListViewItem listItem = new ListViewItem(strInfoArg, -1);
								listViewAdvancedUSB.Items.Add(listItem);
						}
				}
				else if (-1 == uiCnt)
					// Non-HAVA device attached
					// HAVA got into trouble
					// Reboot?
				{
					LogTrace("HAVA has encountered an unrecoverable error.");
					MnsnMessageBox MyMessageBox = new MnsnMessageBox();
					MyMessageBox.Initialize(ResourceReader.GetString("str_678"), ResourceReader.GetString("wizard_name"), MnsnMessageBox.enmButtons.enmRebootCancel, true);
					DialogResult thing = MyMessageBox.ShowDialog();
					if (DialogResult.Yes == thing)
						if(null != m_HAVASrvConfig)
						{
							if(!m_HAVASrvConfig.RebootHava())
							{
								LogTrace("Reboot HAVA failed!");
							}
						}
				}

				// Storage details are read only when at least one attached device reported itself
				// as mass storage.
				if(true == bHavaSeesStorageDevice)
				{
					//get the registered drives
					bool bReturn;
					string strStorageStatus     = "";
					string strStorageSize       = "";
					string strStorageFreespace  = "";

					HAVASrvConfigLib.tag_recording_status_t RecStatus = new HAVASrvConfigLib.tag_recording_status_t();
					bReturn = m_HAVASrvConfig.GetHavaRecordingStatus((int)HAVASrvConfigLib.enmRecordGroup_t.enmRecordGroup_MicroSDCard,ref RecStatus);
					if(bReturn)
					{
						//Status 

						int iStrLen = 0;
						// storage_fs_id is a zero-terminated byte field. Only the bytes before the
						// first zero are decoded as ASCII to get the file-system name that is
						// compared below.
						for(; (iStrLen < RecStatus.storage_fs_id.Length) && (0 != RecStatus.storage_fs_id[iStrLen]) ; ++iStrLen)
						{}
						Byte[] FSBytes = new Byte[iStrLen];

						System.Buffer.BlockCopy(RecStatus.storage_fs_id,0,FSBytes,0,iStrLen);
						String strFsType = System.Text.Encoding.ASCII.GetString(FSBytes);
						if(strFsType == ResourceReader.GetString("str_663"))	// "ext2"
						{
							strStorageStatus = ResourceReader.GetString("str_664");	// "Secure"
						}
						else if (strFsType == ResourceReader.GetString("str_665"))			// "vfat"
						{
							strStorageStatus = ResourceReader.GetString("str_666");	// "Not supported"
						}
						else
						{
							strStorageStatus = ResourceReader.GetString("str_667");	// "Unknown"
						}

						//Size
						KBytesToString(ref strStorageSize, RecStatus.storage_size);

						//Free space
						if (KBytesToString(ref strStorageFreespace, RecStatus.storage_free_size))
						{
							strStorageFreespace += ResourceReader.GetString("str_668");	// " Free"
						}

						//Add to Listview
						String[] strStorageInfo = {ResourceReader.GetString("str_670"), strStorageStatus + ", " + strStorageSize + ", " + strStorageFreespace};
						ListViewItem listItem0 = new ListViewItem(strStorageInfo, -1);
						listViewAdvancedUSB.Items.Add(listItem0);	

					}

					// clear the tip area above the listview
					ClearTipArea();

					// remove "USB device(s) attached."
					int iItemCount = listViewAdvancedUSB.Items.Count;
					// Removes the first row whose label is the default "no device" text, if one
					// exists. The loop stops right after the removal, so the shifted indexes are
					// never used.
					for (int i=0; i<iItemCount; ++i)
					{
						if (listViewAdvancedUSB.Items[i].Text == ResourceReader.GetString("str_657"))
						{
							listViewAdvancedUSB.Items[i].Remove();
							break;
						}
					}

					m_bIsAdvancedInfoUSBTab = true;
					// Rewindows don't notify when USB drive removed on device, call explicitly
					PostMessage(this.Handle, WM_CUSTOM_MESSAGE_UPDATE_UPNP_UI, 0, 0);
				}
				else
				{
					String[] strDefaultInfo = {ResourceReader.GetString("str_657"), ResourceReader.GetString("str_662")};
					ListViewItem listDefaultItem = new ListViewItem(strDefaultInfo, -1);
					listViewAdvancedUSB.Items.Add(listDefaultItem);										
				}

			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return true;
		}

	public static string StrFormatByteSize(long fileSize)
		{
			// The buffer has room for 20 characters, which the shell call fills with text such as
			// "1.45 GB".
			StringBuilder buffer = new StringBuilder(20);
			StrFormatByteSize(fileSize,buffer,20);
			return buffer.ToString();
		}

		private bool KBytesToString(ref string sBytes, int iKBytes)
		{
			bool retVal;

			// A negative size shows the placeholder text and returns false, which tells the caller
			// not to add the free-space suffix.
			if (iKBytes < 0)
			{
				// Storage total size should always be non-negative.
				// If it is negative, then may have some problem to detect the SD card.
				// In this case just don't show "size" on wizard.
				sBytes = ResourceReader.GetString("str_669");
				retVal = false;
			}
			else
			{
				// The value is widened to long before multiplying by 1024. A 32 GB card reports
				// 33554432 KB, and that is 34359738368 bytes, which does not fit in an int.
				long lBytes = iKBytes;	// implicit conversion
				sBytes = StrFormatByteSize(lBytes * 1024);
				retVal = true;
			}

			return retVal;
		}

		private bool RestartUPnPSearch()
		{
			try
			{
				if(null != m_HAVASrvConfig)
				{
					// Tears down any running enumeration and resets the status to None before a
					// new search is started.
					if(m_enumUPnPStatus != enumUPnPStatus.enumUPnPStatus_WaitingForResponse
						|| m_enumUPnPStatus != enumUPnPStatus.enumUPnPStatus_None)
					{
						m_HAVASrvConfig.UPnPTest_StopEnumeratingDevices();
						m_HAVASrvConfig.UPnPTest_DeInitialize();
						m_enumUPnPStatus = enumUPnPStatus.enumUPnPStatus_None;
					}
					// Enumeration is started only after Initialize succeeds, because && stops at
					// the first false call. The status becomes WaitingForResponse only when both
					// calls succeed, and stays None otherwise.
					if( (enumUPnPStatus.enumUPnPStatus_WaitingForResponse != this.m_enumUPnPStatus)
						&&  m_HAVASrvConfig.UPnPTest_Initialize()
						&&	m_HAVASrvConfig.UPnPTest_EnumerateDevices()
						)
					{
						this.m_enumUPnPStatus = enumUPnPStatus.enumUPnPStatus_WaitingForResponse;
					}

					// The flags are reset even when the new search did not start, so device-added
					// and system-update results from the earlier search are dropped.
					m_bUPnPDeviceAdded = false;
					this.m_bRestartingUPnPSearch = true;

					this.m_bUPnPSysUpdated = false;

				}
			}
			catch(Exception ex)
			{
				LogTrace( ex.Message );
				LogError( ex );
			}

			return true;
		}

		/// <summary>
		/// Fills the date and time page: the box's time servers, the time-zone list and the time
		/// and last-sync labels. The zone combo holds the names of g_tziClientTimeZones in the
		/// list's own order, since the label update and comboTimeZones_SelectedIndexChanged take a
		/// combo index as an index into that list. The zones come from the host's registry; where
		/// it has no Time Zones key the list stays empty and the times are shown in UTC.
		/// </summary>
		private bool GetDateTimeTabInformation()
		{
			try
			{
				DateTimeTab_UpdateNtpServersCombo();
				this.comboTimeZones.Items.Clear();
				TimeZoneUtils.BuildClientTimeZones();
				foreach (TimeZoneUtils.TIME_ZONE_INFO TZ in TimeZoneUtils.g_tziClientTimeZones)
				{
					this.comboTimeZones.Items.Add(TZ.Display);
				}
				DateTimeTab_UpdateTimeLabels();
			}
			catch (System.Exception theException)
			{
				LogTrace( theException.Message );
				LogError( theException );
			}
			return true;
		}
	}
}
