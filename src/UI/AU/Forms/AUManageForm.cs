/*
 * Builds a voucher-style form on top of RPVoucherRootForm: a top toolbar with a help button and a
 * close button, and a spreadsheet grid that fills the data panel, while the inherited query-state
 * panel is hidden and the function group box starts collapsed. On load it calls the inherited
 * LoadToolBarButtons and, only when Para1 is "AUManageUIC", creates an AUManageUIC bound to this
 * form. Any exception during load is shown in a message box instead of being thrown. The base
 * class reaches this form's toolbar through the UtmMain override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANDANEX.RP.UI.BasicForm;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using LANDANEX.RP.UI.AU.UIC;
using Infragistics.Win.UltraWinToolbars;
using FarPoint.Win.Spread;

namespace LANDANEX.RP.UI.AU.Forms
{
    /// <summary>
    /// 录入派生窗体
    /// </summary>
    public class AUManageForm : RPVoucherRootForm
    {
        private IContainer components;
        internal UltraToolbarsManager utmMain;
        internal UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Left;
        internal UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Right;
        internal UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Top;
        internal UltraToolbarsDockArea _PMDetailRootForm_Toolbars_Dock_Area_Bottom;
        internal FarPoint.Win.Spread.FpSpread fpMainVoucher;
        internal FarPoint.Win.Spread.SheetView fpMainVoucher_Sheet1;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Stays null until the Load handler creates it, so the AUManageUIC property can return
        /// null.
        /// </summary>
        private AUManageUIC m_AUManageUIC;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AUManageForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar utbMain = new Infragistics.Win.UltraWinToolbars.UltraToolbar("main");
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.utmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._PMDetailRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMDetailRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMDetailRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.fpMainVoucher = new FarPoint.Win.Spread.FpSpread();
            this.fpMainVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLogo.SuspendLayout();
            this.pnlDataRange.SuspendLayout();
            this.pnlQueryStateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).BeginInit();
            this.gbFunction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).BeginInit();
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
            // pnlLogo
            // 
            this.pnlLogo.Location = new System.Drawing.Point(0, 46);
            this.pnlLogo.Size = new System.Drawing.Size(1016, 0);
            // 
            // pnlDataRange
            // 
            this.pnlDataRange.Controls.Add(this.fpMainVoucher);
            this.pnlDataRange.Location = new System.Drawing.Point(0, 46);
            this.pnlDataRange.Size = new System.Drawing.Size(1016, 663);
            this.pnlDataRange.Controls.SetChildIndex(this.gbFunction, 0);
            this.pnlDataRange.Controls.SetChildIndex(this.pnlQueryStateType, 0);
            this.pnlDataRange.Controls.SetChildIndex(this.fpMainVoucher, 0);
            // 
            // pnlQueryStateType
            // 
            this.pnlQueryStateType.Location = new System.Drawing.Point(0, 22);
            this.pnlQueryStateType.Visible = false;
            // 
            // gbFunction
            // 
            this.gbFunction.Expanded = false;
            this.gbFunction.Size = new System.Drawing.Size(1016, 22);
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.None;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel1.Visible = false;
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
            utbMain.DockedColumn = 0;
            utbMain.DockedRow = 0;
            utbMain.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            utbMain.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            utbMain.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            utbMain.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            utbMain.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            utbMain.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            utbMain.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
            utbMain.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            utbMain.Text = "main";
            utbMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ultraToolbar1,
            btnClose});
            this.utmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            utbMain});
            // 
            // ButtonTool1
            // 
            appearance1.Image = 9;
            ButtonTool1.SharedProps.AppearancesSmall.Appearance = appearance1;
            ButtonTool1.SharedProps.Caption = "关闭";
            ButtonTool1.SharedProps.CustomizerCaption = "关闭";
            // 
            // ButtonTool2
            // 
            appearance2.Image = 37;
            ButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance2;
            ButtonTool2.SharedProps.Caption = "帮助";
            this.utmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool1,
            ButtonTool2});
            // 
            // _PMDetailRootForm_Toolbars_Dock_Area_Left
            // 
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 46);
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.Name = "_PMDetailRootForm_Toolbars_Dock_Area_Left";
            this._PMDetailRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 663);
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
            this._PMDetailRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 663);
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
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 709);
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.Name = "_PMDetailRootForm_Toolbars_Dock_Area_Bottom";
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1016, 0);
            this._PMDetailRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmMain;
            // 
            // fpMainVoucher
            // 
            this.fpMainVoucher.AccessibleDescription = "fpMainVoucher, Sheet1, Row 0, Column 0, ";
            this.fpMainVoucher.BackColor = System.Drawing.SystemColors.Control;
            this.fpMainVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpMainVoucher.Location = new System.Drawing.Point(0, 48);
            this.fpMainVoucher.Name = "fpMainVoucher";
            this.fpMainVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpMainVoucher_Sheet1});
            this.fpMainVoucher.Size = new System.Drawing.Size(1016, 615);
            this.fpMainVoucher.TabIndex = 10;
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
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // AUManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PMDetailRootForm_Toolbars_Dock_Area_Bottom);
            this.Name = "AUManageForm";
            this.Load += new System.EventHandler(this.AUManageForm_Load);
            this.Controls.SetChildIndex(this.sbState, 0);
            this.Controls.SetChildIndex(this._PMDetailRootForm_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._PMDetailRootForm_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._PMDetailRootForm_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._PMDetailRootForm_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.pnlLogo, 0);
            this.Controls.SetChildIndex(this.pnlDataRange, 0);
            this.pnlLogo.ResumeLayout(false);
            this.pnlDataRange.ResumeLayout(false);
            this.pnlQueryStateType.ResumeLayout(false);
            this.pnlQueryStateType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).EndInit();
            this.gbFunction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainVoucher_Sheet1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 派生单据类型放置主数据集的UIC指针
        /// </summary>
        internal AUManageUIC AUManageUIC
        {
            get { return m_AUManageUIC; }
        }
        /// <summary>
        /// 继承时派生单据放回窗体上的UltraToolbarManager的应用（必需的）
        /// </summary>
        protected override UltraToolbarsManager UtmMain
        {
            // The toolbar manager is declared on this form, so this override is how base-class
            // code finds it.
            get { return utmMain; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AUManageForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        private void AUManageForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.LoadToolBarButtons();

                // The comparison is exact and case-sensitive; any other Para1 value leaves the UIC
                // null.
                if (this.Para1 == @"AUManageUIC")
                {
                    m_AUManageUIC = new AUManageUIC(this);
                }
            }
            catch (Exception ex)
            {
                // The form stays open after the message; if the AUManageUIC constructor threw, the
                // field is still null.
                MessageBoxEx.ShowEx(this, ex, "", "", MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 初始化VoucherGrid的格式
        /// </summary>
        private void InitVoucherGrid()
        {


        }

        /// <summary>
        /// 添加MDomainCondition中的查询条件
        /// </summary>
        private string GetQueryDomainCondition()
        {
            string str = "";
            return str;
        }

    }


}
