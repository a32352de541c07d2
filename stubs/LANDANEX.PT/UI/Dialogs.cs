// Stand-in for the host platform's picker dialogs (outside code, not in this repo), written from their caller
// (the query screens' status and user pickers): a list whose first column (Text) is the id and second the name,
// OK / Cancel, a double-click chooses. The users come from T_CAUSER, the states are the workflow's actions
// (a bill waits for an action or has done it), "0" meaning all.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LANDANEX.WF;
using LANDANEX.WF.Model;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.PT.UI
{
    internal static class Dialogs
    {
        // Lays out a modal dialog around a two-or-more column list and returns the list.
        internal static ListView Build(Form form, string title, params string[] columns)
        {
            form.Text = title;
            form.ClientSize = new Size(420, 320);
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = form.MaximizeBox = false;
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            foreach (string column in columns)
            {
                list.Columns.Add(column, 120);
            }
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            bottom.Controls.Add(cancel);
            bottom.Controls.Add(ok);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
            form.Controls.Add(list);
            form.Controls.Add(bottom);
            return list;
        }
    }

    public class ChooseBillStatusForm : Form
    {
        public RadioButton rdwaiting = new RadioButton { Text = "待办", Checked = true, AutoSize = true };
        public RadioButton rdfinished = new RadioButton { Text = "已办", AutoSize = true };

        public ChooseBillStatusForm(int wfDescId)
        {
            ListView = Dialogs.Build(this, "选择单据状态", "编号", "状态");
            ListView.Items.Add(new ListViewItem(new[] { "0", "全部" }));
            foreach (WFActionDesc action in WFServiceFactory.GetWFService().FindActionDescByWFDesc(wfDescId))
            {
                if (action.Type != 2 && action.FromState != action.ToState)
                {
                    ListView.Items.Add(new ListViewItem(new[] { action.ActionDescID.ToString(), action.Name }));
                }
            }
            FlowLayoutPanel options = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28 };
            options.Controls.Add(rdwaiting);
            options.Controls.Add(rdfinished);
            Controls.Add(options);
        }

        public ListView ListView { get; private set; }
    }

    public class ChooseUserForm : Form
    {
        public ChooseUserForm()
        {
            ListView = Dialogs.Build(this, "选择用户", "编号", "姓名");
            ListView.Items.Add(new ListViewItem(new[] { "0", "所有人" }));
            foreach (DataRow row in DBAccess.ExecuteDataTable(CommandType.Text,
                "SELECT USERID, NAME FROM " + AppParameters.Schema + "T_CAUSER ORDER BY USERID", "T_CAUSER").Rows)
            {
                ListView.Items.Add(new ListViewItem(new[] { row[0].ToString(), row[1].ToString() }));
            }
        }

        public ListView ListView { get; private set; }
    }
}
