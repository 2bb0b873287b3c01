/*
 * Event handlers and helpers of the setup form that turn the user's choice of equipment type,
 * brand, model or IR code into the remote commands the blaster can send, and that set the Wi-Fi
 * security controls for a chosen network. Picking a brand fills the model or code list, and
 * picking a model fills the code list and preselects a code. Picking a code pushes the device
 * type, device set and key mode to the configuration service and fills the commands list. Commands
 * come from uploading a matching .bin file or, when that fails, from the service's key map
 * filtered through per-type command tables. The handlers share selection state in form fields
 * (type letter and number, device id, key mode, command lists), so a later step reads what an
 * earlier one wrote, and m_bFillData decides whether a stored model or code is restored or the
 * first list entry is taken.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using MelnoroCntrls;
using System.IO;

namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form,IMessageFilter
	{
		#region Events
		/// <summary>
		/// Clears every dependent list first so the models, codes and commands of the previous
		/// brand never mix with the new ones, then refills by model or by code according to the
		/// radio buttons, and finally preselects an entry.
		/// </summary>
		private void comboBoxBrand_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			this.Cursor = Cursors.WaitCursor;
			comboBoxModel.Items.Clear();
			comboBoxIRCommands.Items.Clear();
			comboBoxIRCode.Items.Clear();
			m_strIRSupportedCommands.Clear();
			m_strIRBasicCommands.Clear();
			comboBoxModel.Sorted = true;

			// The None and Learned types have no entry in the advanced type arrays, so for them
			// the selected type fields keep their earlier values.
			if(comboBoxDeviceType.Text != m_strCustomIRTypeNone && comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
			{
				if(comboBoxDeviceType.Text == m_strCustomIRType)
				{
					// The custom type maps to the last element of both parallel arrays.
					m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[m_sAdvancedDeviceLTRTypeDetails.Length - 1];
					m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[m_sAdvancedDeviceTypeDetails.Length - 1];
				}
				else
				{
					// Combo index 2 maps to array element 0, so index 5 reads element 3; both
					// arrays are read at the same position and must stay aligned.
					m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxDeviceType.SelectedIndex - 2];
					m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxDeviceType.SelectedIndex - 2];
				}
			}

			if(radioButtonSelectByCode.Checked == true)
			{
				
				// An empty model string asks for every code of the brand and type rather than the
				// codes of one model.
				AddCodes2("",comboBoxBrand.Text,comboBoxDeviceType.Text,ref comboBoxIRCode, ref buttonVideoIRTestNextCode);
				if(comboBoxDeviceType.Text == m_strCustomIRType && comboBoxBrand.Text == m_strCustomIRType)
				{
					// Add the .bin files also
					AddBinFiles(ref comboBoxIRCode);
				}
			}
			else if(radioButtonSelectbyModel.Checked == true)
			{
				AddModels2(comboBoxBrand.Text,comboBoxDeviceType.Text,ref comboBoxModel);
			}
			if(radioButtonSelectbyModel.Checked == true)
			{
				// When m_bFillData is false a previously stored model is restored; an empty stored
				// model leaves the combo text as it is.
				if(!m_bFillData)
				{
					if(m_strSelectedDeviceModel.Length > 0)
					{
						comboBoxModel.Text = m_strSelectedDeviceModel;
					}
				}
				else
				{
					if(comboBoxModel.Items.Count > 0)
					{
						comboBoxModel.SelectedIndex = 0;
					}
				}
			}
			else
			{
				// Rebuilds the stored code as type letter plus a zero-padded id, e.g. letter T
				// with id 42 gives T0042 and id 1234 gives T1234; ids of 10000 or more produce
				// more than four digits.
				if(m_iSelectedDeviceId > 0)
				{
					string strHAVADeviceID = m_strSelectedDeviceType;
					if(m_iSelectedDeviceId < 10)
					{
						strHAVADeviceID = strHAVADeviceID+"000";
					}
					else if(m_iSelectedDeviceId <100)
					{
						strHAVADeviceID = strHAVADeviceID+"00";
					}
					else if(m_iSelectedDeviceId <1000)
					{
						strHAVADeviceID = strHAVADeviceID+"0";
					}
					strHAVADeviceID = strHAVADeviceID + m_iSelectedDeviceId;
					// Key mode 1 means the stored device is matched against its suffixed code, so
					// the suffix constant is appended before the lookup.
					if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) 
					{
						strHAVADeviceID += AXUM_IR_CODE_SUFFIX;
						LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_CONTINUOUS - selecting '+' IR Code");
					}
					else
					{
						LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_MINFRAMES - selecting normal IR Code");
					}
					if(!m_bFillData)
					{
						if(m_iSelectedDeviceId > 0)
						{

							// If the text read back differs, the stored code is not in the list
							// and the first entry is selected instead; the code handler then
							// derives the key mode from that entry's own text.
							comboBoxIRCode.Text = strHAVADeviceID;
							if(comboBoxIRCode.Text != strHAVADeviceID)
							{
								if(comboBoxIRCode.Items.Count > 0)
								{
									comboBoxIRCode.SelectedIndex = 0;
									if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) 
									{
										//If the selected device was read from HAVA and contains a '+' 
										LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + strHAVADeviceID + " is absent from IR Code list");
									}
								}
							}
						}
					}
					else
					{
						// With m_bFillData set, an existing selection is kept and only an empty
						// one is replaced by the first entry.
						if(comboBoxIRCode.Items.Count > 0)
						{
							if(comboBoxIRCode.SelectedIndex == -1)
							{
								comboBoxIRCode.SelectedIndex = 0;
								if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) 
								{
									//If the selected device was read from HAVA and contains a '+' 
									LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + strHAVADeviceID + " is absent from IR Code list");
								}
							}
						}
					}
				}
				else
				{
					// A device id of 0 means there is no stored code, so only an empty selection
					// is filled.
					if(comboBoxIRCode.Items.Count > 0)
					{
						if(comboBoxIRCode.SelectedIndex == -1)
						{
							comboBoxIRCode.SelectedIndex = 0;
							if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) 
							{
								//If the selected device was read from HAVA and contains a '+' 
								LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as the required '+' IR Code is absent from IR Code list");
							}

						}
					}
				}
			}
			this.Cursor = Cursors.Default;
			
		}

		/// <summary>
		/// Has no body, so selecting an entry here has no effect.
		/// </summary>
		private void comboBoxChannelDenoted_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void comboBoxEmitterSpeed_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Parses the selected code: the first character is the type letter, the next four
		/// characters are the device set, and anything from the sixth character on is the key mode
		/// suffix; e.g. T0123 gives letter T, set 123 and key mode 0, and the same code with the
		/// suffix gives key mode 1.
		/// </summary>
		private void comboBoxIRCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// An index of -1 occurs when the list is cleared or emptied, and then nothing is
				// changed.
				if(comboBoxIRCode.SelectedIndex == -1)
				{
					return;
				}
				m_stHAVADeviceCode = comboBoxIRCode.Text;
				
				// The parallel type lists can hold fewer entries than the code list, so the index
				// is checked first; otherwise the earlier type stays.
				if(m_iIRAllDeviceTypes.Count > comboBoxIRCode.SelectedIndex)
				{
					m_iSelectedDeviceType = Convert.ToUInt32(m_iIRAllDeviceTypes[comboBoxIRCode.SelectedIndex]);
					m_strSelectedDeviceType = m_iIRAllDeviceTypesRepChar[comboBoxIRCode.SelectedIndex].ToString();

				}

				m_bDeviceVerified = true;

				uint iDeviceType = m_iSelectedDeviceType;

				// Keeps only the first character; the loop maps that letter to its numeric type,
				// and an unknown letter leaves the type taken above.
				string strLTRDeviceType = comboBoxIRCode.Text.Remove(1,comboBoxIRCode.Text.Length - 1);
				for(int iIndex = 0;iIndex < m_sFullDeviceLTRTypeDetails.Length;iIndex++)
				{
					if(m_sFullDeviceLTRTypeDetails[iIndex] == strLTRDeviceType)
					{
						iDeviceType = (uint)m_sFullDeviceTypeDetails[iIndex];
						break;
					}
				}

				// Codes shorter than five characters make these Remove calls throw; the catch
				// below logs it and the tip message is still shown.
				string strDeviceID = comboBoxIRCode.Text.Remove(0,1);
				string strRealDeviceID = strDeviceID.Remove(4,strDeviceID.Length - 4);
				uint iDeviceSet = Convert.ToUInt32(strRealDeviceID);
				// Everything after the first five characters; it is empty for a plain code, which
				// selects key mode 0.
				string strActivator = comboBoxIRCode.Text.Remove(0,5);
				if (strActivator == AXUM_IR_CODE_SUFFIX) 
				{
					m_iSelectedIRKeyMode = IR_KEY_MODE_CONTINUOUS;
					LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
				}
				else
				{
					m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
					LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
				}
				HAVASrvConfigLib.tag_irb_devinfo HAV_IRB_DevInfo = new HAVASrvConfigLib.tag_irb_devinfo();
				uint iDataLen =0;
				uint iSampleFreq =0;
				// The current device info is read first so that only the key mode and IR settings
				// change before it is written back with the new type and set; if the read fails
				// nothing is written, but the selection fields below are still updated.
				if(m_HAVASrvConfig.GetDeviceInfo2((int)m_iHAVASelectedInput,ref HAV_IRB_DevInfo,ref iDataLen,ref iSampleFreq,true))
				{
					HAV_IRB_DevInfo.send_key_mode = m_iSelectedIRKeyMode;
					SetIRSettings(ref HAV_IRB_DevInfo,comboBoxBrand.Text,comboBoxModel.Text);
					LogTrace("IR Configuration: Brand(" + comboBoxBrand.Text + "), Model(" + comboBoxModel.Text + "), Device Type(" + iDeviceType + "), DeviceSet(" + iDeviceSet + ")");
					if(m_HAVASrvConfig.SetDeviceInfo2(ref HAV_IRB_DevInfo,iDeviceType,iDeviceSet,true))
					{
						if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) 
						{
							LogTrace("IR Key Mode set to IR_KEY_MODE_CONTINUOUS successfully.");
						}
						else
						{
							LogTrace("IR Key Mode set to IR_KEY_MODE_MINFRAMES successfully.");
						}
					}
					else
					{
						if(m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
						{
							LogTrace("IR Key Time could not be set to IR_KEY_MODE_CONTINUOUS.");
						}
						else
						{
							LogTrace("IR Key Time could not be set to IR_KEY_MODE_MINFRAMES.");
						}
					}
				
				}
				m_iSelectedDeviceId = iDeviceSet;
				m_iSelectedDeviceType = iDeviceType;
				
				// Overwrites the letter taken from the type lists with the code's own first
				// character.
				m_strSelectedDeviceType = comboBoxIRCode.Text.Substring(0,1);
				
				string strType = "";
				GetIRTypeString(ref strType);
				// The file sits in the startup folder and is named after the first five characters
				// plus the type string, e.g. T0123 with type string S gives T0123_S.bin, so a
				// suffixed code uses the same file as its plain code.
				string strFilePath = System.Windows.Forms.Application.StartupPath + @"\" + comboBoxIRCode.Text.Remove(5,comboBoxIRCode.Text.Length - 5) + "_" + strType + ".bin";
				LogTrace("File Path to upload",strFilePath);
				// If no file is uploaded, the commands come from the service's key map instead; an
				// unsupported device shows an error and returns before the tip message at the end.
				if(!UploadDeviceFile(iDeviceType,m_iSelectedDeviceId,strFilePath,ref comboBoxIRCommands))
				{
					bool bCheckSupported = true;
					AddSupportedCommands(iDeviceType,iDeviceSet,ref comboBoxIRCommands,ref bCheckSupported);
					if(bCheckSupported == false)
					{
						ShowMessage(ResourceReader.GetString("str_467"),ResourceReader.GetString("str_err"),MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
						LogErrorTrace("Device Not Supported on HAVA");
						TabPage tbCurrentSelectedTab = tabControlAdvancedVideoSettings.SelectedTab;
						if(tbCurrentSelectedTab.Equals(tabPageAdvancedVideoIRBlaster))
						{
							DisplayErrorMessage(m_strDeviceNotFound);
						}
						else if(m_Setuplocation == SetupLocation.enmDeviceDetails)
						{
							DisplayErrorMessage(m_strDeviceNotFound);
						}
						return;
					}
				}
				if(m_Setuplocation == SetupLocation.enmDeviceDetails)
				{
					DisplayTipMessage(ResourceReader.GetString("str_594"));
				}
				// The show-all checkbox decides whether the full command list or only the basic
				// subset is shown.
				AddCommandList(ref comboBoxIRCommands,checkBoxShowAllButtonsIRNormal.Checked);
				if(comboBoxIRCommands.Items.Count > 0)
				{
					comboBoxIRCommands.Enabled = true;
					// The test button needs both a non-empty list and a selected command.
					if(comboBoxIRCommands.SelectedIndex != -1)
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

				if(comboBoxIRCommands.Items.Count == 0)
				{
					// Calling the handler directly makes it run even when the box was already
					// checked and setting Checked raised no event; if the box was unchecked, the
					// handler runs twice.
					checkBoxShowAllButtonsIRNormal.Checked = true;
					checkBoxShowAllButtonsIRNormal_CheckedChanged(this,null);
				}
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			// Runs after success and after a caught exception, but not after the early return for
			// an unsupported device.
			if(comboBoxDeviceType.Text == m_strCustomIRTypeLearned)
			{
                DisplayTipMessage(ResourceReader.GetString("str_593"));
			}
			else
			{
                DisplayTipMessage(ResourceReader.GetString("str_594"));
			}

			
			
							
		}

		/// <summary>
		/// Fills m_strIRSupportedCommands and m_strIRBasicCommands from the service's key map; the
		/// combo passed in is only cleared here. bCheckSupported is both input and output: true on
		/// entry asks the service whether the device is supported, false skips that check, and on
		/// exit it is true for a supported device and false otherwise. Returns false only on an
		/// exception or a failed command table lookup.
		/// </summary>
		private bool AddSupportedCommands(uint iDeviceType,uint iDeviceSet,ref System.Windows.Forms.ComboBox objComboToFill,ref bool bCheckSupported)
		{
			try
			{
				m_bDeviceVerified = true;
				objComboToFill.Items.Clear();
				m_strIRSupportedCommands.Clear();
				m_strIRBasicCommands.Clear();
				
				bool bStatus = false;
				bool bIsSupported = false;
				if(bCheckSupported == true)
				{
					bStatus = m_HAVASrvConfig.IRIsDeviceSupported(iDeviceType,iDeviceSet,ref bIsSupported);
				}
				else
				{
					bIsSupported = true;
				}
				// Without the support check, bIsSupported is forced true, so the key map is always
				// read.
				if(bIsSupported == true)
				{
					bCheckSupported = true;
					Console.Write("Device supported");
					string strKeyMap = null;
					bStatus = m_HAVASrvConfig.GetKeyMap(iDeviceType,iDeviceSet,ref strKeyMap);
					if(bStatus == true)
					{
						ArrayList strCommands = null;
						if(!GetIRCommadArray(iDeviceType,ref strCommands))
						{
							LogError("Error getting IR commands Array");
							return false;
						}

						// Each character of the key map holds one key code as its character value,
						// e.g. character A gives 65.
						char[] strArray = strKeyMap.ToCharArray();
						for(int iIndex = 0;iIndex < strKeyMap.Length;iIndex++)
						{
							uint keycode = Convert.ToUInt32(strArray[iIndex]);
							// BinarySearch needs m_iIRCommands sorted ascending, and the index
							// found is used in the command table, so both must stay aligned entry
							// for entry; key codes absent from m_iIRCommands are skipped.
							int iValue = m_iIRCommands.BinarySearch(keycode);
							if(iValue > -1)
							{
								Console.WriteLine(keycode);
								m_strIRSupportedCommands.Add((string)strCommands[iValue]);
								if(!AddSupportedBasicCommand(keycode,(string)strCommands[iValue]))
								{
									LogError("Adding Basic command list failed");
								}
							}
						}
					}
				}
				else
				{
					bCheckSupported = false;
				}

				return true;
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return false;
		}
		/// <summary>
		/// Get the IR commands array to be displayed based on the device type
		/// </summary>
		/// <param name="iDeviceType"></param>
		/// <param name="arrCommandList"></param>
		/// <returns></returns>
		private bool GetIRCommadArray(uint iDeviceType,ref ArrayList arrCommandList)
		{
			try
			{
				// An unknown type falls back to the cable box table, and every path returns true,
				// so callers never see a failure from here.
				switch(iDeviceType)
				{
					case  (uint) DeviceType.enmDeviceTypeCableBox:
						arrCommandList = m_strCIRCommandsCableBox;
						break;
					case  (uint) DeviceType.enmDeviceTypeDVDPlayer:
						arrCommandList = m_strYIRCommandsDVDPlayer;
						break;
					case  (uint) DeviceType.enmDeviceTypeDVR:
						arrCommandList = m_strVIRCommandsDVR;
						break;
					case  (uint) DeviceType.enmDeviceTypeOthers:
						arrCommandList = m_strNIRCommandsOthers;
						break;
					case  (uint) DeviceType.enmDeviceTypeSatelliteReceiver:
						arrCommandList = m_strSIRCommandsSatelliteReceiver;
						break;
					case (uint) DeviceType.enmDeviceTypeTV:
						arrCommandList = m_strTIRCommandsTV;
						break;
					case (uint) DeviceType.enmDeviceTypeAmp:
						arrCommandList = m_strMIRCommandsAmplifier;
						break;
					default :
						arrCommandList = m_strCIRCommandsCableBox;
						return true;
				}
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);

			}
			return true;
		}
		/// <summary>
		/// Add the commands to the basic commands list if present.
		/// </summary>
		/// <param name="iKeyCode"></param>
		/// <param name="strIRCommand"></param>
		/// <returns></returns>
		private bool AddSupportedBasicCommand(uint iKeyCode,string strIRCommand)
		{
			try
			{

				// m_iIRCodeSupported picks which basic key list is searched; value 2 and any
				// unlisted value use the same list. Each list must be sorted ascending for
				// BinarySearch to find its codes.
				switch(m_iIRCodeSupported)
				{
					case 0:
						if(m_arrBasicPLCommands.BinarySearch(iKeyCode) > -1)
						{
							m_strIRBasicCommands.Add(strIRCommand);
						}
						break;
					case 1:
						if(m_arrBasicPKCommands.BinarySearch(iKeyCode) > -1)
						{
							m_strIRBasicCommands.Add(strIRCommand);
						}
						break;
					case 2:
						if(m_arrBasicAxumCommands.BinarySearch(iKeyCode) > -1)
						{
							m_strIRBasicCommands.Add(strIRCommand);
						}
						break;
					case 3:
						if(m_arrBasicGondarCommands.BinarySearch(iKeyCode) > -1)
						{
							m_strIRBasicCommands.Add(strIRCommand);
						}
						break;
					default:
						if(m_arrBasicAxumCommands.BinarySearch(iKeyCode) > -1)
						{
							m_strIRBasicCommands.Add(strIRCommand);
						}
						break;
				}
				return true;
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return false;
		}


		/// <summary>
		/// Fill the real commands when the IR Code is selected in combo box. This is u ploaded into the 
		/// device via the SERVICE if it is not downloaded by default.
		/// </summary>
		/// <param name="strIRCode"></param>
		/// <returns></returns>
		private bool FillCommands(string strIRCode)
		{
			try
			{
				// Repeats the code handler's parsing and command filling for a given code but
				// leaves the key mode and the service's device info untouched; it returns false
				// only when the device is reported unsupported.
				m_bDeviceVerified = true;
				if(m_iIRAllDeviceTypes.Count > comboBoxIRCode.SelectedIndex)
				{
					m_iSelectedDeviceType = Convert.ToUInt32(m_iIRAllDeviceTypes[comboBoxIRCode.SelectedIndex]);
					m_strSelectedDeviceType = m_iIRAllDeviceTypesRepChar[comboBoxIRCode.SelectedIndex].ToString();

				}

				uint iDeviceType = m_iSelectedDeviceType;
				// GetDeviceType receives the code and can overwrite the type by reference.
				GetDeviceType(strIRCode,ref iDeviceType);
				string strDeviceID = strIRCode.Remove(0,1);
				string strRealDeviceID = strDeviceID.Remove(4,strDeviceID.Length - 4);
				uint iDeviceSet = Convert.ToUInt32(strRealDeviceID);
				m_iSelectedDeviceId = iDeviceSet;
				string strType = "";
				GetIRTypeString(ref strType);
				// Same file naming as in the code handler: the first five characters, an
				// underscore, the type string and .bin.
				string strFilePath = System.Windows.Forms.Application.StartupPath + @"\" + strIRCode.Remove(5,strIRCode.Length - 5) + "_" + strType + ".bin";
				LogTrace("File Path to upload",strFilePath);
				if(!UploadDeviceFile(iDeviceType,m_iSelectedDeviceId,strFilePath,ref comboBoxIRCommands))
				{
					bool bCheckSupported = true;
					AddSupportedCommands(iDeviceType,iDeviceSet,ref comboBoxIRCommands,ref bCheckSupported);
					if(bCheckSupported == false)
					{
						ShowMessage(ResourceReader.GetString("str_467"),ResourceReader.GetString("str_err"),MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
						LogErrorTrace("Device Not Supported on HAVA");
						TabPage tbCurrentSelectedTab = tabControlAdvancedVideoSettings.SelectedTab;
						if(tbCurrentSelectedTab.Equals(tabPageAdvancedVideoIRBlaster))
						{
							DisplayErrorMessage(m_strDeviceNotFound);
						}
						else if(m_Setuplocation == SetupLocation.enmDeviceDetails)
						{
							DisplayErrorMessage(m_strDeviceNotFound);
						}
						return false;
					}
				}
				if(m_Setuplocation == SetupLocation.enmDeviceDetails)
				{
					DisplayTipMessage(ResourceReader.GetString("str_594"));
				}
				AddCommandList(ref comboBoxIRCommands,checkBoxShowAllButtonsIRNormal.Checked);
				if(comboBoxIRCommands.Items.Count > 0)
				{
					comboBoxIRCommands.Enabled = true;
					if(comboBoxIRCommands.SelectedIndex != -1)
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
				if(comboBoxIRCommands.Items.Count == 0)
				{
					checkBoxShowAllButtonsIRNormal.Checked = true;
					checkBoxShowAllButtonsIRNormal_CheckedChanged(this,null);
				}
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}

		/// <summary>
		/// Refreshes the type and brand fields from the combos, then fills codes and commands. The
		/// custom type and brand both map to m_strXMLALL; the learned type loads learned commands
		/// only when the model also reads as learned. Selection by model fills the codes for that
		/// model; selection by code fills the codes and then the commands for the selected code.
		/// </summary>
		private bool FillCommands()
		{
			try
			{
				if(comboBoxDeviceType.Text == m_strCustomIRType)
				{
					m_strSelectedDeviceType = m_strXMLALL;
				}
				else if(comboBoxDeviceType.Text == m_strCustomIRTypeLearned)
				{
					if(comboBoxModel.Text == m_strCustomIRTypeLearned)
					{
						string strBrand = "";
						string strModel = "";
						int iDeviceType = 0;
						// The learned fill reports the device type by reference, and that becomes
						// the selected type.
						FillLearnedCommands(20,0,ref comboBoxIRCommands,ref strModel,ref strBrand,ref iDeviceType);
						if(comboBoxIRCommands.Items.Count > 0)
						{
							comboBoxIRCommands.Enabled = true;
							if(comboBoxIRCommands.SelectedIndex != -1)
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
						m_iSelectedDeviceType = (uint)iDeviceType;
					}
				}
				else
				{
					m_strHAVADeviceType = comboBoxDeviceType.Text;
					if(comboBoxDeviceType.SelectedIndex > 0)
					{
						m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxDeviceType.SelectedIndex - 2];
						m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxDeviceType.SelectedIndex - 2];
					}
					else
					{
						m_strSelectedDeviceType = "";
						m_iSelectedDeviceType =  iDeviceTypeNone;
					}
				}

				if(comboBoxBrand.Text == m_strCustomIRType)
				{
					m_strHAVADeviceBrand = m_strXMLALL;
				}
				else
				{
					m_strHAVADeviceBrand = comboBoxBrand.Text;
				}

				if(radioButtonSelectbyModel.Checked == true)
				{
					if(comboBoxModel.SelectedIndex != -1 && comboBoxModel.Text != null)
					{
						m_strSelectedDeviceModel = comboBoxModel.Text;
					}
					AddCodes2(comboBoxModel.Text,comboBoxBrand.Text,comboBoxDeviceType.Text,ref comboBoxIRCode,ref buttonVideoIRTestNextCode);
					comboBoxIRCode.Focus();
				}
				else
				{
					comboBoxModel.Items.Clear();
					if(m_strHAVADeviceBrand == m_strXMLALL && m_strSelectedDeviceType == m_strXMLALL)
					{
						AddCodes2(comboBoxModel.Text,comboBoxBrand.Text,comboBoxDeviceType.Text,ref comboBoxIRCode,ref buttonVideoIRTestNextCode);
						if(comboBoxDeviceType.Text == m_strCustomIRType && comboBoxBrand.Text == m_strCustomIRType)
						{
							// Add the .bin files also
							AddBinFiles(ref comboBoxIRCode);
						}
					}
					else
					{
						if(comboBoxDeviceType.Text == m_strCustomIRType)
						{
							AddCodes2(comboBoxModel.Text,comboBoxBrand.Text,comboBoxDeviceType.Text,ref comboBoxIRCode,ref buttonVideoIRTestNextCode);
							// Returns before commands are filled and before the command combo and
							// test button are updated.
							return true;
						}
						else
						{
							AddCodes2(comboBoxModel.Text,comboBoxBrand.Text,comboBoxDeviceType.Text,ref comboBoxIRCode,ref buttonVideoIRTestNextCode);
						}
					}
					// Commands are filled only when a code is already selected after the list is
					// refilled.
					if(comboBoxIRCode.SelectedIndex != -1 && comboBoxIRCode.Text != null)
					{
						FillCommands(comboBoxIRCode.Text);
					}
					if(comboBoxDeviceType.Text == m_strCustomIRType && comboBoxBrand.Text == m_strCustomIRType)
					{
						// Add the .bin files also
						AddBinFiles(ref comboBoxIRCode);
					}
				}
				if(comboBoxIRCommands.Items.Count > 0)
				{
					comboBoxIRCommands.Enabled = true;
					if(comboBoxIRCommands.SelectedIndex != -1)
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
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}

		/// <summary>
		/// A learned model loads its commands directly; any other model refills the code list,
		/// after which a stored code or the first entry is selected.
		/// </summary>
		private void comboBoxModel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			if(comboBoxModel.Text == m_strCustomIRTypeLearned)
			{
				FillCommands();
			}
			else
			{
				AddCodes2(comboBoxModel.Text,comboBoxBrand.Text,comboBoxDeviceType.Text,ref comboBoxIRCode,ref buttonVideoIRTestNextCode);
			}

			
			if(comboBoxIRCode.SelectedIndex == -1)
			{
				if(comboBoxIRCode.Items.Count > 0)
				{

					// Builds the expected code as in the brand handler, except that id 0 gives the
					// letter plus 0000, e.g. T0000.
					string strHAVADeviceID = m_strSelectedDeviceType;
					if(m_iSelectedDeviceId > 0)
					{
						if(m_iSelectedDeviceId < 10)
						{
							strHAVADeviceID = strHAVADeviceID+"000";
						}
						else if(m_iSelectedDeviceId <100)
						{
							strHAVADeviceID = strHAVADeviceID+"00";
						}
						else if(m_iSelectedDeviceId <1000)
						{
							strHAVADeviceID = strHAVADeviceID+"0";
						}
						strHAVADeviceID = strHAVADeviceID + m_iSelectedDeviceId;
					}
					else if(m_iSelectedDeviceId == 0)
					{
						strHAVADeviceID = strHAVADeviceID+"0000";
					}
					if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) 
					{
						strHAVADeviceID += AXUM_IR_CODE_SUFFIX;
						LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_CONTINUOUS - selecting '+' IR Code");
					}
					else
					{
						LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_MINFRAMES - selecting normal IR Code");
					}

					if(!m_bFillData)
					{
						if(m_iSelectedDeviceId > 0)
						{
							// If the text read back differs, the code is absent and the first
							// entry is selected; its own text then decides the key mode in the
							// code handler.
							comboBoxIRCode.Text = strHAVADeviceID;
							if(comboBoxIRCode.Text != strHAVADeviceID)
							{
								comboBoxIRCode.SelectedIndex = 0;
								if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) 
								{
									//If the selected device was read from HAVA and contains a '+' 
									LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + strHAVADeviceID + " is absent from IR Code list");
								}
							}
						}
						else if(comboBoxIRCode.Items.Count > 0)
						{
							if(comboBoxIRCode.SelectedIndex == -1)
							{
								comboBoxIRCode.SelectedIndex = 0;
								if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) 
								{
									//If the selected device was read from HAVA and contains a '+' 
									LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + strHAVADeviceID + " is absent from IR Code list");
								}
							}
						}
					}
					else
					{
						if(comboBoxIRCode.Items.Count > 0)
						{
							if(comboBoxIRCode.SelectedIndex == -1)
							{
								comboBoxIRCode.SelectedIndex = 0;
								if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) 
								{
									//If the selected device was read from HAVA and contains a '+' 
									LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + strHAVADeviceID + " is absent from IR Code list");
								}
							}
						}
					}
				}
			}
			else
			{
				if(comboBoxIRCode.Items.Count > 0)
				{
					if(comboBoxIRCode.SelectedIndex == -1)
					{
						comboBoxIRCode.SelectedIndex = 0;
						if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS) 
						{
							//If the selected device was read from HAVA and contains a '+' 
							LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as the required '+' IR Code is absent from IR Code list");
						}
					}
				}
			}
		
		}


		/// <summary>
		/// Reads the network's compatibility value and enables only the matching security option,
		/// checking it and enabling or disabling the key boxes to match.
		/// </summary>
		private void comboBoxSSID23_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboBoxSSID23.SelectedIndex != -1)
			{
				// Starts at 0, so if GetSSIDInfo leaves it unchanged, or returns any value other
				// than 1 or 3, the open branch runs and the key boxes are disabled.
				uint iApCompat = 0;
				GetSSIDInfo(comboBoxSSID23.Text,ref iApCompat);
				if(iApCompat == 1)  //Legacy Security - WEP only
				{
					radioButtonWIFISettings23WPA.Enabled = false;
					radioButtonWEP23.Checked = true;
					radioButtonNone23.Enabled = false;

					radioButtonWEP23.Enabled = true;
					textBoxKey23.Enabled = true;
					textBoxConfirmKey23.Enabled = true;
				}
				else if(iApCompat == 3)	//Wi-fi Security - WPA\WPA2
				{
					radioButtonWIFISettings23WPA.Checked = true;
					radioButtonWIFISettings23WPA.Enabled = true;
					radioButtonNone23.Enabled = false;
					radioButtonWEP23.Enabled = false;
					textBoxKey23.Enabled = true;
					textBoxConfirmKey23.Enabled = true;
				}
				else	//Open Security
				{
					radioButtonWIFISettings23WPA.Enabled = false;
					radioButtonNone23.Checked = true;
					radioButtonNone23.Enabled = true;

					radioButtonWEP23.Enabled = false;
					textBoxKey23.Enabled = false;
					textBoxConfirmKey23.Enabled = false;
				}
			}
		}
		#endregion
	}
}
