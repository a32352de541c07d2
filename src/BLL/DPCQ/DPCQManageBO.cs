/*
 * Creates, deletes and finds direct-payment clearing quota bills, whose lines are DPCQVoucherModel
 * rows sharing one bill id. CreateDPCQ stamps every line with a new id from the DAL, a serial
 * number and a sequence, then inserts the batch between BeginTransaction and CommitTranction on
 * the same DAL object. A short insert count or an exception rolls that batch back. Deletion and
 * both lookups go straight to that DAL with no transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANDANEX.PT.RULE.VchSerialRule;
using LANDANEX.RP.DAL;
using LANDANEX.RP.IDAL.DPCQ;
using LANDANEX.RP.Model.DPCQ;

namespace LANDANEX.RP.BLL.DPCQ
{
    /// <summary>
    /// 直接支付清算额度管理服务
    /// </summary>
    internal class DPCQManageBO : RPBaseBO, IDPCQManageService
    {
        /// <summary>
        /// Same object the base constructor received, kept under its voucher interface for the
        /// calls below.
        /// </summary>
        private IDPCQVoucherDAL dpcqVoucherDAO;

        internal DPCQManageBO()
            : base(RPDAOFactory.GetDPCQVoucherDAL())
        {
            dpcqVoucherDAO = (IDPCQVoucherDAL)RPBaseDAO;
        }

        #region IDPCQManageService 成员

        /// <summary>
        /// 创建清算额度单：所有明细共用一个BILLID和DPCQNO，BILLSEQ从1起顺序编号，在一个事务中保存；没有明细的单据不保存
        /// </summary>
        public bool CreateDPCQ(List<DPCQVoucherModel> dpcqVoucherModels, ref string errMsg)
        {
            // Checked before an id or serial number is requested, so an empty batch uses up
            // neither.
            if (dpcqVoucherModels.Count == 0)
            {
                errMsg = "没有选择直接支付凭证，不能保存!";
                return false;
            }
            int billId = dpcqVoucherDAO.SelectNewDPCQId();
            string dpcqNo = VchSerialRuleFactory.CreateVchSerialRuleBPO().getVchSerialNo(5, "T_RPDIREPAYQUNT", "DPCQNO");
            for (int i = 0; i < dpcqVoucherModels.Count; i++)
            {
                dpcqVoucherModels[i].BILLID = billId;
                // One-based, in list order: three lines get 1, 2 and 3.
                dpcqVoucherModels[i].BILLSEQ = i + 1;
                dpcqVoucherModels[i].DPCQNO = dpcqNo;
            }

            dpcqVoucherDAO.BeginTransaction();
            try
            {
                // A count below the list size rolls back, so no bill is kept with only some of its
                // lines.
                if (dpcqVoucherDAO.Insert(dpcqVoucherModels) != dpcqVoucherModels.Count)
                {
                    dpcqVoucherDAO.RollbackTranction();
                    errMsg = "没有完全保存数据!";
                    return false;
                }
                dpcqVoucherDAO.CommitTranction();
                return true;
            }
            catch (Exception ex)
            {
                dpcqVoucherDAO.RollbackTranction();
                AddExceptionData(this, ex, "billId", billId);
                throw;
            }
        }

        /// <summary>
        /// 删除清算额度单的全部明细
        /// </summary>
        public bool DeleteDPCQ(int billID, ref string errMsg)
        {
            if (dpcqVoucherDAO.Delete(billID) == 0)
            {
                errMsg = "没有删除数据!";
                return false;
            }
            return true;
        }

        public DPCQVoucherModel FindDPCQ(string dpcqNO)
        {
            return dpcqVoucherDAO.SelectDPCQ(dpcqNO);
        }

        public DataTable FindDPCQ(int dpcqID)
        {
            return dpcqVoucherDAO.SelectDPCQ(dpcqID);
        }

        #endregion
    }
}
