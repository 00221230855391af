/*
 * Holds one local UDP endpoint and its owning PID. The native parser fills both through the
 * setters, while the endpoint constructor marks the PID as -1.
 */
using System.Net;

namespace WebGuiInterface
{
    public class UdpRow
    {
        private IPEndPoint localEndPoint;
        private int processId;

        public UdpRow()
        {
        }

        public UdpRow(IPEndPoint endPoint)
        {
            this.localEndPoint = endPoint;
            this.processId = -1; // invalid
        }

        public IPEndPoint LocalEndPoint
        {
            get { return localEndPoint; }
            set { localEndPoint = value; }
        }

        public int ProcessId
        {
            get { return processId; }
            set { processId = value; }
        }
    }
}
