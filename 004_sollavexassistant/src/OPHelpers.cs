/*
 * Works out a number and display name for a telephony connection or directory entry (DN), and logs
 * the raw fields behind them for debugging. The connection overload of GetBestConnectedNumber
 * starts both strings empty and may seed the number from the external party. It then passes them
 * by ref to the DN overload, which fills only values that are still empty, using a fixed priority
 * per DN subtype. DebugNameAndNumbers walks the same subtype branches and logs each field the
 * resolver reads, plus the DN's groups. GetLastChangeTime and GetDirection are small readers over
 * ActiveConnection.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;
using sollavex.pscom;
using sollavex.sip;

namespace sollavex.assistant
{
    public static class OPHelpers
    {
        /// <summary>
        /// Returns the connection's LastChangeStatus timestamp as it is.
        /// </summary>
        static DateTime GetLastChangeTime(ActiveConnection ac)
        {
            return ac.LastChangeStatus;
        }
        /// <summary>
        /// Maps the connection's inbound and outbound flags to OPConxDir, and binvert swaps a
        /// single direction. For example, IsInbound true, IsOutbound false and binvert true give
        /// OCD_OUTBOUND. Both flags give OCD_BOTH whatever binvert is, and neither flag gives
        /// OCD_NONE.
        /// </summary>
        static OPConxDir GetDirection(ActiveConnection ac, bool binvert)
        {
            OPConxDir dir = OPConxDir.OCD_NONE;
            // Tested first so that a connection with both flags set does not fall into the
            // inbound-only branch.
            if (ac.IsInbound && ac.IsOutbound)
            {
                dir = OPConxDir.OCD_BOTH;
            }
            else if (ac.IsInbound)
            {
                dir = binvert ? OPConxDir.OCD_OUTBOUND : OPConxDir.OCD_INBOUND;
            }
            else if (ac.IsOutbound)
            {
                dir = binvert ? OPConxDir.OCD_INBOUND : OPConxDir.OCD_OUTBOUND;
            }
            return dir;
        }
        /// <summary>
        /// Both outputs are set to empty before the null check, so a null connection still yields
        /// two empty strings rather than unassigned values.
        /// </summary>
        static void GetBestConnectedNumber(ActiveConnection ac, out string snumber, out string sname)
        {
            sname = string.Empty;
            snumber = string.Empty;

            if (ac == null)
                return;

            if (ac.InternalParty != null)
            {
                // an external connection to a user should try to capture the users external number.
                // this avoid some trouble with some incoming call/transfer operations
                if (ac.InternalParty is ExternalLine && string.IsNullOrEmpty(snumber))
                {
                    // The external party is taken before the DN overload runs. Because that
                    // overload only fills empty values, this number wins over the line's own
                    // ExternalNumber, DIDNumbers and Number.
                    snumber = ac.ExternalParty;
                }
                // The same strings are passed by ref, so values already set here are kept and only
                // the empty ones get filled from the internal party.
                GetBestConnectedNumber(ac.InternalParty, ref snumber, ref sname);
            }
            // Last fallback, used only when no number was found so far, including when
            // InternalParty is null.
            if (ac.Status == ConnectionStatus.CS_REMOTE_HOLDING && string.IsNullOrEmpty(snumber))
            {
                snumber = ac.ExternalParty;
            }
        }
        /// <summary>
        /// Fills snumber and sname only where they are still null or empty, so a caller can
        /// pre-seed either value and it will be kept. A null dn leaves both untouched. For an
        /// ExternalLine the number comes from ExternalNumber, then DIDNumbers, then Number, and the
        /// name comes from OutboundCallerID.
        /// </summary>
        public static void GetBestConnectedNumber(DN dn, ref string snumber, ref string sname)
        {
            if (dn == null)
                return;

            if (dn is ExternalLine)
            {
                ExternalLine l = dn as ExternalLine;
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = l.ExternalNumber;
                }
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = l.DIDNumbers;
                }
                if (string.IsNullOrEmpty(sname))
                {
                    sname = l.OutboundCallerID;
                }
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = l.Number;
                }
            }
            else if (dn is Extension)
            {
                Extension e = dn as Extension;
                if (string.IsNullOrEmpty(sname))
                {
                    // Trim removes the separator when one part is empty: FirstName "Ana" and
                    // LastName "" format to "Ana " and trim to "Ana". With both parts empty the
                    // result is "", so the SIPID fallback below still applies.
                    sname = string.Format("{0} {1}", e.FirstName, e.LastName).Trim();
                }
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = e.Number;
                }
                if (string.IsNullOrEmpty(snumber))
                {
                    // OutboundCallerID serves as the number only when the extension's Number is
                    // empty.
                    snumber = e.OutboundCallerID;
                }
                if (string.IsNullOrEmpty(sname))
                {
                    sname = e.SIPID;
                }
            }
            else if (dn is Queue)
            {
                Queue q = dn as Queue;
                if (string.IsNullOrEmpty(sname))
                {
                    sname = q.Name;
                }
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = q.Number;
                }
            }
            else if (dn is ConferencePlaceExtension)
            {
                // Conference, park, fax and special-menu entries supply only a number, so sname
                // keeps whatever value it came in with.
                ConferencePlaceExtension cpe = dn as ConferencePlaceExtension;
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = cpe.Number;
                }
            }
            else if (dn is ParkExtension)
            {
                ParkExtension pe = dn as ParkExtension;
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = pe.Number;
                }
            }
            else if (dn is FaxExtension)
            {
                FaxExtension fe = dn as FaxExtension;
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = fe.Number;
                }
            }
            else if (dn is IVR)
            {
                IVR i = dn as IVR;
                if (string.IsNullOrEmpty(sname))
                {
                    sname = i.Name;
                }
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = i.Number;
                }
            }
            else if (dn is RingGroup)
            {
                RingGroup r = dn as RingGroup;
                if (string.IsNullOrEmpty(sname))
                {
                    sname = r.Name;
                }
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = r.Number;
                }
            }
            else if (dn is SpecialMenu)
            {
                SpecialMenu sm = dn as SpecialMenu;
                if (string.IsNullOrEmpty(snumber))
                {
                    snumber = sm.Number;
                }
            }
            else
            {
                // Unrecognised DN types leave both values unchanged and are only logged by type
                // name.
                Log.X( "Unhandled DN type: '{0}'", dn.GetType().Name );
            }
        }
        /// <summary>
        /// Logs the same fields that the DN overload of GetBestConnectedNumber reads, branch by
        /// branch and in the same order, so a resolved value can be traced to its source.
        /// Unrecognised types log the base Number and the type name. A null dn logs nothing.
        /// </summary>
        public static void DebugNameAndNumbers(DN dn)
        {
            if (dn == null)
                return;

            if (dn is ExternalLine)
            {
                ExternalLine l = dn as ExternalLine;
                Log.X("    ExternalLine.ExternalNumber ......... {0}", l.ExternalNumber);
                Log.X("    ExternalLine.DIDNumbers ............. {0}", l.DIDNumbers);
                Log.X("    ExternalLine.OutboundCallerID ....... {0}", l.OutboundCallerID);
                Log.X("    ExternalLine.Number ................. {0}", l.Number);
            }
            else if (dn is Extension)
            {
                Extension e = dn as Extension;
                Log.X("    Extension.FirstName ................. {0}", e.FirstName);
                Log.X("    Extension.LastName .................. {0}", e.LastName);
                Log.X("    Extension.Number .................... {0}", e.Number);
                Log.X("    Extension.OutboundCallerID .......... {0}", e.OutboundCallerID);
                Log.X("    Extension.SIPID ..................... {0}", e.SIPID);
            }
            else if (dn is Queue)
            {
                Queue q = dn as Queue;
                Log.X("    Queue.FirstName ..................... {0}", q.Name);
                Log.X("    Queue.Number ........................ {0}", q.Number);
            }
            else if (dn is ConferencePlaceExtension)
            {
                ConferencePlaceExtension cpe = dn as ConferencePlaceExtension;
                Log.X("    ConferencePlaceExtension.Number ..... {0}", cpe.Number);
            }
            else if (dn is ParkExtension)
            {
                ParkExtension pe = dn as ParkExtension;
                Log.X("    ParkExtension.Number ................ {0}", pe.Number);
            }
            else if (dn is FaxExtension)
            {
                FaxExtension fe = dn as FaxExtension;
                Log.X("    FaxExtension.Number ................. {0}", fe.Number);
            }
            else if (dn is IVR)
            {
                IVR i = dn as IVR;
                Log.X("    IVR.Name ............................ {0}", i.Name);
                Log.X("    IVR.Number .......................... {0}", i.Number);
            }
            else if (dn is RingGroup)
            {
                RingGroup r = dn as RingGroup;
                Log.X("    RingGroup.Name ...................... {0}", r.Name);
                Log.X("    RingGroup.Number .................... {0}", r.Number);
            }
            else if (dn is SpecialMenu)
            {
                SpecialMenu sm = dn as SpecialMenu;
                Log.X("    SpecialMenu.Number .................. {0}", sm.Number);
            }
            else
            {
                Log.X("    DN.Number ........................... {0}", dn.Number);
                Log.X("    DN.GetType() ........................ {0}", dn.GetType().Name);
            }
            // Runs for every non-null dn, including unrecognised types, after the type-specific
            // lines.
            foreach(SOLLAVEX.Configuration.Group g in dn.Groups)
            {
                Log.X("    Group ............................... {0}", g.Name);
            }
        }
    }
}
