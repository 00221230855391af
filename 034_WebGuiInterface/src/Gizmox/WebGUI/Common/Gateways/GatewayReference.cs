// Stands in for the Visual WebGUI gateway reference: an address that makes a component answer a
// request (a download). Link.Open hands it to the component's ProcessRequest.
using Gizmox.WebGUI.Common.Interfaces;

namespace Gizmox.WebGUI.Common.Gateways
{
    public class GatewayReference
    {
        private IGatewayComponent control;
        private string action;

        public GatewayReference(IGatewayComponent control, string action)
        {
            this.control = control;
            this.action = action;
        }

        public IGatewayComponent Control
        {
            get { return control; }
        }

        public string Action
        {
            get { return action; }
        }
    }
}
