using System.Drawing;
using F = System.Windows.Forms;

namespace Gizmox.WebGUI.Forms
{
    /// <summary>
    /// The web controls' border members on every Windows Forms control. The adapter's controls
    /// derive from their Windows Forms twins, so code that takes any control takes
    /// System.Windows.Forms.Control and still sets borders through these. Like the adapter's own
    /// Control, colour and width are fixed (Red, 1); the style reaches the controls that draw one.
    /// </summary>
    public static class ControlBorders
    {
        extension(F.Control control)
        {
            public Color BorderColor
            {
                get { return Color.Red; }
                set { }
            }

            public int BorderWidth
            {
                get { return 1; }
                set { }
            }

            public F.BorderStyle BorderStyle
            {
                get
                {
                    if (control is F.TextBoxBase) return ((F.TextBoxBase)control).BorderStyle;
                    if (control is F.Panel) return ((F.Panel)control).BorderStyle;
                    if (control is F.Label) return ((F.Label)control).BorderStyle;
                    if (control is F.ListBox) return ((F.ListBox)control).BorderStyle;
                    if (control is F.PictureBox) return ((F.PictureBox)control).BorderStyle;
                    if (control is F.UserControl) return ((F.UserControl)control).BorderStyle;
                    return F.BorderStyle.FixedSingle;
                }
                set
                {
                    if (control is F.TextBoxBase) ((F.TextBoxBase)control).BorderStyle = value;
                    else if (control is F.Panel) ((F.Panel)control).BorderStyle = value;
                    else if (control is F.Label) ((F.Label)control).BorderStyle = value;
                    else if (control is F.ListBox) ((F.ListBox)control).BorderStyle = value;
                    else if (control is F.PictureBox) ((F.PictureBox)control).BorderStyle = value;
                    else if (control is F.UserControl) ((F.UserControl)control).BorderStyle = value;
                }
            }
        }
    }
}
