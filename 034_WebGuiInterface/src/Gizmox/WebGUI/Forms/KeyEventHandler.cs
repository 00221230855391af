namespace Gizmox.WebGUI.Forms
{
    using System.Windows.Forms;

    /// <summary>
    /// Represents a single key event (key-up and key-down) that occurs with <see cref="T:System.Windows.Forms.Keys"></see>.
    /// </summary>
    /// <param name="objSender"></param>
    /// <param name="objArgs"></param>
    public delegate void KeyEventHandler(object objSender, KeyEventArgs objArgs);
}
