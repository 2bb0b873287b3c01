/*
 * Drives several pages of a setup wizard within a partial Windows Forms class. It records a remote
 * device in the player's settings XML, turns on remote viewing on the device and waits for its
 * peer-to-peer session, and builds the device selection, success and problem pages. Each page
 * method calls InitializeControls, fills the labels from ResourceReader, sets the buttons, calls
 * SetDialogID and sets m_Setuplocation, so later navigation knows the current step. A device
 * choice flows from CheckSelectHAVAInputs through ConnectToSSID into ConnectingToHAVADevice, which
 * starts a background ConnectToHAVA thread that timerCheckHAVA follows. Shared fields such as
 * m_HAVASrvConfig, m_sWiFiCardName, m_ConfigureHAVADevice and m_enumUPnPStatus carry state between
 * the steps.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Management;
using System.Threading;
using System.ServiceProcess;
using System.Linq;
using System.Xml;

using HAVAFullSetup.Utils;

using MnsmtdRecdr;
using HAVAConfigLib;
using RemViewCnfgLib;
using HAVASrvConfigLib;

namespace HAVAFullSetup
{
	public partial class Form1 : Form, IMessageFilter
	{

		/// <summary>
		/// Adds or updates one entry under Settings/Hava/RemoteHavaBoxList in PlayerSettings.xml.
		/// If the file is missing, it first creates the folder and a default document. When bName
		/// is true, an entry matches if its HAVABoxP2PHAVAname Value equals sName; otherwise its
		/// HAVABoxP2PUsername Value must equal sID. Returns false if the list element is missing or
		/// anything throws, and in both cases nothing is saved. Returns true after the file is
		/// written.
		/// </summary>
		private bool ModifyPlayerRemoteSettings(String sName, String sID, String sPassword,
			Boolean bName)
		{
			try
			{
				///		Client settings
				String strHAVABoxList = @"Settings/Hava/RemoteHavaBoxList";
				// These are the child element names of each HAVABox entry; the update path and the
				// add path must write the same set so that every entry has the same shape.
				String strHAVABoxNode = @"HAVABox";
				String strHAVABoxFriendlyName = @"HAVABoxName";
				String strHAVABoxPassword = @"HAVABoxAdminPassword";
				String strHAVABoxP2PUsername = @"HAVABoxP2PUsername";
				String strHAVABoxP2PHAVAName = @"HAVABoxP2PHAVAname";
				String strHAVABoxUseHAVAName = @"HAVABoxP2PUseHAVAName";
				String strHAVABoxPlayerP2PPassword = @"HAVABoxP2PPassword";

				String strHAVABoxPlayerRemoteIP = @"HAVABoxP2PIP";
				String strHAVABoxPlayerRemotePort = @"HAVABoxP2PPort";


				String sDirectory = @"\Example Vendor";
				String sDirectory2 = @"\HAVA";
				String sDirectoryFile = @"\PlayerSettings.xml";
				String sFilepath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				sFilepath = sFilepath + sDirectory + sDirectory2;

				///	preserve directory name
				String sDirectoryPath = sFilepath;

				///	create complete path to filename
				sFilepath += sDirectoryFile;

				XmlDocument xmlHAVADeviceDB = new XmlDocument();
				// bFileExists is true on both branches, so the search below always runs. On a
				// newly created template it finds nothing, because the template's remote list is
				// empty, and the code falls through to append a new entry.
				Boolean bFileExists = true;

				///		If the Player's Settings file doesnt exist, create it
				if (!File.Exists(sFilepath))
				{
					bFileExists = true;
					Directory.CreateDirectory(sDirectoryPath);
					// The default document holds one local device entry and an empty remote list.
					// Its current selection points at local box index 0, with RemoteHavaBoxIndex
					// -1 meaning no remote is selected.
					xmlHAVADeviceDB.LoadXml("<Settings Version=\"2\" Selection=\"Input\">" +
						"  <Input>  </Input>" +
						"  <Hava>    <LocalHavaBoxList>" +
						"       <HAVABox>" +
						"         <HAVABoxName Value=\"Local HAVA Device\" />" +
						"         <HAVABoxAdminPassword Value=\"0000\" />" +
						"       </HAVABox>" +
						"     </LocalHavaBoxList>" +
						"     <RemoteHavaBoxList>" +
						"     </RemoteHavaBoxList>" +
						"     <CurrentHavaBoxSelection LocalHava=\"1\" LocalHavaBoxIndex=\"0\" RemoteHavaBoxIndex=\"-1\"" +
						" />     <DefaultHavaBoxSelection LocalHava=\"1\" HavaBoxIndex=\"0\" />   </Hava>" +
						" </Settings>");
				}
				else
					xmlHAVADeviceDB.Load(sFilepath);

				Boolean bRemoteDevicFound = false;

				if (bFileExists == true)
				{
					XmlNodeList nlRemoteDevices;
					nlRemoteDevices = xmlHAVADeviceDB.SelectNodes(strHAVABoxList + "/" + strHAVABoxNode);

					foreach (XmlNode hNode in nlRemoteDevices)
					{
						// Chooses which child identifies an entry: the P2P name when bName is set,
						// otherwise the P2P username. Entries that lack that child are skipped.
						XmlNode ndRemoteDeviceID = hNode.SelectSingleNode(bName == true ?
							strHAVABoxP2PHAVAName : strHAVABoxP2PUsername);
						if (ndRemoteDeviceID != null)
						{
							// Reads the Value attribute. If an identifying element has no Value
							// attribute, .Value throws; the outer catch then logs the error,
							// returns false and leaves the file unsaved.
							String sDeviceValue = ((XmlAttribute)(ndRemoteDeviceID.Attributes)
								.GetNamedItem("Value")).Value;

							String sChecking = (bName == true) ? sName : sID;
							if (sDeviceValue == sChecking)
							{
								// Rewrites every field of the matched entry. The identity that is
								// not in use is blanked and HAVABoxP2PUseHAVAName is set to "1" or
								// "0", so an entry holds only one kind of identity. For example,
								// bName=false with sID "abc" stores friendly name "abc", username
								// "abc", an empty P2P name and flag "0".
								SetNodeValue2(xmlHAVADeviceDB, hNode, strHAVABoxFriendlyName,
									bName == true ? sName : sID);
								// The same sPassword goes to both the admin password and the P2P
								// password fields.
								SetNodeValue2(xmlHAVADeviceDB, hNode, strHAVABoxPassword, sPassword);

								SetNodeValue2(xmlHAVADeviceDB, hNode, strHAVABoxP2PUsername,
									bName == true ? "" : sID);

								SetNodeValue2(xmlHAVADeviceDB, hNode, strHAVABoxP2PHAVAName,
									bName == true ? sName : "");

								SetNodeValue2(xmlHAVADeviceDB, hNode, strHAVABoxUseHAVAName,
									bName == true ? "1" : "0");

								SetNodeValue2(xmlHAVADeviceDB, hNode,
									strHAVABoxPlayerP2PPassword, sPassword);

								///		Global settings
								///		Memory settings
								SetNodeValue2(xmlHAVADeviceDB, hNode, strHAVABoxPlayerRemoteIP, "203.0.113.73");
								SetNodeValue2(xmlHAVADeviceDB, hNode, strHAVABoxPlayerRemotePort, "1234");

								///		Find required device and replace the settings
								bRemoteDevicFound = true;
								// Only the first matching entry is updated; any later entries with
								// the same identity are left as they are.
								break;
							}
						}
					}
				}

				///		Settings not found, just add a new entry.
				if (bRemoteDevicFound == false)
				{
					///		Add new device
					XmlNode ndList = xmlHAVADeviceDB.SelectSingleNode(strHAVABoxList);

					// An existing file without a RemoteHavaBoxList element cannot take a new
					// entry, so the method returns false before Save.
					if (ndList == null)
						return false;

					// The new entry gets the same eight children in the same order as the update
					// path. It is appended at the end, so the positions of the existing entries do
					// not change.
					XmlNode nodeRemoteViewingDeviceList = xmlHAVADeviceDB.CreateNode(XmlNodeType.Element,
						strHAVABoxNode, "");

					SetNodeValue2(xmlHAVADeviceDB, nodeRemoteViewingDeviceList, strHAVABoxFriendlyName,
						bName == true ? sName : sID);
					SetNodeValue2(xmlHAVADeviceDB, nodeRemoteViewingDeviceList, strHAVABoxPassword, sPassword);

					SetNodeValue2(xmlHAVADeviceDB, nodeRemoteViewingDeviceList, strHAVABoxP2PUsername,
						bName == true ? "" : sID);

					SetNodeValue2(xmlHAVADeviceDB, nodeRemoteViewingDeviceList, strHAVABoxP2PHAVAName,
						bName == true ? sName : "");

					SetNodeValue2(xmlHAVADeviceDB, nodeRemoteViewingDeviceList, strHAVABoxUseHAVAName,
						bName == true ? "1" : "0");

					SetNodeValue2(xmlHAVADeviceDB, nodeRemoteViewingDeviceList,
						strHAVABoxPlayerP2PPassword, sPassword);

					///		Memory settings
					///
					SetNodeValue2(xmlHAVADeviceDB, nodeRemoteViewingDeviceList, strHAVABoxPlayerRemoteIP,
						"203.0.113.73");
					SetNodeValue2(xmlHAVADeviceDB, nodeRemoteViewingDeviceList,
						strHAVABoxPlayerRemotePort, "1234");

					ndList.AppendChild(nodeRemoteViewingDeviceList);
				}
				// Save writes the whole document back, both after an in-place update and after an
				// append.
				xmlHAVADeviceDB.Save(sFilepath);
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Sets rem_channel_flags to 1 in the device's broadcast config. It then polls
		/// GetHavaStatus until the P2P session reports connected or accepting, or until
		/// m_iHAVABoxResetTimeout milliseconds pass. On success it makes the device name match
		/// m_strRemoteFriendlyName, calls UninitHAVASrv and returns true. On timeout it calls
		/// reset_network and sets the flag back to 0. When InitHAVASrv fails, the timeout path
		/// ends, or an exception is caught, control reaches the block that calls UninitHAVASrv and
		/// returns false.
		/// </summary>
		private bool Remote_ConnectToHAVA()
		{
			try
			{
				if (InitHAVASrv())
				{
					//	register self with P2P
					//
					Int32 Attempts = 3;
					// Allows up to three GetBCastConfig attempts with 200 ms between them. A
					// SetBCastConfig failure returns false at once, with no retry.
					for (int j = 0; j < Attempts; j++)
					{
						hvc_broadcast hvccBroadcast = new hvc_broadcast();

						if (false == m_HAVASrvConfig.GetBCastConfig(ref hvccBroadcast))
						{
							LogTrace("GetBCastConfig failed");
							if (j == Attempts - 1)
							{
								UninitHAVASrv();
								return false;
							}
							System.Threading.Thread.Sleep(200);
							continue;
						}

						// The whole struct is fetched first so the other broadcast fields are
						// written back unchanged; only rem_channel_flags changes.
						hvccBroadcast.rem_channel_flags = 1;

						if (false == m_HAVASrvConfig.SetBCastConfig(ref hvccBroadcast))
						{
							LogTrace("SetBCastConfig rem_channel_flags failed");
							UninitHAVASrv();
							return false;
						}
						break;


					}

					bool bHaveStatus = false;
					DateTime dtBegin = DateTime.Now;
					// Sets the polling deadline. Each pass sleeps 500 ms plus the time the calls
					// take, so a timeout of 30000 would allow about 60 polls at most.
					DateTime dtEnd = dtBegin.AddMilliseconds(m_iHAVABoxResetTimeout);

					

					while (dtEnd > DateTime.Now)
					{
						// A fresh ConfigHAVASrvClass is made on each pass for the time check; it
						// is separate from m_HAVASrvConfig, which is used for the status query.
						ConfigHAVASrvClass HavaConfigNetwork = new ConfigHAVASrvClass();
						//	check Wanion time is set to the current time
						//
						UInt64 timeWanion = 0;
						UInt64 timeLinux = 0;

						if (HavaConfigNetwork.GetTime(ref timeWanion, ref timeLinux))
						{
							// GetTime returning UInt64.MaxValue is taken to mean the clock is not
							// set. The current UTC time, converted by TimeZoneUtils.ToLinuxTime,
							// is written back along with the unchanged timeLinux. A failed SetTime
							// is only logged and polling goes on.
							if (UInt64.MaxValue == timeWanion)
							{
								timeWanion = TimeZoneUtils.ToLinuxTime(DateTime.UtcNow);
								if (!HavaConfigNetwork.SetTime(timeWanion, timeLinux))
								{
									LogTrace("SetTime Failed");
								}
							}
						}
						else
						{
							LogTrace("GetTime failed");
						}

						hvc_status HAVA_Status = new hvc_status();
						LogTrace("Calling GetHavaStatus.. ");
						if (m_HAVASrvConfig.GetHavaStatus(ref HAVA_Status))
						{

							//	test connection
							P2P_SESSION_STATUS nP2PStatus = (P2P_SESSION_STATUS)HAVA_Status.p2p_status;
							// Only CONNECTED and ACCEPTING count as ready. Every other state,
							// including FAILED and UPNPFAILED, leaves bHaveStatus false and
							// polling continues until the deadline.
							switch (nP2PStatus)
							{
							case P2P_SESSION_STATUS.P2P_SESSION_CONNECTED:
								bHaveStatus = true;
								break;
							case P2P_SESSION_STATUS.P2P_SESSION_ACCEPTING:
								bHaveStatus = true;
								break;
							case P2P_SESSION_STATUS.P2P_SESSION_IDLE:
								break;

							case P2P_SESSION_STATUS.P2P_SESSION_REGISTERING:
								break;

							case P2P_SESSION_STATUS.P2P_SESSION_DISCONNECTED:
								break;

							case P2P_SESSION_STATUS.P2P_SESSION_FAILED:
								break;

							case P2P_SESSION_STATUS.P2P_SESSION_UPNPFAILED:
								break;
							}

							P2P_SESSION_ERROR nP2pError = (P2P_SESSION_ERROR)HAVA_Status.p2p_error;
							// Any error other than ENONE sets m_enumUPnPStatus to NOTOK, which
							// RemoteViewingConfigured later checks to decide whether to show the
							// UPnP problem page. The error does not end the loop.
							if (nP2pError != P2P_SESSION_ERROR.P2P_SESSION_ENONE)
							{
								LogError("Remote configuration Error : ");
								m_enumUPnPStatus = enumUPnPStatus.enumUPnPStatus_NOTOK;
								LogError("Remote configuration Error : ");
								LogError(HAVA_Status.p2p_error.ToString());
							}

							LogTrace("GetHavaStatus p2p_status : " + HAVA_Status.p2p_status.ToString()
								+ " HAVA_Status.p2p_error : " + HAVA_Status.p2p_error.ToString());

							if (bHaveStatus)
							{
								// GetHAVAIDKey runs before the name check, while the service
								// connection is still open.
								GetHAVAIDKey();

								if (m_strRemoteFriendlyName != null && m_strRemoteFriendlyName.Length > 0)
								{
									///	this is to handle a rare condition where the Jaldi Operating System
									///	may have changed it's name on its own to something else (like appending appropriate serial number),
									/// hence causing the name mismatch.

									String sHavaName = "";
									// A null from GetName is treated as firmware that cannot
									// report its name, so the name is set without comparing.
									// Otherwise it is set only when the names differ.
									sHavaName = m_HAVASrvConfig.GetName();
									if (sHavaName != null)		//	HAVA Version 3.5.x or later
									{
										if (sHavaName != m_strRemoteFriendlyName)
										{
											///	set the HAVA Name properly
											SetHAVAFriendlyName(m_strRemoteFriendlyName);
										}
									}
									else			//	For HAVA firmware earlier than 3.5.x
									{
										//	Set the HAVA Name        
										SetHAVAFriendlyName(m_strRemoteFriendlyName);
									}
								}

								// The service is released before the early return, because this
								// path skips the cleanup block at the end.
								UninitHAVASrv();
								return bHaveStatus;
							}
						}

						System.Threading.Thread.Sleep(500);
					}	//	while (dtEnd > DateTime.Now)

					// Timeout path. If reset_network returns 1, the method returns at once and the
					// flag is left at 1.
					if (false == bHaveStatus)
					{
						LogTrace("GetHavaStatus resetting ");

						if (m_HAVASrvConfig.reset_network() == 1)
						{
							UninitHAVASrv();
							return false;
						}

						hvc_broadcast hvccBroadcast = new hvc_broadcast();
						// Sets rem_channel_flags back to 0, undoing the earlier step. If
						// GetBCastConfig fails here, the flag is left as it is.
						if (m_HAVASrvConfig.GetBCastConfig(ref hvccBroadcast))
						{
							hvccBroadcast.rem_channel_flags = 0;
							if (false == m_HAVASrvConfig.SetBCastConfig(ref hvccBroadcast))
							{
								LogTrace("SetBCastConfig rem_channel_flags failed");
								UninitHAVASrv();
								return false;
							}
						}
					}
				}	//	if(InitHAVASrv())
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}

			// Shared exit for the failure, timeout and exception paths: it releases the service
			// connection and reports false.
			try
			{
				UninitHAVASrv();
				return false;
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}

			return false;
		}
		/// <summary>
		/// Has no effect other than returning true.
		/// </summary>
		private Boolean GetHAVADetails()
		{
			try
			{
				return true;
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}
			return true;
		}
		/// <summary>
		/// Reports no conflict for any address, including null.
		/// </summary>
		private Boolean IsIPConflicting(string strIPAddress)
		{
			return false;
		}
		/// <summary>
		/// Builds the page shown after remote viewing is enabled. It shows panelRemoteName with the
		/// device ID in textBoxUniqueRemoteID and, when one is set, the stored friendly name in
		/// textBoxremoteFriendlyName. It selects the friendly-name radio button, clears
		/// checkBoxHAVAPlayer, sets m_Setuplocation to enmRemoteViewingConfiguredSuccessfully and
		/// always returns true.
		/// </summary>
		private Boolean RemoteViewingConfiguredSuccessfully()
		{
			try
			{
				///
				///		Settings are configured successfully
				///
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_203");
				labelMessage.Text = ResourceReader.GetString("str_204");

				labelMessage2.Text = ResourceReader.GetString("str_205");

				labelMessage2.Visible = true;


				DisplayTipMessage(ResourceReader.GetString("str_207"));
				buttonExit.Enabled = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonBack.Enabled = true;

				buttonNext.Visible = true;
				buttonNext.Enabled = true;


				///		Enter the remote's friendly name
				//
				//	Its now optional that customer can
				//	enter Remote friendly name to lauch it later on Jaldi Light
				//
				panelRemoteName.Visible = true;
				// BringToFront puts this panel above any other panel that shares the same area of
				// the form.
				panelRemoteName.BringToFront();

				textBoxUniqueRemoteID.Text = m_strHAVABoxID;
				if (m_strRemoteFriendlyName != null)
				{
					textBoxremoteFriendlyName.Text = m_strRemoteFriendlyName;
				}
				textBoxremoteFriendlyName.Focus();

				///		Selet friendly name radio button
				checkBoxHAVAPlayer.Checked = false;

				radioButtonMyFriendlyName.Checked = true;

				textBoxremoteFriendlyName.Enabled = true;

				SetDialogID(45);
				m_Setuplocation = SetupLocation.enmRemoteViewingConfiguredSuccessfully;

				helpProvider1.SetHelpKeyword(this, "remoteconfig.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}

			return true;
		}
		/// <summary>
		/// Builds the UPnP problem page. Only Retry and Exit are enabled, so the user can retry or
		/// leave but not go forward or back. It has no try/catch, so an exception reaches the
		/// caller, whose catch handles it.
		/// </summary>
		private Boolean UPnPProblem()
		{
			InitializeControls();
			labelTitle.Text = ResourceReader.GetString("str_681");
			labelMessage.Text = ResourceReader.GetString("str_682");

			labelMessageLast.Text = ResourceReader.GetString("str_683");
			labelMessageLast.Visible = true;

			linkLabelAdditionalHelp.Visible = true;
			// The link is made from the same str_683 text that was just placed in
			// labelMessageLast.
			makeSubstringLink(labelMessageLast, labelBold, linkLabelAdditionalHelp, ResourceReader.GetString("str_683"));

			buttonExit.Visible = true;
			buttonExit.Enabled = true;

			buttonNext.Visible = true;
			buttonNext.Enabled = false;

			buttonBack.Visible = true;
			buttonBack.Enabled = false;

			buttonRetry.Visible = true;
			buttonRetry.Enabled = true;

			buttonFinish.Visible = false;
			buttonFinish.Enabled = false;

			helpProvider1.SetHelpKeyword(this, "USB_Recording.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			return true;
		}
		/// <summary>
		/// Opens a fresh service connection and refreshes the device details through
		/// GetGeneralTabDetails. It sends hardware above the version cutoff with UPnP not OK to the
		/// UPnP problem page. Otherwise it builds the final success page with Finish in place of
		/// Exit. It always returns true.
		/// </summary>
		private Boolean RemoteViewingConfigured()
		{
			try
			{
				///		Check if UPnP is opened properly	HAVA Greater than 1.0
				if (m_HAVASrvConfig != null)
				{
					// The connection is closed and reopened so that GetGeneralTabDetails reads
					// current values. If InitHAVASrv fails, the UPnP check is skipped and the
					// success page is shown.
					UninitHAVASrv();
					if (InitHAVASrv())
					{
						//	Gather the latest info.
						//
						GetGeneralTabDetails();

						//	HAVA Unit Greater than or equal to 1.0
						Int32 iHAVAVersion = (Convert.ToInt32(m_strHAVAHardwareVersion, 10) / 1000000);
						if ( iHAVAVersion > 1
							&& m_enumUPnPStatus != enumUPnPStatus.enumUPnPStatus_OK)
						{
							m_Setuplocation = SetupLocation.enmUPnPProblem;
							UPnPProblem();
							return true;
						}
					}
				}

				///
				///		Settings are configured successfully
				///
				///		Show the finish and exit button
				labelMessageLast.Visible = false;
				linkLabelAdditionalHelp.Visible = false;
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_209");
				labelMessage.Text = ResourceReader.GetString("str_210");
				buttonExit.Visible = false;

				buttonFinish.Visible = true;
				buttonFinish.Enabled = true;

				///		Detect If there is already connection to the AP
				///
				///		if yes, string address of that AP
				///
				IsWiFiCardAvailable(ref m_sWiFiCardName, true);

				// The tip appears only when m_sHomeNetworkSSID is non-empty. The SSID is wrapped
				// in quotes with spaces, so MyNet becomes  "MyNet"  inside str_214's placeholder.
				if (m_sHomeNetworkSSID != null
					&& m_sHomeNetworkSSID.Length != 0)
				{
					DisplayTipMessage(string.Format(ResourceReader.GetString("str_214"),
						" \"" + m_sHomeNetworkSSID + "\" " ));
				}

				buttonFinish.Focus();

				///		Is this new connection for HAVA Player
				///
				checkBoxHAVAPlayer.Checked = false;
				labelRemoteHAVAID.Visible = false;

				///		Different panel gets displayed. for HAVALight
				///
				///		Always make this as Required Remote HAVA
				///
				panelHAVAPLayer.Visible = true;
				checkBoxHAVAPlayer.BringToFront();

				///		Set only if client exists
				///
				if (m_strClientPath.Length != 0)
				{
					checkBoxHAVAPlayer.Enabled = true;
					checkBoxHAVAPlayer.Checked = true;
				}
				else
					checkBoxHAVAPlayer.Enabled = false;

				///
				///		Define the own behaviour
				///
				if (buttonNext.Enabled == true)
					buttonNext.Select();


				SetDialogID(102);
				m_Setuplocation = SetupLocation.enmRemoteViewingSuccessfully;

				///		Decide the Help messages
				helpProvider1.SetHelpKeyword(this, "success.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}
			return true;
		}
		/// <summary>
		/// Handles Next on the selection page. If the chosen combo box has no selection, it turns
		/// the hint red, focuses the combo box and returns true, which keeps the user on the page.
		/// A new device is reached in access-point mode through ConnectToSSID. A configured device
		/// goes to Network_Login when m_ConfigureHAVADevice.Configured is true, and to
		/// ConfigureNetwork otherwise.
		/// </summary>
		private Boolean CheckSelectHAVAInputs()
		{
			try
			{
				//	
				//	Either Use Computer to Configure OR Configured HAVA Devices
				//
				if (radioButtonConfigureNewHAVA.Checked == true)
				{
					if (-1 == comboBoxHAVASSIDs.SelectedIndex)
					{
						labelMessage2.ForeColor = Color.Red;
						makeSubstringBold(labelMessage2, labelBold, ResourceReader.GetString("str_next"));
						comboBoxHAVASSIDs.Focus();

						return true;
					}
					//	Jaldi Light can only configure thru RAP.
					//	Connect to HAVA AP
					m_ConfigureHAVADevice.HAVAName = comboBoxHAVASSIDs.Text;
					// AccessPointMode true means the PC joins the device's own access point; the
					// configured-device branch below starts with it false.
					m_ConfigureHAVADevice.AccessPointMode = true;
					m_ConfigureHAVADevice.Reconnecting = false;

					return ConnectToSSID(comboBoxHAVASSIDs.Text);
				}
				else if (radioButtonConfiguredHAVAs.Checked == true)
				{
					if (-1 == comboBoxConfiguredDevices.SelectedIndex)
					{
						labelMessage2.ForeColor = Color.Red;
						makeSubstringBold(labelMessage2, labelBold, ResourceReader.GetString("str_next"));
						comboBoxConfiguredDevices.Focus();
						return true;
					}

					//	reset flags
					m_ConfigureHAVADevice.HAVAName = comboBoxConfiguredDevices.Text;
					m_ConfigureHAVADevice.AccessPointMode = false;
					m_ConfigureHAVADevice.Reconnecting = false;

					if (null == m_sWiFiCardName)
						IsWiFiCardAvailable(ref m_sWiFiCardName, false);

					string sSSID = null;
					// After this line m_sWiFiCardName is never null, so the next check always
					// passes and an empty card name can reach GetActiveSSID.
					if (null == m_sWiFiCardName)	m_sWiFiCardName = "";

					if (null != m_sWiFiCardName)
						sSSID = m_HAVAConfig.GetActiveSSID(m_sWiFiCardName);

					// If the PC is already joined to an SSID containing m_strHAVASSIDText, that
					// SSID replaces the chosen name and access-point mode is turned on.
					if (null != sSSID && sSSID.Length > 0 && sSSID.IndexOf(m_strHAVASSIDText) != -1)
					{
						m_ConfigureHAVADevice.HAVAName = sSSID;
						m_ConfigureHAVADevice.AccessPointMode = true;
					}
					//	Check to see if this HAVA device is available, if not select HAVA Menu
					//
					//		HAVA Unit already configured?
					if (CheckHAVAAvailable(false, true) == true)
					{
						bool bConfigured = false;
						// Configured is updated only when both CheckHAVAAvailable and
						// IsHAVAConfigured succeed. Otherwise it keeps its earlier value, and that
						// value chooses the branch below.
						if (true == IsHAVAConfigured(ref bConfigured))
						{
							//	Set the default password
							textBoxVideoPassword.Text = m_HAVADefaultPassword;
							m_ConfigureHAVADevice.Configured = bConfigured;
						}
					}

					if (true == m_ConfigureHAVADevice.Configured)
					{
						Network_Login();
					}
					else
					{
						//	Jaldi Light can only configure thru RAP. Connect to RAP first.
						//	Configure new HAVA
						ConfigureNetwork();
					}
				}
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}
			return true;
		}
		/// <summary>
		/// Builds the page shown from TryConnectToSSID when a device could not be reached and more
		/// than one candidate exists. Back gets the focus so the user can return to the list. It
		/// always returns true.
		/// </summary>
		private Boolean SelectAnotherHAVA()
		{
			try
			{
				///		This is the new design to support multiple HAVAs

				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_217");
				labelMessage.Text = ResourceReader.GetString("str_218");
				labelMessage2.Text = ResourceReader.GetString("str_219");
				labelMessage2.Visible = true;
				makeSubstringBold(labelMessage2, labelBold, ResourceReader.GetString("str_back"));

				///		Show the 'Cancel' button
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonBack.Visible = true;

				buttonExit.Enabled = true;
				buttonBack.Enabled = true;
				buttonBack.Focus();

				SetDialogID(82);

				m_Setuplocation = SetupLocation.enmSelectAnotherHAVA;
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}
			return true;
		}
		/// <summary>
		/// Builds the device selection page. It lists scanned SSIDs that contain m_strHAVASSIDText
		/// and all known wireless devices, and selects the first item in each list that has one.
		/// Each radio button is enabled only when its count field is non-zero. It always returns
		/// true.
		/// </summary>
		private Boolean SelectHAVA()
		{
			//	Either Use Computer to Configure OR
			//	Configured HAVA Devices
			//
			try
			{
				///		This is the new design to support multiple HAVAs
				InitializeControls();

				labelTitle.Text = ResourceReader.GetString("str_221");
				labelMessage.Text = ResourceReader.GetString("str_222");
				labelMessage2.Text = ResourceReader.GetString("str_224");
				labelMessage2.Visible = true;
				makeSubstringBold(labelMessage2, labelBold, ResourceReader.GetString("str_next"));

				///		Show the 'Cancel' button
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;
				buttonBack.Visible = true;

				buttonExit.Enabled = true;
				buttonBack.Enabled = true;
				buttonNext.Enabled = true;

				panelHAVASelect.BringToFront();
				panelHAVASelect.Visible = true;

				comboBoxHAVASSIDs.Items.Clear();
				// The index is a uint that is cast to int for the lookup; an empty list adds
				// nothing and leaves SelectedIndex at -1, which CheckSelectHAVAInputs treats as no
				// selection.
				for (uint j = 0; j < m_arrstrSSIDs.Count; ++j)
				{
					String strSSID = m_arrstrSSIDs[(int)j].ToString();
					if (strSSID.IndexOf(m_strHAVASSIDText) != -1)
					{
						comboBoxHAVASSIDs.Items.Add(strSSID);
					}
				}

				if (0 != comboBoxHAVASSIDs.Items.Count)
					comboBoxHAVASSIDs.SelectedIndex = 0;

				comboBoxConfiguredDevices.Items.Clear();
				for (uint j = 0; j < m_arrstrHAVAWirelessDevices.Count; ++j)
				{
					String strSSID = m_arrstrHAVAWirelessDevices[(int)j].ToString();
					comboBoxConfiguredDevices.Items.Add(strSSID);
				}

				if (0 != comboBoxConfiguredDevices.Items.Count)
					comboBoxConfiguredDevices.SelectedIndex = 0;

				if (0 == m_iFindHAVAs)
					radioButtonConfiguredHAVAs.Enabled = false;
				else
					radioButtonConfiguredHAVAs.Enabled = true;

				if (0 == m_iScanHAVASSIDs)
					radioButtonConfigureNewHAVA.Enabled = false;
				else
					radioButtonConfigureNewHAVA.Enabled = true;

				// The new-device option is chosen whenever m_iFindHAVAs is 0, and each combo box
				// is enabled to match the checked radio button so only one list can be used at a
				// time.
				if (0 == m_iFindHAVAs)
				{
					radioButtonConfigureNewHAVA.Checked = true;

					bool bNew = radioButtonConfigureNewHAVA.Checked;
					comboBoxHAVASSIDs.Enabled = bNew;
					comboBoxHAVASSIDs.Focus();
					comboBoxConfiguredDevices.Enabled = !bNew;
				}
				else
				{
					radioButtonConfiguredHAVAs.Checked = true;
					bool bOld = radioButtonConfiguredHAVAs.Checked;
					comboBoxHAVASSIDs.Enabled = !bOld;
					comboBoxConfiguredDevices.Enabled = bOld;
					comboBoxConfiguredDevices.Focus();
				}

				if (buttonNext.Enabled == true)
					buttonNext.Select();

				SetDialogID(81);
				m_Setuplocation = SetupLocation.enmSelectHAVA;

				helpProvider1.SetHelpKeyword(this, "selecthava.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}
			return true;
		}
		/// <summary>
		/// Shows the connecting page and reads the license status. A true flag from
		/// GetHavaLicenseStatus marks the device Locked; otherwise, a non-empty license string
		/// marks it TemporaryUnlocked. A locked device with a download value in the registry gets a
		/// message box and a return to Welcome. Every other case, including a locked device with no
		/// such value, starts the ConnectToHAVA background thread and timerCheckHAVA.
		/// </summary>
		public Boolean ConnectingToHAVADevice()
		{
			try
			{
				InitializeControls();
				labelTitle.Text = ResourceReader.GetString("str_225");
				labelMessage.Text = ResourceReader.GetString("str_227");

				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonRetry.Visible = true;

				buttonExit.Enabled = true;
				buttonExit.Focus();
				SetDialogID(95);
				m_Setuplocation = SetupLocation.enmConnectingToHAVADevice;
				bitmapButtonHelp.Visible = false;

				// Unlocked is the default, so a failed status or license query lets the connection
				// go ahead.
				m_HavaStatus = enmHavaLockStatus.enmHavaStatus_Unlocked;

				bool bStatus;
				bool bLicense = false;
				bStatus = m_HAVASrvConfig.GetHavaLicenseStatus(ref bLicense);

				if (true == bStatus)
				{
					if (true == bLicense)
					{
						LogErrorTrace("HAVA Status Locked");
						m_HavaStatus = enmHavaLockStatus.enmHavaStatus_Locked;
					}
					else
					{
						String sLicense = "";
						bStatus = m_HAVASrvConfig.GetHavaLicense(ref sLicense, ref bLicense);

						if (true == bStatus)
						{
							if (sLicense.Length > 0)
							{
								LogErrorTrace("HAVA Status Unlocked (forced unlocked)");
								m_HavaStatus = enmHavaLockStatus.enmHavaStatus_TemporaryUnlocked;
							}
							else
							{
								LogErrorTrace("HAVA Status Unlocked (normal)");
								m_HavaStatus = enmHavaLockStatus.enmHavaStatus_Unlocked;
							}
						}
					}
				}

				if (enmHavaLockStatus.enmHavaStatus_Locked == m_HavaStatus)
				{
					///  Download Jaldi Light Information.
					///

					///  Get the Registry URLs

					Microsoft.Win32.RegistryKey HavaRegistry = Microsoft.Win32.Registry.CurrentUser;
					// Reads a value under HKCU\Software\ followed by m_strHavaSetupWizardRootKey.
					// A missing key or value leaves strLight empty, and in that case the
					// connection goes ahead.
					string subkey = "Software\\" + m_strHavaSetupWizardRootKey;
					Microsoft.Win32.RegistryKey HavaRegSubkey;
					String strLight = "";


					HavaRegSubkey = HavaRegistry.OpenSubKey(subkey);

					if (null != HavaRegSubkey)
					{
						string regKey = "JaldiLightDownloadURL";
						object regObj;
						regObj = HavaRegSubkey.GetValue(regKey);

						if (regObj != null)
						{
							strLight = (String)regObj;
						}
						else
						{
							LogErrorTrace("DownloadURL information not available.");
						}
					}
					else
					{
						LogError("Unable to open Registry Subkey for DownloadURL information.");
					}

					// The value is only tested for length; it is not passed to the message box.
					if (strLight.Length > 0)
					{
						MelnoroMessage.LearningBox LearnMain = new MelnoroMessage.LearningBox();
						LearnMain.Initialize(ResourceReader.GetString("str_632"), ResourceReader.GetString("wizard_name"), MelnoroMessage.LearningBox.enmButtons.enmMode4);
						LearnMain.StartPosition = FormStartPosition.CenterScreen;
						LearnMain.ShowDialog();

						m_Setuplocation = SetupLocation.enmWelcomeStep;

						Welcome();
						return true;
					}
				}

				// The stage is set before the thread starts, so it is already in place when
				// ConnectToHAVA begins to run.
				m_HAVAConfigurationStages = HAVAConfigurationStages.enmConnectToHAVA;

				m_thdConnectToHAVA = new Thread(new ThreadStart(ConnectToHAVA));
				//	initialize background thread.
				m_thdConnectToHAVA.IsBackground = true;
				m_thdConnectToHAVA.Start();

				timerCheckHAVA.Start();
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}
			return true;
		}

		/// <summary>
		/// Logs the SSID and hands off to ConnectingToHAVADevice without otherwise using it. It
		/// always returns true.
		/// </summary>
		private Boolean ConnectToSSID(String strHAVASSID)
		{
			try
			{
				LogTrace("Connecting to SSID");
				LogTrace(strHAVASSID);

				ConnectingToHAVADevice();
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}
			return true;

		}

		private Boolean ConnectToSpecificSSID(String strHAVASSID)
		{
			// Function is Called after waiting to Associate with a new re-configured AP
			// So in this case just use the ssid only for connection
			// If succesfull then just wait for IP address.

			try
			{
				// Returns ConnectToAccessPoint's result, or true if that call throws.
				return ConnectToAccessPoint(strHAVASSID);
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}
			return true;
		}

		///		This function just try to do two things
		//
		/// connect to SSID
		/// successful connection then state for IP and return
		/// 
		/// OR
		/// 
		/// not successful then exit
		private Boolean TryConnectToSSID(String strHAVASSID)
		{
			try
			{
				// When the PC joins the SSID, the outcome depends on TCPIPConnect, not on the
				// result of ValidateConnection. If TCP/IP fails, the PC rejoins m_strHomeNetwork
				// and the user is sent on by candidate count. For example, m_iFindHAVAs=1 and
				// m_iScanHAVASSIDs=0 sum to 1 and call HAVAReset, a sum of 2 or more calls
				// SelectAnotherHAVA, and 0 does neither.
				if (CheckPCConnectedToAccessPoint(strHAVASSID, true) == true)
				{
					///		Start validating the current connection
					///
					LogTrace("DHCP Address validation");
					ValidateConnection(true);

					Console.Write(m_HAVAIPAddresss);
					LogTrace(m_strHAVAGateway);

					LogTrace("Connect HAVA with TCPIP");
					if (true == TCPIPConnect(false))
					{
						LogTrace("Configuring HAVA");
						ConfigureNetwork();
					}
					else
					{
						ConnectToAccessPoint(m_strHomeNetwork);
						/// If HAVA v2.0 and m_iFindHAVAs is selected, then Go back to
						/// Select HAVA page.
						if (1 == (m_iFindHAVAs + m_iScanHAVASSIDs))
						{
							HAVAReset();
						}
						else if (1 < (m_iScanHAVASSIDs + m_iFindHAVAs))
						{
							SelectAnotherHAVA();
						}
					}
				}
				else
				{
					// m_FromFindHAVAs is set and WZCCommand(true) is called before the failure
					// page is built.
					m_FromFindHAVAs = true;

					WZCCommand(true);
					LogTrace("Connection To HAVA Access Point failed");
					HAVASSIDAcessPointConnectionFailed();
				}
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}
			return true;

		}

		/// <summary>
		/// Sets the stage to obtaining an IP address, renews the Wi-Fi card's address and returns
		/// ValidateConnection's result. A false from RenewIPAddress stops it early. RenewIPAddress
		/// returns true when the card is not connected, so validation still runs in that case.
		/// </summary>
		private Boolean CheckConnectToSSID(String strHAVASSID)
		{
			try
			{
				Boolean bWiFiConnected = true;

				m_HAVAConfigurationStages = HAVAConfigurationStages.enmObtainingIPAddress;

				///  	Renew IP address
				LogTrace("Renew IP address");
				m_bConnectingToHAVA = RenewIPAddress(true, ref bWiFiConnected);
				if (false == m_bConnectingToHAVA)
					return false;

				///		Start validating the current connection
				///
				LogTrace("DHCP Address validation");
				return ValidateConnection(true);
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
			}
			return true;
		}

		/// <summary>
		/// Renews or releases the Wi-Fi card's address according to bRenew. It finds the card name
		/// once and caches it in m_sWiFiCardName. A card that is not connected gives bWiFiConnected
		/// false and a return of true. Failing to get the card ID or a failed IPAddress call
		/// returns false. On success it clears the ARP cache and sets bWiFiConnected true.
		/// </summary>
		private Boolean RenewIPAddress(Boolean bRenew, ref Boolean bWiFiConnected)
		{
			try
			{
				bWiFiConnected = false;

				if (null == m_sWiFiCardName)
				{
					string sName = null;
					IsWiFiCardAvailable(ref sName, false);

					m_sWiFiCardName = sName;
					LogTrace("WiFiCard Name");
					LogTrace(sName);
				}

				if (IsWiFiCardConnected(m_sWiFiCardName))
				{
					string sCommString = null;

					//	attempt to GetWiFiCardID() 10 times before giving up
					//
					Int32 nAttempts = 10;
					// Makes up to ten GetWiFiCardID calls with 500 ms sleeps between them. The
					// pre-decrement makes a tenth failure leave nAttempts at 0, which returns
					// false. Success on the tenth call leaves it at 1 and the method continues.
					while (!GetWiFiCardID(m_sWiFiCardName, ref sCommString) && 0 < (--nAttempts))
					{
						LogTrace("RenewIPAddress::GetWiFiCardID(" + m_sWiFiCardName + ") failed");
						System.Threading.Thread.Sleep(500);
					}

					if (nAttempts < 1)
						return false;


					if (bRenew)
					{
						LogTrace("Renewing the IP addess of Wi Fi card");
					}
					else
					{
						LogTrace("Releasing the IP addess of Wi Fi card");
					}

					if ( false == IPAddress(bRenew,sCommString))
						return false;

					LogTrace("Clearing the ARP cache");
					// The ARP cache is cleared only after a successful IPAddress call, so stale
					// address mappings do not outlive the address change.
					ClearARP(null);

					bWiFiConnected = true;
				}
				else
				{
					bWiFiConnected = false;
					return true;
				}
			}
			catch (Exception Exp)
			{
				LogTrace(Exp.Message);
				LogError(Exp);
				return false;
			}
			return true;
		}
	}

}
