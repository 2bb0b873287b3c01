/*
 * Drives part of the setup wizard: each page method resets the controls, fills in localized text,
 * chooses which buttons are visible and enabled, and records the page in m_Setuplocation and a
 * dialog ID. Slow work runs on background threads. The version check, device search, settings
 * transfer and Wi-Fi connection each start a thread and then a form timer, and the thread reports
 * back through shared fields such as m_bNewVersionAvailable, m_bVersionCheckError,
 * m_bConnectingToHAVA and m_ThrdCurrentLocation. Device selection relies on counts left by the
 * SSID scan and device search, so those must run before HAVASelection decides which page comes
 * next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Security;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Management;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Security.Principal;
using MnsnMessageBox = HAVAFullSetup.MelnoroMessage.MelnoroMessageBox;


namespace HAVAFullSetup
{
 	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : Form, IMessageFilter
	{
		/// <summary>
		/// Shows the waiting page for an update check, with firmware or setup text chosen by
		/// m_VersionCheck. When the update is forced, the skip hint is not shown and only this
		/// method never enables Skip. Focus still goes to Skip either way.
		/// </summary>
		private bool CheckingForSoftwareUpdates()
		{
			try	{
				InitializeControls();
				if (m_VersionCheck == SetupCheckVersion.enmCheckVersionUpdateFirmWare)
				{
					labelTitle.Text = ResourceReader.GetString ("str_356") ;
					labelMessage.Text = ResourceReader.GetString ("str_357") ;
					if ( !m_bForceSoftwareUpdate ) 						 
					{
						labelMessageLast.Text = ResourceReader.GetString ("str_358");
						labelMessageLast.Visible = true;
						makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString ("str_skip") );
					}
				}
				else 
				{
					labelTitle.Text = ResourceReader.GetString ("str_359") ;
					labelMessage.Text =  ResourceReader.GetString ("str_359");
					if ( !m_bForceSoftwareUpdate ) 						 
					{
						labelMessageLast.Text = ResourceReader.GetString ("str_360");
						labelMessageLast.Visible = true;
						makeSubstringBold(labelMessageLast, labelBold, ResourceReader.GetString ("str_skip"));
					}
					// The help topic is set only on the setup-version branch, so the firmware
					// branch keeps whatever keyword was set before.
					helpProvider1.SetHelpKeyword(this, "checking2.htm");
					helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
				}				
				
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonNext.Visible = true;
				buttonBack.Visible = true;

				buttonExit.Enabled = true;
				if ( !m_bForceSoftwareUpdate ) 
				{
					buttonSkip.Enabled = true;
				}
				buttonSkip.Focus();
				SetDialogID(78);
				m_Setuplocation = SetupLocation.enmCheckingForSoftwareUpdates;
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}



		/// <summary>
		/// Ethernet retry page. Next and Skip are made visible, but only Exit and Retry are enabled
		/// here.
		/// </summary>
		private bool Network_EthernetConnectAndRetry2()
		{
			
			try
			{
				InitializeControls();

				labelTitle.Text = ResourceReader.GetString ("str_361") ;
				labelMessage.Text = ResourceReader.GetString ("str_362");
				
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonNext.Visible = true;
				buttonBack.Visible = true;
				buttonRetry.Visible = true;

				buttonExit.Enabled = true;
				buttonRetry.Enabled = true;
				
				SetDialogID(49);
				m_Setuplocation = SetupLocation.enmEthernetConnectAndRetry2;
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}


        /// <summary>
		/// Configure HAVA
		/// </summary>
		/// <returns></returns>
		private bool WiredSetupFirstTime()
		{
			// With Ethernet already up, the connection context and location are recorded before
			// Configure runs. Otherwise control goes to the Ethernet connection step instead.
			try	
			{
				if (IsEthernetConnected())
				{
                    m_SetupConnectionContext = SetupConnectionContext.enmEthernet;
					m_Setuplocation = SetupLocation.enmCheckHAVA;
					Configure();
				}
				else
				{
					ConnectEthernet();
				}
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}

		
		/// <summary>
		/// When the update is not forced, the check goes through Update_CheckVersion first. When it
		/// is forced, the check starts at once.
		/// </summary>
		private bool CheckVersion()
		{
			try	
			{
				if ( !m_bForceSoftwareUpdate ) 
				{
					Update_CheckVersion();
				}
				else
				{
					CheckSoftwareVersion();
				}
				
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}

		/// <summary>
		/// The waiting page is drawn before the thread starts, so the page is already up while
		/// IsNewVersionAvailable runs. As a background thread it does not keep the process alive on
		/// exit. timerCheckVersion is started after the thread.
		/// </summary>
		private bool CheckSoftwareVersion()
		{
			try	
			{
				CheckingForSoftwareUpdates();
				m_thdCheckVersion = new Thread (new ThreadStart (ThreadCheckVersion));
				m_thdCheckVersion.IsBackground = true;
				m_thdCheckVersion.Start();
				timerCheckVersion.Start();
			}
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;			
		}


		private void ThreadConfiguringHAVA()
		{
			try	
			{
				TestWIFiNetworkSettings();
			}
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
		}

		/// <summary>
		/// Location and configuration stage are set before the thread starts, so both are already
		/// current when the worker begins. This step reuses timerCheckVersion.
		/// </summary>
		private bool SendUntestedSettingsToHAVA()
		{
			try	
			{
				m_Setuplocation = SetupLocation.enmTestWIFiNetwork;
				m_HAVAConfigurationStages = HAVAConfigurationStages.enmSendWifiSettingsToHAVA;
				m_thdConfiguringHAVA = new Thread (new ThreadStart (ThreadSendUntestedSettingsToHAVA));
				m_thdConfiguringHAVA.IsBackground = true;
				m_thdConfiguringHAVA.Start();
				timerCheckVersion.Start();
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}


		private void ThreadSendUntestedSettingsToHAVA()
		{
			try	
			{
                // for the devices we don't know anything about the SSID 
				if (m_ConfigureHAVADevice.HAVAName != null  && m_ConfigureHAVADevice.HAVAName.Length > 0)
					SendSettingsToHAVA(m_sTestingNetworkSSID, false);
				else
				    SendSettingsToHAVA2(m_sTestingNetworkSSID, false);
			}
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
		}

		private void ThreadManuallyConfiguringHAVA()
		{
			try	
			{
				ManuallyConnectSendSettingsToHAVA();
			}
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
		}


		private void RemoteViewing()
		{
			try	
			{
				// When the previous page was the no-internet page, the internet test is skipped
				// and remote-viewing setup goes ahead anyway. Otherwise a failed test stores the
				// no-internet location for the UI and stops here.
				if (m_PrevSetuplocation != SetupLocation.enmNoInternetConnection)
				{
					if (!IsInternetConnected())
					{
						m_ThrdCurrentLocation = SetupLocation.enmNoInternetConnection;
                        m_bConnectingToHAVA = false;
						return;
					}
				}
				ConfigureHAVAForRemoteViewing();
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
		}

		private void ThreadInfo()
		{
			try	
			{
				FillDataInTabs();
			}
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
		}

		private void ThreadAdvancedSetupTabDetails()
		{
			try	
			{
				AdvancedWiFISetupDetails();
			}
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
		}

		
		private void ThreadBuildGraph()
		{
			try	
			{
				// m_bDestroyGraph is tested after the graph is shown and cleared after StopGraph,
				// so one request tears the graph down once.
				if (m_bAdvancedSettingsBuildGraph)
				{
					ShowAdvancedVideoTab();
				}
				else
				{
					ShowVideoPreview();
				}
				if (m_bDestroyGraph)
				{
					StopGraph(true);
					m_bDestroyGraph = false;
				}
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
		}

		/// <summary>
		/// Update Firmware
		/// </summary>
		public void ThreadFirmwareUpdate(ref bool bWait )
		{
			// Only the advanced firmware tab takes an image path, read from labelFirmwarimage. The
			// install-version page and any other location pass an empty path.
			try	
			{
				String strFirmwareImagePath = "";
				switch (m_Setuplocation)
				{
					case SetupLocation.enmAdvancedFirmwareUpdateTab:
						strFirmwareImagePath = labelFirmwarimage.Text;
						break;
					case SetupLocation.enmInstallVersion:
						break;
				}
				LogTrace ("Firmware File path", strFirmwareImagePath);

				// The advanced-tab buttons are disabled for the whole update and re-enabled
				// afterwards, in the normal path and in the catch block alike.
				buttonAdvancedUpdate.Enabled = false;
				buttonAdvancedVideo.Enabled = false;
				buttonAdvancedSettings.Enabled = false;
				buttonAdvancedSetup.Enabled = false;
				buttonAdvancedWizard.Enabled = false;
				buttonInfo.Enabled = false;

				UpdateHAVAServerFirmware(strFirmwareImagePath, m_iFirmwareFileType);

				buttonAdvancedUpdate.Enabled = true;
				buttonAdvancedVideo.Enabled = true;
				buttonAdvancedSettings.Enabled = true;
				buttonAdvancedSetup.Enabled = true;
				buttonAdvancedWizard.Enabled = true;
				buttonInfo.Enabled = true;

				// bWait is set true only when the device is not in access-point mode and
				// m_bFirmwareUpdateResult is true. Every other case sets it false.
				if ( !m_ConfigureHAVADevice.AccessPointMode && m_bFirmwareUpdateResult)
				{
					bWait = true;
				}
				else
				{
					bWait = false;
				}

			}	
			catch( Exception ex )
			{
				buttonAdvancedUpdate.Enabled = true;
				buttonAdvancedVideo.Enabled = true;
				buttonAdvancedSettings.Enabled = true;
				buttonAdvancedSetup.Enabled = true;
				buttonAdvancedWizard.Enabled = true;
				buttonInfo.Enabled = true;

				LogTrace (ex.Message);
				LogError (ex);
			}
		}

		/// <summary>
		/// An empty path shows an input-error message and returns false. Any other path sets
		/// iFileType to 0 and returns true, and the file itself is not examined here.
		/// </summary>
		private bool ValidateFirmwareFile(string strFilePath, ref int iFileType)
		{
			try	
			{
					if (strFilePath.Length == 0)
						{
						ShowMessage (
							ResourceReader.GetString ("str_364") ,
							ResourceReader.GetString ("str_inperr"), MnsnMessageBox.enmButtons.enmOK );
						return false;
						}

						iFileType = 0;
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}
		
		/// <summary>
		/// Returns true whether UpdateFirm succeeds or throws, so callers cannot learn the outcome
		/// from this value.
		/// </summary>
		private bool UpdateHAVAServerFirmware(string strFirmwareImagePath, int iFileType)
		{
			
			try	
			{
				UpdateFirm(strFirmwareImagePath, iFileType);
				return true;
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}
		
		private void FindHAVADevices()
		{
			try	
			{
				FindAndSelectHAVA();
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
		}

		

		/// <summary>
		/// Runs on a worker thread and reports through m_bConnectingToHAVA and
		/// m_ThrdCurrentLocation. The location is preset to access-point failure, so every early
		/// return below leaves that failure in place.
		/// </summary>
		private void ConnectToHAVA()
		{
			try	
			{
				m_srHAVAID = "";

				bool bStatus = true;
				m_ThrdCurrentLocation = SetupLocation.enmHAVASSIDAcessPointConnectionFailed;

                // The Wi-Fi adapter name is looked up only once and then cached in
                // m_sWiFiCardName.
                if (m_sWiFiCardName == null)
                {
                    IsWiFiCardAvailable (ref m_sWiFiCardName, false);
                }

                bool bIsAdapterConnected = true;
                m_HAVAConfig.IsAdapterConnected (m_sWiFiCardName, ref bIsAdapterConnected);
                m_bWiFiConnectedInitially = bIsAdapterConnected;

                // check to see if we're already connected
                bool bAlreadyConnected = false;
                // If the adapter is already joined to the device's SSID, the release, join and
                // validation steps are skipped.
                if (bIsAdapterConnected)
                {
                    String sNetwork = null;
                    sNetwork = m_HAVAConfig.GetActiveSSID (m_sWiFiCardName);
                    if (sNetwork == m_ConfigureHAVADevice.HAVAName)
                    {
                        bAlreadyConnected = true;
                        m_bConnectingToHAVA = true;
                    }
                }
                if (!bAlreadyConnected)
                {
                    // Joining goes step by step: fixed client address, address release, SSID join,
                    // connection check within m_iTimeout, then access-point check. The first step
                    // that fails returns with the preset failure location.
                    SetFixedHavaClientIPAddress();
                    
				    LogTrace ("Started connecting to HAVA access point", m_ConfigureHAVADevice.HAVAName);

				    LogTrace ("Release IP Address");
				    m_bConnectingToHAVA = RenewIPAddress (false, ref bStatus);
				    if (!m_bConnectingToHAVA)
				    {
					    return;
				    }

				    m_HAVAConfigurationStages = HAVAConfigurationStages.enmConnectToHAVA;

				    LogTrace ("Connect to HAVA ", m_ConfigureHAVADevice.HAVAName );
				    m_bConnectingToHAVA = ConnectToSpecificSSID(m_ConfigureHAVADevice.HAVAName);
				    if (!m_bConnectingToHAVA)
				    {
					    return;
				    }
				    m_bConnectingToHAVA = ValidateWiFiConnected (m_sWiFiCardName, m_iTimeout);
				    if (!m_bConnectingToHAVA)
				    {
					    return;
				    }
                    m_bConnectingToHAVA = CheckPCConnectedToAccessPoint (m_ConfigureHAVADevice.HAVAName, true);
                }
				if (m_bConnectingToHAVA)
				{									
					CheckConnectToSSID(m_ConfigureHAVADevice.HAVAName);
					Console.Write(m_HAVAIPAddresss);
					LogTrace(m_strHAVAGateway);

                    bool bEncryptionOn = false;
                    // When a password is configured and encryption is on, the service must start
                    // with the stored credentials. If it does not, the flow ends at the
                    // check-password page.
                    if (IsPasswordConfigured (0, ref bEncryptionOn))
                    {
                        if (bEncryptionOn)
                        {
                            if (!InitHAVASrv(true, m_HAVAUser, m_HAVAPassword))
                            {
                                m_bConnectingToHAVA = false;
                                m_ThrdCurrentLocation = SetupLocation.enmTCPConnectionFailedCheckPassword;
                                return;
                            }
                        }
                    }
                    LogTrace ("Connect HAVA with TCPIP");

					m_HAVAConfigurationStages = HAVAConfigurationStages.enmEstablishingConnectionWithHAVA;

                    // The TCP connection only tests reachability and is closed right away.
                    m_bConnectingToHAVA = TCPIPConnect (false);
                    TCPDisconnect();

					// On TCP failure the code joins the access point by name, repeats the
					// credential step, and tries TCPIPConnect(true). Only a second failure leads
					// to the TCP-failed location.
					if (!m_bConnectingToHAVA)
					{
						// HAVA should be in adhoc mode
						// try to connect to SSID because by
						// default HAVA broadcasts SSID, anyone knowing that SSID can connect as well
						ConnectToAccessPoint(m_ConfigureHAVADevice.HAVAName);

                        bEncryptionOn = false;
                        if (IsPasswordConfigured (0, ref bEncryptionOn))
                        {
                            if (bEncryptionOn)
                            {
                                if (!InitHAVASrv(true, m_HAVAUser, m_HAVAPassword))
                                {
                                    m_bConnectingToHAVA = false;
                                    m_ThrdCurrentLocation = SetupLocation.enmTCPConnectionFailedCheckPassword;
                                    return;
                                }
                            }
                        }

                        m_bConnectingToHAVA = TCPIPConnect (true);
                        TCPDisconnect();

					}
					if (!m_bConnectingToHAVA)
					{
						m_ThrdCurrentLocation = SetupLocation.enmTCPConnectionFailed;
					}
					
				}
				else
				{
                    // m_FromFindHAVAs is set so the failure page can tell that the attempt came
                    // from the device search.
                    m_FromFindHAVAs = true;
					LogTrace ("Connect To HAVA Access Point failed");
					m_ThrdCurrentLocation = SetupLocation.enmHAVASSIDAcessPointConnectionFailed;
				}
				
			}
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
				m_bConnectingToHAVA = false;
				m_ThrdCurrentLocation = SetupLocation.enmHAVASSIDAcessPointConnectionFailed;
			}
		}


		/// <summary>
		/// Runs on the thread started by CheckSoftwareVersion. The result is stored in
		/// m_bNewVersionAvailable.
		/// </summary>
		private void ThreadCheckVersion()
		{
			try	
			{
				m_bNewVersionAvailable = IsNewVersionAvailable();
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
		}

		
        /// <summary>
        /// Reads the flags left by IsNewVersionAvailable. A new version opens the new-version page
        /// for the setup check and the install page for the firmware check. The error flag is
        /// cleared only on the no-new-version path.
        /// </summary>
        private bool CheckNewVersion()
		{
            try	
            {
                if (m_bNewVersionAvailable)
                {
                    switch(m_VersionCheck)
                    {
                        case SetupCheckVersion.enmCheckVersionSetup:
                            NewVersionAvailable();
                            break;
                        case SetupCheckVersion.enmCheckVersionUpdateFirmWare:
                            UpdateHavaFirmware();
                            break;
                    }
                }
                else 
                {
                    if (m_bVersionCheckError)
                    {
                        Update_CheckVersion_error();
                    }
                    else
                    {
                        SoftwareUptodate();
                    }
                    m_bVersionCheckError = false;
                }
            }	
            catch( Exception ex )
            {
				LogTrace (ex.Message);
				LogError (ex);
            }
            return true;
		}

		
		private bool SoftwareUptodateInput()
		{
			try	
			{
				if (m_TabContext == SetupTabContext.enmNetwork)
				{
					Network_IsHavaConfigured();
				}
				else
				{
					CheckHavaAvailability();
				}
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}

		
		private bool SoftwareUptodate()
		{
			try	
			{
				InitializeControls();
				if (m_VersionCheck == SetupCheckVersion.enmCheckVersionUpdateFirmWare)
				{
					labelTitle.Text = ResourceReader.GetString ("str_367") ;
					labelMessage.Text = ResourceReader.GetString ("str_368");
					labelMessage7.Text = ResourceReader.GetString ("str_369"); 
					labelMessage7.Visible = true;
					makeSubstringBold(labelMessage7, labelBold, ResourceReader.GetString ("str_next"));
				}
				else
				{
					labelTitle.Text = ResourceReader.GetString ("str_370") ;
					labelMessage.Text = ResourceReader.GetString ("str_371");
					labelMessage7.Text = ResourceReader.GetString ("str_369"); 
					labelMessage7.Visible = true;
					makeSubstringBold(labelMessage7, labelBold, ResourceReader.GetString ("str_next"));
					helpProvider1.SetHelpKeyword(this, "uptodate.htm");
					helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
				}

				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonNext.Visible = true;
				buttonBack.Visible = true;

				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonBack.Enabled = true;

				buttonNext.Focus();
				SetDialogID(79);
				m_Setuplocation = SetupLocation.enmSoftwareUptodate;
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}	


		/// <summary>
		/// Check if Video Driver name and
		/// Remote Viewer Driver name exist in Device List
		/// </summary>
		/// <returns></returns>
		private bool IsHAVADriversAvailable()
		{
			// Returns true only when the loop breaks, which needs both the video and the remote
			// driver names found among the MEDIA-class devices. A return code of -1 or -2 ends the
			// scan and returns false. A device name containing both names counts only as the video
			// driver, because of the else-if.
			bool bDriversAvailable = false;

			try
			{
	
				bool bFoundVideoDriver		= false;
				bool bFoundRemoteDriver	= false;

				String szClassName			= "MEDIA";
				String strVideoDriverName	= m_strDeviceName;
				String strRemoteDriverName	= m_strRemoteDeviceName;

				uint nIndex;
				int iRet;

				StringBuilder szDeviceName	= new StringBuilder("");

				for (nIndex=0;;nIndex++)
				{
					iRet = DeviceInfo.DeviceInfo.EnumerateDevices(nIndex, szClassName, szDeviceName);
					if (iRet == -2)
						return bDriversAvailable;
					if (iRet == -1)
						return bDriversAvailable;
					if (iRet == 0)
					{
						String strDeviceName = szDeviceName.ToString();
						if (strDeviceName.IndexOf (strVideoDriverName) != -1 )
						{
							bFoundVideoDriver = true;
						}
						else if (strDeviceName.IndexOf (strRemoteDriverName) != -1)
						{
							bFoundRemoteDriver = true;
						}
							
						if (bFoundVideoDriver)
						{
							if (bFoundRemoteDriver)
							{
								break;
							}
						}
					}
				}

				bDriversAvailable = true;
			}
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return bDriversAvailable;
		}


		/// <summary>
		/// Drivers not found
		/// </summary>
		/// <returns></returns>
		private bool DriversNotFound()
		{
			try	
			{
				// The Exit button is swapped for Finish, so this page can only end the wizard.
				InitializeControls();

				labelTitle.Text = ResourceReader.GetString ("str_372") ;
				labelMessage.Text = ResourceReader.GetString ("str_373");

				buttonExit.Visible = false;
				buttonFinish.Visible = true;
				buttonFinish.Enabled = true;

				buttonFinish.Focus();
				SetDialogID(102);
				m_Setuplocation = SetupLocation.enmDriversNotFound;
				helpProvider1.SetHelpKeyword(this, "NotProperlyInstalled.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}


		/// <summary>
		/// Check and Validate if Internet is up
		/// </summary>
		/// <returns></returns>
		private bool IsInternetConnected()
		{
			// Any response counts as connected. If GetResponse throws, for example on a network
			// failure or an HTTP error status, the method returns false, and the exception is
			// logged.
			try	
			{
				LogTrace ("Checking internet connection");
                LogTrace ("Checking URL : " + m_strInternetURL);

                WebRequest objRequest = HttpWebRequest.Create(m_strInternetURL);

                WebResponse objResponse = objRequest.GetResponse();
				objResponse.Close();

				return true;
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
				return false;
			}
		}


		/// <summary>
		/// New setup version available
		/// </summary>
		/// <returns></returns>
		private bool NewVersionAvailable()
		{
			try	
			{
				// The message is built by concatenating the new version, the installed setup
				// version and closing text. The download link is placed at a fixed position, 144
				// by 250.
				InitializeControls();
				
				labelTitle.Text = ResourceReader.GetString ("str_382") ;
				labelMessage.Text =  ResourceReader.GetString ("str_383");				
				labelMessage.Text += m_strNewVersion;

				labelMessage.Text += ResourceReader.GetString ("str_386") + " : " + m_strHAVASetupVersion;
				labelMessage.Text += ResourceReader.GetString ("str_387");					
				linkLabelDownLoadFile.Left = 144;
				linkLabelDownLoadFile.Top = 250;		
				linkLabelDownLoadFile.Text = m_strSetupNewVersionPageURL;	
				linkLabelDownLoadFile.Visible = true;

				labelMessage6.Text = ResourceReader.GetString ("str_388") ;  
				labelMessage6.Visible = true;

				labelMessageLast.Text = ResourceReader.GetString ("str_389") ; 		
				labelMessageLast.Visible = true;
				makeSubstringBold(labelMessageLast, labelBold2, ResourceReader.GetString ("str_skip"));

				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonBack.Visible = true;

				buttonExit.Enabled = true;
				buttonSkip.Enabled = true;
				buttonBack.Enabled = true;

				buttonSkip.Focus();
				SetDialogID(32);
				m_Setuplocation = SetupLocation.enmNewVersionAvailable;
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}

		/// <summary>
		/// The first step is an internet test, and without a connection the method returns false
		/// without touching the error flag. The user's language from the registry becomes an LCID
		/// for the web service.
		/// </summary>
		private bool IsNewVersionAvailable()
		{
			try	
			{
				m_bNewVersionAvailable = false;

				m_bInternetConnected = IsInternetConnected();

				if (!m_bInternetConnected)
				{
					return false;
				}

				String slangName = sGetUserSelectedLangFromRegistry();
				CultureInfo culture = new CultureInfo(slangName);
				String sLCID = culture.LCID.ToString();

				CheckVersionWebService.GetInfo getInfo = new HAVAFullSetup.CheckVersionWebService.GetInfo();
				
				m_bVersionCheckError = false;

				switch (m_VersionCheck )
				{	
					case SetupCheckVersion.enmCheckVersionSetup:
						getInfo.Url = m_strSetupCheckVersionURL;
						// The reply is expected as comma-separated fields: status, version, page
						// URL, path. For example, "0,2.0,page,file" gives status "0",
						// m_strNewVersion "2.0", page "page" and path "file". Status "1", or fewer
						// than three commas, returns false with no new version.
						String strGetVersionInfo = getInfo.VersionNoByLocaleID ("1",m_strHAVASetupVersion, sLCID);
						
						int iFirstComma = strGetVersionInfo.IndexOf (',');
						if (iFirstComma == -1)
						{
							return false;
						}
						String strStatus = strGetVersionInfo.Substring(0, iFirstComma);
						
						if (strStatus.CompareTo ("1") == 0)
						{
							return false;
						}
						strGetVersionInfo = strGetVersionInfo.Remove (0, iFirstComma + 1);
						strGetVersionInfo = strGetVersionInfo.Trim();

						iFirstComma =  strGetVersionInfo.IndexOf (',');
						if (iFirstComma == -1)
						{
							return false;
						}
						strStatus = strGetVersionInfo.Substring(0, iFirstComma);
						// strStatus is reassigned from the same substring, but only
						// m_strNewVersion is used afterwards.
						m_strNewVersion = strGetVersionInfo.Substring(0, iFirstComma);
						strGetVersionInfo = strGetVersionInfo.Remove (0, iFirstComma + 1);
						strGetVersionInfo = strGetVersionInfo.Trim();

						iFirstComma =  strGetVersionInfo.IndexOf (',');
						if (iFirstComma == -1)
						{
							return false;
						}
						strStatus = strGetVersionInfo.Substring(0, iFirstComma);
						m_strSetupNewVersionPageURL = strGetVersionInfo.Substring(0, iFirstComma);
						strGetVersionInfo = strGetVersionInfo.Remove (0, iFirstComma + 1);
						// Everything after the third comma, commas included, becomes the path.
						m_strSetupNewVersionPath = strGetVersionInfo;						

						m_bNewVersionAvailable = true;
						return true;
					
					case SetupCheckVersion.enmCheckVersionUpdateFirmWare:
						m_bNewVersionAvailable = IsNewFirmwareImageAvailable2();						
						return m_bNewVersionAvailable;					
				}

			}	
			catch( Exception ex )
			{
				// Any exception, including a bad culture name or a web-service failure, sets
				// m_bVersionCheckError, so CheckNewVersion shows the error page instead of
				// up-to-date.
				m_bVersionCheckError = true;
				LogTrace (ex.Message);
				LogError (ex);
			}
			return false;
		}


		/// <summary>
		/// All of Retry, Next and Skip are enabled here, and each has its own bold hint line.
		/// </summary>
		private bool Network_LocalIMage()
		{
			try	
			{
				InitializeControls();

				labelTitle.Text = ResourceReader.GetString ("str_375") ;
				labelMessage.Text = ResourceReader.GetString ("str_376");

				labelMessage3.Text = ResourceReader.GetString ("str_377"); 
				labelMessage3.Visible = true;
				makeSubstringBold(labelMessage3, labelBold, ResourceReader.GetString ("str_retry"));

				labelMessage5.Text = ResourceReader.GetString ("str_378"); 
				labelMessage5.Visible = true;
				makeSubstringBold(labelMessage5, labelBold2, ResourceReader.GetString ("str_next")); 

				labelMessageLast.Text = ResourceReader.GetString ("str_379"); 
				labelMessageLast.Visible = true;
				makeSubstringBold(labelMessageLast, labelBold3, ResourceReader.GetString ("str_skip")); 

				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonBack.Visible = true;

				buttonExit.Enabled = true;
				buttonNext.Enabled = true;
				buttonSkip.Enabled = true;
				buttonRetry.Enabled = true;

				SetDialogID(46);
				m_Setuplocation = SetupLocation.enmNetworkLocalIMage;
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}


		/// <summary>
		/// Check HAVA Availability
		/// </summary>
		/// <returns></returns>
		private bool CheckHavaAvailability()
		{
			try	
			{
				// The password is reset to the default before every search. Then the checking page
				// is shown, the search thread starts and timerCheckHAVA starts.
				m_HAVAPassword = m_HAVADefaultPassword;
				m_CurrentTab = CurrentTab.enmTabDetect;
				
				CheckingHAVA();

				m_thdLookingForHAVA = new Thread (new ThreadStart (FindHAVADevices));
				m_thdLookingForHAVA.IsBackground = true;
				m_thdLookingForHAVA.Start();

				timerCheckHAVA.Start();
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}


		private bool FindAndSelectHAVA()
		{
			try	
			{
				// Before the search, the HAVA service is stopped and run again. In Ethernet-only
				// mode the SSID scan is skipped, so m_iScanHAVASSIDs keeps whatever value it had
				// from an earlier scan.
				if (m_bWlanApiInstalled)
				{
					WZCCommand(true);					
				}
				StopHAVASrv();
				RunHAVASrv();

				m_CurrentTab = CurrentTab.enmTabDetect;

				if (!m_iEthernetOnlyMode)
				    ScanHAVASSIDs();
				
				FindHAVAs();
			}	
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}



		/// <summary>
		/// Select a HAVA which is not configured
		/// If there are more than one found
		/// Ask the user to choose one
		/// </summary>
		/// <returns></returns>
		private bool HAVASelection()
		{
			// Decides the next page from m_iScanHAVASSIDs, the count of matching SSIDs, together
			// with m_iFindHAVAs and m_iFindNonCfgHAVAs. A negative SSID count matches neither
			// branch and leaves the page unchanged.
			try	
			{
				if ( m_iScanHAVASSIDs == 0 )
				{
					if ( m_iFindNonCfgHAVAs != 0)
					{
						// Unconfigured devices with no matching SSID: the device must pass
						// CheckHAVAAvailable before login is tried with the default password. If
						// it does not, the Ethernet power-on page is shown.
						if (CheckHAVAAvailable(false, true))
						{
							textBoxVideoPassword.Text = m_HAVADefaultPassword;
							CheckLoginInformation();
						}
						else
						{
							DevicePoweredOnEthernet();
						}
					}
					else
					{
						switch ( m_iFindHAVAs )
						{
							case 0:
								DevicePoweredOnEthernet();
								break;
							
							// Exactly one device: the first SSID containing m_strHAVASSIDText
							// turns on access-point mode. If no SSID matches, the name stays empty
							// and wired mode stays in effect.
							case 1:
								// One HAVA SSID found							
								// configure this only
								m_ConfigureHAVADevice.AccessPointMode = false;
								m_ConfigureHAVADevice.HAVAName = "";

								for (uint i= 0; i < m_arrstrSSIDs.Count; i++)
								{
									String sSSID = m_arrstrSSIDs[(int) i].ToString ();
									
									if (sSSID.IndexOf (m_strHAVASSIDText) != -1)
									{
										m_ConfigureHAVADevice.HAVAName = sSSID;
										m_ConfigureHAVADevice.AccessPointMode = true;
										break;
									}
								}
								
								ConfigureNetwork();
								break;
							
							default:
								SelectHAVA();
								break;
						}
					}
				}
				else if ( m_iScanHAVASSIDs > 0 )
				{
					if (m_iScanHAVASSIDs == 1)
					{
						// One matching SSID and no device found means the device is assumed to be
						// in access-point mode. The first matching SSID is joined, or an empty
						// name if none matches.
						if ( m_iFindHAVAs == 0 )
						{
							// One HAVA SSID but no HAVA found device
							// be in access point mode							
							m_ConfigureHAVADevice.AccessPointMode = true;
							m_ConfigureHAVADevice.HAVAName = "";

							for (uint i= 0; i < m_arrstrSSIDs.Count; i++)
							{
								String sSSID = m_arrstrSSIDs[(int) i].ToString ();
								
								if (sSSID.IndexOf (m_strHAVASSIDText) != -1)
								{
									m_ConfigureHAVADevice.HAVAName = sSSID;
									break;
								}
							}

							ConnectToSSID(m_ConfigureHAVADevice.HAVAName);
						}
						else if ( m_iFindHAVAs > 0)
						{
							// 1 HAVA SSID & 1/ more HAVA device
                            SelectHAVA();
						}
					}
					else
					{						
						// Two or more matching SSIDs always let the user choose.
						SelectHAVA();
					}
                   
				}
			}
			catch( Exception ex )
			{
				LogTrace (ex.Message);
				LogError (ex);
			}
			return true;
		}



        /// <summary>
        /// Rebuilds the SSID list and counts the SSIDs that contain m_strHAVASSIDText. The scan
        /// goes on even when no Wi-Fi card is found, and the failure is only logged.
        /// </summary>
        private bool ScanHAVASSIDs()
        {
            try
            {
                LogTrace("Scan HAVA SSIDs");
                CleanSSIDInfo();
                m_iScanHAVASSIDs = 0;

                LogTrace("Getting WiFi Card Name");
                String sCardName = null;
                if (!IsWiFiCardAvailable(ref sCardName, true))
                {
                    LogTrace("IsWiFiCardAvailable FAILED");
                }

                LogTrace("WiFi Card Name", sCardName);

                LogTrace("List SSIDs");
                m_HAVAConfig.ListSSIDs(sCardName, m_iScanSSIDTimeout);
                LogTrace("List SSIDs over");
                // sometimes SSIDCount() is wrong, look for null SSIDs and ignore
                for (uint i = 0; i < m_HAVAConfig.SSIDCount(); i++)
                {
                    String sSSID = m_HAVAConfig.GetSSIDName(i);
                    // Null or empty names are left out of both the list and the count, even when
                    // SSIDCount includes them.
                    if (sSSID != null && sSSID.Length != 0)
                    {
                        if (sSSID.LastIndexOf(m_strHAVASSIDText) != -1)
                        {
                            m_iScanHAVASSIDs++;
                        }
                        LogTrace("SSID", sSSID);
                        AddSSIDInfo(sSSID, m_HAVAConfig.GetSSIDPrivacy(i), m_HAVAConfig.GetSSIDNetworkType(i));
                    }
                }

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
