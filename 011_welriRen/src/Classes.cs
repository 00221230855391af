/*
 * Holds simple data holders for language entries, wizard-control/label pairs, VoIP provider
 * settings and extensions, plus a static importer that loads a prompt set from an XML file under
 * the application's data folder and writes it to the PostgreSQL tables promptlang and prompt. The
 * import runs ImportPromptSetFromXml, then ImportToDatabase, which picks UpdateDatabase or
 * InsertIntoDatabase depending on whether the set's language row already exists. Both paths go
 * through SetPrompts, which updates or inserts each prompt. Only the update path then calls
 * RemoveExtraPrompts to delete stored prompts that are no longer in the set. Every database helper
 * receives the same open connection and transaction, so the whole import commits or rolls back as
 * one unit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Npgsql;
using SOLLAVEX;
using SOLLAVEX.Configuration;


namespace _welriRen
{
    /// <summary>
    /// A language entry whose code is stored lower-cased. ToString returns the local name, which is
    /// the text Windows Forms list controls display for the item.
    /// </summary>
    public class _Language
    {
        public string Code;
        public string LocalName;
        public string EnglishName;

        public _Language(string code, string localname, string englishname)
        {
            // Lower-casing keeps codes comparable whatever case the caller passes; a null code
            // throws here.
            Code = code.ToLower();
            LocalName = localname;
            EnglishName = englishname;
        }

        public override string ToString()
        {
            return LocalName;
        }
    }

    /// <summary>
    /// Pairs a WizardControl with a Label. It has no setters, so both references are fixed at
    /// construction.
    /// </summary>
    public class TabLabelPair
    {
        private WizardControl Control;
        private Label Lbl;

        public WizardControl WizardControl
        {
            get { return Control; }
        }

        public Label Label
        {
            get { return Lbl; }
        }

        public TabLabelPair(WizardControl control, Label label)
        {
            Control = control;
            Lbl = label;
        }
    }

    /// <summary>
    /// Groups one provider's gateway, line and rule settings. The constructor creates all three
    /// parts, so they are non-null unless a setter later assigns null.
    /// </summary>
    public class VoipProviderData
    {
        private string _providerName;
        private EditVoipPrData _editVoipProvider;
        private LineConfigurationData _lineConfigData;
        private RulesData _rulesData;

        public VoipProviderData()
        {
            _editVoipProvider = new EditVoipPrData();
            _lineConfigData = new LineConfigurationData();
            _rulesData = new RulesData();
        }

        public string ProviderName
        {
            get { return _providerName; }
            set { _providerName = value; }
        }

        public EditVoipPrData EditVoipProvider
        {
            get { return _editVoipProvider; }
            set { _editVoipProvider = value; }
        }

        public LineConfigurationData LineConfig
        {
            get { return _lineConfigData; }
            set { _lineConfigData = value; }
        }

        public RulesData VoipRulesData
        {
            get { return _rulesData; }
            set { _rulesData = value; }
        }
    }

    /// <summary>
    /// The gateway port is an int, while the outbound proxy port is a UInt16 and so is limited to 0
    /// to 65535.
    /// </summary>
    public class EditVoipPrData
    {
        private string _providerHost;
        private int _providerGatePort;
        private UInt16 _providerProxyPort;
        /// <summary>
        /// Backs OutboundProxyHost and holds a host string, not a port.
        /// </summary>
        private string _providerOutboudProxyPort;

        public string GateWayHostName
        {
            get { return _providerHost; }
            set { _providerHost = value; }
        }

        public int GateWayPort
        {
            get { return _providerGatePort; }
            set { _providerGatePort = value; }
        }

        public UInt16 OutboundProxyPort
        {
            get { return _providerProxyPort; }
            set { _providerProxyPort = value; }
        }

        public string OutboundProxyHost
        {
            get { return _providerOutboudProxyPort; }
            set { _providerOutboudProxyPort = value; }
        }
    }

    /// <summary>
    /// All line values, including MaxSimultCalls, are kept as raw strings; nothing here parses or
    /// checks them.
    /// </summary>
    public class LineConfigurationData
    {
        private string _extNumber;
        private string _authID;
        private string _authPass;
        private string _maxSimultCalls;

        public string ExtNumber
        {
            get { return _extNumber; }
            set { _extNumber = value; }
        }

        public string AuthID
        {
            get { return _authID; }
            set { _authID = value; }
        }

        public string AuthPass
        {
            get { return _authPass; }
            set { _authPass = value; }
        }

        public string MaxSimultCalls
        {
            get { return _maxSimultCalls; }
            set { _maxSimultCalls = value; }
        }
    }

    /// <summary>
    /// Each DestinationType is paired with an untyped value, and this class does not constrain what
    /// that value holds.
    /// </summary>
    public class RulesData
    {
        private DestinationType offHoursDest;
        private DestinationType outOffHoursDest;
        private object offHoursVal;
        private object outOffHoursVal;

        public DestinationType OffHoursDest
        {
            get { return offHoursDest; }
            set { offHoursDest = value; }
        }

        public DestinationType OutOffHoursDest
        {
            get { return outOffHoursDest; }
            set { outOffHoursDest = value; }
        }

        public object OffHoursVal
        {
            get { return offHoursVal; }
            set { offHoursVal = value; }
        }

        public object OutOffHoursVal
        {
            get { return outOffHoursVal; }
            set { outOffHoursVal = value; }
        }
    }

    public static class PromptSetImporter
    {
        /// <summary>
        /// Returns true after a successful import. If loading or writing throws, it shows the
        /// exception message and returns false. The installation path only gates the import; the
        /// XML path itself is built from Utility.AppPath.
        /// </summary>
        public static bool ImportPromptSetFromXml()
        {
            string InstallationPath = Program.GetInstallationPath();
            if (!string.IsNullOrEmpty(InstallationPath))
            {
                // The nested Combine calls yield AppPath\Data\Ivr\Prompts\Sets\<set
                // folder>\SetInfo.xml.
                string psInfoXmlFilePath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Path.Combine(Utility.AppPath, "Data"), "Ivr"), "Prompts"), "Sets"), "8210986B-9412-497f-AD77-3A554F4A9BDB"), "SetInfo.xml");
                try
                {
                    PromptSet ps = new PromptSet(psInfoXmlFilePath);
                    ImportToDatabase(ps);
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // Reached only when the installation path is null or empty. It is outside the try, so
            // this exception goes to the caller instead of a message box.
            throw new Exception(LangDict.GetTranslation("prompt.msg.18"));
        }

        /// <summary>
        /// Opens its own connection and transaction, then chooses update or insert by looking up
        /// the set's language.
        /// </summary>
        private static void ImportToDatabase(PromptSet ps)
        {
            // The placeholders are filled in order: host, port, user, password, database.
            string connStr = "Server={0};Port={1};User Id={2};Password={3};Database={4}";
            using (var conn = new NpgsqlConnection(string.Format(connStr, Program.DBHost, Utility.DBPort, Program.DBUserName, Program.DBPassword, Program.DBDatabase)))
            {
                conn.Open();
                var trans = conn.BeginTransaction();
                try
                {
                    // The single language parameter is bound to both langcode and culturecode. For
                    // example, "en" matches only a row where both columns are "en".
                    var cmd = new NpgsqlCommand("SELECT idpromptlang FROM promptlang WHERE langcode=:language and culturecode=:language", conn, trans);
                    cmd.Parameters.Add(new NpgsqlParameter(":language", ps.Language));
                    var ret = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when no row matches and DBNull when the column is
                    // null; either case leads to an insert.
                    if (ret != null && !Convert.IsDBNull(ret))
                    {
                        UpdateDatabase(ps, Convert.ToInt32(ret), conn, trans);
                    }
                    else
                    {
                        InsertIntoDatabase(ps, conn, trans);
                    }
                    trans.Commit();
                }
                catch
                {
                    // Any failure in the lookup, update, insert or prompt steps undoes all of
                    // them. Rethrowing lets ImportPromptSetFromXml report the error.
                    trans.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Rewrites the header row for the language, then upserts the set's prompts, then removes
        /// stored prompts absent from the set. Deleting after upserting means rows just written are
        /// always kept, because their codes come from the list.
        /// </summary>
        private static void UpdateDatabase(PromptSet ps, int idpromptlang, NpgsqlConnection conn, NpgsqlTransaction trans)
        {
            var cmd = new NpgsqlCommand("UPDATE promptlang SET promptsettype=:promptsettype,promptsetname=:promptsetname,usealtnumber=:usealtnumber,folder=:folder,version=:version,description=:description WHERE langcode=:language AND culturecode=:language", conn, trans);
            SetParameters(ps, cmd);
            cmd.ExecuteNonQuery();
            SetPrompts(ps, idpromptlang, conn, trans);
            RemoveExtraPrompts(ps, idpromptlang, conn, trans);
        }

        private static void InsertIntoDatabase(PromptSet ps, NpgsqlConnection conn, NpgsqlTransaction trans)
        {
            // The language value fills both langcode and culturecode, matching the lookup in
            // ImportToDatabase so a later import finds this row.
            var cmd = new NpgsqlCommand("INSERT INTO promptlang (langcode,culturecode,promptsettype,promptsetname,usealtnumber,folder,version,description) VALUES (:language,:language,:promptsettype,:promptsetname,:usealtnumber,:folder,:version,:description)", conn, trans);
            SetParameters(ps, cmd);
            cmd.ExecuteNonQuery();
            // PostgreSQL's lastval() returns the value most recently produced by a sequence in
            // this session. It is used here as the new row's idpromptlang.
            cmd = new NpgsqlCommand("SELECT lastval()", conn, trans);
            var ret = cmd.ExecuteScalar();
            if (ret != null && !Convert.IsDBNull(ret))
            {
                SetPrompts(ps, Convert.ToInt32(ret), conn, trans);
                return;
            }
            // Only reached when no id came back; the exception rolls back the insert in
            // ImportToDatabase.
            throw new Exception(LangDict.GetTranslation("prompt.msg.19"));
        }

        /// <summary>
        /// Runs one lookup per prompt, keyed by the set id and the exact promptcode value. If
        /// PromptList repeats a code, the later entry finds the row written by the earlier one and
        /// overwrites it.
        /// </summary>
        private static void SetPrompts(PromptSet ps, int idpromptlang, NpgsqlConnection conn, NpgsqlTransaction trans)
        {
            foreach (Prompt p in ps.PromptList)
            {
                NpgsqlCommand cmd = new NpgsqlCommand("SELECT idprompt FROM prompt WHERE fkidpromptlang=:fkidpromptlang AND promptcode=:promptcode", conn, trans);
                cmd.Parameters.Add(new NpgsqlParameter(":fkidpromptlang", idpromptlang));
                cmd.Parameters.Add(new NpgsqlParameter(":promptcode", p.PromptCode));
                var idprompt = cmd.ExecuteScalar();
                if (idprompt != null && !Convert.IsDBNull(idprompt))
                {
                    UpdatePrompt(Convert.ToInt32(idprompt), p, conn, trans);
                }
                else
                {
                    InsertPrompt(idpromptlang, p, conn, trans);
                }
            }
        }

        /// <summary>
        /// Adds the seven header parameters. Both the UPDATE and INSERT statements reference all of
        /// them, and ":language" serves both its occurrences.
        /// </summary>
        private static void SetParameters(PromptSet ps, NpgsqlCommand cmd)
        {
            cmd.Parameters.Add(new NpgsqlParameter(":language", ps.Language));
            cmd.Parameters.Add(new NpgsqlParameter(":promptsettype", ps.PromptSetType));
            cmd.Parameters.Add(new NpgsqlParameter(":promptsetname", ps.Name));
            cmd.Parameters.Add(new NpgsqlParameter(":usealtnumber", ps.UseAltNumber));
            cmd.Parameters.Add(new NpgsqlParameter(":folder", ps.Folder));
            cmd.Parameters.Add(new NpgsqlParameter(":version", ps.Version));
            cmd.Parameters.Add(new NpgsqlParameter(":description", ps.Description));
        }

        /// <summary>
        /// Shared by UpdatePrompt and InsertPrompt. Each caller adds its own key parameter
        /// (idprompt or fkidpromptlang) before calling this.
        /// </summary>
        private static void SetPromptParameters(Prompt p, NpgsqlCommand cmd)
        {
            cmd.Parameters.Add(new NpgsqlParameter(":promptcode", p.PromptCode));
            cmd.Parameters.Add(new NpgsqlParameter(":transcription", p.Transcription));
            cmd.Parameters.Add(new NpgsqlParameter(":file", p.PromptFile));
        }

        private static void UpdatePrompt(int idprompt, Prompt p, NpgsqlConnection conn, NpgsqlTransaction trans)
        {
            NpgsqlCommand cmd = new NpgsqlCommand("UPDATE prompt SET promptcode=:promptcode,transcription=:transcription,file=:file WHERE idprompt=:idprompt", conn, trans);
            cmd.Parameters.Add(new NpgsqlParameter(":idprompt", idprompt));
            SetPromptParameters(p, cmd);
            cmd.ExecuteNonQuery();
        }

        private static void InsertPrompt(int idpromptlang, Prompt p, NpgsqlConnection conn, NpgsqlTransaction trans)
        {
            NpgsqlCommand cmd = new NpgsqlCommand("INSERT INTO prompt (fkidpromptlang,promptcode,transcription,file) VALUES (:fkidpromptlang,:promptcode,:transcription,:file)", conn, trans);
            cmd.Parameters.Add(new NpgsqlParameter(":fkidpromptlang", idpromptlang));
            SetPromptParameters(p, cmd);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Collects the ids of stored prompts whose code has no case-insensitive match in
        /// PromptList. For example, stored codes A, B, C against a list of a, b mark only C's id.
        /// The ids are deleted only after the reader is disposed, because an Npgsql connection
        /// cannot run another command while a reader is open on it.
        /// </summary>
        private static void RemoveExtraPrompts(PromptSet ps, int idpromptlang, NpgsqlConnection conn, NpgsqlTransaction trans)
        {
            List<int> ToDelete = new List<int>();
            NpgsqlCommand cmd = new NpgsqlCommand("SELECT idprompt,promptcode FROM prompt WHERE fkidpromptlang=:fkidpromptlang", conn, trans);
            cmd.Parameters.Add(new NpgsqlParameter(":fkidpromptlang", idpromptlang));
            using (var rd = cmd.ExecuteReader())
            {
                while (rd.Read())
                {
                    string promptcode = rd["promptcode"].ToString();
                    int i;
                    for (i = 0; i < ps.PromptList.Count; i++)
                    {
                        if (String.Compare(ps.PromptList[i].PromptCode, promptcode, true) == 0)
                        {
                            break;
                        }
                    }
                    // i equals Count only when the loop finished without a break, meaning no list
                    // entry matched this code.
                    if (i == ps.PromptList.Count)
                    {
                        ToDelete.Add(Convert.ToInt32(rd["idprompt"]));
                    }
                }
            }
            DeletePrompts(ToDelete, conn, trans);
        }

        /// <summary>
        /// Issues one DELETE per id inside the caller's transaction; an empty list does nothing.
        /// </summary>
        private static void DeletePrompts(List<int> ToDelete, NpgsqlConnection conn, NpgsqlTransaction trans)
        {
            foreach (int id in ToDelete)
            {
                NpgsqlCommand cmd = new NpgsqlCommand("DELETE FROM prompt WHERE idprompt=:idprompt", conn, trans);
                cmd.Parameters.Add(new NpgsqlParameter(":idprompt", id));
                cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// An extension record with public fields. ToString returns the extension number, so list
    /// controls show that number.
    /// </summary>
    public class Extension
    {
        public string ExtensionNumber;
        public string FirstName;
        public string LastName;
        public string EmailAddress;
        public string MacAddress;
        public string PhoneModel;
        public string InterfaceIP;
        public string ExAuthID;
        public string ExAutPassword;
        public string ExVoicemPIN;

        public Extension(string extensionnumber, string firstname, string lastname, string emailaddress, string macaddress, string phonemodel, string interfaceip, string exauthid, string exauthpass, string exvoicempin)
        {
            ExtensionNumber = extensionnumber;
            FirstName = firstname;
            LastName = lastname;
            EmailAddress = emailaddress;
            MacAddress = macaddress;
            PhoneModel = phonemodel;
            InterfaceIP = interfaceip;
            ExAuthID = exauthid;
            ExAutPassword = exauthpass;
            ExVoicemPIN = exvoicempin;
        }

        public string[] ToArray()
        {
            // The element order is fixed and matches the constructor's parameter order: index 0 is
            // the number and index 9 is the voicemail PIN. Callers reading by position depend on
            // this order.
            return new string[] {ExtensionNumber,FirstName,LastName,EmailAddress,MacAddress,PhoneModel,InterfaceIP,ExAuthID,ExAutPassword,ExVoicemPIN};
        }

        public override string ToString()
        {
            return ExtensionNumber;
        }
    }

    /// <summary>
    /// Unknown is 0, so an unset or default WebServer value reads as Unknown.
    /// </summary>
    enum WebServer
    {
        Unknown	= 0,
        Other	= 1,
        IIS		= 2
    }
}
