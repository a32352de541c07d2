/*
 * Selects source vouchers for payment voucher generation, keyed by PLANID and limited to PAYTYPE
 * 12. Receiving-account handling is switched on the ElementItem in the Tag of the group grid's
 * PLANTYPE cell. ID 18 keeps the base join and column mapping with the direct payment columns
 * hidden. ID 19 drops the join, fills the receiving-account columns from the source table's bank
 * fields and shows those columns. An empty Tag hides them and uses neither, and EndUI shows them
 * again.
 */
using System;
using System.Collections.Generic;

using LANDANEX.PT.UIControl;
using LANDANEX.RP.UI.PV.Forms;
using LANDANEX.RP.BLL;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.Framework;
using LANDANEX.DC;
using FarPoint.Win.Spread;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.RP.UI.PV.UIC.PVSourceSumUIC;
using LANDANEX.RP.IDAL.PV;
using LANDANEX.RP.DAL.PV;
using Raltetec.Tools.DAC;
using LANDANEX.RP.Model.PV;
using LANDANEX.PT.FpSpeadControl;
using System.Windows.Forms;
using LANDANEX.RP.UI.DV.Forms;

namespace LANDANEX.RP.UI.PV.UIC.PVSourceSumUIC
{
    /// <summary>
    /// 预算指标 的 支付凭证
    /// </summary>
    internal class PVYKJHSourceSumUIC : PVSourceSumBaseUIC
    {
        #region 参照入账数据相关

        protected override int ReciAccountType
        {
            get { return 0; }
        }

        protected override string SourceDetailVoucherKeyColumnName
        {
            get { return "PLANID"; }
        }

        #endregion
        public PVYKJHSourceSumUIC(PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC, Dictionary<string, string> elementDataRight,
            List<int> preWFDescList, int sourceVoucherId, string billGenType) :
            base(selectSourceVoucherForm, pvManageUIC, elementDataRight, preWFDescList, sourceVoucherId, billGenType)
        { }

        internal override string GetDetailVoucherKeyFieldName()
        {
            return "PLANID";
        }

