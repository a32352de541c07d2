/*
 * Specializes the receipt-voucher source-summary behaviour for one source type, whose detail rows
 * are keyed by QUNTID and filtered to PAYTYPE 12. The plan-type item chosen in the group grid's
 * PLANTYPE cell steers the direct-payment column visibility, whether the base payee-account LEFT
 * JOIN is added, and how the placeholder payee columns in the summary SQL are filled. Item 18
 * keeps the base join and the base column replacement. Item 19 drops the join and reads the payee
 * account data from the voucher table itself. Any other item, or an empty cell, adds no join and
 * leaves the placeholders untouched. EndUI finally shows the direct-payment columns again.
 */
using System;
using System.Collections.Generic;
using LANDANEX.RP.UI.PV.Forms;

using LANDANEX.DC;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.Framework;
using System.Windows.Forms;

namespace LANDANEX.RP.UI.PV.UIC.PVSourceSumUIC
{
    /// <summary>
    /// 备案登记运送冻
    /// </summary>
    internal class PVBKDSourceSumUIC : PVSourceSumBaseUIC
    {
        /// <summary>
        /// 收方账户类型
        /// </summary>
        protected override int ReciAccountType
        {
            // Overrides the base payee-account type with the fixed value 0.
            get { return 0; }
        }

        /// <summary>
        /// 明细账核销凭证的键列名
        /// </summary>
        protected override  string SourceDetailVoucherKeyColumnName
        {
            // This is the same key column name that GetDetailVoucherKeyFieldName returns, and the
            // two must stay in step if either changes.
            get { return "QUNTID"; }
        }

        #region 构造函数

        /// <summary>
        /// 基于来源汇总界面的单据类型汇总控制类的构造函数
        /// </summary>
        public PVBKDSourceSumUIC(PVSelectSourceVoucherForm selectSourceVoucherForm,
            PVManageUIC pvManageUIC, Dictionary<string, string> elementDataRight,
            List<int> preWFDescList, int sourceVoucherId, string billGenType)
            : base(selectSourceVoucherForm,
            pvManageUIC, elementDataRight, preWFDescList, sourceVoucherId, billGenType)
        {
        }

        #endregion
       
        #region 获取来源汇总界面的私有数据

