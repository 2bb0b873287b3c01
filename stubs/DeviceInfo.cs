// Stand-in for the wizard's hardware-info helper over the OS device manager
// (HAVAFullSetup.DeviceInfo.DeviceInfo): it lists the devices of a device class and reads a
// device's driver version. Both come from the device manager's data in the registry (Mono keeps
// it in files), where installing the box's drivers registers the box's devices:
//   HKLM\SYSTEM\CurrentControlSet\Control\Class\{class GUID}    value Class = the class name
//   ...\{class GUID}\0000, 0001, ...                             values DriverDesc (the device's
//                                                                name) and DriverVersion
// The product installer's stand-in (stubs/Installer) writes these entries for the simulated box:
// its video device (DriverDesc = the wizard's DeviceName) and its remote device (RemoteDeviceName)
// in the MEDIA class.
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;

namespace HAVAFullSetup.DeviceInfo
{
	public class DeviceInfo
	{
		const string CLASS_ROOT = @"SYSTEM\CurrentControlSet\Control\Class";
		const int ERROR_NO_MORE_ITEMS = -2;

		/// <summary>
		/// Puts the name of device number uIndex of the class strClassName into sbDeviceName and
		/// returns 0; returns -2 (no more items) past the last device.
		/// </summary>
		public static int EnumerateDevices(uint uIndex, string strClassName, StringBuilder sbDeviceName)
		{
			List<string> names = new List<string>();
			using (RegistryKey classes = Registry.LocalMachine.OpenSubKey(CLASS_ROOT))
			{
				if (classes != null)
				{
					string[] guids = classes.GetSubKeyNames();
					Array.Sort(guids, StringComparer.OrdinalIgnoreCase);
					foreach (string strGuid in guids)
					{
						using (RegistryKey classKey = classes.OpenSubKey(strGuid))
						{
							if (classKey == null || !string.Equals(Convert.ToString(classKey.GetValue("Class")), strClassName, StringComparison.OrdinalIgnoreCase))
								continue;
							names.AddRange(DriverDescriptions(classKey));
						}
					}
				}
			}
			if (uIndex >= names.Count)
				return ERROR_NO_MORE_ITEMS;
			sbDeviceName.Length = 0;
			sbDeviceName.Append(names[(int)uIndex]);
			return 0;
		}

		/// <summary>
		/// Reads the DriverVersion of the device whose name holds strDeviceName under the class key
		/// strClassKey of rkRoot.
		/// </summary>
		public static bool GetDriverVersion(RegistryKey rkRoot, string strClassKey, string strDeviceName, ref string strVersion)
		{
			if (rkRoot == null || string.IsNullOrEmpty(strClassKey) || string.IsNullOrEmpty(strDeviceName))
				return false;
			using (RegistryKey classKey = rkRoot.OpenSubKey(strClassKey))
			{
				if (classKey == null)
					return false;
				foreach (string strInstance in Instances(classKey))
				{
					using (RegistryKey device = classKey.OpenSubKey(strInstance))
					{
						string strDesc = device == null ? null : device.GetValue("DriverDesc") as string;
						if (strDesc == null || strDesc.IndexOf(strDeviceName, StringComparison.Ordinal) == -1)
							continue;
						object version = device.GetValue("DriverVersion");
						if (version == null)
							return false;
						strVersion = version.ToString();
						return true;
					}
				}
			}
			return false;
		}

		static List<string> DriverDescriptions(RegistryKey classKey)
		{
			List<string> names = new List<string>();
			foreach (string strInstance in Instances(classKey))
			{
				using (RegistryKey device = classKey.OpenSubKey(strInstance))
				{
					string strDesc = device == null ? null : device.GetValue("DriverDesc") as string;
					if (!string.IsNullOrEmpty(strDesc))
						names.Add(strDesc);
				}
			}
			return names;
		}

		/// <summary>
		/// The device instances of a class key: its four-digit subkeys, in order.
		/// </summary>
		static List<string> Instances(RegistryKey classKey)
		{
			List<string> instances = new List<string>();
			foreach (string strName in classKey.GetSubKeyNames())
			{
				int iNumber;
				if (strName.Length == 4 && int.TryParse(strName, out iNumber))
					instances.Add(strName);
			}
			instances.Sort(StringComparer.Ordinal);
			return instances;
		}
	}
}
