/*
 * Drives the pages of a setup wizard for a media streaming device and the network checks behind
 * them. FindHAVAs, CheckHAVADevice and EnumerateDevice walk the devices of class MEDIA through
 * DeviceInfo.EnumerateDevices. Wireless and wired link state is read through WMI, and
 * CheckHAVAServers then picks the next page from the connection context, the retry context and
 * whether the device answers. Each page method resets the form with InitializeControls, fills
 * labels from ResourceReader, sets its buttons and stores its own SetupLocation value in
 * m_Setuplocation. Before the pages that ask the user to join the device's network, the wireless
 * adapter gets a fixed address on the device's subnet; the later same-network page returns it to
 * DHCP, both through netsh. Most methods catch every exception, log it and return a fixed result
 * rather than throwing.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Management;
using HAVASrvConfigLib;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using HAVAFullSetup.Utils;
using HAVAFullSetup.DeviceInfo;
using System.Diagnostics.Eventing.Reader;
using System.Management.Instrumentation;
using System.Text;
using System.ServiceProcess;
using System.Security.Principal;

namespace HAVAFullSetup {
	public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter {

		/// <summary>
		/// Modes of the software version check; GetNewFirmwareVersion selects
		/// enmCheckVersionUpdateFirmWare before starting the check. enmReady is 0, so it is also
		/// the default value of a field of this type.
		/// </summary>
		private enum SetupCheckVersion {
			enmReady = 0,
			enmCheckVersion,
			enmCheckVersionUpdateFirmWare,
			enmCheckVersionSetup
		};
		/// <summary>
		/// One value per wizard page; each page method below stores its own value in
		/// m_Setuplocation as one of its last steps. enmLoadForm is 0 and so the default.
		/// </summary>
		private enum SetupLocation {
			enmLoadForm = 0,
			enmCheckHAVAalreadySetup,
			enmPCNotConnectedWirelessly,
			enmCheckHAVAServers,
			enmUpdate_CheckVersion,
			enmCheckVersionError,
			enmConnectEthernet,
			enmConnectSameNetwork1,
			enmHAVAConnectedEthernet,
			enmHAVASSIDAcessPointConnectionFailed,
			enmConnectManuallyToHAVASSID,
			enmConnectToSameNewtork2,
			enmHAVAConfigurationFailed,
			enmUnInitialize,
			enmIRSettingsError,
			enmIRSettingsSuccess,
			enmModelSectionError,
			enmModelSectionSuccess,
			enmLastSuccess,
			enmLastError,
			enmDontDetect,
			enmDontDetect1,
			enmDontDetect2,
			enmSelectTuner,
			enmIRConfig,
			enmVideoConnection,
			enmDeviceDetails,
			enmVideoDisplayVideo,
			enmConfigureAnotherInput,
			enmBuildAdvancedTabVideoGraph,
			ConnectionLostToHAVA,
			enmAVSettings,
			enmAdapterType,
			enmAdminChangePassword,
			enmAdvancedDeviceTab,
			enmAdvancedFirmwareUpdateTab,
			enmAdvancedInfoTab,
			enmAdvancedSetup,
			enmAdvancedVideoTab,
			enmBuildGraphFailed,
			enmCheckHAVA,
			enmCheckIPConflict,
			enmCheckUDPPort,
			enmCheckVersion,
			enmCheckWiFiSettings,
			enmCheckingForSoftwareUpdates,
			enmCheckingHAVA,
			enmConfigRemoteViewing,
			enmConfigureForWireless,
			enmConnectManually,
			enmConnectManuallyToHAVA,
			enmConnectedToHAVA,
			enmConnectingToHAVADevice,
			enmCustomIRCode,
			enmDetectCheckPower,
			enmDevicePoweredOn,
			enmDevicePoweredOnEthernet,
			enmDriversNotFound,
			enmEnableDHCPWIFI,
			enmEnterWiFiNetworkSettings,
			enmEnterWiFiSettings,
			enmErrorgettingGatewayHAVAServer,
			enmEthernetConnectAndRetry1,
			enmEthernetConnectAndRetry2,
			enmFirmwareUpdate,
			enmGatherAdvancedSetupTabDetails,
			enmGatherInfoTabDetails,
			enmHAVAAsClient,
			enmHAVANoFound,
			enmHAVAReset,
			enmHavaConnectedEther,
			enmHowIsHavaConnected,
			enmInstallVersion,
			enmInstallWlanApi,
			enmIsConnectedToRouter,
			enmIsItFirstTime,
			enmIsWirelessAdapterTurnedOn,
			enmMapMCE,
			enmNetworkLocalIMage,
			enmNetworkLogin,
			enmNewVersionAvailable,
			enmNoInternet,
			enmNoInternetConnection,
			enmNoWiFi,
			enmNotFoundAdapter,
			enmRegisterationFailed,
			enmRemoteControlSettings,
			enmRemoteViewingConfiguredSuccessfully,
			enmRemoteViewingSkipped,
			enmRemoteViewingSuccessfully,
			enmRemoteviewingSetup,
			enmSelectAnotherHAVA,
			enmSelectHAVA,
			enmSendingAPSettingsFailed,
			enmSoftwareUptodate,
			enmTCPConnectionFailed,
			enmTCPConnectionFailedCheckPassword,
			enmTestDevice,
			enmTestWIFiNetwork,
			enmUPnPProblem,
			enmUseAsAP,
			enmVideoScanChannels,
			enmVideo_CheckPassword,
			enmWarning4,
			enmWarning6,
			enmWelcomeStep,
			enmWirelessNetworkExists
		};

		/// <summary>
		/// Walks the devices of class MEDIA by index. For each one whose name contains
		/// m_strDeviceName, it opens the device server, waits for it to answer and counts it as
		/// configured or not. The counters and the wireless device list are cleared first, so each
		/// call reflects only this scan. Always returns true; an exception is logged and ends the
		/// scan with whatever was counted so far.
		/// </summary>
		private bool FindHAVAs() {
			try {
				CleanHAVAWirelessDeviceInfo();
				m_iFindHAVAs = 0;
				m_iFindNonCfgHAVAs = 0;
				m_ConfigureHAVADevice.Configured = false;
				// The ClassName string "MEDIA" is the Built-in class name of the device  
				string ClassName = "MEDIA";
				string strDeviceName = m_strDeviceName;
				StringBuilder DeviceName = new StringBuilder("");
				UInt32 dwIndex = 0;
				int result = 0;
				// EnumerateDevices is called with rising indexes until it returns -2 or -1; any
				// other nonzero result leaves that index unused and the loop moves on.
				while ((result != -2) && (result != -1)) {
					result = 
						DeviceInfo.DeviceInfo.EnumerateDevices(dwIndex, ClassName, DeviceName);
					dwIndex = dwIndex + 1;
					if ( (result == -2) || (result == -1) ) { 
						// result is either "ERROR_NO_MORE_ITEMS" or "ERROR_INSUFFICIENT_BUFFER"
						break;
					}
					// turn "StringBuilder" into string
					string strName = DeviceName.ToString();
					if( result == 0 ) {
						// This is a substring match, so a device whose name merely contains
						// m_strDeviceName is accepted; EnumerateDevice below needs an exact match
						// instead.
						if(strName.IndexOf(strDeviceName) != -1) {
							if(InitHAVASrv(false, "", "")) {
								bool bConnect = false;
								// The pre-decrement limits this to 9 polls: iRetryCount goes from
								// 10 to 9 on the first test, and the loop stops when it reaches 0.
								// There is a 500 ms sleep after each failed poll, so a silent
								// device costs about 4.5 seconds.
								int iRetryCount = 10;
								int iSleepTime = 500;
								while((--iRetryCount) > 0) {
									bConnect = m_HAVASrvConfig.GetHAVAState();
									if(bConnect) break;
									Thread.Sleep(iSleepTime);
								}
								if(bConnect) {
									bool bConfigured = false;
									// If IsConfigured itself fails, neither counter changes and
									// the device is only released.
									if (IsConfigured(ref bConfigured)) {
										if(bConfigured)	{
											// Get the name chosen by user, if not, then use instance id
											string strHAVADeviceInfo = m_HAVASrvConfig.GetName();
											// A null name falls back to the enumerated device
											// name; an empty name is kept as it is.
											if(strHAVADeviceInfo == null) {
												strHAVADeviceInfo = strName;
											}
											AddHAVAWirelessDeviceInfo(strHAVADeviceInfo);
											m_iFindHAVAs++;
										}
										else {
											m_iFindNonCfgHAVAs++;
										}
									}
								}
								else {
									LogTrace("GetHAVAState not connected");
								}
								// Runs for every device that InitHAVASrv opened, connected or not,
								// so the server is released before the next index is tried.
								UninitHAVASrv();
							} // if InitHAVASrv()
						}
					} // if result == 0
				}
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}

			return true;
		}
		/// <summary>
		/// Chooses the next step from the link state of the adapter stored in m_sWiFiCardName. A
		/// connected adapter leads to CheckHavaAvailability, with m_bCheckHAVANetwork cleared
		/// first; otherwise the not-connected page is shown. Always returns true.
		/// </summary>
		private bool PCConnectedWirelessly() {
			try {
				if(IsWiFiCardConnected(m_sWiFiCardName)) {
					m_bCheckHAVANetwork = false;
					CheckHavaAvailability();
				} else {
					PCNotConnectedWirelessly();
				}
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
	
		}
		/// <summary>
		/// Page for a PC without a wireless connection. Retry, Back and Exit are enabled here,
		/// while Next and Skip are only made visible.
		/// </summary>
		private bool PCNotConnectedWirelessly() {
			try {
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString( "str_392" );
				labelMessage.Text = ResourceReader.GetString( "str_393" );
				labelMessage3.Text = ResourceReader.GetString("str_394" );
				labelMessage3.Visible = true;
				makeSubstringBold(labelMessage3, labelBold, ResourceReader.GetString("str_retry"));
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;			
				buttonRetry.Enabled = true;
				buttonBack.Enabled = true;
				SetDialogID(9);
				m_Setuplocation = SetupLocation.enmPCNotConnectedWirelessly;
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
	
		}

		/// <summary>
		/// Page shown before the software version check. When m_bForceSoftwareUpdate is set, the
		/// hint about skipping is not shown and Skip is not enabled here; Next is enabled and
		/// focused in every case.
		/// </summary>
		private bool Update_CheckVersion() {
			try {
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString( "str_395" );
				labelMessage.Text = ResourceReader.GetString( "str_396" );
				labelMessage7.Text = ResourceReader.GetString("str_397" );
				labelMessage7.Visible = true;
				makeSubstringBold(labelMessage7, labelBold, ResourceReader.GetString("str_next"));
				if(!m_bForceSoftwareUpdate) {
					labelMessageLast.Text = ResourceReader.GetString("str_398" );
					labelMessageLast.Visible = true;
					makeSubstringBold(labelMessageLast, labelBold2, ResourceReader.GetString("str_skip"));
				}
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;			
				if(!m_bForceSoftwareUpdate) {
					buttonSkip.Enabled = true;
				}
				buttonNext.Enabled = true;			
				buttonNext.Focus();
				// The key and administrator password boxes are emptied each time this page is
				// shown, so entries from earlier pages do not remain in them.
				textBoxKey23.Text = "";
				textBoxConfirmKey23.Text = "";
				textBoxAdminAdministrativePassword.Text = "";
				textBoxAdminConfirmAdministrativepassword.Text = "";
				SetDialogID(93);
				m_Setuplocation = SetupLocation.enmUpdate_CheckVersion;
				// Set Help file navigator
				helpProvider1.SetHelpKeyword(this,"checking2.htm");
				helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
	
		}
		/// <summary>
		/// Page shown when the version check fails. It shares the title and help topic of
		/// Update_CheckVersion, offers Retry and Next with their words bolded, hides Skip and
		/// empties the same key and password boxes.
		/// </summary>
		private bool Update_CheckVersion_error() {
			try {
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString( "str_395" );
				labelMessage.Text = ResourceReader.GetString( "str_688" );
				labelMessage7.Text = ResourceReader.GetString("str_689" );
				labelMessage7.Visible = true;
				makeSubstringBold(labelMessage7, labelBold, ResourceReader.GetString("str_retry"));
				labelMessageLast.Text = ResourceReader.GetString("str_690" );
				labelMessageLast.Visible = true;
				makeSubstringBold(labelMessageLast, labelBold2, ResourceReader.GetString("str_next"));
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = false;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;			
				buttonBack.Enabled = true;
				buttonNext.Enabled = true;															
				buttonRetry.Enabled = true;
				buttonNext.Focus();
				textBoxKey23.Text = "";
				textBoxConfirmKey23.Text = "";
				textBoxAdminAdministrativePassword.Text = "";
				textBoxAdminConfirmAdministrativepassword.Text = "";
				m_Setuplocation = SetupLocation.enmCheckVersionError;
				// Set Help file navigator
				helpProvider1.SetHelpKeyword(this,"checking2.htm");
				helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
	
		}
		/// <summary>
		/// Page asking for a wired connection. Retry and Next are enabled and their words are
		/// bolded in the two hint labels; Back is made visible but not enabled here.
		/// </summary>
		private bool ConnectEthernet() {
			try {
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString( "str_399" );
				labelMessage.Text = ResourceReader.GetString( "str_400" );
				labelMessage6.Text = ResourceReader.GetString("str_401" );
				labelMessage6.Visible = true;
				makeSubstringBold(labelMessage6, labelBold, ResourceReader.GetString("str_retry"));
				labelMessageLast.Text = ResourceReader.GetString("str_402" );
				labelMessageLast.Visible = true;
				makeSubstringBold(labelMessageLast, labelBold2, ResourceReader.GetString("str_next"));
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonBack.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;			
				buttonNext.Enabled = true;			
				buttonRetry.Enabled = true;	
				SetDialogID(11);
				m_Setuplocation = SetupLocation.enmConnectEthernet;
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
	
		}
		/// <summary>
		/// Page for the first attempt at putting the PC and the device on the same network;
		/// CheckHAVAServers shows it while m_ContextRetry is enmContextRetry1.
		/// </summary>
		private bool ConnectToSameNewtork1() {
			try {
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString( "str_404" );
				labelMessage.Text = ResourceReader.GetString( "str_405" );
				labelMessage2.Text = ResourceReader.GetString("str_406" );
				labelMessage2.Visible = true;
				labelMessage4.Text = ResourceReader.GetString("str_408" );
				labelMessage4.Visible = true;
				makeSubstringBold(labelMessage4, labelBold, ResourceReader.GetString("str_retry"));
				labelMessageLast.Text = ResourceReader.GetString("str_409" );
				labelMessageLast.Visible = true;
				makeSubstringBold(labelMessageLast, labelBold2, ResourceReader.GetString("str_next"));
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonNext.Visible = true;
				buttonBack.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;		
				buttonNext.Enabled = true;	
				buttonRetry.Enabled = true;	
				buttonBack.Enabled = true;
				SetDialogID(10);
				m_Setuplocation = SetupLocation.enmConnectSameNetwork1;
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
	
		}
		/// <summary>
		/// Before the page is drawn, WZCCommand(true) is called and the wireless adapter is given a
		/// fixed address beside the device's. The result of the address change is ignored, so the
		/// page appears even when the two addresses are not on one subnet.
		/// </summary>
		private bool HAVASSIDAcessPointConnectionFailed() {
			try {
				WZCCommand(true);
				SetFixedHavaClientIPAddress();
				InitializeControls();
				// The leading space is part of the title text.
				labelTitle.Text = " " + ResourceReader.GetString( "str_410" );
				// str_411 is a format string whose placeholder receives the device name from
				// m_ConfigureHAVADevice.
				labelMessage.Text = string.Format(ResourceReader.GetString("str_411" ), 
												  m_ConfigureHAVADevice.HAVAName);
				labelMessageLast.Text = ResourceReader.GetString("str_413" );
				labelMessageLast.Visible = true;
				makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_next"));
				labelMessage3.Text = ResourceReader.GetString("str_129" );
				labelMessage3.Visible = true;
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonNext.Visible = true;
				buttonBack.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonBack.Enabled = true;
				buttonNext.Focus();
				SetDialogID(83);
				m_Setuplocation = SetupLocation.enmHAVASSIDAcessPointConnectionFailed;
				// Set Help file navigator
				helpProvider1.SetHelpKeyword(this,"3rdparty.htm");
				helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
	
		}
		/// <summary>
		/// Uses the same address preparation and page text as HAVASSIDAcessPointConnectionFailed,
		/// but stores enmConnectManuallyToHAVASSID, does not enable Back and points help at a
		/// different topic.
		/// </summary>
		private bool ConnectManuallyToHAVASSID(string strSSID) {
			try {
				WZCCommand(true);
				SetFixedHavaClientIPAddress();
				InitializeControls();
				// Let user to connect the access point manually
				labelTitle.Text = " " + ResourceReader.GetString( "str_410" );
				labelMessage.Text = string.Format(ResourceReader.GetString("str_411" ), 
												  m_ConfigureHAVADevice.HAVAName);
				labelMessageLast.Text = ResourceReader.GetString("str_413" );
				labelMessageLast.Visible = true;
				makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_next"));
				labelMessage3.Text = ResourceReader.GetString("str_129" );
				labelMessage3.Visible = true;
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonNext.Visible = true;
				buttonBack.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				SetDialogID(83);
				m_Setuplocation = SetupLocation.enmConnectManuallyToHAVASSID;
				// Set Help file navigator
				helpProvider1.SetHelpKeyword(this,"Connect_to_HAVA.htm");
				helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
	
		}
		/// <summary>
		/// Page for a device found over the wired connection. CheckHAVAServers shows it in the
		/// Local Area context when the device does not answer during detection.
		/// </summary>
		private bool HAVAConnectedEthernet() {
			try {
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString( "str_414" );
				labelMessage.Text = ResourceReader.GetString( "str_415" );
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonBack.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;			
				buttonNext.Enabled = true;			
				buttonRetry.Enabled = true;		
				SetDialogID(12);
				m_Setuplocation = SetupLocation.enmHAVAConnectedEthernet;
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
	
		}
		/// <summary>
		/// Second same-network page. After WZCCommand(true), ResetClientIPAddress returns the
		/// wireless adapter to DHCP, replacing the fixed address set by the direct-connection
		/// pages, before the page and the reset tip are shown.
		/// </summary>
		private bool ConnectToSameNewtork2() {
			try {
				WZCCommand(true);
				ResetClientIPAddress();
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString( "str_420" );
				labelMessage.Text = ResourceReader.GetString( "str_421" );
				DisplayTipMessage(m_strResetTip);
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;
				buttonBack.Enabled = true;
				SetDialogID(35);
				m_Setuplocation = SetupLocation.enmConnectToSameNewtork2;
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
	
		}
		/// <summary>
		/// Probes the device with CheckHAVAAvailable(false, true) and stores the answer in
		/// m_bHAVAConnected. It then selects the next page from that answer together with the
		/// connection context, m_bCheckHAVANetwork, m_HAVAContext, m_ContextRetry and m_TabContext.
		/// Always returns true.
		/// </summary>
		private bool CheckHAVAServers() {
			try {
				// 0 means the device answered and 1 that it did not; only the comparison with 0 is
				// used below.
				int iHAVANetwork = 1;
				m_bHAVAConnected = CheckHAVAAvailable(false,true);
				if (m_bHAVAConnected)
					iHAVANetwork = 0;
				if (m_SetupConnectionContext == SetupConnectionContext.enmWireless)
				{
					//
					// User Setup by using wireless connection
					//
					if (m_bCheckHAVANetwork)
					{
						// Wireless setup with the network check on: an answering device goes to
						// VideoTab. A silent one first has m_SettingsDialog told it is connected,
						// then gets HavaNotFound.
						if (iHAVANetwork == 0)
						{
							VideoTab();
						}
						else
						{
							m_SettingsDialog.HAVAConnected(true);
							HavaNotFound();
						}
					}
					else
					{
						// Wireless setup without the network check: an answering device goes to
						// NetworkTab. For a silent device, first-time setup goes to
						// DevicePoweredOnEthernet, while troubleshooting picks the first or second
						// same-network page from m_ContextRetry.
						if (iHAVANetwork == 0)
						{
							NetworkTab();
						}
						else
						{
							if (m_HAVAContext == SetupContext.enmInit)
							{
								DevicePoweredOnEthernet();
								m_SettingsDialog.HAVAConnected(true);
							}
							else
							{
								if(m_ContextRetry == ContextRetry.enmContextRetry1) {
									ConnectToSameNewtork1();
								}
								else {
									ConnectToSameNewtork2();
								}
							}
						}
					}
				}
				else
				{
					//
					// User Setup by using Local Area connection
					//
					if (iHAVANetwork == 0)
					{
						NetworkTab();
					}
					else
					{
						// Wired setup with a silent device: during detection, unless
						// m_bWiFiFromFirstTimeHAVA is set, the wired-connection page is shown;
						// otherwise Network_HAVAConnected is called.
						if (m_TabContext == SetupTabContext.enmDetect && !m_bWiFiFromFirstTimeHAVA)
						{
							HAVAConnectedEthernet();
						}
						else
						{
							Network_HAVAConnected();
						}
					}
				}
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return true;
		}
		//
		// This function check if HAVA device instance exist or not.
		//
		private bool CheckHAVADevice() {
			// Needs an exact name match. EnumerateDevice catches its own exceptions, so any
			// failure there comes back as false.
			try {
				if(EnumerateDevice("MEDIA", m_strDeviceName)) {
					return true;
				}
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return false;
		}
		// Enumerate Device
		private bool EnumerateDevice(string strClassName, string strDeviceName) {

			// Returns true on the first device of strClassName whose name equals strDeviceName
			// exactly. bRet stays false, so every other exit returns false: the end of the list, a
			// too-small buffer or an exception.
			bool bRet = false;
			try {
				StringBuilder strName = new StringBuilder("");
				UInt32 dwIndex = 0;
				int result = 0;
				while (true)
				{
					result = 
						DeviceInfo.DeviceInfo.EnumerateDevices(dwIndex, strClassName, strName);
					dwIndex = dwIndex + 1;
					if (result == -2) {
						//
						// result is "ERROR_NO_MORE_ITEMS"
						//
						break;
					}
					if (result == -1) {
						//
						// "ERROR_INSUFFICIENT_BUFFER"
						//
						break;
					}
					//
					// turn "StringBuilder" into string
					//
					string strTemp = strName.ToString();
					// Results other than 0, -1 and -2 leave the name unused and move to the next
					// index.
					if (result == 0) {
						//
						// Succeeded.
						//
						if(strDeviceName.CompareTo(strTemp) == 0) {
							return true;
						}
					}
				}
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return bRet;
		}

		/// <summary>
		/// Switches to the network tab context and the firmware update mode of the version check,
		/// then runs CheckSoftwareVersion. Always returns false, even when the check ran.
		/// </summary>
		private bool GetNewFirmwareVersion() {
			try {
				m_TabContext = SetupTabContext.enmNetwork;
				m_VersionCheck = SetupCheckVersion.enmCheckVersionUpdateFirmWare;
				CheckSoftwareVersion();
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return false;
		}

        /// <summary>
        /// Marks the setup as wireless, then requires both a usable wireless card and a compatible
        /// adapter; each failing check shows its own page. In the troubleshooting context it
        /// continues with PCConnectedWirelessly. Always returns false.
        /// </summary>
        private bool ConfigureHAVAFirstTime() {
            try
            {
                m_SetupConnectionContext = SetupConnectionContext.enmWireless;
                // Because && short-circuits, CheckAdapterType runs only after CheckWifiCard has
                // stored the card name it reads and may rewrite through ref.
                if (CheckWifiCard() && CheckAdapterType())
                {
                    // Scenario 1: We did not configure HAVA before
                    if (m_HAVAContext == SetupContext.enmInit)
                    {
                        if (IsHAVASSIDAvailable())
                        {
                        }
                    }
                    else // Scenario 2: Troubleshoot HAVA
                    {
                        PCConnectedWirelessly();
                    }
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return false;
        }

		/// <summary>
		/// Asks IsWiFiCardAvailable for a card. On failure it shows the adapter-not-found page and
		/// returns false; otherwise it stores the card name in m_sWiFiCardName. An exception is
		/// logged and still returns true, leaving m_sWiFiCardName as it was.
		/// </summary>
		private bool CheckWifiCard() {
			try {
				string strWiFiName = string.Empty;
				//
				// Check WiFi card status
				//
				if (!IsWiFiCardAvailable(ref strWiFiName, false))
				{
					NotFoundAdapter();
					return false;
				}
				m_sWiFiCardName = strWiFiName;
				this.Cursor = Cursors.Arrow;
			} catch(Exception e) {
				LogTrace(e.Message);
				this.Cursor = Cursors.Arrow;
				LogError(e);
			}
			return true;
		}

		/// <summary>
		/// Reads NDIS media connect status through WMI and returns true only when the instance
		/// named exactly strCardName has status 0. The first matching instance decides; no match,
		/// any other status or an exception gives false.
		/// </summary>
		bool IsWiFiCardConnected(string strCardName)
		{
			bool bRet = false;
			try {
				ManagementClass instance1 = new ManagementClass("root\\WMI", "MSNdis_MediaConnectStatus", null);
				ManagementObjectCollection collection1;
				collection1 = instance1.GetInstances();
				foreach (ManagementObject mediaStatus in collection1)
				{
					string instanceName = (string)mediaStatus[ "InstanceName" ];
					bool active = (bool)mediaStatus[ "Active" ]; 
					uint ndisMediaConnectStatus = (uint)mediaStatus[ "NdisMediaConnectStatus" ]; 
					if( instanceName == strCardName ) {
						if(ndisMediaConnectStatus == 0) {
							// connected
							bRet = true;
						}
						break;
					}
				}
			}
			catch( Exception e ) {
				LogTrace( e.Message );
				LogError(e);
			}
			return bRet;
		}

		/// <summary>
		/// Checks the card with IsWIFiCardCompatible, which may change m_sWiFiCardName through ref;
		/// an incompatible card shows the AdapterType page. bWlanCard starts true, so an exception
		/// makes this return true. The cursor is reset to the arrow in every case.
		/// </summary>
		private bool CheckAdapterType()	{
            bool bWlanCard = true;
            try
            {
                bWlanCard = IsWIFiCardCompatible(ref m_sWiFiCardName);
                if (!bWlanCard)
                {
                    AdapterType();
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                this.Cursor = Cursors.Arrow;
                LogError(e);
            }
            this.Cursor = Cursors.Arrow;
				return bWlanCard;
		}

		/// <summary>
		/// Lists adapters whose NetConnectionStatus is 2, the WMI value for connected, and returns
		/// true for the first whose connection name contains "Local Area Connection", recording the
		/// result in m_bEthernetConnected. When none matches, the field is set to false; an
		/// exception leaves it unchanged and returns false.
		/// </summary>
		bool IsEthernetConnected()
		{
			try {
				ManagementObjectSearcher searcher1 = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter WHERE NetConnectionStatus=2");
				ManagementObjectCollection objCollection = searcher1.Get();
				foreach( ManagementObject obj in objCollection ) {
					string strName = obj["Name"].ToString();
					string strConnectName = obj["NetConnectionID"].ToString();
					if(strConnectName != null) {
						if(strConnectName.IndexOf("Local Area Connection") != -1) {
							m_bEthernetConnected = true;
							return true;
						}
					}
				}
				m_bEthernetConnected = false;
			}
			catch( Exception e ) {
				LogTrace( e.Message );
				LogError(e);
			}
			return false;
		}

		/// <summary>
		/// Sets the address of the adapter named by strCardName by running netsh. With bDhcp the
		/// source is dhcp; otherwise it is static followed by address and mask and, when a gateway
		/// is given, the gateway with a metric of 50. Returns true once netsh has started and
		/// exited, whatever its exit code.
		/// </summary>
		private bool SetWirelessAddress(string strCardName, string strAddress, string strMask, string strGateway, bool bDhcp)
		{
			try {
				if(string.IsNullOrEmpty(strCardName)) {
					return false;
				}
				//
				// Check parameters.
				//
				if(!bDhcp)
				{
					// Address, mask and gateway are checked with IPAddress.TryParse only in the
					// static case. With bDhcp they are ignored, so ResetClientIPAddress can pass
					// empty strings.
					if(strAddress == null || strMask == null)
					{
						return false;
					}
					System.Net.IPAddress parsedAddress;
					if(!System.Net.IPAddress.TryParse(strAddress, out parsedAddress) ||
					   !System.Net.IPAddress.TryParse(strMask, out parsedAddress))
					{
						return false;
					}
					if(!string.IsNullOrEmpty(strGateway) && !System.Net.IPAddress.TryParse(strGateway, out parsedAddress))
					{
						return false;
					}
				}

				//
				// Find network adpters (may not be Wi-Fi, just take what we find).
				//
				ManagementObjectCollection moObjCollection;
				ManagementClass mgmtClass = new ManagementClass("Win32_NetworkAdapter");
				moObjCollection = mgmtClass.GetInstances();
				foreach(ManagementObject obj in moObjCollection) {
					//
					// Check card name.
					//
					string name = obj["Name"].ToString();
					// An adapter matches when its WMI Name occurs inside strCardName, so a longer
					// card name still finds the adapter.
					if((strCardName).IndexOf(name) != -1) {
						// netsh names the interface by its connection name (NetConnectionID), so
						// adapters without one are passed over.
						if(obj["NetConnectionID"] != null && obj["NetConnectionID"].ToString() != string.Empty) {
							string strCntName = obj["NetConnectionID"].ToString();
							if(strCntName != null && strCntName != string.Empty) {

								string arguments = "interface ip set address name=\"" + strCntName + "\" source=" + (bDhcp ? "dhcp" : "static");
								if(!bDhcp)
								{
									arguments = arguments + " " + strAddress + " " + strMask;
								}

								//
								// Add gateway.
								//
								if(!bDhcp)
								{
									if(!string.IsNullOrEmpty(strGateway))
									{
										arguments = arguments + " " + strGateway + " 50";
									}
								}

								//
								// Run netsh.exe
								//
								using (Process process = new Process()) {
								process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
								process.StartInfo.Arguments = arguments;
								process.StartInfo.FileName = "netsh.exe";
								if(process.Start()) {
									// WaitForExit blocks the calling thread until netsh finishes.
									process.WaitForExit();
									return true;
								}
								// If the process cannot be started, the loop stops at the first
								// suitable adapter and false is returned.
								break; // We found our network adapter.
								}
							}
						}
					}
				}
			}
			catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
				LogError(e.TargetSite.Name);
			}
			return false;

		}
		/// <summary>
		/// WMI counterpart of SetWirelessAddress, acting on the first
		/// Win32_NetworkAdapterConfiguration whose Description starts with strCardName. That
		/// adapter receives EnableDHCP, or EnableStatic with one-element address and mask arrays
		/// followed by SetGateways with cost 1. Each WMI return code is only written to the trace,
		/// so any matching adapter yields true.
		/// </summary>
		private bool SetWirelessAddress2(string strCardName, string strAddress, string strMask, string strGateway, bool bDhcp)
		{
			try {
				// ManagementClass is used to retrieve instance of CIM class that is not specific to a computer system.
				ManagementObjectCollection moObjCollection;
				ManagementClass mgmtClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
				moObjCollection = mgmtClass.GetInstances();

				foreach(ManagementObject obj in moObjCollection) {
					string strDescription = System.Convert.ToString(obj["Description"]);
					if(strDescription != null) {
						if(strDescription.StartsWith(strCardName)) { // Found
							object	 result = null;
							string strInfo = "";
							uint dwResult = 0;
							if(bDhcp) {
								strInfo = "SetWirelessAddress(DHCP)";
								result = obj.InvokeMethod("EnableDHCP", null);
								if(result != null) {
									dwResult = System.Convert.ToUInt32(result);
									strInfo = strInfo + "; Result=" + dwResult.ToString();
								}
								else {
									strInfo += "; Result=<null>";
								}
								LogTrace(strInfo);
							}
							else {
								string[] ipAddress = {strAddress};
								string[] subnetMask = {strMask};
								object[] ipArg = {ipAddress, subnetMask};
								strInfo = "SetWirelessAddress(Static), IP=" + strAddress + ", Mask=" + strMask;
								result = obj.InvokeMethod("EnableStatic", ipArg);
								if(result != null) {
									dwResult = System.Convert.ToUInt32(result);
									strInfo = strInfo + "; Result=" + dwResult.ToString();
								}
								else {
									strInfo += "; Result=<null>";
								}
								LogTrace(strInfo);
								string[] gateway = {strGateway};
								ushort[] gwCost = {1};
								object[] gwArg = {gateway, gwCost};
								strInfo = "SetWirelessAddress(Static), Gateway=" + strGateway;
								result = obj.InvokeMethod("SetGateways", gwArg);
								if(result != null) {
									dwResult = System.Convert.ToUInt32(result);
									strInfo = strInfo + "; Result=" + dwResult.ToString();
								}
								else {
									strInfo += "; Result=<null>";
								}
								LogTrace(strInfo);
							}
							return true;
						}
					}
				}
			}
			catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
				LogError(e.TargetSite.Name);
			}
			return false;

		}
		private bool SetFixedHavaClientIPAddress() {
			try {
				if(m_HAVAClientIP == null || m_HAVAClientIP.Length < 1 ||
				   m_HAVAIPAddresss == null || m_HAVAIPAddresss.Length < 1) {
					return false;
				}
				// A value with no dot makes LastIndexOf return -1 and Substring throw; the catch
				// below turns that into false.
				int lastDotPos = m_HAVAIPAddresss.LastIndexOf(".");
				int clientdotPos = m_HAVAClientIP.LastIndexOf(".");
				string strHAVA = m_HAVAIPAddresss.Substring(0, lastDotPos);
				string strClient = m_HAVAClientIP.Substring(0, clientdotPos);
				if(strHAVA != strClient) {
					return false;
				}
				return SetWirelessAddress(m_sWiFiCardName, m_HAVAClientIP, "255.255.255.0", m_HAVAIPAddresss, false);
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return false;
		}

		/// <summary>
		/// Returns the wireless adapter to DHCP, but only when a client address is recorded in
		/// m_HAVAClientIP; without one, nothing is changed and false is returned.
		/// </summary>
		private bool ResetClientIPAddress() {
			try {
				if(m_HAVAClientIP == null || m_HAVAClientIP.Length < 1) {
					return false;
				}
				return SetWirelessAddress(m_sWiFiCardName, "", "", "", true);
			} catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return false;
		}

		/// <summary>
		/// Runs ipconfig /renew or /release for one adapter and waits for it to exit. Quotes are
		/// removed from strAdapterID and the result is wrapped in a fresh pair, so the name is
		/// passed as one argument; a null ID gives an empty quoted name. Returns true once ipconfig
		/// has exited, whatever it reported, and false if it could not start or threw.
		/// </summary>
		private bool IPAddress(bool bRenew, string strAdapterID)   {
			try {
				using (Process process = new Process()) {
				string strArg = null;
				if(bRenew) {
					strArg = "/renew \"";
				}
				else {
					strArg = "/release \"";
				}
				if(strAdapterID != null) {
					strArg += strAdapterID.Replace("\"", "");
				}
				strArg += "\"";
				LogTrace("IPAddress Arguments", strArg);
				process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
				process.StartInfo.Arguments = strArg;
				process.StartInfo.FileName = @"ipconfig.exe";
				if (process.Start()) {
					process.WaitForExit();
					return true;
				}
				LogTrace("IP Renew release process failed");
				}

			}
			catch(Exception e) {
				LogTrace(e.Message);
				LogError(e);
			}
			return false;
		}

	}
}
