/*
 * Edits one IVR (digital receptionist) from the phone-system configuration inside a WebGUI user
 * control. The constructor fills eleven action combo boxes and calls LoadIvr, which either creates
 * a new IVR or copies an existing one's number, name, timeout, prompt and per-key forwards into
 * the controls. Picking an action runs KeyOptionChange, which disables the paired destination
 * combo or fills it with the tenant's extensions, ring groups, queues or IVRs. SaveSettings checks
 * the fields, rebuilds the forwards for keys 0 to 9 plus the timeout action, and saves the IVR; OK
 * and Apply call it, and OK and Cancel then navigate away. The play button records a prompt path
 * that the gateway ProcessRequest later streams to the browser as an attachment.
 */
namespace WebGuiInterface
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.ComponentModel;
	using Gizmox.WebGUI.Common;
	using Gizmox.WebGUI.Forms;
	using Gizmox.WebGUI.Common.Gateways;
	using Gizmox.WebGUI.Common.Resources;
	using Gizmox.WebGUI.Common.Interfaces;
	using WebGuiInterface.Base_Controls;
	using WebGuiInterface.user_controls;
	using WebGuiInterface.System_Prompts;

	/// <summary>
	/// Implements IGatewayComponent so the control itself can answer a direct HTTP request; the
	/// only state that request reads is _playFilePath, which playButton_Click sets.
	/// </summary>
	public class DigitalReceptionistUC : BaseControl, IGatewayComponent
    {
		#region IGatewayComponent methods
		//Implement the gateway interface
			void IGatewayComponent.ProcessRequest(IContext objContext, string fileName)
			{
				// Set the response format
				objContext.HttpContext.Response.ContentType = "music/wav";
				// Get the name of the file (with no path) and add it as the attched content name 
				string name = Path.GetFileName(_playFilePath);
				// Spaces become underscores because the name is written unquoted into the
				// content-disposition header; for example, "main menu.wav" is sent as
				// "main_menu.wav". The fileName argument is ignored: the file served is the one
				// last checked by the play button, and _playFilePath is empty until then.
				name = name.Replace(" ", "_");
				objContext.HttpContext.Response.AddHeader("content-disposition", "attachment; filename="+ name);
				// Transfer the file to the client
				objContext.HttpContext.Response.WriteFile(_playFilePath);
				// An Expires value of -1 marks the response as already expired, so the browser
				// requests the file again rather than reusing a cached copy after another prompt
				// is chosen.
				objContext.HttpContext.Response.Expires = -1;
			}
		#endregion
		#region Variables Declaration

		/// <summary>
		/// The IVR being edited. Null is passed for a new one, and LoadIvr then creates it in the
		/// tenant at _tenantIndex; RefreshUserControl swaps it when the configuration reports an
		/// update.
		/// </summary>
		private SOLLAVEX.Configuration.IVR _ivr;
        /// <summary>
        /// Index into PhoneSystem.Root.GetTenants(), used only when LoadIvr must create a new IVR;
        /// SaveSettings finds the tenant through Utilities.CurrentTenant, and the destination lists
        /// read the tenant at index 0.
        /// </summary>
        private int _tenantIndex;
		/// <summary>
		/// True while the IVR shown has not been saved successfully. LoadIvr sets it when _ivr was
		/// null, and OK or Apply clear it after SaveSettings returns true. While it is true,
		/// LoadIvr leaves every field except number and name at its designer default.
		/// </summary>
		private bool _createIVR;
		/// <summary>
		/// X position of buttonsPanel taken from the designer layout, so
		/// msRedirectCheckBox_CheckedChanged can move the panel up or down without changing its
		/// horizontal place.
		/// </summary>
		private int buttonXPOs;
		/// <summary>
		/// Full path of the last prompt that playButton_Click found on disk; ProcessRequest sends
		/// this file.
		/// </summary>
		private string _playFilePath;
		/// <summary>
		/// The three dialogs are kept in fields so that opening one again disposes the previous
		/// instance, and Dispose can release whichever are still alive.
		/// </summary>
		private MusicOnHoldList _chooseFileDlg;
		private RecordPromptDlg _recordPrompt;
		private SelectRecordExt _playMediaPrompt;
		#endregion

        #region Constructor, Dispose
        /// <summary>
        /// tenantIndex picks the tenant in which a new IVR is created; ivr is the existing IVR to
        /// edit, or null to create one.
        /// </summary>
        public DigitalReceptionistUC(int tenantIndex, SOLLAVEX.Configuration.IVR ivr)
        {
            // InitializeComponent must run first, because every control used below, including the
            // combo boxes and toolTip1, is created there.
            InitializeComponent();
            try
            {
				_playFilePath = string.Empty;
				this._tenantIndex = tenantIndex;
                this._ivr = ivr;
                this.Tag = toolTip1;
                
				// The key combos (comboBoxAct1 to comboBoxAct10) start with an empty entry at
				// index 0 that means no action, so their actions sit at indices 1 (End Call) to 8
				// (Repeat Prompt). loadIVRType and getIvrForward depend on that offset. Each
				// GenericComboItem pairs the translated text with the IVRForwardType that
				// KeyOptionChange and getIvrForward read back.
				comboBoxAct1.Items.Add("");
                comboBoxAct1.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct1.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct1.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct1.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct1.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct1.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct1.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct1.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

				comboBoxAct2.Items.Add("");
                comboBoxAct2.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct2.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct2.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct2.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct2.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct2.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct2.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct2.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

				comboBoxAct3.Items.Add("");
                comboBoxAct3.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct3.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct3.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct3.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct3.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct3.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct3.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct3.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

				comboBoxAct4.Items.Add("");
                comboBoxAct4.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct4.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct4.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct4.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct4.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct4.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct4.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct4.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

				comboBoxAct5.Items.Add("");
                comboBoxAct5.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct5.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct5.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct5.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct5.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct5.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct5.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct5.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

				comboBoxAct6.Items.Add("");
                comboBoxAct6.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct6.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct6.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct6.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct6.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct6.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct6.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct6.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

				comboBoxAct7.Items.Add("");
                comboBoxAct7.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct7.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct7.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct7.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct7.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct7.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct7.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct7.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

				comboBoxAct8.Items.Add("");
                comboBoxAct8.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct8.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct8.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct8.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct8.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct8.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct8.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct8.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

				comboBoxAct9.Items.Add("");
                comboBoxAct9.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct9.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct9.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct9.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct9.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct9.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct9.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct9.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

				comboBoxAct10.Items.Add("");
                comboBoxAct10.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct10.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct10.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct10.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct10.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct10.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct10.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct10.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

				// The timeout combo gets no empty entry, so its timeout action is always one of
				// the eight types, at indices 0 (End Call) to 7 (Repeat Prompt). That is one lower
				// than on the key combos, and the timeout switch in LoadIvr uses these lower
				// indices.
				comboBoxAct11.Items.Add(new GenericComboItem(Language.GetTranslation("End Call"),SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT));
				comboBoxAct11.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Extension"),SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION));
				comboBoxAct11.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Ring Group"),SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP));
                comboBoxAct11.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Queue"),SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE));
				comboBoxAct11.Items.Add(new GenericComboItem(Language.GetTranslation("Connect to Digital Receptionist"),SOLLAVEX.Configuration.IVRForwardType.IVF_IVR));
				comboBoxAct11.Items.Add(new GenericComboItem(Language.GetTranslation("Transfer to Voice Mail"),SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL));
                comboBoxAct11.Items.Add(new GenericComboItem(Language.GetTranslation("Call by Name"),SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH));
                comboBoxAct11.Items.Add(new GenericComboItem(Language.GetTranslation("Repeat Prompt"),SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT));

                // The tool tips sit on the small help picture boxes next to each field; like every
                // user-facing string, their texts go through Language.GetTranslation.
                this.toolTip1.SetToolTip(this.VirtualExtIButton, Language.GetTranslation("Please enter Virtual extension number, must be unique on the PBX e.g. not used as extension number"));
                this.toolTip1.SetToolTip(this.IVRNameIButton, Language.GetTranslation("Please enter IVR Name, Used to Identify  individual Digital Receptionist"));
                this.toolTip1.SetToolTip(this.RedirectMSIButton, Language.GetTranslation("Select to use Microsoft Exchange 2007 auto attendant"));
                this.toolTip1.SetToolTip(this.PromptsIButton, Language.GetTranslation("Please Choose the file containing the message prompt, save the files in  PCM, 8 kHz, 16 bit, Mono format."));
                this.toolTip1.SetToolTip(this.TimeoutIButton, Language.GetTranslation("If the timeout expires the system automatically performs the action selected"));
				
				// Captured before LoadIvr runs, because LoadIvr can call
				// msRedirectCheckBox_CheckedChanged, which needs this X value to place the buttons
				// panel.
				buttonXPOs = buttonsPanel.Location.X;
                // Loading happens before the SelectedIndexChanged handlers are attached below. So
                // the SelectedIndex values set during loading do not run KeyOptionChange, and the
                // destination lists keep the saved selection instead of being refilled with the
                // first entry selected.
                this.LoadIvr(false);

                // When Utilities.IsFreeVersion is set, the redirect checkbox and its label are
                // disabled; the play and record buttons check the same flag when clicked.
                if (Utilities.IsFreeVersion)
                {
					Utilities.DisableControl(msRedirectCheckBox, true);
                    Utilities.DisableControl(label5, true);
                }
			}
            catch (Exception ex)
            {
				// A failure while building the control is shown in a message box, not thrown, so
				// the control still exists and the handlers below are still attached.
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
			// Each action combo is wired to the destination combo with the same number; number 11
			// is the timeout row.
			comboBoxAct1.SelectedIndexChanged += new EventHandler(comboBoxAct1_SelectedIndexChange);
			comboBoxAct2.SelectedIndexChanged += new EventHandler(comboBoxAct2_SelectedIndexChange);
			comboBoxAct3.SelectedIndexChanged += new EventHandler(comboBoxAct3_SelectedIndexChange);
			comboBoxAct4.SelectedIndexChanged += new EventHandler(comboBoxAct4_SelectedIndexChange);
			comboBoxAct5.SelectedIndexChanged += new EventHandler(comboBoxAct5_SelectedIndexChange);
			comboBoxAct6.SelectedIndexChanged += new EventHandler(comboBoxAct6_SelectedIndexChange);
			comboBoxAct7.SelectedIndexChanged += new EventHandler(comboBoxAct7_SelectedIndexChange);
			comboBoxAct8.SelectedIndexChanged += new EventHandler(comboBoxAct8_SelectedIndexChange);
			comboBoxAct9.SelectedIndexChanged += new EventHandler(comboBoxAct9_SelectedIndexChange);
			comboBoxAct10.SelectedIndexChanged += new EventHandler(comboBoxAct10_SelectedIndexChange);
			comboBoxAct11.SelectedIndexChanged += new EventHandler(comboBoxAct11_SelectedIndexChange);
		}
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Expects the control to sit exactly five parent levels below the MainForm, and sets
            // that form's title label to the translated edit title.
            MainForm m = this.Parent.Parent.Parent.Parent.Parent as MainForm;
            m.MainTitleLabel.Text = Language.GetTranslation("ivr.toolbar.edit");
        }

		#region Events

        /// <summary>
        /// The eleven handlers differ only in which action and destination pair they pass to
        /// KeyOptionChange.
        /// </summary>
        private void comboBoxAct1_SelectedIndexChange(object sender, EventArgs e)
        {
            KeyOptionChange(comboBoxAct1, extNoComboBox1);
        }
		private void comboBoxAct2_SelectedIndexChange(object sender, EventArgs e)
		{
			KeyOptionChange(comboBoxAct2,extNoComboBox2);
		}
        
		private void comboBoxAct3_SelectedIndexChange(object sender, EventArgs e)
		{
			KeyOptionChange(comboBoxAct3,extNoComboBox3);
		}
        
		private void comboBoxAct4_SelectedIndexChange(object sender, EventArgs e)
		{
			KeyOptionChange(comboBoxAct4,extNoComboBox4);
		}
        
		private void comboBoxAct5_SelectedIndexChange(object sender, EventArgs e)
		{
			KeyOptionChange(comboBoxAct5,extNoComboBox5);
		}
        
		private void comboBoxAct6_SelectedIndexChange(object sender, EventArgs e)
		{
			KeyOptionChange(comboBoxAct6,extNoComboBox6);
		}
        
		private void comboBoxAct7_SelectedIndexChange(object sender, EventArgs e)
		{
			KeyOptionChange(comboBoxAct7,extNoComboBox7);
		}
        
		private void comboBoxAct8_SelectedIndexChange(object sender, EventArgs e)
		{
			KeyOptionChange(comboBoxAct8,extNoComboBox8);
		}
        
		private void comboBoxAct9_SelectedIndexChange(object sender, EventArgs e)
		{
			KeyOptionChange(comboBoxAct9,extNoComboBox9);
		}
        
		private void comboBoxAct10_SelectedIndexChange(object sender, EventArgs e)
		{
			KeyOptionChange(comboBoxAct10,extNoComboBox10);
		}
        
		private void comboBoxAct11_SelectedIndexChange(object sender, EventArgs e)
		{
			KeyOptionChange(comboBoxAct11,extNoComboBox11);
		}
        #endregion
		#region Methods

		/// <summary>
		/// Resets the destination combo after an action choice. An empty or untyped entry clears
		/// it; End Call, Call by Name and Repeat Prompt disable it. The other actions fill it
		/// through FillExtensionList with list type 1 (extensions), 2 (ring groups), 3 (queues), 4
		/// (IVRs) or 5 (voice mail, extensions only). For example, picking Connect to Queue on key
		/// 3 fills extNoComboBox4 with the tenant's queues and selects the first.
		/// </summary>
		private void KeyOptionChange(ComboBox TargetControl, ComboBox ListControl)
		{
			try
			{
				// The selection is null while a combo is being cleared or before any choice is
				// made; nothing changes then.
				if (TargetControl.SelectedItem == null) { return; }
				// Choosing the empty first entry of a key combo lands here. The destination list
				// is cleared, and getIvrForward later treats that row as having no forward.
				if (TargetControl.SelectedItem.ToString() == string.Empty || !(TargetControl.SelectedItem is GenericComboItem) || (TargetControl.SelectedItem as GenericComboItem).value.GetType() != typeof(SOLLAVEX.Configuration.IVRForwardType))
				{ 
					ListControl.Items.Clear();
					return;
				}
				switch((SOLLAVEX.Configuration.IVRForwardType)(((GenericComboItem)TargetControl.SelectedItem).value))
				{
					case SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT:
						DisableControl(ListControl);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION:
						FillExtensionList(ListControl, TargetControl,1);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP:
						FillExtensionList(ListControl,TargetControl,2);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE:
						FillExtensionList(ListControl,TargetControl,3);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_IVR:
						FillExtensionList(ListControl,TargetControl,4);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL:
						FillExtensionList(ListControl,TargetControl,5);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH:
						DisableControl(ListControl);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT:
						DisableControl(ListControl);
						break;
				}
			}
            catch (Exception ex)
            {
				// Errors are shown with their stack trace and swallowed, leaving the destination
				// combo partly rebuilt.
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + " " + ex.StackTrace, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
		/// <summary>
		/// Rebuilds the destination combo for a newly chosen action and selects its first entry.
		/// Each item is a GenericComboItem holding the configuration object itself, which
		/// getIvrForward stores as ForwardDN. The lists are read from the tenant at index 0.
		/// </summary>
		private void FillExtensionList(ComboBox cmbExtensionList, ComboBox targetCombo, int ListType)
		{
			cmbExtensionList.Enabled = true;
			cmbExtensionList.BackColor = Color.White;
			cmbExtensionList.Items.Clear();

			SOLLAVEX.Configuration.PhoneSystem phoneSystem = SOLLAVEX.Configuration.PhoneSystem.Root;
			SOLLAVEX.Configuration.Tenant tenant = phoneSystem.GetTenants()[0];

			string objName = string.Empty;
			// List type 1 (Connect to Extension) shows extensions, then special menus, then at
			// most one conference place, because the loop stops at the first one whose IsGateway
			// is true.
			if (ListType == 1)
			{
				SOLLAVEX.Configuration.Extension[] extensions = tenant.GetExtensions();
				foreach(SOLLAVEX.Configuration.Extension ext in extensions)
					cmbExtensionList.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, ext));
				SOLLAVEX.Configuration.SpecialMenu[] specialMenus = tenant.GetSpecialMenus();
				foreach(SOLLAVEX.Configuration.SpecialMenu sm in specialMenus)
					cmbExtensionList.Items.Add(new GenericComboItem(sm.Number, sm));
				SOLLAVEX.Configuration.ConferencePlaceExtension[] conferencePlaces = tenant.GetConferencePlaceExtensions();
				foreach(SOLLAVEX.Configuration.ConferencePlaceExtension cpe in conferencePlaces)
				{
					if (cpe.IsGateway)
					{
						cmbExtensionList.Items.Add(new GenericComboItem(cpe.Number, cpe));
						break;
					}
				}
                cmbExtensionList.Focus();
				objName = "Extension";
			}
			else if (ListType == 5)
			{
				// Voice mail shows only extensions, with no special menus or conference places.
				SOLLAVEX.Configuration.Extension[] extensions = tenant.GetExtensions();
				foreach(SOLLAVEX.Configuration.Extension ext in extensions)
					cmbExtensionList.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, ext));
                cmbExtensionList.Focus();
				objName = "Voice Mail";
			}
			else if (ListType == 2)
			{
				SOLLAVEX.Configuration.RingGroup[] ringGroups = tenant.GetRingGroups();
				foreach(SOLLAVEX.Configuration.RingGroup rg in ringGroups)
					cmbExtensionList.Items.Add(new GenericComboItem(rg.Number + " " + rg.Name, rg));
                cmbExtensionList.Focus();
				objName = "Ring Group";
			}
			else if (ListType == 3)
			{
				// The queue and IVR lists are filled without moving focus to the combo; the other
				// list types call Focus.
				SOLLAVEX.Configuration.Queue[] queues = tenant.GetQueues();
				foreach(SOLLAVEX.Configuration.Queue q in queues)
					cmbExtensionList.Items.Add(new GenericComboItem(q.Number + " " + q.Name, q));
				objName = "Queue";
			}
			else if (ListType == 4)
			{
				SOLLAVEX.Configuration.IVR[] ivrs = tenant.GetIVRs();
				foreach(SOLLAVEX.Configuration.IVR ivr in ivrs)
					cmbExtensionList.Items.Add(new GenericComboItem(ivr.Number + " " + ivr.Name, ivr));
				objName = "Ivr";
			}

			// If the list stays empty, a translated message asks the user to create an object of
			// that kind first; objName becomes part of the translation key. The action combo then
			// returns to index 0. On a key combo that is the empty entry, whose change event runs
			// KeyOptionChange and clears this list. On the timeout combo it is End Call, which
			// disables the list.
			if (cmbExtensionList.Items.Count > 0)
				cmbExtensionList.SelectedIndex = 0;
			else
			{
				MessageBox.Show(Language.GetTranslation("Please create one "+ objName +" before selecting this option"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				if (targetCombo.Items.Count > 0)
					targetCombo.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Used for actions that need no destination: the list is emptied, greyed and disabled.
		/// LoadIvr tests Enabled to decide whether CheckDest must check for a selected destination.
		/// </summary>
		private void DisableControl(ComboBox TargetControl)
		{
			TargetControl.Items.Clear();
			TargetControl.BackColor = SystemColors.ControlLight;
			TargetControl.Enabled = false;
		}

		/// <summary>
		/// Copies the IVR into the controls. A null _ivr means a new IVR: one is created in the
		/// tenant at _tenantIndex, _createIVR becomes true, and only number and name are copied.
		/// The remaining fields keep their designer defaults, such as a timeout of 60, no prompt
		/// and no actions.
		/// </summary>
		private void LoadIvr( bool reload )
		{
			// The assignment inside the condition records whether a new IVR is being created
			// before _ivr is replaced.
			if (_createIVR = (_ivr == null))
			{
                _ivr = SOLLAVEX.Configuration.PhoneSystem.Root.GetTenants()[_tenantIndex].CreateIVR();
			}

			// When reload is true, _ivr is taken from the control's Tag instead; the constructor
			// passes false.
			if (reload)
			{
				_ivr = this.Tag as SOLLAVEX.Configuration.IVR;
			}
			
			extNoTextBox.Text = _ivr.Number;
            extNameTextBox.Text = _ivr.Name;

			if ( ! _createIVR)
			{
				msRedirectCheckBox.Checked = _ivr.UseMSExchange;
				timeOutTextBox.Text = Convert.ToString(_ivr.Timeout);
				promptTextBox.Text = _ivr.PromptFilename;

				// Only keys 0 to 9 have rows in these arrays; the timeout action is stored in
				// fields of the IVR itself, not among Forwards.
				ComboBox[] cmbActions = new ComboBox[]{ comboBoxAct1, comboBoxAct2, comboBoxAct3, comboBoxAct4, comboBoxAct5, comboBoxAct6, comboBoxAct7, comboBoxAct8, comboBoxAct9, comboBoxAct10 };
				ComboBox[] cmbNumExts = new ComboBox[]{ extNoComboBox1, extNoComboBox2, extNoComboBox3, extNoComboBox4, extNoComboBox5, extNoComboBox6, extNoComboBox7, extNoComboBox8, extNoComboBox9, extNoComboBox10 };

				// Each forward's Number is its key and indexes both arrays, so it must lie between
				// 0 and 9; SaveSettings writes keys in exactly that range. Keys without a forward
				// keep the empty selection.
				foreach(SOLLAVEX.Configuration.IVRForward ivrForward in _ivr.Forwards)
				{
					loadIVRType(cmbActions[ivrForward.Number], cmbNumExts[ivrForward.Number], ivrForward);
					// If the saved destination is no longer in the list, FillExtList leaves the
					// combo unselected and CheckDest resets the action to the empty entry.
					if (cmbActions[ivrForward.Number].SelectedItem != null && cmbNumExts[ivrForward.Number].Enabled)
						CheckDest(cmbNumExts[ivrForward.Number], cmbActions[ivrForward.Number]);
				}
				// Timeout indices are one lower than in loadIVRType because comboBoxAct11 has no
				// empty first entry; for example, IVF_QUEUE selects index 3 here but index 4 on a
				// key combo.
				switch((SOLLAVEX.Configuration.IVRForwardType)_ivr.TimeoutForwardType)
				{
					case SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT:
						DisableControl(extNoComboBox11);
						comboBoxAct11.SelectedIndex = 0;
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION:
						comboBoxAct11.SelectedIndex = 1;
						FillExtList(extNoComboBox11, 1, _ivr.TimeoutForwardDN);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP:
						comboBoxAct11.SelectedIndex = 2;
						FillExtList(extNoComboBox11, 2, _ivr.TimeoutForwardDN);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE:
						comboBoxAct11.SelectedIndex = 3;
						FillExtList(extNoComboBox11, 3, _ivr.TimeoutForwardDN);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_IVR:
						comboBoxAct11.SelectedIndex = 4;
						FillExtList(extNoComboBox11, 4, _ivr.TimeoutForwardDN);
						break;
					// The voice mail timeout uses list type 1, so its destination list also
					// includes special menus and the gateway conference place; the key rows use
					// type 5 for voice mail.
					case SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL:
						comboBoxAct11.SelectedIndex = 5;
						FillExtList(extNoComboBox11, 1, _ivr.TimeoutForwardDN);
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH:
						DisableControl(extNoComboBox11);
						comboBoxAct11.SelectedIndex = 6;
						break;
					case SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT:
						DisableControl(extNoComboBox11);
						comboBoxAct11.SelectedIndex = 7;
						break;
				}
				// On the timeout combo, index 0 is End Call, so a missing timeout destination
				// turns the loaded timeout action into End Call.
				if (comboBoxAct11.SelectedItem != null && extNoComboBox11.Enabled)
					CheckDest(extNoComboBox11, comboBoxAct11);
				// Called directly so the layout matches the loaded checkbox state. Running it
				// after the Checked assignment's own event leaves the layout unchanged, because
				// the unchecked branch acts only when the prompt panel is hidden.
				msRedirectCheckBox_CheckedChanged(msRedirectCheckBox, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Resets the action combo to index 0 when its destination combo has nothing selected, so a
		/// loaded row never shows an action without a destination.
		/// </summary>
		private void CheckDest(ComboBox targetDn, ComboBox destCombo)
		{
			if (targetDn.SelectedItem != null)
				return;
			destCombo.SelectedIndex = 0;
		}

        /// <summary>
        /// Selects the key-combo entry for a saved forward type (its position counting the empty
        /// entry, so IVF_EXTENSION is index 2), then fills the destination combo with the saved
        /// ForwardDN preselected, or disables it.
        /// </summary>
        private void loadIVRType(ComboBox CurrentControl, ComboBox listExtensions, SOLLAVEX.Configuration.IVRForward ivrFType)
        {
            switch ((SOLLAVEX.Configuration.IVRForwardType)ivrFType.ForwardType)
			{
				case SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT:
					DisableControl(listExtensions);
					CurrentControl.SelectedIndex = 1;
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION:
					CurrentControl.SelectedIndex = 2;
					FillExtList(listExtensions,1, ivrFType.ForwardDN);
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP:
					CurrentControl.SelectedIndex = 3;
					FillExtList(listExtensions,2, ivrFType.ForwardDN);
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE:
					CurrentControl.SelectedIndex = 4;
					FillExtList(listExtensions,3, ivrFType.ForwardDN);
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_IVR:
					CurrentControl.SelectedIndex = 5;
					FillExtList(listExtensions,4, ivrFType.ForwardDN);
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL:
					CurrentControl.SelectedIndex = 6;
					FillExtList(listExtensions,5, ivrFType.ForwardDN);
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH:
					DisableControl(listExtensions);
					CurrentControl.SelectedIndex = 7;
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT:
					DisableControl(listExtensions);
					CurrentControl.SelectedIndex = 8;
					break;
			}
		}

		/// <summary>
		/// Builds the same lists as FillExtensionList, but instead of taking the first entry it
		/// selects the one whose object equals the saved dn. If several match, the last one wins;
		/// if none does, nothing is selected. It shows no message when a list is empty, and it
		/// reads the tenant at index 0.
		/// </summary>
		private void FillExtList(ComboBox cmbExtensionList,int ListType, SOLLAVEX.Configuration.DN dn)
		{
			cmbExtensionList.Enabled = true;
			cmbExtensionList.BackColor = Color.White;
			cmbExtensionList.Items.Clear();

			SOLLAVEX.Configuration.PhoneSystem phoneSystem = SOLLAVEX.Configuration.PhoneSystem.Root;
			SOLLAVEX.Configuration.Tenant tenant = phoneSystem.GetTenants()[0];

			if (ListType == 1)
			{
				SOLLAVEX.Configuration.Extension[] extensions = tenant.GetExtensions();
				foreach(SOLLAVEX.Configuration.Extension ext in extensions)
				{
					cmbExtensionList.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, ext));
					if (dn == ext)
						cmbExtensionList.SelectedIndex = cmbExtensionList.Items.Count - 1;
				}
				SOLLAVEX.Configuration.SpecialMenu[] specialMenus = tenant.GetSpecialMenus();
				foreach(SOLLAVEX.Configuration.SpecialMenu sm in specialMenus)
				{
					cmbExtensionList.Items.Add(new GenericComboItem(sm.Number, sm));
					if (dn == sm)
						cmbExtensionList.SelectedIndex = cmbExtensionList.Items.Count - 1;
				}
				SOLLAVEX.Configuration.ConferencePlaceExtension[] conferencePlaces = tenant.GetConferencePlaceExtensions();
				foreach(SOLLAVEX.Configuration.ConferencePlaceExtension cpe in conferencePlaces)
				{
					// As in FillExtensionList, only the first conference place with IsGateway set
					// is listed, and it is selected if it is the saved dn.
					if (cpe.IsGateway)
					{
						cmbExtensionList.Items.Add(new GenericComboItem(cpe.Number, cpe));
						if (dn == cpe)
							cmbExtensionList.SelectedIndex = cmbExtensionList.Items.Count - 1;
						break;
					}
				}
                cmbExtensionList.Focus();
			}
			else if (ListType == 2)
			{
				SOLLAVEX.Configuration.RingGroup[] ringGroups = tenant.GetRingGroups();
				foreach(SOLLAVEX.Configuration.RingGroup rg in ringGroups)
				{
					cmbExtensionList.Items.Add(new GenericComboItem(rg.Number + " " + rg.Name, rg));
					if (dn == rg)
						cmbExtensionList.SelectedIndex = cmbExtensionList.Items.Count - 1;
				}
                cmbExtensionList.Focus();
			}
			else if (ListType == 3)
			{
				SOLLAVEX.Configuration.Queue[] queues = tenant.GetQueues();
				foreach(SOLLAVEX.Configuration.Queue q in queues)
				{
					cmbExtensionList.Items.Add(new GenericComboItem(q.Number + " " + q.Name, q));
					if (dn == q)
						cmbExtensionList.SelectedIndex = cmbExtensionList.Items.Count - 1;
				}
			}
			else if (ListType == 4)
			{
				SOLLAVEX.Configuration.IVR[] ivrs = tenant.GetIVRs();
				foreach(SOLLAVEX.Configuration.IVR ivr in ivrs)
				{
					cmbExtensionList.Items.Add(new GenericComboItem(ivr.Number + " " + ivr.Name, ivr));
					if (dn == ivr)
						cmbExtensionList.SelectedIndex = cmbExtensionList.Items.Count - 1;
				}
			}
			else if (ListType == 5)
			{
				// Voice mail destinations are extensions only, matched against the saved dn the
				// same way.
				SOLLAVEX.Configuration.Extension[] extensions = tenant.GetExtensions();
				foreach(SOLLAVEX.Configuration.Extension ext in extensions)
				{
					cmbExtensionList.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, ext));
					if (dn == ext)
						cmbExtensionList.SelectedIndex = cmbExtensionList.Items.Count - 1;
				}
			}
		}

		/// <summary>
		/// When the box is checked, hides the prompt row and the whole menu group, and moves the
		/// OK/Cancel/Apply panel up to sit Utilities.DistBtCtrls below the general group.
		/// Unchecking shows them again and moves the panel below the menu group. Only the layout
		/// changes here; SaveSettings copies the flag into UseMSExchange.
		/// </summary>
		private void msRedirectCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (msRedirectCheckBox.Checked)
			{
				promptPanel.Hide();
				menuGroupBox.Hide();
                buttonsPanel.Location = new Point(buttonXPOs, generalGroupBox.Location.Y + generalGroupBox.Height + Utilities.DistBtCtrls);
			}
			else
			{
				// Acting only while the panel is hidden stops repeated unchecked events from
				// moving the buttons again.
				if ( ! promptPanel.Visible)
				{
					promptPanel.Show();
					menuGroupBox.Show();
                    buttonsPanel.Location = new Point(buttonXPOs, menuGroupBox.Location.Y + menuGroupBox.Height + Utilities.DistBtCtrls);
				}
			}
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			ShowChooseDialog(promptTextBox, promptLabel);
		}

		/// <summary>
		/// Opens the file chooser on the prompts folder under the application path, passing it the
		/// text box and label for the prompt. The previous chooser is disposed first.
		/// </summary>
		private void ShowChooseDialog(TextBox txtBox, Label label)
		{
			if (_chooseFileDlg != null)
				_chooseFileDlg.Dispose();
			_chooseFileDlg = new MusicOnHoldList(Path.Combine(Utilities.AppPath, Utilities.PromptsDir), txtBox, label);
			_chooseFileDlg.ShowDialog();
		}

		/// <summary>
		/// Returns with a message when Utilities.IsFreeVersion is set, when no prompt is named, or
		/// when the file is missing; _playFilePath is left untouched in those cases. Otherwise it
		/// records the full path for ProcessRequest and opens a SelectRecordExt dialog on the file.
		/// </summary>
		private void playButton_Click(object sender, EventArgs e)
		{
			if (Utilities.IsFreeVersion)
			{
				MessageBox.Show(Language.GetTranslation("notavilablefreevers"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (promptTextBox.Text == string.Empty)
			{
				MessageBox.Show(Language.GetTranslation("Please specify a file"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// The text box holds a name relative to the prompts folder; for example, "welcome.wav"
			// becomes AppPath combined with PromptsDir and "welcome.wav".
			string fileName = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.PromptsDir), promptTextBox.Text);

			if (! File.Exists(fileName))
			{
				MessageBox.Show(Language.GetTranslation("This file doesn't exists"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			_playFilePath = fileName;

            if (_playMediaPrompt != null)
                _playMediaPrompt.Dispose();
            _playMediaPrompt = new SelectRecordExt(fileName, false, false);
            _playMediaPrompt.ShowDialog();
		}

		/// <summary>
		/// Opens a fresh RecordPromptDlg after disposing the previous one; this method does not
		/// change the prompt text box.
		/// </summary>
		private void recordButton_Click(object sender, EventArgs e)
		{
			if (Utilities.IsFreeVersion)
			{
				MessageBox.Show(Language.GetTranslation("notavilablefreevers"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (_recordPrompt != null)
				_recordPrompt.Dispose();
			_recordPrompt = new RecordPromptDlg();
			_recordPrompt.ShowDialog();
		}

		/// <summary>
		/// Builds one IVRForward for a menu row from its chosen action and destination, numbered
		/// with key. It returns null when nothing is selected or index 0 is chosen. For a key row
		/// that is the empty entry; for the timeout row it is End Call, which SaveSettings then
		/// stores as IVF_DISCONNECT anyway. Actions that need a destination throw when none is
		/// chosen, and SaveSettings shows that as an error.
		/// </summary>
		private SOLLAVEX.Configuration.IVRForward getIvrForward(SOLLAVEX.Configuration.IVR ivr, byte key, ComboBox actionComboBox, ComboBox valueComboBox)
		{
			if (actionComboBox.SelectedItem == null || actionComboBox.SelectedIndex == 0)
				return null;

			// The forward is created from the IVR but kept only if SaveSettings adds it to
			// Forwards or copies its type and DN into the timeout fields.
			SOLLAVEX.Configuration.IVRForward ivrForward = ivr.CreateIVRForward();

			// The cast relies on every item after index 0 being a GenericComboItem with an
			// IVRForwardType value, as the constructor adds them.
			switch((SOLLAVEX.Configuration.IVRForwardType)(((GenericComboItem)actionComboBox.SelectedItem).value))
			{
				case SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT:
					ivrForward.ForwardDN = null;
					ivrForward.Number = key;
					ivrForward.ForwardType = SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT;
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION:
					if (valueComboBox.SelectedItem == null)
						throw new Exception("DN is not selected for option "+key.ToString());
					// The as-cast stores the configuration object held by the selected destination
					// entry, and gives null for an object that is not a DN.
					ivrForward.ForwardDN = ((GenericComboItem)valueComboBox.SelectedItem).value as SOLLAVEX.Configuration.DN;
					ivrForward.Number = key;
					ivrForward.ForwardType = SOLLAVEX.Configuration.IVRForwardType.IVF_EXTENSION;
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP:
					if (valueComboBox.SelectedItem == null)
						throw new Exception("DN is not selected for option "+key.ToString());
					ivrForward.ForwardDN = ((GenericComboItem)valueComboBox.SelectedItem).value as SOLLAVEX.Configuration.DN;
					ivrForward.Number = key;
					ivrForward.ForwardType = SOLLAVEX.Configuration.IVRForwardType.IVF_RINGGROUP;
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE:
					if (valueComboBox.SelectedItem == null)
						throw new Exception("DN is not selected for option "+key.ToString());
					ivrForward.ForwardDN = ((GenericComboItem)valueComboBox.SelectedItem).value as SOLLAVEX.Configuration.DN;
					ivrForward.Number = key;
					ivrForward.ForwardType = SOLLAVEX.Configuration.IVRForwardType.IVF_QUEUE;
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_IVR:
					if (valueComboBox.SelectedItem == null)
						throw new Exception("DN is not selected for option "+key.ToString());
					ivrForward.ForwardDN = ((GenericComboItem)valueComboBox.SelectedItem).value as SOLLAVEX.Configuration.DN;
					ivrForward.Number = key;
					ivrForward.ForwardType = SOLLAVEX.Configuration.IVRForwardType.IVF_IVR;
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL:
					if (valueComboBox.SelectedItem == null)
						throw new Exception("DN is not selected for option "+key.ToString());
					ivrForward.ForwardDN = ((GenericComboItem)valueComboBox.SelectedItem).value as SOLLAVEX.Configuration.DN;
					ivrForward.Number = key;
					ivrForward.ForwardType = SOLLAVEX.Configuration.IVRForwardType.IVF_VOICEMAIL;
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH:
					ivrForward.ForwardDN = null;
					ivrForward.Number = key;
					ivrForward.ForwardType = SOLLAVEX.Configuration.IVRForwardType.IVF_NAMESEARCH;
					break;
				case SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT:
					ivrForward.ForwardDN = null;
					ivrForward.Number = key;
					ivrForward.ForwardType = SOLLAVEX.Configuration.IVRForwardType.IVF_REPEAT;
					break;
				// Reached only for a value outside the eight types the combos are filled with.
				default:
					throw new Exception("Unknown action type");
			}
			return ivrForward;
		}

		/// <summary>
		/// Checks the form, writes it into _ivr and saves it. It returns false after the first
		/// failed check, with the field marked through Utilities.SetError, or after any exception.
		/// Number and name are written to _ivr as soon as they pass, before the later checks run;
		/// _ivr.Save is called only after every check has passed.
		/// </summary>
		private bool SaveSettings()
		{
			try
			{
				Utilities.ClearError(timeOutTextBox, timeOutLabel);
                Utilities.ClearError(extNameTextBox, ivrNameLabel);

				// ENL is the required length of the IVR number. If the parameter is missing, enl
				// stays -1 and the length test below rejects every number. For example, with ENL
				// "3", "800" passes and "8000" fails.
				int enl = -1;
				SOLLAVEX.Configuration.PhoneSystem p = SOLLAVEX.Configuration.PhoneSystem.Root;
				SOLLAVEX.Configuration.Parameter parameter = p.GetParameterByName("ENL");
				if (parameter != null)
				{
					enl = Utilities.StringToInt(parameter.Value);
				}
				// The number must be non-empty, match Utilities.NumericRegExp, and have exactly
				// enl characters once trimmed.
				if (extNoTextBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(extNoTextBox.Text) || enl != extNoTextBox.Text.Trim().Length)
				{
					MessageBox.Show(Language.GetTranslation("ivr.invalidDN"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Utilities.SetError(extNoTextBox, extNumberLabel);
					return false;
				}

                SOLLAVEX.Configuration.Tenant tenant = p.GetTenants()[Utilities.CurrentTenant];
				SOLLAVEX.Configuration.DN[] dns = tenant.GetDN();
                string dn = extNoTextBox.Text.Trim();
				// The trimmed number must not belong to any other DN of the current tenant. _ivr
				// itself is skipped, so saving an IVR again under its own number passes.
				foreach(SOLLAVEX.Configuration.DN d in dns)
				{
					if (d != _ivr)
					{
						if (d.Number.Equals(dn))
						{
							MessageBox.Show(Language.GetTranslation("ivr.duplicateDNerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							Utilities.SetError(extNoTextBox, extNumberLabel);
							return false;
						}
					}
				}
				Utilities.ClearError(extNoTextBox, extNumberLabel);
				if (extNoTextBox.Text != string.Empty)
					_ivr.Number = extNoTextBox.Text;

                if (extNameTextBox.Text == string.Empty)
                {
                    MessageBox.Show(Language.GetTranslation("ivr.nameerr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Utilities.SetError(extNameTextBox, ivrNameLabel);
                    return false;
                }
                // Names longer than IVR.MaxFieldLengthName are refused, and the name field is
                // marked.
                if (extNameTextBox.Text.Length > SOLLAVEX.Configuration.IVR.MaxFieldLengthName)
                {
                    MessageBox.Show(Language.GetTranslation("addpstn.longname"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(extNameTextBox, ivrNameLabel);
                    return false;
                }
				if (extNameTextBox.Text != string.Empty)
					_ivr.Name = extNameTextBox.Text;

				// The designer limits the text box to three characters; the parsed value becomes
				// the IVR Timeout, for example the default "60".
				if ( !Utilities.NumericRegExp.IsMatch(timeOutTextBox.Text.Trim()))
				{
					MessageBox.Show(Language.GetTranslation("ringgr.invaidtimeout"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Utilities.SetError(timeOutTextBox, timeOutLabel);
					return false;
				}
				if (timeOutTextBox.Text != string.Empty)
					_ivr.Timeout = ushort.Parse(timeOutTextBox.Text);

				// Prompt names ending in ".mp3" are refused before the prompt is stored on the
				// IVR.
				if (promptTextBox.Text.EndsWith(".mp3"))
				{
					MessageBox.Show(Language.GetTranslation("queue.mp3error"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					Utilities.SetError(promptTextBox, promptLabel);
					return false;
				}
				_ivr.PromptFilename = promptTextBox.Text;
				Utilities.ClearError(promptTextBox, promptLabel);

				// Keys 0 to 9 map to comboBoxAct1 to comboBoxAct10 through the loop index i. Each
				// forward takes i as its Number, and LoadIvr later uses it to index the same
				// arrays. Rows with no action add nothing, so Forwards holds only the configured
				// keys.
				List<SOLLAVEX.Configuration.IVRForward> forwards = new List<SOLLAVEX.Configuration.IVRForward>();
				ComboBox[] cmbActions = new ComboBox[]{ comboBoxAct1, comboBoxAct2, comboBoxAct3, comboBoxAct4, comboBoxAct5, comboBoxAct6, comboBoxAct7, comboBoxAct8, comboBoxAct9, comboBoxAct10 };
				ComboBox[] cmbNumExts = new ComboBox[]{ extNoComboBox1, extNoComboBox2, extNoComboBox3, extNoComboBox4, extNoComboBox5, extNoComboBox6, extNoComboBox7, extNoComboBox8, extNoComboBox9, extNoComboBox10 };
				for (byte i=0; i<cmbActions.Length; i++)
				{
					SOLLAVEX.Configuration.IVRForward ivrForward = getIvrForward(_ivr, i, cmbActions[i], cmbNumExts[i]);
					if (ivrForward != null)
						forwards.Add(ivrForward);
				}
				// The timeout row is passed key 10, but only its type and DN are kept on the IVR.
				// With no forward, the timeout falls back to IVF_DISCONNECT with no DN.
				SOLLAVEX.Configuration.IVRForward ivrForward11 = getIvrForward(_ivr, 10, comboBoxAct11, extNoComboBox11);
				if (ivrForward11 != null)
				{
					_ivr.TimeoutForwardType = (SOLLAVEX.Configuration.IVRForwardType)ivrForward11.ForwardType;
					_ivr.TimeoutForwardDN = ivrForward11.ForwardDN;
				}
				else
				{
					_ivr.TimeoutForwardType = SOLLAVEX.Configuration.IVRForwardType.IVF_DISCONNECT;
					_ivr.TimeoutForwardDN = null;
				}
				// Assigning Forwards replaces the whole set, so keys cleared in the form disappear
				// from the IVR.
				_ivr.Forwards = forwards.ToArray();

				// An empty prompt name is replaced by one space before Save, so a saved IVR always
				// carries a non-empty PromptFilename.
				if (_ivr.PromptFilename == string.Empty)
					_ivr.PromptFilename = " ";
				_ivr.UseMSExchange = msRedirectCheckBox.Checked;
				_ivr.Save();
				// After the save, the IvrPromptPath system parameter is created if it does not
				// exist yet, pointing at the prompts folder; an existing value is left as it is.
				parameter = p.GetParameterByName(ParameterDefinitions.IvrPromptPath.Name);
				if (parameter == null)
				{
					parameter = p.CreateParameter();
					parameter.Name = ParameterDefinitions.IvrPromptPath.Name;
					parameter.Type = ParameterDefinitions.IvrPromptPath.ParamType;
					parameter.Description = ParameterDefinitions.IvrPromptPath.Description;
					parameter.Value = Path.Combine(Utilities.AppPath, Utilities.PromptsDir);
					parameter.Save();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

        /// <summary>
        /// OK saves; on success it clears _createIVR and asks Utilities.ChangeTreeSel to move to
        /// the digital receptionist node. When that returns false, the parent panel gets a new
        /// DigitalReceptionistView for the current tenant. A failed save keeps the editor open.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
			if (SaveSettings())
			{
				if (_createIVR)
					_createIVR = false;
                if (!Utilities.ChangeTreeSel(this, NodeType.DigitalReceptionist))
                {
                    DigitalReceptionistView v = new DigitalReceptionistView(Utilities.CurrentTenant);
                    Utilities.ControlToPanel(Parent as Panel, v);
                }
			}
        }

        /// <summary>
        /// Leaves without calling SaveSettings, using the same navigation as OK.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
			if (!Utilities.ChangeTreeSel(this, NodeType.DigitalReceptionist))
            {
                DigitalReceptionistView v = new DigitalReceptionistView(Utilities.CurrentTenant);
                Utilities.ControlToPanel(Parent as Panel, v);
            }
        }

        /// <summary>
        /// Apply saves and stays on the page; after the first success, _createIVR is false, so the
        /// IVR is treated as existing from then on.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
			if (SaveSettings() && _createIVR)
				_createIVR = false;
        }

        /// <summary>
        /// Called when configuration objects change elsewhere; only notices about the IVR being
        /// edited matter here. If updated is false, the IVR was removed: the user is told and the
        /// control moves to the default page. Otherwise _ivr is replaced by the notified object,
        /// and the controls are not reloaded.
        /// </summary>
        public override void RefreshUserControl(System.Object obj, bool updated, string EntryName)
        {
            if (!(obj is SOLLAVEX.Configuration.DN))
                return;
            if ((obj as SOLLAVEX.Configuration.DN) == _ivr)
            {
                try
                {
					if (!updated)
					{
						MessageBox.Show(Language.GetTranslation("callqueue.async_delete"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						Utilities.GoToTheDefPage(this);
					}
					else
					{
						_ivr = obj as SOLLAVEX.Configuration.IVR;
					}
                }
				catch (Exception ex)
				{
					MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
            }
        }
		#endregion

		/// <summary>
		/// The three dialog fields are disposed whether or not disposing is true; the designer
		/// container is disposed only when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (_chooseFileDlg != null) _chooseFileDlg.Dispose();
			if (_recordPrompt != null) _recordPrompt.Dispose();
			if (_playMediaPrompt != null) _playMediaPrompt.Dispose();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.extNoComboBox1 = new Gizmox.WebGUI.Forms.ComboBox();
            this.timeOutLabel = new Gizmox.WebGUI.Forms.Label();
            this.comboBoxAct11 = new Gizmox.WebGUI.Forms.ComboBox();
            this.comboBoxAct9 = new Gizmox.WebGUI.Forms.ComboBox();
            this.comboBoxAct10 = new Gizmox.WebGUI.Forms.ComboBox();
            this.label20 = new Gizmox.WebGUI.Forms.Label();
            this.comboBoxAct8 = new Gizmox.WebGUI.Forms.ComboBox();
            this.comboBoxAct7 = new Gizmox.WebGUI.Forms.ComboBox();
            this.comboBoxAct5 = new Gizmox.WebGUI.Forms.ComboBox();
            this.comboBoxAct6 = new Gizmox.WebGUI.Forms.ComboBox();
            this.comboBoxAct3 = new Gizmox.WebGUI.Forms.ComboBox();
            this.comboBoxAct4 = new Gizmox.WebGUI.Forms.ComboBox();
            this.comboBoxAct2 = new Gizmox.WebGUI.Forms.ComboBox();
            this.comboBoxAct1 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNumberLabel = new Gizmox.WebGUI.Forms.Label();
            this.label8 = new Gizmox.WebGUI.Forms.Label();
            this.browseButton = new Gizmox.WebGUI.Forms.Button();
            this.msRedirectCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.menuGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.timeOutTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.TimeoutIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extNoComboBox9 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoComboBox10 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoComboBox11 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoComboBox5 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoComboBox6 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoComboBox8 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoComboBox7 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoComboBox3 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoComboBox4 = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoComboBox2 = new Gizmox.WebGUI.Forms.ComboBox();
            this.label21 = new Gizmox.WebGUI.Forms.Label();
            this.label19 = new Gizmox.WebGUI.Forms.Label();
            this.label18 = new Gizmox.WebGUI.Forms.Label();
            this.label17 = new Gizmox.WebGUI.Forms.Label();
            this.label16 = new Gizmox.WebGUI.Forms.Label();
            this.label15 = new Gizmox.WebGUI.Forms.Label();
            this.label14 = new Gizmox.WebGUI.Forms.Label();
            this.label13 = new Gizmox.WebGUI.Forms.Label();
            this.label12 = new Gizmox.WebGUI.Forms.Label();
            this.label11 = new Gizmox.WebGUI.Forms.Label();
            this.label9 = new Gizmox.WebGUI.Forms.Label();
            this.label10 = new Gizmox.WebGUI.Forms.Label();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.applyButton = new Gizmox.WebGUI.Forms.Button();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.generalGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.extNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.RedirectMSIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.IVRNameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VirtualExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.promptPanel = new Gizmox.WebGUI.Forms.Panel();
            this.recordButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.playButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.promptTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.PromptsIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.promptLabel = new Gizmox.WebGUI.Forms.Label();
            this.label5 = new Gizmox.WebGUI.Forms.Label();
            this.ivrNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.label23 = new Gizmox.WebGUI.Forms.Label();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // extNoComboBox1
            // 
            this.extNoComboBox1.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox1.DropDownWidth = 125;
            this.extNoComboBox1.Location = new System.Drawing.Point(314, 51);
            this.extNoComboBox1.Name = "extNoComboBox1";
            this.extNoComboBox1.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox1.TabIndex = 11;
            // 
            // timeOutLabel
            // 
            this.timeOutLabel.Location = new System.Drawing.Point(18, 287);
            this.timeOutLabel.Name = "timeOutLabel";
            this.timeOutLabel.Size = new System.Drawing.Size(61, 26);
            this.timeOutLabel.TabIndex = 0;
            this.timeOutLabel.Text = "ivr.gb3.time";
            this.timeOutLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxAct11
            // 
            this.comboBoxAct11.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct11.DropDownWidth = 222;
            this.comboBoxAct11.Location = new System.Drawing.Point(133, 291);
            this.comboBoxAct11.Name = "comboBoxAct11";
            this.comboBoxAct11.Size = new System.Drawing.Size(175, 21);
            this.comboBoxAct11.TabIndex = 31;
            // 
            // comboBoxAct9
            // 
            this.comboBoxAct9.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct9.DropDownWidth = 222;
            this.comboBoxAct9.Location = new System.Drawing.Point(86, 243);
            this.comboBoxAct9.Name = "comboBoxAct9";
            this.comboBoxAct9.Size = new System.Drawing.Size(222, 21);
            this.comboBoxAct9.TabIndex = 26;
            // 
            // comboBoxAct10
            // 
            this.comboBoxAct10.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct10.DropDownWidth = 222;
            this.comboBoxAct10.Location = new System.Drawing.Point(86, 267);
            this.comboBoxAct10.Name = "comboBoxAct10";
            this.comboBoxAct10.Size = new System.Drawing.Size(222, 21);
            this.comboBoxAct10.TabIndex = 28;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(22, 271);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(36, 17);
            this.label20.TabIndex = 0;
            this.label20.Text = "9";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxAct8
            // 
            this.comboBoxAct8.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct8.DropDownWidth = 222;
            this.comboBoxAct8.Location = new System.Drawing.Point(86, 219);
            this.comboBoxAct8.Name = "comboBoxAct8";
            this.comboBoxAct8.Size = new System.Drawing.Size(222, 21);
            this.comboBoxAct8.TabIndex = 24;
            // 
            // comboBoxAct7
            // 
            this.comboBoxAct7.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct7.DropDownWidth = 222;
            this.comboBoxAct7.Location = new System.Drawing.Point(86, 195);
            this.comboBoxAct7.Name = "comboBoxAct7";
            this.comboBoxAct7.Size = new System.Drawing.Size(222, 21);
            this.comboBoxAct7.TabIndex = 22;
            // 
            // comboBoxAct5
            // 
            this.comboBoxAct5.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct5.DropDownWidth = 222;
            this.comboBoxAct5.Location = new System.Drawing.Point(86, 147);
            this.comboBoxAct5.Name = "comboBoxAct5";
            this.comboBoxAct5.Size = new System.Drawing.Size(222, 21);
            this.comboBoxAct5.TabIndex = 18;
            // 
            // comboBoxAct6
            // 
            this.comboBoxAct6.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct6.DropDownWidth = 222;
            this.comboBoxAct6.Location = new System.Drawing.Point(86, 171);
            this.comboBoxAct6.Name = "comboBoxAct6";
            this.comboBoxAct6.Size = new System.Drawing.Size(222, 21);
            this.comboBoxAct6.TabIndex = 20;
            // 
            // comboBoxAct3
            // 
            this.comboBoxAct3.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct3.DropDownWidth = 222;
            this.comboBoxAct3.Location = new System.Drawing.Point(86, 99);
            this.comboBoxAct3.Name = "comboBoxAct3";
            this.comboBoxAct3.Size = new System.Drawing.Size(222, 21);
            this.comboBoxAct3.TabIndex = 14;
            // 
            // comboBoxAct4
            // 
            this.comboBoxAct4.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct4.DropDownWidth = 222;
            this.comboBoxAct4.Location = new System.Drawing.Point(86, 123);
            this.comboBoxAct4.Name = "comboBoxAct4";
            this.comboBoxAct4.Size = new System.Drawing.Size(222, 21);
            this.comboBoxAct4.TabIndex = 16;
            // 
            // comboBoxAct2
            // 
            this.comboBoxAct2.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct2.DropDownWidth = 222;
            this.comboBoxAct2.Location = new System.Drawing.Point(86, 75);
            this.comboBoxAct2.Name = "comboBoxAct2";
            this.comboBoxAct2.Size = new System.Drawing.Size(222, 21);
            this.comboBoxAct2.TabIndex = 12;
            // 
            // comboBoxAct1
            // 
            this.comboBoxAct1.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAct1.DropDownWidth = 222;
            this.comboBoxAct1.Location = new System.Drawing.Point(86, 51);
            this.comboBoxAct1.Name = "comboBoxAct1";
            this.comboBoxAct1.Size = new System.Drawing.Size(222, 21);
            this.comboBoxAct1.TabIndex = 10;
            // 
            // extNumberLabel
            // 
            this.extNumberLabel.Location = new System.Drawing.Point(22, 60);
            this.extNumberLabel.Name = "extNumberLabel";
            this.extNumberLabel.Size = new System.Drawing.Size(340, 25);
            this.extNumberLabel.TabIndex = 0;
            this.extNumberLabel.Text = "ivr.gb2.virtext";
            this.extNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(22, 30);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = "ivr.gb2.key";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(515, 1);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(87, 23);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "addbtn";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // msRedirectCheckBox
            // 
            this.msRedirectCheckBox.Checked = false;
            this.msRedirectCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.msRedirectCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.msRedirectCheckBox.Location = new System.Drawing.Point(368, 111);
            this.msRedirectCheckBox.Name = "msRedirectCheckBox";
            this.msRedirectCheckBox.Size = new System.Drawing.Size(15, 16);
            this.msRedirectCheckBox.TabIndex = 3;
            this.msRedirectCheckBox.ThreeState = false;
            this.msRedirectCheckBox.CheckedChanged += new System.EventHandler(this.msRedirectCheckBox_CheckedChanged);
            // 
            // menuGroupBox
            // 
            this.menuGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.menuGroupBox.Controls.Add(this.timeOutTextBox);
            this.menuGroupBox.Controls.Add(this.pictureBox1);
            this.menuGroupBox.Controls.Add(this.TimeoutIButton);
            this.menuGroupBox.Controls.Add(this.extNoComboBox9);
            this.menuGroupBox.Controls.Add(this.extNoComboBox10);
            this.menuGroupBox.Controls.Add(this.extNoComboBox11);
            this.menuGroupBox.Controls.Add(this.extNoComboBox5);
            this.menuGroupBox.Controls.Add(this.extNoComboBox6);
            this.menuGroupBox.Controls.Add(this.extNoComboBox8);
            this.menuGroupBox.Controls.Add(this.extNoComboBox7);
            this.menuGroupBox.Controls.Add(this.extNoComboBox3);
            this.menuGroupBox.Controls.Add(this.extNoComboBox4);
            this.menuGroupBox.Controls.Add(this.extNoComboBox2);
            this.menuGroupBox.Controls.Add(this.extNoComboBox1);
            this.menuGroupBox.Controls.Add(this.timeOutLabel);
            this.menuGroupBox.Controls.Add(this.comboBoxAct11);
            this.menuGroupBox.Controls.Add(this.label21);
            this.menuGroupBox.Controls.Add(this.comboBoxAct9);
            this.menuGroupBox.Controls.Add(this.comboBoxAct10);
            this.menuGroupBox.Controls.Add(this.label20);
            this.menuGroupBox.Controls.Add(this.label19);
            this.menuGroupBox.Controls.Add(this.comboBoxAct8);
            this.menuGroupBox.Controls.Add(this.comboBoxAct7);
            this.menuGroupBox.Controls.Add(this.label18);
            this.menuGroupBox.Controls.Add(this.label17);
            this.menuGroupBox.Controls.Add(this.comboBoxAct5);
            this.menuGroupBox.Controls.Add(this.comboBoxAct6);
            this.menuGroupBox.Controls.Add(this.label16);
            this.menuGroupBox.Controls.Add(this.label15);
            this.menuGroupBox.Controls.Add(this.comboBoxAct3);
            this.menuGroupBox.Controls.Add(this.comboBoxAct4);
            this.menuGroupBox.Controls.Add(this.label14);
            this.menuGroupBox.Controls.Add(this.label13);
            this.menuGroupBox.Controls.Add(this.comboBoxAct2);
            this.menuGroupBox.Controls.Add(this.comboBoxAct1);
            this.menuGroupBox.Controls.Add(this.label12);
            this.menuGroupBox.Controls.Add(this.label11);
            this.menuGroupBox.Controls.Add(this.label8);
            this.menuGroupBox.Controls.Add(this.label9);
            this.menuGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.menuGroupBox.Location = new System.Drawing.Point(5, 195);
            this.menuGroupBox.Name = "menuGroupBox";
            this.menuGroupBox.Size = new System.Drawing.Size(883, 324);
            this.menuGroupBox.TabIndex = 9;
            this.menuGroupBox.Text = "ivr.gboptions.hlp";
            // 
            // timeOutTextBox
            // 
            this.timeOutTextBox.Location = new System.Drawing.Point(85, 291);
            this.timeOutTextBox.MaxLength = 3;
            this.timeOutTextBox.Name = "timeOutTextBox";
            this.timeOutTextBox.Size = new System.Drawing.Size(41, 20);
            this.timeOutTextBox.TabIndex = 30;
            this.timeOutTextBox.Text = "60";
            // 
            // pictureBox1
            // 
            iconResourceHandle1.File = "help3.png";
            this.pictureBox1.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle1));
            this.pictureBox1.Location = new System.Drawing.Point(445, 50);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.Text = "ivr.gb3.hlplb";
            // 
            // TimeoutIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.TimeoutIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle2));
            this.TimeoutIButton.Location = new System.Drawing.Point(445, 292);
            this.TimeoutIButton.Name = "TimeoutIButton";
            this.TimeoutIButton.Size = new System.Drawing.Size(22, 17);
            this.TimeoutIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.TimeoutIButton.TabIndex = 0;
            this.TimeoutIButton.Text = "ivr.TimeoutIButton";
            // 
            // extNoComboBox9
            // 
            this.extNoComboBox9.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox9.DropDownWidth = 125;
            this.extNoComboBox9.Location = new System.Drawing.Point(314, 243);
            this.extNoComboBox9.Name = "extNoComboBox9";
            this.extNoComboBox9.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox9.TabIndex = 27;
            // 
            // extNoComboBox10
            // 
            this.extNoComboBox10.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox10.DropDownWidth = 125;
            this.extNoComboBox10.Location = new System.Drawing.Point(314, 267);
            this.extNoComboBox10.Name = "extNoComboBox10";
            this.extNoComboBox10.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox10.TabIndex = 29;
            // 
            // extNoComboBox11
            // 
            this.extNoComboBox11.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox11.DropDownWidth = 125;
            this.extNoComboBox11.Location = new System.Drawing.Point(314, 291);
            this.extNoComboBox11.Name = "extNoComboBox11";
            this.extNoComboBox11.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox11.TabIndex = 32;
            // 
            // extNoComboBox5
            // 
            this.extNoComboBox5.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox5.DropDownWidth = 125;
            this.extNoComboBox5.Location = new System.Drawing.Point(314, 147);
            this.extNoComboBox5.Name = "extNoComboBox5";
            this.extNoComboBox5.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox5.TabIndex = 19;
            // 
            // extNoComboBox6
            // 
            this.extNoComboBox6.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox6.DropDownWidth = 125;
            this.extNoComboBox6.Location = new System.Drawing.Point(314, 171);
            this.extNoComboBox6.Name = "extNoComboBox6";
            this.extNoComboBox6.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox6.TabIndex = 21;
            // 
            // extNoComboBox8
            // 
            this.extNoComboBox8.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox8.DropDownWidth = 125;
            this.extNoComboBox8.Location = new System.Drawing.Point(314, 219);
            this.extNoComboBox8.Name = "extNoComboBox8";
            this.extNoComboBox8.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox8.TabIndex = 25;
            // 
            // extNoComboBox7
            // 
            this.extNoComboBox7.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox7.DropDownWidth = 125;
            this.extNoComboBox7.Location = new System.Drawing.Point(314, 195);
            this.extNoComboBox7.Name = "extNoComboBox7";
            this.extNoComboBox7.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox7.TabIndex = 23;
            // 
            // extNoComboBox3
            // 
            this.extNoComboBox3.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox3.DropDownWidth = 125;
            this.extNoComboBox3.Location = new System.Drawing.Point(314, 99);
            this.extNoComboBox3.Name = "extNoComboBox3";
            this.extNoComboBox3.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox3.TabIndex = 15;
            // 
            // extNoComboBox4
            // 
            this.extNoComboBox4.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox4.DropDownWidth = 125;
            this.extNoComboBox4.Location = new System.Drawing.Point(314, 123);
            this.extNoComboBox4.Name = "extNoComboBox4";
            this.extNoComboBox4.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox4.TabIndex = 17;
            // 
            // extNoComboBox2
            // 
            this.extNoComboBox2.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoComboBox2.DropDownWidth = 125;
            this.extNoComboBox2.Location = new System.Drawing.Point(314, 75);
            this.extNoComboBox2.Name = "extNoComboBox2";
            this.extNoComboBox2.Size = new System.Drawing.Size(125, 21);
            this.extNoComboBox2.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(22, 247);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(36, 17);
            this.label21.TabIndex = 0;
            this.label21.Text = "8";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(22, 223);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(36, 17);
            this.label19.TabIndex = 0;
            this.label19.Text = "7";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(22, 199);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(36, 17);
            this.label18.TabIndex = 0;
            this.label18.Text = "6";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(22, 151);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(36, 17);
            this.label17.TabIndex = 0;
            this.label17.Text = "4";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(22, 175);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(36, 17);
            this.label16.TabIndex = 0;
            this.label16.Text = "5";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(22, 100);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(36, 17);
            this.label15.TabIndex = 0;
            this.label15.Text = "2";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(22, 127);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 17);
            this.label14.TabIndex = 0;
            this.label14.Text = "3";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(22, 76);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(36, 17);
            this.label13.TabIndex = 0;
            this.label13.Text = "1";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(22, 55);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(36, 17);
            this.label12.TabIndex = 0;
            this.label12.Text = "0";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(311, 30);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(173, 17);
            this.label11.TabIndex = 0;
            this.label11.Text = "ivr.gb2.extno";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Controls.Add(this.label10);
            this.label9.Location = new System.Drawing.Point(86, 30);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "ivr.gb2.key";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(84, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "ivr.gb2.action";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.applyButton);
            this.buttonsPanel.Location = new System.Drawing.Point(636, 525);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(262, 29);
            this.buttonsPanel.TabIndex = 34;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(17, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 35;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(98, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 36;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(179, 3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 37;
            this.applyButton.Text = "appbtn";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label2.Location = new System.Drawing.Point(6, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(769, 34);
            this.label2.TabIndex = 0;
            this.label2.Text = "ivr.gb2.hlplb";
            // 
            // generalGroupBox
            // 
            this.generalGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.generalGroupBox.Controls.Add(this.extNameTextBox);
            this.generalGroupBox.Controls.Add(this.extNoTextBox);
            this.generalGroupBox.Controls.Add(this.RedirectMSIButton);
            this.generalGroupBox.Controls.Add(this.IVRNameIButton);
            this.generalGroupBox.Controls.Add(this.VirtualExtIButton);
            this.generalGroupBox.Controls.Add(this.promptPanel);
            this.generalGroupBox.Controls.Add(this.msRedirectCheckBox);
            this.generalGroupBox.Controls.Add(this.label5);
            this.generalGroupBox.Controls.Add(this.ivrNameLabel);
            this.generalGroupBox.Controls.Add(this.extNumberLabel);
            this.generalGroupBox.Controls.Add(this.label2);
            this.generalGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.generalGroupBox.Location = new System.Drawing.Point(5, 29);
            this.generalGroupBox.Name = "generalGroupBox";
            this.generalGroupBox.Size = new System.Drawing.Size(883, 160);
            this.generalGroupBox.TabIndex = 0;
            this.generalGroupBox.Text = "ivr.gb2.title";
            // 
            // extNameTextBox
            // 
            this.extNameTextBox.Location = new System.Drawing.Point(368, 86);
            this.extNameTextBox.Name = "extNameTextBox";
            this.extNameTextBox.Size = new System.Drawing.Size(143, 20);
            this.extNameTextBox.TabIndex = 2;
            // 
            // extNoTextBox
            // 
            this.extNoTextBox.Location = new System.Drawing.Point(368, 63);
            this.extNoTextBox.Name = "extNoTextBox";
            this.extNoTextBox.Size = new System.Drawing.Size(143, 20);
            this.extNoTextBox.TabIndex = 1;
            // 
            // RedirectMSIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.RedirectMSIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle3));
            this.RedirectMSIButton.Location = new System.Drawing.Point(388, 110);
            this.RedirectMSIButton.Name = "RedirectMSIButton";
            this.RedirectMSIButton.Size = new System.Drawing.Size(22, 17);
            this.RedirectMSIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RedirectMSIButton.TabIndex = 4;
            this.RedirectMSIButton.Text = "ivr.RedirectMSIButton";
            // 
            // IVRNameIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.IVRNameIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle4));
            this.IVRNameIButton.Location = new System.Drawing.Point(517, 86);
            this.IVRNameIButton.Name = "IVRNameIButton";
            this.IVRNameIButton.Size = new System.Drawing.Size(22, 17);
            this.IVRNameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.IVRNameIButton.TabIndex = 0;
            this.IVRNameIButton.Text = "ivr.IVRNameIButton";
            // 
            // VirtualExtIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.VirtualExtIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle5));
            this.VirtualExtIButton.Location = new System.Drawing.Point(517, 63);
            this.VirtualExtIButton.Name = "VirtualExtIButton";
            this.VirtualExtIButton.Size = new System.Drawing.Size(22, 17);
            this.VirtualExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VirtualExtIButton.TabIndex = 0;
            this.VirtualExtIButton.Text = "ivr.VirtualExtIButton";
            // 
            // promptPanel
            // 
            this.promptPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.promptPanel.Controls.Add(this.recordButton);
            this.promptPanel.Controls.Add(this.playButton);
            this.promptPanel.Controls.Add(this.promptTextBox);
            this.promptPanel.Controls.Add(this.PromptsIButton);
            this.promptPanel.Controls.Add(this.browseButton);
            this.promptPanel.Controls.Add(this.promptLabel);
            this.promptPanel.Location = new System.Drawing.Point(3, 129);
            this.promptPanel.Name = "promptPanel";
            this.promptPanel.Size = new System.Drawing.Size(874, 25);
            this.promptPanel.TabIndex = 4;
            // 
            // recordButton
            // 
            iconResourceHandle6.File = "ico-call-record.png";
            this.recordButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle6));
            this.recordButton.Location = new System.Drawing.Point(631, 4);
            this.recordButton.Name = "recordButton";
            this.recordButton.Size = new System.Drawing.Size(22, 17);
            this.recordButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.recordButton.TabIndex = 0;
            this.recordButton.Text = "record.dlg.recordinfo";
            this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
            // 
            // playButton
            // 
            iconResourceHandle7.File = "ico-play.png";
            this.playButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle7));
            this.playButton.Location = new System.Drawing.Point(608, 4);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(22, 17);
            this.playButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.playButton.TabIndex = 0;
            this.playButton.Text = "record.dlg.playinfo";
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // promptTextBox
            // 
            this.promptTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.promptTextBox.Location = new System.Drawing.Point(365, 2);
            this.promptTextBox.Name = "promptTextBox";
            this.promptTextBox.ReadOnly = true;
            this.promptTextBox.Size = new System.Drawing.Size(143, 21);
            this.promptTextBox.TabIndex = 5;
            // 
            // PromptsIButton
            // 
            iconResourceHandle8.File = "help3.png";
            this.PromptsIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle8));
            this.PromptsIButton.Location = new System.Drawing.Point(654, 4);
            this.PromptsIButton.Name = "PromptsIButton";
            this.PromptsIButton.Size = new System.Drawing.Size(22, 17);
            this.PromptsIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PromptsIButton.TabIndex = 0;
            this.PromptsIButton.Text = "ivr.PromptsIButton";
            // 
            // promptLabel
            // 
            this.promptLabel.Location = new System.Drawing.Point(21, 5);
            this.promptLabel.Name = "promptLabel";
            this.promptLabel.Size = new System.Drawing.Size(338, 17);
            this.promptLabel.TabIndex = 0;
            this.promptLabel.Text = "ivr.gb2.prmpt";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(22, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(340, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "ivr.gb2.redmsexc";
            // 
            // ivrNameLabel
            // 
            this.ivrNameLabel.Location = new System.Drawing.Point(22, 87);
            this.ivrNameLabel.Name = "ivrNameLabel";
            this.ivrNameLabel.Size = new System.Drawing.Size(340, 17);
            this.ivrNameLabel.TabIndex = 0;
            this.ivrNameLabel.Text = "ivr.gb2.name";
            // 
            // phonePictureBox
            // 
            iconResourceHandle9.File = "Digital_Receptionist-16x16.png";
            this.phonePictureBox.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle9));
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label23.Location = new System.Drawing.Point(27, 6);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(807, 19);
            this.label23.TabIndex = 0;
            this.label23.Text = "ivr.title";
            // 
            // DigitalReceptionistUC
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.phonePictureBox);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.generalGroupBox);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.menuGroupBox);
            this.Location = new System.Drawing.Point(15, 11);
            this.Size = new System.Drawing.Size(904, 562);
            this.Text = "DigitalReceptionistUC";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Container created in InitializeComponent; toolTip1 is registered with it, and Dispose
		/// releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox1;
		private Gizmox.WebGUI.Forms.Label timeOutLabel;
		/// <summary>
		/// Timeout action combo, paired with extNoComboBox11; unlike comboBoxAct1 to comboBoxAct10,
		/// it has no empty entry.
		/// </summary>
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct11;
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct9;
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct10;
		private Gizmox.WebGUI.Forms.Label label20;
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct8;
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct7;
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct5;
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct6;
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct3;
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct4;
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct2;
		/// <summary>
		/// comboBoxAct1 to comboBoxAct10 hold the actions for keys 0 to 9, which the designer
		/// labels "0" to "9", and each is paired with the extNoComboBox of the same number.
		/// </summary>
		private Gizmox.WebGUI.Forms.ComboBox comboBoxAct1;
		private Gizmox.WebGUI.Forms.Label extNumberLabel;
		private Gizmox.WebGUI.Forms.Label label8;
		private Gizmox.WebGUI.Forms.Button browseButton;
		/// <summary>
		/// Its checked state becomes IVR.UseMSExchange on save and decides whether the prompt and
		/// menu sections are shown.
		/// </summary>
		private Gizmox.WebGUI.Forms.CheckBox msRedirectCheckBox;
		private Gizmox.WebGUI.Forms.GroupBox menuGroupBox;
		private Gizmox.WebGUI.Forms.Label label21;
		private Gizmox.WebGUI.Forms.Label label19;
		private Gizmox.WebGUI.Forms.Label label18;
		private Gizmox.WebGUI.Forms.Label label17;
		private Gizmox.WebGUI.Forms.Label label16;
		private Gizmox.WebGUI.Forms.Label label15;
		private Gizmox.WebGUI.Forms.Label label14;
		private Gizmox.WebGUI.Forms.Label label13;
		private Gizmox.WebGUI.Forms.Label label12;
		private Gizmox.WebGUI.Forms.Label label11;
		private Gizmox.WebGUI.Forms.Label label9;
		private Gizmox.WebGUI.Forms.Label label10;
		private Gizmox.WebGUI.Forms.Label label2;
		private Gizmox.WebGUI.Forms.GroupBox generalGroupBox;
		private Gizmox.WebGUI.Forms.Label promptLabel;
		private Gizmox.WebGUI.Forms.Label label5;
		private Gizmox.WebGUI.Forms.Label ivrNameLabel;
		private Gizmox.WebGUI.Forms.PictureBox phonePictureBox;
		private Gizmox.WebGUI.Forms.Label label23;
		private Gizmox.WebGUI.Forms.Button cancelButton;
		private Gizmox.WebGUI.Forms.Button okButton;
		private Gizmox.WebGUI.Forms.Button applyButton;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox9;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox10;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox11;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox5;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox6;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox8;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox7;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox3;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox4;
		private Gizmox.WebGUI.Forms.ComboBox extNoComboBox2;
		private Gizmox.WebGUI.Forms.Panel promptPanel;
		private Gizmox.WebGUI.Forms.Panel buttonsPanel;
		private Gizmox.WebGUI.Forms.PictureBox IVRNameIButton;
		private Gizmox.WebGUI.Forms.PictureBox VirtualExtIButton;
		private Gizmox.WebGUI.Forms.PictureBox PromptsIButton;
		private Gizmox.WebGUI.Forms.PictureBox TimeoutIButton;
		private Gizmox.WebGUI.Forms.ToolTip toolTip1;
		private Gizmox.WebGUI.Forms.PictureBox RedirectMSIButton;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox1;
		private Gizmox.WebGUI.Forms.TextBox extNameTextBox;
		/// <summary>
		/// Read-only in the designer; it holds the prompt name relative to the prompts folder,
		/// which both the play button and SaveSettings read.
		/// </summary>
		private Gizmox.WebGUI.Forms.TextBox promptTextBox;
		/// <summary>
		/// IVR number; SaveSettings requires it to be numeric, exactly ENL characters long, and
		/// unused by any other DN.
		/// </summary>
		private Gizmox.WebGUI.Forms.TextBox extNoTextBox;
		/// <summary>
		/// Defaults to "60" with a three-character limit; SaveSettings checks it against the
		/// numeric pattern and parses it as a ushort.
		/// </summary>
		private Gizmox.WebGUI.Forms.TextBox timeOutTextBox;
		private Gizmox.WebGUI.Forms.PictureBox recordButton;
		private Gizmox.WebGUI.Forms.PictureBox playButton;
	}
}
