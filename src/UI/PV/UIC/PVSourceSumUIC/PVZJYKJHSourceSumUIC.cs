/*
 * Supplies the fixed settings that specialise the base source-summary controller: a receiving
 * account type, a detail key column and an extra query condition. All construction work is passed
 * straight to PVSourceSumBaseUIC, and the overrides return constants without reading any state.
 */
#region
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LANDANEX.PT.UIControl;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.PV.Forms;
using LANDANEX.RP.BLL.PV;
using LANDANEX.PT.FpSpeadControl;
#endregion

namespace LANDANEX.RP.UI.PV.UIC.PVSourceSumUIC
{
    /// <summary>
    /// 业务处理资金用款计划页签的汇总操作类
    /// </summary>
    internal class PVZJYKJHSourceSumUIC : PVSourceSumBaseUIC
    {
        /// <summary>
        /// 获取收款账户类型
        /// </summary>
        /// <value>收款账户类型</value>
        protected override int ReciAccountType
        {
            // Fixed at 1 for this subclass; other subclasses of the base class can return a
            // different type through this override.
            get { return 1; }
        }

        /// <summary>
        /// 获取来源单据明细中的关键字段名称
        /// </summary>
        /// <value>来源单据明细中的关键字段名称</value>
        protected override string SourceDetailVoucherKeyColumnName
        {
            // Both this property and GetDetailVoucherKeyFieldName return PLANID, so the source
            // detail key and the database detail key name the same column here.
            get { return "PLANID"; }
        }

        /// <summary>
        /// 初始化类
        /// </summary>
        /// <param name="selectSourceVoucherForm">选择来源凭证窗口实例</param>
        /// <param name="pvManageUIC">业务处理控制实例</param>
        /// <param name="elementDataRight">要素数据权限字典</param>
        /// <param name="preWFDescList">前置步骤列表</param>
        /// <param name="sourceVoucherId">合并的来源单据Id</param>
        /// <param name="billGenType">生成支付令类型</param>
        public PVZJYKJHSourceSumUIC(PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC, Dictionary<string, string> elementDataRight, List<int> preWFDescList, int sourceVoucherId, string billGenType)
            : base(selectSourceVoucherForm, pvManageUIC, elementDataRight, preWFDescList, sourceVoucherId, billGenType)
        {

        }

        /// <summary>
        /// 从查询数据内获取数据库单据明细中的关键字段名称
        /// </summary>
        /// <returns>数据库单据明细中的关键字段名称</returns>
        internal override string GetDetailVoucherKeyFieldName()
        {
            try
            {
                return "PLANID";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取查询来源凭证时特殊的条件设置
        /// </summary>
        /// <param name="tableAliaseName">表格别名</param>
        /// <returns> 查询来源凭证时特殊的条件设置</returns>
        internal override string GetQuerySourceVoucherSpecialCondition(string tableAliaseName)
        {
            try
            {
                // Produces a condition on the PAYTYPE column of the given alias: for alias v the
                // result is v.PAYTYPE=13. The alias is inserted as given, so it must match the
                // alias used in the query this condition joins.
                return string.Format("{0}.{1}=13", tableAliaseName, "PAYTYPE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
