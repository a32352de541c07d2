// Stand-in for the host platform's saved FTP servers (LANDANEX.BC, outside code, not in this repo), written
// from the module's caller (ReadClearVoucherForm): one T_BCFTPSETTINGS row per server, read by its id; the
// picker lists them (SubItems[0] the id, [1] the name).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DDTek.Oracle;
using LANDANEX.BC.Model;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.BC.Model
{
    public class FTPSettingsDTO
    {
        public string HOST { get; set; }
        public string PATH { get; set; }
        public string PORT { get; set; }
        public string USER { get; set; }
        public int TIMEOUT { get; set; }
        public string USERPWD { get; set; }
    }
}

namespace LANDANEX.BC.DAL
{
    public class FTPSettingsDAO
    {
        internal static DataTable Query(string where, DACParameters parameters)
        {
            return DBAccess.ExecuteDataTable(CommandType.Text, "SELECT * FROM " + AppParameters.Schema + "T_BCFTPSETTINGS" + where,
                parameters, "T_BCFTPSETTINGS");
        }

        public FTPSettingsDTO QueryOne(string id)
        {
            DACParameters parameters = new DACParameters();
            parameters.Add(new OracleParameter("@SETTINGID", OracleDbType.Number) { Value = Convert.ToInt32(id) });
            DataRow row = Query(" WHERE SETTINGID = ?", parameters).Rows[0];
            return new FTPSettingsDTO
            {
                HOST = row["HOST"].ToString(), PATH = row["PATH"].ToString(), PORT = row["PORT"].ToString(),
                USER = row["USERNAME"].ToString(), TIMEOUT = Convert.ToInt32(row["TIMEOUT"]), USERPWD = row["USERPWD"].ToString()
            };
        }
    }
}

namespace LANDANEX.BC.BussnessInfoConfig
{
    public class SelectFTPForm : Form
    {
        public ListView listView1 = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        public SelectFTPForm()
        {
            Text = "选择FTP服务器";
            ClientSize = new Size(420, 240);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            listView1.Columns.Add("编号", 60);
            listView1.Columns.Add("名称", 160);
            listView1.Columns.Add("地址", 160);
            foreach (DataRow row in LANDANEX.BC.DAL.FTPSettingsDAO.Query(" ORDER BY SETTINGID", null).Rows)
            {
                listView1.Items.Add(new ListViewItem(new[] { row["SETTINGID"].ToString(), row["NAME"].ToString(), row["HOST"].ToString() }));
            }
            listView1.DoubleClick += delegate { DialogResult = DialogResult.OK; };
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(listView1);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
