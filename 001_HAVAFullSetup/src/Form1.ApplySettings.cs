/*
 * Handles the advanced pages of the setup wizard: video input, tuner country and TV standard,
 * IR-blaster device choice, Wi-Fi security and IP/DNS options. Chosen values go to the device
 * through m_Recorder and m_HAVASrvConfig. The current page, held in m_Setuplocation, decides what
 * the Apply button writes and what each tick of timerCheckHAVA checks. Long jobs such as searching
 * for the box, connecting to it, checking versions and sending access-point settings run on
 * background threads. A WinForms timer polls those threads and moves the wizard on once they end.
 * Most handlers catch their own exceptions and log them through LogTrace and LogError.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Management;

using MelnoroCntrls;
using MelnoroIPAddressControlLib;

using HAVASrvConfigLib;
using HAVAConfigLib;
using MnsmtdRecdr;
using RemViewCnfgLib;
using System.ServiceProcess;
using System.Resources;
using HAVAFullSetup.MelnoroMessage;

namespace HAVAFullSetup
{
    public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
    {
        //Video Advance Setting
        private void comboBoxVideoLocation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changing the location reapplies the country, then asks the tuner which standard now
            // applies so the standard list matches the new country.
            try
            {
                if (m_Recorder != null)
                {
                    if (comboBoxVideoLocation.SelectedIndex != -1)
                    {
                        bool bCableBox = false;
                        // Despite its name, bCableBox is true when the antenna option is chosen,
                        // and SetCountry receives its negation. So with antenna checked, bCable is
                        // false and the tuner is put in TVAntenna mode.
                        if (radioButtonAntenna.Checked == true)
                            bCableBox = true;

                        // SetCountry returns true on every path, so the standard list is refilled
                        // whenever a location is selected.
                        if (SetCountry(ref comboBoxVideoLocation, comboBoxVideoLocation.Text, !bCableBox, ref comboBoxChannelList) == true)
                        {
                            // Kept for the settings file, as the advanced tuner tab keeps its own.
                            m_strHAVACountry = comboBoxVideoLocation.Text;
                            int iTunerType = 1;
                            UInt32 iVideoStandard = 0;
                            bool bMapMCE = false;

                            // If GetTunerMode fails, the failure is only logged, and the list is
                            // still filled using the starting iVideoStandard of 0.
                            if (GetTunerMode(ref bMapMCE, ref iTunerType, ref iVideoStandard) == false)
                                LogErrorTrace("comboBoxVideoLocation_SelectedIndexChanged:GetTunerMode failed");

                            FillVideoStandard((int)iVideoStandard, ref comboBoxTVStandard, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
        }

        /// <summary>
        /// Sets the recorder's country and cable/antenna mode, then loads the channel list for that
        /// country. m_strCountriesCode and m_arrCountryCodes are used as parallel collections:
        /// position i of the names matches code i of the codes.
        /// </summary>
        private bool SetCountry(ref System.Windows.Forms.ComboBox ComboBoxCountry, string strCountry, bool bCable, ref System.Windows.Forms.ComboBox ComboBoxChannel)
        {
            try
            {
                if (m_Recorder != null)
                {
                    if (ComboBoxCountry.SelectedIndex != -1)
                    {
                        int iIndex = m_strCountriesCode.IndexOf(strCountry);

                        // CountryIndex is left unchanged when the name is not found.
                        if (iIndex != -1)
                        {
                            m_Recorder.CountryIndex = iIndex;
                        }
                        if (bCable == true)
                            m_Recorder.TVMode = MMTVMODE.TVCable;
                        else
                            m_Recorder.TVMode = MMTVMODE.TVAntenna;

                        // The code at the same position as the name is passed to
                        // UploadFrequencyTable, along with the cable flag, to refill
                        // ComboBoxChannel.
                        if (m_arrCountryCodes.Count > iIndex)
                        {
                            UInt32 iCountryCode = (UInt32)m_arrCountryCodes[iIndex];
                            UploadFrequencyTable(ref ComboBoxChannel, true, (int)iCountryCode, bCable);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers still get true.
                LogTrace(ex.Message);
                LogError(ex);
            }
            return true;
        }
        
        /// <summary>
        /// Maps a country name to its numeric code by position in the parallel collections. It
        /// falls back to 1 when there is no recorder or when an exception is caught.
        /// </summary>
        private int GetCountryCode(string strCountry)
        {
            try
            {
                if (m_Recorder != null)
                {
                    int iIndex = m_strCountriesCode.IndexOf(strCountry);

                    if (m_arrCountryCodes.Count > iIndex)
                    {
                        UInt32 iCountryCode = Convert.ToUInt32(m_arrCountryCodes[iIndex]);
                        return (int)iCountryCode;
                    }
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return 1;
        }

        /// <summary>
        /// Reverse lookup: finds the position of the code in m_arrCountryCodes and returns the name
        /// at that position through strCountry. The code is cast to UInt32 first so IndexOf
        /// compares values of the same type as the stored codes.
        /// </summary>
        private bool GetCountryIndex(int iCountryCode, ref string strCountry)
        {
            try
            {
                if (m_Recorder != null)
                {
                    UInt32 iCode = (UInt32)iCountryCode;
                    int iIndex = m_arrCountryCodes.IndexOf(iCode);
                    if (m_arrCountryCodes.Count > iIndex)
                    {
                        strCountry = m_strCountriesCode[iIndex].ToString();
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
        
        /// <summary>
        /// Returns the code stored at a given position, or 1 when there is no recorder, the
        /// position is past the end, or the conversion throws.
        /// </summary>
        private int GetCountryCode(int iCountryIndex)
        {
            try
            {
                if (m_Recorder != null)
                {
                    if (m_arrCountryCodes.Count > iCountryIndex)
                    {
                        UInt32 iCountryCode = Convert.ToUInt32(m_arrCountryCodes[iCountryIndex]);
                        return (int)iCountryCode;
                    }
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return 1;
        }

        /// <summary>
        /// The key and confirm-key boxes are enabled only while WEP is chosen and disabled for no
        /// security. The handlers below do the same for the "23" set of controls.
        /// </summary>
        private void radioButtonNone_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonNone.Checked == true)
            {
                textBoxKey.Enabled = false;
                textBoxConfirmKey.Enabled = false;
            }
        }

        private void radioButtonWEP_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonWEP.Checked == true)
            {
                textBoxKey.Enabled = true;
                textBoxConfirmKey.Enabled = true;
            }
        }

        private void radioButtonNone23_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonNone23.Checked == true)
            {
                textBoxKey23.Enabled = false;
                textBoxConfirmKey23.Enabled = false;
            }
        }

        private void radioButtonWEP23_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonWEP23.Checked == true)
            {
                textBoxKey23.Enabled = true;
                textBoxConfirmKey23.Enabled = true;
            }
        }

        /// <summary>
        /// Makes the security options match the scanned network's mode: only the radio for that
        /// mode stays enabled, and it is checked. If GetSSIDInfo leaves iSecMode unchanged, the
        /// open-network branch applies.
        /// </summary>
        private void comboBoxAdvancedVideoSSIDList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UInt32 iSecMode = SECURITY_MODE_OPEN;
            GetSSIDInfo(comboBoxAdvancedVideoSSIDList.Text, ref iSecMode);

            if (iSecMode == SECURITY_MODE_WEP)
            {
                radioButtonAdvancedWPA.Enabled = false;

                radioButtonAdvancedVideoWEP.Checked = true;
                textBoxAdvancedVideoKey.Enabled = true;
                textBoxAdvancedVideoConfirmKey.Enabled = true;

                radioButtonAdvancedVideoWEP.Enabled = true;
                radioButtonAdvancedVideoNone.Enabled = false;
            }
            else if (iSecMode == SECURITY_MODE_WPAPSK)
            {
                //wpa
                radioButtonAdvancedWPA.Checked = true;

                radioButtonAdvancedWPA.Enabled = true;
                textBoxAdvancedVideoKey.Enabled = true;
                textBoxAdvancedVideoConfirmKey.Enabled = true;

                radioButtonAdvancedVideoWEP.Enabled = false;
                radioButtonAdvancedVideoNone.Enabled = false;
            }
            else
            {
                radioButtonAdvancedWPA.Enabled = false;

                radioButtonAdvancedVideoNone.Checked = true;
                textBoxAdvancedVideoKey.Enabled = false;
                textBoxAdvancedVideoConfirmKey.Enabled = false;

                radioButtonAdvancedVideoNone.Enabled = true;
                radioButtonAdvancedVideoWEP.Enabled = false;
            }

            // Picking a network counts as a change, so Apply becomes available.
            buttonApply.Enabled = true;
        }

        /// <summary>
        /// Stops the user from choosing no security for a scanned network that needs WEP or WPA.
        /// Checking the right radio instead fires that radio's own handler, which enables the key
        /// boxes, so this handler returns early.
        /// </summary>
        private void radioButtonAdvancedVideoNone_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedVideoNone.Checked == true)
            {
                if (radiobtnAdvancedAvailableNetworks.Checked == true && comboBoxAdvancedVideoSSIDList.SelectedIndex != -1)
                {
                    UInt32 iSecMode = SECURITY_MODE_OPEN;
                    GetSSIDInfo(comboBoxAdvancedVideoSSIDList.Text, ref iSecMode);

                    if (iSecMode == SECURITY_MODE_WEP)
                    {
                        radioButtonAdvancedVideoWEP.Checked = true;
                        return;
                    }
                    else if (iSecMode == SECURITY_MODE_WPAPSK)
                    {
                        radioButtonAdvancedWPA.Checked = true;
                        return;
                    }
                }

                textBoxAdvancedVideoKey.Enabled = false;
                textBoxAdvancedVideoConfirmKey.Enabled = false;
            }
        }

        /// <summary>
        /// The reverse guard: an open scanned network cannot be set to WEP, so None is checked
        /// again. Otherwise the key boxes are enabled and cleared, so an old key is not kept after
        /// the mode changes.
        /// </summary>
        private void radioButtonAdvancedVideoWEP_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedVideoWEP.Checked == true)
            {
                if (radiobtnAdvancedAvailableNetworks.Checked == true && comboBoxAdvancedVideoSSIDList.SelectedIndex != -1)
                {
                    UInt32 iSecMode = SECURITY_MODE_OPEN;
                    GetSSIDInfo(comboBoxAdvancedVideoSSIDList.Text, ref iSecMode);

                    if (iSecMode == SECURITY_MODE_OPEN)
                    {
                        radioButtonAdvancedVideoNone.Checked = true;
                        return;
                    }
                }

                textBoxAdvancedVideoKey.Enabled = true;
                textBoxAdvancedVideoConfirmKey.Enabled = true;
                textBoxAdvancedVideoKey.Text = "";
                textBoxAdvancedVideoConfirmKey.Text = "";
            }
        }

        /// <summary>
        /// With an automatic address, the address, mask and gateway fields are locked. Both DNS
        /// choices are enabled again, since manual IP mode disables the automatic DNS choice.
        /// </summary>
        private void radioButtonAdvancedVideoIPAutomatically_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedVideoIPAutomatically.Checked == true)
            {
                ipAddressControlAdvancedVideoIPAddress.Enabled = false;
                ipAddressControlAdvancedVideoSubnetMask.Enabled = false;
                ipAddressControlAdvancedVideoGateway.Enabled = false;
                radioButtonAdvancedVideoDNSAutomatically.Enabled = true;
                radioButtonAdvancedVideoDNSManual.Enabled = true;
                buttonApply.Enabled = true;
            }
        }

        /// <summary>
        /// A manual address needs DNS entered by hand, so manual DNS is checked and its fields
        /// enabled. Automatic DNS is then unchecked and disabled until automatic IP is chosen
        /// again.
        /// </summary>
        private void radioButtonAdvancedVideoIPManual_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedVideoIPManual.Checked == true)
            {
                ipAddressControlAdvancedVideoIPAddress.Enabled = true;
                ipAddressControlAdvancedVideoSubnetMask.Enabled = true;
                ipAddressControlAdvancedVideoGateway.Enabled = true;

                //Force DNS
                radioButtonAdvancedVideoDNSManual.Checked = true;
                ipAddressControlAdvancedVideoDNSServer.Enabled = true;
                ipAddressControlAdvancedVideoPrefferedDNSAddress.Enabled = true;
                radioButtonAdvancedVideoDNSAutomatically.Checked = false;
                radioButtonAdvancedVideoDNSAutomatically.Enabled = false;
            }
        }

        private void radioButtonAdvancedVideoDNSAutomatically_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedVideoDNSAutomatically.Checked == true)
            {
                ipAddressControlAdvancedVideoDNSServer.Enabled = false;
                ipAddressControlAdvancedVideoPrefferedDNSAddress.Enabled = false;
                buttonApply.Enabled = true;
            }
        }

        private void radioButtonAdvancedVideoDNSManual_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedVideoDNSManual.Checked == true)
            {
                ipAddressControlAdvancedVideoDNSServer.Enabled = true;
                ipAddressControlAdvancedVideoPrefferedDNSAddress.Enabled = true;
                buttonApply.Enabled = true;
            }
        }

        /// <summary>
        /// The firmware-update progress event from m_HAVASrvConfig is passed straight to
        /// UpdateProgressInfo.
        /// </summary>
        private void m_HAVASrvConfig_UpdateProgressFirmWare(int iXValue, int iYValue)
        {
            UpdateProgressInfo(iXValue, iYValue);
        }

        /// <summary>
        /// Scales a done/total pair to the 0–255 range and shows it on the bar of the page the user
        /// is on. For example, 50 of 100 gives 50*255/100 = 12750/100 = 127 with integer division.
        /// On any other page the update is ignored.
        /// </summary>
        private void UpdateProgressInfo(int iXValue, int iYValue)
        {
            switch (m_Setuplocation)
            {
                case SetupLocation.enmAdvancedFirmwareUpdateTab:
                    progressBarAdvancedFirmwareUpdate.Value = iXValue * 255 / iYValue;
                    break;
                case SetupLocation.enmInstallVersion:
                    progressBarFirmwareUpdate.Value = iXValue * 255 / iYValue;
                    break;
            }

        }

        /// <summary>
        /// Each device-type radio stores its type name from AccessibleName and its numeric type
        /// from AccessibleDescription. The description must hold a decimal number, or
        /// Convert.ToUInt32 throws, and these handlers do not catch that.
        /// </summary>
        private void radioButtonCableBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonCableBox.Checked == true)
            {
                m_strSelectedDeviceType = radioButtonCableBox.AccessibleName;
                m_iSelectedDeviceType = Convert.ToUInt32(radioButtonCableBox.AccessibleDescription);
            }
        }

        private void radioButtonDVDPlayer_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonDVDPlayer.Checked == true)
            {
                m_strSelectedDeviceType = radioButtonDVDPlayer.AccessibleName;
                m_iSelectedDeviceType = Convert.ToUInt32(radioButtonDVDPlayer.AccessibleDescription);
            }
        }

        private void radioButtonDVR_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonDVR.Checked == true)
            {
                m_strSelectedDeviceType = radioButtonDVR.AccessibleName;
                m_iSelectedDeviceType = Convert.ToUInt32(radioButtonDVR.AccessibleDescription);
            }
        }

        private void radioButtonVCR_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonVCR.Checked == true)
            {
                m_strSelectedDeviceType = radioButtonVCR.AccessibleName;
                m_iSelectedDeviceType = Convert.ToUInt32(radioButtonVCR.AccessibleDescription);
            }
        }

        private void radioButtonOthers_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonOthers.Checked == true)
            {
                m_strSelectedDeviceType = radioButtonOthers.AccessibleName;
                m_iSelectedDeviceType = Convert.ToUInt32(radioButtonOthers.AccessibleDescription);
            }
        }

        private void radioButtonWithoutRemote_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonWithoutRemote.Checked == true)
            {
                m_strSelectedDeviceType = radioButtonWithoutRemote.AccessibleName;
                m_iSelectedDeviceType = Convert.ToUInt32(radioButtonWithoutRemote.AccessibleDescription);
            }
        }

        private void radioButtonSatelliteReceiver_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonSatelliteReceiver.Checked == true)
            {
                m_strSelectedDeviceType = radioButtonSatelliteReceiver.AccessibleName;
                m_iSelectedDeviceType = Convert.ToUInt32(radioButtonSatelliteReceiver.AccessibleDescription);
            }
        }

        private void labelTitle_Click(object sender, System.EventArgs e)
        {

        }

        private bool AuthenticateUser()
        {
            return true;
        }

        /// <summary>
        /// The info tab is rebuilt only when it is not already the current page.
        /// </summary>
        private void buttonInfo_Click(object sender, System.EventArgs e)
        {
            if (m_Setuplocation != SetupLocation.enmAdvancedInfoTab)
                AdvancedInfoTab();
        }

        /// <summary>
        /// Polls the background thread that belongs to the current page. When that thread has
        /// finished, the timer is stopped and the wizard moves to the next page.
        /// </summary>
        private void timerCheckHAVA_Tick(object sender, System.EventArgs e)
        {
            try
            {
                switch (m_Setuplocation)
                {
                    // The search thread has ended, so the list of boxes found is ready for
                    // selection.
                    case SetupLocation.enmCheckingHAVA:
                        {
                            if (m_thdLookingForHAVA.IsAlive == false)
                            {
                                timerCheckHAVA.Stop();
                                HAVASelection();
                            }
                        }
                        break;
                    case SetupLocation.enmAdvancedFirmwareUpdateTab:
                        {
                            /*Timer required to update advance option when user clicks cancel in company selection page in wizard*/
                            if (m_thdCheckVersion == null)
                            {
                                timerCheckVersion.Stop();
                                break;
                            }

                            if (m_thdCheckVersion.IsAlive == false)
                            {
                                timerCheckHAVA.Stop();
                                NewVersionAvailableResults();
                            }
                        }
                        break;
                    case SetupLocation.enmConnectingToHAVADevice:
                        {
                            // While the connect thread is alive, each tick only refreshes the
                            // progress display. Once it ends, m_bConnectingToHAVA tells success
                            // from failure.
                            if (m_thdConnectToHAVA.IsAlive == false)
                            {
                                timerCheckHAVA.Stop();
                                if (m_bConnectingToHAVA == false)
                                {
                                    // On failure, m_ThrdCurrentLocation, set by the connect
                                    // thread, says which step failed and so which page to show.
                                    switch (m_ThrdCurrentLocation)
                                    {
                                        case SetupLocation.enmHAVASSIDAcessPointConnectionFailed:
                                            {
                                                HAVASSIDAcessPointConnectionFailed();
                                            }
                                            break;
                                        case SetupLocation.enmTCPConnectionFailed:
                                            {
                                                // A failed TCP connection during a reconnect is
                                                // treated as the access-point connection failure.
                                                if (m_ConfigureHAVADevice.Reconnecting == true)
                                                {
                                                    HAVASSIDAcessPointConnectionFailed();
                                                    break;
                                                }

                                                // Boxes found on the network and through scanned
                                                // SSIDs are counted together. With exactly one, the
                                                // user is sent to reset it; with more than one, the
                                                // user picks another; with none, this tick does
                                                // nothing more.
                                                if ((m_iFindHAVAs + m_iScanHAVASSIDs) == 1)
                                                    HAVAReset();
                                                else if ((m_iScanHAVASSIDs + m_iFindHAVAs) > 1)
                                                    SelectAnotherHAVA();
                                            }
                                            break;
                                        case SetupLocation.enmTCPConnectionFailedCheckPassword:
                                            {
                                                // A failure that may come from a wrong password goes
                                                // straight to the network login step.
                                                Network_Login();//networklogin I am calling directly in this case.
                                            }
                                            break;
                                    }
                                }
                                else
                                {
                                    LogTrace("Configuring HAVA");
                                    // The connection succeeded, so the network configuration step
                                    // starts.
                                    ConfigureNetwork();
                                }
                            }
                            else
                            {
                                DisplayConnectionProgress(SetupLocation.enmConnectingToHAVADevice);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
        }

        private void radioConnectedWirelessly_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Apply writes only the settings of the current page. The firmware and info pages have
        /// nothing to apply.
        /// </summary>
        private void buttonApply_Click(object sender, System.EventArgs e)
        {
            try
            {
                switch (m_Setuplocation)
                {
                    case SetupLocation.enmAdvancedSetup:
                        // Advanced network settings are sent only after the inputs pass validation
                        // and the user confirms the dialog, whose text comes from the resource
                        // strings.
                        if (CheckAdvancedSetupInputs() == true)
                        {
                            DialogResult iRes = ShowMessage(ResourceReader.GetString("str_544"), ResourceReader.GetString("str_545"), MelnoroMessageBox.enmButtons.enmYesNO);
                            if (iRes == DialogResult.No)
                                return;

                            // The wait cursor stays on while settings are sent, and the old cursor
                            // is put back afterwards. On an exception, the catch sets the arrow
                            // cursor instead.
                            Cursor oldCursor = this.Cursor;
                            this.Cursor = Cursors.WaitCursor;
                            this.Refresh();

                            // The box is set up either as its own access point or as a client of
                            // the home network, and each mode has its own sender.
                            if (radioButtonAdvancedHAVAAsAccesspoint.Checked == true)
                            {
                                if (SendAdvancedNetworkIAPInputSettings() == false)
                                {
                                }
                            }
                            else
                            {
                                SendAdvancedNetworkInputSettings();
                            }
                            this.Cursor = oldCursor;
                        }
                        break;
                    case SetupLocation.enmAdvancedVideoTab:
                        UpdateAdvanceVideoSettings();
                        break;
                    case SetupLocation.enmAdvancedDeviceTab:
                        ApplyAdvancedSettings();
                        break;
                    case SetupLocation.enmAdvancedFirmwareUpdateTab:
                        break;
                    case SetupLocation.enmAdvancedInfoTab:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Writes only the settings of the sub-tab the user has selected. It returns the result of
        /// the device write where one is made, true when nothing needed writing, and false on an
        /// exception or when no device is chosen on the IR tabs.
        /// </summary>
        private bool UpdateAdvanceVideoSettings()
        {
            string strText = "";
            try
            {
                TabPage oSelectedTab;
                oSelectedTab = tabControlAdvancedVideoSettings.SelectedTab;
                if (oSelectedTab.Equals(tabPageInput) == true)
                {
                    //Video Input
                    strText = comboBoxVideoInputType.Text;
                    // Remembers the input as current and appends it to the comma-separated list of
                    // inputs that have been configured. For example, "A" then "B" gives "A, B".
                    if (strText.Length != 0)
                    {
                        m_strHAVACurrentConnection = strText; //Save the Configured Videin
                        if (!IsInputConfigured(strText))
                        {
                            if (m_strHAVAInputsConfigured.Length != 0)
                                m_strHAVAInputsConfigured = m_strHAVAInputsConfigured + ", ";
                            m_strHAVAInputsConfigured = m_strHAVAInputsConfigured + strText;
                        }
                    }

                    // The chosen text is compared with the labels of the input radio buttons and
                    // the stored input names to find the input code. Component maps to the Scart
                    // code when m_bScartVersion is set. If no label matches, m_iHAVASelectedInput
                    // keeps its previous value.
                    if (comboBoxVideoInputType.Text == radioButtonComposite.Text)
                        m_iHAVASelectedInput = iVideoInputTypeComposite;
                    else if (comboBoxVideoInputType.Text == radioButtonSVideo.Text)
                        m_iHAVASelectedInput = iVideoInputTypeSVideo;
                    else if (comboBoxVideoInputType.Text == radioButtonComponent.Text)
                    {
                        if (m_bScartVersion == true)
                            m_iHAVASelectedInput = iVideoInputTypeScart;
                        else
                            m_iHAVASelectedInput = iVideoInputTypeComponent;
                    }
                    else if (comboBoxVideoInputType.Text == radioButtonInternalTuner.Text)
                        m_iHAVASelectedInput = iVideoInputTypeInternalTuner;
                    else if (comboBoxVideoInputType.Text == (radioButtonComposite.Text + "1"))
                        m_iHAVASelectedInput = iVideoInputTypeComposite;
                    else if (comboBoxVideoInputType.Text == m_strCompositeInput)
                        m_iHAVASelectedInput = iVideoInputTypeComposite;
                    else if (comboBoxVideoInputType.Text == m_strComponentInput)
                    {
                        if (m_bScartVersion == true)
                            m_iHAVASelectedInput = iVideoInputTypeScart;
                        else
                            m_iHAVASelectedInput = iVideoInputTypeComponent;
                    }
                    else if (comboBoxVideoInputType.Text == radioButtonAVComposite.Text)
                        m_iHAVASelectedInput = iVideoInputTypeAVComposite;

                    // m_bSetMapMceValues is cleared while the map-tuner checkbox is set from code
                    // and restored afterwards. The internal tuner input always has mapping
                    // unchecked and locked; other inputs show the stored value from GetMapTuner.
                    m_bSetMapMceValues = false;
                    if (m_iHAVASelectedInput == iVideoInputTypeInternalTuner)
                    {
                        checkBoxMapTuner.Checked = false;
                        checkBoxMapTuner.Enabled = false;
                    }
                    else
                    {
                        checkBoxMapTuner.Enabled = true;
                        checkBoxMapTuner.Checked = GetMapTuner((int)m_iHAVASelectedInput);
                    }
                    m_bSetMapMceValues = true;
                }
                else if (oSelectedTab.Equals(tabPageTVTuner) == true)
                {
                    //Country
                    strText = comboBoxAdvancedVideoCountry.Text;
                    if (strText.Length != 0)
                    {
                        m_strHAVACountry = strText;
                    }

                    //Video Format
                    strText = comboBoxAdvancedVideoTVFormat.Text;
                    if (strText.Length != 0)
                    {
                        m_strHAVAVideoStandard = strText;
                    }
                }
                else if (oSelectedTab.Equals(tabPageAdvancedVideoIRBlaster) == true || oSelectedTab.Equals(tabPageIRLearning) == true)
                {
                    UInt32 iDeviceId = 0, iDeviceType = 0;
                    tag_irb_devinfo oDeviceInfo = new tag_irb_devinfo();
                    strText = comboBoxAdvancedVideoDeviceList.Text;

                    // With no device chosen there is nothing to write, so the method returns
                    // false.
                    if (strText == null || strText.Length == 0)
                        return false;
                    // "None" clears the stored device; a learned device is identified by its
                    // position in the model list rather than by an IR code.
                    if (strText == m_strCustomIRTypeNone)
                    {
                        m_iSelectedDeviceId  = iDeviceSetNone;
                        m_iSelectedDeviceType = iDeviceTypeNone;
                        m_strHAVADeviceType = "";
                        m_strHAVADeviceBrand = "";
                        m_strSelectedDeviceModel = "";
                    }
                    else if (strText == m_strCustomIRTypeLearned)
                    {
                        m_iSelectedDeviceId = (UInt32)comboBoxAdvancedVideoModel.SelectedIndex;
                        m_iSelectedDeviceType = iDeviceTypeLearned;
                        m_strHAVADeviceType = "";
                        m_strHAVADeviceBrand = "";
                        m_strSelectedDeviceModel = comboBoxAdvancedVideoModel.Text;
                    }
                    else
                    {
                        if (comboBoxAdvancedVideoIRCode.SelectedIndex != -1)
                        {
                            // remove the leading '*' and the trailing chars
                            string strtmp1 = comboBoxAdvancedVideoIRCode.Text.Remove(0, 1);
                            // The code text is expected as one leading character, four digits,
                            // then a suffix. For example, "*0123X" becomes "0123X", then "0123",
                            // giving device id 123. Text shorter than five characters makes Remove
                            // throw, and the outer catch turns that into a false return.
                            string strtmp2 = strtmp1.Remove(4, (strtmp1.Length - 4));

                            iDeviceId = Convert.ToUInt32(strtmp2);

                            // Dropping the first five characters leaves only the suffix, which in
                            // the example is "X". The suffix decides whether IR keys are sent
                            // continuously or as minimal frames.
                            string strIRSuffix = comboBoxAdvancedVideoIRCode.Text.Remove(0, 5);

                            if (strIRSuffix == AXUM_IR_CODE_SUFFIX)
                            {
                                m_iSelectedIRKeyMode = IR_KEY_MODE_CONTINUOUS;
                                LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                            }
                            else
                            {
                                m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                                LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                            }
                            m_iSelectedDeviceId = iDeviceId;
                        }
                        if (strText == m_strCustomIRType)
                        {
                            // Removing characters 1 to 4 keeps the leading character and the
                            // suffix, so "*0123X" gives "*X" as the type string.
                            m_strSelectedDeviceType = comboBoxAdvancedVideoIRCode.Text.Remove(1, 4);
                            GetDeviceType(comboBoxAdvancedVideoIRCode.Text, ref m_iSelectedDeviceType);
                        }
                        else
                        {
                            m_strHAVADeviceType = strText;
                            // The type arrays start two entries later than the device list, so
                            // list entry 2 maps to array element 0.
                            m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex-2];
                            m_iSelectedDeviceType = (UInt32)m_sAdvancedDeviceTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex-2];
                        }

                        if (comboBoxAdvancedVideoBrand.Text == m_strCustomIRType)
                            m_strHAVADeviceBrand = m_strCustomIRType;
                        else
                        {
                            m_strHAVADeviceBrand = comboBoxAdvancedVideoBrand.Text;
                            if (comboBoxAdvancedVideoModel.SelectedIndex != -1 && comboBoxAdvancedVideoModel.Text != null)
                                m_strSelectedDeviceModel = comboBoxAdvancedVideoModel.Text;
                        }
                    }

                    // The select-by-model choice is kept so it can be written into bit 0 of rc_tag
                    // below.
                    if (radioButtonAdvSelectbyModel.Checked == true)
                        m_bSelectByModel = true;
                    else
                        m_bSelectByModel = false;

                    oDeviceInfo = new tag_irb_devinfo();
                    // The current record for the selected input is read first, so fields this tab
                    // does not set keep their values when written back.
                    if (m_HAVASrvConfig.GetDeviceInfo2((int)m_iHAVASelectedInput, ref oDeviceInfo, ref iDeviceId, ref iDeviceType, false) == true)
                    {
                        // The id and type read from the device are replaced with the form's
                        // selections before SetDeviceInfo2 is called.
                        iDeviceId = m_iSelectedDeviceType;
                        iDeviceType = m_iSelectedDeviceId;
                        oDeviceInfo.send_key_mode = m_iSelectedIRKeyMode;
                        oDeviceInfo.send_key_time = m_iSelectedIRKeyTime;
                        SetIRSettings(ref oDeviceInfo, m_strHAVADeviceBrand, m_strSelectedDeviceModel);
                        // Bit 0 of rc_tag is cleared when selecting by model and set otherwise.
                        // All other bits are kept.
                        if (m_bSelectByModel == true)
                            oDeviceInfo.rc_tag = oDeviceInfo.rc_tag & (int)(~0x01);
                        else
                            oDeviceInfo.rc_tag = oDeviceInfo.rc_tag | 0x01;

                        // Channel tuning is offered only for set-top, satellite, DVD and media
                        // device types. A custom device qualifies only when its learned record
                        // reports one of those types.
                        if (m_iSelectedDeviceType == iDeviceTypeSTB || m_iSelectedDeviceType == iDeviceTypeSAT ||
                            m_iSelectedDeviceType == iDeviceTypeDVD || m_iSelectedDeviceType == iDeviceTypeMedia
                            )
                            tabPageIRChannelTunning.Enabled = true;
                        else if (m_iSelectedDeviceType == iDeviceTypeCustom)
                        {
                            // 0xFF is the starting type, so a failed lookup matches none of the
                            // listed types and leaves the tuning tab as it was.
                            int iCustomDeviceType = 0xFF;
                            string strCustomDevicePreBuftel = "";
                            string strCustomDevicePostBuftel = "";

                            if (m_HAVASrvConfig.GetLearnedDevice(iDeviceTypeCustom, 0, ref strCustomDevicePreBuftel, ref strCustomDevicePostBuftel, ref iCustomDeviceType) == false)
                            {
                                m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
                                LogErrorTrace("GetLearnedDevice() failed!", "Last IR Error = " + Convert.ToString(m_lastIRError, 16));
                            }

                            if (iCustomDeviceType == iDeviceTypeSTB || iCustomDeviceType == iDeviceTypeSAT ||
                            iCustomDeviceType == iDeviceTypeDVD || iCustomDeviceType == iDeviceTypeMedia
                            )
                                tabPageIRChannelTunning.Enabled = true;

                        }
                        else
                            tabPageIRChannelTunning.Enabled = false;

                        // The tab control is redrawn so the new enabled state of the tuning tab is
                        // shown before the write.
                        tabControlAdvancedVideoSettings.Refresh();
                        return m_HAVASrvConfig.SetDeviceInfo2(ref oDeviceInfo, iDeviceId, iDeviceType, true);
                    }
                }
                else if (oSelectedTab.Equals(tabPageIRChannelTunning) == true)
                {
                    tag_irb_devinfo oDeviceInfo = new tag_irb_devinfo();
                    UInt32 iDeviceId = 0, iDeviceType = 0;

                    // The stored record is read, changed and written back, so only the
                    // channel-entry fields change.
                    if (m_HAVASrvConfig.GetDeviceInfo2((int)m_iHAVASelectedInput, ref oDeviceInfo, ref iDeviceId, ref iDeviceType, false) == true)
                    {
                        if (checkBoxAdvancedIREnterFollows.Checked == true)
                            oDeviceInfo.enter = 1;
                        else
                            oDeviceInfo.enter = 0;
                        
                        // The list position maps to a digit count: entry 0 means 1 digit and entry
                        // 2 means 3 digits. With nothing selected, the stored value is kept.
                        if (comboBoxAdvancedIPChannelPadding.SelectedIndex != -1)
                            oDeviceInfo.digits = comboBoxAdvancedIPChannelPadding.SelectedIndex + 1;
                        oDeviceInfo.key_time = trackBarsScanningSpeed.Value;
                        oDeviceInfo.input = (int)m_iHAVASelectedInput;
                        return m_HAVASrvConfig.SetDeviceInfo2(ref oDeviceInfo, iDeviceId, iDeviceType, false);
                    }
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

        /// <summary>
        /// Body of the access-point thread. Exceptions are caught here because an unhandled
        /// exception on a background thread would end the process.
        /// </summary>
        private void ThreadHAVAP()
        {
            try
            {
                SendHAVAAPSettings();
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
        }

        /// <summary>
        /// Marks the stage as sending Wi-Fi settings, shows progress, and sends the access-point
        /// settings on a background thread so the form stays responsive. timerCheckVersion is
        /// started alongside the thread. The method returns true once the thread is started and
        /// also after a logged exception.
        /// </summary>
        private bool SendAPSettingsToHAVA()
        {
            try
            {
                m_HAVAConfigurationStages = HAVAConfigurationStages.enmSendWifiSettingsToHAVA;
                DisplayConnectionProgress(SetupLocation.enmUseAsAP);
                m_thdHAVAAsAP = new Thread(new ThreadStart(ThreadHAVAP));
                m_thdHAVAAsAP.IsBackground = true;
                m_thdHAVAAsAP.Start();
                timerCheckVersion.Start();
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return true;
        }

        /// <summary>
        /// Checks repeatedly, every 100 ms, whether the SSID is visible, until it appears or
        /// iWaitTime milliseconds pass. For example, a 3000 ms wait allows about 30 checks, fewer
        /// if each check is slow. With bApplyWaitTime false, only one check is made. With a wait of
        /// zero or less, the loop never runs and the result is false.
        /// </summary>
        private bool VerifySSIDAvailable(string SSID, int iWaitTime, bool bApplyWaitTime)
        {
            try
            {
                LogTrace("Verifying if SSID is available : ", SSID);
                DateTime dt = DateTime.Now;
                DateTime expTime = dt.AddMilliseconds(iWaitTime);

                while (expTime > DateTime.Now)
                {
                    bool bAvailable = SSIDAvailable(SSID);
                    if (bAvailable == true)
                    {
                        LogTrace("SSID available : ", SSID);
                        return true;
                    }
                    if (bApplyWaitTime == false)
                        break;

                    LogTrace("SSID not available as of now : ", SSID);
                    // This blocks the calling thread between checks, so a long wait on the UI
                    // thread freezes the form.
                    System.Threading.Thread.Sleep(100);
                }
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
