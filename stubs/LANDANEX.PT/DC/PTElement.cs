// Stand-in for the host platform's element pickers (LANDANEX.PT.DC, outside code, not in this repo),
// written from the module's callers: a modal list of an element's items; the chosen item is returned.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANDANEX.DC;

namespace LANDANEX.PT.DC
{
    public static class PTElement
    {
        public static ElementItem GetSingleElementItemByForm(string elementCode, int userId, int menuId, int acctId)
        {
            IDCService dc = DCServiceFactory.GetDCService();
            return Pick(dc.GetSingleTableByElement(elementCode).TableName, dc.GetElementItemsByCode(elementCode)) ?? new ElementItem();
        }

        public static List<ElementItem> GetElementItemsByCode(string elementCode, int userId, int menuId)
        {
            return DCServiceFactory.GetDCService().GetElementItemsByCode(elementCode);
        }

        internal static ElementItem Pick(string title, List<ElementItem> items)
        {
            using (Form form = new Form())
            {
                form.Text = "选择" + title;
                form.Size = new Size(420, 460);
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
                list.Columns.Add("编码", 120);
                list.Columns.Add("名称", 260);
                foreach (ElementItem item in items)
                {
                    list.Items.Add(new ListViewItem(new[] { item.ElementItemCode, item.ElemnetItemName }) { Tag = item });
                }
                list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
                Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (list.Items.Count > 0)
                {
                    list.Items[0].Selected = true;
                }
                return form.ShowDialog() == DialogResult.OK && list.SelectedItems.Count > 0 ? (ElementItem)list.SelectedItems[0].Tag : null;
            }
        }
    }
}
