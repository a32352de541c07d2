/*
 * Exercises the business services that RPBOFactory hands out, against the seeded database. Each
 * test creates records through a service and reads them back through that service's find methods.
 * It checks the numbers and ids the service assigns, then updates or deletes the record and checks
 * the outcome. Results are read from the bool returns and from the errMsg passed by ref, which
 * each test reuses across calls. The clear-voucher test first stores a direct payment, so that the
 * file fed to ClearVoucherHandler names an existing PAYNO, and later sets SETLNO through raw SQL
 * to see GetExistSetlNo report it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.Clear;
using LANDANEX.RP.BLL.DPCQ;
using LANDANEX.RP.BLL.DT.ReadClearVoucher.Handler;
using LANDANEX.RP.BLL.DV;
using LANDANEX.RP.BLL.PV;
using LANDANEX.RP.Model.DPCQ;
using LANDANEX.RP.Model.DV;
using LANDANEX.RP.Model.PV;
using LANDANEX.RP.UI.BasicUIC;
using Xunit;

namespace LANDANEX.RP.Tests
{
    // The business objects as RPBOFactory hands them out, on the database loaded by createdb.sh.
    public class BusinessLayerTests
    {
        [Fact]
        public void CreatePVStoresVouchersWithFreshNumbersAndUpdatePVChangesOne()
        {
            IPVManageService service = RPBOFactory.GetPVManageService();
            PVVoucherModel first = new PVVoucherModel { DIGEST = "一", AMT = 5m };
            first.PvDetailVoucherModelList.Add(new PVDetailVoucherModel { AMT = 5m });
            PVVoucherModel second = new PVVoucherModel { DIGEST = "二", AMT = 6m };
            string errMsg = "";
            // The two vouchers go in through two separate CreatePV calls. The distinct-number
            // check below therefore compares numbers handed out by two calls, not within one
            // batch. The test relies on CreatePV writing TARGPAYID and TARGPAYNO back into the
            // model it was given.
            Assert.True(service.CreatePV(new List<PVVoucherModel> { first }, ref errMsg));
            Assert.True(service.CreatePV(new List<PVVoucherModel> { second }, ref errMsg));

            Assert.Equal(12, first.TARGPAYNO.Length);
            Assert.NotEqual(first.TARGPAYNO, second.TARGPAYNO);
            // With true, FindPV is expected to load the detail lines as well, so first's single
            // line must come back. The later call without the flag is read only for DIGEST.
            PVVoucherModel stored = service.FindPV(first.TARGPAYID, true);
            Assert.Equal(first.TARGPAYNO, stored.TARGPAYNO);
            Assert.Single(stored.PvDetailVoucherModelList);

            stored.DIGEST = "改";
            Assert.True(service.UpdatePV(stored, ref errMsg));
            Assert.Equal("改", service.FindPV(first.TARGPAYID).DIGEST);
        }

        [Fact]
        public void CreateDVStoresAVoucherWhoseAmountIsTheSumOfItsLines()
        {
            IDVManageService service = RPBOFactory.GetDVManageService();
            DVVoucherModel voucher = new DVVoucherModel { AMT = 7.5m };
            voucher.DvDetailVoucherModelList.Add(new DVDetailVoucherModel { AMT = 2.5m });
            voucher.DvDetailVoucherModelList.Add(new DVDetailVoucherModel { AMT = 5m });
            string errMsg = "";
            // 7.5 equals 2.5 plus 5, so creation must succeed. The assigned DIREPAYNO must be 10
            // characters long and match the DIREPAYNO column of the row FindDVData returns for the
            // new id.
            Assert.True(service.CreateDV(new List<DVVoucherModel> { voucher }, ref errMsg));
            Assert.Equal(10, voucher.DIREPAYNO.Length);
            Assert.Equal(voucher.DIREPAYNO, service.FindDVData(voucher.DIREPAYID).Rows[0]["DIREPAYNO"]);

            // A header amount of 1 against a single line of 2 breaks the rule that the header
            // equals the sum of its lines. CreateDV must then return false with 不相等 in errMsg.
            DVVoucherModel wrong = new DVVoucherModel { AMT = 1m };
            wrong.DvDetailVoucherModelList.Add(new DVDetailVoucherModel { AMT = 2m });
            Assert.False(service.CreateDV(new List<DVVoucherModel> { wrong }, ref errMsg));
            Assert.Contains("不相等", errMsg);
        }

        [Fact]
        public void DPCQBillOfTwoLinesIsCreatedAndDeleted()
        {
            IDPCQManageService service = RPBOFactory.GetDPCQManageService();
            List<DPCQVoucherModel> lines = new List<DPCQVoucherModel>
            {
                new DPCQVoucherModel { DIREPAYNO = "X1", AMT = 12.34m },
                new DPCQVoucherModel { DIREPAYNO = "X2", AMT = 1m }
            };
            string errMsg = "";
            // Both lines go into one CreateDPCQ call, which must give them one BILLID, sequence
            // numbers 1 and 2 in list order, and a DPCQNO beginning with today's date as yyyyMMdd.
            Assert.True(service.CreateDPCQ(lines, ref errMsg));

            Assert.Equal(lines[0].BILLID, lines[1].BILLID);
            Assert.Equal(new[] { 1, 2 }, lines.Select(l => l.BILLSEQ));
            Assert.StartsWith(DateTime.Today.ToString("yyyyMMdd"), lines[0].DPCQNO);
            // FindDPCQ is used two ways: given the DPCQNO string it returns a model, and given the
            // DPCQID it returns a table whose AMT keeps the exact 12.34.
            DPCQVoucherModel stored = service.FindDPCQ(lines[0].DPCQNO);
            Assert.Equal(lines[0].BILLID, stored.BILLID);
            Assert.Equal(12.34m, service.FindDPCQ(lines[0].DPCQID).Rows[0]["AMT"]);

            // Deletion works on the whole bill by BILLID. Afterwards the number finds nothing, and
            // a second delete of the same bill returns false.
            Assert.True(service.DeleteDPCQ(lines[0].BILLID, ref errMsg));
            Assert.Null(service.FindDPCQ(lines[0].DPCQNO));
            Assert.False(service.DeleteDPCQ(lines[0].BILLID, ref errMsg));
        }

        [Fact]
        public void TemplatesAreCreatedCheckedListedUpdatedAndDeleted()
        {
            IRPManageService service = RPBOFactory.GetRPManageService();
            string errMsg = "";
            RPTemplateDTO template = new RPTemplateDTO { TEMPLATENAME = "业务层模板", TEMPLATETYPE = 1, ISPUBLIC = "否", CREATEUSER = 1, TEMPLATECONTENT = new byte[] { 9 } };
            Assert.True(service.CreateTemplate(template, ref errMsg));
            // The lookup by user 1, name and type 1 returns the template's id, with 0 meaning none
            // found. The id must then appear in user 1's list.
            int id = service.CheckUserRepeatTemplate(1, "业务层模板", 1);
            Assert.NotEqual(0, id);
            Assert.Contains(id, service.QueryAllTemplate(1).Select(t => t.TEMPLATEID));

            // The stored content is replaced whole: the single byte 9 becomes the two bytes 7 and
            // 8.
            Assert.True(service.UpdateTemplateContent(id, new byte[] { 7, 8 }, ref errMsg));
            Assert.Equal(new byte[] { 7, 8 }, service.GetTemplateInfo(id).TEMPLATECONTENT);
            Assert.True(service.DeleteTemplate(id, ref errMsg));
            Assert.DoesNotContain(id, service.QueryAllTemplate(1).Select(t => t.TEMPLATEID));
            Assert.False(service.DeleteTemplate(id, ref errMsg));
        }

        /// <summary>
        /// Builds a one-line clear-voucher file in memory. APPLID becomes the stored voucher's
        /// APPLNO, and the PAYNO of the single DATA line names the direct payment it draws on, with
        /// FUNDS of 8.5.
        /// </summary>
        private static XmlDocument ClearFile(string applId, string payNo)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"gb2312\"?><PAYAPPL DATE=\"2026-12-14\" FUNDCLASSCODE=\"01\" BANKID=\"1\" BANKNAME=\"代理银行\" PAYSTYL=\"D\" APPLID=\"" + applId + "\">"
                + "<DATA SNO=\"101\" SUBJCODE=\"2050201\" UNITCODE=\"101001\" SECTORCODE=\"101\" DESUBJCODE=\"30201\" ITEMCODE=\"P1\" ITEMNAME=\"项目\" FUNDS=\"8.5\" PAYNO=\"" + payNo + "\"/></PAYAPPL>");
            return doc;
        }

        [Fact]
        public void ClearVoucherFileIsStoredWithItsLinesAndRefusalsLeaveNothingBehind()
        {
            IDVManageService dvService = RPBOFactory.GetDVManageService();
            DVVoucherModel paid = new DVVoucherModel { AMT = 8.5m };
            string errMsg = "";
            // The return is not checked here; this voucher exists only so that its DIREPAYNO is a
            // PAYNO the handler can find.
            dvService.CreateDV(new List<DVVoucherModel> { paid }, ref errMsg);
            ClearVoucherHandler handler = new ClearVoucherHandler();
            IClearManageService clearService = RPBOFactory.GetClearManageService();

            // A positive return is the new CLEARID. The bills sum must equal the file's one line
            // of 8.5, and SETLNO for the same file is still empty because nothing has set it yet.
            int clearId = handler.DownloadClearVoucher(ClearFile("AP1", paid.DIREPAYNO), ref errMsg);
            Assert.True(clearId > 0, errMsg);
            Assert.Equal("AP1", clearService.FindClearData(clearId).Rows[0]["APPLNO"]);
            Assert.Equal(8.5m, clearService.getBillsSum(clearId.ToString()));
            Assert.Equal(0, handler.GetExistSetlNo(ClearFile("AP1", paid.DIREPAYNO)).Rows[0]["SETLNO"].ToString().Length);

            // A PAYNO with no direct payment makes the download return 0 and name the number in
            // errMsg. No row exists for AP2 afterwards, so the refused file left no voucher
            // behind.
            Assert.Equal(0, handler.DownloadClearVoucher(ClearFile("AP2", "NOSUCHNO"), ref errMsg));
            Assert.Contains("NOSUCHNO", errMsg);
            Assert.Empty(handler.GetExistSetlNo(ClearFile("AP2", "NOSUCHNO")).Rows.Cast<object>());

            // SETLNO is set directly in the table, bypassing the services, so that GetExistSetlNo
            // has a value to return for AP1.
            clearService.ExecuteSQL("UPDATE T_RPCLEARVOUCHER SET SETLNO = 'S9' WHERE CLEARID = " + clearId);
            Assert.Equal("S9", handler.GetExistSetlNo(ClearFile("AP1", paid.DIREPAYNO)).Rows[0]["SETLNO"]);
        }
    }
}
