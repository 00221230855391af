/*
 * Represents one phone book entry as a data contract for the client. It is linked to a
 * configuration phone book entry through that object's hash code (SysID) and identified on the
 * client side by the RIAID key. CheckUpdatePhBook pulls changed names and number from the
 * configuration entry into this copy. SavePhoneBook pushes values from a client-supplied copy into
 * both this object and the configuration entry, then saves. Equals and GetHashCode follow the same
 * RIAID-then-SysID rule, so entries can be matched in hashed collections.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using MyPhoneSrv.Enums;
using System.ComponentModel.DataAnnotations;

namespace AssistantClient.Web.Models.MyPhone
{
    /// <summary>
    /// A reference to the hashID from the prg 3cxpscomcpp2 object that stores the PhoneBook entry
    /// </summary>
    [DataContract(Name = "LocalPhoneBookEntry", Namespace = "http://contracts.example/KnownTypes/2010/11")]
    public class LocalPhoneBookEntry
    {
        public LocalPhoneBookEntry()
        {
        }
        /// <summary>
        /// Builds an entry from a configuration entry: it gets a fresh random RIAID, records the
        /// entry's hash code as SysID and copies the three text fields.
        /// </summary>
        internal LocalPhoneBookEntry(SOLLAVEX.Configuration.PhoneBookEntry sysPhBook,int extID)
        {
            RIAID = Guid.NewGuid();
            SysID = sysPhBook.GetHashCode();
            FirstName = sysPhBook.FirstName;
            LastName = sysPhBook.LastName;
            PhoneNumber = sysPhBook.PhoneNumber;
            ExtID = extID;
            EvType = EventType.None;
            FQID = new System.Guid();
        }

        /// <summary>
        /// Builds an entry from known identifiers only; FirstName, LastName and PhoneNumber stay
        /// null until they are set.
        /// </summary>
        internal LocalPhoneBookEntry(Guid id,int hashID,int extID)
        {
            RIAID = id;
            ExtID = extID;
            SysID = hashID;
            EvType = EventType.None;
            FQID = new Guid(); 
        }
        [Key]
        [DataMember(Name = "RIAID", EmitDefaultValue = false)]
        public Guid RIAID { get; set; }

        [DataMember(Name = "FQID", EmitDefaultValue = false)]
        public Guid FQID { get; set; }

        [DataMember(Name = "ExtID")]
        public int ExtID { get; set; }

        [DataMember(Name = "EvType", EmitDefaultValue = false)]
        public EventType EvType { get; set; }

        [DataMember(Name = "SysID")]
        public int SysID { get; set; }

        [DataMember(Name = "FirstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "LastName")]
        public string LastName { get; set; }

        [DataMember(Name = "PhoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Copies each field that differs from the configuration entry and returns true if at least
        /// one changed; the configuration entry itself is not modified.
        /// </summary>
        internal bool CheckUpdatePhBook(SOLLAVEX.Configuration.PhoneBookEntry phBookEntry)
        {
            bool updated = false;
            if (FirstName != phBookEntry.FirstName)
            {
                FirstName = phBookEntry.FirstName;
                updated = true;
            }
            if (LastName != phBookEntry.LastName)
            {
                LastName = phBookEntry.LastName;
                updated = true;
            }
            if (PhoneNumber != phBookEntry.PhoneNumber)
            {
                PhoneNumber = phBookEntry.PhoneNumber;
                updated = true;
            }
            return updated;
        }

        /// <summary>
        /// Copies fields from upPhBookEntry into this object and into the configuration entry. With
        /// added set, all three fields are copied and Save always runs; otherwise only the
        /// differing fields are copied, and Save runs only if one differed. Returns the
        /// configuration entry's hash code, which is also written to upPhBookEntry.SysID, or -1
        /// after logging any exception.
        /// </summary>
        internal int SavePhoneBook(SOLLAVEX.Configuration.PhoneBookEntry sysPhBookEntry, bool added, LocalPhoneBookEntry upPhBookEntry)
        {
            try
            {
                bool updated = false;
                if (added || FirstName != upPhBookEntry.FirstName)
                {
                    this.FirstName = upPhBookEntry.FirstName;
                    sysPhBookEntry.FirstName = upPhBookEntry.FirstName;
                    updated = true;
                }
                if (added || LastName != upPhBookEntry.LastName)
                {
                    this.LastName = upPhBookEntry.LastName;
                    sysPhBookEntry.LastName = upPhBookEntry.LastName;
                    updated = true;
                }
                if (added || PhoneNumber != upPhBookEntry.PhoneNumber)
                {
                    this.PhoneNumber = upPhBookEntry.PhoneNumber;
                    sysPhBookEntry.PhoneNumber = upPhBookEntry.PhoneNumber;
                    updated = true;
                }

                /////// if anything modified - save the phone book
                if (updated)
                    sysPhBookEntry.Save();
                // Runs even when nothing was saved, so the caller always gets the current hash
                // code as SysID.
                upPhBookEntry.SysID = sysPhBookEntry.GetHashCode();
                return upPhBookEntry.SysID;
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(string.Format("An error while saving Phone book Entry: {0}", this));
                LoggerNet.Log.Exception(e);
            }
            return -1;
        }

        /// <summary>
        /// RIAID decides equality when either side has a non-zero RIAID; only when both are zero
        /// are the SysID hashes compared.
        /// </summary>
        public override bool Equals(object otherItem)
        {
            if (otherItem == null)
                return false;

            LocalPhoneBookEntry phbook = otherItem as LocalPhoneBookEntry;

            if (!phbook.RIAID.Equals(new Guid()) || !RIAID.Equals(new Guid()))
                return phbook.RIAID.Equals(RIAID);

            return phbook.SysID.Equals(this.SysID);
        }

        public override string ToString()
        {
            return String.Format("ID={0}; FirstName:{1}; LastName:{2}; PhoneNumber{3}", SysID, FirstName, LastName, PhoneNumber);
        }

        /// <summary>
        /// Agrees with Equals: entries matched by RIAID share RIAID's hash, and entries compared by
        /// SysID return SysID.
        /// </summary>
        public override int GetHashCode()
        {
            if (!RIAID.Equals(new Guid()))
                return RIAID.GetHashCode();

            return SysID;
        }
    }

}
