using System.Data;
using System.Collections.Generic;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.PV;
using LANDANEX.RP.DAL;
using LANDANEX.RP.DAL.PV;
using LANDANEX.RP.Model.PV;
using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.PV;

namespace LANDANEX.RP.BLL.PV
{   
    /// <summary>
    /// 收款凭证管理服务接口
    /// </summary>
    internal interface IPVManageService : IRPManageService
    {
        /// <summary>
        /// 创建收款凭证信息
        /// </summary>
        /// <param name="pvVoucherModels">收款凭证模型集合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        bool CreatePV(List<PVVoucherModel> pvVoucherModels, ref string errMsg);

        /// <summary>
        /// 修改收款凭证信息
        /// </summary>
        /// <param name="pvVoucherModel">收款凭证模型</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        bool UpdatePV(PVVoucherModel pvVoucherModel, ref string errMsg);

        /// <summary>
        /// 删除收款凭证信息
        /// </summary>
        /// <param name="targPayId">收款凭证ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        bool DeletePV(int targPayId, ref string errMsg);

        /// <summary>
        /// 根据targPayId查询收款凭证数据
        /// </summary>
        /// <param name="targPayId">收款凭证ID</param>
        /// <returns>收款凭证模型</returns>
        PVVoucherModel FindPV(int targPayId);

        /// <summary>
        /// 根据targpayId获取某单条收款凭证的详细信息
        /// </summary>
        /// <param name="targPayId">收款凭证ID</param>
        /// <returns>数据表</returns>
        DataTable FindPVData(int targPayId);

        /// <summary>
        /// 根据TargpayID获取某单条收款凭证的详细信息
        /// </summary>
        /// <param name="targPayId">收款ID</param>
        /// <param name="withDetailData">是否带明细数据</param>
        /// <returns>收款凭证模型</returns>
        PVVoucherModel FindPV(int targPayId, bool withDetailData);

        /// <summary>
        /// 根据sql语句获取数字返回结果
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>数字结果</returns>
        int GetInteger(string sql);
    }
}
