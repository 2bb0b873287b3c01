/*
 * Builds the infrared test screen of the wizard on the shared form. It resets the controls, fills
 * the title and message labels from resource strings, and shows the test panel and the navigation
 * buttons. It then decides which video and IR controls may be used, depending on whether a
 * recording is running. After that it passes the IR code list to AddDeviceSet for the device type,
 * brand and model already held by the form. Last, it records the dialog id, the setup location and
 * the help topic, so that navigation and F1 help treat this screen as the active step.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace HAVAFullSetup
{
    public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
    {
        /// <summary>
        /// Setup the current screen to be the Test device screen. Customize the UI 
        /// </summary>
        /// <returns>True if successful in setting up the UI. False in error.</returns>
        private bool TestDevice()
        {
            try
            {
                // Runs before any label, panel or button is touched, so the assignments that
                // follow are the final word on this screen's controls.
                InitializeControls();

                labelTitle.Text = ResourceReader.GetString("str_182");
                labelMessage.Text = ResourceReader.GetString("str_183");

                // The label's text is set before makeSubstringBold is called with that label and
                // the localized back word, so these three lines must stay in this order.
                labelMessageLast.Text = ResourceReader.GetString("str_185");
                labelMessageLast.Visible = true;
                // Make 'BACK' string bold
                makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_back"));

                panelIRTestDevice.Visible = true;

                // All five navigation buttons are shown, but Retry's Enabled state is not set on
                // this screen, unlike the other four.
                buttonNext.Visible = true;
                buttonExit.Visible = true;
                buttonBack.Visible = true;
                buttonSkip.Visible = true;
                buttonRetry.Visible = true;

                buttonExit.Enabled = true;
                buttonNext.Enabled = true;
                buttonBack.Enabled = true;
                buttonSkip.Enabled = true;

                // Disable Video input and IR control groups if recording is progress
                if (m_bIsRecordingInProgress)
                {
                    // The recording label is brought in front of the preview area and repainted at
                    // once with Refresh, so it appears without waiting for the form's next paint;
                    // the preview picture behind it is then hidden.
                    lblRecordingInProgress.BringToFront();
                    lblRecordingInProgress.Visible = true;
                    lblRecordingInProgress.Refresh();
                    pictureBoxPreview.Visible = false;
                    // Video input group should be disabled
                    radioButtonAVComposite.Enabled = false;
                    radioButtonComponent.Enabled = false;
                    radioButtonComposite.Enabled = false;
                    radioButtonInternalTuner.Enabled = false;
                    radioButtonSVideo.Enabled = false;
                    comboBoxVideoInputType.Enabled = false;
                    cbVideoInput.Enabled = false;
                    // In this branch the audio controls and both picture-adjustment groups are
                    // locked as well, not only the input choice.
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
                    //IR Test Control group should be disabled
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
                    // The list carries on with the command duration, scanning and tuning controls,
                    // so that in this branch nothing on the video or IR tabs can be changed.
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
                    // Enable Video input controls when recording is not in progress
                    pictureBoxPreview.BringToFront();
                    pictureBoxPreview.Visible = true;
                    lblRecordingInProgress.Visible = false;
                    radioButtonAVComposite.Enabled = true;
                    radioButtonComponent.Enabled = true;
                    radioButtonComposite.Enabled = true;
                    // The internal tuner choice follows m_bTunnerAvailable instead of being forced
                    // on; with no tuner, the other four inputs stay selectable and this one does
                    // not.
                    radioButtonInternalTuner.Enabled = m_bTunnerAvailable;
                    radioButtonSVideo.Enabled = true;
                    comboBoxVideoInputType.Enabled = true;
                    cbVideoInput.Enabled = true;
                    // Audio settings disabled
                    checkBoxMuteAudio.Enabled = false;
                    trackBarAudioBalance.Enabled = false;
                    trackBarVolume.Enabled = false;
                    //Advanced video settings disabled
                    trackBarAdvancedVideoBrightness.Enabled = false;
                    trackBarAdvancedVideoContrast.Enabled = false;
                    trackBarAdvancedVideoHue.Enabled = false;
                    trackBarAdvancedVideoSaturation.Enabled = false;
                    buttonAdvancedDefault.Enabled = false;
                    // basic video settings disabled
                    trackBarBrightness.Enabled = false;
                    trackBarContrast.Enabled = false;
                    trackBarHue.Enabled = false;
                    trackBarSaturation.Enabled = false;
                    buttonDefault.Enabled = false;
                    //IR Test Control group disabled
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
                    // Unlike the custom IR screen, this branch never enables the IR, picture or
                    // audio controls, so on this screen only the video input choice can change,
                    // whether or not a recording is running.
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

                // Set whichever branch was taken, so it is true even when a recording hid the
                // preview above.
                m_bVideoPreviewShouldBeVisibleOnThisPage = true;
                // Passes comboBoxIRCode by ref, together with the selected device type (given as
                // both of the first two arguments) and the brand and model text currently shown.
                // The brand and model boxes were disabled above, but their Text is still read
                // here.
                AddDeviceSet(m_strSelectedDeviceType,
                                 m_strSelectedDeviceType,
                                 comboBoxBrand.Text,
                                 comboBoxModel.Text,
                                 ref comboBoxIRCode);
                comboBoxIRCode.Focus();

                // The dialog id and m_Setuplocation are set only after the controls and the code
                // list are ready; m_Setuplocation marks this screen as the test-device step.
                SetDialogID(52);
                m_Setuplocation = SetupLocation.enmTestDevice;

                // F1 help for the whole form is pointed at the IR test page and opened as a topic.
                helpProvider1.SetHelpKeyword(this, "irtest.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

                return true;
            }
            catch (Exception ex)
            {
                // An exception is logged twice, first its message as a trace and then the
                // exception in full. It is not rethrown, so control falls through to the final
                // return, and any setup steps after the failing one are skipped.
                LogTrace(ex.Message);
                LogError(ex);
            }
            return false;
        }
    }
}
