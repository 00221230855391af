// Stands in for the Visual WebGUI message box: shown as a Windows Forms message box. The overloads
// with a close handler call it, once the box is closed, with a form that carries the result in
// DialogResult (the web box reported its result that way).
using System;

namespace Gizmox.WebGUI.Forms
{
    public static class MessageBox
    {
        public static System.Windows.Forms.DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, null);
        }

        public static System.Windows.Forms.DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, null);
        }

        public static System.Windows.Forms.DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxIcon.None, null);
        }

        public static System.Windows.Forms.DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, null);
        }

        public static System.Windows.Forms.DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, EventHandler onClosed)
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(text, caption,
                (System.Windows.Forms.MessageBoxButtons)buttons, (System.Windows.Forms.MessageBoxIcon)icon);
            if (onClosed != null)
            {
                using (Form box = new Form())
                {
                    box.Text = caption;
                    box.DialogResult = result;
                    onClosed(box, EventArgs.Empty);
                }
            }
            return result;
        }
    }
}
