using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.RP.UI.DV;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.RP.Tests
{
    // The direct-payment voucher screens (menus 1004 manage, 1005 receipts, 1006 query) as the launcher opens them.
    public class DVScreenTests
    {
        private static DataTable Query(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
            {
                parameters.Add(new OracleParameter("@P", value is string ? OracleDbType.NVarChar : OracleDbType.Number) { Value = value });
            }
            return DBAccess.ExecuteDataTable(CommandType.Text, sql, parameters, "T");
        }

        private static List<string> Ids(string sql, params object[] values)
        {
            return Query(sql, values).Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).OrderBy(s => s).ToList();
        }

        private static List<string> InState(int state)
        {
            return Ids("SELECT BILLID FROM T_WFDTO WHERE WFDESCID = 241 AND STATEID = ?", state);
        }

        private static int Col(DVManageForm form, string code, int grid = 1)
        {
            return form.RPBaseUIC.RPDataGridStyleUIC.GetFieldVColNo(grid, code);
        }

        private static List<string> Column(DVManageForm form, string code)
        {
            SheetView sheet = form.fpMainVoucher.ActiveSheet;
            return Enumerable.Range(0, sheet.RowCount).Select(r => sheet.Cells[r, Col(form, code)].Text).OrderBy(s => s).ToList();
        }

        private static int Row(DVManageForm form, int id)
        {
            SheetView sheet = form.fpMainVoucher.ActiveSheet;
            return Enumerable.Range(0, sheet.RowCount).Single(r => sheet.Cells[r, Col(form, "DIREPAYID")].Text == id.ToString());
        }

        // What a mouse click on a cell raises (the grid stand-in's own event raisers), message boxes answered.
        private static void Raise(FpSpread grid, string name, params object[] args)
        {
            Screens.WhileDialogs(null, () => typeof(FpSpread).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, args));
        }

        private static void Tick(DVManageForm form, params int[] ids)
        {
            foreach (int id in ids)
            {
                Raise(form.fpMainVoucher, "RaiseCellClick", Row(form, id), 0, false);
            }
        }

        private static void Select(DVManageForm form, int id)
        {
            form.fpMainVoucher.ActiveSheet.ActiveRowIndex = Row(form, id);
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, id));
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        // Clicks the "..." of an editor, answering the picker it opens with the list item whose first column is id.
        private static void Pick(Infragistics.Win.UltraWinEditors.UltraTextEditor editor, string id, bool done = false)
        {
            Screens.WhileDialogs(dialog =>
            {
                ListView list = dialog.Controls.OfType<ListView>().Single();
                list.Items.Cast<ListViewItem>().Single(i => i.Text == id).Selected = true;
                foreach (RadioButton option in All(dialog).OfType<RadioButton>())
                {
                    option.Checked = (option.Text == "已办") == done;
                }
                dialog.AcceptButton.PerformClick();
                return true;
            }, editor.Controls.OfType<Button>().Single().PerformClick);
        }

        // Paid (2412) or receipted (2413) vouchers made for a test, taken out of the workflow again afterwards so that
        // other screens' source pickers do not see them.
        private sealed class DoneVouchers : IDisposable
        {
            public readonly int[] Ids;

            public DoneVouchers(params int[] states)
            {
                Ids = states.Select((s, i) => 52510 + i).ToArray();
                Dispose();
                for (int i = 0; i < states.Length; i++)
                {
                    Query("INSERT INTO T_RPDIREPAYVOUCHER (DIREPAYID, DIREPAYNO, BILLGENTYPE, BDGYEAR, FUNDTYPE, BDGSECTOR, BDGAGENCY, PAYTYPE, AMT, " +
                        "DIGEST, DIREZEROACCOUNT, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, PAYDATE) SELECT ?, ?, '2', '2026', 1, 101, 102, 12, ?, " +
                        "'已支付', 1201, '文华文具商店', '农业银行城中支行', '103100000022', '6228000000002', '2026-12-02' FROM DUAL",
                        Ids[i], "26120200" + i.ToString("00"), 100 * (i + 1));
                    Query("INSERT INTO T_WFDTO VALUES (241, ?, 1, ?, 1, 1, '2026-12-02')", Ids[i], states[i]);
                }
            }

            public void Dispose()
            {
                Query("DELETE FROM T_WFDTO WHERE WFDESCID = 241 AND BILLID BETWEEN 52510 AND 52519");
                Query("DELETE FROM T_RPDIREPAYVOUCHER WHERE DIREPAYID BETWEEN 52510 AND 52519");
            }
        }

        [Fact]
        public void QueryListsPendingAndDoneVouchersWithDetailsAndTotals()
        {
            using (new DoneVouchers(2412, 2412))
            {
                DVManageForm form = (DVManageForm)Screens.Open(1004);
                Screens.Click(form, "查询");
                Assert.Equal(InState(2411), Column(form, "DIREPAYID"));
                decimal total = Convert.ToDecimal(Query("SELECT SUM(v.AMT) FROM T_RPDIREPAYVOUCHER v, T_WFDTO w WHERE w.WFDESCID = 241 AND w.BILLID = v.DIREPAYID AND w.STATEID = 2411").Rows[0][0]);
                Assert.Equal("合计数：" + total.ToString("N", CultureInfo.InvariantCulture) + "元", form.sbState.Panels[1].Text);

                Select(form, 52501);
                Assert.Equal(new[] { "500.00", "700.00" }, Enumerable.Range(0, form.fpDetailVoucher.ActiveSheet.RowCount)
                    .Select(r => form.fpDetailVoucher.ActiveSheet.Cells[r, Col(form, "AMT", 2)].Text).OrderBy(s => s));
                Assert.Equal("[30201]办公费", form.fpDetailVoucher.ActiveSheet.Cells[0, Col(form, "EXPECONOMIC", 2)].Text);
                Select(form, 52502);
                Assert.Equal(0, form.fpDetailVoucher.ActiveSheet.RowCount);
                Assert.Equal("手动", form.fpMainVoucher.ActiveSheet.Cells[Row(form, 52502), Col(form, "BILLGENTYPE")].Text);

                Tick(form, 52501, 52502);
                Assert.Equal("选中项合计：2,000.00元", form.sbState.Panels[2].Text);
                Tick(form, 52501);
                Assert.Equal("选中项合计：800.00元", form.sbState.Panels[2].Text);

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
            using (new DoneVouchers(2412, 2413))
            {
                DVManageForm form = (DVManageForm)Screens.Open(1006);
                form.startdateText.DateTime = new DateTime(2026, 12, 1);
                form.enddateText.DateTime = new DateTime(2026, 12, 2);
                Screens.Click(form, "查询");
                Assert.Equal(new[] { "52501", "52510", "52511" }, Column(form, "DIREPAYID"));
                Assert.Equal("合计数：1,500.00元", form.sbState.Panels[1].Text);
                Assert.Equal(2, form.fpDetailVoucher.ActiveSheet.RowCount);

                Pick(form.txtStatus, "364", true);
                Screens.Click(form, "查询");
                Assert.Equal(new[] { "52510" }, Column(form, "DIREPAYID"));
                Pick(form.txtStatus, "364");
                Screens.Click(form, "查询");
                Assert.Equal(new[] { "52501" }, Column(form, "DIREPAYID"));

                Pick(form.txtStatus, "0");
                form.enddateText.DateTime = new DateTime(2026, 12, 3);
                Pick(form.txtUser, "2");
                Screens.Click(form, "查询");
                Assert.Equal(new[] { "52502" }, Column(form, "DIREPAYID"));
                Assert.Empty(Screens.Messages);

                List<string> shown = new List<string>();
                Func<Form, bool> answer = dialog =>
                {
                    shown.Add(dialog.Text);
                    Button ok = All(dialog).OfType<Button>().FirstOrDefault(b => b.Name == "btnOK");
                    if (ok != null)
                    {
                        ok.PerformClick();
                    }
                    else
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
    }
}
