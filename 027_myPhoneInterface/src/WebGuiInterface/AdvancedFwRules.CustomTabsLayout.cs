/*
 * Sets position, size, text, default state and event handlers for many controls, and nests them
 * inside the two custom tab pages and their group boxes.
 */
using System;
using System.Web;
using System.Drawing;
using VBMutils;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using VBMutilsNet;
using myPhoneInterface;
using myPhoneInterface.Globals;
using myPhoneInterface.Base_Controls;
using Npgsql;
using System.Data.SqlClient;
namespace WebGuiInterface
{
	public partial class AdvancedFwRules : BaseControl
	{


		/// <summary>
		/// Voicemail radio buttons start checked, and the timeout box starts at 60.
		/// </summary>
		void InitializeComponentPart3()
		{this.extExternIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;
this.extExternIButton.TabIndex = 8;

this.extExternIButton.TabStop = false;

this.extExternIButton.Text = "editext.fwrgrp2.giveBusyIButton";
this.boomerangOutOffExtCheckBox.Checked = false;

this.boomerangOutOffExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;

this.boomerangOutOffExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.System;

this.boomerangOutOffExtCheckBox.Location = new System.Drawing.Point(20, 152);

this.boomerangOutOffExtCheckBox.Name = "boomerangOutOffExtCheckBox";

this.boomerangOutOffExtCheckBox.Size = new System.Drawing.Size(496, 18);

this.boomerangOutOffExtCheckBox.TabIndex = 15;

this.boomerangOutOffExtCheckBox.ThreeState = false;





this.extOrSkypeExternalTextBox.Location = new System.Drawing.Point(344, 128);

this.extOrSkypeExternalTextBox.Name = "extOrSkypeExternalTextBox";

this.extOrSkypeExternalTextBox.Size = new System.Drawing.Size(182, 20);

this.extOrSkypeExternalTextBox.TabIndex = 14;





this.extOrSkypeExternalTextBox.Click += new System.EventHandler(this.extOrSkypeExternalTextBox_Click);

this.extOutOffExternalComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;

this.extOutOffExternalComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;

this.extOutOffExternalComboBox.Location = new System.Drawing.Point(344, 81);

this.extOutOffExternalComboBox.Name = "extOutOffExternalComboBox";

this.extOutOffExternalComboBox.Size = new System.Drawing.Size(182, 21);

this.extOutOffExternalComboBox.TabIndex = 12;





this.extOutOffExternalComboBox.Click += new System.EventHandler(this.ComboBox_Click);

this.voiceMailOutOffExtRadioButton.Checked = true;

this.voiceMailOutOffExtRadioButton.Location = new System.Drawing.Point(19, 43);

this.voiceMailOutOffExtRadioButton.Name = "voiceMailOutOffExtRadioButton";

this.voiceMailOutOffExtRadioButton.Size = new System.Drawing.Size(294, 19);

this.voiceMailOutOffExtRadioButton.TabIndex = 10;

this.voiceMailOutOffExtRadioButton.Text = "editext.fwrgrp3.voicemail";



this.voiceMailOutOffExtRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailOutOffExtRadioButton_CheckedChanged);

this.extensionsOutOffExtRadioButton.Location = new System.Drawing.Point(19, 85);

this.extensionsOutOffExtRadioButton.Name = "extensionsOutOffExtRadioButton";

this.extensionsOutOffExtRadioButton.Size = new System.Drawing.Size(322, 18);

this.extensionsOutOffExtRadioButton.TabIndex = 11;

this.extensionsOutOffExtRadioButton.Text = "editext.fwrgrp3.extension";



this.extensionsOutOffExtRadioButton.CheckedChanged += new System.EventHandler(this.extensionsOutOffExtRadioButton_CheckedChanged);

this.skypeOutOffExtRadioButton.Location = new System.Drawing.Point(19, 128);

this.skypeOutOffExtRadioButton.Name = "skypeOutOffExtRadioButton";

this.skypeOutOffExtRadioButton.Size = new System.Drawing.Size(309, 18);

this.skypeOutOffExtRadioButton.TabIndex = 13;

this.skypeOutOffExtRadioButton.Text = "editext.fwrgrp3.externalORskype";



this.skypeOutOffExtRadioButton.CheckedChanged += new System.EventHandler(this.skypeOutOffExtRadioButton_CheckedChanged);

this.externalHlpLabel.Location = new System.Drawing.Point(6, 22);

this.externalHlpLabel.Name = "externalHlpLabel";

this.externalHlpLabel.Size = new System.Drawing.Size(663, 18);

this.externalHlpLabel.TabIndex = 3;

this.externalHlpLabel.TabStop = false;

this.externalHlpLabel.Text = "editext.fwrgrp3.hlplbl";

this.outOfficeHlpLabel.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Right | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top));

this.outOfficeHlpLabel.Location = new System.Drawing.Point(16, 6);

this.outOfficeHlpLabel.Name = "outOfficeHlpLabel";

this.outOfficeHlpLabel.Size = new System.Drawing.Size(677, 30);

this.outOfficeHlpLabel.TabIndex = 3;

this.outOfficeHlpLabel.Text = "editext.fwr.outofficehlp";

