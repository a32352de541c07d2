/*
 * Business service for payment vouchers that wraps the voucher data-access object for creating,
 * updating and reading vouchers. The DAO comes from a factory in the constructor and is shared
 * with the base class. Create and update report an incomplete result as false with a message,
 * while exceptions are rethrown; the read methods first pass their arguments to AddExceptionData.
 */
using System;
using System.Collections.Generic;
using System.Data;

using LANDANEX.Framework;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.DAL;
using LANDANEX.RP.IDAL.PV;
using LANDANEX.RP.Model;
using LANDANEX.RP.Model.PV;

using LANDANEX.PT.RULE.VchSerialRule;
using Raltetec.Tools.DAC;
using LANDANEX.PT.RULE.VchSerialRule.BPO;

namespace LANDANEX.RP.BLL.PV
{
    /// <summary>业务凭证管理业务类</summary>
    class PVManageBO : RPBaseBO, IPVManageService
    {
        #region 属性

        /// <summary>业务凭证数据接口</summary>
        private IPVVoucherDAL pvVoucherDAO;

        /// <summary>业务凭证数据接口</summary>
        private IPVVoucherDAL PVVoucherDAO
        {
            get { return this.pvVoucherDAO; }
        }
        #endregion

        #region 构造函数
        /// <summary>构造函数</summary>
        internal PVManageBO()
            : base(RPDAOFactory.GetPVVoucherDAL())
        {
            // The base class keeps the DAO as RPBaseDAO. It is cast back here so the
            // voucher-specific members can be called, and the cast throws if that object is not an
            // IPVVoucherDAL.
            this.pvVoucherDAO = (IPVVoucherDAL)this.RPBaseDAO;
        }
        #endregion

        #region IPVManageService 成员

        /// <summary>编辑单据时保存单据</summary>
        /// <param name="pvVoucherModels">凭证单据集合</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>存储结果</returns>
        public bool CreatePV(List<PVVoucherModel> pvVoucherModels, ref string errMsg)
        {
            try
            {

                IVchSerialRuleBPO vchSerialRuleBPO = VchSerialRuleFactory.CreateVchSerialRuleBPO();
                for (int i = 0; i < pvVoucherModels.Count; i++)
                {
                    // Each model receives its own TARGPAYNO from the serial rule before anything
                    // is inserted, using the arguments 4, T_RPTARGPAYVOUCHER and TARGPAYNO.
                    // Numbers are fetched one call at a time in list order.
                    pvVoucherModels[i].TARGPAYNO = vchSerialRuleBPO.getVchSerialNo(4, "T_RPTARGPAYVOUCHER", "TARGPAYNO");
                }

                // Insert returns the number of rows written. For three models, any count other
                // than 3 returns false with a message; an empty list succeeds when Insert returns
                // 0.
                int insertCount = PVVoucherDAO.Insert(pvVoucherModels);
                if (insertCount != pvVoucherModels.Count)
                {
                    errMsg = "数据没有全部保存！";
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>更新付款凭证</summary>
        /// <param name="pvVoucherModel">业务凭证集合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>更新结果</returns>
        public bool UpdatePV(PVVoucherModel pvVoucherModel, ref string errMsg)
        {
            try
            {
                // The row to update is identified by the model's own TARGPAYID; a result of 0 rows
                // is reported as a failed update.
                if (PVVoucherDAO.Update(pvVoucherModel, pvVoucherModel.TARGPAYID) == 0)
                {
                    errMsg = "更新单据失败！";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>删除付款凭证</summary>
        /// <param name="targPayId">财政授权支付标识</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>删除结果</returns>
        public bool DeletePV(int targPayId, ref string errMsg)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
      
        /// <summary>查询凭证数据</summary>
        /// <param name="targPayId">财政授权支付标识</param>
        /// <returns>付款凭证单据集合数据</returns>
        public PVVoucherModel FindPV(int targPayId)
        {
            try
            {
                // Always loads the detail lines; the two-argument overload lets callers skip them.
                return PVVoucherDAO.SelectPV(targPayId, true);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "targPayId", targPayId);
                throw ex;
            }
        }

        /// <summary>查询出付款凭证单据集合</summary>
        /// <param name="targPayId">付款汇总标识</param>
        /// <param name="withDetailData">是否查询详细数据：是</param>
        /// <returns>付款凭证单据集合数据</returns>
        public PVVoucherModel FindPV(int targPayId, bool withDetailData)
        {
            try
            {
                return PVVoucherDAO.SelectPV(targPayId, withDetailData);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "targPayId", targPayId);
                AddExceptionData(this, ex, "withDetailData", withDetailData);
                throw ex;
            }
        }
        /// <summary>查询出付款凭证单据集合数据</summary>
        /// <param name="targPayId">付款汇总标识</param>
        /// <returns>付款凭证单据集合表</returns>
        public DataTable FindPVData(int targPayId)
        {
            try
            {
                // Same lookup by TARGPAYID as FindPV, but it returns the raw DataTable instead of
                // a model.
                return PVVoucherDAO.SelectPVData(targPayId);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "targPayId", targPayId);
                throw ex;
            }
        }

        /// <summary>获取SQL语句返回的int</summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>结果</returns>
        public int GetInteger(string sql)
        {
            // The SQL text goes to the DAO unchanged and must produce a single integer.
            return PVVoucherDAO.GetIntegerBySql(sql);
        }

        #endregion

        #region 辅助方法

        /// <summary>生成财政授权支付凭证编号</summary>
        private string CreateTargNO(int index)
        {
            try
            {
                string vchSerialNo = VchSerialRuleFactory.CreateVchSerialRuleBPO().getVchSerialNo(4, "T_RPTARGPAYVOUCHER", "TARGPAYNO");

                int index4No = Convert.ToInt32(vchSerialNo.Substring(6, 6)) + index;
                vchSerialNo = vchSerialNo.Substring(0, 6) + "000000".Substring(0, 6 - Convert.ToString(index4No).Length) + index4No;

                return vchSerialNo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
