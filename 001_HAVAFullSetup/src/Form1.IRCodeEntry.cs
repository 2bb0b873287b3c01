/*
 * Handles the setup wizard form's control events and helper checks: Wi-Fi network and security
 * choices, channel lists per band, picture defaults and volume, infrared code entry and device
 * file download, and dragging the window by its labels and pictures. The SSID name list and its
 * parallel privacy list decide which security radio buttons can be chosen, on both the Wi-Fi
 * settings page and the advanced page. Typing a device code sets m_iSelectedDeviceType and
 * m_iSelectedDeviceId and fills a command combo. UpdateScanningSettingsToHAVA later sends those
 * same fields to the device through m_HAVASrvConfig. m_Recorder carries video and volume changes;
 * m_HAVASrvConfig carries device info, tuner mapping, reset and code download.
 */
using System;
using System.Management;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Text;
using System.ServiceProcess;

using HAVAFullSetup.MelnoroMessage;
using HAVASrvConfigLib;
using HAVAConfigLib;

using DrvInstallCtrl;

using System.Xml.Serialization;


namespace HAVAFullSetup
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
    {
        #region Windows Handling

        #region WIFI Settings Attributes
        /// <summary>
        /// Looks up an SSID's privacy value; m_arrstrSSIDs and m_arriSSIDsSecured are parallel
        /// lists read at the same index. It returns false and leaves iPrivacy unchanged when the
        /// list is empty, the name is missing, or the conversion throws. Callers that start
        /// iPrivacy at 0 therefore fall into their "no security" branch for an unknown SSID.
        /// </summary>
        private bool GetSSIDInfo(string strSSID,ref uint iPrivacy){
            try
            {
                if (m_arrstrSSIDs.Count == 0){
                    return false;
                }

                int iIndex = -1;
                iIndex = m_arrstrSSIDs.IndexOf(strSSID);

                if ( iIndex < 0 ) LogTrace("GetSSIDInfo (" +strSSID+ ") -- NOT FOUND" );

                if (iIndex < 0){
                    return false;
                }

                // The stored value is converted with Convert.ToUInt32, so an entry that is not a
                // non-negative number throws and ends in the catch below with false.
                iPrivacy = Convert.ToUInt32(m_arriSSIDsSecured[iIndex]);

                LogTrace("GetSSIDInfo (" +strSSID+ ") = " + iPrivacy );
                return true;
            }
            catch(Exception e){
                LogTrace(e.Message);
                LogError(e);
            }

            return false;
        } // GetSSIDInfo

        /// <summary>
        /// Finds the position of an exact match in m_sAdvancedDeviceLTRTypeDetails and returns it
        /// through iIndex; the first match wins. It returns false without touching iIndex when the
        /// array is empty or nothing matches.
        /// </summary>
        private bool GetIRTypeIndex(string strIRDeviceType, ref int iIndex){
            try{
                if (m_sAdvancedDeviceLTRTypeDetails.Length == 0){
                    return false;
                }

                for (int i=0 ; i < m_sAdvancedDeviceLTRTypeDetails.Length ; i++){
                    // check complete string
                    String strTmp = m_sAdvancedDeviceLTRTypeDetails[i];
                    // CompareTo returns 0 only when the two strings compare as equal, so partial
                    // or prefix matches are not accepted.
                    if (strTmp.CompareTo(strIRDeviceType) == 0){
                        iIndex = i;
                        return true;
                    }
                }
            }
            catch(Exception e){
                LogTrace(e.Message);
                LogError(e);
            }

            return false;
        } // GetIRTypeIndex

        /// <summary>
        /// Selects the combo entry at the same position as the matching type string, so the combo's
        /// items must be in the same order as m_sAdvancedDeviceLTRTypeDetails.
        /// </summary>
        private bool SelectIRDeviceType(string strITDeviceType, ref ComboBox objCombo){
            try{
                int iIndex = -1;
                if (GetIRTypeIndex(strITDeviceType,ref iIndex)){

                    // An index past the end of the combo is skipped, which leaves the current
                    // selection as it is instead of throwing.
                    if ( iIndex < objCombo.Items.Count ){
                         objCombo.SelectedIndex = iIndex;
                    }

                }
            }
            catch(Exception e){
                LogTrace(e.Message);
                LogError(e);
            }

            return false;
        } // SelectIRDeviceType

        /// <summary>
        /// Empties the list of wireless devices found; an empty list counts as already clean and
        /// returns true without calling Clear.
        /// </summary>
        private bool CleanHAVAWirelessDeviceInfo(){
            try{
                if (m_arrstrHAVAWirelessDevices.Count == 0){
                    return true;
                }

                m_arrstrHAVAWirelessDevices.Clear();

                return true;
            }
            catch(Exception e){
                LogTrace (e.Message);
                LogError (e);
            }
            return false;
        } // CleanHAVAWirelessDeviceInfo

        /// <summary>
        /// Appends one device name; duplicates are not filtered, so calling twice with the same
        /// name lists it twice.
        /// </summary>
        private bool AddHAVAWirelessDeviceInfo(String strHAVADevice){
            try{
                m_arrstrHAVAWirelessDevices.Add(strHAVADevice);
                return true;
            }
            catch(Exception e){
                LogTrace (e.Message);
                LogError (e);
            }
            return false;
        } // AddHAVAWirelessDeviceInfo

        #endregion WIFI Settings Attributes


        /// <summary>
        /// Rebuilds the channel list whenever a band is picked: the text "A" loads m_sAChanneles,
        /// and any other band text loads m_sGChanneles.
        /// </summary>
        private void comboBoxWIFISettingsBand_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(comboBoxWIFISettingsBand.SelectedIndex != -1)
            {
                // Reset channels depending on selected band
                    comboBoxWIFISettingsChannel.Items.Clear();

                    if (comboBoxWIFISettingsBand.Text == "A")
                    {
                        for (int i = 0; i < m_sAChanneles.Length; i++)
                        {
                            comboBoxWIFISettingsChannel.Items.Add(m_sAChanneles[i]);
                        }
                    }
                    else{
                        for (int i = 0; i < m_sGChanneles.Length; i++)
                        {
                            comboBoxWIFISettingsChannel.Items.Add(m_sGChanneles[i]);
                        }
                    }

                    // select first channel
                    comboBoxWIFISettingsChannel.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Works like the band handler on the Wi-Fi settings page, but for the advanced page's
        /// brand and channel combos.
        /// </summary>
        private void comboBoxAdvancedBrand_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(comboBoxAdvancedBrand.SelectedIndex != -1)
            {
                // While the channel combo is disabled its old items are kept, so a brand change
                // has no effect on it.
                if ( ! comboBoxAdvancedChannel.Enabled ){
                    return;
                }

                comboBoxAdvancedChannel.Items.Clear();

                if (comboBoxAdvancedBrand.Text == "A")
                {
                    for (int i = 0; i < m_sAChanneles.Length; i++)
                    {
                        comboBoxAdvancedChannel.Items.Add(m_sAChanneles[i]);
                    }
                }
                else{
                    for (int i = 0; i < m_sGChanneles.Length; i++)
                    {
                        comboBoxAdvancedChannel.Items.Add(m_sGChanneles[i]);
                    }
                }

                comboBoxAdvancedChannel.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only one source of device names is active at a time: new devices by SSID here, or
        /// configured devices in the handler below.
        /// </summary>
        private void radioButtonConfigureNewHAVA_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonConfigureNewHAVA.Checked){
                comboBoxHAVASSIDs.Enabled = true;
                comboBoxConfiguredDevices.Enabled = false;
            }
        }

        private void radioButtonConfiguredHAVAs_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonConfiguredHAVAs.Checked){
                comboBoxHAVASSIDs.Enabled = false;
                comboBoxConfiguredDevices.Enabled = true;
            }
        }

        private void pictureBoxlabelTitle_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MoveWindow(sender, e);
        }
        private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MoveWindow(sender, e);
        }
        private void labelMessage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MoveWindow(sender, e);
        }
        private void labelHelpText_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MoveWindow(sender, e);
        }
        private void labelTitle_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MoveWindow(sender, e);
        }

        /// <summary>
        /// Lets the user drag the window from any control that forwards its MouseMove here.
        /// Releasing capture and then posting a left-button-down on the caption area makes Windows
        /// move the form as if its title bar were dragged. Other buttons are ignored.
        /// </summary>
        private void MoveWindow(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
        }
        #endregion

        #region Advanced Tab
        /// <summary>
        /// Puts the four picture settings back to the device defaults. Each default is sent
        /// unscaled to m_Recorder, while the trackbar and its label get a value scaled by 255 over
        /// the trackbar range. The range is read from the trackbar's AccessibleDescription, which
        /// holds the minimum, and AccessibleName, which holds the maximum. When both are equal the
        /// division throws, the catch logs it, and the later settings keep their old values.
        /// </summary>
        private void buttonAdvancedDefault_Click(object sender, System.EventArgs e)
        {
            try{
                if (m_Recorder != null ){

                    // Set Hue Default
                    int iMinValue	= Convert.ToInt32(trackBarAdvancedVideoHue.AccessibleDescription);
                    int iMaxValue	= Convert.ToInt32(trackBarAdvancedVideoHue.AccessibleName);
                    // The scaled value is assigned straight to the trackbar, so a result outside
                    // its Minimum..Maximum throws here and the remaining settings are skipped.
                    int iHueValue   = 255*(m_iHAVADefaultHue - iMinValue)/(iMaxValue - iMinValue);

                    m_Recorder.VideoHue = m_iHAVADefaultHue;
                    trackBarAdvancedVideoHue.Value = iHueValue;
                    labelAdvHueValue.Text = iHueValue.ToString();

                    // Set Saturation Default
                    iMinValue	 = Convert.ToInt32(trackBarAdvancedVideoSaturation.AccessibleDescription);
                    iMaxValue	 = Convert.ToInt32(trackBarAdvancedVideoSaturation.AccessibleName);
                    int iSatValue   = 255*(m_iHAVADefaultSaturation - iMinValue)/(iMaxValue - iMinValue);

                    m_Recorder.VideoSaturation = m_iHAVADefaultSaturation;
                    trackBarAdvancedVideoSaturation.Value = iSatValue;
                    labelAdvSaturationValue.Text = iSatValue.ToString();


                    // Set Bright Default
                    iMinValue	     = Convert.ToInt32(trackBarAdvancedVideoBrightness.AccessibleDescription);
                    iMaxValue	     = Convert.ToInt32(trackBarAdvancedVideoBrightness.AccessibleName);
                    int iBrightValue = 255*(m_iHAVADefaultBrightness - iMinValue)/(iMaxValue - iMinValue);

                    m_Recorder.VideoBrightness = m_iHAVADefaultBrightness;
                    trackBarAdvancedVideoBrightness.Value = iBrightValue;
                    labelAdvBrightnessValue.Text = iBrightValue.ToString();


                    // Set Contrast Default
                    iMinValue	 = Convert.ToInt32(trackBarAdvancedVideoContrast.AccessibleDescription);
                    iMaxValue	 = Convert.ToInt32(trackBarAdvancedVideoContrast.AccessibleName);
                    int iCntValue   = 255*(m_iHAVADefaultContrast - iMinValue)/(iMaxValue - iMinValue);

                    m_Recorder.VideoContrast = m_iHAVADefaultContrast;
                    trackBarAdvancedVideoContrast.Value = iCntValue;
                    labelAdvContrastValue.Text = iCntValue.ToString();

                }
                // Focus moves to the hue trackbar even when m_Recorder is null and nothing was
                // reset.
                trackBarAdvancedVideoHue.Focus();
            }
            catch(Exception exp){
                LogTrace (exp.Message);
                LogError (exp);
            }
        }
        #endregion


        #region volume slider controls
        /// <summary>
        /// Sends each slider position to the recorder as a volume level. m_iAudioVolume is updated
        /// even when SetVolumeLevel throws, so the stored volume follows the slider rather than
        /// what the device accepted.
        /// </summary>
        private void trackBarVolume_Scroll(object sender, System.EventArgs e)
        {
            if(m_Recorder != null && m_Recorder != null)
            {
                try
                {
                    m_Recorder.SetVolumeLevel( (int) trackBarVolume.Value );
                }
                catch(Exception exp)
                {
                    LogTrace (exp.Message);
                    LogError (exp);
                }

                m_iAudioVolume = trackBarVolume.Value;

                // The mute checkbox mirrors the slider: at Minimum it is checked, at any other
                // position it is cleared.
                if( trackBarVolume.Value == trackBarVolume.Minimum )
                {
                    checkBoxMuteAudio.Checked = true;
                }
                else
                {
                    checkBoxMuteAudio.Checked = false;
                }
            }
        }
        #endregion

        #region WIFI Tab
        #region Settings
        /// <summary>
        /// A hidden SSID typed by hand has no known privacy value, so all three security choices
        /// are opened up and None is selected as the starting choice.
        /// </summary>
        private void radioButtonSSIDnotListed_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonSSIDnotListed.Checked)
            {
                comboBoxSSID23.Enabled = false;
                textBoxBroadcastSSID.Enabled = true;

                radioButtonWIFISettings23WPA.Enabled = true;
                radioButtonWEP23.Enabled = true;
                radioButtonNone23.Enabled = true;

                radioButtonNone23.Checked = true;
            }
        }

        /// <summary>
        /// For a listed network, the stored privacy value fixes which security choice is allowed. A
        /// value of 1 forces WEP and a value of 3 forces WPA, and both enable the key boxes. Any
        /// other value, including an SSID that is not found, forces None and disables the key
        /// boxes.
        /// </summary>
        private void radioButtonAvailableNetworks_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAvailableNetworks.Checked)
            {
                comboBoxSSID23.Enabled = true;
                textBoxBroadcastSSID.Enabled = false;

                if (comboBoxSSID23.SelectedIndex != -1){
                    uint iPrivacy = 0;
                    GetSSIDInfo(comboBoxSSID23.Text,ref iPrivacy);

                    if ( iPrivacy == 1){
                        radioButtonWIFISettings23WPA.Enabled = false;

                        radioButtonWEP23.Checked = true;
                        radioButtonNone23.Enabled = false;
                        radioButtonWEP23.Enabled = true;
                        textBoxKey23.Enabled = true;
                        textBoxConfirmKey23.Enabled = true;
                    }else if ( iPrivacy == 3){
                        radioButtonWIFISettings23WPA.Checked = true;
                        radioButtonWIFISettings23WPA.Enabled = true;
                        radioButtonNone23.Enabled = false;
                        radioButtonWEP23.Enabled = false;
                        textBoxKey23.Enabled = true;
                        textBoxConfirmKey23.Enabled = true;
                    }else{
                        radioButtonWIFISettings23WPA.Enabled = false;
                        radioButtonNone23.Checked = true;
                        radioButtonNone23.Enabled = true;
                        radioButtonWEP23.Enabled = false;
                        textBoxKey23.Enabled = false;
                        textBoxConfirmKey23.Enabled = false;
                    }
                }
            }
        }
        #endregion Settings

        #region DiagnosticIR Settings
        /// <summary>
        /// Reads the device info for the selected input, changes it, and writes it back in one
        /// round trip. Nothing is written if the read fails. With bUpdateDeviceonly true, the enter
        /// flag, digit count and key speed from the form are left as the device reported them.
        /// Input, key mode, brand, model, rc_tag and the selected device type and id are written in
        /// both modes.
        /// </summary>
        private bool UpdateScanningSettingsToHAVA(bool bUpdateDeviceonly){
            try {
                tag_irb_devinfo DeviceInfo = new tag_irb_devinfo();
                uint iRealInput = 0;
                uint iContext = 0;

                if (m_HAVASrvConfig.GetDeviceInfo2(Convert.ToInt32(m_iHAVASelectedInput), ref DeviceInfo, ref iRealInput, ref iContext, true)) {
                    if (!bUpdateDeviceonly) {
                        if (checkBoxEnterForScanning.Checked) {
                            DeviceInfo.enter = 1;
                        } else {
                            DeviceInfo.enter = 0;
                        }

                        if (comboBoxPressMultipleDigits.SelectedIndex != -1) {
                            // The digits combo is zero-based, so its first entry stores 1 digit,
                            // its second 2, and so on. With nothing selected, the device's own
                            // value is kept.
                            DeviceInfo.digits = comboBoxPressMultipleDigits.SelectedIndex + 1;
                        }

                        DeviceInfo.key_time = trackBarIRSpeed.Value;
                        LogTrace("IR speed Value Set to HAVA :" + DeviceInfo.key_time);
                    }

                    DeviceInfo.input = Convert.ToInt32(m_iHAVASelectedInput);


                    DeviceInfo.send_key_mode = m_iSelectedIRKeyMode;
                    if (!SetIRSettings(ref DeviceInfo, m_strHAVADeviceBrand, m_strSelectedDeviceModel)) {
                        return false;
                    }

                    if (m_bSelectByModel) {
                        // Selecting by model clears only the lowest bit of rc_tag (65534 has every
                        // low bit set except bit 0). Otherwise OR with 65535 sets all sixteen low
                        // bits.
                        DeviceInfo.rc_tag &= 65534;
                    } else {
                        DeviceInfo.rc_tag |= 65535;
                    }

                    

                    // The write uses m_iSelectedDeviceType and m_iSelectedDeviceId, which are set
                    // when a device code is accepted, so that code entry has to come before this
                    // call.
                    return m_HAVASrvConfig.SetDeviceInfo2(ref DeviceInfo, m_iSelectedDeviceType, m_iSelectedDeviceId, true);
                }
            } catch (Exception exp) {
                LogTrace(exp.Message);
                LogError(exp);
            }

            return false;
        }  // UpdateScanningSettingsToHAVA

        /// <summary>
        /// Copies the brand (the strBand parameter) and the model into the device info's fixed
        /// signed-byte buffers. Each buffer is zero-filled first, so a shorter new string leaves no
        /// characters of an earlier, longer one behind.
        /// </summary>
        private bool SetIRSettings(ref tag_irb_devinfo DeviceInfo, String strBand, String strModel){
            try{
                int iLen = DeviceInfo.model.Length;
                int i = 0;
                for (i = 0; i < iLen; i++){
                    DeviceInfo.model[i] = Convert.ToSByte('\0');
                }
                if (strModel.Length != 0){
                    char[] chars = strModel.ToCharArray();
                    for (i=0; i < chars.Length; i++){
                        // Each character becomes one byte through Convert.ToSByte. A character
                        // above 127 throws, and so does a string longer than the buffer; the
                        // exception is logged and the copy stops at that character.
                        DeviceInfo.model[i] = Convert.ToSByte(chars[i]);
                    }
                }

                iLen = DeviceInfo.brand.Length;

                for (i = 0; i < iLen; i++){
                    DeviceInfo.brand[i] = Convert.ToSByte('\0');
                }
                if (strBand.Length != 0){
                    char[] chars = strBand.ToCharArray();
                    for (i=0; i < chars.Length; i++){
                        DeviceInfo.brand[i] = Convert.ToSByte(chars[i]);
                    }
                }
            }
            catch(Exception exp){
                LogTrace (exp.Message);
                LogError (exp);
                return false;
            }
            return true;
        } // SetIRSettings

        private void trackBarIRSpeed_Scroll(object sender, System.EventArgs e) { }
        #endregion DiagnosticIR Settings

        #endregion IR Blaster Tab

        #region Network Action
        /// <summary>
        /// Asks the device service to start again with the password check turned on, showing
        /// strMessage. The result of InitHAVASrv is returned unchanged.
        /// </summary>
        private bool User_CheckPassword(String strMessage)
        {
            return InitHAVASrv(true, "", strMessage);
        }
        #endregion Network Action

        #region Advanced Video Tab
        #region IP Settings
        private void radioButtonIPAutomatically_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void radioButtonDNSAutomatically_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        #endregion IP Settings
        #endregion Advanced Video

        #region Channel Selection


        /// <summary>
        /// A checked box leaves the administrative password as it is, so both password boxes are
        /// locked while it is checked.
        /// </summary>
        private void checkBoxAdminLuChanged_CheckedChanged(object sender, System.EventArgs e)
        {
            if(checkBoxAdminLuChanged.Checked)
            {
                textBoxAdminAdministrativePassword.Enabled = false;
                textBoxAdminConfirmAdministrativepassword.Enabled = false;
            }
            else
            {
                textBoxAdminAdministrativePassword.Enabled = true;
                textBoxAdminConfirmAdministrativepassword.Enabled = true;
            }
        }

        private void checkBoxPowerUserLuChanged_CheckedChanged(
            object sender, System.EventArgs e)
        {
        }

        private void checkBoxUserLuChanged_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        #endregion Chanel Selection

        #region IR Tab
        /// <summary>
        /// Parses a typed code made of one type letter and a number, for example a letter followed
        /// by "0123". The letter is matched against m_sFullDeviceLTRTypeDetails, and the same index
        /// in m_sFullDeviceTypeDetails gives the device type. When the number is known, the
        /// selection is stored at once. When it is not known, a matching .bin file is sent to the
        /// device after a reset, and the command list is then rebuilt.
        /// </summary>
        private void buttonIRCodeUpdate_Click(object sender, System.EventArgs e)
        {
            ClearTipArea();
            try{
                if (textBoxCustomIRCustomCode.Text.Length >0){

                    // Substring(0,1) is the type letter; text of only one character passes the
                    // letter check but leaves an empty number, which GetCode turns down.
                    String sLtr = textBoxCustomIRCustomCode.Text.Substring(0,1);
                    bool bLtrFound = false;
                    for (int i=0;i < m_sFullDeviceLTRTypeDetails.Length;i++){
                        if (m_sFullDeviceLTRTypeDetails[i].ToString() == sLtr){
                            bLtrFound = true;
                            int iDeviceType = m_sFullDeviceTypeDetails[i];
                            string strDeviceCode = textBoxCustomIRCustomCode.Text.Substring(1,textBoxCustomIRCustomCode.Text.Length-1);
                            int iDeviceCode = 0;
                            // The rest after the letter must be a number of at most four digits;
                            // otherwise an error is shown and the selection stays unchanged.
                            if (!GetCode(ref strDeviceCode, ref iDeviceCode)){

                                DisplayErrorMessage(m_strInvalideIRCode);
                                LogTrace("Wrong Code Entered : " + textBoxCustomIRCustomCode.Text);

                                return;
                            }

                            // Add Commands according to Device settings
                            uint iType = Convert.ToUInt32(iDeviceType);
                            bool bAddSpecialButtons = true;
                            // AddSupportedCommands fills the command combo and reports through
                            // bAddSpecialButtons whether the code is supported. False sends
                            // control into the file download path.
                            AddSupportedCommands(iType,Convert.ToUInt32(iDeviceCode), ref comboBoxCustomIRControlCommands, ref bAddSpecialButtons );

                            if(!bAddSpecialButtons)    //Button not found so download the code
                            {
                                string strBrand = "";
                                GetIRTypeString(ref strBrand);

                                // The file name is built from the whole typed code plus the brand,
                                // for example "<code>_<brand>.bin" in the program's startup
                                // folder, so the file must be named after the exact text the user
                                // typed.
                                String strUploadedFile = System.Windows.Forms.Application.StartupPath + "\\" + textBoxCustomIRCustomCode.Text + "_"
                                    + strBrand + ".bin";

                                if(File.Exists(strUploadedFile))
                                {
                                    int iHardStatus = 0;
                                    // The reset must succeed before any download. If it fails, a
                                    // message is shown and the method returns before anything is
                                    // sent or any selection field changes.
                                    if (! m_HAVASrvConfig.MasterReset(3)) //factory reset
                                    {
                                        ShowMessage(ResourceReader.GetString("str_546"),ResourceReader.GetString("str_547"),MelnoroMessageBox.enmButtons.enmOK);
                                        LogError("MasterReset failed");
                                        // no more code download
                                        return;
                                    }

                                    if(! m_HAVASrvConfig.IRDownLoadDevice(iType, Convert.ToUInt32(iDeviceCode), ref strUploadedFile, ref iHardStatus))
                                    {
                                        ShowMessage(ResourceReader.GetString("str_546"),ResourceReader.GetString("str_547"),MelnoroMessageBox.enmButtons.enmOK);
                                        LogError("IRDownLoadDevice failed");
                                        // no more code download
                                        return;
                                    } else
                                    {
                                        // Generic code has been selected
                                        bAddSpecialButtons = false;

                                        // Update the commands list
                                        AddSupportedCommands(iType,Convert.ToUInt32(iDeviceCode), ref comboBoxCustomIRControlCommands, ref bAddSpecialButtons );

                                        // The selection fields change only after a successful
                                        // download, so a failed download keeps the earlier device
                                        // type and id for later writes.
                                        m_strSelectedDeviceType = strDeviceCode;
                                        m_iSelectedDeviceType = iType;
                                        m_iSelectedDeviceId = Convert.ToUInt32(iDeviceCode);
                                        AddCommandList(ref comboBoxCustomIRControlCommands,checkBoxShowAllIRButtons.Checked);

                                        // The tip shown depends on whether the type combo
                                        // currently shows the learned-code type.
                                        if ( comboBoxDeviceType.Text == m_strCustomIRTypeLearned){
                                            DisplayTipMessage(ResourceReader.GetString("str_593"));
                                        }  else{
                                            DisplayTipMessage(ResourceReader.GetString("str_594"));
                                        }
                                    }

                                }else{
                                    DisplayErrorMessage(m_strDeviceNotFound);
                                    // A missing file shows an error and leaves the loop, so no
                                    // more type letters are checked.
                                    break;
                                }
                            }else{
                                // The code is already supported, so the selection is stored with
                                // no reset or download.
                                m_strSelectedDeviceType = strDeviceCode;
                                m_iSelectedDeviceType = iType;
                                m_iSelectedDeviceId = Convert.ToUInt32(iDeviceCode);
                                AddCommandList(ref comboBoxCustomIRControlCommands,checkBoxShowAllIRButtons.Checked);
                            }
                        }
                    }

                    if ( !bLtrFound ){
                        DisplayErrorMessage(m_strInvalideIRCode);
                    }

                }else{
                    ShowMessage("Please enter a device code!","Input Error",MelnoroMessageBox.enmButtons.enmOK);
                    textBoxCustomIRCustomCode.Focus();
                }
            }
            catch(Exception exp){
                LogTrace (exp.Message);
                LogError (exp);
            }
        }

        /// <summary>
        /// Turns a code string into a number. Strings longer than four characters are rejected
        /// before any conversion, and any exception, such as non-digit text, returns false. For
        /// "0123", Substring(0,4) keeps "0123" and the conversion gives 123.
        /// </summary>
        private bool GetCode(ref string strCode, ref int iCode){
            try{
                if (strCode.Length > 4){
                    return false;
                }

                string strVal = strCode.Substring(0, Math.Min(4, strCode.Length));
                int iVal = (int) Convert.ToUInt32(strVal);
                iCode = iVal;

                return true;
            }catch(Exception exp){
                LogTrace (exp.Message);
            }
            return false;
        } // GetCode

        /// <summary>
        /// Sends a device .bin file to the hardware and then refills FillCombo with that device's
        /// commands. A missing file or a failed download returns false and leaves the combo as it
        /// was.
        /// </summary>
        private bool UploadDeviceFile(uint iDeviceType, uint iDeviceSet, string strFilePath, ref ComboBox FillCombo ){
            ClearTipArea();
            try{
                if (File.Exists(strFilePath)){
                    // Download file to Server
                    int iHardStatus = 0;
                    if (!m_HAVASrvConfig.IRDownLoadDevice(iDeviceType, iDeviceSet, ref strFilePath, ref iHardStatus)){
                        LogErrorTrace("Device BIN file could not be uploaded to HAVA");
                        return false;
                    }

                    // Starting with false tells AddSupportedCommands that this is the code just
                    // downloaded, the same setting used after the download in
                    // buttonIRCodeUpdate_Click.
                    bool bAddSpecialButtons = false;
                    // Update Combo with list of supported devices.
                    AddSupportedCommands(iDeviceType,iDeviceSet, ref  FillCombo, ref bAddSpecialButtons);
                } else {
                    LogTrace("File: " + strFilePath +" NOT found.");
                    return false;
                }
            }
            catch(Exception exp){
                LogTrace (exp.Message);
                LogError (exp);
                return false;
            }
            return true;
        } // UploadDeviceFile

        #endregion IR Tab

        #region Keyboard Handler

        /// <summary>
        /// Ctrl+C copies the second column of the first selected row to the clipboard; the true
        /// argument keeps the text there after the program exits. Empty text is not copied.
        /// </summary>
        private void listViewGeneral_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
            {
                if (listViewGeneral.Visible == true)
                {
                    System.Windows.Forms.ListView.SelectedListViewItemCollection itemsCollection;
                    itemsCollection = listViewGeneral.SelectedItems;
                    if (itemsCollection.Count > 0)
                    {
                        System.Windows.Forms.ListViewItem lt = itemsCollection[0];

                        if (lt != null)
                        {
                            if (lt.SubItems.Count > 1)
                            {
                                // Subtitem number 1 is the package contents path
                                if (lt.SubItems[1] != null)
                                {
                                    string lText = lt.SubItems[1].Text;
                                    if (lText != string.Empty)
                                    {
                                        System.Windows.Forms.Clipboard.SetDataObject(lText, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Enter in the password box does one of two things. When the login step is waiting on a
        /// failed connection that needs a password, it acts like the Next button. Otherwise it
        /// checks the login details directly.
        /// </summary>
        private void textBoxVideoPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter){
                if ( ( m_Setuplocation == SetupLocation.enmNetworkLogin )
                     &&(m_ThrdCurrentLocation == SetupLocation.enmTCPConnectionFailedCheckPassword)){
                    buttonNext_Click(sender,e);
                }else{
                    CheckLoginInformation();
                }
            }
        }
        private void listViewAudioVideo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void tabPageIRChannelTunning_Click(object sender, System.EventArgs e)
        {

        }

        private void checkBoxShowAllIRButtons_CheckedChanged(object sender, System.EventArgs e)
        {
            AddCommandList(ref comboBoxCustomIRControlCommands, checkBoxShowAllIRButtons.Checked);
        }

        /// <summary>
        /// Rebuilds the command combo from the full or the basic list, depending on the checkbox.
        /// </summary>
        private void checkBoxShowAllButtonsIRNormal_CheckedChanged(object sender, System.EventArgs e)
        {
            comboBoxIRCommands.Items.Clear();

            if(checkBoxShowAllButtonsIRNormal.Checked)
            {
                for(int i = 0; i < m_strIRSupportedCommands.Count; i++)
                {
                    comboBoxIRCommands.Items.Add(m_strIRSupportedCommands[i]);
                }
            }
            else
            {
                for(int i = 0; i < m_strIRBasicCommands.Count; i++)
                {
                    comboBoxIRCommands.Items.Add(m_strIRBasicCommands[i]);
                }
            }

            if (comboBoxIRCommands.Items.Count > 0)
            {
                comboBoxIRCommands.Enabled = true;
                // The combo was just cleared and nothing is selected afterwards, so this branch
                // leaves the test button disabled.
                if (comboBoxIRCommands.SelectedIndex!= -1)
                {
                    buttonVideoIRTest.Enabled = true;
                }
                else
                {
                    buttonVideoIRTest.Enabled = false;
                }
            }
            else
            {
                comboBoxIRCommands.Enabled = false;
                buttonVideoIRTest.Enabled = false;
            }

        }

        private void tabPageAPSettings_Click(object sender, System.EventArgs e)
        {

        }
        #endregion Keyboard Handler

        /// <summary>
        /// The help topic follows the selected tab. Page 0 uses the Wi-Fi topic unless the selected
        /// tab is the IP settings page, and page 2 leaves the keyword as it was.
        /// </summary>
        private void tabControlAdvancedVideo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch( tabControlAdvancedVideo.SelectedIndex )
            {
                case 0:
                {
                    helpProvider1.SetHelpKeyword(this, "networkwifi.htm");
                    if(tabControlAdvancedVideo.SelectedTab == this.tabPageIPSettings )
                    {
                        helpProvider1.SetHelpKeyword(this, "networkip.htm");
                    }
                    helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);

                    break;
                }
                case 1:
                {
                    helpProvider1.SetHelpKeyword(this, "networkip.htm");
                    helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);

                    break;
                }
                case 2:
                {
                    break;
                }
                default:
                    break;
            }
        }

        /// <summary>
        /// The close is cancelled and handed to the Exit button handler, so closing the window and
        /// pressing Exit take the same path. Exit and Finish unhook it before Application.Exit.
        /// </summary>
        private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            buttonExit_Click(sender, e);
        }

        /// <summary>
        /// Fills a command combo from the full or the basic list, then tries to select the last
        /// command used again. If the last command is not in the new list, IndexOf gives -1 and the
        /// selection is cleared. While the next code is being tried with the same command, that
        /// miss also shows a message naming the command and device code.
        /// </summary>
        private bool AddCommandList(ref ComboBox comboBox, bool bFullCommands)
        {
            try
            {
                comboBox.Items.Clear();

                if (bFullCommands)
                {
                    for (int i = 0; i < m_strIRSupportedCommands.Count; i++)
                    {
                        comboBox.Items.Add(m_strIRSupportedCommands[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < m_strIRBasicCommands.Count; i++)
                    {
                        comboBox.Items.Add(m_strIRBasicCommands[i]);
                    }
                }

                if(m_strIRLastSelectedCommand.Length > 0 && m_iSelectedDeviceType != 20) //HID doesnt have commands
                {
                    comboBox.SelectedIndex = comboBox.Items.IndexOf(m_strIRLastSelectedCommand);

                    if (comboBox.SelectedIndex == -1 && m_bTryingNextCodeWithSameCommand)
                    {
                        string strMessage = String.Format(ResourceReader.GetString("str_695"),m_strIRLastSelectedCommand,m_stHAVADeviceCode);
                        ShowMessage(strMessage,ResourceReader.GetString("wizard_name"),MelnoroMessageBox.enmButtons.enmOK);
                    }

                }
                else if (comboBox.Items.Count > 0)
                {
                    // With no earlier command to restore, the first entry is selected so the combo
                    // is never left blank while it has items.
                    comboBox.SelectedIndex = 0;
                }

                return true;
            }
            catch (Exception exp)
            {
                LogTrace(exp.Message);
                LogError(exp);
            }
            return false;
        }


        /// <summary>
        /// Maps the video input chosen in the combo to a tuner input and sends it with IRMapTuner.
        /// Unchecking the box, or having no input chosen, sends -1 instead. The handler does
        /// nothing until m_bSetMapMceValues is true, so changes made while it is false send no
        /// mapping.
        /// </summary>
        private void checkBoxMapTuner_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!m_bSetMapMceValues)
                    return;

                if (m_Recorder != null )
                {
                    if (checkBoxMapTuner.Checked && comboBoxVideoInputType.SelectedIndex != -1)
                    {
                        // The combo item is matched by comparing its text with the radio buttons'
                        // captions, so those captions and the combo entries must use the same
                        // words.
                        if (radioButtonSVideo.Text == comboBoxVideoInputType.Text)
                        {
                            m_CurrentInput = tv_input.tvin_svideo;
                        }
                        else if (radioButtonComposite.Text == comboBoxVideoInputType.Text)
                        {
                            m_CurrentInput = tv_input.tvin_composite;
                        }
                        else if (radioButtonComponent.Text == comboBoxVideoInputType.Text)
                        {
                            // The component caption maps to the RGB input when m_bScartVersion is
                            // set, and to the YUV input otherwise.
                            if (m_bScartVersion)
                                m_CurrentInput = tv_input.tvin_rgb;
                            else
                                m_CurrentInput = tv_input.tvin_yuv;

                        }
                        else if (radioButtonInternalTuner.Text == comboBoxVideoInputType.Text)
                        {
                            m_CurrentInput = tv_input.tvin_tuner;
                        }

                        // The composite caption followed by "1" is checked after the first group
                        // and also sets the composite input. The AV composite caption changes only
                        // m_iHAVASelectedInput to 4 and leaves m_CurrentInput at its earlier
                        // value.
                        if (comboBoxVideoInputType.Text == radioButtonComposite.Text + "1")
                        {
                            m_CurrentInput = tv_input.tvin_composite;
                        }
                        else if (comboBoxVideoInputType.Text == radioButtonAVComposite.Text)
                        {
                            m_iHAVASelectedInput = 4;
                        }

                        if (!m_HAVASrvConfig.IRMapTuner((int)m_CurrentInput))
                        {
                            LogError("IRMapTuner Failed");
                        }
                    }
                    else
                    {
                        if (!m_HAVASrvConfig.IRMapTuner(-1))
                        {
                            LogError("IRMapTuner Failed");
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogTrace(exp.Message);
                LogError(exp);
            }
        }

        /// <summary>
        /// Works like the Wi-Fi settings page's available-networks handler for the advanced page,
        /// with the same privacy cases: 1 forces WEP, 3 forces WPA, and anything else forces None.
        /// The Apply button is enabled as soon as this choice is made.
        /// </summary>
        private void radiobtnAdvancedAvailableNetworks_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radiobtnAdvancedAvailableNetworks.Checked)
            {
                buttonApply.Enabled = true;
                comboBoxAdvancedVideoSSIDList.Enabled = true;
                textBoxHAVAAccessP.Enabled = false;

                if (comboBoxAdvancedVideoSSIDList.SelectedIndex != -1){
                    uint iPrivacy = 0;
                    GetSSIDInfo(comboBoxAdvancedVideoSSIDList.Text,ref iPrivacy);
                    if ( iPrivacy == 1){
                        radioButtonAdvancedWPA.Enabled = false;

                        radioButtonAdvancedVideoWEP.Checked = true;
                        radioButtonAdvancedVideoWEP.Enabled = true;
                        radioButtonAdvancedVideoNone.Enabled = false;
                    }else if ( iPrivacy == 3){
                        radioButtonAdvancedWPA.Enabled = true;
                        radioButtonAdvancedWPA.Checked = true;
                        radioButtonAdvancedVideoWEP.Enabled = false;
                        radioButtonAdvancedVideoNone.Enabled = false;
                    }else{
                        radioButtonAdvancedWPA.Enabled = false;
                        radioButtonAdvancedVideoNone.Checked = true;
                        radioButtonAdvancedVideoNone.Enabled = true;
                        radioButtonAdvancedVideoWEP.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// A hand-typed access point name clears any key typed earlier and selects None. All three
        /// security choices are enabled again, since no privacy value is known for that network.
        /// </summary>
        private void radioButtonAdvancedNotListed_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedNotListed.Checked)
            {
                comboBoxAdvancedVideoSSIDList.Enabled = false;
                textBoxHAVAAccessP.Enabled = true;

                radioButtonAdvancedVideoNone.Checked = true;
                textBoxAdvancedVideoKey.Text = "";
                textBoxAdvancedVideoConfirmKey.Text = "";

                // Re- Enable protection devices
                radioButtonAdvancedWPA.Enabled = true;
                radioButtonAdvancedVideoNone.Enabled = true;
                radioButtonAdvancedVideoWEP.Enabled = true;
                buttonApply.Enabled = true;
            }
        }
    }
}
