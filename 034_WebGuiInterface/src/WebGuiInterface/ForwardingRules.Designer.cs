using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using Microsoft.VisualBasic;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using GenericUtilsNet;

using System.Collections.Generic;
using Control = System.Windows.Forms.Control;

namespace WebGuiInterface
{
    public class ForwardingRules : Gizmox.WebGUI.Forms.UserControl//UserControl
    {

#region Windows Form Designer generated code

	public ForwardingRules(){

		InitializeComponent();
        
	}



	//UserControl overrides dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	
	//NOTE:  The following procedure is required by the WebGUI Form Designer
	//It can be modified using the WebGUI Form Designer.  
	//Do not modify it using the code editor.

    private void InitializeComponent()
    {
        this.fwRuleDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
        this.moveDownButton = new Gizmox.WebGUI.Forms.Button();
        this.deleteButton = new Gizmox.WebGUI.Forms.Button();
        this.moveUpButton = new Gizmox.WebGUI.Forms.Button();
        this.updateButton = new Gizmox.WebGUI.Forms.Button();
        this.destComboBox = new Gizmox.WebGUI.Forms.ComboBox();
        this.addRuleButton = new Gizmox.WebGUI.Forms.Button();
        this.label31 = new Gizmox.WebGUI.Forms.Label();
        this.button1 = new Gizmox.WebGUI.Forms.Button();
        this.callIDTextBox = new Gizmox.WebGUI.Forms.TextBox();
        this.label30 = new Gizmox.WebGUI.Forms.Label();
        this.label29 = new Gizmox.WebGUI.Forms.Label();
        this.callTypeComboBox = new Gizmox.WebGUI.Forms.ComboBox();
        this.actionComboBox = new Gizmox.WebGUI.Forms.ComboBox();
        this.label28 = new Gizmox.WebGUI.Forms.Label();
        this.label27 = new Gizmox.WebGUI.Forms.Label();
        this.hoursComboBox = new Gizmox.WebGUI.Forms.ComboBox();
        this.ruleTypeComboBox = new Gizmox.WebGUI.Forms.ComboBox();
        this.label26 = new Gizmox.WebGUI.Forms.Label();
        this.usePBXStRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
        this.usePhStRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
        this.label25 = new Gizmox.WebGUI.Forms.Label();
        this.label24 = new Gizmox.WebGUI.Forms.Label();
        this.tgNoAnsComboBox = new Gizmox.WebGUI.Forms.ComboBox();
        this.label23 = new Gizmox.WebGUI.Forms.Label();
        this.dataGridViewCheckBoxColumn1 = new Gizmox.WebGUI.Forms.DataGridViewCheckBoxColumn();
        this.dataGridViewTextBoxColumn1 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn2 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn3 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn4 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn5 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
        ((System.ComponentModel.ISupportInitialize)(this.fwRuleDataGridView)).BeginInit();
        this.SuspendLayout();
        // 
        // fwRuleDataGridView
        // 
        this.fwRuleDataGridView.AllowDrop = true;
        this.fwRuleDataGridView.AllowUserToAddRows = false;
        this.fwRuleDataGridView.AutoSizeColumnsMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.fwRuleDataGridView.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.fwRuleDataGridView.BorderColor = System.Drawing.Color.White;
        this.fwRuleDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5});
        this.fwRuleDataGridView.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.fwRuleDataGridView.EditMode = Gizmox.WebGUI.Forms.DataGridViewEditMode.EditProgrammatically;
        this.fwRuleDataGridView.Location = new System.Drawing.Point(16, 226);
        this.fwRuleDataGridView.MultiSelect = false;
        this.fwRuleDataGridView.Name = "fwRuleDataGridView";
        this.fwRuleDataGridView.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
        this.fwRuleDataGridView.Size = new System.Drawing.Size(763, 128);
        this.fwRuleDataGridView.TabIndex = 4;
        // 
        // moveDownButton
        // 
        this.moveDownButton.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.moveDownButton.Location = new System.Drawing.Point(339, 197);
        this.moveDownButton.Name = "moveDownButton";
        this.moveDownButton.Size = new System.Drawing.Size(75, 23);
        this.moveDownButton.TabIndex = 3;
        this.moveDownButton.Text = "Move Down";
        this.moveDownButton.TextImageRelation = Gizmox.WebGUI.Forms.TextImageRelation.Overlay;
        // 
        // deleteButton
        // 
        this.deleteButton.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.deleteButton.Location = new System.Drawing.Point(177, 197);
        this.deleteButton.Name = "deleteButton";
        this.deleteButton.Size = new System.Drawing.Size(75, 23);
        this.deleteButton.TabIndex = 2;
        this.deleteButton.Text = "Delete";
        this.deleteButton.TextImageRelation = Gizmox.WebGUI.Forms.TextImageRelation.Overlay;
        // 
        // moveUpButton
        // 
        this.moveUpButton.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.moveUpButton.Location = new System.Drawing.Point(258, 197);
        this.moveUpButton.Name = "moveUpButton";
        this.moveUpButton.Size = new System.Drawing.Size(75, 23);
        this.moveUpButton.TabIndex = 3;
        this.moveUpButton.Text = "Move Up";
        this.moveUpButton.TextImageRelation = Gizmox.WebGUI.Forms.TextImageRelation.Overlay;
        // 
        // updateButton
        // 
        this.updateButton.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.updateButton.Location = new System.Drawing.Point(96, 197);
        this.updateButton.Name = "updateButton";
        this.updateButton.Size = new System.Drawing.Size(75, 23);
        this.updateButton.TabIndex = 3;
        this.updateButton.Text = "Update";
        this.updateButton.TextImageRelation = Gizmox.WebGUI.Forms.TextImageRelation.Overlay;
        // 
        // destComboBox
        // 
        this.destComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
        this.destComboBox.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.destComboBox.DropDownWidth = 163;
        this.destComboBox.Location = new System.Drawing.Point(580, 170);
        this.destComboBox.Name = "destComboBox";
        this.destComboBox.Size = new System.Drawing.Size(163, 21);
        this.destComboBox.TabIndex = 1;
        // 
        // addRuleButton
        // 
        this.addRuleButton.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.addRuleButton.Location = new System.Drawing.Point(15, 197);
        this.addRuleButton.Name = "addRuleButton";
        this.addRuleButton.Size = new System.Drawing.Size(75, 23);
        this.addRuleButton.TabIndex = 2;
        this.addRuleButton.Text = " Add Rule";
        this.addRuleButton.TextImageRelation = Gizmox.WebGUI.Forms.TextImageRelation.Overlay;
        // 
        // label31
        // 
        this.label31.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.label31.Location = new System.Drawing.Point(447, 176);
        this.label31.Name = "label31";
        this.label31.Size = new System.Drawing.Size(127, 15);
        this.label31.TabIndex = 0;
        this.label31.Text = "Destination";
        this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // button1
        // 
        this.button1.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.button1.Location = new System.Drawing.Point(447, 114);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(147, 23);
        this.button1.TabIndex = 3;
        this.button1.Text = "Set up Specific hours";
        this.button1.TextImageRelation = Gizmox.WebGUI.Forms.TextImageRelation.Overlay;
        // 
        // callIDTextBox
        // 
        this.callIDTextBox.CharacterCasing = Gizmox.WebGUI.Forms.CharacterCasing.Normal;
        this.callIDTextBox.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.callIDTextBox.Location = new System.Drawing.Point(580, 89);
        this.callIDTextBox.Name = "callIDTextBox";
        this.callIDTextBox.Size = new System.Drawing.Size(163, 20);
        this.callIDTextBox.TabIndex = 3;
        // 
        // label30
        // 
        this.label30.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.label30.Location = new System.Drawing.Point(447, 92);
        this.label30.Name = "label30";
        this.label30.Size = new System.Drawing.Size(127, 15);
        this.label30.TabIndex = 0;
        this.label30.Text = "Caller ID/DID";
        // 
        // label29
        // 
        this.label29.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.label29.Location = new System.Drawing.Point(13, 146);
        this.label29.Name = "label29";
        this.label29.Size = new System.Drawing.Size(204, 15);
        this.label29.TabIndex = 0;
        this.label29.Text = "Call Type";
        // 
        // callTypeComboBox
        // 
        this.callTypeComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
        this.callTypeComboBox.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.callTypeComboBox.DropDownWidth = 218;
        this.callTypeComboBox.Location = new System.Drawing.Point(223, 143);
        this.callTypeComboBox.Name = "callTypeComboBox";
        this.callTypeComboBox.Size = new System.Drawing.Size(218, 21);
        this.callTypeComboBox.TabIndex = 1;
        // 
        // actionComboBox
        // 
        this.actionComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
        this.actionComboBox.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.actionComboBox.DropDownWidth = 218;
        this.actionComboBox.Location = new System.Drawing.Point(223, 170);
        this.actionComboBox.Name = "actionComboBox";
        this.actionComboBox.Size = new System.Drawing.Size(218, 21);
        this.actionComboBox.TabIndex = 1;
        // 
        // label28
        // 
        this.label28.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.label28.Location = new System.Drawing.Point(13, 173);
        this.label28.Name = "label28";
        this.label28.Size = new System.Drawing.Size(204, 15);
        this.label28.TabIndex = 0;
        this.label28.Text = "Action";
        // 
        // label27
        // 
        this.label27.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.label27.Location = new System.Drawing.Point(13, 119);
        this.label27.Name = "label27";
        this.label27.Size = new System.Drawing.Size(204, 15);
        this.label27.TabIndex = 0;
        this.label27.Text = "Hours";
        // 
        // hoursComboBox
        // 
        this.hoursComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
        this.hoursComboBox.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.hoursComboBox.DropDownWidth = 218;
        this.hoursComboBox.Location = new System.Drawing.Point(223, 116);
        this.hoursComboBox.Name = "hoursComboBox";
        this.hoursComboBox.Size = new System.Drawing.Size(218, 21);
        this.hoursComboBox.TabIndex = 1;
        // 
        // ruleTypeComboBox
        // 
        this.ruleTypeComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
        this.ruleTypeComboBox.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.ruleTypeComboBox.DropDownWidth = 218;
        this.ruleTypeComboBox.Location = new System.Drawing.Point(223, 89);
        this.ruleTypeComboBox.Name = "ruleTypeComboBox";
        this.ruleTypeComboBox.Size = new System.Drawing.Size(218, 21);
        this.ruleTypeComboBox.TabIndex = 1;
        // 
        // label26
        // 
        this.label26.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.label26.Location = new System.Drawing.Point(13, 92);
        this.label26.Name = "label26";
        this.label26.Size = new System.Drawing.Size(204, 15);
        this.label26.TabIndex = 0;
        this.label26.Text = "Rule Type";
        // 
        // usePBXStRadioButton
        // 
        this.usePBXStRadioButton.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.usePBXStRadioButton.Location = new System.Drawing.Point(362, 61);
        this.usePBXStRadioButton.Name = "usePBXStRadioButton";
        this.usePBXStRadioButton.Size = new System.Drawing.Size(133, 15);
        this.usePBXStRadioButton.TabIndex = 2;
        this.usePBXStRadioButton.Text = "Use PBX status";
        // 
        // usePhStRadioButton
        // 
        this.usePhStRadioButton.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.usePhStRadioButton.Location = new System.Drawing.Point(223, 60);
        this.usePhStRadioButton.Name = "usePhStRadioButton";
        this.usePhStRadioButton.Size = new System.Drawing.Size(133, 15);
        this.usePhStRadioButton.TabIndex = 2;
        this.usePhStRadioButton.Text = "Use phone status";
        // 
        // label25
        // 
        this.label25.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.label25.Location = new System.Drawing.Point(13, 61);
        this.label25.Name = "label25";
        this.label25.Size = new System.Drawing.Size(204, 15);
        this.label25.TabIndex = 0;
        this.label25.Text = "Busy detection mechanism";
        // 
        // label24
        // 
        this.label24.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.label24.Location = new System.Drawing.Point(316, 25);
        this.label24.Name = "label24";
        this.label24.Size = new System.Drawing.Size(111, 15);
        this.label24.TabIndex = 0;
        this.label24.Text = "seconds";
        // 
        // tgNoAnsComboBox
        // 
        this.tgNoAnsComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
        this.tgNoAnsComboBox.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.tgNoAnsComboBox.DropDownWidth = 87;
        this.tgNoAnsComboBox.Location = new System.Drawing.Point(223, 22);
        this.tgNoAnsComboBox.Name = "tgNoAnsComboBox";
        this.tgNoAnsComboBox.Size = new System.Drawing.Size(87, 21);
        this.tgNoAnsComboBox.TabIndex = 1;
        // 
        // label23
        // 
        this.label23.DragTargets = new Gizmox.WebGUI.Forms.Component[] {
        };
        this.label23.Location = new System.Drawing.Point(13, 25);
        this.label23.Name = "label23";
        this.label23.Size = new System.Drawing.Size(204, 15);
        this.label23.TabIndex = 0;
        this.label23.Text = "Trigger \"no answer\" after";
        // 
        // dataGridViewCheckBoxColumn1
        // 
        this.dataGridViewCheckBoxColumn1.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
        this.dataGridViewCheckBoxColumn1.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
        this.dataGridViewCheckBoxColumn1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
        this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
        this.dataGridViewCheckBoxColumn1.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
        this.dataGridViewCheckBoxColumn1.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
        this.dataGridViewCheckBoxColumn1.Width = 100;
        // 
        // dataGridViewTextBoxColumn1
        // 
        this.dataGridViewTextBoxColumn1.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
        this.dataGridViewTextBoxColumn1.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
        this.dataGridViewTextBoxColumn1.HeaderText = "Rule Type";
        this.dataGridViewTextBoxColumn1.MaxInputLength = -1;
        this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
        this.dataGridViewTextBoxColumn1.ReadOnly = true;
        this.dataGridViewTextBoxColumn1.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn1.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
        this.dataGridViewTextBoxColumn1.Width = 100;
        // 
        // dataGridViewTextBoxColumn2
        // 
        this.dataGridViewTextBoxColumn2.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
        this.dataGridViewTextBoxColumn2.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
        this.dataGridViewTextBoxColumn2.HeaderText = "Hours";
        this.dataGridViewTextBoxColumn2.MaxInputLength = -1;
        this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
        this.dataGridViewTextBoxColumn2.ReadOnly = true;
        this.dataGridViewTextBoxColumn2.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn2.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
        this.dataGridViewTextBoxColumn2.Width = 100;
        // 
        // dataGridViewTextBoxColumn3
        // 
        this.dataGridViewTextBoxColumn3.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
        this.dataGridViewTextBoxColumn3.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
        this.dataGridViewTextBoxColumn3.HeaderText = "Call Type";
        this.dataGridViewTextBoxColumn3.MaxInputLength = -1;
        this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
        this.dataGridViewTextBoxColumn3.ReadOnly = true;
        this.dataGridViewTextBoxColumn3.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn3.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
        this.dataGridViewTextBoxColumn3.Width = 100;
        // 
        // dataGridViewTextBoxColumn4
        // 
        this.dataGridViewTextBoxColumn4.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
        this.dataGridViewTextBoxColumn4.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
        this.dataGridViewTextBoxColumn4.HeaderText = "Caller ID/DID";
        this.dataGridViewTextBoxColumn4.MaxInputLength = -1;
        this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
        this.dataGridViewTextBoxColumn4.ReadOnly = true;
        this.dataGridViewTextBoxColumn4.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn4.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
        this.dataGridViewTextBoxColumn4.Width = 100;
        // 
        // dataGridViewTextBoxColumn5
        // 
        this.dataGridViewTextBoxColumn5.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.dataGridViewTextBoxColumn5.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
        this.dataGridViewTextBoxColumn5.FillWeight = 200F;
        this.dataGridViewTextBoxColumn5.HeaderText = "Action";
        this.dataGridViewTextBoxColumn5.MaxInputLength = -1;
        this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
        this.dataGridViewTextBoxColumn5.ReadOnly = true;
        this.dataGridViewTextBoxColumn5.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn5.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
        this.dataGridViewTextBoxColumn5.Width = 200;
        // 
        // ForwardingRules
        // 

