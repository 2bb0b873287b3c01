/*
 * Prepares the channel-scan page of the setup wizard and holds the tuner and remote-code helpers
 * it relies on. ScanChannels resets the controls, then locks or unlocks the video, audio and
 * remote-control settings depending on whether a recording is running. It then reads the tuner's
 * antenna/cable mode, country code and TV standard from the service configuration object and uses
 * them to fill the country, standard and channel lists. The GetTunerMode and
 * GetCurrentSelectedChannel overloads each query either the form's own config object or one the
 * caller passes in. FillChannelField switches the frequency table and reloads channels, and
 * FillIRCodesForBINFiles collects remote-code prefixes from .bin files in the application folder.
 */
using System;

using System.ServiceProcess;
using System.Windows.Forms;

namespace HAVAFullSetup
{
	public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
        #region ScanChannels
        /// <summary>
        /// Builds the channel-scan page and returns false only when the tuner mode cannot be read.
        /// Any exception is logged and the method still returns true, so callers cannot tell a
        /// partly built page from a finished one.
        /// </summary>
        private bool ScanChannels()
        {
            try
            {
                // Controls are reset first so that the visibility and enable settings below start
                // from a known state, whichever page was shown before.
                InitializeControls();
                
                labelTitle.Text = ResourceReader.GetString("str_291");
                panelScanChannels.Visible = true;

                buttonNext.Visible = true;
                buttonExit.Visible = true;
                buttonBack.Visible = true;
                buttonSkip.Visible = true;
                buttonRetry.Visible = true;

                buttonExit.Enabled = true;
                buttonNext.Enabled = true;
                buttonBack.Enabled = true;
                                			
                // While a recording runs, the preview is hidden behind the notice and every input,
                // picture, audio and remote-control setting is disabled so nothing can change the
                // source mid-recording. The else branch turns them back on, some only under
                // conditions.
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
                    // The internal tuner option is enabled only when a tuner was found, not
                    // unconditionally like the other inputs.
                    radioButtonInternalTuner.Enabled = m_bTunnerAvailable;
                    radioButtonSVideo.Enabled = true;
                    comboBoxVideoInputType.Enabled = true;
                    cbVideoInput.Enabled = true;
                    checkBoxMuteAudio.Enabled = true;
                    trackBarAudioBalance.Enabled = true;
                    trackBarVolume.Enabled = true;
                    trackBarAdvancedVideoBrightness.Enabled = true;
                    trackBarAdvancedVideoContrast.Enabled = true;
                    // Hue is disabled for component input: here by matching the advanced combo's
                    // text to the component radio button's label, and below by the radio button's
                    // Checked state.
                    trackBarAdvancedVideoHue.Enabled = ((comboBoxVideoInputType.Text != radioButtonComponent.Text));
                    trackBarAdvancedVideoSaturation.Enabled = true;
                    buttonAdvancedDefault.Enabled = true;

                    trackBarBrightness.Enabled = true;
                    trackBarContrast.Enabled = true;
                    trackBarHue.Enabled = (!radioButtonComponent.Checked);
                    trackBarSaturation.Enabled = true;
                    buttonDefault.Enabled = true;
                    comboBoxDeviceType.Enabled = true;
                    comboBoxBrand.Enabled = true;
                    radioButtonSelectbyModel.Enabled = true;
                    radioButtonSelectByCode.Enabled = true;
                    comboBoxModel.Enabled = true;
                    comboBoxIRCode.Enabled = true;

                    // When the custom learned IR type is selected, every learned button is already
                    // listed, so the show-all box would have no effect and is disabled.
                    if (comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
                    {
                        checkBoxShowAllButtonsIRNormal.Enabled = true;
                    }
                    else
                    {
                        // I'm Already Showing all that the user learned
                        checkBoxShowAllButtonsIRNormal.Enabled = false;
                    }                    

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
                    {
                        checkBoxAdvShowAllCommands.Enabled = true;
                    }
                    else
                    {
                        // I'm Already Showing all that the user learned
                        checkBoxAdvShowAllCommands.Enabled = false;
                    }
                    
                    comboBoxAdvancedVideoButtons.Enabled = true;

                    // The test buttons need a command to send, so each is enabled only when its
                    // command combo has a selection, overriding the plain enable set just above.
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

                    // In continuous key mode the duration slider is usable over 50 to 750 in steps
                    // of 1 and shows the stored key time. In any other mode the mode is forced to
                    // IR_KEY_MODE_MINFRAMES, the slider is pinned to that value and its controls
                    // are disabled.
                    if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                    {
                            trackBarCommandDuration.SetRange((Int16)50, (Int16)750);
                            trackBarCommandDuration.SmallChange = 1;
                            trackBarCommandDuration.Value = m_iSelectedIRKeyTime;
                            labelCommandDurationValue.Text = (m_iSelectedIRKeyTime).ToString();
                            trackBarCommandDuration.Enabled = true;
                            buttonCommandDurationHelp.Enabled = true;
                        LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                    }
                    else
                    {
                        m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                        trackBarCommandDuration.Minimum = 0;
                        trackBarCommandDuration.Value = IR_KEY_MODE_MINFRAMES;
                        labelCommandDurationValue.Text = (IR_KEY_MODE_MINFRAMES).ToString();
                        trackBarCommandDuration.Enabled = false;
                        buttonCommandDurationHelp.Enabled = false;

                        LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                    }

                    // Trying the next code makes sense only when there is another one, so with a
                    // single entry (Count 1) or none the button stays disabled.
                    if (comboBoxIRCode.Items.Count > 1)
                    {
                        buttonVideoIRTestNextCode.Enabled = true;
                    }
                    else
                    {
                        buttonVideoIRTestNextCode.Enabled = false;
                    }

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
                
                // Tells the rest of the form that this page wants the video preview shown.
                m_bVideoPreviewShouldBeVisibleOnThisPage = true;

                SetDialogID(39);
                m_Setuplocation = SetupLocation.enmVideoScanChannels;
                helpProvider1.SetHelpKeyword(this, @"configtvinput.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

                // These defaults are passed by reference and are replaced by the values
                // GetTunerMode reads from the service.
                bool bAntena = false;
                Int32 iCountryCode = 1;
                UInt32 uiTVStandard = 0;
                // Without the tuner mode the country, standard and channel lists cannot be filled,
                // so the page stops here and reports failure.
                if (!GetTunerMode(ref bAntena, ref iCountryCode, ref uiTVStandard))
                {
                    LogErrorTrace("GetTunerMode failed");
                    return false;
                }

                if (bAntena)
                {
                    radioButtonAntenna.Checked = true;
                }
                else
                {
                    radioButtonCable.Checked = true;
                }

                // The country list is rebuilt from m_sDefaultCountries each time so repeated
                // visits do not add duplicate entries.
                comboBoxVideoLocation.Items.Clear();
                for (Int32 lLCVar = 0; lLCVar < m_sDefaultCountries.Length; lLCVar++)
                {
                    comboBoxVideoLocation.Items.Add(m_sDefaultCountries[lLCVar]);
                }

                string strCountry = "";

                // Converts the numeric country code into the country name used in the combo box.
                // An empty result means no match and falls back to the first country.
                GetCountryIndex(iCountryCode, ref strCountry);

                // m_bFillData stays false while the country and standard combos are set and is
                // restored before FillChannels. The catch block also restores it, so an exception
                // cannot leave it false.
                m_bFillData = false;			
			    
                if (strCountry.Length != 0)
                {
                    SelectCountry(ref comboBoxVideoLocation, strCountry);
                }
                else
                {
                    comboBoxVideoLocation.SelectedIndex = 0;
                }

                FillVideoStandard((int)uiTVStandard, ref comboBoxTVStandard, true);
                m_bFillData = true;
                // The last argument is the cable flag, so antenna mode passes false and cable mode
                // passes true.
                FillChannels(ref comboBoxChannelList, true, iCountryCode, !bAntena);
            }
            catch (Exception exception)
            {
                m_bFillData = true;
                LogTrace(exception.Message);
                LogError(exception);
            }
            return true;
        }

        /// <summary>
        /// Selects strCountry in the given combo by exact item match, or the first item when it is
        /// not found. It always returns true and only logs exceptions.
        /// </summary>
        private bool SelectCountry(ref System.Windows.Forms.ComboBox Countries, string strCountry)
        {
            try
            {
                int iSelectedIndexTemp = Countries.Items.IndexOf(strCountry);			
                if (iSelectedIndexTemp == -1)
                {
                    iSelectedIndexTemp = 0;
                }
                Countries.SelectedIndex = iSelectedIndexTemp;
            }
            catch (Exception exception)
            {			
                LogTrace(exception.Message);		
                LogError(exception);
            }
            return true;
        }

        /// <summary>
        /// Reads the currently tuned channel from the service status. It returns true and sets
        /// iChannel only on success, so on failure or exception iChannel keeps the caller's value.
        /// </summary>
        private bool GetCurrentSelectedChannel(ref int iChannel)
        {
            try
            {
                HAVASrvConfigLib.tag_hvc_status_s2 havaStatus;
                havaStatus = new HAVASrvConfigLib.tag_hvc_status_s2();
                if (m_HAVASrvConfig.GetHavaStatus3(ref havaStatus))
                {
                    iChannel = havaStatus.tv_channel;
                    return true;
                }
                else
                {
                    LogErrorTrace("GetHavaStatus3 failed");
                }
            }
            catch (Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return false;
        }

        /// <summary>
        /// Reads country code, mode and TV standard from the form's config object and maps mode 0
        /// to antenna and any other value to cable. The frequency table index it also gets back is
        /// not used.
        /// </summary>
        private bool GetTunerMode(ref bool bAntena, ref Int32 iCountryCode, ref UInt32 TVStandard)
        {
            try
            {
                Int32 iMode = 0;
                Int32 iFreqTable = 0;

                if (m_HAVASrvConfig.GetFrequencyTable2Null(ref iCountryCode, ref iMode, ref TVStandard, ref iFreqTable))
                {
                    // For example, iMode 0 sets bAntena to true, and iMode 1 sets it to false,
                    // which callers treat as cable.
                    if (iMode == 0)
                    {
                        bAntena = true;
                    }
                    else
                    {
                        bAntena = false;
                    }
                    return true;
                }
                else
                {
                    LogErrorTrace("GetFrequencyTable2 failed");
                }
            }
            catch (Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return false;
        }
        
        /// <summary>
        /// Same as the overload above but queries the config object the caller passes in instead of
        /// m_HAVASrvConfig. bAntena is set only when the query succeeds, and false is returned on
        /// failure or exception.
        /// </summary>
        private bool GetTunerMode(ref HAVASrvConfigLib.ConfigHAVASrvClass HavaSrvConfig, ref bool bAntena, ref Int32 iCountryCode, ref UInt32 TVStandard)
        {
            try
            {
                Int32 iMode = 0;
                Int32 iFreqTable = 0;

                if (HavaSrvConfig.GetFrequencyTable2Null(ref iCountryCode, ref iMode, ref TVStandard, ref iFreqTable))
                {
                    if (iMode == 0)
                    {
                        bAntena = true;
                    }
                    else
                    {
                        bAntena = false;
                    }
                    return true;
                }
                else
                {
                    LogErrorTrace("GetFrequencyTable2 failed");
                }
            }
            catch (Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return false;
        }

        /// <summary>
        /// Same as the overload above but reads the status through the caller's config object, so
        /// it can be used with a config object other than the form's own.
        /// </summary>
        private bool GetCurrentSelectedChannel(ref HAVASrvConfigLib.ConfigHAVASrvClass HavaSrvConfig, ref int iChannel)
        {
            try
            {
                HAVASrvConfigLib.tag_hvc_status_s2 havaStatus;
                havaStatus = new HAVASrvConfigLib.tag_hvc_status_s2();

                if (HavaSrvConfig.GetHavaStatus3(ref havaStatus))
                {
                    iChannel = havaStatus.tv_channel;
                    return true;
                }
                else
                {
                    LogErrorTrace("GetHavaStatus3 failed");
                }
            }
            catch (Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return false;
        }

        /// <summary>
        /// Switches the tuner between air and cable and refills FillCombo with that mode's
        /// channels, keeping the country the service already has. Failures of the individual steps
        /// are logged, a failure to read the current country stops the method before anything is
        /// written to the service, and the method always returns true.
        /// </summary>
        private bool FillChannelField(bool bAntena, ref System.Windows.Forms.ComboBox FillCombo)
        {
            try
            {
                // The recorder's TV mode is set before the service's frequency table, so both use
                // the same air or cable setting.
                MnsmtdRecdr.MMTVMODE iMode = MnsmtdRecdr.MMTVMODE.MMTVMD_CABLE;
                if (bAntena == true)
                {
                    iMode = MnsmtdRecdr.MMTVMODE.MMTVMD_AIR;
                }
                m_Recorder.TVMode = iMode;

                // Frequency table 0 is used for antenna and 1 for cable, matching the mode mapping
                // GetTunerMode applies when reading.
                Int32 iFreqTable = 1;
                if (bAntena == true)
                {
                    iFreqTable = 0;
                }
                Int32 iCountryCode = 1;
                UInt32 uiTVStandard = 0;
                bool bAntenaChoice = false;

                // This call is made only to get the current country code; its antenna result in
                // bAntenaChoice is ignored because the mode comes from the parameter.
                if (!GetTunerMode(ref bAntenaChoice, ref iCountryCode, ref uiTVStandard))
                {
                    LogErrorTrace(@"FillChannelField:GetTunerMode failed");
                    return true;
                }
                // The table switch must happen before the upload and scan below, otherwise the
                // combo would be filled from the previous mode's table.
                if (!m_HAVASrvConfig.SetFrequencyTable2Switch(iCountryCode, iFreqTable))
                {
                    LogErrorTrace("SetFrequencyTable2Switch failed");
                }
                // The last argument is the cable flag: iFreqTable 1 gives true (cable) and 0 gives
                // false (antenna).
                UploadFrequencyTable(ref FillCombo, true, iCountryCode, !(iFreqTable == 0));
                // After the frequency table is loaded, the scanned channels are read into the same
                // combo box.
                if (!GetScannedChannels(ref FillCombo))
                {
                    LogErrorTrace("GetScannedChannels Failed");
                }
            }
            catch (Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return true;
        }

        /// <summary>
        /// Runs DeviceDetails inside a handler that logs any exception; it returns true even when
        /// that call throws.
        /// </summary>
        private bool IRConfiguration()
        {
            try
            {
                DeviceDetails();
            }
            catch (Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }

            return true;
        }

        /// <summary>
        /// Finds .bin files in the application folder whose names end in an underscore plus the
        /// current IR type string. It adds each file's first five characters to
        /// m_IRCodesForBINFiles. The list is never cleared here, so repeated calls only add codes
        /// not already present. It returns false if any exception occurs, including one from the
        /// file search.
        /// </summary>
        private bool FillIRCodesForBINFiles()
        {
            try
            {
                string strSecondPartOfBinFileExtension = "";

                GetIRTypeString(ref strSecondPartOfBinFileExtension);

                // For an IR type string T the pattern becomes "*_T.bin".
                strSecondPartOfBinFileExtension = "*" + @"_" + strSecondPartOfBinFileExtension + @".bin";
                string[] strDirectory = System.IO.Directory.GetFiles(System.Windows.Forms.Application.StartupPath, strSecondPartOfBinFileExtension);
                if (strDirectory.Length > 0)
                {

                    // Find the Interested Content
                    string strTemporal = "";
                    foreach (string strWin in strDirectory)
                    {
                        // Removes the folder path and the separator after it. For example,
                        // "<startup folder>\\10234_T.bin" becomes "10234_T.bin", and the next step
                        // keeps "10234".
                        strTemporal = strWin.Remove(0, (System.Windows.Forms.Application.StartupPath.Length + 1));
                        // Remove Brand
                        strTemporal = strTemporal.Remove(5, (strTemporal.Length - 5));
                        // The Contains check prevents duplicates when several files share the same
                        // five-character prefix.
                        if ((!m_IRCodesForBINFiles.Contains(strTemporal)) && (strTemporal.Length == 5))
                        {
                            m_IRCodesForBINFiles.Add(strTemporal);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
                return false;
            }

            return true;
        }
        #endregion
	}
}
