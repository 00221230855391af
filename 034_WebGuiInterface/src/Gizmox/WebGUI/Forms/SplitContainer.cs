/*
 * Split container with ClientAction and DragTargets that read null and discard assignments, and
 * with an Anchor that casts between the adapter's AnchorStyles and the stored Windows Forms value.
 */
using Gizmox.WebGUI.Common;

namespace Gizmox.WebGUI.Forms
{
    public class SplitContainer : System.Windows.Forms.SplitContainer
    {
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
