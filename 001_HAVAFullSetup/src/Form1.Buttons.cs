/*
 * Drives the setup wizard's button handlers and fills the infrared remote pickers from the XML
 * device database. Retry reads m_Setuplocation, the step the wizard stopped on, and reruns that
 * step's check. Tab buttons tear down the current tab with UninitializeTabSettings, set
 * m_CurrentTab and the context fields, then call the new tab's entry method. Exit asks for
 * confirmation, stops the graph, threads and UPnP enumeration, and restores client and network
 * settings before quitting. The brand, model and code lists reread the file at m_strXMLFilePath on
 * every call, build XPath queries from device letter, brand and model, drop duplicates and fill a
 * combo box.
 */
using System.Web.Services.Protocols;

namespace HAVAFullSetup
{
    using MnsnMessageBox = HAVAFullSetup.MelnoroMessage.MelnoroMessageBox;
    using HAVAFullSetup.UserInput;
    using HAVAFullSetup.Utils;
    using HAVASrvConfigLib;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Management;
    using System.Media;
    using System.Runtime.CompilerServices;
    using System.ServiceProcess;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using Microsoft.Win32;

    public partial class Form1 : Form, IMessageFilter
    {
        /// <summary>
        /// Each case reruns the check that belongs to the page the wizard stopped on. A location
        /// with no case here makes Retry do nothing. Any exception is logged and swallowed, so a
        /// failed retry leaves the current page as it was.
        /// </summary>
        private void buttonRetry_Click(object sender, EventArgs e)
        {
            try
            {
                switch (this.m_Setuplocation)
                {
                    case SetupLocation.enmNoInternet:
                        // Leaving the no-internet page resets the step to the version check and
                        // the tab context to Detect first, so CheckSoftwareVersion starts from the
                        // version step with the Detect context already set.
                        this.m_Setuplocation = SetupLocation.enmCheckVersion;
                        this.m_TabContext = SetupTabContext.enmDetect;
                        this.CheckSoftwareVersion();
                        break;

                    // These two cases call differently named methods: the no-connection page calls
                    // ConfigureRemoteViewing, while a failed registration calls
                    // ConfigRemoteViewing.
                    case SetupLocation.enmNoInternetConnection:
                        this.ConfigureRemoteViewing();
                        break;

                    case SetupLocation.enmRegisterationFailed:
                        this.ConfigRemoteViewing();
                        break;

                    case SetupLocation.enmCheckVersionError:
                        // Retry is disabled after the version check has started, so this page
                        // offers no second retry until other code enables the button again.
                        this.CheckSoftwareVersion();
                        this.buttonRetry.Enabled = false;
                        break;

                    case SetupLocation.enmNetworkLocalIMage:
                        this.CheckSoftwareVersion();
                        break;

                    // This case and the other power, adapter and connection cases that set
                    // enmCheckHAVA first rewind the step to enmCheckHAVA and then call Configure,
                    // so Configure always begins from that step.
                    case SetupLocation.enmDevicePoweredOn:
                        this.m_Setuplocation = SetupLocation.enmCheckHAVA;
                        this.Configure();
                        break;

                    case SetupLocation.enmNotFoundAdapter:
                        // The adapter-missing page is shared by two paths. If the wizard reached
                        // it from enmCheckingHAVA, the retry repeats the availability check. From
                        // any other earlier step it repeats wireless detection, so
                        // m_PrevSetuplocation must be set before this page is shown.
                        if (this.m_PrevSetuplocation != SetupLocation.enmCheckingHAVA)
                        {
                            this.WIFiDetect();
                            break;
                        }
                        this.CheckHavaAvailability();
                        break;

                    case SetupLocation.enmAdapterType:
                        // WiDetectCheckHAVA runs only when CheckAdapterType returns true. On false
                        // nothing more happens here and the adapter page stays.
                        if (this.CheckAdapterType())
                        {
                            this.WiDetectCheckHAVA();
                        }
                        break;

                    case SetupLocation.enmHAVAReset:
                        this.CheckHavaAvailability();
                        break;

                    case SetupLocation.enmPCNotConnectedWirelessly:
                        this.m_Setuplocation = SetupLocation.enmCheckHAVA;
                        this.Configure();
                        break;

                    case SetupLocation.enmConnectSameNetwork1:
                        this.WiDetectCheckHAVA();
                        break;

                    case SetupLocation.enmHAVAConnectedEthernet:
                        this.m_Setuplocation = SetupLocation.enmCheckHAVA;
                        this.Configure();
                        break;

                    // The ethernet pages split three ways: the first-time page calls
                    // WiredSetupFirstTime, both later retry pages call WiredSetup, and the
                    // wired-box page rechecks the link with CheckHAVAConnectedByEthernet.
                    case SetupLocation.enmConnectEthernet:
                        this.WiredSetupFirstTime();
                        break;

                    case SetupLocation.enmHAVANoFound:
                        this.CheckHAVAasClient(false);
                        break;

                    case SetupLocation.enmEthernetConnectAndRetry1:
                        this.WiredSetup();
                        break;

                    case SetupLocation.enmEthernetConnectAndRetry2:
                        this.WiredSetup();
                        break;

                    case SetupLocation.enmHavaConnectedEther:
                        this.CheckHAVAConnectedByEthernet();
                        break;

                    case SetupLocation.enmDevicePoweredOnEthernet:
                        this.m_Setuplocation = SetupLocation.enmCheckHAVA;
                        this.Configure();
                        break;

                    case SetupLocation.enmDetectCheckPower:
                        this.m_Setuplocation = SetupLocation.enmCheckHAVA;
                        this.Configure();
                        break;

                    case SetupLocation.enmUPnPProblem:
                        {
                            // The page switches to its search text, hides the extra help, sets
                            // m_bIsWizardUPnPPage and disables Retry, all before RestartUPnPSearch
                            // runs. The page therefore already shows the search state, and the
                            // button cannot start a second search in the meantime.
                            this.labelTitle.Text = ResourceReader.GetString("str_681");
                            this.labelMessage.Text = ResourceReader.GetString("str_658");
                            this.labelMessageLast.Visible = false;
                            this.linkLabelAdditionalHelp.Visible = false;
                            this.m_bIsWizardUPnPPage = true;
                            this.buttonRetry.Enabled = false;
                            this.RestartUPnPSearch();
                            break;
                        }
					case SetupLocation.enmIsWirelessAdapterTurnedOn:
                        this.m_Setuplocation = SetupLocation.enmCheckHAVA;
                        this.Configure();
                        break;
                }
            }
            catch (Exception exception)
            {
                // Both the trace log and the full error log receive the exception. The same
                // pattern closes every handler in this file.
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.ExitApplication();
        }

        /// <summary>
        /// Returns true in every case: when the user confirms, when the user declines and when an
        /// exception was logged. Callers therefore cannot use the result to tell whether the wizard
        /// is closing. Only a Yes answer runs the teardown below; declining leaves every thread,
        /// connection and setting untouched.
        /// </summary>
        private bool ExitApplication()
        {
            try
            {
                DialogResult yes = DialogResult.No;
                // When the connection to the box has been lost, no confirmation is asked and the
                // answer is forced to Yes, so the wizard always closes from that state.
                if (this.m_Setuplocation != SetupLocation.ConnectionLostToHAVA)
                {
                    // Any dialog left in m_ExitDialog is disposed before a new one is made. After
                    // ShowDialog returns, the new dialog is disposed and the field cleared, so the
                    // field is non-null only while the prompt is open or after an earlier prompt
                    // threw.
                    if (null != this.m_ExitDialog)
                    {
                        this.m_ExitDialog.Dispose();
                    }
                    this.m_ExitDialog = new MnsnMessageBox();
                    this.m_ExitDialog.Initialize(ResourceReader.GetString("str_465"), ResourceReader.GetString("wizard_name"), MnsnMessageBox.enmButtons.enmYesNO);
                    this.m_ExitDialog.StartPosition = FormStartPosition.CenterParent;
                    yes = this.m_ExitDialog.ShowDialog();
                    this.m_ExitDialog.Dispose();
                    this.m_ExitDialog = null;
                }
                else
                {
                    yes = DialogResult.Yes;
                }
                if (yes == DialogResult.Yes)
                {
                    // The configuration is saved before any thread or connection is stopped. The
                    // client IP address is reset here and again after WZCCommand.
                    this.ResetClientIPAddress();
                    this.SaveConfigurationData();
                    // The graph-building thread gets a single 500 ms grace period to finish on its
                    // own. It is aborted only if it is still alive after that, and then
                    // StopGraph(true) tears the graph down.
                    if (null != this.m_thdBuildGraph && this.m_thdBuildGraph.IsAlive)
                    {
                        Thread.Sleep(500);
                        if (this.m_thdBuildGraph.IsAlive)
                        {
                            this.m_thdBuildGraph.Abort();
                        }
                    }
                    this.LogTrace("Exit application -- StopGraph calling...");
                    this.StopGraph(true);
                    this.LogTrace("Exit application -- StopGraph finished.");

                    // The learning thread is not aborted. Instead, m_returnValue and m_forceExit
                    // are set every 100 ms until the thread ends, which blocks this UI thread for
                    // as long as the learning thread keeps running. The field is cleared
                    // afterwards.
                    if (null != this.m_threadIRLearning)
                    {
                        while (m_threadIRLearning.IsAlive)
                        {
                            this.m_returnValue = true;
                            m_forceExit = true;
                            Thread.Sleep(100);
                        }
                        this.LogTrace("Learning Thread ended externally.");
                        this.m_threadIRLearning = null;
                    }

                    // Enumeration is stopped before UPnP is deinitialized. The status,
                    // device-added and system-updated fields are then reset, so any later read
                    // finds no UPnP state.
                    if (null != this.m_HAVASrvConfig)
                    {
                        this.m_HAVASrvConfig.UPnPTest_StopEnumeratingDevices();
                        this.m_HAVASrvConfig.UPnPTest_DeInitialize();
                        this.m_enumUPnPStatus = Form1.enumUPnPStatus.enumUPnPStatus_None;
                        this.m_bUPnPDeviceAdded = false;
                        this.m_bUPnPSysUpdated = false;
                    }

                    // Unlike the graph thread, the system-update wait thread gets no grace period
                    // and is aborted at once if it is alive.
                    if (null != this.m_threadWaitForSystemUpdated && this.m_threadWaitForSystemUpdated.IsAlive)
                    {
                        this.m_threadWaitForSystemUpdated.Abort();
                    }

                    // TCPDisconnect is called only when a config object exists and reports the box
                    // as connected.
                    if ((null != this.m_HAVAConfig) && this.m_HAVAConfig.IsHAVAConnected())
                    {
                        this.TCPDisconnect();
                    }

                    this.WZCCommand(true);
                    this.ResetClientIPAddress();
                    // Font smoothing is switched back on only when g_bSmoothingEnabled is set.
                    if (g_bSmoothingEnabled)
                    {
                        HAVAFullSetup.Utils.StringUtils.FontSmoothing.EnableSmoothing(true);
                    }
                    this.Closing -= new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
                    Application.Exit();
                }
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
            return true;
        }

        /// <summary>
        /// Advanced settings open only when the wizard is not already in advanced setup and
        /// CheckHAVAAvailable(false, false) succeeds. A box that is configured but not wired
        /// returns at once. So the tab is reached only for an unconfigured box or one configured
        /// over ethernet, and only after AuthenticateUser succeeds.
        /// </summary>
        private void buttonAdvanced_Click(object sender, EventArgs e)
        {
            try
            {
                this.linkLabelAdditionalHelp.Visible = false;
                if ((Form1.SetupLocation.enmAdvancedSetup != this.m_Setuplocation) && this.CheckHAVAAvailable(false, false))
                {
                    bool isHavaConnectedWired = false;
                    if (this.IsHAVAConfigured(ref isHavaConnectedWired) && !isHavaConnectedWired)
                    {
                        return;
                    }
                    if (this.AuthenticateUser())
                    {
                        // The current tab is torn down before any state changes.
                        // m_bAdvancedSettingsBuildGraph is set before AdvancedInfoTab runs, so the
                        // flag is already in place when the page is built.
                        this.UninitializeTabSettings(true);
                        this.m_Setuplocation = Form1.SetupLocation.enmWelcomeStep;
                        this.m_CurrentTab = Form1.CurrentTab.enmAdvanced;
                        this.m_bAdvancedSettingsBuildGraph = true;
                        this.AdvancedInfoTab();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
        }

        /// <summary>
        /// Every tab button follows the same order. It hides the help link, then tears down the
        /// current tab with UninitializeTabSettings(true) while m_CurrentTab still names it. Only
        /// then does it switch m_CurrentTab and call the new tab's entry method.
        /// </summary>
        private void buttonRemote_Click(object sender, EventArgs e)
        {
            try
            {
                this.linkLabelAdditionalHelp.Visible = false;
                this.UninitializeTabSettings(true);
                this.m_CurrentTab = Form1.CurrentTab.enmTabRemote;
                this.RemoteviewingSetup();
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
        }

        private void buttonVideo_Click(object sender, EventArgs e)
        {
            try
            {
                this.linkLabelAdditionalHelp.Visible = false;
                this.UninitializeTabSettings(true);
                this.m_CurrentTab = Form1.CurrentTab.enmTabVideo;
                this.VideoTab();
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
        }

        private void buttonAdmin_Click(object sender, EventArgs e)
        {
            try
            {
                this.linkLabelAdditionalHelp.Visible = false;
                this.UninitializeTabSettings(true);
                this.m_CurrentTab = Form1.CurrentTab.enmTabAdmin;
                // The Admin tab opens on Video_EnterFriendlyName.
                this.Video_EnterFriendlyName();
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
        }

        private void buttonDetect_Click(object sender, EventArgs e)
        {
            try
            {
                this.linkLabelAdditionalHelp.Visible = false;
                this.UninitializeTabSettings(true);
                this.m_CurrentTab = Form1.CurrentTab.enmTabDetect;
                // Detect always restarts in the wireless connection context before checking that
                // the box is available.
                this.m_SetupConnectionContext = Form1.SetupConnectionContext.enmWireless;
                this.CheckHavaAvailability();
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
        }

        /// <summary>
        /// Returns the wizard to its starting state. The tab, tab context, connection context and
        /// box context are all reset to their first values before Welcome draws the page.
        /// </summary>
        private void DisplayWelcomeDialog()
        {
            try
            {
                this.UninitializeTabSettings(true);
                this.m_CurrentTab = Form1.CurrentTab.enmWelcome;
                this.m_TabContext = Form1.SetupTabContext.enmDetect;
                this.m_SetupConnectionContext = Form1.SetupConnectionContext.enmWireless;
                this.m_HAVAContext = Form1.SetupContext.enmInit;
                this.Welcome();
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                this.linkLabelAdditionalHelp.Visible = false;
                // The Advanced button stays disabled after this click; nothing in this handler
                // enables it again.
                this.buttonAdvanced.Enabled = false;
                this.UninitializeTabSettings(true);
                this.m_CurrentTab = Form1.CurrentTab.enmTabUpdate;
                this.m_TabContext = Form1.SetupTabContext.enmDetect;
                this.m_SetupConnectionContext = Form1.SetupConnectionContext.enmWireless;
                this.m_HAVAContext = Form1.SetupContext.enmInit;
                // The version-check mode is set before CheckVersion is called, so it is already in
                // place when the check starts.
                this.m_VersionCheck = Form1.SetupCheckVersion.enmCheckVersionSetup;
                this.CheckVersion();
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
        }

        private void SetDialogID(int iNumber)
        {
        }
        #region UI Logic
        /// <summary>
        /// Loads every value under the named subkey of the wizard's key in HKEY_LOCAL_MACHINE into
        /// a fresh input dialog, then shows the dialog modally and returns its m_iUserInput. If the
        /// subkey does not exist, no inputs are attached, but the dialog is still shown with its
        /// ID. m_UserInput keeps only the dialog from the latest call.
        /// </summary>
        private int AcceptInput(string sRegistery, string sID)
        {
            this.m_UserInput = new HAVAFullSetup.UserInput.userinput();
            RegistryKey key = Microsoft.Win32.Registry.LocalMachine;
            string subkey = @"Software\PrilaRio\HAVAFULLSetup";
            subkey = subkey + @"\" + sRegistery;
            RegistryKey inputKey = key.OpenSubKey(subkey);
            if (inputKey != null)
            {
                // Values are attached in the order GetValueNames returns them, and the index
                // counts only values that read as non-null. For names A, B and C where B reads
                // null, A gets index 0 and C gets index 1.
                string[] valueNames = inputKey.GetValueNames();
                int index = 0;
                int valueIndex = 0;
                while (valueIndex < valueNames.Length)
                {
                    object value = inputKey.GetValue(valueNames[valueIndex]);
                    if (value != null)
                    {
                        // Every value is turned into text with Convert.ToString, so a numeric
                        // registry value is attached as its decimal text.
                        string strValue = Convert.ToString(value);
                        this.m_UserInput.AttachInput(index, strValue);
                        index++;
                    }
                    valueIndex++;
                }
                inputKey.Close();
            }
            // The ID is set after all inputs are attached and just before ShowDialog, which blocks
            // until the user closes the dialog.
            this.m_UserInput.SetID(sID);

            this.m_UserInput.ShowDialog();
            return this.m_UserInput.m_iUserInput;
        }

        /// <summary>
        /// Fills comboBoxObject with the distinct brand names for one device letter, or for every
        /// device when the letter equals m_strXMLALL. Always returns true; a load or query error is
        /// only logged and may leave the box cleared.
        /// </summary>
        private bool AddBrands(string strDeviceType, string strDeviceLetterRep, ref ComboBox comboBoxObject, bool bSelectItem)
        {
            try
            {
                XPathNavigator navigator;
                // The XML file is parsed again on each call, so the list always reflects the file
                // as it is now.
                XPathDocument doc = new XPathDocument(this.m_strXMLFilePath);
                navigator = doc.CreateNavigator();
                string str = "mnsn/*/brand";
                if (strDeviceLetterRep != this.m_strXMLALL)
                {
                    str = "mnsn/device[@letterep = '";
                    str = str + strDeviceLetterRep;
                    str = str + "']/brand";
                }
                XPathNodeIterator iterator = navigator.Select(str);
                comboBoxObject.Items.Clear();
                comboBoxObject.Sorted = true;
                // Names are collected first, so a brand listed under several devices is kept once
                // by a case-sensitive Contains check. Because the box is sorted, AddRange places
                // the names in sorted order whatever their order in the XML.
                ArrayList arrayList = new ArrayList();
                while (iterator.MoveNext())
                {
                    string attribute = iterator.Current.GetAttribute("name", "");
                    if (!arrayList.Contains(attribute))
                    {
                        arrayList.Add(attribute);
                    }
                }
                comboBoxObject.Items.AddRange(arrayList.ToArray());
                if (bSelectItem && (comboBoxObject.Items.Count != 0))
                {
                    comboBoxObject.SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
            return true;
        }

        /// <summary>
        /// Adds one node's name attribute to comboBoxObject unless the name is empty or already
        /// listed, after echoing the node to the console and the error trace. FindStringExact
        /// ignores case, so "Acme" and "ACME" count as the same name here, unlike the Contains
        /// check in the list builders. Always returns true.
        /// </summary>
        private bool PrintBrandNode(System.Xml.XPath.XPathNavigator nav, ref System.Windows.Forms.ComboBox comboBoxObject)
        {
            try
            {
                string attribute = nav.GetAttribute("name", "");
                Console.WriteLine(nav.Name + ":" + attribute + " Type : " + nav.ToString());
                this.LogErrorTrace(nav.Name + ":" + attribute + " Type : " + nav.ToString());
                attribute = attribute.Trim();

                if (comboBoxObject.Items.Count == 0)
                {
                    if (attribute.Length != 0)
                    {
                        comboBoxObject.Items.Add(attribute);
                    }
                }
                else if ((comboBoxObject.FindStringExact(attribute) == -1) && (attribute.Length != 0))
                {
                    comboBoxObject.Items.Add(attribute);
                }
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
            return true;
        }

        /// <summary>
        /// Fills comboBoxObject with the distinct model names for a device letter and a brand;
        /// either one may be m_strXMLALL to mean all. Always returns true and only logs errors.
        /// </summary>
        private bool AddModels(string strDeviceType, string strDeviceLetterRep, string strBrand, ref ComboBox comboBoxObject, bool bSelectItem)
        {
            try
            {
                XPathNavigator navigator;
                XPathDocument doc = new XPathDocument(this.m_strXMLFilePath);
                navigator = doc.CreateNavigator();
                string str = "mnsn/*";
                if (strDeviceLetterRep != this.m_strXMLALL)
                {
                    str = "mnsn/device[@letterep = '";
                    str = str + strDeviceLetterRep;
                    str = str + "']";
                }
                if (strBrand == this.m_strXMLALL)
                {
                    str = str + "/*";
                }
                else
                {
                    str = str + "/brand[@name = '";
                    str = str + strBrand;
                    str = str + "']";
                }
                str = str + "/model";
                XPathNodeIterator iterator = navigator.Select(str);
                comboBoxObject.Items.Clear();
                comboBoxObject.Sorted = true;
                ArrayList arrayList = new ArrayList();
                while (iterator.MoveNext())
                {
                    string attribute = iterator.Current.GetAttribute("name", "");
                    if (!arrayList.Contains(attribute))
                    {
                        arrayList.Add(attribute);
                    }
                }
                comboBoxObject.Items.AddRange(arrayList.ToArray());
                // The first model is selected only when the list is non-empty; an empty result
                // leaves nothing selected.
                if (bSelectItem && (comboBoxObject.Items.Count != 0))
                {
                    comboBoxObject.SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
            return true;
        }

        /// <summary>
        /// Works like PrintBrandNode for a model node: it echoes the node, then adds a non-empty
        /// name that FindStringExact, ignoring case, does not already find. Always returns true.
        /// </summary>
        private bool PrintModelNode(System.Xml.XPath.XPathNavigator nav, ref System.Windows.Forms.ComboBox comboBoxObject)
        {
            try
            {
                string attribute = nav.GetAttribute("name", "");
                Console.WriteLine(nav.Name + ":" + attribute + " Type : " + nav.ToString());
                this.LogErrorTrace(nav.Name + ":" + attribute + " Type : " + nav.ToString());
                if (comboBoxObject.Items.Count == 0)//No Items present
                {
                    if (attribute.Length != 0)
                    {
                        comboBoxObject.Items.Add(attribute);
                    }
                }
                else if ((comboBoxObject.FindStringExact(attribute) == -1) && (attribute.Length != 0))
                {
                    comboBoxObject.Items.Add(attribute);
                }
            }
            catch (Exception exception)
            {
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
            return true;
        }

        /// <summary>
        /// Fills comboBox with m_strCustomIRType followed by the sorted brand names for a device
        /// display name, or for every device when device is m_strCustomIRType. The box itself is
        /// left unsorted so the custom entry stays first; only the brand list is sorted before it
        /// is appended.
        /// </summary>
        private void AddBrands2(string device, ref ComboBox comboBox)
        {

            XPathDocument xpathDoc = new XPathDocument(this.m_strXMLFilePath);
            XPathNavigator navigator = xpathDoc.CreateNavigator();
            XPathNodeIterator iDevice, iBrand;


            String strCurrentDevice = "";
            String strCurrentBrand = "";

            // Holds the last brand read and starts as "0". A brand equal to the one just before it
            // is skipped without a list lookup.
            String preCurrentBrand = "0";

            String query;
            string currentDevice;
            System.Collections.ArrayList alAllBrand = new System.Collections.ArrayList();
            comboBox.Items.Clear();
            comboBox.Sorted = false;
            comboBox.Items.Add(m_strCustomIRType);
            if (device == m_strCustomIRType)
            {
                query = "mnsn/device";
                iDevice = navigator.Select(query);
                // Every device element is visited and its brands are queried by its letterep.
                // Contains keeps a brand shared by several devices only once.
                while (iDevice.MoveNext())
                {
                    currentDevice = iDevice.Current.GetAttribute("type", "");
                    strCurrentDevice = iDevice.Current.GetAttribute("letterep", "");

                    query = "mnsn/device[@letterep = \"" + strCurrentDevice + "\"]/brand";
                    iBrand = navigator.Select(query);
                    while (iBrand.MoveNext())
                    {
                        strCurrentBrand = iBrand.Current.GetAttribute("name", "");
                        if (strCurrentBrand != preCurrentBrand)
                        {
                            if (!alAllBrand.Contains(strCurrentBrand))
                            {
                                alAllBrand.Add(strCurrentBrand);
                            }
                            preCurrentBrand = strCurrentBrand;
                        }
                    }
                }
            }
            else
            {

                int iDeviceCount;
                // The display name is mapped to a device letter through the parallel arrays
                // m_sFullDeviceDetails and m_sFullDeviceLTRTypeDetails, which must line up index
                // for index. If no name matches, the letter stays empty and the query looks for a
                // letterep equal to the empty string.
                for (iDeviceCount = 0; iDeviceCount < m_sFullDeviceDetails.Length; iDeviceCount++)
                {
                    if (m_sFullDeviceDetails[iDeviceCount] == device)
                    {
                        String currTypeSTR = m_sFullDeviceTypeDetails[iDeviceCount].ToString();
                        strCurrentDevice = m_sFullDeviceLTRTypeDetails[iDeviceCount];
                        break;
                    }
                }

                query = "mnsn/device[@letterep = \"" + strCurrentDevice + "\"]/brand";
                iBrand = navigator.Select(query);
                while (iBrand.MoveNext())
                {
                    strCurrentBrand = iBrand.Current.GetAttribute("name", "");
                    // This branch drops a brand equal to the one immediately before it or already
                    // listed. For brands A, A, B, A the list holds A, B before sorting.
                    if (strCurrentBrand != preCurrentBrand && !alAllBrand.Contains(strCurrentBrand))
                    {
                        alAllBrand.Add(strCurrentBrand);
                    }
                    preCurrentBrand = strCurrentBrand;
                }
            }
            alAllBrand.Sort();
            object[] items = alAllBrand.ToArray();
            comboBox.Items.AddRange(items);

            // The list always holds at least the custom entry. A stored brand in
            // m_strHAVADeviceBrand is written through SelectedText; otherwise index 0, the custom
            // entry, is selected.
            if (comboBox.Items.Count > 0)
            {
                if (this.m_strHAVADeviceBrand.Length > 0)
                {
                    comboBox.SelectedText = this.m_strHAVADeviceBrand;
                }
                else
                {
                    comboBox.SelectedIndex = 0;
                }
            }
		}

		/// <summary>
		/// Fills comboBox with the IR codes for a device, brand and model. Device and brand may
		/// each be m_strCustomIRType to mean all, and an empty model means every model. Each code
		/// is the device letter followed by a deviceset id, so letter "T" and id "0123" give
		/// "T0123". Afterwards it enables buttonTryNextCode only when there is more than one code
		/// and reselects the stored code.
		/// </summary>
		private void AddCodes2(string model, string brand, string device, ref ComboBox comboBox, ref Button buttonTryNextCode)
		{
			XPathDocument xpathDoc = new XPathDocument(this.m_strXMLFilePath);
			XPathNavigator navigator = xpathDoc.CreateNavigator();
			XPathNodeIterator iDevice, iBrand, iModel, iDeviceSet;


			String strCurrentDevice = "";
            String strCurrentBrand = "";
            String strCurrentModel = "";
            String strCurrentDeviceSet = "";
            // strPrevCurrentDeviceSet carries over through all loops, and preCurrentBrand through
            // the brands of one device. A code equal to the last one seen is skipped without a
            // Contains lookup, even across models and devices.
            String strPrevCurrentDeviceSet = "0";

            String preCurrentBrand = "0";

            String query;
            String currentDevice;


            System.Collections.ArrayList alAllCodes = new System.Collections.ArrayList();
            comboBox.Items.Clear();
            if (device == m_strCustomIRType)
            {
                query = "mnsn/device";
                iDevice = navigator.Select(query);
                while (iDevice.MoveNext())
                {
                    currentDevice = iDevice.Current.GetAttribute("type", "");
                    strCurrentDevice = iDevice.Current.GetAttribute("letterep", "");
                    preCurrentBrand = "0";
                    // When brand is also the custom entry, every brand of the current device is
                    // visited; otherwise only the given brand is queried under each device.
                    if (brand == m_strCustomIRType)
                    {
                        query = "mnsn/device[@letterep = \"" + strCurrentDevice + "\"]/brand";
                        iBrand = navigator.Select(query);
                        while (iBrand.MoveNext())
                        {
                            strCurrentBrand = iBrand.Current.GetAttribute("name", "");
                            if (strCurrentBrand != preCurrentBrand)
                            {
                                if (model.Length == 0)
                                {
                                    query = "mnsn/device[@letterep = \"" + strCurrentDevice + "\"]/brand[@name = \"" + strCurrentBrand + "\"]/model";
                                }
                                else
                                {
                                    query = "mnsn/device[@letterep = \"" + strCurrentDevice + "\"]/brand[@name = \"" + strCurrentBrand + "\"]/model[@name = \"" + model + "\"]";
                                }
                                iModel = navigator.Select(query);
                                while (iModel.MoveNext())
                                {
                                    strCurrentModel = iModel.Current.GetAttribute("name", "");

                                    iDeviceSet = iModel.Current.SelectChildren("deviceset", "");
                                    while (iDeviceSet.MoveNext())
                                    {
                                        strCurrentDeviceSet = strCurrentDevice + iDeviceSet.Current.GetAttribute("id", "");
                                        if (strCurrentDeviceSet != strPrevCurrentDeviceSet)
                                        {
                                            if (!alAllCodes.Contains(strCurrentDeviceSet))
                                            {
                                                alAllCodes.Add(strCurrentDeviceSet);
                                                // When m_iIRCodeSupported is 2, every new code is
                                                // followed by a second entry with
                                                // AXUM_IR_CODE_SUFFIX appended. So "T0123" yields
                                                // both "T0123" and "T0123" plus the suffix. The same
                                                // rule applies in all four branches.
                                                if (m_iIRCodeSupported == 2)
                                                {
                                                    alAllCodes.Add(strCurrentDeviceSet + AXUM_IR_CODE_SUFFIX);
                                                }
                                            }
                                            strPrevCurrentDeviceSet = strCurrentDeviceSet;
                                        }
                                    }
                                }
                                preCurrentBrand = strCurrentBrand;
                            }
                        }
                    }
                    else
                    {
                        if (model.Length == 0)
                        {
                            query = "mnsn/device[@letterep = \"" + strCurrentDevice + "\"]/brand[@name = \"" + brand + "\"]/model";
                        }
                        else
                        {
                            query = "mnsn/device[@letterep = \"" + strCurrentDevice + "\"]/brand[@name = \"" + brand + "\"]/model[@name = \"" + model + "\"]";
                        }
                        iModel = navigator.Select(query);
                        while (iModel.MoveNext())
                        {
                            strCurrentModel = iModel.Current.GetAttribute("name", "");

                            iDeviceSet = iModel.Current.SelectChildren("deviceset", "");
                            while (iDeviceSet.MoveNext())
                            {
                                strCurrentDeviceSet = strCurrentDevice + iDeviceSet.Current.GetAttribute("id", "");
                                if (strCurrentDeviceSet != strPrevCurrentDeviceSet)
                                {
                                    if (!alAllCodes.Contains(strCurrentDeviceSet))
                                    {
                                        alAllCodes.Add(strCurrentDeviceSet);
                                        if (m_iIRCodeSupported == 2)
                                        {
                                            alAllCodes.Add(strCurrentDeviceSet + AXUM_IR_CODE_SUFFIX);
                                        }
                                    }
                                    strPrevCurrentDeviceSet = strCurrentDeviceSet;
                                }
                            }
						}
                    }
                }
            }
            else
            {

				string strRepLetter = "";

				// As in AddBrands2, the device display name is mapped to its letter through the
				// parallel arrays; an unmatched name leaves the letter empty.
				for (int iDeviceCount = 0; iDeviceCount < m_sFullDeviceDetails.Length; iDeviceCount++)
				{
					if (m_sFullDeviceDetails[iDeviceCount] == device)
					{
						String currTypeSTR = m_sFullDeviceTypeDetails[iDeviceCount].ToString();
						strRepLetter = m_sFullDeviceLTRTypeDetails[iDeviceCount];
						break;
					}
				}
				strCurrentDevice = strRepLetter;
				
				if (brand == m_strCustomIRType)
				{
					query = "mnsn/device[@letterep = \"" + strRepLetter + "\"]/brand";
					iBrand = navigator.Select(query);
					while (iBrand.MoveNext())
					{
						string strCurrentBrand2 = iBrand.Current.GetAttribute("name", "");
						if (strCurrentBrand2 != preCurrentBrand)
						{
							if (model.Length == 0)
							{
								query = "mnsn/device[@letterep = \"" + strRepLetter + "\"]/brand[@name = \"" + strCurrentBrand2 + "\"]/model";
							}
							else
							{
								query = "mnsn/device[@letterep = \"" + strRepLetter + "\"]/brand[@name = \"" + strCurrentBrand2 + "\"]/model[@name = \"" + model + "\"]";
							}
							iModel = navigator.Select(query);
							while (iModel.MoveNext())
							{
								strCurrentModel = iModel.Current.GetAttribute("name", "");

								iDeviceSet = iModel.Current.SelectChildren("deviceset", "");
								while (iDeviceSet.MoveNext())
								{
									strCurrentDeviceSet = strRepLetter + iDeviceSet.Current.GetAttribute("id", "");
									if (strCurrentDeviceSet != strPrevCurrentDeviceSet)
									{
										if (!alAllCodes.Contains(strCurrentDeviceSet))
										{
											alAllCodes.Add(strCurrentDeviceSet);
											if (m_iIRCodeSupported == 2)
											{
												alAllCodes.Add(strCurrentDeviceSet + AXUM_IR_CODE_SUFFIX);
											}
										}
										strPrevCurrentDeviceSet = strCurrentDeviceSet;
									}
								}
							}
							preCurrentBrand = strCurrentBrand2;
						}
					}
                }
				else
				{
					// With a specific brand, the query is narrowed to that one brand under the
					// mapped device, and further to one model when model is not empty.
					if (model.Length == 0)
					{
						query = "mnsn/device[@letterep = \"" + strRepLetter + "\"]/brand[@name = \"" + brand + "\"]/model";
					}
					else
					{
						query = "mnsn/device[@letterep = \"" + strRepLetter + "\"]/brand[@name = \"" + brand + "\"]/model[@name = \"" + model + "\"]";
					}
					iModel = navigator.Select(query);
					while (iModel.MoveNext())
					{
						strCurrentModel = iModel.Current.GetAttribute("name", "");

						iDeviceSet = iModel.Current.SelectChildren("deviceset", "");
						while (iDeviceSet.MoveNext())
						{
							strCurrentDeviceSet = strRepLetter + iDeviceSet.Current.GetAttribute("id", "");
							if (strCurrentDeviceSet != strPrevCurrentDeviceSet)
							{
								if (!alAllCodes.Contains(strCurrentDeviceSet))
								{
									alAllCodes.Add(strCurrentDeviceSet);
									if (m_iIRCodeSupported == 2)
									{
										alAllCodes.Add(strCurrentDeviceSet + AXUM_IR_CODE_SUFFIX);
									}
								}
								strPrevCurrentDeviceSet = strCurrentDeviceSet;
							}
						}
					}
				}
			}

			// Sorted is set before AddRange, so the codes appear in sorted order whatever their
			// order in the XML.
			comboBox.Sorted = true;

			object[] items = alAllCodes.ToArray();
			comboBox.Items.AddRange(items);

            // Bin files are added only for the custom brand with no model. In the all-devices
            // branch strCurrentDevice then holds the letter of the last device visited; in the
            // single-device branch it holds the mapped letter.
            if ((brand == m_strCustomIRType) && model.Length < 1)
            {
                this.AddBinFiles(strCurrentDevice, ref comboBox);
            }

            // Try Next Code is enabled only when at least two codes exist. With no codes at all,
            // the button is left as it was.
            if (comboBox.Items.Count > 0)
            {
                if (comboBox.Items.Count > 1)
                {
                    buttonTryNextCode.Enabled = true;
                }
                else
                {
                    buttonTryNextCode.Enabled = false;
                }
                //load User selected code
                if (m_stHAVADeviceCode.Length > 0)
                {
                    // In continuous key mode the stored code itself is rewritten: its first five
                    // characters are kept and AXUM_IR_CODE_SUFFIX is appended. So "T0123", or
                    // "T0123" already carrying the suffix, both become "T0123" plus the suffix.
                    // The stored code must have at least five characters.
                    if (this.m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                    {
                        this.m_stHAVADeviceCode = this.m_stHAVADeviceCode.Substring(0, 5) + AXUM_IR_CODE_SUFFIX;
                        this.LogTrace("IR Key Mode is IR_KEY_MODE_CONTINUOUS - selecting '+' IR Code");
                    }
                    else
                    {
                        this.LogTrace("IR Key Mode is IR_KEY_MODE_MINFRAMES - selecting normal IR Code");
                    }

                    // IndexOf compares items exactly. A code missing from the list gives -1, and
                    // setting SelectedIndex to -1 clears the selection rather than picking a
                    // default, which is then logged.
                    int index = comboBox.Items.IndexOf(m_stHAVADeviceCode);
                    comboBox.SelectedIndex = index;
                    if (index == -1)
                    {
                        LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + m_stHAVADeviceCode + " is absent from IR Code list");
                    }
                }
                else
                {
                    // Without a stored code, the first sorted code is selected.
                    comboBox.SelectedIndex = 0;
                }
            }
        }
        #endregion
    }

}
