// Stands in for the Visual WebGUI text measuring helper.
using System.Drawing;

namespace Gizmox.WebGUI
{
    public static class CommonUtils
    {
        public static Size GetStringMeasurements(string text, Font font)
        {
            return System.Windows.Forms.TextRenderer.MeasureText(text, font);
        }
    }
}
