/*
 * Runs periodic housekeeping on each commander iteration: once a minute it forces garbage
 * collection and logs internal PBX statistics, resends all DNs to the sessions when a refresh was
 * requested, then pushes pending extension and phone system updates.
 */
using System;
using SOLLAVEX.Configuration;
using sollavex.sip;

namespace sollavex.assistant.server
{
    public class ServerCommander : SIPCommander<SipServerSession>
    {
        private static DateTime lastStatisticsDT = DateTime.Now;
        /// <summary>
        /// Zero ticks means no refresh is pending; a stored time triggers one DN resend once more
        /// than a second has passed since it.
        /// </summary>
        public static DateTime mDT_Refresh_ALLDN_ALLSESSIONS = DateTime.FromBinary(0);

        public override void OnIteration()
        {
            if (DateTime.Now > lastStatisticsDT.AddMinutes(1))
            {
                GC.Collect();
                lastStatisticsDT = DateTime.Now;

                PhoneSystem.InternalStat stat = new PhoneSystem.InternalStat();
                PhoneSystem.Root.GetInternalStat(stat);
                Log.X("{0}", stat.ToString());
                stat = null;
            }

            if (mDT_Refresh_ALLDN_ALLSESSIONS.Ticks > 0)
            {
                if ((DateTime.Now - mDT_Refresh_ALLDN_ALLSESSIONS).TotalSeconds > 1)
                {
					// Cleared before sending, so each request sends only once.
					mDT_Refresh_ALLDN_ALLSESSIONS = DateTime.FromBinary(0);

					//Refresh dn
					OPServer.Root.SendObjects(OPServer.Root.GetDNs(OPNotificationType.DATA_CHANGED), Sessions);
				}
			}

            
            OPServer.Root.SendUpdatesExtensions();
            OPServer.Root.SendUpdatesPhonesystemEvents();
        }
    }
}
