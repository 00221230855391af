using System;
using System.Drawing;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Derives from AxHost only to reach its protected static GetIPictureDispFromPicture; the
    /// private constructor keeps instances from being created.
    /// </summary>
    public sealed class ConvertImage : System.Windows.Forms.AxHost
    {
        private ConvertImage() : base(null)
        {
            // never called
        }

        /// <summary>
        /// converts System.Drawing.Image to stdole.IPictureDisp so
        /// you can assign your image to any object that has
        /// an IPictureDisp property
        /// </summary>
        /// <param name="image">.net gdi image to convert</param>
        /// <returns>stdole.IPictureDisp</returns>
        public static stdole.IPictureDisp Convert(Image image)
        {
            // The as-cast yields null if the result is not an IPictureDisp.
            try
            {
                return System.Windows.Forms.AxHost.GetIPictureDispFromPicture(image) as stdole.IPictureDisp;
            }
            catch (NotImplementedException)
            {
                // Mono has no OLE pictures: the button or ribbon control keeps its caption without an icon.
                return null;
            }
        }
    }
}
