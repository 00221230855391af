// Stands in for the Visual WebGUI hosting context: Current.Redirect to an outside address opens it in
// the user's browser.
namespace Gizmox.WebGUI.Hosting
{
    public class VWGContext
    {
        private static readonly VWGContext current = new VWGContext();

        public static VWGContext Current
        {
            get { return current; }
        }

        public void Redirect(string url)
        {
            System.Diagnostics.Process.Start(url);
        }
    }
}
