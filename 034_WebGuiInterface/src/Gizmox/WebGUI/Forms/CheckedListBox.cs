/*
 * Windows Forms CheckedListBox under the adapter's name, with nothing added or changed.
 */
using Gizmox.WebGUI.Common;
using Tree = Gizmox.WebGUI.Forms;

namespace Gizmox.WebGUI.Forms
{
    public class CheckedListBox : System.Windows.Forms.CheckedListBox
    {
    }
}
