/*
 * Drives the payment-order forms through the Screens helper. Screens opens a form by menu id and
 * clicks toolbar tools by caption. It offers each dialog raised during a click to a Func<Form,
 * bool>, which returns true when it has handled that form. Screens.Messages holds the message-box
 * texts shown so far. The assertions compare grid cells and status-bar panels with rows read
 * straight from the database through Query, and they locate grid columns by field code rather than
 * by index. Several tests insert, change or delete rows, and most assertions name the seeded
 * vouchers 90001 to 90006.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.DC;
using LANDANEX.RP.DAL;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.PV.Forms;
using Raltetec.Tools.DAC;
using Xunit;

namespace LANDANEX.RP.Tests
{
    // The payment-order screens (menus 1001 manage, 1002 query, 1003 check-up) as the launcher opens them.
    public class PVScreenTests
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
            // Gives the first column of each row as text, sorted with the default string comparer,
            // so it can be compared with Column's equally sorted grid texts whatever the row
            // order.
            return Query(sql, values).Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).OrderBy(s => s).ToList();
        }

        private static int Col(PVManageForm form, string code)
        {
            // Field set 1 is the main-voucher grid's; the detail grid's EXPECONOMIC lookup below
            // passes 2.
            return form.RPBaseUIC.RPDataGridStyleUIC.GetFieldVColNo(1, code);
        }

        private static SheetView Main(PVManageForm form)
        {
            return form.fpMainVoucher.ActiveSheet;
        }

        private static List<string> Column(PVManageForm form, string code)
        {
            // Gives every row's text in that field's column, sorted like Ids so that the two lists
            // line up.
            return Enumerable.Range(0, Main(form).RowCount).Select(r => Main(form).Cells[r, Col(form, code)].Text).OrderBy(s => s).ToList();
        }

        private static int Row(PVManageForm form, int targPayId)
        {
            // Single throws when the id is missing or shown twice, so a voucher absent from the
            // grid fails the test at this point.
            return Enumerable.Range(0, Main(form).RowCount).Single(r => Main(form).Cells[r, Col(form, "TARGPAYID")].Text == targPayId.ToString());
        }

        // What a mouse click on a cell raises (the grid stand-in's own event raisers).
        private static void Raise(FpSpread grid, string name, params object[] args)
        {
            // The method is found by name among non-public instance methods; args must match its
            // parameters, or Invoke throws.
            typeof(FpSpread).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, args);
        }

        private static void Tick(PVManageForm form, int targPayId)
        {
            // Clicks column 0 of the voucher's row; a second click on the same voucher removes its
            // tick again, as the totals test relies on.
            Raise(form.fpMainVoucher, "RaiseCellClick", Row(form, targPayId), 0, false);
        }

        private static void Tool(Form form, string caption)
        {
            // Clicks the tool without any dialog callback; it is used for tools inside dialogs
            // that a callback is already working in.
            Screens.FindTool(form, caption).PerformClick();
        }

        private static void SetGroupValue(PVSelectSourceVoucherForm dialog, PVManageForm form, string code, string text, object tag)
        {
            int row, col;
            // GetFieldVColNo, with 3 as the field-set argument, returns the field's cell in the
            // picker's group grid through the two out parameters.
            form.RPBaseUIC.RPDataGridStyleUIC.GetFieldVColNo(dialog.groupVoucherDataGrid, code, 3, out row, out col);
            dialog.groupVoucherDataGrid.ActiveSheet.Cells[row, col].Text = text;
            // The Tag carries the chosen ElementItem for element fields; plain text fields such as
            // AMT or DIREPAYNO pass null.
            dialog.groupVoucherDataGrid.ActiveSheet.Cells[row, col].Tag = tag;
        }

        // Answers the source-voucher picker: chooses the source type, lets fill set conditions, queries, ticks all and confirms.
        private static Func<Form, bool> PickSources(PVManageForm form, string sourceType, Action<PVSelectSourceVoucherForm> fill)
        {
            // The returned callback returns false for any other dialog, which leaves that dialog
            // to other handling.
            return dialog =>
            {
                PVSelectSourceVoucherForm picker = dialog as PVSelectSourceVoucherForm;
                if (picker == null)
                {
                    return false;
                }
                // after the timer's tick, so that the message boxes these raise are answered by its next ticks
                picker.BeginInvoke(new MethodInvoker(delegate
                {
                    // Single throws when no radio button carries that caption, so a mistyped
                    // source type fails here.
                    picker.pnlSumSourceType.Controls.Cast<RadioButton>().Single(o => o.Text == sourceType).Checked = true;
                    if (fill != null)
                    {
                        fill(picker);
                    }
                    Tool(picker, "查询");
                    Tool(picker, "全选");
                    Tool(picker, "确认");
                    // If 确认 left the picker open, 取消 closes it, so the picker is closed once these
                    // steps finish.
                    if (picker.Visible)
                    {
                        Tool(picker, "取消");
                    }
                }));
                // True marks the picker as handled, although its steps only run once the queued
                // delegate executes.
                return true;
            };
        }

        private static Action<PVSelectSourceVoucherForm> PlanType(PVManageForm form, int itemId)
        {
            // The plan-type item is looked up once, when the filler is built, and not each time
            // the picker runs.
            ElementItem item = DCServiceFactory.GetDCService().GetSingleElementItem("PLANTYPE", itemId);
            return picker => SetGroupValue(picker, form, "PLANTYPE", item.ElemnetItemName, item);
        }

        [Fact]
        public void QueryListsPendingAndDoneVouchersWithDetailsAndTheTickedTotal()
        {
            PVManageForm form = (PVManageForm)Screens.Open(1001);
            Assert.False(Screens.FindTool(form, "设计模板").IsOnOverflow); // the form opens as wide as its toolbar
            Screens.Click(form, "查询");
            // The pending list must show exactly the workflow-240 bills in state 2401.
            Assert.Equal(Ids("SELECT BILLID FROM T_WFDTO WHERE WFDESCID = 240 AND STATEID = 2401"), Column(form, "TARGPAYID"));
            decimal total = Convert.ToDecimal(Query("SELECT SUM(v.AMT) FROM T_RPTARGPAYVOUCHER v, T_WFDTO w WHERE w.BILLID = v.TARGPAYID AND w.STATEID = 2401").Rows[0][0]);
            // Panel 1 shows the grand total formatted with "N" in the invariant culture, which
            // gives thousands commas and two decimals; 31500.5 appears as 31,500.50.
            Assert.Equal("合计数：" + total.ToString("N", CultureInfo.InvariantCulture) + "元", form.sbState.Panels[1].Text);

            // Selecting 90001, then 90002, then 90001 again checks that the detail grid follows
            // the selection: 90002 has no lines and 90001 has two.
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 90001));
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 90002));
            Assert.Equal(0, form.fpDetailVoucher.ActiveSheet.RowCount);
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 90001));
            Assert.Equal(2, form.fpDetailVoucher.ActiveSheet.RowCount);
            Assert.Equal("[30201]办公费", form.fpDetailVoucher.ActiveSheet.Cells[0, form.RPBaseUIC.RPDataGridStyleUIC.GetFieldVColNo(2, "EXPECONOMIC")].Text);
            Assert.Equal("手工录入", form.fpMainVoucher.ActiveSheet.Cells[Row(form, 90002), Col(form, "BILLGENTYPE")].Text);
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 90002));
            Screens.Click(form, "查询"); // shows the first row's lines
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 90002));
            Assert.Equal(0, form.fpDetailVoucher.ActiveSheet.RowCount);

            // Ticking 90001 and 90002 gives 31,500.50; unticking 90001 leaves 1,500.50, so 90001
            // adds 30,000.00 and 90002 adds 1,500.50.
            Tick(form, 90001);
            Tick(form, 90002);
            Assert.Equal("选中项合计：31,500.50元", form.sbState.Panels[2].Text);
            Tick(form, 90001);
            Assert.Equal("选中项合计：1,500.50元", form.sbState.Panels[2].Text);

            form.optDoneVoucher.PerformClick();
            Screens.Click(form, "查询");
            Assert.Equal(Ids("SELECT BILLID FROM T_WFDTO WHERE WFDESCID = 240 AND STATEID = 2402"), Column(form, "TARGPAYID"));
            // After the requery the first done voucher's lines are shown, and it has one line.
            Assert.Equal(1, form.fpDetailVoucher.ActiveSheet.RowCount);
            form.Close();

            // Menu 1002 opens the same form class as a query screen, and the done voucher 90003
            // appears there with its one line.
            PVManageForm query = (PVManageForm)Screens.Open(1002);
            Screens.Click(query, "查询");
            Assert.Contains("90003", Column(query, "TARGPAYID"));
            Raise(query.fpMainVoucher, "RaiseSelectionChanged", Row(query, 90003));
            Assert.Equal(1, query.fpDetailVoucher.ActiveSheet.RowCount);
            Screens.Click(query, "查询"); // shows the first row's lines
            Raise(query.fpMainVoucher, "RaiseSelectionChanged", Row(query, 90003));
            Assert.Equal(1, query.fpDetailVoucher.ActiveSheet.RowCount);
            query.Close();
        }

        [Fact]
        public void AddFromEachSourceTypeGroupsByTheChosenElementsAndSavesNumberedVouchersWithTheirLines()
        {
            // Adds a direct-payment voucher of 700 with lines of 500 and 200 under different
            // economic subjects, which is the source for the last case.
            Query("INSERT INTO T_RPDIREPAYVOUCHER (DIREPAYID, DIREPAYNO, PAYTYPE, FUNDTYPE, BDGSECTOR, BDGAGENCY, AMT, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, BILLGENTYPE) " +
                "VALUES (95001, 'ZZ95001', 12, 1, 101, 102, 700, '华信办公设备有限公司', '工商银行高新支行', '102100000021', '6222000000001', '1')");
            Query("INSERT INTO T_RPDIREPAYDETAIL (DIREPAYITEMID, DIREPAYID, FUNDTYPE, BDGAGENCY, EXPFUNC, EXPECONOMIC, PROGRAMNAME, AMT) " +
                "VALUES (95011, 95001, 1, 102, 301, 403, '办公设备', 500), (95012, 95001, 1, 102, 301, 401, '办公用品', 200)");
            // the direct-payment voucher leaves the paid list again at the end, for the other screens' pickers
            Query("INSERT INTO T_WFDTO (WFDESCID, BILLID, STATUS, STATEID, OWNER, CALLER, BILLDATE) VALUES (241, 95001, 1, 2412, 1, 1, '2026-01-20')");
            PVManageForm form = (PVManageForm)Screens.Open(1001);
            // source type, its generation type, the plan type to query (the direct-payment voucher: its number, and grouped
            // by economic subject as well as by payee account), the vouchers expected as "amount/lines"
            var cases = new[]
            {
                new { Type = "预算用款计划", Gen = "1", Plan = 18, Expected = new[] { "20000.00/1", "35000.00/2" } },
                new { Type = "资金用款计划", Gen = "2", Plan = 18, Expected = new[] { "20000.00/1", "30000.00/1" } },
                new { Type = "拨款单", Gen = "3", Plan = 19, Expected = new[] { "30000.00/1" } },
                new { Type = "结算清单", Gen = "4", Plan = 18, Expected = new[] { "20000.00/1", "30000.00/1" } },
                new { Type = "直接支付凭证", Gen = "5", Plan = 0, Expected = new[] { "200.00/1", "500.00/1" } }
            };
            try
            {
                // Each case adds vouchers from one source type and saves them, then reads back
                // that generation type's vouchers below id 90000, so the seeded ones stay out of
                // the result.
                foreach (var each in cases)
                {
                    Action<PVSelectSourceVoucherForm> fill = PlanType(form, each.Plan);
                    // Plan 0 marks the direct-payment case: it queries by voucher number and also
                    // groups by economic subject, so the 700 splits into vouchers of 200 and 500.
                    if (each.Plan == 0)
                    {
                        fill = picker =>
                        {
                            SetGroupValue(picker, form, "DIREPAYNO", "ZZ95001", null);
                            ((CheckBox)picker.pnlSumElement.Controls["chkEXPECONOMIC"]).Checked = true;
                        };
                    }
                    Screens.Click(form, "新增", PickSources(form, each.Type, fill));
                    Screens.Click(form, "保存");
                    DataTable stored = Query("SELECT v.TARGPAYNO, v.AMT, (SELECT COUNT(*) FROM T_RPTARGPAYDETAIL d WHERE d.TARGPAYID = v.TARGPAYID) N, w.STATEID " +
                        "FROM T_RPTARGPAYVOUCHER v LEFT JOIN T_WFDTO w ON w.BILLID = v.TARGPAYID AND w.WFDESCID = 240 WHERE v.BILLGENTYPE = ? AND v.TARGPAYID < 90000 ORDER BY v.AMT", each.Gen);
                    Assert.Equal(each.Expected, stored.Rows.Cast<DataRow>().Select(r => string.Format(CultureInfo.InvariantCulture, "{0:0.00}/{1}", r["AMT"], r["N"])).ToArray());
                    Assert.All(stored.Rows.Cast<DataRow>(), r => Assert.Equal(12, r["TARGPAYNO"].ToString().Length));
                    Assert.All(stored.Rows.Cast<DataRow>(), r => Assert.Equal(2401m, r["STATEID"]));
                }
            }
            finally
            {
                // The finally block removes the workflow row even when an assertion in the loop
                // fails, because the other screens' pickers share this database.
                Query("DELETE FROM T_WFDTO WHERE WFDESCID = 241 AND BILLID = 95001");
            }
            // No message shown during the five saves may contain 错误.
            Assert.DoesNotContain(Screens.Messages, m => m.Contains("错误"));

            // a source query that finds nothing empties the list it found before
            int left = -1;
            // The first query fills the source list; a second query limited to fund type 2 must
            // leave it empty.
            Screens.Click(form, "新增", dialog =>
            {
                PVSelectSourceVoucherForm picker = dialog as PVSelectSourceVoucherForm;
                picker?.BeginInvoke(new MethodInvoker(delegate
                {
                    picker.pnlSumSourceType.Controls.Cast<RadioButton>().Single(o => o.Text == "预算用款计划").Checked = true;
                    Tool(picker, "查询");
                    ElementItem fund = DCServiceFactory.GetDCService().GetSingleElementItem("FUNDTYPE", 2);
                    SetGroupValue(picker, form, "FUNDTYPE", fund.ElemnetItemName, fund);
                    Tool(picker, "查询");
                    // left starts at -1, so if this delegate never ran, the assertion fails
                    // instead of passing with a stale 0.
                    left = picker.grdSourceVoucherMain.ActiveSheet.RowCount;
                    Tool(picker, "取消");
                }));
                return picker != null;
            });
            Assert.Equal(0, left);
            form.Close();
        }

        private static DataRow Stored(int targPayId)
        {
            // Rows[0] throws when no voucher has this id.
            return Query("SELECT v.*, w.STATEID FROM T_RPTARGPAYVOUCHER v LEFT JOIN T_WFDTO w ON w.BILLID = v.TARGPAYID AND w.WFDESCID = 240 WHERE v.TARGPAYID = ?", targPayId).Rows[0];
        }

        // Answers a message box whose text contains part with the button of this caption.
        private static bool Answer(Form dialog, string part, string button)
        {
            // MessageText returns null for forms that are not message boxes, and such forms are
            // declined.
            string text = Screens.MessageText(dialog);
            if (text == null || !text.Contains(part))
            {
                return false;
            }
            // Single throws unless exactly one button carries the caption.
            dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            return true;
        }

        [Fact]
        public void ManualVoucherWithAnEntryTemplateAndAUnitAccountCodeAdjustment()
        {
            // another user's public template whose content holds a type that a template never holds
            System.IO.MemoryStream foreign = new System.IO.MemoryStream();
            // The FieldTag is a System.Version, which is why loading this template later produces
            // the "模板内容中含有不能载入的类型" message that is asserted below.
            new BinaryFormatter().Serialize(foreign, new List<RPSelectSourceCellData> { new RPSelectSourceCellData { Fieldname = "RECINAME", FieldText = "外来", FieldTag = new Version(1, 0) } });
            new RPOraBaseDAL().InsertTemplate(new RPTemplateDTO { TEMPLATENAME = "外来模板", TEMPLATETYPE = 0, ISPUBLIC = "是", CREATEUSER = 2, TEMPLATECONTENT = foreign.ToArray() });
            // loading names the template row that the maintain dialog picks; the picker changes it
            // between its two imports.
            string loading = "手工拨款模板";
            PVManageForm form = (PVManageForm)Screens.Open(1001);
            IDCService dc = DCServiceFactory.GetDCService();
            Func<Form, bool> answer = dialog =>
            {
                PVSelectSourceVoucherForm picker = dialog as PVSelectSourceVoucherForm;
                if (picker != null)
                {
                    picker.BeginInvoke(new MethodInvoker(delegate
                    {
                        picker.pnlSumSourceType.Controls.Cast<RadioButton>().Single(o => o.Text == "手工输入").Checked = true;
                        // Each triple gives the group field, the element set to look the item up
                        // in, and the item id.
                        foreach (string[] value in new[] { new[] { "FUNDTYPE", "FUNDTYPE", "1" }, new[] { "BDGAGENCY", "UNITINFO", "102" },
                            new[] { "PAYTYPE", "PAYTYPE", "12" }, new[] { "PAYNAME", "LIQUBANK", "501" } })
                        {
                            ElementItem item = dc.GetSingleElementItem(value[1], int.Parse(value[2]));
                            SetGroupValue(picker, form, value[0], item.ElemnetItemName, item);
                        }
                        SetGroupValue(picker, form, "AMT", "888.00", null);
                        SetGroupValue(picker, form, "RECINAME", "人民医院", null);
                        SetGroupValue(picker, form, "RECIACCOUNT", "6200000000002", null);
                        // The template is saved with the amount and account filled in; both are
                        // then cleared, so the stored 888 and account number show that the import
                        // restored them.
                        Tool(picker, "保存模板");
                        SetGroupValue(picker, form, "AMT", "", null);
                        SetGroupValue(picker, form, "RECIACCOUNT", "", null);
                        // After the own template is imported, loading switches to the foreign
                        // template, whose import fails with a message and leaves the loaded values
                        // in place.
                        Tool(picker, "导入模板");
                        loading = "外来模板";
                        Tool(picker, "导入模板");
                        Tool(picker, "调整单位账户");
                        Tool(picker, "确认");
                    }));
                    return true;
                }
                LANDANEX.RP.UI.BasicForm.RPTemplate template = dialog as LANDANEX.RP.UI.BasicForm.RPTemplate;
                if (template != null)
                {
                    // The name dialog raised by 保存模板 receives the template name and is confirmed
                    // with its first button.
                    template.txtName.Text = "手工拨款模板";
                    Screens.FirstButton(template).PerformClick();
                    return true;
                }
                LANDANEX.RP.UI.BasicForm.RPTemplateMaintain templates = dialog as LANDANEX.RP.UI.BasicForm.RPTemplateMaintain;
                if (templates != null)
                {
                    SheetView list = templates.grdTemplate.ActiveSheet;
                    list.ActiveRowIndex = Enumerable.Range(0, list.RowCount).Single(r => list.Cells[r, 0].Text == loading);
                    Tool(templates, "导入");
                    return true;
                }
                AdjustUnitAccount accounts = dialog as AdjustUnitAccount;
                if (accounts != null)
                {
                    accounts.BeginInvoke(new MethodInvoker(delegate
                    {
                        SheetView grid = accounts.grdAccount.ActiveSheet;
                        // The row whose column 6 holds 702 is the account being edited.
                        grid.ActiveRowIndex = Enumerable.Range(0, grid.RowCount).Single(r => Convert.ToString(grid.Cells[r, 6].Value) == "702");
                        Tool(accounts, "修改");
                        // An empty code and then 001 are refused with the two messages asserted
                        // below; 009 is saved, so accounts 701 and 702 end with codes 001 and 009.
                        grid.Cells[accounts.currentRow, 0].Value = null;
                        Tool(accounts, "保存");
                        grid.Cells[accounts.currentRow, 0].Value = "001";
                        Tool(accounts, "保存");
                        grid.Cells[accounts.currentRow, 0].Value = "009";
                        Tool(accounts, "保存");
                        Tool(accounts, "关闭");
                    }));
                    return true;
                }
                return false;
            };
            Screens.Click(form, "新增", answer);
            Screens.Click(form, "保存");

            // The newly saved voucher is read through the grid's last row.
            DataRow stored = Stored(int.Parse(Main(form).Cells[Main(form).RowCount - 1, Col(form, "TARGPAYID")].Text));
            Assert.Equal("0", stored["BILLGENTYPE"]);
            Assert.Equal(2401m, stored["STATEID"]);
            Assert.Equal(888m, stored["AMT"]);
            Assert.Equal("6200000000002", stored["RECIACCOUNT"]);
            Assert.Equal("人民医院", stored["RECINAME"]);
            Assert.Contains(Screens.Messages, m => m.Contains("模板内容中含有不能载入的类型"));
            Assert.Equal("001", stored["PAYNAME"]);
            Assert.Equal("中国人民银行国库处", stored["PAYBANKNAME"]);
            Assert.Equal(12, stored["TARGPAYNO"].ToString().Length);
            Assert.Contains("保存模板成功！", Screens.Messages);
            Assert.Contains("账户编码不能为空！", Screens.Messages);
            Assert.Contains("存在相同的账户编码，不能保存！", Screens.Messages);
            Assert.Equal(new[] { "001", "009" }, Ids("SELECT ITEMCODE FROM T_DICBASEACCOUNT WHERE ITEMID IN (701, 702)").ToArray());
            form.Close();
        }

        [Fact]
        public void ModifyCancelAnEditDeletePayAndCancelPayment()
        {
            PVManageForm form = (PVManageForm)Screens.Open(1001);
            Screens.Click(form, "查询");
            SheetView sheet = form.fpMainVoucher.ActiveSheet;
            sheet.ActiveRowIndex = Row(form, 90004);
            Screens.Click(form, "修改");
            // The digest is edited directly in the grid cell while the row is in edit mode.
            sheet.Cells[Row(form, 90004), Col(form, "DIGEST")].Text = "已修改";
            Screens.Click(form, "保存");
            Assert.Equal("已修改", Stored(90004)["DIGEST"]);
            Assert.Equal("第二中学", Stored(90004)["RECINAME"]);

            // shown collects the texts of the visible cells in 90004's row, so the cancel check
            // covers every displayed field.
            Func<string[]> shown = () => Enumerable.Range(0, sheet.ColumnCount).Where(c => sheet.Columns[c].Visible).Select(c => sheet.Cells[Row(form, 90004), c].Text).ToArray();
            string[] beforeModify = shown();
            Screens.Click(form, "修改");
            sheet.Cells[Row(form, 90004), Col(form, "DIGEST")].Text = "不要了";
            Screens.Click(form, "取消");
            Assert.Equal(beforeModify, shown());
            Assert.Equal("已修改", sheet.Cells[Row(form, 90004), Col(form, "DIGEST")].Text);
            Assert.Equal("已修改", Stored(90004)["DIGEST"]);
            // Nothing is ticked, so the delete is refused with a prompt and 90004 keeps state
            // 2401.
            Screens.Click(form, "删除");
            Assert.Contains(Screens.Messages, m => m.StartsWith("请选择要删除的"));
            Assert.Equal(2401m, Stored(90004)["STATEID"]);

            Tick(form, 90005);
            // Answering Cancel to the confirmation keeps 90005 at 2401; the second delete, with no
            // callback, moves it to 2409 and out of the list, even after a requery.
            Screens.Click(form, "删除", dialog => Answer(dialog, "确定要删除", "Cancel"));
            Assert.Equal(2401m, Stored(90005)["STATEID"]);
            Screens.Click(form, "删除");
            Assert.Equal(2409m, Stored(90005)["STATEID"]);
            Assert.DoesNotContain("90005", Column(form, "TARGPAYID"));
            Screens.Click(form, "查询");
            Assert.DoesNotContain("90005", Column(form, "TARGPAYID"));

            Tick(form, 90006);
            // Paying the ticked 90006 moves it to state 2402.
            Screens.Click(form, "拨付");
            Assert.Equal(2402m, Stored(90006)["STATEID"]);
            form.optDoneVoucher.PerformClick();
            Screens.Click(form, "查询");
            Tick(form, 90003);
            Screens.Click(form, "取消拨付");
            // Cancelling payment of 90003 is refused with a message naming its number and linked
            // index 3, and its state stays 2402.
            Assert.Contains(Screens.Messages, m => m.Contains("当前凭证“202601200003”无法取消拨付") && m.Contains("[用款计划调整]对应的指标号为:3"));
            Assert.Equal(2402m, Stored(90003)["STATEID"]);
            // 90003 is unticked and 90006 ticked, so the second cancel acts on 90006 alone and
            // returns it to 2401.
            Tick(form, 90003);
            Tick(form, 90006);
            Screens.Click(form, "取消拨付");
            Assert.Equal(2401m, Stored(90006)["STATEID"]);
            form.Close();
        }

        [Fact]
        public void PrintPreviewSummaryPrintAndHistoryOfTheTickedVouchers()
        {
            PVManageForm form = (PVManageForm)Screens.Open(1001);
            Screens.Click(form, "查询");
            Tick(form, 90001);
            Tick(form, 90002);
            List<string> shown = new List<string>();
            Func<Form, bool> answer = dialog =>
            {
                // Message boxes get false and are left to Screens.
                if (Screens.MessageText(dialog) != null)
                {
                    return false;
                }
                // If this is the format chooser, format 0 is picked and the click carries on.
                if (Screens.ChooseFormat(dialog, 0))
                {
                    return true;
                }
                shown.Add(dialog.Text);
                dialog.Close();
                return true;
            };
            foreach (string tool in new[] { "打印", "预览", "汇总打印", "汇总预览" })
            {
                Screens.Click(form, tool, answer);
            }
            Main(form).ActiveRowIndex = Row(form, 90001);
            Screens.Click(form, "历史", answer);
            // The five clicks record three window titles: one for the voucher output, one for the
            // summary output and the history window named after the active row's id.
            Assert.Equal(new[] { "预算拨款凭证", "预算拨款凭证汇总", "单据历史（90001）" }, shown.ToArray());
            Assert.Empty(Screens.Messages);
            form.Close();
        }

        [Fact]
        public void PrintSetChoosesALandscapePageForTheNextPreviewsOfThatFormat()
        {
            PVManageForm form = (PVManageForm)Screens.Open(1001);
            Screens.Click(form, "打印设置", dialog =>
            {
                // Only the page-setup dialog has the 横向 button; any other dialog raised by this
                // tool is treated as the format chooser and gets format 1.
                RadioButton landscape = Screens.All(dialog).OfType<RadioButton>().SingleOrDefault(r => r.Text == "横向");
                if (landscape == null)
                {
                    return Screens.ChooseFormat(dialog, 1);
                }
                landscape.Checked = true;
                dialog.AcceptButton.PerformClick();
                return true;
            });
            Screens.Click(form, "查询");
            Tick(form, 90001);
            List<System.Drawing.Bitmap> pages = new List<System.Drawing.Bitmap>();
            foreach (int format in new[] { 1, 0, 1 })
            {
                Screens.Click(form, "预览", dialog =>
                {
                    if (Screens.ChooseFormat(dialog, format))
                    {
                        return true;
                    }
                    System.Drawing.Bitmap page = Screens.PreviewPage(dialog);
                    if (page != null)
                    {
                        pages.Add(page);
                    }
                    return page != null;
                });
            }
            // Format 1 was set to landscape, so only its previews are wider than tall, while
            // format 0 stays portrait.
            Assert.Equal(new[] { true, false, true }, pages.Select(page => page.Width > page.Height));
            form.Close();
        }

        [Fact]
        public void DesignTemplateShowsTheChosenFormatsTemplateAndNothingWhenCancelled()
        {
            PVManageForm form = (PVManageForm)Screens.Open(1001);
            List<string> shown = new List<string>();
            // Format -1 cancels the choice and records nothing, so only format 1's template text
            // is recorded, which shown.Single() then checks.
            foreach (int format in new[] { -1, 1 })
            {
                Screens.Click(form, "设计模板", dialog =>
                {
                    if (Screens.ChooseFormat(dialog, format))
                    {
                        return true;
                    }
                    shown.Add(Screens.All(dialog).OfType<TextBox>().Single().Text);
                    dialog.Close();
                    return true;
                });
            }
            // The template row YSBKPZ_DH.TIC is expected to be the one format 1 shows, with its
            // MAINSQL and DETAILSQL appearing in the text.
            DataRow template = Query("SELECT * FROM T_PTPRINTTEMPLATE WHERE TEMPLATECODE = 'YSBKPZ_DH.TIC'").Rows[0];
            Assert.Contains("YSBKPZ_DH.TIC", shown.Single());
            Assert.Contains((string)template["MAINSQL"], shown.Single());
            Assert.Contains((string)template["DETAILSQL"], shown.Single());
            form.Close();
        }

        [Fact]
        public void ImportSFOutgoBillsOfAPayAccountFlagsThemAndStartsTheirVouchers()
        {
            PVManageForm form = (PVManageForm)Screens.Open(1001);
            Func<Form, bool> answer = dialog =>
            {
                ImportSFBillOutgoDataForm import = dialog as ImportSFBillOutgoDataForm;
                if (import != null)
                {
                    import.BeginInvoke(new MethodInvoker(delegate
                    {
                        ((Button)import.Controls.Find("btnSelectPayAccount", true)[0]).PerformClick();
                        Tool(import, "查询");
                        // nothing ticked: refused, and the dialog stays for the choice
                        Tool(import, "确定");
                        if (import.Visible)
                        {
                            Tool(import, "全选");
                            Tool(import, "确定");
                        }
                    }));
                    return true;
                }
                ListView list = dialog.Controls.OfType<ListView>().FirstOrDefault();
                // Picks account 002 and closes the modal dialog with OK.
                if (list != null && dialog.Text == "选择付款账户")
                {
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "002").Selected = true;
                    dialog.DialogResult = DialogResult.OK;
                    return true;
                }
                return false;
            };
            Screens.Click(form, "导入专户支出", answer);
            // Both imported bills are flagged 21.
            Assert.Equal(new[] { "21", "21" }, Ids("SELECT SEQISHAVEPRINT FROM T_SFBILL WHERE BILLID IN (5061, 5062)").ToArray());
            DataTable made = Query("SELECT v.N01, v.AMT, v.RECINAME, v.PAYNAME, w.STATEID FROM T_RPTARGPAYVOUCHER v JOIN T_WFDTO w ON w.BILLID = v.TARGPAYID AND w.WFDESCID = 240 " +
                "WHERE v.BILLGENTYPE = '6' ORDER BY v.N01");
            // The import creates one voucher per bill, numbered through N01, with account 002 as
            // PAYNAME and state 2401.
            Assert.Equal(new[] { "1/12000.00/第一中学/002/2401", "2/8000.00/人民医院/002/2401" },
                made.Rows.Cast<DataRow>().Select(r => string.Join("/", r.ItemArray.Select(v => string.Format(CultureInfo.InvariantCulture, "{0}", v)))).ToArray());
            // The first message is the refusal of the empty 确定, the second the success question;
            // these two are the only messages.
            Assert.Equal(new[] { "请选择专户拨款单数据。", "数据导入成功！是否查看导入操作生成的预算拨款凭证？" }, Screens.Messages.ToArray());
            // Imported vouchers carry generation type 6 in the cell Tag.
            Assert.Contains("6", Enumerable.Range(0, Main(form).RowCount).Select(r => Convert.ToString(Main(form).Cells[r, Col(form, "BILLGENTYPE")].Tag)));

            // deleting one of them gives its bill's print flag back (凭证已删除) and leaves the other
            int first = Convert.ToInt32(Query("SELECT TARGPAYID FROM T_RPTARGPAYVOUCHER WHERE BILLGENTYPE = '6' AND N01 = 1").Rows[0][0]);
            Tick(form, first);
            Screens.Click(form, "删除");
            Assert.Equal(2409m, Stored(first)["STATEID"]);
            // Deleting the first voucher sets its bill 5061 to 22, while 5062 keeps 21.
            Assert.Equal(new[] { "5061/22", "5062/21" }, Ids("SELECT BILLID || '/' || SEQISHAVEPRINT FROM T_SFBILL WHERE BILLID IN (5061, 5062)").ToArray());
            form.Close();
        }

        [Fact]
        public void CheckUpListsTheVouchersWithTheirSourceAndATotalRow()
        {
            PVCheckUpForm form = (PVCheckUpForm)Screens.Open(1003);
            Screens.Click(form, "查询");
            SheetView sheet = form.fpMainSpread.ActiveSheet;
            // The grid holds every voucher plus one extra row, the total row.
            Assert.Equal(Convert.ToInt32(Query("SELECT COUNT(*) FROM T_RPTARGPAYVOUCHER").Rows[0][0]) + 1, sheet.RowCount);
            int amt = form.QueryDataGridStyleUIC.GetFieldVColNo(1, "AMT");
            // The total row's amount cell, parsed in the invariant culture, equals the database
            // sum of all voucher amounts.
            Assert.Equal(Convert.ToDecimal(Query("SELECT SUM(AMT) FROM T_RPTARGPAYVOUCHER").Rows[0][0]), Convert.ToDecimal(sheet.Cells[sheet.RowCount - 1, amt].Text, CultureInfo.InvariantCulture));
            form.Close();
        }

        [Fact]
        public void SavingWithARequiredColumnEmptyIsRefusedWithItsMessage()
        {
            PVManageForm form = (PVManageForm)Screens.Open(1001);
            int before = Convert.ToInt32(Query("SELECT COUNT(*) FROM T_RPTARGPAYVOUCHER").Rows[0][0]);
            // no plan type chosen: the payee account is not looked up and stays empty
            Screens.Click(form, "新增", PickSources(form, "预算用款计划", null));
            // The picker did add rows, so the refusal comes from the empty required column and not
            // from an empty grid.
            Assert.NotEqual(0, Main(form).RowCount);
            Screens.Click(form, "保存");
            Assert.Contains(Screens.Messages, m => m.Contains("以下必须录入的项目没有录入") && m.Contains("收款账号"));
            // The voucher count is unchanged, so nothing was saved.
            Assert.Equal(before, Convert.ToInt32(Query("SELECT COUNT(*) FROM T_RPTARGPAYVOUCHER").Rows[0][0]));
            Screens.Click(form, "取消");
            // Cancelling discards the unsaved rows and leaves the grid empty.
            Assert.Equal(0, Main(form).RowCount);
            form.Close();
        }
    }
}
