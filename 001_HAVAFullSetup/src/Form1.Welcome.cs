/*
 * Builds each step of the setup wizard on one form by first resetting every control to a neutral
 * state and then showing only what the current step needs. InitializeControls does that reset: it
 * hides panels and links, enables the tab buttons that match m_CurrentTab, and shows or hides the
 * navigation buttons according to m_Setuplocation. Step methods such as Welcome,
 * DisplayCheckUDPPortMessage and InstallWlanApiPage call it first, fill in the texts, enable their
 * own buttons and then record their step in m_Setuplocation. Configure reads that field to decide
 * which step to run. Separate helpers check for and launch the prerequisite installers, open the
 * firewall ports, and refresh the custom remote-control command list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Drawing.Imaging;
using HAVAFullSetup.MelnoroMessage;
using MelnoroCntrls;
using System.Runtime.InteropServices.ComTypes;

namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Resets the whole page so that each step starts from the same baseline, and nothing left
		/// visible by an earlier step leaks into the next one. Callers must change texts and
		/// visibility only after this call, because it clears labels, hides panels and disables
		/// every navigation button.
		/// </summary>
		private bool InitializeControls()
		{
			try
			{
				Refresh();
				bitmapButtonHelp.Visible = true;
				panelLocalImage.Visible = false;
				helpProvider1.SetHelpNavigator( this, HelpNavigator.TableOfContents );
				helpProvider1.SetHelpKeyword( this, "" );
				this.Cursor = Cursors.Arrow;
				labelHelpText.Text = "";
				labelHelpText.ForeColor = Color.Black;
				labelBold.Visible = false;
				labelBold2.Visible = false;
				labelBold3.Visible = false;
				labelMessage.ForeColor = Color.Black;
				labelMessage2.ForeColor = Color.Black;
				labelMessage3.ForeColor = Color.Black;
				labelMessage4.ForeColor = Color.Black;
				labelMessage5.ForeColor = Color.Black;
				labelMessage6.ForeColor = Color.Black;
				labelMessage7.ForeColor = Color.Black;
				labelMessageLast.ForeColor = Color.Black;
				labelMessage2.Visible = false;
				labelMessage3.Visible = false;
				labelMessage4.Visible = false;
				labelMessage5.Visible = false;
				labelMessage6.Visible = false;
				labelMessage7.Visible = false;
				labelMessageLast.Visible = false;
				bitmapButtonTip.Visible = false;
				this.Cursor = Cursors.Arrow;
				labelMessage.Visible = true;
				labelTitle.Visible = true;
				labelMessage.Text = "";
				labelTitle.Text = "";
				buttonUpdate.Visible = true;
				buttonDetect.Visible = true;
				buttonAdmin.Visible = true;
				buttonVideo.Visible = true;
				buttonRemote.Visible = true;
				buttonAdvanced.Visible = true;
				linkLabelDownLoadFile.Visible = false;
				buttonAdvancedUpdateTabUpdate.Visible = false;
				// Enables the buttons for the steps before the current tab, and sets StateApplied
				// to the same value as Enabled for each button. The order is: none on Welcome and
				// Update; Update on Detect; Update and Detect on Video; Update, Detect and Video
				// on Admin; those plus Admin on Remote; all five on Finished. A tab value not
				// listed here leaves the buttons as they were.
				switch ( m_CurrentTab )
				{
					case CurrentTab.enmWelcome:	 
					  buttonUpdate.Enabled = false; 
					  buttonDetect.Enabled = false;
					  buttonVideo.Enabled = false;
					  buttonRemote.Enabled = false;
					  buttonAdmin.Enabled = false;
					  buttonUpdate.StateApplied = false;
					  buttonDetect.StateApplied = false;
					  buttonVideo.StateApplied = false;
					  buttonRemote.StateApplied = false;
					  buttonAdmin.StateApplied = false;					  					    
					break;
					case CurrentTab.enmTabUpdate: 
                      buttonUpdate.Enabled = false; 
                      buttonDetect.Enabled = false;
                      buttonVideo.Enabled = false;
                      buttonRemote.Enabled = false;
                      buttonAdmin.Enabled = false;
                      buttonUpdate.StateApplied = false;
                      buttonDetect.StateApplied = false;
                      buttonVideo.StateApplied = false;
                      buttonRemote.StateApplied = false;
                      buttonAdmin.StateApplied = false;
                      break;
					case CurrentTab.enmTabDetect: 
                      buttonUpdate.Enabled = true; 
                      buttonDetect.Enabled = false;
                      buttonVideo.Enabled = false;
                      buttonRemote.Enabled = false;
                      buttonAdmin.Enabled = false;
                      buttonUpdate.StateApplied = true;
                      buttonDetect.StateApplied = false;
                      buttonVideo.StateApplied = false;
                      buttonRemote.StateApplied = false;
                      buttonAdmin.StateApplied = false;
                      break;
					case CurrentTab.enmTabAdmin: 
                      buttonUpdate.Enabled = true; 
                      buttonDetect.Enabled = true;
                      buttonVideo.Enabled = true;
                      buttonRemote.Enabled = false;
                      buttonAdmin.Enabled = false;
                      buttonUpdate.StateApplied = true;
                      buttonDetect.StateApplied = true;
                      buttonVideo.StateApplied = true;
                      buttonRemote.StateApplied = false;
                      buttonAdmin.StateApplied = false;
                      break;
					case CurrentTab.enmTabVideo:	 
                      buttonUpdate.Enabled = true; 
                      buttonDetect.Enabled = true;
                      buttonVideo.Enabled = false;
                      buttonRemote.Enabled = false;
                      buttonAdmin.Enabled = false;
                      buttonUpdate.StateApplied = true;
                      buttonDetect.StateApplied = true;
                      buttonVideo.StateApplied = false;
                      buttonRemote.StateApplied = false;
                      buttonAdmin.StateApplied = false;
                      break;
					case CurrentTab.enmTabRemote:	 
                      buttonUpdate.Enabled = true; 
                      buttonDetect.Enabled = true;
                      buttonVideo.Enabled = true;
                      buttonAdmin.Enabled = true;
                      buttonRemote.Enabled = false;
                      buttonUpdate.StateApplied = true;
                      buttonDetect.StateApplied = true;
                      buttonVideo.StateApplied = true;
                      buttonRemote.StateApplied = false;
                      buttonAdmin.StateApplied = true;
                      break;
					case CurrentTab.enmFinished:	 
                      buttonUpdate.Enabled = true; 
                      buttonDetect.Enabled = true;
                      buttonVideo.Enabled = true;
                      buttonAdmin.Enabled = true;
                      buttonRemote.Enabled = true;
                      buttonUpdate.StateApplied = true;
                      buttonDetect.StateApplied = true;
                      buttonVideo.StateApplied = true;
                      buttonRemote.StateApplied = true;
                      buttonAdmin.StateApplied = true;
					break;
				}
				panelSettings.Visible = false;
				buttonRefresh.Visible = false;
				panelRemoteName.Visible = false;
				// The advanced and info locations hide all five navigation buttons; every other
				// location shows them.
				switch(m_Setuplocation)
				{
					case SetupLocation.enmAdvancedSetup:
					case SetupLocation.enmAdvancedDeviceTab:
					case SetupLocation.enmAdvancedFirmwareUpdateTab:
					case SetupLocation.enmAdvancedVideoTab:
					case SetupLocation.enmAdvancedInfoTab:
					case SetupLocation.enmGatherInfoTabDetails:
					case SetupLocation.enmGatherAdvancedSetupTabDetails:
					case SetupLocation.enmBuildAdvancedTabVideoGraph:
						buttonExit.Visible = false;
						buttonNext.Visible = false;
						buttonRetry.Visible = false;
						buttonSkip.Visible = false;
						buttonBack.Visible = false;
					break;
					
					default:
						buttonExit.Visible = true;
						buttonNext.Visible = true;
						buttonRetry.Visible = true;
						buttonSkip.Visible = true;
						buttonBack.Visible = true;
					break;
				}

				// Visible or not, the navigation buttons always end up disabled here, so each page
				// must enable the ones it offers after this call.
				buttonExit.Enabled = false;
				buttonNext.Enabled = false;
				buttonRetry.Enabled = false;
				buttonSkip.Enabled = false;
				panelConfigureAnotherInput.Visible = false;
				checkBoxMAPMCE.Visible = false;
				buttonBack.Enabled = false;
				panelIRTestDevice.Visible = false;
				buttonTest.Visible = false;
				buttonTest.Enabled = false;
				buttonApply.Visible = false;
				buttonApply.Enabled = false;
				panelIsFirstTime.Visible = false;
				panelReset.Visible = false;
				panelHAVAConnectedthrough.Visible = false;
				panelWirelessNetworkExits.Visible = false;
				panelHavaAP.Visible = false;
				panelEnterWifiSettings.Visible = false;
				panelNewteokWarning22.Visible = false;
				panelWiFiSettings23.Visible = false;
				panelVideoPassword.Visible = false;
				panelDisplayVideo.Visible = false;
				pictureBoxPreview.Visible = false;
				lblRecordingInProgress.Visible = false;
				// Cleared on every reset, so a page that shows the video preview must set this
				// flag again after calling InitializeControls.
				m_bVideoPreviewShouldBeVisibleOnThisPage = false;
				panelScanChannels.Visible = false;
				panelFriendlyName.Visible = false;
				panelIRConfiguration.Visible = false;
				panelDeviceDetails.Visible = false;
				panelHAVAPLayer.Visible = false;
				panelAdminChangePassword.Visible = false;
				panelAdvancedSetup.Visible = false;							
				panelConnections.Visible = false;
				panelAdvancedSetup.Visible = false;
				panelRemoteControlSettings.Visible = false;
				buttonAdvancedUpdate.Visible = false;
				buttonAdvancedVideo.Visible = false;
				buttonAdvancedSettings.Visible = false;
				buttonAdvancedSetup.Visible = false;
				buttonAdvancedWizard.Visible = false;
				buttonInfo.Visible = false;
				panelAdvancedInfo.Visible = false;
				buttonAdvancedUpdate.Enabled = false;
				buttonAdvancedVideo.Enabled = false;
				buttonAdvancedSettings.Enabled = false; 
				buttonAdvancedSetup.Enabled = false;
				buttonAdvancedWizard.Enabled = false;
				buttonInfo.Enabled = false;
				panelAdvancedVideo.Visible = false;
				buttonFinish.Visible = false;
				panelAVSettings.Visible = false;			
				panelNetworkLogin.Visible = false;
				panelCustomIRCode.Visible = false;
				// Sets the stacking order so the preview and the recording label draw above
				// labelMessage wherever they overlap.
				pictureBoxPreview.BringToFront();
				lblRecordingInProgress.BringToFront();
				labelMessage.SendToBack();
				panelRouterConnected.Visible = false;
				tabControlAdvancedFirmwareUpdate.Visible = false;
				buttonAdvancedFirmwareUpdate2.Visible = false;
				panelHAVASelect.Visible = false;
				labelAdvancedFirmwareUpdateNewVersionAvailable.Text = "";
				linkLabelFirmwareUpdate.Visible = false;
				bitmapButtonError.Visible = false;
				linkLabelMSXML6Download.Visible = false;
				linkLabelWLANAPIDownload.Visible = false;
				//Prevent open in new window task from being triggered as a result of cursor hovering over link
				linkLabelMSXML6Download.Enabled = false;
				linkLabelWLANAPIDownload.Enabled = false;
				// Clips each link to a 30-pixel-wide strip that starts at (1,1). For example, a
				// link 15 pixels tall gets a 30 by 14 region, so only the start of the link text
				// is drawn and can be hovered or clicked.
				linkLabelMSXML6Download.Region = new Region(new Rectangle(1, 1,30,linkLabelMSXML6Download.Height-1));
				linkLabelWLANAPIDownload.Region = new Region(new Rectangle(1, 1,30,linkLabelWLANAPIDownload.Height-1));
				linkLabelMoreHelp1.Visible = false;
				linkLabelMoreHelp2.Visible = false;
				linkLabelMoreHelp3.Visible = false;
				//Prevent open in new window task from being triggered as a result of cursor hovering over link
				linkLabelMoreHelp1.Enabled = false;
				linkLabelMoreHelp2.Enabled = false;
				linkLabelMoreHelp3.Enabled = false;
				linkLabelMoreHelp1.Region = new Region(new Rectangle(1, 1,30,linkLabelMoreHelp1.Height-1));
				linkLabelMoreHelp2.Region = new Region(new Rectangle(1, 1,30,linkLabelMoreHelp2.Height-1));
				linkLabelMoreHelp3.Region = new Region(new Rectangle(1, 1,30,linkLabelMoreHelp3.Height-1));
				return true;
			}
			catch( Exception ex )
			{
				LogTrace(ex.Message);
				LogError( ex );
			}
			// This is reached only after an exception, which has been logged. The method returns
			// true on both paths, so callers that test its result always continue.
			return true;
		}
		/// <summary>
		/// Runs the step stored in m_Setuplocation. Only the welcome, device-check and
		/// version-check locations are handled here; any other value does nothing. The result is
		/// always true.
		/// </summary>
		private bool Configure()
		{
			try
			{
				switch(m_Setuplocation)
				{
					case SetupLocation.enmWelcomeStep:
						Welcome();
						break;
					case SetupLocation.enmCheckHAVA:
						CheckHavaAvailability();
						break;
					case SetupLocation.enmCheckVersion:
						// The detect context is set before CheckVersion runs, so that code called
						// from CheckVersion sees the detect tab as current.
						m_TabContext = SetupTabContext.enmDetect;
						CheckVersion();
						break;
				}					
			}
			catch( Exception ex )
			{
				LogTrace(ex.Message);
				LogError( ex );
			}
			return true;
		}
		/// <summary>
		/// Shows a modal message box centered on the screen and returns the button the user chose.
		/// Execution of the wizard blocks until the box is closed.
		/// </summary>
		private DialogResult ShowMessage(string strText,string strCaption, MelnoroMessageBox.enmButtons enmButtons)
		{
			MelnoroMessage.MelnoroMessageBox objMsg = new MelnoroMessage.MelnoroMessageBox();
			objMsg.Initialize(strText,strCaption, enmButtons);
			objMsg.StartPosition = FormStartPosition.CenterScreen;
			return objMsg.ShowDialog();
		}
		/// <summary>
		/// Does the same as the overload above, but also passes the alignment flag on to the
		/// message box.
		/// </summary>
		private DialogResult ShowMessage(string strText,string strCaption, MelnoroMessageBox.enmButtons enmButtons,bool bLeftAlign)
		{
			MelnoroMessage.MelnoroMessageBox objMsg = new MelnoroMessage.MelnoroMessageBox();
			objMsg.Initialize(strText,strCaption, enmButtons,bLeftAlign);
			objMsg.StartPosition = FormStartPosition.CenterScreen;
			return objMsg.ShowDialog();
		}
		/// <summary>
		/// Treats MSXML6 as installed if msxml6.dll is present in the system directory; the file's
		/// version is not checked. If an exception occurs, it is logged and the method still
		/// returns true.
		/// </summary>
		private bool IsMSXml6Installed()
		{
			try
			{		
				string path = System.Environment.SystemDirectory + "\\msxml6.dll";
				if (!File.Exists(path))
				{
					LogError( "MSXML6 Not Installed. ");
					return false;
				}				
			}
			catch( Exception ex )
			{
				LogTrace(ex.Message);
				LogError( ex );
			}
			return true;
		}

		/// <summary>
		/// Checks if WLAN API is installed on the host machine
		/// </summary>
		/// <returns>Returns true if wireless APi is installed</returns>
		private bool IsWlanApiInstalled()	
		{
			// Requires Wlanapi.dll to be present in the system directory, then compares its file
			// version against 5.1.2600. If the file is missing, the method returns false.
			try
			{
                string path = System.Environment.SystemDirectory + "\\Wlanapi.dll";

                if ( !File.Exists( path ) )
				{
					LogError( "WLAN API Not Installed. ");
					LogTrace("WLAN API Not Installed");
					return false;
				}				
				FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(path);
				// Since && binds tighter than ||, this reads as major > 5, or 5 with minor > 1, or
				// 5.1 with build >= 2600. So 5.1.2600 and 6.0.0 pass, while 5.1.2599 and 5.0.3000
				// fail.
				bool bSupported = (fileVersionInfo.FileMajorPart > 5) || (fileVersionInfo.FileMajorPart == 5) && fileVersionInfo.FileMinorPart > 1
					|| (fileVersionInfo.FileMajorPart == 5) && fileVersionInfo.FileMinorPart == 1 && fileVersionInfo.FileBuildPart >= 2600;
				LogTrace("WLAN API Installed. Version: " + fileVersionInfo.ToString() );
				return bSupported;
			}
			catch( Exception ex )
			{
				LogTrace(ex.Message);
				LogError( ex );
			}
			// This is reached only after a logged exception, which is then reported as a supported
			// install.
			return true;
		}
		
		/// <summary>
		/// Installs Wireless API
		/// </summary>
		/// <returns>Returns true is successfully installed</returns>
		private bool InstallWlanApi()			
		{
			// Runs the bundled prerequisite installers one after the other, waiting for each to
			// finish before going on. It returns true only when the second installer was started
			// and has exited. If m_bWlanApiInstalled is already true, the method ends at the final
			// return false, even when it just ran the MSXML6 installer.
			try
			{
				string wlanApiPath = m_strWlanApiPath;
				// An empty configured path falls back to the folder the application started from,
				// where the installer files are expected.
				if( wlanApiPath == string.Empty )
				{
					//default
					wlanApiPath = Application.StartupPath;
				}
				// MSXML6 is handled before the wireless API package, so that the second installer
				// runs only after the first has exited.
				if ( !IsMSXml6Installed() )
				{
					using( Process process = new Process() )
					{
					process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					process.StartInfo.FileName = wlanApiPath + "\\msxml6.msi";
					// Process.Start returns false when no new process was started. That ends the
					// method with false and skips the wireless API installer.
					if ( !process.Start() ) return false;
					// Blocks the UI thread until the installer exits. The exit code is not read,
					// so a failed install still counts as done.
					process.WaitForExit();
					}
				}
				if( !m_bWlanApiInstalled )
				{
					using( Process process = new Process() )
					{
					process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					process.StartInfo.FileName = wlanApiPath + "\\WindowsXP-KB918997-v6-x86-ENU.exe";
					if ( !process.Start() ) return false;
					process.WaitForExit();
					return true;
					}
				}
			}
			catch( Exception ex )
			{
				LogTrace(ex.Message);
				LogError( ex );
			}
			return false;
		}
		/// <summary>
		/// Builds the page that asks the user to install the prerequisites, with two download links
		/// placed inside labelMessage4's text. The step is recorded as enmInstallWlanApi last, so
		/// that the Next handler knows which page it is leaving.
		/// </summary>
		private bool InstallWlanApiPage()
		{
			try
			{
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_573");
				labelMessage.Text = ResourceReader.GetString("str_574");
				labelMessage3.Text = ResourceReader.GetString("str_575");
				labelMessage4.Text = "\n" + ResourceReader.GetString("str_576");
				// Places each link just after its lead-in text by measuring that text in
				// labelMessage4's font. For example, a label at Left 20 with text 200 pixels wide
				// puts the link at 217. The offsets of 89 and 104 pixels put the links on fixed
				// lines of the label.
				using( Graphics graphics = this.labelMessage4.CreateGraphics() )
				{
				Size sMSXML6ConnectionTextSize = Utils.StringUtils.MeasureDisplayString( graphics, ResourceReader.GetString("str_578"), this.labelMessage4.Font );
				linkLabelMSXML6Download.Left = this.labelMessage4.Left + sMSXML6ConnectionTextSize.Width -3;
				linkLabelMSXML6Download.Top = this.labelMessage4.Top + 89;
				Size sWLANAPIConnectionTextSize = Utils.StringUtils.MeasureDisplayString( graphics, ResourceReader.GetString("str_579"), this.labelMessage4.Font );
				linkLabelWLANAPIDownload.Left = this.labelMessage4.Left + sWLANAPIConnectionTextSize.Width -2;
				linkLabelWLANAPIDownload.Top = this.labelMessage4.Top + 104;
				}

				labelMessage.Visible = true;
				labelMessage3.Visible = true;
				labelMessage4.Visible = true;
				//bold the proper word
				makeSubstringBold(labelMessage3,labelBold,"Next");

				linkLabelWLANAPIDownload.Visible = true;
				// InitializeControls disabled these links, so this page enables them again before
				// showing them.
				linkLabelWLANAPIDownload.Enabled = true;
				linkLabelMSXML6Download.Visible = true;
				linkLabelMSXML6Download.Enabled = true;
				linkLabelMSXML6Download.BringToFront();
				linkLabelWLANAPIDownload.BringToFront();
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonBack.Enabled = true;
				// Gives the initial focus to Exit rather than Next.
				buttonExit.Select();
				m_Setuplocation = SetupLocation.enmInstallWlanApi;
			}
			catch( Exception ex )
			{
				LogTrace(ex.Message);
				LogError( ex );
			}
			return true;
		}
		/// <summary>
		/// Checks three firewall ports and adds each one that is not already open: the service UDP
		/// port and the UPnP UDP and TCP ports. Each port is handled on its own, so one failure
		/// does not stop the others, and the result is false if any port could neither be found
		/// open nor added.
		/// </summary>
		private bool CheckUDPPort()
		{
			try
			{
				bool dwRet = true;
				DrvInstallCtrl.CDrvrInstallSetup setup = new DrvInstallCtrl.CDrvrInstallSetupClass();
				// Because && stops at the first false, AddFirewallPort is called only when
				// IsFirewallPortOpened returns false. An open port is never added a second time.
				if (!setup.IsFirewallPortOpened(m_iUDPPort,true/*UDP*/,m_strWirelessServiceName) && !setup.AddFirewallPort(m_iUDPPort,true/*UDP*/,m_strWirelessServiceName))
				{
					LogErrorTrace( "Unable to open HAVA port" );
					dwRet = false;
				}
				if (!setup.IsFirewallPortOpened(m_iUDPPortUPNP,true/*UDP*/,"HAVA UPnP UDP Service") && !setup.AddFirewallPort(m_iUDPPortUPNP,true/*UDP*/,"HAVA UPnP UDP Service"))
				{
					LogErrorTrace( "Unable to open UDP UPnP port" );
					dwRet = false;
				}
				if (!setup.IsFirewallPortOpened(m_iTCPPortUPNP,false/*TCP*/,"HAVA UPnP TCP Service") && !setup.AddFirewallPort(m_iTCPPortUPNP,false/*TCP*/,"HAVA UPnP TCP Service"))
				{
					LogErrorTrace( "Unable to open TCP UPnP port" );
					dwRet = false;
				}

				return dwRet;
			}
			catch( Exception ex )
			{
				LogTrace(ex.Message);
				LogError( ex );
            }
            // This is reached only after a logged exception, and the method then returns false
            // because the ports could not be confirmed open.
            return false;
		}
		/// <summary>
		/// Shows the page that explains the port step and records the step as enmCheckUDPPort. It
		/// disables the Advanced button and shows only Next and Exit. Any exception returns false
		/// without being logged.
		/// </summary>
		private bool DisplayCheckUDPPortMessage()
		{
			try
			{
				buttonAdvanced.Enabled = false;
				m_TabContext = SetupTabContext.enmDetect;
				if ( !InitializeControls() ) return false;
				labelTitle.Text = ResourceReader.GetString("str_1");
				labelMessage.Text = ResourceReader.GetString("str_2");				
				labelMessageLast.Text = ResourceReader.GetString("str_10");
				labelMessage.Visible = true;
				labelMessageLast.Visible = true;
				makeSubstringBold(labelMessageLast,labelBold,ResourceReader.GetString("str_next"));
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonRetry.Visible = false;
				buttonSkip.Visible = false;
				buttonBack.Visible = false;
				SetDialogID(0);
				m_Setuplocation = SetupLocation.enmCheckUDPPort;
				return true;
			}
			catch{ return false; }
		}
		/// <summary>
		/// Shows the first page of the wizard: title, three message lines, a tip, and Next and
		/// Exit. It records the step as enmWelcomeStep, which Configure maps back to this method.
		/// </summary>
		private bool Welcome()
		{
			try
			{
				// Lets other windows, such as installers started later, come to the front over the
				// wizard.
				this.TopMost = false;
				buttonAdvanced.Enabled = false;
				m_TabContext = SetupTabContext.enmDetect;
                if (!InitializeControls()) return false;
                labelTitle.Text = ResourceReader.GetString("str_11");
                labelMessage.Text = ResourceReader.GetString("str_12");
                labelMessage2.Text = ResourceReader.GetString("str_13");
                labelMessage3.Text = ResourceReader.GetString("str_14");

				labelMessageLast.Text = ResourceReader.GetString("str_15");
				labelMessageLast.Visible = true;
				makeSubstringBold(labelMessageLast,labelBold,ResourceReader.GetString("str_next"));
				DisplayTipMessage(ResourceReader.GetString("str_16"));


                labelMessage.Visible = true;
                labelMessage2.Visible = true;
                labelMessage3.Visible = true;

                buttonNext.Visible = true;
                buttonExit.Visible = true;
                buttonExit.Enabled = true;
                buttonNext.Enabled = true;
                buttonRetry.Visible = false;
                buttonSkip.Visible = false;
                buttonBack.Visible = false;
				if (buttonNext.Enabled)
				{
					this.buttonNext.Select();
				}
				SetDialogID( 0 );
				m_Setuplocation = SetupLocation.enmWelcomeStep;
				// This must come after InitializeControls, which resets help to the table of
				// contents with an empty keyword. Here F1 is pointed at the welcome topic instead.
				helpProvider1.SetHelpKeyword( this, "welcome.htm" );
				helpProvider1.SetHelpNavigator( this, HelpNavigator.Topic );
				return true;
			}
			catch{ return false; }
		}
        /// <summary>
        /// Updates the custom UI.
        /// </summary>
        private bool UpdateCustomUI(bool bCustomCode)
        {
            // Rebuilds the custom remote-control command list from the selected device type and
            // code. It returns false on both the normal and the exception path.
            try
            {
                comboBoxCustomIRCode.Enabled = true;
                comboBoxCustomIRType.Enabled = true;
                comboBoxCustomIRCode.Enabled = true;
                comboBoxCustomIRBrand.Enabled = true;
                // The selected index of the type combo box is used as an index into
                // m_sAdvancedDeviceTypeDetails, so both must list the types in the same order.
                m_iSelectedDeviceType = (uint)m_sAdvancedDeviceTypeDetails[comboBoxCustomIRType.SelectedIndex];
                // Drops the first character of the code text before parsing it. For example, "#12"
                // becomes "12" and then the number 12. Empty text or a result that is not a number
                // throws, and the catch below logs it.
                string selectedTypeCode = comboBoxCustomIRCode.Text.Remove(0, 1);

                uint iTypeId = Convert.ToUInt32(selectedTypeCode);

                bool bRetVal = true;
                // bRetVal is passed by reference so that AddSupportedCommands can report failure.
                // AddCommandList then runs only if it stayed true, and the show-all check box
                // controls whether every button is listed.
                AddSupportedCommands(m_iSelectedDeviceType, iTypeId, ref comboBoxCustomIRControlCommands, ref bRetVal);
                if (bRetVal)
                    AddCommandList(ref comboBoxCustomIRControlCommands, checkBoxShowAllIRButtons.Checked);
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return false;
        }
    }
}
