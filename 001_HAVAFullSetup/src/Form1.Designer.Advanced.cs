/*
 * Designer part of Form1 for the advanced mode: the information tabs (general, status, Wi-Fi,
 * LAN, audio/video, remote, date and time, USB), the network setup tabs (Wi-Fi, IP settings,
 * access point), the settings tab (administrator password), the firmware and software update tabs
 * and the video tabs (input, TV tuner, IR blaster, channel tuning, IR learning). Each container
 * fills the same rectangle of the form; InitializeControls hides them and the Show methods of the
 * advanced mode show one at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HAVAFullSetup
{
	public partial class Form1
	{
		#region Advanced mode controls

		/// <summary>
		/// Host for the information tab control. It is the first of five containers that
		/// InitializeAdvancedComponent places at the point (150, 124) with the size 600 x 344, so
		/// any one of them can be shown in that spot without moving the others.
		/// </summary>
		private System.Windows.Forms.Panel panelAdvancedInfo;
		/// <summary>
		/// Holds the eight information pages. The AddRange call below sets the page order to
		/// General, LAN, Wi-Fi, Status, Audio/Video, Remote, USB, Date/Time. That order is not the
		/// order of the pages' TabIndex values, so code that reads SelectedIndex must count by
		/// collection position.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlInfo;
		private System.Windows.Forms.TabPage tabPageGeneral;
		/// <summary>
		/// Like the other information lists, this one gets two detail columns, Item and Value, and
		/// no rows in this method. It is the only information list with a KeyDown handler wired
		/// here.
		/// </summary>
		private System.Windows.Forms.ListView listViewGeneral;
		private System.Windows.Forms.TabPage tabPageStatus;
		private System.Windows.Forms.ListView listViewStatus;
		private System.Windows.Forms.TabPage tabPageNetwork;
		private System.Windows.Forms.ListView listViewNetwork;
		private System.Windows.Forms.TabPage tabPageLAN;
		private System.Windows.Forms.ListView listViewLan;
		private System.Windows.Forms.TabPage tabPageAudioVideo;
		private System.Windows.Forms.ListView listViewAudioVideo;
		private System.Windows.Forms.TabPage tabPageRemoteInfo;
		private System.Windows.Forms.ListView listViewAdvancedRemote;
		private System.Windows.Forms.TabPage tabPageDateTimeInfo;
		/// <summary>
		/// Starts with empty text. No value is written into it, or into labelLastSyncTime, anywhere
		/// in this method.
		/// </summary>
		private System.Windows.Forms.Label labelCurrentTime;
		private System.Windows.Forms.Label labelLastSyncTime;
		private System.Windows.Forms.Label labelAdvCapTimeZone;
		/// <summary>
		/// Built as a drop-down list, so the user can only pick entries that are in Items at run
		/// time. No entries are added here.
		/// </summary>
		private System.Windows.Forms.ComboBox comboTimeZones;
		private System.Windows.Forms.GroupBox groupBoxAdvClockSource;
		private System.Windows.Forms.RadioButton radioFromTimeServer;
		/// <summary>
		/// Also a drop-down list that can't be typed into. The page offers textUserTimeServer and
		/// buttonAddTimeServer as the way to enter a server name that is not already in its Items.
		/// </summary>
		private System.Windows.Forms.ComboBox comboTimeServers;
		private System.Windows.Forms.RadioButton radioFromPCTime;
		private System.Windows.Forms.RadioButton radioSetTimeTo;
		/// <summary>
		/// Shows its value in the custom format set below. It sits beside radioSetTimeTo inside the
		/// clock-source group box.
		/// </summary>
		private System.Windows.Forms.DateTimePicker datetimeCustom;
		private System.Windows.Forms.Button buttonUpdateDateTime;
		private System.Windows.Forms.Label labelAdvCapTimeServer;
		/// <summary>
		/// Its TextChanged event is the only event wired on this page that reacts to typing in the
		/// new-server field.
		/// </summary>
		private System.Windows.Forms.TextBox textUserTimeServer;
		/// <summary>
		/// Created disabled. This method never enables it, so it stays greyed out until run-time
		/// code sets Enabled.
		/// </summary>
		private System.Windows.Forms.Button buttonAddTimeServer;
		private System.Windows.Forms.TabPage tabPageUSBInfo;
		/// <summary>
		/// Typed as HAVAFullSetup.EmbeddedControlListView. The designer configures it through the
		/// same Columns, View, GridLines and selection members that it uses on the ListView fields
		/// above.
		/// </summary>
		private HAVAFullSetup.EmbeddedControlListView listViewAdvancedUSB;
		/// <summary>
		/// Gets a size, a text and a Click handler here, but no Location, and it is added to none
		/// of the containers built in InitializeAdvancedComponent.
		/// </summary>
		private System.Windows.Forms.Button buttonTestUPnP;
		/// <summary>
		/// Like buttonTestUPnP, it is added to no container in this method and gets no Location. It
		/// also starts hidden.
		/// </summary>
		private System.Windows.Forms.LinkLabel linkLabelUPnPProblem;
		/// <summary>
		/// Second container in the shared 600 x 344 rectangle. It holds the network setup tab
		/// control.
		/// </summary>
		private System.Windows.Forms.Panel panelAdvancedSetup;
		/// <summary>
		/// Holds the network setup pages in this order: Wi-Fi at index 0, IP settings at index 1
		/// and Access point at index 2. These positions match the TabIndex values given to the
		/// pages.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlAdvancedVideo;
		private System.Windows.Forms.TabPage tabPageWiFi;
		private System.Windows.Forms.GroupBox groupBoxAdvWiFiMode;
		/// <summary>
		/// Checked at design time. Because it shares the groupBoxAdvWiFiMode parent with
		/// radioButtonAdvancedHAVAAsAccesspoint, checking one of the two clears the other.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonAdvancedConnecttoexistingaccesspoint;
		private System.Windows.Forms.RadioButton radioButtonAdvancedHAVAAsAccesspoint;
		private System.Windows.Forms.GroupBox groupBoxAdvWiFiNetwork;
		private System.Windows.Forms.RadioButton radiobtnAdvancedAvailableNetworks;
		/// <summary>
		/// A drop-down list whose entries come from run-time code. Beside it,
		/// radioButtonAdvancedNotListed pairs with textBoxHAVAAccessP for a name that is not in the
		/// list.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxAdvancedVideoSSIDList;
		private System.Windows.Forms.RadioButton radioButtonAdvancedNotListed;
		/// <summary>
		/// The free-text network name box. Its MaxLength of 32 limits typing only; WinForms does
		/// not apply MaxLength to text that code assigns to Text.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxHAVAAccessP;
		private System.Windows.Forms.GroupBox groupBoxAdvWiFiSecurity;
		private System.Windows.Forms.RadioButton radioButtonAdvancedVideoNone;
		private System.Windows.Forms.RadioButton radioButtonAdvancedVideoWEP;
		private System.Windows.Forms.RadioButton radioButtonAdvancedWPA;
		private System.Windows.Forms.Label labelAdvCapKey;
		/// <summary>
		/// Masked with '*'. Reading Text still returns the characters as typed.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxAdvancedVideoKey;
		private System.Windows.Forms.Label labelAdvCapConfirmKey;
		/// <summary>
		/// Also masked. Comparing it with textBoxAdvancedVideoKey is left to the TextChanged
		/// handlers wired below or to other code.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxAdvancedVideoConfirmKey;
		private System.Windows.Forms.Label labelAdvCapBand;
		/// <summary>
		/// A drop-down list placed beside the "Band:" caption on the Wi-Fi page. It has a
		/// SelectedIndexChanged handler; comboBoxAdvancedChannel next to it gets none here.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxAdvancedBrand;
		private System.Windows.Forms.Label labelAdvCapChannel;
		private System.Windows.Forms.ComboBox comboBoxAdvancedChannel;
		private System.Windows.Forms.TabPage tabPageIPSettings;
		private System.Windows.Forms.GroupBox groupBoxAdvIPAddress;
		private System.Windows.Forms.RadioButton radioButtonAdvancedVideoIPAutomatically;
		private System.Windows.Forms.RadioButton radioButtonAdvancedVideoIPManual;
		private System.Windows.Forms.Label labelAdvCapIPAddress;
		/// <summary>
		/// Address fields come from MelnoroIPAddressControlLib.IPAddressControl. This method sets
		/// only their location, name, size and TabIndex.
		/// </summary>
		private MelnoroIPAddressControlLib.IPAddressControl ipAddressControlAdvancedVideoIPAddress;
		private System.Windows.Forms.Label labelAdvCapSubnetMask;
		private MelnoroIPAddressControlLib.IPAddressControl ipAddressControlAdvancedVideoSubnetMask;
		private System.Windows.Forms.Label labelAdvCapGateway;
		private MelnoroIPAddressControlLib.IPAddressControl ipAddressControlAdvancedVideoGateway;
		private System.Windows.Forms.GroupBox groupBoxAdvDNS;
		private System.Windows.Forms.RadioButton radioButtonAdvancedVideoDNSAutomatically;
		private System.Windows.Forms.RadioButton radioButtonAdvancedVideoDNSManual;
		private System.Windows.Forms.Label labelAdvCapPreferredDNS;
		/// <summary>
		/// Sits beside the "Preferred DNS:" caption at y 65 in groupBoxAdvDNS.
		/// </summary>
		private MelnoroIPAddressControlLib.IPAddressControl ipAddressControlAdvancedVideoDNSServer;
		private System.Windows.Forms.Label labelAdvCapAlternateDNS;
		/// <summary>
		/// Despite the field name, this control sits beside the "Alternate DNS:" caption at y 89.
		/// Code that reads the two DNS fields must go by position, not by the name.
		/// </summary>
		private MelnoroIPAddressControlLib.IPAddressControl ipAddressControlAdvancedVideoPrefferedDNSAddress;
		private System.Windows.Forms.TabPage tabPageAPSettings;
		private System.Windows.Forms.GroupBox groupBoxAdvDHCPServer;
		private System.Windows.Forms.RadioButton radioButtonAdvancedDHCPServerOn;
		private System.Windows.Forms.RadioButton radioButtonAdvancedDHCPServerOff;
		private System.Windows.Forms.Label labelAdvCapStartIP;
		/// <summary>
		/// First address of the access-point DHCP range. It pairs with textBoxAPNoofports below it.
		/// </summary>
		private MelnoroIPAddressControlLib.IPAddressControl ipAddressControlAPStartIp;
		private System.Windows.Forms.Label labelAdvCapNoOfPorts;
		/// <summary>
		/// MaxLength 3 limits typed input to three characters, for example "254". No digit filter
		/// is set here, so letters can still be typed.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxAPNoofports;
		/// <summary>
		/// Third container in the shared rectangle. As built here, it holds a settings tab control
		/// with a single Password page.
		/// </summary>
		private System.Windows.Forms.Panel panelSettings;
		private System.Windows.Forms.TabControl tabControlSettings;
		private System.Windows.Forms.TabPage tabPageAdvPassword;
		private System.Windows.Forms.Label labelAdvCapAdminPassword;
		/// <summary>
		/// Masked with '*'. The confirmation is typed into textBoxAdvCnfrmAdminPassword; no handler
		/// on either box is wired here.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxAdvAdminPassword;
		private System.Windows.Forms.Label labelAdvCapConfirmPassword;
		private System.Windows.Forms.TextBox textBoxAdvCnfrmAdminPassword;
		/// <summary>
		/// Unlike the other four containers, this tab control is placed on the form directly, with
		/// no panel around it. It is given the same location and size as the panels.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlAdvancedFirmwareUpdate;
		private System.Windows.Forms.TabPage tabPageFirmwareLocalFile;
		private System.Windows.Forms.Label labelAdvancedFirmwareCurrentVersion;
		/// <summary>
		/// Caption "Firmware image file:" above the sunken box labelFirmwarimage.
		/// </summary>
		private System.Windows.Forms.Label label60;
		/// <summary>
		/// Starts empty with a sunken 3D border, next to the Browse button. This method puts no
		/// text into it.
		/// </summary>
		private System.Windows.Forms.Label labelFirmwarimage;
		private System.Windows.Forms.Button buttonSelectFirmwareImage;
		private System.Windows.Forms.Button buttonAdvancedFirmwareUpdate;
		private System.Windows.Forms.Button buttonAdvancedUpdateTabUpdate;
		/// <summary>
		/// Range 0 to 255; Minimum keeps its default of 0. A value outside that range set by code
		/// makes the ProgressBar throw.
		/// </summary>
		private System.Windows.Forms.ProgressBar progressBarAdvancedFirmwareUpdate;
		private System.Windows.Forms.Label labelAdvancedFirmwareUpdateStatus;
		private System.Windows.Forms.TabPage tabPageFirmwareCheckUpdates;
		private System.Windows.Forms.Label labelAdvancedSoftwareUpdateCurrentVersion;
		private System.Windows.Forms.Button buttonAdvancedSoftwareVersionCheck;
		private System.Windows.Forms.LinkLabel linkLabelAdvancedSoftwareLink;
		private System.Windows.Forms.Label labelAdvancedSoftwareNewVersion;
		private System.Windows.Forms.Button buttonCheckFirmwareUpdates;
		private System.Windows.Forms.Button buttonAdvancedFirmwareUpdate2;
		private System.Windows.Forms.Label labelAdvancedFirmwareUpdateNewVersionAvailable;
		private System.Windows.Forms.LinkLabel linkLabelFirmwareUpdate;
		/// <summary>
		/// A component, not a control, so it is never added to a Controls collection. It only needs
		/// its filter and default extension set.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		/// <summary>
		/// Fifth container in the shared rectangle. It holds the flat video tab control with five
		/// pages.
		/// </summary>
		private System.Windows.Forms.Panel panelAdvancedVideo;
		private System.Windows.Forms.TabPage tabPageInput;
		private System.Windows.Forms.Label labelAdvCapInput;
		/// <summary>
		/// Has a CheckedChanged handler. It starts unchecked because Checked is never set here.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxMapTuner;
		private System.Windows.Forms.Label labelAdvCapBrightness;
		/// <summary>
		/// Its text starts as "0", matching the brightness trackbar's initial Value of 0. Later
		/// updates come from the Scroll handler or other code.
		/// </summary>
		private System.Windows.Forms.Label labelAdvBrightnessValue;
		private System.Windows.Forms.Label labelAdvCapContrast;
		private System.Windows.Forms.Label labelAdvContrastValue;
		private System.Windows.Forms.Label labelAdvCapSaturation;
		private System.Windows.Forms.Label labelAdvSaturationValue;
		private System.Windows.Forms.Label labelAdvCapHue;
		private System.Windows.Forms.Label labelAdvHueValue;
		private System.Windows.Forms.Label labelAdvCapVolume;
		private System.Windows.Forms.TabPage tabPageTVTuner;
		private System.Windows.Forms.GroupBox groupBoxAdvTunerSignal;
		private System.Windows.Forms.RadioButton radioButtonAdvancedVideoAntenna;
		private System.Windows.Forms.RadioButton radioButtonAdvancedVideoCable;
		private System.Windows.Forms.RadioButton radioButtonExternalDevice;
		/// <summary>
		/// Left in the default DropDown style, so besides picking "3" or "4" the user can type any
		/// text into it.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxAdvancedVideoFixedToChannel;
		private System.Windows.Forms.Label labelAdvCapCountry;
		private System.Windows.Forms.ComboBox comboBoxAdvancedVideoCountry;
		private System.Windows.Forms.Label labelAdvCapTVFormat;
		private System.Windows.Forms.ComboBox comboBoxAdvancedVideoTVFormat;
		private System.Windows.Forms.Label labelAdvCapTunerChannel;
		private System.Windows.Forms.ComboBox comboBoxAdvChannelList;
		private System.Windows.Forms.Button buttonAdvancedVideoTabScan;
		private System.Windows.Forms.ProgressBar progressBarAdvancedVideoScanChannels;
		private System.Windows.Forms.TabPage tabPageAdvancedVideoIRBlaster;
		private System.Windows.Forms.Label labelAdvCapDeviceType;
		private System.Windows.Forms.Label labelAdvCapBrand;
		private System.Windows.Forms.Label labelAdvCapCommand;
		private System.Windows.Forms.Label labelAdvCapCommandDuration;
		private System.Windows.Forms.Label labelAdvCapUserCode;
		/// <summary>
		/// No MaxLength or input filter is set. Whatever is typed reaches
		/// buttonADvancedIRUserCodeUpdate_Click unchanged.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxIRAdvancedUserCode;
		private System.Windows.Forms.Button buttonADvancedIRUserCodeUpdate;
		private System.Windows.Forms.Label labelAdvCapChannelDigits;
		private System.Windows.Forms.Label labelAdvCapKeySpeed;
		private System.Windows.Forms.Label labelAdvCapTuneChannel;
		private System.Windows.Forms.TabPage tabPageIRLearning;
		private System.Windows.Forms.Label labelAdvCapLearnCategory;
		private System.Windows.Forms.Label labelAdvCapCommands;
		private System.Windows.Forms.Label labelAdvCapLearned;
		private System.Windows.Forms.Button buttonLearnApply;
		private System.Windows.Forms.Button buttonLearnImport;
		private System.Windows.Forms.CheckBox checkBoxLearnCommandDuration;
		private System.Windows.Forms.Label labelLearnCommandDuration;
		/// <summary>
		/// Declared as a Label, not a TrackBar. It is placed on exactly the rectangle of
		/// trackBarLearnCommandDuration and, coming earlier in the page's AddRange list, lies above
		/// it in z-order.
		/// </summary>
		private System.Windows.Forms.Label tcctrackbarLearnCommandDuration;
		private System.Windows.Forms.Label labelLearnCommandDurationValue;
		/// <summary>
		/// A Label with text "?" placed on the same 24 x 24 square as
		/// buttonLearnCommandDurationHelp. It comes earlier in the AddRange list, so it lies above
		/// that button.
		/// </summary>
		private System.Windows.Forms.Label tccbuttonLearnCommandDurationHelp;

		#endregion

		#region Advanced mode designer code

		/// <summary>
		/// Creates the advanced-mode pages: the information, network setup, settings, update and
		/// video containers with every control on them, and adds the containers to the form.
		/// InitializeComponent calls it after the form-level controls exist.
		/// </summary>
		private void InitializeAdvancedComponent()
		{
			// All controls for the five containers are created in this block before any property
			// is set. This lets the AddRange calls further down put a control into its parent no
			// matter which section configures it first.
			this.panelAdvancedInfo = new System.Windows.Forms.Panel();
			this.tabControlInfo = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.listViewGeneral = new System.Windows.Forms.ListView();
			this.tabPageStatus = new System.Windows.Forms.TabPage();
			this.listViewStatus = new System.Windows.Forms.ListView();
			this.tabPageNetwork = new System.Windows.Forms.TabPage();
			this.listViewNetwork = new System.Windows.Forms.ListView();
			this.tabPageLAN = new System.Windows.Forms.TabPage();
			this.listViewLan = new System.Windows.Forms.ListView();
			this.tabPageAudioVideo = new System.Windows.Forms.TabPage();
			this.listViewAudioVideo = new System.Windows.Forms.ListView();
			this.tabPageRemoteInfo = new System.Windows.Forms.TabPage();
			this.listViewAdvancedRemote = new System.Windows.Forms.ListView();
			this.tabPageDateTimeInfo = new System.Windows.Forms.TabPage();
			this.labelCurrentTime = new System.Windows.Forms.Label();
			this.labelLastSyncTime = new System.Windows.Forms.Label();
			this.labelAdvCapTimeZone = new System.Windows.Forms.Label();
			this.comboTimeZones = new System.Windows.Forms.ComboBox();
			this.groupBoxAdvClockSource = new System.Windows.Forms.GroupBox();
			this.radioFromTimeServer = new System.Windows.Forms.RadioButton();
			this.comboTimeServers = new System.Windows.Forms.ComboBox();
			this.radioFromPCTime = new System.Windows.Forms.RadioButton();
			this.radioSetTimeTo = new System.Windows.Forms.RadioButton();
			this.datetimeCustom = new System.Windows.Forms.DateTimePicker();
			this.buttonUpdateDateTime = new System.Windows.Forms.Button();
			this.labelAdvCapTimeServer = new System.Windows.Forms.Label();
			this.textUserTimeServer = new System.Windows.Forms.TextBox();
			this.buttonAddTimeServer = new System.Windows.Forms.Button();
			this.tabPageUSBInfo = new System.Windows.Forms.TabPage();
			// The USB list is built from HAVAFullSetup.EmbeddedControlListView instead of
			// System.Windows.Forms.ListView.
			this.listViewAdvancedUSB = new HAVAFullSetup.EmbeddedControlListView();
			this.buttonTestUPnP = new System.Windows.Forms.Button();
			this.linkLabelUPnPProblem = new System.Windows.Forms.LinkLabel();
			this.panelAdvancedSetup = new System.Windows.Forms.Panel();
			this.tabControlAdvancedVideo = new System.Windows.Forms.TabControl();
			this.tabPageWiFi = new System.Windows.Forms.TabPage();
			this.groupBoxAdvWiFiMode = new System.Windows.Forms.GroupBox();
			this.radioButtonAdvancedConnecttoexistingaccesspoint = new System.Windows.Forms.RadioButton();
			this.radioButtonAdvancedHAVAAsAccesspoint = new System.Windows.Forms.RadioButton();
			this.groupBoxAdvWiFiNetwork = new System.Windows.Forms.GroupBox();
			this.radiobtnAdvancedAvailableNetworks = new System.Windows.Forms.RadioButton();
			this.comboBoxAdvancedVideoSSIDList = new System.Windows.Forms.ComboBox();
			this.radioButtonAdvancedNotListed = new System.Windows.Forms.RadioButton();
			this.textBoxHAVAAccessP = new System.Windows.Forms.TextBox();
			this.groupBoxAdvWiFiSecurity = new System.Windows.Forms.GroupBox();
			this.radioButtonAdvancedVideoNone = new System.Windows.Forms.RadioButton();
			this.radioButtonAdvancedVideoWEP = new System.Windows.Forms.RadioButton();
			this.radioButtonAdvancedWPA = new System.Windows.Forms.RadioButton();
			this.labelAdvCapKey = new System.Windows.Forms.Label();
			this.textBoxAdvancedVideoKey = new System.Windows.Forms.TextBox();
			this.labelAdvCapConfirmKey = new System.Windows.Forms.Label();
			this.textBoxAdvancedVideoConfirmKey = new System.Windows.Forms.TextBox();
			this.labelAdvCapBand = new System.Windows.Forms.Label();
			this.comboBoxAdvancedBrand = new System.Windows.Forms.ComboBox();
			this.labelAdvCapChannel = new System.Windows.Forms.Label();
			this.comboBoxAdvancedChannel = new System.Windows.Forms.ComboBox();
			this.tabPageIPSettings = new System.Windows.Forms.TabPage();
			this.groupBoxAdvIPAddress = new System.Windows.Forms.GroupBox();
			this.radioButtonAdvancedVideoIPAutomatically = new System.Windows.Forms.RadioButton();
			this.radioButtonAdvancedVideoIPManual = new System.Windows.Forms.RadioButton();
			this.labelAdvCapIPAddress = new System.Windows.Forms.Label();
			// The four address fields of the IP settings page and the two DNS fields below them
			// all come from the external IPAddressControl library.
			this.ipAddressControlAdvancedVideoIPAddress = new MelnoroIPAddressControlLib.IPAddressControl();
			this.labelAdvCapSubnetMask = new System.Windows.Forms.Label();
			this.ipAddressControlAdvancedVideoSubnetMask = new MelnoroIPAddressControlLib.IPAddressControl();
			this.labelAdvCapGateway = new System.Windows.Forms.Label();
			this.ipAddressControlAdvancedVideoGateway = new MelnoroIPAddressControlLib.IPAddressControl();
			this.groupBoxAdvDNS = new System.Windows.Forms.GroupBox();
			this.radioButtonAdvancedVideoDNSAutomatically = new System.Windows.Forms.RadioButton();
			this.radioButtonAdvancedVideoDNSManual = new System.Windows.Forms.RadioButton();
			this.labelAdvCapPreferredDNS = new System.Windows.Forms.Label();
			this.ipAddressControlAdvancedVideoDNSServer = new MelnoroIPAddressControlLib.IPAddressControl();
			this.labelAdvCapAlternateDNS = new System.Windows.Forms.Label();
			this.ipAddressControlAdvancedVideoPrefferedDNSAddress = new MelnoroIPAddressControlLib.IPAddressControl();
			this.tabPageAPSettings = new System.Windows.Forms.TabPage();
			this.groupBoxAdvDHCPServer = new System.Windows.Forms.GroupBox();
			this.radioButtonAdvancedDHCPServerOn = new System.Windows.Forms.RadioButton();
			this.radioButtonAdvancedDHCPServerOff = new System.Windows.Forms.RadioButton();
			this.labelAdvCapStartIP = new System.Windows.Forms.Label();
			this.ipAddressControlAPStartIp = new MelnoroIPAddressControlLib.IPAddressControl();
			this.labelAdvCapNoOfPorts = new System.Windows.Forms.Label();
			this.textBoxAPNoofports = new System.Windows.Forms.TextBox();
			this.panelSettings = new System.Windows.Forms.Panel();
			this.tabControlSettings = new System.Windows.Forms.TabControl();
			this.tabPageAdvPassword = new System.Windows.Forms.TabPage();
			this.labelAdvCapAdminPassword = new System.Windows.Forms.Label();
			this.textBoxAdvAdminPassword = new System.Windows.Forms.TextBox();
			this.labelAdvCapConfirmPassword = new System.Windows.Forms.Label();
			this.textBoxAdvCnfrmAdminPassword = new System.Windows.Forms.TextBox();
			this.tabControlAdvancedFirmwareUpdate = new System.Windows.Forms.TabControl();
			this.tabPageFirmwareLocalFile = new System.Windows.Forms.TabPage();
			this.labelAdvancedFirmwareCurrentVersion = new System.Windows.Forms.Label();
			this.label60 = new System.Windows.Forms.Label();
			this.labelFirmwarimage = new System.Windows.Forms.Label();
			this.buttonSelectFirmwareImage = new System.Windows.Forms.Button();
			this.buttonAdvancedFirmwareUpdate = new System.Windows.Forms.Button();
			this.buttonAdvancedUpdateTabUpdate = new System.Windows.Forms.Button();
			this.progressBarAdvancedFirmwareUpdate = new System.Windows.Forms.ProgressBar();
			this.labelAdvancedFirmwareUpdateStatus = new System.Windows.Forms.Label();
			this.tabPageFirmwareCheckUpdates = new System.Windows.Forms.TabPage();
			this.labelAdvancedSoftwareUpdateCurrentVersion = new System.Windows.Forms.Label();
			this.buttonAdvancedSoftwareVersionCheck = new System.Windows.Forms.Button();
			this.linkLabelAdvancedSoftwareLink = new System.Windows.Forms.LinkLabel();
			this.labelAdvancedSoftwareNewVersion = new System.Windows.Forms.Label();
			this.buttonCheckFirmwareUpdates = new System.Windows.Forms.Button();
			this.buttonAdvancedFirmwareUpdate2 = new System.Windows.Forms.Button();
			this.labelAdvancedFirmwareUpdateNewVersionAvailable = new System.Windows.Forms.Label();
			this.linkLabelFirmwareUpdate = new System.Windows.Forms.LinkLabel();
			// Created together with the controls but configured further down. It is never added to
			// the form's Controls.
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.panelAdvancedVideo = new System.Windows.Forms.Panel();
			// The video tab control is a FlatTabControl.FlatTabControl; the other tab controls in
			// this method are plain TabControl instances.
			this.tabControlAdvancedVideoSettings = new FlatTabControl.FlatTabControl();
			this.tabPageInput = new System.Windows.Forms.TabPage();
			this.labelAdvCapInput = new System.Windows.Forms.Label();
			this.comboBoxVideoInputType = new System.Windows.Forms.ComboBox();
			this.checkBoxMapTuner = new System.Windows.Forms.CheckBox();
			this.labelAdvCapBrightness = new System.Windows.Forms.Label();
			this.trackBarAdvancedVideoBrightness = new System.Windows.Forms.TrackBar();
			this.labelAdvBrightnessValue = new System.Windows.Forms.Label();
			this.labelAdvCapContrast = new System.Windows.Forms.Label();
			this.trackBarAdvancedVideoContrast = new System.Windows.Forms.TrackBar();
			this.labelAdvContrastValue = new System.Windows.Forms.Label();
			this.labelAdvCapSaturation = new System.Windows.Forms.Label();
			this.trackBarAdvancedVideoSaturation = new System.Windows.Forms.TrackBar();
			this.labelAdvSaturationValue = new System.Windows.Forms.Label();
			this.labelAdvCapHue = new System.Windows.Forms.Label();
			this.trackBarAdvancedVideoHue = new System.Windows.Forms.TrackBar();
			this.labelAdvHueValue = new System.Windows.Forms.Label();
			this.labelAdvCapVolume = new System.Windows.Forms.Label();
			this.trackBarVolume = new System.Windows.Forms.TrackBar();
			this.buttonAdvancedDefault = new System.Windows.Forms.Button();
			this.tabPageTVTuner = new System.Windows.Forms.TabPage();
			this.groupBoxAdvTunerSignal = new System.Windows.Forms.GroupBox();
			this.radioButtonAdvancedVideoAntenna = new System.Windows.Forms.RadioButton();
			this.radioButtonAdvancedVideoCable = new System.Windows.Forms.RadioButton();
			this.radioButtonExternalDevice = new System.Windows.Forms.RadioButton();
			this.comboBoxAdvancedVideoFixedToChannel = new System.Windows.Forms.ComboBox();
			this.labelAdvCapCountry = new System.Windows.Forms.Label();
			this.comboBoxAdvancedVideoCountry = new System.Windows.Forms.ComboBox();
			this.labelAdvCapTVFormat = new System.Windows.Forms.Label();
			this.comboBoxAdvancedVideoTVFormat = new System.Windows.Forms.ComboBox();
			this.labelAdvCapTunerChannel = new System.Windows.Forms.Label();
			this.comboBoxAdvChannelList = new System.Windows.Forms.ComboBox();
			this.buttonAdvancedVideoTabScan = new System.Windows.Forms.Button();
			this.progressBarAdvancedVideoScanChannels = new System.Windows.Forms.ProgressBar();
			this.tabPageAdvancedVideoIRBlaster = new System.Windows.Forms.TabPage();
			this.labelAdvCapDeviceType = new System.Windows.Forms.Label();
			this.comboBoxAdvancedVideoDeviceList = new System.Windows.Forms.ComboBox();
			this.labelAdvCapBrand = new System.Windows.Forms.Label();
			this.comboBoxAdvancedVideoBrand = new System.Windows.Forms.ComboBox();
			this.radioButtonAdvSelectbyModel = new System.Windows.Forms.RadioButton();
			this.comboBoxAdvancedVideoModel = new System.Windows.Forms.ComboBox();
			this.radioButtonAdvSelectbyCode = new System.Windows.Forms.RadioButton();
			this.comboBoxAdvancedVideoIRCode = new System.Windows.Forms.ComboBox();
			this.buttonAdvancedVideoTestNextCode = new System.Windows.Forms.Button();
			this.labelAdvCapCommand = new System.Windows.Forms.Label();
			this.comboBoxAdvancedVideoButtons = new System.Windows.Forms.ComboBox();
			this.buttonAdvancedVideoTest = new System.Windows.Forms.Button();
			this.checkBoxAdvShowAllCommands = new System.Windows.Forms.CheckBox();
			this.labelAdvCapCommandDuration = new System.Windows.Forms.Label();
			this.trackBarCommandDuration = new System.Windows.Forms.TrackBar();
			this.labelCommandDurationValue = new System.Windows.Forms.Label();
			this.buttonCommandDurationHelp = new System.Windows.Forms.Button();
			this.labelAdvCapUserCode = new System.Windows.Forms.Label();
			this.textBoxIRAdvancedUserCode = new System.Windows.Forms.TextBox();
			this.buttonADvancedIRUserCodeUpdate = new System.Windows.Forms.Button();
			this.tabPageIRChannelTunning = new System.Windows.Forms.TabPage();
			this.labelAdvCapChannelDigits = new System.Windows.Forms.Label();
			this.comboBoxAdvancedIPChannelPadding = new System.Windows.Forms.ComboBox();
			this.checkBoxAdvancedIREnterFollows = new System.Windows.Forms.CheckBox();
			this.labelAdvCapKeySpeed = new System.Windows.Forms.Label();
			this.trackBarsScanningSpeed = new System.Windows.Forms.TrackBar();
			this.labelAdvCapTuneChannel = new System.Windows.Forms.Label();
			this.numericUpDownChannel = new System.Windows.Forms.NumericUpDown();
			this.buttonAdvancedIRTunning = new System.Windows.Forms.Button();
			this.tabPageIRLearning = new System.Windows.Forms.TabPage();
			this.labelAdvCapLearnCategory = new System.Windows.Forms.Label();
			this.comboBoxLearningDeviceCategory = new System.Windows.Forms.ComboBox();
			this.labelAdvCapCommands = new System.Windows.Forms.Label();
			this.listBoxCommands = new System.Windows.Forms.ListBox();
			this.labelAdvCapLearned = new System.Windows.Forms.Label();
			this.listBoxLearnedCommands = new System.Windows.Forms.ListBox();
			this.buttonLearn = new System.Windows.Forms.Button();
			this.buttonLearnTest = new System.Windows.Forms.Button();
			this.buttonClear = new System.Windows.Forms.Button();
			this.buttonClearAll = new System.Windows.Forms.Button();
			this.buttonLearnApply = new System.Windows.Forms.Button();
			this.buttonLearnImport = new System.Windows.Forms.Button();
			this.buttonLearnExport = new System.Windows.Forms.Button();
			this.checkBoxLearnCommandDuration = new System.Windows.Forms.CheckBox();
			this.labelLearnCommandDuration = new System.Windows.Forms.Label();
			this.tcctrackbarLearnCommandDuration = new System.Windows.Forms.Label();
			this.trackBarLearnCommandDuration = new System.Windows.Forms.TrackBar();
			this.labelLearnCommandDurationValue = new System.Windows.Forms.Label();
			this.tccbuttonLearnCommandDurationHelp = new System.Windows.Forms.Label();
			this.buttonLearnCommandDurationHelp = new System.Windows.Forms.Button();
			// Layout is suspended on every container before any Location, Size or Dock is set.
			// Without this, each change would trigger a layout pass; the matching ResumeLayout
			// calls are at the end of the method.
			this.panelAdvancedInfo.SuspendLayout();
			this.tabControlInfo.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabPageStatus.SuspendLayout();
			this.tabPageNetwork.SuspendLayout();
			this.tabPageLAN.SuspendLayout();
			this.tabPageAudioVideo.SuspendLayout();
			this.tabPageRemoteInfo.SuspendLayout();
			this.tabPageDateTimeInfo.SuspendLayout();
			this.groupBoxAdvClockSource.SuspendLayout();
			this.tabPageUSBInfo.SuspendLayout();
			this.panelAdvancedSetup.SuspendLayout();
			this.tabControlAdvancedVideo.SuspendLayout();
			this.tabPageWiFi.SuspendLayout();
			this.groupBoxAdvWiFiMode.SuspendLayout();
			this.groupBoxAdvWiFiNetwork.SuspendLayout();
			this.groupBoxAdvWiFiSecurity.SuspendLayout();
			this.tabPageIPSettings.SuspendLayout();
			this.groupBoxAdvIPAddress.SuspendLayout();
			this.groupBoxAdvDNS.SuspendLayout();
			this.tabPageAPSettings.SuspendLayout();
			this.groupBoxAdvDHCPServer.SuspendLayout();
			this.panelSettings.SuspendLayout();
			this.tabControlSettings.SuspendLayout();
			this.tabPageAdvPassword.SuspendLayout();
			this.tabControlAdvancedFirmwareUpdate.SuspendLayout();
			this.tabPageFirmwareLocalFile.SuspendLayout();
			this.tabPageFirmwareCheckUpdates.SuspendLayout();
			this.panelAdvancedVideo.SuspendLayout();
			this.tabControlAdvancedVideoSettings.SuspendLayout();
			this.tabPageInput.SuspendLayout();
			this.tabPageTVTuner.SuspendLayout();
			this.groupBoxAdvTunerSignal.SuspendLayout();
			this.tabPageAdvancedVideoIRBlaster.SuspendLayout();
			this.tabPageIRChannelTunning.SuspendLayout();
			// After the last page is suspended, the nine controls that implement
			// ISupportInitialize get BeginInit. They then accept Minimum, Maximum and Value in any
			// order until EndInit is called near the end of the method.
			this.tabPageIRLearning.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAdvancedVideoBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAdvancedVideoContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAdvancedVideoSaturation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAdvancedVideoHue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCommandDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarsScanningSpeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownChannel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLearnCommandDuration)).BeginInit();
			// The form itself is suspended last, so the five Controls.Add calls on the form near
			// the end trigger no layout until ResumeLayout at the bottom.
			this.SuspendLayout();
			// 
			// panelAdvancedInfo
			// 
			this.panelAdvancedInfo.Controls.Add(this.tabControlInfo);
			// (150, 124) with size 600 x 344 is the rectangle shared by all five advanced-mode
			// containers. Changing it here without changing the other four would let one container
			// show at a different place.
			this.panelAdvancedInfo.Location = new System.Drawing.Point(150, 124);
			this.panelAdvancedInfo.Name = "panelAdvancedInfo";
			this.panelAdvancedInfo.Size = new System.Drawing.Size(600, 344);
			// TabIndex 100 to 104 on the five containers orders them among themselves in the
			// form's tab order. The order of the AddRange calls plays no part in that.
			this.panelAdvancedInfo.TabIndex = 100;
			// Created hidden, like the other four containers. Showing one is left to run-time
			// code.
			this.panelAdvancedInfo.Visible = false;
			// 
			// tabControlInfo
			// 
			this.tabControlInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.tabPageGeneral,
				this.tabPageLAN,
				this.tabPageNetwork,
				this.tabPageStatus,
				this.tabPageAudioVideo,
				this.tabPageRemoteInfo,
				this.tabPageUSBInfo,
				this.tabPageDateTimeInfo});
			// Docked to fill the panel, so the tab control always takes the panel's full 600 x
			// 344.
			this.tabControlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlInfo.Name = "tabControlInfo";
			this.tabControlInfo.TabIndex = 0;
			// Fires when the user switches between the eight information pages. The index it sees
			// is the position in the AddRange list above; for example, the LAN page is index 1
			// even though its TabIndex is 3.
			this.tabControlInfo.SelectedIndexChanged += new System.EventHandler(this.tabControlInfo_SelectedIndexChanged);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.listViewGeneral);
			this.tabPageGeneral.Name = "tabPageGeneral";
			// Padding 3 insets the docked list view by 3 pixels on each side of the page.
			this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
			// On a TabPage, TabIndex does not set the tab's position in the strip; the order of
			// the TabControl's page collection does.
			this.tabPageGeneral.TabIndex = 0;
			this.tabPageGeneral.Text = "General";
			// Lets the page use the visual-style background of the tab control when visual styles
			// are on.
			this.tabPageGeneral.UseVisualStyleBackColor = true;
			// 
			// listViewGeneral
			// 
			this.listViewGeneral.Columns.Add("Item", 210, System.Windows.Forms.HorizontalAlignment.Left);
			// Column widths 210 and 350 add up to 560 pixels, which is narrower than the 600-pixel
			// panel, so the two columns fit without a horizontal scrollbar at these sizes.
			this.listViewGeneral.Columns.Add("Value", 350, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			// With the Details view set below, a click anywhere in a row selects the whole row
			// instead of only the Item cell.
			this.listViewGeneral.FullRowSelect = true;
			this.listViewGeneral.GridLines = true;
			// Non-clickable headers raise no ColumnClick event, so clicking a header cannot sort
			// this list.
			this.listViewGeneral.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			// Keeps the selected row highlighted even when the list loses focus.
			this.listViewGeneral.HideSelection = false;
			this.listViewGeneral.Name = "listViewGeneral";
			this.listViewGeneral.TabIndex = 0;
			// The Item and Value columns are only shown in the Details view; in the other views
			// the columns added above would not be visible.
			this.listViewGeneral.View = System.Windows.Forms.View.Details;
			// Only the General list reacts to key presses. The other information lists get no
			// KeyDown handler in this method.
			this.listViewGeneral.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewGeneral_KeyDown);
			// 
			// tabPageStatus
			// 
			this.tabPageStatus.Controls.Add(this.listViewStatus);
			this.tabPageStatus.Name = "tabPageStatus";
			this.tabPageStatus.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageStatus.TabIndex = 1;
			this.tabPageStatus.Text = "Status";
			this.tabPageStatus.UseVisualStyleBackColor = true;
			// 
			// listViewStatus
			// 
			this.listViewStatus.Columns.Add("Item", 210, System.Windows.Forms.HorizontalAlignment.Left);
			// The Status list repeats the General list's settings, except that it has no event
			// handler at all.
			this.listViewStatus.Columns.Add("Value", 350, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewStatus.FullRowSelect = true;
			this.listViewStatus.GridLines = true;
			this.listViewStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewStatus.HideSelection = false;
			this.listViewStatus.Name = "listViewStatus";
			this.listViewStatus.TabIndex = 0;
			this.listViewStatus.View = System.Windows.Forms.View.Details;
			// 
			// tabPageNetwork
			// 
			this.tabPageNetwork.Controls.Add(this.listViewNetwork);
			this.tabPageNetwork.Name = "tabPageNetwork";
			this.tabPageNetwork.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageNetwork.TabIndex = 2;
			// The information page named tabPageNetwork carries the tab text "Wi-Fi", the same
			// text as tabPageWiFi on the network setup tab control.
			this.tabPageNetwork.Text = "Wi-Fi";
			this.tabPageNetwork.UseVisualStyleBackColor = true;
			// 
			// listViewNetwork
			// 
			this.listViewNetwork.Columns.Add("Item", 210, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewNetwork.Columns.Add("Value", 350, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewNetwork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewNetwork.FullRowSelect = true;
			this.listViewNetwork.GridLines = true;
			this.listViewNetwork.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewNetwork.HideSelection = false;
			this.listViewNetwork.Name = "listViewNetwork";
			this.listViewNetwork.TabIndex = 0;
			this.listViewNetwork.View = System.Windows.Forms.View.Details;
			// 
			// tabPageLAN
			// 
			this.tabPageLAN.Controls.Add(this.listViewLan);
			this.tabPageLAN.Name = "tabPageLAN";
			this.tabPageLAN.Padding = new System.Windows.Forms.Padding(3);
			// The LAN page has TabIndex 3, but because it comes second in the AddRange list it is
			// shown as the second tab and is SelectedIndex 1.
			this.tabPageLAN.TabIndex = 3;
			this.tabPageLAN.Text = "LAN";
			this.tabPageLAN.UseVisualStyleBackColor = true;
			// 
			// listViewLan
			// 
			this.listViewLan.Columns.Add("Item", 210, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewLan.Columns.Add("Value", 350, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewLan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewLan.FullRowSelect = true;
			this.listViewLan.GridLines = true;
			this.listViewLan.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewLan.HideSelection = false;
			this.listViewLan.Name = "listViewLan";
			this.listViewLan.TabIndex = 0;
			this.listViewLan.View = System.Windows.Forms.View.Details;
			// 
			// tabPageAudioVideo
			// 
			this.tabPageAudioVideo.Controls.Add(this.listViewAudioVideo);
			this.tabPageAudioVideo.Name = "tabPageAudioVideo";
			this.tabPageAudioVideo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAudioVideo.TabIndex = 4;
			this.tabPageAudioVideo.Text = "Audio/Video";
			this.tabPageAudioVideo.UseVisualStyleBackColor = true;
			// 
			// listViewAudioVideo
			// 
			this.listViewAudioVideo.Columns.Add("Item", 210, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewAudioVideo.Columns.Add("Value", 350, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewAudioVideo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewAudioVideo.FullRowSelect = true;
			this.listViewAudioVideo.GridLines = true;
			this.listViewAudioVideo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewAudioVideo.HideSelection = false;
			this.listViewAudioVideo.Name = "listViewAudioVideo";
			this.listViewAudioVideo.TabIndex = 0;
			this.listViewAudioVideo.View = System.Windows.Forms.View.Details;
			// ListView raises SelectedIndexChanged both when an item is deselected and when one is
			// selected. Moving from one row to another therefore fires it twice, and on the first
			// call SelectedItems can be empty.
			this.listViewAudioVideo.SelectedIndexChanged += new System.EventHandler(this.listViewAudioVideo_SelectedIndexChanged);
			// 
			// tabPageRemoteInfo
			// 
			this.tabPageRemoteInfo.Controls.Add(this.listViewAdvancedRemote);
			this.tabPageRemoteInfo.Name = "tabPageRemoteInfo";
			this.tabPageRemoteInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageRemoteInfo.TabIndex = 5;
			this.tabPageRemoteInfo.Text = "Remote";
			this.tabPageRemoteInfo.UseVisualStyleBackColor = true;
			// 
			// listViewAdvancedRemote
			// 
			this.listViewAdvancedRemote.Columns.Add("Item", 210, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewAdvancedRemote.Columns.Add("Value", 350, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewAdvancedRemote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewAdvancedRemote.FullRowSelect = true;
			this.listViewAdvancedRemote.GridLines = true;
			this.listViewAdvancedRemote.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewAdvancedRemote.HideSelection = false;
			this.listViewAdvancedRemote.Name = "listViewAdvancedRemote";
			this.listViewAdvancedRemote.TabIndex = 0;
			// The Remote list is configured like the Status list, with no handlers.
			this.listViewAdvancedRemote.View = System.Windows.Forms.View.Details;
			// 
			// tabPageDateTimeInfo
			// 
			this.tabPageDateTimeInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelCurrentTime,
				this.labelLastSyncTime,
				this.labelAdvCapTimeZone,
				this.comboTimeZones,
				this.groupBoxAdvClockSource,
				this.labelAdvCapTimeServer,
				this.textUserTimeServer,
				this.buttonAddTimeServer});
			this.tabPageDateTimeInfo.Name = "tabPageDateTimeInfo";
			this.tabPageDateTimeInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDateTimeInfo.TabIndex = 6;
			this.tabPageDateTimeInfo.Text = "Date/Time";
			// The Date/Time page holds positioned controls instead of a docked list. Its TabIndex
			// is 6, but it is the last of the eight tabs, at position 7.
			this.tabPageDateTimeInfo.UseVisualStyleBackColor = true;
			// 
			// labelCurrentTime
			// 
			this.labelCurrentTime.Location = new System.Drawing.Point(8, 8);
			this.labelCurrentTime.Name = "labelCurrentTime";
			// 576 pixels wide, matching the width of the group box below, so the page's rows line
			// up on the right edge.
			this.labelCurrentTime.Size = new System.Drawing.Size(576, 20);
			this.labelCurrentTime.TabIndex = 0;
			this.labelCurrentTime.Text = "";
			// 
			// labelLastSyncTime
			// 
			this.labelLastSyncTime.Location = new System.Drawing.Point(8, 30);
			this.labelLastSyncTime.Name = "labelLastSyncTime";
			this.labelLastSyncTime.Size = new System.Drawing.Size(576, 32);
			this.labelLastSyncTime.TabIndex = 1;
			this.labelLastSyncTime.Text = "";
			// 
			// labelAdvCapTimeZone
			// 
			this.labelAdvCapTimeZone.Location = new System.Drawing.Point(8, 71);
			this.labelAdvCapTimeZone.Name = "labelAdvCapTimeZone";
			this.labelAdvCapTimeZone.Size = new System.Drawing.Size(100, 17);
			// Caption labels such as this one get no TabIndex. Labels never take focus, so the
			// default value does not matter.
			this.labelAdvCapTimeZone.Text = "Time zone:";
			// 
			// comboTimeZones
			// 
			this.comboTimeZones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTimeZones.Location = new System.Drawing.Point(110, 68);
			this.comboTimeZones.Name = "comboTimeZones";
			// The time zone list runs from x 110 to x 570, within the 576-pixel content width used
			// on this page.
			this.comboTimeZones.Size = new System.Drawing.Size(460, 21);
			this.comboTimeZones.TabIndex = 3;
			// SelectedIndexChanged also fires when code sets SelectedIndex or fills and then
			// selects an entry. The handler therefore runs during start-up population as well as
			// on user picks.
			this.comboTimeZones.SelectedIndexChanged += new System.EventHandler(this.comboTimeZones_SelectedIndexChanged);
			// 
			// groupBoxAdvClockSource
			// 
			this.groupBoxAdvClockSource.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.radioFromTimeServer,
				this.comboTimeServers,
				this.radioFromPCTime,
				this.radioSetTimeTo,
				this.datetimeCustom,
				this.buttonUpdateDateTime});
			// The group spans y 98 to 230. The new-time-server row at y 240 therefore sits below
			// it and is not part of the clock-source choice.
			this.groupBoxAdvClockSource.Location = new System.Drawing.Point(8, 98);
			this.groupBoxAdvClockSource.Name = "groupBoxAdvClockSource";
			this.groupBoxAdvClockSource.Size = new System.Drawing.Size(576, 132);
			this.groupBoxAdvClockSource.TabIndex = 4;
			this.groupBoxAdvClockSource.Text = "Set the box clock";
			// 
			// radioFromTimeServer
			// 
			this.radioFromTimeServer.Checked = true;
			this.radioFromTimeServer.Location = new System.Drawing.Point(10, 20);
			this.radioFromTimeServer.Name = "radioFromTimeServer";
			this.radioFromTimeServer.Size = new System.Drawing.Size(185, 20);
			this.radioFromTimeServer.TabIndex = 0;
			this.radioFromTimeServer.Text = "From a time server:";
			// 
			// comboTimeServers
			// 
			this.comboTimeServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTimeServers.Location = new System.Drawing.Point(200, 19);
			this.comboTimeServers.Name = "comboTimeServers";
			this.comboTimeServers.Size = new System.Drawing.Size(250, 21);
			this.comboTimeServers.TabIndex = 1;
			// The chosen server raises this event. The list itself is a drop-down list, so no free
			// text can reach it.
			this.comboTimeServers.SelectedIndexChanged += new System.EventHandler(this.comboTimeServers_SelectedIndexChanged);
			// 
			// radioFromPCTime
			// 
			this.radioFromPCTime.Location = new System.Drawing.Point(10, 46);
			this.radioFromPCTime.Name = "radioFromPCTime";
			this.radioFromPCTime.Size = new System.Drawing.Size(250, 20);
			this.radioFromPCTime.TabIndex = 2;
			this.radioFromPCTime.Text = "From this computer's clock";
			// 
			// radioSetTimeTo
			// 
			this.radioSetTimeTo.Location = new System.Drawing.Point(10, 72);
			this.radioSetTimeTo.Name = "radioSetTimeTo";
			this.radioSetTimeTo.Size = new System.Drawing.Size(185, 20);
			this.radioSetTimeTo.TabIndex = 3;
			this.radioSetTimeTo.Text = "Set to:";
			// 
			// datetimeCustom
			// 
			this.datetimeCustom.CustomFormat = "yyyy-MM-dd HH:mm";
			// The DateTimePicker applies CustomFormat only when Format is Custom; with any other
			// Format the pattern above would be ignored.
			this.datetimeCustom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.datetimeCustom.Location = new System.Drawing.Point(200, 71);
			this.datetimeCustom.Name = "datetimeCustom";
			this.datetimeCustom.Size = new System.Drawing.Size(250, 20);
			this.datetimeCustom.TabIndex = 4;
			// 
			// buttonUpdateDateTime
			// 
			this.buttonUpdateDateTime.Location = new System.Drawing.Point(10, 98);
			this.buttonUpdateDateTime.Name = "buttonUpdateDateTime";
			this.buttonUpdateDateTime.Size = new System.Drawing.Size(110, 25);
			this.buttonUpdateDateTime.TabIndex = 5;
			this.buttonUpdateDateTime.Text = "Set clock";
			// The Click handler is the single place on this page where a clock update is started.
			this.buttonUpdateDateTime.Click += new System.EventHandler(this.buttonUpdateDateTime_Click);
			// 
			// labelAdvCapTimeServer
			// 
			this.labelAdvCapTimeServer.Location = new System.Drawing.Point(8, 243);
			this.labelAdvCapTimeServer.Name = "labelAdvCapTimeServer";
			this.labelAdvCapTimeServer.Size = new System.Drawing.Size(110, 17);
			this.labelAdvCapTimeServer.Text = "New time server:";
			// 
			// textUserTimeServer
			// 
			this.textUserTimeServer.Location = new System.Drawing.Point(120, 240);
			this.textUserTimeServer.Name = "textUserTimeServer";
			this.textUserTimeServer.Size = new System.Drawing.Size(250, 20);
			this.textUserTimeServer.TabIndex = 6;
			// Fires on every keystroke in the new-server field. It is the one event on this page
			// tied to that field, and buttonAddTimeServer starts disabled next to it.
			this.textUserTimeServer.TextChanged += new System.EventHandler(this.textUserTimeServer_TextChanged);
			// 
			// buttonAddTimeServer
			// 
			this.buttonAddTimeServer.Enabled = false;
			this.buttonAddTimeServer.Location = new System.Drawing.Point(380, 238);
			this.buttonAddTimeServer.Name = "buttonAddTimeServer";
			this.buttonAddTimeServer.Size = new System.Drawing.Size(80, 25);
			this.buttonAddTimeServer.TabIndex = 7;
			this.buttonAddTimeServer.Text = "Add";
			// Wired even though the button starts disabled; the handler can only run after Enabled
			// becomes true.
			this.buttonAddTimeServer.Click += new System.EventHandler(this.buttonAddTimeServer_Click);
			// 
			// tabPageUSBInfo
			// 
			this.tabPageUSBInfo.Controls.Add(this.listViewAdvancedUSB);
			this.tabPageUSBInfo.Name = "tabPageUSBInfo";
			this.tabPageUSBInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageUSBInfo.TabIndex = 7;
			this.tabPageUSBInfo.Text = "USB";
			// The USB page has TabIndex 7, but it is the seventh tab, at position 6, placed before
			// Date/Time.
			this.tabPageUSBInfo.UseVisualStyleBackColor = true;
			// 
			// listViewAdvancedUSB
			// 
			this.listViewAdvancedUSB.Columns.Add("Item", 210, System.Windows.Forms.HorizontalAlignment.Left);
			// The same two columns as the other information lists are added to the USB list
			// through its Columns collection.
			this.listViewAdvancedUSB.Columns.Add("Value", 350, System.Windows.Forms.HorizontalAlignment.Left);
			this.listViewAdvancedUSB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewAdvancedUSB.FullRowSelect = true;
			this.listViewAdvancedUSB.GridLines = true;
			this.listViewAdvancedUSB.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewAdvancedUSB.HideSelection = false;
			this.listViewAdvancedUSB.Name = "listViewAdvancedUSB";
			this.listViewAdvancedUSB.TabIndex = 0;
			this.listViewAdvancedUSB.View = System.Windows.Forms.View.Details;
			// 
			// buttonTestUPnP
			// 
			this.buttonTestUPnP.Name = "buttonTestUPnP";
			this.buttonTestUPnP.Size = new System.Drawing.Size(60, 24);
			this.buttonTestUPnP.TabIndex = 0;
			this.buttonTestUPnP.Text = "Test";
			this.buttonTestUPnP.Click += new System.EventHandler(this.buttonTestUPnP_Click);
			// 
			// linkLabelUPnPProblem
			// 
			this.linkLabelUPnPProblem.Name = "linkLabelUPnPProblem";
			this.linkLabelUPnPProblem.Size = new System.Drawing.Size(40, 17);
			this.linkLabelUPnPProblem.TabIndex = 0;
			this.linkLabelUPnPProblem.Text = "Help";
			// Starts hidden; nothing in this method makes it visible.
			this.linkLabelUPnPProblem.Visible = false;
			// LinkClicked fires only when the link area of a visible LinkLabel is clicked, so this
			// handler cannot run while the control stays hidden.
			this.linkLabelUPnPProblem.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUPnPProblem_LinkClicked);
			// 
			// panelAdvancedSetup
			// 
			this.panelAdvancedSetup.Controls.Add(this.tabControlAdvancedVideo);
			// Same rectangle as panelAdvancedInfo, so the network setup tabs appear exactly where
			// the information tabs would.
			this.panelAdvancedSetup.Location = new System.Drawing.Point(150, 124);
			this.panelAdvancedSetup.Name = "panelAdvancedSetup";
			this.panelAdvancedSetup.Size = new System.Drawing.Size(600, 344);
			this.panelAdvancedSetup.TabIndex = 101;
			// Hidden at creation, like the other containers.
			this.panelAdvancedSetup.Visible = false;
			// 
			// tabControlAdvancedVideo
			// 
			this.tabControlAdvancedVideo.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.tabPageWiFi,
				this.tabPageIPSettings,
				this.tabPageAPSettings});
			// Docked to fill panelAdvancedSetup, like the information tab control in its panel.
			this.tabControlAdvancedVideo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlAdvancedVideo.Name = "tabControlAdvancedVideo";
			this.tabControlAdvancedVideo.TabIndex = 0;
			// Reports switches between Wi-Fi (0), IP settings (1) and Access point (2). Here the
			// positions match the pages' TabIndex values.
			this.tabControlAdvancedVideo.SelectedIndexChanged += new System.EventHandler(this.tabControlAdvancedVideo_SelectedIndexChanged);
			// 
			// tabPageWiFi
			// 
			this.tabPageWiFi.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.groupBoxAdvWiFiMode,
				this.groupBoxAdvWiFiNetwork,
				this.groupBoxAdvWiFiSecurity,
				this.labelAdvCapBand,
				this.comboBoxAdvancedBrand,
				this.labelAdvCapChannel,
				this.comboBoxAdvancedChannel});
			this.tabPageWiFi.Name = "tabPageWiFi";
			this.tabPageWiFi.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageWiFi.TabIndex = 0;
			this.tabPageWiFi.Text = "Wi-Fi";
			// The Wi-Fi setup page stacks three group boxes from y 4 to y 230 and puts the band
			// and channel row below them at y 240.
			this.tabPageWiFi.UseVisualStyleBackColor = true;
			// 
			// groupBoxAdvWiFiMode
			// 
			this.groupBoxAdvWiFiMode.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.radioButtonAdvancedConnecttoexistingaccesspoint,
				this.radioButtonAdvancedHAVAAsAccesspoint});
			// Spans y 4 to 48. The network group starts at y 52, leaving a 4-pixel gap, the same
			// gap as between the network and security groups.
			this.groupBoxAdvWiFiMode.Location = new System.Drawing.Point(8, 4);
			this.groupBoxAdvWiFiMode.Name = "groupBoxAdvWiFiMode";
			this.groupBoxAdvWiFiMode.Size = new System.Drawing.Size(576, 44);
			this.groupBoxAdvWiFiMode.TabIndex = 0;
			this.groupBoxAdvWiFiMode.Text = "Box mode";
			// 
			// radioButtonAdvancedConnecttoexistingaccesspoint
			// 
			this.radioButtonAdvancedConnecttoexistingaccesspoint.Checked = true;
			this.radioButtonAdvancedConnecttoexistingaccesspoint.Location = new System.Drawing.Point(10, 18);
			this.radioButtonAdvancedConnecttoexistingaccesspoint.Name = "radioButtonAdvancedConnecttoexistingaccesspoint";
			this.radioButtonAdvancedConnecttoexistingaccesspoint.Size = new System.Drawing.Size(270, 20);
			this.radioButtonAdvancedConnecttoexistingaccesspoint.TabIndex = 0;
			this.radioButtonAdvancedConnecttoexistingaccesspoint.Text = "Connect to an existing access point";
			// The handler is attached after Checked is set, so the design-time default does not
			// reach the form's handler. Later changes fire it on both buttons, once for the one
			// that loses the check and once for the one that gains it.
			this.radioButtonAdvancedConnecttoexistingaccesspoint.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedConnecttoexistingaccesspoint_CheckedChanged);
			// 
			// radioButtonAdvancedHAVAAsAccesspoint
			// 
			this.radioButtonAdvancedHAVAAsAccesspoint.Location = new System.Drawing.Point(290, 18);
			this.radioButtonAdvancedHAVAAsAccesspoint.Name = "radioButtonAdvancedHAVAAsAccesspoint";
			this.radioButtonAdvancedHAVAAsAccesspoint.Size = new System.Drawing.Size(270, 20);
			this.radioButtonAdvancedHAVAAsAccesspoint.TabIndex = 1;
			this.radioButtonAdvancedHAVAAsAccesspoint.Text = "Use the box as an access point";
			// Both mode buttons have CheckedChanged handlers. A single switch between modes raises
			// two events, one from each button.
			this.radioButtonAdvancedHAVAAsAccesspoint.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedHAVAAsAccesspoint_CheckedChanged);
			// 
			// groupBoxAdvWiFiNetwork
			// 
			this.groupBoxAdvWiFiNetwork.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.radiobtnAdvancedAvailableNetworks,
				this.comboBoxAdvancedVideoSSIDList,
				this.radioButtonAdvancedNotListed,
				this.textBoxHAVAAccessP});
			// Spans y 52 to 122 and holds two radio-and-field pairs, one row at y 18 and one at y
			// 44.
			this.groupBoxAdvWiFiNetwork.Location = new System.Drawing.Point(8, 52);
			this.groupBoxAdvWiFiNetwork.Name = "groupBoxAdvWiFiNetwork";
			this.groupBoxAdvWiFiNetwork.Size = new System.Drawing.Size(576, 70);
			this.groupBoxAdvWiFiNetwork.TabIndex = 1;
			this.groupBoxAdvWiFiNetwork.Text = "Network name (SSID)";
			// 
			// radiobtnAdvancedAvailableNetworks
			// 
			this.radiobtnAdvancedAvailableNetworks.Checked = true;
			this.radiobtnAdvancedAvailableNetworks.Location = new System.Drawing.Point(10, 18);
			this.radiobtnAdvancedAvailableNetworks.Name = "radiobtnAdvancedAvailableNetworks";
			this.radiobtnAdvancedAvailableNetworks.Size = new System.Drawing.Size(150, 20);
			this.radiobtnAdvancedAvailableNetworks.TabIndex = 0;
			this.radiobtnAdvancedAvailableNetworks.Text = "Available network:";
			// As with the mode buttons, this handler and the one on radioButtonAdvancedNotListed
			// both fire when the choice flips.
			this.radiobtnAdvancedAvailableNetworks.CheckedChanged += new System.EventHandler(this.radiobtnAdvancedAvailableNetworks_CheckedChanged);
			// 
			// comboBoxAdvancedVideoSSIDList
			// 
			this.comboBoxAdvancedVideoSSIDList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAdvancedVideoSSIDList.Location = new System.Drawing.Point(165, 17);
			this.comboBoxAdvancedVideoSSIDList.Name = "comboBoxAdvancedVideoSSIDList";
			this.comboBoxAdvancedVideoSSIDList.Size = new System.Drawing.Size(280, 21);
			this.comboBoxAdvancedVideoSSIDList.TabIndex = 1;
			// Fires when code fills and selects the list as well as when the user picks a network.
			this.comboBoxAdvancedVideoSSIDList.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedVideoSSIDList_SelectedIndexChanged);
			// 
			// radioButtonAdvancedNotListed
			// 
			this.radioButtonAdvancedNotListed.Location = new System.Drawing.Point(10, 44);
			this.radioButtonAdvancedNotListed.Name = "radioButtonAdvancedNotListed";
			this.radioButtonAdvancedNotListed.Size = new System.Drawing.Size(150, 20);
			this.radioButtonAdvancedNotListed.TabIndex = 2;
			this.radioButtonAdvancedNotListed.Text = "Network not listed:";
			// Fires on both gaining and losing the check.
			this.radioButtonAdvancedNotListed.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedNotListed_CheckedChanged);
			// 
			// textBoxHAVAAccessP
			// 
			this.textBoxHAVAAccessP.Location = new System.Drawing.Point(165, 43);
			// 32 matches the 802.11 limit of 32 octets for a network name. Because it counts
			// characters, a name using characters outside ASCII can still exceed 32 octets.
			this.textBoxHAVAAccessP.MaxLength = 32;
			this.textBoxHAVAAccessP.Name = "textBoxHAVAAccessP";
			this.textBoxHAVAAccessP.Size = new System.Drawing.Size(280, 20);
			this.textBoxHAVAAccessP.TabIndex = 3;
			// Raised on every keystroke in the free-text network name.
			this.textBoxHAVAAccessP.TextChanged += new System.EventHandler(this.textBoxHAVAAccessP_TextChanged);
			// 
			// groupBoxAdvWiFiSecurity
			// 
			this.groupBoxAdvWiFiSecurity.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.radioButtonAdvancedVideoNone,
				this.radioButtonAdvancedVideoWEP,
				this.radioButtonAdvancedWPA,
				this.labelAdvCapKey,
				this.textBoxAdvancedVideoKey,
				this.labelAdvCapConfirmKey,
				this.textBoxAdvancedVideoConfirmKey});
			// Spans y 126 to 230. It holds three security choices on one row and two masked key
			// fields below them.
			this.groupBoxAdvWiFiSecurity.Location = new System.Drawing.Point(8, 126);
			this.groupBoxAdvWiFiSecurity.Name = "groupBoxAdvWiFiSecurity";
			this.groupBoxAdvWiFiSecurity.Size = new System.Drawing.Size(576, 104);
			this.groupBoxAdvWiFiSecurity.TabIndex = 2;
			this.groupBoxAdvWiFiSecurity.Text = "Security";
			// 
			// radioButtonAdvancedVideoNone
			// 
			this.radioButtonAdvancedVideoNone.Checked = true;
			this.radioButtonAdvancedVideoNone.Location = new System.Drawing.Point(10, 18);
			this.radioButtonAdvancedVideoNone.Name = "radioButtonAdvancedVideoNone";
			this.radioButtonAdvancedVideoNone.Size = new System.Drawing.Size(80, 20);
			this.radioButtonAdvancedVideoNone.TabIndex = 0;
			this.radioButtonAdvancedVideoNone.Text = "None";
			// Each of the three security buttons has its own CheckedChanged handler. A switch
			// raises the event on both the old and the new choice.
			this.radioButtonAdvancedVideoNone.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedVideoNone_CheckedChanged);
			// 
			// radioButtonAdvancedVideoWEP
			// 
			this.radioButtonAdvancedVideoWEP.Location = new System.Drawing.Point(100, 18);
			this.radioButtonAdvancedVideoWEP.Name = "radioButtonAdvancedVideoWEP";
			this.radioButtonAdvancedVideoWEP.Size = new System.Drawing.Size(80, 20);
			this.radioButtonAdvancedVideoWEP.TabIndex = 1;
			this.radioButtonAdvancedVideoWEP.Text = "WEP";
			// WEP sits 90 pixels to the right of None, on the same row.
			this.radioButtonAdvancedVideoWEP.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedVideoWEP_CheckedChanged);
			// 
			// radioButtonAdvancedWPA
			// 
			this.radioButtonAdvancedWPA.Location = new System.Drawing.Point(190, 18);
			this.radioButtonAdvancedWPA.Name = "radioButtonAdvancedWPA";
			this.radioButtonAdvancedWPA.Size = new System.Drawing.Size(80, 20);
			this.radioButtonAdvancedWPA.TabIndex = 2;
			this.radioButtonAdvancedWPA.Text = "WPA";
			// WPA completes the row of three choices at x 190.
			this.radioButtonAdvancedWPA.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedWPA_CheckedChanged);
			// 
			// labelAdvCapKey
			// 
			this.labelAdvCapKey.Location = new System.Drawing.Point(10, 48);
			this.labelAdvCapKey.Name = "labelAdvCapKey";
			this.labelAdvCapKey.Size = new System.Drawing.Size(105, 17);
			// Caption for the key field. It gets no TabIndex, since labels do not take focus.
			this.labelAdvCapKey.Text = "Key:";
			// 
			// textBoxAdvancedVideoKey
			// 
			this.textBoxAdvancedVideoKey.Location = new System.Drawing.Point(120, 45);
			this.textBoxAdvancedVideoKey.Name = "textBoxAdvancedVideoKey";
			// The key text is shown as '*' characters while typing; the Text property still holds
			// the real characters.
			this.textBoxAdvancedVideoKey.PasswordChar = '*';
			this.textBoxAdvancedVideoKey.Size = new System.Drawing.Size(280, 20);
			this.textBoxAdvancedVideoKey.TabIndex = 4;
			// Key and confirmation each have a TextChanged handler, so a mismatch can be detected
			// as either field is edited.
			this.textBoxAdvancedVideoKey.TextChanged += new System.EventHandler(this.textBoxAdvancedVideoKey_TextChanged);
			// 
			// labelAdvCapConfirmKey
			// 
			this.labelAdvCapConfirmKey.Location = new System.Drawing.Point(10, 76);
			this.labelAdvCapConfirmKey.Name = "labelAdvCapConfirmKey";
			this.labelAdvCapConfirmKey.Size = new System.Drawing.Size(105, 17);
			this.labelAdvCapConfirmKey.Text = "Confirm key:";
			// 
			// textBoxAdvancedVideoConfirmKey
			// 
			this.textBoxAdvancedVideoConfirmKey.Location = new System.Drawing.Point(120, 73);
			this.textBoxAdvancedVideoConfirmKey.Name = "textBoxAdvancedVideoConfirmKey";
			this.textBoxAdvancedVideoConfirmKey.PasswordChar = '*';
			this.textBoxAdvancedVideoConfirmKey.Size = new System.Drawing.Size(280, 20);
			// TabIndex 6, after the key field's 4, so the keyboard goes from key to confirmation.
			this.textBoxAdvancedVideoConfirmKey.TabIndex = 6;
			this.textBoxAdvancedVideoConfirmKey.TextChanged += new System.EventHandler(this.textBoxAdvancedVideoConfirmKey_TextChanged);
			// 
			// labelAdvCapBand
			// 
			this.labelAdvCapBand.Location = new System.Drawing.Point(8, 243);
			this.labelAdvCapBand.Name = "labelAdvCapBand";
			this.labelAdvCapBand.Size = new System.Drawing.Size(55, 17);
			this.labelAdvCapBand.Text = "Band:";
			// 
			// comboBoxAdvancedBrand
			// 
			this.comboBoxAdvancedBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAdvancedBrand.Location = new System.Drawing.Point(70, 240);
			this.comboBoxAdvancedBrand.Name = "comboBoxAdvancedBrand";
			this.comboBoxAdvancedBrand.Size = new System.Drawing.Size(100, 21);
			this.comboBoxAdvancedBrand.TabIndex = 4;
			// A selection here raises this handler; comboBoxAdvancedChannel next to it has no
			// handler in this method.
			this.comboBoxAdvancedBrand.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedBrand_SelectedIndexChanged);
			// 
			// labelAdvCapChannel
			// 
			this.labelAdvCapChannel.Location = new System.Drawing.Point(200, 243);
			this.labelAdvCapChannel.Name = "labelAdvCapChannel";
			this.labelAdvCapChannel.Size = new System.Drawing.Size(65, 17);
			this.labelAdvCapChannel.Text = "Channel:";
			// 
			// comboBoxAdvancedChannel
			// 
			this.comboBoxAdvancedChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAdvancedChannel.Location = new System.Drawing.Point(270, 240);
			this.comboBoxAdvancedChannel.Name = "comboBoxAdvancedChannel";
			this.comboBoxAdvancedChannel.Size = new System.Drawing.Size(100, 21);
			// No SelectedIndexChanged handler is wired for the channel list, so its value is only
			// seen when read directly.
			this.comboBoxAdvancedChannel.TabIndex = 6;
			// 
			// tabPageIPSettings
			// 
			this.tabPageIPSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.groupBoxAdvIPAddress,
				this.groupBoxAdvDNS});
			this.tabPageIPSettings.Name = "tabPageIPSettings";
			this.tabPageIPSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIPSettings.TabIndex = 1;
			this.tabPageIPSettings.Text = "IP settings";
			// Page at position 1 of tabControlAdvancedVideo, holding an address group and a DNS
			// group.
			this.tabPageIPSettings.UseVisualStyleBackColor = true;
			// 
			// groupBoxAdvIPAddress
			// 
			this.groupBoxAdvIPAddress.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.radioButtonAdvancedVideoIPAutomatically,
				this.radioButtonAdvancedVideoIPManual,
				this.labelAdvCapIPAddress,
				this.ipAddressControlAdvancedVideoIPAddress,
				this.labelAdvCapSubnetMask,
				this.ipAddressControlAdvancedVideoSubnetMask,
				this.labelAdvCapGateway,
				this.ipAddressControlAdvancedVideoGateway});
			// Spans y 4 to 146 and holds two radio buttons plus three labelled address fields.
			this.groupBoxAdvIPAddress.Location = new System.Drawing.Point(8, 4);
			this.groupBoxAdvIPAddress.Name = "groupBoxAdvIPAddress";
			this.groupBoxAdvIPAddress.Size = new System.Drawing.Size(576, 142);
			this.groupBoxAdvIPAddress.TabIndex = 0;
			this.groupBoxAdvIPAddress.Text = "IP address";
			// 
			// radioButtonAdvancedVideoIPAutomatically
			// 
			this.radioButtonAdvancedVideoIPAutomatically.Checked = true;
			this.radioButtonAdvancedVideoIPAutomatically.Location = new System.Drawing.Point(10, 18);
			this.radioButtonAdvancedVideoIPAutomatically.Name = "radioButtonAdvancedVideoIPAutomatically";
			this.radioButtonAdvancedVideoIPAutomatically.Size = new System.Drawing.Size(300, 20);
			this.radioButtonAdvancedVideoIPAutomatically.TabIndex = 0;
			this.radioButtonAdvancedVideoIPAutomatically.Text = "Obtain an IP address automatically";
			// Both address-mode buttons have handlers, so each switch raises two CheckedChanged
			// events.
			this.radioButtonAdvancedVideoIPAutomatically.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedVideoIPAutomatically_CheckedChanged);
			// 
			// radioButtonAdvancedVideoIPManual
			// 
			this.radioButtonAdvancedVideoIPManual.Location = new System.Drawing.Point(10, 40);
			this.radioButtonAdvancedVideoIPManual.Name = "radioButtonAdvancedVideoIPManual";
			this.radioButtonAdvancedVideoIPManual.Size = new System.Drawing.Size(300, 20);
			this.radioButtonAdvancedVideoIPManual.TabIndex = 1;
			this.radioButtonAdvancedVideoIPManual.Text = "Use this IP address:";
			this.radioButtonAdvancedVideoIPManual.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedVideoIPManual_CheckedChanged);
			// 
			// labelAdvCapIPAddress
			// 
			this.labelAdvCapIPAddress.Location = new System.Drawing.Point(30, 68);
			this.labelAdvCapIPAddress.Name = "labelAdvCapIPAddress";
			this.labelAdvCapIPAddress.Size = new System.Drawing.Size(120, 17);
			// Captions in this group are indented to x 30, under the radio buttons at x 10, to
			// show that they belong to the manual choice.
			this.labelAdvCapIPAddress.Text = "IP address:";
			// 
			// ipAddressControlAdvancedVideoIPAddress
			// 
			this.ipAddressControlAdvancedVideoIPAddress.Location = new System.Drawing.Point(160, 65);
			this.ipAddressControlAdvancedVideoIPAddress.Name = "ipAddressControlAdvancedVideoIPAddress";
			this.ipAddressControlAdvancedVideoIPAddress.Size = new System.Drawing.Size(150, 22);
			// Address fields take TabIndex 3, 5 and 7 and the radio buttons 0 and 1. The labels
			// keep default TabIndex values, which never receive focus.
			this.ipAddressControlAdvancedVideoIPAddress.TabIndex = 3;
			// 
			// labelAdvCapSubnetMask
			// 
			this.labelAdvCapSubnetMask.Location = new System.Drawing.Point(30, 92);
			this.labelAdvCapSubnetMask.Name = "labelAdvCapSubnetMask";
			this.labelAdvCapSubnetMask.Size = new System.Drawing.Size(120, 17);
			this.labelAdvCapSubnetMask.Text = "Subnet mask:";
			// 
			// ipAddressControlAdvancedVideoSubnetMask
			// 
			this.ipAddressControlAdvancedVideoSubnetMask.Location = new System.Drawing.Point(160, 89);
			this.ipAddressControlAdvancedVideoSubnetMask.Name = "ipAddressControlAdvancedVideoSubnetMask";
			this.ipAddressControlAdvancedVideoSubnetMask.Size = new System.Drawing.Size(150, 22);
			// Subnet mask field, 24 pixels below the address field. The three fields are spaced
			// evenly at y 65, 89 and 113.
			this.ipAddressControlAdvancedVideoSubnetMask.TabIndex = 5;
			// 
			// labelAdvCapGateway
			// 
			this.labelAdvCapGateway.Location = new System.Drawing.Point(30, 116);
			this.labelAdvCapGateway.Name = "labelAdvCapGateway";
			this.labelAdvCapGateway.Size = new System.Drawing.Size(120, 17);
			this.labelAdvCapGateway.Text = "Gateway:";
			// 
			// ipAddressControlAdvancedVideoGateway
			// 
			this.ipAddressControlAdvancedVideoGateway.Location = new System.Drawing.Point(160, 113);
			this.ipAddressControlAdvancedVideoGateway.Name = "ipAddressControlAdvancedVideoGateway";
			this.ipAddressControlAdvancedVideoGateway.Size = new System.Drawing.Size(150, 22);
			// The gateway field at y 113 ends at y 135, inside the group's 142-pixel height.
			this.ipAddressControlAdvancedVideoGateway.TabIndex = 7;
			// 
			// groupBoxAdvDNS
			// 
			this.groupBoxAdvDNS.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.radioButtonAdvancedVideoDNSAutomatically,
				this.radioButtonAdvancedVideoDNSManual,
				this.labelAdvCapPreferredDNS,
				this.ipAddressControlAdvancedVideoDNSServer,
				this.labelAdvCapAlternateDNS,
				this.ipAddressControlAdvancedVideoPrefferedDNSAddress});
			// Starts at y 150, 4 pixels below the address group, and ends at y 268.
			this.groupBoxAdvDNS.Location = new System.Drawing.Point(8, 150);
			this.groupBoxAdvDNS.Name = "groupBoxAdvDNS";
			this.groupBoxAdvDNS.Size = new System.Drawing.Size(576, 118);
			this.groupBoxAdvDNS.TabIndex = 1;
			this.groupBoxAdvDNS.Text = "DNS servers";
			// 
			// radioButtonAdvancedVideoDNSAutomatically
			// 
			this.radioButtonAdvancedVideoDNSAutomatically.Checked = true;
			this.radioButtonAdvancedVideoDNSAutomatically.Location = new System.Drawing.Point(10, 18);
			this.radioButtonAdvancedVideoDNSAutomatically.Name = "radioButtonAdvancedVideoDNSAutomatically";
			this.radioButtonAdvancedVideoDNSAutomatically.Size = new System.Drawing.Size(300, 20);
			this.radioButtonAdvancedVideoDNSAutomatically.TabIndex = 0;
			this.radioButtonAdvancedVideoDNSAutomatically.Text = "Obtain DNS server addresses automatically";
			// The DNS radio buttons are in their own group box, so their exclusivity is separate
			// from the address radio buttons in groupBoxAdvIPAddress.
			this.radioButtonAdvancedVideoDNSAutomatically.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedVideoDNSAutomatically_CheckedChanged);
			// 
			// radioButtonAdvancedVideoDNSManual
			// 
			this.radioButtonAdvancedVideoDNSManual.Location = new System.Drawing.Point(10, 40);
			this.radioButtonAdvancedVideoDNSManual.Name = "radioButtonAdvancedVideoDNSManual";
			this.radioButtonAdvancedVideoDNSManual.Size = new System.Drawing.Size(300, 20);
			this.radioButtonAdvancedVideoDNSManual.TabIndex = 1;
			this.radioButtonAdvancedVideoDNSManual.Text = "Use these DNS servers:";
			this.radioButtonAdvancedVideoDNSManual.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedVideoDNSManual_CheckedChanged);
			// 
			// labelAdvCapPreferredDNS
			// 
			this.labelAdvCapPreferredDNS.Location = new System.Drawing.Point(30, 68);
			this.labelAdvCapPreferredDNS.Name = "labelAdvCapPreferredDNS";
			this.labelAdvCapPreferredDNS.Size = new System.Drawing.Size(120, 17);
			this.labelAdvCapPreferredDNS.Text = "Preferred DNS:";
			// 
			// ipAddressControlAdvancedVideoDNSServer
			// 
			this.ipAddressControlAdvancedVideoDNSServer.Location = new System.Drawing.Point(160, 65);
			this.ipAddressControlAdvancedVideoDNSServer.Name = "ipAddressControlAdvancedVideoDNSServer";
			this.ipAddressControlAdvancedVideoDNSServer.Size = new System.Drawing.Size(150, 22);
			// The field at y 65, beside "Preferred DNS:".
			this.ipAddressControlAdvancedVideoDNSServer.TabIndex = 3;
			// 
			// labelAdvCapAlternateDNS
			// 
			this.labelAdvCapAlternateDNS.Location = new System.Drawing.Point(30, 92);
			this.labelAdvCapAlternateDNS.Name = "labelAdvCapAlternateDNS";
			this.labelAdvCapAlternateDNS.Size = new System.Drawing.Size(120, 17);
			this.labelAdvCapAlternateDNS.Text = "Alternate DNS:";
			// 
			// ipAddressControlAdvancedVideoPrefferedDNSAddress
			// 
			this.ipAddressControlAdvancedVideoPrefferedDNSAddress.Location = new System.Drawing.Point(160, 89);
			this.ipAddressControlAdvancedVideoPrefferedDNSAddress.Name = "ipAddressControlAdvancedVideoPrefferedDNSAddress";
			this.ipAddressControlAdvancedVideoPrefferedDNSAddress.Size = new System.Drawing.Size(150, 22);
			// The field at y 89, beside "Alternate DNS:", whatever its name says.
			this.ipAddressControlAdvancedVideoPrefferedDNSAddress.TabIndex = 5;
			// 
			// tabPageAPSettings
			// 
			this.tabPageAPSettings.Controls.Add(this.groupBoxAdvDHCPServer);
			this.tabPageAPSettings.Name = "tabPageAPSettings";
			this.tabPageAPSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAPSettings.TabIndex = 2;
			this.tabPageAPSettings.Text = "Access point";
			// Access-point page at position 2 of tabControlAdvancedVideo, holding a single DHCP
			// group.
			this.tabPageAPSettings.UseVisualStyleBackColor = true;
			// A TabPage Click fires when the empty area of the page is clicked, not when its tab
			// in the strip is clicked.
			this.tabPageAPSettings.Click += new System.EventHandler(this.tabPageAPSettings_Click);
			// 
			// groupBoxAdvDHCPServer
			// 
			this.groupBoxAdvDHCPServer.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.radioButtonAdvancedDHCPServerOn,
				this.radioButtonAdvancedDHCPServerOff,
				this.labelAdvCapStartIP,
				this.ipAddressControlAPStartIp,
				this.labelAdvCapNoOfPorts,
				this.textBoxAPNoofports});
			this.groupBoxAdvDHCPServer.Location = new System.Drawing.Point(8, 4);
			this.groupBoxAdvDHCPServer.Name = "groupBoxAdvDHCPServer";
			this.groupBoxAdvDHCPServer.Size = new System.Drawing.Size(576, 128);
			this.groupBoxAdvDHCPServer.TabIndex = 0;
			// Holds an On/Off choice for the box's DHCP server and the start address and count of
			// its range.
			this.groupBoxAdvDHCPServer.Text = "DHCP server of the box";
			// 
			// radioButtonAdvancedDHCPServerOn
			// 
			this.radioButtonAdvancedDHCPServerOn.Checked = true;
			this.radioButtonAdvancedDHCPServerOn.Location = new System.Drawing.Point(10, 18);
			this.radioButtonAdvancedDHCPServerOn.Name = "radioButtonAdvancedDHCPServerOn";
			this.radioButtonAdvancedDHCPServerOn.Size = new System.Drawing.Size(200, 20);
			this.radioButtonAdvancedDHCPServerOn.TabIndex = 0;
			this.radioButtonAdvancedDHCPServerOn.Text = "On";
			this.radioButtonAdvancedDHCPServerOn.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedDHCPServerOn_CheckedChanged);
			// 
			// radioButtonAdvancedDHCPServerOff
			// 
			this.radioButtonAdvancedDHCPServerOff.Location = new System.Drawing.Point(10, 40);
			this.radioButtonAdvancedDHCPServerOff.Name = "radioButtonAdvancedDHCPServerOff";
			this.radioButtonAdvancedDHCPServerOff.Size = new System.Drawing.Size(200, 20);
			this.radioButtonAdvancedDHCPServerOff.TabIndex = 1;
			this.radioButtonAdvancedDHCPServerOff.Text = "Off";
			// Both DHCP buttons have handlers, so switching raises CheckedChanged on both.
			this.radioButtonAdvancedDHCPServerOff.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedDHCPServerOff_CheckedChanged);
			// 
			// labelAdvCapStartIP
			// 
			this.labelAdvCapStartIP.Location = new System.Drawing.Point(30, 68);
			this.labelAdvCapStartIP.Name = "labelAdvCapStartIP";
			this.labelAdvCapStartIP.Size = new System.Drawing.Size(125, 17);
			this.labelAdvCapStartIP.Text = "Start address:";
			// 
			// ipAddressControlAPStartIp
			// 
			this.ipAddressControlAPStartIp.Location = new System.Drawing.Point(160, 65);
			this.ipAddressControlAPStartIp.Name = "ipAddressControlAPStartIp";
			this.ipAddressControlAPStartIp.Size = new System.Drawing.Size(150, 22);
			// Placed at (160, 65), like the first field in the IP settings groups, so the columns
			// line up across the setup pages.
			this.ipAddressControlAPStartIp.TabIndex = 3;
			// 
			// labelAdvCapNoOfPorts
			// 
			this.labelAdvCapNoOfPorts.Location = new System.Drawing.Point(30, 96);
			this.labelAdvCapNoOfPorts.Name = "labelAdvCapNoOfPorts";
			this.labelAdvCapNoOfPorts.Size = new System.Drawing.Size(125, 17);
			this.labelAdvCapNoOfPorts.Text = "Number of addresses:";
			// 
			// textBoxAPNoofports
			// 
			this.textBoxAPNoofports.Location = new System.Drawing.Point(160, 93);
			// MaxLength 3 caps typed counts at three characters. The largest all-digit entry is
			// 999; nothing here checks the value against the start address.
			this.textBoxAPNoofports.MaxLength = 3;
			this.textBoxAPNoofports.Name = "textBoxAPNoofports";
			this.textBoxAPNoofports.Size = new System.Drawing.Size(60, 20);
			this.textBoxAPNoofports.TabIndex = 5;
			// 
			// panelSettings
			// 
			this.panelSettings.Controls.Add(this.tabControlSettings);
			// Same rectangle as the other containers.
			this.panelSettings.Location = new System.Drawing.Point(150, 124);
			this.panelSettings.Name = "panelSettings";
			this.panelSettings.Size = new System.Drawing.Size(600, 344);
			// TabIndex 102, between panelAdvancedSetup (101) and tabControlAdvancedFirmwareUpdate
			// (103).
			this.panelSettings.TabIndex = 102;
			this.panelSettings.Visible = false;
			// 
			// tabControlSettings
			// 
			this.tabControlSettings.Controls.Add(this.tabPageAdvPassword);
			// Docked to fill panelSettings.
			this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlSettings.Name = "tabControlSettings";
			this.tabControlSettings.TabIndex = 0;
			// Holds only the Password page as built here, so the user cannot pick any other index
			// from this method's pages.
			this.tabControlSettings.SelectedIndexChanged += new System.EventHandler(this.tabControlSettings_SelectedIndexChanged);
			// 
			// tabPageAdvPassword
			// 
			this.tabPageAdvPassword.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelAdvCapAdminPassword,
				this.textBoxAdvAdminPassword,
				this.labelAdvCapConfirmPassword,
				this.textBoxAdvCnfrmAdminPassword});
			this.tabPageAdvPassword.Name = "tabPageAdvPassword";
			this.tabPageAdvPassword.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAdvPassword.TabIndex = 0;
			this.tabPageAdvPassword.Text = "Password";
			// The password page holds two label and text-box pairs and no buttons; applying the
			// password is left to code outside these controls.
			this.tabPageAdvPassword.UseVisualStyleBackColor = true;
			// 
			// labelAdvCapAdminPassword
			// 
			this.labelAdvCapAdminPassword.Location = new System.Drawing.Point(8, 19);
			this.labelAdvCapAdminPassword.Name = "labelAdvCapAdminPassword";
			this.labelAdvCapAdminPassword.Size = new System.Drawing.Size(135, 17);
			this.labelAdvCapAdminPassword.Text = "New password:";
			// 
			// textBoxAdvAdminPassword
			// 
			this.textBoxAdvAdminPassword.Location = new System.Drawing.Point(150, 16);
			this.textBoxAdvAdminPassword.Name = "textBoxAdvAdminPassword";
			// Masked with '*'. This method wires no TextChanged handler on either password box.
			this.textBoxAdvAdminPassword.PasswordChar = '*';
			this.textBoxAdvAdminPassword.Size = new System.Drawing.Size(200, 20);
			this.textBoxAdvAdminPassword.TabIndex = 1;
			// 
			// labelAdvCapConfirmPassword
			// 
			this.labelAdvCapConfirmPassword.Location = new System.Drawing.Point(8, 49);
			this.labelAdvCapConfirmPassword.Name = "labelAdvCapConfirmPassword";
			this.labelAdvCapConfirmPassword.Size = new System.Drawing.Size(135, 17);
			this.labelAdvCapConfirmPassword.Text = "Confirm password:";
			// 
			// textBoxAdvCnfrmAdminPassword
			// 
			this.textBoxAdvCnfrmAdminPassword.Location = new System.Drawing.Point(150, 46);
			this.textBoxAdvCnfrmAdminPassword.Name = "textBoxAdvCnfrmAdminPassword";
			this.textBoxAdvCnfrmAdminPassword.PasswordChar = '*';
			this.textBoxAdvCnfrmAdminPassword.Size = new System.Drawing.Size(200, 20);
			// TabIndex 3, after the first password box's 1, so the keyboard moves from password to
			// confirmation.
			this.textBoxAdvCnfrmAdminPassword.TabIndex = 3;
			// 
			// tabControlAdvancedFirmwareUpdate
			// 
			this.tabControlAdvancedFirmwareUpdate.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.tabPageFirmwareLocalFile,
				this.tabPageFirmwareCheckUpdates});
			// Positioned directly on the form in the shared rectangle. Unlike the tab controls
			// inside panels, it uses no Dock.
			this.tabControlAdvancedFirmwareUpdate.Location = new System.Drawing.Point(150, 124);
			this.tabControlAdvancedFirmwareUpdate.Name = "tabControlAdvancedFirmwareUpdate";
			this.tabControlAdvancedFirmwareUpdate.Size = new System.Drawing.Size(600, 344);
			this.tabControlAdvancedFirmwareUpdate.TabIndex = 103;
			// Hidden at creation, like the panels; it has no panel of its own to hide it.
			this.tabControlAdvancedFirmwareUpdate.Visible = false;
			// Reports switches between "Update from file" (0) and "Check for updates" (1).
			this.tabControlAdvancedFirmwareUpdate.SelectedIndexChanged += new System.EventHandler(this.tabControlAdvancedFirmwareUpdate_SelectedIndexChanged);
			// 
			// tabPageFirmwareLocalFile
			// 
			this.tabPageFirmwareLocalFile.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelAdvancedFirmwareCurrentVersion,
				this.label60,
				this.labelFirmwarimage,
				this.buttonSelectFirmwareImage,
				this.buttonAdvancedFirmwareUpdate,
				this.buttonAdvancedUpdateTabUpdate,
				this.progressBarAdvancedFirmwareUpdate,
				this.labelAdvancedFirmwareUpdateStatus});
			this.tabPageFirmwareLocalFile.Name = "tabPageFirmwareLocalFile";
			this.tabPageFirmwareLocalFile.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageFirmwareLocalFile.TabIndex = 0;
			this.tabPageFirmwareLocalFile.Text = "Update from file";
			// The local-file update page lists its controls top to bottom: current version, file
			// caption, file box with Browse, update buttons, progress and status.
			this.tabPageFirmwareLocalFile.UseVisualStyleBackColor = true;
			// 
			// labelAdvancedFirmwareCurrentVersion
			// 
			this.labelAdvancedFirmwareCurrentVersion.AutoSize = true;
			this.labelAdvancedFirmwareCurrentVersion.Location = new System.Drawing.Point(8, 8);
			this.labelAdvancedFirmwareCurrentVersion.Name = "labelAdvancedFirmwareCurrentVersion";
			this.labelAdvancedFirmwareCurrentVersion.Size = new System.Drawing.Size(300, 17);
			this.labelAdvancedFirmwareCurrentVersion.TabIndex = 0;
			this.labelAdvancedFirmwareCurrentVersion.Text = "";
			// 
			// label60
			// 
			this.label60.Location = new System.Drawing.Point(8, 40);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(200, 17);
			this.label60.TabIndex = 1;
			this.label60.Text = "Firmware image file:";
			// 
			// labelFirmwarimage
			// 
			this.labelFirmwarimage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelFirmwarimage.Location = new System.Drawing.Point(8, 60);
			this.labelFirmwarimage.Name = "labelFirmwarimage";
			this.labelFirmwarimage.Size = new System.Drawing.Size(460, 23);
			this.labelFirmwarimage.TabIndex = 2;
			this.labelFirmwarimage.Text = "";
			// Text is centred vertically and aligned to the left in the 23-pixel-high box.
			this.labelFirmwarimage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonSelectFirmwareImage
			// 
			this.buttonSelectFirmwareImage.Location = new System.Drawing.Point(476, 59);
			this.buttonSelectFirmwareImage.Name = "buttonSelectFirmwareImage";
			this.buttonSelectFirmwareImage.Size = new System.Drawing.Size(100, 25);
			this.buttonSelectFirmwareImage.TabIndex = 3;
			this.buttonSelectFirmwareImage.Text = "Browse...";
			// The Browse handler is the control on this page linked to openFileDialog by name; the
			// dialog itself has no handler.
			this.buttonSelectFirmwareImage.Click += new System.EventHandler(this.buttonSelectFirmwareImage_Click);
			// 
			// buttonAdvancedFirmwareUpdate
			// 
			this.buttonAdvancedFirmwareUpdate.Location = new System.Drawing.Point(8, 94);
			this.buttonAdvancedFirmwareUpdate.Name = "buttonAdvancedFirmwareUpdate";
			this.buttonAdvancedFirmwareUpdate.Size = new System.Drawing.Size(120, 28);
			this.buttonAdvancedFirmwareUpdate.TabIndex = 4;
			this.buttonAdvancedFirmwareUpdate.Text = "Update now";
			// "Update now" is visible from the start, unlike "Update" beside it.
			this.buttonAdvancedFirmwareUpdate.Click += new System.EventHandler(this.buttonAdvancedFirmwareUpdate_Click);
			// 
			// buttonAdvancedUpdateTabUpdate
			// 
			this.buttonAdvancedUpdateTabUpdate.Location = new System.Drawing.Point(136, 94);
			this.buttonAdvancedUpdateTabUpdate.Name = "buttonAdvancedUpdateTabUpdate";
			this.buttonAdvancedUpdateTabUpdate.Size = new System.Drawing.Size(120, 28);
			this.buttonAdvancedUpdateTabUpdate.TabIndex = 5;
			this.buttonAdvancedUpdateTabUpdate.Text = "Update";
			// Created hidden. This method never shows it, so only run-time code can make it
			// visible.
			this.buttonAdvancedUpdateTabUpdate.Visible = false;
			this.buttonAdvancedUpdateTabUpdate.Click += new System.EventHandler(this.buttonAdvancedUpdateTabUpdate_Click);
			// 
			// progressBarAdvancedFirmwareUpdate
			// 
			this.progressBarAdvancedFirmwareUpdate.Location = new System.Drawing.Point(8, 132);
			// 255 is the upper end of the bar, so a value of 128 would show the bar about half
			// full.
			this.progressBarAdvancedFirmwareUpdate.Maximum = 255;
			this.progressBarAdvancedFirmwareUpdate.Name = "progressBarAdvancedFirmwareUpdate";
			this.progressBarAdvancedFirmwareUpdate.Size = new System.Drawing.Size(568, 20);
			this.progressBarAdvancedFirmwareUpdate.TabIndex = 6;
			// 
			// labelAdvancedFirmwareUpdateStatus
			// 
			this.labelAdvancedFirmwareUpdateStatus.Location = new System.Drawing.Point(8, 160);
			this.labelAdvancedFirmwareUpdateStatus.Name = "labelAdvancedFirmwareUpdateStatus";
			// Height 40 gives the status text room for about two lines across the full 568-pixel
			// width.
			this.labelAdvancedFirmwareUpdateStatus.Size = new System.Drawing.Size(568, 40);
			this.labelAdvancedFirmwareUpdateStatus.TabIndex = 7;
			this.labelAdvancedFirmwareUpdateStatus.Text = "";
			// 
			// tabPageFirmwareCheckUpdates
			// 
			this.tabPageFirmwareCheckUpdates.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelAdvancedSoftwareUpdateCurrentVersion,
				this.buttonAdvancedSoftwareVersionCheck,
				this.linkLabelAdvancedSoftwareLink,
				this.labelAdvancedSoftwareNewVersion,
				this.buttonCheckFirmwareUpdates,
				this.buttonAdvancedFirmwareUpdate2,
				this.labelAdvancedFirmwareUpdateNewVersionAvailable,
				this.linkLabelFirmwareUpdate});
			this.tabPageFirmwareCheckUpdates.Name = "tabPageFirmwareCheckUpdates";
			this.tabPageFirmwareCheckUpdates.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageFirmwareCheckUpdates.TabIndex = 1;
			this.tabPageFirmwareCheckUpdates.Text = "Check for updates";
			// The check-for-updates page has one software row and one firmware row, and several of
			// its controls start hidden.
			this.tabPageFirmwareCheckUpdates.UseVisualStyleBackColor = true;
			// 
			// labelAdvancedSoftwareUpdateCurrentVersion
			// 
			this.labelAdvancedSoftwareUpdateCurrentVersion.Location = new System.Drawing.Point(8, 8);
			this.labelAdvancedSoftwareUpdateCurrentVersion.Name = "labelAdvancedSoftwareUpdateCurrentVersion";
			this.labelAdvancedSoftwareUpdateCurrentVersion.Size = new System.Drawing.Size(568, 20);
			this.labelAdvancedSoftwareUpdateCurrentVersion.TabIndex = 0;
			// Starts empty, like the firmware version label on the other page.
			this.labelAdvancedSoftwareUpdateCurrentVersion.Text = "";
			// 
			// buttonAdvancedSoftwareVersionCheck
			// 
			this.buttonAdvancedSoftwareVersionCheck.Location = new System.Drawing.Point(8, 32);
			this.buttonAdvancedSoftwareVersionCheck.Name = "buttonAdvancedSoftwareVersionCheck";
			this.buttonAdvancedSoftwareVersionCheck.Size = new System.Drawing.Size(180, 26);
			this.buttonAdvancedSoftwareVersionCheck.TabIndex = 1;
			this.buttonAdvancedSoftwareVersionCheck.Text = "Check for new software";
			// Clicking this button runs the software version check handler; this method has no
			// other trigger for it.
			this.buttonAdvancedSoftwareVersionCheck.Click += new System.EventHandler(this.buttonAdvancedSoftwareVersionCheck_Click);
			// 
			// linkLabelAdvancedSoftwareLink
			// 
			this.linkLabelAdvancedSoftwareLink.AutoSize = true;
			this.linkLabelAdvancedSoftwareLink.Location = new System.Drawing.Point(8, 68);
			this.linkLabelAdvancedSoftwareLink.Name = "linkLabelAdvancedSoftwareLink";
			this.linkLabelAdvancedSoftwareLink.Size = new System.Drawing.Size(60, 17);
			this.linkLabelAdvancedSoftwareLink.TabIndex = 2;
			this.linkLabelAdvancedSoftwareLink.Text = "Download";
			// Starts hidden. Its location (8, 68) is the same as labelAdvancedSoftwareNewVersion,
			// and it comes earlier in the page's AddRange list, so when shown it lies above that
			// label.
			this.linkLabelAdvancedSoftwareLink.Visible = false;
			// Runs only when the visible link text is clicked.
			this.linkLabelAdvancedSoftwareLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdvancedSoftwareLink_LinkClicked);
			// 
			// labelAdvancedSoftwareNewVersion
			// 
			this.labelAdvancedSoftwareNewVersion.Location = new System.Drawing.Point(8, 68);
			this.labelAdvancedSoftwareNewVersion.Name = "labelAdvancedSoftwareNewVersion";
			this.labelAdvancedSoftwareNewVersion.Size = new System.Drawing.Size(568, 20);
			this.labelAdvancedSoftwareNewVersion.TabIndex = 3;
			this.labelAdvancedSoftwareNewVersion.Text = "";
			// 
			// buttonCheckFirmwareUpdates
			// 
			this.buttonCheckFirmwareUpdates.Location = new System.Drawing.Point(8, 110);
			this.buttonCheckFirmwareUpdates.Name = "buttonCheckFirmwareUpdates";
			this.buttonCheckFirmwareUpdates.Size = new System.Drawing.Size(180, 26);
			this.buttonCheckFirmwareUpdates.TabIndex = 4;
			this.buttonCheckFirmwareUpdates.Text = "Check for new firmware";
			// This button is the only trigger wired here for the firmware check.
			this.buttonCheckFirmwareUpdates.Click += new System.EventHandler(this.buttonCheckFirmwareUpdates_Click);
			// 
			// buttonAdvancedFirmwareUpdate2
			// 
			this.buttonAdvancedFirmwareUpdate2.Location = new System.Drawing.Point(8, 144);
			this.buttonAdvancedFirmwareUpdate2.Name = "buttonAdvancedFirmwareUpdate2";
			this.buttonAdvancedFirmwareUpdate2.Size = new System.Drawing.Size(90, 25);
			this.buttonAdvancedFirmwareUpdate2.TabIndex = 5;
			this.buttonAdvancedFirmwareUpdate2.Text = "Install";
			// Hidden at creation, with its Click handler wired anyway.
			this.buttonAdvancedFirmwareUpdate2.Visible = false;
			this.buttonAdvancedFirmwareUpdate2.Click += new System.EventHandler(this.buttonAdvancedFirmwareUpdate2_Click);
			// 
			// labelAdvancedFirmwareUpdateNewVersionAvailable
			// 
			this.labelAdvancedFirmwareUpdateNewVersionAvailable.Location = new System.Drawing.Point(8, 148);
			this.labelAdvancedFirmwareUpdateNewVersionAvailable.Name = "labelAdvancedFirmwareUpdateNewVersionAvailable";
			this.labelAdvancedFirmwareUpdateNewVersionAvailable.Size = new System.Drawing.Size(568, 20);
			this.labelAdvancedFirmwareUpdateNewVersionAvailable.TabIndex = 6;
			this.labelAdvancedFirmwareUpdateNewVersionAvailable.Text = "";
			// The label has its own Click handler, separate from the Install button that covers
			// part of it when shown.
			this.labelAdvancedFirmwareUpdateNewVersionAvailable.Click += new System.EventHandler(this.labelAdvancedFirmwareUpdateNewVersionAvailable_Click);
			// 
			// linkLabelFirmwareUpdate
			// 
			this.linkLabelFirmwareUpdate.AutoSize = true;
			this.linkLabelFirmwareUpdate.Location = new System.Drawing.Point(8, 178);
			this.linkLabelFirmwareUpdate.Name = "linkLabelFirmwareUpdate";
			this.linkLabelFirmwareUpdate.Size = new System.Drawing.Size(160, 17);
			this.linkLabelFirmwareUpdate.TabIndex = 7;
			this.linkLabelFirmwareUpdate.Text = "Firmware download page";
			// Starts hidden, like the software link above.
			this.linkLabelFirmwareUpdate.Visible = false;
			// Runs only when the visible link text is clicked.
			this.linkLabelFirmwareUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFirmwareUpdate_LinkClicked);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "img";
			// The filter string is one pair of display text and pattern separated by '|', so the
			// dialog offers a single file type, *.img.
			this.openFileDialog.Filter = "Firmware Update (*.img)|*.img";
			// 
			// panelAdvancedVideo
			// 
			this.panelAdvancedVideo.Controls.Add(this.tabControlAdvancedVideoSettings);
			// The fifth and last container in the shared rectangle.
			this.panelAdvancedVideo.Location = new System.Drawing.Point(150, 124);
			this.panelAdvancedVideo.Name = "panelAdvancedVideo";
			this.panelAdvancedVideo.Size = new System.Drawing.Size(600, 344);
			this.panelAdvancedVideo.TabIndex = 104;
			// Hidden at creation, like the other four.
			this.panelAdvancedVideo.Visible = false;
			// 
			// tabControlAdvancedVideoSettings
			// 
			this.tabControlAdvancedVideoSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.tabPageInput,
				this.tabPageTVTuner,
				this.tabPageAdvancedVideoIRBlaster,
				this.tabPageIRChannelTunning,
				this.tabPageIRLearning});
			// The flat tab control is docked to fill the panel. Its pages in collection order are
			// Input (0), TV tuner (1), IR blaster (2), Channel tuning (3) and IR learning (4),
			// matching their TabIndex values.
			this.tabControlAdvancedVideoSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlAdvancedVideoSettings.Name = "tabControlAdvancedVideoSettings";
			this.tabControlAdvancedVideoSettings.TabIndex = 0;
			// Reports switches among the five video pages by the positions listed above.
			this.tabControlAdvancedVideoSettings.SelectedIndexChanged += new System.EventHandler(this.tabControlAdvancedVideoSettings_SelectedIndexChanged);
			// 
			// tabPageInput
			// 
			this.tabPageInput.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelAdvCapInput,
				this.comboBoxVideoInputType,
				this.checkBoxMapTuner,
				this.labelAdvCapBrightness,
				this.trackBarAdvancedVideoBrightness,
				this.labelAdvBrightnessValue,
				this.labelAdvCapContrast,
				this.trackBarAdvancedVideoContrast,
				this.labelAdvContrastValue,
				this.labelAdvCapSaturation,
				this.trackBarAdvancedVideoSaturation,
				this.labelAdvSaturationValue,
				this.labelAdvCapHue,
				this.trackBarAdvancedVideoHue,
				this.labelAdvHueValue,
				this.labelAdvCapVolume,
				this.trackBarVolume,
				this.buttonAdvancedDefault});
			this.tabPageInput.Name = "tabPageInput";
			this.tabPageInput.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageInput.TabIndex = 0;
			this.tabPageInput.Text = "Input";
			// The Input page stacks an input choice, a tuner-mapping check box, five trackbars
			// with their labels, and a Defaults button.
			this.tabPageInput.UseVisualStyleBackColor = true;
			// 
			// labelAdvCapInput
			// 
			this.labelAdvCapInput.Location = new System.Drawing.Point(8, 11);
			this.labelAdvCapInput.Name = "labelAdvCapInput";
			this.labelAdvCapInput.Size = new System.Drawing.Size(60, 17);
			this.labelAdvCapInput.Text = "Input:";
			// 
			// comboBoxVideoInputType
			// 
			this.comboBoxVideoInputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxVideoInputType.Location = new System.Drawing.Point(70, 8);
			this.comboBoxVideoInputType.Name = "comboBoxVideoInputType";
			this.comboBoxVideoInputType.Size = new System.Drawing.Size(200, 21);
			this.comboBoxVideoInputType.TabIndex = 1;
			// Also fires when code sets the selected entry.
			this.comboBoxVideoInputType.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoInputType_SelectedIndexChanged);
			// 
			// checkBoxMapTuner
			// 
			this.checkBoxMapTuner.Location = new System.Drawing.Point(8, 36);
			this.checkBoxMapTuner.Name = "checkBoxMapTuner";
			this.checkBoxMapTuner.Size = new System.Drawing.Size(300, 20);
			this.checkBoxMapTuner.TabIndex = 2;
			this.checkBoxMapTuner.Text = "Map this input to the tuner";
			// Fires on both checking and unchecking.
			this.checkBoxMapTuner.CheckedChanged += new System.EventHandler(this.checkBoxMapTuner_CheckedChanged);
			// 
			// labelAdvCapBrightness
			// 
			this.labelAdvCapBrightness.Location = new System.Drawing.Point(8, 70);
			this.labelAdvCapBrightness.Name = "labelAdvCapBrightness";
			this.labelAdvCapBrightness.Size = new System.Drawing.Size(80, 17);
			this.labelAdvCapBrightness.Text = "Brightness:";
			// 
			// trackBarAdvancedVideoBrightness
			// 
			this.trackBarAdvancedVideoBrightness.AutoSize = false;
			this.trackBarAdvancedVideoBrightness.Location = new System.Drawing.Point(90, 64);
			// Range 0 to 255 gives 256 positions. Minimum and Maximum are set inside the BeginInit
			// and EndInit pair, so their order does not matter.
			this.trackBarAdvancedVideoBrightness.Maximum = 255;
			this.trackBarAdvancedVideoBrightness.Minimum = 0;
			this.trackBarAdvancedVideoBrightness.Name = "trackBarAdvancedVideoBrightness";
			this.trackBarAdvancedVideoBrightness.Size = new System.Drawing.Size(220, 30);
			this.trackBarAdvancedVideoBrightness.TabIndex = 4;
			this.trackBarAdvancedVideoBrightness.TickFrequency = 16;
			this.trackBarAdvancedVideoBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
			// Value 0 matches the "0" text of labelAdvBrightnessValue.
			this.trackBarAdvancedVideoBrightness.Value = 0;
			// Scroll is raised when the user moves the slider with the mouse or keyboard. A Value
			// set by code does not raise it, so code that sets Value must also update the value
			// label.
			this.trackBarAdvancedVideoBrightness.Scroll += new System.EventHandler(this.trackBarAdvancedVideoBrightness_Scroll);
			// 
			// labelAdvBrightnessValue
			// 
			this.labelAdvBrightnessValue.Location = new System.Drawing.Point(316, 70);
			this.labelAdvBrightnessValue.Name = "labelAdvBrightnessValue";
			this.labelAdvBrightnessValue.Size = new System.Drawing.Size(36, 17);
			this.labelAdvBrightnessValue.TabIndex = 5;
			// Initial text "0", the same as the trackbar's initial value.
			this.labelAdvBrightnessValue.Text = "0";
			// 
			// labelAdvCapContrast
			// 
			this.labelAdvCapContrast.Location = new System.Drawing.Point(8, 110);
			this.labelAdvCapContrast.Name = "labelAdvCapContrast";
			this.labelAdvCapContrast.Size = new System.Drawing.Size(80, 17);
			this.labelAdvCapContrast.Text = "Contrast:";
			// 
			// trackBarAdvancedVideoContrast
			// 
			this.trackBarAdvancedVideoContrast.AutoSize = false;
			this.trackBarAdvancedVideoContrast.Location = new System.Drawing.Point(90, 104);
			// Contrast uses the same 0 to 255 range as brightness.
			this.trackBarAdvancedVideoContrast.Maximum = 255;
			this.trackBarAdvancedVideoContrast.Minimum = 0;
			this.trackBarAdvancedVideoContrast.Name = "trackBarAdvancedVideoContrast";
			this.trackBarAdvancedVideoContrast.Size = new System.Drawing.Size(220, 30);
			this.trackBarAdvancedVideoContrast.TabIndex = 7;
			this.trackBarAdvancedVideoContrast.TickFrequency = 16;
			this.trackBarAdvancedVideoContrast.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarAdvancedVideoContrast.Value = 0;
			// Same Scroll behaviour as brightness: only user moves reach the handler.
			this.trackBarAdvancedVideoContrast.Scroll += new System.EventHandler(this.trackBarAdvancedVideoContrast_Scroll);
			// 
			// labelAdvContrastValue
			// 
			this.labelAdvContrastValue.Location = new System.Drawing.Point(316, 110);
			this.labelAdvContrastValue.Name = "labelAdvContrastValue";
			this.labelAdvContrastValue.Size = new System.Drawing.Size(36, 17);
			this.labelAdvContrastValue.TabIndex = 8;
			// Starts as "0" to match the contrast trackbar.
			this.labelAdvContrastValue.Text = "0";
			// 
			// labelAdvCapSaturation
			// 
			this.labelAdvCapSaturation.Location = new System.Drawing.Point(8, 150);
			this.labelAdvCapSaturation.Name = "labelAdvCapSaturation";
			this.labelAdvCapSaturation.Size = new System.Drawing.Size(80, 17);
			this.labelAdvCapSaturation.Text = "Saturation:";
			// 
			// trackBarAdvancedVideoSaturation
			// 
			this.trackBarAdvancedVideoSaturation.AutoSize = false;
			this.trackBarAdvancedVideoSaturation.Location = new System.Drawing.Point(90, 144);
			// Saturation uses the same 0 to 255 range.
			this.trackBarAdvancedVideoSaturation.Maximum = 255;
			this.trackBarAdvancedVideoSaturation.Minimum = 0;
			this.trackBarAdvancedVideoSaturation.Name = "trackBarAdvancedVideoSaturation";
			this.trackBarAdvancedVideoSaturation.Size = new System.Drawing.Size(220, 30);
			this.trackBarAdvancedVideoSaturation.TabIndex = 10;
			this.trackBarAdvancedVideoSaturation.TickFrequency = 16;
			this.trackBarAdvancedVideoSaturation.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarAdvancedVideoSaturation.Value = 0;
			// Only user moves reach this handler.
			this.trackBarAdvancedVideoSaturation.Scroll += new System.EventHandler(this.trackBarAdvancedVideoSaturation_Scroll);
			// 
			// labelAdvSaturationValue
			// 
			this.labelAdvSaturationValue.Location = new System.Drawing.Point(316, 150);
			this.labelAdvSaturationValue.Name = "labelAdvSaturationValue";
			this.labelAdvSaturationValue.Size = new System.Drawing.Size(36, 17);
			this.labelAdvSaturationValue.TabIndex = 11;
			this.labelAdvSaturationValue.Text = "0";
			// 
			// labelAdvCapHue
			// 
			this.labelAdvCapHue.Location = new System.Drawing.Point(8, 190);
			this.labelAdvCapHue.Name = "labelAdvCapHue";
			this.labelAdvCapHue.Size = new System.Drawing.Size(80, 17);
			this.labelAdvCapHue.Text = "Hue:";
			// 
			// trackBarAdvancedVideoHue
			// 
			this.trackBarAdvancedVideoHue.AutoSize = false;
			this.trackBarAdvancedVideoHue.Location = new System.Drawing.Point(90, 184);
			// Hue also uses the 0 to 255 range.
			this.trackBarAdvancedVideoHue.Maximum = 255;
			this.trackBarAdvancedVideoHue.Minimum = 0;
			this.trackBarAdvancedVideoHue.Name = "trackBarAdvancedVideoHue";
			this.trackBarAdvancedVideoHue.Size = new System.Drawing.Size(220, 30);
			this.trackBarAdvancedVideoHue.TabIndex = 13;
			this.trackBarAdvancedVideoHue.TickFrequency = 16;
			this.trackBarAdvancedVideoHue.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarAdvancedVideoHue.Value = 0;
			// As with the other video trackbars, setting Value in code does not call this handler.
			this.trackBarAdvancedVideoHue.Scroll += new System.EventHandler(this.trackBarAdvancedVideoHue_Scroll);
			// 
			// labelAdvHueValue
			// 
			this.labelAdvHueValue.Location = new System.Drawing.Point(316, 190);
			this.labelAdvHueValue.Name = "labelAdvHueValue";
			this.labelAdvHueValue.Size = new System.Drawing.Size(36, 17);
			this.labelAdvHueValue.TabIndex = 14;
			// Starts as "0" to match the hue trackbar.
			this.labelAdvHueValue.Text = "0";
			// 
			// labelAdvCapVolume
			// 
			this.labelAdvCapVolume.Location = new System.Drawing.Point(8, 230);
			this.labelAdvCapVolume.Name = "labelAdvCapVolume";
			this.labelAdvCapVolume.Size = new System.Drawing.Size(80, 17);
			this.labelAdvCapVolume.Text = "Volume:";
			// 
			// trackBarVolume
			// 
			this.trackBarVolume.AutoSize = false;
			this.trackBarVolume.Location = new System.Drawing.Point(90, 224);
			// Volume runs 0 to 100, unlike the 0 to 255 range of the four picture trackbars. There
			// is no value label for volume on this page.
			this.trackBarVolume.Maximum = 100;
			this.trackBarVolume.Minimum = 0;
			this.trackBarVolume.Name = "trackBarVolume";
			this.trackBarVolume.Size = new System.Drawing.Size(220, 30);
			this.trackBarVolume.TabIndex = 16;
			this.trackBarVolume.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarVolume.Value = 0;
			// Scroll is raised only for user moves.
			this.trackBarVolume.Scroll += new System.EventHandler(this.trackBarVolume_Scroll);
			// 
			// buttonAdvancedDefault
			// 
			this.buttonAdvancedDefault.Location = new System.Drawing.Point(8, 276);
			this.buttonAdvancedDefault.Name = "buttonAdvancedDefault";
			this.buttonAdvancedDefault.Size = new System.Drawing.Size(100, 26);
			this.buttonAdvancedDefault.TabIndex = 17;
			this.buttonAdvancedDefault.Text = "Defaults";
			// Clicking Defaults runs this handler. If it sets trackbar values, Scroll is not
			// raised for them.
			this.buttonAdvancedDefault.Click += new System.EventHandler(this.buttonAdvancedDefault_Click);
			// 
			// tabPageTVTuner
			// 
			this.tabPageTVTuner.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.groupBoxAdvTunerSignal,
				this.labelAdvCapCountry,
				this.comboBoxAdvancedVideoCountry,
				this.labelAdvCapTVFormat,
				this.comboBoxAdvancedVideoTVFormat,
				this.labelAdvCapTunerChannel,
				this.comboBoxAdvChannelList,
				this.buttonAdvancedVideoTabScan,
				this.progressBarAdvancedVideoScanChannels});
			this.tabPageTVTuner.Name = "tabPageTVTuner";
			this.tabPageTVTuner.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTVTuner.TabIndex = 1;
			this.tabPageTVTuner.Text = "TV tuner";
			// The TV tuner page holds the signal choice group, country, TV format, channel list, a
			// Scan button and a progress bar.
			this.tabPageTVTuner.UseVisualStyleBackColor = true;
			// TabPage Click fires on clicks in the empty area of the page, not on its tab.
			this.tabPageTVTuner.Click += new System.EventHandler(this.tabPageTVTuner_Click);
			// 
			// groupBoxAdvTunerSignal
			// 
			this.groupBoxAdvTunerSignal.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.radioButtonAdvancedVideoAntenna,
				this.radioButtonAdvancedVideoCable,
				this.radioButtonExternalDevice,
				this.comboBoxAdvancedVideoFixedToChannel});
			this.groupBoxAdvTunerSignal.Location = new System.Drawing.Point(8, 4);
			this.groupBoxAdvTunerSignal.Name = "groupBoxAdvTunerSignal";
			this.groupBoxAdvTunerSignal.Size = new System.Drawing.Size(350, 96);
			this.groupBoxAdvTunerSignal.TabIndex = 0;
			// Spans 350 x 96 and holds three signal choices plus the fixed-channel combo box on
			// the third row.
			this.groupBoxAdvTunerSignal.Text = "Signal";
			// 
			// radioButtonAdvancedVideoAntenna
			// 
			this.radioButtonAdvancedVideoAntenna.Checked = true;
			this.radioButtonAdvancedVideoAntenna.Location = new System.Drawing.Point(10, 18);
			this.radioButtonAdvancedVideoAntenna.Name = "radioButtonAdvancedVideoAntenna";
			this.radioButtonAdvancedVideoAntenna.Size = new System.Drawing.Size(190, 20);
			this.radioButtonAdvancedVideoAntenna.TabIndex = 0;
			this.radioButtonAdvancedVideoAntenna.Text = "Antenna";
			// All three signal buttons have CheckedChanged handlers, so each switch raises two
			// events, one on the old choice and one on the new.
			this.radioButtonAdvancedVideoAntenna.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedVideoAntenna_CheckedChanged);
			// 
			// radioButtonAdvancedVideoCable
			// 
			this.radioButtonAdvancedVideoCable.Location = new System.Drawing.Point(10, 42);
			this.radioButtonAdvancedVideoCable.Name = "radioButtonAdvancedVideoCable";
			this.radioButtonAdvancedVideoCable.Size = new System.Drawing.Size(190, 20);
			this.radioButtonAdvancedVideoCable.TabIndex = 1;
			this.radioButtonAdvancedVideoCable.Text = "Cable";
			this.radioButtonAdvancedVideoCable.CheckedChanged += new System.EventHandler(this.radioButtonAdvancedVideoCable_CheckedChanged);
			// 
			// radioButtonExternalDevice
			// 
			this.radioButtonExternalDevice.Location = new System.Drawing.Point(10, 66);
			this.radioButtonExternalDevice.Name = "radioButtonExternalDevice";
			this.radioButtonExternalDevice.Size = new System.Drawing.Size(190, 20);
			this.radioButtonExternalDevice.TabIndex = 2;
			this.radioButtonExternalDevice.Text = "External device on channel:";
			this.radioButtonExternalDevice.CheckedChanged += new System.EventHandler(this.radioButtonExternalDevice_CheckedChanged);
			// 
			// comboBoxAdvancedVideoFixedToChannel
			// 
			this.comboBoxAdvancedVideoFixedToChannel.Items.AddRange(new object[] {
            "3",
            "4"});
			// The items are the strings "3" and "4", so SelectedIndex 0 means "3" and 1 means "4".
			// Placing a combo box in the same group box does not affect which radio button is
			// checked.
			this.comboBoxAdvancedVideoFixedToChannel.Location = new System.Drawing.Point(205, 65);
			this.comboBoxAdvancedVideoFixedToChannel.Name = "comboBoxAdvancedVideoFixedToChannel";
			this.comboBoxAdvancedVideoFixedToChannel.Size = new System.Drawing.Size(70, 21);
			this.comboBoxAdvancedVideoFixedToChannel.TabIndex = 3;
			// SelectedIndexChanged fires only when a listed item becomes selected. Text typed into
			// this editable box that matches no item does not raise it.
			this.comboBoxAdvancedVideoFixedToChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedVideoFixedToChannel_SelectedIndexChanged);
			// 
			// labelAdvCapCountry
			// 
			this.labelAdvCapCountry.Location = new System.Drawing.Point(8, 110);
			this.labelAdvCapCountry.Name = "labelAdvCapCountry";
			this.labelAdvCapCountry.Size = new System.Drawing.Size(90, 17);
			this.labelAdvCapCountry.Text = "Country:";
			// 
			// comboBoxAdvancedVideoCountry
			// 
			this.comboBoxAdvancedVideoCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// A drop-down list for country; its entries come from run-time code.
			this.comboBoxAdvancedVideoCountry.Location = new System.Drawing.Point(100, 107);
			this.comboBoxAdvancedVideoCountry.Name = "comboBoxAdvancedVideoCountry";
			this.comboBoxAdvancedVideoCountry.Size = new System.Drawing.Size(250, 21);
			this.comboBoxAdvancedVideoCountry.TabIndex = 2;
			// Also fires when code sets SelectedIndex.
			this.comboBoxAdvancedVideoCountry.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedVideoCountry_SelectedIndexChanged);
			// 
			// labelAdvCapTVFormat
			// 
			this.labelAdvCapTVFormat.Location = new System.Drawing.Point(8, 140);
			this.labelAdvCapTVFormat.Name = "labelAdvCapTVFormat";
			this.labelAdvCapTVFormat.Size = new System.Drawing.Size(90, 17);
			this.labelAdvCapTVFormat.Text = "TV format:";
			// 
			// comboBoxAdvancedVideoTVFormat
			// 
			this.comboBoxAdvancedVideoTVFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// A drop-down list for TV format, directly below the country list.
			this.comboBoxAdvancedVideoTVFormat.Location = new System.Drawing.Point(100, 137);
			this.comboBoxAdvancedVideoTVFormat.Name = "comboBoxAdvancedVideoTVFormat";
			this.comboBoxAdvancedVideoTVFormat.Size = new System.Drawing.Size(250, 21);
			this.comboBoxAdvancedVideoTVFormat.TabIndex = 4;
			this.comboBoxAdvancedVideoTVFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedVideoTVFormat_SelectedIndexChanged);
			// 
			// labelAdvCapTunerChannel
			// 
			this.labelAdvCapTunerChannel.Location = new System.Drawing.Point(8, 170);
			this.labelAdvCapTunerChannel.Name = "labelAdvCapTunerChannel";
			this.labelAdvCapTunerChannel.Size = new System.Drawing.Size(90, 17);
			this.labelAdvCapTunerChannel.Text = "Channel:";
			// 
			// comboBoxAdvChannelList
			// 
			this.comboBoxAdvChannelList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// A drop-down list for channels, 100 pixels wide, with the Scan button to its right.
			this.comboBoxAdvChannelList.Location = new System.Drawing.Point(100, 167);
			this.comboBoxAdvChannelList.Name = "comboBoxAdvChannelList";
			this.comboBoxAdvChannelList.Size = new System.Drawing.Size(100, 21);
			this.comboBoxAdvChannelList.TabIndex = 6;
			this.comboBoxAdvChannelList.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvChannelList_SelectedIndexChanged);
			// 
			// buttonAdvancedVideoTabScan
			// 
			this.buttonAdvancedVideoTabScan.Location = new System.Drawing.Point(210, 165);
			this.buttonAdvancedVideoTabScan.Name = "buttonAdvancedVideoTabScan";
			this.buttonAdvancedVideoTabScan.Size = new System.Drawing.Size(90, 25);
			this.buttonAdvancedVideoTabScan.TabIndex = 7;
			this.buttonAdvancedVideoTabScan.Text = "Scan";
			// The Scan handler is the only trigger for a scan on this page.
			this.buttonAdvancedVideoTabScan.Click += new System.EventHandler(this.buttonAdvancedVideoTabScan_Click);
			// 
			// progressBarAdvancedVideoScanChannels
			// 
			this.progressBarAdvancedVideoScanChannels.Location = new System.Drawing.Point(8, 200);
			// No Maximum is set, so the bar keeps the default range 0 to 100.
			this.progressBarAdvancedVideoScanChannels.Name = "progressBarAdvancedVideoScanChannels";
			this.progressBarAdvancedVideoScanChannels.Size = new System.Drawing.Size(576, 18);
			this.progressBarAdvancedVideoScanChannels.TabIndex = 8;
			// 
			// tabPageAdvancedVideoIRBlaster
			// 
			this.tabPageAdvancedVideoIRBlaster.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelAdvCapDeviceType,
				this.comboBoxAdvancedVideoDeviceList,
				this.labelAdvCapBrand,
				this.comboBoxAdvancedVideoBrand,
				this.radioButtonAdvSelectbyModel,
				this.comboBoxAdvancedVideoModel,
				this.radioButtonAdvSelectbyCode,
				this.comboBoxAdvancedVideoIRCode,
				this.buttonAdvancedVideoTestNextCode,
				this.labelAdvCapCommand,
				this.comboBoxAdvancedVideoButtons,
				this.buttonAdvancedVideoTest,
				this.checkBoxAdvShowAllCommands,
				this.labelAdvCapCommandDuration,
				this.trackBarCommandDuration,
				this.labelCommandDurationValue,
				this.buttonCommandDurationHelp,
				this.labelAdvCapUserCode,
				this.textBoxIRAdvancedUserCode,
				this.buttonADvancedIRUserCodeUpdate});
			this.tabPageAdvancedVideoIRBlaster.Name = "tabPageAdvancedVideoIRBlaster";
			this.tabPageAdvancedVideoIRBlaster.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAdvancedVideoIRBlaster.TabIndex = 2;
			this.tabPageAdvancedVideoIRBlaster.Text = "IR blaster";
			// The IR blaster page works down from device type to brand, then a model or code
			// choice, a command with Test, a key-duration trackbar and a manual IR code entry.
			this.tabPageAdvancedVideoIRBlaster.UseVisualStyleBackColor = true;
			// 
			// labelAdvCapDeviceType
			// 
			this.labelAdvCapDeviceType.Location = new System.Drawing.Point(8, 11);
			this.labelAdvCapDeviceType.Name = "labelAdvCapDeviceType";
			this.labelAdvCapDeviceType.Size = new System.Drawing.Size(90, 17);
			this.labelAdvCapDeviceType.Text = "Device type:";
			// 
			// comboBoxAdvancedVideoDeviceList
			// 
			this.comboBoxAdvancedVideoDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAdvancedVideoDeviceList.Location = new System.Drawing.Point(100, 8);
			this.comboBoxAdvancedVideoDeviceList.Name = "comboBoxAdvancedVideoDeviceList";
			this.comboBoxAdvancedVideoDeviceList.Size = new System.Drawing.Size(250, 21);
			this.comboBoxAdvancedVideoDeviceList.TabIndex = 1;
			// Also fires when code changes the selection.
			this.comboBoxAdvancedVideoDeviceList.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedVideoDeviceList_SelectedIndexChanged);
			// 
			// labelAdvCapBrand
			// 
			this.labelAdvCapBrand.Location = new System.Drawing.Point(8, 39);
			this.labelAdvCapBrand.Name = "labelAdvCapBrand";
			this.labelAdvCapBrand.Size = new System.Drawing.Size(90, 17);
			this.labelAdvCapBrand.Text = "Brand:";
			// 
			// comboBoxAdvancedVideoBrand
			// 
			this.comboBoxAdvancedVideoBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAdvancedVideoBrand.Location = new System.Drawing.Point(100, 36);
			this.comboBoxAdvancedVideoBrand.Name = "comboBoxAdvancedVideoBrand";
			this.comboBoxAdvancedVideoBrand.Size = new System.Drawing.Size(250, 21);
			this.comboBoxAdvancedVideoBrand.TabIndex = 3;
			// Fires for each brand pick, including picks made by code.
			this.comboBoxAdvancedVideoBrand.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedVideoBrand_SelectedIndexChanged);
			// 
			// radioButtonAdvSelectbyModel
			// 
			this.radioButtonAdvSelectbyModel.Checked = true;
			this.radioButtonAdvSelectbyModel.Location = new System.Drawing.Point(8, 65);
			this.radioButtonAdvSelectbyModel.Name = "radioButtonAdvSelectbyModel";
			this.radioButtonAdvSelectbyModel.Size = new System.Drawing.Size(90, 20);
			this.radioButtonAdvSelectbyModel.TabIndex = 4;
			this.radioButtonAdvSelectbyModel.Text = "Model:";
			// Both selection-mode buttons have CheckedChanged handlers, so each switch raises two
			// events.
			this.radioButtonAdvSelectbyModel.CheckedChanged += new System.EventHandler(this.radioButtonAdvSelectbyModel_CheckedChanged);
			// 
			// comboBoxAdvancedVideoModel
			// 
			this.comboBoxAdvancedVideoModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAdvancedVideoModel.Location = new System.Drawing.Point(100, 64);
			this.comboBoxAdvancedVideoModel.Name = "comboBoxAdvancedVideoModel";
			this.comboBoxAdvancedVideoModel.Size = new System.Drawing.Size(250, 21);
			this.comboBoxAdvancedVideoModel.TabIndex = 5;
			// A drop-down list of models beside the "Model" radio button.
			this.comboBoxAdvancedVideoModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedVideoModel_SelectedIndexChanged);
			// 
			// radioButtonAdvSelectbyCode
			// 
			this.radioButtonAdvSelectbyCode.Location = new System.Drawing.Point(8, 93);
			this.radioButtonAdvSelectbyCode.Name = "radioButtonAdvSelectbyCode";
			this.radioButtonAdvSelectbyCode.Size = new System.Drawing.Size(90, 20);
			this.radioButtonAdvSelectbyCode.TabIndex = 6;
			this.radioButtonAdvSelectbyCode.Text = "Code:";
			// The "Code" choice sits on the row below "Model".
			this.radioButtonAdvSelectbyCode.CheckedChanged += new System.EventHandler(this.radioButtonAdvSelectbyCode_CheckedChanged);
			// 
			// comboBoxAdvancedVideoIRCode
			// 
			this.comboBoxAdvancedVideoIRCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAdvancedVideoIRCode.Location = new System.Drawing.Point(100, 92);
			this.comboBoxAdvancedVideoIRCode.Name = "comboBoxAdvancedVideoIRCode";
			this.comboBoxAdvancedVideoIRCode.Size = new System.Drawing.Size(250, 21);
			this.comboBoxAdvancedVideoIRCode.TabIndex = 7;
			// A drop-down list of codes beside the "Code" radio button.
			this.comboBoxAdvancedVideoIRCode.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedVideoIRCode_SelectedIndexChanged);
			// 
			// buttonAdvancedVideoTestNextCode
			// 
			this.buttonAdvancedVideoTestNextCode.Location = new System.Drawing.Point(100, 120);
			this.buttonAdvancedVideoTestNextCode.Name = "buttonAdvancedVideoTestNextCode";
			this.buttonAdvancedVideoTestNextCode.Size = new System.Drawing.Size(120, 25);
			this.buttonAdvancedVideoTestNextCode.TabIndex = 8;
			this.buttonAdvancedVideoTestNextCode.Text = "Next code";
			// Placed under the code list at x 100, with the "Next code" label.
			this.buttonAdvancedVideoTestNextCode.Click += new System.EventHandler(this.buttonAdvancedVideoTestNextCode_Click);
			// 
			// labelAdvCapCommand
			// 
			this.labelAdvCapCommand.Location = new System.Drawing.Point(8, 159);
			this.labelAdvCapCommand.Name = "labelAdvCapCommand";
			this.labelAdvCapCommand.Size = new System.Drawing.Size(90, 17);
			this.labelAdvCapCommand.Text = "Command:";
			// 
			// comboBoxAdvancedVideoButtons
			// 
			this.comboBoxAdvancedVideoButtons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAdvancedVideoButtons.Location = new System.Drawing.Point(100, 156);
			this.comboBoxAdvancedVideoButtons.Name = "comboBoxAdvancedVideoButtons";
			this.comboBoxAdvancedVideoButtons.Size = new System.Drawing.Size(250, 21);
			this.comboBoxAdvancedVideoButtons.TabIndex = 10;
			// The command list that the Test button to its right works with.
			this.comboBoxAdvancedVideoButtons.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedVideoButtons_SelectedIndexChanged);
			// 
			// buttonAdvancedVideoTest
			// 
			this.buttonAdvancedVideoTest.Location = new System.Drawing.Point(360, 154);
			this.buttonAdvancedVideoTest.Name = "buttonAdvancedVideoTest";
			this.buttonAdvancedVideoTest.Size = new System.Drawing.Size(90, 25);
			this.buttonAdvancedVideoTest.TabIndex = 11;
			this.buttonAdvancedVideoTest.Text = "Test";
			// The Test handler runs only on a click; this method sets up no other trigger.
			this.buttonAdvancedVideoTest.Click += new System.EventHandler(this.buttonAdvancedVideoTest_Click);
			// 
			// checkBoxAdvShowAllCommands
			// 
			this.checkBoxAdvShowAllCommands.Location = new System.Drawing.Point(460, 157);
			this.checkBoxAdvShowAllCommands.Name = "checkBoxAdvShowAllCommands";
			this.checkBoxAdvShowAllCommands.Size = new System.Drawing.Size(125, 20);
			this.checkBoxAdvShowAllCommands.TabIndex = 12;
			this.checkBoxAdvShowAllCommands.Text = "All commands";
			// "All commands" starts unchecked and raises CheckedChanged on each toggle.
			this.checkBoxAdvShowAllCommands.CheckedChanged += new System.EventHandler(this.checkBoxAdvShowAllCommands_CheckedChanged);
			// 
			// labelAdvCapCommandDuration
			// 
			this.labelAdvCapCommandDuration.Location = new System.Drawing.Point(8, 194);
			this.labelAdvCapCommandDuration.Name = "labelAdvCapCommandDuration";
			this.labelAdvCapCommandDuration.Size = new System.Drawing.Size(90, 17);
			this.labelAdvCapCommandDuration.Text = "Key duration:";
			// 
			// trackBarCommandDuration
			// 
			this.trackBarCommandDuration.AutoSize = false;
			this.trackBarCommandDuration.Location = new System.Drawing.Point(100, 188);
			// Range 0 to 750 gives 751 positions. Value starts at 0, matching
			// labelCommandDurationValue's "0".
			this.trackBarCommandDuration.Maximum = 750;
			this.trackBarCommandDuration.Minimum = 0;
			this.trackBarCommandDuration.Name = "trackBarCommandDuration";
			this.trackBarCommandDuration.Size = new System.Drawing.Size(250, 30);
			this.trackBarCommandDuration.TabIndex = 14;
			this.trackBarCommandDuration.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarCommandDuration.Value = 0;
			// Only user moves of the slider raise Scroll.
			this.trackBarCommandDuration.Scroll += new System.EventHandler(this.trackBarCommandDuration_Scroll);
			// MouseMove fires for every pointer movement over the trackbar, whether or not the
			// slider is being dragged.
			this.trackBarCommandDuration.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trackBarCommandDuration_MouseMove);
			// 
			// labelCommandDurationValue
			// 
			this.labelCommandDurationValue.Location = new System.Drawing.Point(360, 194);
			this.labelCommandDurationValue.Name = "labelCommandDurationValue";
			this.labelCommandDurationValue.Size = new System.Drawing.Size(50, 17);
			this.labelCommandDurationValue.TabIndex = 15;
			// Initial "0", matching the command-duration trackbar.
			this.labelCommandDurationValue.Text = "0";
			// 
			// buttonCommandDurationHelp
			// 
			this.buttonCommandDurationHelp.Location = new System.Drawing.Point(420, 190);
			this.buttonCommandDurationHelp.Name = "buttonCommandDurationHelp";
			this.buttonCommandDurationHelp.Size = new System.Drawing.Size(24, 24);
			this.buttonCommandDurationHelp.TabIndex = 16;
			this.buttonCommandDurationHelp.Text = "?";
			this.buttonCommandDurationHelp.Click += new System.EventHandler(this.buttonCommandDurationHelp_Click);
			// The help button has both a Click handler and a MouseMove handler.
			this.buttonCommandDurationHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCommandDurationHelp_MouseMove);
			// 
			// labelAdvCapUserCode
			// 
			this.labelAdvCapUserCode.Location = new System.Drawing.Point(8, 236);
			this.labelAdvCapUserCode.Name = "labelAdvCapUserCode";
			this.labelAdvCapUserCode.Size = new System.Drawing.Size(90, 17);
			this.labelAdvCapUserCode.Text = "IR code:";
			// 
			// textBoxIRAdvancedUserCode
			// 
			this.textBoxIRAdvancedUserCode.Location = new System.Drawing.Point(100, 233);
			this.textBoxIRAdvancedUserCode.Name = "textBoxIRAdvancedUserCode";
			this.textBoxIRAdvancedUserCode.Size = new System.Drawing.Size(100, 20);
			// No MaxLength is set, so the code field accepts any length of typed text.
			this.textBoxIRAdvancedUserCode.TabIndex = 18;
			// 
			// buttonADvancedIRUserCodeUpdate
			// 
			this.buttonADvancedIRUserCodeUpdate.Location = new System.Drawing.Point(210, 231);
			this.buttonADvancedIRUserCodeUpdate.Name = "buttonADvancedIRUserCodeUpdate";
			this.buttonADvancedIRUserCodeUpdate.Size = new System.Drawing.Size(110, 25);
			this.buttonADvancedIRUserCodeUpdate.TabIndex = 19;
			this.buttonADvancedIRUserCodeUpdate.Text = "Use this code";
			// Wired to use the typed code; the typed text is not checked in this method.
			this.buttonADvancedIRUserCodeUpdate.Click += new System.EventHandler(this.buttonADvancedIRUserCodeUpdate_Click);
			// 
			// tabPageIRChannelTunning
			// 
			this.tabPageIRChannelTunning.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelAdvCapChannelDigits,
				this.comboBoxAdvancedIPChannelPadding,
				this.checkBoxAdvancedIREnterFollows,
				this.labelAdvCapKeySpeed,
				this.trackBarsScanningSpeed,
				this.labelAdvCapTuneChannel,
				this.numericUpDownChannel,
				this.buttonAdvancedIRTunning});
			this.tabPageIRChannelTunning.Name = "tabPageIRChannelTunning";
			this.tabPageIRChannelTunning.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIRChannelTunning.TabIndex = 3;
			this.tabPageIRChannelTunning.Text = "Channel tuning";
			// The channel-tuning page sets how digits are sent (count, Enter, key speed) and gives
			// a channel number with a Tune button.
			this.tabPageIRChannelTunning.UseVisualStyleBackColor = true;
			// Fires when the empty area of the page is clicked, not when its tab is clicked.
			this.tabPageIRChannelTunning.Click += new System.EventHandler(this.tabPageIRChannelTunning_Click);
			// 
			// labelAdvCapChannelDigits
			// 
			this.labelAdvCapChannelDigits.Location = new System.Drawing.Point(8, 11);
			this.labelAdvCapChannelDigits.Name = "labelAdvCapChannelDigits";
			this.labelAdvCapChannelDigits.Size = new System.Drawing.Size(120, 17);
			this.labelAdvCapChannelDigits.Text = "Channel digits:";
			// 
			// comboBoxAdvancedIPChannelPadding
			// 
			this.comboBoxAdvancedIPChannelPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// The entries are the strings "1" to "4", so SelectedIndex is always one less than the
			// digit count; picking "3" gives SelectedIndex 2.
			this.comboBoxAdvancedIPChannelPadding.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
			this.comboBoxAdvancedIPChannelPadding.Location = new System.Drawing.Point(130, 8);
			this.comboBoxAdvancedIPChannelPadding.Name = "comboBoxAdvancedIPChannelPadding";
			this.comboBoxAdvancedIPChannelPadding.Size = new System.Drawing.Size(100, 21);
			this.comboBoxAdvancedIPChannelPadding.TabIndex = 1;
			// No SelectedIndex is set here, so the list starts with no entry selected (index -1)
			// until code or the user picks one.
			this.comboBoxAdvancedIPChannelPadding.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdvancedIPChannelPadding_SelectedIndexChanged);
			// 
			// checkBoxAdvancedIREnterFollows
			// 
			this.checkBoxAdvancedIREnterFollows.Location = new System.Drawing.Point(8, 38);
			this.checkBoxAdvancedIREnterFollows.Name = "checkBoxAdvancedIREnterFollows";
			this.checkBoxAdvancedIREnterFollows.Size = new System.Drawing.Size(300, 20);
			this.checkBoxAdvancedIREnterFollows.TabIndex = 2;
			this.checkBoxAdvancedIREnterFollows.Text = "Send Enter after the channel number";
			// Fires on both checking and unchecking.
			this.checkBoxAdvancedIREnterFollows.CheckedChanged += new System.EventHandler(this.checkBoxAdvancedIREnterFollows_CheckedChanged);
			// 
			// labelAdvCapKeySpeed
			// 
			this.labelAdvCapKeySpeed.Location = new System.Drawing.Point(8, 74);
			this.labelAdvCapKeySpeed.Name = "labelAdvCapKeySpeed";
			this.labelAdvCapKeySpeed.Size = new System.Drawing.Size(120, 17);
			this.labelAdvCapKeySpeed.Text = "Key speed:";
			// 
			// trackBarsScanningSpeed
			// 
			this.trackBarsScanningSpeed.AutoSize = false;
			this.trackBarsScanningSpeed.Location = new System.Drawing.Point(130, 66);
			// Range 0 to 10 gives 11 speed steps. Value starts at 0 below.
			this.trackBarsScanningSpeed.Maximum = 10;
			this.trackBarsScanningSpeed.Minimum = 0;
			this.trackBarsScanningSpeed.Name = "trackBarsScanningSpeed";
			this.trackBarsScanningSpeed.Size = new System.Drawing.Size(220, 30);
			this.trackBarsScanningSpeed.TabIndex = 4;
			this.trackBarsScanningSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarsScanningSpeed.Value = 0;
			// Only user moves of the slider raise Scroll.
			this.trackBarsScanningSpeed.Scroll += new System.EventHandler(this.trackBarsScanningSpeed_Scroll);
			// 
			// labelAdvCapTuneChannel
			// 
			this.labelAdvCapTuneChannel.Location = new System.Drawing.Point(8, 114);
			this.labelAdvCapTuneChannel.Name = "labelAdvCapTuneChannel";
			this.labelAdvCapTuneChannel.Size = new System.Drawing.Size(120, 17);
			this.labelAdvCapTuneChannel.Text = "Channel:";
			// 
			// numericUpDownChannel
			// 
			this.numericUpDownChannel.Location = new System.Drawing.Point(130, 111);
			// The int[] is the four-part Decimal layout of low, middle and high 32 bits plus
			// flags. {99999, 0, 0, 0} is 99999 with scale 0 and a positive sign.
			this.numericUpDownChannel.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			// The same layout gives a minimum of 1, so channel 0 cannot be entered.
			this.numericUpDownChannel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownChannel.Name = "numericUpDownChannel";
			this.numericUpDownChannel.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownChannel.TabIndex = 6;
			// Value 1 is set before the ValueChanged handler is attached, so this starting value
			// does not call the handler.
			this.numericUpDownChannel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// ValueChanged fires for arrow clicks, committed typing, and values set by code.
			this.numericUpDownChannel.ValueChanged += new System.EventHandler(this.numericUpDownChannel_Changed);
			// 
			// buttonAdvancedIRTunning
			// 
			this.buttonAdvancedIRTunning.Location = new System.Drawing.Point(220, 109);
			this.buttonAdvancedIRTunning.Name = "buttonAdvancedIRTunning";
			this.buttonAdvancedIRTunning.Size = new System.Drawing.Size(100, 25);
			this.buttonAdvancedIRTunning.TabIndex = 7;
			this.buttonAdvancedIRTunning.Text = "Tune";
			// The Tune handler is the only trigger for tuning on this page.
			this.buttonAdvancedIRTunning.Click += new System.EventHandler(this.buttonAdvancedIRTunning_Click);
			// 
			// tabPageIRLearning
			// 
			this.tabPageIRLearning.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelAdvCapLearnCategory,
				this.comboBoxLearningDeviceCategory,
				this.labelAdvCapCommands,
				this.listBoxCommands,
				this.labelAdvCapLearned,
				this.listBoxLearnedCommands,
				this.buttonLearn,
				this.buttonLearnTest,
				this.buttonClear,
				this.buttonClearAll,
				this.buttonLearnApply,
				this.buttonLearnImport,
				this.buttonLearnExport,
				this.checkBoxLearnCommandDuration,
				this.labelLearnCommandDuration,
				this.tcctrackbarLearnCommandDuration,
				this.trackBarLearnCommandDuration,
				this.labelLearnCommandDurationValue,
				this.tccbuttonLearnCommandDurationHelp,
				this.buttonLearnCommandDurationHelp});
			this.tabPageIRLearning.Name = "tabPageIRLearning";
			this.tabPageIRLearning.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIRLearning.TabIndex = 4;
			this.tabPageIRLearning.Text = "IR learning";
			// The IR learning page has a category list, a list of commands and a list of learned
			// commands, a row of seven buttons at y 220, and a continuous-key-mode duration row.
			this.tabPageIRLearning.UseVisualStyleBackColor = true;
			// 
			// labelAdvCapLearnCategory
			// 
			this.labelAdvCapLearnCategory.Location = new System.Drawing.Point(8, 11);
			this.labelAdvCapLearnCategory.Name = "labelAdvCapLearnCategory";
			this.labelAdvCapLearnCategory.Size = new System.Drawing.Size(100, 17);
			this.labelAdvCapLearnCategory.Text = "Device category:";
			// 
			// comboBoxLearningDeviceCategory
			// 
			this.comboBoxLearningDeviceCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLearningDeviceCategory.Location = new System.Drawing.Point(110, 8);
			this.comboBoxLearningDeviceCategory.Name = "comboBoxLearningDeviceCategory";
			this.comboBoxLearningDeviceCategory.Size = new System.Drawing.Size(240, 21);
			this.comboBoxLearningDeviceCategory.TabIndex = 1;
			// Fires when the user or code changes the selected category.
			this.comboBoxLearningDeviceCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxLearningDeviceCategory_SelectedIndexChanged);
			// 
			// labelAdvCapCommands
			// 
			this.labelAdvCapCommands.Location = new System.Drawing.Point(8, 36);
			this.labelAdvCapCommands.Name = "labelAdvCapCommands";
			this.labelAdvCapCommands.Size = new System.Drawing.Size(180, 17);
			this.labelAdvCapCommands.Text = "Commands:";
			// 
			// listBoxCommands
			// 
			this.listBoxCommands.Location = new System.Drawing.Point(8, 54);
			this.listBoxCommands.Name = "listBoxCommands";
			// ListBox keeps IntegralHeight true by default, so the actual height can be cut down
			// to a whole number of rows and end a little above the 160 given here.
			this.listBoxCommands.Size = new System.Drawing.Size(180, 160);
			this.listBoxCommands.TabIndex = 3;
			// Fires on each change of the selected command.
			this.listBoxCommands.SelectedIndexChanged += new System.EventHandler(this.listBoxCommands_SelectedIndexChanged);
			// 
			// labelAdvCapLearned
			// 
			this.labelAdvCapLearned.Location = new System.Drawing.Point(196, 36);
			this.labelAdvCapLearned.Name = "labelAdvCapLearned";
			this.labelAdvCapLearned.Size = new System.Drawing.Size(160, 17);
			this.labelAdvCapLearned.Text = "Learned commands:";
			// 
			// listBoxLearnedCommands
			// 
			this.listBoxLearnedCommands.Location = new System.Drawing.Point(196, 54);
			this.listBoxLearnedCommands.Name = "listBoxLearnedCommands";
			// Same size as the command list, starting at x 196 to the right of it.
			this.listBoxLearnedCommands.Size = new System.Drawing.Size(160, 160);
			this.listBoxLearnedCommands.TabIndex = 5;
			// Fires on each change of the selected learned command.
			this.listBoxLearnedCommands.SelectedIndexChanged += new System.EventHandler(this.listBoxLearnedCommands_SelectedIndexChanged);
			// 
			// buttonLearn
			// 
			this.buttonLearn.Location = new System.Drawing.Point(8, 220);
			this.buttonLearn.Name = "buttonLearn";
			this.buttonLearn.Size = new System.Drawing.Size(80, 25);
			this.buttonLearn.TabIndex = 6;
			this.buttonLearn.Text = "Learn";
			// The seven buttons on this row run from x 8 to x 586, each wired to its own Click
			// handler.
			this.buttonLearn.Click += new System.EventHandler(this.buttonLearn_Click);
			// 
			// buttonLearnTest
			// 
			this.buttonLearnTest.Location = new System.Drawing.Point(92, 220);
			this.buttonLearnTest.Name = "buttonLearnTest";
			this.buttonLearnTest.Size = new System.Drawing.Size(80, 25);
			this.buttonLearnTest.TabIndex = 7;
			this.buttonLearnTest.Text = "Test";
			// Test on the learning page is a separate button from Test on the IR blaster page,
			// with its own handler.
			this.buttonLearnTest.Click += new System.EventHandler(this.buttonLearnTest_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point(176, 220);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(80, 25);
			this.buttonClear.TabIndex = 8;
			this.buttonClear.Text = "Clear";
			// Clear and Clear all are separate buttons, each with its own Click handler.
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// buttonClearAll
			// 
			this.buttonClearAll.Location = new System.Drawing.Point(260, 220);
			this.buttonClearAll.Name = "buttonClearAll";
			this.buttonClearAll.Size = new System.Drawing.Size(80, 25);
			this.buttonClearAll.TabIndex = 9;
			this.buttonClearAll.Text = "Clear all";
			this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
			// 
			// buttonLearnApply
			// 
			this.buttonLearnApply.Location = new System.Drawing.Point(344, 220);
			this.buttonLearnApply.Name = "buttonLearnApply";
			this.buttonLearnApply.Size = new System.Drawing.Size(90, 25);
			this.buttonLearnApply.TabIndex = 10;
			this.buttonLearnApply.Text = "Use learned";
			// "Use learned" has its own Click handler, separate from Import and Export.
			this.buttonLearnApply.Click += new System.EventHandler(this.buttonLearnApply_Click);
			// 
			// buttonLearnImport
			// 
			this.buttonLearnImport.Location = new System.Drawing.Point(438, 220);
			this.buttonLearnImport.Name = "buttonLearnImport";
			this.buttonLearnImport.Size = new System.Drawing.Size(72, 25);
			this.buttonLearnImport.TabIndex = 11;
			this.buttonLearnImport.Text = "Import...";
			// Import and Export are narrower than the other buttons on the row (72 pixels instead
			// of 80 or 90), so the row fits within the page width.
			this.buttonLearnImport.Click += new System.EventHandler(this.buttonLearnImport_Click);
			// 
			// buttonLearnExport
			// 
			this.buttonLearnExport.Location = new System.Drawing.Point(514, 220);
			this.buttonLearnExport.Name = "buttonLearnExport";
			this.buttonLearnExport.Size = new System.Drawing.Size(72, 25);
			this.buttonLearnExport.TabIndex = 12;
			this.buttonLearnExport.Text = "Export...";
			this.buttonLearnExport.Click += new System.EventHandler(this.buttonLearnExport_Click);
			// 
			// checkBoxLearnCommandDuration
			// 
			this.checkBoxLearnCommandDuration.Location = new System.Drawing.Point(8, 254);
			this.checkBoxLearnCommandDuration.Name = "checkBoxLearnCommandDuration";
			this.checkBoxLearnCommandDuration.Size = new System.Drawing.Size(250, 20);
			this.checkBoxLearnCommandDuration.TabIndex = 13;
			this.checkBoxLearnCommandDuration.Text = "Continuous key mode";
			// Fires on both toggles of continuous key mode.
			this.checkBoxLearnCommandDuration.CheckedChanged += new System.EventHandler(this.checkBoxLearnCommandDuration_CheckedChanged);
			// 
			// labelLearnCommandDuration
			// 
			this.labelLearnCommandDuration.Location = new System.Drawing.Point(8, 284);
			this.labelLearnCommandDuration.Name = "labelLearnCommandDuration";
			this.labelLearnCommandDuration.Size = new System.Drawing.Size(90, 17);
			this.labelLearnCommandDuration.TabIndex = 14;
			// Caption for the duration row. Unlike most captions in this method it gets a
			// TabIndex, though labels never take focus.
			this.labelLearnCommandDuration.Text = "Key duration:";
			// 
			// tcctrackbarLearnCommandDuration
			// 
			this.tcctrackbarLearnCommandDuration.Location = new System.Drawing.Point(100, 278);
			this.tcctrackbarLearnCommandDuration.Name = "tcctrackbarLearnCommandDuration";
			this.tcctrackbarLearnCommandDuration.Size = new System.Drawing.Size(250, 30);
			this.tcctrackbarLearnCommandDuration.TabIndex = 15;
			// The text is shown centred vertically and aligned left across the covered trackbar
			// area.
			this.tcctrackbarLearnCommandDuration.Text = "Available in continuous key mode";
			this.tcctrackbarLearnCommandDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// MouseMove goes to whichever of the two controls is on top under the pointer. While
			// this label covers the trackbar, this handler gets the events instead of the
			// trackbar's.
			this.tcctrackbarLearnCommandDuration.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tcctrackbarLearnCommandDuration_MouseMove);
			// 
			// trackBarLearnCommandDuration
			// 
			this.trackBarLearnCommandDuration.AutoSize = false;
			this.trackBarLearnCommandDuration.Location = new System.Drawing.Point(100, 278);
			// Range 10 to 900, unlike the 0 to 750 range of the IR blaster duration trackbar.
			this.trackBarLearnCommandDuration.Maximum = 900;
			this.trackBarLearnCommandDuration.Minimum = 10;
			this.trackBarLearnCommandDuration.Name = "trackBarLearnCommandDuration";
			this.trackBarLearnCommandDuration.Size = new System.Drawing.Size(250, 30);
			this.trackBarLearnCommandDuration.TabIndex = 16;
			this.trackBarLearnCommandDuration.TickStyle = System.Windows.Forms.TickStyle.None;
			// Value 10 is at the bottom of the range. BeginInit lets the value be set together
			// with Minimum without an order problem.
			this.trackBarLearnCommandDuration.Value = 10;
			this.trackBarLearnCommandDuration.Scroll += new System.EventHandler(this.trackBarLearnCommandDuration_Scroll);
			// As with tcctrackbarLearnCommandDuration, this MouseMove handler only gets pointer
			// events where the trackbar is not covered.
			this.trackBarLearnCommandDuration.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trackBarLearnCommandDuration_MouseMove);
			// 
			// labelLearnCommandDurationValue
			// 
			this.labelLearnCommandDurationValue.Location = new System.Drawing.Point(360, 284);
			this.labelLearnCommandDurationValue.Name = "labelLearnCommandDurationValue";
			this.labelLearnCommandDurationValue.Size = new System.Drawing.Size(50, 17);
			this.labelLearnCommandDurationValue.TabIndex = 17;
			// Starts empty even though the trackbar starts at 10. Nothing in this method writes
			// the value text.
			this.labelLearnCommandDurationValue.Text = "";
			// 
			// tccbuttonLearnCommandDurationHelp
			// 
			this.tccbuttonLearnCommandDurationHelp.Location = new System.Drawing.Point(420, 280);
			this.tccbuttonLearnCommandDurationHelp.Name = "tccbuttonLearnCommandDurationHelp";
			this.tccbuttonLearnCommandDurationHelp.Size = new System.Drawing.Size(24, 24);
			this.tccbuttonLearnCommandDurationHelp.TabIndex = 18;
			this.tccbuttonLearnCommandDurationHelp.Text = "?";
			// The "?" is centred so it looks the same as the button text underneath.
			this.tccbuttonLearnCommandDurationHelp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// Gets pointer movement while it covers the help button; the button's own MouseMove
			// handler then gets none at that spot.
			this.tccbuttonLearnCommandDurationHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tccbuttonLearnCommandDurationHelp_MouseMove);
			// 
			// buttonLearnCommandDurationHelp
			// 
			this.buttonLearnCommandDurationHelp.Location = new System.Drawing.Point(420, 280);
			this.buttonLearnCommandDurationHelp.Name = "buttonLearnCommandDurationHelp";
			this.buttonLearnCommandDurationHelp.Size = new System.Drawing.Size(24, 24);
			this.buttonLearnCommandDurationHelp.TabIndex = 19;
			this.buttonLearnCommandDurationHelp.Text = "?";
			// The Click handler can only be reached where the button is not covered by the "?"
			// label.
			this.buttonLearnCommandDurationHelp.Click += new System.EventHandler(this.buttonLearnCommandDurationHelp_Click);
			this.buttonLearnCommandDurationHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonLearnCommandDurationHelp_MouseMove);
			// 
			// Form1 (advanced-mode containers)
			// 
			this.Controls.Add(this.panelAdvancedInfo);
			this.Controls.Add(this.panelAdvancedSetup);
			this.Controls.Add(this.panelSettings);
			this.Controls.Add(this.tabControlAdvancedFirmwareUpdate);
			// The video panel is added last of the five, so among them it is lowest in z-order.
			this.Controls.Add(this.panelAdvancedVideo);
			((System.ComponentModel.ISupportInitialize)(this.trackBarLearnCommandDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownChannel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarsScanningSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCommandDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAdvancedVideoHue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAdvancedVideoSaturation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAdvancedVideoContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAdvancedVideoBrightness)).EndInit();
			// For each page whose controls use absolute Location, ResumeLayout(false) ends the
			// suspension without an immediate layout, and PerformLayout then runs one layout pass
			// with all children in place.
			this.tabPageIRLearning.ResumeLayout(false);
			this.tabPageIRLearning.PerformLayout();
			this.tabPageIRChannelTunning.ResumeLayout(false);
			this.tabPageIRChannelTunning.PerformLayout();
			this.tabPageAdvancedVideoIRBlaster.ResumeLayout(false);
			this.tabPageAdvancedVideoIRBlaster.PerformLayout();
			this.groupBoxAdvTunerSignal.ResumeLayout(false);
			this.groupBoxAdvTunerSignal.PerformLayout();
			this.tabPageTVTuner.ResumeLayout(false);
			this.tabPageTVTuner.PerformLayout();
			this.tabPageInput.ResumeLayout(false);
			this.tabPageInput.PerformLayout();
			// Tab controls and panels resume without PerformLayout here; their docked children are
			// laid out when the form's layout runs.
			this.tabControlAdvancedVideoSettings.ResumeLayout(false);
			this.panelAdvancedVideo.ResumeLayout(false);
			this.tabPageFirmwareCheckUpdates.ResumeLayout(false);
			this.tabPageFirmwareCheckUpdates.PerformLayout();
			this.tabPageFirmwareLocalFile.ResumeLayout(false);
			this.tabPageFirmwareLocalFile.PerformLayout();
			this.tabControlAdvancedFirmwareUpdate.ResumeLayout(false);
			this.tabPageAdvPassword.ResumeLayout(false);
			this.tabPageAdvPassword.PerformLayout();
			this.tabControlSettings.ResumeLayout(false);
			this.panelSettings.ResumeLayout(false);
			this.groupBoxAdvDHCPServer.ResumeLayout(false);
			this.groupBoxAdvDHCPServer.PerformLayout();
			// The access-point page resumes without PerformLayout, while its group box above does
			// run one.
			this.tabPageAPSettings.ResumeLayout(false);
			this.groupBoxAdvDNS.ResumeLayout(false);
			this.groupBoxAdvDNS.PerformLayout();
			this.groupBoxAdvIPAddress.ResumeLayout(false);
			this.groupBoxAdvIPAddress.PerformLayout();
			this.tabPageIPSettings.ResumeLayout(false);
			this.groupBoxAdvWiFiSecurity.ResumeLayout(false);
			this.groupBoxAdvWiFiSecurity.PerformLayout();
			this.groupBoxAdvWiFiNetwork.ResumeLayout(false);
			this.groupBoxAdvWiFiNetwork.PerformLayout();
			this.groupBoxAdvWiFiMode.ResumeLayout(false);
			this.groupBoxAdvWiFiMode.PerformLayout();
			this.tabPageWiFi.ResumeLayout(false);
			this.tabPageWiFi.PerformLayout();
			this.tabControlAdvancedVideo.ResumeLayout(false);
			this.panelAdvancedSetup.ResumeLayout(false);
			// The information pages resume after the setup containers, in reverse order of their
			// suspension, from the innermost up to panelAdvancedInfo.
			this.tabPageUSBInfo.ResumeLayout(false);
			this.groupBoxAdvClockSource.ResumeLayout(false);
			this.groupBoxAdvClockSource.PerformLayout();
			this.tabPageDateTimeInfo.ResumeLayout(false);
			this.tabPageDateTimeInfo.PerformLayout();
			this.tabPageRemoteInfo.ResumeLayout(false);
			this.tabPageAudioVideo.ResumeLayout(false);
			this.tabPageLAN.ResumeLayout(false);
			this.tabPageNetwork.ResumeLayout(false);
			this.tabPageStatus.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabControlInfo.ResumeLayout(false);
			this.panelAdvancedInfo.ResumeLayout(false);
			// The form's own layout resumes last, without forcing a pass, so the form is laid out
			// once after every container has been added.
			this.ResumeLayout(false);
		}

		#endregion
	}
}
