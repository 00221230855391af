namespace WebGuiInterface
{
	using Language = global::WebGuiInterface.Base_Controls.Language;

	using System;
	using System.Security;
	using System.Collections.Generic;
	using Microsoft.VisualBasic;
	using Gizmox.WebGUI.Common;
	using Gizmox.WebGUI.Common.Interfaces;
	using Gizmox.WebGUI.Forms;

	public partial class ServerStatus
	{
		//ServerStatus overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Unsubscribe first so the static ApplicationExit event no longer holds this control
			// alive or calls into it after disposal.
			Application.ApplicationExit -= Application_ApplicationExit;

			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// All toolbar buttons share OnToolButtonClick, which tells them apart by reference; any
		/// button not matched there acts as refresh.
		/// </summary>
		private Gizmox.WebGUI.Forms.ToolBar srvStatToolBar;
		private Gizmox.WebGUI.Forms.ToolBarButton clearLogs;
		private Gizmox.WebGUI.Forms.ListView srvStatListView;
		private Gizmox.WebGUI.Forms.ColumnHeader columnHeader1;
		private Gizmox.WebGUI.Forms.ColumnHeader extNumber;
		private Gizmox.WebGUI.Forms.ColumnHeader columnHeader2;
		private Gizmox.WebGUI.Forms.ToolBarButton stopToolBarButton;
		private Gizmox.WebGUI.Forms.ToolBarButton startToolBarButton;
		private Gizmox.WebGUI.Forms.ToolBarButton copyToolBarButton;
		private Gizmox.WebGUI.Forms.ToolBarButton clearToolBarButton;
		private Gizmox.WebGUI.Forms.ToolBarButton downloadToolBarButton;
		//NOTE: The following procedure is required by the WebGUI Forms Designer
		//It can be modified using the WebGUI Forms Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.srvStatToolBar = new Gizmox.WebGUI.Forms.ToolBar();
			this.clearLogs = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.stopToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.startToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.copyToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.clearToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.srvStatListView = new Gizmox.WebGUI.Forms.ListView();
			this.columnHeader1 = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.extNumber = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.columnHeader2 = new Gizmox.WebGUI.Forms.ColumnHeader();
			this.downloadToolBarButton = new Gizmox.WebGUI.Forms.ToolBarButton();
			this.SuspendLayout();
			//
			//srvStatToolBar
			//
			this.srvStatToolBar.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.None)));
			this.srvStatToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
			this.srvStatToolBar.BackColor = System.Drawing.Color.Gainsboro;
			this.srvStatToolBar.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
				this.clearLogs,
				this.stopToolBarButton,
				this.startToolBarButton,
				this.copyToolBarButton,
				this.downloadToolBarButton,
				this.clearToolBarButton});
			this.srvStatToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
			this.srvStatToolBar.DragHandle = false;
			this.srvStatToolBar.DropDownArrows = false;
			this.srvStatToolBar.ImageList = null;
			this.srvStatToolBar.Location = new System.Drawing.Point(0, 0);
			this.srvStatToolBar.MenuHandle = false;
			this.srvStatToolBar.Name = "srvStatToolBar";
			this.srvStatToolBar.RightToLeft = false;
			this.srvStatToolBar.ShowToolTips = true;
			this.srvStatToolBar.TabIndex = 1;
			//
			//clearLogs
			//
			this.clearLogs.CustomStyle = "";
			this.clearLogs.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("refresh6.png")));
			this.clearLogs.ImageKey = null;
			this.clearLogs.Name = "clearLogs";
			this.clearLogs.Pushed = true;
			this.clearLogs.Size = 24;
			this.clearLogs.Text = "serverstat.refresh";
			this.clearLogs.ToolTipText = "";
			this.clearLogs.Click += new System.EventHandler(this.OnToolButtonClick);
			//
			//stopToolBarButton
			//
			this.stopToolBarButton.CustomStyle = "";
			this.stopToolBarButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("stop_icon.png")));
			this.stopToolBarButton.ImageKey = null;
			this.stopToolBarButton.Name = "stopToolBarButton";
			this.stopToolBarButton.Pushed = true;
			this.stopToolBarButton.Size = 24;
			this.stopToolBarButton.Text = "serverstat.toolbar.stoplogging";
			this.stopToolBarButton.ToolTipText = "";
			this.stopToolBarButton.Visible = false;
			this.stopToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			//
			//startToolBarButton
			//
			this.startToolBarButton.CustomStyle = "";
			this.startToolBarButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("startIcon.png")));
			this.startToolBarButton.ImageKey = null;
			this.startToolBarButton.Name = "startToolBarButton";
			this.startToolBarButton.Pushed = true;
			this.startToolBarButton.Size = 24;
			this.startToolBarButton.Text = "serverstat.toolbar.startlogging";
			this.startToolBarButton.ToolTipText = "";
			this.startToolBarButton.Visible = false;
			this.startToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			//
			//copyToolBarButton
			//
			this.copyToolBarButton.CustomStyle = "";
			this.copyToolBarButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("CopyImg.png")));
			this.copyToolBarButton.ImageKey = null;
			this.copyToolBarButton.Name = "copyToolBarButton";
			this.copyToolBarButton.Pushed = true;
			this.copyToolBarButton.Size = 24;
			this.copyToolBarButton.Text = "serverstat.toolbar.copy";
			this.copyToolBarButton.ToolTipText = "";
			this.copyToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			//
			//clearToolBarButton
			//
			this.clearToolBarButton.CustomStyle = "";
			this.clearToolBarButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("deleteIcon.png")));
			this.clearToolBarButton.ImageKey = null;
			this.clearToolBarButton.Name = "clearToolBarButton";
			this.clearToolBarButton.Pushed = true;
			this.clearToolBarButton.Size = 24;
			this.clearToolBarButton.Text = "serverstat.toolbar.clear";
			this.clearToolBarButton.ToolTipText = "";
			this.clearToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			//
			//srvStatListView
			//
			this.srvStatListView.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.None)));
			this.srvStatListView.Columns.AddRange(new Gizmox.WebGUI.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.extNumber,
				this.columnHeader2});
			this.srvStatListView.DataMember = null;
			this.srvStatListView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.srvStatListView.HeaderStyle = Gizmox.WebGUI.Forms.ColumnHeaderStyle.Nonclickable;
			this.srvStatListView.ItemsPerPage = 420;
			this.srvStatListView.Location = new System.Drawing.Point(0, 28);
			this.srvStatListView.Name = "srvStatListView";
			this.srvStatListView.Size = new System.Drawing.Size(921, 466);
			this.srvStatListView.TabIndex = 0;
			//
			//columnHeader1
			//
			this.columnHeader1.Image = null;
			this.columnHeader1.Text = "";
			this.columnHeader1.Visible = false;
			this.columnHeader1.Width = 2;
			//
			//extNumber
			//
			this.extNumber.Image = null;
			this.extNumber.Text = "serverstat.list.timecol";
			this.extNumber.TextAlign = Gizmox.WebGUI.Forms.HorizontalAlignment.Center;
			this.extNumber.Width = 150;
			//
			//columnHeader2
			//
			this.columnHeader2.Image = null;
			this.columnHeader2.Text = "serverstat.list.messcol";
			this.columnHeader2.Width = 1600;
			//
			//downloadToolBarButton
			//
			this.downloadToolBarButton.CustomStyle = "";
			this.downloadToolBarButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(new Gizmox.WebGUI.Common.Resources.IconResourceHandle("download.png")));
			this.downloadToolBarButton.Name = "downloadToolBarButton";
			this.downloadToolBarButton.Pushed = true;
			this.downloadToolBarButton.Size = 24;
			this.downloadToolBarButton.Text = "serverstat.toolbar.download";
			this.downloadToolBarButton.ToolTipText = "";
			this.downloadToolBarButton.Click += new System.EventHandler(this.OnToolButtonClick);
			//
			//ServerStatus
			//
			this.AutoScroll = true;
			this.Controls.Add(this.srvStatListView);
			this.Controls.Add(this.srvStatToolBar);
			this.Location = new System.Drawing.Point(15, 15);
			this.Size = new System.Drawing.Size(921, 494);
			this.Text = "ServerLog";
			this.VisibleChanged += new System.EventHandler(this.ServerStatus_VisibleChanged);
			this.ResumeLayout(false);
		}
		
	}
}
