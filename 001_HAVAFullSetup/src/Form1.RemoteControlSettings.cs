/*
 * Builds two pages of the setup wizard on the shared Form1 partial class: a remote-control
 * settings page and a wireless-preparation page. Each page method first calls InitializeControls,
 * then fills in its own texts, buttons, dialog id, m_Setuplocation and help topic. The
 * remote-control page first checks whether it applies to the selected IR device type. If it does
 * not, it pushes the scanning settings with UpdateScanningSettingsToHAVA, calls MapToMCE and
 * leaves without showing the page. If it does, it loads digit count, Enter flag and speed from the
 * device info of m_iHAVASelectedInput, then enables or locks controls across all tabs depending on
 * m_bIsRecordingInProgress. Both methods log any exception and still return true.
 */
using System;
using System.Resources;
using System.Text;
using System.Management;
using System.Security.Principal;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Media;
using System.ServiceProcess;
using System.Net.Sockets;

using HAVAConfigLib;
using DrvInstallCtrl;
using HAVASrvConfigLib;
using RemViewCnfgLib;
using MnsmtdRecdr;
using HAVAFullSetup.Utils;

namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
    public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
        /// <summary>
        /// Shows the remote-control settings page, or skips it for device types that have no digit,
        /// Enter or speed settings. It reads m_iSelectedDeviceType, m_iHAVASelectedInput,
        /// m_bIsRecordingInProgress, m_iSelectedIRKeyMode and m_iSelectedIRKeyTime. It writes
        /// m_Setuplocation, m_iSelectedIRKeyMode and m_bVideoPreviewShouldBeVisibleOnThisPage, and
        /// sets the enabled state of controls on every tab.
        /// </summary>
        bool Video_RemoteControlSettings()
        {
            try
            {
                // The page is shown only for these five types. Any other type takes the skip path,
                // and the caller gets true without the panel ever becoming visible.
                if ( (m_iSelectedDeviceType != (uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_INFRARED_DETECTOR ) &&
                    (m_iSelectedDeviceType != (uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_DIRECTV_DIRECTECX ) &&
                    (m_iSelectedDeviceType != (uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_DIRECTV ) &&
                    (m_iSelectedDeviceType != (uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_ECHOSTAR_UHF ) &&
                    (m_iSelectedDeviceType != (uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_CUSTOM)  )
                {
                    UpdateScanningSettingsToHAVA(true);
                    this.MapToMCE();
                    return true;
                }
                        
                // A custom device is judged by the type recorded for its learned device at index
                // 0. So a custom device built on one of the four listed types still gets the page.
                if (m_iSelectedDeviceType == (uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_CUSTOM)  
                {
                    // If GetLearnedDevice fails, deviceType keeps -1. When compared with the uint
                    // constants, both sides are widened to long, so -1 differs from all four, and
                    // a failed lookup takes the skip path below.
                    int deviceType = -1;
                    string devName = "";
                    string learnedButtons = "";

                    if( !m_HAVASrvConfig.GetLearnedDevice( ( uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_CUSTOM, 0, 
                                                           ref devName, ref learnedButtons, ref deviceType ) )
                    {
                        // The last IR error is logged in hexadecimal, and execution continues with
                        // the unchanged defaults.
                        m_HAVASrvConfig.GetLastIRError( ref m_lastIRError );
                        LogErrorTrace("GetLearnedDevice() failed!", "Last IR Error = " + Convert.ToString(m_lastIRError, 16)); 
                    }
                    if ( ( deviceType != (uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_INFRARED_DETECTOR ) &&
                        ( deviceType != (uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_DIRECTV_DIRECTECX ) &&
                        ( deviceType != (uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_DIRECTV ) &&
                        ( deviceType != (uint) HAVASrvConfigLib.IR_DEVICES.IR_DEVICES_ECHOSTAR_UHF )  )
                    {
                        UpdateScanningSettingsToHAVA(true);
                        this.MapToMCE();
                        return true;
                    }
                }
                
                // InitializeControls runs before the page texts and buttons are set, so that the
                // settings below are not overwritten.
                this.InitializeControls();

                this.labelTitle.Text = ResourceReader.GetString("str_265");
                this.labelMessage.Text = ResourceReader.GetString("str_266");

                this.panelRemoteControlSettings.Visible = true;
                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;  
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonBack.Enabled = true;
				// dev_selected_index and dev_selected_group are only out parameters of
				// GetDeviceInfo2. Nothing here uses them afterwards.
				HAVASrvConfigLib.tag_irb_devinfo dev_info = new HAVASrvConfigLib.tag_irb_devinfo();
                uint dev_selected_index = 0;
                uint dev_selected_group = 0;
                // If GetDeviceInfo2 returns false, the Enter checkbox, digit combo and speed
                // trackbar keep whatever values they already had.
                if (m_HAVASrvConfig.GetDeviceInfo2((int)m_iHAVASelectedInput, ref dev_info, ref dev_selected_index, ref dev_selected_group, true))
                {
                    // Any non-zero enter value counts as "send Enter after the digits".
                    if (dev_info.enter == 0)
                    {
                        checkBoxEnterForScanning.Checked = false;
                    }
                    else
                    {
                        checkBoxEnterForScanning.Checked = true;
                    }
                    // The combo is zero-based while digits counts from one, so digits 3 selects
                    // index 2. A digits value beyond the item count throws, and the exception
                    // lands in the catch below, skipping the rest of the page setup.
                    comboBoxPressMultipleDigits.SelectedIndex = dev_info.digits - 1;

                    // There is a problem with the min/max speed in
                    // cases where a device is installed which predated the updated HAVA 
                    // code, and therefore floated with the min/max speed flaw. Since the
                    // semantics of irb_file (param min_time/max_time) is to actually set 
                    // the min/max time, here we initialize the trackbar range based on 
                    // those device values.
                    trackBarIRSpeed.SetRange( dev_info.min_time, dev_info.max_time );
					// The stored key time is applied only when it lies inside the range just set.
					// For example, with min_time 100, max_time 500 and key_time 600, the trackbar
					// keeps the value SetRange clamped it to.
					if (dev_info.key_time >= dev_info.min_time && dev_info.key_time <= dev_info.max_time)
					{
                    trackBarIRSpeed.Value = dev_info.key_time;
					LogTrace("IR speed Value Obtained : " + dev_info.key_time.ToString());
					}
                }

                // Next was enabled a few lines above, so it receives the initial focus.
                if (buttonNext.Enabled)
                    buttonNext.Select();

                // Registers the dialog id for this page.
                this.SetDialogID(57);

                // Resets the spinner to its minimum every time the page is shown, so no earlier
                // entry carries over.
                this.numericUpDownTestChannel.Value = numericUpDownTestChannel.Minimum;

                // Records the current page so that other handlers on the form know where the
                // wizard stands.
                m_Setuplocation = SetupLocation.enmRemoteControlSettings;

                // This lock is applied on every tab, not only the remote-control panel, so no
                // device, picture or IR setting can change while a recording runs.
                if (m_bIsRecordingInProgress)
                {
                    // disable controls on all tabs
                    this.lblRecordingInProgress.BringToFront();
                    this.lblRecordingInProgress.Visible = true;
                    this.lblRecordingInProgress.Refresh();
                    
                    // The preview is hidden so that it cannot cover the label that says a
                    // recording is in progress.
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
                    // enable controls on all tabs
                    this.pictureBoxPreview.BringToFront();
                    this.pictureBoxPreview.Visible = true;
                    this.lblRecordingInProgress.Visible = false;

                    this.radioButtonAVComposite.Enabled = true;
                    this.radioButtonComponent.Enabled = true;
                    this.radioButtonComposite.Enabled = true;
                    // The internal-tuner choice is offered only when m_bTunnerAvailable is set.
                    this.radioButtonInternalTuner.Enabled = m_bTunnerAvailable;
                    this.radioButtonSVideo.Enabled = true;
                    this.comboBoxVideoInputType.Enabled = true;
                    this.cbVideoInput.Enabled = true;
                    this.checkBoxMuteAudio.Enabled = true;
                    this.trackBarAudioBalance.Enabled = true;
                    this.trackBarVolume.Enabled = true;

                    this.trackBarAdvancedVideoBrightness.Enabled = true;
                    this.trackBarAdvancedVideoContrast.Enabled = true;
                    // Hue stays disabled when the selected input type is the component one. It is
                    // detected by comparing its text with the component radio button's caption.
                    this.trackBarAdvancedVideoHue.Enabled = (comboBoxVideoInputType.Text != radioButtonComponent.Text);
                    this.trackBarAdvancedVideoSaturation.Enabled = true;
                    this.buttonAdvancedDefault.Enabled = true;

                    this.trackBarBrightness.Enabled = true;
                    this.trackBarContrast.Enabled = true;
                    // Same rule for the basic hue trackbar, this time taken from the component
                    // radio button's checked state.
                    this.trackBarHue.Enabled = (!radioButtonComponent.Checked);
                    this.trackBarSaturation.Enabled = true;
                    this.buttonDefault.Enabled = true;

                    this.comboBoxDeviceType.Enabled = true;
                    this.comboBoxBrand.Enabled = true;
                    this.radioButtonSelectbyModel.Enabled = true;
                    this.radioButtonSelectByCode.Enabled = true;
                    this.comboBoxModel.Enabled = true;
                    this.comboBoxIRCode.Enabled = true;
                    // The show-all-buttons option is disabled when the device combo holds the
                    // learned custom IR type text.
                    if (this.comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
                    {
                        this.checkBoxShowAllButtonsIRNormal.Enabled = true;
                    }
                    else
                    {
                        this.checkBoxShowAllButtonsIRNormal.Enabled = false;
                    }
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
                    {
                        this.checkBoxAdvShowAllCommands.Enabled = true;
                    }
                    else
                    {
                        this.checkBoxAdvShowAllCommands.Enabled = false;
                    }
                    this.comboBoxAdvancedVideoButtons.Enabled = true;

                    // Overrides the unconditional enable above, because Test needs a selected IR
                    // command. With SelectedIndex -1, the button stays disabled.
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

                    // Only the continuous key mode uses a command duration, with the trackbar
                    // ranging from 50 to 750. m_iSelectedIRKeyTime must lie in that range, or the
                    // Value assignment throws into the catch below.
                    if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                    {
                        this.trackBarCommandDuration.SetRange(50, 750);
                        this.trackBarCommandDuration.SmallChange = 1;
                        this.trackBarCommandDuration.Value = m_iSelectedIRKeyTime;
                        this.labelCommandDurationValue.Text = Convert.ToString(m_iSelectedIRKeyTime);
                        this.trackBarCommandDuration.Enabled = true;
                        this.buttonCommandDurationHelp.Enabled = true;
                        LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                    }
                    else
                    {
                        // Any mode other than continuous is normalized to the minimum-frames mode
                        // here. Its duration control is zeroed and locked.
                        m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                        this.trackBarCommandDuration.Minimum = 0;
                        this.trackBarCommandDuration.Value = 0;
                        this.labelCommandDurationValue.Text = Convert.ToString(0);
                        this.trackBarCommandDuration.Enabled = false;
                        this.buttonCommandDurationHelp.Enabled = false;
                        LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                    }

                    // Stepping to the next code only makes sense when the code list holds at least
                    // two entries. A list of one or none disables the button.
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

                    // The settings of this page and of the advanced IR tab are unlocked together,
                    // matching the set locked in the recording branch.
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

                // Marks this page as one on which the video preview should be shown.
                m_bVideoPreviewShouldBeVisibleOnThisPage = true;

                // The help topic is set after the page content, so F1 on this page opens the
                // channel topic.
                helpProvider1.SetHelpKeyword(this, "channel.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch ( Exception err) 
            {
                // Both the message and the full exception are logged. Any step after the throw
                // point is skipped, but the method still reports success.
                LogTrace(err.Message);
                LogError(err);
            }


            // true is returned on every path, including the skip paths and after an exception. A
            // caller cannot tell from the result whether the page was shown.
            return true;
        }

        /// <summary>
        /// Shows the page that prepares the box for a wireless network. It sets only texts,
        /// buttons, dialog id, m_Setuplocation and help topic, and reads no device state, so it
        /// always displays.
        /// </summary>
        bool Network_ConfigureForWireless()
        {
            try
            {
                this.InitializeControls();
                // The title gets a leading space in front of the localized text.
                this.labelTitle.Text =  " " + ResourceReader.GetString("str_268");
                this.labelMessage.Text = ResourceReader.GetString("str_269");
                // The extra message labels are hidden by default and have to be made visible here
                // after their text is set.
                this.labelMessage2.Text = ResourceReader.GetString("str_271");
                this.labelMessage2.Visible = true;
                this.labelMessage7.Text = ResourceReader.GetString("str_274");
                this.labelMessage7.Visible = true;
                // Runs after labelMessage7 has its final text. It hands makeSubstringBold the
                // label, the helper label labelBold and the localized str_skip text.
                this.makeSubstringBold(this.labelMessage7, this.labelBold, ResourceReader.GetString("str_skip"));
                this.labelMessageLast.Text = ResourceReader.GetString("str_275");
                this.labelMessageLast.Visible = true;
                // Same treatment for the last message line, this time with labelBold2 and the
                // localized str_next text.
                this.makeSubstringBold(this.labelMessageLast, this.labelBold2, ResourceReader.GetString("str_next"));
                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonBack.Enabled = true;
                // Unlike the remote-control page, this page also enables Skip explicitly. Retry is
                // made visible but its enabled state is left as InitializeControls set it.
                this.buttonSkip.Enabled = true;

                this.SetDialogID(85);

                // Records the current page for handlers elsewhere on the form.
                m_Setuplocation = SetupLocation.enmConfigureForWireless;

                // F1 on this page opens the attach topic.
                helpProvider1.SetHelpKeyword(this, "attach.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            }
            catch ( Exception err) 
            {
                LogTrace(err.Message);
                LogError(err);
            }

            // Always returns true, even when an exception was caught above.
            return true;
        }
    }
}
