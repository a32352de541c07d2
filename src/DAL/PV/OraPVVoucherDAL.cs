/*
 * Stores and reads payment vouchers in Oracle. Each voucher is one header row in
 * T_RPTARGPAYVOUCHER, and each of its detail lines is a row in T_RPTARGPAYDETAIL that points back
 * to the header through TARGPAYID. Inserting a voucher first takes a fresh key from a database
 * sequence and writes the header with positional ? parameters. It then stamps that key on every
 * detail model and writes each detail through the private overload. The batch insert repeats the
 * single insert and adds up header row counts. Reading copies the header row, and on request the
 * detail rows, column by column into model objects; updating rewrites the header's data columns by
 * key.
 */
using System;
using System.Data;
using System.Collections.Generic;

using LANDANEX.Framework.DTO;
using LANDANEX.RP.Model.PV;
using LANDANEX.RP.DAL.PV;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.PV;
using Raltetec.Tools.DAC;
using DDTek.Oracle;

namespace LANDANEX.RP.DAL.PV
{
    /// <summary>
    /// 功能描述:支付令数据访问类
    /// </summary>
    internal class OraPVVoucherDAL : RPOraBaseDAL, IPVVoucherDAL, IRPBaseDAO
    {
        #region IPVVoucherDAC 成员

        /// <summary>
        /// 批量插入多个支付令及其对应的支付明细
        /// </summary>
        /// <param name="pvVoucherModels">支付令信息集合</param>
        /// <returns>插入成功个数</returns>
        public int Insert(List<PVVoucherModel> pvVoucherModels)
        {
            // Adds up what the single-voucher Insert returns for each model, so the result counts
            // header rows only; detail rows written along the way are not counted. For example,
            // two vouchers with three details each give 2, not 8. An empty list returns 0 without
            // touching the database, and a null list fails on Count before any insert.
            try
            {
                Int32 rValue = 0;
                // Runs through the list in index order, and each voucher is written with all its
                // details before the next one starts. A failure stops the loop at that voucher,
                // and later vouchers are not attempted.
                for (int i = 0; i < pvVoucherModels.Count; i++)
                {
                    // Each call also writes the new header key into that model's TARGPAYID and
                    // into its details, so the caller's objects carry the new keys once the loop
                    // finishes.
                    rValue = rValue + Insert(pvVoucherModels[i]);
                }

                return rValue;
            }
            catch (Exception ex)
            {
                // The same exception object goes on to the caller. Nothing here undoes the
                // vouchers written by earlier iterations, so any rollback has to come from the
                // caller or from the data-access layer.
                throw ex;
            }
        }

