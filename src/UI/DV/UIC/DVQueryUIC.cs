/*
 * Query-side UI controller for DV vouchers. It gives the base query controller the form's main and
 * detail spread grids, a DV manage service from RPBOFactory, and the column names used as the
 * voucher key and the print order. It also hooks the form's toolbar clicks and adds the print date
 * to voucher print values.
 */
using System;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using FarPoint.Win.Spread;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.DV;


namespace LANDANEX.RP.UI.DV.UIC
{
    public class DVQueryUIC : RPQueryBaseUIC
    {
        private IDVManageService dvManageService;
        private DVManageForm dvManageForm;
        internal override LANDANEX.RP.BLL.IRPManageService RPManageService
        {
            get { return dvManageService; }
        }

        protected DVManageForm DVManageForm
        {
            get { return dvManageForm; }
        }
        /// <summary>
        /// Cached grid column of DirePayID; null until first read through DirePayIDColIndex.
        /// </summary>
        private int? direPayIDColIndex;

        internal override string MainVoucherIDColName
        {
            get { return "DIREPAYID"; }
        }
        public int? DirePayIDColIndex
        {
            get
            {
                // The lookup runs on first access; if GetFieldVColNo returns null, the cache stays
                // empty and the lookup repeats on the next read.
                if (!direPayIDColIndex.HasValue)
                {
                    direPayIDColIndex = this.QueryDataGridStyleUIC.GetFieldVColNo(1, "DirePayID");
                }
                return direPayIDColIndex;
            }
        }
        protected override int? KeyColIndex
        {
            get { return DirePayIDColIndex; }
        }
        protected override string PrintOrderColumn
        {
            get { return "DIREPAYNO"; }
        }
        #region 構造函數
        public DVQueryUIC(DVManageForm dvManageForm)
            : base(dvManageForm, dvManageForm.fpMainVoucher, dvManageForm.fpDetailVoucher)
        {
            this.dvManageService = RPBOFactory.GetDVManageService();
            this.dvManageForm = dvManageForm;
            // Each constructed instance adds its own handler to the form's toolbar.
            this.dvManageForm.utmMain.ToolClick += new ToolClickEventHandler(utmMain_ToolClick);
        }
        #endregion 构造函数结束

        #region 处理打印事件
        /// <summary>
        /// 设置特殊的单据显示内容，包括打印日期等。
        /// </summary>
        protected override void VoucherPrintManage_SetSpecialValues(SetSpecialValuesArgs e, VoucherPrint vp)
        {
            try
            {
                e.CtrlValues.Add("datPrintDate", this.PrintDatetime);
            }
            catch (Exception exp)
            {
                // Exceptions are shown to the user rather than rethrown.
                base.ShowErrorMsg("设置要特殊显示的凭证信息项（如打印日期）时出现错误！", exp);
            }
        }
        #endregion 处理打印事件结束
    }
}
