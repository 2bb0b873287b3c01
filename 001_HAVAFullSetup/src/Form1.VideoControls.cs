/*
 * Part of the setup wizard form that moves the wizard on when background work finishes and drives
 * the video capture device. A timer tick looks at the current setup location and polls the worker
 * thread for that step. Once the thread has ended, it stops the timer and picks the next wizard
 * step from flags read after that thread. The other handlers control the capture device: picture
 * and volume sliders, input selection and channel scans. Each input radio button finds its capture
 * input index and keeps it in the button's AccessibleDescription, which CheckVideoPresent later
 * reuses to probe the inputs one by one.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Resources;
using System.Security.Cryptography;
using System.Management;
using Microsoft.Win32;
using RemViewCnfgLib;
using MnsmtdRecdr;
using HAVAConfigLib;
using HAVASrvConfigLib;
using DrvInstallCtrl;
namespace HAVAFullSetup
{
    public partial class Form1 : Form, IMessageFilter
    {
        /// <summary>
        /// Polling step shared by all background jobs: each tick branches on m_Setuplocation,
        /// checks whether that location's worker thread is still alive and, once it has ended,
        /// stops the timer before calling the next step so a later tick cannot start that step a
        /// second time; while a thread runs, some locations refresh progress or warning text
        /// instead.
        /// </summary>
        private void timerCheckVersion_Tick(object sender, System.EventArgs e)
        {
            // The case must match the location that was set when the worker thread was started,
            // since each case reads a different thread field and different result flags.
            switch (this.m_Setuplocation)
            {
                // Firmware state check: a null thread means nothing was started, so polling ends;
                // otherwise the result is acted on only after the thread has finished.
                case SetupLocation.enmFirmwareUpdate:
                    if (this.m_thdHAVAState == null)
                    {
                        this.timerCheckVersion.Stop();
                        return;
                    }
                    if (!this.m_thdHAVAState.IsAlive)
                    {
                        this.timerCheckVersion.Stop();
                        // In access point mode the PC joins the device's own network, named by
                        // HAVAName; otherwise the PC connection flag decides between the
                        // lost-connection page and the configured-device check.
                        if (this.m_ConfigureHAVADevice.AccessPointMode == true)
                        {
                            // connect to HAVA SSID.
                            ConnectToSSID(this.m_ConfigureHAVADevice.HAVAName);
                        }
                        else
                        {
                            if (this.m_bCheckPCConnected == false)
                            {
                                InstallFirmwareLost();
                                // Leaves the switch so Network_IsHavaConfigured is skipped when
                                // the PC connection check failed.
                                break;
                            }
                            this.Network_IsHavaConfigured();
                        }
                    }
                    break;
                // Software version check: after the thread ends, internet access leads to
                // CheckNewVersion; with no internet, only the firmware-update mode still goes on,
                // using the local image path.
                case SetupLocation.enmCheckingForSoftwareUpdates:
                    if (this.m_thdCheckVersion == null)
                    {
                        this.timerCheckVersion.Stop();
                        return;
                    }
                    if (!this.m_thdCheckVersion.IsAlive)
                    {
                        this.timerCheckVersion.Stop();
                        if (this.m_bInternetConnected == true)
                        {
                            CheckNewVersion();
                        }
                        else
                        {
                            // Any version-check mode other than enmCheckVersionUpdateFirmWare
                            // stops at the no-internet page; the firmware-update mode skips it and
                            // goes to Network_LocalIMage.
                            if (this.m_VersionCheck != SetupCheckVersion.enmCheckVersionUpdateFirmWare)
                            {
                                NoInternet();
                                break;
                            }
                            Network_LocalIMage();
                        }
                    }
                    break;
                // Firmware install from the main wizard flow: the warning message is redrawn on
                // every tick while the update thread runs, and the tip area is cleared only once
                // it has ended.
                case SetupLocation.enmInstallVersion:
                    if (this.m_thdFirmwareUpdate == null)
                    {
                        this.timerCheckVersion.Stop();
                        return;
                    }
                    if (!this.m_thdFirmwareUpdate.IsAlive)
                    {
                        ClearTipArea();
                        this.timerCheckVersion.Stop();
                        if (this.m_bFirmwareUpdateResult == true)
                        {
                            FirmwareUpdateSucceeded();
                        }
                        else
                        {
                            FirmWareUpdateFailed();
                            // The cursor is reset only on failure here; on success
                            // FirmwareUpdateSucceeded takes over the screen.
                            this.Cursor = Cursors.Arrow;
                        }
                    }
                    else
                    {
                        DisplayFirmwareWarningMessage();
                    }
                    break;
                // The same firmware install, started from the advanced tab; on completion the
                // result is shown in labelAdvancedFirmwareUpdateStatus instead of on a wizard
                // page.
                case SetupLocation.enmAdvancedFirmwareUpdateTab:
                {
                    if (this.m_thdFirmwareUpdate == null)
                    {
                        this.timerCheckVersion.Stop();
                        return;
                    }
                    if (!this.m_thdFirmwareUpdate.IsAlive)
                    {
                        ClearTipArea();
                        this.timerCheckVersion.Stop();

                        if (this.m_bFirmwareUpdateResult == true)
                        {
                            AdvanceFirmwareUpdateDone();
                        }
                        else
                        {
                            labelAdvancedFirmwareUpdateStatus.Text = m_strFirmwareUpdateFailed;
                            labelAdvancedFirmwareUpdateStatus.ForeColor = Color.Red;
                            this.Cursor = Cursors.Arrow;
                            // Exit is enabled again after a failed update so the user can leave
                            // the wizard.
                            buttonExit.Enabled = true;
                        }
                    }
                    else
                    {                        
                        // While the update runs, the help text blinks, counted in ticks through
                        // m_iLoops: the warning stays up while the counter climbs from 1 to 99,
                        // the text is cleared when it reaches 100, and the warning comes back when
                        // the cleared counter reaches 50.
                        int iMaxLoops = 100;

                        // Keeps the warning only while it is what the help label shows; any other
                        // text in the label goes to the else branch and is cleared.
                        if (this.m_iLoops < iMaxLoops && labelHelpText.Text == this.m_strFirwareUpdateTextWarning)
                        {
                            DisplayWarningMessage(this.m_strFirwareUpdateTextWarning);

                            this.m_iLoops++;
                        }
                        else
                        {
                            // Trace: a counter of 100 is reset to 0, then incremented to 1, which
                            // is below 50, so the label stays blank; later blank ticks count 2 to
                            // 49, and the tick that reaches 50 shows the warning again and
                            // restarts at 1.
                            if (this.m_iLoops >= iMaxLoops)
                            {
                                this.m_iLoops = 0;
                            }

                            this.labelHelpText.Text = "";

                            this.m_iLoops++;

                            if (this.m_iLoops >= iMaxLoops-50)
                            {
                                DisplayWarningMessage(this.m_strFirwareUpdateTextWarning);
                                this.m_iLoops = 1;
                            }
                        }
                    }
                }
                    break;
                // Wi-Fi test: progress is shown while the configuring thread runs; when it ends,
                // m_bConnectingToHAVA true means the device is checked as a client, and false
                // means m_ThrdCurrentLocation names the recovery page.
                case SetupLocation.enmTestWIFiNetwork:
                    if (this.m_thdConfiguringHAVA.IsAlive)
                    {
                        DisplayConnectionProgress(SetupLocation.enmTestWIFiNetwork);
                    }
                    else
                    {
                        // The timer is stopped before any recovery page starts, because those
                        // pages can start a new thread and restart polling.
                        timerCheckVersion.Stop();;
                        if (this.m_bConnectingToHAVA == false)
                        {
                            switch (m_ThrdCurrentLocation)
                            {
                                // After a lost connection the SSID is taken from the same control
                                // the user typed or picked it in: the available-networks list or
                                // the broadcast SSID text box.
                                case SetupLocation.ConnectionLostToHAVA:
                                        LogTrace("Connecting to HAVA lost");
                                        string strSSID = "";

                                        if (radioButtonAvailableNetworks.Checked == true)
                                        {
                                            strSSID = this.comboBoxSSID23.Text;
                                        }
                                        else
                                        {
                                            strSSID = this.textBoxBroadcastSSID.Text;
                                        }

                                        // WZCCommand(true) is called before the manual connect in
                                        // both branches that join the device's SSID.
                                        WZCCommand(true);
                                        ConnectManuallyToHAVASSID(strSSID);
                                        break;
                                    case SetupLocation.enmConnectManually:
                                        this.Network_ConnectManually();
                                        break;
                                    case SetupLocation.enmCheckWiFiSettings:
                                            this.Network_CheckWiFiSettings();
                                            break;
                                        default:
                                            break;
                            }
                        }
                        else
                        {
                            CheckHAVAasClient(true);
                        }
                    }
                   break;
				// Manual connection to the device SSID: follows the Wi-Fi test pattern, but on
				// failure it retries with the device name from m_ConfigureHAVADevice instead of an
				// SSID typed by the user.
				case SetupLocation.enmConnectManuallyToHAVASSID:
                    if (this.m_thdConfiguringHAVA.IsAlive)
                    {
                        DisplayConnectionProgress(SetupLocation.enmConnectManuallyToHAVASSID);
                    }
                    else
                    {                        
                        timerCheckVersion.Stop();
                        if (this.m_bConnectingToHAVA == false)
                        {
                            switch (m_ThrdCurrentLocation)
                            {
                                case SetupLocation.enmConnectManuallyToHAVASSID:
                                        WZCCommand(true);
                                        ConnectManuallyToHAVASSID(m_ConfigureHAVADevice.HAVAName);
                                        break;
                                case SetupLocation.enmConnectManually:
                                        this.Network_ConnectManually();
                                        break;
                                    default:
                                        break;
                            }
                        }
                        else
                        {
                            CheckHAVAasClient(true);
                        }
                    }
                   break;
				// Access point setup: a null thread leaves the timer running, so later ticks check
				// again; progress is shown while the thread runs.
				case SetupLocation.enmUseAsAP:
                    if (this.m_thdHAVAAsAP == null)
                    {
                        break;
                    }
                    if (this.m_thdHAVAAsAP.IsAlive)
                    {
                        DisplayConnectionProgress(SetupLocation.enmUseAsAP);
                    }
                    else
                    {
                        timerCheckVersion.Stop();
                        if (this.m_bConnectingToHAVA == false)
                        {
                            switch (m_ThrdCurrentLocation)
                            {
                                case SetupLocation.enmConnectManuallyToHAVA:
                                    ConnectManuallyToHAVA();
                                    break;
                                // On failed access point settings the progress display is called
                                // once more with the timer already stopped, so no further ticks
                                // follow.
                                case SetupLocation.enmSendingAPSettingsFailed:
                                    DisplayConnectionProgress(SetupLocation.enmUseAsAP);
                                    break;
                                default:
                                    break;
                            }

                        }
                        else
                        {
                            // The client check gets false here and true in both Wi-Fi cases.
                            CheckHAVAasClient(false);
                        }
                    }
					break;
				// Info tab and advanced Wi-Fi tab: the page is shown only after the thread that
				// gathers its details has ended.
				case SetupLocation.enmGatherInfoTabDetails:
				    if (!this.m_thdInfoTab.IsAlive)
				    {
				        timerCheckVersion.Stop();
				        this.ShowAdvancedInfoTab();
                    }
				    break;
				case SetupLocation.enmGatherAdvancedSetupTabDetails:
				    if (!m_thdAdvancedSetupTabDetails.IsAlive)
				    {
				        timerCheckVersion.Stop();
				        this.AdvancedWiFISetup();
                    }
				    break;
				// Video graph build: a successful build shows the advanced video tab or the main
				// video page, depending on which one asked for the build; on failure the timer
				// stops and nothing more happens here.
				case SetupLocation.enmBuildAdvancedTabVideoGraph:
				    if (!this.m_thdBuildGraph.IsAlive)
				    {
				        this.timerCheckVersion.Stop();
				        if (m_bBuildGraphSuccessful)
				        {
				            if (m_bAdvancedSettingsBuildGraph)
				            {
                                DisplayAdvancedVideoTab();
				            }
				            else
				            {
				                this.ShowVideo();
                            }
				        }
				    }
				    break;
                // Client detection: the video page opens only if the device was found; the timer
                // is not stopped in this case.
                case SetupLocation.enmHAVAAsClient:
                    if (!this.m_thdHAVAAsClient.IsAlive)
                    {
                        if (this.m_bHAVADeviceAvailable)
                        {
                            this.VideoTab();
                        }
                        else
                        {
                            HavaNotFound();
                        }
                    }
                    break;
                // Remote viewing setup: when the thread ends, true in m_bConnectingToHAVA means
                // success; otherwise m_ThrdCurrentLocation picks between the registration-failed
                // and no-internet pages.
                case SetupLocation.enmConfigRemoteViewing:
                    if (this.m_thdRemoteViewing == null)
                    {
                        this.timerCheckVersion.Stop();
                        return;
                    }
                    if (!this.m_thdRemoteViewing.IsAlive)
                    {
                        this.timerCheckVersion.Stop();
                        if (this.m_bConnectingToHAVA == false)
                        {
                            switch (m_ThrdCurrentLocation)
                            {
                                case SetupLocation.enmRegisterationFailed:
                                    RegisterationFailed();
                                    break;
                                case SetupLocation.enmNoInternetConnection:
                                    this.NoInternetConnection();
                                    break;
                                default:
                                    break;
							}
                        }
						else
						{							
							this.RemoteViewingConfiguredSuccessfully();
						}
					}						
					break;
				// These two locations have no background thread, so ticks do nothing.
				case SetupLocation.enmWirelessNetworkExists:
                    break;
                case SetupLocation.enmCustomIRCode:
                    break;
            }
        }

        /// <summary>
        /// Recorder callback: only event type 9 is handled, and its data is converted to a boolean
        /// that tells whether video is present on the current input. CheckVideoPresent reads the
        /// resulting flag after each input switch.
        /// </summary>
        private void m_Recorder_OnRecorderEvent(short shEventType, object varEventData)
        {
            if (shEventType == 9)
            {
                bool bValue = System.Convert.ToBoolean(varEventData);
                if (bValue == true)
                {
                    m_bVideoPesent = true;
                }
                else
                {
                    m_bVideoPesent = false;
                }
            }

        }

        /// <summary>
        /// Each picture slider keeps the recorder's range in two accessibility strings, with the
        /// minimum in AccessibleDescription and the maximum in AccessibleName, and scales the
        /// slider value to that range.
        /// </summary>
        private void trackBarHue_Scroll(object sender, EventArgs e)
        {
            if (m_Recorder != null)
            {
                int iTrackBarMinimum = System.Convert.ToInt32(this.trackBarHue.AccessibleDescription);
                int iTrackBarMaximum = System.Convert.ToInt32(this.trackBarHue.AccessibleName);

                // Integer math, applied step by step: with a range of 0 to 10000, (10000 - 0) /
                // 255 gives 39, so slider value 128 sends 0 + 39 * 128 = 4992.
                int iHueValue = iTrackBarMinimum + ((iTrackBarMaximum - iTrackBarMinimum) / 255) * (trackBarHue.Value);

                LogTrace("Hue : ", iHueValue.ToString());

                // The label shows the raw slider position, not the scaled value sent to the
                // recorder.
                labelHueValue.Text = trackBarHue.Value.ToString();

                m_Recorder.VideoHue = iHueValue;
            }
        }

        /// <summary>
        /// Same scaling as hue, applied to saturation.
        /// </summary>
        private void trackBarSaturation_Scroll(object sender, EventArgs e)
        {
            if (m_Recorder != null)
            {
                int iTrackBarMinimum = System.Convert.ToInt32(this.trackBarSaturation.AccessibleDescription);
                int iTrackBarMaximum = System.Convert.ToInt32(this.trackBarSaturation.AccessibleName);

                int iSaturationValue = iTrackBarMinimum + ((iTrackBarMaximum - iTrackBarMinimum)/255) * (trackBarSaturation.Value);

                LogTrace("Saturation : ", iSaturationValue.ToString());

                labelSaturationValue.Text = trackBarSaturation.Value.ToString();

                m_Recorder.VideoSaturation = iSaturationValue;
            }
        }

        /// <summary>
        /// Same scaling as hue, applied to brightness.
        /// </summary>
        private void trackBarBrightness_Scroll(object sender, EventArgs e)
        {
            if (m_Recorder != null)
            {
                int iTrackBarMinimum = System.Convert.ToInt32(this.trackBarBrightness.AccessibleDescription);
                int iTrackBarMaximum = System.Convert.ToInt32(this.trackBarBrightness.AccessibleName);

                int iBrightnessValue = iTrackBarMinimum + ((iTrackBarMaximum - iTrackBarMinimum) / 255) * (trackBarBrightness.Value);

                LogTrace("Brightness : ", iBrightnessValue.ToString());

                labelBrightnessValue.Text = trackBarBrightness.Value.ToString();

                m_Recorder.VideoBrightness = iBrightnessValue;
            }
        }

        /// <summary>
        /// Same scaling as hue, applied to contrast.
        /// </summary>
        private void trackBarContrast_Scroll(object sender, EventArgs e)
        {
            if (m_Recorder != null)
            {
                int iTrackBarMinimum = System.Convert.ToInt32(this.trackBarContrast.AccessibleDescription);
                int iTrackBarMaximum = System.Convert.ToInt32(this.trackBarContrast.AccessibleName);

                int iContrastValue = iTrackBarMinimum + ((iTrackBarMaximum - iTrackBarMinimum) /255) * (trackBarContrast.Value);

                LogTrace("Contrast : ", iContrastValue.ToString());

                labelContrastValue.Text = trackBarContrast.Value.ToString();

                m_Recorder.VideoContrast = iContrastValue;
            }
        }

        /// <summary>
        /// The slider value goes straight to SetVolumeLevel without scaling; an error is only
        /// logged, and the value is still stored as the volume to restore on input changes.
        /// </summary>
        private void trackBarAudioBalance_Scroll(object sender, EventArgs e)
        {
            if ((m_Recorder != null))
            {
                try
                {
                    m_Recorder.SetVolumeLevel(trackBarAudioBalance.Value);
                }
                catch (Exception ex)
                {
                    LogTrace(ex.Message);
                    LogError(ex);
                }

                m_iAudioVolume = trackBarAudioBalance.Value;
                // Moving the slider to its minimum ticks the mute box, and any other position
                // unticks it, so the box always matches the slider.
                if (trackBarAudioBalance.Value == trackBarAudioBalance.Minimum)
                {
                    checkBoxMuteAudio.Checked = true;
                }
                else
                {
                    checkBoxMuteAudio.Checked = false;
                }
            }
        }

        /// <summary>
        /// Switching to S-Video: the video window is hidden, the S-Video capture input is found,
        /// the recorder switches to it, volume is applied again and the video page is rebuilt only
        /// if the video standard changed.
        /// </summary>
        private void radioButtonSVideo_CheckedChanged(object sender, System.EventArgs e)
        {

            try
            {
                if ((m_Recorder != null) && (radioButtonSVideo.Checked == true))
                {
                    ShowHideVideoWindow(false);

                    uint uiCount = m_Recorder.DeviceInputCount(MMDeviceInputType.mmCapture);
                    MMDeviceInputInfo strInfo = new MMDeviceInputInfo();
                    // Takes the first capture input whose physical type is S-Video and keeps its
                    // index as text in AccessibleDescription; with no match, the index stored
                    // earlier is used.
                    for (uint n = 0; n < uiCount; n++)
                    {
                        strInfo = new MMDeviceInputInfo();
                        m_Recorder.DeviceInputGetInfo(MMDeviceInputType.mmCapture, n, out strInfo);
                        if (MINT.SVIDEO == strInfo.m_uiPhysicalType)
                        {
                            radioButtonSVideo.AccessibleDescription = System.Convert.ToString(n);
                            break;
                        }
                    }

                    // Convert.ToUInt32 throws on non-numeric text, and the outer catch then logs
                    // it, leaving the video window hidden.
                    uint uiInput = System.Convert.ToUInt32(this.radioButtonSVideo.AccessibleDescription);

                    m_Recorder.SetDeviceInput(MMDeviceInputType.mmCapture, uiInput);
                    try
                    {
                        // Volume is set again after every input switch: the volume slider's
                        // minimum when muted, otherwise the last level saved by the volume slider.
                        if (this.checkBoxMuteAudio.Checked == true)
                        {
                            m_Recorder.SetVolumeLevel(this.trackBarVolume.Minimum);
                        }
                        else
                        {
                            m_Recorder.SetVolumeLevel(m_iAudioVolume);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogTrace(ex.Message);
                        LogError(ex);
                    }

                    // Only bChange is used; the first argument false is passed to
                    // IsVideoStandardDifferent unchanged.
                    bool bForceChange = true;
                    bool bChange = false;
                    IsVideoStandardDifferent(false, ref bChange, ref bForceChange);

                    // A changed standard makes VideoTab rebuild the video page; otherwise the
                    // window hidden at the start is shown again.
                    if (bChange == true)
                    {
                        VideoTab();
                    }
                    else
                    {
                        ShowHideVideoWindow(true);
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
        /// Switching to component video: same steps as S-Video, but the input must also match the
        /// expected component input name.
        /// </summary>
        private void radioButtonComponent_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if ((m_Recorder != null) && (radioButtonComponent.Checked == true))
                {
                    ShowHideVideoWindow(false);

                    uint uiCount = m_Recorder.DeviceInputCount(MMDeviceInputType.mmCapture);
                    MMDeviceInputInfo strInfo = new MMDeviceInputInfo();
                    for (uint n = 0; n < uiCount; n++)
                    {
                        strInfo = new MMDeviceInputInfo();
                        m_Recorder.DeviceInputGetInfo(MMDeviceInputType.mmCapture, n, out strInfo);
                        // Both component physical types are accepted, and the name picks among
                        // them: m_strComponentInput always, and m_strScartComponentInput only when
                        // m_bScartVersion is set.
                        if ((MINT.COMPONENT1 == strInfo.m_uiPhysicalType) || (MINT.COMPONENT2 == strInfo.m_uiPhysicalType))
                        {
                            if ((strInfo.m_szInputName == m_strComponentInput) || ((m_bScartVersion == true) && (strInfo.m_szInputName == m_strScartComponentInput)))
                            {
                                radioButtonComponent.AccessibleDescription = System.Convert.ToString(n);
                                break;
                            }
                        }
                    }

                    uint uiInput = System.Convert.ToUInt32(this.radioButtonComponent.AccessibleDescription);

                    m_Recorder.SetDeviceInput(MMDeviceInputType.mmCapture, uiInput);
                    try
                    {
                        if (this.checkBoxMuteAudio.Checked == true)
                        {
                            m_Recorder.SetVolumeLevel(this.trackBarVolume.Minimum);
                        }
                        else
                        {
                            m_Recorder.SetVolumeLevel(m_iAudioVolume);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogTrace(ex.Message);
                        LogError(ex);
                    }


                    bool bForceChange = true;
                    bool bChange = false;
                    IsVideoStandardDifferent(false, ref bChange, ref bForceChange);

                    if (bChange == true)
                    {
                        VideoTab();
                    }
                    else
                    {
                        ShowHideVideoWindow(true);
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
        /// Switching to composite video: same steps, matched on the composite physical type plus an
        /// input name.
        /// </summary>
        private void radioButtonComposite_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if ((m_Recorder != null) && (radioButtonComposite.Checked == true))
                {
                    ShowHideVideoWindow(false);

                    uint uiCount = m_Recorder.DeviceInputCount(MMDeviceInputType.mmCapture);
                    MMDeviceInputInfo strInfo = new MMDeviceInputInfo();
                    for (uint n = 0; n < uiCount; n++)
                    {
                        strInfo = new MMDeviceInputInfo();
                        m_Recorder.DeviceInputGetInfo(MMDeviceInputType.mmCapture, n, out strInfo);
                        if (MINT.COMPOSITE == strInfo.m_uiPhysicalType)
                        {
                            // Three names are accepted: m_strCompositeInput, the literal
                            // "Composite1", and m_strScartCompositeInput for the SCART version.
                            if ((strInfo.m_szInputName == m_strCompositeInput) || ("Composite1" == strInfo.m_szInputName) || ((m_bScartVersion == true) && (strInfo.m_szInputName == m_strScartCompositeInput)))
                            {
                                radioButtonComposite.AccessibleDescription = System.Convert.ToString(n);
                                break;
                            }
                        }
                    }

                    uint uiInput = System.Convert.ToUInt32(this.radioButtonComposite.AccessibleDescription);

                    m_Recorder.SetDeviceInput(MMDeviceInputType.mmCapture, uiInput);
                    try
                    {
                        if (this.checkBoxMuteAudio.Checked == true)
                        {
                            m_Recorder.SetVolumeLevel(this.trackBarVolume.Minimum);
                        }
                        else
                        {
                            m_Recorder.SetVolumeLevel(m_iAudioVolume);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogTrace(ex.Message);
                        LogError(ex);
                    }

                    bool bForceChange = true;
                    bool bChange = false;
                    IsVideoStandardDifferent(false, ref bChange, ref bForceChange);

                    if (bChange == true)
                    {
                        VideoTab();
                    }
                    else
                    {
                        ShowHideVideoWindow(true);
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
        /// Switching to the internal tuner does no input search: it uses the index already stored
        /// in the tuner button's AccessibleDescription.
        /// </summary>
        private void radioButtonInternalTuner_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if ((m_Recorder != null) && (radioButtonInternalTuner.Checked == true))
                {
                    ShowHideVideoWindow(false);
                    uint uiInput = System.Convert.ToUInt32(this.radioButtonInternalTuner.AccessibleDescription);
                    m_Recorder.SetDeviceInput(MMDeviceInputType.mmCapture, uiInput);

                    try
                    {
                        if (this.checkBoxMuteAudio.Checked == true)
                        {
                            m_Recorder.SetVolumeLevel(this.trackBarVolume.Minimum);// setting minimum volume
                        }
                        else
                        {
                            m_Recorder.SetVolumeLevel(m_iAudioVolume);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogTrace(ex.Message);
                        LogError(ex);
                    }


                    bool bForceChange = true;
                    bool bChange = false;
                    IsVideoStandardDifferent(false, ref bChange, ref bForceChange);

                    if (bChange == true)
                    {
                        VideoTab();
                    }
                    else
                    {
                        ShowHideVideoWindow(true);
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
        /// Finds an input that carries a signal by switching the recorder to each stored input
        /// index in turn: composite, S-Video, internal tuner, then component. After each switch it
        /// waits one second so the event 9 callback can update m_bVideoPesent. The first input with
        /// video has its radio button checked, which also runs that button's switch handler, and
        /// the method returns true; otherwise it returns false. The waits block the calling thread
        /// for up to four seconds.
        /// </summary>
        private bool CheckVideoPresent()
        {
            try
            {
                if (m_Recorder != null)
                {
                    uint uiInput = System.Convert.ToUInt32(this.radioButtonComposite.AccessibleDescription);
                    m_Recorder.SetDeviceInput(MMDeviceInputType.mmCapture, uiInput);
                    Thread.Sleep(1000);
                    if (m_bVideoPesent)
                    {
                        radioButtonComposite.Checked = true;
                        return true;
                    }

                    uiInput = System.Convert.ToUInt32(this.radioButtonSVideo.AccessibleDescription);
                    m_Recorder.SetDeviceInput(MMDeviceInputType.mmCapture, uiInput);
                    Thread.Sleep(1000);
                    if (m_bVideoPesent)
                    {
                        radioButtonSVideo.Checked = true;
                        return true;
                    }

                    uiInput = System.Convert.ToUInt32(this.radioButtonInternalTuner.AccessibleDescription);
                    m_Recorder.SetDeviceInput(MMDeviceInputType.mmCapture, uiInput);
                    Thread.Sleep(1000);
                    if (m_bVideoPesent)
                    {
                        radioButtonInternalTuner.Checked = true;
                        return true;
                    }

      
                    uiInput = System.Convert.ToUInt32(this.radioButtonComponent.AccessibleDescription);
                    m_Recorder.SetDeviceInput(MMDeviceInputType.mmCapture, uiInput);
                    Thread.Sleep(1000);
                    if (m_bVideoPesent)
                    {
                        radioButtonComponent.Checked = true;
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
        /// Starts a channel scan: the TV mode comes from the antenna or cable button, with antenna
        /// as the default, and the country code is taken from m_CountryCodes at the index selected
        /// in the location combo box, so the two lists must be in the same order.
        /// </summary>
        private void buttonScanChannels_Click(object sender, System.EventArgs e)
        {
            if (m_Recorder != null)
            {
                MMTVMODE enmTVMode = MMTVMODE.mmAntenna;
                if (radioButtonAntenna.Checked == true) // if antenna checked
                {
                    enmTVMode = MMTVMODE.mmAntenna;
                }
                if (radioButtonCable.Checked == true) // if Cable checked
                {
                    enmTVMode = MMTVMODE.mmCable;
                }

                m_Recorder.TVMode = enmTVMode;

                int iSelectedIndex = comboBoxVideoLocation.SelectedIndex;
                m_Recorder.CountryCode = m_CountryCodes[iSelectedIndex];

                m_Recorder.BeginChnSurff();

            }

        }

        /// <summary>
        /// Tuner events are received but not acted on.
        /// </summary>
        private void m_Recorder_OnTVTunerEvent(short shEventType, object varEventData)
        {
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {


        }

        private void tabPageTVTuner_Click(object sender, EventArgs e)
        {

        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Start and stop button for the advanced-tab scan, with m_ScanStarted as its state.
        /// Starting resets the progress bar and sets m_bUpdateScanBarRange before ChannelTunning
        /// runs. The state flips to started, with the button relabelled and the country, format,
        /// channel and source controls locked, only if ChannelTunning returns true. A second click
        /// clears the flag, resets the progress bar and unlocks the same controls.
        /// </summary>
        private void buttonAdvancedVideoTabScan_Click(object sender, EventArgs e)
        {

            // Focus is moved to the channel list first, in both the start and stop paths.
            this.comboBoxAdvChannelList.Focus();

            if (m_ScanStarted == false)
            {

                m_bUpdateScanBarRange = true;
                this.progressBarAdvancedVideoScanChannels.Value = this.progressBarAdvancedVideoScanChannels.Minimum;
                // Start Scanning...
                if (ChannelTunning() == true)
                {
                    m_ScanStarted = true;
                    this.buttonAdvancedVideoTabScan.Text = ResourceReader.GetString("str_439");
                    this.comboBoxAdvChannelList.Enabled = false;
                    this.comboBoxAdvancedVideoCountry.Enabled = false;
                    this.comboBoxAdvancedVideoTVFormat.Enabled = false;
                    this.radioButtonAdvancedVideoAntenna.Enabled = false;
                    this.radioButtonAdvancedVideoCable.Enabled = false;
                    this.radioButtonExternalDevice.Enabled = false;
                }
            }
            else
            {
                m_ScanStarted = false;
                this.buttonAdvancedVideoTabScan.Text = ResourceReader.GetString("str_440");
                this.progressBarAdvancedVideoScanChannels.Value = this.progressBarAdvancedVideoScanChannels.Minimum;
                this.comboBoxAdvChannelList.Enabled = true;
                this.comboBoxAdvancedVideoCountry.Enabled = true;
                this.comboBoxAdvancedVideoTVFormat.Enabled = true;
                this.radioButtonAdvancedVideoAntenna.Enabled = true;
                this.radioButtonAdvancedVideoCable.Enabled = true;
                this.radioButtonExternalDevice.Enabled = true;
            }

        }
    }
}
