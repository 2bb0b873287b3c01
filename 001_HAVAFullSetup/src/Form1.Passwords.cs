/*
 * Drives several pages of the setup wizard: it builds the audio/video settings page, turning its
 * preview, picture, audio and IR remote controls on or off by whether a recording is in progress.
 * It also maps the checked input button to the device input code and keeps a running list of
 * inputs. The friendly-name and password steps first check the text boxes, then reach the device
 * through m_HAVASrvConfig, which each helper opens with InitHAVASrv before using it. Configuration
 * checks read the device status structure, and the remote-viewing page hands the long work to a
 * background thread and a timer. A small XML helper sets or creates an element's Value attribute.
 */
using System;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Management;
using System.ServiceProcess;
using System.Runtime.Remoting.Contexts;

using System.Text;



using System.Net.Sockets;


namespace HAVAFullSetup
{
    public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {

        #region Video and AV Settings and IR

        /// <summary>
        /// Builds the audio/video settings page from a freshly reset form, so InitializeControls
        /// must run before any control is shown or enabled. Any exception is logged and the
        /// remaining steps are skipped, including SetDialogID and the help keyword, but the method
        /// still returns true.
        /// </summary>
        private bool Video_AVSettings()
        {
            try
            {
                InitializeControls();

                // The title and message come from the resource table by key, so the page text
                // changes with the resource file, not with this code.
                labelTitle.Text = ResourceReader.GetString("str_191");
                labelMessage.Text = ResourceReader.GetString("str_192");

                panelAVSettings.Visible = true;

                buttonNext.Visible = true;
                buttonExit.Visible = true;
                buttonSkip.Visible = true;
                buttonRetry.Visible = true;
                buttonBack.Visible = true;

                //Enable all the buttons
                buttonExit.Enabled = true;
                buttonNext.Enabled = true;
                buttonBack.Enabled = true;

                // Hue has no effect on component input, so the hue slider follows the component
                // button; both branches below set it again.
                trackBarHue.Enabled = !radioButtonComponent.Checked;
                // While a recording runs, the preview is swapped for the recording label and every
                // input, picture, audio and IR control is disabled, so the capture path cannot be
                // changed mid-recording.
                if (m_bIsRecordingInProgress)
                {
                    // BringToFront and Refresh make the label cover the preview area and paint at
                    // once, before the rest of the page is updated.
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
                    // With no recording, the preview goes back on top and the controls are enabled
                    // again, but several of them keep extra conditions, which are set out below.
                    pictureBoxPreview.BringToFront();
                    pictureBoxPreview.Visible = true;
                    lblRecordingInProgress.Visible = false;
                    radioButtonAVComposite.Enabled = true;
                    radioButtonComponent.Enabled = true;
                    radioButtonComposite.Enabled = true;
                    // The internal tuner button is offered only when m_bTunnerAvailable is set, so
                    // a box without a tuner cannot select it.
                    radioButtonInternalTuner.Enabled = m_bTunnerAvailable;
                    radioButtonSVideo.Enabled = true;
                    comboBoxVideoInputType.Enabled = true;
                    cbVideoInput.Enabled = true;
                    checkBoxMuteAudio.Enabled = true;

                    trackBarAudioBalance.Enabled = true;
                    trackBarVolume.Enabled = true;

                    trackBarAdvancedVideoBrightness.Enabled = true;
                    trackBarAdvancedVideoContrast.Enabled = true;
                    // The advanced hue slider compares the input-type combo text with the
                    // component button's caption, so the two captions must match for hue to be
                    // locked out on component input.
                    trackBarAdvancedVideoHue.Enabled = ((comboBoxVideoInputType.Text != radioButtonComponent.Text));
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
                    // When the learned custom IR type is chosen, the show-all-buttons option is
                    // switched off. A learned set holds only the commands that were recorded.
                    if (comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
                    {
                        checkBoxShowAllButtonsIRNormal.Enabled = true;
                    }
                    else
                    {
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
                        checkBoxAdvShowAllCommands.Enabled = false;
                    }
                    comboBoxAdvancedVideoButtons.Enabled = true;


                    // A test button works only when a command is selected, because SelectedIndex
                    // is -1 when nothing is chosen.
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

                    // Continuous key mode gets a duration slider from 50 to 750 set to
                    // m_iSelectedIRKeyTime. If that stored time falls outside the range, setting
                    // Value throws, and the outer catch ends the page setup early.
                    if (m_iSelectedIRKeyMode == (int)IR_KEY_MODE.IR_KEY_MODE_CONTINUOUS)
                    {
                        trackBarCommandDuration.SetRange(50, 750);
                        trackBarCommandDuration.SmallChange = 1;
                        trackBarCommandDuration.Value = (int)m_iSelectedIRKeyTime;
                        labelCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();
                        trackBarCommandDuration.Enabled = true;
                        buttonCommandDurationHelp.Enabled = true;
                        LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                    }
                    else
                    {
                        // Any mode other than continuous is forced to the min-frames mode here, so
                        // leaving this page rewrites m_iSelectedIRKeyMode even if it held another
                        // value.
                        m_iSelectedIRKeyMode = (int)IR_KEY_MODE.IR_KEY_MODE_MINFRAMES;
                        trackBarCommandDuration.Minimum = 0;
                        trackBarCommandDuration.Value = 0;
                        labelCommandDurationValue.Text = "0";
                        trackBarCommandDuration.Enabled = false;
                        buttonCommandDurationHelp.Enabled = false;
                        LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                    }

                    // Next-code stepping needs at least two codes to cycle through. With a list of
                    // 1 or 0 codes the button stays disabled.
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
                // This flag is set on both branches, including while recording, and it marks this
                // page as one that wants the preview.
                m_bVideoPreviewShouldBeVisibleOnThisPage = true;

                // When audio is muted, the balance slider is moved to its minimum.
                if ( checkBoxMuteAudio.Checked == true)
                {
                    trackBarAudioBalance.Value = trackBarAudioBalance.Minimum;
                }


                buttonNext.Focus();

                // The dialog ID and m_Setuplocation record this page as the current wizard step.
                // Other parts of the form can read them to decide where Back, Next and the help
                // key lead.
                SetDialogID((int)DlgID.DID_VIDEOAVSettings);
                m_Setuplocation = SetupLocation.enmAVSettings;

                helpProvider1.SetHelpKeyword(this, "adjustav.htm");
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
        /// Turns the checked input button into the input code stored in m_iHAVASelectedInput and
        /// the caption stored in m_strHAVACurrentConnection. The caption is also added once to the
        /// comma-separated list in m_strHAVAInputsConfigured.
        /// </summary>
        private bool UpdateVideoSettingsToDataMembers()
        {
            try
            {
                // If no button is checked, strInput stays empty and m_iHAVASelectedInput keeps its
                // earlier value.
                string strInput = "";

                if (radioButtonSVideo.Checked == true)
                {
                    strInput = radioButtonSVideo.Text;
                    m_iHAVASelectedInput = (uint)HAVAInput.ENUM_INPUT.SVIDEO;
                }
                else if (radioButtonComposite.Checked == true)
                {
                    strInput = radioButtonComposite.Text;
                    m_iHAVASelectedInput = (uint)HAVAInput.ENUM_INPUT.COMPOSITE;
                }
                else if (radioButtonComponent.Checked == true)
                {
                    strInput = radioButtonComponent.Text;
                    // The same component button maps to the RGB input on the SCART model and to
                    // the YUV input otherwise, so m_bScartVersion must be set before this runs.
                    if (m_bScartVersion == true)
                    {
                        m_iHAVASelectedInput = (uint)HAVAInput.ENUM_INPUT.COMPONENT_RGB;
                    }
                    else
                    {
                        m_iHAVASelectedInput = (uint)HAVAInput.ENUM_INPUT.COMPONENT_YUV;
                    }
                }
                else if (radioButtonInternalTuner.Checked == true)
                {
                    strInput = radioButtonInternalTuner.Text;
                    m_iHAVASelectedInput = (uint)HAVAInput.ENUM_INPUT.TUNER;
                }
                else if (radioButtonAVComposite.Checked == true)
                {
                    strInput = radioButtonAVComposite.Text;
                    m_iHAVASelectedInput = (uint)HAVAInput.ENUM_INPUT.AVCOMPOSITE;
                }
                
                m_strHAVACurrentConnection = strInput;

                // The caption is added only if it is not already in the list. Starting from an
                // empty list and choosing X then Y gives "X, Y", and choosing X again leaves it as
                // is. Captions are matched whole, so "Composite" is still added after
                // "AV (Composite)", and an empty caption is never added.
                if (strInput.Length != 0 && !IsInputConfigured(strInput))
                {
                    // The separator goes in only between entries, so the first input adds no
                    // leading comma.
                    if (m_strHAVAInputsConfigured.Length != 0)
                        m_strHAVAInputsConfigured += ", ";

                    m_strHAVAInputsConfigured += strInput;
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
        /// True when the caption is one whole entry of the comma-separated list in
        /// m_strHAVAInputsConfigured; entries are trimmed, so "A , B " holds "A" and "B".
        /// </summary>
        private bool IsInputConfigured(string strInput)
        {
            return Array.IndexOf(Array.ConvertAll(m_strHAVAInputsConfigured.Split(','), s => s.Trim()), strInput) != -1;
        }


        #endregion

        #region Enter Your Friendly Name and password

        /// <summary>
        /// The friendly-name page does its work through Admin_ChangePassword. Failures are only
        /// logged and the method returns true.
        /// </summary>
        private bool Video_EnterFriendlyName()
        {
            try
            {
                Admin_ChangePassword();
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }

            return true;
        }
        /// <summary>
        /// Stores a new friendly name on the device. A blank box, or a name equal to the one
        /// already held in m_ConfigureHAVADevice, skips the device call entirely.
        /// </summary>
        private bool CheckFriendlyNameInputs()
        {
            try
            {
                if (textBoxFriendlyName.Text.Length == 0)
                {
                    return true;
                }
                else
                {
                    if (m_ConfigureHAVADevice.HAVAFriendlyName == textBoxFriendlyName.Text)
                    {
                        return true;
                    }

                    if (SetHAVAFriendlyName(textBoxFriendlyName.Text))
                    {
                        return true;
                    }
                    ShowMessage(ResourceReader.GetString("str_470"), ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                    textBoxFriendlyName.Focus();
                    return false;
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
        /// Checks the advanced password boxes in turn: the first must not be empty, the
        /// confirmation must not be empty, and both must match. Each failure shows a message, moves
        /// focus to the box at fault and returns false. Unlike CheckAdminPasswordInputs, there is
        /// no four-character minimum here.
        /// </summary>
        private bool CheckAdvancedUserNamePasswordInputs()
        {
            try
            {

                if (textBoxAdvAdminPassword.Text.Length == 0)
                {
                    ShowMessage(ResourceReader.GetString("str_194"), ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                    textBoxAdvAdminPassword.Focus();
                    return false;
                }

                if (textBoxAdvCnfrmAdminPassword.Text.Length == 0)
                {
                    ShowMessage(ResourceReader.GetString("str_195"), ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                    textBoxAdvCnfrmAdminPassword.Focus();
                    return false;
                }

                if (textBoxAdvAdminPassword.Text != textBoxAdvCnfrmAdminPassword.Text)
                {
                    ShowMessage(ResourceReader.GetString("str_196"), ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                    // On a mismatch both boxes are cleared, so the user must type the password and
                    // its confirmation again.
                    textBoxAdvAdminPassword.Text = "";
                    textBoxAdvCnfrmAdminPassword.Text = "";
                    textBoxAdvAdminPassword.Focus();
                    return false;
                }

                return SetNewPassword(textBoxAdvAdminPassword.Text, textBoxAdvAdminPassword.Text);
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }

            return true;
        }
        /// <summary>
        /// Applies the advanced settings only when the first tab is selected. It checks the
        /// password boxes, sends the new password, and shows a confirmation on success. On every
        /// other tab, or when the check fails, it returns false and changes nothing.
        /// </summary>
        private bool ApplyAdvancedSettings()
        {
            try
            {
                if (tabControlSettings.SelectedIndex == 0)
                {
                    if (CheckAdminPasswordInputs())
                    {

                        if (SetNewPassword(textBoxAdvAdminPassword.Text, textBoxAdvAdminPassword.Text))
                        {
                            DisplayInformation(ResourceReader.GetString("str_538"));
                            return true;
                        }
                        else
                        {
                            // If sending the password fails, any tip left from an earlier step is
                            // cleared instead of showing success.
                            ClearTipArea();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return false;
        }
       

        /// <summary>
        /// Opens the device service, sends the new name, closes the service and returns the
        /// device's answer. The wait cursor shows for the duration and is reset on success and in
        /// the catch.
        /// </summary>
        private bool SetHAVAFriendlyName(string strFriendlyName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (InitHAVASrv())
                {
                    bool b = m_HAVASrvConfig.SetName(strFriendlyName);
                    UninitHAVASrv();
                    this.Cursor = Cursors.Arrow;
                    return b;
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Arrow;
                LogTrace(ex.Message);
                LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Reads the device's friendly name into the ref argument, turning null into an empty
        /// string so callers can use the text directly. It returns false when the service cannot be
        /// opened.
        /// </summary>
        private bool GetHAVAFriendlyName(ref string strFriendlyName)
        {
            try
            {
                if (InitHAVASrv())
                {
                    strFriendlyName = m_HAVASrvConfig.GetName();
                    if (strFriendlyName == null)
                    {
                        strFriendlyName = "";
                    }
                    UninitHAVASrv();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Checks the advanced password boxes only and does not send anything. The password needs
        /// at least 4 characters, so "abc" is refused and "abcd" passes, and the confirmation must
        /// be non-empty and equal to it.
        /// </summary>
        private bool CheckAdminPasswordInputs()
        {
            try
            {
                if (textBoxAdvAdminPassword.Text.Length < 4)
                {
                    ShowMessage(ResourceReader.GetString("str_197"), ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                    textBoxAdvAdminPassword.Focus();
                    return false;
                }

                if (textBoxAdvCnfrmAdminPassword.Text.Length == 0)
                {
                    ShowMessage(ResourceReader.GetString("str_198"), ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                    textBoxAdvCnfrmAdminPassword.Focus();
                    return false;
                }

                if (textBoxAdvAdminPassword.Text != textBoxAdvCnfrmAdminPassword.Text)
                {
                    ShowMessage(ResourceReader.GetString("str_199"), ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                    textBoxAdvAdminPassword.Text = "";
                    textBoxAdvCnfrmAdminPassword.Text = "";
                    textBoxAdvAdminPassword.Focus();
                    return false;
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
        /// Checks the administrator password boxes on the main page and sends the password when
        /// they pass. A checked and enabled checkBoxAdminLuChanged skips the check and the send and
        /// returns true.
        /// </summary>
        private bool CheckUserNamePasswordInputs()
        {
            try
            {
                //The Login/Password must be set again only if the log-in credentials are changed.

                if ((checkBoxAdminLuChanged.Checked == true) && (checkBoxAdminLuChanged.Enabled == true))
                    return true;


                // At least four characters are required; an empty or three-character password is
                // refused with a message and focus returns to the box.
                if (textBoxAdminAdministrativePassword.Text.Length < 4)
                {
                    ShowMessage(ResourceReader.GetString("str_197"), ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                    textBoxAdminAdministrativePassword.Focus();
                    return false;
                }

               

                if (textBoxAdminConfirmAdministrativepassword.Text.Length == 0)
                {
                    ShowMessage(ResourceReader.GetString("str_197"), ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                    textBoxAdminConfirmAdministrativepassword.Focus();
                    return false;
                }

                if (textBoxAdminAdministrativePassword.Text != textBoxAdminConfirmAdministrativepassword.Text)
                {
                    ShowMessage(ResourceReader.GetString("str_199"), ResourceReader.GetString("str_inperr"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
                    textBoxAdminAdministrativePassword.Text = "";
                    textBoxAdminConfirmAdministrativepassword.Text = "";
                    textBoxAdminAdministrativePassword.Focus();

                    
                    return false;
                }

                // The Advanced button is enabled only after the password is sent, so advanced
                // settings stay closed until a password has been set on this page.
                if (SetNewPassword(textBoxAdminAdministrativePassword.Text, textBoxAdminAdministrativePassword.Text))
                {
                    buttonAdvanced.Enabled = true;
                    return true;
                }
                else
                {
                    return false;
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
        /// Changes the password by first asking the device for the user ID, then passing that ID
        /// with the admin password to ChangePassword. m_HAVAPassword is updated only when the
        /// change is accepted, so it keeps the last password the device took.
        /// </summary>
        private bool SetNewPassword(string strUserPassword, string strAdminPassowrd)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;


                bool bResult = false;
                if (InitHAVASrv())
                {
                    int id = 0;
                    if (m_HAVASrvConfig.GetUserId(ref id))
                    {
                        if (m_HAVASrvConfig.ChangePassword(id, strAdminPassowrd) == true)
                        {
                            m_HAVAPassword = strAdminPassowrd;
                            bResult = true;
                        }

                    }
                    UninitHAVASrv();
                }
                this.Cursor = Cursors.Arrow;
                return bResult;

            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Arrow;
                LogTrace(ex.Message);
                LogError(ex);
            }

            return true;
        }

        /// <summary>
        /// Returns true when the device status can be read, and sets bConfigured only when iLevel
        /// is 0 and bit 0x02 of status.configured is set. The flag is never cleared here, so the
        /// caller must set it to false first. The service is opened with no credentials.
        /// </summary>
        private bool IsPasswordConfigured(int iLevel, ref bool bConfigured)
        {
            try
            {

                if (InitHAVASrv(false, "", ""))
                {
                    HAVASrvConfigLib.hvc_status status;
                    status = new HAVASrvConfigLib.hvc_status();



                    bool bStatus = m_HAVASrvConfig.GetHavaStatus(ref status);
                    UninitHAVASrv();
                    if (bStatus)
                    {
                        if ((iLevel == 0) && ((status.configured & 0x02) == 0x02))
                        {
                            bConfigured = true;

                            return true;
                            
                        }
                        
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }

            return false;
        }

        #endregion

        #region Setup Remote Viewing


        /// <summary>
        /// Wraps IsConfigured with a service open and close, opened with no credentials.
        /// bConfigured is cleared first, so it reads false whenever the service cannot be opened or
        /// an exception occurs.
        /// </summary>
        private bool IsHAVAConfigured(ref bool bConfigured)
        {
            try
            {
                bConfigured = false;
                if (InitHAVASrv(false, "", ""))
                {
                    bool b = IsConfigured(ref bConfigured);
                    UninitHAVASrv();
                    return b;
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }

            return false;
        }

        //We need to check for both HAVA configured as well as "configured using Ethernet"
        private bool IsConfigured(ref bool bConfigured)
        {
            try
            {
                bConfigured = false;

                HAVASrvConfigLib.hvc_status status;
                status = new HAVASrvConfigLib.hvc_status();
                if (m_HAVASrvConfig.GetHavaStatus(ref status))
                {
                    // Any nonzero configured value counts as configured, except in Ethernet-only
                    // mode.
                    if ( (status.configured != 0) )
                    {
                        // In Ethernet-only mode, a device reached over a wireless link is not
                        // counted as configured. The method returns false there, which callers see
                        // as a failed check, with bConfigured left false.
                        if (m_iEthernetOnlyMode == true)
                        {
                            if(Network_IsWirelessConnection() == false)
                            {
                                bConfigured = true;
                                LogTrace("HAVA is configured");
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            bConfigured = true;
                            LogTrace("HAVA is configured");
                        }
                    }
                    else
                    {
                        LogTrace("HAVA is not configured");
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }

            return false;
        }
       


        /// <summary>
        /// Shows the remote-viewing page and starts the registration work. The page's location is
        /// saved before the controls are reset, so Back can return to the step the user came from.
        /// </summary>
        private bool ConfigRemoteViewing()
        {
            try
            {
                m_PrevSetuplocation = m_Setuplocation;
                InitializeControls();

                labelTitle.Text = ResourceReader.GetString("str_200");
                labelMessage.Text = ResourceReader.GetString("str_201");

                buttonNext.Visible = true;
                buttonExit.Visible = true;
                buttonBack.Visible = true;
                buttonSkip.Visible = true;
                buttonRetry.Visible = true;

                buttonExit.Enabled = true;
                buttonBack.Enabled = true;

                // Focus goes to Exit instead of Next, because Next is shown but not enabled here.
                buttonExit.Focus();

                SetDialogID((int)DlgID.DID_TVRemoteViewing);
                m_Setuplocation = SetupLocation.enmConfigRemoteViewing;
                
                bitmapButtonHelp.Visible = false;
                
                // RemoteViewing runs on a background thread, so the form stays responsive and the
                // thread will not keep the process alive after the window closes. Each call starts
                // a new thread and overwrites m_thdRemoteViewing.
                m_thdRemoteViewing = new Thread(new ThreadStart(RemoteViewing));
                m_thdRemoteViewing.IsBackground = true;
                m_thdRemoteViewing.Start();

                // The timer is started after the thread, and m_CurrentTab is set to finished,
                // marking this page as the last tab of the wizard.
                timerCheckVersion.Start();
                m_CurrentTab = CurrentTab.enmFinished;
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }

            return true;
        }

        /// <summary>
        /// Shows the remote-viewing page by calling ConfigRemoteViewing; exceptions are logged and
        /// the method returns true.
        /// </summary>
        private bool ConfigureRemoteViewing()
        {
            try
            {
                ConfigRemoteViewing();

            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }

            return true;
        }



        /// <summary>
        /// Connects to the device for remote viewing and stores the result in m_bConnectingToHAVA.
        /// When the connection fails, m_ThrdCurrentLocation is set to the registration-failed step;
        /// on success it keeps its value.
        /// </summary>
        private bool ConfigureHAVAForRemoteViewing()
        {
            try
            {
                m_bConnectingToHAVA = Remote_ConnectToHAVA();

            
                if (m_bConnectingToHAVA == true)
                {
                    LogTrace(" HAVA ID from the server obtained successfully");
                }
                else
                {
                    m_ThrdCurrentLocation = SetupLocation.enmRegisterationFailed;
                }

                

            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Sets the Value attribute of the node that XPath selects under XNode. If no node matches,
        /// it creates one under XNode with the Value attribute. The change is only in memory until
        /// the caller saves XDoc.
        /// </summary>
        bool SetNodeValue2(XmlDocument XDoc, XmlNode XNode, string XPath, string strValue)
        {
            try
            {

                XmlNode tempNode = null;
                tempNode = XNode.SelectSingleNode(XPath);

                if (tempNode != null)
                {
                    // An existing node without a Value attribute makes GetNamedItem return null,
                    // and the exception is caught so the method returns false.
                    tempNode.Attributes.GetNamedItem("Value").Value = strValue;
                }
                else
                {
                    XmlNode NewTempNode = null;
                    // The XPath text is used as the new element's name, so creating a node works
                    // only when XPath is a single plain element name; a path with '/' throws and
                    // returns false.
                    NewTempNode = XDoc.CreateNode(XmlNodeType.Element, XPath, "");
                    XmlAttribute XAttr = XDoc.CreateAttribute("Value");
                    XAttr.Value = strValue;
                    NewTempNode.Attributes.Append(XAttr);
                    XNode.AppendChild(NewTempNode);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }

            return false;
        }
    }
}
