/*
 * Serves phone-number lookups against Outlook contacts through IOutlookServiceProvider, using a
 * static Outlook application and configuration that must be set before any call. Contact folders
 * are gathered by walking every store recursively. Each lookup resolves the chosen folders by
 * entry and store id, or by path when an id is missing, and narrows each folder with a DASL
 * restriction on trailing characters before checking every phone field of each candidate exactly.
 * A found contact is shown, closed, or linked to a new journal entry describing the call. When
 * showing finds nothing, a new contact may be created on a thread-pool thread, optionally after a
 * folder-selection dialog.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using SOLLAVEX.CRM;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain use an instance
    /// by reference rather than a copy.
    /// </summary>
    public class OutlookServiceProvider : MarshalByRefObject, IOutlookServiceProvider
    {
        /// <summary>
        /// Every lookup, contact creation and journal entry goes through this instance, so it must
        /// be assigned before any public member runs.
        /// </summary>
        internal static DalvaLia.ThisApplication OutlookAddinInstance;
        /// <summary>
        /// Queried on every match and creation rather than cached here; it too must be assigned
        /// before use.
        /// </summary>
        internal static SOLLAVEX.CRM.ConfigurationManager configurationManager;

        /// <summary>
        /// Keeps digits and the dial characters +, # and *; for example "+31 (0)6-1234" becomes
        /// "+31061234", and empty input gives an empty string.
        /// </summary>
        private string stripNonDigits(string input)
        {
            System.Text.StringBuilder output = new System.Text.StringBuilder();
            foreach (char c in input)
                if (Char.IsDigit(c) || c == '+' || c == '#' || c == '*')
                    output.Append(c);
            return output.ToString();
        }

        private bool telephoneMatches(string contactNumber, string telephone)
        {
            // The stored limit is floored at 5, so a configured 3 still compares 5 trailing
            // digits; a value that is not an integer falls back to 7.
            int maxCompareLenght;
            if (!int.TryParse(configurationManager.GetValue("Microsoft Outlook Add-in", "MaxCompareLength", "7"), out maxCompareLenght))
                maxCompareLenght = 7;
            if (maxCompareLenght < 5)
                maxCompareLenght = 5;

            // An empty stored number never matches. A searched number no longer than the limit
            // must equal the stored digits exactly; a longer one must end with the stored number's
            // last limit characters. With limit 7, searching 0612345678 against stored
            // +31612345678 compares the tail 2345678 and matches.
            return string.IsNullOrEmpty(telephone) ? false :
                contactNumber.Length <= maxCompareLenght ? contactNumber == telephone : contactNumber.EndsWith(telephone.Length > maxCompareLenght ? telephone.Substring(telephone.Length - maxCompareLenght) : telephone);
        }

        private string getLastDigits(string strippedContactNumber, int length)
        {
            // Returns the last length characters, or the whole string when it is not longer:
            // ("0612345678", 4) gives "5678", and ("12", 4) gives "12".
            return strippedContactNumber.Length <= length ? strippedContactNumber : strippedContactNumber.Substring(strippedContactNumber.Length - length);
        }

        private Outlook.ContactItem findOutlookContact(
            Outlook.MAPIFolder folder,
            int likeCriteriaLength,
            string contactNumber)
        {
            // The LIKE '%…' clauses pre-filter items whose phone fields end with the last
            // likeCriteriaLength characters; the equality clauses catch fields stored as skype:
            // followed by the full number. Single quotes are doubled so values stay inside the SQL
            // string literals.
            string filterText = string.Format(@"@SQL=" +
                "\"http://schemas.microsoft.com/mapi/proptag/0x3a1a001f\" LIKE '%{0}' OR " +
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
                //skype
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
                "\"urn:schemas:contacts:ttytddphone\" = 'skype:{1}'",
                getLastDigits(contactNumber, likeCriteriaLength).Replace("'", "''"),
                contactNumber.Replace("'", "''"));

            // Restrict only narrows the candidates; each one is still checked exactly below,
            // because a short tail can match unrelated numbers.
            Outlook.Items resultSet = folder.Items.Restrict(filterText);
            foreach (object item in resultSet)
            {
                if (item is Outlook.ContactItem)
                {
                    Outlook.ContactItem contactItem = item as Outlook.ContactItem;
                    // Each telephone property of the candidate is tried; a match is either a
                    // case-insensitive skype: equality or a trailing-digit match through
                    // telephoneMatches.
                    foreach (string contactItemTelephoneNumber in new string[] {
                        contactItem.AssistantTelephoneNumber,
                        contactItem.Business2TelephoneNumber,
                        contactItem.BusinessFaxNumber,
                        contactItem.BusinessTelephoneNumber,
                        contactItem.CallbackTelephoneNumber,
                        contactItem.CarTelephoneNumber,
                        contactItem.CompanyMainTelephoneNumber,
                        contactItem.Home2TelephoneNumber,
                        contactItem.HomeFaxNumber,
                        contactItem.HomeTelephoneNumber,
                        contactItem.MobileTelephoneNumber,
                        contactItem.OtherFaxNumber,
                        contactItem.OtherTelephoneNumber,
                        contactItem.PrimaryTelephoneNumber,
                        contactItem.RadioTelephoneNumber,
                        contactItem.TelexNumber,
                        contactItem.TTYTDDTelephoneNumber})
                    {
                        // Only the stored number is stripped; the searched number is compared as
                        // passed in.
                        if (!string.IsNullOrEmpty(contactItemTelephoneNumber) &&
                            (
                                contactItemTelephoneNumber.Equals("skype:" + contactNumber, StringComparison.InvariantCultureIgnoreCase) ||
                                telephoneMatches(contactNumber, stripNonDigits(contactItemTelephoneNumber)) == true
                            ))
                        {
                            // The first matching contact is returned at once, without scanning the
                            // rest of the result set.
                            return contactItem;
                        }
                    }
                }

                // Release COM object
                if (Marshal.IsComObject(item))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
            }
            return null;
        }

        /// <summary>
        /// Depth-first search: a folder's subfolders are searched before its next sibling, and the
        /// first folder whose FullFolderPath equals path exactly is returned, or null when none
        /// does.
        /// </summary>
        private Outlook.MAPIFolder getFolderFromPath(Outlook.Folders folders, string path)
        {
            foreach (Outlook.MAPIFolder folder in folders)
            {
                if (folder.FullFolderPath == path)
                    return folder;

                if (folder.Folders.Count > 0)
                {
                    Outlook.MAPIFolder foundFolder = getFolderFromPath(folder.Folders, path);
                    if (foundFolder != null)
                        return foundFolder;
                }
            }
            return null;
        }

        private Outlook.ContactItem findOutlookContact(string contactNumber, List<ContactFolder> contactFolderList)
        {
            Outlook.NameSpace outlookNameSpace = OutlookAddinInstance.GetNamespace("MAPI");

            // Two passes over all folders: the first restricts on the last 4 characters, the
            // second on the last 2, a looser filter that lets more candidates reach the exact
            // check; the loop ends when the length drops to 0.
            for (int likeCriteriaLength = 4; likeCriteriaLength > 1; likeCriteriaLength -= 2)
            {
                foreach (ContactFolder contactFolder in contactFolderList)
                {
                    // Stored ids are preferred; the path search is used only when either id is
                    // empty.
                    Outlook.MAPIFolder folder = string.IsNullOrEmpty(contactFolder.EntryId) || string.IsNullOrEmpty(contactFolder.StoreId) ?
                        getFolderFromPath(outlookNameSpace.Folders, contactFolder.Path) :
                        outlookNameSpace.GetFolderFromID(contactFolder.EntryId, contactFolder.StoreId);

                    // A folder that cannot be resolved aborts the whole lookup with a localized
                    // error naming its path, rather than moving on to the next folder.
                    if (folder == null)
                        throw new ApplicationException(
                            string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Error.FolderNotFound"),
                                contactFolder.Path));

                    // The first folder in the list that yields a match wins, so list order sets
                    // precedence within each pass.
                    Outlook.ContactItem contactItem = findOutlookContact(folder, likeCriteriaLength, contactNumber);
                    if (contactItem != null)
                        return contactItem;
                }
            }

            return null;
        }

        private void fillContactFolderList(Outlook.MAPIFolder folder, ref List<ContactFolder> contactFolderList)
        {
            try
            {
                // Adds the folder itself when its default item type is contact, then recurses into
                // every subfolder. An exception in a folder silently ends that folder's branch
                // while its siblings are still visited.
                if (folder.DefaultItemType == Outlook.OlItemType.olContactItem)
                    contactFolderList.Add(new ContactFolder(folder.FullFolderPath, folder.EntryID, folder.StoreID));

                foreach (Outlook.MAPIFolder subFolder in folder.Folders)
                    fillContactFolderList(subFolder, ref contactFolderList);
            }
            catch (Exception)
            {
            }
        }

        private void createContactRecord(string contactNumber, ContactFolder contactFolder)
        {
            Outlook.NameSpace outlookNameSpace = OutlookAddinInstance.GetNamespace("MAPI");
            Outlook.MAPIFolder folder = string.IsNullOrEmpty(contactFolder.EntryId) || string.IsNullOrEmpty(contactFolder.StoreId) ?
                getFolderFromPath(outlookNameSpace.Folders, contactFolder.Path) :
                outlookNameSpace.GetFolderFromID(contactFolder.EntryId, contactFolder.StoreId);

            if (folder == null)
                throw new ApplicationException(
                    string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Error.FolderNotFound"),
                        contactFolder.Path));

            // The new contact carries the number as its business phone and is shown non-modally;
            // it is not saved here.
            Outlook.ContactItem contactItem = folder.Items.Add(Outlook.OlItemType.olContactItem) as Outlook.ContactItem;
            contactItem.BusinessTelephoneNumber = contactNumber;
            contactItem.Display(false);
        }

        /// <summary>
        /// Runs on a thread-pool thread queued by ShowContactRecord, so any failure is shown in a
        /// message box instead of reaching the caller.
        /// </summary>
        private void createContactRecord(object state)
        {
            try
            {
                CreateContactInfo cci = state as CreateContactInfo;

                // The first folder is used when the list has exactly one entry, or when
                // ShowFolderSelectionDialog is exactly "False", its default; any other value shows
                // the selection dialog. An empty list with the default setting fails on index 0
                // and ends in the error message box.
                if (cci.ContactFolderList.Count == 1 ||
                    configurationManager.GetValue("Microsoft Outlook Add-in", "ShowFolderSelectionDialog", "False") == "False")
                    createContactRecord(cci.ContactNumber, cci.ContactFolderList[0]);
                else
                {
                    ContactFolderSelectionForm folderSelectionForm = new ContactFolderSelectionForm(cci.ContactFolderList, cci.ContactNumber);
                    // Cancelling the dialog creates nothing.
                    if (folderSelectionForm.ShowDialog() == DialogResult.OK)
                        createContactRecord(cci.ContactNumber, folderSelectionForm.SelectedFolder);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookAddin.Error.CreatingContactRecord"), ex.Message),
                    "BRIVOLIA Outlook Addin", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region IOutlookServiceProvider Members

        /// <summary>
        /// Starts the recursive walk at each top-level store folder; each entry keeps path, entry
        /// id and store id so later lookups can resolve folders by id.
        /// </summary>
        public List<ContactFolder> GetContactFolderList()
        {
            List<ContactFolder> contactFolderList = new List<ContactFolder>();
            Outlook.NameSpace outlookNameSpace = OutlookAddinInstance.GetNamespace("MAPI");
            foreach (Outlook.MAPIFolder folder in outlookNameSpace.Folders)
                fillContactFolderList(folder, ref contactFolderList);

            return contactFolderList;
        }

        public void ShowContactRecord(string contactNumber, List<ContactFolder> contactFolderList)
        {
            Outlook.ContactItem contactItem = findOutlookContact(contactNumber, contactFolderList);
            if (contactItem != null)
                contactItem.Display(false);
            else
            {
                // Creation is queued only when ShowNewContactInOutlook is exactly "True", its
                // default; this call returns before the new contact or any folder dialog appears.
                if (configurationManager.GetValue("Microsoft Outlook Add-in", "ShowNewContactInOutlook", "True") == "True")
                    ThreadPool.QueueUserWorkItem(new WaitCallback(createContactRecord), new CreateContactInfo(contactNumber, contactFolderList));
            }
        }

        public void HideContactRecord(string contactNumber, List<ContactFolder> contactFolderList)
        {
            Outlook.ContactItem contactItem = findOutlookContact(contactNumber, contactFolderList);
            // Closes the contact's window with a save prompt; nothing happens when no contact
            // matches.
            contactItem?.Close(Outlook.OlInspectorClose.olPromptForSave);
        }

        public void StoreCallInformation(string contactNumber, DateTime startDt, DateTime endDt, bool isInbound, bool isAnswered, List<ContactFolder> contactFolderList)
        {
            Outlook.ContactItem contactItem = findOutlookContact(contactNumber, contactFolderList);
            // Call information is recorded only for a number that matches a contact; an unknown
            // number produces no journal entry.
            if (contactItem != null)
            {
                Outlook.JournalItem journalItem = OutlookAddinInstance.CreateItem(Outlook.OlItemType.olJournalItem) as Outlook.JournalItem;

                journalItem.Start = startDt;
                journalItem.End = endDt;
                // The link attaches the journal entry to the matched contact.
                journalItem.Links.Add(contactItem);

                // One of four localized formats is chosen by call direction and whether the call
                // was answered; each receives FullName, CompanyName and the number as arguments 0,
                // 1 and 2.
                if (isInbound)
                    if (isAnswered)
                        journalItem.Subject = string.Format(
                            LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Journal.InboundCallText"),
                            contactItem.FullName,
                            contactItem.CompanyName,
                            contactNumber);
                    else
                        journalItem.Subject = string.Format(
                            LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Journal.MissedInboundCallText"),
                            contactItem.FullName,
                            contactItem.CompanyName,
                            contactNumber);
                else
                    if (isAnswered)
                    journalItem.Subject = string.Format(
                        LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Journal.OutboundCallText"),
                        contactItem.FullName, contactItem.CompanyName,
                        contactNumber);
                else
                    journalItem.Subject = string.Format(
                        LocalizedResourceManager.GetString("Microsoft Outlook Integration", "OutlookServiceProvider.Journal.NotAnweredOutboundCallText"),
                        contactItem.FullName,
                        contactItem.CompanyName,
                        contactNumber);

                // Nothing is persisted before this Save, so an exception while formatting the
                // subject leaves the journal entry unsaved.
                journalItem.Save();
            }
        }

        #endregion
    }
}
