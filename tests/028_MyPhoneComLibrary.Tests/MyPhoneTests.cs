/*
 * Runs the phone-client library against a copied sample store, with its own registry and config
 * folders set through environment variables. It checks call events, the mail-client integration,
 * IPC dialling and the install bookkeeping. Helper programs run under mono and count as started
 * once they print an expected line prefix. End stops a program by writing an empty line and
 * closing its input, and kills it if it has not exited within ten seconds. The assembly attribute
 * runs tests one at a time because they share these variables, files and processes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using MyPhoneComLibrary;
using MyPhoneComLibrary.TAPICRMHandler.CRMHandler;
using MyPhoneComLibrary.Utils;
using SOLLAVEX.Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The library as the phone client runs it (MyPhoneComExtension), on a copy of the sample store, with a Mono
/// machine registry and config folder of its own; Outlook and the CRM host are the stand-ins, run as programs.
/// </summary>
public class MyPhoneTests
{
    static readonly string Root = Path.Combine(Path.GetTempPath(), "myphone028-" + Guid.NewGuid().ToString("N"));
    static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// Repo is five folder levels above the test output folder; the sample store and helper
    /// programs are found from it.
    /// </summary>
    static readonly string Repo = Path.GetFullPath(Path.Combine(Bin, "../../../../.."));

    static MyPhoneTests()
    {
        Directory.CreateDirectory(Root);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "machine"));
        File.Copy(Path.Combine(Repo, "stubs/PhoneSystem/sample/PhoneSystem.xml"), Path.Combine(Root, "ps.xml"));
        Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", Path.Combine(Root, "ps.xml"));
        // The key is written after MONO_REGISTRY_PATH is set, into this run's machine folder.
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\BRIVOLIA\CRM"))
            key.SetValue("CallNotifierPath", Path.Combine(Repo, "stubs/AssistantCRM/bin/Debug/net48/CallNotifier.exe"));
    }

    static Process Run(string exe, string arguments, string readyLine)
    {
        // Both streams are redirected: output is scanned for the ready line, and End uses input to
        // ask the program to stop.
        var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
        Assert.NotNull(WaitLine(p, readyLine));
        return p;
    }

    static string WaitLine(Process p, string start)
    {
        // Lines are read until one starts with the prefix, within a single 40-second limit shared
        // by all reads. Earlier lines are skipped, and the method returns null on timeout or when
        // output ends.
        DateTime end = DateTime.Now.AddSeconds(40);
        while (DateTime.Now < end)
        {
            var line = p.StandardOutput.ReadLineAsync();
            // A null result means the program's output stream closed.
            if (!line.Wait(end - DateTime.Now) || line.Result == null) break;
            if (line.Result.StartsWith(start)) return line.Result;
        }
        return null;
    }

    static void End(Process p)
    {
        p.StandardInput.WriteLine();
        p.StandardInput.Close();
        if (!p.WaitForExit(10000)) p.Kill();
        p.Dispose();
    }

    static bool WaitFor(Func<bool> condition, int seconds)
    {
        // Polls every 100 ms, so 20 seconds gives up to 200 checks before returning false.
        for (int i = 0; i < seconds * 10; i++)
        {
            if (condition()) return true;
            Thread.Sleep(100);
        }
        return false;
    }

    static Process StartOutlook()
    {
        string dir = Path.Combine(Repo, "003_SOLLAVEX/bin/Debug/net48");
        return Run(Path.Combine(dir, "Outlook.exe"), "\"" + Path.Combine(dir, "BRIVOLIA Outlook Addin.dll") + "\"", "Outlook stand-in running");
    }

    static MyPhoneComExtension StartExtension(string number, bool outlook, string arguments)
    {
        // The integration flag and the popup flag are set to the same value before the extension
        // starts.
        Settings.IsOutlookIntegrationEn = Settings.IsOutlookPopupEn = outlook;
        var extension = new MyPhoneComExtension(number, "127.0.0.1", 5482, null, null);
        extension.Start(arguments, "MyPhone " + number, Path.Combine(Bin, "MyPhoneComLibrary.dll"), "MyPhone");
        return extension;
    }

    static bool ManagerListens()
    {
        // The manager counts as listening only when the ini file holds a ChannelUri and a TCP
        // connect to that URI's port on the local host succeeds. An empty value or a refused
        // connection gives false.
        string uri = new SOLLAVEX.CRM.ConfigurationManager("BRIVOLIA Outlook Integration.ini").GetValue("Microsoft Outlook Integration Mgr", "ChannelUri", "");
        if (uri == "") return false;
        try { using (var client = new TcpClient("127.0.0.1", new Uri(uri).Port)) return true; }
        catch (SocketException) { return false; }
    }

    [Fact]
    public void ConnectionEventReachesOutlookAndTheCrmNotifier()
    {
        Process crm = Run(Path.Combine(Repo, "stubs/AssistantCRM/bin/Debug/net48/BRIVOLIA Assistant CRM.exe"), "", "BRIVOLIA Assistant CRM stand-in running");
        Process outlook = StartOutlook();
        MyPhoneComExtension extension = StartExtension("100", true, "28.1");
        try
        {
            // The call is saved only after the manager is listening, so the ringing state is
            // stored while the integration is up.
            Assert.True(WaitFor(ManagerListens, 20));
            var call = new ActiveConnection { CallID = 2801, InternalParty = PhoneSystem.Root.GetDNByNumber("100"), ExternalParty = "+15550100", Status = ConnectionStatus.Ringing, LastChangeStatus = DateTime.Now };
            call.Save();
            Assert.Equal("Inspector opened: Sample Contact", WaitLine(outlook, "Inspector opened"));
            Assert.Equal("Call arrival: +15550100 type I id 2801", WaitLine(crm, "Call arrival"));
            call.Delete();
            Assert.Equal("Call ended: type I id 2801", WaitLine(crm, "Call ended"));
        }
        finally
        {
            extension.Stop();
            End(outlook);
            End(crm);
        }
    }

    [Fact]
    public void OutlookProcessStartsAndStopsTheIntegration()
    {
        MyPhoneComExtension extension = StartExtension("100", true, "28.2");
        try
        {
            Assert.False(extension.IsOutlookRunning);
            Thread.Sleep(3000);   // the start-up attempt has found no Outlook; Outlook opens later
            Process outlook = StartOutlook();
            // The extension must notice within 10 seconds a process that started after it.
            Assert.True(WaitFor(() => extension.IsOutlookRunning, 10));
            Assert.True(WaitFor(ManagerListens, 15));
            Thread.Sleep(2000);   // Start lists the contact folders after the channel is up
            End(outlook);
            // Closing that process must be noticed within 30 seconds, after which the manager's
            // port must stop accepting connections.
            Assert.True(WaitFor(() => !extension.IsOutlookRunning, 30));
            Assert.True(WaitFor(() => !ManagerListens(), 5));
        }
        finally
        {
            extension.Stop();
        }
    }

    [Fact]
    public void IpcMakeCallRequestFromAnotherProgramDials()
    {
        Process client = Run(Path.Combine(Bin, "MyPhoneClient.exe"), "101", "MyPhone client running");
        try
        {
            // A named IPC client channel is registered so Activator.GetObject can reach the
            // client's remoting object. The URI's port name joins a fixed prefix with the trimmed,
            // lower-cased user name.
            ChannelServices.RegisterChannel(new IpcClientChannel(new System.Collections.Hashtable { { "name", "client028" } }, null), false);
            var receiver = (CallsReceiver)Activator.GetObject(typeof(CallsReceiver), "ipc://IPC3CXMyPhone_10_" + Environment.UserName.Trim().ToLower() + "/IPC3CXMyPhoneMethods");
            receiver.SendCommand("makecall:102");
            DN ext101 = PhoneSystem.Root.GetDNByNumber("101");
            // The command must dial 102 from the client's extension 101, seen as an active
            // connection on 101 whose internal party is 102.
            Assert.True(WaitFor(() => ext101.GetActiveConnections().Any(c => c.DN == ext101 && c.InternalParty.Number == "102"), 5));
        }
        finally
        {
            End(client);
        }
    }

    [Fact]
    public void InstallBookkeepingWritesAndPrunesInstalledApps()
    {
        string apps = Path.Combine(Bin, "InstalledApps.xml");
        string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        string userDir = Path.Combine(Root, "config4", "BRIVOLIAMyPhone Client Addin");
        // XDG_CONFIG_HOME points at config4 for this test only and is restored in finally, so its
        // user folder and log are its own.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config4"));
        try
        {
            // The file starts with one entry for this user whose link points to a path that does
            // not exist.
            File.WriteAllText(apps, "<InstalledApps><MyPhone9 user=\"" + Environment.UserName + "\"><link>/nonexistent/MyPhone.lnk</link></MyPhone9></InstalledApps>");
            MyPhoneComExtension extension = StartExtension("102", false, "28.4");
            extension.Stop();
            var doc = new XmlDocument();
            // The file is read under the installer's own mutex, so this read never makes its open fail.
            Assert.True(WaitFor(() => { using (var mut = new Mutex(false, "AppMyPhoneInstallation")) { mut.WaitOne(); try { doc.Load(apps); } catch (IOException) { return false; } catch (XmlException) { return false; } finally { mut.ReleaseMutex(); } } return doc.SelectSingleNode("InstalledApps/MyPhone284") != null; }, 10));
            // After start, an entry named MyPhone284 for this user must carry the shortcut name
            // passed to Start.
            Assert.Equal("MyPhone 102", doc.SelectSingleNode("InstalledApps/MyPhone284[@user='" + Environment.UserName + "']/ShortCut").InnerText);
            string log = Path.Combine(userDir, "MyPhoneComLibrary.log");
            Assert.Contains("Start MyPhone extension 102", File.ReadAllText(log));

            // RemoveApp must succeed and remove the user folder with its log. It must also leave
            // InstalledApps with no child elements, so the entry with the missing link is gone as
            // well.
            Assert.True(extension.RemoveApp());
            Assert.False(File.Exists(log) && File.ReadAllText(log).Contains("Start MyPhone extension 102"));   // the user folder went
            doc.Load(apps);
            Assert.Equal(0, doc.SelectSingleNode("InstalledApps").ChildNodes.Count);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        }
    }
}
