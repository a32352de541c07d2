/*
 * Reads and writes direct-payment vouchers in Oracle: a master row in T_RPDIREPAYVOUCHER with
 * detail rows in T_RPDIREPAYDETAIL, a lookup in T_DICBASEDIREBANK, and a status change on workflow
 * rows in T_WFDTO. Inserting a voucher first takes a new key from the base GetSNO, then writes the
 * master row, then copies that key onto each detail model and writes each detail through the
 * private Insert overload. Every write uses positional '?' markers filled from an ordered
 * DACParameters list, so parameter order must follow the column order in the SQL text. Reads put
 * the schema prefix and the integer key straight into the SQL text. They then copy DataRow columns
 * onto model objects through the base field helpers. All shared state comes from the RPOraBaseDAL
 * base: Schema, DBAccess and the helper methods.
 */
namespace LANDANEX.RP.DAL.DV
{
    using LANDANEX.RP.IDAL.DV;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using LANDANEX.RP.Model.DV;
    using Raltetec.Tools.DAC;
    using DDTek.Oracle;

    /// <summary>
    /// Oracle implementation of IDVVoucherDAL and IRPBaseDAO. It declares no fields of its own and
    /// relies on the RPOraBaseDAL base for DBAccess, the Schema prefix, key generation through
    /// GetSNO and the typed field readers. Because it is internal, only code in the same assembly
    /// can create it directly.
    /// </summary>
    internal class OraDVVoucherDAL : RPOraBaseDAL, IDVVoucherDAL, LANDANEX.RP.IDAL.IRPBaseDAO
    {
        #region constructor of OraDVVoucherDAL class
        /// <summary>
        /// Has nothing to initialise because the class keeps no instance state. Each method builds
        /// its own SQL text and parameter collection, so one instance can serve successive calls
        /// with no reset between them.
        /// </summary>
        public OraDVVoucherDAL()
        {
        }
        #endregion

        #region  Implementaion of IDVVoucherDAL interface

        /// <summary>
        /// 直接支付凭证DAL新方法实现
        /// </summary>
        /// <returns></returns>
        public int GetNewDVId()
        {
            // Produces the key for a new master voucher row. Insert(DVVoucherModel) calls it first
            // and stores the result in DIREPAYID. That key is then used both for the master row
            // and for every detail row linked to it.
            try
            {
                // Master rows use the S_RPDIREPAYVOUCHER name here, while detail keys use
                // S_RPDIREPAYDETAIL in SelectNewPVDetailId and in the master Insert loop. Keep the
                // two names distinct when adding new callers.
                return GetSNO("S_RPDIREPAYVOUCHER");
            }
            catch (Exception ex)
            {
                // The catch rethrows the same exception object, so callers receive whatever GetSNO
                // raised, with its type unchanged. The same pattern repeats in most methods below.
                throw ex;
            }
        }

