/*
 * Builds the portal page once the login has put an extension number in the session.
 * DisplayControls finds that extension, redirects back to the login when there is none, creates
 * one tab per feature control, and restores the last page from Session["page"]. OnTabChanged runs
 * the port-status timer only while that tab is selected and lets the phone book write its changes.
 * The Apply buttons on two tabs run SaveSettings, which validates and then writes the forwarding
 * rules, office hours and the extension.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using myPhoneInterface.Base_Controls;
using myPhoneInterface.user_controls;
using WebGuiInterface;

namespace myPhoneInterface
{
    /// <summary>
    /// The portal's main page (UserMain.wgx): a breadcrumb link and one tab per MenuFormatPick entry,
    /// built for the extension in Session["user"] once the login has redirected here.
    /// </summary>
    public class UserMain : Form
    {
        private LinkLabel homeLink;
        private TabControl tabControl;
        private Label homeLabel;
        private Extension _ext;
        private DnStatus _dnStatus;
        private PhoneBookUserCtrl _phoneBook;
        private AdvancedFwRules _fwRules;
        private ExtCustomHours _hours;
        private SessionTimeOut _sessionTimeOut;

        public UserMain()
        {
            this.Size = new System.Drawing.Size(1000, 720);
            this.Text = "Tellmark User Portal";
            // The port-status control exists only after DisplayControls has run, so the exit
            // handler checks for null before shutting it down.
            System.Windows.Forms.Application.ApplicationExit += delegate { if (_dnStatus != null) _dnStatus.ApplicationExit(); };
        }

        public Extension LoggedExtension { get { return _ext; } }

        /// <summary>Called by Context.Redirect after the login: builds the page for the logged-in extension.</summary>
        public void DisplayControls()
        {
            // A rebuild after another login discards all old controls, so the previous port-status
            // control is shut down before they are cleared.
            if (_dnStatus != null)
                _dnStatus.ApplicationExit();
            Controls.Clear();
            _ext = null;
            // The loop has no break, so if several extensions of the tenant carry the session's
            // number, the last one wins.
            foreach (Extension ext in PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetExtensions())
                if (ext.Number == (Session["user"] as string))
                    _ext = ext;
            if (_ext == null)
            {
                Context.Redirect(FormsAuthentication.LoginUrl);
                return;
            }
            Language.Initialize((Session["lang"] as string) ?? "myPhone_string_en.ini");
            WebGuiInterface.Base_Controls.Language.Initialize((Session["lang"] as string) ?? "myPhone_string_en.ini");

            homeLink = new LinkLabel();
            homeLink.Dock = DockStyle.Top;
            homeLink.Click += delegate { Utilities.MenuFormat(MenuFormatPick.Home, homeLink, tabControl); };
            tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            Panel content = new Panel();
            content.Dock = DockStyle.Fill;
            content.Controls.Add(tabControl);
            Panel page = new Panel();
            page.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            page.Controls.Add(homeLink);
            Controls.Add(page);

            homeLabel = new Label();
            homeLabel.Dock = DockStyle.Fill;
            _hours = new ExtCustomHours();
            _fwRules = new AdvancedFwRules(_ext, false);
            _dnStatus = new DnStatus(_ext);
            _phoneBook = new PhoneBookUserCtrl(_ext);
            // The order of these pages sets the tab indexes that OnTabChanged and the page restore
            // compare with MenuFormatPick values, so reordering them affects both.
            AddPage("User Home", homeLabel, null);
            AddPage("Extension Settings", _hours, SaveSettings);
            AddPage("SIP authentication", new AuthenticationUserCtrl(_ext, homeLink, tabControl), null);
            AddPage("Forwarding Rules", _fwRules, SaveSettings);
            AddPage("Voice Mail", new VoiceMailUserCtrl(_ext), null);
            AddPage("myphone.panel.linkmissed", new MissedCallsUserCtrl(_ext), null);
            AddPage("myphone.panel.linkoubound", new OutboundCallsUserCtrl(_ext), null);
            AddPage("myphone.panel.linkreceived", new ReceivedCallsUserCtrl(_ext), null);
            AddPage("myphone.panel.linkphonebook", _phoneBook, null);
            AddPage("myphone.panel.linkportstatus", _dnStatus, null);
            _hours.LoadData(_ext);
            // Hooked only after every page exists and _dnStatus and _phoneBook, which OnTabChanged
            // uses, are assigned.
            tabControl.SelectedIndexChanged += delegate { OnTabChanged(); };

            _sessionTimeOut = new SessionTimeOut();
            _sessionTimeOut.LogOutEvent += delegate { Context.Redirect(FormsAuthentication.LoginUrl); };
            _sessionTimeOut.Register();

            // A missing or non-numeric Session["page"] leaves 0, and the value is clamped to the
            // range from 0 to the port-status page. For example, "-2" opens page 0 and "99" opens
            // the port-status page.
            int pageIndex = 0;
            if (Session["page"] != null)
                int.TryParse(Session["page"].ToString(), out pageIndex);
            Utilities.MenuFormat((MenuFormatPick)Math.Max(0, Math.Min(pageIndex, (int)MenuFormatPick.ExtPortStstus)), homeLink, tabControl);
        }

        private void AddPage(string title, System.Windows.Forms.Control ctrl, EventHandler apply)
        {
            TabPage tab = new TabPage();
            tab.Text = Language.GetTranslation(title);
            ctrl.Dock = DockStyle.Fill;
            tab.Controls.Add(ctrl);
            // Only pages with a save handler get an Apply button at the bottom; here both of them
            // use SaveSettings.
            if (apply != null)
            {
                Button applyButton = new Button();
                applyButton.Text = Language.GetTranslation("Apply");
                applyButton.Dock = DockStyle.Bottom;
                applyButton.Click += apply;
                tab.Controls.Add(applyButton);
            }
            tabControl.TabPages.Add(tab);
        }

        private void OnTabChanged()
        {
            // StopTimer is skipped while the port-status control has no handle yet.
            if (tabControl.SelectedIndex == (int)MenuFormatPick.ExtPortStstus)
                _dnStatus.StartTimer();
            else if (_dnStatus.IsHandleCreated)
                _dnStatus.StopTimer();
            // Leaving the phone book writes the provisioning directories if entries changed.
            _phoneBook.CheckPhoneBook();
        }

        public void RefreshHomePage()
        {
            // Refreshes first so the text shows current values: the first and last name with the
            // number in brackets, then a second line with the translated Status label and the
            // profile name, empty when no profile is set.
            _ext.Refresh();
            homeLabel.Text = string.Format("{0} {1} ({2})\r\n{3}: {4}", _ext.FirstName, _ext.LastName, _ext.Number,
                Language.GetTranslation("Status"), _ext.CurrentProfile != null ? _ext.CurrentProfile.Name : "");
        }

        /// <summary>Saves the forwarding profiles, exception rules and office hours of the extension.</summary>
        public void SaveSettings(object sender, EventArgs e)
        {
            DNProperty mobileProp = _ext.GetPropertyByName(ParameterDefinitions.MobileNumber.Name);
            // A missing mobile-number property is validated as an empty string.
            string mobileNo = mobileProp == null ? string.Empty : mobileProp.Value;
            // Nothing is saved unless both the rules and the hours validate; the hours are not
            // checked at all when the rules already fail.
            if (!_fwRules.ValidateRules(mobileNo) || !_hours.ValiDateData())
                return;
            Dictionary<string, DNProperty> dnPropDict = null;
            // Profiles are rewritten from the hours only when SaveData returns false and the
            // specific hours changed; the extension itself is saved last, after all property
            // changes.
            bool updateProfiles = !_fwRules.SaveData(true, mobileNo, _hours.UseSpecificHours, _hours.OfficeHours, ref dnPropDict)
                && _hours.SpecificHourChanged;
            _hours.SaveCustomHours(_ext);
            if (updateProfiles)
                _hours.UpdateProfiles(_ext);
            _hours.SaveSettings(_ext, string.Empty);
            _ext.Save();
        }
    }
}
