// Stand-in for the capture device and preview renderer library (namespace MnsmtdRecdr) that the
// wizard drives through m_Recorder and its local recorders: the box's video inputs with their
// physical connector types, the video standards, the tuner countries, TV mode and channel, the
// picture controls with their ranges, the volume, the recorder state and mode, and the preview
// window, into which it paints a plain frame. The video side of the box (its inputs, the current
// input and whether a source is connected to it, the video standard, the country, cable or antenna
// and the channel) is the simulated box's (stubs/SimulatedBox.cs, BOX_STATE_FILE); the picture and
// volume settings of the capture driver are held once per process. Event 9 of OnRecorderEvent
// tells, after each input switch, whether the input carries video.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BoxStandIn;

namespace MnsmtdRecdr
{
	/// <summary>
	/// Input lists of the device. The wizard names the capture device's video inputs in several
	/// ways; they are one list.
	/// </summary>
	public enum MMDeviceInputType
	{
		MMDT_VIDEO = 0,
		mmCapture = MMDT_VIDEO,
		WDM_DEVICE_INPUT_TYPE_SOURCE = MMDT_VIDEO,
		MM_VIDEO_INPUT = MMDT_VIDEO,
		MM_DEVICE_FILE = MMDT_VIDEO
	}

	/// <summary>Recorder state: no graph, graph stopped, running, recording, or failed to open.</summary>
	public enum RECMMSTATE
	{
		RECMM_NULL = 0,
		RECMM_STOP = 1,
		RECMMSTATE_IDLE = RECMM_STOP,
		REC_STATE_IDLE = RECMM_STOP,
		RECMMSTATE_RUN = 2,
		RECMM_RECORD = 3,
		REC_STATE_RECORD = RECMM_RECORD,
		RECORD_STATE_UNINIT = 4
	}

	public enum MMRECMODE
	{
		MMRECMODE_PREVIEW = 0,
		RECORD_MODE = 1,
		MMMODE_NTSC = 2
	}

	/// <summary>Tuner input: cable or antenna.</summary>
	public enum MMTVMODE
	{
		MMTVMD_CABLE = 0,
		mmCable = MMTVMD_CABLE,
		TVCable = MMTVMD_CABLE,
		MMTVMD_AIR = 1,
		mmAntenna = MMTVMD_AIR,
		TVAntenna = MMTVMD_AIR
	}

	public enum MMTVTUNMODE
	{
		MMTVMODE_TV = 1
	}

	/// <summary>One device input. m_uiPhysicalType: 1 tuner (RF), 2 composite, 3 S-Video, 4 SCART (RGB), 5 component.</summary>
	public struct MMDeviceInputInfo
	{
		public string m_szInputName;
		public uint m_uiPhysicalType;
	}

	public struct MMVideoStandardInfo
	{
		public int m_lVideoStd;
		public string m_szVideoStdName;
	}

	public struct MMTVContryInfo
	{
		public string m_szCountryName;
		public uint m_ulCountryCode;
	}

	public struct RECMMWindowRect
	{
		public int m_lLeft;
		public int m_lTop;
		public int m_lWidth;
		public int m_lHeight;
	}

	public delegate void RecorderEventHandler(short shEventType, object varEventData);
	public delegate void TVTunerEventHandler(short shEventType, object varEventData);

	public class CMonsnRecorderClass
	{
		/// <summary>OnRecorderEvent type raised after an input switch; its data is true when the input carries video.</summary>
		public const short EVENT_VIDEO_PRESENT = 9;
		/// <summary>OnTVTunerEvent type raised for each channel visited by BeginChnSurff; its data is the channel.</summary>
		public const short EVENT_CHANNEL_SURFED = 1;

		private class PictureControl
		{
			public int m_iMin, m_iMax, m_iStep, m_iDefault, m_iValue;
			public PictureControl(int iMin, int iMax, int iStep, int iDefault)
			{
				m_iMin = iMin; m_iMax = iMax; m_iStep = iStep; m_iDefault = iDefault; m_iValue = iDefault;
			}
			public void Set(int iValue, string strName)
			{
				if (iValue < m_iMin || iValue > m_iMax)
					throw new ArgumentOutOfRangeException(strName, iValue, strName + " must be within " + m_iMin + ".." + m_iMax);
				m_iValue = iValue;
			}
		}

