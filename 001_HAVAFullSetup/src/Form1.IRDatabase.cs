/*
 * Fills model and device-set combo boxes by running XPath queries against the XML infrared code
 * database at m_strXMLFilePath, computes a centered preview rectangle that keeps a 4:3 or 16:9
 * shape, and runs a polling loop that disables the wizard's controls while a recording runs and
 * resizes the recorder's video window when the input's vertical size changes. Every list-filling
 * method reloads the XML file on each call, so it always reflects the file as it is at that
 * moment. AddAllDeviceSet passes each matched deviceset node to the XmlNode overload of
 * PrintDeviceSetNode, which also appends to the form-wide lists m_iIRAllDeviceTypes and
 * m_iIRAllDeviceTypesRepChar. The polling loop shares the flags m_bIsRecordingInProgress,
 * m_bChangesForRecordingEventDone and m_stopMaintainingAspectRatio with the rest of the form, and
 * the last of these ends it. The remaining helpers wrap ClassEncrypt file encryption and keep
 * three SSID lists matched by index.
 */
using System;
using System.Drawing;
using System.Collections;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Threading;
using System.ServiceProcess;
using System.Management;
using HAVAFullSetup.Encrypt;
using System.Xml; 
using System.Xml.XPath;

using DrvInstallCtrl;
using MnsmtdRecdr;
using RemViewCnfgLib;
using HAVAConfigLib;
using HAVASrvConfigLib;

