/*
 * Validates the Wi-Fi settings a user enters on two wizard screens and turns them into member
 * fields for later steps: SSID, key, key length, band code and channel flags. It also checks and
 * restores the PC's wireless link to the home network, switches the form to the video tab, and
 * shows or checks the video password screen. Validation methods stop at the first bad field: they
 * show a message, clear key boxes where needed, move focus there and return false. Most methods
 * catch any exception, log it with LogTrace and LogError, and return their normal value, so
 * callers mostly rely on the boolean and the fields set here. The reboot check in
 * LaunchApplication is static and uses a ResourceManager passed by the caller instead of the
 * form's ResourceReader.
 */
using System;
using System.Resources;
using System.Security.Permissions;
using System.Threading;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Text;

namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form , IMessageFilter
    {
		#region "enter Wifi Settings Screen General Functions"
		//Wizard ASSIST-153: BEGIN
		private bool				CheckEnterWifiSettingsInputs ()
		{
            // Any exception raised inside, such as Convert.ToInt32 failing on a channel text that
            // is not a number, is logged and the method still reaches the final return true.
            try
            {
                // The tip area is cleared first, so a failure on this pass does not leave an
                // earlier tip showing next to a new error.
                ClearTipArea ();
                // Making sure the user typed in an access point name
                if (0 == textBoxAccessPointSSID.Text.Length)
                {
                    ShowMessage (ResourceReader.GetString("str_167"), ResourceReader.GetString("str_inperr"),
                        MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                    // Each failed check ends the same way: a message box, then focus on the
                    // offending control, then return false before any later field is examined.
                    textBoxAccessPointSSID.Focus ();
                    return false;
                }
                else
                {
                    // If WEP selected, make sure the user typed in a key to be used
                    m_sWepSSID = "";
                    // m_sWepSSID was just reset to empty and is filled only after a WEP key passes
                    // every check, so a non-WEP pass leaves it empty.
                    if (true == radioButtonWEP.Checked)
                    {
                        if (0 == textBoxKey.Text.Length)
                        {
                            ShowMessage (ResourceReader.GetString("str_168"), ResourceReader.GetString("str_inperr"),
                                MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                            textBoxKey.Focus ();
                            return false;
                        }
                        else
                        {
                            if (0 == textBoxConfirmKey.Text.Length)
                            {
                                ShowMessage (ResourceReader.GetString("str_169"), ResourceReader.GetString("str_inperr"),
                                    MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                                textBoxConfirmKey.Focus ();
                                return false;
                            }
                            else
                            {									
                                // On a mismatch both key boxes are cleared, so the user has to
                                // type the key and its confirmation again.
                                if (textBoxKey.Text != textBoxConfirmKey.Text)
                                {
                                    ShowMessage (ResourceReader.GetString("str_170"), ResourceReader.GetString("str_inperr"),
                                        MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                                    textBoxKey.Text       = "";
                                    textBoxConfirmKey.Text = "";
                                    textBoxKey.Focus ();
                                    return false;
                                }
                                else
                                {
                                    //Wizard ASSIST-153: BEGIN
                                    int iKeyType = 0; // default is ascii
                                    m_sNewKey = "";
                                    m_iNewKeyLen = 0;

                                    // The key is always sent to CheckKeySize as type 0, and only
                                    // the length it writes back in m_iNewKeyLen decides whether
                                    // the key is accepted.
                                    m_HAVAConfig.CheckKeySize (textBoxKey.Text, iKeyType, ref m_sNewKey, 
                                        ref m_iNewKeyLen);
                                    // Only 5 or 13 are accepted. Any other reported length shows
                                    // the invalid-key text both in a message box and in the error
                                    // area, then clears the two key boxes.
                                    if ( m_iNewKeyLen != 5 &&
                                        m_iNewKeyLen != 13 )
                                    {
                                        ShowMessage(m_strInvalidKeyMessage, ResourceReader.GetString("str_inperr"),MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK, true);
                                        DisplayErrorMessage(m_strInvalidKeyMessage);
                                        textBoxKey.Text = "";
                                        textBoxConfirmKey.Text = "";
                                        textBoxKey.Focus();
                                        return false;
                                    }
                                    //Wizard ASSIST-153 END
                                    if (radioButtonAvailableNetworks.Checked)
                                        m_sWepSSID =  comboBoxSSID23.Text;
                                    else
                                        m_sWepSSID = textBoxBroadcastSSID.Text;
                                }							
                            }							
                        }						
                    }
                    // The band is checked before the channel, and Selectband runs only once a band
                    // item is selected.
                    if (-1 == comboBoxWIFISettingsBand.SelectedIndex)
                    {
                        ShowMessage (ResourceReader.GetString("str_172"), ResourceReader.GetString("str_inperr"),
                            MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                        comboBoxWIFISettingsBand.Focus ();
                        return false;
                    }
                    else
                    {
                        //Wizard ASSIST-153
                        Selectband(comboBoxWIFISettingsBand.Text);
                        if (-1 == comboBoxWIFISettingsChannel.SelectedIndex)
                        {
                            ShowMessage (ResourceReader.GetString("str_173"), ResourceReader.GetString("str_inperr"),
                                MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                            comboBoxWIFISettingsChannel.Focus ();
                            return false;
                        }
                        // Reaching here means a channel item is selected, and its text is parsed
                        // as an integer. For example, text "11" gives m_lChannel = 11.
                        string strTmp = comboBoxWIFISettingsChannel.Text;
                        Int32 lChannel = Convert.ToInt32(strTmp);
                        m_lChannel = lChannel;
                        // This screen turns on the explicit-channel, DHCP and auto-DNS flags every
                        // time it passes. The other settings screen sets m_bSetChannel to false.
                        m_bSetChannel = true;
                        m_bConfigureDHCP = true;					
                        m_bAutoDNS  = true;												
                    }
                }
                //Wizard ASSIST-153 END
            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
            }

			return true;
		}
		/// <summary>
		/// Maps the band text to the numeric code kept in m_lBand: the auto string gives 0, "A"
		/// gives 1, "G" gives 3, and anything else gives -1. The comparison is exact and
		/// case-sensitive, so "g" gives -1. The method always returns true.
		/// </summary>
		private bool Selectband (String strBand)
        {
            try
            {
                //Wizard ASSIST-153
                if (strBand == m_strAuto)
                    m_lBand = 0;
                else if (strBand == "A")
                    m_lBand = 1;				
                else if (strBand == "G")
                    m_lBand = 3;
                else
                    m_lBand = -1;
            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
            }
            return true;
		}	
		#endregion
		//Wizard ASSIST-163 BEGIN
		// Converting ascii format into HEX string
		private bool				AsciiToHex (string	strAscii,	ref string	strHex)
		{
			// Each character becomes its UInt16 code written as at least two uppercase hex digits.
			// For example, "AB" gives 65 and 66, so the result is "4142".
			strHex = "";
			for (int iWalk = 0 ; iWalk < strAscii.Length ; iWalk++)
			{
				string		strTmp;
				UInt16		uiTmp;
				
				// A character above 0xFF formats to more than two digits, so the output length is
				// no longer twice the input length and the method returns false. An empty input
				// gives "" and returns true.
				uiTmp = Convert.ToUInt16 (strAscii[iWalk]);
				strTmp = uiTmp.ToString ("X2");
				strHex = strHex + strTmp;
			}
			// if successfully converted return true
			if (strHex.Length == (2 * strAscii.Length))
				return true;
			return false;
		}	
		/// <summary>
		/// Returns false at the first character that is neither a Char.IsDigit digit nor a letter a
		/// to f in either case. An empty string returns true.
		/// </summary>
		private bool				IsHex (string strHex)
		{
			for (int iWalk=0 ; iWalk < strHex.Length ; iWalk++)
			{
				if ( (!Char.IsDigit (strHex[iWalk])) &&
					(strHex[iWalk] != 'a' && strHex[iWalk] != 'A' &&
					strHex[iWalk] != 'b' && strHex[iWalk] != 'B' &&
					strHex[iWalk] != 'c' && strHex[iWalk] != 'C' &&
					strHex[iWalk] != 'd' && strHex[iWalk] != 'D' &&
					strHex[iWalk] != 'e' && strHex[iWalk] != 'E' &&
					strHex[iWalk] != 'f' && strHex[iWalk] != 'F' ))
				{
					return false;
				}
			}
			return true;
		}
		//Wizard ASSIST-163 END
		private bool				CheckEnterWifiSettingsInputs23 ()
		{
            // Exceptions are logged and the method falls through to return true, the same pattern
            // as the other settings check.
            try
            {
                ClearTipArea ();
                if (true == radioButtonAvailableNetworks.Checked)
                {
                    // A missing SSID on this screen gives no message box. The message label only
                    // turns red and focus moves to whichever SSID control the radio buttons
                    // select.
                    if (0 == comboBoxSSID23.Text.Length)
                    {
                        labelMessage.ForeColor = Color.Red;
                        comboBoxSSID23.Focus ();
                        return false;
                    }
                }
                else
                {
                    if (0 == textBoxBroadcastSSID.Text.Length)
                    {
                        labelMessage.ForeColor = Color.Red;
                        textBoxBroadcastSSID.Focus ();
                        return false;
                    }
                }
                if (true == radioButtonAvailableNetworks.Checked)
                {
                    // Only a network picked from the list is checked against its reported
                    // security. A typed broadcast SSID skips this step.
                    UInt32 ul32WEPStatus = 0;                    
                    GetSSIDInfo (comboBoxSSID23.Text, ref ul32WEPStatus);	
                    // Status 1 accepts either the WEP or the WPA radio button. Status 3 accepts
                    // only WPA. When the choice does not match, the matching radio button is
                    // checked for the user and the method returns false, so the next attempt can
                    // pass.
                    if (1 == ul32WEPStatus)	// 1 == WEP
                    {
                        if ( (false == radioButtonWEP23.Checked) &&
                            (false == radioButtonWIFISettings23WPA.Checked) )
                        {
                            ShowMessage (ResourceReader.GetString("str_174"), ResourceReader.GetString("str_inperr"),
                                MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                            radioButtonWEP23.Checked = true;
                            return false;
                        }
                    }
                    else if (3 == ul32WEPStatus)	// 3 == WPA
                    {
                        if (false == radioButtonWIFISettings23WPA.Checked)
                        {
                            ShowMessage (ResourceReader.GetString("str_174"), ResourceReader.GetString("str_inperr"),
                                MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                            radioButtonWIFISettings23WPA.Checked = true;
                            return false;
                        }
                    }
                }
                m_sWepSSID = "";
                if (true == radioButtonWEP23.Checked)
                {
                    if (0 == textBoxKey23.Text.Length)
                    {
                        ShowMessage (ResourceReader.GetString("str_175"), 
                            ResourceReader.GetString("str_inperr"),
                            MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                        textBoxKey23.Focus ();
                        return false;
                    }
                    else
                    {
                        if (0 == textBoxConfirmKey23.Text.Length)
                        {
                            ShowMessage (ResourceReader.GetString("str_176"), 
                                ResourceReader.GetString("str_inperr"),
                                MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                            textBoxConfirmKey23.Focus ();
                            return false;
                        }
                        else
                        {									
                            if (textBoxKey23.Text != textBoxConfirmKey23.Text)
                            {
                                ShowMessage (ResourceReader.GetString("str_177"), 
                                    ResourceReader.GetString("str_inperr"),
                                    MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                                textBoxKey23.Text = "";
                                textBoxConfirmKey23.Text  = "";									
                                textBoxKey23.Focus ();
                                return false;
                            }
                            else
                            {
                                //Wizard ASSIST-163 BEGIN
                                int iKeyType = 0; // default is ascii
                                m_sNewKey = "";
                                m_iNewKeyLen = 0;
                                // if hex
                                if ((		(IsHex (textBoxKey23.Text)) &&
                                    (textBoxKey23.Text.Length == 10 || textBoxKey23.Text.Length == 26)) )
                                {
                                    m_HAVAConfig.CheckKeySize (textBoxKey23.Text, iKeyType, ref m_sNewKey, 
                                        ref m_iNewKeyLen);
                                }
                                else if (textBoxKey23.Text.Length == 5 ||
                                    textBoxKey23.Text.Length == 13)
                                {
                                    m_sNewKey = textBoxKey23.Text;
                                    m_iNewKeyLen = textBoxKey23.Text.Length;
                                }

                                if ( m_iNewKeyLen != 5 &&
                                    m_iNewKeyLen != 13 )
                                {
                                    ShowMessage(m_strInvalidKeyMessage, ResourceReader.GetString("str_inperr"),MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK, true);
                                    DisplayErrorMessage(m_strInvalidKeyMessage);
                                    textBoxKey23.Text = "";
                                    textBoxConfirmKey23.Text = "";
                                    textBoxKey23.Focus();
                                    return false;
                                }
                                //Wizard ASSIST-163 END
                                if (true == radioButtonAvailableNetworks.Checked)
                                    m_sWepSSID = comboBoxSSID23.Text;
                                else
                                    m_sWepSSID = textBoxBroadcastSSID.Text;
                            }							
                        }							
                    }					
                }
                // The WPA branch checks only that the key and its confirmation match. An empty key
                // is caught by the length test below.
                if (true == radioButtonWIFISettings23WPA.Checked)
                {
                    if (textBoxKey23.Text != textBoxConfirmKey23.Text )
                    {
                        ShowMessage (ResourceReader.GetString("str_177"), ResourceReader.GetString("str_inperr"),
                            MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);	
                        textBoxKey23.Text = "";
                        textBoxConfirmKey23.Text = "";						
                        textBoxKey23.Focus ();
                        return false;
                    }
                    // Wizard ASSIST-151- BEGIN
                    m_sNewKey = textBoxKey23.Text ;
                    m_iNewKeyLen = textBoxKey23.Text.Length;
                    // Because && binds tighter than ||, this rejects keys shorter than 8, longer
                    // than 64, or exactly 64 characters that are not all hex. For example, a
                    // 63-character passphrase passes, 64 hex digits pass, and 7 characters fail.
                    if ( !IsHex (textBoxKey23.Text) &&
                        m_iNewKeyLen == 64 ||
                        m_iNewKeyLen < 8 ||
                        m_iNewKeyLen > 64 )
                    {
                        ShowMessage(m_strInvalidWPAKeyMessage, ResourceReader.GetString("str_inperr"),MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK, true);
                        DisplayErrorMessage(m_strInvalidWPAKeyMessage);
                        textBoxKey23.Text = "";
                        textBoxConfirmKey23.Text = "";
                        textBoxKey23.Focus();
                        return false;
                    }
                    // Wizard ASSIST-151- END
                    if (true == radioButtonAvailableNetworks.Checked)
                        m_sWepSSID = comboBoxSSID23.Text;
                    else
                        m_sWepSSID = textBoxBroadcastSSID.Text;
                }
                // The band comes from this screen's own combo box. m_bSetChannel is cleared, so no
                // explicit channel is applied on this path.
                Selectband(comboBoxWIFISettings23Band.Text);
                m_bSetChannel = false;
                // Only secured modes reach the final confirmation. With neither WEP nor WPA
                // selected, the method returns true without asking.
                if ((true == radioButtonWIFISettings23WPA.Checked) ||
                    (true == radioButtonWEP23.Checked))
                {
                    string sTitle = ResourceReader.GetString("wizard_name");
                    // WEP uses a newline plus one resource text, and WPA replaces it with another.
                    // The comparison further down checks which one was chosen, which picks the
                    // dialog type.
                    string sTmp = "\n" + ResourceReader.GetString("str_629"); 
                    if ( (true == radioButtonWIFISettings23WPA.Checked) )
                    {
                        sTmp = ResourceReader.GetString("str_631");
                    }

                    DialogResult	res = new DialogResult();
                    res = DialogResult.None;
                    if (ResourceReader.GetString("str_631") == sTmp)
                    {
                        MelnoroMessage.MelnoroMessageBox OkCancel = new MelnoroMessage.MelnoroMessageBox();
                        OkCancel.Initialize (sTmp, sTitle, MelnoroMessage.MelnoroMessageBox.enmButtons.enmOkCancel, true);
                        res = OkCancel.ShowDialog ();
                    }
                    else
                    {
                        MelnoroMessage.WarningBox OkCancel = new MelnoroMessage.WarningBox ();
                        OkCancel.Initialize (sTmp, sTitle, MelnoroMessage.WarningBox.enmButtons.enmModeOk_Cancel);
                        OkCancel.StartPosition  = FormStartPosition.Manual;
                        // The WEP warning box is placed at a fixed offset of 130 by 160 pixels
                        // from the form's top-left corner instead of being centred.
                        OkCancel.SetBounds (this.Location.X + 130, this.Location.Y + 160, OkCancel.Width, OkCancel.Height);
                        res = OkCancel.ShowDialog ();
                    }
                    // Only OK or Yes lets validation pass. Cancel or closing the dialog returns
                    // false, and the entered values stay in the member fields already set above.
                    if (res != DialogResult.OK && res != DialogResult.Yes)
                    {
                        return false;
                    }
                }

            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
            }

			return true;
		}

#region Network_Version_2
        /// <summary>
        /// When the PC is already on m_strHomeNetwork, checked once with no reconnect attempt, the
        /// device is checked as a client, using the default password if none is set. Otherwise the
        /// manual connection screen is shown. The method returns false only when an exception is
        /// caught.
        /// </summary>
        private bool                Network_ConnectNetwork()
        {
            try
            {
                if (CheckPCConnectedToAccessPoint(m_strHomeNetwork, false) == true)
                {
                    m_bCheckHAVANetwork = true;

                    if (m_HAVAPassword == null || m_HAVAPassword.Length < 1)
                    {
                        m_HAVAPassword = m_HAVADefaultPassword;
                    }
                    CheckHAVAasClient(true);
                }
                else
                {
                    Network_ConnectManually();
                }

                return true;
            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
            }
            return false;
        }

        private bool ValidateWiFiConnected(string sWiFiCardName, int iTimeOut)
        {
            try
            {
                // With no adapter name there is nothing to poll, and the method reports success at
                // once.
                if (sWiFiCardName == null ||  sWiFiCardName == string.Empty)
                {
                    return true;
                }
                LogTrace("Verifying WiFi got connected ");
                LogTrace("ValidateWiFiConnected");
                LogTrace(sWiFiCardName);

                DateTime dt = DateTime.Now;
                DateTime end = dt.AddMilliseconds(iTimeOut);
                // Polls every 500 ms until the adapter reports connected or iTimeOut milliseconds
                // pass. For example, 5000 gives about ten polls. Running out of time still returns
                // true. A failing IsAdapterConnected call returns false, after recording the failed
                // access-point connection as the current location; so does an exception.
                while (end > DateTime.Now)
                {
                    bool bWiFiConnected = true;

                    if (!m_HAVAConfig.IsAdapterConnected(sWiFiCardName, ref bWiFiConnected))
                    {
                        LogTrace("IsAdapterConnected Error");
                        m_ThrdCurrentLocation = SetupLocation.enmHAVASSIDAcessPointConnectionFailed;
                        return false;
                    }
                    if (bWiFiConnected == true)
                    {
                        LogTrace("WiFi Connected");
                        /*early exit if we are connected */
                        break;
                    }
                    LogTrace("WiFi not Connected");
                    Thread.Sleep(500);
                }
            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
                return false;
            }
            
            return true;
        }
        /// <summary>
        /// Succeeds only when all of these hold, in this order: the adapter wait passes; the PC is
        /// on strHomeSsid, reconnecting if needed; an IP renewal succeeds, with one reconnect and
        /// one more renewal allowed; and a final SSID check confirms the home network. Any failed
        /// step returns false.
        /// </summary>
        private bool ValidateWiFiConnectedSevere(string sWiFiCardName, int iTimeOut, string strHomeSsid)
        {
            try
            {
                if (ValidateWiFiConnected(sWiFiCardName, iTimeOut) &&
                 CheckPCConnectedToAccessPoint(strHomeSsid, true) /* attempt reconnect if wrong network */)
                {
                    bool bWiFiConnected = false;

                    if(false == ForceRenewIPAddress(ref bWiFiConnected))
                    {
                        LogTrace("ValidateWiFiConnectedSevere: ForceRenewIPAddress FAILED");
                        if (false == ConnectToAccessPoint(strHomeSsid))
                        {
                            return false;
                        }
                        if (false == ForceRenewIPAddress(ref bWiFiConnected))
                        {
                            LogTrace("ValidateWiFiConnectedSevere: ForceRenewIPAddress FAILED twice");
                            return false;
                        }
                    }
                    // A successful renewal that reports not connected is only logged and does not
                    // fail the method.
                    if(false ==bWiFiConnected)
                    {
                        LogTrace("ValidateWiFiConnectedSevere: ForceRenewIPAddress returned !WiFiConnected");
                    }

                    // The SSID is checked again after renewal because the renewal or reconnect can
                    // leave the PC on another network.
                    if (false == CheckPCConnectedToAccessPoint(strHomeSsid, true))
                    {
                        LogTrace("ValidateWiFiConnectedSevere: CheckPCConnectedToAccessPoint(" + strHomeSsid + ") FAILED");
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
            }	
			return false;
        }

        //Fix for WIFIEXT-135
        private bool                IsWiFiCardBlocked (string sCardName)
        {
            // A plain substring match on one adapter model name, so any card name containing that
            // text counts as blocked. A null name is never blocked.
            if (sCardName != null && -1 != sCardName.IndexOf("Intel(R) PRO/Wireless 3945ABG"))
            {
                LogTrace ("IsWiFiCardBlocked(" + sCardName + ") TRUE");
                return true;
            }
            return false;
        }
		private bool				CheckPCConnectedToAccessPoint (string strAccessPoint, bool	bRetry)
		{
            try
            {
                LogTrace ("CheckPCConnectedToAccessPoint");
                // The adapter name is looked up only while m_sWiFiCardName is null and is then
                // cached for every later call. If the lookup returns null, the next call tries
                // again.
                if (m_sWiFiCardName == null)
                {
                    string sChosenAdapterName = null;
                    IsWiFiCardAvailable(ref sChosenAdapterName, false);
                    m_sWiFiCardName = sChosenAdapterName;

                    LogTrace ("WiFiCard Name");
                    LogTrace (sChosenAdapterName);
                }
                string strActiveSSID = null;
                strActiveSSID = m_HAVAConfig.GetActiveSSID (m_sWiFiCardName);
                LogTrace ("Compare to : " + strAccessPoint);
                LogTrace ("ActiveSSID : " + strActiveSSID);
                // The match is exact and case-sensitive. A null active SSID never matches, even
                // when strAccessPoint is null.
                if(strActiveSSID != null && strActiveSSID == strAccessPoint)
                {
                    return true;
                }
                // With bRetry set, one connection attempt to strAccessPoint is made, and its
                // result decides the return value. Without bRetry, a mismatch returns false at
                // once.
                if(bRetry)
                {
                    LogTrace("Current SSID is : " + strActiveSSID + " Trying to connect to : " + strAccessPoint + "...");
                    if(ConnectToAccessPoint(strAccessPoint))
                    {
                        LogTrace("Reconnected to " + strAccessPoint + "!!!");
                        return true;
                    }
                    LogTrace("Failed to reconnect to " + strAccessPoint + "!!!");
                }
            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
            }	
			return false;
		}
#endregion

		private bool				UninitializeTabSettings(bool bDestroyGraph)
		{
            try
            {
                // Only the two video tabs own a running graph. Every other tab needs no teardown
                // here.
                switch (m_CurrentTab)
                {
                    case CurrentTab.enmTabVideo:
                        StopGraph(bDestroyGraph);
                        break;
                    case CurrentTab.enmAdvancedVideo:
                        StopGraph(bDestroyGraph);
                        break;
                }
            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
            }
            return true;
		}
		private bool				VideoTab()
        {
            try
            {
                // The previous location is saved before the tab change so the earlier screen can
                // be found again.
                m_PrevSetuplocation = m_Setuplocation;
                // Teardown must run before m_CurrentTab changes, because UninitializeTabSettings
                // chooses what to stop from the tab that is still current.
                UninitializeTabSettings(true);
                m_CurrentTab = CurrentTab.enmTabVideo;

                WriteRegistryLaunchPlayer(1);

                Video_DisplayVideo();
            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
            }
            return true;
		}

		/// <summary>
		/// Static check that runs before the form exists, so it reads its texts from the
		/// ResourceManager passed in. It returns false, after a message box, only when the
		/// RebootRequired value under HKCU\Volatile Environment converts to true.
		/// </summary>
		private static bool LaunchApplication(ref System.Resources.ResourceManager rm)
		{
			try
			{
                RegistryKey HKCU = Registry.CurrentUser;
                String keyName = "Volatile Environment";

                // Detect if the Reboot Required flag is set
                bool rebootRequired = false;
                RegistryKey subKey;

                subKey = HKCU.OpenSubKey(keyName);
                if (subKey != null)
                {
                    object subKeyValue = subKey.GetValue("RebootRequired");
                    subKey.Close();
                    if (subKeyValue != null)
                    {
                        // Convert.ToBoolean accepts "True" or "False" text and nonzero or zero
                        // numbers. Text such as "1" throws a FormatException, which is traced
                        // below, and the method returns true.
                        rebootRequired = Convert.ToBoolean(subKeyValue);
                    }


                    if (rebootRequired == true)
                    {
                        MessageBox.Show(rm.GetString("str_549"), rm.GetString("wizard_name"));
                        return false;
                    }
                }
			}
            catch (Exception exc)
            {
                // Errors go to System.Diagnostics.Trace with a time stamp built by hand, because
                // the form's logging methods are instance members and this method is static.
                String strErrMsg = "HAVA Setup Wizard :" + exc.Message;
                strErrMsg += "\tTime : " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString();
                System.Diagnostics.Trace.WriteLine(strErrMsg);
            }
			return true;
		}

        private bool                Video_CheckPassword()
        {
            try
            {
                // InitializeControls runs first so controls from the previous screen are reset
                // before this screen's controls are made visible.
                InitializeControls();
                labelTitle.Text = ResourceReader.GetString("str_179");

                labelMessage2.Text = ResourceReader.GetString("str_180");
                labelMessage2.Visible = true;
                makeSubstringBold(labelMessage2, labelBold, ResourceReader.GetString("str_next"));

                DisplayTipMessage(m_strPasswordTip);
                panelVideoPassword.Visible = true;
                buttonNext.Visible = true;
                buttonExit.Visible = true;
                buttonSkip.Visible = true;
                buttonRetry.Visible = true;
                buttonBack.Visible = true;

                buttonExit.Enabled = true;
                buttonNext.Enabled = true;

                // Records this screen's dialog ID and sets the current setup location to the
                // password check, which marks which screen's inputs are being handled.
                SetDialogID (47);
                m_Setuplocation = SetupLocation.enmVideo_CheckPassword;

            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
            }
            return true;
        }
        private bool                CheckVideoCheckPasswordInputs()
        {
            try
            {
                // An empty password only turns the message red and moves focus, without showing
                // the video. The method returns true whether or not the password was given, and
                // the password text is not stored here.
                if (textBoxPassword.Text.Length == 0)
                {
                    labelMessage2.ForeColor = Color.Red;
                    makeSubstringBold(labelMessage2, labelBold, ResourceReader.GetString("str_next"));
                    textBoxPassword.Focus();
                    return true;
                }
                Video_DisplayVideo();
            }
            catch (Exception exc)
            {
                LogTrace (exc.Message);
                LogError (exc);
            }
            return true;
        }
	}
}
