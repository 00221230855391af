/*
 * Wraps one configuration Group for a WCF message: the constructor turns it into a
 * SerializableGroup, which is the message's only body member.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using SOLLAVEX.Configuration;

namespace Sollavex.Assistant.MessageContracts
{
    [KnownType(typeof(SerializableGroup))]
    [MessageContract(WrapperName = "GroupMessage", WrapperNamespace = "http://vendor.example/KnownTypes/2010/11", IsWrapped = true)]
    public class GroupMessage
    {
        [MessageBodyMember()]
        public SerializableGroup Group;

        public GroupMessage(Group grp)
        {
            Group = new SerializableGroup(grp, this);
        }
    }
}
