/*
 * Handler signature for link-click events, passing the sender and a LinkLabelLinkClickedEventArgs.
 */
namespace Gizmox.WebGUI.Forms
{
    public delegate void LinkLabelLinkClickedEventHandler(object sender, LinkLabelLinkClickedEventArgs e);
}
