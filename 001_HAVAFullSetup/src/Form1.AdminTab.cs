/*
 * Switches the form to the admin tab: it clears the current tab's settings, marks the admin tab as
 * current and runs the friendly-name step, logging any exception.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Resources;
using System.Security.Principal;
using Microsoft.Win32;


namespace HAVAFullSetup
{
    public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
    {
        private bool AdminTab()
       {
             try
             {
                 // Settings are torn down before m_CurrentTab changes.
                 UninitializeTabSettings(false);
                 m_CurrentTab = CurrentTab.enmTabAdmin;
                 Video_EnterFriendlyName();
             }
             catch (Exception ex)
             {
                 LogTrace(ex.Message);
                 LogError(ex);
             }
             return true;
        }
    }
}
