/*
 * Builds the VoiceXML start page for each incoming IVR request. Page_Load first calls
 * UpdateRootVxml to bring root.vxml in line with current system parameters. It then reads the
 * caller, target and menu request parameters, resolves them to phone-system DNs, and reduces them
 * to a menu type and a caller type. It loads the start.xml template, fills the expr of its named
 * var elements with quoted values, and inserts voicemail vars for extension callers before the
 * main form. Finally it writes the document to the response without caching, while the helper
 * methods escape values placed in query strings and script literals.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using SOLLAVEX.Configuration;
using Queue = SOLLAVEX.Configuration.Queue;

// Vxml - start page - menu options

public partial class _Default : System.Web.UI.Page 
{
    /// <summary>
    /// Replaces only '#' with "%23" and '/' with "%2F" and leaves every other character as it is;
    /// for example "a#b/c" becomes "a%23b%2Fc". A null input throws because the foreach enumerates
    /// the string.
    /// </summary>
    protected string UriParamChars(string inp)
    {
        string result = "";
        char c;
        foreach (char s in inp)
        {
            c = s;
            if (c == '#')
            {
                result += "%23";
            }
            else if (c == '/')
            {
                result += "%2F";
            }
            else
                result += c;
        }
        return result;
    }
    /// <summary>
    /// Joins the non-empty arguments into a query string in the fixed order dn, to, from,
    /// IVRHandlerMENU, ISID, with '&amp;' only between items that are present; null and empty
    /// values are dropped. Only the ISID value passes through UriParamChars. For dn="100", to=null,
    /// from="200", menu="" and isid="x#1" the result is "dn=100&amp;from=200&amp;ISID=x%231".
    /// </summary>
    protected string MakeParams(string dn, string to, string from, string menu, string isid)
    {
        string result = "";
        if (dn != null && dn.Length > 0)
        {
            result += "dn=" + dn;
        }        
        if (to != null && to.Length > 0)
        {
            if (result.Length > 0)
            {
                result += "&";
            }
            result += "to=" + to;
        }        
        if (from != null && from.Length > 0)
        {
            if (result.Length > 0)
            {
                result += "&";
            }
            result += "from=" + from;
        }        
        if (menu != null && menu.Length > 0)
        {
            if (result.Length > 0)
            {
                result += "&";
            }
            result += "IVRHandlerMENU=" + menu;
        }        
        if (isid != null && isid.Length > 0)
        {
            if (result.Length > 0)
            {
                result += "&";
            }
            result += "ISID=" + UriParamChars(isid);
        }
        return result;
    }

    /// <summary>
    /// Returns the text after the first "p=" up to the next ';' or the end of the string, or
    /// "EMPTY" when "p=" is absent. For "a;p=hello;b", pos is 2 and becomes 4 after skipping "p=",
    /// endpos is 9, and Substring(4, 5) gives "hello". The input must not be null; the caller
    /// passes "" instead.
    /// </summary>
    protected string ParseForPrompt(string subj)
    {
        string result = "EMPTY";
        int pos = subj.IndexOf("p=");
        if (pos < 0)
            return result;
        pos += 2;
        int endpos = subj.IndexOf(';', pos);
        if (endpos < 0)
        {
            result = subj.Substring(pos);
        }
        else
        {
            result = subj.Substring(pos, endpos - pos);
        }
        return result;
    }

    /// <summary>
    /// Escapes a value so it can sit inside the single quotes of a VoiceXML expr literal; null
    /// becomes "". Backslash is replaced first so the backslashes added by the later replacements
    /// are not doubled again. For example it's becomes it\'s, and a newline becomes the two
    /// characters \n.
    /// </summary>
    private string ScriptStr(string s)
    {
        if (s == null)
            return "";
        return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The five values come from Request.Params, so each can arrive in the query string or the
        // posted form, and any of them can be null.
        string fromDn = this.Page.Request.Params.Get("IVRHandlerFROM");
        string fromCallerName = this.Page.Request.Params.Get("FromDispName");
        string toDn = this.Page.Request.Params.Get("IVRHandlerTO");
        string toTyped = this.Page.Request.Params.Get("IVRHandlerMENU");
        string isid = this.Page.Request.Params.Get("ISID");

        string fwd_type = "invalid";
        string eCprompt = "EMPTY";
        string drLink = null;
        string callerNameAudio = "";
        // A missing target, caller or menu becomes "unk", so the lookups and string comparisons
        // below never see null; isid and fromCallerName can stay null.
        if (toDn == null)
            toDn = "unk";
        if (fromDn == null)
            fromDn = "unk";
        if (toTyped == null)
            toTyped = "unk";        
        // Runs on every request, before the page is built, so root.vxml reflects the current
        // system parameters; its failures are swallowed inside.
        UpdateRootVxml();


        DN dn = SOLLAVEX.Configuration.PhoneSystem.Root.GetDNByNumber(toDn);
        DN fromdn = SOLLAVEX.Configuration.PhoneSystem.Root.GetDNByNumber(fromDn);
        // The branches are tested in order and the first match sets fwd_type; a request that
        // matches none keeps "invalid".
        if (toTyped == "MakeCall") // start make call
        {
            fwd_type = "make_call";
            // A MakeCall request whose target is literally "makecall", in any letter case, is
            // treated as end_call.
            if (toDn.ToLower() == "makecall")
            {
                fwd_type = "end_call";                
            }
        }
        else if (toTyped == "PlayFile")
        {
            fwd_type = "play_file";
            // Clearing both DNs for play and record requests means no ExternalLink is read,
            // from_type stays "line" and no voicemail vars are added.
            dn = null;
            fromdn = null;
        }
        else if (toTyped == "RecordFile")
        {
            // Only the record case URL-encodes the target before it is written into the "to" var.
            toDn = HttpUtility.UrlEncode(toDn);
            fwd_type = "rec_file";
            dn = null;
            fromdn = null;
        }   
        else if (toTyped == "EndCall")
        {
            fwd_type = "end_call";
            // A missing IVRSubject is passed as "", which ParseForPrompt turns into "EMPTY".
            eCprompt = ParseForPrompt(this.Page.Request.Params.Get("IVRSubject") ?? "");
        }
        else if (dn != null)
        {
            // The first three cases fire only when the menu value equals the resolved DN's own
            // number. These type tests run before the RecordMessage, IVRForward and IVRFwdAcceptor
            // names are checked.
            if (dn is SOLLAVEX.Configuration.SpecialMenu
                && dn.Number == toTyped) // special menu
            {
                fwd_type = "vmail_menu";                    
            }
            else if (dn is Queue
                && dn.Number == toTyped) // queue menu
            {
                fwd_type = "queue_menu";                    
            }                
            else if ( dn is IVR 
                && dn.Number == toTyped)     // start DR with router.vxml
            {
                fwd_type = "dr_menu";                    
            }
            else if (toTyped == "RecordMessage")
            {
                fwd_type = "rec_menu";                    
            }
            else if (toTyped == "IVRForward")
            {
                fwd_type = "boom_caller";
                // The forwarder passes the caller-name audio on only when the target DN has a
                // REBOUNDSCREENING property whose value is "1"; the acceptor always passes it.
                DNProperty revScrProp = dn.GetPropertyByName("REBOUNDSCREENING");
                if (revScrProp != null && revScrProp.Value.ToString() == "1")
                {
                    callerNameAudio = this.Page.Request.Params.Get("IVRCallerNameAudio");
                }
            }
            else if (toTyped == "IVRFwdAcceptor")
            {
                fwd_type = "boom_acceptor";
                callerNameAudio = this.Page.Request.Params.Get("IVRCallerNameAudio");
            }
        }
        else
        {
            // When the target number does not resolve, the menu value itself is looked up. An IVR
            // gives dr_menu and anything else leaves "invalid"; dn keeps the lookup result for the
            // ExternalLink step.
            dn = SOLLAVEX.Configuration.PhoneSystem.Root.GetDNByNumber(toTyped);
            if (dn != null && dn is IVR )
            {
                fwd_type = "dr_menu";                
            }
        }
        DNProperty prp;
        if (dn != null)
        {
            // Whichever DN is left after the branches supplies dr_link through its ExternalLink
            // property.
            prp = dn.GetPropertyByName("ExternalLink");
            if (prp != null)
            {
                drLink = prp.Value;
            }
        }

        string from_type = "line";
        string pin_req = null;
        string vm_play_cid = null;
        string vm_play_tstamp = null;
        if (fromdn != null)
        {
            if (fromdn is SOLLAVEX.Configuration.Extension)
            {
                // The extension's VOICEMAILPINAUTH property decides first; without it the system
                // parameter VMPINREQUIRED decides, and with neither a PIN is required. Any value
                // other than "0" means required.
                bool IsPinRequired = true;
                DNProperty pin_p = fromdn.GetPropertyByName("VOICEMAILPINAUTH");
                if (pin_p != null)
                {
                    IsPinRequired = (pin_p.Value != "0");
                }
                else
                {
                    // pin required on ask
                    SOLLAVEX.Configuration.Parameter param = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("VMPINREQUIRED");

                    if (param != null)
                    {
                        IsPinRequired = (param.Value != "0");
                    }
                }
                from_type = "ext";
                Extension ext = fromdn as SOLLAVEX.Configuration.Extension;
                // Only extensions with voicemail enabled set pin_req, vm_play_cid and
                // vm_play_tstamp; for other callers they stay null, which decides which vars are
                // inserted after the template is filled.
                if (ext.VMEnabled)
                {
                    if (IsPinRequired)
                    {
                        pin_req = "askPinOnly";
                    }
                    else
                    {
                        pin_req = "NOTREQUIRED";
                    }
                    vm_play_cid = ext.VMPlayCallerID ? "1" : "0";
                    // The enum is written as its integer value, for example "1", not as its name.
                    vm_play_tstamp = ((int)ext.VMPlayMsgDateTime).ToString();
                }
            }
            else if (fromdn is SOLLAVEX.Configuration.IVR)
            {
                from_type = "ivr";
            }
        }
        // The template is loaded from disk on each request and changed only in memory, so the file
        // itself is not modified by this method.
        string fname = Request.PhysicalApplicationPath + "start.xml";
        XmlDocument doc = new XmlDocument();
        doc.Load(fname);
        XmlNodeList varNodes = doc.SelectNodes("/vxml/var");
        foreach (XmlNode node in varNodes)
        {
            // Only var elements with a name attribute are touched. Names not listed keep the
            // template's expr, and each listed var must carry an expr attribute.
            if (node.Attributes["name"] != null)
                switch (node.Attributes["name"].Value)
                {
                    case "from":
                        node.Attributes["expr"].Value = "'" + ScriptStr(fromDn) + "'";
                        break;
                    case "from_cname":
                        if (fromCallerName != null && fromCallerName != "")
                        {
                            // The display name is HTML-encoded twice instead of being
                            // script-escaped; for "A&B" the first pass gives "A&amp;B" and the
                            // second gives "A&amp;amp;B". SaveVmail applies HtmlDecode twice to
                            // its CallerName parameter.
                            node.Attributes["expr"].Value = "'" + HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(fromCallerName)) + "'";
                        }
                        else
                        {
                            node.Attributes["expr"].Value = "''";
                        }
                        break;
                    case "to":
                        node.Attributes["expr"].Value = "'" + ScriptStr(toDn) + "'";
                        break;
                    case "menu":
                        node.Attributes["expr"].Value = "'" + ScriptStr(toTyped) + "'";
                        break;
                    case "isid":
                        node.Attributes["expr"].Value = "'" + ScriptStr(isid) + "'";
                        break;
                    case "ivr_menu_type":
                        // fwd_type and from_type hold only the fixed literals assigned above, so
                        // they are quoted without ScriptStr.
                        node.Attributes["expr"].Value = "'" + fwd_type + "'";
                        break;
                    case "from_type":
                        node.Attributes["expr"].Value = "'" + from_type + "'";
                        break;
                    case "ec_prompt":
                        node.Attributes["expr"].Value = "'" + ScriptStr(eCprompt) + "'";
                        break;
                    case "caller_name_audio":
                        node.Attributes["expr"].Value = "'" + ScriptStr(callerNameAudio) + "'";
                        break;
                    case "dr_link":
                        // With no ExternalLink the template's dr_link expr is left as it is.
                        if (drLink != null)
                        {
                            node.Attributes["expr"].Value = "'" + drLink + "'";
                        }
                        break;
                }
        }
        // The template must contain a form with id "main". The new var elements are inserted as
        // its preceding siblings, so they are declared at document level before the form runs.
        XmlNode formNode = doc.SelectSingleNode("/vxml/form[@id='main']");
        // ext_pin is always declared: "askPinOnly" or "NOTREQUIRED" for voicemail-enabled
        // extensions, and "" for every other caller.
        if (pin_req != null)
        {
            XmlNode setNode = doc.CreateElement("var");     
            formNode.ParentNode.InsertBefore(setNode, formNode);
            Utils.AddAttr(setNode, "name", "ext_pin");
            Utils.AddAttr(setNode, "expr", "'" + pin_req + "'");            
        }
        else
        {
            XmlNode setNode = doc.CreateElement("var");
            formNode.ParentNode.InsertBefore(setNode, formNode);
            Utils.AddAttr(setNode, "name", "ext_pin");
            Utils.AddAttr(setNode, "expr", "''");
        }

        // ext_playcid and ext_playdt are added only for voicemail-enabled extension callers; for
        // other callers these vars are absent from the page.
        if (vm_play_cid != null)
        {
            XmlNode setNode = doc.CreateElement("var");     
            formNode.ParentNode.InsertBefore(setNode, formNode);
            Utils.AddAttr(setNode, "name", "ext_playcid");
            Utils.AddAttr(setNode, "expr", "'" + vm_play_cid + "'");            
        }

        if (vm_play_tstamp != null)
        {
            XmlNode setNode = doc.CreateElement("var");
            formNode.ParentNode.InsertBefore(setNode, formNode);
            Utils.AddAttr(setNode, "name", "ext_playdt");
            Utils.AddAttr(setNode, "expr", "'" + vm_play_tstamp + "'");
        }

        // send output
        Response.BufferOutput = true;
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        // Clear drops anything already buffered, so the response body holds only the saved
        // VoiceXML document.
        Response.Clear();
        doc.Save(Response.Output);
        Response.AddHeader("Connection", "close");
        Response.Flush();
        GC.Collect();
    }
    /// <summary>
    /// Keeps three vars of root.vxml in line with system parameters. rtOperator gets the quoted
    /// OPERATOR value, and rtPbxSipPort gets SIPPORT with a leading colon, so "5060" gives
    /// "':5060'". rtMOH gets IVRPROMPTPATH combined with MUSICONHOLDFILE. A var that is missing
    /// from the file is skipped.
    /// </summary>
    void UpdateRootVxml()
    {
        // Any exception, such as reading Value from a parameter that was not found, ends the
        // method silently so the start page is still served.
        try
        {
            int change = 0;
            XmlDocument doc = new XmlDocument();
            string root = Request.PhysicalApplicationPath + "root.vxml";
            doc.Load(root);
            XmlNode vxmlVar = doc.SelectSingleNode("/vxml/var[@name='rtOperator']");
            string sVar = "'" + SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("OPERATOR").Value + "'";
            if (vxmlVar != null && vxmlVar.Attributes["expr"].Value != sVar)
            {
                change++;
                vxmlVar.Attributes["expr"].Value = sVar;
            }
            vxmlVar = doc.SelectSingleNode("/vxml/var[@name='rtPbxSipPort']");
            sVar = "':" + SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("SIPPORT").Value + "'";
            if (vxmlVar != null && vxmlVar.Attributes["expr"].Value != sVar)
            {
                change++;
                vxmlVar.Attributes["expr"].Value = sVar;
            }            
            vxmlVar = doc.SelectSingleNode("/vxml/var[@name='rtMOH']");
            string prmpath = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("IVRPROMPTPATH").Value;
            string mohfile = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("MUSICONHOLDFILE").Value;
            sVar = "'" + System.IO.Path.Combine(prmpath, mohfile) + "'";
            if (vxmlVar != null && vxmlVar.Attributes["expr"].Value != sVar)
            {
                change++;
                vxmlVar.Attributes["expr"].Value = sVar;
            }
            // The file is rewritten only when at least one value differs, so unchanged requests
            // cause no disk writes. The previous file is kept as root.vxml.bak, and a failure
            // while deleting or moving that backup does not stop the save.
            if (change > 0)
            {
                try
                {
                    System.IO.File.Delete(root + ".bak");
                    System.IO.File.Move(root, root + ".bak");
                }
                catch (Exception)
                {

                }
                doc.Save(root);
            }
        }
        catch (Exception)
        {                                    
        }
    }
}
