/*
 * Lets the user pick source vouchers for a payment-request screen and summarises their detail rows
 * into SQL for the vouchers to be generated. The constructor captures the manage controller, its
 * service and the source voucher definition. InitializeUI then builds the group-condition grid,
 * creates SourceVoucherGridUIC (which most later members use), adds the sum-element check boxes
 * and hooks the grid events that EndUI unhooks. QuerySourceVoucher fills the source main grid, and
 * checking a main row appends its detail rows to the detail grid. SumSourceVoucherData turns the
 * checked rows into a GROUP BY query and a plain detail query. Column metadata is read from
 * ColumnInfo objects kept in the grids' header cell tags and cached lazily in fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections;

using LANDANEX.PT;
using LANDANEX.PT.DC;
using LANDANEX.PT.UIControl;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.Model.DV;
using LANDANEX.DC;
using LANDANEX.DC.Model.Element;
using LANDANEX.DC.Model.Table;
using LANDANEX.DC.Model.VM;
using LANDANEX.VM.Model.DBO;


using LANDANEX.RP.BLL.DV;


namespace LANDANEX.RP.UI.DV.UIC.DVSourceSumUIC
{
    /// <summary>
    /// 支付申请单据汇总处理基础逻辑。
    /// 此类的设计原则：实现支付申请单据汇总必须的界面逻辑，不同的调用界面在使用此类时可以自己
    /// 定制界面显示。
    /// </summary>
    partial class DVSourceSumBaseUIC : RPBaseUIC
    {
        /// <summary>
        /// Number of group-condition sets per row of groupVoucherDataGrid. Set 0 keeps its
        /// ColumnInfo tag in column 0 and its value in column 1. Each later set k uses columns k*2
        /// and k*2+1, so with 3 sets the tags sit in columns 0, 2 and 4 and the values in 1, 3 and
        /// 5. SumElementColumnInfos and GenerateSourceVoucherQueryDomain both walk this layout. It
        /// is also passed to SetGroupVoucherDataGridForQueryDomain when the grid is built.
        /// </summary>
        private const int GROUP_COUNT = 3;
        #region "业务基础类型"
        /// <summary>
        /// 支付申请选择分组界面实例。
        /// </summary>
        private DVSelectSourceVoucherForm dvSelectSourceVoucherForm;
        /// <summary>
        /// 支付申请管理界面控制器。
        /// </summary>
        private DVManageUIC dvManageUIC;
        /// <summary>
        /// 支付申请单据管理业务规则类。
        /// </summary>
        private IDVManageService dvManageService;
        #endregion

        #region "缓存业务数据"
        /// <summary>
        /// 业务主单列的信息。（已排序）
        /// </summary>
        private List<ColumnInfo> bussnessMainVoucherColumnInfos;
        /// <summary>
        /// 业务明细单列的信息。（已排序）
        /// </summary>
        private List<ColumnInfo> bussnessDetailVoucherColumnInfos;

        /// <summary>
        /// 来源单据导入控制器。
        /// </summary>
        private RPManageDataGridStyleUIC sourceVoucherGridUIC;


        /// <summary>
        /// 缓存要进行汇总操作的关键元素列的信息。
        /// </summary>
        private List<ColumnInfo> sumElementColumnInfos;
        /// <summary>
        /// 菜单编号。
        /// </summary>
        private int menuId;
        /// <summary>
        /// 业务表的别名。
        /// </summary>
        private string tableAliaseName;
        /// <summary>
        /// 用户的数据权限。
        /// </summary>
        private string dataRight;
        /// <summary>
        /// 前续工作流步骤Id。
        /// </summary>
        private List<int> preWFDescList;
        /// <summary>
        /// 来源单据编号。
        /// </summary>
        private int sourceVoucherID;
        /// <summary>
        /// 单据生成方式。
        /// </summary>
        private string billGenType;
        /// <summary>
        /// 单据生成方式的名称。
        /// </summary>
        private Dictionary<string, string> billGenTypeName;
        /// <summary>
        /// 当前菜单对应的工作流步骤Id。
        /// </summary>
        private int wfDescId;
        /// <summary>
        /// 来源单据明细中带有元素的列。
        /// </summary>
        private Dictionary<string, DicTableColumn> sourceVoucherDetailVoucherColumnInfos;
        #endregion

        #region "属性"
        /// <summary>
        /// 来源单据与生成单据关联的字段名。
        /// </summary>
        internal virtual string SourceVoucherRelationField
        {
            get
            {
                // The source-side column that the generated detail table's n.billid is compared
                // against. It fills placeholder {4} of both created-row filters, so overriding it
                // changes how already-generated source rows are detected.
                return "BILLID";
            }
        }

        /// <summary>
        /// 支付申请选择分组界面实例。
        /// </summary>
        public DVSelectSourceVoucherForm DVSelectSourceVoucherForm
        {
            get
            {
                return this.dvSelectSourceVoucherForm;
            }
        }

        /// <summary>
        /// 支付申请管理界面控制器。
        /// </summary>
        protected DVManageUIC DVManageUIC
        {
            get
            {
                return this.dvManageUIC;
            }
        }

        /// <summary>
        /// 支付申请单据管理业务规则类。
        /// </summary>
        private IDVManageService DVManageService
        {
            get
            {
                return this.dvManageService;
            }
        }

        /// <summary>
        /// 业务主单列的信息。
        /// </summary>
        private List<ColumnInfo> BussnessMainVoucherColumnInfos
        {
            get
            {
                // Built once, on first use, from the header row of the manage controller's main
                // grid. Later column changes in that grid are not picked up because the list is
                // cached. Columns whose header tag is null are skipped, so an index in this list
                // is not a grid column index. GenerateSumDataSQL emits one select item per entry,
                // in this order.
                if (this.bussnessMainVoucherColumnInfos == null)
                {
                    this.bussnessMainVoucherColumnInfos = new List<ColumnInfo>();
                    for (int i = 0; i < this.DVManageUIC.FPMainVoucher.ActiveSheet.ColumnCount; i++)
                    {
                        if (this.DVManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag != null)
                        {
                            this.bussnessMainVoucherColumnInfos.Add((ColumnInfo)this.DVManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag);
                        }
                    }
                }
                return this.bussnessMainVoucherColumnInfos;
            }
        }

        /// <summary>
        /// 业务明细单列的信息。
        /// </summary>
        private List<ColumnInfo> BussnessDetailVoucherColumnInfos
        {
            get
            {
                // Same lazy build as the main list, over the manage controller's detail grid.
                // GenerateBussnessVoucherDetailDataSQL produces one output column set per entry in
                // this order.
                if (this.bussnessDetailVoucherColumnInfos == null)
                {
                    this.bussnessDetailVoucherColumnInfos = new List<ColumnInfo>();
                    for (int i = 0; i < this.DVManageUIC.FPDetailVoucher.ActiveSheet.ColumnCount; i++)
                    {
                        if (this.DVManageUIC.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag != null)
                        {
                            this.bussnessDetailVoucherColumnInfos.Add((ColumnInfo)this.DVManageUIC.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag);
                        }
                    }
                }
                return this.bussnessDetailVoucherColumnInfos;
            }
        }

        /// <summary>
        /// 要进行汇总操作的关键元素列的信息。
        /// 收款账号列排在最前，其余为未用作分组条件、且在来源单明细中存在相同元素的业务主单列。
        /// </summary>
        private List<ColumnInfo> SumElementColumnInfos
        {
            get
            {
                // Built once. It first gathers the column codes already used in any
                // group-condition cell, then walks the business main columns. RECIACCOUNT is
                // always put at index 0, without checking group use or the source detail. Any
                // other column is kept only when all three hold: it has a source element, it is
                // not a group condition, and some source detail column has the same SourceElement
                // and UseLevel. It reads SourceVoucherDetailVoucherColumnInfos, so
                // SourceVoucherGridUIC must already exist.
                if (this.sumElementColumnInfos == null)
                {
                    this.sumElementColumnInfos = new List<ColumnInfo>();
                    //分组条件中已使用的列。
                    Hashtable groupColumns = new Hashtable();
                    ColumnInfo ci = null;
                    int rowIndex, groupIndex;
                    // Each grid row holds one condition per set. The first set's ColumnInfo always
                    // comes from column 0 of the row.
                    for (rowIndex = 0; rowIndex < this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount; rowIndex++)
                    {
                        ci = (ColumnInfo)this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, 0].Tag;
                        if (ci != null)
                        {
                            if (ci.DicColumn != null)
                            {
                                groupColumns.Add(ci.DicColumn.ColumnCode, "");
                            }
                            else
                            {
                                groupColumns.Add("", "");
                            }
                        }
                        if (GroupCount > 1)
                        {
                            for (groupIndex = 1; groupIndex < GroupCount; groupIndex++)
                            {
                                // Stops reading further sets when the grid lacks their tag column.
                                // With only 4 columns, set 1 reads column 2, but set 2 would need
                                // column 4, so the loop breaks there.
                                if (groupIndex * 2 >= this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ColumnCount)
                                {
                                    break;
                                }
                                ci = (ColumnInfo)this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rowIndex, groupIndex * 2].Tag;
                                if (ci != null)
                                {
                                    if (ci.DicColumn != null)
                                    {
                                        groupColumns.Add(ci.DicColumn.ColumnCode, "");
                                    }
                                    else
                                    {
                                        groupColumns.Add("", "");
                                    }
                                }
                            }
                        }
                    }
                    string columnCode = "";
                    bool existInDetail = false;
                    for (int i = 0; i < this.BussnessMainVoucherColumnInfos.Count; i++)
                    {
                        if (this.BussnessMainVoucherColumnInfos[i].DicColumn != null)
                        {
                            columnCode = this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode;
                        }
                        else
                        {
                            columnCode = "";
                        }
                        // Inserting at 0 keeps the receiving-account column first among the check
                        // boxes, which SetSumElementControls lays out left to right.
                        if (columnCode == "RECIACCOUNT")
                        {
                            this.sumElementColumnInfos.Insert(0, this.BussnessMainVoucherColumnInfos[i]);
                        }
                        else if (this.BussnessMainVoucherColumnInfos[i].DicColumn != null
                            && !string.IsNullOrEmpty(this.BussnessMainVoucherColumnInfos[i].DicColumn.SourceElement)
                            && !groupColumns.ContainsKey(columnCode))
                        {
                            existInDetail = false;
                            // Match on both element and level. The loop keeps going after a hit,
                            // but the outcome is just whether any detail column matched.
                            foreach (DicTableColumn detailColumn in this.SourceVoucherDetailVoucherColumnInfos.Values)
                            {
                                if (detailColumn.SourceElement == this.BussnessMainVoucherColumnInfos[i].DicColumn.SourceElement
                                    && detailColumn.UseLevel == this.BussnessMainVoucherColumnInfos[i].DicColumn.UseLevel)
                                {
                                    existInDetail = true;
                                }
                            }
                            if (existInDetail)
                            {
                                this.sumElementColumnInfos.Add(this.BussnessMainVoucherColumnInfos[i]);
                            }
                        }
                    }
                }
                return this.sumElementColumnInfos;
            }
        }

        /// <summary>
        /// 查询来源单据明细数据SQL语句的别名。
        /// </summary>
        internal string AliaseNameOfQueryDetailDataSQL
        {
            get
            {
                // Alias given to the wrapped source-detail subquery. Every column reference in the
                // generated summary and business-detail SQL is written as "s.<column>", so this
                // value and those references must agree.
                return "s";
            }
        }

        /// <summary>
        /// 来源单据导入控制器。
        /// </summary>
        protected RPManageDataGridStyleUIC SourceVoucherGridUIC
        {
            get
            {
                return this.sourceVoucherGridUIC;
            }
            set
            {
                this.sourceVoucherGridUIC = value;
            }
        }

        /// <summary>
        /// 分组条件的组数。
        /// </summary>
        public int GroupCount
        {
            get
            {
                // Returns the constant, so the set count cannot vary per instance.
                return GROUP_COUNT;
            }
        }

        /// <summary>
        /// 菜单编号。
        /// </summary>
        protected int MenuId
        {
            get
            {
                return this.menuId;
            }
        }

        /// <summary>
        /// 前续工作流步骤Id。
        /// </summary>
        protected List<int> PreWFDescList
        {
            get
            {
                return this.preWFDescList;
            }
            set
            {
                this.preWFDescList = value;
            }
        }

        /// <summary>
        /// 来源单据编号。
        /// </summary>
        public int SourceVoucherID
        {
            get
            {
                return this.sourceVoucherID;
            }
            set
            {
                this.sourceVoucherID = value;
            }
        }

        /// <summary>
        /// 用户的数据权限。
        /// </summary>
        protected string DataRight
        {
            get
            {
                return this.dataRight;
            }
            set
            {
                this.dataRight = value;
            }
        }

        /// <summary>
        /// 单据生成方式。
        /// </summary>
        internal string BillGenType
        {
            get
            {
                return this.billGenType;
            }
            set
            {
                this.billGenType = value;
            }
        }

        /// <summary>
        /// 单据生成方式的名称。
        /// </summary>
        public Dictionary<string, string> BillGenTypeName
        {
            get
            {
                // Default map from generation-type code to display name, created on first read. A
                // caller may replace it through the setter. The BillGenType code itself, not the
                // name, is what goes into the SQL filters and the BILLGENTYPE column.
                if (this.billGenTypeName == null)
                {
                    this.billGenTypeName = new Dictionary<string, string>();
                    this.billGenTypeName.Add("1", "支付申请自动");
                    this.billGenTypeName.Add("2", "手动");
                    this.billGenTypeName.Add("3", "备用");
                }
                return this.billGenTypeName;
            }
            set
            {
                this.billGenTypeName = value;
            }
        }

        /// <summary>
        /// 来源单据明细中带有元素的列，按列编码索引。
        /// </summary>
        private Dictionary<string, DicTableColumn> SourceVoucherDetailVoucherColumnInfos
        {
            get
            {
                // Maps each source detail column code that has a source element to its dictionary
                // column. It is read from SourceVoucherGridUIC.DetailVoucherCtrl, so
                // InitializeSourceVoucherDataGrid must have run first. Dictionary.Add throws if
                // two header tags share a column code. Columns without a DicColumn or without a
                // source element are left out.
                if (this.sourceVoucherDetailVoucherColumnInfos == null)
                {
                    this.sourceVoucherDetailVoucherColumnInfos = new Dictionary<string, DicTableColumn>();
                    ColumnInfo ci = null;
                    for (int i = 0; i < this.SourceVoucherGridUIC.DetailVoucherCtrl.ActiveSheet.ColumnCount; i++)
                    {
                        if (this.SourceVoucherGridUIC.DetailVoucherCtrl.ActiveSheet.ColumnHeader.Cells[0, i].Tag != null)
                        {
                            ci = (ColumnInfo)this.SourceVoucherGridUIC.DetailVoucherCtrl.ActiveSheet.ColumnHeader.Cells[0, i].Tag;
                            if (ci.DicColumn != null && !string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                            {
                                this.sourceVoucherDetailVoucherColumnInfos.Add(ci.DicColumn.ColumnCode, ci.DicColumn);
                            }
                        }
                    }
                }
                return this.sourceVoucherDetailVoucherColumnInfos;
            }
        }

        /// <summary>
        /// 当前菜单对应的工作流步骤Id。
        /// </summary>
        protected int WFDescId
        {
            get
            {
                return this.wfDescId;
            }
        }
        #endregion

        #region "构造函数"
        /// <summary>
        /// 支付申请导入的状态处理类。
        /// </summary>
        /// <param name="selectSourceVoucherForm">选择来源单据的界面。</param>
        /// <param name="dvManageUIC">支付申请管理界面的控制器。</param>
        internal DVSourceSumBaseUIC(
            DVSelectSourceVoucherForm selectSourceVoucherForm,
            DVManageUIC dvManageUIC, string dataRight,
            List<int> preWFDescList, int sourceVoucherId, string billGenType)
            : base(dvManageUIC.dvManageForm,
            selectSourceVoucherForm.grdSourceVoucherMain,
            selectSourceVoucherForm.grdSourceVoucherDetail)
        {
            // The base constructor receives the manage form and the selection form's source main
            // and detail grids. The fields below copy what later SQL building needs: the manage
            // controller and its service, the alias, the menu id, the data-right condition and the
            // preceding workflow steps.
            this.dvSelectSourceVoucherForm = selectSourceVoucherForm;
            this.dvManageUIC = dvManageUIC;
            this.dvManageService = dvManageUIC.DVManageService;
            this.tableAliaseName = dvManageUIC.TableAliaseName;
            this.menuId = dvManageUIC.dvManageForm.MenuID;
            this.dataRight = dataRight;
            this.PreWFDescList = preWFDescList;
            this.SourceVoucherID = sourceVoucherId;
            this.billGenType = billGenType;
            // Workflow step bound to the current menu. It becomes the w.wfdescid value in both
            // created-row filters.
            this.wfDescId = this.WFService.FindWFDescByMenu(this.MenuId);
            // Loads the source voucher definition. When it is null, VoucherMainTableDefine is not
            // assigned here, and InitializeSourceVoucherDataGrid reads its TableID.
            this.VoucherDefineInfo = this.VMService.GetSingleVoucherDefineByID(this.sourceVoucherID);
            if (this.VoucherDefineInfo != null)
            {
                this.VoucherMainTableDefine = this.DCService.GetSingleTable(this.VoucherDefineInfo.VoucherMainTable);
                // A detail table definition is loaded only for multi-row voucher styles. For other
                // styles VoucherDetailTableDefine is left as it was.
                if (this.VoucherDefineInfo.VoucherStyle == (int)EnumVoucherStyle.MultiRow)
                {
                    this.VoucherDetailTableDefine = this.DCService.GetSingleTable(this.VoucherDefineInfo.VoucherDetailTable);
                }
            }
            
        }
        #endregion

        #region 分组条件控件事件处理
        /// <summary>
        /// 处理分组对话框打开事件。
        /// </summary>
        /// <param name="sender">事件源。</param>
        /// <param name="e">事件参数。</param>
        private void groupVoucherDataGrid_EditModeOn(object sender, EventArgs e)
        {
            // Runs when a cell of the group-condition grid enters edit mode. Each value cell keeps
            // its ColumnInfo in the cell just to its left, hence Column.Index - 1. Only
            // dictionary-select columns that are editable open the item picker. The other columns
            // either return early (no tag or ForbidModify) or edit normally.
            try
            {
                //判断条件；
                object objci = this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[
                    this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index,
                    this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index - 1
                    ].Tag;
                if (objci == null) return;
                ColumnInfo ci = (ColumnInfo)objci;
                if (ci.ForbidModify) return;
                if (ci.VmMainShow.InputStyle == (int)EnumInputStyle.DicCodeSelect && ci.VmMainShow.IsReadOnly == 0)
                {
                    int rid = this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Row.Index;
                    int cid = this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Column.Index;
                    string text = "";
                    object tag = null;
                    // The picker writes the chosen text and tag into the cell itself. They are
                    // read back here because CancelCellEditing is called next and the values are
                    // re-applied afterwards.
                    if (this.dvManageUIC.DVDataGridStyleUIC.SelElementItemByForm(
                        this.dvSelectSourceVoucherForm.groupVoucherDataGrid, rid, cid, ci) == DialogResult.OK)
                    {
                        text = this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rid, cid].Text;
                        tag = this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rid, cid].Tag;
                        this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[cid].ResetWidth();
                        // Applied later through BeginInvoke. It writes to whatever cell is active
                        // when it runs and then widens the column to its preferred width.
                        SetCellText function = delegate(string Text, object Tag)
                        {
                            this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Text = Text;
                            this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveCell.Tag = Tag;
                            float width = this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.GetPreferredWidth();
                            this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumn.Width = width;
                        };
                        this.dvSelectSourceVoucherForm.groupVoucherDataGrid.CancelCellEditing();
                        // BeginInvoke queues the write on the form's message loop. It therefore
                        // runs after this handler and the cancelled edit have finished, so the
                        // cancelled edit does not overwrite the chosen value.
                        this.dvSelectSourceVoucherForm.BeginInvoke(function, new object[] { text, tag });

                        // A changed condition makes the listed source rows stale, so both source
                        // grids are emptied and the user must query again.
                        this.SourceVoucherGridUIC.ClearActiveSheetRow(this.FPMainVoucher);
                        this.SourceVoucherGridUIC.ClearActiveSheetRow(this.FPDetailVoucher);
                    }
                    else
                    {
                        text = "";
                        tag = null;
                        // When the picker is dismissed, only the edit is cancelled and the cell
                        // keeps its previous content.
                        this.dvSelectSourceVoucherForm.groupVoucherDataGrid.CancelCellEditing();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 设置单元格文本的委托。
        /// </summary>
        /// <param name="text">文本。</param>
        /// <param name="tag">单元格Tag。</param>
        protected delegate void SetCellText(string text, object tag);

        #endregion

        #region 主单数据导入列表事件。

        /// <summary>
        /// Reacts only to the check box in column 0. It records the previously active row in the
        /// form's CurRow and moves the active row to the clicked one. Checking a row appends that
        /// voucher's detail rows, then optionally checks for mixed pilot units. Unchecking removes
        /// the row's details. The detail total is refreshed either way. Exceptions are shown to the
        /// user, not rethrown.
        /// </summary>
        private void FPMainVoucher_ButtonClicked(object sender, FarPoint.Win.Spread.EditorNotifyEventArgs e)
        {
            try
            {
                if (e.Column == 0)
                {
                    this.dvSelectSourceVoucherForm.CurRow = this.FPMainVoucher.ActiveSheet.ActiveRowIndex;
                    this.FPMainVoucher.ActiveSheet.ActiveRowIndex = e.Row;
                    if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value))
                    {
                        // Appends the clicked voucher's details to whatever is already in the
                        // detail grid. The pilot check below therefore sees the details of every
                        // checked voucher, not just this one.
                        QuerySourceVoucherDetailRows(e.Row);
                        //单位试点。
                        //取消的过程
                        //（1）勾选来源单据时，校验支付申请待选明细数据包含基准法和非基准法数据，有则弹框提示是否取消本次勾选操作，
                        //     确定则执行取消操作，停用基准法控制时，不进行控制。
                        //（2）点击汇总时，校验支付申请待选明细数据包含基准法和非基准法数据,有则弹框提示“勾选的来源单据明细数据中，
                        //     不能同时包括试点和非试点单位的指标。汇总操作无法继续！”公用参数控制是否启用基准法中的支付申请，停用不进行控制。
                        if (OptionConfig.ReadPublicOption("ctrlWithUnitFunc") == "1")
                        {
                            // The check runs only when the public option "ctrlWithUnitFunc" is
                            // "1". Each detail row's CCID text is classified with one database
                            // lookup per row. An empty or non-numeric CCID makes Convert.ToInt32
                            // throw, and the catch below reports it.
                            int ccidColNo = this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, "CCID");
                            int ccid = -1;
                            bool IsFuncUnit = false;
                            bool IsNotFuncUnit = false;
                            for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
                            {
                                ccid = Convert.ToInt32(this.FPDetailVoucher.ActiveSheet.Cells[i, ccidColNo].Text);
                                if (this.BudgetUnitIsFunc(ccid))
                                {
                                    IsFuncUnit = true;
                                }
                                else
                                {
                                    IsNotFuncUnit = true;
                                }
                            }
                            // Only a set that mixes pilot and non-pilot units prompts. With Yes,
                            // this row is unchecked and only its details are removed. With No, the
                            // mixed selection stays, and UnitFuncValidate rejects it at summary
                            // time.
                            if (IsFuncUnit)
                            {
                                if (IsNotFuncUnit)
                                {
                                    if (ShowQuestionMsg("已勾选的来源单据中，同时包括试点和非试点单位的指标。是否取消当前勾选的来源单据？",
                                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    {
                                        this.FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = false;
                                        RemoveDetailData(e.Row);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        RemoveDetailData(e.Row);
                    }
                    ShowDetailSumInfo();
                }
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg(Resource.ERROR_PV_61011, ex);
            }

        }
        /// <summary>
        /// 选择所有勾选列。
        /// </summary>
        public void FPMainVoucher_SelectAll()
        {
            // Rebuilds the detail grid from scratch. It empties the grid, then checks each main
            // row in turn and appends its details, so details end up in main-row order. The pilot
            // check runs after each row over all details gathered so far. With Yes, everything is
            // cleared and the method returns. With No, it continues, and because the mix remains,
            // the question repeats after each later row.
            try
            {
                // Removing from the last row upward keeps the remaining indexes valid as rows
                // disappear.
                for (int i = this.FPDetailVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                {
                    this.FPDetailVoucher.ActiveSheet.RemoveRows(i, 1);
                }
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value = true;
                    QuerySourceVoucherDetailRows(i);
                    //单位试点。
                    if (OptionConfig.ReadPublicOption("ctrlWithUnitFunc") == "1")
                    {
                        int ccidColNo = this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, "CCID");
                        int ccid = -1;
                        bool IsFuncUnit = false;
                        bool IsNotFuncUnit = false;
                        for (int i2 = 0; i2 < this.FPDetailVoucher.ActiveSheet.RowCount; i2++)
                        {
                            ccid = Convert.ToInt32(this.FPDetailVoucher.ActiveSheet.Cells[i2, ccidColNo].Text);
                            if (this.BudgetUnitIsFunc(ccid))
                            {
                                IsFuncUnit = true;
                            }
                            else
                            {
                                IsNotFuncUnit = true;
                            }
                        }
                        if (IsFuncUnit)
                        {
                            if (IsNotFuncUnit)
                            {
                                if (ShowQuestionMsg("已勾选的来源单据中，同时包括试点和非试点单位的指标。是否取消全部选择？",
                                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    // RowCount = 0 drops all detail rows at once. Every main check
                                    // box is then cleared so that selection and details stay
                                    // consistent.
                                    this.FPDetailVoucher.ActiveSheet.RowCount = 0;
                                    for (int i3 = 0; i3 < this.FPMainVoucher.ActiveSheet.RowCount; i3++)
                                    {
                                        this.FPMainVoucher.ActiveSheet.Cells[i3, 0].Value = false;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// 清除所有勾选列。
        /// </summary>
        public void FPMainVoucher_ClearAll()
        {
            // Unchecks every main row, deletes all detail rows bottom-up, then blanks the total,
            // since ShowDetailSumInfo clears the status text when there are no rows.
            try
            {
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value = false;
                }
                for (int i = this.FPDetailVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                {
                    this.FPDetailVoucher.ActiveSheet.RemoveRows(i, 1);
                }
                ShowDetailSumInfo();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region "初始化业务数据。"
        /// <summary>
        /// 初始化支付申请单据选择页面上各个控件的值。
        /// </summary>
        internal virtual void InitializeUI()
        {
            // The order matters. The group grid is built first, then
            // InitializeSourceVoucherDataGrid creates SourceVoucherGridUIC. SetSumElementControls
            // comes after it because SumElementColumnInfos reads the source detail columns through
            // that controller. Events are attached last, once everything they touch exists.
            try
            {
                //处理分组条件界面
                this.dvSelectSourceVoucherForm.grpSumElement.Visible = true;
                this.dvSelectSourceVoucherForm.pnlSourceVoucherDataGrid.Visible = true;
                this.dvSelectSourceVoucherForm.pnlVoucherSetting.Visible = true;
                this.dvSelectSourceVoucherForm.splitter2.Enabled = true;

                //分组项目
                this.dvManageUIC.DVDataGridStyleUIC.SetGroupVoucherDataGridForQueryDomain(this.SourceVoucherID,
                    this.dvSelectSourceVoucherForm.groupVoucherDataGrid, GROUP_COUNT, true, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, this.MenuId);

                //处理来源主单和明细VoucherGrid的通用列
                this.InitializeSourceVoucherDataGrid();

                //设置汇总因子节点可供选择的汇总因子。
                this.SetSumElementControls();

                // Each call attaches new delegates. Calling InitializeUI twice without EndUI makes
                // each handler run twice per event.
                this.dvSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn += new EventHandler(groupVoucherDataGrid_EditModeOn);
                this.FPMainVoucher.ButtonClicked += new FarPoint.Win.Spread.EditorNotifyEventHandler(FPMainVoucher_ButtonClicked);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 结束汇总，释放资源
        /// </summary>
        internal virtual void EndUI()
        {
            // Delegates that wrap the same method on the same instance compare equal, so these
            // removals detach the handlers added in InitializeUI.
            this.dvSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn -= new EventHandler(groupVoucherDataGrid_EditModeOn);
            this.FPMainVoucher.ButtonClicked -= new FarPoint.Win.Spread.EditorNotifyEventHandler(FPMainVoucher_ButtonClicked);
        }
        /// <summary>
        /// 查询支付申请单据。
        /// </summary>
        internal virtual void QuerySourceVoucher()
        {
            // Both source grids are emptied before querying. If the query returns nothing,
            // QueryAndDisplaySourceVoucherData returns early and the grids stay empty. Errors are
            // shown to the user, not thrown.
            try
            {
                //用于存放来源单据的VoucherGrid。
                this.FPDetailVoucher.ActiveSheet.RowCount = 0;
                this.FPMainVoucher.ActiveSheet.RowCount = 0;
                //生成查询条件。
                string whereCondition = GenerateWhereConditionString();
                //生成查询语句。
                string queryString = GenerateQueryString(whereCondition);
                // Wraps the main query as "select distinct r.* from (<query>) r", so a voucher
                // repeated by joins in the generated query shows once.
                queryString = GenerateFilterRepeatRowCondition(queryString);
                
                //查询数据并处理为批量数据库驱动方式
                this.QueryAndDisplaySourceVoucherData(this.FPMainVoucher, queryString, (int)EnumVoucherGridType.Main, true);

                //初始化全不选择状态。
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    // New rows start unchecked. The detail grid stays empty until the user checks
                    // rows.
                    this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value = false;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61010, ex);
            }
        }
        /// <summary>
        /// 查询支付申请单据时的特殊条件。
        /// </summary>
        /// <param name="tableAliaseName">支付申请单据表的别名。</param>
        /// <returns>查询支付申请单据时额外的查询条件。</returns>
        internal virtual string GetQuerySourceVoucherSpecialCondition(string tableAliaseName)
        {
            try
            {
                // Returns no extra condition here. GenerateWhereConditionString skips empty
                // results, so an override only has to return a condition on the given alias.
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取支付申请单据汇总单据明细单据时需要Join的表达式。
        /// </summary>
        internal virtual string GetBillIDFieldName()
        {
            // Bill id column of the source main table. It is used in the workflow IN condition and
            // as the source of the BILLID column in the business detail SQL.
            return "BILLID";
        }

        /// <summary>
        /// 获取源单据关联明细表的业务单据关键字的列名。
        /// </summary>
        /// <returns>源单据关联明细表的业务单据关键字的列名。</returns>
        internal virtual string GetDetailVoucherKeyFieldName()
        {
            // Returns an empty name here. The value fills placeholder {3} of both created-row
            // filters and supplies the BILLDETAILLID column of the business detail SQL.
            return "";
        }

        /// <summary>
        /// 根据页面上的配置，设置汇总因子界面的情况。
        /// </summary>
        private void SetSumElementControls()
        {
            // Rebuilds the sum-element panel with one auto-sized check box per entry of
            // SumElementColumnInfos. The boxes sit in one row at y 5: the first at x 20, each next
            // one 10 px after the previous box's right edge. Each box keeps its ColumnInfo in Tag.
            // They are also stored by column code in a dictionary that GenerateSumDataSQL reads
            // back from the panel's Tag.
            try
            {
                string columnCode = "";
                CheckBox chk = null;
                CheckBox chkPrev = null;
                Dictionary<string, CheckBox> dicChk = new Dictionary<string, CheckBox>();
                this.dvSelectSourceVoucherForm.pnlSumElement.Controls.Clear();
                for (int i = 0; i < this.SumElementColumnInfos.Count; i++)
                {
                    chk = new CheckBox();
                    chk.Tag = this.SumElementColumnInfos[i];
                    chk.AutoSize = true;
                    if (this.SumElementColumnInfos[i].DicColumn != null)
                    {
                        columnCode = this.SumElementColumnInfos[i].DicColumn.ColumnCode;
                        chk.Text = this.SumElementColumnInfos[i].DicColumn.ColumnName;
                        chk.Name = string.Format("chk{0}", this.SumElementColumnInfos[i].DicColumn.ColumnCode);
                    }
                    else
                    {
                        columnCode = "";
                        chk.Text = "";
                        chk.Name = string.Format("chk{0}", i);
                    }
                    if (i == 0)
                    {
                        chk.Location = new System.Drawing.Point(20, 5);
                    }
                    else
                    {
                        // Example: if the previous box has Left 20 and Width 90, this box's Left
                        // is 20 + 90 + 10 = 120.
                        chk.Location = new System.Drawing.Point(chkPrev.Left + chkPrev.Size.Width + 10, 5);
                    }
                    chk.TabIndex = i;
                    chk.UseVisualStyleBackColor = true;
                    chk.Checked = false;
                    chk.Enabled = true;
                    // Receiving account and fund type are always grouped and cannot be unticked.
                    // The paying-account box is shown but fixed unticked. All other boxes start
                    // unticked and are left to the user.
                    if (columnCode == "RECIACCOUNT")
                    {
                        //如果待汇总的列是收款账号，默认选中收款账号汇总 。
                        chk.Checked = true;
                        chk.Enabled = false;
                        this.dvSelectSourceVoucherForm.toolTip.SetToolTip(chk, "按收款账号汇总来源单的明细记录，同一账号的明细记录生成一张凭证");
                    }
                    else if (columnCode == "DIREZEROACCOUNT")
                    {
                        //如果待汇总的列是付款账号，默认不选中付款账号汇总 。
                        chk.Checked = false;
                        chk.Enabled = false;
                        this.dvSelectSourceVoucherForm.toolTip.SetToolTip(chk, "按付款账号汇总来源单的明细记录，同一账号的明细记录生成一张凭证");
                    }
                    else if (columnCode == "FUNDTYPE")
                    {
                        chk.Checked = true;
                        chk.Enabled = false;
                        this.dvSelectSourceVoucherForm.toolTip.SetToolTip(chk, "按资金类别汇总来源单的明细记录，同一资金类别的明细记录生成一张凭证");
                    }
                    else
                    {
                        this.dvSelectSourceVoucherForm.toolTip.SetToolTip(chk, string.Format(
                            "按{0}汇总来源单的明细记录，同一{0}的明细记录生成一张凭证", this.SumElementColumnInfos[i].DicColumn.ColumnName));
                    }
                    this.dvSelectSourceVoucherForm.pnlSumElement.Controls.Add(chk);
                    chkPrev = chk;
                    // Keyed by column code, which GenerateSumDataSQL uses to tell whether a
                    // business column is a sum element and whether it is ticked. A repeated code
                    // makes Dictionary.Add throw.
                    dicChk.Add(columnCode, chk);
                }
                this.dvSelectSourceVoucherForm.pnlSumElement.Tag = dicChk;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 初始化来源VoucherGrid数据。
        /// </summary>
        private void InitializeSourceVoucherDataGrid()
        {
            try
            {
                // Creates the controller that maps field names to grid column numbers and builds
                // the source main and detail SQL. Its arguments are the source grids, the main
                // table's id, the source voucher id and the menu. Most methods below call it, so
                // it must exist before any query.
                this.SourceVoucherGridUIC = new RPManageDataGridStyleUIC(
                    this.FPMainVoucher, this.FPDetailVoucher, null,
                    this.VoucherMainTableDefine.TableID, this.SourceVoucherID, this.MenuId);
                
                this.DealwithFirstColumn();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 汇总支付申请单据数据。
        /// </summary>
        /// <param name="sumData">汇总数据明细表。</param>
        /// <param name="bussnessVoucherdetailDataSQL">业务明细单据数据获取SQL。</param>
        /// <param name="bussnessMainVoucherSumColumnInfos">用于汇总的业务主单的列对象。</param>
        internal virtual void SumSourceVoucherData(ref DataTable sumData, ref string bussnessVoucherdetailDataSQL,
            ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            // Returns its results through the ref parameters. When the detail grid is empty, it
            // warns and returns with all three unchanged. Otherwise it builds the SQL for the
            // checked vouchers' details and runs the GROUP BY query built on it into sumData. It
            // then builds the ungrouped business-detail query over the same detail SQL.
            try
            {
                if (this.FPDetailVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowExclamationMsg("没有支付申请的数据！");
                    return;
                }
                string querySourceVoucherDetailDataSQL = GenerateQueryDetailDataDataSQL();
                sumData = SumData(querySourceVoucherDetailDataSQL, ref bussnessMainVoucherSumColumnInfos);

                bussnessVoucherdetailDataSQL = GenerateBussnessVoucherDetailDataSQL(querySourceVoucherDetailDataSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 生成过滤已生成直接支付单的来源单据的条件。
        /// </summary>
        /// <returns>过滤已经生成直接支付单的来源单据的条件。</returns>
        internal virtual string GenerateFilterCreatedRowCondition(int wfdescId, string tableAliaseName)
        {
            try
            {
                // Builds a NOT EXISTS condition for the main source query. It drops source rows
                // already referenced by a generated voucher detail that has this BillGenType and a
                // workflow record at wfdescid with status 0 or 1. Placeholders: {0} bill type
                // (inserted unquoted), {1} step id, {2} alias, {3} detail key field, {4} relation
                // field. Example: type "2", step 15, alias "a" gives "m.billgentype=2 ...
                // a.BILLID=n.billid ... w.wfdescid=15 ...".
                string result = string.Format(
                    "not exists(\r\n" +
                    "   select 0 from t_rpdirepayvoucher m, t_rpdirepaydetail n, t_wfdto w\r\n" +
                    "   where m.billgentype={0} and m.DIREPAYID=n.DIREPAYID and {2}.{4}=n.billid and \r\n" +
                    "         m.direpayid=w.billid and w.wfdescid={1} and (w.status=0 or w.status=1) and \r\n" +
                    "         {2}.{3}=n.applid)",
                    this.BillGenType, wfdescId, tableAliaseName, this.GetDetailVoucherKeyFieldName(), this.SourceVoucherRelationField);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 生成过滤已生成直接支付单的来源单据的条件。
        /// </summary>
        /// <returns>过滤已经生成直接支付单的来源单据的条件。</returns>
        internal virtual string GenerateFilterCreatedRowConditionForQuerySourceVoucerDetailData(int wfdescId, string tableAliaseName)
        {
            try
            {
                // Same text as the main-query filter. It is a separate virtual member so that the
                // filter used when loading source details can be overridden on its own.
                // QuerySourceVoucherDetailRows and GenerateQueryDetailDataDataSQL use this one.
                string result = string.Format(
                    "not exists(\r\n" +
                    "   select 0 from t_rpdirepayvoucher m, t_rpdirepaydetail n, t_wfdto w \r\n" +
                    "   where m.billgentype={0} and m.DIREPAYID=n.DIREPAYID and {2}.{4}=n.billid and \r\n" +
                    "         m.direpayid=w.billid and w.wfdescid={1} and (w.status=0 or w.status=1) and \r\n" +
                    "         {2}.{3}=n.applid)",
                    this.BillGenType, wfdescId, tableAliaseName, this.GetDetailVoucherKeyFieldName(), this.SourceVoucherRelationField);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 生成过滤重复行的查询语句。
        /// </summary>
        /// <returns>去除重复行后的查询语句。</returns>
        internal virtual string GenerateFilterRepeatRowCondition(string sql)
        {
            // Example: "select a.* from t a" becomes "select distinct r.* from (select a.* from t
            // a) r".
            return string.Format("select distinct r.* from ({0}) r", sql);
        }

        /// <summary>
        /// 验证是否有待汇总的数据。
        /// </summary>
        /// <returns>是否有待汇总的数据。true：表示有待汇总数据;false则反之。</returns>
        internal virtual bool ValidateHaveSumData()
        {
            // Only the detail grid is checked. Checked main rows whose details returned nothing do
            // not count.
            return this.FPDetailVoucher.ActiveSheet.RowCount != 0;
        }
        /// <summary>
        /// 明细数据单位段试点验证。
        /// </summary>
        /// <returns>false：表示基准法和非基准法混在一起; true则反之。</returns>
        internal bool UnitFuncValidate()
        {
            // Runs the same pilot-unit scan as the check-box handler, but only reports. It returns
            // false with a message when the details mix pilot and non-pilot units. It returns true
            // when the option is not "1", when there are no detail rows, or when all rows fall on
            // one side.
            if (OptionConfig.ReadPublicOption("ctrlWithUnitFunc") == "1")
            {
                int ccidColNo = this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, "CCID");
                int ccid = -1;
                bool IsFuncUnit = false;
                bool IsNotFuncUnit = false;
                for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    ccid = Convert.ToInt32(this.FPDetailVoucher.ActiveSheet.Cells[i, ccidColNo].Text);
                    if (this.BudgetUnitIsFunc(ccid))
                    {
                        IsFuncUnit = true;
                    }
                    else
                    {
                        IsNotFuncUnit = true;
                    }
                }
                if (IsFuncUnit)
                {
                    if (IsNotFuncUnit)
                    {
                        ShowInformationMsg("勾选的来源单据明细数据中，不能同时包括试点和非试点单位的指标。");
                        return false;
                    }
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Looks up the budget unit behind a CCID through the unit-fund table and the base-unit
        /// table, with the service's schema prefixed to both. nvl turns a null unitfunc into '0'.
        /// Only a value of 1 counts as a pilot unit. Each call is one database round trip.
        /// </summary>
        private bool BudgetUnitIsFunc(int i_ccid)
        {
            string sql = string.Format(@"
select nvl(u.unitfunc, '0') from {0}t_btunitfund b
inner join {0}t_dicbaseunit u on b.bdgagency=u.itemid
where b.ccid={1}", this.dvManageService.Schema, i_ccid);
            if (this.dvManageService.FindIntBySQL(sql) == 1)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region "内部方法"
        /// <summary>
        /// 汇总待生成数的支付申请凭证数据。
        /// </summary>
        /// <param name="querySourceVoucherDetailDataSQL">来源单据明细的SQL语句。</param>
        /// <param name="bussnessMainVoucherSumColumnInfos">用于汇总的业务主单的列对象。</param>
        /// <returns>待生存凭证数据。</returns>
        private DataTable SumData(string querySourceVoucherDetailDataSQL, ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            try
            {
                // The ref dictionary is filled while the SQL is generated, before the query runs.
                // If FindDataBySQL then throws, the caller's dictionary already holds the
                // grouped-column entries.
                string sumDataSQL = this.GenerateSumDataSQL(querySourceVoucherDetailDataSQL, ref bussnessMainVoucherSumColumnInfos);
                return this.dvManageService.FindDataBySQL(sumDataSQL);
            }
            catch (Exception ex)
            {
                // Attaches the detail SQL to the exception before rethrowing it, so the failing
                // statement can be seen wherever the error is reported.
                this.AddExceptionData(this, ex, "querySourceVoucherDetailDataSQL", querySourceVoucherDetailDataSQL);
                throw ex;
            }
        }

        /// <summary>
        /// 产生汇总待生成数的支付申请凭证数据的SQL语句。
        /// </summary>
        /// <param name="querySourceVoucherDetailDataSQL">选择的支付申请的明细数据生成语句。</param>
        /// <param name="bussnessMainVoucherSumColumnInfos">用于汇总的业务主单的列对象。</param>
        /// <returns>果汇总待生成数的支付申请凭证数据的SQL语句。</returns>
        private string GenerateSumDataSQL(string querySourceVoucherDetailDataSQL, ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            try
            {
                // One pass over the business main columns fills the SELECT list and the GROUP BY
                // list side by side. Every branch appends items that end in a comma, and the last
                // comma of each list is trimmed at the end. Each business column produces either a
                // single item or an "_1"/"_2" pair, the same pair form
                // QueryAndDisplaySourceVoucherData reads.
                StringBuilder selectString = new StringBuilder();
                StringBuilder groupByString = new StringBuilder();
                // The code-to-check-box dictionary left by SetSumElementControls. That method must
                // have run, or the ContainsKey call below has no dictionary to use.
                Dictionary<string, CheckBox> changeCheck = (Dictionary<string, CheckBox>)this.dvSelectSourceVoucherForm.pnlSumElement.Tag;
                CheckBox chk = null;
                string columnCode = "";
                string sourceElementCode = "";
                int detailSourceVoucherSumColIndex = -1;
                int mainSourceVoucherSumColIndex = -1;

                List<ExistRefDataTip> detailTipList = null;
                List<ExistRefDataTip> mainTipList = null;
                ColumnInfo detailColumnInfo = null;
                ColumnInfo mainColumnInfo = null;

                //组织汇总选择列。
                for (int i = 0; i < this.BussnessMainVoucherColumnInfos.Count; i++)
                {
                    //汇总与否。
                    if (this.BussnessMainVoucherColumnInfos[i].DicColumn != null)
                    {
                        columnCode = this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode;
                        sourceElementCode = this.BussnessMainVoucherColumnInfos[i].DicColumn.SourceElement;
                    }
                    else
                    {
                        columnCode = "";
                        sourceElementCode = "";
                    }
                    // AMT is the only summed column. All other non-grouped columns come from MAX,
                    // a constant or null.
                    if (columnCode == "AMT")
                    {
                        //业务总单金额由明细单据的金额相加得到。
                        selectString.Append("SUM(s.AMT) as AMT,");
                        continue;
                    }
                    else if (columnCode == "RECIACCOUNT")
                    {
                        //生成来源单据单据汇总语句中获取收款账号的列的语句。
                        selectString.Append(this.AliaseNameOfQueryDetailDataSQL);
                        selectString.Append(".BANKACCOUNT As RECIACCOUNT,");
                        groupByString.Append(this.AliaseNameOfQueryDetailDataSQL);
                        groupByString.Append(".BANKACCOUNT,");
                        // SortedList.Add throws on a duplicate key, and the list orders entries by
                        // key string, not by business column order.
                        bussnessMainVoucherSumColumnInfos.Add(
                            this.AliaseNameOfQueryDetailDataSQL + ".BANKACCOUNT", this.BussnessMainVoucherColumnInfos[i]);
                        continue;
                    }
                    else if (columnCode == "RECIBANKNAME")
                    {
                        //生成来源单据单据汇总语句中获取收款账户名的列的语句。
                        selectString.Append(this.AliaseNameOfQueryDetailDataSQL);
                        selectString.Append(".BANKNAME AS RECIBANKNAME,");
                        groupByString.Append(this.AliaseNameOfQueryDetailDataSQL);
                        groupByString.Append(".BANKNAME,");
                        bussnessMainVoucherSumColumnInfos.Add(
                            this.AliaseNameOfQueryDetailDataSQL + ".BANKNAME", this.BussnessMainVoucherColumnInfos[i]);
                        continue;
                    }
                    else if (columnCode == "RECIBANKNO")
                    {
                        //生成来源单据单据汇总语句中获取收款账户银行的列的语句。
                        selectString.Append(this.AliaseNameOfQueryDetailDataSQL);
                        selectString.Append(".BANKNO AS RECIBANKNO,");
                        groupByString.Append(this.AliaseNameOfQueryDetailDataSQL);
                        groupByString.Append(".BANKNO,");
                        bussnessMainVoucherSumColumnInfos.Add(
                            this.AliaseNameOfQueryDetailDataSQL + ".BANKNO", this.BussnessMainVoucherColumnInfos[i]);
                        continue;
                    }
                    else if (columnCode == "RECINAME")
                    {
                        //生成来源单据单据汇总语句中获取收款账户户名的列的语句。
                        selectString.Append(this.AliaseNameOfQueryDetailDataSQL);
                        selectString.Append(".ACCONAME AS RECINAME,");
                        groupByString.Append(this.AliaseNameOfQueryDetailDataSQL);
                        groupByString.Append(".ACCONAME,");
                        bussnessMainVoucherSumColumnInfos.Add(
                            this.AliaseNameOfQueryDetailDataSQL + ".ACCONAME", this.BussnessMainVoucherColumnInfos[i]);
                        continue;
                    }
                    else if (columnCode == "BILLGENTYPE")
                    {
                        // The generation type is written as a quoted constant, so every summary
                        // row carries the same BILLGENTYPE.
                        selectString.Append("'").Append(this.BillGenType).Append("'");
                        selectString.Append(" As BILLGENTYPE,");
                        continue;
                    }
                    else if (columnCode == "PAYNAME")
                    {
                        // Payee name is not taken from the source. Every row gets a blank text and
                        // -1 as its id.
                        selectString.Append("' ' AS PAYNAME_1, -1 AS PAYNAME_2,");
                        continue;
                    }
                    else if (columnCode == "DIGEST")
                    {
                    //摘要项目取自支付申请上的[申请摘要],如果是复合凭证，每行的摘要根据明细申请中的[申请摘要]生成。
                        selectString.Append(string.Format("MAX({0}.APPROCON) AS DIGEST,",
                            this.AliaseNameOfQueryDetailDataSQL));
                        continue;
                    }
                    // This business column is a sum element. Its source detail column is found as
                    // follows. If no detail column references the element, the lookup is by the
                    // same column code. If exactly one does, that one is taken. If several do, the
                    // one whose code equals this column code wins, and such a match also overrides
                    // the single hit. Example: references A and B with column code B resolve to
                    // B's grid column.
                    if (changeCheck.ContainsKey(columnCode))
                    {
                        //如果是汇总因子节点所列的列。按用户的选择与否汇总。
                        detailTipList = this.DCService.TableElementExistRef(this.VoucherDefineInfo.VoucherDetailTable, sourceElementCode);
                        if (detailTipList.Count == 0)
                        {
                            detailSourceVoucherSumColIndex = this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, columnCode);
                        }
                        else
                        {
                            detailSourceVoucherSumColIndex = -1;
                            if (detailTipList.Count == 1)
                            {
                                detailSourceVoucherSumColIndex =
                                    this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, detailTipList[0].ColumnCode);
                            }
                            for (int j = 0; j < detailTipList.Count; j++)
                            {
                                if (columnCode == detailTipList[j].ColumnCode)
                                {
                                    detailSourceVoucherSumColIndex =
                                        this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, detailTipList[j].ColumnCode);
                                    break;
                                }
                            }
                        }
                        // A ticked or unticked sum element must have a source detail column, so
                        // resolution failure stops the whole summary with an exception.
                        if (detailSourceVoucherSumColIndex == -1)
                        {
                            //从来源单据的明细列中没有找到对应的列，汇总无法继续。
                            throw new Exception("无法找到汇总列[" + columnCode + "]在来源单的明细单据中的对应列定义！汇总操作无法继续！");
                        }
                        // The detail column's header tag supplies the real detail column code. Its
                        // DicColumn is read without a null check.
                        detailColumnInfo = (ColumnInfo)this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, detailSourceVoucherSumColIndex].Tag;
                        chk = changeCheck[columnCode];
                        // A ticked element groups on both the text (_1) and id (_2) columns. Only
                        // the _2 expression is recorded as the key in the caller's list.
                        if (chk.Checked)
                        {
                            //选中的汇总因子参与分组。
                            if (!string.IsNullOrEmpty(detailColumnInfo.DicColumn.SourceElement))
                            {
                                selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                selectString.Append("_1 as ");
                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append("_1,");

                                selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                selectString.Append("_2 as ");
                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append("_2,");

                                groupByString.Append(this.AliaseNameOfQueryDetailDataSQL);
                                groupByString.Append(".");
                                groupByString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                groupByString.Append("_1,");
                                groupByString.Append(this.AliaseNameOfQueryDetailDataSQL);
                                groupByString.Append(".");
                                groupByString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                groupByString.Append("_2,");

                                bussnessMainVoucherSumColumnInfos.Add(
                                    string.Format("{0}.{1}_2", this.AliaseNameOfQueryDetailDataSQL, detailColumnInfo.DicColumn.ColumnCode),
                                    this.BussnessMainVoucherColumnInfos[i]);
                            }
                            else
                            {
                                //明细列没有对应的元素，名称列置空，编号列取明细列的值。
                                selectString.Append("'' as ");
                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append("_1,");

                                selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                selectString.Append(" as ");
                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append("_2,");

                                groupByString.Append(this.AliaseNameOfQueryDetailDataSQL);
                                groupByString.Append(".");
                                groupByString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                groupByString.Append(",");

                                bussnessMainVoucherSumColumnInfos.Add(
                                    string.Format("{0}.{1}", this.AliaseNameOfQueryDetailDataSQL, detailColumnInfo.DicColumn.ColumnCode),
                                    this.BussnessMainVoucherColumnInfos[i]);
                            }
                        }
                        else
                        {
                            //未选中的汇总因子不参与分组，来源单据此列存在不同的值时取最大值。
                            if (!string.IsNullOrEmpty(detailColumnInfo.DicColumn.SourceElement))
                            {
                                selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                selectString.Append("_1) as ");
                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append("_1,");

                                selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                selectString.Append("_2) as ");
                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append("_2,");
                            }
                            else
                            {
                                //明细列没有对应的元素，名称列置空，编号列取明细列的最大值。
                                selectString.Append("'' as ");
                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append("_1,");

                                selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                selectString.Append(") as ");
                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append("_2,");
                            }
                        }
                    }
                    else
                        if (!string.IsNullOrEmpty(sourceElementCode))
                        {
                            detailTipList = this.DCService.TableElementExistRef(this.VoucherDefineInfo.VoucherDetailTable, sourceElementCode);
                            if (detailTipList.Count == 0)
                            {
                                detailSourceVoucherSumColIndex = this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, columnCode);
                            }
                            else
                            {
                                detailSourceVoucherSumColIndex = -1;
                                if (detailTipList.Count == 1)
                                {
                                    detailSourceVoucherSumColIndex =
                                        this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, detailTipList[0].ColumnCode);
                                }
                                for (int j = 0; j < detailTipList.Count; j++)
                                {
                                    if (columnCode == detailTipList[j].ColumnCode)
                                    {
                                        detailSourceVoucherSumColIndex =
                                            this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, detailTipList[j].ColumnCode);
                                        break;
                                    }
                                }
                            }
                            if (detailSourceVoucherSumColIndex != -1)
                            {
                                detailColumnInfo = (ColumnInfo)this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, detailSourceVoucherSumColIndex].Tag;
                                if (!string.IsNullOrEmpty(detailColumnInfo.DicColumn.SourceElement))
                                {
                                    // A column with CodeFormat "####" is read as one unsuffixed
                                    // column, matching how QueryAndDisplaySourceVoucherData maps
                                    // such columns. It gets a single MAX item without _1/_2.
                                    if (detailColumnInfo.DicColumn.CodeFormat != "####")
                                    {
                                        //不参与分组的元素列，取来源单据明细中的最大值。
                                        selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                        selectString.Append("_1) as ");
                                        selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectString.Append("_1,");

                                        selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                        selectString.Append("_2) as ");
                                        selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectString.Append("_2,");
                                    }
                                    else
                                    {
                                        selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                        selectString.Append(") as ");
                                        selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectString.Append(",");
                                    }
                                }
                                else
                                {
                                    //明细列没有对应的元素，名称列置空，编号列取明细列的最大值。
                                    selectString.Append("'' as ");
                                    selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectString.Append("_1,");

                                    selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                    selectString.Append(") as ");
                                    selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectString.Append("_2,");
                                }
                            }
                            else
                            {
                                // Main-table fallback. Unlike the detail lookup, a single
                                // reference is used only when it is the only one, and several
                                // references need an exact code match.
                                mainTipList = this.DCService.TableElementExistRef(this.VoucherDefineInfo.VoucherMainTable, sourceElementCode);
                                if (mainTipList.Count == 0)
                                {
                                    mainSourceVoucherSumColIndex = this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Main, columnCode);
                                }
                                else
                                {
                                    mainSourceVoucherSumColIndex = -1;
                                    if (mainTipList.Count == 1)
                                    {
                                        mainSourceVoucherSumColIndex =
                                            this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Main, mainTipList[0].ColumnCode);
                                    }
                                    else
                                    {
                                        for (int j = 0; j < mainTipList.Count; j++)
                                        {
                                            if (columnCode == mainTipList[j].ColumnCode)
                                            {
                                                mainSourceVoucherSumColIndex =
                                                    this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Main, mainTipList[j].ColumnCode);
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (mainSourceVoucherSumColIndex != -1)
                                {
                                    mainColumnInfo = (ColumnInfo)this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, mainSourceVoucherSumColIndex].Tag;
                                    if (!string.IsNullOrEmpty(mainColumnInfo.DicColumn.SourceElement))
                                    {
                                        if (mainColumnInfo.DicColumn.CodeFormat != "####")
                                        {
                                            //明细中没有此列，取来源单据第一行主单的值。
                                            selectString.Append("'").Append(this.FPMainVoucher.ActiveSheet.Cells[0, mainSourceVoucherSumColIndex].Text.Replace("'", "''"));
                                            selectString.Append("'as ");
                                            selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectString.Append("_1,");
                                            //第一个是显示文本，第二个是元素编号。

                                            if (this.FPMainVoucher.ActiveSheet.Cells[0, mainSourceVoucherSumColIndex].Tag == null
                                                || this.FPMainVoucher.ActiveSheet.Cells[0, mainSourceVoucherSumColIndex].Tag == DBNull.Value)
                                            {
                                                selectString.Append("-1");
                                            }
                                            else
                                            {
                                                selectString.Append(this.FPMainVoucher.ActiveSheet.Cells[0, mainSourceVoucherSumColIndex].Tag);
                                            }
                                            selectString.Append(" as ");
                                            selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectString.Append("_2,");

                                        }
                                        else
                                        {
                                            selectString.Append("'").Append(this.FPMainVoucher.ActiveSheet.Cells[0, mainSourceVoucherSumColIndex].Text.Replace("'", "''"));
                                            selectString.Append("'as ");
                                            selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectString.Append(",");
                                        }
                                    }
                                    else
                                    {
                                        // The source cannot supply this element's value, so the
                                        // first element item available to the current user and
                                        // menu is used. Its name is escaped into a quoted constant
                                        // and its id is written as a number. Without any item, a
                                        // single "-1 as <code>" column is emitted, without
                                        // suffixes.
                                        List<ElementItem> eiList = PTElement.GetElementItemsByCode(sourceElementCode,
                                            LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, this.MenuId);
                                        if (eiList.Count > 0)
                                        {
                                            //来源单据中无法确定此列的值，取该元素的第一个元素项。
                                            selectString.Append("'").Append(EscapeSqlLiteral(eiList[0].ElemnetItemName)).Append("' as ");
                                            selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectString.Append("_1,");
                                            selectString.Append("").Append(eiList[0].ElementItemID).Append(" as ");
                                            selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectString.Append("_2,");
                                        }
                                        else
                                        {
                                            selectString.Append("-1 as ").Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode).Append(",");
                                        }
                                    }
                                }
                                else
                                {
                                    List<ElementItem> eiList = PTElement.GetElementItemsByCode(sourceElementCode,
                                       LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, this.MenuId);
                                    if (eiList.Count > 0)
                                    {
                                        //来源单据中无法确定此列的值，取该元素的第一个元素项。
                                        selectString.Append("'").Append(EscapeSqlLiteral(eiList[0].ElemnetItemName)).Append("' as ");
                                        selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectString.Append("_1,");
                                        selectString.Append("").Append(eiList[0].ElementItemID).Append(" as ");
                                        selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectString.Append("_2,");
                                    }
                                    else
                                    {
                                        selectString.Append("-1 as ").Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode).Append(",");
                                    }
                                }
                            }
                        }
                        else
                            if (this.BussnessMainVoucherColumnInfos[i].DicColumn != null)
                            {
                                //先在来源单的明细列中查找此列，找不到再到主单列中查找。
                                detailSourceVoucherSumColIndex = this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, columnCode);
                                if (detailSourceVoucherSumColIndex != -1)
                                {
                                    detailColumnInfo = (ColumnInfo)this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, detailSourceVoucherSumColIndex].Tag;
                                    if (detailColumnInfo.DicColumn != null)
                                    {
                                        if (!string.IsNullOrEmpty(detailColumnInfo.DicColumn.SourceElement))
                                        {
                                            // A business column of type "S" takes the source
                                            // element's text (_1), type "N" takes its id (_2), and
                                            // any other type gets null.
                                            if (this.BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "S")
                                            {
                                                selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                                selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                                selectString.Append("_1) as ");
                                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                                selectString.Append(",");
                                            }
                                            else
                                                if (this.BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "N")
                                                {
                                                    selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                                    selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                                    selectString.Append("_2) as ");
                                                    selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                                    selectString.Append(",");
                                                }
                                                else
                                                {
                                                    selectString.Append("null as ");
                                                    selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                                    selectString.Append(",");
                                                }
                                        }
                                        else
                                        {
                                            selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                            selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                            selectString.Append(") ");
                                            selectString.Append(" as ");
                                            selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectString.Append(",");
                                        }
                                    }
                                    else
                                    {
                                        // A detail column with no dictionary column is addressed
                                        // by its configured field code.
                                        selectString.Append("MAX(").Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectString.Append(detailColumnInfo.VmDetailCfg.FColCode);
                                        selectString.Append(") as ");
                                        selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectString.Append(",");
                                    }
                                }
                                else
                                {
                                    mainSourceVoucherSumColIndex = this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Main, columnCode);
                                    if (mainSourceVoucherSumColIndex != -1)
                                    {
                                        mainColumnInfo = (ColumnInfo)this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, mainSourceVoucherSumColIndex].Tag;
                                        if (mainColumnInfo.DicColumn != null)
                                        {
                                            if (!string.IsNullOrEmpty(mainColumnInfo.DicColumn.SourceElement))
                                            {
                                                if (this.BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "S")
                                                {
                                                    selectString.Append("'");
                                                    selectString.Append(this.FPMainVoucher.ActiveSheet.Cells[0, mainSourceVoucherSumColIndex].Text.Replace("'", "''"));
                                                    selectString.Append("' as ");
                                                    selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                                    selectString.Append(",");
                                                }
                                                else
                                                    if (this.BussnessMainVoucherColumnInfos[i].DicColumn.DataType == "N")
                                                    {
                                                        // The id comes from row 0's tag, written raw. An
                                                        // empty tag string becomes SQL null.
                                                        string mainId = Convert.ToString(this.FPMainVoucher.ActiveSheet.Cells[0, mainSourceVoucherSumColIndex].Tag);
                                                        selectString.Append(mainId == "" ? "null" : mainId);
                                                        selectString.Append(" as ");
                                                        selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                                        selectString.Append(",");
                                                    }
                                                    else
                                                    {
                                                        selectString.Append("null as ");
                                                        selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                                        selectString.Append(",");
                                                    }

                                            }
                                            else
                                            {
                                                selectString.Append("'");
                                                selectString.Append(this.FPMainVoucher.ActiveSheet.Cells[0, mainSourceVoucherSumColIndex].Text.Replace("'", "''"));
                                                selectString.Append("' as ");
                                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                                selectString.Append(",");
                                            }
                                        }
                                        else
                                        {

                                            selectString.Append("'");
                                            selectString.Append(this.FPMainVoucher.ActiveSheet.Cells[0, mainSourceVoucherSumColIndex].Text.Replace("'", "''"));
                                            selectString.Append("' as ");
                                            selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectString.Append(",");
                                        }
                                    }
                                    else
                                    {
                                        // No source column matches, so the business column is
                                        // present but null.
                                        selectString.Append("null as ");
                                        selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectString.Append(",");
                                    }
                                }
                            }
                            else
                            {
                                selectString.Append("'' as ");
                                selectString.Append(this.BussnessMainVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append(",");
                            }
                }
                // Result shape: "SELECT SUM(s.AMT) as AMT,s.BANKACCOUNT As RECIACCOUNT FROM
                // (<detail sql>) s GROUP BY s.BANKACCOUNT". Remove drops the trailing comma of
                // each list. The GROUP BY list must hold at least one item, since Remove(-1, 1) on
                // an empty builder throws ArgumentOutOfRangeException.
                StringBuilder result = new StringBuilder();

                result.Append("SELECT ");
                result.Append(selectString.Remove(selectString.Length - 1, 1).ToString());
                result.Append(" FROM (");
                result.Append(querySourceVoucherDetailDataSQL);
                result.Append(") ");
                result.Append(this.AliaseNameOfQueryDetailDataSQL);
                result.Append(" GROUP BY ");
                result.Append(groupByString.Remove(groupByString.Length - 1, 1).ToString());
                return result.ToString();
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "querySourceVoucherDetailDataSQL", querySourceVoucherDetailDataSQL);
                throw ex;
            }
        }

        /// <summary>
        /// 将文本转义为SQL字符串常量的内容。
        /// </summary>
        /// <param name="text">文本。</param>
        /// <returns>单引号成对后的文本。</returns>
        private static string EscapeSqlLiteral(string text)
        {
            // Doubles every apostrophe so that the text stays inside the surrounding single
            // quotes, and treats null as empty. Example: a'b becomes a''b.
            return text == null ? "" : text.Replace("'", "''");
        }

        /// <summary>
        /// 从GRID中的数据生成查询所有选择的支付申请明细数据记录的SQL语句。
        /// </summary>
        /// <returns>字符串，用户没有选择支付申请单据时为空串。</returns>
        private string GenerateQueryDetailDataDataSQL()
        {
            // Builds " WHERE <alias>.<Para3> IN (ids) AND <filter>" from the Para3 column tags of
            // the checked main rows. Example: rows 0 and 2 checked with tags 101 and 105 give "...
            // IN (101,105) AND not exists(...)". The ids are written as they are, unquoted.
            // allNotSelected becomes true once any row is checked. When none is, "" is returned
            // and no detail SQL is built.
            try
            {
                //过滤已经生成直接支付单的来源单据的条件。
                string filterRowCondition = this.GenerateFilterCreatedRowConditionForQuerySourceVoucerDetailData(wfDescId, this.TableAliaseName);
                StringBuilder sqlWhereClause = new StringBuilder("");
                sqlWhereClause.Append(" WHERE ");
                sqlWhereClause.Append(this.TableAliaseName);
                sqlWhereClause.Append(".");
                sqlWhereClause.Append(this.dvSelectSourceVoucherForm.Para3);
                sqlWhereClause.Append(" IN (");
                bool allNotSelected = false;
                int recurrSourceVoucherMainIdIndex = SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Main, this.dvSelectSourceVoucherForm.Para3);
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        sqlWhereClause.Append(this.FPMainVoucher.ActiveSheet.Cells[i, recurrSourceVoucherMainIdIndex].Tag);
                        sqlWhereClause.Append(",");
                        allNotSelected = true;
                    }
                }
                if (allNotSelected)
                {
                    // Drops the comma after the last id before closing the IN list.
                    sqlWhereClause.Remove(sqlWhereClause.Length - 1, 1);
                    sqlWhereClause.Append(")");
                    sqlWhereClause.Append(" AND ").Append(filterRowCondition);
                }
                else
                {
                    return "";
                }
                return this.GenerateSourceVoucherDetailQuerySQL(sqlWhereClause.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 生成待生成的支付申请业务复合凭证的业务明细记录的SQL语句。
        /// </summary>
        /// <param name="querySourceVoucherDetailDataSQL">查询所有选择的支付申请明细数据记录的SQL语句。</param>
        /// <returns>生成待生成的支付申请业务复合凭证的业务明细记录的SQL语句。</returns>
        private string GenerateBussnessVoucherDetailDataSQL(string querySourceVoucherDetailDataSQL)
        {
            // Builds an ungrouped query that yields one row per selected source detail, with
            // columns shaped like the business detail grid. Each business detail column gets an
            // item from the same kind of lookup as the summary. RECIACCOUNTID, BILLDETAILLID and
            // BILLID are fixed mappings. An element column with no source match yields -1, and a
            // plain column with no match yields null.
            try
            {
                StringBuilder selectString = new StringBuilder();
                string columnCode = "";
                string sourceElementCode = "";
                int detailSourceVoucherSumColIndex = -1;

                List<ExistRefDataTip> detailTipList = null;
                ColumnInfo detailColumnInfo = null;

                for (int i = 0; i < this.BussnessDetailVoucherColumnInfos.Count; i++)
                {
                    if (this.BussnessDetailVoucherColumnInfos[i].DicColumn != null)
                    {
                        columnCode = this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode;
                        sourceElementCode = this.BussnessDetailVoucherColumnInfos[i].DicColumn.SourceElement;
                    }
                    else
                    {
                        // Without a dictionary column, the configured field code is used as the
                        // column code, and the source element is treated as absent.
                        columnCode = this.BussnessDetailVoucherColumnInfos[i].VmDetailCfg.FColCode;
                        sourceElementCode = "";
                    }
                    if (columnCode == "RECIACCOUNTID")
                    {
                        if (!string.IsNullOrEmpty(sourceElementCode))
                        {
                            // With an element, both the text and id halves are passed through.
                            // Without one, only the id half is passed, under the plain name
                            // RECIACCOUNTID.
                            selectString.Append(AliaseNameOfQueryDetailDataSQL);
                            selectString.Append(".");
                            selectString.Append("RECIACCOUNTID");
                            selectString.Append("_1 As RECIACCOUNTID_1,");
                            selectString.Append(AliaseNameOfQueryDetailDataSQL);
                            selectString.Append(".");
                            selectString.Append("RECIACCOUNTID");
                            selectString.Append("_2 As RECIACCOUNTID_2,");
                        }
                        else
                        {
                            selectString.Append(AliaseNameOfQueryDetailDataSQL);
                            selectString.Append(".");
                            selectString.Append("RECIACCOUNTID");
                            selectString.Append("_2 As RECIACCOUNTID,");
                        }
                    }
                    else if (columnCode == "BILLDETAILLID")
                    {
                        selectString.Append(this.AliaseNameOfQueryDetailDataSQL);
                        // The detail key comes from GetDetailVoucherKeyFieldName and the bill id
                        // from GetBillIDFieldName, so overriding those two changes how generated
                        // details point back to their source.
                        selectString.Append(".").Append(this.GetDetailVoucherKeyFieldName());
                        selectString.Append(" As ").Append("BILLDETAILLID,");
                    }
                    else if (columnCode == "BILLID")
                    {
                        selectString.Append(this.AliaseNameOfQueryDetailDataSQL);
                        selectString.Append(".").Append(this.GetBillIDFieldName());
                        selectString.Append(" As ").Append("BILLID,");
                    }
                    else if (!string.IsNullOrEmpty(sourceElementCode))
                    {
                        detailTipList = this.DCService.TableElementExistRef(this.VoucherDefineInfo.VoucherDetailTable, sourceElementCode);
                        if (detailTipList.Count == 0)
                        {
                            detailSourceVoucherSumColIndex = this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, columnCode);
                        }
                        else
                        {
                            detailSourceVoucherSumColIndex = -1;
                            if (detailTipList.Count == 1)
                            {
                                detailSourceVoucherSumColIndex =
                                    this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, detailTipList[0].ColumnCode);
                            }
                            for (int j = 0; j < detailTipList.Count; j++)
                            {
                                if (columnCode == detailTipList[j].ColumnCode)
                                {
                                    detailSourceVoucherSumColIndex =
                                        this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, detailTipList[j].ColumnCode);
                                    break;
                                }
                            }
                        }
                        if (detailSourceVoucherSumColIndex != -1)
                        {
                            detailColumnInfo = (ColumnInfo)this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, detailSourceVoucherSumColIndex].Tag;
                            if (!string.IsNullOrEmpty(detailColumnInfo.DicColumn.SourceElement))
                            {
                                // Non-"####" element columns keep the _1/_2 pair. "####" columns
                                // are copied as one unsuffixed value, the same split as in the
                                // summary SQL.
                                if (detailColumnInfo.DicColumn.CodeFormat != "####")
                                {
                                    selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                    selectString.Append("_1 as ");
                                    selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectString.Append("_1,");

                                    selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                    selectString.Append("_2 as ");
                                    selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectString.Append("_2,");
                                }
                                else
                                {
                                    selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                    selectString.Append(" as ");
                                    selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectString.Append(",");
                                }
                            }
                            else
                            {
                                selectString.Append("'' as ");
                                selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append("_1,");

                                selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                selectString.Append(" as ");
                                selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append("_2,");
                            }
                        }
                        else
                        {
                            selectString.Append("-1 as ").Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode).Append(",");
                        }
                    }
                    else
                        if (this.BussnessDetailVoucherColumnInfos[i].DicColumn != null)
                        {
                            detailSourceVoucherSumColIndex = this.SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, columnCode);
                            if (detailSourceVoucherSumColIndex != -1)
                            {
                                detailColumnInfo = (ColumnInfo)this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, detailSourceVoucherSumColIndex].Tag;
                                if (detailColumnInfo.DicColumn != null)
                                {
                                    if (!string.IsNullOrEmpty(detailColumnInfo.DicColumn.SourceElement))
                                    {
                                        // As in the summary, a string column takes the element
                                        // text, a numeric column takes the element id, and other
                                        // types get null, but here without MAX since nothing is
                                        // grouped.
                                        if (this.BussnessDetailVoucherColumnInfos[i].DicColumn.DataType == "S")
                                        {
                                            selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                            selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                            selectString.Append("_1 as ");
                                            selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                            selectString.Append(",");
                                        }
                                        else
                                            if (this.BussnessDetailVoucherColumnInfos[i].DicColumn.DataType == "N")
                                            {
                                                selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                                selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                                selectString.Append("_2 as ");
                                                selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                                selectString.Append(",");
                                            }
                                            else
                                            {
                                                selectString.Append("null as ");
                                                selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                                selectString.Append(",");
                                            }
                                    }
                                    else
                                    {
                                        selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                        selectString.Append(detailColumnInfo.DicColumn.ColumnCode);
                                        selectString.Append(" as ");
                                        selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                        selectString.Append(",");
                                    }
                                }
                                else
                                {
                                    selectString.Append(this.AliaseNameOfQueryDetailDataSQL).Append(".");
                                    selectString.Append(detailColumnInfo.VmDetailCfg.FColCode);
                                    selectString.Append(" as ");
                                    selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                    selectString.Append(",");
                                }
                            }
                            else
                            {
                                selectString.Append("null as ");
                                selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                                selectString.Append(",");
                            }
                        }
                        else
                        {
                            selectString.Append("'' as ");
                            selectString.Append(this.BussnessDetailVoucherColumnInfos[i].DicColumn.ColumnCode);
                            selectString.Append(",");
                        }
                }
                // No GROUP BY, so each source detail row becomes one business detail row. The
                // caller receives this SQL string and does not run it here.
                StringBuilder result = new StringBuilder();
                result.Append("SELECT ");
                result.Append(selectString.Remove(selectString.Length - 1, 1).ToString());
                result.Append(" FROM (");
                result.Append(querySourceVoucherDetailDataSQL);
                result.Append(") ");
                result.Append(this.AliaseNameOfQueryDetailDataSQL);
                return result.ToString();
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "querySourceVoucherDetailDataSQL", querySourceVoucherDetailDataSQL);
                throw ex;
            }
        }

        /// <summary>
        /// 处理第一列（是否选择的列）
        /// </summary>
        private void DealwithFirstColumn()
        {
            try
            {
                // Makes column 0 of the source main grid a visible, 40-wide, two-state check box
                // headed "选择". Freezing one column keeps the check boxes in view while scrolling
                // sideways. The detail grid has no frozen columns.
                this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, 0].Text = "选择";
                this.FPMainVoucher.ActiveSheet.Columns[0].Visible = true;
                this.FPMainVoucher.ActiveSheet.Columns[0].Width = 40;
                FarPoint.Win.Spread.CellType.CheckBoxCellType ct = new FarPoint.Win.Spread.CellType.CheckBoxCellType();
                ct.ThreeState = false;
                this.FPMainVoucher.ActiveSheet.Columns[0].CellType = ct;
                this.FPMainVoucher.ActiveSheet.FrozenColumnCount = 1;
                this.FPDetailVoucher.ActiveSheet.FrozenColumnCount = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 生成查询支付申请的条件。
        /// </summary>
        /// <returns>查询支付申请所需的部分WHERE条件。</returns>
        private string GenerateWhereConditionString()
        {
            try
            {
                // Joins up to five parts with AND, each in parentheses: the workflow condition,
                // the data right, the group conditions, the overridable special condition and the
                // created-row filter. Empty parts are skipped. " WHERE " is put in front only when
                // at least one part was added. Example: "WHERE  (a.BILLID IN (...)) AND  (<right>)
                // AND (not exists(...))".
                StringBuilder whereCondition = new StringBuilder("");
                string wfCondition = this.GenerateWFCondition(this.PreWFDescList, this.TableAliaseName);
                //在查询业务单据条件中添加工作流条件。
                if (!string.IsNullOrEmpty(wfCondition))
                {
                    // The builder is still empty at this point, so the workflow part is never
                    // preceded by AND. The same length check guards every later part.
                    if (whereCondition.Length > 0)
                    {
                        whereCondition.Append(" AND ");
                    }
                    whereCondition.Append(" (").Append(wfCondition).Append(")");
                }

                //在查询业务单据条件中添加用户的数据权限。
                if (!string.IsNullOrEmpty(this.DataRight))
                {
                    if (whereCondition.Length > 0)
                    {
                        whereCondition.Append(" AND ");
                    }
                    whereCondition.Append(" (").Append(this.DataRight).Append(")");
                }
                //在查询业务单据条件中添加分组条件。
                string queryDomainCondition = this.GenerateSourceVoucherQueryDomain(this.TableAliaseName);
                if (!string.IsNullOrEmpty(queryDomainCondition))
                {
                    if (whereCondition.Length > 0)
                    {
                        whereCondition.Append(" AND ");
                    }
                    whereCondition.Append("(").Append(queryDomainCondition).Append(")");
                }
                string specialCondition = this.GetQuerySourceVoucherSpecialCondition(this.TableAliaseName);
                if (!string.IsNullOrEmpty(specialCondition))
                {
                    if (whereCondition.Length > 0)
                    {
                        whereCondition.Append(" AND ");
                    }
                    whereCondition.Append("(").Append(specialCondition).Append(")");
                }
                // This filter is built with WFDescId, the step of the current menu. It is
                // therefore the part that hides source vouchers already carried into a voucher
                // being processed at this step.
                string filterRowCondition = this.GenerateFilterCreatedRowCondition(this.WFDescId, this.TableAliaseName);
                //减去已经生成直接支付单的。
                if (!string.IsNullOrEmpty(filterRowCondition))
                {
                    if (whereCondition.Length > 0)
                    {
                        whereCondition.Append(" AND ");
                    }
                    whereCondition.Append("(").Append(filterRowCondition).Append(")");
                }

                if (whereCondition.Length > 0)
                {
                    whereCondition.Insert(0, " WHERE ");
                }
                return whereCondition.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 生成在支付申请数据上的工作流条件。
        /// </summary>
        /// <param name="preWFDescList">前续工作流步骤Id。</param>
        /// <param name="tableAliaseName">业务表的别名。</param>
        /// <returns>支付申请业务表在工作流方面的条件。</returns>
        protected string GenerateWFCondition(List<int> preWFDescList, string tableAliaseName)
        {
            try
            {
                StringBuilder result = new StringBuilder();
                // Gets a subquery of vouchers that have completed the preceding steps. When it is
                // empty, "1=0" is returned, so the main query returns no rows instead of ignoring
                // the workflow.
                string allPreWFCompletedVoucher = this.WFService.FindCompleteVoucherByWFDescSQL(preWFDescList);
                if (allPreWFCompletedVoucher.Length == 0)
                {
                    result.Append("1=0");
                }
                else
                {
                    // Example: alias "a", bill id field "BILLID" and subquery Q give "a.BILLID IN
                    // (Q)".
                    result.Append(tableAliaseName).Append(".").Append(this.GetBillIDFieldName()).Append(" IN (").Append(allPreWFCompletedVoucher).Append(")");
                }
                return result.ToString();
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "tableAliaseName", tableAliaseName);
                throw ex;
            }
        }

        /// <summary>
        /// 根据分组条件生成查询支付申请数据的条件。
        /// </summary>
        /// <param name="tableAliaseName">业务表的别名。</param>
        /// <returns>分组条件。</returns>
        private string GenerateSourceVoucherQueryDomain(string tableAliaseName)
        {
            try
            {
                // Walks every row of the group grid and every set in it. Set 0 reads its tag from
                // column 0 and its value from column 1, and set k reads columns k*2 and k*2+1.
                // Each filled cell appends "<alias>.<code>=<value> AND ". All conditions are
                // ANDed, including those from different rows.
                StringBuilder sqlWhereClause = new StringBuilder();
                Hashtable namedColumns = new Hashtable();
                ColumnInfo ci = null;
                //一组分组条件。
                for (int j = 0; j < this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount; j++)
                {
                    ci = (ColumnInfo)this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[j, 0].Tag;
                    this.GenerateSourceVoucherQueryDomainByOneCell(sqlWhereClause, tableAliaseName, this.dvSelectSourceVoucherForm.groupVoucherDataGrid,
                        ci, j, 1);
                    //多列组
                    if (GROUP_COUNT > 1)
                    {
                        for (int i = 1; i < GROUP_COUNT; i++)
                        {
                            if ((i * 2) < this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ColumnCount)
                            {
                                ci = (ColumnInfo)this.dvSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[j, i * 2].Tag;
                                this.GenerateSourceVoucherQueryDomainByOneCell(sqlWhereClause, tableAliaseName,
                                    this.dvSelectSourceVoucherForm.groupVoucherDataGrid, ci, j, i * 2 + 1);
                            }
                        }
                    }
                }
                //除去最后一位的AND
                if (sqlWhereClause.Length > 0)
                {
                    // Five characters is the length of " AND ". Cutting them off removes the
                    // connector left after the last condition.
                    sqlWhereClause.Remove(sqlWhereClause.Length - 5, 5);
                }
                return sqlWhereClause.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 生成查询语句用于查询支付申请主单语句。
        /// </summary>
        /// <param name="whereCondition">前面生成的Where条件。</param>
        /// <returns>查询语句用于查询支付申请主单语句。</returns>
        private string GenerateQueryString(string whereCondition)
        {
            try
            {
                // The controller turns the main table definition, voucher id, alias and WHERE text
                // into the full main-voucher query. The result is then wrapped with DISTINCT by
                // the caller.
                return this.SourceVoucherGridUIC.DynamicSqlA(
                    this.VoucherMainTableDefine,
                    this.SourceVoucherID,
                    TableAliaseName,
                    whereCondition);
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "whereCondition", whereCondition);
                throw ex;
            }
        }

        /// <summary>
        /// 根据用户选择的主单查询支付申请数据的明细的支付申请数据。
        /// </summary>
        /// <param name="mainVoucherRowIndex">用户当前选择的主单行。</param>
        private void QuerySourceVoucherDetailRows(int mainVoucherRowIndex)
        {
            try
            {
                // The voucher id comes from the tag of the row's Para3 column, which
                // QueryAndDisplaySourceVoucherData set from the query result. It is written into
                // the WHERE clause unquoted.
                int recurrSourceVoucherMainIdIndex = SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Main, this.dvSelectSourceVoucherForm.Para3);
                string applyId = this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, recurrSourceVoucherMainIdIndex].Tag.ToString();

                //产生一条语句，用于查询未生成其他单据的来源单据的业务数据。
                string filterRowCondition = this.GenerateFilterCreatedRowConditionForQuerySourceVoucerDetailData(wfDescId, TableAliaseName);
               string sqlWhereClause;
                // Example: alias "a" and id 101 give " WHERE a.<Para3>=101 AND not exists(...)".
                sqlWhereClause= string.Format(" WHERE {0}.{1}={2} AND {3}", TableAliaseName, this.dvSelectSourceVoucherForm.Para3, applyId, filterRowCondition);
              string queryString;
                queryString = this.GenerateSourceVoucherDetailQuerySQL(sqlWhereClause);
                //把查询添加到明细空间里面去。
                this.QueryAndDisplaySourceVoucherData(this.FPDetailVoucher, queryString, (int)EnumVoucherGridType.Detail, false);
                ShowDetailSumInfo();
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }
        /// <summary>
        /// 查询并显示支付申请单据数据。
        /// </summary>
        /// <param name="dataGrid">要显示的数据控件wesc.PMMS.VoucherGrid.VoucherGrid。</param>
        /// <param name="queryString">查询语句。</param>
        /// <param name="mainOrDetial">查询支付申请业务单据是主单还是明细。1：主单，2：明细。</param>
        /// <param name="clearData"> 是否要清除原有的数据。</param>
        private void QueryAndDisplaySourceVoucherData(FarPoint.Win.Spread.FpSpread dataGrid, string queryString, int mainOrDetial, bool clearData)
        {
            try
            {
                // When the query returns no rows, it explains the possible causes and returns. The
                // grid and its Tag stay untouched. Otherwise the grid's Tag is replaced by this
                // result, so after several appends it holds only the last batch.
                DataTable dt = this.dvManageService.FindDataBySQL(queryString);
                if (dt.Rows.Count == 0)
                {
                    this.ShowInformationMsg("没有查询到数据。\r\n\r\n" +
                        "以下几种情况可能导致查询不到数据：\t\t\r\n" +
                        "  1、没有业务数据；\r\n" +
                        "  2、查询条件过于严格；\r\n" +
                        "  3、没有数据权限。");
                    return;
                }
                dataGrid.Tag = dt;
                // For each grid column, slot [j,0] is the result column that supplies the text and
                // slot [j,1] the one that supplies the tag id. -1 means none. Columns without an
                // element, or with "####" format, read one unsuffixed column. Element columns read
                // "<code>_1" for the text and "<code>_2" for the id. IndexOf returns -1 when a
                // name is absent. Column 0 is the check box and is skipped.
                int[,] indexArrs = new int[dataGrid.ActiveSheet.ColumnCount, 2];
                ColumnInfo ci = null;
                //处理表头。
                for (int j = 1; j < dataGrid.ActiveSheet.ColumnCount; j++)
                {
                    ci = (ColumnInfo)dataGrid.ActiveSheet.ColumnHeader.Cells[0, j].Tag;
                    if (ci != null)
                    {
                        if (ci.DicColumn != null)
                        {
                            if (string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                            {
                                //如果没有对应的元素，元素ID列则不存在。
                                indexArrs[j, 0] = dt.Columns.IndexOf(ci.DicColumn.ColumnCode);
                                indexArrs[j, 1] = -1;
                            }
                            else
                                if (ci.DicColumn.CodeFormat == "####")
                                {
                                    indexArrs[j, 0] = dt.Columns.IndexOf(ci.DicColumn.ColumnCode);
                                    indexArrs[j, 1] = -1;
                                }
                                else
                                {
                                    indexArrs[j, 0] = dt.Columns.IndexOf(ci.DicColumn.ColumnCode + "_1");
                                    indexArrs[j, 1] = dt.Columns.IndexOf(ci.DicColumn.ColumnCode + "_2");
                                }
                        }
                        else
                        {
                            // Without a dictionary column, the configured field code is used: the
                            // plain name when the result has it, otherwise the _1/_2 pair.
                            if (dt.Columns.Contains(ci.VmDetailCfg.FColCode))
                            {
                                indexArrs[j, 0] = dt.Columns.IndexOf(ci.VmDetailCfg.FColCode);
                                indexArrs[j, 1] = -1;
                            }
                            else
                            {
                                indexArrs[j, 0] = dt.Columns.IndexOf(ci.VmDetailCfg.FColCode + "_1");
                                indexArrs[j, 1] = dt.Columns.IndexOf(ci.VmDetailCfg.FColCode + "_2");
                            }
                        }
                    }
                    else
                    {
                        indexArrs[j, 0] = -1;
                        indexArrs[j, 1] = -1;
                    }
                }

                // clearData empties the grid and sizes it to the result. Otherwise rows are added
                // after the existing ones. Example: 3 existing rows and 2 results give RowCount 5,
                // and writing starts at row 3.
                int rowStartIndex = 0;
                //清除数据。
                if (clearData)
                {
                    this.SourceVoucherGridUIC.ClearActiveSheetRow(dataGrid);
                    dataGrid.ActiveSheet.RowCount = dt.Rows.Count;
                    rowStartIndex = 0;
                }
                else
                {
                    if (dataGrid.ActiveSheet.RowCount > 0)
                    {
                        rowStartIndex = dataGrid.ActiveSheet.RowCount;
                    }
                    else
                    {
                        rowStartIndex = 0;
                    }
                    dataGrid.ActiveSheet.RowCount = dataGrid.ActiveSheet.RowCount + dt.Rows.Count;
                }

                string value = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //INDEX =1表示的业务主单从第二列开始的。
                    for (int j = 1; j < dataGrid.ActiveSheet.ColumnCount; j++)
                    {
                        //显示文本。
                        if (indexArrs[j, 0] != -1)
                        {
                            value = dt.Rows[i][indexArrs[j, 0]].ToString();
                            // A value of "[]" is not copied, so the cell keeps its earlier text,
                            // which is empty in a freshly cleared grid.
                            if( value != "[]")
                            dataGrid.ActiveSheet.Cells[rowStartIndex + i, j].Text = value;
                        }
                        //显示ID。
                        if (indexArrs[j, 1] != -1)
                        {
                            dataGrid.ActiveSheet.Cells[rowStartIndex + i, j].Tag = dt.Rows[i][indexArrs[j, 1]];
                        }
                    }
                    // Every row's Para3 column gets the raw Para3 value as its tag. Detail
                    // loading, removal and the IN list all match on this tag. The result must
                    // contain a column named after Para3, or the row indexer throws.
                    int recurrSourceVoucherMainIdIndex = SourceVoucherGridUIC.GetFieldVColNo(mainOrDetial, this.dvSelectSourceVoucherForm.Para3);
                    dataGrid.ActiveSheet.Cells[rowStartIndex + i, recurrSourceVoucherMainIdIndex].Tag = dt.Rows[i][this.dvSelectSourceVoucherForm.Para3];
                }
                dataGrid.Focus();
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "queryString", queryString);
                throw ex;
            }
        }

        /// <summary>
        /// 生成查询来源单据的限定条件的一组因子。
        /// </summary>
        /// <param name="where">SQL语句。增加在此SQL语句上</param>
        /// <param name="tableAliaseName">业务表的别名。</param>
        /// <param name="queryDomainCtrl">数据查询域网格控件</param>
        /// <param name="ci">列的模型。</param>
        /// <param name="rowIndex">行的索引。</param>
        /// <param name="columnIndex">列的索引。</param>
        private void GenerateSourceVoucherQueryDomainByOneCell(StringBuilder where, string tableAliaseName, FarPoint.Win.Spread.FpSpread queryDomainCtrl, ColumnInfo ci, int rowIndex, int columnIndex)
        {
            try
            {
                // Adds a condition only when the cell has a ColumnInfo and its text is not empty.
                // Values of types other than "N" and "L" are quoted. Dictionary list and select
                // columns with a non-"####" format use the ElementItemID of the ElementItem in the
                // cell's Tag, or 0 when there is no tag. Every other case uses the text with
                // apostrophes doubled. Example: a string column NAME with text x gives "a.NAME='x'
                // AND ".
                if ((ci != null) && !string.IsNullOrEmpty(queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Text))
                {
                    where.Append(tableAliaseName);
                    where.Append(".");
                    where.Append(ci.DicColumn.ColumnCode);
                    where.Append("=");
                    if (ci.DicColumn.DataType != "N" && ci.DicColumn.DataType != "L")
                    {
                        where.Append("'");
                    }
                    if (!string.IsNullOrEmpty(ci.DicColumn.SourceElement))
                    {
                        if (ci.VmMainShow.InputStyle == (int)EnumInputStyle.DicCodeList
                            || ci.VmMainShow.InputStyle == (int)EnumInputStyle.DicCodeSelect)
                        {
                            //如果一个Code的列格式不是####，则说明它的编号和显示名称可能是不一样的
                            if (ci.DicColumn.CodeFormat != "####")
                            {
                                // The tag is cast to ElementItem, as set by the element picker
                                // when the user chose a value.
                                if (queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Tag != null)
                                {
                                    where.Append(((ElementItem)queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Tag).ElementItemID.ToString());
                                }
                                else
                                {
                                    where.Append("0");
                                }
                            }
                            else
                            {
                                //编号和显示名称相同，直接使用文本
                                where.Append(queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Text.Replace("'", "''"));
                            }
                        }
                        else
                        {
                            where.Append(queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Text.Replace("'", "''"));
                        }
                    }
                    else
                    {
                        where.Append(queryDomainCtrl.ActiveSheet.Cells[rowIndex, columnIndex].Text.Replace("'", "''"));
                    }
                    if (ci.DicColumn.DataType != "N" && ci.DicColumn.DataType != "L")
                    {
                        where.Append("'");
                    }
                    where.Append(" AND ");
                }
            }
            catch (Exception ex)
            {
                this.AddExceptionData(this, ex, "tableAliaseName", tableAliaseName);
                this.AddExceptionData(this, ex, "rowIndex", rowIndex);
                this.AddExceptionData(this, ex, "columnIndex", columnIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 生成查询支付申请数据的明细数据SQL。
        /// </summary>
        /// <param name="where">用于查询所有选择了的支付申请的明细单据的条件。</param>
        /// <returns>查询支付申请数据的明细数据SQL</returns>
        private string GenerateSourceVoucherDetailQuerySQL(string where)
        {
            try
            {
                // The controller wraps the source detail table query around the given WHERE text,
                // which already carries the alias-qualified conditions.
                string sqlQueryDetailVoucher = this.sourceVoucherGridUIC.DynamicSqlDetailA(this.SourceVoucherID, this.TableAliaseName, where);
                return sqlQueryDetailVoucher;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 移除列表中的支付申请数据的明细数据。
        /// </summary>
        /// <param name="mainVoucherRowIndex">支付申请数据的主单明细行。</param>
        private void RemoveDetailData(int mainVoucherRowIndex)
        {
            // Finds the voucher id on the main row, then deletes, from the last row up, every
            // detail row whose Para3 tag equals it. Convert.ToInt32 on a null tag yields 0, so
            // detail rows without a tag compare as 0.
            int recurrSourceVoucherMainIdIndex = SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Main, this.dvSelectSourceVoucherForm.Para3);
            int applyId = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, recurrSourceVoucherMainIdIndex].Tag);
            int recurrSourceVoucherDetailIdIndex = SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, this.dvSelectSourceVoucherForm.Para3);
            for (int i = this.FPDetailVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
            {
                if (applyId == Convert.ToInt32(this.FPDetailVoucher.ActiveSheet.Cells[i, recurrSourceVoucherDetailIdIndex].Tag))
                {
                    this.FPDetailVoucher.ActiveSheet.RemoveRows(i, 1);
                }
            }
        }
        /// <summary>
        /// 来源明细金额合计。
        /// </summary>
        private void ShowDetailSumInfo()
        {
            // Totals the text of the detail AMT column as decimal. Example: 100.50 and 20 show
            // "来源明细合计金额：120.50". Empty or non-numeric text makes Convert.ToDecimal throw
            // FormatException. Without an AMT column or without rows, the status text is blanked.
            int amtColNo = SourceVoucherGridUIC.GetFieldVColNo((int)EnumVoucherGridType.Detail, "AMT");
            if (amtColNo != -1 && this.FPDetailVoucher.ActiveSheet.RowCount > 0)
            {
                decimal sumAmt = 0;
                for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    sumAmt = sumAmt + Convert.ToDecimal(this.FPDetailVoucher.ActiveSheet.Cells[i, amtColNo].Text);
                }
                this.dvSelectSourceVoucherForm.stateBar.Panels[0].Text = "来源明细合计金额：" + sumAmt.ToString();
            }
            else
            {
                this.dvSelectSourceVoucherForm.stateBar.Panels[0].Text = "";
            }
        }
        #endregion
    }
}
