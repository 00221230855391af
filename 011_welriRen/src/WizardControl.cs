using System.Windows.Forms;

namespace _welriRen
{
    /// <summary>
    /// Base of every wizard page. MainForm calls ValidatePage, then FinalizeNext, when Next is
    /// pressed and moves on only if both return true; SetFocus runs when the page is shown.
    /// </summary>
    public class WizardControl : UserControl
    {
        /// <summary>
        /// Shows the page's message and returns false when an entry is missing or wrong.
        /// </summary>
        public virtual bool ValidatePage()
        {
            return true;
        }

        /// <summary>
        /// Hands the page's values on before the wizard leaves the page.
        /// </summary>
        public virtual bool FinalizeNext()
        {
            return true;
        }

        public virtual void SetFocus()
        {
        }

        /// <summary>
        /// Lays out a page the way the designer-made pages look: a framed title at the top and a
        /// group box with an explaining text; returns the group box for the page's fields.
        /// </summary>
        protected GroupBox CreatePage(string titleTag, string title, string textTag, string text)
        {
            this.SuspendLayout();
            Panel panel = new Panel();
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Location = new System.Drawing.Point(11, 3);
            panel.Size = new System.Drawing.Size(398, 28);
            Label titleLabel = new Label();
            titleLabel.AutoSize = true;
            titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            titleLabel.Location = new System.Drawing.Point(5, 7);
            titleLabel.Tag = titleTag;
            titleLabel.Text = title;
            panel.Controls.Add(titleLabel);
            GroupBox box = new GroupBox();
            box.Location = new System.Drawing.Point(11, 42);
            box.Size = new System.Drawing.Size(399, 238);
            Label textLabel = new Label();
            textLabel.Location = new System.Drawing.Point(7, 21);
            textLabel.Size = new System.Drawing.Size(386, 50);
            textLabel.Tag = textTag;
            textLabel.Text = text;
            box.Controls.Add(textLabel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Size = new System.Drawing.Size(559, 443);
            this.Controls.Add(box);
            this.Controls.Add(panel);
            this.ResumeLayout(false);
            return box;
        }

        /// <summary>Adds a labelled text box as field number row (0 = first) of the page.</summary>
        protected TextBox AddField(GroupBox box, int row, string labelTag, string label)
        {
            Label l = new Label();
            l.Location = new System.Drawing.Point(10, 84 + row * 28);
            l.Size = new System.Drawing.Size(170, 20);
            l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            l.Tag = labelTag;
            l.Text = label;
            TextBox t = new TextBox();
            t.Location = new System.Drawing.Point(190, 84 + row * 28);
            t.Size = new System.Drawing.Size(190, 20);
            t.TabIndex = row;
            box.Controls.Add(l);
            box.Controls.Add(t);
            return t;
        }

        /// <summary>Shows a page's warning (a translation key) and puts the cursor in the field.</summary>
        protected bool Fail(string messageKey, Control field)
        {
            MessageBox.Show(LangDict.GetTranslation(messageKey), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            field.Focus();
            return false;
        }
    }
}
