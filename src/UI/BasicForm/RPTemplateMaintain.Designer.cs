namespace LANDANEX.RP.UI.BasicForm
{
    partial class RPTemplateMaintain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modify");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("close");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modify");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("close");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPTemplateMaintain));
            FarPoint.Win.Spread.TipAppearance tipAppearance1 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.CellType.TextCellType textCellType1 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType2 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.TextCellType textCellType3 = new FarPoint.Win.Spread.CellType.TextCellType();
            this.utmToolBar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this._RPRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.grdTemplate = new FarPoint.Win.Spread.FpSpread();
            this.grdTemplate_Sheet1 = new FarPoint.Win.Spread.SheetView();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTemplate_Sheet1)).BeginInit();
            this.SuspendLayout();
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
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4});
            this.utmToolBar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = 5;
            buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool5.SharedProps.Caption = "导入";
            buttonTool5.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance2.Image = 1;
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool6.SharedProps.Caption = "修改";
            buttonTool6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance3.Image = 0;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool7.SharedProps.Caption = "关闭";
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance4.Image = 4;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool8.SharedProps.Caption = "删除";
            buttonTool8.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.utmToolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8});
            this.utmToolBar.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utmToolBar_ToolClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "cancel_16.ico");
            this.imageList.Images.SetKeyName(1, "EDIT_32.ICO");
            this.imageList.Images.SetKeyName(2, "SAVE_32.ICO");
            this.imageList.Images.SetKeyName(3, "UNDO_32.ICO");
            this.imageList.Images.SetKeyName(4, "delete_16.ico");
            this.imageList.Images.SetKeyName(5, "import_16.ico");
            // 
            // _RPRootForm_Toolbars_Dock_Area_Left
            // 
            this._RPRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._RPRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 41);
            this._RPRootForm_Toolbars_Dock_Area_Left.Name = "_RPRootForm_Toolbars_Dock_Area_Left";
            this._RPRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 329);
            this._RPRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmToolBar;
            // 
            // _RPRootForm_Toolbars_Dock_Area_Right
            // 
            this._RPRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._RPRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(539, 41);
            this._RPRootForm_Toolbars_Dock_Area_Right.Name = "_RPRootForm_Toolbars_Dock_Area_Right";
            this._RPRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 329);
            this._RPRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmToolBar;
            // 
            // _RPRootForm_Toolbars_Dock_Area_Top
            // 
            this._RPRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._RPRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._RPRootForm_Toolbars_Dock_Area_Top.Name = "_RPRootForm_Toolbars_Dock_Area_Top";
            this._RPRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(539, 41);
            this._RPRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmToolBar;
            // 
            // _RPRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._RPRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 370);
            this._RPRootForm_Toolbars_Dock_Area_Bottom.Name = "_RPRootForm_Toolbars_Dock_Area_Bottom";
            this._RPRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(539, 0);
            this._RPRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmToolBar;
            // 
            // grdTemplate
            // 
            this.grdTemplate.About = "3.0.2003.2005";
            this.grdTemplate.AccessibleDescription = "grdTemplate, Sheet1, Row 0, Column 0, ";
            this.grdTemplate.BackColor = System.Drawing.SystemColors.Control;
            this.grdTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTemplate.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.grdTemplate.Location = new System.Drawing.Point(0, 41);
            this.grdTemplate.Name = "grdTemplate";
            this.grdTemplate.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdTemplate_Sheet1});
            this.grdTemplate.Size = new System.Drawing.Size(539, 329);
            this.grdTemplate.TabIndex = 4;
            tipAppearance1.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.grdTemplate.TextTipAppearance = tipAppearance1;
            this.grdTemplate.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.grdTemplate.CellDoubleClick += new FarPoint.Win.Spread.CellClickEventHandler(this.grdTemplate_CellDoubleClick);
            // 
            // grdTemplate_Sheet1
            // 
            this.grdTemplate_Sheet1.Reset();
            this.grdTemplate_Sheet1.SheetName = "Sheet1";
            this.grdTemplate_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdTemplate_Sheet1.ColumnCount = 5;
            this.grdTemplate_Sheet1.RowCount = 2;
            this.grdTemplate_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.grdTemplate_Sheet1.ColumnHeader.Cells.Get(0, 0).Value = "模板名称";
            this.grdTemplate_Sheet1.ColumnHeader.Cells.Get(0, 1).Value = "是否公用";
            this.grdTemplate_Sheet1.ColumnHeader.Cells.Get(0, 2).Value = "创建用户";
            this.grdTemplate_Sheet1.ColumnHeader.Cells.Get(0, 3).Value = "模板流水号";
            this.grdTemplate_Sheet1.ColumnHeader.Cells.Get(0, 4).Value = "用户流水号";
            this.grdTemplate_Sheet1.Columns.Get(0).CellType = textCellType1;
            this.grdTemplate_Sheet1.Columns.Get(0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.General;
            this.grdTemplate_Sheet1.Columns.Get(0).Label = "模板名称";
            this.grdTemplate_Sheet1.Columns.Get(0).Locked = true;
            this.grdTemplate_Sheet1.Columns.Get(0).Width = 300F;
            this.grdTemplate_Sheet1.Columns.Get(1).CellType = textCellType2;
            this.grdTemplate_Sheet1.Columns.Get(1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.grdTemplate_Sheet1.Columns.Get(1).Label = "是否公用";
            this.grdTemplate_Sheet1.Columns.Get(1).Locked = true;
            this.grdTemplate_Sheet1.Columns.Get(1).Width = 80F;
            this.grdTemplate_Sheet1.Columns.Get(2).CellType = textCellType3;
            this.grdTemplate_Sheet1.Columns.Get(2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.grdTemplate_Sheet1.Columns.Get(2).Label = "创建用户";
            this.grdTemplate_Sheet1.Columns.Get(2).Locked = true;
            this.grdTemplate_Sheet1.Columns.Get(2).Width = 120F;
            this.grdTemplate_Sheet1.Columns.Get(3).Label = "模板流水号";
            this.grdTemplate_Sheet1.Columns.Get(3).Locked = true;
            this.grdTemplate_Sheet1.Columns.Get(3).Visible = false;
            this.grdTemplate_Sheet1.Columns.Get(3).Width = 100F;
            this.grdTemplate_Sheet1.Columns.Get(4).Label = "用户流水号";
            this.grdTemplate_Sheet1.Columns.Get(4).Visible = false;
            this.grdTemplate_Sheet1.Columns.Get(4).Width = 81F;
            this.grdTemplate_Sheet1.DataAutoHeadings = false;
            this.grdTemplate_Sheet1.OperationMode = FarPoint.Win.Spread.OperationMode.RowMode;
            this.grdTemplate_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.grdTemplate_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // RPTemplateMaintain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 370);
            this.Controls.Add(this.grdTemplate);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RPTemplateMaintain";
            this.Text = "导入模板";
            this.Load += new System.EventHandler(this.RPTemplateMaintain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTemplate_Sheet1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmToolBar;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ImageList imageList;
        internal FarPoint.Win.Spread.SheetView grdTemplate_Sheet1;
        internal FarPoint.Win.Spread.FpSpread grdTemplate;
    }
}
