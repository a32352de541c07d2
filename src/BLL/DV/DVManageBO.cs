/*
 * Validates payment vouchers and passes them to an IDVVoucherDAL taken from RPDAOFactory. The
 * constructor gives that data-access object to RPBaseBO and keeps a typed reference to it, which
 * every public method uses. CreateDV checks that each voucher's detail amounts add up to its
 * header amount, stamps each voucher with a new serial number, then inserts the whole batch in one
 * call. Update and delete turn a zero row count into an error message. Most reads attach their
 * arguments to the exception before rethrowing it.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;

using LANDANEX.RP.DAL;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.PV;
using LANDANEX.RP.Model;
using LANDANEX.RP.Model.PV;
using LANDANEX.RP.IDAL.DV;
using LANDANEX.RP.Model.DV;
using LANDANEX.PT.RULE.VchSerialRule;
using LANDANEX.PT.RULE.VchSerialRule.BPO;
#endregion

namespace LANDANEX.RP.BLL.DV
{
    /// <summary>
    /// 凭证处理类的实现
    /// </summary>
    internal class DVManageBO : RPBaseBO, IDVManageService
    {
        /// <summary>
        /// Same object the base class holds as RPBaseDAO, cast once in the constructor so callers
        /// do not cast on each use.
        /// </summary>
        private IDVVoucherDAL dvVoucherDAO;

        /// <summary>
        /// 拨款单凭证数据访问实现对象
        /// </summary>
        /// <value>拨款单凭证数据访问实现对象</value>
        private IDVVoucherDAL DVVoucherDAO
        {
            get { return dvVoucherDAO; }
        }

        /// <summary>
        /// 初始化类
        /// </summary>
        internal DVManageBO()
            : base(RPDAOFactory.GetDVVoucherDAL())
        {
            // The cast relies on the object from RPDAOFactory.GetDVVoucherDAL being an
            // IDVVoucherDAL; any other type throws InvalidCastException here.
            dvVoucherDAO = (IDVVoucherDAL)RPBaseDAO;
        }

        /// <summary> 
        /// 创建拨款凭证
        /// </summary>
        /// <param name="dvVoucherModels">拨款凭证模型集合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>操作是否成功：true-成功、false-失败</returns>
        public bool CreateDV(List<DVVoucherModel> dvVoucherModels, ref string errMsg)
        {
            try
            {
                // Validation runs before the serial rule is created, so a rejected batch never
                // draws a serial number and errMsg already holds the reason. An empty list passes
                // validation.
                if (!ValidatePlan(dvVoucherModels, ref errMsg))
                {
                    return false;
                }

                // One serial-rule object serves the whole batch. Each getVchSerialNo call with
                // these arguments supplies the number for one voucher, overwriting any DIREPAYNO
                // the caller set.
                IVchSerialRuleBPO iVchSerialRuleBPO = VchSerialRuleFactory.CreateVchSerialRuleBPO();
                //DirePayNo没有使用数据库字段默认值的方式
                for (int i = 0; i < dvVoucherModels.Count; i++)
                {
                    dvVoucherModels[i].DIREPAYNO = iVchSerialRuleBPO.getVchSerialNo(3, "T_RPDIREPAYVOUCHER", "DIREPAYNO");
                }

                // Insert returns the number of rows written. Any count other than one per model,
                // for example 2 of 3, is reported as a partial save instead of throwing.
                int insertRecordCount = DVVoucherDAO.Insert(dvVoucherModels);
                if (insertRecordCount != dvVoucherModels.Count)
                {
                    errMsg = "没有完全保存数据!";
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary> 
        /// 更新拨款凭证
        /// </summary>
        /// <param name="dvVoucherModel">凭证模型</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>操作是否成功：true-成功、false-失败</returns>
        public bool UpdateDV(DVVoucherModel dvVoucherModel, ref string errMsg)
        {
            try
            {
                // The key passed is the model's own DIREPAYID. A zero count from Update becomes a
                // false result with a message rather than an exception.
                if (DVVoucherDAO.Update(dvVoucherModel, dvVoucherModel.DIREPAYID) == 0)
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

        /// <summary>
        /// 删除拨款凭证数据(级联删除)
        /// </summary>
        /// <param name="dvVoucherModel">凭证模型</param>
        /// <param name="menuId">菜单ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>操作是否成功：true-成功、false-失败</returns>
        public bool DeleteDV(DVVoucherModel dvVoucherModel, int menuId, ref string errMsg)
        {
            try
            {
                // Only DIREPAYID is read from the model, and menuId is passed through to the DAL.
                // A zero count is reported through errMsg.
                if (DVVoucherDAO.Delete(menuId, dvVoucherModel.DIREPAYID) == 0)
                {
                    errMsg = "删除单据失败！";
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询拨款凭证数据(单据未审核时，DirePayID与SrcOrderID的值一样)
        /// </summary>
        /// <param name="direPayId">拨款单DirePayID</param>
        /// <returns>拨款凭证模型</returns>
        /// <remarks>
        /// 补充：读取数据时不关心单据状态，若当为DVStatus=“审核”时，则DirePayID不等于SrcOrderID
        /// </remarks>
        public DVVoucherModel FindPV(int direPayId)
        {
            try
            {
                // Always asks the DAL for detail data too, so this gives the same result as
                // FindDV(direPayId, true).
                return DVVoucherDAO.SelectDV(direPayId, true);
            }
            catch (Exception ex)
            {
                // The id is attached to the exception through the base helper before it is
                // rethrown, so the failing argument travels with the error.
                AddExceptionData(this, ex, "direPayId", direPayId);
                throw ex;
            }
        }

        /// <summary>
        /// 查询拨款凭证数据(单据未审核时，DirePayID与SrcOrderID的值一样)
        /// </summary>
        /// <param name="direPayId">拨款单DirePayID</param>
        /// <param name="withDetailData">是否连同明细单数据一起读取</param>
        /// <returns>拨款凭证模型</returns>
        /// <remarks>
        /// 补充：读取数据时不关心单据状态，若当为PVStatus=“审核”时，则DirePayID与SrcOrderID的值不相等
        /// </remarks>
        public DVVoucherModel FindDV(int direPayId, bool withDetailData)
        {
            try
            {
                return DVVoucherDAO.SelectDV(direPayId, withDetailData);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "direPayId", direPayId);
                AddExceptionData(this, ex, "withDetailData", withDetailData);
                throw ex;
            }
        }

        /// <summary>
        /// 查询拨款凭证数据(单据未审核时，DirePayID与SrcOrderID的值一样)
        /// </summary>
        /// <param name="direPayId">拨款单DirePayID</param>
        /// <returns>拨款凭证数据</returns>
        /// <remarks>
        /// 补充：读取数据时不关心单据状态，若当为PVStatus=“审核”时，则DirePayID与SrcOrderID的值不相等
        /// </remarks>
        public DataTable FindDVData(int direPayId)
        {
            try
            {
                return DVVoucherDAO.SelectDVData(direPayId);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "direPayId", direPayId);
                throw ex;
            }
        }

        /// <summary>
        /// 获取拨款凭证单据行数据
        /// </summary>
        /// <param name="itemId">单据要素信息</param>
        /// <returns>拨款凭证单据行数据</returns>
        public DVDireBankModel FindDVDireBank(int itemId)
        {
            try
            {
                // Unlike the other reads, no argument data is attached to the exception when this
                // lookup fails.
                return DVVoucherDAO.SelectDVDireBankById(itemId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a number offset from a newly drawn serial. Characters 5 to 8 of the serial are
        /// read as an integer and index is added. The sum is zero-padded back to four digits after
        /// the first four characters, and anything after the eighth character is dropped. For a
        /// serial whose characters 5 to 8 are 0012 and index 3, the sum is 15, giving the first
        /// four characters followed by 0015. The serial must have digits in those places. A sum
        /// above 9999 makes the padding length negative, and Substring throws.
        /// </summary>
        private string CreateDireNO(int index)
        {
            try
            {
                IVchSerialRuleBPO iVchSerialRuleBPO = VchSerialRuleFactory.CreateVchSerialRuleBPO();
                string id = iVchSerialRuleBPO.getVchSerialNo(3, "T_RPDIREPAYVOUCHER", "DIREPAYNO"); //对应数据库中的3，ID号，都不能改
                int numberc = Convert.ToInt32(id.Substring(4, 4)) + index;
                id = id.Substring(0, 4) + "0000".Substring(0, 4 - Convert.ToString(numberc).Length) + numberc;
                return id;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary> 
        /// 校验计划明细的合法性
        /// </summary>
        /// <param name="dvVoucherModels">拨款凭证模型集合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>操作是否成功：true-成功、false-失败</returns>
        private bool ValidatePlan(List<DVVoucherModel> dvVoucherModels, ref string errMsg)
        {
            try
            {
                // errMsg is cleared first so a successful check returns an empty message. Vouchers
                // with no detail rows are skipped. For the others, the detail AMT values are
                // summed into a decimal and compared exactly with the header AMT.
                errMsg = "";
                decimal tempAmt = 0;

                for (int i = 0; i < dvVoucherModels.Count; i++)
                {
                    if (dvVoucherModels[i].DvDetailVoucherModelList.Count > 0)
                    {
                        tempAmt = 0;
                        for (int j = 0; j < dvVoucherModels[i].DvDetailVoucherModelList.Count; j++)
                        {
                            tempAmt += dvVoucherModels[i].DvDetailVoucherModelList[j].AMT;
                        }

                        // Example: details of 100.00 and 50.00 against a header of 150.00 pass. A
                        // header of 149.99 stops the whole batch at that voucher, and the message
                        // puts its payee and account on a new line.
                        if (dvVoucherModels[i].AMT != tempAmt)
                        {
                            errMsg = string.Format("凭证明细的金额合计值与凭证主单的金额值不相等。{0}主单信息：收款人[{1}]、收款账户[{2}]", "\r\n", dvVoucherModels[i].RECINAME, dvVoucherModels[i].RECIACCOUNT);
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
