/*
 * Reads the IPv4 TCP and UDP endpoint tables with owning process IDs through native IP Helper
 * calls. TCP uses a size query, then an unmanaged buffer that is marshalled row by row. UDP uses a
 * managed byte buffer that is parsed by hand, with BufferToIPEndPoint and BufferToInt advancing
 * one shared offset. When a native read throws, each method falls back to IPGlobalProperties,
 * whose rows carry ProcessId -1. Null is returned when no source succeeds, and callers test for
 * it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace WebGuiInterface
{
    public static class ManagedIpHelper
    {
        /// <summary>
        /// Address family value 2 is IPv4 (AF_INET), so IPv6 endpoints are not listed.
        /// </summary>
        private const int AF_INET = 2;

        public static List<TcpRow> GetExtendedTcpTable()
        {
            List<TcpRow> tcpRows = null;
            IntPtr tcpTable = IntPtr.Zero;
            int tcpTableLength = 0;

            try
            {

                // The first call passes a zero pointer and a length of 0 only to learn the needed
                // size. A nonzero result is expected here and leaves the required byte count in
                // tcpTableLength.
                if (IpHelper.GetExtendedTcpTable(tcpTable, ref tcpTableLength, true, AF_INET,
                                                 IpHelper.TcpTableType.OwnerPidAll, 0) != 0)
                {
                    try
                    {
                        tcpRows = new List<TcpRow>();

                        // The buffer is allocated at the reported size; if connections are added
                        // between the two calls, the second call can fail and yield an empty list.
                        tcpTable = Marshal.AllocHGlobal(tcpTableLength);
                        if (IpHelper.GetExtendedTcpTable(tcpTable,
                                                         ref tcpTableLength,
                                                         true,
                                                         AF_INET,
                                                         IpHelper.TcpTableType.OwnerPidAll,
                                                         0) ==
                            0)
                        {
                            IpHelper.TcpTable table = (IpHelper.TcpTable)
                                             Marshal.PtrToStructure(tcpTable, typeof(IpHelper.TcpTable));

                            // Rows start right after the table's leading count field, so the
                            // pointer skips the size of that field.
                            IntPtr rowPtr = (IntPtr)((long)tcpTable + Marshal.SizeOf(table.length));
                            for (int i = 0; i < table.length; i++)
                            {
                                tcpRows.Add(new TcpRow((IpHelper.TcpRow)Marshal.PtrToStructure(rowPtr, typeof(IpHelper.TcpRow))));
                                // Each step advances by the marshalled size of one native row, so
                                // the loop walks exactly table.length rows.
                                rowPtr = (IntPtr)((long)rowPtr + Marshal.SizeOf(typeof(IpHelper.TcpRow)));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("An error occurred while optaining the tcp table using win api");
                        Log.Exception(ex);
                        // The finally block below still frees the unmanaged buffer before this
                        // fallback result is returned.
                        return GetActiveTcpConnections();
                    }
                    finally
                    {
                        if (tcpTable != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(tcpTable);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while optaining the tcp table using win api");
                Log.Exception(ex);
                return GetActiveTcpConnections();
            }
            return tcpRows;
        }

        /// <summary>
        /// The .NET fallback gives endpoints and state but no PID, so each row is built with
        /// ProcessId -1.
        /// </summary>
        private static List<TcpRow> GetActiveTcpConnections()
        {
            List<TcpRow> MyRows = new List<TcpRow>();
            try
            {
                IPGlobalProperties AdapterProperties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
                TcpConnectionInformation[] Connections = AdapterProperties.GetActiveTcpConnections();

                foreach (TcpConnectionInformation c in Connections)
                {
                    MyRows.Add(new TcpRow(c.LocalEndPoint, c.RemoteEndPoint, c.State));
                }

            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while getting the local tcp connections using .Net Api");
                Log.Exception(ex);
                return null;
            }
            return MyRows;
        }

        public static List<UdpRow> GetUdpConnections()
        {
            const ushort NO_ERROR = 0;
            // The fixed 20000-byte first buffer holds 1666 entries of 12 bytes after the 4-byte
            // count; larger tables take the retry below.
            int nOutBufLen = 20000;
            byte[] pUdpTable = new byte[nOutBufLen];

            List<UdpRow> myList = new List<UdpRow>();

            try
            {
                int nRet = IpHelper.GetExtendedUdpTable(pUdpTable, out nOutBufLen, true, AF_INET, IpHelper.UDP_TABLE_CLASS.UDP_TABLE_OWNER_PID, 0);
                if (nRet != NO_ERROR)
                {
                    //another hail mary, increase the buffer size
                    pUdpTable = new byte[nOutBufLen];
                    // The second attempt uses the size the first call reported through nOutBufLen.
                    // If it also fails, null is returned without the .NET fallback.
                    nRet = IpHelper.GetExtendedUdpTable(pUdpTable, out nOutBufLen, true, AF_INET, IpHelper.UDP_TABLE_CLASS.UDP_TABLE_OWNER_PID, 0);
                    if (nRet != NO_ERROR)
                        return null;
                }

                //all is good
                int nOffset = 0;
                // The buffer starts with the entry count as a little-endian Int32.
                Int32 nNumberOfEntries = BitConverter.ToInt32(pUdpTable, nOffset);
                nOffset += 4; //increment offset by 4

                // Each entry is 12 bytes: 4 for the address, 4 for the port and 4 for the PID,
                // each read in turn through the shared nOffset.
                for (int i = 0; i < nNumberOfEntries; i++)
                {
                    UdpRow udpRow = new UdpRow();
                    udpRow.LocalEndPoint = BufferToIPEndPoint(pUdpTable, ref nOffset, false);
                    udpRow.ProcessId = BufferToInt(pUdpTable, ref nOffset);

                    myList.Add(udpRow);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while getting the udp local connections using win api");
                Log.Exception(ex);
                // Only an exception, such as a parse past the buffer end, reaches this fallback,
                // whose rows have ProcessId -1.
                return GetUdpConnsNet();
            }


            return myList;
        }

        private static List<UdpRow> GetUdpConnsNet()
        {
            List<UdpRow> MyRows = new List<UdpRow>();
            try
            {
                IPGlobalProperties AdapterProperties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
                IPEndPoint[] Connections = AdapterProperties.GetActiveUdpListeners();

                foreach (IPEndPoint c in Connections)
                {
                    MyRows.Add(new UdpRow(c));
                }

            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while getting the local UDP connections using .Net Api");
                Log.Exception(ex);
                return null;
            }
            return MyRows;
        }

        /// <summary>
        /// Reads 4 address bytes and 4 port bytes at nOffset and moves nOffset on by 8. Address
        /// bytes 192,168,1,5 become 0x0501A8C0, which IPEndPoint reads back as 192.168.1.5.
        /// </summary>
        private static IPEndPoint BufferToIPEndPoint(byte[] buffer, ref int nOffset, bool IsRemote)
        {
            //IP v4 address is only 4 bytes
            //UCHAR Address[UDP_LOCAL_ADDR_SIZE]; // IP address of this entry
            long ipAddress = ((long)(buffer[(nOffset + 3)] << 24) | (long)(buffer[(nOffset + 2)] << 16) | (long)(buffer[(nOffset + 1)] << 8) | (long)(buffer[nOffset])) & 0xFFFFFFFF;
            nOffset = nOffset + 4;

            //Port is only 4 bytes, but it's encoded as an unsigned integer with network byte order in the lowest 2 bytes
            //UCHAR ip_port[UDP_LOCAL_PORT_SIZE]; // port number associated with this IP address.
            int nPort;
            // For a remote endpoint with address 0 the port is forced to 0; the UDP parser only
            // passes false here.
            if (IsRemote && ipAddress == 0)
            {
                nPort = 0;
            }
            else
            {
                // The port is in network order in the low two bytes: bytes 0x1F,0x90,0,0 give
                // (0x1F<<8)+0x90 = 8080.
                nPort = (int)(((buffer[nOffset]) << 8) + (buffer[nOffset + 1]) + (buffer[nOffset + 2] << 24) + (buffer[nOffset + 3] << 16));
            }

            nOffset = nOffset + 4;

            return new IPEndPoint(ipAddress, nPort);
        }

        /// <summary>
        /// Reads a little-endian Int32 and advances nOffset by 4: bytes 0xD2,0x04,0,0 give 1234.
        /// </summary>
        private static Int32 BufferToInt(byte[] buffer, ref int nOffset)
        {
            Int32 nRet = buffer[nOffset + 0] + (buffer[nOffset + 1] << 8) + (buffer[nOffset + 2] << 16) + (buffer[nOffset + 3] << 24);
            nOffset = nOffset + 4;
            return nRet;
        }

    }
}
