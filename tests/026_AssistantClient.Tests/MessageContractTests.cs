/*
 * Checks that the pushed snapshot and extension contracts survive a DataContractSerializer round
 * trip. ReadBack writes an object to a memory stream, rewinds it and reads a new instance, and
 * each assertion compares one field that was set.
 */
using System.IO;
using System.Runtime.Serialization;
using AssistantClient.Web.Models.MessageContracts;
using Sollavex.Assistant.MessageContracts;
using Xunit;

namespace AssistantClient.Tests
{
    public class MessageContractTests
    {
        static T ReadBack<T>(T sent)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, sent);
                // Rewinding is needed because ReadObject reads from the current position, which is
                // the end of the stream after WriteObject.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void PushedSnapshotsAndExtensionsCanBeReadBack()
        {
            Assert.Equal(7, ReadBack(new SerializableAgSnapshot { QID = 7, SerivedCalls = 3 }).QID);
            Assert.Equal(4, ReadBack(new SerializableQSnapshot { CallersInQueue = 4 }).CallersInQueue);
            Assert.Equal("Peter", ReadBack(new SerializableExtension { FirstName = "Peter" }).FirstName);
        }
    }
}