		// The capture driver's settings, shared by every recorder object of the process.
		private static readonly object s_Lock = new object();
		private static readonly int[] s_StandardCodes = new int[] {
			0x1, 0x2, 0x10, 0x20, 0x40, 0x80, 0x100, 0x200, 0x400, 0x40000 };
		private static readonly string[] s_StandardNames = new string[] {
			"NTSC_M", "NTSC_M_J", "PAL_B", "PAL_D", "PAL_G", "PAL_H", "PAL_I", "PAL_M", "PAL_N", "SECAM_L" };
		private static readonly string[] s_CountryNames = new string[] {
			"United States", "Germany", "Spain", "France", "Italy", "Netherland", "United Kingdom" };
		private static readonly uint[] s_CountryCodes = new uint[] { 1, 49, 34, 33, 39, 31, 44 };
		private static readonly PictureControl s_Brightness = new PictureControl(0, 10000, 1, 5000);
		private static readonly PictureControl s_Contrast = new PictureControl(0, 10000, 1, 5000);
		private static readonly PictureControl s_Hue = new PictureControl(0, 10000, 1, 5000);
		private static readonly PictureControl s_Saturation = new PictureControl(0, 10000, 1, 5000);
		private static readonly PictureControl s_Volume = new PictureControl(0, 100, 1, 80);

		// This recorder object: its graph, mode and preview window.
		private string m_strInstallFolder = null;
		private string m_strDeviceID = null;
		private MMRECMODE m_ModeDefault = MMRECMODE.MMRECMODE_PREVIEW;
		private MMRECMODE m_Mode = MMRECMODE.MMRECMODE_PREVIEW;
		private RECMMSTATE m_State = RECMMSTATE.RECMM_NULL;
		private bool m_bRegisterGraph = false;
		private string m_strClockFilter = null;
		private Control m_ctlWindow = null;
		private RECMMWindowRect m_rcWindow;

		public event RecorderEventHandler OnRecorderEvent;
		public event TVTunerEventHandler OnTVTunerEvent;

		public void SetInstallFolderPath(string strPath)
		{
			m_strInstallFolder = strPath;
		}

		public string DefaultDeviceID
		{
			set { m_strDeviceID = value; }
		}

		public MMRECMODE ModeDefault
		{
			set { m_ModeDefault = value; }
		}

		public bool RegisterGraph
		{
			set { m_bRegisterGraph = value; }
		}

		/// <summary>Chooses the graph's reference clock filter; enabling needs a filter name.</summary>
		public bool SetClockInfo(bool bSet, string strFilterName)
		{
			if (bSet && string.IsNullOrEmpty(strFilterName))
				return false;
			m_strClockFilter = bSet ? strFilterName : null;
			return true;
		}

		/// <summary>
		/// Opens the device named by DefaultDeviceID in the default mode and binds the preview to
		/// the window whose handle is given. A missing install folder or device name leaves the
		/// recorder in RECORD_STATE_UNINIT until Uninit; a box this machine does not reach leaves it
		/// closed. An open recorder builds its graph anew.
		/// </summary>
		public void Init(int hWnd)
		{
			if (m_State == RECMMSTATE.RECORD_STATE_UNINIT)
				throw new InvalidOperationException("The recorder failed to open; Uninit it first");
			if (m_strInstallFolder == null || !System.IO.Directory.Exists(m_strInstallFolder))
			{
				m_State = RECMMSTATE.RECORD_STATE_UNINIT;
				throw new System.IO.DirectoryNotFoundException("Recorder install folder not found: " + m_strInstallFolder);
			}
			if (string.IsNullOrEmpty(m_strDeviceID))
			{
				m_State = RECMMSTATE.RECORD_STATE_UNINIT;
				throw new ArgumentException("No capture device given in DefaultDeviceID");
			}
			if (!SimulatedBox.Read(delegate (BoxState s) { return SimulatedBox.IsReachable(s); }))
				throw new InvalidOperationException("The capture device " + m_strDeviceID + " does not answer");
			m_ctlWindow = Control.FromHandle(new IntPtr(hWnd));
			m_Mode = m_ModeDefault;
			m_rcWindow = new RECMMWindowRect();
			m_State = RECMMSTATE.RECMM_STOP;
		}

		public void Uninit()
		{
			Control ctl = m_ctlWindow;
			m_State = RECMMSTATE.RECMM_NULL;
			m_ctlWindow = null;
			m_rcWindow = new RECMMWindowRect();
			Repaint(ctl);
		}

