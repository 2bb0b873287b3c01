/*
 * Renews the PC's address on the wireless card, scans for the device's network, checks the
 * device's lock state, polls whether the device answers, and starts or stops the Windows wireless
 * and device services. Most methods catch every exception, log it through LogTrace and LogError,
 * and still return true, so a true result often means only that no failure was reported.
 * CheckHAVAAvailable opens a session with InitHAVASrv, queries GetHAVAState on m_HAVASrvConfig,
 * then closes the session with UninitHAVASrv. The rest of the file positions labels and links for
 * mixed-style text, fills the shared help-text area, and passes advanced-setting changes to
 * UpdateAdvanceVideoSettings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics;
using System.Timers;
using System.Threading;
using System.Net;
using System.Management;
using System.Text;
using System.Xml.XPath;
using Microsoft.Win32;
using HAVAConfigLib;
using HAVAFullSetup.MelnoroMessage;
using HAVAFullSetup.MelnoroErrorLog;
using HAVAFullSetup.Utils;

namespace HAVAFullSetup
{	
	///////////////////////////////////////////////////////////////////////////////
	// Class: Form1 GUI launched at the start
	//
	///////////////////////////////////////////////////////////////////////////////
	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Forces the renew IP in windows.
		/// </summary>
		/// <param name="bWiFiConnected">WiFi Connection status output.</param>
		/// <returns>return the status of the method.</returns>
		private bool ForceRenewIPAddress(ref bool bWiFiConnected)
		{

			try
			{
				// The out flag is cleared first so it stays false if an exception ends the method
				// early. The card name is looked up only when m_sWiFiCardName is null and is then
				// cached there for later calls.
				bWiFiConnected = false;
				string strCardName = null;
				if( m_sWiFiCardName == null)
				{
					IsWiFiCardAvailable(ref strCardName, false );
					m_sWiFiCardName = strCardName;
					LogTrace("WiFiCard Name");
					LogTrace(strCardName);
				}

				string strCardID = null;
				// Because of the pre-decrement, iWait = 10 allows at most 9 failed checks, each
				// followed by a 500 ms sleep, so about 4.5 seconds of waiting before moving on.
				int iWait = 10;

				while( (!IsWiFiCardConnected( m_sWiFiCardName )) && (0 < --iWait) )
				{
					LogTrace("ForceRenewIPAddress: IsWiFiCardConnected(" + m_sWiFiCardName + ") FAILED");
					Thread.Sleep(500);
				}

				// The ID lookup runs only if the card reports connected after the wait; otherwise
				// strCardID stays null and becomes empty below.
				if (IsWiFiCardConnected( m_sWiFiCardName ))
				{
					iWait = 10;
					while( (!GetWiFiCardID( m_sWiFiCardName , ref strCardID)) && (0 < --iWait) )
					{
						LogTrace("ForceRenewIPAddress: GetWiFiCardID(" + m_sWiFiCardName + ") FAILED");
						Thread.Sleep(500);
					}
				}

				if (strCardID == null)
					strCardID = "";

				// bWiFiConnected is true only when a non-empty connection ID was found; the
				// release and renew below run even when the ID is empty.
				bWiFiConnected = (0 < strCardID.Length);

				LogTrace("ForceRenewIPAddress: Releasing the IP address of Wi Fi card");
				// A failed release is only logged, but a failed renew ends the method with false.
				if(!IPAddress( false, strCardID ) )
				{
					LogTrace("ForceRenewIPAddress: ipconfig/release FAILED");
				}

				LogTrace("ForceRenewIPAddress: Renewing the IP address of Wi Fi card");
				if(!IPAddress( true, strCardID ) )
				{
					LogTrace("ForceRenewIPAddress: ipconfig/renew FAILED");
					return false;
				}

				//delete the Arp entry
				LogTrace("ForceRenewIPAddress: Clearing the ARP cache" );
				// An empty argument makes ClearARP run arp with just -d and no adapter ID.
				ClearARP("");
				
				string hostIP = null;
				int normalWait = 500;
				bool goodIP = false;
				int loopCnt;
				for (loopCnt = 0; loopCnt < 20; loopCnt++)
				{
					//compare the IP Address now if it is 0.0.0.0 or !169.254.x.x, go ahead
					hostIP = m_HAVAConfig.GetCurrentIP(m_sWiFiCardName);
					LogTrace("ForceRenewIPAddress: PC IP Address", hostIP);
					//IP should not be 169.254.x.x
					if (hostIP != null && (hostIP.StartsWith("169.254.")))
					{
						goodIP = false;
						break;
					}
					//IP should not be 0.0.0.0
					if (hostIP != null && !hostIP.Equals("0.0.0.0"))
					{
						goodIP = true;
						break;
					}
					Thread.Sleep(normalWait);
				}

				// goodIP is false here either after a link-local address or after all 20 polls
				// still saw null or 0.0.0.0.
				if (!goodIP)
				{
					LogTrace("ForceRenewIPAddress: PC IP Address (wrong)", hostIP);
					return false;
				}
			}
			catch(System.Exception Ex)
			{
				// The exception is logged and the method reports failure.
				LogTrace(Ex.Message);
				LogError(Ex);
				return false;
			}
			return true;

		}

		/// <summary>
		/// Clears the ARP cache.
		/// </summary>
		/// <param name="strAdapterID">Adapter ID whose ARP cache needs to cleared.</param>
		/// <returns>Return the status of the method.</returns>
		private bool ClearARP(string strAdapterID)
		{
			try
			{
				// The argument is -d alone, or -d followed by the adapter ID in double quotes when
				// an ID is given.
				string strCommand = "-d ";
				if(strAdapterID != null && strAdapterID.Length > 0)
				{
					strCommand += "\"";
                    strCommand += strAdapterID;
					strCommand += "\"";
				}
				LogTrace("ARP.EXE", strCommand );

            using (System.Diagnostics.Process process = new System.Diagnostics.Process())
            {
            process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            process.StartInfo.Arguments = strCommand;
            process.StartInfo.FileName = "arp.exe";
            // Finally, start the hiddn arp process.
            if ( process.Start() )
            {
                // Blocks the calling thread until arp.exe exits; the exit code is not read, so any
                // run that starts counts as success.
                process.WaitForExit();
				return true;
            }
            }

            LogTrace("ARP -d release process failed");
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
			return false;
		}

		
		/// <summary>
		/// Returns the ID of WiFi card.
		/// </summary>
		/// <param name="strAdapterName">WiFi card name.</param>
		/// <param name="strCardID">Return the id of the card.</param>
		/// <returns>Return the status of the method.</returns>
		private bool GetWiFiCardID(string strAdapterName, ref string strCardID)
		{
			
			try
			{
				// A null or empty name returns false without querying WMI.
				if (strAdapterName==null || strAdapterName == "")
				{
					return false;
				}
				// NetConnectionStatus=2 limits the query to adapters that WMI reports as
				// connected.
				using (System.Management.ManagementObjectSearcher collection =
					new ManagementObjectSearcher ("SELECT * FROM Win32_NetworkAdapter WHERE NetConnectionStatus=2"))

				using (ManagementObjectCollection coll = collection.Get())

				foreach(ManagementObject obj in coll)
				using (obj)
				{

					string strName = 
						obj["Name"].ToString();

					string strNetConnectionID =
						(obj["NetConnectionID"] == null ? "":obj["NetConnectionID"].ToString()); 

					// The match works by containment: the WMI Name must appear inside
					// strAdapterName, and the adapter must have a connection name. The first such
					// adapter wins, and the method returns its NetConnectionID, the Windows
					// connection name, not its Name.
					if (strAdapterName.IndexOf(strName) != -1 && strNetConnectionID != "")
					{
						strCardID = strNetConnectionID;
						return true;
					}
				}
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}

			return false;
		}

		/// <summary>
		/// Checks whether the wifi card is compatible or not.
		/// </summary>
		/// <param name="strCardName">WiFi card name.</param>
		/// <returns>Return the status of the method.</returns>
		private bool IsWIFiCardCompatible(ref string strCardName)
		{
			// bResult is only the constant true that each flag test is compared against.
			bool bResult = true;
			try
			{

	
				// A null or empty card name counts as compatible.
				if(strCardName == null || strCardName.Length < 1)
					return true;

				int iAdapterType = 0;

				m_HAVAConfig.GetAdapterTypes(strCardName, ref iAdapterType);
			
				// The card is compatible when the type from GetAdapterTypes has the AT_Wireless
				// bit or the AT_NDIS bit set; with neither bit, or after an exception, the method
				// returns false.
				if (Convert.ToBoolean(iAdapterType & ((int) (ConfigureClass.AdapterTypes.AT_Wireless)) ) == bResult 
					|| Convert.ToBoolean(iAdapterType & ((int) (ConfigureClass.AdapterTypes.AT_NDIS)) ) == bResult)
					return true;
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
			return false;
		}

		/// <summary>
		/// Checks whether the wifi cards is available or not.
		/// </summary>
		/// <param name="strCardName">WiFi card name.</param>
		/// <param name="bAssignSSID">Flag indicates whether to assign SSID or not.</param>
		/// <returns>Return the status of the method.</returns>
		private bool IsWiFiCardAvailable(ref string strCardName, bool bAssignSSID)
		{
			try
			{

				// Any adapter exposing the 802.11 SSID class in the root\WMI namespace is treated
				// as a wireless card, and its InstanceName becomes the card name.
				ManagementClass oMClass = new ManagementClass ("root\\WMI","MSNdis_80211_ServiceSetIdentifier",null); 

				ManagementObjectCollection colMObj = oMClass.GetInstances();

				// Only the first instance is used, because the loop returns on its first pass.
				foreach(ManagementObject objMO in colMObj)
				{
					string strInstanceName = (string) objMO["InstanceName"];
					strCardName = strInstanceName;

					// When asked, also records the home network SSID: the active SSID if the card
					// is connected, otherwise an empty string.
					if(bAssignSSID)
					{
						if(IsWiFiCardConnected(strCardName))
						{
							string strSSID = m_HAVAConfig.GetActiveSSID(strCardName);
							m_sHomeNetworkSSID = strSSID;
						}
						else
						{
							m_sHomeNetworkSSID = "";
						}
					}
					return true;
				}
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
				// After an exception the name is blanked but the method still reports true.
				strCardName = "";
				return true;
			}
			// With no instances the result is false and a null name becomes empty; a non-null name
			// passed in is left unchanged.
			if(strCardName==null)
			{
				strCardName = "";
			}
			return false;
		}

		/// <summary>
		/// Checks whether HAVA SSID is available or not.
		/// </summary>
		/// <returns>Return the status of the method.</returns>
		private bool IsHAVASSIDAvailable()
		{
			// Always returns true. The scan result only picks the next wizard step: NetworkTab
			// when the device's SSID was seen, HAVAReset when it was not.
			bool bHavaAvailable = true;
			try
			{
				bHavaAvailable = SSIDAvailable(m_strHAVASSID);
				if (bHavaAvailable)
				{
					NetworkTab();
				}
				else
				{
					HAVAReset();
				}
			} 
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
			return true;
		}

		private bool SSIDAvailable(string strSSID)
		{
			bool bHAVAAvailable = false;
			try
			{
				// Scans on the cached card name for m_iSSIDScanTime. The cursor goes back to the
				// arrow on both the success path and the exception path.
				bHAVAAvailable = m_HAVAConfig.IsSSIdFound(strSSID, m_sWiFiCardName, m_iSSIDScanTime);
				this.Cursor = Cursors.Arrow;
			} 
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
				this.Cursor = Cursors.Arrow;
			}
			return bHAVAAvailable;
		}

		/// <summary>
		/// Checks whether HAVA is available or not.
		/// </summary>
		/// <returns></returns>
		private bool CheckHAVAAvailable(bool bApplyWaitTime, bool bSetUser)
		{
			// The state is polled only after InitHAVASrv returns true, and UninitHAVASrv closes
			// the session on every path. InitHAVASrv also returns true after its locked-device dialog
			// and after a caught exception, so polling follows in those cases too.
			bool bSuccess = false;
			try
			{

				//wait some time for the network switch by STD
				bSuccess = InitHAVASrv();

				if (bSuccess)
				{
					if(bApplyWaitTime)
					{
						// The deadline is m_iHAVABoxResetTimeout milliseconds from now. It is
						// doubled when a WEP SSID is set, the auth mode is 3, 4 or 5, and that
						// SSID equals the active one. With a 60000 ms timeout this gives 120000
						// ms.
						DateTime dtStart = DateTime.Now;
						DateTime dtEnd = dtStart.AddMilliseconds(m_iHAVABoxResetTimeout);
						if(m_sWepSSID != null && 0<m_sWepSSID.Length && ( 3 == m_iWepAuthMode || 4 == m_iWepAuthMode || 5 == m_iWepAuthMode ) )
						{
							if(m_sWiFiCardName == null)
							{
								m_sWiFiCardName = "";
							}
							//GET the current connected WiFi SSID
							string strCurrentSSID = m_HAVAConfig.GetActiveSSID( m_sWiFiCardName );
							if(m_sWepSSID == strCurrentSSID)
							{
								//add reboot time here as the connected SSID is the secured one
								dtEnd = dtEnd.AddMilliseconds(m_iHAVABoxResetTimeout);
							}
						}

						// Polls about once a second until GetHAVAState reports connected or the
						// deadline passes; bSuccess keeps the result of the last poll.
						while(dtEnd > DateTime.Now)
						{
							//set time
							HAVASrvConfigLib.ConfigHAVASrvClass objHavaSrvConfig = new HAVASrvConfigLib.ConfigHAVASrvClass();
							UInt64 iGmtTime = 0;
							UInt64 iGmtOffset = 0;
							if (objHavaSrvConfig.GetTime(ref iGmtTime, ref iGmtOffset))
							{
								// When the device reports UInt64.MaxValue as its time, the time is
								// replaced with the current UTC time converted by
								// TimeZoneUtils.ToLinuxTime, and the reported offset is sent back
								// unchanged.
								if (UInt64.MaxValue == iGmtTime)
								{
									iGmtTime = HAVAFullSetup.Utils.TimeZoneUtils.ToLinuxTime(DateTime.UtcNow);
									if (!objHavaSrvConfig.SetTime(iGmtTime, iGmtOffset))
									{
										LogTrace("SetTime Failed");
									}
								}
							}
							else
								LogTrace("GetTime failed");

							bSuccess = m_HAVASrvConfig.GetHAVAState();
							if (bSuccess)
							{
								LogTrace("GetHAVAState connected");
								break;
							}
							else
							{
								LogTrace("GetHAVAState not connected");
							}
							Thread.Sleep(1000);
						}//end while
					}
					else
					{
						// Without the wait, a single state query decides the result.
						bSuccess = m_HAVASrvConfig.GetHAVAState();
						if (bSuccess)
						{
							LogTrace("GetHAVAState connected");
						}
						else
						{
							LogTrace("GetHAVAState not connected");
						}
					}

				}

				// The cursor is restored on every path, including when InitHAVASrv fails.
				this.Cursor = Cursors.Arrow;
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
				this.Cursor = Cursors.Arrow;
			}
			finally
			{
				UninitHAVASrv();
			}
			return bSuccess;
		}

		///
		/// Reports whether the HAVA device is currently connected.
		///
		public bool IsHAVAConnected()
		{
		    bool bSuccess = false;
		    try
		    {
		        // Queries the state on whatever session m_HAVASrvConfig holds now; no Init2 or
		        // UnInit is done here, and an exception gives false.
		        bSuccess = m_HAVASrvConfig.GetHAVAState();
		        if (bSuccess)
		        {
		            LogTrace("GetHAVAState connected");
		        }
		        else
		        {
		            LogTrace("GetHAVAState not connected");
		        }
		    }
		    catch (System.Exception ex)
		    {
		        LogTrace(ex.Message);
		        LogError(ex);
		    }
		    return bSuccess;
		}
		
		///
		/// Public accessor for the private HAVA reboot timeout value.
		///
		public int GetHAVAResetTime()
		{
			// The value is in milliseconds, since CheckHAVAAvailable adds it with AddMilliseconds.
			return m_iHAVABoxResetTimeout;
		}

		/// <summary>
		/// Initialize the HAVA Server Config.
		/// </summary>
		/// <returns>Return the status of the method.</returns>
		private bool InitHAVASrv()
		{
			try
			{
				// Opens the session with m_HAVADefaultPassword; if Init2 fails, the method returns
				// false before any license check.
				if( ! m_HAVASrvConfig.Init2(m_strDeviceName,m_HAVAUser, m_HAVADefaultPassword)  )
                {
					return false;
                }

				//determine HAVA Status
				bool bGetLicenseStatusResult, bGetLicenseResult;
				bool bLocked = false;
				// The status starts as unlocked, so a failed license-status query leaves the
				// device treated as unlocked. For a device that is not locked, a non-empty
				// authorization string from GetHavaLicense marks it temporarily unlocked.
				m_HavaStatus = enmHavaLockStatus.enmHavaStatus_Unlocked;
				bGetLicenseStatusResult = m_HAVASrvConfig.GetHavaLicenseStatus(ref bLocked);
				if (bGetLicenseStatusResult)
				{
					if (bLocked)
					{
						this.LogErrorTrace("HAVA Status Locked");
						m_HavaStatus = enmHavaLockStatus.enmHavaStatus_Locked;
					}
					else
					{
						string sAuthString = "";
						bGetLicenseResult = m_HAVASrvConfig.GetHavaLicense(ref sAuthString, ref bLocked);
						if (bGetLicenseResult)
						{
							if (0 < sAuthString.Length)
							{
								this.LogErrorTrace("HAVA Status Unlocked (forced unlocked)");
								m_HavaStatus = enmHavaLockStatus.enmHavaStatus_TemporaryUnlocked;
							}
							else
							{
								this.LogErrorTrace("HAVA Status Unlocked (normal)");
								m_HavaStatus = enmHavaLockStatus.enmHavaStatus_Unlocked;
							}
						}
					}
				}

				//do not apply default user/password if device is locked
                if (m_HavaStatus == enmHavaLockStatus.enmHavaStatus_Locked)
				{
					// For a locked device, a download URL is read from HKCU under Software and
					// m_strHavaSetupWizardRootKey. When one is present, a message is shown, the
					// wizard goes back to the welcome step, and the method returns true without
					// calling SetUser. A locked device with no URL falls through to SetUser.
					RegistryKey key = Registry.CurrentUser;
					string baseLocation = "Software\\" + m_strHavaSetupWizardRootKey;
					string strHavaInstallerPath = "";
					RegistryKey instanceKey = null;
					if(null != (instanceKey = key.OpenSubKey(baseLocation)))
					{
						object valueData = instanceKey.GetValue("JaldiLightDownloadURL");
						if(valueData != null)
						{
							strHavaInstallerPath = valueData.ToString();
						}
						else
						{
							LogErrorTrace("DownloadURL information not available.");
						}
					}
					else
					{
						LogError("Unable to open Registry Subkey for DownloadURL information.");
					}

					if(0 < strHavaInstallerPath.Length)
					{
						LearningBox objBox = new LearningBox();
						objBox.Initialize(ResourceReader.GetString("str_632"),ResourceReader.GetString("wizard_name"),LearningBox.enmButtons.enmMode4);
						objBox.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
						objBox.ShowDialog();
						m_Setuplocation = SetupLocation.enmWelcomeStep;
						Welcome();
						return true;
					}
				}

				// The account is set with m_HAVAPassword, not the default password used for Init2,
				// and SetUser's result becomes the method's result.
				return m_HAVASrvConfig.SetUser(m_HAVAUser, m_HAVAPassword);
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
			// Reached only after an exception, which is logged and reported as success.
			return true;
		}

		/// <summary>
		/// Launch the Player.
		/// </summary>
		/// <returns>Return the status of the method.</returns>
		private bool LaunchPlayer()
		{
			try
			{
				// An empty client path launches nothing, and the result is true whether or not the
				// start succeeded.
				if(m_strClientPath.Length != 0)
				{
					System.Diagnostics.Process.Start(m_strClientPath);
				}
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
			return true;
		}

		/// <summary>
		/// INITIALIZE The HAVA Srv
		/// </summary>
		private bool InitHAVASrv(bool bSetuser, string strUser, string strPassword )
		{
			try
			{
				// Same flow as the parameterless overload, but Init2 and SetUser use the caller's
				// credentials. SetUser runs only when bSetuser is true; otherwise the method
				// returns true after the lock checks.
				if( ! m_HAVASrvConfig.Init2(m_strDeviceName,strUser, strPassword)  )
                {
					return false;
                }

				//determine HAVA Status
				bool bGetLicenseStatusResult, bGetLicenseResult;
				bool bLocked = false;
				m_HavaStatus = enmHavaLockStatus.enmHavaStatus_Unlocked;
				bGetLicenseStatusResult = m_HAVASrvConfig.GetHavaLicenseStatus(ref bLocked);
				if (bGetLicenseStatusResult)
				{
					if (bLocked)
					{
						this.LogErrorTrace("HAVA Status Locked");
						m_HavaStatus = enmHavaLockStatus.enmHavaStatus_Locked;
					}
					else
					{
						string sAuthString = "";
						bGetLicenseResult = m_HAVASrvConfig.GetHavaLicense(ref sAuthString, ref bLocked);
						if (bGetLicenseResult)
						{
							if (0 < sAuthString.Length)
							{
								this.LogErrorTrace("HAVA Status Unlocked (forced unlocked)");
								m_HavaStatus = enmHavaLockStatus.enmHavaStatus_TemporaryUnlocked;
							}
							else
							{
								this.LogErrorTrace("HAVA Status Unlocked (normal)");
								m_HavaStatus = enmHavaLockStatus.enmHavaStatus_Unlocked;
							}
						}
					}
				}

				//do not apply default user/password if device is locked
                if (m_HavaStatus == enmHavaLockStatus.enmHavaStatus_Locked)
				{
					RegistryKey key = Registry.CurrentUser;
					string baseLocation = "Software\\" + m_strHavaSetupWizardRootKey;
					string strHavaInstallerPath = "";
					RegistryKey instanceKey = null;
					if(null != (instanceKey = key.OpenSubKey(baseLocation)))
					{
						object valueData = instanceKey.GetValue("JaldiLightDownloadURL");
						if(valueData != null)
						{
							strHavaInstallerPath = valueData.ToString();
						}
						else
						{
							LogErrorTrace("DownloadURL information not available.");
						}
					}
					else
					{
						LogError("Unable to open Registry Subkey for DownloadURL information.");
					}

					if(0 < strHavaInstallerPath.Length)
					{
						LearningBox objBox = new LearningBox();
						objBox.Initialize(ResourceReader.GetString("str_632"),ResourceReader.GetString("wizard_name"),LearningBox.enmButtons.enmMode4);
						objBox.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
						objBox.ShowDialog();
						m_Setuplocation = SetupLocation.enmWelcomeStep;
						Welcome();
						return true;
					}
				}

				if(bSetuser)
					return m_HAVASrvConfig.SetUser(strUser, strPassword);
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
			return true;
		}
		/// <summary>
		/// UNINITIALIZE The HAVA Srv
		/// </summary>
		private bool UninitHAVASrv()
		{
			try
			{
				// Returns false only when UnInit itself reports failure; an exception is logged
				// and gives true.
				if(!m_HAVASrvConfig.UnInit())
                {
					return false;
                }
					
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
			return true;
		}

		/// <summary>
		/// Start/Stop the WZC service.
		/// </summary>
		/// <param name="bStart">Flag to indiacte the start/stop of the service.</param>
		/// <returns>Returns the status of the method.</returns>
		private bool WZCCommand(bool bStart )
		{
			try
			{
				// When the WLAN API is installed, the service is never stopped, though it can
				// still be started.
				if( m_bWlanApiInstalled && ! bStart)
				{
					return true;
				}

				// The local service named by m_strWZCSvcName is started or stopped only if it is
				// not already in the target state. WaitForStatus throws on timeout, the catch logs
				// it, and the method returns true on every path.
				System.ServiceProcess.ServiceController objService 
					= new System.ServiceProcess.ServiceController(m_strWZCSvcName, ".");
				if ( bStart)
				{
					if(objService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
					{
						return true;
					}
					objService.Start();
					objService.WaitForStatus( System.ServiceProcess.ServiceControllerStatus.Running ,  System.TimeSpan.FromMilliseconds (10000) ); // Timeout After 10 Seconds...
				}
				else
				{
					if(objService.Status == System.ServiceProcess.ServiceControllerStatus.Stopped )
					{
						return true;
					}
					objService.Stop();
					objService.WaitForStatus( System.ServiceProcess.ServiceControllerStatus.Stopped , System.TimeSpan.FromMilliseconds (5000) ); // Timeout After 5 Seconds...
				}
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
			return true;
		}

		/// <summary>
		/// Run the HAVA server service.
		/// </summary>
		/// <returns>Return the status of the method.</returns>
		private bool RunHAVASrv()
		{
			try
			{
				// Starts the service named by m_strWirelessServiceFileName and waits up to 10
				// seconds. Only once it is running is the m_strNDISServiceName service started,
				// with a 2 second wait. Timeouts and other failures are logged, and the result is
				// always true.
				System.ServiceProcess.ServiceController objHAVASrv  
							= new System.ServiceProcess.ServiceController(m_strWirelessServiceFileName, ".");
				if(objHAVASrv.Status == System.ServiceProcess.ServiceControllerStatus.Running)
				{
					return true;
				}
				objHAVASrv.Start();
				objHAVASrv.WaitForStatus( System.ServiceProcess.ServiceControllerStatus.Running,  System.TimeSpan.FromMilliseconds (10000) );

				if(objHAVASrv.Status == System.ServiceProcess.ServiceControllerStatus.Running)
				{
					System.ServiceProcess.ServiceController objRSRDB  
						= new System.ServiceProcess.ServiceController(m_strNDISServiceName, ".");
					if(objRSRDB.Status != System.ServiceProcess.ServiceControllerStatus.Running)
					{
						objRSRDB.Start();
						objRSRDB.WaitForStatus( System.ServiceProcess.ServiceControllerStatus.Running,  System.TimeSpan.FromMilliseconds (2000) );
					}
				}
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
			return true;
		}
		/// <summary>
		/// Stops the HAVA server.
		/// </summary>
		/// <returns>Return the status of the method.</returns>
		private bool StopHAVASrv()
		{
			try
			{
				// Stops the same service that RunHAVASrv starts; the NDIS service started there is
				// left running. Always returns true.
				System.ServiceProcess.ServiceController objHAVASrv 
					= new System.ServiceProcess.ServiceController(m_strWirelessServiceFileName, ".");
				if(objHAVASrv.Status == System.ServiceProcess.ServiceControllerStatus.Stopped )
				{
					return true;
				}
				objHAVASrv.Stop();
				objHAVASrv.WaitForStatus( System.ServiceProcess.ServiceControllerStatus.Stopped ,  System.TimeSpan.FromMilliseconds (10000) );
			}
			catch(System.Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
			return true;
		}

#region Writing to Error Log
		/// <summary>
		/// LogError writes exceptions and plain messages to the persistent error log, while the
		/// LogTrace overloads write only to System.Diagnostics.Trace.
		/// </summary>
		private bool LogError(System.Exception objException)
		{
			return m_ErrorLog.WriteToLog(false,objException);
		}

		private bool LogError(string strErrorDesc)
		{
			return m_ErrorLog.WriteToLog(strErrorDesc);
		}

		private bool LogTrace(string strErrorDesc)
		{
			#region Logging With Time
			string strGMTLogText = "HAVA Setup Wizard :"  + strErrorDesc;
			// The time suffix uses local time with unpadded fields, e.g. 9:5:3:7 for 09:05:03.007.
			strGMTLogText += ("\tTime : "+ DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString())  ; 
			System.Diagnostics.Trace.WriteLine(strGMTLogText);
			#endregion
			return true;
		}

		private bool LogTrace(string strDesc,string strText)
		{
			#region Logging With Time
			string strGMTLogText = "HAVA Setup Wizard :"  + strDesc+ " " + strText;
			strGMTLogText += ("\tTime : "+ DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString())  ; 
			System.Diagnostics.Trace.WriteLine(strGMTLogText);
			#endregion
			return true;
		}

		private bool LogErrorTrace(string strDesc,string strText)
		{
			#region Logging With Time
			string strGMTLogText = "HAVA Setup Wizard :"  + strDesc+ " " + strText;
			// The error log gets the text without the time suffix, which is added only for the
			// trace output.
			m_ErrorLog.WriteToLog(strGMTLogText);
			strGMTLogText += ("\tTime : "+ DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString())  ; 
			System.Diagnostics.Trace.WriteLine(strGMTLogText);
			#endregion
			return true;
		}

		private bool LogErrorTrace(string strDesc)
		{
			#region Logging With Time
			string strGMTLogText = "HAVA Setup Wizard :"  + strDesc;
			m_ErrorLog.WriteToLog(strGMTLogText);
			strGMTLogText += ("\tTime : "+ DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString())  ; 
			System.Diagnostics.Trace.WriteLine(strGMTLogText);
			#endregion
			return true;
		}

#endregion

#region Multi-Colored Label Code...

		#region Make label text have a substring be bold
		///
		/// Makes a substring of the label text bold.
		/// The font family of the labels should be the same, or there could be problems.
		///
		private void makeSubstringBold2(Label label, TransparentRichBox labelBold, string SubsString, string SubString2)
		{
			try
			{
				// Layout is done by StringUtils; any exception is logged, and the labels are left
				// as they were.
				HAVAFullSetup.Utils.StringUtils.makeSubstringBoldWithRichEdit2(label, labelBold, SubsString, SubString2);
			}
			catch(Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
		}

		private void makeSubstringBold(Label label, TransparentRichBox labelBold, string SubsString)
		{
			try
			{
				HAVAFullSetup.Utils.StringUtils.makeSubstringBoldWithRichEdit(label, labelBold, SubsString);
			}
			catch(Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
		}

		private void makeSubstringBold(Label label, Label labelBold, string SubsString)
		{
			try
			{
				StringUtils.makeSubstringBold(label, labelBold, SubsString);
			}
			catch(Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
		}

		/// <summary>
		/// Make sure that the last part of label.Text is the subString, or who knows what will show up. 
		/// </summary>
		/// <param name="label"></param>
		/// <param name="labelLink"></param>
		/// <param name="Substring"></param>
		private void makeSubstringLink(Label label, LinkLabel labelLink, string Substring)
		{
			//get the length of the label minus substring in the final grouping of text after the last return
			int firstCharIndex = label.Text.LastIndexOf("\n");
			// Measures the text between the last newline and the last occurrence of Substring,
			// then places labelLink right after it. For "Click\nsee here" with Substring "here",
			// the start is 6 and the end is 10, so "see " is measured and the link sits that many
			// pixels right of the label's left edge.
			int lastCharIndex = label.Text.LastIndexOf(Substring);
			if(firstCharIndex < 0)
				firstCharIndex = 0;
			else firstCharIndex++;
			if(lastCharIndex < 0)
				lastCharIndex = label.Text.Length  - firstCharIndex;
			if(firstCharIndex > lastCharIndex)
				firstCharIndex = 0;
			string stringToMeasure = label.Text.Substring(firstCharIndex, lastCharIndex - firstCharIndex);
			//Make sure that the last part of label.Text is the subString, or who knows what will show up. 
			Size nextToSize;
			using (Graphics grMeasure = label.CreateGraphics())
			{
				nextToSize = HAVAFullSetup.Utils.StringUtils.MeasureDisplayString(grMeasure, stringToMeasure, label.Font);
			}
			labelLink.Left = label.Left + nextToSize.Width;
			// When the text has newlines, the link moves down by the measured height minus 2 for
			// each newline in the whole text, one step in the example above.
			labelLink.Top = label.Top;
			//check for returns
			if (firstCharIndex > 0)
				for(int rets = label.Text.IndexOf("\n"); rets >= 0; rets = label.Text.IndexOf("\n", rets+1))
					labelLink.Top += nextToSize.Height-2;

			labelLink.Text = Substring;
			labelLink.Visible = true;
			labelLink.Enabled = true;
			labelLink.Font = label.Font;
			labelLink.BackColor = label.BackColor;
			// The region hides the link's top row and left column of pixels, and the link area is
			// widened to the whole new text so all of it can be clicked.
			labelLink.Region = new Region(new Rectangle(1, 1, labelLink.Width, labelLink.Height - 1));
			LinkArea lnkLinkArea = labelLink.LinkArea;
			lnkLinkArea.Length = labelLink.Text.Length;
			labelLink.LinkArea = lnkLinkArea;
			labelLink.BringToFront();
		}

		private void makeSubstringLink(Label label, TransparentRichBox labelBold, TransparentLinkLabel labelLink, string Substring)
		{
			try
			{
				HAVAFullSetup.Utils.StringUtils.makeSubstringLinkWithRichEdit(label, labelBold, labelLink, Substring);
			}
			catch(Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}

		}

		private void concatLabels(Label label1, Control label2)
		{
			// Places label2 right after label1's text on the same line. Buttons are recognized by
			// their ToString text, get two extra spaces of measured padding, and are raised 2
			// pixels. Other controls are pulled left 6 pixels, or 3 with font smoothing, which
			// also adds two spaces to the measured text.
			Graphics gr = label1.CreateGraphics();
			gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			string stringToMeasure = label1.Text;
			if(label2.ToString().IndexOf("System.Windows.Forms.Button") > -1)
				stringToMeasure += "  ";
			if(StringUtils.FontSmoothing.IsSmoothed())
				stringToMeasure += "  ";
			// The range covers every character but the last one, and the width of its bounds
			// becomes the offset from label1.Left.
			CharacterRange[] ranges = {new CharacterRange(0, stringToMeasure.Length-1 )};
			StringFormat strFormat = new StringFormat();
			strFormat.FormatFlags = StringFormatFlags.NoClip;
			strFormat.SetMeasurableCharacterRanges(ranges);
			RectangleF labelRectF = new RectangleF(label1.Location, label1.Size);
			Region[] regions = gr.MeasureCharacterRanges(stringToMeasure, label1.Font, labelRectF, strFormat);
			RectangleF rectF = regions[0].GetBounds(gr);
			label2.Left = label1.Left + (int)rectF.Width ;
			if(label2.ToString().IndexOf("System.Windows.Forms.Button") < 0)
				if(!StringUtils.FontSmoothing.IsSmoothed())
					label2.Left -= 6;
				else label2.Left -= 3;
			label2.Top = label1.Top;
			if(label2.ToString().IndexOf("System.Windows.Forms.Button") > -1)
				label2.Top -= 2;
			gr.Dispose();
		}

		#endregion

#endregion

#region Tip handlers and area functions

		private void DisplayTipMessage(string Text)
		{
			// The tip, information, error and warning methods share labelHelpText. A tip shows
			// black text with the tip icon, information shows black text with no icon, and an
			// error shows red text with only the error icon.
			this.labelHelpText.Text = Text;
			this.labelHelpText.ForeColor = Color.Black;
			this.bitmapButtonTip.Visible = true;		
			this.bitmapButtonError.Visible = false;		
		}

		private void DisplayInformation(string Text)
		{
			this.labelHelpText.Text = Text;
			this.labelHelpText.ForeColor = Color.Black;
			this.bitmapButtonTip.Visible = false;			
			this.bitmapButtonError.Visible = false;
		}

		private void DisplayErrorMessage(string Text)
		{
			this.labelHelpText.Text = Text;
			this.labelHelpText.ForeColor = Color.Red;
			this.bitmapButtonError.Visible = true;		
			this.bitmapButtonTip.Visible = false;		
		}

		private void DisplayWarningMessage(string Text)
		{
			// A warning changes only the text and its colour, and leaves whichever icon was shown
			// before.
			this.labelHelpText.Text = Text;
			this.labelHelpText.ForeColor = Color.Red;
		}

		private void ClearTipArea()
		{
			// Clears the text and hides both icons; the text colour stays as the last message set
			// it.
			this.labelHelpText.Text = "";			

			this.bitmapButtonTip.Visible = false;		
			this.bitmapButtonError.Visible = false;		
		}

#endregion

#region Advance Setting Area


		private void comboBoxAdvancedIPChannelPadding_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when the selection is cleared, and no settings update is made
			// then.
			if(comboBoxAdvancedIPChannelPadding.SelectedIndex == -1)
				return;
			try
			{
				UpdateAdvanceVideoSettings();			
			} 
			catch(Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
		}

		private void checkBoxAdvancedIREnterFollows_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// These handlers all make the same UpdateAdvanceVideoSettings call; errors are
				// logged and not rethrown.
				UpdateAdvanceVideoSettings();			
			} 
			catch(Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
		}

		private void trackBarsScanningSpeed_Scroll(object sender, System.EventArgs e)
		{
			try
			{
				UpdateAdvanceVideoSettings();			
			} 
			catch(Exception Ex)
			{
				LogTrace(Ex.Message);
				LogError(Ex);
			}
		}

		private void checkBoxDeviceNotInList_CheckedChanged(object sender, System.EventArgs e)
		{

			// Checking the box selects the item in comboBoxDeviceType that exactly matches
			// m_strCustomIRTypeNone. FindStringExact gives -1 when no item matches, which clears
			// the selection. Unchecking changes nothing.
			bool bChecked = this.checkBoxDeviceNotInList.Checked;
			if(bChecked)
				this.comboBoxDeviceType.SelectedIndex = comboBoxDeviceType.FindStringExact(m_strCustomIRTypeNone);
		}
#endregion
	}
}
