/*
 * Drives the setup form's controls for IR remote codes, channel scanning and tuning, the
 * remote-viewing friendly name, help topics and firmware updates, passing each user action to the
 * device configuration object m_HAVASrvConfig or the recorder m_Recorder. Channel lists come from
 * the device's scanned-channel table, and the frequency table is uploaded first when the device
 * has no channels. Scans and firmware updates run on background threads. The flag m_ScanStarted is
 * shared by the scan button, the scan-progress callback and EnableTunerControls, and clearing it
 * is how a running scan is told to stop.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using System.ServiceProcess;
using HAVAConfigLib;
using HAVASrvConfigLib;
using RemViewCnfgLib;
using HAVAFullSetup.MelnoroMessage;

namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form,System.Windows.Forms.IMessageFilter
	{


		/// <summary>
		/// Reads the advanced user code as one leading letter followed by a number, for example
		/// "X0123" splits into "X" and "0123". The letter picks a device type, and the number picks
		/// a code set for it, which is then stored on the currently selected input.
		/// </summary>
		private void buttonADvancedIRUserCodeUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clears any tip left from an earlier action, so only this attempt's result is
				// shown.
				ClearTipArea();
			
				// An empty box would make Substring(0,1) throw, so it is rejected here with a
				// message and focus returns to the box.
				if(textBoxIRAdvancedUserCode.Text.Length == 0)
				{
					ShowMessage(ResourceReader.GetString("str_468"),ResourceReader.GetString("str_inperr"),MelnoroMessageBox.enmButtons.enmOK);  
					textBoxIRAdvancedUserCode.Focus();							
					return;
				}

                bool bValidFirstSelect = false;
                string strFirstSelectCode = textBoxIRAdvancedUserCode.Text.Substring(0,1);

                // m_sFullDeviceLTRTypeDetails and m_sFullDeviceTypeDetails are read with the same
                // index, so the position of the matching letter also selects the device type.
                for(int iCount =0; iCount < m_sFullDeviceLTRTypeDetails.Length;iCount++)
                {
                    if (m_sFullDeviceLTRTypeDetails[iCount].ToString() == strFirstSelectCode)
                    {
                        bValidFirstSelect = true;

                        string strIRTypeString = "";
                        GetIRTypeString(ref strIRTypeString);

                        // Builds the path of the local code file next to the executable, for
                        // example StartupPath\X0123_<IR type>.bin, where the IR type string comes
                        // from m_iIRCodeSupported.
                        string strCodeURL = Application.StartupPath + "\\" + textBoxIRAdvancedUserCode.Text + "_" + strIRTypeString + ".bin";

                        uint iDeviceType = (uint)m_sFullDeviceTypeDetails[iCount];
                        // Keeps everything after the letter; for "X0123" this is "0123", which
                        // GetCode turns into the numeric code in iTvCode.
                        string strDeviceType = textBoxIRAdvancedUserCode.Text.Substring(1, textBoxIRAdvancedUserCode.Text.Length - 1);
                        int iTvCode = 0;

                        bool bResult = GetCode(ref strDeviceType, ref iTvCode);

                        if (bResult == false)
                        {
                            DisplayErrorMessage(m_strInvalideIRCode);
                            LogTrace("Wrong Code Entered : " + textBoxIRAdvancedUserCode.Text);
                            return;
                        }

                        uint iDevice = (uint)iDeviceType;
                        
                        bool bCommandsAdded = true;
                        // bCommandsAdded is set to false when the device does not already hold
                        // commands for this type and code. In that case the local .bin file is
                        // uploaded, and an upload failure ends the handler without changing the
                        // stored selection.
                        AddSupportedCommands(iDevice, (uint)iTvCode, ref comboBoxAdvancedVideoButtons, ref bCommandsAdded);

                        if (bCommandsAdded == false)
                        {
                            if (UploadDeviceFile(iDevice, (uint)iTvCode, strCodeURL, ref comboBoxAdvancedVideoButtons) == false)
                            {
                                return;
                            }
                        }

                        // The code list shows the code, so Test sends to it. Its handler writes the
                        // record by the device list's type, so the code is stored after it, below.
                        string strCode = strFirstSelectCode + iTvCode.ToString("0000");
                        if (!comboBoxAdvancedVideoIRCode.Items.Contains(strCode))
                            comboBoxAdvancedVideoIRCode.Items.Add(strCode);
                        comboBoxAdvancedVideoIRCode.Text = strCode;

                        // The selection fields are updated before the device record is written, so
                        // they already hold the new code even if GetDeviceInfo2 below fails.
                        m_iSelectedDeviceId = (uint)iTvCode;
                        m_strSelectedDeviceType = strDeviceType;

                        m_iSelectedDeviceType = iDevice;

                        tag_irb_devinfo DevInfo = new tag_irb_devinfo();

                        uint iOldDev = 0;
                        uint iOldTVCode = 0;

                        // Reads the current IR record for the selected input. The old device and
                        // code it returns are then overwritten with the new ones before the record
                        // is written back.
                        bool bComplete = m_HAVASrvConfig.GetDeviceInfo2((int)m_iHAVASelectedInput, ref DevInfo, ref iOldDev, ref iOldTVCode, false);

                        if (bComplete == true)
                        {
                            iOldDev = iDevice;
                            iOldTVCode = (uint)iTvCode;

                            SetIRSettings(ref DevInfo, m_strHAVADeviceBrand, m_strSelectedDeviceModel);

                            if (m_HAVASrvConfig.SetDeviceInfo2(ref DevInfo, iOldDev, iOldTVCode, true) == false)
                            {
                                LogError("SetDeviceInfo2 Failed");
                            }

                            AddCommandList(ref comboBoxAdvancedVideoButtons, checkBoxAdvShowAllCommands.Checked);
                            // Stops at the first matching letter that wrote successfully. If
                            // GetDeviceInfo2 fails, the loop goes on to any later entry with the
                            // same letter.
                            break;
                        }
                    }
                }

				// Reached only when no entry matched the letter; the early returns above skip this
				// check and the final focus call.
				if(bValidFirstSelect == false)
				{
					DisplayErrorMessage(m_strInvalideIRCode);
				}

				comboBoxAdvancedVideoButtons.Focus();
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
		}

		/// <summary>
		/// Returns true only when the device reports its tuner mapped to tvInput. A missing config
		/// object, a failed call, a different input or an exception all give false.
		/// </summary>
		private bool GetMapTuner(int tvInput)
		{
			try
			{
				LogTrace("GetTunerMap called");

				if( m_HAVASrvConfig != null)
				{
					// Starts at -1 so a call that fails without setting the value cannot match a
					// valid input.
					int iGetInput = -1;

					bool bResult = m_HAVASrvConfig.GetTunerMap(ref iGetInput);
					if(bResult == true)
					{
						LogTrace("GetTunerMap called with result : " + iGetInput.ToString() + " input " + tvInput.ToString());
						if(tvInput == iGetInput)
							return true;
					}
					else
					{
						LogTrace("GetTunerMap call failed");
					}
				}
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
			return false;
		}


		#region Key Press

		private void Form1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		
		}

			#region Advanced IR Tuning

				/// <summary>
				/// Applies the advanced video settings first and tunes only if they were accepted.
				/// It then switches the selected input to the number in numericUpDownChannel.
				/// </summary>
				private void buttonAdvancedIRTunning_Click(object sender, System.EventArgs e)
				{
					if(UpdateAdvanceVideoSettings() == true)
					{
						numericUpDownChannel.Focus();

                        decimal dValue = numericUpDownChannel.Value;

                        // The decimal is cast to int, so any fractional part is dropped, for
                        // example 12.7 becomes channel 12.
                        if(m_HAVASrvConfig.SwitchChannel((int)dValue, (int)m_iHAVASelectedInput) == false)
                        {
                            LogTrace("Switch Channel failed");
                            return;
                        }
					}
                    else
                    {
                        LogTrace("IR TV tuning settings failed");
                    }
				}

				/// <summary>
				/// Writes the recorder's channel only when it differs, which avoids retuning to the
				/// channel already shown. Any exception is logged, and the method returns true in
				/// every case.
				/// </summary>
				private bool SetChannel(int iChannel)
				{
					try
					{
                        if (m_Recorder.Channel != iChannel)
                        {
                            m_Recorder.Channel = iChannel;
                        }
					}
					catch(Exception oException)
					{
						LogTrace(oException.Message);
						LogError(oException);
					}
					return true;

				}
				#endregion 

				#region Remote



				/// <summary>
				/// Puts back the last name that ApplyRemoteName stored after the server accepted
				/// it.
				/// </summary>
				private void buttonRestoreName_Click(object sender, System.EventArgs e)
				{
					if(m_strRemoteFriendlyName != null)
					{
						textBoxremoteFriendlyName.Text = m_strRemoteFriendlyName;

					}
				}

				/// <summary>
				/// Registers the friendly name with the central remote-viewing server using the box
				/// ID and key, then applies it to the device. Returns false for an empty name, a
				/// missing ID or key, a server refusal, or a name the server flags. Returns true on
				/// success and also after a caught exception.
				/// </summary>
				private bool ApplyRemoteName()
				{
					try
					{
						ClearTipArea()	;
						if(textBoxremoteFriendlyName.Text.Length == 0)
						{
							ShowMessage(ResourceReader.GetString("str_469"),ResourceReader.GetString("str_inperr"),MelnoroMessageBox.enmButtons.enmOK);
							textBoxremoteFriendlyName.Focus();
							return false;
						}

						bool bIncludesStar = false;

						// Dashes are removed from the ID and key before they are sent, for example
						// "AB-CD" becomes "ABCD".
						string strBoxID = m_strHAVABoxID == null ? null : m_strHAVABoxID.Replace("-","");
						string strBoxKey = m_strHAVABoxKey == null ? null : m_strHAVABoxKey.Replace("-","");

						if(strBoxID == null || strBoxKey == null)
							return false;

						if(strBoxID.Length == 0 || strBoxKey.Length == 0)
							return false;

                        int iSetInfoFailureReason = 0;

                        if (m_RemViewClass.SetInfo(m_strRemoteCentralServerIP, strBoxID, strBoxKey, textBoxremoteFriendlyName.Text, m_strRemoteFriendlyNameComment, ref bIncludesStar, ref iSetInfoFailureReason) != true)
						{

                            // Maps the server's failure code to a message. Only code 2 returns
                            // focus to the name box. Codes not listed show no message but are
                            // still logged and return false.
                            switch (iSetInfoFailureReason)
                            {
                                case -3:
                                    ShowMessage(ResourceReader.GetString("str_673"), ResourceReader.GetString("str_err"), MelnoroMessageBox.enmButtons.enmOK);
                                    break;
                                case -2:
                                    ShowMessage(ResourceReader.GetString("str_674"), ResourceReader.GetString("str_err"), MelnoroMessageBox.enmButtons.enmOK);
                                    break;
                                case -1:
                                    ShowMessage(ResourceReader.GetString("str_675"), ResourceReader.GetString("str_err"), MelnoroMessageBox.enmButtons.enmOK);
                                    break;
                                case 1:
                                    ShowMessage(ResourceReader.GetString("str_676"), ResourceReader.GetString("str_err"), MelnoroMessageBox.enmButtons.enmOK);
                                    break;
                                case 2:
                                    ShowMessage(ResourceReader.GetString("str_470"), ResourceReader.GetString("str_err"), MelnoroMessageBox.enmButtons.enmOK);
                                    textBoxremoteFriendlyName.Focus();
                                    break;
                            }


							LogError("SetInfo Failed");
							return false;
						}

						// The server accepted the call but flagged the name, so the name is
						// cleared and not applied to the device.
						if( bIncludesStar == true)
						{
							DisplayErrorMessage(string.Format(ResourceReader.GetString("str_471"),textBoxremoteFriendlyName.Text));
							textBoxremoteFriendlyName.Text = "";
							textBoxremoteFriendlyName.Focus();
							return false;
						}

						// Remote Settings were successfully updated
						// So Update the HAVA Server Settings

						SetHAVAFriendlyName(textBoxremoteFriendlyName.Text);
						DisplayTipMessage(ResourceReader.GetString("str_473"));
						// Updated only after the server and the device both took the name, so
						// Restore returns to the last accepted name.
						m_strRemoteFriendlyName = textBoxremoteFriendlyName.Text;
					}
					catch(Exception oException)
					{
						LogTrace(oException.Message);
						LogError(oException);
					}
					return true;
				}

		#endregion 

		#endregion

		#region Refresh

		/// <summary>
		/// Reconnects to the device and reloads only the tab being shown. In wireless mode an extra
		/// tab sits at index 2, so the following tabs move up one index, for example index 5 loads
		/// the remote tab instead of USB.
		/// </summary>
		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				// Reinitialising first makes the tab read from a new connection rather than a
				// stale one.
				InitHAVASrv();
				switch (tabControlInfo.SelectedIndex)
				{
					case 0:		// General
						GetGeneralTabDetails();
						break;

					case 1:		// LAN
						GetLANTabDetails();
						break;

					case 2:		// Status
						if(m_bHAVAWirelessMode == true)
						{
							GetWirelessTabDetails();
						}
						else
						{
							GetStatusTabInformation();
						}
						break;

					case 5:		// USB

						if(m_bHAVAWirelessMode == true)
						{
							GetRemoteTabInformation();
						}
						else
						{
							GetUSBTabInformation();
						}

						break;
						
					case 3:		// Audio/Video

						if(m_bHAVAWirelessMode == true)
						{
							GetStatusTabInformation();
						}
						else
						{
							GetAudioVideoTabInformation();
						}
						break;

					case 4:		// Remote

						if(m_bHAVAWirelessMode == true)
						{
							GetAudioVideoTabInformation();
						}
						else
						{
							GetRemoteTabInformation();
						}
						break;

					case 6:		// Date and Time

						if(m_bHAVAWirelessMode == true)
						{
									GetUSBTabInformation();
						}
						else
						{
							GetDateTimeTabInformation();
						}

						break;

					case 7:		// Date and Time
						GetDateTimeTabInformation();
						break;

				
				}

				// The cursor is reset both here and in the catch block, so a failed reload does
				// not leave the wait cursor showing.
				this.Cursor = Cursors.Arrow;
				
					
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
				this.Cursor = Cursors.Arrow;
			}
		}
		#endregion 

		#region Tool Tip
		private void tabControlSettings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DisplayHelpTextAdvancedSettings();
		}

		/// <summary>
		/// Only the first settings tab has a tip; selecting any other tab leaves the tip area
		/// unchanged.
		/// </summary>
		private void DisplayHelpTextAdvancedSettings()
		{
			int iTabControlIndex = tabControlSettings.SelectedIndex;

			switch(iTabControlIndex)
			{
				case 0:			// Change Password
					
					DisplayTipMessage(m_strPasswordTip);
					break;

			}
		}

		private void tabControlAdvancedFirmwareUpdate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			DisplayHelpTextAdvancedUpdateTab();
		}

		/// <summary>
		/// Sets the title and the help topic for the chosen update method. bitmapButtonHelp_Click
		/// later opens the topic stored here. An index other than 0 or 1 leaves the previous title
		/// and topic in place.
		/// </summary>
		private void DisplayHelpTextAdvancedUpdateTab()
		{

			switch(tabControlAdvancedFirmwareUpdate.SelectedIndex)
			{

				case 1:			// Check For Updates
					labelTitle.Text = ResourceReader.GetString("str_475");
					helpProvider1.SetHelpKeyword(this, "checkfirmware.htm");
					helpProvider1.SetHelpNavigator(this, 
						System.Windows.Forms.HelpNavigator.Topic);					
					break;

				case 0:			// Update From Local File
					labelTitle.Text = ResourceReader.GetString("str_476");
					helpProvider1.SetHelpKeyword(this, "update.htm");
					helpProvider1.SetHelpNavigator(this, 
						System.Windows.Forms.HelpNavigator.Topic);
					break;
				default:
					break;
			}
		}
		#endregion 

		#region Unused Controls

		
		private void label54_Click(object sender, System.EventArgs e)
		{
		}

		#endregion 

		#region HavaConfigEventHandlers

		/// <summary>
		/// Forwards firmware progress values from the config object to the form's progress display.
		/// </summary>
		private void HavaConfig_UpdateProgressFirmWare(int iXValue, int iYValue)
		{
			UpdateProgressInfo(iXValue,iYValue);
		}

		#endregion

		#region HandleTuningOptions
		/// <summary>
		/// CheckedChanged fires on both the button being checked and the one being unchecked.
		/// Testing Checked makes the list reload once, with true meaning antenna.
		/// </summary>
		private void radioButtonAntenna_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonAntenna.Checked == true)
			{
				FillChannelField(true,ref comboBoxChannelList);
			}

		}

		private void radioButtonCable_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonCable.Checked == true)
			{
				FillChannelField(false,ref comboBoxChannelList);
			}		
		}


		/// <summary>
		/// Switching the advanced page to antenna or cable passes -1 to SetTunnerFixedChannel,
		/// which clears any channel fixed for an external device before the page is redrawn.
		/// </summary>
		private void radioButtonAdvancedVideoAntenna_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonAdvancedVideoAntenna.Checked == true)
			{
				FillChannelField(true,ref comboBoxAdvChannelList);
					
				SetTunnerFixedChannel(-1);

				UpdateTunerPageUI();
			}		
		}

		private void radioButtonAdvancedVideoCable_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonAdvancedVideoCable.Checked == true)
			{
				FillChannelField(false,ref comboBoxAdvChannelList);
				SetTunnerFixedChannel(-1);
				UpdateTunerPageUI();
				
			}		
		}

		#endregion

		#region Fullsetup Support Functions (Channel Tune, Previewing)

		/// <summary>
		/// Maps m_iIRCodeSupported to the text used in IR code file names. Values 0 to 3 each have
		/// their own string, and any other value uses the same string as 2. Always returns true.
		/// </summary>
		private bool GetIRTypeString(ref string strIRType)
		{
			switch(m_iIRCodeSupported)
			{
				case 0:
					strIRType = ResourceReader.GetString("str_684");
					break;
				case 1:
					strIRType = ResourceReader.GetString("str_685");
					break;
				case 2:
					strIRType = ResourceReader.GetString("str_686");
					break;
				case 3:
					strIRType = ResourceReader.GetString("str_693");
					break;
				default:
					strIRType = ResourceReader.GetString("str_686");
					break;
			}

			return true;
		}
		#endregion 

		#region Preview

		/// <summary>
		/// With an external device selected, the tuner is set to the channel the device outputs on
		/// and that channel is stored as fixed. Nothing is tuned until a channel is picked in the
		/// combo.
		/// </summary>
		private void radioButtonExternalDevice_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonExternalDevice.Checked == true)
			{
				UpdateTunerPageUI();

				int iSelectedChannel = 0;
				if(comboBoxAdvancedVideoFixedToChannel.SelectedIndex != -1)
				{
					// The combo items are channel numbers; Convert.ToInt32 throws on text that is
					// not numeric, and this handler has no catch.
					iSelectedChannel = System.Convert.ToInt32(comboBoxAdvancedVideoFixedToChannel.Text);
					SetChannel(iSelectedChannel);
					SetTunnerFixedChannel(iSelectedChannel);
				}
				
			}
		}

		private void comboBoxAdvancedVideoFixedToChannel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(radioButtonExternalDevice.Checked == true)
			{
				if(comboBoxAdvancedVideoFixedToChannel.SelectedIndex != -1)
				{
					int iSelectedChannel = System.Convert.ToInt32(comboBoxAdvancedVideoFixedToChannel.Text);
					SetChannel(iSelectedChannel);
					SetTunnerFixedChannel(iSelectedChannel);
				}
			}
		}
		

		/// <summary>
		/// Tunes live only when the external source is selected. With the internal tuner selected,
		/// this combo is disabled and its changes are ignored.
		/// </summary>
		private void comboBoxConnectionsChannel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(radioButtonExternal.Checked == true)
			{
				// Item 0 is 'Scanning', no channel.
				if(comboBoxConnectionsChannel.SelectedIndex > 0)
				{
					int iSelectedChannel = System.Convert.ToInt32(comboBoxConnectionsChannel.Text);
					SetChannel(iSelectedChannel);
				}
			}
		}

		private void radioButtonCNCTnInternalTuner_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonCNCTnInternalTuner.Checked == true)
			{
				comboBoxConnectionsChannel.Enabled = false;
			}
		}


		private void radioButtonExternal_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonExternal.Checked == true)
			{
				comboBoxConnectionsChannel.Enabled = true;
				int iSelectedChannel = 0;
				if(comboBoxConnectionsChannel.SelectedIndex > 0)
				{
					iSelectedChannel = System.Convert.ToInt32(comboBoxConnectionsChannel.Text);
					SetChannel(iSelectedChannel);
				}
			}
		}
		#endregion 

		#region Channels

		/// <summary>
		/// Re-enables the controls that were locked while a scan ran, on the wizard page when the
		/// argument is false and on the advanced page when it is true. It also clears
		/// m_ScanStarted, resets the scan button text and empties the progress bar. Always returns
		/// true.
		/// </summary>
		private bool EnableTunerControls(bool bAdvancedSettingsBuildGraph)
		{
			try
			{
				if(bAdvancedSettingsBuildGraph == false)
				{
					comboBoxTVStandard.Enabled = true;
					buttonNext.Enabled = true;
					buttonBack.Enabled = true;
					buttonExit.Enabled = true;
					comboBoxChannelList.Enabled = true;
					radioButtonCable.Enabled = true;
					radioButtonAntenna.Enabled = true;
					comboBoxVideoLocation.Enabled = true;
					m_ScanStarted = false;
					buttonChannelScan.Text = ResourceReader.GetString("str_440");
					progressBarScanChannels.Value = progressBarScanChannels.Minimum;
				}
				else
				{
					comboBoxAdvChannelList.Enabled = true;
					comboBoxAdvancedVideoCountry.Enabled = true;
					comboBoxAdvancedVideoTVFormat.Enabled = true;
					radioButtonAdvancedVideoAntenna.Enabled = true;
					radioButtonAdvancedVideoCable.Enabled = true;
					radioButtonExternalDevice.Enabled = true;
					m_ScanStarted = false;
					buttonAdvancedVideoTabScan.Text = ResourceReader.GetString("str_440");
					progressBarAdvancedVideoScanChannels.Value = progressBarAdvancedVideoScanChannels.Minimum;
				}				
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
			
			return true;
		}

		
		/// <summary>
		/// Rebuilds the combo from the device's scanned-channel table. Returns false only when the
		/// count query fails or an exception is thrown. Zero channels give an empty combo and true.
		/// </summary>
		private bool GetScannedChannels(ref System.Windows.Forms.ComboBox FillCombo)
		{
			try
			{
				int iChannels = 0;
				int iReserved = 0;

				FillCombo.Items.Clear();

				if(m_HAVASrvConfig.GetScannedChannels(ref iChannels,ref iReserved) == true)
				{
					if(iChannels > 0)
					{
						for(int i=0;i<iChannels;i++)
						{
							int iCurrentChannel = 0;

							if(m_HAVASrvConfig.GetScannedChannel(i,ref iCurrentChannel) == true)
							{
								FillCombo.Items.Add(iCurrentChannel.ToString());
							}				
						}

						int iUserSelectedChannel = 0;
						if(GetCurrentSelectedChannel(ref iUserSelectedChannel) == true )
						{
							// Tries to reselect the channel currently chosen. If that channel is
							// not in the list, SelectedIndex stays -1 and the first item is used
							// instead.
							FillCombo.SelectedItem = iUserSelectedChannel.ToString();

							if(FillCombo.SelectedIndex < 0)
							{
								if(FillCombo.Items.Count > 0)
								{
									FillCombo.SelectedIndex = 0;
								}
							}
						}
						else
						{
							if(FillCombo.Items.Count > 0)
							{
								FillCombo.SelectedIndex = 0;
							}
						}
						return true;
					}
					else
					{
						return true;
					}
				}
			
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
		
			return false;
		}

		/// <summary>
		/// Fills the combo from the device's scanned channels. If the device has none, it falls
		/// back to UploadFrequencyTable to set the frequency table for iCountryCode and bCable.
		/// bUpload decides whether the current channel is preselected or the first item is used.
		/// Always returns true.
		/// </summary>
		public bool FillChannels(ref System.Windows.Forms.ComboBox cbFillCombo,bool bUpload,int iCountryCode,bool bCable)
		{
			try
			{
				cbFillCombo.Items.Clear();

				int iChannels = 0;
				int iReserved = 0;
				int iRetryCount =10;

				// The outer and inner loops share one counter, so the count query plus reconnects
				// get at most nine attempts together. For example, one failed query followed by
				// eight failed reconnects uses up the budget, and iChannels then stays 0.
				while(m_HAVASrvConfig.GetScannedChannels(ref iChannels,ref iReserved) == false && 0 < --iRetryCount)
				{
					LogTrace("m_HAVASrvConfig.GetScannedChannels() failed");
					UninitHAVASrv();
					while(!InitHAVASrv()  && 0 < --iRetryCount)
					{
						Thread.Sleep(500);
					}
				}

				if(iChannels > 0)
				{
						
					for(int i = 0;i<iChannels;i++)
					{
						int iCurrentChannel = 0;

						if(m_HAVASrvConfig.GetScannedChannel(i,ref iCurrentChannel) == true)
						{
							cbFillCombo.Items.Add(iCurrentChannel.ToString());
						}				
					}

					int iUserSelectedChannel = 0;
					if(GetCurrentSelectedChannel(ref iUserSelectedChannel) == true && bUpload == true)
					{
						cbFillCombo.SelectedItem = iUserSelectedChannel.ToString();

						if(cbFillCombo.SelectedIndex < 0)
						{
							if(cbFillCombo.Items.Count > 0)
							{
								cbFillCombo.SelectedIndex = 0;
							}
						}
					}
					else
					{
						if(cbFillCombo.Items.Count > 0)
						{
							cbFillCombo.SelectedIndex = 0;
						}
					}

					return true;
				}
				else
				{
					UploadFrequencyTable(ref cbFillCombo,bUpload,iCountryCode,bCable);		
				}

			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
		
			return true;
		}

		/// <summary>
		/// Compares the device's frequency table with the requested country and cable mode, and
		/// uploads a new table when they differ or when the table cannot be read. It then lists the
		/// scanned channels. Returns false only when that upload fails.
		/// </summary>
		public bool UploadFrequencyTable(ref System.Windows.Forms.ComboBox cbFillCombo,bool bUpload,int iCountryCode,bool bCable)
		{
			try
			{
				cbFillCombo.Items.Clear();

				int iChannels = 0;
				int iReserved = 0;
				uint iLineInLocalAudioMap = 0;	//	Mask representing line-in channels
				int iFreqTable = 0;
				int iSelectedCountryCode = 0;
				int iCurrentCable = 0;
				bool bFreqTableFailure = false;

				// Check whether FreqTable Needs to be Uploaded

				if(m_HAVASrvConfig.GetFreqTable2(ref iSelectedCountryCode,ref iCurrentCable,ref iLineInLocalAudioMap,ref iChannels,ref iReserved,ref iFreqTable) == false)
				{
					LogError("GetFrequencyTable2 Failed");
					bFreqTableFailure = true;
				}

				bool bValidFreqTable = false;

				// bValidFreqTable is set when the stored table does not match the request: a
				// different country, or the same country with a different cable setting. For
				// example, the same country with iCurrentCable 0 and bCable true gives true.
				if(bFreqTableFailure == false)
				{
					if(iCountryCode == iSelectedCountryCode)
					{
						if(bCable == true && iCurrentCable != 1)
						{
							bValidFreqTable = true;
						}
						else if( bCable ==false && iCurrentCable != 0)
						{
							bValidFreqTable = true;
						}
					}
					else
					{
						bValidFreqTable = true;
					}
				}
				
				// A table that could not be read is always uploaded, even when bUpload is false. A
				// mismatched table is uploaded only when bUpload is true.
				if(bFreqTableFailure == true || (bUpload == true && (bValidFreqTable == true)))
				{
					if(UploadFrequencyTable(iCountryCode,bCable) == false)
					{
						LogError("SetFrequencyTable2 failed for country : " + iCountryCode.ToString());
						return false;
					}
				}

				int iRetryCount =10;

				while(m_HAVASrvConfig.GetScannedChannels(ref iChannels,ref iReserved) == false && 0 < --iRetryCount)
				{
					LogTrace("m_HAVASrvConfig.GetScannedChannels() failed");
					UninitHAVASrv();
					while(!InitHAVASrv()  && 0 < --iRetryCount)
					{
						Thread.Sleep(500);
					}
				}

				if(iChannels > 0)
				{
					for(int i = 0;i<iChannels;i++)
					{
						int iCurrentChannel = 0;

						if(m_HAVASrvConfig.GetScannedChannel(i,ref iCurrentChannel) == true)
						{
							cbFillCombo.Items.Add(iCurrentChannel.ToString());
						}				
					}

					int iUserSelectedChannel = 0;
					if(GetCurrentSelectedChannel(ref iUserSelectedChannel) == true)
					{
						cbFillCombo.SelectedItem = iUserSelectedChannel.ToString();

						if(cbFillCombo.SelectedIndex < 0)
						{
							if(cbFillCombo.Items.Count > 0)
							{
								cbFillCombo.SelectedIndex = 0;
							}
						}
					}
					else
					{
						if(cbFillCombo.Items.Count > 0)
						{
							cbFillCombo.SelectedIndex = 0;
						}
					}
					return true;
				}

			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
		
			return true;
		}

		/// <summary>
		/// Sends the country and cable flag (true as 1, false as 0) with zeroed extra arguments and
		/// an empty channel struct. Returns false only when the device rejects the table; an
		/// exception is logged and gives true.
		/// </summary>
		public bool UploadFrequencyTable(int iCountryCode,bool bCable)
		{
			try
			{
				tag_freq_channel_s cStruct = new tag_freq_channel_s();

				if(m_HAVASrvConfig.SetFrequencyTable2(iCountryCode,System.Convert.ToInt32(bCable),0,0,ref cStruct) == false)
				{
					LogError("SetFrequencyTable2 failed for country : " + iCountryCode.ToString() );
					return false;
				}				
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}

			return true;

		}

		/// <summary>
		/// Starts the channel scan on a background thread so the form stays responsive, and the
		/// thread does not keep the process alive on exit. A second request while a scan thread is
		/// alive is refused with false.
		/// </summary>
		public bool ChannelTunning()
		{
			try
			{
				if(m_thdScanChannels != null && m_thdScanChannels.IsAlive == true)
				{
					LogTrace("Scan Thread is already active");
					return false;
				}

				m_thdScanChannels = new Thread(new ThreadStart(ThreadProcs.TuneChannels));
				m_thdScanChannels.IsBackground = true;
				m_thdScanChannels.Start();					
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
			return true;
		}

		/// <summary>
		/// Body of the scan thread (ThreadProcs.TuneChannels). The scan runs on a second config
		/// object, whose progress HavaScanConfig_ChannelScanned passes to the form's handler, where a
		/// cleared m_ScanStarted stops it. Uploading the frequency table of the box's country and
		/// signal makes the box scan it (nothing is uploaded when they cannot be read); the scanned channels then fill the channel list of the
		/// page the scan was started from, and its controls are unlocked.
		/// </summary>
		public void ScanHAVAChannels()
		{
			bool bAdvancedSettingsBuildGraph = m_bAdvancedSettingsBuildGraph;
			HAVASrvConfigLib.ConfigHAVASrvClass HavaScanConfig = new HAVASrvConfigLib.ConfigHAVASrvClass();
			try
			{
				if(HavaScanConfig.Init2(m_strDeviceName, m_HAVAUser, m_HAVAPassword))
				{
					HavaScanConfig.ChannelScanned += new _IConfigHAVASrvEvents_ChannelScannedEventHandler(HavaScanConfig_ChannelScanned);

					bool bAntena = true;
					Int32 iCountryCode = 1;
					UInt32 uiTVStandard = 0;
					tag_freq_channel_s cStruct = new tag_freq_channel_s();
					if(!GetTunerMode(ref HavaScanConfig, ref bAntena, ref iCountryCode, ref uiTVStandard))
					{
						LogErrorTrace("ScanHAVAChannels:GetTunerMode failed");
					}
					else if(HavaScanConfig.SetFrequencyTable2(iCountryCode, System.Convert.ToInt32(!bAntena), 0, 0, ref cStruct) == false)
					{
						LogError("SetFrequencyTable2 failed for country : " + iCountryCode.ToString());
					}
					HavaScanConfig.ChannelScanned -= new _IConfigHAVASrvEvents_ChannelScannedEventHandler(HavaScanConfig_ChannelScanned);
					HavaScanConfig.UnInit();
				}
				else
				{
					LogError("ScanHAVAChannels:Init2 failed");
				}

				System.Windows.Forms.ComboBox cbChannels = bAdvancedSettingsBuildGraph ? comboBoxAdvChannelList : comboBoxChannelList;
				GetScannedChannels(ref cbChannels);
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
			EnableTunerControls(bAdvancedSettingsBuildGraph);
		}

		#endregion

		#region Firmware Update
		/// <summary>
		/// Resets the wizard's message labels, shows the progress text and starts the update. Skip
		/// is disabled so the user cannot leave the page during the update.
		/// </summary>
		private void buttonUpdateFirmware_Click(object sender, System.EventArgs e)
		{
			try
			{
                labelMessage6.Visible = false;
                labelMessageLast.Visible = false;
                labelBold2.Visible = false;
                
                buttonSkip.Enabled = false;

                labelMessage6.ForeColor = Color.Black;

				labelMessage6.Visible = true;
				labelMessage6.Text = "\n" + ResourceReader.GetString("str_561");
				UpdateFirmwareWizard();

                m_bSleepAfterFWUpdate = true;
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}

		}

		/// <summary>
		/// Locks navigation, then runs the update on a background thread while timerCheckVersion
		/// polls alongside it. File type 0 is stored for the thread in m_iFirmwareFileType.
		/// </summary>
		private void UpdateFirmwareWizard()
		{
			try
			{
				int iType = 0;
				m_iFirmwareFileType = iType;

				DisplayWarningMessage(m_strFirwareUpdateTextWarning);
				buttonBack.Enabled = false;
				buttonUpdateFirmware.Enabled = false;
				buttonExit.Enabled = false;

				m_thdFirmwareUpdate = new Thread(new ThreadStart(ThreadProcs.FirmwareUpdatewizard));
				m_thdFirmwareUpdate.IsBackground = true;
				m_thdFirmwareUpdate.Start();
				timerCheckVersion.Start();
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}

		}
		#endregion 


		#region Advanced Video

		/// <summary>
		/// Any edit to either key box enables Apply so the change can be saved.
		/// </summary>
		private void textBoxAdvancedVideoConfirmKey_TextChanged(object sender, System.EventArgs e)
		{
			buttonApply.Enabled = true;
		}

		private void textBoxAdvancedVideoKey_TextChanged(object sender, System.EventArgs e)
		{
			buttonApply.Enabled = true;
		}

		#endregion 


		/// <summary>
		/// Opens the help topic and navigator stored for this form by the tab-change handlers.
		/// </summary>
		private void bitmapButtonHelp_Click(object sender, System.EventArgs e)
		{
			LogTrace("Help Keyword: " + this.helpProvider1.GetHelpKeyword(this).ToString());  
			Help.ShowHelp(this.helpForm, this.helpProvider1.HelpNamespace, this.helpProvider1.GetHelpNavigator(this) ,this.helpProvider1.GetHelpKeyword(this));
		}

		#region WirelessNotSupported
		/// <summary>
		/// Waits a tenth of m_iHAVABoxResetTimeout, given in milliseconds, for the device to
		/// restart its network; for example 30000 gives 3000 ms. It then looks for the configured
		/// device name among the scanned SSIDs. Returns true only if the name is found and the PC
		/// is connected to that access point.
		/// </summary>
		public bool IsSSIDAvailable()
		{
			try
			{
				Thread.Sleep(m_iHAVABoxResetTimeout / 10);
			
		
				ScanHAVASSIDs();
				for(int iCount =0; iCount < m_arrstrSSIDs.Count;iCount++)
				{
					string strScannedHAVA = m_arrstrSSIDs[iCount].ToString();

					if(strScannedHAVA == m_ConfigureHAVADevice.HAVAName)
					{
						return CheckPCConnectedToAccessPoint(m_ConfigureHAVADevice.HAVAName,true);
					}
				}
			
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
			return false;
		}


		#endregion 

		#region Channel
		/// <summary>
		/// Scan progress callback. The progress range is set on the first call after a scan starts,
		/// because m_bUpdateScanBarRange is set when the scan begins. iMinFreq is then used as the
		/// current position, so it must stay within that first range or ProgressBar throws.
		/// </summary>
		private void m_HAVASrvConfig_ChannelScanned(int iMinFreq, int iMaxFreq, ref bool bStopScan)
		{

            if (m_Recorder == null)
                return;

			if(m_bAdvancedSettingsBuildGraph == false)
			{
				if(m_bUpdateScanBarRange == true)
				{
					progressBarScanChannels.Minimum = iMinFreq;
					progressBarScanChannels.Maximum = iMaxFreq;
					m_bUpdateScanBarRange = false;
				}

				progressBarScanChannels.Value = iMinFreq;
			}
			else
			{
				if(m_bUpdateScanBarRange == true)
				{
					progressBarAdvancedVideoScanChannels.Minimum = iMinFreq;
					progressBarAdvancedVideoScanChannels.Maximum = iMaxFreq;
					m_bUpdateScanBarRange = false;
				}

				progressBarAdvancedVideoScanChannels.Value = iMinFreq;
			}


			LogTrace(iMinFreq.ToString() + ":" + iMaxFreq.ToString());
			// Clearing m_ScanStarted, from the scan button or EnableTunerControls, reaches the
			// scanner through this ref flag on its next callback.
			bStopScan = !m_ScanStarted;

			if(bStopScan == true)
			{
				if(m_bAdvancedSettingsBuildGraph == false)
				{
					progressBarScanChannels.Value = progressBarScanChannels.Minimum;
				}
				else
				{
					progressBarAdvancedVideoScanChannels.Value = progressBarAdvancedVideoScanChannels.Minimum;
				}
			

			}
			
			return;
		}


		/// <summary>
		/// Toggles the scan. Starting locks the wizard controls only if the scan thread was
		/// created. Stopping clears m_ScanStarted, so the next progress callback tells the scanner
		/// to stop, and unlocks the controls at once.
		/// </summary>
		private void buttonChannelScan_Click(object sender, System.EventArgs e)
		{
			if(!m_ScanStarted)
			{
				m_bUpdateScanBarRange = true;
				progressBarScanChannels.Value = progressBarScanChannels.Minimum;


				if(ChannelTunning())
				{

					m_ScanStarted = true;
					buttonChannelScan.Text = ResourceReader.GetString("str_439");
					comboBoxTVStandard.Enabled = false;
					buttonNext.Enabled = false;
					buttonBack.Enabled = false;
					buttonExit.Enabled = false;
					comboBoxChannelList.Enabled = false;
					radioButtonCable.Enabled = false;
					radioButtonAntenna.Enabled = false;
					comboBoxVideoLocation.Enabled = false;
				}
				else
				{
					m_ScanStarted = false;
				}
				
			}
			else
			{
				m_ScanStarted = false;
				buttonChannelScan.Text = ResourceReader.GetString("str_440");
				progressBarScanChannels.Value = progressBarScanChannels.Minimum;
				comboBoxTVStandard.Enabled = true;
				buttonNext.Enabled = true;
				buttonBack.Enabled = true;
				buttonExit.Enabled = true;
				comboBoxChannelList.Enabled = true;
				radioButtonCable.Enabled = true;
				radioButtonAntenna.Enabled = true;
				comboBoxVideoLocation.Enabled = true;
			}			
		}

		/// <summary>
		/// Sends progress from the second config object through the same handler, so both share one
		/// progress bar and one stop flag.
		/// </summary>
		private void HavaScanConfig_ChannelScanned(int iMinFreq, int iMaxFreq, ref bool bStopScan)
		{
			m_HAVASrvConfig_ChannelScanned(iMinFreq,iMaxFreq,ref bStopScan);		
		}

		#endregion

		/// <summary>
		/// Tunes the preview to the picked channel. Nothing happens without a recorder or while the
		/// list has no selection, as it does briefly while being refilled.
		/// </summary>
		private void comboBoxChannelList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
                if(comboBoxChannelList.SelectedIndex != -1 && m_Recorder != null)
				{
					SetChannel(System.Convert.ToInt32(comboBoxChannelList.Text));
				}
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
		}

		private void comboBoxAdvChannelList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(comboBoxAdvChannelList.SelectedIndex != -1 && m_Recorder != null)
				{
					SetChannel(System.Convert.ToInt32(comboBoxAdvChannelList.Text));
				}
			}
			catch(Exception oException)
			{
				LogTrace(oException.Message);
				LogError(oException);
			}
		}
	} 
}
