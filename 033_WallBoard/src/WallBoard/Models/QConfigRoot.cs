using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WallBoard.Models
{
    /// <summary>
    /// Root of Config.xml: the display configuration of each queue, keyed by queue number.
    /// </summary>
    [Serializable]
    [XmlRoot("WallBoard")]
    public class QConfigRoot
    {
        private List<QConfigQueue> _queues = new List<QConfigQueue>();

        [XmlElement("Queue")]
        public List<QConfigQueue> Queues
        {
            get { return _queues; }
            set { _queues = value; }
        }

        /// <summary>
        /// The queue's configuration, added with the defaults when the queue has none yet.
        /// </summary>
        public QConfig GetConfig(string number)
        {
            QConfigQueue entry = _queues.Find(q => q.Number == number);
            if (entry == null)
            {
                entry = new QConfigQueue { Number = number };
                _queues.Add(entry);
            }
            return entry.Config;
        }
    }

    [Serializable]
    public class QConfigQueue
    {
        private QConfig _config = new QConfig();

        [XmlAttribute]
        public string Number { get; set; }

        public QConfig Config
        {
            get { return _config; }
            set { _config = value; }
        }
    }
}