this.custom1TabPage.BackColor = System.Drawing.SystemColors.Window;

this.custom1TabPage.Controls.Add(this.ringMobileCust1GroupBox);

this.custom1TabPage.Controls.Add(this.noAnswCust1GroupBox);

this.custom1TabPage.Controls.Add(this.custom1HlpLabel);

this.custom1TabPage.Controls.Add(this.phBsyCustom1GroupBox);

this.custom1TabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;

this.custom1TabPage.Location = new System.Drawing.Point(0, 0);

this.custom1TabPage.Name = "custom1TabPage";

this.custom1TabPage.Size = new System.Drawing.Size(710, 74);

this.custom1TabPage.TabIndex = 3;

this.custom1TabPage.Text = "editext.fwr.custom1";

this.noAnswCust1GroupBox.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Right | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top));

this.noAnswCust1GroupBox.Controls.Add(this.skypeCNoAnswCheckBox);

this.noAnswCust1GroupBox.Controls.Add(this.skypeCNoAnswPictureBox);

this.noAnswCust1GroupBox.Controls.Add(this.skypeCNoAnswTextBox);

this.noAnswCust1GroupBox.Controls.Add(this.skypeCNoAnswRadioButton);

this.noAnswCust1GroupBox.Controls.Add(this.mobileNoAnswCust1RadioButton);

this.noAnswCust1GroupBox.Controls.Add(this.diffBehIntNoAnwCheckBox);

this.noAnswCust1GroupBox.Controls.Add(this.noAnswDiffBehavGroupBox);

this.noAnswCust1GroupBox.Controls.Add(this.noAnswIButton);

this.noAnswCust1GroupBox.Controls.Add(this.extensionsIButton);

this.noAnswCust1GroupBox.Controls.Add(this.extNoAnswComboBox);

this.noAnswCust1GroupBox.Controls.Add(this.timeoutNoAnswTextBox);

this.noAnswCust1GroupBox.Controls.Add(this.label12);

this.noAnswCust1GroupBox.Controls.Add(this.timeoutLabel);

this.noAnswCust1GroupBox.Controls.Add(this.disconnNoAnswRadioButton);

this.noAnswCust1GroupBox.Controls.Add(this.extensionsNoAnswRadioButton);

this.noAnswCust1GroupBox.Controls.Add(this.voiceMailNoAnswRadioButton);

this.noAnswCust1GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;

this.noAnswCust1GroupBox.Location = new System.Drawing.Point(16, 28);

this.noAnswCust1GroupBox.Name = "noAnswCust1GroupBox";

this.noAnswCust1GroupBox.Size = new System.Drawing.Size(677, 329);

this.noAnswCust1GroupBox.TabIndex = 0;

this.noAnswCust1GroupBox.Text = "editext.fwrgrp1.title";

this.skypeCNoAnswCheckBox.Checked = false;

this.skypeCNoAnswCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;

this.skypeCNoAnswCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.System;

this.skypeCNoAnswCheckBox.Location = new System.Drawing.Point(19, 127);

this.skypeCNoAnswCheckBox.Name = "skypeCNoAnswCheckBox";

this.skypeCNoAnswCheckBox.Size = new System.Drawing.Size(496, 18);

this.skypeCNoAnswCheckBox.TabIndex = 8;

this.skypeCNoAnswCheckBox.Text = "editext.fwrgrp3.boomerang";

this.skypeCNoAnswCheckBox.ThreeState = false;







this.skypeCNoAnswPictureBox.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png")));

this.skypeCNoAnswPictureBox.Location = new System.Drawing.Point(519, 106);

this.skypeCNoAnswPictureBox.Name = "skypeCNoAnswPictureBox";

this.skypeCNoAnswPictureBox.Size = new System.Drawing.Size(22, 17);

this.skypeCNoAnswPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;

this.skypeCNoAnswPictureBox.TabIndex = 8;

this.skypeCNoAnswPictureBox.TabStop = false;

this.skypeCNoAnswPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";

this.skypeCNoAnswTextBox.Location = new System.Drawing.Point(331, 105);

this.skypeCNoAnswTextBox.Name = "skypeCNoAnswTextBox";

this.skypeCNoAnswTextBox.Size = new System.Drawing.Size(182, 20);

this.skypeCNoAnswTextBox.TabIndex = 7;





this.skypeCNoAnswTextBox.Click += new System.EventHandler(this.skypeCNoAnswTextBox_Click);

this.skypeCNoAnswRadioButton.Location = new System.Drawing.Point(19, 106);

this.skypeCNoAnswRadioButton.Name = "skypeCNoAnswRadioButton";

this.skypeCNoAnswRadioButton.Size = new System.Drawing.Size(294, 18);

this.skypeCNoAnswRadioButton.TabIndex = 6;

this.skypeCNoAnswRadioButton.Text = "editext.fwrgrp3.externalORskype";



this.skypeCNoAnswRadioButton.CheckedChanged += new System.EventHandler(this.skypeCNoAnswRadioButton_CheckedChanged);

this.mobileNoAnswCust1RadioButton.Location = new System.Drawing.Point(19, 64);

this.mobileNoAnswCust1RadioButton.Name = "mobileNoAnswCust1RadioButton";

