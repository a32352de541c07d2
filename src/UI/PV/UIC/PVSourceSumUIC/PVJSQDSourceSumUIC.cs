/*
 * Adapts the shared source-voucher summary screen to one voucher kind. It reports reconciliation
 * type 1 and names SETLID as the detail key. It writes PAYTYPE element item 13 into the summary
 * row and trims the PAYTYPE drop-down for some users. Each member overrides a PVSourceSumBaseUIC
 * hook, and the class keeps no state of its own. It works only through the inherited form grid,
 * PVManageUIC and the DC and CA services.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FarPoint.Win.Spread;

using LANDANEX.DC;
using LANDANEX.CA;
using LANDANEX.PT;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.BC;
using LANDANEX.RP.UI.PV.Forms;

namespace LANDANEX.RP.UI.PV.UIC.PVSourceSumUIC
{
    /// <summary>
    /// 申请授权直接支付但应当授权支付省级汇总业务
    /// </summary>
    internal class PVJSQDSourceSumUIC : PVSourceSumBaseUIC
    {
        /// <summary>
        /// 对账标识
        /// </summary>
        protected override int ReciAccountType
        {
            get
            {
                // This voucher kind reports reconciliation type 1 to the base class.
                return 1;
            }
        }

        /// <summary>
        /// 源单据明细keyID字段名称
        /// </summary>
        protected override string SourceDetailVoucherKeyColumnName
        {
            get
            {
                // This is the same column name that GetDetailVoucherKeyFieldName returns.
                return "SETLID";
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="selectSourceVoucherForm"></param>
        /// <param name="pvManageUIC"></param>
        /// <param name="elementDataRight"></param>
        /// <param name="preWFDescList"></param>
        /// <param name="sourceVoucherId"></param>
        public PVJSQDSourceSumUIC(PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC, Dictionary<string, string> elementDataRight, List<int> preWFDescList, int sourceVoucherId, string billGenType)
            : base(selectSourceVoucherForm, pvManageUIC, elementDataRight, preWFDescList, sourceVoucherId, billGenType)
        {

        }

        /// <summary>
        /// 获取源单据明细keyID字段名
        /// </summary>
        /// <returns></returns>
        internal override string GetDetailVoucherKeyFieldName()
        {
            try
            {
                return "SETLID";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 特殊处理一些域
        /// </summary>
        protected override void SpecialOperateForGroupControl()
        {
            int rowNo;
            int colNo;

            //设置单据校对3-付款凭证校对的收款行特殊字段：收款行名称、收款行人行或账号
            this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYTYPE", this.GroupCount, out rowNo, out colNo);
            if (rowNo == -1 || colNo == -1)
            {
                ShowErrorMsg("单据配置错误：查询域中缺少支付方式！操作无法继续。");
                // Stops without touching the grid, so the summary payment type keeps whatever
                // value it had.
                return;
            }
            //操作汇总域值：如果汇总到省级登记的申请授权直接支付单据，则设置支付方式为集中支付（纸质额度）（13:集中支付（纸质额度））
            ElementItem payTypeElementItem = this.DCService.GetSingleElementItem("PAYTYPE", 13);
            // Tag carries the element item object and Text only its display name, so both are set
            // to keep them consistent.
            this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowNo, colNo].Tag = payTypeElementItem;
            this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowNo, colNo].Text = payTypeElementItem.ElemnetItemName;
        }

        /// <summary>
        /// 设置元素下拉选择的候选值列表
        /// </summary>
        /// <param name="e"></param>
        protected override void SourceVoucherGridUIC_SetElementItemList(LANDANEX.PT.FpSpeadControl.SetElementItemListEventArgs e)
        {
            if (e.ColInfo.DicColumn.SourceElement == "PAYTYPE")
            {
                //如果当前用户没有按资金性质分配的数据权限，则不允许将支付方式改为“实拨”
                List<string> elementList = CAService.FindAllElementCodesOfDataRightFieldInOneMenu(MenuId);
                for (int i = 0; i < elementList.Count; i++)
                {
                    if (elementList[i] == "FUNDTYPE")
                    {
                        return;
                    }
                }
                List<ElementItem> items = DCService.GetElementItemsByCode("PAYTYPE");
                for (int i = 0; i < items.Count; i++)
                {
                    // Only the first item with that name is removed. The break also stops the loop
                    // after RemoveAt shifts the later indexes.
                    if (items[i].ElemnetItemName == "实拨")
                    {
                        items.RemoveAt(i);
                        break;
                    }
                }

                // The trimmed list replaces the candidates only for users without the FUNDTYPE
                // right.
                e.ElementItemList = items;
            }
        }
    }
}
