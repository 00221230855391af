/*
 * Wraps one agent snapshot as the only body member of a wrapped WCF message. It does this by
 * building a serializable copy that points back to this wrapper.
 */
using QStatProcessor;
using Sollavex.Assistant.MessageContracts;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace AssistantClient.Web.Models.MessageContracts
{
    [KnownType(typeof(SerializableAgSnapshot))]
    [MessageContract(WrapperName = "AgSnapshotMessage",
            WrapperNamespace = "http://brivolia.com/KnownTypes/2010/11",
            IsWrapped = true)]
    public class AgSnapshotMessage
    {
        [MessageBodyMember]
        public SerializableAgSnapshot AgSnapshot;

        public AgSnapshotMessage(AgentSnashot agSnapshot)
        {
            // Passing this gives the copy its MessageWrapper back-reference.
            AgSnapshot = new SerializableAgSnapshot(agSnapshot, this);
        }
    }
}
