/*
 * Base controller for a voucher query (browse) screen. The constructor shows and sets up the
 * filter controls, builds the grid style manager and the print manager, and wires the status,
 * user, row-selection and form-closed handlers. QueryMainVoucher combines workflow status, date
 * range, user, data-rights and grid filter conditions into one SQL statement, fills the main grid
 * and loads the details of its first row; later row changes reload the details through
 * FPMainVoucher_SelectionChanged. Preview and Print send the active row's key to the print
 * manager, and can choose between two templates using a per-unit flag read from the database.
 * Subclasses supply RPManageService, MainVoucherIDColName, KeyColIndex and PrintOrderColumn, which
 * these paths depend on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using LANDANEX.Framework;
using LANDANEX.PT.UI;
using LANDANEX.PT.UIControl;
using LANDANEX.Framework.DTO;
using FarPoint.Win.Spread;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.RP.BLL;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using System.Data;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using LANDANEX.RP.Model;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib;

namespace LANDANEX.RP.UI.BasicUIC
{
    /// <summary>
    /// 查询（浏览）功能的基类。
    /// <para>本基类：主要记录一个单据类型的查询界面以及相关的属性及方法。</para>
    /// <para>子类必须通过派生本类实现一个单据（业务类型）的查询（浏览）功能。</para>
    /// </summary>
    public class RPQueryBaseUIC : RPBaseUIC
    {
        /// <summary>
        /// Set once in the constructor; every handler below reads its filter controls and grids
        /// through this form.
        /// </summary>
        private RPDetailRootForm mQueryForm;

        /// <summary>
        /// 获取 查询窗口。
        /// </summary>
        internal RPDetailRootForm QueryForm
        {
            get { return mQueryForm; }
        }
        /// <summary>
        /// 管理主、子单据表格的样式。
        /// </summary>
        internal RPManageDataGridStyleUIC QueryDataGridStyleUIC
        {
            // Wraps the base class's RPDataGridStyleUIC, so it shares one style manager with the
            // base. It supplies column positions, filter conditions and the dynamic SQL for both
            // grids.
            get { return this.RPDataGridStyleUIC; }
            set { this.RPDataGridStyleUIC = value; }
        }

        /// <summary>
        /// 获取 节点查询业务类
        /// </summary>
        internal virtual IRPManageService RPManageService
        {
            // The base returns null. QueryMainVoucher and QueryDetailVouchers call FindDataBySQL
            // on this, so a subclass must return a service before querying.
            get { return null; }
        }

        /// <summary>
        /// 主索引字段
        /// </summary>
        internal virtual string MainVoucherIDColName
        {
            // Used both to find the main ID column in the grid and as the column name in the
            // detail WHERE clause, so a subclass must return a real column name.
            get { return ""; }
        }


        private VoucherPrintManage mVoucherPrintManage;
        /// <summary>
        /// 获取 凭证打印管理器。
        /// </summary>
        protected VoucherPrintManage VoucherPrintManage
        {
            get { return mVoucherPrintManage; }
            set { mVoucherPrintManage = value; }
        }

        /// <summary>
        /// Written only by Preview and Print, after the print dialog returns OK, from the date
        /// chosen there.
        /// </summary>
        private DateTime mPrintDatetime;
        /// <summary>
        /// 获取 打印日期，由（打印功能中的）选择打印对话框设置。
        /// </summary>
        protected DateTime PrintDatetime
        {
            get { return mPrintDatetime; }
            set { mPrintDatetime = value; }
        }

        /// <summary>
        /// 获取 当前一维列表对象中主键列的序号（从0开始）。
        /// </summary>
        protected virtual int? KeyColIndex
        {
            // Preview and Print read .Value, so an override must return a non-null column index
            // into the main grid.
            get { throw new NotImplementedException("子类必须重写属性 KeyColIndex ！"); }
        }

        /// <summary>
        /// 打印时，主单据排序的列名：如果为null，按KeyColIndex的列排序，
        /// 如果不为null，则先按PrintOrderColumn列排序，再按KeyColIndex的列排序
        /// </summary>
        protected virtual string PrintOrderColumn
        {
            get
            {
                // Passed unchanged to the print manager on every preview and print call, so an
                // override is needed even when it returns null.
                throw new NotImplementedException("子类必须重写属性 PrintOrderColumn ！");
            }
        }

        /// <summary>
        /// 构建一个RPQueryBaseUIC对象。
        /// </summary>
        /// <param name="queryForm">界面。</param>
        /// <param name="mainVoucher">主单据表格。</param>
        /// <param name="detailVoucher">子单据表格。</param>
        public RPQueryBaseUIC(RPDetailRootForm queryForm, FpSpread mainVoucher, FpSpread detailVoucher)
            : base(queryForm, mainVoucher, detailVoucher)
        {
            // The form must be stored first, because every step below goes through mQueryForm.
            mQueryForm = queryForm;

            mQueryForm.pnlQueryStateType.Visible = true;
            // The done/undo option buttons stay hidden, but their Checked values, set from the
            // status dialog, still steer QueryMainVoucher.
            mQueryForm.optDoneVoucher.Visible = false;
            mQueryForm.optUndoVoucher.Visible = false;
            mQueryForm.lblSelectVoucherState.Visible = true;
            mQueryForm.label1.Visible = true;
            mQueryForm.label2.Visible = true;
            mQueryForm.label3.Visible = true;
            this.mQueryForm.txtStatus.Visible = true;
            this.mQueryForm.txtStatus.ReadOnly = true;
            this.mQueryForm.txtStatus.BackColor = SystemColors.Window;
            // The status and user boxes are read-only and can only be filled through their editor
            // buttons, which open selection dialogs.
            this.mQueryForm.txtStatus.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtStatus_EditorButtonClick);
            this.mQueryForm.startdateText.Visible = true;
            // Formatting today as yyyy-MM-01 and parsing it back gives day 1 of the current month
            // at midnight. For example, on the 17th the range starts on the 1st of that month and
            // ends at the current date and time.
            this.mQueryForm.startdateText.DateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
            this.mQueryForm.enddateText.DateTime = DateTime.Now;
            this.mQueryForm.enddateText.Visible = true;
            this.mQueryForm.txtUser.Visible = true;
            this.mQueryForm.txtUser.ReadOnly = true;
            this.mQueryForm.txtUser.BackColor = SystemColors.Window;
            this.mQueryForm.txtUser.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtUser_EditorButtonClick);
            
            // The style manager is created here because the SetSingleSelect call below and every
            // later query use it. It is built from both grids, the query layout panel, the main
            // table ID, the bill type and the menu.
            QueryDataGridStyleUIC = new RPManageDataGridStyleUIC(FPMainVoucher, FPDetailVoucher, mQueryForm.tlpQuery, VoucherMainTableDefine.TableID, mQueryForm.MainBillTypeID, mQueryForm.MenuID);
            QueryDataGridStyleUIC.SetSingleSelect();

            mQueryForm.gbDetailRange.Text = VoucherDefineInfo.VoucherCaption + "明细";
            // The window title is the voucher name followed by the caption of the menu item looked
            // up by MenuID.
            mQueryForm.Text = VoucherDefineInfo.VoucherName + "-" + this.DCService.GetSingleElementItem("MENU", mQueryForm.MenuID).ElemnetItemName;
            mQueryForm.sbState.Panels[0].Text = "操作状态：" + "浏览" ;
            ////添加事件
            mainVoucher.SelectionChanged += new SelectionChangedEventHandler(FPMainVoucher_SelectionChanged);

            // The print manager is built from the form and the voucher definitions. Its
            // SetSpecialValues event is routed to the virtual hook below so that subclasses can
            // fill template-specific values.
            this.VoucherPrintManage = new VoucherPrintManage(BussnessForm, this.VoucherDefineInfo, this.VoucherMainTableDefine);
            this.VoucherPrintManage.SetSpecialValues += new SetSpecialValuesEventHandle(this.VoucherPrintManage_SetSpecialValues);

            // When the form closes, the print manager's event registrations are released.
            this.BussnessForm.FormClosed += new FormClosedEventHandler(this.BussnessForm_FormClosed);
            
        }
        /// <summary>
        /// 按条件查询数据（主单据）。
        /// </summary>
        public void QueryMainVoucher()
        {
            try
            {
                // The workflow ID found from the menu is shared by the all-bills, date, caller and
                // owner SQL pieces below.
                int wfDescID = WFService.FindWFDescByMenu(mQueryForm.MenuID);
                StringBuilder whereSqlSb = new StringBuilder();

                // Convert.ToInt32 turns a null Tag into 0, as it does the "0" item from the status
                // dialog. Either way every bill of the workflow is the base set; any other status
                // ID selects completed or pending bills for that action.
                if (Convert.ToInt32(mQueryForm.txtStatus.Tag) == 0)
                {
                    whereSqlSb.Append(WFService.FindBillListByWFDescSQL(wfDescID));
                }
                else
                {
                    if (mQueryForm.optDoneVoucher.Checked)
                    {
                        whereSqlSb.Append(WFService.FindCompleteVoucherByActionSQL(Convert.ToInt32(mQueryForm.txtStatus.Tag)));
                    }
                    if (mQueryForm.optUndoVoucher.Checked)
                    {
                        whereSqlSb.Append(WFService.FindVoucherByActionSQL(Convert.ToInt32(mQueryForm.txtStatus.Tag)));
                    }
                }

                // Each further filter is added as an INTERSECT, so a bill must pass all of them.
                // The end date is moved one day forward: an end of the 10th is sent as the 11th in
                // yyyy-MM-dd form, while the start date is sent as chosen.
                whereSqlSb.Append(" INTERSECT " + WFService.FindBillListByDateSQL(wfDescID, mQueryForm.startdateText.DateTime.ToString("yyyy-MM-dd"), mQueryForm.enddateText.DateTime.AddDays(1).ToString("yyyy-MM-dd")));
                // The user filter is skipped for the all-users text or an empty box. When pending
                // bills are shown it filters by caller, otherwise by owner, using the user ID kept
                // in the Tag.
                if (mQueryForm.txtUser.Text != "所有人" && mQueryForm.txtUser.Text != "")
                {
                    if (mQueryForm.optUndoVoucher.Checked)
                    {
                        whereSqlSb.Append(" INTERSECT " + WFService.FindBillListByCallerSQL(wfDescID, Convert.ToInt32(mQueryForm.txtUser.Tag)));
                    }
                    else
                    {
                        whereSqlSb.Append(" INTERSECT " + WFService.FindBillListByOwnerSQL(wfDescID, Convert.ToInt32(mQueryForm.txtUser.Tag)));
                    }
                }

                // Data-rights SQL for the current user, menu, table and bill type, which is merged
                // into the final WHERE with the workflow set and the grid conditions.
                string ownDataAuthoritySql = GetUserDataRightForMainVoucher(LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, mQueryForm.MenuID,
                    TableAliaseName, VoucherMainTableDefine.TableID, mQueryForm.MainBillTypeID);
               
                string dataGridQueryCondition = QueryDataGridStyleUIC.GetQueryCondtion(TableAliaseName);
                //主子单据都没有附件查询条件

                string sqlMain = QueryDataGridStyleUIC.DynamicSql(this.VoucherMainTableDefine, mQueryForm.MainBillTypeID, TableAliaseName, GetQueryWhereForMainDetailVoucher(TableAliaseName, MainVoucherIDColName, whereSqlSb.ToString(), ownDataAuthoritySql, dataGridQueryCondition));
                // Both grids are cleared before running the query, so an empty result or a later
                // exception never leaves rows from the previous query on screen.
                FPMainVoucher.ActiveSheet.RowCount = 0;
                FPDetailVoucher.ActiveSheet.RowCount = 0;

                DataTable dt = RPManageService.FindDataBySQL(sqlMain);

                // With no rows, a message lists likely causes and the method returns with both
                // grids left empty.
                if (dt.Rows.Count == 0)
                {
                    ShowInformationMsg("没有查询到数据。" + "\r\n\r\n" + "以下几种情况可能导致查询不到数据：\t\t" + "\r\n" + "  1、没有业务数据；" + "\r\n" + "  2、查询条件过于严格；" + "\r\n" + "  3、没有数据权限。");
                    return;
                }

                QueryAndShowVoucher(FPMainVoucher, dt);

                // The first row is made active and its details are loaded. CurRow is set to 0 so
                // that a selection event for that same row does not load them again.
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
                    QueryDetailVouchers(0);
                    QueryForm.CurRow = 0;
                }
            }
            catch (Exception err)
            {
                // Failures go back to the caller rather than being shown here.
                throw err;
            }
        }

        /// <summary>
        /// 统计当前行单据金额
        /// </summary>
        /// <returns>当前行单据金额之和</returns>
        public decimal GetSumAmt()
        {
            // The AMT column position comes from the style manager's view-column lookup for grid
            // 1.
            decimal sumAmt = 0;
            int amtColumnNo = QueryDataGridStyleUIC.GetFieldVColNo(1, "AMT");
            for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                // Blank cells are skipped. Non-numeric text would make Convert.ToDecimal throw a
                // FormatException.
                if (string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i, amtColumnNo].Text))
                {
                    continue;
                }

                sumAmt += Convert.ToDecimal(FPMainVoucher.ActiveSheet.Cells[i, amtColumnNo].Text);
            }
            // The sum covers every row of the main grid, not only the active one, and is then
            // multiplied by the MoneyUnits parameter as an integer. For example, cells 1.5 and 2.5
            // with MoneyUnits 10000 give 4 × 10000 = 40000.
            return sumAmt * (decimal)Convert.ToInt32(LANDANEX.Framework.ApplicationContext.BusinessParameters.MoneyUnits);
        }
        /// <summary>
        /// 预览。
        /// </summary>
        public virtual void Preview(bool ecdemic)
        {
            try
            {
                // Preview requires at least one main row and the browse state; otherwise a message
                // is shown and nothing is previewed.
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    this.ShowInformationMsg("没有业务数据。");
                    return;
                }
                if (this.EditState != EditState.Browse)
                {
                    this.ShowInformationMsg("单据尚未保存不能打印预览！");
                    return;
                }
                List<int> keyValueList = new List<int>();
                // Only the active row's key is collected, read as an integer from the KeyColIndex
                // column, so the list holds exactly one key.
                keyValueList.Add(Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[this.FPMainVoucher.ActiveSheet.ActiveRowIndex, this.KeyColIndex.Value].Text));

                if (keyValueList.Count > 0)
                {
                    // The dialog lists this voucher's print definitions and receives the ecdemic
                    // flag. On OK it provides the chosen template, a print date and the
                    // EcdemicUnitChecked choice.
                    RPSelectPrintManagerForm detail = new RPSelectPrintManagerForm(this.VoucherPrintManage.VoucherDefine.VoucherID, this.mVoucherPrintManage.VoucherPrintList, ecdemic);
                    DialogResult result = detail.ShowDialog(this.BussnessForm);
                    if (result == DialogResult.OK)
                    {
                        this.mPrintDatetime = detail.PrintDate;
                        VoucherPrint vp = detail.SelectedVoucherPrint;
                        if (!this.mVoucherPrintManage.CanPrintVoucher(vp.VoucherPrintID))
                        {
                            this.ShowInformationMsg("打印管理器正在初始化，请稍候再执行预览。" + "\r\n\r\n"
                                + "如果打印管理器初始化时间过长，请检查以下说明检查打印机设置：" + "\r\n"
                                + "1、本计算机是否安装了打印机；" + "\r\n"
                                + "2、本计算机如果安装了网络打印机，请确定该网络打印机在线或被设置为非默认打印机。");
                        }
                        if (detail.EcdemicUnitChecked)  //判断如果是市公司员工的单据打印标准格式的预算拨款凭证，如果是会计核算中心的单据打印电汇格式的预算拨款凭证
                        {

                            #region 市公司员工的单据打印标准格式的预算拨款凭证，如果是会计核算中心的单据打印电汇格式的预算拨款凭证

                            int vpidBzgs = -1; int vpidDhgs = -1;
                            // Templates are matched by Para1, compared in upper case. If several
                            // entries share a name, the last one found wins.
                            foreach (VoucherPrint v in mVoucherPrintManage.VoucherPrintList.Values)
                            {
                                if (v.Para1.ToUpper() == "YSBKPZ.TIC")
                                {
                                    vpidBzgs = v.VoucherPrintID; //市公司员工的单据打印
                                }
                                else if (v.Para1.ToUpper() == "YSBKPZ_DH.TIC")
                                {
                                    vpidDhgs = v.VoucherPrintID;//会计核算中心的单据打印
                                }
                            }

                            // Both templates must be configured; if either is missing, a message
                            // is shown and nothing is previewed.
                            if (vpidBzgs == -1)
                            {
                                this.ShowInformationMsg("无法标准格式的打印定义流水号（VoucherPrintID）！" + "\r\n" + "请检查凭证打印配置中，是否对标准格式的预算拨款凭证进行了配置。");
                                return;
                            }

                            if (vpidDhgs == -1)
                            {
                                this.ShowInformationMsg("无法电汇格式的打印定义流水号（VoucherPrintID）！" + "\r\n" + "请检查凭证打印配置中，是否对电汇格式的预算拨款凭证进行了配置。");
                                return;
                            }

                            List<int> keyValueList1 = new List<int>();
                            List<int> keyValueList2 = new List<int>();
                            string sqlBdgagency = ""; int tempInt = 0;

                            // Each key's budget agency is looked up and its isecdemic flag decides
                            // the template. A flag of 0 goes to the first list, any other value to
                            // the second, and a failed lookup counts as 0.
                            for (int i = 0; i < keyValueList.Count; i++)   //根据选中的行的数据打印预览
                            {
                                // The schema prefix is placed in front of both table names, and
                                // the key is inserted into the SQL text as an integer.
                                sqlBdgagency = string.Format("select u.isecdemic from {0}t_dicbaseunit u where u.itemid=(select t.bdgagency from {0}t_rptargpayvoucher t where t.targpayid={1})"
                                    , Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, keyValueList[i]);
                                try
                                {
                                    tempInt = DBAccess.GetInteger(sqlBdgagency);
                                    if (tempInt == 0)
                                    {
                                        keyValueList1.Add(keyValueList[i]);

                                    }
                                    else 
                                    {
                                        keyValueList2.Add(keyValueList[i]);
                                    }
                                }
                                catch
                                {
                                    tempInt = 0;
                                    keyValueList1.Add(keyValueList[i]);
                                }                                
                            }
                            // Each non-empty list is previewed with one call, so keys with
                            // different flags would give two separate previews.
                            if (keyValueList1.Count > 0)
                            {
                                this.mVoucherPrintManage.PreviewVoucherByKeyColumn(vpidBzgs, keyValueList1, this.PrintOrderColumn);  //打印（主单据）
                            }

                            if (keyValueList2.Count > 0)
                            {
                                this.mVoucherPrintManage.PreviewVoucherByKeyColumn(vpidDhgs, keyValueList2, this.PrintOrderColumn);  //打印（主单据）
                            }
                            
                            #endregion
                        }
                        else  // 展示原先的打印预览功能
                        {

                            // Without the unit split, the template chosen in the dialog is used
                            // for all keys.
                            this.mVoucherPrintManage.PreviewVoucherByKeyColumn(vp.VoucherPrintID, keyValueList, this.PrintOrderColumn);
                        }
                    }
                }
                else
                {
                    this.ShowInformationMsg("请选择要预览的数据。");
                }
            }
            catch (Exception err)
            {
                this.ShowErrorMsg("预览时出现错误！", err);
            }
        }
        /// <summary>
        /// 打印。
        /// </summary>
        public virtual void Print(bool ecdemic)
        {
            try
            {
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    this.ShowInformationMsg("没有业务数据。");
                    return;
                }
                if (this.EditState != EditState.Browse)
                {
                    this.ShowInformationMsg("单据尚未保存不能打印！");
                    return;
                }
                List<int> keyValueList = new List<int>();
                // As in Preview, only the active row's key is printed.
                keyValueList.Add(Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[this.FPMainVoucher.ActiveSheet.ActiveRowIndex, this.KeyColIndex.Value].Text));

                if (keyValueList.Count > 0)
                {
                    RPSelectPrintManagerForm detail = new RPSelectPrintManagerForm(this.VoucherPrintManage.VoucherDefine.VoucherID, this.mVoucherPrintManage.VoucherPrintList, ecdemic);
                    DialogResult result = detail.ShowDialog(this.BussnessForm);
                    if (result == DialogResult.OK)
                    {
                        this.mPrintDatetime = detail.PrintDate;
                        VoucherPrint vp = detail.SelectedVoucherPrint;
                        if (!this.mVoucherPrintManage.CanPrintVoucher(vp.VoucherPrintID))
                        {
                            this.ShowInformationMsg("打印管理器正在初始化，请稍候再执行打印。" + "\r\n\r\n"
                                + "如果打印管理器初始化时间过长，请检查以下说明检查打印机设置：" + "\r\n"
                                + "1、本计算机是否安装了打印机；" + "\r\n"
                                + "2、本计算机如果安装了网络打印机，请确定该网络打印机在线或被设置为非默认打印机。");
                        }

                        if (detail.EcdemicUnitChecked)
                        {
                            #region 市公司员工的单据打印标准格式的预算拨款凭证，如果是会计核算中心的单据打印电汇格式的预算拨款凭证

                            int vpidBzgs = -1; int vpidDhgs = -1;
                            foreach (VoucherPrint v in mVoucherPrintManage.VoucherPrintList.Values)
                            {
                                if (v.Para1.ToUpper() == "YSBKPZ.TIC")
                                {
                                    vpidBzgs = v.VoucherPrintID; //市公司员工的单据打印
                                }
                                else if (v.Para1.ToUpper() == "YSBKPZ_DH.TIC")
                                {
                                    vpidDhgs = v.VoucherPrintID;//会计核算中心的单据打印
                                }
                            }

                            if (vpidBzgs == -1)
                            {
                                this.ShowInformationMsg("无法标准格式的打印定义流水号（VoucherPrintID）！" + "\r\n" + "请检查凭证打印配置中，是否对标准格式的预算拨款凭证进行了配置。");
                                return;
                            }

                            if (vpidDhgs == -1)
                            {
                                this.ShowInformationMsg("无法电汇格式的打印定义流水号（VoucherPrintID）！" + "\r\n" + "请检查凭证打印配置中，是否对电汇格式的预算拨款凭证进行了配置。");
                                return;
                            }

                            // This list is cleared and refilled for each key, so every voucher is
                            // printed on its own with the template picked by its own flag.
                            List<int> keyValueList1 = new List<int>();
                            string sqlBdgagency = ""; int tempInt = 0;

                            for (int i = 0; i < keyValueList.Count; i++)   //根据选中的行的数据打印
                            {
                                keyValueList1.Clear();
                                keyValueList1.Add(keyValueList[i]);
                                sqlBdgagency = string.Format("select u.isecdemic from {0}t_dicbaseunit u where u.itemid=(select t.bdgagency from {0}t_rptargpayvoucher t where t.targpayid={1})"
                                      , Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, keyValueList[i]);

                                try
                                {
                                    // A failed flag lookup falls back to 0, which selects the
                                    // first template.
                                    tempInt = DBAccess.GetInteger(sqlBdgagency);
                                }
                                catch//旧数据时会出错
                                {
                                    tempInt = 0;
                                }
                                if (tempInt == 0)   
                                {
                                    this.mVoucherPrintManage.PrintVoucherByKeyColumn(vpidBzgs, keyValueList1, this.PrintOrderColumn);  //打印（主单据）
                                }
                                else
                                {
                                    this.mVoucherPrintManage.PrintVoucherByKeyColumn(vpidDhgs, keyValueList1, this.PrintOrderColumn);
                                }
                            }

                            #endregion
                        }
                        else  // 展示原先的打印预览功能
                        {
                            this.mVoucherPrintManage.PrintVoucherByKeyColumn(vp.VoucherPrintID, keyValueList, this.PrintOrderColumn);
                        }
                    }
                    else
                    {
                        // Cancelling the dialog ends the method without a message.
                        return;
                    }
                }
                else
                {
                    this.ShowInformationMsg("请选择要打印的数据。");
                }
            }
            catch (Exception err)
            {
                this.ShowErrorMsg("打印时出现错误！", err);
            }
        }

        #region 事件处理器
        /// <summary>
        /// 选择能看到哪些状态的回调函数。
        /// </summary>
        /// <param name="sender">事件参数。</param>
        /// <param name="e">事件参数。</param>
        private void txtStatus_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            // The status dialog is opened for the workflow that belongs to this menu.
            int wfDescID = WFService.FindWFDescByMenu(this.mQueryForm.MenuID);
            ChooseBillStatusForm stateForm = new ChooseBillStatusForm(wfDescID);
            if (stateForm.ShowDialog() == DialogResult.OK)
            {
                // In the selected item, the item text is the status ID, kept in Tag, and the
                // second sub-item is the display name. The "0" item clears both done/undo options,
                // while any other ID copies the dialog's finished/waiting choice.
                if (stateForm.ListView.SelectedItems.Count == 1)
                {
                    ListViewItem curItem = stateForm.ListView.SelectedItems[0];
                    if (curItem.Text != "0")
                    {
                        mQueryForm.txtStatus.Text = curItem.SubItems[1].Text;
                        mQueryForm.txtStatus.Tag = curItem.Text;
                        mQueryForm.optDoneVoucher.Checked = stateForm.rdfinished.Checked;
                        mQueryForm.optUndoVoucher.Checked = stateForm.rdwaiting.Checked;
                    }
                    else
                    {
                        mQueryForm.txtStatus.Text = curItem.SubItems[1].Text;
                         mQueryForm.txtStatus.Tag = curItem.Text;
                        mQueryForm.optDoneVoucher.Checked = false;
                        mQueryForm.optUndoVoucher.Checked = false;
                    }
                }
                else
                {
                    // With no single item selected, the text and Tag are cleared, so the next
                    // query takes the all-status path.
                    mQueryForm.txtStatus.Text = "";
                    mQueryForm.txtStatus.Tag = null;
                    mQueryForm.optDoneVoucher.Checked = false;
                    mQueryForm.optUndoVoucher.Checked = false;
                }
                // After any OK, both grids are cleared so that the rows shown never belong to an
                // older filter.
                FPMainVoucher.ActiveSheet.RowCount = 0;
                FPDetailVoucher.ActiveSheet.RowCount = 0;
            }

        }
        /// <summary>
        /// 选择能看到哪些人的回调函数。
        /// </summary>
        /// <param name="sender">事件参数。</param>
        /// <param name="e">事件参数。</param>
        private void txtUser_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            ChooseUserForm userForm = new ChooseUserForm();
            if (userForm.ShowDialog() == DialogResult.OK)
            {
                // With one user selected, the name goes in the box and the user ID in Tag.
                // Otherwise only the text is cleared, which on its own makes QueryMainVoucher skip
                // the user filter.
                if (userForm.ListView.SelectedItems.Count == 1)
                {
                    ListViewItem curItem = userForm.ListView.SelectedItems[0];
                    mQueryForm.txtUser.Text = curItem.SubItems[1].Text;
                    mQueryForm.txtUser.Tag = curItem.Text;

                }
                else
                {
                    mQueryForm.txtUser.Text = "";
                }
            }
        }

        /// <summary>
        /// utmMain_ToolClick 的摘要说明。
        /// </summary>
        /// <param name="sender">事件参数。</param>
        /// <param name="e">事件参数。</param>
        protected void utmMain_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            try
            {
                // The wait cursor is restored in the finally block whatever the tool does.
                QueryForm.Cursor = Cursors.WaitCursor;
                // Unknown tool keys fall through and do nothing. Errors, including a failed Excel
                // export, are shown to the user.
                switch (e.Tool.Key)
                {
                    case "SaveExcel":
                        SaveExcelFile();   //保存文件
                        break;
                    case "帮助":
                        QueryForm.ShowHelp();
                        break;
                    case "关闭":
                        QueryForm.Close();
                        break;
                }
            }
            catch (Exception err)
            {
                ShowErrorMsg("操作时出现错误！", err);
            }
            finally
            {
                QueryForm.Cursor = Cursors.Default;
            }
        }

        /// <summary> 
        /// 查询子单据。
        /// </summary>
        /// <param name="sender">事件参数。</param>
        /// <param name="e">事件参数。</param>
        private void FPMainVoucher_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Details are reloaded only when the row has really changed and the screen is in
                // browse state, so clicks in the same row or edits in progress do not query again.
                if (QueryForm.CurRow != e.Range.Row && EditState == EditState.Browse)
                {
                    try
                    {
                        QueryForm.Cursor = Cursors.WaitCursor;
                        if (EditState == EditState.Browse && FPMainVoucher.ActiveSheet.RowCount > 0)
                        {
                            QueryDetailVouchers(e.Range.Row);
                        }

                    }
                    finally
                    {
                        QueryForm.Cursor = Cursors.Default;
                    }
                }
                // CurRow is updated even when no reload happened, so the next comparison is made
                // against the latest row.
                QueryForm.CurRow = e.Range.Row;
            }
            catch (Exception err)
            {
                // Errors here are shown to the user rather than thrown, because this runs as a
                // grid event.
                ShowErrorMsg("查询子单据时出现错误！", err);
            }
        }

        private void BussnessForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // If releasing fails, the message advises restarting the application so that
                // printing keeps working.
                this.VoucherPrintManage.ReleaseEventRegist();
            }
            catch (Exception err)
            {
                this.ShowErrorMsg("释放打印管理器的（与打印处理）相关的事件时出现错误！" + "\r\n" + "请重新启动应用程序，以确保打印功能正常使用。", err);
            }
        }

        /// <summary>
        /// 为需要的打印定义进行特殊处理。
        /// </summary>
        /// <param name="e">事件参数。</param>
        /// <param name="vp">打印定义。</param>
        protected virtual void VoucherPrintManage_SetSpecialValues(SetSpecialValuesArgs e, VoucherPrint vp)
        {
        }
        #endregion

        internal void QueryDetailVouchers(int mainVoucherRowIndex)
        {
            try
            {
                QueryForm.Cursor = Cursors.WaitCursor;
                // The main ID is read as an integer from the active row's MainVoucherIDColName
                // column. An empty cell makes Convert.ToInt32 throw, and the catch block below
                // then tags that exception.
                int mainVoucherID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[mainVoucherRowIndex, QueryDataGridStyleUIC.GetFieldVColNo(1, MainVoucherIDColName)].Text);
                // The filter uses the table alias, for example " WHERE t.TARGPAYID = 12" for alias
                // t, column TARGPAYID and ID 12.
                string whereSql = string.Format(" WHERE {0}.{1} = {2}", TableAliaseName, MainVoucherIDColName, mainVoucherID);
                string sql = QueryDataGridStyleUIC.DynamicSqlDetail(mQueryForm.MainBillTypeID, TableAliaseName, whereSql);

                QueryAndShowVoucher(FPDetailVoucher, RPManageService.FindDataBySQL(sql));
            }
            catch (Exception err)
            {
                // The row index is attached to the exception data before it is thrown again, so
                // callers can see which row failed.
                AddExceptionData(this, err, "mainVoucherRowIndex", mainVoucherRowIndex);
                throw err;
            }
            finally
            {
                QueryForm.Cursor = Cursors.Default;
            }
        }

        private void SaveExcelFile()
        {
            try
            {
                // With an empty main grid, a plain message box is shown and no file dialog opens.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    MessageBox.Show("无主单数据！", "提示");
                    return;
                }
                DialogResult dl = QueryForm.saveFileDialogExel.ShowDialog();
                if (dl == DialogResult.OK)
                {
                    string fileName = QueryForm.saveFileDialogExel.FileName;
                    //保存到EXCEL文件。
                   FPMainVoucher.SaveExcel(fileName, FarPoint.Excel.ExcelSaveFlags.SaveAsFiltered);
                }
            }
            catch (Exception err)
            {
                // A new exception is thrown that carries only the original message text;
                // utmMain_ToolClick catches it and shows it.
                throw new Exception("另存为Excel文件出错！" + err.Message);
            }
        }


    }

}
