/*
 * Sets up the infrared part of the advanced video page. The chosen device type, brand and
 * selection mode (by model or by code) fill the model and IR code lists, and a chosen IR code or
 * learned device fills the list of testable commands. The event handlers clear the dependent lists
 * and the shared command lists, then resolve the device type letter and number from the device
 * list. They then call AddModels2, AddCodes2 and AddBinFiles to fill the lists. The
 * FillAdvancedCommands overloads turn a five-character code into a device type and id, load the
 * matching .bin file or fall back to the supported commands, and set the state of the command list
 * and Test button. Fields such as m_strSelectedDeviceType, m_iSelectedDeviceId and
 * m_iSelectedIRKeyMode are shared by all handlers and are used to reselect a previously saved
 * code.
 */
namespace HAVAFullSetup
{
  using System;
  using System.Collections;
  using System.Windows.Forms;
  using System.Data;
  using System.IO;
  using System.Text;
  using System.Management;
  using System.ServiceProcess;
  using System.Security.Principal;
  using System.Security.AccessControl;
  using Microsoft.Win32;
  using System.Runtime.InteropServices;
  using HAVAFullSetup.MelnoroMessage;

  /// <summary>
  /// Summary description for Form1.
  /// </summary>
  public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
  {

    /// <summary>
    /// Rebuilds the dependent lists when a brand is picked, then selects a model or IR code. The
    /// selection step runs even when no brand is selected, so it can still select into lists left
    /// from earlier calls.
    /// </summary>
    private void comboBoxAdvancedVideoBrand_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (comboBoxAdvancedVideoBrand.SelectedIndex != -1)
      {
        // The wait cursor covers the list loading and is set back to the default at the end of the
        // handler.
        this.Cursor = Cursors.WaitCursor;
        comboBoxAdvancedVideoModel.Items.Clear();
        comboBoxAdvancedVideoButtons.Items.Clear();
        comboBoxAdvancedVideoIRCode.Items.Clear();
        // The command lists are shared with the command-filling methods, so they are emptied
        // together with the combo boxes; otherwise they would still describe the previous brand.
        m_strIRSupportedCommands.Clear();
        m_strIRBasicCommands.Clear();
        radioButtonAdvSelectbyCode.Enabled = true;
        comboBoxAdvancedVideoModel.Sorted = true;

        // The none and learned entries have no entry in the detail arrays, so the type letter and
        // number are looked up only for other entries.
        if (comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeNone &&
          comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned)
        {
          if (comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRType)
          {
            // The custom type maps to the last element of both detail arrays.
            m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[m_sAdvancedDeviceLTRTypeDetails.Length - 1];
            m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[m_sAdvancedDeviceTypeDetails.Length - 1];
          }
          else
          {
              // Device list positions are two ahead of the detail arrays: position 2 reads element
              // 0 and position 5 reads element 3. Both arrays must keep the same order so that the
              // letter and the number describe the same type.
              m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex - 2];
              m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex - 2];
          }
        }

