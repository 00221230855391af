// Stand in for the Visual WebGUI event data types. Each is the Windows Forms type of the same name,
// so handlers written for either take them; the adapter's controls raise their own events with these.
namespace Gizmox.WebGUI.Forms
{
    public class KeyPressEventArgs : System.Windows.Forms.KeyPressEventArgs
    {
        public KeyPressEventArgs(char keyChar) : base(keyChar) { }
    }
}
