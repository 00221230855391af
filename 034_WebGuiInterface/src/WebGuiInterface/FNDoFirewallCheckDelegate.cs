/*
 * Signature of a firewall-check function that takes port, STUN server and timeout strings and
 * returns an int.
 */
namespace WebGuiInterface
{
    /// <summary>
    /// StdCall lets instances marshal to or from native function pointers, and messages come back
    /// through printDelegate.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.StdCall)]
    public delegate int FNDoFirewallCheckDelegate(string udpSipPort, string tcpSipPort, string tcpTunnelPort, string rtpPorts, string stunServer, string timeOut, FnPrintMsgCallbackDelegate printDelegate, global::System.IntPtr userData);
}
