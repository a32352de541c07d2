namespace LANDANEX.RP.UI.DPCQ.Forms
{
    partial class DPCQSelectSourceVoucherForm
    {
        
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DPCQSelectSourceVoucherForm));
            FarPoint.Win.Spread.TipAppearance tipAppearance1 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.TipAppearance tipAppearance2 = new FarPoint.Win.Spread.TipAppearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Query");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OK");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UnSelectAll");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupVoucherDataGrid = new FarPoint.Win.Spread.FpSpread();
            this.groupVoucherDataGrid_Sheet = new FarPoint.Win.Spread.SheetView();
            this.grdDPCQList = new FarPoint.Win.Spread.FpSpread();
            this.grdDVList_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.utmToolBar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.splTop = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdall = new System.Windows.Forms.RadioButton();
            this.rdback = new System.Windows.Forms.RadioButton();
            this.rdnotback = new System.Windows.Forms.RadioButton();
            this.rddelete = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDPCQList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDVList_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            // groupVoucherDataGrid
            // 
            this.groupVoucherDataGrid.About = "3.0.2003.2005";
            this.groupVoucherDataGrid.AccessibleDescription = "grdMainVoucher, Sheet1, Row 0, Column 0, ";
            this.groupVoucherDataGrid.BackColor = System.Drawing.SystemColors.Control;
            this.groupVoucherDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupVoucherDataGrid.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.Never;
            this.groupVoucherDataGrid.Location = new System.Drawing.Point(0, 37);
            this.groupVoucherDataGrid.Name = "groupVoucherDataGrid";
            this.groupVoucherDataGrid.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
            this.groupVoucherDataGrid.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.groupVoucherDataGrid_Sheet});
            this.groupVoucherDataGrid.Size = new System.Drawing.Size(717, 63);
            this.groupVoucherDataGrid.TabIndex = 4;
            tipAppearance1.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.groupVoucherDataGrid.TextTipAppearance = tipAppearance1;
            this.toolTip.SetToolTip(this.groupVoucherDataGrid, "查询条件");
            this.groupVoucherDataGrid.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.Never;
            // 
            // groupVoucherDataGrid_Sheet
            // 
            this.groupVoucherDataGrid_Sheet.Reset();
            this.groupVoucherDataGrid_Sheet.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.groupVoucherDataGrid_Sheet.ColumnCount = 6;
            this.groupVoucherDataGrid_Sheet.RowCount = 3;
            this.groupVoucherDataGrid_Sheet.Columns.Get(0).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(1).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(2).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(3).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(4).Width = 120F;
            this.groupVoucherDataGrid_Sheet.Columns.Get(5).Width = 120F;
            this.groupVoucherDataGrid_Sheet.RowHeader.Columns.Default.Resizable = false;
            this.groupVoucherDataGrid_Sheet.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // grdDPCQList
            // 
            this.grdDPCQList.About = "3.0.2003.2005";
            this.grdDPCQList.AccessibleDescription = "grdBTList, Sheet1, Row 0, Column 0, ";
            this.grdDPCQList.BackColor = System.Drawing.SystemColors.Control;
            this.grdDPCQList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDPCQList.Location = new System.Drawing.Point(0, 144);
            this.grdDPCQList.Name = "grdDPCQList";
            this.grdDPCQList.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdDVList_Sheet1});
            this.grdDPCQList.Size = new System.Drawing.Size(717, 434);
            this.grdDPCQList.TabIndex = 31;
            tipAppearance2.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance2.ForeColor = System.Drawing.SystemColors.InfoText;
            this.grdDPCQList.TextTipAppearance = tipAppearance2;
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
            this.grdDVList_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.grdDVList_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.grdDVList_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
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
            ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
            ultraToolbar1.Text = "UltraToolbar";
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            this.utmToolBar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = 2;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool7.SharedProps.Caption = "查询";
            buttonTool7.SharedProps.CustomizerCaption = "查询";
            buttonTool7.SharedProps.CustomizerDescription = "查询";
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool7.SharedProps.ToolTipText = "查询";
            appearance2.Image = 1;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool8.SharedProps.Caption = "确定";
            buttonTool8.SharedProps.CustomizerCaption = "确定";
            buttonTool8.SharedProps.CustomizerDescription = "确定";
            buttonTool8.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool8.SharedProps.ToolTipText = "选择并返回";
            appearance3.Image = 0;
            buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool9.SharedProps.Caption = "取消";
            buttonTool9.SharedProps.CustomizerCaption = "取消";
            buttonTool9.SharedProps.CustomizerDescription = "取消操作";
            buttonTool9.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool9.SharedProps.ToolTipText = "返回计划窗口";
            appearance4.Image = 3;
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool10.SharedProps.Caption = "全选";
            buttonTool10.SharedProps.CustomizerCaption = "全选";
            buttonTool10.SharedProps.CustomizerDescription = "全部选择";
            buttonTool10.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool10.SharedProps.ToolTipText = "全部选择";
            appearance5.Image = 4;
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool11.SharedProps.Caption = "全清";
            buttonTool11.SharedProps.CustomizerCaption = "全清";
            buttonTool11.SharedProps.CustomizerDescription = "全部清除";
            buttonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool11.SharedProps.ToolTipText = "取消全部选择";
            appearance6.Image = 5;
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool12.SharedProps.Caption = "另存";
            buttonTool12.SharedProps.CustomizerCaption = "另存";
            buttonTool12.SharedProps.CustomizerDescription = "导出";
            buttonTool12.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool12.SharedProps.ToolTipText = "导出数据";
            this.utmToolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12});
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
            // splTop
            // 
            this.splTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.splTop.Location = new System.Drawing.Point(0, 41);
            this.splTop.Name = "splTop";
            this.splTop.Size = new System.Drawing.Size(717, 3);
            this.splTop.TabIndex = 30;
            this.splTop.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupVoucherDataGrid);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(717, 100);
            this.panel1.TabIndex = 36;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rddelete);
            this.groupBox1.Controls.Add(this.rdnotback);
            this.groupBox1.Controls.Add(this.rdall);
            this.groupBox1.Controls.Add(this.rdback);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(717, 37);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // rdall
            // 
            this.rdall.AutoSize = true;
            this.rdall.Checked = true;
            this.rdall.Location = new System.Drawing.Point(203, 15);
            this.rdall.Name = "rdall";
            this.rdall.Size = new System.Drawing.Size(155, 16);
            this.rdall.TabIndex = 5;
            this.rdall.Text = "全部待生成清算额度凭证";
            this.rdall.UseVisualStyleBackColor = true;
            // 
            // rdback
            // 
            this.rdback.AutoSize = true;
            this.rdback.Location = new System.Drawing.Point(6, 15);
            this.rdback.Name = "rdback";
            this.rdback.Size = new System.Drawing.Size(191, 16);
            this.rdback.TabIndex = 6;
            this.rdback.Text = "待生成并已回单的直接支付凭证";
            this.rdback.UseVisualStyleBackColor = true;
            // 
            // rdnotback
            // 
            this.rdnotback.AutoSize = true;
            this.rdnotback.Location = new System.Drawing.Point(364, 15);
            this.rdnotback.Name = "rdnotback";
            this.rdnotback.Size = new System.Drawing.Size(167, 16);
            this.rdnotback.TabIndex = 7;
            this.rdnotback.Text = "待生成未回单清算额度凭证";
            this.rdnotback.UseVisualStyleBackColor = true;
            // 
            // rddelete
            // 
            this.rddelete.AutoSize = true;
            this.rddelete.Location = new System.Drawing.Point(537, 15);
            this.rddelete.Name = "rddelete";
            this.rddelete.Size = new System.Drawing.Size(95, 16);
            this.rddelete.TabIndex = 8;
            this.rddelete.Text = "已删除的凭证";
            this.rddelete.UseVisualStyleBackColor = true;
            // 
            // DPCQSelectSourceVoucherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 578);
            this.Controls.Add(this.grdDPCQList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splTop);
            this.Controls.Add(this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DPCQSelectSourceVoucherForm";
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupVoucherDataGrid_Sheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDPCQList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDVList_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ImageList imageList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPSelectSourceVoucherRootForm_Toolbars_Dock_Area_Bottom;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmToolBar;
        internal FarPoint.Win.Spread.FpSpread groupVoucherDataGrid;
        internal FarPoint.Win.Spread.SheetView groupVoucherDataGrid_Sheet;
        private System.Windows.Forms.Splitter splTop;
        internal FarPoint.Win.Spread.FpSpread grdDPCQList;
        internal FarPoint.Win.Spread.SheetView grdDVList_Sheet1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        internal System.Windows.Forms.RadioButton rdall;
        internal System.Windows.Forms.RadioButton rdback;
        internal System.Windows.Forms.RadioButton rddelete;
        internal System.Windows.Forms.RadioButton rdnotback;
    }
}
