/*
 * Builds the individual pages of the setup wizard on one form. Each page method resets the
 * controls, loads its title and message text from resources, shows and enables only the buttons
 * that page needs, and records a dialog ID and an m_Setuplocation value so later handlers know
 * which page is showing. The advanced video page also turns every picture, audio and IR control on
 * or off depending on whether a recording is in progress. BuildAdvancedTabVideoGraph runs
 * ThreadBuildGraph on a background thread, and AdvancedVideoTab sets m_bAdvancedSettingsBuildGraph
 * first so that path shows the advanced button row. Every method catches and logs its exceptions
 * and reports true, except the rejected-password path of CheckNetworkLoginInputs.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.Management;
using System.ServiceProcess;
using System.Web.Services.Protocols;
using System.Security.Authentication;



namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Shows the advanced video page. It sets m_bAdvancedSettingsBuildGraph so that a later
		/// BuildAdvancedTabVideoGraph call shows the advanced button row instead of the wizard
		/// navigation buttons. The normal top row is hidden and the advanced row is shown and
		/// enabled.
		/// </summary>
		private bool DisplayAdvancedVideoTab()
		{
			try
			{
				m_bAdvancedSettingsBuildGraph = true;
      			InitializeControls();
				labelTitle.Text		=	ResourceReader.GetString("str_71");
				labelMessage.Text	=	ResourceReader.GetString("str_72");
				buttonUpdate.Visible			=	false;
				buttonDetect.Visible			=	false;
	  			buttonAdmin.Visible				=	false;
				buttonRemote.Visible			=	false;
	  			buttonVideo.Visible				=	false;
				buttonExit.Visible				=	true;
				buttonExit.Enabled				=	true;
				//Advanced Setup Tab Buttons
				buttonAdvancedUpdate.Visible			=	true;
				buttonAdvancedVideo.Visible				=	true;
				buttonAdvancedSettings.Visible			=	true;
				buttonAdvancedSetup.Visible				=	true;
				buttonAdvancedWizard.Visible			=	true;
				buttonInfo.Visible						=	true;
				buttonAdvancedUpdate.Enabled			=	true;
				buttonAdvancedVideo.Enabled				=	true;
				buttonAdvancedSettings.Enabled			=	true;
				buttonAdvancedSetup.Enabled				=	true;
				buttonAdvancedWizard.Enabled			=	true;
				buttonInfo.Enabled						=	true;
				buttonAdvanced.Visible					=	false;
				// While a recording is in progress, the preview is hidden behind the recording
				// label and every input, picture, audio and IR control on both tab sets is
				// disabled, so no setting can change during the recording. The else branch
				// re-enables them, each under its own condition.
				if (m_bIsRecordingInProgress)
				{
					//LabelRecordInProgress
					lblRecordingInProgress.BringToFront();
					lblRecordingInProgress.Visible							=	true;
					lblRecordingInProgress.Refresh();
					pictureBoxPreview.Visible								=	false;
					radioButtonAVComposite.Enabled							=	false;
					radioButtonComponent.Enabled							=	false;
					radioButtonComposite.Enabled							=	false;
					radioButtonInternalTuner.Enabled						=	false;
					radioButtonSVideo.Enabled								=	false;
					comboBoxVideoInputType.Enabled							=	false;
					cbVideoInput.Enabled									=	false;
					checkBoxMuteAudio.Enabled								=	false;
					trackBarAudioBalance.Enabled							=	false;
					trackBarVolume.Enabled									=	false;
					trackBarAdvancedVideoBrightness.Enabled					=	false;
					trackBarAdvancedVideoContrast.Enabled					=	false;
					trackBarAdvancedVideoHue.Enabled						=	false;
					trackBarAdvancedVideoSaturation.Enabled					=	false;
					buttonAdvancedDefault.Enabled							=	false;
					trackBarBrightness.Enabled								=	false;
					trackBarContrast.Enabled								=	false;
					trackBarHue.Enabled										=	false;
					trackBarSaturation.Enabled								=	false;
					buttonDefault.Enabled									=	false;
					comboBoxDeviceType.Enabled										=	false;
					comboBoxBrand.Enabled									=	false;
					radioButtonSelectbyModel.Enabled						=	false;
					radioButtonSelectByCode.Enabled							=	false;
					comboBoxModel.Enabled									=	false;
					comboBoxIRCode.Enabled									=	false;
					checkBoxShowAllButtonsIRNormal.Enabled					=	false;
					comboBoxIRCommands.Enabled								=	false;
					buttonVideoIRTest.Enabled								=	false;
					checkBoxDeviceNotInList.Enabled							=	false;
					comboBoxAdvancedVideoDeviceList.Enabled					=	false;
					comboBoxAdvancedVideoBrand.Enabled						=	false;
					radioButtonAdvSelectbyModel.Enabled						=	false;
					radioButtonAdvSelectbyCode.Enabled						=	false;
					comboBoxAdvancedVideoModel.Enabled						=	false;
					comboBoxAdvancedVideoIRCode.Enabled						=	false;
					checkBoxAdvShowAllCommands.Enabled						=	false;
					comboBoxAdvancedVideoButtons.Enabled					=	false;
					buttonAdvancedVideoTest.Enabled							=	false;
					trackBarLearnCommandDuration.Enabled					=	false;
					buttonLearnCommandDurationHelp.Enabled					=	false;
					trackBarCommandDuration.Enabled							=	false;
					buttonCommandDurationHelp.Enabled						=	false;
					buttonVideoIRTestNextCode.Enabled						=	false;
					buttonAdvancedVideoTestNextCode.Enabled					=	false;
					comboBoxPressMultipleDigits.Enabled						=	false;
					checkBoxEnterForScanning.Enabled						=	false;
					trackBarIRSpeed.Enabled									=	false;
					numericUpDownTestChannel.Enabled									=	false;
					buttonRCApply.Enabled									=	false;
					comboBoxAdvancedIPChannelPadding.Enabled				=	false;
					checkBoxAdvancedIREnterFollows.Enabled					=	false;
					trackBarsScanningSpeed.Enabled							=	false;
					numericUpDownChannel.Enabled							=	false;
					buttonAdvancedIRTunning.Enabled							=	false;
				}
				else
				{
					//pictureBoxPreview
					pictureBoxPreview.BringToFront();
					pictureBoxPreview.Visible								=	true;
					lblRecordingInProgress.Visible							=	false;
					radioButtonAVComposite.Enabled							=	true;
					radioButtonComponent.Enabled							=	true;
					radioButtonComposite.Enabled							=	true;
					// The internal tuner option can only be picked when m_bTunnerAvailable is set;
					// every other input type is always enabled here.
					radioButtonInternalTuner.Enabled						=	m_bTunnerAvailable;
					radioButtonSVideo.Enabled								=	true;
					comboBoxVideoInputType.Enabled							=	true;
					cbVideoInput.Enabled									=	true;
					checkBoxMuteAudio.Enabled								=	true;
					trackBarAudioBalance.Enabled							=	true;
					trackBarVolume.Enabled									=	true;
					trackBarAdvancedVideoBrightness.Enabled					=	true;
					trackBarAdvancedVideoContrast.Enabled					=	true;
					// Hue is turned off for component input. The advanced slider compares the
					// selected input type's text with the component radio button's caption. The
					// basic slider below uses that radio button's Checked state instead.
					trackBarAdvancedVideoHue.Enabled						=	(comboBoxVideoInputType.Text != radioButtonComponent.Text);
					trackBarAdvancedVideoSaturation.Enabled					=	true;
					buttonAdvancedDefault.Enabled							=	true;
					trackBarBrightness.Enabled								=	true;
					trackBarContrast.Enabled								=	true;
					trackBarHue.Enabled										=	(!radioButtonComponent.Checked);
					trackBarSaturation.Enabled								=	true;
					buttonDefault.Enabled									=	true;
					comboBoxDeviceType.Enabled										=	true;
					comboBoxBrand.Enabled									=	true;
					radioButtonSelectbyModel.Enabled						=	true;
					radioButtonSelectByCode.Enabled							=	true;
					comboBoxModel.Enabled									=	true;
					comboBoxIRCode.Enabled									=	true;
					// When the chosen IR device type is the learned custom type, the
					// show-all-buttons option is disabled. The same rule is applied to the
					// advanced list further down.
					if (comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
						checkBoxShowAllButtonsIRNormal.Enabled					=	true;
					else
						checkBoxShowAllButtonsIRNormal.Enabled					=	false;
					comboBoxIRCommands.Enabled								=	true;
					buttonVideoIRTest.Enabled								=	true;
					checkBoxDeviceNotInList.Enabled							=	true;
					comboBoxAdvancedVideoDeviceList.Enabled					=	true;
					comboBoxAdvancedVideoBrand.Enabled						=	true;
					radioButtonAdvSelectbyModel.Enabled						=	true;
					radioButtonAdvSelectbyCode.Enabled						=	true;
					comboBoxAdvancedVideoModel.Enabled						=	true;
					comboBoxAdvancedVideoIRCode.Enabled						=	true;
					if (comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned)
						checkBoxAdvShowAllCommands.Enabled						=	true;
					else
						checkBoxAdvShowAllCommands.Enabled						=	false;
					comboBoxAdvancedVideoButtons.Enabled					=	true;
					// This overrides the enable just above it. The test button works only while a
					// command is selected, so SelectedIndex -1 (nothing chosen) leaves it
					// disabled. The advanced test button follows the same rule.
					if (comboBoxIRCommands.SelectedIndex != -1)
					{
						buttonVideoIRTest.Enabled								=	true;
					}
					else
					{
						buttonVideoIRTest.Enabled								=	false;
					}
					if (comboBoxAdvancedVideoButtons.SelectedIndex != -1)
					{
						buttonAdvancedVideoTest.Enabled							=	true;
					}
					else
					{
						buttonAdvancedVideoTest.Enabled							=	false;
					}
					// Key mode 1 lets the user tune the command duration over 50 to 750 in steps
					// of 1. For example, a stored time of 200 puts the slider at 200 and the label
					// at "200". Any other mode is normalised to 0, and the slider is zeroed and
					// locked along with its help button.
					if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
					{ 
						trackBarCommandDuration.SetRange(50, 750);
						trackBarCommandDuration.SmallChange = 1;
						trackBarCommandDuration.Value = (int)m_iSelectedIRKeyTime;
						labelCommandDurationValue.Text	=	m_iSelectedIRKeyTime.ToString();
						trackBarCommandDuration.Enabled							=	true;
						buttonCommandDurationHelp.Enabled						=	true;
						LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
					}
					else
					{
						m_iSelectedIRKeyMode		=	IR_KEY_MODE_MINFRAMES;
						trackBarCommandDuration.Minimum = 0;
						trackBarCommandDuration.Value = 0;
						labelCommandDurationValue.Text	=	"0";
						trackBarCommandDuration.Enabled							=	false;
						buttonCommandDurationHelp.Enabled						=	false;
						LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
					}
					// Stepping to the next IR code only makes sense with more than one candidate.
					// A list holding a single code leaves the button disabled, and two or more
					// codes enable it.
					if (comboBoxIRCode.Items.Count > 1)
					{
						buttonVideoIRTestNextCode.Enabled						=	true;
					}
					else
					{
						buttonVideoIRTestNextCode.Enabled						=	false;
					}
					if (comboBoxAdvancedVideoIRCode.Items.Count > 1)
					{
						buttonAdvancedVideoTestNextCode.Enabled					=	true;
					}
					else
					{
						buttonAdvancedVideoTestNextCode.Enabled					=	false;
					}
					comboBoxPressMultipleDigits.Enabled						=	true;
					checkBoxEnterForScanning.Enabled						=	true;
					trackBarIRSpeed.Enabled									=	true;
					numericUpDownTestChannel.Enabled									=	true;
					buttonRCApply.Enabled									=	true;
					comboBoxAdvancedIPChannelPadding.Enabled				=	true;
					checkBoxAdvancedIREnterFollows.Enabled					=	true;
					trackBarsScanningSpeed.Enabled							=	true;
					numericUpDownChannel.Enabled							=	true;
					buttonAdvancedIRTunning.Enabled							=	true;
				}
					
				// Marks this as a page on which the video preview belongs.
				m_bVideoPreviewShouldBeVisibleOnThisPage				=	true;

				panelAdvancedVideo.Visible								=	true;
				buttonAdvancedVideo.Focus();
				buttonAdvancedVideo.Select();
				// The input type must be selected from m_iSelectSourceInput before
				// ShowAdvancedVideoTabs reads the combo's Text. Otherwise the tabs would be chosen
				// for the previously selected input.
				comboBoxVideoInputType.SelectedIndex					=	(int) m_iSelectSourceInput;
				ShowAdvancedVideoTabs(comboBoxVideoInputType.Text);
				SetDialogID(59);
				m_Setuplocation						=	SetupLocation.enmAdvancedVideoTab;
				helpProvider1.SetHelpKeyword(this, "videoinputadv.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
				// Calls the tab control's SelectedIndexChanged handler directly, with null event
				// args, so its work for the current tab also happens when the page first appears.
				tabControlAdvancedVideoSettings_SelectedIndexChanged(this, null);
			}
			catch(Exception exp)
			{
				// Errors are traced by message and logged in full. The method still returns true,
				// so callers cannot tell that the page was only partly built.
				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}
		/// <summary>
		/// Page shown when building the video graph fails. It offers Next, Back, Skip, Retry and
		/// Exit, and Exit gets the focus.
		/// </summary>
		private bool GraphBuildingFailed()
		{
			try
			{
				InitializeControls();
				labelTitle.Text		=	ResourceReader.GetString("str_73");
				labelMessage.Text	=	ResourceReader.GetString("str_74");
				buttonNext.Visible			=	true;
				buttonExit.Visible			=	true;
				buttonBack.Visible			=	true;
				buttonSkip.Visible			=	true;
				buttonRetry.Visible			=	true;

				buttonExit.Enabled			=	true;
				buttonExit.Focus();
				SetDialogID(101);
				m_Setuplocation		=	SetupLocation.enmBuildGraphFailed;
			}
			catch(Exception exp)
			{
				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}
		/// <summary>
		/// Shows the page that appears while the video graph is built, then starts building it on a
		/// separate thread. The location is recorded before the controls are reset, unlike the
		/// other pages.
		/// </summary>
		private bool BuildAdvancedTabVideoGraph()
		{
			try
			{
				m_Setuplocation		=	SetupLocation.enmBuildAdvancedTabVideoGraph;
				InitializeControls();
				labelTitle.Text		=	ResourceReader.GetString("str_75");
				labelMessage.Text	=	ResourceReader.GetString("str_76");
				buttonExit.Visible			=	true;
				// The flag picks the button set and help topic. The advanced path gets the
				// advanced button row and the video help. The wizard path gets the top-row buttons
				// plus Next, Back, Skip, Retry and Advanced, with the connecting help.
				if (m_bAdvancedSettingsBuildGraph)
				{

					buttonUpdate.Visible			=	false;
					buttonDetect.Visible			=	false;
	  				buttonAdmin.Visible				=	false;
					buttonRemote.Visible			=	false;
	  				buttonVideo.Visible				=	false;
					buttonAdvancedUpdate.Visible			=	true;
					buttonAdvancedVideo.Visible				=	true;
					buttonAdvancedSettings.Visible			=	true;
					buttonAdvancedSetup.Visible				=	true;
					buttonAdvancedWizard.Visible			=	true;
					buttonInfo.Visible						=	true;
					buttonAdvancedUpdate.Enabled			=	true;
					buttonAdvancedVideo.Enabled				=	true;
					buttonAdvancedSettings.Enabled			=	true;
					buttonAdvancedSetup.Enabled				=	true;
					buttonAdvancedWizard.Enabled			=	true;
					buttonInfo.Enabled						=	true;
					buttonAdvanced.Visible					=	false;
					helpProvider1.SetHelpKeyword(this, "video.htm");
					helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
				}
				else
				{
					buttonUpdate.Visible		=	true;
					buttonDetect.Visible		=	true;
	  				buttonAdmin.Visible			=	true;
					buttonRemote.Visible		=	true;
	  				buttonVideo.Visible			=	true;
					buttonNext.Visible			=	true;
					buttonBack.Visible			=	true;
					buttonSkip.Visible			=	true;
					buttonRetry.Visible			=	true;
					buttonAdvanced.Visible		=	true;

					helpProvider1.SetHelpKeyword(this, "connecting2.htm");
					helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
				}
				
				buttonExit.Enabled			=	true;
				buttonExit.Focus();
				SetDialogID(100);
				// A still-running m_thdInfoTab is stopped before the graph thread starts, so the
				// two threads do not run at the same time. A thread that was never created or has
				// already ended is left alone.
				if (m_thdInfoTab != null)
				{
					if (m_thdInfoTab.IsAlive)
						m_thdInfoTab.Abort();
				}
				// As a background thread, ThreadBuildGraph does not keep the process alive if the
				// form closes first. timerCheckVersion is started only after the thread has been
				// launched.
				m_thdBuildGraph			=	new Thread(new ThreadStart(ThreadBuildGraph));
				m_thdBuildGraph.IsBackground	=	true;
				m_thdBuildGraph.Start();
				timerCheckVersion.Start();
			}
			catch(Exception exp)
			{
				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}
		/// <summary>
		/// Enters the graph-building page in advanced mode. Setting the flag before the call is
		/// what makes BuildAdvancedTabVideoGraph choose the advanced button row.
		/// </summary>
		private bool AdvancedVideoTab()
		{
			try
			{
				m_bAdvancedSettingsBuildGraph					=	true;
				BuildAdvancedTabVideoGraph();
			}
			catch(Exception exp)
			{
				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}
		/// <summary>
		/// Page shown for the no-wireless case. Next stays disabled, so the user can only go back,
		/// retry, skip or exit.
		/// </summary>
		private bool NoWiFi()
		{
			try
			{
				InitializeControls();
				labelTitle.Text		=	ResourceReader.GetString("str_78");
				labelMessage.Text	=	ResourceReader.GetString("str_79");
				buttonNext.Visible			=	true;
				buttonExit.Visible			=	true;
				buttonSkip.Visible			=	true;
				buttonRetry.Visible			=	true;
				buttonBack.Visible			=	true;

				buttonExit.Enabled			=	true;
				buttonNext.Enabled			=	false;
				buttonBack.Enabled			=	true;
				SetDialogID(7);
				m_Setuplocation		=	SetupLocation.enmNoWiFi;
			}
			catch(Exception exp)
			{
				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}
		/// <summary>
		/// Warning page that lets the user continue. Its closing message has the localized Next
		/// wording in bold, so the text matches the enabled Next button.
		/// </summary>
		private bool Warning4()
		{
			try
			{
				InitializeControls();
				labelTitle.Text		=	ResourceReader.GetString("str_81");
				labelMessage.Text	=	ResourceReader.GetString("str_82");
				labelMessageLast.Visible	=	true;
				labelMessageLast.Text	=	ResourceReader.GetString("str_85");
				makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_next"));
				buttonNext.Visible			=	true;
				buttonExit.Visible			=	true;
				buttonSkip.Visible			=	true;
				buttonRetry.Visible			=	true;
				buttonBack.Visible			=	true;

				buttonExit.Enabled			=	true;
				buttonNext.Enabled			=	true;
				SetDialogID(4);
				m_Setuplocation				=	SetupLocation.enmWarning4;
			}
			catch(Exception exp)
			{

				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}
		/// <summary>
		/// Second warning page. It uses the same layout as Warning4 but also enables Back.
		/// </summary>
		private bool Warning6()
		{
			try
			{
				InitializeControls();
				labelTitle.Text		=	ResourceReader.GetString("str_warning");
				labelMessage.Text	=	ResourceReader.GetString("str_87");
				labelMessageLast.Text	=	ResourceReader.GetString("str_15");
				labelMessageLast.Visible	=	true;
				makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_next"));
				buttonNext.Visible			=	true;
				buttonExit.Visible			=	true;
				buttonBack.Visible			=	true;
				buttonSkip.Visible			=	true;
				buttonRetry.Visible			=	true;

				buttonExit.Enabled			=	true;
				buttonNext.Enabled			=	true;
				buttonBack.Enabled			=	true;
				SetDialogID(6);
				m_Setuplocation		=	SetupLocation.enmWarning6;
			}
			catch(Exception exp)
			{
				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}
		/// <summary>
		/// Branches on the first-run choice. A first-time device sets the Wi-Fi-from-first-time
		/// flag and the init context, then starts first-time configuration. An earlier-configured
		/// device sets the config context and moves on to the connection-type step. If neither
		/// option is chosen, an error is shown and the wizard stays on this page.
		/// </summary>
		private bool CheckHavaFirstTimeInputs()
		{
			try
			{
				if (radioFirstTimeHava.Checked)
				{
					m_bWiFiFromFirstTimeHAVA	=	true;
					m_HAVAContext		=	SetupContext.enmInit;
					ConfigureHAVAFirstTime();
				}
				else if(radioHAVAConfiguredEarlier.Checked)
				{

					m_HAVAContext		=	SetupContext.enmConfig;
					ProcessHowIsHAVAConnected();
				
				}
				else
				{
					DisplayErrorMessage(ResourceReader.GetString("str_91"));
				}
			}
			catch(Exception exp)
			{
				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}
		/// <summary>
		/// Page shown when no adapter is found. Retry gets the focus, the closing message puts the
		/// Retry wording in bold, and the help points at the no-wireless-adapters topic. The early
		/// return gives the same result as the fall-through after the catch.
		/// </summary>
		private bool NotFoundAdapter()
		{
			try
			{
				InitializeControls();
				labelTitle.Text		=	ResourceReader.GetString("str_92");
				labelMessage.Text	=	ResourceReader.GetString("str_93");
				labelMessageLast.Text	=	ResourceReader.GetString("str_94");
				labelMessageLast.Visible	=	true;
				makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_retry"));
				buttonRetry.Visible			=	true;
				buttonNext.Visible			=	true;
				buttonExit.Visible			=	true;
				buttonSkip.Visible			=	true;
				buttonBack.Visible			=	true;

				buttonExit.Enabled			=	true;
				buttonBack.Enabled			=	true;
				buttonRetry.Enabled			=	true;
				buttonRetry.Focus();
				SetDialogID(5);
				m_Setuplocation				=	SetupLocation.enmNotFoundAdapter;
				helpProvider1.SetHelpKeyword(this, "nowirelessadapters.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
				return true;
			}
			catch(Exception exp)
			{
				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}
		/// <summary>
		/// Adapter-type page. It uses the same button layout and help topic as NotFoundAdapter, but
		/// a different dialog ID and location.
		/// </summary>
		private bool AdapterType()
		{
			try
			{
				InitializeControls();
				labelTitle.Text		=	ResourceReader.GetString("str_95");
				labelMessage.Text	=	ResourceReader.GetString("str_96");
				labelMessageLast.Text =	ResourceReader.GetString("str_102");
				labelMessageLast.Visible	=	true;
				makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString("str_retry"));
				buttonNext.Visible			=	true;
				buttonExit.Visible			=	true;
				buttonSkip.Visible			=	true;
				buttonRetry.Visible			=	true;
				buttonBack.Visible			=	true;

				buttonExit.Enabled			=	true;
				buttonBack.Enabled			=	true;
				buttonRetry.Enabled			=	true;
				SetDialogID(8);
				helpProvider1.SetHelpKeyword(this, "nowirelessadapters.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
				m_Setuplocation				=	SetupLocation.enmAdapterType;
				return true;
			}
			catch(Exception exp)
			{
				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}
		/// <summary>
		/// Checks the password only when the device is already configured. An empty password fails
		/// without contacting the device. A non-empty one is passed to InitHAVASrv with m_HAVAUser,
		/// and that call's result decides. For an unconfigured device bret stays true, whatever was
		/// typed.
		/// </summary>
		private bool CheckNetworkLoginInputs()
		{
			try
			{
				int ilen	=	0;
				bool bret	=	true;
				ilen	=	textBoxVideoPassword.Text.Length;
				if(m_ConfigureHAVADevice.Configured)
				{

					if(textBoxVideoPassword.Text.Length==0)
					{
						bret=false;
					}
				
					else
					{
						bret	=	InitHAVASrv(true,m_HAVAUser,textBoxVideoPassword.Text);
					}

				}
				// On a rejected password the error is shown and the login page is rebuilt. After
				// that, the field is cleared and focused and false is returned, so the caller
				// stays on this step.
				if(bret==false)
				{
					ShowMessage(ResourceReader.GetString("str_103"),ResourceReader.GetString("str_inperr"),MelnoroMessage.MelnoroMessageBox.enmButtons.enmOK);
					Network_Login();
					textBoxVideoPassword.Text			=	"";
					textBoxVideoPassword.Focus();
					return false;
				}
				// The length is read again, and only a non-empty password replaces the stored one.
				// For example, an unconfigured device with an empty field returns true and leaves
				// m_HAVAPassword unchanged.
				ilen					=	textBoxVideoPassword.Text.Length;
				if (ilen>0)
				{
					m_HAVAPassword			=	textBoxVideoPassword.Text;
				}
			}
			catch(Exception exp)
			{
				// An exception here, including one thrown from InitHAVASrv, is logged. The method
				// then returns true, just as a successful check does.
				LogTrace(exp.Message);
				LogError(exp);
			}
			return true;
		}


	}
}
