using Gizmox.WebGUI.Common;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Gizmox.WebGUI.Forms;

namespace Gizmox.WebGUI.Forms
{
    /// <summary>
    /// Replaces the WebGUI base user control with a WinForms one; the properties and methods below
    /// keep the WebGUI member set so existing screens still compile against it.
    /// </summary>
    public class UserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Drag targets are not supported here: the getter always returns null and the setter
        /// discards the value.
        /// </summary>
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
        /// <summary>
        /// Client actions are not supported here: the getter always returns null and the setter
        /// discards the value.
        /// </summary>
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
        /// Converts between the Gizmox and WinForms anchor enums by cast, so both must keep the
        /// same flag values.
        /// </summary>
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

        /// <summary>
        /// Typed with the adapter's BorderStyle, so inside a user control BorderStyle.Clear and the
        /// other web names still mean the option set.
        /// </summary>
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        /// <summary>
        /// Left empty so callers of the WebGUI Update method still compile; it does nothing here.
        /// </summary>
        public void Update()
        {

        }

        /// <summary>
        /// Hides the base ResumeLayout, so the enlargement below only happens when the call is made
        /// through this type.
        /// </summary>
        public void ResumeLayout(bool performLayout)
        {
            foreach (System.Windows.Forms.Control c in this.Controls)
            {
                if (c is System.Windows.Forms.ListView)
                {
                    //ListView resizes the width of a column by (usually) slightly less than the amount it's resized on the client side.  With external lines, the
                    //2nd column is almost 1000 pixels wide.  And being off by one for each column resize was enough to cause columns to go off-screen
                    //In this case, I know that the width is too small the fix is to just increase the size of the screen.
                    //The ListBox (for transfering calls) has similar behavior but the size is so small that it's not noticeable
                    this.Size = new System.Drawing.Size(this.Width + 1000, this.Height + 1000);
                    // Only one enlargement per call, however many ListViews the control holds.
                    break;
                }
            }

            base.ResumeLayout(performLayout);
        }

        /// <summary>
        /// The program's one session, the same for every form and control.
        /// </summary>
        public Gizmox.WebGUI.Common.Interfaces.ISession Session
        {
            get { return Gizmox.WebGUI.Common.WGXContext.SharedSession; }
        }

        private readonly Context context = new Context();

        public Context Context
        {
            get { return context; }
        }
    }
}
