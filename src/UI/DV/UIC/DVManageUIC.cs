/*
 * Runs the management screen for direct-payment vouchers: a main grid holds the vouchers and a
 * detail grid holds the detail rows of the active voucher. The constructor loads the settings,
 * builds the grid style helper and wires the toolbar, grid and form events. Queries build dynamic
 * SQL from the bill-ID list, the user's data right and the query panel conditions. Adding opens a
 * source-selection dialog. Its grouped sum rows, or one manual row, are appended to the main grid
 * and marked with the workflow action ID in the ID cell's Tag and a "*" row header. Save, cancel
 * and the bank-column refresh all find new rows by that marker. EditState picks how detail rows
 * are fetched, and CellChanged is detached around bulk grid writes so the bank refresh does not
 * fire for every cell.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using LANDANEX.RP.UI.BasicUIC;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using LANDANEX.WF.Model;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.Framework.UI.BussinessBaseForm;
using Infragistics.Win.UltraWinStatusBar;
using LANDANEX.VM.Model;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.UIControl;
using System.Data;
using LANDANEX.DC;
using LANDANEX.Framework;
using LANDANEX.FM.BLL.BaseInfo;
using LANDANEX.RP.Model.DV;
using LANDANEX.RP.BLL;
using LANDANEX.RP.BLL.DV;
using LANDANEX.PT;


namespace LANDANEX.RP.UI.DV.UIC
{
    /// <summary>
    /// 直接支付单管理的UIC（用户交互控件）。
    /// </summary>
    public class DVManageUIC : RPManageBaseUIC
    {
        
        #region 变量定义

        /// <summary>
        /// Owning form; supplies the grids, the status bar panels, the radio buttons, the menu ID
        /// and the bill type used in every query.
        /// </summary>
        internal DVManageForm dvManageForm;
        /// <summary>
        /// Set once in the constructor; every SQL fetch in this class goes through it.
        /// </summary>
        private IDVManageService dvManageService;
        /// <summary>
        /// Cached data right, filled on first read of DataRight and reset to "" by
        /// SelectSourceVoucher when the value was "none", so the next read queries it again.
        /// </summary>
        private string dataRight;
        /// <summary>
        /// Null until BillGenTypeColIndex is first read; after that the column number is reused for
        /// the life of the object.
        /// </summary>
        private int? billGenTypeColIndex = null;
        /// <summary>
        /// Keys are SQL column expressions and values carry the DicColumn; the list is recreated
        /// before each source selection and filled by the dialog through ref.
        /// GetSQLOfDetailVoucherInAddState turns the keys into WHERE conditions, and
        /// AppendNewSumData locks the matching grid columns.
        /// </summary>
        private SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos;
        /// <summary>
        /// Created on first use by the SelectSourceVoucherUIC property and then reused, so dialog
        /// state carries over between additions.
        /// </summary>
        private DVSelectSourceVoucherUIC selectSourceVoucherUIC;
        private DVSelectSourceVoucherForm dvSelectSourceVoucherForm;

        /// <summary>
        /// Cached column number of DirePayID in the main grid, filled on first read of
        /// DirePayIDColIndex.
        /// </summary>
        private int? direPayIDColIndex;

        /// <summary>
        /// Per-user voucher settings, loaded in the constructor; its YTLY, CustomYT and YTGSID
        /// values decide how AppendNewSumData fills the DIGEST column.
        /// </summary>
        private DVVoucherSetting mDVVoucherSetting;
        #endregion

        #region 属性设置

        /// <summary>
        /// 取得直接支付单管理的业务服务。
        /// </summary>
        internal IDVManageService DVManageService
        {
            get { return dvManageService; }
        }

        /// <summary>
        /// Alias over the base class's RPDataGridStyleUIC, so the constructor's assignment also
        /// sets the base grid helper.
        /// </summary>
        internal RPManageDataGridStyleUIC DVDataGridStyleUIC
        {
            get { return RPDataGridStyleUIC; }
            set { RPDataGridStyleUIC = value; }
        }

        /// <summary>
        /// 取得当前用户的数据权限，数据权限：
        /// [0-本人；1-本人主管的；2-本部门的；3-全部的；4-以上都不是]
        /// </summary>
        private string DataRight
        {
            get
            {
                // Only a non-empty value is cached; if GetUserAllDataRight returns an empty
                // string, every read queries it again.
                if (string.IsNullOrEmpty(dataRight))
                {
                    dataRight = GetUserAllDataRight(ApplicationContext.BusinessParameters.UserID, dvManageForm.MenuID,
                        TableAliaseName, VoucherMainTableDefine.TableID);
                }
                return dataRight;
            }
        }

        private DVSelectSourceVoucherUIC SelectSourceVoucherUIC
        {
            get
            {
                // Built once with the form, the selection form and this UIC, so the helper can
                // call back into this object.
                if (selectSourceVoucherUIC == null)
                    selectSourceVoucherUIC = new DVSelectSourceVoucherUIC(dvManageForm, DVSelectSourceVoucherForm, this);
                return selectSourceVoucherUIC;
            }
        }

        private DVSelectSourceVoucherForm DVSelectSourceVoucherForm
        {
            get
            {
                if (dvSelectSourceVoucherForm == null)
                {
                    // Para3 and Para4 are copied once, when the form is created; later changes to
                    // the manage form's values are not passed on. The property used on the next
                    // line resolves to the field just assigned.
                    dvSelectSourceVoucherForm = new DVSelectSourceVoucherForm();
                    DVSelectSourceVoucherForm.Para3 = dvManageForm.Para3; // 传值
                    dvSelectSourceVoucherForm.Para4 = dvManageForm.Para4; // 传值
                }
                return dvSelectSourceVoucherForm;
            }
        }

        internal int? BillGenTypeColIndex
        {
            get
            {
                // GetFieldVColNo is called once; whatever it returns, including a "not found"
                // value, is cached, and callers read .Value directly.
                if (!billGenTypeColIndex.HasValue)
                    billGenTypeColIndex = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "BILLGENTYPE");
                return billGenTypeColIndex;
            }
        }

        /// <summary>
        /// 取得直接支付单ID列主窗体中的列索引。
        /// </summary>
        public int? DirePayIDColIndex
        {
            get
            {
                // Same lazy caching as BillGenTypeColIndex; Save, CancelAddData and the
                // row-marking code all index cells with this value.
                if (!direPayIDColIndex.HasValue)
                    direPayIDColIndex = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "DirePayID");
                return direPayIDColIndex;
            }
        }

        /// <summary>
        /// 取得单据的标识列索引。
        /// </summary>
        protected override int? KeyColIndex
        {
            // The base class finds each row's key through this override, so the key column is the
            // DirePayID column.
            get { return this.DirePayIDColIndex; }
        }

        /// <summary>
        /// 取得打印时排序的本凭证表的字段。
        /// </summary>
        protected override string PrintOrderColumn
        {
            // Printing orders the voucher rows by this column of the voucher table.
            get { return "DIREPAYNO"; }
        }

        internal DVVoucherSetting DVVoucherSetting
        {
            get
            {
                return mDVVoucherSetting;
            }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数。由界面类调用，进行UIC类的初始化工作。
        /// </summary>
        /// <param name="dvManageForm">界面类的对象</param>
        public DVManageUIC(DVManageForm dvManageForm): base(dvManageForm, dvManageForm.fpMainVoucher, dvManageForm.fpDetailVoucher)
        {
            // Order matters here: the grid style helper must exist before the event handlers are
            // attached, because every handler calls DVDataGridStyleUIC.
            try
            {
                this.dvManageForm = dvManageForm;
                dvManageService = RPBOFactory.GetDVManageService();

                // The settings are keyed by the user ID as a string and loaded at once, so
                // DVVoucherSetting holds values before any add operation reads it.
                mDVVoucherSetting = new DVVoucherSetting(ApplicationContext.BusinessParameters.UserID.ToString());
                mDVVoucherSetting.LoadVoucherSetting();

                //设置界面的标题
                this.dvManageForm.Text = VoucherDefineInfo.VoucherName + "-" +
                  DCService.GetSingleElementItem("MENU", this.dvManageForm.MenuID).ElemnetItemName;

                // Panel 0 shows the operation state; panels 1 and 2 hold the total and the
                // checked-rows total written by queries and checkbox clicks.
                this.dvManageForm.sbState.Panels[0].Text = "操作状态：浏览";

                SetVoucherQueryType(this.dvManageForm.pnlQueryStateType, this.dvManageForm.optUndoVoucher, this.dvManageForm.optDoneVoucher);
                
                DVDataGridStyleUIC = new RPManageDataGridStyleUIC(FPMainVoucher, FPDetailVoucher,
                   this.dvManageForm.tlpQuery, VoucherMainTableDefine.TableID, this.dvManageForm.MainBillTypeID, this.dvManageForm.MenuID);

                // Single selection plus a check-box cell type; column 0 is treated as the checkbox
                // column by the selected-sum code and the cell-click handler.
                DVDataGridStyleUIC.SetSingleSelect();
                DVDataGridStyleUIC.SetCheckCellType(FPMainVoucher);

                // Keeps column 0 visible while scrolling; that column holds the checkbox or, for
                // new rows, the action ID text.
                FPMainVoucher.ActiveSheet.FrozenColumnCount = 1;

                // Each handler is attached once here. QueryPVVoucher and SelectSourceVoucher
                // detach and reattach CellChanged around bulk writes.
                this.dvManageForm.utmMain.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(utmMain_ToolClick);
                FPMainVoucher.SelectionChanged += new SelectionChangedEventHandler(FPMainVoucher_SelectionChanged);
                FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(MainVoucher_CellChanged);
                this.dvManageForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(PlanManageForm_FormClosing);
                this.dvManageForm.optDoneVoucher.Click += new EventHandler(optVoucherQueryType_CheckedChanged);
                this.dvManageForm.optUndoVoucher.Click += new EventHandler(optVoucherQueryType_CheckedChanged);
                FPMainVoucher.CellClick += new CellClickEventHandler(FPMainVoucher_CellClick);

                this.dvManageForm.gbDetailRange.Text = VoucherDefineInfo.VoucherCaption + "明细";

                // The screen starts in browse state; only SelectSourceVoucher and Save act on
                // Add/Edit rows, and the cancel paths return to View.
                EditState = EditState.View;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        

        #region 公共方法定义

        /// <summary>
        /// 查询主单据。
        /// </summary>
        public void QueryPVVoucher()
        {
            try
            {
                // Detached so that clearing and refilling the grid does not trigger the
                // bank-account refresh; the finally block reattaches it on every exit, including
                // the early returns.
                this.FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(MainVoucher_CellChanged);
                // A pending add or edit must be cancelled first; answering No returns and leaves
                // the unsaved rows untouched.
                switch (EditState)
                {
                    case EditState.Add:
                        if (ShowQuestionMsg(Resource.INFO_PV_61007, MessageBoxButtons.YesNo,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelAddData();
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case EditState.Edit:
                        if (ShowQuestionMsg(Resource.INFO_PV_61008, MessageBoxButtons.YesNo,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            CancelEditData();
                        }
                        else
                        {
                            return;
                        }
                        break;

                }
                //取得单据ID列表
                string strVoucherBillIDList = GetVoucherBillIDList(dvManageForm.MenuID,
                    Convert.ToInt32(dvManageForm.pnlQueryStateType.Tag), ApplicationContext.BusinessParameters.UserID,
                    dvManageForm.optUndoVoucher.Checked, dvManageForm.optDoneVoucher.Checked);

                //用户数据权限
                string userDataRight = GetUserDataRightForMainVoucher(ApplicationContext.BusinessParameters.UserID, dvManageForm.MenuID, TableAliaseName,
                    VoucherMainTableDefine.TableID, dvManageForm.MainBillTypeID);

                // Conditions typed into the query panel, combined below with the bill-ID list and
                // the data right into one WHERE clause on DIREPAYID.
                string querySQL = DVDataGridStyleUIC.GetQueryCondtion(TableAliaseName);
                
                string strSQL = DVDataGridStyleUIC.DynamicSql(VoucherMainTableDefine, dvManageForm.MainBillTypeID, TableAliaseName,
                    GetQueryWhereForMainDetailVoucher(TableAliaseName, "DIREPAYID", strVoucherBillIDList, userDataRight,
                    querySQL));

                // Both grids are emptied before the fetch, so a query with no result leaves them
                // empty after the message.
                FPMainVoucher.ActiveSheet.RowCount = 0;
                FPDetailVoucher.ActiveSheet.RowCount = 0;
                DataTable mainVoucherData = DVManageService.FindDataBySQL(strSQL);
                if (mainVoucherData.Rows.Count == 0)
                {
                    ShowInformationMsg("没有查询到数据。\r\n\r\n以下几种情况可能导致查询不到数据：\t\t\r\n"
                        + "  1、没有业务数据；\r\n  2、查询条件过于严格；\r\n  3、没有数据权限。");
                    return;
                }

                QueryAndShowVoucher(FPMainVoucher, mainVoucherData);

                // When the menu's default action has Finish 1 and the public option
                // ctrlWithUnitFunc is "1", every voucher with at least one detail row whose budget
                // agency unit has unitfunc '0' or null is dropped from the grid.
                WFActionDesc wfActionDesc = WFService.FindDefaultActionDescByMenuId(dvManageForm.MenuID);
                if (wfActionDesc.Finish == 1 && OptionConfig.ReadPublicOption("ctrlWithUnitFunc") == "1")
                {
                    int colDirePayID = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "DIREPAYID");
                    string strSQLBillGetCount = "";
                    int billID = -1;
                    // Walks backwards so removing row i does not shift the rows still to be
                    // checked; with rows 0 to 2, removing row 2 leaves rows 0 and 1 in place.
                    for (int i = FPMainVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                    {
                        // The DIREPAYID cell text must parse as an integer; it is placed straight
                        // into the count query.
                        billID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[i, colDirePayID].Text);
                        strSQLBillGetCount = string.Format(@"
select count(0) from {0}t_rpdirepaydetail d 
inner join {0}t_dicbaseunit u on d.bdgagency=u.itemid
where d.direpayid = {1} and (u.unitfunc='0' or u.unitfunc is null)", DVManageService.Schema, billID);
                        if (DVManageService.FindIntBySQL(strSQLBillGetCount) > 0)
                        {
                            FPMainVoucher.ActiveSheet.Rows.Remove(i, 1);
                        }
                    }
                } 

                // Totals are computed after the unit filter, so removed rows are not counted; the
                // checked total starts at zero because fresh rows are unchecked.
                dvManageForm.sbState.Panels[1].Text = "合计数：" + GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                dvManageForm.sbState.Panels[2].Text = "选中项合计：0.00元";

                // Each row's bill-gen code is moved into the cell Tag and replaced by its display
                // name; this must run exactly once per row, since a second call would look up the
                // name as if it were a code.
                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    SetBillGenTypeName(i);
                }
                // The first row is made active and its details loaded; setting CurRow to 0 stops
                // SelectionChanged from querying the same row again.
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.Focus();
                    FPMainVoucher.ActiveSheet.SetActiveCell(0, 0);
                    QueryDetailVouchers(0);
                    BussnessForm.CurRow = 0;
                }
            }
            catch (Exception e)
            {
                // Errors are shown to the user and not rethrown, so callers never see a failed
                // query.
                ShowErrorMsg("单据查询出现错误！", e);
            }
            finally
            {
                FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(MainVoucher_CellChanged);
            }
        }

        /// <summary>
        /// 根据指定的行，查询明细数据。
        /// </summary>
        /// <param name="mainVoucherRowIndex">主窗体的行索引</param>
        internal void QueryDetailVouchers(int mainVoucherRowIndex)
        {
            // Picks the detail source by state: stored detail in View, detail rebuilt from the
            // group columns in Add, and nothing in Edit, which leaves the detail grid as it was.
            try
            {
                try
                {
                    dvManageForm.Cursor = Cursors.WaitCursor;

                    switch (EditState)
                    {
                        case EditState.View:
                            QueryDetailVouchersInViewState(mainVoucherRowIndex);
                            break;
                        case EditState.Add:
                            QueryDetailVouchersInAddState(mainVoucherRowIndex);
                            break;
                        case EditState.Edit:
                            break;
                    }
                }
                catch (Exception e)
                {
                    // The row index is attached to the exception before it is rethrown, so the
                    // caller's error message can show which row failed.
                    AddExceptionData(this, e, "mainVoucherRowIndex", mainVoucherRowIndex);
                    throw e;
                }
            }
            finally
            {
                dvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 取得所有记录的合计。
        /// </summary>
        /// <returns>记录合计</returns>
        public decimal GetSumAmt()
        {
            // Adds up the AMT text of every main row, skipping blanks, then scales by MoneyUnits;
            // rows 1.5 and 2.5 with MoneyUnits 10000 give 40000. A non-numeric AMT text makes
            // Convert throw.
            decimal sumAmt = 0;
            int amtCol = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "AMT");
            for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (!string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i, amtCol].Text))
                    sumAmt += Convert.ToDecimal(FPMainVoucher.ActiveSheet.Cells[i, amtCol].Text);
            }
            return sumAmt * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits);
        }

        /// <summary>
        /// 取得被选择的所有记录的合计。
        /// </summary>
        /// <returns>记录合计</returns>
        public decimal GetSelectedSumAmt()
        {
            decimal sumAmt = 0;
            int amtCol = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "AMT");
            for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                // A row counts only when its column-0 value is the boolean true; null or non-bool
                // values are skipped.
                if (FPMainVoucher.ActiveSheet.Cells[i, 0].Value != null && FPMainVoucher.ActiveSheet.Cells[i, 0].Value is bool &&
                    (bool)FPMainVoucher.ActiveSheet.Cells[i, 0].Value == true && !string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i, amtCol].Text))
                    sumAmt += Convert.ToDecimal(FPMainVoucher.ActiveSheet.Cells[i, amtCol].Text);
            }
            // Uses the same MoneyUnits scaling as GetSumAmt, so the two status panels use the same
            // unit.
            return sumAmt * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits);
        }

        /// <summary>
        /// 选择源单据，生成主单据。
        /// </summary>
        /// <param name="actionDesc"></param>
        public void SelectSourceVoucher(WFActionDesc actionDesc)
        {
            try
            {
                // Runs only outside View; the caller must have switched the state before invoking
                // this.
                if (EditState == EditState.View)
                {
                    ShowInformationMsg(Resource.INFO_PV_61006);
                    return;
                }

                // A data right of "none" clears the cache so the next read queries it again, then
                // ends the add without a prompt.
                if (DataRight == "none")
                {
                    dataRight = "";
                    Cancel(false);
                    return;
                }

                //对业务数据(源单据)进行处理
                System.Data.DataTable sumData = null;
                string groupCol = null;
                // A fresh list for each selection; the dialog fills it through ref together with
                // the grouped data and the detail base query.
                bussnessMainVoucherSumColumnInfos = new SortedList<string, ColumnInfo>();

                //选择源单据
                DialogResult result = SelectSourceVoucherUIC.SelectSourceVoucher(DataRight, ref sumData, ref groupCol,
                    ref bussnessMainVoucherSumColumnInfos);
                if (result == DialogResult.Cancel)
                {
                    Cancel(false);
                    return;
                }

                //手工增加零余额账户直接支付单 
                if (SelectSourceVoucherUIC.DVSourceSumBaseUIC.BillGenType == "0")
                {
                    this.FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(MainVoucher_CellChanged);
                    AddMenualData(actionDesc);
                    this.FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(MainVoucher_CellChanged);
                    return;
                }

                this.FPMainVoucher.ActiveSheet.CellChanged -= new SheetViewEventHandler(MainVoucher_CellChanged);

                // groupCol is kept in the grid's Tag because GetSQLOfDetailVoucherInAddState reads
                // it as the base detail query; it must be set before AppendNewSumData queries
                // details.
                FPMainVoucher.Tag = groupCol;
                AppendNewSumData(sumData, actionDesc);
                // Defaults the pay date first, then fills the payer bank columns; both act only on
                // rows carrying the action-ID marker.
                setDirePaydate();
                SetDireBankCol();
                this.FPMainVoucher.ActiveSheet.CellChanged += new SheetViewEventHandler(MainVoucher_CellChanged); 
            }
            catch (Exception e)
            {
                // Any failure during selection or appending is shown and not rethrown.
                ShowErrorMsg(Resource.ERROR_PV_61009, e);
            }
        }

        /// <summary>
        /// 取消操作（在操作时，可能会弹出询问确认的信息框）。
        /// </summary>
        public void Cancel()
        {
           
            try
            {
                // The parameterless form always asks for confirmation before discarding an add or
                // edit.
                Cancel(true);
            }
            catch (Exception e)
            {
                ShowErrorMsg(Resource.ERROR_PV_61001, e);
            }
        }

        /// <summary>
        /// 取消操作（在操作时，可能会弹出询问确认的信息框）。
        /// </summary>
        public void Cancel(bool showMsg)
        {
            try
            {
                // With showMsg true, only an OK answer discards; in View there is nothing to
                // cancel.
                switch (EditState)
                {
                    case EditState.Add:
                        if (showMsg)
                        {
                            if (ShowQuestionMsg(Resource.INFO_PV_61001) == DialogResult.OK)
                                CancelAddData();
                        }
                        else
                        {
                            CancelAddData();
                        }
                        break;
                    case EditState.Edit:
                        if (showMsg)
                        {
                            if (ShowQuestionMsg(Resource.INFO_PV_61002) == DialogResult.OK)
                                CancelEditData();
                        }
                        else
                        {
                            CancelEditData();
                        }
                        break;
                    case EditState.View:
                        break;
                }
            }
            catch (Exception e)
            {
                ShowErrorMsg(Resource.ERROR_PV_61001, e);
            }
           
        }

        /// <summary>
        /// Finds the workflow action ID of the rows being saved and raises that action on the form;
        /// in View it only shows a message.
        /// </summary>
        public override void Save(BaseForm form, FpSpread fpMainVoucher, int curRow, string errMsg)
        {
            try
            {
                if (EditState == EditState.View)
                {
                    ShowInformationMsg(Resource.INFO_RP_10003);
                    return;
                }
                string actionDescIDString = "";

                if (EditState==EditState.Add)
                {
                    // Every added row carries the same action ID in its ID-cell Tag, so the first
                    // non-empty one is enough.
                    for (int i = 0; i < fpMainVoucher.ActiveSheet.RowCount; i++)
                    {
                        if (fpMainVoucher.ActiveSheet.Cells[i, DirePayIDColIndex.Value].Tag != null)
                        {
                            if (!string.IsNullOrEmpty(fpMainVoucher.ActiveSheet.Cells[i, DirePayIDColIndex.Value].Tag.ToString()))
                            {
                                actionDescIDString = fpMainVoucher.ActiveSheet.Cells[i, DirePayIDColIndex.Value].Tag.ToString();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // In Edit the ID is read from the row given as curRow; a null Tag there
                    // throws, and the error is shown with errMsg.
                    actionDescIDString = fpMainVoucher.ActiveSheet.Cells[curRow, DirePayIDColIndex.Value].Tag.ToString();
                }
                if (!string.IsNullOrEmpty(actionDescIDString))
                {
                    // The action ID is converted to an integer and raised as a workflow action for
                    // this menu and user; the total is then refreshed.
                    form.RaiseInvokeWorkflowAction(form, form.MenuID, ApplicationContext.BusinessParameters.UserID,
                        Convert.ToInt32(actionDescIDString));
                    dvManageForm.sbState.Panels[1].Text = "合计数:" + GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
                }
                else
                {
                    // An empty ID means no row carried the marker, so the workflow action is not
                    // raised.
                    ShowErrorMsg("保存方法没有取得动作定义流水号，因此不能继续。\r\n\r\n要解决该问题，请与开发人员联系。");
                }
            }
            catch (Exception e)
            {
                ShowErrorMsg(errMsg, e);
            }
        }
        #endregion

        #region 私有方法定义

       

        /// <summary>
        /// 增加数据行。
        /// </summary>
        /// <param name="actionDesc">动作描述类对象</param>
        private void AddMenualData(WFActionDesc actionDesc)
        {
            // Appends one editable row for the manual path, fills it from the group grid, marks it
            // as new and stars its header.
            try
            {
                //添加数据行
                int rowNo = FPMainVoucher.ActiveSheet.RowCount;
                // The post-increment returns the old count, so on an empty grid rowNo stays 0;
                // otherwise a row is inserted at index RowCount, for example at 5 after rows 0 to
                // 4.
                if (rowNo <= 0)
                    rowNo = FPMainVoucher.ActiveSheet.Rows.Count++;
                else
                    FPMainVoucher.ActiveSheet.Rows.Add(rowNo, 1);
                FPMainVoucher.ActiveSheet.Rows[rowNo].VerticalAlignment = CellVerticalAlignment.Center;
                dvManageForm.CurRow = rowNo;
                FPMainVoucher.Focus();
                FPMainVoucher.ActiveSheet.SetActiveCell(rowNo, 0);
                // The detail grid is cleared because the manual row has no detail yet.
                DVDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);

                //重置主窗体
                ResetMainVoucher(DVDataGridStyleUIC, FPMainVoucher, SelectSourceVoucherUIC.DVSelectSourceVoucherForm.groupVoucherDataGrid,
                    rowNo, SelectSourceVoucherUIC.GroupCount);

                // Every column of the new row is made editable; the next lines lock the bill-gen
                // and action-ID columns again.
                for (int i = 0; i < FPMainVoucher.ActiveSheet.ColumnCount; i++)
                {
                    DVDataGridStyleUIC.SetCellReadOnly(FPMainVoucher, rowNo, i, false);
                }

                // The bill-gen code "2" is written, locked and then turned into its display name,
                // with "2" kept in the Tag; SelectionChanged skips the detail query for rows whose
                // Tag is "2".
                FPMainVoucher.ActiveSheet.Cells[rowNo, BillGenTypeColIndex.Value].Text = "2";
                FPMainVoucher.ActiveSheet.Cells[rowNo, BillGenTypeColIndex.Value].Locked = true;
                SetBillGenTypeName(rowNo);

                // The action ID in the ID-cell Tag is the marker Save, CancelAddData,
                // setDirePaydate and SetDireBankCol use to recognise new rows; column 0 shows it
                // and is locked.
                FPMainVoucher.ActiveSheet.Cells[rowNo, DirePayIDColIndex.Value].Tag = actionDesc.ActionDescID.ToString();
                FPMainVoucher.ActiveSheet.Cells[rowNo, 0].Text = actionDesc.ActionDescID.ToString();
                FPMainVoucher.ActiveSheet.Cells[rowNo, 0].Locked = true;

                // The original header text is kept in the Tag so CancelEditData can restore it
                // after the "*" is shown.
                FPMainVoucher.ActiveSheet.RowHeader.Cells[rowNo, 0].Tag =
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[rowNo, 0].Text;
                FPMainVoucher.ActiveSheet.RowHeader.Cells[rowNo, 0].Text = "*";
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据查询出来的数据，显示在明细窗体中
        /// </summary>
        /// <param name="detailData">明细数据</param>
        private void ShowDetailVoucherData(System.Data.DataTable detailData)
        {
            // Fills the detail grid from a DataTable by matching grid columns to data columns;
            // with no rows it returns at once and leaves the current detail rows in place.
            try
            {
                //没有查询到任何数据，直接返回.
                if (detailData.Rows.Count == 0)
                    return;

                //数据处理
                FPDetailVoucher.ActiveSheet.RowCount = 0;
                ColumnInfo columnInfo;
                int[,] index = null;
                // For each grid column, index[j,0] is the data column for the cell text and
                // index[j,1] the data column for the Tag, with -1 meaning none; column 0 is not
                // mapped.
                index = new int[FPDetailVoucher.ActiveSheet.ColumnCount, 2];

                for (int j = 1; j < FPDetailVoucher.ActiveSheet.ColumnCount; j++)
                {
                    columnInfo = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, j].Tag;
                    if (columnInfo != null)
                    {
                        if (columnInfo.DicColumn != null) //系统限定的业务栏目
                        {
                            // A column without a source element, or with CodeFormat "####", reads
                            // one data column named after the column code; otherwise ColumnCode
                            // plus "_1" feeds the text and plus "_2" feeds the Tag, so ABC maps to
                            // ABC_1 and ABC_2.
                            if (string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement) ||
                                columnInfo.DicColumn.CodeFormat == "####") //编码+名称组合方式
                            {
                                index[j, 0] = detailData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode);
                                index[j, 1] = -1;
                            }
                            else //单位编码和单位名称
                            {
                                index[j, 0] = detailData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_1");
                                index[j, 1] = detailData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_2");
                            }
                        }
                        else
                        {
                            // Columns with no DicColumn read the field named by the detail
                            // configuration's FColCode.
                            index[j, 0] = detailData.Columns.IndexOf(columnInfo.VmDetailCfg.FColCode);
                            index[j, 1] = -1;
                        }
                    }
                    else
                    {
                        index[j, 0] = -1;
                        index[j, 1] = -1;
                    }
                }

                {
                    // One grid row is appended per data row; a missing data column leaves the cell
                    // blank, and the text "[]" is not written.
                    for (int i = 0; i < detailData.Rows.Count; i++)
                    {
                        FPDetailVoucher.ActiveSheet.Rows.Count++;
                        int rowNo = FPDetailVoucher.ActiveSheet.RowCount - 1;
                        for (int j = 1; j < FPDetailVoucher.ActiveSheet.ColumnCount; j++)
                        {
                            //此判断是为了搞清楚索引是有效的，且不是处于单据的第一列。
                            if (index[j, 0] != -1)
                            {
                                string strText = detailData.Rows[i][index[j, 0]].ToString();
                                if (strText != "[]")
                                {
                                    FPDetailVoucher.ActiveSheet.Cells[rowNo, j].Text =
                                        detailData.Rows[i][index[j, 0]].ToString();
                                }
                            }
                            //此判断是为了搞清楚索引是有效的，且不是处于单据的第一列。
                            if (index[j, 1] != -1)
                                FPDetailVoucher.ActiveSheet.Cells[rowNo, j].Tag = detailData.Rows[i][index[j, 1]];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 在主单据是增加状态时，查询对应的明细数据，显示在明细窗体中。
        /// </summary>
        /// <param name="mainVoucherRowIndex">主单据的行索引</param>
        private void QueryDetailVouchersInAddState(int mainVoucherRowIndex)
        {
            // Builds the detail query for a not-yet-saved row from its group values, fetches it
            // and shows it with ShowDetailVoucherData.
            try
            {
                try
                {
                    string strSQL = GetSQLOfDetailVoucherInAddState(mainVoucherRowIndex);

                    System.Data.DataTable detailData = DVManageService.FindDataBySQL(strSQL);

                    ShowDetailVoucherData(detailData);
                }
                catch (Exception e)
                {
                    AddExceptionData(this, e, "mainVoucherRowIndex", mainVoucherRowIndex);
                    throw e;
                }
            }
            finally
            {
                dvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 取得查询详细数据库的SQL语句在增加态时
        /// </summary>
        /// <param name="mainVoucherRowIndex">主单据的行索引</param>
        /// <returns>详细数据库的SQL语句</returns>
        private string GetSQLOfDetailVoucherInAddState(int mainVoucherRowIndex)
        {
            // Builds the detail SQL for an unsaved row from the base query kept in the grid's Tag
            // and one condition per group column. The four RECI columns compare as quoted text
            // with commas removed and quotes doubled, or "is null" when empty. The other columns
            // use the cell Tag: the ElementItemID once the row Tag is 1, otherwise Tag.ToString(),
            // or "is null" for DBNull.
            try
            {
                dvManageForm.Cursor = Cursors.WaitCursor;
                string detailQuerySQL = FPMainVoucher.Tag.ToString();
                StringBuilder whereSQL = new StringBuilder();
                int index = -1;
                foreach (string strSQL in bussnessMainVoucherSumColumnInfos.Keys)
                {
                    if (bussnessMainVoucherSumColumnInfos[strSQL].DicColumn.ColumnCode.ToUpper() == "RECINAME" ||
                        bussnessMainVoucherSumColumnInfos[strSQL].DicColumn.ColumnCode.ToUpper() == "RECIACCOUNT" ||
                        bussnessMainVoucherSumColumnInfos[strSQL].DicColumn.ColumnCode.ToUpper() == "RECIBANKNAME" ||
                        bussnessMainVoucherSumColumnInfos[strSQL].DicColumn.ColumnCode.ToUpper() == "RECIBANKNO")
                    {
                        index = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main,
                            bussnessMainVoucherSumColumnInfos[strSQL].DicColumn.ColumnCode);
                        whereSQL.Append(strSQL);
                        if (FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, index].Text.Length == 0)
                            whereSQL.Append(" is null AND ");
                        else
                        {
                            whereSQL.Append("=\'");
                            whereSQL.Append(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, index].Text
                                .Replace(",","").Replace("'", "''"));
                            whereSQL.Append("\' AND ");
                        }                                         
                    }
                    else 
                    {
                        index = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main,
                            bussnessMainVoucherSumColumnInfos[strSQL].DicColumn.ColumnCode);
                        if (FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, index].Tag != DBNull.Value)
                        {
                            whereSQL.Append(strSQL);
                            whereSQL.Append("=");
                            // Row Tag 1 is set by ReQueryOneMainVoucherRowForElementItem after it
                            // swaps raw IDs for ElementItem objects, so the ID must be read from
                            // the object here.
                            if (FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag != null && Convert.ToInt32(FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag) == 1)
                            {
                                //结果算支付方式由对象变为字典值
                                whereSQL.Append(((ElementItem)FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, index].Tag).ElementItemID);
                            }
                            else
                            {
                                whereSQL.Append(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, index].Tag
                                    .ToString());
                            }
                            whereSQL.Append(" AND ");
                        }
                        else
                        {
                            whereSQL.Append(strSQL);
                            whereSQL.Append(" is null AND ");
                        }
                    }
                }
                // Length is read after Insert has run, so the cut removes the final " AND "; keys
                // a.X with Tag 3 and a.RECINAME with text O'K give " WHERE a.X=3 AND
                // a.RECINAME='O''K'" in key order.
                return detailQuerySQL + whereSQL.Insert(0, " WHERE ").Remove(whereSQL.Length - 5, 5).ToString();
            }
            catch (Exception e)
            {
                AddExceptionData(this, e, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw e;
            }
            finally
            {
                dvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 在主单据是查看状态时，查询对应的明细数据，显示在明细窗体中。
        /// </summary>
        /// <param name="mainVoucherRowIndex">主约单据的行索引</param>
        private void QueryDetailVouchersInViewState(int mainVoucherRowIndex)
        {
            // Loads the stored detail of a saved voucher by its integer DIREPAYID and shows it
            // through the base QueryAndShowVoucher.
            try
            {
                try
                {
                    dvManageForm.Cursor = Cursors.WaitCursor;
                    // The DIREPAYID text of the row must parse as an integer; an empty cell makes
                    // Convert throw and the error is rethrown with the row index.
                    int lKey = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex,
                        DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "DIREPAYID")].Text);

                    string whereSQL = string.Format(" WHERE {0}.{1} = {2}", TableAliaseName, "DIREPAYID", lKey);
                    string strSQL = DVDataGridStyleUIC.DynamicSqlDetail(dvManageForm.MainBillTypeID, TableAliaseName,
                        whereSQL);
                    System.Data.DataTable detailData = DVManageService.FindDataBySQL(strSQL);

                    QueryAndShowVoucher(FPDetailVoucher, detailData);
                }
                catch (Exception e)
                {
                    AddExceptionData(this, e, "mainVoucherRowIndex", mainVoucherRowIndex);
                    throw e;
                }
            }
            finally
            {
                dvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 取消主窗体增加的行。
        /// </summary>
        private void CancelAddData()
        {
            // Returns to View first, so the QueryDetailVouchers call below takes the stored-detail
            // path, then removes every row carrying the action-ID marker.
            try
            {
                EditState = EditState.View;
                dvManageForm.sbState.Panels[0].Text = "操作状态：浏览";

                // Walks backwards so removing a marked row does not skip the row after it.
                for (int i = FPMainVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                {
                    if (FPMainVoucher.ActiveSheet.Cells[i, DirePayIDColIndex.Value].Tag != null)
                    {
                        if (!string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i, DirePayIDColIndex.Value].Tag.ToString()))
                        {
                            FPMainVoucher.ActiveSheet.Cells[i, DirePayIDColIndex.Value].Tag = "";
                            FPMainVoucher.ActiveSheet.Cells[i, 0].Text = "";
                            FPMainVoucher.ActiveSheet.Rows.Remove(i, 1);
                        }
                    }
                }

                // After the removal, the detail grid is emptied, and then refilled from the first
                // remaining voucher when one exists.
                FPDetailVoucher.ActiveSheet.RowCount = 0;
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
                    QueryDetailVouchers(0);
                    BussnessForm.CurRow = 0;
                    SetDetailVoucherControlRealonly(true);
                }
                DVDataGridStyleUIC.SetSingleSelect();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 取消主窗体编辑的行。
        /// </summary>
        private void CancelEditData()
        {
            // Discards the edit of the row in CurRow: clears its marker, unlocks column 0 and
            // reloads the row from the database by its DIREPAYID text.
            int curRow = BussnessForm.CurRow;
            EditState = EditState.View;
            dvManageForm.sbState.Panels[0].Text = "操作状态：浏览";
            FPMainVoucher.ActiveSheet.Cells[curRow, DirePayIDColIndex.Value].Tag = "";
            FPMainVoucher.ActiveSheet.Cells[curRow, 0].Text = "";
            FPMainVoucher.ActiveSheet.Cells[curRow, 0].Locked = false;

            string strVoucherBillID = FPMainVoucher.ActiveSheet.Cells[curRow, DirePayIDColIndex.Value].Text;
            string strSQL = DVDataGridStyleUIC.DynamicSql(VoucherMainTableDefine, dvManageForm.MainBillTypeID,
                TableAliaseName,
                string.Format("Where {0}.DIREPAYID={1}", TableAliaseName, strVoucherBillID));
            System.Data.DataTable mainVoucherData = DVManageService.FindDataBySQL(strSQL);
            // The reloaded data overwrites the row, so the bill-gen code is turned into its
            // display name again afterwards.
            ShowStoredMainVoucher(mainVoucherData, curRow);
            SetBillGenTypeName(curRow);

            // Restores the header text saved in the Tag before the "*" was shown.
            FPMainVoucher.ActiveSheet.RowHeader.Cells[curRow, 0].Text =
                FPMainVoucher.ActiveSheet.RowHeader.Cells[curRow, 0].Tag.ToString();
            DVDataGridStyleUIC.SetSingleSelect();

            // Both totals are recomputed because the reloaded row may have a different amount.
            dvManageForm.sbState.Panels[1].Text = "合计数：" + GetSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
            dvManageForm.sbState.Panels[2].Text = "选择项合计：" + GetSelectedSumAmt().ToString("N", CultureInfo.InvariantCulture) + "元";
        }

        /// <summary>
        /// 增加新合计的数据
        /// </summary>
        /// <param name="sumData">合计的数据</param>
        /// <param name="actionDesc">动作描述类</param>
        private void AppendNewSumData(System.Data.DataTable sumData, WFActionDesc actionDesc)
        {
            // Appends one main row per grouped sum row, marks each as new, locks its group
            // columns, resolves its element items and fills DIGEST according to
            // DVVoucherSetting.YTLY. Unlike the detail mapping, only columns with a DicColumn are
            // filled; others stay blank.
            try
            {
                //需要显示在列中的数据列的索引
                ColumnInfo columnInfo;
                int[,] indexOfGroupVoucherData = null;

                // The column map is built only when there are rows; with no rows the loop below
                // does not run and the map stays null.
                if (sumData.Rows.Count > 0)
                {
                    indexOfGroupVoucherData = new int[FPMainVoucher.ActiveSheet.ColumnCount, 2];
                    for (int j = 1; j < FPMainVoucher.ActiveSheet.ColumnCount; j++)
                    {
                        columnInfo = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, j].Tag;
                        if (columnInfo != null)
                        {
                            if (columnInfo.DicColumn != null) //系统限定的业务栏目
                            {
                                if (string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement) ||
                                    columnInfo.DicColumn.CodeFormat == "####") //编码+名称组合方式
                                {
                                    indexOfGroupVoucherData[j, 0] = sumData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode);
                                    indexOfGroupVoucherData[j, 1] = -1;
                                }
                                else //单位编码和单位名称
                                {
                                    indexOfGroupVoucherData[j, 0] = sumData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_1");
                                    indexOfGroupVoucherData[j, 1] = sumData.Columns.IndexOf(columnInfo.DicColumn.ColumnCode + "_2");
                                }
                            }
                            else
                            {
                                indexOfGroupVoucherData[j, 0] = -1;
                                indexOfGroupVoucherData[j, 1] = -1;
                            }
                        }
                        else
                        {
                            indexOfGroupVoucherData[j, 0] = -1;
                            indexOfGroupVoucherData[j, 1] = -1;
                        }
                    }
                }

                string strText = "";
                int rowNo = -1;
                int index = -1;
                
                for (int i = 0; i < sumData.Rows.Count; i++)
                {
                    FPMainVoucher.ActiveSheet.Rows.Count++;
                    rowNo = FPMainVoucher.ActiveSheet.RowCount - 1;
                    for (int j = 1; j < FPMainVoucher.ActiveSheet.ColumnCount; j++)
                    {
                        //此判断是为了搞清楚索引是有效的，且不是处于单据的第一列
                        if (indexOfGroupVoucherData[j, 0] != -1)
                        {
                            strText = sumData.Rows[i][indexOfGroupVoucherData[j, 0]].ToString();
                            if (strText != "[]")
                            {
                                FPMainVoucher.ActiveSheet.Cells[rowNo, j].Text = strText;
                            }
                        }

                        if (indexOfGroupVoucherData[j, 1] != -1)
                        {
                            FPMainVoucher.ActiveSheet.Cells[rowNo, j].Tag = sumData.Rows[i][indexOfGroupVoucherData[j, 1]];
                        }
                    }
                    
                    // Each appended row gets the same action ID marker and the locked ID text in
                    // column 0 that Save and CancelAddData look for.
                    FPMainVoucher.ActiveSheet.Cells[rowNo, DirePayIDColIndex.Value].Tag = actionDesc.ActionDescID.ToString();
                    FPMainVoucher.ActiveSheet.Cells[rowNo, 0].Text = actionDesc.ActionDescID.ToString();
                    FPMainVoucher.ActiveSheet.Cells[rowNo, 0].Locked = true;

                    SetBillGenTypeName(rowNo);
                    // Group columns are locked so the row keeps the values the detail WHERE clause
                    // is built from.
                    foreach (string strSQL in bussnessMainVoucherSumColumnInfos.Keys)
                    {
                        index = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main,
                            bussnessMainVoucherSumColumnInfos[strSQL].DicColumn.ColumnCode);
                        FPMainVoucher.ActiveSheet.Cells[rowNo, index].Locked = true;
                    }

                    FPMainVoucher.ActiveSheet.RowHeader.Cells[rowNo, 0].Tag =
                        FPMainVoucher.ActiveSheet.RowHeader.Cells[rowNo, 0].Text;
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[rowNo, 0].Text = "*";

                    // Swaps raw IDs for ElementItem objects and sets row Tag 1; this must run
                    // before GetSQLOfDetailVoucherInAddState below, which reads ElementItemID once
                    // the row Tag is 1.
                    ReQueryOneMainVoucherRowForElementItem(rowNo);

                    //以下是摘要设定
                    int colDigest = RPDataGridStyleUIC.GetFieldVColNo(VmType.Main, "DIGEST");
                    // A grid without a DIGEST column gets no digest.
                    if (colDigest != -1)
                    {
                        
                        string strDigest = "";
                        string rowSql = "";
                        DataTable dtRow = null;
                        //取所属“项目名称”
                        switch (this.DVVoucherSetting.YTLY)
                        {
                            case YTLY.XMMC:
                                // Without a PROGRAMNAME column in the detail grid the digest is
                                // blank; otherwise the row's detail query is run and the
                                // PROGRAMNAME of the first detail row is used, or blank when there
                                // are none.
                                int projColNO = DVDataGridStyleUIC.GetFieldVColNo(VmType.Detail, "PROGRAMNAME");
                                if (projColNO == -1)
                                {
                                    FPMainVoucher.ActiveSheet.Cells[rowNo, colDigest].Text = "";
                                    continue;
                                }
                                rowSql = GetSQLOfDetailVoucherInAddState(rowNo);
                                dtRow = DVManageService.FindDataBySQL(rowSql);
                                projColNO = dtRow.Columns.IndexOf("PROGRAMNAME");
                                if (projColNO == -1)
                                {
                                    continue;
                                }
                                if (dtRow.Rows.Count > 0)
                                {
                                    strDigest = dtRow.Rows[0][projColNO].ToString();
                                }
                                else
                                {
                                    strDigest = "";
                                }
                                FPMainVoucher.ActiveSheet.Cells[rowNo, colDigest].Text = strDigest;
                                continue;
                            case YTLY.YT:                              
                                // Reuses the row's detail query with its first six characters, the
                                // select keyword, dropped after trimming, and puts approcon of the
                                // detail alias in front, so column 0 of the result is approcon;
                                // "select x.a from t" becomes "select D.approcon,  x.a from t" for
                                // alias D.
                                rowSql = string.Format("select {0}.approcon, {1}", SelectSourceVoucherUIC.DVSourceSumBaseUIC.AliaseNameOfQueryDetailDataSQL, GetSQLOfDetailVoucherInAddState(rowNo).Trim().Substring(6));
                                dtRow = DVManageService.FindDataBySQL(rowSql);
                                if (dtRow.Rows.Count > 0)
                                {
                                    strDigest = dtRow.Rows[0][0].ToString();
                                }
                                else
                                {
                                    strDigest = "";
                                }
                                FPMainVoucher.ActiveSheet.Cells[rowNo, colDigest].Text = strDigest;
                                continue;
                            case YTLY.Custom:
                                // Every row gets the same user-defined text from the settings.
                                FPMainVoucher.ActiveSheet.Cells[rowNo, colDigest].Text = this.DVVoucherSetting.CustomYT;
                                continue;
                            case YTLY.GS:
                                // Fills a DVVoucherModel from every column of the row, sets
                                // BILLGENTYPE from the raw code kept in the bill-gen cell Tag, and
                                // asks FMAcctAbstBO for the digest using format YTGSID, the login
                                // month and the login time.
                                int acctAbstID = this.DVVoucherSetting.YTGSID;
                                FMAcctAbstBO fmAcctAbst = new FMAcctAbstBO();
                                DVVoucherModel voucherModel = new DVVoucherModel();
                                Type voucherType = voucherModel.GetType();
                                if (FPMainVoucher.ActiveSheet.Cells[rowNo, dvManageForm.DVManageUIC.BillGenTypeColIndex.Value].Tag.ToString() != "0")
                                {
                                    ReQueryOneMainVoucherRowForElementItem(rowNo);
                                }
                                for (int j = 1; j < FPMainVoucher.ActiveSheet.ColumnCount; j++)
                                {
                                    GetColumnInfoAndSetProperyOfDTO(voucherModel, voucherType, FPMainVoucher, rowNo, j, 1);
                                }
                                voucherModel.BILLGENTYPE = FPMainVoucher.ActiveSheet.Cells[rowNo, dvManageForm.DVManageUIC.BillGenTypeColIndex.Value].Tag.ToString();
                                strText = "";
                                strDigest = fmAcctAbst.GetAcctAbst(acctAbstID, voucherModel, ApplicationContext.BusinessParameters.UserLoginTime.Month.ToString(), ApplicationContext.BusinessParameters.UserLoginTime.ToString(), ref strText);
                                FPMainVoucher.ActiveSheet.Cells[rowNo, colDigest].Text = strDigest;
                                continue;
                            default:
                                break;
                        }
                        FPMainVoucher.ActiveSheet.Cells[rowNo, colDigest].Text = "";
                    }
                }
                // After appending, the last row becomes active and its detail is loaded in Add
                // state.
                int lastRowIndex = FPMainVoucher.ActiveSheet.RowCount - 1;
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = lastRowIndex;
                    FPMainVoucher.ActiveSheet.ActiveColumnIndex = 0;
                }
                QueryDetailVouchers(FPMainVoucher.ActiveSheet.RowCount - 1);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 设置支付账户及名称。
        /// </summary>
        private void SetDireBankCol()
        {

            // For each row carrying the action-ID marker, fills the payer name, bank name, bank
            // code and account from the zero-balance account chosen in DIREZEROACCOUNT, or blanks
            // them when that cell has no Tag. The Tag must be an ElementItem, since its
            // ElementItemID is passed to FindDVDireBank.
            int colbankID = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "DIREZEROACCOUNT");
            int colpayname = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "PAYNAME");
            int colpaybankname = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "PAYBANKNAME");
            int colpaybankno = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "PAYBANKNO");
            int colpayaccount = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "PAYACCOUNT");
            for (int i = 0; i < FPMainVoucher.ActiveSheet.Rows.Count; i++)
            {
                //只处理正在新增或修改的行
                if (string.IsNullOrEmpty(Convert.ToString(FPMainVoucher.ActiveSheet.Cells[i, DirePayIDColIndex.Value].Tag)))
                    continue;
                if (dvManageForm.fpMainVoucher.ActiveSheet.Cells[i, colbankID].Tag != null)
                {
                    //根据零余额账户ID取值
                    int payID = ((LANDANEX.DC.ElementItem)dvManageForm.fpMainVoucher.ActiveSheet.Cells[i, colbankID].Tag).ElementItemID;
                    RP.Model.DV.DVDireBankModel bank = DVManageService.FindDVDireBank(payID);

                    dvManageForm.fpMainVoucher.ActiveSheet.Cells[i, colpayname].Text = bank.DIREDISPNAME;
                    dvManageForm.fpMainVoucher.ActiveSheet.Cells[i, colpaybankname].Text = bank.DIREBANKNAME;
                    dvManageForm.fpMainVoucher.ActiveSheet.Cells[i, colpaybankno].Text = bank.DIREBANKCODE;
                    dvManageForm.fpMainVoucher.ActiveSheet.Cells[i, colpayaccount].Text = bank.DIREACCOUNT;
                }
                else
                {
                    dvManageForm.fpMainVoucher.ActiveSheet.Cells[i, colpayname].Text = "";
                    dvManageForm.fpMainVoucher.ActiveSheet.Cells[i, colpaybankname].Text = "";
                    dvManageForm.fpMainVoucher.ActiveSheet.Cells[i, colpaybankno].Text = "";
                    dvManageForm.fpMainVoucher.ActiveSheet.Cells[i, colpayaccount].Text = "";
                }
                // Moving the active cell and ending edit mode on each row makes the grid redraw
                // the new values.
                dvManageForm.fpMainVoucher.ActiveSheet.SetActiveCell(i, colpaybankno);
                DVDataGridStyleUIC.EditModeoff_MainVoucher();//此句是为了重新绘制表格，能够刷出新值
            }
        }

        private void setDirePaydate()
        {
            // Nothing happens when the grid has no PAYDATE column; otherwise each new row gets the
            // PAYDATE default from the grid helper, and saved rows are left alone.
            int colpaydate = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "PAYDATE");
            if (colpaydate >= 0)
            {
                for (int i = 0; i < FPMainVoucher.ActiveSheet.Rows.Count; i++)
                {
                    if (string.IsNullOrEmpty(Convert.ToString(FPMainVoucher.ActiveSheet.Cells[i, DirePayIDColIndex.Value].Tag)))
                        continue;
                    DVDataGridStyleUIC.SetMainVoucherDefaultValue(i,"PAYDATE","PAYDATE","");
                }
            }
        }

        /// <summary>
        /// 设置电子交单生成标志列的单元格内容。
        /// </summary>
        /// <param name="mainVoucherRowIndex">主窗体单据行索引</param>
        private void SetBillGenTypeName(int mainVoucherRowIndex)
        {
            // Moves the stored bill-gen code from the cell text into its Tag and shows the name
            // looked up in BillGenTypeName; text "2" becomes Tag "2" and the name mapped to "2".
            // Reading SelectSourceVoucherUIC here creates the selection helper and form if they do
            // not exist yet.
            try
            {
                string billGenType = FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, BillGenTypeColIndex.Value].Text;
                FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, BillGenTypeColIndex.Value].Tag = billGenType;
                FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, BillGenTypeColIndex.Value].Text =
                    SelectSourceVoucherUIC.DVSourceSumBaseUIC.BillGenTypeName[billGenType];
            }
            catch (Exception e)
            {
                AddExceptionData(this, e, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw e;
            }
        }

        /// <summary>
        /// 重新查询被增加后的主窗体单据行的对象标识的数据，如果数据为对象标识时，
        /// 本函数用于设置单元格的显示（根据单据定义的设置）。
        /// </summary>
        /// <param name="mainVoucherRowIndex">主窗体单据行索引</param>
        internal void ReQueryOneMainVoucherRowForElementItem(int mainVoucherRowIndex)
        {
            // Resolves each visible element column of a row from a raw ID Tag to an ElementItem
            // and formats its text; row Tag 1 marks a row as done, so repeated calls return at
            // once.
            try
            {
                if (FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag != null && FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag != DBNull.Value
                    && Convert.ToInt32(FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag) == 1)
                    return; //已处理过的，则直接返回

                ColumnInfo columnInfo = null;
                ElementItem elementItem = null;
                int elementItemID = 0;
                for (int j = 0; j < FPMainVoucher.ActiveSheet.ColumnCount; j++)
                {
                    columnInfo = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, j].Tag;
                    // A column is resolved only if it is shown (width above 0, InputStyle not 3),
                    // has a source element, and its cell Tag holds a value; the Tag must convert
                    // to an integer ID.
                    if (columnInfo != null && columnInfo.VmMainShow.ShowWidth > 0 &&
                        columnInfo.VmMainShow.InputStyle != 3 && columnInfo.DicColumn != null && //3：不可见
                        !string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement) &&
                        FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, j].Tag != null &&
                        FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, j].Tag != DBNull.Value)
                    {
                        elementItemID =
                            Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, j].Tag);
                        elementItem = DCService.GetSingleElementItem(columnInfo.DicColumn.SourceElement, elementItemID);

                        //为了PickupData方法中，根据该Tag做出是否弹出对象查询窗体的判断，故而需要调用PickupData方法
                        FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, j].Tag = elementItem; //in function:[PickupData]
                        // ShowStyle 1 shows the code, 2 the name, and 3 "[code]name", for example
                        // "[101]Office" when both parts are present and blank otherwise; any other
                        // style leaves the text unchanged.
                        switch (columnInfo.VmMainShow.ShowStyle)
                        {
                            case 1: //只显示编码
                                FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, j].Text =
                                    elementItem.ElementItemCode;
                                break;
                            case 2: //只显示名称
                                FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, j].Text =
                                    elementItem.ElemnetItemName;
                                break;
                            case 3: //编码和名称
                                if (!string.IsNullOrEmpty(elementItem.ElemnetItemName) &&
                                    !string.IsNullOrEmpty(elementItem.ElementItemCode))
                                {
                                    FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, j].Text =
                                        string.Format("[{0}]{1}",
                                            elementItem.ElementItemCode, elementItem.ElemnetItemName);
                                }
                                else
                                {
                                    FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, j].Text = "";
                                }
                                break;
                        }
                    } //if (columnInfo !=
                } //for (int j = 0;

                // Set even when no column was resolved, so the row is never processed twice.
                FPMainVoucher.ActiveSheet.Rows[mainVoucherRowIndex].Tag = 1; //标识已处理过
            }
            catch (Exception e)
            {
                AddExceptionData(this, e, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw e;
            }
        }

        /// <summary>
        /// 根据选中的表格的值，另存为Excel文件。
        /// </summary>
        private void SaveExcelFile()
        {
            try
            {
                
                // An empty grid stops the export with a message before any file dialog opens.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    MessageBox.Show("无主单数据！","提示");
                    return;
                }
                DialogResult dialogResult = dvManageForm.saveFileDialogExel.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    string strFileName = dvManageForm.saveFileDialogExel.FileName;
                    // Only the rows the filter leaves visible are written to the Excel file.
                    FPMainVoucher.SaveExcel(strFileName, FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);
                }
            }
            catch (Exception e)
            {
                // The failure is rethrown with its message appended; utmMain_ToolClick then shows
                // it.
                throw new Exception("另存为Excel文件出错！" + e.Message);
            }
        }
        #endregion

        #region 事件定义

        /// <summary>
        /// 工具栏上的参照按钮选择后事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utmMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                this.dvManageForm.Cursor = Cursors.WaitCursor;

                // Only these three keys are handled here; other tools are ignored by this handler.
                switch (e.Tool.Key)
                {
                    
                    case "SaveExcel":
                        SaveExcelFile();
                        break;
                    case "帮助":
                        dvManageForm.ShowHelp();
                        break;
                    case "关闭":
                        dvManageForm.Close();
                        break;

                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(ex.Message);
            }
            finally
            {
                this.dvManageForm.Cursor = Cursors.Default;
            }
        }

        private void optVoucherQueryType_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Outside View the query type cannot change: a message is shown and the undo radio
                // is forced back on. In View both grids are cleared, so the user must query again.
                if (EditState != EditState.View)
                {
                    ShowInformationMsg(string.Format(Resource.INFO_PV_61005, VoucherDefineInfo.VoucherName));
                    dvManageForm.optUndoVoucher.Checked = true;
                }
                else
                {
                    dvManageForm.Cursor = Cursors.WaitCursor;
                    DVDataGridStyleUIC.ClearActiveSheetRow(FPMainVoucher);
                    DVDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61003, ex);
            }
            finally
            {
                dvManageForm.Cursor = Cursors.Default;
            }
        }

        private void PlanManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try 
	        {	        
                string strConfirmMsg = "";
                // During Add or Edit the user confirms closing, and a Cancel answer keeps the form
                // open; in View, or after an error, the form closes.
                switch (EditState)
                {
                    case EditState.Add:
                        strConfirmMsg = string.Format(Resource.INFO_PV_61003, VoucherDefineInfo.VoucherName);
                        e.Cancel = (ShowQuestionMsg(strConfirmMsg) == DialogResult.Cancel);
                        break;
                    case EditState.Edit:
                        strConfirmMsg = string.Format(Resource.INFO_PV_61004, VoucherDefineInfo.VoucherName);
                        e.Cancel = (ShowQuestionMsg(strConfirmMsg) == DialogResult.Cancel);
                        break;
                    case EditState.View:
                        e.Cancel = false;
                        return;
                }
	        }
	        catch (Exception ex)
	        {
                ShowErrorMsg(Resource.ERROR_PV_61005, ex);
                e.Cancel = false;
	        }
        }

        protected override void VoucherPrintManage_SetSpecialValues(SetSpecialValuesArgs e, VoucherPrint vp)
        {
            try
            {
                // Supplies the print date for the DATPRINTDATE item on the printed voucher.
                e.CtrlValues.Add("DATPRINTDATE", PrintDatetime);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("设置要特殊显示的凭证信息项（如打印日期）时出现错误！", ex);
            }
        }

        internal void MainVoucher_CellChanged(object sender, SheetViewEventArgs e)
        {
            try
            {
                dvManageForm.Cursor = Cursors.WaitCursor;
                int colbankID = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "DIREZEROACCOUNT");
                // Only a change in the DIREZEROACCOUNT column triggers the refresh, and that
                // refresh rewrites the bank columns of every new row, not only the changed one.
                if (e.Column == colbankID)
                {
                    SetDireBankCol();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("表格单击事件出现错误！", ex);
            }
            finally
            {
                dvManageForm.Cursor = Cursors.Default;
            }
        }

        private void FPMainVoucher_CellClick(object sender, CellClickEventArgs e)
        {
            try
            {
                //主窗体的列索引，从0继续排列
                int amtIndex = DVDataGridStyleUIC.GetFieldVColNo(VmType.Main, "AMT");
                if (e.Column == 0 && FPMainVoucher.ActiveSheet.Columns[0].CellType is CheckBoxCellType &&
                    FPMainVoucher.ActiveSheet.RowCount > 0 && EditState == EditState.View)
                {
                    string strSum = dvManageForm.sbState.Panels[2].Text.Trim();
                    // Strips the six-character label and, below, the trailing unit character;
                    // "选中项合计：1,200.00元" gives 1,200.00, and then AMT times MoneyUnits is added or
                    // subtracted.
                    string strNumSum = strSum.Remove(0, 6);
                    decimal amt = Convert.ToDecimal(FPMainVoucher.ActiveSheet.Cells[e.Row, amtIndex].Text);

                    // A null value counts as unchecked and becomes checked; a bool is flipped; any
                    // other value becomes false without changing the total.
                    if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value == null)
                    {
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = true;
                        dvManageForm.sbState.Panels[2].Text = "选中项合计：" + (Convert.ToDecimal(strNumSum.Remove(strNumSum.Length - 1, 1)) + amt * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits)).ToString("N", CultureInfo.InvariantCulture) + "元";
                    }
                    else if (FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value is bool)
                    {
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = !(Boolean)FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value;
                        if ((Boolean)FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value)
                        {
                            dvManageForm.sbState.Panels[2].Text = "选中项合计：" + (Convert.ToDecimal(strNumSum.Remove(strNumSum.Length - 1, 1)) + amt * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits)).ToString("N", CultureInfo.InvariantCulture) + "元";
                        }
                        else
                        {
                            dvManageForm.sbState.Panels[2].Text = "选中项合计：" + (Convert.ToDecimal(strNumSum.Remove(strNumSum.Length - 1, 1)) - amt * Convert.ToInt32(ApplicationContext.BusinessParameters.MoneyUnits)).ToString("N", CultureInfo.InvariantCulture) + "元";
                        }
                    }
                    else
                        FPMainVoucher.ActiveSheet.Cells[e.Row, 0].Value = false;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("设置计划的钩选状态时出现错误", ex);
            }
            finally
            {
                dvManageForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 主窗体的选择事件
        /// </summary>
        private void FPMainVoucher_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //如果记录数量为0，那么直接返回
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                    return;
                
                //判断是否焦点移动，防止重复的查询所属的明细值
                if (BussnessForm.CurRow != e.Range.Row && EditState == EditState.View)
                {
                    // Rows whose bill-gen Tag is "2" get an empty detail grid, and CurRow is not
                    // updated for them.
                    if (FPMainVoucher.ActiveSheet.Cells[e.Range.Row, BillGenTypeColIndex.Value].Tag.ToString() == "2")
                    {
                        FPDetailVoucher.ActiveSheet.RowCount = 0;
                        return;
                    }

                    QueryDetailVouchers(e.Range.Row);
                    BussnessForm.CurRow = e.Range.Row;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg(Resource.ERROR_PV_61002, ex);
            }
        }

        #endregion
    }
}
