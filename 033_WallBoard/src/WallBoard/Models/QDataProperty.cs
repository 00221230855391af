using System.Collections.Generic;
using System.Runtime.Serialization;

namespace WallBoard.Models
{
    /// <summary>
    /// One statistic of a queue as sent to the board: its value, whether it is shown, and the colour
    /// of the highest configured threshold the value has reached.
    /// </summary>
    [DataContract]
    public class QDataProperty
    {
        private double _value;
        private List<QConfigPropertyThreshold> _thresholds = new List<QConfigPropertyThreshold>();

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsVisible { get; set; }

        [DataMember]
        public string Color { get; set; }

        [DataMember]
        public double Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // Deserialization runs no constructor: the colour then comes with the data.
                if (_thresholds == null)
                    return;
                Color = null;
                int reached = int.MinValue;
                foreach (QConfigPropertyThreshold t in _thresholds)
                {
                    if (value >= t.Value && t.Value >= reached)
                    {
                        reached = t.Value;
                        Color = t.Color;
                    }
                }
            }
        }

        internal void Configure(QConfigProperty config)
        {
            IsVisible = config.IsVisible;
            _thresholds = config.Threshold ?? new List<QConfigPropertyThreshold>();
            Value = _value;
        }
    }
}
