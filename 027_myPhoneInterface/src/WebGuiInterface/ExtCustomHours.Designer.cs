namespace WebGuiInterface {
  using System.ComponentModel;
  using System.Drawing;
  using myPhoneInterface;
  using Gizmox.WebGUI.Common;
  using Gizmox.WebGUI.Forms;
  using myPhoneInterface.Base_Controls;
  
  
  public partial class ExtCustomHours : BaseControl {
    
    private Gizmox.WebGUI.Forms.GroupBox actionGroupBox;
    
    private Gizmox.WebGUI.Forms.CheckBox setStatusAwayCheckBox;
    
    private Gizmox.WebGUI.Forms.CheckBox logOutOfQueCheckBox;
    
    private Gizmox.WebGUI.Forms.CheckBox switchStatusCheckBox;
    
    private Gizmox.WebGUI.Forms.Button configAwayStatusButton;
    
    private Gizmox.WebGUI.Forms.Label actionHlpLabel;
    
    private Gizmox.WebGUI.Forms.GroupBox configHrsGroupBox;
    
    private Gizmox.WebGUI.Forms.Label configHlpLabel;
    
    private Gizmox.WebGUI.Forms.Button configSpecificHrsButton;
    
    private Gizmox.WebGUI.Forms.RadioButton specificOffHrsRadioButton;
    
    private Gizmox.WebGUI.Forms.RadioButton globalOffHrsRadioButton;
    
    private Gizmox.WebGUI.Forms.CheckBox autoDbExtCheckBox;
    
    private Gizmox.WebGUI.Forms.PictureBox switchStatusIButton;
    
    private Gizmox.WebGUI.Forms.PictureBox logOutQIButton;
    
    private Gizmox.WebGUI.Forms.PictureBox disableExtIButton;
    
    private Gizmox.WebGUI.Forms.PictureBox setStatusIButton;
    
    private System.ComponentModel.IContainer components;

    private Gizmox.WebGUI.Forms.ToolTip offHrsToolTip;

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle resources1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle resources2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle resources3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      Gizmox.WebGUI.Common.Resources.IconResourceHandle resources4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
      this.actionGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
      this.autoDbExtCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
      this.setStatusAwayCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
      this.logOutOfQueCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
      this.switchStatusCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
      this.configAwayStatusButton = new Gizmox.WebGUI.Forms.Button();
      this.actionHlpLabel = new Gizmox.WebGUI.Forms.Label();
      this.configHrsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
      this.configHlpLabel = new Gizmox.WebGUI.Forms.Label();
      this.configSpecificHrsButton = new Gizmox.WebGUI.Forms.Button();
      this.specificOffHrsRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
      this.globalOffHrsRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
      this.setStatusIButton = new Gizmox.WebGUI.Forms.PictureBox();
      this.disableExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
      this.logOutQIButton = new Gizmox.WebGUI.Forms.PictureBox();
      this.switchStatusIButton = new Gizmox.WebGUI.Forms.PictureBox();
      this.offHrsToolTip = new Gizmox.WebGUI.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // actionGroupBox
      // 
      this.actionGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right);
      this.actionGroupBox.Controls.Add(this.switchStatusIButton);
      this.actionGroupBox.Controls.Add(this.logOutQIButton);
      this.actionGroupBox.Controls.Add(this.disableExtIButton);
      this.actionGroupBox.Controls.Add(this.setStatusIButton);
      this.actionGroupBox.Controls.Add(this.autoDbExtCheckBox);
      this.actionGroupBox.Controls.Add(this.setStatusAwayCheckBox);
      this.actionGroupBox.Controls.Add(this.logOutOfQueCheckBox);
      this.actionGroupBox.Controls.Add(this.switchStatusCheckBox);
      this.actionGroupBox.Controls.Add(this.configAwayStatusButton);
      this.actionGroupBox.Controls.Add(this.actionHlpLabel);
      this.actionGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
      this.actionGroupBox.Location = new System.Drawing.Point(6, 112);
      this.actionGroupBox.Name = "actionGroupBox";
      this.actionGroupBox.Size = new System.Drawing.Size(675, 147);
      this.actionGroupBox.TabIndex = 4;
      this.actionGroupBox.Text = "editext.officehrs.grpaction";
      // 
      // autoDbExtCheckBox
      // 
      this.autoDbExtCheckBox.Checked = false;
      this.autoDbExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
      this.autoDbExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
      this.autoDbExtCheckBox.Location = new System.Drawing.Point(34, 94);
      this.autoDbExtCheckBox.Name = "autoDbExtCheckBox";
      this.autoDbExtCheckBox.Size = new System.Drawing.Size(443, 17);
      this.autoDbExtCheckBox.TabIndex = 6;
      this.autoDbExtCheckBox.Text = "editext.officehrs.grpaction.disableext";
      this.autoDbExtCheckBox.ThreeState = false;
      // 
      // setStatusAwayCheckBox
      // 
      this.setStatusAwayCheckBox.Checked = false;
      this.setStatusAwayCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
      this.setStatusAwayCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
      this.setStatusAwayCheckBox.Location = new System.Drawing.Point(34, 117);
      this.setStatusAwayCheckBox.Name = "setStatusAwayCheckBox";
      this.setStatusAwayCheckBox.Size = new System.Drawing.Size(342, 20);
      this.setStatusAwayCheckBox.TabIndex = 7;
      this.setStatusAwayCheckBox.Text = "editext.officehrs.grpaction.setstatus";
      this.setStatusAwayCheckBox.ThreeState = false;
      this.setStatusAwayCheckBox.CheckedChanged += new System.EventHandler(this.setStatusAwayCheckBox_CheckedChanged);
      // 
      // logOutOfQueCheckBox
      // 
      this.logOutOfQueCheckBox.Checked = false;
      this.logOutOfQueCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
      this.logOutOfQueCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
      this.logOutOfQueCheckBox.Location = new System.Drawing.Point(34, 71);
      this.logOutOfQueCheckBox.Name = "logOutOfQueCheckBox";
      this.logOutOfQueCheckBox.Size = new System.Drawing.Size(443, 17);
      this.logOutOfQueCheckBox.TabIndex = 6;
      this.logOutOfQueCheckBox.Text = "editext.officehrs.grpaction.logoutqueue";
      this.logOutOfQueCheckBox.ThreeState = false;
      // 
      // switchStatusCheckBox
      // 
      this.switchStatusCheckBox.Checked = false;
      this.switchStatusCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
      this.switchStatusCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
      this.switchStatusCheckBox.Location = new System.Drawing.Point(34, 48);
      this.switchStatusCheckBox.Name = "switchStatusCheckBox";
      this.switchStatusCheckBox.Size = new System.Drawing.Size(443, 17);
      this.switchStatusCheckBox.TabIndex = 5;
      this.switchStatusCheckBox.Text = "editext.officehrs.grpaction.switchstat";
      this.switchStatusCheckBox.ThreeState = false;
      // 
      // configAwayStatusButton
      // 
      this.configAwayStatusButton.Location = new System.Drawing.Point(382, 116);
      this.configAwayStatusButton.Name = "configAwayStatusButton";
      this.configAwayStatusButton.Size = new System.Drawing.Size(95, 23);
      this.configAwayStatusButton.TabIndex = 8;
      this.configAwayStatusButton.Text = "editext.officehrs.configure";
      this.configAwayStatusButton.Click += new System.EventHandler(this.configAwayStatusButton_Click);
      // 
      // actionHlpLabel
      // 
      this.actionHlpLabel.Location = new System.Drawing.Point(6, 26);
      this.actionHlpLabel.Name = "actionHlpLabel";
      this.actionHlpLabel.Size = new System.Drawing.Size(635, 15);
      this.actionHlpLabel.TabIndex = 0;
      this.actionHlpLabel.Text = "editext.officehrs.actionhlplbl";
      // 
      // configHrsGroupBox
      // 
      this.configHrsGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
      this.configHrsGroupBox.Controls.Add(this.configHlpLabel);
      this.configHrsGroupBox.Controls.Add(this.configSpecificHrsButton);
      this.configHrsGroupBox.Controls.Add(this.specificOffHrsRadioButton);
      this.configHrsGroupBox.Controls.Add(this.globalOffHrsRadioButton);
      this.configHrsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
      this.configHrsGroupBox.Location = new System.Drawing.Point(6, 6);
      this.configHrsGroupBox.Name = "configHrsGroupBox";
      this.configHrsGroupBox.Size = new System.Drawing.Size(675, 100);
      this.configHrsGroupBox.TabIndex = 0;
      this.configHrsGroupBox.Text = "editext.officehrs.grpconfighrs";
      // 
      // configHlpLabel
      // 
      this.configHlpLabel.Location = new System.Drawing.Point(6, 26);
      this.configHlpLabel.Name = "configHlpLabel";
      this.configHlpLabel.Size = new System.Drawing.Size(635, 15);
      this.configHlpLabel.TabIndex = 3;
      this.configHlpLabel.Text = "editext.officehrs.hlplbl";
      // 
      // configSpecificHrsButton
      // 
      this.configSpecificHrsButton.Location = new System.Drawing.Point(382, 68);
      this.configSpecificHrsButton.Name = "configSpecificHrsButton";
      this.configSpecificHrsButton.Size = new System.Drawing.Size(95, 23);
      this.configSpecificHrsButton.TabIndex = 3;
      this.configSpecificHrsButton.Text = "editext.officehrs.configure";
      this.configSpecificHrsButton.Click += new System.EventHandler(this.configSpecificHrsButton_Click);
      // 
      // specificOffHrsRadioButton
      // 
      this.specificOffHrsRadioButton.Location = new System.Drawing.Point(34, 71);
      this.specificOffHrsRadioButton.Name = "specificOffHrsRadioButton";
      this.specificOffHrsRadioButton.Size = new System.Drawing.Size(342, 16);
      this.specificOffHrsRadioButton.TabIndex = 2;
      this.specificOffHrsRadioButton.Text = "editext.officehrs.specifichrs";
      this.specificOffHrsRadioButton.CheckedChanged += new System.EventHandler(this.specificOffHrsRadioButton_CheckedChanged);
      // 
      // globalOffHrsRadioButton
      // 
      this.globalOffHrsRadioButton.Checked = true;
      this.globalOffHrsRadioButton.Location = new System.Drawing.Point(34, 48);
      this.globalOffHrsRadioButton.Name = "globalOffHrsRadioButton";
      this.globalOffHrsRadioButton.Size = new System.Drawing.Size(379, 17);
      this.globalOffHrsRadioButton.TabIndex = 1;
      this.globalOffHrsRadioButton.Text = "editext.officehrs.globaloffhrs";
      this.globalOffHrsRadioButton.CheckedChanged += new System.EventHandler(this.globalOffHrsRadioButton_CheckedChanged);
      // 
      // setStatusIButton
      // 
      resources1.File = "help3.png";
      this.setStatusIButton.Image = resources1;
      this.setStatusIButton.Location = new System.Drawing.Point(483, 116);
      this.setStatusIButton.Name = "setStatusIButton";
      this.setStatusIButton.Size = new System.Drawing.Size(22, 17);
      this.setStatusIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.setStatusIButton.TabIndex = 8;
      this.setStatusIButton.Text = "editext.officehrs.grpaction.setstatus.ifield";
      // 
      // disableExtIButton
      // 
      resources2.File = "help3.png";
      this.disableExtIButton.Image = resources2;
      this.disableExtIButton.Location = new System.Drawing.Point(483, 94);
      this.disableExtIButton.Name = "disableExtIButton";
      this.disableExtIButton.Size = new System.Drawing.Size(22, 17);
      this.disableExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.disableExtIButton.TabIndex = 8;
      this.disableExtIButton.Text = "editext.officehrs.grpaction.disableext.ifield";
      // 
      // logOutQIButton
      // 
      resources3.File = "help3.png";
      this.logOutQIButton.Image = resources3;
      this.logOutQIButton.Location = new System.Drawing.Point(483, 71);
      this.logOutQIButton.Name = "logOutQIButton";
      this.logOutQIButton.Size = new System.Drawing.Size(22, 17);
      this.logOutQIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.logOutQIButton.TabIndex = 8;
      this.logOutQIButton.Text = "editext.officehrs.grpaction.logoutqueue.ifield";
      // 
      // switchStatusIButton
      // 
      resources4.File = "help3.png";
      this.switchStatusIButton.Image = resources4;
      this.switchStatusIButton.Location = new System.Drawing.Point(483, 48);
      this.switchStatusIButton.Name = "switchStatusIButton";
      this.switchStatusIButton.Size = new System.Drawing.Size(22, 17);
      this.switchStatusIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
      this.switchStatusIButton.TabIndex = 8;
      this.switchStatusIButton.Text = "editext.officehrs.grpaction.switchstat.ifield";
      // 
      // ExtCustomHours
      // 
      this.Controls.Add(this.configHrsGroupBox);
      this.Controls.Add(this.actionGroupBox);
      this.Size = new System.Drawing.Size(686, 282);
      this.Text = "ExtCustomHours";
      this.ResumeLayout(false);

    }
  }
}
