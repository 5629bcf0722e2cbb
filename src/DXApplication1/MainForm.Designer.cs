namespace DXApplication1 {
    partial class MainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.Connect_btn = new DevExpress.XtraBars.BarButtonItem();
            this.Setup_btn = new DevExpress.XtraBars.BarButtonItem();
            this.Exit_btn = new DevExpress.XtraBars.BarButtonItem();
            this.Records_btn = new DevExpress.XtraBars.BarButtonItem();
            this.spreadsheetCommandBarButtonItem1 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.spreadsheetCommandBarButtonItem2 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.spreadsheetCommandBarButtonItem3 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.spreadsheetCommandBarButtonItem4 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.spreadsheetCommandBarButtonItem5 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.spreadsheetCommandBarButtonItem6 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.spreadsheetCommandBarButtonItem7 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.spreadsheetCommandBarButtonItem8 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.spreadsheetCommandBarButtonItem9 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.spreadsheetCommandBarButtonItem10 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.fileRibbonPage1 = new DevExpress.XtraSpreadsheet.UI.FileRibbonPage();
            this.commonRibbonPageGroup1 = new DevExpress.XtraSpreadsheet.UI.CommonRibbonPageGroup();
            this.infoRibbonPageGroup1 = new DevExpress.XtraSpreadsheet.UI.InfoRibbonPageGroup();
            this.FV_lbl = new DevExpress.XtraEditors.LabelControl();
            this.FirmwareV_edit = new DevExpress.XtraEditors.TextEdit();
            this.FirmwarN_edit = new DevExpress.XtraEditors.TextEdit();
            this.FirmwareN_lbl = new DevExpress.XtraEditors.LabelControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.KL_Settings_pnl = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.LockHelp_btn = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.Lock2_unlockdelay_spin = new DevExpress.XtraEditors.SpinEdit();
            this.Lock2_lockdelay_spin = new DevExpress.XtraEditors.SpinEdit();
            this.Lock2_Scale_spin = new DevExpress.XtraEditors.SpinEdit();
            this.Lock1_unlockdelay_spin = new DevExpress.XtraEditors.SpinEdit();
            this.Lock1_lockdelay_spin = new DevExpress.XtraEditors.SpinEdit();
            this.Lock1_Scale_spin = new DevExpress.XtraEditors.SpinEdit();
            this.OpenAccess_lbl = new DevExpress.XtraEditors.LabelControl();
            this.OpenAccess_check = new DevExpress.XtraEditors.CheckEdit();
            this.DCL_Mode_Help_btn = new DevExpress.XtraEditors.SimpleButton();
            this.lbl_maxminutes = new DevExpress.XtraEditors.LabelControl();
            this.DC_Lock_combo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Format_btn = new DevExpress.XtraEditors.SimpleButton();
            this.KL_Settings_Cancel_btn = new DevExpress.XtraEditors.SimpleButton();
            this.KL_Settings_Save_btn = new DevExpress.XtraEditors.SimpleButton();
            this.LockUnitID_lbl = new DevExpress.XtraEditors.LabelControl();
            this.UnitID_edit = new DevExpress.XtraEditors.TextEdit();
            this.LockMode_lbl = new DevExpress.XtraEditors.LabelControl();
            this.Autolock_lbl = new DevExpress.XtraEditors.LabelControl();
            this.AutoLock_edit = new DevExpress.XtraEditors.TextEdit();
            this.DatabaseReadOptions_pnl = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.Read_btn = new DevExpress.XtraEditors.SimpleButton();
            this.CancelRead_btn = new DevExpress.XtraEditors.SimpleButton();
            this.NewSpreadsheet_check = new DevExpress.XtraEditors.CheckEdit();
            this.Ask_check = new DevExpress.XtraEditors.CheckEdit();
            this.UpdateCurrent_check = new DevExpress.XtraEditors.CheckEdit();
            this.IE_pnl = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.CheckSpreadsheet_btn = new DevExpress.XtraEditors.SimpleButton();
            this.Settings_spread = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            this.IE_Cancel_btn = new DevExpress.XtraEditors.SimpleButton();
            this.IE_Read_btn = new DevExpress.XtraEditors.SimpleButton();
            this.IE_Save_btn = new DevExpress.XtraEditors.SimpleButton();
            this.Progress_pnl = new DevExpress.XtraWaitForm.ProgressPanel();
            this.spreadsheetBarController1 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetBarController(this.components);
            this.MF_UnitID_edit = new DevExpress.XtraEditors.TextEdit();
            this.UnitID_lbl = new DevExpress.XtraEditors.LabelControl();
            this.Startup_timer = new System.Windows.Forms.Timer(this.components);
            this.UIFirmwareV_edit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.FacilityCode_edit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.CardNumber_edit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.Add_btn = new DevExpress.XtraEditors.SimpleButton();
            this.LockMode_main_lbl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.CycleTest_btn = new DevExpress.XtraEditors.SimpleButton();
            this.CycleTestTime_edit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirmwareV_edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirmwarN_edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.KL_Settings_pnl.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lock2_unlockdelay_spin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lock2_lockdelay_spin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lock2_Scale_spin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lock1_unlockdelay_spin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lock1_lockdelay_spin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lock1_Scale_spin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OpenAccess_check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DC_Lock_combo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitID_edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoLock_edit.Properties)).BeginInit();
            this.DatabaseReadOptions_pnl.SuspendLayout();
            this.controlContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NewSpreadsheet_check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ask_check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateCurrent_check.Properties)).BeginInit();
            this.IE_pnl.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spreadsheetBarController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MF_UnitID_edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UIFirmwareV_edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FacilityCode_edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CardNumber_edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CycleTestTime_edit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            // 
            // ribbonControl1.ExpandCollapseItem
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.Connect_btn,
            this.Setup_btn,
            this.Exit_btn,
            this.Records_btn,
            this.spreadsheetCommandBarButtonItem1,
            this.spreadsheetCommandBarButtonItem2,
            this.spreadsheetCommandBarButtonItem3,
            this.spreadsheetCommandBarButtonItem4,
            this.spreadsheetCommandBarButtonItem5,
            this.spreadsheetCommandBarButtonItem6,
            this.spreadsheetCommandBarButtonItem7,
            this.spreadsheetCommandBarButtonItem8,
            this.spreadsheetCommandBarButtonItem9,
            this.spreadsheetCommandBarButtonItem10,
            this.ribbonControl1.SearchEditItem});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 25;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.fileRibbonPage1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1097, 143);
            // 
            // 
            // 
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // Connect_btn
            // 
            this.Connect_btn.Caption = "Connect";
            this.Connect_btn.Id = 1;
            this.Connect_btn.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("Connect_btn.ImageOptions.Image")));
            this.Connect_btn.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("Connect_btn.ImageOptions.LargeImage")));
            this.Connect_btn.Name = "Connect_btn";
            this.Connect_btn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Connect_btn_ItemClick);
            // 
            // Setup_btn
            // 
            this.Setup_btn.Caption = "Lock\r\nSettings";
            this.Setup_btn.Id = 2;
            this.Setup_btn.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("Setup_btn.ImageOptions.Image")));
            this.Setup_btn.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("Setup_btn.ImageOptions.LargeImage")));
            this.Setup_btn.Name = "Setup_btn";
            this.Setup_btn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Setup_btn_ItemClick);
            // 
            // Exit_btn
            // 
            this.Exit_btn.Caption = "Exit";
            this.Exit_btn.Id = 3;
            this.Exit_btn.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("Exit_btn.ImageOptions.Image")));
            this.Exit_btn.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("Exit_btn.ImageOptions.LargeImage")));
            this.Exit_btn.Name = "Exit_btn";
            this.Exit_btn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Exit_btn_ItemClick);
            // 
            // Records_btn
            // 
            this.Records_btn.Caption = "Database Records";
            this.Records_btn.Id = 4;
            this.Records_btn.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("Records_btn.ImageOptions.Image")));
            this.Records_btn.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("Records_btn.ImageOptions.LargeImage")));
            this.Records_btn.Name = "Records_btn";
            this.Records_btn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Records_btn_ItemClick);
            // 
            // spreadsheetCommandBarButtonItem1
            // 
            this.spreadsheetCommandBarButtonItem1.CommandName = "FileNew";
            this.spreadsheetCommandBarButtonItem1.Id = 15;
            this.spreadsheetCommandBarButtonItem1.Name = "spreadsheetCommandBarButtonItem1";
            this.spreadsheetCommandBarButtonItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // spreadsheetCommandBarButtonItem2
            // 
            this.spreadsheetCommandBarButtonItem2.CommandName = "FileOpen";
            this.spreadsheetCommandBarButtonItem2.Id = 16;
            this.spreadsheetCommandBarButtonItem2.Name = "spreadsheetCommandBarButtonItem2";
            // 
            // spreadsheetCommandBarButtonItem3
            // 
            this.spreadsheetCommandBarButtonItem3.CommandName = "FileSave";
            this.spreadsheetCommandBarButtonItem3.Id = 17;
            this.spreadsheetCommandBarButtonItem3.Name = "spreadsheetCommandBarButtonItem3";
            // 
            // spreadsheetCommandBarButtonItem4
            // 
            this.spreadsheetCommandBarButtonItem4.CommandName = "FileSaveAs";
            this.spreadsheetCommandBarButtonItem4.Id = 18;
            this.spreadsheetCommandBarButtonItem4.Name = "spreadsheetCommandBarButtonItem4";
            // 
            // spreadsheetCommandBarButtonItem5
            // 
            this.spreadsheetCommandBarButtonItem5.CommandName = "FileQuickPrint";
            this.spreadsheetCommandBarButtonItem5.Id = 19;
            this.spreadsheetCommandBarButtonItem5.Name = "spreadsheetCommandBarButtonItem5";
            // 
            // spreadsheetCommandBarButtonItem6
            // 
            this.spreadsheetCommandBarButtonItem6.CommandName = "FilePrint";
            this.spreadsheetCommandBarButtonItem6.Id = 20;
            this.spreadsheetCommandBarButtonItem6.Name = "spreadsheetCommandBarButtonItem6";
            // 
            // spreadsheetCommandBarButtonItem7
            // 
            this.spreadsheetCommandBarButtonItem7.CommandName = "FilePrintPreview";
            this.spreadsheetCommandBarButtonItem7.Id = 21;
            this.spreadsheetCommandBarButtonItem7.Name = "spreadsheetCommandBarButtonItem7";
            // 
            // spreadsheetCommandBarButtonItem8
            // 
            this.spreadsheetCommandBarButtonItem8.CommandName = "FileUndo";
            this.spreadsheetCommandBarButtonItem8.Id = 22;
            this.spreadsheetCommandBarButtonItem8.Name = "spreadsheetCommandBarButtonItem8";
            // 
            // spreadsheetCommandBarButtonItem9
            // 
            this.spreadsheetCommandBarButtonItem9.CommandName = "FileRedo";
            this.spreadsheetCommandBarButtonItem9.Id = 23;
            this.spreadsheetCommandBarButtonItem9.Name = "spreadsheetCommandBarButtonItem9";
            // 
            // spreadsheetCommandBarButtonItem10
            // 
            this.spreadsheetCommandBarButtonItem10.CommandName = "FileShowDocumentProperties";
            this.spreadsheetCommandBarButtonItem10.Id = 24;
            this.spreadsheetCommandBarButtonItem10.Name = "spreadsheetCommandBarButtonItem10";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Main Functions";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.Connect_btn);
            this.ribbonPageGroup1.ItemLinks.Add(this.Setup_btn);
            this.ribbonPageGroup1.ItemLinks.Add(this.Records_btn);
            this.ribbonPageGroup1.ItemLinks.Add(this.Exit_btn);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // fileRibbonPage1
            // 
            this.fileRibbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.commonRibbonPageGroup1,
            this.infoRibbonPageGroup1});
            this.fileRibbonPage1.Name = "fileRibbonPage1";
            this.fileRibbonPage1.Text = "User Database";
            this.fileRibbonPage1.Visible = false;
            // 
            // commonRibbonPageGroup1
            // 
            this.commonRibbonPageGroup1.ItemLinks.Add(this.spreadsheetCommandBarButtonItem1);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.spreadsheetCommandBarButtonItem2);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.spreadsheetCommandBarButtonItem3);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.spreadsheetCommandBarButtonItem4);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.spreadsheetCommandBarButtonItem5);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.spreadsheetCommandBarButtonItem6);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.spreadsheetCommandBarButtonItem7);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.spreadsheetCommandBarButtonItem8);
            this.commonRibbonPageGroup1.ItemLinks.Add(this.spreadsheetCommandBarButtonItem9);
            this.commonRibbonPageGroup1.Name = "commonRibbonPageGroup1";
            // 
            // infoRibbonPageGroup1
            // 
            this.infoRibbonPageGroup1.Enabled = false;
            this.infoRibbonPageGroup1.ItemLinks.Add(this.spreadsheetCommandBarButtonItem10);
            this.infoRibbonPageGroup1.Name = "infoRibbonPageGroup1";
            this.infoRibbonPageGroup1.Visible = false;
            // 
            // FV_lbl
            // 
            this.FV_lbl.Appearance.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.FV_lbl.Appearance.Options.UseBackColor = true;
            this.FV_lbl.Location = new System.Drawing.Point(425, 86);
            this.FV_lbl.Name = "FV_lbl";
            this.FV_lbl.Size = new System.Drawing.Size(119, 13);
            this.FV_lbl.TabIndex = 4;
            this.FV_lbl.Text = "Power Firmware Version:";
            // 
            // FirmwareV_edit
            // 
            this.FirmwareV_edit.Location = new System.Drawing.Point(559, 83);
            this.FirmwareV_edit.MenuManager = this.ribbonControl1;
            this.FirmwareV_edit.Name = "FirmwareV_edit";
            this.FirmwareV_edit.Properties.AllowFocused = false;
            this.FirmwareV_edit.Properties.AutoHeight = false;
            this.FirmwareV_edit.Properties.ReadOnly = true;
            this.FirmwareV_edit.Size = new System.Drawing.Size(100, 20);
            this.FirmwareV_edit.TabIndex = 5;
            this.FirmwareV_edit.TabStop = false;
            // 
            // FirmwarN_edit
            // 
            this.FirmwarN_edit.Location = new System.Drawing.Point(762, 585);
            this.FirmwarN_edit.MenuManager = this.ribbonControl1;
            this.FirmwarN_edit.Name = "FirmwarN_edit";
            this.FirmwarN_edit.Properties.AllowFocused = false;
            this.FirmwarN_edit.Properties.ReadOnly = true;
            this.FirmwarN_edit.Size = new System.Drawing.Size(100, 20);
            this.FirmwarN_edit.TabIndex = 8;
            this.FirmwarN_edit.TabStop = false;
            this.FirmwarN_edit.Visible = false;
            // 
            // FirmwareN_lbl
            // 
            this.FirmwareN_lbl.Location = new System.Drawing.Point(668, 588);
            this.FirmwareN_lbl.Name = "FirmwareN_lbl";
            this.FirmwareN_lbl.Size = new System.Drawing.Size(88, 13);
            this.FirmwareN_lbl.TabIndex = 7;
            this.FirmwareN_lbl.Text = "Firmware Number:";
            this.FirmwareN_lbl.Visible = false;
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.KL_Settings_pnl,
            this.DatabaseReadOptions_pnl,
            this.IE_pnl});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            // 
            // KL_Settings_pnl
            // 
            this.KL_Settings_pnl.Controls.Add(this.dockPanel1_Container);
            this.KL_Settings_pnl.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.KL_Settings_pnl.FloatLocation = new System.Drawing.Point(441, 367);
            this.KL_Settings_pnl.FloatSize = new System.Drawing.Size(370, 346);
            this.KL_Settings_pnl.ID = new System.Guid("0d695c05-1ba3-4b90-91bb-f0456fc65f52");
            this.KL_Settings_pnl.Location = new System.Drawing.Point(0, 0);
            this.KL_Settings_pnl.Name = "KL_Settings_pnl";
            this.KL_Settings_pnl.Options.AllowDockAsTabbedDocument = false;
            this.KL_Settings_pnl.Options.AllowDockBottom = false;
            this.KL_Settings_pnl.Options.AllowDockFill = false;
            this.KL_Settings_pnl.Options.AllowDockLeft = false;
            this.KL_Settings_pnl.Options.AllowDockRight = false;
            this.KL_Settings_pnl.Options.AllowDockTop = false;
            this.KL_Settings_pnl.Options.ResizeDirection = DevExpress.XtraBars.Docking.Helpers.ResizeDirection.None;
            this.KL_Settings_pnl.Options.ShowAutoHideButton = false;
            this.KL_Settings_pnl.Options.ShowCloseButton = false;
            this.KL_Settings_pnl.Options.ShowMaximizeButton = false;
            this.KL_Settings_pnl.OriginalSize = new System.Drawing.Size(370, 346);
            this.KL_Settings_pnl.Size = new System.Drawing.Size(370, 346);
            this.KL_Settings_pnl.Text = "Keyless Lock Settings";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.panelControl1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 22);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(362, 321);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl10);
            this.panelControl1.Controls.Add(this.CycleTestTime_edit);
            this.panelControl1.Controls.Add(this.CycleTest_btn);
            this.panelControl1.Controls.Add(this.LockHelp_btn);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.Lock2_unlockdelay_spin);
            this.panelControl1.Controls.Add(this.Lock2_lockdelay_spin);
            this.panelControl1.Controls.Add(this.Lock2_Scale_spin);
            this.panelControl1.Controls.Add(this.Lock1_unlockdelay_spin);
            this.panelControl1.Controls.Add(this.Lock1_lockdelay_spin);
            this.panelControl1.Controls.Add(this.Lock1_Scale_spin);
            this.panelControl1.Controls.Add(this.OpenAccess_lbl);
            this.panelControl1.Controls.Add(this.OpenAccess_check);
            this.panelControl1.Controls.Add(this.DCL_Mode_Help_btn);
            this.panelControl1.Controls.Add(this.lbl_maxminutes);
            this.panelControl1.Controls.Add(this.DC_Lock_combo);
            this.panelControl1.Controls.Add(this.Format_btn);
            this.panelControl1.Controls.Add(this.KL_Settings_Cancel_btn);
            this.panelControl1.Controls.Add(this.KL_Settings_Save_btn);
            this.panelControl1.Controls.Add(this.LockUnitID_lbl);
            this.panelControl1.Controls.Add(this.UnitID_edit);
            this.panelControl1.Controls.Add(this.LockMode_lbl);
            this.panelControl1.Controls.Add(this.Autolock_lbl);
            this.panelControl1.Controls.Add(this.AutoLock_edit);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(362, 321);
            this.panelControl1.TabIndex = 0;
            // 
            // LockHelp_btn
            // 
            this.LockHelp_btn.Location = new System.Drawing.Point(261, 201);
            this.LockHelp_btn.Name = "LockHelp_btn";
            this.LockHelp_btn.Size = new System.Drawing.Size(60, 23);
            this.LockHelp_btn.TabIndex = 51;
            this.LockHelp_btn.Text = "Lock Help";
            this.LockHelp_btn.Click += new System.EventHandler(this.LockHelp_btn_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(181, 133);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(30, 13);
            this.labelControl8.TabIndex = 50;
            this.labelControl8.Text = "Lock 2";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(103, 133);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(30, 13);
            this.labelControl7.TabIndex = 49;
            this.labelControl7.Text = "Lock 1";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(37, 207);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(61, 13);
            this.labelControl6.TabIndex = 48;
            this.labelControl6.Text = "Unlock Delay";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(37, 181);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(51, 13);
            this.labelControl5.TabIndex = 47;
            this.labelControl5.Text = "Lock Delay";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(37, 155);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(25, 13);
            this.labelControl4.TabIndex = 46;
            this.labelControl4.Text = "Scale";
            // 
            // Lock2_unlockdelay_spin
            // 
            this.Lock2_unlockdelay_spin.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Lock2_unlockdelay_spin.Location = new System.Drawing.Point(181, 204);
            this.Lock2_unlockdelay_spin.MenuManager = this.ribbonControl1;
            this.Lock2_unlockdelay_spin.Name = "Lock2_unlockdelay_spin";
            this.Lock2_unlockdelay_spin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Lock2_unlockdelay_spin.Properties.IsFloatValue = false;
            this.Lock2_unlockdelay_spin.Properties.Mask.EditMask = "N00";
            this.Lock2_unlockdelay_spin.Properties.MaxLength = 5;
            this.Lock2_unlockdelay_spin.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lock2_unlockdelay_spin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Lock2_unlockdelay_spin.Properties.NullValuePromptShowForEmptyValue = true;
            this.Lock2_unlockdelay_spin.Size = new System.Drawing.Size(70, 20);
            this.Lock2_unlockdelay_spin.TabIndex = 45;
            // 
            // Lock2_lockdelay_spin
            // 
            this.Lock2_lockdelay_spin.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Lock2_lockdelay_spin.Location = new System.Drawing.Point(181, 178);
            this.Lock2_lockdelay_spin.MenuManager = this.ribbonControl1;
            this.Lock2_lockdelay_spin.Name = "Lock2_lockdelay_spin";
            this.Lock2_lockdelay_spin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Lock2_lockdelay_spin.Properties.IsFloatValue = false;
            this.Lock2_lockdelay_spin.Properties.Mask.EditMask = "N00";
            this.Lock2_lockdelay_spin.Properties.MaxLength = 5;
            this.Lock2_lockdelay_spin.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lock2_lockdelay_spin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Lock2_lockdelay_spin.Properties.NullValuePromptShowForEmptyValue = true;
            this.Lock2_lockdelay_spin.Size = new System.Drawing.Size(70, 20);
            this.Lock2_lockdelay_spin.TabIndex = 44;
            // 
            // Lock2_Scale_spin
            // 
            this.Lock2_Scale_spin.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.Lock2_Scale_spin.Location = new System.Drawing.Point(181, 152);
            this.Lock2_Scale_spin.MenuManager = this.ribbonControl1;
            this.Lock2_Scale_spin.Name = "Lock2_Scale_spin";
            this.Lock2_Scale_spin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Lock2_Scale_spin.Properties.IsFloatValue = false;
            this.Lock2_Scale_spin.Properties.Mask.EditMask = "N00";
            this.Lock2_Scale_spin.Properties.MaxLength = 2;
            this.Lock2_Scale_spin.Properties.MaxValue = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.Lock2_Scale_spin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Lock2_Scale_spin.Properties.NullValuePromptShowForEmptyValue = true;
            this.Lock2_Scale_spin.Size = new System.Drawing.Size(70, 20);
            this.Lock2_Scale_spin.TabIndex = 43;
            // 
            // Lock1_unlockdelay_spin
            // 
            this.Lock1_unlockdelay_spin.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Lock1_unlockdelay_spin.Location = new System.Drawing.Point(103, 204);
            this.Lock1_unlockdelay_spin.MenuManager = this.ribbonControl1;
            this.Lock1_unlockdelay_spin.Name = "Lock1_unlockdelay_spin";
            this.Lock1_unlockdelay_spin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Lock1_unlockdelay_spin.Properties.IsFloatValue = false;
            this.Lock1_unlockdelay_spin.Properties.Mask.EditMask = "N00";
            this.Lock1_unlockdelay_spin.Properties.MaxLength = 5;
            this.Lock1_unlockdelay_spin.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lock1_unlockdelay_spin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Lock1_unlockdelay_spin.Properties.NullValuePromptShowForEmptyValue = true;
            this.Lock1_unlockdelay_spin.Size = new System.Drawing.Size(70, 20);
            this.Lock1_unlockdelay_spin.TabIndex = 42;
            // 
            // Lock1_lockdelay_spin
            // 
            this.Lock1_lockdelay_spin.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Lock1_lockdelay_spin.Location = new System.Drawing.Point(103, 178);
            this.Lock1_lockdelay_spin.MenuManager = this.ribbonControl1;
            this.Lock1_lockdelay_spin.Name = "Lock1_lockdelay_spin";
            this.Lock1_lockdelay_spin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Lock1_lockdelay_spin.Properties.IsFloatValue = false;
            this.Lock1_lockdelay_spin.Properties.Mask.EditMask = "N00";
            this.Lock1_lockdelay_spin.Properties.MaxLength = 5;
            this.Lock1_lockdelay_spin.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lock1_lockdelay_spin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Lock1_lockdelay_spin.Properties.NullValuePromptShowForEmptyValue = true;
            this.Lock1_lockdelay_spin.Size = new System.Drawing.Size(70, 20);
            this.Lock1_lockdelay_spin.TabIndex = 41;
            // 
            // Lock1_Scale_spin
            // 
            this.Lock1_Scale_spin.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.Lock1_Scale_spin.Location = new System.Drawing.Point(103, 152);
            this.Lock1_Scale_spin.MenuManager = this.ribbonControl1;
            this.Lock1_Scale_spin.Name = "Lock1_Scale_spin";
            this.Lock1_Scale_spin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Lock1_Scale_spin.Properties.IsFloatValue = false;
            this.Lock1_Scale_spin.Properties.Mask.EditMask = "N00";
            this.Lock1_Scale_spin.Properties.MaxLength = 2;
            this.Lock1_Scale_spin.Properties.MaxValue = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.Lock1_Scale_spin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Lock1_Scale_spin.Properties.NullValuePromptShowForEmptyValue = true;
            this.Lock1_Scale_spin.Size = new System.Drawing.Size(70, 20);
            this.Lock1_Scale_spin.TabIndex = 40;
            // 
            // OpenAccess_lbl
            // 
            this.OpenAccess_lbl.Location = new System.Drawing.Point(27, 71);
            this.OpenAccess_lbl.Name = "OpenAccess_lbl";
            this.OpenAccess_lbl.Size = new System.Drawing.Size(95, 13);
            this.OpenAccess_lbl.TabIndex = 37;
            this.OpenAccess_lbl.Text = "Open Access Mode:";
            // 
            // OpenAccess_check
            // 
            this.OpenAccess_check.Location = new System.Drawing.Point(128, 68);
            this.OpenAccess_check.MenuManager = this.ribbonControl1;
            this.OpenAccess_check.Name = "OpenAccess_check";
            this.OpenAccess_check.Properties.Caption = "";
            this.OpenAccess_check.Size = new System.Drawing.Size(75, 19);
            this.OpenAccess_check.TabIndex = 38;
            this.OpenAccess_check.CheckedChanged += new System.EventHandler(this.OpenAccess_check_CheckedChanged);
            // 
            // DCL_Mode_Help_btn
            // 
            this.DCL_Mode_Help_btn.Location = new System.Drawing.Point(305, 100);
            this.DCL_Mode_Help_btn.Name = "DCL_Mode_Help_btn";
            this.DCL_Mode_Help_btn.Size = new System.Drawing.Size(23, 23);
            this.DCL_Mode_Help_btn.TabIndex = 36;
            this.DCL_Mode_Help_btn.Text = "?";
            this.DCL_Mode_Help_btn.ToolTip = resources.GetString("DCL_Mode_Help_btn.ToolTip");
            this.DCL_Mode_Help_btn.Click += new System.EventHandler(this.DCL_Mode_Help_btn_Click);
            // 
            // lbl_maxminutes
            // 
            this.lbl_maxminutes.Location = new System.Drawing.Point(286, 34);
            this.lbl_maxminutes.Name = "lbl_maxminutes";
            this.lbl_maxminutes.Size = new System.Drawing.Size(57, 13);
            this.lbl_maxminutes.TabIndex = 35;
            this.lbl_maxminutes.Text = "Max: 65535";
            // 
            // DC_Lock_combo
            // 
            this.DC_Lock_combo.EditValue = "Single Credential";
            this.DC_Lock_combo.Location = new System.Drawing.Point(119, 102);
            this.DC_Lock_combo.MenuManager = this.ribbonControl1;
            this.DC_Lock_combo.Name = "DC_Lock_combo";
            this.DC_Lock_combo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DC_Lock_combo.Properties.Items.AddRange(new object[] {
            "Keypad",
            "Prox Lock",
            "Keypad with Prox Lock - Mode 1",
            "Keypad with Prox Lock - Mode 2"});
            this.DC_Lock_combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.DC_Lock_combo.Size = new System.Drawing.Size(180, 20);
            this.DC_Lock_combo.TabIndex = 34;
            this.DC_Lock_combo.SelectedIndexChanged += new System.EventHandler(this.DC_Lock_combo_SelectedIndexChanged);
            // 
            // Format_btn
            // 
            this.Format_btn.Location = new System.Drawing.Point(246, 263);
            this.Format_btn.Name = "Format_btn";
            this.Format_btn.Size = new System.Drawing.Size(75, 42);
            this.Format_btn.TabIndex = 32;
            this.Format_btn.Text = "Factory\r\nReset";
            this.Format_btn.Click += new System.EventHandler(this.Format_btn_Click);
            // 
            // KL_Settings_Cancel_btn
            // 
            this.KL_Settings_Cancel_btn.Location = new System.Drawing.Point(144, 263);
            this.KL_Settings_Cancel_btn.Name = "KL_Settings_Cancel_btn";
            this.KL_Settings_Cancel_btn.Size = new System.Drawing.Size(75, 42);
            this.KL_Settings_Cancel_btn.TabIndex = 31;
            this.KL_Settings_Cancel_btn.Text = "Close";
            this.KL_Settings_Cancel_btn.Click += new System.EventHandler(this.KL_Settings_Cancel_btn_Click);
            // 
            // KL_Settings_Save_btn
            // 
            this.KL_Settings_Save_btn.Location = new System.Drawing.Point(37, 263);
            this.KL_Settings_Save_btn.Name = "KL_Settings_Save_btn";
            this.KL_Settings_Save_btn.Size = new System.Drawing.Size(75, 42);
            this.KL_Settings_Save_btn.TabIndex = 30;
            this.KL_Settings_Save_btn.Text = "Save\r\nto Lock";
            this.KL_Settings_Save_btn.Click += new System.EventHandler(this.KL_Settings_Save_btn_Click);
            // 
            // LockUnitID_lbl
            // 
            this.LockUnitID_lbl.Location = new System.Drawing.Point(24, 235);
            this.LockUnitID_lbl.Name = "LockUnitID_lbl";
            this.LockUnitID_lbl.Size = new System.Drawing.Size(77, 13);
            this.LockUnitID_lbl.TabIndex = 29;
            this.LockUnitID_lbl.Text = "Unit ID Number:";
            // 
            // UnitID_edit
            // 
            this.UnitID_edit.Location = new System.Drawing.Point(103, 233);
            this.UnitID_edit.MenuManager = this.ribbonControl1;
            this.UnitID_edit.Name = "UnitID_edit";
            this.UnitID_edit.Properties.MaxLength = 10;
            this.UnitID_edit.Size = new System.Drawing.Size(100, 20);
            this.UnitID_edit.TabIndex = 28;
            // 
            // LockMode_lbl
            // 
            this.LockMode_lbl.Location = new System.Drawing.Point(28, 105);
            this.LockMode_lbl.Name = "LockMode_lbl";
            this.LockMode_lbl.Size = new System.Drawing.Size(54, 13);
            this.LockMode_lbl.TabIndex = 27;
            this.LockMode_lbl.Text = "Lock Mode:";
            // 
            // Autolock_lbl
            // 
            this.Autolock_lbl.Location = new System.Drawing.Point(27, 34);
            this.Autolock_lbl.Name = "Autolock_lbl";
            this.Autolock_lbl.Size = new System.Drawing.Size(128, 13);
            this.Autolock_lbl.TabIndex = 21;
            this.Autolock_lbl.Text = "Auto-Lock Time (Seconds):";
            // 
            // AutoLock_edit
            // 
            this.AutoLock_edit.Location = new System.Drawing.Point(178, 32);
            this.AutoLock_edit.MenuManager = this.ribbonControl1;
            this.AutoLock_edit.Name = "AutoLock_edit";
            this.AutoLock_edit.Size = new System.Drawing.Size(100, 20);
            this.AutoLock_edit.TabIndex = 20;
            // 
            // DatabaseReadOptions_pnl
            // 
            this.DatabaseReadOptions_pnl.Controls.Add(this.controlContainer2);
            this.DatabaseReadOptions_pnl.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.DatabaseReadOptions_pnl.FloatLocation = new System.Drawing.Point(432, 460);
            this.DatabaseReadOptions_pnl.FloatSize = new System.Drawing.Size(357, 215);
            this.DatabaseReadOptions_pnl.ID = new System.Guid("5d95de4c-0bbf-4246-b4cd-b62129eb51b3");
            this.DatabaseReadOptions_pnl.Location = new System.Drawing.Point(0, 0);
            this.DatabaseReadOptions_pnl.Name = "DatabaseReadOptions_pnl";
            this.DatabaseReadOptions_pnl.Options.AllowDockAsTabbedDocument = false;
            this.DatabaseReadOptions_pnl.Options.AllowDockBottom = false;
            this.DatabaseReadOptions_pnl.Options.AllowDockFill = false;
            this.DatabaseReadOptions_pnl.Options.AllowDockLeft = false;
            this.DatabaseReadOptions_pnl.Options.AllowDockRight = false;
            this.DatabaseReadOptions_pnl.Options.AllowDockTop = false;
            this.DatabaseReadOptions_pnl.Options.FloatOnDblClick = false;
            this.DatabaseReadOptions_pnl.Options.ShowAutoHideButton = false;
            this.DatabaseReadOptions_pnl.Options.ShowCloseButton = false;
            this.DatabaseReadOptions_pnl.Options.ShowMaximizeButton = false;
            this.DatabaseReadOptions_pnl.OriginalSize = new System.Drawing.Size(200, 200);
            this.DatabaseReadOptions_pnl.Size = new System.Drawing.Size(357, 215);
            this.DatabaseReadOptions_pnl.Text = "Read Database";
            // 
            // controlContainer2
            // 
            this.controlContainer2.Controls.Add(this.Read_btn);
            this.controlContainer2.Controls.Add(this.CancelRead_btn);
            this.controlContainer2.Controls.Add(this.NewSpreadsheet_check);
            this.controlContainer2.Controls.Add(this.Ask_check);
            this.controlContainer2.Controls.Add(this.UpdateCurrent_check);
            this.controlContainer2.Location = new System.Drawing.Point(4, 22);
            this.controlContainer2.Name = "controlContainer2";
            this.controlContainer2.Size = new System.Drawing.Size(349, 190);
            this.controlContainer2.TabIndex = 0;
            // 
            // Read_btn
            // 
            this.Read_btn.Location = new System.Drawing.Point(235, 145);
            this.Read_btn.Name = "Read_btn";
            this.Read_btn.Size = new System.Drawing.Size(75, 23);
            this.Read_btn.TabIndex = 4;
            this.Read_btn.Text = "Read";
            this.Read_btn.Click += new System.EventHandler(this.Read_btn_Click);
            // 
            // CancelRead_btn
            // 
            this.CancelRead_btn.Location = new System.Drawing.Point(23, 145);
            this.CancelRead_btn.Name = "CancelRead_btn";
            this.CancelRead_btn.Size = new System.Drawing.Size(75, 23);
            this.CancelRead_btn.TabIndex = 3;
            this.CancelRead_btn.Text = "Cancel";
            this.CancelRead_btn.Click += new System.EventHandler(this.CancelRead_btn_Click);
            // 
            // NewSpreadsheet_check
            // 
            this.NewSpreadsheet_check.Location = new System.Drawing.Point(42, 69);
            this.NewSpreadsheet_check.MenuManager = this.ribbonControl1;
            this.NewSpreadsheet_check.Name = "NewSpreadsheet_check";
            this.NewSpreadsheet_check.Properties.Caption = "New Spreadsheet";
            this.NewSpreadsheet_check.Properties.RadioGroupIndex = 1;
            this.NewSpreadsheet_check.Size = new System.Drawing.Size(190, 19);
            this.NewSpreadsheet_check.TabIndex = 2;
            this.NewSpreadsheet_check.TabStop = false;
            this.NewSpreadsheet_check.CheckedChanged += new System.EventHandler(this.NewSpreadsheet_check_CheckedChanged);
            // 
            // Ask_check
            // 
            this.Ask_check.Location = new System.Drawing.Point(67, 44);
            this.Ask_check.MenuManager = this.ribbonControl1;
            this.Ask_check.Name = "Ask_check";
            this.Ask_check.Properties.Caption = "Ask When different";
            this.Ask_check.Size = new System.Drawing.Size(150, 19);
            this.Ask_check.TabIndex = 1;
            this.Ask_check.Visible = false;
            // 
            // UpdateCurrent_check
            // 
            this.UpdateCurrent_check.EditValue = true;
            this.UpdateCurrent_check.Location = new System.Drawing.Point(42, 19);
            this.UpdateCurrent_check.MenuManager = this.ribbonControl1;
            this.UpdateCurrent_check.Name = "UpdateCurrent_check";
            this.UpdateCurrent_check.Properties.Caption = "Update current spreadsheet";
            this.UpdateCurrent_check.Properties.RadioGroupIndex = 1;
            this.UpdateCurrent_check.Size = new System.Drawing.Size(190, 19);
            this.UpdateCurrent_check.TabIndex = 0;
            this.UpdateCurrent_check.CheckedChanged += new System.EventHandler(this.UpdateCurrent_check_CheckedChanged);
            // 
            // IE_pnl
            // 
            this.IE_pnl.Controls.Add(this.controlContainer1);
            this.IE_pnl.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
            this.IE_pnl.FloatSize = new System.Drawing.Size(897, 523);
            this.IE_pnl.FloatVertical = true;
            this.IE_pnl.ID = new System.Guid("a8330db9-4334-4594-b961-c11c642791b6");
            this.IE_pnl.Location = new System.Drawing.Point(0, 143);
            this.IE_pnl.Name = "IE_pnl";
            this.IE_pnl.Options.AllowDockAsTabbedDocument = false;
            this.IE_pnl.Options.AllowDockLeft = false;
            this.IE_pnl.Options.AllowDockRight = false;
            this.IE_pnl.Options.AllowFloating = false;
            this.IE_pnl.Options.FloatOnDblClick = false;
            this.IE_pnl.Options.ShowAutoHideButton = false;
            this.IE_pnl.Options.ShowCloseButton = false;
            this.IE_pnl.Options.ShowMaximizeButton = false;
            this.IE_pnl.OriginalSize = new System.Drawing.Size(1097, 605);
            this.IE_pnl.Size = new System.Drawing.Size(1097, 605);
            this.IE_pnl.Text = "Import/Export Records";
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.panelControl2);
            this.controlContainer1.Location = new System.Drawing.Point(4, 23);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new System.Drawing.Size(1089, 577);
            this.controlContainer1.TabIndex = 0;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.CheckSpreadsheet_btn);
            this.panelControl2.Controls.Add(this.Settings_spread);
            this.panelControl2.Controls.Add(this.IE_Cancel_btn);
            this.panelControl2.Controls.Add(this.IE_Read_btn);
            this.panelControl2.Controls.Add(this.IE_Save_btn);
            this.panelControl2.Controls.Add(this.FirmwareN_lbl);
            this.panelControl2.Controls.Add(this.FirmwarN_edit);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1089, 577);
            this.panelControl2.TabIndex = 0;
            // 
            // CheckSpreadsheet_btn
            // 
            this.CheckSpreadsheet_btn.Location = new System.Drawing.Point(783, 533);
            this.CheckSpreadsheet_btn.Name = "CheckSpreadsheet_btn";
            this.CheckSpreadsheet_btn.Size = new System.Drawing.Size(108, 23);
            this.CheckSpreadsheet_btn.TabIndex = 11;
            this.CheckSpreadsheet_btn.Text = "Check Spreadsheet";
            this.CheckSpreadsheet_btn.Visible = false;
            this.CheckSpreadsheet_btn.Click += new System.EventHandler(this.CheckSpreadsheet_btn_Click);
            // 
            // Settings_spread
            // 
            this.Settings_spread.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Settings_spread.Location = new System.Drawing.Point(2, 0);
            this.Settings_spread.MenuManager = this.ribbonControl1;
            this.Settings_spread.Name = "Settings_spread";
            // 
            // 
            // 
            this.Settings_spread.Options.DocumentCapabilities.Charts = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.Settings_spread.Options.DocumentCapabilities.Pictures = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.Settings_spread.Options.Import.Csv.Encoding = ((System.Text.Encoding)(resources.GetObject("Settings_spread.Options.Import.Csv.Encoding")));
            this.Settings_spread.Options.Import.Txt.Encoding = ((System.Text.Encoding)(resources.GetObject("Settings_spread.Options.Import.Txt.Encoding")));
            this.Settings_spread.Size = new System.Drawing.Size(1085, 512);
            this.Settings_spread.TabIndex = 10;
            this.Settings_spread.Text = "spreadsheetControl1";
            // 
            // IE_Cancel_btn
            // 
            this.IE_Cancel_btn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.IE_Cancel_btn.Location = new System.Drawing.Point(500, 517);
            this.IE_Cancel_btn.Name = "IE_Cancel_btn";
            this.IE_Cancel_btn.Size = new System.Drawing.Size(90, 42);
            this.IE_Cancel_btn.TabIndex = 10;
            this.IE_Cancel_btn.Text = "Close";
            this.IE_Cancel_btn.Click += new System.EventHandler(this.IE_Cancel_btn_Click);
            // 
            // IE_Read_btn
            // 
            this.IE_Read_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.IE_Read_btn.Location = new System.Drawing.Point(975, 517);
            this.IE_Read_btn.Name = "IE_Read_btn";
            this.IE_Read_btn.Size = new System.Drawing.Size(90, 42);
            this.IE_Read_btn.TabIndex = 1;
            this.IE_Read_btn.Text = "Read Database\r\nfrom Lock";
            this.IE_Read_btn.Click += new System.EventHandler(this.IE_Read_btn_Click);
            // 
            // IE_Save_btn
            // 
            this.IE_Save_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.IE_Save_btn.Location = new System.Drawing.Point(27, 517);
            this.IE_Save_btn.Name = "IE_Save_btn";
            this.IE_Save_btn.Size = new System.Drawing.Size(90, 42);
            this.IE_Save_btn.TabIndex = 0;
            this.IE_Save_btn.Text = "Save Users\r\nto Lock";
            this.IE_Save_btn.Click += new System.EventHandler(this.IE_Save_btn_Click);
            // 
            // Progress_pnl
            // 
            this.Progress_pnl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Progress_pnl.Appearance.BackColor = System.Drawing.Color.White;
            this.Progress_pnl.Appearance.Options.UseBackColor = true;
            this.Progress_pnl.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Progress_pnl.AppearanceCaption.Options.UseFont = true;
            this.Progress_pnl.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Progress_pnl.AppearanceDescription.Options.UseFont = true;
            this.Progress_pnl.BarAnimationElementThickness = 2;
            this.Progress_pnl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.Progress_pnl.Caption = "Working";
            this.Progress_pnl.Location = new System.Drawing.Point(167, 60);
            this.Progress_pnl.MaximumSize = new System.Drawing.Size(246, 66);
            this.Progress_pnl.Name = "Progress_pnl";
            this.Progress_pnl.Size = new System.Drawing.Size(246, 66);
            this.Progress_pnl.TabIndex = 15;
            this.Progress_pnl.TabStop = false;
            this.Progress_pnl.Text = "progressPanel1";
            this.Progress_pnl.Visible = false;
            // 
            // spreadsheetBarController1
            // 
            this.spreadsheetBarController1.BarItems.Add(this.spreadsheetCommandBarButtonItem1);
            this.spreadsheetBarController1.BarItems.Add(this.spreadsheetCommandBarButtonItem2);
            this.spreadsheetBarController1.BarItems.Add(this.spreadsheetCommandBarButtonItem3);
            this.spreadsheetBarController1.BarItems.Add(this.spreadsheetCommandBarButtonItem4);
            this.spreadsheetBarController1.BarItems.Add(this.spreadsheetCommandBarButtonItem5);
            this.spreadsheetBarController1.BarItems.Add(this.spreadsheetCommandBarButtonItem6);
            this.spreadsheetBarController1.BarItems.Add(this.spreadsheetCommandBarButtonItem7);
            this.spreadsheetBarController1.BarItems.Add(this.spreadsheetCommandBarButtonItem8);
            this.spreadsheetBarController1.BarItems.Add(this.spreadsheetCommandBarButtonItem9);
            this.spreadsheetBarController1.BarItems.Add(this.spreadsheetCommandBarButtonItem10);
            this.spreadsheetBarController1.Control = this.Settings_spread;
            // 
            // MF_UnitID_edit
            // 
            this.MF_UnitID_edit.Location = new System.Drawing.Point(559, 59);
            this.MF_UnitID_edit.MenuManager = this.ribbonControl1;
            this.MF_UnitID_edit.Name = "MF_UnitID_edit";
            this.MF_UnitID_edit.Properties.AllowFocused = false;
            this.MF_UnitID_edit.Properties.ReadOnly = true;
            this.MF_UnitID_edit.Size = new System.Drawing.Size(100, 20);
            this.MF_UnitID_edit.TabIndex = 12;
            this.MF_UnitID_edit.TabStop = false;
            // 
            // UnitID_lbl
            // 
            this.UnitID_lbl.Appearance.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.UnitID_lbl.Appearance.Options.UseBackColor = true;
            this.UnitID_lbl.Location = new System.Drawing.Point(467, 62);
            this.UnitID_lbl.Name = "UnitID_lbl";
            this.UnitID_lbl.Size = new System.Drawing.Size(77, 13);
            this.UnitID_lbl.TabIndex = 11;
            this.UnitID_lbl.Text = "Unit ID Number:";
            // 
            // Startup_timer
            // 
            this.Startup_timer.Enabled = true;
            this.Startup_timer.Tick += new System.EventHandler(this.Startup_timer_Tick);
            // 
            // UIFirmwareV_edit
            // 
            this.UIFirmwareV_edit.Location = new System.Drawing.Point(559, 107);
            this.UIFirmwareV_edit.MenuManager = this.ribbonControl1;
            this.UIFirmwareV_edit.Name = "UIFirmwareV_edit";
            this.UIFirmwareV_edit.Properties.AllowFocused = false;
            this.UIFirmwareV_edit.Properties.AutoHeight = false;
            this.UIFirmwareV_edit.Properties.ReadOnly = true;
            this.UIFirmwareV_edit.Size = new System.Drawing.Size(100, 20);
            this.UIFirmwareV_edit.TabIndex = 19;
            this.UIFirmwareV_edit.TabStop = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.labelControl1.Appearance.Options.UseBackColor = true;
            this.labelControl1.Location = new System.Drawing.Point(444, 110);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(100, 13);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "UI Firmware Version:";
            // 
            // FacilityCode_edit
            // 
            this.FacilityCode_edit.Location = new System.Drawing.Point(766, 59);
            this.FacilityCode_edit.MenuManager = this.ribbonControl1;
            this.FacilityCode_edit.Name = "FacilityCode_edit";
            this.FacilityCode_edit.Properties.AllowFocused = false;
            this.FacilityCode_edit.Properties.ReadOnly = true;
            this.FacilityCode_edit.Size = new System.Drawing.Size(100, 20);
            this.FacilityCode_edit.TabIndex = 21;
            this.FacilityCode_edit.TabStop = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.labelControl2.Appearance.Options.UseBackColor = true;
            this.labelControl2.Location = new System.Drawing.Point(683, 62);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(65, 13);
            this.labelControl2.TabIndex = 20;
            this.labelControl2.Text = "Facility Code:";
            // 
            // CardNumber_edit
            // 
            this.CardNumber_edit.Location = new System.Drawing.Point(766, 83);
            this.CardNumber_edit.MenuManager = this.ribbonControl1;
            this.CardNumber_edit.Name = "CardNumber_edit";
            this.CardNumber_edit.Properties.AllowFocused = false;
            this.CardNumber_edit.Properties.ReadOnly = true;
            this.CardNumber_edit.Size = new System.Drawing.Size(100, 20);
            this.CardNumber_edit.TabIndex = 23;
            this.CardNumber_edit.TabStop = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.labelControl3.Appearance.Options.UseBackColor = true;
            this.labelControl3.Location = new System.Drawing.Point(683, 86);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(67, 13);
            this.labelControl3.TabIndex = 22;
            this.labelControl3.Text = "Card Number:";
            // 
            // Add_btn
            // 
            this.Add_btn.Enabled = false;
            this.Add_btn.Location = new System.Drawing.Point(890, 58);
            this.Add_btn.Name = "Add_btn";
            this.Add_btn.Size = new System.Drawing.Size(131, 23);
            this.Add_btn.TabIndex = 26;
            this.Add_btn.Text = "Add Card to Database";
            this.Add_btn.Click += new System.EventHandler(this.Add_btn_Click);
            // 
            // LockMode_main_lbl
            // 
            this.LockMode_main_lbl.Appearance.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.LockMode_main_lbl.Appearance.Options.UseBackColor = true;
            this.LockMode_main_lbl.Location = new System.Drawing.Point(766, 110);
            this.LockMode_main_lbl.Name = "LockMode_main_lbl";
            this.LockMode_main_lbl.Size = new System.Drawing.Size(4, 13);
            this.LockMode_main_lbl.TabIndex = 29;
            this.LockMode_main_lbl.Text = "-";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(694, 110);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(54, 13);
            this.labelControl9.TabIndex = 30;
            this.labelControl9.Text = "Lock Mode:";
            // 
            // CycleTest_btn
            // 
            this.CycleTest_btn.Location = new System.Drawing.Point(275, 63);
            this.CycleTest_btn.Name = "CycleTest_btn";
            this.CycleTest_btn.Size = new System.Drawing.Size(80, 29);
            this.CycleTest_btn.TabIndex = 52;
            this.CycleTest_btn.Text = "Cycle Test";
            this.CycleTest_btn.Click += new System.EventHandler(this.CycleTest_btn_Click_1);
            // 
            // CycleTestTime_edit
            // 
            this.CycleTestTime_edit.EditValue = "5";
            this.CycleTestTime_edit.Location = new System.Drawing.Point(169, 67);
            this.CycleTestTime_edit.MenuManager = this.ribbonControl1;
            this.CycleTestTime_edit.Name = "CycleTestTime_edit";
            this.CycleTestTime_edit.Size = new System.Drawing.Size(50, 20);
            this.CycleTestTime_edit.TabIndex = 53;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(221, 71);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(48, 13);
            this.labelControl10.TabIndex = 54;
            this.labelControl10.Text = "(Seconds)";
            // 
            // MainForm
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1097, 749);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.LockMode_main_lbl);
            this.Controls.Add(this.Add_btn);
            this.Controls.Add(this.Progress_pnl);
            this.Controls.Add(this.CardNumber_edit);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.FacilityCode_edit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.UIFirmwareV_edit);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.MF_UnitID_edit);
            this.Controls.Add(this.UnitID_lbl);
            this.Controls.Add(this.FirmwareV_edit);
            this.Controls.Add(this.FV_lbl);
            this.Controls.Add(this.IE_pnl);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "MainForm";
            this.Ribbon = this.ribbonControl1;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Brirefen Keyless Lock";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirmwareV_edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirmwarN_edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.KL_Settings_pnl.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lock2_unlockdelay_spin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lock2_lockdelay_spin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lock2_Scale_spin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lock1_unlockdelay_spin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lock1_lockdelay_spin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lock1_Scale_spin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OpenAccess_check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DC_Lock_combo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitID_edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoLock_edit.Properties)).EndInit();
            this.DatabaseReadOptions_pnl.ResumeLayout(false);
            this.controlContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NewSpreadsheet_check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ask_check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateCurrent_check.Properties)).EndInit();
            this.IE_pnl.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spreadsheetBarController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MF_UnitID_edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UIFirmwareV_edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FacilityCode_edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CardNumber_edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CycleTestTime_edit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
