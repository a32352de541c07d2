/*
 * Drives the receipt-voucher check-up query form. It builds the main-table query from the form's
 * grid-style helper and the user's data rights, runs it through the form's RPManageService, fills
 * the main spread and totals its AMT column. QueryVoucher is the entry point: it wraps
 * QueryMainVoucher between removing and re-adding the sum row and turns any exception into an
 * error message.
 */
using System;

using LANDANEX.DC;
using LANDANEX.PT.UIControl;
using LANDANEX.RP.BLL.PV;
using LANDANEX.RP.UI.PV.Forms;
using LANDANEX.Framework;
using LANDANEX.RP.UI.BasicUIC;
using System.Data;

namespace LANDANEX.RP.UI.PV.UIC
{
    public class PVCheckUpUIC : RPBaseUIC
    {
        #region 主界面
        private PVCheckUpForm mQueryForm;
        /// <summary>
        /// 主界面
        /// </summary>
        internal PVCheckUpForm QueryForm
        {
            get { return mQueryForm; }
        }
        #endregion

        #region 单据主表列
        /// <summary>
        /// 单据主表ID列名
        /// </summary>
        internal string MainVoucherIDColName
        {
            // Fixed name of the key column that identifies a main voucher row in query results.
            get { return "TARGPAYID"; }
        }


        #endregion

        #region 构造函数
        //构造函数
        public PVCheckUpUIC(PVCheckUpForm queryForm)
            : base(queryForm, queryForm.fpMainSpread, null)
        {
            this.mQueryForm = queryForm;
        }
        #endregion

        #region 查询单据
        /// <summary>
        /// 查询单据
        /// </summary>
        public void QueryVoucher()
        {
            try
            {
                // The sum row comes off before the reload and goes back on after it. It is
                // re-added even when the query returns early with no rows, but not when an
                // exception jumps to the catch.
                this.QueryForm.QueryDataGridStyleUIC.RemoveSumRow(this.FPMainVoucher);
                this.QueryForm.PVCheckUpUIC.QueryMainVoucher();
                this.QueryForm.QueryDataGridStyleUIC.AddSumRow(this.FPMainVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询单据时出现错误！", ex);
            }
        }

        /// <summary>
        /// 查询主表
        /// </summary>
        public void QueryMainVoucher()
        {
            try
            {
                // The data-right lookup runs first, taking the current user, this menu, the table
                // alias and ID and the main bill type, before the condition and SQL are built.
                GetUserDataRightForMainVoucher(ApplicationContext.BusinessParameters.UserID,
                    this.mQueryForm.MenuID, this.TableAliaseName,
                     this.VoucherMainTableDefine.TableID,
                    this.mQueryForm.MainBillTypeID);

                string queryCondition = this.QueryForm.QueryDataGridStyleUIC.GetQueryCondtion(this.TableAliaseName);
               
                //拼凑SQL
                string sql = this.QueryForm.QueryDataGridStyleUIC.DynamicSql(this.VoucherMainTableDefine,
                    this.mQueryForm.MainBillTypeID, this.TableAliaseName, queryCondition);

                // Rows are cleared before the query runs, so an empty result leaves an empty grid
                // behind the message.
                this.FPMainVoucher.ActiveSheet.RowCount = 0;
                
                //获得查询结果
                DataTable queryResultTable = this.QueryForm.RPManageService.FindDataBySQL(sql);
                if (queryResultTable.Rows.Count == 0)
                {
                    ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n"
                        + "  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                    return;
                }
                else
                {
                    //显示数据
                    this.QueryAndShowVoucher(this.FPMainVoucher, queryResultTable);
                    // Selects the first row only when something was actually displayed.
                    if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
                    {
                        this.FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // Rethrown so that QueryVoucher's handler reports it.
                throw ex;
            }

        }

        /// <summary>
        /// 计算合计金额
        /// </summary>
        public decimal GetSumAmt()
        {
            decimal sumAmt = 0;
            // Locates the displayed column index of the AMT field.
            int amtColIndex = this.QueryForm.QueryDataGridStyleUIC.GetFieldVColNo(1, "AMT"); ;

            for (int rowIndex = 0; rowIndex < this.FPMainVoucher.ActiveSheet.RowCount; rowIndex++)
            {
                // Blank amount cells are skipped. Non-numeric text would make Convert.ToDecimal
                // throw.
                if (!string.IsNullOrEmpty(this.FPMainVoucher.ActiveSheet.Cells[rowIndex, amtColIndex].Text))
                {
                    sumAmt += Convert.ToDecimal(this.FPMainVoucher.ActiveSheet.Cells[rowIndex, amtColIndex].Text);
                }
            }

            // The total is scaled by the money-unit setting. For example, amounts 1.5 and 2 with
            // MoneyUnits 10000 give 3.5 × 10000 = 35000.
            return sumAmt * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits);
        }
        #endregion 


    }
}
