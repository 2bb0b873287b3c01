/*
 * Pushes the chosen network, address, name server, encryption, channel and band settings into
 * m_HAVAConfig, saves them to the device, then moves the PC's wireless card onto the home network
 * and checks the link. UpdateHAVASettingsTOConfigDll only stages values on m_HAVAConfig. They
 * reach the device when SetWiFiSettingsToHAVA calls UpdateHavaServerSettings, which runs
 * SaveConfig before the device link is dropped. SetWiFiSettingsToHAVA advances
 * m_HAVAConfigurationStages as the PC changes networks. StopGraph ends the aspect-ratio thread and
 * idles or tears down the recorder. Each method catches exceptions, logs them and returns false.
 */
using System;
using System.Resources;
using System.Threading;
using System.Net.NetworkInformation; 
using System.Windows.Forms;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Security.Principal;
using HAVASrvConfigLib;
using HAVAConfigLib;
using RemViewCnfgLib;
using System.Runtime.InteropServices;
using DrvInstallCtrl;

namespace HAVAFullSetup
{
	public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		private bool UpdateHAVASettingsTOConfigDll(string strSSID, bool bWepKeyEnabled, short iMode)
		{
			try
			{
				// The link is opened only when missing, and if TCPIPConnect(true) fails the method
				// returns false before any setting is touched.
				if (!m_HAVAConfig.IsHAVAConnected())
				{
					if (!TCPIPConnect(true))
					{
						return false;
					}
				}

				LogTrace("Settings for Configuring HAVA......");
                LogTrace("Mode : " + iMode.ToString());
				m_HAVAConfig.Mode = iMode;

				LogTrace("SSID : " + strSSID);
				m_HAVAConfig.SSID = strSSID;
				m_HAVAConfig.SetIPAuto(m_bConfigureDHCP);
				LogTrace("DHCP : " + m_bConfigureDHCP.ToString());
				// Static address, mask and gateway are sent only when DHCP is off; with DHCP on
				// these fields are left as the device had them.
				if (!m_bConfigureDHCP)
				{
					m_HAVAConfig.IPAddr = m_strServerIP;
					m_HAVAConfig.MaskAddr = m_strServerMask;
					m_HAVAConfig.GateAddr = m_strServerGateway;
					LogTrace("IP : " + m_strServerIP + "Mask : " + m_strServerMask + "Gateway : " + m_strServerGateway);
				}
				m_HAVAConfig.EnableAutoDNS(m_bAutoDNS);
				LogTrace("DNS : " + m_bAutoDNS.ToString());
				
				if (!m_bAutoDNS)
				{
					m_HAVAConfig.DNSAddrPrefered = m_strPrefferedDnsServer;
					// An empty alternate server is skipped, so whatever alternate the device
					// already held is kept.
					if (m_strAlternateDnsServer.Length!= 0)
						m_HAVAConfig.DNSAddrAlternate  = m_strAlternateDnsServer;
					LogTrace("DNS: " + m_strPrefferedDnsServer + "Alternate DNS : " + m_strAlternateDnsServer);
				}
				if (bWepKeyEnabled)
				{
					// EncMode 1 is the default for an enabled key; auth modes 3, 4 or 5 switch to
					// EncMode 3 and force the key index to 1, e.g. m_iWepAuthMode 4 gives EncMode
					// 3 and SetKey(1, 1, ...). The overwrite of m_iKeyIndex persists for later
					// calls.
					m_HAVAConfig.EncMode = 1;
					if ((3u == m_iWepAuthMode) || (4u == m_iWepAuthMode) || (5u == m_iWepAuthMode))
					{
						m_HAVAConfig.EncMode = 3;
						m_iKeyIndex = 1;
					}

					m_HAVAConfig.SetKey(m_iKeyIndex, m_iKeyIndex, m_sNewKey, m_iNewKeyLen);
					LogTrace("Encrption: 1 Key Length : " + m_iNewKeyLen.ToString());
				}
				else
				{
					LogTrace("Encryption: 0");
					m_HAVAConfig.EncMode = 0;
				}
                if (m_bSetChannel)
                {
                    m_HAVAConfig.HAVAChannel = m_lChannel;
                }
                else
                {
                    // Channel 0 is sent whenever no channel was chosen.
                    m_HAVAConfig.HAVAChannel = 0;
                }
                if (m_bSetChannel)
                {
                    LogTrace("Channel  : " + m_lChannel.ToString());
                }
                else
                {
                    LogTrace("Channel  : 0" );					
                }
                LogTrace("Band : " + m_lBand.ToString());
                m_HAVAConfig.HAVABand = m_lBand;
			}
			catch(Exception er)
			{
				LogTrace(er.Message);
				LogError(er);
				return false;
			}
			return true;
		}


