/*
 * A base data contract holding an integer ID, serialized under the member name "_id"; the
 * parameterless constructor leaves the ID at 0.
 */
using System.Runtime.Serialization;
namespace Sollavex.Assistant.MessageContracts
{
    [DataContract]
    public class NotificationData
    {
        int _id;

        protected NotificationData(int id)
        {
            _id = id;
        }

        protected NotificationData()
        {
            _id = 0;
        }

        [DataMember(Name = "_id")]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
