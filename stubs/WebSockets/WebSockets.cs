// Stand-in for Microsoft.ServiceModel.WebSockets (the WCF WebSocket service host, neither served nor running on
// Mono): the members 033_WallBoard calls, handed on to the WebSocketSharp-netstandard server.
using System;
using System.Collections.ObjectModel;
using System.Net;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace Microsoft.ServiceModel.WebSockets
{
    /// <summary>One instance per connection; the host creates it when a client connects.</summary>
    public abstract class WebSocketsService
    {
        internal Session Session;

        public virtual void OnOpen() { }

        protected virtual void OnClose(object sender, EventArgs e) { }

        public virtual void OnMessage(string message) { }

        public void SendMessage(string message)
        {
            Session.SendText(message);
        }

        internal void Closed(EventArgs e)
        {
            OnClose(this, e);
        }
    }

    /// <summary>The connection behind one WebSocketsService.</summary>
    internal class Session : WebSocketBehavior
    {
        readonly WebSocketsService service;

        internal Session(WebSocketsService service)
        {
            this.service = service;
            service.Session = this;
            // Browsers' compressed frames are not read right by the package: no permessage-deflate.
            IgnoreExtensions = true;
        }

        internal void SendText(string message)
        {
            if (State != WebSocketState.Open)
                throw new InvalidOperationException("The web socket is not open.");
            Send(message);
        }

        protected override void OnOpen() { service.OnOpen(); }

        protected override void OnMessage(MessageEventArgs e) { service.OnMessage(e.Data); }

        protected override void OnClose(CloseEventArgs e) { service.Closed(e); }
    }

    /// <summary>Serves T at the path of each base address, on the loopback interface of this machine.</summary>
    public class WebSocketsHost<T> where T : WebSocketsService, new()
    {
        readonly Uri[] baseAddresses;
        WebSocketServer server;

        public WebSocketsHost(params Uri[] baseAddresses)
        {
            this.baseAddresses = baseAddresses;
        }

        public void AddWebSocketsEndpoint()
        {
            Uri uri = baseAddresses[0];
            server = new WebSocketServer(IPAddress.Loopback, uri.Port);
            server.AddWebSocketService<Session>(uri.AbsolutePath, () => new Session(new T()));
        }

        public void Open()
        {
            server.Start();
        }

        public void Close()
        {
            server.Stop();
        }
    }

    public class ServiceCollection<T> : Collection<T> where T : WebSocketsService
    {
    }
}
