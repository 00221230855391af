using System.Runtime.Serialization;
using System.ServiceModel;
using SOLLAVEX.Configuration;

namespace Sollavex.Assistant.MessageContracts
{
    /// <summary>
    /// Wrapped message contract carrying one SerializableQueue built from a configuration Queue.
    /// </summary>
    [KnownType(typeof(SerializableQueue))]
    [MessageContract(WrapperName = "QueueMessage", WrapperNamespace = "http://vendor.example/KnownTypes/2010/11", IsWrapped = true)]
    public class QueueMessage
    {
        [MessageBodyMember()]
        public SerializableQueue Queue;

        public QueueMessage(Queue queue)
        {
            Queue = new SerializableQueue(queue, this);
        }
    }
}
