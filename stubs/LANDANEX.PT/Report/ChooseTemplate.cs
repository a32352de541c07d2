// Stand-in for the host platform's print template chooser (outside code, not in this repo), written from
// its caller: lists the print templates of a voucher definition; the chosen template's code is returned.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LANDANEX.DC;

namespace LANDANEX.PT.Report.FastReportNet
{
    public class ChooseTemplate : Form
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };
        private readonly List<string> codes = new List<string>();

        public ChooseTemplate(int voucherId)
        {
            Text = "选择打印模板";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            foreach (DataRow row in Db.Query("SELECT TEMPLATECODE, TEMPLATENAME FROM " + Db.Schema
                + "T_PTPRINTTEMPLATE WHERE VOUCHERID = ? ORDER BY TEMPLATECODE", voucherId).Rows)
            {
                codes.Add(Db.Str(row, "TEMPLATECODE"));
                list.Items.Add(Db.Str(row, "TEMPLATENAME"));
            }
            if (codes.Count > 0)
            {
                list.SelectedIndex = 0;
            }
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(list);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            list.DoubleClick += delegate { DialogResult = DialogResult.OK; };
        }

        public int TemplateCount
        {
            get { return codes.Count; }
        }

        public string DefaultTemplateCode
        {
            get { return codes.Count == 0 ? "" : codes[0]; }
        }

        public string SelectTemplateCode
        {
            get { return list.SelectedIndex < 0 ? "" : codes[list.SelectedIndex]; }
        }
    }
}
