/*
 * Controller for the payment business management form. It builds the grid style helper over the
 * main and detail spreadsheets, runs queries built from the form's query panel, and handles
 * toolbar clicks. The constructor must run first, because it sets the form, the service and the
 * grid helper that QueryVoucher and the key-column lookup read.
 */
using System;

using LANDANEX.PT.UIControl;
using LANDANEX.RP.UI.AU.Forms;
using LANDANEX.RP.BLL;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.Framework;
using System.Data;
using FarPoint.Win.Spread;
using Infragistics.Win.UltraWinToolbars;
using Raltetec.Tools.DAC;
using System.Windows.Forms;
using Infragistics.Win;

namespace LANDANEX.RP.UI.AU.UIC
{
    /// <summary>
    /// 支付业务
    /// </summary>
    public class AUManageUIC : RPManageBaseUIC
    {
        AUManageForm auManageForm;
        internal AUManageForm AUManageForm
        {
            get { return auManageForm; }
        }

        /// <summary>
        /// Exposes the base class's RPDataGridStyleUIC under this name; setting it replaces the
        /// helper used by the whole controller.
        /// </summary>
        internal RPManageDataGridStyleUIC AUDataGridStyleUIC
        {
            get { return RPDataGridStyleUIC; }
            set { RPDataGridStyleUIC = value; }
        }
        #region 打印报表用到的
        /// <summary>
        /// 数据范围
        /// </summary>
        private string dataRight;
        /// <summary>
        /// 数据范围
        /// </summary>
        private string DataRight
        {
            get
            {
                if (string.IsNullOrEmpty(dataRight))
                {
                    dataRight = GetUserAllDataRight(ApplicationContext.BusinessParameters.UserID, AUManageForm.MenuID, this.TableAliaseName, this.VoucherMainTableDefine.TableID);
                }
                return dataRight;
            }
        }
        /// <summary>
        /// 单据编号的列序号
        /// </summary>
        private int? billIDColIndex;
        /// <summary>
        /// 单据编号的列序号
        /// </summary>
        internal int? BillIDColIndex
        {
            get
            {
                // The column number of AUTHPAYID is looked up once and cached. If the lookup
                // returns null, HasValue stays false and the next read tries again.
                if (!billIDColIndex.HasValue)
                {
                    billIDColIndex = AUDataGridStyleUIC.GetFieldVColNo(1, "AUTHPAYID");
                }
                return billIDColIndex;
            }
        }
        /// <summary>
        /// 主数据网表格的关键列索引
        /// </summary>
        protected override int? KeyColIndex
        {
            // Supplies the AUTHPAYID column as the base class's key column.
            get { return BillIDColIndex; }
        }
        #endregion
        /// <summary>
        /// 业务服务接口
        /// </summary>
        private IRPManageService m_RPBaseManagerService;

        internal IRPManageService RPBaseManagerService
        {
            get { return m_RPBaseManagerService; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="auManageForm"></param>
        public AUManageUIC(AUManageForm auManageForm)
            : base(auManageForm, auManageForm.fpMainVoucher, null)
        {
            try
            {
                // Stored first because the AUManageForm property used on the following lines reads
                // this field.
                this.auManageForm = auManageForm;

                //初始化服务对象
                m_RPBaseManagerService = RPBOFactory.GetRPManageService();

                //设置窗体标题
                AUManageForm.Text = VoucherDefineInfo.VoucherName + "-" + this.DCService.GetSingleElementItem("MENU", AUManageForm.MenuID).ElemnetItemName;

                //业务状态
                AUManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                //客户表头列表种数据查询状态不可见
                this.AUManageForm.pnlQueryStateType.Visible = false;


                // Binds the helper to the main and detail grids, the tlpQuery panel, the voucher's
                // main table and the form's bill type and menu. SetSingleSelect below needs it to
                // be set.
                this.AUDataGridStyleUIC = new RPManageDataGridStyleUIC(this.FPMainVoucher, this.FPDetailVoucher, this.AUManageForm.tlpQuery, this.VoucherMainTableDefine.TableID, AUManageForm.MainBillTypeID, AUManageForm.MenuID);

                //主数据网控制单选
                AUDataGridStyleUIC.SetSingleSelect();

                //表头菜单按钮事件
                this.AUManageForm.utmMain.ToolClick += new ToolClickEventHandler(utmMain_ToolClick);

                // Starts in browse mode, matching the status bar text set above.
                this.EditState = EditState.Browser;

            }
            catch (Exception ex)
            {
                // Constructor failures go back to whoever creates the controller.
                throw ex;
            }
        }

        /// <summary>
        /// 查询凭证
        /// </summary>
        public void QueryVoucher()
        {
            try
            {
                //获取查询条件
                string queryCondtion = this.AUDataGridStyleUIC.GetQueryCondtion(this.TableAliaseName);

                //获取查询sql
                string querySQL = AUDataGridStyleUIC.DynamicSql(VoucherMainTableDefine, AUManageForm.MainBillTypeID, this.TableAliaseName, queryCondtion);

                // Rows are cleared before querying, so an empty result or an error leaves a blank
                // grid rather than stale data.
                this.FPMainVoucher.ActiveSheet.RowCount = 0;
                //查询数据
                DataTable srcTable = RPBaseManagerService.FindDataBySQL(querySQL);
                // With no rows, the user sees a message listing likely causes and the grid stays
                // empty.
                if (srcTable.Rows.Count == 0)
                {
                    this.ShowInformationMsg("没有查询到数据。" + "\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n" + "  1、没有业务数据；\r\n  2、查询条件过于严格。");
                    return;
                }
                this.QueryAndShowVoucher(this.FPMainVoucher, srcTable);
                // Focus and the first cell are set only if QueryAndShowVoucher actually added
                // rows.
                if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    this.FPMainVoucher.Focus();
                    this.FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user rather than rethrown.
                this.ShowErrorMsg("单据查询出现错误！", ex);
            }
        }

        /// <summary>
        /// 表单工具按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                AUManageForm.Cursor = Cursors.WaitCursor;
                // Only the help key 帮助 and Close are handled; any other tool key does nothing
                // here.
                switch (e.Tool.Key)
                {
                    case "帮助":
                        AUManageForm.ShowHelp();
                        break;
                    case "Close":
                        AUManageForm.Close();
                        break;


                }
            }
            catch 
            { 
            }
            finally
            {
                // Exceptions from the handlers are swallowed, and this resets the cursor whether
                // or not one occurred.
                AUManageForm.Cursor = Cursors.Default;
            }
        }
    }
}
