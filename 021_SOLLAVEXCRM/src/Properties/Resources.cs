/*
 * Serves images and an icon from the embedded resource set SOLLAVEX.CRM.Properties.Resources in
 * this assembly as typed properties. Each property asks one shared ResourceManager for an object
 * by key and casts it to Icon or Bitmap.
 */
namespace SOLLAVEX.CRM.Properties
{
    /// <summary>
    /// The plug-in's icon and the images of its configuration control, from Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built on first access and then reused for every later lookup.
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("SOLLAVEX.CRM.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon Outlook
        {
            // A null culture makes the manager use the current UI culture. A key it cannot find
            // yields null, and the cast passes that null on.
            get { return (System.Drawing.Icon)ResourceManager.GetObject("Outlook", null); }
        }

        internal static System.Drawing.Bitmap Refresh
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Refresh", null); }
        }

        internal static System.Drawing.Bitmap MoveUp
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MoveUp", null); }
        }

        internal static System.Drawing.Bitmap MoveDown
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MoveDown", null); }
        }
    }
}
