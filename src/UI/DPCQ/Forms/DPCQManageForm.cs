/*
 * A detail form built on RPDetailRootForm, with a toolbar and two spreadsheet grids: fpMainVoucher
 * is placed in pnlMainVoucherRange and fpDetailVoucher in gbDetailRange. On load it calls
 * LoadToolBarButtons, then creates a DPCQManageUIC with itself as argument, but only when Para1
 * equals "DPCQManageUIC". Any exception in either step is shown in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

using RPUIC = LANDANEX.RP.UI.DPCQ.UIC;

using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;


#region 模块说明:
/*  =======================================================================================
 *
 *  模块名称：LANDANEX.RP.UI.DPCQ.Forms.DPCQManageForm
 *  文件名称：DPCQManageForm.cs
 *  功能说明：固定资产折旧表--窗体类
 *  =======================================================================================
 */
#endregion

namespace LANDANEX.RP.UI.DPCQ.Forms
{
	/// <summary>
	/// 固定资产折旧表--窗体类
	/// </summary>
	public class DPCQManageForm : LANDANEX.RP.UI.BasicForm.RPDetailRootForm
	{
		#region 设计器生成代码

		private System.ComponentModel.IContainer components;
		internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmMain;
		/// <summary>
		/// Hands the base form the toolbar manager built here, so base code that uses UtmMain acts
		/// on utmMain.
		/// </summary>
		protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager UtmMain
		{
			get { return this.utmMain; }
		}
		internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Left;
		internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Right;
		internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Top;
		internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Bottom;
		internal FarPoint.Win.Spread.FpSpread fpMainVoucher;
		internal FarPoint.Win.Spread.SheetView fpMainVoucher_Sheet1;
		internal FarPoint.Win.Spread.FpSpread fpDetailVoucher;
		internal FarPoint.Win.Spread.SheetView fpDetailVoucher_Sheet1;

