using System.ServiceModel;

namespace AssistantClient.Web.Models.MessageContracts
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using Sollavex.Assistant;

    /// <summary>
    /// Mesage contract used for transferring the qstat snapshot object.
    /// </summary>
    [KnownType(typeof(SerializableQSnapshot))]
    [MessageContract(WrapperName = "QSnapshotMessage",
         WrapperNamespace = "http://pbxvendor.example/KnownTypes/2010/11", IsWrapped = true)]
    public class QSnapshotMessage
    {
        /// <summary>
        /// Gets the q snapshot.
        /// </summary>
        /// <value>The q snapshot.</value>
        [MessageBodyMember]
        public SerializableQSnapshot QSnapshot;

        /// <summary>
        /// Initializes a new instance of the <see cref="QSnapshotMessage"/> class.
        /// </summary>
        /// <param name="qSnapshot">The q snapshot.</param>
        public QSnapshotMessage(QStatProcessor.QSnapshot qSnapshot)
        {
            // The snapshot is wrapped in its serializable form, and this message instance is
            // handed to it as well. Only the wrapped field is sent as the body of the message.
            this.QSnapshot = new SerializableQSnapshot(qSnapshot, this);
        }
    }
}