this.mobileNoAnswCust1RadioButton.Size = new System.Drawing.Size(303, 19);

this.mobileNoAnswCust1RadioButton.TabIndex = 3;

this.mobileNoAnswCust1RadioButton.Text = "editext.fwrgrp1.mobileno";



this.mobileNoAnswCust1RadioButton.CheckedChanged += new System.EventHandler(this.mobileNoAnswCust1RadioButton_CheckedChanged);

this.diffBehIntNoAnwCheckBox.BackColor = System.Drawing.SystemColors.Window;

this.diffBehIntNoAnwCheckBox.Checked = false;

this.diffBehIntNoAnwCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;

this.diffBehIntNoAnwCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.System;

this.diffBehIntNoAnwCheckBox.Location = new System.Drawing.Point(19, 171);

this.diffBehIntNoAnwCheckBox.Name = "diffBehIntNoAnwCheckBox";

this.diffBehIntNoAnwCheckBox.Size = new System.Drawing.Size(275, 16);

this.diffBehIntNoAnwCheckBox.TabIndex = 10;

this.diffBehIntNoAnwCheckBox.Text = "editext.fwrgrp1.diffbehaviour";

this.diffBehIntNoAnwCheckBox.ThreeState = false;



this.diffBehIntNoAnwCheckBox.CheckedChanged += new System.EventHandler(this.diffBehIntNoAnwCheckBox_CheckedChanged);

this.noAnswDiffBehavGroupBox.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Right | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top));

this.noAnswDiffBehavGroupBox.Controls.Add(this.skypeCNoAnswDiffCheckBox);

this.noAnswDiffBehavGroupBox.Controls.Add(this.skypeCNoAnswDiffPictureBox);

this.noAnswDiffBehavGroupBox.Controls.Add(this.skypeCNoAnswDiffTextBox);

this.noAnswDiffBehavGroupBox.Controls.Add(this.skypeCNoAnswDiffRadioButton);

this.noAnswDiffBehavGroupBox.Controls.Add(this.mobileNoAnswDiffBehCust1IntRadioButton);

this.noAnswDiffBehavGroupBox.Controls.Add(this.extensionsDiffBehIButton);

this.noAnswDiffBehavGroupBox.Controls.Add(this.extNoAnswDiffBehcomboBox);

this.noAnswDiffBehavGroupBox.Controls.Add(this.disconnNoAnswDiffBehRadioButton);

this.noAnswDiffBehavGroupBox.Controls.Add(this.extNoAnswDiffBehRadioButton);

this.noAnswDiffBehavGroupBox.Controls.Add(this.voiceMailNoAnswDiffBehRadioButton);

this.noAnswDiffBehavGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;

this.noAnswDiffBehavGroupBox.Location = new System.Drawing.Point(10, 172);

this.noAnswDiffBehavGroupBox.Name = "noAnswDiffBehavGroupBox";

this.noAnswDiffBehavGroupBox.Size = new System.Drawing.Size(655, 151);

this.noAnswDiffBehavGroupBox.TabIndex = 11;

this.skypeCNoAnswDiffCheckBox.Checked = false;

this.skypeCNoAnswDiffCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;

this.skypeCNoAnswDiffCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.System;

this.skypeCNoAnswDiffCheckBox.Location = new System.Drawing.Point(10, 105);

this.skypeCNoAnswDiffCheckBox.Name = "skypeCNoAnswDiffCheckBox";

this.skypeCNoAnswDiffCheckBox.Size = new System.Drawing.Size(496, 18);

this.skypeCNoAnswDiffCheckBox.TabIndex = 18;

this.skypeCNoAnswDiffCheckBox.Text = "editext.fwrgrp3.boomerang";

this.skypeCNoAnswDiffCheckBox.ThreeState = false;







this.skypeCNoAnswDiffPictureBox.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png")));

this.skypeCNoAnswDiffPictureBox.Location = new System.Drawing.Point(509, 82);

this.skypeCNoAnswDiffPictureBox.Name = "skypeCNoAnswDiffPictureBox";

this.skypeCNoAnswDiffPictureBox.Size = new System.Drawing.Size(22, 17);

this.skypeCNoAnswDiffPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;

this.skypeCNoAnswDiffPictureBox.TabIndex = 8;

this.skypeCNoAnswDiffPictureBox.TabStop = false;

this.skypeCNoAnswDiffPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";

this.skypeCNoAnswDiffTextBox.Location = new System.Drawing.Point(321, 82);

this.skypeCNoAnswDiffTextBox.Name = "skypeCNoAnswDiffTextBox";

this.skypeCNoAnswDiffTextBox.Size = new System.Drawing.Size(182, 20);

this.skypeCNoAnswDiffTextBox.TabIndex = 17;





this.skypeCNoAnswDiffTextBox.Click += new System.EventHandler(this.skypeCNoAnswDiffTextBox_Click);

this.skypeCNoAnswDiffRadioButton.Location = new System.Drawing.Point(10, 84);

this.skypeCNoAnswDiffRadioButton.Name = "skypeCNoAnswDiffRadioButton";

this.skypeCNoAnswDiffRadioButton.Size = new System.Drawing.Size(294, 18);

