/*
 * Lays out each screen of the setup wizard on one form. Each screen resets the controls with
 * InitializeControls, fills the title and message labels from resource strings, switches on the
 * navigation buttons it needs, and records itself through SetDialogID and the shared
 * m_Setuplocation field. Most screens also point F1 help at a topic page. The advanced path runs
 * AdvancedSetup, which calls GatherAdvancedSetupTabDetails to start a background worker and a
 * timer. AdvancedWiFISetup then arranges the tabs and the address controls, and
 * AdvancedWiFISetupDetails fills the network list and the security choice from the lists read
 * right after ScanHAVASSIDs runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Management;
using System.Threading;
using System.IO.Ports;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Drawing.Imaging;
using System.Xml.XPath;

namespace HAVAFullSetup
{
    public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
    {
        /// <summary>
        /// Builds the no-internet screen with Retry focused. Unlike the other screens here, it
        /// reports failure: it returns false when any step throws and true otherwise, and it writes
        /// nothing to the log.
        /// </summary>
        private bool NoInternet()
        {
            try
            {
                // Every screen starts with this reset, and the lines after it only switch on the
                // labels and buttons that this screen uses.
                InitializeControls();
                this.labelMessage2.Visible = true;
                this.labelMessage6.Visible = true;
                this.labelMessageLast.Visible = true;
                this.labelTitle.Text = ResourceReader.GetString("str_19");
                this.labelMessage.Text = ResourceReader.GetString("str_20");
                this.labelMessage2.Text = ResourceReader.GetString("str_21");
                this.labelMessage6.Text = ResourceReader.GetString("str_22");
                // makeSubstringBold receives the message label, a second label and a word read
                // from resources. It is called after the Text assignment, so it works on the final
                // message text.
                makeSubstringBold(labelMessage6, this.labelBold, ResourceReader.GetString("str_retry"));
                this.labelMessageLast.Text = ResourceReader.GetString("str_23");
                makeSubstringBold(labelMessageLast, this.labelBold2, ResourceReader.GetString("str_next"));
                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonBack.Enabled = true;
                this.buttonRetry.Enabled = true;
                // Focus only succeeds on a control that is visible and enabled, so it comes after
                // Retry has been shown and enabled.
                this.buttonRetry.Focus();
                // Every screen in this file overwrites m_Setuplocation, so after this call it
                // names the no-internet screen, and dialog number 34 goes with it.
                SetDialogID(34);
                m_Setuplocation = SetupLocation.enmNoInternet;
                // The keyword and the Topic navigator together make F1 on this form open that page
                // of the help file set on helpProvider1.
                helpProvider1.SetHelpKeyword(this, "checking.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

                return true;
            }
            catch
            {
                // The bare catch turns any failure, including a failed resource lookup, into false
                // for the caller, with no log entry.
                return false;
            }

        }
        /// <summary>
        /// Builds screen 97 for the gateway error. Only Exit is explicitly enabled and focused
        /// here. The method returns true even when a step throws; the message goes to LogTrace and
        /// the exception to LogError.
        /// </summary>
        public bool ErrorgettingGatewayHAVAServer()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_24");
                this.labelMessage.Text = ResourceReader.GetString("str_26");
                this.labelMessage2.Text = ResourceReader.GetString("str_27");
                // The tip comes from the stored m_strResetTip field, not from a resource key as
                // the label texts do.
                DisplayTipMessage(m_strResetTip);
                this.labelMessage2.Visible = true;
                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonExit.Focus();
                SetDialogID(97);
                m_Setuplocation = SetupLocation.enmErrorgettingGatewayHAVAServer;
            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            // The return sits outside the try, so callers always get true from here, and a
            // half-built screen shows up only in the log.
            return true;
        }
        
        /// <summary>
        /// Builds screen 96. It has no focus call and sets no help topic of its own. Like the error
        /// screen above, it returns true whether or not a step throws.
        /// </summary>
        public bool EnableDHCPWIFI()
        {
            try
            {
                InitializeControls(); 
                this.labelTitle.Text = ResourceReader.GetString("str_29");
                this.labelMessage.Text = ResourceReader.GetString("str_30");
                this.labelMessage2.Text = ResourceReader.GetString("str_32");
                this.labelMessage2.Visible = true;
        
                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                SetDialogID(96);
                m_Setuplocation = SetupLocation.enmEnableDHCPWIFI;
            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;
        }

        /// <summary>
        /// Builds screen 13, with Exit focused and F1 pointed at the locating help page. Failures
        /// are logged, and the method still returns true.
        /// </summary>
        public bool CheckingHAVA()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_34");
                this.labelMessage.Text = ResourceReader.GetString("str_35");
                this.labelMessage2.Text = ResourceReader.GetString("str_36");
                this.labelMessage2.Visible = true;

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonExit.Focus();
                SetDialogID(13);
                m_Setuplocation = SetupLocation.enmCheckingHAVA;
                helpProvider1.SetHelpKeyword(this, "locating.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;
        }
        
        /// <summary>
        /// Runs WZCCommand(true) and ResetClientIPAddress before building the screen. Both calls
        /// sit inside the try, so if either throws, the screen is not laid out at all, the error is
        /// logged, and true is still returned.
        /// </summary>
        private bool DevicePoweredOn()
        {
            try
            {
                
                WZCCommand(true);
                ResetClientIPAddress();
                
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_37");
                this.labelMessage.Text = ResourceReader.GetString("str_38");
                this.labelMessage7.Text = ResourceReader.GetString("str_45");
                this.labelMessageLast.Text = ResourceReader.GetString("str_47");
                this.labelMessage7.Visible = true;
                this.labelMessageLast.Visible = true;
                // Retry is made bold in the second message and Next in the last one, each through
                // its own helper label, so the two calls don't share labelBold.
                makeSubstringBold(labelMessage7, this.labelBold, ResourceReader.GetString("str_retry"));
                makeSubstringBold(labelMessageLast, this.labelBold2, ResourceReader.GetString("str_next"));

                this.buttonRetry.Visible = true;
                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonRetry.Enabled = true;
                this.buttonBack.Enabled = true;
                this.buttonRetry.Focus();
                SetDialogID(1);
                m_Setuplocation = SetupLocation.enmDevicePoweredOn;
                helpProvider1.SetHelpKeyword(this, "correct.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
                // Both this return and the one after the catch give true, so the caller can't tell
                // from the result whether the screen was built.
                return true;
            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;
        }
        /// <summary>
        /// Matches DevicePoweredOn except for the str_39 message, the str_567 tip, its help page
        /// and its location value. Both screens use dialog number 1, so only m_Setuplocation tells
        /// them apart.
        /// </summary>
        private bool DevicePoweredOnEthernet()
        {
            try
            {

                WZCCommand(true);
                ResetClientIPAddress();

                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_37");
                this.labelMessage.Text = ResourceReader.GetString("str_39");
                this.labelMessage7.Text = ResourceReader.GetString("str_45");
                this.labelMessageLast.Text = ResourceReader.GetString("str_47");
                this.labelMessage7.Visible = true;
                this.labelMessageLast.Visible = true;
                makeSubstringBold(labelMessage7, this.labelBold, ResourceReader.GetString("str_retry"));
                makeSubstringBold(labelMessageLast, this.labelBold2, ResourceReader.GetString("str_next"));
                
                // The tip is set after the bold helpers run, once the message labels are final.
                DisplayTipMessage(ResourceReader.GetString("str_567"));
                
                this.buttonRetry.Visible = true;
                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonRetry.Enabled = true;
                this.buttonBack.Enabled = true;
                this.buttonRetry.Focus();
                SetDialogID(1);
                m_Setuplocation = SetupLocation.enmDevicePoweredOnEthernet;
                helpProvider1.SetHelpKeyword(this, "couldnotconnect.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
                return true;
            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;
        }

        /// <summary>
        /// Builds screen 72. Next is bold in the first message and Retry in the last. No focus call
        /// is made and no help topic is set, and the method returns true on every path.
        /// </summary>
        private bool Detect_CheckPower()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_49");
                this.labelMessage.Text = ResourceReader.GetString("str_51");
                makeSubstringBold(labelMessage, this.labelBold, ResourceReader.GetString("str_next"));
                this.labelMessage2.Text = ResourceReader.GetString("str_52");
                this.labelMessage2.Visible = true;

                this.labelMessageLast.Visible = true;
                // The last label is made visible before its text is filled, and makeSubstringBold
                // runs only after the text is in place.
                labelMessageLast.Text = ResourceReader.GetString("str_54");
                makeSubstringBold(labelMessageLast, this.labelBold2, ResourceReader.GetString("str_retry"));
                this.buttonRetry.Visible = true;

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonRetry.Enabled = true;
                SetDialogID(72);
                m_Setuplocation = SetupLocation.enmDetectCheckPower;
                return true;
            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;
        }

        /// <summary>
        /// Builds screen 3, where panelHAVAConnectedthrough carries the choice of connection. Next
        /// is focused so the user can move on after choosing.
        /// </summary>
        private bool HowHAVAConnected()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_56");
                this.labelMessage.Text = ResourceReader.GetString("str_57");
                makeSubstringBold(labelMessage, this.labelBold, ResourceReader.GetString("str_next"));

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonBack.Enabled = true;
                this.buttonNext.Focus();

                // The panel is shown after the buttons so the choice appears with the navigation
                // already enabled.
                this.panelHAVAConnectedthrough.Visible = true;
                // BringToFront moves the panel to the top of the z-order, so it draws over any
                // controls it overlaps.
                this.panelHAVAConnectedthrough.BringToFront();
                SetDialogID(3);
                m_Setuplocation = SetupLocation.enmHowIsHavaConnected;
            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;

        }

        /// <summary>
        /// Builds screen 2, which shows panelIsFirstTime and bolds Next inside labelMessage2.
        /// Failures are logged and true is returned.
        /// </summary>
        private bool IsItFirstTime()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_59");
                this.labelMessage2.Visible = true;
                this.labelMessage2.Text = ResourceReader.GetString("str_61");
                makeSubstringBold(labelMessage2, this.labelBold, ResourceReader.GetString("str_next"));

                this.panelIsFirstTime.Visible = true;

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonBack.Enabled = true;
                SetDialogID(2);
                m_Setuplocation = SetupLocation.enmIsItFirstTime;

            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;

        }

        /// <summary>
        /// Shows the advanced page. It hides the normal wizard buttons, shows and enables the
        /// advanced button row, and starts the worker thread and timerCheckVersion each time the
        /// page opens. It returns true on every path.
        /// </summary>
        private bool GatherAdvancedSetupTabDetails()
        {
            try
            {
                
                InitializeControls();
                // The location is set before the layout lines, so it still names this page if a
                // later line throws.
                m_Setuplocation = SetupLocation.enmGatherAdvancedSetupTabDetails;
                this.labelTitle.Text = ResourceReader.GetString("str_62");
                this.labelMessage.Visible = false;
                this.labelMessage2.Text = ResourceReader.GetString("str_63");
                this.buttonExit.Visible = true;
                this.labelMessage.Visible = false;
                this.buttonUpdate.Visible = false;
                this.buttonDetect.Visible = false;
                this.buttonAdmin.Visible = false;
                this.buttonRemote.Visible = false;
                this.buttonVideo.Visible = false;
                this.labelMessage2.Visible = true;
                this.buttonAdvancedUpdate.Visible = true;
                this.buttonAdvancedVideo.Visible = true;
                this.buttonAdvancedSettings.Visible = true;
                this.buttonAdvancedSetup.Visible = true;
                this.buttonAdvancedWizard.Visible = true;
                this.buttonInfo.Visible = true;
                this.buttonAdvancedUpdate.Enabled = true;
                this.buttonAdvancedVideo.Enabled = true;
                this.buttonAdvancedSettings.Enabled = true;
                this.buttonAdvancedSetup.Enabled = true;
                this.buttonAdvancedWizard.Enabled = true;
                this.buttonInfo.Enabled = true;
                this.buttonAdvanced.Visible = false;
                this.buttonExit.Enabled = true;
                this.buttonExit.Focus();
                SetDialogID(99);
                helpProvider1.SetHelpKeyword(this, "network.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

                // A Thread object runs only once, so a fresh one is created when none exists yet
                // or the previous run has ended.
                if ((null == m_thdAdvancedSetupTabDetails) || (false == m_thdAdvancedSetupTabDetails.IsAlive))
                {
                    m_thdAdvancedSetupTabDetails = new Thread(new ThreadStart(ThreadAdvancedSetupTabDetails));
                }
                // A background thread does not keep the process alive, so closing the wizard
                // doesn't wait for this worker.
                m_thdAdvancedSetupTabDetails.IsBackground = true;
                m_thdAdvancedSetupTabDetails.Start();
                // The timer is started right after the thread, so both run while the advanced page
                // is showing.
                this.timerCheckVersion.Start();
            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;
        }

        /// <summary>
        /// Calls DestroyGraph before showing the advanced page. If DestroyGraph throws,
        /// GatherAdvancedSetupTabDetails is skipped and only the log records it.
        /// GatherAdvancedSetupTabDetails catches its own errors.
        /// </summary>
        private bool AdvancedSetup()
        {
            try
            {
                DestroyGraph();
                GatherAdvancedSetupTabDetails();
            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;
        }
        /// <summary>
        /// Refreshes the network list and the security buttons from a fresh scan. It does not call
        /// InitializeControls, so it works on the page as it stands and reads the mode radio
        /// buttons the user has already set.
        /// </summary>
        private bool AdvancedWiFISetupDetails()
        {
            try
            {
                string strHAVAWirelessMode = null;
                // strHAVAWirelessMode is passed by reference, but this method never reads it
                // afterwards.
                IsWiFiCardAvailable(ref strHAVAWirelessMode, true);
                ScanHAVASSIDs();
                this.comboBoxAdvancedVideoSSIDList.Items.Clear();
                int iTemp = 0;
                // m_arrstrSSIDs and m_arriSSIDsNetworkType are read in step by index, right after
                // the scan.
                for (int i = 0; i < m_arrstrSSIDs.Count; ++i)
                {
                    string strCurrentSSID = m_arrstrSSIDs[i].ToString();
                    // An entry is listed only if it doesn't contain m_strHAVASSIDText, has a type
                    // at the same index, and that type passes IsAccessPointSupported. The Count
                    // check keeps the index in range when the type list is shorter than the name
                    // list.
                    if ((strCurrentSSID.IndexOf(m_strHAVASSIDText) == -1) && (m_arriSSIDsNetworkType.Count > i) && (IsAccessPointSupported((uint)m_arriSSIDsNetworkType[i])))
                    {
                        this.comboBoxAdvancedVideoSSIDList.Items.Add(strCurrentSSID);
                    }
                    // Each match records where the home network sits in the list as filled so far,
                    // so a later duplicate of the same name overwrites iTemp.
                    if (strCurrentSSID == m_sHomeNetworkSSID)
                    {
                        // For example, if the list holds "Net1" and "Net2" and the home network is
                        // "Net2", iTemp becomes 1. If the home entry was filtered out, IndexOf
                        // gives -1 and Math.Max turns it into 0, so the first entry is chosen
                        // instead.
                        iTemp = Math.Max(0, this.comboBoxAdvancedVideoSSIDList.Items.IndexOf(strCurrentSSID));
                    }
                }
                // With an empty list, iTemp is 0 and Count is 0, so nothing is selected and the
                // combo's text stays empty for the lookup below.
                if (this.comboBoxAdvancedVideoSSIDList.Items.Count > iTemp)
                {
                    this.comboBoxAdvancedVideoSSIDList.SelectedIndex = iTemp;
                }
                // When the device isn't acting as its own access point, the user can pick a listed
                // network or type a name, and the radio buttons decide which input is live.
                if (false == this.radioButtonAdvancedHAVAAsAccesspoint.Checked)
                {
                    this.radiobtnAdvancedAvailableNetworks.Enabled = true;
                    this.radioButtonAdvancedNotListed.Enabled = true;
                    if (this.radiobtnAdvancedAvailableNetworks.Checked)
                    {
                        this.comboBoxAdvancedVideoSSIDList.Enabled = true;
                        this.textBoxHAVAAccessP.Enabled = false;

                        uint ui_NWType = 0;
                        // GetSSIDInfo fills ui_NWType for the chosen name. The value 1 selects
                        // WEP, 3 selects WPA, and any other value, including an untouched 0,
                        // selects None.
                        GetSSIDInfo(this.comboBoxAdvancedVideoSSIDList.Text, ref ui_NWType);
                        if (1 == ui_NWType)
                        {
                            this.radioButtonAdvancedVideoWEP.Checked = true;
                        }
                        else if (3 == ui_NWType)
                        {
                            this.radioButtonAdvancedWPA.Checked = true;
                        }
                        else
                        {
                            this.radioButtonAdvancedVideoNone.Checked = true;
                        }

                    }
                    else
                    {
                        // For a typed network name, the list is disabled and the text box enabled.
                        // Security resets to None, but all three options stay enabled so the user
                        // can change it.
                        this.comboBoxAdvancedVideoSSIDList.Enabled = false;
                        this.textBoxHAVAAccessP.Enabled = true;
                        this.radioButtonAdvancedVideoNone.Checked = true;
                        this.radioButtonAdvancedVideoNone.Enabled = true;
                        this.radioButtonAdvancedVideoWEP.Enabled = true;
                        this.radioButtonAdvancedWPA.Enabled = true;
                    }
                }
                else
                {
                    // In access-point mode, the network-choice buttons and the list are disabled,
                    // and only the name text box can be edited.
                    this.radiobtnAdvancedAvailableNetworks.Enabled = false;
                    this.radioButtonAdvancedNotListed.Enabled = false;
                    this.comboBoxAdvancedVideoSSIDList.Enabled = false;
                    this.textBoxHAVAAccessP.Enabled = true;
                }
            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;
        }
        /// <summary>
        /// Lays out the advanced wireless page. It shows the advanced button row and the setup
        /// panel, keeps only the tabs that fit the current mode, fills the band and channel lists,
        /// and matches the address and DNS controls to the radio buttons. It then calls the tab
        /// handler so that the page reflects the selected tab.
        /// </summary>
        private bool AdvancedWiFISetup()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_64");
                this.buttonUpdate.Visible = false;
                this.buttonDetect.Visible = false;
                this.buttonAdmin.Visible = false;
                this.buttonRemote.Visible = false;
                this.buttonVideo.Visible = false;
                this.buttonApply.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonApply.Enabled = true;
                this.panelAdvancedSetup.Visible = true;
                this.buttonAdvancedUpdate.Visible = true;
                this.buttonAdvancedVideo.Visible = true;
                this.buttonAdvancedSettings.Visible = true;
                this.buttonAdvancedSetup.Visible = true;
                this.buttonAdvancedWizard.Visible = true;
                this.buttonInfo.Visible = true;
                this.buttonAdvanced.Visible = false;
                this.buttonAdvancedUpdate.Enabled = true;
                this.buttonAdvancedVideo.Enabled = true;
                this.buttonAdvancedSettings.Enabled = true;
                this.buttonAdvancedSetup.Enabled = true;
                this.buttonAdvancedWizard.Enabled = true;
                this.buttonInfo.Enabled = true;
                this.buttonAdvancedSetup.Focus();
                this.buttonAdvancedSetup.Select();
                // The band list is cleared here because each branch below refills it with its own
                // entries.
                this.comboBoxAdvancedBrand.Items.Clear();
                // Both optional tabs are removed first, and at most one is added back below, so
                // the page ends with the tab that matches the chosen mode.
                this.tabControlAdvancedVideo.Controls.Remove(this.tabPageAPSettings);
                this.tabControlAdvancedVideo.Controls.Remove(this.tabPageIPSettings);
                if (false == m_bHAVAWirelessMode)
                {
                    // Without wireless mode, the WiFi tab is dropped and the tab handler is called
                    // directly with null arguments so the page matches whichever tab is now
                    // selected.
                    this.tabControlAdvancedVideo.Controls.Remove(this.tabPageWiFi);
                    tabControlAdvancedVideo_SelectedIndexChanged(this, null);
                }
                if (true == this.radioButtonAdvancedHAVAAsAccesspoint.Checked)
                {
                    this.tabControlAdvancedVideo.Controls.Add(this.tabPageAPSettings);
                    // In access-point mode, the band list is G then A. Index 0 selects "G", so the
                    // check below sees "G" and loads m_sGChanneles.
                    this.comboBoxAdvancedBrand.Items.Add("G");
                    this.comboBoxAdvancedBrand.Items.Add("A");
                    this.comboBoxAdvancedBrand.SelectedIndex = 0;
                    this.comboBoxAdvancedChannel.Enabled = true;
                    this.comboBoxAdvancedBrand.SelectedIndex = 0;
                    this.comboBoxAdvancedChannel.Items.Clear();

                    if (this.comboBoxAdvancedBrand.Text == "A")
                    {
                        for (int i = 0; i < m_sAChanneles.Length; i++)
                        {
                            this.comboBoxAdvancedChannel.Items.Add(m_sAChanneles[i]);
                        }
                        this.textBoxHAVAAccessP.Visible = true;
                        this.comboBoxAdvancedVideoSSIDList.Visible = false;
                    }
                    else
                    {
                        for (int i = 0; i < m_sGChanneles.Length; i++)
                        {
                            this.comboBoxAdvancedChannel.Items.Add(m_sGChanneles[i]);
                        }

                    }
                    // Setting SelectedIndex to 0 on an empty list would throw
                    // ArgumentOutOfRangeException, so the first channel is selected only when the
                    // list has entries.
                    if (this.comboBoxAdvancedChannel.Items.Count != 0)
                    {
                        this.comboBoxAdvancedChannel.SelectedIndex = 0;

                    }
                }
                else if (true == this.radioButtonAdvancedConnecttoexistingaccesspoint.Checked)
                {
                    // When joining an existing access point, the IP tab is shown and the band list
                    // starts with m_strAuto. Index 1 picks "G", and the channel list is disabled
                    // because no channel is chosen in this mode.
                    this.tabControlAdvancedVideo.Controls.Add(this.tabPageIPSettings);
                    this.comboBoxAdvancedBrand.Items.Add(m_strAuto);
                    this.comboBoxAdvancedBrand.Items.Add("G");
                    this.comboBoxAdvancedBrand.Items.Add("A");
                    this.comboBoxAdvancedChannel.Enabled = false;
                    this.comboBoxAdvancedBrand.SelectedIndex = 1;

                    this.comboBoxAdvancedVideoSSIDList.Visible = true;
                }
                // The start address and port-count fields can be edited only while the DHCP-server
                // option is checked.
                this.ipAddressControlAPStartIp.Enabled = this.radioButtonAdvancedDHCPServerOn.Checked;
                this.textBoxAPNoofports.Enabled = this.radioButtonAdvancedDHCPServerOn.Checked;

                // With automatic addressing, DNS is forced to automatic as well and every address
                // field is disabled. Manual addressing clears automatic DNS and enables all
                // fields.
                if (true == this.radioButtonAdvancedVideoIPAutomatically.Checked)
                {
                    this.ipAddressControlAdvancedVideoIPAddress.Enabled = false;
                    this.ipAddressControlAdvancedVideoSubnetMask.Enabled = false;
                    this.ipAddressControlAdvancedVideoGateway.Enabled = false;
                    this.radioButtonAdvancedVideoDNSAutomatically.Checked = true;

                    this.ipAddressControlAdvancedVideoDNSServer.Enabled = false;
                    this.ipAddressControlAdvancedVideoPrefferedDNSAddress.Enabled = false;
                }
                else
                {
                    this.ipAddressControlAdvancedVideoIPAddress.Enabled = true;
                    this.ipAddressControlAdvancedVideoSubnetMask.Enabled = true;
                    this.ipAddressControlAdvancedVideoGateway.Enabled = true;
                    this.radioButtonAdvancedVideoDNSAutomatically.Checked = false;
                    this.ipAddressControlAdvancedVideoDNSServer.Enabled = true;
                    this.ipAddressControlAdvancedVideoPrefferedDNSAddress.Enabled = true;
                }
                // This block follows from the one above it. Automatic IP has already made DNS
                // automatic, and manual IP has made it manual, so the final state depends only on
                // the IP choice at entry, and writing it back leaves that choice unchanged.
                if (true == this.radioButtonAdvancedVideoDNSAutomatically.Checked)
                {
                    this.ipAddressControlAdvancedVideoDNSServer.Enabled = false;
                    this.ipAddressControlAdvancedVideoPrefferedDNSAddress.Enabled = false;
                    this.ipAddressControlAdvancedVideoIPAddress.Enabled = false;
                    this.ipAddressControlAdvancedVideoSubnetMask.Enabled = false;
                    this.ipAddressControlAdvancedVideoGateway.Enabled = false;
                    this.radioButtonAdvancedVideoIPAutomatically.Checked = true;
                }
                else
                {
                    this.ipAddressControlAdvancedVideoDNSServer.Enabled = true;
                    this.ipAddressControlAdvancedVideoPrefferedDNSAddress.Enabled = true;
                    this.ipAddressControlAdvancedVideoIPAddress.Enabled = true;
                    this.ipAddressControlAdvancedVideoSubnetMask.Enabled = true;
                    this.ipAddressControlAdvancedVideoGateway.Enabled = true;
                    this.radioButtonAdvancedVideoIPAutomatically.Checked = false;
                }
                SetDialogID(58);
                // Apply was enabled earlier in this method, but the page always opens with it
                // disabled.
                this.buttonApply.Enabled = false;
                m_Setuplocation = SetupLocation.enmAdvancedSetup;
                helpProvider1.SetHelpKeyword(this, "networkwifi.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
                // The handler is called last so that the tab-dependent controls are refreshed
                // after every tab and list change above.
                tabControlAdvancedVideo_SelectedIndexChanged(this, null);
            }
            catch (Exception Ex)
            {
                LogTrace(Ex.Message);
                LogError(Ex);
            }
            return true;
        }
    }
}
