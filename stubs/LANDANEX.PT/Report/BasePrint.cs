// Stand-in for the host platform's report renderer (LANDANEX.PT.Report.FastReportNet, outside code, not
// in this repo), written from the module's callers: a print template names a main and a detail SELECT
// (the callers' WHERE, on alias pm, is appended); their rows are laid out as lines on a PrintDocument,
// previewed in a PrintPreviewDialog or printed. With no printer (Mono refuses both then) the same pages
// are drawn on A4 images: shown in a plain preview window, or drawn and dropped when printing.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using LANDANEX.DC;

namespace LANDANEX.PT.Report.FastReportNet
{
    public class BasePrint
    {
        private readonly PrintDocument document = new PrintDocument();
        private readonly List<string[]> lines = new List<string[]>();
        private int nextLine;

        public BasePrint(string templateCode, string mainWhere, string detailWhere, string para, int menuId)
        {
            DataTable templates = Db.Query("SELECT * FROM " + Db.Schema + "T_PTPRINTTEMPLATE WHERE TEMPLATECODE = ?", templateCode);
            if (templates.Rows.Count == 0)
            {
                throw new ApplicationException("打印模板" + templateCode + "不存在。");
            }
            DataRow template = templates.Rows[0];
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

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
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
            do
            {
                Bitmap page = new Bitmap(827, 1169);
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    e = new PrintPageEventArgs(graphics, new Rectangle(80, 80, 667, 1009), new Rectangle(0, 0, 827, 1169), null);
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
