/*
 * Builds the individual pages of the setup wizard on one form. Each page method calls
 * InitializeControls to reset the layout, fills the title and message labels from ResourceReader,
 * shows and enables the buttons it needs, sets a dialog ID, and records the page in
 * m_Setuplocation so later navigation knows where the user is. Some pages also do side work:
 * reconnecting the service object and checking recording state, choosing between
 * SetFixedHavaClientIPAddress and ResetClientIPAddress before a manual connection, or filling the
 * SSID list and security radios from scanned and saved network data. Every method catches and logs
 * its own exceptions, so a failure leaves a partly built page rather than stopping the wizard.
 * CheckHAVAasClient runs the device lookup on a background thread that writes its result to a
 * shared field, and starts a timer alongside it.
 */
using System;
using System.Net.Sockets;
using System.Management;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ServiceProcess;

using System.Threading;
using HAVAFullSetup.Utils;

using MelnoroIPAddressControlLib;
using HAVAFullSetup.MelnoroMessage;

using HAVAConfigLib;
using HAVASrvConfigLib;
using RemViewCnfgLib;
using DrvInstallCtrl;
using MnsmtdRecdr;


namespace HAVAFullSetup
{
    	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Shows the connected page, then reconnects the service object and reads device details.
		/// Returns true in every case; an exception at any step is logged and the steps after it
		/// are skipped.
		/// </summary>
		private bool ConnectedToHava()
		{
			try
			{
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_107");
				labelMessage.Text = ResourceReader.GetString("str_108");
				labelMessage2.Text = ResourceReader.GetString("str_109");
				labelMessage2.Visible = true;
                labelMessageLast.Text = ResourceReader.GetString("str_15");
                labelMessageLast.Visible = true;
                makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_next"));
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonSkip.Visible = false;
				buttonBack.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonSkip.Enabled = true;
				buttonBack.Enabled = true;
				SetDialogID(18);
				buttonNext.Focus();	
				m_Setuplocation = SetupLocation.enmConnectedToHAVA;
				helpProvider1.SetHelpKeyword(this, "connected.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
				// The service is uninitialized before InitHAVASrv, so this page always starts from
				// a new connection, even when the user comes back here more than once. If
				// InitHAVASrv fails, the detail read and the recording check are both skipped.
				UninitHAVASrv();
				if (InitHAVASrv())
				{
					GetGeneralTabDetails();
					// Parses the hardware version as a base-10 integer and integer-divides it by
					// 1,000,000. So "2010000" gives 2 and restarts the UPnP search, while
					// "1500000" gives 1 and does not. A non-numeric or empty string makes Convert
					// throw, which lands in the catch and skips the recording check as well.
					if (Convert.ToInt32( m_strHAVAHardwareVersion, 10) / 1000000 > 1)
					{
						RestartUPnPSearch();
					}
					tag_recording_status_t sRecordingStatus = new tag_recording_status_t();
					// Queries recording status for index 0. Only a status of exactly 1 raises the
					// modal warning, which has a single OK button; any other status, or a failed
					// query, shows nothing.
					if (m_HAVASrvConfig.GetHavaRecordingStatus(0, ref sRecordingStatus))
					{
						if (sRecordingStatus.status == 1)
						{
                            string sTitle = ResourceReader.GetString("str_warning");
                            string sMessage = ResourceReader.GetString("str_677");

							HAVAFullSetup.MelnoroMessage.WarningBox wbox = new HAVAFullSetup.MelnoroMessage.WarningBox();
							wbox.Initialize(sMessage,
								sTitle,
								WarningBox.enmButtons.enmModeOk);
							wbox.ShowDialog();
						}
					}
				}
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
        }

		/// <summary>
		/// Page asking whether a wireless network exists; its choices are on
		/// panelWirelessNetworkExits. Always returns true.
		/// </summary>
		private bool Network_IsWirelessNetworkExits()
		{
			try
			{
				InitializeControls();
                labelTitle.Text = ResourceReader.GetString("str_111");
                labelMessage.Text = ResourceReader.GetString("str_112");
                labelMessage2.Text = ResourceReader.GetString("str_113");
				labelMessage2.Visible = true;
				panelWirelessNetworkExits.Visible = true;
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonBack.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonSkip.Enabled = true;
				buttonBack.Enabled = true;
				buttonNext.Focus();	
				SetDialogID(19);
				m_Setuplocation = SetupLocation.enmWirelessNetworkExists;
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

		private bool Network_UseAsAP()
		{
			try
			{
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_114");
                labelMessage.Text = ResourceReader.GetString("str_116");
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonBack.Enabled = true;
				panelHavaAP.Visible = true;
				SetDialogID(20);
				m_Setuplocation = SetupLocation.enmUseAsAP;
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}
		
		/// <summary>
		/// Shown when the device cannot be found. Retry and Back are enabled and both words are
		/// bolded in the closing hint, while Next is made visible without being enabled here.
		/// </summary>
		private bool HavaNotFound()
		{
			try
			{
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_120");
                labelMessage.Text = ResourceReader.GetString("str_121");
				labelMessageLast.Text = ResourceReader.GetString("str_122");
				labelMessageLast.Visible = true;
                makeSubstringBold2(labelMessageLast, labelBold, ResourceReader.GetString("str_retry"), ResourceReader.GetString("str_back"));
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonRetry.Visible = true;
				buttonSkip.Visible = true;
				buttonExit.Enabled = true;
				buttonRetry.Enabled = true;
				buttonBack.Enabled = true;
				SetDialogID(26);
				m_Setuplocation = SetupLocation.enmHAVANoFound;
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

		/// <summary>
		/// Routes from the Warning22 choice. Wireless goes to the Wi-Fi settings page. Ethernet
		/// sets the retry and tab context before calling WiredSetup, so later retries and tab
		/// handling follow the wired path. With neither radio checked, the user gets an input error
		/// and stays on the page.
		/// </summary>
		private bool Network_CheckWarning22Inputs()
		{
			try
			{
				if (radioButtonWirelesslyWarning22.Checked)
				{
					Network_EnterWiFiSettings();
				}
				else if (radioButtonEthernetWarning22.Checked)
				{
					m_ContextRetry = ContextRetry.enmContextRetry1;
					m_TabContext = SetupTabContext.enmNetwork;
					WiredSetup();
				}
				else
				{
                    ShowMessage(ResourceReader.GetString("str_124"), ResourceReader.GetString("str_inperr"), MelnoroMessageBox.enmButtons.enmOK);
				}
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}
		
		/// <summary>
		/// Prepares the PC for the user to join a network by hand, then shows the instructions
		/// page.
		/// </summary>
		private bool Network_ConnectManually()
		{
			try
			{
				WZCCommand(true);
				LogTrace("Clearing the ARP cache");
				// Clearing cached ARP entries means address lookups after the network switch are
				// not answered from entries learned on the previous network.
				ClearARP(null);

				// If m_strHomeNetwork is already a HAVA SSID
				if (m_strHomeNetwork.IndexOf(m_strHAVASSIDText) != -1)
				{
					SetFixedHavaClientIPAddress();
				}
				else
				{
					ResetClientIPAddress();
				}

				InitializeControls();
                labelTitle.Text = ResourceReader.GetString("str_125");
                labelMessage.Text = string.Format(ResourceReader.GetString("str_127"), m_strHomeNetwork);
				labelMessage.Visible = true;
                labelMessage3.Text = ResourceReader.GetString("str_129");
				labelMessage3.Visible = true;
                labelMessage5.Text = ResourceReader.GetString("str_128");
				labelMessage5.Visible = true;
                labelMessageLast.Text = ResourceReader.GetString("str_131");
				labelMessageLast.Visible = true;
                  makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_next"));
                DisplayTipMessage(m_strResetTip);
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonNext.Focus();           
				SetDialogID(71);
				m_Setuplocation = SetupLocation.enmConnectManually;
				helpProvider1.SetHelpKeyword(this, "3rdparty.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

		/// <summary>
		/// Builds the Wi-Fi settings page. It lists the scanned SSIDs, preselects one, then picks
		/// the security radio from the scan and from saved settings. Always returns true.
		/// </summary>
		private bool Network_EnterWiFiSettings()
		{
			try
			{
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_132");
				labelMessage.Text = ResourceReader.GetString("str_134");
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonBack.Enabled = true;
				buttonSkip.Enabled = true;
				panelWiFiSettings23.Visible = true;
				SetDialogID(23); 
				m_Setuplocation = SetupLocation.enmEnterWiFiNetworkSettings;
				helpProvider1.SetHelpKeyword(this, "attach.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);

				comboBoxSSID23.Items.Clear();
				uint iSSIDIdx = 0;
				// m_arrstrSSIDs and m_arriSSIDsNetworkType are parallel lists. The Count check
				// keeps out any SSID that has no matching type entry, instead of indexing past the
				// end of the type list.
				for(int iSSIDsCount = 0; iSSIDsCount < m_arrstrSSIDs.Count; iSSIDsCount++)
				{
					string strSSID = m_arrstrSSIDs[iSSIDsCount].ToString();

					/* Exclude HAVA receiver SSIDs and SSIDs of unsupported access points */
					if (strSSID.IndexOf(m_strHAVASSIDText) == -1 && m_arriSSIDsNetworkType.Count > iSSIDsCount && IsAccessPointSupported((uint)m_arriSSIDsNetworkType[iSSIDsCount]))
					{
						comboBoxSSID23.Items.Add(strSSID);
						// A non-empty testing SSID takes priority over the home SSID for
						// preselection. When neither matches, iSSIDIdx stays 0 and the first
						// listed network is chosen. If an SSID appears twice, the later entry
						// wins.
						if (m_sTestingNetworkSSID != string.Empty && m_sTestingNetworkSSID != null)
						{
							if (m_sTestingNetworkSSID == strSSID)
								iSSIDIdx = (uint)comboBoxSSID23.Items.Count - 1;
						}
						else if (m_sHomeNetworkSSID == strSSID)
						{
							iSSIDIdx = (uint)comboBoxSSID23.Items.Count - 1;
						}
					}
				}

				// With an empty list, a Count of 0 is not greater than 0, so focus goes to the
				// broadcast SSID box and nothing is selected.
				if ((uint)comboBoxSSID23.Items.Count > iSSIDIdx)
				{
					comboBoxSSID23.Focus();
					comboBoxSSID23.SelectedIndex = (int)iSSIDIdx;
				}
				else
				{
					textBoxBroadcastSSID.Focus();
				}

				// GetSSIDInfo fills iPrivacyMode for whichever SSID source is active. If it sets
				// nothing, 0 is kept, which leads to the no-security branch below.
				uint iPrivacyMode = 0;
				if(radioButtonAvailableNetworks.Checked)
					GetSSIDInfo(comboBoxSSID23.Text, ref iPrivacyMode);
				else
					GetSSIDInfo(textBoxBroadcastSSID.Text, ref iPrivacyMode);

				// Saved settings override the scan only when the saved SSID equals the SSID in the
				// active control. Example: m_iWepAuthMode 4 with a matching m_sWepSSID sets
				// iPrivacyMode to 1 and then to 3, which checks the WPA radio. Mode 2 leaves it at
				// 1, which checks WEP.
				if((radioButtonAvailableNetworks.Checked && m_iWepAuthMode != 0 && m_sWepSSID == comboBoxSSID23.Text) ||
					(!radioButtonAvailableNetworks.Checked && m_iWepAuthMode != 0 && m_sWepSSID == textBoxBroadcastSSID.Text)) 
				{
					// The CE client has a matching saved wepAuthMode for the SSID selected.
					iPrivacyMode = 1;
					if(3 == m_iWepAuthMode || 4 == m_iWepAuthMode || 5 == m_iWepAuthMode)
					{
						// WPA cases...
						iPrivacyMode = 3;
					}
					
					LogTrace("Reset saved privacy (" + m_sWepSSID + ") = " + iPrivacyMode);
				}

				// Each branch checks exactly one security radio, disables the other two, and
				// enables the key boxes only when a key is needed.
				if (iPrivacyMode == 1)
				{
					radioButtonWIFISettings23WPA.Enabled = false;
					radioButtonWEP23.Checked = true;
					radioButtonWEP23.Enabled = true;
					radioButtonNone23.Enabled = false;
					textBoxKey23.Enabled = true;
					textBoxConfirmKey23.Enabled = true;
				}
				else if (iPrivacyMode == 3)
				{
					LogTrace("Enable WPA Radio for WPA security");
					radioButtonWIFISettings23WPA.Checked = true;
					radioButtonWIFISettings23WPA.Enabled = true;
					radioButtonWEP23.Enabled = false;
					radioButtonNone23.Enabled = false;
					textBoxKey23.Enabled = true;
					textBoxConfirmKey23.Enabled = true;
				}
				else
				{
					radioButtonWIFISettings23WPA.Enabled = false;
					radioButtonNone23.Checked = true;
					radioButtonNone23.Enabled = true;
					radioButtonWEP23.Enabled = false;
					textBoxKey23.Enabled = false;
					textBoxConfirmKey23.Enabled = false;
				}

				// In broadcast-SSID mode, all three security radios are enabled again after the
				// branch above, so the user can pick any security type for a typed SSID. The radio
				// checked above stays checked.
				if(radioButtonAvailableNetworks.Checked)
				{
                    comboBoxSSID23.Enabled = true;
                    textBoxBroadcastSSID.Enabled = false;
				}
				else
				{
                    comboBoxSSID23.Enabled = false;
                    textBoxBroadcastSSID.Enabled = true;
                    radioButtonWEP23.Enabled = true;
                    radioButtonNone23.Enabled = true;
                    radioButtonWIFISettings23WPA.Enabled = true;
                }

				// Sets the band to index 1 only when none is selected, so a band chosen on an
				// earlier visit is kept.
				if (comboBoxWIFISettings23Band.SelectedIndex == -1)
					comboBoxWIFISettings23Band.SelectedIndex = 1;
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}
		
		/// <summary>
		/// Returns true only when m_strServerIP conflicts and the conflict page has been shown.
		/// Returns false when there is no conflict or the check throws, so callers can go on to the
		/// next step.
		/// </summary>
		private bool NetworkCheckIPConflict()
		{
			try
			{
				if (IsIPConflicting(m_strServerIP))
				{
					InitializeControls();
					labelTitle.Text = ResourceReader.GetString("str_142");
					labelMessage.Text = ResourceReader.GetString("str_143");
                    labelMessage2.Text = ResourceReader.GetString("str_144");
					labelMessage2.Visible = true;
                    makeSubstringBold(labelMessage2, labelBold, ResourceReader.GetString("str_back"));
					buttonNext.Visible = true;
					buttonExit.Visible = true;
					buttonSkip.Visible = true;
					buttonBack.Visible = true;
					buttonRetry.Visible = true;
					buttonExit.Enabled = true;
					buttonBack.Enabled = true;
					SetDialogID(25);
					m_Setuplocation = SetupLocation.enmCheckIPConflict;
					return true;
				}
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return false;
		}
		
		/// <summary>
		/// Instructions page for joining the device's own network by hand. The client address is
		/// set to the fixed value before the text is shown.
		/// </summary>
		private bool ConnectManuallyToHAVA()
		{
			try
			{
				WZCCommand(true);
				SetFixedHavaClientIPAddress();
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_148");
                labelMessage.Text = ResourceReader.GetString("str_149");
                labelMessage2.Text = string.Format(ResourceReader.GetString("str_127"), m_strHomeNetwork);
				labelMessage2.Text += " " + ResourceReader.GetString("str_151");
				labelMessage2.Visible = true;
                labelMessage4.Text = ResourceReader.GetString("str_129");
				labelMessage4.Visible = true;
                labelMessage6.Text = ResourceReader.GetString("str_152");
				labelMessage6.Visible = true;
                labelMessageLast.Text = ResourceReader.GetString("str_press") + " " + ResourceReader.GetString("str_next") + "  " + ResourceReader.GetString("str_155");
				labelMessageLast.Visible = true;
                makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_next"));
                DisplayTipMessage(m_strResetTip);
				// When security is not None, builds a line from str_156, the checked security
				// radio's label, str_158 and the key text. If neither WEP nor WPA is checked, only
				// the two resource strings and the key are joined.
				if (!radioButtonNone.Checked)
				{
					labelMessage3.Text = ResourceReader.GetString("str_156");
					labelMessage3.Visible = true;
					if (radioButtonWEP.Checked)
					{
						// if WEP
						labelMessage3.Text += radioButtonWEP.Text;
					}
					else if (radioButtonWIFISettingsWPA.Checked)
					{
						// if WPA
						labelMessage3.Text += radioButtonWIFISettingsWPA.Text;
					}
					labelMessage3.Text += ResourceReader.GetString("str_158");
					labelMessage3.Text += textBoxKey.Text;
				}
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonNext.Focus();        
				SetDialogID(88);
				m_Setuplocation = SetupLocation.enmConnectManuallyToHAVA;
				helpProvider1.SetHelpKeyword(this, "3rdparty.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

		/// <summary>
		/// Page for entering access point settings; the SSID box is cleared on every visit.
		/// </summary>
		private bool Newtwork_EnterWiiSettings()
		{
			try
			{
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_159");
				labelMessage.Text = ResourceReader.GetString("str_160");
				panelEnterWifiSettings.Visible = true;
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonBack.Enabled = true;
				textBoxAccessPointSSID.Text = "";
				
				// The band is reset to index 0 before the channel list is filled, so the list
				// always matches the band. Band text "A" loads m_sAChanneles and any other text
				// loads m_sGChanneles. Selecting index 0 on an empty channel list would throw,
				// which the catch logs.
				comboBoxWIFISettingsBand.SelectedIndex = 0;
				comboBoxWIFISettingsChannel.Items.Clear();
				if (comboBoxWIFISettingsBand.Text == "A")
				{
					for (int i = 0; i < m_sAChanneles.Length; i++)
					{
						comboBoxWIFISettingsChannel.Items.Add(m_sAChanneles[i]);
					}
				}
				else
				{
					for (int i = 0; i < m_sGChanneles.Length; i++)
					{
						comboBoxWIFISettingsChannel.Items.Add(m_sGChanneles[i]);
					}
				}
				comboBoxWIFISettingsChannel.SelectedIndex = 0;
				// The key boxes are enabled unless None is checked.
				textBoxKey.Enabled = (!radioButtonNone.Checked);
				textBoxConfirmKey.Enabled = (!radioButtonNone.Checked);
				textBoxAccessPointSSID.Focus();
				SetDialogID(21);
				m_Setuplocation = SetupLocation.enmEnterWiFiSettings;
				helpProvider1.SetHelpKeyword(this, "attach.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

        /// <summary>
        /// Page asking the user to turn on the wireless adapter. It offers only Retry, Back and
        /// Exit, and sets no dialog ID or help keyword.
        /// </summary>
        private bool IsWirelessAdapterTurnedOnPage()
        {
            try
            {
                InitializeControls();
                labelTitle.Text = ResourceReader.GetString("str_584");
                labelMessage.Text = ResourceReader.GetString("str_585");
                labelMessageLast.Text = ResourceReader.GetString("str_586");
                labelMessage.Visible = true;
                labelMessageLast.Visible = true;
                makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_retry"));
                buttonRetry.Visible = true;
                buttonBack.Visible = true;
                buttonExit.Visible = true;
                buttonRetry.Enabled = true;
                buttonBack.Enabled = true;
                buttonExit.Enabled = true;
                m_Setuplocation = SetupLocation.enmIsWirelessAdapterTurnedOn;
            }
            catch (Exception exc)
            {
                LogTrace(exc.Message);
                LogError(exc);
            }
            return true;
        }

        /// <summary>
        /// Page for checking Wi-Fi settings, with Back and Next bolded in separate labels through
        /// labelBold and labelBold2.
        /// </summary>
        private bool Network_CheckWiFiSettings()
		{
			try
			{
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_163");
				labelMessage.Text = ResourceReader.GetString("str_164");
                labelMessage3.Text = ResourceReader.GetString("str_165");
				labelMessage3.Visible = true;
                makeSubstringBold(labelMessage3, labelBold, ResourceReader.GetString("str_back"));
                labelMessage6.Text = ResourceReader.GetString("str_166");
				labelMessage6.Visible = true;
				makeSubstringBold(labelMessage6, labelBold2, ResourceReader.GetString("str_next"));
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonNext.Enabled = true;
				buttonExit.Enabled = true;
				buttonBack.Enabled = true;
				SetDialogID(36);
				m_Setuplocation = SetupLocation.enmCheckWiFiSettings;
				helpProvider1.SetHelpKeyword(this, "testwifi.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}

        /// <summary>
        /// Same layout as Network_CheckWiFiSettings with different strings. It uses the same dialog
        /// ID, location and help keyword, so navigation from either page takes the same route.
        /// </summary>
        private bool Network_CheckWiFiSettingsWPA()
        {
            try
            {
                InitializeControls();
                labelTitle.Text = ResourceReader.GetString("str_589");
                labelMessage.Text = ResourceReader.GetString("str_590");
                labelMessage3.Text = ResourceReader.GetString("str_595");
                labelMessage3.Visible = true;
                makeSubstringBold(labelMessage3, labelBold, ResourceReader.GetString("str_back"));
                labelMessage6.Text = ResourceReader.GetString("str_588");
                labelMessage6.Visible = true;
                makeSubstringBold(labelMessage6, labelBold2, ResourceReader.GetString("str_next"));
                buttonNext.Visible = true;
                buttonExit.Visible = true;
                buttonBack.Visible = true;
                buttonSkip.Visible = true;
                buttonRetry.Visible = true;
                buttonNext.Enabled = true;
                buttonExit.Enabled = true;
                buttonBack.Enabled = true;
                SetDialogID(36);
                m_Setuplocation = SetupLocation.enmCheckWiFiSettings;
                helpProvider1.SetHelpKeyword(this, "testwifi.htm");
                helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            }
            catch (Exception exc)
            {
                LogTrace(exc.Message);
                LogError(exc);
            }
            return true;
        }


		/// <summary>
		/// Background-thread body: stores the CheckHAVAAvailable result in m_bHAVADeviceAvailable.
		/// An exception is logged and leaves the field false, as it was set before the thread
		/// started.
		/// </summary>
		private void ThreadHAVAAsClient()
		{
			try
			{
				m_bHAVADeviceAvailable = CheckHAVAAvailable(m_bApplyWaitTime, true);
			}
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
        }
		
		/// <summary>
		/// Starts the device check on a background thread and returns at once, always true; the
		/// result appears later in m_bHAVADeviceAvailable.
		/// </summary>
		private bool CheckHAVAasClient(bool bApplyWaitTime)
		{
			try
			{
				// The result flag is cleared and the wait flag stored before Start, because
				// ThreadStart passes no arguments and the thread reads the field instead. Clearing
				// first means a true left over from an earlier check is not read as this check's
				// result.
				m_bHAVADeviceAvailable = false;
				m_bApplyWaitTime = bApplyWaitTime;
                m_thdHAVAAsClient = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadHAVAAsClient));
                // As a background thread, it does not keep the process alive if the wizard closes
                // while the check is running.
                m_thdHAVAAsClient.IsBackground = true;
				m_thdHAVAAsClient.Start();
				m_Setuplocation = SetupLocation.enmHAVAAsClient;
				timerCheckVersion.Start();
			}	
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}
		


		/// <summary>
		/// Applies the tuner mapping choice. When checked, the current input is passed as its int
		/// value; when unchecked, -1 is passed. A failed call is only logged, and the method still
		/// returns true.
		/// </summary>
		private bool CheckMapMCEInputs()
		{
			try
			{
				if (checkBoxMAPMCE.Checked)
				{
					if (! m_HAVASrvConfig.IRMapTuner((int) m_CurrentInput))
					{
						LogError("IRMapTuner Failed");
					}
				}
				else
				{
					if (! m_HAVASrvConfig.IRMapTuner(-1))
					{
						LogError("IRMapTuner Failed");
					}
				}
			}	
			catch (Exception exc)
			{
				LogTrace(exc.Message);
				LogError(exc);
			}
			return true;
		}
	}
}
