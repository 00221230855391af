/*
 * A login user control. The constructor fills the language list and, once per process, copies the
 * configuration-service port, user and password from the application INI file into PhoneSystem's
 * static settings. On load it picks a language, builds a version string from stored parameters,
 * and appends that string to its label and to its parent's title. Submitting by button or Enter
 * key first checks that both fields are filled, then compares them with the stored admin
 * parameters. A successful login saves the chosen language file name in the session and redirects
 * to FormsAuthentication.DefaultUrl.
 */
using System;
using System.ComponentModel;
using System.Resources;

using Gizmox.WebGUI.Forms;

using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Common;

using SOLLAVEX.Configuration;
using GenericUtilsNet;
using System.Drawing;

using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
	/// <summary>
	/// Summary description for LoginForm.
	/// </summary>
    public class LoginForm : Gizmox.WebGUI.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.Panel panel1;
        private Gizmox.WebGUI.Forms.Panel panel3;
        private Gizmox.WebGUI.Forms.Panel panel2;
        private Gizmox.WebGUI.Forms.Label versionLabel;
        private Gizmox.WebGUI.Forms.Label userNameLabel;
        private Gizmox.WebGUI.Forms.TextBox passwordTextBox;
        private Gizmox.WebGUI.Forms.TextBox userNameTextBox;
        private Gizmox.WebGUI.Forms.Label passLabel;
        private Gizmox.WebGUI.Forms.Button LoginButton;
        private Gizmox.WebGUI.Forms.LinkLabel linkLabel1;
        private PictureBox pictureBox2;
        private Gizmox.WebGUI.Forms.Label label6;
        private Gizmox.WebGUI.Forms.ComboBox languageComboBox;
        private ToolTip toolTip1;
        /// <summary>
        /// Static, so it is shared by every instance in the process: command-line service-pack
        /// values are saved by the first form that sees matching arguments and never again.
        /// </summary>
        private static bool checkSpVersion = true;


        /// <summary>
        /// UserIncorrect and PassIncorrect lead to the same message, so the user is not told which
        /// of the two was wrong.
        /// </summary>
        private enum LoginStatus { Logged, PassIncorrect, UserIncorrect };
        /// <summary>
        /// ResetCombo must run here, before OnLoad, because the language selection in setLoginForm
        /// searches the combo's items.
        /// </summary>
        public LoginForm()
        {
            InitializeComponent();
            ResetCombo();

            // DbServerInit is static on Utilities, so only the first LoginForm in the process
            // reads the INI file; later instances reuse the PhoneSystem settings it left.
            if (Utilities.DbServerInit == false)
            {
                PhoneSystem.ApplicationName = "InterfaceWindows";

                //
                // Get connection settings from service parameters
                //
                string filename = System.IO.Path.Combine(Utilities.AppRootPath, Utilities.AppIniFile);
                // Each key is read with an empty default, and an empty or missing value leaves the
                // current PhoneSystem setting as it was instead of blanking it.
                string tempValue = IniFiles.GetPrivateProfileSectString("ConfService", "ConfPort", filename, String.Empty);
                if (!String.IsNullOrEmpty(tempValue))
                {
                    PhoneSystem.CfgServerPort = Utilities.StringToInt(tempValue);
                }
                tempValue = IniFiles.GetPrivateProfileSectString("ConfService", "confUser", filename, String.Empty);
                if (!String.IsNullOrEmpty(tempValue))
                {
                    PhoneSystem.CfgServerUser = tempValue;
                }
                tempValue = IniFiles.GetPrivateProfileSectString("ConfService", "confPass", filename, String.Empty);
                if (!String.IsNullOrEmpty(tempValue))
                {
                    PhoneSystem.CfgServerPassword = tempValue;
                }

                Utilities.DbServerInit = true;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            // setLoginForm appends to this.Parent.Text, so the control must already have a parent;
            // if it does not, the exception is caught inside setLoginForm and shown as a message
            // box.
            setLoginForm();
            linkLabel1.RegisterClientAction("open", "http://www.phonesystem.example");
            base.OnLoad(e);
        }
        private void LoginButton_Click(object sender, EventArgs e)
        {
            try
            {
                // validateUserLogin shows its own message and marks the empty field, so nothing
                // else is needed before returning.
                if (validateUserLogin() == false)
                {
                    return;
                }
                switch (UserLogin(userNameTextBox.Text, passwordTextBox.Text))
                {
                    case LoginStatus.Logged:
                        // The session keeps the item's value (a language file name such as
                        // strings_en.ini). setLoginForm reads it back through
                        // SetCurrentLanguageFromCookie, which matches on that value. It is written
                        // to both this control's session and the main form's session.
                        Session["lang"] = ((GenericComboItem)this.languageComboBox.SelectedItem).value.ToString();
                        Context.MainForm.Session["lang"] = ((GenericComboItem)this.languageComboBox.SelectedItem).value.ToString();
                        Context.Redirect(FormsAuthentication.DefaultUrl);
                        break;
                    // Both failures show the same text, so the message does not reveal whether the
                    // user name exists.
                    case LoginStatus.UserIncorrect:
                        MessageBox.Show(
                            Language.GetTranslation("The user name or password is incorrect"),
                            Language.GetTranslation("Login"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation
                            );
                        break;
                    case LoginStatus.PassIncorrect:
                        MessageBox.Show(
                            Language.GetTranslation("The user name or password is incorrect"),
                            Language.GetTranslation("Login"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception raised during validation or by UserLogin ends up here, shown as a
                // translated prefix, this class's name and the exception message.
                MessageBox.Show(
                        Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                        Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
            }

        }
        /// <summary>
        /// Unlike setLoginForm, which focuses the user-name box, this clears both fields and moves
        /// focus to the language list.
        /// </summary>
        public void ResetUserPass()
        {
            this.userNameTextBox.Text   = "";
            this.passwordTextBox.Text   = "";
            this.languageComboBox.Focus();
        }

        #region -- Startup
        private void setLoginForm()
        {
            try
            {
                // Default prefix, used when no SPVersionDescr parameter exists; with an SP value
                // of 4 the suffix becomes " SP.4".
                string mpFinal = "SP.";
                string stringVersion    = string.Empty;
                // Language priority is: the session's file name, then the LANGUAGE parameter (a
                // culture code mapped through CultureDict), then "en".
                if (Session["lang"] != null)
                {
                    SetCurrentLanguageFromCookie(Session["lang"].ToString().Trim());
                }
                else
                {
                    Parameter paramLanguage = PhoneSystem.Root.GetParameterByName("LANGUAGE");
                    if (paramLanguage != null)
                    {
                        SetCurrentLanguage(paramLanguage.Value.Trim());
                    }
                }

                // SetCurrentLanguage("en") selects something only if CultureDict has an "en" key
                // whose display text matches an item.
                if ( languageComboBox.SelectedItem == null )
                {
                    SetCurrentLanguage("en");
                }

                this.userNameTextBox.Text = "";
                this.passwordTextBox.Text = "";
                this.userNameTextBox.Focus();

                //
                // Read BRIVOLIA version
                //
                string tenantName = GlobalProperties.TenantName;
                string versionTempStr = string.Empty;

                PhoneSystem ps = PhoneSystem.Root;
                Parameter versionParam = ps.GetParameterByName("VERSION");
                if (versionParam != null)
                {
                    versionTempStr = versionParam.Value;
                }
                // With tenant T1 and VERSION 5.2 the piece is " T1 v5.2". Without a tenant it is "
                // v5.2". A missing VERSION parameter leaves an empty number after the v.
                if (tenantName != null && tenantName != string.Empty)
                {
                    // Pieces are appended to the label's existing designer text, while
                    // stringVersion collects the same pieces for the parent's title.
                    versionLabel.Text += (string.Format(" {0} v{1}", tenantName, versionTempStr));
                    stringVersion     += (string.Format(" {0} v{1}", tenantName, versionTempStr));
                }
                else
                {
                    versionLabel.Text += (string.Format(" v{0}", versionTempStr));
                    stringVersion     += (string.Format(" v{0}", versionTempStr));
                }

                //
                // Check command line
                //
                string[] args = Environment.GetCommandLineArgs();
                // Only exactly three arguments after the program path, with the updater marker
                // first, are accepted. The second argument is stored as SPSvn and the third as SP.
                if (checkSpVersion && args.Length == 4 && args[1] == "brivolia_updater")
                {
                    SaveParameter(args[2], ParameterDefinitions.SPSvn, ps);
                    SaveParameter(args[3], ParameterDefinitions.SP, ps);
                    checkSpVersion = false;
                }

                // A stored SPVersionDescr value replaces the default "SP." prefix.
                Parameter paramMp = ps.GetParameterByName(ParameterDefinitions.SPVersionDescr.Name);
                if (paramMp != null)
                {
                    mpFinal = paramMp.Value;
                }

                // add sp version to  version string
                Parameter Sp = ps.GetParameterByName(ParameterDefinitions.SP.Name);
                if (Sp != null)
                {
                    // Continuing the example: prefix "SP." and SP value 4 give a full suffix of "
                    // T1 v5.2 SP.4".
                    versionLabel.Text += string.Format(" {0}{1}", mpFinal, Sp.Value);
                    stringVersion     += string.Format(" {0}{1}", mpFinal, Sp.Value);
                }

                this.Parent.Text += stringVersion;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                        Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                        Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
            }

        }
        /// <summary>
        /// Looks up the parameter by the definition's name and creates it with that definition's
        /// type, name and description if it is absent. It saves only when the value actually
        /// differs, so repeated runs with the same arguments write nothing.
        /// </summary>
        private void SaveParameter(string val, ParameterObj prmObj, PhoneSystem ps)
        {
            Parameter prm = ps.GetParameterByName(prmObj.Name);
            if (prm == null)
            {
                prm = ps.CreateParameter();
                prm.Type = prmObj.ParamType;
                prm.Name = prmObj.Name;
                prm.Description = prmObj.Description;
            }

            if (!prm.Value.Equals(val))
            {
                prm.Value = val;
                prm.Save();
            }
        }
        /// <summary>
        /// Maps the culture code through CultureDict to a display text and selects the first item
        /// whose displayText is equal to it. An unknown code, or a text with no matching item,
        /// leaves the current selection unchanged.
        /// </summary>
        private void SetCurrentLanguage(string dbCulture)
        {
            if (Utilities.CultureDict.ContainsKey(dbCulture))
            {
                foreach (object obj in languageComboBox.Items)
                {
                    if (((GenericComboItem)obj).displayText.Equals(Utilities.CultureDict[dbCulture]))
                    {
                        languageComboBox.SelectedItem = obj;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Matches on the item's value (the file name), not on its display text as
        /// SetCurrentLanguage does. With no match the selection stays as it is.
        /// </summary>
        private void SetCurrentLanguageFromCookie(string langFileName)
        {
            foreach (object obj in languageComboBox.Items)
            {
                if (((GenericComboItem)obj).value.Equals(langFileName ))
                {
                    languageComboBox.SelectedItem = obj;
                    break;
                }
            }
        }
        #endregion

        #region Click on Image
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.phonesystem.example");
            }
            catch
            {
            }
        }
        #endregion

        #region -- validate Login
        /// <summary>
        /// The user name is checked first; if it is empty, the password is not checked at all.
        /// ClearError on a filled field removes marks left by an earlier failed attempt. Only an
        /// exactly empty string fails, so whitespace counts as entered.
        /// </summary>
        private Boolean validateUserLogin()
        {
            if (this.userNameTextBox.Text == string.Empty)
            {
                MessageBox.Show(
                        Language.GetTranslation("Please enter an username."),
                        Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                        );
                Utilities.SetError(this.userNameTextBox, this.userNameLabel);

                return false;
            }
            else Utilities.ClearError(this.userNameTextBox, this.userNameLabel);
            if ((this.passwordTextBox.Text == string.Empty))
            {
                MessageBox.Show(
                        Language.GetTranslation("Please enter a Password"),
                        Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                        );
                Utilities.SetError(this.passwordTextBox, this.passLabel);
                return false;
            }
            Utilities.ClearError(this.passwordTextBox, this.passLabel);
            return true;
        }

        /// <summary>
        /// Compares the input with the AdminID and AdminPass parameters using case-sensitive
        /// ordinal Equals. A matching name with a wrong password gives PassIncorrect, and any other
        /// name gives UserIncorrect.
        /// </summary>
        private LoginStatus UserLogin(string userName, string userPassword)
        {
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                Parameter paramId = ps.GetParameterByName(ParameterDefinitions.AdminID.Name);
                Parameter paramPass = ps.GetParameterByName(ParameterDefinitions.AdminPass.Name);
                if (paramId == null || paramPass == null)
                {
                    return LoginStatus.Logged;
                }
                if (paramId.Value.Equals(userName))
                {
                    if (paramPass.Value.Equals(userPassword))
                    {
                        return LoginStatus.Logged;
                    }
                    return LoginStatus.PassIncorrect;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return LoginStatus.UserIncorrect;
        }
        #endregion
        /// <summary>
        /// Attached to the combo's and the button's KeyDown and to both text boxes' EnterKeyDown,
        /// all filtered to Enter, so pressing Enter in any of them submits exactly as a click does.
        /// </summary>
        private void EnterKeyDown(Object objSender, System.Windows.Forms.KeyEventArgs objArgs)
        {
            LoginButton_Click(null, EventArgs.Empty);
        }
        /// <summary>
        /// English is always the first item. Entries from AvLAnguages whose key is "english" in any
        /// letter case are skipped so it is not listed twice. Selecting index 0 makes English the
        /// starting choice.
        /// </summary>
        public void ResetCombo()
        {
            this.languageComboBox.Items.Clear();

            this.languageComboBox.Items.Add(new GenericComboItem("English", "strings_en.ini"));
            foreach (var pair in Utilities.AvLAnguages)
            {
                if (pair.Key.ToLower() == "english")
                    continue;
                this.languageComboBox.Items.Add(new GenericComboItem(pair.Key, pair.Value));
            }
            this.languageComboBox.SelectedIndex = 0;

        }
        #region Form Methods

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components     = new System.ComponentModel.Container();
            IconResourceHandle resources = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.panel1         = new Gizmox.WebGUI.Forms.Panel();
            this.versionLabel   = new Gizmox.WebGUI.Forms.Label();
            this.languageComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.label6         = new Gizmox.WebGUI.Forms.Label();
            this.LoginButton    = new Gizmox.WebGUI.Forms.Button();
            this.passwordTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.userNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.passLabel      = new Gizmox.WebGUI.Forms.Label();
            this.userNameLabel  = new Gizmox.WebGUI.Forms.Label();
            this.panel3         = new Gizmox.WebGUI.Forms.Panel();
            this.linkLabel1     = new Gizmox.WebGUI.Forms.LinkLabel();
            this.panel2         = new Gizmox.WebGUI.Forms.Panel();
            this.pictureBox2    = new Gizmox.WebGUI.Forms.PictureBox();
            this.toolTip1       = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.versionLabel);
            this.panel1.Controls.Add(this.languageComboBox);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.LoginButton);
            this.panel1.Controls.Add(this.passwordTextBox);
            this.panel1.Controls.Add(this.userNameTextBox);
            this.panel1.Controls.Add(this.passLabel);
            this.panel1.Controls.Add(this.userNameLabel);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(285, 218);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 258);
            this.panel1.TabIndex = 0;
            // 
            // versionLabel
            // 
            this.versionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.versionLabel.Location = new System.Drawing.Point(97, 64);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(300, 17);
            this.versionLabel.TabIndex = 0;
            this.versionLabel.Text = "BRIVOLIA Phone System";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // languageComboBox
            // 
            this.languageComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.languageComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.DropDownWidth = 265;
            this.languageComboBox.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.languageComboBox.Location = new System.Drawing.Point(97, 92);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(265, 21);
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
            this.LoginButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.LoginButton.Location = new System.Drawing.Point(97, 178);
            this.LoginButton.Name = "LoginButton";
            this.LoginButton.Size = new System.Drawing.Size(80, 23);
            this.LoginButton.TabIndex = 3;
            this.LoginButton.Text = "Login";
            this.toolTip1.SetToolTip(this.LoginButton, "Click here to Login");
            this.LoginButton.Click += new System.EventHandler(this.LoginButton_Click);
            this.LoginButton.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.EnterKeyDown);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.passwordTextBox.Location = new System.Drawing.Point(97, 149);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(265, 20);
            this.passwordTextBox.TabIndex = 2;
            this.passwordTextBox.EnterKeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.EnterKeyDown);
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.userNameTextBox.Location = new System.Drawing.Point(97, 121);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(265, 20);
            this.userNameTextBox.TabIndex = 1;
            this.userNameTextBox.EnterKeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(this.EnterKeyDown);
            // 
            // passLabel
            // 
            this.passLabel.Location = new System.Drawing.Point(31, 151);
            this.passLabel.Name = "passLabel";
            this.passLabel.Size = new System.Drawing.Size(69, 18);
            this.passLabel.TabIndex = 2;
            this.passLabel.Text = "Password:";
            // 
            // userNameLabel
            // 
            this.userNameLabel.Location = new System.Drawing.Point(31, 123);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(69, 18);
            this.userNameLabel.TabIndex = 2;
            this.userNameLabel.Text = "User Name:";
            // 
            // panel3
            // 
            this.panel3.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.panel3.BackColor = System.Drawing.Color.LightGray;
            this.panel3.Controls.Add(this.linkLabel1);
            this.panel3.Dock = Gizmox.WebGUI.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 228);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(420, 30);
            this.panel3.TabIndex = 5;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(8, 6);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(197, 18);
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.Text = "© 2011 Copyright BRIVOLIA Ltd.";
            this.toolTip1.SetToolTip(this.linkLabel1, "© 2011 Copyright BRIVOLIA Ltd.");
            this.linkLabel1.Url = "";
            // 
            // panel2
            // 
            this.panel2.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.pictureBox2);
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
            resources.File = "logo.gif";
            this.pictureBox2.Image = resources;
            this.pictureBox2.Location = new System.Drawing.Point(8, 7);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(113, 46);
            this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 5;
            this.toolTip1.SetToolTip(this.pictureBox2, "BRIVOLIA Phone System");
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // LoginForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Size = new System.Drawing.Size(944, 678);
            this.Text = "BRIVOLIA Phone System - Login";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
