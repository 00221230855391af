/*
 * Menu strip with web-style members. MenuItems is the strip's own Items collection. DragTargets
 * and ClientAction read null and drop what is set. Anchor casts between the adapter's AnchorStyles
 * and the stored Windows Forms value.
 */
using Gizmox.WebGUI.Common;

namespace Gizmox.WebGUI.Forms 
{
    public class MainMenu : System.Windows.Forms.MenuStrip
    {
        public Component[] DragTargets
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        public RegisteredClientAction ClientAction
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        public System.Windows.Forms.ToolStripItemCollection MenuItems
        {
            get
            {
                return this.Items;
            }
        }

        public AnchorStyles Anchor
        {
            get
            {
                return (AnchorStyles)base.Anchor;
            }

            set
            {
                base.Anchor = (System.Windows.Forms.AnchorStyles)value;
            }
        }
    }
}
