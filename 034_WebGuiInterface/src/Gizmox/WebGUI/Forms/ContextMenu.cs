using Forms = System.Windows.Forms;
using Gizmox.WebGUI.Common;

namespace Gizmox.WebGUI.Forms 
{
    /// <summary>
    /// Context menu strip. MenuItems is the live Items collection.
    /// </summary>
    public class ContextMenu : Forms.ContextMenuStrip
    {
        public Forms.ToolStripItemCollection MenuItems
        {
            get
            {
                return this.Items;
            }
        }
    }
}