        /// <summary>
        /// 插入一个支付令及其对应的支付明细
        /// </summary>
        /// <param name="pvVoucherModel">支付令信息</param>
        /// <returns>插入成功个数</returns>
        public int Insert(PVVoucherModel pvVoucherModel)
        {
            // The steps have to run in this order: fetch the header key, write the header row,
            // then write the detail rows with that key copied in. The result is ExecuteNonQuery's
            // count for the header statement alone. The detail overload returns nothing, so detail
            // rows never enter the count.
            try
            {
                Int32 rValue = 0;

                // GetSNO takes the next value of the S_RPTARGPAYVOUCHER sequence and overwrites
                // whatever TARGPAYID the caller set, so a caller cannot choose the key. The model
                // keeps the new value after the call, which is how the caller can learn which key
                // was stored.
                pvVoucherModel.TARGPAYID = base.GetSNO("S_RPTARGPAYVOUCHER");

                //插入资金值
                string strSql = string.Format(@"Insert Into {0}T_RPTARGPAYVOUCHER 
                            (TARGPAYID, TARGPAYNO, DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, BDGLEVEL, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK,  CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, FILLDATE, FILLPERSON,PAYDATE, PAYPERSON, PAYNAME, PAYBANKNAME, PAYBANKNO, PAYACCOUNT, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, VOUHERSTATE, BILLGENTYPE, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, T08, N01, N02, N03, N04, N05, N06, N07, N08, N09, T09, T10, N10)
                             Values
                            (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)"
                            , Schema);

                // The statement uses unnamed ? markers, so values bind in the order they are added
                // to param, not by the @ names given below. The adds that follow must keep exactly
                // the column order of the INSERT list, from TARGPAYID first to N10 last. Moving a
                // column in the SQL without moving its add shifts every later value into the wrong
                // column. Schema is put straight in front of the table name by string.Format.
                DACParameters param = new DACParameters();
                // One variable is reused for every parameter. Each assignment creates a new
                // OracleParameter, so the ones already held by param are not changed by later
                // settings.
                OracleParameter prm = null;
                // The key is bound as a number with precision 22 and scale 0, the widest
                // whole-number shape used here. Update and SelectPV handle the same key as an int,
                // whose largest value, 2,147,483,647, has ten digits and fits easily.
                prm = new OracleParameter("@TARGPAYID", OracleDbType.Decimal);
                // 22 is the byte length Oracle allows for a NUMBER value. Every Decimal parameter
                // below repeats it, while Precision and Scale change from column to column.
                prm.Size = 22;
                prm.Precision = 22;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.TARGPAYID;
                param.Add(prm);

                // Text parameters set only Size, the maximum length in characters; TARGPAYNO
                // allows 12. PROGRAMCODE uses the same length further down.
                prm = new OracleParameter("@TARGPAYNO", OracleDbType.Varchar2);
                prm.Size = 12;
                prm.Value = pvVoucherModel.TARGPAYNO;
                param.Add(prm);

                // DIGEST allows 100 characters, both here and in the detail insert, so a value
                // that fits the header also fits a detail row.
                prm = new OracleParameter("@DIGEST", OracleDbType.Varchar2);
                prm.Size = 100;
                prm.Value = pvVoucherModel.DIGEST;
                param.Add(prm);

                // The code fields from PAYTYPE to PLANTYPE use precision 9 and scale 0, which
                // means whole numbers up to 999,999,999. That range fits inside an int, and
                // SelectPV reads these columns back through GetIntFieldValue.
                prm = new OracleParameter("@PAYTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.PAYTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGALLOW", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.BDGALLOW;
                param.Add(prm);

                prm = new OracleParameter("@FUNDSOURCE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.FUNDSOURCE;
                param.Add(prm);

                prm = new OracleParameter("@FUNDSOURCETYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.FUNDSOURCETYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.BDGTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGLEVEL", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.BDGLEVEL;
                param.Add(prm);

                prm = new OracleParameter("@EXPTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.EXPTYPE;
                param.Add(prm);

                prm = new OracleParameter("@EXPECONOMIC", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.EXPECONOMIC;
                param.Add(prm);

                prm = new OracleParameter("@EXPFUNC", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.EXPFUNC;
                param.Add(prm);

                prm = new OracleParameter("@FUNDTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.FUNDTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGAGENCY", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.BDGAGENCY;
                param.Add(prm);

                // CCID has the same 9,0 shape as its neighbours and is read back as an int, like
                // the other code fields.
                prm = new OracleParameter("@CCID", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.CCID;
                param.Add(prm);

                prm = new OracleParameter("@BDGSECTOR", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.BDGSECTOR;
                param.Add(prm);

                prm = new OracleParameter("@PLANGENTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.PLANGENTYPE;
                param.Add(prm);

                prm = new OracleParameter("@AGENCYBANK", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.AGENCYBANK;
                param.Add(prm);

                prm = new OracleParameter("@CLEARINGBANK", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.CLEARINGBANK;
                param.Add(prm);

                prm = new OracleParameter("@PLANTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.PLANTYPE;
                param.Add(prm);

                // BDGYEAR is bound as a Varchar2 of length 4, not as a number, and SelectPV reads
                // it back with ToString.
                prm = new OracleParameter("@BDGYEAR", OracleDbType.Varchar2);
                prm.Size = 4;
                prm.Value = pvVoucherModel.BDGYEAR;
                param.Add(prm);

                // BDGDOCNO allows 255 characters, the same width as the T01–T10 text slots, while
                // PROGRAMNAME below allows only 30.
                prm = new OracleParameter("@BDGDOCNO", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.BDGDOCNO;
                param.Add(prm);

                // SENDDOCTIME, FILLDATE and PAYDATE all travel as ten-character strings, not
                // DateTime values. Any date formatting has to happen before the model reaches this
                // class.
                prm = new OracleParameter("@SENDDOCTIME", OracleDbType.Varchar2);
                prm.Size = 10;
                prm.Value = pvVoucherModel.SENDDOCTIME;
                param.Add(prm);

                prm = new OracleParameter("@PROGRAMCODE", OracleDbType.Varchar2);
                prm.Size = 12;
                prm.Value = pvVoucherModel.PROGRAMCODE;
                param.Add(prm);

                prm = new OracleParameter("@PROGRAMNAME", OracleDbType.Varchar2);
                prm.Size = 30;
                prm.Value = pvVoucherModel.PROGRAMNAME;
                param.Add(prm);

                // AMT has precision 16 and scale 2: up to 14 digits before the point and 2 after,
                // so 12345678901234.56 has the largest shape that fits. That is one integer digit
                // wider than N01–N10, which use 15,2.
                prm = new OracleParameter("@AMT", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 16;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.AMT;
                param.Add(prm);

                prm = new OracleParameter("@FILLDATE", OracleDbType.Varchar2);
                prm.Size = 10;
                prm.Value = pvVoucherModel.FILLDATE;
                param.Add(prm);

                // FILLPERSON is a text value of up to 50 characters, while PAYPERSON below is
                // bound as a 9,0 number, so the two person fields hold different kinds of value.
                prm = new OracleParameter("@FILLPERSON", OracleDbType.Varchar2);
                prm.Size = 50;
                prm.Value = pvVoucherModel.FILLPERSON;
                param.Add(prm);

                // PAYDATE is bound as NChar, while FILLDATE and SENDDOCTIME use Varchar2. The
                // payer and receiver names, banks and accounts that follow are NChar as well. A
                // change to one of these columns' types means changing its binding in both Insert
                // and Update.
                prm = new OracleParameter("@PAYDATE", OracleDbType.NChar);
                prm.Size = 10;
                prm.Value = pvVoucherModel.PAYDATE;
                param.Add(prm);

                prm = new OracleParameter("@PAYPERSON", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.PAYPERSON;
                param.Add(prm);

                // The eight payer and receiver fields from PAYNAME to RECIACCOUNT each allow 100
                // characters.
                prm = new OracleParameter("@PAYNAME", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.PAYNAME;
                param.Add(prm);

                prm = new OracleParameter("@PAYBANKNAME", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.PAYBANKNAME;
                param.Add(prm);

                prm = new OracleParameter("@PAYBANKNO", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.PAYBANKNO;
                param.Add(prm);

                prm = new OracleParameter("@PAYACCOUNT", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.PAYACCOUNT;
                param.Add(prm);

                prm = new OracleParameter("@RECINAME", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.RECINAME;
                param.Add(prm);

                prm = new OracleParameter("@RECIBANKNAME", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.RECIBANKNAME;
                param.Add(prm);

                prm = new OracleParameter("@RECIBANKNO", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.RECIBANKNO;
                param.Add(prm);

                prm = new OracleParameter("@RECIACCOUNT", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.RECIACCOUNT;
                param.Add(prm);

                // VOUHERSTATE and BILLGENTYPE are single characters. SelectPV returns them as
                // strings via ToString, so a database NULL comes back as an empty string, not
                // null.
                prm = new OracleParameter("@VOUHERSTATE", OracleDbType.NChar);
                prm.Size = 1;
                prm.Value = pvVoucherModel.VOUHERSTATE;
                param.Add(prm);

                prm = new OracleParameter("@BILLGENTYPE", OracleDbType.NChar);
                prm.Size = 1;
                prm.Value = pvVoucherModel.BILLGENTYPE;
                param.Add(prm);

                // E01 to E10 are numeric slots with the same 9,0 shape as the code fields. T01–T10
                // are 255-character text slots, and N01–N10 are 15,2 decimals.
                prm = new OracleParameter("@E01", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E01;
                param.Add(prm);

                prm = new OracleParameter("@E02", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E02;
                param.Add(prm);

                prm = new OracleParameter("@E03", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E03;
                param.Add(prm);

                prm = new OracleParameter("@E04", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E04;
                param.Add(prm);

                prm = new OracleParameter("@E05", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E05;
                param.Add(prm);

                prm = new OracleParameter("@E06", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E06;
                param.Add(prm);

                prm = new OracleParameter("@E07", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E07;
                param.Add(prm);

                prm = new OracleParameter("@E08", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E08;
                param.Add(prm);

                prm = new OracleParameter("@E09", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E09;
                param.Add(prm);

                prm = new OracleParameter("@E10", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E10;
                param.Add(prm);

                prm = new OracleParameter("@T01",OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T01;
                param.Add(prm);

                prm = new OracleParameter("@T02",OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T02;
                param.Add(prm);

                prm = new OracleParameter("@T03", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T03;
                param.Add(prm);

                prm = new OracleParameter("@T04", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T04;
                param.Add(prm);

                prm = new OracleParameter("@T05", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T05;
                param.Add(prm);

                prm = new OracleParameter("@T06", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T06;
                param.Add(prm);

                prm = new OracleParameter("@T07", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T07;
                param.Add(prm);

                prm = new OracleParameter("@T08", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T08;
                param.Add(prm);

                // N01–N10 allow 13 digits before the point and 2 after, so 1234567890123.45 has
                // the largest shape that fits. SelectPV reads them back with GetDecimalFieldValue.
                prm = new OracleParameter("@N01", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N01;
                param.Add(prm);

                prm = new OracleParameter("@N02", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N02;
                param.Add(prm);

                prm = new OracleParameter("@N03", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N03;
                param.Add(prm);

                prm = new OracleParameter("@N04", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N04;
                param.Add(prm);

                prm = new OracleParameter("@N05", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N05;
                param.Add(prm);

                prm = new OracleParameter("@N06", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N06;
                param.Add(prm);

                prm = new OracleParameter("@N07", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N07;
                param.Add(prm);

                prm = new OracleParameter("@N08", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N08;
                param.Add(prm);

                prm = new OracleParameter("@N09", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N09;
                param.Add(prm);

                // T09, T10 and N10 come after N09, not next to their siblings, because the INSERT
                // list ends with them. This is where a misplaced add would most easily shift
                // values.
                prm = new OracleParameter("@T09", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T09;
                param.Add(prm);

                prm = new OracleParameter("@T10", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T10;
                param.Add(prm);

                prm = new OracleParameter("@N10", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N10;
                param.Add(prm);

                // Runs the header insert before any detail is written. The count it returns, one
                // row for a single INSERT ... VALUES, becomes the method's result.
                rValue = DBAccess.ExecuteNonQuery(CommandType.Text, strSql, param, false);

                // PvDetailVoucherModelList is used without a null check, so it must exist. An
                // empty list writes the header alone.
                for (int i = 0; i < pvVoucherModel.PvDetailVoucherModelList.Count; i++)
                {
                    // Copies the key just obtained onto the detail so that its row points at this
                    // header. Without this step the detail would be written with whatever
                    // TARGPAYID it already held.
                    pvVoucherModel.PvDetailVoucherModelList[i].TARGPAYID = pvVoucherModel.TARGPAYID;
                    // The private overload returns void, so detail rows are not added to rValue.
                    // It also assigns each detail its own TARGPAYITEMID.
                    Insert(pvVoucherModel.PvDetailVoucherModelList[i]);
                }

                return rValue;

            }
            catch (Exception ex)
            {
                // The exception goes on to the caller. If a detail insert fails, the header
                // statement has already run, and this method does nothing to reverse it.
                throw ex;
            }
        }

        #endregion

        #region IPVVoucherDAL 成员

        /// <summary>
        /// 更新支付令信息
        /// </summary>
        /// <param name="pvVoucherModel">支付令信息</param>
        /// <param name="targpayid">原支付令单内码</param>
        /// <returns></returns>
        public int Update(LANDANEX.RP.Model.PV.PVVoucherModel pvVoucherModel, int targpayid)
        {
            // Rewrites the header's data columns for the row whose key equals targpayid. The key
            // comes from the parameter, not from pvVoucherModel.TARGPAYID, so the model's own key
            // plays no part. Detail rows are not touched. RECIACCOUNTID, which SelectPV reads, is
            // not in the SET list. The result is ExecuteNonQuery's affected-row count.
            try
            {
                string strSql = string.Format(@"Update {0}T_RPTARGPAYVOUCHER Set
                    TARGPAYNO=?, DIGEST=?, PAYTYPE=?, BDGALLOW=?, FUNDSOURCE=?, FUNDSOURCETYPE=?, BDGTYPE=?, 
                    BDGLEVEL=?, EXPTYPE=?, EXPECONOMIC=?, EXPFUNC=?, FUNDTYPE=?, BDGAGENCY=?, CCID=?, BDGSECTOR=?, 
                    PLANGENTYPE=?, AGENCYBANK=?, CLEARINGBANK=?, PLANTYPE=?, BDGYEAR=?, BDGDOCNO=?, SENDDOCTIME=?, 
                    PROGRAMCODE=?, PROGRAMNAME=?, AMT=?, FILLDATE=?, FILLPERSON=?, PAYDATE=?, PAYPERSON=?, 
                    PAYNAME=?, PAYBANKNAME=?, PAYBANKNO=?, PAYACCOUNT=?, RECINAME=?, RECIBANKNAME=?, RECIBANKNO=?, 
                    RECIACCOUNT=?, VOUHERSTATE=?, BILLGENTYPE=?, E01=?, E02=?, E03=?, E04=?, E05=?, E06=?, 
                    E07=?, E08=?, E09=?, E10=?, T01=?, T02=?, T03=?, T04=?, T05=?, T06=?, T07=?, T08=?, N01=?, 
                    N02=?, N03=?, N04=?, N05=?, N06=?, N07=?, N08=?, N09=?, T09=?, T10=?, N10=? Where TARGPAYID = ?"
                            , Schema);

                // Binding is positional again. The adds follow the SET list from TARGPAYNO to N10,
                // and the key for the WHERE clause comes last because its ? is the last marker in
                // the statement.
                DACParameters param = new DACParameters();
                OracleParameter prm = null;

 
                // Unlike Insert, there is no TARGPAYID add at the front here. The key is bound
                // only once, at the end, so the first marker takes TARGPAYNO.
                prm = new OracleParameter("@TARGPAYNO", OracleDbType.Varchar2);
                prm.Size = 12;
                prm.Value = pvVoucherModel.TARGPAYNO;
                param.Add(prm);

                prm = new OracleParameter("@DIGEST", OracleDbType.Varchar2);
                prm.Size = 100;
                prm.Value = pvVoucherModel.DIGEST;
                param.Add(prm);

                // Each parameter keeps the same type, size, precision and scale as its match in
                // Insert. A change to a column's shape has to be made in both methods, and in the
                // detail insert too where that column also exists there.
                prm = new OracleParameter("@PAYTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.PAYTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGALLOW", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.BDGALLOW;
                param.Add(prm);

                prm = new OracleParameter("@FUNDSOURCE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.FUNDSOURCE;
                param.Add(prm);

                prm = new OracleParameter("@FUNDSOURCETYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.FUNDSOURCETYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.BDGTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGLEVEL", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.BDGLEVEL;
                param.Add(prm);

                prm = new OracleParameter("@EXPTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.EXPTYPE;
                param.Add(prm);

                prm = new OracleParameter("@EXPECONOMIC", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.EXPECONOMIC;
                param.Add(prm);

                prm = new OracleParameter("@EXPFUNC", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.EXPFUNC;
                param.Add(prm);

                prm = new OracleParameter("@FUNDTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.FUNDTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGAGENCY", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.BDGAGENCY;
                param.Add(prm);

                prm = new OracleParameter("@CCID", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.CCID;
                param.Add(prm);

                prm = new OracleParameter("@BDGSECTOR", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.BDGSECTOR;
                param.Add(prm);

                prm = new OracleParameter("@PLANGENTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.PLANGENTYPE;
                param.Add(prm);

                prm = new OracleParameter("@AGENCYBANK", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.AGENCYBANK;
                param.Add(prm);

                prm = new OracleParameter("@CLEARINGBANK", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.CLEARINGBANK;
                param.Add(prm);

                prm = new OracleParameter("@PLANTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.PLANTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGYEAR", OracleDbType.Varchar2);
                prm.Size = 4;
                prm.Value = pvVoucherModel.BDGYEAR;
                param.Add(prm);

                prm = new OracleParameter("@BDGDOCNO", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.BDGDOCNO;
                param.Add(prm);

                prm = new OracleParameter("@SENDDOCTIME", OracleDbType.Varchar2);
                prm.Size = 10;
                prm.Value = pvVoucherModel.SENDDOCTIME;
                param.Add(prm);

                prm = new OracleParameter("@PROGRAMCODE", OracleDbType.Varchar2);
                prm.Size = 12;
                prm.Value = pvVoucherModel.PROGRAMCODE;
                param.Add(prm);

                prm = new OracleParameter("@PROGRAMNAME", OracleDbType.Varchar2);
                prm.Size = 30;
                prm.Value = pvVoucherModel.PROGRAMNAME;
                param.Add(prm);

                // Same 16,2 shape as in Insert, so an amount that could be inserted can also be
                // written back here.
                prm = new OracleParameter("@AMT", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 16;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.AMT;
                param.Add(prm);

                prm = new OracleParameter("@FILLDATE", OracleDbType.Varchar2);
                prm.Size = 10;
                prm.Value = pvVoucherModel.FILLDATE;
                param.Add(prm);

                prm = new OracleParameter("@FILLPERSON", OracleDbType.Varchar2);
                prm.Size = 50;
                prm.Value = pvVoucherModel.FILLPERSON;
                param.Add(prm);

                prm = new OracleParameter("@PAYDATE", OracleDbType.NChar);
                prm.Size = 10;
                prm.Value = pvVoucherModel.PAYDATE;
                param.Add(prm);

                prm = new OracleParameter("@PAYPERSON", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.PAYPERSON;
                param.Add(prm);

                prm = new OracleParameter("@PAYNAME", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.PAYNAME;
                param.Add(prm);

                prm = new OracleParameter("@PAYBANKNAME", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.PAYBANKNAME;
                param.Add(prm);

                prm = new OracleParameter("@PAYBANKNO", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.PAYBANKNO;
                param.Add(prm);

                prm = new OracleParameter("@PAYACCOUNT", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.PAYACCOUNT;
                param.Add(prm);

                prm = new OracleParameter("@RECINAME", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.RECINAME;
                param.Add(prm);

                prm = new OracleParameter("@RECIBANKNAME", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.RECIBANKNAME;
                param.Add(prm);

                prm = new OracleParameter("@RECIBANKNO", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.RECIBANKNO;
                param.Add(prm);

                prm = new OracleParameter("@RECIACCOUNT", OracleDbType.NChar);
                prm.Size = 100;
                prm.Value = pvVoucherModel.RECIACCOUNT;
                param.Add(prm);

                // The single-character fields keep Size 1 here as well, so a longer state string
                // would not fit the binding.
                prm = new OracleParameter("@VOUHERSTATE", OracleDbType.NChar);
                prm.Size = 1;
                prm.Value = pvVoucherModel.VOUHERSTATE;
                param.Add(prm);

                prm = new OracleParameter("@BILLGENTYPE", OracleDbType.NChar);
                prm.Size = 1;
                prm.Value = pvVoucherModel.BILLGENTYPE;
                param.Add(prm);


                prm = new OracleParameter("@E01", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E01;
                param.Add(prm);

                prm = new OracleParameter("@E02", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E02;
                param.Add(prm);

                prm = new OracleParameter("@E03", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E03;
                param.Add(prm);

                prm = new OracleParameter("@E04", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E04;
                param.Add(prm);

                prm = new OracleParameter("@E05", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E05;
                param.Add(prm);

                prm = new OracleParameter("@E06", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E06;
                param.Add(prm);

                prm = new OracleParameter("@E07", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E07;
                param.Add(prm);

                prm = new OracleParameter("@E08", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E08;
                param.Add(prm);

                prm = new OracleParameter("@E09", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E09;
                param.Add(prm);

                prm = new OracleParameter("@E10", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvVoucherModel.E10;
                param.Add(prm);


                prm = new OracleParameter("@T01", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T01;
                param.Add(prm);

                prm = new OracleParameter("@T02",OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T02;
                param.Add(prm);

                prm = new OracleParameter("@T03", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T03;
                param.Add(prm);

                prm = new OracleParameter("@T04", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T04;
                param.Add(prm);

                prm = new OracleParameter("@T05", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T05;
                param.Add(prm);

                prm = new OracleParameter("@T06", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T06;
                param.Add(prm);

                prm = new OracleParameter("@T07", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T07;
                param.Add(prm);

                prm = new OracleParameter("@T08", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T08;
                param.Add(prm);

                prm = new OracleParameter("@N01", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N01;
                param.Add(prm);

                prm = new OracleParameter("@N02", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N02;
                param.Add(prm);

                prm = new OracleParameter("@N03", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N03;
                param.Add(prm);

                prm = new OracleParameter("@N04", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N04;
                param.Add(prm);

                prm = new OracleParameter("@N05", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N05;
                param.Add(prm);

                prm = new OracleParameter("@N06", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N06;
                param.Add(prm);

                prm = new OracleParameter("@N07", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N07;
                param.Add(prm);

                prm = new OracleParameter("@N08", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N08;
                param.Add(prm);

                prm = new OracleParameter("@N09", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N09;
                param.Add(prm);

                // T09, T10 and N10 follow N09 in the SET list, so their adds sit here rather than
                // beside T08 and N01.
                prm = new OracleParameter("@T09", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T09;
                param.Add(prm);

                prm = new OracleParameter("@T10", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvVoucherModel.T10;
                param.Add(prm);

                prm = new OracleParameter("@N10", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvVoucherModel.N10;
                param.Add(prm);

                // Bound last to fill the WHERE TARGPAYID = ? marker, with precision 22 and scale 0
                // like the key in Insert. Moving this add earlier would shift every value by one
                // column and compare the key against a different value.
                prm = new OracleParameter("@TARGPAYID", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 22;
                prm.Scale = 0;
                prm.Value = targpayid;
                param.Add(prm);

                // Returns the number of header rows that matched the key, so 0 means no row had
                // that TARGPAYID and nothing was changed.
                return DBAccess.ExecuteNonQuery(CommandType.Text, strSql, param, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据单内码删除一个支付令
        /// </summary>
        /// <param name="targpayid">单内码</param>
        /// <returns>删除成功个数</returns>
        public int Delete(int targpayid)
        {
            try
            {
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据单内码查询指定支付令
        /// </summary>
        /// <param name="targPayId">支付令单内码</param>
        /// <param name="withDetailData">true 带明细数据，false：不带明细数据</param>
        /// <returns></returns>
        public PVVoucherModel SelectPV(int targPayId, bool withDetailData)
        {
            // Builds a model from the header row whose key is targPayId. When withDetailData is
            // true, it adds one detail model per matching row of T_RPTARGPAYDETAIL. The key goes
            // into the SQL text through string.Format, so targPayId 1234 gives "Where
            // TARGPAYID=1234" and no parameter list is needed. When no header row exists, the
            // method returns null and does not query the detail table at all.
            try
            {                
                //加载支付令主数据
                string strSql = string.Format(@"Select N05, N06, N07, N08, N09, T09, T10, N10, RECIACCOUNTID, TARGPAYID, TARGPAYNO, DIGEST,
                                PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, BDGLEVEL, EXPTYPE, EXPECONOMIC,
                                EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK,
                                PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, FILLDATE, 
                                FILLPERSON, PAYDATE, PAYPERSON, PAYNAME, PAYBANKNAME, PAYBANKNO, PAYACCOUNT, RECINAME,
                                RECIBANKNAME, RECIBANKNO, RECIACCOUNT, VOUHERSTATE, BILLGENTYPE, E01, E02, E03, E04, E05,
                                E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, T08, N01, N02, N03, N04 
                                From {0}T_RPTARGPAYVOUCHER Where TARGPAYID={1}"
                                    , Schema, targPayId);
                // null stands for the parameter list, since the statement has no ? markers to
                // fill.
                DataTable table = DBAccess.ExecuteDataTable(CommandType.Text, strSql, null, "T_RPTARGPAYVOUCHER");
                // Stays null unless a header row is found, and the method returns it as is, so
                // callers must check for null.
                PVVoucherModel model = null;

                //读取支付令信息
                if (table.Rows.Count > 0)
                {
                    // Only Rows[0] is read, so if more than one row shared the key, the extra rows
                    // would be ignored.
                    model = new PVVoucherModel();

                    // The numeric type is chosen per column. Decimals are used for AMT and
                    // N01–N10, matching their scale of 2 in Insert, and ints for keys, codes and
                    // E01–E10, matching their scale of 0. Text columns use ToString, which turns a
                    // NULL into an empty string.
                    model.N05 = base.GetDecimalFieldValue(table.Rows[0], "N05");
                    model.N06 = base.GetDecimalFieldValue(table.Rows[0], "N06");
                    model.N07 = base.GetDecimalFieldValue(table.Rows[0], "N07");
                    model.N08 = base.GetDecimalFieldValue(table.Rows[0], "N08");
                    model.N09 = base.GetDecimalFieldValue(table.Rows[0], "N09");
                    model.T09 = table.Rows[0]["T09"].ToString();
                    model.T10 = table.Rows[0]["T10"].ToString();
                    model.N10 = base.GetDecimalFieldValue(table.Rows[0], "N10");
                    // RECIACCOUNTID is read from the header although neither Insert nor Update
                    // writes that column, so this class never sets its value.
                    model.RECIACCOUNTID = base.GetIntFieldValue(table.Rows[0], "RECIACCOUNTID");
                    // The stored key is read back as an int, the same type Update and this method
                    // take as their key argument.
                    model.TARGPAYID = base.GetIntFieldValue(table.Rows[0], "TARGPAYID");
                    model.TARGPAYNO = table.Rows[0]["TARGPAYNO"].ToString();
                    model.DIGEST = table.Rows[0]["DIGEST"].ToString();
                    model.PAYTYPE = base.GetIntFieldValue(table.Rows[0], "PAYTYPE");
                    model.BDGALLOW = base.GetIntFieldValue(table.Rows[0], "BDGALLOW");
                    model.FUNDSOURCE = base.GetIntFieldValue(table.Rows[0], "FUNDSOURCE");
                    model.FUNDSOURCETYPE = base.GetIntFieldValue(table.Rows[0], "FUNDSOURCETYPE");
                    model.BDGTYPE = base.GetIntFieldValue(table.Rows[0], "BDGTYPE");
                    model.BDGLEVEL = base.GetIntFieldValue(table.Rows[0], "BDGLEVEL");
                    model.EXPTYPE = base.GetIntFieldValue(table.Rows[0], "EXPTYPE");
                    model.EXPECONOMIC = base.GetIntFieldValue(table.Rows[0], "EXPECONOMIC");
                    model.EXPFUNC = base.GetIntFieldValue(table.Rows[0], "EXPFUNC");
                    model.FUNDTYPE = base.GetIntFieldValue(table.Rows[0], "FUNDTYPE");
                    model.BDGAGENCY = base.GetIntFieldValue(table.Rows[0], "BDGAGENCY");
                    model.CCID = base.GetIntFieldValue(table.Rows[0], "CCID");
                    model.BDGSECTOR = base.GetIntFieldValue(table.Rows[0], "BDGSECTOR");
                    model.PLANGENTYPE = base.GetIntFieldValue(table.Rows[0], "PLANGENTYPE");
                    model.AGENCYBANK = base.GetIntFieldValue(table.Rows[0], "AGENCYBANK");
                    model.CLEARINGBANK = base.GetIntFieldValue(table.Rows[0], "CLEARINGBANK");
                    model.PLANTYPE = base.GetIntFieldValue(table.Rows[0], "PLANTYPE");
                    model.BDGYEAR = table.Rows[0]["BDGYEAR"].ToString();
                    model.BDGDOCNO = table.Rows[0]["BDGDOCNO"].ToString();
                    model.SENDDOCTIME = table.Rows[0]["SENDDOCTIME"].ToString();
                    model.PROGRAMCODE = table.Rows[0]["PROGRAMCODE"].ToString();
                    model.PROGRAMNAME = table.Rows[0]["PROGRAMNAME"].ToString();
                    // AMT is read as a decimal, which keeps the two digits after the point that
                    // the 16,2 binding allowed.
                    model.AMT = base.GetDecimalFieldValue(table.Rows[0], "AMT");
                    model.FILLDATE = table.Rows[0]["FILLDATE"].ToString();
                    model.FILLPERSON = table.Rows[0]["FILLPERSON"].ToString();
                    model.PAYDATE = table.Rows[0]["PAYDATE"].ToString();
                    model.PAYPERSON = base.GetIntFieldValue(table.Rows[0], "PAYPERSON");
                    model.PAYNAME = table.Rows[0]["PAYNAME"].ToString();
                    model.PAYBANKNAME = table.Rows[0]["PAYBANKNAME"].ToString();
                    model.PAYBANKNO = table.Rows[0]["PAYBANKNO"].ToString();
                    model.PAYACCOUNT = table.Rows[0]["PAYACCOUNT"].ToString();
                    model.RECINAME = table.Rows[0]["RECINAME"].ToString();
                    model.RECIBANKNAME = table.Rows[0]["RECIBANKNAME"].ToString();
                    model.RECIBANKNO = table.Rows[0]["RECIBANKNO"].ToString();
                    model.RECIACCOUNT = table.Rows[0]["RECIACCOUNT"].ToString();
                    model.VOUHERSTATE = table.Rows[0]["VOUHERSTATE"].ToString();
                    model.BILLGENTYPE = table.Rows[0]["BILLGENTYPE"].ToString();
                    model.E01 = base.GetIntFieldValue(table.Rows[0], "E01");
                    model.E02 = base.GetIntFieldValue(table.Rows[0], "E02");
                    model.E03 = base.GetIntFieldValue(table.Rows[0], "E03");
                    model.E04 = base.GetIntFieldValue(table.Rows[0], "E04");
                    model.E05 = base.GetIntFieldValue(table.Rows[0], "E05");
                    model.E06 = base.GetIntFieldValue(table.Rows[0], "E06");
                    model.E07 = base.GetIntFieldValue(table.Rows[0], "E07");
                    model.E08 = base.GetIntFieldValue(table.Rows[0], "E08");
                    model.E09 = base.GetIntFieldValue(table.Rows[0], "E09");
                    model.E10 = base.GetIntFieldValue(table.Rows[0], "E10");
                    model.T01 = table.Rows[0]["T01"].ToString();
                    model.T02 = table.Rows[0]["T02"].ToString();
                    model.T03 = table.Rows[0]["T03"].ToString();
                    model.T04 = table.Rows[0]["T04"].ToString();
                    model.T05 = table.Rows[0]["T05"].ToString();
                    model.T06 = table.Rows[0]["T06"].ToString();
                    model.T07 = table.Rows[0]["T07"].ToString();
                    model.T08 = table.Rows[0]["T08"].ToString();
                    model.N01 = base.GetDecimalFieldValue(table.Rows[0], "N01");
                    model.N02 = base.GetDecimalFieldValue(table.Rows[0], "N02");
                    model.N03 = base.GetDecimalFieldValue(table.Rows[0], "N03");
                    model.N04 = base.GetDecimalFieldValue(table.Rows[0], "N04");


                    // Details are loaded only when asked for, and only after a header was found.
                    // With false, the model's detail list is left as the PVVoucherModel
                    // constructor made it.
                    if (withDetailData)
                    {
                        //加载支付令明细数据
                        strSql = string.Format(@"Select TARGPAYITEMID, TARGPAYID, DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, BDGLEVEL,
                        EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO,
                        SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, BILLDETAILLID, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05,
                        T06, T07, T08, N01, N02, N03, N04, N05, N06, N07, N08, N09, T09, T10, N10, RECIACCOUNTID, BILLID, RECIACCOUNT From {0}T_RPTARGPAYDETAIL Where TARGPAYID={1}"
                                    , Schema, targPayId);
                        // The query has no ORDER BY, so the order of details in the list is
                        // whatever the database returns. It need not match the order in which they
                        // were inserted.
                        table = DBAccess.ExecuteDataTable(CommandType.Text, strSql, null, "T_RPTARGPAYDETAIL");

                        //读取支付令明细数据
                        if (table.Rows.Count > 0)
                        {
                            PVDetailVoucherModel tmpModel = null;

                            // One detail model per row, appended in row order. Zero rows leave the
                            // header's list unchanged, and the outer Count check skips the loop.
                            for (int i = 0; i < table.Rows.Count; i++)
                            {
                                tmpModel = new PVDetailVoucherModel();

                                // TARGPAYITEMID was drawn in the private Insert from the same
                                // sequence as header keys, and both come back here as ints.
                                tmpModel.TARGPAYITEMID = base.GetIntFieldValue(table.Rows[i], "TARGPAYITEMID");
                                tmpModel.TARGPAYID = base.GetIntFieldValue(table.Rows[i], "TARGPAYID");
                                tmpModel.DIGEST = table.Rows[i]["DIGEST"].ToString();
                                tmpModel.PAYTYPE = base.GetIntFieldValue(table.Rows[i], "PAYTYPE");
                                tmpModel.BDGALLOW = base.GetIntFieldValue(table.Rows[i], "BDGALLOW");
                                tmpModel.FUNDSOURCE = base.GetIntFieldValue(table.Rows[i], "FUNDSOURCE");
                                tmpModel.FUNDSOURCETYPE = base.GetIntFieldValue(table.Rows[i], "FUNDSOURCETYPE");
                                tmpModel.BDGTYPE = base.GetIntFieldValue(table.Rows[i], "BDGTYPE");
                                tmpModel.BDGLEVEL = base.GetIntFieldValue(table.Rows[i], "BDGLEVEL");
                                tmpModel.EXPTYPE = base.GetIntFieldValue(table.Rows[i], "EXPTYPE");
                                tmpModel.EXPECONOMIC = base.GetIntFieldValue(table.Rows[i], "EXPECONOMIC");
                                tmpModel.EXPFUNC = base.GetIntFieldValue(table.Rows[i], "EXPFUNC");
                                tmpModel.FUNDTYPE = base.GetIntFieldValue(table.Rows[i], "FUNDTYPE");
                                tmpModel.BDGAGENCY = base.GetIntFieldValue(table.Rows[i], "BDGAGENCY");
                                tmpModel.CCID = base.GetIntFieldValue(table.Rows[i], "CCID");
                                tmpModel.BDGSECTOR = base.GetIntFieldValue(table.Rows[i], "BDGSECTOR");
                                tmpModel.PLANGENTYPE = base.GetIntFieldValue(table.Rows[i], "PLANGENTYPE");
                                tmpModel.AGENCYBANK = base.GetIntFieldValue(table.Rows[i], "AGENCYBANK");
                                tmpModel.CLEARINGBANK = base.GetIntFieldValue(table.Rows[i], "CLEARINGBANK");
                                tmpModel.PLANTYPE = base.GetIntFieldValue(table.Rows[i], "PLANTYPE");
                                tmpModel.BDGYEAR = table.Rows[i]["BDGYEAR"].ToString();
                                tmpModel.BDGDOCNO = table.Rows[i]["BDGDOCNO"].ToString();
                                tmpModel.SENDDOCTIME = table.Rows[i]["SENDDOCTIME"].ToString();
                                tmpModel.PROGRAMCODE = table.Rows[i]["PROGRAMCODE"].ToString();
                                tmpModel.PROGRAMNAME = table.Rows[i]["PROGRAMNAME"].ToString();
                                tmpModel.AMT = base.GetDecimalFieldValue(table.Rows[i], "AMT");
                                // BILLDETAILLID, RECIACCOUNTID and BILLID are written with the
                                // 22,0 key shape in the detail insert and read back as ints here.
                                tmpModel.BILLDETAILLID = base.GetIntFieldValue(table.Rows[i], "BILLDETAILLID");
                                tmpModel.E01 = base.GetIntFieldValue(table.Rows[i], "E01");
                                tmpModel.E02 = base.GetIntFieldValue(table.Rows[i], "E02");
                                tmpModel.E03 = base.GetIntFieldValue(table.Rows[i], "E03");
                                tmpModel.E04 = base.GetIntFieldValue(table.Rows[i], "E04");
                                tmpModel.E05 = base.GetIntFieldValue(table.Rows[i], "E05");
                                tmpModel.E06 = base.GetIntFieldValue(table.Rows[i], "E06");
                                tmpModel.E07 = base.GetIntFieldValue(table.Rows[i], "E07");
                                tmpModel.E08 = base.GetIntFieldValue(table.Rows[i], "E08");
                                tmpModel.E09 = base.GetIntFieldValue(table.Rows[i], "E09");
                                tmpModel.E10 = base.GetIntFieldValue(table.Rows[i], "E10");
                                tmpModel.T01 = table.Rows[i]["T01"].ToString();
                                tmpModel.T02 = table.Rows[i]["T02"].ToString();
                                tmpModel.T03 = table.Rows[i]["T03"].ToString();
                                tmpModel.T04 = table.Rows[i]["T04"].ToString();
                                tmpModel.T05 = table.Rows[i]["T05"].ToString();
                                tmpModel.T06 = table.Rows[i]["T06"].ToString();
                                tmpModel.T07 = table.Rows[i]["T07"].ToString();
                                tmpModel.T08 = table.Rows[i]["T08"].ToString();
                                tmpModel.N01 = base.GetDecimalFieldValue(table.Rows[i], "N01");
                                tmpModel.N02 = base.GetDecimalFieldValue(table.Rows[i], "N02");
                                tmpModel.N03 = base.GetDecimalFieldValue(table.Rows[i], "N03");
                                tmpModel.N04 = base.GetDecimalFieldValue(table.Rows[i], "N04");
                                tmpModel.N05 = base.GetDecimalFieldValue(table.Rows[i], "N05");
                                tmpModel.N06 = base.GetDecimalFieldValue(table.Rows[i], "N06");
                                tmpModel.N07 = base.GetDecimalFieldValue(table.Rows[i], "N07");
                                tmpModel.N08 = base.GetDecimalFieldValue(table.Rows[i], "N08");
                                tmpModel.N09 = base.GetDecimalFieldValue(table.Rows[i], "N09");
                                tmpModel.T09 = table.Rows[i]["T09"].ToString();
                                tmpModel.T10 = table.Rows[i]["T10"].ToString();
                                tmpModel.N10 = base.GetDecimalFieldValue(table.Rows[i], "N10");
                                tmpModel.RECIACCOUNTID = base.GetIntFieldValue(table.Rows[i], "RECIACCOUNTID");
                                tmpModel.BILLID = base.GetIntFieldValue(table.Rows[i], "BILLID");
                                // A detail's RECIACCOUNT is bound as a 100-character Varchar2,
                                // while the header's RECIACCOUNT is bound as NChar of the same
                                // length. Either way it reads back as a string.
                                tmpModel.RECIACCOUNT = table.Rows[i]["RECIACCOUNT"].ToString();
                                // The list is used without a null check, so a new PVVoucherModel
                                // must already provide it for this Add to work.
                                model.PvDetailVoucherModelList.Add(tmpModel);
                            }
                        }
                    }
                }

                // null when no header row matched targPayId; otherwise the filled model, with
                // details only if they were requested.
                return model;
            }
            catch (Exception ex)
            {
                // Passes the key and the detail flag to AddExceptionData together with the
                // exception before rethrowing it, so those inputs go along with the error to the
                // caller.
                AddExceptionData(this, ex, "targPayId", targPayId);
                AddExceptionData(this, ex, "withDetailData", withDetailData);
                throw ex;
            }
        }

        /// <summary>
        /// 根据单内码查询指定支付令
        /// </summary>
        /// <param name="targPayId">支付令单内码</param>
        /// <returns></returns>
        public DataTable SelectPVData(int targPayId)
        {
            // Runs the same header query as SelectPV but returns the raw DataTable instead of a
            // model, with no detail rows. Zero rows means no header has that key. Callers read
            // columns by the names in the select list, so that list should change together with
            // SelectPV's.
            try
            {

                //加载支付令主数据
                string strSql = string.Format(@"Select N05, N06, N07, N08, N09, T09, T10, N10, RECIACCOUNTID, TARGPAYID, TARGPAYNO, DIGEST,
                                PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, BDGLEVEL, EXPTYPE, EXPECONOMIC,
                                EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK,
                                PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, FILLDATE, 
                                FILLPERSON, PAYDATE, PAYPERSON, PAYNAME, PAYBANKNAME, PAYBANKNO, PAYACCOUNT, RECINAME,
                                RECIBANKNAME, RECIBANKNO, RECIACCOUNT, VOUHERSTATE, BILLGENTYPE, E01, E02, E03, E04, E05,
                                E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, T08, N01, N02, N03, N04 
                                From {0}T_RPTARGPAYVOUCHER Where TARGPAYID={1}"
                                    , Schema, targPayId);
                return DBAccess.ExecuteDataTable(CommandType.Text, strSql, null, "T_RPTARGPAYVOUCHER");
            }
            catch (Exception ex)
            {
                // Only the key is attached here, since this method has no detail flag.
                AddExceptionData(this, ex, "targPayId", targPayId);
                throw ex;
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 插入支付令对应的支付明细
        /// </summary>
        /// <param name="pvDetailVoucherModel">支付明细信息</param>
        private void Insert(PVDetailVoucherModel pvDetailVoucherModel)
        {
            // Writes one detail row. The caller must set TARGPAYID first, as the single-voucher
            // Insert does just before calling. TARGPAYITEMID comes from S_RPTARGPAYVOUCHER, the
            // same sequence that supplies header keys. So if nothing else draws in between, header
            // 500 and its two details get 501 and 502. Nothing is returned, so no row count
            // reaches the caller.
            try
            {
                //设置支付明细内码
                pvDetailVoucherModel.TARGPAYITEMID = base.GetSNO("S_RPTARGPAYVOUCHER");

                //插入支付明细数据
                string strSql = string.Format(@"Insert Into {0}T_RPTARGPAYDETAIL
                            (TARGPAYITEMID, TARGPAYID, DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE, BDGTYPE, BDGLEVEL, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, BILLDETAILLID, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, T08, N01, N02, N03, N04, N05, N06, N07, N08, N09, T09, T10, N10, RECIACCOUNTID, BILLID, RECIACCOUNT)
                             Values
                            (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)"
                            , Schema);

                // Positional binding again, over 60 columns from TARGPAYITEMID to RECIACCOUNT. The
                // detail list puts BILLDETAILLID straight after AMT and ends with RECIACCOUNTID,
                // BILLID and RECIACCOUNT, and the adds below follow that order.
                DACParameters param = new DACParameters();
                OracleParameter prm = null;

                // The detail key gets the same 22,0 shape as the header key, since both come from
                // one sequence.
                prm = new OracleParameter("@TARGPAYITEMID", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 22;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.TARGPAYITEMID;
                param.Add(prm);

                // Holds the value the caller copied from the header's new key. If that copy were
                // skipped, this would bind whatever TARGPAYID the detail model held before.
                prm = new OracleParameter("@TARGPAYID", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 22;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.TARGPAYID;
                param.Add(prm);

                prm = new OracleParameter("@DIGEST", OracleDbType.Varchar2);
                prm.Size = 100;
                prm.Value = pvDetailVoucherModel.DIGEST;
                param.Add(prm);

                prm = new OracleParameter("@PAYTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.PAYTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGALLOW", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.BDGALLOW;
                param.Add(prm);

                prm = new OracleParameter("@FUNDSOURCE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.FUNDSOURCE;
                param.Add(prm);

                prm = new OracleParameter("@FUNDSOURCETYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.FUNDSOURCETYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.BDGTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGLEVEL", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.BDGLEVEL;
                param.Add(prm);

                prm = new OracleParameter("@EXPTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.EXPTYPE;
                param.Add(prm);

                prm = new OracleParameter("@EXPECONOMIC", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.EXPECONOMIC;
                param.Add(prm);

                prm = new OracleParameter("@EXPFUNC", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.EXPFUNC;
                param.Add(prm);

                prm = new OracleParameter("@FUNDTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.FUNDTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGAGENCY", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.BDGAGENCY;
                param.Add(prm);

                prm = new OracleParameter("@CCID", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.CCID;
                param.Add(prm);

                prm = new OracleParameter("@BDGSECTOR", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.BDGSECTOR;
                param.Add(prm);

                prm = new OracleParameter("@PLANGENTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.PLANGENTYPE;
                param.Add(prm);

                prm = new OracleParameter("@AGENCYBANK", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.AGENCYBANK;
                param.Add(prm);

                prm = new OracleParameter("@CLEARINGBANK", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.CLEARINGBANK;
                param.Add(prm);

                prm = new OracleParameter("@PLANTYPE", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.PLANTYPE;
                param.Add(prm);

                prm = new OracleParameter("@BDGYEAR", OracleDbType.Varchar2);
                prm.Size = 4;
                prm.Value = pvDetailVoucherModel.BDGYEAR;
                param.Add(prm);

                prm = new OracleParameter("@BDGDOCNO", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.BDGDOCNO;
                param.Add(prm);

                prm = new OracleParameter("@SENDDOCTIME", OracleDbType.Varchar2);
                prm.Size = 10;
                prm.Value = pvDetailVoucherModel.SENDDOCTIME;
                param.Add(prm);

                prm = new OracleParameter("@PROGRAMCODE", OracleDbType.Varchar2);
                prm.Size = 12;
                prm.Value = pvDetailVoucherModel.PROGRAMCODE;
                param.Add(prm);

                prm = new OracleParameter("@PROGRAMNAME", OracleDbType.Varchar2);
                prm.Size = 30;
                prm.Value = pvDetailVoucherModel.PROGRAMNAME;
                param.Add(prm);

                prm = new OracleParameter("@AMT", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 16;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.AMT;
                param.Add(prm);

                // BILLDETAILLID uses the wide 22,0 key shape, not the 9,0 code shape, as do
                // RECIACCOUNTID and BILLID at the end of the list.
                prm = new OracleParameter("@BILLDETAILLID", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 22;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.BILLDETAILLID;
                param.Add(prm);

                prm = new OracleParameter("@E01", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.E01;
                param.Add(prm);

                prm = new OracleParameter("@E02", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.E02;
                param.Add(prm);

                prm = new OracleParameter("@E03", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.E03;
                param.Add(prm);

                prm = new OracleParameter("@E04", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.E04;
                param.Add(prm);

                prm = new OracleParameter("@E05", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.E05;
                param.Add(prm);

                prm = new OracleParameter("@E06", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.E06;
                param.Add(prm);

                prm = new OracleParameter("@E07", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.E07;
                param.Add(prm);

                prm = new OracleParameter("@E08", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.E08;
                param.Add(prm);

                prm = new OracleParameter("@E09", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.E09;
                param.Add(prm);

                prm = new OracleParameter("@E10", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 9;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.E10;
                param.Add(prm);

                prm = new OracleParameter("@T01", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.T01;
                param.Add(prm);

                prm = new OracleParameter("@T02", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.T02;
                param.Add(prm);

                prm = new OracleParameter("@T03", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.T03;
                param.Add(prm);

                prm = new OracleParameter("@T04", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.T04;
                param.Add(prm);

                prm = new OracleParameter("@T05", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.T05;
                param.Add(prm);

                prm = new OracleParameter("@T06", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.T06;
                param.Add(prm);

                prm = new OracleParameter("@T07", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.T07;
                param.Add(prm);

                prm = new OracleParameter("@T08", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.T08;
                param.Add(prm);

                prm = new OracleParameter("@N01", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.N01;
                param.Add(prm);

                prm = new OracleParameter("@N02", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.N02;
                param.Add(prm);

                prm = new OracleParameter("@N03", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.N03;
                param.Add(prm);

                prm = new OracleParameter("@N04", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.N04;
                param.Add(prm);

                prm = new OracleParameter("@N05", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.N05;
                param.Add(prm);

                prm = new OracleParameter("@N06", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.N06;
                param.Add(prm);

                prm = new OracleParameter("@N07", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.N07;
                param.Add(prm);

                prm = new OracleParameter("@N08", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.N08;
                param.Add(prm);

                prm = new OracleParameter("@N09", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.N09;
                param.Add(prm);

                prm = new OracleParameter("@T09", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.T09;
                param.Add(prm);

                prm = new OracleParameter("@T10", OracleDbType.Varchar2);
                prm.Size = 255;
                prm.Value = pvDetailVoucherModel.T10;
                param.Add(prm);

                prm = new OracleParameter("@N10", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 15;
                prm.Scale = 2;
                prm.Value = pvDetailVoucherModel.N10;
                param.Add(prm);

                // The detail insert writes RECIACCOUNTID, a column that the header insert's list
                // does not include.
                prm = new OracleParameter("@RECIACCOUNTID", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 22;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.RECIACCOUNTID;
                param.Add(prm);

                prm = new OracleParameter("@BILLID", OracleDbType.Decimal);
                prm.Size = 22;
                prm.Precision = 22;
                prm.Scale = 0;
                prm.Value = pvDetailVoucherModel.BILLID;
                param.Add(prm);

                prm = new OracleParameter("@RECIACCOUNT", OracleDbType.Varchar2);
                prm.Size = 100;
                prm.Value = pvDetailVoucherModel.RECIACCOUNT;
                param.Add(prm);

                // The count returned here is dropped, so a failure reaches the caller only as an
                // exception.
                DBAccess.ExecuteNonQuery(CommandType.Text, strSql, param, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Explicit IRPBaseDAO member: code holding this object through that interface gets the
        /// base class's Schema, the same prefix every statement in this class puts in front of its
        /// table name.
        /// </summary>
        string IRPBaseDAO.Schema
        {
            get
            {
                return base.Schema;
            }
        }
    }
}
