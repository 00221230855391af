using System;
using System.Net;
using System.Net.Sockets;

namespace CallHistoryLib
{
	/// <summary>
	/// TCP helpers for the SMDR server and the CDR socket outputs; timeouts are in milliseconds.
	/// </summary>
	public class ExtendedSock
	{
		/// <summary>
		/// A socket listening on host:port ("0.0.0.0" or a host name/address).
		/// </summary>
		public static Socket Listen(string host, int port)
		{
			IPAddress ip = IPAddress.Any;
			if (host != "0.0.0.0" && !IPAddress.TryParse(host, out ip))
				ip = Dns.GetHostAddresses(host)[0];
			Socket s = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			s.Bind(new IPEndPoint(ip, port));
			s.Listen(10);
			return s;
		}

		public static Socket Connect(string host, int port)
		{
			TcpClient c = new TcpClient();
			c.Connect(host, port);
			return c.Client;
		}

		public static int Send(Socket sock, byte[] buf, int offset, int size, int timeout)
		{
			sock.SendTimeout = timeout;
			int sent = 0;
			while (sent < size)
				sent += sock.Send(buf, offset + sent, size - sent, SocketFlags.None);
			return sent;
		}

		public static int Receive(Socket sock, byte[] buf, int offset, int size, int timeout)
		{
			sock.ReceiveTimeout = timeout;
			int got = 0;
			while (got < size)
			{
				int n = sock.Receive(buf, offset + got, size - got, SocketFlags.None);
				if (n == 0) break;
				got += n;
			}
			return got;
		}
	}
}
