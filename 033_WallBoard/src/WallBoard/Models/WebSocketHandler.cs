using Microsoft.ServiceModel.WebSockets;
using System;
using System.Linq;
using System.Net.Sockets;
using System.IO;
using System.Configuration;
using System.ServiceModel;
using WallBoard.Utils;

namespace WallBoard.Models
{
    public class WebSocketHandler
    {
        /// <summary>
        /// The private constructor means instances come only from Root.
        /// </summary>
        private WebSocketHandler()
        {

        }

        private static WebSocketHandler root = null;

        public static WebSocketHandler Root
        {
            get
            {
                // The instance is created on first access and reused afterwards.
                if(root == null)
                {
                    root = new WebSocketHandler();
                }
                return root;
            }
        }

        private string nativeWebSocketPort = "4502";
        private string silverlightWebSocketPort = "4502"; 
       
        public string WebSocketPort
        {
            get { return nativeWebSocketPort; }
        }

        public string WebSocketSLPort
        {
            get { return silverlightWebSocketPort; }
        }


        public void StartWebSocket()
        {
            StartSuperWebSocketByConfig();
        }

        public void CloseWebSocket()
        {
            try
            {
                // If start never ran, or failed before the host was built, serviceSL is null; the
                // exception is caught and logged.
                serviceSL.Close();
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred when closing web socket");
                Log.Exception(ex);
            }
        }


        private WebSocketsHost<WallBoardService> serviceSL;
        private void StartSuperWebSocketByConfig()
        {
            try
            {
                string silverlightPort = ConfigurationManager.AppSettings["SilverlightPort"];
                if (!string.IsNullOrEmpty(silverlightPort))
                {
                    silverlightWebSocketPort = silverlightPort;
                }

                this.serviceSL = new WebSocketsHost<WallBoardService>(new System.Uri[]{ 
            	         new System.Uri("ws://" + Environment.MachineName + ":" + silverlightWebSocketPort +"/wallboard"),
        	    });
                // The endpoint must be added before Open, since an opened host cannot take new
                // endpoints.
                this.serviceSL.AddWebSocketsEndpoint();
                this.serviceSL.Open();
            }
            catch (Exception ex)
            {
                // Only the message is logged and nothing is rethrown, so the caller goes on
                // without a running host.
                Log.Error(string.Format("An error occurred when starting web socket. Error:{0}", ex.Message));
                Log.Info("Retrying...");
            }
        }


        /// <summary>
        /// The reply allows any domain on any port. The trailing NUL ends the policy reply, as the
        /// Flash socket policy protocol expects.
        /// </summary>
        private static string response = "<cross-domain-policy><allow-access-from domain=\"*\" to-ports=\"*\" /></cross-domain-policy>\0";

        private static TcpListener tcl;

        private void StartFlashSocketPolicyServer()
        {
            try
            {
                // 843 is the standard Flash policy port; the listener binds on all interfaces.
                tcl = new TcpListener(System.Net.IPAddress.Any, 843);
                tcl.Start();
                tcl.BeginAcceptSocket(new AsyncCallback(AcceptCallback), tcl);
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred when starting Flash Socket Policy Server");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Handles one client: it waits for request data, writes the policy, closes the connection,
        /// and then starts accepting the next client.
        /// </summary>
        private static void AcceptCallback(IAsyncResult ar)
        {
            try
            {
                TcpListener listener = null;
                Socket soc = null;

                listener = (TcpListener)ar.AsyncState;
                soc = listener.EndAcceptSocket(ar);

                NetworkStream sor = new NetworkStream(soc);

                StreamReader str = new StreamReader(sor);
                StreamWriter stw = new StreamWriter(sor);

                // Blocks until at least one character arrives; the request content itself is
                // ignored.
                str.Read();

                stw.Write(response);
                stw.Flush();
                sor.Flush();

                stw.Close();
                str.Close();
                sor.Close();
                soc.Close();

                tcl.BeginAcceptSocket(new AsyncCallback(AcceptCallback), tcl);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void SendToAll(string message, int queueID)
        {
            WallBoardSessions.Root.RelayMessage(message, queueID);
        }
    }
}
