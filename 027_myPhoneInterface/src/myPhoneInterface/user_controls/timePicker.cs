using Gizmox.WebGUI.Forms;


namespace myPhoneInterface.user_controls
{
    public class TimePicker : DateTimePicker
    {
        
        protected override void OnMouseClick(MouseEventArgs e)
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
        }
    }
}
