/*
 * Tab control and tab page whose Anchor casts between the adapter's AnchorStyles and the Windows
 * Forms value stored in the base control.
 */
using Tab = System.Windows.Forms;

namespace Gizmox.WebGUI.Forms
{
    public class TabControl : Tab.TabControl
    {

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

    public class TabPage : Tab.TabPage
    {
        /// <summary>
        /// Each new page starts with the system window colour as its background; a later BackColor
        /// assignment replaces it.
        /// </summary>
        public TabPage()
        {
            this.BackColor = System.Drawing.SystemColors.Window;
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
