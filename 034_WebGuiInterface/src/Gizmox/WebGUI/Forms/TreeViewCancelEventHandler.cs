/*
 * Handler signature for tree view events that carry a TreeViewCancelEventArgs along with the
 * sender.
 */
namespace Gizmox.WebGUI.Forms
{
    public delegate void TreeViewCancelEventHandler(object sender, TreeViewCancelEventArgs e);
}
