/*
 * Shows one label and text box row per line field, fills the boxes from the given ExternalLine,
 * and on Save writes them back to that same object before calling its Save. Only the simultaneous
 * calls count is checked before writing. If Save throws, the error goes to a message box, and the
 * object keeps the values already assigned to it.
 */
using System;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// Edits one line of a gateway or provider: its external number, authentication, outbound
    /// caller ID and simultaneous calls. Save checks the calls count (a number between the line's
    /// limits) and saves the line.
    /// </summary>
    public class EditExternalLine : BaseControl
    {
        private readonly ExternalLine _line;
        private readonly Gizmox.WebGUI.Forms.Label[] labels = new Gizmox.WebGUI.Forms.Label[5];
        private readonly Gizmox.WebGUI.Forms.TextBox[] boxes = new Gizmox.WebGUI.Forms.TextBox[5];
        private Gizmox.WebGUI.Forms.Label titleLabel;
        private Gizmox.WebGUI.Forms.Button saveButton;
        /// <summary>
        /// These indexes pick the matching slot in both labels and boxes, and their order must
        /// match the texts array in InitializeComponent. If one order changes without the other,
        /// rows show the wrong captions and get the wrong fields.
        /// </summary>
        private const int Number = 0, AuthID = 1, AuthPass = 2, CallerID = 3, Calls = 4;

        public EditExternalLine(int tenantIndex, ExternalLine line, string title)
        {
            _line = line;
            // InitializeComponent creates the boxes, so it has to run before the boxes are filled
            // below; otherwise they are still null.
            InitializeComponent();
            titleLabel.Text = title;
            boxes[Number].Text = line.ExternalNumber;
            boxes[AuthID].Text = line.AuthID;
            boxes[AuthPass].Text = line.AuthPassword;
            boxes[CallerID].Text = line.OutboundCallerID;
            boxes[Calls].Text = line.SimultaneousCalls.ToString();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Clears any earlier error marking first, so a value that is now correct no longer
            // shows as flagged.
            Utilities.ClearError(boxes[Calls], labels[Calls]);
            int calls = Utilities.StringToInt(boxes[Calls].Text);
            // Both bounds are inclusive: a count equal to MinSimultaneousCalls or
            // MaxSimultaneousCalls passes, and anything outside them marks the row and stops
            // before any field is written.
            if (calls < ExternalLine.MinSimultaneousCalls || calls > ExternalLine.MaxSimultaneousCalls)
            {
                Utilities.SetError(boxes[Calls], labels[Calls]);
                MessageBox.Show(string.Format(Language.GetTranslation("The number of simultaneous calls must be between {0} and {1}"),
                    ExternalLine.MinSimultaneousCalls, ExternalLine.MaxSimultaneousCalls),
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // The number, authentication ID and caller ID are trimmed, but the password is
                // stored exactly as typed, so leading or trailing spaces stay part of it.
                _line.ExternalNumber = boxes[Number].Text.Trim();
                _line.AuthID = boxes[AuthID].Text.Trim();
                _line.AuthPassword = boxes[AuthPass].Text;
                _line.OutboundCallerID = boxes[CallerID].Text.Trim();
                _line.SimultaneousCalls = calls;
                _line.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            string[] texts = { "External number", "Authentication ID", "Authentication password", "Outbound caller ID", "Simultaneous calls" };
            this.SuspendLayout();
            this.titleLabel = new Gizmox.WebGUI.Forms.Label();
            this.titleLabel.Location = new System.Drawing.Point(12, 10);
            this.titleLabel.Size = new System.Drawing.Size(400, 20);
            this.Controls.Add(this.titleLabel);
            for (int i = 0; i < texts.Length; i++)
            {
                labels[i] = new Gizmox.WebGUI.Forms.Label();
                labels[i].Text = Language.GetTranslation(texts[i]);
                labels[i].Location = new System.Drawing.Point(12, 43 + i * 28);
                labels[i].Size = new System.Drawing.Size(170, 20);
                boxes[i] = new Gizmox.WebGUI.Forms.TextBox();
                boxes[i].Location = new System.Drawing.Point(190, 40 + i * 28);
                boxes[i].Size = new System.Drawing.Size(200, 20);
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            this.saveButton = new Gizmox.WebGUI.Forms.Button();
            this.saveButton.Text = Language.GetTranslation("Save");
            this.saveButton.Location = new System.Drawing.Point(190, 40 + texts.Length * 28);
            this.saveButton.Size = new System.Drawing.Size(90, 23);
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            this.Controls.Add(this.saveButton);
            this.ResumeLayout(false);
        }
    }
}
