/*
 * Validates the device-details page, stores the chosen remote-control settings and shows the video
 * preview page of the setup wizard. CheckInputsDeviceDetails reads the device, brand, model and IR
 * code combos into the m_ fields. It then pushes scanning settings and either MapToMCE or
 * Video_RemoteControlSettings. ShowVideo lays out the video page and enables or disables every
 * control on it, depending on m_bIsRecordingInProgress. It reads the IR key mode that
 * CheckInputsDeviceDetails set, so the details page must be checked first for that mode to be
 * current. ShowVideoPreview uses m_PrevSetuplocation to decide whether to build the preview graph
 * through DisplayVideo and BuildGraph.
 */
using System;
using System.Data;
using System.Management;
using System.Text;
using System.ServiceProcess;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.NetworkInformation;

using HAVAFullSetup.MelnoroMessage;

using System.Runtime.InteropServices.ComTypes;

namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
        
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonRetry;
		private System.Windows.Forms.Button buttonSkip;
		private System.Windows.Forms.Button buttonBack;

		private Panel panelDisplayVideo;
        private RadioButton radioButtonSVideo;
        private RadioButton radioButtonComposite;    
        private RadioButton radioButtonInternalTuner;
        private PictureBox pictureBoxPreview;
        private RadioButton radioButtonComponent;
        private TrackBar trackBarAudioBalance;
        private CheckBox checkBoxMuteAudio;
        private Button buttonDefault;
        private HelpProvider helpProvider1;
        private System.Windows.Forms.NumericUpDown numericUpDownTestChannel;
        private Button buttonRCApply;

        private string m_strSelectedDeviceType;    //This holds the currently selected Device type from the device combo.
        private uint m_iSelectedDeviceId;          //This holds the currently selected Device set (button section) from the device combo box by the user
        /// <summary>
        /// Holds IR_KEY_MODE_MINFRAMES or IR_KEY_MODE_CONTINUOUS. CheckInputsDeviceDetails sets it
        /// from the IR code suffix, and ShowVideo reads it to set up the command-duration trackbar.
        /// </summary>
        private short m_iSelectedIRKeyMode;
        /// <summary>
        /// ShowVideo loads this into trackBarCommandDuration after setting its range to 50..750, so
        /// in continuous mode it must lie in that range.
        /// </summary>
        private short m_iSelectedIRKeyTime;
        private string m_strSelectedDeviceModel = "";   // only if user selected "Custom IR"
        /// <summary>
        /// Copy of radioButtonSelectbyModel.Checked, taken when the device details are checked.
        /// </summary>
        private bool m_bSelectByModel;
        private ComboBox comboBoxVideoInputType;
        private TrackBar trackBarAdvancedVideoContrast;
        private TrackBar trackBarAdvancedVideoBrightness;
        private TrackBar trackBarAdvancedVideoSaturation;
        private TrackBar trackBarAdvancedVideoHue;
        /// <summary>
        /// Chooses which branch ShowVideo takes: when true, the preview is hidden and the controls
        /// are disabled.
        /// </summary>
        private bool m_bIsRecordingInProgress = false;
        private bool m_bVideoPreviewShouldBeVisibleOnThisPage;
        /// <summary>
        /// True when the device type is the "none" entry, "not in list" is ticked, or the learned
        /// type is chosen. It makes CheckInputsDeviceDetails call MapToMCE instead of
        /// Video_RemoteControlSettings.
        /// </summary>
        private bool m_bIRNoneOrLeanerd;

        /// <summary>
        /// The IR key modes; only the CONTINUOUS mode enables the command-duration trackbar in
        /// ShowVideo.
        /// </summary>
        private const short IR_KEY_MODE_MINFRAMES = 0;
        private const short IR_KEY_MODE_CONTINUOUS = 1;

        /// <summary>
        /// Sentinel device type and set for "no device": both are 0. A learned device uses type
        /// 0xFF with the learned model's list index as its id.
        /// </summary>
        private uint iDeviceTypeNone = 0;
        private uint iDeviceSetNone = 0;
        private uint iDeviceTypeLearned = 0xFF;
       
        /// <summary>
        /// Gates radioButtonInternalTuner when ShowVideo enables the controls.
        /// </summary>
        private bool m_bTunnerAvailable;
        private TrackBar trackBarVolume;
        private Button buttonAdvancedDefault;
        private TrackBar trackBarIRSpeed;
        /// <summary>
        /// When this equals trackBarAudioBalance.Minimum, ShowVideo ticks the mute checkbox. -1
        /// until a volume is stored: BuildGraph then takes the recorder's own level.
        /// </summary>
        private int m_iAudioVolume = -1;
        private string m_strHAVADeviceType = "";
        private ComboBox comboBoxPressMultipleDigits;
        private ComboBox comboBoxAdvancedIPChannelPadding;
        private CheckBox checkBoxAdvancedIREnterFollows;
        private NumericUpDown numericUpDownChannel;
        private Button buttonAdvancedIRTunning;
        private CheckBox checkBoxEnterForScanning;
        private TrackBar trackBarsScanningSpeed;

        /// <summary>
        /// Set by ShowVideoPreview when, after a graph build, m_Setuplocation is not
        /// enmBuildAdvancedTabVideoGraph.
        /// </summary>
        private bool m_bDestroyGraph;
        /// <summary>
        /// Cleared by ShowVideo, ShowVideoPreview and Video_DisplayVideo before they build or show
        /// video.
        /// </summary>
        private bool m_bAdvancedSettingsBuildGraph;
        /// <summary>
        /// Parallel to m_sAdvancedDeviceTypeDetails. Both are indexed by comboBoxDeviceType.SelectedIndex -
        /// 2, so the first two combo entries have no slot here.
        /// </summary>
        private string[] m_sAdvancedDeviceLTRTypeDetails; //This holds all device values as text that is need by the controller
        private int[] m_sAdvancedDeviceTypeDetails;    //This holds all device values as numbers that is need by the controller
        private TrackBar trackBarContrast;
        private TrackBar trackBarBrightness;
        private TrackBar trackBarSaturation;
        private TrackBar trackBarHue;
        /// <summary>
        /// Keeps the result of the last DisplayVideo call made by ShowVideoPreview.
        /// </summary>
        private bool m_bBuildGraphSuccessful = false;

        /// <summary>
        /// Wizard locations. m_Setuplocation holds the current one and m_PrevSetuplocation the one
        /// before. ShowVideo sets enmVideoDisplayVideo, and ShowVideoPreview compares both against
        /// these values.
        /// </summary>

        private SetupLocation m_Setuplocation;           //Contains the present setup location.
        private SetupLocation m_PrevSetuplocation;       //Contains the previous setup location.
        /// <summary>
        /// When the mute checkbox is already ticked, ShowVideo calls SetVolumeLevel on it with the
        /// balance trackbar's Minimum.
        /// </summary>
        private MnsmtdRecdr.CMonsnRecorderClass m_Recorder;
        private ComboBox comboBoxIRCommands;
        private Button buttonVideoIRTest;
        private CheckBox checkBoxShowAllButtonsIRNormal;
        private ComboBox comboBoxIRCode;
        private RadioButton radioButtonSelectByCode;
        private RadioButton radioButtonSelectbyModel;
        private CheckBox checkBoxDeviceNotInList;
        private ComboBox comboBoxDeviceType;
        private ComboBox comboBoxModel;
        private ComboBox comboBoxBrand;
        private RadioButton radioButtonAVComposite;
        private ComboBox cbVideoInput;
        private TrackBar trackBarLearnCommandDuration;
        private Button buttonLearnCommandDurationHelp;
        private Label labelCommandDurationValue;
        /// <summary>
        /// Compared with the IR code text after its fifth character; a match selects
        /// IR_KEY_MODE_CONTINUOUS.
        /// </summary>
        private const string AXUM_IR_CODE_SUFFIX = " +";
        /// <summary>
        /// Shown in place of pictureBoxPreview while a recording is in progress.
        /// </summary>
        private Label lblRecordingInProgress;

        /// <summary>
        /// Returns false only when no device type or no brand is selected, after showing a message
        /// and focusing that combo. Otherwise it stores the selection in the m_ fields, updates
        /// scanning settings and applies the remote mapping. Any exception is logged, and the
        /// method still returns true.
        /// </summary>
        private bool CheckInputsDeviceDetails()
        {
            try
            {
                if (comboBoxDeviceType.SelectedIndex == -1)
                {
                    ShowMessage(ResourceReader.GetString("str_187"), ResourceReader.GetString("str_inperr"), MelnoroMessageBox.enmButtons.enmOK);
                    comboBoxDeviceType.Focus();
                    return false;
                }

                // A "none" device or a ticked "not in list" box clears type, set, brand and model
                // to the none sentinels. Only the "not in list" case also shows a warning dialog.
                if (comboBoxDeviceType.Text == m_strCustomIRTypeNone || checkBoxDeviceNotInList.Checked)
                {
                    m_iSelectedDeviceId = iDeviceSetNone;
                    m_iSelectedDeviceType = iDeviceTypeNone;
                    m_strHAVADeviceType = "";
                    m_strHAVADeviceBrand = "";
                    m_strSelectedDeviceModel = "";
                    if (checkBoxDeviceNotInList.Checked)
                    {
                        WarningBox warningBox = new WarningBox();
                        warningBox.Initialize("\n" + ResourceReader.GetString("str_604"), ResourceReader.GetString("wizard_name"), WarningBox.enmButtons.enmModeOk);
                        warningBox.ShowDialog();
                    }
                }
                else if (comboBoxDeviceType.Text == m_strCustomIRTypeLearned)
                {
                    // The learned selection is stored only when the model combo also shows the
                    // learned text. Otherwise the previous type and id stay unchanged.
                    if (comboBoxModel.Text == m_strCustomIRTypeLearned)
                    {
                        // The model combo's list index becomes the device id for learned commands;
                        // it is -1 cast to uint if nothing is selected.
                        m_iSelectedDeviceId = (uint)comboBoxModel.SelectedIndex;
                        m_iSelectedDeviceType = iDeviceTypeLearned;
                        m_strHAVADeviceType = "";
                        m_strHAVADeviceBrand = "";
                        m_strSelectedDeviceModel = comboBoxModel.Text;
                    }
                }
                else
                {
                    if (comboBoxBrand.SelectedIndex == -1)
                    {
                        ShowMessage(ResourceReader.GetString("str_188"), ResourceReader.GetString("str_inperr"), MelnoroMessageBox.enmButtons.enmOK);
                        comboBoxBrand.Focus();
                        return false;
                    }
                    // With no IR code selected, m_iSelectedDeviceId and the key mode keep their
                    // earlier values.
                    if (comboBoxIRCode.SelectedIndex != -1)
                    {
                        // The IR code text is read as one leading character, four digits, then an
                        // optional suffix. For example, "A0123 +" gives codeText "0123 +",
                        // codeDigits "0123", deviceId 123 and suffix " +", which selects
                        // continuous mode. "A0123" gives an empty suffix and min-frames mode. Text
                        // shorter than five characters makes Remove throw, which the outer catch
                        // logs.
                        string codeText = comboBoxIRCode.Text.Remove(0, 1);
                        string codeDigits = codeText.Remove(4, codeText.Length - 4);
                        uint deviceId = Convert.ToUInt32(codeDigits);
                        string codeSuffix = comboBoxIRCode.Text.Remove(0, 5);
                        if (codeSuffix == AXUM_IR_CODE_SUFFIX)
                        {
                            m_iSelectedIRKeyMode = IR_KEY_MODE_CONTINUOUS;
                            LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                        }
                        else
                        {
                            m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                            LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                        }
                        m_iSelectedDeviceId = deviceId;
                    }
                    // For the custom IR type, the type letter is the first character of the IR
                    // code, and GetDeviceType derives the numeric type from the code text.
                    if (comboBoxDeviceType.Text == m_strCustomIRType)
                    {
                        m_strSelectedDeviceType = comboBoxIRCode.Text.Remove(1, comboBoxIRCode.Text.Length - 1);
                        GetDeviceType(comboBoxIRCode.Text, ref m_iSelectedDeviceType);
                    }
                    else
                    {
                        // Offset by 2 to map the combo index onto the device arrays. For example,
                        // SelectedIndex 2 reads element 0 of both arrays.
                        m_strHAVADeviceType = comboBoxDeviceType.Text;
                        m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxDeviceType.SelectedIndex - 2];
                        m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxDeviceType.SelectedIndex - 2];
                    }
                    // Both branches copy the model the same way. They differ only in storing the
                    // custom IR text or the brand name as the device brand.
                    if (comboBoxBrand.Text == m_strCustomIRType)
                    {
                        m_strHAVADeviceBrand = m_strCustomIRType;
                        if (comboBoxModel.SelectedIndex != -1 && comboBoxModel.Text != null)
                        {
                            m_strSelectedDeviceModel = comboBoxModel.Text;
                        }
                    }
                    else
                    {
                        m_strHAVADeviceBrand = comboBoxBrand.Text;
                        if (comboBoxModel.SelectedIndex != -1 && comboBoxModel.Text != null)
                        {
                            m_strSelectedDeviceModel = comboBoxModel.Text;
                        }
                    }
                }

                if (radioButtonSelectbyModel.Checked)
                    m_bSelectByModel = true;
                else
                    m_bSelectByModel = false;

                // Scanning settings are pushed before the remote mapping below, whichever device
                // kind was chosen.
                UpdateScanningSettingsToHAVA(true);

                if (comboBoxDeviceType.Text == m_strCustomIRTypeNone || checkBoxDeviceNotInList.Checked || comboBoxDeviceType.Text == m_strCustomIRTypeLearned)
                    m_bIRNoneOrLeanerd = true;
                else
                    m_bIRNoneOrLeanerd = false;

                // None, not-listed and learned devices go through MapToMCE. Devices with a listed
                // type and brand go through Video_RemoteControlSettings.
                if (m_bIRNoneOrLeanerd)
                    MapToMCE();
                else
                    Video_RemoteControlSettings();
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return true;
        }

        /// <summary>
        /// Builds the advanced-tab video graph with m_bAdvancedSettingsBuildGraph cleared first. It
        /// always returns true; exceptions are only logged.
        /// </summary>
        private bool Video_DisplayVideo()
        {
            try
            {
                m_bAdvancedSettingsBuildGraph = false;
                BuildAdvancedTabVideoGraph();
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return true;
        }

        /// <summary>
        /// Lays out the video-connection page and enables or locks its controls, then records this
        /// page as the current setup location. It always returns true, and an exception part-way
        /// through leaves the remaining steps undone.
        /// </summary>
        private bool ShowVideo()
        {
            try
            {
                InitializeControls();
                labelTitle.Text = ResourceReader.GetString("str_189");
                labelMessage.Text = ResourceReader.GetString("str_190");
                panelDisplayVideo.Visible = true;
                buttonNext.Visible = true;
                buttonExit.Visible = true;
                buttonSkip.Visible = true;
                buttonRetry.Visible = true;
                buttonBack.Visible = true;
                buttonExit.Enabled = true;
                buttonNext.Enabled = true;
                buttonBack.Enabled = true;
                buttonNext.Focus();

                // While recording, the preview is replaced by the recording label, and every
                // input, IR and tuning control is disabled, including the test and duration
                // buttons.
                if (m_bIsRecordingInProgress)
                {
                    lblRecordingInProgress.BringToFront();
                    lblRecordingInProgress.Visible = true;
                    lblRecordingInProgress.Refresh();
                    pictureBoxPreview.Visible = false;
                    radioButtonAVComposite.Enabled = false;
                    radioButtonComponent.Enabled = false;
                    radioButtonComposite.Enabled = false;
                    radioButtonInternalTuner.Enabled = false;
                    radioButtonSVideo.Enabled = false;
                    comboBoxVideoInputType.Enabled = false;
                    cbVideoInput.Enabled = false;
                    checkBoxMuteAudio.Enabled = false;
                    trackBarAudioBalance.Enabled = false;
                    trackBarVolume.Enabled = false;
                    trackBarAdvancedVideoBrightness.Enabled = false;
                    trackBarAdvancedVideoContrast.Enabled = false;
                    trackBarAdvancedVideoHue.Enabled = false;
                    trackBarAdvancedVideoSaturation.Enabled = false;
                    buttonAdvancedDefault.Enabled = false;
                    trackBarBrightness.Enabled = false;
                    trackBarContrast.Enabled = false;
                    trackBarHue.Enabled = false;
                    trackBarSaturation.Enabled = false;
                    buttonDefault.Enabled = false;
                    comboBoxDeviceType.Enabled = false;
                    comboBoxBrand.Enabled = false;
                    radioButtonSelectbyModel.Enabled = false;
                    radioButtonSelectByCode.Enabled = false;
                    comboBoxModel.Enabled = false;
                    comboBoxIRCode.Enabled = false;
                    checkBoxShowAllButtonsIRNormal.Enabled = false;
                    comboBoxIRCommands.Enabled = false;
                    buttonVideoIRTest.Enabled = false;
                    checkBoxDeviceNotInList.Enabled = false;
                    comboBoxAdvancedVideoDeviceList.Enabled = false;
                    comboBoxAdvancedVideoBrand.Enabled = false;
                    radioButtonAdvSelectbyModel.Enabled = false;
                    radioButtonAdvSelectbyCode.Enabled = false;
                    comboBoxAdvancedVideoModel.Enabled = false;
                    comboBoxAdvancedVideoIRCode.Enabled = false;
                    checkBoxAdvShowAllCommands.Enabled = false;
                    comboBoxAdvancedVideoButtons.Enabled = false;
                    buttonAdvancedVideoTest.Enabled = false;
                    trackBarLearnCommandDuration.Enabled = false;
                    buttonLearnCommandDurationHelp.Enabled = false;
                    trackBarCommandDuration.Enabled = false;
                    buttonCommandDurationHelp.Enabled = false;
                    buttonVideoIRTestNextCode.Enabled = false;
                    buttonAdvancedVideoTestNextCode.Enabled = false;
                    comboBoxPressMultipleDigits.Enabled = false;
                    checkBoxEnterForScanning.Enabled = false;
                    trackBarIRSpeed.Enabled = false;
                    numericUpDownTestChannel.Enabled = false;
                    buttonRCApply.Enabled = false;
                    comboBoxAdvancedIPChannelPadding.Enabled = false;
                    checkBoxAdvancedIREnterFollows.Enabled = false;
                    trackBarsScanningSpeed.Enabled = false;
                    numericUpDownChannel.Enabled = false;
                    buttonAdvancedIRTunning.Enabled = false;
                }
                else
                {
                    pictureBoxPreview.BringToFront();
                    pictureBoxPreview.Visible = true;
                    lblRecordingInProgress.Visible = false;
                    radioButtonAVComposite.Enabled = true;
                    radioButtonComponent.Enabled = true;
                    radioButtonComposite.Enabled = true;
                    // The internal tuner option is offered only when a tuner was found.
                    radioButtonInternalTuner.Enabled = m_bTunnerAvailable;
                    radioButtonSVideo.Enabled = true;
                    comboBoxVideoInputType.Enabled = true;
                    cbVideoInput.Enabled = true;
                    checkBoxMuteAudio.Enabled = true;
                    trackBarAudioBalance.Enabled = true;
                    trackBarVolume.Enabled = true;
                    trackBarAdvancedVideoBrightness.Enabled = true;
                    trackBarAdvancedVideoContrast.Enabled = true;
                    // Hue stays disabled for component input, judged on the advanced tab by the
                    // input-type combo text and on the main page by the component radio button.
                    trackBarAdvancedVideoHue.Enabled = comboBoxVideoInputType.Text != radioButtonComponent.Text;
                    trackBarAdvancedVideoSaturation.Enabled = true;
                    buttonAdvancedDefault.Enabled = true;
                    trackBarBrightness.Enabled = true;
                    trackBarContrast.Enabled = true;
                    trackBarHue.Enabled = !radioButtonComponent.Checked;
                    trackBarSaturation.Enabled = true;
                    buttonDefault.Enabled = true;
                    comboBoxDeviceType.Enabled = true;
                    comboBoxBrand.Enabled = true;
                    radioButtonSelectbyModel.Enabled = true;
                    radioButtonSelectByCode.Enabled = true;
                    comboBoxModel.Enabled = true;
                    comboBoxIRCode.Enabled = true;
                    // "Show all buttons" is not offered for learned devices on either tab.
                    if (comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
                        checkBoxShowAllButtonsIRNormal.Enabled = true;
                    else
                        checkBoxShowAllButtonsIRNormal.Enabled = false;
                    comboBoxIRCommands.Enabled = true;
                    buttonVideoIRTest.Enabled = true;
                    checkBoxDeviceNotInList.Enabled = true;
                    comboBoxAdvancedVideoDeviceList.Enabled = true;
                    comboBoxAdvancedVideoBrand.Enabled = true;
                    radioButtonAdvSelectbyModel.Enabled = true;
                    radioButtonAdvSelectbyCode.Enabled = true;
                    comboBoxAdvancedVideoModel.Enabled = true;
                    comboBoxAdvancedVideoIRCode.Enabled = true;
                    if (comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned)
                        checkBoxAdvShowAllCommands.Enabled = true;
                    else
                        checkBoxAdvShowAllCommands.Enabled = false;
                    comboBoxAdvancedVideoButtons.Enabled = true;

                    // These re-check the test button enabled above, so it is enabled only when an
                    // IR command is selected.
                    if (comboBoxIRCommands.SelectedIndex != -1)
                        buttonVideoIRTest.Enabled = true;
                    else
                        buttonVideoIRTest.Enabled = false;

                    if (comboBoxAdvancedVideoButtons.SelectedIndex != -1)
                        buttonAdvancedVideoTest.Enabled = true;
                    else
                        buttonAdvancedVideoTest.Enabled = false;

                    // Continuous mode gives a 50..750 duration range, taken from
                    // m_iSelectedIRKeyTime. Any other mode is forced to min-frames, and the
                    // duration is shown as 0 and locked.
                    if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                    {
                        // TrackBar.Value throws when m_iSelectedIRKeyTime is outside this range,
                        // which skips the rest of this page setup via the outer catch.
                        trackBarCommandDuration.SetRange(50, 750);
                        trackBarCommandDuration.SmallChange = 1;
                        trackBarCommandDuration.Value = m_iSelectedIRKeyTime;
                        labelCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();
                        trackBarCommandDuration.Enabled = true;
                        buttonCommandDurationHelp.Enabled = true;
                        LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                    }
                    else
                    {
                        m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                        trackBarCommandDuration.Minimum = 0;
                        trackBarCommandDuration.Value = 0;
                        labelCommandDurationValue.Text = "0";
                        trackBarCommandDuration.Enabled = false;
                        buttonCommandDurationHelp.Enabled = false;
                        LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                    }

                    // "Next code" is offered only when there is more than one IR code to step
                    // through.
                    if (comboBoxIRCode.Items.Count > 1)
                        buttonVideoIRTestNextCode.Enabled = true;
                    else
                        buttonVideoIRTestNextCode.Enabled = false;

                    if (comboBoxAdvancedVideoIRCode.Items.Count > 1)
                        buttonAdvancedVideoTestNextCode.Enabled = true;
                    else
                        buttonAdvancedVideoTestNextCode.Enabled = false;

                    comboBoxPressMultipleDigits.Enabled = true;
                    checkBoxEnterForScanning.Enabled = true;
                    trackBarIRSpeed.Enabled = true;
                    numericUpDownTestChannel.Enabled = true;
                    buttonRCApply.Enabled = true;
                    comboBoxAdvancedIPChannelPadding.Enabled = true;
                    checkBoxAdvancedIREnterFollows.Enabled = true;
                    trackBarsScanningSpeed.Enabled = true;
                    numericUpDownChannel.Enabled = true;
                    buttonAdvancedIRTunning.Enabled = true;
                }

                // Marks the preview as belonging on this page and clears the advanced-graph flag
                // before the page is shown.
                m_bVideoPreviewShouldBeVisibleOnThisPage = true;
                m_bAdvancedSettingsBuildGraph = false;

                // The balance trackbar's Minimum is treated as the silent level. An unticked mute
                // box becomes ticked when the stored volume equals it, and a ticked box pushes
                // that level to the recorder.
                if (!checkBoxMuteAudio.Checked)
                {
                    if (trackBarAudioBalance.Minimum == m_iAudioVolume)
                        checkBoxMuteAudio.Checked = true;
                    else
                        checkBoxMuteAudio.Checked = false;
                }
                else
                {
                    try
                    {
                        // A recorder failure here is logged on its own, so the page setup still
                        // continues.
                        m_Recorder.SetVolumeLevel(trackBarAudioBalance.Minimum);
                    }
                    catch (Exception ex)
                    {
                        LogTrace(ex.Message);
                        LogError(ex);
                    }
                }

                SetDialogID(48);
                // Recorded as the current location, and ShowVideoPreview later compares the
                // previous location against its list.
                m_Setuplocation = SetupLocation.enmVideoDisplayVideo;
                helpProvider1.SetHelpKeyword(this, "videoinput.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return true;
        }

        /// <summary>
        /// Builds the preview graph unless the wizard came from the configure-another-input,
        /// IR-config, video-connection or device-details pages, whose graph is kept. It returns
        /// false only when the build fails while m_Setuplocation is enmBuildAdvancedTabVideoGraph.
        /// </summary>
        private bool ShowVideoPreview()
        {
            try
            {
                m_bAdvancedSettingsBuildGraph = false;
                bool bBuildGraph = true;
                if (m_PrevSetuplocation == SetupLocation.enmConfigureAnotherInput)
                    bBuildGraph = false;
                else if (m_PrevSetuplocation == SetupLocation.enmIRConfig)
                    bBuildGraph = false;
                else if (m_PrevSetuplocation == SetupLocation.enmVideoConnection)
                    bBuildGraph = false;
                else if (m_PrevSetuplocation == SetupLocation.enmDeviceDetails)
                    bBuildGraph = false;

                if (bBuildGraph)
                {
                    // The result is kept in m_bBuildGraphSuccessful even on the early-return path
                    // below.
                    m_bBuildGraphSuccessful = DisplayVideo();
                    // Outside the advanced-tab graph location, the graph is flagged for
                    // destruction and true is returned, whether or not the build succeeded.
                    if (m_Setuplocation != SetupLocation.enmBuildAdvancedTabVideoGraph)
                    {
                        m_bDestroyGraph = true;
                        return true;
                    }
                    // GraphBuildingFailed runs only for a failed build at the advanced-tab graph
                    // location.
                    if (!m_bBuildGraphSuccessful)
                    {
                        GraphBuildingFailed();
                        return false;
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
        /// Returns false only when BuildGraph reports failure. An exception from BuildGraph is
        /// logged and counts as success.
        /// </summary>
        private bool DisplayVideo()
        {
            try
            {
                if (!BuildGraph())
                    return false;
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return true;
        }
    }

}
