/*
 * Abstract base for update controls: each subclass supplies MakeRequest, and ShowMessageBox shows
 * a WebGUI message box.
 */
using WebGuiInterface.Base_Controls;
using Gizmox.WebGUI.Common;
using System.Windows.Forms;

namespace WebGuiInterface.System_Updates {
    public abstract class Updates : BaseControl {
        protected delegate DialogResult ShowMessageBoxDel(string mess, string title, MessageBoxButtons messBtn, MessageBoxIcon messIcon);

        /// <summary>
        /// Button and icon enums are cast by numeric value from Windows Forms to WebGUI, so each
        /// member maps to the WebGUI member with the same underlying value.
        /// </summary>
        protected DialogResult ShowMessageBox(string mess, string title, MessageBoxButtons messBtn, MessageBoxIcon messIcon) {
            return Gizmox.WebGUI.Forms.MessageBox.Show(mess, title, (Gizmox.WebGUI.Forms.MessageBoxButtons)messBtn, (Gizmox.WebGUI.Forms.MessageBoxIcon)messIcon);
        }
        public abstract void MakeRequest(BaseControl ctrl);
    }
}
