/*
 * Builds the setup wizard's pages and moves the user between them, covering the IR source-device
 * page, the network login, router and wireless questions, the reset page and the connection-type
 * choice. Each page method clears the form through InitializeControls, sets the title, message,
 * buttons and panel, registers a dialog ID, and records the page in m_Setuplocation. The
 * input-check methods read the radio buttons on the current page and call the next page method, so
 * navigation happens as a side effect of those calls. The IR page reads the stored device through
 * m_HAVASrvConfig and uses m_bFillData to keep combo-box handlers from reacting while it fills the
 * lists. Every method catches its own exceptions, logs them and still returns true.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HAVAFullSetup
{
	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
        // Device Details Tab
		private bool DeviceDetails()
		{
			// Shows the IR device page and sets which controls are enabled. If a recording is
			// running, every video, audio and IR control on all tabs is disabled; otherwise each
			// control's enabled state is worked out from the current selection. Returns true even
			// when an exception is logged.
			try
			{
            // Save location of previous tab
            m_PrevSetuplocation = m_Setuplocation;

            // Init controls
            InitializeControls();

			// reset controls
			labelTitle.Text = ResourceReader.GetString("str_591");
			// The location is saved before InitializeControls and before m_Setuplocation is
			// overwritten, so the check below can still see which page the user came from.
			labelMessage.Text = ResourceReader.GetString("str_592");
            buttonNext.Visible = true; 
			buttonExit.Visible = true; 
			buttonBack.Visible = true; 
			buttonSkip.Visible = true; 
			buttonRetry.Visible = true;
			buttonExit.Enabled = true; 
			buttonNext.Enabled = true; 
			buttonBack.Enabled = true; 
            buttonSkip.Enabled = true;
            panelDeviceDetails.Visible = true;

            // This flag is only set to true by GetCurrentSelectedIRDeviceDetails, when the unit
            // reports both device type and device id as zero.
            bool bIRDevicenotSet = false;

			// Fill the controls if not coming back from test device page
			if( (m_PrevSetuplocation != SetupLocation.enmTestDevice) && 
                (m_PrevSetuplocation != SetupLocation.enmCustomIRCode))
			{
				// The lists are rebuilt only on a fresh entry. Coming back from the test-device or
				// custom-code page keeps the brand, model and type the user had already chosen.
				comboBoxBrand.Items.Clear();
				comboBoxModel.Items.Clear();
				comboBoxDeviceType.Items.Clear();
				// The "none" type is added first, so index 0 is always that entry; the no-device
				// branch below relies on this.
				comboBoxDeviceType.Items.Add(m_strCustomIRTypeNone);
				comboBoxDeviceType.Items.Add(m_strCustomIRType);
				for (int iCount = 0; iCount < m_sAdvancedDeviceDetails.Length; iCount++)
				{
					// Exclude IVUE options for IR code < 3.1
					if (m_iIRCodeSupported == 0)
					{
						// When m_iIRCodeSupported is 0, the two device types named by these
						// resource strings are left out of the list.
						if ((m_sAdvancedDeviceDetails[iCount] == ResourceReader.GetString("str_637")) ||
							(m_sAdvancedDeviceDetails[iCount] == ResourceReader.GetString("str_640")))
						{
							// Skipped entries are never added, so positions in comboBoxDeviceType do not
							// have to match positions in m_sAdvancedDeviceDetails.
							continue;
						}
					}
					comboBoxDeviceType.Items.Add(m_sAdvancedDeviceDetails[iCount]);
				}
                // Learned IR device option
                if (m_bIRLearningSupported == true)
                {
                    // The learned-device entry goes last and appears only when IR learning is
                    // supported.
                    comboBoxDeviceType.Items.Add(m_strCustomIRTypeLearned);
                }

                // Fill IR command file names to temporarily storage
                m_bFillData = false;
                FillIRCodesForBINFiles();

                // get previous selected device
				HAVASrvConfigLib.tag_irb_devinfo stSelectedDevInfo = new HAVASrvConfigLib.tag_irb_devinfo();

				// if has been executed earlier and a device is set
				if (GetCurrentSelectedIRDeviceDetails(
                                    (int)m_iHAVASelectedInput,
					                ref stSelectedDevInfo,
                                    ref bIRDevicenotSet) &&
                    (bIRDevicenotSet == false))
				{
                    // The mask clears bit 0 and every bit above bit 15. The result equals rc_tag
                    // only if both were already clear. For example, 0x1234 stays 0x1234 and is
                    // treated as chosen by model, while 0x1235 becomes 0x1234 and is treated as a
                    // fixed code.
                    uint iIRcode = (uint)(stSelectedDevInfo.rc_tag & 0xfffe);

                    // Check if learned externally
                    if (iIRcode == stSelectedDevInfo.rc_tag)
                    {
                        // Learned externally
                        m_bSelectByModel = true;
                        // The radio buttons and m_bSelectByModel are set together so the flag and
                        // the UI agree.
                        this.radioButtonSelectbyModel.Checked = true;
                    }
                    else
                    {
                        // Fixed user code
                        this.radioButtonSelectByCode.Checked = true;
                        m_bSelectByModel = false;
                    }

                    // An empty device type means the read did not resolve a type name, and the
                    // combo keeps whatever it already shows.
                    if (m_strHAVADeviceType.Length != 0)
                    {
                        m_bFillData = false;
                        this.comboBoxDeviceType.Text = m_strHAVADeviceType;
                        // If reading the text back does not give the type that was assigned, the
                        // combo did not accept it, so the custom-type entry is shown instead.
                        if (this.comboBoxDeviceType.Text != m_strHAVADeviceType)
                        {
                            this.comboBoxDeviceType.Text = m_strCustomIRType;
                        }
                        // Fill handling is turned back on only after the type text has settled.
                        m_bFillData = true;
                    }
				}
				else
				{
					m_bFillData = true;
					// Fill handling is switched on first, so selecting index 0 (the "none" entry)
					// runs the normal change handling. FillCommands then fills the command list
					// for that selection.
					this.comboBoxDeviceType.SelectedIndex = 0;
					FillCommands();
				}				
			}

            // Runs on every entry, including when returning from the test pages.
            this.comboBoxDeviceType.Focus();

            if (this.buttonNext.Enabled == true)
            {
                // Next is given the default selection only if it is still enabled at this point.
                this.buttonNext.Select();
            }

            // Used to avoid screen switching to handle the title change event
            m_bFillData = true;

            // Set dialog ID for WM message handling
            SetDialogID(38);

            // Updated only after the previous-location check above has used the old value.
            m_Setuplocation = SetupLocation.enmDeviceDetails;

            // The tip text depends on whether the learned-device type is showing in the type
            // combo.
            if (comboBoxDeviceType.Text == m_strCustomIRTypeLearned)
            {
                DisplayTipMessage(ResourceReader.GetString("str_593"));
            }
            else
            {
                DisplayTipMessage(ResourceReader.GetString("str_594"));
            }

            // Preview management
            if (m_bIsRecordingInProgress == true)
            {
                // The label is raised above the preview, and the preview is hidden, so the label
                // is not covered while recording.
                this.lblRecordingInProgress.BringToFront();

                lblRecordingInProgress.Visible = true;
                lblRecordingInProgress.Refresh();
                this.pictureBoxPreview.Visible = false;

                // Basic Tab controls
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

                // IR Tab controls
                // Basic IR Tab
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

                // Advanced Tab controls
                this.comboBoxAdvancedVideoDeviceList.Enabled = false;
                this.comboBoxAdvancedVideoBrand.Enabled = false;
                this.radioButtonAdvSelectbyModel.Enabled = false;
                this.radioButtonAdvSelectbyCode.Enabled = false;
                this.comboBoxAdvancedVideoModel.Enabled = false;
                this.comboBoxAdvancedVideoIRCode.Enabled = false;
                this.checkBoxAdvShowAllCommands.Enabled = false;
                this.comboBoxAdvancedVideoButtons.Enabled = false;
                this.buttonAdvancedVideoTest.Enabled = false;

                // Additional IR Tab controls
                this.trackBarLearnCommandDuration.Enabled = false;
                this.buttonLearnCommandDurationHelp.Enabled = false;

                this.trackBarCommandDuration.Enabled = false;
                this.buttonCommandDurationHelp.Enabled = false;

                // IR RC tab
                this.buttonVideoIRTestNextCode.Enabled = false;
                this.buttonAdvancedVideoTestNextCode.Enabled = false;
                this.comboBoxPressMultipleDigits.Enabled = false;
                this.checkBoxEnterForScanning.Enabled = false;

                this.trackBarIRSpeed.Enabled = false;
                this.numericUpDownTestChannel.Enabled = false;
                this.buttonRCApply.Enabled = false;

                // IR Tunning tab
                this.comboBoxAdvancedIPChannelPadding.Enabled = false;
                this.checkBoxAdvancedIREnterFollows.Enabled = false;
                this.trackBarsScanningSpeed.Enabled = false;
                this.numericUpDownChannel.Enabled = false;
                this.buttonAdvancedIRTunning.Enabled = false;
            }
            else
            {
                // With no recording running, each control is re-enabled. Some are enabled only
                // under conditions that depend on the current selection.
                this.pictureBoxPreview.BringToFront();
                this.pictureBoxPreview.Visible = true;
                lblRecordingInProgress.Visible = false;

                // Basic Tab controls
                this.radioButtonAVComposite.Enabled = true;
                this.radioButtonComponent.Enabled = true;
                this.radioButtonComposite.Enabled = true;
                // The internal-tuner choice is enabled only if m_bTunnerAvailable is set.
                this.radioButtonInternalTuner.Enabled = m_bTunnerAvailable;
                this.radioButtonSVideo.Enabled = true;
                this.comboBoxVideoInputType.Enabled = true;
                this.cbVideoInput.Enabled = true;
                this.checkBoxMuteAudio.Enabled = true;
                this.trackBarAudioBalance.Enabled = true;
                this.trackBarVolume.Enabled = true;

                this.trackBarAdvancedVideoBrightness.Enabled = true;
                this.trackBarAdvancedVideoContrast.Enabled = true;
                // Hue is left disabled when the selected input type is component, on both the
                // advanced and basic tabs.
                this.trackBarAdvancedVideoHue.Enabled = (this.comboBoxVideoInputType.Text != this.radioButtonComponent.Text);
                this.trackBarAdvancedVideoSaturation.Enabled = true;
                this.buttonAdvancedDefault.Enabled = true;

                this.trackBarBrightness.Enabled = true;
                this.trackBarContrast.Enabled = true;
                this.trackBarHue.Enabled = (!this.radioButtonComponent.Checked);
                this.trackBarSaturation.Enabled = true;
                this.buttonDefault.Enabled = true;

                // Enable Basic tab controls
                this.comboBoxDeviceType.Enabled = true;
                this.comboBoxModel.Enabled = true;
                this.radioButtonSelectbyModel.Enabled = true;
                // The show-all-buttons option is disabled when the type combo shows the
                // learned-device entry.
                if (this.comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
                {
                    this.checkBoxShowAllButtonsIRNormal.Enabled = true;
                }
                else
                {
                    this.checkBoxShowAllButtonsIRNormal.Enabled = false;
                }
                this.comboBoxIRCommands.Enabled = true;
                this.checkBoxDeviceNotInList.Enabled = true;

                // Enable code option only if learned option is not selected
                if (m_strHAVADeviceType != (m_strCustomIRTypeLearned))
                {
                    this.comboBoxBrand.Enabled = true;
                    this.radioButtonSelectByCode.Enabled = true;
                    this.comboBoxIRCode.Enabled = true;
                }
                else
                {
                    this.comboBoxBrand.Enabled = false;
                    this.radioButtonSelectByCode.Enabled = false;
                    this.comboBoxIRCode.Enabled = false;
                }

                // The test button needs a selected command. An empty command list disables both
                // the list and the test button, overriding the enable a few lines above.
                if (this.comboBoxIRCommands.Items.Count > 0)
                {
                    this.comboBoxIRCommands.Enabled = true;

                    if (this.comboBoxIRCommands.SelectedIndex != -1)
                    {
                        this.buttonVideoIRTest.Enabled = true;
                    }
                    else
                    {
                        this.buttonVideoIRTest.Enabled = false;
                    }
                }
                else
                {
                    this.comboBoxIRCommands.Enabled = false;
                    this.buttonVideoIRTest.Enabled = false;
                }
                
                // Enable Advanced Tab controls
                this.comboBoxAdvancedVideoDeviceList.Enabled = true;
                this.radioButtonAdvSelectbyModel.Enabled = true;
                this.comboBoxAdvancedVideoModel.Enabled = true;
                // The advanced tab follows the same rules as the basic IR tab, using its own
                // device-list and command combos.
                if (this.comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned)
                {
                    this.checkBoxAdvShowAllCommands.Enabled = true;
                }
                else
                {
                    this.checkBoxAdvShowAllCommands.Enabled = false;
                }
                this.comboBoxAdvancedVideoButtons.Enabled = true;
                this.buttonAdvancedVideoTest.Enabled = true;

                // Enable code option only if learned option is not selected
                if (m_strHAVADeviceType != (m_strCustomIRTypeLearned))
                {
                    this.comboBoxAdvancedVideoBrand.Enabled = true;
                    this.radioButtonAdvSelectbyCode.Enabled = true;
                    this.comboBoxAdvancedVideoIRCode.Enabled = true;
                }
                else
                {
                    this.comboBoxAdvancedVideoBrand.Enabled = false;
                    this.radioButtonAdvSelectbyCode.Enabled = false;
                    this.comboBoxAdvancedVideoIRCode.Enabled = false;
                }

                // This check comes after the unconditional enable above, so an empty button list
                // or no selection leaves the test button disabled.
                if (this.comboBoxAdvancedVideoButtons.Items.Count > 0)
                {
                    this.comboBoxAdvancedVideoButtons.Enabled = true;

                    if (this.comboBoxAdvancedVideoButtons.SelectedIndex != -1)
                    {
                        this.buttonAdvancedVideoTest.Enabled = true;
                    }
                    else
                    {
                        this.buttonAdvancedVideoTest.Enabled = false;
                    }
                }
                else
                {
                    this.comboBoxAdvancedVideoButtons.Enabled = false;
                    this.buttonAdvancedVideoTest.Enabled = false;
                }

                // Enable Additional IR Tab controls
                // Enable advanced command duration only if stored values in HAVA indicate advanced mode
                // this is regardless of whether '+' is used or not in RC tab
                if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                {
                    // Continuous mode allows durations of 50 to 750 in steps of 1.
                    // GetCurrentSelectedIRDeviceDetails replaces any stored time below 50 with
                    // 250, so the value it supplies is never below this minimum.
                    this.trackBarCommandDuration.SetRange(50, 750);
                    this.trackBarCommandDuration.SmallChange = 1;
                    trackBarCommandDuration.Value = (int)m_iSelectedIRKeyTime;
                    this.labelCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();
                    this.trackBarCommandDuration.Enabled = true;
                    this.buttonCommandDurationHelp.Enabled = true;
                    LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                }
                else
                {
                    // Any mode other than 1 is treated as mode 0 and written back to
                    // m_iSelectedIRKeyMode, and the duration shows 0.
                    m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                    this.trackBarCommandDuration.Minimum = 0;
                    trackBarCommandDuration.Value = 0;
                    this.labelCommandDurationValue.Text = (0).ToString();
                    this.trackBarCommandDuration.Enabled = false;
                    this.buttonCommandDurationHelp.Enabled = false;
                    LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                }                
                // Stepping to the next code only makes sense when there is more than one code to
                // choose from. For example, 2 codes enables the button and 1 code disables it.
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

                // Enable IR Tunning tab
                this.comboBoxAdvancedIPChannelPadding.Enabled = true;
                this.checkBoxAdvancedIREnterFollows.Enabled = true;
                this.trackBarsScanningSpeed.Enabled = true;
                this.numericUpDownChannel.Enabled = true;
                this.buttonAdvancedIRTunning.Enabled = true;
            }

            // Preview management
            m_bVideoPreviewShouldBeVisibleOnThisPage = true;

		    // Set context help
		    helpProvider1.SetHelpKeyword(this, "irdevice.htm");
		    helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			}
			catch(Exception exc)
			{
            // In case if the function preview stopping exception is thrown
            m_bFillData = true;
		    // The exception is logged, and the method still returns true below, so a caller cannot
		    // tell a failed page setup from a successful one.
		    LogTrace(exc.Message);
			LogError(exc);
			}
		
        return true;
		}
        
		/// <summary>
        /// Gets the IR codes read from HAVA and converts them for use in code
		/// </summary>
        /// <param name="iSelectedInput">Selected input</param>
        /// <param name="DeviceInfo">Device information read from HAVA</param>
        /// <param name="bDeviceNotSet">Set when no device is configured</param>
        /// <returns>True if the device information was read</returns>
        private bool GetCurrentSelectedIRDeviceDetails(
                                        int iSelectedInput,
                                        ref HAVASrvConfigLib.tag_irb_devinfo DeviceInfo,
                                        ref bool bDeviceNotSet)
		{
		    // Writes shared state as it goes: m_stHAVADeviceCode, key mode and time, device type
		    // and id, brand and model. Returns true when GetDeviceInfo2 succeeds, and false when
		    // it fails or throws. On the early returns, brand and model are not updated.
		    try
		    {
                // Cleared first, so a true result with this flag false means a device is set.
                bDeviceNotSet = false;
                uint dev_type_id = 0;
                uint dev_id = 0;

                // Get current device type (source) and brand
                if (this.m_HAVASrvConfig.GetDeviceInfo2(iSelectedInput, 
                                                        ref DeviceInfo,
                                                        ref dev_type_id,
                                                        ref dev_id,
                                                        true))
                {
                    // Read IR code
                    m_stHAVADeviceCode = "";
                    
                    // Pads the id to four digits: 7 becomes "0007", 42 becomes "0042", 1234 stays
                    // "1234". Ids of 10000 or more are used without padding.
                    if (dev_id < 10)
                    {
                        m_stHAVADeviceCode += "000";
                    }
                    else if (dev_id < 100)
                    {
                        m_stHAVADeviceCode += "00";
                    }
                    else if (dev_id < 1000)
                    {
                        m_stHAVADeviceCode += "0";
                    }
                    m_stHAVADeviceCode += dev_id.ToString();

                    // Clears the last tested command, so a command from an earlier device is not
                    // carried over.
                    m_strIRLastSelectedCommand = "";

                    // Read IR Key mode and command delay
                    m_iSelectedIRKeyMode = DeviceInfo.send_key_mode;
                    m_iSelectedIRKeyTime = DeviceInfo.send_key_time;
                    // A stored time below 50 is replaced by 250. For example, a stored 0 gives
                    // 250, while 300 is kept.
                    if(m_iSelectedIRKeyTime < 50)
                    {
                        m_iSelectedIRKeyTime = 250;	//default device 			
                    }
                    if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                    {
                        // The suffix is appended in continuous mode, so the code string carries
                        // the mode along with the id.
                        m_stHAVADeviceCode += AXUM_IR_CODE_SUFFIX;
                        LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_CONTINUOUS");
                    }
                    else
                    {
                        LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_MINFRAMES");
                    }

                    String sDeviceType = "";
                    String sDLLPrefix = "";

                    // Type 0 with id 0 means no device is configured. The method still returns
                    // true and sets bDeviceNotSet, and the padded "0000" code remains in
                    // m_stHAVADeviceCode.
                    if ((dev_id == 0) && (dev_type_id == 0))
                    {
                        bDeviceNotSet = true;
                        return true;
                    }

                    // Implemented new technique based on equipment type only
                    if (dev_type_id == iDeviceTypeLearned)
                    {
                        // A learned device returns here, before the DLL-prefix lookup and before
                        // brand and model are read.
                        m_strHAVADeviceType = m_strCustomIRTypeLearned;
                        return true;
                    }
                    // If the type is not recognised, m_strHAVADeviceType and the stored type and
                    // id keep their earlier values, and the code has no prefix.
                    if (GetIRdeviceTypeString((int)dev_type_id,
                                                ref sDeviceType, ref sDLLPrefix))
                    {
                        m_strHAVADeviceType = sDeviceType;
                        // The prefix goes in front of the padded id and any continuous-mode
                        // suffix.
                        m_stHAVADeviceCode = sDLLPrefix + m_stHAVADeviceCode;
                        m_iSelectedDeviceType = (uint)dev_type_id;
                        m_iSelectedDeviceId = (uint)dev_id;
                    }

				    // get device brand
                    m_strHAVADeviceBrand = "";
                    // Every element of the brand array is converted and appended, over the whole
                    // array length, so the string length equals the array length.
                    for (int i = 0; i < DeviceInfo.brand.Length; i++)
                    {
                        m_strHAVADeviceBrand += System.Convert.ToChar(DeviceInfo.brand[i]);
                    }
				            
				    // get device model
                    m_strSelectedDeviceModel = "";
                    for (int i = 0; i < DeviceInfo.model.Length; i++)
                    {
                        m_strSelectedDeviceModel += System.Convert.ToChar(DeviceInfo.model[i]);
                    }
				    return true;
			    }
		    }
		    catch (Exception exc)
            {
                LogTrace(exc.Message);
                LogError(exc);
            }
			// Reached when GetDeviceInfo2 returns false or an exception is caught.
			return false;
		}

        /// <summary>
        /// IsConnectedToRouter
        /// </summary>
		private bool IsConnectedToRouter()
		{
			// Shows the router-connection question page. Its answer is handled by
			// CheckConnectedToRouterInputs.
			try
			{
				InitializeControls();
				
				// reset controls
				labelTitle.Text = ResourceReader.GetString("str_297");
				labelMessage.Text = ResourceReader.GetString("str_298");
				buttonNext.Visible = true; 
				buttonExit.Visible = true; 
				buttonBack.Visible = true; 
				buttonSkip.Visible = true; 
				buttonRetry.Visible = true;
				buttonExit.Enabled = true; 
				buttonNext.Enabled = true; 
				buttonBack.Enabled = true; 
				// Unlike the other pages, Skip is made visible here but is not explicitly enabled.
				panelRouterConnected.Visible = true;
                SetDialogID(91);
                m_Setuplocation = SetupLocation.enmIsConnectedToRouter;
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
            return true;
		}

        /// <summary>
        /// CheckConnectedToRouterInputs
        /// </summary>
		private bool CheckConnectedToRouterInputs()
		{
			try
			{
				// Goes on to the wireless settings entry whatever the answer on the router page
				// was.
				Newtwork_EnterWiiSettings();
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

        /// <summary>
        /// Network_CheckUseAsAPInputs
        /// </summary>
		private bool Network_CheckUseAsAPInputs()
		{
			try
			{
				// An existing wireless network leads to the WiFi settings page, and access-point
				// mode leads to the router question. If neither option is chosen, an input error
				// is shown and the page stays.
				if(this.radioConnectHAVAExistingWirelessNetwork.Checked == true)
				{
					Network_EnterWiFiSettings();
				}
				else if(this.radioMakeHavaAccessPoint.Checked == true)
				{
					IsConnectedToRouter();
				}
				else
				{
                    ShowMessage(ResourceReader.GetString("str_306"),
								ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
				}
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

        /// <summary>
        /// Network_CheckInputsWirelessNetworkExits
        /// </summary>
		private bool Network_CheckInputsWirelessNetworkExits()
		{
			try
			{
				// "Yes" leads to the access-point choice page, "No" to the wireless settings
				// entry, and no choice to an input error message.
				if (this.radioButtonWirelessNetworkExitsYes.Checked == true)
				{
					Network_UseAsAP();
				}
				else if (this.radioButtonWirelessNetworkExitsNo.Checked == true)
				{
					Newtwork_EnterWiiSettings();
				}
				else
				{
					ShowMessage(ResourceReader.GetString("str_306"),
						ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
				}
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

        /// <summary>
        /// Network_IsWirelessConnection
        /// </summary>
		private bool Network_IsWirelessConnection()
		{
            // Defaults to true, so a failed InitHAVASrv or an exception reports a wireless
            // connection.
            bool bResult = true;
			try
			{
				if (InitHAVASrv(false,"",""))
				{
                    HAVASrvConfigLib.tag_hvc_nic_status_s stHVCNICStatus = new HAVASrvConfigLib.tag_hvc_nic_status_s();
                    string str = "";
					m_HAVASrvConfig.GetNICStatus(HAVASrvConfigLib.enmNIC_IDX.enmNIC_DMNMFI, ref stHVCNICStatus, ref str);
                    string pstrHAVAIP = "";
					m_HAVASrvConfig.GetHAVAIPFrmIHava(ref pstrHAVAIP);
					// Returns false only when the address reported for this NIC exactly matches
					// the unit's IP address.
					if (str.Equals(pstrHAVAIP))
					{
						bResult = false;
					}
					// Uninit runs only after a successful init. An exception from the calls above
					// skips it.
					UninitHAVASrv();
				}
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return bResult;
		}

        /// <summary>
        /// Network_IsHavaConfigured
        /// </summary>
		private bool Network_IsHavaConfigured()
		{
            // Stays 0 unless the status read succeeds and configured is nonzero.
            int bResult = 0;
			try
			{
                if (InitHAVASrv())
                {
                    HAVASrvConfigLib.hvc_status stHAVAStatus = new HAVASrvConfigLib.hvc_status();
                    if (m_HAVASrvConfig.GetHavaStatus(ref stHAVAStatus))
                    {
                        if (stHAVAStatus.configured != 0)
                        {
                            bResult = 1;
                        }
                    }
                    // The service is released before navigating, since VideoTab and
                    // Network_EnterWiFiSettings are called afterwards.
                    UninitHAVASrv();
                }

                if (bResult == 1)
                {
                    // In access-point mode, the TCP link is dropped before going on to the video
                    // tab.
                    if (m_ConfigureHAVADevice.AccessPointMode)
                    {
                        // Disconnect connection in HAVA OS
                        TCPDisconnect();
                    }
                    // Can connect - continue
                    VideoTab();
                }
                else
                {
                    // While reconnecting to a box that was configured, this branch does not
                    // navigate and leaves the current page in place (it may not have booted); a
                    // box that was not configured goes on as a new box.
                    if (!m_ConfigureHAVADevice.Reconnecting || !m_ConfigureHAVADevice.Configured)
                    {
                        // The WiFi settings page is offered only in wireless mode, not in
                        // Ethernet-only mode, and only when at least one SSID was found. Otherwise
                        // the wizard goes straight to the video tab.
                        if (!this.m_iEthernetOnlyMode && this.m_bHAVAWirelessMode && (this.m_arrstrSSIDs.Count > 0))
                        {
                            this.radioConnectHAVAExistingWirelessNetwork.Checked = true;
                            Network_EnterWiFiSettings();
                        }
                        else
                        {
                            VideoTab();
                        }
                    }
                    // Reconnecting is cleared only when the unit is not configured; when it is
                    // configured, the flag is left unchanged.
                    m_ConfigureHAVADevice.Reconnecting = false;
                }
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
            return true;
		}

        /// <summary>
        /// CheckLoginInformation
        /// </summary>
		private bool CheckLoginInformation()
		{
			// Does nothing more if CheckNetworkLoginInputs rejects the entered inputs.
			try
			{
				// Check inputs in the error correction handler
				if(CheckNetworkLoginInputs())
				{
                    // Has been reset and is configured -
                    // Provide option to go direct to Advanced tab (without messing up the Advanced
                    // tab reload logic)
                    if (CheckHAVAAvailable(false, false))
                    {
                        // Advanced is enabled only when the unit is reachable and reports itself
                        // configured. It is never disabled here.
                        bool bConfigured = false;

                        if (IsHAVAConfigured(ref bConfigured))
                        {
                            if (bConfigured == true)
                            {
                                // Enable option to go direct to Advanced
                                this.buttonAdvanced.Enabled = true;
                            }
                        }
                    }
                    
                    // A reconnect goes through the configured-status check, which chooses between
                    // the video tab and WiFi settings. A normal login goes to ConnectedToHava.
                    if (m_ConfigureHAVADevice.Reconnecting)
                    {
                        // Sets in HAVA if configured - continue (HAVA may be still configured but not have booted)
                        Network_IsHavaConfigured();
                    }
                    else
                    {
                        ConnectedToHava();
                    }
				}
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

        /// <summary>
        /// NetworkTab
        /// </summary>
		private bool NetworkTab()
		{
			// Playback is stopped and media state released before the login page is shown.
			try
            {
                // Stop video/audio playback and uninit media player in preparation for reset
                UninitializeTabSettings(true);

				Network_Login();
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
            return true;
		}

        /// <summary>
        /// ConfigureNetwork
        /// </summary>
		private bool ConfigureNetwork()
		{
			try
			{
                // Reset first, so a failed IsHAVAConfigured leaves Configured false instead of
                // keeping an old value.
                m_ConfigureHAVADevice.Configured = false;

                // Test whether configured
                bool bConfigured = false;
                if(IsHAVAConfigured(ref bConfigured))
                {
                    m_ConfigureHAVADevice.Configured = bConfigured;
                }
				// An unconfigured unit in access-point mode skips the login page and goes straight
				// to the login check. Every other case shows the login page.
				if (this.m_ConfigureHAVADevice.AccessPointMode && !m_ConfigureHAVADevice.Configured)
				{
					CheckLoginInformation();
				}
				else
				{
					Network_Login();
				}
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
            return true;
		}

        /// <summary>
        /// Network_Login
        /// </summary>
		private bool Network_Login()
		{
            // Shows the network password page. Its inputs are checked by CheckLoginInformation.
            try
            {
                InitializeControls();

                // reset controls				
                labelTitle.Text = ResourceReader.GetString("str_307");
                labelMessage.Text = ResourceReader.GetString("str_308");
                buttonNext.Visible = true;
                buttonExit.Visible = true;
                buttonBack.Visible = true;
                buttonSkip.Visible = true;
                buttonRetry.Visible = true;
                buttonExit.Enabled = true;
                buttonNext.Enabled = true;
                buttonBack.Enabled = true;
                panelNetworkLogin.Visible = true;
                this.textBoxVideoPassword.Focus();
                // The password box is emptied each time the page is shown, so a password is not
                // left over from an earlier visit.
                this.textBoxVideoPassword.Text = "";
                SetDialogID(WM_WINDOWPOSCHANGING);             
                m_Setuplocation = SetupLocation.enmNetworkLogin;

                DisplayTipMessage(m_strPassWordTip);

                // Set context help
                helpProvider1.SetHelpKeyword(this, "Password.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch (Exception exc)
            {
                LogTrace(exc.Message);
                LogError(exc);
            }
            return true;
		}

        /// <summary>
        /// HAVAReset
        /// </summary>
		private bool HAVAReset()
		{
			// Before the reset page is drawn, the PC's wireless connection is woken and its fixed
			// client IP address is restored.
			try
			{
                // Wake PC connection
                WZCCommand(true);

                // Put PC back to fixed TCP/IP
                SetFixedHavaClientIPAddress();

				InitializeControls();				
				// reset controls
				labelTitle.Text = ResourceReader.GetString("str_309");
				labelMessage.Text = ResourceReader.GetString("str_310");
                DisplayTipMessage(m_strResetTip);
                labelMessage3.Text = ResourceReader.GetString("str_311");
                labelMessage3.Visible = true;
                labelMessageLast.Text = ResourceReader.GetString("str_316");
                labelMessageLast.Visible = true;
                // Shows the retry word in bold inside the last message line.
                makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_retry"));
                buttonNext.Visible = true;
				buttonExit.Visible = true; 
				buttonSkip.Visible = true; 
				buttonRetry.Visible = true;
                buttonBack.Visible = true;
                buttonExit.Enabled = true; 
				buttonRetry.Enabled = true;
                buttonBack.Enabled = true; 
                // Retry gets the focus. Next is made visible here but is not explicitly enabled.
                buttonRetry.Focus();
                SetDialogID(15);
                m_Setuplocation = SetupLocation.enmHAVAReset;

                // Set context help
                helpProvider1.SetHelpKeyword(this, "troubleshoot.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			}
			catch(Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

        /// <summary>
        /// ResetHAVAInputs
        /// </summary>
		private bool ResetHAVAInputs()
		{
			try
			{
				// Retry checks again whether the unit's SSID is visible, and Ethernet switches to
				// the wired setup. With neither chosen, nothing happens and no message is shown.
				if(this.radioResetUnitRetry.Checked==true)
				{
					IsHAVASSIDAvailable();
				}
				else if(this.radioResetEthernet.Checked==true)
				{
					WiredSetup();
				}
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

        /// <summary>
        /// CheckHowHAVAConnectedInputs
        /// </summary>
		private bool CheckHowHAVAConnectedInputs()
		{
			try
			{
                // Cleared on every answer, including when neither option is chosen.
                m_bWiFiFromFirstTimeHAVA = false;
				
				if (this.radioConnectedWirelessly.Checked==true)
				{
					WIFiDetect();
				}
				else if( this.radioConnectedEthernetCable.Checked==true)
				{
					// The tab context is set to detect before WiredSetup runs, so the wired setup
					// is entered from the detect context. The wireless path leaves the context
					// unchanged.
					m_TabContext = SetupTabContext.enmDetect;
					WiredSetup();
				}
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
        }
    }
}
