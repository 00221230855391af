/*
 * A threshold entry that pairs an integer limit with a color name, marked for both data contract
 * and [Serializable] serialization. It extends QConfigBase.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace WallBoard.Models
{
    [Serializable]
    [DataContract]
    public class QConfigPropertyThreshold : QConfigBase
    {
        private int _value;
        private string _color;

        /// <summary>
        /// Defaults are 0 and "White". DataContractSerializer does not run constructors, so these
        /// defaults are not applied when an object is read that way.
        /// </summary>
        public QConfigPropertyThreshold()
        {
            _value = 0;
            _color = "White";
        }

        [DataMember]
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [DataMember]
        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }
    }
}
