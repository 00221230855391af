using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;
using SOLLAVEX.CRM;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Deriving from MarshalByRefObject means callers in another AppDomain reach this object
    /// through a proxy while the Outlook objects stay in the add-in's domain.
    /// </summary>
    public class OutlookServiceProvider: MarshalByRefObject, IOutlookServiceProvider
    {
        /// <summary>
        /// Both statics must be assigned before any interface method is called; every lookup reads
        /// them without a null check.
        /// </summary>
#if OUTLOOK2003_2007
        // Built into the 2003/2007 add-in (001) as well, whose add-in class is ObraNex.ThisApplication.
        internal static ObraNex.ThisApplication OutlookAddinInstance;
#else
        internal static _BRIVOLIA_Assistant_Microsoft_Outlook_2010_Addin.ThisAddIn OutlookAddinInstance;
#endif
        internal static ConfigurationManager configurationManager;

        /// <summary>
        /// Keeps digits plus '+', '#' and '*', e.g. "+1 (555) 010-9999" becomes "+15550109999".
        /// Empty input gives an empty string.
        /// </summary>
        private string stripNonDigits(string input)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in input)
            {
                if (Char.IsDigit(ch) || (ch == '+') || (ch == '#') || (ch == '*'))
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Suffix match: the searched number must end with the last maxCompareLen characters of the
        /// stored number. With the default 7 digits, the stored "+15550109999" gives "0109999", so
        /// "5550109999" matches. A stored number shorter than the limit must appear whole at the
        /// end.
        /// </summary>
        private bool telephoneMatches(string contactNumber, string telephone)
        {
            // Read on every comparison, so a settings change applies at once. A non-numeric value
            // falls back to 7. Values below 5 are raised to 5.
            int maxCompareLen;
            if (!int.TryParse(configurationManager.GetValue("Microsoft Outlook Add-in", "MaxCompareLength", "7"), out maxCompareLen)) maxCompareLen = 7;
            if (maxCompareLen < 5) maxCompareLen = 5;

            return contactNumber.EndsWith(telephone.Length > maxCompareLen ? telephone.Substring(telephone.Length - maxCompareLen) : telephone);
        }

        /// <summary>
        /// Returns the contact photo as Base64, or an empty string when there is none. Only the
        /// first attachment named ContactPicture.jpg is used.
        /// </summary>
        private string getBase64EncodedContactPicture(ContactItem contact)
        {
            if (contact.HasPicture)
            {
                // first, save picture to the TEMP folder
                // TEMP is a Windows variable; elsewhere the system's temporary folder is used.
                string tempFolder = Environment.GetEnvironmentVariable("TEMP") ?? Path.GetTempPath();
                foreach (Attachment attachment in contact.Attachments)
                {
                    if (attachment.FileName == "ContactPicture.jpg")
                    {
                        // The temp file is named by EntryID so photos of different contacts do not
                        // collide. The finally block removes it even when the read throws.
                        string filePath = Path.Combine(tempFolder, String.Concat(contact.EntryID, ".jpg"));
                        try
                        {
                            attachment.SaveAsFile(filePath);
                            using (FileStream fs = new FileStream(filePath, FileMode.Open))
                            {
                                byte[] buffer = new byte[fs.Length];
                                fs.Read(buffer, 0, buffer.Length);
                                return Convert.ToBase64String(buffer);
                            }
                        }
                        finally
                        {
                            if (File.Exists(filePath)) File.Delete(filePath);
                        }
                    }
                }
            }
            return String.Empty;
        }
        /// <summary>
        /// Checks run in this order, so a number stored in both a business and a mobile field is
        /// reported as Company. Comparison is exact against the raw field text, which is what
        /// findOutlookContact returns.
        /// </summary>
        private PhoneTypes getPhoneType(string telephone, ContactItem contact)
        {
            if ((telephone == contact.AssistantTelephoneNumber) ||
                (telephone == contact.Business2TelephoneNumber) ||
                (telephone == contact.BusinessFaxNumber) ||
                (telephone == contact.BusinessTelephoneNumber) ||
                (telephone == contact.CompanyMainTelephoneNumber) ||
                (telephone == contact.PrimaryTelephoneNumber))
            {
                return PhoneTypes.Company;
            }
            if ((telephone == contact.CarTelephoneNumber) ||
                (telephone == contact.MobileTelephoneNumber) ||
                (telephone == contact.RadioTelephoneNumber) ||
                (telephone == contact.TelexNumber))
            {
                return PhoneTypes.Cellular;
            }
            if ((telephone == contact.Home2TelephoneNumber) ||
                (telephone == contact.HomeFaxNumber) ||
                (telephone == contact.HomeTelephoneNumber))
            {
                return PhoneTypes.Home;
            }
            // Callback, other, other-fax and TTY/TDD numbers, and any number not found, end up
            // here.
            return PhoneTypes.Other;
        }
        /// <summary>
        /// getLastDigits("5550109999", 4) gives "9999". Strings no longer than length are returned
        /// unchanged.
        /// </summary>
        private string getLastDigits(string strippedContactNumber, int length)
        {
            if (strippedContactNumber.Length <= length) return strippedContactNumber;
            return strippedContactNumber.Substring(strippedContactNumber.Length - length);
        }
        /// <summary>
        /// Doubles single quotes so the value stays inside a DASL string literal, e.g. O'Brien
        /// becomes O''Brien. Null stays null.
        /// </summary>
        private string escapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Restrict only narrows the candidates. Every hit is then checked again below against its
        /// stored fields. Exact mode needs a field equal to the number. The other mode accepts a
        /// field ending in the last likeCriteriaLength characters, or equal to "skype:" plus the
        /// number.
        /// </summary>
        private ContactItem findOutlookContact(MAPIFolder folder, int likeCriteriaLength, string contactNumber, bool exactMatch, string firstName, string lastName, ref string contactTelephone)
        {
            string filter = exactMatch ? String.Format(
                "@SQL=\"http://schemas.microsoft.com/mapi/proptag/0x3a1a001f\" = '{0}' OR " +
                "\"urn:schemas:contacts:officetelephonenumber\" = '{0}' OR " +
                "\"urn:schemas:contacts:office2telephonenumber\" = '{0}' OR " +
                "\"urn:schemas:contacts:homePhone\" = '{0}' OR " +
                "\"urn:schemas:contacts:homephone2\" = '{0}' OR " +
                "\"http://schemas.microsoft.com/mapi/proptag/0x3a1c001f\" = '{0}' OR " +
                "\"urn:schemas:contacts:othermobile\" = '{0}' OR " +
                "\"urn:schemas:contacts:callbackphone\" = '{0}' OR " +
                "\"urn:schemas:contacts:pager\" = '{0}' OR " +
                "\"http://schemas.microsoft.com/mapi/proptag/0x3a1d001f\" = '{0}' OR " +
                "\"urn:schemas:contacts:secretaryphone\" = '{0}' OR " +
                "\"urn:schemas:contacts:otherTelephone\" = '{0}' OR " +
                "\"urn:schemas:contacts:organizationmainphone\" = '{0}' OR " +
                "\"urn:schemas:contacts:telexnumber\" = '{0}' OR " +
                "\"urn:schemas:contacts:internationalisdnnumber\" = '{0}' OR " +
                "\"urn:schemas:contacts:ttytddphone\" = '{0}'"
                , escapeFilterValue(contactNumber)) :
                String.Format(
                "@SQL=\"http://schemas.microsoft.com/mapi/proptag/0x3a1a001f\" LIKE '%{0}' OR " +
                "\"urn:schemas:contacts:officetelephonenumber\" LIKE '%{0}' OR " +
                "\"urn:schemas:contacts:office2telephonenumber\" LIKE '%{0}' OR " +
                "\"urn:schemas:contacts:homePhone\" LIKE '%{0}' OR " +
                "\"urn:schemas:contacts:homephone2\" LIKE '%{0}' OR " +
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
                "\"urn:schemas:contacts:ttytddphone\" = 'skype:{1}'"
                , escapeFilterValue(getLastDigits(contactNumber, likeCriteriaLength)), escapeFilterValue(contactNumber));
            Microsoft.Office.Interop.Outlook.Items outlookItems = folder.Items.Restrict(filter);
            foreach (object item in outlookItems)
            {
                if (item is ContactItem)
                {
                    ContactItem contact = item as ContactItem;
                    // An empty first or last name matches any name. Otherwise comparison is exact
                    // and case-sensitive.
                    if (String.IsNullOrEmpty(firstName) || contact.FirstName == firstName)
                    {
                        if (String.IsNullOrEmpty(lastName) || contact.LastName == lastName)
                        {
                            string[] phoneNumbers = new string[] { contact.AssistantTelephoneNumber,
                                                                    contact.Business2TelephoneNumber,
                                                                    contact.BusinessFaxNumber,
                                                                    contact.BusinessTelephoneNumber,
                                                                    contact.CallbackTelephoneNumber,
                                                                    contact.CarTelephoneNumber,
                                                                    contact.CompanyMainTelephoneNumber,
                                                                    contact.Home2TelephoneNumber,
                                                                    contact.HomeFaxNumber,
                                                                    contact.HomeTelephoneNumber,
                                                                    contact.MobileTelephoneNumber,
                                                                    contact.OtherFaxNumber,
                                                                    contact.OtherTelephoneNumber,
                                                                    contact.PrimaryTelephoneNumber,
                                                                    contact.RadioTelephoneNumber,
                                                                    contact.TelexNumber,
                                                                    contact.TTYTDDTelephoneNumber
                            };
                            foreach (string phoneNumber in phoneNumbers)
                            {
                                if (!String.IsNullOrEmpty(phoneNumber))
                                {
                                    if (exactMatch)
                                    {
                                        if (contactNumber == phoneNumber)
                                        {
                                            contactTelephone = phoneNumber;
                                            return contact;
                                        }
                                    }
                                    else if (phoneNumber.Equals("skype:" + contactNumber, StringComparison.InvariantCultureIgnoreCase) || telephoneMatches(contactNumber, stripNonDigits(phoneNumber)))
                                    {
                                        contactTelephone = phoneNumber;
                                        return contact;
                                    }
                                }
                            }
                        }
                    }
                }
                // Only items that were not returned are released here. A matched contact reaches
                // the caller still referenced.
                if (Marshal.IsComObject(item))
                    Marshal.ReleaseComObject(item);
            }
            return null;
        }
        /// <summary>
        /// Depth-first search on FullFolderPath; the first folder with that path wins. Returns null
        /// when none matches.
        /// </summary>
        private MAPIFolder getFolderFromPath(Folders folders, string path)
        {
            foreach (MAPIFolder folder in folders)
            {
                if (folder.FullFolderPath == path) return folder;
                if (folder.Folders.Count > 0)
                {
                    MAPIFolder subFolder = getFolderFromPath(folder.Folders, path);
                    if (subFolder != null) return subFolder;
                }
            }
            return null;
        }
        private ContactItem findOutlookContact(string contactNumber, bool exactMatch, List<ContactFolder> contactFolderList, string firstName, string lastName, out string contactTelephone)
        {
            // Stays empty when no contact is found.
            contactTelephone = String.Empty;
            NameSpace outlookNamespace = OutlookAddinInstance.Application.GetNamespace("MAPI");
                
            // In non-exact mode this runs twice: first on a 4-character suffix across all folders,
            // then on a 2-character suffix. Exact mode runs once (4 drops to 0). List order sets
            // which folder wins.
            for (int likeCriteria = 4;likeCriteria > 1; likeCriteria = likeCriteria - (exactMatch ? 4 : 2))
            {
                foreach (var contactFolder in contactFolderList)
                {
                    // Entry and store IDs are used when both are present; otherwise the folder is
                    // located by its display path.
                    MAPIFolder folder = String.IsNullOrEmpty(contactFolder.EntryId) || String.IsNullOrEmpty(contactFolder.StoreId) ?
                        getFolderFromPath(outlookNamespace.Folders, contactFolder.Path) : outlookNamespace.GetFolderFromID(contactFolder.EntryId, contactFolder.StoreId);
                    // A single unresolvable folder aborts the whole search, even if later folders
                    // would match.
                    if (folder == null) throw new ApplicationException(String.Format(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookServiceProvider.Error.FolderNotFound"), contactFolder.Path));
                    ContactItem contact = findOutlookContact(folder, likeCriteria, contactNumber, exactMatch, firstName, lastName, ref contactTelephone);
                    if (contact != null) return contact;
                }
            }
            return null;
        }
        /// <summary>
        /// Adds every folder whose default item type is contacts, recursing into subfolders. Any
        /// exception is swallowed, which skips that folder's remaining subtree without failing the
        /// whole listing.
        /// </summary>
        private void fillContactFolderList(MAPIFolder folder, ref List<ContactFolder> contactFolderList)
        {
            try
            {
                if (folder.DefaultItemType == OlItemType.olContactItem)
                {
                    contactFolderList.Add(new ContactFolder(folder.FullFolderPath, folder.EntryID, folder.StoreID));
                }
                foreach (MAPIFolder subFolder in folder.Folders)
                {
                    fillContactFolderList(subFolder, ref contactFolderList);
                }
            }
            catch (System.Exception)
            {
            }
        }

        #region IOutlookServiceProvider Members

        public List<ContactFolder> GetContactFolderList()
        {
            List<ContactFolder> contactFolderList = new List<ContactFolder>();
            NameSpace outlookNamespace = OutlookAddinInstance.Application.GetNamespace("MAPI");
            // Each top-level folder is the root of one store, so this covers every open store.
            foreach (MAPIFolder folder in outlookNamespace.Folders)
            {
                fillContactFolderList(folder, ref contactFolderList);
            }
            return contactFolderList;
        }
        /// <summary>
        /// No name filter is applied. The address is joined as "street - city - country", and empty
        /// parts still leave their separators. Returns null when nothing matches.
        /// </summary>
        public Contact GetContactInformation(string contactNumber, bool exactMatch, List<ContactFolder> contactFolderList)
        {
            string contactTelephone;
            ContactItem contact = this.findOutlookContact(contactNumber, exactMatch, contactFolderList, String.Empty, String.Empty, out contactTelephone);
            if (contact != null)
            {
                return new Contact(contact.FirstName, contact.LastName, contact.CompanyName, contact.JobTitle, contact.Email1Address, contact.BusinessAddress + " - " + contact.BusinessAddressCity + " - " + contact.BusinessAddressCountry, new Phone(contactTelephone, getPhoneType(contactTelephone, contact)), getBase64EncodedContactPicture(contact));
            }
            return null;
        }
        public void ShowContactRecord(Contact contact, List<ContactFolder> contactFolderList)
        {
            string contactTelephone;
            // Matches exactly on the number and on both names, so a contact renamed since lookup
            // is no longer found.
            ContactItem contactItem = this.findOutlookContact(contact.Phone.Number, true, contactFolderList, contact.FirstName, contact.LastName, out contactTelephone);
            if (contactItem != null)
            {
                // false opens the contact non-modally.
                contactItem.Display(false);
            }
            else
            {
                throw new ApplicationException(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookServiceProvider.Error.ContactNotFound"));
            }
        }
        /// <summary>
        /// Always saves into the default Contacts folder, whatever folders lookups use. The number
        /// goes into one field chosen by type, and the whole address goes into BusinessAddress.
        /// </summary>
        public void CreateContactRecord(Contact contact)
        {
            NameSpace outlookNamespace = OutlookAddinInstance.Application.GetNamespace("MAPI");
            MAPIFolder contacts = outlookNamespace.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
            ContactItem contactItem = contacts.Items.Add(OlItemType.olContactItem) as ContactItem;
            contactItem.FirstName = contact.FirstName;
            contactItem.LastName = contact.LastName;
            contactItem.CompanyName = contact.Company;
            contactItem.JobTitle = contact.JobTitle;
            contactItem.Email1Address = contact.Email;
            contactItem.BusinessAddress = contact.Address;
            switch (contact.Phone.Type)
            {
                case PhoneTypes.Company:
                    contactItem.BusinessTelephoneNumber = contact.Phone.Number;
                    break;
                case PhoneTypes.Home:
                    contactItem.HomeTelephoneNumber = contact.Phone.Number;
                    break;
                case PhoneTypes.Cellular:
                    contactItem.MobileTelephoneNumber = contact.Phone.Number;
                    break;
                default:
                    contactItem.OtherTelephoneNumber = contact.Phone.Number;
                    break;
            }
            contactItem.Save();
        }
        /// <summary>
        /// Logs nothing when no contact matches the number and names exactly. Subject formats
        /// receive full name, company and number as {0}, {1} and {2}.
        /// </summary>
        public void StoreCallInformation(CallInformation callInformation, List<ContactFolder> contactFolderList)
        {
            string contactTelephone;
            ContactItem contactItem = this.findOutlookContact(callInformation.Contact.Phone.Number, true, contactFolderList, callInformation.Contact.FirstName, callInformation.Contact.LastName, out contactTelephone);
            if (contactItem != null)
            {
                JournalItem journalItem = (JournalItem)OutlookAddinInstance.Application.CreateItem(OlItemType.olJournalItem);
                journalItem.Start = callInformation.Start;
                journalItem.End = callInformation.End;
                // Linking ties the journal entry to the contact, so it appears in that contact's
                // activities.
                journalItem.Links.Add(contactItem);
                // Any call type other than Inbound is logged as outbound. Any state other than
                // Answered is logged as missed or not answered.
                if (callInformation.CallType == CallTypes.Inbound)
                {
                    if (callInformation.CallState == CallStates.Answered)
                    {
                        journalItem.Subject = String.Format(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookServiceProvider.Journal.InboundCallText"), contactItem.FullName, contactItem.CompanyName, callInformation.Contact.Phone.Number);
                    }
                    else
                    {
                        journalItem.Subject = String.Format(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookServiceProvider.Journal.MissedInboundCallText"), contactItem.FullName, contactItem.CompanyName, callInformation.Contact.Phone.Number);
                    }
                }
                else
                {
                    if (callInformation.CallState == CallStates.Answered)
                    {
                        journalItem.Subject = String.Format(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookServiceProvider.Journal.OutboundCallText"), contactItem.FullName, contactItem.CompanyName, callInformation.Contact.Phone.Number);
                    }
                    else
                    {
                        journalItem.Subject = String.Format(LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookServiceProvider.Journal.NotAnweredOutboundCallText"), contactItem.FullName, contactItem.CompanyName, callInformation.Contact.Phone.Number);
                    }
                }
                journalItem.Save();
            }
        }
        #endregion
    }
}