        /// <summary>
        /// 直接支付凭证DAL新方法实现
        /// </summary>
        /// <returns></returns>
        public int SelectNewPVDetailId()
        {
            // Returns a key for a new detail row from GetSNO under the detail name. The private
            // detail Insert calls it at its start for every detail row it writes.
            try
            {
                return GetSNO("S_RPDIREPAYDETAIL");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		/// <summary>
		/// 添加支付凭证
		/// </summary>
		/// <param name="dvVoucherModels"></param>
		/// <returns></returns>
        public int Insert(List<DVVoucherModel> dvVoucherModels)
        {
            // Inserts the vouchers one at a time, in list order, and sums what each call returns.
            // An empty list returns 0. A null list raises a NullReferenceException at the Count
            // check, which the catch rethrows.
            try
            {
                int insertRowCount = 0;
                // Each element goes through the single-model overload, which assigns it its own
                // fresh DIREPAYID, so every model in the list is updated in place with its new
                // key. If one element throws, the loop stops there and later elements are not
                // attempted. This method does not remove rows that earlier iterations already
                // wrote.
                for (int i = 0; i < dvVoucherModels.Count; i++)
                {
                    // The sum adds only what each single-model Insert returns, which is the master
                    // statement's result. For example, three vouchers each reporting 1 give 3,
                    // however many detail lines they carry.
                    insertRowCount += this.Insert(dvVoucherModels[i]);
                }
                return insertRowCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Insert(DVVoucherModel dvVoucherModel)
        {
            // Writes one master voucher row and then each of its detail rows. The steps run in a
            // fixed order: the key is assigned first, because both the DIREPAYID parameter below
            // and every detail row's DIREPAYID are read from the model afterwards.
            try
            {
                int insertCount = 0;
                // Overwrites any DIREPAYID the caller set. After the call, the caller's model
                // object holds the generated key that was written to the master row and to its
                // details.
                dvVoucherModel.DIREPAYID = this.GetNewDVId();
                // Schema is concatenated directly in front of the table name, so it must already
                // contain any separator it needs. For example, a Schema of "RP." gives
                // "RP.T_RPDIREPAYVOUCHER". No values appear in the text: each listed column is
                // matched to a '?' marker that is filled from paramVoucher by position.
                string insertSql = @"Insert Into " + base.Schema + "T_RPDIREPAYVOUCHER" + " (BDGTYPE,BDGLEVEL,EXPTYPE,EXPECONOMIC,EXPFUNC,FUNDTYPE,BDGAGENCY,CCID,BDGSECTOR,PLANGENTYPE,AGENCYBANK,CLEARINGBANK,PLANTYPE,BDGYEAR,BDGDOCNO,SENDDOCTIME," +
                                      "PROGRAMCODE,PROGRAMNAME,AMT,FILLDATE,FILLPERSON,PAYDATE,PAYPERSON,PAYNAME,PAYBANKNAME,PAYBANKNO,PAYACCOUNT,RECINAME," +
                                      "RECIBANKNAME,RECIBANKNO,RECIACCOUNT,VOUHERSTATE,QUNTSTATE,SETTLETYPE,BILLGENTYPE,DIREZEROACCOUNT,E01,E02,E03,E04,E05,E06,E07," +
                                      "E08,E09,E10,T01,T02,T03,T04,T05,T06,T07,T08,N01,N02,N03,N04,N05,N06,N07,N08,N09,T09,T10,N10,DIREPAYID,DIREPAYNO,DIGEST,PAYTYPE,BDGALLOW,FUNDSOURCE,FUNDSOURCETYPE) " +
                                     "Values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                // With positional '?' markers, the order of the Add calls decides which value
                // lands in which column; the '@' names do not steer the mapping. Adding or moving
                // a column in the list above means putting its parameter block at the same
                // position below.
                DACParameters paramVoucher = new DACParameters();
                // One variable is reused for every parameter. Each block assigns a new
                // OracleParameter before configuring and adding it, so later assignments never
                // alter entries already in the collection.
                OracleParameter param = null;

                // Number parameters with Precision 9 and Scale 0 carry whole numbers of up to nine
                // digits: 123456789 fits, while 1234567890 exceeds the declared precision. The
                // size of 22 is the same on every Number parameter in this class.
                param = new OracleParameter("@BDGTYPE", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.BDGTYPE;
                paramVoucher.Add(param);

                param = new OracleParameter("@BDGLEVEL", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.BDGLEVEL;
                paramVoucher.Add(param);

                param = new OracleParameter("@EXPTYPE", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.EXPTYPE;
                paramVoucher.Add(param);

                param = new OracleParameter("@EXPECONOMIC", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.EXPECONOMIC;
                paramVoucher.Add(param);

                param = new OracleParameter("@EXPFUNC", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.EXPFUNC;
                paramVoucher.Add(param);

                param = new OracleParameter("@FUNDTYPE", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.FUNDTYPE;
                paramVoucher.Add(param);

                param = new OracleParameter("@BDGAGENCY", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.BDGAGENCY;
                paramVoucher.Add(param);

                param = new OracleParameter("@CCID", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.CCID;
                paramVoucher.Add(param);

                param = new OracleParameter("@BDGSECTOR", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.BDGSECTOR;
                paramVoucher.Add(param);

                param = new OracleParameter("@PLANGENTYPE", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.PLANGENTYPE;
                paramVoucher.Add(param);

                param = new OracleParameter("@AGENCYBANK", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.AGENCYBANK;
                paramVoucher.Add(param);

                param = new OracleParameter("@CLEARINGBANK", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.CLEARINGBANK;
                paramVoucher.Add(param);

                param = new OracleParameter("@PLANTYPE", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.PLANTYPE;
                paramVoucher.Add(param);

                // BDGYEAR is sent as text, not as a number, and the declared size is four
                // characters. The model's value is passed through as given.
                param = new OracleParameter("@BDGYEAR", OracleDbType.VarChar, 4);
                param.Value = dvVoucherModel.BDGYEAR;
                paramVoucher.Add(param);

                // BDGDOCNO allows up to 255 characters, the same width as the T01 to T10 text
                // slots further down.
                param = new OracleParameter("@BDGDOCNO", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.BDGDOCNO;
                paramVoucher.Add(param);

                // SENDDOCTIME is a ten-character VarChar rather than a date type, so the model's
                // text is stored exactly as supplied. FILLDATE below is declared the same way.
                param = new OracleParameter("@SENDDOCTIME", OracleDbType.VarChar, 10);
                param.Value = dvVoucherModel.SENDDOCTIME;
                paramVoucher.Add(param);

                // The program code and program name are limited to 12 and 30 characters
                // respectively. These declared sizes are repeated identically in Update and in the
                // detail insert.
                param = new OracleParameter("@PROGRAMCODE", OracleDbType.VarChar, 12);
                param.Value = dvVoucherModel.PROGRAMCODE;
                paramVoucher.Add(param);

                param = new OracleParameter("@PROGRAMNAME", OracleDbType.VarChar, 30);
                param.Value = dvVoucherModel.PROGRAMNAME;
                paramVoucher.Add(param);

                // AMT uses Precision 16 and Scale 2, which allows up to fourteen digits before the
                // decimal point and two after, such as 12345678901234.56. This is one digit wider
                // than the N01 to N10 amounts, which use Precision 15.
                param = new OracleParameter("@AMT", OracleDbType.Number, 22);
                param.Precision = 16;
                param.Scale = 2;
                param.Value = dvVoucherModel.AMT;
                paramVoucher.Add(param);

                param = new OracleParameter("@FILLDATE", OracleDbType.VarChar, 10);
                param.Value = dvVoucherModel.FILLDATE;
                paramVoucher.Add(param);

                // FILLPERSON is a 50-character string, while PAYPERSON further down is sent as a
                // nine-digit number. The two person fields therefore take different kinds of
                // values from the model.
                param = new OracleParameter("@FILLPERSON", OracleDbType.VarChar, 50);
                param.Value = dvVoucherModel.FILLPERSON;
                paramVoucher.Add(param);

                // PAYDATE is sent as NVarChar, while FILLDATE and SENDDOCTIME use VarChar; all
                // three have size 10. The payer and receiver text fields that follow are also
                // NVarChar.
                param = new OracleParameter("@PAYDATE", OracleDbType.NVarChar, 10);
                param.Value = dvVoucherModel.PAYDATE;
                paramVoucher.Add(param);

                param = new OracleParameter("@PAYPERSON", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.PAYPERSON;
                paramVoucher.Add(param);

                // The payer and receiver names, bank names, bank numbers and account fields each
                // allow up to 100 characters. Their order here is the order in which they appear
                // in the column list.
                param = new OracleParameter("@PAYNAME", OracleDbType.NVarChar, 100);
                param.Value = dvVoucherModel.PAYNAME;
                paramVoucher.Add(param);

                param = new OracleParameter("@PAYBANKNAME", OracleDbType.NVarChar, 100);
                param.Value = dvVoucherModel.PAYBANKNAME;
                paramVoucher.Add(param);

                param = new OracleParameter("@PAYBANKNO", OracleDbType.NVarChar, 100);
                param.Value = dvVoucherModel.PAYBANKNO;
                paramVoucher.Add(param);

                param = new OracleParameter("@PAYACCOUNT", OracleDbType.NVarChar, 100);
                param.Value = dvVoucherModel.PAYACCOUNT;
                paramVoucher.Add(param);

                param = new OracleParameter("@RECINAME", OracleDbType.NVarChar, 100);
                param.Value = dvVoucherModel.RECINAME;
                paramVoucher.Add(param);

                param = new OracleParameter("@RECIBANKNAME", OracleDbType.NVarChar, 100);
                param.Value = dvVoucherModel.RECIBANKNAME;
                paramVoucher.Add(param);

                param = new OracleParameter("@RECIBANKNO", OracleDbType.NVarChar, 100);
                param.Value = dvVoucherModel.RECIBANKNO;
                paramVoucher.Add(param);

                param = new OracleParameter("@RECIACCOUNT", OracleDbType.NVarChar, 100);
                param.Value = dvVoucherModel.RECIACCOUNT;
                paramVoucher.Add(param);

                // VOUHERSTATE, QUNTSTATE and BILLGENTYPE are one-character codes, and SETTLETYPE
                // allows two. The spelling VOUHERSTATE is the same in the SQL and the model
                // property, so a rename must change both.
                param = new OracleParameter("@VOUHERSTATE", OracleDbType.NVarChar, 1);
                param.Value = dvVoucherModel.VOUHERSTATE;
                paramVoucher.Add(param);

                param = new OracleParameter("@QUNTSTATE", OracleDbType.NVarChar, 1);
                param.Value = dvVoucherModel.QUNTSTATE;
                paramVoucher.Add(param);

                param = new OracleParameter("@SETTLETYPE", OracleDbType.NVarChar, 2);
                param.Value = dvVoucherModel.SETTLETYPE;
                paramVoucher.Add(param);

                param = new OracleParameter("@BILLGENTYPE", OracleDbType.NVarChar, 1);
                param.Value = dvVoucherModel.BILLGENTYPE;
                paramVoucher.Add(param);

                // DIREZEROACCOUNT is declared with Precision 22 and Scale 0, wider than the
                // nine-digit codes around it.
                param = new OracleParameter("@DIREZEROACCOUNT", OracleDbType.Number, 22);
                param.Precision = 22;
                param.Scale = 0;
                param.Value = dvVoucherModel.DIREZEROACCOUNT;
                paramVoucher.Add(param);

                // E01 to E10 are ten whole-number slots using the same nine-digit precision as the
                // other codes. They are written with identical declarations in the master insert,
                // the update and the detail insert.
                param = new OracleParameter("@E01", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.E01;
                paramVoucher.Add(param);

                param = new OracleParameter("@E02", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.E02;
                paramVoucher.Add(param);

                param = new OracleParameter("@E03", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.E03;
                paramVoucher.Add(param);

                param = new OracleParameter("@E04", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.E04;
                paramVoucher.Add(param);

                param = new OracleParameter("@E05", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.E05;
                paramVoucher.Add(param);

                param = new OracleParameter("@E06", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.E06;
                paramVoucher.Add(param);

                param = new OracleParameter("@E07", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.E07;
                paramVoucher.Add(param);

                param = new OracleParameter("@E08", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.E08;
                paramVoucher.Add(param);

                param = new OracleParameter("@E09", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.E09;
                paramVoucher.Add(param);

                param = new OracleParameter("@E10", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.E10;
                paramVoucher.Add(param);

                // T01 to T08 are 255-character text slots. T09 and T10 are not next to them; they
                // come later, after N09, because that is where the column list places them.
                param = new OracleParameter("@T01", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.T01;
                paramVoucher.Add(param);

                param = new OracleParameter("@T02", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.T02;
                paramVoucher.Add(param);

                param = new OracleParameter("@T03", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.T03;
                paramVoucher.Add(param);

                param = new OracleParameter("@T04", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.T04;
                paramVoucher.Add(param);

                param = new OracleParameter("@T05", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.T05;
                paramVoucher.Add(param);

                param = new OracleParameter("@T06", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.T06;
                paramVoucher.Add(param);

                param = new OracleParameter("@T07", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.T07;
                paramVoucher.Add(param);

                param = new OracleParameter("@T08", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.T08;
                paramVoucher.Add(param);

                // N01 to N10 are decimals with Precision 15 and Scale 2, allowing values up to
                // 9999999999999.99. N10 comes after T09 and T10 to keep the parameter order in
                // step with the column list.
                param = new OracleParameter("@N01", OracleDbType.Number, 22);
                param.Precision = 15;
                param.Scale = 2;
                param.Value = dvVoucherModel.N01;
                paramVoucher.Add(param);

                param = new OracleParameter("@N02", OracleDbType.Number, 22);
                param.Precision = 15;
                param.Scale = 2;
                param.Value = dvVoucherModel.N02;
                paramVoucher.Add(param);

                param = new OracleParameter("@N03", OracleDbType.Number, 22);
                param.Precision = 15;
                param.Scale = 2;
                param.Value = dvVoucherModel.N03;
                paramVoucher.Add(param);

                param = new OracleParameter("@N04", OracleDbType.Number, 22);
                param.Precision = 15;
                param.Scale = 2;
                param.Value = dvVoucherModel.N04;
                paramVoucher.Add(param);

                param = new OracleParameter("@N05", OracleDbType.Number, 22);
                param.Precision = 15;
                param.Scale = 2;
                param.Value = dvVoucherModel.N05;
                paramVoucher.Add(param);

                param = new OracleParameter("@N06", OracleDbType.Number, 22);
                param.Precision = 15;
                param.Scale = 2;
                param.Value = dvVoucherModel.N06;
                paramVoucher.Add(param);

                param = new OracleParameter("@N07", OracleDbType.Number, 22);
                param.Precision = 15;
                param.Scale = 2;
                param.Value = dvVoucherModel.N07;
                paramVoucher.Add(param);

                param = new OracleParameter("@N08", OracleDbType.Number, 22);
                param.Precision = 15;
                param.Scale = 2;
                param.Value = dvVoucherModel.N08;
                paramVoucher.Add(param);

                param = new OracleParameter("@N09", OracleDbType.Number, 22);
                param.Precision = 15;
                param.Scale = 2;
                param.Value = dvVoucherModel.N09;
                paramVoucher.Add(param);

                // The T09 and T10 blocks sit between N09 and N10. Moving them next to T08 would
                // shift every later value into the wrong column.
                param = new OracleParameter("@T09", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.T09;
                paramVoucher.Add(param);

                param = new OracleParameter("@T10", OracleDbType.VarChar, 255);
                param.Value = dvVoucherModel.T10;
                paramVoucher.Add(param);

                param = new OracleParameter("@N10", OracleDbType.Number, 22);
                param.Precision = 15;
                param.Scale = 2;
                param.Value = dvVoucherModel.N10;
                paramVoucher.Add(param);

                // Carries the key assigned at the top of this method, with Precision 22. The loop
                // below copies this same value onto every detail row.
                param = new OracleParameter("@DIREPAYID", OracleDbType.Number, 22);
                param.Precision = 22;
                param.Scale = 0;
                param.Value = dvVoucherModel.DIREPAYID;
                paramVoucher.Add(param);

                // DIREPAYNO is taken from the model as supplied, up to ten characters. This method
                // generates only DIREPAYID, not this number.
                param = new OracleParameter("@DIREPAYNO", OracleDbType.VarChar, 10);
                param.Value = dvVoucherModel.DIREPAYNO;
                paramVoucher.Add(param);

                // DIGEST allows up to 100 characters. It is the first of the trailing columns that
                // the master table shares by name with the detail table.
                param = new OracleParameter("@DIGEST", OracleDbType.VarChar, 100);
                param.Value = dvVoucherModel.DIGEST;
                paramVoucher.Add(param);

                // The last four columns are codes with nine-digit precision. The master table has
                // FUNDSOURCETYPE, where the detail table's matching column is FUNDSOURCECLASS.
                param = new OracleParameter("@PAYTYPE", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.PAYTYPE;
                paramVoucher.Add(param);

                param = new OracleParameter("@BDGALLOW", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.BDGALLOW;
                paramVoucher.Add(param);

                param = new OracleParameter("@FUNDSOURCE", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.FUNDSOURCE;
                paramVoucher.Add(param);

                param = new OracleParameter("@FUNDSOURCETYPE", OracleDbType.Number, 22);
                param.Precision = 9;
                param.Scale = 0;
                param.Value = dvVoucherModel.FUNDSOURCETYPE;
                paramVoucher.Add(param);

                //往T_RPDIREPAYVOUCHER新增一笔数据
                insertCount = DBAccess.ExecuteNonQuery(CommandType.Text, insertSql, paramVoucher, false);

                //对每一笔detail进行插入数据处理
                for (int i = 0; i < dvVoucherModel.DvDetailVoucherModelList.Count; i++)
                {
                    dvVoucherModel.DvDetailVoucherModelList[i].DIREPAYITEMID = this.GetSNO("S_RPDIREPAYDETAIL");
                    // Copying the master key ties each detail row to the row just inserted. This
                    // step depends on the key assigned at the top of the method and must come
                    // after it.
                    dvVoucherModel.DvDetailVoucherModelList[i].DIREPAYID = dvVoucherModel.DIREPAYID;
                    // This call resolves, by argument type, to the private DVDetailVoucherModel
                    // overload, not to this method. Its returned count is not added to
                    // insertCount.
                    this.Insert(dvVoucherModel.DvDetailVoucherModelList[i]);
                }

                // Returns whatever the master statement's execution reported. A voucher with five
                // detail lines therefore reports the same value as one with none.
                return insertCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新直接支付凭证
        /// </summary>
        /// <param name="dvVoucherModel"></param>
		/// <param name="direpayid">主键</param>
        /// <returns></returns>
        public int Update(DVVoucherModel dvVoucherModel, int direpayid)
		{
			// Rewrites every listed column of one master row, chosen by the direpayid argument,
			// with the model's values. It uses Insert's column order plus one extra key parameter
			// at the end. Detail rows in T_RPDIREPAYDETAIL are not touched, and no key is
			// generated.
			try
			{ 
				// Here the statement is a constant with a {0} slot that string.Format fills with
				// Schema just before execution. Only the schema goes into the text; every value is
				// a '?' marker.
				const string updateSql =  @"Update {0}T_RPDIREPAYVOUCHER Set BDGTYPE=?, BDGLEVEL=?, EXPTYPE=?, EXPECONOMIC=?, EXPFUNC=?, FUNDTYPE=?, BDGAGENCY=?, CCID=?, BDGSECTOR=?, PLANGENTYPE=?, " +
													"AGENCYBANK=?, CLEARINGBANK=?, PLANTYPE=?, BDGYEAR=?, BDGDOCNO=?, SENDDOCTIME=?, PROGRAMCODE=?, PROGRAMNAME=?, AMT=?, FILLDATE=?, FILLPERSON=?, " +
													"PAYDATE=?, PAYPERSON=?, PAYNAME=?, PAYBANKNAME=?, PAYBANKNO=?, PAYACCOUNT=?, RECINAME=?, RECIBANKNAME=?, RECIBANKNO=?, RECIACCOUNT=? ,VOUHERSTATE=?, " +
													"QUNTSTATE=?, SETTLETYPE=?, BILLGENTYPE=?, DIREZEROACCOUNT=?, E01=?, E02=?, E03=?, E04=?, E05=?, E06=?, E07=?, E08=?, E09=?, E10=?, T01=?, T02=?, T03=?, " +
													"T04=?, T05=?, T06=?, T07=?, T08=?, N01=?, N02=?, N03=?, N04=?, N05=?, N06=?, N07=?, N08=?, N09=?, T09=?, T10=?, N10=?, DIREPAYID=?, DIREPAYNO=?, " +
													"DIGEST=?, PAYTYPE=?, BDGALLOW=?, FUNDSOURCE=?, FUNDSOURCETYPE=? Where DIREPAYID = ?";

				// Order again decides binding. The SET markers come first, in the same sequence as
				// Insert's columns, and the final marker belongs to the WHERE clause.
				DACParameters paramVoucher = new DACParameters();
				OracleParameter param = null;

				// Each SET parameter block repeats Insert's type, size, precision and scale
				// exactly. Keep the two methods' declarations identical so that any value Insert
				// accepts is also accepted by Update.
				param = new OracleParameter("@BDGTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.BDGTYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGLEVEL", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.BDGLEVEL;
				paramVoucher.Add(param);

				param = new OracleParameter("@EXPTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.EXPTYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@EXPECONOMIC", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.EXPECONOMIC;
				paramVoucher.Add(param);

				param = new OracleParameter("@EXPFUNC", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.EXPFUNC;
				paramVoucher.Add(param);

				param = new OracleParameter("@FUNDTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.FUNDTYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGAGENCY", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.BDGAGENCY;
				paramVoucher.Add(param);

				param = new OracleParameter("@CCID", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.CCID;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGSECTOR", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.BDGSECTOR;
				paramVoucher.Add(param);

				param = new OracleParameter("@PLANGENTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.PLANGENTYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@AGENCYBANK", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.AGENCYBANK;
				paramVoucher.Add(param);

				param = new OracleParameter("@CLEARINGBANK", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.CLEARINGBANK;
				paramVoucher.Add(param);

				param = new OracleParameter("@PLANTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.PLANTYPE;
				paramVoucher.Add(param);

				// Same four-character text declaration for BDGYEAR as in Insert.
				param = new OracleParameter("@BDGYEAR", OracleDbType.VarChar, 4);
				param.Value = dvVoucherModel.BDGYEAR;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGDOCNO", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.BDGDOCNO;
				paramVoucher.Add(param);

				param = new OracleParameter("@SENDDOCTIME", OracleDbType.VarChar, 10);
				param.Value = dvVoucherModel.SENDDOCTIME;
				paramVoucher.Add(param);

				param = new OracleParameter("@PROGRAMCODE", OracleDbType.VarChar, 12);
				param.Value = dvVoucherModel.PROGRAMCODE;
				paramVoucher.Add(param);

				param = new OracleParameter("@PROGRAMNAME", OracleDbType.VarChar, 30);
				param.Value = dvVoucherModel.PROGRAMNAME;
				paramVoucher.Add(param);

				// AMT keeps Precision 16 and Scale 2 here too, so an amount read back and saved
				// again keeps its two decimal places.
				param = new OracleParameter("@AMT", OracleDbType.Number, 22);
				param.Precision = 16;
				param.Scale = 2;
				param.Value = dvVoucherModel.AMT;
				paramVoucher.Add(param);

				param = new OracleParameter("@FILLDATE", OracleDbType.VarChar, 10);
				param.Value = dvVoucherModel.FILLDATE;
				paramVoucher.Add(param);

				param = new OracleParameter("@FILLPERSON", OracleDbType.VarChar, 50);
				param.Value = dvVoucherModel.FILLPERSON;
				paramVoucher.Add(param);

				// PAYDATE stays NVarChar in the update as well, while FILLDATE stays VarChar.
				param = new OracleParameter("@PAYDATE", OracleDbType.NVarChar, 10);
				param.Value = dvVoucherModel.PAYDATE;
				paramVoucher.Add(param);

				param = new OracleParameter("@PAYPERSON", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.PAYPERSON;
				paramVoucher.Add(param);

				param = new OracleParameter("@PAYNAME", OracleDbType.NVarChar, 100);
				param.Value = dvVoucherModel.PAYNAME;
				paramVoucher.Add(param);

				param = new OracleParameter("@PAYBANKNAME", OracleDbType.NVarChar, 100);
				param.Value = dvVoucherModel.PAYBANKNAME;
				paramVoucher.Add(param);

				param = new OracleParameter("@PAYBANKNO", OracleDbType.NVarChar, 100);
				param.Value = dvVoucherModel.PAYBANKNO;
				paramVoucher.Add(param);

				param = new OracleParameter("@PAYACCOUNT", OracleDbType.NVarChar, 100);
				param.Value = dvVoucherModel.PAYACCOUNT;
				paramVoucher.Add(param);

				param = new OracleParameter("@RECINAME", OracleDbType.NVarChar, 100);
				param.Value = dvVoucherModel.RECINAME;
				paramVoucher.Add(param);

				param = new OracleParameter("@RECIBANKNAME", OracleDbType.NVarChar, 100);
				param.Value = dvVoucherModel.RECIBANKNAME;
				paramVoucher.Add(param);

				param = new OracleParameter("@RECIBANKNO", OracleDbType.NVarChar, 100);
				param.Value = dvVoucherModel.RECIBANKNO;
				paramVoucher.Add(param);

				param = new OracleParameter("@RECIACCOUNT", OracleDbType.NVarChar, 100);
				param.Value = dvVoucherModel.RECIACCOUNT;
				paramVoucher.Add(param);

				param = new OracleParameter("@VOUHERSTATE", OracleDbType.NVarChar, 1);
				param.Value = dvVoucherModel.VOUHERSTATE;
				paramVoucher.Add(param);

				param = new OracleParameter("@QUNTSTATE", OracleDbType.NVarChar, 1);
				param.Value = dvVoucherModel.QUNTSTATE;
				paramVoucher.Add(param);

				param = new OracleParameter("@SETTLETYPE", OracleDbType.NVarChar, 2);
				param.Value = dvVoucherModel.SETTLETYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@BILLGENTYPE", OracleDbType.NVarChar, 1);
				param.Value = dvVoucherModel.BILLGENTYPE;
				paramVoucher.Add(param);

				// DIREZEROACCOUNT keeps its Precision 22 declaration in the update.
				param = new OracleParameter("@DIREZEROACCOUNT", OracleDbType.Number, 22);
				param.Precision = 22;
				param.Scale = 0;
				param.Value = dvVoucherModel.DIREZEROACCOUNT;
				paramVoucher.Add(param);

				param = new OracleParameter("@E01", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.E01;
				paramVoucher.Add(param);

				param = new OracleParameter("@E02", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.E02;
				paramVoucher.Add(param);

				param = new OracleParameter("@E03", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.E03;
				paramVoucher.Add(param);

				param = new OracleParameter("@E04", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.E04;
				paramVoucher.Add(param);

				param = new OracleParameter("@E05", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.E05;
				paramVoucher.Add(param);

				param = new OracleParameter("@E06", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.E06;
				paramVoucher.Add(param);

				param = new OracleParameter("@E07", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.E07;
				paramVoucher.Add(param);

				param = new OracleParameter("@E08", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.E08;
				paramVoucher.Add(param);

				param = new OracleParameter("@E09", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.E09;
				paramVoucher.Add(param);

				param = new OracleParameter("@E10", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.E10;
				paramVoucher.Add(param);

				// The T01 to T08 text slots keep their 255-character size, in the same order as in
				// Insert.
				param = new OracleParameter("@T01", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.T01;
				paramVoucher.Add(param);

				param = new OracleParameter("@T02", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.T02;
				paramVoucher.Add(param);

				param = new OracleParameter("@T03", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.T03;
				paramVoucher.Add(param);

				param = new OracleParameter("@T04", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.T04;
				paramVoucher.Add(param);

				param = new OracleParameter("@T05", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.T05;
				paramVoucher.Add(param);

				param = new OracleParameter("@T06", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.T06;
				paramVoucher.Add(param);

				param = new OracleParameter("@T07", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.T07;
				paramVoucher.Add(param);

				param = new OracleParameter("@T08", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.T08;
				paramVoucher.Add(param);

				// The N slots keep Precision 15 and Scale 2. As in Insert, N10 is placed after T09
				// and T10.
				param = new OracleParameter("@N01", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvVoucherModel.N01;
				paramVoucher.Add(param);

				param = new OracleParameter("@N02", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvVoucherModel.N02;
				paramVoucher.Add(param);

				param = new OracleParameter("@N03", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvVoucherModel.N03;
				paramVoucher.Add(param);

				param = new OracleParameter("@N04", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvVoucherModel.N04;
				paramVoucher.Add(param);

				param = new OracleParameter("@N05", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvVoucherModel.N05;
				paramVoucher.Add(param);

				param = new OracleParameter("@N06", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvVoucherModel.N06;
				paramVoucher.Add(param);

				param = new OracleParameter("@N07", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvVoucherModel.N07;
				paramVoucher.Add(param);

				param = new OracleParameter("@N08", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvVoucherModel.N08;
				paramVoucher.Add(param);

				param = new OracleParameter("@N09", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvVoucherModel.N09;
				paramVoucher.Add(param);

				param = new OracleParameter("@T09", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.T09;
				paramVoucher.Add(param);

				param = new OracleParameter("@T10", OracleDbType.VarChar, 255);
				param.Value = dvVoucherModel.T10;
				paramVoucher.Add(param);

				param = new OracleParameter("@N10", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvVoucherModel.N10;
				paramVoucher.Add(param);

				// The key column is itself in the SET list and takes the model's DIREPAYID, while
				// the WHERE clause uses the direpayid argument. With direpayid 100 and a model key
				// of 100, the key is rewritten to the same value. With a model key of 101, row 100
				// would end up with key 101.
				param = new OracleParameter("@DIREPAYID", OracleDbType.Number, 22);
				param.Precision = 22;
				param.Scale = 0;
				param.Value = dvVoucherModel.DIREPAYID;
				paramVoucher.Add(param);

				param = new OracleParameter("@DIREPAYNO", OracleDbType.VarChar, 10);
				param.Value = dvVoucherModel.DIREPAYNO;
				paramVoucher.Add(param);

				param = new OracleParameter("@DIGEST", OracleDbType.VarChar, 100);
				param.Value = dvVoucherModel.DIGEST;
				paramVoucher.Add(param);

				// The trailing codes PAYTYPE, BDGALLOW, FUNDSOURCE and FUNDSOURCETYPE end the SET
				// list in the same order as Insert.
				param = new OracleParameter("@PAYTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.PAYTYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGALLOW", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.BDGALLOW;
				paramVoucher.Add(param);

				param = new OracleParameter("@FUNDSOURCE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.FUNDSOURCE;
				paramVoucher.Add(param);

				param = new OracleParameter("@FUNDSOURCETYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvVoucherModel.FUNDSOURCETYPE;
				paramVoucher.Add(param);

                // This last parameter fills the WHERE DIREPAYID marker, so it must stay after all
                // the SET parameters. If no row has that key, the statement matches nothing and no
                // row changes.
                param = new OracleParameter("@WDIREPAYID", OracleDbType.Number, 22);
                param.Precision = 22;
                param.Scale = 0;
                param.Value = direpayid;
				paramVoucher.Add(param);
                //update ---- T_RPDIREPAYVOUCHER表
                return DBAccess.ExecuteNonQuery(CommandType.Text, string.Format(updateSql, base.Schema), paramVoucher, false);
				
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// 根据pk，将相应的wfdto状态置为作废
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="direpayid"></param>
        /// <returns></returns>
        public int Delete(int menuId, int direpayid)
        {
            // Does not remove any voucher or detail row. It looks up the workflow description for
            // the menu, then updates STATUS on the T_WFDTO rows matching that description and the
            // voucher id. T_RPDIREPAYVOUCHER and T_RPDIREPAYDETAIL are left unchanged.
            try
            {
                // The workflow service is obtained from its factory on every call.
                // FindWFDescByMenu turns the menu id into the workflow description id used in the
                // WHERE clause.
                LANDANEX.WF.IWFService wfService = LANDANEX.WF.WFServiceFactory.GetWFService();
                int wfDescId = wfService.FindWFDescByMenu(menuId);
                // The voucher key is matched against BILLID, so the workflow rows are found by the
                // pair of description id and voucher id. The new STATUS value is written literally
                // into the SQL rather than passed as a parameter.
                string deleteSql = "Update " + base.Schema + "T_WFDTO Set STATUS=2 Where WFDESCID = ? And BILLID= ?";
                DACParameters parameters = new DACParameters();
                // There are two positional parameters, WFDESCID first and BILLID second, matching
                // the order of the markers in the WHERE clause.
                OracleParameter param = new OracleParameter("@WFDESCID", OracleDbType.Number, 22);
                param.Precision = 22;
                param.Scale = 0;

                param.Value = wfDescId;
                parameters.Add(param);

                // BILLID takes the voucher key with Precision 22, the same width used for
                // DIREPAYID in the voucher statements.
                param = new OracleParameter("@BILLID", OracleDbType.Number, 22);
                param.Precision = 22;
                param.Scale = 0;
                param.Value = direpayid;
                parameters.Add(param);

                // Returns the statement's result for the workflow table. If no workflow row
                // matches the pair, nothing changes.
                return DBAccess.ExecuteNonQuery(CommandType.Text, deleteSql, parameters, false);

            }
            catch (Exception ex)
            {
                throw ex;
            }
		}

        /// <summary>
        /// 查询直接支付凭证
        /// </summary>
        /// <param name="direPayId"></param>
        /// <param name="withDetailData"></param>
        /// <returns></returns>
        public DVVoucherModel SelectDV(int direPayId, bool withDetailData)
        {
            // Reads one master voucher by key and, on request, its detail rows. Returns null when
            // no master row is found; in that case the detail query does not run, even when
            // withDetailData is true.
            const string selectSql = "Select RECIACCOUNTID, PAYDATE, PAYPERSON, PAYNAME, PAYBANKNAME, PAYBANKNO, PAYACCOUNT, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, " +
                   "VOUHERSTATE, QUNTSTATE, SETTLETYPE, BILLGENTYPE, DIREZEROACCOUNT, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, " +
                   "T08, N01, N02, N03, N04, N05, N06, N07, N08, N09, T09, T10, N10, DIREPAYID, DIREPAYNO, DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, " +
                   "BDGLEVEL, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, " +
                   "SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, FILLDATE, FILLPERSON " +
                   "From {0}T_RPDIREPAYVOUCHER Where DIREPAYID = {1}";
            // direPayId is formatted into the text as an integer; for example, 100 gives "Where
            // DIREPAYID = 100". The statement then runs with no parameters, which matches the null
            // passed below.
            string sql = string.Format(selectSql, base.Schema, direPayId);
            // The last argument names the resulting DataTable. Values are then read by column
            // name, so the mapping does not depend on the order of the select list.
            DataTable dvVoucherTable = DBAccess.ExecuteDataTable(CommandType.Text, sql, null, "T_RPDIREPAYVOUCHER");
            DVVoucherModel dvVoucherModel = null;
            // Only the first row is mapped. If several rows shared the key, the rest would be
            // ignored.
            if (dvVoucherTable.Rows.Count > 0)
            {
                dvVoucherModel = new DVVoucherModel();
                // Text columns are read with ToString, so a database null comes back as an empty
                // string rather than null. Numeric columns go through the base GetIntFieldValue
                // and GetDecimalFieldValue helpers instead.
                dvVoucherModel.PAYDATE = dvVoucherTable.Rows[0]["PAYDATE"].ToString();
                dvVoucherModel.PAYPERSON = base.GetIntFieldValue(dvVoucherTable.Rows[0], "PAYPERSON");
                dvVoucherModel.PAYNAME = dvVoucherTable.Rows[0]["PAYNAME"].ToString();
                dvVoucherModel.PAYBANKNAME = dvVoucherTable.Rows[0]["PAYBANKNAME"].ToString();
                dvVoucherModel.PAYBANKNO = dvVoucherTable.Rows[0]["PAYBANKNO"].ToString();
                dvVoucherModel.PAYACCOUNT = dvVoucherTable.Rows[0]["PAYACCOUNT"].ToString();
                dvVoucherModel.RECINAME = dvVoucherTable.Rows[0]["RECINAME"].ToString();
                dvVoucherModel.RECIBANKNAME = dvVoucherTable.Rows[0]["RECIBANKNAME"].ToString();
                dvVoucherModel.RECIBANKNO = dvVoucherTable.Rows[0]["RECIBANKNO"].ToString();
                dvVoucherModel.RECIACCOUNT = dvVoucherTable.Rows[0]["RECIACCOUNT"].ToString();
                dvVoucherModel.VOUHERSTATE = dvVoucherTable.Rows[0]["VOUHERSTATE"].ToString();
                dvVoucherModel.QUNTSTATE = dvVoucherTable.Rows[0]["QUNTSTATE"].ToString();
                dvVoucherModel.SETTLETYPE = dvVoucherTable.Rows[0]["SETTLETYPE"].ToString();
                dvVoucherModel.BILLGENTYPE = dvVoucherTable.Rows[0]["BILLGENTYPE"].ToString();

                dvVoucherModel.DIREZEROACCOUNT = base.GetIntFieldValue(dvVoucherTable.Rows[0],"DIREZEROACCOUNT");
                // The E slots and the code columns are read with the int helper, matching the
                // whole-number declarations used when writing them.
                dvVoucherModel.E01 = base.GetIntFieldValue(dvVoucherTable.Rows[0], "E01");
                dvVoucherModel.E02 = base.GetIntFieldValue(dvVoucherTable.Rows[0], "E02");
                dvVoucherModel.E03 = base.GetIntFieldValue(dvVoucherTable.Rows[0], "E03");
                dvVoucherModel.E04 = base.GetIntFieldValue(dvVoucherTable.Rows[0], "E04");
                dvVoucherModel.E05 = base.GetIntFieldValue(dvVoucherTable.Rows[0], "E05");
                dvVoucherModel.E06 = base.GetIntFieldValue(dvVoucherTable.Rows[0], "E06");
                dvVoucherModel.E07 = base.GetIntFieldValue(dvVoucherTable.Rows[0], "E07");
                dvVoucherModel.E08 = base.GetIntFieldValue(dvVoucherTable.Rows[0], "E08");
                dvVoucherModel.E09 = base.GetIntFieldValue(dvVoucherTable.Rows[0], "E09");
                dvVoucherModel.E10 = base.GetIntFieldValue(dvVoucherTable.Rows[0], "E10");
                // T01 to T10 are read as strings with ToString, the same way as the other text
                // columns.
                dvVoucherModel.T01 = dvVoucherTable.Rows[0]["T01"].ToString();
                dvVoucherModel.T02 = dvVoucherTable.Rows[0]["T02"].ToString();
                dvVoucherModel.T03 = dvVoucherTable.Rows[0]["T03"].ToString();
                dvVoucherModel.T04 = dvVoucherTable.Rows[0]["T04"].ToString();
                dvVoucherModel.T05 = dvVoucherTable.Rows[0]["T05"].ToString();
                dvVoucherModel.T06 = dvVoucherTable.Rows[0]["T06"].ToString();
                dvVoucherModel.T07 = dvVoucherTable.Rows[0]["T07"].ToString();
                dvVoucherModel.T08 = dvVoucherTable.Rows[0]["T08"].ToString();

                // N01 to N10 and AMT use the decimal helper, so their two decimal places survive a
                // read followed by an Update.
                dvVoucherModel.N01 = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "N01");
                dvVoucherModel.N02 = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "N02");
                dvVoucherModel.N03 = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "N03");
                dvVoucherModel.N04 = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "N04");
                dvVoucherModel.N05 = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "N05");
                dvVoucherModel.N06 = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "N06");
                dvVoucherModel.N07 = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "N07");
                dvVoucherModel.N08 = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "N08");
                dvVoucherModel.N09 = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "N09");

                dvVoucherModel.T09 = dvVoucherTable.Rows[0]["T09"].ToString();
                dvVoucherModel.T10 = dvVoucherTable.Rows[0]["T10"].ToString();

                dvVoucherModel.N10 = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "N10");
                // DIREPAYID is read from the row, so the returned model carries the stored key. A
                // later Update that passes the same key leaves it unchanged.
                dvVoucherModel.DIREPAYID = base.GetIntFieldValue(dvVoucherTable.Rows[0], "DIREPAYID");
                dvVoucherModel.DIREPAYNO = dvVoucherTable.Rows[0]["DIREPAYNO"].ToString();
                dvVoucherModel.DIGEST = dvVoucherTable.Rows[0]["DIGEST"].ToString();
                dvVoucherModel.PAYTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[0], "PAYTYPE");
                dvVoucherModel.BDGALLOW = base.GetIntFieldValue(dvVoucherTable.Rows[0], "BDGALLOW");
                dvVoucherModel.FUNDSOURCE = base.GetIntFieldValue(dvVoucherTable.Rows[0], "FUNDSOURCE");
                dvVoucherModel.FUNDSOURCETYPE = base.GetIntFieldValue(dvVoucherTable.Rows[0], "FUNDSOURCETYPE");
                dvVoucherModel.BDGTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[0], "BDGTYPE");
                dvVoucherModel.BDGLEVEL = base.GetIntFieldValue(dvVoucherTable.Rows[0], "BDGLEVEL");
                dvVoucherModel.EXPTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[0], "EXPTYPE");
                dvVoucherModel.EXPECONOMIC = base.GetIntFieldValue(dvVoucherTable.Rows[0], "EXPECONOMIC");
                dvVoucherModel.EXPFUNC = base.GetIntFieldValue(dvVoucherTable.Rows[0], "EXPFUNC");
                dvVoucherModel.FUNDTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[0], "FUNDTYPE");
                dvVoucherModel.BDGAGENCY = base.GetIntFieldValue(dvVoucherTable.Rows[0], "BDGAGENCY");
                dvVoucherModel.CCID = base.GetIntFieldValue(dvVoucherTable.Rows[0], "CCID");
                dvVoucherModel.BDGSECTOR = base.GetIntFieldValue(dvVoucherTable.Rows[0], "BDGSECTOR");
                dvVoucherModel.PLANGENTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[0], "PLANGENTYPE");
                dvVoucherModel.AGENCYBANK = base.GetIntFieldValue(dvVoucherTable.Rows[0], "AGENCYBANK");
                dvVoucherModel.CLEARINGBANK = base.GetIntFieldValue(dvVoucherTable.Rows[0], "CLEARINGBANK");
                dvVoucherModel.PLANTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[0], "PLANTYPE");
                // BDGYEAR, SENDDOCTIME and FILLDATE come back as the text they were stored with;
                // no date parsing takes place.
                dvVoucherModel.BDGYEAR = dvVoucherTable.Rows[0]["BDGYEAR"].ToString();
                dvVoucherModel.BDGDOCNO = dvVoucherTable.Rows[0]["BDGDOCNO"].ToString();
                dvVoucherModel.SENDDOCTIME = dvVoucherTable.Rows[0]["SENDDOCTIME"].ToString();
                dvVoucherModel.PROGRAMCODE = dvVoucherTable.Rows[0]["PROGRAMCODE"].ToString();
                dvVoucherModel.PROGRAMNAME = dvVoucherTable.Rows[0]["PROGRAMNAME"].ToString();
                dvVoucherModel.AMT = base.GetDecimalFieldValue(dvVoucherTable.Rows[0], "AMT");
                dvVoucherModel.FILLDATE = dvVoucherTable.Rows[0]["FILLDATE"].ToString();
                dvVoucherModel.FILLPERSON = dvVoucherTable.Rows[0]["FILLPERSON"].ToString();
				
                // Detail rows are fetched only when the caller asks for them, which keeps a plain
                // lookup to a single query.
                if (withDetailData)
                {
                    // Uses the same {0} and {1} formatting with the schema and the master key,
                    // selecting every detail row whose DIREPAYID points at this voucher.
                    const string selectDetailSql = "Select DIREPAYITEMID, DIREPAYID, DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCECLASS, BDGTYPE, BDGLEVEL, " +
                                         "EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, " +
                                         "SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, APPLID, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, T08, " +
                                         "N01, N02, N03, N04, N05, N06, N07, N08, N09, T09, T10, N10, BILLID " +
                                         "From {0}T_RPDIREPAYDETAIL Where DIREPAYID = {1}";

                     // sql and dvVoucherTable are reused here. This works only because every
                     // master value was already copied onto the model above.
                     sql = string.Format(selectDetailSql, base.Schema, direPayId);
                    //查询Detail表数据
                    dvVoucherTable = DBAccess.ExecuteDataTable(CommandType.Text, sql, null, "T_RPDIREPAYDETAIL");
                    // When there are no detail rows, the list on the model is left untouched.
                    if(dvVoucherTable.Rows.Count >0 )
                    {
                        DVDetailVoucherModel dvDetailVoucherModel = null;
                        // Rows are appended in the order the query returns them. The SQL has no
                        // ORDER BY, so the statement does not fix that order.
                        for(int i =0;i<dvVoucherTable.Rows.Count;i++)
                        {
                            // Each row gets a fresh model, so every list entry is a separate
                            // object.
                            dvDetailVoucherModel = new DVDetailVoucherModel();
                            // The detail's own key and its link back to the master are read first,
                            // both with the int helper.
                            dvDetailVoucherModel.DIREPAYITEMID = base.GetIntFieldValue(dvVoucherTable.Rows[i], "DIREPAYITEMID");
                            dvDetailVoucherModel.DIREPAYID = base.GetIntFieldValue(dvVoucherTable.Rows[i], "DIREPAYID");
                            dvDetailVoucherModel.DIGEST = dvVoucherTable.Rows[i]["DIGEST"].ToString();
                            dvDetailVoucherModel.PAYTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[i], "PAYTYPE");
                            dvDetailVoucherModel.BDGALLOW = base.GetIntFieldValue(dvVoucherTable.Rows[i], "BDGALLOW");
                            dvDetailVoucherModel.FUNDSOURCE = base.GetIntFieldValue(dvVoucherTable.Rows[i], "FUNDSOURCE");
                            // The detail table's FUNDSOURCECLASS takes the place of the master's
                            // FUNDSOURCETYPE.
                            dvDetailVoucherModel.FUNDSOURCECLASS = base.GetIntFieldValue(dvVoucherTable.Rows[i], "FUNDSOURCECLASS");
                            dvDetailVoucherModel.BDGTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[i], "BDGTYPE");
                            dvDetailVoucherModel.BDGLEVEL = base.GetIntFieldValue(dvVoucherTable.Rows[i], "BDGLEVEL");
                            dvDetailVoucherModel.EXPTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[i], "EXPTYPE");
                            dvDetailVoucherModel.EXPECONOMIC = base.GetIntFieldValue(dvVoucherTable.Rows[i], "EXPECONOMIC");
                            dvDetailVoucherModel.EXPFUNC = base.GetIntFieldValue(dvVoucherTable.Rows[i], "EXPFUNC");
                            dvDetailVoucherModel.FUNDTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[i], "FUNDTYPE");
                            dvDetailVoucherModel.BDGAGENCY = base.GetIntFieldValue(dvVoucherTable.Rows[i], "BDGAGENCY");
                            dvDetailVoucherModel.CCID = base.GetIntFieldValue(dvVoucherTable.Rows[i], "CCID");
                            dvDetailVoucherModel.BDGSECTOR = base.GetIntFieldValue(dvVoucherTable.Rows[i], "BDGSECTOR");
                            dvDetailVoucherModel.PLANGENTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[i], "PLANGENTYPE");
                            dvDetailVoucherModel.AGENCYBANK = base.GetIntFieldValue(dvVoucherTable.Rows[i], "AGENCYBANK");
                            dvDetailVoucherModel.CLEARINGBANK = base.GetIntFieldValue(dvVoucherTable.Rows[i], "CLEARINGBANK");
                            dvDetailVoucherModel.PLANTYPE = base.GetIntFieldValue(dvVoucherTable.Rows[i], "PLANTYPE");
                            // The detail text columns are read with ToString, so nulls come back
                            // as empty strings, just as for the master.
                            dvDetailVoucherModel.BDGYEAR = dvVoucherTable.Rows[i]["BDGYEAR"].ToString();
                            dvDetailVoucherModel.BDGDOCNO = dvVoucherTable.Rows[i]["BDGDOCNO"].ToString();
                            dvDetailVoucherModel.SENDDOCTIME = dvVoucherTable.Rows[i]["SENDDOCTIME"].ToString();
                            dvDetailVoucherModel.PROGRAMCODE = dvVoucherTable.Rows[i]["PROGRAMCODE"].ToString();
                            dvDetailVoucherModel.PROGRAMNAME = dvVoucherTable.Rows[i]["PROGRAMNAME"].ToString();
                            // The detail AMT uses the decimal helper, keeping its two decimal
                            // places.
                            dvDetailVoucherModel.AMT = base.GetDecimalFieldValue(dvVoucherTable.Rows[i], "AMT");
                            // APPLID and BILLID exist only on detail rows. Both are read with the
                            // int helper.
                            dvDetailVoucherModel.APPLID = base.GetIntFieldValue(dvVoucherTable.Rows[i], "APPLID");
							dvDetailVoucherModel.BILLID = base.GetIntFieldValue(dvVoucherTable.Rows[i], "BILLID");
                            // The list is reached through the model's property and added to
                            // directly; this method does not create the list.
                            dvVoucherModel.DvDetailVoucherModelList.Add(dvDetailVoucherModel);
                        }
                    }
                }
			}
			// Returns null when no master row matched; otherwise returns the filled model, with
			// details when they were requested.
			return dvVoucherModel;
		}

        /// <summary>
        /// 查询直接支付凭证
        /// </summary>
        /// <param name="direPayId"></param>
        /// <returns></returns>
        public DataTable SelectDVData(int direPayId)
        {
            // Runs the same master query as SelectDV but returns the raw DataTable. There is no
            // mapping, no detail query and no null check; callers inspect Rows themselves.
            try
            {
                const string selectSql = "Select RECIACCOUNTID, PAYDATE, PAYPERSON, PAYNAME, PAYBANKNAME, PAYBANKNO, PAYACCOUNT, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, " +
                       "VOUHERSTATE, QUNTSTATE, SETTLETYPE, BILLGENTYPE, DIREZEROACCOUNT, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, " +
                       "T08, N01, N02, N03, N04, N05, N06, N07, N08, N09, T09, T10, N10, DIREPAYID, DIREPAYNO, DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, " +
                       "BDGLEVEL, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, " +
                       "SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, FILLDATE, FILLPERSON " +
                       "From {0}T_RPDIREPAYVOUCHER Where DIREPAYID = {1}";
                string sql = string.Format(selectSql, base.Schema, direPayId);
                // Names the table T_RPDIREPAYVOUCHER, the same name SelectDV uses for its master
                // query.
                DataTable dvVoucherTable = DBAccess.ExecuteDataTable(CommandType.Text, sql, null, "T_RPDIREPAYVOUCHER");
                return dvVoucherTable;
            }
            catch (Exception ex)
            {
                // Before rethrowing, passes this instance, the exception and the failing key to
                // the base AddExceptionData. This is the only method in the class that does so.
                base.AddExceptionData(this, ex, "direPayId", direPayId);
                throw ex;
            }
        }

        /// <summary>
        /// 根据主键，查询直接支付凭证汇总对象
        /// </summary>
        /// <param name="itemId">主键</param>
        /// <returns></returns>
        public DVDireBankModel SelectDVDireBankById(int itemId)
        {
            // Looks up one row of T_DICBASEDIREBANK by ITEMID and converts it with
            // createDVDDireBank. Unlike SelectDV, a missing key does not produce a null result.
            try
            {
                // The select list order matters: createDVDDireBank reads columns by ordinal, 0 to
                // 12. Adding or moving a column here shifts every later field.
                string selectDireBankSql = "SELECT ITEMID,ELEMENTCODE,ITEMCODE,ITEMNAME,SHORTNAME,WHOLENAME,LEVELNO,ISLEAF,SUPERITEMCODE,DIREDISPNAME,DIREBANKNAME,DIREBANKCODE,DIREACCOUNT FROM " +
                                                 "{0}T_DICBASEDIREBANK WHERE ITEMID = {1}";
                string sql = string.Format(selectDireBankSql, base.Schema, itemId);
                DataTable paymentConfigTable = DBAccess.ExecuteDataTable(CommandType.Text, sql, null, "T_RPDIREPAYVOUCHER");
                // Rows[0] on an empty result throws IndexOutOfRangeException, which the catch
                // rethrows. A missing ITEMID therefore surfaces as an exception, not as null.
                return createDVDDireBank(paymentConfigTable.Rows[0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region private method of insertDetail
        /// <summary>
        /// 添加支付凭证详情
        /// </summary>
        /// <param name="dvDetailVoucherModel"></param>
        /// <returns></returns>
        private int Insert(DVDetailVoucherModel dvDetailVoucherModel)
		{
			// Writes one detail row to T_RPDIREPAYDETAIL and expects DIREPAYID to be set already.
			// The master Insert sets it just before its call, which is the only call to this
			// overload in the class.
			try
			{
			  // A new item key is taken on every call, replacing any DIREPAYITEMID already on the
			  // model. The caller's model then holds the key that was actually written.
			  dvDetailVoucherModel.DIREPAYITEMID = this.SelectNewPVDetailId();
			  // The column order differs from the master table: the two keys lead, APPLID and
			  // BILLID follow AMT, and the E, T and N slots come last. The Add calls below follow
			  // this list, not the master's order.
			  string insertSql = @"Insert Into " + base.Schema + "T_RPDIREPAYDETAIL" + " (DIREPAYITEMID,DIREPAYID,DIGEST,PAYTYPE,BDGALLOW,FUNDSOURCE,FUNDSOURCECLASS,BDGTYPE,BDGLEVEL,EXPTYPE,EXPECONOMIC,EXPFUNC,FUNDTYPE,BDGAGENCY,CCID,BDGSECTOR,PLANGENTYPE," +
					"AGENCYBANK,CLEARINGBANK,PLANTYPE,BDGYEAR,BDGDOCNO,SENDDOCTIME,PROGRAMCODE,PROGRAMNAME,AMT,APPLID,BILLID,E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,T01,T02,T03,T04,T05,T06," +
					"T07,T08,N01,N02,N03,N04,N05,N06,N07,N08,N09,T09,T10,N10) Values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

				DACParameters paramVoucher = new DACParameters();
				OracleParameter param = null;

				// Both keys use Precision 22 and Scale 0, wider than the nine-digit codes that
				// follow.
				param = new OracleParameter("@DIREPAYITEMID", OracleDbType.Number, 22);
				param.Precision = 22;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.DIREPAYITEMID;
				paramVoucher.Add(param);

				param = new OracleParameter("@DIREPAYID", OracleDbType.Number, 22);
				param.Precision = 22;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.DIREPAYID;
				paramVoucher.Add(param);

				// DIGEST allows 100 characters, as it does on the master row.
				param = new OracleParameter("@DIGEST", OracleDbType.VarChar, 100);
				param.Value = dvDetailVoucherModel.DIGEST;
				paramVoucher.Add(param);

				param = new OracleParameter("@PAYTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.PAYTYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGALLOW", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.BDGALLOW;
				paramVoucher.Add(param);

				param = new OracleParameter("@FUNDSOURCE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.FUNDSOURCE;
				paramVoucher.Add(param);

				// FUNDSOURCECLASS occupies the slot that FUNDSOURCETYPE holds on the master table
				// and keeps the same nine-digit declaration.
				param = new OracleParameter("@FUNDSOURCECLASS", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.FUNDSOURCECLASS;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.BDGTYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGLEVEL", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.BDGLEVEL;
				paramVoucher.Add(param);

				param = new OracleParameter("@EXPTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.EXPTYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@EXPECONOMIC", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.EXPECONOMIC;
				paramVoucher.Add(param);

				param = new OracleParameter("@EXPFUNC", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.EXPFUNC;
				paramVoucher.Add(param);

				param = new OracleParameter("@FUNDTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.FUNDTYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGAGENCY", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.BDGAGENCY;
				paramVoucher.Add(param);

				param = new OracleParameter("@CCID", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.CCID;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGSECTOR", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.BDGSECTOR;
				paramVoucher.Add(param);

				param = new OracleParameter("@PLANGENTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.PLANGENTYPE;
				paramVoucher.Add(param);

				param = new OracleParameter("@AGENCYBANK", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.AGENCYBANK;
				paramVoucher.Add(param);

				param = new OracleParameter("@CLEARINGBANK", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.CLEARINGBANK;
				paramVoucher.Add(param);

				param = new OracleParameter("@PLANTYPE", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.PLANTYPE;
				paramVoucher.Add(param);

				// The detail BDGYEAR is also four-character text.
				param = new OracleParameter("@BDGYEAR", OracleDbType.VarChar, 4);
				param.Value = dvDetailVoucherModel.BDGYEAR;
				paramVoucher.Add(param);

				param = new OracleParameter("@BDGDOCNO", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.BDGDOCNO;
				paramVoucher.Add(param);

				param = new OracleParameter("@SENDDOCTIME", OracleDbType.VarChar, 10);
				param.Value = dvDetailVoucherModel.SENDDOCTIME;
				paramVoucher.Add(param);

				param = new OracleParameter("@PROGRAMCODE", OracleDbType.VarChar, 12);
				param.Value = dvDetailVoucherModel.PROGRAMCODE;
				paramVoucher.Add(param);

				param = new OracleParameter("@PROGRAMNAME", OracleDbType.VarChar, 30);
				param.Value = dvDetailVoucherModel.PROGRAMNAME;
				paramVoucher.Add(param);

				// The detail AMT uses Precision 16 and Scale 2, matching the master's amount
				// declaration.
				param = new OracleParameter("@AMT", OracleDbType.Number, 22);
				param.Precision = 16;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.AMT;
				paramVoucher.Add(param);

				// APPLID and BILLID are written from the model with Precision 22. This method does
				// not derive them.
				param = new OracleParameter("@APPLID", OracleDbType.Number, 22);
				param.Precision = 22;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.APPLID;
				paramVoucher.Add(param);

				param = new OracleParameter("@BILLID", OracleDbType.Number, 22);
				param.Precision = 22;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.BILLID;
				paramVoucher.Add(param);

				// The E01 to E10 slots start here, after BILLID, whereas on the master table they
				// follow DIREZEROACCOUNT.
				param = new OracleParameter("@E01", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.E01;
				paramVoucher.Add(param);

				param = new OracleParameter("@E02", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.E02;
				paramVoucher.Add(param);

				param = new OracleParameter("@E03", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.E03;
				paramVoucher.Add(param);

				param = new OracleParameter("@E04", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.E04;
				paramVoucher.Add(param);

				param = new OracleParameter("@E05", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.E05;
				paramVoucher.Add(param);

				param = new OracleParameter("@E06", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.E06;
				paramVoucher.Add(param);

				param = new OracleParameter("@E07", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.E07;
				paramVoucher.Add(param);

				param = new OracleParameter("@E08", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.E08;
				paramVoucher.Add(param);

				param = new OracleParameter("@E09", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.E09;
				paramVoucher.Add(param);

				param = new OracleParameter("@E10", OracleDbType.Number, 22);
				param.Precision = 9;
				param.Scale = 0;
				param.Value = dvDetailVoucherModel.E10;
				paramVoucher.Add(param);

				// The T01 to T08 text slots are 255 characters wide.
				param = new OracleParameter("@T01", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.T01;
				paramVoucher.Add(param);

				param = new OracleParameter("@T02", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.T02;
				paramVoucher.Add(param);

				param = new OracleParameter("@T03", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.T03;
				paramVoucher.Add(param);

				param = new OracleParameter("@T04", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.T04;
				paramVoucher.Add(param);

				param = new OracleParameter("@T05", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.T05;
				paramVoucher.Add(param);

				param = new OracleParameter("@T06", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.T06;
				paramVoucher.Add(param);

				param = new OracleParameter("@T07", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.T07;
				paramVoucher.Add(param);

				param = new OracleParameter("@T08", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.T08;
				paramVoucher.Add(param);

				// The N slots use Precision 15 and Scale 2. As on the master table, N10 follows
				// T09 and T10.
				param = new OracleParameter("@N01", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.N01;
				paramVoucher.Add(param);

				param = new OracleParameter("@N02", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.N02;
				paramVoucher.Add(param);

				param = new OracleParameter("@N03", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.N03;
				paramVoucher.Add(param);

				param = new OracleParameter("@N04", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.N04;
				paramVoucher.Add(param);

				param = new OracleParameter("@N05", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.N05;
				paramVoucher.Add(param);

				param = new OracleParameter("@N06", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.N06;
				paramVoucher.Add(param);

				param = new OracleParameter("@N07", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.N07;
				paramVoucher.Add(param);

				param = new OracleParameter("@N08", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.N08;
				paramVoucher.Add(param);

				param = new OracleParameter("@N09", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.N09;
				paramVoucher.Add(param);

				param = new OracleParameter("@T09", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.T09;
				paramVoucher.Add(param);

				param = new OracleParameter("@T10", OracleDbType.VarChar, 255);
				param.Value = dvDetailVoucherModel.T10;
				paramVoucher.Add(param);

				param = new OracleParameter("@N10", OracleDbType.Number, 22);
				param.Precision = 15;
				param.Scale = 2;
				param.Value = dvDetailVoucherModel.N10;
				paramVoucher.Add(param);

                // Returns only this single statement's result. The master Insert discards the
                // value.
                return DBAccess.ExecuteNonQuery(CommandType.Text, insertSql, paramVoucher, false);
				
			}
			catch (Exception ex)
			{
				throw ex;
			}
        }
        #endregion

        #region private method of createDVDDireBank
        /// <summary>
        /// 创建直接支付汇总对象
        /// </summary>
        /// <param name="dvDireBankRow">直接支付汇总记录</param>
        /// <returns></returns>
        private DVDireBankModel createDVDDireBank(DataRow dvDireBankRow)
        {
            // Builds the bank model from a row by ordinal position, using the base
            // GetIntFieldValue and GetStringFieldValue overloads that take an index. Ordinals 0 to
            // 12 line up with the select list in SelectDVDireBankById.
            DVDireBankModel dvDireBankModel = new DVDireBankModel();
            // Ordinal 0 is ITEMID. Apart from ordinals 6 and 7, LEVELNO and ISLEAF, every other
            // ordinal is read as a string.
            dvDireBankModel.ITEMID = base.GetIntFieldValue(dvDireBankRow, 0);
            dvDireBankModel.ELEMENTCODE = base.GetStringFieldValue(dvDireBankRow, 1);
            dvDireBankModel.ITEMCODE = base.GetStringFieldValue(dvDireBankRow, 2);
            dvDireBankModel.ITEMNAME = base.GetStringFieldValue(dvDireBankRow, 3);
            dvDireBankModel.SHORTNAME = base.GetStringFieldValue(dvDireBankRow, 4);
            dvDireBankModel.WHOLENAME = base.GetStringFieldValue(dvDireBankRow, 5);
            dvDireBankModel.LEVELNO = base.GetIntFieldValue(dvDireBankRow, 6);
            dvDireBankModel.ISLEAF = base.GetIntFieldValue(dvDireBankRow, 7);
            dvDireBankModel.SUPERITEMCODE = base.GetStringFieldValue(dvDireBankRow, 8);
            dvDireBankModel.DIREDISPNAME = base.GetStringFieldValue(dvDireBankRow, 9);
            dvDireBankModel.DIREBANKNAME = base.GetStringFieldValue(dvDireBankRow, 10);
            dvDireBankModel.DIREBANKCODE = base.GetStringFieldValue(dvDireBankRow, 11);
            dvDireBankModel.DIREACCOUNT = base.GetStringFieldValue(dvDireBankRow, 12);
            return dvDireBankModel;
        }

        #endregion

        #region properties of private field interface


        /// <summary>
        /// Explicit implementation of IRPBaseDAO.Schema, visible only through that interface. It
        /// returns the base Schema, the same prefix used to qualify every table name in this class.
        /// </summary>
        string LANDANEX.RP.IDAL.IRPBaseDAO.Schema
        {
            get { return base.Schema; }
        }
        #endregion
    }
}
