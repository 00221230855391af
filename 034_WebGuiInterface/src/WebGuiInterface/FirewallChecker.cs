/*
 * Loads the native library at run time through LoadLibrary and GetProcAddress, so a missing file
 * ends in an exception the worker catches. The button reads the port and STUN parameters on the UI
 * thread, then a background thread runs the check. The native code reports through a callback that
 * posts each message to the text box with BeginInvoke. The button stays disabled until the worker
 * finishes, whether the check succeeded or threw.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// Firewall checker: runs the native checker (Bin\FirewallChecker.dll, entry DoFirewallCheck)
    /// with the system's SIP, tunnel and RTP ports and STUN server; its messages go to the box.
    /// Where the library cannot be loaded (not there, or not Windows) the box says so.
    /// </summary>
    public class FirewallChecker : BaseControl
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr module, string procName);

        private Gizmox.WebGUI.Forms.TextBox outputTextBox;
        private Gizmox.WebGUI.Forms.Button runButton;
        /// <summary>
        /// Kept in a field so the delegate handed to native code stays referenced, and is not
        /// collected, while the checker may still call it.
        /// </summary>
        private FnPrintMsgCallbackDelegate _printDelegate;

        public FirewallChecker()
        {
            this.outputTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.runButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            this.outputTextBox.Multiline = true;
            this.outputTextBox.ReadOnly = true;
            this.outputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.outputTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.runButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.runButton.Text = Language.GetTranslation("Run firewall checker");
            this.runButton.Click += new EventHandler(this.runButton_Click);
            this.Controls.Add(this.outputTextBox);
            this.Controls.Add(this.runButton);
            this.ResumeLayout(false);
            _printDelegate = new FnPrintMsgCallbackDelegate(PrintMessage);
        }

        /// <summary>
        /// Returns the stored value when the parameter exists and is non-empty; otherwise it
        /// returns the definition's default as a string. A parameter that exists with an empty
        /// value also falls back to the default.
        /// </summary>
        private static string Param(ParameterObj prm)
        {
            Parameter p = PhoneSystem.Root.GetParameterByName(prm.Name);
            return p != null && !string.IsNullOrEmpty(p.Value) ? p.Value : Convert.ToString(prm.DefValue);
        }

        private void runButton_Click(object sender, EventArgs e)
        {
            outputTextBox.Text = string.Empty;
            runButton.Enabled = false;
            // All values are read here on the UI thread and captured by the worker's closure, so
            // the thread never touches the configuration itself.
            string sipPort = Param(ParameterDefinitions.SipPort);
            // Builds a range string, for example first 9000 and last 9049 give "9000-9049".
            string rtp = Param(ParameterDefinitions.FirstExtPort) + "-" + Param(ParameterDefinitions.LastExtPort);
            string stun = Param(ParameterDefinitions.StunServer);
            string timeOut = Param(ParameterDefinitions.StunTimeout);
            Thread worker = new Thread(delegate ()
            {
                try
                {
                    IntPtr module = LoadLibrary(Path.Combine(Path.Combine(Utilities.AppPath, "Bin"), "FirewallChecker.dll"));
                    // GetProcAddress is only tried when the module loaded; either failure leaves
                    // proc at zero, and both report as DllNotFoundException.
                    IntPtr proc = module == IntPtr.Zero ? IntPtr.Zero : GetProcAddress(module, "DoFirewallCheck");
                    if (proc == IntPtr.Zero)
                        throw new DllNotFoundException("FirewallChecker.dll");
                    FNDoFirewallCheckDelegate check = (FNDoFirewallCheckDelegate)Marshal.GetDelegateForFunctionPointer(proc, typeof(FNDoFirewallCheckDelegate));
                    check(sipPort, sipPort, "5090", rtp, stun, timeOut, _printDelegate, IntPtr.Zero);
                }
                catch (Exception ex)
                {
                    // Errors take the same PrintMessage path as native messages, so they appear in
                    // the output box.
                    PrintMessage(Language.GetTranslation("The firewall checker could not be run") + ": " + ex.Message, 1, IntPtr.Zero);
                }
                finally
                {
                    // The worker cannot touch the button directly, so the re-enable is posted with
                    // BeginInvoke, and only while the control still has a handle.
                    if (IsHandleCreated)
                        BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate { runButton.Enabled = true; }));
                }
            });
            worker.IsBackground = true;
            worker.Start();
        }

        private void PrintMessage(string mess, uint msgType, IntPtr userData)
        {
            // Messages that arrive when the control has no handle are dropped, since BeginInvoke
            // needs one.
            if (!IsHandleCreated)
                return;
            BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate { outputTextBox.AppendText(mess + Environment.NewLine); }));
        }
    }
}
