/*
 * Builds the individual pages of the setup wizard on one shared form, plus the connection check
 * and tuner-channel helpers those pages use. Each page method resets the controls, sets its own
 * texts and buttons, then records a dialog ID, the current SetupLocation and a help topic, so
 * other code can tell which page is showing. Every page method logs any exception and still
 * returns true. CheckVideoDisplayVideoInputs turns the chosen input into m_CurrentInput and picks
 * the next page. VideoConnections either shows the live preview, whose repaints go to m_Recorder,
 * or locks every control while a recording runs. The fixed-channel pair reads and writes the tuner
 * mapping through m_HAVASrvConfig.
 */
namespace HAVAFullSetup
{
    using System;
    using System.Management;
    using System.Security;
    using System.ServiceProcess;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using HAVAFullSetup.MelnoroMessage;

    public partial class Form1 : Form, IMessageFilter
    {
        /// <summary>
        /// Returns true when there is nothing to wait for or a usable gateway was found, and false
        /// when a gateway was found but never matched, or when anything throws. With bVerifyIP
        /// false, any non-empty gateway is enough.
        /// </summary>
        private bool ValidateConnection(bool bVerifyIP)
        {
            try
            {
                String strWiFiCardDevPath = "";
                // The device path is filled through the ref argument. An empty or null path means
                // no wireless card was found, so the wireless gateway check is skipped and the
                // connection counts as valid.
                this.IsWiFiCardAvailable(ref strWiFiCardDevPath, false);
                if ((strWiFiCardDevPath == null) || (String.Compare(strWiFiCardDevPath, String.Empty) == 0))
                {
                    return true;
                }
                this.LogTrace("Obtaining IP address, please wait...");
                // Records the stage before polling, so anything that reads
                // m_HAVAConfigurationStages during the wait sees that an address is being
                // obtained.
                this.m_HAVAConfigurationStages = HAVAConfigurationStages.enmObtainingIPAddress;
                String strIPPart = "";
                int iIndex = this.m_HAVAIPAddresss.LastIndexOf(".");
                strIPPart = this.m_HAVAIPAddresss.Substring(0, iIndex);
                // Tries up to m_iTryGatewayInfo times and waits m_iTimeout / 2 between attempts.
                // With a count of 0 the loop is skipped and only the check after it decides.
                for (int i = 0; i < this.m_iTryGatewayInfo; i++)
                {
                    // This call is expected to refresh m_strHAVAGateway, which the test below
                    // reads on every pass.
                    this.GetWirelessServerGatewayInformation();
                    if ((this.m_strHAVAGateway != null) && (this.m_strHAVAGateway.Length != 0))
                    {
                        this.LogTrace("DHCP Gateway Address");
                        this.LogTrace(m_strHAVAGateway);
                        if (bVerifyIP == true)
                        {
                            if (this.m_strHAVAGateway.IndexOf(strIPPart) != -1)
                            {
                                this.LogTrace("IP address obtained.");
                                return true;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                    System.Threading.Thread.Sleep(this.m_iTimeout / 2);
                }
                // Reaching here means every attempt ended without success. If the gateway is still
                // empty, none was ever reported, and that is treated as success. A gateway that
                // was found but never matched the prefix falls through to false.
                if ((this.m_strHAVAGateway == null) || (this.m_strHAVAGateway.Length == 0))
                {
                    return true;
                }
            }
            catch (Exception exceptionV)
            {
                this.LogTrace(exceptionV.Message);
                this.LogError(exceptionV);
            }
            return false;
        }

        // we need to handle the system preview repaint
        private void pictureBoxPreview_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // GetHdc locks the Graphics object until ReleaseHdc is called, so the handle is
                // only used for the recorder call in between.
                object hdc = e.Graphics.GetHdc();
                // The recorder receives the preview window handle and the device context, so it
                // can redraw the video over the area being painted.
                m_Recorder.NotifyVideoRepaint((int)pictureBoxPreview.Handle, hdc);
                e.Graphics.ReleaseHdc((IntPtr)hdc);
            }
            catch (Exception ex)
            {
                this.LogErrorTrace(ex.Message);
            }
        }
        #region Remote Viewing Skipped
        /// <summary>
        /// If the device needs UPnP and UPnP is not working, this shows the UPnP problem page
        /// instead. Otherwise it shows the closing page with Back and Finish, and the option to
        /// start the player. Always returns true.
        /// </summary>
        private bool RemoteViewingSkipped()
        {
            try
            {
                if (this.m_HAVASrvConfig != null)
                {
                    // Restarts the service connection so the general details and UPnP status read
                    // next are current rather than left over from earlier pages.
                    this.UninitHAVASrv();
                    if (this.InitHAVASrv())
                    {
                        this.GetGeneralTabDetails();
                        // Parses the hardware version as a base-10 integer and keeps the part
                        // above one million. For example, "2000001" gives 2, which leads on to the
                        // UPnP test, while "1999999" gives 1, which skips it. A non-numeric string
                        // throws, and the catch then skips setting up the page.
                        int iVersion = Convert.ToInt32(this.m_strHAVAHardwareVersion, 10);
                        iVersion = iVersion / 1000000;
                        if ((iVersion > 1) && (this.m_enumUPnPStatus != enumUPnPStatus.enumUPnPStatus_OK))
                        {
                            this.m_Setuplocation = SetupLocation.enmUPnPProblem;
                            this.UPnPProblem();
                            return true;
                        }
                    }
                }
                this.labelMessageLast.Visible = false;
                this.linkLabelAdditionalHelp.Visible = false;
                this.InitializeControls();

                this.labelTitle.Text = ResourceReader.GetString("str_230");
                this.labelMessage.Text = ResourceReader.GetString("str_231");
                this.buttonBack.Visible = true;
                this.buttonBack.Enabled = true;

                this.buttonExit.Visible = false;

                this.buttonFinish.Visible = true;
                this.buttonFinish.Enabled = true;

                this.labelRemoteHAVAID.Visible = false;

                this.panelHAVAPLayer.Visible = true;
                this.buttonFinish.Focus();
                // The player checkbox is offered and pre-checked only when a client path is known.
                // An empty path disables and clears it.
                if (this.m_strClientPath.Length != 0)
                {
                    this.checkBoxHAVAPlayer.Enabled = true;
                    this.checkBoxHAVAPlayer.Checked = true;
                }
                else
                {
                    this.checkBoxHAVAPlayer.Enabled = false;
                    this.checkBoxHAVAPlayer.Checked = false;
                }
                this.SetDialogID(53);
                this.m_Setuplocation = SetupLocation.enmRemoteViewingSkipped;
                this.helpProvider1.SetHelpKeyword(this, "success.htm");
                this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch (Exception exceptionV)
            {
                this.LogTrace(exceptionV.Message);
                this.LogError(exceptionV);
            }
            return true;
        }
        #endregion

        #region Remote Viewing Registration Failed or Unable to auto-register this unit

        //Registeration failed or Unable to auto-register this unit
        //Remote user's will not be able to view your HAVA Player PC.
        //To retry registration click the 'Retry' button on the main screen, or
        //to skip this step and not configure this unit for remote viewing click the 'Skip' button.
        private bool RegisterationFailed()
        {
            try
            {
                //Unable to auto-register this unit.
                this.InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_232");
                this.labelMessage.Text = ResourceReader.GetString("str_233");
                this.labelMessage2.Text = ResourceReader.GetString("str_234");
                this.labelMessage2.Visible = true;

                this.labelMessage7.Text = ResourceReader.GetString("str_239");
                this.labelMessage7.Visible = true;
                // Bolds the retry word inside labelMessage7 using labelBold. The label text must
                // be set first, because the bolding works on that text.
                makeSubstringBold(labelMessage7, labelBold, ResourceReader.GetString("str_retry"));

                this.DisplayTipMessage(ResourceReader.GetString("str_241"));

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonBack.Visible = true;

                this.buttonExit.Enabled = true;
                this.buttonRetry.Enabled = true;
                this.buttonBack.Enabled = true;
                this.buttonSkip.Enabled = true;

                // Retry gets the focus, so pressing Enter on this page retries the registration.
                this.buttonRetry.Focus();

                this.SetDialogID(44);
                this.m_Setuplocation = SetupLocation.enmRegisterationFailed;

                this.helpProvider1.SetHelpKeyword(this, "noremote.htm");
                this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch (Exception exceptionV)
            {
                this.LogTrace(exceptionV.Message);
                this.LogError(exceptionV);
            }
            return true;
        }

        #endregion
        #region Administrative Password with IT Department Information

        //Administrative Password with IT Department Information
        //This wizard requires administrative privileges for the following functions:
        //Set up remote viewing, Select Video Input, Set Up and Test your Infrared Remote Control.
        private bool Admin_ChangePassword()
        {
            try
            {
                this.Refresh();
                Boolean bValue = false;
                // The checkbox's enabled state comes from the flag returned through bValue, and
                // only when the query succeeds. On failure the checkbox keeps whatever enabled
                // state it already had.
                if (this.IsPasswordConfigured(0, ref bValue))
                {
                    this.checkBoxAdminLuChanged.Enabled = bValue;
                }
                // Called after the password query and before the page settings, so the visibility
                // and enabled values set below are applied on top of whatever it resets.
                this.InitializeControls();

                this.labelTitle.Text = ResourceReader.GetString("str_248");
                this.labelMessage.Text = ResourceReader.GetString("str_249");

                this.DisplayTipMessage(m_strPasswordTip);

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                // Skip and Retry are made visible here, but they are not enabled. Their enabled
                // state is left as InitializeControls set it.
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;

                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonBack.Enabled = true;

                this.panelAdminChangePassword.Visible = true;
                this.buttonNext.Focus();

                // An enabled checkbox is always shown checked when the page opens. A disabled one
                // keeps its previous check state.
                if (this.checkBoxAdminLuChanged.Enabled == true)
                {
                    this.checkBoxAdminLuChanged.Checked = true;
                }
                // Focus goes to Next first and then, if it is enabled, to the password box. An
                // editable password box therefore takes the focus.
                if (this.textBoxAdminAdministrativePassword.Enabled == true)
                {
                    this.textBoxAdminAdministrativePassword.Focus();
                }

                this.SetDialogID(51);
                this.m_Setuplocation = SetupLocation.enmAdminChangePassword;

                this.helpProvider1.SetHelpKeyword(this, "newpassword.htm");
                this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch (Exception exceptionV)
            {
                this.LogTrace(exceptionV.Message);
                this.LogError(exceptionV);
            }
            return true;
        }

        #endregion
        #region No Internet connection - Remote Viewing

        //No Internet connection - Remote Viewing
        //This HAVA Player PC is not connected to the Internet. Click [Retry] after connecting 
        //the HAVA Player PC to the Internet; click [Skip] to complete local installation only.
        private bool NoInternetConnection()
        {
            try
            {
                this.InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_250");
                this.labelMessage.Text = ResourceReader.GetString("str_251");
                this.labelMessage7.Text = ResourceReader.GetString("str_256");
                this.labelMessage7.Visible = true;
                // Each bolded word uses its own overlay label (labelBold and labelBold2), so the
                // two messages can be bolded at the same time.
                makeSubstringBold(labelMessage7, labelBold, ResourceReader.GetString("str_retry"));

                this.labelMessageLast.Text = ResourceReader.GetString("str_257");
                this.labelMessageLast.Visible = true;
                makeSubstringBold(labelMessageLast, labelBold2, ResourceReader.GetString("str_next"));

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonBack.Visible = true;

                this.buttonExit.Enabled = true;
                this.buttonBack.Enabled = true;
                this.buttonRetry.Enabled = true;
                this.buttonNext.Enabled = true;

                // Retry is the focused default, because the expected next step is to connect and
                // try again.
                this.buttonRetry.Focus();

                this.SetDialogID(43);
                this.m_Setuplocation = SetupLocation.enmNoInternetConnection;

                this.helpProvider1.SetHelpKeyword(this, "nointernet-remote.htm");
                this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch (Exception exceptionV)
            {
                this.LogTrace(exceptionV.Message);
                this.LogError(exceptionV);
            }
            return true;
        }

        #endregion
        #region Remote Viewing set up

        //Remote Viewing set up
        private bool RemoteviewingSetup()
        {
            try
            {
                // Saves the page shown before this one, before m_Setuplocation is overwritten
                // below, so m_PrevSetuplocation still names the earlier page.
                this.m_PrevSetuplocation = this.m_Setuplocation;
                // Marks the remote tab as current. Code elsewhere can use m_CurrentTab to tell
                // which part of the wizard is active.
                this.m_CurrentTab = CurrentTab.enmTabRemote;
                this.InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_258");
                this.labelMessage.Text = ResourceReader.GetString("str_259");
                this.labelMessageLast.Text = ResourceReader.GetString("str_261");
                this.labelMessageLast.Visible = true;
                makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_next"));

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonRetry.Visible = true;

                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonSkip.Enabled = true;
                this.buttonBack.Enabled = true;

                this.buttonNext.Focus();

                this.SetDialogID(42);
                this.m_Setuplocation = SetupLocation.enmRemoteviewingSetup;

                this.helpProvider1.SetHelpKeyword(this, "remote.htm");
                this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch (Exception exceptionV)
            {
                this.LogTrace(exceptionV.Message);
                this.LogError(exceptionV);
            }
            return true;
        }

        #endregion
        #region Configure for  selected Video Input

        //Configure for  selected Video Input
        private bool CheckVideoDisplayVideoInputs()
        {
            try
            {
                if (this.radioButtonSVideo.Checked == true)
                {
                    this.m_CurrentInput = tv_input.tvin_svideo;
                    this.IRConfiguration();
                }
                else if (this.radioButtonComposite.Checked == true)
                {
                    this.m_CurrentInput = tv_input.tvin_composite;
                    this.IRConfiguration();
                }
                else if (this.radioButtonComponent.Checked == true)
                {
                    // The same Component button stands for RGB on SCART hardware and YUV
                    // otherwise, so m_bScartVersion decides which input value the service gets.
                    if (this.m_bScartVersion == true)
                    {
                        this.m_CurrentInput = tv_input.tvin_rgb;
                    }
                    else
                    {
                        this.m_CurrentInput = tv_input.tvin_yuv;
                    }
                    this.IRConfiguration();
                }
                else if (this.radioButtonInternalTuner.Checked == true)
                {
                    this.m_CurrentInput = tv_input.tvin_tuner;
                    // The tuner path skips IR setup here and opens the channel page, which decides
                    // between scanning and a fixed external channel.
                    this.VideoConnections();
                }
                else if(radioButtonAVComposite.Checked == true)
                {
                     this.m_CurrentInput = tv_input.tvin_composite_2;
                     this.IRConfiguration();
                }
                else
                {
                    // No input is selected, so m_CurrentInput keeps its old value and no
                    // navigation happens.
                    this.ShowMessage(ResourceReader.GetString("str_262"), ResourceReader.GetString("str_inpmis"), MelnoroMessageBox.enmButtons.enmOK);
                }
            }
            catch (Exception exceptionV)
            {
                this.LogTrace(exceptionV.Message);
                this.LogError(exceptionV);
            }
            return true;
        }
        #endregion
        #region Video Connnections

        /// <summary>
        /// Shows the channel and connection page. While a recording runs, the preview is replaced
        /// by a notice and every input, picture, audio and IR control is disabled. Otherwise the
        /// preview is shown and the controls are enabled, subject to the conditions below.
        /// </summary>
        private bool VideoConnections()
        {
            try
            {
                this.InitializeControls();

                this.labelTitle.Text = ResourceReader.GetString("str_263");
                this.labelMessage.Text = ResourceReader.GetString("str_264");
                this.panelConnections.Visible = true;

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;

                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonBack.Enabled = true;

                // The recording flag decides both whether the live preview appears and whether any
                // setting on this page can be changed.
                if (this.m_bIsRecordingInProgress == true)
                {
                    //if recording is in progress
                    //preview picture box won't be displayed
                    this.lblRecordingInProgress.BringToFront();
                    this.lblRecordingInProgress.Visible = true;
                    //Call this method to make sure that the controls got refreshed.
                    this.lblRecordingInProgress.Refresh();
                    // The preview stays hidden, so its Paint handler is not raised and no repaints
                    // go to the recorder during a recording.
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

                    //advanced learning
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
                    //if recording is not in progress
                    // Display the PictureBox so PictureBox.Paint event is raised.
                    this.pictureBoxPreview.BringToFront();
                    this.pictureBoxPreview.Visible = true;
                    //preview picture box will be displayed
                    this.lblRecordingInProgress.Visible = false;

                    this.radioButtonAVComposite.Enabled = true;
                    this.radioButtonComponent.Enabled = true;
                    this.radioButtonComposite.Enabled = true;
                    // The tuner choice is offered only when the hardware reports a tuner. Every
                    // other input is always enabled.
                    this.radioButtonInternalTuner.Enabled = this.m_bTunnerAvailable;
                    this.radioButtonSVideo.Enabled = true;
                    this.comboBoxVideoInputType.Enabled = true;
                    this.cbVideoInput.Enabled = true;

                    this.checkBoxMuteAudio.Enabled = true;
                    this.trackBarAudioBalance.Enabled = true;
                    this.trackBarVolume.Enabled = true;

                    this.trackBarAdvancedVideoBrightness.Enabled = true;
                    this.trackBarAdvancedVideoContrast.Enabled = true;
                    // Hue is locked for component input on both the advanced and the basic
                    // sliders. The advanced slider checks the input-type combo text against the
                    // Component button text, and the basic slider checks whether the Component
                    // button is checked.
                    this.trackBarAdvancedVideoHue.Enabled = !(this.comboBoxVideoInputType.Text == radioButtonComponent.Text);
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
                    // Show-all-buttons does not apply to a learned custom IR type, so it is
                    // disabled when that type is selected. The advanced checkbox below follows the
                    // same rule.
                    if (this.comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
                        this.checkBoxShowAllButtonsIRNormal.Enabled = true;
                    else
                        this.checkBoxShowAllButtonsIRNormal.Enabled = false;
                    this.comboBoxIRCommands.Enabled = true;
                    this.buttonVideoIRTest.Enabled = true;

                    this.checkBoxDeviceNotInList.Enabled = true;
                    this.comboBoxAdvancedVideoDeviceList.Enabled = true;
                    this.comboBoxAdvancedVideoBrand.Enabled = true;
                    this.radioButtonAdvSelectbyModel.Enabled = true;
                    this.radioButtonAdvSelectbyCode.Enabled = true;
                    this.comboBoxAdvancedVideoModel.Enabled = true;
                    this.comboBoxAdvancedVideoIRCode.Enabled = true;
                    if (this.comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned)
                        this.checkBoxAdvShowAllCommands.Enabled = true;
                    else
                        this.checkBoxAdvShowAllCommands.Enabled = false;
                    this.comboBoxAdvancedVideoButtons.Enabled = true;

                    // This replaces the unconditional enable a few lines above. Test works only
                    // once an IR command is selected.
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

                    // Mode 1 (continuous) lets the user set the command duration, from 50 to 750.
                    // m_iSelectedIRKeyTime must lie in that range, otherwise setting Value throws
                    // and the catch ends the setup of this page early.
                    if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                    {
                        this.trackBarCommandDuration.SetRange(50, 750);
                        this.trackBarCommandDuration.SmallChange = 1;
                        this.trackBarCommandDuration.Value = (int)m_iSelectedIRKeyTime;
                        this.labelCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();

                        this.trackBarCommandDuration.Enabled = true;
                        this.buttonCommandDurationHelp.Enabled = true;
                        this.LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                    }
                    else
                    {
                        // Any mode other than 1 is forced to 0, and the duration controls are
                        // zeroed and disabled.
                        this.m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                        this.trackBarCommandDuration.Minimum = 0;
                        this.trackBarCommandDuration.Value = 0;
                        this.labelCommandDurationValue.Text = "0";

                        this.trackBarCommandDuration.Enabled = false;
                        this.buttonCommandDurationHelp.Enabled = false;
                        this.LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                    }

                    // Next-code stepping needs at least two codes to move between. With a single
                    // code, or none, the button is disabled. The advanced button below follows the
                    // same rule.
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

                // Set whether or not a recording is running. It marks that this page is meant to
                // carry the preview, even when the notice currently hides it.
                this.m_bVideoPreviewShouldBeVisibleOnThisPage = true;
                int iChannel = 0;
                // A fixed channel other than 0 or -1 means an external device is tuned to that
                // channel, for example 3. The channel is shown and can be edited. Any other
                // result, including a failed read, selects the internal tuner with 'Scanning' and
                // locks the channel box.
                if (this.GetTunnerFixedChannel(ref iChannel))
                {
                    if ((iChannel != 0) && (iChannel != -1))
                    {
                        this.comboBoxConnectionsChannel.Text = iChannel.ToString();
                        this.radioButtonExternal.Checked = true;
                        this.comboBoxConnectionsChannel.Enabled = true;
                    }
                    else
                    {
                        this.radioButtonCNCTnInternalTuner.Checked = true;
                        this.comboBoxConnectionsChannel.SelectedIndex = 0; //Select 'Scanning'
                        this.comboBoxConnectionsChannel.Enabled = false;
                    }
                }
                else
                {
                    this.radioButtonCNCTnInternalTuner.Checked = true;
                    this.comboBoxConnectionsChannel.SelectedIndex = 0; //By default select 'Scanning'
                    this.comboBoxConnectionsChannel.Enabled = false;
                }
                this.SetDialogID(56);

                this.m_Setuplocation = SetupLocation.enmVideoConnection;

                this.helpProvider1.SetHelpKeyword(this, "configtvtuner.htm");
                this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch (Exception exceptionV)
            {
                this.LogTrace(exceptionV.Message);
                this.LogError(exceptionV);
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Reports a fixed channel only when the tuner map can be read and its status is 0. Any
        /// failed call, non-zero status or exception, including a null m_HAVASrvConfig, returns
        /// false.
        /// </summary>
        private bool GetTunnerFixedChannel(ref int iChannel)
        {
            try
            {
                int iTunerMappingStatus = -1;
                if (!this.m_HAVASrvConfig.GetTunerMap(ref iTunerMappingStatus))
                {
                    return false;
                }

                // A non-zero mapping status means no fixed channel is in use, so iChannel is not
                // read at all.
                if (0 != iTunerMappingStatus)
                    return false;

                if (!this.m_HAVASrvConfig.GetFixedChannel(ref iChannel))
                {
                    this.LogTrace("GetFixedChannel failed");
                    return false;
                }

                return true;
            }
            catch (Exception exceptionV)
            {
                this.LogTrace((string)exceptionV.Message);
                this.LogError(exceptionV);
            }
            return false;
        }

        /// <summary>
        /// Writes the counterpart of GetTunnerFixedChannel. A value of -1 asks for the -1 tuner
        /// mapping and always reports success, ignoring the result of that call. Any other channel
        /// first sets mapping 0, which the reader requires, and then stores the channel.
        /// </summary>
        private bool SetTunnerFixedChannel(int iChannel)
        {
            try
            {
                if (-1 == iChannel)
                {
                    this.m_HAVASrvConfig.IRMapTuner(-1);
                    return true;
                }

                // The mapping must succeed before the channel is stored. If it fails,
                // SetFixedChannel is never called and the method returns false.
                if (!this.m_HAVASrvConfig.IRMapTuner(0))
                {
                    return false;
                }
                if (!this.m_HAVASrvConfig.SetFixedChannel(iChannel))
                {
                    this.LogTrace("SetFixedChannel failed");
                    return false;
                }
                return true;
            }
            catch (Exception exceptionV)
            {
                this.LogTrace(exceptionV.Message);
                this.LogError(exceptionV);
            }
            return false;
        }
    }
}
