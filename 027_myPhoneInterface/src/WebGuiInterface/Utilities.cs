/*
 * Shared helpers and small types for a WebGUI phone-system admin interface: static validation
 * regexes, template placeholders, install-relative paths, and helpers for showing controls,
 * opening links, extracting zip entries and parsing numbers. AppPath resolves the install root
 * once and caches it in a static field, while the other path properties return relative paths
 * without that root. The delegates, enums and structs below carry progress and status callbacks,
 * tree actions, node kinds, combo items and weekday hour ranges.
 */
using System;
using System.IO;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using myPhoneInterface.Base_Controls;
using SOLLAVEX.Configuration;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using System.Net.Mail;

namespace WebGuiInterface
{
public class Utilities 
{
    /// <summary>
    /// Anchored at both ends, so only strings made entirely of one or more digits match; "12a" and
    /// the empty string fail.
    /// </summary>
    public static Regex NumericRegExp = new Regex("^\\d+$");
    public static Regex IPValidatorRegex = new Regex(SOLLAVEX.Configuration.PhoneDevice.RegexIP);
    public static Regex EmailRegEx = new Regex(SOLLAVEX.Configuration.Extension.RegexEmail);
    public static Regex MacAddrRegEx = new Regex(SOLLAVEX.Configuration.PhoneDevice.RegexMACAddress);

    /// <summary>
    /// One MiB, 1024 * 1024 = 1048576 bytes.
    /// </summary>
    public static int MaxFileSize = (1024*1024);

    public static string ExtTemplate = "$extNo";
    public static string PinTemplate = "$pinNo";
    public static string MyPhoneIPPortTempl = "$myphoneIPPort";
    public static string IPTempl = "$IP";

    private static string appPath = string.Empty;
    public static string AppPath
    {
        get
        {
            // An empty string marks "not resolved yet", so the lookup runs on first use; a null
            // result stays cached, since only an empty string triggers another lookup.
            if (appPath == string.Empty)
            {
                // The configuration parameter takes precedence, and the registry is read only when
                // no such parameter exists.
                SOLLAVEX.Configuration.Parameter parameter = PhoneSystem.Root.GetParameterByName("APPPATH");
                if (parameter != null)
                {
                    appPath = parameter.Value;
                }
                else
                {
                    // CreateSubKey opens the key, creating it if absent; when the value is
                    // missing, GetValue returns null.
                    RegistryKey regKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\BRIVOLIA\PhoneSystem");
                    appPath = (string) regKey.GetValue("AppPath");
                }
            }
            return appPath;
        }
    }

    public static string AppIniFile { get { return @"Bin\BRIVOLIAPhoneSystem.ini"; } }
    public static string TunnelIni { get { return @"Bin\BRIVOLIATunnel.ini"; } }
    public static string ConferenceIni { get { return @"Bin\ConferenceEngine.ini"; } }

    public static string PromptsSet { get { return @"Data\Ivr\Prompts\Sets";} }
    public static string PromptsDir { get { return @"Data\Ivr\Prompts"; } }

    public static string ProvisioningPath { get { return @"Data\Http\Interface\provisioning"; } }

    public static string LogsDir { get { return @"Data\Logs"; } }

    public static int CurrentTenant { get { return 0; } }

    public static LinkParameters GetDefaultLinkParameters()
    {
        LinkParameters lp = new LinkParameters(LinkWindowStyle.Normal);
        lp.Resizable = true;
        lp.ScrollBars = true;
        lp.ShowLocationBar = true;
        lp.ShowMenuBar = true;
        lp.ShowStatusBar = true;
        lp.ShowTitleBar = true;
        lp.ShowToolBar = true;
        return lp;
    }

    public static int DistBtCtrls { get { return 7; } }

