using System;
using QStatProcessor;
using LoggerNet;

namespace AssistantClient.Web.Utilities
{
    /// <summary>
    /// Adapts the QStatProcessor logging interface onto the shared Log facade so that library's
    /// messages land in the same log.
    /// </summary>
    class QStatLogger : ILogger
    {
        public void Exception(Exception ex)
        {
            Log.Error(string.Format("{0} \r\n {1}", ex.Message, ex.StackTrace));
        }

        public void Print(string mess, QStatLogLevel level)
        {
            // Only Info and Debug are mapped explicitly; every other level, including any added
            // later, is logged as an error.
            switch (level)
            {
                case QStatLogLevel.Info:
                    Log.Info(mess);
                    break;

                case QStatLogLevel.Debug:
                    Log.Debug(mess);
                    break;

                default:
                    Log.Error(mess);
                    break;
            }
        }
    }
}
