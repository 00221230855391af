/*
 * Serves the call-by-name dialog in two steps. A request without "input" gets CallByName.vxml with
 * its grammar set to '#' or a fixed number of digits. A request that carries the caller's digits
 * gets CallByName2.vxml, whose select block is pointed at a no-match, single-match or choice form
 * depending on how many users CbnUser.Enlist returns. For a choice, one spoken option and one if
 * branch are generated per user.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;

// Vxml call by name - response to initial call

public partial class CBN : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string input = Request.Params.Get("input");
        XmlDocument doc = new XmlDocument();
        if (input == null)
        {
            PrepareStartPage(doc);
        }
        else
        {
            PrepareSecondPage(doc, input);
        }
        // send output
        Response.Expires = 0;
        Response.Cache.SetNoStore();
        Response.BufferOutput = true;
        Response.AddHeader("Connection", "close");
        doc.Save(Response.OutputStream);
    }

    private void PrepareStartPage(XmlDocument doc)
    {
        doc.Load(Request.PhysicalApplicationPath + "CallByName.vxml");
        string minlen = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName("CALLBYNAME_MINLEN").Value;
        XmlNode inputGrammarNode = doc.SelectSingleNode("/vxml/form/field/grammar");
        // CALLBYNAME_MINLEN "3" gives "#|[0-9]{3}", which accepts '#' or exactly three digits.
        inputGrammarNode.InnerText = "#|[0-9]{" + minlen + "}";
    }
    private void PrepareSecondPage(XmlDocument doc, string input)
    {
        doc.Load(Request.PhysicalApplicationPath + "CallByName2.vxml");
        XmlNode selectNode = doc.SelectSingleNode("/vxml/form/block[@name='blkSelect']");
        CbnUser[] users = CbnUser.Enlist(input);
        // The three tests are exclusive. Ten or more matches fit none of them, so the template's
        // next target stays as it is.
        if (users.Length == 0)
        {
            // forward to error
            selectNode.FirstChild.Attributes["next"].Value = "#frmNone";
        }
        if (users.Length == 1)
        {
            // forward to single
            selectNode.FirstChild.Attributes["next"].Value = "#frmSingle";
            XmlNode setNode = doc.SelectSingleNode("/vxml/var[@name='dn_fwd']");
            CbnUser user = users[0];
            // A single match forwards to that user by setting the dn_fwd expr to the user's sDN.
            setNode.Attributes["expr"].Value = user.sDN;
        }
        if (users.Length > 1 && users.Length < 10)
        {
            // forward to multiple
            selectNode.FirstChild.Attributes["next"].Value = "#frmChoose";
            XmlNode chooseNode = doc.SelectSingleNode("/vxml/form/field[@name='fldChoose']");
            // This relies on the template layout: the field's first child is the grammar, the next
            // is the prompt, and the next is the filled element. The filled element must hold at
            // least two if elements; the second is the model for the branches.
            XmlNode inputGrammarNode = chooseNode.FirstChild; // grammar node
            XmlNode promptNode = inputGrammarNode.NextSibling;
            // New audio elements go before the prompt's last child, so that original closing
            // message plays after the list.
            XmlNode firstMsgNode = promptNode.LastChild;
            XmlNode filledNode = promptNode.NextSibling;
            XmlNode ifNode = filledNode.SelectSingleNode("./if[2]");
            XmlNode prevNode = null;
            string enumgram = "";
            for (int i = 0; i < users.Length; i++)
            {
                // many option list prompt
                enumgram += i.ToString() + "|";
                // Five audio elements are added for each user: TOCALL_TO, the user's sSelfId,
                // PRESS, NUM_i and EMPTYMSG. Each is a clone of the previous one, so the src
                // attribute already exists and is only overwritten.
                XmlNode clonedNode = doc.CreateElement("audio");
                // num 1
                promptNode.InsertBefore(clonedNode, firstMsgNode);
                Utils.AddAttr(clonedNode, "src", "GetPrompt.aspx?id=TOCALL_TO");
                // user name
                clonedNode = clonedNode.Clone();
                promptNode.InsertBefore(clonedNode, firstMsgNode);
                clonedNode.Attributes["src"].Value = users[i].sSelfId;
                //press
                clonedNode = clonedNode.Clone();
                promptNode.InsertBefore(clonedNode, firstMsgNode);
                clonedNode.Attributes["src"].Value = "GetPrompt.aspx?id=PRESS";
                // num i
                clonedNode = clonedNode.Clone();
                promptNode.InsertBefore(clonedNode, firstMsgNode);
                clonedNode.Attributes["src"].Value = "GetPrompt.aspx?id=NUM_" + i.ToString();

                clonedNode = clonedNode.Clone();
                promptNode.InsertBefore(clonedNode, firstMsgNode);
                clonedNode.Attributes["src"].Value = "GetPrompt.aspx?id=EMPTYMSG";

                // add if option
                if (prevNode != null)
                {
                    // From the second user on, the previous branch is cloned and inserted right
                    // after it, so the branches stay in user order; the first user reuses the
                    // template's if.
                    ifNode = prevNode.Clone();
                    filledNode.InsertAfter(ifNode, prevNode);
                }
                // Options are numbered from 0. With three users the conditions are fldChoose ==
                // '0', '1' and '2', and each branch's first child gets that user's sDN.
                ifNode.Attributes["cond"].Value = "fldChoose == '" + i.ToString() + "'";
                ifNode.FirstChild.Attributes["expr"].Value = users[i].sDN;

                prevNode = ifNode;
            }
            // The grammar lists each index and then '#', for example "0|1|2|#" for three users.
            inputGrammarNode.InnerText = enumgram + "#";
        }

    }
}
