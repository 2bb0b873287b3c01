/*
 * Runs the wizard's startup and settings paths. Main admits one wizard at a time, and only while
 * the second named mutex is not already held. The form's Load handler then reads localized
 * strings, registry options and the decrypted XML settings before it configures the interface.
 * Registry values supply the four IR database paths. GetIRType picks one of them by matching the
 * box's reported blaster chip against a localized list, and that index also chooses the key file
 * LoadIRCommandsFiles parses into per-device command lists. Video settings round-trip through a
 * plain XML file that LoadSettings decrypts and SaveConfigurationData re-encrypts and deletes, and
 * ThreadFirmwareUpdateWizard can flash a preparatory image before the chosen one.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Management;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.XPath;
using Microsoft.Win32;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using System.ServiceProcess;
using HAVAConfigLib;
using HAVASrvConfigLib;
using RemViewCnfgLib;
using System.Xml.Serialization;
using MelnoroCntrls;
namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
    public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
    {
        /// <summary>
        /// Entry point. It builds a file-based resource manager, claims the wizard mutex, then
        /// requires that the second mutex name be newly created before it shows the form. Both
        /// mutexes are stored in static fields, so they stay referenced for the whole message loop.
        /// If the wizard mutex is already held, the existing wizard window is brought forward
        /// instead.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Messages and the window title come from a file-based resource set, so they are
            // localized before any form exists.
            System.Resources.ResourceManager rm = System.Resources.ResourceManager.CreateFileBasedResourceManager(m_strStringsResourceFileName, m_strResourcesFilePath, null);
            // The first process to create this named mutex owns it, and WaitOne(0) returns at
            // once. A later instance neither gains ownership nor waits, so it drops to the else
            // branch below.
            s_Mutex = new System.Threading.Mutex(true, "HAVAFullSetupWizard");
            if (s_Mutex != null && s_Mutex.WaitOne(0, false))
            {
                bool bCreatedNew = false;
                // bCreatedNew is true only when no process already has a mutex of this name open.
                // If one does, the wizard does not start and shows the localized str_536 message
                // instead.
                s_ClientMutex = new System.Threading.Mutex(true, "HavaVideoPlayer", out  bCreatedNew);

                if (bCreatedNew && s_ClientMutex != null && s_ClientMutex.WaitOne(0, false))
                {
                    // LaunchApplication can veto startup, and a false result exits before any
                    // window is created.
                    if (!LaunchApplication(ref rm))
                        return;

                    System.Windows.Forms.Application.Run(new Form1());
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(rm.GetString("str_536"), rm.GetString("wizard_name"));
                    return;
                }
            }
            else
            {
                // A second instance finds the first by its localized title and brings it to the
                // foreground. If no window has that title, nothing is shown and the process simply
                // ends.
                IntPtr iHwnd = IntPtr.Zero;
                iHwnd = FindWindow(null, rm.GetString("wizard_name"));

                if (iHwnd != IntPtr.Zero)
                {
                    ShowWindow(iHwnd, 4);
                    SetForegroundWindow(iHwnd);
                }
            }
        }

        #region private vars
        private void Form1_Load(object sender, System.EventArgs e)
        {
            // All user-facing text is loaded through ResourceReader up front, so the fields used
            // later for validation, tips and status display hold the active language.
            m_strInvalideIRCode = ResourceReader.GetString("str_485");
            m_strResetTip = ResourceReader.GetString("str_486");
            m_strFriendlyNameTip = ResourceReader.GetString("str_487");
            m_strPasswordTip = ResourceReader.GetString("str_488");
            m_strFirwareUpdateTextWarning = ResourceReader.GetString("str_489");
            m_strInvalidKeyMessage = ResourceReader.GetString("str_490");
            m_strPassWordTip = ResourceReader.GetString("str_491");
            m_strDeviceNotFound = ResourceReader.GetString("str_539");
            m_strFirmwareUpdateFailed = ResourceReader.GetString("str_548");
            m_strInvalidWPAKeyMessage = ResourceReader.GetString("str_577");
            linkLabelMSXML6Download.Text = ResourceReader.GetString("str_here");
            linkLabelWLANAPIDownload.Text = ResourceReader.GetString("str_here");
            linkLabelMoreHelp1.Text = ResourceReader.GetString("str_here");
            linkLabelMoreHelp2.Text = ResourceReader.GetString("str_here");
            linkLabelMoreHelp3.Text = ResourceReader.GetString("str_here");
            m_strCustomIRTypeNone = ResourceReader.GetString("str_581");
            m_strCustomIRTypeLearned = ResourceReader.GetString("str_582");
            m_strCustomIRType = ResourceReader.GetString("str_ALL");

            // The two detail arrays share several resource entries in different orders. Any code
            // that reads them by index depends on these positions, so reorder them only together
            // with their users.
            m_sAdvancedDeviceDetails = new string[]{ResourceReader.GetString("str_633"), 
													   ResourceReader.GetString("str_634"),
													   ResourceReader.GetString("str_635"),
                                                       ResourceReader.GetString("str_636"),
                                                       ResourceReader.GetString("str_583"),
                                                       ResourceReader.GetString("str_637"),
                                                       ResourceReader.GetString("str_640")};

            m_sFullDeviceDetails = new string[] { ResourceReader.GetString("str_637"),
                                                   ResourceReader.GetString("str_633"),
                                                   ResourceReader.GetString("str_583"),
                                                   ResourceReader.GetString("str_634"),
                                                   
                                                   ResourceReader.GetString("str_636"),
                                                   ResourceReader.GetString("str_638"),
                                                   ResourceReader.GetString("str_635"),
                                                   ResourceReader.GetString("str_639"),
                                                   ResourceReader.GetString("str_640"),
                                                   ResourceReader.GetString("str_641"),
                                                   ResourceReader.GetString("str_642")
            };
            m_strStatic = ResourceReader.GetString("str_605");
            m_strDisabled = ResourceReader.GetString("str_606");
            m_strDisconnected = ResourceReader.GetString("str_607");
            m_strObtainingIP = ResourceReader.GetString("str_608");
            m_strConnected = ResourceReader.GetString("str_609");
            m_strManaged = ResourceReader.GetString("str_610");
            m_strAccpoint = ResourceReader.GetString("str_611");
            m_strMaxHAVALocalClients = ResourceReader.GetString("str_614");
            m_strDynamicIP = ResourceReader.GetString("str_612");
            m_strStaticIP = ResourceReader.GetString("str_613");
            m_strYes = ResourceReader.GetString("str_615");
            m_strNo = ResourceReader.GetString("str_616");
            m_strAuto = ResourceReader.GetString("str_623");
            m_strON = ResourceReader.GetString("str_624");
            m_strOFF = ResourceReader.GetString("str_625");
            m_strAbsent = ResourceReader.GetString("str_626");
            // The order here matters: GetIRType turns the position of the matching entry into
            // m_iIRCodeSupported. That index then selects the PL, PK, Axum or Gondar database path
            // and the key file name in LoadIRCommandsFiles.
            m_sIRBlasterChipTypes = new String[]
                                        {
                                            ResourceReader.GetString("str_684"), 
                                            ResourceReader.GetString("str_685"),
                                            ResourceReader.GetString("str_686"),
                                            ResourceReader.GetString("str_687")
                                        };
            // Registering as a message filter sends application messages through this form's
            // PreFilterMessage before they are dispatched.
            Application.AddMessageFilter(this);

            Trace.AutoFlush = true;

            // The current size is recorded as both the minimum and the maximum.
            MinSize.Height = this.Height;
            MinSize.Width = this.Width;

            MaxSize.Height = this.Height;
            MaxSize.Width = this.Width;

            this.BringToFront();

            // ThreadProcs receives the form before any worker thread exists, because the thread
            // procedures started in ThreadFirmwareUpdateWizard come from ThreadProcs.
            ThreadProcs.SetForm( this );
            InitializeControls();

            // The log goes to the startup folder, and its name is today's long date string in the
            // current culture followed by ".Log", so each day writes to its own file.
            m_ErrorLog = new HAVAFullSetup.MelnoroErrorLog.MelnoroErorrLog();

            string strPath = Application.StartupPath + @"\";

            strPath += System.DateTime.Now.ToLongDateString();
            strPath += ".Log";
            m_ErrorLog.LogFilePath = strPath;

            // ReadRegistry must run before the Scart check below, which relies on the
            // m_bScartVersion it sets. Its return value is ignored here.
            ReadRegistry();

            // A false result from LoadSettings or Initialize ends Load early. The service name,
            // the WLAN API check, the settings dialog, Configure and the display-change
            // subscription are then all skipped.
            if (!LoadSettings())
                return;

            if (!Initialize())
                return;

            m_strWZCSvcName = "WZCSVC";
            OperatingSystem osInfo = System.Environment.OSVersion;

            // Major version 5 selects WZCSVC and 6 selects WLANSVC. Any other value, for example
            // 10, falls to default and keeps the WZCSVC assigned above.
            switch (osInfo.Version.Major)
            {
                case 5:// XP || 2003
                    m_strWZCSvcName = "WZCSVC";
                    break;
                case 6: //WinVista || Win7
                    m_strWZCSvcName = "WLANSVC";
                    break;
                default:
                    break;
            }

            m_bWlanApiInstalled = IsWlanApiInstalled();

            // Scart builds relabel the two input radio buttons with localized Scart input names.
            if (m_bScartVersion)
            {
                radioButtonComponent.Text = GetLocalizedDeviceInput(m_strScartComponentInput);
                radioButtonComposite.Text = GetLocalizedDeviceInput(m_strScartCompositeInput);
            }

            m_SettingsDialog = new SettingsDialog.SettingsDialog();

            Configure();

            // This subscription comes last, so display changes reach m_Recorder only after
            // Configure has run. SystemEvents is static, so the handler keeps this form referenced
            // until it is removed.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged +=
                  new EventHandler(SystemEvents_DisplaySettingsChanged);
        }

        /// <summary>
        /// Forwards display-setting changes to the recorder when one exists; before a recorder is
        /// assigned, the event is ignored.
        /// </summary>
        void SystemEvents_DisplaySettingsChanged(object Sender, EventArgs e)
        {
            if (m_Recorder != null)
            {
                m_Recorder.NotifyVideoDisplayChange();
            }

        }

        /// <summary>
        /// Chooses the IR database by asking the box for its general information and matching
        /// m_strHAVAIRBlasterVersion against the localized chip names. The matched position becomes
        /// m_iIRCodeSupported and selects m_strXMLFilePath. It always returns true, including after
        /// an exception.
        /// </summary>
        private bool GetIRType()
        {
            try
            {
                // The server connection is opened without credentials and is released again on
                // this path once the info query is done.
                if (InitHAVASrv(false, "", ""))
                {
                    HAVASrvConfigLib.hvc_geninfo geninfo = new HAVASrvConfigLib.hvc_geninfo();
                    if (m_HAVASrvConfig.GetHavaInfo(ref geninfo))
                    {
                        // The comparison is exact. If the version string equals the third entry,
                        // the index becomes 2 and the Axum database is chosen below.
                        for (int i = 0; i < m_sIRBlasterChipTypes.Length; i++)
                        {
                            if (m_strHAVAIRBlasterVersion == m_sIRBlasterChipTypes[i])
                            {
                                m_iIRCodeSupported = i;
                                break;
                            }
                        }
                    }
                    UninitHAVASrv();
                }
                // If the field still holds -1, there was no earlier value and no match, so index 0
                // (PL) is the fallback. A value set before this call is kept when nothing matches.
                if (m_iIRCodeSupported == -1)
                    m_iIRCodeSupported = 0;

                // The cases follow the chip list order: 0 is PL, 1 is PK, 2 is Axum and 3 is
                // Gondar. Default catches any other stored index.
                switch (m_iIRCodeSupported)
                {
                    case 0:
                        m_strXMLFilePath = m_strXMLFilePathPL; break;
                    case 1:
                        m_strXMLFilePath = m_strXMLFilePathPK; break;
                    case 2:
                        m_strXMLFilePath = m_strXMLFilePathAxum; break;
                    case 3:
                        m_strXMLFilePath = m_strXMLFilePathGondar; break;
                    default:
                        m_strXMLFilePath = m_strXMLFilePathAxum; break;
                }
                // Only the chip that receives as well as sends can learn commands.
                m_bIRLearningSupported = (m_iIRCodeSupported == (int)IR_CODE.IR_CODE_SUPPORTED_TXRX);
                return true;
            }
            catch (System.Exception excep)
            {
                // On any failure the index becomes 0 and the path is set to the PL database, and
                // the caller still gets true.
                m_iIRCodeSupported = 0;
                m_strXMLFilePath = m_strXMLFilePathPL;

                LogTrace(excep.Message);
                LogError(excep);
            }
            return true;
        }
        /// <summary>
        /// Parses the selected IR key file into m_iIRCommands plus one list per device type,
        /// preferring a copy localized to the user's language. It returns false for an unset index,
        /// a missing file, an unknown list or a missing separator.
        /// </summary>
        private bool LoadIRCommandsFiles()
        {
            StreamReader IRCodesFileData = null;
            try
            {
                if (m_iIRCodeSupported == -1)
                {
                    LogError("IR country value invalid");
                    return false;
                }

                string strFilePath = Application.StartupPath;
                // m_iIRCodeSupported indexes the file name list, so GetIRType must have replaced
                // -1 first.
                string strFileName = m_arrIRCodesFileName[m_iIRCodeSupported];

                string strCurrentCulture = sGetUserSelectedLangFromRegistry();
                string strTempFileName = strFileName;
                // For a non-US culture, the name gains a culture suffix before the extension. For
                // example, culture de-DE turns "codes.key" into "codes_de-DE.key".
                if (strCurrentCulture != "en-US")
                    strTempFileName = strFileName.Replace(".key", "_" + strCurrentCulture + ".key");
                     
                strFilePath = strFilePath + @"\" + strTempFileName; 
                // If no localized copy exists, the unsuffixed file in the startup folder is used
                // instead.
                if (!File.Exists(strFilePath))
                {
                    strFilePath = Application.StartupPath;
                    strFilePath = strFilePath + @"\" + strFileName; 

                    if (!File.Exists(strFilePath))
                    {
                        LogError("IR Commands file not exists");
                        return false;
                    }
                }

                IRCodesFileData = File.OpenText(strFilePath);

                // Every list is cleared before parsing, so a reload replaces the previous contents
                // rather than appending to them.
                m_iIRCommands.Clear();

                m_strCIRCommandsCableBox.Clear();
                m_strYIRCommandsDVDPlayer.Clear();
                m_strVIRCommandsDVR.Clear();
                m_strNIRCommandsOthers.Clear();
                m_strSIRCommandsSatelliteReceiver.Clear();
                m_strTIRCommandsTV.Clear();
                m_strMIRCommandsAmplifier.Clear();

                string strReadData = null;

                strReadData = IRCodesFileData.ReadLine();

                // Each line holds a two-character numeric ID followed by one colon-separated field
                // per device type, the last field without a trailing colon. Reading stops at end
                // of file or at the first empty line.
                while (strReadData != null && strReadData.Length != 0)
                {
                    // The first two characters must convert to a number, so "07" gives ID 7. A
                    // one-character line or non-numeric text throws and ends the whole load
                    // through the catch.
                    string strIRCode = strReadData.Substring(0, 2);
                    strIRCode.Trim();
                    uint IRCodeFileID = Convert.ToUInt32(strIRCode);
                    strReadData = strReadData.Remove(0, 2);

                    m_iIRCommands.Add(IRCodeFileID);

                    // Fields are assigned by position. With three types and remaining text
                    // "a:b:c", the values "a", "b" and "c" go to the first, second and third
                    // lists.
                    for (uint index = 0; index < m_sAdvancedDeviceTypeDetails.Length; index++)
                    {
                        uint uiIRCommandDeviceTypeValue = (uint)m_sAdvancedDeviceTypeDetails[index];

                        ArrayList iIRCommandArray = null;

                        // GetIRCommadArray supplies the list for this entry's value, and a false
                        // result aborts loading at once.
                        if (!GetIRCommadArray(uiIRCommandDeviceTypeValue, ref iIRCommandArray))
                        {
                            return false;
                        }

                        int iCurrentIndex = strReadData.IndexOf(":");
                        string strSubReadData = null;
                        // A missing colon is accepted only for the final field; a missing
                        // separator earlier rejects the file. If the final field is followed by a
                        // colon, the text after it is dropped.
                        if (iCurrentIndex == -1)
                        {
                            if (index == m_sAdvancedDeviceTypeDetails.Length - 1)
                            {
                                strSubReadData = strReadData;
                            }
                            else
                            {
                                LogError("IR Commands file not valid");
                                return false;
                            }
                        }
                        else
                        {
                            strSubReadData = strReadData.Substring(0, iCurrentIndex);
                            strReadData = strReadData.Remove(0, iCurrentIndex + 1);
                        }

                        iIRCommandArray.Add(strSubReadData);
                    }
                    strReadData = IRCodesFileData.ReadLine();
                }
                return true;
            }
            catch (System.Exception exception)
            {
                // Exceptions are logged and the method returns false, like the explicit
                // checks above.
                LogTrace(exception.Message);
                LogError(exception);
            }
            finally
            {
                if (IRCodesFileData != null)
                    IRCodesFileData.Close();
            }
            return false;
        }
        /// <summary>
        /// Decrypts the stored settings file to the plain path with the configured password, then
        /// parses it. It returns false only when InitializeData does; a failed or throwing
        /// decryption still returns true, and Form1_Load continues.
        /// </summary>
        private bool LoadSettings()
        {
            try
            {
                if (DecryptFile(m_strHAVAEncrptedConfigurationFile, m_strHAVAConfigurationFile, m_strDecrpytPassword))
                    return InitializeData(m_strHAVAConfigurationFile);
            }
            catch (System.Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return true;
        }
        /// <summary>
        /// Reads the video standard, country, input channel and volume from the plain settings XML
        /// into fields. It returns false only when the file is missing.
        /// </summary>
        private bool InitializeData(string strFilePath)
        {
            try
            {
                if (!IsFileExit(strFilePath))
                {
                    LogError("Configuration file not found.");

                    return false;
                }

                XPathDocument XPMelnoro = new XPathDocument(strFilePath);
                XPathNavigator XNav = XPMelnoro.CreateNavigator();

                string strValue = "";

                // The header value is read but not used. strValue is reused across lookups, and
                // each field is assigned only when its own lookup reported success.
                GetNodeValue(XNav, "melnoro/header", ref strValue);

                if (GetNodeValue(XNav, "melnoro/video/standard", ref strValue))
                    m_strHAVAVideoStandard = strValue;

                if (GetNodeValue(XNav, "melnoro/video/country", ref strValue))
                    m_strHAVACountry = strValue;

                if (GetNodeValue(XNav, "melnoro/video/inputchannel", ref strValue))
                    m_strHAVAInputChannel = strValue;

                // Volume has no empty-string check, unlike the picture settings in
                // SetConfigurationData. A non-numeric value throws into the catch after the
                // earlier fields have already been assigned.
                if (GetNodeValue(XNav, "melnoro/video/volume", ref strValue))
                    m_iAudioVolume = Convert.ToInt32(strValue);
            }
            catch (System.Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return true;
        }
        /// <summary>
        /// Returns the text of the first node matching the XPath through the ref parameter. Any
        /// exception is logged and yields false, and strValue then keeps what it held before.
        /// </summary>
        private bool GetNodeValue(XPathNavigator Navigator, string XPath, ref string strValue)
        {
            try
            {
                // Only the first match is used. Its Value is the combined text of the node and all
                // its descendants.
                XPathNodeIterator itrNodes = Navigator.Select(XPath);
                itrNodes.MoveNext();

                strValue = itrNodes.Current.Value;

                // If everything worked return true
                return (true);
            }
            catch (System.Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return (false);
        }
        /// <summary>
        /// Writes the plain XML, encrypts it to the stored file, and deletes the plain copy only
        /// when both steps succeed. The order matters: encryption reads the file WriteConfigFile
        /// has just saved.
        /// </summary>
        private bool SaveConfigurationData()
        {
            try
            {

                if (WriteConfigFile()
                    && EncryptFile(m_strHAVAConfigurationFile, m_strHAVAEncrptedConfigurationFile, m_strDecrpytPassword))
                {
                    File.Delete(m_strHAVAConfigurationFile);
                }
            }
            catch (System.Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return true;
        }
        /// <summary>
        /// Updates or creates the plain settings XML with the four current video values.
        /// </summary>
        private bool WriteConfigFile()
        {
            try
            {
                XmlDocument httpRequest = new XmlDocument();

                if (!IsFileExit(m_strHAVAConfigurationFile))
                {
                    // If no plain file exists, a skeleton is built first, so the melnoro/video
                    // parent that SetNodeValue needs is always present.
                    httpRequest.LoadXml("<melnoro>" +
                                        "  <header version= '1.0' />" +
                                        "  <urls></urls>" +
                                        "  <version></version>" +
                                        "  <video></video>" +
                                        "</melnoro>");
                }
                else
                {
                    httpRequest.Load(m_strHAVAConfigurationFile);
                }

                // SetNodeValue creates any missing leaf, so an older file without, for example, a
                // volume element gains one on save.
                SetNodeValue(httpRequest, "melnoro/video/standard", m_strHAVAVideoStandard);

                SetNodeValue(httpRequest, "melnoro/video/country", m_strHAVACountry);

                SetNodeValue(httpRequest, "melnoro/video/volume", m_iAudioVolume.ToString());

                SetNodeValue(httpRequest, "melnoro/video/inputchannel", m_strHAVAInputChannel);

                // Only the plain file is written here; encryption is left to
                // SaveConfigurationData.
                httpRequest.Save(m_strHAVAConfigurationFile);
                return true;
            }
            catch (System.Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return false;
        }

        /// <summary>
        /// Loads a fuller settings set from the given XML path: standard, country, device type and
        /// brand, input channel, and the four picture defaults. It returns false only when the file
        /// is missing.
        /// </summary>
        private bool SetConfigurationData(string strFilePath)
        {
            try
            {
                if (!IsFileExit(strFilePath))
                {
                    LogError("Configuration file not found.");

                    return false;
                }

                XPathDocument XPMelnoro = new XPathDocument(strFilePath);
                XPathNavigator XNav = XPMelnoro.CreateNavigator();

                string strValue = "";

                GetNodeValue(XNav, "melnoro/header", ref strValue);

                if (GetNodeValue(XNav, "melnoro/video/standard", ref strValue))
                    m_strHAVAVideoStandard = strValue;

                if (GetNodeValue(XNav, "melnoro/video/country", ref strValue))
                    m_strHAVACountry = strValue;

                if (GetNodeValue(XNav, "melnoro/video/devicetype", ref strValue))
                    m_strHAVADeviceType = strValue;

                if (GetNodeValue(XNav, "melnoro/video/devicebrand", ref strValue))
                    m_strHAVADeviceBrand = strValue;

                if (GetNodeValue(XNav, "melnoro/video/inputchannel", ref strValue))
                    m_strHAVAInputChannel = strValue;

                // Empty picture values are skipped and the current defaults kept. For example, an
                // empty hue element leaves m_iHAVADefaultHue unchanged.
                if (GetNodeValue(XNav, "melnoro/video/hue", ref strValue) && strValue.Length != 0)
                    m_iHAVADefaultHue = Convert.ToInt32(strValue);

                if (GetNodeValue(XNav, "melnoro/video/saturation", ref strValue) && strValue.Length != 0)
                    m_iHAVADefaultSaturation = Convert.ToInt32(strValue);

                if (GetNodeValue(XNav, "melnoro/video/brightness", ref strValue) && strValue.Length != 0)
                    m_iHAVADefaultBrightness = Convert.ToInt32(strValue);

                if (GetNodeValue(XNav, "melnoro/video/contrast", ref strValue) && strValue.Length != 0)
                    m_iHAVADefaultContrast = Convert.ToInt32(strValue);
            }
            catch (System.Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }
            return true;
        }

        /// <summary>
        /// Sets the text of the node at the XPath, creating that last element under its parent when
        /// it does not exist. It returns false if an exception was logged.
        /// </summary>
        private bool SetNodeValue(XmlDocument XDoc, string XPath, string strValue)
        {
            try
            {
                XmlNode XNode = null;
                XNode = XDoc.SelectSingleNode(XPath);

                if (XNode != null)
                {
                    XNode.InnerText = strValue;
                }
                else
                {
                    // The last segment becomes the new element name. For "melnoro/video/volume",
                    // iPos points at the final slash, giving the name "volume" and the parent path
                    // "melnoro/video".
                    int iPos = XPath.LastIndexOf("/");
                    string strNewNodeValue = XPath.Substring(iPos + 1, XPath.Length - iPos - 1);

                    string strParentPath = XPath.Substring(0, iPos);

                    XmlNode XCreatedNode = null;
                    XmlNode XParentNode = XDoc.SelectSingleNode(strParentPath);

                    XCreatedNode = XDoc.CreateNode(XmlNodeType.Element, strNewNodeValue, "");
                    XCreatedNode.InnerText = strValue;

                    // Only one level is created. If the parent path is also missing, XParentNode
                    // is null, the call throws, and the method returns false.
                    XParentNode.AppendChild(XCreatedNode);

                }

                return true;
            }
            catch (System.Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }

            return false;
        }
        /// <summary>
        /// Stores iValue as the LaunchPlayer value under the product key in the current user's
        /// hive. It always returns true and only logs failures.
        /// </summary>
        private bool WriteRegistryLaunchPlayer(int iValue)
        {

            try
            {
                Microsoft.Win32.RegistryKey RKey = Registry.CurrentUser;

                string strKey;

                strKey = "Software\\" + m_strHavaRootKey;

                Microsoft.Win32.RegistryKey RSubKey;

                // CreateSubKey opens the key or creates it, and an int value is stored as a DWORD.
                if ((RSubKey = RKey.CreateSubKey(strKey)) != null)
                    RSubKey.SetValue("LaunchPlayer", iValue);
            }
            catch (System.Exception exception)
            {
                LogTrace(exception.Message);
                LogError(exception);
            }

            return true;
        }
        private bool GetDevicesFromRecorder()
        {
            return true;
        }
        /// <summary>
        /// Loads wizard options from the current user's registry. Each field is replaced only when
        /// its value is present, so defaults set elsewhere survive missing entries.
        /// CentralServerAddress, UpdateURL and Version come from the product root key, and the rest
        /// from the wizard key.
        /// </summary>
        private bool ReadRegistry()
        {
            Microsoft.Win32.RegistryKey RKey = Registry.CurrentUser;

            string strKey = "Software\\" + m_strHavaSetupWizardRootKey;

            Microsoft.Win32.RegistryKey RSubKey;

            string strHAVASubKey = "Software\\" + m_strHavaRootKey;

            Microsoft.Win32.RegistryKey RHAVAKey;

            // Without the product root key, nothing at all is read and false is returned.
            if ((RHAVAKey = RKey.OpenSubKey(strHAVASubKey)) == null)
                return false;

            if ((RSubKey = RKey.OpenSubKey(strKey)) != null)
            {
                string strIRXML = null;

                // An empty or missing database name is only logged, and the corresponding path
                // field keeps its previous value.
                object objIRXMLPL = RSubKey.GetValue("XMLDBPL");
                if (objIRXMLPL != null)
                    strIRXML = objIRXMLPL.ToString();
                if (strIRXML == null || strIRXML.Length == 0)
                {
                    LogError("PL IR codes database file information not available.");
                }
                else
                {
                    m_strXMLFilePathPL = Application.StartupPath + @"\" + strIRXML;

                    if (!IsFileExit(m_strXMLFilePathPL))
                    {
                        LogError("PL IR codes database file not found.");
                    }
                }

                object ScartBuild = RSubKey.GetValue("ScartBuild");
                // Convert.ToBoolean yields true for any nonzero DWORD, and a string must read True
                // or False. There is no try block in this method, so a value that cannot be
                // converted throws to the caller.
                if (ScartBuild != null)
                    m_bScartVersion = Convert.ToBoolean(ScartBuild);

                strIRXML = "";

                object objIRXMLPK = RSubKey.GetValue("XMLDBPK");
                if (objIRXMLPK != null)
                    strIRXML = objIRXMLPK.ToString();
                if (strIRXML == null || strIRXML.Length == 0)
                {
                    LogError("PK IR codes database file information not available.");
                }
                else
                {
                    m_strXMLFilePathPK = Application.StartupPath + @"\" + strIRXML;

                    if (!IsFileExit(m_strXMLFilePathPK))
                    {
                        LogError("PK IR codes database file not found.");
                    }
                }

                strIRXML = "";

                object objIRXMLAxum = RSubKey.GetValue("XMLDBAxum");
                if (objIRXMLAxum != null)
                    strIRXML = objIRXMLAxum.ToString();
                if (strIRXML == null || strIRXML.Length == 0)
                {
                    LogError("Axum IR codes database file information not available.");
                }
                else
                {
                    m_strXMLFilePathAxum = Application.StartupPath + @"\" + strIRXML;
                    // A missing database file is only logged; the path is stored anyway and later
                    // chosen by GetIRType.
                    if (!File.Exists(m_strXMLFilePathAxum))
                    {
                        LogError("Axum IR codes database file not found.");
                    }
                }

                strIRXML = "";

                object objIRXMLGondar = RSubKey.GetValue("XMLDBGondar");
                if (objIRXMLGondar != null)
                    strIRXML = objIRXMLGondar.ToString();
                if (strIRXML == null || strIRXML.Length == 0)
                {
                    LogError("Gondar IR codes database file information not available.");
                }
                else
                {
                    m_strXMLFilePathGondar = Application.StartupPath + @"\" + strIRXML;

                    if (!File.Exists(m_strXMLFilePathGondar))
                    {
                        LogError("Gondar IR codes database file not found.");
                    }
                }

                object objIPAddress = RSubKey.GetValue("HAVAClientIP");
                if (objIPAddress != null)
                    m_HAVAClientIP = objIPAddress.ToString();

                object objHAVAIP = RSubKey.GetValue("HAVAIP");
                if (objHAVAIP != null)
                    m_HAVAIPAddresss = objHAVAIP.ToString();

                object objHAVASSID = RSubKey.GetValue("HAVASSID");
                // The stored SSID fills both the display text and the SSID value.
                if (objHAVASSID != null)
                    m_strHAVASSIDText = m_strHAVASSID = objHAVASSID.ToString();

                object objTimeout = RSubKey.GetValue("WaitTime");
                if (objTimeout != null)
                    m_iTimeout = Convert.ToInt32(objTimeout);

                object objWZCTimeOut = RSubKey.GetValue("WZCWaitTime");
                if (objWZCTimeOut != null)
                    m_iWZCTimeOut = Convert.ToInt32(objWZCTimeOut);

                object objHAVAResetTimeout = RSubKey.GetValue("HAVAResetTime");
                if (objHAVAResetTimeout != null)
                    m_iHAVABoxResetTimeout = Convert.ToInt32(objHAVAResetTimeout);




                // One registry value sets both the default password and the current password.
                object objHAVAPass = RSubKey.GetValue("HAVAPass");
                if (objHAVAPass != null)
                {
                    m_HAVADefaultPassword = objHAVAPass.ToString();
                    m_HAVAPassword = objHAVAPass.ToString();
                }

                Object objRegisterGraph = RSubKey.GetValue("RegisterGraph");
                if (objRegisterGraph != null)
                    m_bRegisterGraph = Convert.ToBoolean(objRegisterGraph);

                Object objInternetResource = RSubKey.GetValue("InternetURL");
                if (objInternetResource != null)
                    m_strInternetURL = objInternetResource.ToString();

                Object objShowVersion = RSubKey.GetValue("ShowVersion");
                if (objShowVersion != null)
                    m_bShowVersion = Convert.ToBoolean(objShowVersion);

                Object objCentralServerIP = RHAVAKey.GetValue("CentralServerAddress");
                if (objCentralServerIP != null)
                    m_strRemoteCentralServerIP = objCentralServerIP.ToString();

                Object objHAVATCPIPConnectTime = RSubKey.GetValue("TCPIPConnectTime");
                if (objHAVATCPIPConnectTime != null)
                    m_iTCPIPConnectTime = Convert.ToInt32(objHAVATCPIPConnectTime);

                Object objHAVAUDPPort = RSubKey.GetValue("HAVAPort");
                if (objHAVAUDPPort != null)
                    m_iUDPPort = Convert.ToInt32(objHAVAUDPPort);

                Object objUPNPUDPPort = RSubKey.GetValue("UPNPPortUDP");
                if (objUPNPUDPPort != null)
                    m_iUDPPortUPNP = Convert.ToInt32(objUPNPUDPPort);

                Object objUPNPTCPPort = RSubKey.GetValue("UPNPPortTCP");
                if (objUPNPTCPPort != null)
                    m_iTCPPortUPNP = Convert.ToInt32(objUPNPTCPPort);


                Object objDeviceName = RSubKey.GetValue("DeviceName");
                if (objDeviceName != null)
                    m_strDeviceName = objDeviceName.ToString();

                Object objRemoteDeviceName = RSubKey.GetValue("RemoteDeviceName");
                if (objRemoteDeviceName != null)
                    m_strRemoteDeviceName = objRemoteDeviceName.ToString();

                Object objForceSoftwareUpdate = RSubKey.GetValue("ForceSoftwareUpdate");
                if (objForceSoftwareUpdate != null)
                    m_bForceSoftwareUpdate = Convert.ToBoolean(objForceSoftwareUpdate);




                Object objWirelessServiceFileName = RSubKey.GetValue("ServiceFileName");
                if (objWirelessServiceFileName != null)
                    m_strWirelessServiceFileName = objWirelessServiceFileName.ToString();

                Object objWirelessServiceName = RSubKey.GetValue("WirelessServiceName");
                if (objWirelessServiceName != null)
                    m_strWirelessServiceName = objWirelessServiceName.ToString();

                Object objServiceNDIS = RSubKey.GetValue("ServiceNDIS");
                if (objServiceNDIS != null)
                    m_strNDISServiceName = objServiceNDIS.ToString();

                string strHAVAClientKey = "Software\\" + m_strHavaClientRootKey;
                Microsoft.Win32.RegistryKey RClientKey;
                // Client details come from a separate client key and are skipped when that key is
                // absent.
                if ((RClientKey = RKey.OpenSubKey(strHAVAClientKey)) != null)
                {
                    Object objClientInstallPath = RClientKey.GetValue("InstallationPath");
					if (objClientInstallPath != null)
					{
						m_strClientPath = objClientInstallPath.ToString();
					}

                    Object objClientExeName = RClientKey.GetValue("FileName");
					if (objClientExeName != null)
					{
						// The executable name is appended to the installation path. For example,
						// "Dir" and "app.exe" give "Dir\app.exe". If InstallationPath is absent,
						// the name is appended to whatever m_strClientPath already held.
						m_strClientPath = m_strClientPath + @"\" + objClientExeName.ToString();
					}

                    Object objClientVersion = RClientKey.GetValue("Version");
					if (objClientVersion != null)
					{
						m_strHAVAClientVersion = objClientVersion.ToString();
					}
                }

                if (RClientKey != null)
                    RClientKey.Close();

                Object objbHAVAConnected = RSubKey.GetValue("HAVAConnected");
                if (objbHAVAConnected != null)
                    m_bHAVAConnected = Convert.ToBoolean(objbHAVAConnected);

                Object objbEthernetConnected = RSubKey.GetValue("EthernetConnected");
                if (objbEthernetConnected != null)
                    m_bEthernetConnected = Convert.ToBoolean(objbEthernetConnected);

                Object objbMultipleHava = RSubKey.GetValue("MultipleHava");
                if (objbMultipleHava != null)
                    m_bMultipleHAVA = Convert.ToBoolean(objbMultipleHava);

                Object objbHAVAConfigured = RSubKey.GetValue("HAVAConfigured");
                if (objbHAVAConfigured != null)
                    m_bHAVAConfigured = Convert.ToBoolean(objbHAVAConfigured);

                Object objbGetInfoOnClients = RSubKey.GetValue("GetInfoOnClients");
                if (objbGetInfoOnClients != null)
                    m_bGetInfoOnClients = Convert.ToBoolean(objbGetInfoOnClients);

                Object objbCheckPCConnected = RSubKey.GetValue("CheckPCConnected");
                if (objbCheckPCConnected != null)
                    m_bCheckPCConnected = Convert.ToBoolean(objbCheckPCConnected);

                Object objbIPConflicting = RSubKey.GetValue("IPConflicting");
                if (objbIPConflicting != null)
                    m_bIPConflicting = Convert.ToBoolean(objbIPConflicting);

                Object objbDeviceFound = RSubKey.GetValue("DeviceFound");
                if (objbDeviceFound != null)
                    m_bDeviceFound = Convert.ToBoolean(objbDeviceFound);

                Object objbRemotelyConnected = RSubKey.GetValue("HAVARemotelyConnected");
                if (objbRemotelyConnected != null)
                    m_bHAVARemotelyConnected = Convert.ToBoolean(objbRemotelyConnected);

                Object objbVersionCompare = RSubKey.GetValue("VersionCompare");
                if (objbVersionCompare != null)
                    m_bVersionCompare = Convert.ToBoolean(objbVersionCompare);

                Object objbValidateNetworkType = RSubKey.GetValue("ValidateNetworkType");
                if (objbValidateNetworkType != null)
                    m_bValidateBNetworkType = Convert.ToBoolean(objbValidateNetworkType);

                Object objbSetClock = RSubKey.GetValue("SetClock");
                if (objbSetClock != null)
                    m_bSetClock = Convert.ToBoolean(objbSetClock);

                Object objFilterName = RSubKey.GetValue("FilterName");
                if (objFilterName != null)
                    m_strFilterName = objFilterName.ToString();

                Object objTimeShifting = RSubKey.GetValue("Buffering");
                if (objTimeShifting != null)
                    m_bTimeShifting = Convert.ToBoolean(objTimeShifting);

                Object objPDFFile = RSubKey.GetValue("UsersGuide");
                if (objPDFFile != null)
                    m_strUsersGuide = objPDFFile.ToString();

                // One update URL serves both the setup version check and the firmware version
                // check.
                Object objUpdateURL = RHAVAKey.GetValue("UpdateURL");
                if (objUpdateURL != null)
                {
                    m_strSetupCheckVersionURL = objUpdateURL.ToString();
                    m_strFirmwareCheckVersionURL = m_strSetupCheckVersionURL;
                }
                Object objVersion = RHAVAKey.GetValue("Version");
                if (objVersion != null)
                    m_strHAVASetupVersion = objVersion.ToString();

                Object objFirmwareDir = RSubKey.GetValue("FirmwarePath");
                if (objFirmwareDir != null)
                    m_strFirmwareFilesDir = objFirmwareDir.ToString();

                Object objWlanAPIPath = RSubKey.GetValue("WlanApiPath");
                if (objWlanAPIPath != null)
                    m_strWlanApiPath = objWlanAPIPath.ToString();

                RSubKey.Close();
            }

            RHAVAKey.Close();

            // Returns true whenever the product root key exists, even if the wizard key was absent
            // and no value was read.
            return true;
        }

        /// <summary>
        /// Flashes the box firmware from the path chosen by the current setup location, first
        /// flashing any pending preparatory image. Buttons are disabled while it runs and restored
        /// afterwards. bWait is only ever set to true, when the last update reports success;
        /// otherwise the caller's value is left unchanged.
        /// </summary>
        public void ThreadFirmwareUpdateWizard(ref bool bWait)
        {
            bool bUpdateEnabled = buttonAdvanced.Enabled;
			

            try
            {
                this.Cursor = Cursors.WaitCursor;

                string strFilePath = "";
                // The advanced firmware tab uses the image path shown in labelFirmwarimage, and
                // the install-version step uses m_strNewFirmwareFilePath. Any other location
                // leaves the path empty.
                switch (m_Setuplocation)
                {
                    case SetupLocation.enmAdvancedFirmwareUpdateTab:
                        strFilePath = labelFirmwarimage.Text;
                        break;
                    case SetupLocation.enmInstallVersion:
                        strFilePath = m_strNewFirmwareFilePath;
                        break;
                    default:
                        break;
                }
                LogTrace("Firmware File path", strFilePath);
                
                buttonUpdate.Enabled = false;

                // The advanced button's prior state is saved so it can be restored exactly, rather
                // than forced on, once the update finishes.
                bUpdateEnabled = buttonAdvanced.Enabled;

                buttonAdvanced.Enabled = false;

              

                // A preparatory image, when set, is flashed first and then cleared, so it is
                // applied only once. If it fails, the main image is not flashed.
                if (m_strPrepareFirmwareFilePath != String.Empty && m_strPrepareFirmwareFilePath != null)
                {
                    UpdateHAVAServerFirmware(m_strPrepareFirmwareFilePath, m_iFirmwareFileType);

                    m_strPrepareFirmwareFilePath = "";
                    if (m_bFirmwareUpdateResult)
                    {
                        // After a successful preparatory update, the device is marked as
                        // reconnecting and a background watcher is started before the main image
                        // is sent.
                        m_ConfigureHAVADevice.Reconnecting = true;

                        if (m_ConfigureHAVADevice.AccessPointMode)
                        {
                            // In access-point mode the watcher scans SSIDs; otherwise it polls
                            // whether the box is available.
                            m_thdHAVAState = new Thread(new ThreadStart(ThreadProcs.ThreadScanSSIDs));
                        }
                        else
                        {
                            m_thdHAVAState = new Thread(new ThreadStart(ThreadProcs.IsHavaAvailable));
                        }

                        // A background thread does not keep the process alive if the wizard closes
                        // while it runs.
                        m_thdHAVAState.IsBackground = true;
                        m_thdHAVAState.Start();

                        timerCheckVersion.Start();

                        CheckHAVAAvailable(true, false);
                        // The result flag is cleared, so the check below reflects only the main
                        // image.
                        m_bFirmwareUpdateResult = false;
                        UpdateHAVAServerFirmware(strFilePath, m_iFirmwareFileType);

                    }

                }
                else
                {
                    // With no preparatory image, the selected image is flashed directly.
                    UpdateHAVAServerFirmware(strFilePath, m_iFirmwareFileType);
                }


                buttonUpdate.Enabled = true;
                buttonAdvanced.Enabled = bUpdateEnabled;

                // m_bFirmwareUpdateResult holds the result of the last flash attempt made above.
                if (m_bFirmwareUpdateResult)
                {
                    bWait = true;
                }
            }
            catch (System.Exception exception)
            {
                // On an exception, buttonUpdate is enabled, buttonAdvanced regains its prior state,
                // the cursor is reset to the arrow, and the error is logged.
                buttonUpdate.Enabled = true;
                buttonAdvanced.Enabled = bUpdateEnabled;

                this.Cursor = Cursors.Arrow;

                LogTrace(exception.Message);
                LogError(exception);
            }
        }

        #endregion
    }
}