this.skypeCNoAnswDiffRadioButton.TabIndex = 16;

this.skypeCNoAnswDiffRadioButton.Text = "editext.fwrgrp3.externalORskype";



this.skypeCNoAnswDiffRadioButton.CheckedChanged += new System.EventHandler(this.skypeCNoAnswDiffRadioButton_CheckedChanged);

this.mobileNoAnswDiffBehCust1IntRadioButton.Location = new System.Drawing.Point(10, 42);

this.mobileNoAnswDiffBehCust1IntRadioButton.Name = "mobileNoAnswDiffBehCust1IntRadioButton";

this.mobileNoAnswDiffBehCust1IntRadioButton.Size = new System.Drawing.Size(291, 19);

this.mobileNoAnswDiffBehCust1IntRadioButton.TabIndex = 13;

this.mobileNoAnswDiffBehCust1IntRadioButton.Text = "editext.fwrgrp1.mobileno";



this.mobileNoAnswDiffBehCust1IntRadioButton.CheckedChanged += new System.EventHandler(this.mobileNoAnswDiffBehCust1IntRadioButton_CheckedChanged);

this.extensionsDiffBehIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png")));

this.extensionsDiffBehIButton.Location = new System.Drawing.Point(509, 59);

this.extensionsDiffBehIButton.Name = "extensionsDiffBehIButton";

this.extensionsDiffBehIButton.Size = new System.Drawing.Size(22, 17);

this.extensionsDiffBehIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;

this.extensionsDiffBehIButton.TabIndex = 8;

this.extensionsDiffBehIButton.TabStop = false;

this.extensionsDiffBehIButton.Text = "editext.fwrgrp1.sendToExtIButton";

this.extNoAnswDiffBehcomboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;

this.extNoAnswDiffBehcomboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;

this.extNoAnswDiffBehcomboBox.Location = new System.Drawing.Point(321, 59);

this.extNoAnswDiffBehcomboBox.Name = "extNoAnswDiffBehcomboBox";

this.extNoAnswDiffBehcomboBox.Size = new System.Drawing.Size(182, 21);

this.extNoAnswDiffBehcomboBox.TabIndex = 15;





this.extNoAnswDiffBehcomboBox.Click += new System.EventHandler(this.ComboBox_Click);

this.disconnNoAnswDiffBehRadioButton.Location = new System.Drawing.Point(10, 126);

this.disconnNoAnswDiffBehRadioButton.Name = "disconnNoAnswDiffBehRadioButton";

this.disconnNoAnswDiffBehRadioButton.Size = new System.Drawing.Size(294, 18);

this.disconnNoAnswDiffBehRadioButton.TabIndex = 19;

this.disconnNoAnswDiffBehRadioButton.Text = "editext.fwrgrp1.disconnect";

this.extNoAnswDiffBehRadioButton.Location = new System.Drawing.Point(10, 63);

this.extNoAnswDiffBehRadioButton.Name = "extNoAnswDiffBehRadioButton";

this.extNoAnswDiffBehRadioButton.Size = new System.Drawing.Size(294, 18);

this.extNoAnswDiffBehRadioButton.TabIndex = 14;

this.extNoAnswDiffBehRadioButton.Text = "editext.fwrgrp1.extension";

this.voiceMailNoAnswDiffBehRadioButton.Checked = true;

this.voiceMailNoAnswDiffBehRadioButton.Location = new System.Drawing.Point(10, 21);

this.voiceMailNoAnswDiffBehRadioButton.Name = "voiceMailNoAnswDiffBehRadioButton";

this.voiceMailNoAnswDiffBehRadioButton.Size = new System.Drawing.Size(294, 19);

this.voiceMailNoAnswDiffBehRadioButton.TabIndex = 12;

this.voiceMailNoAnswDiffBehRadioButton.Text = "editext.fwrgrp1.voicemail";

this.noAnswIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png")));

this.noAnswIButton.Location = new System.Drawing.Point(519, 19);

this.noAnswIButton.Name = "noAnswIButton";

this.noAnswIButton.Size = new System.Drawing.Size(22, 17);

this.noAnswIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;

this.noAnswIButton.TabIndex = 8;

this.noAnswIButton.TabStop = false;

this.noAnswIButton.Text = "editext.fwrgrp1.ifNotAnswIButton";

this.extensionsIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png")));

this.extensionsIButton.Location = new System.Drawing.Point(519, 82);

this.extensionsIButton.Name = "extensionsIButton";

this.extensionsIButton.Size = new System.Drawing.Size(22, 17);

this.extensionsIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;

this.extensionsIButton.TabIndex = 8;

this.extensionsIButton.TabStop = false;

this.extensionsIButton.Text = "editext.fwrgrp1.sendToExtIButton";

this.extNoAnswComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;

this.extNoAnswComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;

this.extNoAnswComboBox.Location = new System.Drawing.Point(331, 82);

this.extNoAnswComboBox.Name = "extNoAnswComboBox";

this.extNoAnswComboBox.Size = new System.Drawing.Size(182, 21);

this.extNoAnswComboBox.TabIndex = 5;





this.extNoAnswComboBox.Click += new System.EventHandler(this.ComboBox_Click);

