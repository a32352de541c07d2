// Stand-in for the host platform's report renderer (LANDANEX.PT.Report.FastReportNet, outside code, not
// in this repo), written from the module's callers: a print template names a main and a detail SELECT
// (the callers' WHERE, on alias pm, is appended); their rows are laid out as lines on a PrintDocument,
// previewed in a PrintPreviewDialog or printed. With no printer (Mono refuses both then) the same pages
// are drawn on A4 images: shown in a plain preview window, or drawn and dropped when printing.
// Per template: the page settings chosen in PageSetup (the framework's dialog; with no printer, which Mono's
// dialog refuses, a plain portrait/landscape choice) hold while the program runs; the offsets (mm) chosen
// in OffsetSet are kept in the user's settings and move the drawn pages. There is no designer:
// DesignTemplate shows the template read-only.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using LANDANEX.DC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.PT.Report.FastReportNet
{
    public class BasePrint
    {
        private static readonly Dictionary<string, PageSettings> pageSettings = new Dictionary<string, PageSettings>();
        private static readonly Dictionary<string, bool> landscape = new Dictionary<string, bool>();
        private readonly PrintDocument document = new PrintDocument();
        private readonly List<string[]> lines = new List<string[]>();
        private readonly string templateCode;
        private readonly decimal[] offset;
        private int nextLine;

        public BasePrint(string templateCode, string mainWhere, string detailWhere, string para, int menuId)
        {
            DataRow template = Template(templateCode);
            this.templateCode = templateCode;
            offset = Offset(templateCode);
            if (pageSettings.ContainsKey(templateCode))
            {
                document.DefaultPageSettings = pageSettings[templateCode];
            }
            document.DocumentName = Db.Str(template, "TEMPLATENAME");
            lines.Add(new[] { document.DocumentName });
            AddLines(Db.Query(Db.Str(template, "MAINSQL") + mainWhere));
            if (template["DETAILSQL"] != DBNull.Value)
            {
                AddLines(Db.Query(Db.Str(template, "DETAILSQL") + detailWhere));
            }
            document.BeginPrint += delegate { nextLine = 0; };
            document.PrintPage += PrintPage;
        }

        // The caller's extra named values (a print date, ...), laid out as lines under the title.
        public void SetValues(IDictionary<string, object> values)
        {
            int at = 1;
            foreach (KeyValuePair<string, object> value in values)
            {
                lines.Insert(at++, new[] { value.Key, Convert.ToString(value.Value) });
            }
        }

        private void AddLines(DataTable table)
        {
            lines.Add(new[] { "" });
            string[] header = new string[table.Columns.Count];
            for (int column = 0; column < header.Length; column++)
            {
                header[column] = table.Columns[column].ColumnName;
            }
            lines.Add(header);
            foreach (DataRow row in table.Rows)
            {
                lines.Add(Array.ConvertAll(row.ItemArray, Convert.ToString));
            }
        }

        private static DataRow Template(string templateCode)
        {
            DataTable templates = Db.Query("SELECT * FROM " + Db.Schema + "T_PTPRINTTEMPLATE WHERE TEMPLATECODE = ?", templateCode);
            if (templates.Rows.Count == 0)
            {
                throw new ApplicationException("打印模板" + templateCode + "不存在。");
            }
            return templates.Rows[0];
        }

        // The template's offsets in mm, "x,y" in the user's settings.
        private static decimal[] Offset(string templateCode)
        {
            string[] saved = AppSetting.GetAppSetingByName("PrintOffset-" + templateCode).Split(',');
            return saved.Length == 2 ? Array.ConvertAll(saved, v => decimal.Parse(v, CultureInfo.InvariantCulture)) : new decimal[2];
        }

        // A plain dialog of these fields with 确定 and 取消; true when confirmed.
        private static bool Ask(string title, params Control[] fields)
        {
            using (Form form = new Form { Text = title, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
                panel.Controls.AddRange(fields);
                Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
                FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
                buttons.Controls.AddRange(new Control[] { ok, cancel });
                panel.Controls.Add(buttons);
                form.Controls.Add(panel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        public static void PageSetup(string templateCode)
        {
            PageSettings settings = pageSettings.ContainsKey(templateCode) ? pageSettings[templateCode] : new PageSettings();
            if (settings.PrinterSettings.IsValid)
            {
                using (PageSetupDialog dialog = new PageSetupDialog { PageSettings = settings })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        pageSettings[templateCode] = settings;
                    }
                }
                return;
            }
            bool wasLandscape;
            landscape.TryGetValue(templateCode, out wasLandscape);
            RadioButton portrait = new RadioButton { Text = "纵向", Checked = !wasLandscape };
            RadioButton wide = new RadioButton { Text = "横向", Checked = wasLandscape };
            if (Ask("页面设置", portrait, wide))
            {
                landscape[templateCode] = wide.Checked;
            }
        }

        public static void OffsetSet(string templateCode)
        {
            decimal[] offset = Offset(templateCode);
            NumericUpDown x = new NumericUpDown { Minimum = -100, Maximum = 100, DecimalPlaces = 1, Value = offset[0] };
            NumericUpDown y = new NumericUpDown { Minimum = -100, Maximum = 100, DecimalPlaces = 1, Value = offset[1] };
            if (Ask("打印微调", new Label { Text = "向右（毫米）", AutoSize = true }, x, new Label { Text = "向下（毫米）", AutoSize = true }, y))
            {
                AppSetting.SaveAppSetting("PrintOffset-" + templateCode, string.Join(",", x.Value.ToString(CultureInfo.InvariantCulture), y.Value.ToString(CultureInfo.InvariantCulture)));
            }
        }

        public static void DesignTemplate(string templateCode)
        {
            DataRow template = Template(templateCode);
            TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Size = new Size(640, 300),
                Text = "模板：" + templateCode + " " + Db.Str(template, "TEMPLATENAME") + "\r\n\r\n主查询：\r\n" + Db.Str(template, "MAINSQL")
                    + "\r\n\r\n明细查询：\r\n" + Db.Str(template, "DETAILSQL") };
            Ask("设计模板", text);
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            e.Graphics.TranslateTransform((float)offset[0] * 100 / 25.4f, (float)offset[1] * 100 / 25.4f);
            Font font = Control.DefaultFont;
            float lineHeight = font.GetHeight(e.Graphics) + 4;
            float y = e.MarginBounds.Top;
            while (nextLine < lines.Count)
            {
                if (y + lineHeight > e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
                string[] cells = lines[nextLine++];
                float width = (float)e.MarginBounds.Width / cells.Length;
                for (int column = 0; column < cells.Length; column++)
                {
                    e.Graphics.DrawString(cells[column], font, Brushes.Black, new RectangleF(e.MarginBounds.Left + column * width, y, width, lineHeight));
                }
                y += lineHeight;
            }
        }

        private List<Image> PageImages()
        {
            List<Image> pages = new List<Image>();
            PrintPageEventArgs e;
            nextLine = 0;
            bool wide;
            landscape.TryGetValue(templateCode, out wide);
            do
            {
                Bitmap page = wide ? new Bitmap(1169, 827) : new Bitmap(827, 1169);
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    e = new PrintPageEventArgs(graphics, new Rectangle(80, 80, page.Width - 160, page.Height - 160), new Rectangle(0, 0, page.Width, page.Height), null);
                    PrintPage(document, e);
                }
                pages.Add(page);
            }
            while (e.HasMorePages);
            return pages;
        }

        public void Prview()
        {
            if (document.PrinterSettings.IsValid)
            {
                using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
                {
                    dialog.ShowDialog();
                }
                return;
            }
            using (Form form = new Form { Text = document.DocumentName, Size = new Size(900, 700), StartPosition = FormStartPosition.CenterScreen })
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
                foreach (Image page in PageImages())
                {
                    panel.Controls.Add(new PictureBox { Image = page, Size = page.Size, BorderStyle = BorderStyle.FixedSingle });
                }
                form.Controls.Add(panel);
                form.ShowDialog();
            }
        }

        public void Print()
        {
            if (document.PrinterSettings.IsValid)
            {
                document.Print();
            }
            else
            {
                PageImages();
            }
        }
    }
}
