/*
 * Drives the clear-voucher screen through Screens the way a user does, then checks its grids and
 * status bar and, through direct SQL, the rows behind them. Helpers run positional parameterised
 * queries, seed direct payments and write clear-voucher files. Other helpers locate grid columns
 * through the screen's field layout and raise the grid's non-public click and selection events by
 * reflection. Each test opens the screen and runs 查询 first, so the rows exist before any tick or
 * selection. Ticks toggle, so their order matters. The vouchers A9201 and A9202 and the payments
 * ZF9101 to ZF9106 are expected in the loaded database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.BC.BussnessInfoConfig;
using LANDANEX.DC;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.Report.FastReportNet;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.RP.UI.CLEAR.Forms;
using LANDANEX.RP.UI.Clear.Forms;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;
using Xunit;

namespace LANDANEX.RP.Tests
{
    // The clear-voucher screen (申请划款凭证, menu 1008) as the launcher opens it.
    public class ClearScreenTests
    {
        private static DataTable Query(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
            {
                // Each value is bound in the order given, matching the ? placeholders by position.
                // Strings are bound as NVarChar and anything else, null included, as Number.
                // Inserts go through here too, and their returned table is ignored.
                parameters.Add(new OracleParameter("@P", value is string ? OracleDbType.NVarChar : OracleDbType.Number) { Value = value });
            }
            return DBAccess.ExecuteDataTable(CommandType.Text, sql, parameters, "T");
        }

        // The lines stored for a voucher number, as "DIREPAYNO AMT".
        private static List<string> Lines(string applNo)
        {
            // Joining detail to voucher by CLEARID and ordering by DIREPAYNO gives a stable list
            // to compare with arrays such as "ZFD 5.00".
            return Query("SELECT d.DIREPAYNO, d.AMT FROM T_RPCLEARDETAIL d, T_RPCLEARVOUCHER v WHERE v.CLEARID = d.CLEARID AND v.APPLNO = ? ORDER BY d.DIREPAYNO", applNo)
                .Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]).ToList();
        }

        // The CLEARID of a voucher number, 0 when there is none.
        private static int ClearId(string applNo)
        {
            DataTable table = Query("SELECT CLEARID FROM T_RPCLEARVOUCHER WHERE APPLNO = ?", applNo);
            // When several vouchers share the number, the first row's id is returned.
            return table.Rows.Count == 0 ? 0 : Convert.ToInt32(table.Rows[0][0]);
        }

        private static List<string> Column(FpSpread grid, int column)
        {
            SheetView sheet = grid.ActiveSheet;
            // Reads each cell's displayed text rather than its value, so amounts come back as
            // shown, for example 1000.00. Blank cells, such as the DIREPAYNO of the sum row, give
            // an empty string.
            return Enumerable.Range(0, sheet.RowCount).Select(r => sheet.Cells[r, column].Text).ToList();
        }

        private static int Col(ClearManageForm form, int grid, string code)
        {
            // Callers pass 1 for the main voucher grid and 2 for the detail grid. The index comes
            // from the screen's field layout, so the tests do not depend on column order.
            return form.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(grid, code);
        }

        private static int Row(ClearManageForm form, string applNo)
        {
            // Returns -1 when the number is not listed, which the tests use to check that a
            // voucher was removed or never shown.
            return Column(form.fpMainVoucher, Col(form, 1, "APPLNO")).IndexOf(applNo);
        }

        // What a mouse click on a cell raises (the grid stand-in's own event raisers).
        private static void Raise(FpSpread grid, string name, params object[] args)
        {
            // The raiser is looked up by name among non-public instance methods, so args must
            // match its parameters exactly.
            typeof(FpSpread).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, args);
        }

        private static void Tick(ClearManageForm form, string applNo)
        {
            // A click on column 0 of the voucher's row toggles its tick; clicking the same row
            // again unticks it, as the ticked-total checks show.
            Raise(form.fpMainVoucher, "RaiseCellClick", Row(form, applNo), 0, false);
        }

        private static ClearManageForm OpenAndQuery()
        {
            // Screens.Open clears the recorded messages. 查询 is clicked before returning so the
            // voucher grid is filled.
            ClearManageForm form = (ClearManageForm)Screens.Open(1008);
            Screens.Click(form, "查询");
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; indexing the first match throws when no control has
            // the name.
            return (T)form.Controls.Find(name, true)[0];
        }

        // A direct-payment voucher the files below can name.
        private static void DirectPayment(int id, decimal amt)
        {
            // The number is ZF followed by the id, so DirectPayment(9151, 10.5m) gives ZF9151, the
            // PAYNO the import files name.
            Query("INSERT INTO T_RPDIREPAYVOUCHER (DIREPAYID, DIREPAYNO, AMT) VALUES (?, ?, ?)", id, "ZF" + id, amt);
        }

        // A file in the format ClearVoucherHandler reads: one line per PAYNO.
        private static string ClearFile(string applId, params string[] payNos)
        {
            // Line i gets SNO 11+i and FUNDS (10+i).5. The first two lines are therefore 10.5 and
            // 11.5, matching the amounts the import test gives its payments.
            return "<?xml version=\"1.0\" encoding=\"gb2312\"?>\n<PAYAPPL DATE=\"2026-03-02\" FUNDCLASSCODE=\"01\" BANKID=\"1\" BANKNAME=\"农业银行城中支行\" PAYSTYL=\"D\" APPLID=\""
                + applId + "\">" + string.Concat(payNos.Select((payNo, i) => "<DATA SNO=\"" + (11 + i) + "\" SUBJCODE=\"2050201\" UNITCODE=\"101001\" SECTORCODE=\"101\" "
                + "DESUBJCODE=\"30201\" ITEMCODE=\"P001\" ITEMNAME=\"校舍维护\" FUNDS=\"" + (10 + i) + ".5\" PAYNO=\"" + payNo + "\"/>")) + "</PAYAPPL>";
        }

        private static string Write(string folder, string name, string content)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            // Written in GB2312 to match the encoding the XML declaration names. The folder is
            // created if missing, and a file of the same name is overwritten.
            File.WriteAllText(path, content, Encoding.GetEncoding("GB2312"));
            return path;
        }

        [Fact]
        public void QueryListsTheReceivedVouchersWithTheirTotalLinesAndTickedTotal()
        {
            ClearManageForm form = OpenAndQuery();
            List<string> applNos = Column(form.fpMainVoucher, Col(form, 1, "APPLNO"));
            Assert.Contains("A9201", applNos);
            Assert.Contains("A9202", applNos);
            // The 合计 panel must equal the SQL sum of detail lines whose voucher has a T_WFDTO row
            // with WFDESCID 243 and STATEID 2431, formatted with group separators in the invariant
            // culture.
            object total = Query("SELECT SUM(d.AMT) FROM T_RPCLEARDETAIL d JOIN T_WFDTO w ON w.BILLID = d.CLEARID AND w.WFDESCID = 243 AND w.STATEID = 2431").Rows[0][0];
            Assert.Equal("合计:" + ((decimal)total).ToString("N", System.Globalization.CultureInfo.InvariantCulture) + "元", form.sbState.Panels[1].Text);

            // Selecting A9201 shows its two lines followed by a sum row with a blank DIREPAYNO and
            // an AMT of 1000.00.
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, "A9201"));
            Assert.Equal(new[] { "ZF9104", "ZF9105", "" }, Column(form.fpDetailVoucher, Col(form, 2, "DIREPAYNO")));
            Assert.Equal("1000.00", form.fpDetailVoucher.ActiveSheet.Cells[2, Col(form, 2, "AMT")].Text);
            // After A9202 is selected, 查询 refreshes the grid and shows the first row's lines.
            // A9202 must therefore be selected again before its single line ZF9106 and the sum row
            // appear.
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, "A9202"));
            Screens.Click(form, "查询"); // shows the first row's lines
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, "A9202"));
            Assert.Equal(new[] { "ZF9106", "" }, Column(form.fpDetailVoucher, Col(form, 2, "DIREPAYNO")));

            // Ticking both gives 1,300.25, so A9202 accounts for 300.25. Ticking A9201 again takes
            // its 1000.00 off, leaving 300.25.
            Tick(form, "A9201");
            Tick(form, "A9202");
            Assert.Equal("选中项合计:1,300.25元", form.sbState.Panels[2].Text);
            Tick(form, "A9201");
            Assert.Equal("选中项合计:300.25元", form.sbState.Panels[2].Text);
            Assert.Empty(Screens.Messages);

            // Finds, among the text boxes nested in the query panel, the one whose Tag column is
            // APPLNO, and enters a number no voucher has.
            form.tlpQuery.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<TextBox>()).Single(t => ((ColumnInfo)t.Tag).DicColumn.ColumnCode == "APPLNO").Text = "ANONE";
            Screens.Click(form, "查询");
            // The empty result is reported in a message box, and the total panel drops to 0.
            Assert.StartsWith("没有查询到数据", Screens.Messages.Single());
            Assert.Equal("合计:0元", form.sbState.Panels[1].Text);
            form.Close();
        }

        [Fact]
        public void AddFromPickedDirectPaymentVouchersSavesTheVoucherWithItsLinesAndACancelledAddLeavesNoRow()
        {
            ClearManageForm form = OpenAndQuery();
            // The row count before, kept to prove that the cancelled add leaves the grid as it
            // was.
            int rows = form.fpMainVoucher.ActiveSheet.RowCount;
            List<string> offered = null;
            string excel = Path.Combine(Path.GetTempPath(), "rp-clear-sources.xls");
            // Deleted first, so the header check below reads a file this run exported.
            File.Delete(excel);
            // Answers only the source-voucher picker. It sets the AGENCYBANK query value to bank
            // item 001 and runs 查询, then ticks ZF9101 and ZF9102 in column 0. Finally it either
            // exports the list and cancels, or confirms. The value cell is the one right of the
            // cell tagged with the AGENCYBANK column.
            Func<Form, bool, bool> pick = (dialog, ok) =>
            {
                ClearSelectSourceVoucherForm picker = dialog as ClearSelectSourceVoucherForm;
                if (picker == null)
                {
                    return false;
                }
                SheetView group = picker.groupVoucherDataGrid.ActiveSheet;
                int bank = Enumerable.Range(0, group.ColumnCount).Single(c => group.Cells[0, c].Tag is ColumnInfo
                    && ((ColumnInfo)group.Cells[0, c].Tag).DicColumn.ColumnCode == "AGENCYBANK") + 1;
                group.Cells[0, bank].Tag = DCServiceFactory.GetDCService().GetSingleElementItem("PROXYBANK", "001");
                group.Cells[0, bank].Text = "[001]农业银行城中支行";
                Screens.Click(picker, "查询");
                // Column 2 of the picker's list holds the offered DIREPAYNOs.
                offered = Column(picker.grdDPCQList, 2);
                for (int r = 0; r < offered.Count; r++)
                {
                    picker.grdDPCQList.ActiveSheet.Cells[r, 0].Value = offered[r] == "ZF9101" || offered[r] == "ZF9102";
                }
                if (!ok)
                {
                    // 另存 opens a save dialog, which is answered with the excel path.
                    Screens.Click(picker, "另存", file => Screens.ChooseFiles(file, excel));
                }
                Screens.Click(picker, ok ? "确定" : "取消");
                return true;
            };

            // The cancelled add must restore the row count and the browse state, and the exported
            // file's first four bytes must match a fixed header.
            Screens.Click(form, "新增", dialog => pick(dialog, false));
            Assert.Equal(rows, form.fpMainVoucher.ActiveSheet.RowCount);
            Assert.Equal("操作状态：浏览", form.sbState.Panels[0].Text);
            Assert.Contains("导出成功!", Screens.Messages);
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(excel).Take(4));

            // Only ZF9101 and ZF9102 may be offered for bank 001, not ZF9103 to ZF9106. Confirming
            // fills the detail grid with the two picked lines plus the sum row.
            Screens.Click(form, "新增", dialog => pick(dialog, true));
            Assert.Contains("ZF9101", offered);
            Assert.Contains("ZF9102", offered);
            Assert.Empty(offered.Intersect(new[] { "ZF9103", "ZF9104", "ZF9105", "ZF9106" }));
            Assert.Equal(new[] { "ZF9101", "ZF9102", "" }, Column(form.fpDetailVoucher, Col(form, 2, "DIREPAYNO")));
            // The new row has no number of its own, so one is typed into the current row before
            // saving.
            form.fpMainVoucher.ActiveSheet.Cells[form.CurRow, Col(form, 1, "APPLNO")].Text = "AC1";
            Screens.Click(form, "保存");

            int clearId = ClearId("AC1");
            // The two picked lines are stored with amounts 1200.00 and 800.50.
            Assert.Equal(new[] { "ZF9101 1200.00", "ZF9102 800.50" }, Lines("AC1"));
            // The new row copied the last one, a voucher on a settlement list (A9202, or AD9212 of the delete test).
            Assert.Equal("", Query("SELECT SETLNO FROM T_RPCLEARVOUCHER WHERE CLEARID = ?", clearId).Rows[0][0].ToString());
            // Saving must create a workflow row with WFDESCID 243 and STATEID 2431. It must also
            // write the new CLEARID back into the main row and into the first two detail rows; the
            // sum row is not checked.
            Assert.Equal(2431, Convert.ToInt32(Query("SELECT STATEID FROM T_WFDTO WHERE WFDESCID = 243 AND BILLID = ?", clearId).Rows[0][0]));
            Assert.Equal(clearId.ToString(), form.fpMainVoucher.ActiveSheet.Cells[form.CurRow, Col(form, 1, "CLEARID")].Text);
            Assert.Equal(new[] { clearId.ToString(), clearId.ToString() }, Column(form.fpDetailVoucher, Col(form, 2, "CLEARID")).Take(2));
            Assert.Equal("操作状态：浏览", form.sbState.Panels[0].Text);
            // its amount, the sum of its lines, in the list and in its print template
            Screens.Click(form, "查询");
            // 2000.50 is 1200.00 plus 800.50. The print template's MAINSQL, with a pm.BILLID
            // filter appended, must give the same amount in its 金额 column.
            Assert.Equal("2000.50", form.fpMainVoucher.ActiveSheet.Cells[Row(form, "AC1"), Col(form, 1, "AMT")].Text);
            string print = (string)Query("SELECT MAINSQL FROM T_PTPRINTTEMPLATE WHERE TEMPLATECODE = 'RP_ClearVoucher'").Rows[0][0];
            Assert.Equal(2000.50m, Query(print + " WHERE pm.BILLID = ?", clearId).Rows[0]["金额"]);
            form.Close();
        }

        [Fact]
        public void DeleteRemovesTheTickedVouchersButRefusesAllWhenOneIsOnASettlementList()
        {
            foreach (int id in new[] { 9211, 9212, 9213 })
            {
                // Seeds AD9211 to AD9213, each with one detail line of 5 and a workflow row. Only
                // AD9212 gets a settlement number, S9212.
                Query("INSERT INTO T_RPCLEARVOUCHER (CLEARID, APPLNO, SETLNO, FUNDTYPE, PAYTYPE, AGENCYBANK) VALUES (?, ?, ?, 1, 12, 1301)", id, "AD" + id, id == 9212 ? "S9212" : null);
                Query("INSERT INTO T_RPCLEARDETAIL (CLEARITEMID, CLEARID, DIREPAYNO, AMT) VALUES (?, ?, 'ZFD', 5)", id, id);
                Query("INSERT INTO T_WFDTO (WFDESCID, BILLID, STATUS, STATEID, OWNER, CALLER, BILLDATE) VALUES (243, ?, 0, 2431, 1, 1, '2026-03-01')", id);
            }
            ClearManageForm form = OpenAndQuery();
            // With AD9212 among the ticked rows, deletion is refused for the whole selection. The
            // message names S9212, and AD9211 keeps both its line and its grid row.
            Tick(form, "AD9211");
            Tick(form, "AD9212");
            Screens.Click(form, "删除");
            Assert.Contains(Screens.Messages, m => m.Contains("已经生成结算清单") && m.Contains("S9212"));
            Assert.Equal(new[] { "ZFD 5.00" }, Lines("AD9211"));
            Assert.NotEqual(-1, Row(form, "AD9211"));

            // Unticks AD9212, leaving only AD9211 ticked.
            Tick(form, "AD9212");
            // the last row, current, deleted with another
            Assert.Equal(form.fpMainVoucher.ActiveSheet.RowCount - 1, Row(form, "AD9213"));
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, "AD9213"));
            Tick(form, "AD9213");
            Screens.Click(form, "删除");
            Assert.Contains("删除成功！", Screens.Messages);
            Assert.Equal(0, ClearId("AD9213"));
            // Once the last row is gone, the current row becomes AD9212, whose one line and the
            // sum row fill the detail grid.
            Assert.Equal(Row(form, "AD9212"), form.fpMainVoucher.ActiveSheet.ActiveRowIndex);
            Assert.Equal(2, form.fpDetailVoucher.ActiveSheet.RowCount); // its line and the sum row
            Assert.Equal(0, ClearId("AD9211"));
            Assert.Empty(Query("SELECT * FROM T_RPCLEARDETAIL WHERE CLEARID = 9211").Rows);
            // The deleted voucher's workflow row is kept, with STATEID changed to 2439.
            Assert.Equal(2439, Convert.ToInt32(Query("SELECT STATEID FROM T_WFDTO WHERE WFDESCID = 243 AND BILLID = 9211").Rows[0][0]));
            Assert.Equal(-1, Row(form, "AD9211"));
            Assert.Equal(new[] { "ZFD 5.00" }, Lines("AD9212"));
            form.Close();
        }

        [Fact]
        public void ImportStoresTheLocalFilesAndRefusesOneNamingAnUnknownPaymentLeavingNothingOfIt()
        {
            // ZF9151 and ZF9152 exist, while the bad file names ZF9151X, which does not.
            DirectPayment(9151, 10.5m);
            DirectPayment(9152, 11.5m);
            string folder = Path.Combine(Path.GetTempPath(), "rp-clear-import");
            string good = Write(folder, "PAI1.xml", ClearFile("AI1", "ZF9151", "ZF9152"));
            string bad = Write(folder, "PAI2.xml", ClearFile("AI2", "ZF9151X"));
            string report = null;
            ClearManageForm form = OpenAndQuery();
            // The ExportForm that reports the import has its single text box read and is then
            // closed. Any other dialog is taken as the file chooser and answered with both paths.
            Screens.Click(form, "导入", dialog =>
            {
                if (dialog is ExportForm)
                {
                    report = dialog.Controls.OfType<TextBox>().Single().Text;
                    dialog.Close();
                    return true;
                }
                return Screens.ChooseFiles(dialog, good, bad);
            });

            // The good file's lines are stored and the bad file leaves no voucher, its missing
            // number named in the report. AI1's listed amount is 10.50 plus 11.50, that is 22.00.
            Assert.Equal(new[] { "ZF9151 10.50", "ZF9152 11.50" }, Lines("AI1"));
            Assert.Equal(0, ClearId("AI2"));
            Assert.Contains("[ZF9151X]已不存在", report);
            Assert.NotEqual(-1, Row(form, "AI1"));
            Assert.Equal("22.00", form.fpMainVoucher.ActiveSheet.Cells[Row(form, "AI1"), Col(form, 1, "AMT")].Text);
            form.Close();
        }

        [Fact]
        public void DownloadReadsTheUnreadFilesOfTheSavedServerAndKeepsItsPasswordEncrypted()
        {
            DirectPayment(9161, 10.5m);
            // PAF1 has a new number, PA9201 repeats the seeded voucher A9201, and QAF2's name does
            // not start with PA. Only PAF1 is expected in the listing.
            string folder = Ftp.Start();
            Write(folder, "PAF1.xml", ClearFile("AF1", "ZF9161"));
            Write(folder, "PA9201.xml", ClearFile("A9201", "ZF9104"));
            Write(folder, "QAF2.xml", ClearFile("AF2", "ZF9161"));
            List<string> listed = null;
            Func<Form, bool> pickServer = dialog =>
            {
                // Selects the first saved server and accepts. The lambda returns true only for the
                // server picker.
                SelectFTPForm servers = dialog as SelectFTPForm;
                if (servers != null)
                {
                    servers.listView1.Items[0].Selected = true;
                    servers.AcceptButton.PerformClick();
                }
                return servers != null;
            };
            Func<Form, bool> answer = dialog =>
            {
                if (!(dialog is ReadClearVoucherForm))
                {
                    return false;
                }
                Control server = Find<Control>(dialog, "ultFTP");
                // The server picker opens from a click on ultFTP, raised through the non-public
                // OnClick; WhileDialogs hands the picker to pickServer.
                Screens.WhileDialogs(pickServer, () => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(server, new object[] { EventArgs.Empty }));
                // Connects, records the listed names, ticks every listed file, saves them and
                // closes the dialog.
                Screens.Click(dialog, "连接");
                ListView files = Find<ListView>(dialog, "lVDownLoad");
                listed = files.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                files.Items.Cast<ListViewItem>().ToList().ForEach(i => i.Checked = true);
                Screens.Click(dialog, "保存");
                Screens.Click(dialog, "关闭");
                return true;
            };
            ClearManageForm form = OpenAndQuery();
            Screens.Click(form, "下载", answer);

            Assert.Contains("PAF1.xml", listed);
            Assert.Empty(listed.Intersect(new[] { "PA9201.xml", "QAF2.xml" }));
            Assert.Equal(new[] { "ZF9161 10.50" }, Lines("AF1"));
            Assert.NotEqual(-1, Row(form, "AF1"));
            Assert.Equal(2431, Convert.ToInt32(Query("SELECT STATEID FROM T_WFDTO WHERE WFDESCID = 243 AND BILLID = ?", ClearId("AF1")).Rows[0][0]));
            // The saved password must be non-empty and differ from the plain FtpPassword. A
            // freshly built form must still show the plain password and the host.
            string saved = AppSetting.GetAppSetingByName("DT_FTP_Down_PWD");
            Assert.NotEqual("", saved);
            Assert.NotEqual(AppParameters.Setting("FtpPassword"), saved);
            using (ReadClearVoucherForm again = new ReadClearVoucherForm())
            {
                Assert.Equal(AppParameters.Setting("FtpPassword"), Find<TextBox>(again, "txtPwd").Text);
                Assert.Equal(AppParameters.Setting("FtpHost"), Find<TextBox>(again, "txtHost").Text);
            }
            form.Close();
        }

        [Fact]
        public void PrintPreviewAndHistoryOfTheChosenVoucher()
        {
            ClearManageForm form = OpenAndQuery();
            // Ticks A9201 so the print and preview tools have a voucher to work on.
            Tick(form, "A9201");
            // Accepts the template chooser with its default choice; the lambda returns false for
            // any other dialog.
            Func<Form, bool> template = dialog =>
            {
                if (!(dialog is ChooseTemplate))
                {
                    return false;
                }
                dialog.AcceptButton.PerformClick();
                return true;
            };
            Screens.Click(form, "打印", template);
            string preview = null;
            // Any dialog other than the template chooser is taken as the preview window; its title
            // is recorded and the window closed.
            Screens.Click(form, "预览", dialog =>
            {
                if (!template(dialog))
                {
                    preview = dialog.Text;
                    dialog.Close();
                }
                return true;
            });
            Assert.Equal("申请划款凭证", preview);

            // 历史 works on the active row, so A9201 is made active here.
            form.fpMainVoucher.ActiveSheet.ActiveRowIndex = Row(form, "A9201");
            List<string> history = null;
            Screens.Click(form, "历史", dialog =>
            {
                if (!(dialog is HistoryForm))
                {
                    return false;
                }
                // Each history entry is read as sub-item 1 followed by sub-item 4, and exactly one
                // entry is expected.
                history = dialog.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + i.SubItems[4].Text).ToList();
                dialog.Close();
                return true;
            });
            Assert.Equal(new[] { "新增已接收" }, history);
            Assert.Empty(Screens.Messages);
            form.Close();
        }
    }
}
