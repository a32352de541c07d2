/*
 * Modal dialog asking for a condition template's name and whether it is public; the second
 * constructor pre-fills both. OK and Cancel close the dialog through their DialogResult values
 * without validating, so CheckValid is a separate call for the caller to make.
 */
using System.Windows.Forms;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

namespace LANDANEX.RP.UI.BasicForm
{
    /// <summary>
    /// 条件模板的名称和是否公共（“是”/“否”）。
    /// </summary>
    public class RPTemplate : Form
    {
        internal TextBox txtName;
        internal ComboBox comIspublic;

        public RPTemplate()
        {
            Text = "条件模板";
            ClientSize = new System.Drawing.Size(300, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            // MaxLength stops typing past 100 characters.
            txtName = new TextBox { Location = new System.Drawing.Point(90, 12), Width = 190, MaxLength = 100 };
            comIspublic = new ComboBox { Location = new System.Drawing.Point(90, 42), Width = 190, DropDownStyle = ComboBoxStyle.DropDownList };
            // Index 0 is 否 and index 1 is 是; SelectedIndex = 0 and the second constructor rely on
            // this order.
            comIspublic.Items.AddRange(new object[] { "否", "是" });
            comIspublic.SelectedIndex = 0;
            Button ok = new Button { Text = "确 定(&O)", Location = new System.Drawing.Point(118, 76), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取\u3000消(&C)", Location = new System.Drawing.Point(205, 76), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = "模板名称：", Location = new System.Drawing.Point(12, 15), AutoSize = true }, txtName,
                new Label { Text = "是否公共：", Location = new System.Drawing.Point(12, 45), AutoSize = true }, comIspublic, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public RPTemplate(string name, string isPublic) : this()
        {
            txtName.Text = name;
            // Only the exact string 是 selects index 1; null or any other value falls back to 否.
            comIspublic.SelectedIndex = isPublic == "是" ? 1 : 0;
        }

        /// <summary>
        /// 模板名称不能为空。
        /// </summary>
        public bool CheckValid()
        {
            // Trim makes a whitespace-only name count as empty.
            if (txtName.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(this, "请输入模板名称！", Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }
    }
}
