/*
 * Drives the infrared part of the setup wizard: it captures remote-control commands, sorts them
 * into learned and unlearned lists, and sets up how the video device is controlled. Learn runs a
 * capture on a background thread and holds a modal cancel box open until the capture ends, then
 * turns the outcome into a status code. LearnKey acts on that code by offering test, back, retry
 * or accept, storing accepted patterns through the server configuration object and moving the
 * command between the two list boxes. The category handler rebuilds both lists from the key codes
 * the server already holds, and the list and button handlers keep the two selections exclusive and
 * the buttons in step. Command names, key codes and device types are held in parallel arrays
 * matched by index, so a name's position in the command array selects its key code.
 */
namespace HAVAFullSetup
{
	#region Using Directives

	using System;
	using System.Collections;
	using System.Threading;
	using System.Web.Services.Protocols;
	using System.Windows.Forms;
	using HAVAConfigLib;
	using HAVASrvConfigLib;

	using HAVAFullSetup.MelnoroMessage;

	#endregion

	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
		#region Member Declaration

		private Button buttonAdvancedVideoTest;
		private CheckBox checkBoxAdvShowAllCommands;
		private RadioButton radioButtonAdvSelectbyCode;
		private RadioButton radioButtonAdvSelectbyModel;
		private ComboBox comboBoxAdvancedVideoIRCode;
		private ComboBox comboBoxAdvancedVideoModel;
        private ComboBox comboBoxAdvancedVideoBrand;
        private ComboBox comboBoxAdvancedVideoButtons;
		private ComboBox comboBoxAdvancedVideoDeviceList;
		private TrackBar trackBarCommandDuration;
		private Button buttonCommandDurationHelp;
		private Button buttonVideoIRTestNextCode;
		private Button buttonAdvancedVideoTestNextCode;
		private Button buttonClearAll;
		private Button buttonClear;
		private Button buttonLearnTest;
		private Button buttonLearn;
		private ListBox listBoxCommands;
		private ComboBox comboBoxLearningDeviceCategory;
		private ListBox listBoxLearnedCommands;
		private Button buttonLearnExport;
        private FlatTabControl.FlatTabControl tabControlAdvancedVideoSettings;
        /// <summary>
        /// Enabled by the category handler only for certain learned device categories, after which
        /// the owning tab control is refreshed.
        /// </summary>
        private TabPage tabPageIRChannelTunning;

		/// <summary>
		/// Set when a message box should end the current flow. LearnKey clears it before each
		/// prompt and returns at once if it is set afterwards, and Learn treats a Cancel result
		/// with it set as a plain cancel rather than a timeout.
		/// </summary>
		private bool m_bCloseDialog = false;					// indicates that the app want to close the dialog. Should exit the dialog loop
		private String m_strCustomIRType;						// custom ir type text displayed on the combo box (Custom IR/Custom IR (not learned))
		private String m_strHAVADeviceBrand = "";				// device brand
		/// <summary>
		/// Searched by GetDeviceType, which returns the number at the same index in
		/// m_sFullDeviceTypeDetails.
		/// </summary>
		private String[]	m_sFullDeviceLTRTypeDetails;		// full list of device types in LTR as strings
		private int[]		m_sFullDeviceTypeDetails;			// full list of device types in numbers
		/// <summary>
		/// Key codes, unboxed as uint, stored at the same index as their command name in the array
		/// from GetIRCommadArray; a command's key is found by taking the name's index there and
		/// reading this list at that index.
		/// </summary>
		private ArrayList	m_iIRCommands;						// device IR commands
		/// <summary>
		/// Device list text meaning no IR device; when it matches, every video IR control is
		/// disabled.
		/// </summary>
		private String m_strCustomIRTypeNone;
		/// <summary>
		/// Device list text meaning learned custom IR; when it matches, the model combo offers only
		/// this entry and the category handler checks the channel tuning tab.
		/// </summary>
		private String m_strCustomIRTypeLearned;
		private ArrayList m_strIRSupportedCommands;
		private ArrayList m_strIRBasicCommands;

		#region Learning related members
		private Thread				m_threadIRLearning = null;	// Learn thread
		/// <summary>
		/// Key code of the command being learned; it is set from m_iIRCommands before each capture
		/// and reused to send and store the captured pattern.
		/// </summary>
		private uint				m_key;						// Key to teach
		/// <summary>
		/// Captured pattern, passed unchanged with m_patternSize to SendIRPattern when testing and
		/// to SetPattern when accepting.
		/// </summary>
		private String				m_pattern;					// Pattern learned
		private int					m_patternSize;				// Pattern size
		/// <summary>
		/// Reset to false before the capture thread starts and read after the modal box closes,
		/// where true means the capture finished. Volatile, so reads on the UI thread see writes
		/// made on other threads.
		/// </summary>
		private volatile bool		m_returnValue;				// Value returned from thread
		private int					m_lastIRError;				// last IR error
		/// <summary>
		/// Raised together with m_returnValue while Learn waits for a cancelled capture thread to
		/// end.
		/// </summary>
		private volatile bool		m_forceExit;				// True when external abort
		#endregion

