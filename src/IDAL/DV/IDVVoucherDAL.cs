using System.Data;
using System.Collections.Generic;
using LANDANEX.RP.Model.DV;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.DV;

namespace LANDANEX.RP.IDAL.DV
{
    /// <summary>
    /// 直接支付凭证DAO
    /// </summary>
    internal interface IDVVoucherDAL : IRPBaseDAO
    {
        /// <summary>
        /// 插入直接支付凭证
        /// </summary>
        /// <param name="dvVoucherModels">直接支付凭证模型集合</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Insert(List<DVVoucherModel> dvVoucherModels);
        /// <summary>
        /// 插入国内零星支付-直接付款凭证
        /// </summary>
        /// <param name="dvVoucherModels">国内零星支付-直接付款凭证模型</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Insert(DVVoucherModel dvVoucherModels);
        /// <summary>
        /// 修改直接支付凭证信息
        /// </summary>
        /// <param name="dvVoucherModel">直接支付凭证模型</param>
        /// <param name="direpayid">付款ID</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Update(DVVoucherModel dvVoucherModel, int direpayid);

        /// <summary>
        /// 删除直接支付凭证信息
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <param name="direpayid">付款ID</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Delete(int menuId, int direpayid);

        /// <summary>
        /// 根据direpayId获取某单条直接支付凭证的详细信息
        /// </summary>
        /// <param name="direPayId">直接支付ID</param>
        /// <param name="withDetailData">明细数据，true有明细，false无明细</param>
        /// <returns>直接付款凭证模型</returns>
        DVVoucherModel SelectDV(int direPayId, bool withDetailData);

        /// <summary>
        /// 根据direpayId获取某单条直接支付凭证的详细信息
        /// </summary>
        /// <param name="direPayId">付款ID</param>
        /// <returns>数据表</returns>
        DataTable SelectDVData(int direPayId);

        /// <summary>
        /// 根据itemId获取国内零星支付-直接付款凭证的详细信息
        /// </summary>
        /// <param name="itemId">明细ID</param>
        /// <returns>直接付款凭证模型</returns>
        DVDireBankModel SelectDVDireBankById(int itemId);
    }
}
