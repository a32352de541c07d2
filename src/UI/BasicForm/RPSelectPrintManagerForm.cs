/*
 * Dialog that asks for a print type and a print date before a voucher is printed. The caller
 * passes a voucher id, a SortedList of VoucherPrint entries and a flag for showing the
 * local/remote unit checkbox. On Load the combo box is filled from the list in ascending key
 * order, the entry whose Para1 matches the setting saved under "UserID-VoucherID" is preselected,
 * and one of two layouts is applied. On close the selected entry's Para1 is saved under the same
 * key, so the next opening for the same user and voucher restores that choice. After OK the caller
 * reads SelectedVoucherPrint, PrintDate and EcdemicUnitChecked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using Raltetec.Tools.UtilityLib;
using Raltetec.Tools.UtilityLib.UI;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using Raltetec.Tools.UtilityLib.ApplicationContext;
using LANDANEX.Framework;

using LANDANEX.RP.UI.BasicUIC;

namespace LANDANEX.RP.UI.BasicForm
{
    /// <summary>
    /// 报表打印类型管理选择窗口。
    /// </summary>
    public class RPSelectPrintManagerForm : RPRootForm
    {
        /// <summary>
        /// The caller's list; Load adds its Values, which a SortedList yields in ascending key
        /// order.
        /// </summary>
        private SortedList<int, VoucherPrint> mVoucherPrintList;
        /// <summary>
        /// Combined with the user id to build the settings key, e.g. user 7 and voucher 12 give
        /// "7-12".
        /// </summary>
        private int m_VoucherID;
        private bool m_ShowEcdemicOption;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblPrintType;
        internal System.Windows.Forms.GroupBox grpInfo;
        private System.Windows.Forms.DateTimePicker dtpPrintDate;
        private System.Windows.Forms.Label lblPrintDate;
        private System.Windows.Forms.ComboBox cboVoucherType;
        private System.Windows.Forms.CheckBox chkEcdemic;

        private int VoucherID
        {
            get { return this.m_VoucherID; }
        }
        /// <summary>
        /// 当前的打印类型列表。
        /// </summary>
        public SortedList<int, VoucherPrint> VoucherPrintList
        {
            get
            {
                return this.mVoucherPrintList;
            }
        }

        internal DateTime PrintDate
        {
            get
            {
                return this.dtpPrintDate.Value;
            }
        }

        internal VoucherPrint SelectedVoucherPrint
        {
            get
            {
                // Returns null when the list was empty or nothing is selected, so callers must
                // handle null.
                if (cboVoucherType.Items.Count > 0 && this.cboVoucherType.SelectedItem != null)
                {
                    return (VoucherPrint)this.cboVoucherType.SelectedItem;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 是否显示异地单位选择。
        /// </summary>
        private bool ShowEcdemicOption
        {
            get { return m_ShowEcdemicOption; }
        }

        /// <summary>
        /// 异地单位是否被选中。
        /// </summary>
        internal bool EcdemicUnitChecked
        {
            get { return this.chkEcdemic.Checked; }
        }


        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <param name="voucherID">VoucherID。</param>
        /// <param name="voucherPrintList">打印类型列表。</param>
        /// <param name="showEcdemicOption">是否显示异地单位选择。</param>
        public RPSelectPrintManagerForm(int voucherID, SortedList<int, VoucherPrint> voucherPrintList, bool showEcdemicOption)
        {
            // Only stores arguments; the combo box and layout are filled in Load, which runs when
            // the form is shown.
            InitializeComponent();
            this.m_VoucherID = voucherID;
            this.mVoucherPrintList = voucherPrintList;
            this.m_ShowEcdemicOption = showEcdemicOption;
        }

        /// <summary>
        /// “取消”按纽响应函数。
        /// </summary>
        /// <param name="sender">引发事件的事件对象。</param>
        /// <param name="e">传入事件的数据。</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// “确定”按纽响应函数。
        /// </summary>
        /// <param name="sender">引发事件的事件对象。</param>
        /// <param name="e">传入事件的数据。</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // With an empty combo box OK is accepted without a selection, and SelectedVoucherPrint
            // then returns null.
            if (cboVoucherType.Items.Count > 0)
            {
                // The combo box uses DropDownList, so it has no selection unless Load restored one
                // or the user picked one.
                if (this.cboVoucherType.SelectedItem == null ||
                     this.cboVoucherType.SelectedIndex == -1)
                {
                    MessageBoxEx.Show(this, "请选择打印类型。", Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // The result is set before Close so the ShowDialog caller sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Form的Load事件处理函数。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RPSelectPrintManagerForm_Load(object sender, EventArgs e)
        {
            //初始化打印日期为当前日期。
            this.dtpPrintDate.Value = DateTime.Now;

            //加载打印模式。
            foreach (VoucherPrint voucherPrint in this.mVoucherPrintList.Values)
            {
                this.cboVoucherType.Items.Add(voucherPrint);
            }

            if (mVoucherPrintList.Count > 0)
            {
                string AppSettingByName = string.Format("{0}-{1}", LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, VoucherID);
                string AppSettingValue = AppSetting.GetAppSetingByName(AppSettingByName);
                if (!string.IsNullOrEmpty(AppSettingValue))
                {
                    // The first item with a matching Para1 wins; with no match or no saved value
                    // the combo box stays unselected.
                    for (int i = 0; i < cboVoucherType.Items.Count; i++)
                    {
                        if (((VoucherPrint)cboVoucherType.Items[i]).Para1 == AppSettingValue)
                        {
                            cboVoucherType.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            // With the checkbox shown, the form grows from 164 to 180 high and the fields move
            // down 21 to 24 pixels to make room for it at y=17. The else branch restores the
            // designer positions.
            if (this.ShowEcdemicOption)
            {
                this.Size = new Size(312, 180);

                this.grpInfo.Size = new Size(292, 115);
                this.grpInfo.Location = new Point(7, 2);

                this.chkEcdemic.Location = new Point(11, 17);
                this.chkEcdemic.Visible = true;

                this.lblPrintType.Location = new Point(11, 47);
                this.lblPrintDate.Location = new Point(11, 84);

                this.cboVoucherType.Location = new Point(77, 43);
                this.dtpPrintDate.Location = new Point(77, 80);

                this.btnOK.Location = new Point(129, 126);
                this.btnCancel.Location = new Point(217, 126);
            }
            else
            {
                this.Size = new Size(312, 164);

                this.grpInfo.Size = new Size(292, 96);
                this.grpInfo.Location = new Point(7, 2);

                this.chkEcdemic.Visible = false;

                this.lblPrintType.Location = new Point(11, 23);
                this.lblPrintDate.Location = new Point(11, 63);

                this.cboVoucherType.Location = new Point(77, 19);
                this.dtpPrintDate.Location = new Point(77, 59);

                this.btnOK.Location = new Point(129, 108);
                this.btnCancel.Location = new Point(217, 108);
            }
        }

        private void RPSelectPrintManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // FormClosed also fires on Cancel, so a cancelled choice is remembered too; with no
            // selection the previously saved value is kept.
            string AppSettingByName = string.Format("{0}-{1}", LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, VoucherID);
            if (cboVoucherType.SelectedItem != null)
                AppSetting.SaveAppSetting(AppSettingByName, ((VoucherPrint)cboVoucherType.SelectedItem).Para1);
        }

        private void cboVoucherType_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) moves focus from type to date to the OK button without clicking it.
            if (e.KeyChar == (char)13)
            {
                this.dtpPrintDate.Select();
            }
        }

        private void dtpPrintDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                this.btnOK.Select();
            }
        }

        private void chkEcdemic_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box only disables the combo box; its selection remains and is still
            // returned by SelectedVoucherPrint.
            this.cboVoucherType.Enabled = !this.chkEcdemic.Checked;
        }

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
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.chkEcdemic = new System.Windows.Forms.CheckBox();
            this.cboVoucherType = new System.Windows.Forms.ComboBox();
            this.dtpPrintDate = new System.Windows.Forms.DateTimePicker();
            this.lblPrintDate = new System.Windows.Forms.Label();
            this.lblPrintType = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInfo
            // 
            this.grpInfo.Controls.Add(this.chkEcdemic);
            this.grpInfo.Controls.Add(this.cboVoucherType);
            this.grpInfo.Controls.Add(this.dtpPrintDate);
            this.grpInfo.Controls.Add(this.lblPrintDate);
            this.grpInfo.Controls.Add(this.lblPrintType);
            this.grpInfo.Location = new System.Drawing.Point(7, 2);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(292, 96);
            this.grpInfo.TabIndex = 0;
            this.grpInfo.TabStop = false;
            // 
            // chkEcdemic
            // 
            this.chkEcdemic.AutoSize = true;
            this.chkEcdemic.Location = new System.Drawing.Point(11, 2);
            this.chkEcdemic.Name = "chkEcdemic";
            this.chkEcdemic.Size = new System.Drawing.Size(276, 16);
            this.chkEcdemic.TabIndex = 0;
            this.chkEcdemic.Text = "本地单位使用标准格式，外地单位使用电汇格式";
            this.chkEcdemic.UseVisualStyleBackColor = true;
            this.chkEcdemic.CheckedChanged += new System.EventHandler(this.chkEcdemic_CheckedChanged);
            // 
            // cboVoucherType
            // 
            this.cboVoucherType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVoucherType.FormattingEnabled = true;
            this.cboVoucherType.Location = new System.Drawing.Point(77, 19);
            this.cboVoucherType.Name = "cboVoucherType";
            this.cboVoucherType.Size = new System.Drawing.Size(204, 20);
            this.cboVoucherType.TabIndex = 1;
            this.cboVoucherType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboVoucherType_KeyPress);
            // 
            // dtpPrintDate
            // 
            this.dtpPrintDate.Location = new System.Drawing.Point(77, 59);
            this.dtpPrintDate.Name = "dtpPrintDate";
            this.dtpPrintDate.Size = new System.Drawing.Size(204, 21);
            this.dtpPrintDate.TabIndex = 2;
            this.dtpPrintDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtpPrintDate_KeyPress);
            // 
            // lblPrintDate
            // 
            this.lblPrintDate.AutoSize = true;
            this.lblPrintDate.Location = new System.Drawing.Point(11, 63);
            this.lblPrintDate.Name = "lblPrintDate";
            this.lblPrintDate.Size = new System.Drawing.Size(65, 12);
            this.lblPrintDate.TabIndex = 4;
            this.lblPrintDate.Text = "打印日期：";
            // 
            // lblPrintType
            // 
            this.lblPrintType.AutoSize = true;
            this.lblPrintType.Location = new System.Drawing.Point(11, 23);
            this.lblPrintType.Name = "lblPrintType";
            this.lblPrintType.Size = new System.Drawing.Size(65, 12);
            this.lblPrintType.TabIndex = 3;
            this.lblPrintType.Text = "打印类型：";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(129, 108);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确 定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(217, 108);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取\u3000消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // RPSelectPrintManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(306, 139);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RPSelectPrintManagerForm";
            this.Text = "指定打印类型、日期";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RPSelectPrintManagerForm_FormClosed);
            this.Load += new System.EventHandler(this.RPSelectPrintManagerForm_Load);
            this.grpInfo.ResumeLayout(false);
            this.grpInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
