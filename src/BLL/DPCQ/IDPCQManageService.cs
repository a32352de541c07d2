using System.Data;
using System.Collections.Generic;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.DPCQ;
using LANDANEX.RP.DAL;
using LANDANEX.RP.DAL.DPCQ;
using LANDANEX.RP.Model.DPCQ;
using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.DPCQ;

namespace LANDANEX.RP.BLL.DPCQ
{
    /// <summary>
    /// 垫补凭证管理服务接口
    /// </summary>
    internal interface IDPCQManageService : IRPManageService
    {
        /// <summary>
        /// 创建垫补凭证信息
        /// </summary>
        /// <param name="dpcqVoucherModels">垫补凭证模型集合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        bool CreateDPCQ(List<DPCQVoucherModel> dpcqVoucherModels, ref string errMsg);

        /// <summary>
        /// 删除垫补凭证信息
        /// </summary>
        /// <param name="billID">垫补凭证ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        bool DeleteDPCQ(int billID, ref string errMsg);

        /// <summary>
        /// 根据垫补调整号查询垫补凭证数据
        /// </summary>
        /// <param name="dpcqNO">垫补调整号</param>
        /// <returns>垫补凭证模型</returns>
        DPCQVoucherModel FindDPCQ(string dpcqNO);

        /// <summary>
        /// An overload of FindDPCQ keyed by numeric ID. It returns the raw data table, while the
        /// string overload keyed by the adjustment number returns a model.
        /// </summary>
        DataTable FindDPCQ(int dpcqID);
    }
}
