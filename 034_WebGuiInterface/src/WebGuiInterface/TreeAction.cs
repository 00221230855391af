/*
 * Enumerates three tree actions: adding, updating and deleting a node.
 */
namespace WebGuiInterface
{
    using Gizmox.WebGUI.Common;
    using Gizmox.WebGUI.Forms;

    using SOLLAVEX.Configuration;

    public enum TreeAction
    {
        AddNode,
        UpdateNode,
        DeleteNode
    }
}
