// Stand-in for the box itself (the networked TV-streaming box the wizard sets up). It is the one
// simulated box behind the box stand-ins (HAVASrvConfigLib.ConfigHAVASrvClass, HAVAConfigLib.
// ConfigureClass, HAVAFullSetup.DeviceInfo and the ir_load_loc program): its whole state lives in
// ONE file, named by the environment variable BOX_STATE_FILE (default
// ~/.config/box-standin/box.xml), read on each use and written after each change, so every object
// and every process sees the same box. The file is the XmlSerializer form of BoxState below; a
// missing file is created with the factory defaults of BoxState.Factory(). The box answers at
// 127.0.0.1 (this machine).
//
// Firmware image (.img) format, read by ParseImage:
//   plain text lines up to a line "data:" (anything after it is the image payload):
//     format=box-firmware-image/1      (required, first non-comment line)
//     type=<0..4>                      (image slot; the hundred-millions digit of the file version)
//     hardware=<uint>                  (hardware version it is built for; hardware/1000000 must
//                                       equal the box's hardware family)
//     firmware=<uint>                  (kernel*1000000 + main*1000 + sub, e.g. 2010006)
//   lines starting with '#' are comments. The file version reported by GetFirmwareFileInfo is
//   type*100000000 + firmware.
//
// IR code file (.bin) format, read by ParseCodeFile (IRDownLoadDevice):
//   plain text, one key code per line as a decimal number, optionally followed by a space and
//   anything else (e.g. the key's name); optional lines "min_time=<ms>" and "max_time=<ms>";
//   '#' starts a comment line. A file with no key code is refused.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;

namespace BoxStandIn
{
	/// <summary>
	/// A network around the box and the PC.
	/// </summary>
	public class BoxNetwork
	{
		public string Ssid = "";
		/// <summary>0 open, 1 WEP, 3 WPA.</summary>
		public uint Privacy;
		/// <summary>1 802.11b, 2 802.11a, 3 802.11g.</summary>
		public uint NetworkType = 3;
		public string Key = "";
		public int Channel = 6;
	}

	/// <summary>
	/// The box's Wi-Fi settings: Mode 2 is client of the network Ssid, Mode 3 is access point (Ap).
	/// </summary>
	public class BoxWifi
	{
		public int Mode = 3;
		public string Ssid = "";
		/// <summary>0 none, 1 WEP, 3 WPA.</summary>
		public int Security;
		public string Key = "";
		public int KeyIndex = 1;
		/// <summary>-1 or 0 automatic, 1 802.11a, 2 802.11b, 3 802.11g.</summary>
		public int Band = -1;
		/// <summary>0 automatic.</summary>
		public int Channel;
		public bool Dhcp = true;
		public string Ip = "";
		public string Mask = "";
		public string Gateway = "";
		public bool AutoDns = true;
		public string Dns1 = "";
		public string Dns2 = "";
	}

	/// <summary>
	/// The box's own access point.
	/// </summary>
	public class BoxAccessPoint
	{
		public string Ssid = "BOX_SETUP";
		public int Security;
		public string Key = "";
		public int KeyIndex = 1;
		public int Channel = 6;
		public int Band = -1;
		public bool DhcpServer = true;
		public string DhcpFirstIp = "172.16.0.100";
		public int DhcpCount = 20;
	}

	/// <summary>
	/// The box's wired port.
	/// </summary>
	public class BoxEthernet
	{
		public bool Plugged;
		public bool Dhcp = true;
		public string Ip = "";
		public string Mask = "";
		public string Gateway = "";
		public bool AutoDns = true;
		public string Dns1 = "";
		public string Dns2 = "";
	}

	/// <summary>
	/// The PC's Wi-Fi adapter, the other end of the box/Wi-Fi link.
	/// </summary>
	public class PcAdapter
	{
		public bool Present = true;
		/// <summary>Bits of ConfigureClass.AdapterTypes.</summary>
		public int AdapterTypes = 3;
		public bool Infrastructure = true;
		/// <summary>The network the adapter is associated with; empty when none.</summary>
		public string ActiveSsid = "";
	}

