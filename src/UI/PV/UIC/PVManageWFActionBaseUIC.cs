/*
 * Runs the form-side steps of each workflow action on budget appropriation vouchers: checks before
 * an action, collecting or building the data it sends to the service, and refreshing the grids and
 * status bar afterwards. Each action has a Pre...UI method that shows a message and returns false
 * to stop it, a ...BO method that returns the voucher IDs involved, and a ...UI method that
 * redraws. The methods share state on the form: PVManageUIC.EditState, CurRow, and per-row marks
 * in the main grid (the TargPayID column Tag, column 0 text and value, and the row-header Tag).
 * AddUI depends on mainVoucherOriginalRowIndex and the column-0 models written by AddBussData, and
 * ModiUI depends on the mark and row-header Tag written by PreModiUI, so each action's steps must
 * run in that order. Query, save, print and import requests mostly hand off to PVManageUIC or to
 * print and dialog classes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANDANEX.PT.UIControl;
using LANDANEX.PT.UI;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.RP.UI.PV.Forms;
using LANDANEX.PT.Report;
using LANDANEX.WF.Model;
using LANDANEX.VM.Model;
using LANDANEX.DC.Model.Table;
using LANDANEX.RP.Model.PV;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.PT.FpSpeadControl;
using FarPoint.Win.Spread;
using System.Windows.Forms;
using LANDANEX.DC;
using LANDANEX.Framework.DTO;
using LANDANEX.VM;
using LANDANEX.PT.Report.FastReportNet;
using LANDANEX.Framework.UI;
using Raltetec.Tools.UtilityLib;
using LANDANEX.WF;
using System.Data;

namespace LANDANEX.RP.UI.PV.UIC
{
    /// <summary>
    /// 预算拨款凭证管理的单据业务操作UIC。
    /// </summary>
    public class PVManageWFActionBaseUIC : RPWFActionBaseUIC
    {
        /// <summary>
        /// Has the same shape as PVManageUIC.SelectSourceVoucher, so PreAddUI can post that call to
        /// the form's message queue through BeginInvoke and pass the action descriptor along.
        /// </summary>
        delegate void SelectSourceVoucherDelegate(WFActionDesc actionDesc);

        /// <summary>
        /// 指定预算拨款凭证管理Form。
        /// </summary>
        private PVManageForm pvManageForm;
        /// <summary>
        /// Gives subclasses read access to the form set once in the constructor; nothing in this
        /// class assigns it again.
        /// </summary>
        protected PVManageForm PVManageForm
        {
            get
            {
                return pvManageForm;
            }
        }

        /// <summary>
        /// 第一个原始选中单据的行的序号，在执行新增等操作时使用。
        /// 执行新增、删除操作之后，要在单据列表中重新选择一个单据行，使其能够进入结果界面。
        /// </summary>
        private int mainVoucherOriginalRowIndex;

        /// <summary>
        /// 构造预算拨款凭证管理的单据业务操作UIC。
        /// </summary>
        /// <param name="pvManageForm"></param>
        public PVManageWFActionBaseUIC(PVManageForm pvManageForm)
            : base(pvManageForm, pvManageForm.fpMainVoucher,pvManageForm.fpDetailVoucher)
        {
            // The base class receives the form's main and detail spreads, and these are the
            // FPMainVoucher and FPDetailVoucher grids used throughout; the typed field is kept to
            // reach members that only PVManageForm has.
            this.pvManageForm = pvManageForm;
        }

        /// <summary>
        /// 新增操作的前界面处理。
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns>true：处理成功；false：处理失败，中止后继操作。</returns>
        public bool PreAddUI(WFActionDesc actionDesc)
        {
            try
            {
                // Adding is allowed only from browse state, so an add cannot begin while another
                // add or edit still holds row marks in the grid.
                if (PVManageForm.PVManageUIC.EditState != EditState.Browse)
                {
                    base.ShowInformationMsg(string.Format(Resource.INFO_PV_61005, PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                // When the form lists the vouchers selected by optDoneVoucher, adding is refused
                // with a message built from that option's caption, the voucher name and the action
                // name.
                if (PVManageForm.optDoneVoucher.Checked == true)
                {
                    base.ShowExclamationMsg(string.Format("查询{0}的{1}不能{2}！",PVManageForm.optDoneVoucher.Text,PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName, actionDesc.Name));
                    return false;
                }

                //预算执行单据的dataGridStyleUIC在InitializeStyle方法中进行了SheetView初始化，InitializeStyle方法的调用早于InitializeForm方法，
                //因此无法在PVManageForm的InitializeForm中调用TransactionDataGridStyleUIC.SetSingleSelect()方法
                FPMainVoucher.ActiveSheet.OperationMode = OperationMode.Normal;

                // EditState is switched to Add here, before the deferred call, so that the checks
                // in PreModiUI, PreDelUI, PrePaymentUI and ImportSFBillOutData refuse while the
                // add is open; AddUI sets it back to Browse.
                PVManageForm.PVManageUIC.EditState = EditState.Add;
                // Panel 0 of the status bar shows the current operation; AddUI, ModiUI and DelUI
                // reset it to the browse text.
                PVManageForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;
                // BeginInvoke queues SelectSourceVoucher on the form's UI thread, so it runs only
                // after this method has returned true and the current message has finished, not
                // inside PreAddUI itself.
                PVManageForm.BeginInvoke(new SelectSourceVoucherDelegate(PVManageForm.PVManageUIC.SelectSourceVoucher),actionDesc);

                return true;
            }
            catch (Exception exption)
            {
                // Any exception is shown to the user and false is returned, which stops the action
                // just like a failed check.
                base.ShowErrorMsg(Resource.ERROR_PV_61006, exption);
                return false;
            }
        }

        /// <summary>
        /// 处理新增操作的BO。
        /// </summary>
        /// <param name="boInvokeResult"></param>
        /// <returns></returns>
        public List<int> AddBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                // idList stays null when the incoming result has already failed, so callers get
                // null rather than an empty list in that case.
                List<int> idList = null;
                if (boInvokeResult.Success)
                {
                    // AddBussData can itself set Success to false and return null when a marked
                    // row fails required-column validation.
                    idList = AddBussData(boInvokeResult);
                }

                return idList;
            }
            catch (Exception exption)
            {
                // Errors from the BO step go back to the caller instead of being shown here,
                // unlike the Pre methods, which catch and display them.
                throw exption;
            }
        }

        /// <summary>
        /// 新增操作的刷新界面。
        /// </summary>
        public void AddUI(WFActionDesc actionDesc)
        {
            try
            {
                int targPayIdColNo;
                int targPayNoColNo;
                int payItemIdColNo;
                int payIdColNo;
                
                // Both column numbers are looked up by field code with group 1, the group this
                // class passes together with the main grid elsewhere.
                targPayIdColNo = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1,"TARGPAYID");
                targPayNoColNo = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "TARGPAYNO");

                payItemIdColNo = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(2,"TARGPAYITEMID");
                payIdColNo = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(2, "TARGPAYID");

                PVVoucherModel pvVoucherModel = null;
                // A row took part in the add when its TargPayID-column Tag is non-empty, the same
                // test AddBussData used; each such row has its mark and column-0 text cleared and
                // is made read-only, with column 0 itself unlocked explicitly.
                for(int i = 0;i < base.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if(FPMainVoucher.ActiveSheet.Cells[i,PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag!=null)
                    {
                        if(!string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i,PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag.ToString()))
                        {
                            FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag = "";
                            FPMainVoucher.ActiveSheet.Cells[i,0].Text="";
                            FPMainVoucher.ActiveSheet.Rows[i].Locked = true;
                            FPMainVoucher.ActiveSheet.Cells[i, 0].Locked = false;
                            PVManageForm.PVManageUIC.RPDataGridStyleUIC.SetRowReadOnly(FPMainVoucher, i);
                            FPMainVoucher.ActiveSheet.Rows[i].Locked = true;

                            // The column-0 Tag holds the PVVoucherModel that AddBussData built and
                            // handed to CreatePV; its TARGPAYID and TARGPAYNO are copied into the
                            // visible cells of the saved row.
                            pvVoucherModel = (PVVoucherModel)FPMainVoucher.ActiveSheet.Cells[i, 0].Tag;
                            FPMainVoucher.ActiveSheet.Cells[i, targPayIdColNo].Text = pvVoucherModel.TARGPAYID.ToString();
                            FPMainVoucher.ActiveSheet.Cells[i, targPayNoColNo].Text = pvVoucherModel.TARGPAYNO;

                            // 重置行头，直接使用用单据新增时在行头保存的值
                            FPMainVoucher.ActiveSheet.RowHeader.Cells[i, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[i, 0].Tag.ToString();
                        }
                    }
                }
                
                //显示新增的单据
                PVManageForm.PVManageUIC.EditState = EditState.Browse;
                PVManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                // mainVoucherOriginalRowIndex was taken from the active row at the start of
                // AddBussData, so the row that was active before saving becomes active again.
                FPMainVoucher.ActiveSheet.ActiveRowIndex = mainVoucherOriginalRowIndex;

                //查看详细业务数据
                if (FPMainVoucher.ActiveSheet.Cells[mainVoucherOriginalRowIndex, 0].Tag != null)
                {
                    // Details are loaded only when that row's column-0 Tag is set, and CurRow
                    // follows the reselected row so that later save and modify calls use it.
                    PVManageForm.PVManageUIC.QueryDetailVouchers(mainVoucherOriginalRowIndex);
                    PVManageForm.CurRow = mainVoucherOriginalRowIndex;
                }

                // Returns the grid to single selection after PreAddUI switched OperationMode to
                // Normal.
                PVManageForm.PVManageUIC.RPDataGridStyleUIC.SetSingleSelect();
                FPMainVoucher.Focus();
            }
            catch (Exception exption)
            {
                throw exption;
            }
        }

        /// <summary>
        /// 修改操作的前界面处理。
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns>true：处理成功；false：处理失败，中止后继操作。</returns>
        public bool PreModiUI(WFActionDesc actionDesc)
        {
            try
            {
                //校验
                if (PVManageForm.PVManageUIC.EditState != EditState.Browse)
                {
                    // Modification is allowed only from browse state, so two edits cannot overlap.
                    base.ShowInformationMsg(string.Format("请首先保存当前{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                if (PVManageForm.optDoneVoucher.Checked == true)
                {
                    base.ShowExclamationMsg(string.Format("查询{0}的{1}不能{2}！",PVManageForm.optDoneVoucher.Text,PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName, actionDesc.Name));
                    return false;
                }


                // An empty grid and a missing active row (ActiveRowIndex below 0) are reported
                // separately.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg(string.Format("没有{0}！", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                else if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    base.ShowInformationMsg(string.Format("请选择要修改的{0}！", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                // CurRow fixes the row being modified; ModiBO, ModiUI and SaveVoucher all read it
                // instead of the active row, which can change while editing.
                PVManageForm.CurRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;

                //预算执行单据的dataGridStyleUIC在InitializeStyle方法中进行了SheetView初始化，InitializeStyle方法的调用早于InitializeForm方法，
                //因此无法在PVManageForm的InitializeForm中调用TransactionDataGridStyleUIC.SetSingleSelect()方法
                FPMainVoucher.ActiveSheet.OperationMode = OperationMode.Normal;

                //由于本系统中SpreadHelper.SelectionChanged事件回滚到当前行的做法，导致在第一次修改或删除第一行的数据时：
                //第二行的数据没有获取焦点。此处新增代码解决该问题。

                string mainVoucherRowOperationID = "";
                // The TargPayID-column Tag is the row's operation mark: empty when free, otherwise
                // the ActionDescID text of the action that claimed the row.
                if (FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag!=null)
                {
                    mainVoucherRowOperationID = FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag.ToString();
                }

                // The row is accepted when its mark is empty or holds a different ID; only a mark
                // equal to this action's ID is refused. Example: with action ID 12, a mark of ""
                // or "7" proceeds, while a mark of "12" shows the message below.
                if (string.IsNullOrEmpty(mainVoucherRowOperationID) || (!string.IsNullOrEmpty(mainVoucherRowOperationID) &&!string.Equals(mainVoucherRowOperationID, actionDesc.ActionDescID.ToString())))
                {
                    // The ID comes from the visible TARGPAYID cell text; text that is not an
                    // integer makes Convert.ToInt32 throw, which the catch below turns into an
                    // error message and false.
                    int targPayId = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "TARGPAYID")].Text);

                    /* 重新查询本行数据，并设置单元格的UserData
                     * 如果预算拨款凭证的实体model继承关系发生变化，则此行调入前可能引起程序错误。
                     * 需要针对变化调整获取actionRowInfo.VoucherDefineInfo.CheckFieldName方式。*/
                    if (!ReQueryVoucherRow(targPayId, PVManageForm.CurRow, PVManageForm.MainBillTypeID, false))
                    {
                        // ReQueryVoucherRow has already warned the user when the voucher no longer
                        // exists, so this only stops the action.
                        return false;
                    }

                    //解除新增保存单据操作中对当前行的只读锁定
                    for (int j = 0; j < FPMainVoucher.ActiveSheet.ColumnCount; j++)
                        PVManageForm.PVManageUIC.RPDataGridStyleUIC.SetCellReadOnly(FPMainVoucher, PVManageForm.CurRow, j, false);

                    // 针对自制性的选页金额栏设置为不可录入。
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.BillGenTypeColIndex.Value].Locked = true;
                    // The generation-type value is kept in the cell Tag, not in its text; a Tag
                    // other than "0" locks the amount cell, and only "0" leaves the amount
                    // editable.
                    object billGenTypeId = FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag;
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.AMTColIndex.Value].Locked = billGenTypeId.ToString() != "0";

                    //预算拨款凭证编号不可修改
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.TargPayNOColIndex.Value].Locked = true;

                    //重置行操作标记
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag = actionDesc.ActionDescID.ToString();

                    //设置首列对当前行的选中
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, 0].Text = actionDesc.ActionDescID.ToString();
                    // Column 0 gets the action ID as text and is locked while the edit lasts, so
                    // the row cannot be unchecked or reused; ModiUI clears and unlocks it.
                    FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, 0].Locked = true;

                    // Focus moves to the detail grid, leaving the main grid row that is being
                    // modified.
                    FPDetailVoucher.Focus();

                    // Edit state blocks the other Pre checks until ModiUI returns the form to
                    // Browse; the row-header Tag saved next is what ModiUI later restores as the
                    // header text.
                    PVManageForm.PVManageUIC.EditState = EditState.Edit;
                    PVManageForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;

                    //记录行头文字，已备单据对单据改后进行保存调用。
                    FPMainVoucher.ActiveSheet.RowHeader.Cells[PVManageForm.CurRow, 0].Tag = FPMainVoucher.ActiveSheet.RowHeader.Cells[PVManageForm.CurRow, 0].Text;
                    //设置单据行新建状态
                    PVManageForm.PVManageUIC.RPDataGridStyleUIC.SetRowNewState(1, PVManageForm.CurRow);

                    return true;
                }
                else
                {
                    // Reached only when the row's mark already equals this action's ID.
                    base.ShowExclamationMsg("当前行已经开始了一个操作，因此不能再次进入修改操作。请首先完成前一操作后再修改当前记录。");
                    return false;
                }
            }
            catch (Exception exption)
            {
                // Errors are shown to the user and false is returned, which aborts the modify
                // action.
                base.ShowErrorMsg("修改预算拨款凭证时出现错误！", exption);
                return false;
            }
        }

        /// <summary>
        /// 处理修改操作的BO。
        /// </summary>
        public List<int> ModiBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                // ModiBussData returns -1 with Success set to false when validation fails, and the
                // ID is added only on success, so -1 never enters the list and the result is then
                // empty.
                List<int> idList = new List<int>();
                int targPayIds = ModiBussData(PVManageForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    idList.Add(targPayIds);
                }

                return idList;
            }
            catch (Exception exption)
            {
                // Exceptions go to the caller unchanged.
                throw exption;
            }
        }

        /// <summary>
        /// 修改操作的刷新界面。
        /// </summary>
        public void ModiUI(WFActionDesc actionDesc)
        {
            try
            {
               // The base class is given CurRow, the same row PreModiUI claimed.
               base.ClearActionColumnAndSetCurrentRowReadonly(PVManageForm.CurRow);

                //显示修改的单据。
                PVManageForm.PVManageUIC.EditState = EditState.Browse;
                PVManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                // "N" with the invariant culture gives two decimals and comma grouping; for
                // example 1234.5 shows as "1,234.50元".
                PVManageForm.sbState.Panels[1].Text = "合计数：" + PVManageForm.PVManageUIC.GetSumAmt().ToString("N", System.Globalization.CultureInfo.InvariantCulture) + "元";
                // This total is formatted with the installed UI culture, so its separators follow
                // the operating system rather than the invariant format used for panel 1.
                PVManageForm.sbState.Panels[2].Text = "选中项合计：" +PVManageForm.PVManageUIC.GetSelectedSumAmt().ToString("N",System.Globalization.CultureInfo.InstalledUICulture) + "元";

                // Clearing the mark and column-0 text, and unlocking column 0, frees the row for
                // the next action; the row-header text saved by PreModiUI in the header Tag is
                // then put back.
                FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag = "";
                FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, 0].Text = "";
                FPMainVoucher.ActiveSheet.Cells[PVManageForm.CurRow, 0].Locked = false;

                //预算执行单据的dataGridStyleUIC在InitializeStyle方法中进行了SheetView初始化，InitializeStyle方法的调用早于InitializeForm方法，
                //因此无法在PVManageForm的InitializeForm中调用TransactionDataGridStyleUIC.SetSingleSelect()方法
                PVManageForm.PVManageUIC.RPDataGridStyleUIC.SetSingleSelect();

                // 将单据修改后的标志重新设为false。
                FPMainVoucher.ActiveSheet.RowHeader.Cells[PVManageForm.CurRow,0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[PVManageForm.CurRow,0].Tag.ToString();
            }
            catch (Exception exption)
            {
                throw exption;
            }
        }

        /// <summary>
        /// 删除操作的前界面处理。
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns>true：处理成功；false：处理失败，中止后继操作。</returns>
        public bool PreDelUI(WFActionDesc actionDesc)
        {
            try
            {
                //校验
                switch (PVManageForm.PVManageUIC.EditState)
                {
                    // A pending add or edit blocks deletion, with a separate message for each
                    // state.
                    case EditState.Add:
                        base.ShowInformationMsg(string.Format("请首先保存新增的{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Edit:
                        base.ShowInformationMsg(string.Format("请首先保存修改的{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    default:
                        // In browse state the checks run in order: done-voucher listing, empty
                        // grid, then no checked row in column 0.
                        if (PVManageForm.optDoneVoucher.Checked)
                        {
                            base.ShowExclamationMsg(string.Format("查询{0}的{1}不能{2}！", PVManageForm.optDoneVoucher.Text, PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName, actionDesc.Name));
                            return false;
                        }
                        else if (FPMainVoucher.ActiveSheet.RowCount == 0)
                        {
                            base.ShowInformationMsg(string.Format("没有{0}！", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                            return false;
                        }
                        else if (!HaveCheckedCellsInOnColumn(FPMainVoucher, 0))
                        {
                            base.ShowInformationMsg(string.Format("请选择要删除的{0}！", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                            return false;
                        }
                        else
                        {
                            // Only DialogResult.OK counts as confirmation; any other answer
                            // returns false and the delete stops.
                            return base.ShowQuestionMsg(string.Format("确定要删除当前的{0}吗？", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName)) == DialogResult.OK;
                        }
                }
            }
            catch (Exception exption)
            {
                base.ShowErrorMsg("删除操作的前界面处理出现错误！",exption);
                return false;
            }
        }

        /// <summary>
        /// 处理删除操作的BO。
        /// </summary>
        /// <returns></returns>
        public List<int> DelBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> idList = new List<int>();
                string SQL = "";
                // The element item is looked up once before the loop; its ElementItemID is the
                // value written to SEQISHAVEPRINT for each qualifying row.
                ElementItem elementInfo = DCService.GetSingleElementItem("PRINTFLAG", "2");
                // The column of field N01 in the main grid supplies the bill sequence used in the
                // update's where clause.
                int billSeqColIndex = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "N01");
                int iValue = -1;

                for (int i = 0; i < FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    // A row is selected when its column-0 value converts to true; a null value
                    // converts to false.
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[i, 0].Value) == true)
                    {
                        // IDs are parsed from the TargPayID column text of each checked row, in
                        // grid order.
                        idList.Add(Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Text));

                        // 添加控制
                        if (FPMainVoucher.ActiveSheet.Cells[i, pvManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag.ToString() == "6")
                        {
                            // Only checked rows whose generation-type Tag is "6" get this update,
                            // keyed by the integer in their N01 cell.
                            iValue = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[i, billSeqColIndex].Text);
                            SQL = string.Format("update {0}t_sfbill t set t.SEQISHAVEPRINT={1} where t.billseq={2}", PVManageForm.PVManageUIC.PVManageService.Schema, elementInfo.ElementItemID, iValue);
                            // The update runs at once, one statement per qualifying row, while the
                            // IDs are still being collected and before the returned list is used.
                            PVManageForm.PVManageUIC.PVManageService.ExecuteSQL(SQL);   // 修改拨款单打印状态
                        }
                    }
                }
                return idList;
            }
            catch (Exception exption)
            {
                throw exption;
            }
        }

        /// <summary>
        /// 删除操作的刷新界面。
        /// </summary>
        public void DelUI(WFActionDesc actionDesc)
        {
            //包含细节信息的UIC
            PVManageForm.PVManageUIC.RPDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);

            // Walking from the last row down keeps indices valid while rows are removed. Example:
            // with rows 0 to 3 and rows 1 and 2 checked, row 2 goes first, so row 1 is still at
            // index 1 when it is removed.
            for (int i = base.FPMainVoucher.ActiveSheet.RowCount - 1; i >=0; i--)
            {
                if (Convert.ToBoolean(base.FPMainVoucher.ActiveSheet.Cells[i,0].Value) == true)
                {
                    base.FPMainVoucher.ActiveSheet.RemoveRows(i, 1);
                }
            }

            // The detail grid was emptied above because the rows whose details it showed may have
            // just been removed.
            FPMainVoucher.Focus();

            // The form returns to browse state, the total is recomputed over the remaining rows,
            // and the selected total is reset to zero because the checked rows are gone.
            PVManageForm.PVManageUIC.EditState = EditState.Browse;
            PVManageForm.sbState.Panels[0].Text = "操作状态：浏览";
            PVManageForm.sbState.Panels[1].Text = "合计数：" + PVManageForm.PVManageUIC.GetSumAmt().ToString("N", System.Globalization.CultureInfo.InvariantCulture) + "元";
            PVManageForm.sbState.Panels[2].Text = "选择项合计：0.00元";
            //查看详细业务数据
            int rowIndex;
            // After deletion the last remaining row becomes active and its details are shown; for
            // example, with 5 rows left, index 4 is chosen. With no rows left, CurRow and the
            // details are left as they are.
            if (base.FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                rowIndex = base.FPMainVoucher.ActiveSheet.Rows.Count - 1;
                if (rowIndex < 0)
                    rowIndex = 0;

                FPMainVoucher.ActiveSheet.ActiveRowIndex = rowIndex;
                FPMainVoucher.Focus();
                PVManageForm.PVManageUIC.QueryDetailVouchers(rowIndex);
                PVManageForm.CurRow = rowIndex;
            }

            //数据删除成功！
            base.ShowInformationMsg(string.Format("{0}成功！",actionDesc.Name));
        }

        /// <summary>
        /// 拨付操作的前界面处理。
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns>true：处理成功；false：处理失败，中止后继操作。</returns>
        public bool PrePaymentUI(WFActionDesc actionDesc)
        {
            try
            {
                // An empty grid is checked before the edit state, so it is reported even during an
                // add or edit.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg("没有业务数据。");
                    return false;
                }

                // Payment is refused while an add or edit is pending; any other state goes on to
                // the remaining checks.
                switch (PVManageForm.PVManageUIC.EditState)
                {
                    case EditState.Add:
                    case EditState.Edit:
                        base.ShowExclamationMsg(string.Format("请保存后在进行{0}。",actionDesc.Name));
                        return false;
                    default:

                        string voucherName = PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName;

                        // Vouchers listed through optDoneVoucher cannot be paid again.
                        if (PVManageForm.optDoneVoucher.Checked == true)
                        {
                            base.ShowExclamationMsg(string.Format("{0}的{1}不能{2}！",PVManageForm.optDoneVoucher.Text,voucherName, actionDesc.Name));
                            return false;
                        }

                        // The final decision is left to the base class's UnivPreCheckUI with the
                        // voucher name and action name, and its result is returned as is.
                        return UnivPreCheckUI(voucherName, actionDesc.Name);
                }
            }
            catch (Exception exption)
            {
                base.ShowErrorMsg("拨付操作的前界面处理出现错误！", exption);
                return false;
            }
        }

        /// <summary>
        /// 取消拨付操作的前界面处理。
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns>true：处理成功；false：处理失败，中止后继操作。</returns>
        public bool PreUnPaymentUI(WFActionDesc actionDesc)
        {
            try
            {
                string voucherName = PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName;

                // Mirrors PrePaymentUI: unpayment is refused while the grid lists the vouchers
                // selected by optUndoVoucher.
                if (PVManageForm.optUndoVoucher.Checked == true)
                {
                    base.ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", PVManageForm.optUndoVoucher.Text, voucherName, actionDesc.Name));
                    return false;
                }

                // The voucher number column is used because CheckIsReceived looks up downstream
                // use by TARGPAYNO.
                int colPayNOIndex = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "TARGPAYNO");
                string strPayno = "";
                string info = "";

                // Each checked row is tested in grid order, and the first one already received
                // downstream stops the action with the message CheckIsReceived built; later rows
                // are not checked.
                for (int i = 0; i < base.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(base.FPMainVoucher.ActiveSheet.Cells[i, 0].Value) == true)
                    {
                        strPayno = base.FPMainVoucher.ActiveSheet.Cells[i, colPayNOIndex].Text;
                        if (CheckIsReceived(strPayno, ref info))
                        {
                            base.ShowInformationMsg(info);
                            return false;
                        }
                    }
                }

                // Only when no checked voucher has been received does the base class's general
                // pre-check decide.
                return UnivPreCheckUI(voucherName, actionDesc.Name);
            }
            catch (Exception exption)
            {
                base.ShowErrorMsg("取消拨付操作的前界面处理出现错误！", exption);
                return false;
            }
        }

        /// <summary>
        /// 处理拨付操作的BO。
        /// </summary>
        /// <returns></returns>
        public List<int> PaymentBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> idList = new List<int>();
                // boInvokeResult is not consulted here; the IDs of all checked rows are returned,
                // in grid order.
                for (int i = 0; i < base.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(base.FPMainVoucher.ActiveSheet.Cells[i, 0].Value) == true)
                    {
                        idList.Add(Convert.ToInt32(base.FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Text));
                    }
                }

                return idList;
            }
            catch (Exception exption)
            {
                throw exption;
            }
        }

         /// <summary>
        /// 拨付操作的刷新界面。
        /// </summary>
        public void PaymentUI(WFActionDesc actionDesc)
        {
            try
            {
                // The base class's UnivCheckUI is run with the action name before details are
                // reloaded.
                base.UnivCheckUI(actionDesc.Name);
                // Details are reloaded only when the form has a current row; a negative CurRow
                // skips that.
                if (BussnessForm.CurRow >= 0)
                {
                    PVManageForm.PVManageUIC.QueryDetailVouchers(BussnessForm.CurRow);
                }
                base.ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));

                // Totals are recalculated after the payment, and the selected total is reset to
                // zero.
                PVManageForm.sbState.Panels[1].Text = "合计数：" + PVManageForm.PVManageUIC.GetSumAmt().ToString("N", System.Globalization.CultureInfo.InvariantCulture) + "元";
                PVManageForm.sbState.Panels[2].Text = "选择项合计：0.00元";
            }
            catch (Exception exption)
            {
                throw exption;
            }
        }

        /// <summary>
        /// 查询。
        /// </summary>
        public void Query()
        {
            // Delegates entirely to PVManageUIC; QueryVoucher below goes through PVQueryUIC
            // instead.
            PVManageForm.PVManageUIC.QueryPVVoucher();
        }

        /// <summary>
        /// 保存。
        /// </summary>
        public void SaveVoucher()
        {
            // The save is given the main grid, the row in CurRow and an error message built from
            // the resource format and the voucher name.
            PVManageForm.PVManageUIC.Save(PVManageForm, base.FPMainVoucher,BussnessForm.CurRow, string.Format(Resource.ERROR_PV_61012, base.VoucherDefineInfo.VoucherName));
        }

        /// <summary>
        /// 取消。
        /// </summary>
        public void Cancel()
        {
            // Delegates to PVManageUIC.Cancel with no state checks here.
            PVManageForm.PVManageUIC.Cancel();
        }

        /// <summary>
        /// 设计单据模板。
        /// </summary>
        public void DesginTemplate()
        {
            // Delegates the template design to PVManageUIC.
            PVManageForm.PVManageUIC.DesignTemplate();
        }

        /// <summary>
        /// 打印。
        /// </summary>
        public void Print()
        {
            //单一单据请求默认为true，true：打印，false：预览
            PVManageForm.PVManageUIC.Print(true);
        }

        /// <summary>
        /// 预览。
        /// </summary>
        public void Preview()
        {
            //单一单据请求默认为true，true：打印，false：预览
            PVManageForm.PVManageUIC.Preview(true);
        }

        /// <summary>
        /// 打印设置。
        /// </summary>
        public void PrintSet()
        {
            try
            {
                // Errors from print setup are shown here and not passed on.
                PVManageForm.PVManageUIC.PrintSet();
            }
            catch (Exception exption)
            {
                base.ShowErrorMsg("打印设置出现错误！", exption);
            }
        }

        /// <summary>
        /// 打印微调。
        /// </summary>
        public void PrintOffsetSet()
        {
            try
            {
                // Same pattern as PrintSet: delegate and show any error.
                PVManageForm.PVManageUIC.PrintOffsetSet();
            }
            catch (Exception exption)
            {
                base.ShowErrorMsg("打印微调出现错误！", exption);
            }
        }

        #region 打印预览 公共方法
        /// <summary>
        /// 打印预览 公共方法
        /// </summary>
        public void SumPreview()
        {
            try
            {
                // Needs rows in the grid and the base class's EditState set to Browse before any
                // voucher IDs are gathered.
                if (base.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg("没有业务数据。");
                    return;
                }

                if (base.EditState != EditState.Browse)
                {
                    base.ShowInformationMsg("非浏览状态不能执行预览！");
                    return;
                }

                // 报表模板编码
                string bussnessCode = "RP_SumPrint";

                // targID doubles as a flag: it stays -1 unless at least one checked row is found.
                // Example: checked rows with IDs 15 and 27 build " Where TARGPAYID In (15,27,",
                // and the trailing comma is replaced below.
                int targID = -1;
                StringBuilder condition = new StringBuilder(" Where TARGPAYID In (");
                // The ID column is looked up through RPBaseUIC's style object rather than
                // PVManageUIC's.
                int colIDNo = PVManageForm.RPBaseUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "TARGPAYID");

                for (int i = 0; i < base.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(base.FPMainVoucher.ActiveSheet.Cells[i, 0].Value) == true)
                    {
                        targID = Convert.ToInt32(base.FPMainVoucher.ActiveSheet.Cells[i, colIDNo].Text);
                        condition.Append(targID).Append(",");
                    }
                }

                if (targID == -1)
                {
                    base.ShowInformationMsg("请选择要预览的数据。");
                    return;
                }
                // Drops the trailing comma and closes the list, giving for example " Where
                // TARGPAYID In (15,27)".
                condition.Remove(condition.Length - 1, 1).Append(")");

                string  conditionStr = condition.ToString();
                // The "RP_SumPrint" template is used with the same condition string passed in both
                // condition positions, "1" and the form's menu ID.
                BasePrint basePrint = new BasePrint(bussnessCode, conditionStr, conditionStr, "1", BussnessForm.MenuID);
                // Opens the preview of the report built for the selected vouchers.
                basePrint.Prview();
            }
            catch (Exception exption)
            {
                base.ShowErrorMsg("预览单据时出现错误！", exption);
            }
        }

        /// <summary>
        /// 打印 公共方法
        /// </summary>
        public void SumPrint()
        {
            try
            {
                // Same checks and condition building as SumPreview; the two differ only in the
                // third BasePrint argument and in calling Print instead of Prview.
                if (base.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg("没有业务数据。");
                    return;
                }

                if (base.EditState != EditState.Browse)
                {
                    base.ShowInformationMsg("非浏览状态不能执行预览！");
                    return;
                }

                // 报表模板编码
                string bussnessCode = "RP_SumPrint";

                // As in SumPreview, -1 left after the loop means no row was checked.
                int targID = -1;
                StringBuilder condition = new StringBuilder(" Where TARGPAYID In (");
                int colIDNo = PVManageForm.RPBaseUIC.RPDataGridStyleUIC.GetFieldVColNo(1, "TARGPAYID");

                for (int i = 0; i < base.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(base.FPMainVoucher.ActiveSheet.Cells[i, 0].Value) == true)
                    {
                        targID = Convert.ToInt32(base.FPMainVoucher.ActiveSheet.Cells[i, colIDNo].Text);
                        condition.Append(targID).Append(",");
                    }
                }

                if (targID == -1)
                {
                    base.ShowInformationMsg("请选择要预览的数据。");
                    return;
                }
                // Replaces the trailing comma with the closing parenthesis.
                condition.Remove(condition.Length - 1, 1).Append(")");

                string conditionStr = condition.ToString();
                // Unlike SumPreview, an empty string is passed in the third position.
                BasePrint basePrint = new BasePrint(bussnessCode, conditionStr, "", "1", BussnessForm.MenuID);
                basePrint.Print();
            }
            catch (Exception exption)
            {
                base.ShowErrorMsg("打印单据时出现错误！", exption);
            }
        }
        #endregion

        /// <summary>
        /// 选择源单据时的UI处理。
        /// </summary>
        public void SelectSourceVoucher()
        {
        }

        /// <summary>
        /// 倒入专户支出单数据。
        /// </summary>
        public void ImportSFBillOutData()
        {
            try
            {
                // Importing needs browse state and is refused while the form lists the vouchers
                // selected by optDoneVoucher.
                if (PVManageForm.PVManageUIC.EditState != EditState.Browse)
                {
                    base.ShowInformationMsg(string.Format(Resource.INFO_PV_61005, PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                    return;
                }

                if (PVManageForm.optDoneVoucher.Checked == true)
                {
                    base.ShowExclamationMsg(string.Format("查询{0}的{1}不能执行导入操作！",PVManageForm.optDoneVoucher.Text,PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                    return;
                }

                // The import dialog is built from the form's Para3 and MenuID and shown modally
                // over the form.
                ImportSFBillOutgoDataForm importDataForm =  new ImportSFBillOutgoDataForm(PVManageForm.Para3,PVManageForm.MenuID);
                DialogResult result = importDataForm.ShowDialog(PVManageForm);
                // Only an OK result from the dialog leads to the follow-up question.
                if (result == DialogResult.OK)
                {
                    // Answering Yes re-runs Query so that the vouchers created by the import
                    // appear; No leaves the grid unchanged.
                    if (base.ShowQuestionMsg("数据导入成功！是否查看导入操作生成的预算拨款凭证？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        //查询
                        Query();
                }
            }
            catch (Exception exption)
            {
                base.ShowErrorMsg("导入专户支出单时出现错误！", exption);
            }
        }

        /// <summary>
        /// 查询单据历史。
        /// </summary>
        public void GetBillHistory()
        {
            try
            {
                if (base.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg("没有选中的单据！");
                    return;
                }

                // The state is read from RPBaseUIC; default covers browse and any state not
                // listed, while Add, Edit and Import each ask the user to save first.
                switch (PVManageForm.RPBaseUIC.EditState)
                {
                    default:
                        // History is shown for the active row, not for the checked rows in column
                        // 0.
                        int curRow = base.FPMainVoucher.ActiveSheet.ActiveRowIndex;
                        if (curRow >= 0)
                        {
                            // The voucher instance ID is read from the TARGPAYID field of that
                            // row, and the workflow descriptor is found from the form's menu, so
                            // the history dialog gets both.
                            int voucherInstanceID = base.GetCurrentBillId("TARGPAYID", curRow, PVManageForm.RPBaseUIC.RPDataGridStyleUIC);
                            int wfDescID = base.WFService.FindWFDescByMenu(PVManageForm.MenuID);
                             HistoryForm historyForm = new HistoryForm(wfDescID,voucherInstanceID);
                             historyForm.ShowDialog(PVManageForm);
                        }
                        else
                        {
                            base.ShowInformationMsg("没有选中的单据！");
                        }
                        break;
                    case EditState.Add:
                        base.ShowInformationMsg(string.Format("请首先保存新增的{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                        break;
                    case EditState.Edit:
                        base.ShowInformationMsg(string.Format("请首先保存修改的{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                        break;
                    case EditState.Import:
                        base.ShowInformationMsg(string.Format("请首先保存导入的{0}。", PVManageForm.PVManageUIC.VoucherDefineInfo.VoucherName));
                        break;
                }
            }
            catch (Exception exption)
            {
                base.ShowErrorMsg("查询单据历史时出现错误！", exption);
            }
        }

        /// <summary>
        /// 查询功能入口。
        /// </summary>
        public void QueryVoucher()
        {
            try
            {
                // Uses the query UIC for both the query and the total, unlike Query, which goes
                // through PVManageUIC.
                PVManageForm.PVQueryUIC.QueryMainVoucher();

                PVManageForm.sbState.Panels[1].Text = "合计数：" + PVManageForm.PVQueryUIC.GetSumAmt().ToString("N", System.Globalization.CultureInfo.InvariantCulture) + "元";
                PVManageForm.sbState.Panels[2].Text = "选择项合计：0.00元";
            }
            catch (Exception exption)
            {
                // Any failure is reported with a message and not passed on.
                base.ShowErrorMsg("查询单据历史时出现错误！", exption);
            }
        }

        #region 私有函数

        /// <summary>
        /// 将界面数据写入数据对象initVoucherModel，执行新增操作。
        /// </summary>
        private List<int> AddBussData(BOInvokeResult boInvokeResult)
        {
            try
            {
                //把快速录入模式关闭，防止快速录入模式下不使用被选择格子的Text属性
                FPMainVoucher.EditMode = false;
                // Edit mode is turned off in both grids so that a cell still being edited is
                // committed and the Text values read below are current.
                FPDetailVoucher.EditMode = false;

                // The form's ListNewVoucherDTO is cleared before a new add is built.
                PVManageForm.ListNewVoucherDTO.Clear();

                List<PVVoucherModel> pvVoucherModelList = new List<PVVoucherModel>();
                PVVoucherModel mainVoucherUI = null;
                PVDetailVoucherModel detailVoucherUI = null;

                //根据Type取得Set的属性（注意：为了安全，可以检查一下取得的属性的DeclaringType是否为该类型）
                Type mainVoucherType = System.Type.GetType("LANDANEX.RP.Model.PV.PVVoucherModel");
                // The two Type objects are passed with each cell to
                // GetColumnInfoAndSetProperyOfDTO together with the model they go with.
                Type detailVoucherType = System.Type.GetType("LANDANEX.RP.Model.PV.PVDetailVoucherModel");

                // Saved for AddUI, which makes this row active again after the save.
                mainVoucherOriginalRowIndex = base.FPMainVoucher.ActiveSheet.ActiveRowIndex;
                string errMsg = "";
                #region 主体数据列处理

                // Only rows whose TargPayID-column Tag is non-null and non-empty are turned into
                // models; rows without the mark are skipped.
                for (int i = 0; i < base.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (base.FPMainVoucher.ActiveSheet.Cells[i, PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag!=null)
                    {
                        if(!string.IsNullOrEmpty(FPMainVoucher.ActiveSheet.Cells[i,PVManageForm.PVManageUIC.TargPayIDColIndex.Value].Tag.ToString()))
                        {
                            // The first marked row that fails required-column validation aborts
                            // the whole add: Success becomes false, ErrMsg gets the message, null
                            // is returned and CreatePV is never called. Models already stored in
                            // column-0 Tags of earlier rows stay there.
                            if (ValidateMustInputColumns(i, PVManageForm.PVManageUIC.RPDataGridStyleUIC,ref errMsg) == false)
                            {
                                boInvokeResult.Success = false;
                                boInvokeResult.ErrMsg = errMsg; 
                                return null;
                            }
                            //创建数据Model
                            mainVoucherUI = new PVVoucherModel();

                            //如果是自制性指标凭证，那么要添加指标属性
                            if (base.FPMainVoucher.ActiveSheet.Cells[i, pvManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag.ToString() != "0")
                            {
                                // Rows with a generation-type Tag other than "0" have their
                                // element items queried again before their cells are read.
                                PVManageForm.PVManageUIC.ReQueryOneMainVoucherRowForElementItem(i);
                            }


                            //先取得列数，进行同步处理，下同
                            for (int j = 1; j < FPMainVoucher.ActiveSheet.ColumnCount; j++)
                                GetColumnInfoAndSetProperyOfDTO(mainVoucherUI, mainVoucherType, base.FPMainVoucher, i, j, 1);

                            // Column 0 is skipped by the copy loops; BILLGENTYPE is then set from
                            // the cell Tag, replacing whatever the column copy put there, and
                            // SetPayName turns PAYNAME into a code.
                            mainVoucherUI.BILLGENTYPE = base.FPMainVoucher.ActiveSheet.Cells[i, pvManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag.ToString();
                            SetPayName(mainVoucherUI);
                            //对于自制指标的拨款，要把细节数据保存起来。
                            if (base.FPMainVoucher.ActiveSheet.Cells[i, pvManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag.ToString() != "0")
                            {
                                // For rows whose Tag is not "0", the detail grid is loaded for
                                // this row and each detail row is read back (columns from 1) into
                                // a PVDetailVoucherModel; afterwards the detail grid shows the
                                // last such row processed.
                                PVManageForm.PVManageUIC.QueryDetailVouchers(i);
                                for (int j = 0; j < FPDetailVoucher.ActiveSheet.RowCount; j++)
                                {
                                    detailVoucherUI = new PVDetailVoucherModel();

                                    for (int k = 1; k < FPDetailVoucher.ActiveSheet.ColumnCount; k++)
                                        GetColumnInfoAndSetProperyOfDTO(detailVoucherUI, detailVoucherType, base.FPDetailVoucher, j, k, 2);
                                    mainVoucherUI.PvDetailVoucherModelList.Add(detailVoucherUI);
                                }
                            }
                            // The model kept in the column-0 Tag is what AddUI reads to fill in
                            // the saved ID and number.
                            FPMainVoucher.ActiveSheet.Cells[i, 0].Tag = mainVoucherUI;
                            pvVoucherModelList.Add(mainVoucherUI);
                        }
                    }
                }

                #endregion

                // All marked rows go to CreatePV in one call, and its return value becomes the
                // result's Success.
                boInvokeResult.Success = PVManageForm.PVManageUIC.PVManageService.CreatePV(pvVoucherModelList,ref errMsg);

                //返回ID
                List<int> newTargPayIdList = new List<int>();

                // IDs are read from the models after CreatePV in list order, and the list is
                // returned whatever Success is; with no marked rows it is empty.
                for(int i = 0;i< pvVoucherModelList.Count;i++)
                {
                    newTargPayIdList.Add(pvVoucherModelList[i].TARGPAYID);   
                }

                return newTargPayIdList;
            }
            catch (Exception exption)
            {
                throw exption;
            }
        }

        /// <summary>
        /// 将界面数据写入数据对象VoucherModel中，然后再修改主表和细表。
        /// </summary>
        /// <param name="curRow"></param>
        private int ModiBussData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                // Commits any cell still being edited so the values read below are current.
                FPMainVoucher.EditMode = false;

                string errMsg = "";
                // Validation failure returns -1, which ModiBO never adds to its list.
                if (ValidateMustInputColumns(curRow, PVManageForm.PVManageUIC.RPDataGridStyleUIC,ref errMsg) == false)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }

                PVVoucherModel pvVoucherModel = new PVVoucherModel();
                Type pvVoucherType = System.Type.GetType("LANDANEX.RP.Model.PV.PVVoucherModel");

                // Columns are copied from 1 onward, skipping column 0, which holds the row's check
                // value and action mark.
                for (int i = 1; i < base.FPMainVoucher.ActiveSheet.ColumnCount; i++)
                    GetColumnInfoAndSetProperyOfDTO(pvVoucherModel, pvVoucherType, base.FPMainVoucher, curRow, i, 1);

                // BILLGENTYPE comes from the cell Tag and overrides the column copy, and PAYNAME
                // is turned into a code, just as in AddBussData.
                pvVoucherModel.BILLGENTYPE = base.FPMainVoucher.ActiveSheet.Cells[curRow, pvManageForm.PVManageUIC.BillGenTypeColIndex.Value].Tag.ToString();
                SetPayName(pvVoucherModel);

                // UpdatePV's return becomes Success; the ID below is returned either way, and
                // ModiBO keeps it only on success.
                boInvokeResult.Success = PVManageForm.PVManageUIC.PVManageService.UpdatePV(pvVoucherModel, ref errMsg);

                return pvVoucherModel.TARGPAYID;
            }
            catch (Exception exption)
            {
                // curRow is attached to the exception before it is rethrown, so the failing row
                // travels with it.
                AddExceptionData(this, exption, "curRow", curRow);
                throw exption;
            }
        }

        /// <summary>
        /// 根据预算拨款凭证编号，重新查询行表信息。主要是为了获取细表信息。
        /// </summary>
        /// <param name="targPayId"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool ReQueryVoucherRow(int targPayId, int rowIndex, int voucherTypeId,bool onlyMainVoucher)
        {

            try
            {
                // Only the first row of the result is used; zero rows means the voucher is gone,
                // which is warned about and stops PreModiUI.
                System.Data.DataTable dataTableMain = PVManageForm.PVManageUIC.PVManageService.FindPVData(targPayId);
                if (dataTableMain.Rows.Count == 0)
                {
                    base.ShowWarningMsg("查询不到当前数据，可能的情况是该凭证已经被别人修改，请重新查询后再尝试修改。");
                    return false;
                }

                //进行单据主体数据的列循环
                //获取单据的头部信息
                List<VmVoucherMainShow> voucherMainShowList = base.VMService.GetVoucherMainShow(voucherTypeId);

                // These variables are reused for each display column of the voucher type.
                int value = 0;
                string indexStr = "";
                int colIndex = -1;

                // Each displayed main column of the voucher type is checked; for columns backed by
                // an element source, the element item matching the stored value is written into
                // that row's cell Tag.
                foreach (VmVoucherMainShow actionColumnInfo in voucherMainShowList)
                {
                    /* 根据字段获取对象码
                     * 自制性指标的对象码在单据显示定义中对应的字段不为对象码，而是BudgetMisID.
                     * 因此处需要进行转化
                     * 
                     * 转化思路：发现此字段具有DTO属性，且字数据类型为一个整数时，设置其字段对象码为ElementItem,设置其字段名称为
                     *           对应的字类学科。 
                    */
                    DicTableColumn tableColumnInfo = base.DCService.GetSingleTableColumn(actionColumnInfo.ColumnID);
                    // Only columns with a SourceElement and a non-null database value are
                    // processed; all others leave their cell Tag untouched.
                    if (!string.IsNullOrEmpty(tableColumnInfo.SourceElement) && dataTableMain.Rows[0][tableColumnInfo.ColumnCode] != System.DBNull.Value)
                    {
                        // For data type "N" the value is read as an integer, and a value of 0 or
                        // an InputStyle of 3 is skipped.
                        if (tableColumnInfo.DataType == "N")
                        {
                            value = Convert.ToInt32(dataTableMain.Rows[0][tableColumnInfo.ColumnCode]);
                            if (actionColumnInfo.InputStyle != 3 && value != 0)
                            {
                                // The element item is looked up by its integer code; colIndex is
                                // -1 when the field is not shown in the grid, and then nothing is
                                // written.
                                ElementItem susMaterial = base.DCService.GetSingleElementItem(tableColumnInfo.SourceElement, value);
                                colIndex = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, tableColumnInfo.ColumnCode);
                                if (colIndex != -1)
                                    base.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag = susMaterial;

                            }
                        }
                        else if (tableColumnInfo.DataType == "S")
                        {
                            // For data type "S" an empty string or an InputStyle of 3 is skipped;
                            // other values are looked up by string code in the same way.
                            indexStr = dataTableMain.Rows[0][tableColumnInfo.ColumnCode].ToString();
                            if (actionColumnInfo.InputStyle != 3 && indexStr.Length > 0)
                            {
                                ElementItem susMaterial = base.DCService.GetSingleElementItem(tableColumnInfo.SourceElement, indexStr);
                                colIndex = PVManageForm.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(1, tableColumnInfo.ColumnCode);
                                if (colIndex != -1)
                                    base.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag = susMaterial;
                            }
                        }
                    }
                }

                // Reaching here means the voucher exists, even if no column needed a Tag.
                return true;
            }
            catch (Exception exption)
            {
                AddExceptionData(this, exption, "targPayId", targPayId);
                AddExceptionData(this, exption, "rowIndex", rowIndex);
                throw exption;
            }
        }

        /// <summary>
        /// 获取支出功能分类科目编码，为DTO添加支出功能科目编码字段赋值
        /// </summary>
        /// <param name="mainVoucherModel"></param>
        private void SetPayName(PVVoucherModel mainVoucherModel)
        {
            // The PayName column header Tag holds the column's ColumnInfo; when it is null or has
            // no SourceElement, PAYNAME keeps its value.
            LANDANEX.PT.FpSpeadControl.ColumnInfo columnInfo = (LANDANEX.PT.FpSpeadControl.ColumnInfo)(base.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0,pvManageForm.PVManageUIC.PayNameColIndex.Value].Tag);
            if (columnInfo != null && columnInfo.DicColumn.SourceElement.Length > 0)
            {

                //取列的对象类学科中的视图名（学科对象名）
                //取出用来显示的选项值，即应用系统编码字段名
                string tableCode = base.DCService.GetSingleTable(base.DCService.GetSingleElement(columnInfo.DicColumn.SourceElement).TableID).TableCode;
                // The element's table code and the column code of its source column name the table
                // and field that supply the code value.
                string voucherCodeColumn = base.DCService.GetSingleTableColumn(columnInfo.DicColumn.SourceColumnID.Value).ColumnCode;

                // Example: with column code CODE, schema "APP.", table code T and PAYNAME "A'B",
                // the query becomes select CODE from APP.T where itemid='A''B'; single quotes are
                // doubled and a null PAYNAME becomes an empty string.
                string strSQL = "select {0} from {1}{2} where itemid='{3}'";
                strSQL = string.Format(strSQL, voucherCodeColumn, Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, tableCode, (mainVoucherModel.PAYNAME ?? "").Replace("'", "''"));

                DataTable dt = PVManageForm.PVManageUIC.PVManageService.FindDataBySQL(strSQL);
                if (dt.Rows.Count > 0)
                {
                    // The first cell of the first row replaces PAYNAME; when no row matches,
                    // PAYNAME is left unchanged.
                    mainVoucherModel.PAYNAME = dt.Rows[0][0].ToString();
                }
            }
        }

        /// <summary>
        /// Returns true and fills refstr when any step record in t_mcstepdto has a source ccid and
        /// bill sequence matching a detail row of the voucher with this number; otherwise returns
        /// false and leaves refstr unchanged.
        /// </summary>
        private bool CheckIsReceived(string payno, ref string refstr)
        {
            string sql = string.Format(@"
                select t2.tovouchername,t2.tovoucherid,t1.toccid,t1.tobillid
                       from {0}t_mcstepdto t1,{0}t_mcstepdesc t2
                where t1.mcstepdescid=t2.itemid               
                and (t1.sourceccid,t1.sourcebillseq)  in (
                  select d.ccid,d.TARGPAYITEMID from {0}t_rptargpayvoucher v,{0}t_rptargpaydetail d
                  where v.TARGPAYID=d.TARGPAYID and v.TARGPAYNO='{1}')
                 order by t2.tovouchername,t1.toccid
                ", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, (payno ?? "").Replace("'", "''"));
            // Rows come back ordered by target voucher name and then ccid, which the grouping loop
            // below relies on.
            DataTable th = PVManageForm.PVManageUIC.PVManageService.FindDataBySQL(sql);
            if (th.Rows.Count > 0)
            {
                refstr = string.Format("当前凭证“{0}”无法取消拨付，因为已经被以下单据接收使用", payno);
                string oName = "";
                // A new target voucher name starts a new sentence and later ids with the same name
                // are joined with "、". Example: rows (A,1), (A,2), (B,5) give
                // "…使用。\r\n[A]对应的指标号为:1、2。\r\n[B]对应的指标号为:5", followed by the closing request.
                for (int i = 0; i < th.Rows.Count; i++)
                {
                    if (oName != th.Rows[i]["tovouchername"].ToString())
                    {
                        oName = th.Rows[i]["tovouchername"].ToString();
                        refstr += "。\r\n[" + oName + "]对应的指标号为:" + th.Rows[i]["toccid"].ToString();
                    }
                    else
                    {
                        refstr += "、" + th.Rows[i]["toccid"].ToString();
                    }
                }
                refstr += "。\r\n请先删除接收的对应单据后再试！";
                return true;
            }
            // No matching downstream record means the voucher can be unpaid.
            return false;
        }

        #endregion
    }
}
