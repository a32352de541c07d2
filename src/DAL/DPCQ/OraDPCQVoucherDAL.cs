/*
 * Reads and writes rows of the T_RPDIREPAYQUNT table for direct-payment overdue vouchers, putting
 * the inherited Schema in front of every table name. The public batch Insert hands each model to
 * the private Insert, which first draws a new DPCQID from S_RPDIREPAYQUNT and then binds thirteen
 * positional parameters. SelectNewDPCQId draws from that same source. Lookups go by DPCQNO, mapped
 * into a DPCQVoucherModel, or by DPCQID, returned as a raw DataTable, and Delete removes rows by
 * BILLID. The delete, lookup and row-insert paths attach the key they were given through
 * AddExceptionData before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Xml.Serialization;
using Raltetec.Tools.DAC;
using DDTek;
using DDTek.Oracle;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.DPCQ;
using LANDANEX.RP.Model.DPCQ;
using LANDANEX.Framework.DTO;

namespace LANDANEX.RP.DAL.DPCQ
{
    /// <summary>
    /// 直接支付超期凭单据Oracle数据库访问接口
    /// </summary>
    class OraDPCQVoucherDAL : RPOraBaseDAL, IDPCQVoucherDAL, IRPBaseDAO
    {
        #region 增删改

        #region 插入

        /// <summary>
        /// 批量保存
        /// </summary>
        /// <param name="dpcqVoucherModels"></param>
        /// <returns></returns>
        public int Insert(List<DPCQVoucherModel> dpcqVoucherModels)
        {
            try
            {
                int count = 0;
                // Adds up the affected-row count of each single insert, so an empty list returns
                // 0. Each model's DPCQID is overwritten during its insert, so callers can read the
                // assigned IDs from the same objects afterwards.
                for (int i = 0; i < dpcqVoucherModels.Count; i++)
                {
                    // Each row is inserted by its own call. If one fails, the loop stops, and the
                    // rows written before it are not undone here.
                    count += Insert(dpcqVoucherModels[i]);
                }
                return count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 删除

        /// <summary>
        /// 删除直接支付超期凭据据
        /// </summary>
        /// <param name="billID">单据ID</param>
        /// <returns>
        /// 删除的行数
        /// </returns>
        public int Delete(int billID)
        {
            try
            {
                // Removes every row of the bill, not just one voucher, and returns how many were
                // removed, which is 0 when the bill has none. billID is an int, so it is formatted
                // straight into the SQL text.
                string sql = string.Format("Delete from {0}T_RPDIREPAYQUNT Where BILLID = {1}", Schema, billID);
                return Raltetec.Tools.DAC.DBAccess.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // Records the bill ID on the exception, so the failing key travels with it to the
                // caller.
                AddExceptionData(this, ex, "BILLID", billID);
                throw ex;
            }
        }

        #endregion

        #region 更新

        #endregion

        #endregion

        #region 查询

        #region 查询特定对象

        /// <summary>
        /// 根据直接支付超期单号查询凭单据信息
        /// </summary>
        /// <param name="dpcqNO"></param>
        /// <returns></returns>
        public DPCQVoucherModel SelectDPCQ(string dpcqNO)
        {
            try
            {
                // The ? placeholder is bound by position, not by the @DPCQNO name, so the order of
                // the parameter list must match the placeholders.
                string sql = string.Format("Select DPCQID, BILLID, BILLSEQ, DPCQNO, DIREPAYNO, EXPFUNC, EXPECONOMIC, FUNDTYPE, BDGAGENCY, BDGSECTOR, AGENCYBANK, CLEARINGBANK, AMT From {0}T_RPDIREPAYQUNT Where DPCQNO = ?", Schema);

                DACParameters paras = new DACParameters();
                OracleParameter para = null;

                para = new OracleParameter("@DPCQNO", OracleDbType.VarChar);
                // Size 12 matches the DPCQNO width that the private Insert binds.
                para.Size = 12;
                para.Value = dpcqNO;
                paras.Add(para);

                DataTable table = DBAccess.ExecuteDataTable(CommandType.Text, sql, paras, "T_RPDIREPAYQUNT");
                DPCQVoucherModel dpcqVoucher = null;
                // Returns null when no row matches. If several rows share the number, only the
                // first one is mapped.
                if (table.Rows.Count > 0)
                {
                    dpcqVoucher = new DPCQVoucherModel();

                    dpcqVoucher.DPCQID = GetIntFieldValue(table.Rows[0], "DPCQID");
                    dpcqVoucher.BILLID = GetIntFieldValue(table.Rows[0], "BILLID");
                    dpcqVoucher.BILLSEQ = GetIntFieldValue(table.Rows[0], "BILLSEQ");
                    // The two number columns are read as strings, while the other columns go
                    // through the inherited int and decimal helpers.
                    dpcqVoucher.DPCQNO = table.Rows[0]["DPCQNO"].ToString();
                    dpcqVoucher.DIREPAYNO = table.Rows[0]["DIREPAYNO"].ToString();
                    dpcqVoucher.EXPFUNC = GetIntFieldValue(table.Rows[0], "EXPFUNC");
                    dpcqVoucher.EXPECONOMIC = GetIntFieldValue(table.Rows[0], "EXPECONOMIC");
                    dpcqVoucher.FUNDTYPE = GetIntFieldValue(table.Rows[0], "FUNDTYPE");
                    dpcqVoucher.BDGAGENCY = GetIntFieldValue(table.Rows[0], "BDGAGENCY");
                    dpcqVoucher.BDGSECTOR = GetIntFieldValue(table.Rows[0], "BDGSECTOR");
                    dpcqVoucher.AGENCYBANK = GetIntFieldValue(table.Rows[0], "AGENCYBANK");
                    dpcqVoucher.CLEARINGBANK = GetIntFieldValue(table.Rows[0], "CLEARINGBANK");
                    dpcqVoucher.AMT = GetDecimalFieldValue(table.Rows[0], "AMT");
                }
                return dpcqVoucher;
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "dpcqNO", dpcqNO);
                throw ex;
            }
        }

        /// <summary>
        /// 取得新直接支付超期凭单据ID值
        /// </summary>
        public int SelectNewDPCQId()
        {
            try
            {
                // The private Insert calls GetSNO itself and overwrites the model's DPCQID, so it
                // does not reuse a value taken here.
                return GetSNO("S_RPDIREPAYQUNT");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据ID查询直接支付超期凭单据
        /// </summary>
        /// <param name="dpcqID">直接支付超期凭据据ID</param>
        /// <returns>
        /// 直接支付超期凭单据
        /// </returns>
        public DataTable SelectDPCQ(int dpcqID)
        {
            try
            {
                // Unlike the lookup by number, this returns the raw table with the same thirteen
                // columns and leaves mapping to the caller. dpcqID is an int formatted straight
                // into the SQL.
                string sql = string.Format("Select DPCQID, BILLID, BILLSEQ, DPCQNO, DIREPAYNO, EXPFUNC, EXPECONOMIC, FUNDTYPE, BDGAGENCY, BDGSECTOR, AGENCYBANK, CLEARINGBANK, AMT From {0}T_RPDIREPAYQUNT Where DPCQID = {1}", Schema, dpcqID);
                return DBAccess.ExecuteTextDataTable(sql, "");
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "dpcqID", dpcqID);
                throw ex;
            }
        }

        #endregion

        #endregion

        #region 内部方法

        #region 封装

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="dpcqVoucherModel"></param>
        /// <returns></returns>
        private int Insert(DPCQVoucherModel dpcqVoucherModel)
        {
            try
            {
                // The ID is written back into the caller's model before the statement runs, so the
                // model keeps the new ID even if the insert then fails.
                dpcqVoucherModel.DPCQID = GetSNO("S_RPDIREPAYQUNT");
                // The column order here fixes the order of the thirteen parameters added below,
                // because ? placeholders bind by position.
                string sql = string.Format("Insert Into {0}T_RPDIREPAYQUNT (DPCQID, BILLID, BILLSEQ, DPCQNO, DIREPAYNO, EXPFUNC, EXPECONOMIC, FUNDTYPE, BDGAGENCY, BDGSECTOR, AGENCYBANK, CLEARINGBANK, AMT) Values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Schema);

                DACParameters paras = new DACParameters();
                OracleParameter para = null;

                para = new OracleParameter("@DPCQID", OracleDbType.Int32);
                para.Size = 22;
                para.Precision = 22;
                para.Scale = 0;
                para.Value = dpcqVoucherModel.DPCQID;
                paras.Add(para);

                para = new OracleParameter("@BILLID", OracleDbType.Int32);
                para.Size = 22;
                para.Precision = 22;
                para.Scale = 0;
                para.Value = dpcqVoucherModel.BILLID;
                paras.Add(para);

                para = new OracleParameter("@BILLSEQ", OracleDbType.Int32);
                para.Size = 22;
                para.Precision = 9;
                para.Scale = 0;
                para.Value = dpcqVoucherModel.BILLSEQ;
                paras.Add(para);

                para = new OracleParameter("@DPCQNO", OracleDbType.VarChar);
                para.Size = 12;
                para.Value = dpcqVoucherModel.DPCQNO;
                paras.Add(para);

                para = new OracleParameter("@DIREPAYNO", OracleDbType.VarChar);
                para.Size = 10;
                para.Value = dpcqVoucherModel.DIREPAYNO;
                paras.Add(para);

                para = new OracleParameter("@EXPFUNC", OracleDbType.Int32);
                para.Size = 22;
                para.Precision = 9;
                para.Scale = 0;
                para.Value = dpcqVoucherModel.EXPFUNC;
                paras.Add(para);

                para = new OracleParameter("@EXPECONOMIC", OracleDbType.Int32);
                para.Size = 22;
                para.Precision = 9;
                para.Scale = 0;
                para.Value = dpcqVoucherModel.EXPECONOMIC;
                paras.Add(para);

                para = new OracleParameter("@FUNDTYPE", OracleDbType.Int32);
                para.Size = 22;
                para.Precision = 9;
                para.Scale = 0;
                para.Value = dpcqVoucherModel.FUNDTYPE;
                paras.Add(para);

                para = new OracleParameter("@BDGAGENCY", OracleDbType.Int32);
                para.Size = 22;
                para.Precision = 9;
                para.Scale = 0;
                para.Value = dpcqVoucherModel.BDGAGENCY;
                paras.Add(para);

                para = new OracleParameter("@BDGSECTOR", OracleDbType.Int32);
                para.Size = 22;
                para.Precision = 9;
                para.Scale = 0;
                para.Value = dpcqVoucherModel.BDGSECTOR;
                paras.Add(para);

                para = new OracleParameter("@AGENCYBANK", OracleDbType.Int32);
                para.Size = 22;
                para.Precision = 9;
                para.Scale = 0;
                para.Value = dpcqVoucherModel.AGENCYBANK;
                paras.Add(para);

                para = new OracleParameter("@CLEARINGBANK", OracleDbType.Int32);
                para.Size = 22;
                para.Precision = 9;
                para.Scale = 0;
                para.Value = dpcqVoucherModel.CLEARINGBANK;
                paras.Add(para);

                // Precision 16 with scale 2 gives 14 digits before the decimal point and 2 after,
                // for example up to 99999999999999.99.
                para = new OracleParameter("@AMT", OracleDbType.Number);
                para.Size = 22;
                para.Precision = 16;
                para.Scale = 2;
                para.Value = dpcqVoucherModel.AMT;
                paras.Add(para);

                return DBAccess.ExecuteNonQuery(CommandType.Text, sql, paras, false);
            }
            catch (Exception ex)
            {
                // Only BILLID is attached to the exception. The DPCQID just assigned is still on
                // the model.
                AddExceptionData(this, ex, "BILLID", dpcqVoucherModel.BILLID);
                throw ex;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Explicit IRPBaseDAO implementation that returns the inherited Schema. Because the value
        /// is joined directly to the table name, it must be empty or end with its separator, as RP.
        /// gives RP.T_RPDIREPAYQUNT.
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
