/*
 * Validates the advanced settings tab, sends network settings to the HAVA device, and then moves
 * the PC's wireless adapter onto the network the device will use. CheckAdvancedSetupInputs fills
 * shared fields such as m_sNewKey, m_iNewKeyLen, m_bSetChannel, m_lChannel, m_bConfigureDHCP,
 * m_bAutoDNS and the address strings. The send methods pass those same fields to the device, so
 * validation has to succeed before a send. Device calls go either through m_HAVAConfig, followed
 * by TCPDisconnect, or through m_HAVASrvConfig between InitHAVASrv and UninitHAVASrv. PC-side
 * calls use m_HAVAConfig with the adapter named in m_sWiFiCardName. The remaining handlers pick a
 * firmware image, return to the welcome page, and shut the wizard down in a fixed order.
 */
using System;
using System.Management;//for WMI
using System.Net.Sockets; //for Ping and DNS
using System.Windows.Forms;
using System.Threading; //for threads
using System.IO; //for Path
using System.Text; //for StringBuilder and Encoding
using System.ServiceProcess;
using System.Drawing;
using Microsoft.Win32; //for Registry
using static HAVAFullSetup.Utils.StringUtils;
using HWND = System.Int32;
using MnsnMessageBox = HAVAFullSetup.MelnoroMessage.MelnoroMessageBox;



using System.Xml.Serialization;

namespace HAVAFullSetup
{
	public partial class Form1 : Form, IMessageFilter
	{

    #region Send Config Settings to HAVA
    private bool SendHAVAAPSettings()
    {
      // Sends access-point settings to the device, then joins the PC's adapter to the device's new
      // network. It returns false if sending fails, if the SSID never appears within
      // m_iHAVABoxResetTimeout, if infrastructure mode can't be set, or if an exception occurs. It
      // returns true both when the PC reaches the access point and when it doesn't. In the second
      // case m_ThrdCurrentLocation is enmConnectManuallyToHAVA, which lets the caller tell the two
      // outcomes apart.
      try
      {
        m_bConnectingToHAVA = false;
        m_bConnectingToHAVA = SendSetttingsToHAVAASAP();
        if (m_bConnectingToHAVA)
        {
          // The stage moves forward only after the device has accepted the settings. From here on,
          // the network to find is the one named in textBoxAccessPointSSID.
          m_HAVAConfigurationStages =
            HAVAConfigurationStages.enmLokkingForHAVAasAP;

          // Waits up to m_iHAVABoxResetTimeout for the SSID to be broadcast, so the association
          // below has a network to join. If it doesn't appear, the method returns false with the
          // stage still set to looking for the access point.
          m_bConnectingToHAVA = VerifySSIDAvailable(
            textBoxAccessPointSSID.Text, m_iHAVABoxResetTimeout, true);
          if (m_bConnectingToHAVA == false)
          {
            return false;
          }

          //Deauthenticate from the SSID
          m_HAVAConfig.DissociateAdapter(m_sWiFiCardName);

          LogTrace("Connecting to SSID ", textBoxAccessPointSSID.Text);
          if (!m_HAVAConfig.SetInfrastructureMode
            (m_sWiFiCardName, true))
          {
            LogTrace("SetInfrastructureMode Failed");
            return false;
          }
          LogTrace("Connect to SSID", textBoxAccessPointSSID.Text);
          // The PC side mirrors what SendSetttingsToHAVAASAP sent. With WEP it uses the same
          // m_sNewKey and m_iNewKeyLen with the local index m_iKeyLocalIndex; otherwise it
          // configures an open SSID.
          if (radioButtonWEP.Checked)
          {
            m_HAVAConfig.ConfigureProtectedSSID
              (m_sWiFiCardName,
              textBoxAccessPointSSID.Text, m_sNewKey,
              m_iNewKeyLen, m_iKeyLocalIndex);
          }
          else
          {
            m_HAVAConfig.ConfigureSSID(
              m_sWiFiCardName,
              textBoxAccessPointSSID.Text);
          }
          // There are two checks in sequence. First the adapter must report a connection within
          // m_iWZCTimeOut, then it must be attached to this particular SSID.
          m_bConnectingToHAVA = ValidateWiFiConnected(m_sWiFiCardName,
            m_iWZCTimeOut);
          if (m_bConnectingToHAVA)
          {
            LogTrace("Verifying if WiFi got connected to HAVA as access point : ",
              textBoxAccessPointSSID.Text);
            m_bConnectingToHAVA =
              CheckPCConnectedToAccessPoint(textBoxAccessPointSSID.Text, true);
            if (m_bConnectingToHAVA)
            {
              LogTrace("WiFi got connected to HAVA as access point : ",
                textBoxAccessPointSSID.Text);
              return true;
            }
          }
          // The settings reached the device but the PC could not join, so the user is sent to
          // connect by hand. The SSID is kept in m_strHomeNetwork for that step.
          m_bConnectingToHAVA = false;
          m_ThrdCurrentLocation =
            SetupLocation.enmConnectManuallyToHAVA;

          m_strHomeNetwork = textBoxAccessPointSSID.Text;

          return true;
        }
        else
        {
          // The link is closed here because SendSetttingsToHAVAASAP only disconnects on its
          // success path.
          TCPDisconnect();
          LogError("SendSetttingsToHAVAASAP failed");
          m_ThrdCurrentLocation = SetupLocation.enmSendingAPSettingsFailed;
          m_HAVAConfigurationStages =
            HAVAConfigurationStages.enmSendingAPSettingsFailed;
        }
      }
      catch (System.Exception ex)
      {
        LogTrace(ex.Message);
        LogError(ex);
          // An exception marks the location as failed but leaves m_HAVAConfigurationStages
          // unchanged.
          m_ThrdCurrentLocation = SetupLocation.enmSendingAPSettingsFailed;
      }
      return false;
    }