	/// <summary>
	/// A video input of the box and the source connected to it.
	/// </summary>
	public class BoxInput
	{
		public int Index;
		public string Name = "";
		/// <summary>1 RF (tuner), 2 composite, 3 S-Video, 4 SCART, 5 component.</summary>
		public int PhysicalType;
		/// <summary>Lines of the connected source's picture (480, 576, 720...); 0 when no signal.</summary>
		public int SourceLines;
		/// <summary>The channel the source (or the tuner) is on.</summary>
		public int Channel;
	}

	/// <summary>
	/// The IR blaster's device for one input (tag_irb_devinfo and the device type and code).
	/// </summary>
	public class IrDeviceSetting
	{
		public int Input;
		public uint DeviceType;
		public uint DeviceId;
		public int KeyTime = 300;
		public int MinTime = 100;
		public int MaxTime = 1000;
		public int Digits = 3;
		public int Enter;
		public string Brand = "";
		public string Model = "";
		public int RcTag;
		public short SendKeyMode;
		public short SendKeyTime = 100;
	}

	/// <summary>
	/// An IR code set downloaded into the IR blaster.
	/// </summary>
	public class IrCodeSet
	{
		public uint DeviceType;
		public uint DeviceSet;
		public List<int> Keys = new List<int>();
		public int MinTime = 100;
		public int MaxTime = 1000;
	}

	/// <summary>
	/// A learned pattern: the IR timings (microseconds, space separated) of one key.
	/// </summary>
	public class LearnedPattern
	{
		public uint Key;
		public int Size;
		public string Pattern = "";
	}

	/// <summary>
	/// A learned (user-defined) device and its patterns.
	/// </summary>
	public class LearnedDevice
	{
		public uint Set;
		public uint Sub;
		public string Brand = "";
		public string Model = "";
		public int Category;
		public List<LearnedPattern> Patterns = new List<LearnedPattern>();
	}

	/// <summary>
	/// Channels found by a scan of one frequency table.
	/// </summary>
	public class ScanResult
	{
		public int Country;
		public bool Cable;
		public List<int> Channels = new List<int>();
	}

	/// <summary>
	/// A device on the box's USB port.
	/// </summary>
	public class UsbDevice
	{
		public int Port = 1;
		/// <summary>HAVASrvConfigLib.tagUSB_DEVICE_TYPE as a number.</summary>
		public int Type;
		/// <summary>HAVASrvConfigLib.tagUSB_SPEED_MODE as a number.</summary>
		public int Speed = 480;
		public string Manufacturer = "";
		public string Product = "";
		public int InstId = 1;
	}

	/// <summary>
	/// The whole state of the box. Public fields, so that XmlSerializer writes every one.
	/// </summary>
	public class BoxState
	{
		// Identity and versions
		public string Name = "Living Room";
		public string Id = "00112233445566778899aabbccddeeff";
		public string IdKey = "7a1c03e9b44f";
		public string SerialNumber = "SN0000123456";
		public uint HardwareVersion = 1002003;
		public uint FirmwareVersion = 2010005;
		public uint IrVersion = 105;
		public string IrLibraryVersion = "1.0.1";
		public string IrSoftwareVersion = "2.0.1";
		public string EthernetMac = "02:1A:2B:3C:4D:01";
		public string WifiMac = "02:1A:2B:3C:4D:02";
		public bool HasWifi = true;
		public bool HasUsb = true;

		// Power
		public bool PoweredOn = true;
		/// <summary>While a reboot runs (UTC ticks), the box does not answer.</summary>
		public long RebootUntilTicks;

		// Account
		public string User = "admin";
		public int UserId = 1;
		public string Password = "admin";
		public string FactoryPassword = "admin";
		/// <summary>Bit 0x01 network configured, bit 0x02 password set by the user.</summary>
		public int Configured;

		// Network
		public string Address = "127.0.0.1";
		public BoxEthernet Ethernet = new BoxEthernet();
		public BoxWifi Wifi = new BoxWifi();
		public BoxAccessPoint Ap = new BoxAccessPoint();
		public List<BoxNetwork> NetworksAround = new List<BoxNetwork>();
		public PcAdapter Pc = new PcAdapter();

