/*
 * Exercises the data-access classes directly: each test writes rows through a DAL object, reads
 * them back through the same object's select methods and asserts on what comes back. The voucher
 * DALs come from RPDAOFactory and are cast to their concrete classes. Parallel runs are switched
 * off for the whole assembly, so tests that share the one database run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using LANDANEX.RP.DAL;
using LANDANEX.RP.DAL.Clear;
using LANDANEX.RP.DAL.DPCQ;
using LANDANEX.RP.DAL.DV;
using LANDANEX.RP.DAL.PV;
using LANDANEX.RP.Model.Clear;
using LANDANEX.RP.Model.DPCQ;
using LANDANEX.RP.Model.DV;
using LANDANEX.RP.Model.PV;
using LANDANEX.RP.UI.BasicUIC;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANDANEX.RP.Tests
{
    // The first commit's DAL classes against the MariaDB loaded by createdb.sh (user 1 signed in).
    public class DataLayerTests
    {
        [Fact]
        public void TemplateIsSavedListedForItsCreatorOrWhenPublicRenamedAndDeleted()
        {
            RPOraBaseDAL dao = new RPOraBaseDAL();
            byte[] content = { 1, 2, 3 };
            dao.InsertTemplate(new RPTemplateDTO { TEMPLATENAME = "mine", TEMPLATETYPE = 0, ISPUBLIC = "否", CREATEUSER = 1, TEMPLATECONTENT = content });
            dao.InsertTemplate(new RPTemplateDTO { TEMPLATENAME = "theirs", TEMPLATETYPE = 0, ISPUBLIC = "否", CREATEUSER = 2, TEMPLATECONTENT = content });
            // The returned value is used as the template's id, and it is 0 when that creator has
            // no template of this type and name, as the check on user 2 and "mine" shows.
            int mine = dao.CheckUserRepeatTemplate(0, "mine", 1);
            int theirs = dao.CheckUserRepeatTemplate(0, "theirs", 2);
            Assert.Equal(0, dao.CheckUserRepeatTemplate(0, "mine", 2));

            // The list holds user 1's own templates and public ones, so user 2's private template
            // is absent until it is made public below.
            List<int> listed = dao.SelectAllTemplate(0).Select(t => t.TEMPLATEID).ToList();
            Assert.Contains(mine, listed);
            Assert.DoesNotContain(theirs, listed);
            // The third argument is the public flag; setting 是 on user 2's template puts it into
            // user 1's list.
            dao.UpdateTemplteNameOrPublic(theirs, "theirs", "是");
            Assert.Contains(theirs, dao.SelectAllTemplate(0).Select(t => t.TEMPLATEID));

            // The result is the affected row count, 1 for the single renamed template.
            Assert.Equal(1, dao.UpdateTemplteNameOrPublic(mine, "renamed", "否"));
            // CheckRepeatTemplate looks up by type and name without a creator, so the new name is
            // found right after the rename.
            Assert.True(dao.CheckRepeatTemplate(0, "renamed"));
            // Assert.Equal compares the arrays element by element, so the stored bytes must come
            // back exactly as { 1, 2, 3 }.
            Assert.Equal(content, dao.SelectTemplate(mine).TEMPLATECONTENT);
            Assert.Equal(1, dao.DeleteTemplate(mine));
            // Once the template is deleted, its name is no longer taken.
            Assert.False(dao.CheckRepeatTemplate(0, "renamed"));
        }

        [Fact]
        public void PVVoucherWithTwoLinesIsInsertedReadBackAndUpdated()
        {
            // The factory's result is cast to reach Insert, SelectPV and Update on the concrete
            // class.
            OraPVVoucherDAL dal = (OraPVVoucherDAL)RPDAOFactory.GetPVVoucherDAL();
            PVVoucherModel voucher = new PVVoucherModel { TARGPAYNO = "PV0001", DIGEST = "拨款", AMT = 30.5m, BDGAGENCY = 7, BILLGENTYPE = "0" };
            voucher.PvDetailVoucherModelList.Add(new PVDetailVoucherModel { AMT = 10.25m, BILLID = 11 });
            voucher.PvDetailVoucherModelList.Add(new PVDetailVoucherModel { AMT = 20.25m, BILLID = 12 });
            // Insert returns 1 for the voucher although it also writes two lines, and it fills
            // voucher.TARGPAYID, which every read below uses.
            Assert.Equal(1, dal.Insert(voucher));

            // With true, the detail lines come back with the header; the read after the update
            // passes false and checks only DIGEST.
            PVVoucherModel read = dal.SelectPV(voucher.TARGPAYID, true);
            Assert.Equal("拨款", read.DIGEST);
            Assert.Equal(30.5m, read.AMT);
            // The lines are sorted before comparing, so their read order does not matter; 10.25 +
            // 20.25 equals the header's 30.5.
            Assert.Equal(new[] { 10.25m, 20.25m }, read.PvDetailVoucherModelList.Select(d => d.AMT).OrderBy(a => a));

            read.DIGEST = "改";
            read.AMT = 40m;
            Assert.Equal(1, dal.Update(read, voucher.TARGPAYID));
            Assert.Equal("改", dal.SelectPV(voucher.TARGPAYID, false).DIGEST);
        }

        [Fact]
        public void DVVoucherWithTwoLinesIsInsertedAndReadBack()
        {
            OraDVVoucherDAL dal = (OraDVVoucherDAL)RPDAOFactory.GetDVVoucherDAL();
            DVVoucherModel voucher = new DVVoucherModel { DIREPAYNO = "DV01", AMT = 3m, RECINAME = "收款人", BILLGENTYPE = "2" };
            voucher.DvDetailVoucherModelList.Add(new DVDetailVoucherModel { AMT = 1m, APPLID = 5, BILLID = 50, FUNDSOURCECLASS = 3 });
            voucher.DvDetailVoucherModelList.Add(new DVDetailVoucherModel { AMT = 2m, APPLID = 6, BILLID = 60 });
            Assert.Equal(1, dal.Insert(voucher));

            DVVoucherModel read = dal.SelectDV(voucher.DIREPAYID, true);
            Assert.Equal("收款人", read.RECINAME);
            Assert.Equal(new[] { 5, 6 }, read.DvDetailVoucherModelList.Select(d => d.APPLID).OrderBy(a => a));
            // The second line never set FUNDSOURCECLASS, so it reads back as 0, the int default,
            // and sorts before 3.
            Assert.Equal(new[] { 0, 3 }, read.DvDetailVoucherModelList.Select(d => d.FUNDSOURCECLASS).OrderBy(c => c));
        }

        [Fact]
        public void DPCQBillWithTwoLinesIsInsertedAndDeleted()
        {
            OraDPCQVoucherDAL dal = (OraDPCQVoucherDAL)RPDAOFactory.GetDPCQVoucherDAL();
            List<DPCQVoucherModel> lines = new List<DPCQVoucherModel>
            {
                new DPCQVoucherModel { BILLID = 900, BILLSEQ = 1, DPCQNO = "DL0000000001", DIREPAYNO = "D1", AMT = 12.34m },
                new DPCQVoucherModel { BILLID = 900, BILLSEQ = 2, DPCQNO = "DL0000000001", DIREPAYNO = "D2", AMT = 5m }
            };
            // Both lines share BILLID 900 and number DL0000000001, and Insert returns one count
            // per row, 2 here.
            Assert.Equal(2, dal.Insert(lines));
            // A select by number gives a single model whose AMT is the first line's 12.34, not the
            // 17.34 sum of both lines.
            Assert.Equal(12.34m, dal.SelectDPCQ("DL0000000001").AMT);
            // Deleting by BILLID removes both lines, after which the select by number returns
            // null.
            Assert.Equal(2, dal.Delete(900));
            Assert.Null(dal.SelectDPCQ("DL0000000001"));
        }

        [Fact]
        public void ClearVoucherWithLinesIsAddedReadBackAndDeleted()
        {
            OraClearVoucherDAL dal = (OraClearVoucherDAL)RPDAOFactory.GetClearVoucherDAL();
            ClearVoucherModel voucher = new ClearVoucherModel { APPLNO = "A01", AMT = 9m, FILLPERSON = "1" };
            voucher.ClearDetailModelList.Add(new ClearDetailModel { DIREPAYNO = "D1", AMT = 4m });
            voucher.ClearDetailModelList.Add(new ClearDetailModel { DIREPAYNO = "D2", AMT = 5m });
            // Add fills voucher.CLEARID, which the reads and the delete below use.
            dal.Add(voucher);

            Assert.Equal("A01", dal.SelectClearData(voucher.CLEARID).Rows[0]["APPLNO"]);
            // getBillsSum takes the id as a string and gives 9, the header amount and also 4 + 5
            // of the lines; after the delete it gives 0.
            Assert.Equal(9m, dal.getBillsSum(voucher.CLEARID.ToString()));
            Assert.Equal(1, dal.Delete(voucher.CLEARID));
            Assert.Equal(0, dal.SelectClearData(voucher.CLEARID).Rows.Count);
            Assert.Equal(0m, dal.getBillsSum(voucher.CLEARID.ToString()));
        }
    }
}
