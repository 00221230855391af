using System.Windows.Forms;

namespace WebGuiInterface
{
    /// <summary>
    /// The wizard's modal "please wait" window for BaseForm.AsyncOp: a marquee bar under the
    /// action title. (The console 034 has a web-toolkit window of the same name; the wizard is a
    /// Windows Forms program and shows this one.) BaseForm closes it and reads its Tag.
    /// </summary>
    public class ProgressBarForm : Form
    {
        private Label label1;
        private ProgressBar progressBar1;

        public ProgressBarForm(string title)
        {
            this.label1 = new Label();
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(2, 5);
            this.label1.Size = new System.Drawing.Size(159, 29);
            this.label1.Text = _welriRen.LangDict.GetTranslation("pleasewait") + "...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.progressBar1.Location = new System.Drawing.Point(21, 37);
            this.progressBar1.Size = new System.Drawing.Size(137, 19);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.ClientSize = new System.Drawing.Size(176, 59);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Text = title;
            this.ResumeLayout(false);
        }
    }
}
