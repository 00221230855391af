using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using MyPhoneComLibrary.CRM;
using System.Runtime.Remoting.Channels;
using MyPhoneComLibrary.Utils;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Collections;

namespace MyPhoneComLibrary.TAPICRMHandler.CRMHandler
{
    /// <summary>
    /// Remoting endpoint that lets local contact-management tools ask this client to dial a number.
    /// </summary>
    public class CallsReceiver : MarshalByRefObject
    {
        private static IpcServerChannel stServerChannel = null;

        public CallsReceiver()
        {
        }

        public void SendCommand(string command)
        {
            try
            {
                // Only the "makecall:" prefix is accepted. Every occurrence of it in the string is
                // removed, and the rest is dialed as given.
                if (command.StartsWith("makecall:"))
                {
                    string number = command.Replace("makecall:", string.Empty);
                    Log.Info(string.Format("Send make call command from CRM. No: {0}", number));
                    MyPhoneComExtension.Root.MakeCall(number);
                }
                else
                    Log.Info(string.Format("Invalid command received: {0}", command));
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("An error occurred while handling command: {0}", command));
                Log.Exception(ex);
            }
        }

        internal static void RegisterServer(string arguments)
        {
            try
            {
                // Create the IpcServerChannel.
                IDictionary d = new System.Collections.Hashtable();
                // The name includes the argument with its dots removed and the lower-cased user
                // name, so each user and argument pair gets its own channel.
                d["portName"] = string.Format("{0}_{1}_{2}", "IPC3CXMyPhone", arguments.Replace(".", string.Empty),
                                                    Environment.UserName.Trim().ToLower());
                
                // Mono has no Windows accounts (WindowsIdentity.User is not implemented there); its pipe is a
                // socket file of the user's own.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    SecurityIdentifier sid = WindowsIdentity.GetCurrent().User;
                    NTAccount currentUser = sid.Translate(typeof(NTAccount)) as NTAccount;

                    // Acquire based on the SID of the user running this instance,
                    // so only processes of the same user account can connect to the channel
                    d["authorizedGroup"] = currentUser.Value;
                }
                // Set to false so that processes other than the creator can open the named pipe.
                // Access stays limited by the authorized group.
                d["exclusiveAddressUse"] = false;

                // Low filter level limits which types can be deserialized from remote callers.
                d["typeFilterLevel"] = TypeFilterLevel.Low;

                // Create an instance of the server channel type.
                stServerChannel = new IpcServerChannel(d, null);

                // Register the server channel.
                // Mono's IPC channel (a Unix socket) is not securable.
                ChannelServices.RegisterChannel(stServerChannel, Environment.OSVersion.Platform == PlatformID.Win32NT);

                // Registered as a singleton, so all callers share one CallsReceiver instance.
                RemotingConfiguration.RegisterWellKnownServiceType
                (typeof(CallsReceiver), "IPC3CXMyPhoneMethods",
                WellKnownObjectMode.Singleton);
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while initializing the server for CRM commands");
                Log.Exception(ex);
            }
        }
    }
}
