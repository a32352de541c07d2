/*
 * A WinForms form places a main voucher spreadsheet and a detail spreadsheet, both FarPoint grids,
 * under an Infragistics toolbar, inside panels inherited from RPDetailRootForm.
 * InitializeComponent builds the toolbar, its four dock areas and the two grids, and hooks the
 * Load handler. On load, the form loads its toolbar buttons and then creates one controller,
 * chosen by Para1, passing the form itself. That controller is stored in its typed field and also
 * in rpBaseUIC, so the properties below expose it and the other typed field stays null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using FarPoint.Win;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.RP.UI.DV.UIC;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.BasicForm;

namespace LANDANEX.RP.UI.DV
{
    public class DVManageForm : RPDetailRootForm
    {
        private System.ComponentModel.IContainer components;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmMain;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Left;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Right;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Top;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Bottom;
        internal FarPoint.Win.Spread.FpSpread fpMainVoucher;
        internal FarPoint.Win.Spread.SheetView fpMainVoucher_Sheet1;
        internal FarPoint.Win.Spread.FpSpread fpDetailVoucher;
        internal FarPoint.Win.Spread.SheetView fpDetailVoucher_Sheet1;

        private DVManageUIC dvManageUIC;
        private DVQueryUIC dvQueryUIC;
        /// <summary>
        /// Holds the same instance as whichever typed controller was created, so it is null before
        /// Load runs or when Para1 names neither controller.
        /// </summary>
        private RPBaseUIC rpBaseUIC;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal; base.Dispose runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DVManageForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar UltraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("main");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnHeadSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("保存");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnHeadCancel = new Infragistics.Win.UltraWinToolbars.ButtonTool("取消");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnFixedLine = new Infragistics.Win.UltraWinToolbars.ButtonTool("固定行列");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnQuery = new Infragistics.Win.UltraWinToolbars.ButtonTool("查询");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAudit = new Infragistics.Win.UltraWinToolbars.ButtonTool("审核查询");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnApprove = new Infragistics.Win.UltraWinToolbars.ButtonTool("审批查询");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnImportExcel = new Infragistics.Win.UltraWinToolbars.ButtonTool("导入");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSaveAsExcel = new Infragistics.Win.UltraWinToolbars.ButtonTool("另存");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("打印");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPreview = new Infragistics.Win.UltraWinToolbars.ButtonTool("预览");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSelectIndex = new Infragistics.Win.UltraWinToolbars.ButtonTool("选指标");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDeleteIndex = new Infragistics.Win.UltraWinToolbars.ButtonTool("删指标");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnSaveExcel = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("保存");
            Infragistics.Win.Appearance Appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("固定行列");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("查询");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("导入");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("另存");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("打印");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("预览");
            Infragistics.Win.Appearance Appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.Appearance Appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("审核查询");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("审批查询");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("选指标");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("删指标");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("取消");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveExcel");
            Infragistics.Win.Appearance Appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.Appearance Appearance58 = new Infragistics.Win.Appearance();
            this.utmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._PMDetailRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMDetailRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMDetailRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.fpMainVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpMainVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.fpDetailVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpDetailVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.pnlLogo.SuspendLayout();
            this.pnlDataRange.SuspendLayout();
            this.pnlMainVoucherRange.SuspendLayout();
            this.pnlQueryStateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).BeginInit();
            this.gbDetailRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).BeginInit();
            this.gbFunction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // sbState
            // 
            this.sbState.Location = new System.Drawing.Point(0, 663);
            // 
            // pnlLogo
            // 
            this.pnlLogo.Location = new System.Drawing.Point(0, 46);
            // 
            // pnlDataRange
            // 
            this.pnlDataRange.Location = new System.Drawing.Point(0, 46);
            this.pnlDataRange.Size = new System.Drawing.Size(1016, 688);
            // 
            // pnlMainVoucherRange
            // 
            this.pnlMainVoucherRange.Controls.Add(this.fpMainVoucher);
            // 
            // gbDetailRange
            //
            this.gbDetailRange.Controls.Add(this.fpDetailVoucher);
            this.gbDetailRange.Size = new System.Drawing.Size(1016, 446);
            // 
            // gbFunction
            // 
            this.gbFunction.Expanded = false;
            // 
            // picLogo
            // 
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
            // 
            // ilToolbar
            // 
            this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
            this.ilToolbar.Images.SetKeyName(0, "zoom_out_16.ico");
            this.ilToolbar.Images.SetKeyName(1, "ADD_16.ICO");
            this.ilToolbar.Images.SetKeyName(2, "ADMIN_16.ICO");
            this.ilToolbar.Images.SetKeyName(3, "applications_16.ico");
            this.ilToolbar.Images.SetKeyName(4, "arrow_back_16.ico");
            this.ilToolbar.Images.SetKeyName(5, "arrow_down_16.ico");
            this.ilToolbar.Images.SetKeyName(6, "arrow_forward_16.ico");
            this.ilToolbar.Images.SetKeyName(7, "arrow_up_16.ico");
            this.ilToolbar.Images.SetKeyName(8, "calendar_16.ico");
            this.ilToolbar.Images.SetKeyName(9, "cancel_16.ico");
            this.ilToolbar.Images.SetKeyName(10, "CHAT_16.ICO");
            this.ilToolbar.Images.SetKeyName(11, "CLOSE_16.ICO");
            this.ilToolbar.Images.SetKeyName(12, "computer_16.ico");
            this.ilToolbar.Images.SetKeyName(13, "confirm_16.ico");
            this.ilToolbar.Images.SetKeyName(14, "contacts_16.ico");
            this.ilToolbar.Images.SetKeyName(15, "control_forward_16.ico");
            this.ilToolbar.Images.SetKeyName(16, "control_pause_16.ico");
            this.ilToolbar.Images.SetKeyName(17, "control_play_16.ico");
            this.ilToolbar.Images.SetKeyName(18, "control_reverse_16.ico");
            this.ilToolbar.Images.SetKeyName(19, "control_skip_bw_16.ico");
            this.ilToolbar.Images.SetKeyName(20, "control_skip_fw_16.ico");
            this.ilToolbar.Images.SetKeyName(21, "control_stop_16.ico");
            this.ilToolbar.Images.SetKeyName(22, "COPY_16.ICO");
            this.ilToolbar.Images.SetKeyName(23, "CUT_16.ICO");
            this.ilToolbar.Images.SetKeyName(24, "delete_16.ico");
            this.ilToolbar.Images.SetKeyName(25, "disc_media_16.ico");
            this.ilToolbar.Images.SetKeyName(26, "documents_16.ico");
            this.ilToolbar.Images.SetKeyName(27, "EDIT_16.ICO");
            this.ilToolbar.Images.SetKeyName(28, "export_16.ico");
            this.ilToolbar.Images.SetKeyName(29, "favorites_16.ico");
            this.ilToolbar.Images.SetKeyName(30, "favorites_add_16.ico");
            this.ilToolbar.Images.SetKeyName(31, "finance_16.ico");
            this.ilToolbar.Images.SetKeyName(32, "folder_closed_16.ico");
            this.ilToolbar.Images.SetKeyName(33, "folder_open_16.ico");
            this.ilToolbar.Images.SetKeyName(34, "GO_16.ICO");
            this.ilToolbar.Images.SetKeyName(35, "GROUP_16.ICO");
            this.ilToolbar.Images.SetKeyName(36, "hard_disk_16.ico");
            this.ilToolbar.Images.SetKeyName(37, "HELP_16.ICO");
            this.ilToolbar.Images.SetKeyName(38, "history_16.ico");
            this.ilToolbar.Images.SetKeyName(39, "HOME_16.ICO");
            this.ilToolbar.Images.SetKeyName(40, "import_16.ico");
            this.ilToolbar.Images.SetKeyName(41, "INFO_16.ICO");
            this.ilToolbar.Images.SetKeyName(42, "MAIL_16.ICO");
            this.ilToolbar.Images.SetKeyName(43, "MOVIE_16.ICO");
            this.ilToolbar.Images.SetKeyName(44, "MUSIC_16.ICO");
            this.ilToolbar.Images.SetKeyName(45, "network_16.ico");
            this.ilToolbar.Images.SetKeyName(46, "NOTES_16.ICO");
            this.ilToolbar.Images.SetKeyName(47, "PASTE_16.ICO");
            this.ilToolbar.Images.SetKeyName(48, "pictures_16.ico");
            this.ilToolbar.Images.SetKeyName(49, "PRINT_16.ICO");
            this.ilToolbar.Images.SetKeyName(50, "PrintView_16.ICO");
            this.ilToolbar.Images.SetKeyName(51, "REDO_16.ICO");
            this.ilToolbar.Images.SetKeyName(52, "refresh_16.ico");
            this.ilToolbar.Images.SetKeyName(53, "report_16.ico");
            this.ilToolbar.Images.SetKeyName(54, "SAVE_16.ICO");
            this.ilToolbar.Images.SetKeyName(55, "SaveAsExcel_16.ico");
            this.ilToolbar.Images.SetKeyName(56, "search_16.ico");
            this.ilToolbar.Images.SetKeyName(57, "security_lock_16.ico");
            this.ilToolbar.Images.SetKeyName(58, "security_unlock_16.ico");
            this.ilToolbar.Images.SetKeyName(59, "shopping_cart_16.ico");
            this.ilToolbar.Images.SetKeyName(60, "STOP_16.ICO");
            this.ilToolbar.Images.SetKeyName(61, "TRASH_16.ICO");
            this.ilToolbar.Images.SetKeyName(62, "UNDO_16.ICO");
            this.ilToolbar.Images.SetKeyName(63, "USER_16.ICO");
            this.ilToolbar.Images.SetKeyName(64, "WEB_16.ICO");
            this.ilToolbar.Images.SetKeyName(65, "zoom_in_16.ico");
            this.ilToolbar.Images.SetKeyName(66, "Insert.ico");
            this.ilToolbar.Images.SetKeyName(67, "Delete.ico");
            this.ilToolbar.Images.SetKeyName(68, "Designer.ico");
            // 
            // utmMain
            // 
            this.utmMain.DesignerFlags = 1;
            this.utmMain.DockWithinContainer = this;
            this.utmMain.ImageListLarge = this.ilToolbar;
            this.utmMain.ImageListSmall = this.ilToolbar;
            this.utmMain.MdiMergeable = false;
            this.utmMain.ShowFullMenusDelay = 500;
            this.utmMain.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            UltraToolbar1.DockedColumn = 0;
            UltraToolbar1.DockedRow = 0;
            UltraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            UltraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            UltraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            UltraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            UltraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            UltraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            UltraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BeforeText;
            UltraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndTextOnRightOverflowOnly;
            UltraToolbar1.Text = "main";
            btnFixedLine.InstanceProps.IsFirstInGroup = true;
            btnImportExcel.InstanceProps.IsFirstInGroup = true;
            btnPrint.InstanceProps.IsFirstInGroup = true;
            btnSelectIndex.InstanceProps.IsFirstInGroup = true;
            btnSaveExcel.InstanceProps.IsFirstInGroup = true;
            UltraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnHeadSave,
            btnHeadCancel,
            btnFixedLine,
            btnQuery,
            btnAudit,
            btnApprove,
            btnImportExcel,
            btnSaveAsExcel,
            btnPrint,
            btnPreview,
            btnSelectIndex,
            btnDeleteIndex,
            btnSaveExcel,
            btnHelp,
            btnClose});
            this.utmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            UltraToolbar1});
            Appearance54.Image = 30;
            ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance54;
            ButtonTool1.SharedProps.Caption = "保存";
            ButtonTool1.SharedProps.Visible = false;
            ButtonTool1.Tag = 41;
            ButtonTool2.SharedProps.Caption = "固定行列";
            ButtonTool2.SharedProps.Visible = false;
            ButtonTool3.SharedProps.Caption = "查询";
            ButtonTool3.SharedProps.Visible = false;
            ButtonTool3.Tag = 43;
            ButtonTool4.SharedProps.Caption = "导入";
            ButtonTool4.SharedProps.Enabled = false;
            ButtonTool4.SharedProps.Visible = false;
            ButtonTool4.Tag = 38;
            ButtonTool5.SharedProps.Caption = "另存";
            ButtonTool5.SharedProps.Visible = false;
            ButtonTool6.SharedProps.Caption = "打印";
            ButtonTool6.SharedProps.Visible = false;
            Appearance55.Image = 13;
            ButtonTool7.SharedProps.AppearancesSmall.Appearance = Appearance55;
            ButtonTool7.SharedProps.Caption = "预览";
            ButtonTool7.SharedProps.Visible = false;
            Appearance56.Image = 11;
            ButtonTool8.SharedProps.AppearancesSmall.Appearance = Appearance56;
            ButtonTool8.SharedProps.Caption = "关闭";
            ButtonTool9.SharedProps.Caption = "查询";
            ButtonTool9.SharedProps.Visible = false;
            ButtonTool9.Tag = 64;
            ButtonTool10.SharedProps.Caption = "查询";
            ButtonTool10.SharedProps.Visible = false;
            ButtonTool10.Tag = 67;
            ButtonTool11.SharedProps.Caption = "选指标";
            ButtonTool11.SharedProps.CustomizerCaption = "选指标";
            ButtonTool11.SharedProps.Visible = false;
            ButtonTool11.Tag = "44";
            ButtonTool12.SharedProps.Caption = "删指标";
            ButtonTool12.SharedProps.CustomizerCaption = "删指标";
            ButtonTool12.SharedProps.Visible = false;
            ButtonTool12.Tag = "45";
            ButtonTool13.SharedProps.Caption = "取消";
            ButtonTool13.SharedProps.Tag = "61";
            ButtonTool13.SharedProps.Visible = false;
            ButtonTool13.Tag = "61";
            Appearance57.Image = 55;
            ButtonTool14.SharedProps.AppearancesSmall.Appearance = Appearance57;
            ButtonTool14.SharedProps.Caption = "另存";
            Appearance58.Image = 37;
            ButtonTool15.SharedProps.AppearancesSmall.Appearance = Appearance58;
            ButtonTool15.SharedProps.Caption = "帮助";
            this.utmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool1,
            ButtonTool2,
            ButtonTool3,
            ButtonTool4,
            ButtonTool5,
            ButtonTool6,
            ButtonTool7,
            ButtonTool8,
            ButtonTool9,
            ButtonTool10,
            ButtonTool11,
            ButtonTool12,
            ButtonTool13,
            ButtonTool14,
            ButtonTool15});
            // 
            // _PMDetailRootForm_Toolbars_Dock_Area_Left
            // 
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 46);
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.Name = "_PMDetailRootForm_Toolbars_Dock_Area_Left";
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 688);
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmMain;
            // 
            // _PMDetailRootForm_Toolbars_Dock_Area_Right
            // 
            this._PMDetailRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMDetailRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._PMDetailRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._PMDetailRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMDetailRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1016, 46);
            this._PMDetailRootForm_Toolbars_Dock_Area_Right.Name = "_PMDetailRootForm_Toolbars_Dock_Area_Right";
            this._PMDetailRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 688);
            this._PMDetailRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmMain;
            // 
            // _PMDetailRootForm_Toolbars_Dock_Area_Top
            // 
            this._PMDetailRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMDetailRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._PMDetailRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._PMDetailRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMDetailRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._PMDetailRootForm_Toolbars_Dock_Area_Top.Name = "_PMDetailRootForm_Toolbars_Dock_Area_Top";
            this._PMDetailRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1016, 46);
            this._PMDetailRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmMain;
            // 
            // _PMDetailRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 734);
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.Name = "_PMDetailRootForm_Toolbars_Dock_Area_Bottom";
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1016, 0);
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmMain;
            // 
            // fpMainVoucher
            // 
            this.fpMainVoucher.AccessibleDescription = "fpMainVoucher, Sheet1, Row 0, Column 0, ";
            this.fpMainVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.fpMainVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpMainVoucher.Location = new System.Drawing.Point(0, 0);
            this.fpMainVoucher.Name = "fpMainVoucher";
            this.fpMainVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpMainVoucher_Sheet1});
            this.fpMainVoucher.Size = new System.Drawing.Size(1016, 166);
            this.fpMainVoucher.TabIndex = 0;
            // 
            // fpMainVoucher_Sheet1
            // 
            this.fpMainVoucher_Sheet1.Reset();
            this.fpMainVoucher_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.fpMainVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpMainVoucher_Sheet1.ColumnCount = 5;
            this.fpMainVoucher_Sheet1.RowCount = 5;
            this.fpMainVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.fpMainVoucher_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.fpMainVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // fpDetailVoucher
            // 
            this.fpDetailVoucher.AccessibleDescription = "fpDetailVoucher, Sheet1, Row 0, Column 0, ";
            this.fpDetailVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.fpDetailVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpDetailVoucher.Location = new System.Drawing.Point(2, 20);
            this.fpDetailVoucher.Name = "fpDetailVoucher";
            this.fpDetailVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpDetailVoucher_Sheet1});
            this.fpDetailVoucher.Size = new System.Drawing.Size(1012, 424);
            this.fpDetailVoucher.TabIndex = 0;
            // 
            // fpDetailVoucher_Sheet1
            // 
            this.fpDetailVoucher_Sheet1.Reset();
            this.fpDetailVoucher_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpDetailVoucher_Sheet1.ColumnCount = 5;
            this.fpDetailVoucher_Sheet1.RowCount = 5;
            this.fpDetailVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.fpDetailVoucher_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // DVManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Bottom);
            this.Name = "DVManageForm";
            this.Load += new System.EventHandler(DVManageForm_Load);
            this.Controls.SetChildIndex(this._PMDetailRootForm_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._PMDetailRootForm_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._PMDetailRootForm_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._PMDetailRootForm_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.pnlLogo, 0);
            this.Controls.SetChildIndex(this.pnlDataRange, 0);
            this.pnlLogo.ResumeLayout(false);
            this.pnlDataRange.ResumeLayout(false);
            this.pnlMainVoucherRange.ResumeLayout(false);
            this.pnlQueryStateType.ResumeLayout(false);
            this.pnlQueryStateType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailRange)).EndInit();
            this.gbDetailRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).EndInit();
            this.gbFunction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpDetailVoucher_Sheet1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        internal DVManageUIC DVManageUIC
        {
            get
            {
                return this.dvManageUIC;
            }
        }

        /// <summary>
        /// Gives the base form access to this form's toolbar manager.
        /// </summary>
        protected override UltraToolbarsManager UtmMain
        {
            get { return utmMain; }
        }

        internal DVQueryUIC DVQueryUIC
        {
            get
            {
                return this.dvQueryUIC;
            }
        }

        internal RPBaseUIC RPBaseUIC
        {
            get { return rpBaseUIC; }
        }

        public DVManageForm()
        {
            InitializeComponent();
        }
        #region 窗体控件事件

        private void DVManageForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // If loading the buttons or constructing a controller throws, the catch below
                // shows a message box and no controller field is set.
                this.LoadToolBarButtons();

                // The comparison is exact and case-sensitive, so any other value, including null,
                // creates no controller.
                if (this.Para1 == "DVManageUIC")
                {
                    dvManageUIC = new DVManageUIC(this);
                    this.rpBaseUIC = this.dvManageUIC;
                }
                else if (this.Para1 == "DVQueryUIC")
                {
                    dvQueryUIC = new DVQueryUIC(this);
                    this.rpBaseUIC = this.dvQueryUIC;
                }
            }
            catch (Exception ex)
            {
                Raltetec.Tools.UtilityLib.UI.ExceptionHandling.MessageBoxEx.ShowEx(this, ex, "", "", MessageBoxIcon.Error);
            }

        }
        #endregion 
    }

}