    /// <summary>
    /// Copies the entry the zip stream is currently positioned on into a new file, overwriting any
    /// existing one, 2048 bytes at a time until Read returns 0 at the end of the entry.
    /// </summary>
    public static void WriteFile(ref ICSharpCode.SharpZipLib.Zip.ZipInputStream s, string filePath)
    {
        try
        {
            FileStream fs = File.Create(filePath);
            int size = 2048;
            byte[] data = new byte[2048];
            while (true)
            {
                size = s.Read(data, 0, data.Length);
                if (size > 0)
                    fs.Write(data, 0, size);
                else
                    break;
            }
            fs.Close();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Replaces everything in the panel with ctrl docked to fill it; a null ctrl leaves the panel
    /// unchanged.
    /// </summary>
    public static void ControlToPanel(Panel panel, Control ctrl)
    {
        if (ctrl != null)
        {
            panel.Controls.Clear();
            ctrl.Dock = DockStyle.Fill;
            panel.Controls.Add(ctrl);
        }
    }

    /// <summary>
    /// Destinations other than Public or None store value as a DN, which becomes null if value is
    /// not one; Public stores value's text, and None changes nothing.
    /// </summary>
    public static void SetDestForRule(ExternalLineRule extLineRule, object value)
    {
        if (extLineRule.Forward.To != DestinationType.Public && extLineRule.Forward.To != DestinationType.None)
            extLineRule.Forward.Internal = value as DN;
        else if (extLineRule.Forward.To == DestinationType.Public)
            extLineRule.Forward.External = value.ToString();
    }

    /// <summary>
    /// Empty input gives 0 without a dialog, and surrounding whitespace is trimmed, so " 42 " gives
    /// 42. Unparsable, overflowing or null input shows an error dialog and also returns 0, so
    /// callers cannot tell 0 from a failure.
    /// </summary>
    public static int StringToInt(string str)
    {
        if (str == string.Empty)
            return 0;

        int val = int.MinValue;
        try
        {
            val = int.Parse(str.Trim());
        }
        catch (Exception ex)
        {
            MessageBox.Show(Language.GetTranslation("An exception occurred in Utilities") + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 0;
        }

        return val;
    }

    public static void OpenLinkNewTab(string link)
    {
        LinkParameters linkParameters = new LinkParameters();
        linkParameters.Target = "_top";
        // Backslashes are doubled before quotes are escaped so that the backslash added for a
        // quote is not doubled again; a'b becomes a\'b inside the single-quoted script literal.
        string safeLink = (link ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
        Link.Open("javascript:void(window.open('" + safeLink + "'))", linkParameters);
    }

    /// <summary>
    /// Opening with FileShare.None fails with an IOException while another handle is open.
    /// FileNotFoundException also derives from IOException, so a missing file returns true as well;
    /// other exceptions propagate.
    /// </summary>
    public static bool IsFileUsedbyAnotherProcess(string filename)
    {
        try
        {
            using (File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
            }
        }
        catch (IOException)
        {
            return true;
        }

        return false;
    }
}

public delegate void SetProgresValue(int value);

public delegate void FinishStatDelegate(string status);

public enum TreeAction
{
    AddNode, 
    UpdateNode,
    DeleteNode
}

/// <summary>
/// ToString returns only displayText, so list controls show the text while value carries the
/// payload.
/// </summary>
internal struct GenericComboItem
{
    public string displayText;
    public object value;

    public GenericComboItem(string displText, object val)
    {
        displayText = displText;
        value = val;
    }

    public override string ToString()
    {
        return displayText;
    }
}

public enum NodeType
{
    ParentNode,
    ServerStatus,         
    LineStatus,
    Services,
    ExtNode,        
    PstnDevices,
    VoipProviders,
    DdiNumber,
    Bridges,
    OutBoundRules,
    DigitalReceptionist,
    RingGroups,
    CallQueues,
    Setting,
    General,
    CallReporter,        
    ExternalLine,
    OutBoundFax,    
    SupportedVOIP,
    SupportedIPPhone,
    HelpSupport,
    phoneManual,
    supportfaqs,
    cxblog,
    onlineForums,
    gatewayConfig,
    ipphoneConfig,
    buySupport,
    findReseller,
    comContact,
    lineTrunkStatus,
    FireWallChecker,    
    Network,
    SettingsGeneral,
    Fax,
    SystemPrompts,
    Advance,
    Get3cxVoipClient,
    ActivateLicense,
    Updates,
    HowToBuy,
    Support,
}

public enum OutboundRuleType
{
    VoipProvider,
    Gateway,
    Bridge,
    Outbound,
}

/// <summary>
/// Pairs a start and end time with the weekday they apply to.
/// </summary>
public struct HourRangeLocal
{
    public DateTime StratTime;
    public DateTime EndTime;
    public DayOfWeek dayOfWeek;

    public HourRangeLocal(DateTime startTime, DateTime endTime, DayOfWeek dayOfWeek)
    {
        StratTime = startTime;
        EndTime = endTime;
        this.dayOfWeek = dayOfWeek;
    }
}

}
