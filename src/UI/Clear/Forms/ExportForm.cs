using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LANDANEX.RP.BLL.DT.ReadClearVoucher.Handler;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

namespace LANDANEX.RP.UI.Clear.Forms
{
    /// <summary>
    /// 导入本地划款凭证数据文件界面：显示后逐个读取选中的文件并保存，BillIDList 返回导入的单据ID
    /// </summary>
    public class ExportForm : Form
    {
        private string[] fileNames;
        private TextBox txtInfo = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private List<int> _billIDList = new List<int>();

        public List<int> BillIDList
        {
            get { return _billIDList; }
        }

        public ExportForm(string[] fileNames)
        {
            this.fileNames = fileNames;
            Text = "导入申请划款凭证";
            ClientSize = new Size(520, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            Button btnClose = new Button { Text = "关闭", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(txtInfo);
            Controls.Add(btnClose);
            Shown += delegate { ImportClearVoucher(); };
        }

        /// <summary>
        /// 导入所有选中的划款凭证数据文件
        /// </summary>
        private void ImportClearVoucher()
        {
            ClearVoucherHandler handler = new ClearVoucherHandler();
            XmlDocument xmlDoc = new XmlDocument();
            string sErrorMessage = "";
            int errNum = 0;
            foreach (string file in fileNames)
            {
                string name = Path.GetFileName(file);
                try
                {
                    xmlDoc.Load(file);
                    DataTable dt = handler.GetExistSetlNo(xmlDoc);
                    if (dt.Rows.Count > 0)
                    {
                        if (dt.Rows[0][0].ToString().Length > 0)
                        {
                            txtInfo.AppendText(name + "中的单据已经生成结算清单。不允许导入该单据！\r\n");
                            errNum++;
                            continue;
                        }
                        if (MessageBoxEx.Show(name + "中的单据已经存在，重复导入将会删除现有单据，继续导入吗？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            errNum++;
                            continue;
                        }
                    }
                    int id = handler.DownloadClearVoucher(xmlDoc, ref sErrorMessage);
                    if (id == 0)
                    {
                        txtInfo.AppendText(name + "的单据导入时发生错误\r\n" + sErrorMessage + "\r\n");
                        errNum++;
                        continue;
                    }
                    _billIDList.Add(id);
                }
                catch (Exception)
                {
                    txtInfo.AppendText(name + "不是有效的划款凭证数据文件!\r\n");
                    errNum++;
                }
            }
            txtInfo.AppendText("导入完成!共" + fileNames.Length + "条，成功导入" + (fileNames.Length - errNum) + "条\r\n");
        }
    }
}