		/// <summary>Opens the picture (video processing) controls of the opened device; any other device name fails.</summary>
		public void GetVideoProc(string strDeviceID)
		{
			CheckDevice(strDeviceID);
		}

		/// <summary>Gives the capture filter's interface of the opened device.</summary>
		public void FindInterface(string strDeviceID, out object objInterface)
		{
			CheckDevice(strDeviceID);
			objInterface = this;
		}

		/// <summary>Setting the mode starts the graph in that mode.</summary>
		public MMRECMODE Mode
		{
			set
			{
				CheckOpen();
				m_Mode = value;
				m_State = RECMMSTATE.RECMMSTATE_RUN;
				RaiseVideoPresent();
				Repaint(m_ctlWindow);
			}
		}

		public RECMMSTATE State
		{
			get { return m_State; }
			set
			{
				CheckOpen();
				if (value == RECMMSTATE.RECMM_NULL || value == RECMMSTATE.RECORD_STATE_UNINIT)
					throw new ArgumentException("Use Uninit to close the recorder");
				m_State = value;
				Repaint(m_ctlWindow);
			}
		}

		public RECMMWindowRect VideoWindowPosition
		{
			set
			{
				CheckOpen();
				if (value.m_lWidth < 0 || value.m_lHeight < 0)
					throw new ArgumentOutOfRangeException("VideoWindowPosition", "Negative window size");
				m_rcWindow = value;
				Repaint(m_ctlWindow);
			}
		}

		public void NotifyVideoDisplayChange()
		{
			Repaint(m_ctlWindow);
		}

		/// <summary>
		/// Paints the current frame into the preview window's device context: the video window
		/// rectangle filled and labelled with the input, standard and mode, or "No video" when no
		/// source is connected to the input. Nothing is painted while the graph is closed or the
		/// window is empty.
		/// </summary>
		public void NotifyVideoRepaint(int hWnd, object hdc)
		{
			if (!IsOpen() || m_rcWindow.m_lWidth == 0 || m_rcWindow.m_lHeight == 0)
				return;
			string strText = SimulatedBox.Read(delegate (BoxState s)
			{
				BoxInput input = SimulatedBox.FindInput(s, s.CurrentInput);
				if (input == null || input.SourceLines <= 0)
					return null;
				int iStandard = Array.IndexOf(s_StandardCodes, s.VideoStandard);
				return input.Name + "  " + (iStandard < 0 ? "" : s_StandardNames[iStandard]) + "  " + m_Mode;
			});
			using (Graphics g = Graphics.FromHdc((IntPtr)hdc))
			using (SolidBrush brFrame = new SolidBrush(strText != null ? Color.SteelBlue : Color.Black))
			using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
			using (StringFormat fmt = new StringFormat())
			{
				Rectangle rc = new Rectangle(m_rcWindow.m_lLeft, m_rcWindow.m_lTop, m_rcWindow.m_lWidth, m_rcWindow.m_lHeight);
				fmt.Alignment = StringAlignment.Center;
				fmt.LineAlignment = StringAlignment.Center;
				g.FillRectangle(brFrame, rc);
				g.DrawString(strText ?? "No video", font, Brushes.White, rc, fmt);
			}
		}

		public uint DeviceInputCount(MMDeviceInputType type)
		{
			return SimulatedBox.Read(delegate (BoxState s) { return (uint)s.Inputs.Count; });
		}

		public void DeviceInputGetInfo(MMDeviceInputType type, uint uiIndex, out MMDeviceInputInfo info)
		{
			BoxInput input = SimulatedBox.Read(delegate (BoxState s) { return FindInput(s, uiIndex); });
			info.m_szInputName = input.Name;
			info.m_uiPhysicalType = (uint)input.PhysicalType;
		}

		public void GetDeviceInput(MMDeviceInputType type, out uint uiIndex)
		{
			uiIndex = SimulatedBox.Read(delegate (BoxState s) { return (uint)s.CurrentInput; });
		}

		/// <summary>Switches the box to an input and reports whether a source is connected to it.</summary>
		public void SetDeviceInput(MMDeviceInputType type, uint uiIndex)
		{
			SimulatedBox.Change(delegate (BoxState s) { s.CurrentInput = FindInput(s, uiIndex).Index; });
			RaiseVideoPresent();
			Repaint(m_ctlWindow);
		}

