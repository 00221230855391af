/*
 * A small form that holds only the search text; it does no searching and forwards the text through
 * the two delegates supplied by its owner. Find Next ignores an empty box, while closing forwards
 * the text whatever it holds, empty included.
 */
using System;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// The template editor's find box: Find Next hands the text to the find callback; closing
    /// hands it to the close callback (which forgets the dialog and keeps the text for F3).
    /// </summary>
    public class FindTemplate : BaseForm
    {
        private readonly TemplateEditor.FindDelegate _find;
        private readonly TemplateEditor.FindDelegate _closed;
        private Gizmox.WebGUI.Forms.TextBox findTextBox;
        private Gizmox.WebGUI.Forms.Button findButton;

        public FindTemplate(TemplateEditor.FindDelegate find, TemplateEditor.FindDelegate closed)
        {
            InitializeComponent();
            _find = find;
            _closed = closed;
        }

        /// <summary>
        /// Lets the owner prefill the box, for example with the text kept from an earlier search.
        /// </summary>
        public void SetText(string text)
        {
            findTextBox.Text = text;
        }

        private void findButton_Click(object sender, EventArgs e)
        {
            if (findTextBox.Text != string.Empty)
                _find(findTextBox.Text);
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            // The close callback runs before the base handler, so it sees the text before
            // FormClosed handlers run.
            _closed(findTextBox.Text);
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.findTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.findButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            this.findTextBox.Location = new System.Drawing.Point(12, 12);
            this.findTextBox.Size = new System.Drawing.Size(200, 20);
            this.findButton.Location = new System.Drawing.Point(218, 10);
            this.findButton.Size = new System.Drawing.Size(75, 23);
            this.findButton.Text = Language.GetTranslation("Find Next");
            this.findButton.Click += new EventHandler(this.findButton_Click);
            this.ClientSize = new System.Drawing.Size(305, 45);
            this.Controls.Add(this.findTextBox);
            this.Controls.Add(this.findButton);
            this.Text = Language.GetTranslation("Find");
            this.ResumeLayout(false);
        }
    }
}
