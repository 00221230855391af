/*
 * Finds an Outlook contact by phone number and acts on it for a call: it opens the contact's form,
 * closes it, creates a new contact when none matches, or logs the call as a journal entry linked
 * to the contact. Every public lookup resolves the given contact folders, by entry and store ID or
 * else by full path. It filters each folder's items with an Outlook SQL query on the number's last
 * four, then last two, characters and re-checks each candidate's phone fields in code. Settings
 * come from the shared configurationManager and the Outlook instance from the running add-in, so
 * both statics must be set before any call. New contacts are created on a thread-pool thread, so
 * the caller does not wait on a folder selection dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Remoting;

using Microsoft.Office.Interop.Outlook;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a caller in another application domain use this object
    /// through a proxy instead of a copy.
    /// </summary>
    public class OutlookServiceProvider : MarshalByRefObject, IOutlookServiceProvider
    {
        /// <summary>
        /// The running add-in, set at its start-up; its Application is the Outlook the lookups use.
        /// </summary>
        internal static BRIVOLIA_Outlook_2010_Addin.ThisAddIn OutlookAddinInstance;

        /// <summary>
        /// Settings source read with GetValue(section, key, default); the match check and the show
        /// and create paths dereference it, so it must be assigned before any lookup.
        /// </summary>
        internal static ConfigurationManager configurationManager;

        /// <summary>
        /// Keeps digits and the dial characters '+', '#' and '*' and drops spaces, brackets and
        /// dashes, so "+1 (555) 123-4567" becomes "+15551234567". Callers pass only non-empty
        /// strings.
        /// </summary>
        private string stripNonDigits(string input)
        {
            var sb = new System.Text.StringBuilder();
            foreach (var c in input)
                if (Char.IsDigit(c) || c == '+' || c == '#' || c == '*')
                    sb.Append(c);

            return sb.ToString();
        }

        private bool telephoneMatches(string contactNumber, string telephone)
        {
            // Read on every call, so a settings change applies at once. A non-numeric value falls
            // back to 7.
            int maxCompareLength;
            if (!int.TryParse(configurationManager.GetValue("Microsoft Outlook Add-in", "MaxCompareLength", "7"), out maxCompareLength))
                maxCompareLength = 7;
            // Values below 5 are raised to 5, so a setting of 3 still compares five trailing
            // characters.
            if (maxCompareLength < 5)
                maxCompareLength = 5;

            if (string.IsNullOrEmpty(telephone)) return false;
        
            // A short number must equal the stored one exactly: with the limit at 7, "1234"
            // matches only "1234".
            if (contactNumber.Length <= maxCompareLength)
                return contactNumber == telephone;

            // Otherwise only trailing characters count, which ignores differing prefixes: with the
            // limit at 7, "00493012345678" and a stored "+493012345678" both end in "2345678", so
            // they match. A stored number shorter than the limit matches when contactNumber ends
            // with all of it.
            return contactNumber.EndsWith(telephone.Length > maxCompareLength ? telephone.Substring(telephone.Length - maxCompareLength) : telephone);
        }

        /// <summary>
        /// Returns the last length characters, or the whole string when it is no longer than that;
        /// "5551234" with 4 gives "1234".
        /// </summary>
        private string getLastDigits(string strippedContactNumber, int length)
        {
            if (strippedContactNumber.Length <= length)
                return strippedContactNumber;

            return strippedContactNumber.Substring(strippedContactNumber.Length - length);
        }

        /// <summary>
        /// Searches one folder in two stages, a coarse Restrict query on stored values followed by
        /// an exact check in code, and returns the first contact that passes or null.
        /// </summary>
        private ContactItem findOutlookContact(MAPIFolder folder, int likeCriteriaLength, string contactNumber)
        {
            // {0} is the number's last likeCriteriaLength characters, and LIKE '%{0}' matches any
            // listed phone field that ends with them; {1} is the whole number, for exact 'skype:'
            // entries. Single quotes are doubled so that a ' in the number cannot end the query's
            // string literal.
            var filter = String.Format("@SQL=\"http://schemas.microsoft.com/mapi/proptag/0x3a1a001f\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:officetelephonenumber\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:office2telephonenumber\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:homePhone\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:homephone2\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:facsimiletelephonenumber\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:homefax\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:otherfax\" LIKE '%{0}' OR " +
                                                "\"http://schemas.microsoft.com/mapi/proptag/0x3a1c001f\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:othermobile\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:callbackphone\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:pager\" LIKE '%{0}' OR " +
                                                "\"http://schemas.microsoft.com/mapi/proptag/0x3a1d001f\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:secretaryphone\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:otherTelephone\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:organizationmainphone\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:telexnumber\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:internationalisdnnumber\" LIKE '%{0}' OR " +
                                                "\"urn:schemas:contacts:ttytddphone\" LIKE '%{0}' OR " + 

                                                "\"http://schemas.microsoft.com/mapi/proptag/0x3a1a001f\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:officetelephonenumber\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:office2telephonenumber\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:homePhone\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:homephone2\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:facsimiletelephonenumber\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:homefax\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:otherfax\" = 'skype:{1}' OR " +
                                                "\"http://schemas.microsoft.com/mapi/proptag/0x3a1c001f\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:othermobile\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:callbackphone\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:pager\" = 'skype:{1}' OR " +
                                                "\"http://schemas.microsoft.com/mapi/proptag/0x3a1d001f\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:secretaryphone\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:otherTelephone\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:organizationmainphone\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:telexnumber\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:internationalisdnnumber\" = 'skype:{1}' OR " +
                                                "\"urn:schemas:contacts:ttytddphone\" = 'skype:{1}'", getLastDigits(contactNumber, likeCriteriaLength).Replace("'", "''"), contactNumber.Replace("'", "''"));

            // The query only narrows the candidates, because stored values still hold their
            // formatting; the loop below decides the match.
            var filteredItems = folder.Items.Restrict(filter);
            foreach (var item in filteredItems)
            {
                if (item is ContactItem)
                {
                    var contact = item as ContactItem;
                    // Checks the contact's own phone properties, stripping each to digits and dial
                    // characters before calling telephoneMatches; a "skype:" entry must equal
                    // "skype:" plus the full number, ignoring case.
                    foreach (var number in new string[] { contact.AssistantTelephoneNumber, contact.Business2TelephoneNumber, contact.BusinessFaxNumber, 
                                                            contact.BusinessTelephoneNumber, contact.CallbackTelephoneNumber, contact.CarTelephoneNumber, 
                                                            contact.CompanyMainTelephoneNumber, contact.Home2TelephoneNumber,contact.HomeFaxNumber, 
                                                            contact.HomeTelephoneNumber, contact.MobileTelephoneNumber, contact.OtherFaxNumber, 
                                                            contact.OtherTelephoneNumber, contact.PrimaryTelephoneNumber, contact.RadioTelephoneNumber,
                                                            contact.TelexNumber, contact.TTYTDDTelephoneNumber })
                    {
                        if (!string.IsNullOrEmpty(number))
                            if (number.Equals("skype:" + contactNumber, StringComparison.InvariantCultureIgnoreCase) || telephoneMatches(contactNumber, stripNonDigits(number)))
                                return contact;
                    }
                }
                // Releases the COM reference of each examined item that is not returned, rather
                // than leaving it to garbage collection; the returned contact stays alive for the
                // caller.
                if (System.Runtime.InteropServices.Marshal.IsComObject(item))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
            }

            return null;
        }

        /// <summary>
        /// Depth-first search of the folder tree for an exact FullFolderPath match. It checks each
        /// folder before its subfolders, does not descend into folders that have no subfolders, and
        /// returns the first hit or null.
        /// </summary>
        private MAPIFolder getFolderFromPath(Folders folders, string path)
        {
            foreach (MAPIFolder folder in folders)
            {
                if (folder.FullFolderPath == path)
                    return folder;

                if (folder.Folders.Count > 0)
                {
                    var subFolder = getFolderFromPath(folder.Folders, path);
                    if (subFolder != null)
                        return subFolder;
                }
            }

            return null;
        }

        /// <summary>
        /// Tries every listed folder with the four-character suffix before any with the
        /// two-character one, so a tighter hit in a later folder wins over a looser hit in an
        /// earlier one. An empty list returns null.
        /// </summary>
        private ContactItem findOutlookContact(string contactNumber, List<ContactFolder> contactFolderList)
        {
            var outlookNamespace = OutlookAddinInstance.Application.GetNamespace("MAPI");

            // Runs twice, with 4 and then 2: a stored "555 12 34" fails LIKE '%1234' because of
            // the space but passes LIKE '%34', and the check in code then confirms it against
            // "5551234".
            for (int likecriteriaLength=4;likecriteriaLength>1;likecriteriaLength-=2)
            {
                foreach (ContactFolder contactFolder in contactFolderList)
                {
                    // Entry and store IDs locate the folder directly; a folder recorded without
                    // both is found by walking every store for its path. Folders are resolved
                    // again on each pass.
                    var folder = string.IsNullOrEmpty(contactFolder.EntryId) || string.IsNullOrEmpty(contactFolder.StoreId) ?
                                        getFolderFromPath(outlookNamespace.Folders, contactFolder.Path) :
                                        outlookNamespace.GetFolderFromID(contactFolder.EntryId, contactFolder.StoreId);

                    // A folder that cannot be found aborts the whole search with a localized error
                    // naming its path; the search does not skip to the next folder.
                    if (folder == null)
                        throw new ApplicationException(string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Error.FolderNotFound"), contactFolder.Path));

                    var contact = findOutlookContact(folder, likecriteriaLength, contactNumber);
                    if (contact != null)
                        return contact;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds the folder first if its default item type is contact and then recurses into its
        /// subfolders, so the list comes out in pre-order. A failure while reading a folder is
        /// swallowed and skips the rest of that folder and its subtree, while everything collected
        /// so far is kept.
        /// </summary>
        private void fillContactFolderList (MAPIFolder folder, ref List<ContactFolder> contactFolderList)
        {
            try
            {
                if (folder.DefaultItemType == OlItemType.olContactItem)
                    contactFolderList.Add(new ContactFolder(folder.FullFolderPath, folder.EntryID, folder.StoreID));

                foreach (MAPIFolder subfolder in folder.Folders)
                    fillContactFolderList(subfolder, ref contactFolderList);
            }
            catch (Exception)
            { }          
        }

        /// <summary>
        /// Resolves the folder the same way the search does, adds a new contact with the number as
        /// its business phone, and shows the form non-modally; the contact is not saved here.
        /// </summary>
        private void createContactRecord(string contactNumber, ContactFolder contactFolder)
        {
            var outlookNamespace = OutlookAddinInstance.Application.GetNamespace("MAPI");

            var folder = string.IsNullOrEmpty(contactFolder.EntryId) || string.IsNullOrEmpty(contactFolder.StoreId) ?
                                getFolderFromPath(outlookNamespace.Folders, contactFolder.Path) :
                                outlookNamespace.GetFolderFromID(contactFolder.EntryId, contactFolder.StoreId);

            if (folder == null)
                throw new ApplicationException(string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Error.FolderNotFound"), contactFolder.Path));

            var contactItem = folder.Items.Add(OlItemType.olContactItem) as ContactItem;
            contactItem.BusinessTelephoneNumber = contactNumber;
            contactItem.Display(false);
        }

        /// <summary>
        /// Thread-pool callback queued by ShowContactRecord; state is a CreateContactInfo.
        /// </summary>
        private void createContactRecord(object state)
        {
            try
            {
                var contactInfo = state as CreateContactInfo;

                // The first folder is used when it is the only one or when the setting is exactly
                // "False", its default; any other value, such as "false", shows the dialog
                // whenever there are several folders. An empty list throws here and ends in the
                // error box.
                if (contactInfo.ContactFolderList.Count == 1 || configurationManager.GetValue("Microsoft Outlook Add-in", "ShowFolderSelectionDialog", "False") == "False")
                    createContactRecord(contactInfo.ContactNumber, contactInfo.ContactFolderList[0]);
                else
                {
                    var folderSelectionDialog = new ContactFolderSelectionForm(contactInfo.ContactFolderList, contactInfo.ContactNumber);
                    // Cancelling the dialog creates nothing.
                    if (folderSelectionDialog.ShowDialog() == DialogResult.OK)
                        createContactRecord(contactInfo.ContactNumber, folderSelectionDialog.SelectedFolder);
                }
            }
            catch (Exception ex)
            {
                // Every failure is shown in a message box and does not escape the method, because
                // an unhandled exception on a thread-pool thread ends the process.
                MessageBox.Show(string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.Error.CreatingContactRecord"), ex.Message), "BRIVOLIA Outlook Addin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region IOutlookServiceProvider Members

        /// <summary>
        /// Collects every contact folder of every store in the MAPI namespace, each with its path,
        /// entry ID and store ID.
        /// </summary>
        public List<ContactFolder> GetContactFolderList()
        {
            var contactFolderList = new List<ContactFolder>();

            var outlookNamespace = OutlookAddinInstance.Application.GetNamespace("MAPI");
            foreach (MAPIFolder rootFolder in outlookNamespace.Folders)
                fillContactFolderList(rootFolder, ref contactFolderList);

            return contactFolderList;
        }

        /// <summary>
        /// Opens the matching contact's form. When no contact matches and ShowNewContactInOutlook
        /// is "True", its default, it queues contact creation so that this call returns without
        /// waiting for the dialog or the new form. Errors from the search, such as a missing
        /// folder, reach the caller.
        /// </summary>
        public void ShowContactRecord(string contactNumber, List<ContactFolder> contactFolderList)
        {
            var contactItem = findOutlookContact(contactNumber, contactFolderList);
            if (contactItem != null)
                contactItem.Display(false);
            else if (configurationManager.GetValue("Microsoft Outlook Add-in", "ShowNewContactInOutlook", "True") == "True")
            {
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(createContactRecord), new CreateContactInfo(contactNumber, contactFolderList));
            }
        }

        /// <summary>
        /// Closes the matching contact and lets Outlook prompt to save changes; does nothing when
        /// no contact matches.
        /// </summary>
        public void HideContactRecord(string contactNumber, List<ContactFolder> contactFolderList)
        {
            var contactItem = findOutlookContact(contactNumber, contactFolderList);
            if (contactItem != null)
                contactItem.Close(OlInspectorClose.olPromptForSave);
        }

        /// <summary>
        /// Logs a call only for a known contact; an unmatched number records nothing.
        /// </summary>
        public void StoreCallInformation(string contactNumber, DateTime startDt, DateTime endDt, bool isInbound, bool isAnswered, List<ContactFolder> contactFolderList)
        {
            var contactItem = findOutlookContact(contactNumber, contactFolderList);
            if (contactItem != null)
            {
                JournalItem journalItem = (JournalItem)OutlookAddinInstance.Application.CreateItem(OlItemType.olJournalItem);
                journalItem.Start = startDt;
                journalItem.End = endDt;
                journalItem.Links.Add(contactItem);

                // One of four localized subjects is chosen by direction and by whether the call
                // was answered; for example, an inbound call that was not answered uses
                // MissedInboundCallText. Each subject gets the contact's full name, company name
                // and the number as {0}, {1} and {2}.
                if (isInbound)
                {
                    if (isAnswered)
                        journalItem.Subject = string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Journal.InboundCallText"), contactItem.FullName, contactItem.CompanyName, contactNumber);
                    else
                        journalItem.Subject = string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Journal.MissedInboundCallText"), contactItem.FullName, contactItem.CompanyName, contactNumber);
                }
                else
                {
                    if (isAnswered)
                        journalItem.Subject = string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Journal.OutboundCallText"), contactItem.FullName, contactItem.CompanyName, contactNumber);
                    else
                        journalItem.Subject = string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Journal.NotAnweredOutboundCallText"), contactItem.FullName, contactItem.CompanyName, contactNumber);
                }

                journalItem.Save();
            }
        }
        #endregion        
    }
}
