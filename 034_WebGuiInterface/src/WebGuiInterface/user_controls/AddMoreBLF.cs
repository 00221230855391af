/*
 * Dialog that edits BLF entries numbered from 17 upward. It loads any existing entries from a
 * passed-in dictionary into rows and writes the edited rows back when OK is pressed. Rows are
 * added in pairs: each AddBLFPair call puts two MoreBlfUserControl instances side by side in one
 * horizontal panel, registers them in _blfsCtrlsDict by number and advances _blfNextAvNo, a
 * counter shared by the constructor and the add link. OK validates every row before saving any. It
 * then saves either into the given dictionary or, when several extensions are edited together,
 * into each extension's phone device BLF dictionary.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;
using Label = Gizmox.WebGUI.Forms.Label;
using MessageBox = Gizmox.WebGUI.Forms.MessageBox;
using LinkLabel = Gizmox.WebGUI.Forms.LinkLabel;
using Panel = Gizmox.WebGUI.Forms.Panel;
using Control = System.Windows.Forms.Control;

namespace WebGuiInterface.user_controls
{
    public class AddMoreBLF : BaseForm
    {
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.blfFlowLayoutPanel = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.label3 = new Gizmox.WebGUI.Forms.Label();
            this.addBlfLinkLabel = new Gizmox.WebGUI.Forms.LinkLabel();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.buttonsDockedPanel = new Gizmox.WebGUI.Forms.Panel();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.label4 = new Gizmox.WebGUI.Forms.Label();
            this.SuspendLayout();
            // 
            // hlpLabel
            // 
            this.hlpLabel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.hlpLabel.BorderWidth = 2;
            this.hlpLabel.Location = new System.Drawing.Point(12, 9);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(806, 32);
            this.hlpLabel.TabIndex = 0;
            this.hlpLabel.Text = "editext.addmoreblf.hlplabel";
            // 
            // blfFlowLayoutPanel
            // 
            this.blfFlowLayoutPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.blfFlowLayoutPanel.AutoScroll = true;
            this.blfFlowLayoutPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.blfFlowLayoutPanel.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.TopDown;
            this.blfFlowLayoutPanel.Location = new System.Drawing.Point(12, 87);
            this.blfFlowLayoutPanel.Name = "blfFlowLayoutPanel";
            this.blfFlowLayoutPanel.Size = new System.Drawing.Size(796, 295);
            this.blfFlowLayoutPanel.TabIndex = 1;
            this.blfFlowLayoutPanel.WrapContents = false;
            // 
            // label2
            // 
            this.label2.BorderColor = System.Drawing.Color.Red;
            this.label2.BorderWidth = 2;
            this.label2.Location = new System.Drawing.Point(62, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "editext.phonprov.seltypelbl";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.BorderColor = System.Drawing.Color.Red;
            this.label3.BorderWidth = 2;
            this.label3.Location = new System.Drawing.Point(239, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "editext.phonprov.actionlbl";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // addBlfLinkLabel
            // 
            this.addBlfLinkLabel.Location = new System.Drawing.Point(13, 47);
            this.addBlfLinkLabel.Name = "addBlfLinkLabel";
            this.addBlfLinkLabel.Size = new System.Drawing.Size(75, 16);
            this.addBlfLinkLabel.TabIndex = 3;
            this.addBlfLinkLabel.Text = "editext.phonprov.newblf";
            this.addBlfLinkLabel.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.addBlfLinkLabel_LinkClicked);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(37, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = Gizmox.WebGUI.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(118, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // buttonsDockedPanel
            // 
            this.buttonsDockedPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.buttonsDockedPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.buttonsDockedPanel.Controls.Add(this.buttonsPanel);
            this.buttonsDockedPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Bottom;
            this.buttonsDockedPanel.Location = new System.Drawing.Point(0, 402);
            this.buttonsDockedPanel.Name = "buttonsDockedPanel";
            this.buttonsDockedPanel.Size = new System.Drawing.Size(830, 34);
            this.buttonsDockedPanel.TabIndex = 4;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Bottom | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Location = new System.Drawing.Point(613, 1);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(195, 27);
            this.buttonsPanel.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.BorderColor = System.Drawing.Color.Red;
            this.label1.BorderWidth = 2;
            this.label1.Location = new System.Drawing.Point(632, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "editext.phonprov.actionlbl";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.BorderColor = System.Drawing.Color.Red;
            this.label4.BorderWidth = 2;
            this.label4.Location = new System.Drawing.Point(455, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(148, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "editext.phonprov.seltypelbl";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // AddMoreBLF
            // 
            this.AcceptButton = this.okButton;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonsDockedPanel);
            this.Controls.Add(this.blfFlowLayoutPanel);
            this.Controls.Add(this.addBlfLinkLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.hlpLabel);
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(830, 436);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
            this.Text = "editext.addmoreblf.formtitle";
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.Label hlpLabel;
        /// <summary>
        /// Holds one horizontal panel per row, stacked top-down without wrapping and scrolled when
        /// they overflow.
        /// </summary>
        private Gizmox.WebGUI.Forms.FlowLayoutPanel blfFlowLayoutPanel;
        /// <summary>
        /// label2/label3 (x 62 and 239) and label4/label1 (x 455 and 632) head the left and right
        /// control of each row.
        /// </summary>
        private Gizmox.WebGUI.Forms.Label label2;
        private Gizmox.WebGUI.Forms.Label label3;
        private Gizmox.WebGUI.Forms.LinkLabel addBlfLinkLabel;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.Panel buttonsDockedPanel;
        private Gizmox.WebGUI.Forms.Label label1;
        private Gizmox.WebGUI.Forms.Label label4;
        private Gizmox.WebGUI.Forms.Panel buttonsPanel;
        #endregion

        /// <summary>
        /// In single-extension mode saves go straight into this dictionary; in bulk mode it
        /// receives a copy of each saved entry.
        /// </summary>
        private Dictionary<string, SOLLAVEX.Configuration.Templates.PhoneDevice.BLF> _blfsDict;
        /// <summary>
        /// Keyed by the BLF number as a string, so the constructor can find the row for an existing
        /// entry.
        /// </summary>
        private Dictionary<string, MoreBlfUserControl> _blfsCtrlsDict;
        private ProvisionExtensions _provExt;
        private SOLLAVEX.Configuration.Extension[] _extArr;
        /// <summary>
        /// Checked only against the first number of a new pair; the second number is one higher.
        /// </summary>
        private static int maxBlfNo = 129;
        /// <summary>
        /// Next unused BLF number; starts at 17, so this dialog never shows numbers below 17.
        /// </summary>
        private int _blfNextAvNo = 17;
        /// <summary>
        /// Set when more than one extension is passed in.
        /// </summary>
        private bool _bulkEdit = false;

        public AddMoreBLF(Dictionary<string, SOLLAVEX.Configuration.Templates.PhoneDevice.BLF> blfsDict, ProvisionExtensions provExt, SOLLAVEX.Configuration.Extension[] extArr)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The icon is read from MainForm's resources, so an entry named "BRIVOLIA" must exist
            // there.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Icon = (System.Drawing.Icon) resources.GetObject("BRIVOLIA");
            // Starting at -1 means an empty dictionary leaves this below 17, so no entries are
            // loaded.
            int maxBlfNumber = -1;

            _blfsDict = blfsDict;
            _provExt = provExt;
            _extArr = extArr;
            if (_extArr.Length > 1) {
                _bulkEdit = true;
            }
            _blfsCtrlsDict = new Dictionary<string, MoreBlfUserControl>();
            // Ten pairs create rows 17 to 36 and leave _blfNextAvNo at 37.
            for (int i = 0; i < 10; i++)
            {
                AddBLFPair(_blfNextAvNo); // 10 - pre-filled
            }

            foreach (KeyValuePair<string, SOLLAVEX.Configuration.Templates.PhoneDevice.BLF> kvp in blfsDict)
            {
                if (Utilities.StringToInt(kvp.Key) > maxBlfNumber)
                    maxBlfNumber = Utilities.StringToInt(kvp.Key);
            }

            // Only keys above 16 have rows here.
            if (maxBlfNumber > 16)
            {
                for (int i = 17; i <= maxBlfNumber; i++)
                {
                    // Adds at most one pair per step, so the row for i always exists before it is
                    // looked up. For a highest key of 40: at i=17 rows 37–38 are added and at i=18
                    // rows 39–40, after which 41 > 40 stops further additions.
                    if (maxBlfNumber >= _blfNextAvNo)
                        AddBLFPair(_blfNextAvNo);

                    if (blfsDict.ContainsKey(i.ToString()))
                    {
                        MoreBlfUserControl blfUserCtrl = _blfsCtrlsDict[i.ToString()];
                        ProvisionExtensions.LoadBlf(blfsDict,
                                                    blfUserCtrl.TypeComboBox, blfUserCtrl.ActionComboBox,
                                                    blfUserCtrl.ActiontextBox, blfUserCtrl.BlfNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Uses nextBlfNo and nextBlfNo+1 and leaves _blfNextAvNo at nextBlfNo+2. For example, 37
        /// gives rows 37 and 38 and sets the counter to 39.
        /// </summary>
        private void AddBLFPair(int nextBlfNo)
        {
            FlowLayoutPanel flPanel = new FlowLayoutPanel();
            flPanel.FlowDirection = FlowDirection.LeftToRight;
            flPanel.WrapContents = false;
            flPanel.AutoSize = true;
            flPanel.Size = new System.Drawing.Size(1000, 20);
            flPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);

            MoreBlfUserControl blfCtrl = new MoreBlfUserControl();
            blfCtrl.BlfNumber = nextBlfNo.ToString();
            // Assignment by indexer replaces any earlier control stored under the same number.
            _blfsCtrlsDict[nextBlfNo.ToString()] = blfCtrl;
            nextBlfNo++;
            flPanel.Controls.Add(blfCtrl);

            blfCtrl = new MoreBlfUserControl();
            blfCtrl.BlfNumber = nextBlfNo.ToString();
            _blfsCtrlsDict[nextBlfNo.ToString()] = blfCtrl;
            flPanel.Controls.Add(blfCtrl);

            blfFlowLayoutPanel.Controls.Add(flPanel);
            _blfNextAvNo = nextBlfNo;
            _blfNextAvNo++;
        }


        private void addBlfLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // At the limit no row is added and an error box is shown instead.
            if (_blfNextAvNo <= maxBlfNo) {
                AddBLFPair(_blfNextAvNo);
            } else {
                MessageBox.Show(Language.GetTranslation("editext.phonprov.maxblf"), Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // All rows are validated before any is saved. A failing row returns with the dialog
            // open and nothing written.
            foreach (System.Windows.Forms.Control vCtrl in blfFlowLayoutPanel.Controls)
            {
                if (vCtrl is FlowLayoutPanel) {
                    foreach (System.Windows.Forms.Control vIrCtrl in vCtrl.Controls) {
                        MoreBlfUserControl vBlfCtrl = vIrCtrl as MoreBlfUserControl;
                        if (!vBlfCtrl.ValidateData())
                            return;
                    }
                }
            }
            // Second pass writes; it runs only after the first pass found every row valid.
            foreach (System.Windows.Forms.Control ctrl in blfFlowLayoutPanel.Controls)
            {
                if (ctrl is FlowLayoutPanel) {
                    foreach (System.Windows.Forms.Control irCtrl in ctrl.Controls) {
                        MoreBlfUserControl blfCtrl = irCtrl as MoreBlfUserControl;
                        if (!blfCtrl.ValidateData()) 
                            return;
                        
                        // With an empty extension array this loop does nothing and no row is
                        // saved.
                        foreach (SOLLAVEX.Configuration.Extension ext in _extArr) {
                            Dictionary<string, SOLLAVEX.Configuration.Templates.PhoneDevice.BLF> extBlfDict;
                            if (_bulkEdit){
                                // Extensions without a phone device, or whose device lookup
                                // returns null, are left unchanged in bulk mode.
                                if (ext.PhoneDevices.Length == 0) 
                                    continue;

                                SOLLAVEX.Configuration.Templates.PhoneDevice.LocalPhoneDevice currentDevice = ProvisionExtensions.GetPhoneDevice(ext);
                                if(currentDevice == null)
                                    continue;

                                extBlfDict = currentDevice.BLFS;
                            } else {
                                // With one extension every save goes into the dictionary passed to
                                // the constructor.
                                extBlfDict = _blfsDict;
                            }

                            if (extBlfDict != null) {
                                // HasChanges is raised only when SaveBLF reports a change; a row
                                // that saves nothing leaves it as it was.
                                if (ProvisionExtensions.SaveBLF(extBlfDict, blfCtrl.TypeComboBox, blfCtrl.ActionComboBox, blfCtrl.ActiontextBox, blfCtrl.BlfNumber, _bulkEdit)) {
                                    _provExt.HasChanges = true;
                                    if (_bulkEdit) 
                                        _blfsDict[blfCtrl.BlfNumber] = extBlfDict[blfCtrl.BlfNumber];
                                }
                            }
                        }
                    }
                }
            }
            // Both a completed OK and Cancel drop the reference to the extension editor before
            // closing.
            _provExt = null;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            _provExt = null;
            Close();
        }
    }
}
