// Stands in for the Visual WebGUI application object: ApplicationExit is the end of the user's
// session, raised by CAllEvent when the main window closes.
using System;

namespace Gizmox.WebGUI.Forms
{
    public static class Application
    {
        public static event EventHandler ApplicationExit;

        public static string ExecutablePath
        {
            get { return System.Windows.Forms.Application.ExecutablePath; }
        }

        public static void CAllEvent()
        {
            EventHandler handler = ApplicationExit;
            if (handler != null)
                handler(null, EventArgs.Empty);
        }

        public static void Exit()
        {
            System.Windows.Forms.Application.Exit();
        }
    }
}
