/*
 * Form1's own declarations that the other partial files use and declare nowhere: the state fields
 * the pages share, the wizard's constants and enums, the user32 calls, PostMessage, and the two
 * ThreadProcs entry points that start the box-availability check and the UPnP system-updated wait.
 * Controls and components are declared in Form1.Designer.cs.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace HAVAFullSetup
{
	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
		#region user32

		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
		[DllImport("user32.dll")]
		private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);
		[DllImport("user32.dll")]
		private static extern bool ReleaseCapture();

		/// <summary>
		/// Queues the message to the form's own thread, where PreFilterMessage answers it, and
		/// returns at once, so a worker thread that posts never touches controls itself.
		/// </summary>
		private bool PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam)
		{
			Message m = Message.Create(hWnd, Msg, (IntPtr)wParam, (IntPtr)lParam);
			BeginInvoke((MethodInvoker)delegate { PreFilterMessage(ref m); });
			return true;
		}

		#endregion

		#region Window messages

		private const int WM_KEYDOWN = 0x0100;
		private const int WM_NCLBUTTONDOWN = 0x00A1;
		private const int WM_WINDOWPOSCHANGING = 0x0046;
		private const int HTCAPTION = 2;
		/// <summary>
		/// Posted to the form by the UPnP callbacks and threads; PreFilterMessage answers 0x8001
		/// with SetUPnPUIState and 0x8002 with GetIRChipVersion.
		/// </summary>
		private const int WM_CUSTOM_MESSAGE_UPDATE_UPNP_UI = 0x8001;
		private const int WM_CUSTOM_MESSAGE_GET_IR_CHIP_VERSION = 0x8002;

		#endregion

		#region Enums and constants

		/// <summary>
		/// The wizard tab (or mode) the user is in; ShowTab-style code enables the tab buttons
		/// from it.
		/// </summary>
		private enum CurrentTab
		{
			enmWelcome,
			enmTabDetect,
			enmTabUpdate,
			enmTabVideo,
			enmTabRemote,
			enmTabAdmin,
			enmAdvanced,
			enmAdvancedVideo,
			enmFinished
		}

		/// <summary>Which tab started the network setup.</summary>
		private enum SetupTabContext
		{
			enmDetect,
			enmNetwork
		}

		/// <summary>How the box is being connected.</summary>
		private enum SetupConnectionContext
		{
			enmWireless,
			enmEthernet
		}

		/// <summary>First setup of the box (enmInit) or a box configured earlier (enmConfig).</summary>
		private enum SetupContext
		{
			enmInit,
			enmConfig
		}

		/// <summary>
		/// enmContextRetry1 marks the Ethernet path chosen on the warning page; any other value
		/// leads the same-network check to ConnectToSameNewtork2.
		/// </summary>
		private enum ContextRetry
		{
			enmContextRetryNone,
			enmContextRetry1
		}

		/// <summary>
		/// Stages of connecting the box and the PC, shown by DisplayConnectionProgress. enmNone is
		/// the start value of both the current and the previous stage, so the first real stage is
		/// always drawn.
		/// </summary>
		private enum HAVAConfigurationStages
		{
			enmNone,
			enmConnectToHAVA,
			enmObtainingIPAddress,
			enmEstablishingConnectionWithHAVA,
			enmSendWifiSettingsToHAVA,
			enmTestingWifiSettings,
			enmConnectingToHomeNetwork,
			enmLokkingForHAVAasAP,
			enmSendingAPSettingsFailed
		}

		/// <summary>
		/// The p2p_error the box reports in its status; anything but ENONE is an error.
		/// </summary>
		private enum P2P_SESSION_ERROR
		{
			P2P_SESSION_ENONE = 0
		}

		/// <summary>Lock state of the box; unlocked is the default.</summary>
		private enum enmHavaLockStatus
		{
			enmHavaStatus_Unlocked,
			enmHavaStatus_Locked,
			enmHavaStatus_TemporaryUnlocked
		}

		/// <summary>
		/// The box's video inputs as IRMapTuner and GetTunerMap number them (the same numbers as
		/// Constants.Input): 0 tuner, 1 composite, 2 S-Video, 3 component (YUV), 4 the second (AV)
		/// composite, 5 SCART component (RGB). tvin_none_ is no input.
		/// </summary>
		private enum tv_input
		{
			tvin_none_ = -1,
			tvin_tuner = 0,
			tvin_composite = 1,
			tvin_svideo = 2,
			tvin_yuv = 3,
			tvin_composite_2 = 4,
			tvin_rgb = 5
		}

		/// <summary>
		/// Input codes stored in m_iHAVASelectedInput, numbered as tv_input.
		/// </summary>
		private class HAVAInput
		{
			public enum ENUM_INPUT
			{
				TUNER = 0,
				COMPOSITE = 1,
				SVIDEO = 2,
				COMPONENT_YUV = 3,
				AVCOMPOSITE = 4,
				COMPONENT_RGB = 5
			}
		}

		private const uint iVideoInputTypeInternalTuner = 0;
		private const uint iVideoInputTypeComposite = 1;
		private const uint iVideoInputTypeSVideo = 2;
		private const uint iVideoInputTypeComponent = 3;
		private const uint iVideoInputTypeAVComposite = 4;
		private const uint iVideoInputTypeScart = 5;

		/// <summary>
		/// Connector types of the capture inputs (m_uiPhysicalType of MMDeviceInputInfo), as the
		/// capture driver numbers them.
		/// </summary>
		private enum PhysicalConnectorType
		{
			PhysConn_Video_Tuner = 1,
			PhysConn_Video_Composite = 2,
			PhysConn_Video_SVideo = 3,
			PhysConn_Video_RGB = 4,
			PhysConn_Video_YRYBY = 5
		}

		/// <summary>
		/// The same connector types as uint constants, compared directly with m_uiPhysicalType;
		/// COMPONENT1 is the RGB and COMPONENT2 the YPbPr component connector.
		/// </summary>
		private static class MINT
		{
			public const uint COMPOSITE = 2;
			public const uint SVIDEO = 3;
			public const uint COMPONENT1 = 4;
			public const uint COMPONENT2 = 5;
		}

		/// <summary>
		/// Names the capture device gives its inputs (m_szInputName); they are switch labels in
		/// GetLocalizedDeviceInput, so they are constants. "Composite1" is the composite name plus
		/// "1", and "Composite2" stands for the AV composite input as well.
		/// </summary>
		private const string m_strCompositeInput = "Composite";
		private const string m_strSVideoInput = "S-Video";
		private const string m_strComponentInput = "Component";
		private const string m_strCoaxialRFInput = "Tuner";
		private const string m_strAVCompositeVideoInput = "AV Composite";
		private const string m_strScartCompositeInput = "SCART Composite";
		private const string m_strScartComponentInput = "SCART Component";
		private const string m_strRGBVideoInput = "RGB";

		private enum enmHavaAspectRatio
		{
			enmHavaAspectRatio_4_3,
			enmHavaAspectRatio_16_9
		}

		/// <summary>
		/// IR device types of the box and of the IR code databases (the device type attribute, the
		/// type letter in brackets): 1 TV (T), 2 cable box (C), 3 satellite receiver (S), 4 video
		/// recorder (V), 5 DVD player (Y), 6 amplifier (M), 7 others (N).
		/// </summary>
		private enum DeviceType
		{
			enmDeviceTypeTV = 1,
			enmDeviceTypeCableBox = 2,
			enmDeviceTypeSatelliteReceiver = 3,
			enmDeviceTypeDVR = 4,
			enmDeviceTypeDVDPlayer = 5,
			enmDeviceTypeAmp = 6,
			enmDeviceTypeOthers = 7
		}

		/// <summary>The same device types as learned devices report them; D_NONE is no type.</summary>
		private enum DEV_TYPE
		{
			D_NONE = 0,
			D_TV = 1
		}

		/// <summary>Device types that offer channel tuning, and the learned (custom) type 0xFF.</summary>
		private uint iDeviceTypeSTB = 2;
		private uint iDeviceTypeSAT = 3;
		private uint iDeviceTypeMedia = 4;
		private uint iDeviceTypeDVD = 5;
		private uint iDeviceTypeCustom = 0xFF;

		/// <summary>
		/// The device set under which the box keeps the learned device, 20 as the learned-device
		/// calls that name it by number pass it (IR_DEVICES_CUSTOM).
		/// </summary>
		private enum SET : uint
		{
			S_LEARNING = 20
		}

		/// <summary>
		/// The learned (user-defined) device: set 20 with no subtype; its category is one of the
		/// device types above. An input that uses it records the device type 0xFF.
		/// </summary>
		private enum deviceType : uint
		{
			HAVA_LTR_USER_DEF_CUSTOM_IR = 20
		}

		private enum deviceSubType : uint
		{
			HAVA_LTR_SDEV_NOT_APPLICABLE = 0
		}

		private enum deviceCategoryType
		{
			HAVA_LTR_DEVICE_CATEGORY_TV = 1,
			HAVA_LTR_DEVICE_CATEGORY_CABLE = 2,
			HAVA_LTR_DEVICE_CATEGORY_SATELLITE = 3,
			HAVA_LTR_DEVICE_CATEGORY_DVR = 4
		}

		/// <summary>
		/// Values of m_iIRCodeSupported, the index of the IR blaster chip (0 PL, 1 PK, 2 Axum,
		/// 3 Gondar): the Axum chip sends and receives (its codes get AXUM_IR_CODE_SUFFIX).
		/// </summary>
		private enum IR_CODE
		{
			IR_CODE_SUPPORTED_TX = 1,
			IR_CODE_SUPPORTED_TXRX = 2
		}

		/// <summary>The key modes of m_iSelectedIRKeyMode (IR_KEY_MODE_MINFRAMES/CONTINUOUS).</summary>
		private enum IR_KEY_MODE
		{
			IR_KEY_MODE_MINFRAMES = 0,
			IR_KEY_MODE_CONTINUOUS = 1
		}

		/// <summary>
		/// The IR errors (GetLastIRError) that mean a learning try timed out without a signal;
		/// learning is tried again while the error is one of them.
		/// </summary>
		private const uint HAVA_IR_LEARN_TIMEOUT_1 = 0x80040301;
		private const uint HAVA_IR_LEARN_TIMEOUT_2 = 0x80040302;
		private const uint HAVA_IR_LEARN_TIMEOUT_3 = 0x80040303;

		/// <summary>Security modes of a wireless network (privacy 0 open, 1 WEP, 3 WPA).</summary>
		private const UInt32 SECURITY_MODE_OPEN = 0;
		private const UInt32 SECURITY_MODE_WEP = 1;
		private const UInt32 SECURITY_MODE_WPAPSK = 3;

		/// <summary>Dialog IDs of pages that pass a named ID to SetDialogID.</summary>
		private enum DlgID
		{
			DID_VIDEOAVSettings = 106,
			DID_TVRemoteViewing = 107
		}

		/// <summary>A wizard page method.</summary>
		public delegate bool myMethodDelegate();

		#endregion

		#region Box, recorder and helper objects

		private HAVAConfigLib.ConfigureClass m_HAVAConfig;
		private RemViewCnfgLib.RemViewConfigClass m_RemViewClass;
		private HAVAFullSetup.MelnoroErrorLog.MelnoroErorrLog m_ErrorLog;
		private SettingsDialog.SettingsDialog m_SettingsDialog;
		private HAVAFullSetup.UserInput.userinput m_UserInput;
		private MelnoroMessage.MelnoroMessageBox m_ExitDialog;
		private ToolTip m_IRBlasterSendKeyTimeToolTip = new ToolTip();
		private ToolTip m_IRBlasterLearnSendKeyTimeToolTip = new ToolTip();
		/// <summary>Parent of the help windows.</summary>
		private Form helpForm;

		/// <summary>
		/// The box the wizard is setting up: its name (SSID), whether it is reached as an access
		/// point, whether it is reconnecting after a firmware update, and whether it is configured.
		/// </summary>
		private class ConfigureHAVADevice
		{
			public string HAVAName;
			public string HAVAFriendlyName;
			public bool AccessPointMode;
			public bool Reconnecting;
			public bool Configured;
		}
		private ConfigureHAVADevice m_ConfigureHAVADevice = new ConfigureHAVADevice();

		#endregion

		#region Wizard state

		private CurrentTab m_CurrentTab;
		private SetupTabContext m_TabContext;
		private SetupConnectionContext m_SetupConnectionContext;
		private SetupContext m_HAVAContext;
		private SetupContext m_CheckHAVAContext;
		private ContextRetry m_ContextRetry;
		private HAVAConfigurationStages m_HAVAConfigurationStages;
		private HAVAConfigurationStages m_PrevHAVAConfigurationStages;
		/// <summary>The page a worker thread asks the form to show next.</summary>
		private SetupLocation m_ThrdCurrentLocation;
		private SetupCheckVersion m_VersionCheck;
		private enmHavaLockStatus m_HavaStatus;
		private enumUPnPStatus m_enumUPnPStatus;
		private tv_input m_CurrentInput;
		private TabPage m_LastTabAdvancedVideoSettings;
		private Size MinSize;
		private Size MaxSize;
		private Size m_aspectRatio;

		private bool m_bApplyWaitTime;
		// The box takes its address and name servers by DHCP unless the advanced settings say otherwise.
		private bool m_bAutoDNS = true;
		private bool m_bChangesForRecordingEventDone;
		private bool m_bCheckHAVANetwork;
		private bool m_bCheckPCConnected;
		private bool m_bConfigureDHCP = true;
		private bool m_bConnectingToHAVA;
		private bool m_bDHCPEnabled;
		private bool m_bDeviceFound;
		private bool m_bDeviceVerified;
		private bool m_bEthernetConnected;
		private bool m_bFirmwareUpdateResult;
		private bool m_bForceSoftwareUpdate;
		private bool m_bGetInfoOnClients;
		private bool m_bHAVAConfigured;
		private bool m_bHAVAConnected;
		private bool m_bHAVADeviceAvailable;
		private bool m_bHAVARemotelyConnected;
		private bool m_bHAVAWirelessMode;
		private bool m_bIPConflicting;
		private bool m_bIRLearningSupported;
		private bool m_bInternetConnected;
		private bool m_bIsAdvancedInfoUSBTab;
		private bool m_bIsWizardUPnPPage;
		private bool m_bMultipleHAVA;
		private bool m_bNewVersionAvailable;
		private bool m_bRegisterGraph;
		private bool m_bRestartingUPnPSearch;
		private bool m_bScartVersion;
		private bool m_bSetChannel;
		private bool m_bSetClock;
		private bool m_bSetMapMceValues;
		private bool m_bShowVersion;
		private bool m_bSleepAfterFWUpdate;
		private bool m_bTestingResult;
		private bool m_bTimeShifting;
		private bool m_bTryingNextCodeWithSameCommand;
		private bool m_bUPnPDeviceAdded;
		private bool m_bUPnPSysUpdated;
		private bool m_bUpdateScanBarRange;
		private bool m_bValidateBNetworkType;
		private bool m_bVersionCheckError;
		private bool m_bVersionCompare;
		private bool m_bVideoPesent;
		private bool m_bWiFiConnectedInitially;
		private bool m_bWiFiFromFirstTimeHAVA;
		private bool m_bWlanApiInstalled;
		private bool m_FromFindHAVAs;
		private bool m_ScanStarted;
		private bool m_USBSupported;
		/// <summary>True when the box is set up for Ethernet only.</summary>
		private bool m_iEthernetOnlyMode;
		private bool m_stopMaintainingAspectRatio;

		private int m_iFindHAVAs;
		private int m_iFindNonCfgHAVAs;
		private int m_iScanHAVASSIDs;
		private int m_iFirmwareFileType;
		private int m_iHAVABoxResetTimeout;
		private int m_iHAVADefaultBrightness;
		private int m_iHAVADefaultContrast;
		private int m_iHAVADefaultHue;
		private int m_iHAVADefaultSaturation;
		/// <summary>
		/// Index of the IR blaster chip (0 PL, 1 PK, 2 Axum, 3 Gondar) into the IR databases and
		/// m_arrIRCodesFileName; -1 until GetIRType has matched the chip.
		/// </summary>
		private int m_iIRCodeSupported = -1;
		/// <summary>
		/// Position that stands for no command in the command list: a command not found there
		/// (IndexOf gives -1) is not sent.
		/// </summary>
		private int m_iIRCustomCommand = -1;
		private int m_iKeyIndex;
		private int m_iKeyLocalIndex;
		private int m_iNewKeyLen;
		private int m_iWepAuthMode;
		private int m_lBand;
		private int m_lChannel;
		private int m_iLoops;
		private int m_iSSIDScanTime;
		private int m_iScanSSIDTimeout;
		private int m_iTCPIPConnectTime;
		private int m_iTCPPortUPNP;
		private int m_iTimeout;
		private int m_iTryGatewayInfo;
		private int m_iUDPPort;
		private int m_iUDPPortUPNP;
		private int m_iWZCTimeOut;
		private uint m_iHAVASelectedInput;
		private uint m_iSelectSourceInput;
		private uint[] m_CountryCodes;

		/// <summary>The box's user name for Init2, Connect and SetUser.</summary>
		private string m_HAVAUser = "admin";
		private string m_HAVAPassword;
		private string m_HAVADefaultPassword;
		private string m_HAVAIPAddresss;
		private string m_HAVAClientIP;
		private string m_sHomeNetworkSSID;
		private string m_sNewKey;
		private string m_sTestingNetworkSSID;
		private string m_sWepSSID;
		private string m_sWiFiCardName;
		private string m_srHAVAID;
		private string m_stHAVADeviceCode;

		#endregion

		#region Texts, paths and box information

		/// <summary>XPath step that matches every device type, brand or model in the IR database.</summary>
		private string m_strXMLALL = "*";
		private string m_strXMLFilePath;
		private string m_strXMLFilePathPL;
		private string m_strXMLFilePathPK;
		private string m_strXMLFilePathAxum;
		private string m_strXMLFilePathGondar;
		/// <summary>IR key files in the start folder, indexed by m_iIRCodeSupported.</summary>
		private string[] m_arrIRCodesFileName = new string[] { "IRCommandsPL.key", "IRCommandsPK.key", "IRCommandsAxum.key", "IRCommandsGondar.key" };
		/// <summary>
		/// The settings file: written plain, encrypted with m_strDecrpytPassword into the stored
		/// file, and the plain copy deleted.
		/// </summary>
		private string m_strHAVAConfigurationFile = Application.StartupPath + @"\WizardSettings.xml";
		private string m_strHAVAEncrptedConfigurationFile = Application.StartupPath + @"\WizardSettings.dat";
		private string m_strDecrpytPassword = "wizard settings";

		private string m_strAbsent;
		private string m_strAccpoint;
		private string m_strAuto;
		private string m_strConnected;
		private string m_strDhcp = "DHCP";
		private string m_strDisabled;
		private string m_strDisconnected;
		private string m_strDynamicIP;
		private string m_strManaged;
		private string m_strNo;
		private string m_strOFF;
		private string m_strON;
		private string m_strObtainingIP;
		private string m_strStatic;
		private string m_strStaticIP;
		private string m_strYes;
		private string m_strDeviceNotFound;
		private string m_strFirmwareUpdateFailed;
		private string m_strFirwareUpdateTextWarning;
		private string m_strFriendlyNameTip;
		private string m_strInvalidKeyMessage;
		private string m_strInvalidWPAKeyMessage;
		private string m_strInvalideIRCode;
		private string m_strPassWordTip;
		private string m_strPasswordTip;
		private string m_strResetTip;

		private string m_strClientPath = "";
		private string m_strHAVAClientVersion;
		private string m_strFilterName;
		private string m_strFirmwareCheckVersionURL;
		private string m_strFirmwareFilesDir = "";
		private string m_strFirmwareNewVersionPageURL;
		private string m_strInternetURL;
		private string m_strMSXML6DownloadLink;
		private string m_strMoreHelpUrl1;
		private string m_strMoreHelpUrl2;
		private string m_strMoreHelpUrl3;
		private string m_strNDISServiceName;
		private string m_strRemoteCentralServerIP;
		private string m_strRemoteDeviceName;
		private string m_strSetupCheckVersionURL;
		private string m_strSetupNewVersionPageURL;
		private string m_strSetupNewVersionPath;
		private string m_strUsersGuide;
		private string m_strWLANAPIDownloadLink;
		private string m_strWZCSvcName;
		private string m_strWirelessServiceFileName;
		private string m_strWirelessServiceName;
		private string m_strWlanApiPath;
		private string m_strHAVASetupVersion;
		private string m_strNewVersion;
		private string m_strNewFirmwareVersion;
		private string m_strNewFirmwareFilePath;
		private string m_strPrepareFirmwareFilePath;
		private string m_strPrepareFirmwareVersion;
		private string m_strDriverVersion;

		private string m_strHAVASSID;
		private string m_strHAVASSIDText;
		private string m_strHomeNetwork;
		private string m_strHAVABoxID;
		private string m_strHAVABoxKey;
		private string m_strHAVABoxName;
		private string m_strSerialNumber;
		private string m_strHAVAFirmwareVersion;
		private string m_strHAVAFirmwareVersionString;
		private string m_strHAVAKernelVersion;
		private string m_strHAVAHardwareVersion;
		private string m_strHAVAIRBlasterVersion;
		private string m_strMaxHAVALocalClients;
		private string m_strMaxHAVARemoteClients;
		private string m_strActiveLocalClients;
		private string m_strHAVAActiveRemoteClients;
		private string m_strInternetAccess;
		private string m_strHAVAStatusConfigured;
		private string m_strHAVAIPAddress;
		private string m_strHAVASubnetMask;
		private string m_strHAVAGateway;
		private string m_strHAVAMacID;
		private string m_strHAVANetworkType;
		private string m_strHAVAWirelessMode;
		private string m_strHAVAWirelessStatus;
		private string m_strHAVAWirelessIPRange;
		private string m_strWiFiBand;
		private string m_strWiFiChannel;
		private string m_strHAVALanMode;
		private string m_strHAVALANMacID;
		private string m_strHAVALanDHCPServerStatus;
		private string m_strHAVALanIPRange;
		private string m_strHAVAEhernetNetworkType;
		private string m_strHAVAEhernetMacID;
		private string m_strHAVAEhernetIPAddress;
		private string m_strHAVAEhernetSubnetMask;
		private string m_strHAVAEhernetGateway;
		private string m_strHAVAEhernetStatus;
		private string m_strHAVARemoteConfig;
		private string m_strHAVARemoteName;
		private string m_strHAVARemoteExternalAddress;
		private string m_strHAVARemoteCentralServer;
		private string m_strP2pServer;
		private string m_strP2pStatus;
		private string m_strRemoteFriendlyName;
		private string m_strRemoteFriendlyNameComment;
		private string m_strHAVACountry;
		private string m_strHAVAVideoStandard;
		private string m_strHAVAInputChannel;
		/// <summary>The video inputs set up so far, as "A, B".</summary>
		private string m_strHAVAInputsConfigured = "";
		/// <summary>The caption of the input being set up; empty until one is chosen.</summary>
		private string m_strHAVACurrentConnection = "";
		private string m_strTVTunerMapping;
		private string m_strTVTunerChannel;
		private string m_strIRLastSelectedCommand = "";
		private string m_strServerIP;
		private string m_strServerMask;
		private string m_strServerGateway;
		private string m_strPrefferedDnsServer;
		private string m_strAlternateDnsServer;

		#endregion

		#region Lists

		/// <summary>Device type lists of the advanced and full device combos (set in Form1_Load).</summary>
		private string[] m_sAdvancedDeviceDetails;
		private string[] m_sFullDeviceDetails;
		/// <summary>IR blaster chip names, in the order of the IR databases (set in Form1_Load).</summary>
		private string[] m_sIRBlasterChipTypes;
		/// <summary>
		/// Library and software versions the IR blaster of each chip reports (GetVersion),
		/// parallel to m_sIRBlasterChipTypes.
		/// </summary>
		private string[] m_sIRBlasterLibraryVersion = new string[] { "1.0.0", "1.0.0", "1.0.1", "1.0.1" };
		private string[] m_sIRBlasterSoftwareVersion = new string[] { "1.0.0", "1.1.0", "2.0.1", "3.0.1" };
		/// <summary>Wi-Fi channels offered for the 802.11a band and for the 802.11b/g bands.</summary>
		private string[] m_sAChanneles = new string[] { "36", "40", "44", "48", "149", "153", "157", "161", "165" };
		private string[] m_sGChanneles = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11" };
		/// <summary>
		/// Countries offered for the tuner (the countries of the installation languages, as
		/// GetCountryFromInstallationLocale names them); SetCountry finds each by name in the capture
		/// device's country list (m_strCountriesCode).
		/// </summary>
		private string[] m_sDefaultCountries = new string[] { "United States", "Germany", "Spain", "France", "Italy", "Netherland" };

		/// <summary>Country names and codes of the capture device, parallel.</summary>
		private ArrayList m_strCountriesCode = new ArrayList();
		private ArrayList m_arrCountryCodes = new ArrayList();
		/// <summary>Video standard codes and names of the capture device, parallel.</summary>
		private ArrayList m_arrWDMStandardCodes = new ArrayList();
		private ArrayList m_arrWDMStandardCodeNames = new ArrayList();
		/// <summary>Recorder source index of each entry of the video input combo.</summary>
		private ArrayList m_arrVideoSourcesIndex = new ArrayList();
		/// <summary>Scanned SSIDs, with their privacy and network type, parallel.</summary>
		private ArrayList m_arrstrSSIDs = new ArrayList();
		private ArrayList m_arriSSIDsSecured = new ArrayList();
		private ArrayList m_arriSSIDsNetworkType = new ArrayList();
		private ArrayList m_arrstrHAVAWirelessDevices = new ArrayList();
		/// <summary>Device type number and letter of each entry of the IR code combos, parallel.</summary>
		private ArrayList m_iIRAllDeviceTypes = new ArrayList();
		private ArrayList m_iIRAllDeviceTypesRepChar = new ArrayList();
		/// <summary>IR codes that have a .bin file in the start folder.</summary>
		private ArrayList m_IRCodesForBINFiles = new ArrayList();
		/// <summary>Command names per device type, one column each of the IR key file.</summary>
		private ArrayList m_strTIRCommandsTV = new ArrayList();
		private ArrayList m_strCIRCommandsCableBox = new ArrayList();
		private ArrayList m_strSIRCommandsSatelliteReceiver = new ArrayList();
		private ArrayList m_strVIRCommandsDVR = new ArrayList();
		private ArrayList m_strYIRCommandsDVDPlayer = new ArrayList();
		private ArrayList m_strMIRCommandsAmplifier = new ArrayList();
		private ArrayList m_strNIRCommandsOthers = new ArrayList();
		/// <summary>
		/// Key codes (uint, sorted ascending) of the basic commands of each IR blaster chip; the
		/// command list shows only these unless all buttons are shown. They are the keys of the
		/// IR key files that switch the device on and change its channel: Power, Digit 0 to 9,
		/// Enter, Channel Up, Channel Down and Last Channel, alike for every chip.
		/// </summary>
		private static readonly uint[] m_uBasicKeyCodes = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };
		private ArrayList m_arrBasicPLCommands = new ArrayList(m_uBasicKeyCodes);
		private ArrayList m_arrBasicPKCommands = new ArrayList(m_uBasicKeyCodes);
		private ArrayList m_arrBasicAxumCommands = new ArrayList(m_uBasicKeyCodes);
		private ArrayList m_arrBasicGondarCommands = new ArrayList(m_uBasicKeyCodes);

		#endregion

		#region Threads

		private Thread m_thdAdvancedSetupTabDetails;
		private Thread m_thdBuildGraph;
		private Thread m_thdCheckVersion;
		private Thread m_thdConfiguringHAVA;
		private Thread m_thdConnectToHAVA;
		private Thread m_thdFirmwareUpdate;
		private Thread m_thdHAVAAsAP;
		private Thread m_thdHAVAAsClient;
		private Thread m_thdHAVAState;
		private Thread m_thdInfoTab;
		private Thread m_thdLookingForHAVA;
		private Thread m_thdRemoteViewing;
		private Thread m_thdScanChannels;
		private Thread m_threadMaintainAspectRatio;
		private Thread m_threadWaitForSystemUpdated;

		private partial class ThreadProcs
		{
			private static Form1 m_MainForm;

			/// <summary>
			/// Polls the box about once a second until it answers or the reset-time window
			/// (GetHAVAResetTime, in milliseconds) runs out, then reports the result once.
			/// </summary>
			public static void IsHavaAvailable()
			{
				bool bConnected = false;
				try
				{
					DateTime dtmTimeOut = System.DateTime.Now.AddMilliseconds((double)m_MainForm.GetHAVAResetTime());
					while (dtmTimeOut > System.DateTime.Now)
					{
						bConnected = m_MainForm.IsHAVAConnected();
						if (bConnected)
						{
							break;
						}
						Thread.Sleep(1000);
					}
					m_MainForm.HAVAConnectedStatus(bConnected);
				}
				catch (Exception e)
				{
					m_MainForm.LogTrace(e.Message);
					m_MainForm.LogError(e);
				}
			}

			public static void WaitForSystemUpdatedEvent()
			{
				m_MainForm.WaitForSystemUpdatedEventInAThread();
			}
		}

		#endregion
	}
}