		/// <summary>
		/// Sends the settings to the HAVA and connects the client to the home Wi-Fi network
		/// </summary>
		/// <param name="bConnectToHomeSSID">
		/// true - to connect to the network's access point
		/// false - to only check the client's connection
		/// </param>
		///<param name="bWepKeyChecked"/>
		///<param name="strHomeSsid"/> 
		///<param name="bCheckReconnectedSSID"/> 
		/// <returns>
		/// true - if successfull
		/// false - if unsuccessfull
		/// </returns>

		private bool SetWiFiSettingsToHAVA(bool bConnectToHomeSSID, bool bWepKeyChecked, string strHomeSsid, bool bCheckReconnectedSSID)
		{ 
			try
			{
				//Check the access point settings in the HAVA
				if (UpdateHavaServerSettings())
				{
					m_ConfigureHAVADevice.AccessPointMode = false;

					if(!m_HAVAConfig.IsHAVAConnected())
					{
						LogTrace("Force TCPDisconnect for !m_HAVAConfig.IsHAVAConnected()");
					}

					// Disconnect runs whether or not the link is still up, so the device is always
					// released before the PC changes networks.
					m_HAVAConfig.Disconnect();

					if(!bConnectToHomeSSID)
					{
						// In check-only mode the result is kept in m_bConnectingToHAVA, but the
						// method returns false either way.
						m_bConnectingToHAVA = CheckPCConnectedToAccessPoint(strHomeSsid, false);//check if someother network connected.
						return false;
					}
					else
					{
						// The client address is reset and renewed before the card is switched, and
						// a failed renewal aborts the switch.
						ResetClientIPAddress();
						m_HAVAConfigurationStages = HAVAConfigurationStages.enmConnectingToHomeNetwork; 
						bool bIPChanged = false;

						if(!RenewIPAddress(false,ref bIPChanged))
						{
							return false;
						}
                    
						bool bConnected;
						if (bConnectToHomeSSID)//The client is asked to connect to the Wi-Fi network
						{
							m_HAVAConfigurationStages = HAVAConfigurationStages.enmConnectingToHomeNetwork;
							LogTrace("Connecting to SSID ", strHomeSsid);
							// Infrastructure mode must be set before the profile is applied;
							// failure stops the method.
							if (!m_HAVAConfig.SetInfrastructureMode(m_sWiFiCardName, true))
							{ 
								LogTrace("SetInfrastructureMode Failed");
								return false;
							}

							bConnected = false;

							#region In case of disabled SSID Beacon
							// Always connect using the profile, also when the SSID is hidden
							LogTrace("Connect to SSID", strHomeSsid);

							if (bWepKeyChecked)
							{
								bConnected = m_HAVAConfig.ConfigureProtectedSSID2(m_sWiFiCardName, strHomeSsid, m_sNewKey, m_iNewKeyLen, m_iKeyLocalIndex, m_iWepAuthMode);
							}           
							else
							{
								bConnected = m_HAVAConfig.ConfigureSSID(m_sWiFiCardName, strHomeSsid);
							}

							// A failed profile is only logged; ValidateWiFiConnected below decides
							// whether the card actually joined.
							if (!bConnected)
							{
								LogError("Unable to connect to SSID : " + strHomeSsid);
							}
							#endregion
						}
						m_bConnectingToHAVA = ValidateWiFiConnected(m_sWiFiCardName, m_iWZCTimeOut);
						// If the connection check fails, control leaves this block and the method
						// returns false.
						if (m_bConnectingToHAVA)
						{
							if (CheckPCConnectedToAccessPoint(strHomeSsid, true))
							{
								bIPChanged = false;
								// Renewal gets one retry: reconnect with ConnectToAccessPoint,
								// then renew again; a failure at either step returns false.
								if (!ForceRenewIPAddress(ref bIPChanged))
								{
									LogTrace("SetWiFiSettingsToHAVA: ForceRenewIPAddress FAILED");
									if (!ConnectToAccessPoint(strHomeSsid))
									{
										return false;
									}
									if (!ForceRenewIPAddress(ref bIPChanged))
									{
										LogTrace("SetWiFiSettingsToHAVA: ForceRenewIPAddress FAILED twice");
										return false;
									}
								}
								// An unchanged address is only logged and does not fail the
								// method.
								if (!bIPChanged)
								{
									LogTrace("SetWiFiSettingsToHAVA: ForceRenewIPAddress returned !WiFiConnected");
								}

								// The access point is checked again after renewal; only then does
								// the stage advance and the method return true.
								if (!CheckPCConnectedToAccessPoint(strHomeSsid,true))
								{
									LogTrace("SetWiFiSettingsToHAVA: CheckPCConnectedToAccessPoint(" + strHomeSsid + ") FAILED");
									return false;
								}
								m_HAVAConfigurationStages = HAVAConfigurationStages.enmEstablishingConnectionWithHAVA;
								return true;
							}
							return false;
						}
						return false;
					}  
				}
				 
				else
				{
                 
					// When saving to the device fails, control goes to Network_CheckWiFiSettings
					// with the location set to enmCheckWiFiSettings, and the method returns true.
					m_ThrdCurrentLocation = SetupLocation.enmCheckWiFiSettings;
					Network_CheckWiFiSettings();
                 
					return true;
				}
			}
			catch(Exception er)
			{
				LogTrace(er.Message);
				LogError(er);
			}
			return false;
		}
		/// <summary>
		/// To Update the access point settings in the HAVA
		/// </summary>
		private bool UpdateHavaServerSettings()
		{
			try
			{
              
					// The SaveConfig result maps directly to the return value; an exception also
					// returns false.
					if (m_HAVAConfig.SaveConfig())
					{
						LogTrace("Send Settings to HAVA succeeded");
					}
					else
					{
						LogTrace("Send Settings to HAVA failed");
						return false;
					}
              
			}
			catch(Exception er)
			{
				LogTrace(er.Message);
				LogError(er);
				return false;
			}
			return true;
		}


		
		/// <summary>
		/// To stop Graph.
		/// </summary>
		private bool StopGraph(bool bDestroyGraph)
		{
			try
			{
                // The flag is set before Join so the thread's loop can see it and exit; Join then
                // blocks until the thread ends.
                m_stopMaintainingAspectRatio = true;

				// wait for the thread to end
				if(m_threadMaintainAspectRatio != null)
				{
					m_threadMaintainAspectRatio.Join();
				}
				
				// This loop keeps raising the flag until the thread is no longer alive; after a
				// completed Join it exits at once.
				while (m_threadMaintainAspectRatio != null && m_threadMaintainAspectRatio.IsAlive)
				{
					m_stopMaintainingAspectRatio = true;
					Thread.Sleep(1);
				}
				m_threadMaintainAspectRatio = null;

				LogTrace("Aspect Ratio Maintainance thread ended externally.");

				// With no recorder the method still returns true.
				if(m_Recorder != null)
				{
					// Only a running recorder is moved to idle.
					if(m_Recorder.State == MnsmtdRecdr.RECMMSTATE.RECMMSTATE_RUN)
					{
						m_Recorder.State = MnsmtdRecdr.RECMMSTATE.RECMMSTATE_IDLE;
						LogTrace("StopGraph -- Graph stopped");
					}
					// Uninit runs only when the caller asks for it and m_bDestroyGraph is still
					// set; clearing the flag prevents a second Uninit. The else branch also logs
					// when the caller did not ask.
					if(bDestroyGraph && m_bDestroyGraph)
					{
						m_Recorder.Uninit();
						m_bDestroyGraph = false;
						LogTrace("StopGraph -- Graph destoyed");
					}
					else
					{
						LogTrace("StopGraph -- Graph already destoyed");
					}
				}
				return true;
			}
			catch (Exception er)
			{
				LogTrace(er.Message);
				LogError(er);
			}
			return false;
		}  
	}
}
