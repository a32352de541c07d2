/*
 * Extends RPVoucherRootForm by placing a detail group box and main-voucher panel in pnlDataRange,
 * a stretched logo in pnlLogo, hidden query controls in pnlQueryStateType and two amount panels in
 * sbState, all inherited containers.
 */
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinStatusBar;

namespace LANDANEX.RP.UI.BasicForm
{
    /// <summary>
    /// 主、子单据窗体的基类：主单据区、子单据区、标志图片，状态栏的合计栏，
    /// 以及查询界面用的单据状态、日期范围、操作人选择和另存为 Excel 对话框。
    /// </summary>
    public class RPDetailRootForm : RPVoucherRootForm
    {
        public Panel pnlMainVoucherRange;
        public UltraGroupBox gbDetailRange;
        public PictureBox picLogo;
        public Label lblSelectVoucherState;
        public Label label1;
        public Label label2;
        public Label label3;
        public UltraTextEditor txtStatus;
        public UltraTextEditor txtUser;
        public UltraCalendarCombo startdateText;
        public UltraCalendarCombo enddateText;
        public SaveFileDialog saveFileDialogExel;

        public RPDetailRootForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pnlMainVoucherRange = new Panel();
            this.gbDetailRange = new UltraGroupBox();
            this.picLogo = new PictureBox();
            this.lblSelectVoucherState = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtStatus = new UltraTextEditor();
            this.txtUser = new UltraTextEditor();
            this.startdateText = new UltraCalendarCombo();
            this.enddateText = new UltraCalendarCombo();
            this.saveFileDialogExel = new SaveFileDialog();
            this.SuspendLayout();
            // 
            // pnlMainVoucherRange
            // 
            this.pnlMainVoucherRange.Dock = DockStyle.Fill;
            this.pnlMainVoucherRange.Name = "pnlMainVoucherRange";
            // 
            // gbDetailRange
            // 
            this.gbDetailRange.Dock = DockStyle.Bottom;
            this.gbDetailRange.Name = "gbDetailRange";
            this.gbDetailRange.Size = new System.Drawing.Size(1016, 300);
            this.gbDetailRange.Text = "明细";
            this.pnlDataRange.Controls.Add(this.gbDetailRange);
            this.pnlDataRange.Controls.Add(this.pnlMainVoucherRange);
            this.pnlDataRange.Controls.SetChildIndex(this.pnlMainVoucherRange, 0);
            // 
            // picLogo
            // 
            this.picLogo.Dock = DockStyle.Fill;
            this.picLogo.Name = "picLogo";
            this.picLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pnlLogo.Controls.Add(this.picLogo);
            // 
            // 查询条件：单据状态、日期范围、操作人（查询界面使其可见）
            // 
            AddQueryControl(this.lblSelectVoucherState, 12, 60, "单据状态：");
            AddQueryControl(this.txtStatus, 72, 130, "");
            AddQueryControl(this.label1, 215, 60, "开始日期：");
            AddQueryControl(this.startdateText, 275, 120, "");
            AddQueryControl(this.label2, 408, 60, "结束日期：");
            AddQueryControl(this.enddateText, 468, 120, "");
            AddQueryControl(this.label3, 601, 50, "操作人：");
            AddQueryControl(this.txtUser, 651, 130, "所有人");
            this.txtStatus.ButtonsRight.Add(new EditorButton());
            this.txtUser.ButtonsRight.Add(new EditorButton());
            // 
            // saveFileDialogExel
            // 
            this.saveFileDialogExel.DefaultExt = "xls";
            this.saveFileDialogExel.Filter = "Excel 文件(*.xls)|*.xls";
            // 
            // sbState：合计数、选中项合计
            // 
            this.sbState.Panels.AddRange(new UltraStatusPanel[] {
                new UltraStatusPanel { Key = "stSumAmt", Width = 250 },
                new UltraStatusPanel { Key = "stSelectedAmt", Width = 250 } });
            // 
            // RPDetailRootForm
            // 
            this.Name = "RPDetailRootForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places a control on the query strip at a fixed top of 3 and height of 21; an empty text
        /// leaves the control's Text as it was, and every control starts hidden.
        /// </summary>
        private void AddQueryControl(Control control, int left, int width, string text)
        {
            control.Location = new System.Drawing.Point(left, 3);
            control.Size = new System.Drawing.Size(width, 21);
            if (text.Length > 0)
            {
                control.Text = text;
            }
            control.Visible = false;
            this.pnlQueryStateType.Controls.Add(control);
        }
    }
}
