namespace InstallUtil.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The images of Resources.resx: the good and the error icon of each row of the scan.
    /// </summary>
    internal class Resources
    {
        static readonly ResourceManager resourceMan = new ResourceManager("InstallUtil.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap Delete
        {
            get { return (Bitmap)resourceMan.GetObject("Delete"); }
        }

        internal static Bitmap propertiesORoptions
        {
            get { return (Bitmap)resourceMan.GetObject("propertiesORoptions"); }
        }
    }
}