this.timeoutNoAnswTextBox.Location = new System.Drawing.Point(331, 19);

this.timeoutNoAnswTextBox.Name = "timeoutNoAnswTextBox";

this.timeoutNoAnswTextBox.Size = new System.Drawing.Size(36, 20);

this.timeoutNoAnswTextBox.TabIndex = 1;

this.timeoutNoAnswTextBox.Text = "60";

this.label12.Location = new System.Drawing.Point(373, 16);

this.label12.Name = "label12";

this.label12.Size = new System.Drawing.Size(140, 26);

this.label12.TabIndex = 4;

this.label12.TabStop = false;

this.label12.Text = "editext.fwrgrp1.secthenlbl";

this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

this.timeoutLabel.Location = new System.Drawing.Point(6, 22);

this.timeoutLabel.Name = "timeoutLabel";

this.timeoutLabel.Size = new System.Drawing.Size(319, 18);

this.timeoutLabel.TabIndex = 3;

this.timeoutLabel.Text = "editext.fwrgrp1.ifnotanswlbl";

this.disconnNoAnswRadioButton.Location = new System.Drawing.Point(19, 148);

this.disconnNoAnswRadioButton.Name = "disconnNoAnswRadioButton";

this.disconnNoAnswRadioButton.Size = new System.Drawing.Size(294, 18);

this.disconnNoAnswRadioButton.TabIndex = 9;

this.disconnNoAnswRadioButton.Text = "editext.fwrgrp1.disconnect";

this.extensionsNoAnswRadioButton.Location = new System.Drawing.Point(19, 85);

this.extensionsNoAnswRadioButton.Name = "extensionsNoAnswRadioButton";

this.extensionsNoAnswRadioButton.Size = new System.Drawing.Size(294, 18);

this.extensionsNoAnswRadioButton.TabIndex = 4;

this.extensionsNoAnswRadioButton.Text = "editext.fwrgrp1.extension";

this.voiceMailNoAnswRadioButton.Checked = true;

this.voiceMailNoAnswRadioButton.Location = new System.Drawing.Point(19, 43);

this.voiceMailNoAnswRadioButton.Name = "voiceMailNoAnswRadioButton";

this.voiceMailNoAnswRadioButton.Size = new System.Drawing.Size(294, 19);

this.voiceMailNoAnswRadioButton.TabIndex = 2;

this.voiceMailNoAnswRadioButton.Text = "editext.fwrgrp1.voicemail";

this.custom1HlpLabel.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Right | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top));

this.custom1HlpLabel.Location = new System.Drawing.Point(16, 6);

this.custom1HlpLabel.Name = "custom1HlpLabel";

this.custom1HlpLabel.Size = new System.Drawing.Size(677, 21);

this.custom1HlpLabel.TabIndex = 3;

this.custom1HlpLabel.Text = "editext.fwr.custom1hlp";

this.phBsyCustom1GroupBox.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Right | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top));

this.phBsyCustom1GroupBox.Controls.Add(this.skypeCPhBsyCheckBox);

this.phBsyCustom1GroupBox.Controls.Add(this.skypeCPhBsyPictureBox);

this.phBsyCustom1GroupBox.Controls.Add(this.skypeCPhBsyTextBox);

this.phBsyCustom1GroupBox.Controls.Add(this.skypeCPhBsyRadioButton);

this.phBsyCustom1GroupBox.Controls.Add(this.mobilePhBsyCust1radioButton);

this.phBsyCustom1GroupBox.Controls.Add(this.diffBehavIntPhBsyCheckBox);

this.phBsyCustom1GroupBox.Controls.Add(this.phBsyDiffBehavGroupBox);

this.phBsyCustom1GroupBox.Controls.Add(this.extPhBsyButton);

this.phBsyCustom1GroupBox.Controls.Add(this.usePbxPhBsyCheckBox);

this.phBsyCustom1GroupBox.Controls.Add(this.extPhBsyComboBox);

this.phBsyCustom1GroupBox.Controls.Add(this.voiceMailPhBsyRadioButton);

this.phBsyCustom1GroupBox.Controls.Add(this.extensionsPhBsyRadioButton);

this.phBsyCustom1GroupBox.Controls.Add(this.giveBsyPhBsyRadioButton);

this.phBsyCustom1GroupBox.Controls.Add(this.label2);

this.phBsyCustom1GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;

this.phBsyCustom1GroupBox.Location = new System.Drawing.Point(16, 363);

this.phBsyCustom1GroupBox.Name = "phBsyCustom1GroupBox";

this.phBsyCustom1GroupBox.Size = new System.Drawing.Size(677, 349);

this.phBsyCustom1GroupBox.TabIndex = 20;

this.phBsyCustom1GroupBox.Text = "editext.fwrgrp2.title";

this.skypeCPhBsyCheckBox.Checked = false;

this.skypeCPhBsyCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;

this.skypeCPhBsyCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.System;

this.skypeCPhBsyCheckBox.Location = new System.Drawing.Point(19, 127);

this.skypeCPhBsyCheckBox.Name = "skypeCPhBsyCheckBox";

this.skypeCPhBsyCheckBox.Size = new System.Drawing.Size(496, 18);

this.skypeCPhBsyCheckBox.TabIndex = 27;

