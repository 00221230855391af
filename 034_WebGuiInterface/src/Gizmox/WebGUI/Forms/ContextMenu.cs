/*
 * Context menu strip whose MenuItems hands back its own Items collection, so items added there
 * appear on the strip.
 */
using Gizmox.WebGUI.Common;

namespace Gizmox.WebGUI.Forms 
{
    public class ContextMenu : System.Windows.Forms.ContextMenuStrip
    {
        public System.Windows.Forms.ToolStripItemCollection MenuItems
        {
            get
            {
                return this.Items;
            }
        }
    }
}
