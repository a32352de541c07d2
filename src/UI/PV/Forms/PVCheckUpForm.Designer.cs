namespace LANDANEX.RP.UI.PV.Forms
{
    partial class PVCheckUpForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PVCheckUpForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar utbMain = new Infragistics.Win.UltraWinToolbars.UltraToolbar("main");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("固定行列");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("另存");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("打印");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("预览");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4Button = new Infragistics.Win.UltraWinToolbars.ButtonTool("固定行列");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5Button = new Infragistics.Win.UltraWinToolbars.ButtonTool("另存");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6Button = new Infragistics.Win.UltraWinToolbars.ButtonTool("打印");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7Button = new Infragistics.Win.UltraWinToolbars.ButtonTool("预览");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8Button = new Infragistics.Win.UltraWinToolbars.ButtonTool("关闭");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1Button = new Infragistics.Win.UltraWinToolbars.ButtonTool("帮助");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.fpSpread2 = new FarPoint.Win.Spread.FpSpread();
            this.fpMainSpread = new FarPoint.Win.Spread.FpSpread();
            this.fpMainSheet = new FarPoint.Win.Spread.SheetView();
            this.utmMain = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._RPVoucherRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPVoucherRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPVoucherRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.saveFileDialogExel = new System.Windows.Forms.SaveFileDialog();
            this.pnlDataRange.SuspendLayout();
            this.pnlQueryStateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).BeginInit();
            this.gbFunction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainSpread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainSheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).BeginInit();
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
            // pnlLogo
            // 
            this.pnlLogo.Location = new System.Drawing.Point(0, 46);
            // 
            // pnlDataRange
            // 
            this.pnlDataRange.Controls.Add(this.fpMainSpread);
            this.pnlDataRange.Controls.Add(this.fpSpread2);
            this.pnlDataRange.Location = new System.Drawing.Point(0, 46);
            this.pnlDataRange.Size = new System.Drawing.Size(1016, 663);
            this.pnlDataRange.Controls.SetChildIndex(this.fpSpread2, 0);
            this.pnlDataRange.Controls.SetChildIndex(this.pnlQueryStateType, 0);
            this.pnlDataRange.Controls.SetChildIndex(this.gbFunction, 0);
            this.pnlDataRange.Controls.SetChildIndex(this.fpMainSpread, 0);
            // 
            // pnlQueryStateType
            // 
            this.pnlQueryStateType.Location = new System.Drawing.Point(0, 0);
            // 
            // gbFunction
            // 
            this.gbFunction.Location = new System.Drawing.Point(0, 26);
            // 
            // fpSpread2
            // 
            this.fpSpread2.AccessibleDescription = "";
            this.fpSpread2.Location = new System.Drawing.Point(0, 0);
            this.fpSpread2.Name = "fpSpread2";
            this.fpSpread2.Size = new System.Drawing.Size(200, 100);
            this.fpSpread2.TabIndex = 10;
            // 
            // fpMainSpread
            // 
            this.fpMainSpread.AccessibleDescription = "";
            this.fpMainSpread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpMainSpread.Location = new System.Drawing.Point(0, 138);
            this.fpMainSpread.Name = "fpMainSpread";
            this.fpMainSpread.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpMainSheet});
            this.fpMainSpread.Size = new System.Drawing.Size(1016, 525);
            this.fpMainSpread.TabIndex = 11;
            // 
            // fpMainSheet
            // 
            this.fpMainSheet.Reset();
            this.fpMainSheet.SheetName = "Sheet1";
            // 
            // utmMain
            // 
            this.utmMain.DesignerFlags = 1;
            this.utmMain.DockWithinContainer = this;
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
            utbMain.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.RightOfImage;
            utbMain.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            utbMain.Text = "main";
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            utbMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            this.utmMain.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            utbMain});
            appearance1.Image = 21;
            buttonTool4Button.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool4Button.SharedProps.Caption = "固定行列";
            appearance2.Image = 55;
            buttonTool5Button.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool5Button.SharedProps.Caption = "另存";
            appearance3.Image = 49;
            buttonTool6Button.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool6Button.SharedProps.Caption = "打印";
            buttonTool6Button.SharedProps.Enabled = false;
            buttonTool6Button.SharedProps.Visible = false;
            appearance4.Image = 50;
            buttonTool7Button.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool7Button.SharedProps.Caption = "预览";
            buttonTool7Button.SharedProps.Enabled = false;
            buttonTool7Button.SharedProps.Visible = false;
            appearance5.Image = 11;
            buttonTool8Button.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool8Button.SharedProps.Caption = "关闭";
            appearance6.Image = 37;
            buttonTool1Button.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool1Button.SharedProps.Caption = "帮助";
            this.utmMain.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4Button,
            buttonTool5Button,
            buttonTool6Button,
            buttonTool7Button,
            buttonTool8Button,
            buttonTool1Button});
            this.utmMain.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utmMain_ToolClick);
            // 
            // _RPVoucherRootForm_Toolbars_Dock_Area_Left
            // 
            this._RPVoucherRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 46);
            this._RPVoucherRootForm_Toolbars_Dock_Area_Left.Name = "_RPVoucherRootForm_Toolbars_Dock_Area_Left";
            this._RPVoucherRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 663);
            this._RPVoucherRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmMain;
            // 
            // _RPVoucherRootForm_Toolbars_Dock_Area_Right
            // 
            this._RPVoucherRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1016, 46);
            this._RPVoucherRootForm_Toolbars_Dock_Area_Right.Name = "_RPVoucherRootForm_Toolbars_Dock_Area_Right";
            this._RPVoucherRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 663);
            this._RPVoucherRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmMain;
            // 
            // _RPVoucherRootForm_Toolbars_Dock_Area_Top
            // 
            this._RPVoucherRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._RPVoucherRootForm_Toolbars_Dock_Area_Top.Name = "_RPVoucherRootForm_Toolbars_Dock_Area_Top";
            this._RPVoucherRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1016, 46);
            this._RPVoucherRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmMain;
            // 
            // _RPVoucherRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 709);
            this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom.Name = "_RPVoucherRootForm_Toolbars_Dock_Area_Bottom";
            this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1016, 0);
            this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmMain;
            // 
            // saveFileDialogExel
            // 
            this.saveFileDialogExel.DefaultExt = "xls";
            this.saveFileDialogExel.Filter = "Excel文件|*.xls";
            this.saveFileDialogExel.Title = "保存为Excel文件";
            // 
            // PVCheckUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this._RPVoucherRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._RPVoucherRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._RPVoucherRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom);
            this.Name = "PVCheckUpForm";
            this.Text = "预算拨款凭证与来源单对账";
            this.Load += new System.EventHandler(this.PVCheckUpForm_Load);
            this.Controls.SetChildIndex(this.sbState, 0);
            this.Controls.SetChildIndex(this._RPVoucherRootForm_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._RPVoucherRootForm_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._RPVoucherRootForm_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._RPVoucherRootForm_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.pnlLogo, 0);
            this.Controls.SetChildIndex(this.pnlDataRange, 0);
            this.pnlDataRange.ResumeLayout(false);
            this.pnlQueryStateType.ResumeLayout(false);
            this.pnlQueryStateType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).EndInit();
            this.gbFunction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainSpread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpMainSheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utmMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        
        private FarPoint.Win.Spread.SheetView fpMainSheet;
        private FarPoint.Win.Spread.FpSpread fpSpread2;        
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPVoucherRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPVoucherRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPVoucherRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPVoucherRootForm_Toolbars_Dock_Area_Bottom;
        internal FarPoint.Win.Spread.FpSpread fpMainSpread;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmMain;
        internal System.Windows.Forms.SaveFileDialog saveFileDialogExel;
    }
}