        internal override string GetQuerySourceVoucherSpecialCondition(string tableAliaseName)
        {
            try
            {
                // Extra condition for the source query; with alias T it yields T.PAYTYPE=12.
                return "" + tableAliaseName + ".PAYTYPE=12";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void SpecialOperatingAfterInitializeSourceVoucherDataGrid()
        {
            try
            {
                int rowIndex, colIndex;
                // Locates the PLANTYPE value cell so the initial column visibility matches the
                // preselected plan type. An ID other than 18 or 19 leaves visibility unchanged.
                this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.PVSelectSourceVoucherForm.groupVoucherDataGrid, "PLANTYPE", this.GroupCount, out rowIndex, out colIndex);
                if (PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, colIndex].Tag != null)
                {
                    ElementItem item = (ElementItem)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, colIndex].Tag;
                    if (item.ElementItemID == 18)
                        ShowHideDirectPaymentColumns(false);
                    else if (item.ElementItemID == 19)
                        ShowHideDirectPaymentColumns(true);
                }
                else
                    ShowHideDirectPaymentColumns(false);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void OnEditSourceVoucherCondition(int valueRowIndex, int valueColIndex, ColumnInfo columnInfo)
        {
            try
            {
                // Reacts only to edits of the PLANTYPE condition, applying the same 18/19 rule to
                // the edited cell so the visible columns follow each change.
                if (columnInfo.DicColumn.SourceElement == "PLANTYPE")
                {
                    if (PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[valueRowIndex, valueColIndex].Tag != null)
                    {
                        ElementItem item = (ElementItem)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[valueRowIndex, valueColIndex].Tag;
                        if (item.ElementItemID == 18)
                            ShowHideDirectPaymentColumns(false);
                        else if (item.ElementItemID == 19)
                            ShowHideDirectPaymentColumns(true);
                    }
                    else
                        ShowHideDirectPaymentColumns(false);
                }
            }
            catch (Exception ex)
            {
                // The edited cell's row and column are attached to the exception before it is
                // rethrown.
                this.AddExceptionData(this, ex, "valueRowIndex", valueRowIndex);
                this.AddExceptionData(this, ex, "valueColIndex", valueColIndex);
                throw ex;
            }
        }

        /// <summary> 生成对应类型的财务入账表左连接语句</summary>
        /// <returns>左连接语句</returns>
        protected override string GenerateLeftJoinForReciAccount(bool forSumData, string reciAccountTableAliaseName, string sourceVoucherDetaileTableAliaseName)
        {

            int rowIndex, colIndex;
            // The PLANTYPE cell is read again each time this runs, so the join reflects the
            // current selection.
            this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.PVSelectSourceVoucherForm.groupVoucherDataGrid, "PLANTYPE", this.GroupCount, out rowIndex, out colIndex);
            if (PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, colIndex].Tag != null)
            {
                ElementItem item = (ElementItem)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, colIndex].Tag;
                // Only ID 18 gets the base receiving-account join. Every other case, including no
                // selection, returns an empty string, so no join is added.
                if (item.ElementItemID == 18)
                    return base.GenerateLeftJoinForReciAccount(forSumData, reciAccountTableAliaseName, sourceVoucherDetaileTableAliaseName);
                else if (item.ElementItemID == 19)
                    return "";
                else
                    return "";
            }
            else
                return "";

        }

        /// <summary> 替换查询合计数据SQL语句中的入账表字段信息</summary>
        /// <param name="querySQL">由已存在的功能方法传递过来的原SQL语句</param>
        /// <param name="tableAliaseName">主表的别名</param>
        /// <param name="reciAccountTableAliaseName">入账表的别名</param>
        /// <returns>替换完成的SQL语句</returns>
        /// 由于不同的入账业务，对于入账表的字段来说，其实现多少是不一样的
        /// 此方法将用不一样的业务的不同的实现
        protected override string ReplaceReciAccountColumnsInQuerySQL(string querySQL, string tableAliaseName, string reciAccountTableAliaseName)
        {
            int rowIndex, colIndex;
            this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.PVSelectSourceVoucherForm.groupVoucherDataGrid, "PLANTYPE", this.GroupCount, out rowIndex, out colIndex);
            if (PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, colIndex].Tag != null)
            {
                ElementItem item = (ElementItem)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, colIndex].Tag;
                if (item.ElementItemID == 18)
                    return base.ReplaceReciAccountColumnsInQuerySQL(querySQL, tableAliaseName, reciAccountTableAliaseName);
                else if (item.ElementItemID == 19)
                {
                    // For ID 19 the empty placeholders are rewritten to read the source table's
                    // own bank fields; with alias m, '' as RECIACCOUNT, becomes m.BANKACCOUNT as
                    // RECIACCOUNT, and RECIACCOUNTID becomes -1. Each Replace needs the exact text
                    // including the trailing comma, or that column stays empty.
                    string tempSql = querySQL;
                    tempSql = tempSql.Replace("'' as RECIACCOUNTID,", string.Format("-1 as RECIACCOUNTID,", tableAliaseName));
                    tempSql = tempSql.Replace("'' as RECIACCOUNT,", string.Format("{0}.BANKACCOUNT as RECIACCOUNT,", tableAliaseName));
                    tempSql = tempSql.Replace("'' as RECINAME,", string.Format("{0}.ACCONAME as RECINAME,", tableAliaseName));
                    tempSql = tempSql.Replace("'' as RECIBANKNAME,", string.Format("{0}.BANKNAME as RECIBANKNAME,", tableAliaseName));
                    tempSql = tempSql.Replace("'' as RECIBANKNO,", string.Format("{0}.BANKNO as RECIBANKNO,", tableAliaseName));
                    return tempSql;
                }
                else
                    return querySQL;
            }
            else
                return querySQL;
        }

        internal override void EndUI()
        {
            base.EndUI();
            // Runs after the base teardown and shows the direct payment columns again, undoing any
            // hiding done for ID 18 or an empty selection.
            ShowHideDirectPaymentColumns(true);
        }
    }
}