        this.Controls.Add((Control)label23);
        this.Controls.Add((Control)tgNoAnsComboBox);
        this.Controls.Add((Control)label24);
        this.Controls.Add((Control)label25);
        this.Controls.Add((Control)usePhStRadioButton);
        this.Controls.Add((Control)usePBXStRadioButton);
        this.Controls.Add((Control)label26);
        this.Controls.Add((Control)ruleTypeComboBox);
        this.Controls.Add((Control)hoursComboBox);
        this.Controls.Add((Control)label27);
        this.Controls.Add((Control)label28);
        this.Controls.Add((Control)actionComboBox);
        this.Controls.Add((Control)callTypeComboBox);
        this.Controls.Add((Control)label29);
        this.Controls.Add((Control)label30);
        this.Controls.Add((Control)callIDTextBox);
        this.Controls.Add((Control)button1);
        this.Controls.Add((Control)label31);
        this.Controls.Add((Control)addRuleButton);
        this.Controls.Add((Control)destComboBox);
        this.Controls.Add((Control)updateButton);
        this.Controls.Add((Control)moveUpButton);
        this.Controls.Add((Control)deleteButton);
        this.Controls.Add((Control)moveDownButton);
        this.Controls.Add((Control)fwRuleDataGridView);
        this.Location = new System.Drawing.Point(15, 15);
        this.Size = new System.Drawing.Size(995, 381);
        this.Text = "ForwardingRules";
        ((System.ComponentModel.ISupportInitialize)(this.fwRuleDataGridView)).EndInit();
        this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private Gizmox.WebGUI.Forms.DataGridView fwRuleDataGridView;
    private Gizmox.WebGUI.Forms.Button moveDownButton;
    private Gizmox.WebGUI.Forms.Button deleteButton;
    private Gizmox.WebGUI.Forms.Button moveUpButton;
    private Gizmox.WebGUI.Forms.Button updateButton;
    private Gizmox.WebGUI.Forms.ComboBox destComboBox;
    private Gizmox.WebGUI.Forms.Button addRuleButton;
    private Gizmox.WebGUI.Forms.Label label31;
    private Gizmox.WebGUI.Forms.Button button1;
    private Gizmox.WebGUI.Forms.TextBox callIDTextBox;
    private Gizmox.WebGUI.Forms.Label label30;
    private Gizmox.WebGUI.Forms.Label label29;
    private Gizmox.WebGUI.Forms.ComboBox callTypeComboBox;
    private Gizmox.WebGUI.Forms.ComboBox actionComboBox;
    private Gizmox.WebGUI.Forms.Label label28;
    private Gizmox.WebGUI.Forms.Label label27;
    private Gizmox.WebGUI.Forms.ComboBox hoursComboBox;
    private Gizmox.WebGUI.Forms.ComboBox ruleTypeComboBox;
    private Gizmox.WebGUI.Forms.Label label26;
    private Gizmox.WebGUI.Forms.RadioButton usePBXStRadioButton;
    private Gizmox.WebGUI.Forms.RadioButton usePhStRadioButton;
    private Gizmox.WebGUI.Forms.Label label25;
    private Gizmox.WebGUI.Forms.Label label24;
    private Gizmox.WebGUI.Forms.ComboBox tgNoAnsComboBox;
    private Gizmox.WebGUI.Forms.Label label23;
    private Gizmox.WebGUI.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
    private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;



    protected override void OnLoad(System.EventArgs e)
    {
        // Invoke the base class implementation
        base.OnLoad(e);

        this.fwRuleDataGridView.Rows.Add();

        this.fwRuleDataGridView.CellContentClick += new DataGridViewCellEventHandler(fwRuleDataGridView_CellContentClick);
        this.fwRuleDataGridView.CommitEdit(System.Windows.Forms.DataGridViewDataErrorContexts.Commit);

    }

#endregion

#region Custom user code

        void fwRuleDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && this.fwRuleDataGridView[e.ColumnIndex,e.RowIndex].Value != null) {
                string check = this.fwRuleDataGridView[e.ColumnIndex,e.RowIndex].Value.ToString();        
            }
        }




#endregion
}
}
