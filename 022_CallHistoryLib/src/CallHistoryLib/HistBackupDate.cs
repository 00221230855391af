/*
 * Stamps dates as yyyyMMdd; with weekly logs on, a Wednesday (DayOfWeek 3) maps to the preceding
 * Sunday.
 */
using System;

namespace CallHistoryLib
{
	public class HistBackupDate
	{
		public static string Stamp(DateTime d)
		{
			if (Params.mbWeeklyLogs)
				return (d.AddDays(-(int)d.DayOfWeek)).ToString("yyyyMMdd");
			else
				return d.ToString("yyyyMMdd");
		}
	}
}
