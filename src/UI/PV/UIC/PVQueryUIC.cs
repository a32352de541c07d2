/*
 * UI controller for the payment-order query screen. It gets the PV manage service from RPBOFactory
 * and exposes it through the base's RPManageService property, and it names TARGPAYID as the key
 * column of the main grid. The constructor passes both the main and detail grids to the base,
 * gives the main grid a check-box column, and subscribes to grid cell clicks and the form's
 * toolbar clicks. Clicking column 0 flips that row's check value, and an empty cell counts as
 * unchecked.
 */
using System;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.BLL.PV;
using LANDANEX.RP.BLL;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.PV.Forms;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace LANDANEX.RP.UI.PV.UIC
{
    #region 支付令业务界面控制组件
    /// <summary>
    /// 支付令业务界面控制组件
    /// </summary>
    public class PVQueryUIC : RPQueryBaseUIC
    {
        #region 支付令管理服务引用引用
        /// <summary>
        /// 支付令管理服务引用
        /// </summary>
        private LANDANEX.RP.BLL.PV.IPVManageService pvManageService;
        /// <summary>
        /// 支付令管理服务引用
        /// </summary>
        internal override LANDANEX.RP.BLL.IRPManageService RPManageService
        {
            // Returned through the base-typed property, so code in the base works against the PV
            // service.
            get { return this.pvManageService; }
        }
        #endregion 支付令管务服务引用

        #region 定制主凭证表格内容
        /// <summary>
        /// 支付令业务主表键值字段列名称
        /// </summary>
        internal override string MainVoucherIDColName
        {
            get
            {
                // Name of the main-grid column that holds each row's key.
                return "TARGPAYID";
            }
        }
        #endregion 定制主凭证表格内容
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pvManageForm">业务主窗体</param>
        public PVQueryUIC(PVManageForm pvManageForm)
            : base(pvManageForm, pvManageForm.fpMainVoucher, pvManageForm.fpDetailVoucher)
        {
            pvManageService = LANDANEX.RP.BLL.RPBOFactory.GetPVManageService();

            // Must run before any click arrives, because the click handler acts only when column 0
            // has a CheckBoxCellType.
            RPDataGridStyleUIC.SetCheckCellType(this.FPMainVoucher);

            //设置事件
            this.FPMainVoucher.CellClick += new CellClickEventHandler(this.FPMainVoucher_CellClick);            
            pvManageForm.utmMain.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utmMain_ToolClick);
        }
        #endregion 构造函数
        /// <summary>
        /// 重新设计左侧列点击以选定钩选状态的算法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FPMainVoucher_CellClick(object sender, CellClickEventArgs e)
        {
            try
            {
                // Acts only on column 0, only when that column is a check-box column, and only
                // when the sheet has rows; any other click is ignored here.
                if (e.Column == 0 && this.FPMainVoucher.ActiveSheet.Columns[0].CellType is CheckBoxCellType && this.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    // null becomes true, a bool is flipped, and any other value, such as a string,
                    // becomes false.
                    if (this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value == null)
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = true;
                    }
                    else if (this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value is bool)
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = !(bool)this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value;
                    }
                    else
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = false;
                    }
                }
            }
            catch (Exception eError)
            {
                this.ShowErrorMsg("设置计划的钩选状态时出现错误", eError);
            }
            finally
            {
                // The cursor is reset to default after every click, whether anything changed,
                // nothing happened, or an error was shown.
                this.BussnessForm.Cursor = Cursors.Default;
            }
        }
    }
    #endregion 支付令业务界面控制组件
}
