/*
 * Windows Forms check box that adds DragTargets and ClientAction properties; each getter returns
 * null and each setter discards its value.
 */
namespace Gizmox.WebGUI.Forms
{
    public class CheckBox : System.Windows.Forms.CheckBox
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
    }
}
