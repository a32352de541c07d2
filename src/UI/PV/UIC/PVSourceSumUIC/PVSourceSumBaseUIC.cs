/*
 * Runs the source-voucher selection for budget allocation vouchers. Querying fills the source main
 * grid from a WHERE built from completed workflows, data rights, grouping-grid values, a subclass
 * condition and a not-exists filter against already generated vouchers. Checking a main row
 * appends its detail rows, unchecking removes them, and the status bar shows the AMT total.
 * SumSourceVoucherData joins the checked details with main-only columns and groups them by the
 * ticked summary items into one row per voucher. It also returns a detail query over the same
 * source. InitializeUI must run before any query, because it creates the grid controller the rest
 * relies on; EndUI detaches its handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using LANDANEX.DC;
using LANDANEX.DC.Model.VM;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.PV.Forms;
using Raltetec.Tools.DAC;

namespace LANDANEX.RP.UI.PV.UIC.PVSourceSumUIC
{
    /// <summary>
    /// 预算拨款凭证来源单汇总的基础逻辑：按分组条件查询来源单，勾选后列出其明细，
    /// 再按选中的汇总信息项把明细汇总成预算拨款凭证（或按来源明细一条明细一张凭证）。
    /// 派生类按来源类型给出明细关键字、特殊查询条件和收款账户的取法。
    /// </summary>
    internal class PVSourceSumBaseUIC : RPBaseUIC
    {
        /// <summary>
        /// Number of condition groups the grouping grid is built with; GroupCount exposes it.
        /// </summary>
        private const int GROUP_COUNT = 3;
        /// <summary>查询来源明细数据SQL语句的别名。</summary>
        private const string S = "s";

        private PVSelectSourceVoucherForm pvSelectSourceVoucherForm;
        private PVManageUIC pvManageUIC;
        /// <summary>
        /// Maps an element code to the list text placed inside an IN (...); an empty list turns
        /// into the condition 1=0.
        /// </summary>
        private Dictionary<string, string> elementDataRight;
        /// <summary>
        /// Workflows whose completed vouchers are eligible as sources;
        /// FindCompleteVoucherByWFDescSQL turns them into a subquery.
        /// </summary>
        private List<int> preWFDescList;
        private int sourceVoucherID;
        private string billGenType;
        private int menuId;
        /// <summary>
        /// Workflow resolved from the menu, used in both not-exists filters to ignore vouchers
        /// generated in other workflows.
        /// </summary>
        private int wfDescId;
        private RPManageDataGridStyleUIC sourceVoucherGridUIC;
        /// <summary>
        /// Cache for SumElementColumnInfos; InitializeUI resets it to null so the next read
        /// rebuilds it from the new grouping grid.
        /// </summary>
        private List<ColumnInfo> sumElementColumnInfos;

        #region 构造函数
        /// <param name="selectSourceVoucherForm">选择来源单的界面。</param>
        /// <param name="pvManageUIC">预算拨款凭证管理界面的控制器。</param>
        /// <param name="elementDataRight">用户在菜单上的数据权限：元素编码-可见的元素项。</param>
        /// <param name="preWFDescList">来源单的工作流。</param>
        /// <param name="sourceVoucherId">来源单的单据定义。</param>
        /// <param name="billGenType">生成类型。</param>
        protected PVSourceSumBaseUIC(PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC,
            Dictionary<string, string> elementDataRight, List<int> preWFDescList, int sourceVoucherId, string billGenType)
            : base(pvManageUIC.pvManageForm, selectSourceVoucherForm.grdSourceVoucherMain, selectSourceVoucherForm.grdSourceVoucherDetail)
        {
            this.pvSelectSourceVoucherForm = selectSourceVoucherForm;
            this.pvManageUIC = pvManageUIC;
            this.elementDataRight = elementDataRight;
            this.preWFDescList = preWFDescList;
            this.sourceVoucherID = sourceVoucherId;
            this.billGenType = billGenType;
            this.menuId = pvManageUIC.pvManageForm.MenuID;
            // The workflow id must be resolved here because the filters in QuerySourceVoucher and
            // SumSourceVoucherData read it.
            this.wfDescId = this.WFService.FindWFDescByMenu(this.menuId);
            this.VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(sourceVoucherId);
            if (this.VoucherDefineInfo != null)
            {
                this.VoucherMainTableDefine = this.DCService.GetSingleTable(this.VoucherDefineInfo.VoucherMainTable);
                // The detail table is loaded only for a positive id; EditReciAccount reads its
                // TableCode.
                if (this.VoucherDefineInfo.VoucherDetailTable > 0)
                {
                    this.VoucherDetailTableDefine = this.DCService.GetSingleTable(this.VoucherDefineInfo.VoucherDetailTable);
                }
            }
        }
        #endregion

        #region 属性
        public PVSelectSourceVoucherForm PVSelectSourceVoucherForm
        {
            get { return this.pvSelectSourceVoucherForm; }
        }

        protected PVManageUIC PVManageUIC
        {
            get { return this.pvManageUIC; }
        }

        /// <summary>分组条件的组数。</summary>
        public int GroupCount
        {
            get { return GROUP_COUNT; }
        }

        protected int MenuId
        {
            get { return this.menuId; }
        }

        /// <summary>生成类型（"0"为手工录入）。</summary>
        internal string BillGenType
        {
            get { return this.billGenType; }
        }

        /// <summary>来源单主单与明细关联的字段。</summary>
        internal virtual string SourceVoucherRelationField
        {
            // Column that links source main rows to their details; it is used as the IN/equality
            // column in every main and detail query and as the join key in GenerateSumSourceSQL.
            get { return "BILLID"; }
        }

        /// <summary>收款账户类型。</summary>
        protected virtual int ReciAccountType
        {
            get { return 0; }
        }

        /// <summary>来源单明细的关键字列，修改收款账户时按它更新来源明细。</summary>
        protected virtual string SourceDetailVoucherKeyColumnName
        {
            // Empty in the base; EditReciAccount looks it up in the detail grid and uses it in the
            // UPDATE's WHERE, so subclasses that allow account edits must supply it.
            get { return ""; }
        }

        /// <summary>来源单的表格控制器。</summary>
        protected RPManageDataGridStyleUIC SourceVoucherGridUIC
        {
            get { return this.sourceVoucherGridUIC; }
        }

        /// <summary>
        /// 可供选择的汇总信息项：收款账号在前，其余为来源明细中也有、且不是分组条件的凭证主单元素列。
        /// </summary>
        private List<ColumnInfo> SumElementColumnInfos
        {
            get
            {
                // The list is built once per InitializeUI, on first read after the grouping grid
                // exists.
                if (this.sumElementColumnInfos == null)
                {
                    this.sumElementColumnInfos = new List<ColumnInfo>();
                    List<string> groupColumns = new List<string>();
                    SheetView group = this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet;
                    for (int i = 0; i < group.RowCount; i++)
                    {
                        // The grouping grid holds label/value pairs, and only the even (label)
                        // cells carry the ColumnInfo tag.
                        for (int j = 0; j < group.ColumnCount; j += 2)
                        {
                            ColumnInfo ci = group.Cells[i, j].Tag as ColumnInfo;
                            if (ci != null && ci.DicColumn != null)
                            {
                                groupColumns.Add(ci.DicColumn.ColumnCode);
                            }
                        }
                    }
                    // Candidates come from the voucher main grid of the manage UI, not from the
                    // source grids.
                    foreach (ColumnInfo ci in this.BussnessColumnInfos(this.PVManageUIC.FPMainVoucher))
                    {
                        string code = Code(ci);
                        if (code == "RECIACCOUNT")
                        {
                            // RECIACCOUNT always goes first, even if it is a grouping column or
                            // missing from the source detail, so its checkbox sits right after the
                            // source-detail checkbox.
                            this.sumElementColumnInfos.Insert(0, ci);
                        }
                        else if (Coded(ci) && !groupColumns.Contains(code)
                            && this.SourceVoucherGridUIC.GetFieldVColNo((int)ColumnType.Detail, code) != -1)
                        {
                            this.sumElementColumnInfos.Add(ci);
                        }
                    }
                }
                return this.sumElementColumnInfos;
            }
        }
        #endregion

        #region 初始化与结束
        /// <summary>
        /// 按来源单类型初始化选择界面：分组条件、来源单主单与明细表格、汇总信息项。
        /// </summary>
        internal virtual void InitializeUI()
        {
            // Turns on the summary, source-grid and setting areas that this summary mode uses.
            this.PVSelectSourceVoucherForm.grpSumElement.Visible = true;
            this.PVSelectSourceVoucherForm.pnlSourceVoucherDataGrid.Visible = true;
            this.PVSelectSourceVoucherForm.pnlVoucherSetting.Visible = true;
            this.PVSelectSourceVoucherForm.splMid.Enabled = true;

            // Must come first: every later step, and every query method, reads
            // SourceVoucherGridUIC.
            this.sourceVoucherGridUIC = new RPManageDataGridStyleUIC(this.FPMainVoucher, this.FPDetailVoucher, null,
                this.VoucherMainTableDefine.TableID, this.sourceVoucherID, this.MenuId);
            this.sourceVoucherGridUIC.SetElementItemList += new SetElementItemListEventHandler(this.SourceVoucherGridUIC_SetElementItemList);
            // Builds the grouping grid with GROUP_COUNT groups for the current user and menu;
            // SumElementColumnInfos later reads its tags.
            this.sourceVoucherGridUIC.SetGroupVoucherDataGridForQueryDomain(this.sourceVoucherID, this.PVSelectSourceVoucherForm.groupVoucherDataGrid,
                GROUP_COUNT, true, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, this.MenuId);
            this.SpecialOperateForGroupControl();

            //第一列为勾选列
            SheetView main = this.FPMainVoucher.ActiveSheet;
            // Column 0 becomes an editable check column. BussnessColumnInfos and
            // QueryAndDisplaySourceVoucherData start at column 1 to skip it, and freezing keeps it
            // visible while scrolling.
            main.ColumnHeader.Cells[0, 0].Text = "选择";
            main.Columns[0].Visible = true;
            main.Columns[0].Width = 40;
            main.Columns[0].CellType = new CheckBoxCellType();
            main.Columns[0].Locked = false;
            main.FrozenColumnCount = 1;
            this.SpecialOperatingAfterInitializeSourceVoucherDataGrid();

            // Clears the cached summary items so the rebuild below reflects the grouping grid just
            // created.
            this.sumElementColumnInfos = null;
            this.SetSumElementControls();

            // Handlers are attached on every call, so EndUI must run before InitializeUI is called
            // again, or each event fires twice.
            this.PVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn += new EventHandler(this.groupVoucherDataGrid_EditModeOn);
            this.FPMainVoucher.ButtonClicked += new EditorNotifyEventHandler(this.FPMainVoucher_ButtonClicked);
        }

        /// <summary>结束汇总，解除事件。</summary>
        internal virtual void EndUI()
        {
            // Removal works with a fresh delegate because delegate equality compares target and
            // method.
            this.PVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn -= new EventHandler(this.groupVoucherDataGrid_EditModeOn);
            this.FPMainVoucher.ButtonClicked -= new EditorNotifyEventHandler(this.FPMainVoucher_ButtonClicked);
        }

        /// <summary>分组条件建立后的特殊处理。</summary>
        protected virtual void SpecialOperateForGroupControl()
        {
        }

        /// <summary>来源单表格建立后的特殊处理。</summary>
        protected virtual void SpecialOperatingAfterInitializeSourceVoucherDataGrid()
        {
        }

        /// <summary>分组条件选定一个值后的处理。</summary>
        protected virtual void OnEditSourceVoucherCondition(int valueRowIndex, int valueColIndex, ColumnInfo columnInfo)
        {
        }

        /// <summary>设置元素选择的候选项。</summary>
        protected virtual void SourceVoucherGridUIC_SetElementItemList(SetElementItemListEventArgs e)
        {
        }

        /// <summary>显示或隐藏来源明细中直接支付的收款人银行信息列。</summary>
        public void ShowHideDirectPaymentColumns(bool show)
        {
            // Detail columns that are not present (column number -1) are skipped.
            foreach (string code in new string[] { "BANKACCOUNT", "BANKNAME", "BANKNO", "ACCONAME" })
            {
                int col = this.SourceVoucherGridUIC.GetFieldVColNo((int)ColumnType.Detail, code);
                if (col != -1)
                {
                    this.FPDetailVoucher.ActiveSheet.Columns[col].Visible = show;
                }
            }
        }

        /// <summary>按汇总信息项建立复选框；"来源明细"复选框留在最前。</summary>
        private void SetSumElementControls()
        {
            // The designer checkbox is unchecked and re-added first after the panel is cleared, so
            // each rebuild starts in the "summarise by item" mode.
            CheckBox sumDetail = this.PVSelectSourceVoucherForm.SumDetailCheckbox;
            sumDetail.Checked = false;
            Panel panel = this.PVSelectSourceVoucherForm.pnlSumElement;
            panel.Controls.Clear();
            panel.Controls.Add(sumDetail);
            Control previous = sumDetail;
            foreach (ColumnInfo ci in this.SumElementColumnInfos)
            {
                CheckBox chk = new CheckBox();
                // GenerateSumDataSQL reads this Tag to learn which columns to group by; the
                // source-detail checkbox has no ColumnInfo tag and is ignored there.
                chk.Tag = ci;
                chk.AutoSize = true;
                chk.Text = ci.DicColumn.ColumnName;
                chk.Name = "chk" + ci.DicColumn.ColumnCode;
                // Boxes are chained left to right, 10 pixels after the previous box's right edge,
                // on one row at y=5; the panel scrolls when they overflow.
                chk.Location = new System.Drawing.Point(previous.Right + 10, 5);
                chk.UseVisualStyleBackColor = true;
                if (ci.DicColumn.ColumnCode == "RECIACCOUNT")
                {
                    //收款账号一定是汇总条件之一
                    chk.Checked = true;
                    // Disabled, so the user cannot untick it; GenerateSumDataSQL then always
                    // groups the RECI* columns with the account.
                    chk.Enabled = false;
                }
                this.PVSelectSourceVoucherForm.toolTip.SetToolTip(chk, string.Format("按{0}汇总来源单的明细记录，同一{0}的明细记录生成一张凭证", chk.Text));
                panel.Controls.Add(chk);
                previous = chk;
            }
        }
        #endregion

        #region 分组条件与来源单勾选
        private void groupVoucherDataGrid_EditModeOn(object sender, EventArgs e)
        {
            FpSpread grid = this.PVSelectSourceVoucherForm.groupVoucherDataGrid;
            int row = grid.ActiveSheet.ActiveRowIndex;
            int col = grid.ActiveSheet.ActiveColumnIndex;
            // The active cell is a value cell, and its ColumnInfo sits in the label cell to the
            // left; column 0 has no label, so it is ignored.
            ColumnInfo ci = col > 0 ? grid.ActiveSheet.Cells[row, col - 1].Tag as ColumnInfo : null;
            // Only editable dictionary-select conditions open the selection dialog; other cells
            // keep normal in-place editing.
            if (ci == null || ci.ForbidModify || ci.VmMainShow.InputStyle != (int)EnumInputStyle.DicCodeSelect)
            {
                return;
            }
            // Editing is cancelled before the dialog so the cell editor does not stay open over
            // the chosen value.
            grid.CancelCellEditing();
            if (this.SourceVoucherGridUIC.SelElementItemByForm(grid, row, col, ci) == DialogResult.OK)
            {
                this.OnEditSourceVoucherCondition(row, col, ci);
                // After a condition changes, both source grids are cleared because their rows no
                // longer match the conditions.
                this.SourceVoucherGridUIC.ClearActiveSheetRow(this.FPMainVoucher);
                this.SourceVoucherGridUIC.ClearActiveSheetRow(this.FPDetailVoucher);
            }
        }

        private void FPMainVoucher_ButtonClicked(object sender, EditorNotifyEventArgs e)
        {
            try
            {
                // Only the check column triggers detail loading.
                if (e.Column != 0)
                {
                    return;
                }
                // The cell already holds the toggled value here: true loads this voucher's
                // details, and false removes them.
                if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value))
                {
                    this.QuerySourceVoucherDetailRows(e.Row);
                }
                else
                {
                    this.RemoveDetailData(e.Row);
                }
                this.ShowDetailSumInfo();
            }
            catch (Exception ex)
            {
                // Any failure, such as a non-numeric relation id, is reported instead of
                // propagating to the grid.
                this.ShowErrorMsg(Resource.ERROR_PV_61011, ex);
            }
        }

        /// <summary>勾选全部来源单。</summary>
        public void FPMainVoucher_SelectAll()
        {
            // Details are cleared first and reloaded for every row, so rows that were already
            // checked are not appended twice.
            this.FPDetailVoucher.ActiveSheet.RowCount = 0;
            for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value = true;
                this.QuerySourceVoucherDetailRows(i);
            }
            this.ShowDetailSumInfo();
        }

        /// <summary>清除全部勾选。</summary>
        public void FPMainVoucher_ClearAll()
        {
            for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value = false;
            }
            this.FPDetailVoucher.ActiveSheet.RowCount = 0;
            this.ShowDetailSumInfo();
        }

        /// <summary>来源主单一行的关联ID。</summary>
        private string RelationId(FpSpread grid, int gridType, int row)
        {
            // Reads the relation field's text from the given grid and row, looking up the column
            // by grid type.
            return grid.ActiveSheet.Cells[row, this.SourceVoucherGridUIC.GetFieldVColNo(gridType, this.SourceVoucherRelationField)].Text;
        }

        private void QuerySourceVoucherDetailRows(int mainVoucherRowIndex)
        {
            // For example, with alias a, relation id 1024 and relation field BILLID, this gives "
            // WHERE a.BILLID=1024 AND not exists(...)". Convert.ToInt64 makes a non-numeric id
            // throw before any SQL is built.
            string where = string.Format(" WHERE {0}.{1}={2} AND {3}", this.TableAliaseName, this.SourceVoucherRelationField,
                Convert.ToInt64(this.RelationId(this.FPMainVoucher, (int)ColumnType.Main, mainVoucherRowIndex)),
                this.GenerateFilterCreatedRowConditionForQuerySourceVoucerDetailData(this.wfDescId, this.TableAliaseName));
            // clearData is false, so the new rows are appended under the details of other checked
            // vouchers.
            this.QueryAndDisplaySourceVoucherData(this.FPDetailVoucher, this.GenerateSourceVoucherDetailQuerySQL(false, where), false);
        }

        private void RemoveDetailData(int mainVoucherRowIndex)
        {
            string id = this.RelationId(this.FPMainVoucher, (int)ColumnType.Main, mainVoucherRowIndex);
            // The loop runs backwards so RemoveRows does not shift rows that have not been visited
            // yet.
            for (int i = this.FPDetailVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
            {
                if (this.RelationId(this.FPDetailVoucher, (int)ColumnType.Detail, i) == id)
                {
                    this.FPDetailVoucher.ActiveSheet.RemoveRows(i, 1);
                }
            }
        }

        private void ShowDetailSumInfo()
        {
            int amtCol = this.SourceVoucherGridUIC.GetFieldVColNo((int)ColumnType.Detail, "AMT");
            decimal sum = 0;
            // Without an AMT column the loop never runs and the total stays 0.
            for (int i = 0; amtCol != -1 && i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
            {
                sum += Convert.ToDecimal(this.FPDetailVoucher.ActiveSheet.Cells[i, amtCol].Text);
            }
            // Example: details of 100.50 and 20 show "来源明细合计金额：120.50"; an empty grid blanks the
            // panel.
            this.PVSelectSourceVoucherForm.stateBar.Panels[0].Text = this.FPDetailVoucher.ActiveSheet.RowCount == 0 ? "" : "来源明细合计金额：" + sum;
        }

        /// <summary>
        /// 修改来源明细当前行的收款账户：选择一个单位账户，写回来源明细的收款人银行信息。
        /// </summary>
        public void EditReciAccount()
        {
            SheetView sheet = this.FPDetailVoucher.ActiveSheet;
            // The active row is captured before editing is cancelled, and a negative row ends the
            // method after the dialog.
            int row = sheet.ActiveRowIndex;
            this.FPDetailVoucher.CancelCellEditing();
            ElementItem item = LANDANEX.PT.DC.PTElement.GetSingleElementItemByForm("BASEACCOUNT", -1, this.MenuId, -1);
            // A null item code is treated as no selection, and nothing is written.
            if (row < 0 || item.ElementItemCode == null)
            {
                return;
            }
            // Reads the chosen account record by its item id; only the first row is used.
            DataTable account = this.PVManageUIC.PVManageService.FindDataBySQL(string.Format("SELECT * FROM {0}T_DICBASEACCOUNT WHERE ITEMID={1}",
                this.PVManageUIC.PVManageService.Schema, item.ElementItemID));
            string key = sheet.Cells[row, this.SourceVoucherGridUIC.GetFieldVColNo((int)ColumnType.Detail, this.SourceDetailVoucherKeyColumnName)].Text;
            DACParameters parameters = new DACParameters();
            // The UPDATE uses positional "?" placeholders, so parameters must be added in SET
            // order (account, bank name, bank code, name) followed by the key.
            foreach (string column in new string[] { "UNITACCOUNT", "UNITBANKNAME", "UNITBANKCODE", "WHOLENAME" })
            {
                parameters.Add(new OracleParameter("@" + column, OracleDbType.NVarChar) { Value = account.Rows[0][column] });
            }
            parameters.Add(new OracleParameter("@KEY", OracleDbType.Number) { Value = Convert.ToInt64(key) });
            DBAccess.ExecuteNonQuery(CommandType.Text, string.Format("UPDATE {0}{1} SET BANKACCOUNT=?, BANKNAME=?, BANKNO=?, ACCONAME=? WHERE {2}=?",
                this.PVManageUIC.PVManageService.Schema, this.VoucherDetailTableDefine.TableCode, this.SourceDetailVoucherKeyColumnName), parameters, false);
            // Pairs of detail-grid column and account field. Both the RECI* display columns and
            // the bank columns are refreshed so the grid matches the updated row; columns missing
            // from the grid are skipped.
            string[,] cells = { { "RECIACCOUNTID", "ITEMID" }, { "RECIACCOUNT", "UNITACCOUNT" }, { "RECINAME", "WHOLENAME" },
                { "RECIBANKNAME", "UNITBANKNAME" }, { "RECIBANKNO", "UNITBANKCODE" }, { "BANKACCOUNT", "UNITACCOUNT" },
                { "BANKNAME", "UNITBANKNAME" }, { "BANKNO", "UNITBANKCODE" }, { "ACCONAME", "WHOLENAME" } };
            for (int i = 0; i < cells.GetLength(0); i++)
            {
                int col = this.SourceVoucherGridUIC.GetFieldVColNo((int)ColumnType.Detail, cells[i, 0]);
                if (col != -1)
                {
                    sheet.Cells[row, col].Text = account.Rows[0][cells[i, 1]].ToString();
                }
            }
        }
        #endregion

        #region 查询来源单
        /// <summary>按分组条件查询可用的来源单主单。</summary>
        internal virtual void QuerySourceVoucher()
        {
            try
            {
                // Both grids are emptied first, so a query with no rows leaves them empty rather
                // than stale.
                this.FPDetailVoucher.ActiveSheet.RowCount = 0;
                this.FPMainVoucher.ActiveSheet.RowCount = 0;
                string sql = this.SourceVoucherGridUIC.DynamicSqlA(this.VoucherMainTableDefine, this.sourceVoucherID, this.TableAliaseName,
                    this.GenerateWhereConditionString());
                // The main query is wrapped in a DISTINCT so rows duplicated by joins show once;
                // true replaces any existing rows.
                this.QueryAndDisplaySourceVoucherData(this.FPMainVoucher, this.GenerateFilterRepeatRowCondition(sql), true);
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    // New rows start unchecked, so no details are loaded until the user ticks
                    // them.
                    this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value = false;
                }
                this.ShowDetailSumInfo();
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg(Resource.ERROR_PV_61010, ex);
            }
        }

        /// <summary>明细关键字列名。</summary>
        internal virtual string GetDetailVoucherKeyFieldName()
        {
            // Empty in the base; subclasses supply the detail key that the detail filter, N01 and
            // BILLDETAILLID rely on.
            return "";
        }

        /// <summary>查询来源单时的特殊条件。</summary>
        internal virtual string GetQuerySourceVoucherSpecialCondition(string tableAliaseName)
        {
            return "";
        }

        /// <summary>滤除已在本流程中生成了未作废凭证的来源单。</summary>
        internal virtual string GenerateFilterCreatedRowCondition(int wfdescId, string tableAliaseName)
        {
            // Correlated not-exists: a source row is dropped when its relation value appears as
            // n.billid in a voucher detail of the same billgentype whose workflow record in this
            // workflow has status 0 or 1. Example: type "2", workflow 15 and alias a give
            // "m.billgentype='2' ... a.BILLID=n.billid ... w.wfdescid=15".
            return string.Format(
                "not exists(select 0 from t_rptargpayvoucher m, t_rptargpaydetail n, t_wfdto w " +
                "where m.billgentype='{0}' and m.TARGPAYID=n.TARGPAYID and {2}.{3}=n.billid and m.targpayid=w.billid and " +
                "w.wfdescid={1} and (w.status=0 or w.status=1))",
                this.BillGenType, wfdescId, tableAliaseName, this.SourceVoucherRelationField);
        }

        /// <summary>滤除已在本流程中生成了未作废凭证的来源明细。</summary>
        internal virtual string GenerateFilterCreatedRowConditionForQuerySourceVoucerDetailData(int wfdescId, string tableAliaseName)
        {
            // Adds a match of the detail key against n.billdetaillid, so only the individual
            // details already used are dropped, and the unused details of a partly used voucher
            // still appear.
            return string.Format(
                "not exists(select 0 from t_rptargpayvoucher m, t_rptargpaydetail n, t_wfdto w " +
                "where m.billgentype='{0}' and m.TARGPAYID=n.TARGPAYID and {2}.{4}=n.billid and m.targpayid=w.billid and " +
                "w.wfdescid={1} and (w.status=0 or w.status=1) and {2}.{3}=n.billdetaillid)",
                this.BillGenType, wfdescId, tableAliaseName, this.GetDetailVoucherKeyFieldName(), this.SourceVoucherRelationField);
        }

        /// <summary>去除来源单查询结果中的重复行。</summary>
        internal virtual string GenerateFilterRepeatRowCondition(string sql)
        {
            // The subquery alias r is separate from the account alias r used in detail queries,
            // because each lives in its own query scope.
            return string.Format("select distinct r.* from ({0}) r", sql);
        }

        /// <summary>
        /// 收款账户的左连接：按来源明细的收款账号参照单位账户；来源明细没有收款账号时不连接。
        /// </summary>
        protected virtual string GenerateLeftJoinForReciAccount(bool forSumData, string reciAccountTableAliaseName, string sourceVoucherDetaileTableAliaseName)
        {
            // The join is added only when the source detail has a BANKACCOUNT column; the account
            // is matched by account-number text.
            if (this.SourceVoucherGridUIC.GetFieldVColNo((int)ColumnType.Detail, "BANKACCOUNT") == -1)
            {
                return "";
            }
            return string.Format(" LEFT JOIN {0}T_DICBASEACCOUNT {1} ON {1}.UNITACCOUNT={2}.BANKACCOUNT",
                this.PVManageUIC.PVManageService.Schema, reciAccountTableAliaseName, sourceVoucherDetaileTableAliaseName);
        }

        /// <summary>
        /// 把来源明细查询中收款账户的空列（如"'' as RECIACCOUNT,"）换成参照的单位账户，找不到时取来源明细的收款人信息。
        /// </summary>
        protected virtual string ReplaceReciAccountColumnsInQuerySQL(string querySQL, string tableAliaseName, string reciAccountTableAliaseName)
        {
            // The same BANKACCOUNT check as the join, so the r columns are referenced only when
            // the join exists.
            if (this.SourceVoucherGridUIC.GetFieldVColNo((int)ColumnType.Detail, "BANKACCOUNT") == -1)
            {
                return querySQL;
            }
            // This relies on the detail SQL containing these exact "'' as NAME," fragments; other
            // spacing or casing leaves them unchanged. NVL prefers the account record and falls
            // back to the detail's own payee fields, while RECIACCOUNTID has no fallback and is
            // null without a match.
            return querySQL.Replace("'' as RECIACCOUNTID,", string.Format("{0}.ITEMID as RECIACCOUNTID,", reciAccountTableAliaseName))
                .Replace("'' as RECIACCOUNT,", string.Format("NVL({0}.UNITACCOUNT, {1}.BANKACCOUNT) as RECIACCOUNT,", reciAccountTableAliaseName, tableAliaseName))
                .Replace("'' as RECINAME,", string.Format("NVL({0}.WHOLENAME, {1}.ACCONAME) as RECINAME,", reciAccountTableAliaseName, tableAliaseName))
                .Replace("'' as RECIBANKNAME,", string.Format("NVL({0}.UNITBANKNAME, {1}.BANKNAME) as RECIBANKNAME,", reciAccountTableAliaseName, tableAliaseName))
                .Replace("'' as RECIBANKNO,", string.Format("NVL({0}.UNITBANKCODE, {1}.BANKNO) as RECIBANKNO,", reciAccountTableAliaseName, tableAliaseName));
        }

        /// <summary>查询来源单主单的条件：来源流程已完成、数据权限、分组条件、特殊条件、未生成过凭证。</summary>
        private string GenerateWhereConditionString()
        {
            List<string> conditions = new List<string>();
            string completed = this.WFService.FindCompleteVoucherByWFDescSQL(this.preWFDescList);
            // An empty completed-voucher subquery becomes 1=0, so nothing is returned instead of
            // every voucher.
            conditions.Add(completed.Length == 0 ? "1=0" : string.Format("{0}.{1} IN ({2})", this.TableAliaseName, this.SourceVoucherRelationField, completed));
            foreach (KeyValuePair<string, string> right in this.elementDataRight)
            {
                foreach (ColumnInfo ci in this.BussnessColumnInfos(this.FPMainVoucher))
                {
                    if (ci.DicColumn != null && ci.DicColumn.SourceElement == right.Key)
                    {
                        // Each main column whose source element matches a data right is limited to
                        // the visible items; an empty list becomes 1=0.
                        conditions.Add(right.Value.Length == 0 ? "1=0" : string.Format("{0}.{1} IN ({2})", this.TableAliaseName, ci.DicColumn.ColumnCode, right.Value));
                    }
                }
            }
            SheetView group = this.PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet;
            for (int i = 0; i < group.RowCount; i++)
            {
                // Walks label/value pairs and stops when a label has no value cell after it.
                for (int j = 0; j + 1 < group.ColumnCount; j += 2)
                {
                    ColumnInfo ci = group.Cells[i, j].Tag as ColumnInfo;
                    Cell value = group.Cells[i, j + 1];
                    if (ci == null || ci.DicColumn == null || value.Text.Length == 0)
                    {
                        continue;
                    }
                    ElementItem item = value.Tag as ElementItem;
                    string field = this.TableAliaseName + "." + ci.DicColumn.ColumnCode;
                    if (item != null)
                    {
                        // A chosen item compares by code in quotes for string ("S") columns and by
                        // item id otherwise; single quotes are doubled, so a code O'B becomes
                        // 'O''B'.
                        conditions.Add(ci.DicColumn.DataType == "S" ? string.Format("{0}='{1}'", field, item.ElementItemCode.Replace("'", "''")) : field + "=" + item.ElementItemID);
                    }
                    else
                    {
                        // A value typed without a chosen item is compared as quoted text.
                        conditions.Add(string.Format("{0}='{1}'", field, value.Text.Replace("'", "''")));
                    }
                }
            }
            conditions.Add(this.GetQuerySourceVoucherSpecialCondition(this.TableAliaseName));
            conditions.Add(this.GenerateFilterCreatedRowCondition(this.wfDescId, this.TableAliaseName));
            // Removes empty conditions, such as the base's special condition, so no "()" appears.
            // The first condition is never empty, so the list is never empty either.
            conditions.RemoveAll(string.IsNullOrEmpty);
            // Example: ["a.BILLID IN (q)", "a.AGENCY='001'"] gives " WHERE (a.BILLID IN (q)) AND
            // (a.AGENCY='001')".
            return " WHERE (" + string.Join(") AND (", conditions.ToArray()) + ")";
        }

        /// <summary>来源明细的查询语句，收款账户按来源类型替换。</summary>
        private string GenerateSourceVoucherDetailQuerySQL(bool forSumData, string where)
        {
            // The account join is put in front of the WHERE so both follow the generated FROM; r
            // is the account alias.
            string sql = this.SourceVoucherGridUIC.DynamicSqlDetailA(this.sourceVoucherID, this.TableAliaseName,
                this.GenerateLeftJoinForReciAccount(forSumData, "r", this.TableAliaseName) + where);
            return this.ReplaceReciAccountColumnsInQuerySQL(sql, this.TableAliaseName, "r");
        }

        private void QueryAndDisplaySourceVoucherData(FpSpread grid, string sql, bool clearData)
        {
            DataTable dt = this.PVManageUIC.PVManageService.FindDataBySQL(sql);
            // With no rows a message is shown and the grid is left untouched, even when clearData
            // is true.
            if (dt.Rows.Count == 0)
            {
                this.ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                return;
            }
            SheetView sheet = grid.ActiveSheet;
            if (clearData)
            {
                sheet.RowCount = 0;
            }
            // Rows are appended after the existing ones, so earlier details keep their positions.
            int start = sheet.RowCount;
            sheet.RowCount = start + dt.Rows.Count;
            for (int j = 1; j < sheet.ColumnCount; j++)
            {
                ColumnInfo ci = sheet.ColumnHeader.Cells[0, j].Tag as ColumnInfo;
                if (ci == null)
                {
                    continue;
                }
                // Element columns come in pairs: CODE_1 fills the cell text and CODE_2 goes into
                // the cell Tag. Plain columns read CODE, and columns missing from the result stay
                // empty.
                int text = dt.Columns.IndexOf(Coded(ci) ? Code(ci) + "_1" : Code(ci));
                int id = Coded(ci) ? dt.Columns.IndexOf(Code(ci) + "_2") : -1;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (text != -1)
                    {
                        sheet.Cells[start + i, j].Text = dt.Rows[i][text].ToString();
                    }
                    if (id != -1)
                    {
                        sheet.Cells[start + i, j].Tag = dt.Rows[i][id];
                    }
                }
            }
        }
        #endregion

        #region 汇总
        /// <summary>是否有可汇总的来源明细。</summary>
        internal virtual bool ValidateHaveSumData()
        {
            return this.FPDetailVoucher.ActiveSheet.RowCount != 0;
        }

        /// <summary>
        /// 汇总勾选的来源单：sumData是一行一张凭证的汇总数据（元素列为CODE_1文本、CODE_2编号），
        /// bussnessVoucherdetailDataSQL是凭证明细的查询语句（可再接WHERE），
        /// bussnessMainVoucherSumColumnInfos是汇总依据：键为明细查询中可比较的表达式，以"@"开头的与N01比较。
        /// </summary>
        internal virtual void SumSourceVoucherData(ref DataTable sumData, ref string bussnessVoucherdetailDataSQL,
            ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            // On an empty detail grid the ref arguments are left unchanged, so callers must not
            // assume they were filled.
            if (this.FPDetailVoucher.ActiveSheet.RowCount == 0)
            {
                this.ShowExclamationMsg("没有来源单的数据！");
                return;
            }
            List<string> ids = new List<string>();
            for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                {
                    // Parsing to Int64 and back normalises the id text for the IN list, for
                    // example "1024" stays 1024 without quotes.
                    ids.Add(Convert.ToInt64(this.RelationId(this.FPMainVoucher, (int)ColumnType.Main, i)).ToString());
                }
            }
            string source = this.GenerateSumSourceSQL(string.Join(",", ids.ToArray()));
            // sumData and the returned detail query both read the same source under alias s, so
            // keys added to the summary dictionary, such as s.AGENCY_2, are valid in a WHERE
            // appended to the detail query.
            sumData = this.PVManageUIC.PVManageService.FindDataBySQL(this.GenerateSumDataSQL(source, bussnessMainVoucherSumColumnInfos));
            bussnessVoucherdetailDataSQL = "SELECT " + string.Join(", ", this.DetailColumns().ToArray()) + " FROM (" + source + ") " + S;
        }

        /// <summary>
        /// 勾选的来源单的明细，带上来源明细中没有的来源主单列。
        /// </summary>
        private string GenerateSumSourceSQL(string ids)
        {
            // Same detail filter as for checked rows, but for all checked vouchers at once through
            // an IN list.
            string where = string.Format(" WHERE {0}.{1} IN ({2}) AND {3}", this.TableAliaseName, this.SourceVoucherRelationField, ids,
                this.GenerateFilterCreatedRowConditionForQuerySourceVoucerDetailData(this.wfDescId, this.TableAliaseName));
            StringBuilder mainColumns = new StringBuilder();
            foreach (ColumnInfo ci in this.BussnessColumnInfos(this.FPMainVoucher))
            {
                // Only main columns missing from the detail are taken from m, so detail values
                // win. A coded column brings both halves, for example ", m.PAYTYPE_1,
                // m.PAYTYPE_2".
                if (this.SourceVoucherGridUIC.GetFieldVColNo((int)ColumnType.Detail, Code(ci)) == -1)
                {
                    mainColumns.Append(Coded(ci) ? string.Format(", m.{0}_1, m.{0}_2", Code(ci)) : ", m." + Code(ci));
                }
            }
            // The main query is built without conditions and left-joined on the relation field, so
            // every checked detail keeps its row even without a matching main row.
            return string.Format("SELECT d.*{0} FROM ({1}) d LEFT JOIN ({2}) m ON m.{3}=d.{3}", mainColumns,
                this.GenerateSourceVoucherDetailQuerySQL(true, where),
                this.SourceVoucherGridUIC.DynamicSqlA(this.VoucherMainTableDefine, this.sourceVoucherID, this.TableAliaseName, ""),
                this.SourceVoucherRelationField);
        }

        /// <summary>来源数据中与凭证列code对应的列，没有时为null。</summary>
        private ColumnInfo SourceColumn(string code)
        {
            // A detail column is preferred, then a main column; null means the source has no such
            // column.
            int col = this.SourceVoucherGridUIC.GetFieldVColNo((int)ColumnType.Detail, code);
            if (col != -1)
            {
                return (ColumnInfo)this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, col].Tag;
            }
            col = this.SourceVoucherGridUIC.GetFieldVColNo((int)ColumnType.Main, code);
            return col == -1 ? null : (ColumnInfo)this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, col].Tag;
        }

        /// <summary>凭证列取自来源数据的表达式：元素列成对（_1文本、_2编号），来源不是元素列时为空。</summary>
        private string[,] SourceFields(ColumnInfo ci)
        {
            ColumnInfo source = this.SourceColumn(Code(ci));
            // A coded voucher column cannot be filled from a plain source column, because there is
            // no id to supply, so no fields are returned.
            if (source == null || (Coded(ci) && !Coded(source)))
            {
                return new string[0, 2];
            }
            if (Coded(ci))
            {
                // Example: voucher AGENCY coded and source AGENCY coded give {s.AGENCY_1,
                // AGENCY_1} and {s.AGENCY_2, AGENCY_2}.
                return new string[,] { { S + "." + Code(source) + "_1", Code(ci) + "_1" }, { S + "." + Code(source) + "_2", Code(ci) + "_2" } };
            }
            // A plain voucher column takes the source's text half when the source is coded.
            return new string[,] { { S + "." + Code(source) + (Coded(source) ? "_1" : ""), Code(ci) } };
        }

        private string GenerateSumDataSQL(string source, SortedList<string, ColumnInfo> sumColumnInfos)
        {
            List<string> select = new List<string>();
            List<string> groupBy = new List<string>();
            List<string> grouped = new List<string>();
            bool sumDetail = this.PVSelectSourceVoucherForm.SumDetailCheckbox.Checked;
            // The cast assumes the panel holds only checkboxes, which SetSumElementControls
            // ensures.
            foreach (Control control in this.PVSelectSourceVoucherForm.pnlSumElement.Controls)
            {
                CheckBox chk = (CheckBox)control;
                if (chk.Checked && chk.Tag is ColumnInfo)
                {
                    grouped.Add(Code((ColumnInfo)chk.Tag));
                }
            }
            foreach (ColumnInfo ci in this.BussnessColumnInfos(this.PVManageUIC.FPMainVoucher))
            {
                string code = Code(ci);
                if (code == "AMT")
                {
                    // Amounts are summed per group, so each output row carries its voucher's
                    // total.
                    select.Add("SUM(" + S + ".AMT) AS AMT");
                }
                else if (code == "BILLGENTYPE")
                {
                    // Every summed row is stamped with this form's generation type, the same type
                    // the not-exists filters look for.
                    select.Add("'" + this.BillGenType + "' AS BILLGENTYPE");
                }
                else if (code == "N01" && sumDetail)
                {
                    //来源明细方式：一条来源明细生成一张凭证，N01记来源明细的关键字
                    string key = S + "." + this.GetDetailVoucherKeyFieldName();
                    // In source-detail mode, grouping by the detail key puts each detail in its
                    // own row. The "@" key tells the caller to compare N01 with this expression.
                    select.Add(key + " AS N01");
                    groupBy.Add(key);
                    sumColumnInfos.Add("@" + key, ci);
                }
                else
                {
                    //收款人、收款银行和行号随收款账号一起汇总
                    bool group = grouped.Contains(code) || (code.StartsWith("RECI") && grouped.Contains("RECIACCOUNT"));
                    string[,] fields = this.SourceFields(ci);
                    for (int i = 0; i < fields.GetLength(0); i++)
                    {
                        // Non-grouped columns use MAX so each group still gets one value.
                        select.Add(string.Format(group ? "{0} AS {1}" : "MAX({0}) AS {1}", fields[i, 0], fields[i, 1]));
                        if (group)
                        {
                            groupBy.Add(fields[i, 0]);
                        }
                    }
                    if (group && fields.GetLength(0) > 0)
                    {
                        // For a coded pair the last expression (the _2 id) is the key; a plain
                        // column registers its only expression.
                        sumColumnInfos.Add(fields[fields.GetLength(0) - 1, 0], ci);
                    }
                }
            }
            // Example: grouping by RECIACCOUNT over details (A,100), (A,50), (B,30) gives two
            // rows, A with 150 and B with 30. With nothing grouped there is no GROUP BY, and
            // everything collapses into one row.
            return "SELECT " + string.Join(", ", select.ToArray()) + " FROM (" + source + ") " + S
                + (groupBy.Count > 0 ? " GROUP BY " + string.Join(", ", groupBy.ToArray()) : "");
        }

        /// <summary>凭证明细各列的取值表达式。</summary>
        private List<string> DetailColumns()
        {
            // Built from the manage form's voucher detail grid; voucher columns without a source
            // column are left out of the select.
            List<string> columns = new List<string>();
            foreach (ColumnInfo ci in this.BussnessColumnInfos(this.PVManageUIC.FPDetailVoucher))
            {
                string code = Code(ci);
                if (code == "BILLID")
                {
                    // BILLID and BILLDETAILLID carry the source ids that the not-exists filters
                    // later match against n.billid and n.billdetaillid.
                    columns.Add(S + "." + this.SourceVoucherRelationField + " AS BILLID");
                }
                else if (code == "BILLDETAILLID")
                {
                    columns.Add(S + "." + this.GetDetailVoucherKeyFieldName() + " AS BILLDETAILLID");
                }
                else
                {
                    string[,] fields = this.SourceFields(ci);
                    for (int i = 0; i < fields.GetLength(0); i++)
                    {
                        columns.Add(fields[i, 0] + " AS " + fields[i, 1]);
                    }
                }
            }
            return columns;
        }

        /// <summary>表格各列的列信息（不含勾选列）。</summary>
        private List<ColumnInfo> BussnessColumnInfos(FpSpread grid)
        {
            List<ColumnInfo> infos = new List<ColumnInfo>();
            // Starts at 1 to skip the check column; columns whose header has no ColumnInfo are
            // skipped.
            for (int i = 1; i < grid.ActiveSheet.ColumnCount; i++)
            {
                ColumnInfo ci = grid.ActiveSheet.ColumnHeader.Cells[0, i].Tag as ColumnInfo;
                if (ci != null)
                {
                    infos.Add(ci);
                }
            }
            return infos;
        }

        private static string Code(ColumnInfo ci)
        {
            // Columns without a dictionary column fall back to their detail configuration code.
            return ci.DicColumn != null ? ci.DicColumn.ColumnCode : ci.VmDetailCfg.FColCode;
        }

        /// <summary>元素列（有来源元素且编码格式不是"####"）在查询中成对出现。</summary>
        private static bool Coded(ColumnInfo ci)
        {
            // A coded column needs a dictionary column, a source element and a code format other
            // than the literal compared here; such columns appear in queries as _1/_2 pairs.
            return ci.DicColumn != null && !string.IsNullOrEmpty(ci.DicColumn.SourceElement) && ci.DicColumn.CodeFormat != "####";
        }
        #endregion
    }
}
