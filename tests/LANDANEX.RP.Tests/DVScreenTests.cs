/*
 * Drives the direct-payment voucher screens end to end with xUnit facts. Each fact opens a screen
 * through Screens.Open and presses its toolbar buttons with Screens.Click, answering any dialogs
 * that come up. It then checks the grids, the status bar and the rows written to
 * T_RPDIREPAYVOUCHER, T_RPDIREPAYDETAIL and T_WFDTO. Private helpers turn voucher ids into grid
 * rows through the column layout that RPDataGridStyleUIC reports, raise grid events by reflection
 * and reply to pickers and message boxes. Vouchers seeds ids from 52510 and deletes that range
 * again, while facts that create vouchers compare against the LastId taken beforehand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.DC;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.RP.UI.DV;
using LANDANEX.RP.UI.DV.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.RP.Tests
{
    // The direct-payment voucher screens (menus 1004 manage, 1005 receipts, 1006 query) as the launcher opens them.
    public class DVScreenTests
    {
        /// <summary>
        /// Runs any SQL statement, whether a query, an INSERT or a DELETE, and returns its result
        /// as a DataTable named "T". Callers that only change rows ignore the table.
        /// </summary>
        private static DataTable Query(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
            {
                // Each value becomes one parameter, in the order given, to fill the SQL's ?
                // markers. All of them share the name "@P". Strings are bound as NVarChar and
                // every other type as Number.
                parameters.Add(new OracleParameter("@P", value is string ? OracleDbType.NVarChar : OracleDbType.Number) { Value = value });
            }
            return DBAccess.ExecuteDataTable(CommandType.Text, sql, parameters, "T");
        }

        private static List<string> Ids(string sql, params object[] values)
        {
            // Takes the first column of each row and sorts it, so the list can be compared with
            // Column() regardless of query or grid order. Convert.ToString turns a DBNull into "".
            return Query(sql, values).Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).OrderBy(s => s).ToList();
        }

        private static List<string> InState(int state)
        {
            // Lists the vouchers of workflow 241 that sit in the given state; for example,
            // InState(2411) gives the pending ones, which the manage screen lists by default.
            return Ids("SELECT BILLID FROM T_WFDTO WHERE WFDESCID = 241 AND STATEID = ?", state);
        }

        private static int Col(DVManageForm form, string code, int grid = 1)
        {
            // Asks the form's grid style which visual column holds the field code. Grid 1 is used
            // for fpMainVoucher and grid 2 for fpDetailVoucher columns in the facts below.
            return form.RPBaseUIC.RPDataGridStyleUIC.GetFieldVColNo(grid, code);
        }

        private static List<string> Column(DVManageForm form, string code)
        {
            SheetView sheet = form.fpMainVoucher.ActiveSheet;
            // Reads that column's text in every row and sorts it, so the result can be matched
            // against InState or a fixed list of ids.
            return Enumerable.Range(0, sheet.RowCount).Select(r => sheet.Cells[r, Col(form, code)].Text).OrderBy(s => s).ToList();
        }

        private static int Row(DVManageForm form, int id)
        {
            SheetView sheet = form.fpMainVoucher.ActiveSheet;
            // Single fails the test right here if the voucher is not listed, or is listed twice.
            return Enumerable.Range(0, sheet.RowCount).Single(r => sheet.Cells[r, Col(form, "DIREPAYID")].Text == id.ToString());
        }

        // What a mouse click on a cell raises (the grid stand-in's own event raisers), message boxes answered.
        private static void Raise(FpSpread grid, string name, params object[] args)
        {
            // The name must match a non-public instance method of FpSpread, and args must fit its
            // parameters; if no method has that name, GetMethod returns null and the Invoke
            // throws.
            Screens.WhileDialogs(null, () => typeof(FpSpread).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, args));
        }

        private static void Tick(DVManageForm form, params int[] ids)
        {
            foreach (int id in ids)
            {
                // Clicks column 0 of each voucher's row. Clicking a ticked row again unticks it:
                // after ticking 52501 and 52502 the selection totals 2,000.00, and ticking 52501
                // again leaves 800.00.
                Raise(form.fpMainVoucher, "RaiseCellClick", Row(form, id), 0, false);
            }
        }

        private static void Select(DVManageForm form, int id)
        {
            // The active row is set before SelectionChanged is raised, so the form reads the right
            // voucher when it refills the detail grid.
            form.fpMainVoucher.ActiveSheet.ActiveRowIndex = Row(form, id);
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, id));
        }

        // Answers a list picker: chooses the item whose first column is id (and, on the status picker, waiting or done).
        private static bool Choose(Form dialog, string id, bool done = false)
        {
            // A dialog without exactly one ListView is not a list picker. Returning false leaves
            // it for WhileDialogs to handle otherwise, though two lists would make SingleOrDefault
            // throw.
            ListView list = Screens.All(dialog).OfType<ListView>().SingleOrDefault();
            if (list == null)
            {
                return false;
            }
            foreach (ListViewItem item in list.Items)
            {
                // Every item is set, so earlier selections are cleared. A null id selects nothing,
                // which the query fact uses to confirm with no status chosen.
                item.Selected = item.Text == id;
            }
            foreach (RadioButton option in Screens.All(dialog).OfType<RadioButton>())
            {
                // Each radio captioned "已办" is checked when done is true, and each of the others
                // when it is false.
                option.Checked = (option.Text == "已办") == done;
            }
            dialog.AcceptButton.PerformClick();
            return true;
        }

        private static void Pick(Infragistics.Win.UltraWinEditors.UltraTextEditor editor, string id, bool done = false)
        {
            // The editor's only Button child opens the picker, and Choose answers it.
            Screens.WhileDialogs(dialog => Choose(dialog, id, done), editor.Controls.OfType<Button>().Single().PerformClick);
        }

        private static void Tool(Form form, string caption)
        {
            Screens.FindTool(form, caption).PerformClick();
        }

        // Answers the source-voucher picker (once it is up, so that its message boxes are answered too): chooses the
        // source type, lets fill set it up, then confirms.
        private static Func<Form, bool> Picker(string sourceType, Action<DVSelectSourceVoucherForm> fill)
        {
            // The returned handler claims only DVSelectSourceVoucherForm dialogs. Any other dialog
            // yields false so that another reply can take it.
            return dialog =>
            {
                DVSelectSourceVoucherForm picker = dialog as DVSelectSourceVoucherForm;
                if (picker == null)
                {
                    return false;
                }
                picker.BeginInvoke((Action)(() =>
                {
                    // Cast<RadioButton> needs every control in pnlSumSourceType to be a
                    // RadioButton, and Single throws unless exactly one has the caption.
                    picker.pnlSumSourceType.Controls.Cast<RadioButton>().Single(o => o.Text == sourceType).Checked = true;
                    fill(picker);
                    Tool(picker, "确认");
                }));
                return true;
            };
        }

        private static Cell GroupCell(DVSelectSourceVoucherForm picker, DVManageForm form, string code)
        {
            int row, col;
            // Looks the field up in layout 3 of the group grid, which yields both a row and a
            // column instead of a single column number.
            form.RPBaseUIC.RPDataGridStyleUIC.GetFieldVColNo(picker.groupVoucherDataGrid, code, 3, out row, out col);
            return picker.groupVoucherDataGrid.ActiveSheet.Cells[row, col];
        }

        private static void SetGroupValue(DVSelectSourceVoucherForm picker, DVManageForm form, string code, string text, object tag)
        {
            // Text is what the grid shows and Tag carries the chosen ElementItem; passing "" and
            // null clears a value, as the add fact does with the fund type.
            GroupCell(picker, form, code).Text = text;
            GroupCell(picker, form, code).Tag = tag;
        }

        private static int LastId()
        {
            // Returns the highest voucher id below 9000, or 0 when there is none, thanks to NVL.
            // Facts take it before creating vouchers and then pass it to Added.
            return Convert.ToInt32(Query("SELECT NVL(MAX(DIREPAYID), 0) FROM T_RPDIREPAYVOUCHER WHERE DIREPAYID < 9000").Rows[0][0]);
        }

        // The vouchers saved after the one numbered after, with their state and number of lines.
        private static DataTable Added(int after)
        {
            // The LEFT JOIN keeps a voucher that has no workflow row, giving it a null STATEID. N
            // counts its detail lines, and rows come out in id order.
            return Query("SELECT v.DIREPAYID, v.DIREPAYNO, v.AMT, v.DIGEST, v.RECIACCOUNT, v.PAYNAME, w.STATEID, (SELECT COUNT(*) FROM T_RPDIREPAYDETAIL d " +
                "WHERE d.DIREPAYID = v.DIREPAYID) N FROM T_RPDIREPAYVOUCHER v LEFT JOIN T_WFDTO w ON w.WFDESCID = 241 AND w.BILLID = v.DIREPAYID " +
                "WHERE v.DIREPAYID > ? AND v.DIREPAYID < 9000 ORDER BY v.DIREPAYID", after);
        }

        // Vouchers 52510.. made for a test in the given states (2411 pending, 2412 paid, 2413 receipted), 100, 200, ...
        // each, the one at clearingIndex in a clearing quota; taken out again afterwards, so that other screens' source
        // pickers do not see them.
        private sealed class Vouchers : IDisposable
        {
            /// <summary>
            /// Ids[i] is 52510 + i, one id for each requested state.
            /// </summary>
            public readonly int[] Ids;

            public Vouchers(int[] states, int clearingIndex = -1)
            {
                // For example, states { 2412, 2413 } give ids 52510 and 52511.
                Ids = states.Select((s, i) => 52510 + i).ToArray();
                // Clearing the whole id range first means the inserts never meet rows left behind
                // with these ids.
                Dispose();
                for (int i = 0; i < states.Length; i++)
                {
                    // Voucher i gets amount 100 * (i + 1) and number No(i), plus fixed payee
                    // fields; so index 2 is 300, which the export fact reads back as "300.00".
                    Query("INSERT INTO T_RPDIREPAYVOUCHER (DIREPAYID, DIREPAYNO, BILLGENTYPE, BDGYEAR, FUNDTYPE, BDGSECTOR, BDGAGENCY, PAYTYPE, AMT, " +
                        "DIGEST, DIREZEROACCOUNT, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, PAYDATE, FILLDATE) SELECT ?, ?, '2', '2026', 1, 101, 102, 12, ?, " +
                        "'测试凭证', 1201, '文华文具商店', '农业银行城中支行', '103100000022', '6228000000002', '2026-12-02', '2026-12-02' FROM DUAL",
                        Ids[i], No(i), 100 * (i + 1));
                    // Columns are filled by position, with no column list. The second value is 0
                    // for state 2411 and 1 for any other state, and the last value is the workflow
                    // date the query fact filters on.
                    Query("INSERT INTO T_WFDTO VALUES (241, ?, ?, ?, 1, 1, '2025-12-02')", Ids[i], states[i] == 2411 ? 0 : 1, states[i]);
                }
                if (clearingIndex >= 0)
                {
                    // The quota row carries the number of the voucher at clearingIndex. This is
                    // what the receipt fact expects to be named together with quota 261202000099.
                    Query("INSERT INTO T_RPDIREPAYQUNT (DPCQID, BILLID, BILLSEQ, DPCQNO, DIREPAYNO, AMT) VALUES (52590, 52590, 1, '261202000099', ?, 100)", No(clearingIndex));
                }
            }

            public static string No(int index)
            {
                // Pads the index to two digits; for example, No(3) is "2612020003", ten characters
                // in all.
                return "26120200" + index.ToString("00");
            }

            public void Dispose()
            {
                // Deletes by fixed ranges, whatever count was made, so every voucher 52510 to
                // 52519 and quota 52590 go.
                Query("DELETE FROM T_WFDTO WHERE WFDESCID = 241 AND BILLID BETWEEN 52510 AND 52519");
                Query("DELETE FROM T_RPDIREPAYVOUCHER WHERE DIREPAYID BETWEEN 52510 AND 52519");
                Query("DELETE FROM T_RPDIREPAYQUNT WHERE DPCQID = 52590");
            }
        }

        // Answers the message box that says text with the named button.
        private static Func<Form, bool> Reply(string text, string button)
        {
            // Screens.MessageText yields null for a dialog that is not a message box, so such
            // dialogs are passed over.
            return dialog =>
            {
                string shown = Screens.MessageText(dialog);
                if (shown == null || !shown.Contains(text))
                {
                    return false;
                }
                // Single throws unless exactly one button has that caption, for example "No" or
                // "Cancel".
                Screens.All(dialog).OfType<Button>().Single(b => b.Text == button).PerformClick();
                return true;
            };
        }

        private static List<int> States(params int[] ids)
        {
            // Returns the states in the order of the ids given, not sorted. Stored throws when a
            // voucher or its workflow row is missing.
            return ids.Select(id => Convert.ToInt32(Stored(id)["STATEID"])).ToList();
        }

        // Answers Mono's folder browser with this folder.
        private static bool ChooseFolder(Form dialog, string folder)
        {
            const BindingFlags hidden = BindingFlags.Instance | BindingFlags.NonPublic;
            // The dialog's non-public "owner" field leads back to the FolderBrowserDialog; any
            // dialog without it yields false.
            FieldInfo owner = dialog.GetType().GetField("owner", hidden);
            FolderBrowserDialog browser = owner == null ? null : owner.GetValue(dialog) as FolderBrowserDialog;
            if (browser == null)
            {
                return false;
            }
            // Writes the browser's private selectedPath so that it reports this folder, then sets
            // DialogResult to OK, which ends the modal dialog.
            typeof(FolderBrowserDialog).GetField("selectedPath", hidden).SetValue(browser, folder);
            dialog.DialogResult = DialogResult.OK;
            return true;
        }

        private static DataRow Stored(int id)
        {
            // The inner join returns only vouchers that have a workflow row, and Rows[0] throws
            // when there is none.
            return Query("SELECT v.*, w.STATEID FROM T_RPDIREPAYVOUCHER v JOIN T_WFDTO w ON w.WFDESCID = 241 AND w.BILLID = v.DIREPAYID WHERE v.DIREPAYID = ?", id).Rows[0];
        }

        [Fact]
        public void QueryListsPendingAndDoneVouchersWithDetailsAndTotals()
        {
            // Seeds paid vouchers 52510 (100) and 52511 (200), so the done list must show them
            // while the pending list must not.
            using (new Vouchers(new[] { 2412, 2412 }))
            {
                DVManageForm form = (DVManageForm)Screens.Open(1004);
                Screens.Click(form, "查询");
                Assert.Equal(InState(2411), Column(form, "DIREPAYID"));
                decimal total = Convert.ToDecimal(Query("SELECT SUM(v.AMT) FROM T_RPDIREPAYVOUCHER v, T_WFDTO w WHERE w.WFDESCID = 241 AND w.BILLID = v.DIREPAYID AND w.STATEID = 2411").Rows[0][0]);
                // The expected text formats the pending total with "N" in the invariant culture;
                // for example, 1500 gives "合计数：1,500.00元".
                Assert.Equal("合计数：" + total.ToString("N", CultureInfo.InvariantCulture) + "元", form.sbState.Panels[1].Text);

                // Voucher 52501 is expected with two lines of 500.00 and 700.00, and 52502 with
                // none.
                Select(form, 52501);
                Assert.Equal(new[] { "500.00", "700.00" }, Enumerable.Range(0, form.fpDetailVoucher.ActiveSheet.RowCount)
                    .Select(r => form.fpDetailVoucher.ActiveSheet.Cells[r, Col(form, "AMT", 2)].Text).OrderBy(s => s));
                Assert.Equal("[30201]办公费", form.fpDetailVoucher.ActiveSheet.Cells[0, Col(form, "EXPECONOMIC", 2)].Text);
                Screens.Click(form, "查询"); // shows the first row's lines
                Select(form, 52501);
                Assert.Equal(2, form.fpDetailVoucher.ActiveSheet.RowCount);
                Select(form, 52502);
                Assert.Equal(0, form.fpDetailVoucher.ActiveSheet.RowCount);
                Assert.Equal("手动", form.fpMainVoucher.ActiveSheet.Cells[Row(form, 52502), Col(form, "BILLGENTYPE")].Text);
                // an element column with no value is blank
                Assert.Equal("", form.fpMainVoucher.ActiveSheet.Cells[Row(form, 52501), Col(form, "AGENCYBANK")].Text);

                Tick(form, 52501, 52502);
                // 52501's lines make 1,200.00, so both ticked give 2,000.00, and unticking 52501
                // leaves 52502's 800.00.
                Assert.Equal("选中项合计：2,000.00元", form.sbState.Panels[2].Text);
                Tick(form, 52501);
                Assert.Equal("选中项合计：800.00元", form.sbState.Panels[2].Text);

                // Switching to done vouchers and querying again must list exactly the state-2412
                // vouchers, the seeded 52511 among them.
                form.optDoneVoucher.PerformClick();
                Screens.Click(form, "查询");
                Assert.Equal(InState(2412), Column(form, "DIREPAYID"));
                Assert.Contains("52511", Column(form, "DIREPAYID"));
                form.Close();
            }
        }
        [Fact]
        public void QueryModeFiltersByStatusDatesAndUserThenPreviewsAndPrints()
        {
            using (new Vouchers(new[] { 2412, 2413 }))
            {
                // Menu 1006 opens the same form in its query mode.
                DVManageForm form = (DVManageForm)Screens.Open(1006);
                form.startdateText.DateTime = new DateTime(2025, 12, 1);
                form.enddateText.DateTime = new DateTime(2025, 12, 2);
                Screens.Click(form, "查询");
                // Only vouchers whose workflow date falls in 1 to 2 December 2025 are listed. The
                // total 1,500.00 is 52501's 1,200 plus the seeded 100 and 200.
                Assert.Equal(new[] { "52501", "52510", "52511" }, Column(form, "DIREPAYID"));
                Assert.Equal("合计数：1,500.00元", form.sbState.Panels[1].Text);
                // The detail grid already holds two lines without any row being selected.
                Assert.Equal(2, form.fpDetailVoucher.ActiveSheet.RowCount);

                // Status "364" picked as done leaves only the paid 52510, and picked as waiting
                // leaves only 52501.
                Pick(form.txtStatus, "364", true);
                Screens.Click(form, "查询");
                Assert.Equal(new[] { "52510" }, Column(form, "DIREPAYID"));
                Pick(form.txtStatus, "364");
                Screens.Click(form, "查询");
                Assert.Equal(new[] { "52501" }, Column(form, "DIREPAYID"));
                // confirmed with no status selected: all statuses again
                Pick(form.txtStatus, null);
                Screens.Click(form, "查询");
                Assert.Equal(new[] { "52501", "52510", "52511" }, Column(form, "DIREPAYID"));

                // Status "0", the end date moved to 3 December and user "2" together leave only
                // 52502.
                Pick(form.txtStatus, "0");
                form.enddateText.DateTime = new DateTime(2025, 12, 3);
                Pick(form.txtUser, "2");
                Screens.Click(form, "查询");
                Assert.Equal(new[] { "52502" }, Column(form, "DIREPAYID"));
                Assert.Empty(Screens.Messages);

                List<string> shown = new List<string>();
                // Records the caption of every dialog. A format chooser is answered with format 0
                // and anything else is closed, and since the handler always returns true, no
                // dialog stays open.
                Func<Form, bool> answer = dialog =>
                {
                    shown.Add(dialog.Text);
                    if (!Screens.ChooseFormat(dialog, 0))
                    {
                        dialog.Close();
                    }
                    return true;
                };
                Screens.Click(form, "预览", answer);
                Screens.Click(form, "打印", answer);
                Assert.Empty(Screens.Messages);
                Assert.Contains("直接支付凭证", shown);
                form.Close();
            }
        }
        [Fact]
        public void AddFromPaymentApplicationsGroupsByTheChosenElementsAndSavesNumberedVouchersWithLines()
        {
            // Vouchers saved by this fact are found afterwards as ids above this one.
            int before = LastId();
            DVManageForm form = (DVManageForm)Screens.Open(1004);
            Screens.Click(form, "查询");
            SheetView sheet = form.fpMainVoucher.ActiveSheet;
            int listed = sheet.RowCount;
            // Kept to check later that adding a batch leaves the existing rows' pay dates alone.
            string listedPayDate = sheet.Cells[Row(form, 52501), Col(form, "PAYDATE")].Text;
            int staleRows = -1;
            // In the picker, this filters by fund type item 2, records the row count, clears the
            // filter, queries again, selects all rows and groups by EXPECONOMIC.
            Action<DVSelectSourceVoucherForm> byEconomic = picker =>
            {
                picker.optYTLY_YT.Checked = true;
                Tool(picker, "查询");
                SetGroupValue(picker, form, "FUNDTYPE", "基金", DCServiceFactory.GetDCService().GetSingleElementItem("FUNDTYPE", 2));
                Tool(picker, "查询");
                staleRows = picker.grdSourceVoucherMain.ActiveSheet.RowCount;
                SetGroupValue(picker, form, "FUNDTYPE", "", null);
                Tool(picker, "查询");
                Tool(picker, "全选");
                ((CheckBox)picker.pnlSumElement.Controls["chkEXPECONOMIC"]).Checked = true;
            };
            Screens.Click(form, "新增", Picker("支付申请", byEconomic));
            // No source rows match fund type item 2.
            Assert.Equal(0, staleRows);
            // Grouping by the chosen elements adds four new vouchers, appended after the rows that
            // were listed.
            Assert.Equal(listed + 4, sheet.RowCount);
            // Changing the first new voucher's amount to 1.00 makes it differ from its lines' sum,
            // so the save is refused and nothing reaches the database.
            sheet.Cells[listed, Col(form, "AMT")].Text = "1.00";
            Screens.Click(form, "保存");
            Assert.Contains("凭证明细的金额合计值与凭证主单的金额值不相等", Screens.Messages.Last());
            Assert.Equal(0, Added(before).Rows.Count);
            // Cancelling removes the appended vouchers again.
            Screens.Click(form, "取消");
            Assert.Equal(listed, sheet.RowCount);

            // The same choices without EXPECONOMIC grouping give three vouchers.
            Screens.Click(form, "新增", Picker("支付申请", picker =>
            {
                byEconomic(picker);
                ((CheckBox)picker.pnlSumElement.Controls["chkEXPECONOMIC"]).Checked = false;
            }));
            Assert.Equal(listedPayDate, sheet.Cells[Row(form, 52501), Col(form, "PAYDATE")].Text);
            Screens.Click(form, "保存");
            Assert.Contains("确定要放弃新增的单据吗？", Screens.Messages);
            Assert.DoesNotContain(Screens.Messages, m => m.Contains("错误"));
            DataTable added = Added(before);
            // Each entry is amount/payee account/digest/line count; the 35000.00 voucher is made
            // of two source lines.
            Assert.Equal(new[] { "20000.00/6200000000003/培训差旅款/1", "30000.00/6200000000002/设备采购款/1", "35000.00/6200000000001/校舍维护款/2" },
                added.Rows.Cast<DataRow>().Select(r => string.Format(CultureInfo.InvariantCulture, "{0:0.00}/{1}/{2}/{3}", r["AMT"], r["RECIACCOUNT"], r["DIGEST"], r["N"])).OrderBy(s => s));
            Assert.All(added.Rows.Cast<DataRow>(), r => Assert.Equal(10, r["DIREPAYNO"].ToString().Length));
            Assert.All(added.Rows.Cast<DataRow>(), r => Assert.Equal(2411m, r["STATEID"]));
            Assert.All(added.Rows.Cast<DataRow>(), r => Assert.Equal("教育局", r["PAYNAME"]));
            // The numbers saved in the database equal the ones shown in the three new grid rows
            // starting at row listed.
            Assert.Equal(added.Rows.Cast<DataRow>().Select(r => r["DIREPAYNO"].ToString()).OrderBy(s => s),
                Enumerable.Range(listed, 3).Select(r => sheet.Cells[r, Col(form, "DIREPAYNO")].Text).OrderBy(s => s));
            form.Close();
        }
        [Fact]
        public void ManualVoucherWithAnEntryTemplate()
        {
            int before = LastId();
            DVManageForm form = (DVManageForm)Screens.Open(1004);
            IDCService dc = DCServiceFactory.GetDCService();
            string[] restored = null;
            int enterMovesTo = -1;
            bool renaming = false;
            // Answers three kinds of dialog: the template-name box, the template list and, failing
            // those, the source picker.
            Func<Form, bool> answer = dialog =>
            {
                RPTemplate template = dialog as RPTemplate;
                if (template != null)
                {
                    // While renaming, the name is left empty, which the messages later show was
                    // refused with "请输入模板名称！".
                    template.txtName.Text = renaming ? "" : "直接支付模板";
                    template.AcceptButton.PerformClick();
                    return true;
                }
                RPTemplateMaintain templates = dialog as RPTemplateMaintain;
                if (templates != null)
                {
                    SheetView list = templates.grdTemplate.ActiveSheet;
                    // Finds the row of the saved template by name; Single fails if it is missing
                    // or saved twice.
                    Func<int> saved = () => Enumerable.Range(0, list.RowCount).Single(r => list.Cells[r, 0].Text == "直接支付模板");
                    // a rename to an empty name is refused and the name stays
                    list.ActiveRowIndex = saved();
                    // The flag is set only for the duration of the "修改" press, so only the name
                    // box it opens gets the empty name.
                    renaming = true;
                    Tool(templates, "修改");
                    renaming = false;
                    list.ActiveRowIndex = saved();
                    // Loads the selected template back into the picker.
                    Tool(templates, "导入");
                    return true;
                }
                return Picker("手工输入", picker =>
                {
                    // Switches the source type away to "支付申请" and back to "手工输入" before filling in
                    // the manual entry.
                    picker.pnlSumSourceType.Controls.Cast<RadioButton>().Single(o => o.Text == "支付申请").Checked = true;
                    picker.pnlSumSourceType.Controls.Cast<RadioButton>().Single(o => o.Text == "手工输入").Checked = true;
                    picker.groupVoucherDataGrid.ActiveSheet.SetActiveCell(0, 1);
                    // Enter pressed in cell (0, 1) must move the active cell to column 3, which is
                    // checked after the picker closes.
                    Raise(picker.groupVoucherDataGrid, "RaiseKeyPress", new KeyPressEventArgs('\r'));
                    enterMovesTo = picker.groupVoucherDataGrid.ActiveSheet.ActiveColumnIndex;
                    // Each triple holds the group field, the element set the item is looked up in,
                    // and the item id.
                    foreach (string[] value in new[] { new[] { "FUNDTYPE", "FUNDTYPE", "1" }, new[] { "BDGAGENCY", "UNITINFO", "103" },
                        new[] { "DIREZEROACCOUNT", "DIREBANK", "1202" } })
                    {
                        ElementItem item = dc.GetSingleElementItem(value[1], int.Parse(value[2]));
                        SetGroupValue(picker, form, value[0], item.ElemnetItemName, item);
                    }
                    // The template is saved with amount 666.60. The amount and agency are then
                    // cleared, and importing the template must bring them back along with the
                    // payee and digest.
                    SetGroupValue(picker, form, "AMT", "666.60", null);
                    Tool(picker, "保存模板");
                    SetGroupValue(picker, form, "AMT", "", null);
                    SetGroupValue(picker, form, "BDGAGENCY", "", null);
                    Tool(picker, "导入模板");
                    restored = new[] { GroupCell(picker, form, "AMT").Text, GroupCell(picker, form, "BDGAGENCY").Text,
                        GroupCell(picker, form, "RECINAME").Text, GroupCell(picker, form, "PAYBANKNAME").Text, GroupCell(picker, form, "DIGEST").Text };
                })(dialog);
            };
            Screens.Click(form, "新增", answer);
            Assert.Equal(3, enterMovesTo);
            Assert.Equal(new[] { "666.60", "第二中学", "华信办公设备有限公司", "农业银行城西支行", "办公用品采购" }, restored);
            Screens.Click(form, "保存");
            Assert.DoesNotContain(Screens.Messages, m => m.Contains("错误"));
            DataRow stored = Added(before).Rows.Cast<DataRow>().Single();
            // The saved voucher keeps 666.6, is pending (2411) and has no lines; N is a long
            // because it comes from COUNT(*).
            Assert.Equal(new object[] { 666.6m, "6222000000001", 2411m, 0L }, new[] { stored["AMT"], stored["RECIACCOUNT"], stored["STATEID"], stored["N"] });
            Assert.Equal(1, Convert.ToInt32(Query("SELECT COUNT(*) FROM T_RPDIREPAYVOUCHER WHERE DIREPAYID = ? AND BILLGENTYPE = '2' AND BDGAGENCY = 103 AND DIREZEROACCOUNT = 1202 " +
                "AND DIREPAYNO IS NOT NULL", stored["DIREPAYID"]).Rows[0][0]));
            Assert.Contains("保存模板成功！", Screens.Messages);
            Assert.Contains("请输入模板名称！", Screens.Messages);
            Assert.DoesNotContain("更新模板成功！", Screens.Messages);
            form.Close();
        }
        [Fact]
        public void ModifyCancelDeletePayAndCancelPayment()
        {
            // Seeds four pending vouchers, 52510 to 52513.
            using (new Vouchers(new[] { 2411, 2411, 2411, 2411 }))
            {
                DVManageForm form = (DVManageForm)Screens.Open(1004);
                Screens.Click(form, "查询");
                SheetView sheet = form.fpMainVoucher.ActiveSheet;
                sheet.ActiveRowIndex = Row(form, 52510);
                Screens.Click(form, "修改");
                sheet.Cells[Row(form, 52510), Col(form, "DIGEST")].Text = "已修改";
                sheet.Cells[Row(form, 52510), Col(form, "AMT")].Text = "150.00";
                // a query declined while modifying leaves the payer account filled in from a changed zero-balance account
                Screens.Click(form, "查询", Reply("放弃修改", "No"));
                // Tag is set before Text so the cell holds the account item 1202 together with its
                // caption.
                sheet.Cells[Row(form, 52510), Col(form, "DIREZEROACCOUNT")].Tag = DCServiceFactory.GetDCService().GetSingleElementItem("DIREBANK", 1202);
                sheet.Cells[Row(form, 52510), Col(form, "DIREZEROACCOUNT")].Text = "[002]卫生局零余额账户";
                Screens.Click(form, "保存");
                // After the save the digest and amount are changed, the payee is unchanged, the
                // state is still 2411, and the payer bank is filled in.
                Assert.Equal(new object[] { "已修改", 150m, "文华文具商店", 2411, "农业银行城西支行" },
                    new[] { Stored(52510)["DIGEST"], Stored(52510)["AMT"], Stored(52510)["RECINAME"], States(52510)[0], Stored(52510)["PAYBANKNAME"] });

                // Reads the visible cells of row 52510 from column 1 on, leaving out the tick
                // column 0.
                Func<string[]> shown = () => Enumerable.Range(1, sheet.ColumnCount - 1).Where(c => sheet.Columns[c].Visible).Select(c => sheet.Cells[Row(form, 52510), c].Text).ToArray();
                string[] beforeModify = shown();
                Screens.Click(form, "修改");
                sheet.Cells[Row(form, 52510), Col(form, "DIGEST")].Text = "不要了";
                // Cancelling a modification must restore every shown cell and leave the database
                // row as it was.
                Screens.Click(form, "取消");
                Assert.Equal(beforeModify, shown());
                Assert.Equal("已修改", Stored(52510)["DIGEST"]);

                Tick(form, 52511);
                // Replying Cancel to the delete question keeps the voucher pending; the next,
                // unanswered delete moves it to state 2419 and takes it off the list.
                Screens.Click(form, "删除", Reply("确定要删除", "Cancel"));
                Assert.Equal(2411, States(52511)[0]);
                Screens.Click(form, "删除");
                Assert.Equal(new[] { 2411, 2419 }, States(52510, 52511));
                Assert.DoesNotContain("52511", Column(form, "DIREPAYID"));

                Tick(form, 52510, 52512);
                // Paying the two ticked vouchers moves them to 2412 and off the pending list.
                Screens.Click(form, "支付");
                Assert.Equal(new[] { 2412, 2412 }, States(52510, 52512));
                Assert.DoesNotContain("52510", Column(form, "DIREPAYID"));

                form.optDoneVoucher.PerformClick();
                Screens.Click(form, "查询");
                Tick(form, 52510);
                // On the done list, paying and deleting are refused with the two messages checked
                // below, while cancelling payment returns 52510 to 2411.
                Screens.Click(form, "支付");
                Screens.Click(form, "删除");
                Screens.Click(form, "取消支付");
                Assert.Equal(new[] { 2411, 2412 }, States(52510, 52512));
                Assert.Equal(new[] { "已支付的直接支付凭证不能支付！", "查询已支付的直接支付凭证不能删除！" }, Screens.Messages.Where(m => m.Contains("不能")));
                Assert.DoesNotContain(Screens.Messages, m => m.Contains("错误"));

                form.optUndoVoucher.PerformClick();
                Screens.Click(form, "查询");
                sheet.ActiveRowIndex = Row(form, 52513);
                Screens.Click(form, "修改");
                // The row is deleted behind the form while it is being modified, so the save must
                // report that the update failed.
                Query("DELETE FROM T_RPDIREPAYVOUCHER WHERE DIREPAYID = 52513");
                Screens.Click(form, "保存");
                Assert.Contains("更新单据失败！", Screens.Messages.Last());
                // Closing inside WhileDialogs answers the message boxes that closing with an
                // unsaved modification brings up.
                Screens.WhileDialogs(null, form.Close);
            }
        }

        [Fact]
        public void ReceiptImportAndItsCancelRefusedOnceAClearingQuotaUsesTheVoucher()
        {
            // Seeds two paid and two receipted vouchers; the clearing quota names 52513, the one
            // at index 3.
            using (Vouchers made = new Vouchers(new[] { 2412, 2412, 2413, 2413 }, 3))
            {
                DVManageForm form = (DVManageForm)Screens.Open(1005);
                Screens.Click(form, "查询");
                Tick(form, 52510, 52511);
                // Importing receipts for the ticked vouchers moves both to 2413.
                Screens.Click(form, "导入回单");
                Assert.Equal(new[] { 2413, 2413 }, States(52510, 52511));

                form.optDoneVoucher.PerformClick();
                Screens.Click(form, "查询");
                Tick(form, 52513);
                // The cancel is refused for 52513, with a message naming its number and the quota
                // that uses it.
                Screens.Click(form, "取消导入回单");
                Assert.Contains(Screens.Messages, m => m.Contains("[" + Vouchers.No(3) + "]") && m.Contains("已经生成了直接支付清算额度 [261202000099]"));
                Tick(form, 52513, 52512);
                Screens.Click(form, "取消导入回单");
                // Afterwards only 52512 is back at 2412, and 52513 is still receipted.
                Assert.Equal(new[] { 2413, 2413, 2412, 2413 }, States(made.Ids));
                form.Close();
            }
        }

        [Fact]
        public void ChangeThePayeeAccountOfADoneVoucher()
        {
            using (new Vouchers(new[] { 2412 }))
            {
                DVManageForm form = (DVManageForm)Screens.Open(1004);
                form.optDoneVoucher.PerformClick();
                Screens.Click(form, "查询");
                form.fpMainVoucher.ActiveSheet.ActiveRowIndex = Row(form, 52510);
                Screens.Click(form, "修改收款账户", dialog =>
                {
                    DVModifyAccount account = dialog as DVModifyAccount;
                    if (account != null)
                    {
                        // The dialog opens showing the seeded payee account.
                        Assert.Equal("6228000000002", account.txtAccountNo.Text);
                        // Posting the steps lets the account dialog finish showing before its
                        // account-name picker is opened and answered with "001".
                        account.BeginInvoke((Action)(() =>
                        {
                            Screens.WhileDialogs(picker => Choose(picker, "001"), account.ultAccountName.Controls.OfType<Button>().Single().PerformClick);
                            account.AcceptButton.PerformClick();
                        }));
                        return true;
                    }
                    return false;
                });
                DataRow stored = Stored(52510);
                // All four payee fields are replaced by those of the chosen account.
                Assert.Equal(new object[] { "华信办公设备有限公司", "工商银行高新支行", "102100000021", "6222000000001" },
                    new[] { stored["RECINAME"], stored["RECIBANKNAME"], stored["RECIBANKNO"], stored["RECIACCOUNT"] });
                Assert.Equal("6222000000001", form.fpMainVoucher.ActiveSheet.Cells[Row(form, 52510), Col(form, "RECIACCOUNT")].Text);
                Assert.Contains("保存收款账户信息成功！", Screens.Messages);
                form.Close();
            }
        }
        [Fact]
        public void ExportTheTickedVouchersAsOneXmlFileEach()
        {
            using (new Vouchers(new[] { 2412, 2412, 2412 }))
            {
                string folder = Screens.TempFolder("dv-export");
                DVManageForm form = (DVManageForm)Screens.Open(1004);
                form.optDoneVoucher.PerformClick();
                Screens.Click(form, "查询");
                Tick(form, 52510, 52512);
                // The folder browser is answered with the temp folder, and the question that
                // follows is answered with No.
                Screens.Click(form, "导出文件", dialog => ChooseFolder(dialog, folder) || Reply("是否打开导出目录", "No")(dialog));
                Assert.Equal(new[] { "导出操作已成功完成。是否打开导出目录？" }, Screens.Messages);
                // Exactly one file per ticked voucher is written, named after its number; the
                // unticked 52511 gets none.
                Assert.Equal(new[] { Vouchers.No(0) + ".xml", Vouchers.No(2) + ".xml" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(s => s));
                XmlDocument xml = new XmlDocument();
                xml.Load(Path.Combine(folder, Vouchers.No(2) + ".xml"));
                // The root element carries the voucher number and its amount, 300.00 for index 2.
                Assert.Equal(new[] { Vouchers.No(2), "300.00", "文华文具商店", "第一中学", "01" },
                    new[] { "PAYNO", "FUNDS", "RECIUNITNAME", "UNITNAME", "FUNDCLASSCODE" }.Select(a => xml.DocumentElement.GetAttribute(a)));
                form.Close();
            }
        }

        // A sheet of the import layout: BDGSECTOR, FUNDTYPE, BDGAGENCY, EXPFUNC, EXPECONOMIC codes in columns 0, 2, 4, 6, 8,
        // the amount in 10, year, payee and payer in 11-19, digest 20, fund source 21, notice number 23; row 1 is a title.
        private static string Workbook(params object[] amounts)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("凭证");
            // Row 0 holds the title, and data rows start at row index 1.
            sheet.CreateRow(0).CreateCell(0).SetCellValue("直接支付凭证");
            for (int i = 0; i < amounts.Length; i++)
            {
                IRow row = sheet.CreateRow(i + 1);
                // There are 24 cells per row; the null at index 10 is never written, because the
                // amount takes its place.
                string[] texts = { "101", "", "01", "", "101001", "", "2050201", "", "30201", "", null, "2026", "文华文具商店", "农业银行城中支行",
                    "103100000022", "6228000000002", "教育局", "农业银行城中支行", "103100000031", "9550000000001", "导入" + i, "01", "", "TZ" + i };
                for (int c = 0; c < texts.Length; c++)
                {
                    if (c != 10)
                    {
                        row.CreateCell(c).SetCellValue(texts[c]);
                    }
                    else if (amounts[i] is double)
                    {
                        // A double gives a numeric cell and a string a text cell; any other type
                        // makes the cast throw.
                        row.CreateCell(c).SetCellValue((double)amounts[i]);
                    }
                    else
                    {
                        row.CreateCell(c).SetCellValue((string)amounts[i]);
                    }
                }
            }
            // Every call writes to the same path, replacing the previous workbook.
            string file = Path.Combine(Screens.TempFolder("dv-import"), "vouchers.xls");
            using (FileStream stream = File.Create(file))
            {
                book.Write(stream);
            }
            return file;
        }

        private static void Import(DVManageForm form, string file, int from, int to)
        {
            // Answers only the ImportForm; its fields are filled and the import run once it is
            // showing, and it is then closed.
            Screens.Click(form, "导入", dialog =>
            {
                ImportForm import = dialog as ImportForm;
                if (import == null)
                {
                    return false;
                }
                import.BeginInvoke((Action)(() =>
                {
                    import.txtPath.Text = file;
                    import.numStartRow.Value = from;
                    import.numEndRow.Value = to;
                    import.btnImport.PerformClick();
                    import.Close();
                }));
                return true;
            });
        }

        [Fact]
        public void ImportVouchersFromAnXlsFileAndStartTheirWorkflow()
        {
            int before = LastId();
            DVManageForm form = (DVManageForm)Screens.Open(1004);
            // Rows 2 to 3 take the first two data rows, the title counting as row 1, so 999.0 is
            // not imported.
            Import(form, Workbook(120.5, 300.0, 999.0), 2, 3);
            DataTable added = Added(before);
            Assert.Equal(new[] { "120.50/导入0/TZ0", "300.00/导入1/TZ1" }, added.Rows.Cast<DataRow>().Select(r => string.Format(CultureInfo.InvariantCulture,
                "{0:0.00}/{1}/{2}", r["AMT"], r["DIGEST"], Stored(Convert.ToInt32(r["DIREPAYID"]))["T01"])));
            Assert.All(added.Rows.Cast<DataRow>(), r => Assert.Equal(2411m, r["STATEID"]));
            Assert.All(added.Rows.Cast<DataRow>(), r => Assert.Equal(10, r["DIREPAYNO"].ToString().Length));
            DataRow stored = Stored(Convert.ToInt32(added.Rows[0]["DIREPAYID"]));
            // The codes from the sheet are saved as the numbers listed, with manual generation
            // type "2" and both accounts from the sheet.
            Assert.Equal(new object[] { "2", 101m, 1m, 102m, 301m, 401m, 1101m, "6228000000002", "9550000000001" }, new[] { stored["BILLGENTYPE"],
                stored["BDGSECTOR"], stored["FUNDTYPE"], stored["BDGAGENCY"], stored["EXPFUNC"], stored["EXPECONOMIC"], stored["E06"], stored["RECIACCOUNT"], stored["PAYACCOUNT"] });
            Assert.Contains("导入成功 2行数据！\r\n\r\n请执行查询操作查看已导入数据。", Screens.Messages);

            before = LastId();
            // The text "12元" in the amount column of the second data row fails the whole import,
            // so neither 10.0 nor 30.0 is saved.
            Import(form, Workbook(10.0, "12元", 30.0), 2, 4);
            Assert.Equal(0, Added(before).Rows.Count);
            Assert.Contains(Screens.Messages, m => m.StartsWith("导入时出现错误！"));
            form.Close();
        }

        // The top left of what is drawn on a page (its dark pixels).
        private static System.Drawing.Point Ink(System.Drawing.Bitmap page)
        {
            // Starts at int.MaxValue, so a page with no dark pixel in the scanned area returns
            // that point unchanged.
            System.Drawing.Point ink = new System.Drawing.Point(int.MaxValue, int.MaxValue);
            // Only the top-left 500 by 300 pixels are scanned, so the page must be at least that
            // large. X and Y are minimised separately, so the result need not be a dark pixel
            // itself.
            for (int y = 0; y < 300; y++)
            {
                for (int x = 0; x < 500; x++)
                {
                    if (page.GetPixel(x, y).GetBrightness() < 0.5f)
                    {
                        ink = new System.Drawing.Point(Math.Min(ink.X, x), Math.Min(ink.Y, y));
                    }
                }
            }
            return ink;
        }

        [Fact]
        public void PrintOffsetSetMovesThePagesOfThatFormatAndKeepsTheOffsets()
        {
            DVManageForm form = (DVManageForm)Screens.Open(1004);
            Screens.Click(form, "查询");
            Tick(form, 52501);
            decimal[] shown = null;
            // Sets the offsets and returns where ink starts on the preview. A dialog without
            // NumericUpDowns is the format chooser, and the values shown are recorded before new
            // ones are typed.
            Func<decimal, decimal, System.Drawing.Point> setAndPreview = (right, down) =>
            {
                Screens.Click(form, "打印微调", dialog =>
                {
                    NumericUpDown[] offsets = Screens.All(dialog).OfType<NumericUpDown>().ToArray();
                    if (offsets.Length == 0)
                    {
                        return Screens.ChooseFormat(dialog, 0);
                    }
                    shown = offsets.Select(o => o.Value).ToArray();
                    offsets[0].Value = right;
                    offsets[1].Value = down;
                    dialog.AcceptButton.PerformClick();
                    return true;
                });
                System.Drawing.Bitmap page = null;
                // If a dialog is not a format chooser, the page is captured from it; a null page
                // would make Ink throw.
                Screens.Click(form, "预览", dialog => Screens.ChooseFormat(dialog, 0) || (page = Screens.PreviewPage(dialog)) != null);
                return Ink(page);
            };
            System.Drawing.Point start = setAndPreview(0, 0);
            System.Drawing.Point moved = setAndPreview(10, 5);
            // 10 and 5 mm at the page images' 100 dots an inch, read back from the user's settings when asked again
            Assert.InRange(moved.X - start.X, 39, 40);
            // 10 mm is 39.4 dots and 5 mm is 19.7 dots, which gives the ranges allowed here.
            Assert.InRange(moved.Y - start.Y, 19, 20);
            // A third round reads back 10 and 5 from the second, then resets the offsets to 0 and
            // 0.
            setAndPreview(0, 0);
            Assert.Equal(new[] { 10m, 5m }, shown);
            form.Close();
        }

        [Fact]
        public void HistoryAndSaveTheGridAsExcel()
        {
            using (new Vouchers(new[] { 2411 }))
            {
                DVManageForm form = (DVManageForm)Screens.Open(1004);
                Screens.Click(form, "查询");
                Tick(form, 52510);
                // The voucher is paid first so its history has an entry to show.
                Screens.Click(form, "支付");
                form.optDoneVoucher.PerformClick();
                Screens.Click(form, "查询");
                form.fpMainVoucher.ActiveSheet.ActiveRowIndex = Row(form, 52510);
                string[] history = null;
                Screens.Click(form, "历史", dialog =>
                {
                    // Takes columns 1 and 4 of each history item, joined by a slash.
                    history = Screens.All(dialog).OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "/" + i.SubItems[4].Text).ToArray();
                    dialog.Close();
                    return true;
                });
                Assert.Equal(new[] { "支付/已支付" }, history);

                string file = Path.Combine(Screens.TempFolder("dv-excel"), "list.xls");
                Screens.Click(form, "另存", dialog => Screens.ChooseFiles(dialog, file));
                ISheet sheet = new HSSFWorkbook(File.OpenRead(file)).GetSheetAt(0);
                // The saved sheet has one row per grid row and no header row, and grid column
                // numbers address the same cells.
                Assert.Equal(form.fpMainVoucher.ActiveSheet.RowCount, sheet.LastRowNum + 1);
                Assert.Contains(Vouchers.No(0), Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => sheet.GetRow(r).GetCell(Col(form, "DIREPAYNO")).StringCellValue));
                // a file that cannot be written is reported, not passed over
                Screens.Messages.Clear();
                Screens.Click(form, "另存", dialog => Screens.ChooseFiles(dialog, "/proc/list.xls"));
                Assert.StartsWith("另存为Excel文件出错！", Screens.Messages.Single());
                form.Close();
            }
        }
    }
}
