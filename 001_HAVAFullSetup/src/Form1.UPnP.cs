/*
 * Part of the main wizard form: it reacts to UPnP device callbacks, maps capture inputs to input
 * kinds, reads the IR blaster chip version, and edits IR key mode and key time, and it holds the
 * static thread entry points that worker threads run. The UPnP callbacks and a polling worker only
 * change m_enumUPnPStatus and a few flags, then post WM_CUSTOM_MESSAGE_UPDATE_UPNP_UI to the
 * form's own window so the UI work is queued to the form's thread. SetUPnPUIState then draws that
 * status into whichever view armed its one-shot flag. Every IR timing change reads the device info
 * for the selected input, changes one or two fields and writes the whole record back.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Net.Sockets;
using System.Net.Security;
using System.Net.NetworkInformation;
using System.Data;
using System.Text;
using System.Management;
using System.Threading;
using System.ServiceProcess;
using Microsoft.Win32;
using MnsmtdRecdr;
using HAVAConfigLib;
using HAVASrvConfigLib;
using DrvInstallCtrl;
using RemViewCnfgLib;
using System.Runtime.InteropServices.ComTypes;
using MnsnMessageBox = HAVAFullSetup.MelnoroMessage.MelnoroMessageBox;

namespace HAVAFullSetup
{
    public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
    {
        /// <summary>
        /// Static, so all Form1 instances share one value.
        /// </summary>
        static bool g_bSmoothingEnabled = false;
        /// <summary>
        /// Device name handed to the recorder as its default device ID and used to look up its
        /// video processor and filter interface in GetIRChipVersion.
        /// </summary>
        static string m_strDeviceName = "Hava Wireless Device";
        static Mutex s_Mutex = null;
        static Mutex s_ClientMutex = null;
        static string m_strStringsResourceFileName = "SetupWizardStrings";
        static string m_strBaseControlsResourceFileName = "SetupWizardControls";
        /// <summary>
        /// Worked out once, when the type is first initialized, from the folder the executable
        /// started in.
        /// </summary>
        static string m_strResourcesFilePath = Application.StartupPath + @"\Resources";
        /// <summary>
        /// Captures the UI culture of whichever thread first initializes the type, not the culture
        /// of later threads.
        /// </summary>
        static public System.Globalization.CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
        static string m_strCompanyName = "Monsoon Multimedia, Inc.";
        static string m_strHavaPlayerName = "PC Player";
        static string m_strHavaWizardName = "Setup Wizard";
        /// <summary>
        /// Registry subkey paths relative to a hive chosen by the caller; the player and wizard
        /// keys are nested under the root key string.
        /// </summary>
        static string m_strHavaRootKey = @"Monsoon Multimedia\HAVA";
        static string m_strHavaClientRootKey = @"Monsoon Multimedia\HAVA\PC Player";
        static string m_strHavaSetupWizardRootKey = @"Monsoon Multimedia\HAVA\Setup Wizard";
        /// <summary>
        /// Pairs a delegate with a name; as a struct, each copy carries its own fields.
        /// </summary>
        public struct screen
        {
            public myMethodDelegate function;
            public string name;
            public screen(myMethodDelegate f, string s)
            {
                function = f;
                name = s;
            }
        };

        /// <summary>
        /// Copies the chosen input to comboBoxVideoInputType only when the text differs, so
        /// re-selecting the current input does not set the other box again or raise its change
        /// handling a second time.
        /// </summary>
        private void cbVideoInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxVideoInputType.Text != cbVideoInput.Text)  // if changed...
            {
                // The wait cursor covers whatever work setting the other combo box triggers, since
                // that assignment runs synchronously on this thread.
                this.Cursor = Cursors.WaitCursor;
                comboBoxVideoInputType.Text = cbVideoInput.Text;
                this.Cursor = Cursors.Arrow;
            }
        }

        private void buttonLearnApply_Click(object sender, EventArgs e)
        {
            comboBoxAdvancedVideoDeviceList.Text = ResourceReader.GetString("str_582");
            DisplayTipMessage(ResourceReader.GetString("str_602"));
        }

        private partial class ThreadProcs
        {
            /// <summary>
            /// Polls for the wireless name until the reset-time window runs out, then reports the
            /// result once. GetHAVAResetTime is taken as milliseconds; with 30000 the loop runs for
            /// about 30 s at 100 ms per try, plus the time each check takes. If an exception is
            /// thrown, HAVAConnectedStatus is never called, and the error is only logged.
            /// </summary>
            public static void ThreadScanSSIDs()
            {
                Boolean bSSIDSearchSuccessful = false;
                try
                {
                    DateTime dtmNow = System.DateTime.Now;
                    // The deadline is fixed once before the loop, so slow checks use up the same
                    // window and do not extend it.
                    DateTime dtmTimeOut = dtmNow.AddMilliseconds((double)m_MainForm.GetHAVAResetTime());
                    while (dtmTimeOut > System.DateTime.Now)
                    {
                        bSSIDSearchSuccessful = m_MainForm.IsSSIDAvailable();
                        if (bSSIDSearchSuccessful)
                        {
                            m_MainForm.LogTrace("SSID found");
                            break;
                        }
                        else
                        {
                            m_MainForm.LogTrace("SSID not found");
                            Thread.Sleep(100);
                        }
                    }
                    // Called on both the found and the timed-out path, with the last check's
                    // result.
                    m_MainForm.HAVAConnectedStatus(bSSIDSearchSuccessful);
                }
                catch (Exception e)
                {
                    m_MainForm.LogTrace(e.Message);
                    m_MainForm.LogError(e);
                }
            }

            public static void LearnThread()
            {
                m_MainForm.LearnInAThread();
            }

            public static void MaintainAspectRatio()
            {
                m_MainForm.MaintainAspectRatioInAThread();
            }
            /// <summary>
            /// Must run before any other method here, because each of them dereferences the static
            /// m_MainForm that this sets.
            /// </summary>
            public static void SetForm(Form1 MainForm)
            {
                m_MainForm = MainForm;
            }

            /// <summary>
            /// The advanced update button stays disabled while ThreadFirmwareUpdate runs, so no
            /// second update can be started from it. The pause before it is enabled again happens
            /// only when the update reports success.
            /// </summary>
            public static void FirmwareUpdate()
            {
                m_MainForm.BeginInvoke((MethodInvoker)delegate { m_MainForm.buttonAdvancedFirmwareUpdate.Enabled = false; });
                Boolean bPassFlag = false;
                m_MainForm.ThreadFirmwareUpdate(ref bPassFlag);
                if (bPassFlag == true)
                {
                    System.Threading.Thread.Sleep(800);
                }
                m_MainForm.BeginInvoke((MethodInvoker)delegate { m_MainForm.buttonAdvancedFirmwareUpdate.Enabled = true; });
            }

            /// <summary>
            /// Same flow as FirmwareUpdate but for the wizard path, with no button to toggle.
            /// </summary>
            public static void FirmwareUpdatewizard()
            {
                Boolean bPassFlag = false;
                m_MainForm.ThreadFirmwareUpdateWizard(ref bPassFlag);
                if (bPassFlag == true)
                {
                    System.Threading.Thread.Sleep(800);
                }
            }

            public static void TuneChannels()
            {
                m_MainForm.ScanHAVAChannels();
            }
        }

        /// <summary>
        /// Runs when the UPnP layer reports a device. If selecting it fails, the added flag stays
        /// false, so a later UPnPInitialSearchCompleted will report that no response came.
        /// </summary>
        private void UPnPDeviceAdded()
        {
            if (m_HAVASrvConfig != null)
            {
                if (!m_HAVASrvConfig.UPnPTest_SelectDevice())
                {
                    LogErrorTrace("UPnPClient - Could not select Device");
                    return;
                }
                m_bUPnPDeviceAdded = true;
                // Any wait still running from an earlier add is aborted first, so only one waiter
                // can set the status and post the UI message.
                if (m_threadWaitForSystemUpdated != null)
                {
                    if (m_threadWaitForSystemUpdated.IsAlive == true)
                    {
                        m_threadWaitForSystemUpdated.Abort();
                    }
                }

                m_threadWaitForSystemUpdated = new Thread(new ThreadStart(ThreadProcs.WaitForSystemUpdatedEvent));
                // As a background thread it does not keep the process alive when the form closes.
                m_threadWaitForSystemUpdated.IsBackground = true;
                m_threadWaitForSystemUpdated.Start();
            }
        }

        /// <summary>
        /// Aborting the waiter stops it from reporting a result for a device that has gone away.
        /// </summary>
        private void UPnPDeviceRemoved()
        {
            m_bUPnPDeviceAdded = false;
            if (m_threadWaitForSystemUpdated != null)
            {
                if (m_threadWaitForSystemUpdated.IsAlive == true)
                {
                    m_threadWaitForSystemUpdated.Abort();
                }
            }
        }

        /// <summary>
        /// Reports failure only if no device was selected during the first search. If one was, the
        /// status is left for the system-updated wait to decide.
        /// </summary>
        private void UPnPInitialSearchCompleted()
        {
            if (!m_bUPnPDeviceAdded)
            {
                m_enumUPnPStatus = enumUPnPStatus.enumUPnPStatus_ResponseNotReceived;
                // PostMessage queues the message and returns at once, so this callback never
                // touches controls directly.
                PostMessage(this.Handle, WM_CUSTOM_MESSAGE_UPDATE_UPNP_UI, 0, 0);
            }
        }

        /// <summary>
        /// The flag is set even when there is no config object, which ends the polling in
        /// WaitForSystemUpdatedEventInAThread early; the status then keeps its previous value.
        /// </summary>
        private void UPnPDeviceSystemUpdated()
        {
            if (m_HAVASrvConfig != null)
            {
                m_enumUPnPStatus = enumUPnPStatus.enumUPnPStatus_OK;
            }
            m_bUPnPSysUpdated = true;
        }

        /// <summary>
        /// Moves the recorder from stop to record only. Any other state is left alone, so a
        /// repeated start event changes nothing.
        /// </summary>
        private void UPnPDeviceRecordingStartedEvent()
        {
            if (m_Recorder != null)
            {
                if (m_Recorder.State == MnsmtdRecdr.RECMMSTATE.RECMM_STOP)
                {
                    m_Recorder.State = MnsmtdRecdr.RECMMSTATE.RECMM_RECORD;
                }
            }
            m_bIsRecordingInProgress = true;
            // Clearing this marks the new recording state as not yet handled.
            m_bChangesForRecordingEventDone = false;
        }

        /// <summary>
        /// Returns the recorder from record to stop, except when a search restart is pending. In
        /// that case the pending flag is used up and the recorder keeps its state. Either way, the
        /// recording flags end cleared.
        /// </summary>
        private void UPnPDeviceRecordingStoppedEvent()
        {
            if (m_Recorder != null)
            {
                if (m_Recorder.State == MnsmtdRecdr.RECMMSTATE.RECMM_RECORD)
                {
                    if(m_bRestartingUPnPSearch) //restart search
                    {
                        m_bRestartingUPnPSearch = false;
                    }
                    else
                    {
                    m_Recorder.State = MnsmtdRecdr.RECMMSTATE.RECMM_STOP;
                }
            }
            }
            if (m_bRestartingUPnPSearch) //restart search
            {
                m_bRestartingUPnPSearch = false;
            }
            m_bIsRecordingInProgress = false;
            m_bChangesForRecordingEventDone = false;
        }

        private void UPnPDeviceCDSDied()
        {
            // do nothing
        }

        /// <summary>
        /// Maps the connector type reported for a capture input to the form's input kind. Any type
        /// not listed below gives tvin_none_.
        /// </summary>
        private Form1.tv_input GetHAVAInputType(MMDeviceInputInfo DeviceInputInfo)
        {
            Form1.tv_input tvinput = tv_input.tvin_none_;
            // The numeric physical type is cast through int into the form's own connector enum, so
            // the two enums must share values.
            PhysicalConnectorType physConnectorType = (Form1.PhysicalConnectorType)(int)DeviceInputInfo.m_uiPhysicalType;
            switch (physConnectorType)
            {
                case PhysicalConnectorType.PhysConn_Video_Tuner:
                    tvinput = tv_input.tvin_tuner;
                    break;
                case PhysicalConnectorType.PhysConn_Video_SVideo:
                    tvinput = tv_input.tvin_svideo;
                    break;
                case PhysicalConnectorType.PhysConn_Video_Composite:
                    tvinput = tv_input.tvin_composite;
                    // A composite input counts as the second composite when its name equals
                    // m_strAVCompositeVideoInput or the literal Composite2. Every other composite
                    // input maps to the first one.
                    if ((m_strAVCompositeVideoInput == DeviceInputInfo.m_szInputName) || ("Composite2" == DeviceInputInfo.m_szInputName))
                    {
                        tvinput = tv_input.tvin_composite_2;
                    }
                    break;
                case PhysicalConnectorType.PhysConn_Video_YRYBY:
                    tvinput = tv_input.tvin_yuv;
                    break;
                case PhysicalConnectorType.PhysConn_Video_RGB:
                    tvinput = tv_input.tvin_rgb;
                    break;
                default:
                    break;
            }
            return tvinput;
        }

        /// <summary>
        /// Draws the current UPnP status into two views, each only if its flag is set. The list
        /// block clears its flag at the end; the wizard block keeps its flag while a search runs
        /// (None or WaitingForResponse) and clears it once a result is drawn. The Advanced USB list
        /// gets a status row; the wizard page gets labels or a jump to the result handler. For the
        /// None status, both views also start a new search.
        /// </summary>
        private void SetUPnPUIState()
        {
            int nCount;
            int nIndex;
            ListViewItem UPnPAdvancedInfoItem = null;
            // A single reading of the shared status, which worker threads may change, is used for
            // the list block.
            enumUPnPStatus UPnPStatus = m_enumUPnPStatus;

            if (m_bIsAdvancedInfoUSBTab == true)
            {
                nCount = listViewAdvancedUSB.Items.Count;
                // Only the first row whose text matches the title is removed, so the list keeps at
                // most one UPnP row, provided this is the only place rows are added.
                for (nIndex = 0; nIndex < nCount; nIndex++)// remove current entry
                {
                    if (listViewAdvancedUSB.Items[nIndex].Text == ResourceReader.GetString("str_657"))//UPnPTitle
                    {
                        listViewAdvancedUSB.Items[nIndex].Remove();
                        break;
                    }
                }

                switch (UPnPStatus)
                {
                    case enumUPnPStatus.enumUPnPStatus_None:
                        UPnPAdvancedInfoItem = new ListViewItem(new string[] { ResourceReader.GetString("str_657"), ResourceReader.GetString("str_658") }, -1); //UPnPTitle, UPnPSearching
                        listViewAdvancedUSB.Items.Add(UPnPAdvancedInfoItem);
                        buttonTestUPnP.Enabled = false;
                        // The test button goes into the last column of the row just added, which
                        // is the last row because Add appends.
                        listViewAdvancedUSB.AddEmbeddedControl(buttonTestUPnP, listViewAdvancedUSB.Columns.Count - 1, listViewAdvancedUSB.Items.Count - 1, DockStyle.Right);
                        RestartUPnPSearch();
                        
                        break;
                    case enumUPnPStatus.enumUPnPStatus_OK:
                        UPnPAdvancedInfoItem = new ListViewItem(new string[] { ResourceReader.GetString("str_657"), ResourceReader.GetString("str_661") }, -1); //UPnPTitle, UPnPAvailable
                        listViewAdvancedUSB.Items.Add(UPnPAdvancedInfoItem);
                        buttonTestUPnP.Enabled = true;
                        listViewAdvancedUSB.AddEmbeddedControl(buttonTestUPnP, listViewAdvancedUSB.Columns.Count - 1, listViewAdvancedUSB.Items.Count - 1, DockStyle.Right);
                        break;
                    case enumUPnPStatus.enumUPnPStatus_ResponseNotReceived:
                        UPnPAdvancedInfoItem = new ListViewItem(new string[] { ResourceReader.GetString("str_657"), ResourceReader.GetString("str_679") }, -1); //UPnPTitle, UPnPNotAvailable
                        listViewAdvancedUSB.Items.Add(UPnPAdvancedInfoItem);
                        linkLabelUPnPProblem.Visible = true;
                        // The help link is added only in this state, which is why
                        // buttonTestUPnP_Click removes it only when leaving this state.
                        listViewAdvancedUSB.AddEmbeddedControl(linkLabelUPnPProblem, listViewAdvancedUSB.Columns.Count - 1, listViewAdvancedUSB.Items.Count - 1, DockStyle.None);
                        buttonTestUPnP.Enabled = true;
                        listViewAdvancedUSB.AddEmbeddedControl(buttonTestUPnP, listViewAdvancedUSB.Columns.Count - 1, listViewAdvancedUSB.Items.Count - 1, DockStyle.Right);
                        DisplayTipMessage(ResourceReader.GetString("str_660"));
                        break;
                    case enumUPnPStatus.enumUPnPStatus_WaitingForResponse:
                        UPnPAdvancedInfoItem = new ListViewItem(new string[] { ResourceReader.GetString("str_657"),ResourceReader.GetString("str_658") }, -1); //UPnPTitle, UPnPSearching
                        listViewAdvancedUSB.Items.Add(UPnPAdvancedInfoItem);
                        buttonTestUPnP.Enabled = false;
                        listViewAdvancedUSB.AddEmbeddedControl(buttonTestUPnP, listViewAdvancedUSB.Columns.Count - 1, listViewAdvancedUSB.Items.Count - 1, DockStyle.Right);
                        break;
                }
                m_bIsAdvancedInfoUSBTab = false;
            }

            if (m_bIsWizardUPnPPage == true)
            {
                // The status is read again because the list block may have started a search in the
                // meantime.
                UPnPStatus = m_enumUPnPStatus;
                switch (UPnPStatus)
                {
                    case enumUPnPStatus.enumUPnPStatus_None:
                        labelTitle.Text = ResourceReader.GetString("str_681");//WizardUPnPPageMessageUPnPSearching
                        labelMessage.Text = ResourceReader.GetString("str_658");//UPnPSearching
                        m_bIsWizardUPnPPage = true;
                        buttonRetry.Enabled = false;
                        RestartUPnPSearch();
                        
                        return;
                    case enumUPnPStatus.enumUPnPStatus_OK:
                        RemoteViewingConfigured();
                        break;
                    case enumUPnPStatus.enumUPnPStatus_ResponseNotReceived:
                        UPnPProblem();
                        break;
                    case enumUPnPStatus.enumUPnPStatus_WaitingForResponse:
                        labelTitle.Text = ResourceReader.GetString("str_681");//WizardUPnPPageMessageUPnPSearching
                        labelMessage.Text = ResourceReader.GetString("str_658");//UPnPSearching
                        m_bIsWizardUPnPPage = true;
                        buttonRetry.Enabled = false;
                        return;
                }
                m_bIsWizardUPnPPage = false;
            }
        }

        /// <summary>
        /// Starts a new UPnP test from the Advanced USB tab. It shows a searching row at once and
        /// arms m_bIsAdvancedInfoUSBTab, so the next SetUPnPUIState call replaces that row with the
        /// result.
        /// </summary>
        private void buttonTestUPnP_Click(object sender, EventArgs e)
        {
            //start search again
            ClearTipArea();
            // Removes the help link embedded for the no-response state before its row is removed.
            if (m_enumUPnPStatus == enumUPnPStatus.enumUPnPStatus_ResponseNotReceived)
            {
                listViewAdvancedUSB.RemoveEmbeddedControl(linkLabelUPnPProblem);
            }
            int nCount;
            int nIndex;

            nCount = listViewAdvancedUSB.Items.Count;
            for (nIndex = 0; nIndex < nCount; nIndex++)// remove current entry
            {
                if (listViewAdvancedUSB.Items[nIndex].Text == ResourceReader.GetString("str_657"))//UPnPTitle
                {
                    listViewAdvancedUSB.Items[nIndex].Remove();
                    break;
                }
            }

            tabPageUSBInfo.Focus();

            m_bIsAdvancedInfoUSBTab = true;

            ListViewItem UPnPAdvancedInfoItem = null;
            UPnPAdvancedInfoItem = new ListViewItem(new string[] { ResourceReader.GetString("str_657"), ResourceReader.GetString("str_658") }, -1); //UPnPTitle, UPnPSearching
            listViewAdvancedUSB.Items.Add(UPnPAdvancedInfoItem);
            // Stays disabled until SetUPnPUIState draws an OK or no-response result, which enables
            // it again.
            buttonTestUPnP.Enabled = false;
            listViewAdvancedUSB.AddEmbeddedControl(buttonTestUPnP, listViewAdvancedUSB.Columns.Count - 1, listViewAdvancedUSB.Items.Count - 1, DockStyle.Right);
            RestartUPnPSearch();
        }

        private void linkLabelUPnPProblem_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(helpForm, helpProvider1.HelpNamespace, "USB_Recording.htm");
        }

        private void linkLabelAdditionalHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(helpForm, helpProvider1.HelpNamespace, "USB_Recording.htm");
        }

        /// <summary>
        /// Finds the IR blaster chip type by opening a temporary recorder on the device, giving its
        /// filter interface to the IR layer and matching the reported library and software versions
        /// against a table. Failures are only logged and the steps go on, so a failed GetVersion
        /// leaves both strings empty, and the chip type then stays empty unless a table entry has
        /// empty versions. Ends by closing the recorder and re-creating the service config, so any
        /// earlier IR interface state is dropped.
        /// </summary>
        private void GetIRChipVersion()
        {
            MnsmtdRecdr.CMonsnRecorderClass rec = new MnsmtdRecdr.CMonsnRecorderClass();
            rec.SetInstallFolderPath(Application.StartupPath);
            rec.ModeDefault = MnsmtdRecdr.MMRECMODE.MMMODE_NTSC;
            rec.DefaultDeviceID = m_strDeviceName;
            rec.Init((Int32)pictureBoxPreview.Handle);

            rec.GetVideoProc(m_strDeviceName);
            rec.Mode = MnsmtdRecdr.MMRECMODE.MMMODE_NTSC;

            object pObj = null;
            // FindInterface fills pObj, which InitIRInterface needs.
            rec.FindInterface(m_strDeviceName, out pObj);			// this should get filter interface

            System.Boolean bIsOpen = false;
            // Closes any IR interface already open, so the next init starts from this recorder's
            // filter.
            m_HAVASrvConfig.UnInitIRInterface(ref bIsOpen);

            bool bResult = m_HAVASrvConfig.InitIRInterface(pObj);
            if (!bResult)
            {
                LogErrorTrace("InitIRInterface Failed");
            }

            string strLibraryVersion = "";
            string strSoftwareVersion = "";
            bResult = m_HAVASrvConfig.GetVersion(ref strLibraryVersion, ref strSoftwareVersion);
            if (!bResult)
            {
                LogErrorTrace("GetVersion() Failed");
            }

            m_strHAVAIRBlasterVersion = "";
            // The three version arrays are parallel, with the same index describing one chip. The
            // loop is bounded by the chip-type array, so the other two must be at least as long.
            // The first entry whose two versions both match wins.
            for (int nIndex = 0; nIndex < m_sIRBlasterChipTypes.Length; nIndex++)
            {
                if (strLibraryVersion == m_sIRBlasterLibraryVersion[nIndex] && strSoftwareVersion == m_sIRBlasterSoftwareVersion[nIndex])
                {
                    m_strHAVAIRBlasterVersion = m_sIRBlasterChipTypes[nIndex];
                    break;
                }
            }

            rec.Uninit();
            UninitHAVASrv();
            InitHAVASrv();
        }

        /// <summary>
        /// Checked selects key mode 1 and unchecked selects mode 0, each with the current key time.
        /// The choice is saved by reading the device info for the selected input, setting the
        /// fields and writing the record back. If the read fails, nothing is written and only the
        /// controls change.
        /// </summary>
        private void checkBoxLearnCommandDuration_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLearnCommandDuration.Checked == true)
            {
                // continuous mode
                m_iSelectedIRKeyMode = IR_KEY_MODE_CONTINUOUS;
                HAVASrvConfigLib.tag_irb_devinfo DeviceInfo = new HAVASrvConfigLib.tag_irb_devinfo();
                uint m_uiEEPROMIRDefCount = 0;
                uint uiEEPROMTotalSize = 0;

                if (m_HAVASrvConfig.GetDeviceInfo2((Int32)m_iHAVASelectedInput, ref DeviceInfo, ref m_uiEEPROMIRDefCount, ref uiEEPROMTotalSize, true))
                {
                    DeviceInfo.send_key_mode = m_iSelectedIRKeyMode;
                    DeviceInfo.send_key_time = m_iSelectedIRKeyTime;
                    if (m_HAVASrvConfig.SetDeviceInfo2(ref DeviceInfo, m_uiEEPROMIRDefCount, uiEEPROMTotalSize, true))
                    {
                        LogTrace("IR Key Mode set to IR_KEY_MODE_CONTINUOUS with IR Key Time " + m_iSelectedIRKeyTime.ToString() + "ms successfully.");
                    }
                    else
                    {
                        LogTrace("IR Key Mode could not be set to IR_KEY_MODE_CONTINUOUS with IR Key Time " + m_iSelectedIRKeyTime.ToString() + "ms.");
                    }
                }

                labelLearnCommandDuration.Enabled = true;
                // TrackBar.Value throws when set outside its range, so m_iSelectedIRKeyTime must
                // lie between 10 and 900 when this runs.
                trackBarLearnCommandDuration.SetRange(10, 900);
                trackBarLearnCommandDuration.SmallChange = 1;
                trackBarLearnCommandDuration.Value = (int)m_iSelectedIRKeyTime;
                trackBarLearnCommandDuration.Enabled = true;
                // Two track bars share one spot; whichever is brought to the front is the one the
                // user sees.
                trackBarLearnCommandDuration.BringToFront();
                tcctrackbarLearnCommandDuration.SendToBack();
                labelLearnCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();
                buttonLearnCommandDurationHelp.Enabled = true;
            }
            else
            {
                // minframes mode
                m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;

                HAVASrvConfigLib.tag_irb_devinfo DeviceInfo = new HAVASrvConfigLib.tag_irb_devinfo();
                uint m_uiEEPROMIRDefCount = 0;
                uint uiEEPROMTotalSize = 0;

                if (m_HAVASrvConfig.GetDeviceInfo2((Int32)m_iHAVASelectedInput, ref DeviceInfo, ref m_uiEEPROMIRDefCount, ref uiEEPROMTotalSize, true))
                {
                    DeviceInfo.send_key_mode = m_iSelectedIRKeyMode;
                    DeviceInfo.send_key_time = m_iSelectedIRKeyTime;
                    if (m_HAVASrvConfig.SetDeviceInfo2(ref DeviceInfo, m_uiEEPROMIRDefCount, uiEEPROMTotalSize, true))
                    {
                        LogTrace("IR Key Mode set to IR_KEY_MODE_MINFRAMES with IR Key Time " + m_iSelectedIRKeyTime.ToString() + "ms successfully.");
                    }
                    else
                    {
                        LogTrace("IR Key Mode could not be set to IR_KEY_MODE_MINFRAMES with IR Key Time " + m_iSelectedIRKeyTime.ToString() + "ms.");
                    }
                }

                labelLearnCommandDuration.Enabled = false;
                trackBarLearnCommandDuration.Enabled = false;
                trackBarLearnCommandDuration.SendToBack();
                tcctrackbarLearnCommandDuration.BringToFront();
                labelLearnCommandDurationValue.Text = "";
                buttonLearnCommandDurationHelp.Enabled = false;
            }
        }

        /// <summary>
        /// Only the key time is changed in the record read from the device, so the key mode stored
        /// there stays as it is. Each scroll step writes to the device once.
        /// </summary>
        private void trackBarLearnCommandDuration_Scroll(object sender, EventArgs e)
        {
            // The value fits in a short because the range set when the box is checked is 10 to
            // 900.
            m_iSelectedIRKeyTime = (short)trackBarLearnCommandDuration.Value;
            labelLearnCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();

            HAVASrvConfigLib.tag_irb_devinfo DeviceInfo = new HAVASrvConfigLib.tag_irb_devinfo();
            uint m_uiEEPROMIRDefCount = 0;
            uint uiEEPROMTotalSize = 0;

            if (m_HAVASrvConfig.GetDeviceInfo2((Int32)m_iHAVASelectedInput, ref DeviceInfo, ref m_uiEEPROMIRDefCount, ref uiEEPROMTotalSize, true))
            {
                DeviceInfo.send_key_time = m_iSelectedIRKeyTime;
                if (m_HAVASrvConfig.SetDeviceInfo2(ref DeviceInfo, m_uiEEPROMIRDefCount, uiEEPROMTotalSize, true))
                {
                    LogTrace("IR Key Time set to " + m_iSelectedIRKeyTime.ToString() + "ms successfully.");
                }
                else
                {
                    LogTrace("IR Key Time could not be set to " + m_iSelectedIRKeyTime.ToString() + "ms.");
                }
            }
        }

        private void trackBarLearnCommandDuration_MouseMove(object sender, MouseEventArgs e)
        {
            // The tooltip is set up again on every mouse move; the values are the same each time,
            // so this only refreshes them.
            m_IRBlasterLearnSendKeyTimeToolTip.AutoPopDelay = 5000;
            m_IRBlasterLearnSendKeyTimeToolTip.InitialDelay = 250;
            m_IRBlasterLearnSendKeyTimeToolTip.ReshowDelay = 50;
            m_IRBlasterLearnSendKeyTimeToolTip.ShowAlways = true;
            m_IRBlasterLearnSendKeyTimeToolTip.SetToolTip(trackBarLearnCommandDuration, ResourceReader.GetString("str_697"));
        }

        private void tcctrackbarLearnCommandDuration_MouseMove(object sender, MouseEventArgs e)
        {
            m_IRBlasterLearnSendKeyTimeToolTip.AutoPopDelay = 5000;
            m_IRBlasterLearnSendKeyTimeToolTip.InitialDelay = 250;
            m_IRBlasterLearnSendKeyTimeToolTip.ReshowDelay = 50;
            m_IRBlasterLearnSendKeyTimeToolTip.ShowAlways = true;
            m_IRBlasterLearnSendKeyTimeToolTip.SetToolTip(tcctrackbarLearnCommandDuration, ResourceReader.GetString("str_697"));
        }

        private void buttonLearnCommandDurationHelp_Click(object sender, EventArgs e)
        {
        }

        private void buttonLearnCommandDurationHelp_MouseMove(object sender, MouseEventArgs e)
        {
            m_IRBlasterLearnSendKeyTimeToolTip.AutoPopDelay = 5000;
            m_IRBlasterLearnSendKeyTimeToolTip.InitialDelay = 250;
            m_IRBlasterLearnSendKeyTimeToolTip.ReshowDelay = 50;
            m_IRBlasterLearnSendKeyTimeToolTip.ShowAlways = true;
            m_IRBlasterLearnSendKeyTimeToolTip.SetToolTip(buttonLearnCommandDurationHelp, ResourceReader.GetString("str_697"));
        }
        
        private void tccbuttonLearnCommandDurationHelp_MouseMove(object sender, MouseEventArgs e)
        {
            m_IRBlasterLearnSendKeyTimeToolTip.AutoPopDelay = 5000;
            m_IRBlasterLearnSendKeyTimeToolTip.InitialDelay = 250;
            m_IRBlasterLearnSendKeyTimeToolTip.ReshowDelay = 50;
            m_IRBlasterLearnSendKeyTimeToolTip.ShowAlways = true;
            m_IRBlasterLearnSendKeyTimeToolTip.SetToolTip(tccbuttonLearnCommandDurationHelp, ResourceReader.GetString("str_697"));
        }

        /// <summary>
        /// Same read-modify-write as the learn-page slider. It shares m_iSelectedIRKeyTime with
        /// that slider, so a change here also sets the value shown there next time.
        /// </summary>
        private void trackBarCommandDuration_Scroll(object sender, EventArgs e)
        {
            m_iSelectedIRKeyTime = (short)trackBarCommandDuration.Value;
            labelCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();

            HAVASrvConfigLib.tag_irb_devinfo DeviceInfo = new HAVASrvConfigLib.tag_irb_devinfo();
            uint m_uiEEPROMIRDefCount = 0;
            uint uiEEPROMTotalSize = 0;

            if (m_HAVASrvConfig.GetDeviceInfo2((Int32)m_iHAVASelectedInput, ref DeviceInfo, ref m_uiEEPROMIRDefCount, ref uiEEPROMTotalSize, true))
            {
                DeviceInfo.send_key_time = m_iSelectedIRKeyTime;
                if (m_HAVASrvConfig.SetDeviceInfo2(ref DeviceInfo, m_uiEEPROMIRDefCount, uiEEPROMTotalSize, true))
                {
                    LogTrace("IR Key Time set to " + m_iSelectedIRKeyTime.ToString() + "ms successfully.");
                }
                else
                {
                    LogTrace("IR Key Time could not be set to " + m_iSelectedIRKeyTime.ToString() + "ms.");
                }
            }
        }

        private void trackBarCommandDuration_MouseMove(object sender, MouseEventArgs e)
        {
            m_IRBlasterSendKeyTimeToolTip.AutoPopDelay = 5000;
            m_IRBlasterSendKeyTimeToolTip.InitialDelay = 250;
            m_IRBlasterSendKeyTimeToolTip.ReshowDelay = 50;
            m_IRBlasterSendKeyTimeToolTip.ShowAlways = true;
            m_IRBlasterSendKeyTimeToolTip.SetToolTip(trackBarCommandDuration, ResourceReader.GetString("str_694"));
        }

        private void buttonCommandDurationHelp_Click(object sender, EventArgs e)
        {
        }

        private void buttonCommandDurationHelp_MouseMove(object sender, MouseEventArgs e)
        {
            m_IRBlasterSendKeyTimeToolTip.AutoPopDelay = 5000;
            m_IRBlasterSendKeyTimeToolTip.InitialDelay = 250;
            m_IRBlasterSendKeyTimeToolTip.ReshowDelay = 50;
            m_IRBlasterSendKeyTimeToolTip.ShowAlways = true;
            m_IRBlasterSendKeyTimeToolTip.SetToolTip(buttonCommandDurationHelp, ResourceReader.GetString("str_694"));
        }

        /// <summary>
        /// Tries the next IR code with the same command. With fewer than two codes it does nothing.
        /// Past the last code, it asks whether to wrap around; with 3 codes at index 2, Yes moves
        /// to index 0 and runs the test.
        /// </summary>
        private void buttonVideoIRTestNextCode_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxIRCode.Items.Count < 2)
                {
                    return;
                }
                if (comboBoxIRCode.SelectedIndex < comboBoxIRCode.Items.Count - 1)
                {
                    // While this flag is set, comboBoxIRCommands_SelectedIndexChanged, if raised
                    // during the test, does not overwrite the remembered command.
                    m_bTryingNextCodeWithSameCommand = true;
                    comboBoxIRCode.SelectedIndex += 1;
                    buttonVideoIRTest_Click(sender, e);
                    m_bTryingNextCodeWithSameCommand = false;
                }
                else
                {
                    DialogResult dr = ShowMessage(ResourceReader.GetString("str_696"), ResourceReader.GetString("wizard_name"), MnsnMessageBox.enmButtons.enmYesNO);
                    if (dr == DialogResult.Yes)
                    {
                        m_bTryingNextCodeWithSameCommand = true;
                        comboBoxIRCode.SelectedIndex = 0;
                        buttonVideoIRTest_Click(sender, e);
                        m_bTryingNextCodeWithSameCommand = false;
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
        /// Advanced-tab version of the next-code step, with the same flag handling and wrap-around
        /// prompt.
        /// </summary>
        private void buttonAdvancedVideoTestNextCode_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxAdvancedVideoIRCode.Items.Count < 2)
                {
                    return;
                }
                if (comboBoxAdvancedVideoIRCode.SelectedIndex < comboBoxAdvancedVideoIRCode.Items.Count - 1)
                {
                    m_bTryingNextCodeWithSameCommand = true;
                    comboBoxAdvancedVideoIRCode.SelectedIndex += 1;
                    buttonAdvancedVideoTest_Click(sender, e);
                    m_bTryingNextCodeWithSameCommand = false;
                }
                else
                {
                    DialogResult dr = ShowMessage(ResourceReader.GetString("str_696"), ResourceReader.GetString("wizard_name"), MnsnMessageBox.enmButtons.enmYesNO);
                    if (dr == DialogResult.Yes)
                    {
                        m_bTryingNextCodeWithSameCommand = true;
                        comboBoxAdvancedVideoIRCode.SelectedIndex = 0;
                        buttonAdvancedVideoTest_Click(sender, e);
                        m_bTryingNextCodeWithSameCommand = false;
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
        /// A non-empty command records the user's choice, unless a next-code test is running, and
        /// enables testing. An empty one shows a message built from the last command and the device
        /// code and disables the test button.
        /// </summary>
        private void comboBoxIRCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxIRCommands.Text.Length > 0)
            {
                if (!m_bTryingNextCodeWithSameCommand)
                {
                    m_strIRLastSelectedCommand = comboBoxIRCommands.Text;
                }
                buttonVideoIRTest.Enabled = true;
            }
            else
            {
                string strMessage = string.Format(ResourceReader.GetString("str_695"), m_strIRLastSelectedCommand, m_stHAVADeviceCode);
                ShowMessage(strMessage, ResourceReader.GetString("wizard_name"), MnsnMessageBox.enmButtons.enmOK);
                buttonVideoIRTest.Enabled = false;
            }
        }

        /// <summary>
        /// Advanced-tab version of the command handler, sharing the same remembered command and
        /// flag.
        /// </summary>
        private void comboBoxAdvancedVideoButtons_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxAdvancedVideoButtons.Text.Length > 0)
            {
                if (!m_bTryingNextCodeWithSameCommand)
                {
                    m_strIRLastSelectedCommand = comboBoxAdvancedVideoButtons.Text;
                }
                buttonAdvancedVideoTest.Enabled = true;
            }
            else
            {
                string strMessage = string.Format(ResourceReader.GetString("str_695"), m_strIRLastSelectedCommand, m_stHAVADeviceCode);
                ShowMessage(strMessage, ResourceReader.GetString("wizard_name"), MnsnMessageBox.enmButtons.enmOK);
                buttonAdvancedVideoTest.Enabled = false;
            }
        }

        /// <summary>
        /// Waits up to 15 s for UPnPDeviceSystemUpdated to set m_bUPnPSysUpdated, checking every
        /// 100 ms, then posts the result to the UI. Because it sleeps before the first check, it
        /// always waits at least 100 ms. If the flag is set after 2.3 s, the loop ends by about 2.4
        /// s and the status becomes OK.
        /// </summary>
        private void WaitForSystemUpdatedEventInAThread()
        {
                DateTime dtmNow = System.DateTime.Now;
                DateTime dtmTimeOut = dtmNow.AddSeconds(15);
                do
                {
                    Thread.Sleep(100);
                    dtmNow = System.DateTime.Now;
            } while (dtmTimeOut > dtmNow && m_bUPnPSysUpdated == false);

            // The flag is checked again after the loop, so a flag set in the same moment the
            // deadline passes still counts as success.
            if (m_bUPnPSysUpdated)
            {
                m_enumUPnPStatus = enumUPnPStatus.enumUPnPStatus_OK;
            }
            else
            {
                m_enumUPnPStatus = enumUPnPStatus.enumUPnPStatus_ResponseNotReceived;
            }
            PostMessage(this.Handle, WM_CUSTOM_MESSAGE_UPDATE_UPNP_UI, 0, 0);
        }
    }
}
