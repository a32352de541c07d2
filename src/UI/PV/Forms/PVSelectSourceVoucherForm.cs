/*
 * Lays out the source-voucher selection window for budget allocation vouchers: a toolbar of eight
 * buttons, a grouping-condition grid in the middle, group boxes for summary source types and
 * summary items, a usage-source setting row, side-by-side main and detail source grids, and a
 * status bar. All layout happens in InitializeComponent. The internal controls are driven from
 * outside by a controller. Docking follows Controls.Add order: the Fill grid is added first, so it
 * takes whatever space the top- and bottom-docked panels leave.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace LANDANEX.RP.UI.PV.Forms
{
    /// <summary>
    /// 预算拨款凭证的来源单选择窗口：汇总来源类型、分组条件、来源单主单及明细、汇总信息项和用途来源。
    /// </summary>
    internal class PVSelectSourceVoucherForm : LANDANEX.RP.UI.BasicForm.RPSelectSourceVoucherRootForm
    {
        /// <summary>
        /// Owns the toolbar manager and tooltip, so Dispose can release both through this one
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UltraToolbarsDockArea _PVSelectSourceVoucherForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _PVSelectSourceVoucherForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _PVSelectSourceVoucherForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _PVSelectSourceVoucherForm_Toolbars_Dock_Area_Bottom;
        internal UltraToolbarsManager utmToolBar;
        internal FarPoint.Win.Spread.FpSpread groupVoucherDataGrid;
        internal FarPoint.Win.Spread.SheetView groupVoucherDataGrid_Sheet;
        internal Infragistics.Win.Misc.UltraGroupBox grpSumSouceType;
        internal Panel pnlSumSourceType;
        internal Infragistics.Win.Misc.UltraGroupBox grpSumElement;
        internal Panel pnlSumElement;
        /// <summary>
        /// Designer-placed checkbox that the controller keeps as the first child of pnlSumElement
        /// when it rebuilds the summary checkboxes.
        /// </summary>
        internal CheckBox SumDetailCheckbox;
        internal Panel pnlSourceVoucherDataGrid;
        internal FarPoint.Win.Spread.FpSpread grdSourceVoucherDetail;
        internal FarPoint.Win.Spread.SheetView grdSourceVoucherDetail_Sheet1;
        internal Splitter splitter1;
        internal FarPoint.Win.Spread.FpSpread grdSourceVoucherMain;
        internal FarPoint.Win.Spread.SheetView grdSourceVoucherMain_Sheet;
        internal ToolTip toolTip;
        internal Splitter splMid;
        internal Panel pnlVoucherSetting;
        private Label lblVoucherSetting;
        internal RadioButton optYTLY_XMMC;
        internal RadioButton optYTLY_Custom;
        internal TextBox txtYTLY_Custom;
        internal RadioButton optYTLY_GS;
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtAbst;
        internal Infragistics.Win.UltraWinStatusBar.UltraStatusBar stateBar;

        public PVSelectSourceVoucherForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Components are released only when disposing is true and the container was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each button key gets two ButtonTool instances: the first eight go on the docked toolbar,
        /// and the second eight carry the shared captions. SaveTemplate and LoadTemplate start
        /// disabled, optYTLY_XMMC starts checked, and txtAbst is read-only with one editor button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            UltraToolbar ultraToolbar1 = new UltraToolbar("UltraToolbar");
            ButtonTool buttonTool1 = new ButtonTool("Query");
            ButtonTool buttonTool2 = new ButtonTool("OK");
            ButtonTool buttonTool3 = new ButtonTool("btnSelAll");
            ButtonTool buttonTool4 = new ButtonTool("btnClearAll");
            ButtonTool buttonTool5 = new ButtonTool("AdjustAccount");
            ButtonTool buttonTool6 = new ButtonTool("SaveTemplate");
            ButtonTool buttonTool7 = new ButtonTool("LoadTemplate");
            ButtonTool buttonTool8 = new ButtonTool("Cancel");
            ButtonTool buttonTool9 = new ButtonTool("Query");
            ButtonTool buttonTool10 = new ButtonTool("OK");
            ButtonTool buttonTool11 = new ButtonTool("btnSelAll");
            ButtonTool buttonTool12 = new ButtonTool("btnClearAll");
            ButtonTool buttonTool13 = new ButtonTool("AdjustAccount");
            ButtonTool buttonTool14 = new ButtonTool("SaveTemplate");
            ButtonTool buttonTool15 = new ButtonTool("LoadTemplate");
            ButtonTool buttonTool16 = new ButtonTool("Cancel");
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            this.utmToolBar = new UltraToolbarsManager(this.components);
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this.groupVoucherDataGrid = new FarPoint.Win.Spread.FpSpread();
            this.groupVoucherDataGrid_Sheet = new FarPoint.Win.Spread.SheetView();
            this.grpSumSouceType = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlSumSourceType = new Panel();
            this.grpSumElement = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlSumElement = new Panel();
            this.SumDetailCheckbox = new CheckBox();
            this.pnlSourceVoucherDataGrid = new Panel();
            this.grdSourceVoucherDetail = new FarPoint.Win.Spread.FpSpread();
            this.grdSourceVoucherDetail_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.splitter1 = new Splitter();
            this.grdSourceVoucherMain = new FarPoint.Win.Spread.FpSpread();
            this.grdSourceVoucherMain_Sheet = new FarPoint.Win.Spread.SheetView();
            this.splMid = new Splitter();
            this.toolTip = new ToolTip(this.components);
            this.pnlVoucherSetting = new Panel();
            this.lblVoucherSetting = new Label();
            this.optYTLY_XMMC = new RadioButton();
            this.optYTLY_Custom = new RadioButton();
            this.txtYTLY_Custom = new TextBox();
            this.optYTLY_GS = new RadioButton();
            this.txtAbst = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.stateBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).BeginInit();
            this.SuspendLayout();
            // 
            // utmToolBar
            // 
            this.utmToolBar.DesignerFlags = 1;
            this.utmToolBar.DockWithinContainer = this;
            this.utmToolBar.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Text = "UltraToolbar";
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            buttonTool8.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new ToolBase[] { buttonTool1, buttonTool2, buttonTool3, buttonTool4, buttonTool5, buttonTool6, buttonTool7, buttonTool8 });
            this.utmToolBar.Toolbars.AddRange(new UltraToolbar[] { ultraToolbar1 });
            buttonTool9.SharedProps.Caption = "查询";
            buttonTool10.SharedProps.Caption = "确认";
            buttonTool11.SharedProps.Caption = "全选";
            buttonTool12.SharedProps.Caption = "全清";
            buttonTool13.SharedProps.Caption = "调整单位账户";
            buttonTool14.SharedProps.Caption = "保存模板";
            buttonTool14.SharedProps.Enabled = false;
            buttonTool15.SharedProps.Caption = "导入模板";
            buttonTool15.SharedProps.Enabled = false;
            buttonTool16.SharedProps.Caption = "取消";
            this.utmToolBar.Tools.AddRange(new ToolBase[] { buttonTool9, buttonTool10, buttonTool11, buttonTool12, buttonTool13, buttonTool14, buttonTool15, buttonTool16 });
            // 
            // Toolbars dock areas
            // 
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Left.Name = "_PVSelectSourceVoucherForm_Toolbars_Dock_Area_Left";
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmToolBar;
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Right.Name = "_PVSelectSourceVoucherForm_Toolbars_Dock_Area_Right";
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmToolBar;
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Top.Name = "_PVSelectSourceVoucherForm_Toolbars_Dock_Area_Top";
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmToolBar;
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Bottom.Name = "_PVSelectSourceVoucherForm_Toolbars_Dock_Area_Bottom";
            this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmToolBar;
            // 
            // groupVoucherDataGrid
            // 
            this.groupVoucherDataGrid.Dock = DockStyle.Fill;
            this.groupVoucherDataGrid.Name = "groupVoucherDataGrid";
            this.groupVoucherDataGrid.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] { this.groupVoucherDataGrid_Sheet });
            this.groupVoucherDataGrid.TabIndex = 43;
            this.groupVoucherDataGrid_Sheet.SheetName = "Sheet1";
            // 
            // grpSumSouceType
            // 
            this.grpSumSouceType.Controls.Add(this.pnlSumSourceType);
            this.grpSumSouceType.Dock = DockStyle.Top;
            this.grpSumSouceType.Name = "grpSumSouceType";
            this.grpSumSouceType.Size = new System.Drawing.Size(948, 50);
            this.grpSumSouceType.Text = "汇总来源类型";
            this.pnlSumSourceType.AutoScroll = true;
            this.pnlSumSourceType.Dock = DockStyle.Fill;
            this.pnlSumSourceType.Name = "pnlSumSourceType";
            // 
            // grpSumElement
            // 
            this.grpSumElement.Controls.Add(this.pnlSumElement);
            this.grpSumElement.Dock = DockStyle.Bottom;
            this.grpSumElement.Name = "grpSumElement";
            this.grpSumElement.Size = new System.Drawing.Size(948, 50);
            this.grpSumElement.Text = "按以下信息项汇总";
            this.pnlSumElement.AutoScroll = true;
            this.pnlSumElement.Controls.Add(this.SumDetailCheckbox);
            this.pnlSumElement.Dock = DockStyle.Fill;
            this.pnlSumElement.Name = "pnlSumElement";
            this.SumDetailCheckbox.Location = new System.Drawing.Point(20, 5);
            // 
            // splMid
            // 
            this.splMid.Dock = DockStyle.Bottom;
            this.splMid.Name = "splMid";
            this.splMid.Size = new System.Drawing.Size(948, 4);
            this.splMid.TabStop = false;
            // 
            // pnlVoucherSetting
            // 
            this.pnlVoucherSetting.Controls.Add(this.txtAbst);
            this.pnlVoucherSetting.Controls.Add(this.optYTLY_GS);
            this.pnlVoucherSetting.Controls.Add(this.txtYTLY_Custom);
            this.pnlVoucherSetting.Controls.Add(this.optYTLY_Custom);
            this.pnlVoucherSetting.Controls.Add(this.optYTLY_XMMC);
            this.pnlVoucherSetting.Controls.Add(this.lblVoucherSetting);
            this.pnlVoucherSetting.Dock = DockStyle.Bottom;
            this.pnlVoucherSetting.Name = "pnlVoucherSetting";
            this.pnlVoucherSetting.Size = new System.Drawing.Size(948, 27);
            this.lblVoucherSetting.AutoSize = true;
            this.lblVoucherSetting.Location = new System.Drawing.Point(3, 7);
            this.lblVoucherSetting.Name = "lblVoucherSetting";
            this.lblVoucherSetting.Text = "用途来源：";
            this.optYTLY_XMMC.AutoSize = true;
            this.optYTLY_XMMC.Checked = true;
            this.optYTLY_XMMC.Location = new System.Drawing.Point(74, 5);
            this.optYTLY_XMMC.Name = "optYTLY_XMMC";
            this.optYTLY_XMMC.Text = "项目名称";
            this.optYTLY_Custom.AutoSize = true;
            this.optYTLY_Custom.Location = new System.Drawing.Point(160, 5);
            this.optYTLY_Custom.Name = "optYTLY_Custom";
            this.optYTLY_Custom.Text = "指定来源";
            this.txtYTLY_Custom.Location = new System.Drawing.Point(240, 3);
            this.txtYTLY_Custom.Name = "txtYTLY_Custom";
            this.txtYTLY_Custom.Size = new System.Drawing.Size(140, 21);
            this.optYTLY_GS.AutoSize = true;
            this.optYTLY_GS.Location = new System.Drawing.Point(400, 5);
            this.optYTLY_GS.Name = "optYTLY_GS";
            this.optYTLY_GS.Text = "公式";
            this.txtAbst.ButtonsRight.Add(editorButton1);
            this.txtAbst.Location = new System.Drawing.Point(460, 3);
            this.txtAbst.Name = "txtAbst";
            this.txtAbst.ReadOnly = true;
            this.txtAbst.Size = new System.Drawing.Size(160, 21);
            // 
            // pnlSourceVoucherDataGrid
            // 
            this.pnlSourceVoucherDataGrid.Controls.Add(this.grdSourceVoucherDetail);
            this.pnlSourceVoucherDataGrid.Controls.Add(this.splitter1);
            this.pnlSourceVoucherDataGrid.Controls.Add(this.grdSourceVoucherMain);
            this.pnlSourceVoucherDataGrid.Dock = DockStyle.Bottom;
            this.pnlSourceVoucherDataGrid.Name = "pnlSourceVoucherDataGrid";
            this.pnlSourceVoucherDataGrid.Size = new System.Drawing.Size(948, 290);
            this.grdSourceVoucherDetail.Dock = DockStyle.Fill;
            this.grdSourceVoucherDetail.Name = "grdSourceVoucherDetail";
            this.grdSourceVoucherDetail.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] { this.grdSourceVoucherDetail_Sheet1 });
            this.grdSourceVoucherDetail_Sheet1.SheetName = "Sheet1";
            this.splitter1.Location = new System.Drawing.Point(400, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 290);
            this.grdSourceVoucherMain.Dock = DockStyle.Left;
            this.grdSourceVoucherMain.Name = "grdSourceVoucherMain";
            this.grdSourceVoucherMain.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] { this.grdSourceVoucherMain_Sheet });
            this.grdSourceVoucherMain.Size = new System.Drawing.Size(400, 290);
            this.grdSourceVoucherMain_Sheet.SheetName = "Sheet1";
            // 
            // stateBar
            // 
            this.stateBar.Name = "stateBar";
            this.stateBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] { ultraStatusPanel1 });
            // 
            // PVSelectSourceVoucherForm
            // 
            this.ClientSize = new System.Drawing.Size(948, 600);
            this.Controls.Add(this.groupVoucherDataGrid);
            this.Controls.Add(this.splMid);
            this.Controls.Add(this.grpSumSouceType);
            this.Controls.Add(this.grpSumElement);
            this.Controls.Add(this.pnlVoucherSetting);
            this.Controls.Add(this.pnlSourceVoucherDataGrid);
            this.Controls.Add(this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PVSelectSourceVoucherForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.stateBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PVSelectSourceVoucherForm";
            this.Text = "[预算拨款凭证-来源单选择]";
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
