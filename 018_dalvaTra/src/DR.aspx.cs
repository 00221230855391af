/*
 * Builds the VoiceXML menu for the IVR DN named by the dr request parameter, starting from the
 * DRbase.vxml template. Each forward adds its digit to the input grammar and fills its action
 * block through EditActionBlock. The timeout forward fills the timed_out block. The prompt,
 * background music, form id and optional external subdialog are then set, and the document is
 * written to the response.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml;
using SOLLAVEX.Configuration;

public partial class DrHandler : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        String dr_number = Request.Params.Get("dr");
        // A missing dr parameter, or a number that is not an IVR, ends the request before any
        // template is loaded.
        if(dr_number == null)
        {
            ErrorAnswer("Invalid parameter");
            return;
        }

        DN dn = PhoneSystem.Root.GetDNByNumber(dr_number);
        if(dn == null || !(dn is IVR))
        {
            ErrorAnswer("Is not DR");
            return;
        }

        XmlDocument doc = new XmlDocument();
        doc.Load(Request.PhysicalApplicationPath + @"DRbase.vxml");

        XmlNode ndr = doc.SelectSingleNode("/vxml/var[@name='mydn']");
        // Wrapped in quotes so the VoiceXML expression yields a string, for example '800'.
        Utils.AddAttr(ndr, "expr", "'" + dr_number + "'");

        IVR drdn = dn as IVR;

        // timeout defines wait timeout in order to let menu options choice
        int timeout = drdn.Timeout;

        // dialling dn length
        string dialling_dn_len = PhoneSystem.Root.GetParameterByName("ENL").Value;
        // dn_len is written unquoted, so the template evaluates it as a number.
        XmlNode var = doc.SelectSingleNode("/vxml/var[@name='dn_len']");
        Utils.AddAttr(var, "expr", dialling_dn_len);

        Parameter use_ivr_bk_music = PhoneSystem.Root.GetParameterByName("IVR_USEBK_MUSIC");
        Parameter ivr_bk_music;
        // Background music is set only when IVR_USEBK_MUSIC is "1" and IVR_MOH_SOURCE is
        // non-empty. Backslashes are turned into forward slashes.
        if(use_ivr_bk_music != null && use_ivr_bk_music.Value == "1")
        {
            ivr_bk_music = PhoneSystem.Root.GetParameterByName("IVR_MOH_SOURCE");
            if (ivr_bk_music != null && ivr_bk_music.Value != "")
            {
                XmlNode node = doc.SelectSingleNode("/vxml/var[@name='bk_music']");
                Utils.AddAttr(node, "expr", ("'" + ivr_bk_music.Value + "'").Replace('\\', '/'));
            }
        }

        XmlNode form = doc.SelectSingleNode("/vxml/form[@id='name_here']");
        Utils.AddAttr(form, "id", drdn.Name);

        // vxml audio input regexp grammar 
        string digit_num = "";
        
        // edit action blocks
        foreach (IVRForward fw in drdn.Forwards)
        {
            // Each forward number becomes one grammar alternative, followed by '|'.
            digit_num = digit_num + fw.Number + "|";

            XmlNode action = doc.SelectSingleNode("/vxml/form/block[@name='Action_" + fw.Number + "']");

            IVRForwardType frwdt = fw.ForwardType;
            // With no forward DN the destination is "endcall", which EditActionBlock turns into a
            // disconnect unless the type is CallByName or RepeatPrompt.
            string dest = fw.ForwardDN == null ? "endcall" : fw.ForwardDN.Number;

            // A forward to an IVR with UseMSExchange set is handled as a plain extension transfer.
            if(fw.ForwardDN!= null && fw.ForwardDN is IVR && ((fw.ForwardDN as IVR).UseMSExchange))
                frwdt = IVRForwardType.ToExtension;

            EditActionBlock(dest, frwdt, action);
        }

        // With forwards 1 and 2 and an ENL of 3, the grammar becomes 1|2|[0-9]{3}, so a caller may
        // also dial an extension directly.
        digit_num = digit_num + "[0-9]{" + dialling_dn_len + "}";

        {
            // timeout block
            XmlNode to_block = doc.SelectSingleNode("/vxml/form/block[@name='timed_out']");
			bool is_ms_exchange = drdn.TimeoutForwardDN != null && drdn.TimeoutForwardDN is IVR && ((drdn.TimeoutForwardDN as IVR).UseMSExchange);
			// The timeout forward is mapped like the menu forwards, again treating a UseMSExchange
			// IVR as ToExtension.
			EditActionBlock(drdn.TimeoutForwardDN == null ? "EndCall" : drdn.TimeoutForwardDN.Number, is_ms_exchange ? IVRForwardType.ToExtension : drdn.TimeoutForwardType, to_block);
        }
         
        XmlNode grammar = doc.SelectSingleNode("/vxml/form/field/grammar");
        
        grammar.InnerText = digit_num;

        // The prompt is taken to be the node right after grammar in the template. Its timeout
        // becomes the IVR's timeout in seconds.
        XmlNode promptNode = grammar.NextSibling;
        promptNode.Attributes["timeout"].Value = drdn.Timeout.ToString() + "s";

        XmlNode vad_audio = doc.CreateElement("audio");
        promptNode.AppendChild(vad_audio);
        
        {
            // The prompt folder falls back to a fixed install path when IVRPROMPTPATH is not
            // defined.
            string path = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("IVRPROMPTPATH") != null ? SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("IVRPROMPTPATH").Value : @"C:/Program Files/BRIVOLIA PhoneSystem/Bin/Interface";
            
            // modify vad 
            XmlNode node = doc.SelectSingleNode("/vxml/form/subdialog[@name='VAD_LINK']");

            DNProperty link = dn.GetPropertyByName("ExternalLink");
            // With an ExternalLink property, the VAD_LINK subdialog is enabled (cond 1) and called
            // with the link plus ?dr=<number>, and the menu prompt plays the empty prompt.
            // Otherwise the subdialog is disabled and the IVR's own prompt file plays.
            if (link != null)
            {
                Utils.AddAttr(node, "cond", "1");
                Utils.AddAttr(vad_audio, "src", Utils.GetPrompt("EMPTY"));
                string expr = "'" + link.Value + "?dr=" + dn.Number + "'";
                Utils.AddAttr(node, "srcexpr", expr);
            }
            else
            {
                Utils.AddAttr(node, "cond", "0");
                Utils.AddAttr(vad_audio, "src", Path.Combine(path, drdn.PromptFilename));
            }
            doc.Save(Response.OutputStream);
        }
    }

    private void ErrorAnswer(string err_msg)
    {
    }

    /// <summary>
    /// Appends the jump for one menu choice to block. Disconnect goes to blkExit. ToVoicemail,
    /// ToDR, and extension, ring group or queue forwards set dn_fwd and go to transfToVM,
    /// transfToIVR or transfToDN. CallByName submits to #frmCBN. Any other type goes to repeat.
    /// </summary>
    private void EditActionBlock(string dn, IVRForwardType fwdt, XmlNode block)
    {
        XmlDocument doc = block.OwnerDocument;

        if(dn == "endcall" && fwdt != IVRForwardType.CallByName && fwdt != IVRForwardType.RepeatPrompt)
            fwdt = IVRForwardType.Disconnect;

        if(fwdt == IVRForwardType.Disconnect)
        {
            XmlNode go = doc.CreateElement("goto");
            block.AppendChild(go);
            Utils.AddAttr(go, "nextitem", "blkExit");
            return;
        }

        if(fwdt == IVRForwardType.ToVoicemail)
        {
            XmlNode assign = doc.CreateElement("assign");
            block.AppendChild(assign);
            Utils.AddAttr(assign, "name", "dn_fwd");
            // dn is written unquoted, so a number such as 101 is evaluated as a number.
            Utils.AddAttr(assign, "expr", dn);
            XmlNode go = doc.CreateElement("goto");
            block.AppendChild(go);
            Utils.AddAttr(go, "nextitem", "transfToVM");
            return;
        }

        if (fwdt == IVRForwardType.ToDR)
        {
            XmlNode assign = doc.CreateElement("assign");
            block.AppendChild(assign);
            Utils.AddAttr(assign, "name", "dn_fwd");
            Utils.AddAttr(assign, "expr", dn);
            XmlNode go = doc.CreateElement("goto");
            block.AppendChild(go);
            Utils.AddAttr(go, "nextitem", "transfToIVR");
            return;
        }

        if(fwdt == IVRForwardType.ToExtension || fwdt == IVRForwardType.ToRingGroup || fwdt == IVRForwardType.ToQueue)
        {   // standard transfer
            XmlNode assign = doc.CreateElement("assign");
            block.AppendChild(assign);
            Utils.AddAttr(assign, "name", "dn_fwd");
            Utils.AddAttr(assign, "expr", dn);
            XmlNode go  = doc.CreateElement("goto");
            block.AppendChild(go);
            Utils.AddAttr(go, "nextitem", "transfToDN");
            return;
        }

        if(fwdt == IVRForwardType.CallByName)
        {  // transfer to CBN
            XmlNode submit = doc.CreateElement("submit");
            block.AppendChild(submit);
            Utils.AddAttr(submit, "next", "#frmCBN");
            return;
        }

        {
            XmlNode go = doc.CreateElement("goto");
            block.AppendChild(go);
            Utils.AddAttr(go, "nextitem", "repeat");
        }
    }

}
