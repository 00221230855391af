/*
 * Holds a list of QData entries that starts empty. The setter can replace the whole list,
 * including with null.
 */
using System.Collections.Generic;

namespace WallBoard.Models
{
    public class QDataRoot
    {
        private List<QData> _queues;

        public QDataRoot()
        {
            _queues = new List<QData>();
        }

        public List<QData> Queues
        {
            get { return _queues; }
            set { _queues = value; }
        }
    }
}