this.skypeCPhBsyCheckBox.Text = "editext.fwrgrp3.boomerang";

this.skypeCPhBsyCheckBox.ThreeState = false;







this.skypeCPhBsyPictureBox.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png")));

this.skypeCPhBsyPictureBox.Location = new System.Drawing.Point(519, 104);

this.skypeCPhBsyPictureBox.Name = "skypeCPhBsyPictureBox";

this.skypeCPhBsyPictureBox.Size = new System.Drawing.Size(22, 17);

this.skypeCPhBsyPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;

this.skypeCPhBsyPictureBox.TabIndex = 8;

this.skypeCPhBsyPictureBox.TabStop = false;

this.skypeCPhBsyPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";

this.skypeCPhBsyTextBox.Location = new System.Drawing.Point(331, 105);

this.skypeCPhBsyTextBox.Name = "skypeCPhBsyTextBox";

this.skypeCPhBsyTextBox.Size = new System.Drawing.Size(182, 20);

this.skypeCPhBsyTextBox.TabIndex = 26;





this.skypeCPhBsyTextBox.Click += new System.EventHandler(this.skypeCPhBsyTextBox_Click);

this.skypeCPhBsyRadioButton.Location = new System.Drawing.Point(19, 106);

this.skypeCPhBsyRadioButton.Name = "skypeCPhBsyRadioButton";

this.skypeCPhBsyRadioButton.Size = new System.Drawing.Size(294, 18);

this.skypeCPhBsyRadioButton.TabIndex = 25;

this.skypeCPhBsyRadioButton.Text = "editext.fwrgrp3.externalORskype";



this.skypeCPhBsyRadioButton.CheckedChanged += new System.EventHandler(this.skypeCPhBsyRadioButton_CheckedChanged);

this.mobilePhBsyCust1radioButton.Location = new System.Drawing.Point(19, 64);

this.mobilePhBsyCust1radioButton.Name = "mobilePhBsyCust1radioButton";

this.mobilePhBsyCust1radioButton.Size = new System.Drawing.Size(294, 19);

this.mobilePhBsyCust1radioButton.TabIndex = 22;

this.mobilePhBsyCust1radioButton.Text = "editext.fwrgrp2.mobileno";



this.mobilePhBsyCust1radioButton.CheckedChanged += new System.EventHandler(this.mobilePhBsyCust1radioButton_CheckedChanged);

this.diffBehavIntPhBsyCheckBox.BackColor = System.Drawing.SystemColors.Window;

this.diffBehavIntPhBsyCheckBox.Checked = false;

this.diffBehavIntPhBsyCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;

this.diffBehavIntPhBsyCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.System;

this.diffBehavIntPhBsyCheckBox.Location = new System.Drawing.Point(19, 192);

this.diffBehavIntPhBsyCheckBox.Name = "diffBehavIntPhBsyCheckBox";

this.diffBehavIntPhBsyCheckBox.Size = new System.Drawing.Size(275, 16);

this.diffBehavIntPhBsyCheckBox.TabIndex = 30;

this.diffBehavIntPhBsyCheckBox.Text = "editext.fwrgrp1.diffbehaviour";

this.diffBehavIntPhBsyCheckBox.ThreeState = false;



this.diffBehavIntPhBsyCheckBox.CheckedChanged += new System.EventHandler(this.diffBehavIntPhBsyCheckBox_CheckedChanged);

this.phBsyDiffBehavGroupBox.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Right | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top));

this.phBsyDiffBehavGroupBox.Controls.Add(this.skypeCPhBsyDiffPictureBox);

this.phBsyDiffBehavGroupBox.Controls.Add(this.skypeCPhBsyDiffTextBox);

this.phBsyDiffBehavGroupBox.Controls.Add(this.skypeCPhBsyDiffRadioButton);

this.phBsyDiffBehavGroupBox.Controls.Add(this.skypeCPhBsyDiffCheckBox);

this.phBsyDiffBehavGroupBox.Controls.Add(this.mobilePhBsyCust1DiffBehRadioButton);

this.phBsyDiffBehavGroupBox.Controls.Add(this.vmPhBsyCust1RadioButton);

this.phBsyDiffBehavGroupBox.Controls.Add(this.extPhBsyDiffBehRadioButton);

this.phBsyDiffBehavGroupBox.Controls.Add(this.disconnPhBsyDiffBehRadioButton);

this.phBsyDiffBehavGroupBox.Controls.Add(this.extensionsPhBsyDiffBComboBox);

this.phBsyDiffBehavGroupBox.Controls.Add(this.pictureBox2);

this.phBsyDiffBehavGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;

this.phBsyDiffBehavGroupBox.Location = new System.Drawing.Point(10, 193);

this.phBsyDiffBehavGroupBox.Name = "phBsyDiffBehavGroupBox";

this.phBsyDiffBehavGroupBox.Size = new System.Drawing.Size(655, 150);

this.phBsyDiffBehavGroupBox.TabIndex = 31;

this.skypeCPhBsyDiffPictureBox.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png")));

this.skypeCPhBsyDiffPictureBox.Location = new System.Drawing.Point(509, 82);

