/*
 * Parses strings to int or long and returns the type's MaxValue for empty, unparsable or
 * out-of-range input. Whitespace is trimmed first, so " 42 " gives 42, while "" or "abc" gives
 * Int32.MaxValue. A null string also ends in MaxValue, through the exception from Trim.
 */
using System;

namespace WallBoard.Utils
{
    static class TypeConvertors
    {
        public static int StringToInt(string str)
        {
            if (str == string.Empty)
                return Int32.MaxValue;

            int i = Int32.MaxValue;
            try
            {
                i = Int32.Parse(str.Trim());
            }
            catch (Exception)
            {
                return Int32.MaxValue;
            }

            return i;
        }

        public static long StringToLong(string str)
        {
            if (str == string.Empty)
                return Int64.MaxValue;

            long i = Int64.MaxValue;
            try
            {
                i = Int64.Parse(str.Trim());
            }
            catch (Exception)
            {
                return Int64.MaxValue;
            }

            return i;
        }
    }
}