    private bool SendSetttingsToHAVAASAP()
    {
      // Makes one ConfigureAPHAVA call in mode 3. It passes the access-point SSID, a security flag
      // of 1 for WEP or 0 otherwise, m_iKeyIndex in both index slots, and the key, band and
      // channel fields. On success it sets the connection context to wireless and the check
      // context to config, then closes the TCP link. On failure or exception it returns false and
      // leaves the link open.
      try
      {
        // The flag is cleared first so any failure leaves it false; it becomes true only on the
        // success path.
        m_bConnectingToHAVA = false;
        int iSecureBasic = 0;

        if (radioButtonWEP.Checked)
        {
          iSecureBasic = 1;
        }

        LogTrace("Configuring HAVA access point");
        if (m_HAVAConfig.ConfigureAPHAVA
          (3, textBoxAccessPointSSID.Text, iSecureBasic,
          m_iKeyIndex, m_iKeyIndex, m_sNewKey, m_iNewKeyLen,
          m_lBand, m_bSetChannel, m_lChannel))
        {
          LogTrace("Settings sent to HAVA to behave as access point");
          m_SetupConnectionContext = SetupConnectionContext.enmWireless;
          m_CheckHAVAContext = SetupContext.enmConfig;
          m_bConnectingToHAVA = true;
          TCPDisconnect();
          return m_bConnectingToHAVA;
        }
        else
        {
          LogError("ConfigureAPHAVA failed");
        }
      }
      catch (System.Exception ex)
      {
        LogTrace(ex.Message);
        LogError(ex);
      }
      return false;
    }
    #endregion

    #region Advanced Tab Validation
    // **********************************************************************
    ///<summary>This function performs the Validation on Advanced
    /// Setup Tab User Input</summary>
    ///
    ///<remarks> This function performs the Validation on Advanced
    ///Setup Tab User Input </remarks>