this.skypeCPhBsyDiffPictureBox.Name = "skypeCPhBsyDiffPictureBox";

this.skypeCPhBsyDiffPictureBox.Size = new System.Drawing.Size(22, 17);

this.skypeCPhBsyDiffPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;

this.skypeCPhBsyDiffPictureBox.TabIndex = 8;

this.skypeCPhBsyDiffPictureBox.TabStop = false;

this.skypeCPhBsyDiffPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";

this.skypeCPhBsyDiffTextBox.Location = new System.Drawing.Point(321, 82);

this.skypeCPhBsyDiffTextBox.Name = "skypeCPhBsyDiffTextBox";

this.skypeCPhBsyDiffTextBox.Size = new System.Drawing.Size(182, 20);

this.skypeCPhBsyDiffTextBox.TabIndex = 37;





this.skypeCPhBsyDiffTextBox.Click += new System.EventHandler(this.skypeCPhBsyDiffTextBox_Click);

this.skypeCPhBsyDiffRadioButton.Location = new System.Drawing.Point(10, 84);

this.skypeCPhBsyDiffRadioButton.Name = "skypeCPhBsyDiffRadioButton";

this.skypeCPhBsyDiffRadioButton.Size = new System.Drawing.Size(294, 18);

this.skypeCPhBsyDiffRadioButton.TabIndex = 36;

this.skypeCPhBsyDiffRadioButton.Text = "editext.fwrgrp3.externalORskype";



this.skypeCPhBsyDiffRadioButton.CheckedChanged += new System.EventHandler(this.skypeCPhBsyDiffRadioButton_CheckedChanged);

this.skypeCPhBsyDiffCheckBox.Checked = false;

this.skypeCPhBsyDiffCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;

this.skypeCPhBsyDiffCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.System;

this.skypeCPhBsyDiffCheckBox.Location = new System.Drawing.Point(10, 105);

this.skypeCPhBsyDiffCheckBox.Name = "skypeCPhBsyDiffCheckBox";

this.skypeCPhBsyDiffCheckBox.Size = new System.Drawing.Size(496, 18);

this.skypeCPhBsyDiffCheckBox.TabIndex = 38;

this.skypeCPhBsyDiffCheckBox.Text = "editext.fwrgrp3.boomerang";

this.skypeCPhBsyDiffCheckBox.ThreeState = false;

this.mobilePhBsyCust1DiffBehRadioButton.Location = new System.Drawing.Point(10, 42);

this.mobilePhBsyCust1DiffBehRadioButton.Name = "mobilePhBsyCust1DiffBehRadioButton";

this.mobilePhBsyCust1DiffBehRadioButton.Size = new System.Drawing.Size(291, 19);

this.mobilePhBsyCust1DiffBehRadioButton.TabIndex = 33;

this.mobilePhBsyCust1DiffBehRadioButton.Text = "editext.fwrgrp2.mobileno";



this.mobilePhBsyCust1DiffBehRadioButton.CheckedChanged += new System.EventHandler(this.mobilePhBsyCust1DiffBehRadioButton_CheckedChanged);

this.vmPhBsyCust1RadioButton.Checked = true;

this.vmPhBsyCust1RadioButton.Location = new System.Drawing.Point(10, 21);

this.vmPhBsyCust1RadioButton.Name = "vmPhBsyCust1RadioButton";

this.vmPhBsyCust1RadioButton.Size = new System.Drawing.Size(293, 19);

this.vmPhBsyCust1RadioButton.TabIndex = 32;

this.vmPhBsyCust1RadioButton.Text = "editext.fwrgrp1.voicemail";

this.extPhBsyDiffBehRadioButton.Location = new System.Drawing.Point(10, 63);

this.extPhBsyDiffBehRadioButton.Name = "extPhBsyDiffBehRadioButton";

this.extPhBsyDiffBehRadioButton.Size = new System.Drawing.Size(284, 18);

this.extPhBsyDiffBehRadioButton.TabIndex = 34;

this.extPhBsyDiffBehRadioButton.Text = "editext.fwrgrp1.extension";

this.disconnPhBsyDiffBehRadioButton.Location = new System.Drawing.Point(10, 126);

this.disconnPhBsyDiffBehRadioButton.Name = "disconnPhBsyDiffBehRadioButton";

this.disconnPhBsyDiffBehRadioButton.Size = new System.Drawing.Size(284, 18);

this.disconnPhBsyDiffBehRadioButton.TabIndex = 39;

this.disconnPhBsyDiffBehRadioButton.Text = "editext.fwrgrp1.disconnect";

this.extensionsPhBsyDiffBComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;

this.extensionsPhBsyDiffBComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;

this.extensionsPhBsyDiffBComboBox.Location = new System.Drawing.Point(321, 59);

this.extensionsPhBsyDiffBComboBox.Name = "extensionsPhBsyDiffBComboBox";

this.extensionsPhBsyDiffBComboBox.Size = new System.Drawing.Size(182, 21);

this.extensionsPhBsyDiffBComboBox.TabIndex = 35;





this.extensionsPhBsyDiffBComboBox.Click += new System.EventHandler(this.ComboBox_Click);

this.pictureBox2.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png")));

this.pictureBox2.Location = new System.Drawing.Point(509, 59);

