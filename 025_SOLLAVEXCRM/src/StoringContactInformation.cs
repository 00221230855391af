/*
 * Holds the values passed between Outlook contact lookups and their callers. ContactFolder names a
 * contact folder by its path and, when known, by the entry and store IDs that locate it.
 * CreateContactInfo pairs a contact number with the folders to search.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.CRM
{
    [Serializable]
    public class ContactFolder : MarshalByRefObject
    {       

        private string path;
        private string entryId;
        private string storeId;

        public ContactFolder(string path)
        {
            this.path = path;
            this.entryId = string.Empty;
            this.storeId = string.Empty;
        }

        public ContactFolder(string path, string entryId, string storeId)
        {
            this.path = path;
            this.entryId = entryId;
            this.storeId = storeId;
        }

        /// <summary>
        /// A folder built from a path alone always fails this check, since both of its IDs start
        /// empty.
        /// </summary>
        public bool IsValid()
        {
            return !string.IsNullOrEmpty(this.entryId) && !string.IsNullOrEmpty(this.storeId);
        }

        public string Path
        {
            get { return this.path; }
        }

        public string EntryId
        {
            get { return this.entryId; }
        }

        public string StoreId
        {
            get { return this.storeId; }
        }
    }

    public class CreateContactInfo
    {
        private string contactNumber;
        private List<ContactFolder> contactFolderList;

        public CreateContactInfo(string contactNumber, List<ContactFolder> contactFolderList)
        {
            this.contactNumber = contactNumber;
            // The caller's list is stored as is, so later changes to it show through
            // ContactFolderList.
            this.contactFolderList = contactFolderList;
        }

        public string ContactNumber
        {
            get { return contactNumber; }
            set { contactNumber = value; }
        }

        public List<ContactFolder> ContactFolderList
        {
            get { return contactFolderList; }
            set { contactFolderList = value; }
        }
    }
}
