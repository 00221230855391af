/*
 * Callback type receiving a message, its numeric type and an opaque user data pointer.
 */
namespace WebGuiInterface
{
    /// <summary>
    /// StdCall lets this callback be marshalled as a native function pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.StdCall)]
    public delegate void FnPrintMsgCallbackDelegate(string mess, uint msgType, global::System.IntPtr userData);
}
