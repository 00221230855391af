/*
 * Turns call updates into command-line arguments for an external notifier program and launches
 * that program. CallUpdate reads the program's path from a machine-wide registry value. It stops
 * if the value or the file is missing, then picks a start, connected or end event from the event
 * type and the connection status. The formatted argument string goes to CallCRM, which starts the
 * process without waiting for it. The path is looked up again on every update, so registry changes
 * take effect at once.
 */
using System;
using System.Diagnostics;
using System.Text;
using Microsoft.Win32;
using MyPhoneComLibrary.Utils;
using MyPhoneComLibrary.DataAccess.Enitities;
using System.IO;
namespace MyPhoneComLibrary.TAPICRMHandler.CRMHandler
{
    /// <summary>
    /// This class will notify the CRM about call events
    /// </summary>
    public class CRMCallNotifier
    {
        #region Registry
        const string CrmRegPath = @"SOFTWARE\BRIVOLIA\CRM"; // reg key path for the CRM
        const string CallnotifierRegName = "CallNotifierPath"; // registry name for the path of CallNotifier.exe

        /// <summary>
        /// Created lazily by Root; the constructor is private, so Root is the only way to obtain an
        /// instance.
        /// </summary>
        static CRMCallNotifier _root;
        /// <summary>
        /// Private constructor
        /// </summary>
        CRMCallNotifier()
        {
        }
        /// <summary>
        /// Get the Singleton instance
        /// </summary>
        internal static CRMCallNotifier Root
        {
            get {
                if (_root == null)
                {
                    _root = new CRMCallNotifier();
                }   
             return _root; }
        }
        /// <summary>
        /// Returns the notifier path string, or null when the registry key is absent or the value
        /// is not set; a value that is not a string makes the cast throw, which CallUpdate catches.
        /// </summary>
        private static string IsCRMavailable()
        {
            RegistryKey rKey = Registry.LocalMachine.OpenSubKey(CrmRegPath);
            if (rKey == null)
            {
                return null;
            }
            return (string)rKey.GetValue(CallnotifierRegName);
        }
        #endregion

        /// <summary>
        /// A call has been updated. Notify CRM 
        /// </summary>
        /// <param name="opac"></param>
        internal void CallUpdate(OPActiveConnection opac, OmEvType evType)
        {
            try
            {
                string callNotifierPath;
                if ((callNotifierPath = IsCRMavailable()) == null)
                {
                    return;
                }
                
                // A registered path that no longer points to a file is treated the same as having
                // no notifier.
                if (!File.Exists(callNotifierPath))
                {
                    return;
                }
                // Connections whose Number equals this marker value are never reported.
                if (opac.Number == "cm_barge_in")
                {
                    return;
                }
                

                // A deletion is reported as an end event whatever the status, so this check must
                // come before the status checks; the first CRMevent argument is the negation of
                // IsInbound here and for connected calls, but fixed false for Ringing and true for
                // Dialing.
                if (evType == OmEvType.Deleted)
                {
                    OnCallEnd(new CRMevent(!opac.IsInbound, opac.CallID, opac.Number), callNotifierPath);
                }
                else if (opac.Status == ConnStatus.Ringing)
                {
                    OnCallStarting(new CRMevent(false, opac.CallID, opac.Number), callNotifierPath);
                }
                else if (opac.Status == ConnStatus.Dialing)
                {
                    OnCallStarting(new CRMevent(true, opac.CallID, opac.Number), callNotifierPath);
                }
                else
                {
                    OnCallConnected(new CRMevent(!opac.IsInbound, opac.CallID, opac.Number), callNotifierPath);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed so the caller's connection handling goes on.
                MyPhoneComLibrary.Utils.Log.Error(string.Format("An error occurred while notifying the CRM about connection: {0}", opac));
                Log.Exception(ex);
            }
        }
        /// <summary>
        /// Call starting has been received
        /// </summary>
        /// <param name="e"></param>
        private void OnCallStarting(CRMevent e, string callNotifierPath)
        {
            StringBuilder str = new StringBuilder();
            // Worked example: Outbound true, CallID 42 and CallerID 100 give /N:S /T:O /I:42
            // /C:100; an empty or null CallerID drops the /C part.
            str.AppendFormat("/N:S /T:{0} /I:{1}", e.Outbound ? "O" : "I", e.CallID);
            if (!string.IsNullOrEmpty(e.CallerID))
            {
                str.AppendFormat(" /C:{0}", e.CallerID);
            }
            CallCRM(str.ToString(), callNotifierPath);
        }
        /// <summary>
        /// Call connected has arrval
        /// </summary>
        /// <param name="e"></param>
        private void OnCallConnected(CRMevent e, string callNotifierPath)
        {
            StringBuilder str = new StringBuilder();
            // Same layout as the start event, with C after /N:.
            str.AppendFormat("/N:C /T:{0} /I:{1}", e.Outbound ? "O" : "I", e.CallID);
            if (!string.IsNullOrEmpty(e.CallerID))
            {
                str.AppendFormat(" /C:{0}", e.CallerID);
            }
            CallCRM(str.ToString(), callNotifierPath);
        }
        /// <summary>
        /// Call end event has arrived
        /// </summary>
        /// <param name="e"></param>
        private void OnCallEnd(CRMevent e, string callNotifierPath)
        {
            StringBuilder str = new StringBuilder();
            // Same layout again, with E after /N:.
            str.AppendFormat("/N:E /T:{0} /I:{1}", e.Outbound ? "O" : "I", e.CallID);
            if (!string.IsNullOrEmpty(e.CallerID))
            {
                str.AppendFormat(" /C:{0}", e.CallerID);
            }
            CallCRM(str.ToString(), callNotifierPath);
        }
        /// <summary>
        /// Call the CRM with parameters
        /// </summary>
        /// <param name="smenu"></param>
        public bool CallCRMmenu(string smenu, string callNotifierPath)
        {
            // Menu requests put the given text after /M:, so smenu X gives /N:M /M:X.
            return CallCRM(string.Format("/N:M /M:{0}", smenu), callNotifierPath);
        }
        /// <summary>
        /// Call the notifier exe
        /// </summary>
        /// <param name="sparams"></param>
        /// <param name="spath"></param>
        /// <returns></returns>
        private bool CallCRM(string sparams, string spath)
        {
            string directory = Path.GetDirectoryName(spath);
            try
            {
                // set up the process start info
                ProcessStartInfo startInfo = new ProcessStartInfo(spath, sparams);
                // The notifier runs with its own folder as working directory, so relative paths it
                // uses resolve there.
                startInfo.WorkingDirectory = directory;
                // The Process handle is disposed at once and the method does not wait for the
                // notifier to exit; true only means that starting it did not throw.
                using (Process.Start(startInfo)){}
                return true;
            }
            catch (Exception ex)
            {
                MyPhoneComLibrary.Utils.Log.Error(string.Format("Error starting process {0} {1}", spath, sparams));
                Log.Exception(ex);
                return false;
            }
        }
    }
}
