/*
 * Designer part of Form1: creates the form-level controls (title, message lines, tip line, step
 * buttons, navigation buttons, timers, help provider, video preview) and every wizard page panel
 * with the controls on it, places them and wires their existing handlers. The page methods show one
 * panel at a time after InitializeControls has hidden them all. The advanced-mode panels are created
 * by InitializeAdvancedComponent (Form1.Designer.Advanced.cs), called at the end.
 */
namespace HAVAFullSetup
{
	public partial class Form1
	{
		/// <summary>
		/// Holds the timers; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private MelnoroCntrls.BitmapButton bitmapButtonHelp;
		private System.Windows.Forms.Label labelMessage2;
		private System.Windows.Forms.Label labelMessage3;
		private System.Windows.Forms.Label labelMessage4;
		private System.Windows.Forms.Label labelMessage5;
		private System.Windows.Forms.Label labelMessage6;
		private System.Windows.Forms.Label labelMessage7;
		private System.Windows.Forms.Label labelMessageLast;
		private HAVAFullSetup.TransparentRichBox labelBold;
		private HAVAFullSetup.TransparentRichBox labelBold2;
		private HAVAFullSetup.TransparentRichBox labelBold3;
		private MelnoroCntrls.BitmapButton bitmapButtonTip;
		private MelnoroCntrls.BitmapButton bitmapButtonError;
		private System.Windows.Forms.Label labelHelpText;
		private System.Windows.Forms.LinkLabel linkLabelMSXML6Download;
		private System.Windows.Forms.LinkLabel linkLabelWLANAPIDownload;
		private HAVAFullSetup.TransparentLinkLabel linkLabelMoreHelp1;
		private HAVAFullSetup.TransparentLinkLabel linkLabelMoreHelp2;
		private HAVAFullSetup.TransparentLinkLabel linkLabelMoreHelp3;
		private HAVAFullSetup.TransparentLinkLabel linkLabelAdditionalHelp;
		private System.Windows.Forms.LinkLabel linkLabelDownLoadFile;
		private System.Windows.Forms.Panel panelDownLoadFile;
		private System.Windows.Forms.CheckBox checkBoxMAPMCE;
		private MelnoroCntrls.TabButton buttonUpdate;
		private MelnoroCntrls.TabButton buttonDetect;
		private MelnoroCntrls.TabButton buttonVideo;
		private MelnoroCntrls.TabButton buttonAdmin;
		private MelnoroCntrls.TabButton buttonRemote;
		private System.Windows.Forms.Button buttonAdvanced;
		private System.Windows.Forms.Button buttonInfo;
		private System.Windows.Forms.Button buttonAdvancedSetup;
		private System.Windows.Forms.Button buttonAdvancedVideo;
		private System.Windows.Forms.Button buttonAdvancedUpdate;
		private System.Windows.Forms.Button buttonAdvancedSettings;
		private System.Windows.Forms.Button buttonAdvancedWizard;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonTest;
		private System.Windows.Forms.Button buttonRefresh;
		private System.Windows.Forms.Button buttonFinish;
		private System.Windows.Forms.Timer timerCheckHAVA;
		private System.Windows.Forms.Timer timerCheckVersion;
		private System.Windows.Forms.Panel panelIsFirstTime;
		private System.Windows.Forms.RadioButton radioFirstTimeHava;
		private System.Windows.Forms.RadioButton radioHAVAConfiguredEarlier;
		private System.Windows.Forms.Panel panelReset;
		private System.Windows.Forms.RadioButton radioResetUnitRetry;
		private System.Windows.Forms.RadioButton radioResetEthernet;
		private System.Windows.Forms.Panel panelHAVAConnectedthrough;
		private System.Windows.Forms.RadioButton radioConnectedWirelessly;
		private System.Windows.Forms.RadioButton radioConnectedEthernetCable;
		private System.Windows.Forms.Panel panelWirelessNetworkExits;
		private System.Windows.Forms.RadioButton radioButtonWirelessNetworkExitsYes;
		private System.Windows.Forms.RadioButton radioButtonWirelessNetworkExitsNo;
		private System.Windows.Forms.Panel panelHavaAP;
		private System.Windows.Forms.RadioButton radioConnectHAVAExistingWirelessNetwork;
		private System.Windows.Forms.RadioButton radioMakeHavaAccessPoint;
		private System.Windows.Forms.Panel panelNewteokWarning22;
		private System.Windows.Forms.RadioButton radioButtonWirelesslyWarning22;
		private System.Windows.Forms.RadioButton radioButtonEthernetWarning22;
		private System.Windows.Forms.Panel panelRouterConnected;
		private System.Windows.Forms.Panel panelIRTestDevice;
		private System.Windows.Forms.Panel panelConfigureAnotherInput;
		private System.Windows.Forms.Panel panelWiFiSettings23;
		private System.Windows.Forms.RadioButton radioButtonAvailableNetworks;
		private System.Windows.Forms.ComboBox comboBoxSSID23;
		private System.Windows.Forms.RadioButton radioButtonSSIDnotListed;
		private System.Windows.Forms.TextBox textBoxBroadcastSSID;
		private System.Windows.Forms.Label labelCaptionSecurity23;
		private System.Windows.Forms.Panel panelWiFiSecurity23;
		private System.Windows.Forms.RadioButton radioButtonNone23;
		private System.Windows.Forms.RadioButton radioButtonWEP23;
		private System.Windows.Forms.RadioButton radioButtonWIFISettings23WPA;
		private System.Windows.Forms.Label labelCaptionKey23;
		private System.Windows.Forms.TextBox textBoxKey23;
		private System.Windows.Forms.Label labelCaptionConfirmKey23;
		private System.Windows.Forms.TextBox textBoxConfirmKey23;
		private System.Windows.Forms.Label labelCaptionBand23;
		private System.Windows.Forms.ComboBox comboBoxWIFISettings23Band;
		private System.Windows.Forms.Panel panelEnterWifiSettings;
		private System.Windows.Forms.Label labelCaptionAccessPointSSID;
		private System.Windows.Forms.TextBox textBoxAccessPointSSID;
		private System.Windows.Forms.Label labelCaptionBand;
		private System.Windows.Forms.ComboBox comboBoxWIFISettingsBand;
		private System.Windows.Forms.Label labelCaptionChannel;
		private System.Windows.Forms.ComboBox comboBoxWIFISettingsChannel;
		private System.Windows.Forms.Label labelCaptionSecurity;
		private System.Windows.Forms.RadioButton radioButtonNone;
		private System.Windows.Forms.RadioButton radioButtonWEP;
		private System.Windows.Forms.RadioButton radioButtonWIFISettingsWPA;
		private System.Windows.Forms.Label labelCaptionKey;
		private System.Windows.Forms.TextBox textBoxKey;
		private System.Windows.Forms.Label labelCaptionConfirmKey;
		private System.Windows.Forms.TextBox textBoxConfirmKey;
		private System.Windows.Forms.Panel panelNetworkLogin;
		private System.Windows.Forms.Label labelCaptionNetworkPassword;
		private System.Windows.Forms.TextBox textBoxVideoPassword;
		private System.Windows.Forms.Panel panelVideoPassword;
		private System.Windows.Forms.Label labelCaptionVideoPassword;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Panel panelFriendlyName;
		private System.Windows.Forms.Label labelCaptionFriendlyName;
		private System.Windows.Forms.TextBox textBoxFriendlyName;
		private System.Windows.Forms.Panel panelAdminChangePassword;
		private System.Windows.Forms.Label labelCaptionAdminPassword;
		private System.Windows.Forms.TextBox textBoxAdminAdministrativePassword;
		private System.Windows.Forms.Label labelCaptionAdminConfirmPassword;
		private System.Windows.Forms.TextBox textBoxAdminConfirmAdministrativepassword;
		private System.Windows.Forms.CheckBox checkBoxAdminLuChanged;
		private System.Windows.Forms.Panel panelRemoteName;
		private System.Windows.Forms.RadioButton radioDefaultID;
		private System.Windows.Forms.TextBox textBoxUniqueRemoteID;
		private System.Windows.Forms.RadioButton radioButtonMyFriendlyName;
		private System.Windows.Forms.TextBox textBoxremoteFriendlyName;
		private System.Windows.Forms.Button buttonRestoreName;
		private System.Windows.Forms.Panel panelHAVAPLayer;
		private System.Windows.Forms.CheckBox checkBoxHAVAPlayer;
		private System.Windows.Forms.Label labelRemoteHAVAID;
		private System.Windows.Forms.Panel panelHAVASelect;
		private System.Windows.Forms.RadioButton radioButtonConfiguredHAVAs;
		private System.Windows.Forms.ComboBox comboBoxConfiguredDevices;
		private System.Windows.Forms.RadioButton radioButtonConfigureNewHAVA;
		private System.Windows.Forms.ComboBox comboBoxHAVASSIDs;
		private System.Windows.Forms.Panel panelLocalImage;
		private System.Windows.Forms.ProgressBar progressBarFirmwareUpdate;
		private System.Windows.Forms.Button buttonUpdateFirmware;
		private System.Windows.Forms.Panel panelAVSettings;
		private System.Windows.Forms.Label labelCaptionBrightness;
		private System.Windows.Forms.Label labelBrightnessValue;
		private System.Windows.Forms.Label labelCaptionContrast;
		private System.Windows.Forms.Label labelContrastValue;
		private System.Windows.Forms.Label labelCaptionHue;
		private System.Windows.Forms.Label labelHueValue;
		private System.Windows.Forms.Label labelCaptionSaturation;
		private System.Windows.Forms.Label labelSaturationValue;
		private System.Windows.Forms.Label labelCaptionVolume;
		private System.Windows.Forms.Panel panelScanChannels;
		private System.Windows.Forms.RadioButton radioButtonAntenna;
		private System.Windows.Forms.RadioButton radioButtonCable;
		private System.Windows.Forms.Label labelCaptionVideoLocation;
		private System.Windows.Forms.ComboBox comboBoxVideoLocation;
		private System.Windows.Forms.Label labelCaptionTVStandard;
		private System.Windows.Forms.ComboBox comboBoxTVStandard;
		private System.Windows.Forms.Label labelCaptionChannelList;
		private System.Windows.Forms.ComboBox comboBoxChannelList;
		private System.Windows.Forms.Button buttonChannelScan;
		private System.Windows.Forms.ProgressBar progressBarScanChannels;
		private System.Windows.Forms.Panel panelConnections;
		private System.Windows.Forms.RadioButton radioButtonCNCTnInternalTuner;
		private System.Windows.Forms.RadioButton radioButtonExternal;
		private System.Windows.Forms.ComboBox comboBoxConnectionsChannel;
		private System.Windows.Forms.Panel panelRemoteControlSettings;
		private System.Windows.Forms.Label labelCaptionPressMultipleDigits;
		private System.Windows.Forms.Label labelCaptionIRSpeed;
		private System.Windows.Forms.Label labelCaptionTestChannel;
		private System.Windows.Forms.Panel panelIRConfiguration;
		private System.Windows.Forms.RadioButton radioButtonCableBox;
		private System.Windows.Forms.RadioButton radioButtonDVDPlayer;
		private System.Windows.Forms.RadioButton radioButtonDVR;
		private System.Windows.Forms.RadioButton radioButtonSatelliteReceiver;
		private System.Windows.Forms.RadioButton radioButtonVCR;
		private System.Windows.Forms.RadioButton radioButtonOthers;
		private System.Windows.Forms.RadioButton radioButtonTV;
		private System.Windows.Forms.RadioButton radioButton10;
		private System.Windows.Forms.RadioButton radioButton11;
		private System.Windows.Forms.RadioButton radioButton12;
		private System.Windows.Forms.RadioButton radioButtonWithoutRemote;
		private System.Windows.Forms.Panel panelDeviceDetails;
		private System.Windows.Forms.Label labelCaptionDeviceType;
		private System.Windows.Forms.Label labelCaptionBrand;
		private System.Windows.Forms.Label labelCaptionIRCommands;
		private System.Windows.Forms.Panel panelCustomIRCode;
		private System.Windows.Forms.Label labelCaptionCustomIRType;
		private System.Windows.Forms.ComboBox comboBoxCustomIRType;
		private System.Windows.Forms.Label labelCaptionCustomIRBrand;
		private System.Windows.Forms.ComboBox comboBoxCustomIRBrand;
		private System.Windows.Forms.Label labelCaptionCustomIRCode;
		private System.Windows.Forms.ComboBox comboBoxCustomIRCode;
		private System.Windows.Forms.Label labelCaptionCustomIRCommands;
		private System.Windows.Forms.ComboBox comboBoxCustomIRControlCommands;
		private System.Windows.Forms.CheckBox checkBoxShowAllIRButtons;
		private System.Windows.Forms.Button buttonCustomIRTest;
		private System.Windows.Forms.Label labelCaptionCustomIRCustomCode;
		private System.Windows.Forms.TextBox textBoxCustomIRCustomCode;
		private System.Windows.Forms.Button buttonIRCodeUpdate;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelTitle = new System.Windows.Forms.Label();
			this.bitmapButtonHelp = new MelnoroCntrls.BitmapButton();
			this.labelMessage = new System.Windows.Forms.Label();
			this.labelMessage2 = new System.Windows.Forms.Label();
			this.labelMessage3 = new System.Windows.Forms.Label();
			this.labelMessage4 = new System.Windows.Forms.Label();
			this.labelMessage5 = new System.Windows.Forms.Label();
			this.labelMessage6 = new System.Windows.Forms.Label();
			this.labelMessage7 = new System.Windows.Forms.Label();
			this.labelMessageLast = new System.Windows.Forms.Label();
			this.labelBold = new HAVAFullSetup.TransparentRichBox();
			this.labelBold2 = new HAVAFullSetup.TransparentRichBox();
			this.labelBold3 = new HAVAFullSetup.TransparentRichBox();
			this.bitmapButtonTip = new MelnoroCntrls.BitmapButton();
			this.bitmapButtonError = new MelnoroCntrls.BitmapButton();
			this.labelHelpText = new System.Windows.Forms.Label();
			this.linkLabelMSXML6Download = new System.Windows.Forms.LinkLabel();
			this.linkLabelWLANAPIDownload = new System.Windows.Forms.LinkLabel();
			this.linkLabelMoreHelp1 = new HAVAFullSetup.TransparentLinkLabel();
			this.linkLabelMoreHelp2 = new HAVAFullSetup.TransparentLinkLabel();
			this.linkLabelMoreHelp3 = new HAVAFullSetup.TransparentLinkLabel();
			this.linkLabelAdditionalHelp = new HAVAFullSetup.TransparentLinkLabel();
			this.linkLabelDownLoadFile = new System.Windows.Forms.LinkLabel();
			this.panelDownLoadFile = new System.Windows.Forms.Panel();
			this.checkBoxMAPMCE = new System.Windows.Forms.CheckBox();
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.lblRecordingInProgress = new System.Windows.Forms.Label();
			this.cbVideoInput = new System.Windows.Forms.ComboBox();
			this.buttonUpdate = new MelnoroCntrls.TabButton();
			this.buttonDetect = new MelnoroCntrls.TabButton();
			this.buttonVideo = new MelnoroCntrls.TabButton();
			this.buttonAdmin = new MelnoroCntrls.TabButton();
			this.buttonRemote = new MelnoroCntrls.TabButton();
			this.buttonAdvanced = new System.Windows.Forms.Button();
			this.buttonInfo = new System.Windows.Forms.Button();
			this.buttonAdvancedSetup = new System.Windows.Forms.Button();
			this.buttonAdvancedVideo = new System.Windows.Forms.Button();
			this.buttonAdvancedUpdate = new System.Windows.Forms.Button();
			this.buttonAdvancedSettings = new System.Windows.Forms.Button();
			this.buttonAdvancedWizard = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonTest = new System.Windows.Forms.Button();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.buttonRetry = new System.Windows.Forms.Button();
			this.buttonSkip = new System.Windows.Forms.Button();
			this.buttonBack = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonFinish = new System.Windows.Forms.Button();
			this.buttonExit = new System.Windows.Forms.Button();
			this.timerCheckHAVA = new System.Windows.Forms.Timer(this.components);
			this.timerCheckVersion = new System.Windows.Forms.Timer(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelIsFirstTime = new System.Windows.Forms.Panel();
			this.radioFirstTimeHava = new System.Windows.Forms.RadioButton();
			this.radioHAVAConfiguredEarlier = new System.Windows.Forms.RadioButton();
			this.panelReset = new System.Windows.Forms.Panel();
			this.radioResetUnitRetry = new System.Windows.Forms.RadioButton();
			this.radioResetEthernet = new System.Windows.Forms.RadioButton();
			this.panelHAVAConnectedthrough = new System.Windows.Forms.Panel();
			this.radioConnectedWirelessly = new System.Windows.Forms.RadioButton();
			this.radioConnectedEthernetCable = new System.Windows.Forms.RadioButton();
			this.panelWirelessNetworkExits = new System.Windows.Forms.Panel();
			this.radioButtonWirelessNetworkExitsYes = new System.Windows.Forms.RadioButton();
			this.radioButtonWirelessNetworkExitsNo = new System.Windows.Forms.RadioButton();
			this.panelHavaAP = new System.Windows.Forms.Panel();
			this.radioConnectHAVAExistingWirelessNetwork = new System.Windows.Forms.RadioButton();
			this.radioMakeHavaAccessPoint = new System.Windows.Forms.RadioButton();
			this.panelNewteokWarning22 = new System.Windows.Forms.Panel();
			this.radioButtonWirelesslyWarning22 = new System.Windows.Forms.RadioButton();
			this.radioButtonEthernetWarning22 = new System.Windows.Forms.RadioButton();
			this.panelRouterConnected = new System.Windows.Forms.Panel();
			this.panelIRTestDevice = new System.Windows.Forms.Panel();
			this.panelConfigureAnotherInput = new System.Windows.Forms.Panel();
			this.panelWiFiSettings23 = new System.Windows.Forms.Panel();
			this.radioButtonAvailableNetworks = new System.Windows.Forms.RadioButton();
			this.comboBoxSSID23 = new System.Windows.Forms.ComboBox();
			this.radioButtonSSIDnotListed = new System.Windows.Forms.RadioButton();
			this.textBoxBroadcastSSID = new System.Windows.Forms.TextBox();
			this.labelCaptionSecurity23 = new System.Windows.Forms.Label();
			this.panelWiFiSecurity23 = new System.Windows.Forms.Panel();
			this.radioButtonNone23 = new System.Windows.Forms.RadioButton();
			this.radioButtonWEP23 = new System.Windows.Forms.RadioButton();
			this.radioButtonWIFISettings23WPA = new System.Windows.Forms.RadioButton();
			this.labelCaptionKey23 = new System.Windows.Forms.Label();
			this.textBoxKey23 = new System.Windows.Forms.TextBox();
			this.labelCaptionConfirmKey23 = new System.Windows.Forms.Label();
			this.textBoxConfirmKey23 = new System.Windows.Forms.TextBox();
			this.labelCaptionBand23 = new System.Windows.Forms.Label();
			this.comboBoxWIFISettings23Band = new System.Windows.Forms.ComboBox();
			this.panelEnterWifiSettings = new System.Windows.Forms.Panel();
			this.labelCaptionAccessPointSSID = new System.Windows.Forms.Label();
			this.textBoxAccessPointSSID = new System.Windows.Forms.TextBox();
			this.labelCaptionBand = new System.Windows.Forms.Label();
			this.comboBoxWIFISettingsBand = new System.Windows.Forms.ComboBox();
			this.labelCaptionChannel = new System.Windows.Forms.Label();
			this.comboBoxWIFISettingsChannel = new System.Windows.Forms.ComboBox();
			this.labelCaptionSecurity = new System.Windows.Forms.Label();
			this.radioButtonNone = new System.Windows.Forms.RadioButton();
			this.radioButtonWEP = new System.Windows.Forms.RadioButton();
			this.radioButtonWIFISettingsWPA = new System.Windows.Forms.RadioButton();
			this.labelCaptionKey = new System.Windows.Forms.Label();
			this.textBoxKey = new System.Windows.Forms.TextBox();
			this.labelCaptionConfirmKey = new System.Windows.Forms.Label();
			this.textBoxConfirmKey = new System.Windows.Forms.TextBox();
			this.panelNetworkLogin = new System.Windows.Forms.Panel();
			this.labelCaptionNetworkPassword = new System.Windows.Forms.Label();
			this.textBoxVideoPassword = new System.Windows.Forms.TextBox();
			this.panelVideoPassword = new System.Windows.Forms.Panel();
			this.labelCaptionVideoPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.panelFriendlyName = new System.Windows.Forms.Panel();
			this.labelCaptionFriendlyName = new System.Windows.Forms.Label();
			this.textBoxFriendlyName = new System.Windows.Forms.TextBox();
			this.panelAdminChangePassword = new System.Windows.Forms.Panel();
			this.labelCaptionAdminPassword = new System.Windows.Forms.Label();
			this.textBoxAdminAdministrativePassword = new System.Windows.Forms.TextBox();
			this.labelCaptionAdminConfirmPassword = new System.Windows.Forms.Label();
			this.textBoxAdminConfirmAdministrativepassword = new System.Windows.Forms.TextBox();
			this.checkBoxAdminLuChanged = new System.Windows.Forms.CheckBox();
			this.panelRemoteName = new System.Windows.Forms.Panel();
			this.radioDefaultID = new System.Windows.Forms.RadioButton();
			this.textBoxUniqueRemoteID = new System.Windows.Forms.TextBox();
			this.radioButtonMyFriendlyName = new System.Windows.Forms.RadioButton();
			this.textBoxremoteFriendlyName = new System.Windows.Forms.TextBox();
			this.buttonRestoreName = new System.Windows.Forms.Button();
			this.panelHAVAPLayer = new System.Windows.Forms.Panel();
			this.checkBoxHAVAPlayer = new System.Windows.Forms.CheckBox();
			this.labelRemoteHAVAID = new System.Windows.Forms.Label();
			this.panelHAVASelect = new System.Windows.Forms.Panel();
			this.radioButtonConfiguredHAVAs = new System.Windows.Forms.RadioButton();
			this.comboBoxConfiguredDevices = new System.Windows.Forms.ComboBox();
			this.radioButtonConfigureNewHAVA = new System.Windows.Forms.RadioButton();
			this.comboBoxHAVASSIDs = new System.Windows.Forms.ComboBox();
			this.panelLocalImage = new System.Windows.Forms.Panel();
			this.progressBarFirmwareUpdate = new System.Windows.Forms.ProgressBar();
			this.buttonUpdateFirmware = new System.Windows.Forms.Button();
			this.panelDisplayVideo = new System.Windows.Forms.Panel();
			this.radioButtonComposite = new System.Windows.Forms.RadioButton();
			this.radioButtonSVideo = new System.Windows.Forms.RadioButton();
			this.radioButtonAVComposite = new System.Windows.Forms.RadioButton();
			this.radioButtonComponent = new System.Windows.Forms.RadioButton();
			this.radioButtonInternalTuner = new System.Windows.Forms.RadioButton();
			this.panelAVSettings = new System.Windows.Forms.Panel();
			this.labelCaptionBrightness = new System.Windows.Forms.Label();
			this.trackBarBrightness = new System.Windows.Forms.TrackBar();
			this.labelBrightnessValue = new System.Windows.Forms.Label();
			this.labelCaptionContrast = new System.Windows.Forms.Label();
			this.trackBarContrast = new System.Windows.Forms.TrackBar();
			this.labelContrastValue = new System.Windows.Forms.Label();
			this.labelCaptionHue = new System.Windows.Forms.Label();
			this.trackBarHue = new System.Windows.Forms.TrackBar();
			this.labelHueValue = new System.Windows.Forms.Label();
			this.labelCaptionSaturation = new System.Windows.Forms.Label();
			this.trackBarSaturation = new System.Windows.Forms.TrackBar();
			this.labelSaturationValue = new System.Windows.Forms.Label();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.checkBoxMuteAudio = new System.Windows.Forms.CheckBox();
			this.labelCaptionVolume = new System.Windows.Forms.Label();
			this.trackBarAudioBalance = new System.Windows.Forms.TrackBar();
			this.panelScanChannels = new System.Windows.Forms.Panel();
			this.radioButtonAntenna = new System.Windows.Forms.RadioButton();
			this.radioButtonCable = new System.Windows.Forms.RadioButton();
			this.labelCaptionVideoLocation = new System.Windows.Forms.Label();
			this.comboBoxVideoLocation = new System.Windows.Forms.ComboBox();
			this.labelCaptionTVStandard = new System.Windows.Forms.Label();
			this.comboBoxTVStandard = new System.Windows.Forms.ComboBox();
			this.labelCaptionChannelList = new System.Windows.Forms.Label();
			this.comboBoxChannelList = new System.Windows.Forms.ComboBox();
			this.buttonChannelScan = new System.Windows.Forms.Button();
			this.progressBarScanChannels = new System.Windows.Forms.ProgressBar();
			this.panelConnections = new System.Windows.Forms.Panel();
			this.radioButtonCNCTnInternalTuner = new System.Windows.Forms.RadioButton();
			this.radioButtonExternal = new System.Windows.Forms.RadioButton();
			this.comboBoxConnectionsChannel = new System.Windows.Forms.ComboBox();
			this.panelRemoteControlSettings = new System.Windows.Forms.Panel();
			this.labelCaptionPressMultipleDigits = new System.Windows.Forms.Label();
			this.comboBoxPressMultipleDigits = new System.Windows.Forms.ComboBox();
			this.checkBoxEnterForScanning = new System.Windows.Forms.CheckBox();
			this.labelCaptionIRSpeed = new System.Windows.Forms.Label();
			this.trackBarIRSpeed = new System.Windows.Forms.TrackBar();
			this.labelCaptionTestChannel = new System.Windows.Forms.Label();
			this.numericUpDownTestChannel = new System.Windows.Forms.NumericUpDown();
			this.buttonRCApply = new System.Windows.Forms.Button();
			this.panelIRConfiguration = new System.Windows.Forms.Panel();
			this.radioButtonCableBox = new System.Windows.Forms.RadioButton();
			this.radioButtonDVDPlayer = new System.Windows.Forms.RadioButton();
			this.radioButtonDVR = new System.Windows.Forms.RadioButton();
			this.radioButtonSatelliteReceiver = new System.Windows.Forms.RadioButton();
			this.radioButtonVCR = new System.Windows.Forms.RadioButton();
			this.radioButtonOthers = new System.Windows.Forms.RadioButton();
			this.radioButtonTV = new System.Windows.Forms.RadioButton();
			this.radioButton10 = new System.Windows.Forms.RadioButton();
			this.radioButton11 = new System.Windows.Forms.RadioButton();
			this.radioButton12 = new System.Windows.Forms.RadioButton();
			this.radioButtonWithoutRemote = new System.Windows.Forms.RadioButton();
			this.panelDeviceDetails = new System.Windows.Forms.Panel();
			this.labelCaptionDeviceType = new System.Windows.Forms.Label();
			this.comboBoxDeviceType = new System.Windows.Forms.ComboBox();
			this.checkBoxDeviceNotInList = new System.Windows.Forms.CheckBox();
			this.labelCaptionBrand = new System.Windows.Forms.Label();
			this.comboBoxBrand = new System.Windows.Forms.ComboBox();
			this.radioButtonSelectbyModel = new System.Windows.Forms.RadioButton();
			this.comboBoxModel = new System.Windows.Forms.ComboBox();
			this.radioButtonSelectByCode = new System.Windows.Forms.RadioButton();
			this.comboBoxIRCode = new System.Windows.Forms.ComboBox();
			this.labelCaptionIRCommands = new System.Windows.Forms.Label();
			this.comboBoxIRCommands = new System.Windows.Forms.ComboBox();
			this.checkBoxShowAllButtonsIRNormal = new System.Windows.Forms.CheckBox();
			this.buttonVideoIRTest = new System.Windows.Forms.Button();
			this.buttonVideoIRTestNextCode = new System.Windows.Forms.Button();
			this.panelCustomIRCode = new System.Windows.Forms.Panel();
			this.labelCaptionCustomIRType = new System.Windows.Forms.Label();
			this.comboBoxCustomIRType = new System.Windows.Forms.ComboBox();
			this.labelCaptionCustomIRBrand = new System.Windows.Forms.Label();
			this.comboBoxCustomIRBrand = new System.Windows.Forms.ComboBox();
			this.labelCaptionCustomIRCode = new System.Windows.Forms.Label();
			this.comboBoxCustomIRCode = new System.Windows.Forms.ComboBox();
			this.labelCaptionCustomIRCommands = new System.Windows.Forms.Label();
			this.comboBoxCustomIRControlCommands = new System.Windows.Forms.ComboBox();
			this.checkBoxShowAllIRButtons = new System.Windows.Forms.CheckBox();
			this.buttonCustomIRTest = new System.Windows.Forms.Button();
			this.labelCaptionCustomIRCustomCode = new System.Windows.Forms.Label();
			this.textBoxCustomIRCustomCode = new System.Windows.Forms.TextBox();
			this.buttonIRCodeUpdate = new System.Windows.Forms.Button();
			this.panelIsFirstTime.SuspendLayout();
			this.panelReset.SuspendLayout();
			this.panelHAVAConnectedthrough.SuspendLayout();
			this.panelWirelessNetworkExits.SuspendLayout();
			this.panelHavaAP.SuspendLayout();
			this.panelNewteokWarning22.SuspendLayout();
			this.panelRouterConnected.SuspendLayout();
			this.panelIRTestDevice.SuspendLayout();
			this.panelConfigureAnotherInput.SuspendLayout();
			this.panelWiFiSettings23.SuspendLayout();
			this.panelWiFiSecurity23.SuspendLayout();
			this.panelEnterWifiSettings.SuspendLayout();
			this.panelNetworkLogin.SuspendLayout();
			this.panelVideoPassword.SuspendLayout();
			this.panelFriendlyName.SuspendLayout();
			this.panelAdminChangePassword.SuspendLayout();
			this.panelRemoteName.SuspendLayout();
			this.panelHAVAPLayer.SuspendLayout();
			this.panelHAVASelect.SuspendLayout();
			this.panelLocalImage.SuspendLayout();
			this.panelDisplayVideo.SuspendLayout();
			this.panelAVSettings.SuspendLayout();
			this.panelScanChannels.SuspendLayout();
			this.panelConnections.SuspendLayout();
			this.panelRemoteControlSettings.SuspendLayout();
			this.panelIRConfiguration.SuspendLayout();
			this.panelDeviceDetails.SuspendLayout();
			this.panelCustomIRCode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAudioBalance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarIRSpeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestChannel)).BeginInit();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Location = new System.Drawing.Point(150, 8);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(560, 30);
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "";
			this.labelTitle.Click += new System.EventHandler(this.labelTitle_Click);
			this.labelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseMove);
			// 
			// bitmapButtonHelp
			// 
			this.bitmapButtonHelp.Location = new System.Drawing.Point(722, 8);
			this.bitmapButtonHelp.Name = "bitmapButtonHelp";
			this.bitmapButtonHelp.Size = new System.Drawing.Size(28, 28);
			this.bitmapButtonHelp.TabIndex = 1;
			this.bitmapButtonHelp.Text = "?";
			this.bitmapButtonHelp.Click += new System.EventHandler(this.bitmapButtonHelp_Click);
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(150, 42);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(600, 64);
			this.labelMessage.TabIndex = 2;
			this.labelMessage.Text = "";
			this.labelMessage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelMessage_MouseMove);
			// 
			// labelMessage2
			// 
			this.labelMessage2.Location = new System.Drawing.Point(150, 84);
			this.labelMessage2.Name = "labelMessage2";
			this.labelMessage2.Size = new System.Drawing.Size(600, 38);
			this.labelMessage2.TabIndex = 3;
			this.labelMessage2.Text = "";
			this.labelMessage2.Visible = false;
			// 
			// labelMessage3
			// 
			this.labelMessage3.Location = new System.Drawing.Point(150, 126);
			this.labelMessage3.Name = "labelMessage3";
			this.labelMessage3.Size = new System.Drawing.Size(600, 42);
			this.labelMessage3.TabIndex = 4;
			this.labelMessage3.Text = "";
			this.labelMessage3.Visible = false;
			// 
			// labelMessage4
			// 
			this.labelMessage4.Location = new System.Drawing.Point(150, 170);
			this.labelMessage4.Name = "labelMessage4";
			this.labelMessage4.Size = new System.Drawing.Size(600, 126);
			this.labelMessage4.TabIndex = 5;
			this.labelMessage4.Text = "";
			this.labelMessage4.Visible = false;
			// 
			// labelMessage5
			// 
			this.labelMessage5.Location = new System.Drawing.Point(150, 170);
			this.labelMessage5.Name = "labelMessage5";
			this.labelMessage5.Size = new System.Drawing.Size(600, 80);
			this.labelMessage5.TabIndex = 6;
			this.labelMessage5.Text = "";
			this.labelMessage5.Visible = false;
			// 
			// labelMessage6
			// 
			this.labelMessage6.Location = new System.Drawing.Point(150, 298);
			this.labelMessage6.Name = "labelMessage6";
			this.labelMessage6.Size = new System.Drawing.Size(600, 42);
			this.labelMessage6.TabIndex = 7;
			this.labelMessage6.Text = "";
			this.labelMessage6.Visible = false;
			// 
			// labelMessage7
			// 
			this.labelMessage7.Location = new System.Drawing.Point(150, 342);
			this.labelMessage7.Name = "labelMessage7";
			this.labelMessage7.Size = new System.Drawing.Size(600, 42);
			this.labelMessage7.TabIndex = 8;
			this.labelMessage7.Text = "";
			this.labelMessage7.Visible = false;
			// 
			// labelMessageLast
			// 
			this.labelMessageLast.Location = new System.Drawing.Point(150, 428);
			this.labelMessageLast.Name = "labelMessageLast";
			this.labelMessageLast.Size = new System.Drawing.Size(600, 40);
			this.labelMessageLast.TabIndex = 9;
			this.labelMessageLast.Text = "";
			this.labelMessageLast.Visible = false;
			// 
			// labelBold
			// 
			this.labelBold.Location = new System.Drawing.Point(150, 428);
			this.labelBold.Name = "labelBold";
			this.labelBold.Size = new System.Drawing.Size(600, 40);
			this.labelBold.TabIndex = 10;
			this.labelBold.Text = "";
			this.labelBold.Visible = false;
			// 
			// labelBold2
			// 
			this.labelBold2.Location = new System.Drawing.Point(150, 428);
			this.labelBold2.Name = "labelBold2";
			this.labelBold2.Size = new System.Drawing.Size(600, 40);
			this.labelBold2.TabIndex = 11;
			this.labelBold2.Text = "";
			this.labelBold2.Visible = false;
			// 
			// labelBold3
			// 
			this.labelBold3.Location = new System.Drawing.Point(150, 428);
			this.labelBold3.Name = "labelBold3";
			this.labelBold3.Size = new System.Drawing.Size(600, 40);
			this.labelBold3.TabIndex = 12;
			this.labelBold3.Text = "";
			this.labelBold3.Visible = false;
			// 
			// bitmapButtonTip
			// 
			this.bitmapButtonTip.Location = new System.Drawing.Point(150, 476);
			this.bitmapButtonTip.Name = "bitmapButtonTip";
			this.bitmapButtonTip.Size = new System.Drawing.Size(24, 24);
			this.bitmapButtonTip.ForeColor = System.Drawing.Color.Goldenrod;
			this.bitmapButtonTip.TabStop = false;
			this.bitmapButtonTip.TabIndex = 13;
			this.bitmapButtonTip.Text = "i";
			this.bitmapButtonTip.Visible = false;
			// 
			// bitmapButtonError
			// 
			this.bitmapButtonError.Location = new System.Drawing.Point(150, 476);
			this.bitmapButtonError.Name = "bitmapButtonError";
			this.bitmapButtonError.Size = new System.Drawing.Size(24, 24);
			this.bitmapButtonError.ForeColor = System.Drawing.Color.Firebrick;
			this.bitmapButtonError.TabStop = false;
			this.bitmapButtonError.TabIndex = 14;
			this.bitmapButtonError.Text = "!";
			this.bitmapButtonError.Visible = false;
			// 
			// labelHelpText
			// 
			this.labelHelpText.Location = new System.Drawing.Point(180, 472);
			this.labelHelpText.Name = "labelHelpText";
			this.labelHelpText.Size = new System.Drawing.Size(570, 44);
			this.labelHelpText.TabIndex = 15;
			this.labelHelpText.Text = "";
			this.labelHelpText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelHelpText_MouseMove);
			// 
			// linkLabelMSXML6Download
			// 
			this.linkLabelMSXML6Download.Location = new System.Drawing.Point(150, 259);
			this.linkLabelMSXML6Download.Name = "linkLabelMSXML6Download";
			this.linkLabelMSXML6Download.Size = new System.Drawing.Size(60, 15);
			this.linkLabelMSXML6Download.TabStop = true;
			this.linkLabelMSXML6Download.TabIndex = 16;
			this.linkLabelMSXML6Download.Text = "here";
			this.linkLabelMSXML6Download.Visible = false;
			this.linkLabelMSXML6Download.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMSXML6Download_LinkClicked);
			// 
			// linkLabelWLANAPIDownload
			// 
			this.linkLabelWLANAPIDownload.Location = new System.Drawing.Point(150, 274);
			this.linkLabelWLANAPIDownload.Name = "linkLabelWLANAPIDownload";
			this.linkLabelWLANAPIDownload.Size = new System.Drawing.Size(60, 15);
			this.linkLabelWLANAPIDownload.TabStop = true;
			this.linkLabelWLANAPIDownload.TabIndex = 17;
			this.linkLabelWLANAPIDownload.Text = "here";
			this.linkLabelWLANAPIDownload.Visible = false;
			this.linkLabelWLANAPIDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWLANAPIDownload_LinkClicked);
			// 
			// linkLabelMoreHelp1
			// 
			this.linkLabelMoreHelp1.Location = new System.Drawing.Point(150, 440);
			this.linkLabelMoreHelp1.Name = "linkLabelMoreHelp1";
			this.linkLabelMoreHelp1.TabIndex = 18;
			this.linkLabelMoreHelp1.Text = "here";
			this.linkLabelMoreHelp1.Visible = false;
			this.linkLabelMoreHelp1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMoreHelp1_LinkClicked);
			// 
			// linkLabelMoreHelp2
			// 
			this.linkLabelMoreHelp2.Location = new System.Drawing.Point(150, 440);
			this.linkLabelMoreHelp2.Name = "linkLabelMoreHelp2";
			this.linkLabelMoreHelp2.TabIndex = 19;
			this.linkLabelMoreHelp2.Text = "here";
			this.linkLabelMoreHelp2.Visible = false;
			this.linkLabelMoreHelp2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMoreHelp2_LinkClicked);
			// 
			// linkLabelMoreHelp3
			// 
			this.linkLabelMoreHelp3.Location = new System.Drawing.Point(150, 440);
			this.linkLabelMoreHelp3.Name = "linkLabelMoreHelp3";
			this.linkLabelMoreHelp3.TabIndex = 20;
			this.linkLabelMoreHelp3.Text = "here";
			this.linkLabelMoreHelp3.Visible = false;
			this.linkLabelMoreHelp3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMoreHelp3_LinkClicked);
			// 
			// linkLabelAdditionalHelp
			// 
			this.linkLabelAdditionalHelp.Location = new System.Drawing.Point(150, 440);
			this.linkLabelAdditionalHelp.Name = "linkLabelAdditionalHelp";
			this.linkLabelAdditionalHelp.TabIndex = 21;
			this.linkLabelAdditionalHelp.Text = "here";
			this.linkLabelAdditionalHelp.Visible = false;
			this.linkLabelAdditionalHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdditionalHelp_LinkClicked);
			// 
			// linkLabelDownLoadFile: docked in its row under labelMessage, so the fixed place the new
			// version page gives it, in pixels of an unscaled layout, does not take it off the text column.
			// 
			this.linkLabelDownLoadFile.Dock = System.Windows.Forms.DockStyle.Left;
			this.linkLabelDownLoadFile.Name = "linkLabelDownLoadFile";
			this.linkLabelDownLoadFile.Size = new System.Drawing.Size(200, 15);
			this.linkLabelDownLoadFile.AutoSize = true;
			this.linkLabelDownLoadFile.TabIndex = 22;
			this.linkLabelDownLoadFile.Text = "Download";
			this.linkLabelDownLoadFile.Visible = false;
			this.linkLabelDownLoadFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDownLoadFile_LinkClicked);
			// 
			// panelDownLoadFile
			// 
			this.panelDownLoadFile.Controls.Add(this.linkLabelDownLoadFile);
			this.panelDownLoadFile.Location = new System.Drawing.Point(150, 106);
			this.panelDownLoadFile.Name = "panelDownLoadFile";
			this.panelDownLoadFile.Size = new System.Drawing.Size(600, 18);
			this.panelDownLoadFile.TabIndex = 22;
			// 
			// checkBoxMAPMCE
			// 
			this.checkBoxMAPMCE.Location = new System.Drawing.Point(150, 130);
			this.checkBoxMAPMCE.Name = "checkBoxMAPMCE";
			this.checkBoxMAPMCE.Size = new System.Drawing.Size(360, 24);
			this.checkBoxMAPMCE.TabIndex = 23;
			this.checkBoxMAPMCE.Text = "Use this input with the media center";
			this.checkBoxMAPMCE.UseVisualStyleBackColor = true;
			this.checkBoxMAPMCE.Visible = false;
			// 
			// pictureBoxPreview
			// 
			this.pictureBoxPreview.Location = new System.Drawing.Point(520, 128);
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new System.Drawing.Size(224, 168);
			this.pictureBoxPreview.BackColor = System.Drawing.Color.Black;
			this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxPreview.TabStop = false;
			this.pictureBoxPreview.TabIndex = 24;
			this.pictureBoxPreview.Visible = false;
			this.pictureBoxPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxPreview_Paint);
			// 
			// lblRecordingInProgress
			// 
			this.lblRecordingInProgress.Location = new System.Drawing.Point(520, 128);
			this.lblRecordingInProgress.Name = "lblRecordingInProgress";
			this.lblRecordingInProgress.Size = new System.Drawing.Size(224, 168);
			this.lblRecordingInProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRecordingInProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblRecordingInProgress.TabIndex = 25;
			this.lblRecordingInProgress.Text = "A recording is in progress, so the video preview is not shown.";
			this.lblRecordingInProgress.Visible = false;
			// 
			// cbVideoInput
			// 
			this.cbVideoInput.Location = new System.Drawing.Point(10, 470);
			this.cbVideoInput.Name = "cbVideoInput";
			this.cbVideoInput.Size = new System.Drawing.Size(130, 21);
			this.cbVideoInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbVideoInput.TabIndex = 26;
			this.cbVideoInput.Visible = false;
			this.cbVideoInput.SelectedIndexChanged += new System.EventHandler(this.cbVideoInput_SelectedIndexChanged);
			// 
			// buttonUpdate
			// 
			this.buttonUpdate.Location = new System.Drawing.Point(10, 60);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(130, 34);
			this.buttonUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonUpdate.TabIndex = 27;
			this.buttonUpdate.Text = "Update";
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			// 
			// buttonDetect
			// 
			this.buttonDetect.Location = new System.Drawing.Point(10, 100);
			this.buttonDetect.Name = "buttonDetect";
			this.buttonDetect.Size = new System.Drawing.Size(130, 34);
			this.buttonDetect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDetect.TabIndex = 28;
			this.buttonDetect.Text = "Detect";
			this.buttonDetect.Click += new System.EventHandler(this.buttonDetect_Click);
			// 
			// buttonVideo
			// 
			this.buttonVideo.Location = new System.Drawing.Point(10, 140);
			this.buttonVideo.Name = "buttonVideo";
			this.buttonVideo.Size = new System.Drawing.Size(130, 34);
			this.buttonVideo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonVideo.TabIndex = 29;
			this.buttonVideo.Text = "Video";
			this.buttonVideo.Click += new System.EventHandler(this.buttonVideo_Click);
			// 
			// buttonAdmin
			// 
			this.buttonAdmin.Location = new System.Drawing.Point(10, 180);
			this.buttonAdmin.Name = "buttonAdmin";
			this.buttonAdmin.Size = new System.Drawing.Size(130, 34);
			this.buttonAdmin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAdmin.TabIndex = 30;
			this.buttonAdmin.Text = "Admin";
			this.buttonAdmin.Click += new System.EventHandler(this.buttonAdmin_Click);
			// 
			// buttonRemote
			// 
			this.buttonRemote.Location = new System.Drawing.Point(10, 220);
			this.buttonRemote.Name = "buttonRemote";
			this.buttonRemote.Size = new System.Drawing.Size(130, 34);
			this.buttonRemote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonRemote.TabIndex = 31;
			this.buttonRemote.Text = "Remote";
			this.buttonRemote.Click += new System.EventHandler(this.buttonRemote_Click);
			// 
			// buttonAdvanced
			// 
			this.buttonAdvanced.Location = new System.Drawing.Point(10, 270);
			this.buttonAdvanced.Name = "buttonAdvanced";
			this.buttonAdvanced.Size = new System.Drawing.Size(130, 30);
			this.buttonAdvanced.TabIndex = 32;
			this.buttonAdvanced.Enabled = false;
			this.buttonAdvanced.Text = "Advanced";
			this.buttonAdvanced.UseVisualStyleBackColor = true;
			this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
			// 
			// buttonInfo
			// 
			this.buttonInfo.Location = new System.Drawing.Point(10, 60);
			this.buttonInfo.Name = "buttonInfo";
			this.buttonInfo.Size = new System.Drawing.Size(130, 34);
			this.buttonInfo.TabIndex = 33;
			this.buttonInfo.Text = "Info";
			this.buttonInfo.UseVisualStyleBackColor = true;
			this.buttonInfo.Visible = false;
			this.buttonInfo.Click += new System.EventHandler(this.buttonInfo_Click);
			// 
			// buttonAdvancedSetup
			// 
			this.buttonAdvancedSetup.Location = new System.Drawing.Point(10, 100);
			this.buttonAdvancedSetup.Name = "buttonAdvancedSetup";
			this.buttonAdvancedSetup.Size = new System.Drawing.Size(130, 34);
			this.buttonAdvancedSetup.TabIndex = 34;
			this.buttonAdvancedSetup.Text = "Network";
			this.buttonAdvancedSetup.UseVisualStyleBackColor = true;
			this.buttonAdvancedSetup.Visible = false;
			this.buttonAdvancedSetup.Click += new System.EventHandler(this.buttonAdvancedSetup_Click);
			// 
			// buttonAdvancedVideo
			// 
			this.buttonAdvancedVideo.Location = new System.Drawing.Point(10, 140);
			this.buttonAdvancedVideo.Name = "buttonAdvancedVideo";
			this.buttonAdvancedVideo.Size = new System.Drawing.Size(130, 34);
			this.buttonAdvancedVideo.TabIndex = 35;
			this.buttonAdvancedVideo.Text = "Video";
			this.buttonAdvancedVideo.UseVisualStyleBackColor = true;
			this.buttonAdvancedVideo.Visible = false;
			this.buttonAdvancedVideo.Click += new System.EventHandler(this.buttonAdvancedVideo_Click);
			// 
			// buttonAdvancedUpdate
			// 
			this.buttonAdvancedUpdate.Location = new System.Drawing.Point(10, 180);
			this.buttonAdvancedUpdate.Name = "buttonAdvancedUpdate";
			this.buttonAdvancedUpdate.Size = new System.Drawing.Size(130, 34);
			this.buttonAdvancedUpdate.TabIndex = 36;
			this.buttonAdvancedUpdate.Text = "Update";
			this.buttonAdvancedUpdate.UseVisualStyleBackColor = true;
			this.buttonAdvancedUpdate.Visible = false;
			this.buttonAdvancedUpdate.Click += new System.EventHandler(this.buttonAdvancedUpdate_Click);
			// 
			// buttonAdvancedSettings
			// 
			this.buttonAdvancedSettings.Location = new System.Drawing.Point(10, 220);
			this.buttonAdvancedSettings.Name = "buttonAdvancedSettings";
			this.buttonAdvancedSettings.Size = new System.Drawing.Size(130, 34);
			this.buttonAdvancedSettings.TabIndex = 37;
			this.buttonAdvancedSettings.Text = "Settings";
			this.buttonAdvancedSettings.UseVisualStyleBackColor = true;
			this.buttonAdvancedSettings.Visible = false;
			this.buttonAdvancedSettings.Click += new System.EventHandler(this.buttonAdvancedSettings_Click);
			// 
			// buttonAdvancedWizard
			// 
			this.buttonAdvancedWizard.Location = new System.Drawing.Point(10, 270);
			this.buttonAdvancedWizard.Name = "buttonAdvancedWizard";
			this.buttonAdvancedWizard.Size = new System.Drawing.Size(130, 30);
			this.buttonAdvancedWizard.TabIndex = 38;
			this.buttonAdvancedWizard.Text = "Wizard";
			this.buttonAdvancedWizard.UseVisualStyleBackColor = true;
			this.buttonAdvancedWizard.Visible = false;
			this.buttonAdvancedWizard.Click += new System.EventHandler(this.buttonAdvancedWizard_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Location = new System.Drawing.Point(150, 522);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(64, 28);
			this.buttonApply.TabIndex = 39;
			this.buttonApply.Text = "Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Visible = false;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonTest
			// 
			this.buttonTest.Location = new System.Drawing.Point(217, 522);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new System.Drawing.Size(64, 28);
			this.buttonTest.TabIndex = 40;
			this.buttonTest.Text = "Test";
			this.buttonTest.UseVisualStyleBackColor = true;
			this.buttonTest.Visible = false;
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Location = new System.Drawing.Point(284, 522);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(64, 28);
			this.buttonRefresh.TabIndex = 41;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.UseVisualStyleBackColor = true;
			this.buttonRefresh.Visible = false;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// buttonRetry
			// 
			this.buttonRetry.Location = new System.Drawing.Point(351, 522);
			this.buttonRetry.Name = "buttonRetry";
			this.buttonRetry.Size = new System.Drawing.Size(64, 28);
			this.buttonRetry.TabIndex = 42;
			this.buttonRetry.Text = "Retry";
			this.buttonRetry.UseVisualStyleBackColor = true;
			this.buttonRetry.Click += new System.EventHandler(this.buttonRetry_Click);
			// 
			// buttonSkip
			// 
			this.buttonSkip.Location = new System.Drawing.Point(418, 522);
			this.buttonSkip.Name = "buttonSkip";
			this.buttonSkip.Size = new System.Drawing.Size(64, 28);
			this.buttonSkip.TabIndex = 43;
			this.buttonSkip.Text = "Skip";
			this.buttonSkip.UseVisualStyleBackColor = true;
			this.buttonSkip.Click += new System.EventHandler(this.buttonSkip_Click);
			// 
			// buttonBack
			// 
			this.buttonBack.Location = new System.Drawing.Point(485, 522);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(64, 28);
			this.buttonBack.TabIndex = 44;
			this.buttonBack.Text = "< Back";
			this.buttonBack.UseVisualStyleBackColor = true;
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Location = new System.Drawing.Point(552, 522);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(64, 28);
			this.buttonNext.TabIndex = 45;
			this.buttonNext.Text = "Next >";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonFinish
			// 
			this.buttonFinish.Location = new System.Drawing.Point(619, 522);
			this.buttonFinish.Name = "buttonFinish";
			this.buttonFinish.Size = new System.Drawing.Size(64, 28);
			this.buttonFinish.TabIndex = 46;
			this.buttonFinish.Text = "Finish";
			this.buttonFinish.UseVisualStyleBackColor = true;
			this.buttonFinish.Visible = false;
			this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
			// 
			// buttonExit
			// 
			this.buttonExit.Location = new System.Drawing.Point(686, 522);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(64, 28);
			this.buttonExit.TabIndex = 47;
			this.buttonExit.Text = "Exit";
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// timerCheckHAVA
			// 
			this.timerCheckHAVA.Interval = 500;
			this.timerCheckHAVA.Tick += new System.EventHandler(this.timerCheckHAVA_Tick);
			// 
			// timerCheckVersion
			// 
			this.timerCheckVersion.Interval = 500;
			this.timerCheckVersion.Tick += new System.EventHandler(this.timerCheckVersion_Tick);
			// 
			// helpProvider1
			// 
			// 
			// panelIsFirstTime
			// 
			this.panelIsFirstTime.Controls.Add(this.radioHAVAConfiguredEarlier);
			this.panelIsFirstTime.Controls.Add(this.radioFirstTimeHava);
			this.panelIsFirstTime.Location = new System.Drawing.Point(150, 124);
			this.panelIsFirstTime.Name = "panelIsFirstTime";
			this.panelIsFirstTime.Size = new System.Drawing.Size(600, 300);
			this.panelIsFirstTime.TabIndex = 48;
			this.panelIsFirstTime.Visible = false;
			// 
			// radioFirstTimeHava
			// 
			this.radioFirstTimeHava.Location = new System.Drawing.Point(20, 20);
			this.radioFirstTimeHava.Name = "radioFirstTimeHava";
			this.radioFirstTimeHava.Size = new System.Drawing.Size(560, 24);
			this.radioFirstTimeHava.Checked = true;
			this.radioFirstTimeHava.TabIndex = 0;
			this.radioFirstTimeHava.Text = "This is the first time I am setting up the box";
			this.radioFirstTimeHava.UseVisualStyleBackColor = true;
			// 
			// radioHAVAConfiguredEarlier
			// 
			this.radioHAVAConfiguredEarlier.Location = new System.Drawing.Point(20, 54);
			this.radioHAVAConfiguredEarlier.Name = "radioHAVAConfiguredEarlier";
			this.radioHAVAConfiguredEarlier.Size = new System.Drawing.Size(560, 24);
			this.radioHAVAConfiguredEarlier.TabIndex = 1;
			this.radioHAVAConfiguredEarlier.Text = "The box has been set up before";
			this.radioHAVAConfiguredEarlier.UseVisualStyleBackColor = true;
			// 
			// panelReset
			// 
			this.panelReset.Controls.Add(this.radioResetEthernet);
			this.panelReset.Controls.Add(this.radioResetUnitRetry);
			this.panelReset.Location = new System.Drawing.Point(150, 124);
			this.panelReset.Name = "panelReset";
			this.panelReset.Size = new System.Drawing.Size(600, 300);
			this.panelReset.TabIndex = 49;
			this.panelReset.Visible = false;
			// 
			// radioResetUnitRetry
			// 
			this.radioResetUnitRetry.Location = new System.Drawing.Point(20, 20);
			this.radioResetUnitRetry.Name = "radioResetUnitRetry";
			this.radioResetUnitRetry.Size = new System.Drawing.Size(560, 24);
			this.radioResetUnitRetry.Checked = true;
			this.radioResetUnitRetry.TabIndex = 0;
			this.radioResetUnitRetry.Text = "I have reset the box: look for it again";
			this.radioResetUnitRetry.UseVisualStyleBackColor = true;
			// 
			// radioResetEthernet
			// 
			this.radioResetEthernet.Location = new System.Drawing.Point(20, 54);
			this.radioResetEthernet.Name = "radioResetEthernet";
			this.radioResetEthernet.Size = new System.Drawing.Size(560, 24);
			this.radioResetEthernet.TabIndex = 1;
			this.radioResetEthernet.Text = "Set up the box with an Ethernet cable instead";
			this.radioResetEthernet.UseVisualStyleBackColor = true;
			// 
			// panelHAVAConnectedthrough
			// 
			this.panelHAVAConnectedthrough.Controls.Add(this.radioConnectedEthernetCable);
			this.panelHAVAConnectedthrough.Controls.Add(this.radioConnectedWirelessly);
			this.panelHAVAConnectedthrough.Location = new System.Drawing.Point(150, 124);
			this.panelHAVAConnectedthrough.Name = "panelHAVAConnectedthrough";
			this.panelHAVAConnectedthrough.Size = new System.Drawing.Size(600, 300);
			this.panelHAVAConnectedthrough.TabIndex = 50;
			this.panelHAVAConnectedthrough.Visible = false;
			// 
			// radioConnectedWirelessly
			// 
			this.radioConnectedWirelessly.Location = new System.Drawing.Point(20, 20);
			this.radioConnectedWirelessly.Name = "radioConnectedWirelessly";
			this.radioConnectedWirelessly.Size = new System.Drawing.Size(560, 24);
			this.radioConnectedWirelessly.Checked = true;
			this.radioConnectedWirelessly.TabIndex = 0;
			this.radioConnectedWirelessly.Text = "Wirelessly";
			this.radioConnectedWirelessly.UseVisualStyleBackColor = true;
			this.radioConnectedWirelessly.CheckedChanged += new System.EventHandler(this.radioConnectedWirelessly_CheckedChanged);
			// 
			// radioConnectedEthernetCable
			// 
			this.radioConnectedEthernetCable.Location = new System.Drawing.Point(20, 54);
			this.radioConnectedEthernetCable.Name = "radioConnectedEthernetCable";
			this.radioConnectedEthernetCable.Size = new System.Drawing.Size(560, 24);
			this.radioConnectedEthernetCable.TabIndex = 1;
			this.radioConnectedEthernetCable.Text = "With an Ethernet cable";
			this.radioConnectedEthernetCable.UseVisualStyleBackColor = true;
			// 
			// panelWirelessNetworkExits
			// 
			this.panelWirelessNetworkExits.Controls.Add(this.radioButtonWirelessNetworkExitsNo);
			this.panelWirelessNetworkExits.Controls.Add(this.radioButtonWirelessNetworkExitsYes);
			this.panelWirelessNetworkExits.Location = new System.Drawing.Point(150, 124);
			this.panelWirelessNetworkExits.Name = "panelWirelessNetworkExits";
			this.panelWirelessNetworkExits.Size = new System.Drawing.Size(600, 300);
			this.panelWirelessNetworkExits.TabIndex = 51;
			this.panelWirelessNetworkExits.Visible = false;
			// 
			// radioButtonWirelessNetworkExitsYes
			// 
			this.radioButtonWirelessNetworkExitsYes.Location = new System.Drawing.Point(20, 20);
			this.radioButtonWirelessNetworkExitsYes.Name = "radioButtonWirelessNetworkExitsYes";
			this.radioButtonWirelessNetworkExitsYes.Size = new System.Drawing.Size(560, 24);
			this.radioButtonWirelessNetworkExitsYes.Checked = true;
			this.radioButtonWirelessNetworkExitsYes.TabIndex = 0;
			this.radioButtonWirelessNetworkExitsYes.Text = "Yes, I have a wireless network";
			this.radioButtonWirelessNetworkExitsYes.UseVisualStyleBackColor = true;
			// 
			// radioButtonWirelessNetworkExitsNo
			// 
			this.radioButtonWirelessNetworkExitsNo.Location = new System.Drawing.Point(20, 54);
			this.radioButtonWirelessNetworkExitsNo.Name = "radioButtonWirelessNetworkExitsNo";
			this.radioButtonWirelessNetworkExitsNo.Size = new System.Drawing.Size(560, 24);
			this.radioButtonWirelessNetworkExitsNo.TabIndex = 1;
			this.radioButtonWirelessNetworkExitsNo.Text = "No, I do not have a wireless network";
			this.radioButtonWirelessNetworkExitsNo.UseVisualStyleBackColor = true;
			// 
			// panelHavaAP
			// 
			this.panelHavaAP.Controls.Add(this.radioMakeHavaAccessPoint);
			this.panelHavaAP.Controls.Add(this.radioConnectHAVAExistingWirelessNetwork);
			this.panelHavaAP.Location = new System.Drawing.Point(150, 124);
			this.panelHavaAP.Name = "panelHavaAP";
			this.panelHavaAP.Size = new System.Drawing.Size(600, 300);
			this.panelHavaAP.TabIndex = 52;
			this.panelHavaAP.Visible = false;
			// 
			// radioConnectHAVAExistingWirelessNetwork
			// 
			this.radioConnectHAVAExistingWirelessNetwork.Location = new System.Drawing.Point(20, 20);
			this.radioConnectHAVAExistingWirelessNetwork.Name = "radioConnectHAVAExistingWirelessNetwork";
			this.radioConnectHAVAExistingWirelessNetwork.Size = new System.Drawing.Size(560, 24);
			this.radioConnectHAVAExistingWirelessNetwork.Checked = true;
			this.radioConnectHAVAExistingWirelessNetwork.TabIndex = 0;
			this.radioConnectHAVAExistingWirelessNetwork.Text = "Connect the box to my existing wireless network";
			this.radioConnectHAVAExistingWirelessNetwork.UseVisualStyleBackColor = true;
			// 
			// radioMakeHavaAccessPoint
			// 
			this.radioMakeHavaAccessPoint.Location = new System.Drawing.Point(20, 54);
			this.radioMakeHavaAccessPoint.Name = "radioMakeHavaAccessPoint";
			this.radioMakeHavaAccessPoint.Size = new System.Drawing.Size(560, 24);
			this.radioMakeHavaAccessPoint.TabIndex = 1;
			this.radioMakeHavaAccessPoint.Text = "Make the box a wireless access point";
			this.radioMakeHavaAccessPoint.UseVisualStyleBackColor = true;
			// 
			// panelNewteokWarning22
			// 
			this.panelNewteokWarning22.Controls.Add(this.radioButtonEthernetWarning22);
			this.panelNewteokWarning22.Controls.Add(this.radioButtonWirelesslyWarning22);
			this.panelNewteokWarning22.Location = new System.Drawing.Point(150, 124);
			this.panelNewteokWarning22.Name = "panelNewteokWarning22";
			this.panelNewteokWarning22.Size = new System.Drawing.Size(600, 300);
			this.panelNewteokWarning22.TabIndex = 53;
			this.panelNewteokWarning22.Visible = false;
			// 
			// radioButtonWirelesslyWarning22
			// 
			this.radioButtonWirelesslyWarning22.Location = new System.Drawing.Point(20, 20);
			this.radioButtonWirelesslyWarning22.Name = "radioButtonWirelesslyWarning22";
			this.radioButtonWirelesslyWarning22.Size = new System.Drawing.Size(560, 24);
			this.radioButtonWirelesslyWarning22.Checked = true;
			this.radioButtonWirelesslyWarning22.TabIndex = 0;
			this.radioButtonWirelesslyWarning22.Text = "Connect the box wirelessly";
			this.radioButtonWirelesslyWarning22.UseVisualStyleBackColor = true;
			// 
			// radioButtonEthernetWarning22
			// 
			this.radioButtonEthernetWarning22.Location = new System.Drawing.Point(20, 54);
			this.radioButtonEthernetWarning22.Name = "radioButtonEthernetWarning22";
			this.radioButtonEthernetWarning22.Size = new System.Drawing.Size(560, 24);
			this.radioButtonEthernetWarning22.TabIndex = 1;
			this.radioButtonEthernetWarning22.Text = "Connect the box with an Ethernet cable";
			this.radioButtonEthernetWarning22.UseVisualStyleBackColor = true;
			// 
			// panelRouterConnected
			// 
			this.panelRouterConnected.Location = new System.Drawing.Point(150, 124);
			this.panelRouterConnected.Name = "panelRouterConnected";
			this.panelRouterConnected.Size = new System.Drawing.Size(600, 300);
			this.panelRouterConnected.TabIndex = 54;
			this.panelRouterConnected.Visible = false;
			// 
			// panelIRTestDevice
			// 
			this.panelIRTestDevice.Location = new System.Drawing.Point(150, 124);
			this.panelIRTestDevice.Name = "panelIRTestDevice";
			this.panelIRTestDevice.Size = new System.Drawing.Size(600, 300);
			this.panelIRTestDevice.TabIndex = 55;
			this.panelIRTestDevice.Visible = false;
			// 
			// panelConfigureAnotherInput
			// 
			this.panelConfigureAnotherInput.Location = new System.Drawing.Point(150, 124);
			this.panelConfigureAnotherInput.Name = "panelConfigureAnotherInput";
			this.panelConfigureAnotherInput.Size = new System.Drawing.Size(600, 300);
			this.panelConfigureAnotherInput.TabIndex = 56;
			this.panelConfigureAnotherInput.Visible = false;
			// 
			// panelWiFiSettings23
			// 
			this.panelWiFiSettings23.Controls.Add(this.comboBoxWIFISettings23Band);
			this.panelWiFiSettings23.Controls.Add(this.labelCaptionBand23);
			this.panelWiFiSettings23.Controls.Add(this.textBoxConfirmKey23);
			this.panelWiFiSettings23.Controls.Add(this.labelCaptionConfirmKey23);
			this.panelWiFiSettings23.Controls.Add(this.textBoxKey23);
			this.panelWiFiSettings23.Controls.Add(this.labelCaptionKey23);
			this.panelWiFiSettings23.Controls.Add(this.panelWiFiSecurity23);
			this.panelWiFiSettings23.Controls.Add(this.labelCaptionSecurity23);
			this.panelWiFiSettings23.Controls.Add(this.textBoxBroadcastSSID);
			this.panelWiFiSettings23.Controls.Add(this.radioButtonSSIDnotListed);
			this.panelWiFiSettings23.Controls.Add(this.comboBoxSSID23);
			this.panelWiFiSettings23.Controls.Add(this.radioButtonAvailableNetworks);
			this.panelWiFiSettings23.Location = new System.Drawing.Point(150, 124);
			this.panelWiFiSettings23.Name = "panelWiFiSettings23";
			this.panelWiFiSettings23.Size = new System.Drawing.Size(600, 300);
			this.panelWiFiSettings23.TabIndex = 57;
			this.panelWiFiSettings23.Visible = false;
			// 
			// radioButtonAvailableNetworks
			// 
			this.radioButtonAvailableNetworks.Location = new System.Drawing.Point(10, 8);
			this.radioButtonAvailableNetworks.Name = "radioButtonAvailableNetworks";
			this.radioButtonAvailableNetworks.Size = new System.Drawing.Size(190, 24);
			this.radioButtonAvailableNetworks.Checked = true;
			this.radioButtonAvailableNetworks.TabIndex = 0;
			this.radioButtonAvailableNetworks.Text = "Available networks:";
			this.radioButtonAvailableNetworks.UseVisualStyleBackColor = true;
			this.radioButtonAvailableNetworks.CheckedChanged += new System.EventHandler(this.radioButtonAvailableNetworks_CheckedChanged);
			// 
			// comboBoxSSID23
			// 
			this.comboBoxSSID23.Location = new System.Drawing.Point(210, 8);
			this.comboBoxSSID23.Name = "comboBoxSSID23";
			this.comboBoxSSID23.Size = new System.Drawing.Size(260, 21);
			this.comboBoxSSID23.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSSID23.TabIndex = 1;
			this.comboBoxSSID23.SelectedIndexChanged += new System.EventHandler(this.comboBoxSSID23_SelectedIndexChanged);
			// 
			// radioButtonSSIDnotListed
			// 
			this.radioButtonSSIDnotListed.Location = new System.Drawing.Point(10, 38);
			this.radioButtonSSIDnotListed.Name = "radioButtonSSIDnotListed";
			this.radioButtonSSIDnotListed.Size = new System.Drawing.Size(190, 24);
			this.radioButtonSSIDnotListed.TabIndex = 2;
			this.radioButtonSSIDnotListed.Text = "My network is not listed:";
			this.radioButtonSSIDnotListed.UseVisualStyleBackColor = true;
			this.radioButtonSSIDnotListed.CheckedChanged += new System.EventHandler(this.radioButtonSSIDnotListed_CheckedChanged);
			// 
			// textBoxBroadcastSSID
			// 
			this.textBoxBroadcastSSID.Location = new System.Drawing.Point(210, 39);
			this.textBoxBroadcastSSID.Name = "textBoxBroadcastSSID";
			this.textBoxBroadcastSSID.Size = new System.Drawing.Size(260, 20);
			this.textBoxBroadcastSSID.Enabled = false;
			this.textBoxBroadcastSSID.MaxLength = 32;
			this.textBoxBroadcastSSID.TabIndex = 3;
			// 
			// labelCaptionSecurity23
			// 
			this.labelCaptionSecurity23.Location = new System.Drawing.Point(10, 74);
			this.labelCaptionSecurity23.Name = "labelCaptionSecurity23";
			this.labelCaptionSecurity23.Size = new System.Drawing.Size(190, 20);
			this.labelCaptionSecurity23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionSecurity23.TabIndex = 4;
			this.labelCaptionSecurity23.Text = "Security:";
			// 
			// panelWiFiSecurity23
			// 
			this.panelWiFiSecurity23.Controls.Add(this.radioButtonWIFISettings23WPA);
			this.panelWiFiSecurity23.Controls.Add(this.radioButtonWEP23);
			this.panelWiFiSecurity23.Controls.Add(this.radioButtonNone23);
			this.panelWiFiSecurity23.Location = new System.Drawing.Point(210, 68);
			this.panelWiFiSecurity23.Name = "panelWiFiSecurity23";
			this.panelWiFiSecurity23.Size = new System.Drawing.Size(370, 30);
			this.panelWiFiSecurity23.TabIndex = 5;
			// 
			// radioButtonNone23
			// 
			this.radioButtonNone23.Location = new System.Drawing.Point(0, 3);
			this.radioButtonNone23.Name = "radioButtonNone23";
			this.radioButtonNone23.Size = new System.Drawing.Size(100, 24);
			this.radioButtonNone23.Checked = true;
			this.radioButtonNone23.TabIndex = 0;
			this.radioButtonNone23.Text = "None";
			this.radioButtonNone23.UseVisualStyleBackColor = true;
			this.radioButtonNone23.CheckedChanged += new System.EventHandler(this.radioButtonNone23_CheckedChanged);
			// 
			// radioButtonWEP23
			// 
			this.radioButtonWEP23.Location = new System.Drawing.Point(110, 3);
			this.radioButtonWEP23.Name = "radioButtonWEP23";
			this.radioButtonWEP23.Size = new System.Drawing.Size(100, 24);
			this.radioButtonWEP23.TabIndex = 1;
			this.radioButtonWEP23.Text = "WEP";
			this.radioButtonWEP23.UseVisualStyleBackColor = true;
			this.radioButtonWEP23.CheckedChanged += new System.EventHandler(this.radioButtonWEP23_CheckedChanged);
			// 
			// radioButtonWIFISettings23WPA
			// 
			this.radioButtonWIFISettings23WPA.Location = new System.Drawing.Point(220, 3);
			this.radioButtonWIFISettings23WPA.Name = "radioButtonWIFISettings23WPA";
			this.radioButtonWIFISettings23WPA.Size = new System.Drawing.Size(100, 24);
			this.radioButtonWIFISettings23WPA.TabIndex = 2;
			this.radioButtonWIFISettings23WPA.Text = "WPA";
			this.radioButtonWIFISettings23WPA.UseVisualStyleBackColor = true;
			this.radioButtonWIFISettings23WPA.CheckedChanged += new System.EventHandler(this.radioButtonWIFISettings23WPA_CheckedChanged);
			// 
			// labelCaptionKey23
			// 
			this.labelCaptionKey23.Location = new System.Drawing.Point(10, 110);
			this.labelCaptionKey23.Name = "labelCaptionKey23";
			this.labelCaptionKey23.Size = new System.Drawing.Size(190, 20);
			this.labelCaptionKey23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionKey23.TabIndex = 6;
			this.labelCaptionKey23.Text = "Network key:";
			// 
			// textBoxKey23
			// 
			this.textBoxKey23.Location = new System.Drawing.Point(210, 110);
			this.textBoxKey23.Name = "textBoxKey23";
			this.textBoxKey23.Size = new System.Drawing.Size(260, 20);
			this.textBoxKey23.PasswordChar = '*';
			this.textBoxKey23.Enabled = false;
			this.textBoxKey23.TabIndex = 7;
			// 
			// labelCaptionConfirmKey23
			// 
			this.labelCaptionConfirmKey23.Location = new System.Drawing.Point(10, 140);
			this.labelCaptionConfirmKey23.Name = "labelCaptionConfirmKey23";
			this.labelCaptionConfirmKey23.Size = new System.Drawing.Size(190, 20);
			this.labelCaptionConfirmKey23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionConfirmKey23.TabIndex = 8;
			this.labelCaptionConfirmKey23.Text = "Confirm network key:";
			// 
			// textBoxConfirmKey23
			// 
			this.textBoxConfirmKey23.Location = new System.Drawing.Point(210, 140);
			this.textBoxConfirmKey23.Name = "textBoxConfirmKey23";
			this.textBoxConfirmKey23.Size = new System.Drawing.Size(260, 20);
			this.textBoxConfirmKey23.PasswordChar = '*';
			this.textBoxConfirmKey23.Enabled = false;
			this.textBoxConfirmKey23.TabIndex = 9;
			// 
			// labelCaptionBand23
			// 
			this.labelCaptionBand23.Location = new System.Drawing.Point(10, 172);
			this.labelCaptionBand23.Name = "labelCaptionBand23";
			this.labelCaptionBand23.Size = new System.Drawing.Size(190, 20);
			this.labelCaptionBand23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionBand23.TabIndex = 10;
			this.labelCaptionBand23.Text = "Band:";
			// 
			// comboBoxWIFISettings23Band
			// 
			this.comboBoxWIFISettings23Band.Location = new System.Drawing.Point(210, 172);
			this.comboBoxWIFISettings23Band.Name = "comboBoxWIFISettings23Band";
			this.comboBoxWIFISettings23Band.Size = new System.Drawing.Size(100, 21);
			this.comboBoxWIFISettings23Band.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWIFISettings23Band.Items.AddRange(new object[] {"Auto", "G", "A"});
			this.comboBoxWIFISettings23Band.TabIndex = 11;
			// 
			// panelEnterWifiSettings
			// 
			this.panelEnterWifiSettings.Controls.Add(this.textBoxConfirmKey);
			this.panelEnterWifiSettings.Controls.Add(this.labelCaptionConfirmKey);
			this.panelEnterWifiSettings.Controls.Add(this.textBoxKey);
			this.panelEnterWifiSettings.Controls.Add(this.labelCaptionKey);
			this.panelEnterWifiSettings.Controls.Add(this.radioButtonWIFISettingsWPA);
			this.panelEnterWifiSettings.Controls.Add(this.radioButtonWEP);
			this.panelEnterWifiSettings.Controls.Add(this.radioButtonNone);
			this.panelEnterWifiSettings.Controls.Add(this.labelCaptionSecurity);
			this.panelEnterWifiSettings.Controls.Add(this.comboBoxWIFISettingsChannel);
			this.panelEnterWifiSettings.Controls.Add(this.labelCaptionChannel);
			this.panelEnterWifiSettings.Controls.Add(this.comboBoxWIFISettingsBand);
			this.panelEnterWifiSettings.Controls.Add(this.labelCaptionBand);
			this.panelEnterWifiSettings.Controls.Add(this.textBoxAccessPointSSID);
			this.panelEnterWifiSettings.Controls.Add(this.labelCaptionAccessPointSSID);
			this.panelEnterWifiSettings.Location = new System.Drawing.Point(150, 124);
			this.panelEnterWifiSettings.Name = "panelEnterWifiSettings";
			this.panelEnterWifiSettings.Size = new System.Drawing.Size(600, 300);
			this.panelEnterWifiSettings.TabIndex = 58;
			this.panelEnterWifiSettings.Visible = false;
			// 
			// labelCaptionAccessPointSSID
			// 
			this.labelCaptionAccessPointSSID.Location = new System.Drawing.Point(10, 10);
			this.labelCaptionAccessPointSSID.Name = "labelCaptionAccessPointSSID";
			this.labelCaptionAccessPointSSID.Size = new System.Drawing.Size(190, 20);
			this.labelCaptionAccessPointSSID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionAccessPointSSID.TabIndex = 0;
			this.labelCaptionAccessPointSSID.Text = "Network name (SSID):";
			// 
			// textBoxAccessPointSSID
			// 
			this.textBoxAccessPointSSID.Location = new System.Drawing.Point(210, 10);
			this.textBoxAccessPointSSID.Name = "textBoxAccessPointSSID";
			this.textBoxAccessPointSSID.Size = new System.Drawing.Size(260, 20);
			this.textBoxAccessPointSSID.MaxLength = 32;
			this.textBoxAccessPointSSID.TabIndex = 1;
			// 
			// labelCaptionBand
			// 
			this.labelCaptionBand.Location = new System.Drawing.Point(10, 40);
			this.labelCaptionBand.Name = "labelCaptionBand";
			this.labelCaptionBand.Size = new System.Drawing.Size(190, 20);
			this.labelCaptionBand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionBand.TabIndex = 2;
			this.labelCaptionBand.Text = "Band:";
			// 
			// comboBoxWIFISettingsBand
			// 
			this.comboBoxWIFISettingsBand.Location = new System.Drawing.Point(210, 40);
			this.comboBoxWIFISettingsBand.Name = "comboBoxWIFISettingsBand";
			this.comboBoxWIFISettingsBand.Size = new System.Drawing.Size(100, 21);
			this.comboBoxWIFISettingsBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWIFISettingsBand.Items.AddRange(new object[] {"G", "A"});
			this.comboBoxWIFISettingsBand.TabIndex = 3;
			this.comboBoxWIFISettingsBand.SelectedIndexChanged += new System.EventHandler(this.comboBoxWIFISettingsBand_SelectedIndexChanged);
			// 
			// labelCaptionChannel
			// 
			this.labelCaptionChannel.Location = new System.Drawing.Point(10, 70);
			this.labelCaptionChannel.Name = "labelCaptionChannel";
			this.labelCaptionChannel.Size = new System.Drawing.Size(190, 20);
			this.labelCaptionChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionChannel.TabIndex = 4;
			this.labelCaptionChannel.Text = "Channel:";
			// 
			// comboBoxWIFISettingsChannel
			// 
			this.comboBoxWIFISettingsChannel.Location = new System.Drawing.Point(210, 70);
			this.comboBoxWIFISettingsChannel.Name = "comboBoxWIFISettingsChannel";
			this.comboBoxWIFISettingsChannel.Size = new System.Drawing.Size(100, 21);
			this.comboBoxWIFISettingsChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWIFISettingsChannel.TabIndex = 5;
			// 
			// labelCaptionSecurity
			// 
			this.labelCaptionSecurity.Location = new System.Drawing.Point(10, 102);
			this.labelCaptionSecurity.Name = "labelCaptionSecurity";
			this.labelCaptionSecurity.Size = new System.Drawing.Size(190, 20);
			this.labelCaptionSecurity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionSecurity.TabIndex = 6;
			this.labelCaptionSecurity.Text = "Security:";
			// 
			// radioButtonNone
			// 
			this.radioButtonNone.Location = new System.Drawing.Point(210, 100);
			this.radioButtonNone.Name = "radioButtonNone";
			this.radioButtonNone.Size = new System.Drawing.Size(100, 24);
			this.radioButtonNone.Checked = true;
			this.radioButtonNone.TabIndex = 7;
			this.radioButtonNone.Text = "None";
			this.radioButtonNone.UseVisualStyleBackColor = true;
			this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
			// 
			// radioButtonWEP
			// 
			this.radioButtonWEP.Location = new System.Drawing.Point(320, 100);
			this.radioButtonWEP.Name = "radioButtonWEP";
			this.radioButtonWEP.Size = new System.Drawing.Size(100, 24);
			this.radioButtonWEP.TabIndex = 8;
			this.radioButtonWEP.Text = "WEP";
			this.radioButtonWEP.UseVisualStyleBackColor = true;
			this.radioButtonWEP.CheckedChanged += new System.EventHandler(this.radioButtonWEP_CheckedChanged);
			// 
			// radioButtonWIFISettingsWPA
			// 
			this.radioButtonWIFISettingsWPA.Location = new System.Drawing.Point(430, 100);
			this.radioButtonWIFISettingsWPA.Name = "radioButtonWIFISettingsWPA";
			this.radioButtonWIFISettingsWPA.Size = new System.Drawing.Size(100, 24);
			this.radioButtonWIFISettingsWPA.TabIndex = 9;
			this.radioButtonWIFISettingsWPA.Text = "WPA";
			this.radioButtonWIFISettingsWPA.UseVisualStyleBackColor = true;
			this.radioButtonWIFISettingsWPA.CheckedChanged += new System.EventHandler(this.radioButtonWIFISettingsWPA_CheckedChanged);
			// 
			// labelCaptionKey
			// 
			this.labelCaptionKey.Location = new System.Drawing.Point(10, 136);
			this.labelCaptionKey.Name = "labelCaptionKey";
			this.labelCaptionKey.Size = new System.Drawing.Size(190, 20);
			this.labelCaptionKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionKey.TabIndex = 10;
			this.labelCaptionKey.Text = "Network key:";
			// 
			// textBoxKey
			// 
			this.textBoxKey.Location = new System.Drawing.Point(210, 136);
			this.textBoxKey.Name = "textBoxKey";
			this.textBoxKey.Size = new System.Drawing.Size(260, 20);
			this.textBoxKey.PasswordChar = '*';
			this.textBoxKey.Enabled = false;
			this.textBoxKey.TabIndex = 11;
			// 
			// labelCaptionConfirmKey
			// 
			this.labelCaptionConfirmKey.Location = new System.Drawing.Point(10, 166);
			this.labelCaptionConfirmKey.Name = "labelCaptionConfirmKey";
			this.labelCaptionConfirmKey.Size = new System.Drawing.Size(190, 20);
			this.labelCaptionConfirmKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionConfirmKey.TabIndex = 12;
			this.labelCaptionConfirmKey.Text = "Confirm network key:";
			// 
			// textBoxConfirmKey
			// 
			this.textBoxConfirmKey.Location = new System.Drawing.Point(210, 166);
			this.textBoxConfirmKey.Name = "textBoxConfirmKey";
			this.textBoxConfirmKey.Size = new System.Drawing.Size(260, 20);
			this.textBoxConfirmKey.PasswordChar = '*';
			this.textBoxConfirmKey.Enabled = false;
			this.textBoxConfirmKey.TabIndex = 13;
			// 
			// panelNetworkLogin
			// 
			this.panelNetworkLogin.Controls.Add(this.textBoxVideoPassword);
			this.panelNetworkLogin.Controls.Add(this.labelCaptionNetworkPassword);
			this.panelNetworkLogin.Location = new System.Drawing.Point(150, 124);
			this.panelNetworkLogin.Name = "panelNetworkLogin";
			this.panelNetworkLogin.Size = new System.Drawing.Size(600, 300);
			this.panelNetworkLogin.TabIndex = 59;
			this.panelNetworkLogin.Visible = false;
			// 
			// labelCaptionNetworkPassword
			// 
			this.labelCaptionNetworkPassword.Location = new System.Drawing.Point(10, 20);
			this.labelCaptionNetworkPassword.Name = "labelCaptionNetworkPassword";
			this.labelCaptionNetworkPassword.Size = new System.Drawing.Size(150, 20);
			this.labelCaptionNetworkPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionNetworkPassword.TabIndex = 0;
			this.labelCaptionNetworkPassword.Text = "Password:";
			// 
			// textBoxVideoPassword
			// 
			this.textBoxVideoPassword.Location = new System.Drawing.Point(170, 20);
			this.textBoxVideoPassword.Name = "textBoxVideoPassword";
			this.textBoxVideoPassword.Size = new System.Drawing.Size(220, 20);
			this.textBoxVideoPassword.PasswordChar = '*';
			this.textBoxVideoPassword.TabIndex = 1;
			this.textBoxVideoPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxVideoPassword_KeyDown);
			// 
			// panelVideoPassword
			// 
			this.panelVideoPassword.Controls.Add(this.textBoxPassword);
			this.panelVideoPassword.Controls.Add(this.labelCaptionVideoPassword);
			this.panelVideoPassword.Location = new System.Drawing.Point(150, 124);
			this.panelVideoPassword.Name = "panelVideoPassword";
			this.panelVideoPassword.Size = new System.Drawing.Size(600, 300);
			this.panelVideoPassword.TabIndex = 60;
			this.panelVideoPassword.Visible = false;
			// 
			// labelCaptionVideoPassword
			// 
			this.labelCaptionVideoPassword.Location = new System.Drawing.Point(10, 20);
			this.labelCaptionVideoPassword.Name = "labelCaptionVideoPassword";
			this.labelCaptionVideoPassword.Size = new System.Drawing.Size(150, 20);
			this.labelCaptionVideoPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionVideoPassword.TabIndex = 0;
			this.labelCaptionVideoPassword.Text = "Password:";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(170, 20);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(220, 20);
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.TabIndex = 1;
			// 
			// panelFriendlyName
			// 
			this.panelFriendlyName.Location = new System.Drawing.Point(150, 124);
			this.panelFriendlyName.Name = "panelFriendlyName";
			this.panelFriendlyName.Size = new System.Drawing.Size(600, 300);
			this.panelFriendlyName.TabIndex = 61;
			this.panelFriendlyName.Visible = false;
			// 
			// labelCaptionFriendlyName
			// 
			this.labelCaptionFriendlyName.Location = new System.Drawing.Point(10, 120);
			this.labelCaptionFriendlyName.Name = "labelCaptionFriendlyName";
			this.labelCaptionFriendlyName.Size = new System.Drawing.Size(170, 20);
			this.labelCaptionFriendlyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionFriendlyName.TabIndex = 5;
			this.labelCaptionFriendlyName.Text = "Friendly name:";
			// 
			// textBoxFriendlyName
			// 
			this.textBoxFriendlyName.Location = new System.Drawing.Point(190, 120);
			this.textBoxFriendlyName.Name = "textBoxFriendlyName";
			this.textBoxFriendlyName.Size = new System.Drawing.Size(220, 20);
			this.textBoxFriendlyName.MaxLength = 32;
			this.textBoxFriendlyName.TabIndex = 6;
			// 
			// panelAdminChangePassword
			// 
			this.panelAdminChangePassword.Controls.Add(this.textBoxFriendlyName);
			this.panelAdminChangePassword.Controls.Add(this.labelCaptionFriendlyName);
			this.panelAdminChangePassword.Controls.Add(this.checkBoxAdminLuChanged);
			this.panelAdminChangePassword.Controls.Add(this.textBoxAdminConfirmAdministrativepassword);
			this.panelAdminChangePassword.Controls.Add(this.labelCaptionAdminConfirmPassword);
			this.panelAdminChangePassword.Controls.Add(this.textBoxAdminAdministrativePassword);
			this.panelAdminChangePassword.Controls.Add(this.labelCaptionAdminPassword);
			this.panelAdminChangePassword.Location = new System.Drawing.Point(150, 124);
			this.panelAdminChangePassword.Name = "panelAdminChangePassword";
			this.panelAdminChangePassword.Size = new System.Drawing.Size(600, 300);
			this.panelAdminChangePassword.TabIndex = 62;
			this.panelAdminChangePassword.Visible = false;
			// 
			// labelCaptionAdminPassword
			// 
			this.labelCaptionAdminPassword.Location = new System.Drawing.Point(10, 20);
			this.labelCaptionAdminPassword.Name = "labelCaptionAdminPassword";
			this.labelCaptionAdminPassword.Size = new System.Drawing.Size(170, 20);
			this.labelCaptionAdminPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionAdminPassword.TabIndex = 0;
			this.labelCaptionAdminPassword.Text = "New password:";
			// 
			// textBoxAdminAdministrativePassword
			// 
			this.textBoxAdminAdministrativePassword.Location = new System.Drawing.Point(190, 20);
			this.textBoxAdminAdministrativePassword.Name = "textBoxAdminAdministrativePassword";
			this.textBoxAdminAdministrativePassword.Size = new System.Drawing.Size(220, 20);
			this.textBoxAdminAdministrativePassword.PasswordChar = '*';
			this.textBoxAdminAdministrativePassword.TabIndex = 1;
			// 
			// labelCaptionAdminConfirmPassword
			// 
			this.labelCaptionAdminConfirmPassword.Location = new System.Drawing.Point(10, 50);
			this.labelCaptionAdminConfirmPassword.Name = "labelCaptionAdminConfirmPassword";
			this.labelCaptionAdminConfirmPassword.Size = new System.Drawing.Size(170, 20);
			this.labelCaptionAdminConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionAdminConfirmPassword.TabIndex = 2;
			this.labelCaptionAdminConfirmPassword.Text = "Confirm new password:";
			// 
			// textBoxAdminConfirmAdministrativepassword
			// 
			this.textBoxAdminConfirmAdministrativepassword.Location = new System.Drawing.Point(190, 50);
			this.textBoxAdminConfirmAdministrativepassword.Name = "textBoxAdminConfirmAdministrativepassword";
			this.textBoxAdminConfirmAdministrativepassword.Size = new System.Drawing.Size(220, 20);
			this.textBoxAdminConfirmAdministrativepassword.PasswordChar = '*';
			this.textBoxAdminConfirmAdministrativepassword.TabIndex = 3;
			// 
			// checkBoxAdminLuChanged
			// 
			this.checkBoxAdminLuChanged.Location = new System.Drawing.Point(190, 82);
			this.checkBoxAdminLuChanged.Name = "checkBoxAdminLuChanged";
			this.checkBoxAdminLuChanged.Size = new System.Drawing.Size(300, 24);
			this.checkBoxAdminLuChanged.TabIndex = 4;
			this.checkBoxAdminLuChanged.Text = "Keep the current password";
			this.checkBoxAdminLuChanged.UseVisualStyleBackColor = true;
			this.checkBoxAdminLuChanged.CheckedChanged += new System.EventHandler(this.checkBoxAdminLuChanged_CheckedChanged);
			// 
			// panelRemoteName
			// 
			this.panelRemoteName.Controls.Add(this.buttonRestoreName);
			this.panelRemoteName.Controls.Add(this.textBoxremoteFriendlyName);
			this.panelRemoteName.Controls.Add(this.radioButtonMyFriendlyName);
			this.panelRemoteName.Controls.Add(this.textBoxUniqueRemoteID);
			this.panelRemoteName.Controls.Add(this.radioDefaultID);
			this.panelRemoteName.Location = new System.Drawing.Point(150, 124);
			this.panelRemoteName.Name = "panelRemoteName";
			this.panelRemoteName.Size = new System.Drawing.Size(600, 300);
			this.panelRemoteName.TabIndex = 63;
			this.panelRemoteName.Visible = false;
			// 
			// radioDefaultID
			// 
			this.radioDefaultID.Location = new System.Drawing.Point(10, 20);
			this.radioDefaultID.Name = "radioDefaultID";
			this.radioDefaultID.Size = new System.Drawing.Size(190, 24);
			this.radioDefaultID.TabIndex = 0;
			this.radioDefaultID.Text = "Use the box ID:";
			this.radioDefaultID.UseVisualStyleBackColor = true;
			this.radioDefaultID.CheckedChanged += new System.EventHandler(this.radioDefaultID_CheckedChanged);
			// 
			// textBoxUniqueRemoteID
			// 
			this.textBoxUniqueRemoteID.Location = new System.Drawing.Point(210, 22);
			this.textBoxUniqueRemoteID.Name = "textBoxUniqueRemoteID";
			this.textBoxUniqueRemoteID.Size = new System.Drawing.Size(260, 20);
			this.textBoxUniqueRemoteID.ReadOnly = true;
			this.textBoxUniqueRemoteID.TabIndex = 1;
			// 
			// radioButtonMyFriendlyName
			// 
			this.radioButtonMyFriendlyName.Location = new System.Drawing.Point(10, 54);
			this.radioButtonMyFriendlyName.Name = "radioButtonMyFriendlyName";
			this.radioButtonMyFriendlyName.Size = new System.Drawing.Size(190, 24);
			this.radioButtonMyFriendlyName.Checked = true;
			this.radioButtonMyFriendlyName.TabIndex = 2;
			this.radioButtonMyFriendlyName.Text = "Use my friendly name:";
			this.radioButtonMyFriendlyName.UseVisualStyleBackColor = true;
			this.radioButtonMyFriendlyName.CheckedChanged += new System.EventHandler(this.radioButtonMyFriendlyName_CheckedChanged);
			// 
			// textBoxremoteFriendlyName
			// 
			this.textBoxremoteFriendlyName.Location = new System.Drawing.Point(210, 56);
			this.textBoxremoteFriendlyName.Name = "textBoxremoteFriendlyName";
			this.textBoxremoteFriendlyName.Size = new System.Drawing.Size(260, 20);
			this.textBoxremoteFriendlyName.MaxLength = 32;
			this.textBoxremoteFriendlyName.TabIndex = 3;
			// 
			// buttonRestoreName
			// 
			this.buttonRestoreName.Location = new System.Drawing.Point(480, 54);
			this.buttonRestoreName.Name = "buttonRestoreName";
			this.buttonRestoreName.Size = new System.Drawing.Size(90, 26);
			this.buttonRestoreName.TabIndex = 4;
			this.buttonRestoreName.Text = "Restore";
			this.buttonRestoreName.UseVisualStyleBackColor = true;
			this.buttonRestoreName.Click += new System.EventHandler(this.buttonRestoreName_Click);
			// 
			// panelHAVAPLayer
			// 
			this.panelHAVAPLayer.Controls.Add(this.labelRemoteHAVAID);
			this.panelHAVAPLayer.Controls.Add(this.checkBoxHAVAPlayer);
			this.panelHAVAPLayer.Location = new System.Drawing.Point(150, 124);
			this.panelHAVAPLayer.Name = "panelHAVAPLayer";
			this.panelHAVAPLayer.Size = new System.Drawing.Size(600, 300);
			this.panelHAVAPLayer.TabIndex = 64;
			this.panelHAVAPLayer.Visible = false;
			// 
			// checkBoxHAVAPlayer
			// 
			this.checkBoxHAVAPlayer.Location = new System.Drawing.Point(20, 20);
			this.checkBoxHAVAPlayer.Name = "checkBoxHAVAPlayer";
			this.checkBoxHAVAPlayer.Size = new System.Drawing.Size(560, 24);
			this.checkBoxHAVAPlayer.TabIndex = 0;
			this.checkBoxHAVAPlayer.Text = "Start the player when the wizard finishes";
			this.checkBoxHAVAPlayer.UseVisualStyleBackColor = true;
			// 
			// labelRemoteHAVAID
			// 
			this.labelRemoteHAVAID.Location = new System.Drawing.Point(20, 54);
			this.labelRemoteHAVAID.Name = "labelRemoteHAVAID";
			this.labelRemoteHAVAID.Size = new System.Drawing.Size(560, 20);
			this.labelRemoteHAVAID.TabIndex = 1;
			this.labelRemoteHAVAID.Text = "";
			this.labelRemoteHAVAID.Visible = false;
			// 
			// panelHAVASelect
			// 
			this.panelHAVASelect.Controls.Add(this.comboBoxHAVASSIDs);
			this.panelHAVASelect.Controls.Add(this.radioButtonConfigureNewHAVA);
			this.panelHAVASelect.Controls.Add(this.comboBoxConfiguredDevices);
			this.panelHAVASelect.Controls.Add(this.radioButtonConfiguredHAVAs);
			this.panelHAVASelect.Location = new System.Drawing.Point(150, 124);
			this.panelHAVASelect.Name = "panelHAVASelect";
			this.panelHAVASelect.Size = new System.Drawing.Size(600, 300);
			this.panelHAVASelect.TabIndex = 65;
			this.panelHAVASelect.Visible = false;
			// 
			// radioButtonConfiguredHAVAs
			// 
			this.radioButtonConfiguredHAVAs.Location = new System.Drawing.Point(10, 20);
			this.radioButtonConfiguredHAVAs.Name = "radioButtonConfiguredHAVAs";
			this.radioButtonConfiguredHAVAs.Size = new System.Drawing.Size(230, 24);
			this.radioButtonConfiguredHAVAs.TabIndex = 0;
			this.radioButtonConfiguredHAVAs.Text = "A box that was set up before:";
			this.radioButtonConfiguredHAVAs.UseVisualStyleBackColor = true;
			this.radioButtonConfiguredHAVAs.CheckedChanged += new System.EventHandler(this.radioButtonConfiguredHAVAs_CheckedChanged);
			// 
			// comboBoxConfiguredDevices
			// 
			this.comboBoxConfiguredDevices.Location = new System.Drawing.Point(250, 22);
			this.comboBoxConfiguredDevices.Name = "comboBoxConfiguredDevices";
			this.comboBoxConfiguredDevices.Size = new System.Drawing.Size(300, 21);
			this.comboBoxConfiguredDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxConfiguredDevices.TabIndex = 1;
			// 
			// radioButtonConfigureNewHAVA
			// 
			this.radioButtonConfigureNewHAVA.Location = new System.Drawing.Point(10, 54);
			this.radioButtonConfigureNewHAVA.Name = "radioButtonConfigureNewHAVA";
			this.radioButtonConfigureNewHAVA.Size = new System.Drawing.Size(230, 24);
			this.radioButtonConfigureNewHAVA.TabIndex = 2;
			this.radioButtonConfigureNewHAVA.Text = "A new box:";
			this.radioButtonConfigureNewHAVA.UseVisualStyleBackColor = true;
			this.radioButtonConfigureNewHAVA.CheckedChanged += new System.EventHandler(this.radioButtonConfigureNewHAVA_CheckedChanged);
			// 
			// comboBoxHAVASSIDs
			// 
			this.comboBoxHAVASSIDs.Location = new System.Drawing.Point(250, 56);
			this.comboBoxHAVASSIDs.Name = "comboBoxHAVASSIDs";
			this.comboBoxHAVASSIDs.Size = new System.Drawing.Size(300, 21);
			this.comboBoxHAVASSIDs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxHAVASSIDs.TabIndex = 3;
			// 
			// panelLocalImage
			// 
			this.panelLocalImage.Controls.Add(this.buttonUpdateFirmware);
			this.panelLocalImage.Controls.Add(this.progressBarFirmwareUpdate);
			this.panelLocalImage.Location = new System.Drawing.Point(150, 170);
			this.panelLocalImage.Name = "panelLocalImage";
			this.panelLocalImage.Size = new System.Drawing.Size(600, 60);
			this.panelLocalImage.TabIndex = 66;
			this.panelLocalImage.Visible = false;
			// 
			// progressBarFirmwareUpdate
			// 
			this.progressBarFirmwareUpdate.Location = new System.Drawing.Point(10, 12);
			this.progressBarFirmwareUpdate.Name = "progressBarFirmwareUpdate";
			this.progressBarFirmwareUpdate.Size = new System.Drawing.Size(440, 23);
			this.progressBarFirmwareUpdate.Maximum = 255;
			this.progressBarFirmwareUpdate.TabIndex = 0;
			// 
			// buttonUpdateFirmware
			// 
			this.buttonUpdateFirmware.Location = new System.Drawing.Point(470, 9);
			this.buttonUpdateFirmware.Name = "buttonUpdateFirmware";
			this.buttonUpdateFirmware.Size = new System.Drawing.Size(110, 28);
			this.buttonUpdateFirmware.TabIndex = 1;
			this.buttonUpdateFirmware.Text = "Update now";
			this.buttonUpdateFirmware.UseVisualStyleBackColor = true;
			this.buttonUpdateFirmware.Click += new System.EventHandler(this.buttonUpdateFirmware_Click);
			// 
			// panelDisplayVideo
			// 
			this.panelDisplayVideo.Controls.Add(this.radioButtonInternalTuner);
			this.panelDisplayVideo.Controls.Add(this.radioButtonComponent);
			this.panelDisplayVideo.Controls.Add(this.radioButtonAVComposite);
			this.panelDisplayVideo.Controls.Add(this.radioButtonSVideo);
			this.panelDisplayVideo.Controls.Add(this.radioButtonComposite);
			this.panelDisplayVideo.Location = new System.Drawing.Point(150, 124);
			this.panelDisplayVideo.Name = "panelDisplayVideo";
			this.panelDisplayVideo.Size = new System.Drawing.Size(600, 300);
			this.panelDisplayVideo.TabIndex = 67;
			this.panelDisplayVideo.Visible = false;
			// 
			// radioButtonComposite
			// 
			this.radioButtonComposite.Location = new System.Drawing.Point(66, 21);
			this.radioButtonComposite.Name = "radioButtonComposite";
			this.radioButtonComposite.Size = new System.Drawing.Size(250, 24);
			this.radioButtonComposite.TabIndex = 0;
			this.radioButtonComposite.Text = "Composite";
			this.radioButtonComposite.UseVisualStyleBackColor = true;
			this.radioButtonComposite.CheckedChanged += new System.EventHandler(this.radioButtonComposite_CheckedChanged);
			// 
			// radioButtonSVideo
			// 
			this.radioButtonSVideo.Location = new System.Drawing.Point(66, 59);
			this.radioButtonSVideo.Name = "radioButtonSVideo";
			this.radioButtonSVideo.Size = new System.Drawing.Size(250, 24);
			this.radioButtonSVideo.TabIndex = 1;
			this.radioButtonSVideo.Text = "S-Video";
			this.radioButtonSVideo.UseVisualStyleBackColor = true;
			this.radioButtonSVideo.CheckedChanged += new System.EventHandler(this.radioButtonSVideo_CheckedChanged);
			// 
			// radioButtonAVComposite
			// 
			this.radioButtonAVComposite.Location = new System.Drawing.Point(66, 97);
			this.radioButtonAVComposite.Name = "radioButtonAVComposite";
			this.radioButtonAVComposite.Size = new System.Drawing.Size(250, 24);
			this.radioButtonAVComposite.TabIndex = 2;
			this.radioButtonAVComposite.Text = "AV Composite";
			this.radioButtonAVComposite.UseVisualStyleBackColor = true;
			this.radioButtonAVComposite.CheckedChanged += new System.EventHandler(this.radioButtonAVComposite_CheckedChanged);
			// 
			// radioButtonComponent
			// 
			this.radioButtonComponent.Location = new System.Drawing.Point(66, 135);
			this.radioButtonComponent.Name = "radioButtonComponent";
			this.radioButtonComponent.Size = new System.Drawing.Size(250, 24);
			this.radioButtonComponent.TabIndex = 3;
			this.radioButtonComponent.Text = "Component";
			this.radioButtonComponent.UseVisualStyleBackColor = true;
			this.radioButtonComponent.CheckedChanged += new System.EventHandler(this.radioButtonComponent_CheckedChanged);
			// 
			// radioButtonInternalTuner
			// 
			this.radioButtonInternalTuner.Location = new System.Drawing.Point(66, 173);
			this.radioButtonInternalTuner.Name = "radioButtonInternalTuner";
			this.radioButtonInternalTuner.Size = new System.Drawing.Size(250, 24);
			this.radioButtonInternalTuner.TabIndex = 4;
			this.radioButtonInternalTuner.Text = "Internal tuner";
			this.radioButtonInternalTuner.UseVisualStyleBackColor = true;
			this.radioButtonInternalTuner.CheckedChanged += new System.EventHandler(this.radioButtonInternalTuner_CheckedChanged);
			// 
			// panelAVSettings
			// 
			this.panelAVSettings.Controls.Add(this.trackBarAudioBalance);
			this.panelAVSettings.Controls.Add(this.labelCaptionVolume);
			this.panelAVSettings.Controls.Add(this.checkBoxMuteAudio);
			this.panelAVSettings.Controls.Add(this.buttonDefault);
			this.panelAVSettings.Controls.Add(this.labelSaturationValue);
			this.panelAVSettings.Controls.Add(this.trackBarSaturation);
			this.panelAVSettings.Controls.Add(this.labelCaptionSaturation);
			this.panelAVSettings.Controls.Add(this.labelHueValue);
			this.panelAVSettings.Controls.Add(this.trackBarHue);
			this.panelAVSettings.Controls.Add(this.labelCaptionHue);
			this.panelAVSettings.Controls.Add(this.labelContrastValue);
			this.panelAVSettings.Controls.Add(this.trackBarContrast);
			this.panelAVSettings.Controls.Add(this.labelCaptionContrast);
			this.panelAVSettings.Controls.Add(this.labelBrightnessValue);
			this.panelAVSettings.Controls.Add(this.trackBarBrightness);
			this.panelAVSettings.Controls.Add(this.labelCaptionBrightness);
			this.panelAVSettings.Location = new System.Drawing.Point(150, 124);
			this.panelAVSettings.Name = "panelAVSettings";
			this.panelAVSettings.Size = new System.Drawing.Size(600, 300);
			this.panelAVSettings.TabIndex = 68;
			this.panelAVSettings.Visible = false;
			// 
			// labelCaptionBrightness
			// 
			this.labelCaptionBrightness.Location = new System.Drawing.Point(10, 16);
			this.labelCaptionBrightness.Name = "labelCaptionBrightness";
			this.labelCaptionBrightness.Size = new System.Drawing.Size(85, 20);
			this.labelCaptionBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionBrightness.TabIndex = 0;
			this.labelCaptionBrightness.Text = "Brightness:";
			// 
			// trackBarBrightness
			// 
			this.trackBarBrightness.Location = new System.Drawing.Point(95, 8);
			this.trackBarBrightness.Name = "trackBarBrightness";
			this.trackBarBrightness.Size = new System.Drawing.Size(220, 45);
			this.trackBarBrightness.Maximum = 255;
			this.trackBarBrightness.TickFrequency = 16;
			this.trackBarBrightness.TabIndex = 1;
			this.trackBarBrightness.Scroll += new System.EventHandler(this.trackBarBrightness_Scroll);
			// 
			// labelBrightnessValue
			// 
			this.labelBrightnessValue.Location = new System.Drawing.Point(318, 16);
			this.labelBrightnessValue.Name = "labelBrightnessValue";
			this.labelBrightnessValue.Size = new System.Drawing.Size(40, 20);
			this.labelBrightnessValue.TabIndex = 2;
			this.labelBrightnessValue.Text = "0";
			// 
			// labelCaptionContrast
			// 
			this.labelCaptionContrast.Location = new System.Drawing.Point(10, 58);
			this.labelCaptionContrast.Name = "labelCaptionContrast";
			this.labelCaptionContrast.Size = new System.Drawing.Size(85, 20);
			this.labelCaptionContrast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionContrast.TabIndex = 3;
			this.labelCaptionContrast.Text = "Contrast:";
			// 
			// trackBarContrast
			// 
			this.trackBarContrast.Location = new System.Drawing.Point(95, 50);
			this.trackBarContrast.Name = "trackBarContrast";
			this.trackBarContrast.Size = new System.Drawing.Size(220, 45);
			this.trackBarContrast.Maximum = 255;
			this.trackBarContrast.TickFrequency = 16;
			this.trackBarContrast.TabIndex = 4;
			this.trackBarContrast.Scroll += new System.EventHandler(this.trackBarContrast_Scroll);
			// 
			// labelContrastValue
			// 
			this.labelContrastValue.Location = new System.Drawing.Point(318, 58);
			this.labelContrastValue.Name = "labelContrastValue";
			this.labelContrastValue.Size = new System.Drawing.Size(40, 20);
			this.labelContrastValue.TabIndex = 5;
			this.labelContrastValue.Text = "0";
			// 
			// labelCaptionHue
			// 
			this.labelCaptionHue.Location = new System.Drawing.Point(10, 100);
			this.labelCaptionHue.Name = "labelCaptionHue";
			this.labelCaptionHue.Size = new System.Drawing.Size(85, 20);
			this.labelCaptionHue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionHue.TabIndex = 6;
			this.labelCaptionHue.Text = "Hue:";
			// 
			// trackBarHue
			// 
			this.trackBarHue.Location = new System.Drawing.Point(95, 92);
			this.trackBarHue.Name = "trackBarHue";
			this.trackBarHue.Size = new System.Drawing.Size(220, 45);
			this.trackBarHue.Maximum = 255;
			this.trackBarHue.TickFrequency = 16;
			this.trackBarHue.TabIndex = 7;
			this.trackBarHue.Scroll += new System.EventHandler(this.trackBarHue_Scroll);
			// 
			// labelHueValue
			// 
			this.labelHueValue.Location = new System.Drawing.Point(318, 100);
			this.labelHueValue.Name = "labelHueValue";
			this.labelHueValue.Size = new System.Drawing.Size(40, 20);
			this.labelHueValue.TabIndex = 8;
			this.labelHueValue.Text = "0";
			// 
			// labelCaptionSaturation
			// 
			this.labelCaptionSaturation.Location = new System.Drawing.Point(10, 142);
			this.labelCaptionSaturation.Name = "labelCaptionSaturation";
			this.labelCaptionSaturation.Size = new System.Drawing.Size(85, 20);
			this.labelCaptionSaturation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionSaturation.TabIndex = 9;
			this.labelCaptionSaturation.Text = "Saturation:";
			// 
			// trackBarSaturation
			// 
			this.trackBarSaturation.Location = new System.Drawing.Point(95, 134);
			this.trackBarSaturation.Name = "trackBarSaturation";
			this.trackBarSaturation.Size = new System.Drawing.Size(220, 45);
			this.trackBarSaturation.Maximum = 255;
			this.trackBarSaturation.TickFrequency = 16;
			this.trackBarSaturation.TabIndex = 10;
			this.trackBarSaturation.Scroll += new System.EventHandler(this.trackBarSaturation_Scroll);
			// 
			// labelSaturationValue
			// 
			this.labelSaturationValue.Location = new System.Drawing.Point(318, 142);
			this.labelSaturationValue.Name = "labelSaturationValue";
			this.labelSaturationValue.Size = new System.Drawing.Size(40, 20);
			this.labelSaturationValue.TabIndex = 11;
			this.labelSaturationValue.Text = "0";
			// 
			// buttonDefault
			// 
			this.buttonDefault.Location = new System.Drawing.Point(95, 180);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new System.Drawing.Size(100, 26);
			this.buttonDefault.TabIndex = 12;
			this.buttonDefault.Text = "Defaults";
			this.buttonDefault.UseVisualStyleBackColor = true;
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// checkBoxMuteAudio
			// 
			this.checkBoxMuteAudio.Location = new System.Drawing.Point(10, 226);
			this.checkBoxMuteAudio.Name = "checkBoxMuteAudio";
			this.checkBoxMuteAudio.Size = new System.Drawing.Size(80, 24);
			this.checkBoxMuteAudio.TabIndex = 13;
			this.checkBoxMuteAudio.Text = "Mute";
			this.checkBoxMuteAudio.UseVisualStyleBackColor = true;
			this.checkBoxMuteAudio.CheckedChanged += new System.EventHandler(this.checkBoxMuteAudio_CheckedChanged);
			// 
			// labelCaptionVolume
			// 
			this.labelCaptionVolume.Location = new System.Drawing.Point(95, 229);
			this.labelCaptionVolume.Name = "labelCaptionVolume";
			this.labelCaptionVolume.Size = new System.Drawing.Size(60, 20);
			this.labelCaptionVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionVolume.TabIndex = 14;
			this.labelCaptionVolume.Text = "Volume:";
			// 
			// trackBarAudioBalance
			// 
			this.trackBarAudioBalance.Location = new System.Drawing.Point(160, 220);
			this.trackBarAudioBalance.Name = "trackBarAudioBalance";
			this.trackBarAudioBalance.Size = new System.Drawing.Size(260, 45);
			this.trackBarAudioBalance.Maximum = 100;
			this.trackBarAudioBalance.TickFrequency = 10;
			this.trackBarAudioBalance.TabIndex = 15;
			this.trackBarAudioBalance.Scroll += new System.EventHandler(this.trackBarAudioBalance_Scroll);
			// 
			// panelScanChannels
			// 
			this.panelScanChannels.Controls.Add(this.progressBarScanChannels);
			this.panelScanChannels.Controls.Add(this.buttonChannelScan);
			this.panelScanChannels.Controls.Add(this.comboBoxChannelList);
			this.panelScanChannels.Controls.Add(this.labelCaptionChannelList);
			this.panelScanChannels.Controls.Add(this.comboBoxTVStandard);
			this.panelScanChannels.Controls.Add(this.labelCaptionTVStandard);
			this.panelScanChannels.Controls.Add(this.comboBoxVideoLocation);
			this.panelScanChannels.Controls.Add(this.labelCaptionVideoLocation);
			this.panelScanChannels.Controls.Add(this.radioButtonCable);
			this.panelScanChannels.Controls.Add(this.radioButtonAntenna);
			this.panelScanChannels.Location = new System.Drawing.Point(150, 124);
			this.panelScanChannels.Name = "panelScanChannels";
			this.panelScanChannels.Size = new System.Drawing.Size(600, 300);
			this.panelScanChannels.TabIndex = 69;
			this.panelScanChannels.Visible = false;
			// 
			// radioButtonAntenna
			// 
			this.radioButtonAntenna.Location = new System.Drawing.Point(10, 8);
			this.radioButtonAntenna.Name = "radioButtonAntenna";
			this.radioButtonAntenna.Size = new System.Drawing.Size(110, 24);
			this.radioButtonAntenna.TabIndex = 0;
			this.radioButtonAntenna.Text = "Antenna";
			this.radioButtonAntenna.UseVisualStyleBackColor = true;
			this.radioButtonAntenna.CheckedChanged += new System.EventHandler(this.radioButtonAntenna_CheckedChanged);
			// 
			// radioButtonCable
			// 
			this.radioButtonCable.Location = new System.Drawing.Point(130, 8);
			this.radioButtonCable.Name = "radioButtonCable";
			this.radioButtonCable.Size = new System.Drawing.Size(110, 24);
			this.radioButtonCable.TabIndex = 1;
			this.radioButtonCable.Text = "Cable";
			this.radioButtonCable.UseVisualStyleBackColor = true;
			this.radioButtonCable.CheckedChanged += new System.EventHandler(this.radioButtonCable_CheckedChanged);
			// 
			// labelCaptionVideoLocation
			// 
			this.labelCaptionVideoLocation.Location = new System.Drawing.Point(10, 44);
			this.labelCaptionVideoLocation.Name = "labelCaptionVideoLocation";
			this.labelCaptionVideoLocation.Size = new System.Drawing.Size(100, 20);
			this.labelCaptionVideoLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionVideoLocation.TabIndex = 2;
			this.labelCaptionVideoLocation.Text = "Country:";
			// 
			// comboBoxVideoLocation
			// 
			this.comboBoxVideoLocation.Location = new System.Drawing.Point(110, 44);
			this.comboBoxVideoLocation.Name = "comboBoxVideoLocation";
			this.comboBoxVideoLocation.Size = new System.Drawing.Size(240, 21);
			this.comboBoxVideoLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxVideoLocation.TabIndex = 3;
			this.comboBoxVideoLocation.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoLocation_SelectedIndexChanged);
			// 
			// labelCaptionTVStandard
			// 
			this.labelCaptionTVStandard.Location = new System.Drawing.Point(10, 76);
			this.labelCaptionTVStandard.Name = "labelCaptionTVStandard";
			this.labelCaptionTVStandard.Size = new System.Drawing.Size(100, 20);
			this.labelCaptionTVStandard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionTVStandard.TabIndex = 4;
			this.labelCaptionTVStandard.Text = "TV standard:";
			// 
			// comboBoxTVStandard
			// 
			this.comboBoxTVStandard.Location = new System.Drawing.Point(110, 76);
			this.comboBoxTVStandard.Name = "comboBoxTVStandard";
			this.comboBoxTVStandard.Size = new System.Drawing.Size(240, 21);
			this.comboBoxTVStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTVStandard.TabIndex = 5;
			this.comboBoxTVStandard.SelectedIndexChanged += new System.EventHandler(this.comboBoxTVStandard_SelectedIndexChanged);
			// 
			// labelCaptionChannelList
			// 
			this.labelCaptionChannelList.Location = new System.Drawing.Point(10, 108);
			this.labelCaptionChannelList.Name = "labelCaptionChannelList";
			this.labelCaptionChannelList.Size = new System.Drawing.Size(100, 20);
			this.labelCaptionChannelList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionChannelList.TabIndex = 6;
			this.labelCaptionChannelList.Text = "Channel:";
			// 
			// comboBoxChannelList
			// 
			this.comboBoxChannelList.Location = new System.Drawing.Point(110, 108);
			this.comboBoxChannelList.Name = "comboBoxChannelList";
			this.comboBoxChannelList.Size = new System.Drawing.Size(240, 21);
			this.comboBoxChannelList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxChannelList.TabIndex = 7;
			this.comboBoxChannelList.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannelList_SelectedIndexChanged);
			// 
			// buttonChannelScan
			// 
			this.buttonChannelScan.Location = new System.Drawing.Point(10, 190);
			this.buttonChannelScan.Name = "buttonChannelScan";
			this.buttonChannelScan.Size = new System.Drawing.Size(100, 28);
			this.buttonChannelScan.TabIndex = 8;
			this.buttonChannelScan.Text = "Scan";
			this.buttonChannelScan.UseVisualStyleBackColor = true;
			this.buttonChannelScan.Click += new System.EventHandler(this.buttonChannelScan_Click);
			// 
			// progressBarScanChannels
			// 
			this.progressBarScanChannels.Location = new System.Drawing.Point(120, 192);
			this.progressBarScanChannels.Name = "progressBarScanChannels";
			this.progressBarScanChannels.Size = new System.Drawing.Size(460, 23);
			this.progressBarScanChannels.TabIndex = 9;
			// 
			// panelConnections
			// 
			this.panelConnections.Controls.Add(this.comboBoxConnectionsChannel);
			this.panelConnections.Controls.Add(this.radioButtonExternal);
			this.panelConnections.Controls.Add(this.radioButtonCNCTnInternalTuner);
			this.panelConnections.Location = new System.Drawing.Point(150, 124);
			this.panelConnections.Name = "panelConnections";
			this.panelConnections.Size = new System.Drawing.Size(600, 300);
			this.panelConnections.TabIndex = 70;
			this.panelConnections.Visible = false;
			// 
			// radioButtonCNCTnInternalTuner
			// 
			this.radioButtonCNCTnInternalTuner.Location = new System.Drawing.Point(10, 10);
			this.radioButtonCNCTnInternalTuner.Name = "radioButtonCNCTnInternalTuner";
			this.radioButtonCNCTnInternalTuner.Size = new System.Drawing.Size(340, 24);
			this.radioButtonCNCTnInternalTuner.TabIndex = 0;
			this.radioButtonCNCTnInternalTuner.Text = "Use the internal tuner";
			this.radioButtonCNCTnInternalTuner.UseVisualStyleBackColor = true;
			this.radioButtonCNCTnInternalTuner.CheckedChanged += new System.EventHandler(this.radioButtonCNCTnInternalTuner_CheckedChanged);
			// 
			// radioButtonExternal
			// 
			this.radioButtonExternal.Location = new System.Drawing.Point(10, 42);
			this.radioButtonExternal.Name = "radioButtonExternal";
			this.radioButtonExternal.Size = new System.Drawing.Size(340, 24);
			this.radioButtonExternal.TabIndex = 1;
			this.radioButtonExternal.Text = "Use an external device tuned to channel:";
			this.radioButtonExternal.UseVisualStyleBackColor = true;
			this.radioButtonExternal.CheckedChanged += new System.EventHandler(this.radioButtonExternal_CheckedChanged);
			// 
			// comboBoxConnectionsChannel
			// 
			this.comboBoxConnectionsChannel.Location = new System.Drawing.Point(30, 74);
			this.comboBoxConnectionsChannel.Name = "comboBoxConnectionsChannel";
			this.comboBoxConnectionsChannel.Size = new System.Drawing.Size(120, 21);
			this.comboBoxConnectionsChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxConnectionsChannel.Items.AddRange(new object[] {"Scanning", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33", "34", "35", "36", "37", "38", "39", "40", "41", "42", "43", "44", "45", "46", "47", "48", "49", "50", "51", "52", "53", "54", "55", "56", "57", "58", "59", "60", "61", "62", "63", "64", "65", "66", "67", "68", "69"});
			this.comboBoxConnectionsChannel.TabIndex = 2;
			this.comboBoxConnectionsChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxConnectionsChannel_SelectedIndexChanged);
			// 
			// panelRemoteControlSettings
			// 
			this.panelRemoteControlSettings.Controls.Add(this.buttonRCApply);
			this.panelRemoteControlSettings.Controls.Add(this.numericUpDownTestChannel);
			this.panelRemoteControlSettings.Controls.Add(this.labelCaptionTestChannel);
			this.panelRemoteControlSettings.Controls.Add(this.trackBarIRSpeed);
			this.panelRemoteControlSettings.Controls.Add(this.labelCaptionIRSpeed);
			this.panelRemoteControlSettings.Controls.Add(this.checkBoxEnterForScanning);
			this.panelRemoteControlSettings.Controls.Add(this.comboBoxPressMultipleDigits);
			this.panelRemoteControlSettings.Controls.Add(this.labelCaptionPressMultipleDigits);
			this.panelRemoteControlSettings.Location = new System.Drawing.Point(150, 124);
			this.panelRemoteControlSettings.Name = "panelRemoteControlSettings";
			this.panelRemoteControlSettings.Size = new System.Drawing.Size(600, 300);
			this.panelRemoteControlSettings.TabIndex = 71;
			this.panelRemoteControlSettings.Visible = false;
			// 
			// labelCaptionPressMultipleDigits
			// 
			this.labelCaptionPressMultipleDigits.Location = new System.Drawing.Point(10, 10);
			this.labelCaptionPressMultipleDigits.Name = "labelCaptionPressMultipleDigits";
			this.labelCaptionPressMultipleDigits.Size = new System.Drawing.Size(150, 20);
			this.labelCaptionPressMultipleDigits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionPressMultipleDigits.TabIndex = 0;
			this.labelCaptionPressMultipleDigits.Text = "Digits per channel:";
			// 
			// comboBoxPressMultipleDigits
			// 
			this.comboBoxPressMultipleDigits.Location = new System.Drawing.Point(170, 10);
			this.comboBoxPressMultipleDigits.Name = "comboBoxPressMultipleDigits";
			this.comboBoxPressMultipleDigits.Size = new System.Drawing.Size(80, 21);
			this.comboBoxPressMultipleDigits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPressMultipleDigits.Items.AddRange(new object[] {"1", "2", "3", "4"});
			this.comboBoxPressMultipleDigits.TabIndex = 1;
			// 
			// checkBoxEnterForScanning
			// 
			this.checkBoxEnterForScanning.Location = new System.Drawing.Point(10, 40);
			this.checkBoxEnterForScanning.Name = "checkBoxEnterForScanning";
			this.checkBoxEnterForScanning.Size = new System.Drawing.Size(340, 24);
			this.checkBoxEnterForScanning.TabIndex = 2;
			this.checkBoxEnterForScanning.Text = "Press Enter after the channel number";
			this.checkBoxEnterForScanning.UseVisualStyleBackColor = true;
			// 
			// labelCaptionIRSpeed
			// 
			this.labelCaptionIRSpeed.Location = new System.Drawing.Point(10, 80);
			this.labelCaptionIRSpeed.Name = "labelCaptionIRSpeed";
			this.labelCaptionIRSpeed.Size = new System.Drawing.Size(150, 20);
			this.labelCaptionIRSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionIRSpeed.TabIndex = 3;
			this.labelCaptionIRSpeed.Text = "Sending speed:";
			// 
			// trackBarIRSpeed
			// 
			this.trackBarIRSpeed.Location = new System.Drawing.Point(160, 72);
			this.trackBarIRSpeed.Name = "trackBarIRSpeed";
			this.trackBarIRSpeed.Size = new System.Drawing.Size(190, 45);
			this.trackBarIRSpeed.TabIndex = 4;
			this.trackBarIRSpeed.Scroll += new System.EventHandler(this.trackBarIRSpeed_Scroll);
			// 
			// labelCaptionTestChannel
			// 
			this.labelCaptionTestChannel.Location = new System.Drawing.Point(10, 132);
			this.labelCaptionTestChannel.Name = "labelCaptionTestChannel";
			this.labelCaptionTestChannel.Size = new System.Drawing.Size(150, 20);
			this.labelCaptionTestChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionTestChannel.TabIndex = 5;
			this.labelCaptionTestChannel.Text = "Test channel:";
			// 
			// numericUpDownTestChannel
			// 
			this.numericUpDownTestChannel.Location = new System.Drawing.Point(170, 132);
			this.numericUpDownTestChannel.Name = "numericUpDownTestChannel";
			this.numericUpDownTestChannel.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownTestChannel.Maximum = new decimal(new int[] {9999, 0, 0, 0});
			this.numericUpDownTestChannel.TabIndex = 6;
			this.numericUpDownTestChannel.ValueChanged += new System.EventHandler(this.numericUpDownTestChannel_Changed);
			// 
			// buttonRCApply
			// 
			this.buttonRCApply.Location = new System.Drawing.Point(260, 129);
			this.buttonRCApply.Name = "buttonRCApply";
			this.buttonRCApply.Size = new System.Drawing.Size(90, 26);
			this.buttonRCApply.TabIndex = 7;
			this.buttonRCApply.Text = "Apply";
			this.buttonRCApply.UseVisualStyleBackColor = true;
			this.buttonRCApply.Click += new System.EventHandler(this.buttonRCApply_Click);
			// 
			// panelIRConfiguration
			// 
			this.panelIRConfiguration.Controls.Add(this.radioButtonWithoutRemote);
			this.panelIRConfiguration.Controls.Add(this.radioButton12);
			this.panelIRConfiguration.Controls.Add(this.radioButton11);
			this.panelIRConfiguration.Controls.Add(this.radioButton10);
			this.panelIRConfiguration.Controls.Add(this.radioButtonTV);
			this.panelIRConfiguration.Controls.Add(this.radioButtonOthers);
			this.panelIRConfiguration.Controls.Add(this.radioButtonVCR);
			this.panelIRConfiguration.Controls.Add(this.radioButtonSatelliteReceiver);
			this.panelIRConfiguration.Controls.Add(this.radioButtonDVR);
			this.panelIRConfiguration.Controls.Add(this.radioButtonDVDPlayer);
			this.panelIRConfiguration.Controls.Add(this.radioButtonCableBox);
			this.panelIRConfiguration.Location = new System.Drawing.Point(150, 124);
			this.panelIRConfiguration.Name = "panelIRConfiguration";
			this.panelIRConfiguration.Size = new System.Drawing.Size(600, 300);
			this.panelIRConfiguration.TabIndex = 72;
			this.panelIRConfiguration.Visible = false;
			// 
			// radioButtonCableBox
			// 
			this.radioButtonCableBox.Location = new System.Drawing.Point(20, 10);
			this.radioButtonCableBox.Name = "radioButtonCableBox";
			this.radioButtonCableBox.Size = new System.Drawing.Size(270, 24);
			this.radioButtonCableBox.AccessibleName = "C";
			this.radioButtonCableBox.AccessibleDescription = "1";
			this.radioButtonCableBox.TabIndex = 0;
			this.radioButtonCableBox.Text = "Cable box";
			this.radioButtonCableBox.UseVisualStyleBackColor = true;
			this.radioButtonCableBox.CheckedChanged += new System.EventHandler(this.radioButtonCableBox_CheckedChanged);
			// 
			// radioButtonDVDPlayer
			// 
			this.radioButtonDVDPlayer.Location = new System.Drawing.Point(20, 44);
			this.radioButtonDVDPlayer.Name = "radioButtonDVDPlayer";
			this.radioButtonDVDPlayer.Size = new System.Drawing.Size(270, 24);
			this.radioButtonDVDPlayer.AccessibleName = "D";
			this.radioButtonDVDPlayer.AccessibleDescription = "2";
			this.radioButtonDVDPlayer.TabIndex = 1;
			this.radioButtonDVDPlayer.Text = "DVD player";
			this.radioButtonDVDPlayer.UseVisualStyleBackColor = true;
			this.radioButtonDVDPlayer.CheckedChanged += new System.EventHandler(this.radioButtonDVDPlayer_CheckedChanged);
			// 
			// radioButtonDVR
			// 
			this.radioButtonDVR.Location = new System.Drawing.Point(20, 78);
			this.radioButtonDVR.Name = "radioButtonDVR";
			this.radioButtonDVR.Size = new System.Drawing.Size(270, 24);
			this.radioButtonDVR.AccessibleName = "R";
			this.radioButtonDVR.AccessibleDescription = "3";
			this.radioButtonDVR.TabIndex = 2;
			this.radioButtonDVR.Text = "DVR";
			this.radioButtonDVR.UseVisualStyleBackColor = true;
			this.radioButtonDVR.CheckedChanged += new System.EventHandler(this.radioButtonDVR_CheckedChanged);
			// 
			// radioButtonSatelliteReceiver
			// 
			this.radioButtonSatelliteReceiver.Location = new System.Drawing.Point(20, 112);
			this.radioButtonSatelliteReceiver.Name = "radioButtonSatelliteReceiver";
			this.radioButtonSatelliteReceiver.Size = new System.Drawing.Size(270, 24);
			this.radioButtonSatelliteReceiver.AccessibleName = "S";
			this.radioButtonSatelliteReceiver.AccessibleDescription = "4";
			this.radioButtonSatelliteReceiver.TabIndex = 3;
			this.radioButtonSatelliteReceiver.Text = "Satellite receiver";
			this.radioButtonSatelliteReceiver.UseVisualStyleBackColor = true;
			this.radioButtonSatelliteReceiver.CheckedChanged += new System.EventHandler(this.radioButtonSatelliteReceiver_CheckedChanged);
			// 
			// radioButtonVCR
			// 
			this.radioButtonVCR.Location = new System.Drawing.Point(20, 146);
			this.radioButtonVCR.Name = "radioButtonVCR";
			this.radioButtonVCR.Size = new System.Drawing.Size(270, 24);
			this.radioButtonVCR.AccessibleName = "V";
			this.radioButtonVCR.AccessibleDescription = "5";
			this.radioButtonVCR.TabIndex = 4;
			this.radioButtonVCR.Text = "VCR";
			this.radioButtonVCR.UseVisualStyleBackColor = true;
			this.radioButtonVCR.CheckedChanged += new System.EventHandler(this.radioButtonVCR_CheckedChanged);
			// 
			// radioButtonOthers
			// 
			this.radioButtonOthers.Location = new System.Drawing.Point(20, 180);
			this.radioButtonOthers.Name = "radioButtonOthers";
			this.radioButtonOthers.Size = new System.Drawing.Size(270, 24);
			this.radioButtonOthers.AccessibleName = "O";
			this.radioButtonOthers.AccessibleDescription = "6";
			this.radioButtonOthers.TabIndex = 5;
			this.radioButtonOthers.Text = "Other device";
			this.radioButtonOthers.UseVisualStyleBackColor = true;
			this.radioButtonOthers.CheckedChanged += new System.EventHandler(this.radioButtonOthers_CheckedChanged);
			// 
			// radioButtonTV
			// 
			this.radioButtonTV.Location = new System.Drawing.Point(310, 10);
			this.radioButtonTV.Name = "radioButtonTV";
			this.radioButtonTV.Size = new System.Drawing.Size(270, 24);
			this.radioButtonTV.AccessibleName = "T";
			this.radioButtonTV.AccessibleDescription = "7";
			this.radioButtonTV.TabIndex = 6;
			this.radioButtonTV.Text = "TV";
			this.radioButtonTV.UseVisualStyleBackColor = true;
			this.radioButtonTV.CheckedChanged += new System.EventHandler(this.radioButtonTV_CheckedChanged);
			// 
			// radioButton10
			// 
			this.radioButton10.Location = new System.Drawing.Point(310, 44);
			this.radioButton10.Name = "radioButton10";
			this.radioButton10.Size = new System.Drawing.Size(270, 24);
			this.radioButton10.AccessibleName = "A";
			this.radioButton10.AccessibleDescription = "8";
			this.radioButton10.TabIndex = 7;
			this.radioButton10.Text = "Audio receiver";
			this.radioButton10.UseVisualStyleBackColor = true;
			this.radioButton10.CheckedChanged += new System.EventHandler(this.radioButton10_CheckedChanged);
			// 
			// radioButton11
			// 
			this.radioButton11.Location = new System.Drawing.Point(310, 78);
			this.radioButton11.Name = "radioButton11";
			this.radioButton11.Size = new System.Drawing.Size(270, 24);
			this.radioButton11.AccessibleName = "M";
			this.radioButton11.AccessibleDescription = "9";
			this.radioButton11.TabIndex = 8;
			this.radioButton11.Text = "Media player";
			this.radioButton11.UseVisualStyleBackColor = true;
			this.radioButton11.CheckedChanged += new System.EventHandler(this.radioButton11_CheckedChanged);
			// 
			// radioButton12
			// 
			this.radioButton12.Location = new System.Drawing.Point(310, 112);
			this.radioButton12.Name = "radioButton12";
			this.radioButton12.Size = new System.Drawing.Size(270, 24);
			this.radioButton12.AccessibleName = "G";
			this.radioButton12.AccessibleDescription = "10";
			this.radioButton12.TabIndex = 9;
			this.radioButton12.Text = "Game console";
			this.radioButton12.UseVisualStyleBackColor = true;
			this.radioButton12.CheckedChanged += new System.EventHandler(this.radioButton12_CheckedChanged);
			// 
			// radioButtonWithoutRemote
			// 
			this.radioButtonWithoutRemote.Location = new System.Drawing.Point(310, 146);
			this.radioButtonWithoutRemote.Name = "radioButtonWithoutRemote";
			this.radioButtonWithoutRemote.Size = new System.Drawing.Size(270, 24);
			this.radioButtonWithoutRemote.AccessibleName = "N";
			this.radioButtonWithoutRemote.AccessibleDescription = "0";
			this.radioButtonWithoutRemote.TabIndex = 10;
			this.radioButtonWithoutRemote.Text = "No remote control";
			this.radioButtonWithoutRemote.UseVisualStyleBackColor = true;
			this.radioButtonWithoutRemote.CheckedChanged += new System.EventHandler(this.radioButtonWithoutRemote_CheckedChanged);
			// 
			// panelDeviceDetails
			// 
			this.panelDeviceDetails.Controls.Add(this.buttonVideoIRTestNextCode);
			this.panelDeviceDetails.Controls.Add(this.buttonVideoIRTest);
			this.panelDeviceDetails.Controls.Add(this.checkBoxShowAllButtonsIRNormal);
			this.panelDeviceDetails.Controls.Add(this.comboBoxIRCommands);
			this.panelDeviceDetails.Controls.Add(this.labelCaptionIRCommands);
			this.panelDeviceDetails.Controls.Add(this.comboBoxIRCode);
			this.panelDeviceDetails.Controls.Add(this.radioButtonSelectByCode);
			this.panelDeviceDetails.Controls.Add(this.comboBoxModel);
			this.panelDeviceDetails.Controls.Add(this.radioButtonSelectbyModel);
			this.panelDeviceDetails.Controls.Add(this.comboBoxBrand);
			this.panelDeviceDetails.Controls.Add(this.labelCaptionBrand);
			this.panelDeviceDetails.Controls.Add(this.checkBoxDeviceNotInList);
			this.panelDeviceDetails.Controls.Add(this.comboBoxDeviceType);
			this.panelDeviceDetails.Controls.Add(this.labelCaptionDeviceType);
			this.panelDeviceDetails.Location = new System.Drawing.Point(150, 124);
			this.panelDeviceDetails.Name = "panelDeviceDetails";
			this.panelDeviceDetails.Size = new System.Drawing.Size(600, 300);
			this.panelDeviceDetails.TabIndex = 73;
			this.panelDeviceDetails.Visible = false;
			// 
			// labelCaptionDeviceType
			// 
			this.labelCaptionDeviceType.Location = new System.Drawing.Point(10, 8);
			this.labelCaptionDeviceType.Name = "labelCaptionDeviceType";
			this.labelCaptionDeviceType.Size = new System.Drawing.Size(90, 20);
			this.labelCaptionDeviceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionDeviceType.TabIndex = 0;
			this.labelCaptionDeviceType.Text = "Device:";
			// 
			// comboBoxDeviceType
			// 
			this.comboBoxDeviceType.Location = new System.Drawing.Point(100, 8);
			this.comboBoxDeviceType.Name = "comboBoxDeviceType";
			this.comboBoxDeviceType.Size = new System.Drawing.Size(250, 21);
			this.comboBoxDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDeviceType.TabIndex = 1;
			this.comboBoxDeviceType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDeviceType_SelectedIndexChanged);
			// 
			// checkBoxDeviceNotInList
			// 
			this.checkBoxDeviceNotInList.Location = new System.Drawing.Point(100, 32);
			this.checkBoxDeviceNotInList.Name = "checkBoxDeviceNotInList";
			this.checkBoxDeviceNotInList.Size = new System.Drawing.Size(250, 22);
			this.checkBoxDeviceNotInList.TabIndex = 2;
			this.checkBoxDeviceNotInList.Text = "My device is not in the list";
			this.checkBoxDeviceNotInList.UseVisualStyleBackColor = true;
			this.checkBoxDeviceNotInList.CheckedChanged += new System.EventHandler(this.checkBoxDeviceNotInList_CheckedChanged);
			// 
			// labelCaptionBrand
			// 
			this.labelCaptionBrand.Location = new System.Drawing.Point(10, 58);
			this.labelCaptionBrand.Name = "labelCaptionBrand";
			this.labelCaptionBrand.Size = new System.Drawing.Size(90, 20);
			this.labelCaptionBrand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionBrand.TabIndex = 3;
			this.labelCaptionBrand.Text = "Brand:";
			// 
			// comboBoxBrand
			// 
			this.comboBoxBrand.Location = new System.Drawing.Point(100, 58);
			this.comboBoxBrand.Name = "comboBoxBrand";
			this.comboBoxBrand.Size = new System.Drawing.Size(250, 21);
			this.comboBoxBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBrand.TabIndex = 4;
			this.comboBoxBrand.SelectedIndexChanged += new System.EventHandler(this.comboBoxBrand_SelectedIndexChanged);
			// 
			// radioButtonSelectbyModel
			// 
			this.radioButtonSelectbyModel.Location = new System.Drawing.Point(10, 86);
			this.radioButtonSelectbyModel.Name = "radioButtonSelectbyModel";
			this.radioButtonSelectbyModel.Size = new System.Drawing.Size(90, 22);
			this.radioButtonSelectbyModel.Checked = true;
			this.radioButtonSelectbyModel.TabIndex = 5;
			this.radioButtonSelectbyModel.Text = "Model:";
			this.radioButtonSelectbyModel.UseVisualStyleBackColor = true;
			this.radioButtonSelectbyModel.CheckedChanged += new System.EventHandler(this.radioButtonSelectbyModel_CheckedChanged);
			// 
			// comboBoxModel
			// 
			this.comboBoxModel.Location = new System.Drawing.Point(100, 86);
			this.comboBoxModel.Name = "comboBoxModel";
			this.comboBoxModel.Size = new System.Drawing.Size(250, 21);
			this.comboBoxModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxModel.TabIndex = 6;
			this.comboBoxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxModel_SelectedIndexChanged);
			// 
			// radioButtonSelectByCode
			// 
			this.radioButtonSelectByCode.Location = new System.Drawing.Point(10, 114);
			this.radioButtonSelectByCode.Name = "radioButtonSelectByCode";
			this.radioButtonSelectByCode.Size = new System.Drawing.Size(90, 22);
			this.radioButtonSelectByCode.TabIndex = 7;
			this.radioButtonSelectByCode.Text = "Code:";
			this.radioButtonSelectByCode.UseVisualStyleBackColor = true;
			this.radioButtonSelectByCode.CheckedChanged += new System.EventHandler(this.radioButtonSelectByCode_CheckedChanged);
			// 
			// comboBoxIRCode
			// 
			this.comboBoxIRCode.Location = new System.Drawing.Point(100, 114);
			this.comboBoxIRCode.Name = "comboBoxIRCode";
			this.comboBoxIRCode.Size = new System.Drawing.Size(250, 21);
			this.comboBoxIRCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIRCode.TabIndex = 8;
			this.comboBoxIRCode.SelectedIndexChanged += new System.EventHandler(this.comboBoxIRCode_SelectedIndexChanged);
			// 
			// labelCaptionIRCommands
			// 
			this.labelCaptionIRCommands.Location = new System.Drawing.Point(10, 142);
			this.labelCaptionIRCommands.Name = "labelCaptionIRCommands";
			this.labelCaptionIRCommands.Size = new System.Drawing.Size(90, 20);
			this.labelCaptionIRCommands.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionIRCommands.TabIndex = 9;
			this.labelCaptionIRCommands.Text = "Command:";
			// 
			// comboBoxIRCommands
			// 
			this.comboBoxIRCommands.Location = new System.Drawing.Point(100, 142);
			this.comboBoxIRCommands.Name = "comboBoxIRCommands";
			this.comboBoxIRCommands.Size = new System.Drawing.Size(250, 21);
			this.comboBoxIRCommands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIRCommands.TabIndex = 10;
			this.comboBoxIRCommands.SelectedIndexChanged += new System.EventHandler(this.comboBoxIRCommands_SelectedIndexChanged);
			// 
			// checkBoxShowAllButtonsIRNormal
			// 
			this.checkBoxShowAllButtonsIRNormal.Location = new System.Drawing.Point(100, 166);
			this.checkBoxShowAllButtonsIRNormal.Name = "checkBoxShowAllButtonsIRNormal";
			this.checkBoxShowAllButtonsIRNormal.Size = new System.Drawing.Size(250, 22);
			this.checkBoxShowAllButtonsIRNormal.TabIndex = 11;
			this.checkBoxShowAllButtonsIRNormal.Text = "Show all buttons";
			this.checkBoxShowAllButtonsIRNormal.UseVisualStyleBackColor = true;
			this.checkBoxShowAllButtonsIRNormal.CheckedChanged += new System.EventHandler(this.checkBoxShowAllButtonsIRNormal_CheckedChanged);
			this.checkBoxShowAllButtonsIRNormal.Click += new System.EventHandler(this.checkBoxShowAllButtonsIRNormal_Click);
			// 
			// buttonVideoIRTest
			// 
			this.buttonVideoIRTest.Location = new System.Drawing.Point(100, 196);
			this.buttonVideoIRTest.Name = "buttonVideoIRTest";
			this.buttonVideoIRTest.Size = new System.Drawing.Size(90, 26);
			this.buttonVideoIRTest.TabIndex = 12;
			this.buttonVideoIRTest.Text = "Test";
			this.buttonVideoIRTest.UseVisualStyleBackColor = true;
			this.buttonVideoIRTest.Click += new System.EventHandler(this.buttonVideoIRTest_Click);
			// 
			// buttonVideoIRTestNextCode
			// 
			this.buttonVideoIRTestNextCode.Location = new System.Drawing.Point(200, 196);
			this.buttonVideoIRTestNextCode.Name = "buttonVideoIRTestNextCode";
			this.buttonVideoIRTestNextCode.Size = new System.Drawing.Size(110, 26);
			this.buttonVideoIRTestNextCode.TabIndex = 13;
			this.buttonVideoIRTestNextCode.Text = "Try next code";
			this.buttonVideoIRTestNextCode.UseVisualStyleBackColor = true;
			this.buttonVideoIRTestNextCode.Click += new System.EventHandler(this.buttonVideoIRTestNextCode_Click);
			// 
			// panelCustomIRCode
			// 
			this.panelCustomIRCode.Controls.Add(this.buttonIRCodeUpdate);
			this.panelCustomIRCode.Controls.Add(this.textBoxCustomIRCustomCode);
			this.panelCustomIRCode.Controls.Add(this.labelCaptionCustomIRCustomCode);
			this.panelCustomIRCode.Controls.Add(this.buttonCustomIRTest);
			this.panelCustomIRCode.Controls.Add(this.checkBoxShowAllIRButtons);
			this.panelCustomIRCode.Controls.Add(this.comboBoxCustomIRControlCommands);
			this.panelCustomIRCode.Controls.Add(this.labelCaptionCustomIRCommands);
			this.panelCustomIRCode.Controls.Add(this.comboBoxCustomIRCode);
			this.panelCustomIRCode.Controls.Add(this.labelCaptionCustomIRCode);
			this.panelCustomIRCode.Controls.Add(this.comboBoxCustomIRBrand);
			this.panelCustomIRCode.Controls.Add(this.labelCaptionCustomIRBrand);
			this.panelCustomIRCode.Controls.Add(this.comboBoxCustomIRType);
			this.panelCustomIRCode.Controls.Add(this.labelCaptionCustomIRType);
			this.panelCustomIRCode.Location = new System.Drawing.Point(150, 124);
			this.panelCustomIRCode.Name = "panelCustomIRCode";
			this.panelCustomIRCode.Size = new System.Drawing.Size(600, 300);
			this.panelCustomIRCode.TabIndex = 74;
			this.panelCustomIRCode.Visible = false;
			// 
			// labelCaptionCustomIRType
			// 
			this.labelCaptionCustomIRType.Location = new System.Drawing.Point(10, 8);
			this.labelCaptionCustomIRType.Name = "labelCaptionCustomIRType";
			this.labelCaptionCustomIRType.Size = new System.Drawing.Size(90, 20);
			this.labelCaptionCustomIRType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionCustomIRType.TabIndex = 0;
			this.labelCaptionCustomIRType.Text = "Device:";
			// 
			// comboBoxCustomIRType
			// 
			this.comboBoxCustomIRType.Location = new System.Drawing.Point(100, 8);
			this.comboBoxCustomIRType.Name = "comboBoxCustomIRType";
			this.comboBoxCustomIRType.Size = new System.Drawing.Size(250, 21);
			this.comboBoxCustomIRType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCustomIRType.TabIndex = 1;
			this.comboBoxCustomIRType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCustomIRType_SelectedIndexChanged);
			// 
			// labelCaptionCustomIRBrand
			// 
			this.labelCaptionCustomIRBrand.Location = new System.Drawing.Point(10, 38);
			this.labelCaptionCustomIRBrand.Name = "labelCaptionCustomIRBrand";
			this.labelCaptionCustomIRBrand.Size = new System.Drawing.Size(90, 20);
			this.labelCaptionCustomIRBrand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionCustomIRBrand.TabIndex = 2;
			this.labelCaptionCustomIRBrand.Text = "Brand:";
			// 
			// comboBoxCustomIRBrand
			// 
			this.comboBoxCustomIRBrand.Location = new System.Drawing.Point(100, 38);
			this.comboBoxCustomIRBrand.Name = "comboBoxCustomIRBrand";
			this.comboBoxCustomIRBrand.Size = new System.Drawing.Size(250, 21);
			this.comboBoxCustomIRBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCustomIRBrand.TabIndex = 3;
			this.comboBoxCustomIRBrand.SelectedIndexChanged += new System.EventHandler(this.comboBoxCustomIRBrand_SelectedIndexChanged);
			// 
			// labelCaptionCustomIRCode
			// 
			this.labelCaptionCustomIRCode.Location = new System.Drawing.Point(10, 68);
			this.labelCaptionCustomIRCode.Name = "labelCaptionCustomIRCode";
			this.labelCaptionCustomIRCode.Size = new System.Drawing.Size(90, 20);
			this.labelCaptionCustomIRCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionCustomIRCode.TabIndex = 4;
			this.labelCaptionCustomIRCode.Text = "Code:";
			// 
			// comboBoxCustomIRCode
			// 
			this.comboBoxCustomIRCode.Location = new System.Drawing.Point(100, 68);
			this.comboBoxCustomIRCode.Name = "comboBoxCustomIRCode";
			this.comboBoxCustomIRCode.Size = new System.Drawing.Size(250, 21);
			this.comboBoxCustomIRCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCustomIRCode.TabIndex = 5;
			this.comboBoxCustomIRCode.SelectedIndexChanged += new System.EventHandler(this.comboBoxCustomIRCode_SelectedIndexChanged);
			// 
			// labelCaptionCustomIRCommands
			// 
			this.labelCaptionCustomIRCommands.Location = new System.Drawing.Point(10, 98);
			this.labelCaptionCustomIRCommands.Name = "labelCaptionCustomIRCommands";
			this.labelCaptionCustomIRCommands.Size = new System.Drawing.Size(90, 20);
			this.labelCaptionCustomIRCommands.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionCustomIRCommands.TabIndex = 6;
			this.labelCaptionCustomIRCommands.Text = "Command:";
			// 
			// comboBoxCustomIRControlCommands
			// 
			this.comboBoxCustomIRControlCommands.Location = new System.Drawing.Point(100, 98);
			this.comboBoxCustomIRControlCommands.Name = "comboBoxCustomIRControlCommands";
			this.comboBoxCustomIRControlCommands.Size = new System.Drawing.Size(250, 21);
			this.comboBoxCustomIRControlCommands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCustomIRControlCommands.TabIndex = 7;
			// 
			// checkBoxShowAllIRButtons
			// 
			this.checkBoxShowAllIRButtons.Location = new System.Drawing.Point(100, 122);
			this.checkBoxShowAllIRButtons.Name = "checkBoxShowAllIRButtons";
			this.checkBoxShowAllIRButtons.Size = new System.Drawing.Size(250, 22);
			this.checkBoxShowAllIRButtons.TabIndex = 8;
			this.checkBoxShowAllIRButtons.Text = "Show all buttons";
			this.checkBoxShowAllIRButtons.UseVisualStyleBackColor = true;
			this.checkBoxShowAllIRButtons.CheckedChanged += new System.EventHandler(this.checkBoxShowAllIRButtons_CheckedChanged);
			// 
			// buttonCustomIRTest
			// 
			this.buttonCustomIRTest.Location = new System.Drawing.Point(100, 148);
			this.buttonCustomIRTest.Name = "buttonCustomIRTest";
			this.buttonCustomIRTest.Size = new System.Drawing.Size(90, 26);
			this.buttonCustomIRTest.TabIndex = 9;
			this.buttonCustomIRTest.Text = "Test";
			this.buttonCustomIRTest.UseVisualStyleBackColor = true;
			this.buttonCustomIRTest.Click += new System.EventHandler(this.buttonCustomIRTest_Click);
			// 
			// labelCaptionCustomIRCustomCode
			// 
			this.labelCaptionCustomIRCustomCode.Location = new System.Drawing.Point(10, 192);
			this.labelCaptionCustomIRCustomCode.Name = "labelCaptionCustomIRCustomCode";
			this.labelCaptionCustomIRCustomCode.Size = new System.Drawing.Size(90, 20);
			this.labelCaptionCustomIRCustomCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCaptionCustomIRCustomCode.TabIndex = 10;
			this.labelCaptionCustomIRCustomCode.Text = "Enter a code:";
			// 
			// textBoxCustomIRCustomCode
			// 
			this.textBoxCustomIRCustomCode.Location = new System.Drawing.Point(100, 192);
			this.textBoxCustomIRCustomCode.Name = "textBoxCustomIRCustomCode";
			this.textBoxCustomIRCustomCode.Size = new System.Drawing.Size(120, 20);
			this.textBoxCustomIRCustomCode.MaxLength = 6;
			this.textBoxCustomIRCustomCode.TabIndex = 11;
			// 
			// buttonIRCodeUpdate
			// 
			this.buttonIRCodeUpdate.Location = new System.Drawing.Point(230, 189);
			this.buttonIRCodeUpdate.Name = "buttonIRCodeUpdate";
			this.buttonIRCodeUpdate.Size = new System.Drawing.Size(90, 26);
			this.buttonIRCodeUpdate.TabIndex = 12;
			this.buttonIRCodeUpdate.Text = "Use code";
			this.buttonIRCodeUpdate.UseVisualStyleBackColor = true;
			this.buttonIRCodeUpdate.Click += new System.EventHandler(this.buttonIRCodeUpdate_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(760, 560);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.bitmapButtonHelp);
			this.Controls.Add(this.labelMessage2);
			// labelMessage behind labelMessage2, which covers its lower lines where a page shows both.
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.labelMessage3);
			this.Controls.Add(this.labelMessage4);
			this.Controls.Add(this.labelMessage5);
			this.Controls.Add(this.labelMessage6);
			this.Controls.Add(this.labelMessage7);
			this.Controls.Add(this.labelMessageLast);
			this.Controls.Add(this.labelBold);
			this.Controls.Add(this.labelBold2);
			this.Controls.Add(this.labelBold3);
			this.Controls.Add(this.bitmapButtonTip);
			this.Controls.Add(this.bitmapButtonError);
			this.Controls.Add(this.labelHelpText);
			this.Controls.Add(this.linkLabelMSXML6Download);
			this.Controls.Add(this.linkLabelWLANAPIDownload);
			this.Controls.Add(this.linkLabelMoreHelp1);
			this.Controls.Add(this.linkLabelMoreHelp2);
			this.Controls.Add(this.linkLabelMoreHelp3);
			this.Controls.Add(this.linkLabelAdditionalHelp);
			this.Controls.Add(this.panelDownLoadFile);
			this.Controls.Add(this.checkBoxMAPMCE);
			this.Controls.Add(this.pictureBoxPreview);
			this.Controls.Add(this.lblRecordingInProgress);
			this.Controls.Add(this.cbVideoInput);
			this.Controls.Add(this.buttonUpdate);
			this.Controls.Add(this.buttonDetect);
			this.Controls.Add(this.buttonVideo);
			this.Controls.Add(this.buttonAdmin);
			this.Controls.Add(this.buttonRemote);
			this.Controls.Add(this.buttonAdvanced);
			this.Controls.Add(this.buttonInfo);
			this.Controls.Add(this.buttonAdvancedSetup);
			this.Controls.Add(this.buttonAdvancedVideo);
			this.Controls.Add(this.buttonAdvancedUpdate);
			this.Controls.Add(this.buttonAdvancedSettings);
			this.Controls.Add(this.buttonAdvancedWizard);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.buttonTest);
			this.Controls.Add(this.buttonRefresh);
			this.Controls.Add(this.buttonRetry);
			this.Controls.Add(this.buttonSkip);
			this.Controls.Add(this.buttonBack);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonFinish);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.panelIsFirstTime);
			this.Controls.Add(this.panelReset);
			this.Controls.Add(this.panelHAVAConnectedthrough);
			this.Controls.Add(this.panelWirelessNetworkExits);
			this.Controls.Add(this.panelHavaAP);
			this.Controls.Add(this.panelNewteokWarning22);
			this.Controls.Add(this.panelRouterConnected);
			this.Controls.Add(this.panelIRTestDevice);
			this.Controls.Add(this.panelConfigureAnotherInput);
			this.Controls.Add(this.panelWiFiSettings23);
			this.Controls.Add(this.panelEnterWifiSettings);
			this.Controls.Add(this.panelNetworkLogin);
			this.Controls.Add(this.panelVideoPassword);
			this.Controls.Add(this.panelFriendlyName);
			this.Controls.Add(this.panelAdminChangePassword);
			this.Controls.Add(this.panelRemoteName);
			this.Controls.Add(this.panelHAVAPLayer);
			this.Controls.Add(this.panelHAVASelect);
			this.Controls.Add(this.panelLocalImage);
			this.Controls.Add(this.panelDisplayVideo);
			this.Controls.Add(this.panelAVSettings);
			this.Controls.Add(this.panelScanChannels);
			this.Controls.Add(this.panelConnections);
			this.Controls.Add(this.panelRemoteControlSettings);
			this.Controls.Add(this.panelIRConfiguration);
			this.Controls.Add(this.panelDeviceDetails);
			this.Controls.Add(this.panelCustomIRCode);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Setup Wizard";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
			// The advanced-mode panels add themselves to this.Controls behind the wizard pages.
			this.InitializeAdvancedComponent();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAudioBalance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarIRSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTestChannel)).EndInit();
			this.panelIsFirstTime.ResumeLayout(false);
			this.panelIsFirstTime.PerformLayout();
			this.panelReset.ResumeLayout(false);
			this.panelReset.PerformLayout();
			this.panelHAVAConnectedthrough.ResumeLayout(false);
			this.panelHAVAConnectedthrough.PerformLayout();
			this.panelWirelessNetworkExits.ResumeLayout(false);
			this.panelWirelessNetworkExits.PerformLayout();
			this.panelHavaAP.ResumeLayout(false);
			this.panelHavaAP.PerformLayout();
			this.panelNewteokWarning22.ResumeLayout(false);
			this.panelNewteokWarning22.PerformLayout();
			this.panelRouterConnected.ResumeLayout(false);
			this.panelIRTestDevice.ResumeLayout(false);
			this.panelConfigureAnotherInput.ResumeLayout(false);
			this.panelWiFiSettings23.ResumeLayout(false);
			this.panelWiFiSettings23.PerformLayout();
			this.panelWiFiSecurity23.ResumeLayout(false);
			this.panelWiFiSecurity23.PerformLayout();
			this.panelEnterWifiSettings.ResumeLayout(false);
			this.panelEnterWifiSettings.PerformLayout();
			this.panelNetworkLogin.ResumeLayout(false);
			this.panelNetworkLogin.PerformLayout();
			this.panelVideoPassword.ResumeLayout(false);
			this.panelVideoPassword.PerformLayout();
			this.panelFriendlyName.ResumeLayout(false);
			this.panelFriendlyName.PerformLayout();
			this.panelAdminChangePassword.ResumeLayout(false);
			this.panelAdminChangePassword.PerformLayout();
			this.panelRemoteName.ResumeLayout(false);
			this.panelRemoteName.PerformLayout();
			this.panelHAVAPLayer.ResumeLayout(false);
			this.panelHAVAPLayer.PerformLayout();
			this.panelHAVASelect.ResumeLayout(false);
			this.panelHAVASelect.PerformLayout();
			this.panelLocalImage.ResumeLayout(false);
			this.panelDisplayVideo.ResumeLayout(false);
			this.panelDisplayVideo.PerformLayout();
			this.panelAVSettings.ResumeLayout(false);
			this.panelAVSettings.PerformLayout();
			this.panelScanChannels.ResumeLayout(false);
			this.panelScanChannels.PerformLayout();
			this.panelConnections.ResumeLayout(false);
			this.panelConnections.PerformLayout();
			this.panelRemoteControlSettings.ResumeLayout(false);
			this.panelRemoteControlSettings.PerformLayout();
			this.panelIRConfiguration.ResumeLayout(false);
			this.panelIRConfiguration.PerformLayout();
			this.panelDeviceDetails.ResumeLayout(false);
			this.panelDeviceDetails.PerformLayout();
			this.panelCustomIRCode.ResumeLayout(false);
			this.panelCustomIRCode.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
