/*
 * Drives the capture device's setup wizard, bringing a filter graph up for preview and loading the
 * wizard's controls from the device's own data. BuildGraph runs only once the recorder has left
 * its uninitialised state. It loads the IR data, initialises the recorder into the preview picture
 * box and lists the video inputs, either into radio buttons or, for the advanced pages, into combo
 * boxes with a parallel index list. It then scales hue, saturation, brightness and contrast onto
 * 0..255 sliders, syncs the volume and gathers the video standards and countries. Last, it locks
 * most controls if a recording is already running and starts a thread that keeps the preview's
 * aspect ratio.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

namespace HAVAFullSetup
{
    public partial class Form1 : Form, System.Windows.Forms.IMessageFilter
    {


        /// <summary>
        /// Returns true when the recorder is still uninitialised and nothing is done, and true when
        /// every step finishes; returns false only when a step throws. Changes already made to
        /// controls and recorder before the exception stay in place, because nothing is rolled
        /// back.
        /// </summary>
        private bool BuildGraph()
        {
            // One try block covers the whole setup, so the first throwing call (a recorder method,
            // a TrackBar.Value outside its range, a list call) skips every later step, including
            // the recording-status check and the aspect-ratio thread.
            try
            {

                // In the uninitialised state the whole block is skipped and the method still
                // reports success.
                if (m_Recorder.State != MnsmtdRecdr.RECMMSTATE.RECORD_STATE_UNINIT)
                {
                    bool filterInterfaceChanged = false, reset = true;
                    // filterInterfaceChanged and reset are read near the end of the method to
                    // decide whether SetVideoStandard runs and with which reset flag; the initial
                    // values only matter if the call leaves them as they are.
                    IsVideoStandardDifferent(true, ref filterInterfaceChanged, ref reset);

                    // The IR type is read before the IR command files are loaded, and both happen
                    // before the graph is built, so FillIRLearningTab later works on data that is
                    // already loaded.
                    GetIRType();
                    LoadIRCommandsFiles();

                    //Added to solve DirectShow E_FILE_NOT_FOUND
                    m_Recorder.ModeDefault = MnsmtdRecdr.MMRECMODE.RECORD_MODE;
                    
                    
                    // RegisterGraph is only ever set to true here; when m_bRegisterGraph is false
                    // the recorder's existing value is left untouched.
                    if (m_bRegisterGraph)
                    {
                        m_Recorder.RegisterGraph = m_bRegisterGraph;
                    }

                    // When enabled, the clock is set from the filter named in m_strFilterName; a
                    // failed call is only logged and setup continues.
                    if (m_bSetClock)
                    {
                        LogTrace(m_strFilterName);
                        if (!(m_Recorder.SetClockInfo(true, m_strFilterName)))
                        {
                            LogError("SetClockInfo Failed");
                        }
                    }
                    else
                    {
                        LogTrace("No need to set clock");
                    }

                    //Added to sleep after firmware update for one of the chipset which has issues on X64
                    if (m_bSleepAfterFWUpdate)
                    {
                        LogTrace("WORKAROUND: m_bSleepAfterFWUpdate sleep start");
                        Thread.Sleep(2000);
                        LogTrace("WORKAROUND: m_bSleepAfterFWUpdate sleep end");
                        // Clearing the flag makes the two-second pause happen at most once, even
                        // when BuildGraph is called again for the advanced pages.
                        m_bSleepAfterFWUpdate=false;
                    }

                    //Added to solve DirectShow E_FILE_NOT_FOUND
                    m_Recorder.DefaultDeviceID = m_strDeviceName;

                    // Init receives the preview picture box's window handle as a 32-bit integer,
                    // so the video renders inside that control; DefaultDeviceID and ModeDefault
                    // are assigned before this call.
                    m_Recorder.Init(this.pictureBoxPreview.Handle.ToInt32());
                    m_Recorder.GetVideoProc(m_strDeviceName);

                    // The mode is set again after Init, now as the live mode rather than the
                    // default one.
                    m_Recorder.Mode = MnsmtdRecdr.MMRECMODE.RECORD_MODE;
                    MnsmtdRecdr.RECMMWindowRect rect;

                    // The first window rectangle fills the whole picture box from its top-left
                    // corner; it is narrowed to the right aspect ratio at the end of the method.
                    rect.m_lLeft = 0;
                    rect.m_lTop = 0;
                    rect.m_lWidth = pictureBoxPreview.Width;
                    rect.m_lHeight = pictureBoxPreview.Height;

                    m_Recorder.VideoWindowPosition = rect;

                    // Both lists are cleared so a repeated build does not append duplicates;
                    // m_arrVideoSourcesIndex is kept parallel to the combo box items.
                    this.comboBoxVideoInputType.Items.Clear();
                    this.m_arrVideoSourcesIndex.Clear();

                    object deviceInterface = null;
                    // The device interface found here is handed to the service configuration, so
                    // the IR, user and tuner calls below depend on the device name matching a
                    // filter in the graph; each failure is logged and setup carries on.
                    m_Recorder.FindInterface(m_strDeviceName, out deviceInterface);
                    if (!m_HAVASrvConfig.InitIRInterface(deviceInterface))
                    {
                        LogError("InitIRInterface Failed");
                    }
                    if (!m_HAVASrvConfig.SetUser(m_HAVAUser, m_HAVAPassword))
                    {
                        LogError("SetUser Failed");
                    }
                    if (!m_HAVASrvConfig.GetTunerItf())
                    {
                        LogError("GetTunerItf Failed");
                    }

                    // Every input button starts in a known state; the input loop below makes
                    // visible and enables only the buttons whose inputs the device reports.
                    this.radioButtonAVComposite.Visible = false;
                    this.radioButtonAVComposite.Enabled = false;
                    this.radioButtonInternalTuner.Enabled = false;
                    this.radioButtonComposite.Enabled = true;
                    this.radioButtonComponent.Enabled = true;
                    this.radioButtonSVideo.Enabled = true;

                    // -1 means no tuner map value was returned; 0xffff for the device input is
                    // above the 0xff limit tested below, so it counts as no valid selected input.
                    int iAVModuleRequestedIPMap = -1;
                    uint projectedDeviceId = 0xffff; //006 Projected equal to selected //
                    bool bPreferTuner = false;
                    
                    // The currently selected source input index is read into projectedDeviceId,
                    // and the tuner map value is read separately from the service configuration.
                    m_Recorder.GetDeviceInput(MnsmtdRecdr.MMDeviceInputType.WDM_DEVICE_INPUT_TYPE_SOURCE, out projectedDeviceId);
                    m_HAVASrvConfig.GetTunerMap(ref iAVModuleRequestedIPMap);

                    // Only when the device reports no usable input index (0xff or more) and a map
                    // value exists is the index derived from the map. For example map 2 gives
                    // input 1, and map 4 gives input 2.
                    if (0xff <= projectedDeviceId && -1 != iAVModuleRequestedIPMap)
                    {
                        // Map values 1 and 2 become inputs 0 and 1, and 3 to 5 all become input 2;
                        // any other value leaves projectedDeviceId unchanged, so it stays at or
                        // above 0xff and no input button matches it below.
                        switch (iAVModuleRequestedIPMap)
                        {
                            case  1:
                                {
                                    projectedDeviceId = 0;
                                    break;
                                }
                            case  2:
                                {
                                    projectedDeviceId = 1;
                                    break;
                                }
                            case  3:
                            case  4:
                            case  5:
                                {
                                    projectedDeviceId = 2;
                                    break;
                                }
                            default:
                                {
                                    
                                    break;
                                }
                        }
                    }

                    // With S-Video hidden, the AV composite and component buttons move up one
                    // 38-pixel slot (to 59 and 97) to close the gap; otherwise they sit at 97 and
                    // 135, below S-Video.
                    if (m_bScartVersion)
                    {
                        this.radioButtonSVideo.Visible = false;
                        this.radioButtonAVComposite.SetBounds(66, 59, this.radioButtonAVComposite.Width, this.radioButtonAVComposite.Height);
                        this.radioButtonComponent.SetBounds(66, 97, this.radioButtonComponent.Width, this.radioButtonComponent.Height);

                    }
                    else
                    {
                        this.radioButtonSVideo.Visible = true;
                        this.radioButtonAVComposite.SetBounds(66, 97, this.radioButtonAVComposite.Width, this.radioButtonAVComposite.Height);
                        this.radioButtonComponent.SetBounds(66, 135, this.radioButtonComponent.Width, this.radioButtonComponent.Height);

                    }
                    // The loop counter is a uint so it can be compared directly with
                    // projectedDeviceId and used as the input index passed to DeviceInputGetInfo.
                    uint i;

                    uint lNumInputs = m_Recorder.DeviceInputCount(MnsmtdRecdr.MMDeviceInputType.WDM_DEVICE_INPUT_TYPE_SOURCE);
                    LogTrace("Monsoon Recorder - GetHavaInfo2()");
                    // Each input is looked up by its index i; that same index is what is stored in
                    // the buttons and in m_arrVideoSourcesIndex, so later selection goes back to
                    // the device by position.
                    for (i = 0; i < lNumInputs; i++)
                    {
                        MnsmtdRecdr.MMDeviceInputInfo pInfo = new MnsmtdRecdr.MMDeviceInputInfo();

                        //006 selecting deviceinput on given devicetype and device index
                        m_Recorder.DeviceInputGetInfo(MnsmtdRecdr.MMDeviceInputType.WDM_DEVICE_INPUT_TYPE_SOURCE, i, out pInfo);

                        // The normal pages show inputs as radio buttons and the advanced pages
                        // show them in combo boxes, so each build fills only one of the two sets.
                        if (!m_bAdvancedSettingsBuildGraph)
                        {
                            // Inputs with physical type 2 feed the composite buttons; each button
                            // keeps its device input index as text in AccessibleDescription.
                            if (2 == pInfo.m_uiPhysicalType)
                            {
                                // An input named the composite base name plus "1" is shown under
                                // the base name, so both variants end up with the same localized
                                // label.
                                if (m_strCompositeInput + "1" == pInfo.m_szInputName)
                                {
                                    this.radioButtonComposite.AccessibleDescription = Convert.ToString(i);
                                    this.radioButtonComposite.Text = GetLocalizedDeviceInput(m_strCompositeInput);
                                    

                                }

                                if (m_strCompositeInput == pInfo.m_szInputName)
                                {
                                    this.radioButtonComposite.AccessibleDescription = Convert.ToString(i);
                                    this.radioButtonComposite.Text = GetLocalizedDeviceInput(m_strCompositeInput);
                                }


                                // On the SCART version these names send an input of type 2 to the
                                // AV composite, composite or component button; the first name that
                                // matches wins.
                                if (m_bScartVersion && (m_strAVCompositeVideoInput == pInfo.m_szInputName))
                                {
                                    this.radioButtonAVComposite.AccessibleDescription = Convert.ToString(i);
                                    this.radioButtonAVComposite.Text = GetLocalizedDeviceInput(pInfo.m_szInputName);
                                }
                                else if (m_bScartVersion && (m_strScartCompositeInput == pInfo.m_szInputName))
                                {
                                    this.radioButtonComposite.AccessibleDescription = Convert.ToString(i);
                                    this.radioButtonComposite.Text = GetLocalizedDeviceInput(pInfo.m_szInputName);
                                }
                                else if (m_bScartVersion && (m_strScartComponentInput == pInfo.m_szInputName))
                                {
                                    this.radioButtonComponent.AccessibleDescription = Convert.ToString(i);
                                    this.radioButtonComponent.Text = GetLocalizedDeviceInput(pInfo.m_szInputName);
                                }


                                // When the AV composite input is found, the internal tuner button
                                // is hidden; every other type-2 input shows the composite button
                                // and checks it if it is the selected input.
                                if (m_bScartVersion && (m_strAVCompositeVideoInput == pInfo.m_szInputName))
                                {
                                    this.radioButtonInternalTuner.Visible = false;
                                    this.radioButtonAVComposite.Visible = true;
                                    if (projectedDeviceId == i)
                                    {
                                        this.radioButtonAVComposite.Checked = true;
                                    }

                                    this.radioButtonAVComposite.Enabled = true;
                                   
                                }
                                else
                                {

                                    this.radioButtonComposite.Visible = true;
                                    this.radioButtonComposite.Enabled = true;
                                    if (projectedDeviceId == i)
                                    {
                                        this.radioButtonComposite.Checked = true;
                                    } 
                                }

                            }
                            else if (m_bScartVersion && (4 == pInfo.m_uiPhysicalType))
                            {
                                // On the SCART version, a type-4 input fills the component button
                                // only when its name matches the SCART component name; other
                                // type-4 inputs are ignored.
                                if (m_strScartComponentInput == pInfo.m_szInputName)
                                {
                                this.radioButtonComponent.AccessibleDescription = Convert.ToString(i);
                                this.radioButtonComponent.Text = GetLocalizedDeviceInput(pInfo.m_szInputName);
                                if (projectedDeviceId == i)
                                {
                                    this.radioButtonComponent.Checked = true;
                                }
                                this.radioButtonComponent.Visible = true;
                                this.radioButtonComponent.Enabled = true;
                                }
                            }
                            else if (3 == pInfo.m_uiPhysicalType)
                            {
                                // A type-3 input fills the S-Video button and shows it again, even
                                // on the SCART version where it was hidden above.
                                this.radioButtonSVideo.AccessibleDescription = Convert.ToString(i);
                                this.radioButtonSVideo.Text = GetLocalizedDeviceInput(pInfo.m_szInputName);
                                if (projectedDeviceId == i)
                                {
                                    this.radioButtonSVideo.Checked = true;
                                }
                                this.radioButtonSVideo.Visible = true;
                                this.radioButtonSVideo.Enabled = true;
                            }
                            else if (5 == pInfo.m_uiPhysicalType)
                            {
                                // A type-5 input also fills the component button, so it uses the
                                // same button as the SCART type-4 case.
                                this.radioButtonComponent.AccessibleDescription = Convert.ToString(i);
                                this.radioButtonComponent.Text = GetLocalizedDeviceInput(pInfo.m_szInputName);
                                if (projectedDeviceId == i)
                                {
                                    this.radioButtonComponent.Checked = true;
                                }
                                this.radioButtonComponent.Visible = true;
                                this.radioButtonComponent.Enabled = true;
                            }
                            else if (1 == pInfo.m_uiPhysicalType) //PhysicalConnector_RF
                            {
                                // For the RF input, a valid tuner map value checks composite (1),
                                // S-Video (2) or component (3) instead of the tuner button and
                                // stores the RF input's index in that button. The tuner button is
                                // checked only when there is no map value.
                                this.radioButtonInternalTuner.AccessibleDescription = Convert.ToString(i);
                                this.radioButtonInternalTuner.Text = GetLocalizedDeviceInput(pInfo.m_szInputName);
                                // GetTunerMap is called again here, so iAVModuleRequestedIPMap
                                // reflects this second call for the rest of the method.
                                if(m_HAVASrvConfig.GetTunerMap(ref iAVModuleRequestedIPMap) && 
                                   -1 != iAVModuleRequestedIPMap )
                                {
                                    
                                    if(1 == iAVModuleRequestedIPMap)
                                    {
                                        this.radioButtonComposite.AccessibleDescription = Convert.ToString(i);
                                        this.radioButtonComposite.Checked = true;
                                    }
                                    else if(2 == iAVModuleRequestedIPMap)
                                    {
                                        this.radioButtonSVideo.AccessibleDescription = Convert.ToString(i);
                                        this.radioButtonSVideo.Checked = true;
                                    }
                                    else if(3 == iAVModuleRequestedIPMap)
                                    {
                                        this.radioButtonComponent.AccessibleDescription = Convert.ToString(i);
                                        this.radioButtonComponent.Checked = true;
                                    }
                                }
                                else if (projectedDeviceId == i)
                                {
                                    this.radioButtonInternalTuner.Checked = true;
                                    
                                }
                                // The tuner button is enabled only when m_bTunnerAvailable is
                                // true, and in that case it also replaces the AV composite button
                                // on screen.
                                this.radioButtonInternalTuner.Enabled = this.m_bTunnerAvailable;
                                
                                if(m_bTunnerAvailable)
                                {
                                    this.radioButtonAVComposite.Visible = false;
                                    this.radioButtonInternalTuner.Visible = true;
                                    this.radioButtonInternalTuner.Enabled = true;
                                }
                                
                            }
                        }
                        else
                        {
                            // The advanced list leaves out "Composite2" and the RGB input. The
                            // coaxial RF input is listed only when a tuner is available.
                            if (("Composite2" != pInfo.m_szInputName)
                                 && (m_strRGBVideoInput != pInfo.m_szInputName))
                            {
                                if ((m_bTunnerAvailable)
                                    || (m_strCoaxialRFInput != pInfo.m_szInputName))
                                {
                                    //002 Localization for these two items does not happen because these two names wont be found in the language file.
                                    //Hence the base name is taken and localization is being called.
                                    if ("Composite1" == pInfo.m_szInputName)
                                    {
                                        // Both remaining lists are filled in step: the combo box
                                        // text at position k belongs to device input
                                        // m_arrVideoSourcesIndex[k].
                                        this.comboBoxVideoInputType.Items.Add(this.GetLocalizedDeviceInput(m_strCompositeInput));
                                    }
                                    else
                                    {
                                        this.comboBoxVideoInputType.Items.Add(this.GetLocalizedDeviceInput(pInfo.m_szInputName));
                                    }

                                    this.m_arrVideoSourcesIndex.Add(i);

                                    // bPreferTuner is true only when the currently selected input
                                    // is the coaxial RF input that was just listed.
                                    if (projectedDeviceId == i &&
                                        m_strCoaxialRFInput == pInfo.m_szInputName)
                                    {
                                        bPreferTuner = true;

                                    }




                                }
                            }
                        }

                    }

                    //Added for combobox changing.
                    this.cbVideoInput.Items.Clear();
                    // The second input combo box receives a copy of the first one's items and
                    // text. On the normal pages the first box was cleared and nothing was added,
                    // so both end up empty.
                    object[] sortStrings = new object[this.comboBoxVideoInputType.Items.Count];
                    this.comboBoxVideoInputType.Items.CopyTo(sortStrings, 0);
                    this.cbVideoInput.Items.AddRange(sortStrings);
                    this.cbVideoInput.Text = this.comboBoxVideoInputType.Text;

                    // On the advanced pages, a selected RF input with a valid map value stores the
                    // map value as the source to select; otherwise the selected input index is
                    // stored, which may still be 0xffff.
                    if (this.m_bAdvancedSettingsBuildGraph)
                    {
                        if (-1 != iAVModuleRequestedIPMap && bPreferTuner)
                        {
                            m_iSelectSourceInput = (uint)iAVModuleRequestedIPMap;
                        }
                        else
                        {
                            m_iSelectSourceInput = projectedDeviceId;
                        }

                        LogTrace("WDM input Source", Convert.ToString(projectedDeviceId));
                       
                    }


                    
                    
                    
                    // Each of the four picture settings follows the same steps: read the current
                    // value and the device range, guard the range, then set a 0..255 slider on the
                    // page being built and keep the device default for the reset buttons.
                    int iVideoHueMin = 0;
                    int iVideoHueMax = 0;
                    int iVideoHueStep = 0;
                    int iVideoHueDefault = 0;

                    // The current hue is read before its range, so the slider position comes from
                    // the live device value rather than the default.
                    int iCurrentValue = m_Recorder.VideoHue;

                    LogTrace("GetRangeVideoHue");



                    m_Recorder.GetRangeVideoHue(out iVideoHueMin, out iVideoHueMax, out iVideoHueStep, out iVideoHueDefault);
                    // A range with maximum not above minimum is widened to a maximum of 10000, so
                    // the divisor below is never zero. For example, min 0 and max 0 become
                    // 0..10000.
                    if (iVideoHueMax <= iVideoHueMin)
                        iVideoHueMax = 10000;

                    if (!this.m_bAdvancedSettingsBuildGraph)
               {
                    // The slider always runs 0..255 whatever the device range. The device minimum
                    // and maximum are kept as text in AccessibleDescription and AccessibleName for
                    // converting back.
                    this.trackBarHue.SetRange(0, 255);

                    this.trackBarHue.SmallChange = 1;
                    this.trackBarHue.AccessibleDescription = iVideoHueMin.ToString();
                    this.trackBarHue.AccessibleName = iVideoHueMax.ToString();

                    // Calculation : Scaled value = (255 * (eulerValue - Minimum)) / (Maximum - Minumum) at this point scaled value will be done at given range
                    this.trackBarHue.Value = (255 * (iCurrentValue - iVideoHueMin)) / (iVideoHueMax - iVideoHueMin);
                    // Worked example: range 0..10000 and current 5000 gives 255*5000/10000 = 127.
                    // A result outside 0..255 makes the Value setter throw, which ends the build
                    // through the outer catch.
                    this.labelHueValue.Text = this.trackBarHue.Value.ToString();
                }
                else
                {
                    // The advanced page uses its own hue slider and label with the same scaling,
                    // plus a trace of the range and current value.
                    this.trackBarAdvancedVideoHue.SetRange(0, 255);

                    this.trackBarAdvancedVideoHue.SmallChange = 1;
                    this.trackBarAdvancedVideoHue.AccessibleDescription = iVideoHueMin.ToString();
                    this.trackBarAdvancedVideoHue.AccessibleName = iVideoHueMax.ToString();

                    LogTrace("Values : Minimum : " + iVideoHueMin.ToString() + " Maximum : " + iVideoHueMax.ToString() + "Current : " + iCurrentValue);
                    // Calculation : Scaled value = (255 * (eulerValue - Minimum)) / (Maximum - Minumum) at this point scaled value will be done at given range
                    this.trackBarAdvancedVideoHue.Value = (255 * (iCurrentValue - iVideoHueMin)) / (iVideoHueMax - iVideoHueMin);
                    this.labelAdvHueValue.Text = this.trackBarAdvancedVideoHue.Value.ToString();
                }

                    LogTrace("GetRangeVideoSaturation");

                    Console.WriteLine(iCurrentValue);




                    // The device default is kept so the default buttons can restore it later.
                    m_iHAVADefaultHue = iVideoHueDefault;


                    int iVideoSaturationMin = 0;
                    int iVideoSaturationMax = 0;
                    int iVideoSaturationStep = 0;
                    int iVideoSaturationDefault = 0;

                    // Saturation follows the hue steps: live value first, then range, the same
                    // 10000 guard and the same 0..255 scaling.
                    iCurrentValue = m_Recorder.VideoSaturation;
                    m_Recorder.GetRangeVideoSaturation(out iVideoSaturationMin, out iVideoSaturationMax, out iVideoSaturationStep, out iVideoSaturationDefault);
                    if (iVideoSaturationMax <= iVideoSaturationMin)
                        iVideoSaturationMax = 10000;


                    if (!m_bAdvancedSettingsBuildGraph)
                    { 
                       
                        this.trackBarSaturation.SetRange(0, 255);

                        this.trackBarSaturation.SmallChange = 1;
                        this.trackBarSaturation.AccessibleDescription = iVideoSaturationMin.ToString();
                        this.trackBarSaturation.AccessibleName = iVideoSaturationMax.ToString();

                        // Calculation : Scaled value = (255 * (eulerValue - Minimum)) / (Maximum - Minumum) at this point scaled value will be done at given range
                        this.trackBarSaturation.Value = (255 * (iCurrentValue - iVideoSaturationMin)) / (iVideoSaturationMax - iVideoSaturationMin);
                        this.labelSaturationValue.Text = this.trackBarSaturation.Value.ToString();

                    }
                    else
                    {
                        this.trackBarAdvancedVideoSaturation.SetRange(0, 255);

                        this.trackBarAdvancedVideoSaturation.SmallChange = 1;
                        this.trackBarAdvancedVideoSaturation.AccessibleDescription = iVideoSaturationMin.ToString();
                        this.trackBarAdvancedVideoSaturation.AccessibleName = iVideoSaturationMax.ToString();

                        LogTrace("Values : Minimum : " + iVideoSaturationMin.ToString() + " Maximum : " + iVideoSaturationMax.ToString() + "Current : " + iCurrentValue);
                        // Calculation : Scaled value = (255 * (eulerValue - Minimum)) / (Maximum - Minumum) at this point scaled value will be done at given range
                        this.trackBarAdvancedVideoSaturation.Value = (255 * (iCurrentValue - iVideoSaturationMin)) / (iVideoSaturationMax - iVideoSaturationMin);
                        this.labelAdvSaturationValue.Text = this.trackBarAdvancedVideoSaturation.Value.ToString();
                    }

                    Console.WriteLine(iCurrentValue);
                    
                    
                    
                    // The saturation default is kept alongside the hue default for the reset
                    // buttons.
                    m_iHAVADefaultSaturation = iVideoSaturationDefault;

                    int iVideoBrightnessMin = 0;
                    int iVideoBrightnessMax = 0;
                    int iVideoBrightnessStep = 0;
                    int iVideoBrightnessDefault = 0;

                    // Brightness uses the same read, guard and scale steps; only the controls and
                    // fields differ.
                    iCurrentValue = m_Recorder.VideoBrightness;
                    LogTrace("GetRangeVideoBrightness");
                    m_Recorder.GetRangeVideoBrightness(out iVideoBrightnessMin, out iVideoBrightnessMax, out iVideoBrightnessStep, out iVideoBrightnessDefault);
                    // Same guard as for hue: an empty or inverted range becomes 0..10000 so the
                    // division is defined.
                    if (iVideoBrightnessMax <= iVideoBrightnessMin)
                        iVideoBrightnessMax = 10000;

                    if (!m_bAdvancedSettingsBuildGraph)
                    {
                        
                        this.trackBarBrightness.SetRange(0, 255);
                        this.trackBarBrightness.SmallChange = 1;
                        this.trackBarBrightness.AccessibleDescription = iVideoBrightnessMin.ToString();
                        this.trackBarBrightness.AccessibleName = iVideoBrightnessMax.ToString();

                        // Calculation : Scaled value = (255 * (eulerValue - Minimum)) / (Maximum - Minumum) at this point scaled value will be done at given range
                        this.trackBarBrightness.Value = (255 * (iCurrentValue - iVideoBrightnessMin)) / (iVideoBrightnessMax - iVideoBrightnessMin);
                        this.labelBrightnessValue.Text = this.trackBarBrightness.Value.ToString();
                    }
                    else
                    {
                        this.trackBarAdvancedVideoBrightness.SetRange(0, 255);
                        this.trackBarAdvancedVideoBrightness.SmallChange = 1;
                        this.trackBarAdvancedVideoBrightness.AccessibleDescription = iVideoBrightnessMin.ToString();
                        this.trackBarAdvancedVideoBrightness.AccessibleName = iVideoBrightnessMax.ToString();
                        LogTrace("Values : Minimum : " + iVideoBrightnessMin.ToString() + " Maximum : " + iVideoBrightnessMax.ToString() + "Current : " + iCurrentValue);
                        this.trackBarAdvancedVideoBrightness.Value = (255 * (iCurrentValue - iVideoBrightnessMin)) / (iVideoBrightnessMax - iVideoBrightnessMin);
                        this.labelAdvBrightnessValue.Text = this.trackBarAdvancedVideoBrightness.Value.ToString();
                    }
                    Console.WriteLine(iCurrentValue);
                    // The brightness default is kept for the reset buttons.
                    m_iHAVADefaultBrightness = iVideoBrightnessDefault;


                    int iVideoContrastMin = 0;
                    int iVideoContrastMax = 0;
                    int iVideoContrastStep = 0;
                    int iVideoContrastDefault = 0;

                    // Contrast is the last picture setting handled with the same steps; its step
                    // value is used again below for the volume slider's SmallChange.
                    iCurrentValue = m_Recorder.VideoContrast;
                    LogTrace("GetRangeVideoContrast");
                    m_Recorder.GetRangeVideoContrast(out iVideoContrastMin, out iVideoContrastMax, out iVideoContrastStep, out iVideoContrastDefault);

                    if (iVideoContrastMax <= iVideoContrastMin)
                        iVideoContrastMax = 10000;
                    if (!m_bAdvancedSettingsBuildGraph)
                    {
                        this.trackBarContrast.SetRange(0, 255);
                        this.trackBarContrast.SmallChange = 1;
                        this.trackBarContrast.AccessibleDescription = iVideoContrastMin.ToString();
                        this.trackBarContrast.AccessibleName = iVideoContrastMax.ToString();

                        // Calculation : Scaled value = (255 * (eulerValue - Minimum)) / (Maximum - Minumum) at this point scaled value will be done at given range
                        this.trackBarContrast.Value = (255 * (iCurrentValue - iVideoContrastMin)) / (iVideoContrastMax - iVideoContrastMin);
                        this.labelContrastValue.Text = this.trackBarContrast.Value.ToString();
                    }
                    else
                    {
                        this.trackBarAdvancedVideoContrast.SetRange(0, 255);
                        this.trackBarAdvancedVideoContrast.SmallChange = 1;
                        this.trackBarAdvancedVideoContrast.AccessibleDescription = iVideoContrastMin.ToString();
                        this.trackBarAdvancedVideoContrast.AccessibleName = iVideoContrastMax.ToString();

                        LogTrace("Values : Minimum : " + iVideoContrastMin.ToString() + " Maximum : " + iVideoContrastMax.ToString() + "Current : " + iCurrentValue);
                        // Calculation : Scaled value = (255 * (eulerValue - Minimum)) / (Maximum - Minumum) at this point scaled value will be done at given range
                        this.trackBarAdvancedVideoContrast.Value = (255 * (iCurrentValue - iVideoContrastMin)) / (iVideoContrastMax - iVideoContrastMin);
                        this.labelAdvContrastValue.Text = this.trackBarAdvancedVideoContrast.Value.ToString();
                    }
                    // The contrast default completes the set of four defaults kept for the reset
                    // buttons.
                    m_iHAVADefaultContrast = iVideoContrastDefault;
                    Console.WriteLine(iCurrentValue);

                    // The volume range and current level come from GetVolumeLevel; the contrast
                    // variables are reused to hold that range.
                    if (!m_bAdvancedSettingsBuildGraph)
                    {
                        LogTrace("GetVolumeLevel");
                        iCurrentValue = m_Recorder.GetVolumeLevel(out iVideoContrastMin, out iVideoContrastMax);
                        this.trackBarAudioBalance.SetRange(iVideoContrastMin, iVideoContrastMax);
                        this.trackBarAudioBalance.SmallChange = iVideoContrastStep;

                        LogTrace("Values : Minimum : " + iVideoContrastMin.ToString() + " Maximum : " + iVideoContrastMax.ToString() + "Current : " + iCurrentValue);

                        // -1 in m_iAudioVolume means no volume has been stored yet. A stored value
                        // is shown as it is; otherwise the device level, capped at the range
                        // maximum, is shown and stored.
                        if (m_iAudioVolume != -1)
                        {
                            this.trackBarAudioBalance.Value = m_iAudioVolume;
                        }
                        else
                        {
                            if (iCurrentValue > iVideoContrastMax)
                            {
                                iCurrentValue = iVideoContrastMax;
                            }
                            this.trackBarAudioBalance.Value = iCurrentValue;
                            m_iAudioVolume = iCurrentValue;
                        }

                        // The device is only written to when a stored volume differs from the
                        // device level. For example, a stored 40 against a device level of 60
                        // sends 40. A failure here is logged and does not stop the build.
                        if (iCurrentValue != m_iAudioVolume)
                        {
                            try
                            {
                                m_Recorder.SetVolumeLevel(m_iAudioVolume);
                            }
                            catch (Exception ex)
                            {
                                LogTrace(ex.Message);
                                LogError(ex);
                            }
                        }
                    }
                    else
                    {
                            // The advanced page fills its own volume slider with the same
                            // stored-or-device rule.
                            LogTrace("GetVolumeLevel");
                            iCurrentValue = m_Recorder.GetVolumeLevel(out iVideoContrastMin, out iVideoContrastMax);
                            this.trackBarVolume.SetRange(iVideoContrastMin, iVideoContrastMax);
                            this.trackBarVolume.SmallChange = iVideoContrastStep;

                            if (m_iAudioVolume != -1)
                        {
                            this.trackBarVolume.Value = m_iAudioVolume;
                        }
                        else
                        {
                            if (iCurrentValue > iVideoContrastMax)
                            {
                                iCurrentValue = iVideoContrastMax;
                            }
                            this.trackBarVolume.Value = iCurrentValue;
                            m_iAudioVolume = iCurrentValue;
                        }

                        try
                        {
                            m_Recorder.SetVolumeLevel(m_iAudioVolume);
                        }
                        catch (Exception ex)
                        {
                            LogTrace(ex.Message);
                            LogError(ex);
                        }
                    }

                    // The name of the current video standard is read by passing the current
                    // standard as the lookup key.
                    MnsmtdRecdr.MMVideoStandardInfo VideoStandardInfo = new MnsmtdRecdr.MMVideoStandardInfo();

                    m_Recorder.VideoStandardGetInfo(m_Recorder.CurrentVideoStandard, out VideoStandardInfo);

                    m_strHAVAVideoStandard = VideoStandardInfo.m_szVideoStdName;

                    // With time shifting on, the driver's time-shift buffer parameter is set to 1;
                    // a failure is only logged.
                    if (m_bTimeShifting)
                    {
                        HAVASrvConfigLib.enmHAVA_DRIVER_PARAM enmDriverParam = HAVASrvConfigLib.enmHAVA_DRIVER_PARAM.enmHAVA_PARAM_ENABLE_TIME_SHIFT_BUFFER;
                        int iClipID = 1;

                        if (!m_HAVASrvConfig.SetDriverParam(enmDriverParam, iClipID))
                        {
                            LogError("SetDriverParam Failed");
                        }
                    }                    
                    


                    // Both standard lists are cleared and refilled in step, so a code and its name
                    // always share the same index.
                    m_arrWDMStandardCodes.Clear();
                    m_arrWDMStandardCodeNames.Clear();
                    uint udCount = 0;

                    // A count of 0 leaves both lists empty.
                    m_Recorder.VideoStandardCount(out udCount);

                    for (uint lPos = 0; lPos < udCount; lPos++)
                    {
                        MnsmtdRecdr.MMVideoStandardInfo pInfo = new MnsmtdRecdr.MMVideoStandardInfo();

                        m_Recorder.VideoStandardGetInfo(lPos, out pInfo);

                        this.m_arrWDMStandardCodes.Add(pInfo.m_lVideoStd);
                        this.m_arrWDMStandardCodeNames.Add(pInfo.m_szVideoStdName);
                    }

                   


                    // The video standard is reapplied only when IsVideoStandardDifferent reported
                    // a changed filter interface and the tuner is the chosen source: bPreferTuner
                    // on the advanced pages, the checked tuner button otherwise.
                    if (filterInterfaceChanged)
                    {
                    bool btuner = false;

                    if (this.m_bAdvancedSettingsBuildGraph)
                    {
                       btuner = bPreferTuner;
                    }
                    else if (radioButtonInternalTuner.Checked )
                    {
                        btuner = true;
                    }


                   if (btuner)
                    {
                        SetVideoStandard(false, true, reset);
                    }
                   }
                    

                    // Fill IRCode in Video Test
                    if (m_bAdvancedSettingsBuildGraph)
                    {
                        // The IR learning tab is filled only for the advanced build, after the
                        // graph and the IR command files are ready.
                        FillIRLearningTab();
                    }

                    // Cleared before the recording check so that the recording-event changes can
                    // be applied again later.
                    m_bChangesForRecordingEventDone = false;

                    // WORKAROUND TO MAKE RECORD BUTTON LIGHT UP IF THE REACORDING ALREADY HAPPEN.
                    HAVASrvConfigLib.tag_recording_status_t status = new HAVASrvConfigLib.tag_recording_status_t();

                    // Only when the status call succeeds and reports recording is the recorder put
                    // into the record state; any other status, or a failed call, leaves it idle.
                    if (m_HAVASrvConfig.GetHavaRecordingStatus(0, ref status))
                    {
                        //if recording is happening in any external application
                        if (status.status != (uint)HAVASrvConfigLib.enmHAVA_RECORD_INFO.enmHAVA_IS_RECORDING)
                        {
                            m_Recorder.State = MnsmtdRecdr.RECMMSTATE.REC_STATE_IDLE;
                        }
                        else
                        {
                            // While a recording runs, every input, audio, picture and IR control
                            // on both page sets is disabled, so settings cannot be changed under
                            // the running capture.
                            m_bIsRecordingInProgress = true;
                            m_bChangesForRecordingEventDone = false;
                            m_Recorder.State = MnsmtdRecdr.RECMMSTATE.REC_STATE_RECORD;

                            // All input selectors are locked on both page sets.
                            this.radioButtonAVComposite.Enabled = false;
                            this.radioButtonComponent.Enabled = false;
                            this.radioButtonComposite.Enabled = false;
                            this.radioButtonInternalTuner.Enabled = false;
                            this.radioButtonSVideo.Enabled = false;

                            this.comboBoxVideoInputType.Enabled = false;
                            this.cbVideoInput.Enabled = false;


                            // Audio controls are locked, including both volume sliders.
                            this.checkBoxMuteAudio.Enabled = false;
                            this.trackBarAudioBalance.Enabled = false;
                            this.trackBarVolume.Enabled = false;


                            // Both sets of picture sliders and their default buttons are locked.
                            this.trackBarAdvancedVideoBrightness.Enabled = false;
                            this.trackBarAdvancedVideoContrast.Enabled = false;
                            this.trackBarAdvancedVideoHue.Enabled = false;
                            this.trackBarAdvancedVideoSaturation.Enabled = false;
                            this.buttonAdvancedDefault.Enabled = false;

                            this.trackBarBrightness.Enabled = false;
                            this.trackBarContrast.Enabled = false;
                            this.trackBarHue.Enabled = false;
                            this.trackBarSaturation.Enabled = false;
                            this.buttonDefault.Enabled = false;

                            // The remote-control brand, model and code selectors and their test
                            // buttons are locked.
                            this.comboBoxDeviceType.Enabled = false;
                            this.comboBoxBrand.Enabled = false;
                            this.radioButtonSelectbyModel.Enabled = false;
                            this.radioButtonSelectByCode.Enabled = false;

                            this.comboBoxModel.Enabled = false;
                            this.comboBoxIRCode.Enabled = false;
                            this.checkBoxShowAllButtonsIRNormal.Enabled = false;

                            this.comboBoxIRCommands.Enabled = false;
                            this.buttonVideoIRTest.Enabled = false;
                            
                            
                            // The advanced device, brand and model selectors are locked as well.
                            this.checkBoxDeviceNotInList.Enabled = false;
                            this.comboBoxAdvancedVideoDeviceList.Enabled = false;

                            this.comboBoxAdvancedVideoBrand.Enabled = false;
                            this.radioButtonAdvSelectbyModel.Enabled = false;
                            this.radioButtonAdvSelectbyCode.Enabled = false;

                            this.comboBoxAdvancedVideoModel.Enabled = false;
                            this.comboBoxAdvancedVideoIRCode.Enabled = false;
                            this.checkBoxAdvShowAllCommands.Enabled = false;

                            this.comboBoxAdvancedVideoButtons.Enabled = false;
                            this.buttonAdvancedVideoTest.Enabled = false;

                            this.trackBarLearnCommandDuration.Enabled = false;
                            this.buttonLearnCommandDurationHelp.Enabled = false;

                            this.trackBarCommandDuration.Enabled = false;
                            this.buttonCommandDurationHelp.Enabled = false;

                            this.buttonVideoIRTestNextCode.Enabled = false;
                            this.buttonAdvancedVideoTestNextCode.Enabled = false;

                            this.comboBoxPressMultipleDigits.Enabled = false;
                            this.checkBoxEnterForScanning.Enabled = false;

                            // The speed, channel and apply controls are the last ones locked.
                            this.trackBarIRSpeed.Enabled = false;
                            this.numericUpDownTestChannel.Enabled = false;
                            this.buttonRCApply.Enabled = false;

                            this.comboBoxAdvancedIPChannelPadding.Enabled = false;
                            this.checkBoxAdvancedIREnterFollows.Enabled = false;
                            this.trackBarsScanningSpeed.Enabled = false;
                            this.numericUpDownChannel.Enabled = false;
                            this.buttonAdvancedIRTunning.Enabled = false;
                        }
                    }
                    else
                    {
                        // If GetHavaRecordingStatus function fails. system must be in idle. so no action needed.
                        m_Recorder.State = MnsmtdRecdr.RECMMSTATE.REC_STATE_IDLE;
                    }

                    // The country names and country codes are rebuilt in step, so index k in one
                    // list matches index k in the other.
                    m_strCountriesCode.Clear();
                    this.m_arrCountryCodes.Clear();
                    // The country count comes back as an int and sizes the m_CountryCodes array;
                    // the loop fills only the two lists.
                    int uiCountryCount = m_Recorder.CountryCount();
                    m_CountryCodes = new uint[uiCountryCount];

                    for (uint uICountry = 0; uICountry < uiCountryCount; uICountry++)
                    {
                        MnsmtdRecdr.MMTVContryInfo pInfo = new MnsmtdRecdr.MMTVContryInfo();
                        pInfo.m_szCountryName = "";
                        pInfo.m_ulCountryCode = 0;

                        // Each country is read by its position into the name and code lists.
                        m_Recorder.CountryInfo(uICountry, out pInfo);

                        m_strCountriesCode.Add(pInfo.m_szCountryName);
                        m_arrCountryCodes.Add(pInfo.m_ulCountryCode);
                    }

                    // The stop flag is cleared before the thread starts, so the aspect-ratio loop
                    // runs from the beginning. A background thread does not keep the process alive
                    // when the form closes.
                    this.m_stopMaintainingAspectRatio = false;
                    this.m_threadMaintainAspectRatio = new Thread(new ThreadStart(ThreadProcs.MaintainAspectRatio));
                    this.m_threadMaintainAspectRatio.IsBackground = true;
                    this.m_threadMaintainAspectRatio.Start();

                    LogTrace("Aspect Ratio Maintanance thread started");
                    // A short 50 ms pause comes before the preview rectangle is recalculated.
                    Thread.Sleep(50);

                    // The starting rectangle is the full picture box set before Init.
                    Rectangle previewWindowInitial = new Rectangle(rect.m_lLeft, rect.m_lTop, rect.m_lWidth, rect.m_lHeight);
                    Rectangle previewWindowUpdated;

                    // HD content gets a 16:9 preview rectangle and everything else 4:3, both
                    // computed inside the full picture box.
                    if (IsContentHD())
                    {
                        previewWindowUpdated = CalculatePreviewRect(enmHavaAspectRatio.enmHavaAspectRatio_16_9, previewWindowInitial);
                    }
                    else
                    {
                        previewWindowUpdated = CalculatePreviewRect(enmHavaAspectRatio.enmHavaAspectRatio_4_3, previewWindowInitial);
                    }
                    // The recalculated rectangle is copied back field by field, because the
                    // recorder takes its own rectangle type rather than a Rectangle.
                    rect.m_lLeft = previewWindowUpdated.Left;
                    rect.m_lTop = previewWindowUpdated.Top;
                    rect.m_lWidth = previewWindowUpdated.Width;
                    rect.m_lHeight = previewWindowUpdated.Height;
                    this.m_Recorder.VideoWindowPosition = rect;
                    LogTrace("Aspect Ratio Maintainance (BuildGraph): (" + rect.m_lLeft + ", " + rect.m_lTop + ", " + rect.m_lWidth + ", " + rect.m_lHeight + ")");
                }
                // Reached both after a full build and when the recorder was still uninitialised.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged with its message and details and turns into a false
                // result.
                LogTrace(ex.Message);
                LogError(ex);
            }
            return false;
        }
    }
}