		// Remote viewing
		public int RemoteChannelFlags;
		public int RemotePortType = 1;
		public int RemotePort = 1778;
		public int UpnpPortCount = 1;
		public string P2pServer = "127.0.0.1";
		public int P2pServerPort = 8000;
		public bool UpnpEnabled = true;
		public int LocalClients;
		public int RemoteClients;

		// Video and tuner
		public List<BoxInput> Inputs = new List<BoxInput>();
		public int CurrentInput;
		/// <summary>AnalogVideoStandard bit: 1 NTSC-M, 16 PAL-B.</summary>
		public int VideoStandard = 1;
		public int TunerChannel = 3;
		/// <summary>-1 not mapped, 0 fixed channel, otherwise the mapped input code.</summary>
		public int TunerMap = -1;
		public int FixedChannel = -1;
		public int Country = 1;
		public bool Cable;
		public uint LineInAudioMap;
		public List<int> StationsAir = new List<int>();
		public List<int> StationsCable = new List<int>();
		public List<ScanResult> Scans = new List<ScanResult>();
		public int TimeShiftClip;

		// IR blaster
		public List<IrDeviceSetting> IrDevices = new List<IrDeviceSetting>();
		public List<IrCodeSet> CodeSets = new List<IrCodeSet>();
		public List<LearnedDevice> Learned = new List<LearnedDevice>();
		/// <summary>Whether a remote control is pointed at the box while it learns.</summary>
		public bool RemoteInFront = true;
		/// <summary>Device address of that remote control, part of every captured pattern.</summary>
		public int RemoteAddress = 0x20;
		/// <summary>What the IR blaster sent last, e.g. "pattern 5" or "channel 12 input 1".</summary>
		public string LastIrSent = "";

		// Clock
		public bool ClockSet;
		public long ClockOffsetSeconds;
		public ulong TimeZoneId;
		public List<string> TimeServers = new List<string>();
		public int SyncStatus;
		public string SyncServer = "";
		public ulong LastSync;
		public ulong LastSyncAttempt;
		public long SyncDoneTicks;

		// Recording and USB
		public bool Recording;
		public string RecordingTitle = "";
		public List<UsbDevice> Usb = new List<UsbDevice>();
		public string StorageFs = "ext2";
		public int StorageSizeKb = 1966080;
		public int StorageFreeKb = 1572864;

