/*
 * Loads every Windows time zone from the registry into one shared, sorted list, each entry with a
 * packed numeric ID. BuildClientTimeZones reads each subkey of the Time Zones key and copies its
 * binary TZI value into a TZI struct. It wraps that struct with the zone's name strings in a
 * TIME_ZONE_INFO, calls MakeTzId, and finally sorts the list with ZonesSort. The list and its
 * built flag are static, so the registry is read once per process. UTC2Local converts a UTC time
 * to a listed zone's local time from the zone's TZI rules.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace HAVAFullSetup.Utils
{
	public class TimeZoneUtils
	{
		//
		// Structs 
		public struct TIME_ZONE_INFO
		{
			public string Std;
			public string Dlt;
			public string Display;
			public TZI tzi;
			public ulong Id;
			/// <summary>
			/// When both biases share a sign or either is zero, the larger Bias sorts first: 300
			/// against 60 returns -1. Equal biases fall back to a string comparison of Display.
			/// </summary>
			public int CompareTo(TIME_ZONE_INFO tziToCompare)
			{
				// Compare by bias, then alphabetically by display combine.
				if ( 
					// in case of two different non-zero offsets
					(tzi.Bias > 0 && tziToCompare.tzi.Bias > 0) || (tzi.Bias < 0 && tziToCompare.tzi.Bias < 0) || 
					// in case one of the offsets is zero
					(tzi.Bias == 0 || tziToCompare.tzi.Bias == 0))
				{
					if (tzi.Bias != tziToCompare.tzi.Bias)
						return ((tzi.Bias > tziToCompare.tzi.Bias)? -1 : 1) ;
				}
				int retVal = Display.CompareTo(tziToCompare.Display);
				return ((this.tzi.Bias == tziToCompare.tzi.Bias)? retVal : -retVal);
			}
			/// <summary>
			/// Packs Id as three bias bytes followed by two 16-bit dates, 56 bits in all. Each bias
			/// is turned into 15-minute units and wrapped into a byte: Bias -120 gives -8, then
			/// (256 - 8) % 256 = 248.
			/// </summary>
			public bool MakeTzId()
			{
				ushort wBias, wStndBias, wDltBias, wStndMonthDay;
				ushort wDltMonthDay;
				wBias = Convert.ToUInt16((256 + Convert.ToInt16(tzi.Bias/15))%256);
				wStndBias = Convert.ToUInt16((256 + Convert.ToInt16(tzi.StandardBias/15))%256);
				wDltBias = Convert.ToUInt16((256 + Convert.ToInt16(tzi.DaylightBias/15))%256);
				wStndMonthDay = 0;
				// A transition becomes quarter-hours since 1970 began, with wDay read as a day of
				// month: January 2 at 00:00 is 86400 seconds, and 86400/60/15 = 96. Month 0 leaves
				// the field at 0, while an invalid day throws from the DateTime constructor,
				// uncaught here or by BuildClientTimeZones.
				if (tzi.StandardDate.wMonth != 0)
				{
					DateTime tzStand = new DateTime(1970,tzi.StandardDate.wMonth,tzi.StandardDate.wDay,tzi.StandardDate.wHour,tzi.StandardDate.wMinute,0,0);
					wStndMonthDay = Convert.ToUInt16(TimeZoneUtils.ToLinuxTime(tzStand)/60/15);
				}
				wDltMonthDay = 0;
				if (tzi.DaylightDate.wMonth != 0)
				{
					DateTime tzDaylight = new DateTime(1970,tzi.DaylightDate.wMonth,tzi.DaylightDate.wDay,tzi.DaylightDate.wHour,tzi.DaylightDate.wMinute,0,0);
					wDltMonthDay = Convert.ToUInt16(TimeZoneUtils.ToLinuxTime(tzDaylight)/60/15);
				}
				Id = wBias;
				Id <<= 8;
				Id |= wStndBias;
				Id <<= 8;
				Id |= wDltBias;
				Id <<= 16;
				Id |= wStndMonthDay;
				Id <<= 16;
				Id |= wDltMonthDay;
				return true;
			}
		} // End of TIME_ZONE_INFO struct.

		public struct SYSTEMTIME 
		{
			public short wYear;
			public short wMonth;
			public short wDayOfWeek;
			public short wDay;
			public short wHour;
			public short wMinute;
			public short wSecond;
			public short wMilliseconds;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)] 
		public struct TIME_ZONE_INFORMATION 
		{ 
			[MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] 
			public int Bias; 
			[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)] 
			public string StandardName; 
			public SYSTEMTIME StandardDate; 
			[MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] 
			public int StandardBias; 
			[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)] 
			public string DaylightName; 
			public SYSTEMTIME DaylightDate; 
			[MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] 
			public int DaylightBias; 
		} 

		/// <summary>
		/// Matches the registry's binary TZI value: three ints and two 16-byte SYSTEMTIMEs, 44
		/// bytes, which is the minimum length BuildClientTimeZones accepts.
		/// </summary>
		public struct TZI
		{
			public int Bias;
			public int StandardBias;
			public int DaylightBias;
			public SYSTEMTIME StandardDate;
			public SYSTEMTIME DaylightDate;
		}

		// 
		// External declarations.
		[DllImport("Kernel32.dll")] 
		public static extern uint GetLastError();

		[DllImport("Kernel32.dll")] 
		public static extern bool SystemTimeToTzSpecificLocalTime(
			[In] ref TIME_ZONE_INFORMATION lpTimeZoneInformation,
			[In] ref SYSTEMTIME lpUniversalTime,
			out SYSTEMTIME lpLocalTime);

		[DllImport("Kernel32.dll")] 
		public static extern bool TzSpecificLocalTimeToSystemTime( 
			[In] ref TIME_ZONE_INFORMATION lpTimeZoneInformation, 
			[In] ref SYSTEMTIME lpLocalTime, 
			out SYSTEMTIME lpUniversalTime);

		public static ArrayList	g_tziClientTimeZones	=	new ArrayList();
		public static bool g_bBuilt = false;
		/// <summary>
		/// Returns false only when the Time Zones key cannot be opened, leaving the list untouched
		/// (empty, as it starts, where the host has no such key).
		/// g_bBuilt is set only after sorting, and from then on every call returns true without
		/// rereading the registry.
		/// </summary>
		public static bool BuildClientTimeZones()
		{
			if (g_bBuilt)
			{
				return (true);
			}
			// Go Through the Registry.
			Microsoft.Win32.RegistryKey	hklm = Microsoft.Win32.Registry.LocalMachine;
			string strZonesRegKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones";
			Microsoft.Win32.RegistryKey	zones;
			if (null == (zones = hklm.OpenSubKey(strZonesRegKey)))
			{
				return (false);
			}
			// Read the structure size.
			Type	tziType = typeof(TZI);
			int		iTZISize = Marshal.SizeOf(tziType);
			if (null == g_tziClientTimeZones)
			{
				g_tziClientTimeZones	= new ArrayList();
			}
			else
			{
				g_tziClientTimeZones.Clear();
			}
			// Go through all of the zones under the Registry.
			string[] zoneSubKeyNames = zones.GetSubKeyNames();
			foreach(string strZone in zoneSubKeyNames)
			{
				Microsoft.Win32.RegistryKey	zone;
				if (null == (zone = zones.OpenSubKey(strZone)))
				{
					// If error, ignore the current subkey.
					continue;
				}
				// Read the TZI data.
				object	oTmp;
				// Subkeys lacking Display, Dlt, Std, or a TZI value of at least iTZISize bytes are
				// skipped.
				if (null == (oTmp = zone.GetValue("Display")))
				{
					continue;
				}
				string	strDisplay = oTmp.ToString();
				if (null == (oTmp = zone.GetValue("Dlt")))
				{
					continue;
				}
				string	strDlt = oTmp.ToString();
				if (null == (oTmp = zone.GetValue("Std")))
				{
					continue;
				}
				string	strStd = oTmp.ToString();
				byte[] bTzInfo = zone.GetValue("TZI") as Byte[];
				if ((null == bTzInfo) || (bTzInfo.Length < iTZISize))
				{
					continue;
				}
				// Pinning keeps the array at a fixed address while PtrToStructure copies it out,
				// so the handle can be freed at once.
				GCHandle gch = GCHandle.Alloc(bTzInfo, GCHandleType.Pinned) ;
				IntPtr ptrTzInfo = gch.AddrOfPinnedObject() ; 
				TZI	tzi = (TZI)Marshal.PtrToStructure(ptrTzInfo, tziType);
				gch.Free();
				TIME_ZONE_INFO	tziInfo = new TIME_ZONE_INFO();
				tziInfo.Display		= strDisplay;
				tziInfo.Dlt			= strDlt;
				tziInfo.Std			= strStd;
				tziInfo.tzi			= tzi;
				tziInfo.Id			= 0;
				tziInfo.MakeTzId();
				// Add it to the array.
				g_tziClientTimeZones.Add(tziInfo);
			}
			g_tziClientTimeZones.Sort(new ZonesSort());
			g_bBuilt = true;
			return(true);
		}
		
		/// <summary>
		/// Gives whole seconds since 1970-01-01; ToFileTime treats both dates as local, so a local
		/// offset change between them shifts the result.
		/// </summary>
		public static ulong ToLinuxTime(DateTime dt)
		{ 
			return Convert.ToUInt64((dt.ToFileTime() - (new DateTime(1970, 1, 1)).ToFileTime()) / 10000000);
		}

		/// <summary>
		/// Adds the seconds to 1970-01-01 directly, with no local-time conversion.
		/// </summary>
		public static DateTime FromLinuxTime(ulong linux)
		{
			DateTime Origin = new DateTime(1970, 1, 1);
			return Origin.AddSeconds(Convert.ToDouble(linux));
		}

		/// <summary>
		/// Turns a UTC time into the zone's local time from its TZI rules, in managed code:
		/// local = UTC - Bias - StandardBias, or - DaylightBias while daylight time is in force.
		/// A zone whose StandardDate month is 0 has no daylight time.
		/// </summary>
		public static bool UTC2Local(TIME_ZONE_INFO TZ, DateTime DT, ref DateTime DTLocal)
		{
			TZI tzi = TZ.tzi;
			DateTime DTStandard = DT.AddMinutes(-(tzi.Bias + tzi.StandardBias));
			if (tzi.StandardDate.wMonth == 0 || tzi.DaylightDate.wMonth == 0)
			{
				DTLocal = DTStandard;
				return true;
			}
			// The daylight start is given in local standard time and the standard start in local
			// daylight time; both are brought back to UTC for the comparison. A zone in the
			// southern half of the world has its daylight period across the new year.
			int iYear = DTStandard.Year;
			DateTime DTDaylightStartUtc = TransitionDate(tzi.DaylightDate, iYear).AddMinutes(tzi.Bias + tzi.StandardBias);
			DateTime DTDaylightEndUtc = TransitionDate(tzi.StandardDate, iYear).AddMinutes(tzi.Bias + tzi.DaylightBias);
			bool bDaylight;
			if (DTDaylightStartUtc < DTDaylightEndUtc)
				bDaylight = (DT >= DTDaylightStartUtc && DT < DTDaylightEndUtc);
			else
				bDaylight = (DT >= DTDaylightStartUtc || DT < DTDaylightEndUtc);
			DTLocal = bDaylight ? DT.AddMinutes(-(tzi.Bias + tzi.DaylightBias)) : DTStandard;
			return true;
		}

		/// <summary>
		/// The local time of a TZI transition in the given year. With wYear 0 the date is the
		/// wDay-th wDayOfWeek of wMonth, 5 meaning the last one; otherwise it is that exact date.
		/// </summary>
		private static DateTime TransitionDate(SYSTEMTIME st, int iYear)
		{
			DateTime DTDay;
			if (st.wYear != 0)
			{
				DTDay = new DateTime(st.wYear, st.wMonth, st.wDay);
			}
			else
			{
				DTDay = new DateTime(iYear, st.wMonth, 1);
				DTDay = DTDay.AddDays(((int)st.wDayOfWeek - (int)DTDay.DayOfWeek + 7) % 7);
				DTDay = DTDay.AddDays(7 * (st.wDay - 1));
				while (DTDay.Month != st.wMonth)
					DTDay = DTDay.AddDays(-7);
			}
			return DTDay.AddHours(st.wHour).AddMinutes(st.wMinute).AddSeconds(st.wSecond);
		}
	}
}
