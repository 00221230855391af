/*
 * Only declares the native types and entry points; nothing here allocates buffers or reads rows.
 * Enum members take their values by position from zero, and these values are passed to the native
 * calls, so their order must not change. TcpRow mirrors the native row field by field through
 * sequential layout.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace WebGuiInterface
{
    /// <summary>
    /// The iphlpapi.dll declarations the connection tables read (TCP and UDP tables with the owning
    /// process). Where the library is absent the calls throw and ManagedIpHelper falls back to the
    /// managed tables.
    /// </summary>
    public static class IpHelper
    {
        /// <summary>
        /// Values run from 0 for BasicListener to 8 for OwnerModuleAll, in declaration order.
        /// </summary>
        public enum TcpTableType
        {
            BasicListener,
            BasicConnections,
            BasicAll,
            OwnerPidListener,
            OwnerPidConnections,
            OwnerPidAll,
            OwnerModuleListener,
            OwnerModuleConnections,
            OwnerModuleAll,
        }

        public enum UDP_TABLE_CLASS
        {
            UDP_TABLE_BASIC,
            UDP_TABLE_OWNER_PID,
            UDP_TABLE_OWNER_MODULE,
        }

        /// <summary>
        /// The native buffer holds the count followed by that many rows, but only the first row is
        /// declared, so further rows lie past this struct in memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TcpTable
        {
            public uint length;
            public TcpRow row;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TcpRow
        {
            public TcpState state;
            public uint localAddr;
            /// <summary>
            /// The port is kept as four single bytes so the row keeps the native field's size and
            /// byte order.
            /// </summary>
            public byte localPort1;
            public byte localPort2;
            public byte localPort3;
            public byte localPort4;
            public uint remoteAddr;
            public byte remotePort1;
            public byte remotePort2;
            public byte remotePort3;
            public byte remotePort4;
            public int owningPid;
        }

        /// <summary>
        /// The length is passed by reference: the caller supplies the buffer size and reads back
        /// the size the native call reports.
        /// </summary>
        [DllImport("iphlpapi.dll", SetLastError = true)]
        public static extern uint GetExtendedTcpTable(IntPtr tcpTable, ref int tcpTableLength, bool sort, int ipVersion, TcpTableType tcpTableType, int reserved);

        /// <summary>
        /// Unlike the TCP call, this one fills a managed byte array instead of a raw pointer.
        /// </summary>
        [DllImport("iphlpapi.dll", SetLastError = true)]
        public static extern int GetExtendedUdpTable(byte[] pUdpTable, out int dwOutBufLen, bool sort, int ipVersion, UDP_TABLE_CLASS tblClass, int reserved);
    }
}
