/*
 * Picks the box's analog video standard from the input's measured line count and applies it to
 * both the box's decoder and the recorder's tuner. It also drives the Wi-Fi and Ethernet setup
 * pages. Each page method sets resource text, chooses the visible buttons, records a dialog ID and
 * stores m_Setuplocation; several then start a background worker and timerCheckVersion so work
 * goes on while the page is shown. The Wi-Fi flow tests the user's network from the PC, connects
 * to the box and sends settings by one of two routes. Progress is published in
 * m_HAVAConfigurationStages, and DisplayConnectionProgress turns it into page text. Worker methods
 * report the next page by writing m_ThrdCurrentLocation, and most methods log exceptions and still
 * return true, so results travel through these shared fields.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.Remoting;
using System.Threading;
using HAVAConfigLib;
using HAVASrvConfigLib;
using System.Text;
using System.Management;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using MnsmtdRecdr;

using System.ComponentModel.Design;
using System.Drawing.Drawing2D;

using System.Xml.Serialization;


namespace HAVAFullSetup
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// With bSet true, reads input 0's format. At 576 lines it sets decoder format 16 and marks
        /// PAL; at 480 it sets format 1. Any other height, or a failed read, leaves the decoder
        /// alone and keeps NTSC. With bForTuner true, the tuner gets format 0 for NTSC or 1 for
        /// PAL. That format comes from bTVNTSC when bSet is false, and from the detected standard
        /// otherwise. Example: bSet true, vSize 576 gives decoder 16 and tuner format 1.
        /// </summary>
        private bool SetVideoStandard(bool bSet, bool bForTuner, bool bTVNTSC)
        {
            try
            {
                // Stays true unless a 576-line input is read, and it is only consulted when bSet
                // is true.
                bool bNTSC = true;
                if (bSet)
                {
                    tag_tv_format fmtHAVA = new tag_tv_format();

                    if (m_HAVASrvConfig.GetInputVideoFormat(0, ref fmtHAVA))
                    {
                        if (fmtHAVA.vSize == 576)
                        {
                            bNTSC = false;					//to PAL
                            if (!m_HAVASrvConfig.SetIAMAnalogVideoDecoderTVFormat(16))
                                LogErrorTrace("Error Setting SetIAMAnalogVideoDecoderTVFormat");
                        }
                        else
                            if (fmtHAVA.vSize == 480)
                            {
                                if (!m_HAVASrvConfig.SetIAMAnalogVideoDecoderTVFormat(1))
                                    LogErrorTrace("Error Setting SetIAMAnalogVideoDecoderTVFormat");
                            }
                    }
                    else
                        LogErrorTrace("GetInputVideoFormat failed");
                }

                if (bForTuner)	// tuner
                {
                    int iTunerFormat = 0;
                    int lTvStandard = 0;

                    // With bSet false no input format was read, so the caller's bTVNTSC decides;
                    // with bSet true the line count read above decides.
                    if (!bSet)			// reset to default
                    {
                        if (bTVNTSC)
                            iTunerFormat = 0;		// NTSC
                        else
                            iTunerFormat = 1;		// PAL;
                    }
                    else
                    {
                        if (bNTSC)
                            iTunerFormat = 0;		// NTSC
                        else
                            iTunerFormat = 1;		// PAL;
                    }

                    // GetRecorderStandard fills lTvStandard from iTunerFormat, and the recorder
                    // receives that code's position in m_arrWDMStandardCodes, cast to short,
                    // rather than the code itself.
                    GetRecorderStandard(iTunerFormat, ref lTvStandard);
                    int index = this.m_arrWDMStandardCodes.IndexOf(lTvStandard);	// TVStandard
                    m_Recorder.TVStandard = (short)index;
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            // Exceptions above are logged and swallowed, so this returns true whether or not any
            // setting was applied.
            return true;
        }

        /// <summary>
        /// Compares the decoder's current format code with the standard implied by the input's line
        /// count. When bSet is true and they disagree, it rewrites the decoder to match. Returns
        /// false only when the current decoder format can't be read; otherwise true, with
        /// bDifferent reporting the mismatch. bResultNTSC is written only when a change is made. If
        /// GetInputVideoFormat fails, both ref arguments are left as the caller passed them.
        /// </summary>
        private bool IsVideoStandardDifferent(bool bSet, ref bool bDifferent, ref bool bResultNTSC)
        {
            try
            {
                bool bNTSC = true;
                bool bDifferentResult = false;

                ConfigHAVASrvClass HAVASrvConfig = m_HAVASrvConfig;

                int iFormat = 0;
                if (!HAVASrvConfig.GetIAMAnalogVideoDecoderTVFormat(ref iFormat))
                {
                    LogErrorTrace("Error Setting SetIAMAnalogVideoDecoderTVFormat");
                    return false;
                }

                tag_tv_format fmtHAVA = new tag_tv_format();

                if (HAVASrvConfig.GetInputVideoFormat(0, ref fmtHAVA))
                {
                    LogTrace("GetInputVideoFormat : ", fmtHAVA.vSize.ToString() + "  HAVA Format : " + iFormat);

                    // Returns early as a match, so an absent input never triggers a format change
                    // and bResultNTSC stays untouched.
                    if (fmtHAVA.vSize == 0)
                    {
                        bDifferent = false;	// no signal
                        return true;
                    }

                    // Heights other than 576 and 480 keep the NTSC default from above.
                    if (fmtHAVA.vSize == 576)
                        bNTSC = false;
                    else
                        if (fmtHAVA.vSize == 480)
                            bNTSC = true;

                    bool bSetNTSC = false;
                    // bSetNTSC starts false here and receives the detected standard only when the
                    // codes disagree.
                    bDifferentResult = IsDifferentVideoStandard(bNTSC, iFormat, ref bSetNTSC);
                    bDifferent = bDifferentResult;

                    LogTrace("Different : ", bDifferent.ToString() + "  SetNTSC : " + bSetNTSC.ToString());

                    // A write happens only when asked and only on a mismatch: format 1 for NTSC,
                    // 16 otherwise, with bResultNTSC reporting which. Example: vSize 576 with the
                    // decoder at 1 gives bDifferent true and, with bSet, format 16 and bResultNTSC
                    // false.
                    if (bDifferentResult && bSet)
                    {
                        bResultNTSC = true;
                        int iSetFormat = 1 /*NTSC_M*/;
                        if (!bSetNTSC)
                        {
                            iSetFormat = 16 /*PAL-BDGHIN*/;
                            bResultNTSC = false;
                        }

                        LogTrace("SetIAMAnalogVideoDecoderTVFormat : " + iSetFormat);

                        if (!HAVASrvConfig.SetIAMAnalogVideoDecoderTVFormat(iSetFormat))
                            LogErrorTrace("Error Setting SetIAMAnalogVideoDecoderTVFormat");
                    }
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Sorts iFormat into the NTSC group (codes 1, 2 and 4, plus any code not listed) or the
        /// other group (the listed codes and 0), then compares that with bNTSC. Returns true on a
        /// mismatch and only then copies bNTSC into bSetNTSC, so callers must set bSetNTSC
        /// themselves first. An exception logs and returns false.
        /// </summary>
        private bool IsDifferentVideoStandard(bool bNTSC, int iFormat, ref bool bSetNTSC)
        {
            bool bDifferent = false;
            try
            {
                // Despite its name, bNotMatch ends up true for the NTSC group; its default of true
                // makes unlisted codes count as NTSC.
                bool bNotMatch = true;

                int iTVFormat = iFormat;

                switch (iTVFormat)
                {
                    case 1:
                    case 2:
                    case 4:
                        bNotMatch = true; // NTSC
                        break;
                    case 16:
                    case 64:
                    case 32:
                    case 262144:
                    case 256:
                        bNotMatch = false;
                        break;
                    // Code 0 is grouped with the non-NTSC codes, not with the NTSC ones.
                    case 0:	// default
                        bNotMatch = false;
                        break;
                    case 512:
                    case 1024:
                    case 2048:
                    case 128:
                        bNotMatch = false;
                        break;
                    case 4096:
                    case 8192:
                    case 16384:
                    case 32768:
                    case 65536:
                    case 131072:
                    case 524288:
                        bNotMatch = false;
                        break;
                    default:
                        bNotMatch = true;
                        break;
                }

                // Example: bNTSC true with iFormat 16 gives false against true, a mismatch, so
                // bSetNTSC becomes true. iFormat 2 with bNTSC true matches, and bSetNTSC is left
                // unchanged.
                if (bNotMatch == bNTSC)	// same
                    bDifferent = false;
                else
                {
                    bSetNTSC = bNTSC;
                    bDifferent = true;
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return bDifferent;
        }

        /// <summary>
        /// Opens a config session without credentials, writes decoder format 1 and closes the
        /// session. If InitHAVASrv fails, nothing is written. Always returns true, so callers can't
        /// tell whether the write happened.
        /// </summary>
        private bool SetVideoStandardToHAVA()
        {
            try
            {
                if (InitHAVASrv(false, "", ""))
                {
                    if (!m_HAVASrvConfig.SetIAMAnalogVideoDecoderTVFormat(1))	// NTSC
                        LogErrorTrace("Error Setting SetIAMAnalogVideoDecoderTVFormat");

                    UninitHAVASrv();
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Shows the lost-connection page with every navigation button visible, dialog 87 and
        /// location ConnectionLostToHAVA. It then starts timerCheckVersion so the timer's tick
        /// handler runs while the user picks Retry, Skip or Back.
        /// </summary>
        private bool ConnectionLostToHAVA()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_322");
                this.labelMessage.Text = ResourceReader.GetString("str_323");

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;

                SetDialogID(87); // Unable to Connect HAVABox
                m_Setuplocation = SetupLocation.ConnectionLostToHAVA;
                this.timerCheckVersion.Start();
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Shows the Wi-Fi test page and points F1 help at testwifi.htm. It then runs
        /// ThreadConfiguringHAVA on a background thread, so the test runs off the UI thread.
        /// m_Setuplocation is set before the thread starts, so the worker already sees
        /// enmTestWIFiNetwork when it first runs.
        /// </summary>
        private bool TestWIFiNetwork()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_326");
                this.labelMessage.Text = ResourceReader.GetString("str_327");

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonExit.Focus();
                SetDialogID(86); //Connect Remote Box to wifi network
                m_Setuplocation = SetupLocation.enmTestWIFiNetwork;

                helpProvider1.SetHelpKeyword(this, "testwifi.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

                m_thdConfiguringHAVA = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadConfiguringHAVA));
                // A background thread does not keep the process alive, so closing the wizard need
                // not wait for the worker.
                m_thdConfiguringHAVA.IsBackground = true;
                m_thdConfiguringHAVA.Start();
                this.timerCheckVersion.Start();
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Same layout as TestWIFiNetwork, but the message names the box's SSID, the location is
        /// enmConnectManuallyToHAVASSID and the worker is ThreadManuallyConfiguringHAVA. Both
        /// methods store their worker in m_thdConfiguringHAVA, so it holds whichever thread was
        /// started last.
        /// </summary>
        private bool ManuallyConnectSendHAVASettings()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_329");
                // A null HAVAName adds nothing to the text, because string concatenation treats
                // null as empty.
                this.labelMessage.Text = ResourceReader.GetString("str_330") + " " + m_ConfigureHAVADevice.HAVAName + " ...";

                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonExit.Focus();
                SetDialogID(86); //Connect Remote Box to wifi network
                m_Setuplocation = SetupLocation.enmConnectManuallyToHAVASSID;

                m_thdConfiguringHAVA = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadManuallyConfiguringHAVA));
                m_thdConfiguringHAVA.IsBackground = true;
                m_thdConfiguringHAVA.Start();
                this.timerCheckVersion.Start();
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Redraws the progress page for the current m_HAVAConfigurationStages, but only when the
        /// stage has changed since the last redraw. m_PrevHAVAConfigurationStages tracks the last
        /// stage drawn. Repeated calls therefore redraw only on stage changes.
        /// enmSetupCurrentLocation chooses the title for the IP address stage and becomes
        /// m_Setuplocation.
        /// </summary>
        private bool DisplayConnectionProgress(Form1.SetupLocation enmSetupCurrentLocation)
        {
            try
            {
                // Checked before anything else, so a call with the same stage but a new location
                // changes neither the page nor m_Setuplocation.
                if (m_PrevHAVAConfigurationStages == m_HAVAConfigurationStages)
                    return true;

                InitializeControls();
                switch (m_HAVAConfigurationStages)
                {
                    case HAVAConfigurationStages.enmTestingWifiSettings:
                        this.labelTitle.Text = ResourceReader.GetString("str_332");
                        this.labelMessage.Text = ResourceReader.GetString("str_333");
                        helpProvider1.SetHelpKeyword(this, "testwifi.htm");
                        helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
                        break;
                    case HAVAConfigurationStages.enmConnectToHAVA:
                        this.labelTitle.Text = ResourceReader.GetString("str_228");
                        this.labelMessage.Text = ResourceReader.GetString("str_334");
                        break;
                    // Several flows reach this stage, so the title follows the caller's location:
                    // the test title, the connect title or a generic one. Help is also hidden for
                    // this stage.
                    case HAVAConfigurationStages.enmObtainingIPAddress:

                        switch (enmSetupCurrentLocation)
                        {
                            case SetupLocation.enmTestWIFiNetwork:
                                this.labelTitle.Text = ResourceReader.GetString("str_332");
                                break;
                            case SetupLocation.enmConnectingToHAVADevice:
                                this.labelTitle.Text = ResourceReader.GetString("str_228");
                                break;
                            default:
                                this.labelTitle.Text = ResourceReader.GetString("str_492");
                                break;
                        }

                        this.bitmapButtonHelp.Visible = false;
                        this.labelMessage.Text = ResourceReader.GetString("str_335");
                        break;
                    case HAVAConfigurationStages.enmEstablishingConnectionWithHAVA:
                        this.labelTitle.Text = ResourceReader.GetString("str_228");
                        this.labelMessage.Text = ResourceReader.GetString("str_336");
                        break;
                    case HAVAConfigurationStages.enmSendWifiSettingsToHAVA:
                        this.labelTitle.Text = ResourceReader.GetString("str_337");
                        this.labelMessage.Text = ResourceReader.GetString("str_338");
                        break;
                    case HAVAConfigurationStages.enmConnectingToHomeNetwork:
                        this.labelTitle.Text = ResourceReader.GetString("str_493");
                        this.labelMessage.Text = ResourceReader.GetString("str_339");
                        this.bitmapButtonHelp.Visible = false;
                        break;
                    case HAVAConfigurationStages.enmLokkingForHAVAasAP:
                        this.labelTitle.Text = ResourceReader.GetString("str_340");
                        this.labelMessage.Text = ResourceReader.GetString("str_341");
                        break;
                    case HAVAConfigurationStages.enmSendingAPSettingsFailed:
                        this.labelTitle.Text = ResourceReader.GetString("str_337");
                        this.labelMessage.Text = ResourceReader.GetString("str_342");
                        break;
                }

                // Stages without a case set no text above but still get these buttons and dialog
                // 105.
                this.buttonNext.Visible = true;
                this.buttonExit.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonRetry.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonExit.Focus();

                SetDialogID(105); // Display Connection Progress
                // Recorded only after a full redraw; if an exception skips this line, the next
                // call with the same stage tries again.
                m_PrevHAVAConfigurationStages = m_HAVAConfigurationStages;
                m_Setuplocation = enmSetupCurrentLocation;
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }
        /// <summary>
        /// Switches to the information tab. It hides the main action buttons, shows the advanced
        /// buttons enabled, focuses buttonInfo, points help at reading.htm, and reads details on
        /// the ThreadInfo background thread. m_Setuplocation is set before InitializeControls here,
        /// while the other page methods set it last.
        /// </summary>
        private bool GatherInfoTabDetails()
        {
            try
            {
                m_Setuplocation = SetupLocation.enmGatherInfoTabDetails;

                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_343");

                this.labelMessage.Visible = false;
                this.labelMessage2.Text = ResourceReader.GetString("str_344");

                this.buttonUpdate.Visible = false;
                this.buttonDetect.Visible = false;
                this.buttonAdmin.Visible = false;
                this.buttonRemote.Visible = false;
                this.buttonVideo.Visible = false;
                this.buttonExit.Visible = true;

                this.labelMessage2.Visible = true;

                this.buttonAdvancedUpdate.Visible = true;
                this.buttonAdvancedVideo.Visible = true;
                this.buttonAdvancedSettings.Visible = true;
                this.buttonAdvancedSetup.Visible = true;
                this.buttonAdvancedWizard.Visible = true;
                this.buttonInfo.Visible = true;

                this.buttonAdvancedUpdate.Enabled = true;
                this.buttonAdvancedVideo.Enabled = true;
                this.buttonAdvancedSettings.Enabled = true;
                this.buttonAdvancedSetup.Enabled = true;
                this.buttonAdvancedWizard.Enabled = true;
                this.buttonInfo.Enabled = true;

                this.buttonAdvanced.Visible = false;
                this.buttonExit.Enabled = true;

                this.buttonInfo.Focus();

                SetDialogID(97); // Gather Infomation Tab
                helpProvider1.SetHelpKeyword(this, "reading.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

                m_thdInfoTab = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadInfo));
                m_thdInfoTab.IsBackground = true;
                m_thdInfoTab.Start();

                this.timerCheckVersion.Start();
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Tests the chosen network from the PC and reconnects to the box where needed. It then
        /// sends settings with SendSettingsToHAVA for a named box or SendSettingsToHAVA2 for an
        /// unnamed one. An open network that fails the test goes to the check page instead. The
        /// next page is left in m_ThrdCurrentLocation, and false is returned only when the box link
        /// is lost.
        /// </summary>
        private bool TestWIFiNetworkSettings()
        {
            try
            {
                // A non-empty HAVAName clears bBroadcastSSID and selects the SendSettingsToHAVA
                // route; a null or empty name keeps the SendSettingsToHAVA2 route.
                bool bBroadcastSSID = true;
                if (m_ConfigureHAVADevice.HAVAName != null && m_ConfigureHAVADevice.HAVAName.Length > 0)
                    bBroadcastSSID = false;

                m_bConnectingToHAVA = true;
                TCPDisconnect();

                // The SSID comes from the combo box when the available-networks radio is checked;
                // otherwise it comes from the typed text.
                String strNetworkName = "";
                if (radioButtonAvailableNetworks.Checked)
                    strNetworkName = comboBoxSSID23.Text;
                else
                    strNetworkName = textBoxBroadcastSSID.Text;

                m_sTestingNetworkSSID = strNetworkName;
                LogTrace("Connecting to SSID ", strNetworkName);

                // Auth mode starts at 1 and becomes 4 for WPA. It drops to 0 for a second try only
                // when WEP is checked and the first try failed. TestInputWiFiSettings returns
                // false at once for WEP and WPA, so bResult is false for both, and only open
                // networks are really tested.
                m_iWepAuthMode = 1;
                if (radioButtonWIFISettings23WPA.Checked)
                    m_iWepAuthMode = 4;

                bool bResult = TestInputWiFiSettings(strNetworkName);
                if (!bResult && radioButtonWEP23.Checked)
                {
                    m_iWepAuthMode = 0;
                    bResult = TestInputWiFiSettings(strNetworkName);
                }

                // ManuallyConnectSendSettingsToHAVA later reads this and goes to the check page
                // when it is false.
                m_bTestingResult = bResult;

                m_HAVAConfigurationStages = HAVAConfigurationStages.enmConnectToHAVA;
                // A named box on an open network needs ConnectToHAVAAccessPoint to succeed before
                // sending; protected modes and unnamed boxes skip that and go on as connected.
                if (!bBroadcastSSID)
                {
                    if (radioButtonWIFISettings23WPA.Checked || radioButtonWEP23.Checked)
                    {
                        m_bConnectingToHAVA = true;
                    }
                    else
                    {
                        m_bConnectingToHAVA = ConnectToHAVAAccessPoint();
                    }
                }
                else
                    m_bConnectingToHAVA = true;

                // The only false return; ConnectionLostToHAVA is left in m_ThrdCurrentLocation for
                // the caller to act on.
                if (!m_bConnectingToHAVA)
                {
                    //ConnectionLost
                    m_ThrdCurrentLocation = SetupLocation.ConnectionLostToHAVA;
                    return false;
                }

                // A passed test sends with bReconnect true. Protected networks are never tested,
                // so they send with false. An open network that failed sends nothing and goes to
                // the WPA or plain check page.
                if (bResult)
                {
                    //Send Settings to HAVA
                    if (!bBroadcastSSID)
                        SendSettingsToHAVA(strNetworkName, true);
                    else
                        SendSettingsToHAVA2(strNetworkName, true);
                }
                else
                {
                    if (radioButtonWIFISettings23WPA.Checked || radioButtonWEP23.Checked)
                    {
                        //Send Settings to HAVA
                        if (!bBroadcastSSID)
                            SendSettingsToHAVA(strNetworkName, false);
                        else
                            SendSettingsToHAVA2(strNetworkName, false);
                    }
                    else
                    {
                        LogTrace("Unable to connect to SSID", strNetworkName);
                        m_ThrdCurrentLocation = SetupLocation.enmCheckWiFiSettings;
                        if (radioButtonWIFISettings23WPA.Checked)
                            Network_CheckWiFiSettingsWPA();
                        else
                            Network_CheckWiFiSettings();
                    }
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Passes the SSID and security choice to UpdateHAVASettingsTOConfigDll, pushes them with
        /// SetWiFiSettingsToHAVA and refreshes the shown box ID. On success it sets context
        /// enmConfig, stores the home network, and falls back to m_HAVADefaultPassword when no
        /// password is set. A failed push sends the wizard to enmConnectManually. A failed DLL
        /// update only logs and leaves m_ThrdCurrentLocation unchanged.
        /// </summary>
        private bool SendSettingsToHAVA(String strSSID, bool bReconnect)
        {
            try
            {
                m_HAVAConfigurationStages = HAVAConfigurationStages.enmSendWifiSettingsToHAVA;

                LogTrace("Send Settings to HAVA");
                m_bConnectingToHAVA = UpdateHAVASettingsTOConfigDll(strSSID, radioButtonWEP23.Checked || radioButtonWIFISettings23WPA.Checked, 2);
                if (m_bConnectingToHAVA)
                {
                    m_bConnectingToHAVA = SetWiFiSettingsToHAVA(bReconnect, (radioButtonWEP23.Checked || radioButtonWIFISettings23WPA.Checked), strSSID, true);
                    // Runs whether or not the push succeeded.
                    DisplayHAVAID();

                    if (m_bConnectingToHAVA)
                    {
                        m_CheckHAVAContext = SetupContext.enmConfig;

                        m_strHomeNetwork = strSSID;

                        if (m_HAVAPassword == null ||
                            m_HAVAPassword.Length < 1)
                            m_HAVAPassword = m_HAVADefaultPassword;
                    }
                    else
                    {
                        // Fail
                        m_strHomeNetwork = strSSID;
                        m_ThrdCurrentLocation = SetupLocation.enmConnectManually;
                    }
                }
                else
                {
                    LogTrace("Send Settings to HAVA Failed");
                    LogError("Send Settings to HAVA Failed");
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Sends the settings in one ConfigureHAVABox call inside an InitHAVASrv and UninitHAVASrv
        /// session, then checks that the PC rejoined strSSID. On a failed call it switches to the
        /// check page and returns true at once.
        /// </summary>
        private bool SendSettingsToHAVA2(String strSSID, bool bReconnect)
        {
            try
            {
                m_HAVAConfigurationStages = HAVAConfigurationStages.enmSendWifiSettingsToHAVA;

                LogTrace("Send Settings to HAVA (v.2)");
                InitHAVASrv();

                // Security type stays 0 for an open network, becomes 1 for WEP and 3 for WPA; WPA
                // also forces m_iKeyIndex to 1, which is sent as both active number and index.
                int iSecurityType = 0;
                if (radioButtonWEP23.Checked)
                {
                    iSecurityType = 1;
                }

                if (radioButtonWIFISettings23WPA.Checked)
                {
                    iSecurityType = 3; // WPA
                    m_iKeyIndex = 1;
                }

                int iNetworkChannel = 0;
                // The channel goes out only when m_bSetChannel is true; otherwise 0 is sent.
                if (m_bSetChannel)
                    iNetworkChannel = m_lChannel;

                m_bConnectingToHAVA =
                    m_HAVASrvConfig.ConfigureHAVABox(2, strSSID,
                                                     iSecurityType,  // encryption type
                                                     m_iKeyIndex,        // active no.
                                                     m_iKeyIndex,        // index
                                                     m_sNewKey,
                                                     m_iNewKeyLen,
                                                     true, "", "", "", true, "", "",
                                                     m_lBand,
                                                     true,
                                                     iNetworkChannel
                        );

                // The session is closed before the result is acted on, so the PC-side check below
                // runs outside it.
                UninitHAVASrv();
                if (m_bConnectingToHAVA)
                {
                    // Cleared as soon as the box accepts the settings, even if the PC then fails
                    // to rejoin strSSID.
                    m_ConfigureHAVADevice.AccessPointMode = false;
                    if (CheckPCConnectedToAccessPoint(strSSID, bReconnect))
                    {
                        m_CheckHAVAContext = SetupContext.enmConfig;

                        m_strHomeNetwork = strSSID;

                        if (m_HAVAPassword == null ||
                            m_HAVAPassword.Length < 1)
                            m_HAVAPassword = m_HAVADefaultPassword;
                    }
                    else
                    {
                        // Fail
                        m_strHomeNetwork = strSSID;
                        m_ThrdCurrentLocation = SetupLocation.enmConnectManually;
                    }
                }
                else
                {
                    LogTrace("Send Settings to HAVA Failed");
                    LogError("Send Settings to HAVA Failed");

                    //restart the test
                    m_ThrdCurrentLocation = SetupLocation.enmCheckWiFiSettings;
                    Network_CheckWiFiSettings();
                    return true;
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }

            return true;
        }

        /// <summary>
        /// For a user who has joined the box's own SSID by hand: confirms that link, validates the
        /// IP connection and opens TCP to the box. It then sends the home network settings with
        /// SendSettingsToHAVA. Each stage is published for the progress page. Any failed link step
        /// clears m_bConnectingToHAVA and returns the wizard to enmConnectManuallyToHAVASSID.
        /// </summary>
        private bool ManuallyConnectSendSettingsToHAVA()
        {
            try
            {
                String strNetworkName = "";
                if (radioButtonAvailableNetworks.Checked)
                    strNetworkName = comboBoxSSID23.Text;
                else
                    strNetworkName = textBoxBroadcastSSID.Text;

                m_bConnectingToHAVA = true;

                if (CheckPCConnectedToAccessPoint(m_ConfigureHAVADevice.HAVAName, false))
                {
                    m_HAVAConfigurationStages = HAVAConfigurationStages.enmObtainingIPAddress;

                    if (ValidateConnection(true))
                    {
                        m_HAVAConfigurationStages = HAVAConfigurationStages.enmEstablishingConnectionWithHAVA;

                        // Checked only once the box link is up, so an untested or failed network
                        // leads to the check page and a false return, not to sending.
                        if (m_bTestingResult == false)
                        {
                            m_ThrdCurrentLocation = SetupLocation.enmCheckWiFiSettings;
                            Network_CheckWiFiSettings();
                            return false;
                        }

                        if (TCPIPConnect(true))
                        {
                            this.Cursor = Cursors.Arrow;

                            //Send Settings to HAVA
                            LogTrace("Wi Fi got connected to HAVA ", m_ConfigureHAVADevice.HAVAName);
                            SendSettingsToHAVA(strNetworkName, true);
                            return true;
                        }

                    }
                }

                m_bConnectingToHAVA = false;
                m_ThrdCurrentLocation = SetupLocation.enmConnectManuallyToHAVASSID;
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }

            return true;
        }

        /// <summary>
        /// Tests an open network from the PC. It disables the service, resets and renews the client
        /// IP, sets infrastructure mode and joins strSSID. It then waits for the link, confirms
        /// association and forces an IP renew. Returns true only when the PC ends up associated
        /// with strSSID. WEP and WPA return false at once, so the protected branch below is not
        /// reached from this method.
        /// </summary>
        private bool TestInputWiFiSettings(String strSSID)
        {
            try
            {
                if (radioButtonWIFISettings23WPA.Checked || radioButtonWEP23.Checked)
                    return false; // for WPA

                m_HAVAConfigurationStages = HAVAConfigurationStages.enmTestingWifiSettings;

                WZCCommand(false); //Disable the service
                ResetClientIPAddress();

                bool bWiFiConnected = true;

                LogTrace("Testing the entered access point", strSSID);
                if (!RenewIPAddress(false, ref bWiFiConnected))
                    return false;

                LogTrace("SetInfrastructureMode");
                if (!m_HAVAConfig.SetInfrastructureMode(m_sWiFiCardName, true))
                {
                    LogTrace("TestInputWiFiSettings: SetInfrastructureMode Failed");
                    return false;
                }

                //Set this only for protected SSID
                bool bResult = false;
                if (radioButtonWEP23.Checked || radioButtonWIFISettings23WPA.Checked)
                {
                    LogTrace("TestInputWiFiSettings: ConfigureProtectedSSID(" + strSSID + ")");
                    bResult = m_HAVAConfig.ConfigureProtectedSSID2(m_sWiFiCardName, strSSID,
                                                                   m_sNewKey, m_iNewKeyLen, m_iKeyLocalIndex, m_iWepAuthMode);
                }
                else
                {
                    bResult = m_HAVAConfig.ConfigureSSID(m_sWiFiCardName, strSSID);
                }

                if (bResult)
                {
                    // This result also overwrites m_bConnectingToHAVA, which
                    // TestWIFiNetworkSettings sets again afterwards.
                    m_bConnectingToHAVA = ValidateWiFiConnected(m_sWiFiCardName, m_iTimeout);
                    if (!m_bConnectingToHAVA)
                        return false;
                    else if (CheckPCConnectedToAccessPoint(strSSID, true))
                    {
                        m_HAVAConfigurationStages = HAVAConfigurationStages.enmObtainingIPAddress;
                        bWiFiConnected = false;
                        // One renew failure triggers a single rejoin of strSSID and a second
                        // renew; a second failure, or a failed rejoin, returns false.
                        if (!ForceRenewIPAddress(ref bWiFiConnected))
                        {
                            LogTrace("TestInputWiFiSettings: ForceRenewIPAddress FAILED");

                            if (!ConnectToAccessPoint(strSSID))
                                return false;

                            if (!ForceRenewIPAddress(ref bWiFiConnected))
                            {
                                LogTrace("TestInputWiFiSettings: ForceRenewIPAddress FAILED twice");
                                return false;
                            }
                        }

                        // A renew that reports the link down is only logged; the association check
                        // below decides the result.
                        if (!bWiFiConnected)
                            LogTrace("TestInputWiFiSettings: ForceRenewIPAddress returned !WiFiConnected");

                        if (!CheckPCConnectedToAccessPoint(strSSID, true))
                        {
                            LogTrace("TestInputWiFiSettings: CheckPCConnectedToAccessPoint(" + strSSID + ") FAILED");
                            return false;
                        }

                        return true;
                    }
                    else
                        LogTrace("Connect to Failed");
                }

                return false;
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return false;
        }

        private bool IsFileExit(String strFilePath)
        {
            try
            {
                return File.Exists(strFilePath);
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Clears strFile, asks LibWrap.FindFirstFile for the first match of strMask, and returns
        /// false with strFile empty when the found name is empty.
        /// </summary>
        private bool FindFirstFile(String strMask, ref String strFile)
        {
            try
            {
                strFile = "";
                FindData findData = new FindData();
                LibWrap.FindFirstFile(strMask, findData);
                if (findData.fileName.Length == 0)
                    return false;

                strFile = findData.fileName;
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// A live Ethernet link leads straight to checking the box over the wire; otherwise the
        /// plug-in-and-retry page is shown.
        /// </summary>
        private bool WiredSetup()
        {
            try
            {
                if (IsEthernetConnected())
                {
                    //check again
                    CheckHAVAConnectedByEthernet();
                }
                else
                {
                    Network_EthernetConnectAndRetry1();
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// When the box answers, records whether it is already configured and moves on to
        /// ConfigureNetwork; otherwise shows the Ethernet waiting page.
        /// </summary>
        private bool CheckHAVAConnectedByEthernet()
        {
            try
            {
                if (CheckHAVAAvailable(false, true))
                {
                    bool bResult = false;
                    // Configured keeps its earlier value when IsHAVAConfigured fails.
                    if (IsHAVAConfigured(ref bResult))
                    {
                        m_ConfigureHAVADevice.Configured = bResult;
                    }

                    ConfigureNetwork();
                }
                else
                {
                    Network_HAVAConnected();
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// A verified device goes straight to remote control settings; otherwise IR configuration
        /// comes first.
        /// </summary>
        private bool CheckDevice()
        {
            try
            {
                if (m_bDeviceVerified)
                {
                    Video_RemoteControlSettings();
                }
                else
                {
                    IRConfiguration();
                }
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Waiting page for a box not found over Ethernet, with all navigation buttons shown and
        /// Back and Retry enabled. makeSubstringBold uses labelBold to show the retry word in bold
        /// in the last line.
        /// </summary>
        private bool Network_HAVAConnected()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_345");
                this.labelMessage.Text = ResourceReader.GetString("str_346");

                this.labelMessageLast.Text = ResourceReader.GetString("str_568");
                this.labelMessageLast.Visible = true;
                makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_retry"));
                DisplayTipMessage(ResourceReader.GetString("str_562"));

                this.buttonExit.Visible = true;
                this.buttonSkip.Visible = true;
                this.buttonNext.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonRetry.Visible = true;

                this.buttonExit.Enabled = true;
                this.buttonBack.Enabled = true;
                this.buttonRetry.Enabled = true;

                m_Setuplocation = SetupLocation.enmHavaConnectedEther;
                SetDialogID(28); //Waiting for Ethernet Connection
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }

        /// <summary>
        /// Asks the user to plug in the cable and retry, with dialog 27 and location
        /// enmEthernetConnectAndRetry1. Unlike Network_HAVAConnected, it does not itself show Skip.
        /// </summary>
        private bool Network_EthernetConnectAndRetry1()
        {
            try
            {
                InitializeControls();
                this.labelTitle.Text = ResourceReader.GetString("str_349");
                this.labelMessage.Text = ResourceReader.GetString("str_350");
                DisplayTipMessage(ResourceReader.GetString("str_562"));

                // In Ethernet-only mode labelMessageLast keeps the text InitializeControls left,
                // but it is still made visible and bolded.
                if (!m_iEthernetOnlyMode)
                    this.labelMessageLast.Text = ResourceReader.GetString("str_568");

                this.labelMessageLast.Visible = true;
                makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_retry"));
                this.buttonExit.Visible = true;
                this.buttonNext.Visible = true;

                this.buttonRetry.Visible = true;
                this.buttonBack.Visible = true;
                this.buttonExit.Enabled = true;
                this.buttonBack.Enabled = true;
                this.buttonRetry.Enabled = true;

                SetDialogID(27); //Plug the Ethernet Connection and click retry
                m_Setuplocation = SetupLocation.enmEthernetConnectAndRetry1;
            }
            catch (Exception e)
            {
                LogTrace(e.Message);
                LogError(e);
            }
            return true;
        }
    }
}