        if (radioButtonAdvSelectbyCode.Checked)
        {
          // By-code mode loads codes for the brand with no model. For the custom type with the
          // custom brand, codes from .bin files in the program folder are also appended.
          AddCodes2("", comboBoxAdvancedVideoBrand.Text, comboBoxAdvancedVideoDeviceList.Text,
            ref comboBoxAdvancedVideoIRCode, ref buttonAdvancedVideoTestNextCode);
          if (comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRType && comboBoxAdvancedVideoBrand.Text == m_strCustomIRType)
          {
            AddBinFiles(ref comboBoxAdvancedVideoIRCode);
          }
        }
        else if (radioButtonAdvSelectbyModel.Checked)
        {
          // By-model mode loads only models; codes follow when a model is chosen.
          AddModels2(comboBoxAdvancedVideoBrand.Text, comboBoxAdvancedVideoDeviceList.Text, ref comboBoxAdvancedVideoModel);
        }
      }


      if (radioButtonAdvSelectbyModel.Checked)
      {
        // When m_bFillData is false, the remembered model is restored by its text. When it is
        // true, the first model is selected, which raises the model handler.
        if (!m_bFillData)
        {
          if (m_strSelectedDeviceModel.Length != 0)
          {
            comboBoxAdvancedVideoModel.Text = m_strSelectedDeviceModel;
          }
        }
        else if (comboBoxAdvancedVideoModel.Items.Count > 0)
        {
          comboBoxAdvancedVideoModel.SelectedIndex = 0;
        }
      }
      else
      {
        // Rebuilds the saved code as the type letter plus the device id padded to four digits. For
        // example, id 7 gives letter + "0007", 42 gives "0042" and 123 gives "0123"; ids of 1000
        // and above get no padding.
        if (m_iSelectedDeviceId > 0)
        {
          string strIRCode = m_strSelectedDeviceType;

          if (m_iSelectedDeviceId < 10)
          {
            strIRCode += "000";
          }
          else if (m_iSelectedDeviceId < 100)
          {
            strIRCode += "00";
          }
          else if (m_iSelectedDeviceId < 1000)
          {
            strIRCode += "0";
          }

          strIRCode += m_iSelectedDeviceId;

          // In continuous key mode the preferred code is the variant ending in
          // AXUM_IR_CODE_SUFFIX.
          if (m_iSelectedIRKeyMode == (uint)IR_KEY_MODE.IR_KEY_MODE_CONTINUOUS)
          {
            strIRCode += AXUM_IR_CODE_SUFFIX;
            LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_CONTINUOUS - selecting '+' IR Code");
          }
          else
          {
            LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_MINFRAMES - selecting normal IR Code");
          }

          if (!m_bFillData)
          {
            if (m_iSelectedDeviceId > 0)
            {
              // Assigning Text selects a list item whose text matches. If Text reads back
              // differently, no item matched, and the first entry is taken when nothing is
              // selected.
              comboBoxAdvancedVideoIRCode.Text = strIRCode;
              if (comboBoxAdvancedVideoIRCode.Text != strIRCode)
              {
                if (comboBoxAdvancedVideoIRCode.Items.Count > 0 && comboBoxAdvancedVideoIRCode.SelectedIndex == -1)
                {
                  // Falling back to the first entry drops the suffixed code; the log records this
                  // as a change to MINFRAMES key mode.
                  comboBoxAdvancedVideoIRCode.SelectedIndex = 0;
                  if (m_iSelectedIRKeyMode == (uint)IR_KEY_MODE.IR_KEY_MODE_CONTINUOUS)
                  {
                    LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + strIRCode + " is absent from IR Code list");
                  }
                }
              }
            }
          }
          else if (comboBoxAdvancedVideoIRCode.Items.Count > 0 && comboBoxAdvancedVideoIRCode.SelectedIndex == -1)
          {
            comboBoxAdvancedVideoIRCode.SelectedIndex = 0;
            if (m_iSelectedIRKeyMode == (uint)IR_KEY_MODE.IR_KEY_MODE_CONTINUOUS)
            {
              LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + strIRCode + " is absent from IR Code list");
            }
          }
        }
        else if (comboBoxAdvancedVideoIRCode.Items.Count > 0 && comboBoxAdvancedVideoIRCode.SelectedIndex == -1)
        {
          comboBoxAdvancedVideoIRCode.SelectedIndex = 0;
          if (m_iSelectedIRKeyMode == (uint)IR_KEY_MODE.IR_KEY_MODE_CONTINUOUS)
          {
            LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as the required '+' IR Code is absent from IR Code list");
          }
        }
      }
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Switching to by-model mode clears all dependent lists and reloads models for the current
    /// device type and brand. Unchecking does nothing here; the other radio button's handler
    /// reloads the lists for its own mode.
    /// </summary>
    private void radioButtonAdvSelectbyModel_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonAdvSelectbyModel.Checked)
      {
        this.Cursor = Cursors.WaitCursor;
        comboBoxAdvancedVideoModel.Items.Clear();
        comboBoxAdvancedVideoButtons.Items.Clear();
        comboBoxAdvancedVideoIRCode.Items.Clear();
        m_strIRSupportedCommands.Clear();
        m_strIRBasicCommands.Clear();
        comboBoxAdvancedVideoModel.Enabled = true;

        if (comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeNone)
        {
          if (comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRType)
          {
            // The custom type uses m_strXMLALL as its type string instead of a letter from the
            // detail arrays.
            m_strSelectedDeviceType = m_strXMLALL;
            AddModels2(comboBoxAdvancedVideoBrand.Text, comboBoxAdvancedVideoDeviceList.Text, ref comboBoxAdvancedVideoModel);
          }
          else if (comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRTypeLearned)
          {
            // Learned devices can only be chosen by model, so by-code selection is switched off,
            // and no model list is loaded here.
            radioButtonAdvSelectbyCode.Enabled = false;
            if (!radioButtonAdvSelectbyModel.Checked) radioButtonAdvSelectbyModel.Checked = true;
          }
          else if (comboBoxAdvancedVideoDeviceList.SelectedIndex != -1)
          {
            // Uses the same two-position offset between the device list and the detail arrays as
            // the brand handler.
            m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex - 2];
            m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex - 2];
            AddModels2(comboBoxAdvancedVideoBrand.Text, comboBoxAdvancedVideoDeviceList.Text, ref comboBoxAdvancedVideoModel);
          }
        }
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Appends IR codes taken from .bin files in the program folder whose names end in "_" plus the
    /// current IR type string; each file contributes the first five characters of its name.
    /// Duplicates are skipped, and when TXRX is supported each code is also added with
    /// AXUM_IR_CODE_SUFFIX. Any exception is logged and ends the scan, and the return value is
    /// always true.
    /// </summary>
    private bool AddBinFiles(ref ComboBox comboBoxIRCode)
    {
      try
      {
        string strIRType = "";
        GetIRTypeString(ref strIRType);

        strIRType = "*_" + strIRType + ".bin";

        string[] filesFound = Directory.GetFiles(Application.StartupPath, strIRType);

        if (filesFound.Length > 0)
        {
          string strCode = "";

          foreach (string strFiles in filesFound)
          {
            // Strips the folder path and its separator to leave the bare file name, then keeps its
            // first five characters as the code.
            strCode = strFiles.Remove(0, Application.StartupPath.Length + 1);
            strCode = strCode.Remove(5, strCode.Length - 5);

            if (!comboBoxIRCode.Items.Contains(strCode) & strCode.Length == 5)
            {
              comboBoxIRCode.Items.Add(strCode);

              // The suffixed variant is placed directly after its plain code in the list.
              if (m_iIRCodeSupported == (uint)IR_CODE.IR_CODE_SUPPORTED_TXRX)
              {
                comboBoxIRCode.Items.Add(strCode + AXUM_IR_CODE_SUFFIX);
              }
            }
          }
        }
      }
      catch (System.Exception errMsg)
      {
        LogTrace(errMsg.Message);
        LogError(errMsg);
      }
      return true;
    }

    /// <summary>
    /// Works like the other overload, but the search pattern starts with the given device type
    /// string, so only codes of that type are listed.
    /// </summary>
    private bool AddBinFiles(string strSelectedDeviceType, ref ComboBox comboBoxIRCode)
    {
      try
      {
        string strIRType = "";
        GetIRTypeString(ref strIRType);

        strIRType = strSelectedDeviceType + "*_" + strIRType + ".bin";

        string[] filesFound = Directory.GetFiles(Application.StartupPath, strIRType);

        if (filesFound.Length > 0)
        {
          string strCode = "";

          foreach (string strFiles in filesFound)
          {
            strCode = strFiles.Remove(0, Application.StartupPath.Length + 1);
            strCode = strCode.Remove(5, strCode.Length - 5);

            if (!comboBoxIRCode.Items.Contains(strCode) & strCode.Length == 5)
            {
              comboBoxIRCode.Items.Add(strCode);

              if (m_iIRCodeSupported == (uint)IR_CODE.IR_CODE_SUPPORTED_TXRX)
              {
                comboBoxIRCode.Items.Add(strCode + AXUM_IR_CODE_SUFFIX);
              }
            }
          }
        }
      }
      catch (System.Exception errMsg)
      {
        LogTrace(errMsg.Message);
        LogError(errMsg);
      }
      return true;
    }

    /// <summary>
    /// Switching to by-code mode disables the model list and forgets the remembered model, so the
    /// brand handler has no model to restore later.
    /// </summary>
    private void radioButtonAdvSelectbyCode_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonAdvSelectbyCode.Checked)
      {
        comboBoxAdvancedVideoModel.Items.Clear();
        comboBoxAdvancedVideoButtons.Items.Clear();
        comboBoxAdvancedVideoIRCode.Items.Clear();
        m_strIRSupportedCommands.Clear();
        m_strIRBasicCommands.Clear();
        comboBoxAdvancedVideoModel.Enabled = false;
        m_strSelectedDeviceModel = "";

        if (comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeNone)
        {
          // For the custom type, codes are loaded under m_strXMLALL, plus .bin file codes when the
          // brand is also custom.
          if (comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRType)
          {
            m_strSelectedDeviceType = m_strXMLALL;
            AddCodes2(comboBoxAdvancedVideoModel.Text, comboBoxAdvancedVideoBrand.Text, comboBoxAdvancedVideoDeviceList.Text,
              ref comboBoxAdvancedVideoIRCode, ref buttonAdvancedVideoTestNextCode);
            if (comboBoxAdvancedVideoBrand.Text == m_strCustomIRType)
            {
              AddBinFiles(ref comboBoxAdvancedVideoIRCode);
            }
          }
          else if (comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned &&
            comboBoxAdvancedVideoDeviceList.SelectedIndex != -1)
          {
            m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex - 2];
            m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex - 2];
            AddCodes2(comboBoxAdvancedVideoModel.Text, comboBoxAdvancedVideoBrand.Text, comboBoxAdvancedVideoDeviceList.Text,
              ref comboBoxAdvancedVideoIRCode, ref buttonAdvancedVideoTestNextCode);
          }
        }
        // If no code was selected, the saved device is looked up by type letter and padded id, and
        // id 0 gives letter + "0000". Unlike the other handlers, this code never carries the
        // continuous-mode suffix.
        if (comboBoxAdvancedVideoIRCode.SelectedIndex == -1 && comboBoxAdvancedVideoIRCode.Items.Count > 0)
        {
          string strCode = m_strSelectedDeviceType;
          if (m_iSelectedDeviceId > 0)
          {
            if (m_iSelectedDeviceId < 10)
            {
              strCode += "000";
            }
            else if (m_iSelectedDeviceId < 100)
            {
              strCode += "00";
            }
            else if (m_iSelectedDeviceId < 1000)
            {
              strCode += "0";
            }
            strCode += m_iSelectedDeviceId;
          }
          else if (m_iSelectedDeviceId == 0)
          {
            strCode += "0000";
          }

          // Assigning Text selects a matching item; if none matched, the first code is selected
          // instead.
          comboBoxAdvancedVideoIRCode.Text = strCode;
          if (comboBoxAdvancedVideoIRCode.Text != strCode)
          {
            comboBoxAdvancedVideoIRCode.SelectedIndex = 0;
          }
        }
      }
    }

    /// <summary>
    /// Takes a code made of a type letter and four digits, resolves its device type and id, and
    /// loads that device's commands into the buttons list. The .bin upload is tried first; if it
    /// fails, the supported commands are queried, and an unsupported device shows an error and
    /// returns false. Every other path, including a caught exception, returns true.
    /// </summary>
    private bool FillAdvancedCommands(string strIRCode)
    {
      try
      {
        m_bDeviceVerified = true;
        // m_iIRAllDeviceTypes and m_iIRAllDeviceTypesRepChar are indexed by position in the IR
        // code list, so the type is read from the entry of the selected code when that list is
        // long enough.
        if (m_iIRAllDeviceTypes.Count > comboBoxAdvancedVideoIRCode.SelectedIndex)
        {
          m_iSelectedDeviceType = System.Convert.ToUInt32(m_iIRAllDeviceTypes[comboBoxAdvancedVideoIRCode.SelectedIndex]);
          m_strSelectedDeviceType = m_iIRAllDeviceTypesRepChar[comboBoxAdvancedVideoIRCode.SelectedIndex].ToString();
        }

        uint iSelectedDeviceType = m_iSelectedDeviceType;

        // Removes characters 1 to 4, so a plain five-character code is reduced to its leading
        // letter; a match in the letter table then overrides the type read above.
        string strCodeForDeviceType = strIRCode.Remove(1, 4);

        for (int i = 0; i < m_sAdvancedDeviceLTRTypeDetails.Length; i++)
        {
          if (m_sAdvancedDeviceLTRTypeDetails[i] == strCodeForDeviceType)
          {
            iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[i];
            break;
          }
        }
        string strTempCode = strIRCode.Remove(0, 1);

        // Characters 1 to 4 are the padded device id, so "0123" converts to 123; non-digits there
        // throw and end in the catch block.
        string strDeviceId = strTempCode.Remove(4, strTempCode.Length - 4);

        uint iDeviceId = System.Convert.ToUInt32(strDeviceId);

        m_iSelectedDeviceId = iDeviceId;

        string strIRType = "";
        GetIRTypeString(ref strIRType);

        // The file name is the first five characters of the code, an underscore, the IR type
        // string and ".bin" in the program folder, which is the same form that AddBinFiles lists.
        string strDevicename = Application.StartupPath + "\\" + strIRCode.Remove(5, strIRCode.Length - 5) + "_" + strIRType + ".bin";

        LogTrace("File Path to upload", strDevicename);

        // If the upload fails, the device's supported commands are queried instead, and
        // bDeviceSupported reports whether the device is known.
        if (!UploadDeviceFile(iSelectedDeviceType, m_iSelectedDeviceId, strDevicename, ref comboBoxAdvancedVideoButtons))
        {
          bool bDeviceSupported = true;

          AddSupportedCommands(iSelectedDeviceType, iDeviceId, ref comboBoxAdvancedVideoButtons, ref bDeviceSupported);

          if (!bDeviceSupported)
          {
            ShowMessage(ResourceReader.GetString("str_467"), ResourceReader.GetString("str_err"), MelnoroMessageBox.enmButtons.enmOK);
            LogErrorTrace("Device Not Supported on HAVA");

            // The not-found message is shown only on the IR blaster tab or when setup runs from
            // the device details location.
            TabPage tp = tabControlAdvancedVideoSettings.SelectedTab;

            if (tp.Equals(tabPageAdvancedVideoIRBlaster))
            {
              DisplayErrorMessage(m_strDeviceNotFound);
            }
            else if (m_Setuplocation == SetupLocation.enmDeviceDetails)
            {
              DisplayErrorMessage(m_strDeviceNotFound);
            }
            return false;
          }
        }

        if (m_Setuplocation == SetupLocation.enmDeviceDetails)
        {
          DisplayTipMessage(ResourceReader.GetString("str_594"));
        }

        // The command list is built from what the upload or the query put into the shared command
        // lists, filtered by the show-all check box.
        AddCommandList(ref comboBoxAdvancedVideoButtons, checkBoxAdvShowAllCommands.Checked);

        // The buttons list is enabled only when it has items, and Test only when an item is also
        // selected.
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
      catch (System.Exception errMsg)
      {
        LogTrace(errMsg.Message);
        LogError(errMsg);
      }
      return true;
    }

    /// <summary>
    /// Fills the learning category list and selects the category of the device already learned, if
    /// any. The categories for resource strings str_637 and str_640 are kept only when IR code
    /// support is exactly TX. The method always returns false.
    /// </summary>
    private bool FillIRLearningTab()
    {
      try
      {
        comboBoxLearningDeviceCategory.Items.Clear();
        for (int i = 0; i < m_sAdvancedDeviceDetails.Length; i++)
        {
          if (m_iIRCodeSupported != (uint)IR_CODE.IR_CODE_SUPPORTED_TX &&
            (m_sAdvancedDeviceDetails[i] == ResourceReader.GetString("str_637") || 
            m_sAdvancedDeviceDetails[i] == ResourceReader.GetString("str_640")))
          {
            continue;
          }
          comboBoxLearningDeviceCategory.Items.Add(m_sAdvancedDeviceDetails[i]);
        }

        int iDeviceType = -1;
        DialogResult getLearnStatus = 0;
        // Queries the learned device. On failure the error is logged, and during fill the user may
        // choose retry, which repeats the query. Without m_bFillData the status stays 0, so the
        // loop runs once.
        do
        {
          string manufacturer = "";
          string model = "";
          getLearnStatus = 0;
          /* Check if we have learned device */
          if (!m_HAVASrvConfig.GetLearnedDevice((uint)SET.S_LEARNING, 0, ref manufacturer, ref model, ref iDeviceType))
          {
            m_HAVASrvConfig.GetLastIRError(ref m_lastIRError);
            LogErrorTrace("GetLearnedDevice() failed!", "Last IR Error = " + Convert.ToString(m_lastIRError, 16));
            if (m_bFillData)
            {
              getLearnStatus = ShowLearningMessage(ResourceReader.GetString("str_599"), ResourceReader.GetString("wizard_name"), LearningBox.enmButtons.enmModeErr);
            }
          }
        } while (getLearnStatus == DialogResult.Retry);

        // A value of -1 means nothing was learned or the query failed, and the first category is
        // selected. Otherwise the category whose type number matches is selected, and the last
        // match wins.
        if (iDeviceType == -1)
        {
          comboBoxLearningDeviceCategory.SelectedIndex = 0;
        }
        else
        {
          for (int i = 0; i < m_sAdvancedDeviceTypeDetails.Length; i++)
          {
            if (iDeviceType == m_sAdvancedDeviceTypeDetails[i])
            {
              comboBoxLearningDeviceCategory.SelectedItem = m_sAdvancedDeviceDetails[i];
            }
          }
        }
      }
      catch (System.Exception errMsg)
      {
        LogTrace(errMsg.Message);
        LogError(errMsg);
      }
      return false;
    }

    /// <summary>
    /// Loads the commands of a learned device into the given list and returns its brand, model and
    /// type through the ref parameters. The pattern list is a string in which each character is one
    /// command number. Returns false only when the command name array cannot be built, and true
    /// otherwise, even when the device query fails or an exception is logged.
    /// </summary>
    private bool FillLearnedCommands(int iDeviceSet, int iCode, ref ComboBox objComboToFill,
      ref String strBrand, ref String strModel, ref int iType)
    {
      try
      {
        // The list and the shared command lists are cleared before the query, so a failed query
        // leaves them empty.
        m_bDeviceVerified = true;
        objComboToFill.Items.Clear();
        m_strIRSupportedCommands.Clear();
        m_strIRBasicCommands.Clear();
        bool bGetPatternStatus = false;

        ClearTipArea();

        String strCommandList = "";
        /* Check if we have learned device */
        if (m_HAVASrvConfig.GetLearnedDevice((uint)iDeviceSet, (uint)iCode, ref strBrand, ref strModel, ref iType))
        {
          /* Get the pattern list and extract the commands from this */
          bGetPatternStatus = m_HAVASrvConfig.GetPatternList((uint)iDeviceSet, (uint)iCode, ref strCommandList);
          if (bGetPatternStatus == true)
          {
            ArrayList arrIRCommands = null;
            // A learned device with no type uses the TV command names.
            if (iType == (int)DEV_TYPE.D_NONE) iType = (int)DEV_TYPE.D_TV;
            if (!GetIRCommadArray((uint)iType, ref arrIRCommands))
            {
              LogError("Error getting IR commands Array");
              return false;
            }
            char[] arrKeys = strCommandList.ToCharArray();

            for (int i = 0; i < strCommandList.Length; i++)
            {
              // The character's code point is the command number, which is looked up in the sorted
              // m_iIRCommands. The found position also indexes arrIRCommands, so both lists must
              // share the same order.
              uint iCommand = Convert.ToUInt32(arrKeys[i]);
              int iPos = m_iIRCommands.BinarySearch(iCommand);
              if (iPos >= 0)
              {
                //enlist the commands to the combo box 
                objComboToFill.Items.Add(arrIRCommands[iPos]);
                Console.WriteLine(iCommand);
                // Each found command goes into the combo box and the supported list, and may also
                // join the basic list.
                m_strIRSupportedCommands.Add((string)arrIRCommands[iPos]);
                if (!AddSupportedBasicCommand(iCommand, (string)arrIRCommands[iPos]))
                {
                  LogError("Adding Basic command list failed");
                }
              }
            }
            if (objComboToFill.Items.Count != 0)
            {
              objComboToFill.SelectedIndex = 0;
            }
          }
          // Learned devices always show all commands, so the show-all box of the active page is
          // disabled and AddCommandList is called with true.
          if (m_bAdvancedSettingsBuildGraph)
          {
            checkBoxAdvShowAllCommands.Enabled = false;
          }
          else
          {
            checkBoxShowAllButtonsIRNormal.Enabled = false;
          }
          AddCommandList(ref objComboToFill, true);
        }
        else
        {
          LogErrorTrace("GetLearnedDevice failed");
        }
        return true;
      }
      catch (System.Exception errMsg)
      {
        LogTrace(errMsg.Message);
        LogError(errMsg);
      }
      return true;
    }

    /// <summary>
    /// Handles a model choice. It resolves the type and brand, reloads codes and, in by-code mode,
    /// the commands of the selected code, then sets the state of the buttons list and Test button.
    /// A learned device with the learned model takes a separate path that fills commands from the
    /// learned device and returns early. The method always returns true.
    /// </summary>
    private bool FillAdvancedCommands()
    {
      try
      {
        // A learned type with another model leaves the type fields unchanged and continues below.
        if (comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRType)
        {
          m_strSelectedDeviceType = m_strXMLALL;
        }
        else if (comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRTypeLearned)
        {
          if (comboBoxAdvancedVideoModel.Text == m_strCustomIRTypeLearned)
          {
            String strModel = "";
            String strBrand = "";
            int iType = 0;

            // The learned type number replaces the selected device type before the settings are
            // updated.
            FillLearnedCommands((int)(SET.S_LEARNING), 0, ref comboBoxAdvancedVideoButtons, ref strBrand, ref strModel, ref iType);
            m_iSelectedDeviceType = (uint)iType;

            UpdateAdvanceVideoSettings();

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
            return true;
          }
        }
        else
        {
            // Uses the same two-position offset into the detail arrays as the handlers above.
            m_strHAVADeviceType = comboBoxAdvancedVideoDeviceList.Text;
            m_strSelectedDeviceType = m_sAdvancedDeviceLTRTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex - 2];
            m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxAdvancedVideoDeviceList.SelectedIndex - 2];
        }

        // The custom brand is stored as m_strXMLALL.
        if (comboBoxAdvancedVideoBrand.Text == m_strCustomIRType)
        {
          m_strHAVADeviceBrand = m_strXMLALL;
        }
        else
        {
          m_strHAVADeviceBrand = comboBoxAdvancedVideoBrand.Text;
        }

        if (radioButtonAdvSelectbyModel.Checked)
        {
          // The model is remembered so that the brand handler can restore it later.
          if (comboBoxAdvancedVideoModel.SelectedIndex != -1 && comboBoxAdvancedVideoModel.Text != null)
          {
            m_strSelectedDeviceModel = comboBoxAdvancedVideoModel.Text;
          }

          // Learned devices have no code list, so codes are not loaded for them.
          if (comboBoxAdvancedVideoDeviceList.Text == m_strCustomIRTypeLearned) return true;

          AddCodes2(comboBoxAdvancedVideoModel.Text, comboBoxAdvancedVideoBrand.Text, comboBoxAdvancedVideoDeviceList.Text,
            ref comboBoxAdvancedVideoIRCode, ref buttonAdvancedVideoTestNextCode);
          comboBoxAdvancedVideoIRCode.Focus();
        }
        else
        {
          // By-code mode has no model, so the model list is emptied before codes are loaded.
          // Commands are filled only if loading left a code selected.
          comboBoxAdvancedVideoModel.Items.Clear();
          AddCodes2(comboBoxAdvancedVideoModel.Text, comboBoxAdvancedVideoBrand.Text, comboBoxAdvancedVideoDeviceList.Text,
            ref comboBoxAdvancedVideoIRCode, ref buttonAdvancedVideoTestNextCode);

          if (comboBoxAdvancedVideoIRCode.SelectedIndex != -1 && comboBoxAdvancedVideoIRCode.Text != null)
          {
            FillAdvancedCommands(comboBoxAdvancedVideoIRCode.Text);
          }
        }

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
      catch (System.Exception errMsg)
      {
        LogTrace(errMsg.Message);
        LogError(errMsg);
      }
      return true;
    }

    /// <summary>
    /// After a model is chosen and its commands are filled, a code is selected if none is. The
    /// saved device code is tried first, as in the brand handler, and otherwise the first code is
    /// used.
    /// </summary>
    private void comboBoxAdvancedVideoModel_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (comboBoxAdvancedVideoModel.SelectedIndex != -1)
      {
        FillAdvancedCommands();
      }
      if (comboBoxAdvancedVideoIRCode.SelectedIndex == -1 && comboBoxAdvancedVideoIRCode.Items.Count > 0)
      {
        // Builds the type letter plus the id padded to four digits; for example, 42 gives letter +
        // "0042" and id 0 gives letter + "0000".
        string strIRCode = m_strSelectedDeviceType;
        if (m_iSelectedDeviceId > 0)
        {
          if (m_iSelectedDeviceId < 10)
          {
            strIRCode += "000";
          }
          else if (m_iSelectedDeviceId < 100)
          {
            strIRCode += "00";
          }
          else if (m_iSelectedDeviceId < 1000)
          {
            strIRCode += "0";
          }
          strIRCode += m_iSelectedDeviceId;
        }
        else if (m_iSelectedDeviceId == 0)
        {
          strIRCode += "0000";
        }

        // Continuous key mode prefers the variant ending in AXUM_IR_CODE_SUFFIX.
        if (m_iSelectedIRKeyMode == (uint)IR_KEY_MODE.IR_KEY_MODE_CONTINUOUS)
        {
          strIRCode += AXUM_IR_CODE_SUFFIX;
          LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_CONTINUOUS - selecting '+' IR Code");
        }
        else
        {
          LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_MINFRAMES - selecting normal IR Code");
        }

        if (!m_bFillData)
        {
          if (m_iSelectedDeviceId > 0)
          {
            // If the list had no matching item, Text reads back differently and the first code is
            // used; the log records the key mode change to MINFRAMES.
            comboBoxAdvancedVideoIRCode.Text = strIRCode;
            if (comboBoxAdvancedVideoIRCode.Text != strIRCode)
            {
              comboBoxAdvancedVideoIRCode.SelectedIndex = 0;
              if (m_iSelectedIRKeyMode == (uint)IR_KEY_MODE.IR_KEY_MODE_CONTINUOUS)
              {
                LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + strIRCode + " is absent from IR Code list");
              }
            }
          }
          else if (comboBoxAdvancedVideoIRCode.Items.Count > 0 && comboBoxAdvancedVideoIRCode.SelectedIndex == -1)
          {
            comboBoxAdvancedVideoIRCode.SelectedIndex = 0;
            if (m_iSelectedIRKeyMode == (uint)IR_KEY_MODE.IR_KEY_MODE_CONTINUOUS)
            {
              LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + strIRCode + " is absent from IR Code list");
            }
          }
        }
        else if (comboBoxAdvancedVideoIRCode.Items.Count > 0 && comboBoxAdvancedVideoIRCode.SelectedIndex == -1)
        {
          comboBoxAdvancedVideoIRCode.SelectedIndex = 0;
          if (m_iSelectedIRKeyMode == (uint)IR_KEY_MODE.IR_KEY_MODE_CONTINUOUS)
          {
            LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as " + strIRCode + " is absent from IR Code list");
          }
        }
      }
      else if (comboBoxAdvancedVideoIRCode.Items.Count > 0 && comboBoxAdvancedVideoIRCode.SelectedIndex == -1)
      {
        comboBoxAdvancedVideoIRCode.SelectedIndex = 0;
        if (m_iSelectedIRKeyMode == (uint)IR_KEY_MODE.IR_KEY_MODE_CONTINUOUS)
        {
          LogTrace("IR Key Mode will now be set as IR_KEY_MODE_MINFRAMES, as the required '+' IR Code is absent from IR Code list");
        }
      }

    }

  }
}
