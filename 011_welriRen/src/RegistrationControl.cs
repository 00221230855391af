/*
 * Collects a user's name, e-mail, telephone, company and chosen product on a wizard page and posts
 * them as a form to a registration server. On first focus a background thread downloads an XML
 * product list, and the combo box is filled from it on the UI thread through Invoke; Next and Back
 * stay disabled until that returns. Next validates the fields, copies them into Data and posts
 * them on a second background thread, whose result comes back through Invoke to SubmitFinished.
 * That handler either re-enables the form and shows the error, or thanks the user and advances the
 * wizard. Skip aborts a running download and moves on without submitting.
 */
using System;
using System.Text;
using System.Threading;
using System.Xml;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace _welriRen
{
    public class RegistrationControl : WizardControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.TextBox CompanyEdit;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox EmailEdit;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox FirstNameEdit;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox TelephoneEdit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox LastNameEdit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button SkipBtn;
        private System.Windows.Forms.ComboBox ExtensionsCombo;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Wizard host, used to switch Next and Back on or off and to advance to the next page.
        /// </summary>
        private MainForm Main;
        /// <summary>
        /// Set to true only in GetProductCodesFinished once the product list has been loaded;
        /// SetFocus uses it together with InitializationThread to choose what to do.
        /// </summary>
        private bool Initialized = false;
        /// <summary>
        /// Non-null once the download has started; GetProductCodesFinished fills the list only when
        /// this is set.
        /// </summary>
        private volatile Thread InitializationThread;
        private Thread SubmitThread;
        /// <summary>
        /// Written by the download thread and read on the UI thread after Invoke; if the download
        /// fails it stays empty, DocumentElement is null and the resulting exception is swallowed
        /// in GetProductCodesFinished.
        /// </summary>
        private XmlDocument ProductXml;
        private _RegistrationData Data;
        /// <summary>
        /// Defaults, replaced in the constructor when the INI file names a server.
        /// </summary>
        private string RegistrationXmlUrl = "https://erp.example/registration.xml";
        private string LeadPostUrl = "https://erp.example/downloads/download.aspx";
        private string LeadPostRedirect = "https://erp.example/registration_success.txt";
        /// <summary>
        /// Null means success; set by Submit on the background thread and read by SubmitFinished.
        /// </summary>
        private string SubmitMessage;
        private static readonly string RegexEmailAddress = @"^\s*([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)\s*$";
        /// <summary>
        /// Optional leading +, then at least 8 characters drawn from digits, parentheses,
        /// whitespace and hyphens. "+1 (555) 123" passes because 11 characters follow the +;
        /// "12345" fails with only 5.
        /// </summary>
        private static readonly string RegexTelephone = @"^\s*(\+)?[\(\)\d\s\-]{8,}\s*$";

        public RegistrationControl(Control parent, MainForm mainform)
        {
            InitializeComponent();
            this.Parent = parent;
            this.Main = mainform;
            this.Dock = DockStyle.Fill;
            this.ProductXml = new XmlDocument();
            // The registration server is the INI setting [Registration] ServerUrl when given.
            string server = IniFile.GetKeyValue("Registration", "ServerUrl", Path.Combine(Path.Combine(Program.GetInstallationPath(), "Bin"), Utility.MainIniFName)).TrimEnd('/');
            if (server != string.Empty)
            {
                RegistrationXmlUrl = server + "/registration.xml";
                LeadPostUrl = server + "/downloads/download.aspx";
                LeadPostRedirect = server + "/registration_success.txt";
            }
            this.Data = new _RegistrationData();
        }

        /// <summary>
        /// Trims each field in place, so the text checked is also the text later sent. Checks run
        /// in screen order; the first failure shows a translated message, focuses that field and
        /// returns false.
        /// </summary>
        public override bool ValidatePage()
        {
            FirstNameEdit.Text = FirstNameEdit.Text.Trim();
            LastNameEdit.Text = LastNameEdit.Text.Trim();
            EmailEdit.Text = EmailEdit.Text.Trim();
            TelephoneEdit.Text = TelephoneEdit.Text.Trim();
            CompanyEdit.Text = CompanyEdit.Text.Trim();

            if (string.IsNullOrEmpty(FirstNameEdit.Text))
            {
                MessageBox.Show(LangDict.GetTranslation("registration.msg.firstname"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                FirstNameEdit.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(LastNameEdit.Text))
            {
                MessageBox.Show(LangDict.GetTranslation("registration.msg.lastname"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                LastNameEdit.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(EmailEdit.Text))
            {
                MessageBox.Show(LangDict.GetTranslation("registration.msg.email"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                EmailEdit.Focus();
                return false;
            }

            if (!System.Text.RegularExpressions.Regex.IsMatch(EmailEdit.Text, RegexEmailAddress))
            {
                MessageBox.Show(LangDict.GetTranslation("registration.msg.invalidemail"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                EmailEdit.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(TelephoneEdit.Text))
            {
                MessageBox.Show(LangDict.GetTranslation("registration.msg.phone"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                TelephoneEdit.Focus();
                return false;
            }

            if (!System.Text.RegularExpressions.Regex.IsMatch(TelephoneEdit.Text, RegexTelephone))
            {
                MessageBox.Show(LangDict.GetTranslation("registration.msg.shortphone"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                TelephoneEdit.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(CompanyEdit.Text))
            {
                MessageBox.Show(LangDict.GetTranslation("registration.msg.company"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                CompanyEdit.Focus();
                return false;
            }

            // Index 0 is the placeholder added in RegistrationControl_Load. If the product list
            // could not be loaded, only the placeholder exists and this check can never pass,
            // leaving Skip as the only way forward.
            if (ExtensionsCombo.SelectedIndex == 0)
            {
                MessageBox.Show(LangDict.GetTranslation("registration.msg.extensions"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ExtensionsCombo.Focus();
                return false;
            }

            //OK
            return true;
        }

        /// <summary>
        /// Returns false so the wizard does not advance yet; advancing happens in SubmitFinished
        /// once the server answers OK.
        /// </summary>
        public override bool FinalizeNext()
        {
            Data.FirstName = FirstNameEdit.Text;
            Data.LastName = LastNameEdit.Text;
            Data.Email = EmailEdit.Text;
            Data.Telephone = TelephoneEdit.Text;
            Data.Company = CompanyEdit.Text;
            // ValidatePage has ruled out the placeholder, so this is a product value taken from
            // the downloaded XML.
            Data.Product = ((_ListItem)ExtensionsCombo.SelectedItem).Value;

            //disable controls
            EnableControls(false);
            SkipBtn.Enabled = false;
            // Input, Skip and Next/Back stay disabled until SubmitFinished restores them, which
            // prevents a second submit while one is running.
            Main.EnableNextBack(false);

            //start submit
            this.SubmitThread = new Thread(Submit);
            this.SubmitThread.IsBackground = true;
            this.SubmitThread.Start();

            this.Cursor = Cursors.WaitCursor;
            return false;
        }

        //submit thread
        private void Submit()
        {
            SubmitMessage = null;

            try
            {
                //prepare
                WebRequest req = WebRequest.Create(LeadPostUrl);
                // Fields are URL-encoded into a form body; newsletter and othernews are always
                // sent as 1, and LeadPostRedirect is sent as a field rather than followed.
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";

                //write request
                string data = string.Format(
                    "product={0}&redirect={1}&firstname={2}&lastname={3}&email={4}&phone={5}&company={6}&newsletter=1&othernews=1",
                    HttpUtility.UrlEncode(Data.Product),
                    HttpUtility.UrlEncode(LeadPostRedirect),
                    HttpUtility.UrlEncode(Data.FirstName),
                    HttpUtility.UrlEncode(Data.LastName),
                    HttpUtility.UrlEncode(Data.Email),
                    HttpUtility.UrlEncode(Data.Telephone),
                    HttpUtility.UrlEncode(Data.Company)
                );
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                // The length is taken from the encoded bytes. Because UrlEncode output is ASCII,
                // this equals the character count.
                req.ContentLength = bytes.Length;
                using (Stream reqStrm = req.GetRequestStream())
                    reqStrm.Write(bytes, 0, bytes.Length);

                //get response
                WebResponse response = req.GetResponse();
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string res = reader.ReadToEnd();
                    // Success only when the trimmed body equals "OK", ignoring case; any other
                    // body sets the translated failure message.
                    if (string.Compare(res.Trim(), "OK", true) != 0)
                        SubmitMessage = LangDict.GetTranslation("registration.msg.failed");
                }
            }
            catch (Exception ex)
            {
                // Network and HTTP errors raised by WebRequest end up here, and their text is
                // shown to the user as is.
                SubmitMessage = ex.Message;
            }

            //return
            this.Invoke(new EventHandler(SubmitFinished), this, new EventArgs());
        }

        //finish
        private void SubmitFinished(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            
            // Error path: restores the controls, shows the message and stays on this page so the
            // user can retry or skip.
            if (SubmitMessage != null)
            {
                //generic error
                EnableControls(true);
                SkipBtn.Enabled = true;
                Main.EnableNextBack(true);
                MessageBox.Show(SubmitMessage, Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                SubmitMessage = null;
                return;
            }

            // Success path: the thank-you message comes before the controls are re-enabled and the
            // wizard moves on.
            MessageBox.Show(LangDict.GetTranslation("registration.msg.thankyou"), Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            
            //enable controls
            EnableControls(true);
            SkipBtn.Enabled = true;
            Main.EnableNextBack(true);

            //next
            Main.MoveNext(false, false);
        }

        //set focus
        public override void SetFocus()
        {
            // Three states: download not yet started, so start it; download still running, so keep
            // Next/Back disabled; list loaded, so enable the combo.
            if (!this.Initialized && this.InitializationThread == null)
                Initialize();
            else if (!this.Initialized && this.InitializationThread != null)
                Main.EnableNextBack(false);
            else
                ExtensionsCombo.Enabled = true;
            FirstNameEdit.Focus();
        }
        
        //initialization
        private void Initialize()
        {
            // Selects the placeholder and locks the combo until the product list arrives.
            ExtensionsCombo.SelectedIndex = 0;
            ExtensionsCombo.Enabled = false;
            //controls
            Main.EnableNextBack(false);
            // A background thread so the download does not block the UI.
            InitializationThread = new Thread(GetProductCodes);
            InitializationThread.IsBackground = true;
            InitializationThread.Start();
        }

        //en/disable controls
        private void EnableControls(bool enabled)
        {
            FirstNameEdit.Enabled = enabled;
            LastNameEdit.Enabled = enabled;
            EmailEdit.Enabled = enabled;
            TelephoneEdit.Enabled = enabled;
            CompanyEdit.Enabled = enabled;
            ExtensionsCombo.Enabled = enabled;
        }

        //internet thread
        private void GetProductCodes()
        {
            //download
            try
            {
                //prepare
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(RegistrationXmlUrl);
                // Any failure in the download or parse is swallowed below, and completion is still
                // signalled, so the page re-enables Next/Back even with an empty list.
                req.Method = "GET";

                //get
                using (WebResponse resp = req.GetResponse())
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    {
                        //read
                        ProductXml.XmlResolver = null;
                        // A null XmlResolver stops LoadXml from fetching external entities or
                        // DTDs.
                        ProductXml.LoadXml(reader.ReadToEnd());
                    }
                }
            }
            catch
            {
            }

            //done
            this.Invoke(new EventHandler(GetProductCodesFinished), this, new EventArgs());
        }

        //finished
        private void GetProductCodesFinished(object sender, EventArgs e)
        {
            // Runs on the UI thread through Invoke from GetProductCodes.
            if (this.InitializationThread != null)
            {
                try
                {
                    XmlNode value, text;

                    //fill list
                    foreach (XmlNode prod in ProductXml.DocumentElement.SelectNodes("product"))
                    {
                        // A per-node try means one bad entry skips only that entry, not the rest
                        // of the list.
                        try
                        {
                            // Each product child of the root needs both value and text children.
                            // For example, a product with value X and text Y adds a _ListItem
                            // built from "Y" and "X"; entries missing either child are skipped.
                            value = prod.SelectSingleNode("value");
                            text = prod.SelectSingleNode("text");
                            if (value != null && text != null)
                                ExtensionsCombo.Items.Add(new _ListItem(text.InnerText, value.InnerText));
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                //controls
                ExtensionsCombo.Enabled = true;
                // Re-enables navigation that Initialize disabled, whether or not any products were
                // added.
                Main.EnableNextBack(true);

                //initialized
                this.Initialized = true;
            }
        }

        //skip
        private void SkipBtn_Click(object sender, EventArgs e)
        {
            //abort thread
            if (InitializationThread != null && InitializationThread.IsAlive)
            {
                try
                {
                    // An abort raised inside GetProductCodes ends the thread before it reaches
                    // Invoke, so the list-filling handler does not run.
                    InitializationThread.Abort();
                    // Waits at most 6000 ms for the thread to end before moving on.
                    InitializationThread.Join(6000);
                }
                catch
                {
                }
            }

            //next
            Main.EnableNextBack(true);
            // Leaves the page without submitting, and re-enables navigation in case a download had
            // disabled it.
            Main.MoveNext(false, false);
        }

        //load
        private void RegistrationControl_Load(object sender, EventArgs e)
        {
            // Placeholder with an empty value, kept at index 0; ValidatePage rejects it and
            // Initialize selects it.
            ExtensionsCombo.Items.Add(new _ListItem(LangDict.GetTranslation("registration.combo.firstitem"), string.Empty));
        }

        /// <summary>
        /// Releases designer-created components when disposing, then lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Labels and the Skip button carry a Tag in the same key form
        /// passed to LangDict.GetTranslation, and tab indices follow the order of the fields on
        /// screen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationControl));
            this.label31 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.CompanyEdit = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.EmailEdit = new System.Windows.Forms.TextBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.ExtensionsCombo = new System.Windows.Forms.ComboBox();
            this.SkipBtn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.TelephoneEdit = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.LastNameEdit = new System.Windows.Forms.TextBox();
            this.FirstNameEdit = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.panel9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(5, 7);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(115, 13);
            this.label31.TabIndex = 0;
            this.label31.Tag = "registration.label.title";
            this.label31.Text = "Online Registration";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Controls.Add(this.label31);
            this.panel9.Location = new System.Drawing.Point(11, 3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(398, 28);
            this.panel9.TabIndex = 0;
            // 
            // CompanyEdit
            // 
            this.CompanyEdit.Location = new System.Drawing.Point(125, 232);
            this.CompanyEdit.Name = "CompanyEdit";
            this.CompanyEdit.Size = new System.Drawing.Size(253, 20);
            this.CompanyEdit.TabIndex = 11;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(11, 235);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(83, 13);
            this.label26.TabIndex = 10;
            this.label26.Tag = "registration.label.company";
            this.label26.Text = "&Company name:";
            // 
            // EmailEdit
            // 
            this.EmailEdit.Location = new System.Drawing.Point(125, 180);
            this.EmailEdit.Name = "EmailEdit";
            this.EmailEdit.Size = new System.Drawing.Size(253, 20);
            this.EmailEdit.TabIndex = 7;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.ExtensionsCombo);
            this.groupBox10.Controls.Add(this.SkipBtn);
            this.groupBox10.Controls.Add(this.label3);
            this.groupBox10.Controls.Add(this.CompanyEdit);
            this.groupBox10.Controls.Add(this.label26);
            this.groupBox10.Controls.Add(this.TelephoneEdit);
            this.groupBox10.Controls.Add(this.EmailEdit);
            this.groupBox10.Controls.Add(this.label2);
            this.groupBox10.Controls.Add(this.label25);
            this.groupBox10.Controls.Add(this.LastNameEdit);
            this.groupBox10.Controls.Add(this.FirstNameEdit);
            this.groupBox10.Controls.Add(this.label1);
            this.groupBox10.Controls.Add(this.label24);
            this.groupBox10.Controls.Add(this.label30);
            this.groupBox10.Location = new System.Drawing.Point(11, 42);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(399, 296);
            this.groupBox10.TabIndex = 1;
            this.groupBox10.TabStop = false;
            // 
            // ExtensionsCombo
            // 
            this.ExtensionsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExtensionsCombo.FormattingEnabled = true;
            this.ExtensionsCombo.Location = new System.Drawing.Point(125, 258);
            this.ExtensionsCombo.Name = "ExtensionsCombo";
            this.ExtensionsCombo.Size = new System.Drawing.Size(253, 21);
            this.ExtensionsCombo.TabIndex = 13;
            // 
            // SkipBtn
            // 
            this.SkipBtn.Location = new System.Drawing.Point(303, 99);
            this.SkipBtn.Name = "SkipBtn";
            this.SkipBtn.Size = new System.Drawing.Size(75, 23);
            this.SkipBtn.TabIndex = 1;
            this.SkipBtn.Tag = "registration.button.skip";
            this.SkipBtn.Text = "Skip";
            this.SkipBtn.UseVisualStyleBackColor = true;
            this.SkipBtn.Click += new System.EventHandler(this.SkipBtn_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 261);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 12;
            this.label3.Tag = "registration.label.extensions";
            this.label3.Text = "E&xtensions:";
            // 
            // TelephoneEdit
            // 
            this.TelephoneEdit.Location = new System.Drawing.Point(125, 206);
            this.TelephoneEdit.Name = "TelephoneEdit";
            this.TelephoneEdit.Size = new System.Drawing.Size(253, 20);
            this.TelephoneEdit.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 209);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 8;
            this.label2.Tag = "registration.label.phone";
            this.label2.Text = "&Telephone:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(11, 183);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(78, 13);
            this.label25.TabIndex = 6;
            this.label25.Tag = "registration.label.email";
            this.label25.Text = "&E-mail address:";
            // 
            // LastNameEdit
            // 
            this.LastNameEdit.Location = new System.Drawing.Point(125, 154);
            this.LastNameEdit.Name = "LastNameEdit";
            this.LastNameEdit.Size = new System.Drawing.Size(253, 20);
            this.LastNameEdit.TabIndex = 5;
            // 
            // FirstNameEdit
            // 
            this.FirstNameEdit.Location = new System.Drawing.Point(125, 128);
            this.FirstNameEdit.Name = "FirstNameEdit";
            this.FirstNameEdit.Size = new System.Drawing.Size(253, 20);
            this.FirstNameEdit.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 157);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 4;
            this.label1.Tag = "registration.label.lastname";
            this.label1.Text = "&Last Name:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(11, 131);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(60, 13);
            this.label24.TabIndex = 2;
            this.label24.Tag = "registration.label.firstname";
            this.label24.Text = "&First Name:";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(7, 22);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(386, 74);
            this.label30.TabIndex = 0;
            this.label30.Tag = "registration.label.text";
            this.label30.Text = resources.GetString("label30.Text");
            // 
            // RegistrationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.groupBox10);
            this.Name = "RegistrationControl";
            this.Size = new System.Drawing.Size(470, 325);
            this.Load += new System.EventHandler(this.RegistrationControl_Load);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
