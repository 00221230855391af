/*
 * Tests the Mail sender against a minimal SMTP server listening on a loopback port that the OS
 * picks. ServeOneMessage answers every command with a fixed reply and collects the message lines
 * between DATA and the lone "." line. The tests then look for the subject, body and address passed
 * to Mail in that text. Mail keeps a shared client, so each test calls Mail.ReleaseClient before
 * and after sending, which makes it start and end with no client. The tests also check that a send
 * made while an earlier one is unfinished fails, and that a sent Mail is not kept alive by the
 * shared client.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using GenericUtilsNet;
using Xunit;

namespace GenericUtilsNet.Tests
{
    public class MailTests
    {
        // A one-message SMTP server on 127.0.0.1; returns what the client sent after DATA.
        static Task<string> ServeOneMessage(TcpListener listener)
        {
            return Task.Run(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    // The 10-second read timeout stops the server task from hanging if the client
                    // stops sending.
                    c.ReceiveTimeout = 10000;
                    var r = new StreamReader(c.GetStream(), Encoding.ASCII);
                    // SMTP lines end in CRLF, and AutoFlush sends each reply at once so the client
                    // isn't left waiting on buffered output.
                    var w = new StreamWriter(c.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    var data = new StringBuilder();
                    // The greeting has to come first, because the client reads it before it sends
                    // any command.
                    w.WriteLine("220 localhost");
                    for (string line; (line = r.ReadLine()) != null;)
                    {
                        // Commands are matched in upper case. Anything other than DATA or QUIT
                        // simply gets a 250 reply.
                        string cmd = line.ToUpperInvariant();
                        if (cmd.StartsWith("DATA"))
                        {
                            w.WriteLine("354 go on");
                            // The body ends at a line holding only a dot. A closed connection,
                            // which returns null, also ends it.
                            for (string l; (l = r.ReadLine()) != null && l != ".";)
                                data.AppendLine(l);
                            w.WriteLine("250 queued");
                        }
                        else if (cmd.StartsWith("QUIT"))
                        {
                            w.WriteLine("221 bye");
                            break;
                        }
                        else
                            w.WriteLine("250 ok");
                    }
                    return data.ToString();
                }
            });
        }

        [Fact]
        public async Task SendsMessageToSmtpServer()
        {
            // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // The accept loop starts before Send, so the connection has something waiting for
                // it.
                Task<string> server = ServeOneMessage(listener);
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                Mail.ReleaseClient();
                Mail mail = new Mail("pbx@example.com", "admin@example.com", "Disk full", "PBX alert", "127.0.0.1", port, "user", "pass");
                Assert.True(mail.Send(true));
                // WhenAny against a 10-second delay makes a stalled server fail the assertion
                // instead of hanging the test.
                Assert.Same(server, await Task.WhenAny(server, Task.Delay(10000)));
                string data = await server;
                Assert.Contains("Subject: PBX alert", data);
                Assert.Contains("Disk full", data);
                Assert.Contains("admin@example.com", data);
            }
            finally
            {
                listener.Stop();
                Mail.ReleaseClient();
            }
        }

        [Fact]
        public void SendWhileAnEarlierSendIsInFlightReportsFailure()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                Mail.ReleaseClient();
                // Nothing accepts on this listener, so the first send is still in flight when the
                // second begins, and the second is expected to return false.
                Assert.True(new Mail("pbx@example.com", "admin@example.com", "Disk full", "PBX alert", "127.0.0.1", port, "user", "pass").Send());
                Assert.False(new Mail("pbx@example.com", "admin@example.com", "Disk ok", "PBX alert", "127.0.0.1", port, "user", "pass").Send());
            }
            finally
            {
                listener.Stop();
                Mail.ReleaseClient();
            }
        }

        /// <summary>
        /// NoInlining keeps the only strong reference to the Mail inside this method's own frame,
        /// so once it returns, only a reference held by the shared client could keep the object
        /// alive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static WeakReference SendWaiting(int port)
        {
            Mail mail = new Mail("pbx@example.com", "admin@example.com", "Disk full", "PBX alert", "127.0.0.1", port, "user", "pass");
            Assert.True(mail.Send(true));
            return new WeakReference(mail);
        }

        [Fact]
        public async Task SharedClientDoesNotKeepSentMail()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task<string> server = ServeOneMessage(listener);
                Mail.ReleaseClient();
                WeakReference sent = SendWaiting(((IPEndPoint)listener.LocalEndpoint).Port);
                await server;
                // After a full collection and finalization, IsAlive can only still be true if
                // something, such as the shared client, still refers to the sent Mail.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Assert.False(sent.IsAlive);
            }
            finally
            {
                listener.Stop();
                Mail.ReleaseClient();
            }
        }
    }
}
