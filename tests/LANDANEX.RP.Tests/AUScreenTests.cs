/*
 * Drives the payment-voucher screen through the Screens helper and checks it against
 * T_RPAUTHPAYVOUCHER, which the tests seed and read directly. The query test inserts a voucher by
 * ids and expects the grid to show codes with names. The import tests write credential XML to a
 * temp folder, import it through the screen's file dialog, and check either the ids stored or the
 * refusal message. The print test resets two per-user settings and reopens the layout dialog,
 * reading what each opening preselects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.RP.UI.AU.Forms;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.VM;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;
using Xunit;

namespace LANDANEX.RP.Tests
{
    // The authorised-payment screen (menu 1009) as the launcher opens it, and the print-layout choice of the base classes.
    public class AUScreenTests
    {
        /// <summary>
        /// Binds values to the ? markers in order, strings as NVarChar and the rest as Number. No
        /// schema prefix is added, so table names resolve in the connection's database, which
        /// DBAccess sets from the Schema setting.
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
        /// Sorted by AUTHPAYNO so the assertions can list values in pay-number order; the numbers
        /// are pasted into quoted text.
        /// </summary>
        private static DataTable Stored(params string[] payNos)
        {
            return Query("SELECT AUTHPAYNO, FUNDTYPE, EXPFUNC, EXPECONOMIC, CCID, AMT, RECINAME FROM T_RPAUTHPAYVOUCHER WHERE AUTHPAYNO IN ('"
                + string.Join("','", payNos) + "') ORDER BY AUTHPAYNO");
        }

        // One credential in the format AUManageWFActionUIC.AddAuthCred reads.
        private static string Credential(string payNo, string fund, string subject, string economic, string sno, string funds)
        {
            // The placeholders are out of argument order: {4} fills SNO, which is stored as CCID,
            // and {5} fills FUNDS, which is stored as AMT. {2} and {3} take the function and
            // economic codes, and RECIUNITNAME becomes 收款 plus the pay number, e.g. 收款AUI1.
            return string.Format("<UPAUTHCRED PAYNO=\"{0}\" FUNDCLASSCODE=\"{1}\" PAYDATE=\"2026-03-01\" PAYTIME=\"09:30:00\" SNO=\"{4}\" FUNDS=\"{5}\" "
                + "UNITGBCODE=\"11010101\" SUBJCODE=\"{2}\" DESUBJCODE=\"{3}\" ITEMCODE=\"P001\" COURSE=\"办公\" SETLSTYL=\"转账\" PAYUNITNAME=\"第一中学\" "
                + "PAYUNITACCOUNT=\"9550000000001\" PAYUNITBANK=\"农业银行城中支行\" RECIUNITNAME=\"收款{0}\" RECIUNITACCOUNT=\"6222000000001\" "
                + "RECIUNITBANK=\"工商银行高新支行\"/>", payNo, fund, subject, economic, sno, funds);
        }

        private static string XmlFile(string name, string body)
        {
            string folder = Path.Combine(Path.GetTempPath(), "rp-au-tests");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            // A same-named file from an earlier run is overwritten, and the full path is returned
            // because an error-message assertion looks for it.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + body);
            return path;
        }

        private static void Import(params string[] files)
        {
            Form form = Screens.Open(1009);
            // All the given files are chosen in the one file dialog that the 导入 click opens, and
            // each import opens and closes a fresh screen.
            Screens.Click(form, "导入", dialog => Screens.ChooseFiles(dialog, files));
            form.Close();
        }

        [Fact]
        public void QueryListsTheStoredVouchersWithTheirElementsAsText()
        {
            // Ids 3, 303 and 402 are what the import test derives from codes 03, 2100201 and
            // 30211, so the grid should show those codes.
            Query("INSERT INTO T_RPAUTHPAYVOUCHER (AUTHPAYID, AUTHPAYNO, FUNDTYPE, EXPFUNC, EXPECONOMIC, AMT) VALUES (S_RPAUTHPAYVOUCHER.NEXTVAL, ?, ?, ?, ?, ?)",
                "AUQ1", 3, 303, 402, 88.8m);
            AUManageForm form = (AUManageForm)Screens.Open(1009);
            Screens.Click(form, "查询");

            SheetView sheet = form.fpMainVoucher.ActiveSheet;
            Func<string, int> column = code => form.AUManageUIC.AUDataGridStyleUIC.GetFieldVColNo(1, code);
            // The grid lists every stored voucher, not just this one, so the row count must equal
            // the whole table's.
            Assert.Equal(Convert.ToInt32(Query("SELECT COUNT(*) FROM T_RPAUTHPAYVOUCHER").Rows[0][0]), sheet.RowCount);
            int row = Enumerable.Range(0, sheet.RowCount).Single(r => sheet.Cells[r, column("AUTHPAYNO")].Text == "AUQ1");
            Assert.Equal("[03]预算外", sheet.Cells[row, column("FUNDTYPE")].Text);
            Assert.Equal("[2100201]综合医院", sheet.Cells[row, column("EXPFUNC")].Text);
            // The cell text shows [code]name while its Tag keeps the id.
            Assert.Equal(303, Convert.ToInt32(sheet.Cells[row, column("EXPFUNC")].Tag));
            Assert.Equal("[30211]差旅费", sheet.Cells[row, column("EXPECONOMIC")].Text);
            Assert.Equal("88.80", sheet.Cells[row, column("AMT")].Text);
            form.Close();
        }

        [Fact]
        public void ImportAddsTheCredentialsOfABatchFileAndASingleFileWithCodesTurnedIntoIds()
        {
            // One file has the batch root holding two credentials and the other a bare credential
            // root, so both shapes are read; FUNDS 1.5E3 must come out as 1500.
            string batch = XmlFile("batch.xml", "<UPAUTHCREDBATCH>" + Credential("AUI1", "01", "2050201", "30201", "11", "100.50")
                + Credential("AUI2", "03", "2050202", "30211", "12", "200") + "</UPAUTHCREDBATCH>");
            string single = XmlFile("single.xml", Credential("AUI3", "02", "2100201", "31002", "13", "1.5E3"));
            Import(batch, single);

            Assert.Contains("导入成功！", Screens.Messages);
            DataTable rows = Stored("AUI1", "AUI2", "AUI3");
            Assert.Equal(new[] { "AUI1", "AUI2", "AUI3" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["AUTHPAYNO"]));
            // Fund codes 01, 03 and 02 become ids 1, 3 and 2; function codes 2050201, 2050202 and
            // 2100201 become 301, 302 and 303; economic codes 30201, 30211 and 31002 become 401,
            // 402 and 403.
            Assert.Equal(new[] { 1, 3, 2 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["FUNDTYPE"])));
            Assert.Equal(new[] { 301, 302, 303 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["EXPFUNC"])));
            Assert.Equal(new[] { 401, 402, 403 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["EXPECONOMIC"])));
            Assert.Equal(new[] { 11, 12, 13 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CCID"])));
            Assert.Equal(new[] { 100.5m, 200m, 1500m }, rows.Rows.Cast<DataRow>().Select(r => (decimal)r["AMT"]));
            Assert.Equal("收款AUI1", rows.Rows[0]["RECINAME"]);
        }

        [Fact]
        public void ImportOfAFileWithAnUnknownCodeAddsNothingOfAnyFileAndSaysWhy()
        {
            string good = XmlFile("good.xml", Credential("AUE1", "01", "2050201", "30201", "21", "10"));
            string badSubject = XmlFile("bad-subject.xml", "<UPAUTHCREDBATCH>" + Credential("AUE2", "01", "2050201", "30201", "22", "10")
                + Credential("AUE3", "01", "9999999", "30201", "23", "10") + "</UPAUTHCREDBATCH>");
            // good.xml is valid on its own, yet the final assertion expects AUE1 to be absent: one
            // bad code keeps every file of that import out.
            Import(good, badSubject);
            Assert.Contains(Screens.Messages, m => m.Contains(badSubject) && m.Contains("功能分类科目编码不存在"));

            Import(XmlFile("bad-economic.xml", Credential("AUE4", "01", "2050201", "99999", "24", "10")));
            Assert.Contains(Screens.Messages, m => m.Contains("支出经济分类编码不存在"));
            // The unclosed root cannot be parsed, so the message must name the file and carry text
            // after its 错误信息： label.
            Import(XmlFile("broken.xml", "<UPAUTHCREDBATCH>"));
            Assert.Contains(Screens.Messages, m => m.Contains("broken.xml") && !m.EndsWith("错误信息："));
            Assert.Equal(0, Stored("AUE1", "AUE2", "AUE3", "AUE4").Rows.Count);
        }

        [Fact]
        public void PrintLayoutChoiceIsRememberedPerVoucherType()
        {
            // Saving an empty value clears the remembered layout for vouchers 520 and 525; the
            // shown AppSetting keeps each key with an empty value rather than removing it.
            AppSetting.SaveAppSetting("1-520", "");
            AppSetting.SaveAppSetting("1-525", "");
            Form owner = Screens.Open(1009);
            Func<int, SortedList<int, VoucherPrint>> layouts = voucherId =>
                new VoucherPrintManage((BaseForm)owner, VMServiceFactory.GetVMService().GetSingleVoucherDefineByID(voucherId), null).VoucherPrintList;
            // Returns what the dialog preselects on opening ("" if nothing), then picks index pick
            // unless pick is negative, and confirms with OK, which saves the choice the next
            // opening reveals.
            Func<int, int, string> choose = (voucherId, pick) =>
            {
                RPSelectPrintManagerForm dialog = new RPSelectPrintManagerForm(voucherId, layouts(voucherId), false);
                string shown = null;
                Screens.WhileDialogs(form =>
                {
                    ComboBox types = (ComboBox)form.Controls.Find("cboVoucherType", true)[0];
                    shown = types.SelectedItem == null ? "" : types.SelectedItem.ToString();
                    if (pick >= 0)
                    {
                        types.SelectedIndex = pick;
                    }
                    ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                    return true;
                }, () => dialog.ShowDialog(owner));
                return shown;
            };
            Assert.Equal(new[] { "YSBKPZ.TIC", "YSBKPZ_DH.TIC" }, layouts(520).Values.Select(v => v.Para1));

            // Trace: a fresh 520 preselects nothing, index 1 is saved, and reopening shows 电汇格式.
            // 525 is then saved separately, and 520 still shows 电汇格式, so choices are kept per
            // voucher id. Picking 0 then turns 520 to 标准格式.
            Assert.Equal("", choose(520, 1));
            Assert.Equal("预算拨款凭证（电汇格式）", choose(520, -1));
            Assert.Equal("", choose(525, 0));
            Assert.Equal("直接支付凭证", choose(525, -1));
            Assert.Equal("预算拨款凭证（电汇格式）", choose(520, 0));
            Assert.Equal("预算拨款凭证（标准格式）", choose(520, -1));
            owner.Close();
        }
    }
}
