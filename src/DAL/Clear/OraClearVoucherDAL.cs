/*
 * Stores, reads, deletes and totals rows in an Oracle header table, T_RPClearVoucher, and its
 * child table, T_RPClearDetail, which share the key CLEARID. Adding a header draws a new CLEARID
 * from a sequence and inserts the header row. It then gives each detail model its own CLEARITEMID,
 * copies the header's CLEARID onto it and inserts it through the detail overload of Add. Delete
 * removes the header row and then, through DeleteDetail, every detail row with that CLEARID. The
 * read and delete paths format integer ids straight into the SQL text, and the insert paths bind
 * every value as a parameter. Each public method that fails logs through AddExceptionData, except
 * SelectNewId and getBillsSum, and then rethrows to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Raltetec.Tools.DAC;
using DDTek.Oracle;
using LANDANEX.RP.IDAL.Clear;
using LANDANEX.RP.Model.Clear;
using System.Data.Common;

namespace LANDANEX.RP.DAL.Clear
{
    /// <summary>
    /// Implements IClearVoucherDAL for Oracle on top of RPOraBaseDAL. It holds no fields of its
    /// own, so each call builds its SQL and parameters from scratch. It uses base.Schema and the
    /// GetSNO, DBAccess and AddExceptionData members, none of which it declares itself.
    /// </summary>
    internal class OraClearVoucherDAL : RPOraBaseDAL, IClearVoucherDAL
    {
    

        #region  IClearVoucherDAL 成员

        /// <summary>
        /// Returns the next value of the header sequence without inserting anything. Add draws its
        /// own id from the same sequence, so a value taken here is never reused by Add, and the two
        /// calls do not return the same number.
        /// </summary>
        public int SelectNewId()
        {
            try
            {
               // Each call moves the S_RPCLEARVOUCHER sequence forward. An id that is fetched but
               // never used leaves a gap in CLEARID values.
               return GetSNO("S_RPCLEARVOUCHER");

            }
            catch (Exception ex)
            {
                // No logging happens here, unlike the other methods; the exception just passes up
                // to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 添加清算
        /// </summary>
        /// <param name="dto">清算</param>
        /// <returns>int</returns>
        public int Add(ClearVoucherModel dto)
        {
            try
            {  
                // Holds the row count from the header insert only. Detail inserts below do not add
                // to it, so a header with three details still returns the header's count.
                int count = 0;

                // base.Schema is pasted directly in front of the table name, so it must carry its
                // own trailing separator, for example "RP." giving RP.T_RPClearVoucher. The 71
                // columns are matched by positional ? markers, so the parameters below must be
                // added in exactly this column order.
                string strSql = string.Format(
            @"Insert Into {0}T_RPClearVoucher(CLEARID,APPLNO,DIGEST,PAYTYPE,BDGALLOW,FUNDSOURCE,FUNDSOURCECLASS,BDGTYPE,BDLEVEL,EXPTYPE,EXPECONOMIC,EXPFUNC,FUNDTYPE,BDGAGENCY,CCID,BDGSECTOR,PLANGENTYPE,AGENCYBANK,CLEARINGBANK,PLANTYPE,BDGYEAR,BDGDOCNO,SENDDOCTIME,PROGRAMCODE,PROGRAMNAME,AMT,FILLDATE,FILLPERSON,PAYDATE,PAYPERSON,PAYNAME,PAYBANKNAME,PAYBANKNO,PAYACCOUNT,RECINAME,RECIBANKNAME,RECIBANKNO,RECIACCOUNT,VOUHERSTATE,QUNTSTATE,E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,T01,T02,T03,T04,T05,T06,T07,T08,N01,N02,N03,N04,N05,N06,N07,N08,N09,T09,T10,N10,SETLNO)
            values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                base.Schema );
                     // The parameters are collected in a list, and their position in it, not their
                     // "@" name, decides which column each one fills.
                     DACParameters myParam = new DACParameters();
                     // One variable is reused for each parameter. Every block creates a fresh
                     // OracleParameter before adding it, so no earlier entry in myParam is
                     // overwritten.
                     OracleParameter op = null;
                    //自动SNO更新机制
                     dto.CLEARID = GetSNO("S_RPCLEARVOUCHER");

                      // The id was just drawn from the sequence and written back into dto.CLEARID,
                      // which overrides any value the caller set. The write-back lets the detail
                      // loop below and the catch block's log use the same key.
                      op = new OracleParameter("@CLEARID", OracleDbType.Number);
                    op.Size = 22;
                    op.Precision = 22;
                    op.Scale = 0;
                    op.Value = dto.CLEARID;
                    myParam.Add(op);

                    // APPLNO appears only in the header insert; the detail insert has no such
                    // column.
                    op = new OracleParameter("@APPLNO", OracleDbType.VarChar);
                    op.Value = dto.APPLNO;
                    myParam.Add(op);

                    op = new OracleParameter("@DIGEST", OracleDbType.VarChar);
                    op.Value = dto.DIGEST;
                    myParam.Add(op);

                    op = new OracleParameter("@PAYTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.PAYTYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGALLOW", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.BDGALLOW;
                    myParam.Add(op);

                    op = new OracleParameter("@FUNDSOURCE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.FUNDSOURCE;
                    myParam.Add(op);

                    // Fills column FUNDSOURCECLASS from model property FUNDSOURCETYPE. The names
                    // differ, so renaming either side means editing this mapping and the detail
                    // insert's matching block.
                    op = new OracleParameter("@FUNDSOURCECLASS", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.FUNDSOURCETYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.BDGTYPE;
                    myParam.Add(op);

                    // Fills column BDLEVEL from model property BDGLEVEL; the detail insert uses
                    // the same pairing.
                    op = new OracleParameter("@BDLEVEL", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.BDGLEVEL;
                    myParam.Add(op);

                    op = new OracleParameter("@EXPTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.EXPTYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@EXPECONOMIC", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.EXPECONOMIC;
                    myParam.Add(op);

                    op = new OracleParameter("@EXPFUNC", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.EXPFUNC;
                    myParam.Add(op);

                    op = new OracleParameter("@FUNDTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.FUNDTYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGAGENCY", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.BDGAGENCY;
                    myParam.Add(op);

                    op = new OracleParameter("@CCID", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.CCID;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGSECTOR", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.BDGSECTOR;
                    myParam.Add(op);

                    op = new OracleParameter("@PLANGENTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.PLANGENTYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@AGENCYBANK", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.AGENCYBANK;
                    myParam.Add(op);

                    op = new OracleParameter("@CLEARINGBANK", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.CLEARINGBANK;
                    myParam.Add(op);

                    op = new OracleParameter("@PLANTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.PLANTYPE;
                    myParam.Add(op);

                    // The budget year is bound as text, not as a number, and no length is set on
                    // it.
                    op = new OracleParameter("@BDGYEAR", OracleDbType.VarChar);
                    op.Value = dto.BDGYEAR;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGDOCNO", OracleDbType.VarChar);
                    op.Value = dto.BDGDOCNO;
                    myParam.Add(op);

                    op = new OracleParameter("@SENDDOCTIME", OracleDbType.VarChar);
                    op.Value = dto.SENDDOCTIME;
                    myParam.Add(op);

                    op = new OracleParameter("@PROGRAMCODE", OracleDbType.VarChar);
                    op.Value = dto.PROGRAMCODE;
                    myParam.Add(op);

                    op = new OracleParameter("@PROGRAMNAME", OracleDbType.VarChar);
                    op.Value = dto.PROGRAMNAME;
                    myParam.Add(op);

                    // Bound as Oracle NUMBER(16,2): up to 14 digits before the decimal point and 2
                    // after, for example 12345678901234.56.
                    op = new OracleParameter("@AMT", OracleDbType.Number);
                    op.Size = 16;
                    op.Precision = 16;
                    op.Scale = 2;
                    op.Value = dto.AMT;
                    myParam.Add(op);

                    op = new OracleParameter("@FILLDATE", OracleDbType.VarChar);
                    op.Value = dto.FILLDATE;
                    myParam.Add(op);

                    // Unlike FILLDATE just above, the filler is bound as a 9-digit integer, which
                    // matches the PAYPERSON block further down.
                    op = new OracleParameter("@FILLPERSON", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.FILLPERSON;
                    myParam.Add(op);

                    // This block and the payer, payee and state blocks below set Size, Precision
                    // and Scale to zero explicitly. The text parameters above leave them unset.
                    op = new OracleParameter("@PAYDATE", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.PAYDATE;
                    myParam.Add(op);

                    op = new OracleParameter("@PAYPERSON", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.PAYPERSON;
                    myParam.Add(op);

                    // The PAYNAME through RECIACCOUNT values are header-only: the detail insert
                    // carries no payer or payee columns.
                    op = new OracleParameter("@PAYNAME", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.PAYNAME;
                    myParam.Add(op);

                    op = new OracleParameter("@PAYBANKNAME", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.PAYBANKNAME;
                    myParam.Add(op);

                    op = new OracleParameter("@PAYBANKNO", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.PAYBANKNO;
                    myParam.Add(op);

                    op = new OracleParameter("@PAYACCOUNT", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.PAYACCOUNT;
                    myParam.Add(op);

                    op = new OracleParameter("@RECINAME", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.RECINAME;
                    myParam.Add(op);

                    op = new OracleParameter("@RECIBANKNAME", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.RECIBANKNAME;
                    myParam.Add(op);

                    op = new OracleParameter("@RECIBANKNO", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.RECIBANKNO;
                    myParam.Add(op);

                    op = new OracleParameter("@RECIACCOUNT", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.RECIACCOUNT;
                    myParam.Add(op);

                    op = new OracleParameter("@VOUHERSTATE", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.VOUHERSTATE;
                    myParam.Add(op);

                    op = new OracleParameter("@QUNTSTATE", OracleDbType.VarChar);
                    op.Size = 0;
                    op.Precision = 0;
                    op.Scale = 0;
                    op.Value = dto.QUNTSTATE;
                    myParam.Add(op);

                    // E01 to E10 are bound as NUMBER(9,0) integers in both inserts, so a value
                    // with a fractional part does not fit their declared scale.
                    op = new OracleParameter("@E01", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E01;
                    myParam.Add(op);

                    op = new OracleParameter("@E02", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E02;
                    myParam.Add(op);

                    op = new OracleParameter("@E03", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E03;
                    myParam.Add(op);

                    op = new OracleParameter("@E04", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E04;
                    myParam.Add(op);

                    op = new OracleParameter("@E05", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E05;
                    myParam.Add(op);

                    op = new OracleParameter("@E06", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E06;
                    myParam.Add(op);

                    op = new OracleParameter("@E07", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E07;
                    myParam.Add(op);

                    op = new OracleParameter("@E08", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E08;
                    myParam.Add(op);

                    op = new OracleParameter("@E09", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E09;
                    myParam.Add(op);

                    op = new OracleParameter("@E10", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E10;
                    myParam.Add(op);

                    // T01 to T08 are text fields. T09 and T10 are bound later, after N09, because
                    // that is where they sit in the column list.
                    op = new OracleParameter("@T01", OracleDbType.VarChar);
                    op.Value = dto.T01;
                    myParam.Add(op);

                    op = new OracleParameter("@T02", OracleDbType.VarChar);
                    op.Value = dto.T02;
                    myParam.Add(op);

                    op = new OracleParameter("@T03", OracleDbType.VarChar);
                    op.Value = dto.T03;
                    myParam.Add(op);

                    op = new OracleParameter("@T04", OracleDbType.VarChar);
                    op.Value = dto.T04;
                    myParam.Add(op);

                    op = new OracleParameter("@T05", OracleDbType.VarChar);
                    op.Value = dto.T05;
                    myParam.Add(op);

                    op = new OracleParameter("@T06", OracleDbType.VarChar);
                    op.Value = dto.T06;
                    myParam.Add(op);

                    op = new OracleParameter("@T07", OracleDbType.VarChar);
                    op.Value = dto.T07;
                    myParam.Add(op);

                    op = new OracleParameter("@T08", OracleDbType.VarChar);
                    op.Value = dto.T08;
                    myParam.Add(op);

                    // N01 to N10 use NUMBER(15,2), one digit narrower than AMT's 16, so the
                    // largest value is 13 integer digits plus 2 decimals.
                    op = new OracleParameter("@N01", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N01;
                    myParam.Add(op);

                    op = new OracleParameter("@N02", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N02;
                    myParam.Add(op);

                    op = new OracleParameter("@N03", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N03;
                    myParam.Add(op);

                    op = new OracleParameter("@N04", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N04;
                    myParam.Add(op);

                    op = new OracleParameter("@N05", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N05;
                    myParam.Add(op);

                    op = new OracleParameter("@N06", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N06;
                    myParam.Add(op);

                    op = new OracleParameter("@N07", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N07;
                    myParam.Add(op);

                    op = new OracleParameter("@N08", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N08;
                    myParam.Add(op);

                    op = new OracleParameter("@N09", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N09;
                    myParam.Add(op);

                    // T09, T10 and then N10 follow N09 to match the column list's order. Moving
                    // them next to their namesakes would shift every later value into the wrong
                    // column.
                    op = new OracleParameter("@T09", OracleDbType.VarChar);
                    op.Value = dto.T09;
                    myParam.Add(op);

                    op = new OracleParameter("@T10", OracleDbType.VarChar);
                    op.Value = dto.T10;
                    myParam.Add(op);

                    op = new OracleParameter("@N10", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N10;
                    myParam.Add(op);

                    // SETLNO is the 71st and last parameter, matching the last column in the
                    // insert.
                    op = new OracleParameter("@SETLNO", OracleDbType.VarChar);
                    op.Value = dto.SETLNO;
                   myParam.Add(op);


                   // The header row is inserted before any detail, so each detail insert below can
                   // reuse the CLEARID this row was given.
                   count = DBAccess.ExecuteNonQuery(CommandType.Text, strSql, myParam,false);

                   //新增清算明细
                   for (int i = 0; i < dto.ClearDetailModelList.Count; i++)
                   {
                       // Each detail draws its own key from a separate sequence, S_RPCLEARDETAIL.
                       // Its CLEARID is then overwritten with the header's new id, so any value
                       // the caller put there is ignored. An empty list inserts no details.
                       dto.ClearDetailModelList[i].CLEARITEMID = GetSNO("S_RPCLEARDETAIL");
                       dto.ClearDetailModelList[i].CLEARID = dto.CLEARID;
                       // Calls the ClearDetailModel overload, not this method. If a detail insert
                       // throws, that overload logs it with the detail's CLEARITEMID, then this
                       // catch logs it again with the header's CLEARID.
                       Add(dto.ClearDetailModelList[i]);
                   }
                // The return value ignores the detail rows, so a caller cannot tell from it how
                // many details were written.
                return count;

            }
            catch (Exception ex)
            {
                // dto.CLEARID is logged as already set by GetSNO, unless the sequence call itself
                // failed.
                AddExceptionData(this, ex, "", dto.CLEARID);
                throw ex;
            }
        }

        /// <summary>
        /// 获取数据
        /// 清算表获取数据
        /// </summary>
        /// <param name="id">int</param>
        /// <returns></returns>
        public DataTable SelectClearData(int id)
        {
            try
            {
                // The int id is formatted into the WHERE clause, so only digits and a minus sign
                // can reach the SQL text. With id 42 the filter reads ClearID=42, and the column
                // list mirrors the insert's 71 columns in the same order.
                string strSql = string.Format(
             @"Select CLEARID,APPLNO,DIGEST,PAYTYPE,BDGALLOW,FUNDSOURCE,FUNDSOURCECLASS,BDGTYPE,BDLEVEL,EXPTYPE,EXPECONOMIC,EXPFUNC,FUNDTYPE,BDGAGENCY,CCID,BDGSECTOR,PLANGENTYPE,AGENCYBANK,CLEARINGBANK,PLANTYPE,BDGYEAR,BDGDOCNO,SENDDOCTIME,PROGRAMCODE,PROGRAMNAME,AMT,FILLDATE,FILLPERSON,PAYDATE,PAYPERSON,PAYNAME,PAYBANKNAME,PAYBANKNO,PAYACCOUNT,RECINAME,RECIBANKNAME,RECIBANKNO,RECIACCOUNT,VOUHERSTATE,QUNTSTATE,E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,T01,T02,T03,T04,T05,T06,T07,T08,N01,N02,N03,N04,N05,N06,N07,N08,N09,T09,T10,N10,SETLNO
                from {0}T_RPClearVoucher 
                where ClearID={1} order by ClearID",
                base.Schema, id);

                // No parameters are passed because the id is already in the text. The resulting
                // table is named T_RPClearVoucher.
                return DBAccess.ExecuteDataTable(CommandType.Text, strSql, (DACParameters)null, "T_RPClearVoucher");

            }
            catch (Exception ex)
            {
                // The requested id is logged with the failure before it is passed up.
                AddExceptionData(this, ex, "", id);
                throw ex;
            }           
        }

        /// <summary>
        /// 添加清算Detail
        /// </summary>
        /// <param name="dto">清算</param>
        /// <returns>int</returns>
        public int Add(ClearDetailModel dto)
        {
            try
            {
                // Inserts one detail row with 57 columns. It does not draw any ids itself:
                // CLEARITEMID and CLEARID must already be set on dto, as the header Add does
                // before calling here.
                string strSql = string.Format(
            @"Insert Into {0}T_RPClearDetail(CLEARITEMID,CLEARID,DIGEST,PAYTYPE,BDGALLOW,FUNDSOURCE,FUNDSOURCECLASS,BDGTYPE,BDLEVEL,EXPTYPE,EXPECONOMIC,EXPFUNC,FUNDTYPE,BDGAGENCY,CCID,BDGSECTOR,PLANGENTYPE,AGENCYBANK,CLEARINGBANK,PLANTYPE,BDGYEAR,BDGDOCNO,SENDDOCTIME,PROGRAMCODE,PROGRAMNAME,AMT,E01,E02,E03,E04,E05,E06,E07,E08,E09,E10,T01,T02,T03,T04,T05,T06,T07,T08,N01,N02,N03,N04,N05,N06,N07,N08,N09,T09,T10,N10,DIREPAYNO)
            values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                base.Schema);
                // As in the header insert, the order in which parameters are added must follow the
                // column list, because the ? markers are positional.
                DACParameters myParam = new DACParameters();
                OracleParameter op = null;
                   

                    // The detail's own key is taken from dto as given. If a caller skips the
                    // header Add, it must fill CLEARITEMID from S_RPCLEARDETAIL or another source
                    // itself.
                    op = new OracleParameter("@CLEARITEMID", OracleDbType.Number);
                    op.Size = 22;
                    op.Precision = 22;
                    op.Scale = 0;
                    op.Value = dto.CLEARITEMID;
                    myParam.Add(op);

                    // Links the detail to its header. The delete and sum methods find detail rows
                    // by this column.
                    op = new OracleParameter("@CLEARID", OracleDbType.Number);
                    op.Size = 22;
                    op.Precision = 22;
                    op.Scale = 0;
                    op.Value = dto.CLEARID;
                    myParam.Add(op);

                    op = new OracleParameter("@DIGEST", OracleDbType.VarChar);
                    op.Value = dto.DIGEST;
                    myParam.Add(op);

                    op = new OracleParameter("@PAYTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.PAYTYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGALLOW", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.BDGALLOW;
                    myParam.Add(op);

                    op = new OracleParameter("@FUNDSOURCE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.FUNDSOURCE;
                    myParam.Add(op);

                    op = new OracleParameter("@FUNDSOURCECLASS", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.FUNDSOURCETYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.BDGTYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@BDLEVEL", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.BDGLEVEL;
                    myParam.Add(op);

                    op = new OracleParameter("@EXPTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.EXPTYPE;
                    myParam.Add(op);


                    op = new OracleParameter("@EXPECONOMIC", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.EXPECONOMIC;
                    myParam.Add(op);

                    op = new OracleParameter("@EXPFUNC", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.EXPFUNC;
                    myParam.Add(op);

                    op = new OracleParameter("@FUNDTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.FUNDTYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGAGENCY", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.BDGAGENCY;
                    myParam.Add(op);

                    op = new OracleParameter("@CCID", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.CCID;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGSECTOR", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.BDGSECTOR;
                    myParam.Add(op);

                    op = new OracleParameter("@PLANGENTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.PLANGENTYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@AGENCYBANK", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.AGENCYBANK;
                    myParam.Add(op);

                    op = new OracleParameter("@CLEARINGBANK", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.CLEARINGBANK;
                    myParam.Add(op);

                    op = new OracleParameter("@PLANTYPE", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.PLANTYPE;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGYEAR", OracleDbType.VarChar);
                    op.Value = dto.BDGYEAR;
                    myParam.Add(op);

                    op = new OracleParameter("@BDGDOCNO", OracleDbType.VarChar);
                    op.Value = dto.BDGDOCNO;
                    myParam.Add(op);

                    op = new OracleParameter("@SENDDOCTIME", OracleDbType.VarChar);
                    op.Value = dto.SENDDOCTIME;
                    myParam.Add(op);

                    op = new OracleParameter("@PROGRAMCODE", OracleDbType.VarChar);
                    op.Value = dto.PROGRAMCODE;
                    myParam.Add(op);

                    op = new OracleParameter("@PROGRAMNAME", OracleDbType.VarChar);
                    op.Value = dto.PROGRAMNAME;
                    myParam.Add(op);

                    // Same NUMBER(16,2) shape as the header's AMT. getBillsSum adds up this detail
                    // AMT column, not the header's.
                    op = new OracleParameter("@AMT", OracleDbType.Number);
                    op.Size = 16;
                    op.Precision = 16;
                    op.Scale = 2;
                    op.Value = dto.AMT;
                    myParam.Add(op);

                    op = new OracleParameter("@E01", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E01;
                    myParam.Add(op);

                    op = new OracleParameter("@E02", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E02;
                    myParam.Add(op);

                    op = new OracleParameter("@E03", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E03;
                    myParam.Add(op);

                    op = new OracleParameter("@E04", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E04;
                    myParam.Add(op);

                    op = new OracleParameter("@E05", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E05;
                    myParam.Add(op);

                    op = new OracleParameter("@E06", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E06;
                    myParam.Add(op);

                    op = new OracleParameter("@E07", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E07;
                    myParam.Add(op);

                    op = new OracleParameter("@E08", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E08;
                    myParam.Add(op);

                    op = new OracleParameter("@E09", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E09;
                    myParam.Add(op);

                    op = new OracleParameter("@E10", OracleDbType.Number);
                    op.Size = 9;
                    op.Precision = 9;
                    op.Scale = 0;
                    op.Value = dto.E10;
                    myParam.Add(op);

                    op = new OracleParameter("@T01", OracleDbType.VarChar);
                    op.Value = dto.T01;
                    myParam.Add(op);

                    op = new OracleParameter("@T02", OracleDbType.VarChar);
                    op.Value = dto.T02;
                    myParam.Add(op);

                    op = new OracleParameter("@T03", OracleDbType.VarChar);
                    op.Value = dto.T03;
                    myParam.Add(op);

                    op = new OracleParameter("@T04", OracleDbType.VarChar);
                    op.Value = dto.T04;
                    myParam.Add(op);

                    op = new OracleParameter("@T05", OracleDbType.VarChar);
                    op.Value = dto.T05;
                    myParam.Add(op);

                    op = new OracleParameter("@T06", OracleDbType.VarChar);
                    op.Value = dto.T06;
                    myParam.Add(op);

                    op = new OracleParameter("@T07", OracleDbType.VarChar);
                    op.Value = dto.T07;
                    myParam.Add(op);

                    op = new OracleParameter("@T08", OracleDbType.VarChar);
                    op.Value = dto.T08;
                    myParam.Add(op);

                    op = new OracleParameter("@N01", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N01;
                    myParam.Add(op);

                    op = new OracleParameter("@N02", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N02;
                    myParam.Add(op);


                    op = new OracleParameter("@N03", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N03;
                    myParam.Add(op);

                    op = new OracleParameter("@N04", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N04;
                    myParam.Add(op);

                    op = new OracleParameter("@N05", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N05;
                    myParam.Add(op);

                    op = new OracleParameter("@N06", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N06;
                    myParam.Add(op);

                    op = new OracleParameter("@N07", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N07;
                    myParam.Add(op);

                    op = new OracleParameter("@N08", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N08;
                    myParam.Add(op);

                    op = new OracleParameter("@N09", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N09;
                    myParam.Add(op);

                    op = new OracleParameter("@T09", OracleDbType.VarChar);
                    op.Value = dto.T09;
                    myParam.Add(op);

                    op = new OracleParameter("@T10", OracleDbType.VarChar);
                    op.Value = dto.T10;
                    myParam.Add(op);

                    op = new OracleParameter("@N10", OracleDbType.Number);
                    op.Size = 15;
                    op.Precision = 15;
                    op.Scale = 2;
                    op.Value = dto.N10;
                    myParam.Add(op);

                  // DIREPAYNO takes the last position here, where the header insert has SETLNO.
                  op = new OracleParameter("@DIREPAYNO", OracleDbType.VarChar);
                    op.Value = dto.DIREPAYNO;
                   myParam.Add(op);


                   // Returns only this row's insert count; the header Add discards it.
                   return DBAccess.ExecuteNonQuery(CommandType.Text, strSql, myParam,false);

            }
            catch (Exception ex)
            {
                // Logs the detail's CLEARITEMID rather than its CLEARID, so the header Add's catch
                // records the header key separately.
                AddExceptionData(this, ex, "", dto.CLEARITEMID);
                throw ex;
            }
        }

        /// <summary>
        /// 清算表删除
        /// </summary>
        /// <param name="id"></param>
        public int Delete(int id)
        {
            try
            {
                // Holds the header delete's count; the detail delete's count is not added to it.
                int count = 0;
                // The int id goes into the text directly. With id 42 the statement deletes from
                // T_RPCLEARVOUCHER where clearid= 42.
                String strSql = string.Format(
                       @"Delete from {0}T_RPCLEARVOUCHER Where  clearid= {1}",
                       base.Schema, id);

                 // The header row is removed first. The detail delete below still runs even if no
                 // header row matched and count is zero.
                 count = DBAccess.ExecuteNonQuery(CommandType.Text, strSql, (DACParameters)null, false);
                
                 //删除清算单位分录
                 DeleteDetail(id);

                 // A header with five details still returns the header count alone.
                 return count;
            }
            catch (Exception ex)
            {
                // When DeleteDetail fails, it logs the id itself and rethrows, so this catch logs
                // the same id a second time.
                AddExceptionData(this, ex, "", id);
                throw ex;
            }       
           
        }

        /// <summary>
        /// 清算详细表删除
        /// </summary>
        /// <param name="id"></param>
        public int DeleteDetail(int id)
        {
            try
            {
                // Removes every detail row with the given header id, whether or not a header row
                // with that id still exists.
                String strSql = string.Format(
                       @"Delete from {0}T_RPCLEARDETAIL Where  clearid= {1}",
                       base.Schema, id);

                // Returns the number of detail rows removed, which can be zero.
                return DBAccess.ExecuteNonQuery(CommandType.Text, strSql, (DACParameters)null, false);
            }
            catch (Exception ex)
            {
                // Logs the header id, because this method identifies rows by CLEARID, not by
                // CLEARITEMID.
                AddExceptionData(this, ex, "", id);
                throw ex;
            }             
           
        }


        public decimal getBillsSum(string applids)
        {
            try
            {
                // Collects only the pieces that parse as int, rewritten in canonical form, so
                // nothing but digits and a minus sign reaches the IN list.
                List<string> ids = new List<string>();
                // A null argument is treated as an empty string. Splitting on commas yields each
                // piece, for example "'12', 7 ,abc" gives "'12'", " 7 " and "abc".
                foreach (string part in (applids ?? string.Empty).Split(','))
                {
                    int clearId;
                    // Whitespace and then single quotes are stripped before parsing. "'12'"
                    // becomes 12, "007" becomes 7, and pieces such as "abc" or "3000000000"
                    // (outside int range) are dropped without error.
                    if (int.TryParse(part.Trim().Trim('\''), out clearId))
                        ids.Add(clearId.ToString());
                }

                // Continuing the example, the filter becomes CLEARID in (12,7). A repeated id such
                // as "5,5" gives in (5,5), and each matching row is still counted once.
                string sql = string.Format("select sum(t2.amt) "
                                        + "from {0}t_rpcleardetail t2 "
                                        + "where t2.CLEARID in ({1})",base.Schema,string.Join(",", ids.ToArray()));

                // Returns the total of detail AMT values across all the listed header ids, as a
                // single decimal.
                return DBAccess.GetDecimal(sql);
            }
            catch (System.Exception ex)
            {
                // Unlike the other data methods, this catch does not call AddExceptionData before
                // rethrowing.
                throw ex;
            }
        }

        #endregion
    }
}
