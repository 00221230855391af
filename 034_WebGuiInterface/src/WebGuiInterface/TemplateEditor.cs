/*
 * Lets a user pick a kind of configuration template and a template of that kind, edit its text,
 * and save it. OnLoad fills the type combo; each type selection fills the name combo from arrays
 * that are loaded once per type and cached. Each name selection reads the file into the editor,
 * turns lone line feeds into CRLF and keeps that text as the unchanged baseline. OK and Apply both
 * go through SaveSettings, which checks the text and opens a SaveTemplateFile dialog whose
 * callback, SaveFile, writes the file; OK then returns to the settings view, while Apply rebuilds
 * the lists. Ctrl+F, F3 and FindMethod share the search position and the last search text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using WebGuiInterface.Base_Controls;
using Gizmox.WebGUI.Forms;
using System.ComponentModel;

using SOLLAVEX.Configuration;
using System.Text;
using System.Xml;
using System.IO;
using Keys = System.Windows.Forms.Keys;

namespace WebGuiInterface
{
	/// <summary>
	/// Summary description for TemplateEditor.
	/// </summary>
	public class TemplateEditor : Base_Controls.BaseControl
	{
		#region members

		/// <summary>
		/// Owns toolTip1, so disposing it in Dispose also releases the tooltip.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Gizmox.WebGUI.Forms.Label hlpLabel;
		private Gizmox.WebGUI.Forms.ComboBox typeComboBox;
		private Gizmox.WebGUI.Forms.ComboBox nameComboBox;
		private Gizmox.WebGUI.Forms.Label typeTempLabel;
		private Gizmox.WebGUI.Forms.Label nameTempLabel;
		private Gizmox.WebGUI.Forms.Panel buttonsPanel;
        private Gizmox.WebGUI.Forms.Button applyButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.TextBox editorTextBox;
        private Gizmox.WebGUI.Forms.PictureBox provisionTemplIButton;
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;

        /// <summary>
        /// Template caches, one per type. Each stays null until its type is first selected, and
        /// SaveFile resets it to null after a rename so the next selection reloads it from disk.
        /// </summary>
        private SOLLAVEX.Configuration.Templates.GatewayTemplate[] _gatewayArr;
        private SOLLAVEX.Configuration.Templates.PhoneTemplate[] _phoneArr;
        private SOLLAVEX.Configuration.Templates.VoipProviderTemplate[] _providerArr;
        private string[] _faxArr;
        private string[] _cdrArr;

        /// <summary>
        /// Folders used to build full file paths in nameComboBox_SelectedIndexChanged. Each is set
        /// when its type is first loaded.
        /// </summary>
        private string _gatewayPath;
        private string _phonePath;
        private string _providerPath;
        private string _faxPath;
        private string _cdrPath;
        private string _voiceMailPath;

        /// <summary>
        /// Names of the loaded gateway, phone and provider templates. _currNameList points at the
        /// list for the selected type and is handed to SaveTemplateFile. Fax and CDR selections
        /// leave it as it was.
        /// </summary>
        private List<string> _gatewayNames;
        private List<string> _phonesnames;
        private List<string> _providerNames;
        private List<string> _currNameList;

        /// <summary>
        /// Editor text right after the last successful load or save. It stays null until a file has
        /// loaded, and SaveSettings refuses to save while it is null.
        /// </summary>
        private string _origFileContent;

        // Used to know if apply was pressed or ok
        private bool applyPressed = false;

        // saves the selected type from the combobox
        private TemplateTypes _templateType;

        /// <summary>
        /// The current save dialog. SaveSettings disposes it before creating a new one.
        /// </summary>
        private SaveTemplateFile _saveFile;

        // phone template to select when the editor is opened
        private SOLLAVEX.Configuration.Templates.PhoneTemplate _initialPhTempl;

        /// <summary>
        /// When true, SaveSettings skips the dialog and SaveFile writes straight to _voiceMailPath.
        /// </summary>
        private bool _isVoiceMailTemplate;

        /// <summary>
        /// Set to true by the voice-mail branch whenever it falls back to the default
        /// VMNTemplate.xml path.
        /// </summary>
        private bool _vmPathInexistent;

        // current search position in the editor text
        private int pos;

        // the open find dialog, if any
        private FindTemplate findTemplate;

        /// <summary>
        /// Phone system root, used both to load templates and to read and write the voice-mail path
        /// parameter.
        /// </summary>
        private SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;

        #endregion

        #region constructor and destructor

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds toolTip1 and is disposed only on an explicit dispose.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Initializes components
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
			this.typeComboBox = new Gizmox.WebGUI.Forms.ComboBox();
			this.nameComboBox = new Gizmox.WebGUI.Forms.ComboBox();
			this.typeTempLabel = new Gizmox.WebGUI.Forms.Label();
			this.nameTempLabel = new Gizmox.WebGUI.Forms.Label();
			this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
			this.okButton = new Gizmox.WebGUI.Forms.Button();
			this.cancelButton = new Gizmox.WebGUI.Forms.Button();
			this.applyButton = new Gizmox.WebGUI.Forms.Button();
			this.editorTextBox = new Gizmox.WebGUI.Forms.TextBox();
			this.provisionTemplIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
			this.SuspendLayout();
			//
			// hlpLabel
			//
			this.hlpLabel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right);
			this.hlpLabel.Location = new System.Drawing.Point(5, 13);
			this.hlpLabel.Name = "hlpLabel";
			this.hlpLabel.Size = new System.Drawing.Size(331, 27);
			this.hlpLabel.TabIndex = 0;
			this.hlpLabel.Text = "templateedit.hlplbl";
			this.hlpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// typeComboBox
			//
			this.typeComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.typeComboBox.Location = new System.Drawing.Point(5, 64);
			this.typeComboBox.Name = "typeComboBox";
			this.typeComboBox.Size = new System.Drawing.Size(173, 21);
			this.typeComboBox.TabIndex = 1;
			this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
			//
			// nameComboBox
			//
			this.nameComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.nameComboBox.DropDownWidth = 173;
			this.nameComboBox.Location = new System.Drawing.Point(213, 64);
			this.nameComboBox.Name = "nameComboBox";
			this.nameComboBox.Size = new System.Drawing.Size(173, 21);
			this.nameComboBox.TabIndex = 2;
			this.nameComboBox.SelectedIndexChanged += new System.EventHandler(this.nameComboBox_SelectedIndexChanged);
			//
			// typeTempLabel
			//
			this.typeTempLabel.Location = new System.Drawing.Point(5, 43);
			this.typeTempLabel.Name = "typeTempLabel";
			this.typeTempLabel.Size = new System.Drawing.Size(202, 18);
			this.typeTempLabel.TabIndex = 4;
			this.typeTempLabel.Text = "templateedit.templatetype";
			//
			// nameTempLabel
			//
			this.nameTempLabel.Location = new System.Drawing.Point(213, 43);
			this.nameTempLabel.Name = "nameTempLabel";
			this.nameTempLabel.Size = new System.Drawing.Size(324, 16);
			this.nameTempLabel.TabIndex = 5;
			this.nameTempLabel.Text = "templateedit.templatename";
			//
			// buttonsPanel
			//
			this.buttonsPanel.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles.Bottom | Gizmox.WebGUI.Forms.AnchorStyles.Right);
			this.buttonsPanel.Controls.Add(this.applyButton);
			this.buttonsPanel.Controls.Add(this.cancelButton);
			this.buttonsPanel.Controls.Add(this.okButton);
			this.buttonsPanel.Location = new System.Drawing.Point(366, 493);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(243, 32);
			this.buttonsPanel.TabIndex = 7;
			//
			// okButton
			//
			this.okButton.Location = new System.Drawing.Point(3, 5);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "okbtn";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// cancelButton
			//
			this.cancelButton.Location = new System.Drawing.Point(84, 5);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// applyButton
			//
			this.applyButton.Location = new System.Drawing.Point(165, 5);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(75, 23);
			this.applyButton.TabIndex = 2;
			this.applyButton.Text = "appbtn";
			this.applyButton.Click += new EventHandler(applyButton_Click);
			//
			// editorTextBox
			//
			this.editorTextBox.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) 
						| Gizmox.WebGUI.Forms.AnchorStyles.Left) 
						| Gizmox.WebGUI.Forms.AnchorStyles.Right);
			this.editorTextBox.Font = new System.Drawing.Font("Tahoma", 10f);
			this.editorTextBox.Location = new System.Drawing.Point(5, 96);
			this.editorTextBox.Multiline = true;
			this.editorTextBox.Name = "editorTextBox";
			this.editorTextBox.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Both;
			this.editorTextBox.Size = new System.Drawing.Size(601, 391);
			this.editorTextBox.TabIndex = 4;
			//
			// provisionTemplIButton
			//
			iconResourceHandle1.File = "help3.png";
			this.provisionTemplIButton.Image = (System.Drawing.Image) iconResourceHandle1;
			this.provisionTemplIButton.Location = new System.Drawing.Point(411, 19);
			this.provisionTemplIButton.Name = "provisionTemplIButton";
			this.provisionTemplIButton.Size = new System.Drawing.Size(22, 17);
			this.provisionTemplIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.provisionTemplIButton.TabIndex = 8;
			this.provisionTemplIButton.Text = "templateedit.provisionTemplIButton";
			//
			// TemplateEditor
			//
			this.AutoScroll = true;
			this.Controls.Add(this.provisionTemplIButton);
			this.Controls.Add(this.editorTextBox);
			this.Controls.Add(this.buttonsPanel);
			this.Controls.Add(this.nameTempLabel);
			this.Controls.Add(this.typeTempLabel);
			this.Controls.Add(this.nameComboBox);
			this.Controls.Add(this.typeComboBox);
			this.Controls.Add(this.hlpLabel);
			this.Size = new System.Drawing.Size(622, 544);
			this.Text = "TemplateEditor";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Defines a combo box item, used for typeComboBox
		/// </summary>
		public class ComboItem
		{
			/// <summary>
			/// constructor for ComboItem
			/// </summary>
			/// <param name="text">text that will be displayed in the combobox</param>
			/// <param name="type">template type</param>
			public ComboItem(string text, TemplateTypes type)
			{
				// The combo box shows the result of ToString, so displayText is what the user
				// sees, and type selects the branch in both selection handlers.
				displayText = text;
				this.type = type;
			}

			/// <summary>
			/// displays the text
			/// </summary>
			/// <returns>display text</returns>
			public override string ToString()
			{
				return displayText;
			}

			#region members

			/// <summary>
			/// displayed text
			/// </summary>
			public string displayText;

			/// <summary>
			/// template type
			/// </summary>
			public TemplateTypes type;

			#endregion
		}

		/// <summary>
		/// constructor
		/// </summary>
		public TemplateEditor()
		{
            // Builds the controls. The combo boxes are filled later, in OnLoad.
            Init();
		}

        /// <summary>
        /// constructor, used when coming from a phone template
        /// </summary>
        /// <param name="phoneTemplate">the phone template</param>
        public TemplateEditor(SOLLAVEX.Configuration.Templates.PhoneTemplate phoneTemplate)
        {
            Init();
            // Stored after Init and read in OnLoad, which is where the matching phone template
            // gets selected.
            _initialPhTempl = phoneTemplate;
        }

        private void Init()
        {
            InitializeComponent();
            _gatewayArr = null;
            _gatewayPath = null;
        }

        #endregion

        #region button methods

        #region initialization methods

        /// <summary>
        /// Handles the load event of the control, fills combo boxes with available templates
        /// </summary>
        /// <param name="e">Parameter for defining behavior of the handled event</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

			// Hooks up the Ctrl+F, F3 and Ctrl+A shortcuts handled in editorTextBox_KeyDown.
			editorTextBox.KeyDown += new Gizmox.WebGUI.Forms.KeyEventHandler(editorTextBox_KeyDown);
			// Keeps a find match highlighted while focus is in the find dialog.
			editorTextBox.HideSelection = false;

            // The picture box Text holds a translation key, and its translation becomes the
            // tooltip.
            toolTip1.SetToolTip(provisionTemplIButton, Language.GetTranslation(provisionTemplIButton.Text));

            // add available types to typeCombobox
            this.typeComboBox.Items.Add(new ComboItem(Language.GetTranslation("tree.phones"), TemplateTypes.Phones));            
            // The order of these items sets which type index 0 selects. Phones is added first, so
            // it is the default type.
            this.typeComboBox.Items.Add(new ComboItem(Language.GetTranslation("templateedit.faxserver"), TemplateTypes.FaxServer));
            this.typeComboBox.Items.Add(new ComboItem(Language.GetTranslation("templateedit.cdr"), TemplateTypes.CDR));
            this.typeComboBox.Items.Add(new ComboItem(Language.GetTranslation("extStat.gatewayStr"), TemplateTypes.Gateway));
            this.typeComboBox.Items.Add(new ComboItem(Language.GetTranslation("extStat.providerStr"), TemplateTypes.Provider));
            this.typeComboBox.Items.Add(new ComboItem(Language.GetTranslation("templateedit.voicemail"), TemplateTypes.VoiceMail));
            // Fires typeComboBox_SelectedIndexChanged, which loads the phone templates and already
            // selects the first one when any exist.
            this.typeComboBox.SelectedIndex = 0;

            // With no initial template, makes sure the first name is selected if the list is not
            // empty.
            if (_initialPhTempl == null && nameComboBox.Items.Count > 0)
           {
                    nameComboBox.SelectedIndex = 0;
            }

            // select the current phone template
            if (_initialPhTempl != null)
            {
                // Matches the requested phone template by display name. A match fires
                // nameComboBox_SelectedIndexChanged and loads that file. With no match, the first
                // entry stays selected.
                foreach (object item in nameComboBox.Items)
                {
                    if ((item as GenericComboItem).displayText == _initialPhTempl.Name)
                    {
                        nameComboBox.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        #endregion

		#region selection methods

		/// <summary>
		/// executed when typeComboBox changes his value, adds files to the corresponding lists
		/// based on the type of file
		/// </summary>
		/// <param name="sender">Parameter for defining behavior of the handled event</param>
		/// <param name="e">Parameter for defining behavior of the handled event</param>
		private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Called with false here and with true in the branch where the voice-mail file is
            // missing, so each new type selection undoes that state.
            Utilities.DisableControl(this.nameComboBox, new bool[] { false });

            // Clearing the items leaves SelectedItem null. nameComboBox_SelectedIndexChanged
            // returns early on null.
            nameComboBox.Items.Clear();
			TemplateTypes type = (typeComboBox.SelectedItem as ComboItem).type;
			switch (type)
			{
				// gateway case
				case TemplateTypes.Gateway:
					// Loads the gateway templates from AppPath\TemplatesPath\gateway only the
					// first time, or after SaveFile has cleared the cache.
					if (_gatewayArr == null)
					{
                        _gatewayPath = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.TemplatesPath), "gateway"); 
						_gatewayArr = SOLLAVEX.Configuration.Templates.Template.GetGatewayTemplates(ps, _gatewayPath);
                        _gatewayNames = new List<string>();

                        foreach (SOLLAVEX.Configuration.Templates.GatewayTemplate gt in _gatewayArr)
						{
                            _gatewayNames.Add(gt.Name);
						}
					
					}

					// Each item carries its template object so the name handler can read the
					// template's file name.
					foreach (SOLLAVEX.Configuration.Templates.GatewayTemplate gt in _gatewayArr)
					{
						nameComboBox.Items.Add(new GenericComboItem(
                            gt.Name,
							gt));
					}

                    break;
				// phones case
				case TemplateTypes.Phones:
                    // Same lazy load as the gateway case, but from the phones folder.
                    if (_phoneArr == null)
                    {
                        _phonePath = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.TemplatesPath), "phones");
                        _phoneArr = SOLLAVEX.Configuration.Templates.Template.GetPhoneTemplates(ps, _phonePath);
                        _phonesnames = new List<string>();
                        foreach (SOLLAVEX.Configuration.Templates.PhoneTemplate pt in _phoneArr)
                        {
                            _phonesnames.Add(pt.Name);
                        }
                    }

                    // Items carry the PhoneTemplate, whose ActualFileName is used later to build
                    // the path.
                    foreach (SOLLAVEX.Configuration.Templates.PhoneTemplate pt in _phoneArr)
					{
						nameComboBox.Items.Add(new GenericComboItem(
                            pt.Name,
							pt));
					}

                    break;
				// provider case
				case TemplateTypes.Provider:
                    // Same lazy load as the gateway case, but from the provider folder.
                    if (_providerArr == null)
                    {
                        _providerPath = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.TemplatesPath), "provider");
                        _providerArr = SOLLAVEX.Configuration.Templates.Template.GetVoipProviderTemplates(ps, _providerPath);
                        _providerNames = new List<string>();

                        foreach (SOLLAVEX.Configuration.Templates.VoipProviderTemplate vt in _providerArr)
                        {
                            _providerNames.Add(vt.Name);
                        }
                    }

                    foreach (SOLLAVEX.Configuration.Templates.VoipProviderTemplate vt in _providerArr)
					{
						nameComboBox.Items.Add(new GenericComboItem(
                            vt.Name,
							vt));
					}
	
                    break;
				// fax server case
				case TemplateTypes.FaxServer:
                    // Fax templates are simply every file in Data\Fax\Cfg. Directory.GetFiles
                    // throws if that folder is missing, and this handler does not catch the
                    // exception.
                    if (_faxArr == null)
                    {
                        _faxPath = Path.Combine(Utilities.AppPath, @"Data\Fax\Cfg");
                        _faxArr = Directory.GetFiles(_faxPath);
                    }

                    foreach (string s in _faxArr)
					{
						// Fax and CDR items are plain file-name strings, so the name handler uses
						// ToString on them, not GenericComboItem.
						nameComboBox.Items.Add(Path.GetFileName(s));
					}

                    break;
				// cdr case
				case TemplateTypes.CDR:
                    if (_cdrArr == null)
                    {
                        // CDR templates are every file in Data\CDRTemplates, listed by file name
                        // like the fax case.
                        _cdrPath = Path.Combine(Utilities.AppPath, @"Data\CDRTemplates");
                        _cdrArr = Directory.GetFiles(_cdrPath);
                    }
                    foreach (string s in _cdrArr)
					{
						nameComboBox.Items.Add(Path.GetFileName(s));
					}

                    break;
                // voice mail case
                case TemplateTypes.VoiceMail:
                    // Resolves the voice-mail file. It uses the parameter value when that names an
                    // existing file; otherwise it uses VMNTemplate.xml in the templates folder.
                    // Example: an empty parameter value gives
                    // AppPath\TemplatesPath\VMNTemplate.xml.
                    Parameter voiceMailPathParameter = ps.GetParameterByName(ParameterDefinitions.VoiceMailTemplatePath.Name);
                    string path = Path.Combine(Utilities.AppPath, Utilities.TemplatesPath);
                    string fileName = "VMNTemplate.xml";
                    _vmPathInexistent = false;
                    if (voiceMailPathParameter != null)
                    {
                        if (voiceMailPathParameter.Value != string.Empty)
                        {
                            if (File.Exists(voiceMailPathParameter.Value))
                            {
                                _voiceMailPath = voiceMailPathParameter.Value;
                            }
                            else // if file dosn't exist
                            {
                                _voiceMailPath = Path.Combine(path, fileName);
                                _vmPathInexistent = true;
                            }
                        }
                        else // if voiceMailPathParameter.Value == string.Empty
                        {
                            _voiceMailPath = Path.Combine(path, fileName);
                            _vmPathInexistent = true;
                        }
                    }
                    else // if voiceMailPathParameter == null
                    {
                        _voiceMailPath = Path.Combine(path, fileName);
                        _vmPathInexistent = true;
                    }
                    // Only an existing file becomes a selectable name. Otherwise the list stays
                    // empty and nothing is loaded.
                    if (File.Exists(_voiceMailPath))
                    {
                        nameComboBox.Items.Add(Path.GetFileName(_voiceMailPath));
                    }
                    else // if file dosn't exist
                    {
                        // Sets up a save of a new voice-mail file: the type and flag make
                        // SaveSettings write directly to _voiceMailPath. That still needs
                        // _origFileContent to be non-null from an earlier load.
                        _templateType = TemplateTypes.VoiceMail;
                        Utilities.DisableControl(this.nameComboBox, new bool[] { true });
                        editorTextBox.Text = string.Empty;
                        _isVoiceMailTemplate = true;
                        Gizmox.WebGUI.Forms.MessageBox.Show(
                             Language.GetTranslation("templateedit.vmfileerr"),
                                   Language.GetTranslation("BRIVOLIA Interface"),
                                   Gizmox.WebGUI.Forms.MessageBoxButtons.OK,
                                   Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
                    }
                    break;
			}

            // Clears text left from the previous type. If the list has items, selecting the first
            // one below reloads the editor.
            editorTextBox.Text = string.Empty;
            // select first item from namecombobox
            if (nameComboBox.Items.Count > 0)
            {
                // Fires nameComboBox_SelectedIndexChanged, which loads the first file of the new
                // type.
                nameComboBox.SelectedIndex = 0;
            }
		}

		/// <summary>
		/// show the file into the editor and the selected gateway template
		/// in the correct combo box item
		/// </summary>
		/// <param name="sender">Parameter for defining behavior of the handled event</param>
		/// <param name="e">Parameter for defining behavior of the handled event</param>
		private void nameComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Reached after Items.Clear or a selection removed by
            // typeComboBox_SelectedIndexChanged. Nothing should load then.
            if (nameComboBox.SelectedItem == null)
            {
                return;
            }
			// reset parameters
			try
			{
                // Records the type that SaveSettings and SaveFile later use to choose XML or
                // raw-text handling.
                _templateType = (typeComboBox.SelectedItem as ComboItem).type;
				_isVoiceMailTemplate = false;
				string filePath = string.Empty;
				switch (_templateType)
				{
					case TemplateTypes.Gateway:
                        // Path is the type folder plus the template's file name. Tag keeps the
                        // name at load time, and SaveFile compares against it to detect a rename.
                        filePath = Path.Combine(_gatewayPath, ((nameComboBox.SelectedItem as GenericComboItem).value as SOLLAVEX.Configuration.Templates.GatewayTemplate).TemplateFilename);

                        nameComboBox.Tag = ((nameComboBox.SelectedItem as GenericComboItem).value as SOLLAVEX.Configuration.Templates.GatewayTemplate).Name;
                        _currNameList = _gatewayNames;
						break;
					case TemplateTypes.Phones:
                        filePath = Path.Combine(_phonePath, ((nameComboBox.SelectedItem as GenericComboItem).value as SOLLAVEX.Configuration.Templates.PhoneTemplate).ActualFileName);
                        nameComboBox.Tag = ((nameComboBox.SelectedItem as GenericComboItem).value as SOLLAVEX.Configuration.Templates.PhoneTemplate).Name;
                        _currNameList = _phonesnames;
						break;
					case TemplateTypes.Provider:
                        filePath = Path.Combine(_providerPath, ((nameComboBox.SelectedItem as GenericComboItem).value as SOLLAVEX.Configuration.Templates.VoipProviderTemplate).TemplateFilename);
                        nameComboBox.Tag = ((nameComboBox.SelectedItem as GenericComboItem).value as SOLLAVEX.Configuration.Templates.VoipProviderTemplate).Name;
                        _currNameList = _providerNames;
						break;
					case TemplateTypes.FaxServer:
                        // Tag keeps the file name, which SaveSettings passes to the save dialog.
                        filePath = Path.Combine(_faxPath, nameComboBox.SelectedItem.ToString());
						nameComboBox.Tag = nameComboBox.SelectedItem.ToString();
						break;
					case TemplateTypes.CDR:
						filePath = Path.Combine(_cdrPath, nameComboBox.SelectedItem.ToString());
						nameComboBox.Tag = nameComboBox.SelectedItem.ToString();
						break;
                    case TemplateTypes.VoiceMail:
                        // The path was resolved in the type handler. Tag is not changed for voice
                        // mail.
                        filePath = _voiceMailPath;
                        _isVoiceMailTemplate = true;
                        break;
				}
				// If the file cannot be opened, the exception goes to the catch below, and the
				// editor and _origFileContent keep their previous values.
				StreamReader fileReader = new StreamReader(filePath);
				editorTextBox.Text = fileReader.ReadToEnd();
                string s = editorTextBox.Text;
                // Scan the entire string, if we find a \n
                // that is not preceded by \r insert a \r there
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i] == '\n')
                    {
                        // A '\n' at index 0 has no character before it, so it always gets a '\r'.
                        if ((i - 1 >= 0 && s[i - 1] != '\r') || i == 0)
                        {
                            s = s.Insert(i, "\r");
                            i--;
                        }
                    }    
                }
                editorTextBox.Text = s;
                if (editorTextBox.Text.Length * 2 < int.MaxValue)
                {
                    // Lets the text grow to twice its loaded size. Example: a 500-character file
                    // allows edits up to 1000 characters.
                    editorTextBox.MaxLength = editorTextBox.Text.Length * 2;
                }
				// SaveSettings reads the file path back from Tag.
				editorTextBox.Tag = filePath;
                fileReader.Close();
                // Puts the caret at the start with nothing selected.
                editorTextBox.Focus();
                editorTextBox.SelectionStart = 0;
				editorTextBox.SelectionLength = 0;
                // Save the original content for not allowing
                // not to complain about unsaved changes
                _origFileContent = editorTextBox.Text;
			}
			catch (Exception ex)
			{
                // Shows any load failure to the user instead of letting it leave the handler.
                Gizmox.WebGUI.Forms.MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    Gizmox.WebGUI.Forms.MessageBoxButtons.OK,
                    Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
			}
		}

		#endregion
		
		#region save methods
		
		/// <summary>
		/// determines the privileges for saving the settings based on the selected type
		/// </summary>
		public bool SaveSettings()
		{
			// Returns false when it stops early (nothing loaded, direct voice-mail save, no
			// change, missing file) and true once it reaches the end, including after an exception
			// shown in a message box.
			bool saved = false;
			try
			{
                // Null means no file has loaded yet, so there is nothing to save.
                if (_origFileContent == null)
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(
                        Language.GetTranslation("templateedit.editerr"),
                        Language.GetTranslation("BRIVOLIA Interface"),
                        Gizmox.WebGUI.Forms.MessageBoxButtons.OK,
                        Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
                    return saved;
                }

                // Voice mail is written without the dialog and with an empty template name.
                // SaveFile then empties doc/header/name if that node exists.
                if (_isVoiceMailTemplate)
                {
                    // If the voice mail template doesn't exist
                    // or if it is the voice mail template open,
                    // then save to the respective folder
                    SaveFile(_voiceMailPath, string.Empty);
                    return saved;
                }

                // Unchanged text: OK just leaves through the cancel handler, while Apply does
                // nothing.
                if (editorTextBox.Text == _origFileContent)
                {
                    if (!applyPressed)
                    {
                        cancelButton_Click(null, EventArgs.Empty);
                    }
                    return saved;
                }
                else
                {
                    // the new content is recorded by SaveFile once it is written
                }

                // Tag holds the path set by the last successful load.
                string filePath = editorTextBox.Tag.ToString();
				if (File.Exists(filePath) == false)
				{
					// the original file does not exist
                    return saved;
				}

				// Parsing checks that the edited text is well-formed before any dialog opens;
				// malformed XML throws and is reported in the catch. With XmlResolver null, no
				// external resources are fetched. The extension check is case-sensitive.
				XmlDocument doc = null;
				if (Path.GetExtension(filePath).Equals(".xml"))
				{
					doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(editorTextBox.Text);
				}

				// check if the file to be remaned is FaxServerCfg.PHP or CDRON.php, 
				// in which case don't allow the user to remname it
                if (_templateType != TemplateTypes.FaxServer && _templateType != TemplateTypes.CDR)
				{
					string templateName = string.Empty;
                    if (doc == null)
                    {
                        doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(editorTextBox.Text);
                    }
                    XmlNode nameNode = doc.SelectSingleNode("doc/header/name");
                    if (nameNode != null)
                    {
                        templateName = nameNode.InnerText;
                    }
					if (_saveFile != null)
					{
						_saveFile.Dispose();
					}

					// The dialog receives the folder, file name, the name from the XML, the name
					// at load time (Tag), the existing names and SaveFile as its callback.
					_saveFile = new SaveTemplateFile(
                        Directory.GetParent(filePath).FullName,
                        Path.GetFileName(filePath),
						templateName, 
						nameComboBox.Tag.ToString(),
                        this._currNameList,
						new SaveTemplateFile.SaveDelegate(SaveFile));     
				}
				else
				{
                    if (_saveFile != null)
                    {
                        _saveFile.Dispose();
                    }
                    // Fax and CDR files get a dialog with only folder, file name and the callback,
                    // with no template name.
                    _saveFile = new SaveTemplateFile(
                        Directory.GetParent(filePath).FullName,
                        Path.GetFileName(filePath),
                        new SaveTemplateFile.SaveDelegate(SaveFile));     
				}
				// The file itself is written when the dialog calls SaveFile, not here.
				_saveFile.ShowDialog();
                
			}
			catch (Exception ex)
			{
                Gizmox.WebGUI.Forms.MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    Gizmox.WebGUI.Forms.MessageBoxButtons.OK,
                    Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
			return true;
		}

        #endregion

        #region click handlers

        /// <summary>
        /// saves the changes and closes the editor
        /// </summary>
        /// <param name="sender">Parameter for defining behavior of the handled event</param>
        /// <param name="e">Parameter for defining behavior of the handled event</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // False tells SaveFile to return to the settings view after writing.
            applyPressed = false;
            SaveSettings();
        }

        /// <summary>
        /// apply button clicked, save changes
        /// </summary>
        /// <param name="sender">Parameter for defining behavior of the handled event</param>
        /// <param name="e">Parameter for defining behavior of the handled event</param>
        private void applyButton_Click(object sender, EventArgs e)
        {
            // True keeps the editor open, and after a rename SaveFile rebuilds the lists.
            applyPressed = true;
            SaveSettings();
        }

        /// <summary>
        /// Creates or updates the parameter
        /// </summary>
        /// <param name="prmObj">The parameter to update</param>
        /// <param name="newValue">The value to use</param>
        public void CreateOrUpdateParam(ParameterObj prmObj, string newValue)
        {
            // Looks up the parameter by name. A missing one is created with the name, description
            // and type from the definition, and in both cases the value is set and saved.
            Parameter prm = ps.GetParameterByName(prmObj.Name);
            if (prm == null)
            {
                prm = ps.CreateParameter();
                prm.Name = prmObj.Name;
                prm.Description = prmObj.Description;
                prm.Type = prmObj.ParamType;
            }
            prm.Value = newValue;
            prm.Save();
        }

        /// <summary>
        /// callback method for save the selected file with the typed filename or template name
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="templateName">template name</param>
        public void SaveFile(string filePath, string templateName)
        {
            try
            {
                // Every type except fax and CDR is re-parsed so the template name can be written
                // into doc/header/name before saving.
                if (_templateType != TemplateTypes.FaxServer && _templateType != TemplateTypes.CDR)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(editorTextBox.Text);
                    XmlNode nameNode = doc.SelectSingleNode("doc/header/name");
                    if (nameNode != null)
                    {
                        nameNode.InnerText = templateName;
                    }

                    // the template is a voice mail one
                    if (_isVoiceMailTemplate)
                    {
                        // check if the xml has the first child as the xml declaration section
                        // if yes, change encoding to UTF-8
                        // otherwise create the declaration and set encoding to UTF-8
                        if (doc.FirstChild.NodeType == XmlNodeType.XmlDeclaration)
                        {
                            XmlDeclaration xmldecl = (XmlDeclaration)doc.FirstChild;
                            xmldecl.Encoding = "UTF-8";
                        }
                        else
                        {
                            XmlDeclaration xmldecl;
                            xmldecl = doc.CreateXmlDeclaration("1.0", null, null);
                            xmldecl.Encoding = "UTF-8";
                            XmlElement root = doc.DocumentElement;
                            doc.InsertBefore(xmldecl, root);
                        }

                        // if this is a voice mail template, create the corresponding parameter
                        // with the newly-defined path of the template
                        CreateOrUpdateParam(ParameterDefinitions.VoiceMailTemplatePath, filePath);
                    }

                    // Writes the parsed document, so the file's formatting can differ from what
                    // was typed.
                    doc.Save(filePath);
                }
                else
                {
                    // Fax and CDR files are written exactly as typed.
                    StreamWriter sw = new StreamWriter(filePath);
                    sw.Write(editorTextBox.Text);
                    sw.Close();
                }
                // save the new content
                _origFileContent = editorTextBox.Text;
                // For phones, uses the currently selected display name as the entry to reselect
                // after a reload. Other types reselect by the new template name.
                string oldTmpName = templateName;
                if (_templateType == TemplateTypes.Phones)
                {
                    oldTmpName = nameComboBox.SelectedItem.ToString();
                    // Clears the phone template cache so the reload below sees the saved file.
                    SOLLAVEX.Configuration.Templates.Template.ClearPhoneTemplCache();
                }

                if (applyPressed)
                {
                    // A rename on Apply clears the cache for that type and rebuilds the lists.
                    // Example: gateway "A" saved as "B" clears _gatewayArr, reloads it, sets Tag
                    // to "B" and reselects the "B" entry.
                    if (templateName != nameComboBox.Tag.ToString())
                    {
                        _origFileContent = editorTextBox.Text;
                        switch (_templateType)
                        {
                            case TemplateTypes.Gateway:
                                _gatewayArr = null;
                                break;
                            case TemplateTypes.Phones:
                                _phoneArr = null;
                                break;
                            case TemplateTypes.Provider:
                                _providerArr = null;
                                break;
                            case TemplateTypes.FaxServer:
                                _faxArr = null;
                                // The fax list shows file names, so the name to reselect and store
                                // in Tag becomes the saved file's name.
                                templateName = Path.GetFileName(filePath);
                                break;
                            case TemplateTypes.CDR:
                                _cdrArr = null;
                                break;
                        }
                        // Rebuilds the name list and selects its first entry, which loads that
                        // file before the loop below reselects the saved one.
                        typeComboBox_SelectedIndexChanged(null, EventArgs.Empty);
                        nameComboBox.Tag = templateName;
                        foreach (object o in nameComboBox.Items)
                        {
                            if (o.ToString().Equals(oldTmpName))
                            {
                                nameComboBox.SelectedItem = o;
                                break;
                            }
                        }
                        // Falls back to the first entry when no matching name was found.
                        if (nameComboBox.SelectedItem == null)
                        {
                            nameComboBox.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    // After OK, replaces this editor in its parent panel with a fresh settings
                    // view.
                    SettingsView settings = new SettingsView(SettingsView.TreeSelectItem.NothingSelected);
                    Utilities.ControlToPanel(this.Parent as Panel, settings);
                }
            }
            catch (Exception ex)
            {
                Gizmox.WebGUI.Forms.MessageBox.Show(
                    Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    Gizmox.WebGUI.Forms.MessageBoxButtons.OK,
                    Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the editor and returns to the settings view
        /// </summary>
        /// <param name="sender">Parameter for defining behavior of the handled event</param>
        /// <param name="e">Parameter for defining behavior of the handled event</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Leaves without saving, so any unsaved edits are discarded.
            SettingsView settings = new SettingsView(SettingsView.TreeSelectItem.NothingSelected);
            Utilities.ControlToPanel(this.Parent as Panel, settings);
        }

        #endregion

        #endregion

        #region Text Search

        /// <summary>
        /// Delegate used by the find dialog
        /// </summary>
        public delegate void FindDelegate(string strTxt);

        /// <summary>
        /// Handles KeyDown event
        /// </summary>
        private void editorTextBox_KeyDown(Object objSender, Gizmox.WebGUI.Forms.KeyEventArgs objArgs)
        {
            // Ctrl+F opens at most one find dialog: findTemplate stays non-null until SetTxtToSrch
            // clears it.
            if (objArgs.Control && objArgs.KeyCode == Keys.F)
            {
                if (findTemplate != null)
                {
                    return;
                }

                // The main form sits five parents above this control and becomes the dialog's
                // owner.
                MainForm form = this.Parent.Parent.Parent.Parent.Parent as MainForm;
                // The dialog searches through FindMethod and hands its text back through
                // SetTxtToSrch.
                findTemplate = new FindTemplate(new FindDelegate(FindMethod), new FindDelegate(SetTxtToSrch));
                // Pre-fills the dialog with the current selection.
                findTemplate.SetText(editorTextBox.SelectedText);
                findTemplate.Owner = form;
                findTemplate.Show();
            }
            if (objArgs.KeyCode == Keys.F3)
            {

                // F3 repeats the last search. With no earlier search the text is empty and
                // FindMethod does nothing.
                FindMethod(prevSrchTxt);
            }

            if (objArgs.Control && objArgs.KeyCode == Keys.A)
            {
				editorTextBox.SelectAll();

                // Marks the key as handled once the whole text is selected.
                objArgs.Handled = true;
            }
        }

        /// <summary>
        /// Method for finding text in textbox
        /// </summary>
        /// <param name="txt">Text to find</param>
        public void FindMethod(string txt)
        {
            // An empty search text leaves the selection and position unchanged.
            if (txt == String.Empty)
            {
                return;
            }
            if (prevSrchTxt != txt)
            {
                prevSrchTxt = txt;
            }
			// The text may have shrunk since the last search, for example after an edit or a
			// reload, so the search restarts from the beginning.
			if (pos > editorTextBox.Text.Length)
			{
				pos = 0;
			}
			// String.IndexOf with a start index is a case-sensitive search using the current
			// culture, beginning at pos.
			pos = editorTextBox.Text.IndexOf(txt, pos);

            // Wraps around: if nothing is found after pos, the search runs again from the start.
            // If the text is still not found, pos resets to 0 and the selection is left as it was.
            if (pos == -1)
            {
                pos = 0;

                // Message text cannot be found 
				pos = editorTextBox.Text.IndexOf(txt, pos);

                if (pos == -1)
                {
                    pos = 0;

                    return;
                }
            }
			editorTextBox.Select(pos, txt.Length);
			editorTextBox.SelectionStart = pos;
			editorTextBox.ScrollToCaret();

            // Moves past the match so the next call finds the following one. Example: in "abcabc",
            // searching "bc" selects index 1, then 4; the next call wraps and selects 1 again.
            pos += txt.Length;
        }

        /// <summary>
        /// Sets the text of notesMemoBox
        /// </summary>
        /// <param name="txt"></param>
        public void SetTxtToSrch(string txt)
        {
            // Keeps the dialog's text for F3, and clearing findTemplate lets Ctrl+F open a new
            // dialog.
            prevSrchTxt = txt;
            findTemplate = null;
        }

        /// <summary>
        /// Enum used for indicating the type of the template
        /// </summary>
        public enum TemplateTypes
        {
            /// <summary>
            /// gateway template type
            /// </summary>
            Gateway,
            /// <summary>
            /// provider template type
            /// </summary>
            Provider,
            /// <summary>
            /// phones template type
            /// </summary>
            Phones,
            /// <summary>
            /// fax server template type
            /// </summary>
            FaxServer,
            /// <summary>
            /// CDR template type
            /// </summary>
            CDR,
			/// <summary>
			/// voice mail template type
			/// </summary>
			VoiceMail
        };

        /// <summary>
        /// Last search text, shared by F3, FindMethod and SetTxtToSrch.
        /// </summary>
        private string prevSrchTxt = String.Empty;

		#endregion
    }
}