		public void VideoStandardCount(out uint uiCount)
		{
			uiCount = (uint)s_StandardCodes.Length;
		}

		public void VideoStandardGetInfo(uint uiIndex, out MMVideoStandardInfo info)
		{
			CheckIndex(uiIndex, s_StandardCodes.Length, "video standard");
			info.m_lVideoStd = s_StandardCodes[uiIndex];
			info.m_szVideoStdName = s_StandardNames[uiIndex];
		}

		/// <summary>The position in the standard list of the box's video standard.</summary>
		public uint CurrentVideoStandard
		{
			get
			{
				int iStandard = SimulatedBox.Read(delegate (BoxState s) { return s.VideoStandard; });
				int iIndex = Array.IndexOf(s_StandardCodes, iStandard);
				if (iIndex < 0)
					throw new InvalidOperationException("The box's video standard 0x" + iStandard.ToString("X") + " is not one the device knows");
				return (uint)iIndex;
			}
		}

		/// <summary>Selects the video standard by its position in the standard list.</summary>
		public short TVStandard
		{
			set
			{
				CheckIndex(value < 0 ? uint.MaxValue : (uint)value, s_StandardCodes.Length, "video standard");
				SimulatedBox.Change(delegate (BoxState s) { s.VideoStandard = s_StandardCodes[value]; });
				Repaint(m_ctlWindow);
			}
		}

		public int CountryCount()
		{
			return s_CountryCodes.Length;
		}

		public void CountryInfo(uint uiIndex, out MMTVContryInfo info)
		{
			CheckIndex(uiIndex, s_CountryCodes.Length, "country");
			info.m_szCountryName = s_CountryNames[uiIndex];
			info.m_ulCountryCode = s_CountryCodes[uiIndex];
		}

		public int CountryIndex
		{
			set
			{
				CheckIndex(value < 0 ? uint.MaxValue : (uint)value, s_CountryCodes.Length, "country");
				SimulatedBox.Change(delegate (BoxState s) { s.Country = (int)s_CountryCodes[value]; });
			}
		}

		public uint CountryCode
		{
			set
			{
				if (Array.IndexOf(s_CountryCodes, value) < 0)
					throw new ArgumentException("Unknown country code " + value);
				SimulatedBox.Change(delegate (BoxState s) { s.Country = (int)value; });
			}
		}

		public MMTVMODE TVMode
		{
			set
			{
				if (value != MMTVMODE.MMTVMD_CABLE && value != MMTVMODE.MMTVMD_AIR)
					throw new ArgumentOutOfRangeException("TVMode");
				SimulatedBox.Change(delegate (BoxState s) { s.Cable = value == MMTVMODE.MMTVMD_CABLE; });
			}
		}

		/// <summary>The tuner's channel; a channel outside the frequency table of the box's country and TV mode fails.</summary>
		public int Channel
		{
			get { return SimulatedBox.Read(delegate (BoxState s) { return s.TunerChannel; }); }
			set
			{
				SimulatedBox.Change(delegate (BoxState s)
				{
					if (ChannelList(s).IndexOf(value) < 0)
						throw new ArgumentOutOfRangeException("Channel", value, "No channel " + value + " in the " + (s.Cable ? "cable" : "antenna") + " table");
					s.TunerChannel = value;
				});
				Repaint(m_ctlWindow);
			}
		}

		/// <summary>
		/// Tunes through every channel of the box's frequency table, raising OnTVTunerEvent for
		/// each, and ends on the first channel.
		/// </summary>
		public void BeginChnSurff()
		{
			List<int> channels = SimulatedBox.Read(delegate (BoxState s) { return ChannelList(s); });
			TVTunerEventHandler handler = OnTVTunerEvent;
			foreach (int iChannel in channels)
			{
				if (handler != null)
					handler(EVENT_CHANNEL_SURFED, iChannel);
			}
			if (channels.Count > 0)
				SimulatedBox.Change(delegate (BoxState s) { s.TunerChannel = channels[0]; });
			Repaint(m_ctlWindow);
		}

		public int VideoBrightness
		{
			get { return GetPicture(s_Brightness); }
			set { SetPicture(s_Brightness, value, "VideoBrightness"); }
		}

		public int VideoContrast
		{
			get { return GetPicture(s_Contrast); }
			set { SetPicture(s_Contrast, value, "VideoContrast"); }
		}

		public int VideoHue
		{
			get { return GetPicture(s_Hue); }
			set { SetPicture(s_Hue, value, "VideoHue"); }
		}

