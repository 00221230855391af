namespace Gizmox.WebGUI.Forms
{
    /// <summary>
    /// Same values as the Windows Forms icons, so MessageBox casts one onto the other.
    /// </summary>
    public enum MessageBoxIcon
    {
        None = 0,
        Hand = 16,
        Stop = 16,
        Error = 16,
        Question = 32,
        Exclamation = 48,
        Warning = 48,
        Asterisk = 64,
        Information = 64,
    }
}
