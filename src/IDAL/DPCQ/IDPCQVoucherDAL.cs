using System.Data;
using System.Collections.Generic;
using LANDANEX.RP.Model.DPCQ;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.DPCQ;

namespace LANDANEX.RP.IDAL.DPCQ
{
    /// <summary>
    /// 垫补凭证DAO
    /// </summary>
    internal interface IDPCQVoucherDAL : IRPBaseDAO
    {
        /// <summary>
        /// 插入垫补调整凭证
        /// </summary>
        /// <param name="dpcqVoucherModels">垫补凭证模型集合</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Insert(List<DPCQVoucherModel> dpcqVoucherModels);

        /// <summary>
        /// 作废垫补调整凭证
        /// </summary>
        /// <param name="billID">垫补调整凭证ID</param>
        /// <returns>成功返回1，失败返回0</returns>
        int Delete(int billID);

        /// <summary>
        /// 根据dpcqNO查询垫补凭证数据
        /// </summary>
        /// <param name="dpcqNO">垫补调整号</param>
        /// <returns>垫补调整凭证模型</returns>
        DPCQVoucherModel SelectDPCQ(string dpcqNO);

        /// <summary>
        /// 获取新的垫补凭证ID
        /// </summary>
        int SelectNewDPCQId();

        /// <summary>
        /// 根据dpcqId查询垫补凭证数据
        /// </summary>
        /// <param name="dpcqID">垫补凭证ID</param>
        /// <returns>数据表</returns>
        DataTable SelectDPCQ(int dpcqID);

    }
}
