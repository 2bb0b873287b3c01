/*
 * Routes wizard keystrokes to page-specific actions and finds the registry paths the wizard later
 * reads its settings from. PreFilterMessage sees each queued message before any control does:
 * Escape, Enter and Tab move focus, press Next or Apply, or close a box, and returning true stops
 * the key there. Two custom message numbers call SetUPnPUIState and GetIRChipVersion.
 * FillHavaWizardRegRootKeys sets the player, wizard and root key paths.
 * sGetUserSelectedLangFromRegistry builds its path from the wizard key, so it must run after that
 * fill.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Management;
using System.Security.Principal;
using System.ServiceProcess;
using HAVASrvConfigLib;
using System.Configuration.Install;
using HAVAFullSetup.MelnoroMessage;
using System.Diagnostics.Eventing.Reader;
using MelnoroIPAddressControlLib;

namespace HAVAFullSetup
{
 public partial class Form1 : Form, IMessageFilter
 {
  #region Add IMessageFilter implementation
  // This method will filter out WM_KEYDOWN message if ESC key is pressed
  // and it will close the application.
  public bool PreFilterMessage(ref Message m)
  {
   // The key code is computed for every message but used only inside the key-down branch; masking
   // with KeyCode drops the Shift, Ctrl and Alt bits.
   Keys keyPressed = (Keys)(int)m.WParam.ToInt64() & Keys.KeyCode;
   if (m.Msg == WM_KEYDOWN)
   {
    if (keyPressed == Keys.Escape)
    {
     // Message boxes and learning boxes are separate forms, so Escape closes only that box and
     // leaves the wizard running.
     Form active = Form.ActiveForm;
     if (active is HAVAFullSetup.MelnoroMessage.MelnoroMessageBox ||
      active is HAVAFullSetup.MelnoroMessage.BigLearningBox ||
      active is HAVAFullSetup.MelnoroMessage.LearningBox
      )
     {
      active.Close();
      m_bCloseDialog = true;
      return true;
     }
     ExitApplication();
     return true;
    }
    if (keyPressed == Keys.Enter)
    {
     // Each match below returns true so the Enter key never reaches the text box; an unmatched
     // control falls through to return false and gets normal Enter handling.
     Form active = Form.ActiveForm;
     Control control = active.ActiveControl;
     if (control != null)
     {
      if (control.Equals(this.textBoxVideoPassword))
      {
       // Enter in the last field of a page acts like pressing Next, with null event arguments.
       this.buttonNext_Click(this, null);
       return true;
      }
      if (control.Equals(this.textBoxAdminAdministrativePassword))
      {
       this.textBoxAdminConfirmAdministrativepassword.Focus();
       return true;
      }
      if (control.Equals(this.textBoxAdminConfirmAdministrativepassword))
      {
       this.buttonNext_Click(this, null);
       return true;
      }
      if (control.Equals(this.textBoxAdvAdminPassword))
      {
       this.textBoxAdvCnfrmAdminPassword.Focus();
       return true;
      }
      if (control.Equals(this.textBoxAdvCnfrmAdminPassword))
      {
       this.buttonApply_Click(this, null);
       return true;
      }
      if (control.Equals(this.textBoxremoteFriendlyName))
      {
       this.buttonNext_Click(this, null);
       return true;
      }
      // WIFI SCREEN NAVIGATION CORE
      if (control.Equals(this.comboBoxSSID23))
      {
       // If the key box is disabled, Enter falls through and the combo box handles it itself.
       if (this.textBoxKey23.Enabled) { this.textBoxKey23.Focus(); return true; }
      }
      else if (control.Equals(this.textBoxBroadcastSSID))
      {
       // Focus goes to the first enabled control: for example, with None disabled but WEP enabled,
       // WEP gets focus; if the radios are all disabled, the key box does.
       if (this.radioButtonNone23.Enabled) { this.radioButtonNone23.Focus(); return true; }
       if (this.radioButtonWEP23.Enabled) { this.radioButtonWEP23.Focus(); return true; }
       if (this.radioButtonWIFISettings23WPA.Enabled) { this.radioButtonWIFISettings23WPA.Focus(); return true; }
       if (this.textBoxKey23.Enabled) { this.textBoxKey23.Focus(); return true; }
      }
      else if (control.Equals(this.radioButtonNone23) ||
      control.Equals(this.radioButtonWEP23) ||
      control.Equals(this.radioButtonWIFISettings23WPA)
      )
      {
       if (this.textBoxKey23.Enabled) { this.textBoxKey23.Focus(); return true; }
      }
      else if (control.Equals(this.textBoxKey23))
      {
       if (this.textBoxConfirmKey23.Enabled) { this.textBoxConfirmKey23.Focus(); return true; }
      }
      else if (control.Equals(this.textBoxConfirmKey23))
      {
       // Enter on the confirm-key field submits the Wi-Fi page like Next.
       this.buttonNext_Click(this, null);
       return true;
      }
     }
    }
    // Tab follows the same Wi-Fi order as Enter except on the confirm-key field; unmatched
    // controls return false and keep the form's normal tab order.
    if (keyPressed == Keys.Tab)
    {
     Form active = Form.ActiveForm;
     Control control = active.ActiveControl;
     if (control != null)
     {
      // WIFI SCREEN NAVIGATION CORE
      if (control.Equals(this.comboBoxSSID23))
      {
       if (this.textBoxKey23.Enabled) { this.textBoxKey23.Focus(); return true; }
      }
      else if (control.Equals(this.textBoxBroadcastSSID))
      {
       if (this.radioButtonNone23.Enabled) { this.radioButtonNone23.Focus(); return true; }
       if (this.radioButtonWEP23.Enabled) { this.radioButtonWEP23.Focus(); return true; }
       if (this.radioButtonWIFISettings23WPA.Enabled) { this.radioButtonWIFISettings23WPA.Focus(); return true; }
       if (this.textBoxKey23.Enabled) { this.textBoxKey23.Focus(); return true; }
      }
      else if (control.Equals(this.radioButtonNone23) ||
      control.Equals(this.radioButtonWEP23) ||
      control.Equals(this.radioButtonWIFISettings23WPA)
      )
      {
       if (this.textBoxKey23.Enabled) { this.textBoxKey23.Focus(); return true; }
      }
      else if (control.Equals(this.textBoxKey23))
      {
       if (this.textBoxConfirmKey23.Enabled) { this.textBoxConfirmKey23.Focus(); return true; }
      }
      else if (control.Equals(this.textBoxConfirmKey23))
      {
       // Tab from the confirm-key field skips ahead to the help button instead of submitting the
       // page.
       this.bitmapButtonHelp.Focus();
       return true;
      }
     }
    }
    if (keyPressed == Keys.F1)
    {
     // F1 does not return true, so after the help opens the key still goes on to the focused
     // control.
     Help.ShowHelp(this.helpForm, this.helpProvider1.HelpNamespace,
      this.helpProvider1.GetHelpNavigator(this), this.helpProvider1.GetHelpKeyword(this)
     );
    }
   }
   else if (m.Msg == 0x8001)
   {
    SetUPnPUIState();
   }
   else if (m.Msg == 0x8002)
   {
    GetIRChipVersion();
   }
   return false;
  }
  #endregion

  bool FillHavaWizardRegRootKeys()
  {
   //parse registry to find out HAVA client and HAVA wizard registry keys
   try
   {
    // Keys under HKLM\SOFTWARE\<company>\Registry Keys each hold a "RegistryKey" value that gives
    // the real root path for one product.
    RegistryKey rootRegKey = Registry.LocalMachine;
    string regEntryName = @"SOFTWARE\" + m_strCompanyName + @"\Registry Keys";
    using (RegistryKey havaRootRegKey = rootRegKey.OpenSubKey(regEntryName))
    {
    if (havaRootRegKey == null)
    {
     return false;
    }
    String[] subKeys = havaRootRegKey.GetSubKeyNames();
    for (int j = 0; j < subKeys.Length; j++)
    {
     // A slash in a subkey name becomes a backslash for matching only; the key is still opened by
     // its raw name.
     String subKeyName = subKeys[j].Replace("/", @"\");
     // Matching is by substring, so a subkey whose name holds both product names sets both the
     // player and the wizard paths.
     if (subKeyName.IndexOf(m_strHavaPlayerName) != -1 ||
      subKeyName.IndexOf(m_strHavaWizardName) != -1)
     {
      using (RegistryKey subKeyRegName = havaRootRegKey.OpenSubKey(subKeys[j]))
      {
      if (subKeyRegName == null)
      {
       // One matching subkey that can't be opened or has no value aborts the whole scan with
       // false, even if earlier paths were already set.
       return false;
      }
      String subRegKeyName = null;
      object o = subKeyRegName.GetValue("RegistryKey");
      if (o == null)
      {
       return false;
      }
      subRegKeyName = o.ToString();

      if (subKeyName.IndexOf(m_strHavaPlayerName) != -1)
      {
       // A value of R with player name P gives R\P.
       m_strHavaClientRootKey = subRegKeyName + @"\" + m_strHavaPlayerName;
      }
      if (subKeyName.IndexOf(m_strHavaWizardName) != -1)
      {
       m_strHavaSetupWizardRootKey = subRegKeyName + @"\" + m_strHavaWizardName;
       // The wizard's key value is also kept alone as the shared root path.
       m_strHavaRootKey = subRegKeyName;
      }
      }
     }
    }
    //success.
    return true;
    }
   }
   catch (System.Exception exp)
   {
    // Registry exceptions are logged and reported as false rather than thrown.
    LogTrace(exp.Message);
    LogError(exp);
   }
   return false;
  }

  //find out which language user has selected for setupwizard
  //if there is none then return en-US as default
  private string sGetUserSelectedLangFromRegistry()
  {
   RegistryKey rootRegKey = Registry.CurrentUser;
   // The path is relative to HKCU\Software and uses the wizard root set by
   // FillHavaWizardRegRootKeys.
   string SetupWizzardLanguageKey = @"Software\" + m_strHavaSetupWizardRootKey;
   RegistryKey SetWizRegKey;
   string szLang = "en-US";
   if ((SetWizRegKey = rootRegKey.OpenSubKey(SetupWizzardLanguageKey)) != null)
   {
    object o;
    if ((o = SetWizRegKey.GetValue("UserSelectedLanguage")) != null)
    {
     // For example, a stored "fr_FR" becomes the culture name "fr-FR".
     szLang = o.ToString();
     //fix the language code to state the country.
     szLang = szLang.Replace("_", "-");
    }
    SetWizRegKey.Close();
   }
   return szLang;
  }

  #region Windows Form Designer generated code
  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
   // Managed components are released only on an explicit Dispose, not during finalization.
   if (disposing)
   {
    if (components != null)
    {
     components.Dispose();
    }
   }
   base.Dispose(disposing);
  }
  #endregion
 }
}
