/*
 * Handler signature named CheckFirewall that takes a sender and a plain EventArgs.
 */
namespace WebGuiInterface
{
    public delegate void CheckFirewall(object sender, global::System.EventArgs e);
}
