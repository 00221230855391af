// Stands in for the Visual WebGUI component: a non-visual part with a browser-side peer. The desktop
// has no browser side, so registering and calling the peer change nothing; events reaching the
// component go through FireEvent.
using Gizmox.WebGUI.Common.Interfaces;

namespace Gizmox.WebGUI.Forms
{
    public class Component : System.ComponentModel.Component
    {
        private bool registered;

        public bool IsRegistered
        {
            get { return registered; }
        }

        protected void RegisterSelf()
        {
            registered = true;
        }

        protected void UnRegisterSelf()
        {
            registered = false;
        }

        protected void InvokeMethodWithId(string method, object[] args)
        {
        }

        protected virtual void FireEvent(IEvent objEvent)
        {
        }
    }
}
