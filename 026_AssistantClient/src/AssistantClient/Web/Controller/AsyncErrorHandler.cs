/*
 * Logs errors that escape WCF channel operations and reports each one as handled, while
 * ProvideFault leaves the fault untouched. On every error it logs a fixed first line, then reads
 * the TimeOutErrorLog app setting: if that setting parses as true the full exception is logged,
 * otherwise only its message.
 */
using System;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Configuration;

namespace AssistantClient.Web.Controller
{
    public class AsyncErrorHandler : IErrorHandler
    {
        public bool HandleError(Exception error)
        {
            bool isLogEx = false;

            LoggerNet.Log.Error("An unhanded error received on the channel");
            try
            {
                string val = ConfigurationManager.AppSettings.Get("TimeOutErrorLog");

                if (!string.IsNullOrEmpty(val))
                {
                    // Text other than true or false makes Convert.ToBoolean throw, and the empty
                    // catch then leaves isLogEx false, so only the message is logged.
                    isLogEx = Convert.ToBoolean(val);
                }
            }
            catch
            { }

            if (isLogEx)
            {
                LoggerNet.Log.Exception(error);
            }
            else
            {
                LoggerNet.Log.Error(error.Message);
            }
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {}
    }
}
