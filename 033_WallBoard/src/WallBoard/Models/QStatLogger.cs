using System;
using QStatProcessor;

namespace WallBoard.Models
{
    /// <summary>
    /// Hands the statistics processor's log lines to the wallboard log.
    /// </summary>
    class QStatLogger : ILogger
    {
        public void Exception(Exception ex)
        {
            Log.Exception(ex);
        }

        public void Print(string mess, QStatLogLevel level)
        {
            switch (level)
            {
                case QStatLogLevel.Info:
                    Log.Info(mess);
                    break;
                case QStatLogLevel.Debug:
                    Log.Debug(mess);
                    break;
                case QStatLogLevel.Trace:
                    Log.Trace(mess);
                    break;
                case QStatLogLevel.Critical:
                    Log.Critical(mess);
                    break;
                default:
                    Log.Error(mess);
                    break;
            }
        }
    }
}
