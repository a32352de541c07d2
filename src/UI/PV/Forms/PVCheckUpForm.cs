/*
 * Shows budget appropriation vouchers in a read-only spreadsheet for reconciliation against their
 * source documents, with toolbar actions to freeze rows and columns, export to Excel, show help
 * and close. On load it looks up the voucher type definition for MainBillTypeID and then that
 * voucher's main table definition, hands the table ID to RPManageDataGridStyleUIC to drive
 * fpMainSpread and the query panel, and sets the caption. Toolbar clicks are routed by tool key to
 * the action methods below. The data-center and voucher-manager service proxies are created on
 * first use and reused after that.
 */
using System;
using System.Windows.Forms;

using LANDANEX.RP.UI.PV.UIC;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.PV;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.FM.VMManager;
using LANDANEX.FM.VMManager.Model;
using LANDANEX.DC.Model.Table;
using LANDANEX.DC;

namespace LANDANEX.RP.UI.PV.Forms
{
    public partial class PVCheckUpForm : RPVoucherRootForm
    {
        #region 成员变量
        /// <summary>
        /// Created in PVCheckUpForm_Load with this form passed in, and exposed through the
        /// PVCheckUpUIC property.
        /// </summary>
        private PVCheckUpUIC mPVCheckUpUIC;
        /// <summary>
        /// Assigned only as the last step of a successful load, so RPManageService returns null
        /// before that point or if the load failed earlier.
        /// </summary>
        private IPVManageService pvManageService;
        private RPManageDataGridStyleUIC dataGridStyleUIC;
        private VmVoucherDefine voucherDefineInfo;
        private IDCService dcService;
        private IVMService vmService;
        private DicTable voucherMainTableDefine;
        #endregion

        /// <summary>
        /// Only builds the controls. All data-dependent setup waits for the Load event, when the
        /// inherited MainBillTypeID and MenuID are available.
        /// </summary>
        public PVCheckUpForm()
        {
            InitializeComponent();
        }

