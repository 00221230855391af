using System;
using System.Collections.Generic;
using MyPhoneComLibrary.DataAccess.Enitities;
using MyPhoneComLibrary.CustomCollections;
using MyPhoneComLibrary.Utils;
using MyPhoneComLibrary.TAPICRMHandler.CRMHandler;
using MyPhoneComLibrary.TAPICRMHandler.OutLookHandler;
using SOLLAVEXTapiHanlder;
using System.Diagnostics;

namespace MyPhoneComLibrary.TAPICRMHandler
{
    public class ConnHandler
    {
        static ConnHandler _root;
        /// <summary>
        /// Keyed by connection ID; an entry lives from the first update until HandleCallDeleted
        /// removes it.
        /// </summary>
        ThreadSafeDictionary<int, OPActiveConnection> _connIDToConn;
        /// <summary>
        /// Private constructor
        /// </summary>
        ConnHandler()
        {
            _connIDToConn = new ThreadSafeDictionary<int, OPActiveConnection>();
        }
        /// <summary>
        /// Get the Singleton instance
        /// </summary>
        internal static ConnHandler Root
        {
            get
            {
                if (_root == null)
                {
                    _root = new ConnHandler();
                }
                return _root;
            }
        }
        /// <summary>
        /// A call has been updated. Handle the connection to the TAPI
        /// New: Handle the call to the CRM and the Calls Panel as well
        /// </summary>
        /// <param name="conn"></param>
        internal void HandleConnectionUpdate(OPActiveConnection conn, params bool[] popupContact)
        {
            try
            {
                // isNew is worked out before the store, so the first update for an ID reports true
                // to Outlook and later ones report false.
                bool isNew;
                if (!_connIDToConn.ContainsKey(conn.ID))
                {
                    isNew = true;
                }
                else
                {
                    isNew = false;
                }

                // Later updates replace the stored object, so a delete works on the most recent
                // state of the call.
                _connIDToConn[conn.ID] = conn;
                // Handle the connection on the TAPI (tapi3 must handle it)
                TCXTAPI.HandleCalls(conn, OmEvType.Updated);
                
                // Connections numbered "MakeCall" never reach Outlook but still reach TAPI and the
                // CRM.
                if (Settings.IsOutlookIntegrationEn && !conn.Number.Equals("MakeCall"))
                {
                    // With no flag passed the contact popup shows; a first flag of false turns it
                    // off for this update only.
                    if (popupContact.Length == 0 || popupContact[0])
                    {
                        OutlookHandler.Root.HandleConUpdate(conn, isNew);
                    }
                }
                CRMCallNotifier.Root.CallUpdate(conn, OmEvType.Updated); 
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("An error occurred while processing the active connection update: {0}", conn));
                Log.Exception(ex);
            }
        }
        /// <summary>
        /// A deleted call. Handle the deletion on the tapi
        /// </summary>
        /// <param name="connID"></param>
        internal void HandleCallDeleted(int connID)
        {
            try
            {
                // Unknown IDs are ignored, so a repeated delete does nothing.
                if (_connIDToConn.ContainsKey(connID))
                {
                    try
                    {
                        OPActiveConnection conn = _connIDToConn[connID];
                        // Handle the connection on the TAPI (tapi3 must handle it)
                        TCXTAPI.HandleCalls(conn, OmEvType.Deleted);
                        MyPhoneComLibrary.Utils.Log.Trace("Call CRM Call update on connection deleted");
                        CRMCallNotifier.Root.CallUpdate(conn, OmEvType.Deleted);
                        if (Settings.IsOutlookIntegrationEn)
                        {
                            OutlookHandler.Root.HandleConnDelete(conn);
                        }
                    }
                    finally
                    {
                        // In finally so the entry is removed even if TAPI, the CRM or Outlook
                        // throws; otherwise a later delete would replay the call.
                        _connIDToConn.Remove(connID);
                    }
                }
            }
            catch (Exception ex)
            {
                // The entry has already been removed by the finally block at this point, so this
                // usually logs an empty string.
                Log.Error(string.Format("An error occurred while handling connection deleted for connection: {0}", _connIDToConn.ContainsKey(connID) ? _connIDToConn[connID].ToString() : ""));
                Log.Exception(ex);
            }
        }
    }
}
