/*
 * Declares the P/Invoke surface of a native telephony client library: one static class of imports
 * per process bitness, and a facade, RalroZaInterop, that picks between them on every call.
 * Callers create, connect and drop calls by 64-bit handle, ask whether the service provider is
 * listening or another client is running, and register four callbacks with ListenerStart. The
 * native side invokes these for outbound requests, accepted calls, inbound calls and drops. The
 * delegate types in RalroZaInterop_Callbacks use StdCall so the native library can call back into
 * managed code.
 */
using System;
using System.Runtime.InteropServices;
using MyPhoneComLibrary.Utils;

namespace RalroZa
{
    /// <summary>
    /// Internal BRIVOLIA TAPI Client interop code
    /// </summary>
    class RalroZaInterop_Callbacks
    {
        //make outbound call, return true if the call should be made, false if not
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public delegate bool MakeOutboundCall(
            UInt64 ui64CallHandle,		// Unique call handle		
            string sNumber               // The number the telephony admin dialed
            );

        // Callback for outbound calls when remote party accepts the call
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void CallAccepted(
            UInt64 ui64CallHandle		// Unique call handle		
            );

        // Callback for inbound calls, main reason for the callback functions (function shouldn't take long to execute, to allow TAPI Service Provider to deliver the call to the API clients).
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate bool AnswerCall(
            UInt64 ui64CallHandle		// Unique call handle		
            );

        // Indicates call disconnect TSP-TE
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void CallDropped(
            UInt64 ui64CallHandle		// Unique call handle		
            );
    }

    /// <summary>
    /// Each method checks IntPtr.Size: 8 means a 64-bit process and selects the x64 import, any
    /// other size selects the x86 import, since a process can load only a native library of its own
    /// bitness.
    /// </summary>
    class RalroZaInterop
    {
        /// <summary>
        /// bInBound true simulates an inbound call; the returned 64-bit handle is what DropCall and
        /// CallConnected take.
        /// </summary>
        static public UInt64 CreateCall
            (
                bool bInBound,					// If true an inbound call is simulated, else an outbound call is created	
                string sNumber					// The remote number of the call
            )
        {
            if (IntPtr.Size == 8)
                return RalroZaInterop_x64.CreateCall(bInBound, sNumber);
            else
                return RalroZaInterop_x86.CreateCall(bInBound, sNumber);
        }

        static public bool DropCall
            (
                UInt64 ui64CallHandle			// The call to be dropped		
            )
        {
            if (IntPtr.Size == 8)
                return RalroZaInterop_x64.DropCall(ui64CallHandle);
            else
                return RalroZaInterop_x86.DropCall(ui64CallHandle);
        }

        /// <summary>
        /// Marks the outbound call with this handle as accepted by the remote side.
        /// </summary>
        static public bool CallConnected
            (
                UInt64 ui64CallHandle			// The call which should be simulated to accept an outbound 				
            )
        {
            if (IntPtr.Size == 8)
                return RalroZaInterop_x64.CallConnected(ui64CallHandle);
            else
                return RalroZaInterop_x86.CallConnected(ui64CallHandle);
        }

        static public bool IsTAPIServiceProviderListening()
        {
            if (IntPtr.Size == 8)
                return RalroZaInterop_x64.IsTAPIServiceProviderListening();
            else
                return RalroZaInterop_x86.IsTAPIServiceProviderListening();
        }

        /// <summary>
        /// The native wide-string result comes back already converted to a managed string.
        /// </summary>
        static public string GetValueSrv()
        {
            if (IntPtr.Size == 8)
                return RalroZaInterop_x64.GetValueSrv();
            else
                return RalroZaInterop_x86.GetValueSrv();
        }
        
        static public bool IsOtherClientStarted()
        {
            if (IntPtr.Size == 8)
                return RalroZaInterop_x64.IsOtherClientStarted();
            else
                return RalroZaInterop_x86.IsOtherClientStarted();
        }
        
