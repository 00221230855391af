// Members of the WebGUI API that the management console (034) calls and the adapter lacked; the
// adapter stands in for the Visual WebGUI runtime on Windows Forms.
using Tree = System.Windows.Forms;

namespace Gizmox.WebGUI.Forms
{
    public partial class TreeView
    {
        private TreeViewEventHandler afterCheckHandler;

        /// <summary>Hides the base event, like AfterSelect: subscribers get the toolkit's event args.</summary>
        public new event TreeViewEventHandler AfterCheck
        {
            add { afterCheckHandler += value; }
            remove { afterCheckHandler -= value; }
        }

        protected override void OnAfterCheck(Tree.TreeViewEventArgs e)
        {
            if (afterCheckHandler != null)
                afterCheckHandler(this, new TreeViewEventArgs(e.Node, e.Action));
            base.OnAfterCheck(e);
        }
    }
}
