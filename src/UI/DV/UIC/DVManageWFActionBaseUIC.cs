/*
 * Runs the workflow actions of a voucher management form. Each of add, modify, delete, payment and
 * its undo, and receipt import and its undo has three steps: a Pre…UI check that returns false to
 * stop the action, a …BO step that submits data or collects the bill IDs involved, and a …UI step
 * that resets the grids and status bar afterwards. Rows of the main grid carry their state in cell
 * tags: a non-empty tag in the DIREPAYID column marks a row that is in an open operation, and the
 * tag of column 0 holds the model built for submission. The form's CurRow links each Pre step to
 * the steps that follow it, and EditState moves between Browse, Append and Modify. The remaining
 * methods pass printing, query, template and save work on to the form's UIC objects, or open
 * dialogs for account edit, export, import and history.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;
using System.Windows.Forms;

using FarPoint.Win.Spread;
using Infragistics.Win.UltraWinStatusBar;
using DDTek.Oracle;

using LANDANEX.Framework;
using LANDANEX.Framework.DTO;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.RP.UI.BasicUIC.Fp;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.WF.Model;
using LANDANEX.PT.UI;
using LANDANEX.PT.UIControl;
using LANDANEX.RP.Model.DV;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.DC.Model.Table;
using LANDANEX.VM.Model;
using LANDANEX.DC;
using LANDANEX.PT.FpSpeadControl;

using Raltetec.Tools.DAC;
using ApplicationContext = Raltetec.Tools.UtilityLib.ApplicationContext;

using LANDANEX.RP.UI.DV.Forms;

namespace LANDANEX.RP.UI.DV.UIC
{
    /// <summary>
    /// The base class receives the form and both of its grids, so FPMainVoucher and FPDetailVoucher
    /// below are the form's fpMainVoucher and fpDetailVoucher.
    /// </summary>
    public class DVManageWFActionBaseUIC : RPWFActionBaseUIC
    {
        /// <summary>
        /// Holds the form passed to the constructor. Every action reaches the grids, option
        /// buttons, status bar panels and UIC objects through it.
        /// </summary>
        private DVManageForm dvManageForm;
        /// <summary>
        /// 存储发起操作记录行的行号
        /// </summary>
        private int mainVoucherOriginalRowIndex;

       /// <summary>
       /// 直接支付凭证管理窗口
       /// </summary>
        protected DVManageForm DVManageForm
        {
            get { return this.dvManageForm; }
        }

        /// <summary>
        /// The base call dereferences dvManageForm to get its two grids before the field is set, so
        /// a null form fails at construction.
        /// </summary>
        public DVManageWFActionBaseUIC(DVManageForm dvManageForm)
            : base(dvManageForm, dvManageForm.fpMainVoucher, dvManageForm.fpDetailVoucher)
        {
            this.dvManageForm = dvManageForm;
        }

        #region PreAddUI

        /// <summary>
        /// 新增操作的前界面处理
        /// </summary>
        /// <returns>执行成功失败</returns>
        public bool PreAddUI(WFActionDesc actionDesc)
        {
            // Returns true only when the form is in Browse state and is not showing done vouchers.
            // It then enters Append and starts source voucher selection after this method returns.
            try
            {
                if (this.DVManageForm.DVManageUIC.EditState != EditState.Browse)
                {//新增开始前需保证处于浏览态
                    // The voucher name fills the resource message, so the prompt names the kind of
                    // voucher that must be saved first.
                    this.ShowInformationMsg(string.Format(string.Format(Resource.INFO_PV_61005, this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName)));
                    return false;
                }

                //查询完成凭证时不允许修改
                if (this.DVManageForm.optDoneVoucher.Checked)
                {
                    // The message is built from the done-voucher option's caption, the voucher
                    // name and the action name, so it reads the same way for every refused action.
                    this.ShowExclamationMsg(string.Format("查询{0}的{1}不能{2}！", this.DVManageForm.optDoneVoucher.Text, this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName, actionDesc.Name));
                    return false;
                }

                //添加仍可编辑主记录
                this.FPMainVoucher.ActiveSheet.OperationMode = OperationMode.Normal;     
                // Append makes PreModiUI, PreDelUI, PrePaymentUI and Export refuse to start until
                // AddUI sets Browse again.
                this.DVManageForm.DVManageUIC.EditState = EditState.Append;
                // Panel 0 of the status bar shows the current operation. Panel 1 shows the total
                // amount and panel 2 the selected total, as the later methods set them.
                this.DVManageForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;

                // BeginInvoke posts SelectSourceVoucher to the form's message loop instead of
                // calling it here. PreAddUI can therefore return true to the workflow before the
                // selection runs with the same actionDesc.
                this.dvManageForm.BeginInvoke(new SelectSourceVoucherDelegate(dvManageForm.DVManageUIC.SelectSourceVoucher)
                    , actionDesc);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is shown and turned into false, so the workflow does not go on
                // with a half-prepared add.
                ShowErrorMsg(Resource.ERROR_PV_61006, ex);
                return false;
            }
        }

        #endregion

        #region AddBO

        /// <summary>
        /// 新增操作发送业务数据
        /// </summary>
        /// <returns>发送的单据ID</returns>
        public List<int> AddBO(BOInvokeResult boInvokeResult)
        {
            // When the result passed in has already failed, nothing is sent and null is returned.
            // Otherwise AddBussData validates and submits the rows, writes Success and ErrMsg into
            // the same result, and returns the IDs.
            try
            {
                List<int> addBills = null;
                if (boInvokeResult.Success)
                {
                    addBills = AddBussData(boInvokeResult);
                }

                return addBills;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region AddUI

        /// <summary>
        /// 新增操作的后界面处理
        /// </summary>
        public void AddUI()
        {
            // Runs after a successful add. It writes the submitted IDs and numbers back into the
            // rows that took part, locks those rows, and returns the form to Browse.
            try
            {
                //获取主记、明细相关列号
                int iDirePayItemColIndex = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN,
                    "DIREPAYID");
                // GetFieldVColNo maps a field code to its visible column in the main or detail
                // grid. The indices for DIREPAYID and DIREPAYNO are the ones written below.
                int iDirePayNoColIndex = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN,
                    "DIREPAYNO");
                int iDirePayItemIDColIndex = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN,
                    "DIREPAYITEMID");
                int iMemo_DetailColIndex = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_DETAIL,
                    "DIREPAYID");
                //重刷主记添加区的 单据编号
                DVVoucherModel dvvoucherModel = null;
                // This loop applies the same filter as AddBussData: it skips a null or empty tag
                // in the DIREPAYID column. The rows it handles are therefore exactly the rows
                // whose model was stored in the column 0 tag.
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (this.FPMainVoucher.ActiveSheet.Cells[i, this.DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Tag == null)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(this.FPMainVoucher.ActiveSheet.Cells[i, this.DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Tag.ToString()))
                    {
                        continue;
                    }
                    // Clearing the tag ends the row's part in the operation, so a later add or
                    // modify does not treat it as pending again.
                    this.FPMainVoucher.ActiveSheet.Cells[i, this.DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Tag = "";
                    // The column 0 text is cleared, but column 0 stays unlocked after the row
                    // lock, so the row can still be ticked for delete, payment or import.
                    this.FPMainVoucher.ActiveSheet.Cells[i, 0].Text = "";
                    this.FPMainVoucher.ActiveSheet.Rows[i].Locked = true;
                    //逐行锁定，只有第一列可以多选
                    this.FPMainVoucher.ActiveSheet.Cells[i, 0].Locked = false;

                    // The grid style object applies its read-only look to the row. The lock on the
                    // whole row is set again after this call.
                    this.dvManageForm.DVManageUIC.DVDataGridStyleUIC.SetRowReadOnly(this.FPMainVoucher, i);

                    this.FPMainVoucher.ActiveSheet.Rows[i].Locked = true;

                    // The column 0 tag holds the DVVoucherModel that AddBussData stored. The
                    // DIREPAYID and DIREPAYNO values on that model after submission are copied
                    // into the visible cells.
                    dvvoucherModel = (LANDANEX.RP.Model.DV.DVVoucherModel)this.FPMainVoucher.ActiveSheet.Cells[i, 0].Tag;
                    //单据编号、ID回刷
                    this.FPMainVoucher.ActiveSheet.Cells[i, iDirePayItemColIndex].Text = dvvoucherModel.DIREPAYID.ToString();
                    this.FPMainVoucher.ActiveSheet.Cells[i, iDirePayNoColIndex].Text = dvvoucherModel.DIREPAYNO;
                    // The row header text is restored from its tag. If that tag is null, ToString
                    // throws and the exception reaches the caller.
                    this.FPMainVoucher.ActiveSheet.RowHeader.Cells[i, 0].Text = this.FPMainVoucher.ActiveSheet.RowHeader.Cells[i, 0].Tag.ToString();

                }

                //解锁UI
                this.DVManageForm.DVManageUIC.EditState = EditState.Browse;
                this.DVManageForm.sbState.Panels[0].Text = "操作状态：浏览";

                // Returns the cursor to the row that was active when AddBussData started.
                // AddBussData reloaded the detail grid for each submitted row, so the details are
                // queried again here.
                this.FPMainVoucher.ActiveSheet.ActiveRowIndex = this.mainVoucherOriginalRowIndex;
                // The details are reloaded and CurRow is updated only when that row holds a model.
                // Otherwise the detail grid keeps what the submission loop last loaded.
                if (this.FPMainVoucher.ActiveSheet.Cells[this.mainVoucherOriginalRowIndex, 0].Tag != null)
                {
                    this.DVManageForm.DVManageUIC.QueryDetailVouchers(this.mainVoucherOriginalRowIndex);
                    this.DVManageForm.CurRow = this.mainVoucherOriginalRowIndex;
                }

                // The grid goes back to single selection, as ModiUI also does when it ends an
                // edit.
                this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.SetSingleSelect();
                this.FPMainVoucher.Focus();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region PreModiUI

        /// <summary>
        /// 修改操作的前界面处理
        /// </summary>
        /// <returns>执行成功失败</returns>
        public bool PreModiUI(WFActionDesc actionDesc)
        {
            // Returns true only after the row is unlocked for editing and the form is in Modify.
            // Every refusal shows a message and returns false without changing the row.
            try
            {
                if (this.DVManageForm.DVManageUIC.EditState != EditState.Browse)
                {//修改开始前需保证处于浏览态
                    // Modify may start only from Browse, so an unsaved add or edit has to be saved
                    // first.
                    this.ShowInformationMsg(string.Format("请首先保存当前{0}。", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                //查询完成凭证时不允许修改
                if (this.DVManageForm.optDoneVoucher.Checked)
                {
                    this.ShowExclamationMsg(string.Format("查询{0}的{1}不能{2}！", this.DVManageForm.optDoneVoucher.Text, this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName, actionDesc.Name));
                    return false;
                }

                // An empty grid and a missing active row are checked separately, so the user sees
                // which of the two is the problem.
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    this.ShowInformationMsg(string.Format("没有{0}！", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                if (this.FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    this.ShowInformationMsg(string.Format("请选择要修改的{0}！", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                // CurRow is fixed here. ModiBO and ModiUI both use it, so the row that is active
                // now is the row saved and reset later, even if the cursor moves in between.
                DVManageForm.CurRow = this.FPMainVoucher.ActiveSheet.ActiveRowIndex;
                this.FPMainVoucher.ActiveSheet.OperationMode = OperationMode.Normal;
                string tag = "";
                // The DIREPAYID cell tag holds the ID of the action already open on the row. The
                // edit goes ahead when that tag is empty or holds a different action ID, and is
                // refused only when it equals this action's ID. For example, with
                // actionDesc.ActionDescID 7, a tag of "" or "5" proceeds and a tag of "7" shows
                // the warning.
                if (this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, this.DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Tag != null)
                {
                    tag = this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, this.DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Tag.ToString();
                }

                //如果是第一次修改“修改”，否则提示
                if (string.IsNullOrEmpty(tag) || !string.IsNullOrEmpty(tag) && !string.Equals(tag, actionDesc.ActionDescID.ToString()))
                {
                    //每次修改重新读取当前行的要素信息
                    int iDirePayID = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN,
                        "DirePayID")].Text);
                    // The row's element cells are reloaded from the database before editing. If
                    // the voucher is gone, the method returns false. If the DIREPAYID cell text is
                    // not an integer, Convert throws and the catch below reports it.
                    if (!ReQueryVoucherRow(iDirePayID, DVManageForm.CurRow, this.DVManageForm.MainBillTypeID, false))
                    {
                        return false;
                    }

                    // Every cell of the row is made writable first. The generation type, amount
                    // and number cells are then locked again as needed.
                    for (int i = 0; i < FPMainVoucher.ActiveSheet.ColumnCount; i++)
                    {
                        this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.SetCellReadOnly(this.FPMainVoucher, DVManageForm.CurRow, i, false);
                    }

                    // The generation type comes from the tag, not the text, of the BILLGENTYPE
                    // column. A null tag makes ToString throw on the AMT line, and the catch
                    // reports it.
                    object oBillGenType = this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, this.DVManageForm.DVManageUIC.BillGenTypeColIndex.Value].Tag;
                    //金额按生成方式控制 ,单据编号只读
                    int AMTColIndex = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(
                                 SpreadUtils.V_MAIN, "AMT");
                    int DIREPAYNOColNo = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(
                                 SpreadUtils.V_MAIN, "DIREPAYNO");

                    this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, this.DVManageForm.DVManageUIC.BillGenTypeColIndex.Value].Locked = true;
                    // The amount can be edited only when the generation type is not "1". For
                    // example, a tag of "1" locks AMT, and "2" leaves it open.
                    this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, AMTColIndex].Locked = oBillGenType.ToString() == "1";
                    // GetFieldVColNo returns -1 when DIREPAYNO is not configured as a visible
                    // column, so the lock is skipped in that case.
                    if (DIREPAYNOColNo != -1)
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, DIREPAYNOColNo].Locked = true;
                    }

                    //设置当前操作
                    this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, this.DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Tag = actionDesc.ActionDescID.ToString();

                    // Column 0 shows the action ID while the edit is open, and it is locked so the
                    // selection cell cannot be changed during Modify. ModiUI clears the text and
                    // unlocks it.
                    this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, 0].Text = actionDesc.ActionDescID.ToString();
                    //编辑“修改”单元格
                    this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, 0].Locked = true;

                    // Focus goes to the detail grid, and the status panel names the action that is
                    // now running.
                    this.FPDetailVoucher.Focus();
                    this.DVManageForm.DVManageUIC.EditState = EditState.Modify;
                    this.DVManageForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;

                    //要在行头记录信息
                    this.FPMainVoucher.ActiveSheet.RowHeader.Cells[DVManageForm.CurRow, 0].Tag = this.FPMainVoucher.ActiveSheet.RowHeader.Cells[DVManageForm.CurRow, 0].Text;

                    this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.SetRowNewState(SpreadUtils.V_MAIN, DVManageForm.CurRow);

                    // True tells the workflow that the row is ready. ModiBO then reads the same
                    // CurRow when saving.
                    return true;
                }
                else
                {
                    // This branch is reached only when the row's tag already equals this action's
                    // ID, meaning the same modify is still open on the row.
                    this.ShowExclamationMsg("当前行已经开始了一个操作，因此不能再次进入修改操作。请首先完成前一操作后再修改当前记录。");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the requery, the ID conversion or the cell access end here and
                // return false, so the workflow does not call ModiBO.
                ShowErrorMsg("修改预算拨款凭证时出现错误！", ex);
                return false;
            }
        }

        #endregion

        #region ModiBO

        /// <summary>
        /// 修改操作发送业务数据
        /// </summary>
        /// <returns>修改的单据ID</returns>
        public List<int> ModiBO(BOInvokeResult boInvokeResult)
        {
            // The list gets the ID only when Success is true. When validation fails, ModiBussData
            // returns -1 with Success false, so the list is empty in that case.
            try
            {
                List<int> modiBills = new List<int>();

                int modiBillId = ModiBussData(DVManageForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    modiBills.Add(modiBillId);
                }

                return modiBills;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region ModiUI

        /// <summary>
        /// 修改操作的后界面处理
        /// </summary>
        public void ModiUI(WFActionDesc actionDesc)
        {
            try
            {
                // The base method clears the action column and makes CurRow read-only again. This
                // undoes the unlocking that PreModiUI did.
                ClearActionColumnAndSetCurrentRowReadonly(DVManageForm.CurRow);

                //解锁UI
                this.DVManageForm.DVManageUIC.EditState = EditState.Browse;
                // Only after the edit is saved does the form go back to Browse, which lets modify,
                // delete, payment and export start again.
                this.DVManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                //状态栏提示合计
                DVManageForm.sbState.Panels[1].Text = "合计数：" + DVManageForm.DVManageUIC.GetSumAmt().
                    ToString("N", CultureInfo.InvariantCulture) + "元";
                // Panel 2 is filled from GetSelectedSumAmt, the total of the rows that are
                // currently ticked.
                DVManageForm.sbState.Panels[2].Text = "选中项合计：" + DVManageForm.DVManageUIC.GetSelectedSumAmt().
                    ToString("N", CultureInfo.InstalledUICulture) + "元";

                //清空编辑处理过程，为再次编辑准备
                this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, this.DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Tag = "";
                // Clearing the column 0 text and the DIREPAYID tag lets PreModiUI accept a new
                // edit on this row.
                this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, 0].Text = "";

                // Column 0 is unlocked so the row can be ticked again for batch actions.
                this.FPMainVoucher.ActiveSheet.Cells[DVManageForm.CurRow, 0].Locked = false;
                //恢复为单选
                this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.SetSingleSelect();
                // The header text is restored from the tag PreModiUI saved. This call assumes
                // PreModiUI ran for CurRow first, because a null tag would throw.
                this.FPMainVoucher.ActiveSheet.RowHeader.Cells[DVManageForm.CurRow, 0].Text = this.FPMainVoucher.ActiveSheet.RowHeader.Cells[DVManageForm.CurRow, 0].Tag.ToString();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region PreDelUI

        /// <summary>
        /// 删除操作的前界面处理
        /// </summary>
        /// <returns>执行成功失败</returns>
        public bool PreDelUI(WFActionDesc actionDesc)
        {
            // Refuses while an add or edit is unsaved, on the done-voucher view, on an empty grid
            // and with no active row. It then returns the user's answer to the confirmation
            // prompt.
            try
            {
                switch (this.DVManageForm.DVManageUIC.EditState)
                {
                    case EditState.Append:
                        ShowInformationMsg(string.Format("请首先保存新增的{0}。", DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Modify:
                        ShowInformationMsg(String.Format("请首先保存修改的{0}。", DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    default:
                        break;
                }

                //查询完成凭证时不允许修改
                if (this.DVManageForm.optDoneVoucher.Checked)
                {
                    this.ShowExclamationMsg(string.Format("查询{0}的{1}不能{2}！", this.DVManageForm.optDoneVoucher.Text, this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName, actionDesc.Name));
                    return false;
                }

                // Any EditState other than Append or Modify, Browse included, falls through to
                // these checks.
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    this.ShowInformationMsg(string.Format("没有{0}！", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                if (this.FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    this.ShowInformationMsg(string.Format("请选择要删除的{0}！", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                // CurRow is set to the active row, and the method returns true only when the
                // dialog answer is OK. DelBO still collects every ticked row, not only CurRow.
                DVManageForm.CurRow = this.FPMainVoucher.ActiveSheet.ActiveRowIndex;

                //请确认是否删除
                return (this.ShowQuestionMsg(string.Format("确定要删除当前的{0}吗？", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName)) == DialogResult.OK);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("删除操作的前界面处理出现错误！", ex);
                return false;
            }
        }
        #endregion

        #region DelBO

        /// <summary>
        /// 删除操作收集选中的单据
        /// </summary>
        /// <returns>选中的单据ID</returns>
        public List<int> DelBO(BOInvokeResult boInvokeResult)
        {
            // Collects the IDs of rows whose column 0 value converts to true. Convert.ToBoolean
            // returns false for a null value, so unticked rows and rows never ticked are skipped.
            // If nothing is ticked, the list is empty.
            try
            {
                List<int> delBills = new List<int>();
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {//如果“选择”列为True，则将该条业务数据添加入list
                        // The ID is parsed from the DIREPAYID cell text. Text that is not an
                        // integer throws, and the exception reaches the caller.
                        delBills.Add(Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[i, this.DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Text));
                    }
                }

                return delBills;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DelUI

        /// <summary>
        /// 删除操作的后界面处理
        /// </summary>
        public void DelUI(WFActionDesc actionDesc)
        {
            //清除明细
            DVManageForm.DVManageUIC.DVDataGridStyleUIC.ClearActiveSheetRow(this.FPDetailVoucher);
            //从主记中移除选中的行
            for (int i = this.FPMainVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
            {
                // The loop runs from the last row to the first, so removing row i does not shift
                // rows that are still to be visited. For example, with rows 1 and 2 ticked out of
                // 4, row 2 is removed first and then row 1.
                if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                {//如果“选择”列为True，移除行
                    this.FPMainVoucher.ActiveSheet.RemoveRows(i, 1);
                }
            }

            // The detail grid was emptied before the removals. The detail grid is loaded again
            // below only if any main rows are left.
            this.FPMainVoucher.Focus();

            //解锁UI
            this.DVManageForm.DVManageUIC.EditState = EditState.Browse;
            this.DVManageForm.sbState.Panels[0].Text = "操作状态：浏览";
            //状态栏提示合计
            DVManageForm.sbState.Panels[1].Text = "合计数：" + DVManageForm.DVManageUIC.GetSumAmt().
                      ToString("N", CultureInfo.InvariantCulture) + "元";
            // The ticked rows were just removed, so the selected total is set to zero directly
            // instead of being recomputed.
            DVManageForm.sbState.Panels[2].Text = "选择项合计：0.00元";

            //选中最后一行
            if (this.FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                // The last remaining row becomes active. RowCount is positive inside this block,
                // so the index is at least 0.
                int selectRowIndex = this.dvManageForm.fpMainVoucher.ActiveSheet.Rows.Count - 1;
                if (selectRowIndex < 0)
                {
                    selectRowIndex = 0;
                }

                this.FPMainVoucher.ActiveSheet.ActiveRowIndex = selectRowIndex;
                this.FPMainVoucher.Focus();

                //主记选中后刷新明细
                this.DVManageForm.DVManageUIC.QueryDetailVouchers(selectRowIndex);
                // CurRow follows the new active row, so the next Pre step and the detail grid
                // refer to the same voucher.
                this.DVManageForm.CurRow = selectRowIndex;
            }

            // The success message uses the action's own name, so the same method serves any
            // delete-type action.
            this.ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
        }

        #endregion

        #region PrePaymentUI

        /// <summary>
        /// Payment needs rows, Browse-like state and the undone view. The base UnivPreCheckUI makes
        /// the final decision, and its result is returned as is.
        /// </summary>
        public bool PrePaymentUI(WFActionDesc actionDesc)
        {
            try
            {
                // Unlike the other Pre checks, the empty-grid test comes before the EditState test
                // here.
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    //没有业务数据
                    this.ShowInformationMsg("没有业务数据。");
                    return false;
                }

                //需处于浏览状态
                string billTypeName;
                // billTypeName is assigned only in the default branch. The compiler accepts this
                // because the other branches return.
                switch (this.DVManageForm.DVManageUIC.EditState)
                {
                    case EditState.Append:
                    case EditState.Modify:
                        this.ShowExclamationMsg(string.Format("请保存后在进行{0}。", actionDesc.Name));
                        return false;
                    default:
                        billTypeName = this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName;
                        break;
                }

                //查询已完成凭证时不允许操作
                if (this.DVManageForm.optDoneVoucher.Checked)
                {
                    this.ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", this.DVManageForm.optDoneVoucher.Text, billTypeName, actionDesc.Name));
                    return false;
                }

                // The voucher name and action name are passed to the base check, which shows its
                // own messages when it refuses.
                return UnivPreCheckUI(billTypeName, actionDesc.Name);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("拨付操作的前界面处理出现错误！", ex);
                return false;
            }
        }

        #endregion

        #region  PreUnPaymentUI

        /// <summary>
        /// The reverse of payment: it is refused while the undone option is checked, so it runs
        /// only on the other view. The base check then decides.
        /// </summary>
        public bool PreUnPaymentUI(WFActionDesc actionDesc)
        {
            try
            {
                string billTypeName = this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName;
                //查询未完成凭证时不允许操作
                if (this.DVManageForm.optUndoVoucher.Checked)
                {
                    this.ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", this.DVManageForm.optUndoVoucher.Text, billTypeName, actionDesc.Name));
                    return false;
                }

                return UnivPreCheckUI(billTypeName, actionDesc.Name);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("取消拨付操作的前界面处理出现错误！", ex);
                return false;
            }
        }

        #endregion

        #region PaymentBO

        /// <summary>
        /// 拨付操作收集选中的单据
        /// </summary>
        /// <returns>选中的单据ID</returns>
        public List<int> PaymentBO(BOInvokeResult boInvokeResult)
        {
            // Collects the ticked rows' DIREPAYID values in the same way as DelBO, so the IDs sent
            // to payment match the rows ticked on screen.
            try
            {
                List<int> paymentBills = new List<int>();
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {//如果“选择”列为True，则将该条业务数据添加入list
                        paymentBills.Add(Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[i, this.DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Text));
                    }
                }

                return paymentBills;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region PaymentUI

        /// <summary>
        /// UnivCheckUI from the base class finishes the payment on the UI side. After that, the
        /// details of the base form's current row are reloaded.
        /// </summary>
        public void PaymentUI(WFActionDesc actionDesc)
        {
            try
            {
                base.UnivCheckUI(actionDesc.Name);
                //刷新明细
                if (BussnessForm.CurRow >= 0)
                {
                    // A CurRow below 0 means no row is current, so the detail grid is left as it
                    // is.
                    this.DVManageForm.DVManageUIC.QueryDetailVouchers(BussnessForm.CurRow);
                }

                this.ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
                //状态栏提示合计
                DVManageForm.sbState.Panels[1].Text = "合计数：" + DVManageForm.DVManageUIC.GetSumAmt().
                     ToString("N", CultureInfo.InvariantCulture) + "元";
                // The selected total is reset to zero as text, the same way as after a delete.
                DVManageForm.sbState.Panels[2].Text = "选择项合计：0.00元";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region PreImpPayCredUI

        /// <summary>
        /// Importing receipts is refused on the done-voucher view. Otherwise UnivPreDownUI from the
        /// base class decides.
        /// </summary>
        public bool PreImpPayCredUI(WFActionDesc actionDesc)
        {
            try
            {
                string billTypeName = this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName;
                if (this.DVManageForm.optDoneVoucher.Checked)
                {
                    this.ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", this.DVManageForm.optDoneVoucher.Text, billTypeName, actionDesc.Name));
                    return false;
                }

                return UnivPreDownUI(billTypeName, actionDesc.Name);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("导入回单的前界面处理出现错误！", ex);
                return false;
            }
        }

        #endregion

        #region PreUnImpPayCredUI

        /// <summary>
        /// Undoing an import needs the DIREPAYNO column. It is refused for any ticked voucher that
        /// already has a clearing-quota record, and on the undone view.
        /// </summary>
        public bool PreUnImpPayCredUI(WFActionDesc actionDesc)
        {
            try
            {
                string billTypeName = this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName;
                int direPayNoColNo = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN,
                                "DIREPAYNO");
                // Without a visible DIREPAYNO column the numbers cannot be read, so the check
                // stops before any database query.
                if (direPayNoColNo == -1)
                {
                    this.ShowExclamationMsg(string.Format("{0}的主单没有启用 单据编号[DIREPAYNO] 列！", this.VoucherDefineInfo.VoucherName));
                    return false;
                }

                //查询单据关联的财政直接支付清算额度，如果存在，则不能进行"取消拨付"操作
                string direPayNo = "";
                string strSql = "";
                DataTable oTable = null;
                // One query is run for each ticked row. The first row that has a match stops the
                // whole action, so later rows are not checked.
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {//如果“选择”列为True，则检查该条业务数据
                        direPayNo = this.FPMainVoucher.ActiveSheet.Cells[i, direPayNoColNo].Text;
                        // The schema prefix comes from the service. Single quotes in the number
                        // are doubled to keep it inside the SQL literal, so a number O'1 is sent
                        // as 'O''1'.
                        strSql = string.Format("select dpcqno from {0}t_rpdirepayqunt t where t.direpayno = '{1}'"
                            , this.DVManageForm.DVManageUIC.DVManageService.Schema, direPayNo.Replace("'", "''"));
                        oTable = this.DVManageForm.DVManageUIC.DVManageService.FindDataBySQL(strSql);
                        if (oTable.Rows.Count > 0)
                        {
                            // Placeholders {2} and {3} appear out of order in the text. {3} is the
                            // dpcqno value from the first matching record, and {2} is the action
                            // name.
                            this.ShowExclamationMsg(string.Format("编号为：[{0}] 的 {1} 已经生成了直接支付清算额度 [{3}]，因此该单据不能{2}。"
                                , direPayNo, this.VoucherDefineInfo.VoucherName, actionDesc.Name, oTable.Rows[0][0].ToString()));
                            return false;
                        }
                    }
                }

                //查询未完成凭证时不允许操作
                if (this.DVManageForm.optUndoVoucher.Checked)
                {
                    this.ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", this.DVManageForm.optUndoVoucher.Text, billTypeName, actionDesc.Name));
                    return false;
                }

                return UnivPreDownUI(billTypeName, actionDesc.Name);
            }
            catch (Exception ex)
            {
                ShowErrorMsg("回单取消导入前界面处理出现错误！", ex);
                return false;
            }
        }

        #endregion

        #region ImpPayCredBO

        /// <summary>
        /// 导入回单操作收集选中的单据
        /// </summary>
        /// <returns>选中的单据ID</returns>
        public List<int> ImpPayCredBO(BOInvokeResult boInvokeResult)
        {
            // Collects the ticked rows' IDs in the same way as PaymentBO. The workflow then
            // imports receipts for exactly those vouchers.
            try
            {
                List<int> paymentBills = new List<int>();
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {//如果“选择”列为True，则将该条业务数据添加入list
                        paymentBills.Add(Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[i, this.DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Text));
                    }
                }

                return paymentBills;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region ImpPayCredUI

        public void ImpPayCredUI(WFActionDesc actionDesc)
        {
            try
            {
                // The base UnivDownUI finishes the import on the UI side. After that, the details
                // of the current row and the status totals are refreshed.
                base.UnivDownUI(actionDesc.Name);
                //刷新明细
                if (BussnessForm.CurRow >= 0)
                {
                    this.DVManageForm.DVManageUIC.QueryDetailVouchers(BussnessForm.CurRow);
                }

                this.ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
                //状态栏提示合计
                DVManageForm.sbState.Panels[1].Text = "合计数：" + DVManageForm.DVManageUIC.GetSumAmt().
                     ToString("N", CultureInfo.InvariantCulture) + "元";
                DVManageForm.sbState.Panels[2].Text = "选择项合计：0.00元";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region ModiAccount

        /// <summary>
        /// Edits the payee account of the active row. It updates the database first and then the
        /// grid, and only when the dialog ends with OK.
        /// </summary>
        public void ModiAccount()
        {
            // CheckModify also sets CurRow and puts "*" in the row header. That mark is cleared at
            // the end of this method whatever the outcome.
            if (CheckModify())
            {
                int ReciName = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo
                    (SpreadUtils.V_MAIN, "RECINAME");
                int ReciBankName = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(
                     SpreadUtils.V_MAIN, "RECIBANKNAME");
                int ReciBankNo = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(
                     SpreadUtils.V_MAIN, "RECIBANKNO");
                int ReciAccount = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(
                     SpreadUtils.V_MAIN, "RECIACCOUNT");

                // The current payee values fill the dialog, so the user starts from what is stored
                // in the grid.
                string AccountName = this.FPMainVoucher.ActiveSheet.Cells[this.DVManageForm.CurRow, ReciName].Text;
                string BankName = this.FPMainVoucher.ActiveSheet.Cells[this.DVManageForm.CurRow, ReciBankName].Text;
                string BankNo = this.FPMainVoucher.ActiveSheet.Cells[this.DVManageForm.CurRow, ReciBankNo].Text;
                string AccountNo = this.FPMainVoucher.ActiveSheet.Cells[this.DVManageForm.CurRow, ReciAccount].Text;

                DVModifyAccount dvma = new DVModifyAccount(DVManageForm.MenuID, AccountName, BankName, BankNo, AccountNo);

                // Cancel or any result other than OK leaves both the database and the grid
                // unchanged.
                if (dvma.ShowDialog() == DialogResult.OK) //只有取消修改除外
                {
                    try
                    {
                        AccountName = dvma.ultAccountName.Text;
                        BankName = dvma.txtBankName.Text;
                        BankNo = dvma.txtBankNo.Text;
                        AccountNo = dvma.txtAccountNo.Text;

                        int iDirePayItemColIndex = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN,
                            "DIREPAYID");
                        // The voucher ID is parsed from the DIREPAYID cell text of CurRow. A
                        // conversion error is caught below and shown as a save failure.
                        int iDirePayID = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[this.DVManageForm.CurRow, iDirePayItemColIndex].Text);

                        //更新数据库
                        UpdateAccount(AccountName, BankName, BankNo, AccountNo, iDirePayID);

                        //更新Spread界面
                        this.FPMainVoucher.ActiveSheet.Cells[this.DVManageForm.CurRow, ReciName].Text = dvma.ultAccountName.Text;
                        // The grid cells are updated only after UpdateAccount returns. If the
                        // database update throws, the grid keeps its old values.
                        this.FPMainVoucher.ActiveSheet.Cells[this.DVManageForm.CurRow, ReciBankName].Text = dvma.txtBankName.Text;
                        this.FPMainVoucher.ActiveSheet.Cells[this.DVManageForm.CurRow, ReciBankNo].Text = dvma.txtBankNo.Text;
                        this.FPMainVoucher.ActiveSheet.Cells[this.DVManageForm.CurRow, ReciAccount].Text = dvma.txtAccountNo.Text;

                        ShowInformationMsg("保存收款账户信息成功！");
                    }
                    catch (Exception ex)
                    {
                        ShowErrorMsg("修改直接支付凭证收款账户时出现错误！", ex);
                    }
                }

                // The "*" mark is removed after OK, Cancel or an error, so the header returns to
                // normal in every case.
                this.FPMainVoucher.ActiveSheet.RowHeader.Cells[DVManageForm.CurRow, 0].Text = "";
            }
        }

        #endregion

        #region CheckModify

        /// <summary> 判断所选数据项是否允许改正收款人账户信息
        /// </summary>
        /// <returns>bool</returns>
        public bool CheckModify()
        {
            // Account editing is allowed only away from the undone view, with rows present and an
            // active row. On success the row is marked for ModiAccount.
            try
            {
                //查询未完成凭证时不允许操作
                if (this.DVManageForm.optUndoVoucher.Checked)
                {
                    this.ShowExclamationMsg(string.Format("{0}的{1}不能修改收款账户信息！", this.DVManageForm.optUndoVoucher.Text, this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }


                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    this.ShowInformationMsg(string.Format("没有{0}！", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                if (this.FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    this.ShowInformationMsg(string.Format("请选择要修改收款账户的{0}！", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                DVManageForm.CurRow = this.FPMainVoucher.ActiveSheet.ActiveRowIndex;
                // The "*" in the row header shows which row is being edited while the account
                // dialog is open.
                this.FPMainVoucher.ActiveSheet.RowHeader.Cells[DVManageForm.CurRow, 0].Text = "*";
                return true;
            }
            catch (Exception ex)
            {
                ShowErrorMsg("判断直接支付凭证修改状态时出现错误！", ex);
                return false;
            }
        }

        #endregion

        #region UpdatePOBAccount

        /// <summary>
        ///     -修改收款人账户信息
        /// </summary>
        public void UpdateAccount(string ReciName, string ReciBankName, string ReciBankNo, string ReciAccount, int DiRepayId)
        {
            // The schema prefix comes from the application parameters. The "?" markers are
            // positional, so the parameters below must be added in the same order: four account
            // fields, then the ID.
            string AModiStrSQL = string.Format(@"Update {0}t_rpdirepayvoucher set  " +
                                                "reciname=?,recibankname=?,recibankno=?,reciaccount=? " +
                                                "where direpayid=?", ApplicationContext.AppParameters.Schema);
            DACParameters parameterCol = new DACParameters();

            // Each text field is sent as a VarChar of size 100.
            OracleParameter _ReciName = new OracleParameter("reciname", OracleDbType.VarChar, 100);
            _ReciName.Value = ReciName;
            parameterCol.Add(_ReciName);

            OracleParameter _ReciBankName = new OracleParameter("recibankname", OracleDbType.VarChar, 100);
            _ReciBankName.Value = ReciBankName;
            parameterCol.Add(_ReciBankName);

            OracleParameter _ReciBankNo = new OracleParameter("recibankno", OracleDbType.VarChar, 100);
            _ReciBankNo.Value = ReciBankNo;
            parameterCol.Add(_ReciBankNo);

            OracleParameter _ReciAccount = new OracleParameter("reciaccount", OracleDbType.VarChar, 100);
            _ReciAccount.Value = ReciAccount;
            parameterCol.Add(_ReciAccount);

            // The ID is bound as Int64 even though the method takes an int, so every int value
            // fits.
            OracleParameter _DiRepayId = new OracleParameter("direpayid", OracleDbType.Int64, 22);
            _DiRepayId.Value = DiRepayId;
            parameterCol.Add(_DiRepayId);

            // The number of rows changed is not checked. An ID that matches no row updates nothing
            // and raises no error here.
            DBAccess.ExecuteNonQuery(CommandType.Text, AModiStrSQL, parameterCol, false);
        }

        #endregion

        #region Query

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            // The query is run by the form's DVManageUIC, which refills the grids.
            this.DVManageForm.DVManageUIC.QueryPVVoucher();
        }
        #endregion

        /// <summary>
        /// 取消
        /// </summary>
        public void Cancel()
        {
            // Cancelling is handled by DVManageUIC.
            this.DVManageForm.DVManageUIC.Cancel();
        }

        #region SaveVoucher

        /// <summary>
        /// 保存凭证
        /// </summary>
        public void SaveVoucher()
        {
            // The current row and a resource message naming the voucher are passed to Save, which
            // uses the message when saving fails.
            this.DVManageForm.DVManageUIC.Save(this.DVManageForm as BaseForm, base.FPMainVoucher, BussnessForm.CurRow, string.Format(Resource.ERROR_PV_61012, base.VoucherDefineInfo.VoucherName));
        }

        #endregion

        #region DesginTemplate

        /// <summary>
        ///   模版设计
        /// </summary>
        public void DesginTemplate()
        {
            // Template design is handled by DVManageUIC.
            this.DVManageForm.DVManageUIC.DesignTemplate();
        }

        #endregion

        /// <summary>
        /// 预览
        /// </summary>
        public void Preview()
        {
            // Preview is handled by DVManageUIC, with false as the argument.
            this.DVManageForm.DVManageUIC.Preview(false);
        }

        /// <summary>
        /// 打印
        /// </summary>
        public void Print()
        {
            // Printing is handled by DVManageUIC, with false as the argument.
            this.DVManageForm.DVManageUIC.Print(false);
        }

        #region 打印设置

        /// <summary>
        /// 打印设置
        /// </summary>
        public void PrintSet()
        {
            // Errors are shown to the user and not rethrown, so the print menu stays usable.
            try
            {
                this.DVManageForm.DVManageUIC.PrintSet();
            }
            catch (Exception ex)
            {
                ShowErrorMsg("打印设置出现错误！", ex);
            }
        }

        #endregion

        #region 打印微调

        /// <summary>
        /// 打印微调
        /// </summary>
        public void PrintOffsetSet()
        {
            // Print offset errors are shown in the same way as print setup errors.
            try
            {
                this.DVManageForm.DVManageUIC.PrintOffsetSet();
            }
            catch (Exception ex)
            {
                ShowErrorMsg("打印微调出现错误！", ex);
            }
        }

        #endregion

        #region 导出

        /// <summary>
        /// Writes each ticked voucher to its own gb2312 XML file in a folder the user picks. It is
        /// refused during Append, Modify or Import, on an empty grid, or without a valid active
        /// row.
        /// </summary>
        public void Export()
        {
            try
            {
                switch (this.DVManageForm.DVManageUIC.EditState)
                {
                    case EditState.Append:
                        ShowExclamationMsg("新建凭证时不能导出计划明细。");
                        return;
                    case EditState.Modify:
                        ShowExclamationMsg("修改凭证时不能导出计划明细。");
                        return;
                    case EditState.Import:
                        ShowExclamationMsg("导出凭证时不能导出计划明细。");
                        return;
                    default:
                        break;
                }

                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowExclamationMsg(string.Format("没有{0}！", base.VoucherDefineInfo.VoucherName));
                    return;
                }

                // The active row has to be in range even though the loop exports ticked rows, not
                // the active row.
                int iSelectRow = this.FPMainVoucher.ActiveSheet.ActiveRowIndex;
                if (iSelectRow < 0 || iSelectRow > (this.FPMainVoucher.ActiveSheet.RowCount - 1))
                {
                    ShowExclamationMsg(string.Format("请指定要导出的{0}。", base.VoucherDefineInfo.VoucherName));
                    return;
                }

                FolderBrowserDialog folderDlg = new FolderBrowserDialog();
                folderDlg.Description = "指定导出路径";
                // Cancelling the folder dialog skips the whole export without a message.
                if (folderDlg.ShowDialog(this.BussnessForm) == DialogResult.OK)
                {
                    string sqlStr = "";
                    string billNo = "";
                    int billNoColIndex = -1;

                    DataTable dataTable = null;
                    StringBuilder sbXML = new StringBuilder();
                    string fileName = "";
                    StreamWriter sw = null;

                    billNoColIndex = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN,
                                    "DIREPAYNO");

                    // Only ticked rows are exported. If nothing is ticked, no file is written but
                    // the completion prompt still appears.
                    for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                    {
                        if (Convert.ToBoolean(this.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                        {
                            billNo = this.FPMainVoucher.ActiveSheet.Cells[i, billNoColIndex].Text;

                            // The query joins lookup tables to turn stored IDs into codes and
                            // names. Each alias becomes an attribute name in the XML. The table
                            // comes from the voucher's main table definition, and quotes in the
                            // number are doubled.
                            sqlStr = string.Format(@"
select t.direpayno as PAYNO,t4.itemcode as FUNDCLASSCODE,t.PAYDATE as PAYDATE,t.ccid as SNO,t.AMT as FUNDS,
t1.itemcode as SECTORCODE, t1.itemname as SECTORNAME,t2.itemcode as UNITCODE, t2.itemname as UNITNAME, t2.unitgbcode as UNITGBCODE,
t3.itemcode as SUBJCODE,t5.itemcode as DESUBJCODE, t.programcode as ITEMCODE, t.programname as ITEMNAME, t.DIGEST as COURSE, 
t.payname as PAYUNITNAME, t.payaccount as PAYUNITACCOUNT, t.paybankname as PAYUNITBANK, t.paybankno as PAYUNITBANKCODE,
t.RECINAME as RECIUNITNAME, T.RECIACCOUNT as RECIUNITACCOUNT, T.RECIBANKNAME as RECIUNITBANK 
from {0}{1} t 
left join {0}t_dicbaseunit t1 on t.BDGSECTOR =t1.itemid 
left join {0}t_dicbaseunit t2 on t.bdgagency=t2.itemid 
left join {0}t_dicbasesubject t3 on t.expfunc=t3.itemid 
left join {0}t_dicbasedesubject t5 on t.EXPECONOMIC=t5.itemid
left join {0}t_dicenumitem t4 on t4.elementcode='FUNDTYPE' and t4.itemid=t.fundtype 
Where t.direpayno='{2}'", this.DVManageForm.DVManageUIC.DVManageService.Schema,
base.VoucherMainTableDefine.TableCode, billNo.Replace("'", "''"));

                            dataTable = this.DVManageForm.DVManageUIC.DVManageService.FindDataBySQL(sqlStr);

                            // When a voucher is missing, the export stops at once. Files already
                            // written for earlier rows stay in the folder.
                            if (dataTable.Rows.Count == 0)
                            {
                                ShowExclamationMsg(string.Format("无法查询到凭证：{0}的数据。请确认该凭证是否已被删除。", billNo));
                                return;
                            }

                            // The file is named after the voucher number. For example, number ABC
                            // in folder D:\out gives D:\out\ABC.xml.
                            fileName = Path.Combine(folderDlg.SelectedPath, billNo + ".xml");

                            if (File.Exists(fileName))
                            {
                                DialogResult dr = this.ShowQuestionMsg(fileName + "已经存在。\r\n" +
                                    "要替换它吗？", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question);

                                // Yes overwrites the file, No skips this voucher and goes on to
                                // the next ticked row, and Cancel ends the export.
                                switch (dr)
                                {
                                    case DialogResult.No:
                                        continue;
                                    case DialogResult.Cancel:
                                        return;
                                    default:
                                        break;
                                }
                            }

                            // The builder is reused for each file, so it is emptied before each
                            // voucher's XML is built.
                            sbXML.Remove(0, sbXML.Length);
                            // The declared encoding gb2312 matches the encoding the StreamWriter
                            // uses, so the file's bytes agree with its header.
                            sbXML.Append(@"<?xml version=""1.0"" encoding=""gb2312""?>");
                            sbXML.Append(@"<PAYCRED ");
                            for (int kr = 0; kr < dataTable.Rows.Count; kr++)
                            {
                                for (int kc = 0; kc < dataTable.Columns.Count; kc++)
                                {
                                    // Each column becomes an attribute of the single PAYCRED
                                    // element. SecurityElement.Escape replaces <, >, &, " and ' in
                                    // the value, so any text fits inside the quotes.
                                    sbXML.Append(dataTable.Columns[kc].ColumnName + @"=""" + SecurityElement.Escape(dataTable.Rows[kr][kc].ToString()) + @""" ");
                                }
                            }
                            sbXML.Append(@"></PAYCRED>");

                            // false means overwrite, not append. Close flushes the text to the
                            // file before the next voucher.
                            sw = new StreamWriter(fileName, false, Encoding.GetEncoding("gb2312"));
                            sw.Write(sbXML.ToString());
                            sw.Close();
                        }
                    }

                    // After the loop the user may open the target folder in Explorer. Either
                    // answer ends the method.
                    if (this.ShowQuestionMsg("导出操作已成功完成。是否打开导出目录？", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        ProcessStartInfo prc = new ProcessStartInfo();
                        prc.Arguments = folderDlg.SelectedPath;
                        prc.FileName = "explorer.exe";
                        prc.WindowStyle = ProcessWindowStyle.Normal;
                        Process.Start(prc);
                    }
                    else
                    {
                        return;
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                ShowErrorMsg("导出直接支付凭证时出现错误！", ex);
            }
        }

        #endregion

        #region 导入

        public void Import()
        {
            // The import dialog gets the application schema and the business form's icon. It is
            // shown modally over that form.
            ImportForm frm = new ImportForm(ApplicationContext.AppParameters.Schema);
            frm.Icon = this.BaseBussnessForm.Icon;
            frm.ShowDialog(this.BaseBussnessForm);
        }

        #endregion

        /// <summary>
        /// Opens the workflow history of the active row's voucher. This needs rows, no pending add,
        /// edit or import, and a valid active row.
        /// </summary>
        public void GetBillHistory()
        {
            try
            {
                if (this.FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    this.ShowInformationMsg("没有选中的单据！");
                    return;
                }

                //需处于浏览状态
                switch (this.DVManageForm.RPBaseUIC.EditState)
                {
                    case EditState.Append:
                        this.ShowInformationMsg(string.Format("请首先保存新增的{0}。", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modify:
                        this.ShowInformationMsg(string.Format("请首先保存修改的{0}。", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Import:
                        this.ShowInformationMsg(string.Format("请首先保存导入的{0}。", this.DVManageForm.DVManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    default:
                        break;
                }

                int iRow = this.FPMainVoucher.ActiveSheet.ActiveRowIndex;

                if (iRow >= 0)
                {
                    // GetCurrentBillId reads the DIREPAYID value of the row through
                    // RPDataGridStyleUIC. The workflow description is looked up from the form's
                    // menu ID.
                    int iBillID = base.GetCurrentBillId("DIREPAYID", iRow, this.DVManageForm.RPBaseUIC.RPDataGridStyleUIC);  //获取当前单据ID
                    int iWFDescID = base.WFService.FindWFDescByMenu(DVManageForm.MenuID);

                    // The history dialog is modal, so this method returns only after the user
                    // closes it.
                    new HistoryForm(iWFDescID, iBillID).ShowDialog(this.DVManageForm);
                }
                else
                {
                    this.ShowInformationMsg("没有选中的单据！");
                    return;
                }

                return;
            }
            catch (Exception ex)
            {
                ShowErrorMsg("查询单据历史时出现错误！", ex);
            }
        }

        #region 查询直接支付凭证

        /// <summary>
        /// 查询直接支付凭证
        /// </summary>
        public void QueryVoucher()
        {
            // Query mode uses DVQueryUIC instead of DVManageUIC. Both the query and the totals
            // come from that object.
            try
            {
                this.DVManageForm.DVQueryUIC.QueryMainVoucher();

                //状态栏提示合计
                DVManageForm.sbState.Panels[1].Text = "合计数：" + DVManageForm.DVQueryUIC.GetSumAmt().
                     ToString("N", CultureInfo.InvariantCulture) + "元";
                // A new query starts with nothing ticked, so the selected total is set to zero.
                DVManageForm.sbState.Panels[2].Text = "选择项合计：0.00元";
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg("查询单据历史时出现错误！", ex);
            }
        }

        #endregion

        #region 预览

        /// <summary>
        /// 预览
        /// </summary>
        public void PreviewForQuery()
        {
            // Preview in query mode is handled by DVQueryUIC.
            this.DVManageForm.DVQueryUIC.Preview(false);
        }
        #endregion

        #region 打印

        /// <summary>
        /// 打印
        /// </summary>
        public void PrintForQuery()
        {
            // Printing in query mode is handled by DVQueryUIC.
            this.DVManageForm.DVQueryUIC.Print(false);
        }
        #endregion

        #region Private AddBussData

        /// <summary>
        /// 新增发送业务数据（BO）
        /// </summary>
        /// <param name="boInvokeResult"></param>
        private List<int> AddBussData(BOInvokeResult boInvokeResult)
        {
            // Builds one model for each main row that has a non-empty DIREPAYID tag, with details
            // attached when needed. It submits them all in one CreateDV call and returns their
            // IDs.
            try
            {
                // Turning off edit mode on both grids ends any cell editing in progress, so the
                // values read below include the last entry typed.
                base.FPMainVoucher.EditMode = false;
                base.FPDetailVoucher.EditMode = false;

                // The form's list of new voucher DTOs is emptied at the start of every add.
                this.DVManageForm.ListNewVoucherDTO.Clear();

                List<DVVoucherModel> dvVoucherList = new List<DVVoucherModel>();

                DVVoucherModel dvVoucher = null;
                DVDetailVoucherModel dvDetailVoucher = null;

                //获取当前的ＤＴＯ（主记）
                System.Type type = System.Type.GetType("LANDANEX.RP.Model.DV.DVVoucherModel");
                //获取当前的ＤＴＯ（明细）
                Type ownerType = Type.GetType("LANDANEX.RP.Model.DV.DVDetailVoucherModel");

                //记录发起操作时的当前行号
                mainVoucherOriginalRowIndex = this.FPMainVoucher.ActiveSheet.ActiveRowIndex;

                // message collects the validation text and later the CreateDV text. Both are
                // handed back through ErrMsg.
                string message = "";
                // Rows with a null or empty DIREPAYID tag are not part of the add and are skipped.
                for (int i = 0; i < this.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    if (this.FPMainVoucher.ActiveSheet.Cells[i, DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Tag == null)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(this.FPMainVoucher.ActiveSheet.Cells[i, DVManageForm.DVManageUIC.DirePayIDColIndex.Value].Tag.ToString()))
                    {
                        continue;
                    }
                    //主体必录字段提示
                    if (!ValidateMustInputColumns(i, this.DVManageForm.DVManageUIC.DVDataGridStyleUIC, ref message))
                    {
                        // The first row that fails validation stops the whole batch before
                        // CreateDV, and null is returned. Models already stored in earlier rows'
                        // column 0 tags stay there.
                        boInvokeResult.Success = false;
                        boInvokeResult.ErrMsg = message;
                        return null;
                    }


                    dvVoucher = new DVVoucherModel();
                    // Rows whose BILLGENTYPE tag is "2" are neither requeried nor given details.
                    // Every other value gets both. A null tag throws, and the exception reaches
                    // the caller.
                    if (this.FPMainVoucher.ActiveSheet.Cells[i, this.DVManageForm.DVManageUIC.BillGenTypeColIndex.Value].Tag.ToString() != "2")
                    {
                        //重新匹配DTO对象,去掉层级显示
                        this.DVManageForm.DVManageUIC.ReQueryOneMainVoucherRowForElementItem(i);
                    }
                    //主体DTO处理
                    for (int j = 1; j < this.FPMainVoucher.ActiveSheet.ColumnCount; j++)
                    {
                        // Columns start at 1 because column 0 is the selection and operation
                        // column, not a model field.
                        base.GetColumnInfoAndSetProperyOfDTO(dvVoucher, type, base.FPMainVoucher, i, j, (int)SpreadUtils.V_MAIN);
                    }

                    // BILLGENTYPE is always set from the tag, whatever value the column copy gave
                    // it.
                    dvVoucher.BILLGENTYPE = this.FPMainVoucher.ActiveSheet.Cells[i, this.DVManageForm.DVManageUIC.BillGenTypeColIndex.Value].Tag.ToString();

                    //明细账处理
                    if (this.FPMainVoucher.ActiveSheet.Cells[i, this.DVManageForm.DVManageUIC.BillGenTypeColIndex.Value].Tag.ToString() != "2")
                    {
                        //批量发送时没有选中主记，直接查询明细
                        DVManageForm.DVManageUIC.QueryDetailVouchers(i);
                        // QueryDetailVouchers(i) loads row i's details into the detail grid before
                        // they are read. After the loop, the grid shows the details of the last
                        // row processed.
                        for (int k = 0; k < this.FPDetailVoucher.ActiveSheet.RowCount; k++)
                        {
                            dvDetailVoucher = new DVDetailVoucherModel();

                            //明细DTO处理
                            for (int myColIndex = 1; myColIndex < this.FPDetailVoucher.ActiveSheet.ColumnCount; myColIndex++)
                            {
                                // Detail columns also start at 1 and are mapped through the detail
                                // view.
                                base.GetColumnInfoAndSetProperyOfDTO(dvDetailVoucher, ownerType, base.FPDetailVoucher, k, myColIndex, (int)SpreadUtils.V_DETAIL);
                            }

                            dvVoucher.DvDetailVoucherModelList.Add(dvDetailVoucher);
                        }
                    }

                    // The model is stored in the row's column 0 tag. AddUI reads it back to show
                    // the ID and number after submission.
                    FPMainVoucher.ActiveSheet.Cells[i, 0].Tag = dvVoucher;

                    dvVoucherList.Add(dvVoucher);
                }

                //调用服务提交请求
                boInvokeResult.Success = this.DVManageForm.DVManageUIC.DVManageService.CreateDV(dvVoucherList, ref message);
                // The IDs below are read from the models after CreateDV, even when Success is
                // false.
                boInvokeResult.ErrMsg = message;

                //返回发送的单据ID
                List<int> addBills = new List<int>();
                for (int i = 0; i < dvVoucherList.Count; i++)
                {
                    addBills.Add(dvVoucherList[i].DIREPAYID);
                }

                return addBills;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Private ModiBussData
        /// <summary>
        /// 修改发送业务数据（BO）
        /// </summary>
        /// <param name="curRow"></param>
        private int ModiBussData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                //保存状态
                base.FPMainVoucher.EditMode = false;

                //主体必录字段提示
                string strMessage = "";
                // A missing required field sets Success false and returns -1. Nothing is sent to
                // UpdateDV in that case.
                if (!base.ValidateMustInputColumns(curRow, DVManageForm.DVManageUIC.DVDataGridStyleUIC, ref strMessage))
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = strMessage;
                    return -1;
                }
                //获取当前的ＤＴＯ
                DVVoucherModel dvVoucher = new DVVoucherModel();
                System.Type type = System.Type.GetType("LANDANEX.RP.Model.DV.DVVoucherModel");

                //DTO处理,直接录入行获取
                for (int i = 1; i < base.FPMainVoucher.ActiveSheet.ColumnCount; i++)
                {
                    // The model is filled from CurRow's main cells, starting at column 1. Details
                    // are not collected for a modify.
                    base.GetColumnInfoAndSetProperyOfDTO(dvVoucher, type, base.FPMainVoucher, curRow, i, (int)SpreadUtils.V_MAIN);
                }
                //无论如何设定都要有billgentype属性，操作后修改权限时会用到
                dvVoucher.BILLGENTYPE = this.FPMainVoucher.ActiveSheet.Cells[curRow, DVManageForm.DVManageUIC.BillGenTypeColIndex.Value].Tag.ToString();

                DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN, "PAYNAME");
                DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN, "PAYBANKNAME");
                DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN, "PAYBANKNO");
                DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN, "PAYACCOUNT");

                //使用DVManageservice修改数据
                boInvokeResult.Success = this.DVManageForm.DVManageUIC.DVManageService.UpdateDV(dvVoucher, ref strMessage);
                boInvokeResult.ErrMsg = strMessage;

                // The returned ID is the DIREPAYID value taken from the grid row.
                return dvVoucher.DIREPAYID;
            }
            catch (Exception ex)
            {
                // curRow is attached to the exception before it is rethrown, so the reported error
                // shows which row failed.
                base.AddExceptionData(this, ex, "curRow", curRow);
                throw ex;
            }
        }
        #endregion 

        #region ReQueryBussRow
        /// <summary>
        /// 进入修改状态后重新查询当前单据，刷新当前行各要素列的要素项
        /// </summary>
        /// <param name="direPayId"></param>
        /// <param name="rowIndex"></param>
        /// <returns>bool</returns> 
        private bool ReQueryVoucherRow(int direPayId, int rowIndex, int voucherTypeId, bool onlyMainVoucher)
        {
            try
            {
                // Reloads the voucher by ID. If no row comes back, the edit is refused with a
                // warning and false.
                DataTable dataTableMain = this.DVManageForm.DVManageUIC.DVManageService.FindDVData(direPayId);
                if (dataTableMain.Rows.Count == 0)
                {
                    this.ShowWarningMsg("查询不到当前数据，可能的情况是该计划已经被别人修改，请重新查询后再尝试修改。");
                    return false;
                }
                //获取主记录显示列
                List<VmVoucherMainShow> listMainShow = this.VMService.GetVoucherMainShow(voucherTypeId);
                // For each displayed main column that has a source element, numeric data type and
                // a non-null value, the stored ID is replaced with that element's item object in
                // the cell tag.
                int iDmElementItemID = 0;
                int iCol = -1;
                foreach (VmVoucherMainShow oMainShow in listMainShow)
                {
                    DicTableColumn column = this.DCService.GetSingleTableColumn(oMainShow.ColumnID);
                    if (!string.IsNullOrEmpty(column.SourceElement) && column.DataType == "N"
                        && dataTableMain.Rows[0][column.ColumnCode] != DBNull.Value
                        )
                    {
                        iDmElementItemID = Convert.ToInt32(dataTableMain.Rows[0][column.ColumnCode]);
                        // Custom combo cells and ID 0 are skipped, so those tags keep their
                        // current values.
                        if (oMainShow.InputStyle != ((int)CellTypeEnum.ComboBoxCustomCell)
                            && iDmElementItemID != 0)
                        {
                            ElementItem elementItem = this.DCService.GetSingleElementItem(column.SourceElement, iDmElementItemID);
                            iCol = this.DVManageForm.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(SpreadUtils.V_MAIN, column.ColumnCode);
                            // A column that is configured but not visible returns -1, and its tag
                            // is not touched.
                            if (iCol != -1)
                            {
                                this.FPMainVoucher.ActiveSheet.Cells[rowIndex, iCol].Tag = elementItem;
                            }
                        }
                    }
                }

                // True means the row's element tags now match the database, and PreModiUI goes on
                // to unlock the row.
                return true;
            }
            catch (Exception ex)
            {
                // Both the ID and the row are attached to the exception for the error report
                // before it is rethrown.
                base.AddExceptionData(this, ex, "direPayId", direPayId);
                base.AddExceptionData(this, ex, "rowIndex", rowIndex);
                throw ex;
            }
        }

        #endregion

        #region SelectSourceVoucherDelegate
        /// <summary>
        /// The signature matches DVManageUIC.SelectSourceVoucher, so PreAddUI can pass it to
        /// BeginInvoke with the action description.
        /// </summary>
        private delegate void SelectSourceVoucherDelegate(WFActionDesc actionDesc);
        #endregion
    }
}
