/*
 * Time picker that turns off mouse clicks, presses and double-clicks by overriding each handler
 * with an empty body. The base handlers are never called, so whatever they do, including raising
 * the matching events, does not happen for this control.
 */
using Gizmox.WebGUI.Forms;


namespace myPhoneInterface.user_controls
{
    public class TimePicker : DateTimePicker
    {
        
        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
        }
    }
}
