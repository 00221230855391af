using System.Runtime.Serialization;

namespace WallBoard.Models
{
    /// <summary>
    /// The JSON envelope of every web socket message, both ways: {"key":..., "value":...}.
    /// </summary>
    [DataContract]
    public class WebSocketMessage
    {
        [DataMember]
        public string key;

        [DataMember]
        public string value;
    }
}
