/*
 * Lets the user pick a pay account, derives the source special account whose account code matches
 * it, and lists that account's expenditure bills in a spread grid that has a check column. The
 * listed bills are those that passed a configured workflow action and are not yet flagged by the
 * print-flag item. On confirm, each checked row becomes a voucher model. The source bill is
 * flagged with the print-flag item, the vouchers are created, and a workflow action is run on the
 * new IDs, with commit or rollback on a DAL transaction. The constructor must parse the menu
 * parameter and build the grid helper before any query. After that, txtPayAccount.Tag and
 * txtSFAccount.Tag carry the selected item IDs between account selection, query building and model
 * conversion. Column 0 of the grid is the selection column, and code cells keep their raw values
 * in Tag.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using FarPoint.Win.Spread.CellType;


using LANDANEX.PT.FpSpeadControl;

using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

using LANDANEX.WF;
using LANDANEX.WF.Model;

using LANDANEX.CA;

using LANDANEX.DC;
using LANDANEX.DC.Model.Table;

using LANDANEX.VM;
using LANDANEX.VM.Model;

using LANDANEX.RP.DAL.PV;


namespace LANDANEX.RP.UI.PV.Forms
{
    /// <summary>
    /// 导入专户拨款通知单窗体
    /// </summary>
    public class ImportSFBillOutgoDataForm : LANDANEX.RP.UI.BasicForm.RPRootForm
    {
        #region 字段
        /// <summary>
        /// 来源单据的预算拨款凭证凭证定义ID_专户支出单的定义ID
        /// </summary>
        private int mSourceVoucherDefineID;

        /// <summary>
        /// 来源单据的预算拨款凭证工作流上一动作的描述ID
        /// </summary>
        private int mPreWFDescID;

        /// <summary>
        /// 表格控件UI控制对象
        /// </summary>
        private FpSpreadStyle mGridUIC;

        /// <summary>
        /// 批量预算拨款凭证管理的服务访问对象
        /// </summary>
        private RP.BLL.PV.IPVManageService pvManageService = null;
        #endregion

        #region 属性

        /// <summary>
        /// 来源单据的预算拨款凭证凭证定义ID
        /// </summary>
        private int SourceVoucherDefineID
        {
            // Set only in the constructor from the first part of the menu parameter; it selects
            // the voucher definition and is passed to FpSpreadStyle.
            get { return mSourceVoucherDefineID; }
        }

        /// <summary>
        /// 来源单据的预算拨款凭证工作流上一动作的描述ID
        /// </summary>
        private int PreWFDescID
        {
            // Set from the second part of the menu parameter; GenerateWhereConditionString wraps
            // it in a one-item list to build the workflow status filter.
            get { return mPreWFDescID; }
        }

        /// <summary>
        /// 表格控件UI控制对象
        /// </summary>
        private LANDANEX.PT.FpSpeadControl.FpSpreadStyle GridUIC
        {
            // Created in the constructor after the definitions are loaded; query building, column
            // lookup and the check column all depend on it, so it stays null if the constructor
            // returns early.
            get { return mGridUIC; }
        }

        /// <summary>
        /// 批量预算拨款凭证管理的服务访问对象
        /// </summary>
        internal RP.BLL.PV.IPVManageService PVManageService
        {
            // Assigned once in the constructor; SelectPayAccount reads the backing field directly,
            // while the other methods go through this property.
            get { return pvManageService; }
        }

        /// <summary>
        /// 工作流服务访问对象
        /// </summary>
        public IWFService WFService
        {
            get
            {
                // Created from the factory on first access and cached, so later reads reuse the
                // same service object.
                if (wfService == null)
                {
                    wfService = WFServiceFactory.GetWFService();
                }
                return wfService;
            }
        }
        private IWFService wfService;

        /// <summary>
        /// 国库基础数据服务访问对象
        /// </summary>
        public ICAService CAService
        {
            get
            {
                // Same lazy pattern as WFService: the factory is called only while the cached
                // field is null.
                if (caService == null)
                {
                    caService = CAServiceFactory.GetCAService();
                }
                return caService;
            }
        }
        private ICAService caService;

        /// <summary>
        /// 字典（数据仓库）服务访问对象
        /// </summary>
        public IDCService DCService
        {
            get
            {
                // Lazily created on first use; both the constructor and the print-flag lookups
                // rely on it.
                if (dcService == null)
                {
                    dcService = DCServiceFactory.GetDCService();
                }
                return dcService;
            }
        }
        private IDCService dcService;

        /// <summary>
        /// 凭证管理服务访问对象
        /// </summary>
        public IVMService VMService
        {
            get
            {
                // Lazily created; the constructor uses it to load the voucher definition by
                // SourceVoucherDefineID.
                if (vmService == null)
                {
                    vmService = VMServiceFactory.GetVMService();
                }

                return vmService;
            }
        }
        private IVMService vmService;

        /// <summary>
        /// 凭证主表定义
        /// </summary>
        public LANDANEX.DC.Model.Table.DicTable VoucherMainTableDefine
        {
            // Filled by the constructor from the definition's VoucherMainTable; its TableID feeds
            // FpSpreadStyle and the whole definition feeds DynamicSqlA.
            get { return voucherMainTableDefine; }
            set { voucherMainTableDefine = value; }
        }
        private DicTable voucherMainTableDefine;

        /// <summary>
        /// 凭证定义信息
        /// </summary>
        public LANDANEX.VM.Model.VmVoucherDefine VoucherDefineInfo
        {
            // Loaded by the constructor; stays null when no definition matches
            // SourceVoucherDefineID.
            get { return voucherDefineInfo; }
            set { voucherDefineInfo = value; }
        }
        private VmVoucherDefine voucherDefineInfo = null;

        /// <summary>
        /// 表格中表格中当前Sheet的数据表的数据源的表格别名
        /// </summary>
        private string TableAliaseName
        {
            // The same alias is passed to DynamicSqlA and prefixed to every column in the where
            // clause, so both parts of the query must use this one value.
            get { return "t"; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 有参构造函数
        /// </summary>
        /// <param name="sfSourceParameter">菜单参数Para3：专户拨款单凭证定义ID-工作流动作描述ID</param>
        /// <param name="menuID">菜单ID</param>
        public ImportSFBillOutgoDataForm(string sfSourceParameter, int menuID)
        {
            // Controls must exist before the parameter checks, since error paths show message
            // boxes owned by this form and later steps touch grdSource and datSFMakeDate.
            InitializeComponent();

            //解析参数
            if (string.IsNullOrEmpty(sfSourceParameter))
            {
                // On an empty parameter the form shows the error and queues Close through
                // BeginInvoke instead of closing inside the constructor; the constructor then
                // returns with mGridUIC unset.
                ShowErrorMsg("预算拨款凭证菜单的Para3参数未配置！请与系统管理员联系调整系统配置。");
                BeginInvoke(new CloseFormDelegate(()=> {Close();}));
                return;
            }

            //解析菜单参数Para3
            // 菜单参数Para3：专户拨款单凭证定义ID-重工作流内置动作描述ID
            string[] parameters = sfSourceParameter.Split('-');
            // The parameter must split on '-' into exactly two parts, e.g. "12-34" gives define ID
            // 12 and action description ID 34, while "12" or "12-34-5" are rejected; non-numeric
            // parts make Convert.ToInt32 throw, and that is not caught here.
            if (parameters.Length != 2)
            {
                ShowErrorMsg("预算拨款凭证菜单的Para3参数配置错误！请与系统管理员联系调整系统配置。");
                BeginInvoke(new CloseFormDelegate(() => { Close(); }));
                return;
            }
            //专户拨款单凭证定义ID
            this.mSourceVoucherDefineID = System.Convert.ToInt32(parameters[0]);
            //工作流的 预算拨款凭证 动作
            this.mPreWFDescID = System.Convert.ToInt32(parameters[1]);

            // MenuID is later used to find the workflow, to run the workflow action and to open
            // the pay account selection.
            this.MenuID = menuID;   // 预算拨款凭证 菜单ID

            //获得预算拨款凭证的凭证定义信息
            this.voucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.SourceVoucherDefineID); 
            // The main table definition is looked up only when a voucher definition was found.
            if (this.VoucherDefineInfo != null)
            {
                this.voucherMainTableDefine = 
                    this.DCService.GetSingleTable(this.VoucherDefineInfo.VoucherMainTable);
            }
            
            //批量预算拨款凭证管理的服务访问对象
            this.pvManageService = LANDANEX.RP.BLL.RPBOFactory.GetPVManageService();

            //表格控件UI控制
            mGridUIC = new FpSpreadStyle(this.grdSource, null, null, this.VoucherMainTableDefine.TableID, this.SourceVoucherDefineID, menuID);

            //设置Grid中第一列
            DealwithFirstColumn();

            //日期清空
            this.datSFMakeDate.Text = "";
        }
        #endregion

        #region 事件方法
        /// <summary>
        /// 工具栏工具项单击事件
        /// </summary>
        private void utmToolBar_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // The keys compared here must match the ButtonTool keys created in
            // InitializeComponent; any other key does nothing.
            switch (e.Tool.Key)
            {
                case "查询":
                    this.QuerySourceVoucher();
                    break;

                case "全选":
                    this.FPMainVoucher_SelectAll();
                    break;

                case "全清":
                    this.FPMainVoucher_ClearAll();
                    break;

                case "导出":
                    #region
                    try
                    {
                        // An empty grid stops the export before any file dialog is shown.
                        if (grdSource.ActiveSheet.RowCount == 0)
                        {
                            this.ShowExclamationMsg("没有专户支出数据！");
                            return;
                        }

                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.DefaultExt = "xls";
                        sfd.CheckPathExists = true;
                        sfd.Filter = "Excel 文件|*.xls";
                        sfd.Title = "导出";
                        if (sfd.ShowDialog(this) == DialogResult.OK)
                        {
                            string fileName = sfd.FileName;
                            // An existing file is overwritten only after the user confirms; the
                            // question defaults to No (Button2).
                            if (File.Exists(fileName))
                            {
                                if (this.ShowQuestionMsg("文件已经存在，继续导出将覆盖现有文件！\r\n\r\n继续导出吗？",
                                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    return;
                                }
                            }

                            // Writes the grid to Excel with its custom column headers and in its
                            // filtered view.
                            this.grdSource.SaveExcel(fileName,
                                FarPoint.Excel.ExcelSaveFlags.SaveCustomColumnHeaders | 
                                FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);

                            if (this.ShowQuestionMsg("导出操作已成功完成。是否打开导出目录？",
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                //定义一个System.Diagnostics.ProcessStartInfo的对象，并传参给Process.Start
                                ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                                // The "/select," argument makes Explorer open the folder with the
                                // exported file highlighted.
                                psi.Arguments = string.Format("/select, {0}", fileName);
                                psi.FileName = @"explorer.exe";//打开资源管理器
                                psi.WindowStyle = ProcessWindowStyle.Normal;
                                Process.Start(psi);

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures from the dialog, the Excel save or starting Explorer all end
                        // here with one error message.
                        this.ShowErrorMsg("导出数据时出现错误！", ex);
                    }
                    break;
                    #endregion
                case "确定":
                    // ImportData returns false after any validation stop or failure, so the form
                    // stays open; only a true result sets DialogResult.OK and closes.
                    if (!this.ImportData())
                        break;
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                    break;

                case "取消":
                    base.DialogResult = DialogResult.Cancel;
                    base.Close();
                    break;
            }
        }

        /// <summary>
        /// “选择付款账户”按钮的单击处理
        /// </summary>
        private void btnSelectPayAccount_Click(object sender, EventArgs e)
        {
            // Errors from the selection dialog or the account queries in SelectPayAccount are
            // shown with this fixed message.
            string errorMsg = "指定付款账户时出现错误！";
            try
            {
                SelectPayAccount();
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg(errorMsg, ex);
            }
        }

        #endregion

        #region 本窗口信息显示方法
        /// <summary>
        /// Each helper shows a MessageBoxEx owned by this form with Resource.AppTitle as caption.
        /// </summary>
        protected void ShowWarningMsg(string text)
        {
            MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        protected void ShowInformationMsg(string text)
        {
            MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected void ShowExclamationMsg(string text)
        {
            // Uses the same Warning icon as ShowWarningMsg.
            MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        protected void ShowErrorMsg(string text)
        {
            MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected void ShowErrorMsg(string text, Exception ex)
        {
            // Passes the exception itself to MessageBoxEx.ShowEx together with the text.
            MessageBoxEx.ShowEx(this, ex, text, Resource.AppTitle, MessageBoxIcon.Error);
        }

        protected DialogResult ShowQuestionMsg(string text)
        {
            // The overloads without a buttons argument use OKCancel; this form's own callers use
            // the YesNo overload and compare with DialogResult.Yes or No.
            return MessageBoxEx.Show(this, text, Resource.AppTitle,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        protected DialogResult ShowQuestionMsg(string text, MessageBoxDefaultButton defaultButton)
        {
            return MessageBoxEx.Show(this, text, Resource.AppTitle,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, defaultButton);
        }

        protected DialogResult ShowQuestionMsg(string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return MessageBoxEx.Show(this, text, Resource.AppTitle,
                buttons, MessageBoxIcon.Question, defaultButton);
        }

        protected DialogResult ShowQuestionMsg(string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            return MessageBoxEx.Show(this, text, Resource.AppTitle,
                buttons, icon, defaultButton);
        }
        #endregion

        #region 查询专户支出数据
        /// <summary>
        /// 查询专户支出数据
        /// </summary>
        private void QuerySourceVoucher()
        {
            try
            {
                // A null Tag means no pay account was chosen, or SelectPayAccount cleared it after
                // an empty selection.
                if (txtPayAccount.Tag == null)
                {
                    this.ShowInformationMsg("请选择付款账户后再查询。");
                    this.btnSelectPayAccount.Select();
                    return;
                }
                // SelectPayAccount leaves this Tag null when no bank account row has the pay
                // account's code, so no source account ID is available for the filter.
                if (txtSFAccount.Tag == null)
                {
                    this.ShowInformationMsg("系统无法根据付款账户查询到来源专户信息。\r\n\r\n" +
                        "请在国库付款账户中维护与来源专户相同的账户，以便系统能够根据付款账户查询到来源专户。");
                    this.btnSelectPayAccount.Select();
                    return;
                }

                // Rows are cleared before querying, so a failed query leaves an empty grid and not
                // stale rows.
                grdSource.ActiveSheet.RowCount = 0;  //清空历史记录
                
                //组织查询条件
                string whereString = GenerateWhereConditionString();

                //组织查询SQL语句
                string queryString = GridUIC.DynamicSqlA(
                    VoucherMainTableDefine, VoucherDefineInfo.VoucherID, this.TableAliaseName, whereString);

                //查询并显示到表格中
                QueryAndDisplaySourceVoucherData(this.grdSource, queryString, true);

                //查询结果默认情况下是不被选中状态的
                for (int i = 0; i < grdSource.ActiveSheet.RowCount; i++)
                {
                    //第0列为选中列
                    grdSource.ActiveSheet.Cells[i, 0].Value = false;
                }
            }
            catch (Exception e)
            {
                // Errors from building the condition, the query or the display, all rethrown by
                // those helpers, are shown here.
                this.ShowErrorMsg(Resource.ERROR_PV_61010, e);
            }

        }

        /// <summary>
        /// 组织数据查询条件
        /// </summary>
        /// <returns></returns>
        private string GenerateWhereConditionString()
        {
            try
            {
                // With source account item 5 and print-flag item 7, the result reads " WHERE
                // (t.BillID IN (<workflow subquery>)) AND t.SFACCID=5 AND t.SEQISHAVEPRINT!=7",
                // plus a MAKEDATE term when a date is set.
                StringBuilder sb = new StringBuilder(" WHERE ");
                //条件：专户支出单经过来源单据的预算拨款凭证工作流的某个动作处理
                List<int> preWFDescList = new List<int>();
                preWFDescList.Add(this.PreWFDescID); 
                // Yields either "t.BillID IN (...)" or "1=0"; the parentheses keep it a single
                // term in front of the ANDs.
                string tempString = this.GenerateWFCondition(preWFDescList, this.TableAliaseName);
                sb.Append(" (").Append(tempString).Append(")");

                //条件：来源专户
                int sfaccount = Convert.ToInt32(this.txtSFAccount.Tag);
                // The Tag holds the integer item ID that SelectPayAccount read from
                // t_dicbankaccount.
                sb.Append(" AND ").Append(this.TableAliaseName).Append(".SFACCID=").Append(sfaccount);

                //条件：凭证日期
                if (this.datSFMakeDate.Value.ToString().Length > 0)
                {
                    sb.Append(" AND ")
                        .Append(this.TableAliaseName).Append(".MAKEDATE='")
                        .Append(((DateTime)this.datSFMakeDate.Value).ToString("yyyy-MM-dd"))
                        .Append("'");
                }
                
                //条件：专户支出单未生成过预算拨款凭证（即：“打印标志=1”的专户支出单）
                ElementItem eiPrint = this.DCService.GetSingleElementItem("PRINTFLAG", "1");
                sb.Append(" AND ").Append(this.TableAliaseName).Append(".SEQISHAVEPRINT")
                    .Append("!=").Append(eiPrint.ElementItemID);

                return sb.ToString();
            }
            catch (Exception ex)
            {
                // Rethrown to QuerySourceVoucher, which shows the error.
                throw ex;
            }
        }

        /// <summary>
        /// 组织单据的工作流 状态条件 的查询SQL语句
        /// 查询足以包含单据的工作流只处于指定动作的状态的单据满足的条件
        /// 从而根据此条件去查询表中指定动作状态的单据
        /// </summary>
        /// <param name="preWFDescList">工作流处理动作描述列表</param>
        /// <param name="tableAliaseName">单据表的别名</param>
        /// <returns>工作流状态条件的查询SQL语句</returns>
        private string GenerateWFCondition(List<int> preWFDescList, string tableAliaseName)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                //条件：已经审核生效（即“已经经过一个非开始动作处理且当前没有动作或仅当前无动作或没有当前动作及当前动作处于活动状态的单据”）单据的ID
                string strWFComplete = this.WFService.FindCompleteVoucherByWFDescSQL(preWFDescList);
                if (strWFComplete.Length == 0) //没有符合WFDescID的单据状态的记录
                {
                    // "1=0" makes the whole where clause false, so the query returns no rows and
                    // the user sees the "no data" message.
                    sb.Append("1=0");
                }
                else
                {
                    sb.Append(tableAliaseName).Append(".BillID").Append(" IN (")
                        .Append(strWFComplete).Append(")");
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据查询条件查询并显示到表格
        /// </summary>
        /// <param name="dataGrid">表格</param>
        /// <param name="queryString">查询语句</param>
        /// <param name="clearData">是否清空原有值：true = 清空  false = 不清空</param>
        private void QueryAndDisplaySourceVoucherData(FarPoint.Win.Spread.FpSpread dataGrid, string queryString, bool clearData)
        {
            try
            {
                #region 查询数据集，得到待显示到表格的数据集
                // On an empty result the rows are cleared and a hint is shown; the grid's Tag
                // keeps whatever the previous successful query stored.
                DataTable dt = this.PVManageService.FindDataBySQL(queryString);
                if (dt.Rows.Count == 0) //查询不到记录，提示错误
                {
                    GridUIC.ClearActiveSheetRow(grdSource);
                    ShowInformationMsg("没有查询到数据。\r\n\r\n" +
                        "以下几种情况可能导致查询不到数据：\t\t\r\n" +
                        "  1、没有业务数据；\r\n" +
                        "  2、查询条件过于严格；\r\n" +
                        "  3、没有数据权限；\t\n" +
                        "  4、专户支出单已经生成了预算拨款凭证。");
                    return;
                }

                //将查询得到的数据集赋给表格的Tag属性
                dataGrid.Tag = dt;
                #endregion

                #region 预算拨款凭证附加列（明细从表列/累计列）的列序号数组，与来源单据查询值对应关系
                // One row per grid column: slot 0 is the result column giving the cell text and
                // slot 1 is the result column giving the raw value for the cell Tag, where -1
                // means none; row 0, the check column, is never filled or read.
                int[,] needColNoArray = new int[dataGrid.ActiveSheet.ColumnCount, 2];
                //附加列：对列数组赋值
                ColumnInfo tempColumnInfo = null;
                for (int i = 1; i < dataGrid.ActiveSheet.ColumnCount; i++)
                {
                    // Each header cell's Tag carries the ColumnInfo describing which main table or
                    // detail column the grid column shows.
                    tempColumnInfo = (ColumnInfo)dataGrid.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                    if (tempColumnInfo != null)
                    {
                        if (tempColumnInfo.DicColumn != null)  //该附加列为 主表列
                        {
                            // Main table columns without a source element, or with code format
                            // "####", map to one result column by name, e.g. AMT reads text from
                            // "AMT" and stores no Tag.
                            if (string.IsNullOrEmpty(tempColumnInfo.DicColumn.SourceElement)
                                || tempColumnInfo.DicColumn.CodeFormat == "####")  //该列包含的要素为null，哑列<sourceElement为 sql语句决定>
                                //codeFormat=4个#的为数字列，表里没有动态生成的同名列
                            {
                                needColNoArray[i, 0] = dt.Columns.IndexOf(tempColumnInfo.DicColumn.ColumnCode);
                                needColNoArray[i, 1] = -1;
                            }
                            else     //CODE(实际列名)和CODE_ITEM(生成列名)组成的一对列
                            {
                                // Code columns are paired: for BDGAGENCY the text comes from
                                // "BDGAGENCY_1" and the raw value from "BDGAGENCY_2"; IndexOf
                                // gives -1 when a name is missing, so that part is skipped.
                                needColNoArray[i, 0] = dt.Columns.IndexOf(tempColumnInfo.DicColumn.ColumnCode + "_1");
                                needColNoArray[i, 1] = dt.Columns.IndexOf(tempColumnInfo.DicColumn.ColumnCode + "_2");
                            }
                        }
                        else  //该附加列为从表列
                        {
                            // Detail columns are chosen by presence: if the result has a column
                            // named FColCode it is used alone, otherwise the _1/_2 pair is looked
                            // up.
                            if (dt.Columns.Contains(tempColumnInfo.VmDetailCfg.FColCode))  
                                //该列为SOURCEELEMENT中为null的哑列或数值列
                            {
                                needColNoArray[i, 0] = dt.Columns.IndexOf(tempColumnInfo.VmDetailCfg.FColCode);
                                needColNoArray[i, 1] = -1;
                            }
                            else  //CODE(实际列名)和CODE_ITEM(生成列名)组成的一对列
                            {
                                needColNoArray[i, 0] = dt.Columns.IndexOf(tempColumnInfo.VmDetailCfg.FColCode + "_1");
                                needColNoArray[i, 1] = dt.Columns.IndexOf(tempColumnInfo.VmDetailCfg.FColCode + "_2");
                            }
                        }
                    }
                    else //从表附加列<非业务表列，与列序号数组dataGrid中的附加列对应分配空间，需要为它对空列数组赋值（防止其引用列序号数组越界）>
                    {
                        // Columns without ColumnInfo get -1 in both slots so the copy loop skips
                        // them.
                        needColNoArray[i, 0] = -1;
                        needColNoArray[i, 1] = -1;
                    }
                }
                #endregion

                #region 将查询出来的数据集中的数据Copy（显示）到表格dataGrid的数据表中
                int oldCount = 0;
                //设置表格的行数为0，初始化表格，以便装入新数据
                GridUIC.ClearActiveSheetRow(dataGrid);
                dataGrid.ActiveSheet.RowCount = dt.Rows.Count;  //重新设置表格的行数，使其等于查询得到的数据集中的行数

                oldCount = 0;  //历史数据清空，故赋值为0

                string colValue = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 1; j < dataGrid.ActiveSheet.ColumnCount; j++)
                    {
                        //该列为显示数据的列：该显示数据只不过要么不带有动态生成的列要么自身就是一个单独的静态列
                        if (needColNoArray[j, 0] != -1)   
                        {
                            colValue = dt.Rows[i][needColNoArray[j, 0]].ToString();
                            // A value of exactly "[]" is not written, so that cell keeps the empty
                            // text left by the clear.
                            if (colValue != "[]")
                            {
                                dataGrid.ActiveSheet.Cells[oldCount + i, j].Text = colValue;
                            }
                        }

                        //该列为原始值的列
                        if (needColNoArray[j, 1] != -1)
                        {
                            // The raw value stored in Tag is what GetTagIntValue later converts
                            // when building voucher models.
                            dataGrid.ActiveSheet.Cells[oldCount + i, j].Tag = dt.Rows[i][needColNoArray[j, 1]]; //如果是来自于代码参照则需要用来存储值
                        }
                    }
                }
                #endregion

                dataGrid.Focus();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 导入数据
        /// <summary>
        /// 导入数据
        /// </summary>
        private bool ImportData()
        {
            try
            {
                // Guards against importing before a query or after an empty one.
                if (grdSource.ActiveSheet.RowCount == 0)
                {
                    this.ShowInformationMsg("没有来源数据。");
                    return false;
                }

                List<int> rowIndexList = new List<int>();
                for (int i = 0; i < grdSource.ActiveSheet.RowCount; i++)
                {
                    // Column 0 holds the check state; a null value converts to false, so unset
                    // rows count as unchecked.
                    if (Convert.ToBoolean(grdSource.ActiveSheet.Cells[i, 0].Value))
                    {
                        rowIndexList.Add(i);
                    }
                }
                if (rowIndexList.Count == 0)
                {
                    ShowInformationMsg("请选择专户拨款单数据。");
                    return false;
                }

                //读取并启动 工作流
                WFDesc wfDesc = this.WFService.FindWFDescByID(this.WFService.FindWFDescByMenu(base.MenuID));
                List<WFActionDesc> wfActionDesc = this.WFService.FindActionDescByWFDesc(wfDesc.WFDescID);
                WFActionDesc firstAction = null;
                for (int i = 0; i < wfActionDesc.Count; i++)
                {
                    if (wfActionDesc[i].Type == 2) //开始动作
                    {
                        firstAction = wfActionDesc[i];
                        break;
                    }
                }
                // Without a start action the import stops before any data is written.
                if (firstAction == null)
                {
                    ShowInformationMsg("系统查询不到预算拨款凭证工作流的开始动作，请联系管理员调整系统配置。");
                    return false;
                }

                //执行数据导入操作
                RP.IDAL.PV.IPVVoucherDAL voucherDAL = RP.DAL.RPDAOFactory.GetPVVoucherDAL();
                // The transaction is begun here and committed or rolled back on this same DAL
                // object in every path below.
                voucherDAL.BeginTransaction();
                try
                {
                    //保存来源单据数据
                    string errMsg = "";
                    // DoSaveBussnessData reports failure only through errMsg; a non-empty message
                    // rolls back and shows the error.
                    List<int> newBillIdList = this.DoSaveBussnessData(
                        this.grdSource.ActiveSheet, rowIndexList, ref errMsg);
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        ShowErrorMsg("将数据保存到预算拨款凭证业务表时出现错误！\r\n错误信息：" + errMsg);
                        voucherDAL.RollbackTranction();
                        return false;
                    }

                    //执行 预算拨款凭证 工作流的创建动作
                    bool success = false;
                    errMsg = "";
                    // Runs action description 366 on the new voucher IDs; a false success is
                    // turned into an exception so the catch below rolls back.
                    DoWFAction(newBillIdList, 366, out success, out errMsg);
                    if (!success)
                        throw new ApplicationException(errMsg);

                    //提交事物 
                    voucherDAL.CommitTranction();
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception after BeginTransaction, including a missing pay account row
                    // from GetPVModel, rolls back and shows its message.
                    voucherDAL.RollbackTranction();

                    this.ShowErrorMsg("导入数据时出现错误！错误信息：" + ex.Message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Catches errors raised before the transaction starts, such as the workflow
                // lookups.
                this.ShowErrorMsg(Resource.ERROR_PV_61010, ex);
            }
            return false;
        }
        #endregion

        #region 全选，全清
        /// <summary>
        /// 全选
        /// </summary>
        public void FPMainVoucher_SelectAll()
        {
            try
            {
                // Checks the selection column of every row currently in the grid.
                for (int i = 0; i < grdSource.ActiveSheet.RowCount; i++)
                {
                    grdSource.ActiveSheet.Cells[i, 0].Value = true;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 全清
        /// </summary>
        public void FPMainVoucher_ClearAll()
        {
            try
            {
                try
                {
                    // Unchecks the selection column of every row currently in the grid.
                    for (int i = 0; i < grdSource.ActiveSheet.RowCount; i++)
                    {
                        grdSource.ActiveSheet.Cells[i, 0].Value = false;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 选择付款账户
        /// <summary>
        /// 选择付款账户
        /// </summary>
        private void SelectPayAccount()
        {
            // Shows the element selection for "LIQUBANK" for the current user and menu; an item ID
            // of zero or less is treated as no selection.
            ElementItem eiForm = LANDANEX.PT.DC.PTElement.GetSingleElementItemByForm(
                "LIQUBANK",
                LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, this.MenuID, -1);

            if (eiForm.ElementItemID <= 0)
            {
                // Only the pay account is cleared here; txtSFAccount keeps its previous value, but
                // QuerySourceVoucher stops on the null pay account Tag first.
                this.txtPayAccount.Text = "";
                this.txtPayAccount.Tag = null;
                return;
            }

            // Two separate queries read the account number and display name of the chosen item,
            // shown as "[number]name".
            string sql = string.Format("select distinct t.liquaccount from {0}t_dicbaseliqubank t where t.itemid={1}",
                this.pvManageService.Schema, eiForm.ElementItemID);
            string payAccountCode = this.pvManageService.FindStringBySQL(sql);
            sql = string.Format("select distinct t.LIQUDISPNAME from {0}t_dicbaseliqubank t where t.itemid={1}",
                this.pvManageService.Schema, eiForm.ElementItemID);
            string payAccountName = this.pvManageService.FindStringBySQL(sql);
            
            this.txtPayAccount.Text = "[" + payAccountCode + "]" + payAccountName;
            this.txtPayAccount.Tag = eiForm.ElementItemID;

            // Single quotes are doubled before the code goes into SQL string literals, and a null
            // code becomes an empty string.
            string safeAccountCode = (payAccountCode ?? "").Replace("'", "''");
            sql = string.Format("select count(0) from {0}t_dicbankaccount t where t.accountcode='{1}'",
                this.pvManageService.Schema, safeAccountCode);
            // The source account is the bank account whose account code equals the pay account
            // number; when one exists its name and item ID are stored, otherwise both fields are
            // cleared.
            if (this.pvManageService.FindIntBySQL(sql) > 0)
            {
                sql = string.Format("select t.ACCOUNTNAME from {0}t_dicbankaccount t where t.accountcode='{1}'",
                    this.pvManageService.Schema, safeAccountCode);
                string sfAccountName = this.pvManageService.FindStringBySQL(sql);
                this.txtSFAccount.Text = "[" + payAccountCode + "]" + sfAccountName;
                
                sql = string.Format("select t.itemid from {0}t_dicbankaccount t where t.accountcode='{1}'",
                    this.pvManageService.Schema, safeAccountCode);
                // This item ID becomes the SFACCID filter in GenerateWhereConditionString.
                this.txtSFAccount.Tag = this.pvManageService.FindIntBySQL(sql);
            }
            else
            {
                this.txtSFAccount.Text = "";
                this.txtSFAccount.Tag = null;
            }
        }
        #endregion

        #region 预算拨款凭证方法

        #region 处理表格第一列
        /// <summary>
        /// 处理表格第一列
        /// </summary>
        private void DealwithFirstColumn()
        {
            try
            {
                //第一列选中状态列的样式固定
                GridUIC.SetCheckCellType(this.grdSource, 0);

                this.grdSource.ActiveSheet.Columns[0].Visible = true;  //第0列为选中列
                // Fixed at 40 pixels and forced visible.
                this.grdSource.ActiveSheet.Columns[0].Width = 40;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        /// <summary>
        /// 保存业务数据
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="rowIndexList"></param>
        /// <param name="errMsg"></param>
        /// <returns>被选中行的业务表的ID列表</returns>
        private List<int> DoSaveBussnessData(FarPoint.Win.Spread.SheetView sheet, List<int> rowIndexList, ref string errMsg)
        {
            List<RP.Model.PV.PVVoucherModel> pvList = new List<RP.Model.PV.PVVoucherModel>();
            string sql = "";


            //来源专户的付款户和付款账户、制单日期等在单据信息导入后学要回写到专户拨款单中以表识该单已经生成过预算拨款凭证
            ElementItem eiPrint = this.DCService.GetSingleElementItem("PRINTFLAG", "1");
            for (int i = 0; i < rowIndexList.Count; i++)
            {
                // One model is added per iteration before it is used, so pvList[i] always belongs
                // to rowIndexList[i].
                pvList.Add(GetPVModel(grdSource.ActiveSheet, rowIndexList[i]));

                sql = string.Format("update {0}t_sfbill t set t.SEQISHAVEPRINT={1} where t.billseq={2}",
                    this.PVManageService.Schema, eiPrint.ElementItemID, pvList[i].N01);
                // Each source bill is flagged by its billseq, taken from the model's N01, before
                // CreatePV runs.
                this.PVManageService.ExecuteSQL(sql);
            }



            //值保存
            this.PVManageService.CreatePV(pvList, ref errMsg);

            //获取ID
            List<int> newPayIdList = new List<int>();
            for (int i = 0; i < pvList.Count; i++)
            {
                // The returned IDs are read from each model's TARGPAYID after CreatePV, in the
                // same order as the selected rows.
                newPayIdList.Add(pvList[i].TARGPAYID);
            }

            return newPayIdList;
        }

        /// <summary>
        /// 转换为Model类型
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="rowIndex"></param>
        private RP.Model.PV.PVVoucherModel GetPVModel(FarPoint.Win.Spread.SheetView sheet, int rowIndex)
        {
            RP.Model.PV.PVVoucherModel pvModel = new RP.Model.PV.PVVoucherModel();

            //预算部门
            int colIndex = GridUIC.GetFieldVColNo(1, "BDGSECTOR");  //1：专户支出单的预算拨款凭证显示从表的定义ID
            if (colIndex != -1)
                pvModel.BDGSECTOR = GetTagIntValue(sheet, rowIndex, colIndex);

            //预算单位
            colIndex = GridUIC.GetFieldVColNo(1, "BDGAGENCY");
            if (colIndex != -1)
                pvModel.BDGAGENCY = GetTagIntValue(sheet, rowIndex, colIndex);

            //资金性质
            colIndex = GridUIC.GetFieldVColNo(1, "FUNDTYPE");
            if (colIndex != -1)
                pvModel.FUNDTYPE = GetTagIntValue(sheet, rowIndex, colIndex);

            //功能分类
            colIndex = GridUIC.GetFieldVColNo(1, "EXPFUNC");
            if (colIndex != -1)
                pvModel.EXPFUNC = GetTagIntValue(sheet, rowIndex, colIndex);

            //支出经济分类
            colIndex = GridUIC.GetFieldVColNo(1, "EXPECONOMIC");
            if (colIndex != -1)
                pvModel.EXPECONOMIC = GetTagIntValue(sheet, rowIndex, colIndex);

            //预算年度
            colIndex = GridUIC.GetFieldVColNo(1, "BDGYEAR");
            if (colIndex != -1)
                pvModel.BDGYEAR = GetCellTextValue(sheet, rowIndex, colIndex);

            //金额
            colIndex = GridUIC.GetFieldVColNo(1, "AMT");
            if (colIndex != -1)
                pvModel.AMT = GetCellDecimalValue(sheet, rowIndex, colIndex);

            //收款人名称
            colIndex = GridUIC.GetFieldVColNo(1, "RECINAME");
            if (colIndex != -1)
                pvModel.RECINAME = GetCellTextValue(sheet, rowIndex, colIndex);

            //收款人账户Id
            pvModel.RECIACCOUNTID = -1;

            //收款人账户
            colIndex = GridUIC.GetFieldVColNo(1, "RECIACCOUNT");
            if (colIndex != -1)
                pvModel.RECIACCOUNT = GetCellTextValue(sheet, rowIndex, colIndex);

            //收款行名称
            colIndex = GridUIC.GetFieldVColNo(1, "RECIBANKNAME");
            if (colIndex != -1)
                pvModel.RECIBANKNAME = GetCellTextValue(sheet, rowIndex, colIndex);

            //收款行行号
            colIndex = GridUIC.GetFieldVColNo(1, "RECIBANKNO");
            if (colIndex != -1)
                pvModel.RECIBANKNO = GetCellTextValue(sheet, rowIndex, colIndex);

            //本单的付款账户 
            int payAccount = Convert.ToInt32(this.txtPayAccount.Tag);
            string sqlPay = string.Format(
                "SELECT * FROM {0}t_dicbaseliqubank WHERE ITEMID={1}",
                Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, payAccount);
            DataTable dtPay = PVManageService.FindDataBySQL(sqlPay);
            if (dtPay.Rows.Count == 0)
            {
                throw new ApplicationException("保存预算拨款凭证记录时，无法找到付款账户信息。");
            }
			
            //付款户
            pvModel.PAYNAME = dtPay.Rows[0]["ITEMCODE"].ToString();

            //付款行名称
            pvModel.PAYBANKNAME = dtPay.Rows[0]["LIQUBANKNAME"].ToString();

            //付款行行号
            pvModel.PAYBANKNO = dtPay.Rows[0]["LIQUBANKCODE"].ToString();

            //付款账户
            pvModel.PAYACCOUNT = dtPay.Rows[0]["LIQUACCOUNT"].ToString();

            //用途
            colIndex = GridUIC.GetFieldVColNo(1, "DIGEST");
            if (colIndex != -1)
                pvModel.DIGEST = GetCellTextValue(sheet, rowIndex, colIndex);

            //填报时间
            colIndex = GridUIC.GetFieldVColNo(1, "MAKEDATE");
            // The grid's MAKEDATE text becomes FILLDATE and its MAKEPER text becomes FILLPERSON.
            if (colIndex != -1)
                pvModel.FILLDATE = GetCellTextValue(sheet, rowIndex, colIndex);

            //填报人
            colIndex = GridUIC.GetFieldVColNo(1, "MAKEPER");
            if (colIndex != -1)
                pvModel.FILLPERSON = GetCellTextValue(sheet, rowIndex, colIndex);

            //单据生成类别
            pvModel.BILLGENTYPE = "6";

            //项目名称
            colIndex = GridUIC.GetFieldVColNo(1, "PROGRAMNAME");
            if (colIndex != -1)
                pvModel.PROGRAMNAME = GetCellTextValue(sheet, rowIndex, colIndex);

            //业务表ID：因为业务表ID就是单据序号=业务表ID，所以此处无需赋值
            //凭证主表ID：因为凭证主表ID就是单据序号=凭证主表ID，所以此处无需赋值

            //单据序号：业务表ID从1开始，且必须赋值
            colIndex = GridUIC.GetFieldVColNo(1, "BILLSEQ");
            // BILLSEQ is read with no -1 check, so the column must exist and hold an integer; the
            // parsed number goes to N01 and keys the flag update on the source bill.
            pvModel.N01 = Convert.ToInt32(grdSource.ActiveSheet.Cells[rowIndex, colIndex].Text);

            //部分要素
            colIndex = GridUIC.GetFieldVColNo(1, "E01");
            // E01 to E10 are code fields read from cell Tags, and T01 to T10 below are read from
            // cell text.
            if (colIndex != -1)
                pvModel.E01 = GetTagIntValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "E02");
            if (colIndex != -1)
                pvModel.E02 = GetTagIntValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "E03");
            if (colIndex != -1)
                pvModel.E03 = GetTagIntValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "E04");
            if (colIndex != -1)
                pvModel.E04 = GetTagIntValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "E05");
            if (colIndex != -1)
                pvModel.E05 = GetTagIntValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "E06");
            if (colIndex != -1)
                pvModel.E06 = GetTagIntValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "E07");
            if (colIndex != -1)
                pvModel.E07 = GetTagIntValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "E08");
            if (colIndex != -1)
                pvModel.E08 = GetTagIntValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "E09");
            if (colIndex != -1)
                pvModel.E09 = GetTagIntValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "E10");
            if (colIndex != -1)
                pvModel.E10 = GetTagIntValue(sheet, rowIndex, colIndex);

            //摘要
            colIndex = GridUIC.GetFieldVColNo(1, "T01");
            if (colIndex != -1)
                pvModel.T01 = GetCellTextValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "T02");
            if (colIndex != -1)
                pvModel.T02 = GetCellTextValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "T03");
            if (colIndex != -1)
                pvModel.T03 = GetCellTextValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "T04");
            if (colIndex != -1)
                pvModel.T04 = GetCellTextValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "T05");
            if (colIndex != -1)
                pvModel.T05 = GetCellTextValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "T06");
            if (colIndex != -1)
                pvModel.T06 = GetCellTextValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "T07");
            if (colIndex != -1)
                pvModel.T07 = GetCellTextValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "T08");
            if (colIndex != -1)
                pvModel.T08 = GetCellTextValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "T09");
            if (colIndex != -1)
                pvModel.T09 = GetCellTextValue(sheet, rowIndex, colIndex);
            colIndex = GridUIC.GetFieldVColNo(1, "T10");
            if (colIndex != -1)
                pvModel.T10 = GetCellTextValue(sheet, rowIndex, colIndex);

            return pvModel;
        }

        #region 获取单元格值
        /// <summary>
        /// 获取具有Tag的值
        /// </summary>
        /// <param name="sheet">Sheet</param>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        private int GetTagIntValue(FarPoint.Win.Spread.SheetView sheet, int row, int col)
        {
            // Returns -1 for a missing row or column or a null Tag; otherwise the Tag is
            // converted, e.g. a stored value 15 gives 15.
            if (col == -1 || row == -1)
                return -1;
            if (sheet.Cells[row, col].Tag == null)
                return -1;
            return Convert.ToInt32(sheet.Cells[row, col].Tag);
        }

        /// <summary>
        /// 获取文本值
        /// </summary>
        /// <param name="sheet">Sheet</param>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        private string GetCellTextValue(FarPoint.Win.Spread.SheetView sheet, int row, int col)
        {
            // Returns an empty string when the row or column index is -1, otherwise the cell's
            // displayed text.
            if (col == -1 || row == -1)
                return "";
            return sheet.Cells[row, col].Text ;
        }

        /// <summary>
        /// 获取Decimal格式的值
        /// </summary>
        /// <param name="sheet">Sheet</param>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        private decimal GetCellDecimalValue(FarPoint.Win.Spread.SheetView sheet, int row, int col)
        {
            // Returns 0 for a missing column or empty text; otherwise the text is parsed, e.g.
            // "1234.50" gives 1234.50, and non-numeric text throws.
            if (col == -1 || row == -1)
                return 0;
            if (string.IsNullOrEmpty(sheet.Cells[row, col].Text))
                return 0; ;
            return Convert.ToDecimal(sheet.Cells[row, col].Text);
        }
        #endregion

        /// <summary>
        /// 执行工作流动作
        /// </summary>
        /// <param name="billIds">单据的ID</param>
        /// <param name="actionDescID">工作流的某个动作ID</param>
        /// <returns>新单据的ID列表</returns>
        protected List<int> DoWFAction(List<int> billIds, int actionDescID, out bool success, out string errMsg)
        {
            try
            {
                // Forwards the bill IDs with this form's menu ID and the current user ID; success
                // and errMsg come straight from the workflow service.
                return this.WFService.DoWFAction(billIds, base.MenuID, 
                    LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, actionDescID, out success, out errMsg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 释放组件占用的资源
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container, which owns the toolbar manager and image list,
            // before the base form's cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmToolBar;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// Column 0 is the check column; the remaining columns are defined by FpSpreadStyle and
        /// filled by QueryAndDisplaySourceVoucherData.
        /// </summary>
        internal FarPoint.Win.Spread.FpSpread grdSource;
        internal FarPoint.Win.Spread.SheetView grdSource_Sheet1;
        private Infragistics.Win.Misc.UltraGroupBox grpSelectSFAccount;
        private System.Windows.Forms.Label lblSFFillDate;
        private System.Windows.Forms.Label lblSFAccount;
        private System.Windows.Forms.Label lblPayAccount;
        private System.Windows.Forms.Panel pnlCtrl;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        /// <summary>
        /// Its Tag holds the source bank account item ID set by SelectPayAccount, or null.
        /// </summary>
        private System.Windows.Forms.TextBox txtSFAccount;
        /// <summary>
        /// Its value decides whether GenerateWhereConditionString adds a MAKEDATE condition.
        /// </summary>
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo datSFMakeDate;
        private System.Windows.Forms.Button btnSelectPayAccount;
        /// <summary>
        /// Its Tag holds the chosen liquidation bank item ID, read by QuerySourceVoucher and
        /// GetPVModel.
        /// </summary>
        private System.Windows.Forms.TextBox txtPayAccount;

        /// <summary>
        /// Builds the toolbar with six buttons whose keys match the switch in utmToolBar_ToolClick,
        /// lays out the grid and both condition groups, and wires ToolClick and the pay account
        /// button's Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("查询");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("确定");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("全选");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("全清");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("导出");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("取消");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("查询");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("全选");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("全清");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("导出");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("确定");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("取消");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSFBillOutgoDataForm));
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            this.utmToolBar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this._RPRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.grdSource = new FarPoint.Win.Spread.FpSpread();
            this.grdSource_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpSelectSFAccount = new Infragistics.Win.Misc.UltraGroupBox();
            this.datSFMakeDate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            this.txtSFAccount = new System.Windows.Forms.TextBox();
            this.lblSFFillDate = new System.Windows.Forms.Label();
            this.lblSFAccount = new System.Windows.Forms.Label();
            this.lblPayAccount = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnSelectPayAccount = new System.Windows.Forms.Button();
            this.txtPayAccount = new System.Windows.Forms.TextBox();
            this.pnlCtrl = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSource_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectSFAccount)).BeginInit();
            this.grpSelectSFAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datSFMakeDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.pnlCtrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // utmToolBar
            // 
            this.utmToolBar.DesignerFlags = 1;
            this.utmToolBar.DockWithinContainer = this;
            this.utmToolBar.ImageListLarge = this.imageList;
            this.utmToolBar.ImageListSmall = this.imageList;
            this.utmToolBar.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
            ultraToolbar1.Text = "工具栏";
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            this.utmToolBar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = 3;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool7.SharedProps.Caption = "查询";
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool7.SharedProps.ToolTipText = "查询专户支出数据";
            appearance2.Image = 4;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool8.SharedProps.Caption = "全选";
            buttonTool8.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool8.SharedProps.ToolTipText = "全部选中";
            appearance3.Image = 5;
            buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool9.SharedProps.Caption = "全清";
            buttonTool9.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool9.SharedProps.ToolTipText = "取消全部选中";
            appearance4.Image = 2;
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool10.SharedProps.Caption = "导出";
            buttonTool10.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool10.SharedProps.ToolTipText = "导出到Excel文件";
            appearance5.Image = 1;
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool11.SharedProps.Caption = "确定";
            buttonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool11.SharedProps.ToolTipText = "导入专户支出数据并关闭当前窗口";
            appearance6.Image = 0;
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool12.SharedProps.Caption = "取消";
            buttonTool12.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool12.SharedProps.ToolTipText = "取消导入操作并关闭当前窗口";
            this.utmToolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12});
            this.utmToolBar.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utmToolBar_ToolClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "cancel_16.ico");
            this.imageList.Images.SetKeyName(1, "confirm_16.ico");
            this.imageList.Images.SetKeyName(2, "SaveAs.ico");
            this.imageList.Images.SetKeyName(3, "search_16.ico");
            this.imageList.Images.SetKeyName(4, "ADD_16.ICO");
            this.imageList.Images.SetKeyName(5, "UNDO_16.ICO");
            // 
            // _RPRootForm_Toolbars_Dock_Area_Left
            // 
            this._RPRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._RPRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 43);
            this._RPRootForm_Toolbars_Dock_Area_Left.Name = "_RPRootForm_Toolbars_Dock_Area_Left";
            this._RPRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 521);
            this._RPRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmToolBar;
            // 
            // _RPRootForm_Toolbars_Dock_Area_Right
            // 
            this._RPRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._RPRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(784, 43);
            this._RPRootForm_Toolbars_Dock_Area_Right.Name = "_RPRootForm_Toolbars_Dock_Area_Right";
            this._RPRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 521);
            this._RPRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmToolBar;
            // 
            // _RPRootForm_Toolbars_Dock_Area_Top
            // 
            this._RPRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._RPRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._RPRootForm_Toolbars_Dock_Area_Top.Name = "_RPRootForm_Toolbars_Dock_Area_Top";
            this._RPRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(784, 43);
            this._RPRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmToolBar;
            // 
            // _RPRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._RPRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 564);
            this._RPRootForm_Toolbars_Dock_Area_Bottom.Name = "_RPRootForm_Toolbars_Dock_Area_Bottom";
            this._RPRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(784, 0);
            this._RPRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmToolBar;
            // 
            // grdSource
            // 
            this.grdSource.AccessibleDescription = "grdAccount, Sheet1, Row 0, Column 0, ";
            this.grdSource.BackColor = System.Drawing.SystemColors.Control;
            this.grdSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSource.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.grdSource.Location = new System.Drawing.Point(0, 99);
            this.grdSource.Name = "grdSource";
            this.grdSource.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grdSource.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdSource_Sheet1});
            this.grdSource.Size = new System.Drawing.Size(784, 465);
            this.grdSource.TabIndex = 1;
            this.grdSource.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // grdSource_Sheet1
            // 
            this.grdSource_Sheet1.Reset();
            this.grdSource_Sheet1.SheetName = "Sheet1";
            this.grdSource_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdSource_Sheet1.ColumnCount = 1;
            this.grdSource_Sheet1.RowCount = 2;
            this.grdSource_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.grdSource_Sheet1.ColumnHeader.Cells.Get(0, 0).Value = "a";
            this.grdSource_Sheet1.Columns.Get(0).Label = "a";
            this.grdSource_Sheet1.Columns.Get(0).Locked = true;
            this.grdSource_Sheet1.DataAutoHeadings = false;
            this.grdSource_Sheet1.OperationMode = FarPoint.Win.Spread.OperationMode.RowMode;
            this.grdSource_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.grdSource_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // grpSelectSFAccount
            // 
            this.grpSelectSFAccount.Controls.Add(this.datSFMakeDate);
            this.grpSelectSFAccount.Controls.Add(this.txtSFAccount);
            this.grpSelectSFAccount.Controls.Add(this.lblSFFillDate);
            this.grpSelectSFAccount.Controls.Add(this.lblSFAccount);
            this.grpSelectSFAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSelectSFAccount.Location = new System.Drawing.Point(323, 0);
            this.grpSelectSFAccount.Name = "grpSelectSFAccount";
            this.grpSelectSFAccount.Size = new System.Drawing.Size(461, 56);
            this.grpSelectSFAccount.SupportThemes = false;
            this.grpSelectSFAccount.TabIndex = 1;
            this.grpSelectSFAccount.Text = "来源专户查询条件";
            this.grpSelectSFAccount.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // datSFMakeDate
            // 
            this.datSFMakeDate.BackColor = System.Drawing.SystemColors.Window;
            this.datSFMakeDate.DateButtons.Add(dateButton1);
            this.datSFMakeDate.Format = "yyyy-MM-dd";
            this.datSFMakeDate.Location = new System.Drawing.Point(363, 25);
            this.datSFMakeDate.Name = "datSFMakeDate";
            this.datSFMakeDate.NonAutoSizeHeight = 21;
            this.datSFMakeDate.NullDateLabel = "";
            this.datSFMakeDate.Size = new System.Drawing.Size(91, 21);
            this.datSFMakeDate.TabIndex = 3;
            this.datSFMakeDate.Value = new System.DateTime(2009, 10, 22, 0, 0, 0, 0);
            // 
            // txtSFAccount
            // 
            this.txtSFAccount.BackColor = System.Drawing.SystemColors.Window;
            this.txtSFAccount.Location = new System.Drawing.Point(62, 25);
            this.txtSFAccount.Name = "txtSFAccount";
            this.txtSFAccount.ReadOnly = true;
            this.txtSFAccount.Size = new System.Drawing.Size(230, 21);
            this.txtSFAccount.TabIndex = 1;
            // 
            // lblSFFillDate
            // 
            this.lblSFFillDate.AutoSize = true;
            this.lblSFFillDate.Location = new System.Drawing.Point(304, 29);
            this.lblSFFillDate.Name = "lblSFFillDate";
            this.lblSFFillDate.Size = new System.Drawing.Size(65, 12);
            this.lblSFFillDate.TabIndex = 2;
            this.lblSFFillDate.Text = "制单日期：";
            // 
            // lblSFAccount
            // 
            this.lblSFAccount.AutoSize = true;
            this.lblSFAccount.Location = new System.Drawing.Point(3, 29);
            this.lblSFAccount.Name = "lblSFAccount";
            this.lblSFAccount.Size = new System.Drawing.Size(65, 12);
            this.lblSFAccount.TabIndex = 0;
            this.lblSFAccount.Text = "来源专户：";
            // 
            // lblPayAccount
            // 
            this.lblPayAccount.AutoSize = true;
            this.lblPayAccount.BackColor = System.Drawing.Color.Transparent;
            this.lblPayAccount.Location = new System.Drawing.Point(5, 29);
            this.lblPayAccount.Name = "lblPayAccount";
            this.lblPayAccount.Size = new System.Drawing.Size(65, 12);
            this.lblPayAccount.TabIndex = 0;
            this.lblPayAccount.Text = "付款账户：";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.btnSelectPayAccount);
            this.ultraGroupBox1.Controls.Add(this.txtPayAccount);
            this.ultraGroupBox1.Controls.Add(this.lblPayAccount);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(323, 56);
            this.ultraGroupBox1.SupportThemes = false;
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "指定预算拨款凭证付款户";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // btnSelectPayAccount
            // 
            this.btnSelectPayAccount.Location = new System.Drawing.Point(295, 25);
            this.btnSelectPayAccount.Name = "btnSelectPayAccount";
            this.btnSelectPayAccount.Size = new System.Drawing.Size(22, 21);
            this.btnSelectPayAccount.TabIndex = 2;
            this.btnSelectPayAccount.UseVisualStyleBackColor = true;
            this.btnSelectPayAccount.Click += new System.EventHandler(this.btnSelectPayAccount_Click);
            // 
            // txtPayAccount
            // 
            this.txtPayAccount.BackColor = System.Drawing.SystemColors.Window;
            this.txtPayAccount.Location = new System.Drawing.Point(64, 25);
            this.txtPayAccount.Name = "txtPayAccount";
            this.txtPayAccount.ReadOnly = true;
            this.txtPayAccount.Size = new System.Drawing.Size(230, 21);
            this.txtPayAccount.TabIndex = 1;
            // 
            // pnlCtrl
            // 
            this.pnlCtrl.Controls.Add(this.grpSelectSFAccount);
            this.pnlCtrl.Controls.Add(this.ultraGroupBox1);
            this.pnlCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCtrl.Location = new System.Drawing.Point(0, 43);
            this.pnlCtrl.Name = "pnlCtrl";
            this.pnlCtrl.Size = new System.Drawing.Size(784, 56);
            this.pnlCtrl.TabIndex = 0;
            // 
            // ImportSFBillOutgoDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.grdSource);
            this.Controls.Add(this.pnlCtrl);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportSFBillOutgoDataForm";
            this.Text = "导入专户拨款通知单";
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSource_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectSFAccount)).EndInit();
            this.grpSelectSFAccount.ResumeLayout(false);
            this.grpSelectSFAccount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datSFMakeDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.pnlCtrl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Used by the constructor's error paths to queue Close through BeginInvoke.
        /// </summary>
        private delegate void CloseFormDelegate();
        #endregion
    }
}
