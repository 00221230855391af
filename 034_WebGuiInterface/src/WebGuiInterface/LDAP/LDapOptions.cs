/*
 * Drives the LDAP import step of an extension wizard. The user enters a directory server, root
 * domain, port and credentials, and searches for users on a worker run through AsyncOp.
 * SearchForUsers matches each result to an existing tenant extension and stores the filtered list
 * in _uil and the outcome in _connected; searchButton_Click then shows the list in a grid, marking
 * in red any value that differs from the matched extension. Next validates the checked rows, and
 * NextAsyncHandler turns them into LocalExtension records in _selAccountsDict before handing off
 * to EditActiveUsers. A search must run before Next, because each grid row carries its UserInfo in
 * Tag.
 */
using System;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Resources;
using System.Collections.Generic;
using sollavex.ldap;
using SOLLAVEX.Configuration;
using System.DirectoryServices.Protocols;
using System.Threading;
using System.Collections;
using WebGuiInterface.Base_Controls;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;

namespace WebGuiInterface.LDAP
{
    public class LdapOptions : WebGuiInterface.Base_Controls.BaseControl
    {
        /// <summary>
        /// Tenant whose extensions receive the imported users; set in the constructor and passed on
        /// to EditActiveUsers.
        /// </summary>
        Tenant _tenant;
        /// <summary>
        /// LocalExtension records for the checked users, keyed by the value of the LDAP unique-id
        /// attribute; rebuilt by NextAsyncHandler and handed to EditActiveUsers.
        /// </summary>
        private Dictionary<string, LocalExtension> _selAccountsDict;
        /// <summary>
        /// Extension numbers handed out by NextAsyncHandler. They are added to but never removed,
        /// so GetNextSuggestedNumber keeps skipping them for the life of this control.
        /// </summary>
        private List<string> _createdNoList;
        /// <summary>
        /// Attribute names and search settings shared by searches, the advanced-options dialog and
        /// the next wizard step.
        /// </summary>
        LdapOpt _ldapOpt;
        /// <summary>
        /// Highest number that fits the configured extension length. For example, a length of 4
        /// gives 10^4 - 1 = 9999.
        /// </summary>
        int maxExtNo;
        /// <summary>
        /// Set by SearchForUsers from client.Connect and read by searchButton_Click after AsyncOp
        /// returns.
        /// </summary>
        bool _connected;
        /// <summary>
        /// Filtered search results from SearchForUsers. It stays null when the connection fails or
        /// the search returns nothing, which searchButton_Click reports as an error.
        /// </summary>
        List<UserInfo> _uil;
        private System.ComponentModel.IContainer components;
        private ComboBox authTypeComboBox;
        private PictureBox userIButton;
        private PictureBox passwIButton;
        private PictureBox authIButton;
        private PictureBox rootIButton;
        private PictureBox serverIButton;
        private Label m_lblResultCount;
        private Panel authenticationPanel;
        private Label userNameLabel;
        private TextBox userNameTextBox;
        private TextBox passwTextBox;
        private Label passwLabel;
        private Button searchButton;
        private Label authTypeLabel;
        private Label rootLdapLabel;
        private Label servPortLdapLabel;
        private ToolTip toolTip1;
        private TextBox servPortLdapTextBox;
        private TextBox rootLdapTextBox;
        private GroupBox ldapGroupBox;
        private Panel btnPanel;
        private Button nextButton;
        private Button cancelButton;
        private DataGridView usersDataGridView;
        private DataGridViewCheckBoxColumn checkBoxColumn;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn emailColumn;
        private Label hlpLabel;
        private Button advOptButton;
        private CheckBox selAllCheckBox;
        private DataGridViewTextBoxColumn firstNameColumn;
        private DataGridViewTextBoxColumn lastNameColumn;
        private TextBox portTextBox;
        private Label portLabel;
        private PictureBox portIButton;
        private DataGridViewTextBoxColumn mobileColumn;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private CheckBox checkChangesCheckBox;
        private CheckBox newUsersCheckBox;
        private Label checkForChnagesLabel;
        private Label newUsersLabel;
        private DataGridViewTextBoxColumn extNumberColumn;

