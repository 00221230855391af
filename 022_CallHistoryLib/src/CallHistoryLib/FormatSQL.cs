/*
 * Holds small data types for call records and two helpers that put values into SQL text: a date
 * string and a string with its quotes escaped.
 */
using System;

namespace CallHistoryLib
{
    // RecDNKindPair, HeirPair and FormatSQL as in 016_CallHistoryUpdater/src/OneCall3.cs (not built),
    // made public here for DetailData, DerivedInfo and OneCall3.

    public class RecDNKindPair
    {
        public string sDN;
        public cnSpecType nSpecType;
        public RecDNKindPair()
        {
            sDN = "";
            nSpecType = cnSpecType.None;
        }
    }

    public class HeirPair
    {
        public int nIdx;
        public int nNextIdx;
        public HeirPair()
        {
            // A value of -1 in both fields means that no index has been set yet.
            nIdx = -1;
            nNextIdx = -1;
        }
    }

    public class FormatSQL
    {
        public static string Date(DateTime d)
        {
            // Month and day are not zero-padded, so March comes out as /3/. The time follows the
            // current culture's long time pattern.
            return d.Year.ToString() + "/" + d.Month.ToString() + "/" + d.Day.ToString() + " " + d.ToLongTimeString();
        }

        public static string Text(string s)
        {
            if (s == null)
                return s;
            // Doubling each single quote lets the value sit inside a single-quoted SQL literal. A
            // null is returned unchanged.
            return s.Replace("'", "''");
        }
    }
}
