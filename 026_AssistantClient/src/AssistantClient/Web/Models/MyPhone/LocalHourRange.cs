/*
 * Holds one day-of-week time range with an away flag, tied by FQID to the Guid supplied by whoever
 * creates it. Identity comes from a Guid made at creation: equality and hashing use only that ID,
 * so ranges can be matched across updates even when their times change.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace AssistantClient.Web.Models.MyPhone
{
    public class LocalHourRange
    {
        /// <summary>
        /// Leaves ID and FQID at their defaults, since Initialize is not called here.
        /// </summary>
        public LocalHourRange()
        { 
        }

        internal LocalHourRange(Guid fqID)
        {
            this.Initialize(fqID);
            this.IsAwayHour = false;
        }

        internal LocalHourRange(Guid fqID, bool isAwayHour)
        {
            this.Initialize(fqID);
            this.IsAwayHour = isAwayHour;
        }

        /// <summary>
        /// Each call draws a new ID, so two ranges with identical day and times are still distinct
        /// objects.
        /// </summary>
        private void Initialize(Guid fqID)
        {
            this.ID = Guid.NewGuid();
            this.FQID = fqID;
        }

        [Key]
        public Guid ID { get; set; }

        public Guid FQID { get; set; }

        public DayOfWeek DayOfWeek { get; set; }

        public DateTime EndTime { get; set; }

        public DateTime StartTime { get; set; }

        public bool IsAwayHour { get; set; }

        internal void UpdateHourRange(DayOfWeek dayOfWeek, DateTime startTime, DateTime endTime, bool isAwayHour)
        {
            try
            {
                this.DayOfWeek = dayOfWeek;
                this.StartTime = startTime;
                this.EndTime = endTime;
                this.IsAwayHour = isAwayHour;
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while updating the hour range");
                LoggerNet.Log.Exception(ex);
            }
        }

        public override string ToString()
        {
            return string.Format("ID={0}; FQID:{1}; DayOfWeek:{2}; StartTime:{3}; EndTime:{4}", this.ID, this.FQID, DayOfWeek, StartTime, EndTime);
        }

        /// <summary>
        /// Compares IDs only, so a range with equal times but a different ID is not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            LocalHourRange localHourRange = obj as LocalHourRange;
            return localHourRange != null && (localHourRange.ID == this.ID);
        }

        /// <summary>
        /// Hashes the same ID that Equals compares, keeping both consistent in dictionaries and
        /// sets.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }
}
