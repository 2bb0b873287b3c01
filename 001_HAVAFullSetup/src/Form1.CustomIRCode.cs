/*
 * Builds the custom IR code screen, where the user picks a device type and a code by hand. After
 * resetting the controls and showing the custom panel, it either locks every video, audio and IR
 * control while a recording runs or enables them under per-control rules. Under those rules, hue
 * depends on the component input, the show-all options depend on the learned type, the test and
 * next-code buttons depend on a selection or a second code, and the command duration depends on
 * key mode 1. It then rebuilds the device type list and restores the stored type, brand and device
 * id. Finally it asks AddDeviceSet for the codes and lets UpdateCustomUI finish the panel.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace HAVAFullSetup
{
    public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
   {
        /// <summary>
        /// Returns true on both the normal path and the catch path. A failure is only visible
        /// through the logs, and the setup steps after the failing line are skipped.
        /// </summary>
        private bool TestCustomIRCode()
        {
            try
            {
                InitializeControls();

                // Only the title is set here; unlike the test-device screen, no message labels are
                // filled.
                labelTitle.Text = ResourceReader.GetString("str_186");                

                panelCustomIRCode.Visible = true;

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
                    radioButtonInternalTuner.Enabled = m_bTunnerAvailable;
                    radioButtonSVideo.Enabled = true;
                    comboBoxVideoInputType.Enabled = true;
                    cbVideoInput.Enabled = true;
                    // Audio is enabled here, whereas the test-device screen keeps it off even when
                    // no recording is running.
                    checkBoxMuteAudio.Enabled = true;
                    trackBarAudioBalance.Enabled = true;
                    trackBarVolume.Enabled = true;
                    //Advanced video settings, hue disabled for Component Input Type
                    trackBarAdvancedVideoBrightness.Enabled = true;
                    trackBarAdvancedVideoContrast.Enabled = true;
                    // Advanced hue compares the input type combo's text with the component radio
                    // button's caption: if they are equal, hue is off, otherwise it is on.
                    trackBarAdvancedVideoHue.Enabled = (comboBoxVideoInputType.Text != radioButtonComponent.Text);
                    trackBarAdvancedVideoSaturation.Enabled = true;
                    buttonAdvancedDefault.Enabled = true;
                    // basic video settings Disable for Component Input Type
                    trackBarBrightness.Enabled = true;
                    trackBarContrast.Enabled = true;
                    // Basic hue follows the component radio button's Checked state instead, so the
                    // two hue bars can differ when the combo text and the radio selection
                    // disagree.
                    trackBarHue.Enabled = !(radioButtonComponent.Checked);
                    trackBarSaturation.Enabled = true;
                    buttonDefault.Enabled = true;
                    //IR Test Control group enabled
                    comboBoxDeviceType.Enabled = true;
                    comboBoxBrand.Enabled = true;
                    radioButtonSelectbyModel.Enabled = true;
                    radioButtonSelectByCode.Enabled = true;
                    comboBoxModel.Enabled = true;
                    comboBoxIRCode.Enabled = true;
                    // Show All Buttons is disabled when the device type is learned
                    if (comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
                    {
                        checkBoxShowAllButtonsIRNormal.Enabled = true;
                    }
                    else
                    {
                        checkBoxShowAllButtonsIRNormal.Enabled = false;
                    }
                    comboBoxIRCommands.Enabled = true;
                    // This Enabled value is overwritten by the command-selection check below,
                    // which decides the button's final state.
                    buttonVideoIRTest.Enabled = true;
                    checkBoxDeviceNotInList.Enabled = true;
                    comboBoxAdvancedVideoDeviceList.Enabled = true;
                    comboBoxAdvancedVideoBrand.Enabled = true;
                    radioButtonAdvSelectbyModel.Enabled = true;
                    radioButtonAdvSelectbyCode.Enabled = true;
                    comboBoxAdvancedVideoModel.Enabled = true;
                    comboBoxAdvancedVideoIRCode.Enabled = true;
                    // Show All Commands is disabled when the device type is learned
                    if (comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned)
                    {
                        checkBoxAdvShowAllCommands.Enabled = true;
                    }
                    else
                    {
                        checkBoxAdvShowAllCommands.Enabled = false;
                    }
                    comboBoxAdvancedVideoButtons.Enabled = true;
                    // Testing needs a chosen command: SelectedIndex -1 means no item is selected,
                    // so the test button stays off.
                    if (comboBoxIRCommands.SelectedIndex != -1)
                    {
                        buttonVideoIRTest.Enabled = true;
                    }
                    else
                    {
                        buttonVideoIRTest.Enabled = false;
                    }
                    if (comboBoxAdvancedVideoButtons.SelectedIndex != -1)
                    {
                        buttonAdvancedVideoTest.Enabled = true;
                    }
                    else
                    {
                        buttonAdvancedVideoTest.Enabled = false;
                    }
                    // Key mode 1 is the only value that enables the duration bar. Any other value,
                    // not only 0, falls to the else branch and is stored back as 0.
                    if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) // If mode is enabled from database
                    {
                        trackBarCommandDuration.SetRange(50, 750); // Set Range of the command duration track bar
                        trackBarCommandDuration.SmallChange = 1; // Set Small increament value to 1 milli second
                        // After the int cast, the stored key time must lie within 50 to 750,
                        // because TrackBar.Value throws ArgumentOutOfRangeException outside the
                        // range. For example, a time of 40 would throw and be caught below, and
                        // the rest of this setup, including the device list, would not run.
                        trackBarCommandDuration.Value = (int)m_iSelectedIRKeyTime; // Duration delay is used as command length
                        labelCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();
                        trackBarCommandDuration.Enabled = true;
                        buttonCommandDurationHelp.Enabled = true;
                        LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                    }
                    else // Reset Keymode to Minframes if mode is disabled from database
                    {
                        // Resetting the field changes form state beyond this screen: a mode other
                        // than 1 read here is left as 0 for later code.
                        m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                        trackBarCommandDuration.Minimum = 0;
                        trackBarCommandDuration.Value = 0;
                        labelCommandDurationValue.Text = "0";
                        trackBarCommandDuration.Enabled = false;
                        buttonCommandDurationHelp.Enabled = false;
                        LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                    }
                    // Next code needs at least two codes to step through; with exactly one code,
                    // or none, the button stays off.
                    if (comboBoxIRCode.Items.Count > 1)
                    {
                        buttonVideoIRTestNextCode.Enabled = true;
                    }
                    else
                    {
                        buttonVideoIRTestNextCode.Enabled = false;
                    }
                    // The advanced tab applies the same rule to its own code list, independently
                    // of the normal tab.
                    if (comboBoxAdvancedVideoIRCode.Items.Count > 1)
                    {
                        buttonAdvancedVideoTestNextCode.Enabled = true;
                    }
                    else
                    {
                        buttonAdvancedVideoTestNextCode.Enabled = false;
                    }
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

                // Set whichever branch was taken, so it is true even when a recording hid the
                // preview.
                m_bVideoPreviewShouldBeVisibleOnThisPage = true;
                // The type list is rebuilt on every visit so items never pile up: item 0 is
                // m_strCustomIRType and item i+1 is m_sAdvancedDeviceDetails[i].
                comboBoxCustomIRType.Items.Clear();

                comboBoxCustomIRType.Items.Add(m_strCustomIRType);

                for (int i = 0; i < m_sAdvancedDeviceDetails.Length; i++)
                {
                    comboBoxCustomIRType.Items.Add(m_sAdvancedDeviceDetails[i]);
                }

                // A stored device type is restored only when it is non-empty, and the brand only
                // when both are non-empty. Setting a ComboBox's Text to a string equal to an item
                // selects that item, so the SelectedIndex check below shows whether the stored
                // type matched.
                if (m_strHAVADeviceType.Length != 0)
                {
                    comboBoxCustomIRType.Text = m_strHAVADeviceType;
                    if (m_strHAVADeviceBrand.Length != 0)
                    {
                        comboBoxCustomIRBrand.Text = m_strHAVADeviceBrand;
                    }
                }

                if (comboBoxCustomIRType.SelectedIndex != -1)
                {
                    // The combo index is used directly on the two parallel arrays, so their
                    // element 0 must belong to the m_strCustomIRType item and element i+1 to
                    // m_sAdvancedDeviceDetails[i]; choosing index 2 reads element 2 of each. If
                    // nothing is selected, the type from before is kept.
                    m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxCustomIRType.SelectedIndex];
                    m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxCustomIRType.SelectedIndex];
                }

                // The request uses the selected type for both type arguments, brand "*" and an
                // empty model, and passes comboBoxCustomIRCode by ref.
                AddDeviceSet(m_strSelectedDeviceType,
                                 m_strSelectedDeviceType,
                                 "*",
                                 "",
                                 ref comboBoxCustomIRCode);

                // A nonzero device id is shown as the type string followed by the id's decimal
                // digits; for type text X and id 37, the code box becomes X37. An id of 0 leaves
                // the code box as AddDeviceSet left it.
                if (m_iSelectedDeviceId != 0)
                {
                    string strSelectedDeviceId = m_iSelectedDeviceId.ToString();
                    comboBoxCustomIRCode.Text = m_strSelectedDeviceType + strSelectedDeviceId;
                }

                // This fallback to the first item runs after the arrays were read and after
                // AddDeviceSet ran, so in that case the code list was built from the earlier
                // m_strSelectedDeviceType.
                if (comboBoxCustomIRType.SelectedIndex == -1)
                {
                    comboBoxCustomIRType.SelectedIndex = 0;
                }

                // Runs only after the type list, the selections and the code list are all in
                // place.
                UpdateCustomUI(false);

                // The dialog id and the custom-code setup location are recorded last, after the
                // whole panel is ready.
                SetDialogID(89);
                m_Setuplocation = SetupLocation.enmCustomIRCode;

                helpProvider1.SetHelpKeyword(this, "customir.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

                return true;
            }
            catch (Exception ex)
            {
                // An exception is logged as a message trace and then in full, and is not rethrown.
                LogTrace(ex.Message);
                LogError(ex);
            }
            return true;
       }
    }
}
