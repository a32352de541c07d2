using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.PV.UIC;

namespace LANDANEX.RP.UI.PV.Forms
{
    /// <summary>
    /// 预算拨款凭证窗口：按菜单参数Para1以管理或查询方式运行，加载时创建对应的控制器。
    /// </summary>
    public class PVManageForm : RPDetailRootForm
    {
        private System.ComponentModel.IContainer components;
        internal UltraToolbarsManager utmMain;
        private UltraToolbarsDockArea _PVManageForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _PVManageForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _PVManageForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _PVManageForm_Toolbars_Dock_Area_Bottom;
        internal FarPoint.Win.Spread.FpSpread fpMainVoucher;
        internal FarPoint.Win.Spread.SheetView fpMainVoucher_Sheet1;
        internal FarPoint.Win.Spread.FpSpread fpDetailVoucher;
        internal FarPoint.Win.Spread.SheetView fpDetailVoucher_Sheet1;

        private PVManageUIC pvManageUIC;
        private PVQueryUIC pvQueryUIC;
        private RPBaseUIC rpBaseUIC;

        public PVManageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 管理方式的控制器，查询方式下为null。
        /// </summary>
        internal PVManageUIC PVManageUIC
        {
            get { return this.pvManageUIC; }
        }

        /// <summary>
        /// 查询方式的控制器，管理方式下为null。
        /// </summary>
        internal PVQueryUIC PVQueryUIC
        {
            get { return this.pvQueryUIC; }
        }

        /// <summary>
        /// 当前方式的控制器。
        /// </summary>
        internal RPBaseUIC RPBaseUIC
        {
            get { return this.rpBaseUIC; }
        }

