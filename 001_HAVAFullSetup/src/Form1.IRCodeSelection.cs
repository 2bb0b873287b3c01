/*
 * Event handlers for the wizard's remote-control, video-input, clock and learned-code pages, all
 * working on fields shared across the form. Picking a device type, brand, model or IR code fills
 * the next list and sets the selected type, device id and key mode, which the test buttons later
 * use to send one command through m_HAVASrvConfig. The clock handlers send a time, or a time-zone
 * Id, with SetTime and then refresh the labels. Import and export of learned codes run
 * ir_load_loc.exe hidden and wait for it to finish. Most handlers catch and log exceptions instead
 * of letting them reach the form.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;


namespace HAVAFullSetup
{
///<summary>Summary description for Form1.</summary>

public partial class Form1:Form,IMessageFilter
{
	/// <summary>
	/// Takes the chosen IR code string (one type letter, four id digits, then an optional suffix)
	/// and derives the device type, id, key mode and command list from it. The text must be at
	/// least five characters long, or the Remove calls throw and the catch only logs the error.
	/// </summary>
	private void comboBoxAdvancedVideoIRCode_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (comboBoxAdvancedVideoIRCode.SelectedIndex == - 1)
		{
			return ;
		}
		try
		{
			// Marks the device verified and clears both command lists, so commands from the
			// previously chosen code are not shown.
			m_stHAVADeviceCode = comboBoxAdvancedVideoIRCode.Text;
			m_bDeviceVerified = true;
			m_strIRSupportedCommands.Clear();
			m_strIRBasicCommands.Clear();
			// Check the selected Item and Extract the Device Type
			if (comboBoxAdvancedVideoIRCode.Items.Count > 0 && m_iIRAllDeviceTypes.Count > comboBoxAdvancedVideoIRCode.SelectedIndex)
			{
				m_iSelectedDeviceType = Convert.ToUInt32(m_iIRAllDeviceTypes[comboBoxAdvancedVideoIRCode.SelectedIndex]);
				m_strSelectedDeviceType = m_iIRAllDeviceTypesRepChar[comboBoxAdvancedVideoIRCode.SelectedIndex].ToString();
			}
			// Convert the current IR Code type to decimal
			uint iDeviceType = m_iSelectedDeviceType;
			// Keeps only the first character, then looks it up in m_sFullDeviceLTRTypeDetails; the
			// same index in m_sFullDeviceTypeDetails gives the numeric type. If no letter matches,
			// the type from the lines above is kept.
			string strdecvalue = comboBoxAdvancedVideoIRCode.Text.Remove(1, comboBoxAdvancedVideoIRCode.Text.Length - 1);
			for (int i = 0; i < m_sFullDeviceLTRTypeDetails.Length; i++)
			{
				if (m_sFullDeviceLTRTypeDetails[i] == strdecvalue)
				{
					iDeviceType = (uint) m_sFullDeviceTypeDetails[i];
					break;
				}
			}
			// Extract the Device ID from the Types listed in the each type.
			string strDeviceID = comboBoxAdvancedVideoIRCode.Text.Remove(0, 1);
			// For a text such as "T0042", the first Remove gives "0042", this trims it to four
			// characters, and ToUInt32 yields 42.
			string strDevID = strDeviceID.Remove(4, strDeviceID.Length - 4);
			uint iDevId = Convert.ToUInt32(strDevID);

			//check if Device Type is +
			string strIRCodePlus = comboBoxAdvancedVideoIRCode.Text.Remove(0, 5);
			// Whatever follows the first five characters decides the key mode; for a plain
			// five-character code this is the empty string.
			if (strIRCodePlus == AXUM_IR_CODE_SUFFIX)
			{
				m_iSelectedIRKeyMode = IR_KEY_MODE_CONTINUOUS;
				trackBarCommandDuration.SetRange(50, 750);
				trackBarCommandDuration.SmallChange = 1;
				// The saved key time must fall within 50 to 750, or the TrackBar.Value setter
				// throws.
				trackBarCommandDuration.Value = (int) m_iSelectedIRKeyTime;
				labelCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();
				trackBarCommandDuration.Enabled = true;
				buttonCommandDurationHelp.Enabled = true;
				LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
			}
			else
			{
				m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
				trackBarCommandDuration.Minimum = 0;
				trackBarCommandDuration.Value = 0;
				labelCommandDurationValue.Text = "0";
				trackBarCommandDuration.Enabled = false;
				buttonCommandDurationHelp.Enabled = false;
				LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
			}
			m_iSelectedDeviceId = (uint)iDevId;
			string strIRType = "";
			GetIRTypeString(ref strIRType);
			// Builds the path from the first five characters of the code; "T0042" gives
			// StartupPath\T0042_<IR type>.bin.
			String strPath = Application.StartupPath + "\\" + comboBoxAdvancedVideoIRCode.Text.Remove(5, comboBoxAdvancedVideoIRCode.Text.Length - 5) + "_" + strIRType + ".bin";
			LogTrace("File Path to upload", strPath);
			// Device not Supported error message should be displayed ONLY in case of finding a Hidden Device and also if nothing is learned
			if (!UploadDeviceFile(iDeviceType, m_iSelectedDeviceId, strPath, ref comboBoxAdvancedVideoButtons))
			{
				// UploadDeviceFile is tried first; only when it fails does AddSupportedCommands
				// fill the list, and it reports failure through isSuccess.
				bool isSuccess = true;				
				// Update the Supported commands
				AddSupportedCommands(iDeviceType, iDevId, ref comboBoxAdvancedVideoButtons, ref isSuccess);
				// Check if the Supported Commands is successfully or failed
				if (!isSuccess)
				{
					ShowMessage(ResourceReader.GetString("str_467"),ResourceReader.GetString("str_err"),MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);//"Device Not Supported on HAVA"
					LogErrorTrace("Device Not Supported on HAVA");
					//If Currently Blaster Tab is Selected and device is not supported then load tab page with the default settings
					TabPage tabPageCurrent = this.tabControlAdvancedVideoSettings.SelectedTab;
					if(tabPageCurrent.Equals(tabPageAdvancedVideoIRBlaster))
					{
						DisplayErrorMessage(m_strDeviceNotFound); //Do not change this Message text
					}
					else if(m_Setuplocation == SetupLocation.enmDeviceDetails)
					{
						//If Device is not Supported and Blaster Tab is not selected then just display a Message
						DisplayErrorMessage(m_strDeviceNotFound); //Do not change this Message text
					}
					return;
				}
			}
			if(m_Setuplocation == SetupLocation.enmDeviceDetails)
			{
				DisplayTipMessage(ResourceReader.GetString("str_594"));
			}
			ClearTipArea();
			// The test button is enabled only when the rebuilt list has a selected command.
			AddCommandList(ref comboBoxAdvancedVideoButtons, checkBoxAdvShowAllCommands.Checked);
			if (comboBoxAdvancedVideoButtons.Items.Count > 0)
			{
				comboBoxAdvancedVideoButtons.Enabled = true;
				if (comboBoxAdvancedVideoButtons.SelectedIndex != -1)
				{
					buttonAdvancedVideoTest.Enabled = true;
				}
				else
				{
					buttonAdvancedVideoTest.Enabled = false;
				}
			}
			else
			{
				comboBoxAdvancedVideoButtons.Enabled = false;
				buttonAdvancedVideoTest.Enabled = false;
			}
			//Check the ShowAll commands only when there are no IR Codes are added to command list box
			if (comboBoxAdvancedVideoButtons.Items.Count == 0)
			{
				checkBoxAdvShowAllCommands.Checked = true;
				checkBoxAdvShowAllCommands_CheckedChanged(this, null);
			}
			// Runs last, after the type, id and key mode above have been set.
			UpdateAdvanceVideoSettings();
		}
		catch (Exception exc)
		{
			LogTrace(exc.Message);
			LogError(exc);
		}
	}

	/// <summary>
	/// Rebuilds the advanced command list from the checkbox state, then applies the same enable
	/// rules as after an IR code is chosen. It ignores sender and e, so it can be called directly
	/// with null.
	/// </summary>
	private void checkBoxAdvShowAllCommands_CheckedChanged(object sender, EventArgs e)
	{
		AddCommandList(ref comboBoxAdvancedVideoButtons, checkBoxAdvShowAllCommands.Checked);
		if (comboBoxAdvancedVideoButtons.Items.Count > 0)
		{
			comboBoxAdvancedVideoButtons.Enabled = true;
			if (comboBoxAdvancedVideoButtons.SelectedIndex != -1)
			{
				buttonAdvancedVideoTest.Enabled = true;
			}
			else
			{
				buttonAdvancedVideoTest.Enabled = false;
			}
		}
		else
		{
			comboBoxAdvancedVideoButtons.Enabled = false;
			buttonAdvancedVideoTest.Enabled = false;
		}
	}

	/// <summary>
	/// Sends the selected command once. Learned devices go through the learned-device record; every
	/// other device goes through the type and id decoded from the code text.
	/// </summary>
	private void buttonAdvancedVideoTest_Click(object sender, EventArgs e)
	{
		try
		{
			if (comboBoxAdvancedVideoButtons.SelectedIndex == -1)
			{
				return ;
			}
			m_bDeviceVerified = true;
			if (comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRTypeLearned)
			{
				if (comboBoxAdvancedVideoModel.Text == m_strCustomIRTypeLearned)
				{
					// The learned device is fetched with the same class and id that the command is
					// then sent to.
					uint deviceclass = 20;
					uint devId = 0;
					int dvcType = - 1;
					string description = "";
					string model = "";
					if (! m_HAVASrvConfig.GetLearnedDevice(20, 0, ref description, ref model, ref dvcType))
					{
						m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
						// The last IR error is logged in hexadecimal.
						LogErrorTrace("GetLearnedDevice() failed!", "Last IR Error = " + Convert.ToString(m_lastIRError, 16));
						return ;
					}
					ArrayList alIr = null;
					int Position = - 1;

					m_iSelectedDeviceType = (uint) dvcType;
					if (GetIRCommadArray(m_iSelectedDeviceType, ref alIr))
					{
						// The command's position in the type's command array is also its index
						// into m_iIRCommands.
						Position = alIr.IndexOf(comboBoxAdvancedVideoButtons.Text);
					}

					if (! SendCommandToDevice(deviceclass, devId, (uint) m_iIRCommands[Position]))
					{
						return;
					}
				}
			}
			else
			{
				uint iDeviceType = m_iSelectedDeviceType;
				// Decodes type and id from the text, as
				// comboBoxAdvancedVideoIRCode_SelectedIndexChanged does: first character for the
				// type, next four digits for the id.
				string strDeviceID = comboBoxAdvancedVideoIRCode.Text.Remove(0, 1);
				string strdecvalue = comboBoxAdvancedVideoIRCode.Text.Remove(1, comboBoxAdvancedVideoIRCode.Text.Length - 1);	
				for (int i = 0; i < m_sFullDeviceLTRTypeDetails.Length; i++)
				{
					if (m_sFullDeviceLTRTypeDetails[i] == strdecvalue)
					{
						iDeviceType = (uint) m_sFullDeviceTypeDetails[i];
						break;
					}
				}
				string strDevID = strDeviceID.Remove(4, strDeviceID.Length - 4);
				uint iDevId = Convert.ToUInt32(strDevID);

				if (comboBoxAdvancedVideoButtons.SelectedIndex != -1)
				{
					ArrayList alIr = null;
					int Position = - 1;

					if (GetIRCommadArray(iDeviceType, ref alIr))
					{
						Position = alIr.IndexOf(comboBoxAdvancedVideoButtons.Text);
					}

					if (Position == m_iIRCustomCommand)
					{
						return ;
					}
					SendCommandToDevice(iDeviceType, iDevId, (uint) m_iIRCommands[Position]);
				}

			}
		}
		catch (Exception exc)
		{
			LogTrace(exc.Message);
			LogError(exc);
		}
	}

	/// <summary>
	/// Resets everything below the device-type list and enables controls for the new type. "None"
	/// disables the whole selection. "Learned" allows only its single learned model. Any other type
	/// loads its brands.
	/// </summary>
	private void comboBoxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (comboBoxDeviceType.SelectedIndex != - 1)
		{
			this.Cursor = Cursors.WaitCursor;
			comboBoxBrand.Items.Clear();
			comboBoxModel.Items.Clear();
			comboBoxIRCommands.Items.Clear();
			comboBoxIRCode.Items.Clear();
			m_strIRSupportedCommands.Clear();
			m_strIRBasicCommands.Clear();
			comboBoxIRCode.Sorted = true;
			comboBoxIRCode.Enabled = true;
			comboBoxBrand.Enabled = true;
			if (comboBoxDeviceType.Text != m_strCustomIRTypeNone)
			{
				// Any real type choice clears the "device not in list" checkbox.
				checkBoxDeviceNotInList.Checked = false;
			}
			if (comboBoxDeviceType.Text == m_strCustomIRTypeNone)
			{
				comboBoxBrand.Enabled = false;
				radioButtonSelectbyModel.Enabled = false;
				radioButtonSelectByCode.Enabled = false;
				comboBoxModel.Enabled = false;
				comboBoxIRCode.Enabled = false;
				checkBoxShowAllButtonsIRNormal.Enabled = false;
				comboBoxIRCommands.Enabled = false;
				buttonVideoIRTest.Enabled = false;
				buttonVideoIRTestNextCode.Enabled = false;
			}
			else
			{
				comboBoxBrand.Enabled = true;
				radioButtonSelectbyModel.Enabled = true;
				radioButtonSelectByCode.Enabled = true;
				if (radioButtonSelectByCode.Checked != true)
				{
					comboBoxModel.Enabled = true;
				}
				comboBoxIRCode.Enabled = true;
				if (comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
				{
					buttonVideoIRTestNextCode.Enabled = true;
					checkBoxShowAllButtonsIRNormal.Enabled = true;
				}
				else
				{
					buttonVideoIRTestNextCode.Enabled = false;
					checkBoxShowAllButtonsIRNormal.Enabled = false;
				}
				comboBoxIRCommands.Enabled = true;
				buttonVideoIRTest.Enabled = true;
			}
			if (comboBoxDeviceType.Text != m_strCustomIRTypeNone)
			{
				if (comboBoxDeviceType.Text == m_strCustomIRTypeLearned)
				{
					comboBoxBrand.Enabled = false;
					radioButtonSelectByCode.Enabled = false;
					comboBoxIRCode.Enabled = false;
					if (radioButtonSelectbyModel.Checked != true)
					{
						radioButtonSelectbyModel.Checked = true;
					}
					// The model list holds only the learned entry, which is selected at once.
					comboBoxModel.Items.Add(m_strCustomIRTypeLearned);
					if (comboBoxModel.Items.Count > 0)
					{
						comboBoxModel.SelectedIndex = 0;
					}
					MelnoroMessage.WarningBox wb = new MelnoroMessage.WarningBox();
					wb.Initialize("\n" + ResourceReader.GetString("str_604"), ResourceReader.GetString("wizard_name"),MelnoroMessage.WarningBox.enmButtons.enmModeOk );
					wb.ShowDialog();
				}
				else
				{
					comboBoxBrand.Enabled = true;
					radioButtonSelectByCode.Enabled = true;
					checkBoxShowAllButtonsIRNormal.Enabled = true;
					if (comboBoxDeviceType.Text != m_strCustomIRType)
					{
						// The advanced type arrays are offset by two from the combo list, so its
						// first two entries have no slot in them. The custom type keeps the type
						// already selected.
						m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxDeviceType.SelectedIndex - 2];
						m_iSelectedDeviceType =(uint) m_sAdvancedDeviceTypeDetails[(comboBoxDeviceType.SelectedIndex - 2)];
					}
					AddBrands2(comboBoxDeviceType.Text, ref comboBoxBrand);
					// When filling in data the first brand is chosen; otherwise a brand saved
					// earlier is restored by text.
					if (m_bFillData)
					{
						comboBoxBrand.SelectedIndex = 0;
					}
					else if (m_strHAVADeviceBrand.Length != 0)
					{
						comboBoxBrand.Text = m_strHAVADeviceBrand;
					}
				}
			}
			this.Cursor = Cursors.Default;
		}
		// The tip is updated even when nothing is selected.
		if (comboBoxDeviceType.Text == m_strCustomIRTypeLearned)
		{
			DisplayTipMessage(ResourceReader.GetString("str_593"));
		}
		else
		{
			DisplayTipMessage(ResourceReader.GetString("str_594"));
		}
	}

	/// <summary>
	/// Fills the command list with every supported command when checked, or with the basic ones
	/// otherwise, then selects the first entry so the test button can be enabled.
	/// </summary>
	private void checkBoxShowAllButtonsIRNormal_Click(object sender, EventArgs e)
	{
		comboBoxIRCommands.Items.Clear();
		if (checkBoxShowAllButtonsIRNormal.Checked)
		{
			for (int i = 0; i < m_strIRSupportedCommands.Count; i++)
			{
				comboBoxIRCommands.Items.Add(m_strIRSupportedCommands[i]);
			}
		}
		else
		{
			for (int i = 0; i < m_strIRBasicCommands.Count; i++)
			{
				comboBoxIRCommands.Items.Add(m_strIRBasicCommands[i]);
			}
		}
		if (comboBoxIRCommands.Items.Count != 0)
		{
			comboBoxIRCommands.SelectedIndex = 0;
		}
		if (comboBoxIRCommands.Items.Count > 0)
		{
			comboBoxIRCommands.Enabled = true;
			if (comboBoxIRCommands.SelectedIndex != - 1)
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

	/// <summary>
	/// Switches to choosing by IR code: it empties the model and command lists, disables the model
	/// list, and loads the codes for the current type.
	/// </summary>
	private void radioButtonSelectByCode_CheckedChanged(object sender, EventArgs e)
	{
		if (radioButtonSelectByCode.Checked)
		{
			comboBoxModel.Items.Clear();
			comboBoxIRCommands.Items.Clear();
			comboBoxIRCode.Items.Clear();
			m_strIRSupportedCommands.Clear();
			m_strIRBasicCommands.Clear();
			comboBoxModel.Enabled = false;
			m_strSelectedDeviceModel = "";
			if (comboBoxDeviceType.Text != m_strCustomIRTypeNone)
			{
				if (comboBoxDeviceType.Text == m_strCustomIRType)
				{
					m_strSelectedDeviceType = m_strXMLALL;
					AddCodes2(comboBoxModel.Text, comboBoxBrand.Text, comboBoxDeviceType.Text, ref comboBoxIRCode, ref buttonVideoIRTestNextCode);
					if (comboBoxBrand.Text == m_strCustomIRType)
					{
						// If both type and brand are custom, device files from disk are added to
						// the codes.
						AddBinFiles(ref comboBoxIRCode);
					}
				}
				else if (comboBoxDeviceType.Text != m_strCustomIRTypeLearned && comboBoxDeviceType.SelectedIndex != - 1)
				{
					m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[(comboBoxDeviceType.SelectedIndex - 2)];
					m_iSelectedDeviceType =(uint) m_sAdvancedDeviceTypeDetails[(comboBoxDeviceType.SelectedIndex - 2)];
					AddCodes2(comboBoxModel.Text, comboBoxBrand.Text, comboBoxDeviceType.Text, ref comboBoxIRCode, ref buttonVideoIRTestNextCode);
				}
			}
			// When no code is selected yet, the last selected type and id are rebuilt into a code
			// string to preselect it. The id is padded to four digits: 7 gives "0007", 42 gives
			// "0042", 0 gives "0000", and 1000 or more is used as is.
			if (comboBoxIRCode.SelectedIndex == (- 1) && comboBoxIRCode.Items.Count > 0)
			{
				string strCompleteIRCode = m_strSelectedDeviceType;
				if (m_iSelectedDeviceId > 0)
				{
					if (m_iSelectedDeviceId < 10)
					{
						strCompleteIRCode += "000";
					}
					else if (m_iSelectedDeviceId < 100)
					{
						strCompleteIRCode += "00";
					}
					else if (m_iSelectedDeviceId < 1000)
					{
						strCompleteIRCode += "0";
					}
					strCompleteIRCode += m_iSelectedDeviceId;
				}
				else if (m_iSelectedDeviceId == 0)
				{
					strCompleteIRCode += "0000";
				}
				comboBoxIRCode.Text = strCompleteIRCode;
				// If the combo does not keep that text, the first code is selected instead.
				if (comboBoxIRCode.Text != strCompleteIRCode)
				{
					comboBoxIRCode.SelectedIndex = 0;
				}
			}
		}
	}

	/// <summary>
	/// Switches to choosing by model and loads the models for the current type and brand. A custom
	/// brand is replaced by m_strXMLALL, so every brand's models are listed.
	/// </summary>
	private void radioButtonSelectbyModel_CheckedChanged(object sender, EventArgs e)
	{
		if (radioButtonSelectbyModel.Checked)
		{
			this.Cursor = Cursors.WaitCursor;
			comboBoxModel.Items.Clear();
			comboBoxIRCommands.Items.Clear();
			comboBoxIRCode.Items.Clear();
			m_strIRSupportedCommands.Clear();
			m_strIRBasicCommands.Clear();
			comboBoxModel.Enabled = true;
			if (comboBoxDeviceType.Text != m_strCustomIRTypeNone)
			{
				if (comboBoxDeviceType.Text == m_strCustomIRType)
				{
					m_strSelectedDeviceType = m_strXMLALL;
					if (comboBoxBrand.Text != m_strCustomIRType)
					{
						AddModels(m_strXMLALL, m_strXMLALL, comboBoxBrand.Text, ref comboBoxModel, true);
					}
					else
					{
						AddModels(m_strXMLALL, m_strXMLALL, m_strXMLALL, ref comboBoxModel, true);
					}
				}
				else if (comboBoxDeviceType.Text == m_strCustomIRTypeLearned)
				{
					// Learned devices cannot be chosen by code.
					radioButtonSelectByCode.Enabled = false;
					if (radioButtonSelectbyModel.Checked != true)
					{
						radioButtonSelectbyModel.Checked = true;
					}
				}
				else if (comboBoxDeviceType.SelectedIndex != - 1)
				{
					m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[(comboBoxDeviceType.SelectedIndex - 2)];
					m_iSelectedDeviceType =(uint) m_sAdvancedDeviceTypeDetails[(comboBoxDeviceType.SelectedIndex - 2)];
					if (comboBoxBrand.Text != m_strCustomIRType)
					{
						AddModels(m_strSelectedDeviceType, m_strSelectedDeviceType, comboBoxBrand.Text, ref comboBoxModel, true);
					}
					else
					{
						AddModels(m_strSelectedDeviceType, m_strSelectedDeviceType, m_strXMLALL, ref comboBoxModel, true);
					}
				}
			}
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Switches the recorder to the composite input. The pin number comes from the radio button's
	/// AccessibleDescription, which must parse as an unsigned integer.
	/// </summary>
	private void radioButtonAVComposite_CheckedChanged(object sender, EventArgs e)
	{
		try
		{
			if ((m_Recorder != null) && radioButtonAVComposite.Checked)
			{
				// The video window stays hidden while the input changes and is shown again only if
				// the video standard is unchanged.
				ShowHideVideoWindow(false);
				uint inpin = Convert.ToUInt32(radioButtonAVComposite.AccessibleDescription);
				m_Recorder.SetDeviceInput(MnsmtdRecdr.MMDeviceInputType.MM_VIDEO_INPUT, inpin);
				// Volume errors are caught here, so a failure to set the volume does not skip the
				// video-standard check.
				try
				{
					if (checkBoxMuteAudio.Checked)
					{
						m_Recorder.SetVolumeLevel(trackBarVolume.Minimum);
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
				bool rebootneeded = true;
				bool isDifferentStandard = false;
				IsVideoStandardDifferent(false, ref isDifferentStandard, ref rebootneeded);
				if (isDifferentStandard)
				{
					// If the standard differs, VideoTab() runs instead of showing the window
					// again.
					VideoTab();
				}
				else
				{
					ShowHideVideoWindow(true);
				}
			}
		}
		catch (Exception exc)
		{
			LogTrace(exc.Message);
			LogError(exc);
		}
	}

	/// <summary>
	/// Registers the typed NTP server. Empty text skips the call but still refreshes the combo; a
	/// failed call returns without refreshing.
	/// </summary>
	private void buttonAddTimeServer_Click(object sender, EventArgs e)
	{
		try
		{
			String newNtpServer = textUserTimeServer.Text;
			if (newNtpServer.Length > 0 && !m_HAVASrvConfig.SetCustomNtpServer(newNtpServer))
			{
				LogTrace("SetCustomNtpServer(" + newNtpServer + ") Failed");
				return;
			}
			// Refresh combo and select new NTP server
			DateTimeTab_UpdateNtpServersCombo();
		}
		catch (Exception ex)
		{
			LogTrace(ex.Message);
			LogError(ex);
		}
	}

	/// <summary>
	/// Sets the box clock from the option that is checked. A time server triggers an NTP update;
	/// the PC option sends the current UTC time; the custom option sends the picker value, which
	/// ToUniversalTime reads as PC local time. Each path refreshes the labels only on success.
	/// </summary>
	private void buttonUpdateDateTime_Click(Object sender, EventArgs e)
	{
		this.Cursor = Cursors.WaitCursor;
		try
		{
			if (radioFromTimeServer.Checked)
			{
				if (!m_HAVASrvConfig.ForceNtpUpdate())
				{
					LogTrace("ForceNtpUpdate Failed");
				}
				else
				{
					DateTimeTab_UpdateTimeLabels();
				}
			}
			else if (radioFromPCTime.Checked)
			{
				// Both time values go through TimeZoneUtils.ToLinuxTime before SetTime, always
				// with zero as the second argument.
				ulong SyncTime = HAVAFullSetup.Utils.TimeZoneUtils.ToLinuxTime(DateTime.UtcNow);
				if (!m_HAVASrvConfig.SetTime(SyncTime, 0))
				{
					LogTrace("SetTime Failed");
				}
				else
				{
					DateTimeTab_UpdateTimeLabels();
				}
			}
			else if (radioSetTimeTo.Checked)
			{
				ulong TZChangeTime = HAVAFullSetup.Utils.TimeZoneUtils.ToLinuxTime(datetimeCustom.Value.ToUniversalTime());
				if (!m_HAVASrvConfig.SetTime(TZChangeTime, 0))
				{
					LogTrace("SetTime Failed");
				}
				else
				{
					DateTimeTab_UpdateTimeLabels();
				}
			}
		}
		catch (Exception ex)
		{
			LogTrace(ex.Message);
			LogError(ex);
		}
		// The cursor is restored after the catch, so it resets even when a call throws.
		this.Cursor = Cursors.Arrow;
	}

	private void comboTimeServers_SelectedIndexChanged(Object sender, EventArgs e)
	{
		try
		{
			// The first entry is never sent as the preferred server.
			if (comboTimeServers.SelectedIndex != 0)
			{
				String newPreferredNtpServer = comboTimeServers.SelectedItem.ToString();
				if (newPreferredNtpServer.Length > 0)
				{
					if (!m_HAVASrvConfig.SetPreferredNtpServer(newPreferredNtpServer))
					{
						LogTrace("SetPreferredNtpServer(" + newPreferredNtpServer + ") Failed");
					}
					else
						// Refresh the combo with the newly selected NTP server
					{
						DateTimeTab_UpdateNtpServersCombo();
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
	/// Sends only the time-zone change. Unlike the clock-setting calls, it passes ulong.MaxValue as
	/// the time and the zone's Id as the second argument. The bounds check keeps the combo index
	/// within g_tziClientTimeZones, whose order must match the combo.
	/// </summary>
	private void comboTimeZones_SelectedIndexChanged(object sender, EventArgs e)
	{
		try
		{
			if (comboTimeZones.SelectedIndex >= 0 && comboTimeZones.SelectedIndex < HAVAFullSetup.Utils.TimeZoneUtils.g_tziClientTimeZones.Count)
			{
				HAVAFullSetup.Utils.TimeZoneUtils.TIME_ZONE_INFO selectedTimeZone = (HAVAFullSetup.Utils.TimeZoneUtils.TIME_ZONE_INFO) HAVAFullSetup.Utils.TimeZoneUtils.g_tziClientTimeZones[comboTimeZones.SelectedIndex];
				ulong TZChangeTime = ulong.MaxValue;
				ulong TZChangeTimeZoneIdHigh = selectedTimeZone.Id;
				if (!m_HAVASrvConfig.SetTime(TZChangeTime, TZChangeTimeZoneIdHigh))
				{
					LogTrace("SetTime Failed");
				}
				else
				{
					DateTimeTab_UpdateTimeLabels();
				}
			}
		}
		catch (Exception ex)
		{
			LogTrace(ex.Message);
			LogError(ex);
		}
	}

	private void textUserTimeServer_TextChanged(Object sender, EventArgs e)
	{
		// FindStringExact ignores case, so the add button stays disabled for a name already listed
		// in any capitalization.
		buttonAddTimeServer.Enabled = textUserTimeServer.Text.Length > 0 && comboTimeServers.FindStringExact(textUserTimeServer.Text) < 0;
	}

	/// <summary>
	/// Clamps the channel to 9999. Setting Value raises the change event again, but the second pass
	/// finds nothing above 9999 and stops.
	/// </summary>
	private void numericUpDownChannel_Changed(object sender, EventArgs e)
	{
		if (numericUpDownChannel.Value > 9999)
		{
			numericUpDownChannel.Value = 9999;
		}
	}

	private void numericUpDownTestChannel_Changed(object sender, EventArgs e)
	{
		if (numericUpDownTestChannel.Value > 9999)
		{
			numericUpDownTestChannel.Value = 9999;
		}
	}

	/// <summary>
	/// Replaces the learned codes with a .lrn file, asking first if any are listed. The helper runs
	/// hidden, and WaitForExit blocks the UI thread until it finishes, so the learning tab is
	/// refilled only after the load.
	/// </summary>
	private void buttonLearnImport_Click(object sender, EventArgs e)
	{
		DialogResult dr;
		if (listBoxLearnedCommands.Items.Count > 0)
		{
			dr = ShowMessage(ResourceReader.GetString("str_645"), ResourceReader.GetString("str_warning"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmYesNO);
			if (dr == DialogResult.No)
			{
				return ;
			}
		}
		OpenFileDialog of = new OpenFileDialog();
		of.InitialDirectory = Application.StartupPath;
		of.DefaultExt = "lrn";
		of.Filter = "Learned Code Set (*.lrn)|*.lrn";
		of.CheckFileExists = true;
		dr = of.ShowDialog();
		if (dr == DialogResult.OK)
		{
			this.Cursor = Cursors.WaitCursor;
			// The file name is quoted so paths with spaces arrive as one argument.
			string paramString = "set_codes \"" + of.FileName + "\"";
			Process irLoad = new Process();
			irLoad.StartInfo.FileName = Application.StartupPath + "\\ir_load_loc.exe";
			irLoad.StartInfo.Arguments = paramString;
			irLoad.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			try
			{
				// If Start throws, FillIRLearningTab is skipped and only the message is logged.
				irLoad.Start();
				irLoad.WaitForExit();
				FillIRLearningTab();
			}
			catch (Exception ex)
			{
				LogTrace(ex.Message);
			}
			this.Cursor = Cursors.Arrow;
		}
	}

	/// <summary>
	/// Writes the box's learned codes to a .lrn file through the same helper, using the get_codes
	/// verb. The dialog's own overwrite prompt is off because an existing file is confirmed with
	/// ShowMessage. The learning tab is not refreshed, since export does not change the codes.
	/// </summary>
	private void buttonLearnExport_Click(object sender, EventArgs e)
	{
		SaveFileDialog of = new SaveFileDialog();
		of.InitialDirectory = Application.StartupPath;
		of.FileName = "MyCodes.lrn";
		of.DefaultExt = "lrn";
		of.Filter = "Learned Code Set (*.lrn)|*.lrn";
		of.OverwritePrompt = false;
		DialogResult dr = of.ShowDialog();
		if (dr == DialogResult.OK)
		{
			if (System.IO.File.Exists(of.FileName))
			{
				dr = ShowMessage(ResourceReader.GetString("str_646"), ResourceReader.GetString("str_warning"), MelnoroMessage.MelnoroMessageBox.enmButtons.enmYesNO);
				if (dr == DialogResult.No)
				{
					return ;
				}
			}
			this.Cursor = Cursors.WaitCursor;
			string paramString = "get_codes \"" + of.FileName + "\"";
			Process irLoad = new Process();
			irLoad.StartInfo.FileName = Application.StartupPath + "\\ir_load_loc.exe";
			irLoad.StartInfo.Arguments = paramString;
			irLoad.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			try
			{
				irLoad.Start();
				irLoad.WaitForExit();
			}
			catch (Exception ex)
			{
				LogTrace(ex.Message);
			}
			this.Cursor = Cursors.Arrow;
		}
	}
}

}
