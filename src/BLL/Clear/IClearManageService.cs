using System.Data;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.Clear;
using LANDANEX.RP.DAL;
using LANDANEX.RP.DAL.Clear;
using LANDANEX.RP.Model.Clear;
using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.Clear;

namespace LANDANEX.RP.BLL.Clear
{
    /// <summary>
    /// 清算凭证管理服务接口
    /// </summary>
    internal interface IClearManageService : IRPManageService
    {
        /// <summary>
        /// 创建清算凭证
        /// </summary>
        /// <param name="clearVoucherModel">清算凭证模型集合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        bool Create(ClearVoucherModel clearVoucherModel, ref string errMsg);

        /// <summary>
        /// 根据ClearId获取某单条清算凭证的详细信息
        /// </summary>
        /// <param name="ClearId">清算凭证ID</param>
        /// <returns>数据表</returns>
        DataTable FindClearData(int ClearId);

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="id">清算凭证ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        bool DeleteClearData(int id, ref string errMsg);

        /// <summary>
        /// 根据审批单ids获得单据期初金额
        /// </summary>
        /// <param name="applnos">审批单ids</param>
        decimal getBillsSum(string applnos);
    }
}
