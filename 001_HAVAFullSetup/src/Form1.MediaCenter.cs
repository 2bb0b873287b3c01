/*
 * Builds two wizard pages on the shared Form1. One page offers to map the chosen video input to a
 * media center program; the other asks whether to set up another input. Each method first calls
 * InitializeControls, then fills the title and message from resource strings and shows the
 * navigation buttons. Depending on the shared m_bIsRecordingInProgress flag, it either hides the
 * preview and disables every input, picture and remote-control setting, or re-enables them under
 * per-control rules. Both then record the current page in shared state through SetDialogID and
 * m_Setuplocation, log and swallow any exception, and always return true.
 */
namespace HAVAFullSetup
{
    using System;
    using System.Management;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security.Principal;
    using System.ServiceProcess;
    using System.Text;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;

    public partial class Form1 : Form, IMessageFilter
    {
        /// <summary>
        /// Shows the mapping page for the input held in m_CurrentInput. The page names the input by
        /// reading the Text of whichever input radio button is checked. The mapping check box
        /// starts from GetMapTuner for that input. The method always returns true: a failure
        /// partway through is only logged, so a caller cannot detect it from the result.
        /// </summary>
        private bool MapToMCE()
        {
            try
            {
                // Stays empty when none of the four radio buttons below is checked, and the
                // formatted title text and check box caption then show an empty input name. The
                // order of the checks decides which button's text is used; radioButtonAVComposite
                // is not consulted here.
                string text = "";
                // Runs before any control on this page is set, so the visibility, text and enabled
                // states assigned below take precedence over whatever it sets.
                InitializeControls();
                if (this.radioButtonSVideo.Checked)
                {
                    text = this.radioButtonSVideo.Text;
                }
                else if (this.radioButtonComposite.Checked)
                {
                    text = this.radioButtonComposite.Text;
                }
                else if (this.radioButtonComponent.Checked)
                {
                    text = this.radioButtonComponent.Text;
                }
                else if (this.radioButtonInternalTuner.Checked)
                {
                    text = this.radioButtonInternalTuner.Text;
                }
                this.labelTitle.Text = ResourceReader.GetString("str_277");
                // The input name found above is passed as the only format argument, so the message
                // names the same input as the check box caption set later.
                this.labelMessage.Text = string.Format(ResourceReader.GetString("str_278"), text);
                this.checkBoxMAPMCE.Visible = true;
                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonBack.Enabled = true;
                // m_CurrentInput is cast to int for GetMapTuner, so the check box shows the stored
                // mapping of the current input rather than whatever state it had the last time
                // this page was shown.
                this.checkBoxMAPMCE.Checked = this.GetMapTuner((int) this.m_CurrentInput);
                // Recording lock: the preview is replaced by the recording notice, and every
                // input, audio, picture and remote-control setting is disabled. The else branch
                // must touch the same list of controls, otherwise a control added to only one
                // branch stays locked or unlocked after the recording ends.
                if (this.m_bIsRecordingInProgress)
                {
                    // BringToFront puts the notice above the preview area, and Refresh paints it
                    // at once instead of waiting for the rest of this method to finish.
                    this.lblRecordingInProgress.BringToFront();
                    this.lblRecordingInProgress.Visible = true;
                    this.lblRecordingInProgress.Refresh();
                    this.pictureBoxPreview.Visible = false;
                    this.radioButtonAVComposite.Enabled = false;
                    this.radioButtonComponent.Enabled = false;
                    this.radioButtonComposite.Enabled = false;
                    this.radioButtonInternalTuner.Enabled = false;
                    this.radioButtonSVideo.Enabled = false;
                    this.comboBoxVideoInputType.Enabled = false;
                    this.cbVideoInput.Enabled = false;
                    this.checkBoxMuteAudio.Enabled = false;
                    this.trackBarAudioBalance.Enabled = false;
                    this.trackBarVolume.Enabled = false;
                    this.trackBarAdvancedVideoBrightness.Enabled = false;
                    this.trackBarAdvancedVideoContrast.Enabled = false;
                    this.trackBarAdvancedVideoHue.Enabled = false;
                    this.trackBarAdvancedVideoSaturation.Enabled = false;
                    this.buttonAdvancedDefault.Enabled = false;
                    this.trackBarBrightness.Enabled = false;
                    this.trackBarContrast.Enabled = false;
                    this.trackBarHue.Enabled = false;
                    this.trackBarSaturation.Enabled = false;
                    this.buttonDefault.Enabled = false;
                    this.comboBoxDeviceType.Enabled = false;
                    this.comboBoxBrand.Enabled = false;
                    this.radioButtonSelectbyModel.Enabled = false;
                    this.radioButtonSelectByCode.Enabled = false;
                    this.comboBoxModel.Enabled = false;
                    this.comboBoxIRCode.Enabled = false;
                    this.checkBoxShowAllButtonsIRNormal.Enabled = false;
                    this.comboBoxIRCommands.Enabled = false;
                    this.buttonVideoIRTest.Enabled = false;
                    this.checkBoxDeviceNotInList.Enabled = false;
                    this.comboBoxAdvancedVideoDeviceList.Enabled = false;
                    this.comboBoxAdvancedVideoBrand.Enabled = false;
                    this.radioButtonAdvSelectbyModel.Enabled = false;
                    this.radioButtonAdvSelectbyCode.Enabled = false;
                    this.comboBoxAdvancedVideoModel.Enabled = false;
                    this.comboBoxAdvancedVideoIRCode.Enabled = false;
                    this.checkBoxAdvShowAllCommands.Enabled = false;
                    this.comboBoxAdvancedVideoButtons.Enabled = false;
                    this.buttonAdvancedVideoTest.Enabled = false;
                    this.trackBarLearnCommandDuration.Enabled = false;
                    this.buttonLearnCommandDurationHelp.Enabled = false;
                    this.trackBarCommandDuration.Enabled = false;
                    this.buttonCommandDurationHelp.Enabled = false;
                    this.buttonVideoIRTestNextCode.Enabled = false;
                    this.buttonAdvancedVideoTestNextCode.Enabled = false;
                    this.comboBoxPressMultipleDigits.Enabled = false;
                    this.checkBoxEnterForScanning.Enabled = false;
                    this.trackBarIRSpeed.Enabled = false;
                    this.numericUpDownTestChannel.Enabled = false;
                    this.buttonRCApply.Enabled = false;
                    this.comboBoxAdvancedIPChannelPadding.Enabled = false;
                    this.checkBoxAdvancedIREnterFollows.Enabled = false;
                    this.trackBarsScanningSpeed.Enabled = false;
                    this.numericUpDownChannel.Enabled = false;
                    this.buttonAdvancedIRTunning.Enabled = false;
                }
                else
                {
                    // Not recording: the preview is brought back above the notice and most
                    // controls are re-enabled. Several controls instead follow rules that depend
                    // on the current selection or on hardware availability rather than being set
                    // to true.
                    this.pictureBoxPreview.BringToFront();
                    this.pictureBoxPreview.Visible = true;
                    this.lblRecordingInProgress.Visible = false;
                    this.radioButtonAVComposite.Enabled = true;
                    this.radioButtonComponent.Enabled = true;
                    this.radioButtonComposite.Enabled = true;
                    // The internal tuner option stays disabled whenever m_bTunnerAvailable is
                    // false, even with no recording running.
                    this.radioButtonInternalTuner.Enabled = this.m_bTunnerAvailable;
                    this.radioButtonSVideo.Enabled = true;
                    this.comboBoxVideoInputType.Enabled = true;
                    this.cbVideoInput.Enabled = true;
                    this.checkBoxMuteAudio.Enabled = true;
                    this.trackBarAudioBalance.Enabled = true;
                    this.trackBarVolume.Enabled = true;
                    this.trackBarAdvancedVideoBrightness.Enabled = true;
                    this.trackBarAdvancedVideoContrast.Enabled = true;
                    // Hue is unavailable for component input. The advanced bar compares the input
                    // type combo box's text with the component radio button's text, while the
                    // normal bar below uses the radio button's Checked state. The two bars can
                    // therefore differ when those two controls disagree.
                    this.trackBarAdvancedVideoHue.Enabled = this.comboBoxVideoInputType.Text != this.radioButtonComponent.Text;
                    this.trackBarAdvancedVideoSaturation.Enabled = true;
                    this.buttonAdvancedDefault.Enabled = true;
                    this.trackBarBrightness.Enabled = true;
                    this.trackBarContrast.Enabled = true;
                    this.trackBarHue.Enabled = !this.radioButtonComponent.Checked;
                    this.trackBarSaturation.Enabled = true;
                    this.buttonDefault.Enabled = true;
                    this.comboBoxDeviceType.Enabled = true;
                    this.comboBoxBrand.Enabled = true;
                    this.radioButtonSelectbyModel.Enabled = true;
                    this.radioButtonSelectByCode.Enabled = true;
                    this.comboBoxModel.Enabled = true;
                    this.comboBoxIRCode.Enabled = true;
                    // When comboBoxDeviceType shows exactly the text held in m_strCustomIRTypeLearned, the
                    // show-all-buttons box is disabled; any other text, including an empty one,
                    // enables it.
                    if (this.comboBoxDeviceType.Text != this.m_strCustomIRTypeLearned)
                    {
                        this.checkBoxShowAllButtonsIRNormal.Enabled = true;
                    }
                    else
                    {
                        this.checkBoxShowAllButtonsIRNormal.Enabled = false;
                    }
                    this.comboBoxIRCommands.Enabled = true;
                    // This value is provisional: the SelectedIndex check further down sets the
                    // final enabled state of buttonVideoIRTest.
                    this.buttonVideoIRTest.Enabled = true;
                    this.checkBoxDeviceNotInList.Enabled = true;
                    this.comboBoxAdvancedVideoDeviceList.Enabled = true;
                    this.comboBoxAdvancedVideoBrand.Enabled = true;
                    this.radioButtonAdvSelectbyModel.Enabled = true;
                    this.radioButtonAdvSelectbyCode.Enabled = true;
                    this.comboBoxAdvancedVideoModel.Enabled = true;
                    this.comboBoxAdvancedVideoIRCode.Enabled = true;
                    // Same rule as for comboBoxDeviceType, applied to the advanced device list and its
                    // show-all-commands box.
                    if (this.comboBoxAdvancedVideoDeviceList.Text != this.m_strCustomIRTypeLearned)
                    {
                        this.checkBoxAdvShowAllCommands.Enabled = true;
                    }
                    else
                    {
                        this.checkBoxAdvShowAllCommands.Enabled = false;
                    }
                    this.comboBoxAdvancedVideoButtons.Enabled = true;
                    // SelectedIndex is -1 when no command is chosen, so each test button is
                    // enabled only once its list has a selection.
                    if (this.comboBoxIRCommands.SelectedIndex != -1)
                    {
                        this.buttonVideoIRTest.Enabled = true;
                    }
                    else
                    {
                        this.buttonVideoIRTest.Enabled = false;
                    }
                    if (this.comboBoxAdvancedVideoButtons.SelectedIndex != -1)
                    {
                        this.buttonAdvancedVideoTest.Enabled = true;
                    }
                    else
                    {
                        this.buttonAdvancedVideoTest.Enabled = false;
                    }
                    // Mode 1 gives the command duration bar a range of 50 to 750 with steps of 1
                    // and shows the stored key time. For example, a key time of 300 puts the
                    // slider and the label at 300. A key time outside 50 to 750 makes the Value
                    // setter throw; control then jumps to the catch and the rest of this page
                    // stays unset, including m_Setuplocation.
                    if (this.m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                    {
                        this.trackBarCommandDuration.SetRange(50, 750);
                        this.trackBarCommandDuration.SmallChange = 1;
                        this.trackBarCommandDuration.Value = (int) this.m_iSelectedIRKeyTime;
                        this.labelCommandDurationValue.Text = this.m_iSelectedIRKeyTime.ToString();
                        this.trackBarCommandDuration.Enabled = true;
                        this.buttonCommandDurationHelp.Enabled = true;
                        this.LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                    }
                    else
                    {
                        // Any mode other than 1 is rewritten to 0 in the shared field, so code
                        // that runs after this page sees only 0 or 1.
                        this.m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                        this.trackBarCommandDuration.Minimum = 0;
                        this.trackBarCommandDuration.Value = 0;
                        this.labelCommandDurationValue.Text = "0";
                        this.trackBarCommandDuration.Enabled = false;
                        this.buttonCommandDurationHelp.Enabled = false;
                        this.LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                    }
                    // Stepping to a next code needs at least two codes in the list. With one code
                    // or none the button is disabled; with three it is enabled. The advanced list
                    // below follows the same rule.
                    if (this.comboBoxIRCode.Items.Count > 1)
                    {
                        this.buttonVideoIRTestNextCode.Enabled = true;
                    }
                    else
                    {
                        this.buttonVideoIRTestNextCode.Enabled = false;
                    }
                    if (this.comboBoxAdvancedVideoIRCode.Items.Count > 1)
                    {
                        this.buttonAdvancedVideoTestNextCode.Enabled = true;
                    }
                    else
                    {
                        this.buttonAdvancedVideoTestNextCode.Enabled = false;
                    }
                    this.comboBoxPressMultipleDigits.Enabled = true;
                    this.checkBoxEnterForScanning.Enabled = true;
                    this.trackBarIRSpeed.Enabled = true;
                    this.numericUpDownTestChannel.Enabled = true;
                    this.buttonRCApply.Enabled = true;
                    this.comboBoxAdvancedIPChannelPadding.Enabled = true;
                    this.checkBoxAdvancedIREnterFollows.Enabled = true;
                    this.trackBarsScanningSpeed.Enabled = true;
                    this.numericUpDownChannel.Enabled = true;
                    this.buttonAdvancedIRTunning.Enabled = true;
                }
                // Set even when a recording hides the preview, so this flag records what the page
                // calls for rather than what is currently on screen.
                this.m_bVideoPreviewShouldBeVisibleOnThisPage = true;
                // The caption is formatted with the same input name as the message, so both texts
                // always agree.
                this.checkBoxMAPMCE.Text = string.Format(ResourceReader.GetString("str_286"), text);
                this.checkBoxMAPMCE.Focus();
                this.labelMessageLast.Text = "\nFor information on configuring MCE to work with HAVA, click here .";
                this.labelMessageLast.Visible = true;
                this.linkLabelMoreHelp1.Visible = true;
                // Must follow the text assignment above, because makeSubstringLink receives the
                // label that now holds that text, together with the bold label, the link label and
                // the resource string for the linked word.
                this.makeSubstringLink(this.labelMessageLast, this.labelBold, this.linkLabelMoreHelp1, ResourceReader.GetString("str_here"));
                // The help page for the link is kept in the shared field m_strMoreHelpUrl1, which
                // this method only writes.
                this.m_strMoreHelpUrl1 = "If_you_have_an_MCE_IR_emitter_receiver.htm";
                // Select moves focus from the check box focused above to Next. The guard keeps a
                // disabled button from being selected.
                if (this.buttonNext.Enabled)
                {
                    this.buttonNext.Select();
                }
                // 0x60 identifies this page; ConfigureAnotherInput uses 0x5F.
                this.SetDialogID(0x60);
                // Updated only after the whole page is built, so an exception above leaves
                // m_Setuplocation pointing at the previous page.
                this.m_Setuplocation = SetupLocation.enmMapMCE;
                // With the navigator set to Topic, F1 on the form opens the media center help
                // topic directly.
                this.helpProvider1.SetHelpKeyword(this, "mediacenter.htm");
                this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch (Exception exception)
            {
                // Logs the message as a trace and the full exception as an error, then falls
                // through to return true.
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
            return true;
        }

        /// <summary>
        /// Shows the page that asks whether to set up another input, applying the same recording
        /// lock and enable rules as MapToMCE. Unlike MapToMCE, it saves the page the wizard came
        /// from and shows panelConfigureAnotherInput instead of the mapping check box and help
        /// link. It does not call GetMapTuner, and it does not touch the help provider.
        /// </summary>
        private bool ConfigureAnotherInput()
        {
            try
            {
                // Must run before the assignment at the end of this method overwrites
                // m_Setuplocation; it keeps the page the wizard came from.
                this.m_PrevSetuplocation = this.m_Setuplocation;

                this.InitializeControls();

                this.labelTitle.Text = ResourceReader.GetString("str_289");

                this.labelMessage.Text = ResourceReader.GetString("str_290");

                this.panelConfigureAnotherInput.Visible = true;

                this.buttonNext.Visible = true;

                this.buttonExit.Visible = true;

                this.buttonBack.Visible = true;

                this.buttonSkip.Visible = true;

                this.buttonRetry.Visible = true;

                this.buttonExit.Enabled = true;

                this.buttonNext.Enabled = true;

                // Focus is set only after Next is visible and enabled, because Focus has no effect
                // on a control that cannot receive focus.
                this.buttonNext.Focus();

                this.buttonBack.Enabled = true;

                // Same lock as in MapToMCE. Both methods and both branches must keep the same
                // control list, or the page state left behind depends on which page was shown
                // last.
                if (m_bIsRecordingInProgress)
                {
                    this.lblRecordingInProgress.BringToFront();

                    this.lblRecordingInProgress.Visible = true;

                    this.lblRecordingInProgress.Refresh();

                    this.pictureBoxPreview.Visible = false;

                    this.radioButtonAVComposite.Enabled = false;

                    this.radioButtonComponent.Enabled = false;

                    this.radioButtonComposite.Enabled = false;

                    this.radioButtonInternalTuner.Enabled = false;

                    this.radioButtonSVideo.Enabled = false;

                    this.comboBoxVideoInputType.Enabled = false;

                    this.cbVideoInput.Enabled = false;

                    this.checkBoxMuteAudio.Enabled = false;

                    this.trackBarAudioBalance.Enabled = false;

                    this.trackBarVolume.Enabled = false;

                    this.trackBarAdvancedVideoBrightness.Enabled = false;

                    this.trackBarAdvancedVideoContrast.Enabled = false;

                    this.trackBarAdvancedVideoHue.Enabled = false;

                    this.trackBarAdvancedVideoSaturation.Enabled = false;

                    this.buttonAdvancedDefault.Enabled = false;

                    this.trackBarBrightness.Enabled = false;

                    this.trackBarContrast.Enabled = false;

                    this.trackBarHue.Enabled = false;

                    this.trackBarSaturation.Enabled = false;

                    this.buttonDefault.Enabled = false;

                    this.comboBoxDeviceType.Enabled = false;

                    this.comboBoxBrand.Enabled = false;

                    this.radioButtonSelectbyModel.Enabled = false;

                    this.radioButtonSelectByCode.Enabled = false;

                    this.comboBoxModel.Enabled = false;

                    this.comboBoxIRCode.Enabled = false;

                    this.checkBoxShowAllButtonsIRNormal.Enabled = false;

                    this.comboBoxIRCommands.Enabled = false;

                    this.buttonVideoIRTest.Enabled = false;

                    this.checkBoxDeviceNotInList.Enabled = false;

                    this.comboBoxAdvancedVideoDeviceList.Enabled = false;

                    this.comboBoxAdvancedVideoBrand.Enabled = false;

                    this.radioButtonAdvSelectbyModel.Enabled = false;

                    this.radioButtonAdvSelectbyCode.Enabled = false;

                    this.comboBoxAdvancedVideoModel.Enabled = false;

                    this.comboBoxAdvancedVideoIRCode.Enabled = false;

                    this.checkBoxAdvShowAllCommands.Enabled = false;

                    this.comboBoxAdvancedVideoButtons.Enabled = false;

                    this.buttonAdvancedVideoTest.Enabled = false;

                    this.trackBarLearnCommandDuration.Enabled = false;

                    this.buttonLearnCommandDurationHelp.Enabled = false;

                    this.trackBarCommandDuration.Enabled = false;

                    this.buttonCommandDurationHelp.Enabled = false;

                    this.buttonVideoIRTestNextCode.Enabled = false;

                    this.buttonAdvancedVideoTestNextCode.Enabled = false;

                    this.comboBoxPressMultipleDigits.Enabled = false;

                    this.checkBoxEnterForScanning.Enabled = false;

                    this.trackBarIRSpeed.Enabled = false;

                    this.numericUpDownTestChannel.Enabled = false;

                    this.buttonRCApply.Enabled = false;

                    this.comboBoxAdvancedIPChannelPadding.Enabled = false;

                    this.checkBoxAdvancedIREnterFollows.Enabled = false;

                    this.trackBarsScanningSpeed.Enabled = false;

                    this.numericUpDownChannel.Enabled = false;

                    this.buttonAdvancedIRTunning.Enabled = false;
                }
                else
                {
                    // Mirrors the unlocked branch of MapToMCE, including the tuner-availability,
                    // component-hue and custom-learned-type rules.
                    this.pictureBoxPreview.BringToFront();

                    this.pictureBoxPreview.Visible = true;

                    this.lblRecordingInProgress.Visible = false;

                    this.radioButtonAVComposite.Enabled = true;

                    this.radioButtonComponent.Enabled = true;

                    this.radioButtonComposite.Enabled = true;

                    this.radioButtonInternalTuner.Enabled = this.m_bTunnerAvailable;

                    this.radioButtonSVideo.Enabled = true;

                    this.comboBoxVideoInputType.Enabled = true;

                    this.cbVideoInput.Enabled = true;

                    this.checkBoxMuteAudio.Enabled = true;

                    this.trackBarAudioBalance.Enabled = true;

                    this.trackBarVolume.Enabled = true;

                    this.trackBarAdvancedVideoBrightness.Enabled = true;

                    this.trackBarAdvancedVideoContrast.Enabled = true;

                    // As in MapToMCE, the advanced hue bar follows the input type combo box text,
                    // while trackBarHue below follows the component radio button.
                    this.trackBarAdvancedVideoHue.Enabled = this.comboBoxVideoInputType.Text != this.radioButtonComponent.Text;

                    this.trackBarAdvancedVideoSaturation.Enabled = true;

                    this.buttonAdvancedDefault.Enabled = true;

                    this.trackBarBrightness.Enabled = true;

                    this.trackBarContrast.Enabled = true;

                    this.trackBarHue.Enabled = !this.radioButtonComponent.Checked;

                    this.trackBarSaturation.Enabled = true;

                    this.buttonDefault.Enabled = true;

                    this.comboBoxDeviceType.Enabled = true;

                    this.comboBoxBrand.Enabled = true;

                    this.radioButtonSelectbyModel.Enabled = true;

                    this.radioButtonSelectByCode.Enabled = true;

                    this.comboBoxModel.Enabled = true;

                    this.comboBoxIRCode.Enabled = true;

                    if (this.comboBoxDeviceType.Text != this.m_strCustomIRTypeLearned)
                    {
                        this.checkBoxShowAllButtonsIRNormal.Enabled = true;
                    }
                    else
                    {
                        this.checkBoxShowAllButtonsIRNormal.Enabled = false;
                    }

                    this.comboBoxIRCommands.Enabled = true;

                    // Provisional; the SelectedIndex check below decides the final state.
                    this.buttonVideoIRTest.Enabled = true;

                    this.checkBoxDeviceNotInList.Enabled = true;

                    this.comboBoxAdvancedVideoDeviceList.Enabled = true;

                    this.comboBoxAdvancedVideoBrand.Enabled = true;

                    this.radioButtonAdvSelectbyModel.Enabled = true;

                    this.radioButtonAdvSelectbyCode.Enabled = true;

                    this.comboBoxAdvancedVideoModel.Enabled = true;

                    this.comboBoxAdvancedVideoIRCode.Enabled = true;

                    if (this.comboBoxAdvancedVideoDeviceList.Text != this.m_strCustomIRTypeLearned)
                    {
                        this.checkBoxAdvShowAllCommands.Enabled = true;
                    }
                    else
                    {
                        this.checkBoxAdvShowAllCommands.Enabled = false;
                    }

                    this.comboBoxAdvancedVideoButtons.Enabled = true;


                    if (this.comboBoxIRCommands.SelectedIndex != -1)
                    {
                        this.buttonVideoIRTest.Enabled = true;
                    }
                    else
                    {
                        this.buttonVideoIRTest.Enabled = false;
                    }

                    if (this.comboBoxAdvancedVideoButtons.SelectedIndex != -1)
                    {
                        this.buttonAdvancedVideoTest.Enabled = true;
                    }
                    else
                    {
                        this.buttonAdvancedVideoTest.Enabled = false;
                    }

                    // Mode 1 reuses the 50 to 750 range. A key time of 750 is accepted at the top
                    // edge, while 751 makes the Value setter throw, which skips SetDialogID and
                    // the m_Setuplocation update.
                    if (this.m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                    {
                        this.trackBarCommandDuration.SetRange(50, 750);

                        this.trackBarCommandDuration.SmallChange = 1;

                        this.trackBarCommandDuration.Value = (int) this.m_iSelectedIRKeyTime;

                        this.labelCommandDurationValue.Text = this.m_iSelectedIRKeyTime.ToString();

                        this.trackBarCommandDuration.Enabled = true;


                        this.buttonCommandDurationHelp.Enabled = true;

                        this.LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");

                    }
                    else
                    {
                        // Normalises any other mode to 0, exactly as MapToMCE does.
                        this.m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;

                        this.trackBarCommandDuration.Minimum = 0;

                        this.trackBarCommandDuration.Value = 0;

                        this.labelCommandDurationValue.Text = "0";

                        this.trackBarCommandDuration.Enabled = false;


                        this.buttonCommandDurationHelp.Enabled = false;

                        this.LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                    }

                    // Needs at least two codes to enable stepping; a single code leaves the button
                    // disabled.
                    if (this.comboBoxIRCode.Items.Count > 1)
                    {
                        this.buttonVideoIRTestNextCode.Enabled = true;
                    }
                    else
                    {
                        this.buttonVideoIRTestNextCode.Enabled = false;
                    }

                    if (this.comboBoxAdvancedVideoIRCode.Items.Count > 1)
                    {
                        this.buttonAdvancedVideoTestNextCode.Enabled = true;
                    }
                    else
                    {
                        this.buttonAdvancedVideoTestNextCode.Enabled = false;
                    }

                    this.comboBoxPressMultipleDigits.Enabled = true;

                    this.checkBoxEnterForScanning.Enabled = true;

                    this.trackBarIRSpeed.Enabled = true;

                    this.numericUpDownTestChannel.Enabled = true;

                    this.buttonRCApply.Enabled = true;

                    this.comboBoxAdvancedIPChannelPadding.Enabled = true;

                    this.checkBoxAdvancedIREnterFollows.Enabled = true;

                    this.trackBarsScanningSpeed.Enabled = true;

                    this.numericUpDownChannel.Enabled = true;

                    this.buttonAdvancedIRTunning.Enabled = true;
                }
                // The preview flag is set to true here too, regardless of whether a recording
                // hides the preview.
                this.m_bVideoPreviewShouldBeVisibleOnThisPage = true;

                // 0x5F identifies this page, distinct from the 0x60 used by the mapping page.
                this.SetDialogID(0x5F);

                // Written last, after m_PrevSetuplocation captured the earlier value, so the pair
                // records where the wizard came from and where it is now.
                m_Setuplocation = SetupLocation.enmConfigureAnotherInput;

            }
            catch (Exception exception)
            {
                // The exception is logged twice, as a trace message and as a full error, and the
                // method still returns true.
                this.LogTrace(exception.Message);
                this.LogError(exception);
            }
            return true;
        }
    }
}
