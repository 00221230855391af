using Gizmox.WebGUI.Common;

namespace Gizmox.WebGUI.Forms
{
    /// <summary>
    /// Link.Open compares Target with "_self" and "_top". Any other value makes Open do nothing.
    /// </summary>
    public class LinkParameters
    {
        private string _target;

        public LinkParameters() { }

        /// <summary>
        /// The window members below describe the browser window of the web page; the desktop
        /// opens addresses in the user's browser, so they are only kept.
        /// </summary>
        public LinkParameters(LinkWindowStyle windowStyle)
        {
            WindowStyle = windowStyle;
        }

        public LinkWindowStyle WindowStyle { get; set; }
        public bool Resizable { get; set; }
        public bool ScrollBars { get; set; }
        public bool ShowLocationBar { get; set; }
        public bool ShowMenuBar { get; set; }
        public bool ShowStatusBar { get; set; }
        public bool ShowTitleBar { get; set; }
        public bool ShowToolBar { get; set; }
        public System.Drawing.Size Size { get; set; }
        public System.Drawing.Point Location { get; set; }

        public string Target
        {
            get
            {
                return this._target;
            }
            set
            {
                this._target = value;
            }
        }
    }
}
