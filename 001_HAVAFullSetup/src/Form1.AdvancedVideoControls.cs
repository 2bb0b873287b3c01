/*
 * Event handlers for the advanced video settings tabs of the form. They switch which tab page is
 * visible and which help topic applies, and write the IR key mode to the device when the IR
 * learning tab opens. They also map picture sliders to recorder values, rebuild the IR device list
 * and tuner state when the video input changes, fit the preview to an aspect ratio, and start a
 * firmware update. The handlers share form fields: m_Recorder drives the video graph,
 * m_HAVASrvConfig talks to the device, and m_iHAVASelectedInput names the input being configured.
 * m_bFillData is a guard that the input handler clears while it refills controls.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Management;
using System.Runtime.InteropServices; // DllImport
using System.Resources;
using System.ServiceProcess;
using System.Net.NetworkInformation;

using HAVAConfigLib;
using HAVASrvConfigLib;
using MnsmtdRecdr;
using HAVAFullSetup;


namespace HAVAFullSetup
{
    public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Shows only the selected page, hides the other four and points the help provider at that
        /// page's topic. Opening the IR learning page also writes the current IR key mode to the
        /// device and may ask to switch to learned IR properties. The tab that ends up selected is
        /// recorded in m_LastTabAdvancedVideoSettings.
        /// </summary>
        private void tabControlAdvancedVideoSettings_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ClearTipArea();
            TabPage activeTab = this.tabControlAdvancedVideoSettings.SelectedTab;
            if (activeTab.Equals(tabPageInput))
            {
                helpProvider1.SetHelpKeyword(this, "videoinputadv.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
                tabPageInput.Show();
                tabPageTVTuner.Hide();
                tabPageAdvancedVideoIRBlaster.Hide();
                tabPageIRChannelTunning.Hide();
                tabPageIRLearning.Hide();
            }
            else if (activeTab.Equals(tabPageTVTuner))
            {
                helpProvider1.SetHelpKeyword(this, "videotv.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
                tabPageInput.Hide();
                tabPageTVTuner.Show();
                tabPageAdvancedVideoIRBlaster.Hide();
                tabPageIRChannelTunning.Hide();
                tabPageIRLearning.Hide();
            }
            else if (activeTab.Equals(tabPageAdvancedVideoIRBlaster))
            {
                helpProvider1.SetHelpKeyword(this, "videoir.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
                tabPageInput.Hide();
                tabPageTVTuner.Hide();
                tabPageAdvancedVideoIRBlaster.Show();
                tabPageIRChannelTunning.Hide();
                tabPageIRLearning.Hide();
                
            }
            else if (activeTab.Equals(tabPageIRChannelTunning))
            {
                helpProvider1.SetHelpKeyword(this, "videochannel.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

                tabPageInput.Hide();
                tabPageTVTuner.Hide();
                tabPageAdvancedVideoIRBlaster.Hide();
                tabPageIRChannelTunning.Show();
                tabPageIRLearning.Hide();

            }
            else if (activeTab.Equals(tabPageIRLearning))
            {
                helpProvider1.SetHelpKeyword(this, "Video_IR_Learning.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
                DisplayTipMessage(ResourceReader.GetString("str_602"));

                // Whichever mode is current, it is written back to the device for the selected
                // input together with m_iSelectedIRKeyTime, and the duration controls are then
                // enabled or disabled to match.
                if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                {
                    checkBoxLearnCommandDuration.Checked = true;
                    m_iSelectedIRKeyMode = IR_KEY_MODE_CONTINUOUS;
                    //Set IR Key Mode = CONTINIOUS 
                    HAVASrvConfigLib.tag_irb_devinfo devInfo = new HAVASrvConfigLib.tag_irb_devinfo();
                    uint nFlags = 0;
                    uint iSendingDelayInterval = 0;

                    // Read-modify-write: the current device info, flags and sending delay are read
                    // first, and only send_key_mode and send_key_time are changed, so
                    // SetDeviceInfo2 gets the other fields back unchanged. If the read fails,
                    // nothing is written and nothing is logged.
                    if (m_HAVASrvConfig.GetDeviceInfo2((int)m_iHAVASelectedInput, ref devInfo,
                        ref nFlags, ref iSendingDelayInterval, true) == true)
                    {
                        devInfo.send_key_mode = m_iSelectedIRKeyMode;
                        devInfo.send_key_time = m_iSelectedIRKeyTime;

                        if (m_HAVASrvConfig.SetDeviceInfo2(ref devInfo, nFlags, iSendingDelayInterval, true) == true)
                        {
                            LogTrace("IR Key Mode set to " + "IR_KEY_MODE_CONTINUOUS with IR Key Time " +
                                m_iSelectedIRKeyTime.ToString() + "ms successfully.");
                        }
                        else
                        {
                            LogTrace("IR Key Mode could not be set to " + "IR_KEY_MODE_CONTINUOUS with IR Key Time " +
                                m_iSelectedIRKeyTime.ToString() + "ms.");
                        }
                    }

                    //Enable UI
                    labelLearnCommandDuration.Enabled = true;
                    // SetRange must come before Value: TrackBar.Value throws
                    // ArgumentOutOfRangeException for a value outside the range, so a stored key
                    // time below 10 or above 900 ms throws here.
                    trackBarLearnCommandDuration.SetRange(10, 900);
                    trackBarLearnCommandDuration.SmallChange = 1;
                    trackBarLearnCommandDuration.Value = (int)m_iSelectedIRKeyTime;
                    trackBarLearnCommandDuration.Enabled = true;
                    // The trackbar and tcctrackbarLearnCommandDuration share a place on the page;
                    // z-order decides which one is seen, and the MINFRAMES branch reverses it.
                    trackBarLearnCommandDuration.BringToFront();
                    tcctrackbarLearnCommandDuration.SendToBack();                    
                    labelLearnCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();
                    buttonLearnCommandDurationHelp.Enabled = true;                    
                    
                }
                else
                {
                    checkBoxLearnCommandDuration.Checked = false;
                    m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                    //Set IR Key Mode = MINFRAMES 
                    HAVASrvConfigLib.tag_irb_devinfo devInfo = new HAVASrvConfigLib.tag_irb_devinfo();
                    uint nFlags = 0;
                    uint iSendingDelayInterval = 0;

                    if (m_HAVASrvConfig.GetDeviceInfo2((int)m_iHAVASelectedInput, ref devInfo,
                        ref nFlags, ref iSendingDelayInterval, true) == true)
                    {
                        devInfo.send_key_mode = m_iSelectedIRKeyMode;
                        devInfo.send_key_time = m_iSelectedIRKeyTime;

                        if (m_HAVASrvConfig.SetDeviceInfo2(ref devInfo, nFlags, iSendingDelayInterval, true) == true)
                        {
                            LogTrace("IR Key Mode set to " + "IR_KEY_MODE_MINFRAMES with IR Key Time " 
                                + m_iSelectedIRKeyTime.ToString() + "ms successfully.");
                        }
                        else
                        {
                            LogTrace("IR Key Mode could not be set to " + "IR_KEY_MODE_MINFRAMES with IR Key Time " +
                                m_iSelectedIRKeyTime.ToString() + "ms.");
                        }
                    }

                    //Disable UI
                    labelLearnCommandDuration.Enabled = false;
                    trackBarLearnCommandDuration.Enabled = false;
                    trackBarLearnCommandDuration.SendToBack();
                    tcctrackbarLearnCommandDuration.BringToFront();                    
                    labelLearnCommandDurationValue.Text = "";
                    buttonLearnCommandDurationHelp.Enabled = false;
                }                

                // When the device list does not show the learned entry, the user is asked whether
                // to select it. Yes selects it by IndexOf; if the list has no such entry
                // (m_bIRLearningSupported false), IndexOf returns -1 and the selection is cleared.
                if (comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned)
                {
                    MelnoroMessage.MelnoroMessageBox p_msgbox = new MelnoroMessage.MelnoroMessageBox();
                    p_msgbox.Initialize(string.Format(ResourceReader.GetString("str_647")/*{0} input IR properties have not been learned.\n\nWould you like to select {0} input IR properties automatically?*/, this.comboBoxVideoInputType.Text),
                        ResourceReader.GetString("wizard_name"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmYesNO, true);
                    DialogResult p_result = p_msgbox.ShowDialog();

                    switch (p_result)
                    {
                        case DialogResult.Yes:
                            this.comboBoxAdvancedVideoDeviceList.SelectedIndex = comboBoxAdvancedVideoDeviceList.Items.IndexOf(m_strCustomIRTypeLearned);
                            UpdateAdvanceVideoSettings();
                            break;

                        // Setting SelectedTab changes the selected index, which raises this
                        // handler again for the input page before the explicit Show/Hide calls
                        // below run. The return skips the tab recording at the end, which the
                        // re-raised handler has already done.
                        case DialogResult.No:
                            this.tabControlAdvancedVideoSettings.SelectedTab = tabPageInput;
                            this.tabPageInput.Show();
                            this.tabPageTVTuner.Hide();
                            this.tabPageAdvancedVideoIRBlaster.Hide();
                            this.tabPageIRChannelTunning.Hide();
                            this.tabPageIRLearning.Hide();
                            ClearTipArea();
                            helpProvider1.SetHelpKeyword(this, "videoinputadv.htm");
                            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
                            return;
                    }

                    // Reached after Yes or any other dialog result except No; the learning page
                    // stays the visible one.
                    this.tabPageInput.Hide();
                    this.tabPageTVTuner.Hide();
                    this.tabPageAdvancedVideoIRBlaster.Hide();
                    this.tabPageIRChannelTunning.Hide();
                    this.tabPageIRLearning.Show();
                }

                helpProvider1.SetHelpKeyword(this, "Video_IR_Learning.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
                DisplayTipMessage(ResourceReader.GetString("str_602"));
            }

            // The No path returns before this line.
            m_LastTabAdvancedVideoSettings = this.tabControlAdvancedVideoSettings.SelectedTab;
        }
        /// <summary>
        /// Does nothing when already on the advanced device tab. Otherwise the preview graph is
        /// torn down before the advanced tab is built.
        /// </summary>
        void buttonAdvancedSettings_Click(object sender, EventArgs e)
        {
			//PTS 607930
            //PTS 608043
            if (m_Setuplocation != SetupLocation.enmAdvancedDeviceTab)
            {
                DestroyGraph();
                AdvancedModeSettingsTab();
            }            
        }

        /// <summary>
        /// The slider's minimum and maximum are kept as integer strings in AccessibleDescription
        /// and AccessibleName. Convert.ToInt32 throws on non-numeric text, and nothing in this
        /// handler catches it. The step is (max − min) / 255 with integer division, and the value
        /// sent is the minimum plus step × slider position. For example, min 0 and
        /// max 10000 give step 39, so position 128 sends 4992. The label shows the slider position,
        /// not the sent value.
        /// </summary>
        private void trackBarAdvancedVideoHue_Scroll(object sender, EventArgs e)
        {
            if (m_Recorder != null)
            {
                int miniumRange = Convert.ToInt32(this.trackBarAdvancedVideoHue.AccessibleDescription);
                int maxiumRange = Convert.ToInt32(this.trackBarAdvancedVideoHue.AccessibleName);
                int stepValue = (maxiumRange - miniumRange) / 255;
                int value = miniumRange + (stepValue) * this.trackBarAdvancedVideoHue.Value;
                LogTrace("Hue : ", value.ToString());
                this.labelAdvHueValue.Text = this.trackBarAdvancedVideoHue.Value.ToString();
                m_Recorder.VideoHue = value;
            }
        }
        /// <summary>
        /// Same mapping as hue: step is (max − min) / 255 from the accessibility strings, and the
        /// value sent is step × position.
        /// </summary>
        private void trackBarAdvancedVideoSaturation_Scroll(object sender, EventArgs e)
        {
            if (m_Recorder != null)
            {
                int miniumRange = Convert.ToInt32(this.trackBarAdvancedVideoSaturation.AccessibleDescription);
                int maxiumRange = Convert.ToInt32(this.trackBarAdvancedVideoSaturation.AccessibleName);
                int stepValue = (maxiumRange - miniumRange) / 255;
                int value = miniumRange + (stepValue) * this.trackBarAdvancedVideoSaturation.Value;
                LogTrace("Saturation : ", value.ToString());
                this.labelAdvSaturationValue.Text = this.trackBarAdvancedVideoSaturation.Value.ToString();
                m_Recorder.VideoSaturation = value;
            }
        }
        /// <summary>
        /// Same mapping as hue, applied to brightness.
        /// </summary>
        private void trackBarAdvancedVideoBrightness_Scroll(object sender, EventArgs e)
        {
            if (m_Recorder != null)
            {
                int miniumRange = Convert.ToInt32(this.trackBarAdvancedVideoBrightness.AccessibleDescription);
                int maxiumRange = Convert.ToInt32(this.trackBarAdvancedVideoBrightness.AccessibleName);
                int stepValue = (maxiumRange - miniumRange) / 255;
                int value = miniumRange + (stepValue) * this.trackBarAdvancedVideoBrightness.Value;
                this.labelAdvBrightnessValue.Text = this.trackBarAdvancedVideoBrightness.Value.ToString();
                LogTrace("Brighteness : ", value.ToString());
                m_Recorder.VideoBrightness = value;

            }
        }
        /// <summary>
        /// Same mapping as hue, applied to contrast.
        /// </summary>
        private void trackBarAdvancedVideoContrast_Scroll(object sender, EventArgs e)
        {
            if (m_Recorder != null)
            {
                int miniumRange = Convert.ToInt32(this.trackBarAdvancedVideoContrast.AccessibleDescription);
                int maxiumRange = Convert.ToInt32(this.trackBarAdvancedVideoContrast.AccessibleName);
                int stepValue = (maxiumRange - miniumRange) / 255;
                int value = miniumRange + (stepValue) * this.trackBarAdvancedVideoContrast.Value;
                LogTrace("Contrast : ", value.ToString());
                this.labelAdvContrastValue.Text = this.trackBarAdvancedVideoContrast.Value.ToString();
                m_Recorder.VideoContrast = value;

            }
        }

        /// <summary>
        /// The coaxial RF input disables the IR blaster and learning pages. Any other input
        /// re-enables them if either one is off, so the refresh happens only when the state
        /// changes. After that, unless guarded, the handler switches the recorder input, rebuilds
        /// the IR device list from the device's stored settings and checks whether the TV format
        /// must be reloaded.
        /// </summary>
        private void comboBoxVideoInputType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBoxVideoInputType.Text == GetLocalizedDeviceInput(m_strCoaxialRFInput))
            {
                this.tabPageAdvancedVideoIRBlaster.Enabled = false;
                this.tabPageIRLearning.Enabled = false;
                tabControlAdvancedVideoSettings.Refresh();
            }
            else if (!(this.tabPageAdvancedVideoIRBlaster.Enabled && this.tabPageIRLearning.Enabled))
            {
                this.tabPageAdvancedVideoIRBlaster.Enabled = true;
                this.tabPageIRLearning.Enabled = true;
                tabControlAdvancedVideoSettings.Refresh();
            }


            // The tab enabling above runs even while filling. This handler clears m_bFillData
            // itself while it sets controls, so re-entry during that time stops here.
            if (m_bFillData == false)
                return;

            if ((m_Recorder != null) && (this.comboBoxVideoInputType.SelectedIndex != -1))
            {
                // Hides the preview (zero-size window, volume at minimum unless muted) while the
                // input is switched.
                ShowHideVideoWindow(false);
                LogTrace("Current Input", Convert.ToString(this.comboBoxVideoInputType.SelectedIndex));
                // m_arrVideoSourcesIndex maps a combo index to the recorder's source index. For
                // example, combo index 2 needs at least 3 entries.
                if (m_arrVideoSourcesIndex.Count <= this.comboBoxVideoInputType.SelectedIndex)
                {
                    LogError("Index value for the input not available in m_arrVideoSourcesIndex");
                    return;
                }
                m_Recorder.SetDeviceInput(MMDeviceInputType.MM_DEVICE_FILE,
                    (uint)(m_arrVideoSourcesIndex[this.comboBoxVideoInputType.SelectedIndex]));
                bool bRes = true;
                bool bReloadTvFormat = false;
                m_bSetMapMceValues = false;
                UpdateAdvanceVideoSettings();
                // Rebuilt list order: None at index 0, Custom at 1, then the device names, then
                // the learned entry last when learning is supported. Index 0 is relied on below as
                // None.
                this.comboBoxAdvancedVideoDeviceList.Items.Clear();
                this.comboBoxAdvancedVideoDeviceList.Items.Add(m_strCustomIRTypeNone/*None*/);
                this.comboBoxAdvancedVideoDeviceList.Items.Add(m_strCustomIRType/*Custom*/);
                for (int i = 0; i < m_sAdvancedDeviceDetails.Length; i++)
                {
                    // The two remote types named by str_637 and str_640 are listed only when
                    // m_iIRCodeSupported is nonzero; every other entry is always added. The
                    // comparison is against the localized resource text.
                    if ((m_iIRCodeSupported != 0) ||
                        ((m_sAdvancedDeviceDetails[i] != ResourceReader.GetString("str_637")/*MCE-2005 Remote (Naos)*/)
                        && (m_sAdvancedDeviceDetails[i] != ResourceReader.GetString("str_640")/*Pinnacle Remote Type 1*/)))
                    {
                        this.comboBoxAdvancedVideoDeviceList.Items.Add(m_sAdvancedDeviceDetails[i]);
                    }
                }

                if (m_bIRLearningSupported)
                {
                    this.comboBoxAdvancedVideoDeviceList.Items.Add(m_strCustomIRTypeLearned/*IR Learned Buttons*/);
                }
                HAVASrvConfigLib.tag_irb_devinfo devInfo = new HAVASrvConfigLib.tag_irb_devinfo();
                bool bCustomIRTypeNecessary = false;
                // Cleared while the controls below are set, so any re-entry of this handler
                // returns at the guard.
                m_bFillData = false;
                // If the read fails, devInfo keeps its default zero fields and these controls are
                // left as they were. The rc_tag test below still runs and sees 0.
                if (GetCurrentSelectedIRDeviceDetails((int)m_iHAVASelectedInput, ref devInfo, ref bCustomIRTypeNecessary))
                {
                    if (devInfo.enter == 0)
                    {
                        checkBoxAdvancedIREnterFollows.Checked = false;
                    }
                    else
                    {
                        checkBoxAdvancedIREnterFollows.Checked = true;
                    }
                    // digits is 1-based and the combo index is 0-based: 3 digits selects index 2.
                    // An index past the item count throws.
                    this.comboBoxAdvancedIPChannelPadding.SelectedIndex = (int)(devInfo.digits) - 1;
                    // Range first, then value, because TrackBar.Value throws outside
                    // min_time..max_time.
                    trackBarsScanningSpeed.SetRange(devInfo.min_time, devInfo.max_time);
                    trackBarsScanningSpeed.Value = devInfo.key_time;
                }
                // The mask clears bit 0 and every bit above bit 15, so the test holds only when
                // neither kind of bit is set. For example, 0x0102 selects by model and 0x0103
                // selects by code. A zero rc_tag from a failed read also selects by model.
                int value = devInfo.rc_tag & 0x0FFFE;
                if (value == devInfo.rc_tag)
                {
                    m_bSelectByModel = true;
                    this.radioButtonAdvSelectbyModel.Checked = true;
                }
                else
                {
                    this.radioButtonAdvSelectbyCode.Checked = true;
                    m_bSelectByModel = false;
                }
                // When the device reports that a custom type is needed, the None entry at index 0
                // is selected with m_bFillData already true.
                if (bCustomIRTypeNecessary)
                {
                    m_bFillData = true;
                    this.comboBoxAdvancedVideoDeviceList.SelectedIndex = 0;
                }
                else
                {
                    m_bFillData = false;
                    // The text is read back because the combo box may not take a name that is not
                    // in its list; in that case the Custom entry is shown instead.
                    if (m_strHAVADeviceType.Length > 0)
                    {
                        this.comboBoxAdvancedVideoDeviceList.Text = m_strHAVADeviceType;
                        if (this.comboBoxAdvancedVideoDeviceList.Text != m_strHAVADeviceType)
                        {
                            this.comboBoxAdvancedVideoDeviceList.Text = m_strCustomIRType;
                        }
                    }
                    m_bFillData = true;
                }

                // Both branches leave the guard set from here on.
                m_bFillData = true;
                // On a reload, the tab settings are torn down and the advanced video tab is
                // rebuilt. In that case the preview is not re-shown here and m_bSetMapMceValues
                // stays false from the top of this block. Otherwise the preview returns, and hue
                // is disabled for the input whose text matches the component radio button.
                IsVideoStandardDifferent(false, ref bReloadTvFormat, ref bRes);
                if (bReloadTvFormat)
                {
                    UninitializeTabSettings(true);
                    AdvancedVideoTab();
                }
                else
                {
                    ShowHideVideoWindow(true);
                    if (this.comboBoxVideoInputType.Text == radioButtonComponent.Text)
                    {
                        trackBarAdvancedVideoHue.Enabled = false;
                    }
                    else
                    {
                        trackBarAdvancedVideoHue.Enabled = true;
                    }
                    m_bSetMapMceValues = true;
                    ShowAdvancedVideoTabs(this.comboBoxVideoInputType.Text);
                }
            }
            
        }
        /// <summary>
        /// Hiding sets a zero-size window and drops the volume to the slider minimum unless muted or
        /// no volume is stored yet (-1), so that BuildGraph still finds the recorder's own level.
        /// Showing first sizes the window to the whole preview box at 0,0, then sets it again to
        /// the rectangle CalculatePreviewRect fits inside that box (16:9 for HD content, 4:3
        /// otherwise), and restores m_iAudioVolume unless muted. It always returns true; exceptions
        /// are only logged.
        /// </summary>
        private bool ShowHideVideoWindow(bool bShow)
        {
            try
            {
                if (m_Recorder != null)
                {
                    MnsmtdRecdr.RECMMWindowRect pos;
                    if (bShow == false)
                    {
                        pos.m_lLeft = 0;
                        pos.m_lTop = 0;
                        pos.m_lWidth = 0;
                        pos.m_lHeight = 0;

                        m_Recorder.VideoWindowPosition = pos;
                        // The volume call has its own try, so a volume failure is logged after the
                        // window position has already been applied.
                        try
                        {
                            if (!checkBoxMuteAudio.Checked && m_iAudioVolume != -1)
                                m_Recorder.SetVolumeLevel(trackBarVolume.Minimum);
                        }
                        catch (Exception ex)
                        {
                            LogTrace(ex.Message);
                            LogError(ex);
                        }
                    }
                    else
                    {
                        pos.m_lLeft = 0;
                        pos.m_lTop = 0;
                        pos.m_lWidth = pictureBoxPreview.Width;
                        pos.m_lHeight = pictureBoxPreview.Height;
                        m_Recorder.VideoWindowPosition = pos;
                        System.Drawing.Rectangle rectTarget = new System.Drawing.Rectangle(pos.m_lLeft,
                            pos.m_lTop, pos.m_lWidth, pos.m_lHeight);
                        System.Drawing.Rectangle rectEntire;
                        if (IsContentHD())
                            rectEntire = CalculatePreviewRect(enmHavaAspectRatio.enmHavaAspectRatio_16_9, rectTarget);
                        else
                            rectEntire = CalculatePreviewRect(enmHavaAspectRatio.enmHavaAspectRatio_4_3, rectTarget);
                        pos.m_lLeft = rectEntire.Left;
                        pos.m_lTop = rectEntire.Top;
                        pos.m_lWidth = rectEntire.Width;
                        pos.m_lHeight = rectEntire.Height;
                        m_Recorder.VideoWindowPosition = pos;
                        LogTrace("Aspect Ratio Maintainance (ShowHideWindow): (" + pos.m_lLeft + ", " + pos.m_lTop + ", " + pos.m_lWidth + ", " + pos.m_lHeight + ")");
                        try
                        {
                            if (!checkBoxMuteAudio.Checked)
                                m_Recorder.SetVolumeLevel(m_iAudioVolume);
                        }
                        catch (Exception ex)
                        {
                            LogTrace(ex.Message);
                            LogError(ex);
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

        private void buttonFirmwareUpdate_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// A firmware path must be in the label. ValidateFirmwareFile checks the file and fills
        /// nNextVersion, which starts at -1, and an invalid file clears the path. UpdateFirmware
        /// runs only if InitHAVASrv succeeds; the &amp;&amp; short-circuits, so a failed init shows
        /// no message.
        /// </summary>
        private void buttonAdvancedUpdateTabUpdate_Click(object sender, System.EventArgs e)
        {
            if (this.labelFirmwarimage.Text.Length == 0)
            {
                ShowMessage(ResourceReader.GetString("str_441")/*Select firmware image and then press 'UPDATE NOW'.*/, ResourceReader.GetString("str_inperr")/*Input Error*/, MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                this.buttonSelectFirmwareImage.Focus();
                return;
            }
            int nNextVersion = -1;
            if (m_HAVAConfig.ValidateFirmwareFile(this.labelFirmwarimage.Text, ref nNextVersion) == false)
            {
                ShowMessage(ResourceReader.GetString("str_442")/*Invalid Update file! Kindly select proper file.*/, ResourceReader.GetString("str_err")/*Error*/, MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                this.labelFirmwarimage.Text = "";
                this.buttonSelectFirmwareImage.Focus();
                return;
            }
            if (InitHAVASrv() && !m_HAVASrvConfig.UpdateFirmware(labelFirmwarimage.Text, nNextVersion))
            {
                // On a failed update the cursor is reset, the error is shown and the service
                // connection is released. A successful update leaves the connection open.
                this.Cursor = Cursors.Arrow;
                ShowMessage(ResourceReader.GetString("str_443")/*Firmware update failed! Plugout HAVA 101 device and restart system and then try again.*/, ResourceReader.GetString("str_err")/*Error*/, MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                UninitHAVASrv();
            }
        }

        private void buttonAdvancedVideoLearn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Inverse of the scroll mapping: slider position = 255 × (default − min) / (max − min). For
        /// example, min 0, max 10000 and default 5000 give 127. The recorder gets the raw default
        /// before the slider is moved. If max equals min, or a position falls outside the slider
        /// range, the exception is caught below and the remaining properties are skipped.
        /// </summary>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            try
            {		//PTS 608340
                if (m_Recorder != null)
                {
                    int miniumRange = Convert.ToInt32(this.trackBarHue.AccessibleDescription);
                    int maxiumRange = Convert.ToInt32(this.trackBarHue.AccessibleName);
                    {
                        int value = (255 * (m_iHAVADefaultHue - miniumRange)) / (maxiumRange - miniumRange);
                        m_Recorder.VideoHue = m_iHAVADefaultHue;
                        trackBarHue.Value = value;
                        this.labelHueValue.Text = value.ToString();
                    }

                    miniumRange = Convert.ToInt32(this.trackBarSaturation.AccessibleDescription);
                    maxiumRange = Convert.ToInt32(this.trackBarSaturation.AccessibleName);
                    {
                        int value = (255 * (m_iHAVADefaultSaturation - miniumRange)) / (maxiumRange - miniumRange);
                        m_Recorder.VideoSaturation = m_iHAVADefaultSaturation;
                        trackBarSaturation.Value = value;
                        this.labelSaturationValue.Text = value.ToString();
                    }

                    miniumRange = Convert.ToInt32(this.trackBarBrightness.AccessibleDescription);
                    maxiumRange = Convert.ToInt32(this.trackBarBrightness.AccessibleName);
                    {
                        int value = (255 * (m_iHAVADefaultBrightness - miniumRange)) / (maxiumRange - miniumRange);
                        m_Recorder.VideoBrightness = m_iHAVADefaultBrightness;
                        trackBarBrightness.Value = value;
                        this.labelBrightnessValue.Text = value.ToString();
                    }

                    miniumRange = Convert.ToInt32(this.trackBarContrast.AccessibleDescription);
                    maxiumRange = Convert.ToInt32(this.trackBarContrast.AccessibleName);
                    {
                        int value = (255 * (m_iHAVADefaultContrast - miniumRange)) / (maxiumRange - miniumRange);
                        m_Recorder.VideoContrast = m_iHAVADefaultContrast;
                        trackBarContrast.Value = value;
                        this.labelContrastValue.Text = value.ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
        }

        private void buttonRCApply_Click(object sender, EventArgs e)
        {
            ApplyIRTVSettings();
        }
        /// <summary>
        /// Scanning settings are sent first. Only if that succeeds does the device switch to the
        /// channel in numericUpDownTestChannel on the selected input; the decimal is truncated by the cast,
        /// so 12.0 becomes 12. It always returns true, and failures are only logged.
        /// </summary>
        private bool ApplyIRTVSettings()
        {
            try
            {
                if (this.UpdateScanningSettingsToHAVA(false))
                {
                    decimal dChannel = numericUpDownTestChannel.Value;
                    if (!m_HAVASrvConfig.SwitchChannel((int)dChannel, (int)m_iHAVASelectedInput))
                    {
                        LogTrace("Switch Channel failed");
                    }
                }
                else
                {
                    LogTrace("IR TV tuning settings failed");
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return true;
        }
        private void buttonTest_Click(object sender, EventArgs e)
        {
        }

        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Needs a recorder and a chosen country. Antenna or cable comes from the radio buttons,
        /// and if neither is checked nothing happens. SetCountry also refills
        /// comboBoxAdvChannelList. The TV format list is then refilled from the tuner's standard.
        /// If GetTunerMode fails, this is logged and the list is still filled from iStandard, which
        /// is 0 if the call left it untouched.
        /// </summary>
        private void comboBoxAdvancedVideoCountry_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_Recorder != null && this.comboBoxAdvancedVideoCountry.SelectedIndex != -1)
            {
                bool bCable;
                if (radioButtonAdvancedVideoAntenna.Checked)
                {
                    bCable = false;
                }
                else if (radioButtonAdvancedVideoCable.Checked)
                {
                    bCable = true;
                }
                else
                    return;
                if (SetCountry(ref comboBoxAdvancedVideoCountry, this.comboBoxAdvancedVideoCountry.Text, bCable, ref comboBoxAdvChannelList))
                {
                    int iMode = 1;
                    uint iStandard = 0;
                    bool bReload = false;
                    if (!GetTunerMode(ref bReload, ref iMode, ref iStandard))
                    {
                        LogErrorTrace("comboBoxAdvancedVideoCountry_SelectedIndexChanged:GetTunerMode failed");
                    }
                    FillVideoStandard((int)iStandard, ref comboBoxAdvancedVideoTVFormat, false);
                    // On the tuner tab this keeps the country for the settings file.
                    UpdateAdvanceVideoSettings();
                }
            }
        }

        /// <summary>
        /// The recorder's TVStandard is set to this combo's index first. The decoder format is then
        /// sent as the code from m_arrWDMStandardCodes at the same index. An index past the end
        /// throws, and the catch logs it.
        /// </summary>
        private void comboBoxAdvancedVideoTVFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.comboBoxAdvancedVideoTVFormat.SelectedIndex != -1)
                {
                    if (m_Recorder != null)
                    {
                        m_Recorder.TVStandard = (short)this.comboBoxAdvancedVideoTVFormat.SelectedIndex;

                        int iWDMStandardCode = Convert.ToInt32((m_arrWDMStandardCodes[comboBoxAdvancedVideoTVFormat.SelectedIndex]));
                        LogErrorTrace("Setting SetIAMAnalogVideoDecoderTVFormat to - " + iWDMStandardCode.ToString());
                        if (!m_HAVASrvConfig.SetIAMAnalogVideoDecoderTVFormat(iWDMStandardCode))
                        {
                            LogErrorTrace("Error Setting SetIAMAnalogVideoDecoderTVFormat");
                        }
                        // On the tuner tab this keeps the format for the settings file.
                        UpdateAdvanceVideoSettings();
                    }
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
        }        
    }
}
