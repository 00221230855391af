/*
 * Serves call records to SMDR clients over TCP. init compiles an optional script, opens a
 * listening socket and starts a background thread that accepts connections into a shared list.
 * process turns a call into one fixed-column line per detail, or into the script's output, sends
 * it to connected clients, then closes and prunes disconnected ones. Terminate aborts the thread
 * and closes every client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LoggerNet;
using CallHistoryUpdater;
using System.Net.Sockets;
using System.Threading;


namespace CallHistoryLib
{
	public class SMDRManager
	{
		private static SMDRManager mInst;
		private List<SMDR> clients;
		private Socket ServerSock;
		private Thread listeningThread;
		private ScriptGuy.ScriptItem mScript;
		private string mScriptPath;
		public bool bIsRunning;
		public static SMDRManager Inst
		{
			get { if (mInst == null) mInst = new SMDRManager(); return mInst; }
			set { mInst = value; }
		}
		public static bool IsValid
		{
			get { if (mInst != null && mInst.bIsRunning) return true; else return false; }
		}
		public void init(string host, int port, string scriptpath)
		{
			// With an empty host nothing starts and clients stays null, so process returns at
			// once.
			if (string.IsNullOrEmpty(host)) return;
			mScript = null;
			mScriptPath = scriptpath;

			CompileScript(scriptpath);
			clients = new List<SMDR>();
			ServerSock = ExtendedSock.Listen(host, port);
			Log.Info("SMDR Listening on " + host + ":" + port);
			listeningThread = new Thread(new ThreadStart(WorkThreadFunction));
			listeningThread.IsBackground = true;
			listeningThread.Start();
		}
		internal void CompileScript(string scriptpath)
		{

			try
			{
				// A load or compile failure is only logged. process sends the script's result only
				// when mScript and its _Instance are both set; otherwise it sends ParseCall's
				// text.
				string scprt = ScriptGuy.ScriptClass.LoadFromFile(scriptpath);
				mScript = new ScriptGuy.ScriptItem("SMDR", scprt );
				ScriptGuy.ScriptItem[] sitems = new[] { mScript };
				ScriptGuy.ScriptClass sc = new ScriptGuy.ScriptClass(sitems);
			}
			catch (System.Exception x)
			{
				Log.Error("Error Compiling SMDR Script file");
				Log.Exception(x);
			}
		}
		public void WorkThreadFunction()
		{
			Log.Info("SMDR Listening thread started");
			while (true)
			{
				try
				{
					bIsRunning = true;
					// Accept errors are swallowed so the loop keeps running; the 100 ms sleep
					// paces each pass.
					Thread.Sleep(100);
					Socket cs = null;
					try
					{
						cs = ServerSock.Accept();
					}
					catch
					{
					}
					if (cs != null)
					{
						lock (clients)
						{
							clients.Add(new SMDR(cs));
						}
						Log.Info("New SMDR connection from " + cs.RemoteEndPoint.ToString());
					}
				}
				catch (System.Exception x)
				{
					Log.Error("SMDR thread Exception:" + x.Message);
				}
			}
		}
		public void process(OneCall3 call)
		{
			if (clients == null) return;
			if (clients.Count < 1) return;
			Log.Info("Transmiting SMDR, clients = " + clients.Count);

			string hstr;
			if (call != null)
			{
				// The built-in line is always built, and script output, when available, replaces
				// it.
				hstr = ParseCall(call);
				if (mScript != null && mScript._Instance != null)
				{
					hstr = mScript.Execute(call);
				}
				lock (clients)
				{
					foreach (SMDR smdr in clients)
					{
						if (smdr.clientSock.Connected)
						{
							try
							{
								smdr.Transmit(hstr);
							}
							catch (SocketException sx)
							{
								Log.Error("Socket:" + smdr.clientSock.RemoteEndPoint + " SockError:" + sx.SocketErrorCode);
							}
							catch (Exception x)
							{
								Log.Error("Socket:" + smdr.clientSock.RemoteEndPoint + " Error:" + x.Message);
							}
						}
						try
						{
							// terminate nulls the socket, which is what DeadSMDRs then removes.
							if (!smdr.clientSock.Connected) smdr.terminate();
						}
						catch (System.Exception x)
						{
							Log.Error("smdr.terminate");
							Log.Exception(x);
						}
					}
				}
			}
		   // Runs even when call is null, so dead clients are still pruned.
		   try
			{
				clients.RemoveAll(DeadSMDRs);
			}
		   catch (System.Exception e)
		   {
			   Log.Error("RemoveAll(DearSMDRs) error");
			   Log.Exception(e);
		   }
		}
		static bool DeadSMDRs(SMDR smdr)
		{
			return smdr.clientSock == null;
		}
		public void Terminate()
		{
			try
			{
				try
				{
					if (listeningThread != null)
						listeningThread.Abort();
				}
				catch (ThreadAbortException)
				{
				}
				if (clients != null)
				{
					foreach (SMDR smdr in clients)
					{
						try
						{
							smdr.terminate();
						}
						catch (SocketException sx)
						{
							Log.Error("Socket:" + smdr.clientSock.RemoteEndPoint + " Error:" + sx.SocketErrorCode);
						}
					}
					clients.Clear();
				}
			}
			catch (Exception x)
			{
				Log.Exception(x);
			}
		}
		/// <summary>
		/// Builds one CRLF-ended line per detail. A field that throws is logged, and the line ends
		/// early but is still emitted.
		/// </summary>
		private string ParseCall(OneCall3 call)
		{
			StringBuilder SMDRstr = new StringBuilder();
			SMDRstr.EnsureCapacity(250);
			TimeSpan dur;
			foreach (var det in call.mDetails)
			{
				try
				{
					dur = det.EndTime - det.StartTime;
					int dmin = (int)dur.TotalMinutes;
					// Marker by leg length in whole minutes: under 5 is blank, 5–9 is '-', 10–29
					// is '%', and 30 or more is '*'; for example, 7 minutes gives '-'.
					if (dmin < 5) SMDRstr.Append(" ");
					else if (dmin < 10) SMDRstr.Append("-");
					else if (dmin < 30) SMDRstr.Append("%");
					else SMDRstr.Append("*");

					DateTime t = det.StartTime;
					// Afternoon hours drop by 12 and get a 'p', so 14:30 prints as 02:30p and
					// 12:30 as 00:30p; morning times get two spaces.
					if (t.Hour > 11)
					{
						t = t.AddHours(-12.0);
						SMDRstr.Append(t.ToString("MM/dd HH:mm"));
						SMDRstr.Append("p ");
					}
					else
					{
						SMDRstr.Append(t.ToString("MM/dd HH:mm"));
						SMDRstr.Append("  ");
					}
					// The whole call's duration as HH:mm:ss, built from its ticks, so any full
					// days are not shown.
					SMDRstr.AppendFormat("{0:HH:mm:ss} ", new DateTime(call.mDI.tmDuration.Ticks));
					// Last four characters of the caller ID, left-aligned in four columns: 12345
					// gives 2345, and 12 gives '12  '.
					int istart = Math.Max(0, call.mDI.sCallerID.Length - 4);
					SMDRstr.AppendFormat("{0,-4}", call.mDI.sCallerID.Substring(istart));
					SMDRstr.Append(" ");
					if (det.ParentIdx > -1) SMDRstr.Append("*");
					else SMDRstr.Append(" ");
					TimeSpan ds;
					if (det.AnswerTime.Ticks > 0)
					{
						ds = det.AnswerTime - det.StartTime;
						// Seconds from the leg's start to its answer, zero-padded to three digits
						// (7 gives 007); unanswered legs show ***.
						SMDRstr.AppendFormat("{0:D3} ", Convert.ToInt32(ds.TotalSeconds));
					}
					else
					{
						SMDRstr.Append("*** ");
					}
					istart = Math.Max(0, det.DestNum.Length - 15);
					SMDRstr.AppendFormat("{0,-15}", det.DestNum.Substring(istart));
					SMDRstr.Append(" ");
					String sMDRCode = "  "; // Coompleted call
					// First match wins: a child leg is A, busy is B, any other status value above
					// 2 except Completed is E, an empty bill prefix is T, and a leg not to outside
					// is I. Otherwise the code is two blanks.
					if (det.ParentIdx > -1)
						sMDRCode = "A "; //automated
					else if (det.Status == cnStatus.DestBusy)
						sMDRCode = "B "; // dest busy
					else if ((int)det.Status > 2 && det.Status != cnStatus.Completed)
						sMDRCode = "E "; // call failed
					else if(call.mDI.sBillPrefix.Length < 1 )
							sMDRCode = "T ";
					else if (!det.bCallToOutside)
							sMDRCode = "I "; // incoming call from trunk
					SMDRstr.Append(sMDRCode);
					SMDRstr.Append("F ");
					SMDRstr.Append("        ");
					istart = Math.Max(0, call.mDI.sLineNum.Length - 4);
					SMDRstr.AppendFormat("{0,-4}", call.mDI.sLineNum.Substring(istart));
					SMDRstr.Append(" ");
					istart = Math.Max(0, det.DestDN.Length - 3);
					SMDRstr.AppendFormat("{0,3}", det.DestDN.Substring(istart));
					SMDRstr.Append(" ");
					SMDRstr.Append("T ");
					SMDRstr.Append(call.mDI.sBillPrefix);
					SMDRstr.Append(" ");
				}
				catch (Exception x)
				{
					Log.Exception(x);
				}
				SMDRstr.Append("\r\n");
			}
			return SMDRstr.ToString();
		}
	}

	/// <summary>
	/// Holds one accepted client socket; a null clientSock marks the client as closed.
	/// </summary>
	class SMDR
	{
		public Socket clientSock;
		
		public SMDR(Socket sock)
		{
			clientSock = sock;
		}
		public void Transmit(string str)
		{
			byte[] data = Encoding.UTF8.GetBytes(str);
			ExtendedSock.Send(clientSock, data, 0, data.Length, 1500);
		}
		public void terminate()
		{
			// Close(100) allows up to 100 seconds for unsent data before the socket is closed.
			clientSock.Close(100);
			clientSock = null;
		}
	}
}
