/*
 * Gathers network and process diagnostics into timestamped text files inside a temp folder and
 * returns that folder's path, or an empty string if the whole run fails. WriteOtherLogs is the
 * public entry and wraps WriteExtraLogging. WriteExtraLogging clears and recreates the folder,
 * then writes five files in turn. Each file has its own try/catch/finally, so a failed file is
 * logged, its writer is still closed, and the next file is still written. Network data comes from
 * ManagedIpHelper row lists, and from netstat, ipconfig and route output read through GetInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace WebGuiInterface
{
    public static class ExtraLogging
    {
        /// <summary>
        /// Writes a netstat-like table of IPv4 TCP and UDP endpoints with owning process names;
        /// errors are logged, never thrown to the caller.
        /// </summary>
        private static void WriteCustomNetStatInfo(StreamWriter sw)
        {
            try
            {
                sw.WriteLine("Active Connections");
                sw.WriteLine();
                sw.WriteLine("  Proto  Local Address          Foreign Address        State         PID     Process Name");

                string processName;
                Process proc;

                // Null here means both the native and the .NET fallback reads failed, so a notice
                // line is written instead of rows.
                List<TcpRow> tcpls = ManagedIpHelper.GetExtendedTcpTable();
                if (tcpls != null)
                {
                    foreach (TcpRow tcpRow in tcpls)
                    {
                        try
                        {
                            processName = "unknown";
                            // ProcessId is -1 for rows from the .NET fallback, which carries no
                            // PID, so the name stays "unknown" and no process lookup is tried.
                            if (tcpRow.ProcessId != -1)
                            {
                                // GetProcessById throws if the process has already exited; the
                                // per-row catch logs that and moves on to the next row.
                                proc = Process.GetProcessById(tcpRow.ProcessId);
                                if (proc != null)
                                    processName = proc.ProcessName;
                            }
                            // The column widths (7, 23, 23, 14, 8) line up each value under the
                            // header text written above.
                            sw.WriteLine("  {0,-7}{1,-23}{2, -23}{3,-14}{4, -8}{5}"
                                                    , "TCP"
                                                    , tcpRow.LocalEndPoint
                                                    , tcpRow.RemoteEndPoint
                                                    , tcpRow.State
                                                    , tcpRow.ProcessId
                                                    , processName);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("An error occurred while writing an tcp connection");
                            Log.Exception(ex);
                        }
                    }
                }
                else
                {
                    sw.WriteLine("TCP active connections could not be collected. Please check the backup restore log");
                }
                sw.WriteLine(); sw.WriteLine("UDP");
                sw.WriteLine();

                // UDP rows carry only a local endpoint, so this section has no foreign address or
                // state columns; a null list writes no rows and no notice.
                List<UdpRow> udpls = ManagedIpHelper.GetUdpConnections();
                if (udpls != null)
                {
                    foreach (UdpRow udpRow in udpls)
                    {
                        try
                        {
                            processName = "unknown";
                            if (udpRow.ProcessId != -1)
                            {
                                proc = Process.GetProcessById(udpRow.ProcessId);
                                if (proc != null)
                                    processName = proc.ProcessName;
                            }
                            sw.WriteLine("  {0,-7}{1, -60}{2, -8}{3}", "UDP", udpRow.LocalEndPoint, udpRow.ProcessId, processName);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("An error occurred while writing and UDP connection");
                            Log.Exception(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while writing the net stat file");
                Log.Exception(ex);
            }
        }


        /// <summary>
        /// Any exception that escapes is logged here, and the caller gets an empty string instead
        /// of a folder path.
        /// </summary>
        public static string  WriteOtherLogs()
        {
            try
            {
                return WriteExtraLogging();
            }
            catch (Exception ex)
            {
                Log.Error("Ann error occurred in WriteOtherLogs");
                Log.Exception(ex);
            }

            return string.Empty;
        }

       /// <summary>
       /// Each file name gets the current time as yyMMddHHmmss, for example 240315142501, so files
       /// from one run share nearly the same stamp.
       /// </summary>
       private static  string WriteExtraLogging()
        {
            // The folder name is fixed, so each run reuses the same place under the user's temp
            // path.
            string dir = Path.Combine(Path.GetTempPath() , "SOLLAVEXExtraLogging");

            try
            {

             // Deleting recursively first removes files from an earlier run. If this fails the
             // error is only logged, and the writers below may then fail on their own.
             if (Directory.Exists(dir))
                Directory.Delete(dir , true);
            
             Directory.CreateDirectory(dir);
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while writing the extra logging dir");
                Log.Exception(ex);
            }

            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(Path.Combine(dir, string.Format("sollavexCustomNetStat_{0}.txt", DateTime.Now.ToString("yyMMddHHmmss"))));
                ExtraLogging.WriteCustomNetStatInfo(sw);
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while writing the custom net stat");
                Log.Exception(ex);
            }
            finally
            {
                // The writer is closed in finally so the file is flushed and released even when
                // writing stops partway.
                if (sw != null)
                    sw.Close();
            }
            // The variable is reset so a later finally never closes a writer left over from the
            // previous step.
            sw = null;

            try
            {
                sw = new StreamWriter(Path.Combine(dir, string.Format("sollavexSystemNetStat_{0}.txt", DateTime.Now.ToString("yyMMddHHmmss"))));

                // Writes the raw text of "netstat -ano", which the shell tool prints with PIDs,
                // beside the custom table written above.
                sw.Write(GetInfo("netstat", "-ano"));
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while writing the system net stat");
                Log.Exception(ex);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
            sw = null;

            try
            {
                sw = new StreamWriter(Path.Combine(dir, string.Format("sollavexIPConfig_{0}.txt", DateTime.Now.ToString("yyMMddHHmmss"))));

                // Captures the full adapter configuration from "ipconfig /all".
                sw.Write(GetInfo("ipconfig", "/all"));
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while writing the system net stat");
                Log.Exception(ex);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
            sw = null;

            try
            {
                sw = new StreamWriter(Path.Combine(dir, string.Format("sollavexRoutePrint_{0}.txt", DateTime.Now.ToString("yyMMddHHmmss"))));

                // Captures the routing table from "route print".
                sw.Write(GetInfo("route", "print"));
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while writing the system net stat");
                Log.Exception(ex);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
            sw = null;

            try
            {
                // Lists every running process, one padded row each, under a header that matches
                // the column widths in the format string below.
                sw = new StreamWriter(Path.Combine(dir, string.Format("sollavexRunningProcesses_{0}.txt", DateTime.Now.ToString("yyMMddHHmmss"))));
                DateTime startTime;
                sw.WriteLine("Running Processes"); sw.WriteLine();
                sw.WriteLine("  Process Name                        Window Title                       ID    Ses ID     Thread Count  Virtual Mem Size   Working Set Start Time              HandleCount   Base Priority");
                Process [] proceses = Process.GetProcesses();

                string pname = string.Empty;
                foreach (Process p in proceses)
                {
                    try
                    {
                        // StartTime can throw for processes the current account may not query, so
                        // DateTime.MinValue marks an unknown start instead of losing the row.
                        try
                        {
                            startTime = p.StartTime;
                        }
                        catch
                        {
                            startTime = DateTime.MinValue;
                        }

                        pname = p.ProcessName;

                        // The system idle process is skipped, compared case-insensitively through
                        // ToLower.
                        if (pname.ToLower().Equals("idle"))
                            continue;

                        sw.WriteLine("  {0,-34}{1, -37}{2, -6}{3, -11}{4, -14}{5, -19}{6, -12}{7, -24}{8, -14}{9}"
                            , p.ProcessName
                            ,
                            p.MainWindowTitle
                            ,
                            p.Id
                            , p.SessionId
                            , p.Threads.Count
                            , p.VirtualMemorySize64
                            , p.WorkingSet64
                            , startTime.ToString()
                            , p.HandleCount
                            , p.BasePriority
                            );
                    }
                    catch (Exception ex)
                    {
                        // pname still holds the name of the previous process if reading
                        // ProcessName itself threw.
                        Log.Error(string.Format("An error occurred while writing infos about one process: {0}", pname));
                        Log.Exception(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while writing infos about one processex");
                Log.Exception(ex);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }

            // The path is returned even if some files failed, so it may point to a partial set.
            return dir;
        }

        /// <summary>
        /// Runs a console command without a window and returns all of its standard output as one
        /// string.
        /// </summary>
        private static string GetInfo(string cmd, string args)
        {
            Process proc = new Process();
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.FileName = cmd;
            proc.StartInfo.Arguments = args;
            proc.StartInfo.RedirectStandardOutput = true;
            // Output is decoded as ASCII, so any non-ASCII characters in the command's output will
            // not come through as written.
            proc.StartInfo.StandardOutputEncoding = Encoding.ASCII;
            proc.StartInfo.CreateNoWindow = true;
            proc.Start();

            // ReadToEnd blocks until the command closes its output, so the call lasts as long as
            // the command runs.
            return proc.StandardOutput.ReadToEnd();
        }


    }
}
