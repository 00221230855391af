/*
 * A base user control that translates its child controls on load, lets derived controls place a
 * call from a grid click, and answers gateway requests for call results and voicemail audio.
 * CallLinkFunc asks a local HTTP endpoint to place the call, hex-encodes "makecall|" plus the
 * reply text, and opens a gateway link back to this same control. ProcessRequest reverses that
 * encoding, splits off the command, and either writes the payload as a small HTML page or streams
 * a voicemail file. A voicemail request names a group and a file; the group must match the
 * session's "user" value, the file must turn up in a scan of that group, and only .wav or .mp3
 * files are sent. Failures are reported as HTTP status codes on the response.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Data;
using System.Drawing.Drawing2D;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Gateways;
using SOLLAVEX.Configuration;
using System.IO;
using System.Web;
using System.Net;
using GenericUtilsNet;
using VBMutils;
using System.Web.UI;
using UserControl = Gizmox.WebGUI.Forms.UserControl;
using Control = System.Windows.Forms.Control;
using Gizmox.WebGUI.Common.Interfaces;

namespace myPhoneInterface.Base_Controls
{
    /// <summary>
    /// This is the base user control that contains some generic code
    /// </summary>
    public class BaseControl : UserControl, IGatewayComponent
    {
        #region Public Members

        public string userLang;

        #endregion Public Members

        #region Constructor
        public BaseControl()
        {
        }

        #endregion Constructor
        #region Event Handlers
        /// <summary>
        /// The base load runs first; after it, only the direct children in Controls are passed to
        /// BaseForm.TranslateControl, with this control as the second argument.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Translate controls

            foreach (Control control in Controls)
            {
                // Translate control
                BaseForm.TranslateControl(control, this);
            }
        }
        #endregion Event Handlers

        #region Public virtual methods


        /// <summary>
        /// Used for refreshing the control
        /// </summary>
        public virtual void RefreshUserControl(object obj, bool update)
        {
        }
        #endregion Public virtual methods
        #region Dispose

        /// <summary>
        /// Cleans Up The Forms Components
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Direct children are disposed before the base dispose, whatever the value of
            // disposing.
            foreach (Control control in  Controls)
            {
                control.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose
        /// <summary>
        /// Only clicks in column 0 place a call, and the number dialled is read two columns to the
        /// right in the same row; for example, a click on row 3, column 0 reads Cells[2] of row 3.
        /// </summary>
        protected void CallLinkFunc(DataGridView grid, DataGridViewCellEventArgs eventArg, Extension _extension)
        {
            if (grid.RowCount == 0)
                return;
            if (eventArg.ColumnIndex == 0)
            {
                // Make call to this number
                try
                {
                    System.Windows.Forms.DataGridViewCell toCellVal = grid.Rows[eventArg.RowIndex].Cells[eventArg.ColumnIndex + 2];
                    string toNumber = HttpUtility.UrlEncode(toCellVal.Value.ToString().Trim());
                    // The port comes from GetWebPath("ivr"), and "from" joins the paging number
                    // and the extension number, each URL-encoded on its own; a paging number "9"
                    // with extension "201" gives from=9201.
                    string linkStr = string.Format("http://localhost:{0}/PbxAPI.aspx?func=make_call&from={1}{2}&to={3}&pin={4}",
                                                    GenericUtilsNet.GlobalFcts.GetWebPath("ivr"),
                                                    HttpUtility.UrlEncode(Utilities.GetPagingNumber()),
                                                    HttpUtility.UrlEncode(_extension.Number),
                                                    toNumber,
                                                    HttpUtility.UrlEncode(_extension.VMPIN)
                                                    );
                    // The request is synchronous, and any failure to create it, send it or read
                    // the reply lands in the catch below and is shown to the user.
                    var httpRequest = (HttpWebRequest)WebRequest.Create(linkStr);
                    var httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                    StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());

                    // The reply body becomes the payload of a "makecall" command, turned into hex
                    // of its UTF-8 bytes so it can travel as the gateway action string.
                    string serverCall = Utilities.ToHexString(System.Text.Encoding.UTF8.GetBytes(string.Format("makecall|{0}", streamReader.ReadToEnd())));
                    LinkParameters lp = new LinkParameters();
                    lp.Size = new Size(100, 60);
                    lp.Location = new Point(0, 0);
                    // The link points at this control's own gateway, so opening it brings the
                    // request back into ProcessRequest with serverCall as the action.
                    Link.Open(new GatewayReference(this, serverCall), lp);

                }
                catch (Exception err)
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + err.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }            
        }
        #region IGatewayComponent Members

        /// <summary>
        /// The action is hex of UTF-8 text, split at the first '|' only, so the payload may still
        /// hold '|'; "playvoicemail|g|x.wav" gives "playvoicemail" and "g|x.wav". Text with no '|'
        /// gets 400. An unknown command writes nothing.
        /// </summary>
        void IGatewayComponent.ProcessRequest(IContext objContext, string strAction)
        {
            string sCmdUnhex = System.Text.Encoding.UTF8.GetString(Utilities.FromHexString(strAction));
            string[] aPayload = sCmdUnhex.Split(new char[] { '|' }, 2);

            if (aPayload.Length != 2)
            {
                // Trap error, respond with Code 400
                objContext.HttpContext.Response.StatusCode = 400;
                objContext.HttpContext.Response.Status = "400 Bad request";
                return;
            }

            // The command is matched case-insensitively through ToLower.
            if (aPayload[0].ToLower() == "playvoicemail")
            {
                // Will initiate a streaming of the audio file
                PlayVoiceMailFile(objContext, Uri.UnescapeDataString(aPayload[1]));
                return;
            }
            else if (aPayload[0].ToLower() == "makecall")
            {
                // The reply text is written HTML-encoded into a minimal page.
                HtmlTextWriter html = new HtmlTextWriter(objContext.HttpContext.Response.Output);

                html.WriteBeginTag("HTML");
                html.Write(">");
                html.Write("<title>Make Call</title>");

                html.Write("<BODY>");
                html.Write("<p>");
                html.WriteEncodedText(aPayload[1]);
                html.Write("</p>");
                html.WriteEndTag("BODY");

                html.WriteEndTag("HTML");
                html.Flush();
            }

        }

        private void PlayVoiceMailFile(IContext objContext, string sid)
        {
            // This split has no count, so a payload must hold exactly one '|'; a file name
            // containing '|' gives three parts and a 400.
            string[] aPayload = sid.Split(new char[] { '|' });
            if (aPayload.Length != 2)
            {
                // Trap error, respond with Code 400
                objContext.HttpContext.Response.StatusCode = 400;
                objContext.HttpContext.Response.Status = "400 Bad request";
                return;
            }

            string groupID = aPayload[0];
            string voiceMailFile = aPayload[1];

            // With no string in Session["user"] the comparison fails and the request gets 403.
            if (groupID != (Session["user"] as string))
            {
                // Not the mailbox of the logged-in extension, respond with Code 403
                objContext.HttpContext.Response.StatusCode = 403;
                objContext.HttpContext.Response.Status = "403 Forbidden";
                return;
            }

            VoiceMailsMgr mgr = new VoiceMailsMgr(Path.Combine(Utilities.AppDataPath, Utilities.VoiceMailRootPath));
            List<VoiceMailInfo> vmis = new List<VoiceMailInfo>();
            // A false result from Scan becomes a 500 before any file lookup.
            if (!mgr.Scan(groupID, vmis, true))
            {
                // Trap error, respond with Code 500
                objContext.HttpContext.Response.StatusCode = 500;
                objContext.HttpContext.Response.Status = "500 Internal server error";
                return;
            }

            foreach (VoiceMailInfo vmi in vmis)
            {
                // File names are compared ignoring case, and the first match in the scan order is
                // sent.
                if (String.Compare(vmi.Filename, voiceMailFile, true) == 0)
                {
                    // found it, dump audio
                    LaunchSoundFileDownload(objContext, vmi);
                    return;
                }
            }

            //Not found, reply with error
            objContext.HttpContext.Response.StatusCode = 404;
            objContext.HttpContext.Response.Status = "404 File not found";
        }

        private void LaunchSoundFileDownload(IContext objContext, VoiceMailInfo vmi)
        {
            // The content type comes from the SoundFilename extension, not from Filename. A
            // missing extension gives an empty string and falls to the 403 default.
            string extension = Path.GetExtension(vmi.SoundFilename);
            switch (extension.ToLower())
            {
                case ".wav":
                    objContext.HttpContext.Response.ContentType = "audio/x-wav";
                    break;
                case ".mp3":
                    objContext.HttpContext.Response.ContentType = "audio/mpeg";
                    break;
                default:
                    objContext.HttpContext.Response.Status = "403 Forbidden";
                    objContext.HttpContext.Response.StatusCode = 403;
                    return;
            }
            objContext.HttpContext.Response.AddHeader("content-disposition", string.Format("attachment; filename={0}", Path.GetFileName(vmi.SoundFilename)));
            // SoundFilename is taken relative to the same voicemail root that was scanned above.
            string soundFilename = Path.Combine(Path.Combine(Utilities.AppDataPath, Utilities.VoiceMailRootPath), vmi.SoundFilename);
            objContext.HttpContext.Response.WriteFile(soundFilename);
            objContext.HttpContext.Response.Expires = -1;
        }
        #endregion
    } //eof class BaseControl

} //eof namespace myPhoneInterface.Base_Controls