        /// <summary>
        /// A null advOpts gives default Active Directory attribute names. A non-null one restores
        /// the settings from an earlier visit, which nextButton_Click packs.
        /// </summary>
        public LdapOptions(LDapAdvOpt advOpts)
        {
            this.InitializeComponent();
            this.Tag = toolTip1;
            _selAccountsDict = new Dictionary<string, LocalExtension>();
            _createdNoList = new List<string>();
            _connected = false;
            _uil = null;

            try
            {
                // The item order matters: advOpts.protocol stores SelectedIndex, so Negotiate=0,
                // Basic=1 and Anonymous=2 must stay in this order for saved settings to map back
                // correctly.
                this.authTypeComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("activeusers.info.negotiate"), AuthType.Negotiate));
                this.authTypeComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("activeusers.info.basic"), AuthType.Basic));
                this.authTypeComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("activeusers.info.anonymous"), AuthType.Anonymous));
                this.authTypeComboBox.SelectedIndex = 0;
                // Called directly so the credential fields are enabled or disabled to match the
                // initial selection.
                authTypeComboBox_SelectedIndexChanged(null, null);

                if (null == advOpts)
                {
                    _ldapOpt = new LdapOpt();
                    // Defaults search every object with any cn value ("cn=*") and read given name,
                    // surname, phone, mail, mobile, objectGUID as unique id, and ipPhone as
                    // extension number.
                    _ldapOpt.searchedLdapFieled = "cn";
                    _ldapOpt.searchedText = "*";
                    _ldapOpt.objClass = "User";
                    _ldapOpt.ldapName = "givenName";
                    _ldapOpt.ldapLastName = "sn";
                    _ldapOpt.ldapTelNo = "telephoneNumber";
                    _ldapOpt.lDapMail = "mail";
                    _ldapOpt.lDapMobile = "mobile";
                    _ldapOpt.lDapUUID = "objectGUID";
                    _ldapOpt.lDapExtNumber = "ipPhone";
                    _ldapOpt.reverseSorting = false;
                }
                else
                {
                    // The LdapOpt object is reused rather than copied, so later edits through the
                    // advanced dialog affect the same object.
                    _ldapOpt = advOpts.ldapOpt;
                    this.authTypeComboBox.SelectedIndex = advOpts.protocol;
                    userNameTextBox.Text = advOpts.userName;
                    passwTextBox.Text = advOpts.pass;
                    servPortLdapTextBox.Text = advOpts.servPort;
                    portTextBox.Text = advOpts.port;
                    rootLdapTextBox.Text = advOpts.root;
                }

                _tenant = SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
                Parameter p = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(ParameterDefinitions.ExtNoLength.Name);
                // ExtNoLength is turned into a maximum number. For example, "3" gives 999; a
                // missing parameter also gives 999.
                maxExtNo = p != null ? (int)Math.Pow(10.0, (double)(Utilities.StringToInt(p.Value))) - 1 : 999;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // If anything above throws, maxExtNo still gets the three-digit default so number
                // suggestion keeps a bound.
                maxExtNo = 999;
            }
        }

        /// <summary>
        /// Disables every control in the credentials panel when Anonymous is chosen and enables
        /// them otherwise.
        /// </summary>
        private void authTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Utilities.DisableControls(this.authenticationPanel.Controls, ((AuthType)((GenericComboItem)this.authTypeComboBox.SelectedItem).value == AuthType.Anonymous));
        }

        /// <summary>
        /// Validates the connection fields, runs the directory search off the UI path, and fills
        /// the grid with the results and their differences from existing extensions.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateData(servPortLdapTextBox, servPortLdapLabel))
                {
                    return;
                }

                if (!ValidateData(rootLdapTextBox, rootLdapLabel))
                {
                    return;
                }

                // Passing any bool enables the 0-65535 range check in CheckPort.
                if (!CheckPort(portTextBox, portLabel, "addbridge.invalidport", true))
                {
                    return;
                }

                LDAPMappingScheme scheme = new LDAPMappingScheme();
                // Turns a dotted root into a distinguished name. For example, "mydomain.com" gives
                // "DC=mydomain,DC=com"; empty segments such as in "a..b" are dropped, giving
                // "DC=a,DC=b".
                _ldapOpt.domainName = "DC=" + String.Join(",DC=", rootLdapTextBox.Text.Trim().Split(new Char[] { '.' }, StringSplitOptions.RemoveEmptyEntries));
                // The scheme maps LDAP attribute names to the keys UserInfo is later indexed by
                // ("Email", "Name", "firstName" and so on).
                scheme[_ldapOpt.lDapMail] = "Email";
                scheme["cn"] = "Name";
                scheme[_ldapOpt.ldapName] = "firstName";
                scheme[_ldapOpt.ldapLastName] = "lastName";
                scheme[_ldapOpt.ldapTelNo] = "telNo";
                scheme[_ldapOpt.lDapMobile] = "mobile";
                scheme[_ldapOpt.lDapExtNumber] = "extNo";
                // The unique-id attribute maps to its own name, so both the matching and
                // NextAsyncHandler read it as ui[_ldapOpt.lDapUUID].
                scheme[_ldapOpt.lDapUUID] = _ldapOpt.lDapUUID;

                LDAPClientSettings settings = new LDAPClientSettings(servPortLdapTextBox.Text.Trim(), scheme, _ldapOpt.domainName, _ldapOpt.objClass);
                settings.Port = Utilities.StringToInt(portTextBox.Text.Trim());
                settings.AuthenticationType = (AuthType)((GenericComboItem)this.authTypeComboBox.SelectedItem).value;
                settings.AuthenticationUser = userNameTextBox.Text.Trim();
                settings.AuthenticationPassword = passwTextBox.Text.Trim();

                // Old rows are cleared first so that no row left from an earlier search still
                // carries a UserInfo in its Tag.
                usersDataGridView.Rows.Clear();
                m_lblResultCount.Text = "";
                _uil = null;
                LDAPClient client = new LDAPClient(settings);
                try
                {
                    ArrayList args = new ArrayList();
                    args.Add(client);
                    args.Add(checkChangesCheckBox.Checked);
                    args.Add(newUsersCheckBox.Checked);
                    // The client and the two filter flags go in an ArrayList in the fixed order
                    // SearchForUsers unpacks them: client, changed-only, new-users.
                    this.AsyncOp(args, new ParameterizedThreadStart(this.SearchForUsers), Language.GetTranslation("activeusers.formtitle"), false, false);
                    // These checks read the fields SearchForUsers writes, so they reflect its
                    // outcome only after the worker has run.
                    if (!_connected)
                    {
                        MessageBox.Show(Language.GetTranslation("activeusers.connerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Connected but no list means the search yielded nothing usable, and the
                        // client's last error is put into the message.
                        if (null == _uil)
                        {
                            MessageBox.Show(Language.GetTranslation("activeusers.connerr").Replace("%%error%%", client.LastError), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // Prints the count before the translated text, for example "12 objects
                        // found" for twelve results.
                        m_lblResultCount.Text = String.Format("{1} {0}", Language.GetTranslation("activeusers.objfound"), _uil.Count);
                        int n;
                        foreach (UserInfo ui in _uil)
                        {
                            // The value order follows the grid columns: checkbox unchecked, name,
                            // extension number, email, mobile, first name, last name.
                            n = usersDataGridView.Rows.Add(new object[]{false, ui["Name"], ui["extNo"],  ui["Email"], ui["mobile"],
                                                                ui["firstName"], ui["lastName"]});

                            DataGridViewRow row = usersDataGridView.Rows[n];
                            // Only matched users get a comparison. A cell turns red when its LDAP
                            // value is present and differs from the stored extension.
                            if (null != ui.ExtToUpdate)
                            {
                                if ((null != row.Cells["emailColumn"].Value) && !ui.ExtToUpdate.EmailAddress.Equals(row.Cells["emailColumn"].Value))
                                {
                                    row.Cells["emailColumn"].Style.ForeColor = Color.Red;                                    
                                }

                                if (null != row.Cells["extNumberColumn"].Value && !ui.ExtToUpdate.Number.Equals(row.Cells["extNumberColumn"].Value))
                                {
                                    row.Cells["extNumberColumn"].Style.ForeColor = Color.Red;                                                                       
                                }

                                // Mobile is held as a DN property. A missing property marks the
                                // cell red even when the LDAP value is empty.
                                DNProperty dp = ui.ExtToUpdate.GetPropertyByName(ParameterDefinitions.MobileNumber.Name);                                
                                if (null == dp || (null != row.Cells["mobileColumn"].Value && !dp.Value.Equals(row.Cells["mobileColumn"].Value)))
                                {
                                    row.Cells["mobileColumn"].Style.ForeColor = Color.Red;
                                }

                                if (null != row.Cells["firstNameColumn"].Value && !ui.ExtToUpdate.FirstName.Equals(row.Cells["firstNameColumn"].Value))
                                {
                                    row.Cells["firstNameColumn"].Style.ForeColor = Color.Red;
                                }

                                if (null != row.Cells["lastNameColumn"].Value && !ui.ExtToUpdate.LastName.Equals(row.Cells["lastNameColumn"].Value))
                                {
                                    row.Cells["lastNameColumn"].Style.ForeColor = Color.Red;
                                }
                            }

                            // NextAsyncHandler reads the UserInfo back from this Tag.
                            usersDataGridView.Rows[n].Tag = ui;
                        }

                        // The select-all box is reset because every new row starts unchecked.
                        selAllCheckBox.Checked = false;
                        _connected = false;
                    }               
                }
                finally
                {
                    if (null != client)
                        client.Dispose();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the AsyncOp worker. It connects, searches, matches each result to a tenant
        /// extension and sets _uil according to the new-users and changed-only flags.
        /// </summary>
        private void SearchForUsers(object args)
        {
            ArrayList al = args as ArrayList;
            LDAPClient client = al[0] as LDAPClient;
            bool chgdOnly = (bool)(al[1]);
            bool newUsr = (bool)(al[2]);

            // The assignment both records the connection result for the caller and gates the
            // search.
            if (_connected = client.Connect())
            {
                // The filter is "(&<object class filter>(<field>=<text>))", for example
                // "(&...(cn=*))" with the defaults. The sort attribute is passed only when reverse
                // sorting is on.
                List<UserInfo> results = client.SearchUsers(0, client.GetDistinguishedName(), String.Format("(&{0}({1}={2}))", client.GetObjectClassFilter(), _ldapOpt.searchedLdapFieled, _ldapOpt.searchedText), (_ldapOpt.reverseSorting ? _ldapOpt.searchedLdapFieled : null), _ldapOpt.reverseSorting);
                if (null != results && results.Count > 0)
                {
                    Extension[] arrExt = SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetExtensions();
                    Dictionary<string, Extension> fIName = new Dictionary<string, Extension>();
                    Dictionary<string, Extension> extNo = new Dictionary<string, Extension>();
                    Dictionary<string, Extension> uuids = new Dictionary<string, Extension>();                    
                    // Builds three lookups from the tenant's extensions; when two extensions share
                    // a key, the later one wins.
                    foreach (Extension ext in arrExt)
                    {
                        extNo[ext.Number] = ext;
                        // Extensions that already carry an LDAP id go only into the id lookup and
                        // the number lookup, never into the name lookup.
                        DNProperty p =  ext.GetPropertyByName(ParameterDefinitions.LdapID.Name);
                        if (null != p)
                        {
                            uuids[p.Value] = ext;
                        }
                        else if ((ext.FirstName != string.Empty) || (ext.LastName != string.Empty))
                        {
                            // The name key is first and last name joined with no separator, so
                            // "Ann"+"Lee" and "An"+"nLee" share a key.
                            fIName[ext.FirstName + ext.LastName] = ext;
                        }
                    }

                    // With neither flag set every result is kept. Otherwise the list starts empty
                    // and is filled by the per-user rules below.
                    if (chgdOnly || newUsr)
                    {
                        _uil = new List<UserInfo>();
                    }
                    else
                    {
                        _uil = new List<UserInfo>(results);
                    }
                    // Matching is tried in priority order: LDAP id, then extension number from the
                    // directory, then joined name when enabled. Matched users get ExtToUpdate
                    // whether or not they are listed.
                    foreach (UserInfo ui in results)
                    {
                        if (uuids.ContainsKey(ui[_ldapOpt.lDapUUID]))
                        {
                            ui.ExtToUpdate = uuids[ui[_ldapOpt.lDapUUID]];
                            if (chgdOnly)
                            {
                                // With changed-only set, matched users are listed; with new-users
                                // set, unmatched ones are. When both are set, every result
                                // appears.
                                _uil.Add(ui);
                            }
                        }
                        else if (!string.IsNullOrEmpty(ui["extNo"]) && extNo.ContainsKey(ui["extNo"]))
                        {
                            ui.ExtToUpdate = extNo[ui["extNo"]];
                            if (chgdOnly)
                            {
                                _uil.Add(ui);
                            }
                        }
                        else if (Utilities.UseFLNameInLdapSerach && fIName.ContainsKey(ui["firstName"] + ui["lastName"]))
                        {
                            ui.ExtToUpdate = fIName[ui["firstName"] + ui["lastName"]];
                            if (chgdOnly)
                            {
                                _uil.Add(ui);
                            }
                        }
                        else if (newUsr)
                        {
                            _uil.Add(ui);                       
                        }
                    }                  
                }
            }
        }

        /// <summary>
        /// Accepts an IP address, a domain name, or "localhost" in any case; empty text is
        /// rejected, flagged and focused.
        /// </summary>
        private bool ValidateData(TextBox txtBox, Label label)
        {
            if (txtBox.Text == String.Empty ||
                (!Utilities.IPValidatorRegex.IsMatch(txtBox.Text) && !Utilities.DomainRegex.IsMatch(txtBox.Text)
                    && !txtBox.Text.Trim().ToLower().Equals("localhost")))
            {
                MessageBox.Show(Language.GetTranslation("activeusers.invaliddomain"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(txtBox, label);
                txtBox.Focus();
                return false;
            }

            // The error is cleared only when the border is red, the state this check treats as an
            // earlier flagged error.
            if (txtBox.BorderColor == Color.Red)
            {
                Utilities.ClearError(txtBox, label);
            }

            return true;
        }

        /// <summary>
        /// The params array is used only as a switch: any element, true or false, turns on the
        /// 0-65535 check. Non-numeric or empty text always fails.
        /// </summary>
        private bool CheckPort(TextBox textBox, Label label, String mess, params bool[] portCheck)
        {
            if (textBox.Text == String.Empty || !Utilities.NumericRegExp.IsMatch(textBox.Text) || (portCheck.Length > 0 && (Utilities.StringToInt(textBox.Text) < 0 || Utilities.StringToInt(textBox.Text) > 65535)))
            {
                MessageBox.Show(Language.GetTranslation(mess), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(textBox, label);
                return false;
            }

            if (textBox.BorderColor == Color.Red)
            {
                Utilities.ClearError(textBox, label);
            }

            return true;
        }

        /// <summary>
        /// Validates the checked rows, builds the extension records on the worker, then replaces
        /// this control with the editing step, carrying over the connection settings.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            try
            {
                bool selected = false;
                List<string> selExtNumList = new List<string>();
                // Stays -1 when the length parameter is missing, so every non-empty extension
                // number fails the length check below.
                int extNoLength = -1;
                Parameter p = SOLLAVEX.Configuration.PhoneSystem.Root.GetParameterByName(ParameterDefinitions.ExtNoLength.Name);
                if (null != p)
                {
                    extNoLength = Utilities.StringToInt(p.Value);
                }
                
                foreach (DataGridViewRow row in this.usersDataGridView.Rows)
                {
                    if (row.Cells["checkBoxColumn"].Value.ToString().ToLower().Equals("true"))
                    {
                        selected = true;
                        // An empty email is allowed; only a non-empty one must match the email
                        // pattern.
                        if (row.Cells["emailColumn"].Value != null && row.Cells["emailColumn"].Value.ToString().Trim() != string.Empty &&
                        !Utilities.EmailRegEx.IsMatch(row.Cells["emailColumn"].Value.ToString().Trim()))
                        {
                            row.Selected = true;
                            usersDataGridView.Update();
                            MessageBox.Show(Language.GetTranslation("activeusers.invalidmailaddr").Replace("%%user%%", row.Cells["nameColumn"].Value.ToString().Trim()), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // The first failing row is selected and the grid refreshed so the user
                        // sees which user the message names; the method then stops without
                        // building anything.
                        if (null != row.Cells["extNumberColumn"].Value)
                        {
                            if(row.Cells["extNumberColumn"].Value.ToString().Trim() != string.Empty &&
                                row.Cells["extNumberColumn"].Value.ToString().Trim().Length != extNoLength)
                            {
                                row.Selected = true;
                                usersDataGridView.Update();
                                MessageBox.Show(Language.GetTranslation("activeusers.invalidextnumber").Replace("%%user%%", row.Cells["nameColumn"].Value.ToString().Trim()), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // selExtNumList holds numbers already seen among checked rows, so
                            // typing the same number for two users is rejected.
                            if (row.Cells["extNumberColumn"].Value.ToString().Trim() != string.Empty && selExtNumList.Contains(row.Cells["extNumberColumn"].Value.ToString().Trim()))
                            {
                                row.Selected = true;
                                usersDataGridView.Update();
                                MessageBox.Show(Language.GetTranslation("activeusers.duplicateselext").Replace("%%selExtNo%%", row.Cells["extNumberColumn"].Value.ToString().Trim()), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            selExtNumList.Add(row.Cells["extNumberColumn"].Value.ToString().Trim());
                        }
                    }
                }

                // Reached only when every checked row passed; at least one row must be checked.
                if (!selected)
                {
                    MessageBox.Show(Language.GetTranslation("activeusers.emptyuser"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The block below packs the current fields so a return to this step can restore
                // them through the constructor.
                this.AsyncOp(null, new ParameterizedThreadStart(this.NextAsyncHandler), Language.GetTranslation("activeusers.formtitle"), false, false);
                {
                    LDapAdvOpt advOpts = new LDapAdvOpt();
                    advOpts.root = rootLdapTextBox.Text.Trim();
                    advOpts.servPort = servPortLdapTextBox.Text.Trim();
                    advOpts.port = portTextBox.Text.Trim();
                    advOpts.userName = userNameTextBox.Text.Trim();
                    advOpts.pass = passwTextBox.Text.Trim();
                    advOpts.protocol = this.authTypeComboBox.SelectedIndex;
                    advOpts.ldapOpt = _ldapOpt;
                    EditActiveUsers editUser = new EditActiveUsers(_selAccountsDict, advOpts, _tenant);
                    Utilities.ControlToPanel(this.Parent as Panel, editUser);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the AsyncOp worker. It rebuilds _selAccountsDict from the checked rows, choosing
        /// for each user either an existing extension to update or a new number.
        /// </summary>
        private void NextAsyncHandler(object args)
        {
            _selAccountsDict.Clear();
            UserInfo ui;
            // The number from a freshly created extension object seeds the suggestions and is then
            // advanced past used numbers.
            int currExtNo = Utilities.StringToInt(_tenant.CreateExtension().Number);
            foreach (DataGridViewRow row in this.usersDataGridView.Rows)
            {
                if (row.Cells["checkBoxColumn"].Value.ToString().ToLower().Equals("true"))
                {
                    // The UserInfo comes from the Tag set during the search, so Next without a
                    // prior search finds no usable rows.
                    ui = row.Tag as UserInfo;
                    String ldapUniqueID = ui[_ldapOpt.lDapUUID];
                    string selExtNo = null;

                    // A number typed in the grid overrides the search match when it belongs to an
                    // existing extension.
                    if (row.Cells["extNumberColumn"].Value != null && row.Cells["extNumberColumn"].Value.ToString().Trim() != String.Empty)
                    {
                        selExtNo = row.Cells["extNumberColumn"].Value.ToString().Trim();
                        DN dn = SOLLAVEX.Configuration.PhoneSystem.Root.GetDNByNumber(row.Cells["extNumberColumn"].Value.ToString().Trim());
                        if (dn is Extension)
                        {
                            ui.ExtToUpdate = dn as Extension;
                        }
                    }

                    // A user whose unique id is already in the dictionary is not given a second
                    // number; the shared entry is reused and its fields overwritten below.
                    if ((null == ui.ExtToUpdate) && !_selAccountsDict.ContainsKey(ldapUniqueID))
                    {
                        LocalExtension le = new LocalExtension();
                        // With no number typed, the next free number is taken. For example, with
                        // 100 used and 101 free the user gets 101 and the counter moves to 102.
                        if (null == selExtNo)
                        {                            
                            GetNextSuggestedNumber(ref currExtNo, _tenant);

                            String newNumber = currExtNo.ToString();
                            _createdNoList.Add(newNumber);
                            SetExtDefProperties(newNumber, ldapUniqueID, le);

                            currExtNo++;                            
                            if (currExtNo >= maxExtNo)
                            {
                                // When the counter reaches the maximum it wraps to the smallest
                                // number of that length. For example, 9999 with maximum 9999
                                // becomes (9999 + 1) / 10 = 1000.
                                currExtNo = (maxExtNo + 1) / 10;
                            }
                        }
                        else
                        {
                            _createdNoList.Add(selExtNo);
                            SetExtDefProperties(selExtNo, ldapUniqueID, le);
                        }                           
                    }
                    else if (null != ui.ExtToUpdate)
                    {
                        // Updating keeps the existing credentials, PIN and SIP id; only the number
                        // may change when one was typed.
                        LocalExtension le = new LocalExtension();
                        le.Number = selExtNo != null ? selExtNo : ui.ExtToUpdate.Number;
                        le.AuthID = ui.ExtToUpdate.AuthID; 
                        le.AuthPassword = ui.ExtToUpdate.AuthPassword;
                        le.VMPIN = ui.ExtToUpdate.VMPIN;
                        le.SIPID = ui.ExtToUpdate.SIPID;                        
                        _selAccountsDict[ldapUniqueID] = le;
                    }

                    // Every path above leaves an entry under this id, so this lookup finds one.
                    LocalExtension extObj = _selAccountsDict[ldapUniqueID];
                    extObj.LdapUniqueID = ldapUniqueID;
                    extObj.ExtToUpdate = ui.ExtToUpdate;                    
                    extObj.FirstName = ui["firstName"].Trim();
                    extObj.LastName = ui["lastName"].Trim();
                    extObj.OutboundCallerID = ui["telNo"].Trim();
                    // Email and mobile come from the grid cells, so edits in the grid win; names
                    // and caller id come from the directory.
                    extObj.EmailAddress = row.Cells["emailColumn"].Value != null ? row.Cells["emailColumn"].Value.ToString().Trim() : "";
                    extObj.MobileNo = row.Cells["mobileColumn"].Value != null ? row.Cells["mobileColumn"].Value.ToString().Trim() : "";
                }
            }
        }

        /// <summary>
        /// Fills a new extension record: the number doubles as auth id, with a random password and
        /// PIN and an empty SIP id. The record is also stored in _selAccountsDict, which the lookup
        /// after creation depends on.
        /// </summary>
        private void SetExtDefProperties(String extNo, String ldapGuid, LocalExtension ext)
        {        
            ext.Number = extNo;
            ext.AuthID = extNo;
            ext.AuthPassword = Utilities.GenerateRandomPassword(Utilities.GenPassLen);
            ext.VMPIN = Utilities.GeneratePin(Utilities.GenPinLen);
            ext.SIPID = string.Empty;
            _selAccountsDict[ldapGuid] = ext;
        }

        /// <summary>
        /// The control sits in a panel inside its form, so the grandparent is the form to close;
        /// with no grandparent nothing happens.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (null == this.Parent.Parent)
                return;

            (this.Parent.Parent as BaseForm).Close();
        }

        /// <summary>
        /// Raises suggNo by one until it is neither handed out already nor used by any tenant
        /// number, recursing once per step. For example, 100 handed out and 101 in use gives 102.
        /// </summary>
        private void GetNextSuggestedNumber(ref int suggNo, Tenant tenant)
        {
            bool available = true;
            if (_createdNoList.Contains(suggNo.ToString()))
            {
                available = false;
            }

            if (available)
            {
                // Fetches the tenant's full number list on every call, so each step of a long run
                // of used numbers queries the configuration again.
                DN[] arrDn = tenant.GetDN();
                foreach (DN item in arrDn)
                {
                    if (item.Number == suggNo.ToString())
                    {
                        available = false;
                        break;
                    }                
                }
            }

            if(!available)
            {
                suggNo = suggNo + 1;
                GetNextSuggestedNumber(ref suggNo, tenant);
            }
        }

        /// <summary>
        /// Opens the advanced dialog modally on the shared _ldapOpt, so any change it makes applies
        /// to the next search and to the options passed on by Next.
        /// </summary>
        private void advOptButton_Click(object sender, EventArgs e)
        {
            LdapAdvOpts advOptForm = new LdapAdvOpts(_ldapOpt);
            advOptForm.ShowDialog();
        }

        /// <summary>
        /// Copies the select-all state into the check cell of every row, including rows on other
        /// grid pages.
        /// </summary>
        private void selAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.usersDataGridView.Rows)
            {
                row.Cells["checkBoxColumn"].Value = selAllCheckBox.Checked;
            }
        }

        /// <summary>
        /// Drops the record dictionary and releases the grid's resources before disposing the
        /// designer components and the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _selAccountsDict = null;
            DisposeGrid(usersDataGridView);
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: connection fields and filter boxes, the results grid whose column
        /// names the code indexes by string, and the Cancel/Next buttons; labels hold translation
        /// keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.authTypeComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.userIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.passwIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.authIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.rootIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.serverIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.m_lblResultCount = new Gizmox.WebGUI.Forms.Label();
            this.authenticationPanel = new Gizmox.WebGUI.Forms.Panel();
            this.userNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.userNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.passwTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.passwLabel = new Gizmox.WebGUI.Forms.Label();
            this.searchButton = new Gizmox.WebGUI.Forms.Button();
            this.authTypeLabel = new Gizmox.WebGUI.Forms.Label();
            this.rootLdapLabel = new Gizmox.WebGUI.Forms.Label();
            this.servPortLdapLabel = new Gizmox.WebGUI.Forms.Label();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.servPortLdapTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.rootLdapTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.ldapGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.checkForChnagesLabel = new Gizmox.WebGUI.Forms.Label();
            this.newUsersLabel = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.checkChangesCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.newUsersCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.portIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.portTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.portLabel = new Gizmox.WebGUI.Forms.Label();
            this.selAllCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.usersDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
            this.checkBoxColumn = new Gizmox.WebGUI.Forms.DataGridViewCheckBoxColumn();
            this.nameColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.extNumberColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.emailColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.mobileColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.firstNameColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.lastNameColumn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.advOptButton = new Gizmox.WebGUI.Forms.Button();
            this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.btnPanel = new Gizmox.WebGUI.Forms.Panel();
            this.nextButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.usersDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // authTypeComboBox
            // 
            this.authTypeComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.authTypeComboBox.Location = new System.Drawing.Point(154, 71);
            this.authTypeComboBox.Name = "authTypeComboBox";
            this.authTypeComboBox.Size = new System.Drawing.Size(192, 21);
            this.authTypeComboBox.TabIndex = 4;
            this.authTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.authTypeComboBox_SelectedIndexChanged);
            // 
            // userIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.userIButton.Image = (System.Drawing.Image)(iconResourceHandle1);
            this.userIButton.Location = new System.Drawing.Point(342, 2);
            this.userIButton.Name = "userIButton";
            this.userIButton.Size = new System.Drawing.Size(22, 17);
            this.userIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.userIButton.TabIndex = 26;
            this.userIButton.Text = "activeusers.info.userIButton";
            // 
            // passwIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.passwIButton.Image = (System.Drawing.Image)(iconResourceHandle2);
            this.passwIButton.Location = new System.Drawing.Point(342, 26);
            this.passwIButton.Name = "passwIButton";
            this.passwIButton.Size = new System.Drawing.Size(22, 17);
            this.passwIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.passwIButton.TabIndex = 26;
            this.passwIButton.Text = "activeusers.info.passwIButton";
            // 
            // authIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.authIButton.Image = (System.Drawing.Image)(iconResourceHandle3);
            this.authIButton.Location = new System.Drawing.Point(352, 71);
            this.authIButton.Name = "authIButton";
            this.authIButton.Size = new System.Drawing.Size(22, 17);
            this.authIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.authIButton.TabIndex = 26;
            this.authIButton.Text = "activeusers.info.authIButton";
            // 
            // rootIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.rootIButton.Image = (System.Drawing.Image)(iconResourceHandle4);
            this.rootIButton.Location = new System.Drawing.Point(352, 48);
            this.rootIButton.Name = "rootIButton";
            this.rootIButton.Size = new System.Drawing.Size(22, 17);
            this.rootIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.rootIButton.TabIndex = 26;
            this.rootIButton.Text = "activeusers.info.rootIButton";
            // 
            // serverIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.serverIButton.Image = (System.Drawing.Image)(iconResourceHandle5);
            this.serverIButton.Location = new System.Drawing.Point(352, 25);
            this.serverIButton.Name = "serverIButton";
            this.serverIButton.Size = new System.Drawing.Size(22, 17);
            this.serverIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.serverIButton.TabIndex = 26;
            this.serverIButton.Text = "activeusers.info.serverIButton";
            // 
            // m_lblResultCount
            // 
            this.m_lblResultCount.AutoSize = true;
            this.m_lblResultCount.Location = new System.Drawing.Point(19, 192);
            this.m_lblResultCount.Name = "m_lblResultCount";
            this.m_lblResultCount.Size = new System.Drawing.Size(15, 13);
            this.m_lblResultCount.TabIndex = 24;
            this.m_lblResultCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // authenticationPanel
            // 
            this.authenticationPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.authenticationPanel.Controls.Add(this.userNameLabel);
            this.authenticationPanel.Controls.Add(this.userNameTextBox);
            this.authenticationPanel.Controls.Add(this.passwTextBox);
            this.authenticationPanel.Controls.Add(this.passwLabel);
            this.authenticationPanel.Controls.Add(this.userIButton);
            this.authenticationPanel.Controls.Add(this.passwIButton);
            this.authenticationPanel.Location = new System.Drawing.Point(10, 93);
            this.authenticationPanel.Name = "authenticationPanel";
            this.authenticationPanel.Size = new System.Drawing.Size(395, 47);
            this.authenticationPanel.TabIndex = 5;
            // 
            // userNameLabel
            // 
            this.userNameLabel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top;
            this.userNameLabel.Location = new System.Drawing.Point(7, 4);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(128, 19);
            this.userNameLabel.TabIndex = 14;
            this.userNameLabel.Text = "activeusers.username";
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top;
            this.userNameTextBox.Location = new System.Drawing.Point(144, 2);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(192, 20);
            this.userNameTextBox.TabIndex = 5;
            // 
            // passwTextBox
            // 
            this.passwTextBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top;
            this.passwTextBox.Location = new System.Drawing.Point(144, 25);
            this.passwTextBox.Name = "passwTextBox";
            this.passwTextBox.PasswordChar = '*';
            this.passwTextBox.Size = new System.Drawing.Size(192, 20);
            this.passwTextBox.TabIndex = 6;
            // 
            // passwLabel
            // 
            this.passwLabel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top;
            this.passwLabel.Location = new System.Drawing.Point(7, 26);
            this.passwLabel.Name = "passwLabel";
            this.passwLabel.Size = new System.Drawing.Size(128, 20);
            this.passwLabel.TabIndex = 15;
            this.passwLabel.Text = "activeusers.passw";
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(154, 187);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(89, 23);
            this.searchButton.TabIndex = 9;
            this.searchButton.Text = "activeusers.searchbtn";
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // authTypeLabel
            // 
            this.authTypeLabel.Location = new System.Drawing.Point(17, 72);
            this.authTypeLabel.Name = "authTypeLabel";
            this.authTypeLabel.Size = new System.Drawing.Size(131, 19);
            this.authTypeLabel.TabIndex = 13;
            this.authTypeLabel.Text = "activeusers.authtype";
            // 
            // rootLdapLabel
            // 
            this.rootLdapLabel.Location = new System.Drawing.Point(17, 49);
            this.rootLdapLabel.Name = "rootLdapLabel";
            this.rootLdapLabel.Size = new System.Drawing.Size(131, 18);
            this.rootLdapLabel.TabIndex = 11;
            this.rootLdapLabel.Text = "activeusers.ldaproot";
            // 
            // servPortLdapLabel
            // 
            this.servPortLdapLabel.Location = new System.Drawing.Point(17, 25);
            this.servPortLdapLabel.Name = "servPortLdapLabel";
            this.servPortLdapLabel.Size = new System.Drawing.Size(131, 19);
            this.servPortLdapLabel.TabIndex = 10;
            this.servPortLdapLabel.Text = "activeusers.ldapservport";
            // 
            // servPortLdapTextBox
            // 
            this.servPortLdapTextBox.Location = new System.Drawing.Point(154, 25);
            this.servPortLdapTextBox.Name = "servPortLdapTextBox";
            this.servPortLdapTextBox.Size = new System.Drawing.Size(192, 20);
            this.servPortLdapTextBox.TabIndex = 1;
            this.servPortLdapTextBox.Text = "localhost";
            // 
            // rootLdapTextBox
            // 
            this.rootLdapTextBox.Location = new System.Drawing.Point(154, 48);
            this.rootLdapTextBox.Name = "rootLdapTextBox";
            this.rootLdapTextBox.Size = new System.Drawing.Size(192, 20);
            this.rootLdapTextBox.TabIndex = 3;
            this.rootLdapTextBox.Text = "mydomain.com";
            // 
            // ldapGroupBox
            // 
            this.ldapGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.ldapGroupBox.Controls.Add(this.checkForChnagesLabel);
            this.ldapGroupBox.Controls.Add(this.newUsersLabel);
            this.ldapGroupBox.Controls.Add(this.pictureBox2);
            this.ldapGroupBox.Controls.Add(this.pictureBox1);
            this.ldapGroupBox.Controls.Add(this.checkChangesCheckBox);
            this.ldapGroupBox.Controls.Add(this.newUsersCheckBox);
            this.ldapGroupBox.Controls.Add(this.portIButton);
            this.ldapGroupBox.Controls.Add(this.portTextBox);
            this.ldapGroupBox.Controls.Add(this.portLabel);
            this.ldapGroupBox.Controls.Add(this.selAllCheckBox);
            this.ldapGroupBox.Controls.Add(this.usersDataGridView);
            this.ldapGroupBox.Controls.Add(this.advOptButton);
            this.ldapGroupBox.Controls.Add(this.hlpLabel);
            this.ldapGroupBox.Controls.Add(this.servPortLdapLabel);
            this.ldapGroupBox.Controls.Add(this.rootLdapTextBox);
            this.ldapGroupBox.Controls.Add(this.authTypeComboBox);
            this.ldapGroupBox.Controls.Add(this.servPortLdapTextBox);
            this.ldapGroupBox.Controls.Add(this.rootLdapLabel);
            this.ldapGroupBox.Controls.Add(this.authIButton);
            this.ldapGroupBox.Controls.Add(this.authTypeLabel);
            this.ldapGroupBox.Controls.Add(this.rootIButton);
            this.ldapGroupBox.Controls.Add(this.serverIButton);
            this.ldapGroupBox.Controls.Add(this.m_lblResultCount);
            this.ldapGroupBox.Controls.Add(this.authenticationPanel);
            this.ldapGroupBox.Controls.Add(this.searchButton);
            this.ldapGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.ldapGroupBox.Location = new System.Drawing.Point(9, 13);
            this.ldapGroupBox.Name = "ldapGroupBox";
            this.ldapGroupBox.Size = new System.Drawing.Size(569, 442);
            this.ldapGroupBox.TabIndex = 0;
            this.ldapGroupBox.Text = "activeusers.ldapoptions";
            // 
            // checkForChnagesLabel
            // 
            this.checkForChnagesLabel.Location = new System.Drawing.Point(17, 164);
            this.checkForChnagesLabel.Name = "checkForChnagesLabel";
            this.checkForChnagesLabel.Size = new System.Drawing.Size(131, 17);
            this.checkForChnagesLabel.TabIndex = 31;
            this.checkForChnagesLabel.Text = "activeusers.chkchanges";
            // 
            // newUsersLabel
            // 
            this.newUsersLabel.Location = new System.Drawing.Point(17, 142);
            this.newUsersLabel.Name = "newUsersLabel";
            this.newUsersLabel.Size = new System.Drawing.Size(131, 16);
            this.newUsersLabel.TabIndex = 30;
            this.newUsersLabel.Text = "activeusers.newusers";
            // 
            // pictureBox2
            // 
            iconResourceHandle6.File = "help3.png";
            this.pictureBox2.Image = (System.Drawing.Image)(iconResourceHandle6);
            this.pictureBox2.Location = new System.Drawing.Point(175, 163);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 17);
            this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 26;
            this.pictureBox2.Text = "activeusers.chkchangesIButton";
            // 
            // pictureBox1
            // 
            iconResourceHandle7.File = "help3.png";
            this.pictureBox1.Image = (System.Drawing.Image)(iconResourceHandle7);
            this.pictureBox1.Location = new System.Drawing.Point(175, 142);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 26;
            this.pictureBox1.Text = "activeusers.newusersIButton";
            // 
            // checkChangesCheckBox
            // 
            this.checkChangesCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkChangesCheckBox.Checked = false;
            this.checkChangesCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.checkChangesCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.checkChangesCheckBox.Location = new System.Drawing.Point(154, 163);
            this.checkChangesCheckBox.Name = "checkChangesCheckBox";
            this.checkChangesCheckBox.Size = new System.Drawing.Size(15, 17);
            this.checkChangesCheckBox.TabIndex = 8;
            this.checkChangesCheckBox.ThreeState = false;
            // 
            // newUsersCheckBox
            // 
            this.newUsersCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.newUsersCheckBox.Checked = false;
            this.newUsersCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.newUsersCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.newUsersCheckBox.Location = new System.Drawing.Point(154, 144);
            this.newUsersCheckBox.Name = "newUsersCheckBox";
            this.newUsersCheckBox.Size = new System.Drawing.Size(15, 17);
            this.newUsersCheckBox.TabIndex = 7;
            this.newUsersCheckBox.ThreeState = false;
            // 
            // portIButton
            // 
            iconResourceHandle8.File = "help3.png";
            this.portIButton.Image = (System.Drawing.Image)(iconResourceHandle8);
            this.portIButton.Location = new System.Drawing.Point(544, 24);
            this.portIButton.Name = "portIButton";
            this.portIButton.Size = new System.Drawing.Size(22, 17);
            this.portIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.portIButton.TabIndex = 26;
            this.portIButton.Text = "activeusers.info.portIButton";
            // 
            // portTextBox
            // 
            this.portTextBox.Location = new System.Drawing.Point(438, 24);
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(100, 20);
            this.portTextBox.TabIndex = 2;
            this.portTextBox.Text = "389";
            // 
            // portLabel
            // 
            this.portLabel.Location = new System.Drawing.Point(380, 25);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(57, 15);
            this.portLabel.TabIndex = 29;
            this.portLabel.Text = "activeusers.ldapport";
            // 
            // selAllCheckBox
            // 
            this.selAllCheckBox.Checked = false;
            this.selAllCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.selAllCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.selAllCheckBox.Location = new System.Drawing.Point(20, 232);
            this.selAllCheckBox.Name = "selAllCheckBox";
            this.selAllCheckBox.Size = new System.Drawing.Size(353, 16);
            this.selAllCheckBox.TabIndex = 11;
            this.selAllCheckBox.Text = "editGrp.selectdlg.selall";
            this.selAllCheckBox.ThreeState = false;
            this.selAllCheckBox.CheckedChanged += new System.EventHandler(this.selAllCheckBox_CheckedChanged);
            // 
            // usersDataGridView
            // 
            this.usersDataGridView.AllowUserToAddRows = false;
            this.usersDataGridView.AllowUserToDeleteRows = false;
            this.usersDataGridView.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.usersDataGridView.AutoSizeColumnsMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.usersDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.usersDataGridView.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.usersDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.usersDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.checkBoxColumn,
            this.nameColumn,
            this.extNumberColumn,
            this.emailColumn,
            this.mobileColumn,
            this.firstNameColumn,
            this.lastNameColumn});
            this.usersDataGridView.ItemsPerPage = 100;
            this.usersDataGridView.Location = new System.Drawing.Point(17, 258);
            this.usersDataGridView.MultiSelect = false;
            this.usersDataGridView.Name = "usersDataGridView";
            this.usersDataGridView.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.usersDataGridView.RowHeadersVisible = false;
            this.usersDataGridView.RowHeadersWidth = 50;
            this.usersDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.CellSelect;
            this.usersDataGridView.Size = new System.Drawing.Size(535, 170);
            this.usersDataGridView.TabIndex = 12;
            // 
            // checkBoxColumn
            // 
            this.checkBoxColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.checkBoxColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.checkBoxColumn.FillWeight = 50F;
            this.checkBoxColumn.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.checkBoxColumn.HeaderText = "  ";
            this.checkBoxColumn.Name = "checkBoxColumn";
            this.checkBoxColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.checkBoxColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.checkBoxColumn.Width = 50;
            // 
            // nameColumn
            // 
            this.nameColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nameColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.nameColumn.HeaderText = "activeusers.namelist";
            this.nameColumn.MaxInputLength = -1;
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.nameColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.nameColumn.Width = 135;
            // 
            // extNumberColumn
            // 
            this.extNumberColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.extNumberColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.extNumberColumn.HeaderText = "activeusers.extnumber";
            this.extNumberColumn.MaxInputLength = -1;
            this.extNumberColumn.Name = "extNumberColumn";
            this.extNumberColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.extNumberColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.extNumberColumn.Width = 100;
            // 
            // emailColumn
            // 
            this.emailColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.emailColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.emailColumn.HeaderText = "activeusers.emaillist";
            this.emailColumn.MaxInputLength = -1;
            this.emailColumn.Name = "emailColumn";
            this.emailColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.emailColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.emailColumn.Width = 135;
            // 
            // mobileColumn
            // 
            this.mobileColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.mobileColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.mobileColumn.HeaderText = "activeusers.mobile";
            this.mobileColumn.MaxInputLength = -1;
            this.mobileColumn.Name = "mobileColumn";
            this.mobileColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.mobileColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
            this.mobileColumn.Width = 100;
            // 
            // firstNameColumn
            // 
            this.firstNameColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.firstNameColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.firstNameColumn.HeaderText = "activeusers.firstname";
            this.firstNameColumn.MaxInputLength = -1;
            this.firstNameColumn.Name = "firstNameColumn";
            this.firstNameColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.firstNameColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.firstNameColumn.Width = 135;
            // 
            // lastNameColumn
            // 
            this.lastNameColumn.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.lastNameColumn.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.lastNameColumn.HeaderText = "activeusers.lastname";
            this.lastNameColumn.MaxInputLength = -1;
            this.lastNameColumn.Name = "lastNameColumn";
            this.lastNameColumn.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.lastNameColumn.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.lastNameColumn.Width = 135;
            // 
            // advOptButton
            // 
            this.advOptButton.Location = new System.Drawing.Point(249, 187);
            this.advOptButton.Name = "advOptButton";
            this.advOptButton.Size = new System.Drawing.Size(125, 23);
            this.advOptButton.TabIndex = 10;
            this.advOptButton.Text = "activeusers.advopt";
            this.advOptButton.Click += new System.EventHandler(this.advOptButton_Click);
            // 
            // hlpLabel
            // 
            this.hlpLabel.Location = new System.Drawing.Point(17, 213);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(410, 16);
            this.hlpLabel.TabIndex = 27;
            this.hlpLabel.Text = "activeusers.hlplbl";
            this.hlpLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnPanel
            // 
            this.btnPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Bottom | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.btnPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.btnPanel.Controls.Add(this.nextButton);
            this.btnPanel.Controls.Add(this.cancelButton);
            this.btnPanel.Location = new System.Drawing.Point(420, 462);
            this.btnPanel.Name = "btnPanel";
            this.btnPanel.Size = new System.Drawing.Size(162, 28);
            this.btnPanel.TabIndex = 14;
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(83, 2);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 16;
            this.nextButton.Text = "wizard.nextbtn";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(3, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 15;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // LdapOptions
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btnPanel);
            this.Controls.Add(this.ldapGroupBox);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(587, 490);
            this.Text = "Ldapoptions";
            ((System.ComponentModel.ISupportInitialize)(this.usersDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
