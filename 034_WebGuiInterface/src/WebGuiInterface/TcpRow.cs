/*
 * Holds one IPv4 TCP connection: its local and remote endpoints, its state and its owning PID. One
 * constructor decodes a native IP Helper row; the other takes .NET endpoint data and marks the PID
 * as -1.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace WebGuiInterface
{
    public class TcpRow
    {
        private IPEndPoint localEndPoint;
        private IPEndPoint remoteEndPoint;
        private TcpState state;
        private int processId;

        public TcpRow(IpHelper.TcpRow tcpRow)
        {
            this.state = tcpRow.state;
            this.processId = tcpRow.owningPid;

            // The port fields hold the network-order port in the first two bytes: localPort1 =
            // 0x01 and localPort2 = 0xBB give (1<<8)|0xBB = 443.
            int localPort = tcpRow.localPort1 << 8 
                            | tcpRow.localPort2 
                            | tcpRow.localPort3 << 24 
                            | tcpRow.localPort4 << 16;

            // The native address field is passed on as is; IPEndPoint reads it as bytes in network
            // order.
            long localAddress = tcpRow.localAddr;
            this.localEndPoint = new IPEndPoint(localAddress, localPort);

            int remotePort = tcpRow.remotePort1 << 8 
                            | tcpRow.remotePort2
                            | tcpRow.remotePort3 << 24 
                            | tcpRow.remotePort4 << 16;

            long remoteAddress = tcpRow.remoteAddr;
            this.remoteEndPoint = new IPEndPoint(remoteAddress, remotePort);
        }

        public TcpRow(IPEndPoint localEndPoint, IPEndPoint remEndPoint, TcpState state)
        {
            this.localEndPoint = localEndPoint;
            this.remoteEndPoint = remEndPoint;
            this.state = state;
            // ExtraLogging checks for -1 to skip the process lookup and print "unknown".
            this.processId = -1; // Invalid
        }

        public IPEndPoint LocalEndPoint
        {
            get { return localEndPoint; }
        }

        public IPEndPoint RemoteEndPoint
        {
            get { return remoteEndPoint; }
        }

        public TcpState State
        {
            get { return state; }
        }

        public int ProcessId
        {
            get { return processId; }
        }
    }
}
