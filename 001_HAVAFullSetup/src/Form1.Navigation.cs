/*
 * The form's constructor and start-up objects, and the wizard's navigation buttons. The
 * constructor builds the controls, finds the registry roots and the user's language and hooks
 * Form1_Load. Initialize, which Form1_Load calls, creates the box server, the box and Wi-Fi link,
 * the remote-viewing registration and the recorder, subscribes the form's handlers to their
 * events, fills the device type tables and stops the start when the box's drivers are missing.
 * Next, Back and Skip each switch on m_Setuplocation, the page on show: Next runs the page's check
 * or next step, Back shows the page the user came from, Skip takes the way on that the page's text
 * offers. Next and Skip keep the page they leave in m_PrevSetuplocation, which the later pages read
 * to know where the user came from. The IR test sends one command of the chosen device through the
 * box server, and UpdateFirm writes a firmware image into the box. The advanced mode's Update
 * button opens the advanced firmware tab.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using HAVASrvConfigLib;

namespace HAVAFullSetup
{
	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
		public Form1()
		{
			InitializeComponent();

			// The language lookup builds its key from the wizard's root key, so the roots are
			// found first. The strings and the warning box then follow the user's language.
			FillHavaWizardRegRootKeys();
			ResourceReader.SetUserSelectedLang(sGetUserSelectedLangFromRegistry());
			// Main finds a running wizard by this title.
			this.Text = ResourceReader.GetString("wizard_name");

			// Help opened with F1 or a help link belongs to the wizard's window.
			helpForm = this;

			// Configure, the last step of Form1_Load, starts the page stored here.
			m_Setuplocation = SetupLocation.enmWelcomeStep;

			this.Load += new EventHandler(Form1_Load);
		}

		/// <summary>
		/// Creates the objects the pages use and hooks the form's handlers to their events. Returns
		/// false, after showing the drivers page, when the box's drivers are not installed, so that
		/// Form1_Load ends there and the welcome page does not replace it.
		/// </summary>
		private bool Initialize()
		{
			try
			{
				m_HAVAConfig = new HAVAConfigLib.ConfigureClass();
				m_RemViewClass = new RemViewCnfgLib.RemViewConfigClass();

				m_HAVASrvConfig = new ConfigHAVASrvClass();
				m_HAVASrvConfig.UpdateProgressFirmWare += new _IConfigHAVASrvEvents_UpdateProgressFirmWareEventHandler(m_HAVASrvConfig_UpdateProgressFirmWare);
				m_HAVASrvConfig.ChannelScanned += new _IConfigHAVASrvEvents_ChannelScannedEventHandler(m_HAVASrvConfig_ChannelScanned);
				m_HAVASrvConfig.UPnPTestDeviceAdded += new _IConfigHAVASrvEvents_UPnPTestDeviceAddedEventHandler(UPnPDeviceAdded);
				m_HAVASrvConfig.UPnPTestDeviceRemoved += new _IConfigHAVASrvEvents_UPnPTestDeviceRemovedEventHandler(UPnPDeviceRemoved);
				m_HAVASrvConfig.UPnPTestSearchCompleted += new _IConfigHAVASrvEvents_UPnPTestSearchCompletedEventHandler(UPnPInitialSearchCompleted);
				m_HAVASrvConfig.UPnPTestSystemUpdated += new _IConfigHAVASrvEvents_UPnPTestSystemUpdatedEventHandler(UPnPDeviceSystemUpdated);
				m_HAVASrvConfig.UPnPTestRecordingStartedEvent += new _IConfigHAVASrvEvents_UPnPTestRecordingStartedEventEventHandler(UPnPDeviceRecordingStartedEvent);
				m_HAVASrvConfig.UPnPTestRecordingStoppedEvent += new _IConfigHAVASrvEvents_UPnPTestRecordingStoppedEventEventHandler(UPnPDeviceRecordingStoppedEvent);
				m_HAVASrvConfig.UPnPTestCDSDied += new _IConfigHAVASrvEvents_UPnPTestCDSDiedEventHandler(UPnPDeviceCDSDied);

				// Event 9 of the recorder tells CheckVideoPresent whether the input carries video.
				m_Recorder = new MnsmtdRecdr.CMonsnRecorderClass();
				m_Recorder.SetInstallFolderPath(Application.StartupPath);
				m_Recorder.OnRecorderEvent += new MnsmtdRecdr.RecorderEventHandler(m_Recorder_OnRecorderEvent);
				m_Recorder.OnTVTunerEvent += new MnsmtdRecdr.TVTunerEventHandler(m_Recorder_OnTVTunerEvent);

				m_iIRCommands = new ArrayList();
				m_strIRSupportedCommands = new ArrayList();
				m_strIRBasicCommands = new ArrayList();

				// The device types of the type combo (m_sAdvancedDeviceDetails, filled in
				// Form1_Load) by number and by the letter of the IR databases and IR codes. There is
				// one entry, and one column of the IR key file, for each command list; the last one
				// stands for the "all types" choice.
				m_sAdvancedDeviceTypeDetails = new int[] { (int)DeviceType.enmDeviceTypeCableBox,
															(int)DeviceType.enmDeviceTypeSatelliteReceiver,
															(int)DeviceType.enmDeviceTypeDVR,
															(int)DeviceType.enmDeviceTypeTV,
															(int)DeviceType.enmDeviceTypeDVDPlayer,
															(int)DeviceType.enmDeviceTypeAmp,
															(int)DeviceType.enmDeviceTypeOthers };
				m_sAdvancedDeviceLTRTypeDetails = new string[] { "C", "S", "V", "T", "Y", "M", "N" };

				// The same for the full type list (m_sFullDeviceDetails). The types the IR databases
				// do not hold (VCR, audio receiver, second PC remote, HID device) get their own
				// numbers and letters, so that number, letter and name stay one to one.
				m_sFullDeviceTypeDetails = new int[] { (int)DeviceType.enmDeviceTypeAmp,
														(int)DeviceType.enmDeviceTypeCableBox,
														(int)DeviceType.enmDeviceTypeDVDPlayer,
														(int)DeviceType.enmDeviceTypeSatelliteReceiver,
														(int)DeviceType.enmDeviceTypeTV,
														8,
														(int)DeviceType.enmDeviceTypeDVR,
														9,
														(int)DeviceType.enmDeviceTypeOthers,
														10,
														20 };
				m_sFullDeviceLTRTypeDetails = new string[] { "M", "C", "Y", "S", "T", "R", "V", "A", "N", "P", "H" };

				// Without the box's drivers nothing in the wizard can work, so the page saying so
				// is the only one shown.
				if (!IsHAVADriversAvailable())
				{
					DriversNotFound();
					return false;
				}
			}
			catch (Exception ex)
			{
				LogTrace(ex.Message);
				LogError(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs the check or the next step of the page on show; a check that fails keeps its page.
		/// The page left is stored in m_PrevSetuplocation first, since the next pages read it to
		/// know where the user came from. A page without a next step has no case.
		/// </summary>
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			SetupLocation enmCameFrom = m_PrevSetuplocation;
			try
			{
				m_PrevSetuplocation = m_Setuplocation;
				switch (m_Setuplocation)
				{
					// After the welcome page come the firewall ports, then the version check that
					// opens the update tab.
					case SetupLocation.enmWelcomeStep:
						if (!CheckUDPPort())
						{
							DisplayCheckUDPPortMessage();
							break;
						}
						m_CurrentTab = CurrentTab.enmTabUpdate;
						m_VersionCheck = SetupCheckVersion.enmCheckVersionSetup;
						m_Setuplocation = SetupLocation.enmCheckVersion;
						Configure();
						break;

					case SetupLocation.enmInstallWlanApi:
						// The wizard goes on whether or not the installers ran; only the wireless
						// steps need the WLAN interface.
						InstallWlanApi();
						m_bWlanApiInstalled = IsWlanApiInstalled();
						if (!CheckUDPPort())
						{
							DisplayCheckUDPPortMessage();
							break;
						}
						m_CurrentTab = CurrentTab.enmTabUpdate;
						m_VersionCheck = SetupCheckVersion.enmCheckVersionSetup;
						m_Setuplocation = SetupLocation.enmCheckVersion;
						Configure();
						break;

					case SetupLocation.enmCheckUDPPort:
						CheckUDPPort();
						m_CurrentTab = CurrentTab.enmTabUpdate;
						m_VersionCheck = SetupCheckVersion.enmCheckVersionSetup;
						m_Setuplocation = SetupLocation.enmCheckVersion;
						Configure();
						break;

					// Update tab, and the firmware check that follows the connected page.
					case SetupLocation.enmUpdate_CheckVersion:
						CheckSoftwareVersion();
						break;

					case SetupLocation.enmNoInternet:
					case SetupLocation.enmCheckVersionError:
					case SetupLocation.enmSoftwareUptodate:
						SoftwareUptodateInput();
						break;

					case SetupLocation.enmNetworkLocalIMage:
						// An image in the firmware folder newer than the box's firmware is offered for
						// installation; without one the box is up to date.
						if (IsNewFirmwareImageAvailable())
						{
							UpdateHavaFirmware();
						}
						else
						{
							SoftwareUptodate();
						}
						break;

					// Detect tab. The box-not-found pages lead to the questions about the box.
					case SetupLocation.enmDevicePoweredOn:
					case SetupLocation.enmDevicePoweredOnEthernet:
						IsItFirstTime();
						break;

					case SetupLocation.enmIsItFirstTime:
						CheckHavaFirstTimeInputs();
						break;

					case SetupLocation.enmHowIsHavaConnected:
						CheckHowHAVAConnectedInputs();
						break;

					case SetupLocation.enmSelectHAVA:
						CheckSelectHAVAInputs();
						break;

					case SetupLocation.enmConnectSameNetwork1:
						// Not on the box's network: the box is set up over a cable instead.
						WiredSetupFirstTime();
						break;

					case SetupLocation.enmConnectEthernet:
						// Without a cable, the box is set up over Wi-Fi instead.
						ConfigureHAVAFirstTime();
						break;

					case SetupLocation.enmHAVASSIDAcessPointConnectionFailed:
						// The user has joined the box's network by hand.
						TryConnectToSSID(m_ConfigureHAVADevice.HAVAName);
						break;

					case SetupLocation.enmNetworkLogin:
						// A connection that failed on the password is tried again with the one typed
						// in; otherwise the login is checked.
						if (m_ThrdCurrentLocation == SetupLocation.enmTCPConnectionFailedCheckPassword)
						{
							m_HAVAPassword = textBoxVideoPassword.Text;
							ConnectToSSID(m_ConfigureHAVADevice.HAVAName);
						}
						else
						{
							CheckLoginInformation();
						}
						break;

					case SetupLocation.enmConnectedToHAVA:
						// The box's firmware is checked before its network is set up; the check ends
						// in Network_IsHavaConfigured.
						GetNewFirmwareVersion();
						break;

					// The box on the home network.
					case SetupLocation.enmWirelessNetworkExists:
						Network_CheckInputsWirelessNetworkExits();
						break;

					case SetupLocation.enmUseAsAP:
						Network_CheckUseAsAPInputs();
						break;

					case SetupLocation.enmIsConnectedToRouter:
						CheckConnectedToRouterInputs();
						break;

					case SetupLocation.enmEnterWiFiSettings:
						if (CheckEnterWifiSettingsInputs())
						{
							SendAPSettingsToHAVA();
						}
						break;

					case SetupLocation.enmEnterWiFiNetworkSettings:
						if (CheckEnterWifiSettingsInputs23())
						{
							TestWIFiNetwork();
						}
						break;

					case SetupLocation.enmCheckWiFiSettings:
						// The settings that failed the test are sent to the box as they are.
						SendUntestedSettingsToHAVA();
						break;

					case SetupLocation.enmConnectManually:
					case SetupLocation.enmConnectManuallyToHAVA:
						Network_ConnectNetwork();
						break;

					case SetupLocation.enmConnectManuallyToHAVASSID:
						ManuallyConnectSendHAVASettings();
						break;

					// Video tab.
					case SetupLocation.enmVideo_CheckPassword:
						CheckVideoCheckPasswordInputs();
						break;

					case SetupLocation.enmVideoDisplayVideo:
						// The chosen input becomes the one the IR and tuner pages set up; its
						// picture and sound come next (the hue slider follows the input chosen).
						UpdateVideoSettingsToDataMembers();
						Video_AVSettings();
						break;

					case SetupLocation.enmAVSettings:
						CheckVideoDisplayVideoInputs();
						break;

					case SetupLocation.enmVideoConnection:
						// An external device on a fixed channel is driven by the IR blaster; the
						// tuner itself scans its channels.
						if (radioButtonExternal.Checked)
						{
							SetTunnerFixedChannel(Convert.ToInt32(comboBoxConnectionsChannel.Text));
							IRConfiguration();
						}
						else
						{
							SetTunnerFixedChannel(-1);
							ScanChannels();
						}
						break;

					case SetupLocation.enmVideoScanChannels:
						MapToMCE();
						break;

					case SetupLocation.enmDeviceDetails:
						CheckInputsDeviceDetails();
						break;

					case SetupLocation.enmTestDevice:
					case SetupLocation.enmCustomIRCode:
						CheckDevice();
						break;

					case SetupLocation.enmRemoteControlSettings:
						UpdateScanningSettingsToHAVA(false);
						MapToMCE();
						break;

					case SetupLocation.enmMapMCE:
						CheckMapMCEInputs();
						ConfigureAnotherInput();
						break;

					case SetupLocation.enmConfigureAnotherInput:
						AdminTab();
						break;

					// Admin and remote tabs.
					case SetupLocation.enmAdminChangePassword:
						if (CheckUserNamePasswordInputs() && CheckFriendlyNameInputs())
						{
							RemoteviewingSetup();
						}
						break;

					case SetupLocation.enmRemoteviewingSetup:
						ConfigRemoteViewing();
						break;

					case SetupLocation.enmNoInternetConnection:
						// Without the Internet the box is set up for viewing at home only.
						RemoteViewingSkipped();
						break;

					case SetupLocation.enmRemoteViewingConfiguredSuccessfully:
						// The player on this computer gets an entry for the box, under its friendly
						// name or under its ID.
						if (radioButtonMyFriendlyName.Checked)
						{
							if (!ApplyRemoteName())
							{
								break;
							}
							ModifyPlayerRemoteSettings(textBoxremoteFriendlyName.Text, textBoxUniqueRemoteID.Text, m_HAVAPassword, true);
						}
						else
						{
							ModifyPlayerRemoteSettings(textBoxremoteFriendlyName.Text, textBoxUniqueRemoteID.Text, m_HAVAPassword, false);
						}
						RemoteViewingConfigured();
						break;
				}
				// A page whose check failed is still on show, and still came from where it came from.
				if (m_Setuplocation == m_PrevSetuplocation)
				{
					m_PrevSetuplocation = enmCameFrom;
				}
			}
			catch (Exception exception)
			{
				LogTrace(exception.Message);
				LogError(exception);
			}
		}

		/// <summary>
		/// Shows the page the user came from. Where a page can be reached in more than one way,
		/// m_PrevSetuplocation, stored by Next and Skip, picks the way back. A page that does not
		/// enable Back has no case.
		/// </summary>
		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				switch (m_Setuplocation)
				{
					case SetupLocation.enmInstallWlanApi:
						DisplayWelcomeDialog();
						break;

					// Update tab: the version check page; after the firmware check, the connected page.
					case SetupLocation.enmNoInternet:
					case SetupLocation.enmNewVersionAvailable:
						CheckVersion();
						break;

					case SetupLocation.enmCheckVersionError:
					case SetupLocation.enmSoftwareUptodate:
						if (m_VersionCheck == SetupCheckVersion.enmCheckVersionUpdateFirmWare)
						{
							ConnectedToHava();
						}
						else
						{
							CheckVersion();
						}
						break;

					case SetupLocation.enmInstallVersion:
						ConnectedToHava();
						break;

					// Detect tab. The search results lead back to the update tab before the search.
					case SetupLocation.enmDevicePoweredOn:
					case SetupLocation.enmDevicePoweredOnEthernet:
					case SetupLocation.enmSelectHAVA:
						buttonUpdate_Click(sender, e);
						break;

					case SetupLocation.enmIsItFirstTime:
						DevicePoweredOnEthernet();
						break;

					case SetupLocation.enmHowIsHavaConnected:
					case SetupLocation.enmPCNotConnectedWirelessly:
						IsItFirstTime();
						break;

					case SetupLocation.enmNotFoundAdapter:
					case SetupLocation.enmAdapterType:
						if (m_PrevSetuplocation == SetupLocation.enmIsItFirstTime)
						{
							IsItFirstTime();
						}
						else
						{
							HowHAVAConnected();
						}
						break;

					case SetupLocation.enmIsWirelessAdapterTurnedOn:
					case SetupLocation.enmConnectSameNetwork1:
					case SetupLocation.enmConnectToSameNewtork2:
					case SetupLocation.enmEthernetConnectAndRetry1:
					case SetupLocation.enmHavaConnectedEther:
						HowHAVAConnected();
						break;

					case SetupLocation.enmSelectAnotherHAVA:
						SelectHAVA();
						break;

					// Pages after a box was chosen: the question answered last, the list of boxes
					// when there are several, otherwise the update tab before the search.
					case SetupLocation.enmNetworkLogin:
					case SetupLocation.enmHAVAReset:
					case SetupLocation.enmHAVASSIDAcessPointConnectionFailed:
						if (m_PrevSetuplocation == SetupLocation.enmIsItFirstTime)
						{
							IsItFirstTime();
						}
						else if (m_PrevSetuplocation == SetupLocation.enmHowIsHavaConnected)
						{
							HowHAVAConnected();
						}
						else if ((m_iFindHAVAs + m_iScanHAVASSIDs) > 1)
						{
							SelectHAVA();
						}
						else
						{
							buttonUpdate_Click(sender, e);
						}
						break;

					case SetupLocation.enmConnectedToHAVA:
						Network_Login();
						break;

					// The box on the home network.
					case SetupLocation.enmHAVANoFound:
					case SetupLocation.enmCheckWiFiSettings:
						Network_EnterWiFiSettings();
						break;

					case SetupLocation.enmEnterWiFiNetworkSettings:
					case SetupLocation.enmIsConnectedToRouter:
						Network_UseAsAP();
						break;

					case SetupLocation.enmUseAsAP:
						Network_IsWirelessNetworkExits();
						break;

					case SetupLocation.enmWirelessNetworkExists:
						ConnectedToHava();
						break;

					case SetupLocation.enmEnterWiFiSettings:
						if (m_PrevSetuplocation == SetupLocation.enmIsConnectedToRouter)
						{
							IsConnectedToRouter();
						}
						else
						{
							Network_IsWirelessNetworkExits();
						}
						break;

					// Video tab. The input page goes back to the detect tab's last page; the pages
					// after it go back to the input page, which keeps its video graph.
					case SetupLocation.enmVideoDisplayVideo:
						UninitializeTabSettings(true);
						m_CurrentTab = CurrentTab.enmTabDetect;
						ConnectedToHava();
						break;

					case SetupLocation.enmAVSettings:
					case SetupLocation.enmDeviceDetails:
					case SetupLocation.enmVideoConnection:
					case SetupLocation.enmConfigureAnotherInput:
					case SetupLocation.enmAdminChangePassword:
						VideoTab();
						break;

					case SetupLocation.enmVideoScanChannels:
						VideoConnections();
						break;

					case SetupLocation.enmRemoteControlSettings:
					case SetupLocation.enmTestDevice:
					case SetupLocation.enmCustomIRCode:
						IRConfiguration();
						break;

					case SetupLocation.enmMapMCE:
						if (m_PrevSetuplocation == SetupLocation.enmRemoteControlSettings)
						{
							Video_RemoteControlSettings();
						}
						else if (m_PrevSetuplocation == SetupLocation.enmVideoScanChannels)
						{
							ScanChannels();
						}
						else
						{
							IRConfiguration();
						}
						break;

					// Remote tab.
					case SetupLocation.enmRemoteviewingSetup:
						AdminTab();
						break;

					case SetupLocation.enmConfigRemoteViewing:
						// The registration is left to end on its own; its result is not shown.
						timerCheckVersion.Stop();
						if (m_PrevSetuplocation == SetupLocation.enmNoInternetConnection)
						{
							NoInternetConnection();
						}
						else if (m_PrevSetuplocation == SetupLocation.enmRegisterationFailed)
						{
							RegisterationFailed();
						}
						else
						{
							RemoteviewingSetup();
						}
						break;

					case SetupLocation.enmRemoteViewingConfiguredSuccessfully:
					case SetupLocation.enmRegisterationFailed:
					case SetupLocation.enmNoInternetConnection:
					case SetupLocation.enmRemoteViewingSkipped:
						RemoteviewingSetup();
						break;
				}
			}
			catch (Exception exception)
			{
				LogTrace(exception.Message);
				LogError(exception);
			}
		}

		/// <summary>
		/// Takes the way on that the page's text offers to a user who does not want its step. The
		/// page left is stored in m_PrevSetuplocation, as Next does. A page that does not enable
		/// Skip has no case.
		/// </summary>
		private void buttonSkip_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_PrevSetuplocation = m_Setuplocation;
				switch (m_Setuplocation)
				{
					// Going on without the version or firmware check, or without the new version.
					case SetupLocation.enmCheckingForSoftwareUpdates:
						// The check's result is no longer wanted.
						timerCheckVersion.Stop();
						SoftwareUptodateInput();
						break;

					case SetupLocation.enmUpdate_CheckVersion:
					case SetupLocation.enmNewVersionAvailable:
					case SetupLocation.enmNetworkLocalIMage:
					case SetupLocation.enmInstallVersion:
						SoftwareUptodateInput();
						break;

					// Without the wireless setup the box stays on the network it is on.
					case SetupLocation.enmWirelessNetworkExists:
					case SetupLocation.enmEnterWiFiNetworkSettings:
						VideoTab();
						break;

					// Without a device to control, the input goes on to the media center remote.
					case SetupLocation.enmDeviceDetails:
						MapToMCE();
						break;

					// Without remote viewing the box is set up for viewing at home only.
					case SetupLocation.enmRemoteviewingSetup:
					case SetupLocation.enmRegisterationFailed:
						RemoteViewingSkipped();
						break;
				}
			}
			catch (Exception exception)
			{
				LogTrace(exception.Message);
				LogError(exception);
			}
		}

		/// <summary>
		/// The advanced mode's Network, Update and Video buttons open their page as Settings and
		/// Info do: nothing happens when the page is already showing, and the video preview is torn
		/// down before a page other than video opens (AdvancedSetup does that itself).
		/// </summary>
		private void buttonAdvancedSetup_Click(object sender, System.EventArgs e)
		{
			if (m_Setuplocation != SetupLocation.enmAdvancedSetup)
				AdvancedSetup();
		}

		private void buttonAdvancedUpdate_Click(object sender, System.EventArgs e)
		{
			if (m_Setuplocation != SetupLocation.enmAdvancedFirmwareUpdateTab)
			{
				DestroyGraph();
				AdvancedFirmwareUpdateTab();
			}
		}

		private void buttonAdvancedVideo_Click(object sender, System.EventArgs e)
		{
			if (m_Setuplocation != SetupLocation.enmAdvancedVideoTab)
			{
				// The tab that UninitializeTabSettings stops the preview of when another page opens.
				m_CurrentTab = CurrentTab.enmAdvancedVideo;
				AdvancedVideoTab();
			}
		}

		/// <summary>
		/// Sends the command chosen on the video page's IR tab once, as the advanced tab's test
		/// does: to a learned device through its learned-device record, to any other device by the
		/// type and the device set of the chosen IR code.
		/// </summary>
		private void buttonVideoIRTest_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (comboBoxIRCommands.SelectedIndex == -1)
				{
					return;
				}
				m_bDeviceVerified = true;

				ArrayList alIr = null;
				int iPosition = -1;
				if (comboBoxDeviceType.Text == m_strCustomIRTypeLearned)
				{
					if (comboBoxModel.Text != m_strCustomIRTypeLearned)
					{
						return;
					}
					// The commands are those of the type the learned device was recorded as.
					uint iLearnedSet = (uint)deviceType.HAVA_LTR_USER_DEF_CUSTOM_IR;
					uint iLearnedSub = (uint)deviceSubType.HAVA_LTR_SDEV_NOT_APPLICABLE;
					int iLearnedType = -1;
					string strDescription = "";
					string strModel = "";
					if (!m_HAVASrvConfig.GetLearnedDevice(iLearnedSet, iLearnedSub, ref strDescription, ref strModel, ref iLearnedType))
					{
						m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
						LogErrorTrace("GetLearnedDevice() failed!", "Last IR Error = " + Convert.ToString(m_lastIRError, 16));
						return;
					}
					m_iSelectedDeviceType = (uint)iLearnedType;
					if (GetIRCommadArray(m_iSelectedDeviceType, ref alIr))
					{
						iPosition = alIr.IndexOf(comboBoxIRCommands.Text);
					}
					if (iPosition == -1)
					{
						return;
					}
					SendCommandToDevice(iLearnedSet, iLearnedSub, (uint)m_iIRCommands[iPosition]);
				}
				else
				{
					// The code's first character is the type letter, the next four digits the device
					// set, as comboBoxIRCode_SelectedIndexChanged reads them.
					uint iDeviceType = m_iSelectedDeviceType;
					string strLetter = comboBoxIRCode.Text.Remove(1, comboBoxIRCode.Text.Length - 1);
					for (int i = 0; i < m_sFullDeviceLTRTypeDetails.Length; i++)
					{
						if (m_sFullDeviceLTRTypeDetails[i] == strLetter)
						{
							iDeviceType = (uint)m_sFullDeviceTypeDetails[i];
							break;
						}
					}
					string strDeviceID = comboBoxIRCode.Text.Remove(0, 1);
					uint iDeviceId = Convert.ToUInt32(strDeviceID.Remove(4, strDeviceID.Length - 4));

					if (GetIRCommadArray(iDeviceType, ref alIr))
					{
						iPosition = alIr.IndexOf(comboBoxIRCommands.Text);
					}
					if (iPosition == m_iIRCustomCommand)
					{
						return;
					}
					if (!SendCommandToDevice(iDeviceType, iDeviceId, (uint)m_iIRCommands[iPosition]))
					{
						LogTrace("IR command failed for device code " + comboBoxIRCode.Text + " Command ID ", m_iIRCommands[iPosition].ToString());
					}
				}
			}
			catch (Exception exception)
			{
				LogTrace(exception.Message);
				LogError(exception);
			}
		}

		/// <summary>
		/// Sends one IR command, by its key code, through the box's IR blaster to the device of the
		/// given type and device set; for the learned device these are its set and subtype. A
		/// failure is logged with the box's last IR error and returns false.
		/// </summary>
		private bool SendCommandToDevice(uint iDeviceType, uint iDeviceId, uint iCommand)
		{
			try
			{
				if (m_HAVASrvConfig.SendPattern(iDeviceType, iDeviceId, Convert.ToSByte(iCommand)))
				{
					return true;
				}
				m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
				LogErrorTrace("SendPattern() failed!", "Last IR Error = " + Convert.ToString(m_lastIRError, 16));
			}
			catch (Exception exception)
			{
				LogTrace(exception.Message);
				LogError(exception);
			}
			return false;
		}

		/// <summary>
		/// Writes the firmware image into the box with the file type its caller validated; the box
		/// server reports the progress through UpdateProgressFirmWare meanwhile. The result goes to
		/// m_bFirmwareUpdateResult, which the firmware pages read, and is returned. A failed update
		/// closes the box server session; after a good one the box restarts with the new firmware.
		/// </summary>
		private bool UpdateFirm(string strFirmwareImagePath, int iFileType)
		{
			m_bFirmwareUpdateResult = false;
			try
			{
				LogTrace("Update firmware", strFirmwareImagePath);
				if (InitHAVASrv())
				{
					m_bFirmwareUpdateResult = m_HAVASrvConfig.UpdateFirmware(strFirmwareImagePath, iFileType);
				}
				if (!m_bFirmwareUpdateResult)
				{
					LogErrorTrace("Firmware update failed", strFirmwareImagePath);
					UninitHAVASrv();
				}
			}
			catch (Exception exception)
			{
				LogTrace(exception.Message);
				LogError(exception);
			}
			return m_bFirmwareUpdateResult;
		}
	}
}
