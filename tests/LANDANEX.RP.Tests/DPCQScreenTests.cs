/*
 * Drives the direct-payment clearing-quota screen through its toolbar captions and grid events,
 * then checks the grids and the T_RPDIREPAYQUNT and T_WFDTO rows behind them. Grid helpers find a
 * column by the DicColumn code in its header's ColumnInfo Tag, not by position, and Row turns a
 * bill id into its main-grid row through the BILLID column, so every check follows the bill
 * wherever it lists. Tick raises cell clicks on column 0, the tick column, and the toolbar actions
 * act on the ticked rows. Each test opens its own form and closes it. Some tests insert, delete or
 * update seeded rows before acting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.DC;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.RP.UI.DPCQ.Forms;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;
using Xunit;

namespace LANDANEX.RP.Tests
{
    // The direct-payment clearing-quota screen (menu 1007) as the launcher opens it, on the seeded issued
    // direct-payment vouchers 9001..9005 and bills 9100 (2 lines), 9200, 9400..9700 waiting and 9300 sent.
    public class DPCQScreenTests
    {
        /// <summary>
        /// Runs any SQL, including INSERT, UPDATE and DELETE, with one positional ? per value in
        /// the order given. Strings bind as NVarChar and every other value as Number.
        /// </summary>
        private static DataTable Query(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
            {
                parameters.Add(new OracleParameter("@P", value is string ? OracleDbType.NVarChar : OracleDbType.Number) { Value = value });
            }
            return DBAccess.ExecuteDataTable(CommandType.Text, sql, parameters, "T");
        }

        /// <summary>
        /// Reads a bill's state in workflow 242. Rows[0] throws when the bill has no T_WFDTO row,
        /// so it is only asked about bills the workflow holds.
        /// </summary>
        private static int State(int billId)
        {
            return Convert.ToInt32(Query("SELECT STATEID FROM T_WFDTO WHERE WFDESCID = 242 AND BILLID = ?", billId).Rows[0][0]);
        }

        private static List<string> Column(FpSpread grid, string code)
        {
            SheetView sheet = grid.ActiveSheet;
            // Single throws when no header, or more than one, carries the code, so a wrong code
            // fails the test instead of reading another column. The null-conditional steps skip
            // headers without ColumnInfo or DicColumn.
            int col = Enumerable.Range(0, sheet.ColumnCount).Single(c => (sheet.ColumnHeader.Cells[0, c].Tag as ColumnInfo)?.DicColumn?.ColumnCode == code);
            // Reads Text, not Value, so amounts compare as formatted strings. The detail grid's
            // sum row comes back as a last entry: an empty voucher number and the total amount.
            return Enumerable.Range(0, sheet.RowCount).Select(r => sheet.Cells[r, col].Text).ToList();
        }

        private static int Row(DPCQManageForm form, int billId)
        {
            // IndexOf gives -1 when the bill is not listed, and the tests use that to assert a
            // bill has left the grid.
            return Column(form.fpMainVoucher, "BILLID").IndexOf(billId.ToString());
        }

        // What a mouse click on a cell raises (the grid stand-in's own event raisers).
        private static void Raise(FpSpread grid, string name, params object[] args)
        {
            // The raisers are non-public, hence reflection; args must match the raiser's parameter
            // list or Invoke throws.
            typeof(FpSpread).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, args);
        }

        private static void Tick(DPCQManageForm form, params int[] billIds)
        {
            foreach (int billId in billIds)
            {
                // A click on column 0 toggles the tick, so a bill given twice ends unticked, as
                // the first test shows with 9100.
                Raise(form.fpMainVoucher, "RaiseCellClick", Row(form, billId), 0, false);
            }
        }

        private static DPCQManageForm OpenAndQuery(bool done = false)
        {
            DPCQManageForm form = (DPCQManageForm)Screens.Open(1007);
            if (done)
            {
                // The done option makes the query list bills that have moved on, such as 9300, in
                // place of the waiting ones.
                form.optDoneVoucher.PerformClick();
            }
            Screens.Click(form, "查询");
            return form;
        }

        private static void Tool(Form form, string caption)
        {
            Screens.FindTool(form, caption).PerformClick();
        }

        // Answers the picker: groups by agency bank 1301 and clearing bank 501, then runs pick on it.
        private static Func<Form, bool> Picker(DPCQManageForm form, Action<DPCQSelectSourceVoucherForm> pick)
        {
            // Returns false for any dialog that is not the picker and true once it has handled the
            // picker.
            return dialog =>
            {
                DPCQSelectSourceVoucherForm picker = dialog as DPCQSelectSourceVoucherForm;
                if (picker == null)
                {
                    return false;
                }
                foreach (var group in new[] { new { Code = "AGENCYBANK", Element = "PROXYBANK", Id = 1301 }, new { Code = "CLEARINGBANK", Element = "LIQUBANK", Id = 501 } })
                {
                    int row, col;
                    form.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(picker.groupVoucherDataGrid, group.Code, 3, out row, out col);
                    ElementItem item = DCServiceFactory.GetDCService().GetSingleElementItem(group.Element, group.Id);
                    // Both Text and Tag are set: an element column takes the ElementItem's id from
                    // the cell's Tag, so the shown name alone would not select a group.
                    picker.groupVoucherDataGrid.ActiveSheet.Cells[row, col].Text = item.ElemnetItemName;
                    picker.groupVoucherDataGrid.ActiveSheet.Cells[row, col].Tag = item;
                }
                pick(picker);
                return true;
            };
        }

        private static List<string> Listed(DPCQSelectSourceVoucherForm picker, RadioButton status)
        {
            status.Checked = true;
            Tool(picker, "查询");
            // Only numbers starting with this prefix are kept, so vouchers from other seed data do
            // not disturb the comparisons.
            return Column(picker.grdDPCQList, "DIREPAYNO").Where(no => no.StartsWith("2601200")).ToList();
        }

        [Fact]
        public void QueryListsWaitingBillsShowsALinesWithTheirSumAndTicks()
        {
            DPCQManageForm form = OpenAndQuery();
            List<string> bills = Column(form.fpMainVoucher, "BILLID");
            Assert.Contains("9100", bills);
            Assert.Contains("9200", bills);
            Assert.DoesNotContain("9300", bills);

            // Selecting 9200 first and then 9100 checks that the detail grid follows the selection
            // rather than keeping the first bill's lines.
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 9200));
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 9100));
            Assert.Equal(new[] { "2601200006", "2601200007", "" }, Column(form.fpDetailVoucher, "DIREPAYNO"));
            Assert.Equal(new[] { "1", "2", "" }, Column(form.fpDetailVoucher, "BILLSEQ"));
            // Two lines of bill 9100 and the sum row: 1000.00 + 500.75 = 1500.75.
            Assert.Equal(new[] { "1000.00", "500.75", "1500.75" }, Column(form.fpDetailVoucher, "AMT"));
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 9200));
            // After the query has reloaded the grids, selecting 9200 again must still bring its
            // single line.
            Screens.Click(form, "查询"); // shows the first row's lines
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 9200));
            Assert.Equal(new[] { "2601200008", "" }, Column(form.fpDetailVoucher, "DIREPAYNO"));

            // 9100 is ticked, then unticked by its second click, while 9200 stays ticked.
            Tick(form, 9100, 9200, 9100);
            Assert.Equal(false, form.fpMainVoucher.ActiveSheet.Cells[Row(form, 9100), 0].Value);
            Assert.Equal(true, form.fpMainVoucher.ActiveSheet.Cells[Row(form, 9200), 0].Value);
            form.Close();

            // The done list holds 9300 and not 9100, so for these bills the waiting and done lists
            // do not overlap.
            form = OpenAndQuery(true);
            Assert.Contains("9300", Column(form.fpMainVoucher, "BILLID"));
            Assert.DoesNotContain("9100", Column(form.fpMainVoucher, "BILLID"));
            form.Close();
        }

        [Fact]
        public void AddOffersUnusedVouchersByStatusAndGroupAndSavesThePickedOnesAsOneNumberedBill()
        {
            DPCQManageForm form = (DPCQManageForm)Screens.Open(1007);
            Screens.Click(form, "新增", Picker(form, picker =>
            {
                // Keeps numbers up to 2601200005. For these equal-length digit strings, ordinal
                // order is numeric order.
                Func<RadioButton, IEnumerable<string>> unused = status => Listed(picker, status).Where(no => string.CompareOrdinal(no, "2601200005") <= 0);
                // The all option lists vouchers 1 to 3 but not 4, which only the deleted option
                // lists; back and not-back split 1 to 3 between them.
                Assert.Equal(new[] { "2601200001", "2601200002", "2601200003" }, unused(picker.rdall));
                Assert.Equal(new[] { "2601200001", "2601200002" }, unused(picker.rdback));
                Assert.Equal(new[] { "2601200003" }, unused(picker.rdnotback));
                Assert.Equal(new[] { "2601200004" }, unused(picker.rddelete));
                Listed(picker, picker.rdback);
                List<string> listed = Column(picker.grdDPCQList, "DIREPAYNO");
                // Sets the picker's tick cells directly rather than by click events, after
                // re-listing with the back option so both vouchers are in the grid.
                picker.grdDPCQList.ActiveSheet.Cells[listed.IndexOf("2601200001"), 0].Value = true;
                picker.grdDPCQList.ActiveSheet.Cells[listed.IndexOf("2601200002"), 0].Value = true;
                Tool(picker, "确定");
            }));
            Assert.Equal(new[] { "2601200001", "2601200002", "" }, Column(form.fpDetailVoucher, "DIREPAYNO"));
            Screens.Click(form, "保存");

            // The two picked vouchers must become two lines of one bill.
            DataTable lines = Query("SELECT DPCQID, BILLID, BILLSEQ, DPCQNO, AMT FROM T_RPDIREPAYQUNT WHERE DIREPAYNO IN ('2601200001', '2601200002') ORDER BY DIREPAYNO");
            Assert.Equal(2, lines.Rows.Count);
            int billId = Convert.ToInt32(lines.Rows[0]["BILLID"]);
            string dpcqNo = (string)lines.Rows[0]["DPCQNO"];
            Assert.Equal(billId, Convert.ToInt32(lines.Rows[1]["BILLID"]));
            Assert.Equal(dpcqNo, lines.Rows[1]["DPCQNO"]);
            Assert.Equal(new[] { 1, 2 }, lines.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["BILLSEQ"])));
            // Today's yyyyMMdd prefix: the serial rule uses the long date form when the DPCQNO
            // column is 12 or more long.
            Assert.StartsWith(DateTime.Today.ToString("yyyyMMdd"), dpcqNo);
            // The amounts are copied from the picked vouchers, in voucher-number order.
            Assert.Equal(new[] { 1200.50m, 800.25m }, lines.Rows.Cast<DataRow>().Select(r => (decimal)r["AMT"]));
            // A saved bill enters state 2421, the same state a cancelled upload returns 9300 to.
            Assert.Equal(2421, State(billId));

            int row = Row(form, billId);
            Assert.Equal(dpcqNo, Column(form.fpMainVoucher, "DPCQNO")[row]);
            Assert.Equal(new[] { "1", "2", "" }, Column(form.fpDetailVoucher, "BILLSEQ"));
            // The detail grid shows the line ids the save stored, followed by the empty sum row.
            Assert.Equal(lines.Rows.Cast<DataRow>().Select(r => r["DPCQID"].ToString()).Concat(new[] { "" }), Column(form.fpDetailVoucher, "DPCQID"));
            // The status bar is back to its browse text once the save completes.
            Assert.Equal("操作状态：浏览", form.sbState.Panels[0].Text);
            form.Close();
        }

        [Fact]
        public void CancellingThePickerOrTheAddDropsTheNewRow()
        {
            DPCQManageForm form = OpenAndQuery();
            int rows = form.fpMainVoucher.ActiveSheet.RowCount;
            // Cancelling the picker must not leave a new row behind.
            Screens.Click(form, "新增", Picker(form, picker => Tool(picker, "取消")));
            Assert.Equal(rows, form.fpMainVoucher.ActiveSheet.RowCount);

            Screens.Click(form, "新增", Picker(form, picker =>
            {
                Listed(picker, picker.rdall);
                Tool(picker, "确定");
            }));
            Assert.Equal(rows + 1, form.fpMainVoucher.ActiveSheet.RowCount);
            // nothing picked: the save is refused and draws no bill number
            var serial = LANDANEX.PT.RULE.VchSerialRule.VchSerialRuleFactory.CreateVchSerialRuleBPO();
            // The serial rule remembers the last number it gave per table, column and prefix. If
            // the refused save had drawn a number, the next draw would be before + 2, not before +
            // 1.
            long before = long.Parse(serial.getVchSerialNo(5, "T_RPDIREPAYQUNT", "DPCQNO"));
            Screens.Click(form, "保存");
            Assert.Contains(Screens.Messages, m => m.Contains("没有选择直接支付凭证，不能保存!"));
            Assert.Equal(before + 1, long.Parse(serial.getVchSerialNo(5, "T_RPDIREPAYQUNT", "DPCQNO")));
            Screens.Click(form, "取消");
            // Cancelling the unsaved add removes its row and returns the form to browse.
            Assert.Equal(rows, form.fpMainVoucher.ActiveSheet.RowCount);
            Assert.Equal("操作状态：浏览", form.sbState.Panels[0].Text);
            form.Close();
        }

        [Fact]
        public void DeleteRemovesTheTickedBillAndItsVouchersCanBePickedAgain()
        {
            // a bill of its own that lists last, current while it is deleted with another
            Query("INSERT INTO T_RPDIREPAYQUNT (DPCQID, BILLID, BILLSEQ, DPCQNO, DIREPAYNO, AMT) VALUES (9801, 9800, 1, '202601200008', '2601200099', 1)");
            Query("INSERT INTO T_WFDTO (WFDESCID, BILLID, STATUS, STATEID, OWNER, CALLER, BILLDATE) VALUES (242, 9800, 0, 2421, 1, 1, '2026-01-21')");
            DPCQManageForm form = OpenAndQuery();
            Assert.Equal(form.fpMainVoucher.ActiveSheet.RowCount - 1, Row(form, 9800));
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 9800));
            // Deleting 9800 together with 9500 removes the current row as well as another one.
            Tick(form, 9500, 9800);
            Screens.Click(form, "删除");
            Assert.Equal(-1, Row(form, 9800));
            SheetView main = form.fpMainVoucher.ActiveSheet;
            int current = Convert.ToInt32(Column(form.fpMainVoucher, "BILLID")[main.ActiveRowIndex]);
            // The detail grid must have reloaded for the bill that became active, with that bill's
            // stored lines plus the sum row, rather than keeping 9800's lines.
            Assert.Equal(Query("SELECT * FROM T_RPDIREPAYQUNT WHERE BILLID = ?", current).Rows.Count + 1, form.fpDetailVoucher.ActiveSheet.RowCount); // and the sum row
            Assert.Equal(-1, Row(form, 9500));
            Assert.Equal(0, Query("SELECT * FROM T_RPDIREPAYQUNT WHERE BILLID = 9500").Rows.Count);
            // A deleted bill's lines are gone, and the workflow keeps it in state 2429.
            Assert.Equal(2429, State(9500));
            Assert.Contains("删除成功！", Screens.Messages);

            List<string> offered = null;
            Screens.Click(form, "新增", Picker(form, picker =>
            {
                offered = Listed(picker, picker.rdall);
                Tool(picker, "取消");
            }));
            // The test expects this voucher number in the all list again once the deletes have
            // freed it.
            Assert.Contains("2601200011", offered);
            form.Close();
        }

        [Fact]
        public void DeletingABillNoLongerStoredReportsTheFailure()
        {
            DPCQManageForm form = OpenAndQuery();
            Tick(form, 9600, 9700);
            // Removing 9700's lines after ticking leaves the delete nothing to remove for that
            // bill.
            Query("DELETE FROM T_RPDIREPAYQUNT WHERE BILLID = 9700");
            Screens.Click(form, "删除");
            Assert.DoesNotContain("删除成功！", Screens.Messages);
            // The screen must report that no data was deleted, and it must not show the success
            // message.
            Assert.Contains(Screens.Messages, m => m.Contains("没有删除数据"));
            form.Close();
        }

        [Fact]
        public void NothingTickedRefusesDeleteAndUpload()
        {
            DPCQManageForm form = OpenAndQuery();
            Screens.Click(form, "删除");
            Screens.Click(form, "传出");
            // With nothing ticked, each tool shows only its selection prompt and no confirmation,
            // and the two prompts come in click order.
            Assert.Equal(new[] { "请选择要删除的直接支付清算额度！", "请选择要传出的直接支付清算额度！" }, Screens.Messages);
            form.Close();
        }

        [Fact]
        public void UploadSendsTheTickedBillAsAnXmlFileAndCancelUploadTakesItBack()
        {
            string folder = Ftp.Start();
            DPCQManageForm form = OpenAndQuery();
            Tick(form, 9200);
            Screens.Click(form, "传出", dialog =>
            {
                ftpSettingForm ftp = dialog as ftpSettingForm;
                if (ftp == null)
                {
                    return false;
                }
                // Fills the FTP dialog from the app settings and accepts it, so the upload goes to
                // the folder Ftp.Start returned.
                ftp.txtHost.Text = AppParameters.Setting("FtpHost");
                ftp.txtUser.Text = AppParameters.Setting("FtpUser");
                ftp.txtPassword.Text = AppParameters.Setting("FtpPassword");
                ftp.txtPort.Text = AppParameters.Setting("FtpPort");
                ftp.AcceptButton.PerformClick();
                return true;
            });
            Assert.Contains("传出成功！", Screens.Messages);
            Assert.Equal(2422, State(9200));
            // An uploaded bill leaves the waiting list, because its ticked row is removed once the
            // action is done.
            Assert.Equal(-1, Row(form, 9200));
            XmlDocument file = new XmlDocument();
            file.Load(Path.Combine(folder, "D202601200002.xml"));
            Assert.Equal("2026-01-20", file.DocumentElement.GetAttribute("DATE"));
            XmlElement line = (XmlElement)file.DocumentElement.SelectSingleNode("DATA");
            // The DATA element carries the voucher number, its amount and the unit name.
            Assert.Equal(new[] { "2601200008", "2000.00", "人民医院" }, new[] { "PAYNO", "FUNDS", "UNITNAME" }.Select(line.GetAttribute));
            form.Close();

            form = OpenAndQuery(true);
            Tick(form, 9300);
            Screens.Click(form, "取消传出");
            // Cancel upload on the sent bill 9300 brings it back to state 2421.
            Assert.Equal(2421, State(9300));
            form.Close();
        }

        [Fact]
        public void ExportWritesTheTickedBillAsAnXmlFileToTheChosenFolder()
        {
            string folder = Screens.TempFolder("rp-dpcq-export");
            DPCQManageForm form = OpenAndQuery();
            Tick(form, 9400);
            // a payer bank name with a quote, an angle bracket and an ampersand
            Query("UPDATE T_DICBASELIQUBANK SET LIQUBANKNAME = ? WHERE ITEMID = 501", "中国人民银行\"国库处\"<&>");
            Screens.Click(form, "导出", dialog =>
            {
                // The folder browser is read from the dialog's private owner field by reflection;
                // any other dialog is declined.
                FieldInfo owner = dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                FolderBrowserDialog browser = owner == null ? null : owner.GetValue(dialog) as FolderBrowserDialog;
                if (browser == null)
                {
                    return false;
                }
                browser.SelectedPath = folder;
                dialog.DialogResult = DialogResult.OK;
                return true;
            });
            // Puts back the seeded bank name.
            Query("UPDATE T_DICBASELIQUBANK SET LIQUBANKNAME = ? WHERE ITEMID = 501", "中国人民银行国库处");
            Assert.Equal(2422, State(9400));
            XmlDocument file = new XmlDocument();
            file.Load(Path.Combine(folder, "D202601200004.xml"));
            Assert.Equal("中国人民银行\"国库处\"<&>", file.DocumentElement.GetAttribute("PAYBANKNAME"));
            XmlElement line = (XmlElement)file.DocumentElement.SelectSingleNode("DATA");
            Assert.Equal(new[] { "2601200010", "4000.00", "人民医院" }, new[] { "PAYNO", "FUNDS", "UNITNAME" }.Select(line.GetAttribute));
            form.Close();
        }

        [Fact]
        public void PreviewPrintAndHistoryShowTheActiveBill()
        {
            DPCQManageForm form = OpenAndQuery();
            Raise(form.fpMainVoucher, "RaiseSelectionChanged", Row(form, 9100));
            // Both the selection event and ActiveRowIndex point at 9100, so preview, print and
            // history all act on the same bill.
            form.fpMainVoucher.ActiveSheet.ActiveRowIndex = Row(form, 9100);
            string preview = null;
            int history = -1;
            Screens.Click(form, "预览", dialog =>
            {
                preview = dialog.Text;
                dialog.Close();
                return true;
            });
            Screens.Click(form, "打印");
            Screens.Click(form, "历史", dialog =>
            {
                if (!(dialog is HistoryForm))
                {
                    return false;
                }
                // Counts the rows of the dialog's single list: one workflow action is recorded for
                // bill 9100.
                history = dialog.Controls.OfType<ListView>().Single().Items.Count;
                dialog.Close();
                return true;
            });
            Assert.Equal("直接支付清算额度", preview);
            Assert.Equal(1, history);
            // None of preview, print or history may show a message.
            Assert.Empty(Screens.Messages);
            form.Close();
        }
    }
}
