using System.Data;
using System.Collections.Generic;
using LANDANEX.RP.Model.PV;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.PV;

namespace LANDANEX.RP.IDAL.PV
{
    /// <summary>
    /// 收款凭证DAO
    /// </summary>
    internal interface IPVVoucherDAL : IRPBaseDAO
    {
        /// <summary>
        /// 插入收款凭证
        /// </summary>
        /// <param name="pvVoucherModels">收款凭证模型集合</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Insert(List<PVVoucherModel> pvVoucherModels);
        /// <summary>
        /// 插入收款凭证
        /// </summary>
        /// <param name="pvVoucherModel">收款凭证模型</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Insert(PVVoucherModel pvVoucherModel);
        /// <summary>
        /// 修改收款凭证信息
        /// </summary>
        /// <param name="pvVoucherModel">收款凭证模型</param>
        /// <param name="targpayid">收款ID</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Update(PVVoucherModel pvVoucherModel, int targpayid);

        /// <summary>
        /// 删除收款凭证信息
        /// </summary>
        /// <param name="targpayId">收款凭证ID</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Delete(int targpayId);

        /// <summary>
        /// 根据targPayId查询收款凭证数据
        /// </summary>
        /// <param name="targPayId">收款凭证ID</param>
        /// <param name="withDetailData">明细数据，true有明细，false无明细</param>
        /// <returns>收款凭证模型</returns>
        PVVoucherModel SelectPV(int targPayId, bool withDetailData);

        /// <summary>
        /// 根据targpayId获取某单条收款凭证的详细信息
        /// </summary>
        /// <param name="targPayId">收款凭证ID</param>
        /// <returns>数据表</returns>
        DataTable SelectPVData(int targPayId);
    }
}
