using System;
using System.Collections.Generic;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Contact lookup and call logging in Outlook; each operation is limited to the given contact
    /// folders.
    /// </summary>
    public interface IOutlookServiceProvider
    {
        /// <summary>
        /// Gets a list of Contact folders from Outlook
        /// </summary>
        List<ContactFolder> GetContactFolderList();
#if ASSISTANT_CRM
        // The Assistant CRM build: contacts are passed as Contact objects of the CRM plug-in interface.
        Contact GetContactInformation(string contactNumber, bool exactMatch, List<ContactFolder> contactFolderList);
        void ShowContactRecord(Contact contact, List<ContactFolder> contactFolderList);
        void CreateContactRecord(Contact contact);
        void StoreCallInformation(CallInformation callInformation, List<ContactFolder> contactFolderList);
#else
        /// <summary>
        /// Displays Outlook with a matching contact record
        /// </summary>
        /// <param name="contactNumber">The number that will be searched for</param>
        /// <param name="contactFolderList">The contact folders for the query</param>
        void ShowContactRecord(string contactNumber, List<ContactFolder> contactFolderList);
        /// <summary>
        /// Hide the matching contact record
        /// </summary>
        /// <param name="contactNumber">The number that will be searched for</param>
        /// <param name="contactFolderList">The contact folders for the query</param>
        void HideContactRecord(string contactNumber, List<ContactFolder> contactFolderList);
        /// <summary>
        /// Log a phone call inside Outlook for a matching contact
        /// </summary>
        /// <param name="contactNumber">The number that will be searched for</param>
        /// <param name="startDt">Call start time</param>
        /// <param name="endDt">Call end time</param>
        /// <param name="isInbound">Is call inbound</param>
        /// <param name="isAnswered">Is call answered</param>
        /// <param name="contactFolderList">The contact folders for the query</param>
        void StoreCallInformation(string contactNumber, DateTime startDt, DateTime endDt, bool isInbound, bool isAnswered, List<ContactFolder> contactFolderList);
#endif
    }
}
