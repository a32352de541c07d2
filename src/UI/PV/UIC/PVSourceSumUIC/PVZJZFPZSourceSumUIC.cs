/*
 * Supplies the base source-summary logic with the column names, account type and SQL filter
 * fragments for source bills keyed by DIREPAYID, whose detail lines are keyed by DIREPAYITEMID.
 * The base class puts these values into its queries. The two filter methods read BillGenType,
 * SourceVoucherRelationField, the detail key name and VoucherDetailTableDefine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANDANEX.RP.UI.PV.Forms;

namespace LANDANEX.RP.UI.PV.UIC.PVSourceSumUIC
{
    /// <summary>
    /// 资金直支凭证来源汇总UIC
    /// </summary>
    class PVZJZFPZSourceSumUIC : PVSourceSumBaseUIC
    {
        /// <summary>
        /// 来源凭证关联主表字段
        /// </summary>
        internal override string SourceVoucherRelationField
        {
            get
            {
                // Both filter fragments join this column to billid of t_rptargpaydetail, so it
                // must name the source bill's key column.
                return "DIREPAYID";
            }
        }

        /// <summary>
        /// 应收账户类型
        /// </summary>
        protected override int ReciAccountType
        {
            get
            {
                return 1;//实拨资金
            }
        }

        /// <summary>
        /// 来源凭证对应详细凭证主键列名
        /// </summary>
        protected override string SourceDetailVoucherKeyColumnName
        {
            get
            {
                // Must stay equal to the value returned by GetDetailVoucherKeyFieldName, which the
                // SQL fragments use for the same column.
                return "DIREPAYITEMID";
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="selectSourceVoucherForm">选择来源凭证窗口</param>
        /// <param name="pvManageUIC">凭证管理UIC</param>
        /// <param name="elementDataRight">科目多维判断权限数据</param>
        /// <param name="preWFDescList">与凭证模版工作流描述符ID列表</param>
        /// <param name="sourceVoucherId">源凭证ID（只有修改单据生成过程中使用）</param>
        /// <param name="billGenType">凭证生成方式</param>
        public PVZJZFPZSourceSumUIC(PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC, Dictionary<string, string> elementDataRight, List<int> preWFDescList, int sourceVoucherId, string billGenType) :
            base(selectSourceVoucherForm, pvManageUIC, elementDataRight, preWFDescList, sourceVoucherId, billGenType)
        { }

        /// <summary>
        /// 获得凭证明细数据主键名称
        /// </summary>
        /// <returns>凭证明细数据主键名称</returns>
        internal override string GetDetailVoucherKeyFieldName()
        {
            try
            {
                return "DIREPAYITEMID";
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 生成过滤已使用过的行的条件
        /// </summary>
        /// <param name="wfdescId">工作流描述符ID</param>
        /// <param name="tableAliaseName">被用来过滤的表的别名</param>
        /// <returns>过滤已使用过的行的SQL语句片段的格式字符串</returns>
        internal override string GenerateFilterCreatedRowCondition(int wfdescId, string tableAliaseName)
        {
            // A row passes in two cases. One is that a voucher of this generation type uses the
            // row's detail line and its workflow record for wfdescId has status 2. The other is
            // that no voucher of this type uses any detail line of the row's source bill.
            string sql = @"
exists(
  select 0 from t_rptargpayvoucher m, t_rptargpaydetail n, t_wfdto w, {5} d 
  where m.billgentype={0} and m.TARGPAYID=n.TARGPAYID and {2}.{4}=n.billid and m.targpayid=w.billid and 
        w.wfdescid={1} and w.status=2 and {2}.{4}=d.{4} and d.{3}=n.billdetaillid)
        or not exists
          (
            select 0 from t_rptargpayvoucher m1, t_rptargpaydetail n1, {5} d1
            where m1.billgentype={0} and m1.targpayid=n1.targpayid and {2}.{4}=d1.{4} and n1.billid = d1.{4} and n1.billdetaillid=d1.{3}
           )";
            // Placeholders map as {0} generation type, {1} wfdescId, {2} alias, {3} DIREPAYITEMID,
            // {4} DIREPAYID and {5} detail table code. With alias "a" and wfdescId 7 the join
            // reads a.DIREPAYID=n.billid and w.wfdescid=7.
            return string.Format(sql, BillGenType, wfdescId, tableAliaseName, GetDetailVoucherKeyFieldName(), SourceVoucherRelationField, VoucherDetailTableDefine.TableCode);
        }

        /// <summary>
        /// 生成过滤已使用过的行的条件（查询来源凭证明细数据使用）
        /// </summary>
        /// <param name="wfdescId">工作流描述符ID</param>
        /// <param name="tableAliaseName">被用来过滤的表的别名</param>
        /// <returns>过滤已使用过的行的SQL语句片段的格式字符串</returns>
        internal override string GenerateFilterCreatedRowConditionForQuerySourceVoucerDetailData(int wfdescId, string tableAliaseName)
        {
            // Hides a detail row while a voucher of this generation type built from it has a
            // workflow record for wfdescId at status 0 or 1. Here the alias's own detail key is
            // compared directly with billdetaillid, without joining the detail table.
            string sql = @"
not exists(
  select 0 from t_rptargpayvoucher m, t_rptargpaydetail n, t_wfdto w 
  where m.billgentype={0} and m.TARGPAYID=n.TARGPAYID and {2}.{4}=n.billid and m.targpayid=w.billid and 
        w.wfdescid={1} and (w.status=0 or w.status=1) and {2}.{3}=n.billdetaillid)";
            return string.Format(sql, BillGenType, wfdescId, tableAliaseName, GetDetailVoucherKeyFieldName(), SourceVoucherRelationField);
        }

        /// <summary>
        /// 过滤来源凭证行数据中一个来源凭证被多个凭证模板选取的情况（资金直支凭证的来源凭证使用）
        /// </summary>
        /// <param name="sql">原始来源凭证数据查询条件</param>
        /// <returns>与原始来源凭证的SQL语句</returns>
        internal override string GenerateFilterRepeatRowCondition(string sql)
        {
            // Returns the condition unchanged, so nothing more is filtered when several templates
            // pick the same source bill.
            return sql;
        }
    }
}
