/*
 * Message contract whose wrapped body is a single SerializableConnection, which the constructor
 * builds from a hash ID and a reference to this message.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.Serialization;

namespace Sollavex.Assistant.MessageContracts
{
    [KnownType(typeof(SerializableConnection))]
    [MessageContract(WrapperName = "ActivConnMessage", WrapperNamespace = "http://vendor.example/KnownTypes/2010/11", IsWrapped = true)]
    public class ActivConnMessage
    {
        [MessageBodyMember]
        public SerializableConnection ActiveConn;
        public ActivConnMessage(int hashID)
        {
            ActiveConn = new SerializableConnection(hashID, this);
        }
    }
}