		protected override void Dispose(bool disposing)
		{
			// utmMain is created with this container, so disposing components also disposes the
			// toolbar manager.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Most shared tool definitions start with Visible set to false; only Close and Help are
		/// not hidden here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DPCQManageForm));
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("main");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("保存");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("取消");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("固定行列");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("查询");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("审核查询");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("审批查询");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("导入");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("另存");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("打印");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("预览");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("选指标");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("删指标");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("保存");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("固定行列");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("查询");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("导入");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("另存");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("打印");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("预览");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("审核查询");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("审批查询");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("选指标");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("删指标");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("取消");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			FarPoint.Win.Spread.TipAppearance tipAppearance1 = new FarPoint.Win.Spread.TipAppearance();
			FarPoint.Win.Spread.TipAppearance tipAppearance2 = new FarPoint.Win.Spread.TipAppearance();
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
			// 
			// sbState
			// 
			this.sbState.Location = new System.Drawing.Point(0, 596);
			// 
			// pnlLogo
			// 
			this.pnlLogo.Location = new System.Drawing.Point(0, 69);
			// 
			// pnlDataRange
			// 
			this.pnlDataRange.Location = new System.Drawing.Point(0, 113);
			this.pnlDataRange.Size = new System.Drawing.Size(1016, 621);
			// 
			// pnlMainVoucherRange
			// 
			this.pnlMainVoucherRange.Controls.Add(this.fpMainVoucher);
			// 
			// gbDetailRange
			// 
			this.gbDetailRange.Controls.Add(this.fpDetailVoucher);
			this.gbDetailRange.Size = new System.Drawing.Size(1016, 379);
			// 
			// gbFunction
			// 
			this.gbFunction.Expanded = false;
			// 
			// picLogo
			// 
			this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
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
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Right;
			ultraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			ultraToolbar1.Text = "main";
			buttonTool5.InstanceProps.IsFirstInGroup = true;
			buttonTool9.InstanceProps.IsFirstInGroup = true;
			buttonTool11.InstanceProps.IsFirstInGroup = true;
			buttonTool13.InstanceProps.IsFirstInGroup = true;
			buttonTool15.InstanceProps.IsFirstInGroup = true;
			ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16});
			this.utmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
			appearance1.Image = 30;
			buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance1;
			buttonTool1.SharedProps.Caption = "保存";
			buttonTool1.SharedProps.Visible = false;
			buttonTool1.Tag = 41;
			buttonTool2.SharedProps.Caption = "固定行列";
			buttonTool2.SharedProps.Visible = false;
			buttonTool17.SharedProps.Caption = "查询";
			buttonTool17.SharedProps.Visible = false;
			buttonTool17.Tag = 43;
			buttonTool18.SharedProps.Caption = "导入";
			buttonTool18.SharedProps.Enabled = false;
			buttonTool18.SharedProps.Visible = false;
			buttonTool18.Tag = 38;
			buttonTool19.SharedProps.Caption = "另存";
			buttonTool19.SharedProps.Visible = false;
			buttonTool20.SharedProps.Caption = "打印";
			buttonTool20.SharedProps.Visible = false;
			appearance2.Image = 13;
			buttonTool21.SharedProps.AppearancesSmall.Appearance = appearance2;
			buttonTool21.SharedProps.Caption = "预览";
			buttonTool21.SharedProps.Visible = false;
			appearance3.Image = 11;
			buttonTool22.SharedProps.AppearancesSmall.Appearance = appearance3;
			buttonTool22.SharedProps.Caption = "关闭";
			buttonTool23.SharedProps.Caption = "查询";
			buttonTool23.SharedProps.Visible = false;
			buttonTool23.Tag = 64;
			buttonTool24.SharedProps.Caption = "查询";
			buttonTool24.SharedProps.Visible = false;
			buttonTool24.Tag = 67;
			buttonTool25.SharedProps.Caption = "选指标";
			buttonTool25.SharedProps.CustomizerCaption = "选指标";
			buttonTool25.SharedProps.Visible = false;
			buttonTool25.Tag = "44";
			buttonTool26.SharedProps.Caption = "删指标";
			buttonTool26.SharedProps.CustomizerCaption = "删指标";
			buttonTool26.SharedProps.Visible = false;
			buttonTool26.Tag = "45";
			buttonTool27.SharedProps.Caption = "取消";
			buttonTool27.SharedProps.Tag = "61";
			buttonTool27.SharedProps.Visible = false;
			buttonTool27.Tag = "61";
			appearance4.Image = 37;
			buttonTool28.SharedProps.AppearancesSmall.Appearance = appearance4;
			buttonTool28.SharedProps.Caption = "帮助";
			this.utmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool17,
            buttonTool18,
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24,
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28});
			// 
			// _PMDetailRootForm_Toolbars_Dock_Area_Left
			// 
			this._PMDetailRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PMDetailRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
			this._PMDetailRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._PMDetailRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PMDetailRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 69);
			this._PMDetailRootForm_Toolbars_Dock_Area_Left.Name = "_PMDetailRootForm_Toolbars_Dock_Area_Left";
			this._PMDetailRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 665);
			this._PMDetailRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmMain;
			// 
			// _PMDetailRootForm_Toolbars_Dock_Area_Right
			// 
			this._PMDetailRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PMDetailRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
			this._PMDetailRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._PMDetailRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PMDetailRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1016, 69);
			this._PMDetailRootForm_Toolbars_Dock_Area_Right.Name = "_PMDetailRootForm_Toolbars_Dock_Area_Right";
			this._PMDetailRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 665);
			this._PMDetailRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmMain;
			// 
			// _PMDetailRootForm_Toolbars_Dock_Area_Top
			// 
			this._PMDetailRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PMDetailRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
			this._PMDetailRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._PMDetailRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PMDetailRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._PMDetailRootForm_Toolbars_Dock_Area_Top.Name = "_PMDetailRootForm_Toolbars_Dock_Area_Top";
			this._PMDetailRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1016, 69);
			this._PMDetailRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmMain;
			// 
			// _PMDetailRootForm_Toolbars_Dock_Area_Bottom
			// 
			this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(215)))));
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
			tipAppearance1.BackColor = System.Drawing.SystemColors.Info;
			tipAppearance1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			tipAppearance1.ForeColor = System.Drawing.SystemColors.InfoText;
			this.fpMainVoucher.TextTipAppearance = tipAppearance1;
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
			this.fpMainVoucher_Sheet1.AutoUpdateNotes = true;
			this.fpMainVoucher_Sheet1.RowHeader.Columns.Default.Resizable = false;
			// Formulas and custom names must be loaded with R1C1 reference style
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
			this.fpDetailVoucher.Size = new System.Drawing.Size(1012, 357);
			this.fpDetailVoucher.TabIndex = 0;
			tipAppearance2.BackColor = System.Drawing.SystemColors.Info;
			tipAppearance2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			tipAppearance2.ForeColor = System.Drawing.SystemColors.InfoText;
			this.fpDetailVoucher.TextTipAppearance = tipAppearance2;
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
			this.fpDetailVoucher_Sheet1.AutoUpdateNotes = true;
			this.fpDetailVoucher_Sheet1.RowHeader.Columns.Default.Resizable = false;
			// Formulas and custom names must be loaded with R1C1 reference style
			this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
			// 
			// DPCQManageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(1016, 734);
			this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Bottom);
			this.Name = "DPCQManageForm";
			this.Load += new System.EventHandler(this.DPCQManageForm_Load);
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

		#region 声明变量,对象属性

		/// <summary>
		/// Stays null unless Para1 matched on load, so DPCQManageUIC can return null.
		/// </summary>
		private RPUIC.DPCQManageUIC dvManageUIC;
		internal RPUIC.DPCQManageUIC DPCQManageUIC
		{
			get { return this.dvManageUIC; }
		}

		#endregion
		
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
        public DPCQManageForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
        }
		#endregion

		#region Event Handling
		/// <summary>
		/// 窗体初始化事件处理
		/// </summary>
		private void DPCQManageForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.LoadToolBarButtons();
				// Runs after LoadToolBarButtons, so an exception there skips creating the UIC.
				if (this.Para1 == "DPCQManageUIC") this.dvManageUIC = new RPUIC.DPCQManageUIC(this);
			}
			catch (Exception ee)
			{
				MessageBoxEx.ShowEx(this, ee, "", "", System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		#endregion
	}
}
