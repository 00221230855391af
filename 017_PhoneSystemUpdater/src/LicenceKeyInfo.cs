/*
 * Reads machine identifiers as strings: the serial number of the system volume, the DNS host name,
 * the NetBIOS machine name, the user's domain name, and the MAC and IPv4 address of the first
 * network adapter with a non-zero address. When a getter throws internally, it catches the error
 * and returns an empty string; all of them except GetMac log the exception. The adapter lookup
 * calls the IP Helper API twice, once for the buffer size and once for the data. It then copies
 * raw bytes into the AdapterInfo and IPAddrString structs, whose field order must match the native
 * layout. Instances hold no state, so the methods can be called in any order.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using PhoneSystemUpdater.ActCheck;
using LoggerNet;

namespace PhoneSystemUpdater
{
    public class LicenceKeyInfo
    {
        private class IPConfigConst
        {
            /// <summary>
            /// These constants size the fixed-length fields of AdapterInfo; ERROR_BUFFER_OVERFLOW
            /// (111) is what GetAdaptersInfo returns when the supplied buffer is too small.
            /// </summary>
            public const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
            public const int MAX_ADAPTER_NAME_LENGTH = 256;
            public const int MAX_ADAPTER_ADDRESS_LENGTH = 8;
            public const int ERROR_BUFFER_OVERFLOW = 111;
            public const int ERROR_SUCCESS = 0;
        }

        // Struct #3 
        private struct AdapterInfo
        {
            /// <summary>
            /// Fields are filled byte for byte from the native adapter record, so their order and
            /// sizes must not change; NextPointer links to the next adapter record and is zero on
            /// the last one.
            /// </summary>
            public IntPtr NextPointer;

            public Int32 ComboIndex;
            /// <summary>
            /// 260 equals MAX_ADAPTER_NAME_LENGTH plus 4, the same pattern the Description field
            /// uses.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string AdapterName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IPConfigConst.MAX_ADAPTER_DESCRIPTION_LENGTH + 4)]
            public string Description;
            public Int32 AddressLength;
            /// <summary>
            /// Holds up to eight bytes; GetMac formats only the first six, whatever AddressLength
            /// says.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = IPConfigConst.MAX_ADAPTER_ADDRESS_LENGTH)]
            public byte[] Address;
            public Int32 Index;
            public Int32 Type;
            public Int32 DhcpEnabled;
            public IntPtr CurrentIPAddress;
            /// <summary>
            /// The address lists are embedded by value, so their first entry is read directly;
            /// further entries sit behind each IPAddrString's NextPointer.
            /// </summary>
            public IPAddrString IPAddressList;
            public IPAddrString GatewayList;
            public IPAddrString DhcpServer;
            public bool HaveWins;
            public IPAddrString PrimaryWinsServer;
            public IPAddrString SecondaryWinsServer;
            public int LeaseObtained;
            public int LeaseExpires;
        }

        // Struct #1.
        private struct IPAddrString
        {
            /// <summary>
            /// Matches the native address-string record: a link to the next entry, fixed
            /// 16-character address and mask text, and a context value.
            /// </summary>
            public IntPtr NextPointer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string IPAddressString;  // String, limited to 16 chars (IP: www.xxx.zzz.yyy)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string IPMaskString; //  String, limited to 15 chars (IP: www.xxx.zzz.yyy)
            public Int32 Context;
        }
        //Kernel32.dll 
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "GetVolumeInformation", ExactSpelling = false, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
        private static extern bool GetVolumeInformation(string vol, System.Text.StringBuilder name, int nameSize, out uint serialNum,
                    out uint maxNameLen, out uint flags, System.Text.StringBuilder fileSysName, int fileSysNameSize);

        [DllImport("Iphlpapi.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int GetAdaptersInfo(byte[] PAdapterInfoBuffer, ref Int32 size);

        /// <summary>
        /// Both imports bind to CopyMemory with different source types: one copies from the managed
        /// buffer filled by GetAdaptersInfo, the other from a raw pointer to a later adapter
        /// record.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "CopyMemory", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern void ByteArray_To_IPAdapterInfo(ref LicenceKeyInfo.AdapterInfo dst, byte[] src, int size);

        [DllImport("Kernel32.dll", EntryPoint = "CopyMemory", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern void IntPtr_To_IPAdapterInfo(ref LicenceKeyInfo.AdapterInfo dst, IntPtr src, int size);


        public LicenceKeyInfo()
        {

        }
        /// <summary>
        /// Get the volume id of current machine
        /// </summary>
        /// <returns></returns>
        public string GetVolumeSerial()
        {
            try
            {
                uint serialNum;
                uint maxComponentLen;
                uint flags;
                // Only the serial number is requested, so both name buffers are null with size 0;
                // the root of the system directory, for example "C:\", selects the volume.
                GetVolumeInformation(Path.GetPathRoot(Environment.SystemDirectory), null, 0, out serialNum, out maxComponentLen,
                  out flags, null, 0);

                // X8 gives eight uppercase hex digits with zero padding: serial 0x1A2B3C4D becomes
                // "1A2B3C4D" and 0xABCD becomes "0000ABCD".
                return serialNum.ToString("X8");
            }
            catch (Exception ex)
            {
                Log.Info("An error occurred while getting the volume ID on updater activating license");
                Log.Exception(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Retrieve Host Name
        /// </summary>
        /// <returns></returns>
        public string GetHostName()
        {
            try
            {
                return System.Net.Dns.GetHostName();
            }
            catch (Exception ex)
            {
                Log.Info("An error occurred while getting the host name on updater activating license");
                Log.Exception(ex);
            }
            return string.Empty;
        }

        public string GetNetBiosName()
        {
            try
            {
                // This is the NetBIOS name of the local computer, as opposed to the DNS host name
                // returned by GetHostName.
                return Environment.MachineName;
            }
            catch (Exception ex)
            {
                Log.Info("An error occurred while getting the NetBiosHost name on updater activating license");
                Log.Exception(ex);
            }
            return string.Empty;
        }

        public string GetDomainName()
        {
            try
            {
                // This is the domain of the account running the process, which need not be the
                // machine's own domain.
                return Environment.UserDomainName;
            }
            catch (Exception ex)
            {
                Log.Info("An error occurred while getting the host DomainName on updater activating license");
                Log.Exception(ex);
            }
            return string.Empty;
        }

        //*********************************************************************
        // Get the first network adapter.
        //*********************************************************************
        public string GetMac(out string ip)
        {
            // On success the MAC string is returned and ip is set; null comes back when
            // GetAdaptersInfo fails, and an empty string with an empty ip when an exception is
            // thrown.
            ip = string.Empty;
            try
            {
                Int32 structSize = 0;

                // Get the structure size (for memory allocation).
                int result = GetAdaptersInfo(null, ref structSize);

                // Allocate memory and get the card info.
                if (result == IPConfigConst.ERROR_BUFFER_OVERFLOW || result == IPConfigConst.ERROR_SUCCESS)
                {
                    // structSize now holds the byte count reported by the sizing call, which is
                    // large enough for the whole linked list of adapter records.
                    byte[] buffer = new byte[structSize];
                    result = GetAdaptersInfo(buffer, ref structSize);

                    if (result != IPConfigConst.ERROR_SUCCESS)
                    {
                        return null;
                    }

                    // Move this memory space into the struct.
                    AdapterInfo adapterInfo = new AdapterInfo();
                    // Copies the first record, which starts at offset 0 of the buffer;
                    // Marshal.SizeOf gives the struct's marshalled size, which is the number of
                    // bytes copied.
                    ByteArray_To_IPAdapterInfo(ref adapterInfo, buffer, Marshal.SizeOf(adapterInfo));

                    while (adapterInfo.IPAddressList.IPAddressString == "0.0.0.0")
                    {
                        IntPtr ptr = adapterInfo.NextPointer;
                        if (ptr == IntPtr.Zero)
                        {
                            ip = adapterInfo.IPAddressList.IPAddressString;
                            return string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
                                adapterInfo.Address[0].ToString("X2"),
                                adapterInfo.Address[1].ToString("X2"),
                                adapterInfo.Address[2].ToString("X2"),
                                adapterInfo.Address[3].ToString("X2"),
                                adapterInfo.Address[4].ToString("X2"),
                                adapterInfo.Address[5].ToString("X2"));
                        }
                        IntPtr_To_IPAdapterInfo(ref adapterInfo, ptr, Marshal.SizeOf(adapterInfo));
                    }
                    ip = adapterInfo.IPAddressList.IPAddressString;
                    return string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
                        adapterInfo.Address[0].ToString("X2"),
                        adapterInfo.Address[1].ToString("X2"),
                        adapterInfo.Address[2].ToString("X2"),
                        adapterInfo.Address[3].ToString("X2"),
                        adapterInfo.Address[4].ToString("X2"),
                        adapterInfo.Address[5].ToString("X2"));
                }
                // Reached when the sizing call returns anything other than overflow or success,
                // for example when no adapter information exists.
                return null;

            }
            catch
            {

            }
            // Only reached after an exception, which is swallowed without logging.
            return string.Empty;
        }
    }
}