		/// <summary>
		/// A box as it leaves the factory: access-point mode with its own SSID, no cable, a few
		/// networks around, the PC on its home network.
		/// </summary>
		public static BoxState Factory()
		{
			BoxState s = new BoxState();
			s.NetworksAround.Add(new BoxNetwork { Ssid = "HomeNetwork", Privacy = 3, NetworkType = 3, Key = "homekey123", Channel = 6 });
			s.NetworksAround.Add(new BoxNetwork { Ssid = "CafeOpen", Privacy = 0, NetworkType = 3, Key = "", Channel = 1 });
			s.NetworksAround.Add(new BoxNetwork { Ssid = "NeighbourWEP", Privacy = 1, NetworkType = 1, Key = "abcde", Channel = 11 });
			s.Pc.ActiveSsid = "HomeNetwork";
			s.Inputs.Add(new BoxInput { Index = 0, Name = "Composite", PhysicalType = 2, SourceLines = 480, Channel = 3 });
			s.Inputs.Add(new BoxInput { Index = 1, Name = "S-Video", PhysicalType = 3, SourceLines = 0 });
			s.Inputs.Add(new BoxInput { Index = 2, Name = "Component", PhysicalType = 5, SourceLines = 0 });
			s.Inputs.Add(new BoxInput { Index = 3, Name = "Tuner", PhysicalType = 1, SourceLines = 480, Channel = 3 });
			s.StationsAir.AddRange(new int[] { 2, 4, 5, 7, 9, 11, 13, 20, 26, 32 });
			s.StationsCable.AddRange(new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 22, 24, 33, 45, 62, 99 });
			s.TimeServers.AddRange(new string[] { "0.pool.ntp.org", "1.pool.ntp.org", "2.pool.ntp.org" });
			s.Usb.Add(new UsbDevice { Port = 1, Type = 4, Speed = 480, Manufacturer = "Generic", Product = "Flash Disk", InstId = 1 });
			return s;
		}
	}

	/// <summary>
	/// The parts of a firmware image's header.
	/// </summary>
	public class FirmwareImage
	{
		public uint Type;
		public uint Hardware;
		public uint Firmware;

		/// <summary>type*100000000 + firmware.</summary>
		public uint FileVersion
		{
			get { return Type * 100000000u + Firmware; }
		}
	}

	/// <summary>
	/// Access to the one simulated box: loads the state file for each use and writes it after each
	/// change. Calls are serialised within the process.
	/// </summary>
	public static class SimulatedBox
	{
		static readonly object s_Lock = new object();
		static readonly XmlSerializer s_Serializer = new XmlSerializer(typeof(BoxState));

		/// <summary>
		/// BOX_STATE_FILE, or ~/.config/box-standin/box.xml.
		/// </summary>
		public static string StatePath
		{
			get
			{
				string strPath = Environment.GetEnvironmentVariable("BOX_STATE_FILE");
				if (!string.IsNullOrEmpty(strPath))
					return strPath;
				string strHome = Environment.GetEnvironmentVariable("HOME");
				if (string.IsNullOrEmpty(strHome))
					strHome = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
				return Path.Combine(Path.Combine(Path.Combine(strHome, ".config"), "box-standin"), "box.xml");
			}
		}

		/// <summary>
		/// Reads the state (a copy; changes to it are not kept).
		/// </summary>
		public static T Read<T>(Func<BoxState, T> query)
		{
			lock (s_Lock)
			{
				return query(Load());
			}
		}

		/// <summary>
		/// Changes the state and writes it back.
		/// </summary>
		public static T Change<T>(Func<BoxState, T> change)
		{
			lock (s_Lock)
			{
				BoxState state = Load();
				T result = change(state);
				Save(state);
				return result;
			}
		}

		public static void Change(Action<BoxState> change)
		{
			Change<bool>(delegate (BoxState s) { change(s); return true; });
		}

		static BoxState Load()
		{
			string strPath = StatePath;
			if (!File.Exists(strPath))
			{
				BoxState fresh = BoxState.Factory();
				Save(fresh);
				return fresh;
			}
			using (FileStream stream = new FileStream(strPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				return (BoxState)s_Serializer.Deserialize(stream);
			}
		}

		static void Save(BoxState state)
		{
			string strPath = StatePath;
			string strDir = Path.GetDirectoryName(Path.GetFullPath(strPath));
			if (!Directory.Exists(strDir))
				Directory.CreateDirectory(strDir);
			// Written beside the file and then renamed over it, so a reader never sees half a file.
			string strTemp = strPath + "." + System.Diagnostics.Process.GetCurrentProcess().Id + ".tmp";
			using (FileStream stream = new FileStream(strTemp, FileMode.Create, FileAccess.Write))
			{
				s_Serializer.Serialize(stream, state);
			}
			if (File.Exists(strPath))
				File.Replace(strTemp, strPath, null);
			else
				File.Move(strTemp, strPath);
		}

		// ---- What the box derives from its state ----

		/// <summary>
		/// The box is on and not rebooting.
		/// </summary>
		public static bool IsUp(BoxState s)
		{
			return s.PoweredOn && DateTime.UtcNow.Ticks >= s.RebootUntilTicks;
		}

		/// <summary>
		/// The networks the box or the PC can see: the ones around, and the box's own access point
		/// while it is one.
		/// </summary>
		public static List<BoxNetwork> VisibleNetworks(BoxState s)
		{
			List<BoxNetwork> list = new List<BoxNetwork>();
			list.AddRange(s.NetworksAround);
			if (IsUp(s) && s.HasWifi && s.Wifi.Mode == 3)
			{
				list.Add(new BoxNetwork { Ssid = s.Ap.Ssid, Privacy = (uint)s.Ap.Security, NetworkType = 3, Key = s.Ap.Key, Channel = s.Ap.Channel });
			}
			return list;
		}

		public static BoxNetwork FindNetwork(BoxState s, string strSsid)
		{
			foreach (BoxNetwork net in VisibleNetworks(s))
			{
				if (net.Ssid == strSsid)
					return net;
			}
			return null;
		}

		/// <summary>
		/// Whether a key opens a network: an open network takes no key, a protected one its own kind of
		/// security (1 WEP, 3 WPA) and the same key (a WEP key may be given as hex digits).
		/// </summary>
		public static bool KeyFits(BoxNetwork net, int iSecurity, string strKey)
		{
			if (net.Privacy == 0)
				return iSecurity == 0;
			if (iSecurity != net.Privacy)
				return false;
			return NormalizeKey(net.Key) == NormalizeKey(strKey);
		}

		/// <summary>
		/// A WEP key of 10 or 26 hex digits as its 5 or 13 characters; any other key unchanged.
		/// </summary>
		public static string NormalizeKey(string strKey)
		{
			if (strKey == null)
				return "";
			if ((strKey.Length == 10 || strKey.Length == 26) && IsHex(strKey))
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < strKey.Length; i += 2)
					sb.Append((char)byte.Parse(strKey.Substring(i, 2), NumberStyles.HexNumber));
				return sb.ToString();
			}
			return strKey;
		}

		public static bool IsHex(string str)
		{
			foreach (char c in str)
			{
				if (!Uri.IsHexDigit(c))
					return false;
			}
			return str.Length > 0;
		}

		/// <summary>
		/// The box's Wi-Fi client link is up: the network it is set to is around and takes its key.
		/// </summary>
		public static bool WifiClientConnected(BoxState s)
		{
			if (!IsUp(s) || !s.HasWifi || s.Wifi.Mode != 2)
				return false;
			foreach (BoxNetwork net in s.NetworksAround)
			{
				if (net.Ssid == s.Wifi.Ssid)
					return KeyFits(net, s.Wifi.Security, s.Wifi.Key);
			}
			return false;
		}

		/// <summary>
		/// The box's Wi-Fi client found its network but the key does not fit.
		/// </summary>
		public static bool WifiClientAssociating(BoxState s)
		{
			if (!IsUp(s) || !s.HasWifi || s.Wifi.Mode != 2)
				return false;
			foreach (BoxNetwork net in s.NetworksAround)
			{
				if (net.Ssid == s.Wifi.Ssid)
					return !KeyFits(net, s.Wifi.Security, s.Wifi.Key);
			}
			return false;
		}

		/// <summary>
		/// The box has a way out to the home network (cable or Wi-Fi client).
		/// </summary>
		public static bool HasUplink(BoxState s)
		{
			return IsUp(s) && (s.Ethernet.Plugged || WifiClientConnected(s));
		}

		/// <summary>
		/// This machine reaches the box: over the cable, over the box's access point the PC is on,
		/// or over the home network both are on.
		/// </summary>
		public static bool IsReachable(BoxState s)
		{
			if (!IsUp(s))
				return false;
			if (s.Ethernet.Plugged)
				return true;
			if (!s.HasWifi || !s.Pc.Present || s.Pc.ActiveSsid.Length == 0)
				return false;
			if (s.Wifi.Mode == 3)
				return s.Pc.ActiveSsid == s.Ap.Ssid;
			return WifiClientConnected(s) && s.Pc.ActiveSsid == s.Wifi.Ssid;
		}

		/// <summary>
		/// Whether strAddress names the box's address (this machine).
		/// </summary>
		public static bool IsBoxAddress(BoxState s, string strAddress)
		{
			if (string.IsNullOrEmpty(strAddress))
				return false;
			IPAddress address;
			if (!IPAddress.TryParse(strAddress.Trim(), out address))
				return string.Equals(strAddress.Trim(), "localhost", StringComparison.OrdinalIgnoreCase);
			return address.ToString() == s.Address;
		}

		public static byte[] MacBytes(string strMac)
		{
			byte[] mac = new byte[6];
			string[] parts = (strMac ?? "").Split(':', '-');
			for (int i = 0; i < 6 && i < parts.Length; i++)
			{
				byte b;
				if (byte.TryParse(parts[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b))
					mac[i] = b;
			}
			return mac;
		}

		/// <summary>
		/// An IPv4 address as the int the records hold: the first octet in the low byte.
		/// </summary>
		public static int Ip4(string strAddress)
		{
			IPAddress address;
			if (string.IsNullOrEmpty(strAddress) || !IPAddress.TryParse(strAddress, out address))
				return 0;
			byte[] bytes = address.GetAddressBytes();
			if (bytes.Length != 4)
				return 0;
			return BitConverter.ToInt32(bytes, 0);
		}

		/// <summary>
		/// An IPv4 address as 8 bytes, the first octet first and the rest zero.
		/// </summary>
		public static byte[] Ip8(string strAddress)
		{
			byte[] bytes = new byte[8];
			IPAddress address;
			if (!string.IsNullOrEmpty(strAddress) && IPAddress.TryParse(strAddress, out address) && address.GetAddressBytes().Length == 4)
				Array.Copy(address.GetAddressBytes(), bytes, 4);
			return bytes;
		}

		public static bool IsIPv4(string strAddress)
		{
			IPAddress address;
			return !string.IsNullOrEmpty(strAddress) && IPAddress.TryParse(strAddress, out address)
				&& address.GetAddressBytes().Length == 4 && strAddress.Split('.').Length == 4;
		}

		public static int MaskLength(string strMask)
		{
			IPAddress address;
			if (string.IsNullOrEmpty(strMask) || !IPAddress.TryParse(strMask, out address))
				return 0;
			int iLen = 0;
			foreach (byte b in address.GetAddressBytes())
			{
				for (int bit = 7; bit >= 0; bit--)
				{
					if ((b & (1 << bit)) == 0)
						return iLen;
					iLen++;
				}
			}
			return iLen;
		}

		/// <summary>
		/// A text padded or cut to a fixed number of signed bytes, zero filled.
		/// </summary>
		public static sbyte[] SBytes(string str, int iSize)
		{
			sbyte[] bytes = new sbyte[iSize];
			byte[] text = Encoding.ASCII.GetBytes(str ?? "");
			for (int i = 0; i < text.Length && i < iSize - 1; i++)
				bytes[i] = (sbyte)text[i];
			return bytes;
		}

		public static string FromSBytes(sbyte[] bytes)
		{
			if (bytes == null)
				return "";
			StringBuilder sb = new StringBuilder();
			foreach (sbyte b in bytes)
			{
				if (b == 0)
					break;
				sb.Append((char)(byte)b);
			}
			return sb.ToString();
		}

		public static byte[] HexBytes(string strHex, int iSize)
		{
			byte[] bytes = new byte[iSize];
			for (int i = 0; i < iSize && 2 * i + 1 < strHex.Length; i++)
				bytes[i] = byte.Parse(strHex.Substring(2 * i, 2), NumberStyles.HexNumber);
			return bytes;
		}

		/// <summary>
		/// Seconds since 1970 now, as the box counts its clock.
		/// </summary>
		public static ulong UnixNow()
		{
			return (ulong)((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks / TimeSpan.TicksPerSecond);
		}

		/// <summary>
		/// A path as given, or with backslashes turned into slashes when only that form exists.
		/// </summary>
		public static string LocalPath(string strPath)
		{
			if (string.IsNullOrEmpty(strPath) || File.Exists(strPath))
				return strPath;
			string strSlashed = strPath.Replace('\\', '/');
			return File.Exists(strSlashed) ? strSlashed : strPath;
		}

		/// <summary>
		/// Reads a firmware image's header (format at the top of this file); null when the file is
		/// missing or is no image.
		/// </summary>
		public static FirmwareImage ParseImage(string strFile)
		{
			strFile = LocalPath(strFile);
			if (string.IsNullOrEmpty(strFile) || !File.Exists(strFile))
				return null;
			bool bFormat = false;
			long lType = -1, lHardware = -1, lFirmware = -1;
			using (StreamReader reader = new StreamReader(strFile, Encoding.ASCII))
			{
				string strLine;
				int iLines = 0;
				while ((strLine = reader.ReadLine()) != null && iLines++ < 64)
				{
					strLine = strLine.Trim();
					if (strLine.Length == 0 || strLine.StartsWith("#"))
						continue;
					if (strLine == "data:")
						break;
					int iEq = strLine.IndexOf('=');
					if (iEq < 0)
						return null;
					string strName = strLine.Substring(0, iEq).Trim();
					string strValue = strLine.Substring(iEq + 1).Trim();
					if (!bFormat)
					{
						if (strName != "format" || strValue != "box-firmware-image/1")
							return null;
						bFormat = true;
						continue;
					}
					uint uValue;
					if (!uint.TryParse(strValue, NumberStyles.None, CultureInfo.InvariantCulture, out uValue))
						return null;
					if (strName == "type") lType = uValue;
					else if (strName == "hardware") lHardware = uValue;
					else if (strName == "firmware") lFirmware = uValue;
				}
			}
			if (!bFormat || lType < 0 || lType > 4 || lHardware < 0 || lFirmware <= 1000 || lFirmware >= 100000000)
				return null;
			return new FirmwareImage { Type = (uint)lType, Hardware = (uint)lHardware, Firmware = (uint)lFirmware };
		}

		/// <summary>
		/// Reads an IR code file (format at the top of this file); null when it holds no key code.
		/// </summary>
		public static IrCodeSet ParseCodeFile(string strFile)
		{
			strFile = LocalPath(strFile);
			if (string.IsNullOrEmpty(strFile) || !File.Exists(strFile))
				return null;
			IrCodeSet set = new IrCodeSet();
			foreach (string strRaw in File.ReadAllLines(strFile))
			{
				string strLine = strRaw.Trim();
				if (strLine.Length == 0 || strLine.StartsWith("#"))
					continue;
				int iValue;
				if (strLine.StartsWith("min_time=") && int.TryParse(strLine.Substring(9), out iValue))
				{
					set.MinTime = iValue;
					continue;
				}
				if (strLine.StartsWith("max_time=") && int.TryParse(strLine.Substring(9), out iValue))
				{
					set.MaxTime = iValue;
					continue;
				}
				string strCode = strLine.Split(' ', '\t')[0];
				if (int.TryParse(strCode, NumberStyles.None, CultureInfo.InvariantCulture, out iValue) && iValue > 0 && iValue < 0xFFFF
					&& !set.Keys.Contains(iValue))
				{
					set.Keys.Add(iValue);
				}
			}
			if (set.Keys.Count == 0 || set.MinTime > set.MaxTime)
				return null;
			set.Keys.Sort();
			return set;
		}

		/// <summary>
		/// The channels of a frequency table and their picture carrier frequencies in kHz, lowest
		/// frequency first.
		/// </summary>
		public static List<KeyValuePair<int, int>> FrequencyTable(int iCountry, bool bCable)
		{
			List<KeyValuePair<int, int>> table = new List<KeyValuePair<int, int>>();
			if (!bCable)
			{
				for (int ch = 2; ch <= 69; ch++)
				{
					int f;
					if (ch <= 4) f = 55250 + (ch - 2) * 6000;
					else if (ch <= 6) f = 77250 + (ch - 5) * 6000;
					else if (ch <= 13) f = 175250 + (ch - 7) * 6000;
					else f = 471250 + (ch - 14) * 6000;
					table.Add(new KeyValuePair<int, int>(ch, f));
				}
			}
			else
			{
				for (int ch = 1; ch <= 125; ch++)
				{
					int f;
					if (ch == 1) f = 73250;
					else if (ch <= 4) f = 55250 + (ch - 2) * 6000;
					else if (ch <= 6) f = 77250 + (ch - 5) * 6000;
					else if (ch <= 13) f = 175250 + (ch - 7) * 6000;
					else if (ch <= 22) f = 121250 + (ch - 14) * 6000;
					else if (ch <= 94) f = 217250 + (ch - 23) * 6000;
					else if (ch <= 99) f = 91250 + (ch - 95) * 6000;
					else f = 649250 + (ch - 100) * 6000;
					table.Add(new KeyValuePair<int, int>(ch, f));
				}
			}
			table.Sort(delegate (KeyValuePair<int, int> a, KeyValuePair<int, int> b) { return a.Value.CompareTo(b.Value); });
			return table;
		}

		public static ScanResult FindScan(BoxState s, int iCountry, bool bCable)
		{
			foreach (ScanResult scan in s.Scans)
			{
				if (scan.Country == iCountry && scan.Cable == bCable)
					return scan;
			}
			return null;
		}

		public static BoxInput FindInput(BoxState s, int iIndex)
		{
			foreach (BoxInput input in s.Inputs)
			{
				if (input.Index == iIndex)
					return input;
			}
			return null;
		}

		/// <summary>
		/// The IR blaster's built-in code library: a device type (1 TV ... 7 others), then its
		/// device sets. Code files (IRDownLoadDevice) bring the sets it lacks.
		/// </summary>
		static readonly uint[][] s_BuiltInSets = {
			new uint[] { 1, 502, 510 },
			new uint[] { 2, 102, 115, 120, 121 },
			new uint[] { 3, 201, 202, 210 },
			new uint[] { 4, 301, 305 },
			new uint[] { 5, 401, 402 },
			new uint[] { 6, 601, 602 },
			new uint[] { 7, 701, 702 } };

		/// <summary>
		/// A set of the built-in library, null when it has none. Each answers Power, the digits,
		/// Enter and the menu keys (key codes 1-12, 20-27); all but DVD players (type 5) also
		/// channel, volume and mute (13-18).
		/// </summary>
		public static IrCodeSet BuiltInCodes(uint uType, uint uSet)
		{
			foreach (uint[] row in s_BuiltInSets)
			{
				if (row[0] != uType || Array.IndexOf(row, uSet, 1) < 1)
					continue;
				IrCodeSet set = new IrCodeSet { DeviceType = uType, DeviceSet = uSet };
				for (int iKey = 1; iKey <= 27; iKey++)
				{
					if (iKey != 19 && (uType != 5 || iKey < 13 || iKey > 18))
						set.Keys.Add(iKey);
				}
				return set;
			}
			return null;
		}

		public static LearnedDevice FindLearned(BoxState s, uint uSet, uint uSub)
		{
			foreach (LearnedDevice device in s.Learned)
			{
				if (device.Set == uSet && device.Sub == uSub)
					return device;
			}
			return null;
		}

		/// <summary>
		/// The timings the box captures from the remote control for a key: a leader, 16 address
		/// bits and 16 command bits (the command and its complement), then a stop pulse.
		/// </summary>
		public static string CapturePattern(BoxState s, uint uKey, out int iSize)
		{
			List<int> timings = new List<int>();
			timings.Add(9000);
			timings.Add(4500);
			uint uAddress = (uint)(s.RemoteAddress & 0xFF);
			uint uCommand = uKey & 0xFF;
			uint uBits = uAddress | ((~uAddress & 0xFF) << 8) | (uCommand << 16) | ((~uCommand & 0xFF) << 24);
			for (int i = 0; i < 32; i++)
			{
				timings.Add(560);
				timings.Add(((uBits >> i) & 1) != 0 ? 1690 : 560);
			}
			timings.Add(560);
			iSize = timings.Count;
			StringBuilder sb = new StringBuilder();
			foreach (int t in timings)
			{
				if (sb.Length > 0)
					sb.Append(' ');
				sb.Append(t.ToString(CultureInfo.InvariantCulture));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Whether a pattern is a list of iSize positive timings.
		/// </summary>
		public static bool IsPattern(string strPattern, int iSize)
		{
			if (string.IsNullOrEmpty(strPattern) || iSize <= 0)
				return false;
			string[] parts = strPattern.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length != iSize)
				return false;
			foreach (string part in parts)
			{
				int t;
				if (!int.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out t) || t <= 0)
					return false;
			}
			return true;
		}
	}
}
