/*
 * Holds one named configuration property with a visibility flag and a list of thresholds. The
 * constructor starts each instance with an empty name, hidden, and with an empty list, so
 * Threshold is not null unless a caller sets it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace WallBoard.Models
{
    [Serializable()]
    public class QConfigProperty : QConfigBase
    {
        public QConfigProperty()
        {
            _name = string.Empty;
            _isVisible = false;
            _threshold = new List<QConfigPropertyThreshold>();
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private bool _isVisible;
        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        private List<QConfigPropertyThreshold> _threshold;
        /// <summary>
        /// Property grids hide this list. XML serialization writes each item as a repeated
        /// Threshold element, with no wrapping list element.
        /// </summary>
        [Browsable(false)]   
        [XmlElement("Threshold")]
        public List<QConfigPropertyThreshold> Threshold
        {
            get { return _threshold; }
            set { _threshold = value; }
        }
    }
}
