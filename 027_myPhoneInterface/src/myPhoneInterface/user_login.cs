/*
 * Runs the portal's login form. A user enters an extension number and PIN, or arrives with a
 * preset "number@digest" id from session or application state. The code finds the matching
 * extension in the current tenant, refuses it if the portal is turned off or a block is still
 * active, and then compares the PIN. On success it stores the extension number and language file
 * in the session, marks the session logged on, sets a non-persistent forms cookie and redirects to
 * the default URL. UserLogin sets loginStatus and CheckLoginStatus then reads it, so they must run
 * in that order.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Forms.Authentication;
using myPhoneInterface;
using myPhoneInterface.Base_Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using SOLLAVEX.Configuration;
using Npgsql;
using Gizmox.WebGUI.Hosting;
using System.Web;
using System.Resources;
using System.ComponentModel;
using VBMutils;

namespace myPhoneInterface
{
    public class user_login : LogonForm
    {
        /// <summary>
        /// Result code of the last UserLogin call: 0 success, 1 wrong PIN, 2 no matching extension
        /// (the starting value), 3 portal turned off, 4 blocked. CheckLoginStatus turns it into a
        /// message.
        /// </summary>
        private int loginStatus;
        private Dictionary<string, int> _failedAuthDict;
        /// <summary>
        /// Failed-attempt counts keyed by the user name as typed, held in a static field so every
        /// form instance shares one table. Reads and writes lock on the dictionary itself.
        /// </summary>
        private static readonly Dictionary<string, int> _sharedFailedAuthDict = new Dictionary<string, int>();

        private System.ComponentModel.IContainer components = null;

        private Panel panel1;
        private Panel panel3;
        private Panel panel2;
        private Label label1;
        private Label label2;
        private TextBox PasswordTextBox;
        private TextBox UserNameTextBox;
        private Label label3;
        private Button LoginButton;
        private LinkLabel linkLabel1;
        private PictureBox pictureBox2;
        private Label label6;
        private ComboBox languageComboBox;
        private ToolTip toolTip1;
        private Label versionLabel;

        public user_login()
        {
            InitializeComponent();
            // The instance field points at the shared static table, so counts outlive this form,
            // and every lock in UserLogin takes the same object.
            _failedAuthDict = _sharedFailedAuthDict;
        }

        #region GUI events functions

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // Runs first so the combo box holds its items before any language is selected, and
                // so the server settings are loaded before any login attempt.
                LoadLangAndSystem();
                // check if we were forced to login
                object id = Context.HttpContext.Session["id"];

                // Without a session id, the code looks for a Pair stored in application state
                // under this session id. First is the id. Second is a Pair holding the page and a
                // culture name. The entry is removed after reading, so it is used once.
                if (id == null)
                {
                    var idLangSip = this.Context.HttpContext.Application[this.Session.SessionID] as System.Web.UI.Pair;
                    if (idLangSip != null)
                    {
                        id = idLangSip.First;
                        Context.HttpContext.Session["page"] = (idLangSip.Second as System.Web.UI.Pair).First;
                        this.Session["lang"] = GetLangFileName((idLangSip.Second as System.Web.UI.Pair).Second.ToString());
                        Context.HttpContext.Application.Remove(this.Session.SessionID);
                    }
                }
                if (id != null)
                {
                    // Removing the id stops a later load of this form from logging in again on its
                    // own.
                    if (Context.HttpContext.Session["id"] != null)
                    {
                        Context.HttpContext.Session.Remove("id");
                    }

                    // A culture name passed in the session is turned into a language file name
                    // before the raw entry is removed.
                    if (Context.HttpContext.Session["lang"] != null)
                    {
                        this.Session["lang"] = GetLangFileName(this.Context.HttpContext.Session["lang"].ToString());
                        Context.HttpContext.Session.Remove("lang");
                    }

                    // Splits at the first '@' into at most two parts. "201@abc" gives "201" and
                    // "abc", and "a@b@c" gives "a" and "b@c". "201" alone gives one part and is
                    // rejected.
                    string[] splittedPair = id.ToString().Split(new char[] { '@' }, 2);
                    if (splittedPair.Length < 2)
                    {
                        MessageBox.Show("Incorrect parameters. Please check the parameters and try again", "Tellmark User Portal Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        errorControlFormat(UserNameTextBox);
                        return;
                    }
                    // The md5 flag is true here, so the second part is compared with the digest of
                    // the stored PIN, not with the PIN itself.
                    if (UserLogin(splittedPair[0], splittedPair[1], true))
                    {
                        if (Session["lang"] == null)
                        {
                            Session["lang"] = "myPhone_string_en.ini";

                        }
                       
                        this.Session.IsLoggedOn = true;
                        FormsAuthentication.SetAuthCookie(id.ToString(), false);

                        Context.Redirect(FormsAuthentication.DefaultUrl);
                        return;
                    }
                    // After a failed automatic login, control falls through to setLoginForm, so
                    // the normal form is still shown.
                    CheckLoginStatus();
                }
                setLoginForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after the exception message as well, but not after a successful redirect or
            // the bad-parameter return above.
            base.OnLoad(e);
        }

        public void LoadLangAndSystem()
        {
            // English is added first, so index 0, used as the fallback selection, is always
            // English. The loop skips any key equal to "english" in any case, so it is not listed
            // twice.
            this.languageComboBox.Items.Add(new GenericComboItem("English", "myPhone_string_en.ini"));
            foreach (var lang in Utilities.AvLAnguages)
            {
                if (lang.Key.ToLower() == "english")
                {
                    continue;
                }
                languageComboBox.Items.Add(new GenericComboItem(lang.Key, lang.Value));
            }
            this.languageComboBox.SelectedIndex = 0;


            // The ini settings are read only while Utilities.DbServerInit is false. An empty or
            // missing value leaves the existing PhoneSystem setting untouched.
            if (!Utilities.DbServerInit)
            {
                var path = System.IO.Path.Combine(Utilities.AppPath, Utilities.AppIniFile);

                var confPort = IniFiles.GetPrivateProfileSectString("ConfService", "ConfPort", path, string.Empty);
                if(!string.IsNullOrEmpty(confPort))
                {
                    PhoneSystem.CfgServerPort = Utilities.StringToInt(confPort);
                }
                var user = IniFiles.GetPrivateProfileSectString("ConfService", "confUser", path, string.Empty);
                if (!string.IsNullOrEmpty(user))
                {
                    PhoneSystem.CfgServerUser = user;
                }
                var password = IniFiles.GetPrivateProfileSectString("ConfService", "confPass", path, string.Empty);
                if (!string.IsNullOrEmpty(password))
                {
                    PhoneSystem.CfgServerPassword = password;
                }
                Utilities.DbServerInit = true;
            }
        }

        /// <summary>
        /// Two lookups: culture to language name through CultureDict, then language name to file
        /// through AvLAnguages. A miss at either step returns the English file.
        /// </summary>
        private string GetLangFileName(string culture)
        {
            Dictionary<string, string> avalLanguage = Utilities.AvLAnguages;
            if (Utilities.CultureDict.ContainsKey(culture))
            {
                if (avalLanguage.ContainsKey(Utilities.CultureDict[culture]))
                {
                    return avalLanguage[Utilities.CultureDict[culture]];
                }
            }
            return "myPhone_string_en.ini";
        }

        private void LoginButton_Click(object sender, EventArgs e)
        {
            try
            {
                // validateUserLogin shows its own warning and marks the field, so this only needs
                // to stop.
                if (!validateUserLogin())
                {
                    return;
                }

                var userName = UserNameTextBox.Text;
                var userPassword = PasswordTextBox.Text;

                if (UserLogin(userName, userPassword, false))
                {
                    // The language comes from the combo box. Its selection was set to index 0 at
                    // load, so SelectedItem is set here.
                    this.Session["lang"] = ((GenericComboItem)this.languageComboBox.SelectedItem).value.ToString();
                    this.Session.IsLoggedOn = true;
                    FormsAuthentication.SetAuthCookie(UserNameTextBox.Text, false);
                    Context.Redirect(FormsAuthentication.DefaultUrl);
                }
                else
                {
                    CheckLoginStatus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CheckLoginStatus()
        {
            // Cases 1 and 2 show the same text and differ only in which box gets focus, so the
            // message alone does not tell which field was wrong. Status 0 shows nothing.
            switch (loginStatus)
            {
                case 1:
                    MessageBox.Show("Invalid Username or Password.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.PasswordTextBox.SelectAll();
                    this.PasswordTextBox.Focus();
                    break;
                case 2:
                    MessageBox.Show("Invalid Username or Password.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.UserNameTextBox.SelectAll();
                    this.UserNameTextBox.Focus();
                    break;
                case 3:
                    MessageBox.Show("The myPhone is turned off for this extension.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case 4:
                    MessageBox.Show("My Phone Account portal is temporarily disabled. Please try again in a few minutes", "Tellmark User Portal Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                default:
                    break;
            }
        }

        private void setLoginForm()
        {
            // A language already in the session wins. Otherwise the system LANGUAGE parameter is
            // used as a culture key. If neither matches an item, index 0 (English) is selected
            // below.
            if (Session["lang"] != null)
            {
                SetCurrentLanguageFromCookie(Session["lang"].ToString().Trim());
            }
            else
            {
                var lang = PhoneSystem.Root.GetParameterByName("LANGUAGE");
                if (lang != null)
                {
                    SetCurrentLanguage(lang.Value.Trim());
                }
            }
            if (this.languageComboBox.SelectedItem == null)
            {
                this.languageComboBox.SelectedIndex = 0;
            }

            this.UserNameTextBox.Text = "";
            this.PasswordTextBox.Text = "";
            this.UserNameTextBox.Focus();
            try
            {
                string currentVersion = string.Empty;
                PhoneSystem mpRoot = PhoneSystem.Root;
                Parameter varPar = mpRoot.GetParameterByName("VERSION");
                if (varPar != null)
                {
                    currentVersion = varPar.Value;
                }

                // Appends the version to the label's design-time text. A missing VERSION parameter
                // appends nothing.
                this.versionLabel.Text += currentVersion;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Matches an item's display text against the language name that CultureDict gives for the
        /// culture. With no match the selection stays as it was.
        /// </summary>
        private void SetCurrentLanguage(string language)
        {
            if (Utilities.CultureDict.ContainsKey(language))
            {
                foreach (GenericComboItem item in languageComboBox.Items)
                {
                    if (item.displayText.Equals(Utilities.CultureDict[language]))
                    {
                        languageComboBox.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Matches by the item's value, the language file name, as stored in the session.
        /// </summary>
        private void SetCurrentLanguageFromCookie(string langFileName)
        {
            foreach (GenericComboItem item in languageComboBox.Items)
            {
                if (item.value.Equals(langFileName))
                {
                    languageComboBox.SelectedItem = item;
                    break;
                }
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the redirect is swallowed, and the form stays as it is.
                VWGContext.Current.Redirect("http://www.tellmark.example/phone-system/");
            }
            catch (Exception)
            {
                return;
            }
        }
        #endregion

        #region Validation functions
        /// <summary>
        /// Checks only for exactly empty text, so a space passes. It stops at the first empty
        /// field.
        /// </summary>
        private bool validateUserLogin()
        {
            if (UserNameTextBox.Text == string.Empty)
            {
                MessageBox.Show("Please enter Username.", "Tellmark User Portal Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                errorControlFormat(UserNameTextBox);
                return false;
            }

            if (PasswordTextBox.Text == string.Empty)
            {
                MessageBox.Show("Please enter Password.", "Tellmark User Portal Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                errorControlFormat(PasswordTextBox);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Goes through the current tenant's extensions to find one whose number equals the user
        /// name. Worked example with NoOfTriesToDisAcc = 3: failures one to three only count up.
        /// The fourth gives 4 &gt; 3, which saves a block for DisAccPeriod minutes and resets the
        /// count to 0.
        /// </summary>
        private bool UserLogin(string userName, string userPassword, bool md5)
        {
            loginStatus = 2;

            Tenant varTenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];

            foreach (Extension varExt in varTenant.GetExtensions())
            {
                if (varExt.Number == userName)
                {
                    DNProperty param;
                    param = varExt.GetPropertyByName("TURNOFFMYPHONE");
                    // Checked before the block and the PIN, so a turned-off extension is refused
                    // even with the right PIN.
                    if (param != null && param.Value == "1")
                    {
                        loginStatus = 3;
                        return false;
                    }
                    DNProperty prop = varExt.GetPropertyByName("BLOCKDATETIME");
                    if (prop != null)
                    {
                        try
                        {
                            // Parsed with the same invariant format used when the block is written
                            // below. A value that does not parse is treated as expired.
                            DateTime blockedUntil =
                               DateTime.ParseExact(prop.Value, "yyyy/MM/dd HH:mm:ss",
                               DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AllowWhiteSpaces);
                            // Compared against local time, the same clock used when the block is
                            // written.
                            if (blockedUntil > DateTime.Now)
                            {
                                loginStatus = 4;
                                return false;
                            }
                        }
                        catch
                        {
                            // if we can't parse the date, just delete it
                        }

                        // Reached only when the block has expired or could not be parsed, so the
                        // stale property is removed. Setting prop to null makes the lockout step
                        // create a fresh property.
                        prop.Delete();
                        prop = null;
                    }

                    // In md5 mode the digest of the stored PIN is compared with the supplied
                    // value. Otherwise the PIN text is compared directly.
                    if (((md5 && Utilities.ComputeMD5Digest(varExt.VMPIN) == userPassword) ||
                        (!md5 && varExt.VMPIN == userPassword)))
                    {
                        this.Session["user"] = varExt.Number;
                        loginStatus = 0;
                        // A success clears the user's failure count, so earlier misses no longer
                        // move it toward a block.
                        lock (_failedAuthDict)
                        {
                            _failedAuthDict.Remove(userName);
                        }
                        return true;
                    }
                    loginStatus = 1;
                    int failedCount;
                    lock (_failedAuthDict)
                    {
                        if (_failedAuthDict.ContainsKey(userName))
                        {
                            _failedAuthDict[userName]++;
                        }
                        else
                        {
                            _failedAuthDict[userName] = 1;
                        }
                        // The count is copied while the lock is held, so the limit test below uses
                        // the value from this call.
                        failedCount = _failedAuthDict[userName];
                    }
                    // The test is strictly greater than, so the block starts on attempt
                    // NoOfTriesToDisAcc + 1.
                    if (failedCount > Utilities.NoOfTriesToDisAcc)
                    {
                            // In each path above, prop is null by this point, so a new property is
                            // created.
                            if (prop == null)
                            {
                                prop = varExt.CreateProperty();
                            }
                            prop.Name = "BLOCKDATETIME";
                            prop.Description = "The until when the this extension will be blocked";
                            prop.Type = PropertyType.DateLimit;
                            prop.Value = DateTime.Now.AddMinutes(Utilities.DisAccPeriod).
                                ToString("yyyy/MM/dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
                            prop.Save();
                            loginStatus = 4;
                            lock (_failedAuthDict)
                            {
                                // Resetting to 0 gives the user the full number of tries again
                                // once the block runs out.
                                _failedAuthDict[userName] = 0;
                            }
                    }
                    return false;
                }
            }
            // No extension number matched, so loginStatus keeps the value 2.
            return false;
        }

        /// <summary>
        /// An empty box gets a red 2-pixel border and focus, and the method returns false. A filled
        /// box gets the inset black border back and the method returns true.
        /// </summary>
        private bool setErrorTextBoxControl(TextBox currentBox)
        {
            if (currentBox.Text == "")
            {
                currentBox.BorderStyle = BorderStyle.Solid;
                currentBox.BorderWidth = 2;
                currentBox.BorderColor = Color.Red;
                currentBox.Focus();
                return false;
            }
            else if (currentBox.Text != "")
            {
                currentBox.BorderStyle = BorderStyle.Inset;
                currentBox.BorderWidth = 1;
                currentBox.BorderColor = Color.Black;
                return true;
            }
            return true;
        }

        private void errorControlFormat(TextBox currentControl)
        {
            // Marks the control with a red 1-pixel border and moves focus to it.
            currentControl.BorderStyle = BorderStyle.Solid;
            currentControl.BorderWidth = 1;
            currentControl.BorderColor = Color.Red;
            currentControl.Focus();
        }
        #endregion

        private void EnterKeyDown(object objSender, KeyEventArgs objArgs)
        {
            // Wired to Enter in both text boxes and to KeyDown on the button and combo box. It
            // takes the same path as a click, with a null sender.
            LoginButton_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container, which owns the tooltip created in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.ImageResourceHandle imageresourcehandle1 = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle();
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            this.versionLabel = new Gizmox.WebGUI.Forms.Label();
            this.languageComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.label6 = new Gizmox.WebGUI.Forms.Label();
            this.LoginButton = new Gizmox.WebGUI.Forms.Button();
            this.PasswordTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.UserNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label3 = new Gizmox.WebGUI.Forms.Label();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.panel3 = new Gizmox.WebGUI.Forms.Panel();
            this.linkLabel1 = new Gizmox.WebGUI.Forms.LinkLabel();
            this.panel2 = new Gizmox.WebGUI.Forms.Panel();
            this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Solid;
            this.panel1.Controls.Add(this.versionLabel);
            this.panel1.Controls.Add(this.languageComboBox);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.LoginButton);
            this.panel1.Controls.Add(this.PasswordTextBox);
            this.panel1.Controls.Add(this.UserNameTextBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(285, 218);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 258);
            this.panel1.TabIndex = 0;
            // 
            // versionLabel
            // 
            this.versionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionLabel.Location = new System.Drawing.Point(176, 64);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(222, 17);
            this.versionLabel.TabIndex = 0;
            this.versionLabel.Text = "Tellmark Phone System v";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // languageComboBox
            // 
            this.languageComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Inset;
            this.languageComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.DropDownWidth = 256;
            this.languageComboBox.KeyFilter = ((Gizmox.WebGUI.Forms.KeyFilter)(536870912L));
            this.languageComboBox.Location = new System.Drawing.Point(106, 92);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(256, 21);
            this.languageComboBox.TabIndex = 0;
            this.languageComboBox.Text = "comboBox1";
            this.languageComboBox.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.EnterKeyDown);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(31, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 18);
            this.label6.TabIndex = 2;
            this.label6.Text = "Language:";
            // 
            // LoginButton
            // 
            this.LoginButton.KeyFilter = ((Gizmox.WebGUI.Forms.KeyFilter)(536870912L));
            this.LoginButton.Location = new System.Drawing.Point(106, 178);
            this.LoginButton.Name = "LoginButton";
            this.LoginButton.Size = new System.Drawing.Size(80, 23);
            this.LoginButton.TabIndex = 4;
            this.LoginButton.Text = "Login";
            this.toolTip1.SetToolTip(this.LoginButton, "Click here to Login");
            this.LoginButton.Click += new System.EventHandler(this.LoginButton_Click);
            this.LoginButton.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.EnterKeyDown);
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.KeyFilter = ((Gizmox.WebGUI.Forms.KeyFilter)(536870912L));
            this.PasswordTextBox.Location = new System.Drawing.Point(106, 149);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.Size = new System.Drawing.Size(256, 20);
            this.PasswordTextBox.TabIndex = 2;
            this.PasswordTextBox.EnterKeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.EnterKeyDown);
            // 
            // UserNameTextBox
            // 
            this.UserNameTextBox.KeyFilter = ((Gizmox.WebGUI.Forms.KeyFilter)(536870912L));
            this.UserNameTextBox.Location = new System.Drawing.Point(106, 121);
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.Size = new System.Drawing.Size(256, 20);
            this.UserNameTextBox.TabIndex = 1;
            this.UserNameTextBox.EnterKeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.EnterKeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(31, 151);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 18);
            this.label3.TabIndex = 2;
            this.label3.Text = "PIN:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(31, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Extension No:";
            // 
            // panel3
            // 
            this.panel3.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.panel3.BackColor = System.Drawing.Color.LightGray;
            this.panel3.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.panel3.Controls.Add(this.linkLabel1);
            this.panel3.Dock = Gizmox.WebGUI.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 228);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(420, 30);
            this.panel3.TabIndex = 1;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(8, 6);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(197, 18);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.Text = "© 2010 Copyright Tellmark Ltd.";
            this.toolTip1.SetToolTip(this.linkLabel1, "© 2010 Copyright Tellmark Ltd.");
            this.linkLabel1.Url = "http://www.tellmark.example";
            // 
            // panel2
            // 
            this.panel2.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(420, 61);
            this.panel2.TabIndex = 0;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
            this.pictureBox2.Cursor = Gizmox.WebGUI.Forms.Cursors.Hand;
            imageresourcehandle1.File = "logo.gif";
            this.pictureBox2.Image = imageresourcehandle1;
            this.pictureBox2.Location = new System.Drawing.Point(8, 7);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(113, 46);
            this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 5;
            this.toolTip1.SetToolTip(this.pictureBox2, "Tellmark Phone System");
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(127, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(222, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Login to Tellmark User Portal";
            // 
            // user_login
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Size = new System.Drawing.Size(944, 678);
            this.Text = "Welcome to Tellmark User Portal - Login";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
