/*
 * Handler signature for tree view events that carry a TreeViewEventArgs along with the sender.
 */
namespace Gizmox.WebGUI.Forms
{
    public delegate void TreeViewEventHandler(object sender, TreeViewEventArgs e);
}
