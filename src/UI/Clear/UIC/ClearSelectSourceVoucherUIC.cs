/*
 * Lets the user pick booked direct-payment vouchers that have not yet been cleared, and hands the
 * checked voucher numbers and the full query result back to the clearing management screen. The
 * filter grid is seeded from the management grid's filter columns when the form loads. The
 * toolbar's Query button builds a WHERE clause from workflow status, existing clear details, the
 * data-right condition and the filter grid, then fills the list grid. SelectSourceVoucher shows
 * the form modally and, on OK, reads the checkbox column to collect the chosen numbers. The list's
 * DataTable is kept in the grid's Tag between the query and the return.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;

using LANDANEX.RP.UI.CLEAR.Forms;
using LANDANEX.RP.UI.Clear.Forms;
using LANDANEX.PT.UIControl;
using LANDANEX.RP.BLL.Clear;
using System.Data;
using LANDANEX.PT.FpSpeadControl;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.RP.UI.BasicUIC;

namespace LANDANEX.RP.UI.Clear.UIC
{
    /// <summary>
    /// 清算的选择来源单据窗口的UIC。
    /// </summary>
    internal class ClearSelectSourceVoucherUIC : RPSelectSourceVoucherBaseUIC
    {
        #region 声明变量
        /// <summary>
        /// 选择来源单据窗口。
        /// </summary>
        private ClearSelectSourceVoucherForm clearSelectSourceVoucherForm;
        /// <summary>
        /// 清算管理窗口的UIC。
        /// </summary>
        private ClearManageUIC clearManageUIC;
        /// <summary>
        /// 清算管理服务。
        /// </summary>
        private IClearManageService clearManageService;
        /// <summary>
        /// 直接清算的选择来源单据的表格的样式编辑器类。
        /// </summary>
        private FpSpreadStyle gridStyleUIC;
        /// <summary>
        /// 表格当前行的行索引。
        /// </summary>
        private int voucherCurrentRowIndex;
        #endregion

        #region
        /// <summary>
        /// 选择来源单据窗口。
        /// </summary>
        public ClearSelectSourceVoucherForm ClearSelectSourceVoucherForm
        {
            get { return clearSelectSourceVoucherForm; }
            set { clearSelectSourceVoucherForm = value; }
        }
        /// <summary>
        /// 清算管理窗口的UIC。
        /// </summary>
        private ClearManageUIC ClearManageUIC
        {
            get { return clearManageUIC; }
            set { clearManageUIC = value; }
        }
        /// <summary>
        /// 直接清算的选择来源单据的表格的样式编辑器类。
        /// </summary>
        internal FpSpreadStyle GridStyleUIC
        {
            get { return gridStyleUIC; }
            set { gridStyleUIC = value; }
        }
        /// <summary>
        /// 表格当前行的行索引。
        /// </summary>
        protected int VoucherCurrentRowIndex
        {
            get { return voucherCurrentRowIndex; }
            set { voucherCurrentRowIndex = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="selectSourceVoucherForm"></param>
        internal ClearSelectSourceVoucherUIC(ClearManageForm ownerForm, ClearSelectSourceVoucherForm selectSourceVoucherForm, ClearManageUIC clearManageUIC)
            : base(ownerForm, selectSourceVoucherForm, clearManageUIC.TableAliaseName, selectSourceVoucherForm.grdDPCQList, null)
        {
            this.ClearSelectSourceVoucherForm = selectSourceVoucherForm;
            this.ClearManageUIC = clearManageUIC;
            this.clearManageService = clearManageUIC.ClearManageService;
            // The handlers are attached before InitializeDatagrid runs, but none of them can fire
            // until the form is shown by SelectSourceVoucher.
            this.ClearSelectSourceVoucherForm.Load += new EventHandler(selectSourceVoucherForm_Load);
            this.ClearSelectSourceVoucherForm.utmToolBar.ToolClick += new ToolClickEventHandler(utmToolBar_ToolClick);
            this.ClearSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn += new EventHandler(groupVoucherDataGrid_EditModeOn);

            // Runs in the constructor so that GridStyleUIC exists before the Load handler and
            // SelectSourceVoucher use it.
            this.InitializeDatagrid();
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 选择要清算的直接支付凭证窗口。
        /// </summary>
        /// <param name="selectedNO">调用窗口传入的已选择的单据的流水号，如果没有已选单据请传入null。
        /// 选择完成后本参数将返回选择窗口中的所有已选单据的流水号。</param>
        /// <param name="allData">本参数将返回来源单据的所有数据。</param>
        /// <param name="dataRight">单据的数据权限条件。</param>
        /// <param name="voucherCurrentRowIndex">调用窗口传入的调用窗口的表格的当前行的行索引。</param>
        /// <returns></returns>
        public DialogResult SelectSourceVoucher(List<string> selectedNO, ref DataTable allData, string dataRight, int voucherCurrentRowIndex)
        {
            try
            {
                // Both values must be set before ShowDialog: the Load handler reads
                // VoucherCurrentRowIndex while the form opens, and the Query button later reads
                // DataRight.
                this.DataRight = dataRight;
                this.VoucherCurrentRowIndex = voucherCurrentRowIndex;
                // Blocks until a toolbar handler sets DialogResult and closes the form; only OK,
                // after its checks, yields DialogResult.OK.
                DialogResult dialogResult = this.ClearSelectSourceVoucherForm.ShowDialog(this.OwnerForm);
                if (dialogResult == DialogResult.OK)
                {
                    // Looks up the grid column that displays DIREPAYNO; its cell text is what gets
                    // returned as each selected voucher's number.
                    int colNOVColIndex = this.GridStyleUIC.GetFieldVColNo(1, "DIREPAYNO");
                    for (int i = 0; i < this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.RowCount; i++)
                    {
                        // Column 0 holds the checkbox set up by DealwithFirstColumn. When
                        // selectedNO is null the loop still runs but adds nothing, so only allData
                        // is returned.
                        if (selectedNO != null && Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                        {
                            selectedNO.Add(this.FPMainVoucher.ActiveSheet.Cells[i, colNOVColIndex].Text);
                        }
                    }
                    // Tag holds the DataTable stored by QueryAndDisplaySourceData. The 'as' cast
                    // gives null if Tag holds no DataTable.
                    allData = this.ClearSelectSourceVoucherForm.grdDPCQList.Tag as DataTable;
                }
                return dialogResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 私有方法

        #region 事件
        /// <summary>
        /// 选择来源单据窗口的加载事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectSourceVoucherForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Keyed by the column's visual index in the management grid, so the filter rows
                // come out in on-screen column order. A filter column that is not found (-1) is
                // left out, and two filter columns with the same index would make Add throw; the
                // catch reports that as a load error.
                SortedList<int, ColumnInfo> sortFilterColumns = new SortedList<int, ColumnInfo>();
                int colVIndex = -1;
                for (int i = 0; i < this.ClearManageUIC.FilterColumns.Count; i++)
                {
                    colVIndex = this.ClearManageUIC.ClearDataGridStyleUIC.GetFieldVColNo(1, this.ClearManageUIC.FilterColumns[i]);
                    if (colVIndex != -1)
                    {
                        // The ColumnInfo kept in the management grid's header Tag carries the
                        // input style later read by groupVoucherDataGrid_EditModeOn.
                        sortFilterColumns.Add(colVIndex, (ColumnInfo)this.ClearManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, colVIndex].Tag);
                    }
                }
                // Fills the filter grid from the management grid's row at VoucherCurrentRowIndex,
                // limited to the filter columns collected above.
                this.GridStyleUIC.SetGroupVoucherDataGrid(this.ClearManageUIC.FPMainVoucher, this.ClearSelectSourceVoucherForm.groupVoucherDataGrid, this.GroupCount, true, this.VoucherCurrentRowIndex, sortFilterColumns);
                // Column 1 is activated because the handler for edit mode reads each cell's
                // ColumnInfo from the column to its left.
                this.ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.SetActiveCell(0, 1);
                // Clears the cells of any earlier query so that reopening the dialog does not show
                // stale vouchers.
                this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.ClearRange(0, 0, this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.RowCount,
                    this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.ColumnCount, false);
                this.GridStyleUIC.ClearActiveSheetRow(this.FPMainVoucher);
                this.ClearSelectSourceVoucherForm.Text = "选择要清算的直接支付凭证";
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg("选择来源单据窗口的加载事件出现错误！", ex);
            }
        }

        /// <summary>
        /// 单击工具栏时发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utmToolBar_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                // Each case matches the key of a tool on the form's toolbar; any other key is
                // ignored.
                switch (e.Tool.Key)
                {
                    case "Query":
                        this.QuerySourceVoucher();
                        break;
                    // OK keeps the dialog open when a filter value is missing or no rows were
                    // queried. It does not require any row to be checked, so the caller can get an
                    // empty selectedNO with DialogResult.OK.
                    case "OK":
                        //验证过滤条件列的值是否都已有值
                        if (!MainVoucherFilterColumnsHaveValues(this.ClearManageUIC.FilterColumns, this.ClearManageUIC.ClearDataGridStyleUIC,
                            this.ClearSelectSourceVoucherForm.groupVoucherDataGrid, this.GroupCount))
                        {
                            return;
                        }
                        if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                        {
                            this.ShowExclamationMsg("没有要汇总的数据！");
                            return;
                        }
                        this.ClearSelectSourceVoucherForm.DialogResult = DialogResult.OK;
                        this.ClearSelectSourceVoucherForm.Close();
                        break;
                    case "Cancel":
                        this.ClearSelectSourceVoucherForm.DialogResult = DialogResult.Cancel;
                        this.ClearSelectSourceVoucherForm.Close();
                        break;
                    // SelectAll and UnSelectAll only change the checkbox column; nothing is
                    // queried again.
                    case "SelectAll":
                        //全选。
                        this.SelectOrClearAll(true);
                        break;
                    case "UnSelectAll":
                        //全不选。
                        this.SelectOrClearAll(false);
                        break;
                    case "ExportToExcel":
                        //导出到EXCEL。
                        SaveFileDialog saveFileDlg = new SaveFileDialog();
                        saveFileDlg.DefaultExt = "xls";
                        saveFileDlg.Filter = "Excel 文件|*.xls";
                        saveFileDlg.Title = "导出为";
                        // The export runs only when the user confirms and a file name is given.
                        if (saveFileDlg.ShowDialog(this.ClearSelectSourceVoucherForm) == DialogResult.OK && saveFileDlg.FileName.Length > 0)
                        {
                            // Writes the list grid itself, with custom column headers and only the
                            // rows left visible by any filter.
                            this.ClearSelectSourceVoucherForm.grdDPCQList.SaveExcel(saveFileDlg.FileName, FarPoint.Excel.ExcelSaveFlags.SaveCustomColumnHeaders | FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);
                            this.ShowInformationMsg("导出成功!");
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg(Resource.ERROR_PV_61008, ex);
            }
        }

        /// <summary>
        /// 选择组织机构界面的单击来源单据表的单元格时发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupVoucherDataGrid_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                // Editing a filter value makes the listed vouchers out of date, so the result rows
                // are cleared before the new value is picked.
                GridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
                // The ColumnInfo that describes a filter value sits in the Tag of the cell one
                // column to the left, the same layout that made SetActiveCell(0, 1) pick the first
                // value cell.
                object tag = ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[
                    ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index, ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index - 1].Tag;
                // A cell with no ColumnInfo to its left is edited as plain text, with no picker.
                if (tag == null)
                {
                    return;
                }
                ColumnInfo column = (ColumnInfo)tag; //当前单元格的列
                // Input style 2 is a drop-down with a detail-selection button, so editing opens
                // the element picker instead of in-place typing.
                if (column.VmMainShow.InputStyle == 2)
                {//下拉框带详细选择按钮
                    int rowIndex = ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index;
                    int columnIndex = ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index;
                    string text = ""; object selElementItemTag = null;
                    // On OK the picker has already written the display text and the item tag into
                    // the cell; they are read back here so they can be applied again after editing
                    // is cancelled.
                    if (this.ClearManageUIC.ClearDataGridStyleUIC.SelElementItemByForm(ClearSelectSourceVoucherForm.groupVoucherDataGrid, rowIndex, columnIndex, column) == DialogResult.OK)
                    {
                        //用户选择了一项返回选择的显示内容
                        text = ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, columnIndex].Text;
                        selElementItemTag = ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, columnIndex].Tag;
                        //结束编辑
                        ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[columnIndex].ResetWidth();
                    }
                    else
                    {
                        // If the picker is cancelled, the cell is cleared: both its text and its
                        // tag are set to empty.
                        text = "";
                        selElementItemTag = null;
                    }
                    // Writes the chosen text and tag into the active cell and resizes the column
                    // to fit its content.
                    SetCellText setCellText = (string cellText, object cellTag) =>
                    {
                        ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Text = cellText;
                        ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Tag = cellTag;
                        // GetPreferredWidth measures the column's current content, so it has to
                        // run after the new text is set.
                        float preferredWidth = this.ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.GetPreferredWidth();
                        this.ClearSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.Width = preferredWidth;
                    };

                    //结束编辑
                    ClearSelectSourceVoucherForm.groupVoucherDataGrid.CancelCellEditing();
                    // Cancelling edit mode first and queuing the write with BeginInvoke makes the
                    // text and tag land on a later message-loop pass, after the cell has left edit
                    // mode.
                    ClearSelectSourceVoucherForm.BeginInvoke(setCellText, text, selElementItemTag);
                }
                // Cleared a second time so that nothing added to the list during the picker
                // survives the filter change.
                GridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
            }
            catch (Exception exc)
            {
                this.ShowErrorMsg("修改数据时出现错误！", exc);
            }
        }
        #endregion

        #region 表格初始化
        /// <summary>
        /// 初始化表格，主要是控制列的显示、控制只有一行。
        /// </summary>
        private void InitializeDatagrid()
        {
            try
            {
                // The style helper is bound to the voucher grid, the main table, the bill type and
                // the menu; GetFieldVColNo, the SQL builder and the row clearing all go through
                // it.
                this.GridStyleUIC = new FpSpreadStyle(this.FPMainVoucher, null, null, this.VoucherMainTableDefine.TableID, this.BussnessForm.MainBillTypeID, this.MenuId);
                // Must follow the style helper's creation, because DealwithFirstColumn calls
                // GridStyleUIC.
                this.DealwithFirstColumn();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 对第一列进行处理，设置成单据选择用的格式。
        /// </summary>
        private void DealwithFirstColumn()
        {
            try
            {
                // Column 0 becomes the checkbox read by SelectSourceVoucher and written by
                // SelectOrClearAll and QueryAndDisplaySourceData.
                this.GridStyleUIC.SetCheckCellType(this.FPMainVoucher, 0);
                this.FPMainVoucher.ActiveSheet.Columns[0].Visible = true;
                this.FPMainVoucher.ActiveSheet.Columns[0].Width = 40f;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询可清算的直接支付凭证。
        /// </summary>
        private void QuerySourceVoucher()
        {
            try
            {
                //生成查询主表数据Where条件字符串。
                string whereString = this.GenerateWhereConditionString();
                //生成查询主表数据的SQL语句。
                string queryString = this.GenerateQueryString(whereString);
                //查询主表数据。
                this.QueryAndDisplaySourceData(queryString);
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg("查询来源单据时出现错误！", ex);
            }
        }

        /// <summary>
        /// 生成查询主表数据Where条件字符串。
        /// </summary>
        /// <returns>生成的Where条件字符串。</returns>
        private string GenerateWhereConditionString()
        {
            try
            {
                // The clause starts with its own WHERE keyword and is passed whole to DynamicSqlA.
                StringBuilder whereSb = new StringBuilder(" WHERE ");
                //添加"必须是已经记账的直接支付凭证"的条件
                whereSb.Append("(").Append(this.TableAliaseName).Append(".direpayid in (select billid from ");
                // Only vouchers that have a workflow record in one of the preceding workflow steps
                // with status 1 qualify.
                whereSb.Append(this.clearManageService.Schema).Append("t_wfdto where t_wfdto.wfdescid in (");
                // Each ID is followed by a comma. With IDs 3 and 5 the text reads "in (3,5," and
                // the Remove below trims it to "in (3,5".
                for (int i = 0; i < this.PreWFDesc.Count; i++)
                {
                    whereSb.Append(this.PreWFDesc[i].PreWFDescID).Append(",");
                }
                //删除最后一个逗号。
                whereSb.Remove(whereSb.Length - 1, 1);
                // Closes the id list, the subquery and the outer group; the next clause drops any
                // voucher whose DIREPAYNO already has a row in t_rpcleardetail.
                whereSb.Append(") and t_wfdto.status=1))");
                //直接支付单据查询时过滤已经进行了清算的
                whereSb.Append("and (not exists(select 0 from ").Append(this.clearManageService.Schema).Append("t_rpcleardetail  where " + this.clearManageService.Schema + " t_rpcleardetail.direpayno=").Append(this.TableAliaseName).Append(".direpayno)) ");
                //在外层添加数据权限限制条件
                if (!string.IsNullOrEmpty(this.DataRight))
                {
                    // The data-right text is wrapped in parentheses so that any OR inside it
                    // cannot escape the AND that joins it to the earlier conditions.
                    whereSb.Append(" AND (");
                    whereSb.Append(this.DataRight);
                    whereSb.Append(")");
                }
                // Adds the values typed in the filter grid, wrapped in the same way; when every
                // filter is empty, nothing is added.
                string filterString = this.GenerateWhereStringByMainVoucherInfo(this.GridStyleUIC, this.ClearManageUIC.FilterColumns, this.ClearSelectSourceVoucherForm.groupVoucherDataGrid, this.GroupCount, this.TableAliaseName);
                if (!string.IsNullOrEmpty(filterString))
                {
                    whereSb.Append(" AND (");
                    whereSb.Append(filterString);
                    whereSb.Append(")");
                }
                return whereSb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 生成根据输入自动生成查询主表数据的SQL语句。
        /// </summary>
        /// <param name="whereCondition">查询的Where条件。</param>
        /// <returns></returns>
        private string GenerateQueryString(string whereCondition)
        {
            try
            {
                // The SELECT is built from the main table definition and the bill type, with the
                // alias matching the one used in the WHERE text.
                return this.GridStyleUIC.DynamicSqlA(this.VoucherMainTableDefine, this.ClearSelectSourceVoucherForm.MainBillTypeID, this.TableAliaseName, whereCondition);
            }
            catch (Exception ex)
            {
                // The WHERE text is attached to the exception before it is re-thrown, so the error
                // report shows the failing condition.
                this.AddExceptionData(this, ex, "whereCondition", whereCondition);
                throw ex;
            }
        }

        /// <summary>
        /// 查询并显示来源单据的数据。
        /// </summary>
        /// <param name="queryString">查询的SQL语句。</param>
        private void QueryAndDisplaySourceData(string queryString)
        {
            try
            {
                // The result is stored on the grid's Tag so that SelectSourceVoucher can return
                // the whole table, not just the visible cells.
                DataTable sourceData = this.clearManageUIC.ClearManageService.FindDataBySQL(queryString);
                this.ClearSelectSourceVoucherForm.grdDPCQList.Tag = sourceData;
                // For each grid column, slot 0 holds the index of the DataTable column that gives
                // its text and slot 1 the index that gives its Tag; -1 means none. Row 0 of the
                // array is never filled or read.
                int[,] columnNamesAndFGNoArray = new int[this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.ColumnCount, 2]; //记录主表数据中包含的列及相应的辅助显示列，第一个是数据的索引，第二个是辅助显示数据的索引。
                ColumnInfo colInfo = null;
                // Starting at 1 keeps the checkbox column out of the mapping.
                for (int i = 1; i < this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.ColumnCount; i++)//第0列是数据权限控制列，不是表中的
                {
                    colInfo = (ColumnInfo)this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                    if (colInfo != null)
                    {
                        // A column with a source element and a code format other than "####"
                        // returns two result columns. For a column code of AGENCY, AGENCY_1 gives
                        // the displayed text and AGENCY_2 gives the cell Tag.
                        if (!string.IsNullOrEmpty(colInfo.DicColumn.SourceElement) && colInfo.DicColumn.CodeFormat != "####")//CA数据字典节点，因为带详细（因为用户是根据带详细来区分的所以只要sourceElement不是空那么第一列就是树中显示的）
                        {
                            columnNamesAndFGNoArray[i, 0] = sourceData.Columns.IndexOf(colInfo.DicColumn.ColumnCode + "_1");
                            columnNamesAndFGNoArray[i, 1] = sourceData.Columns.IndexOf(colInfo.DicColumn.ColumnCode + "_2");
                        }
                        else
                        {
                            // DataColumnCollection.IndexOf returns -1 when the column is missing
                            // from the result, so such a grid column is skipped in the copy loop.
                            columnNamesAndFGNoArray[i, 0] = sourceData.Columns.IndexOf(colInfo.DicColumn.ColumnCode);//其他根据列代码来获得列相同
                            columnNamesAndFGNoArray[i, 1] = -1;//不需要辅助列
                        }
                    }
                    else
                    {
                        // A column with no ColumnInfo in its header is never filled.
                        columnNamesAndFGNoArray[i, 0] = -1;
                        columnNamesAndFGNoArray[i, 1] = -1;
                    }
                }
                GridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
                // Sizing the sheet to the result, so an empty result leaves no rows and OK will
                // then refuse to close.
                this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.RowCount = sourceData.Rows.Count;
                string tempValue = "";
                for (int i = 0; i < sourceData.Rows.Count; i++)
                {
                    for (int j = 1; j < this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.ColumnCount; j++)
                    {
                        if (columnNamesAndFGNoArray[j, 0] != -1)
                        {
                            tempValue = sourceData.Rows[i][columnNamesAndFGNoArray[j, 0]].ToString();
                            // A value of "[]" is not written, so that cell keeps its current text.
                            if (tempValue != "[]")
                            {
                                this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.Cells[i, j].Text = tempValue;
                            }
                        }
                        // The Tag takes the raw object from the second result column, as a null
                        // cell in the DataTable would give DBNull.
                        if (columnNamesAndFGNoArray[j, 1] != -1)
                        {
                            this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.Cells[i, j].Tag = sourceData.Rows[i][columnNamesAndFGNoArray[j, 1]];
                        }
                    }
                    // Every new row starts unchecked, so nothing is selected until the user ticks
                    // it or uses SelectAll.
                    this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.Cells[i, 0].Value = false;
                }
                this.ClearSelectSourceVoucherForm.grdDPCQList.Focus();
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "queryString", queryString);
                throw ex;
            }
        }
        #endregion

        #region 其他
        /// <summary>
        /// 全选或全取消所有的来源单据。
        /// </summary>
        /// <param name="select"></param>
        private void SelectOrClearAll(bool select)
        {
            // Sets the checkbox of every row, checked when select is true and unchecked when it is
            // false; rows hidden by a grid filter are changed too.
            for (int i = 0; i < this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.RowCount; i++)
            {
                this.ClearSelectSourceVoucherForm.grdDPCQList.ActiveSheet.Cells[i, 0].Value = select;
            }
        }
        #endregion

        #endregion
    }
}