        /// <summary>
        /// The marshaler turns each delegate into a native function pointer that stays valid only
        /// while the delegate object is alive, so the caller must keep references to all four until
        /// ListenerStop.
        /// </summary>
        static public bool ListenerStart
        (
                RalroZaInterop_Callbacks.MakeOutboundCall delegateMOC,	// Callback for outbound calls	
                RalroZaInterop_Callbacks.CallAccepted delegateCA,		// Callback for accepted outbound calls	
                RalroZaInterop_Callbacks.AnswerCall delegateAC,		// Callback for inbound calls		
                RalroZaInterop_Callbacks.CallDropped delegateCD		// Callback for dropping calls		
           )
        {
            if (IntPtr.Size == 8)
                return RalroZaInterop_x64.ListenerStart(delegateMOC, delegateCA, delegateAC, delegateCD);
            else
                return RalroZaInterop_x86.ListenerStart(delegateMOC, delegateCA, delegateAC, delegateCD);
        }

        static public void ListenerStop()
        {
            if (IntPtr.Size == 8)
                RalroZaInterop_x64.ListenerStop();
            else
                RalroZaInterop_x86.ListenerStop();
        }
    }
    
    /// <summary>
    /// Imports from the 64-bit build of the client library; entry points and signatures mirror
    /// RalroZaInterop_x86.
    /// </summary>
    class RalroZaInterop_x64
    {
        /// <summary>
        /// CharSet.Unicode marshals sNumber as a UTF-16 string; bool parameters and results use the
        /// default four-byte Win32 BOOL marshaling.
        /// </summary>
        [DllImport("3cxtapiclient_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 CreateCall(bool bInBound, string sNumber);
        
        [DllImport("3cxtapiclient_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool DropCall(UInt64 ui64CallHandle);

        [DllImport("3cxtapiclient_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool CallConnected(UInt64 ui64CallHandle);

        [DllImport("3cxtapiclient_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool IsTAPIServiceProviderListening();

        [DllImport("3cxtapiclient_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool IsOtherClientStarted();

        /// <summary>
        /// The parameter order, outbound request, accepted, answer, dropped, must match the native
        /// export, since the native side tells the callbacks apart only by position.
        /// </summary>
        [DllImport("3cxtapiclient_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ListenerStart(RalroZaInterop_Callbacks.MakeOutboundCall delegateMOC, RalroZaInterop_Callbacks.CallAccepted delegateCA, RalroZaInterop_Callbacks.AnswerCall delegateAC, RalroZaInterop_Callbacks.CallDropped delegateCD);

        [DllImport("3cxtapiclient_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void ListenerStop();

        /// <summary>
        /// With LPWStr on the return value, the marshaler copies the native wide string and then
        /// frees the native buffer with CoTaskMemFree.
        /// </summary>
        [DllImport("3cxtapiclient_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public static extern string GetValueSrv();
    }

    /// <summary>
    /// The same imports for the 32-bit build, used when IntPtr.Size is 4.
    /// </summary>
    class RalroZaInterop_x86
    {
        /// <summary>
        /// In a 32-bit process StdCall and Cdecl differ in who cleans the stack, so the calling
        /// convention here must match the native export.
        /// </summary>
        [DllImport("3cxtapiclient.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 CreateCall(bool bInBound, string sNumber);

        [DllImport("3cxtapiclient.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool DropCall(UInt64 ui64CallHandle);

        [DllImport("3cxtapiclient.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool CallConnected(UInt64 ui64CallHandle);

        [DllImport("3cxtapiclient.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool IsTAPIServiceProviderListening();

        [DllImport("3cxtapiclient.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool IsOtherClientStarted();

        /// <summary>
        /// Same callback order as the x64 import, so the facade can pass its arguments unchanged to
        /// either one.
        /// </summary>
        [DllImport("3cxtapiclient.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ListenerStart(RalroZaInterop_Callbacks.MakeOutboundCall delegateMOC, RalroZaInterop_Callbacks.CallAccepted delegateCA, RalroZaInterop_Callbacks.AnswerCall delegateAC, RalroZaInterop_Callbacks.CallDropped delegateCD);

        [DllImport("3cxtapiclient.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void ListenerStop();

        [DllImport("3cxtapiclient.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public static extern string GetValueSrv();
    }
}