        /// <summary>
        /// 获取备案明细账的主键Id列名
        /// </summary>
        /// <returns>备案明细账的主键Id列名</returns>
        internal override string GetDetailVoucherKeyFieldName()
        {
            try
            {
                return "QUNTID";
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        #region 来源汇总界面业务处理

        /// <summary>
        /// Restricts source vouchers to those whose PAYTYPE equals 12. For example, alias T gives
        /// the condition T.PAYTYPE=12.
        /// </summary>
        internal override string GetQuerySourceVoucherSpecialCondition(string tableAliaseName)
        {
            try
            {
                return string.Format("{0}.{1}=12", tableAliaseName, "PAYTYPE");
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据计划类型隐藏显示字段
        /// </summary>
        protected override void SpecialOperatingAfterInitializeSourceVoucherDataGrid()
        {
            try
            {
                // Finds the group grid cell that holds PLANTYPE. The join hook and the
                // SQL-replacement hook repeat this same lookup, so all three read the same cell.
                int groupVoucherDataGridRowIndex;
                int groupVoucherDataGridColIndex;
                this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.PVSelectSourceVoucherForm.groupVoucherDataGrid,
                    "PLANTYPE", this.GroupCount,
                    out groupVoucherDataGridRowIndex, out groupVoucherDataGridColIndex);
                // A null Tag means no plan type has been chosen, which hides the direct-payment
                // columns. A chosen item other than 18 or 19 leaves their visibility as it was.
                if (this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[groupVoucherDataGridRowIndex, groupVoucherDataGridColIndex].Tag != null)
                {
                    ElementItem elementItem = (ElementItem)this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[
                       groupVoucherDataGridRowIndex, groupVoucherDataGridColIndex].Tag;
                    if (elementItem.ElementItemID == 18)
                    {//非政府采购

                        ShowHideDirectPaymentColumns(false);
                    }
                    else if (elementItem.ElementItemID == 19)
                    {//政府采购
                        ShowHideDirectPaymentColumns(true);
                    }
                }
                else
                {
                    ShowHideDirectPaymentColumns(false);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 编辑汇总界面后处理
        /// </summary>
        /// <param name="valueRowIndex">刚刚编辑或选择的单元格的行序号</param>
        /// <param name="valueColIndex">刚刚编辑或选择的单元格的列序号</param>
        protected override void OnEditSourceVoucherCondition(int valueRowIndex,
            int valueColIndex, ColumnInfo columnInfo)
        {
            try
            {
                // Only edits to the column whose source element is PLANTYPE react. Here the Tag is
                // read from the edited cell itself rather than located again.
                if (columnInfo.DicColumn.SourceElement == "PLANTYPE")
                {
                    if (this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[
                        valueRowIndex, valueColIndex].Tag != null)
                    {
                        ElementItem elementItem = (ElementItem)this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[
                            valueRowIndex, valueColIndex].Tag;
                        // This uses the same mapping as the initial setup: item 18 hides the
                        // direct-payment columns and item 19 shows them, while other items leave
                        // them as they are.
                        if (elementItem.ElementItemID == 18)
                        {//非政府采购

                            ShowHideDirectPaymentColumns(false);
                        }
                        else if (elementItem.ElementItemID == 19)
                        {//政府采购

                            ShowHideDirectPaymentColumns(true);
                        }
                    }
                    else
                    {

                        // Clearing the plan type hides the direct-payment columns.
                        ShowHideDirectPaymentColumns(false);
                    }
                }
            }

            catch (Exception ex)
            {
                // Both cell indexes are attached to the exception before it is rethrown, to aid
                // diagnosis.
                this.AddExceptionData(this, ex, "valueRowIndex", valueRowIndex);
                this.AddExceptionData(this, ex, "valueColIndex", valueColIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 生成收款账户的LEFT JOIN语句
        /// </summary>
        /// <param name="forSumData">是否用于生成计算出汇总数据的语句</param>
        /// <param name="reciAccountTableAliaseName">收款账户的别名</param>
        /// <param name="sourceVoucherDetaileTableAliaseName">备案明细账别名</param>
        /// <returns>收款账户的LEFT JOIN语句</returns>
        protected override string GenerateLeftJoinForReciAccount(bool forSumData,
            string reciAccountTableAliaseName, string sourceVoucherDetaileTableAliaseName)
        {

            // Only item 18 gets the base payee-account LEFT JOIN, and every other case returns an
            // empty string. For item 19 the replacement below therefore cannot refer to the
            // payee-account alias, so it takes its columns from the voucher table instead.
            int groupVoucherDataGridRowIndex;
            int groupVoucherDataGridColIndex;
            this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.PVSelectSourceVoucherForm.groupVoucherDataGrid,
                "PLANTYPE", this.GroupCount,
                out groupVoucherDataGridRowIndex, out groupVoucherDataGridColIndex);
            if (this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[groupVoucherDataGridRowIndex, groupVoucherDataGridColIndex].Tag != null)
            {
                ElementItem elementItem = (ElementItem)this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[
                   groupVoucherDataGridRowIndex, groupVoucherDataGridColIndex].Tag;
                if (elementItem.ElementItemID == 18)
                {//非政府采购

                    return base.GenerateLeftJoinForReciAccount(forSumData,
                        reciAccountTableAliaseName, sourceVoucherDetaileTableAliaseName);
                }
                else if (elementItem.ElementItemID == 19)
                {//政府采购

                    return "";
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
            
        }

        /// <summary>
        /// 替换查询SQL收款账户的相关列
        /// </summary>
        /// <param name="querySQL">汇总查询的SQL</param>
        /// <param name="tableAliaseName">单据表的别名</param>
        /// <param name="reciAccountTableAliaseName">收款账户的别名</param>
        /// <returns>替换成功后的查询SQL</returns>
        protected override string ReplaceReciAccountColumnsInQuerySQL(string querySQL,
            string tableAliaseName, string reciAccountTableAliaseName)
        {

            // Reads the same PLANTYPE cell as GenerateLeftJoinForReciAccount, so the SQL columns
            // match the join chosen there.
            int groupVoucherDataGridRowIndex;
            int groupVoucherDataGridColIndex;
            this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.PVSelectSourceVoucherForm.groupVoucherDataGrid,
                "PLANTYPE", this.GroupCount,
                out groupVoucherDataGridRowIndex, out groupVoucherDataGridColIndex);
            if (this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[groupVoucherDataGridRowIndex, groupVoucherDataGridColIndex].Tag != null)
            {
                ElementItem elementItem = (ElementItem)this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[
                   groupVoucherDataGridRowIndex, groupVoucherDataGridColIndex].Tag;
                // Item 18 delegates to the base replacement, which pairs with the base join added
                // for the same item.
                if (elementItem.ElementItemID == 18)
                {//非政府采购

                    return base.ReplaceReciAccountColumnsInQuerySQL(querySQL,
                        tableAliaseName, reciAccountTableAliaseName);
                }
                else if (elementItem.ElementItemID == 19)
                {//政府采购

                    // Each Replace matches the exact placeholder text, including the trailing
                    // comma. If the summary SQL spells a placeholder differently, it stays
                    // unchanged and no error is raised. For example, with alias T, "'' as
                    // RECIACCOUNT," becomes "T.BANKACCOUNT as RECIACCOUNT,", and RECIACCOUNTID
                    // becomes the constant -1 because no payee-account row is joined.
                    string sql = querySQL;
                    sql = sql.Replace("'' as RECIACCOUNTID,",
                        string.Format("-1 as RECIACCOUNTID,", tableAliaseName));
                    sql = sql.Replace("'' as RECIACCOUNT,",
                        string.Format("{0}.BANKACCOUNT as RECIACCOUNT,", tableAliaseName));
                    sql = sql.Replace("'' as RECINAME,",
                        string.Format("{0}.ACCONAME as RECINAME, ", tableAliaseName));
                    sql = sql.Replace("'' as RECIBANKNAME,",
                        string.Format("{0}.BANKNAME as RECIBANKNAME,", tableAliaseName));
                    sql = sql.Replace("'' as RECIBANKNO,",
                        string.Format("{0}.BANKNO as RECIBANKNO,", tableAliaseName));
                    return sql;
                }
                else
                {
                    // Any plan type other than 18 or 19, or an empty cell, leaves the query as it is,
                    // without the payee account.
                    return querySQL;
                }
            }
            else
            {
                // With no plan type chosen, the placeholders stay, matching the empty join
                // returned for this case.
                return querySQL;
            }
        }
        #endregion


        #region 其他

        internal override void EndUI()
        {
            // Base cleanup runs first. Afterwards the direct-payment columns are shown again
            // whatever plan type was last selected, so they are not left hidden.
            base.EndUI();
            this.ShowHideDirectPaymentColumns(true);
        }

        #endregion
    }
}
