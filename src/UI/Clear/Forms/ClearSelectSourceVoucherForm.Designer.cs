namespace LANDANEX.RP.UI.Clear.Forms
{
    partial class ClearSelectSourceVoucherForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClearSelectSourceVoucherForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance1 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance2 = new FarPoint.Win.Spread.TipAppearance();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.utmToolBar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.RPSelectSourceVoucherRootForm_Fill_Panel = new System.Windows.Forms.Panel();
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grdDPCQList = new FarPoint.Win.Spread.FpSpread();
            this.grdDVList_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.groupVoucherDataGrid = new FarPoint.Win.Spread.FpSpread();
            this.groupVoucherDataGrid_Sheet = new FarPoint.Win.Spread.SheetView();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).BeginInit();
            this.RPSelectSourceVoucherRootForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDPCQList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDVList_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "cancel_24.ico");
            this.imageList.Images.SetKeyName(1, "confirm_24.ico");
            this.imageList.Images.SetKeyName(2, "search_24.ico");
            this.imageList.Images.SetKeyName(3, "ADD_16.ICO");
            this.imageList.Images.SetKeyName(4, "UNDO_16.ICO");
            this.imageList.Images.SetKeyName(5, "SaveAsExcel_16.ico");
            // 
            // utmToolBar
            // 
            this.utmToolBar.DesignerFlags = 1;
            this.utmToolBar.DockWithinContainer = this;
            this.utmToolBar.ImageListSmall = this.imageList;
            this.utmToolBar.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowControl;
            ultraToolbar1.Text = "UltraToolbar";
            buttonTool9.InstanceProps.IsFirstInGroup = true;
            buttonTool13.InstanceProps.IsFirstInGroup = true;
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool2,
            buttonTool9,
            buttonTool10,
            buttonTool13,
            buttonTool3});
            this.utmToolBar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance29.Image = 2;
            buttonTool22.SharedProps.AppearancesSmall.Appearance = appearance29;
            buttonTool22.SharedProps.Caption = "查询";
            buttonTool22.SharedProps.CustomizerCaption = "查询";
            buttonTool22.SharedProps.CustomizerDescription = "查询";
            buttonTool22.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool22.SharedProps.ToolTipText = "查询";
            appearance30.Image = 1;
            buttonTool20.SharedProps.AppearancesSmall.Appearance = appearance30;
            buttonTool20.SharedProps.Caption = "确定";
            buttonTool20.SharedProps.CustomizerCaption = "确定";
            buttonTool20.SharedProps.CustomizerDescription = "确定";
            buttonTool20.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool20.SharedProps.ToolTipText = "选择并返回";
            appearance28.Image = 0;
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance28;
            buttonTool11.SharedProps.Caption = "取消";
            buttonTool11.SharedProps.CustomizerCaption = "取消";
            buttonTool11.SharedProps.CustomizerDescription = "取消操作";
            buttonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool11.SharedProps.ToolTipText = "返回计划窗口";
            appearance26.Image = 3;
            buttonTool15.SharedProps.AppearancesSmall.Appearance = appearance26;
            buttonTool15.SharedProps.Caption = "全选";
            buttonTool15.SharedProps.CustomizerCaption = "全选";
            buttonTool15.SharedProps.CustomizerDescription = "全部选择";
            buttonTool15.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool15.SharedProps.ToolTipText = "全部选择";
            appearance24.Image = 4;
            buttonTool16.SharedProps.AppearancesSmall.Appearance = appearance24;
            buttonTool16.SharedProps.Caption = "全清";
            buttonTool16.SharedProps.CustomizerCaption = "全清";
            buttonTool16.SharedProps.CustomizerDescription = "全部清除";
            buttonTool16.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool16.SharedProps.ToolTipText = "取消全部选择";
            appearance27.Image = 5;
            buttonTool17.SharedProps.AppearancesSmall.Appearance = appearance27;
            buttonTool17.SharedProps.Caption = "另存";
            buttonTool17.SharedProps.CustomizerCaption = "另存";
            buttonTool17.SharedProps.CustomizerDescription = "导出";
            buttonTool17.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool17.SharedProps.ToolTipText = "导出数据";
            this.utmToolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool22,
            buttonTool20,
            buttonTool11,
            buttonTool15,
            buttonTool16,
            buttonTool17});
            // 
            // RPSelectSourceVoucherRootForm_Fill_Panel
            // 
            this.RPSelectSourceVoucherRootForm_Fill_Panel.Controls.Add(this.grdDPCQList);
            this.RPSelectSourceVoucherRootForm_Fill_Panel.Controls.Add(this.groupVoucherDataGrid);
            this.RPSelectSourceVoucherRootForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.RPSelectSourceVoucherRootForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RPSelectSourceVoucherRootForm_Fill_Panel.Location = new System.Drawing.Point(0, 41);
            this.RPSelectSourceVoucherRootForm_Fill_Panel.Name = "RPSelectSourceVoucherRootForm_Fill_Panel";
            this.RPSelectSourceVoucherRootForm_Fill_Panel.Size = new System.Drawing.Size(717, 537);
            this.RPSelectSourceVoucherRootForm_Fill_Panel.TabIndex = 0;
            // 
            // _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left
            // 
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 41);
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Name = "_RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left";
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 537);
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmToolBar;
            // 
            // _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right
            // 
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(717, 41);
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Name = "_RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right";
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 537);
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmToolBar;
            // 
            // _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top
            // 
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.Name = "_RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top";
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(717, 41);
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmToolBar;
            // 
            // _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 578);
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Name = "_RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom";
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(717, 0);
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmToolBar;
            // 
            // grdDPCQList
            // 
            this.grdDPCQList.AccessibleDescription = "grdBTList, Sheet1, Row 0, Column 0, ";
            this.grdDPCQList.BackColor = System.Drawing.SystemColors.Control;
            this.grdDPCQList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDPCQList.Location = new System.Drawing.Point(0, 94);
            this.grdDPCQList.Name = "grdDPCQList";
            this.grdDPCQList.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdDVList_Sheet1});
            this.grdDPCQList.Size = new System.Drawing.Size(717, 443);
            this.grdDPCQList.TabIndex = 33;
            tipAppearance1.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.grdDPCQList.TextTipAppearance = tipAppearance1;
            this.toolTip.SetToolTip(this.grdDPCQList, "信息");
            // 
            // grdDVList_Sheet1
            // 
            this.grdDVList_Sheet1.Reset();
            this.grdDVList_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.grdDVList_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdDVList_Sheet1.ColumnCount = 5;            
            this.grdDVList_Sheet1.RowCount = 5;                        
            this.grdDVList_Sheet1.AlternatingRows[1].BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.grdDVList_Sheet1.AutoUpdateNotes = true;
            
            this.grdDVList_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.grdDVList_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // 
            // groupVoucherDataGrid
            // 
            this.groupVoucherDataGrid.AccessibleDescription = "grdMainVoucher, Sheet1, Row 0, Column 0, ";
            this.groupVoucherDataGrid.BackColor = System.Drawing.SystemColors.Control;
            this.groupVoucherDataGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupVoucherDataGrid.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.Always;
            this.groupVoucherDataGrid.Location = new System.Drawing.Point(0, 0);
            this.groupVoucherDataGrid.Name = "groupVoucherDataGrid";
            this.groupVoucherDataGrid.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.AsNeeded;
            this.groupVoucherDataGrid.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.groupVoucherDataGrid_Sheet});
            this.groupVoucherDataGrid.Size = new System.Drawing.Size(717, 94);
            this.groupVoucherDataGrid.TabIndex = 32;
            tipAppearance2.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance2.ForeColor = System.Drawing.SystemColors.InfoText;
            this.groupVoucherDataGrid.TextTipAppearance = tipAppearance2;
            this.toolTip.SetToolTip(this.groupVoucherDataGrid, "查询条件");
            this.groupVoucherDataGrid.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.Always;

            // 
            // groupVoucherDataGrid_Sheet
            // 
            this.groupVoucherDataGrid_Sheet.Reset();
            this.groupVoucherDataGrid_Sheet.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.groupVoucherDataGrid_Sheet.ColumnCount = 6;
            this.groupVoucherDataGrid_Sheet.RowCount = 3;
            this.groupVoucherDataGrid_Sheet.AutoUpdateNotes = true;
            this.groupVoucherDataGrid_Sheet.Columns.Get(0).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(1).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(2).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(3).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(4).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(5).Width = 120F;
            this.groupVoucherDataGrid_Sheet.RowHeader.Columns.Default.Resizable = false;
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // 
            // ClearSelectSourceVoucherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 578);
            this.Controls.Add(this.RPSelectSourceVoucherRootForm_Fill_Panel);
            this.Controls.Add(this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom);
            this.Name = "ClearSelectSourceVoucherForm";
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).EndInit();
            this.RPSelectSourceVoucherRootForm_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDPCQList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDVList_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmToolBar;
        private System.Windows.Forms.Panel RPSelectSourceVoucherRootForm_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ToolTip toolTip;

        internal FarPoint.Win.Spread.FpSpread grdDPCQList;
        internal FarPoint.Win.Spread.SheetView grdDVList_Sheet1;
        internal FarPoint.Win.Spread.FpSpread groupVoucherDataGrid;
        internal FarPoint.Win.Spread.SheetView groupVoucherDataGrid_Sheet;

    }
}
