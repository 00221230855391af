using System;
using System.Collections.ObjectModel;

namespace GenericUtilsNet
{
	/// <summary>
	/// A time zone by its index in the system's time-zone table, so that an index stored once
	/// converts UTC time stamps later (-1 stands for "none" at the callers).
	/// </summary>
	public class TimeZoneInformation
	{
		private static readonly ReadOnlyCollection<TimeZoneInfo> sZones = TimeZoneInfo.GetSystemTimeZones();

		private TimeZoneInformation(int index)
		{
			Index = index;
		}

		public int Index { get; private set; }

		/// <summary>The machine's time zone; throws when the system table does not hold it.</summary>
		public static TimeZoneInformation CurrentTimeZone
		{
			get
			{
				TimeZoneInfo local = TimeZoneInfo.Local;
				for (int i = 0; i < sZones.Count; i++)
				{
					if (sZones[i].Id == local.Id)
						return new TimeZoneInformation(i);
				}
				throw new InvalidOperationException("Time zone " + local.Id + " not in the system table");
			}
		}

		public static DateTime FromUniversalTime(int index, DateTime utc)
		{
			return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc, DateTimeKind.Utc), sZones[index]);
		}
	}
}