    ///<returns> "true" if validation success
    ///  "false" if validation Failed </returns>
    ///
    // **********************************************************************
    private bool CheckAdvancedSetupInputs()
    {
      // Checks run in a fixed order. The first failure shows a message, focuses the offending
      // control (often after switching tabControlAdvancedVideo to page 0) and returns false.
      // Passing checks also store results for the send methods: the key and its length, the
      // channel choice, the DHCP and DNS flags, and the manual address strings. Any exception,
      // including a non-numeric channel, is logged and yields false.
      try
      {
        ClearTipArea();

        if (m_bHAVAWirelessMode)
        {
          // Every network choice needs a name. The access-point and not-listed options read
          // textBoxHAVAAccessP; the available-networks option reads the combo text.
          if (radioButtonAdvancedHAVAAsAccesspoint.Checked)
          {
            if (textBoxHAVAAccessP.Text.Length == 0)
            {
              ShowMessage(ResourceReader.GetString("str_444"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              textBoxHAVAAccessP.Focus();
              return false;
            }
          }
          else
            if (radiobtnAdvancedAvailableNetworks.Checked)
            {
              if (comboBoxAdvancedVideoSSIDList.Text.Length == 0)
              {
                ShowMessage(
                  ResourceReader.GetString("str_478"),
                  ResourceReader.GetString("str_inperr"),
                  MnsnMessageBox.enmButtons.enmOK);

                comboBoxAdvancedVideoSSIDList.Focus();
                return false;
              }
            }
            else
              if (radioButtonAdvancedNotListed.Checked)
              {
                if (textBoxHAVAAccessP.Text.Length == 0)
                {
                  ShowMessage(
                    ResourceReader.GetString("str_444"),
                    ResourceReader.GetString("str_inperr"),
                    MnsnMessageBox.enmButtons.enmOK);

                  textBoxHAVAAccessP.Focus();
                  return false;
                }
              }
        }

        if (m_bHAVAWirelessMode)
        {
          // if not in access point, then if either available networks or not listed is selected
          // you need to look at which encryption it is connecting to.

          if (
            (!radioButtonAdvancedHAVAAsAccesspoint.Checked)
            &&
            (radiobtnAdvancedAvailableNetworks.Checked)
            )
          {
            // GetSSIDInfo fills mm for the chosen network. When mm is 1, WEP or WPA must be
            // selected; when mm is 3, WPA must be selected; any other value passes. On a mismatch
            // the required radio button is selected for the user before returning false.
            uint mm = 0;
            GetSSIDInfo(comboBoxAdvancedVideoSSIDList.Text, ref mm);
            if ( (mm == 1) && (!radioButtonAdvancedVideoWEP.Checked) && (!radioButtonAdvancedWPA.Checked) )
            {
              ShowMessage(
                ResourceReader.GetString("str_445"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              this.radioButtonAdvancedVideoWEP.Checked = true;
              tabControlAdvancedVideo.SelectedIndex = 0;
              return false;
            }
            if ( (mm == 3) && (!radioButtonAdvancedWPA.Checked) )
            {
              ShowMessage(
                ResourceReader.GetString("str_445"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              this.radioButtonAdvancedWPA.Checked = true;
              tabControlAdvancedVideo.SelectedIndex = 0;
              return false;
            }
          }

          // Both WEP key fields must be filled and equal. A mismatch clears both fields so the key
          // has to be typed again.
          if (radioButtonAdvancedVideoWEP.Checked)
          {
            if (textBoxAdvancedVideoKey.Text.Length == 0)
            {
              ShowMessage(
                ResourceReader.GetString("str_445"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              tabControlAdvancedVideo.SelectedIndex = 0;
              textBoxAdvancedVideoKey.Focus();
              return false;
            }

            if (textBoxAdvancedVideoConfirmKey.Text.Length == 0)
            {
              ShowMessage(
                ResourceReader.GetString("str_445"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              tabControlAdvancedVideo.SelectedIndex = 0;
              textBoxAdvancedVideoConfirmKey.Focus();
              return false;
            }

            if (textBoxAdvancedVideoKey.Text !=
              textBoxAdvancedVideoConfirmKey.Text)
            {
              ShowMessage(
                ResourceReader.GetString("str_446"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              textBoxAdvancedVideoKey.Text = "";
              textBoxAdvancedVideoConfirmKey.Text = "";
              tabControlAdvancedVideo.SelectedIndex = 0;
              textBoxAdvancedVideoKey.Focus();
              return false;
            }

            // The key fields are reset here so a key left from an earlier attempt can't satisfy
            // the length checks below.
            int securitylevel = 0;
            m_sNewKey = "";
            m_iNewKeyLen = 0;

            //Verify if Hex
            if (IsHex(textBoxAdvancedVideoKey.Text))
            {
              // A hex key of exactly 10 or 26 characters goes through CheckKeySize with
              // securitylevel 0, which receives m_sNewKey and m_iNewKeyLen by ref.
              if ((textBoxAdvancedVideoKey.Text.Length == 10) ||
                (textBoxAdvancedVideoKey.Text.Length == 26))
              {
                m_HAVAConfig.CheckKeySize(textBoxAdvancedVideoKey.Text,
                  securitylevel, ref m_sNewKey, ref m_iNewKeyLen);
              }
            }

            // If the hex step produced no length of 5 or 13, text of exactly 5 or 13 characters
            // becomes the key as typed. For example, "hello" is not 10 or 26 long, so m_iNewKeyLen
            // is still 0 here and becomes 5, with "hello" as the key.
            if (!(m_iNewKeyLen == 5 || m_iNewKeyLen == 13))
            {
              if ((textBoxAdvancedVideoKey.Text.Length == 5) ||
                (textBoxAdvancedVideoKey.Text.Length == 13))
              {
                m_sNewKey = textBoxAdvancedVideoKey.Text;
                m_iNewKeyLen = textBoxAdvancedVideoKey.Text.Length;
              }
            }

            // Only lengths 5 and 13 survive. For example, a 12-character entry leaves m_iNewKeyLen
            // at 0 and is rejected with both fields cleared.
            if (m_iNewKeyLen != 5 && m_iNewKeyLen != 13)
            {
              ShowMessage(
                m_strInvalidKeyMessage,
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK, true);
              DisplayErrorMessage(m_strInvalidKeyMessage);
              textBoxAdvancedVideoKey.Text = "";
              textBoxAdvancedVideoConfirmKey.Text = "";
              textBoxAdvancedVideoKey.Focus();
              return false;
            }

          }//IF End
          else if (radioButtonAdvancedWPA.Checked)
          {
            // The WPA path has the same presence and match checks as WEP; the typed text is then
            // stored unchanged as the key.
            if (textBoxAdvancedVideoKey.Text.Length == 0)
            {
              ShowMessage(
                ResourceReader.GetString("str_445"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              tabControlAdvancedVideo.SelectedIndex = 0;
              textBoxAdvancedVideoKey.Focus();
              return false;
            }

            if (textBoxAdvancedVideoConfirmKey.Text.Length == 0)
            {
              ShowMessage(
                ResourceReader.GetString("str_445"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              tabControlAdvancedVideo.SelectedIndex = 0;
              textBoxAdvancedVideoConfirmKey.Focus();
              return false;
            }

            if (textBoxAdvancedVideoKey.Text !=
              textBoxAdvancedVideoConfirmKey.Text)
            {
              ShowMessage(
                ResourceReader.GetString("str_446"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              textBoxAdvancedVideoKey.Text = "";
              textBoxAdvancedVideoConfirmKey.Text = "";
              tabControlAdvancedVideo.SelectedIndex = 0;
              textBoxAdvancedVideoKey.Focus();
              return false;
            }

            // The key is stored before the checks below because they test m_iNewKeyLen.
            m_sNewKey = textBoxAdvancedVideoKey.Text;
            m_iNewKeyLen = textBoxAdvancedVideoKey.Text.Length;

            //SPECIAL CASE
            if (IsHex(textBoxAdvancedVideoKey.Text) == false &&
              (m_iNewKeyLen == 64))
            {
              // A 64-character key is accepted only if it is all hex. A 64-character non-hex entry
              // is rejected here even though it would pass the range check that follows.
              ShowMessage(
                m_strInvalidWPAKeyMessage,
                "InputError",
                MnsnMessageBox.enmButtons.enmOK, true);
              DisplayErrorMessage(m_strInvalidWPAKeyMessage);
              textBoxAdvancedVideoKey.Text = "";
              textBoxAdvancedVideoConfirmKey.Text = "";
              textBoxAdvancedVideoKey.Focus();
              return false;
            }

            // WPA keys must be 8 to 64 characters long. A 7-character entry fails, a 20-character
            // passphrase passes, and a 64-character key passes only as hex.
            if (m_iNewKeyLen < 8 || m_iNewKeyLen > 64)
            {
              ShowMessage(
                m_strInvalidWPAKeyMessage,
                "InputError",
                MnsnMessageBox.enmButtons.enmOK, true);
              DisplayErrorMessage(m_strInvalidWPAKeyMessage);
              textBoxAdvancedVideoKey.Text = "";
              textBoxAdvancedVideoConfirmKey.Text = "";
              textBoxAdvancedVideoKey.Focus();
              return false;
            }


          }

          // Every wireless setup needs a band, and Selectband is then given the selected text.
          if (comboBoxAdvancedBrand.SelectedIndex == -1)
          {
            ShowMessage(
              ResourceReader.GetString("str_448"),
              ResourceReader.GetString("str_inperr"),
              MnsnMessageBox.enmButtons.enmOK);
            comboBoxAdvancedBrand.Focus();
            return false;
          }

          Selectband(comboBoxAdvancedBrand.Text);

          // A channel is set only when the device acts as an access point. Otherwise m_bSetChannel
          // is cleared and m_lChannel keeps whatever it held before.
          if (radioButtonAdvancedHAVAAsAccesspoint.Checked)
          {

            if (comboBoxAdvancedChannel.SelectedIndex == -1)
            {
              ShowMessage(
                ResourceReader.GetString("str_449"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              comboBoxAdvancedChannel.Focus();
              return false;
            }

            String strchannel = comboBoxAdvancedChannel.Text;
            // Convert.ToInt32 throws on text that isn't a whole number; the catch below then
            // returns false.
            int channel = Convert.ToInt32(strchannel);
            m_lChannel = channel;
            m_bSetChannel = true;
          }
          else
          {
            m_bSetChannel = false;
          }
        }//IF Wireless HAVA ends

        // DHCP and automatic DNS are the defaults, and only the manual radio buttons below turn
        // them off. In access-point mode the address block is skipped, so the IP, mask and gateway
        // strings keep their earlier values.
        this.m_bConfigureDHCP = true;
        this.m_bAutoDNS = true;
        if (!radioButtonAdvancedHAVAAsAccesspoint.Checked)
        {
          // The address strings are cleared so that a later automatic choice sends empty values
          // rather than stale manual ones.
          m_strServerIP = "";
          m_strServerMask = "";
          m_strServerGateway = "";

          // Manual addressing requires an IP address, subnet mask and gateway, each checked for
          // Blank in that order. The stored strings come from each control's ToString.
          if (radioButtonAdvancedVideoIPManual.Checked)
          {
            m_bConfigureDHCP = false;
            if (ipAddressControlAdvancedVideoIPAddress.Blank)
            {
              ShowMessage(
                ResourceReader.GetString("str_450"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              ipAddressControlAdvancedVideoIPAddress.Focus();
              return false;
            }

            byte[] byteArrayAddrBytes =
              ipAddressControlAdvancedVideoIPAddress.GetAddressBytes();
            String strIPSegment1 = byteArrayAddrBytes[0].ToString();
            String strIPSegment2 = byteArrayAddrBytes[1].ToString();
            String strIPSegment3 = byteArrayAddrBytes[2].ToString();
            String strIPSegment4 = byteArrayAddrBytes[3].ToString();

            if (strIPSegment1.Length == 0 || strIPSegment2.Length == 0 ||
              strIPSegment3.Length == 0 || strIPSegment4.Length == 0)
            {
              ShowMessage(
                ResourceReader.GetString("str_451"),
                "",
                MnsnMessageBox.enmButtons.enmOK);
              ipAddressControlAdvancedVideoIPAddress.Focus();
              return false;
            }

            if (ipAddressControlAdvancedVideoSubnetMask.Blank)
            {
              ShowMessage(
                ResourceReader.GetString("str_452"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              ipAddressControlAdvancedVideoSubnetMask.Focus();
              return false;
            }

            byteArrayAddrBytes =
              ipAddressControlAdvancedVideoSubnetMask.GetAddressBytes();
            strIPSegment1 = byteArrayAddrBytes[0].ToString();
            strIPSegment2 = byteArrayAddrBytes[1].ToString();
            strIPSegment3 = byteArrayAddrBytes[2].ToString();
            strIPSegment4 = byteArrayAddrBytes[3].ToString();

            if (strIPSegment1.Length == 0 || strIPSegment2.Length == 0 ||
              strIPSegment3.Length == 0 || strIPSegment4.Length == 0)
            {
              ShowMessage(
                ResourceReader.GetString("str_453"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              ipAddressControlAdvancedVideoSubnetMask.Focus();
              return false;
            }

            if (ipAddressControlAdvancedVideoGateway.Blank)
            {
              ShowMessage(
                ResourceReader.GetString("str_454"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              ipAddressControlAdvancedVideoGateway.Focus();
              return false;
            }

            byteArrayAddrBytes =
              ipAddressControlAdvancedVideoGateway.GetAddressBytes();
            strIPSegment1 = byteArrayAddrBytes[0].ToString();
            strIPSegment2 = byteArrayAddrBytes[1].ToString();
            strIPSegment3 = byteArrayAddrBytes[2].ToString();
            strIPSegment4 = byteArrayAddrBytes[3].ToString();

            if (strIPSegment1.Length == 0 || strIPSegment2.Length == 0 ||
              strIPSegment3.Length == 0 || strIPSegment4.Length == 0)
            {
              ShowMessage(
                ResourceReader.GetString("str_455"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              ipAddressControlAdvancedVideoGateway.Focus();
              return false;
            }

            m_strServerIP = ipAddressControlAdvancedVideoIPAddress.ToString();
            m_strServerMask = ipAddressControlAdvancedVideoSubnetMask.ToString();
            m_strServerGateway =
              ipAddressControlAdvancedVideoGateway.ToString();
          }

          // Manual DNS requires only the first server control. The alternate server string is read
          // from the second control without a Blank check.
          if (radioButtonAdvancedVideoDNSManual.Checked)
          {
            m_bAutoDNS = false;
            if (ipAddressControlAdvancedVideoDNSServer.Blank)
            {
              ShowMessage(
                ResourceReader.GetString("str_456"),
                ResourceReader.GetString("str_inperr"),
                MnsnMessageBox.enmButtons.enmOK);
              ipAddressControlAdvancedVideoDNSServer.Focus();
              return false;
            }
            m_strPrefferedDnsServer =
              ipAddressControlAdvancedVideoDNSServer.ToString();
            m_strAlternateDnsServer =
              ipAddressControlAdvancedVideoPrefferedDNSAddress.ToString();
          }
        }

        return true;
      }//try
      catch (System.Exception ex)
      {
        LogTrace(ex.Message);
        LogError(ex);
      }
      return false;
    }

    private bool TextBox_Validation(ref TextBox txtNumber)
    {
      // Returns true when the text parses as an int. It returns false on any parse exception, such
      // as empty text, letters, or a value outside the int range. The ref parameter is never
      // reassigned.
      try
      {
        int.Parse(txtNumber.Text);
      }
      catch (System.Exception)
      {
        return false;

      }
      return true;
    }
    #endregion

    #region Tab Advanved Settings
    // **********************************************************************
    ///<summary>This function Sends User Input from Advanced Setup Tab
    ///to HAVA IAP</summary>
    ///
    ///<remarks> This function Sends User Input from Advanced Setup Tab
    ///to HAVA IAP</remarks>

    ///<returns>
    ///  "true" if validation success
    ///  "false" if validation Failed </returns>
    ///
    // **********************************************************************
    private bool SendAdvancedNetworkIAPInputSettings()
    {
      // Makes one ConfigureHAVABox call in mode 3 with textBoxHAVAAccessP as the SSID, security 1
      // for WEP or 0 otherwise, and the validated key, address, DNS, band and channel fields.
      // UninitHAVASrv runs before the result is checked. Success shows str_457 and returns true;
      // failure shows str_458, closes the form and returns false.
      try
      {
        bool bretval = false;

        InitHAVASrv();

        int securitylevel = 0;

        if (radioButtonAdvancedVideoWEP.Checked)
        {
          securitylevel = 1;
        }

        bretval = m_HAVASrvConfig.ConfigureHAVABox(
          3, //AP as Access Point
          textBoxHAVAAccessP.Text,
          securitylevel,
          m_iKeyIndex,
          m_iKeyIndex,
          m_sNewKey,
          m_iNewKeyLen,
          m_bConfigureDHCP,
          m_strServerIP,
          m_strServerMask,
          m_strServerGateway,
          m_bAutoDNS,
          m_strPrefferedDnsServer,
          m_strAlternateDnsServer,
          m_lBand,
          m_bSetChannel,
          m_lChannel);

        UninitHAVASrv();

        if (bretval)
        {
          ShowMessage(
            ResourceReader.GetString("str_457"),
            ResourceReader.GetString("wizard_name"),
            MnsnMessageBox.enmButtons.enmOK);
          return true;
        }
        ShowMessage(
          ResourceReader.GetString("str_458"),
          ResourceReader.GetString("wizard_name"),
          MnsnMessageBox.enmButtons.enmOK);
        Close();
      }
      catch (System.Exception ex)
      {
        LogTrace(ex.Message);
        LogError(ex);
      }
      return false;
    }


    // **********************************************************************
    ///<summary>This function Sends User Input from Advanced Setup Tab
    ///to HAVA</summary>
    ///
    ///<remarks> This function Sends User Input from Advanced Setup Tab
    ///to HAVA</remarks>

    ///<returns>
    ///  "true" if validation success
    ///  "false" if validation Failed </returns>
    ///
    // **********************************************************************
    private bool SendAdvancedNetworkInputSettings()
    {
      // Sends the validated settings to the device. In wireless mode it then joins the PC's
      // adapter to the same network and confirms the device answers there; wired mode only checks
      // that the device answers. A false return that follows Close means the wizard is ending. The
      // wireless path returns true even when the PC could not join, after showing str_483.
      try
      {
        bool bretval = false;

        InitHAVASrv();

        int securitylevel = 0;
        string strSSID = "";
        // The SSID comes from the combo for available networks and from the text box otherwise.
        // Security is 1 for WEP, 3 for WPA and 0 for open. WPA also sets m_iKeyIndex to 1, and the
        // field keeps that value after this call.
        if (m_bHAVAWirelessMode)
        {
          if (radiobtnAdvancedAvailableNetworks.Checked)
          {
            strSSID = comboBoxAdvancedVideoSSIDList.Text;
          }
          else
          {
            strSSID = textBoxHAVAAccessP.Text;
          }

          if (radioButtonAdvancedVideoWEP.Checked)
          {
            securitylevel = 1;
          }
          else if (radioButtonAdvancedWPA.Checked)
          {
            securitylevel = 3;
            m_iKeyIndex = 1;
          }
        }

        LogTrace("Sending Settings to HAVA");
        int newchannel = 0;

        // With no channel chosen, 0 is sent as the channel, while the set-channel argument passed
        // in wireless mode is always true.
        if (m_bSetChannel)
        {
          newchannel = m_lChannel;
        }

        if (m_bHAVAWirelessMode)
        {
          // Mode 2 puts the device on an existing network. On success,
          // m_ConfigureHAVADevice.AccessPointMode is cleared to match.
          bretval = m_HAVASrvConfig.ConfigureHAVABox(
            2, //STA as iAP Client
            strSSID,
            securitylevel,
            m_iKeyIndex,
            m_iKeyIndex,
            m_sNewKey,
            m_iNewKeyLen,
            m_bConfigureDHCP,
            m_strServerIP,
            m_strServerMask,
            m_strServerGateway,
            m_bAutoDNS,
            m_strPrefferedDnsServer,
            m_strAlternateDnsServer,
            m_lBand,
            true,
            newchannel);

          if (bretval)
          {
            m_ConfigureHAVADevice.AccessPointMode = false;
          }
        }
        else
        {
          // The wired call passes an empty SSID, security 0, and -1 for the band and channel
          // arguments.
          bretval = m_HAVASrvConfig.ConfigureHava(
            1,
            -1,//No need to set it to AP mode, factory settings 
            "",
            0,
            m_iKeyIndex,
            m_iKeyIndex,
            m_sNewKey,
            m_iNewKeyLen,
            m_bConfigureDHCP,
            m_strServerIP,
            m_strServerMask,
            m_strServerGateway,
            m_bAutoDNS,
            m_strPrefferedDnsServer,
            m_strAlternateDnsServer,
            -1,
            true,
            -1);
        }

        if (bretval)
        {
          LogTrace("Settings sent to HAVA");
        }
        else
        { 
          LogTrace("Failed to send settings to HAVA");
        }

        // UninitHAVASrv runs on both outcomes, before the result is acted on.
        UninitHAVASrv();



        if (bretval)
        {
          // In wired mode, success also requires the device to answer CheckHAVAAvailable. If it
          // doesn't, str_462 is shown and the wizard closes.
          if (m_bHAVAWirelessMode == false)
          {
            if (CheckHAVAAvailable(true, false) == false)
            {
              ShowMessage(
                 ResourceReader.GetString("str_462"),
                ResourceReader.GetString("wizard_name"),
                MnsnMessageBox.enmButtons.enmOK);
              Close();
              return false;
            }

            ShowMessage(
              ResourceReader.GetString("str_460"),
              ResourceReader.GetString("wizard_name"),
              MnsnMessageBox.enmButtons.enmOK);
            return true;
          }
          else //wireless start here...
          {
            // WZCCommand(false) is issued before the adapter is driven directly. The matching
            // WZCCommand(true) comes on the final fallback below and in buttonFinish_Click.
            WZCCommand(false);

            // The adapter name is looked up only if no earlier step has already set it.
            if (m_sWiFiCardName == null)
            {
              //Get the Wireless Network Card Name
              IsWiFiCardAvailable(ref m_sWiFiCardName, false);
            }



            LogTrace("Connecting to SSID ", strSSID);
            if (!m_HAVAConfig.SetInfrastructureMode(m_sWiFiCardName, true))
            {
              LogTrace("SetInfrastructureMode Failed");
              return false;
            }
            // ResetClientIPAddress runs before association; buttonFinish_Click calls it again on
            // exit.
            ResetClientIPAddress();
            LogTrace("Connect to SSID", strSSID);
            // On the first attempt, WEP uses auth mode 1 (logged as shared), WPA uses 4 (logged as
            // WPA-PSK), and open networks use ConfigureSSID. m_sWepSSID records the secured SSID,
            // or is empty for an open network.
            if (radioButtonAdvancedVideoWEP.Checked)
            {
              m_sWepSSID = strSSID;
              m_iWepAuthMode = 1;
              
              LogTrace("ADVANCED: ConfigureProtectedSSID2(" + strSSID +
                "), Ndis802_11AuthModeShared");

              bretval = m_HAVAConfig.ConfigureProtectedSSID2
              (m_sWiFiCardName,
              strSSID,
              m_sNewKey,
              m_iNewKeyLen,
              m_iKeyLocalIndex,
              m_iWepAuthMode);
            }
            else
              if (radioButtonAdvancedWPA.Checked)
              {
                m_iWepAuthMode = 4;
                m_sWepSSID = strSSID;
                
                LogTrace("ADVANCED: ConfigureProtectedSSID2(" + strSSID +
                  "), Ndis802_11AuthModeWPAPSK");

                bretval = m_HAVAConfig.ConfigureProtectedSSID2
                  (m_sWiFiCardName,
                  strSSID,
                  m_sNewKey,
                  m_iNewKeyLen,
                  m_iKeyLocalIndex,
                  m_iWepAuthMode);
              }
              else
              {
                m_sWepSSID = "";
                bretval = m_HAVAConfig.ConfigureSSID(
                  m_sWiFiCardName,
                  strSSID);
              }

            if (bretval)
            {
              LogTrace("SSID got connected : " + strSSID);
            }
            else
            {
              LogTrace("SSID Failed to connect : " + strSSID);
            }

            // A connection counts only if the configure call succeeded and
            // ValidateWiFiConnectedSevere confirms the adapter is on strSSID within m_iWZCTimeOut.
            // The && skips validation entirely after a failed call.
            m_bConnectingToHAVA =
              (bretval && ValidateWiFiConnectedSevere(m_sWiFiCardName,
                m_iWZCTimeOut, strSSID));

            // The second attempt is for WEP only and retries with auth mode 0, logged as open.
            // After it, m_iWepAuthMode is 0 whenever the WEP path failed twice.
            if (!m_bConnectingToHAVA)
            {
              if (radioButtonAdvancedVideoWEP.Checked)
              {
                m_iWepAuthMode = 0;
                
                LogTrace("ADVANCED: ConfigureProtectedSSID2(" + strSSID +
                  "), Ndis802_11AuthModeOpen");

                bretval = m_HAVAConfig.ConfigureProtectedSSID2
                  (m_sWiFiCardName,
                  strSSID,
                  m_sNewKey,
                  m_iNewKeyLen,
                  m_iKeyLocalIndex,
                  m_iWepAuthMode);

                m_bConnectingToHAVA =
                (bretval && ValidateWiFiConnectedSevere(m_sWiFiCardName,
                m_iWZCTimeOut, strSSID));
              }
            }

            // A validated connection must still pass CheckPCConnectedToAccessPoint. If the device
            // then fails to answer, the wizard ends with str_462.
            if (m_bConnectingToHAVA)
            {
              if (CheckPCConnectedToAccessPoint(strSSID, true))
              {
                if (CheckHAVAAvailable(true, false) == false)
                {
                  ShowMessage(
                     ResourceReader.GetString("str_462"),
                      ResourceReader.GetString("wizard_name"),
                    MnsnMessageBox.enmButtons.enmOK);
                  Close();
                  return false;
                }

                ShowMessage(ResourceReader.GetString("str_460"),
                  ResourceReader.GetString("wizard_name"),
                  MnsnMessageBox.enmButtons.enmOK);
                return true;
              }
            }

            // The third attempt is reached with WEP at auth mode 1 only when the first attempt
            // validated but the access-point check failed. For example, shared auth validates,
            // CheckPCConnectedToAccessPoint returns false, and mode 0 is tried here. Only
            // ValidateWiFiConnectedSevere decides this attempt, and success shows str_482 instead
            // of str_460.
            if ((radioButtonAdvancedVideoWEP.Checked) && (m_iWepAuthMode == 1))
            {
              m_iWepAuthMode = 0;

              LogTrace("ADVANCED: ConfigureProtectedSSID2(" + strSSID +
                "), Ndis802_11AuthModeOpen");

           
              bretval = m_HAVAConfig.ConfigureProtectedSSID2(m_sWiFiCardName,
                strSSID,
                m_sNewKey,
                m_iNewKeyLen,
                m_iKeyLocalIndex,
                m_iWepAuthMode);

              if (ValidateWiFiConnectedSevere(m_sWiFiCardName,
                m_iWZCTimeOut, strSSID))
              {
                if (CheckHAVAAvailable(true, false) == false)
                {
                  ShowMessage(
                     ResourceReader.GetString("str_462"),
                      ResourceReader.GetString("wizard_name"),
                    MnsnMessageBox.enmButtons.enmOK);
                  Close();
                  return false;
                }

                ShowMessage(ResourceReader.GetString("str_482"),
                  ResourceReader.GetString("wizard_name"),
                  MnsnMessageBox.enmButtons.enmOK);
                return true;
              }

            }

            // If every attempt failed, str_483 is shown and the earlier WZCCommand(false) is
            // reversed. The method still returns true, so the caller carries on.
            ShowMessage(
              ResourceReader.GetString("str_483"),
              ResourceReader.GetString("wizard_name"),
              MnsnMessageBox.enmButtons.enmOK);

            WZCCommand(true);
            return true;
          }//wireless ends here
        }//if (bretval)
        // This path runs when the device rejected the settings: str_462 is shown and the wizard
        // closes.
        ShowMessage(
          ResourceReader.GetString("str_462"),
          ResourceReader.GetString("wizard_name"),
          MnsnMessageBox.enmButtons.enmOK);
        Close();
      }
      catch (System.Exception ex)
      {
        LogTrace(ex.Message);
        LogError(ex);
      }
      // Only the close path and the exception path reach this cursor reset.
      this.Cursor = Cursors.Arrow;
      return false;
    }


    private void buttonSelectFirmwareImage_Click(object sender, EventArgs e)
    {
      // The status text and label60's colour are reset before each pick. The dialog result isn't
      // checked. The label is set to each selected file name in turn, so with several selections
      // the last one stays shown.
      labelAdvancedFirmwareUpdateStatus.Text = "";
      label60.ForeColor = Color.Black;
      this.openFileDialog.InitialDirectory = m_strFirmwareFilesDir;
      this.openFileDialog.DefaultExt = "img";
      this.openFileDialog.Filter = "Firmware Update (*.img)|*.img";
      this.openFileDialog.ShowDialog();
      foreach (String file in this.openFileDialog.FileNames)
      {
        this.labelFirmwarimage.Text = file;
      }
    }
    #endregion

    #region EVENT - Wizard and Finish
    private void buttonAdvancedWizard_Click(object sender, EventArgs e)
    {
      // Returns to the welcome page. m_bDestroyGraph is set when the recorder is in RECMM_NULL or
      // the graph-building thread is still alive, and cleared otherwise.
      m_bAdvancedSettingsBuildGraph = false;
      UninitializeTabSettings(true);
      if (m_Recorder.State == MnsmtdRecdr.RECMMSTATE.RECMM_NULL)
      {
        m_bDestroyGraph = true;
      }
      else if ((m_thdBuildGraph != null) && (m_thdBuildGraph.IsAlive))
      {
        m_bDestroyGraph = true;
      }
      else
      {
        m_bDestroyGraph = false;
      }
      this.m_CurrentTab = CurrentTab.enmWelcome;
      Welcome();
    }

    private void buttonFinish_Click(object sender, EventArgs e)
    {
      // Shutdown runs in this order: save the configuration, stop the IR learning thread, tear
      // down UPnP, abort the wait thread, restore wireless and the client address, run the end
      // prompts, then exit.
      SaveConfigurationData();
      if (m_threadIRLearning != null)
      {
        // The flags are set again on every 100 ms pass. The loop ends only when the thread has
        // finished, so it waits for as long as the thread keeps running.
        while(m_threadIRLearning != null && m_threadIRLearning.IsAlive)
        {
          m_returnValue = true;
          m_forceExit = true;
          Thread.Sleep(100);
        }
        LogErrorTrace("Learning Thread ended externally.");
        m_threadIRLearning = null;
      }

      // UPnP enumeration is stopped before deinitialising, and the status fields are reset to
      // match.
      if (m_HAVASrvConfig != null)
      {
        m_HAVASrvConfig.UPnPTest_StopEnumeratingDevices();
        m_HAVASrvConfig.UPnPTest_DeInitialize();
        m_enumUPnPStatus = enumUPnPStatus.enumUPnPStatus_None;
        m_bUPnPDeviceAdded = false;
        m_bUPnPSysUpdated = false;
      }

      if ((m_threadWaitForSystemUpdated != null) && 
        (m_threadWaitForSystemUpdated.IsAlive))
      {
        // Thread.Abort raises ThreadAbortException inside the wait thread instead of waiting for
        // it to finish.
        m_threadWaitForSystemUpdated.Abort();
      }

      WZCCommand(true);
      ResetClientIPAddress();
      // The MCE prompt and the optional player launch happen only for the two remote-viewing
      // outcomes; any other location exits directly.
      switch (m_Setuplocation)
      {
        case SetupLocation.enmRemoteViewingSkipped:
          MCEPrompt();
          if (checkBoxHAVAPlayer.Checked)
          {
            LaunchPlayer();
          }
          break;
        case SetupLocation.enmRemoteViewingSuccessfully:
          MCEPrompt();
          if (checkBoxHAVAPlayer.Checked)
            LaunchPlayer();
          break;
      }
	  
	  // Font smoothing is turned back on only when g_bSmoothingEnabled is set, and this happens
	  // before Application.Exit ends the message loops.
	  if(g_bSmoothingEnabled)
       FontSmoothing.EnableSmoothing(true);
      this.Closing -= new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
      Application.Exit();
    }
    #endregion EVENT - Wizard and Finish

    #region DISPLAY

    // **********************************************************************
    ///<summary>This function does not display the HAVA ID</summary>
    ///
    ///<returns>Always <c>false</c></returns>
    // **********************************************************************

    private bool DisplayHAVAID()
    {
      return false;
    }

    #endregion
  }
}
