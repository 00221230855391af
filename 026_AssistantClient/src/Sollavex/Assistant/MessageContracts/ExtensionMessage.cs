/*
 * Wraps an Extension as the single body member of a wrapped WCF message, converting it in the
 * constructor into a SerializableExtension that also receives this message.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using SOLLAVEX.Configuration;

namespace Sollavex.Assistant.MessageContracts
{
    [MessageContract(IsWrapped = true, WrapperName = "ExtensionMessage", WrapperNamespace = "http://pbx-vendor.example/KnownTypes/2010/11")]
    [KnownType(typeof(SerializableExtension))]
    public class ExtensionMessage
    {
        [MessageBodyMember]
        public SerializableExtension Extension;

        public ExtensionMessage(Extension ext)
        {
            Extension = new SerializableExtension(ext, this);
        }

    }
}
