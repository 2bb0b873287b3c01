/*
 * Orders TIME_ZONE_INFO items for a non-generic sort by delegating to their own CompareTo.
 */
using System;
using System.Collections;

using static HAVAFullSetup.Utils.TimeZoneUtils;

namespace HAVAFullSetup.Utils
{
	/// <summary>
	/// Summary description for ZonesSort.
	/// </summary>
	public class ZonesSort : IComparer 
	{
		int IComparer.Compare(Object x, Object y) 
		{
			// Both arguments are cast, so any other type throws InvalidCastException.
			return ((TIME_ZONE_INFO )x).CompareTo((TIME_ZONE_INFO)y);
		}
	}

}
