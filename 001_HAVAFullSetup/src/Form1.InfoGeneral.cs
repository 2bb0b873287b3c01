/*
 * Collects the device's and the PC's network details for the information tabs, and drives the
 * wireless connection steps of the setup wizard. WIFiDetect, WiDetectCheckHAVA and
 * VerifyAccessPointGotConnected form a chain. Once a wireless card is found and SSIDs are cached,
 * the form either goes straight to NetworkTab, or joins the hidden m_strHAVASSID network through
 * ConnectToAccessPoint, verifies it, and otherwise falls back to the home network or a failure
 * page. The PC's adapter settings are read through WMI queries into shared form fields, while
 * GetGeneralTabDetails and GetLANTabDetails read the device through m_HAVASrvConfig and rebuild
 * listViewGeneral and listViewLan from those fields. Each method catches its own exceptions, logs
 * them with LogTrace and LogError, and reports through a bool that several of them return as true
 * whatever happened.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.IO.Ports;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;
using HAVAConfigLib;
using HAVASrvConfigLib;
using HAVAFullSetup.Utils;
using System.Diagnostics;
using System.Threading;
using System.Management;

namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Chooses the connection check by mode: HowHAVAConnected when m_iEthernetOnlyMode is
		/// false, CheckHavaAvailability otherwise; the result is always true, even after an
		/// exception.
		/// </summary>
		bool ProcessHowIsHAVAConnected()
		{
			try
			{
				if (m_iEthernetOnlyMode == false)
				{
					HowHAVAConnected();
				}
				else
				{
					CheckHavaAvailability();
				}
			}
			catch (Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return true;
		}
		/// <summary>
		/// Returns false only when IsWirelessAdapterTurnedOnPage returns it; with no card, an
		/// adapter check that fails, or an exception, the result is still true and no page is
		/// chosen here.
		/// </summary>
		bool WIFiDetect()
		{
			try
			{
				// try to ping only if we have a card
				if ( CheckWifiCard() == true )
				{
					// Check for Wireless Adapter and see if it's turned ON?
					if (CheckAdapterType() == true)
					{
						// cache data only if its not cached yet..hence checking to see if the count is 0 
						if (m_arrstrSSIDs.Count == 0)
						{
							// An empty m_arrstrSSIDs means nothing has been cached yet, so this
							// path shows the adapter page and returns its result instead of going
							// on to WiDetectCheckHAVA.
							return IsWirelessAdapterTurnedOnPage();
						} 
						else 
						{
							WiDetectCheckHAVA();
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return true;
		}
		/// <summary>
		/// Tries three ways in order: an existing connection (NetworkTab), then the hidden
		/// m_strHAVASSID if it is advertised, then ConnectToSameNewtork1; if ConnectToAccessPoint
		/// fails, nothing further is done here.
		/// </summary>
		bool WiDetectCheckHAVA()
		{
			try
			{
				if (CheckHAVAAvailable(false, true) == true)
				{ // if Hava is already connected, then connected and proceed....
					NetworkTab();
				} 
				else 
				{ // if not connected to home network already, see if the our network is advertising 
					if (SSIDAvailable(m_strHAVASSID))
					{ // Found our HAVA Hidden SSID
						if (ConnectToAccessPoint(m_strHAVASSID))
						{ 	
							VerifyAccessPointGotConnected();
						}
					} 
					else 
					{
						ConnectToSameNewtork1();
					}
				}
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return true;
		}
		/// <summary>
		/// Runs after ConnectToAccessPoint has joined m_strHAVASSID; it needs both the access point
		/// check and TCPIPConnect(false) to pass before NetworkTab is shown.
		/// </summary>
		bool VerifyAccessPointGotConnected()
		{
			try
			{
				if ( CheckPCConnectedToAccessPoint(m_strHAVASSID, true) )	// Verify PC Got Connected to hidden SSID
				{
					// ValidateConnection runs before TCPIPConnect, and even when TCPIPConnect then
					// fails.
					ValidateConnection(true);
					if (TCPIPConnect(false))
					{
						NetworkTab();
					}
					else 
					{ //TCPIPConnect(false) did not do the DECT_REQ, 
						// Going back to m_strHomeNetwork goes through ConnectToAccessPoint again,
						// so the client IP is reset and renewed before ConnectToSameNewtork2 takes
						// over.
						ConnectToAccessPoint(m_strHomeNetwork);// reconnect to the old SSID, does A DHCP Renew...
						//manual check if automatic connection fails..
						ConnectToSameNewtork2();
					}
				} 
				else 
				{ //cannot connect to our HAVA SSID, so back to wireless card Tab
					// On failure, WZCCommand(true) restarts the service that ConnectToAccessPoint
					// stopped with WZCCommand(false), and m_FromFindHAVAs is cleared before the
					// failure page is shown.
					WZCCommand(true);
					m_FromFindHAVAs = false;
					HAVASSIDAcessPointConnectionFailed();
				}
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return true;
		}
		/// <summary>
		/// Fills the result page from m_bFirmwareUpdateResult; both branches make the localized
		/// next word bold in labelMessageLast, which must already hold its text.
		/// </summary>
		void FirmWareUpdatedSuccessfully()
		{
			try
			{
				labelMessage5.Visible = true;
				labelMessageLast.Visible = true;
				if(m_bFirmwareUpdateResult)
				{
					labelTitle.Text = ResourceReader.GetString("str_317");
					labelMessage5.Text = ResourceReader.GetString("str_318");
					labelMessageLast.Text = ResourceReader.GetString("str_319");
					makeSubstringBold(labelMessageLast, labelBold2, ResourceReader.GetString("str_next"));
				} 
				else 
				{
					// On failure, the detailed message comes from m_strFirmwareUpdateFailed rather
					// than from a resource string, and it is shown in red.
					labelTitle.Text = ResourceReader.GetString("str_320");
					labelMessage5.Text = m_strFirmwareUpdateFailed; 
					labelMessage5.ForeColor = Color.Red;
					labelMessageLast.Text = ResourceReader.GetString("str_321");
					makeSubstringBold(labelMessageLast, labelBold2, ResourceReader.GetString("str_next"));
				}
				// Whichever branch ran, the help text is cleared and Exit and Next are enabled, so
				// the user can leave this page.
				labelHelpText.ForeColor = Color.Black;
				labelHelpText.Text = "";
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
		}
		/// <summary>
		/// Returns true once the SSID is configured, even if the later IP renew reports no
		/// connection; it returns false on a null or empty name, on a failed mode switch, on a
		/// failed configuration, or on an exception.
		/// </summary>
		bool ConnectToAccessPoint(string strAccessPoint)
		{
			try
			{
			// This check comes before WZCCommand(false), so a null or empty name leaves the
			// wireless service untouched.
			if(strAccessPoint==null || strAccessPoint.Length<1)
			{
				return false;
			}
			WZCCommand(false);//stop wireless zero configuration services for wifi
				string strWiFiCardName = null;  
				// The card name is looked up once and then cached in m_sWiFiCardName; the bool
				// that IsWiFiCardAvailable returns is not checked here.
				if (null == m_sWiFiCardName)
				{
					IsWiFiCardAvailable(ref strWiFiCardName, false);
					m_sWiFiCardName = strWiFiCardName;
				}
				else
				{
					strWiFiCardName = m_sWiFiCardName;
				}

				// set the IP to be fixed, only for the HAVA SSID, re-assign it to the DHCP IP (RENEW) for other SSIDs...
				if (-1 != strAccessPoint.IndexOf(m_strHAVASSIDText))
					SetFixedHavaClientIPAddress();
				else
					ResetClientIPAddress();

				// Dhcp mode is irrelevant, we are doing ipconfig /release before connecting to a SSID...
				bool bWiFiConnected = true;
				LogTrace("ConnectToAccessPoint(" + strAccessPoint + "): ipconfig /release");
				// The address is released before the SSID changes, and it is renewed only after
				// ConfigureSSID or ConfigureProtectedSSID2 succeeds.
				RenewIPAddress(false, ref bWiFiConnected);

				LogTrace("SetInfrastructureMode");
				LogTrace("WiFiCard Name");
				LogTrace(strWiFiCardName);
				LogTrace(strAccessPoint);

				//reset back Ad-hoc network back to infrastructure network
				if (m_HAVAConfig.SetInfrastructureMode(strWiFiCardName, true))
				{
					LogTrace("Connect to SSID");
					LogTrace(strAccessPoint);
					bool bRetVale = false;
					uint iAuthenticationMode = 0;

					// The WEP branch applies only when strAccessPoint equals m_sWepSSID exactly;
					// for example, m_iWepAuthMode 4 gives 3, and 2 leaves 1. Every other SSID gets
					// its mode from GetSSIDInfo.
					if (null != m_sWepSSID && strAccessPoint == m_sWepSSID) // 'WEP' SSID choice, and not OTHERs
					{
						LogTrace("ConnectToAccessPoint('" + strAccessPoint + "'==m_sWepSSID)");
						iAuthenticationMode = 1;// Open Mode - Encryption: 'WEP' (HEX): Always Try open mode
						if ((3 == m_iWepAuthMode) || (4 == m_iWepAuthMode) || (5 == m_iWepAuthMode))
							iAuthenticationMode = 3;// Open System (Switch Over) Mode for 'Auto', 'Open' or 'Open_Open Switch'
					}
					else
					{
						GetSSIDInfo(strAccessPoint, ref iAuthenticationMode);
					}

					// Only whether iAuthenticationMode is zero matters below: any nonzero value
					// picks ConfigureProtectedSSID2, which is passed m_iWepAuthMode and the stored
					// key fields, and zero picks the plain ConfigureSSID.
					if (iAuthenticationMode != 0)
					{
						bRetVale = m_HAVAConfig.ConfigureProtectedSSID2(strWiFiCardName, strAccessPoint, m_sNewKey, m_iNewKeyLen, m_iKeyLocalIndex, m_iWepAuthMode);
					} 
					else 
					{
						bRetVale = m_HAVAConfig.ConfigureSSID(strWiFiCardName, strAccessPoint);
					}
					if (bRetVale)
					{
						LogTrace("ConfigureSSID succeeded");
						bWiFiConnected = true;
						LogTrace("ConnectToAccessPoint(" + strAccessPoint + "): ipconfig /renew");
						RenewIPAddress(true, ref bWiFiConnected);
						if (!bWiFiConnected)
							LogTrace("ConnectToAccessPoint(" + strAccessPoint + "): RenewIPAddress returned !WiFiConnected");

						return true;
					} 
					else // ConnectToAccessPoint
					{
						LogTrace("Connect to SSID Failed");
					}
				} 
				else 
				{
					LogTrace("SetInfrastructureMode Failed");
				}
			}
			catch (Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
				// The cursor is reset to the arrow on error, so a wait cursor set by the caller
				// does not stay on.
				this.Cursor = Cursors.Arrow;
			}
			return false;
			}
		/// <summary>
		/// Downloads synchronously, so the caller's thread is blocked until the transfer ends; any
		/// failure is logged and returns false.
		/// </summary>
		bool DownloadFile(string strSourceURL, string strDestinationPath)
		{
			try
			{
				WebClient objWebClient = new WebClient ();
				objWebClient.DownloadFile(strSourceURL,strDestinationPath);
				return true;
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return false;
		}
		/// <summary>
		/// After the command is started, the form closes itself, so on the success path the
		/// caller's wizard does not go on; if RunCommand throws, the form stays open and false is
		/// returned.
		/// </summary>
		bool InstallFile(string strFilePath)
		{
			try
			{
				RunCommand(strFilePath);
				Close();
				return true;
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return false;
		}
		bool GetEthernetAdapterIndex(ref uint iIndex)
		{
			try
			{
				// Takes the Index of the first adapter that the query returns; with no match, it
				// returns false and iIndex is not changed.
				String strQuery = "SELECT * FROM Win32_NetworkAdapter WHERE NetConnectionID='Local Area Connection'\t";
				ManagementObjectSearcher Query = new ManagementObjectSearcher(strQuery);
				ManagementObjectCollection ResultSet = Query.Get();
				foreach (ManagementObject result in ResultSet)
				{
					iIndex = Convert.ToUInt32(result["Index"]);
					return true;
				}
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return false;
		}
		/// <summary>
		/// Returns true whenever the adapter index is found, even if no IP-enabled configuration
		/// row matches; in that case the m_strHAVAEhernet fields keep their earlier values.
		/// </summary>
		bool GetEthernetInformation()
		{
			try
			{
				uint iIndex = 0;
				if(GetEthernetAdapterIndex(ref iIndex))
				{
					String strQuery = "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE Index=" + Convert.ToString(iIndex) + " and IPEnabled='true'";

					ManagementObjectSearcher Query = new ManagementObjectSearcher (strQuery);

					ManagementObjectCollection ResultSet = Query.Get();

					// With several matching rows, each one overwrites the fields, so the last row
					// wins.
					foreach (ManagementObject result in ResultSet) 
					{
						bool bDHCOP = Convert.ToBoolean(result["DHCPEnabled"]);
						if(bDHCOP)
						{
							m_strHAVAEhernetNetworkType = "DHCP";
						}
						else
						{
							m_strHAVAEhernetNetworkType = "Static";
						}

						m_strHAVAEhernetMacID = result["MACAddress"].ToString();

						// Each list is joined with a space after every entry, so two entries a and
						// b become "a b ", with a trailing space.
						string [] strIPAddress = (string[] )result["IPAddress"];
						m_strHAVAEhernetIPAddress = "";
						foreach(string str in strIPAddress)
						{
							m_strHAVAEhernetIPAddress += str + " ";
						}
						string [] strSubnetMask = (string[])result["IPSubnet"];
						m_strHAVAEhernetSubnetMask = "";
						foreach(string str in strSubnetMask)
						{
							m_strHAVAEhernetSubnetMask += str + " ";
						}
						string [] strIPGateway = (string[])result["DefaultIPGateway"];
						m_strHAVAEhernetGateway = "";
						// An adapter with no gateway gives a null array; the empty-array fallback
						// leaves m_strHAVAEhernetGateway as an empty string.
						foreach(string str in strIPGateway ?? new string[0])
						{
							m_strHAVAEhernetGateway += str + " ";
						}
					}
					return true;
				}
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return false;
		}
		/// <summary>
		/// Finds the first IP-enabled adapter whose Description starts with the wireless card name,
		/// and fills the m_strHAVA wireless fields and m_bDHCPEnabled from it.
		/// </summary>
		bool GetWirelessInformation()
		{
			try
			{
				string strWiFiCardName = "";
				bool bAvailable = true;
				if (null != m_sWiFiCardName)
				{ // Use previously saved name
					strWiFiCardName = m_sWiFiCardName;// = "Intel(R) PRO/Wireless 2200BG Network Connection 2"
				} 
				else 
				{
					// Availability is checked only when no name is cached yet; once
					// m_sWiFiCardName is set, the query runs without a new check.
					bAvailable = IsWiFiCardAvailable(ref strWiFiCardName, false);
					m_sWiFiCardName = strWiFiCardName;
				}
				if (bAvailable)
				{
					string strQuery = "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled='true'";
					LogTrace("Query sent", strQuery);
					ManagementObjectSearcher Query = new ManagementObjectSearcher (strQuery);
					LogTrace("ManagementObjectSearcher");
					if (null == Query) 
						return false;
					ManagementObjectCollection ResultSet = Query.Get();
					LogTrace("ManagementObjectCollection");
					// The scan stops at the first matching adapter; rows before it that do not
					// match are skipped.
					foreach (ManagementObject result in ResultSet) 
					{
						string strDescription = Convert.ToString(result["Description"]);
						if (null == strDescription)
						{
							return false;
						}
						if (true == strDescription.StartsWith(strWiFiCardName))
						{
							bool bDHCP = Convert.ToBoolean(result["DHCPEnabled"]);
							// m_bDHCPEnabled is shared form state, and only this method sets it in
							// this file.
							m_bDHCPEnabled = bDHCP;
							if(bDHCP)
							{
								m_strHAVANetworkType = "DHCP";
							}
							else
							{
								m_strHAVANetworkType = "Static";
							}
							LogTrace("MACAddress");
							// Can be NULL
							m_strHAVAMacID = Convert.ToString(result["MACAddress"]);
							LogTrace("IPAddress");
							string[] strIPAddress = (string[])result["IPAddress"];
							m_strHAVAIPAddress = "";
							foreach(string str in strIPAddress)
							{
								m_strHAVAIPAddress += str + " ";
							}
							LogTrace("IPSubnet");
							string[] strSubnetMask = (string[])result["IPSubnet"];
							m_strHAVASubnetMask = "";
							foreach(string str in strSubnetMask)
							{
								m_strHAVASubnetMask += str + " ";
							}
							LogTrace("DefaultIPGateway");
							object objIPGateway = result["DefaultIPGateway"];
							// A missing gateway returns false, but the type, MAC, IP and mask
							// fields above have already been overwritten by then.
							if (null == objIPGateway)
							{
								return false;
							}
							string[] strIPGateway = (string[])objIPGateway;
							m_strHAVAGateway = "";
							foreach(string str in strIPGateway)
							{
								m_strHAVAGateway += str + " ";
							}
							return true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
				// Besides the exception itself, the name of the method that threw is logged.
				LogError(ex.TargetSite.Name);
			}
			return false;
		}
		/// <summary>
		/// Uses the same adapter lookup as GetWirelessInformation, but refreshes only
		/// m_strHAVAGateway, which it also rebuilds as a space-separated list.
		/// </summary>
		bool GetWirelessServerGatewayInformation()
		{
			try
			{
				string strWiFiCardName = "";
				bool bAvailable = true;
				if (null != m_sWiFiCardName)
				{ // Use previously saved name
					strWiFiCardName = m_sWiFiCardName;// = "Intel(R) PRO/Wireless 2200BG Network Connection 2"
				} 
				else 
				{
					bAvailable = IsWiFiCardAvailable(ref strWiFiCardName, false);
					m_sWiFiCardName = strWiFiCardName;
				}
				if (bAvailable)
				{
					string strQuery = "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled='true'";
					LogTrace("Query sent", strQuery);
					ManagementObjectSearcher Query = new ManagementObjectSearcher (strQuery);
					LogTrace("ManagementObjectSearcher");
					if (null == Query) 
						return false;
					ManagementObjectCollection ResultSet = Query.Get();
					LogTrace("ManagementObjectCollection");
					foreach (ManagementObject result in ResultSet) 
					{
						string strDescription = Convert.ToString(result["Description"]);
						if (null == strDescription)
						{
							return false;
						}
						if (true == strDescription.StartsWith(strWiFiCardName))
						{
							LogTrace("DefaultIPGateway");
							object objIPGateway = result["DefaultIPGateway"];
							if (null == objIPGateway)
							{
								return false;
							}
							string[] strIPGateway = (string[])objIPGateway;
							m_strHAVAGateway = "";
							foreach(string str in strIPGateway)
							{
								m_strHAVAGateway += str + " ";
							}
							return true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
				LogError(ex.TargetSite.Name);
			}
			return false;
		}
		/// <summary>
		/// Reads identity, versions and hardware capabilities from the device, sets
		/// m_bHAVAWirelessMode, m_bTunnerAvailable and m_bScartVersion, and then rebuilds
		/// listViewGeneral; it always returns true.
		/// </summary>
		bool GetGeneralTabDetails()
		{
			try
			{
				string strDeviceName = "";
				string strDeviceID = "";
				tag_hvc_geninfo_s2 csgeninfo = new tag_hvc_geninfo_s2();

                LogTrace("Setup Wizard - GetHavaInfo2()");
                // If GetHavaInfo3 fails, the name, serial, version and capability fields keep
                // their earlier values, but the list is still rebuilt from them.
                if (m_HAVASrvConfig.GetHavaInfo3(ref csgeninfo) == true)
				{
					m_strHAVABoxName = "";
					m_strHAVABoxName = m_HAVASrvConfig.GetName();

					sbyte [] sn = csgeninfo.sn;
					m_strSerialNumber = "";
					if(sn.Length != 0)
					{
						// Each signed byte of sn becomes one character of m_strSerialNumber, in
						// order, with no stop at a zero byte.
						for(int i=0;i<sn.Length;i++)
						{
							char cSign = Convert.ToChar((sbyte)sn[i]);
							m_strSerialNumber += cSign.ToString();
						}
					}

					m_strHAVAFirmwareVersion =  csgeninfo.fw_ver.ToString();
					//uint format major.minor.build_nb
					GetFirmwareVersionString(ref m_strHAVAFirmwareVersion, ref m_strHAVAFirmwareVersionString, ref m_strHAVAKernelVersion);

					m_strHAVAHardwareVersion = csgeninfo.hw_ver.ToString();
					// The IR chip version is requested by a posted message, so
					// m_strHAVAIRBlasterVersion is set by the form's message handling, not by this
					// line.
					PostMessage(this.Handle, WM_CUSTOM_MESSAGE_GET_IR_CHIP_VERSION, 0, 0);

					// On the form's thread the posted message is handled here; a worker waits
					// while the form's thread handles it.
					if (InvokeRequired)
						Thread.Sleep (1000);
					else
						Application.DoEvents();
					// Driver versions are read after the wait, so the IR chip message has had a
					// chance to be handled first.
					GetDriverVersions();

					// These defaults hold whenever hw_cap is skipped; the checks below can only
					// turn them off or, for SCART, turn it on.
					m_bHAVAWirelessMode = true;
					m_bTunnerAvailable = true;
					m_bScartVersion = false;
					byte[] hw_cap = csgeninfo.hw_cap;
					// When bytes 0 and 1 are both zero, no capability check runs and the defaults
					// above stay.
					if ((hw_cap[0] | hw_cap[1]) != 0)// if hw_cap is empty then no checks are done
					{
						// hw_cap[4]..hw_cap[7] - WiFi; hw_cap[24]..hw_cap[27] demod stub; hw_cap[28]..hw_cap[31] demod analog; hw_cap[32]..hw_cap[35] demod digital
						if (((hw_cap[4] | hw_cap[5] | hw_cap[6] | hw_cap[7]) != 0) && ((hw_cap[4] & 0x2) == 0) && ((hw_cap[5] & 0x1) == 0) && ((hw_cap[5] & 0x4) == 0) && ((hw_cap[5] & (1<<3)) == 0))
						{
							// This is reached only when bytes 4 to 7 are not all zero and all four
							// tested bits are clear.
							LogTrace("Disable WiFi INFO tab: WiFi card is disabled in the HW Config");
							m_bHAVAWirelessMode = false;
						}
						// Only bit 0 of byte 24 is tested; for example, a value of 0x02 there
						// means no tuner.
						if ((hw_cap[24] & 0x1) == 0)
						{// then no tuner
							m_bTunnerAvailable = false;
						}
						if (hw_cap[16] != 0)
						{// then review line_in
							// The count is in byte 17, and the offset is a little-endian 16-bit
							// value in bytes 18 and 19; with 0x28 and 0 the offset is 40, so a
							// count of 2 checks bytes 40 and 41.
							byte line_in_num = hw_cap[17];
							uint line_in_off = (uint)hw_cap[18] |  ((uint)(hw_cap[19])<<8);
							for (int i=0; i<line_in_num; i++)
							{
								if (1 == hw_cap[i+line_in_off])
								{
									m_bScartVersion = true;// LINE_IN_SCART=1
								}
							}
						}
						// Virgin box, update Wireless control, tuner control
						if (((hw_cap[4] | hw_cap[5] | hw_cap[6] | hw_cap[7]) == 0) && (hw_cap[9] == 0) && (hw_cap[13] == 0) && (hw_cap[17] == 0) && 
							((hw_cap[20] | hw_cap[21] | hw_cap[22] | hw_cap[23]) == 0) && ((hw_cap[24] | hw_cap[25] | hw_cap[26] | hw_cap[27] ) == 0) && 
							((hw_cap[28] | hw_cap[29] | hw_cap[30] | hw_cap[31]) == 0) && ((hw_cap[32] | hw_cap[33] | hw_cap[34] | hw_cap[35] ) == 0) )
						{
							// When all these bytes are zero, the defaults are restored; this
							// undoes the tuner check above, which turns the tuner off whenever
							// byte 24 is zero.
							m_bHAVAWirelessMode = true;
							m_bTunnerAvailable = true;
							m_bScartVersion = false;
						}
					}
				}
				if (m_bScartVersion)
				{
					// With SCART set, three input radio buttons get localized SCART and AV labels;
					// otherwise their text is left as it was.
					radioButtonComponent.Text = GetLocalizedDeviceInput(m_strScartComponentInput);
					radioButtonComposite.Text = GetLocalizedDeviceInput(m_strScartCompositeInput);
					radioButtonAVComposite.Text = GetLocalizedDeviceInput(m_strAVCompositeVideoInput);
				}
				if (m_HAVASrvConfig.GetHavaIDKey(ref strDeviceID, ref strDeviceName) == true)
				{
					m_strHAVABoxID = strDeviceID.ToUpper();
				}

				listViewGeneral.GridLines = true;
				// An exception after this Clear leaves the general list empty, but the method
				// still returns true.
				listViewGeneral.Items.Clear();

				ListViewItem lvBox_id, lvSerial_no, lvBox_name, lvHardware_no, lvFirmware_no, lvKernel_no, lvIR_cp_no,lvDriver_no, lvClient_no, lvSetup_wizard_no,lvMax_local_clients,lvMax_remote_clients;
				lvBox_id = new ListViewItem(new string[] { ResourceReader.GetString("str_534"), m_strHAVABoxID },-1);
				lvSerial_no = new ListViewItem(new string[] { ResourceReader.GetString("str_494"), m_strSerialNumber },-1);
				lvBox_name = new ListViewItem(new string[] { ResourceReader.GetString("str_495"), m_strHAVABoxName },-1);
				lvHardware_no = new ListViewItem(new string[] { ResourceReader.GetString("str_496"), m_strHAVAHardwareVersion },-1);
				
				// The hardware version is read in base 10 and divided by one million; for example,
				// 1002003 gives 1, so the firmware row ends in "-32", and any value of 2 or more
				// gives "-USB".
				int iType = Convert.ToInt32(m_strHAVAHardwareVersion,10)/1000000;
				string strType;
				switch (iType)
				{
					case 0:
						strType = "-64";
						break;
					case 1:
						strType = "-32";
						break;
					default:
						strType = "-USB";
						break;
				}
				string strFirmware = m_strHAVAFirmwareVersionString + strType;
				lvFirmware_no = new ListViewItem(new string[] { ResourceReader.GetString("str_497"), strFirmware },-1);
				lvKernel_no = new ListViewItem(new string[] { ResourceReader.GetString("str_498"), m_strHAVAKernelVersion },-1);
				lvIR_cp_no = new ListViewItem(new string[] { ResourceReader.GetString("str_499"), m_strHAVAIRBlasterVersion },-1);
				lvDriver_no = new ListViewItem(new string[] { ResourceReader.GetString("str_500"), m_strDriverVersion },-1);
				lvClient_no = new ListViewItem(new string[] { ResourceReader.GetString("str_501"), m_strHAVAClientVersion },-1);
				// The setup wizard row shows this application's own product version, not a value
				// from the device.
				lvSetup_wizard_no = new ListViewItem(new string[] { ResourceReader.GetString("str_502"), Application.ProductVersion },-1);
				lvMax_local_clients  = new ListViewItem(new string[] { ResourceReader.GetString("str_503"), m_strMaxHAVALocalClients },-1);
				lvMax_remote_clients  = new ListViewItem(new string[] { ResourceReader.GetString("str_504"), m_strMaxHAVARemoteClients },-1);


				listViewGeneral.Items.AddRange(new ListViewItem[] { lvBox_id, 
																lvSerial_no,
																lvBox_name,
																lvHardware_no,
																lvFirmware_no,
																lvKernel_no,
																lvIR_cp_no,
																lvDriver_no,
																lvClient_no,
																lvSetup_wizard_no,
																lvMax_local_clients,
																lvMax_remote_clients
															});
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return true;
		}

        //#### START of GetFirmwareVersionString #####
        //FA UI Version: 3.1.003 uses Hexadecimal encoding of the format: major.build_nb => FA UI Version: 3.003 
        //4506 uses 4.506
        //4605 - aaaa.bbbb.cccc.dd : b.c = display version; d = release type (hex)
        bool GetFirmwareVersionString(ref string strHAVAFirmwareVersion, ref string strHAVAFirmwareVersionString, ref string strHAVAKernelVersion)
        {
            //FA UI Version: 3.1.003
            try
            {
                // Both outputs are cleared first, so a parse exception leaves them empty instead
                // of holding older text.
                strHAVAFirmwareVersionString = "";
                strHAVAKernelVersion = "";

                if (null != strHAVAFirmwareVersion && 0 != strHAVAFirmwareVersion.Length)
                {
                    // The input must parse as an unsigned decimal; for an empty or null input, the
                    // outputs stay empty.
                    uint iHAVAFirmwareVersion = Convert.ToUInt32(strHAVAFirmwareVersion);
                    // Values of 1000 or less are copied unchanged as the display string, with no
                    // kernel part.
                    if (iHAVAFirmwareVersion > 1000)
                    {
                        // The low six digits carry minor and build; for example, 205012345 keeps
                        // 12345, so minor 12 and build 345 give "12.345".
                        float fHAVAFirmwareVersion = iHAVAFirmwareVersion % 1000000;
                        int minor = (int)fHAVAFirmwareVersion / 1000;
                        int build = (int)fHAVAFirmwareVersion % 1000;
                        // Digits seven to nine give the kernel; 205012345 gives 205.
                        float fKernelId = iHAVAFirmwareVersion % 1000000000;
                        int kernelId = (int)fKernelId / 1000000;

                        // D3 pads the build to three digits, so build 3 with minor 1 becomes
                        // "1.003".
                        strHAVAFirmwareVersionString = minor + "." + String.Format("{0:D3}", build);
                        strHAVAKernelVersion = kernelId.ToString();
                    }
                    else
                        strHAVAFirmwareVersionString = strHAVAFirmwareVersion;
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return true;
        }
        //#### END of GetFirmwareVersionString #####

		bool GetLANTabDetails()
		{
			try
			{
				HAVA_Config csHAVA_Config = new HAVA_Config();
				// Everything through the status switch needs GetConfig2 to succeed; otherwise the
				// Ethernet fields keep their earlier values, but the access point section below
				// still runs.
				if(m_HAVASrvConfig.GetConfig2( enmNIC_IDX.eEthernetPort, ref csHAVA_Config))
				{
					int iLocal=0, iPriCl=0, iSecCl = 0;
					// The LAN mode text is set only when GetIPFlags succeeds, and iLocal equal to
					// 1 means DHCP.
					if(m_HAVASrvConfig.GetIPFlags(ref csHAVA_Config, ref iLocal, ref iPriCl, ref iSecCl ))
					{
						//DHCP Static
						if(iLocal == 1)
						{
							m_strHAVALanMode = m_strDhcp;
						}
						else
						{
							m_strHAVALanMode = m_strStatic;
						}
					}

					//We are looking for Ehernet only...
					m_strHAVAEhernetIPAddress = "";
					// The IP, mask and gateway are cleared here, so they stay empty unless the NIC
					// reports the configured state below.
					m_strHAVAEhernetSubnetMask = "";
					m_strHAVAEhernetGateway = "";
					tag_hvc_nic_status_s STAT;
					STAT = new tag_hvc_nic_status_s();
					string strIP;
					strIP = "";
					if ( m_HAVASrvConfig.GetNICStatus(enmNIC_IDX.eEthernetPort, ref STAT, ref strIP))
					{
						if(csHAVA_Config.ip_fl == 1 || iLocal == 1)
						{
							if(STAT.nic_status == __MIDL___MIDL_itf_HAVASrvConfig_0000_0004.eIPState_Configured )
							{
								m_strHAVAEhernetIPAddress = strIP;
								uint masklong=0;
								// Each pass shifts right and sets the top bit, so masklen 24
								// leaves 0xFFFFFF00.
								for(int count=0; count < STAT.masklen; count ++)
								{
									masklong >>= 1;
									masklong |= 0x80000000;
								}
								string mask = "";
								byte[] ipadd = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((int)masklong) );
								uint l = BitConverter.ToUInt32(ipadd,0);
								long ip = Convert.ToInt64( l );
								mask = (new IPAddress(ip)).ToString();

								m_strHAVAEhernetSubnetMask = mask;
								string strgw;
								strgw = "";
				
								// A gateway of zero leaves the text empty.
								if (0 < STAT.gw.ip4)
								{
									strgw = (new IPAddress((long)STAT.gw.ip4)).ToString();
								}
								m_strHAVAEhernetGateway = strgw;
							}
						}
						m_strHAVALANMacID = "";
						// The MAC comes from the stored config, not from the NIC status, and each
						// byte becomes two upper-case hex digits joined by colons.
						string HEXstr1 = csHAVA_Config.mac_addr[0].ToString("X2");
						string HEXstr2 = csHAVA_Config.mac_addr[1].ToString("X2");
						string HEXstr3 = csHAVA_Config.mac_addr[2].ToString("X2");
						string HEXstr4 = csHAVA_Config.mac_addr[3].ToString("X2");
						string HEXstr5 = csHAVA_Config.mac_addr[4].ToString("X2");
						string HEXstr6 = csHAVA_Config.mac_addr[5].ToString("X2");
						m_strHAVALANMacID =  HEXstr1 +":"+ HEXstr2+":" + HEXstr3 +":" + HEXstr4+":" + HEXstr5 +":" + HEXstr6;
					}

					// This switch runs even when GetNICStatus failed, and then it reads the status
					// of a freshly created structure; values not listed give an empty status.
					switch((int)STAT.nic_status)
					{

						case (int)__MIDL___MIDL_itf_HAVASrvConfig_0000_0004.eNICState_DeInited: 
						{
							//Disabled
							m_strHAVAEhernetStatus = m_strDisabled;
							break;
						}
						case (int)__MIDL___MIDL_itf_HAVASrvConfig_0000_0004.eNICState_Down: 
						{
							//Disconnected ; unplugged... 
							m_strHAVAEhernetStatus = m_strDisconnected;
							break;
						}
						case (int)__MIDL___MIDL_itf_HAVASrvConfig_0000_0004.eIPState_Configuring: 	//Cable Reconnected & Attempting to get IP from DHCP Server
						{
							m_strHAVAEhernetStatus = m_strObtainingIP;
							break;
						}
						case (int)__MIDL___MIDL_itf_HAVASrvConfig_0000_0004.eIPState_Configured: //Success  DHCP returned IP
						{
							m_strHAVAEhernetStatus = m_strConnected;
							break;
						}
						default:
						{
							m_strHAVAEhernetStatus = "";
							break;
						}
					}
				}
				HAVASrvConfigLib.hvc_apsetup sAP;
				sAP = new  HAVASrvConfigLib.hvc_apsetup();
				// The access point config is read for index 1; if that read fails, the DHCP status
				// and range keep their earlier values.
				if(m_HAVASrvConfig.GetAPConfig(1,ref sAP))
				{
					if(sAP.dhcp_on != 0)
					{
						m_strHAVALanDHCPServerStatus = m_strON;
						byte [] IPaddr;
						IPaddr = null;
						IPaddr = sAP.dhcp_first_ip;
						string strStartIP;
						strStartIP = "";
						if(IPaddr.Length != 0)
						{
							uint IPRes = 0;
							// Byte 0 is placed in the lowest position, and IPAddress shows the
							// lowest byte first, so dhcp_first_ip is displayed in array order.
							IPRes += ((uint)IPaddr[3]) << 24 ;
							IPRes += ((uint)IPaddr[2]) << 16 ;
							IPRes += ((uint)IPaddr[1]) << 8 ;
							IPRes += IPaddr[0];
							strStartIP = (new IPAddress(IPRes)).ToString();
						}
						// The range end is the start with dhcp_ip_count added to its last number;
						// for example, a start ending in .100 with a count of 50 gives an end
						// ending in .150.
						int dotpos = strStartIP.LastIndexOf(".");
						if(dotpos != -1)
						{
							string strSearch = strStartIP.Substring(0, dotpos+1);
							string strReplaceWith = strStartIP.Substring(dotpos+1,strStartIP.Length - (dotpos+1));
							int iLast = Convert.ToInt32(strReplaceWith);
							iLast += sAP.dhcp_ip_count;
							strSearch = strSearch + iLast.ToString();
							m_strHAVALanIPRange = strStartIP + " - "+ strSearch;
						}
					}
					else
					{
						m_strHAVALanDHCPServerStatus = m_strOFF;
						m_strHAVALanIPRange = "";
					}
				}


				// The LAN list is rebuilt in a fixed row order from the shared fields; the method
				// always returns true, even after an exception.
				listViewLan.GridLines = true;
				listViewLan.Items.Clear();

				//LAN STUFF...
				ListViewItem item_Lan_Mode, item_MAC_id, item_DHCP_status, item_DHCP_range,item_Ethernet_Status,item_Ethernet_IP,item_Ethernet_Subnet,item_Ethernet_Gateway;
				item_Lan_Mode = new ListViewItem(new string[] { ResourceReader.GetString("str_524"), m_strHAVALanMode },-1);
				item_Ethernet_IP  = new ListViewItem(new string[] { ResourceReader.GetString("str_525"), m_strHAVAEhernetIPAddress },-1);
				item_Ethernet_Subnet = new ListViewItem(new string[] { ResourceReader.GetString("str_526"), m_strHAVAEhernetSubnetMask },-1);
				item_Ethernet_Gateway  = new ListViewItem(new string[] { ResourceReader.GetString("str_527"), m_strHAVAEhernetGateway },-1);
				item_MAC_id = new ListViewItem(new string[] { ResourceReader.GetString("str_528"), m_strHAVALANMacID },-1);
				item_DHCP_status = new ListViewItem(new string[] { ResourceReader.GetString("str_533"), m_strHAVALanDHCPServerStatus },-1);
				item_DHCP_range = new ListViewItem(new string[] { ResourceReader.GetString("str_529"), m_strHAVALanIPRange },-1);
				item_Ethernet_Status  = new ListViewItem(new string[] { ResourceReader.GetString("str_530"), m_strHAVAEhernetStatus },-1);

				listViewLan.Items.AddRange(new ListViewItem[] { 
																  item_Lan_Mode, 
																  item_Ethernet_IP,
																  item_Ethernet_Subnet,
																  item_Ethernet_Gateway,
																  item_MAC_id,
																  item_DHCP_status,
																  item_DHCP_range,
																  item_Ethernet_Status
															}
					);
			}
			catch(Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
			}
			return true;
		}
	}
}
