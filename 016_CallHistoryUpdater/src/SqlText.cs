/*
 * Doubles single quotes for text placed inside quoted SQL literals. Null becomes empty.
 */
namespace CallHistoryUpdater
{
    internal static class SqlText
    {
        public static string Escape(string s)
        {
            if (s == null)
            {
                return "";
            }
            return s.Replace("'", "''");
        }
    }
}