		/// <summary>
		/// Modal cancel box shown while a capture runs; a new one is created and disposed for each
		/// Learn call.
		/// </summary>
		private BigLearningBox m_BigMessageObj = null;			// Message Box object for big messages
		/// <summary>
		/// When set, the device list picks its first brand and a pattern-list failure shows an
		/// error box; when clear, the saved brand is restored and that failure is only logged.
		/// </summary>
		private bool m_bFillData;								// indicates if an automatic populate should occur or not

		#region HAVA objects
		private ConfigHAVASrvClass		m_HAVASrvConfig;
		#endregion

		// Added for multiple device support
		/// <summary>
		/// Numeric type matching m_strSelectedDeviceType, taken from the same slot of the advanced
		/// type arrays.
		/// </summary>
		private UInt32					m_iSelectedDeviceType;		// Selected device type
		#endregion

		#region Thread Starting Routines
		/// <summary>
		/// Runs one capture of the named command and returns a status: 0 when captured, 1 on
		/// timeout, -2 when the user asks to go back after an error, and -1 for a cancel or any
		/// other failure. The capture runs on a background thread while the modal box keeps the UI
		/// thread in its message loop; LearnKey sets m_key before each call.
		/// </summary>
		private int Learn(String command)
		{
			m_threadIRLearning	= new Thread(new ThreadStart(ThreadProcs.LearnThread));
			// Background thread, so it cannot keep the process alive if the wizard exits
			// mid-capture.
			m_threadIRLearning.IsBackground = true;

			m_BigMessageObj = new BigLearningBox();
			m_BigMessageObj.Initialize(String.Format(ResourceReader.GetString("str_598"), command.ToUpper()), ResourceReader.GetString("wizard_name"), BigLearningBox.enmButtons.enmModeCancel);

			// Both flags are reset so that a result left from an earlier capture cannot be read as
			// this one's.
			m_returnValue = false;
			m_bCloseDialog = false;

			m_threadIRLearning.Start();

			// Blocks here until the box is closed; the Ignore and Cancel results are told apart
			// below.
			DialogResult ret = m_BigMessageObj.ShowDialog();	// Enter in modal loop
			m_BigMessageObj.Dispose();
			
			// if user cancelled, abort thread

			if(ret == DialogResult.Ignore)
			{
				if(m_threadIRLearning != null && m_threadIRLearning.IsAlive)
				{
					// Keeps raising both abort flags every 100 ms until the thread has ended, so
					// the thread is no longer running when this returns.
					while(m_threadIRLearning != null && m_threadIRLearning.IsAlive)
					{
						m_returnValue = true;
						m_forceExit = true;
						Thread.Sleep(100);
					}
				}
				LogErrorTrace("Learning Thread ended externally.");
				m_threadIRLearning = null;
				return -1;
			}
			
			// Else if a timeout occurred (and was not due to external abort)

			else if(ret == DialogResult.Cancel && !m_bCloseDialog)
			{
				// A Cancel result with m_bCloseDialog clear means the capture ended on its own;
				// m_returnValue then tells success from failure.
				if(m_returnValue)	// If learning is complete
				{
					return 0;
				}

				// A timeout returns 1, so the caller can offer its own retry prompt instead of the
				// generic error box.
				LogErrorTrace("LearnAndGetPattern() failed!",
					"Last IR Error = " + Convert.ToString(m_lastIRError, 16));

				// If last error was HAVA_E_LEARN_TIMEOUT
				if(LearnTimeout((uint)m_lastIRError) == true)
				{
					return 1;
				}

				// Any other failure shows the error box: Retry maps to -2 so the caller captures
				// again, and OK maps to -1.
				ret = ShowLearningMessage(ResourceReader.GetString("str_599"), ResourceReader.GetString("wizard_name"), 
				LearningBox.enmButtons.enmModeErr);
				if(ret == DialogResult.Retry)
				{
					return -2;
				}
				else if(ret == DialogResult.OK)
				{
					return -1;
				}
			}
			// Reached on a Cancel result with m_bCloseDialog set, or when the error box returns
			// anything other than Retry or OK.
			return -1;	// Learning error
		}

