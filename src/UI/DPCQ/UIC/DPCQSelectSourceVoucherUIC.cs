/*
 * Runs the modal dialog in which a user fills filter values, queries source vouchers and ticks
 * some of them, then returns the ticked voucher numbers and the whole query result. The
 * constructor wires the form's Load, toolbar and edit-mode events and builds the grid style helper
 * with a checkbox in column 0. SelectSourceVoucher stores the data-right filter and row index,
 * then shows the form. Load sets up the filter grid. Query builds a WHERE clause, fills the list
 * and keeps the raw DataTable in the grid Tag. OK closes the form only when the filters are filled
 * and rows exist.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.UIControl;
using LANDANEX.RP.BLL.DPCQ;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.DPCQ.Forms;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.RP.UI.PV.UIC;
using LANDANEX.RP.Model.PV;
using System.Text;
using FarPoint.Excel;
#endregion

namespace LANDANEX.RP.UI.DPCQ.UIC
{

    /// <summary>
    /// 选择来源凭证控制类
    /// </summary>
    internal class DPCQSelectSourceVoucherUIC : RPSelectSourceVoucherBaseUIC
    {
        private DPCQSelectSourceVoucherForm dpcqSelectSourceVoucherForm;
        private DPCQManageUIC dpcqManageUIC;
        /// <summary>
        /// Taken from the manage controller in the constructor. Only its Schema is read here, when
        /// WHERE clauses are built.
        /// </summary>
        private IDPCQManageService dpcqManageService;
        /// <summary>
        /// Created in InitializeDatagrid during construction; every handler below assumes it is
        /// already set.
        /// </summary>
        private FpSpreadStyle gridStyleUIC;
        /// <summary>
        /// Row index of the caller's voucher grid, passed to SetGroupVoucherDataGrid when the form
        /// loads.
        /// </summary>
        private int voucherCurrentRowIndex;

        /// <summary>
        /// 获取选择来源凭证窗口实例
        /// </summary>
        /// <value>选择来源凭证窗口实例</value>
        public DPCQSelectSourceVoucherForm DPCQSelectSourceVoucherForm
        {
            get { return dpcqSelectSourceVoucherForm; }
        }

        /// <summary>
        /// 获取预算过信控制类
        /// </summary>
        /// <value>预算过信控制类</value>
        private DPCQManageUIC DPCQManageUIC
        {
            get { return dpcqManageUIC; }
        }

        /// <summary>
        /// 获取或设置网格样式控制类
        /// </summary>
        /// <value>网格样式控制类</value>
        internal FpSpreadStyle GridStyleUIC
        {
            get { return gridStyleUIC; }
            set { gridStyleUIC = value; }
        }

        /// <summary>
        /// 获取或设置凭证列表网格当前行号
        /// </summary>
        /// <value>凭证列表网格当前行号</value>
        protected int VoucherCurrentRowIndex
        {
            get { return voucherCurrentRowIndex; }
            set { voucherCurrentRowIndex = value; }
        }

        /// <summary>
        /// 初始化类("list_change_property","object_change_property")
        /// </summary>
        /// <param name="ownerForm">所属窗体</param>
        /// <param name="selectSourceVoucherForm">选择来源凭证窗口实例</param>
        /// <param name="dpcqManageUIC">预算补助控制类</param>
        internal DPCQSelectSourceVoucherUIC(DPCQManageForm ownerForm, DPCQSelectSourceVoucherForm selectSourceVoucherForm, DPCQManageUIC dpcqManageUIC)
            : base(ownerForm, selectSourceVoucherForm, dpcqManageUIC.TableAliaseName, selectSourceVoucherForm.grdDPCQList, null)
        {
            dpcqSelectSourceVoucherForm = selectSourceVoucherForm;
            this.dpcqManageUIC = dpcqManageUIC;
            dpcqManageService = dpcqManageUIC.DPCQManageService;

            // Handlers are attached before InitializeDatagrid. Load fires only at ShowDialog and
            // the others need user input, so GridStyleUIC exists before any of them runs.
            dpcqSelectSourceVoucherForm.Load += new EventHandler(selectSourceVoucherForm_Load);
            DPCQSelectSourceVoucherForm.utmToolBar.ToolClick += new ToolClickEventHandler(utmToolBar_ToolClick);
            DPCQSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn += new EventHandler(groupVoucherDataGrid_EditModeOn);

            InitializeDatagrid();
        }

        /// <summary>
        /// 选择来源凭证
        /// </summary>
        /// <param name="selectedNO">被选择的单据编号</param>
        /// <param name="allData">查询出的全部数据</param>
        /// <param name="dataRight">数据权限字符串</param>
        /// <param name="voucherCurrentRowIndex">凭证列表网格当前行号</param>
        /// <returns>对话框结果</returns>
        public DialogResult SelectSourceVoucher(List<string> selectedNO, ref DataTable allData, string dataRight, int voucherCurrentRowIndex)
        {
            try
            {
                // Both values must be set before ShowDialog: the Load handler reads
                // VoucherCurrentRowIndex, and the WHERE clause built by Query reads DataRight.
                DataRight = dataRight;
                VoucherCurrentRowIndex = voucherCurrentRowIndex;
                DialogResult result = DPCQSelectSourceVoucherForm.ShowDialog(OwnerForm);
                if (result == DialogResult.OK)
                {
                    // Finds the DIREPAYNO column by field name. Each row whose column 0 checkbox
                    // is ticked adds that cell's text, appended to selectedNO without clearing
                    // what the caller passed in.
                    int noIndex = GridStyleUIC.GetFieldVColNo(1, "DIREPAYNO");
                    for (int i = 0; i < DPCQSelectSourceVoucherForm.grdDPCQList.ActiveSheet.RowCount; i++)
                    {
                        if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                        {
                            selectedNO.Add(FPMainVoucher.ActiveSheet.Cells[i, noIndex].Text);
                        }
                    }
                    // The DataTable stored in the list grid's Tag by the last query is returned
                    // whole, ticked or not. On Cancel, allData is left as the caller passed it.
                    allData = (DataTable)DPCQSelectSourceVoucherForm.grdDPCQList.Tag;
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 选择来源凭证窗口加载时事件
        /// </summary>
        /// <param name="sender">事件引发对象</param>
        /// <param name="e">事件参数</param>
        private void selectSourceVoucherForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Collects the header ColumnInfo of each filter column found in the main voucher
                // grid, keyed by column number so they stay in column order. A name not found
                // gives -1 and is skipped. Two names mapping to the same column make
                // SortedList.Add throw, which ends in the error message below.
                SortedList<int, ColumnInfo> filterColumnInfos = new SortedList<int, ColumnInfo>();
                int columnNo = -1;
                for (int i = 0; i < DPCQManageUIC.FilterColumns.Count; i++)
                {
                    columnNo = DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, DPCQManageUIC.FilterColumns[i]);
                    if (columnNo != -1)
                    {
                        filterColumnInfos.Add(columnNo, (ColumnInfo)DPCQManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, columnNo].Tag);
                    }
                }

                // Builds the filter grid from the main voucher grid using the caller's row index,
                // puts the cursor in column 1, and empties the list grid so each opening starts
                // without earlier results.
                GridStyleUIC.SetGroupVoucherDataGrid(DPCQManageUIC.FPMainVoucher, DPCQSelectSourceVoucherForm.groupVoucherDataGrid, GroupCount, true, VoucherCurrentRowIndex, filterColumnInfos);
                DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.SetActiveCell(0, 1);
                DPCQSelectSourceVoucherForm.grdDPCQList.ActiveSheet.ClearRange(0, 0, DPCQSelectSourceVoucherForm.grdDPCQList.ActiveSheet.RowCount, DPCQSelectSourceVoucherForm.grdDPCQList.ActiveSheet.ColumnCount, false);
                GridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
                // The title is rebuilt on every load from the voucher definition name.
                DPCQSelectSourceVoucherForm.Text = "选择" + VoucherDefineInfo.VoucherName;
            }
            catch (Exception ex)
            {
                ShowErrorMsg("选择来源单据窗口的加载事件出现错误！", ex);
            }
        }

        /// <summary>
        /// 单据工具条工具单击事件
        /// </summary>
        /// <param name="sender">事件引发对象</param>
        /// <param name="e">事件参数</param>
        private void utmToolBar_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                // Keys not listed here fall through without any action.
                switch (e.Tool.Key)
                {
                    case "Query":
                        QuerySourceVoucher();
                        break;
                    case "OK":
                        // OK needs every filter column in the group grid filled and at least one
                        // listed row; otherwise the form stays open.
                        if (!MainVoucherFilterColumnsHaveValues(DPCQManageUIC.FilterColumns, DPCQManageUIC.DPCQDataGridStyleUIC,
                                DPCQSelectSourceVoucherForm.groupVoucherDataGrid, GroupCount))
                        {
                            return;
                        }
                        if (FPMainVoucher.ActiveSheet.RowCount == 0)
                        {
                            ShowExclamationMsg("没有要汇总的数据！");
                            return;
                        }
                        // Setting DialogResult before Close makes ShowDialog in
                        // SelectSourceVoucher return OK, which triggers reading the ticked rows.
                        DPCQSelectSourceVoucherForm.DialogResult = DialogResult.OK;
                        DPCQSelectSourceVoucherForm.Close();
                        break;
                    case "Cancel":
                        DPCQSelectSourceVoucherForm.DialogResult = DialogResult.Cancel;
                        DPCQSelectSourceVoucherForm.Close();
                        break;
                    case "SelectAll":
                        SelectOrClearAll(true);
                        break;
                    case "UnSelectAll":
                        SelectOrClearAll(false);
                        break;
                    case "ExportToExcel":
                        // Writes the list grid to an .xls file with custom column headers, as
                        // currently viewed. A cancelled dialog or an empty file name writes
                        // nothing.
                        SaveFileDialog saveDialog = new SaveFileDialog();
                        saveDialog.DefaultExt = "xls";
                        saveDialog.Filter = "Excel 文件|*.xls";
                        saveDialog.Title = "导出为";
                        if (saveDialog.ShowDialog(DPCQSelectSourceVoucherForm) == DialogResult.OK && saveDialog.FileName.Length > 0)
                        {
                            DPCQSelectSourceVoucherForm.grdDPCQList.SaveExcel(saveDialog.FileName, ExcelSaveFlags.SaveCustomColumnHeaders | ExcelSaveFlags.SaveAsViewed);
                            ShowInformationMsg("导出成功!");
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61008, ex);
            }
        }

        /// <summary>
        /// 网格单元进入编辑模式事件处理
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        private void groupVoucherDataGrid_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                // Clears the result list on entering edit mode and again at the end, so rows from
                // an earlier query are not kept alongside a changed filter value.
                GridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
                // The ColumnInfo for a filter value sits in the Tag of the cell one column left of
                // the cell being edited. With no Tag there, the edit goes ahead as ordinary
                // typing.
                object tag = DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index, DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index - 1].Tag;
                if (tag == null)
                {
                    return;
                }

                ColumnInfo column = (ColumnInfo)tag;

                //如果是自定义要素
                if (column.VmMainShow.InputStyle == 2)
                {
                    // For InputStyle 2 the value is chosen in a selection form instead of typed. A
                    // cancelled choice blanks both the text and the Tag of the cell.
                    int row = DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index;
                    int col = DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index;
                    string text = "";
                    object tag1 = null;
                    if (DPCQManageUIC.DPCQDataGridStyleUIC.SelElementItemByForm(DPCQSelectSourceVoucherForm.groupVoucherDataGrid, row, col, column) == DialogResult.OK)
                    {
                        text = DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[row, col].Text;
                        tag1 = DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[row, col].Tag;
                        DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[col].ResetWidth(); //调整大小
                    }
                    else
                    {
                        text = "";
                        tag1 = null;
                    }

                    SetCellText setTextFun = delegate(string text1, object tag2)
                    {
                        DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Text = text1;
                        DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Tag = tag2;
                        DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.Width = DPCQSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.GetPreferredWidth();
                    };

                    // The inline edit is cancelled first. The chosen text and Tag are then written
                    // through BeginInvoke, which queues the delegate on the form's thread to run
                    // after this handler returns; the delegate also resizes the active column to
                    // its preferred width.
                    DPCQSelectSourceVoucherForm.groupVoucherDataGrid.CancelCellEditing();
                    DPCQSelectSourceVoucherForm.BeginInvoke(setTextFun, new object[] { text, tag1 });
                }
                GridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("修改数据时出现错误！", ex);
            }
        }

        /// <summary>
        /// 初始化查询数据使用的网格
        /// </summary>
        private void InitializeDatagrid()
        {
            try
            {
                // Binds the style helper to the list grid, the voucher table, the bill type and
                // the menu. Column 0 is then made a visible checkbox column of width 40, holding
                // the tick state that SelectSourceVoucher and SelectOrClearAll use.
                GridStyleUIC = new FpSpreadStyle(FPMainVoucher, null, null, VoucherMainTableDefine.TableID, BussnessForm.MainBillTypeID, MenuId);
                DealwithFirstColumn();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 处理第一个列
        /// </summary>
        private void DealwithFirstColumn()
        {
            try
            {
                GridStyleUIC.SetCheckCellType(FPMainVoucher, 0);
                FPMainVoucher.ActiveSheet.Columns[0].Visible = true;
                FPMainVoucher.ActiveSheet.Columns[0].Width = 40;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询来源单据并显示数据
        /// </summary>
        private void QuerySourceVoucher()
        {
            try
            {
                // The WHERE clause feeds the query text, which is run and displayed before the
                // optional pruning below inspects the grid rows.
                string whereCondition = GenerateWhereConditionString();
                string queryString = GenerateQueryString(whereCondition);
                QueryAndDisplaySourceData(queryString);

                //明细中存在单位职能为0或未设置的预算单位时，不显示该单据
                if (LANDANEX.PT.OptionConfig.ReadPublicOption("ctrlWithUnitFunc") == "1")
                {
                    // Runs only when the public option ctrlWithUnitFunc reads 1, and costs one
                    // database count per listed row. Rows are walked from last to first so a
                    // removal does not shift rows still to be visited: with 5 rows, removing row 4
                    // and then row 2 leaves rows 0, 1 and 3 where expected. Single quotes in the
                    // number are doubled so the value stays inside its SQL literal.
                    int noIndex = GridStyleUIC.GetFieldVColNo(1, "DIREPAYNO");
                    string sql = "";
                    string direPayNo = "";
                    for (int i = FPMainVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                    {
                        direPayNo = FPMainVoucher.ActiveSheet.Cells[i, noIndex].Text;
                        sql = string.Format("\r\nselect count(0) from {0}t_rpdirepaydetail d \r\ninner join {0}t_dicbaseunit u on d.bdgagency=u.itemid\r\nwhere d.direpayid = (select v.direpayid from {0}t_rpdirepayvoucher v where v.direpayno='{1}') \r\n      and (u.unitfunc='0' or u.unitfunc is null)",
                            DPCQManageUIC.DPCQManageService.Schema, direPayNo.Replace("'", "''"));
                        if (DPCQManageUIC.DPCQManageService.FindIntBySQL(sql) > 0)
                        {
                            FPMainVoucher.ActiveSheet.Rows.Remove(i, 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询来源单据时出现错误！", ex);
            }
        }

        /// <summary>
        /// 生成查询来源单据的条件字符串
        /// </summary>
        /// <returns>条件字符串</returns>
        private string GenerateWhereConditionString()
        {
            try
            {
                // Each checked status radio button appends a parenthesised IN or NOT IN subquery
                // on t_wfdto ending in " and ". The clause that always follows closes the chain
                // whichever buttons are checked; it excludes vouchers whose DIREPAYNO already
                // appears in t_rpdirepayqunt.
                StringBuilder whereString = new StringBuilder(" WHERE ");

                //已退回
                if (DPCQSelectSourceVoucherForm.rdback.Checked)
                {
                    whereString.Append("(").Append(TableAliaseName).Append(".direpayid in ");
                    whereString.Append("(select billid from ");
                    whereString.Append(dpcqManageService.Schema).Append(" t_wfdto where t_wfdto.wfdescid in (");
                    // Writes the PreWFDesc step ids separated by commas, and Remove then drops the
                    // final comma: ids 12 and 15 give (12,15). At least one entry is needed,
                    // because with none the Remove deletes the opening parenthesis instead.
                    for (int i = 0; i < PreWFDesc.Count; i++)
                    {
                        whereString.Append(PreWFDesc[i].PreWFDescID).Append(",");
                    }
                    whereString.Remove(whereString.Length - 1, 1);
                    whereString.Append(") and t_wfdto.status=1)) and ");
                }

                //全部
                if (DPCQSelectSourceVoucherForm.rdall.Checked)
                {
                    // The all option uses NOT IN with status 2, the complement of the deleted
                    // option further down, which uses IN with the same status.
                    whereString.Append("(").Append(TableAliaseName).Append(".direpayid not in ");
                    whereString.Append("(select billid from ");
                    whereString.Append(dpcqManageService.Schema).Append(" t_wfdto where t_wfdto.wfdescid in (");
                    for (int i = 0; i < PreWFDesc.Count; i++)
                    {
                        whereString.Append(PreWFDesc[i].PreWFDescID).Append(",");
                    }
                    whereString.Remove(whereString.Length - 1, 1);
                    whereString.Append(") and t_wfdto.status=2)) and ");
                }

                //未退回
                if (DPCQSelectSourceVoucherForm.rdnotback.Checked)
                {
                    whereString.Append("(").Append(TableAliaseName).Append(".direpayid in ");
                    whereString.Append("(select billid from ");
                    whereString.Append(dpcqManageService.Schema).Append(" t_wfdto where t_wfdto.wfdescid in (");
                    for (int i = 0; i < PreWFDesc.Count; i++)
                    {
                        whereString.Append(PreWFDesc[i].PreWFDescID).Append(",");
                    }
                    whereString.Remove(whereString.Length - 1, 1);
                    whereString.Append(") and t_wfdto.status=0)) and ");
                }

                //已删除
                if (DPCQSelectSourceVoucherForm.rddelete.Checked)
                {
                    whereString.Append("(").Append(TableAliaseName).Append(".direpayid in ");
                    whereString.Append("(select billid from ");
                    whereString.Append(dpcqManageService.Schema).Append(" t_wfdto where t_wfdto.wfdescid in (");
                    for (int i = 0; i < PreWFDesc.Count; i++)
                    {
                        whereString.Append(PreWFDesc[i].PreWFDescID).Append(",");
                    }
                    whereString.Remove(whereString.Length - 1, 1);
                    whereString.Append(") and t_wfdto.status=2)) and ");
                }

                whereString.Append("(not exists(select 0 from ").Append(dpcqManageService.Schema).Append("t_rpdirepayqunt where t_rpdirepayqunt.direpayno=").Append(TableAliaseName).Append(".direpayno)) ");

                // The data-right string is inserted as raw SQL text inside AND parentheses; null
                // or empty adds nothing. The filter-grid condition below is added the same way.
                if (!string.IsNullOrEmpty(DataRight))
                {
                    whereString.Append(" AND (");
                    whereString.Append(DataRight);
                    whereString.Append(")");
                }

                string mainVoucherWhere = GenerateWhereStringByMainVoucherInfo(GridStyleUIC, DPCQManageUIC.FilterColumns, DPCQSelectSourceVoucherForm.groupVoucherDataGrid, GroupCount, TableAliaseName);
                if (!string.IsNullOrEmpty(mainVoucherWhere))
                {
                    whereString.Append(" AND (");
                    whereString.Append(mainVoucherWhere);
                    whereString.Append(")");
                }

                return whereString.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 生成查询来源单据的语句
        /// </summary>
        /// <param name="whereCondition">条件字符串</param>
        /// <returns>查询语句</returns>
        private string GenerateQueryString(string whereCondition)
        {
            try
            {
                // The full SELECT comes from the style helper's DynamicSqlA for the main table and
                // bill type. On failure the condition is attached to the exception so the clause
                // that failed can be seen.
                return GridStyleUIC.DynamicSqlA(VoucherMainTableDefine, DPCQSelectSourceVoucherForm.MainBillTypeID, TableAliaseName, whereCondition);
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "whereCondition", whereCondition);
                throw ex;
            }
        }

        /// <summary>
        /// 查询来源单据数据并显示在网格中
        /// </summary>
        /// <param name="queryString">查询语句</param>
        private void QueryAndDisplaySourceData(string queryString)
        {
            try
            {
                // The whole result is kept in the list grid's Tag, which SelectSourceVoucher later
                // returns as allData.
                DataTable sourceData = DPCQManageUIC.DPCQManageService.FindDataBySQL(queryString);
                DPCQSelectSourceVoucherForm.grdDPCQList.Tag = sourceData;
                SheetView listSheet = DPCQSelectSourceVoucherForm.grdDPCQList.ActiveSheet;

                //网格列对应的数据列位置：0-显示文本列、1-标记值列
                int[,] dataColumnIndexes = new int[listSheet.ColumnCount, 2];
                // For each grid column from 1, the header ColumnInfo decides which DataTable
                // columns feed it. A column without a SourceElement, or with CodeFormat ####,
                // reads ColumnCode as text. Other source-element columns read ColumnCode_1 as text
                // and ColumnCode_2 as the cell Tag, so ColumnCode X maps to X_1 and X_2. Column 0
                // is the checkbox and gets no mapping. A name that IndexOf cannot find gives -1
                // and is skipped when filling.
                ColumnInfo columnInfo = null;
                for (int col = 1; col < listSheet.ColumnCount; col++)
                {
                    columnInfo = (ColumnInfo)listSheet.ColumnHeader.Cells[0, col].Tag;
                    if (columnInfo != null)
                    {
                        if (string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement))
                        {
                            dataColumnIndexes[col, 0] = sourceData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode);
                            dataColumnIndexes[col, 1] = -1;
                        }
                        else if (columnInfo.DicColumn.CodeFormat != "####")
                        {
                            dataColumnIndexes[col, 0] = sourceData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_1");
                            dataColumnIndexes[col, 1] = sourceData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_2");
                        }
                        else
                        {
                            dataColumnIndexes[col, 0] = sourceData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode);
                            dataColumnIndexes[col, 1] = -1;
                        }
                    }
                    else
                    {
                        dataColumnIndexes[col, 0] = -1;
                        dataColumnIndexes[col, 1] = -1;
                    }
                }

                GridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
                // The list gets one grid row per data row. A value whose text is [] is not
                // written, so that cell stays blank. Every row starts unticked.
                listSheet.RowCount = sourceData.Rows.Count;
                string cellText = "";
                for (int row = 0; row < sourceData.Rows.Count; row++)
                {
                    for (int col = 1; col < listSheet.ColumnCount; col++)
                    {
                        if (dataColumnIndexes[col, 0] != -1)
                        {
                            cellText = sourceData.Rows[row][dataColumnIndexes[col, 0]].ToString();
                            if (cellText != "[]")
                            {
                                listSheet.Cells[row, col].Text = cellText;
                            }
                        }

                        if (dataColumnIndexes[col, 1] != -1)
                        {
                            listSheet.Cells[row, col].Tag = sourceData.Rows[row][dataColumnIndexes[col, 1]];
                        }
                    }

                    listSheet.Cells[row, 0].Value = false;
                }

                DPCQSelectSourceVoucherForm.grdDPCQList.Focus();
            }
            catch (Exception ex)
            {
                AddExceptionData(this, ex, "queryString", queryString);
                throw ex;
            }
        }

        /// <summary>
        /// 全选或全不选网格中的数据
        /// </summary>
        private void SelectOrClearAll(bool select)
        {
            // Sets the column 0 checkbox of every listed row to the given value; an empty list
            // does nothing.
            for (int i = 0; i < DPCQSelectSourceVoucherForm.grdDPCQList.ActiveSheet.RowCount; i++)
            {
                DPCQSelectSourceVoucherForm.grdDPCQList.ActiveSheet.Cells[i, 0].Value = select;
            }
        }
    }
}