this.pictureBox2.Name = "pictureBox2";

this.pictureBox2.Size = new System.Drawing.Size(22, 17);

this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;

this.pictureBox2.TabIndex = 8;

this.pictureBox2.TabStop = false;

this.pictureBox2.Text = "editext.fwrgrp1.sendToExtIButton";

this.extPhBsyButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png")));

this.extPhBsyButton.Location = new System.Drawing.Point(519, 82);

this.extPhBsyButton.Name = "extPhBsyButton";

this.extPhBsyButton.Size = new System.Drawing.Size(22, 17);

this.extPhBsyButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;

this.extPhBsyButton.TabIndex = 8;

this.extPhBsyButton.TabStop = false;

this.extPhBsyButton.Text = "editext.fwrgrp2.giveBusyIButton";

this.usePbxPhBsyCheckBox.Checked = false;

this.usePbxPhBsyCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;

this.usePbxPhBsyCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.System;

this.usePbxPhBsyCheckBox.Location = new System.Drawing.Point(19, 169);

this.usePbxPhBsyCheckBox.Name = "usePbxPhBsyCheckBox";

this.usePbxPhBsyCheckBox.Size = new System.Drawing.Size(510, 18);

this.usePbxPhBsyCheckBox.TabIndex = 29;

this.usePbxPhBsyCheckBox.Text = "editext.fwrgrp2.usepbx";

this.usePbxPhBsyCheckBox.ThreeState = false;

this.extPhBsyComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;

this.extPhBsyComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;

this.extPhBsyComboBox.Location = new System.Drawing.Point(331, 82);

this.extPhBsyComboBox.Name = "extPhBsyComboBox";

this.extPhBsyComboBox.Size = new System.Drawing.Size(182, 21);

this.extPhBsyComboBox.TabIndex = 24;





this.extPhBsyComboBox.Click += new System.EventHandler(this.ComboBox_Click);

this.voiceMailPhBsyRadioButton.Checked = true;

this.voiceMailPhBsyRadioButton.Location = new System.Drawing.Point(19, 43);

this.voiceMailPhBsyRadioButton.Name = "voiceMailPhBsyRadioButton";

this.voiceMailPhBsyRadioButton.Size = new System.Drawing.Size(294, 19);

this.voiceMailPhBsyRadioButton.TabIndex = 21;

this.voiceMailPhBsyRadioButton.Text = "editext.fwrgrp2.voicemail";

this.extensionsPhBsyRadioButton.Location = new System.Drawing.Point(19, 85);

this.extensionsPhBsyRadioButton.Name = "extensionsPhBsyRadioButton";

this.extensionsPhBsyRadioButton.Size = new System.Drawing.Size(294, 18);

this.extensionsPhBsyRadioButton.TabIndex = 23;

this.extensionsPhBsyRadioButton.Text = "editext.fwrgrp2.extension";

this.giveBsyPhBsyRadioButton.Location = new System.Drawing.Point(19, 148);

this.giveBsyPhBsyRadioButton.Name = "giveBsyPhBsyRadioButton";

this.giveBsyPhBsyRadioButton.Size = new System.Drawing.Size(294, 18);

this.giveBsyPhBsyRadioButton.TabIndex = 28;

this.giveBsyPhBsyRadioButton.Text = "editext.fwrgrp2.givebusy";

this.label2.Location = new System.Drawing.Point(6, 22);

this.label2.Name = "label2";

this.label2.Size = new System.Drawing.Size(663, 18);

this.label2.TabIndex = 3;

this.label2.Text = "editext.fwrgrp2.hlplbl";

this.custom2TabPage.BackColor = System.Drawing.SystemColors.Window;

this.custom2TabPage.Controls.Add(this.ringMobileCust2GroupBox);

this.custom2TabPage.Controls.Add(this.custom2HlpLabel);

this.custom2TabPage.Controls.Add(this.fwrdExtCust2GroupBox);

this.custom2TabPage.Controls.Add(this.fwrdIntCust1GroupBox);

this.custom2TabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;

this.custom2TabPage.Location = new System.Drawing.Point(0, 0);

this.custom2TabPage.Name = "custom2TabPage";

this.custom2TabPage.Size = new System.Drawing.Size(710, 74);

this.custom2TabPage.TabIndex = 4;

this.custom2TabPage.Text = "editext.fwr.custom2";

this.custom2HlpLabel.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Right | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top));

this.custom2HlpLabel.Location = new System.Drawing.Point(16, 6);

this.custom2HlpLabel.Name = "custom2HlpLabel";

this.custom2HlpLabel.Size = new System.Drawing.Size(677, 30);

this.custom2HlpLabel.TabIndex = 3;

this.custom2HlpLabel.Text = "editext.fwr.custom2hlp";

this.fwrdExtCust2GroupBox.Anchor = (((Gizmox.WebGUI.Forms.AnchorStyles.Right | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Top));

this.fwrdExtCust2GroupBox.Controls.Add(this.deflCustRadioButton);

this.fwrdExtCust2GroupBox.Controls.Add(this.deflCustTextBox);

this.fwrdExtCust2GroupBox.Controls.Add(this.pictureBox6);

}


}

}