namespace HAVAFullSetup
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form, IMessageFilter
	{
        #region ComboBox Repopulation
        /// <summary>
        /// Rebuilds comboBox with distinct model names for one device and one brand. Passing
        /// m_strCustomIRType as device walks every device element under mnsn, and passing it as
        /// brand takes every brand of each chosen device. The four branches below differ only in
        /// how widely they search.
        /// </summary>
        private void AddModels2(string brand, string device, ref ComboBox comboBox)
        {
            // The document is parsed again on every call, so any change to the database file shows
            // up the next time the list is filled.
            XPathDocument doc = new XPathDocument(m_strXMLFilePath);
            XPathNavigator xmlNav = doc.CreateNavigator();
            XPathNodeIterator deviceNodeSet;
            XPathNodeIterator brandNodeSet;
            XPathNodeIterator modelNodeSet;
            string deviceTypeLetterRep = "";
            string brandNameTemporary = "";
            // This variable and modelNameTemporaryTemp hold the name seen on the previous pass, so
            // a name repeated back-to-back is skipped before the slower Contains check is reached.
            string brandNameTemporaryTemp = "0";
            string modelNameTemporary = "";
            string modelNameTemporaryTemp = "0";
            ArrayList modelList = new ArrayList();
            string sdeviceNodeName;
            string sbrandNodeName;
            // Old items are cleared first so that entries from an earlier device or brand never
            // mix with the new list. When nothing matches, the box stays empty and no selection is
            // made.
            comboBox.Items.Clear();
            if (device == m_strCustomIRType)
            {
                sdeviceNodeName = ("mnsn/device");
                deviceNodeSet = xmlNav.Select(sdeviceNodeName);
                while (deviceNodeSet.MoveNext())
                {
                    string type = deviceNodeSet.Current.GetAttribute("type", "");
                    // The letterep attribute is the key every later query uses to pick this
                    // device's brand and model elements.
                    deviceTypeLetterRep = deviceNodeSet.Current.GetAttribute("letterep", "");
                    brandNameTemporaryTemp = "0";
                    if (brand == m_strCustomIRType)
                    {
                        // All brands of the current device are collected here, and then each
                        // brand's models are queried in turn.
                        sbrandNodeName = ("mnsn/device[@letterep = \"" + (deviceTypeLetterRep) + "\"]/brand");
                        brandNodeSet = xmlNav.Select(sbrandNodeName);
                        while (brandNodeSet.MoveNext())
                        {
                            brandNameTemporary = brandNodeSet.Current.GetAttribute("name", "");
                            if (brandNameTemporary != brandNameTemporaryTemp)
                            {
                                // The brand name is placed inside double quotes in the XPath
                                // predicate, so only models of that exact brand under this device
                                // are returned.
                                sbrandNodeName = (string)("mnsn/device[@letterep = \"" + (deviceTypeLetterRep) + "\"]/brand[@name = \"" + (brandNameTemporary) + "\"]/model");
                                modelNodeSet = xmlNav.Select(sbrandNodeName);
                                while (modelNodeSet.MoveNext())
                                {
                                    modelNameTemporary = modelNodeSet.Current.GetAttribute("name", "");
                                    if (modelNameTemporary != modelNameTemporaryTemp)
                                    {
                                        // Contains removes repeats that are not next to each
                                        // other. For example, if two brands both list model "M1",
                                        // only one "M1" appears in the box.
                                        if (!(modelList.Contains(modelNameTemporary)))
                                        {
                                            modelList.Add(modelNameTemporary);
                                        }
                                    }
                                    modelNameTemporaryTemp = modelNameTemporary;
                                }
                                brandNameTemporaryTemp = brandNameTemporary;
                            }
                        }
                    }
                    else
                    {
                        // A specific brand is given, so each device is searched only for models of
                        // that brand.
                        sbrandNodeName = (string)("mnsn/device[@letterep = \"" + (deviceTypeLetterRep) + "\"]/brand[@name = \"" + (brand) + "\"]/model");
                        modelNodeSet = xmlNav.Select(sbrandNodeName);
                        while (modelNodeSet.MoveNext())
                        {
                            modelNameTemporary = modelNodeSet.Current.GetAttribute("name", "");
                            if (modelNameTemporary != modelNameTemporaryTemp)
                            {
                                if (!(modelList.Contains(modelNameTemporary)))
                                {
                                    modelList.Add(modelNameTemporary);
                                }
                            }
                            modelNameTemporaryTemp = modelNameTemporary;
                        }
                        brandNameTemporaryTemp = brandNameTemporary;
                    }
                }
            }
            else
            {
                // Finds the device's letterep by matching its display name in m_sFullDeviceDetails
                // and reading the same index of m_sFullDeviceLTRTypeDetails, so these arrays must
                // stay matched index by index. If no entry matches, deviceTypeLetterRep keeps its
                // initial value and the queries below use it unchanged.
                for (int itemCnt = 0; itemCnt < m_sFullDeviceDetails.Length; itemCnt++)
                {
                    if (m_sFullDeviceDetails[itemCnt] == device)
                    {
                        string typeid = m_sFullDeviceTypeDetails[itemCnt].ToString();
                        deviceTypeLetterRep = m_sFullDeviceLTRTypeDetails[itemCnt];
                        break;
                    }
                }
                if (brand == m_strCustomIRType)
                {
                    sbrandNodeName = ("mnsn/device[@letterep = \"" + (deviceTypeLetterRep) + "\"]/brand");
                    brandNodeSet = xmlNav.Select(sbrandNodeName);
                    while (brandNodeSet.MoveNext())
                    {
                        brandNameTemporary = brandNodeSet.Current.GetAttribute("name", "");
                        if (brandNameTemporary != brandNameTemporaryTemp)
                        {
                            sbrandNodeName = (string)("mnsn/device[@letterep = \"" + (deviceTypeLetterRep) + "\"]/brand[@name = \"" + (brandNameTemporary) + "\"]/model");
                            modelNodeSet = xmlNav.Select(sbrandNodeName);
                            while (modelNodeSet.MoveNext())
                            {
                                modelNameTemporary = modelNodeSet.Current.GetAttribute("name", "");
                                if (modelNameTemporary != modelNameTemporaryTemp)
                                {
                                    if (!(modelList.Contains(modelNameTemporary)))
                                    {
                                        modelList.Add(modelNameTemporary);
                                    }
                                }
                                modelNameTemporaryTemp = modelNameTemporary;
                            }
                            brandNameTemporaryTemp = brandNameTemporary;
                        }
                    }
                }
                else
                {
                    sbrandNodeName = (string)("mnsn/device[@letterep = \"" + (deviceTypeLetterRep) + "\"]/brand[@name = \"" + (brand) + "\"]/model");
                    modelNodeSet = xmlNav.Select(sbrandNodeName);
                    while (modelNodeSet.MoveNext())
                    {
                        modelNameTemporary = modelNodeSet.Current.GetAttribute("name", "");
                        if (modelNameTemporary != modelNameTemporaryTemp)
                        {
                            if (!(modelList.Contains(modelNameTemporary)))
                            {
                                modelList.Add(modelNameTemporary);
                            }
                        }
                        modelNameTemporaryTemp = modelNameTemporary;
                    }
                }
            }
            // With Sorted set, the box orders its items alphabetically, so the order in which
            // modelList was built does not matter.
            comboBox.Sorted = true;
            object[] models = modelList.ToArray();
            comboBox.Items.AddRange(models);
            if (comboBox.Items.Count > 0)
            {
                // A remembered model in m_strSelectedDeviceModel takes priority. Otherwise the
                // first item in sorted order is selected.
                if (m_strSelectedDeviceModel.Length > 0)
                {
                    comboBox.SelectedItem = m_strSelectedDeviceModel;
                }
                else
                {
                    comboBox.SelectedIndex = 0;
                }
            }
        }

        #endregion

        #region Maintaining Aspect Ratio
        /// <summary>
        /// Based on the aspectRatio required and the InRect
        /// this function will return the maximum possible rect.
        /// The rect can either be the same as in or within in and the aspect
        /// ratio will be maintained.
        /// The returned rect is centered within InRect.
        /// </summary>
        /// <param name="aspectRatioRequested"></param>
        /// <param name="InRect"></param>
        /// <returns></returns>
        private Rectangle CalculatePreviewRect(enmHavaAspectRatio aspectRatioRequested, Rectangle InRect)
        {
            Size outSize = new Size(0, 0);
            Rectangle outRect = InRect;
            Size reqSize = m_aspectRatio;
            // Any value other than 4:3 falls into the 16:9 branch.
            if(aspectRatioRequested == enmHavaAspectRatio.enmHavaAspectRatio_4_3)
            {
                reqSize.Width = 4;
                reqSize.Height = 3;
            }
            else
            {
                reqSize.Width = 16;
                reqSize.Height = 9;
            }

            int rectWidth = outRect.Right - outRect.Left;
            int rectHeight = outRect.Bottom - outRect.Top;
            outSize.Height = (int)rectHeight;
            // Tries full height first and rounds to the nearest pixel by adding 0.5 before
            // truncating. For a 640x480 rectangle at 16:9, this gives 480*16/9 + 0.5 = 853, which
            // is too wide, so the next step is needed.
            outSize.Width = (int)(((double)outSize.Height * reqSize.Width / reqSize.Height) + 0.5);

            if(outSize.Width > rectWidth)
            {
                // Too wide, so width is pinned to the rectangle and height is derived from it.
                // Continuing the example: 640*9/16 + 0.5 gives 360.
                outSize.Width = (int)rectWidth;
                outSize.Height = (int)(((double)outSize.Width * reqSize.Height / reqSize.Width) + 0.5);
            }

            // A last guard that pins height back to the rectangle if rounding ever pushes it past
            // the bottom.
            if(outSize.Height > rectHeight)
            {
                outSize.Height = (int)rectHeight;
                outSize.Width = (int)(((double)outSize.Height * reqSize.Width / reqSize.Height) + 0.5);
            }

            // Centers the result with integer division, so an odd leftover pixel goes to the right
            // or bottom side. In the example, left = (640-640)/2 = 0 and top = (480-360)/2 = 60,
            // which gives (0, 60, 640, 360).
            int outLeft = outRect.Left + (((int)rectWidth) - outSize.Width) / 2;
            int outTop = outRect.Top + (((int)rectHeight) - outSize.Height) / 2;
            int outRight = outLeft + (int)outSize.Width;
            int outBottom = outTop + (int)outSize.Height;

            Rectangle retRect = new Rectangle(outLeft, outTop, (int)(outRight - outLeft), (int)(outBottom - outTop));
            return retRect;
        }

        /// <summary>
        /// Checks if content is High Definition or Standard Definition by
        /// comparing the vSize of the tv_format structure with 576.
        /// if content is not more than 576, then it is a Standard Definition
        /// content, else it is a High Definition content.
        /// </summary>
        /// <returns></returns>
        private bool IsContentHD()
        {
            tag_tv_format tvFormat = new tag_tv_format();
            // If the format query fails, the method returns false, so an unknown input counts as
            // standard definition. A height of 720 or 1080 counts as HD, while 576 or 480 does
            // not.
            if (m_HAVASrvConfig.GetInputVideoFormat(0, ref tvFormat))
            {
                if (tvFormat.vSize > 576)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This thread calculates the optimum rect to maintain
        /// aspect ratio based on the detected content
        /// </summary>
        private void MaintainAspectRatioInAThread()
        {
            tag_tv_format tvFormat = new tag_tv_format();
            // Holds the vSize last applied to the video window. Starting at 0 means the first
            // reading with a nonzero height triggers a resize.
            int vSize = 0;
            do
            {
                Thread.Sleep(500);      // the UI thread might be busy doing somthing else than listening to responses, so wait for 1/2 a second
                m_HAVASrvConfig.GetInputVideoFormat(0, ref tvFormat);
                // The control changes below are posted to the form's thread, which owns the
                // controls, and run once per recording state. They only ever set
                // m_bChangesForRecordingEventDone to true, so the controls are toggled again only
                // after other code clears it.
                if (!m_bChangesForRecordingEventDone)
                {
                    if (m_bIsRecordingInProgress)
                    {
                        // If the preview is neither showing nor due on this page, nothing changes
                        // and the flag stays false, so the check is repeated every half second.
                        if (pictureBoxPreview.Visible || m_bVideoPreviewShouldBeVisibleOnThisPage) BeginInvoke((MethodInvoker)delegate
                        {
                            // The label is raised and repainted at once before the preview is
                            // hidden, so the recording message fills the preview area with no
                            // blank gap.
                            lblRecordingInProgress.BringToFront();
                            lblRecordingInProgress.Visible = true;
                            lblRecordingInProgress.Refresh();
                            this.pictureBoxPreview.Visible = false;
                            /*Brightness And Contrast */

                            this.radioButtonAVComposite.Enabled = false;
                            this.radioButtonComponent.Enabled = false;
                            this.radioButtonComposite.Enabled = false;
                            this.radioButtonInternalTuner.Enabled = false;
                            this.radioButtonSVideo.Enabled = false;
                            this.comboBoxVideoInputType.Enabled = false;
                            this.cbVideoInput.Enabled = false;
                            /*Volume And Audio Output */
                            this.checkBoxMuteAudio.Enabled = false;
                            this.trackBarAudioBalance.Enabled = false;
                            this.trackBarVolume.Enabled = false;
                            /*Advanced Video */
                            this.trackBarAdvancedVideoBrightness.Enabled = false;
                            this.trackBarAdvancedVideoContrast.Enabled = false;
                            this.trackBarAdvancedVideoHue.Enabled = false;
                            this.trackBarAdvancedVideoSaturation.Enabled = false;
                            this.buttonAdvancedDefault.Enabled = false;
                            /*Video Settings */
                            this.trackBarBrightness.Enabled = false;
                            this.trackBarContrast.Enabled = false;
                            this.trackBarHue.Enabled = false;
                            this.trackBarSaturation.Enabled = false;
                            this.buttonDefault.Enabled = false;
                            /*Video_IR_Testing */
                            this.comboBoxDeviceType.Enabled = false;
                            this.comboBoxBrand.Enabled = false;
                            this.radioButtonSelectbyModel.Enabled = false;
                            this.radioButtonSelectByCode.Enabled = false;
                            this.comboBoxModel.Enabled = false;
                            this.comboBoxIRCode.Enabled = false;
                            this.checkBoxShowAllButtonsIRNormal.Enabled = false;
                            this.comboBoxIRCommands.Enabled = false;
                            this.buttonVideoIRTest.Enabled = false;
                            this.checkBoxDeviceNotInList.Enabled = false;
                            /*Advanced_Video */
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
                            /*IR_Receiver */
                            this.comboBoxPressMultipleDigits.Enabled = false;
                            this.checkBoxEnterForScanning.Enabled = false;
                            this.trackBarIRSpeed.Enabled = false;
                            this.numericUpDownTestChannel.Enabled = false;
                            this.buttonRCApply.Enabled = false;
                            /*Advanced_IP_Settings */
                            this.comboBoxAdvancedIPChannelPadding.Enabled = false;
                            this.checkBoxAdvancedIREnterFollows.Enabled = false;
                            this.trackBarsScanningSpeed.Enabled = false;
                            this.numericUpDownChannel.Enabled = false;
                            this.buttonAdvancedIRTunning.Enabled = false;
                            // Marking the change as done stops the loop from disabling the same
                            // controls again on every tick while the recording continues.
                            m_bChangesForRecordingEventDone = true;
                        });
                    }
                    else
                    {
                        // The restore branch runs only while the recording label is still visible,
                        // which normally means the disable branch above ran earlier.
                        if (lblRecordingInProgress.Visible) BeginInvoke((MethodInvoker)delegate
                        {
                            if (m_bVideoPreviewShouldBeVisibleOnThisPage)
                            {
                                pictureBoxPreview.BringToFront();
                                pictureBoxPreview.Visible = true;
                            }
                            lblRecordingInProgress.Visible = false;
                            this.radioButtonAVComposite.Enabled = true;
                            this.radioButtonComponent.Enabled = true;
                            this.radioButtonComposite.Enabled = true;
                            // Unlike the other inputs, the internal tuner option is re-enabled
                            // only when m_bTunnerAvailable reports that a tuner exists.
                            this.radioButtonInternalTuner.Enabled = m_bTunnerAvailable;
                            this.radioButtonSVideo.Enabled = true;
                            this.comboBoxVideoInputType.Enabled = true;
                            this.cbVideoInput.Enabled = true;
                            /*Volume And Audio Output */
                            this.checkBoxMuteAudio.Enabled = true;
                            this.trackBarAudioBalance.Enabled = true;
                            this.trackBarVolume.Enabled = true;
                            /*Advanced Video */
                            this.trackBarAdvancedVideoBrightness.Enabled = true;
                            this.trackBarAdvancedVideoContrast.Enabled = true;
                            // Hue stays disabled for component input, the same rule applied to
                            // trackBarHue below through radioButtonComponent.
                            this.trackBarAdvancedVideoHue.Enabled = (this.comboBoxVideoInputType.Text != radioButtonComponent.Text);
                            this.trackBarAdvancedVideoSaturation.Enabled = true;
                            this.buttonAdvancedDefault.Enabled = true;
                            /*Video Settings */
                            this.trackBarBrightness.Enabled = true;
                            this.trackBarContrast.Enabled = true;
                            this.trackBarHue.Enabled = !radioButtonComponent.Checked;
                            this.trackBarSaturation.Enabled = true;
                            this.buttonDefault.Enabled = true;
                            /*Video_IR_Testing */
                            this.comboBoxDeviceType.Enabled = true;
                            this.comboBoxModel.Enabled = true;
                            this.radioButtonSelectbyModel.Enabled = true;
                            // The option to show all buttons is disabled when the chosen device
                            // type is m_strCustomIRTypeLearned.
                            if ((this.comboBoxDeviceType.Text != m_strCustomIRTypeLearned))
                            {
                                this.checkBoxShowAllButtonsIRNormal.Enabled = true;
                            }
                            else
                            {
                                this.checkBoxShowAllButtonsIRNormal.Enabled = false;
                            }
                            this.comboBoxIRCommands.Enabled = true;
                            this.buttonVideoIRTest.Enabled = true;
                            this.checkBoxDeviceNotInList.Enabled = true;

                            // For the m_strCustomIRTypeLearned type, brand, select-by-code and IR
                            // code selection stay disabled. Every other type gets them back.
                            if (comboBoxDeviceType.Text != m_strCustomIRTypeLearned)
                            {
                                this.comboBoxBrand.Enabled = true;
                                this.radioButtonSelectByCode.Enabled = true;
                                this.comboBoxIRCode.Enabled = true;
                            }
                            else
                            {
                                this.comboBoxBrand.Enabled = false;
                                this.radioButtonSelectByCode.Enabled = false;
                                this.comboBoxIRCode.Enabled = false;
                            }

                            // This overrides the unconditional enables above. The test button
                            // works only once a command is selected, and both controls stay
                            // disabled when the command list is empty.
                            if (this.comboBoxIRCommands.Items.Count > 0)
                            {
                                this.comboBoxIRCommands.Enabled = true;
                                if (this.comboBoxIRCommands.SelectedIndex != -1)
                                {
                                    this.buttonVideoIRTest.Enabled = true;
                                }
                                else
                                {
                                    this.buttonVideoIRTest.Enabled = false;
                                }
                            }
                            else
                            {
                                this.comboBoxIRCommands.Enabled = false;
                                this.buttonVideoIRTest.Enabled = false;
                            }
                            /*Advanced_Video */
                            this.comboBoxAdvancedVideoDeviceList.Enabled = true;
                            this.radioButtonAdvSelectbyModel.Enabled = true;
                            this.comboBoxAdvancedVideoModel.Enabled = true;

                            // Applies the same learned-type rules to the advanced video page that
                            // were applied above to the normal IR test page.
                            if ((this.comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned))
                            {
                                this.checkBoxAdvShowAllCommands.Enabled = true;
                            }
                            else
                            {
                                this.checkBoxAdvShowAllCommands.Enabled = false;
                            }
                            this.comboBoxAdvancedVideoButtons.Enabled = true;
                            this.buttonAdvancedVideoTest.Enabled = true;

                            if (comboBoxAdvancedVideoDeviceList.Text != m_strCustomIRTypeLearned)
                            {
                                this.comboBoxAdvancedVideoBrand.Enabled = true;
                                this.radioButtonAdvSelectbyCode.Enabled = true;
                                this.comboBoxAdvancedVideoIRCode.Enabled = true;
                            }
                            else
                            {
                                this.comboBoxAdvancedVideoBrand.Enabled = false;
                                this.radioButtonAdvSelectbyCode.Enabled = false;
                                this.comboBoxAdvancedVideoIRCode.Enabled = false;
                            }

                            if (this.comboBoxAdvancedVideoButtons.Items.Count > 0)
                            {
                                this.comboBoxAdvancedVideoButtons.Enabled = true;
                                if (this.comboBoxAdvancedVideoButtons.SelectedIndex != -1)
                                {
                                    this.buttonAdvancedVideoTest.Enabled = true;
                                }
                                else
                                {
                                    this.buttonAdvancedVideoTest.Enabled = false;
                                }
                            }
                            else
                            {
                                this.comboBoxAdvancedVideoButtons.Enabled = false;
                                this.buttonAdvancedVideoTest.Enabled = false;
                            }
                            /*For IR '+' extension changes */
                            if (m_iSelectedIRKeyMode == IR_KEY_MODE_CONTINUOUS)
                            {
                                trackBarCommandDuration.SetRange(50, 750);
                                trackBarCommandDuration.SmallChange = 1;
                                trackBarCommandDuration.Value = (int)m_iSelectedIRKeyTime;
                                labelCommandDurationValue.Text = m_iSelectedIRKeyTime.ToString();
                                trackBarCommandDuration.Enabled = true;
                                buttonCommandDurationHelp.Enabled = true;
                                LogTrace("IR Key Mode set as IR_KEY_MODE_CONTINUOUS due to '+' IR Code");
                            }
                            else
                            {
                                // Any mode other than 1 is forced to 0, and the duration control
                                // is zeroed and disabled.
                                m_iSelectedIRKeyMode = IR_KEY_MODE_MINFRAMES;
                                trackBarCommandDuration.Minimum = 0;
                                trackBarCommandDuration.Value = 0;
                                labelCommandDurationValue.Text = "0";
                                trackBarCommandDuration.Enabled = false;
                                buttonCommandDurationHelp.Enabled = false;
                                LogTrace("IR Key Mode set as IR_KEY_MODE_MINFRAMES due to normal IR Code");
                            }

                            // The next-code buttons make sense only when there is more than one
                            // code to step through.
                            if (comboBoxIRCode.Items.Count > 1)
                            {
                                buttonVideoIRTestNextCode.Enabled = true;
                            }
                            else
                            {
                                buttonVideoIRTestNextCode.Enabled = false;
                            }
                            if (comboBoxAdvancedVideoIRCode.Items.Count > 1)
                            {
                                buttonAdvancedVideoTestNextCode.Enabled = true;
                            }
                            else
                            {
                                buttonAdvancedVideoTestNextCode.Enabled = false;
                            }

                            /*IR_Receiver */
                            this.comboBoxPressMultipleDigits.Enabled = true;
                            this.checkBoxEnterForScanning.Enabled = true;
                            this.trackBarIRSpeed.Enabled = true;
                            this.numericUpDownTestChannel.Enabled = true;
                            this.buttonRCApply.Enabled = true;
                            /* Advanced_IP_setting */
                            this.comboBoxAdvancedIPChannelPadding.Enabled = true;
                            this.checkBoxAdvancedIREnterFollows.Enabled = true;
                            this.trackBarsScanningSpeed.Enabled = true;
                            this.numericUpDownChannel.Enabled = true;
                            this.buttonAdvancedIRTunning.Enabled = true;
                            m_bChangesForRecordingEventDone = true;
                        });
                    }
                }

                bool bStandard = true;
                bool bVidStandardDifferent = false;
                 
                // Fills bVidStandardDifferent and bStandard, which are used below only to log a
                // change of video standard.
                IsVideoStandardDifferent(true, ref bVidStandardDifferent, ref bStandard); 

                if (bVidStandardDifferent)
                {
                    LogTrace("Aspect Ratio Maintainance: VideoStandard changed to " + (bStandard ? "NTSC" : "PAL"));
                }

                // The window is moved only when the input height changes, not on every half-second
                // tick.
                if (vSize != tvFormat.vSize)
                {
                    RECMMWindowRect recordingWindowRect;
                    recordingWindowRect.m_lLeft = 0;
                    recordingWindowRect.m_lTop = 0;
                    // The input rectangle is the preview box's own size with its origin at 0,0, so
                    // the result is given in that box's coordinates.
                    recordingWindowRect.m_lWidth = pictureBoxPreview.Width;
                    recordingWindowRect.m_lHeight = pictureBoxPreview.Height;
                    Rectangle inputRect = new Rectangle(recordingWindowRect.m_lLeft, recordingWindowRect.m_lTop, recordingWindowRect.m_lWidth, recordingWindowRect.m_lHeight);
                    Rectangle outputRect;
                    // Uses the same 576-line threshold as IsContentHD. For a 640x480 box, 720
                    // lines gives (0, 60, 640, 360), while 480 lines gives 4:3 and fills the whole
                    // box.
                    if (tvFormat.vSize > 576)
                    {
                        outputRect = CalculatePreviewRect(enmHavaAspectRatio.enmHavaAspectRatio_16_9, inputRect);
                    }
                    else
                    {
                        outputRect = CalculatePreviewRect(enmHavaAspectRatio.enmHavaAspectRatio_4_3, inputRect);
                    }
                    
                    recordingWindowRect.m_lLeft = outputRect.Left;
                    recordingWindowRect.m_lTop = outputRect.Top;
                    recordingWindowRect.m_lWidth = outputRect.Width;
                    recordingWindowRect.m_lHeight = outputRect.Height;
                    if (m_Recorder != null)
                    {
                        m_Recorder.VideoWindowPosition = recordingWindowRect;
                        LogTrace("Aspect Ratio Maintainance Thread: (" + recordingWindowRect.m_lLeft + ", " + recordingWindowRect.m_lTop + ", " + recordingWindowRect.m_lWidth + ", " + recordingWindowRect.m_lHeight + ")");
                    }
                    vSize = tvFormat.vSize;
                }
            } while (!m_stopMaintainingAspectRatio);
            LogTrace("Aspect Ratio maintainance thread ended.");
        }

        #endregion

        
        #region Read Model Numbers
        /// <summary>
        /// Fills ComboboxObject with device-set names, each formed as letterep plus the deviceset
        /// id, taken from every node that m_strXMLALL selects under the root and filtered by brand
        /// and model. It also rebuilds m_iIRAllDeviceTypes and m_iIRAllDeviceTypesRepChar with one
        /// entry for each name added.
        /// </summary>
        private bool AddAllDeviceSet(string strDeviceType, string strDeviceLetterRep, string strBrand, string strModel, ref ComboBox ComboboxObject)
        {
            try
            {
                ComboboxObject.Sorted = true;

                string nodepath1 = null;
                string nodepath2 = null;

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();           //Create an XmlDocument
                // With no resolver, loading the file does not fetch external resources such as
                // DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(m_strXMLFilePath);

                XmlNodeList deviceSetList;
                XmlNode root = doc.DocumentElement;
                // nodepath1 is evaluated against the root element to find device nodes. nodepath2
                // is evaluated against each device node.
                nodepath1 = m_strXMLALL;
                if (strBrand != m_strXMLALL)
                {
                    // Appending to a null string in C# just yields the appended text. With brand
                    // "X" and a specific model "M1", nodepath2 becomes "brand[@name =
                    // 'X']/model[@name = 'M1']/deviceset".
                    nodepath2 += "brand[@name = '";
                    nodepath2 += strBrand;
                    nodepath2 += "']";
                }
                else
                {
                    nodepath2 += m_strXMLALL;
                }
                if (strModel != m_strXMLALL)
                {
                    nodepath2 += "/model[@name = '";
                    nodepath2 += strModel;
                    nodepath2 += "']";
                }
                else
                {
                    nodepath2 += "/*";
                }
                nodepath2 += "/deviceset";



                deviceSetList = root.SelectNodes(nodepath1);
                ComboboxObject.Items.Clear();
                ComboboxObject.Sorted = true;
                // Both form-wide lists are cleared together so they describe only this fill.
                m_iIRAllDeviceTypesRepChar.Clear();
                m_iIRAllDeviceTypes.Clear();
                foreach (XmlNode deviceNode in deviceSetList)
                {
                    // Device nodes with no children cannot hold device sets and are skipped.
                    if (deviceNode.HasChildNodes)
                    {
                        string deviceid = null;
                        string deviceRepChar = null;
                        // A device without a type or letterep attribute leaves that value null, so
                        // its entries are just the id with nothing in front.
                        foreach (XmlAttribute type in deviceNode.Attributes)
                        {
                            if (type.Name == "type")
                            {
                                deviceid = type.Value;
                            }
                            if (type.Name == "letterep")
                            {
                                deviceRepChar = type.Value;
                            }
                        }
                        // The duplicate list is created fresh for each device, so repeats are
                        // removed only within one device. The same name from two devices is added
                        // twice.
                        ArrayList deviceSetlist = new ArrayList();
                        deviceSetlist.Clear();

                        XmlNodeList deviceSetNodeList;
                        deviceSetNodeList = deviceNode.SelectNodes(nodepath2);

                        foreach (XmlNode deviceSetNode in deviceSetNodeList)
                        {
                            PrintDeviceSetNode(deviceSetNode, ref ComboboxObject, deviceid, deviceRepChar, ref deviceSetlist);
                        }


                        deviceSetlist.Sort();
                        ComboboxObject.Items.AddRange(deviceSetlist.ToArray());

                    }
                }
                // If nothing matched, setting SelectedIndex to 0 on an empty box throws. The catch
                // below logs the exception, and the method still returns true.
                ComboboxObject.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            // Returns true even after an exception, so callers cannot tell a failure from the
            // return value.
            return true;
        }

        private bool AddDeviceSet(string strDeviceType, string strDeviceLetterRep, string strBrand, string strModel, ref ComboBox ComboboxObject)
        {
            try
            {
                ComboboxObject.Sorted = true;
                XPathNavigator xmlNav;
                XPathDocument doc = new XPathDocument(m_strXMLFilePath);
                xmlNav = doc.CreateNavigator();

                XPathNodeIterator deviceSetNodeSet;
                string nodepath = "mnsn";
                if (strDeviceLetterRep != m_strXMLALL)
                {
                    nodepath += "/device[@letterep = '";
                    nodepath += strDeviceLetterRep;
                    nodepath += "']";
                }
                else
                {
                    nodepath += "/*";
                }
                if (strBrand != m_strXMLALL)
                {
                    nodepath += "/brand[@name = '";
                    nodepath += strBrand;
                    nodepath += "']";
                }
                else
                {
                    nodepath += "/*";
                }
                if (strModel != m_strXMLALL)
                {
                    nodepath += "/model[@name = '";
                    nodepath += strModel;
                    nodepath += "']";
                }
                else
                {
                    nodepath += "/*";
                }
                nodepath += "/deviceset";

                deviceSetNodeSet = xmlNav.Select(nodepath);
                ComboboxObject.Items.Clear();
                ComboboxObject.Sorted = true;
                ArrayList Temp = new ArrayList();
                while (deviceSetNodeSet.MoveNext())
                {
                    // The clone lets the iterator keep its place. The three MoveToParent calls
                    // climb from deviceset to model, then brand, then device, where letterep is
                    // read.
                    XPathNavigator nav = deviceSetNodeSet.Current.Clone();
                    nav.MoveToParent();
                    nav.MoveToParent();
                    nav.MoveToParent();
                    string deviceRep = nav.GetAttribute("letterep", "");
                    string deviceSet = deviceSetNodeSet.Current.GetAttribute("name", "");
                    // Entries are the device's letterep followed by the deviceset's name
                    // attribute. Unlike AddAllDeviceSet, this method neither sets a selection nor
                    // touches the form-wide type lists.
                    deviceSet = deviceRep + deviceSet;
                    if (Temp.Contains(deviceSet) == false)
                    {
                        Temp.Add(deviceSet);
                    }

                }
                ComboboxObject.Items.AddRange(Temp.ToArray());
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return true;
        }

        /// <summary>
        /// Adds strDeviceTypeChar plus the node's id attribute to ComboboxObject, writing it to the
        /// console and the error trace first. IndexOf keeps the box free of duplicates.
        /// </summary>
        private bool PrintDeviceSetNode(XPathNavigator nav, ref ComboBox ComboboxObject, string strDeviceTypeChar)
        {
            try
            {
                string attId = nav.GetAttribute("id", "");
                Console.WriteLine(nav.Name + ":" + attId + " Type : " + nav.ToString());
                LogErrorTrace(nav.Name + ":" + attId + " Type : " + nav.ToString());
                string deviceName = strDeviceTypeChar + attId;
                if (ComboboxObject.Items.IndexOf(deviceName) == -1)
                {
                    ComboboxObject.Items.Add(deviceName);
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            return true;
        }

        /// <summary>
        /// Reads only the first id attribute of the deviceset node. A name already in
        /// arrDeviceSetlist is dropped. A new name is added to the list, and its device type and
        /// letter are appended to the form-wide lists at the same time, so these two lists grow in
        /// step.
        /// </summary>
        private bool PrintDeviceSetNode(XmlNode nodeDeviceSet, ref ComboBox ComboboxObject, string strDeviceid, string strDeviceRepChar, ref ArrayList arrDeviceSetlist)
        {
            try
            {
                foreach (XmlAttribute attrib in nodeDeviceSet.Attributes)
                {
                    if (attrib.Name == "id")
                    {
                        Console.WriteLine(attrib.Name + ":" + attrib.Value);
                        LogErrorTrace(attrib.Name + ":" + attrib.Value);
                        string deviceName = strDeviceRepChar + attrib.Value;
                        if (arrDeviceSetlist.Contains(deviceName))
                        {
                            break;
                        }
                        m_iIRAllDeviceTypes.Add(strDeviceid);
                        m_iIRAllDeviceTypesRepChar.Add(strDeviceRepChar);
                        arrDeviceSetlist.Add(deviceName);
                        break;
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

        /// <summary>
        /// Calls ClassEncrypt only when a source path is given and IsFileExit confirms the file
        /// exists. Either way it returns true.
        /// </summary>
        private bool EncryptFile(string strSourceFile, string strDestinationFile, string strPassword)
        {
            if (strSourceFile != string.Empty)
            {
                if (IsFileExit(strSourceFile))
                {
                    ClassEncrypt.EncryptFile(strSourceFile, strDestinationFile, strPassword);
                }
            }
            return true;
        }
        /// <summary>
        /// Returns true only when ClassEncrypt.DecryptFile was actually called, and false for an
        /// empty path or a missing file.
        /// </summary>
        private bool DecryptFile(string strSourceFile, string strDestinationFile, string strPassword)
        {
            if (strSourceFile != string.Empty)
            {
                if (IsFileExit(strSourceFile))
                {
                    ClassEncrypt.DecryptFile(strSourceFile, strDestinationFile, strPassword);
                    return true;
                }
            }
            return false;
        }
        private void ProgressCallBackEncrypt(int min, int max, int value)
        {
        }

        private void ProgressCallBackDecrypt(int min, int max, int value)
        {
        }

        /// <summary>
        /// Empties the three SSID lists together so their indexes stay matched. It returns false
        /// only if clearing throws.
        /// </summary>
        private bool CleanSSIDInfo()
        {
            try
            {
                if (m_arrstrSSIDs.Count > 0)
                {
                    m_arrstrSSIDs.Clear();
                }
                if (m_arriSSIDsSecured.Count > 0)
                {
                    m_arriSSIDsSecured.Clear();
                }
                if (m_arriSSIDsNetworkType.Count > 0)
                {
                    m_arriSSIDsNetworkType.Clear();
                }
                return true;
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Appends one network to all three lists, so index i describes the same network in each.
        /// Entries build up across scans until CleanSSIDInfo is called.
        /// </summary>
        private bool AddSSIDInfo(string strSSID, uint iPrivacy, uint iNetworkType)
        {
            try
            {
                m_arrstrSSIDs.Add(strSSID);
                m_arriSSIDsSecured.Add(iPrivacy);
                m_arriSSIDsNetworkType.Add(iNetworkType);
                return true;
            }
            catch (Exception ex)
            {
                LogTrace(ex.Message);
                LogError(ex);
            }
            return false;
        }

        #endregion
    }
}
