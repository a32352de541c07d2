using System.Data;
using System.Collections.Generic;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.DV;
using LANDANEX.RP.DAL;
using LANDANEX.RP.DAL.DV;
using LANDANEX.RP.Model.DV;
using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.DV;

namespace LANDANEX.RP.BLL.DV
{
    /// <summary>
    /// 直接支付凭证管理服务接口
    /// </summary>
    internal interface IDVManageService : IRPManageService
    {
        /// <summary>
        /// 创建直接支付凭证信息
        /// </summary>
        /// <param name="dvVoucherModels">直接支付凭证模型集合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        bool CreateDV(List<DVVoucherModel> dvVoucherModels, ref string errMsg);

        /// <summary>
        /// 修改直接支付凭证信息
        /// </summary>
        /// <param name="dvVoucherModel">直接支付凭证模型</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        bool UpdateDV(DVVoucherModel dvVoucherModel, ref string errMsg);

        /// <summary>
        /// 删除直接支付凭证信息
        /// </summary>
        /// <param name="dvVoucherModel">直接支付凭证模型</param>
        /// <param name="menuId">菜单ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        bool DeleteDV(DVVoucherModel dvVoucherModel, int menuId, ref string errMsg);

        /// <summary>
        /// 根据direPayId查询直接支付凭证数据
        /// </summary>
        /// <param name="direPayId">直接支付ID</param>
        /// <returns>直接支付凭证模型</returns>
        DVVoucherModel FindPV(int direPayId);

        /// <summary>
        /// 根据direPayId获取某单条直接支付凭证的详细信息
        /// </summary>
        /// <param name="direPayId">直接支付ID</param>
        /// <returns>数据表</returns>
        DataTable FindDVData(int direPayId);

        /// <summary>
        /// 根据direpayId获取某单条直接支付凭证的详细信息
        /// </summary>
        /// <param name="direPayId">付款ID</param>
        /// <param name="withDetailData">明细数据，true有明细，false无明细</param>
        /// <returns>直接付款凭证模型</returns>
        DVVoucherModel FindDV(int direPayId, bool withDetailData);

        /// <summary>
        /// 根据itemId获取国内零星支付-直接付款凭证的详细信息
        /// </summary>
        /// <param name="itemId">明细ID</param>
        /// <returns>根据ID获取国内零星支付-直接付款凭证的详细信息</returns>
        DVDireBankModel FindDVDireBank(int itemId);
    }
}
