using Gizmox.WebGUI.Common;

namespace Gizmox.WebGUI.Forms
{
    /// <summary>
    /// Link.Open compares Target with "_self" and "_top". Any other value makes Open do nothing.
    /// </summary>
    public class LinkParameters
    {
        private string _target;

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
