using System;

namespace WebGuiInterface
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            Gizmox.WebGUI.Forms.Application.ApplicationExit -= new EventHandler( Application_ApplicationExit );
            _extToNodeDict = null;
            _otherDnToNodeDict = null;
            _groupNodesDict = null;
            _gatewayToNodeDict = null;
            _outbRuleToNodeDict = null;
            _delDns = null;
            _updatedDns = null;

            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new Gizmox.WebGUI.Forms.MainMenu();
            this.fileMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.admCredMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.logoutMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.addMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.addExtensionItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.addVoipGateWMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.addVoipProvmenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.addBridgeMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.menuItem10 = new Gizmox.WebGUI.Forms.MenuItem();
            this.addDidMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.addOutRuleMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.menuItem13 = new Gizmox.WebGUI.Forms.MenuItem();
            this.addDigRecMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.addRingGrMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.addCallQMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.viewMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.extStatMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.servActMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.menuItem1 = new Gizmox.WebGUI.Forms.MenuItem();
            this.billMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.settsMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.firewallMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.phonebookMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.phoneProvMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.networkMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.generalMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.advancedMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.sysPromptsMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.activMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.editTemplateMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.otherMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.get3CXClientMenu = new Gizmox.WebGUI.Forms.MenuItem();
            this.outBoundFaxMenu = new Gizmox.WebGUI.Forms.MenuItem();
            this.howtoBuyMenu = new Gizmox.WebGUI.Forms.MenuItem();
            this.callAssistMenu = new Gizmox.WebGUI.Forms.MenuItem();
            this.helpMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.hlpGenSupportInf = new Gizmox.WebGUI.Forms.MenuItem();
            this.hlpDownManMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.hlpBuyLicMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.updateCheckerMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.menuItem75 = new Gizmox.WebGUI.Forms.MenuItem();
            this.hlpBuySuppMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.hlpSupVoipGMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.menuItem72 = new Gizmox.WebGUI.Forms.MenuItem();
            this.hlpSupIpPMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.hlpSupFaqMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.menuItem79 = new Gizmox.WebGUI.Forms.MenuItem();
            this.hlpAboutMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.menuItem8 = new Gizmox.WebGUI.Forms.MenuItem();
            this.menuItem6 = new Gizmox.WebGUI.Forms.MenuItem();
            this.menuItem7 = new Gizmox.WebGUI.Forms.MenuItem();
            this.exitMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.mainToolBar = new Gizmox.WebGUI.Forms.ToolBar();
            this.extStatusToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.servActStatToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.toolBarButton1 = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.addExtToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.addVoipGToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.addVoipPToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.toolBarButton2 = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.outRuleToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.didToolButton = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.toolBarButton3 = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.splitContainer1 = new Gizmox.WebGUI.Forms.SplitContainer();
            this.panel2 = new Gizmox.WebGUI.Forms.Panel();
            this.mainTreeView = new Gizmox.WebGUI.Forms.TreeView();
            this.logoPanel = new Gizmox.WebGUI.Forms.Panel();
            this.Link3CXPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.bodyPanel = new Gizmox.WebGUI.Forms.Panel();
            this.mainPanel = new Gizmox.WebGUI.Forms.Panel();
            this.MainTitlePanel = new Gizmox.WebGUI.Forms.Panel();
            this.MainTitleLabel = new Gizmox.WebGUI.Forms.Label();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip( this.components );
            this.blackListMenuItem = new Gizmox.WebGUI.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.mainMenu.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(177)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
            this.mainMenu.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.mainMenu.Location = new System.Drawing.Point( 0, 0 );
            this.mainMenu.MenuItems.AddRange( new Gizmox.WebGUI.Forms.MenuItem[] {
            this.fileMenuItem,
            this.addMenuItem,
            this.viewMenuItem,
            this.settsMenuItem,
            this.otherMenuItem,
            this.helpMenuItem} );
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size( 844, 22 );
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.Index = 0;
            this.fileMenuItem.MenuItems.AddRange( new Gizmox.WebGUI.Forms.MenuItem[] {
            this.admCredMenuItem,
            this.logoutMenuItem} );
            this.fileMenuItem.Text = "menu.file";
            // 
            // admCredMenuItem
            // 
            this.admCredMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Admin_Credentials-16x16.png" );
            this.admCredMenuItem.Index = 0;
            this.admCredMenuItem.Text = "menu.admin";
            this.admCredMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // logoutMenuItem
            // 
            this.logoutMenuItem.Index = 1;
            this.logoutMenuItem.Text = "menu.logout";
            this.logoutMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // addMenuItem
            // 
            this.addMenuItem.Index = 1;
            this.addMenuItem.MenuItems.AddRange( new Gizmox.WebGUI.Forms.MenuItem[] {
            this.addExtensionItem,
            this.addVoipGateWMenuItem,
            this.addVoipProvmenuItem,
            this.addBridgeMenuItem,
            this.menuItem10,
            this.addDidMenuItem,
            this.addOutRuleMenuItem,
            this.menuItem13,
            this.addDigRecMenuItem,
            this.addRingGrMenuItem,
            this.addCallQMenuItem} );
            this.addMenuItem.Text = "menu.add";
            // 
            // addExtensionItem
            // 
            this.addExtensionItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Add_Extension-16x16.png" );
            this.addExtensionItem.Index = 0;
            this.addExtensionItem.Text = "menu.add.ext";
            this.addExtensionItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // addVoipGateWMenuItem
            // 
            this.addVoipGateWMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Add_VOIP_Gataway-16x16.png" );
            this.addVoipGateWMenuItem.Index = 1;
            this.addVoipGateWMenuItem.Text = "menu.add.pstn";
            this.addVoipGateWMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // addVoipProvmenuItem
            // 
            this.addVoipProvmenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Add_VOIP_provider-16x16.png" );
            this.addVoipProvmenuItem.Index = 2;
            this.addVoipProvmenuItem.Text = "menu.add.provider";
            this.addVoipProvmenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // addBridgeMenuItem
            // 
            this.addBridgeMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Bridge-16x16.png" );
            this.addBridgeMenuItem.Index = 3;
            this.addBridgeMenuItem.Text = "menu.add.bridge";
            this.addBridgeMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 4;
            this.menuItem10.Text = "-";
            // 
            // addDidMenuItem
            // 
            this.addDidMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Create_DID-16x16.png" );
            this.addDidMenuItem.Index = 5;
            this.addDidMenuItem.Text = "menu.add.did";
            this.addDidMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // addOutRuleMenuItem
            // 
            this.addOutRuleMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Create_Outbound_Rule-16x16.png" );
            this.addOutRuleMenuItem.Index = 6;
            this.addOutRuleMenuItem.Text = "menu.add.ouboundrule";
            this.addOutRuleMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 7;
            this.menuItem13.Text = "-";
            // 
            // addDigRecMenuItem
            // 
            this.addDigRecMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Digital_Receptionist-16x16.png" );
            this.addDigRecMenuItem.Index = 8;
            this.addDigRecMenuItem.Text = "menu.add.IVR";
            this.addDigRecMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // addRingGrMenuItem
            // 
            this.addRingGrMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Ring_Group-16x16.png" );
            this.addRingGrMenuItem.Index = 9;
            this.addRingGrMenuItem.Text = "menu.add.ring";
            this.addRingGrMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // addCallQMenuItem
            // 
            this.addCallQMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Call_Queue-16x16.png" );
            this.addCallQMenuItem.Index = 10;
            this.addCallQMenuItem.Text = "menu.add.callqueue";
            this.addCallQMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.Index = 2;
            this.viewMenuItem.MenuItems.AddRange( new Gizmox.WebGUI.Forms.MenuItem[] {
            this.extStatMenuItem,
            this.servActMenuItem,
            this.menuItem1,
            this.billMenuItem} );
            this.viewMenuItem.Text = "menu.View";
            // 
            // extStatMenuItem
            // 
            this.extStatMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "users.png" );
            this.extStatMenuItem.Index = 0;
            this.extStatMenuItem.Text = "menu.View.extstat";
            this.extStatMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // servActMenuItem
            // 
            this.servActMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Server_Activity_Log-16x16.png" );
            this.servActMenuItem.Index = 1;
            this.servActMenuItem.Text = "menu.View.svActLog";
            this.servActMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // menuItem1
            // 
            this.menuItem1.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "serviceIco.png" );
            this.menuItem1.Index = 2;
            this.menuItem1.Text = "tree.services";
            this.menuItem1.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // billMenuItem
            // 
            this.billMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "billIcon.png" );
            this.billMenuItem.Index = 3;
            this.billMenuItem.Text = "bill.title";
            this.billMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // settsMenuItem
            // 
            this.settsMenuItem.Index = 3;
            this.settsMenuItem.MenuItems.AddRange( new Gizmox.WebGUI.Forms.MenuItem[] {
            this.firewallMenuItem,            
            this.phonebookMenuItem,
            this.phoneProvMenuItem,
            this.networkMenuItem,
            this.generalMenuItem,
            this.advancedMenuItem,
            this.sysPromptsMenuItem,
            this.activMenuItem,
            this.editTemplateMenuItem,
            this.blackListMenuItem} );
            this.settsMenuItem.Text = "menu.sett";
            // 
            // firewallMenuItem
            // 
            this.firewallMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Firewall-16x16.png" );            
            this.firewallMenuItem.Index = 0;
            this.firewallMenuItem.Text = "tree.firewall";
            this.firewallMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // phonebookMenuItem
            // 
            this.phonebookMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "phone_imp.png" );
            this.phonebookMenuItem.Index = 1;
            this.phonebookMenuItem.Text = "tree.phonebook";
            this.phonebookMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // phoneProvMenuItem
            // 
            this.phoneProvMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "extension16.png" );
            this.phoneProvMenuItem.Index = 2;
            this.phoneProvMenuItem.Text = "tree.phoneprov";
            this.phoneProvMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // networkMenuItem
            // 
            this.networkMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Network.png" );
            this.networkMenuItem.Index = 3;
            this.networkMenuItem.Text = "tree.metwork";
            this.networkMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // generalMenuItem
            // 
            this.generalMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "General-16x16.png" );
            this.generalMenuItem.Index = 4;
            this.generalMenuItem.Text = "tree.general";
            this.generalMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // advancedMenuItem
            // 
            this.advancedMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Advanced.png" );
            this.advancedMenuItem.Index = 5;
            this.advancedMenuItem.Text = "tree.advances";
            this.advancedMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // sysPromptsMenuItem
            // 
            this.sysPromptsMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Systems_promts-16x16.png" );
            this.sysPromptsMenuItem.Index = 6;
            this.sysPromptsMenuItem.Text = "tree.sysprompts";
            this.sysPromptsMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // activMenuItem
            // 
            this.activMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Activate_License-16x16.png" );
            this.activMenuItem.Index = 7;
            this.activMenuItem.Text = "tree.actlic";
            this.activMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // editTemplateMenuItem
            // 
            this.editTemplateMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Edits.png" );
            this.editTemplateMenuItem.Index = 8;
            this.editTemplateMenuItem.Text = "tree.templedit";
            this.editTemplateMenuItem.Click += new EventHandler( this.OnMenuItemClick );

            this.blackListMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "GeneralConfiguration-16x16.png" );
            this.blackListMenuItem.Index = 8;
            this.blackListMenuItem.Text = "tree.blacklist";
            this.blackListMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // otherMenuItem
            // 
            this.otherMenuItem.Index = 4;
            this.otherMenuItem.MenuItems.AddRange( new Gizmox.WebGUI.Forms.MenuItem[] {
            this.get3CXClientMenu,
            this.outBoundFaxMenu,
            this.howtoBuyMenu,
            this.callAssistMenu} );
            this.otherMenuItem.Text = "tree.linksN";
            // 
            // get3CXClientMenu
            // 
            this.get3CXClientMenu.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.get3CXClientMenu.Index = 0;
            this.get3CXClientMenu.Text = "tree.get3cxclient";
            this.get3CXClientMenu.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // outBoundFaxMenu
            // 
            this.outBoundFaxMenu.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.outBoundFaxMenu.Index = 1;
            this.outBoundFaxMenu.Text = "tree.outboundFax";
            this.outBoundFaxMenu.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // howtoBuyMenu
            // 
            this.howtoBuyMenu.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.howtoBuyMenu.Index = 2;
            this.howtoBuyMenu.Text = "tree.howtobuy";
            this.howtoBuyMenu.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // callAssistMenu
            // 
            this.callAssistMenu.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.callAssistMenu.Index = 3;
            this.callAssistMenu.Text = "tree.callassist";
            this.callAssistMenu.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Index = 5;
            this.helpMenuItem.MenuItems.AddRange( new Gizmox.WebGUI.Forms.MenuItem[] {
            this.hlpGenSupportInf,
            this.hlpDownManMenuItem,
            this.hlpBuyLicMenuItem,
            this.updateCheckerMenuItem,
            this.menuItem75,
            this.hlpBuySuppMenuItem,
            this.hlpSupVoipGMenuItem,
            this.menuItem72,
            this.hlpSupIpPMenuItem,
            this.hlpSupFaqMenuItem,
            this.menuItem79,
            this.hlpAboutMenuItem,
            this.menuItem8,
            this.menuItem6,
            this.menuItem7} );
            this.helpMenuItem.Text = "tree.helpSupport";
            // 
            // hlpGenSupportInf
            // 
            this.hlpGenSupportInf.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Support_page-16x16.png" );
            this.hlpGenSupportInf.Index = 0;
            this.hlpGenSupportInf.Text = "menu.help.gensup";
            this.hlpGenSupportInf.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // hlpDownManMenuItem
            // 
            this.hlpDownManMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.hlpDownManMenuItem.Index = 1;
            this.hlpDownManMenuItem.Text = "tree.helpmanual";
            this.hlpDownManMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // hlpBuyLicMenuItem
            // 
            this.hlpBuyLicMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.hlpBuyLicMenuItem.Index = 2;
            this.hlpBuyLicMenuItem.Text = "tree.supportfaqs";
            this.hlpBuyLicMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // updateCheckerMenuItem
            // 
            this.updateCheckerMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Update.png" );
            this.updateCheckerMenuItem.Index = 3;
            this.updateCheckerMenuItem.Text = "tree.updateschecker";
            this.updateCheckerMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // menuItem75
            // 
            this.menuItem75.Index = 4;
            this.menuItem75.Text = "-";
            // 
            // hlpBuySuppMenuItem
            // 
            this.hlpBuySuppMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.hlpBuySuppMenuItem.Index = 5;
            this.hlpBuySuppMenuItem.Text = "tree.3cxblog";
            this.hlpBuySuppMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // hlpSupVoipGMenuItem
            // 
            this.hlpSupVoipGMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.hlpSupVoipGMenuItem.Index = 6;
            this.hlpSupVoipGMenuItem.Text = "tree.onlineForums";
            this.hlpSupVoipGMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // menuItem72
            // 
            this.menuItem72.Index = 7;
            this.menuItem72.Text = "-";
            // 
            // hlpSupIpPMenuItem
            // 
            this.hlpSupIpPMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.hlpSupIpPMenuItem.Index = 8;
            this.hlpSupIpPMenuItem.Text = "tree.gatewayConfig";
            this.hlpSupIpPMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // hlpSupFaqMenuItem
            // 
            this.hlpSupFaqMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.hlpSupFaqMenuItem.Index = 9;
            this.hlpSupFaqMenuItem.Text = "tree.ipphoneConfig";
            this.hlpSupFaqMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // menuItem79
            // 
            this.menuItem79.Index = 10;
            this.menuItem79.Text = "-";
            // 
            // hlpAboutMenuItem
            // 
            this.hlpAboutMenuItem.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.hlpAboutMenuItem.Index = 11;
            this.hlpAboutMenuItem.Text = "tree.buySupport";
            this.hlpAboutMenuItem.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 12;
            this.menuItem8.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.menuItem6.Index = 13;
            this.menuItem6.Text = "tree.findReseller";
            this.menuItem6.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // menuItem7
            // 
            this.menuItem7.Icon = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Weblink-16x16.png" );
            this.menuItem7.Index = 14;
            this.menuItem7.Text = "tree.compContact";
            this.menuItem7.Click += new EventHandler( this.OnMenuItemClick );
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Index = -1;
            // 
            // mainToolBar
            // 
            this.mainToolBar.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.mainToolBar.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Normal;
            this.mainToolBar.Buttons.AddRange( new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.extStatusToolButton,
            this.servActStatToolButton,
            this.toolBarButton1,
            this.addExtToolButton,
            this.addVoipGToolButton,
            this.addVoipPToolButton,
            this.toolBarButton2,
            this.outRuleToolButton,
            this.didToolButton,
            this.toolBarButton3} );
            this.mainToolBar.Cursor = Gizmox.WebGUI.Forms.Cursors.Arrow;
            this.mainToolBar.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.mainToolBar.DragHandle = false;
            this.mainToolBar.DropDownArrows = false;
            this.mainToolBar.ImageList = null;
            this.mainToolBar.Location = new System.Drawing.Point( 0, 0 );
            this.mainToolBar.MenuHandle = false;
            this.mainToolBar.Name = "mainToolBar";
            this.mainToolBar.RightToLeft = false;
            this.mainToolBar.ShowToolTips = true;
            this.mainToolBar.TabIndex = 2;
            // 
            // extStatusToolButton
            // 
            this.extStatusToolButton.CustomStyle = "";
            this.extStatusToolButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "users.png" );
            this.extStatusToolButton.ImageKey = null;
            this.extStatusToolButton.Name = "extStatusToolButton";
            this.extStatusToolButton.Pushed = true;
            this.extStatusToolButton.Size = 24;
            this.extStatusToolButton.Tag = "test Tag";
            this.extStatusToolButton.Text = "menu.View.extstat";
            this.extStatusToolButton.ToolTipText = "";
            this.extStatusToolButton.Click += new EventHandler( this.OnToolButtonClick );
            // 
            // servActStatToolButton
            // 
            this.servActStatToolButton.CustomStyle = "";
            this.servActStatToolButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Server_Activity_Log-16x16.png" );
            this.servActStatToolButton.ImageKey = null;
            this.servActStatToolButton.Name = "servActStatToolButton";
            this.servActStatToolButton.Pushed = true;
            this.servActStatToolButton.Size = 24;
            this.servActStatToolButton.Text = "menu.View.svActLog";
            this.servActStatToolButton.ToolTipText = "";
            this.servActStatToolButton.Click += new EventHandler( this.OnToolButtonClick );
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.CustomStyle = "";
            this.toolBarButton1.ImageKey = null;
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Pushed = true;
            this.toolBarButton1.Size = 24;
            this.toolBarButton1.Style = Gizmox.WebGUI.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton1.ToolTipText = "";
            // 
            // addExtToolButton
            // 
            this.addExtToolButton.CustomStyle = "";
            this.addExtToolButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Add_Extension-16x16.png" );
            this.addExtToolButton.ImageKey = null;
            this.addExtToolButton.Name = "addExtToolButton";
            this.addExtToolButton.Pushed = true;
            this.addExtToolButton.Size = 24;
            this.addExtToolButton.Text = "toolbar.addext";
            this.addExtToolButton.ToolTipText = "";
            this.addExtToolButton.Click += new EventHandler( this.OnToolButtonClick );
            // 
            // addVoipGToolButton
            // 
            this.addVoipGToolButton.CustomStyle = "";
            this.addVoipGToolButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Add_VOIP_Gataway-16x16.png" );
            this.addVoipGToolButton.ImageKey = null;
            this.addVoipGToolButton.Name = "addVoipGToolButton";
            this.addVoipGToolButton.Pushed = true;
            this.addVoipGToolButton.Size = 24;
            this.addVoipGToolButton.Text = "toolbar.addpstn";
            this.addVoipGToolButton.ToolTipText = "";
            this.addVoipGToolButton.Click += new EventHandler( this.OnToolButtonClick );
            // 
            // addVoipPToolButton
            // 
            this.addVoipPToolButton.CustomStyle = "";
            this.addVoipPToolButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Add_VOIP_provider-16x16.png" );
            this.addVoipPToolButton.ImageKey = null;
            this.addVoipPToolButton.Name = "addVoipPToolButton";
            this.addVoipPToolButton.Pushed = true;
            this.addVoipPToolButton.Size = 24;
            this.addVoipPToolButton.Text = "toolbar.addvoipprov";
            this.addVoipPToolButton.ToolTipText = "";
            this.addVoipPToolButton.Click += new EventHandler( this.OnToolButtonClick );
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.CustomStyle = "";
            this.toolBarButton2.ImageKey = null;
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Pushed = true;
            this.toolBarButton2.Size = 24;
            this.toolBarButton2.Style = Gizmox.WebGUI.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton2.ToolTipText = "";
            // 
            // outRuleToolButton
            // 
            this.outRuleToolButton.CustomStyle = "";
            this.outRuleToolButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Create_Outbound_Rule-16x16.png" );
            this.outRuleToolButton.ImageKey = null;
            this.outRuleToolButton.Name = "outRuleToolButton";
            this.outRuleToolButton.Pushed = true;
            this.outRuleToolButton.Size = 24;
            this.outRuleToolButton.Text = "toolbar..createoutbound";
            this.outRuleToolButton.ToolTipText = "";
            this.outRuleToolButton.Click += new EventHandler( this.OnToolButtonClick );
            // 
            // didToolButton
            // 
            this.didToolButton.CustomStyle = "";
            this.didToolButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "Create_DID-16x16.png" );
            this.didToolButton.ImageKey = null;
            this.didToolButton.Name = "didToolButton";
            this.didToolButton.Pushed = true;
            this.didToolButton.Size = 24;
            this.didToolButton.Text = "toolbar..createdid";
            this.didToolButton.ToolTipText = "";
            this.didToolButton.Click += new EventHandler( this.OnToolButtonClick );
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.CustomStyle = "";
            this.toolBarButton3.ImageKey = null;
            this.toolBarButton3.Name = "toolBarButton3";
            this.toolBarButton3.Pushed = true;
            this.toolBarButton3.Size = 24;
            this.toolBarButton3.Style = Gizmox.WebGUI.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton3.ToolTipText = "";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.splitContainer1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.splitContainer1.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = Gizmox.WebGUI.Forms.FixedPanel.None;
            this.splitContainer1.Location = new System.Drawing.Point( 0, 72 );
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Gizmox.WebGUI.Forms.Orientation.Vertical;
            this.splitContainer1.Panel1.Controls.Add( this.panel2 );
            this.splitContainer1.Panel1.Controls.Add( this.logoPanel );
            this.splitContainer1.Panel2.Controls.Add( this.bodyPanel );
            this.splitContainer1.Panel2.Controls.Add( this.MainTitlePanel );
            this.splitContainer1.Size = new System.Drawing.Size( 844, 598 );
            this.splitContainer1.SplitterDistance = 281;
            this.splitContainer1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.panel2.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel2.Controls.Add( this.mainTreeView );
            this.panel2.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point( 0, 50 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 281, 548 );
            this.panel2.TabIndex = 2;
            // 
            // mainTreeView
            // 
            this.mainTreeView.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.mainTreeView.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.mainTreeView.Location = new System.Drawing.Point( 0, 0 );
            this.mainTreeView.Name = "mainTreeView";
            this.mainTreeView.Size = new System.Drawing.Size( 281, 548 );
            this.mainTreeView.TabIndex = 0;
            this.mainTreeView.BeforeSelect += new Gizmox.WebGUI.Forms.TreeViewCancelEventHandler( this.mainTreeView_BeforeSelect );
            this.mainTreeView.AfterSelect += new Gizmox.WebGUI.Forms.TreeViewEventHandler( this.mainTreeView_AfterSelect );
            this.mainTreeView.LostFocus += new EventHandler( this.mainTreeView_LostFocus );
            // 
            // logoPanel
            // 
            this.logoPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.logoPanel.BackColor = System.Drawing.Color.White;
            this.logoPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.logoPanel.Controls.Add( this.Link3CXPictureBox );
            this.logoPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.logoPanel.Location = new System.Drawing.Point( 0, 0 );
            this.logoPanel.Name = "logoPanel";
            this.logoPanel.Size = new System.Drawing.Size( 281, 50 );
            this.logoPanel.TabIndex = 1;
            // 
            // Link3CXPictureBox
            // 
            this.Link3CXPictureBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top;
            this.Link3CXPictureBox.Cursor = Gizmox.WebGUI.Forms.Cursors.Hand;
            this.Link3CXPictureBox.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle( "logo.gif" );
            this.Link3CXPictureBox.Location = new System.Drawing.Point( 84, 4 );
            this.Link3CXPictureBox.Name = "Link3CXPictureBox";
            this.Link3CXPictureBox.Size = new System.Drawing.Size( 113, 46 );
            this.Link3CXPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.AutoSize;
            this.Link3CXPictureBox.TabIndex = 0;
            this.toolTip1.SetToolTip( this.Link3CXPictureBox, "tree.logo" );
            this.Link3CXPictureBox.Click += new EventHandler( this.Link3CXPictureBox_Click );
            // 
            // bodyPanel
            // 
            this.bodyPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.bodyPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.bodyPanel.Controls.Add( this.mainPanel );
            this.bodyPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.bodyPanel.Location = new System.Drawing.Point( 0, 26 );
            this.bodyPanel.Name = "bodyPanel";
            this.bodyPanel.Size = new System.Drawing.Size( 559, 572 );
            this.bodyPanel.TabIndex = 3;
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.mainPanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point( 0, 0 );
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size( 559, 572 );
            this.mainPanel.TabIndex = 1;
            // 
            // MainTitlePanel
            // 
            this.MainTitlePanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.None;
            this.MainTitlePanel.BackColor = System.Drawing.Color.Silver;
            this.MainTitlePanel.BorderColor = System.Drawing.SystemColors.Control;
            this.MainTitlePanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.MainTitlePanel.Controls.Add( this.MainTitleLabel );
            this.MainTitlePanel.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.MainTitlePanel.Location = new System.Drawing.Point( 0, 0 );
            this.MainTitlePanel.Name = "MainTitlePanel";
            this.MainTitlePanel.Size = new System.Drawing.Size( 559, 26 );
            this.MainTitlePanel.TabIndex = 2;
            // 
            // MainTitleLabel
            // 
            this.MainTitleLabel.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
            this.MainTitleLabel.Location = new System.Drawing.Point( 10, 5 );
            this.MainTitleLabel.Name = "MainTitleLabel";
            this.MainTitleLabel.Size = new System.Drawing.Size( 535, 16 );
            this.MainTitleLabel.TabIndex = 0;
            this.MainTitleLabel.Text = "phone_sys_mangementconsole";
            // 
            // MainForm
            // 
            this.Controls.Add( this.splitContainer1 );
            this.Controls.Add( this.mainToolBar );
            this.Cursor = Gizmox.WebGUI.Forms.Cursors.Arrow;
            this.Location = new System.Drawing.Point( 15, 15 );
            this.Menu = this.mainMenu;
            this.Size = new System.Drawing.Size( 844, 670 );
            this.Text = "MainForm";
            this.ResumeLayout( false );

        }
        #endregion

        private Gizmox.WebGUI.Forms.MainMenu mainMenu;
        private Gizmox.WebGUI.Forms.MenuItem fileMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem admCredMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem logoutMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem exitMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem addMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem addExtensionItem;
        private Gizmox.WebGUI.Forms.MenuItem addVoipProvmenuItem;
        private Gizmox.WebGUI.Forms.MenuItem addVoipGateWMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem addBridgeMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem menuItem10;
        private Gizmox.WebGUI.Forms.MenuItem addDidMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem addOutRuleMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem menuItem13;
        private Gizmox.WebGUI.Forms.MenuItem addDigRecMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem addCallQMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem addRingGrMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem viewMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem extStatMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem servActMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem billMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem settsMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem firewallMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem phonebookMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem phoneProvMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem networkMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem generalMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem otherMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem get3CXClientMenu;
        private Gizmox.WebGUI.Forms.MenuItem outBoundFaxMenu;
        private Gizmox.WebGUI.Forms.MenuItem helpMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem hlpGenSupportInf;
        private Gizmox.WebGUI.Forms.MenuItem hlpDownManMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem menuItem72;
        private Gizmox.WebGUI.Forms.MenuItem hlpBuyLicMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem updateCheckerMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem hlpBuySuppMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem menuItem75;
        private Gizmox.WebGUI.Forms.MenuItem hlpSupVoipGMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem hlpSupIpPMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem hlpSupFaqMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem menuItem79;
        private Gizmox.WebGUI.Forms.MenuItem hlpAboutMenuItem;
        private Gizmox.WebGUI.Forms.ToolBar mainToolBar;
        private Gizmox.WebGUI.Forms.ToolBarButton extStatusToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton servActStatToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton toolBarButton1;
        private Gizmox.WebGUI.Forms.ToolBarButton addExtToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton addVoipGToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton addVoipPToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton toolBarButton2;
        private Gizmox.WebGUI.Forms.ToolBarButton outRuleToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton didToolButton;
        private Gizmox.WebGUI.Forms.ToolBarButton toolBarButton3;
        private Gizmox.WebGUI.Forms.SplitContainer splitContainer1;
        public Gizmox.WebGUI.Forms.TreeView mainTreeView;
        public Gizmox.WebGUI.Forms.Panel mainPanel;
        private Gizmox.WebGUI.Forms.MenuItem menuItem1;
        private Gizmox.WebGUI.Forms.Panel logoPanel;
        private Gizmox.WebGUI.Forms.Panel panel2;
        private Gizmox.WebGUI.Forms.PictureBox Link3CXPictureBox;
        private Gizmox.WebGUI.Forms.Panel bodyPanel;
        private Gizmox.WebGUI.Forms.Panel MainTitlePanel;
        public Gizmox.WebGUI.Forms.Label MainTitleLabel;
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        private Gizmox.WebGUI.Forms.MenuItem advancedMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem sysPromptsMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem activMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem editTemplateMenuItem;
        private Gizmox.WebGUI.Forms.MenuItem howtoBuyMenu;
        private Gizmox.WebGUI.Forms.MenuItem menuItem6;
        private Gizmox.WebGUI.Forms.MenuItem menuItem7;
        private Gizmox.WebGUI.Forms.MenuItem menuItem8;
        private Gizmox.WebGUI.Forms.MenuItem callAssistMenu;
        private Gizmox.WebGUI.Forms.MenuItem blackListMenuItem;
    }
}
