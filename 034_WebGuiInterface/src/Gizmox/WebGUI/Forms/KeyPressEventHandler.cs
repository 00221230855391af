namespace Gizmox.WebGUI.Forms
{
    /// <summary>
    /// Represents the method that will handle the <see cref="E:System.Windows.Forms.Control.KeyPress"></see> event of a control.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void KeyPressEventHandler(object sender, KeyPressEventArgs e);
}
