/*
 * Lays out the call-forward group boxes and ring-mobile check boxes, then adds the tab control and
 * resumes layout.
 */
using System;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using calreTroPhoneSystem;
using calreTroDevInterface;
using doLogs;
using startUpConfiguration;
using utils;
using myPhoneInterface.Exports;

using System.Resources;
using myPhoneInterface.System_Classes;

namespace WebGuiInterface
{
    public partial class AdvancedFwRules : myPhoneInterface.Base_Controls.BaseControl
    {
        /// <summary>
        /// Several ring-mobile group boxes share location (16, 425) or (16, 718), so they overlap
        /// if shown together.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.fwrdExtCust2GroupBox.Controls.Add(this.mobileCust2ExtRadioButton);
            this.fwrdExtCust2GroupBox.Controls.Add(this.extSkypeExtIButton);
            this.fwrdExtCust2GroupBox.Controls.Add(this.extensionsExtIButton);
            this.fwrdExtCust2GroupBox.Controls.Add(this.dontFwrdExtCheckBox);
            this.fwrdExtCust2GroupBox.Controls.Add(this.boomerangExtCheckBox);
            this.fwrdExtCust2GroupBox.Controls.Add(this.extOrSkypeExtTextBox);
            this.fwrdExtCust2GroupBox.Controls.Add(this.extensionsExtComboBox);
            this.fwrdExtCust2GroupBox.Controls.Add(this.voiceMailExtRadioButton);
            this.fwrdExtCust2GroupBox.Controls.Add(this.extensionsExtRadioButton);
            this.fwrdExtCust2GroupBox.Controls.Add(this.extOrSkypeExtRadioButton);
            this.fwrdExtCust2GroupBox.Controls.Add(this.custom2ExternalHlpLlabel);
            this.fwrdExtCust2GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.fwrdExtCust2GroupBox.Location = new System.Drawing.Point(16, 220);
            this.fwrdExtCust2GroupBox.Name = "fwrdExtCust2GroupBox";
            this.fwrdExtCust2GroupBox.Size = new System.Drawing.Size(677, 199);
            this.fwrdExtCust2GroupBox.TabIndex = 9;
            this.fwrdExtCust2GroupBox.Text = "editext.fwrgrp2.fwexternalcalls";
            // 
            // deflCustRadioButton
            // 
            this.deflCustRadioButton.Location = new System.Drawing.Point(19, 105);
            this.deflCustRadioButton.Name = "deflCustRadioButton";
            this.deflCustRadioButton.Size = new System.Drawing.Size(322, 18);
            this.deflCustRadioButton.TabIndex = 13;
            this.deflCustRadioButton.Text = "editext.fwrgrp3.deflect";
            // 
            // deflCustTextBox
            // 
            this.deflCustTextBox.Location = new System.Drawing.Point(344, 105);
            this.deflCustTextBox.Name = "deflCustTextBox";
            this.deflCustTextBox.Size = new System.Drawing.Size(182, 20);
            this.deflCustTextBox.TabIndex = 14;
            this.deflCustTextBox.Click += new System.EventHandler(this.deflCustTextBox_Click);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
            this.pictureBox6.Location = new System.Drawing.Point(532, 105);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(22, 17);
            this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox6.TabIndex = 8;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // mobileCust2ExtRadioButton
            // 
            this.mobileCust2ExtRadioButton.Location = new System.Drawing.Point(19, 64);
            this.mobileCust2ExtRadioButton.Name = "mobileCust2ExtRadioButton";
            this.mobileCust2ExtRadioButton.Size = new System.Drawing.Size(309, 19);
            this.mobileCust2ExtRadioButton.TabIndex = 2;
            this.mobileCust2ExtRadioButton.Text = "editext.fwrgrp3.mobileno";
            this.mobileCust2ExtRadioButton.CheckedChanged += new System.EventHandler(this.mobileCust2ExtRadioButton_CheckedChanged);
            // 
            // extSkypeExtIButton
            // 
            this.extSkypeExtIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
            this.extSkypeExtIButton.Location = new System.Drawing.Point(532, 128);
            this.extSkypeExtIButton.Name = "extSkypeExtIButton";
            this.extSkypeExtIButton.Size = new System.Drawing.Size(22, 17);
            this.extSkypeExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.extSkypeExtIButton.TabIndex = 8;
            this.extSkypeExtIButton.TabStop = false;
            this.extSkypeExtIButton.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // extensionsExtIButton
            // 
            this.extensionsExtIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
            this.extensionsExtIButton.Location = new System.Drawing.Point(532, 81);
            this.extensionsExtIButton.Name = "extensionsExtIButton";
            this.extensionsExtIButton.Size = new System.Drawing.Size(22, 17);
            this.extensionsExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.extensionsExtIButton.TabIndex = 8;
            this.extensionsExtIButton.TabStop = false;
            this.extensionsExtIButton.Text = "editext.fwrgrp2.giveBusyIButton";
            // 
            // dontFwrdExtCheckBox
            // 
            this.dontFwrdExtCheckBox.Checked = false;
            this.dontFwrdExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.dontFwrdExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.dontFwrdExtCheckBox.Location = new System.Drawing.Point(20, 175);
            this.dontFwrdExtCheckBox.Name = "dontFwrdExtCheckBox";
            this.dontFwrdExtCheckBox.Size = new System.Drawing.Size(496, 17);
            this.dontFwrdExtCheckBox.TabIndex = 16;
            this.dontFwrdExtCheckBox.Text = "editext.fwrgrp3.dontfwrd";
            this.dontFwrdExtCheckBox.ThreeState = false;
            // 
            // boomerangExtCheckBox
            // 
            this.boomerangExtCheckBox.Checked = false;
            this.boomerangExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.boomerangExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.boomerangExtCheckBox.Location = new System.Drawing.Point(20, 152);
            this.boomerangExtCheckBox.Name = "boomerangExtCheckBox";
            this.boomerangExtCheckBox.Size = new System.Drawing.Size(496, 18);
            this.boomerangExtCheckBox.TabIndex = 15;
            this.boomerangExtCheckBox.ThreeState = false;
            // 
            // extOrSkypeExtTextBox
            // 
            this.extOrSkypeExtTextBox.Location = new System.Drawing.Point(344, 128);
            this.extOrSkypeExtTextBox.Name = "extOrSkypeExtTextBox";
            this.extOrSkypeExtTextBox.Size = new System.Drawing.Size(182, 20);
            this.extOrSkypeExtTextBox.TabIndex = 14;
            this.extOrSkypeExtTextBox.Click += new System.EventHandler(this.extOrSkypeExtTextBox_Click);
            // 
            // extensionsExtComboBox
            // 
            this.extensionsExtComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Raised;
            this.extensionsExtComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensionsExtComboBox.Location = new System.Drawing.Point(344, 81);
            this.extensionsExtComboBox.Name = "extensionsExtComboBox";
            this.extensionsExtComboBox.Size = new System.Drawing.Size(182, 21);
            this.extensionsExtComboBox.TabIndex = 12;
            this.extensionsExtComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMailExtRadioButton
            // 
            this.voiceMailExtRadioButton.Checked = true;
            this.voiceMailExtRadioButton.Location = new System.Drawing.Point(19, 43);
            this.voiceMailExtRadioButton.Name = "voiceMailExtRadioButton";
            this.voiceMailExtRadioButton.Size = new System.Drawing.Size(294, 19);
            this.voiceMailExtRadioButton.TabIndex = 10;
            this.voiceMailExtRadioButton.Text = "editext.fwrgrp3.voicemail";
            this.voiceMailExtRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailExtRadioButton_CheckedChanged);
            // 
            // extensionsExtRadioButton
            // 
            this.extensionsExtRadioButton.Location = new System.Drawing.Point(19, 85);
            this.extensionsExtRadioButton.Name = "extensionsExtRadioButton";
            this.extensionsExtRadioButton.Size = new System.Drawing.Size(322, 18);
            this.extensionsExtRadioButton.TabIndex = 11;
            this.extensionsExtRadioButton.Text = "editext.fwrgrp3.extension";
            this.extensionsExtRadioButton.CheckedChanged += new System.EventHandler(this.extensionsExtRadioButton_CheckedChanged);
            // 
            // extOrSkypeExtRadioButton
            // 
            this.extOrSkypeExtRadioButton.Location = new System.Drawing.Point(19, 128);
            this.extOrSkypeExtRadioButton.Name = "extOrSkypeExtRadioButton";
            this.extOrSkypeExtRadioButton.Size = new System.Drawing.Size(309, 18);
            this.extOrSkypeExtRadioButton.TabIndex = 13;
            this.extOrSkypeExtRadioButton.Text = "editext.fwrgrp3.externalORskype";
            this.extOrSkypeExtRadioButton.CheckedChanged += new System.EventHandler(this.extOrSkypeExtRadioButton_CheckedChanged);
            // 
            // custom2ExternalHlpLlabel
            // 
            this.custom2ExternalHlpLlabel.Location = new System.Drawing.Point(6, 22);
            this.custom2ExternalHlpLlabel.Name = "custom2ExternalHlpLlabel";
            this.custom2ExternalHlpLlabel.Size = new System.Drawing.Size(663, 18);
            this.custom2ExternalHlpLlabel.TabIndex = 3;
            this.custom2ExternalHlpLlabel.TabStop = false;
            this.custom2ExternalHlpLlabel.Text = "editext.fwrgrp3.hlplbl";
            // 
            // fwrdIntCust1GroupBox
            // 
            this.fwrdIntCust1GroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.fwrdIntCust1GroupBox.Controls.Add(this.mobileCust2IntRadioButton);
            this.fwrdIntCust1GroupBox.Controls.Add(this.extSkypeIntIButton);
            this.fwrdIntCust1GroupBox.Controls.Add(this.extensionsIntIButton);
            this.fwrdIntCust1GroupBox.Controls.Add(this.dontFwrdIntCheckBox);
            this.fwrdIntCust1GroupBox.Controls.Add(this.boomerangIntCheckBox);
            this.fwrdIntCust1GroupBox.Controls.Add(this.extOrSkypeIntTextBox);
            this.fwrdIntCust1GroupBox.Controls.Add(this.extensionsIntComboBox);
            this.fwrdIntCust1GroupBox.Controls.Add(this.voiceMailIntRadioButton);
            this.fwrdIntCust1GroupBox.Controls.Add(this.extensionsIntRadioButton);
            this.fwrdIntCust1GroupBox.Controls.Add(this.extOrSkypeIntRadioButton);
            this.fwrdIntCust1GroupBox.Controls.Add(this.custom2InternalHlpLabel);
            this.fwrdIntCust1GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.fwrdIntCust1GroupBox.Location = new System.Drawing.Point(16, 36);
            this.fwrdIntCust1GroupBox.Name = "fwrdIntCust1GroupBox";
            this.fwrdIntCust1GroupBox.Size = new System.Drawing.Size(677, 178);
            this.fwrdIntCust1GroupBox.TabIndex = 0;
            this.fwrdIntCust1GroupBox.Text = "editext.fwrgrp2.fwrdinternalcalls";
            // 
            // mobileCust2IntRadioButton
            // 
            this.mobileCust2IntRadioButton.Location = new System.Drawing.Point(19, 64);
            this.mobileCust2IntRadioButton.Name = "mobileCust2IntRadioButton";
            this.mobileCust2IntRadioButton.Size = new System.Drawing.Size(294, 19);
            this.mobileCust2IntRadioButton.TabIndex = 2;
            this.mobileCust2IntRadioButton.Text = "editext.fwrgrp3.mobileno";
            this.mobileCust2IntRadioButton.CheckedChanged += new System.EventHandler(this.mobileCust2IntRadioButton_CheckedChanged);
            // 
            // extSkypeIntIButton
            // 
            this.extSkypeIntIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
            this.extSkypeIntIButton.Location = new System.Drawing.Point(532, 105);
            this.extSkypeIntIButton.Name = "extSkypeIntIButton";
            this.extSkypeIntIButton.Size = new System.Drawing.Size(22, 17);
            this.extSkypeIntIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.extSkypeIntIButton.TabIndex = 8;
            this.extSkypeIntIButton.TabStop = false;
            this.extSkypeIntIButton.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // extensionsIntIButton
            // 
            this.extensionsIntIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
            this.extensionsIntIButton.Location = new System.Drawing.Point(532, 81);
            this.extensionsIntIButton.Name = "extensionsIntIButton";
            this.extensionsIntIButton.Size = new System.Drawing.Size(22, 17);
            this.extensionsIntIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.extensionsIntIButton.TabIndex = 8;
            this.extensionsIntIButton.TabStop = false;
            this.extensionsIntIButton.Text = "editext.fwrgrp2.giveBusyIButton";
            // 
            // dontFwrdIntCheckBox
            // 
            this.dontFwrdIntCheckBox.Checked = false;
            this.dontFwrdIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.dontFwrdIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.dontFwrdIntCheckBox.Location = new System.Drawing.Point(20, 153);
            this.dontFwrdIntCheckBox.Name = "dontFwrdIntCheckBox";
            this.dontFwrdIntCheckBox.Size = new System.Drawing.Size(496, 17);
            this.dontFwrdIntCheckBox.TabIndex = 7;
            this.dontFwrdIntCheckBox.Text = "editext.fwrgrp3.dontfwrd";
            this.dontFwrdIntCheckBox.ThreeState = false;
            // 
            // boomerangIntCheckBox
            // 
            this.boomerangIntCheckBox.Checked = false;
            this.boomerangIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.boomerangIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.boomerangIntCheckBox.Location = new System.Drawing.Point(20, 130);
            this.boomerangIntCheckBox.Name = "boomerangIntCheckBox";
            this.boomerangIntCheckBox.Size = new System.Drawing.Size(496, 18);
            this.boomerangIntCheckBox.TabIndex = 6;
            this.boomerangIntCheckBox.ThreeState = false;
            // 
            // extOrSkypeIntTextBox
            // 
            this.extOrSkypeIntTextBox.Location = new System.Drawing.Point(344, 105);
            this.extOrSkypeIntTextBox.Name = "extOrSkypeIntTextBox";
            this.extOrSkypeIntTextBox.Size = new System.Drawing.Size(182, 20);
            this.extOrSkypeIntTextBox.TabIndex = 5;
            this.extOrSkypeIntTextBox.Click += new System.EventHandler(this.extOrSkypeIntTextBox_Click);
            // 
            // extensionsIntComboBox
            // 
            this.extensionsIntComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Raised;
            this.extensionsIntComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensionsIntComboBox.Location = new System.Drawing.Point(344, 81);
            this.extensionsIntComboBox.Name = "extensionsIntComboBox";
            this.extensionsIntComboBox.Size = new System.Drawing.Size(182, 21);
            this.extensionsIntComboBox.TabIndex = 3;
            this.extensionsIntComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMailIntRadioButton
            // 
            this.voiceMailIntRadioButton.Checked = true;
            this.voiceMailIntRadioButton.Location = new System.Drawing.Point(19, 43);
            this.voiceMailIntRadioButton.Name = "voiceMailIntRadioButton";
            this.voiceMailIntRadioButton.Size = new System.Drawing.Size(294, 19);
            this.voiceMailIntRadioButton.TabIndex = 1;
            this.voiceMailIntRadioButton.Text = "editext.fwrgrp3.voicemail";
            this.voiceMailIntRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailIntRadioButton_CheckedChanged);
            // 
            // extensionsIntRadioButton
            // 
            this.extensionsIntRadioButton.Location = new System.Drawing.Point(19, 85);
            this.extensionsIntRadioButton.Name = "extensionsIntRadioButton";
            this.extensionsIntRadioButton.Size = new System.Drawing.Size(294, 18);
            this.extensionsIntRadioButton.TabIndex = 2;
            this.extensionsIntRadioButton.Text = "editext.fwrgrp3.extension";
            this.extensionsIntRadioButton.CheckedChanged += new System.EventHandler(this.extensionsIntRadioButton_CheckedChanged);
            // 
            // extOrSkypeIntRadioButton
            // 
            this.extOrSkypeIntRadioButton.Location = new System.Drawing.Point(19, 106);
            this.extOrSkypeIntRadioButton.Name = "extOrSkypeIntRadioButton";
            this.extOrSkypeIntRadioButton.Size = new System.Drawing.Size(294, 18);
            this.extOrSkypeIntRadioButton.TabIndex = 4;
            this.extOrSkypeIntRadioButton.Text = "editext.fwrgrp3.externalORskype";
            this.extOrSkypeIntRadioButton.CheckedChanged += new System.EventHandler(this.extOrSkypeIntRadioButton_CheckedChanged);
            // 
            // custom2InternalHlpLabel
            // 
            this.custom2InternalHlpLabel.Location = new System.Drawing.Point(6, 22);
            this.custom2InternalHlpLabel.Name = "custom2InternalHlpLabel";
            this.custom2InternalHlpLabel.Size = new System.Drawing.Size(663, 18);
            this.custom2InternalHlpLabel.TabIndex = 3;
            this.custom2InternalHlpLabel.TabStop = false;
            this.custom2InternalHlpLabel.Text = "editext.fwrgrp3.hlplbl";
            // 
            // exceptionsTabPage
            // 
            this.exceptionsTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.exceptionsTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.exceptionsTabPage.Location = new System.Drawing.Point(0, 0);
            this.exceptionsTabPage.Name = "exceptionsTabPage";
            this.exceptionsTabPage.Size = new System.Drawing.Size(710, 74);
            this.exceptionsTabPage.TabIndex = 5;
            this.exceptionsTabPage.Text = "editext.fwr.exceptions";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.splitContainer1.FixedPanel = Gizmox.WebGUI.Forms.FixedPanel.None;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Gizmox.WebGUI.Forms.Orientation.Vertical;
            this.splitContainer1.Size = new System.Drawing.Size(150, 100);
            // 
            // ringMobileGroupBox
            // 
            this.ringMobileGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.ringMobileGroupBox.Controls.Add(this.ringMobileCheckBox);
            this.ringMobileGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.ringMobileGroupBox.Location = new System.Drawing.Point(16, 718);
            this.ringMobileGroupBox.Name = "ringMobileGroupBox";
            this.ringMobileGroupBox.Size = new System.Drawing.Size(677, 43);
            this.ringMobileGroupBox.TabIndex = 40;
            this.ringMobileGroupBox.Text = "editext.fwr.ringmobilegrp";
            // 
            // ringMobileCheckBox
            // 
            this.ringMobileCheckBox.Checked = false;
            this.ringMobileCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.ringMobileCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.ringMobileCheckBox.Location = new System.Drawing.Point(20, 19);
            this.ringMobileCheckBox.Name = "ringMobileCheckBox";
            this.ringMobileCheckBox.Size = new System.Drawing.Size(497, 19);
            this.ringMobileCheckBox.TabIndex = 41;
            this.ringMobileCheckBox.Text = "editext.fwr.ringmobilechk";
            this.ringMobileCheckBox.ThreeState = false;
            // 
            // ringMobileAwayGroupBox
            // 
            this.ringMobileAwayGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.ringMobileAwayGroupBox.Controls.Add(this.ringMobileAwayCheckBox);
            this.ringMobileAwayGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.ringMobileAwayGroupBox.Location = new System.Drawing.Point(16, 425);
            this.ringMobileAwayGroupBox.Name = "ringMobileAwayGroupBox";
            this.ringMobileAwayGroupBox.Size = new System.Drawing.Size(677, 43);
            this.ringMobileAwayGroupBox.TabIndex = 40;
            this.ringMobileAwayGroupBox.Text = "editext.fwr.ringmobilegrp";
            // 
            // ringMobileAwayCheckBox
            // 
            this.ringMobileAwayCheckBox.Checked = false;
            this.ringMobileAwayCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.ringMobileAwayCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.ringMobileAwayCheckBox.Location = new System.Drawing.Point(20, 19);
            this.ringMobileAwayCheckBox.Name = "ringMobileAwayCheckBox";
            this.ringMobileAwayCheckBox.Size = new System.Drawing.Size(497, 19);
            this.ringMobileAwayCheckBox.TabIndex = 41;
            this.ringMobileAwayCheckBox.Text = "editext.fwr.ringmobilechk";
            this.ringMobileAwayCheckBox.ThreeState = false;
            // 
            // ringMobileOutOffGroupBox
            // 
            this.ringMobileOutOffGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.ringMobileOutOffGroupBox.Controls.Add(this.ringMobileOutOffCheckBox);
            this.ringMobileOutOffGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.ringMobileOutOffGroupBox.Location = new System.Drawing.Point(16, 425);
            this.ringMobileOutOffGroupBox.Name = "ringMobileOutOffGroupBox";
            this.ringMobileOutOffGroupBox.Size = new System.Drawing.Size(677, 43);
            this.ringMobileOutOffGroupBox.TabIndex = 40;
            this.ringMobileOutOffGroupBox.Text = "editext.fwr.ringmobilegrp";
            // 
            // ringMobileOutOffCheckBox
            // 
            this.ringMobileOutOffCheckBox.Checked = false;
            this.ringMobileOutOffCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.ringMobileOutOffCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.ringMobileOutOffCheckBox.Location = new System.Drawing.Point(20, 19);
            this.ringMobileOutOffCheckBox.Name = "ringMobileOutOffCheckBox";
            this.ringMobileOutOffCheckBox.Size = new System.Drawing.Size(497, 19);
            this.ringMobileOutOffCheckBox.TabIndex = 41;
            this.ringMobileOutOffCheckBox.Text = "editext.fwr.ringmobilechk";
            this.ringMobileOutOffCheckBox.ThreeState = false;
            // 
            // ringMobileCust1GroupBox
            // 
            this.ringMobileCust1GroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.ringMobileCust1GroupBox.Controls.Add(this.ringMobileCust1CheckBox);
            this.ringMobileCust1GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.ringMobileCust1GroupBox.Location = new System.Drawing.Point(16, 718);
            this.ringMobileCust1GroupBox.Name = "ringMobileCust1GroupBox";
            this.ringMobileCust1GroupBox.Size = new System.Drawing.Size(677, 43);
            this.ringMobileCust1GroupBox.TabIndex = 40;
            this.ringMobileCust1GroupBox.Text = "editext.fwr.ringmobilegrp";
            // 
            // ringMobileCust1CheckBox
            // 
            this.ringMobileCust1CheckBox.Checked = false;
            this.ringMobileCust1CheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.ringMobileCust1CheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.ringMobileCust1CheckBox.Location = new System.Drawing.Point(20, 19);
            this.ringMobileCust1CheckBox.Name = "ringMobileCust1CheckBox";
            this.ringMobileCust1CheckBox.Size = new System.Drawing.Size(497, 19);
            this.ringMobileCust1CheckBox.TabIndex = 41;
            this.ringMobileCust1CheckBox.Text = "editext.fwr.ringmobilechk";
            this.ringMobileCust1CheckBox.ThreeState = false;
            // 
            // ringMobileCust2GroupBox
            // 
            this.ringMobileCust2GroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.ringMobileCust2GroupBox.Controls.Add(this.ringMobileCust2CheckBox);
            this.ringMobileCust2GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.ringMobileCust2GroupBox.Location = new System.Drawing.Point(16, 425);
            this.ringMobileCust2GroupBox.Name = "ringMobileCust2GroupBox";
            this.ringMobileCust2GroupBox.Size = new System.Drawing.Size(677, 43);
            this.ringMobileCust2GroupBox.TabIndex = 40;
            this.ringMobileCust2GroupBox.Text = "editext.fwr.ringmobilegrp";
            // 
            // ringMobileCust2CheckBox
            // 
            this.ringMobileCust2CheckBox.Checked = false;
            this.ringMobileCust2CheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.ringMobileCust2CheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.ringMobileCust2CheckBox.Location = new System.Drawing.Point(20, 19);
            this.ringMobileCust2CheckBox.Name = "ringMobileCust2CheckBox";
            this.ringMobileCust2CheckBox.Size = new System.Drawing.Size(497, 19);
            this.ringMobileCust2CheckBox.TabIndex = 41;
            this.ringMobileCust2CheckBox.Text = "editext.fwr.ringmobilechk";
            this.ringMobileCust2CheckBox.ThreeState = false;
            // 
            // AdvancedFwRules
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.advFwRulesTabControl);
            this.Location = new System.Drawing.Point(15, -125);
            this.Size = new System.Drawing.Size(740,799);
            this.ResumeLayout(false);
            
        }                
    }
}
