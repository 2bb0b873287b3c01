/*
 * Gathers the streaming box's settings into the wizard's information tabs and joins the PC to the
 * box's Wi-Fi access point over TCP/IP. GetInfoTabDetails opens the server link first and then
 * runs each tab filler in turn. The status and audio/video fillers read from the box and its
 * capture device into m_str fields, then rebuild listViewStatus and listViewAudioVideo from those fields. The
 * access point path sets the Wi-Fi card to infrastructure mode and joins the box's SSID. It waits
 * for an IP address and then calls TCPIPConnect, which drops any earlier m_HAVAConfig session
 * before opening a new one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;



using System.Security.Permissions;
using System.Management;
using System.Threading;
using System.Diagnostics;
using System.Net.Sockets;
using FlatTabControl;
using System.Collections.Generic;

namespace HAVAFullSetup
{
    public partial class Form1 : System.Windows.Forms.Form,IMessageFilter
    {
        /// <summary>
        /// Reads the box ID and key, stores them upper-cased in m_strHAVABoxID and m_strHAVABoxKey,
        /// and looks up a friendly name for the box. It returns false only when there is no config
        /// object or the ID or key comes back null or empty. A failed GetHavaIDKey call, a failed
        /// lookup or an exception still returns true.
        /// </summary>
        bool GetHAVAIDKey()
        {
            try
            {

                // Both strings start empty so they are never null when passed by reference to
                // GetHavaIDKey.
                string  strUserKey = "";
                string  strUserID  = "";
                if (null == m_HAVASrvConfig)
                    return false;
			    if (m_HAVASrvConfig.GetHavaIDKey(ref strUserID, ref strUserKey))
                {
                    // A successful call can still hand back null or empty strings, so both cases
                    // count as no valid ID.
                    if ((null == strUserID) || (null == strUserKey))
                    return false;                   
                    if ((strUserID.Length ==0 ) || (strUserKey.Length==0))
                    return false;
                        
                    // The upper-cased forms with dashes are kept in the fields, while the local
                    // copies below have the dashes removed for the server query.
                    m_strHAVABoxID  = strUserID.ToUpper();
                    m_strHAVABoxKey = strUserKey.ToUpper();
                    // HAVA ID and Key is valid
                    strUserID  = m_strHAVABoxID.Replace("-","");
                    strUserKey = m_strHAVABoxKey.Replace("-","");
           
                    // Asks the remote central server for the friendly name using the dash-free ID
                    // and key; for example "AB-12" is sent as "AB12".
                    if (false == m_RemViewClass.GetInfo(m_strRemoteCentralServerIP,strUserID , strUserKey, 
                        ref m_strRemoteFriendlyName,ref m_strRemoteFriendlyNameComment))
                    {
                        LogError("Error Getting GetInfo m_RemViewClass");
                    }
                    else if ((m_strRemoteFriendlyName!=null) && (m_strRemoteFriendlyName.Length!=0))
                    {
                        // A non-empty name from the server becomes the box's remote name. The
                        // empty-name branch below leaves m_strHAVARemoteName as it was.
                        m_strHAVARemoteName = m_strRemoteFriendlyName;
                    }
                    else
                    {
                        //HAVA might be offline or server is down
                        // Check the HAVA friendly name
                        m_strRemoteFriendlyName = m_HAVASrvConfig.GetName();
                        // GetName can return null, and m_strRemoteFriendlyName is normalised to an
                        // empty string so later string use does not hit null.
                        if (null == m_strRemoteFriendlyName)
                        {
                            m_strRemoteFriendlyName = "";
                        }
                    }
                }
               
            }
            catch (System.Exception exc)
            {
                // Errors are logged and swallowed, so the method still returns true after an
                // exception.
                LogTrace(exc.Message);
                LogError(exc);
            }
            return true;
        }

        #region Information Tab
        /******************************************************************
         * Method:    GetStatusTabInformation
         * Desc:      Initailize the Information tab to controls
         * Parameter: void            
         * Returns:   bool
         * *****************************************************************/
        bool GetStatusTabInformation()
        {
            // Any exception is logged and the method still returns true, so callers cannot tell a
            // partial fill from a full one.
            try
            {
                bool bConfigured = false;
                // bConfigured stays false if IsConfigured does not set it, so the row then shows
                // m_strNo.
                IsConfigured(ref bConfigured);
                if (bConfigured)
                {
                    m_strHAVAStatusConfigured   = m_strYes;
                }
                else
                {
                    m_strHAVAStatusConfigured   = m_strNo;
                }

                // A fresh status struct is filled by reference. If GetHavaStatus fails, the client
                // counts and Internet access keep their earlier values.
                HAVASrvConfigLib.hvc_status hvcStatus = new HAVASrvConfigLib.hvc_status();
                if (m_HAVASrvConfig.GetHavaStatus(ref hvcStatus))
                {
                    // local_cnc and p2p_cnc are counts of local and peer-to-peer clients, shown as
                    // plain decimal strings.
                    m_strActiveLocalClients  = hvcStatus.local_cnc.ToString();
                    m_strHAVAActiveRemoteClients = hvcStatus.p2p_cnc.ToString();
                    // P2P session states are folded into a yes/no Internet Access value. Any state
                    // not listed here leaves m_strInternetAccess unchanged.
                    switch (hvcStatus.p2p_status)
                    {		
                        case (int)P2P_SESSION_STATUS.P2P_SESSION_IDLE:				
                        case (int)P2P_SESSION_STATUS.P2P_SESSION_DISCONNECTED:				
                        case (int)P2P_SESSION_STATUS.P2P_SESSION_FAILED:				
                        {
                            // Idle, disconnected and failed sessions all mean no current link to
                            // the remote server.
                            m_strInternetAccess   = m_strNo;
                            break;
                        }
                        case (int)P2P_SESSION_STATUS.P2P_SESSION_REGISTERING:				
                        case (int)P2P_SESSION_STATUS.P2P_SESSION_ACCEPTING:				
                        case (int)P2P_SESSION_STATUS.P2P_SESSION_CONNECTING:				
                        case (int)P2P_SESSION_STATUS.P2P_SESSION_CONNECTED:				
                        {
                            // A session that is registering, accepting, connecting or connected
                            // counts as having Internet access, even before it is fully connected.
                            m_strInternetAccess   = m_strYes;
                            break;
                        }
                    }
                }

                
                listViewStatus.GridLines = true;
                // The list is cleared before filling so that calling the method again does not add
                // duplicate rows.
                listViewStatus.Items.Clear();
                ; // clean before filling
		        // Each row pairs a localized label from ResourceReader with the value gathered
		        // above; -1 means the row has no image.
		        ListViewItem listViewRemoteAccessStatus   = new ListViewItem(new string[]{	ResourceReader.GetString("str_518"), //HAVA is configured
                                                                                            m_strHAVAStatusConfigured},-1);   

                ListViewItem listViewLANAccessStatus      = new ListViewItem(new string[]{ResourceReader.GetString("str_505"), //Active Local Clients
                                                                                        m_strActiveLocalClients},-1);   

                ListViewItem listViewHAVAActiveRemoteClient = new ListViewItem(new string[]{ResourceReader.GetString("str_506"), //Active Remote Clients
                                                                                            m_strHAVAActiveRemoteClients},-1);   

                ListViewItem listViewInternetAccessStatus   = new ListViewItem(new string[]{ResourceReader.GetString("str_507"), //Internet Access
                                                                                            m_strInternetAccess},-1);   
                listViewStatus.Items.AddRange(    new ListViewItem[]{  listViewRemoteAccessStatus,
                                                          listViewHAVAActiveRemoteClient,
                                                          listViewInternetAccessStatus});           
            }
            catch (System.Exception exc)
            {
                LogTrace(exc.Message);
                LogError(exc);
            }
            return true;
        }

        bool GetCountryFromInstallationLocale()
        {
	        // Maps the user's installation language to a country name using two parallel arrays
	        // that share one index.
	        string[] strInstallLangId = new string[]{	"en-US",
                                                        "de-DE",
                                                        "es-ES",
                                                        "fr-FR",
                                                        "it-IT",
                                                        "nl-NL" } ;
             
            string[] strCountry = new string[] {  "United States",
                                                  "Germany",
                                                  "Spain",
                                                  "France",
                                                  "Italy",
                                                  "Netherland" };
        
	        // The language string must match an entry exactly, including case, for a country to be
	        // found.
	        string strCurInstallLangId = sGetUserSelectedLangFromRegistry();
	        int i;
	        // The loop stops at the first match, leaving i as the shared index; for example
	        // "fr-FR" stops at i = 3, which selects "France".
	        for (i = 0; i < strInstallLangId.Length; i++)
	        {
		        if (strCurInstallLangId == strInstallLangId[i])
			        break;
	        }
	        // i equals the array length only when nothing matched. In that case the country is
	        // cleared and false is returned.
	        if (i == strInstallLangId.Length)
	        {
		        m_strHAVACountry = "";
		        return false;
	        }
	        m_strHAVACountry = strCountry[i];
	        return true;
        }

        // New display names for inputs are used
        string GetLocalizedDeviceInput(string sDeviceInput)
        {
            // Turns a device's internal input name into its localized display text. The case
            // labels must be compile-time constants, so the m_str...Input fields they use are
            // constants.
            string sLocalizedDeviceInput = string.Empty;
            switch (sDeviceInput)
            {
                case m_strScartComponentInput:
                    sLocalizedDeviceInput = ResourceReader.GetString("str_617");
                    break;
                case m_strScartCompositeInput:
                    sLocalizedDeviceInput = ResourceReader.GetString("str_618");
                    break;
                case m_strCompositeInput:
                    sLocalizedDeviceInput = ResourceReader.GetString("str_619");
                    break;
                case m_strComponentInput:
                    sLocalizedDeviceInput = ResourceReader.GetString("str_620");
                    break;
                case m_strSVideoInput:
                    sLocalizedDeviceInput = ResourceReader.GetString("str_621");
                    break;
                case m_strCoaxialRFInput:
                    sLocalizedDeviceInput = ResourceReader.GetString("str_622");
                    break;
                case m_strAVCompositeVideoInput:
                    sLocalizedDeviceInput = ResourceReader.GetString("str_630");
                    break;
                default:
                    // Names without a localized entry, such as "Composite1", are returned
                    // unchanged.
                    sLocalizedDeviceInput = sDeviceInput;
                    break;
            }  
            return sLocalizedDeviceInput;
        }

        /******************************************************************
         * Method:    GetAudioVideoTabInformation
         * Desc:      Initailize the Information tab to controls
         * Parameter: void            
         * Returns:   bool            
         * *****************************************************************/
        bool GetAudioVideoTabInformation()
        {
            // Opens the capture device and the box config, reads inputs, tuner mapping, country,
            // video standard, channel and the IR device, then rebuilds listViewAudioVideo. It returns false
            // only when the second config object fails to initialise or the TV format cannot be
            // read; other failures are logged and it returns true.
            try
            {
                MnsmtdRecdr.CMonsnRecorderClass       recordContrl;
                HAVASrvConfigLib.ConfigHAVASrvClass   m_HAVAConfig;
                int count;

                // The recorder needs the install folder, default mode and device ID set before
                // Init, and Init binds its preview to pictureBoxPreview's window handle.
                recordContrl = new MnsmtdRecdr.CMonsnRecorderClass();
                recordContrl.SetInstallFolderPath(Application.StartupPath);
                m_HAVAConfig = new HAVASrvConfigLib.ConfigHAVASrvClass();
                recordContrl.ModeDefault = MnsmtdRecdr.MMRECMODE.MMRECMODE_PREVIEW;
                recordContrl.DefaultDeviceID = m_strDeviceName;		
                recordContrl.Init(pictureBoxPreview.Handle.ToInt32());

                recordContrl.GetVideoProc(m_strDeviceName);

                // Setting Mode to preview after Init starts the recorder, so the device queries
                // below run against a live device.
                recordContrl.Mode = MnsmtdRecdr.MMRECMODE.MMRECMODE_PREVIEW; // start recorder

                // show countries
                m_strCountriesCode.Clear ();
                // The country name and country code lists are cleared together and filled in the
                // same order, so index k in one matches index k in the other.
                m_arrCountryCodes.Clear ();

                count = recordContrl.CountryCount ();
                // m_CountryCodes is re-sized to the device's country count here, but this loop
                // fills the two lists rather than this array.
                m_CountryCodes = new uint[count];
                MnsmtdRecdr.MMTVContryInfo tvCountry; 
                for(uint i=0; i < count; i++)
                {
	                // The struct is reset before each call so a failed CountryInfo adds an empty
	                // name and code 0 instead of the previous entry.
	                tvCountry.m_szCountryName="";
	                tvCountry.m_ulCountryCode = 0;
	                recordContrl.CountryInfo (i,out tvCountry);
	                m_strCountriesCode.Add((object)tvCountry.m_szCountryName);
	                m_arrCountryCodes.Add((object)tvCountry.m_ulCountryCode);
                }
                object videoInputItf;
                // The interface found for the capture device is what the IR interface is built on,
                // so FindInterface must run before InitIRInterface.
                recordContrl.FindInterface (m_strDeviceName,out videoInputItf);
                if (false == m_HAVAConfig.InitIRInterface(videoInputItf))
                    LogError("InitIRInterface Failed");
                if (false == m_HAVAConfig.GetTunerItf ())
                    LogError("GetTunerItf Failed");
                // -1 means no tuner mapping is known, and every mapping step below is skipped in
                // that case.
                int iInputTunerMapping = -1;
                if (false == m_HAVAConfig.GetTunerMap (ref iInputTunerMapping))
                {
                    m_strTVTunerMapping = "";
                }
                string inputList = "";
                string initialInput = "";
                // 65535 is the no-input marker; any value of 255 or more is treated as no current
                // input.
                uint iCurRdInput = 65535; //no input initial
                uint list_pos;
                // get initial input
                recordContrl.GetDeviceInput(MnsmtdRecdr.MMDeviceInputType.MMDT_VIDEO, out iCurRdInput);
                // When the device reports no current input, the tuner mapping picks a list
                // position. Mapping 1 gives 0, 2 gives 1, and 3, 4 or 5 give 2. Other mapping
                // values leave the no-input marker in place.
                if(255 <= iCurRdInput)
                {
                    if (-1 != iInputTunerMapping)
                    {
                        switch (iInputTunerMapping)
                        {
                            case 1:	//Composite
                                iCurRdInput = 0;
                                break;
	  	    
                            case 2:	//S-Video
	  	                        iCurRdInput = 1;
	  	                        break;

                            case 3:	//Component
                            case 4:	//SCART RGB
                            case 5:	//Scart Composite
                                iCurRdInput = 2;
                                break;
                        }
                    }		            
                }

                // Walks every video input once to build the comma-separated input list, find the
                // current input's display name and match the tuner mapping to an input.
                uint Count = recordContrl.DeviceInputCount(MnsmtdRecdr.MMDeviceInputType.MMDT_VIDEO);
	            for (list_pos = 0; list_pos < Count; ++list_pos)
                {
                    MnsmtdRecdr.MMDeviceInputInfo inputInfo = new MnsmtdRecdr.MMDeviceInputInfo();
                    recordContrl.DeviceInputGetInfo(MnsmtdRecdr.MMDeviceInputType.MMDT_VIDEO, list_pos, out inputInfo);
                    // Without a tuner, the coaxial/RF input is left out entirely, including from
                    // the tuner mapping checks below.
                    if ((!m_bTunnerAvailable) && (m_strCoaxialRFInput == inputInfo.m_szInputName))   
                        continue;
                    // The SCART model shows only its SCART composite, SCART component and AV
                    // composite inputs. Any other name is left out of the list.
                    if (m_bScartVersion)
                    {
                        if ((inputInfo.m_szInputName == m_strCoaxialRFInput) || (inputInfo.m_szInputName == m_strSVideoInput))
                        {
                            //Skip Coaxial/RF and S-Video in the input list
                        }
	                    else if (inputInfo.m_szInputName == m_strScartCompositeInput)
	                    {
		                    // Each listed input is followed by " , ", and the last separator is
		                    // trimmed after the loop.
		                    inputList += GetLocalizedDeviceInput(m_strScartCompositeInput) + " , ";
		                    // list_pos counts every device input, including skipped ones, so it is
		                    // compared directly with the device's current input index.
		                    if(iCurRdInput == list_pos)
			                    initialInput = GetLocalizedDeviceInput(m_strScartCompositeInput);
	                    }
	                    else if (inputInfo.m_szInputName == m_strScartComponentInput)
	                    {
		                    inputList += GetLocalizedDeviceInput(m_strScartComponentInput) + " , ";
		                    if(iCurRdInput == list_pos)
			                    initialInput = GetLocalizedDeviceInput(m_strScartComponentInput);
	                    }
	                    else if (inputInfo.m_szInputName == m_strAVCompositeVideoInput)
	                    {
		                    inputList += GetLocalizedDeviceInput(m_strAVCompositeVideoInput) + " , ";
		                    if(iCurRdInput == list_pos)
			                    initialInput = GetLocalizedDeviceInput(m_strAVCompositeVideoInput);
	                    }
                    } 
                    else
                    {
                        // On the non-SCART model every input is listed except "Composite2" and RGB
                        // video, and "Composite1" is shown under the composite display name.
                        if (("Composite2" == inputInfo.m_szInputName) || (m_strRGBVideoInput == inputInfo.m_szInputName))
                        {
                            //Skip Composite2 and RGB Video in the input list
                        }
                        else if ("Composite1" == inputInfo.m_szInputName)
	                    {
		                    inputList += GetLocalizedDeviceInput(m_strCompositeInput) + " , ";
                        }
                        else
                        {
                            inputList += GetLocalizedDeviceInput(inputInfo.m_szInputName) + " , ";
                        }

                        // The current-connection name is set even for inputs left out of the list
                        // above, so a skipped input can still appear as the current connection.
                        if (iCurRdInput == list_pos)
	                    {
                            if ("Composite1" == inputInfo.m_szInputName)
			                    initialInput = GetLocalizedDeviceInput(m_strCompositeInput);
                            else
                                initialInput = GetLocalizedDeviceInput(inputInfo.m_szInputName);
	                    }
                    }
                    // The tuner mapping codes used here are 0 for coaxial/RF, 1 for composite, 2
                    // for S-Video and 3 for component. When the input name matches the code,
                    // m_iHAVASelectedInput and the mapping text are set.
                    if(-1 != iInputTunerMapping)
                    {
	                    if (inputInfo.m_szInputName == m_strCompositeInput)
	                    {	// Support Composite for handling the Kernel-Streaming channel.
		                    // On the SCART model, mapping 1 is shown with the SCART composite name
		                    // instead of the device's own input name.
		                    if (1 == iInputTunerMapping)
		                    {
			                    m_iHAVASelectedInput = 1;
                                if (!m_bScartVersion)
                                    m_strTVTunerMapping = GetLocalizedDeviceInput(inputInfo.m_szInputName);
                                else
                                    m_strTVTunerMapping = GetLocalizedDeviceInput(m_strScartCompositeInput);
		                    }
	                    }
                        else if (inputInfo.m_szInputName == "Composite1")
	                    {	// Support Composite for handling the Kernel-Streaming channel.
		                    if (1 == iInputTunerMapping)
		                    {
			                    m_iHAVASelectedInput = 1;
                                if (!m_bScartVersion)
                                    m_strTVTunerMapping = GetLocalizedDeviceInput(inputInfo.m_szInputName);
                                else
                                    m_strTVTunerMapping = GetLocalizedDeviceInput(m_strScartCompositeInput);
		                    }
	                    }
	                    else if (inputInfo.m_szInputName == m_strSVideoInput)
	                    {
		                    // S-Video has the same display name on both models, so no SCART branch
		                    // is needed here.
		                    if (2 == iInputTunerMapping)
		                    {
			                    m_iHAVASelectedInput = 2;
			                    m_strTVTunerMapping = GetLocalizedDeviceInput(inputInfo.m_szInputName);
		                    }
	                    }
	                    else if (inputInfo.m_szInputName == m_strComponentInput)
	                    {
		                    // On the SCART model, component mapping is shown with the SCART
		                    // component name.
		                    if (3 == iInputTunerMapping)
		                    {
			                    m_iHAVASelectedInput = 3;
                                if (!m_bScartVersion)
                                    m_strTVTunerMapping = GetLocalizedDeviceInput(inputInfo.m_szInputName);
                                else
                                    m_strTVTunerMapping = GetLocalizedDeviceInput(m_strScartComponentInput);
		                    }
	                    }
                        //Rev - 30 May 2008 - Fix for Default input selection
                        else if (inputInfo.m_szInputName == m_strCoaxialRFInput)
	                    {
                            // Mapping 0 selects the coaxial/RF input, which is only reached when a
                            // tuner exists.
                            if (0 == iInputTunerMapping)
		                    {
			                    m_iHAVASelectedInput = 0;
			                    m_strTVTunerMapping = GetLocalizedDeviceInput(inputInfo.m_szInputName);
		                    }
	                    }
                    }
                }
				
                // m_iHAVASelectedInput is replaced here by the type of the input at iCurRdInput,
                // overriding what the loop set. That value is later used to ask the box for the IR
                // device.
                MnsmtdRecdr.MMDeviceInputInfo info = new MnsmtdRecdr.MMDeviceInputInfo();
                recordContrl.DeviceInputGetInfo(MnsmtdRecdr.MMDeviceInputType.MMDT_VIDEO, iCurRdInput, out info);
                m_iHAVASelectedInput = (uint)GetHAVAInputType(info);

                // Removes two characters starting three from the end, which are the space and
                // comma of the final " , " separator. For example "A , B , " becomes "A , B ".
                if (inputList.Length != 0)
                    inputList = inputList.Remove(inputList.Length-3,2); //remove last comma	

                // The tuner mode starts as TV and is passed on to GetCountryIndex, which gives the
                // country name when a tuner exists.
                int tunerMode = (int)MnsmtdRecdr.MMTVTUNMODE.MMTVMODE_TV;
                uint tunerCountry = 0;
                bool bAutoSyncMode = false;
                if (false == GetTunerMode(ref m_HAVAConfig ,ref bAutoSyncMode,ref tunerMode, ref tunerCountry))
                {
                    LogErrorTrace("GetTunerMode failed");
                }
                string strCountry = "";
                // Without a tuner, the country comes from the installation language instead; an
                // unknown language leaves it empty.
                if (m_bTunnerAvailable)
                {
                    GetCountryIndex(tunerMode, ref strCountry);
                    m_strHAVACountry = strCountry;
                }
                else
                {
                    GetCountryFromInstallationLocale();
                }
                /*Get Video property*/
                m_arrWDMStandardCodes.Clear ();
                // The standard codes and standard names are filled in step, so an index found in
                // the code list selects the matching name.
                m_arrWDMStandardCodeNames.Clear();
                uint enumCnt = 0;
                recordContrl.VideoStandardCount(out enumCnt);
                for (uint i = 0; i < enumCnt; ++i)
                {
                    MnsmtdRecdr.MMVideoStandardInfo info2 = new MnsmtdRecdr.MMVideoStandardInfo();
                    recordContrl.VideoStandardGetInfo(i, out info2);
                    m_arrWDMStandardCodes.Add((object)info2.m_lVideoStd);
                    m_arrWDMStandardCodeNames.Add((object)info2.m_szVideoStdName);
                }
                // A second config object is set up with the device name and default password to
                // read the decoder's current TV format.
                HAVASrvConfigLib.ConfigHAVASrvClass HAVAConfig   = new HAVASrvConfigLib.ConfigHAVASrvClass();
                if (HAVAConfig.Init2 (m_strDeviceName, m_HAVAUser , m_HAVADefaultPassword))
                {
                    int iCurVideoStd = 0;
                    if (HAVAConfig.GetIAMAnalogVideoDecoderTVFormat (ref iCurVideoStd))
                    {
                        int pdwAvailableTVFormats = 0;
                        pdwAvailableTVFormats = iCurVideoStd;

                        // IndexOf returns -1 when the format is not listed. Cast to uint that
                        // becomes 4294967295, so the Count check fails and the video standard
                        // keeps its previous value.
                        list_pos = (uint)m_arrWDMStandardCodes.IndexOf((object)pdwAvailableTVFormats);
                        if (m_arrWDMStandardCodeNames.Count > list_pos)
                        {
                            m_strHAVAVideoStandard = m_arrWDMStandardCodeNames[(int)list_pos].ToString();
                        }
                    }
                    else
                    {
                        LogErrorTrace("Error Setting SetIAMAnalogVideoDecoderTVFormat");
                        // Returns before the rest of the tab is filled, so listViewAudioVideo keeps its old
                        // rows.
                        HAVAConfig.UnInit ();
                        return false;
                    }
                }
                else
                {
                    LogErrorTrace("Init of HAVASrvConfigLib failed");
                    return false;
                }

                // With no tuner the channel shows "N/A". If reading the channel fails, the
                // previous channel text is kept.
                if (m_bTunnerAvailable)
                {
                    int currChannel = 0;
                    if (true == GetCurrentSelectedChannel(ref m_HAVAConfig, ref currChannel))
                    {
                        m_strTVTunerChannel = currChannel.ToString();
                    }
                }
                else
                {
                    m_strTVTunerChannel = "N/A";
                }
                // Get device type
                uint deviceType = 0, deviceId = 0;
                HAVASrvConfigLib.tag_irb_devinfo devInfo = new HAVASrvConfigLib.tag_irb_devinfo();
                // Reads the IR device attached to the selected input. On success, the device ID is
                // stored first as a plain number and later rebuilt with its letter prefix.
                if (m_HAVAConfig.GetDeviceInfo2((int)m_iHAVASelectedInput, ref devInfo, ref deviceType, ref deviceId, true))
                {
                    m_stHAVADeviceCode = deviceId.ToString();
                    string strDeviceType = "";
                    string strDeviceChar = "";
                    // Get the device (IR/CEC) name 
                    bool bCECType = false;
                    // A device type and ID both of zero mean a CEC device, so the IR type, code
                    // and brand handling below is skipped.
                    if ((0==deviceId) && (0==deviceType))
                    {
                        // CEC details
                        bCECType = true; 
                    }
                    if (false == bCECType)
                    {
                        // If the type is not in the known table, the type name and letter-prefixed
                        // code are not set, and the code stays the plain ID.
                        if (GetIRdeviceTypeString((int)deviceType, ref strDeviceType, ref strDeviceChar))
                        {
                            m_strHAVADeviceType = strDeviceType;
                            m_stHAVADeviceCode = strDeviceChar;
                            // Pads the ID to four digits after the type letter; for example ID 7
                            // gives letter + "0007", ID 42 gives letter + "0042", and 1000 or more
                            // gets no padding.
                            if (deviceId < 10)
                            {
                                m_stHAVADeviceCode += "000";
                            }
                            else if (deviceId < 100)
                            {
                                m_stHAVADeviceCode += "00";
                            }
                            else if (deviceId < 1000)
                            {
                                m_stHAVADeviceCode += "0";
                            }
                            m_stHAVADeviceCode += deviceId.ToString();
                            //IR sending mode of the device
                            m_iSelectedIRKeyMode = devInfo.send_key_mode;
                            // Devices that send keys continuously get AXUM_IR_CODE_SUFFIX added to
                            // the shown code; any other mode counts as minimum frames.
                            if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                            {
                                m_stHAVADeviceCode = m_stHAVADeviceCode + AXUM_IR_CODE_SUFFIX;
                                LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_CONTINUOUS");
                            }
                            else
                            {
                                LogTrace("IR Key Mode as read from HAVA is IR_KEY_MODE_MINFRAMES");
                            }
                            m_iSelectedDeviceType = deviceType;
                            m_iSelectedDeviceId = deviceId;
                        }

                        m_strHAVADeviceBrand = "";
                        // Brand and model come back as fixed-length arrays and are turned into
                        // strings one element at a time. Unused trailing elements become '\0'
                        // characters, which the display code trims.
                        for (int i = 0; i < devInfo.brand.Length ; i++)
                        {
    	                    m_strHAVADeviceBrand = m_strHAVADeviceBrand + Convert.ToChar ((devInfo.brand)[i]);
                        }
                        m_strSelectedDeviceModel="";
                        for (int i = 0; i < devInfo.model.Length ; i++)
                        {
    	                    m_strSelectedDeviceModel = m_strSelectedDeviceModel + Convert.ToChar ((devInfo.model)[i]);
                        }
                    }
                }
                // The config objects and the recorder are released once all reads are done and
                // before the list is built.
                HAVAConfig.UnInit ();
                m_HAVAConfig.UnInit (); 
                recordContrl.Uninit ();

                // Display values in each controls
                m_strHAVAInputsConfigured   = inputList;
                m_strHAVACurrentConnection  = initialInput;

                // Rows are rebuilt from the m_str fields, so values not refreshed in this call
                // show whatever an earlier call left.
                listViewAudioVideo.GridLines = true;

                // clean before filling
                listViewAudioVideo.Items.Clear();
                
                ListViewItem listViewInputsConfigured   = new ListViewItem(new string[]{ResourceReader.GetString("str_508"), //Inputs Configured
                                                                                            m_strHAVAInputsConfigured},-1);   

                ListViewItem listViewCurrentConnection   = new ListViewItem(new string[]{ResourceReader.GetString("str_509"), //Current Connection
                                                                                            m_strHAVACurrentConnection},-1);   

                ListViewItem listViewVideoStandard  = new ListViewItem(new string[]{ResourceReader.GetString("str_510"), //Video Standard
                                                                                            m_strHAVAVideoStandard},-1);   

                ListViewItem listViewCountry         = new ListViewItem(new string[]{ResourceReader.GetString("str_511"), //Country
                                                                                    m_strHAVACountry},-1);   

                ListViewItem listViewDeviceType     = new ListViewItem(new string[]{ResourceReader.GetString("str_512"), //Device Type
                                                                            m_strHAVADeviceType},-1);   

                ListViewItem listViewDeviceBrand    = new ListViewItem(new string[]{ResourceReader.GetString("str_513"), //Device Brand
                                                                            m_strHAVADeviceBrand},-1);   

                ListViewItem listViewDeviceModel    = new ListViewItem(new string[]{ResourceReader.GetString("str_514"), //Device Model
                                                                            m_strSelectedDeviceModel},-1);   

                ListViewItem listViewDeviceCode     = new ListViewItem(new string[]{ResourceReader.GetString("str_515"), //Device Code
                                                                            m_stHAVADeviceCode},-1);   
                // Builds a single IR Details line of type, brand, model and code with trailing
                // '\0' trimmed. It stays empty when the device type is empty, as in the CEC case.
                string strInfoCEC = (m_strHAVADeviceType.TrimEnd('\0')).Length > 0 ? (m_strHAVADeviceType.TrimEnd('\0') + ", ") + (m_strHAVADeviceBrand.TrimEnd('\0') + ", " + m_strSelectedDeviceModel.TrimEnd('\0') + ", " + m_stHAVADeviceCode.TrimEnd('\0') ) : "";    
                ListViewItem listViewIRDetails = new ListViewItem(new string[] { "IR Details",
                    strInfoCEC },-1);

                ListViewItem listViewTVTunerMapping = new ListViewItem(new string[]{ResourceReader.GetString("str_516"), //TV/Tuner Mapping
                                                                            m_strTVTunerMapping},-1);   

                ListViewItem listViewTunerChannel    = new ListViewItem(new string[]{ResourceReader.GetString("str_517"), //Tuner Channel
                                                                            m_strTVTunerChannel},-1);   
                Debug.Assert(null!=listViewAudioVideo);
                listViewAudioVideo.Items.AddRange(    new ListViewItem[]{  listViewInputsConfigured,
                                                          listViewCurrentConnection,
                                                          listViewVideoStandard,
                                                          listViewCountry,
                                                          listViewIRDetails,
                                                          listViewTVTunerMapping,                                                         
                                                          listViewTunerChannel });
            }
            catch (System.Exception exc)
            {
                LogTrace(exc.Message);
                LogError(exc);
            }
            return true;
        }

        bool GetIRdeviceTypeString(int iDeviceType, ref string strDeviceName,ref string strDeviceChar)
        {
            try
            {
                // The type codes, type names and type letters are parallel arrays indexed
                // together, and the first matching code wins.
                for (int iCount =0; iCount < m_sFullDeviceTypeDetails.Length; iCount ++ )
                {
                    if (m_sFullDeviceTypeDetails[iCount] == iDeviceType)
                    {
                        strDeviceName = m_sFullDeviceDetails[iCount];
                        strDeviceChar = m_sFullDeviceLTRTypeDetails[iCount];
                        return true;
                    }
                }
            }
            catch (System.Exception exc)
            {
                LogTrace(exc.Message);
                LogError(exc);
            }
            // False means the type is unknown or an exception occurred, and both reference strings
            // keep their values.
            return false;
        }
        bool GetInfoTabDetails()
        {
            // The server link from InitHAVASrv must be open before the tab fillers run, since they
            // all query the box. The link is closed again only if an exception escapes.
            try
            {   
                // Get Status tab details
                InitHAVASrv();
                GetGeneralTabDetails();
                GetLANTabDetails();
                GetWirelessTabDetails();
                GetRemoteTabInformation();
                GetUSBTabInformation();
                GetDateTimeTabInformation();
                GetStatusTabInformation();
                GetAudioVideoTabInformation();
                if (!m_bHAVAWirelessMode)
                {
                    // In wired mode the network tab is removed, and the selection handler is
                    // called directly so the tab control shows a valid page.
                    tabControlInfo.Controls.Remove(tabPageNetwork);
                    tabControlInfo_SelectedIndexChanged(this, null);
                }  
            }
            catch (System.Exception exc)
            {
                LogTrace(exc.Message);
                LogError(exc);
                UninitHAVASrv();
            }
            return true; 
        }

        // Rev 0.2.7
        bool RunCommand(string sFile)
        {
            // Starts the file in a hidden window and does not wait for it to finish; start errors
            // are logged and true is still returned.
            try
            {   
                Process Proc = new Process();
                Proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Proc.StartInfo.FileName =  sFile;
                Proc.Start();
            }
            catch (System.Exception exc)
            {
                LogTrace(exc.Message);
                LogError(exc);
            }
            return true; 
        }

        #endregion Information Tab


        #region Connecting HAVA to Infrastructure Access Point

        /******************************************************************
        * Method:    ConnectToHAVAAccessPoint
        * Desc:      Connects to Wifi AP
        * Parameter: ""            
        * Returns:   True                       
        * *****************************************************************/
        private bool ConnectToHAVAAccessPoint()
        {
            // Joins the PC to the box's own Wi-Fi and opens a TCP session. Each step must succeed
            // before the next one runs, and any failure returns false.
            try
            {
                // Wi-Fi management is switched by WZCCommand(false), and a fixed client address is
                // set, before the adapter is reconfigured.
                WZCCommand(false);
                bool bRenewIP = true;

        		SetFixedHavaClientIPAddress();
                LogTrace("Connecting to HAVA access point",m_ConfigureHAVADevice.HAVAName);
                // A first renew with false runs before the SSID is set; if it fails, nothing else
                // is attempted.
                if (false == RenewIPAddress(false, ref bRenewIP))
                {
                    return false;
                };

			    LogTrace("SetInfrastructureMode");
			    if(m_HAVAConfig.SetInfrastructureMode(m_sWiFiCardName, true) == false)
			    {
				    LogTrace("SetInfrastructureMode Failed");
				    return false;
			    }

                LogTrace("Configure SSID",m_ConfigureHAVADevice.HAVAName);
                // Joins the network named after the box; the SSID is the box's name.
                if (true == m_HAVAConfig.ConfigureSSID( m_sWiFiCardName, m_ConfigureHAVADevice.HAVAName) )
                {
                    // Waits up to m_iTimeout for the card to report a Wi-Fi connection, and
                    // records the result in m_bConnectingToHAVA.
                    m_bConnectingToHAVA = ValidateWiFiConnected(m_sWiFiCardName , m_iTimeout); 
                    if (false == m_bConnectingToHAVA)
                        return false;
                    if (CheckPCConnectedToAccessPoint(m_ConfigureHAVADevice.HAVAName,true))
                    {
                        // The stage fields track progress, moving from obtaining an address to
                        // connecting with the box.
                        m_HAVAConfigurationStages = HAVAConfigurationStages.enmObtainingIPAddress;
                        // The second renew, with true, runs only after the PC is confirmed on the
                        // box's network, and the connection is then checked before any TCP
                        // attempt.
                        if (false == RenewIPAddress(true,ref bRenewIP))
                        {
                            return false;
                        };
                        if (false == ValidateConnection(true))
                        {
                            return false;
                        }
                        m_HAVAConfigurationStages = HAVAConfigurationStages.enmEstablishingConnectionWithHAVA;
                        CheckPCConnectedToAccessPoint(m_ConfigureHAVADevice.HAVAName,true);
                        // The first TCP attempt makes one try without a time window. If it fails,
                        // the access point is joined again and the second attempt keeps retrying
                        // for m_iTCPIPConnectTime.
                        if (true == TCPIPConnect(false))
				        {
					       
					        // The cursor is set back to the arrow on each successful connection
					        // and when an exception is caught.
					        this.Cursor = Cursors.Arrow;
					        LogTrace("Wi Fi got connected to HAVA ",m_ConfigureHAVADevice.HAVAName);
					        return true;
				        }
				        else
				        {
		                    // Wi-Fi management break tcp ip again
		                    ConnectToAccessPoint(m_ConfigureHAVADevice.HAVAName);
		
					        if (true == TCPIPConnect(true))
					        {
						        this.Cursor = Cursors.Arrow;
						        LogTrace("Wi Fi got connected to HAVA (second try)",m_ConfigureHAVADevice.HAVAName);
						        return true;
					        }
				        }

                    }
                }
                else
                {
                    LogTrace("Configure SSID failed",m_ConfigureHAVADevice.HAVAName);
                }
            }
            catch (System.Exception exc)
            {
			    LogTrace(exc.Message);
                LogError (exc);
                this.Cursor = Cursors.Arrow;
            }
            return false;
        }

        /******************************************************************
        * Method:    ConnectToHAVATCPIP
        * Desc:      Connect to HAVA via TCP IP
        * Parameter: void            
        * Returns:   bool            
        * *****************************************************************/
        bool ConnectToHAVATCPIP()
        {
            try
            {
                // Any open session is closed first, so Connect always starts a new one; a single
                // attempt is made.
                TCPDisconnect();               
                LogTrace("Connect to HAVA via TCP IP");
                LogTrace(m_HAVAIPAddresss);

                // Connects to the box's address with the box user name and password; the number 20
                // is passed through to Connect unchanged.
                if (!m_HAVAConfig.Connect(m_HAVAIPAddresss,20,m_HAVAUser , m_HAVAPassword))
                {
                    LogError("IP address to connect to :");
                    LogError(m_HAVAIPAddresss);
                    LogTrace("Unable to connect to HAVA IP");
                    LogTrace(m_HAVAIPAddresss);
                    return false;
                }else
                {
                    LogTrace("Connected to HAVA via TCP IP");
                }
                return true;
            }  
            catch (System.Exception exc)
            {
                LogTrace( exc.Message);
                LogError(exc);
            }
            return false;
        }

        // 30 May 2008 - Added for maintaining Wi-Fi Connection alive from HAVA Wizard

        /******************************************************************
        * Method:    TCPIPConnect
        * Desc:      Connect to HAVA via TCP IP
        * Parameter: bool            
        * Returns:   bool            
        * *****************************************************************/
        bool TCPIPConnect(bool bWaitTime)
        {
            try
            {    
                // Closes any existing session so the attempts below start fresh.
                TCPDisconnect();    

                string currentIP = null;
		        int WaitTimeInMillisec = 1000;
		        bool bIPAssigned = false;
                for (int i = 0; i < 10 ; i++)
                {
                    currentIP = m_HAVAConfig.GetCurrentIP(m_sWiFiCardName);

				    LogTrace("PC IP Address: ",currentIP);

                    if (currentIP != null && false == currentIP.Equals("0.0.0.0"))
                    {
                        bIPAssigned = true;
                        break;
                    }

				    Thread.Sleep( WaitTimeInMillisec );
                }
                if (!bIPAssigned)
                {
                    LogTrace("PC IP Address (wrong): ", currentIP);
                    return false;
                }
                LogTrace("Connecting to HAVA via TCP IP " + m_HAVAIPAddresss + " IP address " + m_HAVAIPAddresss);
                // With bWaitTime set, Connect is retried once a second until m_iTCPIPConnectTime
                // milliseconds have passed; otherwise one try is made.
                if (true == bWaitTime)
                {
                    DateTime dtNow = DateTime.Now;
                    DateTime dtEnd = dtNow.AddMilliseconds(m_iTCPIPConnectTime);
                    // The deadline is fixed before the loop, so the number of tries depends on how
                    // long each Connect call blocks.
                    while (dtEnd > DateTime.Now)
                    {
                        if (m_HAVAConfig.Connect(m_HAVAIPAddresss, 20, m_HAVAUser, m_HAVAPassword))
                        {
                            LogTrace("Connected to HAVA via TCP IP");
                            // DisplayHAVAID runs only after a successful connection, so the box's
                            // ID is read over the open session.
                            DisplayHAVAID();
                            return true;
                        }
                        LogTrace("Unable to connect to HAVA IP : " + m_HAVAIPAddresss);
                        Thread.Sleep(1000);
                    }
                }
                else 
                {
                    if (m_HAVAConfig.Connect(m_HAVAIPAddresss,20, m_HAVAUser, m_HAVAPassword))
                    {
                        LogTrace ("Connected to HAVA via TCP IP");	
                        DisplayHAVAID();
                        return true;
                    }
                    LogTrace ("Unable to connect to HAVA IP : " + m_HAVAIPAddresss);
                }
            }  
            catch (System.Exception exc)
            {
                LogTrace( exc.Message);
                LogError(exc);
                return false;
            }
            return false;
        }
        /******************************************************************
        * Method:    TCPDisconnect
        * Desc:      disconnect an existing TCP IP connection
        * Parameter: void            
        * Returns:   bool            
        * *****************************************************************/
        bool TCPDisconnect()
        {
            try
            {
                // Disconnect is called only when the config reports an open session, so calling
                // this with no connection does nothing and returns true.
                if (m_HAVAConfig.IsHAVAConnected())
                {
                    LogTrace("Disconnected TCP IP connection with HAVA");
                    m_HAVAConfig.Disconnect();
                }
            }
            catch(System.Exception exc)
            {
                LogTrace(exc.Message);
                LogError(exc);
                // False means only that an exception was raised while checking or closing the
                // session.
                return false;
            }
            return true;

        }
        #endregion 
    }

   

}
