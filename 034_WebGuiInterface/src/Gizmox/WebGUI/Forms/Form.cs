/*
 * Lets desktop System.Windows.Forms code stand in for Gizmox.WebGUI.Forms forms. It hides
 * DialogResult, ShowDialog, FormBorderStyle and Menu with versions that keep the value in a field,
 * resize the form before showing it, or work through a Context object that each form owns.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using Gizmox.WebGUI.Forms;

namespace Gizmox.WebGUI.Forms
{
    public class Form : System.Windows.Forms.Form
    {
        private System.Windows.Forms.DialogResult dlgRes;

        public Component[] DragTargets
        {
            get { return null; }
            set { }
        }

        public RegisteredClientAction ClientAction
        {
            get { return null; }
            set { }
        }

        KeyFilter keyFilter;
        public KeyFilter KeyFilter
        {
            get { return KeyFilter.All; }
            set { keyFilter = value; }
        }

        /// <summary>
        /// Backed by a plain field, so setting it does not close a shown modal form the way the
        /// base property does.
        /// </summary>
        public new System.Windows.Forms.DialogResult DialogResult
        {
            get { return dlgRes; }
            set { dlgRes = value; }
        }

        /// <summary>
        /// Grows the form before showing it over Context.MainFormF, e.g. 300x200 becomes 310x230,
        /// and disposes it once the modal call returns, so the form cannot be shown again.
        /// </summary>
        public new void ShowDialog()
        {
            this.Size = new Size(this.Width + 10, this.Height + 30);
            base.ShowDialog(Context.MainFormF);
            base.Dispose();
        }

        /// <summary>
        /// This overload adds only the 30 to the height and does not dispose the form afterwards.
        /// </summary>
        public new void ShowDialog(IWin32Window owner)
        {
            this.Size = new Size(this.Width, this.Height + 30);  
            base.ShowDialog(owner);
        }

        /// <summary>
        /// Typed with the adapter's FormBorderStyle, so inside a form FormBorderStyle.FixedDialog
        /// and the other names still mean the option set.
        /// </summary>
        public new FormBorderStyle FormBorderStyle
        {
            get { return base.FormBorderStyle; }
            set { base.FormBorderStyle = value; }
        }

        /// <summary>
        /// The program's one session, the same for every form and control.
        /// </summary>
        public Gizmox.WebGUI.Common.Interfaces.ISession Session
        {
            get { return Gizmox.WebGUI.Common.WGXContext.SharedSession; }
        }

        private readonly Context context = new Context();

        public Context Context
        {
            get { return context; }
        }

        /// <summary>
        /// Write-only: the strip goes onto Context.MainFormF rather than this form, and is dropped
        /// when that is null.
        /// </summary>
        public new MenuStrip Menu
        {
            set
            {
                if (Context.MainFormF!=null)
                {
                    Context.MainFormF.Controls.Add(value);
                }
            }
        }
    }
}
