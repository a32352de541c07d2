using System;
using System.Windows.Forms;

namespace LANDANEX.RP.UI.BasicForm
{
    public partial class RPVoucherRootForm : LANDANEX.RP.UI.BasicForm.RPRootForm
    {
        private System.ComponentModel.IContainer components;
        public Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbState;
        public System.Windows.Forms.Panel pnlLogo;
        public System.Windows.Forms.Panel pnlDataRange;
        public System.Windows.Forms.Panel pnlQueryStateType;
        public System.Windows.Forms.RadioButton optDoneVoucher;
        public System.Windows.Forms.RadioButton optUndoVoucher;
        public Infragistics.Win.Misc.UltraExpandableGroupBox gbFunction;
        public Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        public System.Windows.Forms.TableLayoutPanel tlpQuery;
        public System.Windows.Forms.ImageList ilToolbar;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPVoucherRootForm));

            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel stDataEditState = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();

            this.ilToolbar = new System.Windows.Forms.ImageList(this.components);

            this.pnlDataRange = new System.Windows.Forms.Panel();
            this.pnlQueryStateType = new System.Windows.Forms.Panel();
            this.optDoneVoucher = new System.Windows.Forms.RadioButton();
            this.optUndoVoucher = new System.Windows.Forms.RadioButton();
            this.gbFunction = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.tlpQuery = new System.Windows.Forms.TableLayoutPanel();
            this.sbState = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.pnlLogo = new System.Windows.Forms.Panel();
            this.pnlDataRange.SuspendLayout();
            this.pnlQueryStateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).BeginInit();
            this.gbFunction.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilToolbar
            // 
            this.ilToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilToolbar.ImageStream")));
            this.ilToolbar.TransparentColor = System.Drawing.Color.Transparent;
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
            // pnlDataRange
            // 
            this.pnlDataRange.Controls.Add(this.pnlQueryStateType);
            this.pnlDataRange.Controls.Add(this.gbFunction);
            this.pnlDataRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDataRange.Location = new System.Drawing.Point(0, 0);
            this.pnlDataRange.Name = "pnlDataRange";
            this.pnlDataRange.Size = new System.Drawing.Size(1016, 709);
            this.pnlDataRange.TabIndex = 6;
            // 
            // pnlQueryStateType
            // 
            this.pnlQueryStateType.Controls.Add(this.optDoneVoucher);
            this.pnlQueryStateType.Controls.Add(this.optUndoVoucher);
            this.pnlQueryStateType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQueryStateType.Location = new System.Drawing.Point(0, 112);
            this.pnlQueryStateType.Name = "pnlQueryStateType";
            this.pnlQueryStateType.Size = new System.Drawing.Size(1016, 26);
            this.pnlQueryStateType.TabIndex = 7;
            // 
            // optDoneVoucher
            // 
            this.optDoneVoucher.AutoSize = true;
            this.optDoneVoucher.Location = new System.Drawing.Point(168, 6);
            this.optDoneVoucher.Name = "optDoneVoucher";
            this.optDoneVoucher.Size = new System.Drawing.Size(14, 13);
            this.optDoneVoucher.TabIndex = 0;
            this.optDoneVoucher.TabStop = true;
            this.optDoneVoucher.UseVisualStyleBackColor = true;
            // 
            // optUndoVoucher
            // 
            this.optUndoVoucher.AutoSize = true;
            this.optUndoVoucher.Location = new System.Drawing.Point(12, 6);
            this.optUndoVoucher.Name = "optUndoVoucher";
            this.optUndoVoucher.Size = new System.Drawing.Size(14, 13);
            this.optUndoVoucher.TabIndex = 0;
            this.optUndoVoucher.TabStop = true;
            this.optUndoVoucher.UseVisualStyleBackColor = true;
            // 
            // gbFunction
            // 
            this.gbFunction.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.gbFunction.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFunction.ExpandedSize = new System.Drawing.Size(1016, 112);
            this.gbFunction.Location = new System.Drawing.Point(0, 0);
            this.gbFunction.Name = "gbFunction";
            this.gbFunction.Size = new System.Drawing.Size(1016, 112);
            this.gbFunction.SupportThemes = false;
            this.gbFunction.TabIndex = 9;
            this.gbFunction.Text = " 条件选择 ";
            this.gbFunction.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.tlpQuery);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(2, 20);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(1012, 90);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            // 
            // tlpQuery
            // 
            this.tlpQuery.BackColor = System.Drawing.Color.Transparent;
            this.tlpQuery.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpQuery.ColumnCount = 4;
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpQuery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 285F));
            this.tlpQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpQuery.Location = new System.Drawing.Point(0, 0);
            this.tlpQuery.Name = "tlpQuery";
            this.tlpQuery.RowCount = 3;
            this.tlpQuery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpQuery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpQuery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpQuery.Size = new System.Drawing.Size(1012, 91);
            this.tlpQuery.TabIndex = 8;
            // 
            // sbState
            // 
            this.sbState.Location = new System.Drawing.Point(0, 709);
            this.sbState.Name = "sbState";
            stDataEditState.Key = "stDataEditState";
            stDataEditState.ToolTipText = "操作状态";
            stDataEditState.Width = 150;
            this.sbState.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            stDataEditState});
            this.sbState.Size = new System.Drawing.Size(1016, 25);
            this.sbState.TabIndex = 1;
            // 
            // pnlLogo
            // 
            this.pnlLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLogo.Location = new System.Drawing.Point(0, 0);
            this.pnlLogo.Name = "pnlLogo";
            this.pnlLogo.Size = new System.Drawing.Size(1016, 0);
            this.pnlLogo.TabIndex = 7;
            // 
            // RPVoucherRootForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.pnlDataRange);
            this.Controls.Add(this.sbState);
            this.Controls.Add(this.pnlLogo);
            this.Name = "RPVoucherRootForm";
            this.pnlDataRange.ResumeLayout(false);
            this.pnlQueryStateType.ResumeLayout(false);
            this.pnlQueryStateType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFunction)).EndInit();
            this.gbFunction.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows 窗体设计器生成的代码

    }
}
