using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SOLLAVEX.Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// An install folder of its own (Bin/BRIVOLIAPhoneSystem.ini from install/, Data/...), a Mono machine registry whose
/// AppPath points at it, and a configuration store; runs solraTia.exe in it under mono-service.
/// </summary>
public static class ServiceHost
{
	public static readonly string Root = Path.Combine(Path.GetTempPath(), "svc005-" + Guid.NewGuid().ToString("N").Substring(0, 8));
	public static readonly string Install = Path.Combine(Root, "install") + "/";
	public static readonly string Store = Path.Combine(Root, "PhoneSystem.xml");
	public static readonly string Log = Install + "Data/Logs/CallHistoryService.log";
	public static readonly string VoicemailRoot = Install + "Data/Ivr/Voicemail/Extensions/";
	public static readonly string Smdr = "127.0.0.1:" + FreePort();

	static ServiceHost()
	{
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "install", "Bin", "BRIVOLIAPhoneSystem.ini"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
		Directory.CreateDirectory(Install + "Bin");
		File.Copy(Path.Combine(dir, "install", "Bin", "BRIVOLIAPhoneSystem.ini"), Install + "Bin/BRIVOLIAPhoneSystem.ini");
		foreach (string d in new[] { "Data/Logs/CallHistory", "Data/Ivr/Voicemail/Extensions" })
			Directory.CreateDirectory(Install + d);
		foreach (string key in new[] { "brivolia/phonesystem", "wow6432node/brivolia/phonesystem" })
		{
			string k = Path.Combine(Root, "machine/LocalMachine/software", key);
			Directory.CreateDirectory(k);
			File.WriteAllText(Path.Combine(k, "values.xml"), "<values>\n<value name=\"AppPath\" type=\"string\">" + Install + "</value>\n</values>\n");
		}
		File.Copy(Path.Combine(dir, "stubs", "PhoneSystem", "sample", "PhoneSystem.xml"), Store);
		Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", Store);
		// Mono's file-based event log, shared by the service and the test (Mono has no Windows event log)
		Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Root + "/eventlog");
		// the sample store's call-history parameters, with one pass a second and SMDR on a free port
		Param("CALLHISTITERIVL", "1");
		Param("SMDRHOSTPORT", Smdr);
	}

	public static PhoneSystem Ps { get { return PhoneSystem.Root; } }

	static int FreePort()
	{
		System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		l.Start();
		int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public static void Param(string name, string value)
	{
		Parameter p = Ps.GetParameterByName(name) ?? Ps.CreateParameter();
		p.Name = name;
		p.Value = value;
		p.Save();
	}

	/// <summary>Length of the service log when the last service was started.</summary>
	public static int Mark;
	/// <summary>What the service processes wrote to stdout/stderr.</summary>
	public static readonly System.Text.StringBuilder Output = new System.Text.StringBuilder();

	public static Process Start()
	{
		Mark = ReadLog().Length;
		ProcessStartInfo psi = new ProcessStartInfo("mono-service", "--no-daemon -l:" + Root + "/lock " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "solraTia.exe"))
			{ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
		psi.EnvironmentVariables["MONO_IOMAP"] = "all";
		psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(Root, "machine");
		psi.EnvironmentVariables["PHONESYSTEM_STORE"] = Store;
		psi.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Root + "/eventlog";
		Process p = Process.Start(psi);
		p.OutputDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
		p.ErrorDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
		p.BeginOutputReadLine();
		p.BeginErrorReadLine();
		bool started = WaitForLog("Extension sheduller initialized", 30000, Mark) >= 0;
		Assert.True(started, Output + ReadLog());
		return p;
	}

	public static void Signal(Process p, string sig)
	{
		Process.Start("kill", "-" + sig + " " + p.Id).WaitForExit();
	}

	public static string ReadLog()
	{
		if (!File.Exists(Log)) return "";
		using (FileStream fs = new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			return new StreamReader(fs).ReadToEnd();
	}

	/// <summary>Waits for text to appear in the service log after position from; returns its position or -1.</summary>
	public static int WaitForLog(string text, int timeoutMs, int from = 0)
	{
		for (int i = 0; i < timeoutMs / 200; i++)
		{
			int at = ReadLog().IndexOf(text, from, StringComparison.Ordinal);
			if (at >= 0) return at;
			Thread.Sleep(200);
		}
		return -1;
	}

	public static bool WaitUntil(Func<bool> cond, int timeoutMs)
	{
		for (int i = 0; i < timeoutMs / 200; i++)
		{
			if (cond()) return true;
			Thread.Sleep(200);
		}
		return cond();
	}
}
