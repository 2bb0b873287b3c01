/*
 * Drives part of the setup wizard's main form: custom infrared code selection and testing,
 * software and firmware version checks, firmware installation, wireless mode and security options,
 * and context help per information tab. Version checks and firmware updates run on background
 * threads, and their results reach the form through shared fields such as m_VersionCheck,
 * m_bNewVersionAvailable, m_bInternetConnected and m_bVersionCheckError.
 * NewVersionAvailableResults and HAVAConnectedStatus then turn those fields into label text and
 * button states. The IR handlers chain in order: the type combo fills brands, the brand combo
 * fills codes, the code combo loads commands, and the test button sends one command. All of them
 * share m_iSelectedDeviceType, m_strSelectedDeviceType and m_iSelectedDeviceId.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HAVAFullSetup.MelnoroMessage;


namespace HAVAFullSetup
{
	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{

        /// <summary>
        /// This handles the event when Custom IR code is selected.
        /// </summary>
     
        private void comboBoxCustomIRCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clearing the list raises this event with index -1, so there is nothing to load.
            if(comboBoxCustomIRCode.SelectedIndex == -1)
                return;
            try
            {
                // The flag is set before any step that can throw, so it stays true even when
                // loading the code's commands fails.
                m_bDeviceVerified = true;
                //Check whether Advanced/Standard tab
                if(comboBoxCustomIRType.Text == m_strCustomIRType)
                {
                    // In all-devices mode the type comes from the chosen code, because no type
                    // combo entry narrows it. m_iIRAllDeviceTypes and m_iIRAllDeviceTypesRepChar
                    // run parallel to the code list, and the count check keeps the index inside
                    // both.
                    if (comboBoxCustomIRCode.Items.Count > 0 && 
                        comboBoxCustomIRCode.SelectedIndex != -1 &&
                        m_iIRAllDeviceTypes.Count > comboBoxCustomIRCode.SelectedIndex)
                    {
                        m_iSelectedDeviceType = Convert.ToUInt32(m_iIRAllDeviceTypes[comboBoxCustomIRCode.SelectedIndex]);
                        m_strSelectedDeviceType = m_iIRAllDeviceTypesRepChar[comboBoxCustomIRCode.SelectedIndex].ToString();
                    }
                }

                uint iDeviceType = m_iSelectedDeviceType;
                // The first character of the code text is dropped and the rest is parsed as the
                // numeric device index. For a code shown as "X1234" the index is 1234. Text that
                // is not a number throws, and the catch below logs it.
                string srtDeviceIndex = comboBoxCustomIRCode.Text.Remove(0,1);

                uint iDeviceIndex = Convert.ToUInt32(srtDeviceIndex);
                m_iSelectedDeviceId = iDeviceIndex;

                string strIRType = "";
                GetIRTypeString(ref strIRType);
                // The command file is looked up next to the executable as "<code text>_<IR
                // type>.bin", for example "X1234_<type>.bin" for the code above.
                string strFilePath = Application.StartupPath+@"\"+comboBoxCustomIRCode.Text+"_"+strIRType+".bin";
                LogTrace("File Path to upload",strFilePath);
                // UploadDeviceFile is tried first. Only when it returns false does the built-in
                // command table fill the list, and that fallback clears bDeviceCommands when the
                // device has no commands.
                if (!UploadDeviceFile(iDeviceType,m_iSelectedDeviceId,strFilePath,ref comboBoxCustomIRControlCommands))
                {
                    bool bDeviceCommands = true;
                    AddSupportedCommands(iDeviceType, iDeviceIndex, ref comboBoxCustomIRControlCommands, ref bDeviceCommands);
                    if (!bDeviceCommands)
                    {
                        ShowMessage(ResourceReader.GetString("str_467"), ResourceReader.GetString("str_err"), MelnoroMessageBox.enmButtons.enmOK);
                        LogErrorTrace("Device Not Supported on HAVA");
                        // The device-not-found message is only shown on the IR blaster page or at
                        // the device details step; elsewhere the message box and log entry are all
                        // the user gets.
                        TabPage SelectedTab = tabControlAdvancedVideoSettings.SelectedTab;
                        // Check if the tab is infrared tab                                                 //+v1.6.3.60
                        if(SelectedTab.Equals(tabPageAdvancedVideoIRBlaster)) //+v1.3.60.4               
                        {
                            DisplayErrorMessage(m_strDeviceNotFound);
                        }
                        // Check if the tab is device details                                                //+v1.6.3.60
                        else if(m_Setuplocation == SetupLocation.enmDeviceDetails) //+v1.3.60.4
                        {
                            DisplayErrorMessage(m_strDeviceNotFound);
                        }
                        
                    }
                }
                if(m_Setuplocation == SetupLocation.enmDeviceDetails)
                {
                    DisplayTipMessage(ResourceReader.GetString("str_594")); //+v1.6.3.60
                }
                // This runs whether commands came from the file or from the fallback, so the
                // visible command list always follows the show-all checkbox.
                AddCommandList(ref comboBoxCustomIRControlCommands,checkBoxShowAllIRButtons.Checked);
                
            }
            catch(Exception exp)
            {
                LogTrace(exp.Message);
                LogError(exp);
            }
        }

        /// <summary>
        /// Starts a software version check. m_VersionCheck tells NewVersionAvailableResults to
        /// update the software labels when the results arrive.
        /// </summary>
        private void buttonAdvancedSoftwareVersionCheck_Click(object sender, System.EventArgs e)
        {
            linkLabelAdvancedSoftwareLink.Visible = false;
            if(m_VersionCheck == SetupCheckVersion.enmCheckVersionUpdateFirmWare && !buttonCheckFirmwareUpdates.Enabled)
            {
                buttonCheckFirmwareUpdates.Enabled = true;
                labelAdvancedFirmwareUpdateNewVersionAvailable.Text = "";
            }
            m_VersionCheck = SetupCheckVersion.enmCheckVersionSetup;
            labelAdvancedSoftwareNewVersion.Text = ResourceReader.GetString("str_429");
         
            // The button stays disabled until NewVersionAvailableResults re-enables it in the
            // matching branch, or until a firmware check started meanwhile does.
            buttonAdvancedSoftwareVersionCheck.Enabled = false;
            if(m_thdCheckVersion != null && m_thdCheckVersion.IsAlive==true)
            {
                // Waits at most 10 ms for an earlier check thread, then starts a new one whether
                // or not the old one has finished.
                m_thdCheckVersion.Join(10);
            }
            CheckAdvancedNewVersion();    
        }

        /// <summary>
        /// Same flow as the software check, but m_VersionCheck selects the firmware branch of
        /// NewVersionAvailableResults.
        /// </summary>
        private void buttonCheckFirmwareUpdates_Click(object sender, System.EventArgs e)
        {
            linkLabelFirmwareUpdate.Visible = false;
            if(m_VersionCheck == SetupCheckVersion.enmCheckVersionSetup && !buttonAdvancedSoftwareVersionCheck.Enabled)
            {
                buttonAdvancedSoftwareVersionCheck.Enabled = true;
                labelAdvancedSoftwareNewVersion.Text = "";
            }
            m_VersionCheck = SetupCheckVersion.enmCheckVersionUpdateFirmWare;
            labelAdvancedFirmwareUpdateNewVersionAvailable.Text = ResourceReader.GetString("str_429");
            buttonCheckFirmwareUpdates.Enabled = false;
            if(m_thdCheckVersion != null && m_thdCheckVersion.IsAlive == true)
            {
                m_thdCheckVersion.Join(10);
            }
            CheckAdvancedNewVersion();    
        }

        /// <summary>
        /// Starts the version check on a background thread and starts the polling timer. The wait
        /// cursor set here is reset in NewVersionAvailableResults, or right away if starting fails.
        /// It always returns true.
        /// </summary>
        private bool CheckAdvancedNewVersion()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                m_thdCheckVersion = new Thread(new ThreadStart(ThreadCheckVersion));
                // As a background thread it does not keep the process alive when the form closes.
                m_thdCheckVersion.IsBackground = true;
                m_thdCheckVersion.Start();

                timerCheckHAVA.Start();
                IsNewVersionAvailable();
            }
            catch (Exception e)
            {
                Cursor = Cursors.Arrow;
                LogTrace(e.Message);
                LogError(e);
            }

            return true;
        }


        /// <summary>
        /// Turns the result flags into UI text for whichever check m_VersionCheck names. The
        /// check's button is re-enabled first in both branches, so the user can retry whatever the
        /// result.
        /// </summary>
        private bool NewVersionAvailableResults()
        {
            try
            {
                Cursor=Cursors.Arrow;
                switch(m_VersionCheck)
                {
                    case SetupCheckVersion.enmCheckVersionUpdateFirmWare:
                        buttonCheckFirmwareUpdates.Enabled = true;
                        // The install button is hidden up front and only shown again when newer
                        // firmware was found.
                        buttonAdvancedFirmwareUpdate2.Enabled = false;
                        buttonAdvancedFirmwareUpdate2.Visible = false;
                        if(m_bNewVersionAvailable == true)
                        {
                            linkLabelFirmwareUpdate.Visible = false;
                            linkLabelFirmwareUpdate.Enabled = false;					
                            string strMajor = "";
                            string strMinor = "";
                            m_strNewVersion = m_strNewFirmwareVersion;
                            // m_strNewVersion is passed by ref and may be rewritten, while the
                            // label below shows m_strNewFirmwareVersion as it stands.
                            GetFirmwareVersionString(ref m_strNewVersion,ref strMajor,ref strMinor);

                            labelAdvancedFirmwareUpdateNewVersionAvailable.Text = ResourceReader.GetString("str_552");
                            labelAdvancedFirmwareUpdateNewVersionAvailable.Text += m_strNewFirmwareVersion;
						
						

                            concatLabels(labelAdvancedFirmwareUpdateNewVersionAvailable, buttonAdvancedFirmwareUpdate2);
						
                            buttonAdvancedFirmwareUpdate2.Visible = true;
                            buttonAdvancedFirmwareUpdate2.Enabled = true;

						
                        }
                        else
                        {
                            // With no connection the method breaks before m_bVersionCheckError is
                            // cleared, so an earlier error flag carries over to the next check.
                            if(!m_bInternetConnected) 
                            {
                                labelAdvancedFirmwareUpdateNewVersionAvailable.Text = ResourceReader.GetString("str_20");
                                break;
                            }
                            if(m_bVersionCheckError)
                            {
                                labelAdvancedFirmwareUpdateNewVersionAvailable.Text = ResourceReader.GetString("str_691");
                             
                            }
                            else
                            {
                                labelAdvancedFirmwareUpdateNewVersionAvailable.Text = ResourceReader.GetString("str_480")+" ";
                            }
                            // The error flag is reset after it has been shown once, so the next
                            // check starts clean.
                            m_bVersionCheckError = false;
                        }                    
                        break;
                    case SetupCheckVersion.enmCheckVersionSetup:
                        buttonAdvancedSoftwareVersionCheck.Enabled = true;
                        if(m_bNewVersionAvailable == true)
                        {
                            // The download link is only shown when a newer setup version exists;
                            // every other outcome hides it.
                            linkLabelAdvancedSoftwareLink.Visible = true;
                            linkLabelAdvancedSoftwareLink.Enabled = true;
						
                            labelAdvancedSoftwareNewVersion.Text  = string.Format(ResourceReader.GetString("str_564"), m_strNewVersion);
						
                            concatLabels(labelAdvancedSoftwareNewVersion, linkLabelAdvancedSoftwareLink); 
						
                        }
                        else
                        {
                            linkLabelAdvancedSoftwareLink.Visible = false;
                            if(!m_bInternetConnected) 
                            {
                                labelAdvancedSoftwareNewVersion.Text = ResourceReader.GetString("str_20");
                                break;
                            }
                            if(m_bVersionCheckError)
                            {
                                labelAdvancedSoftwareNewVersion.Text = ResourceReader.GetString("str_691");
                            }
                            else
                            {
                                labelAdvancedSoftwareNewVersion.Text = ResourceReader.GetString("str_481");
                            }
                            m_bVersionCheckError = false;
                        }
                        break;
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
        /// Copies the downloaded firmware path into the image label, then reuses the manual update
        /// handler, so the same validation and worker thread run as for a file the user picked.
        /// </summary>
        private void buttonAdvancedFirmwareUpdate2_Click(object sender, System.EventArgs e)
        {
            // Set the firmware image path 
            labelFirmwarimage.Text = m_strNewFirmwareFilePath;

            // Proceed to update
            buttonAdvancedFirmwareUpdate_Click(sender,e);
        }

        private void buttonAdvancedFirmwareUpdate_Click(object sender, System.EventArgs e)
        {
            int iFileType = -1;
            // ValidateFirmwareFile reports the file's type through iFileType. On failure the path
            // is cleared and focus goes back to the image picker, so nothing starts.
            if(!ValidateFirmwareFile(labelFirmwarimage.Text,ref iFileType))
            {
                labelFirmwarimage.Text = "";
                buttonSelectFirmwareImage.Focus();
                return;
            }
            labelAdvancedFirmwareUpdateStatus.Text = ResourceReader.GetString("str_430");
            DisplayWarningMessage(m_strFirwareUpdateTextWarning);
            // The file type is recorded before the worker thread starts.
            m_iFirmwareFileType = iFileType;

            Cursor = Cursors.WaitCursor;
            buttonAdvancedFirmwareUpdate.Enabled = false;
            m_thdFirmwareUpdate = new Thread(new ThreadStart(ThreadProcs.FirmwareUpdate));
            m_thdFirmwareUpdate.IsBackground = true;
            m_thdFirmwareUpdate.Start();
            // timerCheckVersion is started alongside the worker; the cursor set above stays busy
            // until the follow-up code resets it.
            timerCheckVersion.Start();
        }

        /// <summary>
        /// Runs after a firmware update. It restores the controls, marks the configuration as
        /// reconnecting, and starts a thread to find the box again.
        /// </summary>
        private void AdvanceFirmwareUpdateDone()
        {
            labelFirmwarimage.Focus();
            buttonAdvancedFirmwareUpdate.Enabled = true;
            buttonExit.Enabled = true;
            labelAdvancedFirmwareUpdateStatus.Text = ResourceReader.GetString("str_431");
            labelAdvancedFirmwareUpdateStatus.ForeColor = Color.Black;

            m_ConfigureHAVADevice.Reconnecting = true;

            // In access point mode the box is looked for by scanning SSIDs; otherwise the thread
            // checks whether the box is reachable.
            if(m_ConfigureHAVADevice.AccessPointMode)
            {
                m_thdHAVAState = new Thread(new ThreadStart(ThreadProcs.ThreadScanSSIDs));
            }
            else
            {
                m_thdHAVAState = new Thread(new ThreadStart(ThreadProcs.IsHavaAvailable));
            }
            m_thdHAVAState.IsBackground = true;
            m_thdHAVAState.Start();
        }

        /// <summary>
        /// Handles the result of the reachability check. During the install step, and after it
        /// while the firmware pages wait for the box, it only records the result in
        /// m_bCheckPCConnected, which the firmware-update tick reads, and returns before the
        /// cursor is reset.
        /// </summary>
        public void HAVAConnectedStatus(bool bConnected)
        {
            switch(m_Setuplocation)
            {
                case Form1.SetupLocation.enmInstallVersion:
                case Form1.SetupLocation.enmFirmwareUpdate:
                    m_bCheckPCConnected = bConnected;
                    return;
                default:
                    if(!bConnected)
                    {
                        labelAdvancedFirmwareUpdateStatus.Text = ResourceReader.GetString("str_565");
                    }
                    else
                    {
                        labelAdvancedFirmwareUpdateStatus.Text = ResourceReader.GetString("str_566");

                        // The service is torn down and brought up again so the new connection is
                        // used before the details are read.
                        UninitHAVASrv();
                        if(InitHAVASrv())
                        {
                            //Display the New Firmware version
                        
                            GetGeneralTabDetails();
                            // The hardware version is parsed as decimal and divided by 1000000 to
                            // pick the suffix. For "1000042" the quotient is 1, giving "-32"; for
                            // "42" it is 0, giving "-64"; for "2000000" or more it gives "-USB".
                            int iTemp = (Convert.ToInt32(m_strHAVAHardwareVersion,10))/1000000;
                            // Change the version based on the device type                    +v1.3.55.23
                            m_strHAVAFirmwareVersionString += iTemp==1?
                                "-32":iTemp==0?"-64":"-USB";
                             
                            labelAdvancedFirmwareCurrentVersion.Text = ResourceReader.GetString("str_535");
                            labelAdvancedFirmwareCurrentVersion.Text += m_strHAVAFirmwareVersionString;
                        }
                    }
                    break;
              }
              Cursor = Cursors.Arrow;
        }


        private void linkLabelAdvancedSoftwareLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Each link handler starts the IExplore executable with the matching page address as
            // its argument.
            System.Diagnostics.Process.Start("IExplore",m_strSetupNewVersionPageURL);
        }

        private void linkLabelFirmwareUpdate_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("IExplore",m_strFirmwareNewVersionPageURL);
        }

        private void linkLabelMSXML6Download_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("IExplore",m_strMSXML6DownloadLink);
        }

        private void linkLabelWLANAPIDownload_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("IExplore",m_strWLANAPIDownloadLink);
        }

        private void linkLabelMoreHelp1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens the form's help file at the topic named by the matching help field.
            Help.ShowHelp(helpForm,helpProvider1.HelpNamespace,m_strMoreHelpUrl1);
        }

        private void linkLabelMoreHelp2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(helpForm,helpProvider1.HelpNamespace,m_strMoreHelpUrl2);
        }

        private void linkLabelMoreHelp3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(helpForm,helpProvider1.HelpNamespace,m_strMoreHelpUrl3);
        }

        private void labelAdvancedFirmwareUpdateNewVersionAvailable_Click(object sender, System.EventArgs e)
        {
        }

        private void label68_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// This handles the event when Custom IR type is selected.
        /// 
        /// </summary>
     
        private void comboBoxCustomIRType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clearing the type list raises this event with -1, so nothing is looked up.
            if(comboBoxCustomIRType.SelectedIndex == -1)
                return;//v1.6.3.29
            // The special type entry lists every device code with wildcard filters and no brand
            // list. Any other type fills the brand list, and the brand handler then fills the
            // codes.
            if(comboBoxCustomIRType.Text == m_strCustomIRType)
            {
                comboBoxCustomIRBrand.Items.Clear(); // Clear them as no need to specify the all devices
                AddAllDeviceSet("*","*","*","*", ref comboBoxCustomIRCode);
                // The device type is only updated when a code ends up selected after the refill
                // and the index fits the parallel type lists; otherwise the previous type is kept.
                if (comboBoxCustomIRCode.Items.Count > 0 && 
                    comboBoxCustomIRCode.SelectedIndex != -1 &&
                    m_iIRAllDeviceTypes.Count > comboBoxCustomIRCode.SelectedIndex)
                {
                    m_iSelectedDeviceType = Convert.ToUInt32(m_iIRAllDeviceTypes[comboBoxCustomIRCode.SelectedIndex]);
                    m_strSelectedDeviceType = m_iIRAllDeviceTypesRepChar[comboBoxCustomIRCode.SelectedIndex].ToString();
                }
            }
            else
            {
                // m_sAdvancedDeviceLTRTypeDetails and m_sAdvancedDeviceTypeDetails run parallel to
                // the type combo's items, giving the type's letter form and numeric form for the
                // same index.
                m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxCustomIRType.SelectedIndex];
                m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxCustomIRType.SelectedIndex];
                AddBrands(m_strSelectedDeviceType,m_strSelectedDeviceType, ref comboBoxCustomIRBrand, true);
            }
        }
     
        private void comboBoxCustomIRBrand_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no brand selected, "*" is passed so the code list is filtered by type only.
            if (comboBoxCustomIRBrand.SelectedIndex != -1)
            {
                AddDeviceSet(m_strSelectedDeviceType,
                    m_strSelectedDeviceType,
                    comboBoxCustomIRBrand.Text, "", ref comboBoxCustomIRCode);
            }
            else
            {
                AddDeviceSet(m_strSelectedDeviceType, 
                         m_strSelectedDeviceType,
                         "*", "", ref comboBoxCustomIRCode);
            }
        }

        /// <summary>
        /// Sends the selected command to the device chosen in the code combo, using the type and
        /// index stored when that code was picked.
        /// </summary>
        private void buttonCustomIRTest_Click(object sender, System.EventArgs e)
        {
            if(comboBoxCustomIRControlCommands.SelectedIndex == -1)	
            {
                LogTrace("No IR Code selected");
                return;
            }
            uint iDeviceType = m_iSelectedDeviceType;
            uint iDeviceIndex = m_iSelectedDeviceId;
           //v1.6.3.24
            // Get the array of ir commands
            ArrayList alirstrings = null;
            // Get the index of current command                        //v1.6.3.24
            int iCmdIndex = -1;
            // The command names for the type are looked up, and the selected text's position in
            // that list is used as the index into m_iIRCommands. Both lists must be in the same
            // order, or the wrong command ID is sent.
            if(GetIRCommadArray(iDeviceType,ref alirstrings))//v1.6.3.24
            {
                // Get the index of current command                    //v1.6.3.24
                iCmdIndex = alirstrings.IndexOf(comboBoxCustomIRControlCommands.Text); //v1.6.3.24
            }
            // Return if invalid
            if(iCmdIndex == -1)
                return;
            // A failed send is only logged; the user sees no message.
            if (!SendCommandToDevice(iDeviceType,iDeviceIndex, (uint)m_iIRCommands[iCmdIndex]))
            {
                LogTrace("IR command failed for device type "+m_strSelectedDeviceType+
                    " and Device Code "+m_iSelectedDeviceId+ " Command ID ",m_iIRCommands[iCmdIndex].ToString());
            }
        }
     
        /// <summary>
        /// Switches the form to access point mode. Only G and A are offered, channel selection is
        /// enabled first, so that selecting G fills the channel list, and security is reset to
        /// none with the key fields disabled.
        /// </summary>
        private void radioButtonAdvancedHAVAAsAccesspoint_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedHAVAAsAccesspoint.Checked == true)
            {
                comboBoxAdvancedChannel.Enabled = true;
                comboBoxAdvancedBrand.Items.Clear();
                comboBoxAdvancedBrand.Items.Add("G");
                comboBoxAdvancedBrand.Items.Add("A");
                comboBoxAdvancedBrand.SelectedIndex = 0;
                // The pages are removed from the end, so at most the first page is left. Three
                // pages lose index 2 and then index 1, and two pages lose index 1. The access
                // point settings page is then added after it.
                if (tabControlAdvancedVideo.Controls.Count == 3)
                {
                    tabControlAdvancedVideo.Controls.RemoveAt(2);
                }
                if (tabControlAdvancedVideo.Controls.Count == 2)
                {
                    tabControlAdvancedVideo.Controls.RemoveAt(1);
                }
                tabControlAdvancedVideo.Controls.Add(tabPageAPSettings);
                textBoxHAVAAccessP.Enabled = true;
                comboBoxAdvancedVideoSSIDList.Enabled = false;
                radioButtonAdvancedVideoNone.Checked = true;
                textBoxAdvancedVideoKey.Enabled = false;
                textBoxAdvancedVideoConfirmKey.Enabled = false;
                comboBoxAdvancedChannel.SelectedIndex = 0;
                textBoxHAVAAccessP.Focus();
                radiobtnAdvancedAvailableNetworks.Enabled = false;
                radioButtonAdvancedNotListed.Enabled = false;
                buttonApply.Enabled = true;
            }
        }

        /// <summary>
        /// Switches the form to client mode. Auto is added in front, so index 1 selects G. Channel
        /// selection is disabled, because the channel follows the network joined.
        /// </summary>
        private void radioButtonAdvancedConnecttoexistingaccesspoint_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedConnecttoexistingaccesspoint.Checked == true)
            {
                comboBoxAdvancedBrand.Items.Clear();
                comboBoxAdvancedBrand.Items.Add(m_strAuto);
                comboBoxAdvancedBrand.Items.Add("G");
                comboBoxAdvancedBrand.Items.Add("A");
                comboBoxAdvancedBrand.SelectedIndex = 1;
                comboBoxAdvancedChannel.Enabled = false;
                // Same trimming as in access point mode, but the IP settings page is added
                // instead.
                if (tabControlAdvancedVideo.Controls.Count == 3)
                {
                    tabControlAdvancedVideo.Controls.RemoveAt(2);
                }
                if (tabControlAdvancedVideo.Controls.Count == 2)
                {
                    tabControlAdvancedVideo.Controls.RemoveAt(1);
                }
                tabControlAdvancedVideo.Controls.Add(tabPageIPSettings);
                radiobtnAdvancedAvailableNetworks.Enabled = true;
                radiobtnAdvancedAvailableNetworks.Checked = true;
                radioButtonAdvancedNotListed.Enabled = true;
                textBoxHAVAAccessP.Visible = true;
                comboBoxAdvancedVideoSSIDList.Visible = true;
                buttonApply.Enabled = true;
            }
        }
     
        /// <summary>
        /// Only enabling is done here; the key fields are disabled by the handlers of the other
        /// choices, such as the access point handler.
        /// </summary>
        private void radioButtonAdvancedWPA_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedWPA.Checked == true)
            {
                textBoxAdvancedVideoKey.Enabled = true;
                textBoxAdvancedVideoConfirmKey.Enabled = true;
            }
        }

        private void label82_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The DHCP start address and port count only apply while the box's DHCP server is on.
        /// </summary>
        private void radioButtonAdvancedDHCPServerOn_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedDHCPServerOn.Checked == true)
            {
                ipAddressControlAPStartIp.Enabled = true;
                textBoxAPNoofports.Enabled = true;
            }
        }

        private void radioButtonAdvancedDHCPServerOff_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAdvancedDHCPServerOff.Checked == true)
            {
                ipAddressControlAPStartIp.Enabled = false;
                textBoxAPNoofports.Enabled = false;
            }

        }
     
        /// <summary>
        /// Points F1 help at the topic of the tab now shown. A tab not listed here keeps the
        /// previous keyword, and the navigator is set to Topic in every case.
        /// </summary>
        private void tabControlInfo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(tabControlInfo.SelectedTab == tabPageGeneral)
            {
                helpProvider1.SetHelpKeyword(this,"infogeneral.htm");
            }
            else if(tabControlInfo.SelectedTab == tabPageLAN)
            {
                helpProvider1.SetHelpKeyword(this,"infolan.htm");
            }
            else if(tabControlInfo.SelectedTab == tabPageNetwork)
            {
                helpProvider1.SetHelpKeyword(this,"infowifi.htm");
            }
            else if(tabControlInfo.SelectedTab == tabPageStatus)
            {
                helpProvider1.SetHelpKeyword(this,"infostatus.htm");
            }
            else if(tabControlInfo.SelectedTab == tabPageAudioVideo)
            {
                helpProvider1.SetHelpKeyword(this,"infoav.htm");
            }
            else if(tabControlInfo.SelectedTab == tabPageRemoteInfo)
            {
                helpProvider1.SetHelpKeyword(this,"inforemote.htm");
            }
             // Added Usb info tab					20091121
            else if(tabControlInfo.SelectedTab == tabPageUSBInfo)
            {
                // The USB tab also shows a tip while no UPnP response has arrived, since its data
                // may still be missing.
                if(m_enumUPnPStatus == enumUPnPStatus.enumUPnPStatus_ResponseNotReceived)
                {
                    DisplayTipMessage(ResourceReader.GetString("str_660"));
                }
                helpProvider1.SetHelpKeyword(this,"info-usb.htm");
            }
            else if(tabControlInfo.SelectedTab == tabPageDateTimeInfo)
            {
                helpProvider1.SetHelpKeyword(this,"info-datetime.htm");
            }
            helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);
        }

        private void radioButtonWIFISettingsWPA_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonWIFISettingsWPA.Checked)
            {
                textBoxKey.Enabled = true;
                textBoxConfirmKey.Enabled = true;
            }
        }

        private void radioButtonWIFISettings23WPA_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonWIFISettings23WPA.Checked)
            {
                textBoxKey23.Enabled = true;
                textBoxConfirmKey23.Enabled = true;
            }
        }

        private void Form1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        /// <summary>
        /// Each device radio button carries its type in two forms: AccessibleName holds the type
        /// string and AccessibleDescription holds its number. The number is parsed with
        /// Convert.ToUInt32, so the description must be numeric.
        /// </summary>
        private void radioButton12_CheckedChanged(object sender, System.EventArgs e)
        {
            // Get the device name
            if (radioButton12.Checked == true)
            {
                m_strSelectedDeviceType = radioButton12.AccessibleName;
                // get the device type
                m_iSelectedDeviceType = Convert.ToUInt32(radioButton12.AccessibleDescription);
            }
        }
     
        private void radioButton11_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButton11.Checked == true)
            {
                // Get the device name
                m_strSelectedDeviceType = radioButton11.AccessibleName;
                // get the device type
                m_iSelectedDeviceType = Convert.ToUInt32(radioButton11.AccessibleDescription);
            }
        }
     
        private void radioButton10_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButton10.Checked == true)
            {
                // Get the device name
                m_strSelectedDeviceType = radioButton10.AccessibleName;
                // get the device type
                m_iSelectedDeviceType = Convert.ToUInt32(radioButton10.AccessibleDescription);
            }
        }
     
        private void radioButtonTV_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonTV.Checked == true)
            {
                // Get the device name
                m_strSelectedDeviceType = radioButtonTV.AccessibleName;
                // get the device type
                m_iSelectedDeviceType = Convert.ToUInt32(radioButtonTV.AccessibleDescription);
            }
        }
        /// <summary>
        /// Displays the firmware warning message and toggles between all currently	//v1.4
        /// diplayed messages after m_iLoops number of form load calls
        /// 
        /// </summary>
        

        private bool DisplayFirmwareWarningMessage()
        {
            // Alternates the help label between the firmware warning and blank, counted in calls.
            // While the label holds the warning and the counter is below 100, each call shows the
            // warning again and counts up. At 100 the counter goes back to 0, the label is
            // cleared, and the count becomes 1. Later calls keep the label blank and count up
            // until the count reaches 50. Then the warning is shown and the count restarts at 1.
            // This gives about 100 calls with the warning and about 50 without.
            const int MAX_LOOPS = 100;
            if(m_iLoops < MAX_LOOPS && labelHelpText.Text == m_strFirwareUpdateTextWarning)
            {
                DisplayWarningMessage(m_strFirwareUpdateTextWarning);
                m_iLoops ++;
                return true;
            }
            if(m_iLoops >= MAX_LOOPS)
                m_iLoops = 0;
            // Any other text in the label, not only a finished warning phase, is cleared here.
            labelHelpText.Text = "";
            m_iLoops ++;
            if(m_iLoops >= MAX_LOOPS-50)
            {
                DisplayWarningMessage(m_strFirwareUpdateTextWarning);
                m_iLoops =1;
            }
            return true;
        }

	}
}
