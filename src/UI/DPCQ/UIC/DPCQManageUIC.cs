/*
 * Runs the DPCQ voucher management form: it wires the form's toolbar, grids and radio buttons to
 * handlers, builds query SQL from the bill-ID list, the user's data rights and the on-screen query
 * condition, then fills the main grid and, for the selected main row, the detail grid. Adding a
 * voucher goes through a lazily created source-voucher picker, whose chosen rows are copied into
 * the detail grid through a column mapping and tagged as added rows. The inherited edit state
 * gates most actions: querying, switching the query type, ticking rows and reloading details on
 * selection work freely only in Browse state, while Cancel and form closing confirm or undo an
 * Add. The current main row is shared through the form's CurRow, and each path that loads details
 * through QueryDetailVouchers also updates it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Raltetec.Tools.UtilityLib;
using FarPoint.Win.Spread;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;


using LANDANEX.RP.UI.DPCQ.Forms;
using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.DPCQ;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.PT.UIControl;
using LANDANEX.PT.FpSpeadControl;


namespace LANDANEX.RP.UI.DPCQ.UIC   
{
    public class DPCQManageUIC : RPManageBaseUIC
    {
        /// <summary>
        /// Set once in the constructor and read by every handler; the grids, toolbar, radio buttons
        /// and status bar all come from this form.
        /// </summary>
        internal DPCQManageForm dpcqManageForm;

        //业务LL层接口
        private IDPCQManageService dpcqManageService;
        /// <summary>
        /// Assigned in the constructor from RPBOFactory; every SQL string built here runs through
        /// its FindDataBySQL, and its Schema is passed when source rows are copied.
        /// </summary>
        internal IDPCQManageService DPCQManageService
        {
            get { return dpcqManageService; }
        }

        /// <summary>
        /// Alias for the inherited RPDataGridStyleUIC; the constructor assigns it before any other
        /// grid setup, and column lookups, SQL generation and sum rows all go through it.
        /// </summary>
        internal RPManageDataGridStyleUIC DPCQDataGridStyleUIC
        {
            get { return RPDataGridStyleUIC; }
            set { RPDataGridStyleUIC = value; }
        }
      
        #region 数据权限控制变量

        private string dataRight;

        #endregion 数据权限控制变量

        #region 业务变量

        private string DataRight
        {
            // Computed on first read from the user, menu, table alias and main table ID. A null or
            // empty result is not kept, so it is fetched again on the next read.
            // SelectSourceVoucher treats the exact value "none" as no access and stops.
            get
            {
                //在获取第一次数据权限SQL的时候设置
                if (String.IsNullOrEmpty(dataRight))
                {
                    dataRight = GetUserAllDataRight(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, dpcqManageForm.MenuID, this.TableAliaseName, this.VoucherMainTableDefine.TableID);
                }
                return dataRight;
            }
        }
        #endregion 业务变量

        private DPCQSelectSourceVoucherUIC selectSourceVoucherUIC;
        /// <summary>
        /// Built on first use from the manage form, the lazily created picker form and this UIC,
        /// then reused so every later pick goes through the same instance.
        /// </summary>
        private DPCQSelectSourceVoucherUIC SelectSourceVoucherUIC 
        { 
            get 
            {
                if (null == selectSourceVoucherUIC)
                {
                    selectSourceVoucherUIC = new DPCQSelectSourceVoucherUIC(dpcqManageForm,this.DPCQSelectSourceVoucherForm, this);
                }
                return selectSourceVoucherUIC; 
            } 
        }
        
        private DPCQSelectSourceVoucherForm  dpcqSelectSourceVoucherForm;
        /// <summary>
        /// Created on first read; Para3 and Para4 are copied from the manage form only at that
        /// moment, so later changes on the manage form do not reach an existing picker.
        /// </summary>
        private DPCQSelectSourceVoucherForm DPCQSelectSourceVoucherForm
        {
            get 
            {
                if (null == dpcqSelectSourceVoucherForm)
                {
                    dpcqSelectSourceVoucherForm = new DPCQSelectSourceVoucherForm();
                    DPCQSelectSourceVoucherForm.Para3 = dpcqManageForm.Para3;
                    DPCQSelectSourceVoucherForm.Para4 = dpcqManageForm.Para4;
                }
                return dpcqSelectSourceVoucherForm; 
            }
        }

        #region 定位列索引的变量

        /// <summary>
        /// 查找类变量
        /// </summary>
        private int? billIDColIndex;

        /// <summary>
        /// 单据标识的列索引
        /// </summary>
        public int? BillIDColIndex
        {
            get
            {
                // Looked up once and cached; in this file argument 1 is used with main-grid fields
                // and 2 with detail-grid fields. The lookup reruns only while the cached value is
                // null.
                if (billIDColIndex == null)
                {
                    billIDColIndex = DPCQDataGridStyleUIC.GetFieldVColNo(1, "BILLID");
                }
                return billIDColIndex;
            }
        }

        /// <summary>
        /// Gives the base class the BILLID column as the row key.
        /// </summary>
        protected override int? KeyColIndex
        {
            get
            {
                return BillIDColIndex;
            }
        }
        #endregion 定位列索引的变量

        /// <summary>
        /// 打印排序列
        /// </summary>
        protected override string PrintOrderColumn
        {
            // Printed rows are ordered by DPCQNO.
            get
            {
                return "DPCQNO";
            }
        }

        /// <summary>
        /// Form的构造函数
        /// </summary>
        /// <param name="dpcqManageForm"></param>
        public DPCQManageUIC(DPCQManageForm dpcqManageForm):
            base(dpcqManageForm, dpcqManageForm.fpMainVoucher, dpcqManageForm.fpDetailVoucher)
        {
            // Order matters: the form is stored first because the following lines reach its
            // controls through the field, the style UIC is created before SetSingleSelect and
            // SetCheckCellType use it, and Browse state is set only after every handler is
            // attached. Any failure is rethrown to the caller.
            try
            {
                this.dpcqManageForm = dpcqManageForm;

                //实例化
                dpcqManageService = RPBOFactory.GetDPCQManageService();

                // The title is the voucher name, a dash, and the name of the menu item looked up
                // by MenuID.
                this.dpcqManageForm.Text = this.VoucherDefineInfo.VoucherName + "-" +
                                         base.DCService.GetSingleElementItem("MENU", this.dpcqManageForm.MenuID).ElemnetItemName;
                // SetCheckCellType below gives column 0 the checkbox type that
                // FPMainVoucher_CellClick checks for before toggling a row.
                this.dpcqManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                //初始化界面样式
                SetVoucherQueryType(this.dpcqManageForm.pnlQueryStateType, this.dpcqManageForm.optUndoVoucher, this.dpcqManageForm.optDoneVoucher);


                //初始化Spread控件样式
                DPCQDataGridStyleUIC = new RPManageDataGridStyleUIC(this.FPMainVoucher,this.FPDetailVoucher,
                    dpcqManageForm.tlpQuery, VoucherMainTableDefine.TableID, dpcqManageForm.MainBillTypeID, dpcqManageForm.MenuID );
                //预置样式、绑定列
                DPCQDataGridStyleUIC.SetSingleSelect();                     //单行选择

                // 设置第1列为bool类型
                DPCQDataGridStyleUIC.SetCheckCellType(FPMainVoucher);
                
                //注册界面上的Tool事件(UltraToolbar)
                this.dpcqManageForm.utmMain.ToolClick += new ToolClickEventHandler(utmMain_ToolClick);

                //注册SelectionChanged事件（当选中行改变事件）
                FPMainVoucher.SelectionChanged += new SelectionChangedEventHandler(FPMainVoucher_SelectionChanged);

                //注册FormClosing事件（关闭Form的时候检查数据是否保存）
                this.dpcqManageForm.FormClosing += new FormClosingEventHandler(DPCQManageForm_FormClosing);
                
                //注册RadioButton事件(产生查询语句)
                this.dpcqManageForm.optDoneVoucher.Click += new EventHandler(optVoucherQueryType_CheckedChanged);
                // Both radio buttons share one handler and are hooked to Click, so it runs on
                // every click even if the checked state does not change.
                this.dpcqManageForm.optUndoVoucher.Click += new EventHandler(optVoucherQueryType_CheckedChanged);

                // 切换单据是否钩选
                FPMainVoucher.CellClick += new CellClickEventHandler(FPMainVoucher_CellClick);

                //配置界面上的文字
                this.dpcqManageForm.gbDetailRange.Text = this.VoucherDefineInfo.VoucherCaption + "明细";


                //设置窗体为浏览状态
                EditState = LANDANEX.PT.UIControl.EditState.Browse;           // 设置浏览状态
            }
            catch (Exception errorInfo)
            {
                throw errorInfo; 
            }
        }

        /// <summary>
        /// 查询单据
        /// </summary>
        public void QueryDCQPVoucher()
        {
            try
            {
                // In Add state the user is asked first: Yes discards the unsaved new row through
                // CancelAddData and jumps to the query; No returns and leaves the form as it is.
                // Browse, Delete and any other state query straight away.
                switch (base.EditState)     // 如果在新增状态，中断查询操作 
                {
                    case LANDANEX.PT.UIControl.EditState.Add:
                        if (ShowQuestionMsg(Resource.INFO_PV_61007, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelAddData();
                            goto default;
                        }
                        else
                        {
                            return;
                        }
                    case LANDANEX.PT.UIControl.EditState.Browse:
                    case LANDANEX.PT.UIControl.EditState.Delete:
                    default:
                        // The SQL is assembled in four parts: the bill IDs for this menu, the
                        // query-state panel's Tag, the user and the to-do/done radio buttons; the
                        // user's data-right clause for the main table; the condition from the
                        // query panel; and the WHERE that GetQueryWhereForMainDetailVoucher builds
                        // from them.
                        string billIDList = GetVoucherBillIDList(dpcqManageForm.MenuID,
                            Convert.ToInt32(dpcqManageForm.pnlQueryStateType.Tag),
                            LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                            dpcqManageForm.optUndoVoucher.Checked,
                            dpcqManageForm.optDoneVoucher.Checked);

                        string dataRight =  GetUserDataRightForMainVoucher(
                            LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID,
                            dpcqManageForm.MenuID, this.TableAliaseName,
                            VoucherMainTableDefine.TableID, dpcqManageForm.MainBillTypeID);

                        string queryDomain = DPCQDataGridStyleUIC.GetQueryCondtion(this.TableAliaseName);

                        //最终查询Sql
                        string sql = DPCQDataGridStyleUIC.DynamicSql(VoucherMainTableDefine, dpcqManageForm.MainBillTypeID, TableAliaseName,
                            GetQueryWhereForMainDetailVoucher(this.TableAliaseName, "DPCQID", billIDList, dataRight, queryDomain));

                        // Both grids are emptied before the query runs, so an empty result or an
                        // exception leaves them blank rather than showing old rows.
                        FPMainVoucher.ActiveSheet.RowCount = 0;
                        FPDetailVoucher.ActiveSheet.RowCount = 0;
                        DataTable queryResult = DPCQManageService.FindDataBySQL(sql);

                        if (queryResult.Rows.Count == 0)
                        {
                            ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                            return;
                        }
                        else
                        {
                            // 显示查询内容并刷新计数器
                            QueryAndShowVoucher(FPMainVoucher, queryResult);
                            // The first row is made active and its details loaded, and CurRow is
                            // set to 0 so that a later selection of row 0 does not load the same
                            // details again.
                            if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
                            {
                                this.FPMainVoucher.Focus();
                                this.FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                                QueryDetailVouchers(0);
                                this.BussnessForm.CurRow = 0;
                            }
                        }
                        break;

                }
            }
            catch (System.Exception errorInfo)
            {
                // Errors are shown to the user and not rethrown.
                ShowErrorMsg("单据查询出现错误！",errorInfo);
            }
        }

        internal void QueryDetailVouchers(int mainVoucherRowIndex)
        {
            try
            {
                // Reading this property creates the picker form if it does not exist yet; the
                // finally block puts the cursor back even when loading fails.
                DPCQSelectSourceVoucherForm.Cursor = Cursors.WaitCursor;
                // The BILLID cell text must parse as an integer: an empty or non-numeric cell
                // makes Convert.ToInt32 throw, and a null BillIDColIndex makes .Value throw, both
                // ending in the catch below.
                int mainVoucherBillID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, this.BillIDColIndex.Value].Text);

                // For alias T and bill 42 this gives " WHERE T.BILLID = 42"; the value is an int,
                // so only digits reach the SQL.
                string whereClause = string.Format(" WHERE {0}.BILLID = {1}", TableAliaseName, mainVoucherBillID);

                //最终查询Sql
                string sql = DPCQDataGridStyleUIC.DynamicSqlDetail(dpcqManageForm.MainBillTypeID, TableAliaseName, whereClause);

                DataTable queryResult = DPCQManageService.FindDataBySQL(sql);
                QueryAndShowVoucher(FPDetailVoucher, queryResult);

                int columnBDGAgencyIndex = DPCQDataGridStyleUIC.GetFieldVColNo(2, "BDGAGENCY");      

                // Each loaded detail row is tagged Unchanged before the sum row is appended, so
                // the sum row gets no state tag.
                for (int detailRowIndex = 0; detailRowIndex < FPDetailVoucher.ActiveSheet.RowCount; detailRowIndex++)
                {
                    FPDetailVoucher.ActiveSheet.Rows[detailRowIndex].Tag = DetailRowState.Unchanged;
                }

                DPCQDataGridStyleUIC.AddSumRow(FPDetailVoucher);
            }
            catch (System.Exception errorInfo)
            {
                // The row index is attached to the exception before it is rethrown for the caller
                // to report.
                AddExceptionData(this, errorInfo, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw errorInfo;
            }
            finally
            {
                DPCQSelectSourceVoucherForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 弹出单据挑选Form
        /// </summary>
        public void SelectSourceVoucher(LANDANEX.WF.Model.WFActionDesc actionDesc)
        {
            try
            {
                // Picking source vouchers works only after an add or edit has begun; in Browse
                // state a notice is shown and nothing changes.
                if (base.EditState == LANDANEX.PT.UIControl.EditState.Browse)
                {
                    ShowInformationMsg(Resource.INFO_PV_61006);
                    return;
                }

                //判断数据权限，如果为none，将被屏蔽
                if (DataRight == "none") return;


                DataTable allAvailableItems = null;

                // The picker fills selectedNO with the chosen numbers and, through ref, replaces
                // allAvailableItems with the rows those numbers are matched against; CurRow tells
                // it which main row is being filled.
                List<string> selectedNO = new List<string>();

                // 弹出来源单据挑选窗口
                DialogResult rs = SelectSourceVoucherUIC.SelectSourceVoucher(selectedNO, ref allAvailableItems, DataRight, this.BussnessForm.CurRow);
                // Cancelling the picker also drops the pending new main row, without a prompt,
                // through Cancel(false).
                if (rs == DialogResult.Cancel)
                {
                    Cancel(false);
                    return;
                }

                // The main row is rebuilt from the picker's grouped grid before any detail rows
                // are added; then the picked rows go into the detail grid, the active main column
                // moves to FUNDTYPE, and edit mode is switched off.
                ResetMainVoucher(DPCQDataGridStyleUIC, this.FPMainVoucher
                    , SelectSourceVoucherUIC.DPCQSelectSourceVoucherForm.groupVoucherDataGrid, dpcqManageForm.CurRow, SelectSourceVoucherUIC.GroupCount);
                DisplaySelectedDPCQ(selectedNO, allAvailableItems);

                FPMainVoucher.ActiveSheet.ActiveColumnIndex = DPCQDataGridStyleUIC.GetFieldVColNo(1, "FUNDTYPE");

                // 完成关闭编辑状态的设置
                DPCQDataGridStyleUIC.EditModeoff_MainVoucher();
            }
            catch (System.Exception e)
            {
                // Errors are shown and not rethrown, so the form stays in its current edit state.
                ShowErrorMsg(Resource.ERROR_PV_61009, e);
            }
        }

        #region 单据增删改

        /// <summary>
        /// 界面上的取消按钮的消息响应，针对浏览、新增、修改状态进行分别处理。
        /// </summary>
        public void Cancel()
        {
            try
            {
                // Version used by the Cancel button, with a prompt; errors are reported, not
                // thrown.
                Cancel(true);
            }
            catch (System.Exception errorInfo)
            {
                ShowErrorMsg(Resource.ERROR_PV_61001, errorInfo);
            }
        }

        /// <summary>
        /// 取消业务单据的编辑状态
        /// </summary>
        /// <param name="showMsg"></param>
        public void Cancel(bool showMsg)
        {
            try
            {
                // Only Add state has anything to undo; Browse and Edit are left as they are, and
                // any other state passes through the switch doing nothing. With showMsg the new
                // row is dropped only when the question returns OK.
                switch (base.EditState)
                {
                    case EditState.Add:
                        if (showMsg)        // 真正弹出确认提示
                        {
                            if (ShowQuestionMsg(Resource.INFO_PV_61001) == DialogResult.OK)
                            {
                                CancelAddData();      // 将修改的状态变为原始状态
                            }
                        }
                        else                // 不提示直接退出
                        {
                            CancelAddData();      // 将修改的状态变为原始状态
                        }
                        break;
                    case EditState.Browse:
                        break;
                    case EditState.Edit:
                        break;
                }
            }
            catch (System.Exception errorInfo)
            {
                ShowErrorMsg(Resource.ERROR_PV_61001, errorInfo);
            }
        }

        /// <summary>
        /// Callers use it in Add state to drop the new main row at CurRow: state goes back to
        /// Browse, the row's first cell is cleared and the row removed, and the detail grid is
        /// emptied. If main rows remain, row 0 becomes active, its details are loaded and
        /// SetDetailVoucherControlRealonly is called with true; otherwise both grids stay empty.
        /// </summary>
        private void CancelAddData()
        {
            base.EditState = EditState.Browse;
            dpcqManageForm.sbState.Panels[0].Text = "操作状态：浏览";
            //删除主表数据
            FPMainVoucher.ActiveSheet.Cells[dpcqManageForm.CurRow, 0].Text = "";
            FPMainVoucher.ActiveSheet.Rows.Remove(this.BussnessForm.CurRow, 1);
            //删除细表数据
            FPDetailVoucher.ActiveSheet.RowCount = 0;

            //重新查询数据
            if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                this.FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
                QueryDetailVouchers(0);
                this.BussnessForm.CurRow = 0;

                SetDetailVoucherControlRealonly(true);
            }
        }
        #endregion 单据增删改

        #region 处理方法
        /// <summary>
        /// Adds the picked rows after any detail rows already present, focuses the first detail row
        /// if there is one, then appends the sum row; errors go back to the caller.
        /// </summary>
        private void DisplaySelectedDPCQ(List<string> selectedNO, DataTable sourceData)
        {
            try
            {
                // 将选中的内容添加到Detail Voucher支付明细中
                AddSourceDataToDetailVoucher(selectedNO, this.DPCQManageService.Schema, sourceData);
                
                if (this.FPDetailVoucher.ActiveSheet.RowCount > 0)
                {
                    this.FPDetailVoucher.Focus();
                    this.FPDetailVoucher.ActiveSheet.SetActiveCell(0, 0);
                }
                DPCQDataGridStyleUIC.AddSumRow(FPDetailVoucher);
            }
            catch (System.Exception errorInfo)
            {
                throw errorInfo; 
            }
        }

        /// <summary>
        /// 将可用的单据数据显示到支付明细里面
        /// </summary>
        /// <param name="selectedNO"></param>
        /// <param name="dbSchema"></param>
        /// <param name="sourceData"></param>
        private void AddSourceDataToDetailVoucher(List<string> selectedNO, string dbSchema, DataTable sourceData)
        {
            try
            {
                // mappingArray[c,0] is the source column whose text fills grid column c, and
                // mappingArray[c,1] the one whose value goes into that cell's Tag; -1 means none.
                int[,] mappingArray = GetMappingBetweenColumnAndDataGrid(sourceData);
          
                string fieldValue;
                DataRow[] selectedDataItems;
                int newRowIndex = -1;
                int columnBDGAgencyIndex = DPCQDataGridStyleUIC.GetFieldVColNo(2, "BDGAGENCY");
                // A missing budget-agency or GB-code column only raises a warning; rows are still
                // copied.
                if (columnBDGAgencyIndex == -1)
                {
                    ShowExclamationMsg("明细单没有配置预算单位，请通过管理平台调整单据配置。");
                }
                int columnBDGAgencyGBCODEIndex = DPCQDataGridStyleUIC.GetFieldVColNo(2, "BDGGBCODE");
                if (columnBDGAgencyGBCODEIndex == -1)
                {
                    ShowExclamationMsg("明细单没有配置预算单位的国标码，请通过管理平台调整单据配置。");
                }

                // Each picked number is looked up by DIREPAYNO; single quotes are doubled and null
                // becomes empty text for the filter, so "A'1" gives DIREPAYNO='A''1'. A number
                // with no match adds no row, and when several rows match only the first is copied.
                for (int noIndex = 0; noIndex < selectedNO.Count; noIndex++)
                {
                    // 找到对应的数据行, 并添加到单据行里面
                    selectedDataItems = sourceData.Select(String.Format("DIREPAYNO='{0}'", (selectedNO[noIndex] ?? "").Replace("'", "''")));
                    if (selectedDataItems.Length > 0)
                    {
                        // The new row is appended at the end and made active, so later cell writes
                        // land there.
                        FPDetailVoucher.ActiveSheet.Rows.Count+=1;
                        newRowIndex = FPDetailVoucher.ActiveSheet.Rows.Count-1;
                        FPDetailVoucher.ActiveSheet.ActiveRowIndex = newRowIndex;
                        // Column 0 is skipped, matching the mapping, which never fills its row 0.
                        for (int dataColumnIndex = 1; dataColumnIndex < FPDetailVoucher.ActiveSheet.ColumnCount; dataColumnIndex++)
                        {
                            if (mappingArray[dataColumnIndex, 0] != -1)
                            {
                                fieldValue = selectedDataItems[0][mappingArray[dataColumnIndex, 0]].ToString();
                                // A source value whose text is "[]" leaves the new cell's text
                                // unset.
                                if (fieldValue!="[]")
                                {
                                    FPDetailVoucher.ActiveSheet.Cells[newRowIndex, dataColumnIndex].Text = fieldValue;
                                }

                            }
                            if (mappingArray[dataColumnIndex, 1] != -1)
                            {
                                // The Tag gets the raw source value rather than its text.
                                FPDetailVoucher.ActiveSheet.Cells[newRowIndex, dataColumnIndex].Tag = selectedDataItems[0][mappingArray[dataColumnIndex, 1]];
                            }
                        }
                        // Marked Add, unlike rows loaded by QueryDetailVouchers, which are marked
                        // Unchanged.
                        FPDetailVoucher.ActiveSheet.Rows[newRowIndex].Tag = DetailRowState.Add;
                    }
                }
            }
            catch (System.Exception errorInfo)
            {
                throw errorInfo; 
            }
        }

        // 获取DataTable对象和FarPointDataGrid对象之间列的映射关系。
        protected int[,] GetMappingBetweenColumnAndDataGrid(DataTable allOfDataItems)
        {
            try
            {
                ColumnInfo colInfo = null;
                // 对于弹出的源单据和明细列的对应情况列表集
                int[,] mappingArray = new int[FPDetailVoucher.ActiveSheet.ColumnCount, 2];
                for (int detailColumnIndex = 1; detailColumnIndex < FPDetailVoucher.ActiveSheet.ColumnCount; detailColumnIndex++)
                {
                    // The header cell's Tag holds the column's ColumnInfo; a column without one
                    // gets -1 in both slots.
                    colInfo = FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, detailColumnIndex].Tag as ColumnInfo;
                    if (null != colInfo)
                    {
                        if (null != colInfo.DicColumn)               // 对码表列的处理
                        {
                            // 对Combo列进行特殊处理
                            if (string.IsNullOrEmpty(colInfo.DicColumn.SourceElement))
                            {
                                mappingArray[detailColumnIndex, 0] = allOfDataItems.Columns.IndexOf(colInfo.DicColumn.ColumnCode);
                                mappingArray[detailColumnIndex, 1] = -1;
                            }
                            else if (colInfo.DicColumn.CodeFormat != "####")
                            {
                                mappingArray[detailColumnIndex, 0] = allOfDataItems.Columns.IndexOf(colInfo.DicColumn.ColumnCode + "_1");
                                mappingArray[detailColumnIndex, 1] = allOfDataItems.Columns.IndexOf(colInfo.DicColumn.ColumnCode + "_2");
                            }
                            else
                            {
                                // CodeFormat "####": text from ColumnCode, no tag.
                                mappingArray[detailColumnIndex, 0] = allOfDataItems.Columns.IndexOf(colInfo.DicColumn.ColumnCode);
                                mappingArray[detailColumnIndex, 1] = -1;
                            }

                        }
                        else                                    // 对明细列的处理
                        {
                            // A plain detail column takes its text from the column named by
                            // VmDetailCfg.FColCode and sets no tag.
                            mappingArray[detailColumnIndex, 0] = allOfDataItems.Columns.IndexOf(colInfo.VmDetailCfg.FColCode);
                            mappingArray[detailColumnIndex, 1] = -1;
                        }
                    }
                    else
                    {
                        mappingArray[detailColumnIndex, 0] = -1;
                        mappingArray[detailColumnIndex, 1] = -1;
                    }
                }
                return mappingArray;
            }
            catch (System.Exception errorInfo)
            {
                throw errorInfo; 
            }
        }

        /// <summary>
        /// 关联主细表查询的Where条件
        /// </summary>
        /// <param name="tableAliaseName"></param>
        /// <param name="keyColumnName"></param>
        /// <param name="billIds"></param>
        /// <param name="dataRight"></param>
        /// <param name="queryDomain"></param>
        /// <returns></returns>
        protected string GetQueryWhereForMainDetailVoucher(string tableAliaseName, string keyColumnName, string billIds, string dataRight, string queryDomain)
        {
            try
            {
                System.Text.StringBuilder where = new System.Text.StringBuilder();

                // The query condition is used only when it differs from exactly " where 1=1 "; its
                // leading run of spaces and the letters w, h, e and r is trimmed, so " where
                // T.A=1" becomes "T.A=1".
                if (queryDomain != " where 1=1 ")
                {
                    //查询域如果包含ORACLE的字段则通过本接口查询不到数据

                    where.Append(queryDomain.TrimStart(new Char[] { ' ', 'w','h', 'e', 'r', 'e' }));
                }
                // With bill IDs the clause limits rows to those BILLIDs, adds the data right when
                // it is given, and keeps only rows whose key is the MAX key for their BILLID in
                // the main table (schema and table code joined with no separator). Example:
                // condition " where 1=1 ", IDs "3,5", no data right, alias T, key DPCQID gives "
                // where  (T.BILLID IN (3,5)) AND T.DPCQID IN ((SELECT MAX(DPCQID) DPCQID FROM ...
                // GROUP BY BILLID)) ".
                if (billIds.Length > 0)
                {
                    if (where.Length > 0)
                    {
                        where.Append(" AND ");
                    }
                    where.Append(" (");
                    where.Append(tableAliaseName);
                    where.Append(".BILLID IN (").Append(billIds).Append("))");
                    if (where.Length > 0 && dataRight.Length > 0)
                    {
                        where.Append(" AND (");
                        where.Append(dataRight);
                        where.Append(")");
                    }
                    // 判断是否需要显示
                    if (where.Length > 0)
                    {
                        where.Append(" AND ").Append(tableAliaseName).Append(".").Append(keyColumnName);
                        where.Append(" IN ");
                        where.Append("((SELECT MAX(").Append(keyColumnName).Append(") ").Append(keyColumnName).Append(" FROM ");
                        where.Append(Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema).Append(VoucherMainTableDefine.TableCode).Append(" GROUP BY BILLID)) ");
                    }
                }
                else if (where.Length > 0)
                {
                    where.Append(" AND 1=0");
                }
                else
                {
                    where.Append(" 1=0");
                }
                if (where.Length > 0)
                {
                    where.Insert(0, " where ");
                }
                return where.ToString();
            }
            catch (System.Exception errorInfo)
            {
                // Each input is attached to the exception before it is rethrown.
                AddExceptionData(this, errorInfo, "tableAliaseName", tableAliaseName);
                AddExceptionData(this, errorInfo, "keyColumnName", keyColumnName);
                AddExceptionData(this, errorInfo, "dataRight", dataRight);
                AddExceptionData(this, errorInfo, "queryDomain", queryDomain);                
                throw errorInfo; 
            }
        }
        #endregion 处理方法

        #region 控件事件

        /// <summary>
        /// 工具条点击
        /// 功	能：工具条点击事件响应
        /// 参	数：object sender：消息的发送者
        ///       Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e：事件参数
        /// 返回值：无
        /// </summary>
        private void utmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                dpcqManageForm.Cursor = Cursors.WaitCursor;
                // Only the close and help keys do anything; other tools are ignored and any
                // exception is swallowed. Closing raises FormClosing, which may ask about unsaved
                // data.
                switch (e.Tool.Key)
                {
                    case "关闭":
                        dpcqManageForm.Close();
                        break;
                    case "帮助":       //绑定帮助系统到界面
                        dpcqManageForm.ShowHelp();
                        break;
                }
            }
            catch { }
            finally
            {
                dpcqManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 查询单据的区别（查待办、已办）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optVoucherQueryType_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A switch outside Browse state shows a notice and forces the to-do option back
                // on.
                if (base.EditState != LANDANEX.PT.UIControl.EditState.Browse)
                {
                    ShowInformationMsg(String.Format(String.Format(Resource.INFO_PV_61005, VoucherDefineInfo.VoucherName)));         //只有在浏览状态才能切换是否待办
                    dpcqManageForm.optUndoVoucher.Checked = true;
                    return;
                }
                // In Browse state both grids are only cleared; new data appears only after the
                // next query.
                dpcqManageForm.Cursor = Cursors.WaitCursor;

                // 清除主表数据
                DPCQDataGridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
                // 清除细表数据
                DPCQDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);
            }
            catch (System.Exception errorInfo)
            {
                ShowErrorMsg(Resource.ERROR_PV_61003, errorInfo);
            }
            finally
            {
                dpcqManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 关闭窗体的时候检查相应的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DPCQManageForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                string message = "";
                // Add and Edit ask before closing and keep the form open when the answer is
                // Cancel; Browse closes freely, and any other state leaves e.Cancel as received.
                // If anything throws, the error is shown and the form still closes.
                switch (base.EditState)
                {
                    case EditState.Add:          // 增加状态询问用户是否将输入的数据放弃
                        message = String.Format(Resource.INFO_PV_61003, VoucherDefineInfo.VoucherName);
                        e.Cancel = ShowQuestionMsg(message) == DialogResult.Cancel;
                        break;
                    case EditState.Edit:          // 修改状态询问用户是否将修改的数据放弃
                        message = String.Format(Resource.INFO_PV_61004, VoucherDefineInfo.VoucherName);
                        e.Cancel = ShowQuestionMsg(message) == DialogResult.Cancel;
                        break;
                    case EditState.Browse:
                        e.Cancel = false;
                        return;
                }
            }
            catch (System.Exception errorInfo)
            {
                ShowErrorMsg(Resource.ERROR_PV_61005, errorInfo);
                e.Cancel = false;
            }
        }

        /// <summary>
        /// 选择是否单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FPMainVoucher_CellClick(object sender, CellClickEventArgs e)
        {
            try
            {
                // 如果是钩选框
                if (e.Column == 0
                    && FPMainVoucher.ActiveSheet.Columns[0].CellType is FarPoint.Win.Spread.CellType.CheckBoxCellType
                    && FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    if (EditState != EditState.Browse)
                    {
                        return;
                    }

                    // 钩选单据
                    if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value == null)            //如果为null，自动被设置为true
                    {
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = true;
                    }
                    else if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value is bool)      // 影响布尔值,如果为真的，更改为假的，如果为假的更改为真的
                    {
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = !(bool)FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value;
                    }
                    else                                                                    // 其他类型的值，设置为假的
                    {
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = false;
                    }
                }
            }
            catch (System.Exception errorInfo)
            {
                ShowErrorMsg("设置单据的钩选状态时出现错误", errorInfo);
            }
            finally
            {
                // Resets the cursor even though this handler never sets a wait cursor.
                dpcqManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 当Voucher的选中行改变的时候响应相应的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FPMainVoucher_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // 如果count行数为零return
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    return;
                }

                // 查询当前记录的明细数据
                if (this.BussnessForm.CurRow != e.Range.Row
                    && base.EditState == LANDANEX.PT.UIControl.EditState.Browse)
                {
                    QueryDetailVouchers(e.Range.Row);
                    this.BussnessForm.CurRow = e.Range.Row;
                }
            }
            catch (System.Exception errorInfo)
            {
                ShowErrorMsg(Resource.ERROR_PV_61002, errorInfo);
            }
        }
        #endregion 控件事件
    }
}
