/*
 * Turns the phone system's groups and queues into data-contract objects for the clients and keeps
 * them in step. The constructors copy everything once, and the CompareAndCopy methods later report
 * whether the name, number or membership changed. Membership is compared as sorted ID sequences,
 * so only a different set or count counts as a change. Group presence rights come from XML kept in
 * group properties, and a change to them raises PresenceStatChanged instead of setting the
 * returned flag. QueueMemberUpdated applies a single join or leave and pushes the queue to the
 * clients through WCFOperations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using Sollavex.Assistant.Utilities;
using SOLLAVEX.Configuration;

namespace Sollavex.Assistant.MessageContracts
{
    /// <summary>
    /// An extension group as the clients see it: name, member extension IDs and whether its members may see the
    /// presence (active calls) of the others, from the group's assistant rights (ADMINISTRATORS members use the
    /// admin rights).
    /// </summary>
    [DataContract(Name = "Group", Namespace = "http://contracts.example/KnownTypes/2010/11")]
    public class SerializableGroup : NotificationData
    {
        public delegate void PresenceStatChangedEvHandler(SerializableGroup serializableGrp);

        public event PresenceStatChangedEvHandler PresenceStatChanged;

        private GroupMessage _messageWrapper;
        private bool _usrSeePresence;
        private bool _adminSeePresence;
        private HashSet<string> _admins = new HashSet<string>();

        /// <summary>
        /// The ID is the group's hash code, the same kind of value the member lists hold. The first
        /// copy sets MembersUpdated whenever the group has members, so it is cleared afterwards.
        /// PresenceStatChanged cannot fire here because nothing can have subscribed yet.
        /// </summary>
        public SerializableGroup(Group grp, GroupMessage messageWrapper) : base(grp.GetHashCode())
        {
            _messageWrapper = messageWrapper;
            MembersID = new List<int>();
            CompareAndCopyGrpUpdates(grp);
            MembersUpdated = false;
        }

        [DataMember(Name = "_name")]
        public string Name { get; set; }

        [DataMember(Name = "_membersID")]
        public List<int> MembersID { get; set; }

        internal bool MembersUpdated { get; set; }

        internal GroupMessage MessageWrapper { get { return _messageWrapper; } }

        /// <summary>
        /// Only members can see presence. A member whose cached extension number is in the admin
        /// list gets the admin right, and every other member gets the user right. For example, with
        /// the user right off and the admin right on, a member whose number "101" is listed as
        /// admin sees presence while member "102" does not.
        /// </summary>
        internal bool CanSeePresence(int extID)
        {
            if (!MembersID.Contains(extID))
                return false;
            SerializableExtension ext;
            bool admin = ObjectModel.Operations.ObjModelLocalCache.SingletonInstance.Extensions.TryGetValue(extID, out ext) && _admins.Contains(ext.Number);
            return admin ? _adminSeePresence : _usrSeePresence;
        }

        /// <summary>Copies name, members and rights from the phone system's group; true when something changed.</summary>
        internal bool CompareAndCopyGrpUpdates(Group grp)
        {
            bool changed = false;
            if (Name != grp.Name)
            {
                Name = grp.Name;
                changed = true;
            }

            // Only Extension members count for a group, and a null member list is treated as
            // empty. For example, members [3, 1] against stored [1, 3] sort equal, so nothing is
            // updated.
            List<int> members = (grp.Members ?? new DN[0]).Where(m => m is Extension).Select(m => m.GetHashCode()).ToList();
            if (!members.OrderBy(i => i).SequenceEqual(MembersID.OrderBy(i => i)))
            {
                MembersID = members;
                MembersUpdated = changed = true;
            }

            // The admin list is replaced on every call without affecting the result, and a rights
            // change is reported only through the event, never through the returned flag.
            bool usr = ReadRight(grp, SOLLAVEXConst.GrpUserRightsPropName, SOLLAVEXConst.GrpSeePresXmlPath);
            bool adm = ReadRight(grp, SOLLAVEXConst.GrpAdminRightsPropName, SOLLAVEXConst.GrpSeePresXmlPath);
            _admins = ReadAdmins(grp);
            if (usr != _usrSeePresence || adm != _adminSeePresence)
            {
                _usrSeePresence = usr;
                _adminSeePresence = adm;
                if (PresenceStatChanged != null)
                    PresenceStatChanged(this);
            }
            return changed;
        }

        /// <summary>
        /// Returns null for a missing property, an empty value or text that is not valid XML, so
        /// callers treat all three as having no data.
        /// </summary>
        private static XmlDocument LoadProp(Group grp, string propName)
        {
            GroupProperty prop = grp.GetPropertyByName(propName);
            if (prop == null || string.IsNullOrEmpty(prop.Value))
                return null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(prop.Value);
                return doc;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        private static bool ReadRight(Group grp, string propName, string xmlPath)
        {
            XmlDocument doc = LoadProp(grp, propName);
            XmlNode node = doc == null ? null : doc.SelectSingleNode(xmlPath);
            // Only the node's first attribute counts: any value other than "0" grants the right,
            // and a missing property, node or attribute denies it.
            return node != null && node.Attributes.Count > 0 && !node.Attributes[0].Value.Equals("0");
        }

        private static HashSet<string> ReadAdmins(Group grp)
        {
            // Collects the first attribute of every dn element anywhere in the admin XML;
            // CanSeePresence compares these values with extension numbers.
            XmlDocument doc = LoadProp(grp, SOLLAVEXConst.GrpAdminPropName);
            var admins = new HashSet<string>();
            if (doc != null)
                foreach (XmlNode node in doc.SelectNodes("//dn"))
                    if (node.Attributes.Count > 0)
                        admins.Add(node.Attributes[0].Value);
            return admins;
        }

        internal void Dispose()
        {
            // After this, MessageWrapper returns null.
            _messageWrapper = null;
        }
    }

    /// <summary>A queue as the clients see it: name, number and member extension IDs.</summary>
    [DataContract(Name = "Queue", Namespace = "http://contracts.example/KnownTypes/2010/11")]
    public class SerializableQueue : NotificationData
    {
        private QueueMessage _messageWrapper;

        public SerializableQueue(Queue queue, QueueMessage messageWrapper) : base(queue.GetHashCode())
        {
            _messageWrapper = messageWrapper;
            MembersID = new List<int>();
            CompareAndCopyQueueUpdates(queue);
        }

        [DataMember(Name = "_name")]
        public string Name { get; set; }

        [DataMember(Name = "_number")]
        public string Number { get; set; }

        [DataMember(Name = "_membersID")]
        public List<int> MembersID { get; set; }

        internal QueueMessage MessageWrapper { get { return _messageWrapper; } }

        internal bool CompareAndCopyQueueUpdates(Queue queue)
        {
            bool changed = false;
            if (Name != queue.Name || Number != queue.Number)
            {
                Name = queue.Name;
                Number = queue.Number;
                changed = true;
            }
            // Unlike groups, queues keep members of every DN type, not only extensions.
            List<int> members = (queue.Members ?? new DN[0]).Select(m => m.GetHashCode()).ToList();
            if (!members.OrderBy(i => i).SequenceEqual(MembersID.OrderBy(i => i)))
            {
                MembersID = members;
                changed = true;
            }
            return changed;
        }

        /// <summary>A member joined or left the queue: the clients get the queue again.</summary>
        internal void QueueMemberUpdated(DN dn, bool added)
        {
            int id = dn.GetHashCode();
            // Nothing happens when the member is already in the wanted state, such as adding an ID
            // that is already listed or removing one that is absent; otherwise every client
            // receives the whole queue again.
            if (added == MembersID.Contains(id))
                return;
            if (added)
                MembersID.Add(id);
            else
                MembersID.Remove(id);
            WCF.WCFOperations.SingletonInstance.SendQueueNotifUpdate(this, true);
        }

        internal void Dispose()
        {
            _messageWrapper = null;
        }
    }
}
