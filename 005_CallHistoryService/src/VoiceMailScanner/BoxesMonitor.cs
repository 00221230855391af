/*
 * Watches voicemail box folders, emails a notification for each new voicemail, and writes each
 * box's total and new counts back to the configuration object model. The caller runs init once,
 * then calls RunIteration repeatedly, and Close at the end. Each iteration waits for a stop event,
 * a folder change or a timeout. It merges changed extension folders into toscan, reloads SMTP
 * settings, scans the folders with VoiceMailsMgr and passes the results to ProcessList.
 * ProcessList builds messages from NotificationTemplate and sends them, and it puts folders whose
 * mails still need a retry back into toscan so later iterations rescan them. VMBoxWatcher collects
 * changed folder names from file system events under a lock and signals a ManualResetEvent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Xml;

using SOLLAVEX.Configuration;
using VBMutils;
using LoggerNet;
using GenericUtilsNet;



namespace VoiceMailScanner
{
    class BoxesMonitor
    {
        /// <summary>
        /// Created in init; RunIteration waits on its event and Close terminates it, so init must
        /// run before either.
        /// </summary>
        VMBoxWatcher watcher;

        /// <summary>
        /// Holds three patterns with %%NAME%% placeholders, read from an XML file with a template
        /// root and from_display_name, subject and body children, or built-in defaults when the
        /// file is unspecified, missing or fails to load.
        /// </summary>
        class NotificationTemplate
        {
            String fromDisplayNamePattern;
            String subjectPattern;
            String bodyPattern;

            public NotificationTemplate( String filename )
            {
                 bool loaded = false;
                 // A null or empty name is expected when the VMN_TEMPLATE parameter is absent, and
                 // it is logged at Info level, not as an error.
                 if( filename != null && filename != "" ) 
                 {
                    if( File.Exists(filename) )
                    {
                        try 
                        {
                             XmlNode n;
                             XmlDocument doc = new XmlDocument();
                             doc.Load(  filename );
                             n=doc.SelectSingleNode("template/from_display_name");
                             if( n!=null ) 
                             {
                                 fromDisplayNamePattern = n.InnerText;
                                 if(fromDisplayNamePattern!=null) fromDisplayNamePattern = fromDisplayNamePattern.Trim();
                             }

                            n=doc.SelectSingleNode("template/subject");
                            if( n!=null ) 
                            {
                                subjectPattern = n.InnerText;
                                if( subjectPattern!=null )  subjectPattern = subjectPattern.Trim();
                            }

                            n=doc.SelectSingleNode("template/body");
                            // The body is kept untrimmed so that its leading and trailing line
                            // breaks survive.
                            if( n!=null ) bodyPattern = n.InnerText;
                            // Reached only when Load and all three lookups succeeded; any
                            // exception from them leaves loaded false, so the defaults replace
                            // whatever had been read.
                            loaded = true;
                        }
                        catch( Exception e )
                        {
                            Log.Error( "VMMonitor: cannot load template file '"+filename+"'. Default notification template will be used." );
                            Log.Exception( e );
                        }
                    }
                    else
                    {
                        Log.Error( "VMMonitor: template file '"+filename+"' doesn't exist. Default notification template will be used." );
                    }
                }
                else
                {
                    Log.Info( "VMMonitor: template file is not specified. Default notification template will be used." );
                }
                // The defaults are applied only when the file failed to load. A file that loaded
                // but lacks a node leaves that pattern null, so the getters below return an empty
                // string for it.
                if( loaded ) return;

                fromDisplayNamePattern = "%%CALLER%%";
                subjectPattern = "New Voicemail from %%CALLER%% - %%CALLERNAME%%";
                bodyPattern = "You have received a new voicemail from %%CALLER%% - %%CALLERNAME%%\n\n"+
                              "From Caller ID %%CALLER%%\n"+
                              "To Voicemail box %%EXTNUMBER%% - %%EXTFIRSTNAME%% %%EXTLASTNAME%%\n"+
                              "Received %%DATETIME%%\n"+
                              "Duration %%DURATION%%\n"+
                              "File     %%FILENAME%%\n";
            }

            /// <summary>
            /// Splitting on "%%" turns "Voicemail from %%CALLER%% on %%DATE%%" into "Voicemail from
            /// ", "CALLER", " on ", "DATE", "", which becomes the text, the caller ID, " on " and
            /// the short date. Every piece goes through the switch, so plain text exactly equal to
            /// a placeholder name is replaced too. Unknown names come out without their %% markers.
            /// </summary>
            private String ReplaceParamPlaceholders( String pattern, ExtInfo omext, VoiceMailInfo vm, DateTime dt )
            {
             // This is how a node missing from a loaded template ends up as an empty string.
             if( pattern==null || pattern=="" ) return "";

             StringBuilder sb = new StringBuilder();
             string[] parts = pattern.Split( new String[] {"%%"},StringSplitOptions.None );

             foreach( string s in parts ) 
             {
                 switch(s) {
                             case "CALLER":        sb.Append( vm.CallerId );   break;
                             case "CALLERNAME":    sb.Append( vm.CallerName ); break;
                             // A "DATETIME:" with nothing after the colon is treated as plain
                             // DATETIME.
                             case "DATETIME:":
                             case "DATETIME":      sb.Append( dt.ToString() ); break;
                             case "DATE":          sb.Append( dt.ToShortDateString() );  break;
                             case "TIME":          sb.Append( dt.ToShortTimeString() );  break;
                             case "DURATION":      sb.Append( FormatDuration(vm.Duration) );  break;
                             case "EXTFIRSTNAME":  sb.Append( omext.fname );  break; 
                             case "EXTLASTNAME":   sb.Append( omext.lname );  break;
                             case "EXTNUMBER":     sb.Append( omext.number ); break;
                             case "FILENAME":      sb.Append( vm.Filename ); break;

                             default:
                                 // "DATETIME:" is 9 characters, so "DATETIME:yyyy-MM-dd" yields
                                 // the format "{0:yyyy-MM-dd}". A format that string.Format
                                 // rejects is logged, and the default DateTime text is used
                                 // instead.
                                 if( s.StartsWith("DATETIME:") ) 
                                 {
                                     try {
                                         sb.Append( string.Format("{0:"+s.Substring(9)+"}",dt ) );
                                     }
                                     catch( Exception ) {
                                         Log.Error( "Invalid formatting string for 'DATETIME' placeholder specified" );
                                         sb.Append( dt.ToString() );
                                     }

                                 } 
                                 else sb.Append(s);
                                 break;
                          }

             }
             return sb.ToString();
            }

            public String getFromDisplayName( ExtInfo omext, VoiceMailInfo vm, DateTime dt )
            {
               // Display name and subject are trimmed, but the body is not.
               return ReplaceParamPlaceholders( fromDisplayNamePattern==null ? null : fromDisplayNamePattern.Trim(), omext, vm, dt );
            }

            public String getSubject( ExtInfo omext, VoiceMailInfo vm, DateTime dt)
            {
               return ReplaceParamPlaceholders( subjectPattern==null ? null : subjectPattern.Trim(), omext, vm, dt );
            }

            public String getBody( ExtInfo omext, VoiceMailInfo vm,DateTime dt )
            {
               return ReplaceParamPlaceholders( bodyPattern, omext, vm, dt );
            }


        }

        /// <summary>
        /// Created on the first iteration that reaches a scan and kept across iterations; Close
        /// saves its changes and drops it.
        /// </summary>
        VoiceMailsMgr mVoiceMailsMgr;
        String mBasePath;
        String mBinPath;
        sSmtp mSmtp;
        /// <summary>
        /// Wait timeout for RunIteration in milliseconds. init sets bounds of 60000 and 120000;
        /// each successful pass modifies it by -1000 and each "not connected" failure by +1000.
        /// </summary>
        Delay mOMdelay;
        int   mTimeZoneIdx;
        AsyncFileEraser mFileEraser;

        /// <summary>
        /// Cached across the CreateEmailNotif calls of one pass and reset after each successful
        /// pass, so the template parameter and file are read again next time.
        /// </summary>
        NotificationTemplate mTemplate;

        public void init()
        {
            mBinPath  = AppDomain.CurrentDomain.BaseDirectory;
            // Separate parts, so the folder watcher gets a native path on Unix too.
            mBasePath = Path.Combine( GlobalProperties.AppDataPath , "Data", "Ivr", "Voicemail", "Extensions" );
            Log.Info("VMMonitor: Path=", mBasePath);
            watcher = new VMBoxWatcher( mBasePath );
            mOMdelay = new Delay();
            mOMdelay.setBounds( 60000, 120000);
            mFileEraser = new AsyncFileEraser( 60 );
            try {
                // If the time zone lookup throws, the index becomes -1 and init still completes.
                mTimeZoneIdx = TimeZoneInformation.CurrentTimeZone.Index;
            }
            catch( Exception ) {
                Log.Error("VMMonitor: Initializing TimeZone conversion failed");
                mTimeZoneIdx = -1;
            }
        }

        public void Close()
        {
          // Pending changes are saved before the manager is released.
          if( mVoiceMailsMgr!=null ) 
          {
             mVoiceMailsMgr.SaveAllChanges();
             mVoiceMailsMgr = null;
          }
          watcher.terminate();
        }




        /// <summary>
        /// Extension folder names still to be rescanned, with every value 0. It carries over
        /// between iterations, gets the watcher's changes merged in, and ProcessList refills it
        /// with folders that still have mails awaiting a retry.
        /// </summary>
        Dictionary<String, Int32> toscan = new Dictionary<String, Int32>();
        public void RunIteration( ManualResetEvent waitingEvent )
        {
            // Wait for something changing in VM dirs event, or until the current delay expires
            Log.Debug( "WaitingEvent for updates:"+mOMdelay.get().ToString() );
            // WaitAny returns the lowest index among signaled handles, so a set stop event wins
            // over a folder change. The watcher's event starts signaled, so the first call returns
            // at once unless stopping.
            int i = WaitHandle.WaitAny( new WaitHandle[] { waitingEvent, watcher.getWaitingEvent() },
                                        mOMdelay.get(), false );

            switch(i)
            {
                // The stop event ends the iteration with no scan and no GC.Collect.
                case 0: return;
                case 1: watcher.getUpdatedDirs(toscan); break;
                // A timeout with nothing pending only runs the file eraser. If retry folders are
                // pending it falls through to a full pass, so retries are tried at least once per
                // delay.
                case WaitHandle.WaitTimeout: if( toscan.Count==0 ) {
                                                  mFileEraser.Process();
                                                  return; }
                                             break;
            }

            try 
            {
              // get SMTP settings from the object model
              GetSMTPSettings();

              // start or restart File Eraser thread from checking the current folder
              mFileEraser.Process();

              // Refresh the voicemail list
              if( mVoiceMailsMgr==null ) 
              {
                 mVoiceMailsMgr = new VoiceMailsMgr( mBasePath );
                 mVoiceMailsMgr.mInterFolderDelay = 100;
              }
              // toscan is cleared after the scan and before ProcessList, so afterwards it holds
              // only the folders ProcessList marks for retry. An exception before the clear leaves
              // it intact for the next iteration.
              List<VoiceMailInfo> newmails = mVoiceMailsMgr.Scan( true, toscan );

              // Clear the updated-dirs hash so that email is not re-sent
              toscan.Clear();


              // OK, now we have in newmails all new voicemails that should be notified, but 
              // ALSO: In newmails there may also be new voicemail for which email notification
              // has not been sent and nofification to them should be retried.
              ProcessList( newmails, toscan, waitingEvent );

              if( toscan.Count>0 ) 
              {   // If still mails could not be delivered print their extension numbers
                  // so that they can be re-scanned until resend succeeds.
                  StringBuilder sb = new StringBuilder();
                  sb.Append("VMMonitor: Email notification failed for {");
                  StringBuilder exts=new StringBuilder();
                  bool first=true;
                  foreach( String s in toscan.Keys ) 
                  {
                      if(first) first=false; else exts.Append(",");
                      exts.Append(s);
                  }  
                  sb.Append( exts.ToString() );
                  sb.Append("}");
                  Log.Debug( sb.ToString() );
              }

              // Counts are written back after notifications, so mails deleted by
              // SendEmailAndDelete during this pass can already be reflected.
              UpdateObjectModel();
              mTemplate=null;
              mOMdelay.modify(-1000);
            }
            catch( SOLLAVEX.Configuration.Exceptions.PhoneSystemException e )
            {
              // A lost config server connection is recognised only by this exact message text.
              if( e.Message.CompareTo("Config server is not connected") == 0 ) 
              {
                  Log.Info("- VMMonitor: No connection to object model" );
                  mOMdelay.modify(1000);
              }
              else Log.Exception(e);
            }
            catch( Exception e )
            {
              Log.Info("-VMMonitor: RunIteration exception-----");
              Log.Exception(e);
            }
            // Runs after every iteration that passed the wait, whether it succeeded or failed.
            GC.Collect();
        }

        // ************************************ updates object model ***********************
        private void UpdateObjectModel()
        {
            // Only folders flagged mChanged are written. The flag is cleared only when the number
            // resolves to an Extension, so a folder with no matching extension stays flagged and
            // is retried every pass.
            VoiceMailsMgr.VoiceMailDirs allFolders = mVoiceMailsMgr.getAllFolders();
            Dictionary<String,VoiceMailsMgr.VoiceMailDir>.Enumerator omext = allFolders.GetEnumerator();
            while( omext.MoveNext() )
            {
                VoiceMailsMgr.VoiceMailDir any = omext.Current.Value;
                if( any.mChanged ) 
                {
                    SOLLAVEX.Configuration.Extension ext = PhoneSystem.Root.GetDNByNumber( omext.Current.Key ) as SOLLAVEX.Configuration.Extension;   
                    if( ext!=null )
                    {
                       ext.VoiceMailBox = new SOLLAVEX.Configuration.VMBInformation( any.mTotal, any.mNew );
                       Log.Info("VMMonitor: Save DNInfo ext="+omext.Current.Key+" Tot="+any.mTotal+" New="+any.mNew );
                       any.mChanged = false;
                    }
                 }
            }
        }

        /// <summary>
        /// Handles each mail that is valid, not removed, not yet notified and not marked failed.
        /// Each one ends up failed, delivered, deferred with its folder added to
        /// problematicDirectories, or sent. Deferred and failed-send mails keep their folder in the
        /// rescan set; missing extensions and missing email addresses do not.
        /// </summary>
        public void ProcessList( List<VoiceMailInfo> list, Dictionary<string, int> problematicDirectories, ManualResetEvent stopEvent )
        {
            ExtInfoDict emailrecipients = new ExtInfoDict();
            try
            {
                bool ok=false;
                foreach( VoiceMailInfo vm in list )
                {
                    if( vm.IsValid && !vm.IsRemoved &&
                        !vm.IsNotificationSent && !vm.IsNotifyFailed)
                    {
                      // ok stays true once seen, so the stop event is polled only until it is
                      // first signaled.
                      if( !ok ) 
                      { 
                          ok = stopEvent.WaitOne( 0, false );
                          if(ok) Log.Info( "VMMonitor: Stop event signaled." ); 
                      }

                      TimeSpan diffLastAttempt = DateTime.UtcNow - vm.DateLastNotifyAttempt;
                      TimeSpan diffCreated = DateTime.UtcNow - vm.DateCreated;

                      ExtInfo omext = null;
                      // The configuration is queried for each extension at most once per call. A
                      // query that throws marks the folder for rescan and leaves the mail's state
                      // unchanged.
                      if( !emailrecipients.TryGetValue( vm.Extension, out omext ) ) 
                      {
                         try {
                            SOLLAVEX.Configuration.Extension omv = PhoneSystem.Root.GetDNByNumber( vm.Extension ) as SOLLAVEX.Configuration.Extension;
                            if( omv!=null ) 
                            {
                                emailrecipients[omv.Number] = omext = new ExtInfo(omv);
                            }
                            else omext = null;
                         }
                         catch( Exception e ) {
                             problematicDirectories[vm.Extension] = 0;
                             Log.Error( "VMMonitor: Cannot get information about Extension '"+vm.Extension+"'");
                             Log.Exception(e);
                             continue;
                         }
                      }

                      // An unknown extension is recorded as a failure and saved, without adding
                      // the folder to the rescan set.
                      if( omext==null ) 
                      {
                          vm.NotificationFailed( "Extension doesn't exist "+vm.Extension, false );
                          Log.Error( "VMMonitor: OM Extension "+vm.Extension+" not available");
                          vm.NotificationFailed( "Unknown extension", true );
                          vm.SaveInfo();
                          continue;
                      }

                      // NoEmail is recorded as delivered, so the mail leaves the pending set.
                      if( omext.options==SOLLAVEX.Configuration.VMEmailOptionsType.NoEmail )
                      {
                         vm.NotificationDelivered();   // Stop retrying.
                         vm.SaveInfo();
                         continue;
                      }

                      // Don't retry yet
                      if( vm.NotificationAttemptsCount!=0 && diffLastAttempt.TotalMinutes < mSmtp.retryAfter )
                      {
                          problematicDirectories[vm.Extension]=0;
                          continue;
                      }

                      if( omext.email==null || omext.email.Length==0 ) 
                      {
                         Log.Info( "VMMonitor: No email set for Ext. ", vm.Extension );
                         vm.NotificationFailed( "No email address is specified for extension.",true );
                         vm.SaveInfo();
                         continue;
                      }

                      // Cancel retrying after the configured number of hours
                      if( diffCreated.TotalHours >= mSmtp.stopRetryAfter && vm.NotificationAttemptsCount!=0 ) // multiple retries
                      {
                         Log.Error( "VMMonitor: Giving up, Voicemail "+vm.Filename+" to "+vm.Extension+" Could not be delivered for "+mSmtp.stopRetryAfter.ToString()+" hours.");
                         vm.NotificationFailed( "E-mail delivery stopped after "+mSmtp.stopRetryAfter.ToString()+" hours of retries", true );
                         vm.SaveInfo();
                         continue;
                      }

                      // After the stop event has been seen no mail is sent; its folder is kept for
                      // rescan instead (see the else below).
                      if( !ok )
                      {
                        Log.Info( "VMMonitor: Creating email notification for ", vm.Extension );
                        // Placeholders show the creation time in local time.
                        DateTime dt = vm.DateCreated.ToLocalTime();

                        EmailNotif n = CreateEmailNotif( omext, vm ,dt);
                        // A null notification means building it threw; the mail is left for a
                        // later retry.
                        if( n==null ) 
                        {
                           problematicDirectories[vm.Extension] = 0;
                           continue;
                        }


                        Log.Info( "VMMonitor: Sending email notification to ", n.mailto, " using ", n.smtpRef.host );
                        bool sent=false;
                        try
                        {
                           sent = n.SendMail();
                        }
                        catch( Exception e ) {
                           Log.Exception( e );
                        }

                        if( sent )
                        {
                            vm.NotificationDelivered();
                            vm.SaveInfo();
                            Log.Info("VMMonitor: Email sent to ", n.mailto );
                            n = null;
                            // With SendEmailAndDelete, the files are handed to the eraser when
                            // Removed(true) returns false; the other options call Removed(false).
                            if( omext.options== SOLLAVEX.Configuration.VMEmailOptionsType.SendEmailAndDelete) 
                            {
                                Log.Info("VMMonitor: To be deleted:", mBasePath, "\\", vm.Extension, "\\", vm.Filename );
                                if( !vm.Removed( true ) )
                                {
                                    DeleteFilesAsync( vm );
                                }
                            }
                            else vm.Removed(false);
                        }
                        else 
                        {
                            Log.Info("VMMonitor: Email to ", n.mailto, " failed" );
                            // The wait before the next attempt is set by the retryAfter check
                            // above.
                            vm.NotificationFailed( "Failed to deliver email. Will be retried after 5 minutes",false );
                            problematicDirectories[vm.Extension]=0;
                            vm.SaveInfo();
                        }
                      }
                      else problematicDirectories[vm.Extension]=0;

                    }
                }//foreach vm
            }
            finally
            {
              // Runs even when an exception escapes the loop, so the recipient cache never
              // outlives the call.
              emailrecipients.Clear();
              emailrecipients = null;
            }
        }

        private EmailNotif CreateEmailNotif( ExtInfo omext, VoiceMailInfo vm ,DateTime dt )
        {
           // The template file name comes from the VMN_TEMPLATE parameter; any error reading it
           // leaves the name null, so the defaults are used.
           if( mTemplate==null )
           {
               // Read email parameters from OM
               String templateFile = null;
               try
               {
                  templateFile=PhoneSystem.Root.GetParameterByName("VMN_TEMPLATE").Value;
               }
               catch( Exception ) {}
               mTemplate = new NotificationTemplate( templateFile );
           }

           EmailNotif email = null;
           try 
           {
              email = new EmailNotif();

              email.fromuser = mTemplate.getFromDisplayName( omext, vm, dt );
              email.subject = mTemplate.getSubject( omext, vm,dt );
              email.message = mTemplate.getBody( omext, vm,dt );

              // The recording is attached only when the .wav is present and the box option is
              // SendAttachedMessages or SendEmailAndDelete.
              if( vm.IsWavPresent )
              {
                 if( omext.options==SOLLAVEX.Configuration.VMEmailOptionsType.SendAttachedMessages ||
                     omext.options==SOLLAVEX.Configuration.VMEmailOptionsType.SendEmailAndDelete )
                  {
                      Log.Info("VMMonitor: Attaching ", vm.Filename, " to email" );
                      email.attachment = mBasePath+"\\"+vm.Extension+"\\"+vm.Filename+".wav";
                  }
              }
              email.smtpRef = mSmtp;
              email.mailto = omext.email;
           } 
           catch( Exception e ) {
               // Any exception while building gives null, which ProcessList treats as "retry
               // later".
               Log.Exception( e );
               email = null;
           }
           return email;
        }

        void GetSMTPSettings()
        {
            // With no object model root the previous settings are kept unchanged.
            PhoneSystem pbx = PhoneSystem.Root;
            if( pbx==null ) return;
            
            sSmtp mSmtpOld = mSmtp;
            mSmtp.host=GetParamValue( pbx, "MLSRVADDR" );
            mSmtp.user=GetParamValue( pbx, "MLSRVUSER" );
            mSmtp.pass=GetParamValue( pbx, "MLSRVPASSWORD" );
            mSmtp.sender=GetParamValue( pbx, "MLFROMADDR" );
            // Do not send voicemail notification after this amount of hours!
            mSmtp.stopRetryAfter = 24;
            mSmtp.retryAfter = 10;

            // How often to retry
            try {
                SOLLAVEX.Configuration.Parameter e = pbx.GetParameterByName("VMN_RETRY_MINUTES" );
                if( e!=null ) mSmtp.retryAfter = Int32.Parse( e.Value );
                // Examples: "5" becomes 10, text that fails to parse becomes 10, and a missing
                // parameter leaves the default of 10, so retries are never closer than 10 minutes.
                if( mSmtp.retryAfter<10 ) mSmtp.retryAfter = 10;
            }
            catch( Exception ) {
                mSmtp.retryAfter = 10;
            }

            try {
                SOLLAVEX.Configuration.Parameter e = pbx.GetParameterByName("VMN_STOP_RETRY_HOURS" );
                if( e!=null ) mSmtp.stopRetryAfter = Int32.Parse( e.Value );
                // The stop-retry window is at least 1 hour; a value that fails to parse falls back
                // to 24.
                if( mSmtp.stopRetryAfter<1 ) mSmtp.stopRetryAfter = 1;
            }
            catch( Exception ) {
                mSmtp.stopRetryAfter = 24;
            }

            Log.Debug( "VMMonitor: retrytime="+mSmtp.retryAfter.ToString()+" minutes. Don't send notification after "+mSmtp.stopRetryAfter.ToString()+" hours" );

            if( mSmtp.host!=null && mSmtp.host.Length>0 )
            {
                mSmtp.port = 25;

                // "smtp:587" gives host "smtp" and port 587. If the text after the last colon is
                // not a number, the exception leaves both host (with its colon) and port 25
                // unchanged.
                int pos = mSmtp.host.LastIndexOf( ':' );
                if( pos>=0 ) 
                {
                    try {
                        mSmtp.port = Convert.ToInt32( mSmtp.host.Substring( pos+1 ) );
                        mSmtp.host = mSmtp.host.Substring(0,pos);
                    }
                    catch( Exception Ex ) {
                        Log.Info( "VMMonitor: Error parsing smtp host:port" );
                        Log.Exception( Ex );
                    }

                }
                else {
                    try {
                        SOLLAVEX.Configuration.Parameter mlsrvport = pbx.GetParameterByName("MLSRVPORT");
                        // Without a colon, a non-empty MLSRVPORT overrides the default 25. A
                        // conversion error keeps 25.
                        if( mlsrvport!=null && mlsrvport.Value!=null && mlsrvport.Value.Length>0 )  mSmtp.port = Convert.ToInt32(mlsrvport.Value.ToString());
                    } catch( Exception Ex ) {
                         Log.Info( "VMMonitor: Error examining MLSRVPORT" );
                         Log.Exception( Ex );
                    }
                }
            }

            // When any field differs from the settings before this reload, Mail.ReleaseClient is
            // called and the new settings are logged without the password.
            if( mSmtpOld!=mSmtp ) {
               Mail.ReleaseClient();

               Log.Info( string.Format("VMMonitor: SMTP settings[{0}:{1},u={2},sender={3}]",
                        mSmtp.host, mSmtp.port, mSmtp.user, mSmtp.sender) );
            }
        }


        static String GetParamValue( PhoneSystem pbx, String name )
        {
            SOLLAVEX.Configuration.Parameter p = pbx.GetParameterByName( name );
            // Returns null when the parameter does not exist.
            return p==null ? null : p.Value;
        }

        void DeleteFilesAsync( VoiceMailInfo vm )
        {
            // Both the recording and its .xml file are scheduled with the eraser, which
            // RunIteration processes on each pass.
            mFileEraser.Schedule( vm.GetPath()+vm.Filename+".wav", 30, 60 );
            mFileEraser.Schedule( vm.GetPath()+vm.Filename+".xml", 30, 60 );
        }

        // Though in voice mail xml file the duration is kept in miliseconds,
        // in SMTP notification we show hours, minutes and seconds
        static String FormatDuration( uint msec )
        {
            // 3725500 ms gives 3725 s, which is 62 min 5 s, which is 1 h 2 min 5 s, so "01:02:05".
            // Hours above 99 print in full.
            String duration = "";
            uint seconds = msec / 1000;
            uint minutes = seconds / 60;
            seconds = seconds - (minutes*60);
            uint hours = minutes / 60;
            minutes = minutes - (hours*60);
            duration=hours.ToString("00")+":"+minutes.ToString("00")+":"+seconds.ToString("00");
            return duration;
        }

        /// <summary>
        /// FileSystemWatcher raises events on its own threads, so updatedDirs and ev change only
        /// under lock(updatedDirs). This way a change that arrives during a drain is never lost
        /// between the clear and the reset.
        /// </summary>
        public class VMBoxWatcher
        {
           FileSystemWatcher watcher;
           FileSystemEventHandler onchanged;
           RenamedEventHandler onranamed;

           Dictionary<String, Int32> updatedDirs = new Dictionary<string, int>();
           /// <summary>
           /// Both separators are listed so that names split on a backslash and on the native
           /// separator alike.
           /// </summary>
           char[] separator=new char[]{'\\', Path.DirectorySeparatorChar};
           /// <summary>
           /// Starts signaled so the first RunIteration wait does not block.
           /// </summary>
           ManualResetEvent ev = new ManualResetEvent(true);

           public VMBoxWatcher( String path )
           {   
             onchanged = new FileSystemEventHandler(OnChanged);
             onranamed = new RenamedEventHandler(OnRenamed);

             watcher = new FileSystemWatcher( path );
             watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.DirectoryName;
             watcher.IncludeSubdirectories = true;
             // An empty filter matches every file and folder.
             watcher.Filter = "";
             watcher.Changed += onchanged;
             watcher.Created += onchanged;
             watcher.Deleted += onchanged;
             watcher.Renamed += onranamed;
             watcher.EnableRaisingEvents = true;
           }

           public void getUpdatedDirs( Dictionary<String, Int32> here )
           {
               try {
                     lock( updatedDirs ) 
                     {
                         foreach( String key in updatedDirs.Keys )
                         {
                             // Names are merged into the caller's dictionary, so a folder already
                             // pending there is counted once.
                             here[key]=0;
                         }
                         updatedDirs.Clear();
                         // Reset under the same lock as the clear, so an event recorded afterwards
                         // sets it again.
                         ev.Reset();
                     }
               }
               catch( Exception Ex ) {
                  Log.Error("Cannot get updated directories");
                  Log.Exception( Ex );
               }
           }

           public ManualResetEvent getWaitingEvent()
           {
              return ev;
           }

           public void terminate()
           {
              watcher.EnableRaisingEvents = false;
              watcher.Changed -= onchanged;
              watcher.Created -= onchanged;
              watcher.Deleted -= onchanged;
              watcher.Renamed -= onranamed;
           }

           private void OnChanged( object source, FileSystemEventArgs e )
           {
               // Relative paths under the base look like "<ext>\\file" ("<ext>/file" on Unix), so
               // the first segment is the extension folder.
               String[] splitted = e.Name.Split( separator );
               if( splitted.Length>0 ) 
               {
                   lock( updatedDirs ) 
                   {
                       // Only the first event per folder is logged and signaled until the set is
                       // drained.
                       if( !updatedDirs.ContainsKey(splitted[0]) ) 
                       {
                           Log.Info( splitted[0]+" updated(changed)" );
                           updatedDirs[splitted[0]] = 0;
                           ev.Set();
                       }
                   }
               }
           }

           private void OnRenamed( object source, RenamedEventArgs e )
           {
               // The old name is used, so a rename marks the folder the item came from.
               String[] splitted = e.OldName.Split( separator );
               if( splitted.Length>0 ) 
               {
                   lock( updatedDirs ) 
                   {
                       if( !updatedDirs.ContainsKey(splitted[0]) ) 
                       {
                           Log.Info( splitted[0]+" updated(renamed)" );
                           updatedDirs[splitted[0]] = 0;
                           ev.Set();
                       }
                   }
               }
           }
        } 


        
    }
}
