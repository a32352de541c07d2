namespace LANDANEX.RP.UI.DV
{
    internal class DVSelectSourceVoucherForm : LANDANEX.RP.UI.BasicForm.RPSelectSourceVoucherRootForm
    {
        private System.ComponentModel.IContainer components;


        private System.Windows.Forms.ImageList imageList;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmToolBar;
        private System.Windows.Forms.ImageList imageList1;
        internal FarPoint.Win.Spread.FpSpread groupVoucherDataGrid;
        internal FarPoint.Win.Spread.SheetView groupVoucherDataGrid_Sheet;
        internal Infragistics.Win.Misc.UltraGroupBox grpSumSouceType;
        internal System.Windows.Forms.Panel pnlSumSourceType;
        internal Infragistics.Win.Misc.UltraGroupBox grpSumElement;
        internal System.Windows.Forms.Panel pnlSumElement;
        internal System.Windows.Forms.Panel pnlSourceVoucherDataGrid;
        internal FarPoint.Win.Spread.FpSpread grdSourceVoucherDetail;
        internal FarPoint.Win.Spread.SheetView grdSourceVoucherDetail_Sheet1;
        internal System.Windows.Forms.Splitter splitter1;
        internal FarPoint.Win.Spread.FpSpread grdSourceVoucherMain;
        internal FarPoint.Win.Spread.SheetView grdSourceVoucherMain_Sheet;
        internal System.Windows.Forms.ToolTip toolTip;
        internal System.Windows.Forms.Splitter splitter2;
        internal System.Windows.Forms.TextBox txtYTLY_Custom;
        internal System.Windows.Forms.RadioButton optYTLY_Custom;
        internal System.Windows.Forms.RadioButton optYTLY_XMMC;
        private System.Windows.Forms.Label lblVoucherSetting;
        internal System.Windows.Forms.RadioButton optYTLY_YT;
        internal System.Windows.Forms.Panel pnlVoucherSetting;
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtAbst;
        internal System.Windows.Forms.RadioButton optYTLY_GS;
        internal Infragistics.Win.UltraWinStatusBar.UltraStatusBar stateBar;


        public DVSelectSourceVoucherForm()
        {
            this.InitializeComponent();
        }

        ///<summary>
        ///Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region The designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DVSelectSourceVoucherForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSelAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnClearAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveTemplate");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadTemplate");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSelAll");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnClearAll");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveTemplate");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadTemplate");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();


            Infragistics.Win.Appearance appearances = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();

            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.utmToolBar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.stateBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupVoucherDataGrid = new FarPoint.Win.Spread.FpSpread();
            this.groupVoucherDataGrid_Sheet = new FarPoint.Win.Spread.SheetView();
            this.grpSumSouceType = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlSumSourceType = new System.Windows.Forms.Panel();
            this.grpSumElement = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlSumElement = new System.Windows.Forms.Panel();
            this.pnlSourceVoucherDataGrid = new System.Windows.Forms.Panel();
            this.grdSourceVoucherDetail = new FarPoint.Win.Spread.FpSpread();
            this.grdSourceVoucherDetail_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.grdSourceVoucherMain = new FarPoint.Win.Spread.FpSpread();
            this.grdSourceVoucherMain_Sheet = new FarPoint.Win.Spread.SheetView();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlVoucherSetting = new System.Windows.Forms.Panel();
            this.txtAbst = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.optYTLY_GS = new System.Windows.Forms.RadioButton();
            this.optYTLY_YT = new System.Windows.Forms.RadioButton();
            this.txtYTLY_Custom = new System.Windows.Forms.TextBox();
            this.optYTLY_Custom = new System.Windows.Forms.RadioButton();
            this.optYTLY_XMMC = new System.Windows.Forms.RadioButton();
            this.lblVoucherSetting = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSumSouceType)).BeginInit();
            this.grpSumSouceType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSumElement)).BeginInit();
            this.grpSumElement.SuspendLayout();
            this.pnlSourceVoucherDataGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherDetail_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherMain_Sheet)).BeginInit();
            this.pnlVoucherSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAbst)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(componentResourceManager.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "cancel_24.ico");
            this.imageList.Images.SetKeyName(1, "CLOSE_24.ICO");
            this.imageList.Images.SetKeyName(2, "confirm_24.ico");
            this.imageList.Images.SetKeyName(3, "SAVE_24.ICO");
            this.imageList.Images.SetKeyName(4, "search_24.ico");
            this.imageList.Images.SetKeyName(5, "ADD_24.ICO");
            this.imageList.Images.SetKeyName(6, "Save.ico");
            this.imageList.Images.SetKeyName(7, "import_16.ico");
            // 
            // utmToolBar
            // 
            this.utmToolBar.DesignerFlags = 1;
            this.utmToolBar.DockWithinContainer = this;
            this.utmToolBar.ImageListLarge = this.imageList;
            this.utmToolBar.ImageListSmall = this.imageList;
            this.utmToolBar.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Right;
            ultraToolbar1.Text = "UltraToolbar";
            buttonTool3.InstanceProps.IsFirstInGroup = true;

            buttonTool5.InstanceProps.IsFirstInGroup = true;
            buttonTool7.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7});
            this.utmToolBar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = 4;

            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool8.SharedProps.Caption = "查询";
            buttonTool8.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance2.Image = 2;
            buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool9.SharedProps.Caption = "确认";
            buttonTool9.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance3.Image = 0;
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool10.SharedProps.Caption = "取消";
            buttonTool10.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance4.Image = 5;
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool11.SharedProps.Caption = "全选";
            buttonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance6.Image = ((object)(componentResourceManager.GetObject("appearance6.Image")));
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool12.SharedProps.Caption = "全清";
            buttonTool12.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance5.Image = 6;
            buttonTool13.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool13.SharedProps.Caption = "保存模板";
            buttonTool13.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool13.SharedProps.Enabled = false;
            appearance7.Image = 7;
            buttonTool14.SharedProps.AppearancesSmall.Appearance = appearance7;
            buttonTool14.SharedProps.Caption = "导入模板";
            buttonTool14.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool14.SharedProps.Enabled = false;
            this.utmToolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14});
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 43);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 483);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmToolBar;
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(948, 43);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 483);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmToolBar;
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(948, 43);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmToolBar;
            // 
            // _PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 526);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Name = "_PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom";
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(948, 0);
            this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmToolBar;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 526);
            this.stateBar.Name = "stateBar";
            ultraStatusPanel1.Width = 300;
            this.stateBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1});
            this.stateBar.Size = new System.Drawing.Size(948, 23);
            this.stateBar.TabIndex = 14;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(componentResourceManager.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "cancel_24.ico");
            this.imageList1.Images.SetKeyName(1, "CLOSE_24.ICO");
            this.imageList1.Images.SetKeyName(2, "confirm_24.ico");
            this.imageList1.Images.SetKeyName(3, "SAVE_24.ICO");
            this.imageList1.Images.SetKeyName(4, "search_24.ico");
            this.imageList1.Images.SetKeyName(5, "ADD_24.ICO");
            // 
            // groupVoucherDataGrid
            // 
            this.groupVoucherDataGrid.AccessibleDescription = "groupVoucherDataGrid, Sheet1, Row 0, Column 0, ";
            this.groupVoucherDataGrid.BackColor = System.Drawing.SystemColors.Control;
            this.groupVoucherDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupVoucherDataGrid.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.groupVoucherDataGrid.Location = new System.Drawing.Point(0, 93);
            this.groupVoucherDataGrid.Name = "groupVoucherDataGrid";
            this.groupVoucherDataGrid.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
            this.groupVoucherDataGrid.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.groupVoucherDataGrid_Sheet});
            this.groupVoucherDataGrid.Size = new System.Drawing.Size(948, 62);
            this.groupVoucherDataGrid.TabIndex = 43;
            this.groupVoucherDataGrid.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // groupVoucherDataGrid_Sheet
            // 
            this.groupVoucherDataGrid_Sheet.Reset();
            this.groupVoucherDataGrid_Sheet.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.groupVoucherDataGrid_Sheet.ColumnCount = 2;
            this.groupVoucherDataGrid_Sheet.RowCount = 2;
            this.groupVoucherDataGrid_Sheet.Columns.Get(0).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(1).Width = 120F;
            this.groupVoucherDataGrid_Sheet.RowHeader.Columns.Default.Resizable = false;
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // grpSumSouceType
            // 
            this.grpSumSouceType.Controls.Add(this.pnlSumSourceType);
            this.grpSumSouceType.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpSumSouceType.Location = new System.Drawing.Point(0, 43);
            this.grpSumSouceType.Name = "grpSumSouceType";
            this.grpSumSouceType.Size = new System.Drawing.Size(948, 50);
            this.grpSumSouceType.SupportThemes = false;
            this.grpSumSouceType.TabIndex = 44;
            this.grpSumSouceType.Text = "汇总来源类型";
            this.grpSumSouceType.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // pnlSumSourceType
            // 
            this.pnlSumSourceType.AutoScroll = true;
            this.pnlSumSourceType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSumSourceType.Location = new System.Drawing.Point(2, 20);
            this.pnlSumSourceType.Name = "pnlSumSourceType";
            this.pnlSumSourceType.Size = new System.Drawing.Size(944, 28);
            this.pnlSumSourceType.TabIndex = 0;
            // 
            // grpSumElement
            // 
            this.grpSumElement.Controls.Add(this.pnlSumElement);
            this.grpSumElement.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpSumElement.Location = new System.Drawing.Point(0, 159);
            this.grpSumElement.Name = "grpSumElement";
            this.grpSumElement.Size = new System.Drawing.Size(948, 50);
            this.grpSumElement.SupportThemes = false;
            this.grpSumElement.TabIndex = 45;
            this.grpSumElement.Text = "按以下信息项汇总";
            this.grpSumElement.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // pnlSumElement
            // 
            this.pnlSumElement.AutoScroll = true;
            this.pnlSumElement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSumElement.Location = new System.Drawing.Point(2, 20);
            this.pnlSumElement.Name = "pnlSumElement";
            this.pnlSumElement.Size = new System.Drawing.Size(944, 28);
            this.pnlSumElement.TabIndex = 0;
            // 
            // pnlSourceVoucherDataGrid
            // 
            this.pnlSourceVoucherDataGrid.Controls.Add(this.grdSourceVoucherDetail);
            this.pnlSourceVoucherDataGrid.Controls.Add(this.splitter1);
            this.pnlSourceVoucherDataGrid.Controls.Add(this.grdSourceVoucherMain);
            this.pnlSourceVoucherDataGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSourceVoucherDataGrid.Location = new System.Drawing.Point(0, 236);
            this.pnlSourceVoucherDataGrid.Name = "pnlSourceVoucherDataGrid";
            this.pnlSourceVoucherDataGrid.Size = new System.Drawing.Size(948, 290);
            this.pnlSourceVoucherDataGrid.TabIndex = 31;
            // 
            // grdSourceVoucherDetail
            // 
            this.grdSourceVoucherDetail.AccessibleDescription = "grdBTList, Sheet1, Row 0, Column 0, ";
            this.grdSourceVoucherDetail.BackColor = System.Drawing.SystemColors.Control;
            this.grdSourceVoucherDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSourceVoucherDetail.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.grdSourceVoucherDetail.Location = new System.Drawing.Point(236, 0);
            this.grdSourceVoucherDetail.Name = "grdSourceVoucherDetail";
            this.grdSourceVoucherDetail.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdSourceVoucherDetail_Sheet1});
            this.grdSourceVoucherDetail.Size = new System.Drawing.Size(712, 290);
            this.grdSourceVoucherDetail.TabIndex = 0;
            this.grdSourceVoucherDetail.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // grdSourceVoucherDetail_Sheet1
            // 
            this.grdSourceVoucherDetail_Sheet1.Reset();
            this.grdSourceVoucherDetail_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.grdSourceVoucherDetail_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdSourceVoucherDetail_Sheet1.ColumnCount = 5;
            this.grdSourceVoucherDetail_Sheet1.RowCount = 5;
            this.grdSourceVoucherDetail_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.grdSourceVoucherDetail_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.grdSourceVoucherDetail_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(233, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 290);
            this.splitter1.TabIndex = 25;
            this.splitter1.TabStop = false;
            // 
            // grdSourceVoucherMain
            // 
            this.grdSourceVoucherMain.AccessibleDescription = "grdSourceVoucherMain, Sheet1, Row 0, Column 0, ";
            this.grdSourceVoucherMain.BackColor = System.Drawing.SystemColors.Control;
            this.grdSourceVoucherMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.grdSourceVoucherMain.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.grdSourceVoucherMain.Location = new System.Drawing.Point(0, 0);
            this.grdSourceVoucherMain.Name = "grdSourceVoucherMain";
            this.grdSourceVoucherMain.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdSourceVoucherMain_Sheet});
            this.grdSourceVoucherMain.Size = new System.Drawing.Size(233, 290);
            this.grdSourceVoucherMain.TabIndex = 26;
            this.grdSourceVoucherMain.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // grdSourceVoucherMain_Sheet
            // 
            this.grdSourceVoucherMain_Sheet.Reset();
            this.grdSourceVoucherMain_Sheet.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.grdSourceVoucherMain_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdSourceVoucherMain_Sheet.ColumnCount = 2;
            this.grdSourceVoucherMain_Sheet.RowCount = 5;
            this.grdSourceVoucherMain_Sheet.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.grdSourceVoucherMain_Sheet.RowHeader.Columns.Default.Resizable = false;
            this.grdSourceVoucherMain_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 155);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(948, 4);
            this.splitter2.TabIndex = 50;
            this.splitter2.TabStop = false;

            // 
            // pnlVoucherSetting
            // 
            this.pnlVoucherSetting.Controls.Add(this.txtAbst);
            this.pnlVoucherSetting.Controls.Add(this.optYTLY_GS);
            this.pnlVoucherSetting.Controls.Add(this.optYTLY_YT);
            this.pnlVoucherSetting.Controls.Add(this.txtYTLY_Custom);
            this.pnlVoucherSetting.Controls.Add(this.optYTLY_Custom);
            this.pnlVoucherSetting.Controls.Add(this.optYTLY_XMMC);
            this.pnlVoucherSetting.Controls.Add(this.lblVoucherSetting);
            this.pnlVoucherSetting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlVoucherSetting.Location = new System.Drawing.Point(0, 209);
            this.pnlVoucherSetting.Name = "pnlVoucherSetting";
            this.pnlVoucherSetting.Size = new System.Drawing.Size(948, 27);
            this.pnlVoucherSetting.TabIndex = 55;
            // 
            // txtAbst
            // 
            appearances.BackColor = System.Drawing.Color.White;
            this.txtAbst.Appearance = appearances;
            this.txtAbst.ButtonsRight.Add(editButton1);
            this.txtAbst.Location = new System.Drawing.Point(475, 3);
            this.txtAbst.Name = "txtAbst";
            this.txtAbst.ReadOnly = true;
            this.txtAbst.Size = new System.Drawing.Size(129, 21);
            this.txtAbst.TabIndex = 51;
            // 
            // optYTLY_GS
            // 
            this.optYTLY_GS.AutoSize = true;
            this.optYTLY_GS.Location = new System.Drawing.Point(425, 5);
            this.optYTLY_GS.Name = "optYTLY_GS";
            this.optYTLY_GS.Size = new System.Drawing.Size(47, 16);
            this.optYTLY_GS.TabIndex = 50;
            this.optYTLY_GS.TabStop = true;
            this.optYTLY_GS.Text = "公式";
            this.optYTLY_GS.UseVisualStyleBackColor = true;
            // 
            // optYTLY_YT
            // 
            this.optYTLY_YT.AutoSize = true;
            this.optYTLY_YT.Location = new System.Drawing.Point(157, 6);
            this.optYTLY_YT.Name = "optYTLY_YT";
            this.optYTLY_YT.Size = new System.Drawing.Size(47, 16);
            this.optYTLY_YT.TabIndex = 3;
            this.optYTLY_YT.Text = "用途";
            this.optYTLY_YT.UseVisualStyleBackColor = true;
            // 
            // txtYTLY_Custom
            // 
            this.txtYTLY_Custom.Location = new System.Drawing.Point(297, 3);
            this.txtYTLY_Custom.Name = "txtYTLY_Custom";
            this.txtYTLY_Custom.Size = new System.Drawing.Size(100, 21);
            this.txtYTLY_Custom.TabIndex = 2;
            // 
            // optYTLY_Custom
            // 
            this.optYTLY_Custom.AutoSize = true;
            this.optYTLY_Custom.Location = new System.Drawing.Point(220, 6);
            this.optYTLY_Custom.Name = "optYTLY_Custom";
            this.optYTLY_Custom.Size = new System.Drawing.Size(71, 16);
            this.optYTLY_Custom.TabIndex = 1;
            this.optYTLY_Custom.Text = "指定来源";
            this.optYTLY_Custom.UseVisualStyleBackColor = true;
            // 
            // optYTLY_XMMC
            // 
            this.optYTLY_XMMC.AutoSize = true;
            this.optYTLY_XMMC.Checked = true;
            this.optYTLY_XMMC.Location = new System.Drawing.Point(74, 6);
            this.optYTLY_XMMC.Name = "optYTLY_XMMC";
            this.optYTLY_XMMC.Size = new System.Drawing.Size(71, 16);
            this.optYTLY_XMMC.TabIndex = 1;
            this.optYTLY_XMMC.TabStop = true;
            this.optYTLY_XMMC.Text = "项目名称";
            this.optYTLY_XMMC.UseVisualStyleBackColor = true;
            // 
            // lblVoucherSetting
            // 
            this.lblVoucherSetting.AutoSize = true;
            this.lblVoucherSetting.Location = new System.Drawing.Point(3, 7);
            this.lblVoucherSetting.Name = "lblVoucherSetting";
            this.lblVoucherSetting.Size = new System.Drawing.Size(65, 12);
            this.lblVoucherSetting.TabIndex = 0;
            this.lblVoucherSetting.Text = "用途来源：";
            // 
            // DVSelectSourceVoucherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(948, 549);
            this.Controls.Add(this.groupVoucherDataGrid);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.grpSumSouceType);
            this.Controls.Add(this.grpSumElement);
            this.Controls.Add(this.pnlVoucherSetting);
            this.Controls.Add(this.pnlSourceVoucherDataGrid);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PMSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.stateBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DVSelectSourceVoucherForm";
            this.Text = "[直接支付凭证-来源单选择]";
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSumSouceType)).EndInit();
            this.grpSumSouceType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSumElement)).EndInit();
            this.grpSumElement.ResumeLayout(false);
            this.pnlSourceVoucherDataGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherDetail_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSourceVoucherMain_Sheet)).EndInit();
            this.pnlVoucherSetting.ResumeLayout(false);
            this.pnlVoucherSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAbst)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
