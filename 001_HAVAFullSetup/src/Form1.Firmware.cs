/*
 * Wizard logic for the device test, settings, firmware update and remote-learning pages.
 * FillVideoStandard fills the TV-standard combo box and m_arrWDMStandardCodes together, so a combo
 * index maps straight to a recorder code; the selection handler then sends that code to the
 * recorder and the video decoder. The firmware checks reinitialize the configuration service and
 * read the device's hardware and firmware versions. They then scan *.img files in
 * m_strFirmwareFilesDir and leave the chosen image paths and version strings in fields that
 * InstallVersion and the result pages display. Most methods catch every exception and pass it to
 * LogTrace and LogError instead of rethrowing. IR learning runs on a worker thread and reports
 * back through shared fields such as m_returnValue and m_pattern.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;
using System.Threading;
using System.Text;
using System.ServiceProcess;
using Microsoft.Win32;

using HAVAFullSetup.MelnoroMessage;
using HAVAFullSetup.DeviceInfo;

namespace HAVAFullSetup
{
	public partial class Form1 : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		#region Device Test Page event handlers
		private void comboBoxTVStandard_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// An index of -1 means nothing is selected, for example while the items are being
				// replaced, so no recorder or decoder call is made then.
				if(comboBoxTVStandard.SelectedIndex != -1)
				{
					if(null != m_Recorder)
					{
						// The recorder takes the raw combo position, while the decoder below takes
						// the code stored at that same position. Both rely on FillVideoStandard
						// having added items and codes in the same order.
						m_Recorder.TVStandard = (short)comboBoxTVStandard.SelectedIndex;

						int iIAMAnalogVideoStandard = Convert.ToInt32(m_arrWDMStandardCodes[comboBoxTVStandard.SelectedIndex]);
						LogErrorTrace("Setting SetIAMAnalogVideoDecoderTVFormat to - " + iIAMAnalogVideoStandard.ToString());
						// A failed decoder call is only logged; the recorder keeps the standard
						// that was already set above.
						if(!m_HAVASrvConfig.SetIAMAnalogVideoDecoderTVFormat(iIAMAnalogVideoStandard))
						{
							LogErrorTrace("Error Setting SetIAMAnalogVideoDecoderTVFormat");
						}
						// Kept for the settings file, as the advanced tuner tab keeps its own.
						m_strHAVAVideoStandard = comboBoxTVStandard.Text;
					}
				}
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
		}

		// Handle the event of Mute checkbox being checked.
		private void checkBoxMuteAudio_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(null != m_Recorder)
				{
					// This starts at the balance slider's minimum, so when muting, this minimum is
					// the level that SetVolumeLevel receives.
					int iCurrentVolume = trackBarAudioBalance.Minimum;

					if (false == checkBoxMuteAudio.Checked)
					{
						// A remembered volume of zero would make unmuting silent, so both sliders
						// jump to their maximum and that maximum becomes the remembered volume.
						// For example, with a 0..10 range and m_iAudioVolume 0, both sliders and
						// the level sent become 10.
						if (0 == m_iAudioVolume)
						{
							trackBarAudioBalance.Value = trackBarAudioBalance.Maximum;
							trackBarVolume.Value = trackBarVolume.Maximum;
							iCurrentVolume = trackBarAudioBalance.Maximum;
							m_iAudioVolume = iCurrentVolume;
						}
						else
						{
							// Setting a TrackBar Value outside its Minimum..Maximum throws, so a
							// stored volume that no longer fits the sliders falls back to their
							// maximum.
							try
							{
								trackBarAudioBalance.Value = m_iAudioVolume;
								trackBarVolume.Value = m_iAudioVolume;
							}
							catch(Exception )
							{
								trackBarAudioBalance.Value = trackBarAudioBalance.Maximum;
								trackBarVolume.Value = trackBarVolume.Maximum;
							}
							iCurrentVolume = m_iAudioVolume;
						}
					}
					else
					{
						// Muting moves both sliders to the minimum but leaves m_iAudioVolume
						// untouched, so the next unmute restores the earlier level.
						trackBarAudioBalance.Value = trackBarAudioBalance.Minimum;
						trackBarVolume.Value = trackBarVolume.Minimum;
					}
					try
					{
						// This call has its own catch, so a recorder failure is logged without
						// undoing the slider changes made above.
						m_Recorder.SetVolumeLevel(iCurrentVolume);
					}
					catch(Exception excep)
					{
						LogTrace(excep.Message);
						LogError(excep);
					}
				}
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}			
		}
		#endregion

		#region Device Settings page event handlers		
		private void textBoxHAVAAccessP_TextChanged(object sender, System.EventArgs e)
		{
			// Any edit enables Apply, even one that restores the original text.
			buttonApply.Enabled = true;
		}
		#endregion

		#region Device Test Page Methods
		//Fill the Video standard depending on the recorder capabilities
		private bool FillVideoStandard(int iHAVAStandard, ref System.Windows.Forms.ComboBox ComboFill, bool bFillCombo)
		{
			try
			{				
				// When bFillCombo is false, the existing items and codes are reused and only the
				// selection is recomputed.
				if(true == bFillCombo)
				{
					//Fill the ComboBox for the first time
					MnsmtdRecdr.MMVideoStandardInfo MMVideoStd;
					uint StdCount, LoopI;				
					//Clear the old items
					ComboFill.Items.Clear();
					// The code list is cleared along with the items, so position i in the combo
					// and in m_arrWDMStandardCodes always describes the same recorder standard.
					m_arrWDMStandardCodes.Clear();

					//call recorder
					//API to get the Video standard count
					StdCount = 0;
					// StdCount is reset first because it is passed by ref; if the recorder leaves
					// it untouched, the loop runs zero times and the combo stays empty.
					m_Recorder.VideoStandardCount(out StdCount);
					for(LoopI = 0; LoopI < StdCount; LoopI++)
					{
						MMVideoStd = new MnsmtdRecdr.MMVideoStandardInfo();
						m_Recorder.VideoStandardGetInfo(LoopI, out MMVideoStd);
						m_arrWDMStandardCodes.Add(MMVideoStd.m_lVideoStd);
						ComboFill.Items.Add(MMVideoStd.m_szVideoStdName);
					}
				}
				//Get the recorder standard from the HAVA standard
				int iWDMStandard = 0;				
				// Example: iHAVAStandard 1 maps to 0x10; if the recorder listed that code third,
				// IndexOf returns 2 and the third item is selected.
				GetRecorderStandard(iHAVAStandard,ref iWDMStandard);				
				int iIndex = m_arrWDMStandardCodes.IndexOf(iWDMStandard);
				// IndexOf returns -1 for a code the recorder did not list. -1 still passes this
				// check, and assigning it clears the combo's selection.
				if(ComboFill.Items.Count > iIndex)
				{
					ComboFill.SelectedIndex = iIndex;
				}
			}			
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}
	

		//To convert the Recorder standard to the HAVA standards and vice versa
		private bool GetRecorderStandardIndex(int iHAVAStandard, ref int iIndex)
		{
			try
			{
				int iWDMStandard = 0;
				//get the recorder standard
				GetRecorderStandard(iHAVAStandard,ref iWDMStandard);
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}
		//GetRecorderStandard		:	Given the HAVA Standard get the Recorder(WDMStandard) index
		private bool GetRecorderStandard(int iHAVAStandard, ref int iWDMStandard)
		{
			try
			{
				// This maps the wizard's standard index to one recorder bit code. Indices 3 and 4
				// share a code, as do 5 and 6, and index 8 gives 0. Any index outside 0..11 falls
				// back to the same code as index 0.
				switch(iHAVAStandard)
				{
					case 0 :	iWDMStandard = 0x1;
						break;
					case 1:		iWDMStandard = 0x00000010;
						break;
					case 2:		iWDMStandard = 0x00000040;
						break;
					case 3:		iWDMStandard = 0x00000020;
						break;
					case 4:		iWDMStandard = 0x00000020;
						break;
					case 5:		iWDMStandard = 0x00040000;
						break;
					case 6:		iWDMStandard = 0x00040000;
						break;
					case 7:		iWDMStandard = 0x00000100;
						break;
					case 8:		iWDMStandard = 0x00000000;
						break;
					case 9:		iWDMStandard = 0x00000200;
						break;
					case 10:	iWDMStandard = 0x00000400;
						break;
					case 11:	iWDMStandard = 0x00000080;
						break;
					default:   iWDMStandard = 0x1;
						break;
				}
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}
		#endregion
		#region Clean up Installed driver and reinstallation methods
		// Get Driver Version from the Recorder card and convert into string.
		private bool GetDriverVersions()
		{
			try
			{
				string strDriverVersion = "";
				// This key under HKEY_LOCAL_MACHINE is passed, together with m_strDeviceName, to
				// DeviceInfo.GetDriverVersion.
				const string HAVAClassGUID = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E96C-E325-11CE-BFC1-08002BE10318}";

				// Get Driver Version from the Device Information API				
				if( (true == DeviceInfo.DeviceInfo.GetDriverVersion(Registry.LocalMachine, HAVAClassGUID, m_strDeviceName, ref strDriverVersion)))
				{
					// When the lookup fails, m_strDriverVersion keeps its earlier value.
					m_strDriverVersion = strDriverVersion;					
				}
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}
		#endregion

		#region Remote/Host Browser prompt Utils
		private bool IsAccessPointSupported(uint iNetworkType)
		{
			LogTrace(iNetworkType.ToString());
			// With m_bValidateBNetworkType set, network types 0 and 1 report no access-point
			// support; without it, every type is accepted.
			if(m_bValidateBNetworkType == true)
			{
				if(iNetworkType == 0 || iNetworkType == 1)
					return false;
			}
			return true;
		}

		private bool OpenDocumentFile(string strFilePath)
		{								
			try
			{
				// Process.Start on a file path opens the file with the shell's associated program.
				// A missing file or association lands in the catch, and the method still returns
				// true.
				Process.Start(strFilePath);
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}

		private void linkLabelDownLoadFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{			
			// Starts an external process by name, passing m_strSetupNewVersionPageURL as its
			// argument.
			Process.Start("IExplore", m_strSetupNewVersionPageURL);
		}
		#endregion

		#region Firmware and Driver update methods
		private void m_HAVAConfig_UpdateFirmwareStatus(int iValueX, int iValueY)
		{
			switch(m_Setuplocation)
			{
				case SetupLocation.enmInstallVersion:				
					break;
				default:
					break;
			}
		}
		#endregion

		#region Default Identity event handling and methods
		private void radioDefaultID_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on both buttons of the pair, so each handler acts only on the
			// button becoming checked. The friendly-name box is disabled here and re-enabled by
			// radioButtonMyFriendlyName_CheckedChanged.
			if(radioDefaultID.Checked)
			{
				textBoxremoteFriendlyName.Enabled = false;
			}
		}

		private void radioButtonMyFriendlyName_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonMyFriendlyName.Checked)
			{
				textBoxremoteFriendlyName.Enabled = true;
			}
		}
		#endregion

		#region Firmware Update Methods
		//Firmware needs to update either way depending on this function
		// Finds the latest firmware version available from the image directory.
		private bool IsNewFirmwareImageAvailable()
		{
			try
			{
				string strTempVersion = "";
				int iHAVATempKernelVersion = 0;
				int iHAVATempMainVersion = 0;
				int iHAVATempSubVersion = 0;
				int iHAVACurrentKernelVersion = 0;
				int iHAVACurrentMainVersion = 0;
				int iHAVACurrentSubVersion = 0;
				int iHAVASlaveDeviceType = 0;

				bool bIsUpdateAvailable = false;
				// An empty or missing firmware directory means no update is available.
				if(m_strFirmwareFilesDir.Length == 0)
					return false;
				if(!Directory.Exists(m_strFirmwareFilesDir))
					return false;
				string[] arrFirmwareFiles = Directory.GetFiles(m_strFirmwareFilesDir, "*.img");
				// Check the Files available and compare the version with the configured device.
				if(arrFirmwareFiles.Length > 0)
				{
					// Enable the advanced mode. 
					UninitHAVASrv();
					// The service is torn down and reinitialized before the version reads below.
					// If InitHAVASrv fails, the current kernel, main and sub versions stay 0 and
					// the device type stays 0.
					if(InitHAVASrv())
					{
						GetGeneralTabDetails();
						// The device type is the hardware version divided by one million. For
						// example, 1002003 gives 1, which selects the "-32" suffix; 0 selects
						// "-64" and any other value "-USB".
						iHAVASlaveDeviceType = System.Convert.ToInt32(m_strHAVAHardwareVersion, 10) / 1000000;
						GetFirmwareVersionString(ref m_strHAVAFirmwareVersion, ref m_strHAVAFirmwareVersionString, ref m_strHAVAKernelVersion);
						GetFirmwareVersionDetails(ref m_strHAVAFirmwareVersion, ref iHAVACurrentKernelVersion, ref iHAVACurrentMainVersion, ref iHAVACurrentSubVersion);

						m_strHAVAFirmwareVersionString = m_strHAVAFirmwareVersionString + (iHAVASlaveDeviceType == 1 ? "-32" : iHAVASlaveDeviceType == 0 ? "-64" : "-USB");
						
					}
					foreach(string strImageFile in arrFirmwareFiles)
					{
						uint iVersion = 0;
						if(true == m_HAVAConfig.GetFirmwareFileInfo(strImageFile, ref iVersion))
						{
							// In this check, the file's type is only the low bit of the value
							// above the hundred-millions, so 112012045 gives type 1.
							uint iDeviceType = (iVersion / 100000000)& 1;
							if(iDeviceType == iHAVASlaveDeviceType)
							{
								// Separate the roll-over value from upgrade value.
								iVersion = iVersion % 100000000;
								// A remainder below one million carries no kernel digits, so the
								// device's current kernel is put in front. For example, kernel 3
								// and remainder 123456 give "3123456", which
								// GetFirmwareVersionDetails splits into kernel 3, main 123 and sub
								// 456.
								if(iVersion < 1000000)
								{
									strTempVersion = iHAVACurrentKernelVersion.ToString() + iVersion.ToString();
								}
								else
								{
									strTempVersion = iVersion.ToString();
								}
								GetFirmwareVersionDetails(ref strTempVersion, ref iHAVATempKernelVersion, ref iHAVATempMainVersion, ref iHAVATempSubVersion);
								// Check whether the file version is greater than the actual device version.
								// compare HAVACurrentKernel and Build version with files and Image version. 
								if(iHAVATempKernelVersion > iHAVACurrentKernelVersion)
								{
									bIsUpdateAvailable = true;
									m_strNewFirmwareFilePath = strImageFile;
								}								
								else if(iHAVATempKernelVersion == iHAVACurrentKernelVersion & iHAVATempMainVersion > iHAVACurrentMainVersion)
								{
									bIsUpdateAvailable = true;
									m_strNewFirmwareFilePath = strImageFile;
								}
								else if(iHAVATempKernelVersion == iHAVACurrentKernelVersion & iHAVATempMainVersion == iHAVACurrentMainVersion & iHAVATempSubVersion > iHAVACurrentSubVersion)
								{
									bIsUpdateAvailable = true;
									m_strNewFirmwareFilePath = strImageFile;
									
								}								
								// m_strNewFirmwareVersion, the version text that InstallVersion shows
								// on the update page, is that of the image chosen.
								if(m_strNewFirmwareFilePath == strImageFile)
									GetFirmwareVersionString(ref strTempVersion, ref m_strNewFirmwareVersion, ref m_strHAVAKernelVersion);
							}
						}
					}
					// No new firmware version found. so return false.
					if(bIsUpdateAvailable == false)
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}

		// Finds the latest firmware version available from the image directory.
		// Update Firmware as per following rules:
		// 1. We have 5 Firmware Versions, may require up to 2 FW HAVA updates at the same time.
		// 2. if Kernel < CONST - preferred to update Kernel only
		// 3. if Root Version < MAX - preferred to update Root only
		// 4. if Sub Version < MAX - also root 
		// 5. if Root == CONST & Kernel == MAX - preffered to update Kernel only
		// where CONST = MAX - 1
		private bool IsNewFirmwareImageAvailable2()
		{
			try
			{
				LogTrace("IsNewFirmwareImageAvailable2");
				string strTempVersion = "";
				int iHAVATempKernelVersion = 0;
				int iHAVATempMainVersion = 0;
				int iHAVATempSubVersion = 0;
				int iHAVACurrentKernelVersion = 0;
				int iHAVACurrentMainVersion = 0;
				int iHAVACurrentSubVersion = 0;
				int iHAVASlaveDeviceType = 0;
				int iHAVACurrentVersion = 0;

				bool bIsUpdateAvailable = false;
				if(m_strFirmwareFilesDir.Length == 0)
					return false;
				if(!Directory.Exists(m_strFirmwareFilesDir))
					return false;
				string[] arrFirmwareFiles = Directory.GetFiles(m_strFirmwareFilesDir, "*.img");
				// Check the Files available and compare the version with the configured device.
				if(arrFirmwareFiles.Length > 0)
				{
					LogTrace("Firmware Files : ", arrFirmwareFiles.Length.ToString());
					// Enable the advanced mode. 
					UninitHAVASrv();
					if(InitHAVASrv())
					{
						// Query current version of the HAVA Firmware.
						GetGeneralTabDetails();
						// The device type is the hardware version divided by one million. Types 0
						// and 1 take the paired-slot logic below; any other type takes the
						// single-slot branch.
						iHAVASlaveDeviceType = System.Convert.ToInt32(m_strHAVAHardwareVersion, 10) / 1000000;
						GetFirmwareVersionString(ref m_strHAVAFirmwareVersion, ref m_strHAVAFirmwareVersionString, ref m_strHAVAKernelVersion);
						GetFirmwareVersionDetails(ref m_strHAVAFirmwareVersion, ref iHAVACurrentKernelVersion, ref iHAVACurrentMainVersion, ref iHAVACurrentSubVersion);

						m_strHAVAFirmwareVersionString = m_strHAVAFirmwareVersionString + 
							(iHAVASlaveDeviceType == 1 ? "-32" : iHAVASlaveDeviceType == 0 ? "-64" : "-USB");
						
						// Trace HAVA Firmware version
						iHAVACurrentVersion = iHAVACurrentMainVersion * 1000 + iHAVACurrentSubVersion;
						// The current version is main*1000+sub, with the kernel dropped. For
						// example, main 12 and sub 45 give 12045, the same scale as the six-digit
						// file values compared below.
						LogTrace("HAVA Firmware Version : ", 
							iHAVACurrentVersion.ToString() + ":" + 
							m_strHAVAFirmwareVersionString + ":" + 
							m_strHAVAKernelVersion);
					}

					// Collect firmware revisions for all slots (types)
					string[] arrHAVAVersion = new string[5];
					// There are five slots, indexed by the file's type value. Each slot keeps the
					// best accepted version text and its file path; an empty string means no file
					// was found for that slot.
					string[] arrHAVAFileName = new string[5];
					string strNewVersion = "";
					int i;
					for(i=0; i<5; i++)
					{
						arrHAVAVersion[i] = "";
						arrHAVAFileName[i] = "";
					}
					
					foreach(string strImageFile in arrFirmwareFiles)
					{
						uint iVersion = 0;
						LogTrace("GetFirmwareFileInfo : ", strImageFile);
						if(true == m_HAVAConfig.GetFirmwareFileInfo(strImageFile, ref iVersion))
						{
							LogTrace("GetFirmwareFileInfo : ", iVersion.ToString());
							// The type is the whole value above the hundred-millions. For example,
							// 200012045 gives type 2, and after the remainders below it gives
							// version 12045.
							uint iDeviceType = (iVersion / 100000000);
							if((iDeviceType >= 0) && (iDeviceType <= 4))
							{
								// Slots 0, 3 and 4 are always eligible. Of slots 1 and 2, only the
								// one equal to 2 minus the device type is eligible, so a type-0
								// device reads slot 2 and a type-1 device reads slot 1.
								if((iDeviceType == 0) || (iDeviceType >= 3) || (iDeviceType == (2 - iHAVASlaveDeviceType)))
								{
									// Separate the roll-over value from upgrade value.
									iVersion = iVersion % 100000000;
									// Only the low six digits are kept, so the value has the same
									// main*1000+sub form as iHAVACurrentVersion.
									iVersion = iVersion % 1000000;
									int iHAVAMainVersion = (int)iVersion / 1000;
									int iHAVASubVersion = (int)iVersion % 1000;

									strTempVersion = iVersion.ToString();
									
									// Check whether the file version is greater than the actual device version and already registered one
									uint iFileVersion = 0;
									if(arrHAVAVersion[iDeviceType] != string.Empty &&
										arrHAVAVersion[iDeviceType] != null)
									{
										iFileVersion = Convert.ToUInt32(arrHAVAVersion[iDeviceType], 10);
									}
									// Slots 1 and 2 accept files at or below the current version,
									// while the other slots accept only files above it. In both
									// cases a file must also beat the version already kept in its
									// slot. For example, with current 12045, a slot-0 file at
									// 12050 is kept and one at 12040 is skipped, while a slot-1
									// file at 12040 is kept.
									if((((iDeviceType == 1) || (iDeviceType == 2)) && (iVersion <= iHAVACurrentVersion) ||
										((iDeviceType != 1) && (iDeviceType != 2)) && (iVersion > iHAVACurrentVersion)) &&
										iVersion > iFileVersion)
									{
										LogTrace("FirmwareFileInfo : ", strImageFile + ":" + strTempVersion.ToString());
										arrHAVAVersion[iDeviceType] = strTempVersion;
										arrHAVAFileName[iDeviceType] = strImageFile;
										bIsUpdateAvailable = true;
									}
									else
									{
										LogTrace("SKIP FirmwareFileInfo : ", strImageFile + ":" + strTempVersion.ToString());
									}
								}
							}
						}
					}

					// No new firmware version found. so return false.
					if(bIsUpdateAvailable == false)
					{
						return false;
					}					

					//Now we should decide what Firmware image should be used for the update
					if(iHAVASlaveDeviceType != 0 && iHAVASlaveDeviceType != 1)
					{
						// We don't know what device this is, just assume 64 bit one and select the appropriate image file
						if(arrHAVAVersion[2 + iHAVASlaveDeviceType] != string.Empty &&
							arrHAVAVersion[2 + iHAVASlaveDeviceType] != null)
						{
							strTempVersion = arrHAVAVersion[2 + iHAVASlaveDeviceType];
							m_strNewFirmwareFilePath = arrHAVAFileName[2 + iHAVASlaveDeviceType];
							m_strPrepareFirmwareFilePath = "";
							m_strPrepareFirmwareVersion = "";
							strNewVersion = "";
						}
						else
						{
							return false;
						}
						
						string strUnknownKernelVersion = "";
						GetFirmwareVersionString(ref strNewVersion, ref m_strPrepareFirmwareVersion, ref strUnknownKernelVersion);					
						GetFirmwareVersionString(ref strTempVersion, ref m_strNewFirmwareVersion, ref strUnknownKernelVersion);					

						m_strNewFirmwareVersion = m_strNewFirmwareVersion + (iHAVASlaveDeviceType == 1 ? "-32" : iHAVASlaveDeviceType == 0 ? "-64" : "-USB");

						return true;					
					}
					
					// For types 0 and 1, three slots matter: 2 minus the type is the preparatory
					// slot (2 or 1), type*3 is the device's own slot (0 or 3), and (1-type)*3 is
					// the other type's slot (3 or 0).
					int iHAVATempVersion = 0;

					// Without a preparatory image, only the device's own slot can be used, as a
					// single update.
					if(arrHAVAVersion[2 - iHAVASlaveDeviceType] == string.Empty ||
						arrHAVAVersion[2 - iHAVASlaveDeviceType] == null)
					{						
						if(arrHAVAVersion[iHAVASlaveDeviceType * 3] != string.Empty && arrHAVAVersion[iHAVASlaveDeviceType * 3] != null)
						{				
							//we have only one type of firmware to update, use that
							strTempVersion = arrHAVAVersion[iHAVASlaveDeviceType * 3];
							m_strNewFirmwareFilePath = arrHAVAFileName[iHAVASlaveDeviceType * 3];
							m_strPrepareFirmwareFilePath = "";
							m_strPrepareFirmwareVersion = "";
							strNewVersion = "";
						}
						else
						{
							return false;
						}
					}
					else
					{
						// A single update from the device's own slot is chosen when that slot is
						// filled and either the other type's slot is empty or the own slot is at
						// least as new.
						if(arrHAVAVersion[iHAVASlaveDeviceType * 3] != string.Empty && arrHAVAVersion[iHAVASlaveDeviceType * 3] != null &&
							(arrHAVAVersion[(1 - iHAVASlaveDeviceType) * 3] == string.Empty || arrHAVAVersion[(1 - iHAVASlaveDeviceType) * 3] == null ||
								Convert.ToInt32(arrHAVAVersion[iHAVASlaveDeviceType * 3]) >= Convert.ToInt32(arrHAVAVersion[(1 - iHAVASlaveDeviceType) * 3])))
						{
							//Normal order of updating for 2-bit or unknown device types (from 0 to 4)
							strTempVersion = arrHAVAVersion[iHAVASlaveDeviceType * 3];
							m_strNewFirmwareFilePath = arrHAVAFileName[iHAVASlaveDeviceType * 3];
							m_strPrepareFirmwareFilePath = "";
							m_strPrepareFirmwareVersion = "";
							strNewVersion = "";
						}
						else if((arrHAVAVersion[(1 - iHAVASlaveDeviceType) * 3] != string.Empty && arrHAVAVersion[(1 - iHAVASlaveDeviceType) * 3] != null))
						{
							// Reverse order of updating for 2-bit or unknown device types (from 0 to 4)
							strNewVersion = arrHAVAVersion[2 - iHAVASlaveDeviceType];
							// Otherwise two images are used: the preparatory image goes to
							// m_strPrepareFirmwareFilePath, and the other type's image becomes the
							// final one. For example, a type-0 device with slot 2 = 11000, slot 0
							// = 12000 and slot 3 = 13000 takes slot 2 first, then slot 3.
							m_strPrepareFirmwareFilePath = arrHAVAFileName[2 - iHAVASlaveDeviceType];
							strTempVersion = arrHAVAVersion[(1 - iHAVASlaveDeviceType) * 3];
							m_strNewFirmwareFilePath = arrHAVAFileName[(1 - iHAVASlaveDeviceType) * 3];
							// The type is flipped so that the suffix added below names the type of
							// the final image, "-32" in that example.
							iHAVASlaveDeviceType = 1 - iHAVASlaveDeviceType;
						}
						else 
						{
							return false;
						}
					}
					
					string strKernelVersion = "";
					GetFirmwareVersionString(ref strNewVersion, ref m_strPrepareFirmwareVersion, ref strKernelVersion);					
					GetFirmwareVersionString(ref strTempVersion, ref m_strNewFirmwareVersion, ref strKernelVersion);

					m_strNewFirmwareVersion = m_strNewFirmwareVersion + (iHAVASlaveDeviceType == 1 ? "-32" : iHAVASlaveDeviceType == 0 ? "-64" : "-USB");
				}
				else
				{
					return false;
				}
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
				// Unlike the older check, a caught exception here reports that no update is
				// available.
				return false;
			}
			return true;
		}

		// Get the kernel and HAVA version from the firmware string.
		private bool GetFirmwareVersionDetails(ref string strHAVAFirmwareVersion, ref int iKernelVersion, ref int iMainVersion, ref int iSubVersion)
		{
			try
			{
				// A null or empty input leaves all outputs unchanged and still returns true;
				// non-numeric text throws inside Convert.ToUInt32 and ends in the catch.
				if(strHAVAFirmwareVersion != null && strHAVAFirmwareVersion.Length != 0)
				{
					uint iHAVAVersion = Convert.ToUInt32(strHAVAFirmwareVersion);					
					// Values of 1000 or less return false and leave the outputs untouched.
					if(iHAVAVersion > 1000)
					{
						// Example: 3012045 leaves a remainder of 12045, giving main 12 and sub 45.
						// The remainder by one billion, divided by a million, gives kernel 3, so
						// any digits from the billions upward are dropped.
						float fHAVASubVersion = (iHAVAVersion) % (1000000);
						iMainVersion = (int)fHAVASubVersion/1000;
						iSubVersion = (int)fHAVASubVersion%1000;

						float fHAVAVersion = (iHAVAVersion) % (1000000000);
						iKernelVersion = (int)fHAVAVersion/1000000;
					}
					else
					{
						return false;
					}
				}
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}

		#region Update Firmware Installation steps
		private bool InstallVersion()
		{
			try
			{
				//make all controls on this page invisible
				InitializeControls();
				//Initialize the controls, make controls visible and change the text.
				labelTitle.Text = ResourceReader.GetString("str_551");
				// The message shows the new version from m_strNewFirmwareVersion and the current
				// one from m_strHAVAFirmwareVersionString, so one of the firmware checks must have
				// filled them first.
				labelMessage.Text = ResourceReader.GetString("str_552");
				labelMessage.Text += m_strNewFirmwareVersion;
				labelMessage.Text = labelMessage.Text + "\n\n" + ResourceReader.GetString("str_553") + m_strHAVAFirmwareVersionString + ResourceReader.GetString("str_554");

				labelMessage3.Visible = true;
				labelMessage3.Text = "\n" + ResourceReader.GetString("str_555");
				makeSubstringBold(labelMessage3, labelBold, ResourceReader.GetString("str_update"));

				labelMessage6.Text = "\n" + ResourceReader.GetString("str_571");
				labelMessage6.Visible = true;				

				labelMessageLast.Text = "\n" + ResourceReader.GetString("str_572");
				labelMessageLast.Visible = true;
				makeSubstringBold(labelMessageLast, labelBold2, ResourceReader.GetString("str_skip"));				

				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonSkip.Visible = true;
				buttonExit.Enabled = true;
				buttonBack.Enabled = true;
				buttonSkip.Enabled = true;
				// The progress bar is reset to zero with a 0..255 range before any update progress
				// is shown.
				progressBarFirmwareUpdate.Value = 0;
				progressBarFirmwareUpdate.Minimum = 0;
				progressBarFirmwareUpdate.Maximum = 255;
				buttonUpdateFirmware.Enabled = true;
				buttonUpdateFirmware.Focus();
				buttonUpdateFirmware.Select();
				panelLocalImage.Visible = true;
				// The local-image panel is moved to the vertical position of labelMessage4.
				panelLocalImage.Top = labelMessage4.Top;
				//SetDialogID
				SetDialogID(33);
				// m_Setuplocation records that the wizard is on the install page;
				// m_HAVAConfig_UpdateFirmwareStatus switches on this value.
				m_Setuplocation = SetupLocation.enmInstallVersion;

				helpProvider1.SetHelpKeyword(this, "Update_Firmware.htm");
				helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}		

		private bool FirmWareUpdateFailed()
		{
			try
			{
				// After a failed update, navigation and Skip stay available and the progress bar
				// returns to its 0..255 start, so the user can retry or move on.
				buttonNext.Visible = true;
				buttonExit.Visible = true;
				buttonBack.Visible = true;
				buttonExit.Enabled = true;

				progressBarFirmwareUpdate.Value = 0;
				progressBarFirmwareUpdate.Minimum = 0;
				progressBarFirmwareUpdate.Maximum = 255;
				labelMessage6.Visible = false;

				labelMessageLast.Visible = true;
                buttonSkip.Enabled = true;
				labelMessageLast.Text = "\n" + ResourceReader.GetString("str_572");
                makeSubstringBold(labelMessageLast, labelBold2, ResourceReader.GetString("str_skip"));

				// labelMessage6 is hidden above and shown again here with red error text, so it
				// ends up visible.
				labelMessage6.Visible = true;
				labelMessage6.ForeColor = Color.Red;
				labelMessage6.Text = "\n" + ResourceReader.GetString("str_596");
                DisplayTipMessage("\n" + ResourceReader.GetString("str_597"));
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}

		private bool FirmwareUpdateSucceeded()
		{
			try
			{
				labelMessage6.Visible = false;
				labelMessageLast.Visible = false;
                labelBold2.Visible = false;
                // Skip is disabled, and the failure texts from earlier attempts are hidden.
                buttonSkip.Enabled = false;
				labelMessage6.ForeColor = Color.Black;
				labelMessage6.Visible = true;
				labelMessage6.Text = "\n" + ResourceReader.GetString("str_557");
                // Reconnecting is set before the worker starts. In access-point mode the worker
                // runs ThreadProcs.ThreadScanSSIDs, otherwise ThreadProcs.IsHavaAvailable.
                // IsBackground lets the process exit without waiting for the worker.
                m_ConfigureHAVADevice.Reconnecting = true;
                if (m_ConfigureHAVADevice.AccessPointMode)
                {
                    m_thdHAVAState = new Thread(new ThreadStart(ThreadProcs.ThreadScanSSIDs));
					//make the background thread as a background thread.
					m_thdHAVAState.IsBackground = true;
					//Let the thread go.
					m_thdHAVAState.Start();
                }
                else
                {
                    m_thdHAVAState = new Thread(new ThreadStart(ThreadProcs.IsHavaAvailable));
					//make the background thread as a background thread.
					m_thdHAVAState.IsBackground = true;
					//Let the thread go.
					m_thdHAVAState.Start();
                }
				// The location is switched to enmFirmwareUpdate before timerCheckVersion starts.
				m_Setuplocation = SetupLocation.enmFirmwareUpdate;
				timerCheckVersion.Start();
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}

		private bool InstallFirmwareLost()
		{
			try
			{
				try
				{
					buttonNext.Visible = true;
					buttonExit.Visible = true;
					buttonBack.Visible = true;
					buttonExit.Enabled = true;
					// Back and Next are disabled so that Exit is the only way out; the tip text
					// comes from m_strResetTip.
					buttonBack.Enabled = false;
					buttonNext.Enabled = false;
					progressBarFirmwareUpdate.Value = 0;
					progressBarFirmwareUpdate.Minimum = 0;
					progressBarFirmwareUpdate.Maximum = 255;
					labelMessage6.Visible = false;
					
					labelMessage6.Visible = true;
					labelMessage6.ForeColor = Color.Red;
					labelMessage6.Text = "\n" + ResourceReader.GetString("str_558");

					labelMessageLast.Visible = true;
					labelMessageLast.ForeColor = Color.Red;
					labelMessageLast.Text = ResourceReader.GetString("str_559") + "\n" + ResourceReader.GetString("str_560");

					//Display the tip message
					DisplayTipMessage(m_strResetTip);					
				}
				catch(Exception excep)
				{
					LogTrace(excep.Message);
					LogError(excep);
				}
				// The inner and outer catches both only log, so this method returns true on every
				// path.
				return true;
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}
		#endregion

		//Check for MCE Reboot after driver installation
		private bool MCEPrompt()
		{
			RegistryKey keyMCERequired = Registry.CurrentUser;
			string strMCERequired = "Volatile Environment";
			RegistryKey key2;                    
			// Reads MCERebootRequired from the current user's Volatile Environment key. Only the
			// exact text "1" shows the notice; a missing key or value shows nothing.
			if((key2 = keyMCERequired.OpenSubKey(strMCERequired)) != null)                    
			{            
				object CurFileOpenValue =  key2.GetValue("MCERebootRequired");            
				if(CurFileOpenValue != null)                        
				{                            
					string CurFileOpenValueStr = CurFileOpenValue.ToString();                           
 
					if(CurFileOpenValueStr == "1")                            
					{
						ShowMessage(ResourceReader.GetString("str_550"), ResourceReader.GetString("wizard_name"), MelnoroMessageBox.enmButtons.enmOK);						
					}                       
				}
			}
			return true;
		}

		private bool UpdateHavaFirmware()
		{
			try
			{
				// Only lays out the install page through InstallVersion; no firmware is written
				// here.
				InstallVersion();
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
			return true;
		}

		private static bool LaunchPixieApplication()
		{
			try
			{
				RegistryKey keySetupWizard = Registry.CurrentUser;
				// The program path comes from the PixiePath value under the per-user software key
				// named by m_strHavaSetupWizardRootKey.
				string strSubkeyPath = "Software\\" + m_strHavaSetupWizardRootKey;
				string strPixiePath = "";
				RegistryKey key2;
				if((key2 = keySetupWizard.OpenSubKey(strSubkeyPath)) != null)
				{					
					object CurFileOpenValue = key2.GetValue("PixiePath");
					if(CurFileOpenValue != null)
					{
						strPixiePath = CurFileOpenValue.ToString();
					}
					if(strPixiePath.Length != 0)
					{
						Process proc = Process.Start(strPixiePath, "RegDataEntry,serial=12345678912345,Product_ID=45005,ProdName=HAVA,Language=ENU, RegisterPages,RemindDays=0,noserial");
						// WaitForExit blocks the calling thread until the started program closes.
						proc.WaitForExit();
						return true;
					}
					else
					{
						// An empty path is written to Trace with the time of day instead of
						// raising an error.
						string strMsg = "HAVA Setup Wizard :Pixie Path not valid : " + strPixiePath;
						strMsg = (strMsg + "\tTime : " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() +":" + DateTime.Now.Millisecond.ToString());
						Trace.WriteLine(strMsg);
					}
				}
				// Every path returns true, including a missing key or a failure, so the result
				// does not tell whether the program ran.
				return true;
			}
			catch(Exception excep)
			{
				string strMsg = "HAVA Setup Wizard :" + excep.Message;
				strMsg = (strMsg + "\tTime : " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() +":" + DateTime.Now.Millisecond.ToString());
				Trace.WriteLine(strMsg);
			}
			return true;
		}
		#endregion
		#region IR Learning methods
		private DialogResult ShowLearningMessage(string strText, string strCaption, LearningBox.enmButtons enmButtons)
		{
			// Shows a modal LearningBox centered on the screen and returns the DialogResult of the
			// button the user chose.
			LearningBox objLearningBox = new LearningBox();
			objLearningBox.Initialize(strText, strCaption, enmButtons);
			objLearningBox.StartPosition = FormStartPosition.CenterScreen;
			return objLearningBox.ShowDialog();			
		}

		// To Check whether time remains in case of error
		public bool LearnTimeout(uint errCode)
		{
			// True when the code equals any of the three timeout constants; LearnInAThread keeps
			// retrying only while this holds.
			return ((errCode == HAVA_IR_LEARN_TIMEOUT_1)|(errCode == HAVA_IR_LEARN_TIMEOUT_2)|(errCode == HAVA_IR_LEARN_TIMEOUT_3));
		}
		// To put Learn and Get Pattern In a seperate thread
		public void LearnInAThread()
		{
			try
			{
				// A separate configuration object is created for this thread. An Init2 failure is
				// only logged, and learning is still attempted.
				HAVASrvConfigLib.ConfigHAVASrvClass Attr = new HAVASrvConfigLib.ConfigHAVASrvClass();
				if(!Attr.Init2(m_strDeviceName, m_HAVAUser, m_HAVADefaultPassword))
				{
					LogErrorTrace("Error doing init2() for IR Learning");
				}
				// Read the IR time out from the registry.
				RegistryKey rkSoftware = Registry.CurrentUser;
				string strSubkeyPath = "Software\\" + m_strHavaSetupWizardRootKey;
				RegistryKey key2;
				// The timeout defaults to 60 seconds; a LearnTimeout value under the wizard's
				// per-user key replaces it. Non-numeric text throws into the catch, so no learning
				// happens.
				uint iLearnTimeout = 60;
				if((key2 = rkSoftware.OpenSubKey(strSubkeyPath)) != null)
				{
					string strLearnTimeout = null;
					object CurFileOpenValue = key2.GetValue("LearnTimeout");
					if(CurFileOpenValue != null)
					{
						strLearnTimeout = CurFileOpenValue.ToString();
					}
					if(strLearnTimeout == null || strLearnTimeout.Length == 0)
					{
						LogErrorTrace("IR learning timeout information not available.");
					}
					else
					{
						iLearnTimeout = System.Convert.ToUInt32(strLearnTimeout);
					}
				}
				else
				{
					LogError("Unable to open Registry Subkey for IR learning timeout information.");
				}
				DateTime dtCurrent = DateTime.Now;
				// Despite its name, dtStart is the deadline, for example 60 seconds after the
				// current time.
				DateTime dtStart = dtCurrent.AddSeconds(iLearnTimeout);
				if(m_threadMaintainAspectRatio != null)
				{
					// The aspect-ratio thread is suspended for the learning loop and resumed once
					// the loop ends.
					m_threadMaintainAspectRatio.Suspend();
				}
				// m_forceExit is cleared so an earlier stop request does not end this session;
				// another thread can set it during the loop to stop learning.
				m_forceExit = false;
				uint iErrorCode;
				do
				{
					// Results land in the shared fields m_returnValue, m_pattern, m_patternSize
					// and m_lastIRError, which the code that started the thread reads.
					m_returnValue=Attr.LearnAndGetPattern(m_key,
						ref m_pattern,
						ref m_patternSize);
					dtCurrent = DateTime.Now;
					Attr.GetLastIRError(ref m_lastIRError);
					iErrorCode = (uint)m_lastIRError;
					// The loop repeats every 100 ms while no stop is requested, learning has not
					// succeeded, the deadline has not passed and the last error is a timeout; any
					// other error ends it at once.
					System.Threading.Thread.Sleep(100);
				} while(!m_forceExit && !m_returnValue && (dtStart>dtCurrent) && LearnTimeout(iErrorCode));
				
				if(m_threadMaintainAspectRatio != null)
				{
					m_threadMaintainAspectRatio.Resume();
				}
				// m_BigMessageObj is closed after the loop, whatever its outcome.
				m_BigMessageObj.Close();
				LogErrorTrace("Learning Thread ended.");
			}
			catch(Exception excep)
			{
				LogTrace(excep.Message);
				LogError(excep);
			}
		}
		#endregion
	}
}
