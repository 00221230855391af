/*
 * Data contract that carries a queue's name and number. QStatisticsHandler fills one from a
 * configuration Queue through Update and sends its JSON as the value of a QueueUpdate web socket
 * message.
 */
using System.Runtime.Serialization;
using SOLLAVEX.Configuration;

namespace WallBoard.Models
{
    [DataContract]
    public class QBody
    {
        private string _name;
        private string _number;

        /// <summary>
        /// Both fields start as empty strings, so a body serialized before Update writes empty
        /// values rather than nulls.
        /// </summary>
        public QBody()
        {
            _name = string.Empty;
            _number = string.Empty;
        }

        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [DataMember]
        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }

        /// <summary>
        /// Copies only Name and Number from the queue; nothing else is kept.
        /// </summary>
        internal void Update(Queue queue)
        {
            this._name = queue.Name;
            this._number = queue.Number;
        }
    }
}
