/*
 * Switches the wizard form into its advanced pages (device settings, info, firmware/software
 * update and video) by showing one panel or tab control and resetting the shared navigation
 * buttons. Each Show/tab method first calls InitializeControls, then sets title, buttons, dialog
 * ID, help topic and m_Setuplocation, which other code reads to know which page is active. The
 * video page builds a preview graph through DisplayVideo and then fills input, tuner, country, TV
 * format and IR blaster controls from values read back from the device. The info page tears down
 * the video graph first, and m_bFillData is cleared and set around programmatic control changes on
 * the video page. Every method logs exceptions and returns true rather than rethrowing, except the
 * video page, which returns false when the graph fails.
 */
using System;
using System.Windows.Forms;
using HAVAFullSetup;
using System.Text;


namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        #region Methods

        #region Advanced Mode

        /// <summary>
        /// Shows the advanced device settings panel with Apply and Exit enabled and the advanced
        /// navigation row enabled. InitializeControls must run first so that only panelSettings
        /// ends up visible. Any exception is logged and the method still returns true.
        /// </summary>
        private bool AdvancedModeSettingsTab()
        {
            try
            {
                InitializeControls();

                labelTitle.Text = ResourceReader.GetString("str_65");
                labelMessage.Text = "";
                panelSettings.Visible = true;

                this.buttonUpdate.Visible = false;
                this.buttonDetect.Visible = false;
                this.buttonAdmin.Visible = false;
                this.buttonRemote.Visible = false;
                this.buttonVideo.Visible = false;
                this.buttonApply.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonApply.Enabled = true;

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
                // Focus and Select together put the keyboard cursor on the Settings button of the
                // navigation row.
                this.buttonAdvancedSettings.Focus();
                this.buttonAdvancedSettings.Select();

                SetDialogID(67);

                DisplayHelpTextAdvancedSettings();
                // m_Setuplocation records the active page for other handlers; the help keyword and
                // navigator make the help key open the matching topic.
                m_Setuplocation = SetupLocation.enmAdvancedDeviceTab;
                helpProvider1.SetHelpKeyword(this,"administrative.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            }
            catch(System.Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }

            return(true);
        }

        #region Advanced Info Tab
        /// <summary>
        /// Leaving for the info page first releases the video graph, then collects the info values;
        /// DestroyGraph must come first so the info gathering does not run while the graph is still
        /// built.
        /// </summary>
        private bool AdvancedInfoTab()
        {
            try
            {
                DestroyGraph();
                GatherInfoTabDetails();
            }
            catch(System.Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }

            return(true);
        }

        /// <summary>
        /// Clears the build-graph flag, uninitialises the tab settings and moves the current-tab
        /// marker back to the welcome state, so a later visit to the video page starts a fresh
        /// graph.
        /// </summary>
        private bool DestroyGraph()
        {
            try
            {
                m_bAdvancedSettingsBuildGraph = false;

                UninitializeTabSettings(true);

                m_CurrentTab = CurrentTab.enmWelcome;            
            }
            catch(System.Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }

            return(true);
        }

        /// <summary>
        /// Shows the information panel with Refresh and Exit available and the Info button focused.
        /// The USB page is kept in the tab control only when m_USBSupported is set.
        /// </summary>
        private bool ShowAdvancedInfoTab()
        {
            try
            {
                InitializeControls();

                labelTitle.Text = ResourceReader.GetString("str_66");
                labelMessage.Text = "";
                panelAdvancedInfo.Visible = true;

                this.buttonUpdate.Visible = false;
                this.buttonDetect.Visible = false;
                this.buttonAdmin.Visible = false;
                this.buttonRemote.Visible = false;
                this.buttonVideo.Visible = false;
                this.buttonExit.Visible = true;
                this.buttonRefresh.Visible = true;
                this.buttonExit.Enabled = true;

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
                this.buttonInfo.Focus();
                this.buttonInfo.Select();

                SetDialogID(63);
                m_Setuplocation = SetupLocation.enmAdvancedInfoTab;
                helpProvider1.SetHelpKeyword(this, "infogeneral.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

                if(!m_USBSupported)
                {
                    // Removing a page that is not in the collection does nothing, so calling this
                    // repeatedly while USB is unsupported is harmless.
                    tabControlInfo.Controls.Remove(tabPageUSBInfo);
                }
                else if(!tabControlInfo.Controls.Contains(tabPageUSBInfo))
                {
                    // Add appends, so a re-added USB page appears after the pages already present.
                    tabControlInfo.Controls.Add(tabPageUSBInfo);
                }

                // Called directly, with null event arguments, so the page selected when the panel
                // opens is loaded the same way as after a tab switch.
                tabControlInfo_SelectedIndexChanged(this, null);
            }
            catch(System.Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }

            return(true);
        }

        // FillDataInTabs
        private bool FillDataInTabs()
        {
            try
            {
                // Thin wrapper that logs and swallows any exception from GetInfoTabDetails and
                // always reports true.
                GetInfoTabDetails();
            }
            catch(System.Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }

            return(true);
        }

        #endregion
        #region Advanced Firmware Update Tab

        /// <summary>
        /// Prepares the update page: resets the progress bar and links, shows the installed
        /// software and firmware versions, stops the version-check timer and clears status text so
        /// each visit starts from an idle state.
        /// </summary>
        private bool AdvancedFirmwareUpdateTab()
        {
            try
            {
                InitializeControls();

                labelMessage.Text = ResourceReader.GetString("str_67");
                this.buttonUpdate.Visible = false;
                this.buttonDetect.Visible = false;
                this.buttonAdmin.Visible = false;
                this.buttonRemote.Visible = false;
                this.buttonVideo.Visible = false;
                this.buttonExit.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonApply.Enabled = true;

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
                this.buttonAdvanced.Visible = false;
                this.buttonInfo.Enabled = true;
                // Value is reset before the range is set; the bar then runs from 0 to 255.
                progressBarAdvancedFirmwareUpdate.Value = 0;
                progressBarAdvancedFirmwareUpdate.Minimum = 0;
                progressBarAdvancedFirmwareUpdate.Maximum = 255;
                linkLabelAdvancedSoftwareLink.Enabled = false;
                linkLabelFirmwareUpdate.Enabled = false;
                this.buttonAdvancedUpdate.Focus();
                this.buttonAdvancedUpdate.Select();

                labelAdvancedSoftwareUpdateCurrentVersion.Text = ResourceReader.GetString("str_69") + "  ";
                labelAdvancedSoftwareUpdateCurrentVersion.Text += m_strHAVASetupVersion;
                
                labelAdvancedFirmwareCurrentVersion.Text = ResourceReader.GetString("str_70") + "  ";
                // Fills the firmware version, display string and kernel version by reference
                // before a suffix is appended to the display string below.
                GetFirmwareVersionString(ref m_strHAVAFirmwareVersion, ref m_strHAVAFirmwareVersionString, ref m_strHAVAKernelVersion);
                // Integer division by 1000000 keeps the leading digits of the hardware version
                // string. Example: "1002003" gives 1 and the suffix "-32"; "0002003" gives 0 and
                // "-64"; "2002003" gives 2 and "-USB". A non-numeric string throws, which jumps to
                // the catch and skips every step below.
                int firmwareMajorVersion = (Convert.ToInt32(m_strHAVAHardwareVersion, 10)) / 1000000;
                m_strHAVAFirmwareVersionString += (firmwareMajorVersion == 1 ? "-32" : (firmwareMajorVersion == 0 ? "-64" : "-USB"));

                labelAdvancedFirmwareCurrentVersion.Text += m_strHAVAFirmwareVersionString;
                labelAdvancedFirmwareCurrentVersion.AutoSize = true;
                // Stopping the timer and nulling both thread fields only drops the form's
                // references; it does not end a thread that is already running.
                timerCheckVersion.Stop();
                this.m_thdHAVAState = null;
                this.m_thdFirmwareUpdate = null;
                labelAdvancedFirmwareUpdateStatus.Text = "";
                labelAdvancedSoftwareNewVersion.Text = "";
                linkLabelAdvancedSoftwareLink.Visible = false;
                tabControlAdvancedFirmwareUpdate.Visible = true;
                SetDialogID(61);
                DisplayHelpTextAdvancedUpdateTab();
                buttonAdvancedSoftwareVersionCheck.Enabled = true;
                buttonCheckFirmwareUpdates.Enabled = true;
                m_Setuplocation = SetupLocation.enmAdvancedFirmwareUpdateTab;
            }
            catch(System.Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }

            return(true);
        }
        #endregion
        #region Advanced Video Tab

        /// <summary>
        /// Builds the video preview and fills every control on the advanced video tabs from the
        /// device's current state, in this order: IR device list, graph, input type, tuner mode and
        /// channel, country, TV format, selected input, IR blaster details, tuner mapping and
        /// volume. Returns false only when the graph build fails.
        /// </summary>
        private bool ShowAdvancedVideoTab()
        {
            try
            {
                this.tabControlAdvancedVideoSettings.SelectedIndex = 0;
                this.m_LastTabAdvancedVideoSettings = this.tabControlAdvancedVideoSettings.SelectedTab;
                this.m_bAdvancedSettingsBuildGraph = true;
                // m_bFillData stays false while the lists are rebuilt and the graph is created,
                // and is set true once the controls are being filled from device values.
                m_bFillData = false;

                comboBoxAdvancedVideoDeviceList.Items.Clear();
                // The first two entries are always the "none" and custom IR types, so index 0 is
                // the none entry relied on further down.
                comboBoxAdvancedVideoDeviceList.Items.Add(this.m_strCustomIRTypeNone);
                comboBoxAdvancedVideoDeviceList.Items.Add(m_strCustomIRType);
                int i;

                for(i = 0; i < m_sAdvancedDeviceDetails.Length; i++)
                {
                    // Entries equal to the str_637 or str_640 resource strings are listed only
                    // when m_iIRCodeSupported is non-zero; all other entries are always listed.
                    if(m_iIRCodeSupported != 0 || ((m_sAdvancedDeviceDetails[i] != ResourceReader.GetString("str_637")) && (m_sAdvancedDeviceDetails[i] != ResourceReader.GetString("str_640"))))
                        comboBoxAdvancedVideoDeviceList.Items.Add(m_sAdvancedDeviceDetails[i]);
                }
              
                if(this.m_bIRLearningSupported)
                {
                    comboBoxAdvancedVideoDeviceList.Items.Add(this.m_strCustomIRTypeLearned);
                }

                m_bBuildGraphSuccessful = DisplayVideo();

                // If the setup location has changed while the graph was being built, population is
                // abandoned and m_bDestroyGraph marks the new graph for teardown; the method still
                // returns true.
                if(m_Setuplocation != SetupLocation.enmBuildAdvancedTabVideoGraph)
                {
                    m_bDestroyGraph = true;
                    return (true);
                }

                if(!m_bBuildGraphSuccessful)
                {
                    GraphBuildingFailed();
                    return(false);
                }

                // An empty current connection leaves the input combo showing whatever it held
                // before.
                if(m_strHAVACurrentConnection.Length != 0)
                {
                    comboBoxVideoInputType.Text = m_strHAVACurrentConnection;
                }

                this.m_bFillData = true;

                int iFixToChannel = 0;
                bool bFixToChannelEnabled = false;
                
                // A fixed channel counts only when the call succeeds and returns something other
                // than 0 or -1; in that case the tuner is treated as fed by an external device on
                // that channel.
                if(GetTunnerFixedChannel(ref iFixToChannel) && iFixToChannel != 0 && iFixToChannel != -1)
                {
                    comboBoxAdvancedVideoFixedToChannel.Text = iFixToChannel.ToString();
                    radioButtonExternalDevice.Checked = true;
                    comboBoxAdvancedVideoFixedToChannel.Enabled = true;
                    bFixToChannelEnabled = true;
                }

                bool bAntenna = false;
                Int32 lCountryFilterId = 0;
                uint iVideoStandardID = 0;

                // GetTunerMode is read only when there is no fixed channel. On the fixed-channel
                // path, or if the call fails, lCountryFilterId and iVideoStandardID stay 0 and
                // bAntenna stays false for the country, channel and format lookups below.
                if(!bFixToChannelEnabled)
                {
                    comboBoxAdvancedVideoFixedToChannel.Enabled = false;
                    if(GetTunerMode(ref bAntenna, ref lCountryFilterId, ref iVideoStandardID))
                    {
                        if(bAntenna)
                        {
                            radioButtonAdvancedVideoAntenna.Checked = true;
                        }
                        else
                        {
                            radioButtonAdvancedVideoCable.Checked = true;
                        }
                    }
                    // The fixed-channel combo is reset to its first item, and the channel field is
                    // filled for antenna or cable mode; bAntenna false means cable.
                    comboBoxAdvancedVideoFixedToChannel.SelectedIndex = 0;
                    FillChannelField(bAntenna, ref (comboBoxAdvChannelList));
                    
                }

                comboBoxAdvancedVideoCountry.Items.Clear();

                int j;
                for(j = 0; j < m_sDefaultCountries.Length; j++)
                {
                    comboBoxAdvancedVideoCountry.Items.Add(m_sDefaultCountries[j]);
                }

                string strSelectedCountry = "";

                // An empty country result (no match for the filter id) falls back to the first
                // default country if the list has any entries.
                GetCountryIndex(lCountryFilterId, ref strSelectedCountry);
                if(strSelectedCountry.Length != 0)
                {
                    SelectCountry(ref this.comboBoxAdvancedVideoCountry, strSelectedCountry);
                }
                else if(comboBoxAdvancedVideoCountry.Items.Count > 0)
                {
                    comboBoxAdvancedVideoCountry.SelectedIndex = 0;
                }

                // The fixed-channel path fills the channel list with the arguments false, the
                // country id and true; otherwise true, the country id and the inverse of bAntenna.
                if(bFixToChannelEnabled)
                {
                    FillChannels(ref (comboBoxAdvChannelList), false, lCountryFilterId, true);
                }
                else
                {
                    FillChannels(ref (comboBoxAdvChannelList), true, lCountryFilterId, bAntenna == false);
                }

                FillVideoStandard((int)iVideoStandardID, ref (comboBoxAdvancedVideoTVFormat), true);

                // Maps the displayed input name back to a device input constant. Composite is
                // matched under three spellings because the combo text can differ from the radio
                // label; component maps to SCART component on SCART units and to YUV otherwise. If
                // no branch matches, m_iHAVASelectedInput keeps its previous value.
                if(comboBoxVideoInputType.Text == radioButtonComposite.Text)
                {
                    m_iHAVASelectedInput = (uint)Constants.Input.VIDEO_COMPOSITE;
                }
                else if(comboBoxVideoInputType.Text == radioButtonComposite.Text + "1")			//the dropdown seems to alter the text of the control in different locales..
                {
                    m_iHAVASelectedInput = (uint)Constants.Input.VIDEO_COMPOSITE;
                }
                else if(comboBoxVideoInputType.Text == "Composite1")			//another text that you can get..
                {
                    m_iHAVASelectedInput = (uint)Constants.Input.VIDEO_COMPOSITE;
                }
                else if (comboBoxVideoInputType.Text == radioButtonSVideo.Text)
                {
                    m_iHAVASelectedInput = (uint)Constants.Input.VIDEO_SVHS;
                }
                else if (comboBoxVideoInputType.Text == radioButtonComponent.Text)
                {
                    if(m_bScartVersion)
                    {
                        m_iHAVASelectedInput = (uint)Constants.Input.VIDEO_SCART_COMPONENT;
                    }
                    else
                    {
                        m_iHAVASelectedInput = (uint)Constants.Input.VIDEO_YUV;
                    }
                }
                else if(comboBoxVideoInputType.Text == m_strComponentInput)
                {
                    if(m_bScartVersion)
                    {
                        m_iHAVASelectedInput = (uint)Constants.Input.VIDEO_SCART_COMPONENT;
                    }
                    else
                    {
                        m_iHAVASelectedInput = (uint)Constants.Input.VIDEO_YUV;
                    }
                }
                else if(comboBoxVideoInputType.Text == radioButtonInternalTuner.Text)
                {
                    m_iHAVASelectedInput = (uint)Constants.Input.VIDEO_TUNER;
                }
                else if (comboBoxVideoInputType.Text == radioButtonAVComposite.Text)
                {   
                    m_iHAVASelectedInput = (uint)Constants.Input.VIDEO_MEDIA_CENTER;
                }   

                // Hue is disabled only when the text equals the component radio label exactly, so
                // the m_strComponentInput spelling leaves it enabled.
                if(comboBoxVideoInputType.Text == radioButtonComponent.Text)
                {
                    trackBarAdvancedVideoHue.Enabled = false;
                }
                else
                {
                    trackBarAdvancedVideoHue.Enabled = true;
                }

                HAVASrvConfigLib.tag_irb_devinfo pDeviceInfo = new HAVASrvConfigLib.tag_irb_devinfo();
                bool bIRDataRetrieved = false;
                // m_bFillData is cleared again before the IR blaster controls are set from device
                // data.
                m_bFillData = false;

                if(GetCurrentSelectedIRDeviceDetails((int) m_iHAVASelectedInput, ref pDeviceInfo, ref bIRDataRetrieved))
                {
                    if(pDeviceInfo.enter == 0)
                    {
                        checkBoxAdvancedIREnterFollows.Checked = false;
                    }
                    else
                    {
                        checkBoxAdvancedIREnterFollows.Checked = true;
                    }

                    // digits is 1-based, so 1 selects index 0; 0 gives -1, which clears the
                    // selection, and a value past the item count throws into the outer catch.
                    this.comboBoxAdvancedIPChannelPadding.SelectedIndex = pDeviceInfo.digits - 1;
                    // The range is set before Value so key_time is checked against the device's
                    // own min and max; a key_time outside them throws into the outer catch.
                    trackBarsScanningSpeed.SetRange(pDeviceInfo.min_time, pDeviceInfo.max_time);
                    trackBarsScanningSpeed.Value = pDeviceInfo.key_time;
                }

                // The mask clears only the lowest bit, so equality means that bit is 0. Example:
                // rc_tag 0x1234 stays 0x1234 and selects by model; 0x1235 becomes 0x1234 and
                // selects by code. When the lookup above fails, rc_tag is whatever the freshly
                // created pDeviceInfo holds.
                int iHAVAModelId = (pDeviceInfo.rc_tag & 0xfffe);

                if(iHAVAModelId == pDeviceInfo.rc_tag)
                {
                    m_bSelectByModel = true;
                    radioButtonAdvSelectbyModel.Checked = true;
                }
                else
                {
                    radioButtonAdvSelectbyCode.Checked = true;
                    m_bSelectByModel = false;
                }

                // With IR data retrieved, the device list is set to the none entry. Otherwise the
                // stored device type is applied as text, and if the combo does not keep that text,
                // the custom IR type is shown instead.
                if(bIRDataRetrieved)
                {
                    m_bFillData = true;
                    comboBoxAdvancedVideoDeviceList.SelectedIndex = 0; 
                }
                else
                {
                    m_bFillData = false;
                    if(m_strHAVADeviceType.Length != 0)
                    {
                        comboBoxAdvancedVideoDeviceList.Text = m_strHAVADeviceType;
                        if(comboBoxAdvancedVideoDeviceList.Text != m_strHAVADeviceType)
                        {
                            comboBoxAdvancedVideoDeviceList.Text = m_strCustomIRType; 
                        }
                    }
                    m_bFillData = true;
                }

                m_bFillData = true;
                this.checkBoxMapTuner.Checked = GetMapTuner((int)m_iHAVASelectedInput);

                // The saved volume is applied first; the mute check at the end may then override
                // it with the minimum.
                try
                {
                    m_Recorder.SetVolumeLevel(m_iAudioVolume);
                }
                catch (System.Exception e)
                {
                    LogTrace(e.Message);
                    LogError(e);
                }
                
                // SCART units have no TV tuner page; for others it is re-added at the end of the
                // tab list if an earlier visit removed it.
                if(m_bScartVersion)
                {
                    tabControlAdvancedVideoSettings.Controls.Remove(tabPageTVTuner);
                }
                else if(!tabControlAdvancedVideoSettings.Controls.Contains(tabPageTVTuner))
                {
                    tabControlAdvancedVideoSettings.Controls.Add(tabPageTVTuner);
                }

                this.tabControlAdvancedVideoSettings.SelectedIndex = 0;
                this.tabPageInput.Show();
                this.tabPageTVTuner.Hide();
                this.tabPageAdvancedVideoIRBlaster.Hide();
                this.tabPageIRChannelTunning.Hide();
                this.tabPageIRLearning.Hide();
                // The channel tuning page starts disabled and is enabled only when no IR data was
                // retrieved and the device type is 0, 1, 3 or 4, or is 20 with a learned device
                // whose selection is one of those.
                tabPageIRChannelTunning.Enabled = false;


                if(!bIRDataRetrieved)
                {
                    if(m_iSelectedDeviceType == 0u || 
                        m_iSelectedDeviceType == 1u ||
                        m_iSelectedDeviceType == 3u ||
                        m_iSelectedDeviceType == 4u)
                    {
                        tabPageIRChannelTunning.Enabled = true;
                    }
                    else if(m_iSelectedDeviceType == 20u)
                    {
                        // The initial -1 is outside the accepted set, so the page stays disabled
                        // unless the call returns one of the accepted values.
                        int iSelectedf = -1;
                        string bstrDevClass = "";
                        string bstrDevName = "";

                        if(!this.m_HAVASrvConfig.GetLearnedDevice(20u, 0, ref bstrDevClass, ref bstrDevName, ref iSelectedf))
                        {
                            this.m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
                            // The last IR error is logged in hexadecimal; the check below still
                            // runs on whatever iSelectedf holds.
                            LogErrorTrace("GetLearnedDevice() failed!", "Last IR Error = " + Convert.ToString(m_lastIRError, 16));
                        }

                        if(iSelectedf == 0 || 
                            iSelectedf == 1 ||
                            iSelectedf == 3 ||
                            iSelectedf == 4)
                        {
                            tabPageIRChannelTunning.Enabled = true;
                        }
                    }
                }

                this.tabControlAdvancedVideoSettings.Refresh();

                // Mute wins over the saved volume: both the slider and the recorder are set to the
                // slider's minimum.
                if(this.checkBoxMuteAudio.Checked)
                {
                    this.trackBarVolume.Value = this.trackBarVolume.Minimum;
                    try
                    {
                        m_Recorder.SetVolumeLevel(this.trackBarVolume.Minimum);
                    }
                    catch (System.Exception e)
                    {
                        LogTrace(e.Message);
                        LogError(e);
                    }
                }
            }
            catch (System.Exception e)
            {
                // m_bFillData is restored here so a failure partway through the steps above does
                // not leave it false.
                this.m_bFillData = true;
                LogTrace(e.Message);
                LogError(e);
            }
            return(true);
        }

        /// <summary>
        /// Enables tuner-only controls (country, TV format, antenna, cable, external device) only
        /// when the given input name equals the internal tuner label. An empty name returns at once
        /// and leaves every control unchanged.
        /// </summary>
        private bool ShowAdvancedVideoTabs(string strCurrentInput)
        {
            try
            {
                if (strCurrentInput.Length == 0)
                {
                    return(true);
                }

                bool bEnable = false;

                if (strCurrentInput == radioButtonInternalTuner.Text)
                {
                    bEnable = true;
                }

                comboBoxAdvancedVideoCountry.Enabled = bEnable;
                comboBoxAdvancedVideoTVFormat.Enabled = bEnable;
                radioButtonAdvancedVideoAntenna.Enabled = bEnable;
                radioButtonAdvancedVideoCable.Enabled = bEnable;
                radioButtonExternalDevice.Enabled = bEnable;
                
                if(bEnable)
                {
                    // For the tuner, the choice between a fixed channel and scanning is delegated
                    // to UpdateTunerPageUI; for any other input the fixed-channel, scan and
                    // channel-list controls are all disabled.
                    UpdateTunerPageUI();
                }
                else
                {
                    comboBoxAdvancedVideoFixedToChannel.Enabled = bEnable;
                    buttonAdvancedVideoTabScan.Enabled = bEnable;
                    comboBoxAdvChannelList.Enabled = bEnable;
                }
            }
            catch(System.Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }

            return(true);
        }

        /// <summary>
        /// Keeps the two tuner modes mutually exclusive: with External device checked only the
        /// fixed-channel combo is usable, otherwise only Scan and the channel list are.
        /// </summary>
        private bool UpdateTunerPageUI()
        {
            try
            {
                bool bEnable = radioButtonExternalDevice.Checked;

                comboBoxAdvancedVideoFixedToChannel.Enabled = bEnable;
                buttonAdvancedVideoTabScan.Enabled = !bEnable;
                comboBoxAdvChannelList.Enabled = !bEnable;
            }
            catch(System.Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return(true);
        }
        #endregion
        #endregion Advanced Mode
        #endregion Methods
    }
}
