/*
 * Builds a column of translated links, each tagged with a tree node type. A click hands that node
 * type to Utilities.ChangeTreeSel, with this control as the starting point.
 */
using System;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.System_Updates
{
    /// <summary>
    /// The updates hub: one link per update page (update checker, templates, prompts, languages,
    /// other updates); a link selects that page's node in the main tree, which opens it.
    /// </summary>
    public class SystemUpdatesView : BaseControl
    {
        /// <summary>
        /// linkKeys and linkNodes are paired by index, so both must keep the same order and length.
        /// The loop counts over linkKeys and would fail if linkNodes were shorter.
        /// </summary>
        private static readonly string[] linkKeys = { "tree.updateschecker", "sysupdates.gatewaytemplates", "sysupdates.providertemplates",
            "sysupdates.phonestemplates", "sysupdates.prompts", "sysupdates.languages", "sysupdates.otherupdates" };
        private static readonly NodeType[] linkNodes = { NodeType.UpdateCheck, NodeType.GatewayTemplates, NodeType.ProviderTemplates,
            NodeType.PhonesTemplates, NodeType.SysPrompts, NodeType.LanguageUpdates, NodeType.OtherUpdates };

        public SystemUpdatesView()
        {
            this.SuspendLayout();
            for (int i = 0; i < linkKeys.Length; i++)
            {
                Gizmox.WebGUI.Forms.LinkLabel link = new Gizmox.WebGUI.Forms.LinkLabel();
                link.Text = Language.GetTranslation(linkKeys[i]);
                // The node type is kept in Tag, so one handler serves every link.
                link.Tag = linkNodes[i];
                // Links are 28 px apart, so the seventh (i = 6) sits at y 20 + 6 × 28 = 188.
                link.Location = new System.Drawing.Point(20, 20 + i * 28);
                link.Size = new System.Drawing.Size(300, 20);
                link.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(link_LinkClicked);
                this.Controls.Add(link);
            }
            this.ResumeLayout(false);
        }

        private void link_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Utilities.ChangeTreeSel(this, (NodeType)((System.Windows.Forms.Control)sender).Tag);
        }
    }
}
