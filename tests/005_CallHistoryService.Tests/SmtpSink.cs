/*
 * Runs a minimal SMTP server on a loopback port chosen by the system. A background thread serves
 * one connection at a time, answering DATA with 354, QUIT with 221 and anything else with 250, and
 * stores the lines up to the lone dot as one message. Tests poll Messages under its own lock.
 * Stopping the listener makes AcceptTcpClient throw, and the empty catch then ends the thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>An SMTP listener on 127.0.0.1 that accepts every message and keeps its raw text.</summary>
public sealed class SmtpSink : IDisposable
{
	private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
	public readonly List<string> Messages = new List<string>();
	/// <summary>
	/// Port 0 at construction lets the system choose; this reads the port that was chosen once
	/// Start has run.
	/// </summary>
	public int Port { get { return ((IPEndPoint)mListener.LocalEndpoint).Port; } }

	public SmtpSink()
	{
		mListener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	private void Serve()
	{
		try
		{
			while (true)
			{
				using (TcpClient c = mListener.AcceptTcpClient())
				{
					StreamReader r = new StreamReader(c.GetStream(), Encoding.ASCII);
					StreamWriter w = new StreamWriter(c.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
					w.WriteLine("220 127.0.0.1 ready");
					string line;
					while ((line = r.ReadLine()) != null)
					{
						string cmd = line.ToUpperInvariant();
						if (cmd.StartsWith("DATA"))
						{
							w.WriteLine("354 go on");
							StringBuilder sb = new StringBuilder();
							while ((line = r.ReadLine()) != null && line != ".") sb.AppendLine(line);
							lock (Messages) Messages.Add(sb.ToString());
							w.WriteLine("250 queued");
						}
						else if (cmd.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
						else w.WriteLine("250 ok");
					}
				}
			}
		}
		catch (Exception) { }
	}

	/// <summary>The first message received that contains text, or null after the timeout.</summary>
	public string WaitForMessage(string text, int timeoutMs)
	{
		// timeoutMs / 200 checks 200 ms apart, e.g. 100 checks for 20000; the last check is
		// followed by one more sleep before null.
		for (int i = 0; i < timeoutMs / 200; i++)
		{
			lock (Messages) foreach (string m in Messages) if (m.Contains(text)) return m;
			Thread.Sleep(200);
		}
		return null;
	}

	public void Dispose() { mListener.Stop(); }
}
