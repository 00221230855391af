/*
 * Builds a fixed layout: a group box filling the control, holding a help label, a caption label
 * and a value editor. Each part is exposed through a read-only property so the wizard can fill it
 * in.
 */
using Gizmox.WebGUI.Forms;

namespace WebGuiInterface.user_controls
{
    /// <summary>
    /// One template variable on the gateway wizard's configuration page: a group box titled with
    /// the variable, its help text, and a label with either a combo or a text box for the value.
    /// </summary>
    public class GenConfigCustCtrl : UserControl
    {
        private Gizmox.WebGUI.Forms.GroupBox mainGroupBox;
        private Gizmox.WebGUI.Forms.Label infoLabel;
        private Gizmox.WebGUI.Forms.Label comboLabel;
        /// <summary>
        /// The combo and the text box share the location (160, 36) and neither is hidden here, so
        /// the code that fills this control must choose which one shows.
        /// </summary>
        private Gizmox.WebGUI.Forms.ComboBox mainCombo;
        private Gizmox.WebGUI.Forms.TextBox mainTextBox;

        public GenConfigCustCtrl()
        {
            InitializeComponent();
        }

        public Gizmox.WebGUI.Forms.GroupBox MainGroupBox { get { return mainGroupBox; } }
        public Gizmox.WebGUI.Forms.Label InfoLabel { get { return infoLabel; } }
        public Gizmox.WebGUI.Forms.Label ComboLabel { get { return comboLabel; } }
        public Gizmox.WebGUI.Forms.ComboBox MainCombo { get { return mainCombo; } }
        public Gizmox.WebGUI.Forms.TextBox MainTextBox { get { return mainTextBox; } }

        private void InitializeComponent()
        {
            this.mainGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.infoLabel = new Gizmox.WebGUI.Forms.Label();
            this.comboLabel = new Gizmox.WebGUI.Forms.Label();
            this.mainCombo = new Gizmox.WebGUI.Forms.ComboBox();
            this.mainTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.mainGroupBox.SuspendLayout();
            this.SuspendLayout();
            this.infoLabel.Location = new System.Drawing.Point(6, 16);
            this.infoLabel.Size = new System.Drawing.Size(400, 16);
            this.comboLabel.Location = new System.Drawing.Point(6, 38);
            this.comboLabel.Size = new System.Drawing.Size(150, 20);
            this.mainCombo.Location = new System.Drawing.Point(160, 36);
            this.mainCombo.Size = new System.Drawing.Size(200, 21);
            this.mainCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mainTextBox.Location = new System.Drawing.Point(160, 36);
            this.mainTextBox.Size = new System.Drawing.Size(200, 20);
            this.mainGroupBox.Controls.Add(this.infoLabel);
            this.mainGroupBox.Controls.Add(this.comboLabel);
            this.mainGroupBox.Controls.Add(this.mainCombo);
            this.mainGroupBox.Controls.Add(this.mainTextBox);
            this.mainGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(this.mainGroupBox);
            this.Size = new System.Drawing.Size(420, 68);
            this.mainGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