        #region 事件过程
        /// <summary>
        /// 加载窗体时执行的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PVCheckUpForm_Load(object sender, EventArgs e)
        {
            try
            {
                LoadToolBarButtons();
                mPVCheckUpUIC = new PVCheckUpUIC(this);
                pnlQueryStateType.Visible = true;
                optDoneVoucher.Visible = false;
                optUndoVoucher.Visible = false;

                // When MainBillTypeID is zero or less, or no definition is found, both definitions
                // stay null. The grid setup below then throws, the catch reports it, and the
                // remaining steps are skipped.
                if (this.MainBillTypeID > 0)
                {
                    this.VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.MainBillTypeID);
                    if (this.VoucherDefineInfo != null)
                        this.VoucherMainTableDefine = this.DCService.GetSingleTable(this.VoucherDefineInfo.VoucherMainTable);
                }
                //调用数据表格控制器
                this.QueryDataGridStyleUIC = new RPManageDataGridStyleUIC(this.fpMainSpread,
                    null, this.tlpQuery, this.VoucherMainTableDefine.TableID, this.MainBillTypeID, this.MenuID);
                // The caption is the voucher name and the name of this menu's item in the "MENU"
                // element, joined by a hyphen.
                this.Text = this.VoucherDefineInfo.VoucherName + "-" + this.DCService.GetSingleElementItem("MENU", this.MenuID).ElemnetItemName;
                this.sbState.Panels[0].Text = "操作状态：浏览";
                this.pvManageService = RPBOFactory.GetPVManageService();
            }
            catch (Exception ex)
            {
                // Any load failure is reported in a message box, and the form stays open in
                // whatever state it reached.
                MessageBoxEx.ShowEx(this, ex, Resource.ERROR_RP_10001, Resource.AppTitle, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 单击工具按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void utmMain_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            try
            {
                // The finally block restores the default cursor even when an action throws.
                this.Cursor = Cursors.WaitCursor;
                // Cases match the tool keys set in the designer. The print and preview tools are
                // disabled and hidden there, and their keys fall through to default here.
                switch (e.Tool.Key)
                {
                    //固定行列
                    case "固定行列":
                        FixRowAndColumn();
                        break;
                    //另存
                    case "另存":
                        SaveExcelFile();
                        break;
                    //帮助
                    case "帮助":
                        this.ShowHelp();
                        break;
                    //关闭
                    case "关闭":
                        this.Close();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the actions, including the wrapped Excel error, propagate to the
                // caller after the cursor is reset.
                throw ex;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region 属性定义

        internal PVCheckUpUIC PVCheckUpUIC
        {
            get { return mPVCheckUpUIC; }
        }

        /// <summary>
        /// 工具栏相关内容
        /// </summary>
        protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager UtmMain
        {
            get { return this.utmMain; }
        }

        /// <summary>
        /// 获取管理服务接口
        /// </summary>
        internal IRPManageService RPManageService
        {
            // Returns the PV service through its IRPManageService type.
            get { return this.pvManageService; }
        }

        /// <summary>
        /// 获取或设置查询数据表格的样式管理用户控件对象
        /// </summary>
        internal RPManageDataGridStyleUIC QueryDataGridStyleUIC
        {
            get
            {
                return this.dataGridStyleUIC;
            }
            set
            {
                this.dataGridStyleUIC = value;
            }
        }

        /// <summary>
        /// 获取或设置或设置凭证类型定义信息
        /// </summary>
        public VmVoucherDefine VoucherDefineInfo
        {
            get { return this.voucherDefineInfo; }
            set { this.voucherDefineInfo = value; }
        }


        /// <summary>
        /// 获取或设置凭证主表的表定义信息
        /// </summary>
        public DicTable VoucherMainTableDefine
        {
            get { return this.voucherMainTableDefine; }
            set { this.voucherMainTableDefine = value; }
        }


        /// <summary>
        /// 获取数据中心服务代理
        /// </summary>
        public IDCService DCService
        {
            get
            {
                // The proxy is created once on first access and cached in the field.
                if (this.dcService == null)
                    this.dcService = DCServiceFactory.GetDCService();
                return this.dcService;
            }
        }

        /// <summary>
        /// 获取凭证管理器中心服务代理
        /// </summary>
        public IVMService VMService
        {
            get
            {
                // The proxy is created once on first access and cached in the field.
                if (this.vmService == null)
                    this.vmService = VMServiceFactory.GetVMService();
                return this.vmService;
            }
        }
        #endregion

        #region 方法定义

        /// <summary>
        /// 保存数据为Excel文件
        /// </summary>
        private void SaveExcelFile()
        {
            try
            {
                // With no rows, the user gets a notice and no save dialog is shown.
                if (this.fpMainSpread.ActiveSheet.RowCount == 0)
                {
                    System.Windows.Forms.MessageBox.Show("无主单数据！", "提示");
                    return;
                }

                DialogResult result = saveFileDialogExel.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName = saveFileDialogExel.FileName;

                    // SaveAsViewed writes the sheet as it is currently displayed.
                    this.fpMainSpread.SaveExcel(fileName, FarPoint.Excel.ExcelSaveFlags.SaveAsViewed);
                }
            }
            catch (Exception ex)
            {

                // Rethrown as a plain Exception whose message is the prefix followed by the
                // original message.
                throw new Exception("另存为Excel文件出错！" + ex.Message);
            }
        }

        /// <summary>
        /// 固定行列功能
        /// </summary>
        protected void FixRowAndColumn()
        {
            if (this.fpMainSpread != null)
            {
                // Freezes everything left of and above the active cell. For example, an active
                // cell at zero-based row 3, column 2 freezes 2 columns and 3 rows, and a cell at
                // 0,0 clears both frozen counts.
                this.fpMainSpread.ActiveSheet.FrozenColumnCount = this.fpMainSpread.ActiveSheet.ActiveCell.Column.Index;
                this.fpMainSpread.ActiveSheet.FrozenRowCount = this.fpMainSpread.ActiveSheet.ActiveCell.Row.Index;
            }
        }
        #endregion

      
    }
}