		#endregion

		#region Learning IR Commands
		/// <summary>
		/// Learn command
		/// </summary>
		/// <param name="isLearned">Command is learned</param>
		private void LearnKey(bool isLearned)
		{
			// Both category arrays are indexed by the category combo's selection, which must not
			// be -1 here.
			String cattype	= m_sAdvancedDeviceLTRTypeDetails[comboBoxLearningDeviceCategory.SelectedIndex];
			uint cattypenum	= (uint)m_sAdvancedDeviceTypeDetails[comboBoxLearningDeviceCategory.SelectedIndex];

			ArrayList commandList = null;
			int tempIndex = -1;
			String command = null;

			// The command name is looked up in the category's command array, and its index there
			// selects the key code in m_iIRCommands. A missing name or a failed lookup leaves the
			// index at -1, and nothing is learned.
			if(GetIRCommadArray(cattypenum, ref commandList))
			{
				if(isLearned)
				{
					tempIndex = commandList.IndexOf(listBoxLearnedCommands.Text);
					command = listBoxLearnedCommands.Text as String;
				}
				else
				{
					tempIndex = commandList.IndexOf(listBoxCommands.Text);
					command = listBoxCommands.Text as String;
				}
			}

			if(tempIndex == -1)
				return;
			if(command == null)
				return;

			bool continueLearning = false;

			// Loops until continueLearning is true. Back or retry captures again, accepting or
			// giving up in the prompts ends the loop, and a -1 status or a closed dialog returns
			// at once.
			do
			{
				m_key = (uint)m_iIRCommands[tempIndex];

				int status = Learn(command);

				if(status == -2)			// -2: go back
				{
					continueLearning = false;
				}
				else if(status == -1)		// -1: cancel
				{
					return;
				}
				else if(status == 0)			// 0 no error
				{
					DialogResult ret;
					// Shows the test/back/retry/accept prompt. Only Test keeps this inner loop
					// going, so the user can fire the pattern any number of times before deciding.
					do
					{
						m_bCloseDialog = false;
						
						ret = ShowLearningMessage(ResourceReader.GetString("str_600"), 
							ResourceReader.GetString("wizard_name"), LearningBox.enmButtons.enmMode3);

						if(m_bCloseDialog)
							return;

						if(ret == DialogResult.Retry) // back
						{
							continueLearning = false;
							
							break;			// Drops out of "do { } while(ret == DialogResult.Abort)"
						}
						else if(ret == DialogResult.Abort)	// Test
						{
							// Try to fire!
							do
							{
								// Fires the captured pattern without storing it. On failure the
								// error box's Retry fires it again; any other answer ends the
								// inner loop with continueLearning still false, so the outer loop
								// captures again.
								if(!(m_HAVASrvConfig.SendIRPattern((int)m_key, 0, m_pattern, m_patternSize)))
								{
									// Display error
									m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
									LogErrorTrace("SendIRPattern() failed!",
													"Last IR Error = " + Convert.ToString(m_lastIRError, 16));

									ret = ShowLearningMessage(ResourceReader.GetString("str_599"), ResourceReader.GetString("wizard_name"), 
										LearningBox.enmButtons.enmModeErr);
								}
							} while(ret == DialogResult.Retry);
						}
						else if(ret == DialogResult.Ignore)	// Retry
							continueLearning = true;		// Drops out of "do { } while(!continueLearning)"
						else if(ret == DialogResult.OK)		// Accept
						{
							do
							{
								// Stores the pattern under the custom IR device for m_key,
								// repeating while the error box returns Retry.
								if(!m_HAVASrvConfig.SetPattern(
									(uint)deviceType.HAVA_LTR_USER_DEF_CUSTOM_IR, 
									(uint)deviceSubType.HAVA_LTR_SDEV_NOT_APPLICABLE, m_key, m_pattern, m_patternSize))
								{
									// Display error
									m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
									LogErrorTrace("SetPattern() failed!",
													"Last IR Error = " + Convert.ToString(m_lastIRError, 16));

									ret = ShowLearningMessage(ResourceReader.GetString("str_599"), ResourceReader.GetString("wizard_name"), 
										LearningBox.enmButtons.enmModeErr);
								}
							} while(ret == DialogResult.Retry);
							
							continueLearning = true;		// Drops out of "do { } while(!continueLearning)"
							
							if(isLearned)
							{
								// Re-learning advances the selection to the next learned command
								// and wraps to the first one at the end.
								if(listBoxLearnedCommands.SelectedIndex+1 < listBoxLearnedCommands.Items.Count)
								{
									listBoxLearnedCommands.SelectedIndex++;
								}
								else
								{
									if(listBoxLearnedCommands.Items.Count > 0)
									{
										listBoxLearnedCommands.SelectedIndex = 0;
									}
									else if(listBoxCommands.Items.Count > 0)
									{
										listBoxCommands.SelectedIndex = 0;
									}
								}
							}
							else
							{
								// A first-time learn moves the name to the learned list and keeps
								// the same index selected, which now holds the following command.
								// With five unlearned names and the last one (index 4) accepted,
								// four remain and 5 <= 4 fails, so the selection wraps to index 0.
								int idx = listBoxCommands.SelectedIndex;
								listBoxCommands.Items.Remove(command);
								listBoxLearnedCommands.Items.Add(command);
								if(idx+1 <= listBoxCommands.Items.Count)
								{
									listBoxCommands.SelectedIndex = idx;
								}
								else
								{
									if(listBoxCommands.Items.Count > 0)
									{
										listBoxCommands.SelectedIndex = 0;
									}
									else if(listBoxLearnedCommands.Items.Count > 0)
									{
										listBoxLearnedCommands.SelectedIndex = 0;
									}
								}
							}

							// Export and Clear All are usable only while at least one learned
							// command exists.
							if(listBoxLearnedCommands.Items.Count > 0)
							{
								buttonLearnExport.Enabled = true;
							}
							else
							{
								buttonLearnExport.Enabled = false;
							}

							if(listBoxLearnedCommands.Items.Count > 0)
							{
								buttonClearAll.Enabled = true;
							}
							else
							{
								buttonClearAll.Enabled = false;
							}
						}
					} while(ret == DialogResult.Abort);
				}
				else if(status == 1)	// 1: Error
				{
					// Timeout prompt: Retry leaves continueLearning false so the command is
					// captured again, and Ignore ends learning.
					DialogResult ret = ShowLearningMessage(ResourceReader.GetString("str_601"), ResourceReader.GetString("wizard_name"), 
											LearningBox.enmButtons.enmMode2);
					if(ret == DialogResult.Retry)	// Retry
					{
						continueLearning = false;
					}
					else if(ret == DialogResult.Ignore)	// Cancel
					{
						continueLearning = true;
					}
				}
			} while(!continueLearning);
		}

