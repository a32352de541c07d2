using System.Data;
using LANDANEX.RP.Model.Clear;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.Clear;

namespace LANDANEX.RP.IDAL.Clear
{
    /// <summary>
    /// 清算凭证DAO
    /// </summary>
    internal interface IClearVoucherDAL : IRPBaseDAO
    {
        /// <summary>
        /// 根据ClearId获取某单条清算凭证的详细信息
        /// </summary>
        /// <param name="ClearId">清算凭证ID</param>
        /// <returns>数据表</returns>
        DataTable SelectClearData(int ClearId);

        /// <summary>
        /// 保存清算凭证
        /// </summary>
        /// <param name="dto">清算凭证模型</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Add(ClearVoucherModel dto);

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="id">清算凭证ID</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Delete(int id);

        /// <summary>
        /// 根据审批单ids获得单据期初金额
        /// </summary>
        /// <param name="applnos">审批单ids</param>
        decimal getBillsSum(string applnos);
    }
}
