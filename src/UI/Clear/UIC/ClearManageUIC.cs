/*
 * Drives the clearing management window: it wires the toolbar and main-grid events, fills the main
 * voucher grid from a dynamically built SQL query, and loads the detail grid for whichever main
 * row is current. Adding a voucher goes through a source-voucher picker dialog whose chosen rows
 * are copied column by column into the detail grid and tagged as new. Cancelling an add removes
 * the pending main row and returns to browse mode. Check-box clicks in the first main column
 * refresh a status-bar total of the checked vouchers through the clearing service. Most actions
 * act only in View state, and BussnessForm.CurRow tracks the main row whose details are shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.Clear;
using LANDANEX.RP.Model;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.CLEAR.Forms;
using LANDANEX.RP.UI.Clear.Forms;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.WF.Model;
using LANDANEX.RP.Model.Clear;
using LANDANEX.PT.UIControl;

namespace LANDANEX.RP.UI.Clear.UIC
{
    /// <summary>
    /// 清算管理界面控制器
    /// </summary>
    public class ClearManageUIC : RPManageBaseUIC
    {
        /// <summary>
        /// 管理界面
        /// </summary>
        private ClearManageForm clearManageForm;

        /// <summary>
        /// 管理界面界面
        /// </summary>
        internal ClearManageForm ClearManageForm
        {
            get { return clearManageForm; }
        }
        
        /// <summary>
        /// 数据样式容器
        /// </summary>
        internal RPManageDataGridStyleUIC ClearDataGridStyleUIC
        {
            // Reads and writes the base class's RPDataGridStyleUIC, so setting this replaces that
            // helper for the base class as well.
            get { return RPDataGridStyleUIC; }
            set { RPDataGridStyleUIC = value; }
        }

        /// <summary>
        /// 记录数据权限
        /// </summary>
        private string dataRight = null;

        /// <summary>
        /// 记录具有的数据权限：none,org,user
        /// </summary>
        private string DataRight
        {
            get
            {
                // The value is cached only when it is non-empty; an empty result from
                // GetUserAllDataRight is fetched again on every read.
                if (string.IsNullOrEmpty(dataRight))
                {
                    dataRight = GetUserAllDataRight(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                        ClearManageForm.MenuID, this.TableAliaseName, this.VoucherMainTableDefine.TableID);
                }
                return dataRight;
            }
        }
        
        private ClearSelectSourceVoucherUIC selectSourceVoucherUIC;

        private ClearSelectSourceVoucherUIC SelectSourceVoucherUIC
        {
            get
            {
                // Built on first use from the manage form, the lazily built picker form and this
                // controller, then reused for every later selection.
                if (selectSourceVoucherUIC == null)
                {
                    selectSourceVoucherUIC = new ClearSelectSourceVoucherUIC(this.clearManageForm, ClearSelectSourceVoucherForm, this);
                }
                return selectSourceVoucherUIC;
            }
        }

        private ClearSelectSourceVoucherForm clearSelectSourceVoucherForm;

        private ClearSelectSourceVoucherForm ClearSelectSourceVoucherForm
        {
            get
            {
                if (clearSelectSourceVoucherForm == null)
                {
                    // The picker form is created once; Para3 and Para4 are copied from the manage
                    // form only at creation, so later changes to those values on the manage form
                    // do not reach it.
                    clearSelectSourceVoucherForm = new ClearSelectSourceVoucherForm();
                    ClearSelectSourceVoucherForm.Para3 = clearManageForm.Para3;
                    ClearSelectSourceVoucherForm.Para4 = clearManageForm.Para4;
                }
                return clearSelectSourceVoucherForm;
            }
        }
        /// <summary>
        /// 用来存储主表表头实体的ID字段在ActiveSheet中对应的列号，用来方便地执行明细操作
        /// </summary>
        private int? billIDColIndex;
        
        /// <summary>
        /// 单据主键列序号
        /// </summary>
        internal int? BillIDColIndex
        {
            get
            {
                // Looked up once in the main table (table 1) and cached; a -1 result is cached as
                // well, and the cache is not refreshed if ClearDataGridStyleUIC is replaced
                // through its setter.
                if (!billIDColIndex.HasValue)
                {
                    billIDColIndex = ClearDataGridStyleUIC.GetFieldVColNo(1,"CLEARID");                    
                }
                return billIDColIndex;
            }
        }

        /// <summary>
        /// 用来存储主表表头实体的清算表ID字段在ActiveSheet中对应的列号，用来方便地执行明细操作
        /// </summary>
        private int? clearIDColIndex = null;

        /// <summary>
        /// 单据主键列序号
        /// </summary>
        public int? ClearIDColIndex
        {
            get
            {
                if (!clearIDColIndex.HasValue)
                {
                    // Same lookup as BillIDColIndex but with the field written as "ClearID",
                    // cached in its own field.
                    clearIDColIndex = ClearDataGridStyleUIC.GetFieldVColNo(1, "ClearID");
                }
                return clearIDColIndex;
            }
        }

                
        /// <summary>
        /// 主键列编号
        /// </summary>
        protected override int? KeyColIndex
        {
            // The base class treats the CLEARID column as the key column.
            get { return this.BillIDColIndex; }
        }


        /// <summary>
        /// 业务服务引用
        /// </summary>
        private IRPManageService m_RPBaseManagerService = null;

        /// <summary>
        /// 业务服务引用
        /// </summary>
        internal IRPManageService RPBaseManagerService
        {
            get { return m_RPBaseManagerService; }
        }

        /// <summary>
        /// 申请管理服务引用
        /// </summary>
        private IClearManageService clearManageService = null;

        /// <summary>
        /// 申请管理服务引用
        /// </summary>
        internal IClearManageService ClearManageService
        {
            get { return clearManageService; }
        }

        /// <summary>
        /// 清算管理界面控制器
        /// </summary>
        /// <param name="clearManageForm"></param>
        public ClearManageUIC(ClearManageForm clearManageForm)
            : base(clearManageForm, clearManageForm.fpMainVoucher, clearManageForm.fpDetailVoucher)
        {
            try
            {
                this.clearManageForm = clearManageForm;
                // Both service references are fetched once here and kept for the controller's
                // lifetime; queries and totals call through them.
                m_RPBaseManagerService = RPBOFactory.GetRPManageService();
                clearManageService = RPBOFactory.GetClearManageService();
                // The caption joins the voucher name and the menu item's name with a dash, e.g.
                // names "A" and "B" give "A-B".
                ClearManageForm.Text = VoucherDefineInfo.VoucherName + "-" + //【1】设置菜单标题
                    DCService.GetSingleElementItem("MENU", ClearManageForm.MenuID).ElemnetItemName;
                ClearManageForm.sbState.Panels[0].Text = "操作状态：浏览";

                // The query-state panel is hidden, but QueryVoucher still reads its Tag as the
                // state type.
                ClearManageForm.pnlQueryStateType.Visible = false;   //【3】界面初始化
                this.SetVoucherQueryType(this.clearManageForm.pnlQueryStateType, this.clearManageForm.optUndoVoucher,
                    this.clearManageForm.optDoneVoucher);
                
                // The grid style helper must exist before the handlers below can fire, since
                // column lookups, sum rows and the check-box setup all go through it.
                ClearDataGridStyleUIC = new RPManageDataGridStyleUIC(this.FPMainVoucher, this.FPDetailVoucher,
                    ClearManageForm.tlpQuery, this.VoucherMainTableDefine.TableID, ClearManageForm.MainBillTypeID, ClearManageForm.MenuID);
                ClearDataGridStyleUIC.SetSingleSelect();
                // Makes main column 0 a check-box column, which FPMainVoucher_CellClick tests
                // before toggling a row.
                ClearDataGridStyleUIC.SetCheckCellType(this.FPMainVoucher);

                ClearManageForm.utmMain.ToolClick +=new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(utmMain_ToolClick);
                this.FPMainVoucher.SelectionChanged +=new FarPoint.Win.Spread.SelectionChangedEventHandler(FPMainVoucher_SelectionChanged);
                this.FPMainVoucher.CellClick += new FarPoint.Win.Spread.CellClickEventHandler(FPMainVoucher_CellClick);

                ClearManageForm.gbDetailRange.Text = this.VoucherDefineInfo.VoucherCaption + "明细";
                // Starting in View state lets the selection and check-box handlers act at once.
                this.EditState = EditState.View;

            }
            catch (Exception err)
            {
                throw err;
            }
        }

        #region 管理界面维护的实体数据的操作, 实实现"单据的操作类实现了公共的单据基类，
        /// 在单据实体支持的公共范围内进行业务处理，但业务逻辑最终不放在这一层，具体放在
        /// 各单据实体层处理
        #region 管理界面单据查询

        /// <summary>
        /// 按给定的条件查询单据
        /// </summary>
        public void QueryVoucher()
        {
            try
            {
                #region 构造查询的SQl           
                //普通权限
                //先取得节点单据数据，查询条件是"本次查询也包含了生成节点的操作"
                string bIDs = GetVoucherBillIDList(ClearManageForm.MenuID,
                    Convert.ToInt32(ClearManageForm.pnlQueryStateType.Tag), 
                    LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                    ClearManageForm.optUndoVoucher.Checked, ClearManageForm.optDoneVoucher.Checked);
                string userDataRight = GetUserDataRightForMainVoucher(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                    ClearManageForm.MenuID, TableAliaseName, VoucherMainTableDefine.TableID,ClearManageForm.MainBillTypeID);
                string queryCondtion = ClearDataGridStyleUIC.GetQueryCondtion(TableAliaseName);
                // The node bill IDs, the user's data-right filter and the query panel's conditions
                // are merged into one WHERE clause keyed on ClearID.
                string sqlQuery = ClearDataGridStyleUIC.DynamicSql(this.VoucherMainTableDefine,
                    clearManageForm.MainBillTypeID,TableAliaseName,
                    GetQueryWhereForMainDetailVoucher(TableAliaseName,
                    "ClearID",bIDs,userDataRight,queryCondtion));

                // Both grids are emptied before the fetch, so a query with no result leaves them
                // blank rather than showing old rows.
                this.FPMainVoucher.ActiveSheet.RowCount = 0;
                this.FPDetailVoucher.ActiveSheet.RowCount = 0;
                #endregion

                DataTable allData = RPBaseManagerService.FindDataBySQL(sqlQuery);
                if (allData.Rows.Count == 0)
                {
                    this.ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格。");
                }
                else
                {
                    // After filling, the first row is made active and its details loaded; CurRow
                    // is set to 0 to match, so the selection handler does not reload the same row.
                    this.QueryAndShowVoucher(this.FPMainVoucher, allData);
                    if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
                    {
                        this.FPMainVoucher.Focus();
                        this.FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);

                        QueryDetailVouchers(0);
                        BussnessForm.CurRow = 0;
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are reported here and not passed on, so callers of QueryVoucher never see
                // an exception.
                this.ShowErrorMsg("单据查询出现错误！", err);
            }          
        }

        /// <summary>
        /// 查询填充主表选中行对应的明细数据表格控件
        /// </summary>
        /// <param name="mainVoucherRowIndex">主表行号</param>
        internal void QueryDetailVouchers(int mainVoucherRowIndex)
        {
            try
            {
                //取得选中的主表记录的ID:BillID
                int pKValue = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, this.BillIDColIndex.Value].Text);

                // The key comes from the row's CLEARID cell text parsed as an integer, e.g. 1024
                // gives "WHERE alias.CLEARID = 1024"; empty or non-numeric text throws and goes to
                // the catch.
                string whereString = " WHERE " + this.TableAliaseName + ".CLEARID" + " = " + pKValue.ToString();

                string sqlQuery = ClearDataGridStyleUIC.DynamicSqlDetail(ClearManageForm.MainBillTypeID, TableAliaseName, whereString);                
                DataTable allDetail = RPBaseManagerService.FindDataBySQL(sqlQuery);
                this.QueryAndShowVoucher(this.FPDetailVoucher, allDetail);
                // Rows loaded from the database are tagged Old; the sum row is appended after this
                // loop, so it carries no state tag.
                for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    this.FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.Old;
                }
                ClearDataGridStyleUIC.AddSumRow(this.FPDetailVoucher);
            }
            catch (Exception err)
            {
                // The row index is attached to the exception before it is rethrown, leaving the
                // message to the caller's handler.
                this.AddExceptionData(this, err, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw err;
            }
        }
        #endregion

        #region 单据添加

        /// <summary>
        /// 弹出窗口，选中转账单
        /// </summary>
        /// <param name="actionDesc"></param>
        public void SelectSourceVoucher(WFActionDesc actionDesc)
        {
            try
            {
                // Picking sources needs the caller to have left View state first; in View an
                // information message is shown and nothing else happens.
                if (EditState == EditState.View)
                {
                    this.ShowInformationMsg(Resource.INFO_PV_61006);                    
                    return;
                }
                // A user whose data right is "none" gets no picker and no message.
                if (DataRight == "none")
                {
                    return;
                }

                DataTable directPayNo=null;
                List<string> selectedNO = new List<string>();
                // The dialog fills selectedNO with the chosen numbers and replaces directPayNo
                // with the source table; it also receives the current main row.
                DialogResult dialogResult =
                    SelectSourceVoucherUIC.SelectSourceVoucher(selectedNO, ref directPayNo, this.DataRight,BussnessForm.CurRow);
                // Closing the picker cancels the whole add without asking, which removes the
                // pending main row.
                if (dialogResult == DialogResult.Cancel)
                {
                    this.Cancel(false);
                    return;
                }
                // The main row is rewritten from the picker's grouped grid and group count before
                // the detail rows are added.
                ResetMainVoucher(ClearDataGridStyleUIC, FPMainVoucher,
                    SelectSourceVoucherUIC.ClearSelectSourceVoucherForm.groupVoucherDataGrid, 
                    this.ClearManageForm.CurRow, SelectSourceVoucherUIC.GroupCount); 
                DisplaySelectedVoucher(selectedNO, directPayNo);
            }
            catch (Exception err)
            {
                this.ShowErrorMsg(Resource.ERROR_PV_61009, err);
            }
        }        
        
        #endregion

        #region 单据撤销
        /// <summary>
        /// 撤销当前单据
        /// </summary>
        public void Cancel(bool showMsg)
        {
            try
            {
                // Only Add state has anything to undo; View, Parse and any other state leave the
                // form untouched.
                switch (this.EditState)
                {
                    case EditState.Add:
                        // With showMsg the user is asked first and only OK goes on; without it the
                        // add is undone at once.
                        if (showMsg)
                        {
                            if (this.ShowQuestionMsg(Resource.INFO_PV_61001) == DialogResult.OK)
                            {
                                CancelAddData();
                            }
                        }
                        else
                        {
                            CancelAddData();
                        }
                        break;
                    case EditState.View:
                        break;
                    case EditState.Parse:
                        break;
                }
            }
            catch (Exception err)
            {
                this.ShowErrorMsg(Resource.ERROR_PV_61001, err);
            }
        }

        /// <summary>
        /// 撤销添加业务数据
        /// </summary>
        private void CancelAddData()
        {
            this.EditState = EditState.View;
            clearManageForm.sbState.Panels[0].Text = "操作状态：浏览";
            // The check mark is cleared at clearManageForm.CurRow and the row removed at
            // BussnessForm.CurRow, so both must point at the pending row.
            this.FPMainVoucher.ActiveSheet.Cells[clearManageForm.CurRow, 0].Text = "";//清除选中标记
            this.FPMainVoucher.ActiveSheet.Rows.Remove(BussnessForm.CurRow, 1);

            // If main rows remain, the first one is shown read-only and CurRow reset to 0; if none
            // remain, CurRow keeps its old value.
            this.FPDetailVoucher.ActiveSheet.RowCount = 0;
            //如果当前在“待处理事务”视图，把处于浏览状态的第一张数据显示出来
            if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                this.FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
                this.QueryDetailVouchers(0);
                BussnessForm.CurRow = 0;
                SetDetailVoucherControlRealonly(true);
            }
        }
        #endregion

        #region 填充单据实体表格
        /// <summary>
        /// 将选中的源数据添加到明细表表格中
        /// </summary>
        /// <param name="selectedNO">选中的源凭证号列表</param>
        /// <param name="sourceData">源业务数据</param>
        private void DisplaySelectedVoucher(
            List<string> selectedNO, DataTable sourceData)
        {
            try
            {
                // Source rows are added before the sum row is appended, so the totals cover the
                // new rows.
                AddSourceDataToDetailVoucher(selectedNO, ClearManageService.Schema, sourceData);
                if (this.FPDetailVoucher.ActiveSheet.RowCount > 0)
                {
                    this.FPDetailVoucher.Focus();
                    this.FPDetailVoucher.ActiveSheet.SetActiveCell(0, 0);
                }
                //添加合计行对象
                ClearDataGridStyleUIC.AddSumRow(this.FPDetailVoucher);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// 添加源数据到生成的结算申请明细单中
        /// </summary>
        /// <param name="selectedNO">选中的源凭证号列表</param>
        /// <param name="dbSchema">数据库schema/user</param>
        /// <param name="sourceData">源业务数据</param>
        private void AddSourceDataToDetailVoucher(List<string> selectedNO, string dbSchema, DataTable sourceData)
        {
            try
            {
                // The map is built once for the whole selection; each detail column's entry names
                // the source column for its text and, optionally, for its Tag.
                int[,] mappingArray = GetMappingBetweenColumnAndDataGrid(sourceData);

                string colValue;
                DataRow[] rows;
                int rowIndex = - 1;
                //几个预算单位的列号
                int bdgAgencyIndex;
                int bdgCodeIndex;

                // Missing budget-unit columns in the detail table (table 2) only raise a warning;
                // copying still goes ahead.
                bdgAgencyIndex = ClearDataGridStyleUIC.GetFieldVColNo(2, "BDGAGENCY");
                if (bdgAgencyIndex == -1)
                {
                    this.ShowExclamationMsg("明细单没有配置预算单位，请通过管理平台调整单据配置。"); 
                }
                bdgCodeIndex = ClearDataGridStyleUIC.GetFieldVColNo(2, "BDGGBCODE");
                if (bdgCodeIndex == -1)
                {
                    this.ShowExclamationMsg("明细单没有配置预算单位的国标码，请通过管理平台调整单据配置。");
                }

                for (int i = 0; i < selectedNO.Count; i++)
                {
                    // Each number is matched on DIREPAYNO with single quotes doubled for the
                    // filter syntax, e.g. A'7 becomes DIREPAYNO='A''7'; a null number is matched
                    // as an empty string.
                    rows = sourceData.Select(string.Format("DIREPAYNO='{0}'", (selectedNO[i] ?? "").Replace("'", "''")));
                    // Numbers with no source row are skipped silently; when several rows match
                    // only the first is copied, and a number selected twice yields two detail
                    // rows.
                    if (rows.Length != 0)
                    {
                        // One row is appended and made active before its cells are filled.
                        this.FPDetailVoucher.ActiveSheet.Rows.Count++;
                        rowIndex = this.FPDetailVoucher.ActiveSheet.Rows.Count - 1;
                        this.FPDetailVoucher.ActiveSheet.ActiveRowIndex = rowIndex;

                        // Column 0 is skipped, matching the map, whose entry 0 is never filled.
                        for (int columnIndex = 1; columnIndex < this.FPDetailVoucher.ActiveSheet.ColumnCount; columnIndex++)
                        {
                            if (mappingArray[columnIndex, 0] != -1)
                            {
                                colValue = rows[0][mappingArray[columnIndex, 0]].ToString();
                                // A source value of "[]" leaves the cell's text as it was.
                                if (colValue != "[]")
                                {
                                    this.FPDetailVoucher.ActiveSheet.Cells[rowIndex, columnIndex].Text = colValue;
                                }
                            }
                            //如果是基础数据的输入类型的列
                            if (mappingArray[columnIndex, 1] != -1)
                            {
                                // For base-data columns the raw source value, not its string form,
                                // is stored in the cell Tag.
                                this.FPDetailVoucher.ActiveSheet.Cells[rowIndex, columnIndex].Tag = rows[0][mappingArray[columnIndex, 1]];
                            }
                        }
                        // The New tag separates these rows from the Old rows loaded by
                        // QueryDetailVouchers.
                        this.FPDetailVoucher.ActiveSheet.Rows[rowIndex].Tag = DetailRowState.New;
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        
        /// <summary>
        /// 建立ds与Spread相应列的联系
        /// </summary>
        /// <param name="allOfDataItems">dataTable数据集</param>
        /// <returns>联系数组</returns>
        protected int[,] GetMappingBetweenColumnAndDataGrid(DataTable allOfDataItems)
        {
            try
            {
                ColumnInfo columnInfo = null;
                // Row i of the array matches detail column i: [i,0] is the source column for the
                // text and [i,1] the one for the Tag, with -1 meaning none;
                // DataColumnCollection.IndexOf also gives -1 for a missing name, so absent source
                // columns are skipped.
                int[,] mappingArray = new int[this.FPDetailVoucher.ActiveSheet.ColumnCount, 2];//保存映射数组

                for (int i = 1; i < this.FPDetailVoucher.ActiveSheet.ColumnCount; i++)
                {
                    // The column configuration is carried in the header cell's Tag; a column
                    // without it maps to nothing.
                    columnInfo = (ColumnInfo)this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag;

                    if (columnInfo != null)
                    {
                        // Columns without a dictionary definition use the detail configuration's
                        // FColCode as their source name.
                        if (columnInfo.DicColumn != null)
                        {
                            if (string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement))
                            {
                                mappingArray[i, 0] = allOfDataItems.Columns.IndexOf(columnInfo.DicColumn.ColumnCode);
                                mappingArray[i, 1] = -1;
                            }
                            else
                            {
                                // With a source element and a CodeFormat other than "####", text
                                // and Tag come from two suffixed columns, e.g. BDGAGENCY maps to
                                // BDGAGENCY_1 for text and BDGAGENCY_2 for the Tag.
                                if (columnInfo.DicColumn.CodeFormat != "####")
                                {
                                    mappingArray[i, 0] = allOfDataItems.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_1");
                                    mappingArray[i, 1] = allOfDataItems.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_2");
                                }
                                else
                                {
                                    // A "####" code format uses the plain ColumnCode and sets no
                                    // Tag.
                                    mappingArray[i, 0] = allOfDataItems.Columns.IndexOf(columnInfo.DicColumn.ColumnCode);
                                    mappingArray[i, 1] = -1;
                                }
                            }
                        }
                        else
                        {
                            mappingArray[i, 0] = allOfDataItems.Columns.IndexOf(columnInfo.VmDetailCfg.FColCode);
                            mappingArray[i, 1] = -1;
                        }
                    }
                    else
                    {
                        mappingArray[i, 0] = -1;
                        mappingArray[i, 1] = -1;
                    }
                }
                return mappingArray;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        #endregion
        //特殊处理
        #region 合计

        /// <summary>
        /// 合计当前显示的全部任务
        /// </summary>
        public void showAllViewedSum()
        {
            try
            {
                // Every main row is included, checked or not; IDs are joined with commas only
                // between rows, so an empty ID cell still keeps its comma, e.g. 12, empty, 15
                // gives "12,,15".
                int id = ClearDataGridStyleUIC.GetFieldVColNo(1, "CLEARID"); //插入列位置 
                StringBuilder sbstr = new StringBuilder(); //new一个 StringBuilder 对象
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    string strRow = this.FPMainVoucher.ActiveSheet.Cells[i, id].Text;
                    if (strRow != "")
                    {
                        sbstr.Append(this.FPMainVoucher.ActiveSheet.Cells[i, id].Text);
                    }
                    if (i < this.FPMainVoucher.ActiveSheet.RowCount - 1)
                    {
                        sbstr.Append(",");
                    }
                }
                // When there are no rows the string is empty and the service is not called, so
                // panel 1 is reset to zero.
                if (sbstr != null && sbstr.ToString() != "")
                {
                    // The "N" format with the invariant culture adds group separators and two
                    // decimals, e.g. 1234.5 becomes "1,234.50"; this total goes to status panel 1.
                    decimal summ = ClearManageService.getBillsSum(sbstr.ToString());
                    ClearManageForm.sbState.Panels[1].Text = "合计:" + summ.ToString("N", System.Globalization.CultureInfo.InvariantCulture) + "元";
                }
                else
                {
                    ClearManageForm.sbState.Panels[1].Text = "合计:0元";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 合计选中的全部任务
        /// </summary>
        private void showAllSelecteddSum()
        {
            try
            {
                int id = ClearDataGridStyleUIC.GetFieldVColNo(1, "CLEARID"); //插入列位置
                StringBuilder sbstr = new StringBuilder(); //new一个 StringBuilder 对象
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    // Only rows whose column 0 value converts to true are counted, and a null cell
                    // converts to false; each counted row adds its ID plus a trailing comma.
                    if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        string strRow = this.FPMainVoucher.ActiveSheet.Cells[i, id].Text;
                        if (strRow != "")
                        {
                            sbstr.Append(this.FPMainVoucher.ActiveSheet.Cells[i, id].Text);
                        }
                        sbstr.Append(",");
                    }
                }
                if (sbstr != null && sbstr.ToString() != "")
                {
                    // The trailing comma is cut off, e.g. checked rows 12 and 15 build "12,15,"
                    // and send "12,15"; this total goes to status panel 2.
                    string allBillIDs = sbstr.ToString().Remove(sbstr.ToString().Length - 1);
                    decimal summ = ClearManageService.getBillsSum(allBillIDs);
                    ClearManageForm.sbState.Panels[2].Text = "选中项合计:" + summ.ToString("N", System.Globalization.CultureInfo.InvariantCulture) + "元";
                }
                else
                {
                    // With no row checked the string stays empty and the service is not called.
                    ClearManageForm.sbState.Panels[2].Text = "选中项合计:0元";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion
        #endregion

        #region 事件处理===========================
        #region 工具栏事件处理
        /// <summary>
        /// 系统事件，执行工具栏操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utmMain_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            try
            {
                // The wait cursor is restored in finally even when an action fails, and any error
                // from the action is dropped without a message.
                ClearManageForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Only the help and close keys are handled here; any other tool key does nothing.
                switch (e.Tool.Key)
                {
                    case "帮助":
                        ClearManageForm.ShowHelp();
                        break;
                    case "关闭":
                        ClearManageForm.Close();
                        break;
                }
            }
            catch
            {
            }
            finally 
            {
                ClearManageForm.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        #endregion
        #region 单据事件处理
        private void FPMainVoucher_CellClick(object sender, FarPoint.Win.Spread.CellClickEventArgs e)
        {
            try
            {
                // Acts only on a click in column 0 while it holds check boxes, and only in View
                // state with rows present.
                if (e.Column == 0 && this.FPMainVoucher.ActiveSheet.Columns[0].CellType is FarPoint.Win.Spread.CellType.CheckBoxCellType)
                {
                    if (this.FPMainVoucher.ActiveSheet.RowCount > 0 && this.EditState == EditState.View)
                    {
                        // An empty cell becomes checked, a bool is flipped, and any other value is
                        // reset to false; the selected total is refreshed in the first two cases
                        // only.
                        if (this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value == null)
                        {
                            this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = true;
                            showAllSelecteddSum();
                        }
                        else if (this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value is bool)
                        {
                            this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = (!(bool)(this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value));
                            showAllSelecteddSum();
                        }
                        else
                        {
                            this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = false;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                this.ShowErrorMsg("设置单据的钩选状态时出现错误", err);
            }
            finally
            {
                // The cursor is reset whether or not the toggle succeeded.
                ClearManageForm.Cursor = Cursors.Default;
            }
        }        

        /// <summary>
        /// 主表单选择发生变化
        /// </summary>
        private void FPMainVoucher_SelectionChanged(object sender, FarPoint.Win.Spread.SelectionChangedEventArgs e)
        {
            try
            {
                //如果当前没有明细数据，则返回
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    return;
                }                
                // Details reload only when another row is selected in View state; in other states
                // the detail grid keeps its current contents, such as rows added from the picker.
                if (BussnessForm.CurRow != e.Range.Row && this.EditState == EditState.View)
                {
                    QueryDetailVouchers(e.Range.Row);
                    BussnessForm.CurRow = e.Range.Row;
                }
            }
            catch (Exception err)
            {
                this.ShowErrorMsg(Resource.ERROR_PV_61002, err);
            }
        }
        #endregion        
        #endregion
    }
}