		/// <summary>
		/// Registers the chosen category for the learned custom IR device, then rebuilds the
		/// learned and unlearned lists from the key codes the server already holds for it, and
		/// resets the selection and buttons.
		/// </summary>
		private void comboBoxLearningDeviceCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboBoxLearningDeviceCategory.SelectedIndex != -1)
			{
				String cattype	= m_sAdvancedDeviceLTRTypeDetails[comboBoxLearningDeviceCategory.SelectedIndex];
				uint cattypenum	= (uint)m_sAdvancedDeviceTypeDetails[comboBoxLearningDeviceCategory.SelectedIndex];

				DialogResult ret = DialogResult.None;

				do
				{
					String devType = "", subType = "";
					// The category number is passed as the learned device's subcategory; the
					// device and subtype strings come back by reference but are not used here.
					int subCat = (int)cattypenum;
					if(!m_HAVASrvConfig.SetLearnedDevice((uint)deviceType.HAVA_LTR_USER_DEF_CUSTOM_IR, (uint)deviceSubType.HAVA_LTR_SDEV_NOT_APPLICABLE,
							ref devType, ref subType, ref subCat))
					{
						// Display error
						m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
						LogErrorTrace("SetLearnedDevice() failed!",
										"Last IR Error = " + Convert.ToString(m_lastIRError, 16));
					}
				} while(ret == DialogResult.Retry);


				String				strKeyList = "";
				// Both lists are emptied before the pattern list is read, so nothing from the
				// previous category remains.
				listBoxCommands.Items.Clear();
				listBoxLearnedCommands.Items.Clear();

				ret = DialogResult.None;

				do
				{
					ret = DialogResult.None;
					// The server returns the stored key codes as one string, with one character
					// per code.
					if(!m_HAVASrvConfig.GetPatternList((uint)deviceType.HAVA_LTR_USER_DEF_CUSTOM_IR, 
						(uint)deviceSubType.HAVA_LTR_SDEV_NOT_APPLICABLE,
						ref strKeyList))
					{
						// Display error
						m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
						LogErrorTrace("GetPatternList() failed!",
										"Last IR Error = " + Convert.ToString(m_lastIRError, 16));

						// The error box is shown only when m_bFillData is set; otherwise ret stays
						// None and the failure is only logged.
						if(m_bFillData)
						{
							ret = ShowLearningMessage(ResourceReader.GetString("str_599"), ResourceReader.GetString("wizard_name"), 
								LearningBox.enmButtons.enmModeErr);
						}
					}
				} while(ret == DialogResult.Retry);
				ArrayList learnedIR = null;
				
				if (GetIRCommadArray(cattypenum, ref learnedIR) == false)
				{
					LogErrorTrace("Error getting IR commands Array");
					return;
				}
				char[] temp = strKeyList.ToCharArray();
				bool found;

				// Each command's key code is searched for among the returned characters, and
				// Convert.ToUInt32 on a char gives its UTF-16 code, so a key code of 65 matches
				// the character 'A'. Names of length zero go in neither list. The loop runs over
				// m_iIRCommands, so the name array must be at least as long.
				for(int i=0; i<m_iIRCommands.Count; i++)
				{
					String s = learnedIR[i].ToString();
					if(s.Length >= 1)
					{
						found = false;
						 for(int j=0; j<strKeyList.Length; j++)
						 {
							 UInt32 t = Convert.ToUInt32(temp[j]);
							 if(m_iIRCommands[i].Equals(t))
							 { 
								 found = true; 
								 break; 
							 }
						 }
						if(found)
						{ 
							listBoxLearnedCommands.Items.Add(learnedIR[i]); 
						}
						else
						{
							listBoxCommands.Items.Add(learnedIR[i]); 
						}
					}
				}

				// Selects the first unlearned command, or else the first learned one; when both
				// lists are empty, every action button is disabled.
				if(listBoxCommands.Items.Count > 0)
				{
					listBoxCommands.SelectedIndex = 0;
				}
				else if(listBoxLearnedCommands.Items.Count > 0)
				{
					listBoxLearnedCommands.SelectedIndex = 0;
				}
				else
				{
					listBoxCommands.SelectedIndex = -1;
					listBoxLearnedCommands.SelectedIndex = -1;
					buttonLearn.Enabled = false;
					buttonLearnTest.Enabled = false;
					buttonClear.Enabled = false;
					buttonClearAll.Enabled = false;
					buttonLearnExport.Enabled = false;
				}
				
				if(listBoxLearnedCommands.Items.Count > 0)
				{
					buttonLearnExport.Enabled = true;
				}
				else
				{
					buttonLearnExport.Enabled = false;
				}

				if(listBoxLearnedCommands.Items.Count > 0)
				{
					buttonClearAll.Enabled = true;
				}
				else
				{
					buttonClearAll.Enabled = false;
				}

				// Only when the learned custom IR device is active does its stored category decide
				// the channel tuning tab: the tab is enabled for TV, DVR, satellite and cable and
				// disabled otherwise. A failed read leaves iDeviceType at -1, which disables the
				// tab.
				if(comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRTypeLearned)		// Custom IR selected
				{
					int iDeviceType = -1;
					String devType = "";
					String subType = "";

					if(!m_HAVASrvConfig.GetLearnedDevice((uint)deviceType.HAVA_LTR_USER_DEF_CUSTOM_IR, 
						(uint)deviceSubType.HAVA_LTR_SDEV_NOT_APPLICABLE, ref devType, ref subType,
						ref iDeviceType))
					{
						// Display error
						m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
						LogErrorTrace("GetLearnedDevice() failed!",
										"Last IR Error = " + Convert.ToString(m_lastIRError, 16));
					}

					if ((iDeviceType == (int)deviceCategoryType.HAVA_LTR_DEVICE_CATEGORY_TV) || 
						(iDeviceType == (int)deviceCategoryType.HAVA_LTR_DEVICE_CATEGORY_DVR) || 
						(iDeviceType == (int)deviceCategoryType.HAVA_LTR_DEVICE_CATEGORY_SATELLITE) || 
						(iDeviceType == (int)deviceCategoryType.HAVA_LTR_DEVICE_CATEGORY_CABLE))
					{
						tabPageIRChannelTunning.Enabled = true;
					}
					else
					{
						tabPageIRChannelTunning.Enabled = false;
					}					
	
					// Redraws the tab control so the changed enabled state shows.
					tabControlAdvancedVideoSettings.Refresh();
				}
			}
		}

		/// <summary>
		/// The two lists keep exclusive selections: picking an unlearned command clears the learned
		/// selection and disables Test and Clear, which need a stored pattern. Clearing the other
		/// list raises its handler with -1, which its guard ignores.
		/// </summary>
		private void listBoxCommands_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(listBoxCommands.SelectedIndex != -1)
			{
				listBoxLearnedCommands.SelectedIndex = -1;
				buttonLearnTest.Enabled = false;
				buttonClear.Enabled = false;
			}
		}

		/// <summary>
		/// The mirror case: it enables Test and Clear for the selected learned command.
		/// </summary>
		private void listBoxLearnedCommands_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(listBoxLearnedCommands.SelectedIndex != -1)
			{
				listBoxCommands.SelectedIndex = -1;
				buttonLearnTest.Enabled = true;
				buttonClear.Enabled = true;
			}
		}

		/// <summary>
		/// Learns the selected unlearned command or re-learns the selected learned one; the nested
		/// checks return if both lists have a selection at once.
		/// </summary>
		private void buttonLearn_Click(object sender, System.EventArgs e)
		{
			if(listBoxCommands.SelectedIndex != -1)
			{
				if(listBoxLearnedCommands.SelectedIndex != -1)
				{
					return;
				}

				LearnKey(false);	// Learn key
			}
			else if(listBoxLearnedCommands.SelectedIndex != -1)
			{
				if(listBoxCommands.SelectedIndex != -1)
				{
					return;
				}

				LearnKey(true);		// RE-Learn Key
			}
		}

		/// <summary>
		/// Fires a stored pattern for the selected learned command, addressed by its position
		/// rather than its key code.
		/// </summary>
		private void buttonLearnTest_Click(object sender, System.EventArgs e)
		{
			if(listBoxLearnedCommands.SelectedIndex == -1)
			{
				return;
			}

			String cattype	= m_sAdvancedDeviceLTRTypeDetails[comboBoxLearningDeviceCategory.SelectedIndex];

			uint cattypenum	= (uint)m_sAdvancedDeviceTypeDetails[comboBoxLearningDeviceCategory.SelectedIndex];

			ArrayList commandList = null;
			int tempIndex = -1;

			if(GetIRCommadArray(cattypenum, ref commandList))
			{
				tempIndex = commandList.IndexOf(listBoxLearnedCommands.Text);
			}
			else
			{
				return;
			}

			if(tempIndex == -1)
				return;
			
			// The server is given the 1-based position in the command array, so the third command
			// (index 2) is sent as 3. Convert.ToSByte throws OverflowException for positions above
			// 127.
			SByte cur				= Convert.ToSByte((int)tempIndex+1);	// Byte conversion

			DialogResult ret				= DialogResult.None;

			// Repeats the send while the error box returns Retry; a successful send leaves ret at
			// None and ends the loop.
			do
			{
				ret = DialogResult.None;
				if(!m_HAVASrvConfig.SendPattern((uint)deviceType.HAVA_LTR_USER_DEF_CUSTOM_IR, (uint)deviceSubType.HAVA_LTR_SDEV_NOT_APPLICABLE, cur))
				{
					// Display error
					m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
					LogErrorTrace("SendPattern() failed!",
									"Last IR Error = " + Convert.ToString(m_lastIRError, 16));

					ret = ShowLearningMessage(ResourceReader.GetString("str_599"), ResourceReader.GetString("wizard_name"), 
						LearningBox.enmButtons.enmModeErr);
				}
			} while(ret == DialogResult.Retry);
		}

		/// <summary>
		/// Deletes the selected learned command's stored pattern by its key code and moves the name
		/// back to the unlearned list.
		/// </summary>
		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			if(listBoxLearnedCommands.SelectedIndex == -1)
			{
				return;
			}

			String cattype						= m_sAdvancedDeviceLTRTypeDetails[comboBoxLearningDeviceCategory.SelectedIndex];

			uint cattypenum						= (uint)m_sAdvancedDeviceTypeDetails[comboBoxLearningDeviceCategory.SelectedIndex];

			ArrayList commandList				= null;
			int tempIndex						= -1;
			String command						= null;

			if(GetIRCommadArray(cattypenum, ref commandList))
			{
				tempIndex = commandList.IndexOf(listBoxLearnedCommands.Text);
				command = listBoxLearnedCommands.Text as String;
			}
			else
			{
				return;
			}

			if(tempIndex == -1)
				return;

			DialogResult ret				= DialogResult.None;

			do
			{
				ret = DialogResult.None;
				if(!m_HAVASrvConfig.DeletePattern((uint)deviceType.HAVA_LTR_USER_DEF_CUSTOM_IR, (uint)deviceSubType.HAVA_LTR_SDEV_NOT_APPLICABLE, 
					(uint)(m_iIRCommands[tempIndex])))
				{
					// Display error
					m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
					LogErrorTrace("DeletePattern() failed!",
									"Last IR Error = " + Convert.ToString(m_lastIRError, 16));

					ret = ShowLearningMessage(ResourceReader.GetString("str_599"), ResourceReader.GetString("wizard_name"), 
						LearningBox.enmButtons.enmModeErr);
				}
				else
				{
					// The selection stays at the same index in the learned list, which now holds
					// the next command. If the last entry was removed, it wraps to the first
					// learned entry, or else to the first unlearned one.
					int idx = listBoxLearnedCommands.SelectedIndex;
					listBoxLearnedCommands.Items.Remove(command);
					listBoxCommands.Items.Add(command);
					if(idx+1 <= listBoxLearnedCommands.Items.Count)
					{
						listBoxLearnedCommands.SelectedIndex = idx;
					}
					else 
					{
						if(listBoxLearnedCommands.Items.Count > 0)
						{
							listBoxLearnedCommands.SelectedIndex = 0;
						}
						else if(listBoxCommands.Items.Count > 0)
						{
							listBoxCommands.SelectedIndex = 0;
						}
					}
				}
			} while(ret == DialogResult.Retry);

			// Export and Clear All follow whether any learned command remains.
			if(listBoxLearnedCommands.Items.Count > 0)
			{
				buttonLearnExport.Enabled = true;
			}
			else
			{
				buttonLearnExport.Enabled = false;
			}

			if(listBoxLearnedCommands.Items.Count > 0)
			{
				buttonClearAll.Enabled = true;
			}
			else
			{
				buttonClearAll.Enabled = false;
			}
		}

		/// <summary>
		/// Deletes every stored pattern for the custom IR device and moves all learned names to the
		/// end of the unlearned list.
		/// </summary>
		private void buttonClearAll_Click(object sender, System.EventArgs e)
		{
			if(listBoxLearnedCommands.Items.Count == 0)
			{
				return;
			}

			DialogResult ret				= DialogResult.None;

			do
			{
				ret = DialogResult.None;
				if(!m_HAVASrvConfig.DeleteAllPatterns((uint)deviceType.HAVA_LTR_USER_DEF_CUSTOM_IR, (uint)deviceSubType.HAVA_LTR_SDEV_NOT_APPLICABLE))
				{
					// Display error
					m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
					LogErrorTrace("DeleteAllPatterns() failed!",
									"Last IR Error = " + Convert.ToString(m_lastIRError, 16));

					ret = ShowLearningMessage(ResourceReader.GetString("str_599"), ResourceReader.GetString("wizard_name"), 
						LearningBox.enmButtons.enmModeErr);
				}
				else
				{
					// The names are copied before the learned list is cleared, since AddRange
					// reads from that same collection.
					listBoxCommands.Items.AddRange(listBoxLearnedCommands.Items);
					listBoxLearnedCommands.Items.Clear();

					// Index 0 exists here because at least one name was just added.
					if(listBoxCommands.SelectedIndex == -1)
					{
						listBoxCommands.SelectedIndex = 0;
					}

					// Clear All
					buttonLearnExport.Enabled = false;
					buttonClearAll.Enabled = false;
				}
			} while(ret == DialogResult.Retry);
		}
		#endregion

		#region Video Settings
		/// <summary>
		/// Rebuilds the video IR controls for the chosen device: the brand, model, button and code
		/// combos are emptied, and then controls are enabled by choice. None disables everything;
		/// learned custom IR offers only itself as the model and is selected by model; any other
		/// device loads its brands.
		/// </summary>
		private void comboBoxAdvancedVideoDeviceList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboBoxAdvancedVideoDeviceList.SelectedIndex != -1)
			{
				this.Cursor = Cursors.WaitCursor;

				comboBoxAdvancedVideoBrand.Items.Clear();
				comboBoxAdvancedVideoModel.Items.Clear();
				comboBoxAdvancedVideoButtons.Items.Clear();
				comboBoxAdvancedVideoIRCode.Items.Clear();

				m_strIRSupportedCommands.Clear();
				m_strIRBasicCommands.Clear();

				comboBoxAdvancedVideoIRCode.Sorted = true;

				comboBoxAdvancedVideoIRCode.Enabled = true;
				radioButtonAdvSelectbyCode.Enabled = true;

				// Is learning IR type selected
				if(comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned)
				{
					checkBoxAdvShowAllCommands.Enabled = true;
				}
				else
				{
					checkBoxAdvShowAllCommands.Enabled = false;
				}

				comboBoxAdvancedVideoBrand.Enabled = true;

				// For the none choice, the advanced video settings are redrawn before the controls
				// are disabled below.
				if(comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRTypeNone)
				{
					// Set Advanced Video Settings
					UpdateAdvanceVideoSettings();	// redraw video settings
				}

				// Is "none" selected
				if(comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRTypeNone)
				{
					comboBoxAdvancedVideoBrand.Enabled = false;
					radioButtonAdvSelectbyModel.Enabled = false;
					radioButtonAdvSelectbyCode.Enabled = false;
					comboBoxAdvancedVideoModel.Enabled = false;
					comboBoxAdvancedVideoIRCode.Enabled = false;
					checkBoxAdvShowAllCommands.Enabled = false;
					comboBoxAdvancedVideoButtons.Enabled = false;
					buttonAdvancedVideoTest.Enabled = false;
					trackBarCommandDuration.Enabled = false;
					buttonCommandDurationHelp.Enabled = false;
					buttonVideoIRTestNextCode.Enabled = false;
					buttonAdvancedVideoTestNextCode.Enabled = false;
				}
				else
				{
					comboBoxAdvancedVideoBrand.Enabled = true;
					radioButtonAdvSelectbyModel.Enabled = true;
					radioButtonAdvSelectbyCode.Enabled = true;
					
					// The model combo is enabled only when selection is not by code.
					if(!radioButtonAdvSelectbyCode.Checked)
					{
						comboBoxAdvancedVideoModel.Enabled = true;
					}

					comboBoxAdvancedVideoIRCode.Enabled = true;

					// Next code, show-all, duration and its help apply only to a device from the
					// brand lists, not to learned custom IR.
					if(comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned)
					{
						buttonAdvancedVideoTestNextCode.Enabled = true;
						checkBoxAdvShowAllCommands.Enabled = true;
						trackBarCommandDuration.Enabled = true;
						buttonCommandDurationHelp.Enabled = true;
					}
					else
					{
						buttonAdvancedVideoTestNextCode.Enabled = false;
						checkBoxAdvShowAllCommands.Enabled = false;
						trackBarCommandDuration.Enabled = false;
						buttonCommandDurationHelp.Enabled = false;
					}

					comboBoxAdvancedVideoButtons.Enabled = true;
					buttonAdvancedVideoTest.Enabled = true;
					buttonVideoIRTestNextCode.Enabled = true;
				}

				// If not "none" selected
				if(comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeNone)
				{
					// Is it "Custom IR"?
					if(comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRTypeLearned)
					{
						// Disable combobox and fill up data. Select "by model" radio button. 
						comboBoxAdvancedVideoBrand.Enabled = false;

						if(radioButtonAdvSelectbyModel.Checked == false)
						{
							radioButtonAdvSelectbyModel.Checked = true;
						}

						comboBoxAdvancedVideoModel.Items.Add(m_strCustomIRTypeLearned);

						radioButtonAdvSelectbyCode.Enabled = false;
						comboBoxAdvancedVideoIRCode.Enabled = false;

						if(comboBoxAdvancedVideoModel.Items.Count > 0)
						{
							comboBoxAdvancedVideoModel.SelectedIndex = 0;
						}
					}
					else		// Actual Entry selected
					{
						// Update device type if not Custom IR
						if(comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRType)
						{
							// Device list entries are offset by two from the type arrays, so the
							// entry at index 3 reads slot 1.
							m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex-2];
							m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex-2];
						}

						AddBrands2(comboBoxAdvancedVideoDeviceList.Text, ref comboBoxAdvancedVideoBrand);

						// During an automatic fill the first brand is chosen; otherwise the saved
						// brand, if there is one, is restored by its text.
						if(m_bFillData)
						{
							comboBoxAdvancedVideoBrand.SelectedIndex = 0;
						}
						else if(m_strHAVADeviceBrand.Length != 0)
						{
							comboBoxAdvancedVideoBrand.Text = m_strHAVADeviceBrand;
						}
					}
				}

				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Finds the numeric device type for an IR code from its first character alone, by matching
		/// that character against the full list of type names; iDeviceType stays 0 when nothing
		/// matches. Remove(1, Length-1) keeps only the first character, so "AB12" becomes "A"; an
		/// empty code makes Remove throw.
		/// </summary>
		bool GetDeviceType(String strIRCode, ref uint iDeviceType)
		{
			iDeviceType = 0;

			String i = strIRCode.Remove(1, (strIRCode.Length - 1));
			
			for(int count = 0; count < m_sFullDeviceLTRTypeDetails.Length; count++)
			{
				if(i == m_sFullDeviceLTRTypeDetails[count])
				{
					iDeviceType = (uint)m_sFullDeviceTypeDetails[count];
					return false;
				}
			}

			return false;
		}
		#endregion

	}
}
