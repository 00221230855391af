/*
 * Sets the layout, captions, help icons and event handlers for the away and out-of-office
 * forwarding controls.
 */
using System;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using myPhoneInterface.Base_Controls;

namespace WebGuiInterface
{

    public partial class AdvancedFwRules : BaseControl
    {
        private void InitializeComponentPart2()
        {
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle10 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle11 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle12 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle13 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            // 
            // mobileNoAnswDiffBehAvRadioButton
            // 
            this.mobileNoAnswDiffBehAvRadioButton.Location = new System.Drawing.Point(10, 42);
            this.mobileNoAnswDiffBehAvRadioButton.Name = "mobileNoAnswDiffBehAvRadioButton";
            this.mobileNoAnswDiffBehAvRadioButton.Size = new System.Drawing.Size(291, 19);
            this.mobileNoAnswDiffBehAvRadioButton.TabIndex = 13;
            this.mobileNoAnswDiffBehAvRadioButton.Text = "editext.fwrgrp1.mobileno";
            this.mobileNoAnswDiffBehAvRadioButton.CheckedChanged += new System.EventHandler(this.mobileNoAnswDiffBehAvRadioButton_CheckedChanged);
            // 
            // sendToExtDiffBehavIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.sendToExtDiffBehavIButton.Image = iconResourceHandle1;
            this.sendToExtDiffBehavIButton.Location = new System.Drawing.Point(509, 59);
            this.sendToExtDiffBehavIButton.Name = "sendToExtDiffBehavIButton";
            this.sendToExtDiffBehavIButton.Size = new System.Drawing.Size(22, 17);
            this.sendToExtDiffBehavIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.sendToExtDiffBehavIButton.TabIndex = 8;
            this.sendToExtDiffBehavIButton.TabStop = false;
            this.sendToExtDiffBehavIButton.Text = "editext.fwrgrp1.sendToExtIButton";
            // 
            // extNoAnswDiffBehavComboBox
            // 
            this.extNoAnswDiffBehavComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Solid;
            this.extNoAnswDiffBehavComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extNoAnswDiffBehavComboBox.Location = new System.Drawing.Point(321, 59);
            this.extNoAnswDiffBehavComboBox.Name = "extNoAnswDiffBehavComboBox";
            this.extNoAnswDiffBehavComboBox.Size = new System.Drawing.Size(182, 21);
            this.extNoAnswDiffBehavComboBox.TabIndex = 15;
            this.extNoAnswDiffBehavComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // disconnNoAnswDiffBehavRadioButton
            // 
            this.disconnNoAnswDiffBehavRadioButton.Location = new System.Drawing.Point(10, 126);
            this.disconnNoAnswDiffBehavRadioButton.Name = "disconnNoAnswDiffBehavRadioButton";
            this.disconnNoAnswDiffBehavRadioButton.Size = new System.Drawing.Size(294, 18);
            this.disconnNoAnswDiffBehavRadioButton.TabIndex = 19;
            this.disconnNoAnswDiffBehavRadioButton.Text = "editext.fwrgrp1.disconnect";
            // 
            // toExtNoAnswDiffBehRadioButton
            // 
            this.toExtNoAnswDiffBehRadioButton.Location = new System.Drawing.Point(10, 63);
            this.toExtNoAnswDiffBehRadioButton.Name = "toExtNoAnswDiffBehRadioButton";
            this.toExtNoAnswDiffBehRadioButton.Size = new System.Drawing.Size(294, 18);
            this.toExtNoAnswDiffBehRadioButton.TabIndex = 14;
            this.toExtNoAnswDiffBehRadioButton.Text = "editext.fwrgrp1.extension";
            // 
            // toVMNoAnswDiffBehRadioButton
            // 
            this.toVMNoAnswDiffBehRadioButton.Checked = true;
            this.toVMNoAnswDiffBehRadioButton.Location = new System.Drawing.Point(10, 21);
            this.toVMNoAnswDiffBehRadioButton.Name = "toVMNoAnswDiffBehRadioButton";
            this.toVMNoAnswDiffBehRadioButton.Size = new System.Drawing.Size(291, 19);
            this.toVMNoAnswDiffBehRadioButton.TabIndex = 12;
            this.toVMNoAnswDiffBehRadioButton.Text = "editext.fwrgrp1.voicemail";
            // 
            // ifNotAnswIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.ifNotAnswIButton.Image = iconResourceHandle2;
            this.ifNotAnswIButton.Location = new System.Drawing.Point(519, 19);
            this.ifNotAnswIButton.Name = "ifNotAnswIButton";
            this.ifNotAnswIButton.Size = new System.Drawing.Size(22, 17);
            this.ifNotAnswIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ifNotAnswIButton.TabIndex = 8;
            this.ifNotAnswIButton.TabStop = false;
            this.ifNotAnswIButton.Text = "editext.fwrgrp1.ifNotAnswIButton";
            // 
            // sendToExtIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.sendToExtIButton.Image = iconResourceHandle3;
            this.sendToExtIButton.Location = new System.Drawing.Point(519, 82);
            this.sendToExtIButton.Name = "sendToExtIButton";
            this.sendToExtIButton.Size = new System.Drawing.Size(22, 17);
            this.sendToExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.sendToExtIButton.TabIndex = 8;
            this.sendToExtIButton.TabStop = false;
            this.sendToExtIButton.Text = "editext.fwrgrp1.sendToExtIButton";
            // 
            // extensionsNoAnswComboBox
            // 
            this.extensionsNoAnswComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Solid;
            this.extensionsNoAnswComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensionsNoAnswComboBox.Location = new System.Drawing.Point(331, 82);
            this.extensionsNoAnswComboBox.Name = "extensionsNoAnswComboBox";
            this.extensionsNoAnswComboBox.Size = new System.Drawing.Size(182, 21);
            this.extensionsNoAnswComboBox.TabIndex = 5;
            this.extensionsNoAnswComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // noAnswTimeout
            // 
            this.noAnswTimeout.Location = new System.Drawing.Point(331, 19);
            this.noAnswTimeout.Name = "noAnswTimeout";
            this.noAnswTimeout.Size = new System.Drawing.Size(36, 20);
            this.noAnswTimeout.TabIndex = 1;
            this.noAnswTimeout.Text = "60";
            // 
            // secThenHlplabel
            // 
            this.secThenHlplabel.Location = new System.Drawing.Point(373, 16);
            this.secThenHlplabel.Name = "secThenHlplabel";
            this.secThenHlplabel.Size = new System.Drawing.Size(140, 26);
            this.secThenHlplabel.TabIndex = 4;
            this.secThenHlplabel.TabStop = false;
            this.secThenHlplabel.Text = "editext.fwrgrp1.secthenlbl";
            this.secThenHlplabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ifHlpLabel
            // 
            this.ifHlpLabel.Location = new System.Drawing.Point(6, 22);
            this.ifHlpLabel.Name = "ifHlpLabel";
            this.ifHlpLabel.Size = new System.Drawing.Size(319, 18);
            this.ifHlpLabel.TabIndex = 3;
            this.ifHlpLabel.Text = "editext.fwrgrp1.ifnotanswlbl";
            // 
            // toExtensNoAnswRadioButton
            // 
            this.toExtensNoAnswRadioButton.Location = new System.Drawing.Point(19, 85);
            this.toExtensNoAnswRadioButton.Name = "toExtensNoAnswRadioButton";
            this.toExtensNoAnswRadioButton.Size = new System.Drawing.Size(294, 18);
            this.toExtensNoAnswRadioButton.TabIndex = 4;
            this.toExtensNoAnswRadioButton.Text = "editext.fwrgrp1.extension";
            // 
            // voiceMaillNoAnswRadioButton
            // 
            this.voiceMaillNoAnswRadioButton.Checked = true;
            this.voiceMaillNoAnswRadioButton.Location = new System.Drawing.Point(19, 43);
            this.voiceMaillNoAnswRadioButton.Name = "voiceMaillNoAnswRadioButton";
            this.voiceMaillNoAnswRadioButton.Size = new System.Drawing.Size(303, 19);
            this.voiceMaillNoAnswRadioButton.TabIndex = 2;
            this.voiceMaillNoAnswRadioButton.Text = "editext.fwrgrp1.voicemail";
            // 
            // awayTabPage
            // 
            this.awayTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.awayTabPage.Controls.Add(this.ringMobileAwayGroupBox);
            this.awayTabPage.Controls.Add(this.awayHlpLabel);
            this.awayTabPage.Controls.Add(this.fwExternalCallsGroupBox);
            this.awayTabPage.Controls.Add(this.fwrdInternalCallsGroupBox);
            this.awayTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.awayTabPage.Location = new System.Drawing.Point(4, 22);
            this.awayTabPage.Name = "awayTabPage";
            this.awayTabPage.Size = new System.Drawing.Size(710, 74);
            this.awayTabPage.TabIndex = 1;
            this.awayTabPage.Text = "editext.fwr.away";
            // 
            // awayHlpLabel
            // 
            this.awayHlpLabel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.awayHlpLabel.Location = new System.Drawing.Point(16, 6);
            this.awayHlpLabel.Name = "awayHlpLabel";
            this.awayHlpLabel.Size = new System.Drawing.Size(677, 30);
            this.awayHlpLabel.TabIndex = 3;
            this.awayHlpLabel.Text = "editext.fwr.awayhlp";
            // 
            // fwExternalCallsGroupBox
            // 
            this.fwExternalCallsGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.fwExternalCallsGroupBox.Controls.Add(this.deflectAwayRadioButton);
            this.fwExternalCallsGroupBox.Controls.Add(this.deflAwayTextBox);
            this.fwExternalCallsGroupBox.Controls.Add(this.pictureBox1);
            this.fwExternalCallsGroupBox.Controls.Add(this.mobileAwayExternalRadioButton);
            this.fwExternalCallsGroupBox.Controls.Add(this.pictureBox4);
            this.fwExternalCallsGroupBox.Controls.Add(this.pictureBox5);
            this.fwExternalCallsGroupBox.Controls.Add(this.dontFwrAwayExtCheckBox);
            this.fwExternalCallsGroupBox.Controls.Add(this.boomerangAwayExtCheckBox);
            this.fwExternalCallsGroupBox.Controls.Add(this.extOrSkypeAwayExtTextBox);
            this.fwExternalCallsGroupBox.Controls.Add(this.extensionsAwayExtComboBox);
            this.fwExternalCallsGroupBox.Controls.Add(this.voiceMailAwayExtRadioButton);
            this.fwExternalCallsGroupBox.Controls.Add(this.extAwayExtRadioButton);
            this.fwExternalCallsGroupBox.Controls.Add(this.skypeAwayExtRadioButton);
            this.fwExternalCallsGroupBox.Controls.Add(this.label5);
            this.fwExternalCallsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.fwExternalCallsGroupBox.Location = new System.Drawing.Point(16, 220);
            this.fwExternalCallsGroupBox.Name = "fwExternalCallsGroupBox";
            this.fwExternalCallsGroupBox.Size = new System.Drawing.Size(677, 199);
            this.fwExternalCallsGroupBox.TabIndex = 10;
            this.fwExternalCallsGroupBox.Text = "editext.fwrgrp2.fwexternalcalls";
            // 
            // deflectAwayRadioButton
            // 
            this.deflectAwayRadioButton.Location = new System.Drawing.Point(19, 105);
            this.deflectAwayRadioButton.Name = "deflectAwayRadioButton";
            this.deflectAwayRadioButton.Size = new System.Drawing.Size(322, 18);
            this.deflectAwayRadioButton.TabIndex = 14;
            this.deflectAwayRadioButton.Text = "editext.fwrgrp3.deflect";
            // 
            // deflAwayTextBox
            // 
            this.deflAwayTextBox.Location = new System.Drawing.Point(344, 105);
            this.deflAwayTextBox.Name = "deflAwayTextBox";
            this.deflAwayTextBox.Size = new System.Drawing.Size(182, 20);
            this.deflAwayTextBox.TabIndex = 15;
            this.deflAwayTextBox.Click += new System.EventHandler(this.deflAwayTextBox_Click);
            // 
            // pictureBox1
            // 
            iconResourceHandle4.File = "help3.png";
            this.pictureBox1.Image = iconResourceHandle4;
            this.pictureBox1.Location = new System.Drawing.Point(532, 105);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // mobileAwayExternalRadioButton
            // 
            this.mobileAwayExternalRadioButton.Location = new System.Drawing.Point(19, 64);
            this.mobileAwayExternalRadioButton.Name = "mobileAwayExternalRadioButton";
            this.mobileAwayExternalRadioButton.Size = new System.Drawing.Size(309, 19);
            this.mobileAwayExternalRadioButton.TabIndex = 2;
            this.mobileAwayExternalRadioButton.Text = "editext.fwrgrp3.mobileno";
            this.mobileAwayExternalRadioButton.CheckedChanged += new System.EventHandler(this.mobileAwayExternalRadioButton_CheckedChanged);
            // 
            // pictureBox4
            // 
            iconResourceHandle5.File = "help3.png";
            this.pictureBox4.Image = iconResourceHandle5;
            this.pictureBox4.Location = new System.Drawing.Point(532, 128);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(22, 17);
            this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox4.TabIndex = 8;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // pictureBox5
            // 
            iconResourceHandle6.File = "help3.png";
            this.pictureBox5.Image = iconResourceHandle6;
            this.pictureBox5.Location = new System.Drawing.Point(532, 81);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(22, 17);
            this.pictureBox5.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox5.TabIndex = 8;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Text = "editext.fwrgrp2.giveBusyIButton";
            // 
            // dontFwrAwayExtCheckBox
            // 
            this.dontFwrAwayExtCheckBox.Checked = false;
            this.dontFwrAwayExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.dontFwrAwayExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.dontFwrAwayExtCheckBox.Location = new System.Drawing.Point(20, 175);
            this.dontFwrAwayExtCheckBox.Name = "dontFwrAwayExtCheckBox";
            this.dontFwrAwayExtCheckBox.Size = new System.Drawing.Size(496, 17);
            this.dontFwrAwayExtCheckBox.TabIndex = 17;
            this.dontFwrAwayExtCheckBox.Text = "editext.fwrgrp3.dontfwrd";
            this.dontFwrAwayExtCheckBox.ThreeState = false;
            // 
            // boomerangAwayExtCheckBox
            // 
            this.boomerangAwayExtCheckBox.Checked = false;
            this.boomerangAwayExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.boomerangAwayExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.boomerangAwayExtCheckBox.Location = new System.Drawing.Point(20, 152);
            this.boomerangAwayExtCheckBox.Name = "boomerangAwayExtCheckBox";
            this.boomerangAwayExtCheckBox.Size = new System.Drawing.Size(496, 18);
            this.boomerangAwayExtCheckBox.TabIndex = 16;
            this.boomerangAwayExtCheckBox.ThreeState = false;
            // 
            // extOrSkypeAwayExtTextBox
            // 
            this.extOrSkypeAwayExtTextBox.Location = new System.Drawing.Point(344, 128);
            this.extOrSkypeAwayExtTextBox.Name = "extOrSkypeAwayExtTextBox";
            this.extOrSkypeAwayExtTextBox.Size = new System.Drawing.Size(182, 20);
            this.extOrSkypeAwayExtTextBox.TabIndex = 15;
            this.extOrSkypeAwayExtTextBox.Click += new System.EventHandler(this.extOrSkypeAwayExtTextBox_Click);
            // 
            // extensionsAwayExtComboBox
            // 
            this.extensionsAwayExtComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Solid;
            this.extensionsAwayExtComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensionsAwayExtComboBox.Location = new System.Drawing.Point(344, 81);
            this.extensionsAwayExtComboBox.Name = "extensionsAwayExtComboBox";
            this.extensionsAwayExtComboBox.Size = new System.Drawing.Size(182, 21);
            this.extensionsAwayExtComboBox.TabIndex = 13;
            this.extensionsAwayExtComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMailAwayExtRadioButton
            // 
            this.voiceMailAwayExtRadioButton.Checked = true;
            this.voiceMailAwayExtRadioButton.Location = new System.Drawing.Point(19, 43);
            this.voiceMailAwayExtRadioButton.Name = "voiceMailAwayExtRadioButton";
            this.voiceMailAwayExtRadioButton.Size = new System.Drawing.Size(294, 19);
            this.voiceMailAwayExtRadioButton.TabIndex = 11;
            this.voiceMailAwayExtRadioButton.Text = "editext.fwrgrp3.voicemail";
            this.voiceMailAwayExtRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailAwayExtRadioButton_CheckedChanged);
            // 
            // extAwayExtRadioButton
            // 
            this.extAwayExtRadioButton.Location = new System.Drawing.Point(19, 85);
            this.extAwayExtRadioButton.Name = "extAwayExtRadioButton";
            this.extAwayExtRadioButton.Size = new System.Drawing.Size(319, 18);
            this.extAwayExtRadioButton.TabIndex = 12;
            this.extAwayExtRadioButton.Text = "editext.fwrgrp3.extension";
            this.extAwayExtRadioButton.CheckedChanged += new System.EventHandler(this.extAwayExtRadioButton_CheckedChanged);
            // 
            // skypeAwayExtRadioButton
            // 
            this.skypeAwayExtRadioButton.Location = new System.Drawing.Point(19, 128);
            this.skypeAwayExtRadioButton.Name = "skypeAwayExtRadioButton";
            this.skypeAwayExtRadioButton.Size = new System.Drawing.Size(319, 18);
            this.skypeAwayExtRadioButton.TabIndex = 14;
            this.skypeAwayExtRadioButton.Text = "editext.fwrgrp3.externalORskype";
            this.skypeAwayExtRadioButton.CheckedChanged += new System.EventHandler(this.skypeAwayExtRadioButton_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(663, 18);
            this.label5.TabIndex = 3;
            this.label5.TabStop = false;
            this.label5.Text = "editext.fwrgrp3.hlplbl";
            // 
            // fwrdInternalCallsGroupBox
            // 
            this.fwrdInternalCallsGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.fwrdInternalCallsGroupBox.Controls.Add(this.mobileAwayInternalRadioButton);
            this.fwrdInternalCallsGroupBox.Controls.Add(this.ExtOrSkypeIButton);
            this.fwrdInternalCallsGroupBox.Controls.Add(this.sendToExtensIButton);
            this.fwrdInternalCallsGroupBox.Controls.Add(this.dontFwrdAwayIntCheckBox);
            this.fwrdInternalCallsGroupBox.Controls.Add(this.boomerangAwayIntCheckBox);
            this.fwrdInternalCallsGroupBox.Controls.Add(this.extOrSkypeAwayIntTextBox);
            this.fwrdInternalCallsGroupBox.Controls.Add(this.extensionsAwayIntComboBox);
            this.fwrdInternalCallsGroupBox.Controls.Add(this.voiceMailAwayIntRadioButton);
            this.fwrdInternalCallsGroupBox.Controls.Add(this.extensionAwayIntlRadioButton);
            this.fwrdInternalCallsGroupBox.Controls.Add(this.extSkypeAwayIntRadioButton);
            this.fwrdInternalCallsGroupBox.Controls.Add(this.fwrdAllToLabel);
            this.fwrdInternalCallsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.fwrdInternalCallsGroupBox.Location = new System.Drawing.Point(16, 36);
            this.fwrdInternalCallsGroupBox.Name = "fwrdInternalCallsGroupBox";
            this.fwrdInternalCallsGroupBox.Size = new System.Drawing.Size(677, 178);
            this.fwrdInternalCallsGroupBox.TabIndex = 1;
            this.fwrdInternalCallsGroupBox.Text = "editext.fwrgrp2.fwrdinternalcalls";
            // 
            // mobileAwayInternalRadioButton
            // 
            this.mobileAwayInternalRadioButton.Checked = true;
            this.mobileAwayInternalRadioButton.Location = new System.Drawing.Point(19, 64);
            this.mobileAwayInternalRadioButton.Name = "mobileAwayInternalRadioButton";
            this.mobileAwayInternalRadioButton.Size = new System.Drawing.Size(294, 19);
            this.mobileAwayInternalRadioButton.TabIndex = 2;
            this.mobileAwayInternalRadioButton.Text = "editext.fwrgrp3.mobileno";
            this.mobileAwayInternalRadioButton.CheckedChanged += new System.EventHandler(this.mobileAwayInternalRadioButton_CheckedChanged);
            // 
            // ExtOrSkypeIButton
            // 
            iconResourceHandle7.File = "help3.png";
            this.ExtOrSkypeIButton.Image = iconResourceHandle7;
            this.ExtOrSkypeIButton.Location = new System.Drawing.Point(532, 105);
            this.ExtOrSkypeIButton.Name = "ExtOrSkypeIButton";
            this.ExtOrSkypeIButton.Size = new System.Drawing.Size(22, 17);
            this.ExtOrSkypeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExtOrSkypeIButton.TabIndex = 8;
            this.ExtOrSkypeIButton.TabStop = false;
            this.ExtOrSkypeIButton.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // sendToExtensIButton
            // 
            iconResourceHandle8.File = "help3.png";
            this.sendToExtensIButton.Image = iconResourceHandle8;
            this.sendToExtensIButton.Location = new System.Drawing.Point(532, 81);
            this.sendToExtensIButton.Name = "sendToExtensIButton";
            this.sendToExtensIButton.Size = new System.Drawing.Size(22, 17);
            this.sendToExtensIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.sendToExtensIButton.TabIndex = 8;
            this.sendToExtensIButton.TabStop = false;
            this.sendToExtensIButton.Text = "editext.fwrgrp2.giveBusyIButton";
            // 
            // dontFwrdAwayIntCheckBox
            // 
            this.dontFwrdAwayIntCheckBox.Checked = false;
            this.dontFwrdAwayIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.dontFwrdAwayIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.dontFwrdAwayIntCheckBox.Location = new System.Drawing.Point(20, 153);
            this.dontFwrdAwayIntCheckBox.Name = "dontFwrdAwayIntCheckBox";
            this.dontFwrdAwayIntCheckBox.Size = new System.Drawing.Size(496, 17);
            this.dontFwrdAwayIntCheckBox.TabIndex = 8;
            this.dontFwrdAwayIntCheckBox.Text = "editext.fwrgrp3.dontfwrd";
            this.dontFwrdAwayIntCheckBox.ThreeState = false;
            // 
            // boomerangAwayIntCheckBox
            // 
            this.boomerangAwayIntCheckBox.Checked = false;
            this.boomerangAwayIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.boomerangAwayIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.boomerangAwayIntCheckBox.Location = new System.Drawing.Point(20, 130);
            this.boomerangAwayIntCheckBox.Name = "boomerangAwayIntCheckBox";
            this.boomerangAwayIntCheckBox.Size = new System.Drawing.Size(496, 18);
            this.boomerangAwayIntCheckBox.TabIndex = 7;
            this.boomerangAwayIntCheckBox.Text = "editext.fwrgrp3.boomerang";
            this.boomerangAwayIntCheckBox.ThreeState = false;
            // 
            // extOrSkypeAwayIntTextBox
            // 
            this.extOrSkypeAwayIntTextBox.Location = new System.Drawing.Point(344, 105);
            this.extOrSkypeAwayIntTextBox.Name = "extOrSkypeAwayIntTextBox";
            this.extOrSkypeAwayIntTextBox.Size = new System.Drawing.Size(182, 20);
            this.extOrSkypeAwayIntTextBox.TabIndex = 6;
            this.extOrSkypeAwayIntTextBox.Click += new System.EventHandler(this.extOrSkypeAwayIntTextBox_Click);
            // 
            // extensionsAwayIntComboBox
            // 
            this.extensionsAwayIntComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Solid;
            this.extensionsAwayIntComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensionsAwayIntComboBox.Location = new System.Drawing.Point(344, 81);
            this.extensionsAwayIntComboBox.Name = "extensionsAwayIntComboBox";
            this.extensionsAwayIntComboBox.Size = new System.Drawing.Size(182, 21);
            this.extensionsAwayIntComboBox.TabIndex = 4;
            this.extensionsAwayIntComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMailAwayIntRadioButton
            // 
            this.voiceMailAwayIntRadioButton.Checked = true;
            this.voiceMailAwayIntRadioButton.Location = new System.Drawing.Point(19, 43);
            this.voiceMailAwayIntRadioButton.Name = "voiceMailAwayIntRadioButton";
            this.voiceMailAwayIntRadioButton.Size = new System.Drawing.Size(294, 19);
            this.voiceMailAwayIntRadioButton.TabIndex = 2;
            this.voiceMailAwayIntRadioButton.Text = "editext.fwrgrp3.voicemail";
            this.voiceMailAwayIntRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailAwayIntRadioButton_CheckedChanged);
            // 
            // extensionAwayIntlRadioButton
            // 
            this.extensionAwayIntlRadioButton.Location = new System.Drawing.Point(19, 85);
            this.extensionAwayIntlRadioButton.Name = "extensionAwayIntlRadioButton";
            this.extensionAwayIntlRadioButton.Size = new System.Drawing.Size(319, 18);
            this.extensionAwayIntlRadioButton.TabIndex = 3;
            this.extensionAwayIntlRadioButton.Text = "editext.fwrgrp3.extension";
            this.extensionAwayIntlRadioButton.CheckedChanged += new System.EventHandler(this.extensionAwayIntlRadioButton_CheckedChanged);
            // 
            // extSkypeAwayIntRadioButton
            // 
            this.extSkypeAwayIntRadioButton.Location = new System.Drawing.Point(19, 106);
            this.extSkypeAwayIntRadioButton.Name = "extSkypeAwayIntRadioButton";
            this.extSkypeAwayIntRadioButton.Size = new System.Drawing.Size(319, 18);
            this.extSkypeAwayIntRadioButton.TabIndex = 5;
            this.extSkypeAwayIntRadioButton.Text = "editext.fwrgrp3.externalORskype";
            this.extSkypeAwayIntRadioButton.CheckedChanged += new System.EventHandler(this.extSkypeAwayIntRadioButton_CheckedChanged);
            // 
            // fwrdAllToLabel
            // 
            this.fwrdAllToLabel.Location = new System.Drawing.Point(6, 22);
            this.fwrdAllToLabel.Name = "fwrdAllToLabel";
            this.fwrdAllToLabel.Size = new System.Drawing.Size(663, 18);
            this.fwrdAllToLabel.TabIndex = 3;
            this.fwrdAllToLabel.TabStop = false;
            this.fwrdAllToLabel.Text = "editext.fwrgrp3.hlplbl";
            // 
            // outOfficeTabPage
            // 
            this.outOfficeTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.outOfficeTabPage.Controls.Add(this.ringMobileOutOffGroupBox);
            this.outOfficeTabPage.Controls.Add(this.fwrdIntOutOffGroupBox);
            this.outOfficeTabPage.Controls.Add(this.fwrdExtOutOffGroupBox);
            this.outOfficeTabPage.Controls.Add(this.outOfficeHlpLabel);
            this.outOfficeTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.outOfficeTabPage.Location = new System.Drawing.Point(0, 0);
            this.outOfficeTabPage.Name = "outOfficeTabPage";
            this.outOfficeTabPage.Size = new System.Drawing.Size(710, 74);
            this.outOfficeTabPage.TabIndex = 2;
            this.outOfficeTabPage.Text = "editext.fwr.outofoffice";
            // 
            // fwrdIntOutOffGroupBox
            // 
            this.fwrdIntOutOffGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.fwrdIntOutOffGroupBox.Controls.Add(this.mobileOutOffIntRadioButton);
            this.fwrdIntOutOffGroupBox.Controls.Add(this.dontFwrOutOffIntCheckBox);
            this.fwrdIntOutOffGroupBox.Controls.Add(this.skypeOutOffIButton);
            this.fwrdIntOutOffGroupBox.Controls.Add(this.extOutOffIButton);
            this.fwrdIntOutOffGroupBox.Controls.Add(this.boomerangOutOffIntCheckBox);
            this.fwrdIntOutOffGroupBox.Controls.Add(this.skypeOutOffTextBox);
            this.fwrdIntOutOffGroupBox.Controls.Add(this.extensionsOutComboBox);
            this.fwrdIntOutOffGroupBox.Controls.Add(this.voiceMailOutOffIntRadioButton);
            this.fwrdIntOutOffGroupBox.Controls.Add(this.extensionsOutOffIntRadioButton);
            this.fwrdIntOutOffGroupBox.Controls.Add(this.skypeOutOffIntRadioButton);
            this.fwrdIntOutOffGroupBox.Controls.Add(this.label9);
            this.fwrdIntOutOffGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.fwrdIntOutOffGroupBox.Location = new System.Drawing.Point(16, 36);
            this.fwrdIntOutOffGroupBox.Name = "fwrdIntOutOffGroupBox";
            this.fwrdIntOutOffGroupBox.Size = new System.Drawing.Size(677, 178);
            this.fwrdIntOutOffGroupBox.TabIndex = 0;
            this.fwrdIntOutOffGroupBox.Text = "editext.fwrgrp2.fwrdinternalcalls";
            // 
            // mobileOutOffIntRadioButton
            // 
            this.mobileOutOffIntRadioButton.Location = new System.Drawing.Point(19, 64);
            this.mobileOutOffIntRadioButton.Name = "mobileOutOffIntRadioButton";
            this.mobileOutOffIntRadioButton.Size = new System.Drawing.Size(294, 19);
            this.mobileOutOffIntRadioButton.TabIndex = 2;
            this.mobileOutOffIntRadioButton.Text = "editext.fwrgrp3.mobileno";
            this.mobileOutOffIntRadioButton.CheckedChanged += new System.EventHandler(this.mobileOutOffIntRadioButton_CheckedChanged);
            // 
            // dontFwrOutOffIntCheckBox
            // 
            this.dontFwrOutOffIntCheckBox.Checked = false;
            this.dontFwrOutOffIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.dontFwrOutOffIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.dontFwrOutOffIntCheckBox.Location = new System.Drawing.Point(20, 153);
            this.dontFwrOutOffIntCheckBox.Name = "dontFwrOutOffIntCheckBox";
            this.dontFwrOutOffIntCheckBox.Size = new System.Drawing.Size(496, 17);
            this.dontFwrOutOffIntCheckBox.TabIndex = 8;
            this.dontFwrOutOffIntCheckBox.Text = "editext.fwrgrp3.dontfwrd";
            this.dontFwrOutOffIntCheckBox.ThreeState = false;
            // 
            // skypeOutOffIButton
            // 
            iconResourceHandle9.File = "help3.png";
            this.skypeOutOffIButton.Image = iconResourceHandle9;
            this.skypeOutOffIButton.Location = new System.Drawing.Point(532, 105);
            this.skypeOutOffIButton.Name = "skypeOutOffIButton";
            this.skypeOutOffIButton.Size = new System.Drawing.Size(22, 17);
            this.skypeOutOffIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.skypeOutOffIButton.TabIndex = 8;
            this.skypeOutOffIButton.TabStop = false;
            this.skypeOutOffIButton.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // extOutOffIButton
            // 
            iconResourceHandle10.File = "help3.png";
            this.extOutOffIButton.Image = iconResourceHandle10;
            this.extOutOffIButton.Location = new System.Drawing.Point(532, 81);
            this.extOutOffIButton.Name = "extOutOffIButton";
            this.extOutOffIButton.Size = new System.Drawing.Size(22, 17);
            this.extOutOffIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.extOutOffIButton.TabIndex = 8;
            this.extOutOffIButton.TabStop = false;
            this.extOutOffIButton.Text = "editext.fwrgrp2.giveBusyIButton";
            // 
            // boomerangOutOffIntCheckBox
            // 
            this.boomerangOutOffIntCheckBox.Checked = false;
            this.boomerangOutOffIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.boomerangOutOffIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.boomerangOutOffIntCheckBox.Location = new System.Drawing.Point(20, 130);
            this.boomerangOutOffIntCheckBox.Name = "boomerangOutOffIntCheckBox";
            this.boomerangOutOffIntCheckBox.Size = new System.Drawing.Size(496, 18);
            this.boomerangOutOffIntCheckBox.TabIndex = 6;
            this.boomerangOutOffIntCheckBox.ThreeState = false;
            // 
            // skypeOutOffTextBox
            // 
            this.skypeOutOffTextBox.Location = new System.Drawing.Point(344, 105);
            this.skypeOutOffTextBox.Name = "skypeOutOffTextBox";
            this.skypeOutOffTextBox.Size = new System.Drawing.Size(182, 20);
            this.skypeOutOffTextBox.TabIndex = 5;
            this.skypeOutOffTextBox.Click += new System.EventHandler(this.skypeOutOffTextBox_Click);
            // 
            // extensionsOutComboBox
            // 
            this.extensionsOutComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Solid;
            this.extensionsOutComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensionsOutComboBox.Location = new System.Drawing.Point(344, 81);
            this.extensionsOutComboBox.Name = "extensionsOutComboBox";
            this.extensionsOutComboBox.Size = new System.Drawing.Size(182, 21);
            this.extensionsOutComboBox.TabIndex = 3;
            this.extensionsOutComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMailOutOffIntRadioButton
            // 
            this.voiceMailOutOffIntRadioButton.Checked = true;
            this.voiceMailOutOffIntRadioButton.Location = new System.Drawing.Point(19, 43);
            this.voiceMailOutOffIntRadioButton.Name = "voiceMailOutOffIntRadioButton";
            this.voiceMailOutOffIntRadioButton.Size = new System.Drawing.Size(294, 19);
            this.voiceMailOutOffIntRadioButton.TabIndex = 1;
            this.voiceMailOutOffIntRadioButton.Text = "editext.fwrgrp3.voicemail";
            this.voiceMailOutOffIntRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailOutOffIntRadioButton_CheckedChanged);
            // 
            // extensionsOutOffIntRadioButton
            // 
            this.extensionsOutOffIntRadioButton.Location = new System.Drawing.Point(19, 85);
            this.extensionsOutOffIntRadioButton.Name = "extensionsOutOffIntRadioButton";
            this.extensionsOutOffIntRadioButton.Size = new System.Drawing.Size(294, 18);
            this.extensionsOutOffIntRadioButton.TabIndex = 2;
            this.extensionsOutOffIntRadioButton.Text = "editext.fwrgrp3.extension";
            this.extensionsOutOffIntRadioButton.CheckedChanged += new System.EventHandler(this.extensionsOutOffIntRadioButton_CheckedChanged);
            // 
            // skypeOutOffIntRadioButton
            // 
            this.skypeOutOffIntRadioButton.Location = new System.Drawing.Point(19, 106);
            this.skypeOutOffIntRadioButton.Name = "skypeOutOffIntRadioButton";
            this.skypeOutOffIntRadioButton.Size = new System.Drawing.Size(294, 18);
            this.skypeOutOffIntRadioButton.TabIndex = 4;
            this.skypeOutOffIntRadioButton.Text = "editext.fwrgrp3.externalORskype";
            this.skypeOutOffIntRadioButton.CheckedChanged += new System.EventHandler(this.skypeOutOffIntRadioButton_CheckedChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(6, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(663, 18);
            this.label9.TabIndex = 3;
            this.label9.TabStop = false;
            this.label9.Text = "editext.fwrgrp3.hlplbl";
            // 
            // fwrdExtOutOffGroupBox
            // 
            this.fwrdExtOutOffGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.fwrdExtOutOffGroupBox.Controls.Add(this.deflOutOffRadioButton);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.deflOutOffTextBox);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.pictureBox3);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.mobileOutOffExtRadioButton);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.dontFwrOutOffExtCheckBox);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.skypeOutOffExternIButton);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.extExternIButton);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.boomerangOutOffExtCheckBox);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.extOrSkypeExternalTextBox);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.extOutOffExternalComboBox);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.voiceMailOutOffExtRadioButton);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.extensionsOutOffExtRadioButton);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.skypeOutOffExtRadioButton);
            this.fwrdExtOutOffGroupBox.Controls.Add(this.externalHlpLabel);
            this.fwrdExtOutOffGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.fwrdExtOutOffGroupBox.Location = new System.Drawing.Point(16, 220);
            this.fwrdExtOutOffGroupBox.Name = "fwrdExtOutOffGroupBox";
            this.fwrdExtOutOffGroupBox.Size = new System.Drawing.Size(677, 199);
            this.fwrdExtOutOffGroupBox.TabIndex = 9;
            this.fwrdExtOutOffGroupBox.Text = "editext.fwrgrp2.fwexternalcalls";
            // 
            // deflOutOffRadioButton
            // 
            this.deflOutOffRadioButton.Location = new System.Drawing.Point(19, 105);
            this.deflOutOffRadioButton.Name = "deflOutOffRadioButton";
            this.deflOutOffRadioButton.Size = new System.Drawing.Size(322, 18);
            this.deflOutOffRadioButton.TabIndex = 13;
            this.deflOutOffRadioButton.Text = "editext.fwrgrp3.deflect";
            // 
            // deflOutOffTextBox
            // 
            this.deflOutOffTextBox.Location = new System.Drawing.Point(344, 105);
            this.deflOutOffTextBox.Name = "deflOutOffTextBox";
            this.deflOutOffTextBox.Size = new System.Drawing.Size(182, 20);
            this.deflOutOffTextBox.TabIndex = 14;
            this.deflOutOffTextBox.Click += new System.EventHandler(this.deflOutOffTextBox_Click);
            // 
            // pictureBox3
            // 
            iconResourceHandle11.File = "help3.png";
            this.pictureBox3.Image = iconResourceHandle11;
            this.pictureBox3.Location = new System.Drawing.Point(532, 105);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(22, 17);
            this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox3.TabIndex = 8;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // mobileOutOffExtRadioButton
            // 
            this.mobileOutOffExtRadioButton.Location = new System.Drawing.Point(19, 64);
            this.mobileOutOffExtRadioButton.Name = "mobileOutOffExtRadioButton";
            this.mobileOutOffExtRadioButton.Size = new System.Drawing.Size(309, 19);
            this.mobileOutOffExtRadioButton.TabIndex = 2;
            this.mobileOutOffExtRadioButton.Text = "editext.fwrgrp3.mobileno";
            this.mobileOutOffExtRadioButton.CheckedChanged += new System.EventHandler(this.mobileOutOffExtRadioButton_CheckedChanged);
            // 
            // dontFwrOutOffExtCheckBox
            // 
            this.dontFwrOutOffExtCheckBox.Checked = false;
            this.dontFwrOutOffExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.dontFwrOutOffExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.dontFwrOutOffExtCheckBox.Location = new System.Drawing.Point(20, 175);
            this.dontFwrOutOffExtCheckBox.Name = "dontFwrOutOffExtCheckBox";
            this.dontFwrOutOffExtCheckBox.Size = new System.Drawing.Size(496, 17);
            this.dontFwrOutOffExtCheckBox.TabIndex = 8;
            this.dontFwrOutOffExtCheckBox.Text = "editext.fwrgrp3.dontfwrd";
            this.dontFwrOutOffExtCheckBox.ThreeState = false;
            // 
            // skypeOutOffExternIButton
            // 
            iconResourceHandle12.File = "help3.png";
            this.skypeOutOffExternIButton.Image = iconResourceHandle12;
            this.skypeOutOffExternIButton.Location = new System.Drawing.Point(532, 128);
            this.skypeOutOffExternIButton.Name = "skypeOutOffExternIButton";
            this.skypeOutOffExternIButton.Size = new System.Drawing.Size(22, 17);
            this.skypeOutOffExternIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.skypeOutOffExternIButton.TabIndex = 8;
            this.skypeOutOffExternIButton.TabStop = false;
            this.skypeOutOffExternIButton.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // extExternIButton
            // 
            iconResourceHandle13.File = "help3.png";
            this.extExternIButton.Image = iconResourceHandle13;
            this.extExternIButton.Location = new System.Drawing.Point(532, 81);
            this.extExternIButton.Name = "extExternIButton";
            this.extExternIButton.Size = new System.Drawing.Size(22, 17);
        }
    }
}
