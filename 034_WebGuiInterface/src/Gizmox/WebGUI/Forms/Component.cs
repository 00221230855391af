// Stands in for the Visual WebGUI component: a non-visual part with a browser-side peer. The desktop
// has no browser side, so registering and calling the peer change nothing; events reaching the
// component go through FireEvent.
using Gizmox.WebGUI.Common.Interfaces;

namespace Gizmox.WebGUI.Forms
{
    public class Component : System.ComponentModel.Component
    {
        protected void RegisterSelf()
        {
        }

        protected void UnRegisterSelf()
        {
        }

        protected void InvokeMethodWithId(string method, object[] args)
        {
        }

        protected virtual void FireEvent(IEvent objEvent)
        {
        }
    }
}
