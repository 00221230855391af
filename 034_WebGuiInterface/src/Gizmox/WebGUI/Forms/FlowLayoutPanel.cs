/*
 * Flow layout panel whose Anchor takes the adapter's AnchorStyles, cast to and from the Windows
 * Forms value it stores.
 */
namespace Gizmox.WebGUI.Forms
{
    public class FlowLayoutPanel : System.Windows.Forms.FlowLayoutPanel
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
}
