using SOLLAVEX.Configuration;

namespace WebGuiInterface
{
    /// <summary>
    /// The gateway's properties entered in the add-gateway wizard (host, port, type, number of
    /// ports and channels), kept as entered until the wizard saves the gateway.
    /// </summary>
    public class GatewayPropData
    {
        public string Host;
        public string Port;
        public GatewayType Type;
        public string NoOfPorts;
        public string NoOfChannels;
    }
}
