/*
 * Business object for clearing vouchers that turns data-access results into success flags and
 * error messages. The constructor gets the clearing-voucher data access object from RPDAOFactory,
 * hands it to the RPBaseBO base, and keeps a typed reference to it for the service methods. Create
 * and DeleteClearData succeed only when exactly one row is affected. FindClearData attaches the
 * ClearId to any exception before rethrowing it. getBillsSum forwards directly to the data layer.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using LANDANEX.RP.IDAL.Clear;
using LANDANEX.RP.Model.Clear;
using LANDANEX.RP.DAL;

namespace LANDANEX.RP.BLL.Clear
{
    class ClearManageBO : RPBaseBO, IClearManageService, IRPManageService
    {
        private IClearVoucherDAL clearVoucherDAO;

        private IClearVoucherDAL ClearVoucherDAO
        {
            get { return clearVoucherDAO; }
        }

        internal ClearManageBO():base(RPDAOFactory.GetClearVoucherDAL())
        {
            // The cast assumes RPBaseDAO holds the object that was passed to the base constructor;
            // if that object is not an IClearVoucherDAL, construction throws InvalidCastException.
            this.clearVoucherDAO = (IClearVoucherDAL)this.RPBaseDAO;
        }

        #region IClearManageService 成员
        /// <summary>
        /// 创建资金清算数据
        /// </summary>
        /// <param name="clearVoucherModel">资金清算数据</param>
        /// <param name="errMsg">输出错误消息</param>
        /// <returns>成功标志</returns>
        public bool Create(ClearVoucherModel clearVoucherModel, ref string errMsg)
        {
            try
            {
                int ret = this.ClearVoucherDAO.Add(clearVoucherModel);
                // Exactly one affected row is success; 0 or 2 or more set errMsg and return false,
                // while errMsg is left untouched on success.
                if (ret != 1)
                {
                    errMsg = "没有完全保存数据!";
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 查找资金清算信息
        /// </summary>
        /// <param name="ClearId">资金清算ID</param>
        public DataTable FindClearData(int ClearId)
        {
            try
            {
                return this.ClearVoucherDAO.SelectClearData(ClearId);
            }
            catch (Exception e)
            {
                // The ClearId is recorded with the exception under the key "ClearId" so the
                // failing id travels with it.
                AddExceptionData(this, e, "ClearId", ClearId);
                throw e;
            }
        }
        /// <summary>
        /// 删除资金清算信息
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="errMsg">输出错误消息</param>
        /// <returns>成功标志</returns>
        public bool DeleteClearData(int id, ref string errMsg)
        {
            try
            {
                int ret = this.ClearVoucherDAO.Delete(id);
                // Same rule as Create: only one deleted row counts as success.
                if (ret != 1)
                {
                    errMsg = "没有删除数据!";
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 取得生成资金清算数据的单据总数
        /// </summary>
        /// <param name="applnos">单据编号</param>
        /// <returns>单据总数</returns>
        public decimal getBillsSum(string applnos)
        {
            return ClearVoucherDAO.getBillsSum(applnos);
        }
        #endregion
    }
}
