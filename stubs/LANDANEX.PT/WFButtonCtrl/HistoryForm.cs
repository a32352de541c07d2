// Stand-in for the host platform's bill history dialog (outside code, not in this repo), written from its
// callers (the history button of the module's screens): the workflow actions done on one bill, as the
// workflow stand-in records them in T_WFHISTORY, with who did them and the states before and after.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DDTek.Oracle;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.PT.WFButtonCtrl
{
    public class HistoryForm : Form
    {
        public HistoryForm(int wfDescId, int billId)
        {
            Text = "单据历史（" + billId + "）";
            ClientSize = new Size(560, 300);
            StartPosition = FormStartPosition.CenterParent;
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            foreach (string column in new[] { "时间", "操作", "操作人", "原状态", "新状态" })
            {
                list.Columns.Add(column, column == "时间" ? 140 : 100);
            }
            DACParameters parameters = new DACParameters();
            parameters.Add(new OracleParameter("@WFDESCID", OracleDbType.Number) { Value = wfDescId });
            parameters.Add(new OracleParameter("@BILLID", OracleDbType.Number) { Value = billId });
            string sql = ("SELECT h.ACTDATE, a.NAME, u.NAME, f.NAME, t.NAME FROM {S}T_WFHISTORY h " +
                "LEFT JOIN {S}T_WFACTIONDESC a ON a.ACTIONDESCID = h.ACTIONDESCID LEFT JOIN {S}T_CAUSER u ON u.USERID = h.USERID " +
                "LEFT JOIN {S}T_WFSTATE f ON f.STATEID = h.FROMSTATE LEFT JOIN {S}T_WFSTATE t ON t.STATEID = h.TOSTATE " +
                "WHERE h.WFDESCID = ? AND h.BILLID = ? ORDER BY h.HISTORYID").Replace("{S}", AppParameters.Schema);
            foreach (DataRow row in DBAccess.ExecuteDataTable(CommandType.Text, sql, parameters, "T_WFHISTORY").Rows)
            {
                list.Items.Add(new ListViewItem(new[] { row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString(), row[4].ToString() }));
            }
            Button close = new Button { Text = "关闭", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            CancelButton = close;
            Controls.Add(list);
            Controls.Add(close);
        }
    }
}