		public int VideoSaturation
		{
			get { return GetPicture(s_Saturation); }
			set { SetPicture(s_Saturation, value, "VideoSaturation"); }
		}

		public void GetRangeVideoBrightness(out int iMin, out int iMax, out int iStep, out int iDefault)
		{
			GetRange(s_Brightness, out iMin, out iMax, out iStep, out iDefault);
		}

		public void GetRangeVideoContrast(out int iMin, out int iMax, out int iStep, out int iDefault)
		{
			GetRange(s_Contrast, out iMin, out iMax, out iStep, out iDefault);
		}

		public void GetRangeVideoHue(out int iMin, out int iMax, out int iStep, out int iDefault)
		{
			GetRange(s_Hue, out iMin, out iMax, out iStep, out iDefault);
		}

		public void GetRangeVideoSaturation(out int iMin, out int iMax, out int iStep, out int iDefault)
		{
			GetRange(s_Saturation, out iMin, out iMax, out iStep, out iDefault);
		}

		/// <summary>Returns the current volume and gives its range.</summary>
		public int GetVolumeLevel(out int iMin, out int iMax)
		{
			lock (s_Lock)
			{
				iMin = s_Volume.m_iMin;
				iMax = s_Volume.m_iMax;
				return s_Volume.m_iValue;
			}
		}

		public void SetVolumeLevel(int iLevel)
		{
			lock (s_Lock)
				s_Volume.Set(iLevel, "Volume");
		}

		private int GetPicture(PictureControl control)
		{
			lock (s_Lock)
				return control.m_iValue;
		}

		private void SetPicture(PictureControl control, int iValue, string strName)
		{
			lock (s_Lock)
				control.Set(iValue, strName);
			Repaint(m_ctlWindow);
		}

		private static void GetRange(PictureControl control, out int iMin, out int iMax, out int iStep, out int iDefault)
		{
			iMin = control.m_iMin;
			iMax = control.m_iMax;
			iStep = control.m_iStep;
			iDefault = control.m_iDefault;
		}

		// The channel numbers of the box's frequency table for its country and TV mode, in order.
		private static List<int> ChannelList(BoxState s)
		{
			List<int> channels = new List<int>();
			foreach (KeyValuePair<int, int> entry in SimulatedBox.FrequencyTable(s.Country, s.Cable))
				channels.Add(entry.Key);
			channels.Sort();
			return channels;
		}

		private static BoxInput FindInput(BoxState s, uint uiIndex)
		{
			BoxInput input = uiIndex > int.MaxValue ? null : SimulatedBox.FindInput(s, (int)uiIndex);
			if (input == null)
				throw new ArgumentOutOfRangeException("input", uiIndex, "No input at index " + uiIndex);
			return input;
		}

		private void RaiseVideoPresent()
		{
			if (!IsOpen())
				return;
			bool bSignal = SimulatedBox.Read(delegate (BoxState s)
			{
				BoxInput input = SimulatedBox.FindInput(s, s.CurrentInput);
				return input != null && input.SourceLines > 0;
			});
			RecorderEventHandler handler = OnRecorderEvent;
			if (handler != null)
				handler(EVENT_VIDEO_PRESENT, bSignal);
		}

		private bool IsOpen()
		{
			return m_State != RECMMSTATE.RECMM_NULL && m_State != RECMMSTATE.RECORD_STATE_UNINIT;
		}

		private void CheckOpen()
		{
			if (!IsOpen())
				throw new InvalidOperationException("The recorder is not initialised");
		}

		private void CheckDevice(string strDeviceID)
		{
			CheckOpen();
			if (strDeviceID != m_strDeviceID)
				throw new ArgumentException("No capture device named " + strDeviceID + " is open");
		}

		private static void CheckIndex(uint uiIndex, int iCount, string strWhat)
		{
			if (uiIndex >= (uint)iCount)
				throw new ArgumentOutOfRangeException(strWhat, uiIndex, "No " + strWhat + " at index " + uiIndex);
		}

		// Asks the preview window to paint again; the wizard's Paint handler calls NotifyVideoRepaint.
		private static void Repaint(Control ctl)
		{
			if (ctl == null || ctl.IsDisposed || !ctl.IsHandleCreated)
				return;
			ctl.BeginInvoke(new MethodInvoker(ctl.Invalidate));
		}
	}
}
