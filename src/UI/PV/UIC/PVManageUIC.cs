/*
 * Controls the payment-voucher management window. It wires toolbar, radio-button, form-closing and
 * grid events to handlers, queries main vouchers into the main grid through dynamically built SQL,
 * and loads the detail grid for the chosen row. In add state it appends either a blank manual row
 * or rows built from summary data picked in a source-voucher dialog, and tags each new row with
 * the workflow action ID; Save passes that ID to the form's workflow invocation, and the cancel
 * paths remove or reload those rows. Column positions are looked up by field code and cached,
 * while cell Tags carry raw codes or element items beside the displayed text. The sheet's
 * CellChanged handler is detached around bulk writes so payer lookups do not re-enter, and the
 * status-bar panels hold the operation state, the grand total and a running selected total.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.WF.Model;
using LANDANEX.PT.UIControl;
using LANDANEX.DC;
using LANDANEX.FM.BLL.BaseInfo;
using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.PV;
using LANDANEX.RP.DAL.PV;
using LANDANEX.RP.Model.PV;
using LANDANEX.RP.UI.BasicUIC;
using System.Collections.Generic;
using ApplicationContext = LANDANEX.Framework.ApplicationContext;

namespace LANDANEX.RP.UI.PV.UIC
{
    /// <summary>
    /// 资金支付管理的控制器类
    /// </summary>
    public class PVManageUIC : LANDANEX.RP.UI.BasicUIC.RPManageBaseUIC
    {
        /// <summary>
        /// Set once in the constructor; every status-bar, option-button and cursor change in this
        /// controller goes through this form instance.
        /// </summary>
        internal LANDANEX.RP.UI.PV.Forms.PVManageForm pvManageForm;

        //单据单元格格可以编辑的列序号
        private System.Collections.Generic.List<int> editableColumnIndex;                                                 //可编辑的列索引

        #region  用于生成支付凭证的三个表单定义
        /// <summary>
        /// Created on first use by the SelectSourceVoucherUIC property, which hands it this
        /// controller so the dialog logic can reach back into it.
        /// </summary>
        private PVSelectSourceVoucherUIC selectSourceVoucherUIC;                                                          //选择用款计划的业务类
        /// <summary>
        /// Created on first use by the PVSelectSourceVoucherForm property and then reused, so the
        /// dialog keeps its state between calls.
        /// </summary>
        private LANDANEX.RP.UI.PV.Forms.PVSelectSourceVoucherForm pvSelectSourceVoucherForm;                                 //生成支付凭证的房対话框
        #endregion

        /// <summary>
        /// Obtained from the factory in the constructor; every SQL query issued by this controller
        /// runs through its FindDataBySQL.
        /// </summary>
        private LANDANEX.RP.BLL.PV.IPVManageService pvManageService;                                                         //调用服务接口

        /// <summary>
        /// Replaced on each SelectSourceVoucher call and filled by the dialog through a ref
        /// argument. Its keys are column names of the selected summary table.
        /// GetDetailVoucherDataInAddState turns each key into one WHERE term, and AppendNewSumData
        /// locks the main-grid cell of each key's column.
        /// </summary>
        SortedList<string, LANDANEX.PT.FpSpeadControl.ColumnInfo> bussnessMainVoucherSumColumnInfos;//用户选择的业务主单统计列信息

        /// <summary>
        /// Cached data-right text; an empty value means it has not been fetched yet, so DataRight
        /// fetches it again on its next read.
        /// </summary>
        private string dataRight;

        #region 列序号
        /// <summary>
        /// Each index below starts as null and is filled by its property on first read; the value
        /// GetFieldVColNo returns is then kept for the controller's lifetime.
        /// </summary>
        private int? billGenTypeColIndex;
        private int? amtColIndex;
        private int? targPayNOColIndex;
        private int? targPayIDColIndex;
        private int? mPayNameColIndex;
        private int? mPayBankNameColIndex;
        private int? mPayBankNOColIndex;
        private int? mPayAccountColIndex;
        private int? mFillPersonColIndex;
        private int? mFillDateColIndex;

        #endregion

        /// <summary>
        /// Starts as an empty string, which UpdatePayNameColumns treats as unresolved and replaces
        /// with the element table code on its first lookup.
        /// </summary>
        private string mPayNameElementTableName;

       /// <summary>
       /// Built lazily by BillGenTypeName; keys are the raw generation-type codes stored in the
       /// grid, values are their display names.
       /// </summary>
       private Dictionary<string, string> billGenTypeName;

        /// <summary>
        /// Loaded in the constructor for the current user; AppendNewSumData reads its YTLY,
        /// CustomYT and YTGSID to fill the digest of new rows.
        /// </summary>
        private PVVoucherSetting mPVVoucherSetting;

        #region 构造器
        /// <summary>
        /// 资金支付管理的控制器类的构造器
        /// </summary>
        /// <param name="pvManageForm"></param>
        public PVManageUIC(LANDANEX.RP.UI.PV.Forms.PVManageForm pvManageForm)
            : base(pvManageForm, pvManageForm.fpMainVoucher, pvManageForm.fpDetailVoucher)
        {
            try
            {
                this.pvManageForm = pvManageForm;

                // The service must exist before the first query. PVManageService only returns this
                // field and never creates it.
                this.pvManageService = RPBOFactory.GetPVManageService();//实例化资金管理单据服务接口

                this.mPayNameElementTableName = "";

                //获取凭证的设置的设置，将其记录在实例mPVVoucherSetting中
                this.mPVVoucherSetting = new PVVoucherSetting((ApplicationContext.BusinessParameters.UserID).ToString());
                // The settings are loaded here once, so later changes to the stored voucher
                // settings are not seen until a new controller is built.
                this.mPVVoucherSetting.LoadVoucherSetting();

                //给功能调用窗口赋予正确的标题内容
                this.pvManageForm.Text = this.VoucherDefineInfo.VoucherName + "-" + this.DCService.GetSingleElementItem("MENU", this.pvManageForm.MenuID).ElemnetItemName;

                // Panel 0 shows the operation state; CancelAddData and CancelEditData write the
                // same browse text back when they leave an edit state.
                this.pvManageForm.sbState.Panels[0].Text = "操作状态：浏览";

                //设置在界面加载时的单据查询状态
                base.SetVoucherQueryType(this.pvManageForm.pnlQueryStateType, this.pvManageForm.optUndoVoucher, this.pvManageForm.optDoneVoucher);

                // CellChanged is attached to the sheet that is active now; handlers elsewhere
                // detach and reattach it on FPMainVoucher.ActiveSheet, so they assume the same
                // sheet stays active.
                this.pvManageForm.utmMain.ToolClick += new ToolClickEventHandler(this.utmMain_ToolClick);                                     //工具栏按钮事件
                this.pvManageForm.FormClosing += new FormClosingEventHandler(this.PlanManageForm_FormClosing);                                //监视功能调用窗口的关闭动作
                this.pvManageForm.optDoneVoucher.Click += new System.EventHandler(this.optVoucherQueryType_CheckedChanged);
                this.pvManageForm.optUndoVoucher.Click += new System.EventHandler(this.optVoucherQueryType_CheckedChanged);
                this.FPMainVoucher.CellClick += new CellClickEventHandler(this.FPMainVoucher_CellClick);                         //计划单据的标记钩选事件
                this.FPMainVoucher.SelectionChanged += new SelectionChangedEventHandler(this.FPMainVoucher_SelectionChanged);   //监视选择区变化
                this.FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(this.ActiveSheet_CellChanged);          //监视单元格变化

                this.FPMainVoucher.EditModeOn += new System.EventHandler(this.FPMainVoucher_EditModeOn);                        //激活编辑状态（选中单元格按Enter键或在显示文字内容的单元格点击鼠标左键）事件

                //初始化Spread界面设置相关实例
                this.PVDataGridStyleUIC = new RPManageDataGridStyleUIC(this.FPMainVoucher, this.FPDetailVoucher, this.pvManageForm.tlpQuery,
                    this.VoucherMainTableDefine.TableID, this.pvManageForm.MainBillTypeID, this.pvManageForm.MenuID);

                this.RPDataGridStyleUIC.SetSingleSelect();                                                          //设置列表的缺省多选模式为单选
                this.RPDataGridStyleUIC.SetCheckCellType(this.FPMainVoucher);                                       //设置列表的缺省确认列的类型为复选框

                // The grid-style helper assigned just above through PVDataGridStyleUIC must exist
                // before these calls and before BillGenTypeColIndex is read on the next statement,
                // because that index lookup goes through RPDataGridStyleUIC. The cast on the next
                // statement requires the generation-type column to use a TextCellType.
                this.FPMainVoucher.ActiveSheet.FrozenColumnCount = 1;                                               //冻结一列
                ((TextCellType)this.FPMainVoucher.ActiveSheet.Columns[this.BillGenTypeColIndex.Value].CellType).MaxLength = 10;

                this.pvManageForm.gbDetailRange.Text = this.VoucherDefineInfo.VoucherCaption + "明细";//资金支付的明细账单称为“资金支付明细”

                // Setting the browse state last means the handlers hooked above see View if they
                // fire while the form finishes loading.
                base.EditState = LANDANEX.PT.UIControl.EditState.View;                                   //设置 编辑状态为“浏览”
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 单据单元格格可以编辑的列序号
        /// </summary>
        private List<int> EditableColumnIndex
        {
            // Built once from the detail grid's header Tags. A column counts as editable when its
            // ColumnInfo has a detail config whose IsReadOnly is 0. Any exception during the scan
            // is swallowed, so the list can be partial, but after the first call it is non-null
            // and this class does not rebuild it.
            get
            {
                try
                {
                    if (this.editableColumnIndex == null)
                    {
                        this.editableColumnIndex = new List<int>();

                        LANDANEX.PT.FpSpeadControl.ColumnInfo columnInfo = null;
                        //获取可以编辑的列索引
                        for (int column = 0; column < this.FPDetailVoucher.ActiveSheet.ColumnCount; column++)
                        {
                            columnInfo = (LANDANEX.PT.FpSpeadControl.ColumnInfo)this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, column].Tag;
                            if ((columnInfo != null) && (columnInfo.VmDetailCfg != null) && (columnInfo.VmDetailCfg.IsReadOnly == 0))
                            {
                                this.editableColumnIndex.Add(column);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                return this.editableColumnIndex;
            }
        }

        /// <summary>
        /// 支付凭证选择业务单据窗口
        /// </summary>
        private LANDANEX.RP.UI.PV.Forms.PVSelectSourceVoucherForm PVSelectSourceVoucherForm
        {
            get
            {
                // Lazy creation keeps one dialog form for the life of the controller, which
                // SelectSourceVoucherUIC then reuses.
                if (this.pvSelectSourceVoucherForm == null)
                {
                    this.pvSelectSourceVoucherForm = new LANDANEX.RP.UI.PV.Forms.PVSelectSourceVoucherForm();
                }
                return this.pvSelectSourceVoucherForm;
            }
        }

        /// <summary>
        /// 支付凭证选择业务单据窗口对话框的Controller
        /// </summary>
        private PVSelectSourceVoucherUIC SelectSourceVoucherUIC
        {
            get
            {
                // The dialog controller gets the management form, the shared dialog form and this
                // controller; AddMenualData later reads its group grid and GroupCount.
                if (this.selectSourceVoucherUIC == null)
                {
                    this.selectSourceVoucherUIC = new PVSelectSourceVoucherUIC(pvManageForm, this.PVSelectSourceVoucherForm, this);
                }
                return this.selectSourceVoucherUIC;
            }
        }

        /// <summary>
        /// 调用资金支付管理单据服务接口
        /// </summary>
        internal IPVManageService PVManageService
        {
            get { return this.pvManageService; }
        }

        /// <summary>
        /// 数据权限
        /// </summary>
        private string DataRight
        {
            get
            {
                // An empty or null cache triggers a new lookup for the current user, menu, table
                // alias and main table. SelectSourceVoucher clears the field when the value is
                // "none", so the next read asks again.
                if (string.IsNullOrEmpty(dataRight))
                {
                    dataRight = this.GetUserAllDataRight(ApplicationContext.BusinessParameters.UserID, this.pvManageForm.MenuID,
                    this.TableAliaseName, this.VoucherMainTableDefine.TableID);
                }

                return dataRight;
            }
        }

        /// <summary>
        /// 生成类型列
        /// </summary>
        internal int? BillGenTypeColIndex
        {
            get {
                // A null field triggers one lookup of the BILLGENTYPE column in the main grid.
                // Later reads reuse the result, and the same pattern holds for every column-index
                // property below.
                if (!this.billGenTypeColIndex.HasValue)
                {
                    this.billGenTypeColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "BILLGENTYPE");                     //生成类型列序号
                }
                return this.billGenTypeColIndex;
            }
        }

        /// <summary>
        /// 金额列
        /// </summary>
        internal int? AMTColIndex
        {
            get {
                if (!this.amtColIndex.HasValue)
                {
                    this.amtColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "AMT");                                //金额列序号
                }
                return this.amtColIndex;
            }
        }

        /// <summary>
        /// 支付号列
        /// </summary>
        internal int? TargPayNOColIndex
        {
            get {
                if (!this.targPayNOColIndex.HasValue)
                {
                    this.targPayNOColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "TARGPAYNO");                    //支付号列序号
                }
                return this.targPayNOColIndex;
            }
        }

        /// <summary>
        /// 支付单Id列
        /// </summary>
        public int? TargPayIDColIndex
        {
            get {
                if (!this.targPayIDColIndex.HasValue)
                {
                    this.targPayIDColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "TARGPAYID");                     //支付号列序号
                }
                return this.targPayIDColIndex;
            }
        }

        /// <summary>
        /// 收款人名称列
        /// </summary>
        public int? PayNameColIndex
        {
            // The payer-name column drives UpdatePayNameColumns, ActiveSheet_CellChanged and
            // SetPayName, which all call .Value, so they need the column to exist in the grid
            // layout.
            get { if (!this.mPayNameColIndex.HasValue)
                {
                    this.mPayNameColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "PAYNAME");//收款人名称列序号
                }
                return this.mPayNameColIndex;
            }
        }

        /// <summary>
        /// 收款名称列
        /// </summary>
        public int? PayBankNameColIndex
        {
            get {
                if (!this.mPayBankNameColIndex.HasValue)
                {
                    this.mPayBankNameColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "PAYBANKNAME");//收款行名称序号
                }
                return this.mPayBankNameColIndex;
            }
        }

        /// <summary>
        /// 收款人授权账号列
        /// </summary>
        public int? PayBankNOColIndex
        {
            get {
                if (!this.mPayBankNOColIndex.HasValue)
                {
                    this.mPayBankNOColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "PAYBANKNO");//收款人授权账号列序号
                }
                return this.mPayBankNOColIndex;
            }
        }

        /// <summary>
        /// 支付账号列
        /// </summary>
        public int? PayAccountColIndex
        {
            get {
                if (!this.mPayAccountColIndex.HasValue)
                {
                    this.mPayAccountColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "PAYACCOUNT");//支付账号列序号
                }
                return this.mPayAccountColIndex;
            }
        }

        /// <summary>
        /// 录入人列
        /// </summary>
        public int? FillPersonColIndex
        {
            get { if (!this.mFillPersonColIndex.HasValue)
                {
                    this.mFillPersonColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "FILLPERSON");//录入人列序号
                }
                return this.mFillPersonColIndex;
            }
        }

        /// <summary>
        /// 录入日期列
        /// </summary>
        public int? FillDateColIndex
        {
            get { if (!this.mFillDateColIndex.HasValue)
                {
                    this.mFillDateColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "FILLDATE");//录入日期列序号
                }
                return this.mFillDateColIndex;
            }
        }

        /// <summary>
        /// “收款人名称”使用的数据元素值表表名
        /// </summary>
        public string PayNameElementTableName
        {
            get { return this.mPayNameElementTableName; }
            set { this.mPayNameElementTableName = value; }
        }

        /// <summary>
        /// 在验证时排除关键字没有录入的列index
        /// </summary>
        protected override int? KeyColIndex
        {
            // The base validation uses this column to skip rows with no key. Here that is the
            // payment ID column, whose Tag also carries the workflow action ID on new rows.
            get
            {
                return this.TargPayIDColIndex;
            }
        }

        /// <summary>
        /// 主单排序列
        /// </summary>
        protected override string PrintOrderColumn
        {
            get
            {
                // Printed main vouchers are ordered by the payment-number field.
                return "TARGPAYNO";
            }
        }

        /// <summary>
        /// 资金支付管理界面datagridpanel的style
        /// </summary>
        internal LANDANEX.RP.UI.BasicUIC.RPManageDataGridStyleUIC PVDataGridStyleUIC
        {
            get
            {
                // Only an alias of the base grid-style helper; assigning either property replaces
                // the same instance.
                return base.RPDataGridStyleUIC;
            }
            set
            {
                base.RPDataGridStyleUIC = value;
            }
        }

        /// <summary>
        /// 生成类型的中文名称
        /// </summary>
        public Dictionary<string, string> BillGenTypeName
        {
            get
            {
                // Codes "0" to "6" are mapped once. SetBillGenTypeName indexes this dictionary
                // directly, so a code outside this set throws on lookup.
                if (this.billGenTypeName == null)
                {
                    this.billGenTypeName = new Dictionary<string, string>();

                    this.billGenTypeName.Add("0", "手工录入");
                    this.billGenTypeName.Add("1", "用款计划");
                    this.billGenTypeName.Add("2", "汇总计划");
                    this.billGenTypeName.Add("3", "实拨拨款");
                    this.billGenTypeName.Add("4", "结算清单");
                    this.billGenTypeName.Add("5", "支付凭证");
                    this.billGenTypeName.Add("6", "专户支出");
                }
                return this.billGenTypeName;
            }
            set { this.billGenTypeName = value; }
        }

        /// <summary>
        /// 支付凭证管理
        /// </summary>
        internal PVVoucherSetting PVVoucherSetting
        {
            get { return this.mPVVoucherSetting; }
        }
        #endregion

        #region 方法



        #region 单据查询与显示方法

        /// <summary>
        /// 单据查询及显示方法
        /// </summary>
        public void QueryPVVoucher()
        {
            try
            {
                //如果正处于编辑（添加/修改）状态，则先转换为浏览状态
                switch (this.EditState)
                {
                    // With an add or edit under way, the user must confirm discarding it first. No
                    // is the default button, and answering No leaves the grids untouched and skips
                    // the query.
                    case LANDANEX.PT.UIControl.EditState.Add://正处于添加状态时
                        if (base.ShowQuestionMsg(Resource.INFO_PV_61007, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            this.CancelAddData();
                        }
                        else
                        {
                            return;
                        }
                        break;

                    case LANDANEX.PT.UIControl.EditState.Edit://正处于修改状态时，询问
                        if (base.ShowQuestionMsg(Resource.INFO_PV_61008, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            this.CancelEditData();
                        }
                        else
                        {
                            return;
                        }
                        break;

                    default:
                        break;
                }

                // Both grids are emptied before the new query so a failed or empty result never
                // leaves rows from the previous query on screen.
                this.RPDataGridStyleUIC.ClearActiveSheetRow(this.FPMainVoucher);   //清空主单列表中的记录
                this.RPDataGridStyleUIC.ClearActiveSheetRow(this.FPDetailVoucher);//清空明细账单列表中的记录

                //根据输入的条件（表单状态、单据查询类型、单据类型、动作代码等等）查询待处理/已处理的单据
                string mainBillIDList = this.GetVoucherBillIDList(pvManageForm.MenuID,
                    System.Convert.ToInt32(this.pvManageForm.pnlQueryStateType.Tag), ApplicationContext.BusinessParameters.UserID,
                    this.pvManageForm.optUndoVoucher.Checked, pvManageForm.optDoneVoucher.Checked);

                //根据用户、权限点、主单中的单位类型控件、界面上的所有查询条件（可能包括部分主单中的查询条件）获取数据权限过滤条件
                string userDataRightCondition = this.GetUserDataRightForMainVoucher(ApplicationContext.BusinessParameters.UserID,
                    this.pvManageForm.MenuID, this.TableAliaseName, this.VoucherMainTableDefine.TableID, this.pvManageForm.MainBillTypeID);

                //获取主单相关的查询条件
                string mainVoucherQueryCondition = this.RPDataGridStyleUIC.GetQueryCondtion(this.TableAliaseName);

            //构造查询语句
                string queryMainVoucherSql = this.RPDataGridStyleUIC.DynamicSql(this.VoucherMainTableDefine, this.pvManageForm.MainBillTypeID, this.TableAliaseName,
                    this.GetQueryWhereForMainDetailVoucher(this.TableAliaseName, "TARGPAYID",
                    mainBillIDList, userDataRightCondition, mainVoucherQueryCondition));
               
                // A missing setting is created with the value "0", so on a fresh machine the SQL
                // rewrite below always runs.
                if (! Raltetec.Tools.UtilityLib.ApplicationContext.AppSetting.ExistAppSetting("RP_PV_DataRight"))
                {
                    Raltetec.Tools.UtilityLib.ApplicationContext.AppSetting.SaveAppSetting("RP_PV_DataRight", "0");
                }

                if (Raltetec.Tools.UtilityLib.ApplicationContext.AppSetting.GetAppSetingByName("RP_PV_DataRight") == "0")
                {
                    // "t.PAYNAME=" is 10 characters, so index + 10 points just past the equals
                    // sign. The text from there up to the next dot is taken as occur, and
                    // "t.PAYNAME=" plus the schema is replaced with occur + ".ITEMID=" plus the
                    // schema. The rewrite depends on the generated SQL containing "t.PAYNAME="
                    // followed by a dot-qualified name.
                    int index = queryMainVoucherSql.IndexOf("t.PAYNAME");
                    index = index + 10;
                    int endindex =queryMainVoucherSql.IndexOf(".",index );
                    string occur = queryMainVoucherSql.Substring(index, endindex - index);
                    string antecedent = "t.PAYNAME=" + pvManageService.Schema;
                    string consequent = occur + ".ITEMID=" + pvManageService.Schema;
                    queryMainVoucherSql = queryMainVoucherSql.Replace(antecedent, consequent);
                }

                //显示空列表
                this.FPMainVoucher.ActiveSheet.RowCount = 0;
                this.FPDetailVoucher.ActiveSheet.RowCount = 0;

                //执行查询
                DataTable queryMainVoucherResult = this.PVManageService.FindDataBySQL(queryMainVoucherSql);
                // An empty result only shows a hint and stops, so the totals and status panels
                // keep their previous text.
                if (queryMainVoucherResult.Rows.Count == 0)
                {
                    base.ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                    return;
                }

                //显示查询结果
                this.QueryAndShowVoucher(this.FPMainVoucher, queryMainVoucherResult);

                //非数据库中的信息处理
                //获取资金支付列表合计数（单位为元）
                this.pvManageForm.sbState.Panels[1].Text = "合计数：" + this.GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                // The selected total is reset to zero in exactly this "label, amount, 元" shape
                // because FPMainVoucher_CellClick parses this panel text to update the running
                // sum.
                this.pvManageForm.sbState.Panels[2].Text = "选中项合计：0.00元"; //资金管理窗体状态条中标记为”选中项合计：0.00元“

                //设置支付单标识列及收款名称等列内容
                for (int mainVoucherRowIndex = 0; mainVoucherRowIndex < this.FPMainVoucher.ActiveSheet.RowCount; mainVoucherRowIndex++)
                {
                    // Every loaded row gets its payer, bank and account texts filled and its
                    // generation-type code moved into the cell Tag with the name shown instead.
                    // FPMainVoucher_SelectionChanged later reads that Tag, so this must run on
                    // every row.
                    this.UpdatePayNameColumns(mainVoucherRowIndex, this.PayNameColIndex.Value);
                    this.SetBillGenTypeName(mainVoucherRowIndex);
                }

                //选择主单列表的第一行（如果查询结果不为空），然后联动
                if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    // Loading the first row's details here and setting CurRow to 0 keeps
                    // FPMainVoucher_SelectionChanged from reloading the same row, since it only
                    // acts when the row differs from CurRow.
                    this.FPMainVoucher.Focus();                        //焦点转移到主单列表
                    this.FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);//选中第一行的第一列
                    this.QueryDetailVouchers(0);     //查询第一行主单对应的明细账单
                    this.BussnessForm.CurRow = 0;
                }
            }
            catch (System.Exception ex)
            {
                base.ShowErrorMsg("单据查询出现错误！", ex);
            }
        }

        /// <summary>
        /// 显示每个明细账单（根据当前状态显示已经验证过但还没保存的账单数据或从数据库中查出来的明细账单）
        /// </summary>
        /// <param name="mainVoucherRowIndex">主单当前行号</param>
        internal void QueryDetailVouchers(int mainVoucherRowIndex)
        {
            try
            {
                //显示等待光标
                this.pvManageForm.Cursor = Cursors.WaitCursor;

                // In Edit state nothing is loaded, so the detail grid keeps what it shows. The
                // finally block restores the cursor even when a state method throws.
                switch (this.EditState)
                {
                    case LANDANEX.PT.UIControl.EditState.View://编辑状态为“浏览”
                        this.QueryDetailVouchersInViewState(mainVoucherRowIndex);
                        break;

                    case LANDANEX.PT.UIControl.EditState.Add://编辑状态为“添加”
                        this.QueryDetailVouchersInAddState(mainVoucherRowIndex);
                        break;

                    case LANDANEX.PT.UIControl.EditState.Edit://编辑状态为“修改”
                        break;

                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                base.AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
            finally
            {
                //单据明细列表显示完成后，恢复正常鼠标光标
                this.pvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 获取支付金额合计
        /// </summary>
        /// <returns>金额合计</returns>
        public decimal GetSumAmt()
        {
            // Sums the AMT text of every main row, skipping blanks, then scales by the money unit.
            // For example, rows of 1.5 and 2 with MoneyUnits 10000 give 3.5 × 10000 = 35000. The
            // column is looked up fresh instead of through AMTColIndex.
            Decimal sumAmt = new Decimal(0);
            int colIndex = this.PVDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "AMT");

            for (int row = 0; row < this.FPMainVoucher.ActiveSheet.RowCount; row++)
            {
                if (!string.IsNullOrEmpty(this.FPMainVoucher.ActiveSheet.Cells[row, colIndex].Text))
                {
                    sumAmt = sumAmt + System.Convert.ToDecimal(this.FPMainVoucher.ActiveSheet.Cells[row, colIndex].Text);
                }
            }

            // MoneyUnits is converted to an integer before multiplying, so the grid amounts are
            // taken to be in that unit and the result is in yuan.
            return sumAmt*System.Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits);
        }

        /// <summary>
        /// Same scaling as GetSumAmt, but only rows whose checkbox value is the boolean true and
        /// whose amount is not blank count. A null or non-boolean checkbox value leaves the row
        /// out.
        /// </summary>
        public decimal GetSelectedSumAmt()
        {
            Decimal sumAmt = new Decimal(0);
            int colIndex = this.PVDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "AMT");

            for (int row = 0; row < this.FPMainVoucher.ActiveSheet.RowCount; row++)
            {
                // The null check and the type test guard the cast. A checkbox cell that was never
                // clicked holds null, and FPMainVoucher_CellClick sets it to true on the first
                // click.
                if (this.FPMainVoucher.ActiveSheet.Cells[row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Value != null &&
                    this.FPMainVoucher.ActiveSheet.Cells[row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Value is bool &&
                    (bool)this.FPMainVoucher.ActiveSheet.Cells[row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Value &&
                    !String.IsNullOrEmpty(this.FPMainVoucher.ActiveSheet.Cells[row, colIndex].Text))
                {
                    sumAmt += System.Convert.ToDecimal(this.FPMainVoucher.ActiveSheet.Cells[row, colIndex].Text);
                }
            }

            return sumAmt * System.Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits);
        }

        /// <summary>
        /// 显示凭证选择业务单据窗口
        /// </summary>
        /// <param name="actionDesc">新增状态提交动作描述实体</param>
        public void SelectSourceVoucher(WFActionDesc actionDesc)
        {
            try
            {
                // The source dialog only opens while adding or editing; in browse state the user
                // just gets a hint.
                if (this.EditState == LANDANEX.PT.UIControl.EditState.View)//编辑状态为“浏览”
                {
                    ShowInformationMsg(Resource.INFO_PV_61006);
                    return;
                }

                // A data right of "none" clears the cache so it is fetched again next time, and
                // silently cancels the pending add or edit without asking.
                if (this.DataRight == "none")
                {
                    dataRight = "";
                    this.Cancel(false);
                    return;
                }

                DataTable selectedVouchersTable = null;
                string selectedVouchersTableName = null;
                bussnessMainVoucherSumColumnInfos = new SortedList<string, LANDANEX.PT.FpSpeadControl.ColumnInfo>();

                // Each data-right field code of the menu becomes one dictionary entry holding the
                // user's right for it. A repeated code would make Add throw, and the catch below
                // reports that as a selection error.
                List<string> dataRightCodes = this.CAService.FindAllElementCodesOfDataRightFieldInOneMenu(this.pvManageForm.MenuID);
                Dictionary<string, string> conditions = new Dictionary<string, string>();
                for (int index = 0; index < dataRightCodes.Count; index++)
                {
                    conditions.Add(dataRightCodes[index], this.CAService.FindDataRight(ApplicationContext.BusinessParameters.UserID, this.pvManageForm.MenuID, dataRightCodes[index]));
                }

                // The dialog fills the selected table, its name and the summary column map through
                // ref arguments. Cancel in the dialog also cancels the pending add or edit, again
                // without asking.
                DialogResult drslt = this.SelectSourceVoucherUIC.SelectSourceVoucher(conditions, ref selectedVouchersTable, ref selectedVouchersTableName, ref bussnessMainVoucherSumColumnInfos);
                if (drslt == DialogResult.Cancel)
                {
                    this.Cancel(false);
                    return;
                }

                // The dialog's generation type decides the path: "0" adds one blank manual row,
                // and any other value appends the selected summary rows.
                if (this.SelectSourceVoucherUIC.PVSourceSumBaseUIC.BillGenType == "0")
                {
                    //不使用Merge方法将业务数据合并到主数据集合中，使用UltraDataSource的Add方法将数据一行行加到各主数据
                    this.AddMenualData(actionDesc);
                }
                else
                {
                    //将查询出来的金额汇总计划表记录合并到计划单据变化数据集合中的金额汇总计划表中
                    //使用FpSpread的DynamicSql属性设置动态SQL语句
                    this.FPMainVoucher.Tag = selectedVouchersTableName;

                    // Before this call FPMainVoucher.Tag is set to the selected table name, and
                    // GetDetailVoucherDataInAddState later reads that Tag as the start of its
                    // detail query.
                    this.AppendNewSumData(selectedVouchersTable, actionDesc);    //添加新数据
                }
            }
            catch (System.Exception ex)
            {
                base.ShowErrorMsg(Resource.ERROR_PV_61009, ex);
            }
        }

        /// <summary>
        /// Cancels with a confirmation prompt. Errors are shown here as well as inside
        /// Cancel(bool).
        /// </summary>
        public void Cancel()
        {
            try
            {
                this.Cancel(true);
            }
            catch (System.Exception ex)
            {
                base.ShowErrorMsg(Resource.ERROR_PV_61001, ex);
            }
        }

        /// <summary>
        /// 撤消对当前受理单的更改
        /// </summary>
        public void Cancel(bool showMsg)
        {
            try
            {
                //根据当前的编辑状态关闭有关MessageBox
                switch (this.EditState)
                {
                    // When showMsg is true, the change is discarded only if the question returns
                    // OK. When it is false, as on the SelectSourceVoucher paths, the change is
                    // discarded without asking.
                    case LANDANEX.PT.UIControl.EditState.Add://编辑状态为“添加”
                        if (showMsg)
                        {
                            if (this.ShowQuestionMsg(Resource.INFO_PV_61001) == DialogResult.OK)
                            {
                                this.CancelAddData();
                            }
                        }
                        else
                        {
                            this.CancelAddData();
                        }
                        break;

                    case LANDANEX.PT.UIControl.EditState.Edit://编辑状态为“修改”
                        if (showMsg)
                        {
                            if (this.ShowQuestionMsg(Resource.INFO_PV_61002) == DialogResult.OK)
                            {
                                this.CancelEditData();
                            }
                        }
                        else
                        {
                            this.CancelEditData();
                        }
                        break;

                    default://编辑状态不为“添加”、“修改”时不执行任何动作
                        break;
                }
            }
            catch (Exception ex)
            {
                //显示异常信息
                ShowErrorMsg(Resource.ERROR_PV_61001, ex);
            }
        }
        #endregion

        #region generic
        /// <summary>
        /// 设置生成类型列
        /// </summary>
        /// <param name="mainVoucherRowIndex">生成类型列索引</param>
        public void SetBillGenTypeName(int mainVoucherRowIndex)
        {
            try
            {
                // The raw code is kept in the Tag and the display name goes into the text. For
                // example, text "1" becomes Tag "1" and text "用款计划". A second call on the same row
                // would look up the display name as a key, which is not in the dictionary, so the
                // lookup would throw.
                string tempBillGenType = this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, this.BillGenTypeColIndex.Value].Text;
                this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, this.BillGenTypeColIndex.Value].Tag = tempBillGenType;

                this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, this.BillGenTypeColIndex.Value].Text = this.BillGenTypeName[tempBillGenType];
            }
            catch (System.Exception ex)
            {
                base.AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }
        #endregion

        #region BaseUIC的方法重写
        /// <summary>
        /// 保存并提交一个对象
        /// </summary>
        /// <param name="form">功能调用窗口类的实例</param>
        /// <param name="fpMainVoucher">功能调用窗口类的fpSpread控件</param>
        /// <param name="curRow">功能调用窗口类的当前记录的行数</param>
        public override void Save(LANDANEX.Framework.UI.BussinessBaseForm.BaseForm form, FpSpread fpMainVoucher, int curRow, string errMsg)
        {
            try
            {
                // Saving only makes sense in add or edit state; in browse state the user gets a
                // hint and nothing is sent.
                if (this.EditState == EditState.View)//编辑状态为“浏览”
                {
                    ShowInformationMsg(Resource.INFO_RP_10003);
                    return;
                }

                string billGenID = "";

                // In add state the action ID comes from the first row whose payment-ID Tag is not
                // empty, which marks rows appended by AddMenualData or AppendNewSumData, since
                // they all share one action ID.
                if (this.EditState == EditState.Add)
                {
                    for (int i = 0; i < fpMainVoucher.ActiveSheet.RowCount; i++)
                    {
                        if (fpMainVoucher.ActiveSheet.Cells[i, this.TargPayIDColIndex.Value].Tag != null)
                        {
                            if (!string.IsNullOrEmpty(fpMainVoucher.ActiveSheet.Cells[i, this.TargPayIDColIndex.Value].Tag.ToString()))
                            {
                                billGenID = fpMainVoucher.ActiveSheet.Cells[i, this.TargPayIDColIndex.Value].Tag.ToString();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // In edit state the current row's payment-ID Tag must already hold the action
                    // ID; a null Tag makes ToString throw, and the catch reports the error with
                    // errMsg.
                    billGenID = fpMainVoucher.ActiveSheet.Cells[curRow, this.TargPayIDColIndex.Value].Tag.ToString();

                    this.pvManageForm.sbState.Panels[1].Text = "选择项合计:" + this.GetSelectedSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                }
                // An empty ID means no new or edited row carries an action ID, so nothing is sent
                // to the workflow and an error is shown.
                if (!string.IsNullOrEmpty(billGenID))
                {
                    // The ID string must convert to an integer; the workflow invocation gets the
                    // form, menu, user and that action ID.
                    form.RaiseInvokeWorkflowAction(form, form.MenuID, ApplicationContext.BusinessParameters.UserID, Convert.ToInt32(billGenID));

                    this.pvManageForm.sbState.Panels[1].Text = "合计数:" + this.GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                }
                else
                {
                    this.ShowErrorMsg("保存方法没有取得动作定义流水号，因此不能继续。\r\n\r\n要解决该问题，请与开发人员联系。");
                }
            }
            catch (System.Exception ex)
            {
                ShowErrorMsg(errMsg, ex);
            }
        }
        #endregion

        #region 窗体事件
        /// <summary>
        /// 标准工具栏按钮事件
        /// </summary>
        /// <param name="sender">定义了按钮事件的对象</param>
        /// <param name="e">单击工具栏按钮</param>
        private void utmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                //显示等待光标
                this.pvManageForm.Cursor = Cursors.WaitCursor;
                // Tool keys are matched by their literal text, including the two Chinese keys, so
                // renaming a tool key in the toolbar silently disables its action here.
                switch (e.Tool.Key)
                {
                    // 导出
                    case "SaveExcel":
                        this.SaveExcelFile();
                        break;
                    case "帮助":
                        this.pvManageForm.ShowHelp();
                        break;
                    case "关闭":
                        this.pvManageForm.Close();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg(ex.Message);
            }
            finally
            {
                //恢复正常鼠标光标
                this.pvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 单据查询类型单选按钮事件
        /// </summary>
        /// <param name="sender">定义了单击单选按钮事件的对象</param>
        /// <param name="e">单击了待处理/已处理单选钮的选中状态发生变化的事件</param>
        private void optVoucherQueryType_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching between pending and processed vouchers is refused while editing, and
                // the pending option is forced back on. In browse state both grids are only
                // cleared; QueryPVVoucher must be run again to fill them.
                if (this.EditState != LANDANEX.PT.UIControl.EditState.View)
                {
                    base.ShowInformationMsg(String.Format(String.Format(Resource.INFO_PV_61005,
                        this.VoucherDefineInfo.VoucherName)));
                    this.pvManageForm.optUndoVoucher.Checked = true;
                }
                else
                {
                    //显示等待光标
                    this.pvManageForm.Cursor = Cursors.WaitCursor;

                    //清空历史
                    this.RPDataGridStyleUIC.ClearActiveSheetRow(this.FPMainVoucher);                       //清空主单列表中的记录
                    this.RPDataGridStyleUIC.ClearActiveSheetRow(this.FPDetailVoucher);//清空账单列表中的记录
                }
            }
            catch (Exception ex)
            {
                //显示异常信息
                this.ShowErrorMsg(Resource.ERROR_PV_61003, ex);
            }
            finally
            {
                //查询完成后，恢复正常鼠标光标
                this.pvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 监视单据管理界面窗口的关闭动作
        /// </summary>
        /// <param name="sender">定义了关闭事件的对象</param>
        /// <param name="e">按钮事件发生时是否处于编辑状态</param>
        private void PlanManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string inputMsgString = "";
                //当处于编辑状态时，提醒用户提交监测
                switch (this.EditState)
                {
                    // While adding or editing, closing asks for confirmation; only a Cancel answer
                    // sets e.Cancel and keeps the form open.
                    case LANDANEX.PT.UIControl.EditState.Add://编辑状态为“添加”时
                        inputMsgString = string.Format(Resource.INFO_PV_61003, this.VoucherDefineInfo.VoucherName);
                        e.Cancel = (this.ShowQuestionMsg(inputMsgString) == DialogResult.Cancel);
                        break;

                    case LANDANEX.PT.UIControl.EditState.Edit://编辑状态为“修改”时
                        inputMsgString = string.Format(Resource.INFO_PV_61004, this.VoucherDefineInfo.VoucherName);
                        e.Cancel = (this.ShowQuestionMsg(inputMsgString) == DialogResult.Cancel);
                        break;

                    // Browse state always allows closing with no question.
                    case LANDANEX.PT.UIControl.EditState.View://编辑状态为“浏览”，不执行任何动作
                        e.Cancel = false;
                        return;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                //显示异常信息
                ShowErrorMsg(Resource.ERROR_PV_61005, ex);

                // If the question itself fails, closing still goes ahead.
                e.Cancel = false;
            }
        }
        #endregion

        #region 打印/输出EXCEL格式文件相关的事件

        /// <summary>
        /// 在设置打印/输出Excel文件时，加入要特殊显示的项（如打印日期等）
        /// </summary>
        /// <param name="e">控件的刷新的参数</param>
        /// <param name="vp">对象打印管理类</param>
        protected override void VoucherPrintManage_SetSpecialValues(SetSpecialValuesArgs e, VoucherPrint vp)
        {
            try
            {
                // DATPRINTDATE is added without a key check, unlike the three fields below, which
                // are first set or added as empty so that stale values from another voucher never
                // print.
                e.CtrlValues.Add("DATPRINTDATE", PrintDatetime);
                if (e.CtrlValues.ContainsKey("TXTEXPFUNC"))
                {
                    string f = e.CtrlValues["TXTEXPFUNC"].ToString();

                    if (e.CtrlValues.ContainsKey("TXTLEI"))
                    {
                        e.CtrlValues["TXTLEI"] = "";
                    }
                    else
                    {
                        e.CtrlValues.Add("TXTLEI", "");
                    }

                    if (e.CtrlValues.ContainsKey("TXTKUAN"))
                    {
                        e.CtrlValues["TXTKUAN"] = "";
                    }
                    else
                    {
                        e.CtrlValues.Add("TXTKUAN", "");
                    }
                    if (e.CtrlValues.ContainsKey("TXTXIANG"))
                    {
                        e.CtrlValues["TXTXIANG"] = "";
                    }
                    else
                    {
                        e.CtrlValues.Add("TXTXIANG", "");
                    }

                    // The code in TXTEXPFUNC is split by position. For example, "2010203" gives
                    // "201" for TXTLEI, "02" for TXTKUAN and "03" for TXTXIANG, while a
                    // four-character code fills only TXTLEI and leaves the other two empty.
                    if (f.Length >= 3)
                    {
                        e.CtrlValues["TXTLEI"] = f.Substring(0, 3);   //支出类款项可以根据要求设置类的内容
                    }
                    if (f.Length >= 5)
                    {
                        e.CtrlValues["TXTKUAN"] = f.Substring(3, 2);   //支出类款项可以根据要求设置款的内容
                    }
                    if (f.Length >= 7)
                    {
                        e.CtrlValues["TXTXIANG"] = f.Substring(5, 2);   //支出类款项可以根据要求设置项的内容           
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.ShowErrorMsg("设置要特殊显示的凭证信息项（如打印日期）时出现错误！", ex);
            }
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// 处理列内容变化事件
        /// </summary>
        /// <param name="sender">定义列内容变化事件的对象</param>
        /// <param name="e">内列内容变化事件发生时的sheet索引、列索引及行索引</param>
        private void ActiveSheet_CellChanged(object sender, SheetViewEventArgs e)
        {
            try
            {
                // The handler detaches itself because UpdatePayNameColumns writes back into the
                // same row. A fresh delegate removes the existing subscription since delegates
                // compare equal by target and method, and the finally block reattaches it even on
                // error.
                this.FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(this.ActiveSheet_CellChanged);                       //取消动态联动

                if (e.Column == this.PayNameColIndex.Value)
                {
                    this.UpdatePayNameColumns(e.Row, e.Column);
                }
            }
            catch { }
            finally
            {
                this.FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(this.ActiveSheet_CellChanged);      //重新设置动态联动
            }
        }

        /// <summary>
        /// 计划单据的标记钩选事件
        /// </summary>
        /// <param name="sender">定义了标记钩选事件的对象</param>
        /// <param name="e">发生标记钩选的行索引及列索引</param>
        private void FPMainVoucher_CellClick(object sender, CellClickEventArgs e)
        {
            try
            {
                int amtCol = 0;

                // The running total in panel 2 is updated from this row's amount instead of
                // re-summing the whole grid as GetSelectedSumAmt does.
                amtCol = this.PVDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "AMT");

                if (e.Column == (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord && (this.FPMainVoucher.ActiveSheet.Columns[(int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].CellType is CheckBoxCellType) &&
                    this.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    // Panel text looks like "选中项合计：0.00元". Remove(0, 6) drops the five-character
                    // label plus the colon, and the later Remove of the last character drops "元",
                    // leaving the number to parse. Starting from "0.00", checking a row of 300
                    // with MoneyUnits 1 shows "选中项合计：300.00".
                    string selectTolSumText = this.pvManageForm.sbState.Panels[2].Text.Trim();
                    string selectTolSumOnlyText = selectTolSumText.Remove(0, 6);
                    if (String.IsNullOrEmpty(this.FPMainVoucher.ActiveSheet.Cells[e.Row, amtCol].Text))
                    {
                        this.ShowErrorMsg("金额列不能为空！");
                        return;
                    }
                    decimal cellContent = System.Convert.ToDecimal(this.FPMainVoucher.ActiveSheet.Cells[e.Row, amtCol].Text);
                    // A never-touched checkbox holds null, so the first click sets it to true and
                    // adds the scaled amount.
                    if (this.FPMainVoucher.ActiveSheet.Cells[e.Row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Value == null)
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[e.Row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Value = true;
                        this.pvManageForm.sbState.Panels[2].Text = "选中项合计：" + (System.Convert.ToDecimal(selectTolSumOnlyText.Remove(selectTolSumOnlyText.Length - 1, 1)) +
                        cellContent * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits)).ToString("N", CultureInfo.InvariantCulture) + "元";
                        return;
                    }
                    // A boolean value is flipped, and the scaled amount is added when it becomes
                    // true and subtracted when it becomes false.
                    if (this.FPMainVoucher.ActiveSheet.Cells[e.Row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Value is bool)
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[e.Row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Value = !(bool)this.FPMainVoucher.ActiveSheet.Cells[e.Row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Value;//取反
                        if ((bool)this.FPMainVoucher.ActiveSheet.Cells[e.Row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Value)
                        {
                            this.pvManageForm.sbState.Panels[2].Text = "选中项合计：" + (System.Convert.ToDecimal(selectTolSumOnlyText.Remove(selectTolSumOnlyText.Length - 1, 1)) +
                            cellContent * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits)).ToString("N", CultureInfo.InvariantCulture) + "元";
                        }
                        else
                        {
                            this.pvManageForm.sbState.Panels[2].Text = "选中项合计：" + (System.Convert.ToDecimal(selectTolSumOnlyText.Remove(selectTolSumOnlyText.Length - 1, 1)) -
                            cellContent * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits)).ToString("N", CultureInfo.InvariantCulture) + "元";
                        }
                    }
                    else
                    {
                        // Any other stored value is reset to false without changing the panel
                        // total.
                        this.FPMainVoucher.ActiveSheet.Cells[e.Row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Value = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.ShowErrorMsg("设置计划的钩选状态时出现错误", ex);
            }
            finally
            {
                //恢复正常鼠标光标
                this.pvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 收款单据变化事件
        /// </summary>
        /// <param name="sender">定义主单选择区变化事件的对象</param>
        /// <param name="e">做出选择发生时所选主单的行数</param>
        private void FPMainVoucher_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // An empty grid has no row to follow, so selection changes are ignored.
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    return;
                }

                // Details are reloaded only in browse state and only when the row really changed;
                // CurRow is updated afterwards so re-selecting the same row does nothing.
                if (this.BussnessForm.CurRow != e.Range.Row
                    && this.EditState == EditState.View)                //编辑状态为“浏览”
                {

                    // 如果生成类型是手工录入的，则其明细账单不存在查询的清况
                    if (this.FPMainVoucher.ActiveSheet.Cells[e.Range.Row, this.BillGenTypeColIndex.Value].Tag.ToString() == "0")
                    {
                        // The generation-type code sits in the cell Tag after SetBillGenTypeName.
                        // Code "0" means a manual row, which has no stored details, so the detail
                        // grid is just emptied.
                        this.FPDetailVoucher.ActiveSheet.RowCount = 0;
                        this.BussnessForm.CurRow = e.Range.Row;
                        return;
                    }

                    this.QueryDetailVouchers(e.Range.Row);

                    this.BussnessForm.CurRow = e.Range.Row;
                }
            }
            catch (System.Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61002, ex);
            }
        }

        /// <summary>
        /// 当用户进入单元格编辑状态时得到该事件
        /// </summary>
        /// <param name="sender">定义了该事件的对象</param>
        /// <param name="e">事件发生时激活单元格编辑状态的事件参数</param>
        private void FPMainVoucher_EditModeOn(object sender, System.EventArgs e)
        {
            try
            {
                // Only the active column's header ColumnInfo decides the behaviour. Columns
                // without one, or marked ForbidModify, are left to normal editing.
                object columnInfoObj = this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, this.FPMainVoucher.ActiveSheet.ActiveColumnIndex].Tag;
                if (columnInfoObj == null)
                {
                    return;
                }

                LANDANEX.PT.FpSpeadControl.ColumnInfo columnInfo = (LANDANEX.PT.FpSpeadControl.ColumnInfo)columnInfoObj;
                if (columnInfo.ForbidModify == true)
                {
                    return;
                }

                int row = this.FPMainVoucher.ActiveSheet.ActiveCell.Row.Index;
                int col = this.FPMainVoucher.ActiveSheet.ActiveCell.Column.Index;
                // Only an empty DIGEST cell opens the element picker. A cell that already has text
                // is edited as plain text.
                if ((columnInfo.DicColumn.ColumnCode.ToUpper() == "DIGEST") &&
                    this.FPMainVoucher.ActiveSheet.ActiveCell.Text.Length == 0)
                {
                    string text = "";
                    object tag = null;
                    // CodeType is set to 1 on the shared ColumnInfo before the picker opens, so
                    // the change stays on that column's info for later edits.
                    columnInfo.DicColumn.CodeType = 1;
                    if (this.RPDataGridStyleUIC.SelElementItemByForm(this.FPMainVoucher, row, col, columnInfo, "PURPOSEOFFUND")
                        == DialogResult.OK)
                    {
                        text = this.FPMainVoucher.ActiveSheet.ActiveCell.Text;
                        tag = this.FPMainVoucher.ActiveSheet.ActiveCell.Tag;
                    }
                    // Editing is cancelled so the open editor cannot overwrite the picked value.
                    // The text and Tag are then posted with BeginInvoke so they are written after
                    // this event returns. If the picker is not confirmed, empty text and a null
                    // Tag are written.
                    this.FPMainVoucher.CancelCellEditing();
                    this.FPMainVoucher.BeginInvoke(new SetCellText(this.SetCellTextAndTag), this.FPMainVoucher, row, col, text, tag);
                    this.FPMainVoucher.CancelCellEditing();
                }
            }
            catch (System.Exception ex)
            {
                this.ShowErrorMsg(Resource.ERROR_PV_61013, ex);
            }
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 用户选择无金额支付凭证生成后，在前台显示新数据（提交保存后，此批数据会被“融入”该历史数据集合）
        /// </summary>
        /// <param name="actionDesc">新增状态提交动作描述实体</param>
        private void AddMenualData(WFActionDesc actionDesc)
        {
            try
            {
                //暂停联动
                this.FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(this.ActiveSheet_CellChanged);       //取消动态联动

                // The new row index equals the current row count, so the manual row is always
                // appended at the bottom.
                int currentMainVoucherRowIndex = this.FPMainVoucher.ActiveSheet.RowCount;

                // An empty sheet grows through Rows.Count; otherwise Rows.Add inserts one row at
                // index RowCount, which also appends.
                if (currentMainVoucherRowIndex <= 0)
                {
                    this.FPMainVoucher.ActiveSheet.Rows.Count++;
                    currentMainVoucherRowIndex = this.FPMainVoucher.ActiveSheet.RowCount - 1;
                }
                else
                {
                    this.FPMainVoucher.ActiveSheet.Rows.Add(currentMainVoucherRowIndex, 1);
                }
                this.FPMainVoucher.ActiveSheet.Rows[currentMainVoucherRowIndex].VerticalAlignment = CellVerticalAlignment.Center;
                this.pvManageForm.CurRow = currentMainVoucherRowIndex;

                this.FPMainVoucher.Focus();                        //焦点转移到列表
                this.FPMainVoucher.ActiveSheet.SetActiveCell(currentMainVoucherRowIndex, 0);//选中新行的第一列
                // The detail grid is cleared because a manual row has no details; the main row is
                // then filled from the source dialog's group grid and GroupCount.
                this.RPDataGridStyleUIC.ClearActiveSheetRow(this.FPDetailVoucher);   //清空计划明细表中的内容

                // 初始化表单数据
                this.ResetMainVoucher(this.RPDataGridStyleUIC, this.FPMainVoucher, this.SelectSourceVoucherUIC.PVSelectSourceVoucherForm.groupVoucherDataGrid, currentMainVoucherRowIndex, SelectSourceVoucherUIC.GroupCount);

                int index;
                for (index = 0; index < this.FPMainVoucher.ActiveSheet.ColumnCount; index++)
                {
                    this.RPDataGridStyleUIC.SetCellReadOnly(FPMainVoucher, currentMainVoucherRowIndex, index, false);
                }

                // Writing "0" and then calling SetBillGenTypeName leaves Tag "0" and the
                // manual-entry name as text, which FPMainVoucher_SelectionChanged uses to skip
                // detail queries.
                this.FPMainVoucher.ActiveSheet.Cells[currentMainVoucherRowIndex, this.BillGenTypeColIndex.Value].Text = "0";
                this.FPMainVoucher.ActiveSheet.Cells[currentMainVoucherRowIndex, this.BillGenTypeColIndex.Value].Locked = true;
                this.SetBillGenTypeName(currentMainVoucherRowIndex);

                // The action ID in the payment-ID Tag is what Save looks for and what
                // CancelAddData uses to find rows to remove.
                this.FPMainVoucher.ActiveSheet.Cells[currentMainVoucherRowIndex, this.TargPayIDColIndex.Value].Tag = actionDesc.ActionDescID.ToString();

                this.FPMainVoucher.ActiveSheet.Cells[currentMainVoucherRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Text = actionDesc.ActionDescID.ToString();

                this.FPMainVoucher.ActiveSheet.Cells[currentMainVoucherRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Locked = true;

                // 标志新一行数据未曾被使用过
                this.FPMainVoucher.ActiveSheet.RowHeader.Cells[currentMainVoucherRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCurrentRecord].Tag = this.FPMainVoucher.ActiveSheet.RowHeader.Cells[currentMainVoucherRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCurrentRecord].Text;

                // The old header text is kept in the header Tag before "*" marks the row as new;
                // CancelEditData restores the text from that Tag.
                this.FPMainVoucher.ActiveSheet.RowHeader.Cells[currentMainVoucherRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCurrentRecord].Text = "*";

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(this.ActiveSheet_CellChanged);      //重新设置动态联动
            }
        }

        /// <summary>
        /// 用户查询有金额支付凭证生成后，在前台显示查询到的汇总计划（提交保存后，此批数据会被“融入”该历史数据集合）
        /// </summary>
        /// <param name="sumData">查询到的汇总计划</param>
        /// <param name="actionDesc">查询到的新增状态提交动作描述实体</param>
        private void AppendNewSumData(DataTable sumData, WFActionDesc actionDesc)
        {
            try
            {
                //暂停联动
                this.FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(this.ActiveSheet_CellChanged);       //取消动态联动

                PT.FpSpeadControl.ColumnInfo columnInfo;
                int[,] selectVoucherDataRowIndexMapToMergedVouchersRowIndex = null;

                // The map has one entry per main-grid column. Slot 0 gives the source column whose
                // value becomes the cell text, and slot 1 gives the source column whose value
                // becomes the cell Tag, with -1 meaning none. It is only built when there are rows
                // to copy.
                if (sumData.Rows.Count > 0)
                {
                    //选中和用户选择数据集的需要处理的行与总数据集中的行的置换矩阵
                    selectVoucherDataRowIndexMapToMergedVouchersRowIndex = new int[this.FPMainVoucher.ActiveSheet.ColumnCount, 2];

                    //第0列是状态标记钩选列，没必要搜索
                    for (int detailVoucherColIndex = 1; detailVoucherColIndex < this.FPMainVoucher.ActiveSheet.ColumnCount; detailVoucherColIndex++)
                    {
                        columnInfo = (PT.FpSpeadControl.ColumnInfo)this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, detailVoucherColIndex].Tag;

                        if (columnInfo != null)
                        {
                            if (columnInfo.DicColumn != null)
                            {
                                // Plain columns, and element columns with code format "####", take
                                // their text straight from the column of the same code and get no
                                // Tag.
                                if ((String.IsNullOrEmpty(columnInfo.DicColumn.SourceElement)) ||
                                (columnInfo.DicColumn.CodeFormat == "####"))
                                {
                                    selectVoucherDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 0] = sumData.Columns.IndexOf(
                                        columnInfo.DicColumn.ColumnCode); //不是数据库中数据元素列或不是子类数据元素列
                                    selectVoucherDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 1] = -1;
                                }
                                else
                                {
                                    // Other element columns take their text from ColumnCode + "_1"
                                    // and their Tag from ColumnCode + "_2".
                                    // ReQueryOneMainVoucherRowForElementItem later treats a
                                    // value-type Tag as an item ID. IndexOf returns -1 for a
                                    // missing column, which skips it.
                                    selectVoucherDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 0] = sumData.Columns.IndexOf(
                                        columnInfo.DicColumn.ColumnCode + "_1"); //存末级ID序号

                                    selectVoucherDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 1] = sumData.Columns.IndexOf(
                                        columnInfo.DicColumn.ColumnCode + "_2");      //存显示文本序号   
                                }
                            }
                            else
                            {
                                // Columns without a dictionary entry or without header info are
                                // not copied.
                                selectVoucherDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 0] = -1;
                                selectVoucherDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 1] = -1;
                            }
                        }
                        else
                        {
                            selectVoucherDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 0] = -1;
                            selectVoucherDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 1] = -1;
                        }
                    }
                }

                string strTemp = "";

                int newFPMainRowIndex = -1;
                int onlyColIndex = -1;
                
                //将选中的数据行在总数据集的末尾新建行
                for (int selectedVoucherDataRowIndex = 0;
                    selectedVoucherDataRowIndex < sumData.Rows.Count;
                    selectedVoucherDataRowIndex++)
                {
                    // Each source row becomes one new row at the bottom of the main grid.
                    this.FPMainVoucher.ActiveSheet.Rows.Count++;
                    newFPMainRowIndex = this.FPMainVoucher.ActiveSheet.Rows.Count - 1;

                    //写（根据映射矩阵将选择数据中的相应列的值填入合并数据集的新行的相应列中）：源表记录已经固化，只需写字段值
                    for (int fpMainRowIndex = 1; fpMainRowIndex < this.FPMainVoucher.ActiveSheet.ColumnCount; fpMainRowIndex++)
                    {
                        if (selectVoucherDataRowIndexMapToMergedVouchersRowIndex[fpMainRowIndex, 0] != -1)
                        {
                            strTemp = sumData.Rows[selectedVoucherDataRowIndex][selectVoucherDataRowIndexMapToMergedVouchersRowIndex[fpMainRowIndex, 0]].ToString();
                            // The literal "[]" is treated as no value, so the cell text is left as
                            // it is.
                            if (!strTemp.Equals("[]"))
                            {
                                this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, fpMainRowIndex].Text = strTemp;
                            }
                        }

                        if (selectVoucherDataRowIndexMapToMergedVouchersRowIndex[fpMainRowIndex, 1] != -1)
                        {
                            this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, fpMainRowIndex].Tag = sumData.Rows[selectedVoucherDataRowIndex][selectVoucherDataRowIndexMapToMergedVouchersRowIndex[fpMainRowIndex, 1]];
                        }
                    }
                    //显式指定一些有默认值的列的值为界面上的默认值
                    this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, this.TargPayIDColIndex.Value].Tag = actionDesc.ActionDescID.ToString();

                    // Every appended row carries the same action ID in its payment-ID Tag and
                    // checkbox text, and the checkbox is locked so it cannot be toggled while
                    // adding.
                    this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Text = actionDesc.ActionDescID.ToString();

                    this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Locked = true;

                    // The generation-type code copied from the source is swapped for its name, and
                    // element Tags are replaced by items with matching display text; the refresh
                    // marks the row with Tag 1.
                    this.SetBillGenTypeName(newFPMainRowIndex);
                    this.ReQueryOneMainVoucherRowForElementItem(newFPMainRowIndex);

                    // 显式指定一些有默认值的列的值为界面上的默认值
                    if (string.IsNullOrEmpty(this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, this.PayNameColIndex.Value].Text) || this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, this.PayNameColIndex.Value].Tag == null)
                    {
                        // When the payer is missing, the first LIQUBANK item code is written as
                        // text with a null Tag, so UpdatePayNameColumns resolves it by code next.
                        // With no LIQUBANK items the payer stays empty and UpdatePayNameColumns
                        // clears the bank and account columns.
                        List<LANDANEX.DC.ElementItem> booleanElementItem = this.DCService.GetElementItemsByCode("LIQUBANK");

                        if (booleanElementItem.Count > 0)
                        {
                            this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, this.PayNameColIndex.Value].Text = booleanElementItem[0].ElementItemCode; //收款人名称

                            this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, this.PayNameColIndex.Value].Tag = null;
                        }
                    }

                    // The fill person and fill date are set to the current user name and today's
                    // date in yyyy-MM-dd form.
                    this.UpdatePayNameColumns(newFPMainRowIndex, this.PayNameColIndex.Value); // 修改支付账号等
                    this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, this.FillPersonColIndex.Value].Text = ApplicationContext.BusinessParameters.UserName; // 录入人
                    this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, this.FillDateColIndex.Value].Text = DateTime.Now.ToString("yyyy-MM-dd"); // 录入日期

                    // Cells that formed the grouping of the summary are locked, since the detail
                    // query of this row filters on their values.
                    foreach (string key in bussnessMainVoucherSumColumnInfos.Keys)
                    {
                        onlyColIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), bussnessMainVoucherSumColumnInfos[key].DicColumn.ColumnCode);
                        this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, onlyColIndex].Locked = true;
                    }

                    // 标志新一行数据未曾被加载
                    this.FPMainVoucher.ActiveSheet.RowHeader.Cells[newFPMainRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCurrentRecord].Tag = this.FPMainVoucher.ActiveSheet.RowHeader.Cells[newFPMainRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCurrentRecord].Text;
                    // Marks the new row with "*" in its row header after saving the old header
                    // text in the Tag.
                    this.FPMainVoucher.ActiveSheet.RowHeader.Cells[newFPMainRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCurrentRecord].Text = "*";

                    // 依照凭证设置的用途来源生成摘要
                    int digestCol = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "DIGEST");
                    // The digest is only filled when the grid has a DIGEST column; the voucher
                    // setting picks the source.
                    if (digestCol != -1)
                    {
                        string tempAcct = "";
                        switch (this.PVVoucherSetting.YTLY)
                        {
                            case YTLY.XMMC:
                                // For the item-name source, the first detail row's PROGRAMNAME
                                // becomes the digest, using the same add-state detail query as the
                                // detail grid. No detail rows give an empty digest.
                                int xiangIndex = this.PVDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Detail), "PROGRAMNAME");
                                if (xiangIndex == -1)
                                {
                                    this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, digestCol].Text = tempAcct;
                                }
                                else
                                {
                                    DataTable dtDetail = this.GetDetailVoucherDataInAddState(newFPMainRowIndex);
                                    xiangIndex = dtDetail.Columns.IndexOf("PROGRAMNAME");
                                    if (xiangIndex == -1)
                                    {
                                        // This continue moves on to the next source row, leaving
                                        // this row's digest unchanged.
                                        continue;
                                    }
                                    if (dtDetail.Rows.Count > 0)
                                    {
                                        tempAcct = dtDetail.Rows[0][xiangIndex].ToString();
                                    }
                                    else
                                    {
                                        tempAcct = "";
                                    }
                                    this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, digestCol].Text = tempAcct;
                                }
                                break;
                            // For a custom source, the fixed text from the voucher settings is
                            // used as is.
                            case YTLY.Custom:
                                tempAcct = this.PVVoucherSetting.CustomYT;
                                this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, digestCol].Text = tempAcct;
                                break;
                            // For a formula source, all main-grid columns are copied into a
                            // voucher model. SetPayName then replaces the payer ID with its
                            // display value, and the account-abstract service builds the digest
                            // from formula YTGSID, the login month and the login time.
                            case YTLY.GS:
                                int gsID = this.PVVoucherSetting.YTGSID;
                                FMAcctAbstBO FAMService = new FMAcctAbstBO();
                                PVVoucherModel mainVoucherModel = new PVVoucherModel();
                                Type modelType = mainVoucherModel.GetType();
                                if (this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, (int)this.BillGenTypeColIndex].Tag.ToString() != "0")
                                {
                                    this.ReQueryOneMainVoucherRowForElementItem(newFPMainRowIndex);
                                }
                                for (int mainFpColIndex = 1; mainFpColIndex < this.FPMainVoucher.ActiveSheet.ColumnCount; mainFpColIndex++)
                                {
                                    this.GetColumnInfoAndSetProperyOfDTO(mainVoucherModel, modelType, this.FPMainVoucher, newFPMainRowIndex, mainFpColIndex, 1);
                                }
                                mainVoucherModel.BILLGENTYPE = this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, (int)this.BillGenTypeColIndex].Tag.ToString();
                                this.SetPayName(mainVoucherModel);
                                string result = "";
                                tempAcct = FAMService.GetAcctAbst<PVVoucherModel>(gsID, mainVoucherModel, ApplicationContext.BusinessParameters.UserLoginTime.Month.ToString(), ApplicationContext.BusinessParameters.UserLoginTime.ToString(), ref result);
                                this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, digestCol].Text = tempAcct;
                                break;                                     
                            default:
                                this.FPMainVoucher.ActiveSheet.Cells[newFPMainRowIndex, digestCol].Text = tempAcct;
                                break;
                        }
                    }
                }

                //内存中只能显示最后一笔汇总计划对应的账单（不包括历史数据中的）
                int lastSumDataRowIndex = this.FPMainVoucher.ActiveSheet.RowCount - 1;

                // The last row is made active and its details are shown, since only the details of
                // one summary row are on screen at a time. With no source rows this still targets
                // the last existing row.
                if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    this.FPMainVoucher.ActiveSheet.ActiveRowIndex = lastSumDataRowIndex;
                    this.FPMainVoucher.ActiveSheet.ActiveColumnIndex = 0;
                }

                //显示最后一行主单所对应的明细账单
                this.QueryDetailVouchers(this.FPMainVoucher.ActiveSheet.RowCount - 1);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(this.ActiveSheet_CellChanged);      //重新设置动态联动
            }
        }

        /// <summary>
        /// 显示每个明细账单（根据当前状态显示已经验证过但还没保存的账单数据或从数据库中查出来的明细账单）
        /// </summary>
        /// <param name="mainVoucherRowIndex">主单当前行号</param>
        private void QueryDetailVouchersInViewState(int mainVoucherRowIndex)
        {
            try
            {
                //显示等待光标
                this.pvManageForm.Cursor = Cursors.WaitCursor;

                // The payment ID is read from this row's TARGPAYID text, and the filter has the
                // form " WHERE A.TARGPAYID = 105" for alias A and ID 105. The leading space is
                // needed because the string is appended straight to the generated SQL.
                int iSelectMenuID = System.Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, 
                    this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "TARGPAYID")].Text);     //当前行对应的计划id

                //通过套用贷款账单处理过程的通用账单查询代码格式构造的单据查询条件不要前缀“WHERE”字条串（主要是我们用switch使主、明细查询过程通用）
                string sqlStringCondition = string.Format(" WHERE {0}.{1} = {2}"/*注意空格*/,
                    this.TableAliaseName,
                    "TARGPAYID", iSelectMenuID);

                //根据当前状态动态构造相应的查询语句
                string queryDetailVoucherSql = this.RPDataGridStyleUIC.DynamicSqlDetail(pvManageForm.MainBillTypeID,
                    this.TableAliaseName, sqlStringCondition);

                //显示查询结果
                this.QueryAndShowVoucher(this.FPDetailVoucher, this.PVManageService.FindDataBySQL(queryDetailVoucherSql));
            }
            catch (System.Exception ex)
            {
                base.AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 显示每个明细账单（根据当前状态显示已经验证过但还没保存的账单数据或从数据库中查出来的明细账单）
        /// </summary>
        /// <param name="mainVoucherRowIndex">主单当前行号</param>
        private void QueryDetailVouchersInAddState(int mainVoucherRowIndex)
        {
            try
            {
                // In add state the details are not stored yet, so they are queried from the
                // selected summary source that FPMainVoucher.Tag names, filtered by this row's
                // grouping values.
                DataTable detailVoucher = this.GetDetailVoucherDataInAddState(mainVoucherRowIndex);

                //显示查询结果
                this.ShowDetailVoucherData(detailVoucher);
            }
            catch (System.Exception ex)
            {
                base.AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 在添加状态显示每个明细账单（根据当前状态显示已经验证过但还没保存的账单数据或从数据库中查出来的明细账单）
        /// </summary>
        /// <param name="mainVoucherRowIndex">主单当前行号</param>
        private DataTable GetDetailVoucherDataInAddState(int mainVoucherRowIndex)
        {
            try
            {
                this.pvManageForm.Cursor = Cursors.WaitCursor;
                // FPMainVoucher.Tag holds the query text that SelectSourceVoucher stored, and the
                // WHERE clause built below is appended to it.
                string queryDetailVoucherSql = this.FPMainVoucher.Tag.ToString();

                StringBuilder tempWhere = new StringBuilder();
                int mainFpColumnIndex = -1;
                foreach (string sumTableColumnName in this.bussnessMainVoucherSumColumnInfos.Keys)
                {
                    // 一定要使用此种方法判定。不可使用包含的方法进行判定。
                    if (sumTableColumnName.StartsWith("@"))
                    {
                        // A key starting with "@" is matched against the N01 amount column. Commas
                        // are removed and the value is parsed with the invariant culture, so
                        // "1,234.50" adds "SUMAMT=1234.50 AND " for key "@SUMAMT", and a blank
                        // cell adds "IS NULL".
                        tempWhere.Append(sumTableColumnName.TrimStart('@'));

                        mainFpColumnIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), "N01");
                        if (String.IsNullOrEmpty(this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, mainFpColumnIndex].Text))
                        {
                            tempWhere.Append(" IS NULL ");
                        }
                        else
                        {
                            tempWhere.Append("=");
                            tempWhere.Append(decimal.Parse(this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, mainFpColumnIndex].Text.Replace(",", ""),
                                NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                            tempWhere.Append("");
                        }

                        tempWhere.Append(" AND ");
                    }
                    else if (((this.bussnessMainVoucherSumColumnInfos[sumTableColumnName].DicColumn.ColumnCode.ToUpper() == "RECINAME") ||
                        (this.bussnessMainVoucherSumColumnInfos[sumTableColumnName].DicColumn.ColumnCode.ToUpper() == "RECIACCOUNT") ||
                        (this.bussnessMainVoucherSumColumnInfos[sumTableColumnName].DicColumn.ColumnCode.ToUpper() == "RECIBANKNAME") ||
                        (this.bussnessMainVoucherSumColumnInfos[sumTableColumnName].DicColumn.ColumnCode.ToUpper() == "RECIBANKNO")))
                    {
                        // Receiver name, account, bank name and bank number compare as quoted
                        // text, with single quotes doubled. For example, O'Neil becomes 'O''Neil'.
                        tempWhere.Append(sumTableColumnName);

                        mainFpColumnIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main),
                           this.bussnessMainVoucherSumColumnInfos[sumTableColumnName].DicColumn.ColumnCode);

                        if (String.IsNullOrEmpty(this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, mainFpColumnIndex].Text))
                        {
                            tempWhere.Append(" IS NULL ");
                        }
                        else
                        {
                            tempWhere.Append("='");
                            tempWhere.Append(this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, mainFpColumnIndex].Text.Replace(",", "").Replace("'", "''"));
                            tempWhere.Append("'");
                        }

                        tempWhere.Append(" AND ");
                    }
                    else
                    {
                        mainFpColumnIndex = this.RPDataGridStyleUIC.GetFieldVColNo((int)(LANDANEX.PT.FpSpeadControl.ColumnType.Main), this.bussnessMainVoucherSumColumnInfos[sumTableColumnName].DicColumn.ColumnCode);
                        // Other keys compare the cell Tag, and a DBNull Tag becomes "is null".
                        // Once ReQueryOneMainVoucherRowForElementItem has marked the row with Tag
                        // 1, the cell Tag is an ElementItem and its ID is used; before that the
                        // Tag's own text is used.
                        if (this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, mainFpColumnIndex].Tag != DBNull.Value)
                        {
                            tempWhere.Append(sumTableColumnName);
                            tempWhere.Append("=");

                            if (this.FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag != null && Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag) == 1)
                            {
                                tempWhere.Append(((LANDANEX.DC.ElementItem)this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, mainFpColumnIndex].Tag).ElementItemID);
                            }
                            else
                            {
                                tempWhere.Append(this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, mainFpColumnIndex].Tag.ToString());
                            }
                            tempWhere.Append(" AND ");
                        }
                        else
                        {
                            tempWhere.Append(sumTableColumnName);
                            tempWhere.Append(" is null AND ");
                        }
                    }
                }
                string querySqlAndWhere = "";
                if (tempWhere.Length > 0)
                {
                    // " WHERE " is inserted first and the last five characters, the trailing " AND
                    // ", are then cut. For example, one key ORGID with Tag 12 gives " WHERE
                    // ORGID=12". With no keys the query runs unfiltered.
                    querySqlAndWhere = queryDetailVoucherSql + tempWhere.Insert(0, " WHERE ").Remove(tempWhere.Length - 5, 5).ToString();
                }
                else
                {
                    querySqlAndWhere = queryDetailVoucherSql;
                }

                return this.PVManageService.FindDataBySQL(querySqlAndWhere);
            }
            catch (System.Exception ex)
            {
                base.AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 增加记录时显示明细账单数据
        /// </summary>
        private void ShowDetailVoucherData(DataTable detailData)
        {
            try
            {
                // An empty result returns before clearing, so the detail grid keeps whatever it
                // showed.
                if (detailData.Rows.Count == 0)
                {
                    return;
                }

                this.FPDetailVoucher.ActiveSheet.RowCount = 0;

                PT.FpSpeadControl.ColumnInfo columnInfo;
                int[,] svDataRowIndexMapToMergedVouchersRowIndex = null;

                // This uses the same text and Tag column map as AppendNewSumData. Manual extension
                // columns without a dictionary entry take their text from the column named by
                // their detail config's FColCode.
                svDataRowIndexMapToMergedVouchersRowIndex = new int[this.FPDetailVoucher.ActiveSheet.ColumnCount, 2];

                //第0列是状态标记钩选列，没必要搜索
                for (int detailVoucherColIndex = 1; detailVoucherColIndex < this.FPDetailVoucher.ActiveSheet.ColumnCount; detailVoucherColIndex++)
                {
                    columnInfo = (PT.FpSpeadControl.ColumnInfo)this.FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, detailVoucherColIndex].Tag;

                    if (columnInfo != null)
                    {
                        if (columnInfo.DicColumn != null)
                        {
                            //不是数据库中数据元素列或不是子类数据元素列
                            if ((String.IsNullOrEmpty(columnInfo.DicColumn.SourceElement)) ||
                                (columnInfo.DicColumn.CodeFormat == "####"))
                            {
                                svDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 0] =
                                    detailData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode);

                                svDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 1] = -1;
                            }
                            else
                            {
                                //存末级ID序号
                                svDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 0] =
                                    detailData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_1");

                                //存显示文本序号
                                svDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 1] =
                                    detailData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_2");
                            }
                        }
                        //手工扩展指标列
                        else
                        {
                            svDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 0] =
                                detailData.Columns.IndexOf(columnInfo.VmDetailCfg.FColCode);

                            svDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 1] = -1;
                        }
                    }
                    else
                    {
                        svDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 0] = -1;
                        svDataRowIndexMapToMergedVouchersRowIndex[detailVoucherColIndex, 1] = -1;
                    }
                }

                string strTemp;
                int newFPVouRowIndex;

                //将选中的数据行在总数据集的末尾新建行
                for (int selectedVoucherDataRowIndex = 0;
                    selectedVoucherDataRowIndex < detailData.Rows.Count;
                    selectedVoucherDataRowIndex++)
                {
                    // Details are appended after the grid was reset to zero rows, so the grid ends
                    // with exactly one row per result row.
                    this.FPDetailVoucher.ActiveSheet.Rows.Count++;
                    newFPVouRowIndex = this.FPDetailVoucher.ActiveSheet.Rows.Count - 1;

                    //写（根据映射矩阵将选择数据中的相应列的值填入合并数据集的新行的相应列中）：源表记录已经固化，只需写字段值
                    for (int fpDetailVouRowIndex = 1; fpDetailVouRowIndex < this.FPDetailVoucher.ActiveSheet.ColumnCount; fpDetailVouRowIndex++)
                    {
                        if (svDataRowIndexMapToMergedVouchersRowIndex[fpDetailVouRowIndex, 0] != -1)
                        {
                            strTemp = detailData.Rows[selectedVoucherDataRowIndex][svDataRowIndexMapToMergedVouchersRowIndex[fpDetailVouRowIndex, 0]].ToString();
                            // "[]" is skipped here too, leaving the cell text unset.
                            if (strTemp != "[]")
                            {
                                this.FPDetailVoucher.ActiveSheet.Cells[newFPVouRowIndex, fpDetailVouRowIndex].Text = strTemp;
                            }
                        }

                        if (svDataRowIndexMapToMergedVouchersRowIndex[fpDetailVouRowIndex, 1] != -1)
                        {
                            this.FPDetailVoucher.ActiveSheet.Cells[newFPVouRowIndex, fpDetailVouRowIndex].Tag = detailData.Rows[selectedVoucherDataRowIndex][svDataRowIndexMapToMergedVouchersRowIndex[fpDetailVouRowIndex, 1]];
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 发生了引发FPMainVoucher的CellChangedEvent的事件时的主单刷新方法：当FPMainVoucher的某个单元格的标识文本内容和记录在该单元格的Tag属性中的内容不一致时（必定是添加状态的情况）将刷新数据库中相应行的和依赖数据元素列（如金额）相关的列（如果名称、银行名称等）
        /// </summary>
        /// <param name="mainVoucherRowIndex">相应行索引</param>
        internal void ReQueryOneMainVoucherRowForElementItem(int mainVoucherRowIndex)
        {
            // Row Tag 1 means the element Tags were already replaced by ElementItem objects.
            // Running again would find no value-type Tags, and GetDetailVoucherDataInAddState
            // relies on this marker to read ElementItemID.
            try
            {
                //如果该记录已经被刷新过，此时将不会重复改写相应的tag属性
                if (this.FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag != null &&
                    this.FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag != DBNull.Value &&
                    Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag) == 1)
                { return; }

                PT.FpSpeadControl.ColumnInfo columnInfo = null;
                LANDANEX.DC.ElementItem elementItem;
                int elementItemID = 0;

                // Only visible columns whose input style is not EditableNoCheck, with a source
                // element and a value-type Tag, are refreshed. Each such Tag, an item ID, is
                // replaced by the fetched ElementItem, and the row gets Tag 1 at the end.
                for (int column = 0; column < this.FPMainVoucher.ActiveSheet.ColumnCount; column++)
                {
                    columnInfo = (PT.FpSpeadControl.ColumnInfo)this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, column].Tag;
                    if (columnInfo != null)
                    {
                        if ((columnInfo.VmMainShow.ShowWidth > 0) &&
                            (columnInfo.VmMainShow.InputStyle != (int)InputStyles.EditableNoCheck))
                        {
                            //暴露的数据元素的TableCode为非级次表时
                            if ((columnInfo.DicColumn != null) &&
                                (!String.IsNullOrEmpty(columnInfo.DicColumn.SourceElement)) &&
                                (this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, column].Tag != null) &&
                                (this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, column].Tag != DBNull.Value) &&
                                (this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, column].Tag is ValueType))
                            {
                                elementItemID = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, column].Tag);
                                elementItem = this.DCService.GetSingleElementItem(
                                    columnInfo.DicColumn.SourceElement, elementItemID);

                                //刷新记录在该单元格的Tag属性中的内容
                                this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, column].Tag = elementItem;

                                // The display style picks the text. For example, code 101 with
                                // name Office shows "101", "Office" or "[101]Office". If either
                                // part is empty in code-and-name style the text becomes empty, and
                                // other styles leave the text unchanged.
                                switch (columnInfo.VmMainShow.ShowStyle)
                                {
                                    //仅编码
                                    case (int)DisplayStyles.CodeOnly:
                                        this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, column].Text = elementItem.ElementItemCode;
                                        break;

                                    //仅名称
                                    case (int)DisplayStyles.NameOnly:
                                        this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, column].Text = elementItem.ElemnetItemName;
                                        break;

                                    //以编码和名称
                                    case (int)DisplayStyles.CodeAndName:
                                        if (!string.IsNullOrEmpty(elementItem.ElemnetItemName) && !string.IsNullOrEmpty(elementItem.ElementItemCode))
                                        {
                                            this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, column].Text = "[" + elementItem.ElementItemCode + "]" + elementItem.ElemnetItemName;
                                        }
                                        else 
                                        {
                                            this.FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, column].Text = "";
                                        }
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }

                //表示此行记录已经被刷新过
                this.FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag = 1;
            }
            catch (System.Exception ex)
            {
                base.AddExceptionData(this, ex, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw ex;
            }
        }

        /// <summary>
        /// 取消添加状态的提交数据
        /// </summary>
        private void CancelAddData()
        {
            try
            {
                //暂停联动
                this.FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(this.ActiveSheet_CellChanged);       //取消动态联动

                //滤除SPREAD中编辑状态下前若干行的主鍵不为空的記錄行，将编辑状态置为“浏览”并将窗体状态条中的“编辑状态”设置为“浏览”
                this.EditState = EditState.View;
                this.pvManageForm.sbState.Panels[0].Text = "操作状态：浏览";

                // Rows are scanned from the bottom so removing one does not shift the indexes
                // still to be visited. A non-empty payment-ID Tag marks a row added in this
                // session, and rows loaded from the database keep theirs empty.
                for (int row = this.FPMainVoucher.ActiveSheet.RowCount - 1; row >= 0; row--)
                {
                    if (this.FPMainVoucher.ActiveSheet.Cells[row, this.TargPayIDColIndex.Value].Tag != null)
                    {
                        if (!string.IsNullOrEmpty(this.FPMainVoucher.ActiveSheet.Cells[row, this.TargPayIDColIndex.Value].Tag.ToString()))
                        {
                            this.FPMainVoucher.ActiveSheet.Cells[row, this.TargPayIDColIndex.Value].Tag = "";

                            this.FPMainVoucher.ActiveSheet.Cells[row, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Text = "";

                            this.FPMainVoucher.ActiveSheet.Rows.Remove(row, 1);
                        }
                    }
                }

                this.FPDetailVoucher.ActiveSheet.RowCount = 0;

                // EditState is already View, so QueryDetailVouchers(0) loads the first row's
                // stored details from the database.
                if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    this.FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
                    this.QueryDetailVouchers(0);
                    this.BussnessForm.CurRow = 0;
                    this.SetDetailVoucherControlRealonly(true);
                }

                //主单列表和明细账单列表恢复单行模式
                this.PVDataGridStyleUIC.SetSingleSelect();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(this.ActiveSheet_CellChanged);      //重新设置动态联动
            }
        }

        /// <summary>
        /// 取消修改状态的提交数据
        /// </summary>
        private void CancelEditData()
        {
            try
            {
                //暂停联动
                this.FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(this.ActiveSheet_CellChanged);       //取消动态联动

                // The edited row is taken from CurRow, so CurRow must still point at the row being
                // edited.
                int fpSelectedRowIndex = this.BussnessForm.CurRow;

                this.EditState = EditState.View;
                this.pvManageForm.sbState.Panels[0].Text = "操作状态：浏览";

                // Clearing the action ID from the payment-ID Tag makes Save and CancelAddData
                // treat the row as a stored one again.
                this.FPMainVoucher.ActiveSheet.Cells[fpSelectedRowIndex, this.TargPayIDColIndex.Value].Tag = "";
                this.FPMainVoucher.ActiveSheet.Cells[fpSelectedRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Locked = false;
                this.FPMainVoucher.ActiveSheet.Cells[fpSelectedRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCheckRecord].Text = "";

                this.FPMainVoucher.ActiveSheet.RowHeader.Cells[fpSelectedRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCurrentRecord].Text
                    = this.FPMainVoucher.ActiveSheet.RowHeader.Cells[fpSelectedRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCurrentRecord].Tag.ToString();

                // The row's TARGPAYID text must be an integer, since the stored copy of the
                // voucher is re-read by that ID and shown over the edited values.
                string voucherQueryID = this.FPMainVoucher.ActiveSheet.Cells[fpSelectedRowIndex, this.TargPayIDColIndex.Value].Text;

                //通过套用贷款账单处理过程的通用账单查询代码格式构造的单据查询条件不要前缀“WHERE”字条串（主要是我们用switch使主、明细查询过程通用）
                string billNoCondition = string.Format("Where {0}.TARGPAYID={1}",
                    this.TableAliaseName, System.Convert.ToInt32(voucherQueryID));

                //根据当前状态动态构造相应的查询语句
                string sql = this.RPDataGridStyleUIC.DynamicSql(this.VoucherMainTableDefine, this.pvManageForm.MainBillTypeID,
                    this.TableAliaseName, billNoCondition);

                DataTable voucherInfo = this.PVManageService.FindDataBySQL(sql);

                // ShowStoredMainVoucher writes the stored values into the row; the payer and
                // generation-type texts are then rebuilt as QueryPVVoucher does.
                this.ShowStoredMainVoucher(voucherInfo, fpSelectedRowIndex);
                // The payer and generation-type texts as the query shows them.
                this.UpdatePayNameColumns(fpSelectedRowIndex, this.PayNameColIndex.Value);
                this.SetBillGenTypeName(fpSelectedRowIndex);

                this.FPMainVoucher.ActiveSheet.RowHeader.Cells[fpSelectedRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCurrentRecord].Text = this.FPMainVoucher.ActiveSheet.RowHeader.Cells[fpSelectedRowIndex, (int)LANDANEX.PT.FpSpeadControl.FixColumn.colCurrentRecord].Tag.ToString();

                this.PVDataGridStyleUIC.SetSingleSelect();

                //非数据库中的信息处理
                //获取资金支付列表合计数（单位为元）
                this.pvManageForm.sbState.Panels[1].Text = "合计数：" + this.GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";  //"合计数：99999.99元";
                // Both totals are recomputed from the grid because the restored row may change the
                // amount.
                this.pvManageForm.sbState.Panels[2].Text = "选择项合计：" + this.GetSelectedSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元"; //"选择项合计：0.00元";

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(this.ActiveSheet_CellChanged);      //重新设置动态联动
            }
        }

        /// <summary>
        /// 由名称列推导出支付账号、支付账户名称、支付银行联行号和支付银行名称等支付目标列
        /// </summary>
        /// <param name="rowIndex">当前行索引</param>
        /// <param name="colIndex">名称列索引</param>
        private void UpdatePayNameColumns(int rowIndex, int colIndex)
        {
            // A payer column without header info cannot be resolved, so nothing changes.
            PT.FpSpeadControl.ColumnInfo columnInfo = null;

            if (this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, colIndex].Tag != null)
            {
                columnInfo = (PT.FpSpeadControl.ColumnInfo)this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, colIndex].Tag;
            }
            else
            {
                return;
            }

            // 没有指定页面初始化的状态，写入单元格的tag并且没有写单元格的text的情况
            if (this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Text.Trim().Length > 0 && this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag == null)
            {
                // Text without a Tag is treated as an item code and resolved to an ElementItem of
                // the column's source element.
                string itemCode = this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Text;
                if (itemCode.Length > 0)
                {
                    LANDANEX.DC.ElementItem tempElementItem = this.DCService.GetSingleElementItem(columnInfo.DicColumn.SourceElement, itemCode);
                    this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag = tempElementItem;
                }
            }

            if (this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Text.Trim().Length > 0 && this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag != null)
            {
                // The element's table code is resolved once and cached in PayNameElementTableName.
                if (this.PayNameElementTableName.Length == 0)
                {
                    this.PayNameElementTableName = this.DCService.GetSingleTableByElement(columnInfo.DicColumn.SourceElement).TableCode;
                }

                int payNameId = -1;
                // The Tag may be an ElementItem or a bare numeric ID; any other type keeps -1, so
                // the query finds no row and the bank columns keep their old text.
                if (this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag is LANDANEX.DC.ElementItem)
                {
                    LANDANEX.DC.ElementItem payNameItem = (LANDANEX.DC.ElementItem)this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag;
                    payNameId = payNameItem.ElementItemID;
                }
                else if (this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag is ValueType)
                {
                    payNameId = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag);
                }

                // The schema prefix and the table code are concatenated directly, so the schema
                // setting must end with whatever separator the database expects.
                string sqlStr = String.Format("SELECT * FROM {0}{1} WHERE ITEMID={2}",
                    Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, this.PayNameElementTableName, payNameId);

                DataTable queryResult = this.PVManageService.FindDataBySQL(sqlStr);
                if (queryResult.Rows.Count > 0)
                {
                    // The first match sets the payer text to its LIQUDISPNAME and fills bank name,
                    // bank code and account from the same row.
                    this.FPMainVoucher.ActiveSheet.SetText(rowIndex, colIndex, queryResult.Rows[0]["LIQUDISPNAME"].ToString());
                    this.FPMainVoucher.ActiveSheet.Cells[rowIndex, this.PayBankNameColIndex.Value].Text = queryResult.Rows[0]["LIQUBANKNAME"].ToString();
                    this.FPMainVoucher.ActiveSheet.Cells[rowIndex, this.PayBankNOColIndex.Value].Text = queryResult.Rows[0]["LIQUBANKCODE"].ToString();
                    this.FPMainVoucher.ActiveSheet.Cells[rowIndex, this.PayAccountColIndex.Value].Text = queryResult.Rows[0]["LIQUACCOUNT"].ToString();
                }
            }
            else
            {
                // An empty payer, or text that could not be resolved, clears the payer and all
                // three bank and account columns together.
                this.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Text = "";
                this.FPMainVoucher.ActiveSheet.Cells[rowIndex, this.PayBankNameColIndex.Value].Text = "";
                this.FPMainVoucher.ActiveSheet.Cells[rowIndex, this.PayBankNOColIndex.Value].Text = "";
                this.FPMainVoucher.ActiveSheet.Cells[rowIndex, this.PayAccountColIndex.Value].Text = "";
            }
        }

        /// <summary>
        /// 一个用于在单元格粘贴时设置文本内容和tag属性值的辅助方法
        /// </summary>
        /// <param name="fsdata">被粘贴的fp</param>
        /// <param name="row">粘贴单元格的行索引</param>
        /// <param name="col">粘贴单元格的列索引</param>
        /// <param name="text">粘贴单元格的text</param>
        /// <param name="tag">粘贴单元格的tag</param>
        private void SetCellTextAndTag(FpSpread fsdata, int row, int col, string text, object tag)
        {
            // Called through BeginInvoke from FPMainVoucher_EditModeOn, after the cell editor has
            // been cancelled.
            fsdata.ActiveSheet.Cells[row, col].Text = text;
            fsdata.ActiveSheet.Cells[row, col].Tag = tag;
        }

        /// <summary>
        /// 对于一些变化比较快，不便于放到数据库的字典表中维护的数据，使用界面方式获取
        /// </summary>
        private void SetPayName(PVVoucherModel mainVoucherModel)
        {
            // The model's PAYNAME holds an item ID. The source column value of that item replaces
            // it, so the digest formula sees the payer text instead of the ID.
            LANDANEX.PT.FpSpeadControl.ColumnInfo columnInfo = (LANDANEX.PT.FpSpeadControl.ColumnInfo)this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, this.PayNameColIndex.Value].Tag;

            if (columnInfo != null && columnInfo.DicColumn.SourceElement.Length > 0)
            {
                // The table comes from the payer column's source element and the column from its
                // SourceColumnID; SourceColumnID must have a value for the cast.
                string tableCode = this.DCService.GetSingleTable(this.DCService.GetSingleElement(columnInfo.DicColumn.SourceElement).TableID).TableCode;
                string columnCode = this.DCService.GetSingleTableColumn((int)columnInfo.DicColumn.SourceColumnID).ColumnCode;
                string querySql = @"select {0} from {1}{2} where itemid={3}";
                querySql = String.Format(querySql, columnCode, Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, tableCode, mainVoucherModel.PAYNAME);
                DataTable dt = this.PVManageService.FindDataBySQL(querySql);
                if (dt.Rows.Count > 0)
                {
                    // When no row matches, PAYNAME keeps the ID.
                    mainVoucherModel.PAYNAME = dt.Rows[0][0].ToString();
                }
            }
        }

        /// <summary>
        /// 将金额列表中的数据保存到EXCEL文件中
        /// </summary>
        private void SaveExcelFile()
        {
            try
            {
                // An empty main grid is refused before the save dialog opens.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    MessageBox.Show("无主单数据！","提示");
                    return; 
                }
                // Only an OK in the save dialog writes the file, using FarPoint's SaveAsFiltered
                // flag; errors are rethrown with the Chinese prefix for utmMain_ToolClick to show.
                DialogResult mainfpResult = pvManageForm.saveFileDialogExel.ShowDialog();
                if (mainfpResult == DialogResult.OK)
                {
                    string fileName = pvManageForm.saveFileDialogExel.FileName;
                    //保存Excel文件
                    FPMainVoucher.SaveExcel(fileName,
                        FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered
                        );

                }
            }
            catch (Exception ex)
            {
                // The error is rethrown as a new exception whose message carries the original
                // text. utmMain_ToolClick shows it to the user.
                throw new Exception("另存为Excel文件出错！" + ex.Message);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Matches SetCellTextAndTag so FPMainVoucher_EditModeOn can post that call with
        /// BeginInvoke.
        /// </summary>
        private delegate void SetCellText(FpSpread fsdata, int row, int col, string text, object tag);
    }
}
