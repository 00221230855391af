/*
 * Turns Windows event log entries into email notifications. After Initialize, entries written to
 * the local Application or System log reach onEntryWritten, which has two paths. IDs found in a
 * comma-separated code parameter are mailed to a system-wide address. Queue events for lost calls,
 * long waits and callbacks are mailed to the queue's own address when that queue's code property
 * names the ID. The code list is cached and reloaded on configuration changes. Mail settings are
 * read again for each entry into shared fields, and cleanUp detaches everything that Initialize
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using GenericUtilsNet;
using LoggerNet;
using System.Diagnostics;

namespace EventNotifier
{
    class ErrorEventNotifier
    {

        /// <summary>
        /// Name of the configuration parameter that holds the comma-separated event IDs for the
        /// system-wide mail path.
        /// </summary>
        const string PARAMETERNAME = "PBXERRORCODES";
        const string WINLOGLISTENINGFROM = "Application"; 
        const string SYSTEMLOGEVENTS = "System";
        const string MAILSERVER = "MLSRVADDR"; 
        const string MLSRVPORT = "MLSRVPORT"; 
        const string MAILFROM = "MLFROMADDR"; 
        const string MAILTO = "PBXERRORMAIL"; 
        const string MAILUSERNAME = "MLSRVUSER"; 
        const string MAILPASSWORD = "MLSRVPASSWORD"; 
        const string MAILTOQUEUEMANAG = "QUEUE_MANAGER_EMAIL";
        /// <summary>
        /// A third accepted source, compared after lowercasing the entry's source, unlike the two
        /// exact source names below.
        /// </summary>
        const string SrvHddFull = "srv";

        /// <summary>
        /// Queue-manager event IDs: 104 is routed to the SLA mail, 105 to the lost-call mail, and
        /// 102 and 103 to the callback mail.
        /// </summary>
        const int LongWaitEv = 104;
        const int FailCallBackEv = 103;
        const int MadeCallBackEv = 102;
        const int QueueLostCallEv = 105;
        /// <summary>
        /// Markers searched for in queue messages. The lost-call text is searched for lowercase
        /// "caller:" and the other queue events for "Caller:", and IndexOf here is case-sensitive.
        /// </summary>
        const string QueueNotifStrMsg = "Queue:";
        const string CallerIDNotifStrMsg = "caller:";
        const string CallerIDSLAStrMsg = "Caller:";

        /// <summary>
        /// Per-queue property that lists which queue event IDs that queue wants mailed.
        /// </summary>
        const string QUEUEERRCODES = "QUEUE_ERRORCODES";

        static ErrorEventNotifier instance;

        EventLog eventLogObject;
        EventLog sysEventLogObject;

        /// <summary>
        /// The mail settings below are overwritten by every validation call and read by the Mail
        /// built right after it; mailToQ comes from the queue, the others from root parameters.
        /// </summary>
        Mail errorMail;
        string mailServer;
        int mailPort;
        string mailFrom;
        string mailTo;
        string mailToQ;
        string mailUserName;
        string mailPassword;

        /// <summary>
        /// Expected source names; Initialize appends the tenant name when one is set.
        /// </summary>
        string SRCLISTENINGFROM = "BRIVOLIAPhoneSystem";
        string SRCQUEUEMANAGER = "BRIVOLIAQueueManager";

        string _tenantName = string.Empty;

        /// <summary>
        /// Static, so the cached code list is shared by the PBXERRORCODES property and the
        /// configuration handlers that refresh it. Null turns off the system-wide mail path.
        /// </summary>
        static string[] pbxErrorCodes;

        public string[] PBXERRORCODES
        {
            get
            {
                 return pbxErrorCodes;
            }
            set
            {
                 pbxErrorCodes = value;
            }
        }

        /// <summary>
        /// Created on first access; later calls return the same object.
        /// </summary>
        public static ErrorEventNotifier Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ErrorEventNotifier();
                }
                return instance;
            }
        }

       

       /*
        * Constructor
        */
        private ErrorEventNotifier()
        {
        }

        /*
         * Initialize
         */
        internal void Initialize()
        {
             // The handlers are attached before the first load, so later changes to the code
             // parameter refresh the cache.
             SOLLAVEX.Configuration.PhoneSystem.Root.Updated += new SOLLAVEX.Configuration.NotificationEventHandler(Root_Updated);
             SOLLAVEX.Configuration.PhoneSystem.Root.Deleted += new SOLLAVEX.Configuration.NotificationEventHandler(Root_Deleted);
             SOLLAVEX.Configuration.PhoneSystem.Root.Inserted += new SOLLAVEX.Configuration.NotificationEventHandler(Root_Inserted);
             pbxErrorCodes = extractingErCodesSequence();

            // "." means the local machine. EnableRaisingEvents is needed for EntryWritten to fire,
            // and both logs share one handler.
            eventLogObject = new EventLog(WINLOGLISTENINGFROM, ".");
            eventLogObject.EnableRaisingEvents = true;
            eventLogObject.EntryWritten += new EntryWrittenEventHandler(onEntryWritten);
           
            sysEventLogObject = new EventLog(SYSTEMLOGEVENTS, ".");
            sysEventLogObject.EnableRaisingEvents = true;
            sysEventLogObject.EntryWritten += new EntryWrittenEventHandler(onEntryWritten);

            // The tenant name is read once, here, and used for both the source names and the mail
            // subjects.
            _tenantName = GenericUtilsNet.GlobalProperties.TenantName;
            // With a tenant name, the accepted sources get it as a suffix. For example, tenant
            // "T1" gives "BRIVOLIAPhoneSystem T1".
            if (!string.IsNullOrEmpty(_tenantName))
            {
                SRCLISTENINGFROM = string.Format("{0} {1}", SRCLISTENINGFROM, _tenantName);
                SRCQUEUEMANAGER = string.Format("{0} {1}", SRCQUEUEMANAGER, _tenantName);
            }
        }

        /*
         * on event was written
         */
        private void onEntryWritten(object sender, EntryWrittenEventArgs e)
        {
            // The system-wide path needs a loaded code list. When one exists, an entry from any
            // other source returns here and so also skips the queue dispatch further down.
            if (PBXERRORCODES != null)
            {
                if (!e.Entry.Source.Equals(SRCLISTENINGFROM) && !e.Entry.Source.Equals(SRCQUEUEMANAGER) && 
                    !e.Entry.Source.ToLower().Equals(SrvHddFull)) return;

                // The ID must match a listed code exactly as text, and the mail settings,
                // including the system-wide recipient, must be complete.
                if (eventEntryParser(e.Entry.EventID.ToString()) && mailObjectValidation(false))
                {
                    string mailSubject;
                    string mailBody;

                    //if contains ->mail
                    try
                    {
                        // Example subject: "BRIVOLIA Phone System Email Notification - ID 4099 -
                        // Emergency Number dialed". An ID not listed in EventType leaves the last
                        // part empty.
                        mailSubject = string.Format("{0} - {1} {2} - {3}", PhoneSysTenantSubject(), "ID", e.Entry.EventID, EventType(sender, e));
                        // Body layout: category, machine and time of the entry, a blank line, then
                        // the message.
                        mailBody = string.Format("{0}  {1}   {2}  \n\n{3}", e.Entry.Category, e.Entry.MachineName, e.Entry.TimeGenerated, e.Entry.Message);
                        errorMail = new Mail(mailFrom, mailTo, mailBody, mailSubject, mailServer, mailPort, mailUserName, mailPassword);

                        // Send(true) reports failure by returning false. Exceptions are caught
                        // below, so the queue dispatch that follows still runs.
                        if (!errorMail.Send(true))
                        {
                            Log.Error(string.Format("Failed to send email for error code: {0}", e.Entry));
                        }
                        else
                        {
                            Log.Info(string.Format("An email was sent for error code: {0}", e.Entry));
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Info(string.Format("An error occurred while sending email for error code: {0}", e.Entry));
                        Log.Exception(ex);
                    }
                }
            }
            try
            {
                // Every entry reaches this point when no code list is loaded; otherwise only
                // entries from the accepted sources do. Each target checks source and ID again,
                // and any exception, such as one from a malformed message, is logged here.
                if (e.Entry.EventID.Equals(QueueLostCallEv))
                {
                    EmailQueueLostCall(sender, e);
                }
                else if (e.Entry.EventID.Equals(LongWaitEv))
                {
                    EmailQueueOnSLA(sender, e);
                }
                else
                {
                    SendEmailFromQueueEvent(sender, e);
                }
            }
            catch (Exception ex)
            {
                Log.Info(string.Format("An error occurred while sending email for error code: {0}", e.Entry));
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Returns readable text for a few known IDs and the entry's own message for 12290 and
        /// 12292. Any other ID gets an empty string.
        /// </summary>
        string EventType(object sender, EntryWrittenEventArgs e)
        {
            string eventType = string.Empty;

            int entryId = e.Entry.EventID;

            if (entryId == 4099) 
                eventType = "Emergency Number dialed";
            else if (entryId == 4100) 
                eventType = "Registration for Trunk has changed";
            else if (entryId == 12289) 
                eventType = "Maximum number of calls has been exceeded";
            else if (entryId == 12294)
                eventType = "Error response received from Trunk/Provider";
            else if (entryId == 4101)
                eventType = "Registration status for extension changed";
            else if (entryId == 8193)
                eventType = " License limit reached";
            else if (entryId == 12293)
                eventType = "DNS resolution/Network Failure";
            else if (entryId == 12295)
                eventType = "STUN resolution failure";
            else if (entryId == 12290)
                eventType = e.Entry.Message;
            else if (entryId == 12292)
                eventType = e.Entry.Message;

            return eventType;
        }

        /// <summary>
        /// Puts the tenant name into the subject prefix when one is set; otherwise the plain prefix
        /// is returned.
        /// </summary>
        private string PhoneSysTenantSubject()
        {
            if (!string.IsNullOrEmpty(_tenantName))
            {
                return string.Format("BRIVOLIA Phone System {0} Email Notification", _tenantName);
            }
            return "BRIVOLIA Phone System Email Notification";
        }

        /// <summary>
        /// Handles queue-manager events 102, 103 and 104. From onEntryWritten only 102 and 103
        /// arrive here, since 104 and 105 go to their own methods and other IDs fail the check
        /// below.
        /// </summary>
        private void SendEmailFromQueueEvent(object sender, EntryWrittenEventArgs e)
        {
            //It's an event having the source from the BRIVOLIAQueueManager
            if (e.Entry.Source.Equals(SRCQUEUEMANAGER))
            {
                //event types: LongWait, FailedCallback or MadeCallback
                //sending email should be enabled only if i have those types of events selected by GUI
                
                if (e.Entry.EventID == LongWaitEv || e.Entry.EventID == FailCallBackEv || e.Entry.EventID == MadeCallBackEv)
                {
                    // true skips the system-wide recipient check, because the recipient here comes
                    // from the queue.
                    if (mailObjectValidation(true))
                    {
                        string qMsg = e.Entry.Message;
                        int callerMsgIndex = qMsg.IndexOf(CallerIDSLAStrMsg);
                        int queueMsgIndex = qMsg.IndexOf(QueueNotifStrMsg);
                        if (queueMsgIndex >= 0)
                        {
                            // The queue number runs from after "Queue:" up to the next "[". For
                            // "Caller: 100 Queue: 800 [x]" that gives queue "800" and caller
                            // "100". Without "Caller:" the caller stays empty. If "Caller:" comes
                            // after "Queue:", the length is negative and Substring throws.
                            int endQueNoIndex = qMsg.IndexOf("[", queueMsgIndex);
                            if (endQueNoIndex >= 0)
                            {
                                string caller = string.Empty;
                                if (callerMsgIndex >= 0)
                                {
                                    caller = qMsg.Substring(callerMsgIndex + CallerIDSLAStrMsg.Length, (queueMsgIndex - (callerMsgIndex + CallerIDSLAStrMsg.Length))).Trim();
                                }
                                string queueNo = qMsg.Substring(queueMsgIndex + QueueNotifStrMsg.Length, (endQueNoIndex - (queueMsgIndex + QueueNotifStrMsg.Length))).Trim();

                                SOLLAVEX.Configuration.PhoneSystem root = SOLLAVEX.Configuration.PhoneSystem.Root;
                                // The number is looked up in the configuration. A DN that isn't a
                                // Queue, or a queue without a manager address, ends the method
                                // without mail.
                                SOLLAVEX.Configuration.DN dn = root.GetDNByNumber(queueNo);
                                    
                                if (dn is SOLLAVEX.Configuration.Queue && MailToQueueEventValid(dn))
                                {   
                                    SOLLAVEX.Configuration.Queue queue = dn as SOLLAVEX.Configuration.Queue;
                                    SOLLAVEX.Configuration.DNProperty queErrCodes = queue.GetPropertyByName(QUEUEERRCODES);
                                    if (queErrCodes != null && queErrCodes.Value != string.Empty)
                                    {
                                        // A substring test on the property text, so the ID only
                                        // has to appear somewhere in it.
                                        if (queErrCodes.Value.Contains(e.Entry.EventID.ToString()))
                                        {
                                            string mailSubject = string.Empty;
                                            // Callback-made mails name the caller; the others name
                                            // the queue, first by its ToString text and then by
                                            // its Name.
                                            if (e.Entry.EventID == MadeCallBackEv)
                                            {
                                                mailSubject = string.Format("{0} - {1} {2} - {3} {4}", PhoneSysTenantSubject(), "ID", e.Entry.EventID, "CallBack made Caller:", caller);
                                            }
                                            else
                                            {
                                                mailSubject = string.Format("{0} {1} {2} {3} - {4} {5}", PhoneSysTenantSubject(), "for", queue, queue.Name, "ID", e.Entry.EventID);
                                            }
                                                
                                            // Queue mails go to the queue's address and carry the
                                            // raw event message as their body.
                                            errorMail = new Mail(mailFrom, mailToQ, e.Entry.Message, mailSubject, mailServer, mailPort, mailUserName, mailPassword);

                                            if (!errorMail.Send(true))
                                            {
                                                Log.Error(string.Format("Failed to send email for error code: {0}", e.Entry));
                                            }
                                            else
                                            {
                                              Log.Info(string.Format("An email was sent for error code: {0}", e.Entry));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return;
        }

         /// <summary>
         /// Lost-call mail for event 105. The caller is everything after "caller:" up to the end of
         /// the message, and the queue number lies between "Queue:" and the next "[". For example,
         /// "Queue: 800 [x] caller: 555" gives queue "800" and caller "555". Without a "[" after
         /// "Queue:" the length is negative and Substring throws, which onEntryWritten logs.
         /// </summary>
         private void EmailQueueLostCall(object sender, EntryWrittenEventArgs e)
        {
            if (e.Entry.Source.Equals(SRCQUEUEMANAGER) && mailObjectValidation(true) && e.Entry.EventID == QueueLostCallEv)
            {
                string qMsg = e.Entry.Message;
                int callerMsgIndex = qMsg.IndexOf(CallerIDNotifStrMsg);
                int queueMsgIndex = qMsg.IndexOf(QueueNotifStrMsg);

                if (callerMsgIndex >= 0 && queueMsgIndex >= 0)
                {
                    int endQueNoIndex = qMsg.IndexOf("[", queueMsgIndex);
                    string caller = qMsg.Substring(callerMsgIndex + CallerIDNotifStrMsg.Length, (qMsg.Length - (callerMsgIndex + CallerIDNotifStrMsg.Length))).Trim();
                    string queueNo = qMsg.Substring(queueMsgIndex + QueueNotifStrMsg.Length, (endQueNoIndex - (queueMsgIndex + QueueNotifStrMsg.Length))).Trim();

                    SOLLAVEX.Configuration.PhoneSystem root = SOLLAVEX.Configuration.PhoneSystem.Root;
                    SOLLAVEX.Configuration.DN dn = root.GetDNByNumber(queueNo);

                    if (dn is SOLLAVEX.Configuration.Queue && MailToQueueEventValid(dn))
                    {
                        SOLLAVEX.Configuration.Queue queue = dn as SOLLAVEX.Configuration.Queue;
                        SOLLAVEX.Configuration.DNProperty queErrCodes = queue.GetPropertyByName(QUEUEERRCODES);
                        if (queErrCodes != null && queErrCodes.Value != string.Empty)
                        {
                            if (queErrCodes.Value.Contains(e.Entry.EventID.ToString()))
                            {
                                string mailSubject = string.Format("{0} {1} {2} {3} {4} - {5} {6}", "BRIVOLIA - Lost Call from", caller, "on Queue", queue, queue.Name, "ID", e.Entry.EventID);
                                errorMail = new Mail(mailFrom, mailToQ, e.Entry.Message, mailSubject, mailServer, mailPort, mailUserName, mailPassword);

                                if (!errorMail.Send(true))
                                {
                                    Log.Error(string.Format("Failed to send email for error code: {0}", e.Entry));
                                }
                                else
                                {
                                    Log.Info(string.Format("An email was sent for error code: {0}", e.Entry));
                                }
                            }
                        }
                    }
                }
            }
        }
                  
         /// <summary>
         /// SLA mail for event 104, parsed like the callback case: the caller lies between
         /// "Caller:" and "Queue:", and the queue number between "Queue:" and the next "[". Both
         /// markers must be present. A missing "[" or a reversed order makes Substring throw into
         /// onEntryWritten's catch.
         /// </summary>
         private void EmailQueueOnSLA(object sender, EntryWrittenEventArgs e)
        {
            if (e.Entry.Source.Equals(SRCQUEUEMANAGER) && mailObjectValidation(true) && e.Entry.EventID == LongWaitEv)
            {
                string qMsg = e.Entry.Message;
                int callerMsgIndex = qMsg.IndexOf(CallerIDSLAStrMsg);
                int queueMsgIndex = qMsg.IndexOf(QueueNotifStrMsg);
                if (callerMsgIndex >= 0 && queueMsgIndex >= 0)
                {
                    int endQueNoIndex = qMsg.IndexOf("[", queueMsgIndex);
                    string caller = qMsg.Substring(callerMsgIndex + CallerIDSLAStrMsg.Length, (queueMsgIndex - (callerMsgIndex + CallerIDSLAStrMsg.Length))).Trim();
                    string queueNo = qMsg.Substring(queueMsgIndex + QueueNotifStrMsg.Length, (endQueNoIndex - (queueMsgIndex + QueueNotifStrMsg.Length))).Trim();

                    SOLLAVEX.Configuration.PhoneSystem root = SOLLAVEX.Configuration.PhoneSystem.Root;
                    SOLLAVEX.Configuration.DN dn = root.GetDNByNumber(queueNo);

                    if (dn is SOLLAVEX.Configuration.Queue && MailToQueueEventValid(dn))
                    {
                        SOLLAVEX.Configuration.Queue queue = dn as SOLLAVEX.Configuration.Queue;
                        SOLLAVEX.Configuration.DNProperty queErrCodes = queue.GetPropertyByName(QUEUEERRCODES);
                        if (queErrCodes != null && queErrCodes.Value != string.Empty)
                        {
                            if (queErrCodes.Value.Contains(e.Entry.EventID.ToString()))
                            {
                                string mailSubject = string.Format("{0} {1} {2} {3} {4} - {5} {6}", "BRIVOLIA - SLA Breach from", caller, "on Queue", queue, queue.Name, "ID", e.Entry.EventID);
                                errorMail = new Mail(mailFrom, mailToQ, e.Entry.Message, mailSubject, mailServer, mailPort, mailUserName, mailPassword);

                                if (!errorMail.Send(true))
                                {
                                    Log.Error(string.Format("Failed to send email for error code: {0}", e.Entry));
                                }
                                else
                                {
                                    Log.Info(string.Format("An email was sent for error code: {0}", e.Entry));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Besides checking, this stores the queue's address in mailToQ for the Mail built right
        /// after. A missing or empty property returns false, and nothing is sent.
        /// </summary>
        private bool MailToQueueEventValid(SOLLAVEX.Configuration.DN queueNo)
        {
            SOLLAVEX.Configuration.DNProperty mailParam = queueNo.GetPropertyByName(MAILTOQUEUEMANAG);
            if (mailParam == null)
            {
                return false;
            }

            mailToQ = mailParam.Value;
            if (mailToQ == string.Empty)
            {
                return false;
            }

            return true;
        }


        /*
         * Events related to Root
         */
        #region Events
        void Root_Inserted(object sender, SOLLAVEX.Configuration.NotificationEventArgs e)
        {
            // Reacts only to the code parameter; every other inserted object is ignored.
            if (e.ConfObject is SOLLAVEX.Configuration.Parameter)
            {
                SOLLAVEX.Configuration.Parameter param = e.ConfObject as SOLLAVEX.Configuration.Parameter;
                if (param.Name.Equals(PARAMETERNAME))
                {
                    pbxErrorCodes = extractingErCodesSequence();
                }
            }
        }

        void Root_Deleted(object sender, SOLLAVEX.Configuration.NotificationEventArgs e)
        {
            if (e.ConfObject is SOLLAVEX.Configuration.Parameter)
            {
                SOLLAVEX.Configuration.Parameter param = e.ConfObject as SOLLAVEX.Configuration.Parameter;
                if (param.Name.Equals(PARAMETERNAME))
                {
                    // Deleting the parameter clears the cache, which turns off the system-wide
                    // mail path until the parameter is inserted again.
                    PBXERRORCODES = null;
                }
            }
        }

        void Root_Updated(object sender, SOLLAVEX.Configuration.NotificationEventArgs e)
        {
            if (e.ConfObject is SOLLAVEX.Configuration.Parameter)
            {
                SOLLAVEX.Configuration.Parameter param = e.ConfObject as SOLLAVEX.Configuration.Parameter;
                if (param.Name.Equals(PARAMETERNAME))
                {
                    // An update reloads the whole list from the parameter's current value.
                    pbxErrorCodes = extractingErCodesSequence();
                }
            }
        }
       #endregion

        /// <summary>
        /// Reads mail settings from root parameters into the shared fields. Server and sender are
        /// required, and the system-wide recipient only when isQueueEventCCe is false. The port
        /// falls back to 25 when it is missing, empty or not a number, e.g. "abc". User name and
        /// password fall back to empty. An early false leaves the fields set so far updated.
        /// </summary>
        private bool mailObjectValidation(bool isQueueEventCCe)
        {
            // mailServer
            SOLLAVEX.Configuration.Parameter param = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(MAILSERVER);
            if (param == null)
            {
                return false;
            }
            
            mailServer = param.Value;
            if (mailServer == string.Empty)
            {
                return false;
            }

            //mailPort
            param = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(MLSRVPORT);
            if (param != null && !string.IsNullOrEmpty(param.Value))
            {
                if (!Int32.TryParse(param.Value, out mailPort))
                {
                    mailPort = 25;
                }
            }
            else
            {
                mailPort = 25;
            }

            // mailFrom
            param = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(MAILFROM);
            if (param == null)
            {
                return false;
            }

            mailFrom = param.Value;
            if (mailFrom == string.Empty)
            {
                return false;
            }

            //mailTo
            if (!isQueueEventCCe)
            {
                param = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(MAILTO);
                if (param == null)
                {
                    return false;
                }

                mailTo = param.Value;
                if (mailTo == string.Empty)
                {
                    return false;
                }
            }
           
            // mailUserName
            param = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(MAILUSERNAME);
            if (param != null)
            {
                mailUserName = param.Value;
            }
            else
            {
                mailUserName = string.Empty;
            }

            param = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(MAILPASSWORD);
            if (param != null)
            {
                mailPassword = param.Value;
            }
            else
            {
                mailPassword = string.Empty;
            }

            return true;
        }

        /// <summary>
        /// Exact match of the ID text against each cached code: codes {"4099", "12289"} match
        /// "4099" but not "409". The array goes into a local first, so a reset to null by
        /// Root_Deleted during the loop can't affect it.
        /// </summary>
        private bool eventEntryParser(string instanceId)
        {
            string[] codes = PBXERRORCODES;
            if (codes == null)
            {
                return false;
            }
            for (int i = 0; i < codes.Length; i++ )
            {
                if (string.Compare(codes[i], instanceId) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Splits on commas, drops empty pieces and trims the rest, so "4099, 12289,,4100" gives
        /// "4099", "12289" and "4100".
        /// </summary>
        private string[] extractErrorCodes(string tempPBXErrorCodes)
        {
            string[] erCodesLsSq = tempPBXErrorCodes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < erCodesLsSq.Length; i++)
            {
                erCodesLsSq[i] = erCodesLsSq[i].Trim();
            }
             
            return erCodesLsSq;
        }

        /// <summary>
        /// Null when the parameter doesn't exist. A parameter with an empty value gives an empty
        /// array, so nothing matches, but the source check in onEntryWritten still applies.
        /// </summary>
        private string[] extractingErCodesSequence()
        {
            string PBXErrorCodes = string.Empty;
            SOLLAVEX.Configuration.Parameter param = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(PARAMETERNAME);
            if (param != null)
            {
                PBXErrorCodes = param.Value;
                return extractErrorCodes(PBXErrorCodes);
            }

            return null;
        }

        /// <summary>
        /// Undoes Initialize and expects it to have run first. Removing a new delegate for the same
        /// method detaches the handler added earlier, and then both event logs are disposed.
        /// </summary>
        public void cleanUp()
        {
            SOLLAVEX.Configuration.PhoneSystem.Root.Updated -= new SOLLAVEX.Configuration.NotificationEventHandler(Root_Updated);
            SOLLAVEX.Configuration.PhoneSystem.Root.Deleted -= new SOLLAVEX.Configuration.NotificationEventHandler(Root_Deleted);
            SOLLAVEX.Configuration.PhoneSystem.Root.Inserted -= new SOLLAVEX.Configuration.NotificationEventHandler(Root_Inserted);
            eventLogObject.Dispose();
            sysEventLogObject.Dispose();
        }

        /// <summary>
        /// Writes each cached code to the console on its own line and prints nothing when no list
        /// is loaded.
        /// </summary>
        public void showErrorCodes()
        {
            if (PBXERRORCODES != null)
            {
                for (int i = 0; i < PBXERRORCODES.Length; i++)
                {
                    Console.WriteLine(PBXERRORCODES[i]);
                }
            }
        }
    }
}
