/*
 * Small helper types: two equality comparers for hashed collections and two plain structs that
 * bundle values. DateTimeComparer treats times as equal by hour and minute alone, while
 * HourRangeLocal and NotifObj only carry their constructor arguments in public fields.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;
using CallHistoryLib;

namespace CallHistoryService.OtherTasks
{
    public class IEqDNComparer : IEqualityComparer<SOLLAVEX.Configuration.DN>
    {
        public bool Equals(SOLLAVEX.Configuration.DN x, SOLLAVEX.Configuration.DN y)
        {
            // Equality is whatever the == operator gives for DN, so the hash from obj.GetHashCode
            // must agree with it for sets and dictionaries to find entries.
            if (x == y)
                return true;
            else
                return false;
        }

        public int GetHashCode(SOLLAVEX.Configuration.DN obj)
        {
            return obj.GetHashCode();
        }
    }

    public class DateTimeComparer : IEqualityComparer<DateTime>
    {
        // Two times are equal if their hour and minute are equal.
        public bool Equals(DateTime x, DateTime y)
        {
            if ((x.Hour == y.Hour) && (x.Minute == y.Minute))
                return true;
            else
                return false;
        }
        public int GetHashCode(DateTime dateTime)
        {
            // Packs hour and minute into one number, e.g. 14:05 gives 1405, so times equal under
            // Equals always share this value.
            return dateTime.Hour * 100 + dateTime.Minute;
        }
    } 

    public struct HourRangeLocal
    {
        public DateTime StratTime;
        public DateTime EndTime;
        public DayOfWeek dayOfWeek;

        public HourRangeLocal(DateTime startTime, DateTime endTime, DayOfWeek dayOfWeek)
        {
            this.StratTime = startTime;
            this.EndTime = endTime;
            this.dayOfWeek = dayOfWeek;
        }
    }

    public struct NotifObj
    {
        public NotifType NotificationType;
        public SOLLAVEX.Configuration.NotificationEventArgs ObjArgs;

        public NotifObj(NotifType nType, SOLLAVEX.Configuration.NotificationEventArgs objArgs)
        {
            this.NotificationType = nType;
            this.ObjArgs = objArgs;
        }
       
    }
}