        protected override UltraToolbarsManager UtmMain
        {
            get { return this.utmMain; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            UltraToolbar ultraToolbar1 = new UltraToolbar("main");
            ButtonTool btnSave = new ButtonTool("保存");
            ButtonTool btnCancel = new ButtonTool("取消");
            ButtonTool btnQuery = new ButtonTool("查询");
            ButtonTool btnAudit = new ButtonTool("审核查询");
            ButtonTool btnSaveExcel = new ButtonTool("SaveExcel");
            ButtonTool btnHelp = new ButtonTool("帮助");
            ButtonTool btnClose = new ButtonTool("关闭");
            ButtonTool buttonTool1 = new ButtonTool("保存");
            ButtonTool buttonTool2 = new ButtonTool("取消");
            ButtonTool buttonTool3 = new ButtonTool("查询");
            ButtonTool buttonTool4 = new ButtonTool("审核查询");
            ButtonTool buttonTool5 = new ButtonTool("SaveExcel");
            ButtonTool buttonTool6 = new ButtonTool("帮助");
            ButtonTool buttonTool7 = new ButtonTool("关闭");
            this.utmMain = new UltraToolbarsManager(this.components);
            this._PVManageForm_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this._PVManageForm_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._PVManageForm_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._PVManageForm_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this.fpMainVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpMainVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.fpDetailVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpDetailVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMainVoucherRange
            // 
            this.pnlMainVoucherRange.Controls.Add(this.fpMainVoucher);
            // 
            // gbDetailRange
            // 
            this.gbDetailRange.Controls.Add(this.fpDetailVoucher);
            // 
            // gbFunction
            // 
            this.gbFunction.Expanded = false;
            // 
            // utmMain
            // 
            this.utmMain.DesignerFlags = 1;
            this.utmMain.DockWithinContainer = this;
            this.utmMain.ImageListLarge = this.ilToolbar;
            this.utmMain.ImageListSmall = this.ilToolbar;
            this.utmMain.MdiMergeable = false;
            this.utmMain.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Text = "main";
            ultraToolbar1.Tools.AddRange(new ToolBase[] { btnSave, btnCancel, btnQuery, btnAudit, btnSaveExcel, btnHelp, btnClose });
            this.utmMain.Toolbars.AddRange(new UltraToolbar[] { ultraToolbar1 });
            // 按钮的Tag是CA按钮编号，可用时由平台显示
            buttonTool1.SharedProps.Caption = "保存";
            buttonTool1.SharedProps.Visible = false;
            buttonTool1.Tag = 41;
            buttonTool2.SharedProps.Caption = "取消";
            buttonTool2.SharedProps.Visible = false;
            buttonTool2.Tag = 61;
            buttonTool3.SharedProps.Caption = "查询";
            buttonTool3.SharedProps.Visible = false;
            buttonTool3.Tag = 43;
            buttonTool4.SharedProps.Caption = "查询";
            buttonTool4.SharedProps.Visible = false;
            buttonTool4.Tag = 64;
            buttonTool5.SharedProps.Caption = "另存";
            buttonTool6.SharedProps.Caption = "帮助";
            buttonTool7.SharedProps.Caption = "关闭";
            this.utmMain.Tools.AddRange(new ToolBase[] { buttonTool1, buttonTool2, buttonTool3, buttonTool4, buttonTool5, buttonTool6, buttonTool7 });
            // 
            // _PVManageForm_Toolbars_Dock_Area_Left
            // 
            this._PVManageForm_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._PVManageForm_Toolbars_Dock_Area_Left.Name = "_PVManageForm_Toolbars_Dock_Area_Left";
            this._PVManageForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmMain;
            // 
            // _PVManageForm_Toolbars_Dock_Area_Right
            // 
            this._PVManageForm_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._PVManageForm_Toolbars_Dock_Area_Right.Name = "_PVManageForm_Toolbars_Dock_Area_Right";
            this._PVManageForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmMain;
            // 
            // _PVManageForm_Toolbars_Dock_Area_Top
            // 
            this._PVManageForm_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._PVManageForm_Toolbars_Dock_Area_Top.Name = "_PVManageForm_Toolbars_Dock_Area_Top";
            this._PVManageForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmMain;
            // 
            // _PVManageForm_Toolbars_Dock_Area_Bottom
            // 
            this._PVManageForm_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._PVManageForm_Toolbars_Dock_Area_Bottom.Name = "_PVManageForm_Toolbars_Dock_Area_Bottom";
            this._PVManageForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmMain;
            // 
            // fpMainVoucher
            // 
            this.fpMainVoucher.Dock = DockStyle.Fill;
            this.fpMainVoucher.Name = "fpMainVoucher";
            this.fpMainVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] { this.fpMainVoucher_Sheet1 });
            this.fpMainVoucher.TabIndex = 0;
            this.fpMainVoucher_Sheet1.SheetName = "Sheet1";
            // 
            // fpDetailVoucher
            // 
            this.fpDetailVoucher.Dock = DockStyle.Fill;
            this.fpDetailVoucher.Name = "fpDetailVoucher";
            this.fpDetailVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] { this.fpDetailVoucher_Sheet1 });
            this.fpDetailVoucher.TabIndex = 0;
            this.fpDetailVoucher_Sheet1.SheetName = "Sheet1";
            // 
            // PVManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this._PVManageForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PVManageForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PVManageForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PVManageForm_Toolbars_Dock_Area_Bottom);
            this.Name = "PVManageForm";
            this.Load += new EventHandler(this.PVManageForm_Load);
            this.Controls.SetChildIndex(this._PVManageForm_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._PVManageForm_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._PVManageForm_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._PVManageForm_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.pnlLogo, 0);
            this.Controls.SetChildIndex(this.pnlDataRange, 0);
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher_Sheet1)).EndInit();
            this.ResumeLayout(false);
        }

        private void PVManageForm_Load(object sender, EventArgs e)
        {
            try
            {
                // 先加载工具栏按钮，控制器创建时按钮已经存在
                this.LoadToolBarButtons();

                // 只有Para1恰为"PVManageUIC"或"PVQueryUIC"时才创建控制器
                if (this.Para1 == "PVManageUIC")
                {
                    this.pvManageUIC = new PVManageUIC(this);
                    this.rpBaseUIC = this.pvManageUIC;
                }
                else if (this.Para1 == "PVQueryUIC")
                {
                    this.pvQueryUIC = new PVQueryUIC(this);
                    this.rpBaseUIC = this.pvQueryUIC;
                }
            }
            catch (Exception ex)
            {
                Raltetec.Tools.UtilityLib.UI.ExceptionHandling.MessageBoxEx.ShowEx(this, ex, "", Resource.AppTitle, MessageBoxIcon.Error);
            }
        }
    }
}
