using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Subclasses AxHost only to reach its protected static GetIPictureDispFromPicture; no instance
    /// is ever created.
    /// </summary>
    public sealed class ConvertImage : AxHost
    {
        //Make the constructor of AxHost available 
        private ConvertImage() : base(null)
        {
        }

        //Converts an Image To A StdPic 
        public static stdole.IPictureDisp Convert(System.Drawing.Image image)
        {
            // Converts a .NET image into the OLE picture type that command bar buttons need for
            // their icons.
            try
            {
                return GetIPictureDispFromPicture(image) as stdole.IPictureDisp;
            }
            catch (NotImplementedException)
            {
                // Mono has no OLE pictures: the button keeps its caption without an icon.
                return null;
            }
        }
    }
}
