/*
 * Link label whose clicks go to handlers on its own LinkClicked event or, when none are attached,
 * to Link.Open for the address stored by RegisterClientAction. OnLinkClicked wraps the event data
 * in the adapter's LinkLabelLinkClickedEventArgs and never calls the base method, so handlers on
 * the inherited event do not run. Url, DragTargets and ClientAction take part in neither path.
 */
using System.Windows.Forms;

namespace Gizmox.WebGUI.Forms
{
    public class LinkLabel : System.Windows.Forms.LinkLabel
    {
        private string url;
        /// <summary>
        /// Stored only; clicks read _link, not Url.
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public Component[] DragTargets
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        public RegisteredClientAction ClientAction
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
        /// <summary>
        /// Keeps strMethod in _action and only the first argument as _link. With no arguments,
        /// _link keeps its earlier value. Example: ("open", "X", "Y") sets _link to "X".
        /// </summary>
        public void RegisterClientAction(string strMethod, params string[] strArgs)
        {
            _action = strMethod;
            if(strArgs.Length > 0)
            {
                _link = strArgs[0];
            }
        }

        private string _link = string.Empty;
        private string _action;

        private LinkLabelLinkClickedEventHandler linkClickedHandler;

        public event LinkLabelLinkClickedEventHandler LinkClicked
        {
            add
            {
                linkClickedHandler += value;
            }

            remove
            {
                linkClickedHandler -= value;
            }

        }

        protected override void OnLinkClicked(System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (linkClickedHandler != null)
            {
                linkClickedHandler(this, new LinkLabelLinkClickedEventArgs(e.Link, e.Button));
                return;
            }
            // An empty _link, the initial value, means a click opens nothing. The null
            // LinkParameters sends the address down Link.Open's _top path.
            if (_link != string.Empty)
            {
                global::Gizmox.WebGUI.Forms.Link.Open(_link, (LinkParameters)null);
            }
        }

        public AnchorStyles Anchor
        {
            get
            {
                return (AnchorStyles)base.Anchor;
            }

            set
            {
                base.Anchor = (System.Windows.Forms.AnchorStyles)value;
            }
        }
    }
}
