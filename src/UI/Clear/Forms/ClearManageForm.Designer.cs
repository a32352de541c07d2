namespace LANDANEX.RP.UI.CLEAR.Forms
{
    partial class ClearManageForm
     : LANDANEX.RP.UI.BasicForm.RPDetailRootForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmMain;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPDetailRootForm_Toolbars_Dock_Area_Left;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPDetailRootForm_Toolbars_Dock_Area_Right;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPDetailRootForm_Toolbars_Dock_Area_Top;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPDetailRootForm_Toolbars_Dock_Area_Bottom;
        internal FarPoint.Win.Spread.FpSpread fpMainVoucher;
        internal FarPoint.Win.Spread.SheetView fpMainVoucher_Sheet1;
        internal FarPoint.Win.Spread.FpSpread fpDetailVoucher;
        internal FarPoint.Win.Spread.SheetView fpDetailVoucher_Sheet1;
        private LANDANEX.RP.UI.Clear.UIC.ClearManageUIC clearManagerUIC;
        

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClearManageForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("main");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.utmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._RPDetailRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPDetailRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPDetailRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPDetailRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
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
            // utmMain
            // 
            this.utmMain.DesignerFlags = 1;
            this.utmMain.DockWithinContainer = this;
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
            ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.Indent;
            ultraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            ultraToolbar1.Text = "main";
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool3});
            this.utmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = 11;
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool6.SharedProps.Caption = "关闭";
            appearance2.Image = 37;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool8.SharedProps.Caption = "帮助";
            this.utmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool6,
            buttonTool8});
            // 
            // _RPDetailRootForm_Toolbars_Dock_Area_Left
            // 
            this._RPDetailRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPDetailRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._RPDetailRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._RPDetailRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPDetailRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 46);
            this._RPDetailRootForm_Toolbars_Dock_Area_Left.Name = "_RPDetailRootForm_Toolbars_Dock_Area_Left";
            this._RPDetailRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 688);
            this._RPDetailRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmMain;
            // 
            // _RPDetailRootForm_Toolbars_Dock_Area_Right
            // 
            this._RPDetailRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPDetailRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._RPDetailRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._RPDetailRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPDetailRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1016, 46);
            this._RPDetailRootForm_Toolbars_Dock_Area_Right.Name = "_RPDetailRootForm_Toolbars_Dock_Area_Right";
            this._RPDetailRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 688);
            this._RPDetailRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmMain;
            // 
            // _RPDetailRootForm_Toolbars_Dock_Area_Top
            // 
            this._RPDetailRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPDetailRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._RPDetailRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._RPDetailRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPDetailRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._RPDetailRootForm_Toolbars_Dock_Area_Top.Name = "_RPDetailRootForm_Toolbars_Dock_Area_Top";
            this._RPDetailRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1016, 46);
            this._RPDetailRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmMain;
            // 
            // _RPDetailRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._RPDetailRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPDetailRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._RPDetailRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._RPDetailRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPDetailRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 734);
            this._RPDetailRootForm_Toolbars_Dock_Area_Bottom.Name = "_RPDetailRootForm_Toolbars_Dock_Area_Bottom";
            this._RPDetailRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1016, 0);
            this._RPDetailRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmMain;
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
            this.fpMainVoucher.TabIndex = 1;
            // 
            // fpMainVoucher_Sheet1
            // 
            this.fpMainVoucher_Sheet1.Reset();
            this.fpMainVoucher_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.fpMainVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpMainVoucher_Sheet1.ColumnCount = 5;
            this.fpMainVoucher_Sheet1.RowCount = 5;
            this.fpMainVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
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
            this.fpDetailVoucher.TabIndex = 1;
            // 
            // fpDetailVoucher_Sheet1
            // 
            this.fpDetailVoucher_Sheet1.Reset();
            this.fpDetailVoucher_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpDetailVoucher_Sheet1.ColumnCount = 5;
            this.fpDetailVoucher_Sheet1.RowCount = 5;
            this.fpDetailVoucher_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.fpDetailVoucher_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.fpDetailVoucher_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // ClearManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this._RPDetailRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._RPDetailRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._RPDetailRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._RPDetailRootForm_Toolbars_Dock_Area_Bottom);
            this.Name = "ClearManageForm";
            this.Text = "接收申请划款凭证";
            this.Load += new System.EventHandler(this.ClearManageForm_Load);
            this.Controls.SetChildIndex(this._RPDetailRootForm_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._RPDetailRootForm_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._RPDetailRootForm_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._RPDetailRootForm_Toolbars_Dock_Area_Left, 0);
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
    }
}
