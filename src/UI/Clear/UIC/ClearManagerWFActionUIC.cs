/*
 * Runs the workflow actions of the clear voucher screen on a ClearManageForm: add, save, delete,
 * batch print and preview, history, query, import and download. The actions come in groups of
 * three: a Pre…UI check that refuses while an add, modify or import is unsaved; a business step
 * that fills a BOInvokeResult and returns the affected voucher IDs; and a …UI step that brings the
 * main and detail Spread sheets up to date. State is shared through the form: its CurRow, the
 * EditState kept by ClearManagerUIC, and the main row's Tag. SaveBussDataForAddAndImp puts the
 * saved model in that Tag, and AddUI reads it back, so AddUI depends on a successful save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.UI;
using LANDANEX.PT.UIControl;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.RP.Model.Clear;
using LANDANEX.RP.UI.Clear.Forms;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.Framework.DTO;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.CLEAR.Forms;
using LANDANEX.WF.Model;
using LANDANEX.VM.Model;
using LANDANEX.PT.Report.FastReportNet;
using System.IO;

namespace LANDANEX.RP.UI.Clear.UIC
{
    /// <summary>
    /// 申请划款凭证的划款操作
    /// </summary>
    internal class ClearManagerWFActionUIC : RPWFActionBaseUIC
    {
        #region members

        /// <summary>
        /// The form whose sheets, CurRow, status bar and ClearManagerUIC every action reads and
        /// writes; it is set once, in the constructor.
        /// </summary>
        private ClearManageForm clearManageForm = null;

        /// <summary>
        /// Has the same signature as ClearManagerUIC.SelectSourceVoucher, so that PreAddUI can
        /// queue that method through BeginInvoke.
        /// </summary>
        private delegate void SelectSourceVoucherDelegate(WFActionDesc actionDesc);

        #endregion
        internal ClearManageForm ClearManageForm
        {
            get { return this.clearManageForm; }
        }

        #region constructor

        /// <summary>
        /// The form's main and detail voucher sheets go to the base class, which exposes them as
        /// FPMainVoucher and FPDetailVoucher.
        /// </summary>
        public ClearManagerWFActionUIC(ClearManageForm clearManageForm):base(clearManageForm, clearManageForm.fpMainVoucher, clearManageForm.fpDetailVoucher)
        {
            this.clearManageForm = clearManageForm;
        }

        #endregion

        #region Add 划款

        /// <summary>
        /// 增加操作
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns></returns>
        /// <example>
        /// 1. 检查当前编辑状态
        /// 2. 插入新行和设置默认值
        /// 3. 重新进行行填充
        /// </example>
        public bool PreAddUI(WFActionDesc actionDesc)
        {
            // Any exception is shown to the user and reported as false, so a failed add never
            // leaves the sheets in the add state.
            try
            {

                // A new voucher can start only from Browser; in any other edit state the user is
                // told to finish first and nothing changes.
                if (this.ClearManageForm.ClearManagerUIC.EditState != EditState.Browser)
                {
                    base.ShowInformationMsg(
                        string.Format(
                            string.Format(Resource.INFO_PV_61005, this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName)));
                    return false;
                }

                //添加新行
                int newCurRow = base.FPMainVoucher.ActiveSheet.RowCount;
                // With existing rows, a row is inserted after the last one. On an empty sheet the
                // postfix ++ hands back the old count before raising it, so RowCount 0 gives
                // newCurRow 0 and one row.
                if (newCurRow > 0)
                {
                    base.FPMainVoucher.ActiveSheet.Rows.Add(newCurRow, 1);
                }
                else
                {
                    newCurRow = (base.FPMainVoucher.ActiveSheet.Rows.Count++);
                }
                base.FPMainVoucher.ActiveSheet.Rows[newCurRow].VerticalAlignment =
                    CellVerticalAlignment.Center;
                // The row header text is kept in its Tag so that AddUI can restore the header once
                // the new row is saved.
                base.FPMainVoucher.ActiveSheet.RowHeader.Cells[newCurRow, 0].Tag =
                    base.FPMainVoucher.ActiveSheet.RowHeader.Cells[newCurRow, 0].Text;

                // The first argument 1 picks the main voucher layout, just as 2 picks the detail
                // layout in AddUI's column lookups.
                this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.SetRowNewState(1, newCurRow);


                //设置活动行
                this.BussnessForm.CurRow = newCurRow;
                base.FPMainVoucher.Focus();
                base.FPMainVoucher.ActiveSheet.SetActiveCell(newCurRow, 0);

                //清空附表的行
                this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.ClearActiveSheetRow(base.FPDetailVoucher);


                //设置从单据数据源的查询条件中来的值的单元格只读
                int sourceColIndex = -1;
                // Every filter column taken from the source-data query must also be a main voucher
                // column. Each one found is locked on the new row and its ColumnInfo is marked
                // ForbidModify, so the user cannot change those values.
                for (int i = 0; i < this.ClearManageForm.ClearManagerUIC.FilterColumns.Count; i++)
                {
                    sourceColIndex = this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(
                        1, this.ClearManageForm.ClearManagerUIC.FilterColumns[i]);
                    // GetFieldVColNo returns -1 for a column the main layout does not have. The
                    // configuration is then unusable, so the row just inserted (CurRow was set to
                    // it above) is removed again and the add is refused.
                    if (sourceColIndex == -1)
                    {
                        //如果主体要素配置中不存在数据源要素配置中的列
                        base.ShowWarningMsg("单据配置错误！\r\n\r\n数据源要素配置中的列必须在主单据要素配置中存在！\r\n\r\n请通过管理平台，调整单据定义。");
                        // Only one row is removed, the one at CurRow; the filter columns locked on
                        // earlier passes need no undoing because that row is gone.
                        base.FPMainVoucher.ActiveSheet.Rows.Remove(this.BussnessForm.CurRow, 1);
                        return false;
                    }

                    this.FPMainVoucher.ActiveSheet.Cells[newCurRow, sourceColIndex].Locked = true;
                    //如果是转入的单据，则设置只读
                    ((ColumnInfo)this.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, sourceColIndex].Tag)
                        .ForbidModify = true;
                }
                //设置新增时主界面单据状态
                FPMainVoucher.ActiveSheet.OperationMode = OperationMode.Normal;
                //加入默认值，注意转入值
                if (this.ClearManageForm.CurRow == 0)
                {
                    //如果第一次输入划款凭证
                    this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.SetDefaultValue(
                        1, this.ClearManageForm.CurRow);
                    //赋予默认付款方式，为转账，方便和页面展现一致
                    this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.SetMainVoucherDefaultValue(
                        this.ClearManageForm.CurRow, "PAYTYPE", "PAYTYPE", "02");
                }
                else
                {
                    //重新查询上一条单据，再复制其值
                    int clearID =
                        Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[this.ClearManageForm.CurRow - 1,
                            ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(1, "CLEARID")].Text);
                    // The row above is re-queried before copying so that its cell Tags hold fresh
                    // element items; if the record can no longer be found, the add stops here.
                    if (!ReQueryVoucherRow(clearID, this.ClearManageForm.CurRow - 1, this.ClearManageForm.MainBillTypeID))
                    {
                        return false;
                    }
                    ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.CopyValuesFromOneRow(1,
                                                   this.ClearManageForm.CurRow - 1, this.ClearManageForm.CurRow);
                }
                //申请编号必须重新输入
                this.FPMainVoucher.ActiveSheet.Cells[this.ClearManageForm.CurRow,
                    this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(1, "APPLNO")].Text = "";

                //选中行
                this.FPMainVoucher.ActiveSheet.ActiveRowIndex = this.ClearManageForm.CurRow;


                //显示单据操作ID
                this.FPMainVoucher.ActiveSheet.Cells[newCurRow, 0].Text = actionDesc.ActionDescID.ToString();
                // Column 0 holds the action ID in its text and tag and is locked; AddUI clears
                // this text when the add is finished.
                this.FPMainVoucher.ActiveSheet.Cells[newCurRow, 0].Tag = actionDesc.ActionDescID.ToString();
                this.FPMainVoucher.ActiveSheet.Cells[newCurRow, 0].Locked = true;

                //更改编辑状态
                this.ClearManageForm.ClearManagerUIC.EditState = EditState.ToAdd;
                // The status bar shows the action name while the add is in progress; AddUI and
                // DelUI set it back to browse.
                this.ClearManageForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;

                //调用方法转到单据的显示
                this.ClearManageForm.BeginInvoke(
                    new SelectSourceVoucherDelegate(this.ClearManageForm.ClearManagerUIC.SelectSourceVoucher),
                    new object[] { actionDesc });


                //新增主表行完成，增加附表数据"汇总"行
                this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.AddSumRow(base.FPDetailVoucher);

                return true;
            }
            catch (Exception exp)
            {
                // Errors in the add preparation are shown with a fixed resource message and the
                // exception, and the caller gets false.
                base.ShowErrorMsg(Resource.ERROR_PV_61006, exp);
                return false;
            }
        }
        /// <summary>
        /// 重新查询并填充一行单据主表数据
        /// </summary>
        private bool ReQueryVoucherRow(int clearID, int rowIndex,int voucherTypeId)
        {
            // Exceptions are not handled here: the three arguments are attached to the exception
            // with AddExceptionData and it is thrown again to PreAddUI, which shows it.
            try
            {
                // The stored record for clearID is fetched; only its first row is used later.
                DataTable dt= ClearManageForm.ClearManagerUIC.ClearManageService.FindClearData(clearID);
                // An empty result means the voucher is no longer stored as it was. The user is
                // warned and false tells PreAddUI not to copy anything.
                if (dt.Rows.Count==0)
                {
                    base.ShowWarningMsg("查询不到当前数据，可能的情况是该单据已经被别人修改，请重新查询后再尝试修改。");
                    return false;
                }
                // The list of main-voucher display columns for the voucher type decides which
                // cells get an element item.
                List<VmVoucherMainShow> vmVoucherMainShowList = this.VMService.GetVoucherMainShow(voucherTypeId);
                int colIndex = -1;
                int tag =0;
                string strTag = "";
                DicTableColumn tableColumn;
                ElementItem el;
                // For each display column whose table column has a SourceElement, the stored value
                // is turned into an element item and put in the Tag of the matching cell on
                // rowIndex; columns without a SourceElement are skipped.
                foreach (VmVoucherMainShow v in vmVoucherMainShowList)
                {
                    tableColumn = this.DCService.GetSingleTableColumn(v.ColumnID);
                    if (string.IsNullOrEmpty(tableColumn.SourceElement)) continue;
                    // For type "N" the stored value is converted to an integer. A value of 0, or
                    // InputStyle 3, skips the column, and the element is looked up by that
                    // integer.
                    if (tableColumn.DataType == "N")
                    {
                        tag = Convert.ToInt32(dt.Rows[0][tableColumn.ColumnCode]);
                        if (v.InputStyle == 3 || tag == 0) continue;
                        el = this.DCService.GetSingleElementItem(tableColumn.SourceElement,tag);
                        // A column missing from the main layout (-1) still had its element looked
                        // up, but no cell is written.
                        colIndex = ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(1, tableColumn.ColumnCode);
                        if (colIndex != -1)
                        {
                            base.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag = el;
                        }
                        continue;
                    }
                    // For type "S" the value is used as text. An empty string, or InputStyle 3,
                    // skips the column; columns of any other DataType are ignored.
                    if (tableColumn.DataType == "S")
                    {
                        strTag = dt.Rows[0][tableColumn.ColumnCode].ToString();
                        if (v.InputStyle == 3 || string.IsNullOrEmpty(strTag)) continue;
                        el = this.DCService.GetSingleElementItem(tableColumn.SourceElement, strTag);
                        colIndex = ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(1, tableColumn.ColumnCode);
                        if (colIndex != -1)
                        {
                            base.FPMainVoucher.ActiveSheet.Cells[rowIndex, colIndex].Tag = el;
                        }
                    }
                }
                return true;
                
            }
            catch (Exception err)
            {
                AddExceptionData(this, err, "clearID", clearID);
                AddExceptionData(this, err, "rowIndex", rowIndex);
                AddExceptionData(this, err, "voucherTypeId", voucherTypeId);
                throw err;
            }
        }
        /// <summary>
        /// Business step of an add: it saves the current row and returns a list holding the new
        /// CLEARID, or an empty list when the BOInvokeResult says the save failed.
        /// </summary>
        public List<int> AddBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> result = new List<int>();
                // On a failed validation or save, AddBussData returns -1 and sets Success to
                // false, so -1 never reaches the result.
                int clearID = AddBussData(this.ClearManageForm.CurRow, boInvokeResult);
                //成功则把当前单据返回并加入到result中
                if (boInvokeResult.Success)
                {
                    result.Add(clearID);
                }
                return result;
            }
            catch (Exception err)
            {
                throw err;
            }
           
        }
        /// <summary>
        /// Final UI step of an add. It puts the form back in browse state, locks the saved row, and
        /// writes the IDs of the saved model into the main row and into every detail row.
        /// </summary>
        public void AddUI()
        {
            try
            {

                //更改编辑状态
                this.ClearManageForm.ClearManagerUIC.EditState = EditState.Browser;
                this.ClearManageForm.sbState.Panels[0].Text = "操作状态：浏览";


                int rowIndex = this.ClearManageForm.CurRow;

                //清除操作ID
                this.FPMainVoucher.ActiveSheet.Cells[rowIndex, 0].Text = "";

                //设置行样式为外部意义的状态
                this.FPMainVoucher.ActiveSheet.Rows[rowIndex].Locked = true;
                // The whole row is locked first and then column 0 is unlocked again, so only that
                // first cell stays editable in the saved row.
                this.FPMainVoucher.ActiveSheet.Cells[rowIndex, 0].Locked = false;
                this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.SetRowReadOnly(
                    base.FPMainVoucher, rowIndex);
                // Brings back the header text that PreAddUI kept in the header cell's Tag; a
                // header Tag that was never set would make ToString throw here.
                this.FPMainVoucher.ActiveSheet.RowHeader.Cells[rowIndex, 0].Text =
                    this.FPMainVoucher.ActiveSheet.RowHeader.Cells[rowIndex, 0].Tag.ToString();
                this.FPMainVoucher.ActiveSheet.Cells[ClearManageForm.CurRow, 0].Text = "";

                //将原有的主表，明细表行的附加属性设置为InDatabase,主要适用于修改状态和新增后，修改状态
                for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    // Every detail row is marked InDatabase, because after the save all of them
                    // are stored records.
                    this.FPDetailVoucher.ActiveSheet.Rows[i].Tag = DetailRowState.InDatabase;
                }

                // The row Tag is the ClearVoucherModel that SaveBussDataForAddAndImp puts there
                // after a successful Create; with no Tag, the ID columns are left as they are.
                if(this.FPMainVoucher.ActiveSheet.Rows[this.ClearManageForm.CurRow].Tag!=null)
                {
                    int clearID =((ClearVoucherModel )this.FPMainVoucher.ActiveSheet.Rows[this.ClearManageForm.CurRow].Tag).CLEARID;//只有CLEARID的值取法特殊，根据销毁对象判断，否则取当前行的指定列
                    int billID =((ClearVoucherModel)this.FPMainVoucher.ActiveSheet.Rows[this.ClearManageForm.CurRow].Tag).CLEARID;//原程序此处应取得BILLID，只是主表和附表合并后，BILLID和CLEARID是同一个值
                    string applno = ((ClearVoucherModel)this.FPMainVoucher.ActiveSheet.Rows[this.ClearManageForm.CurRow].Tag).APPLNO;

                    // Each target column is looked up by field name, and a result of -1 (column
                    // not in the layout) means that cell is not written.
                    int clearIDColIndex = this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(1, "CLEARID");
                    int billIDColIndex = this.ClearManageForm.ClearManagerUIC.BillIDColIndex.Value;
					int applnoColIndex =this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(1,"APPLNO");
                    if (clearIDColIndex != -1)
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[this.ClearManageForm.CurRow, clearIDColIndex].Text = clearID.ToString();
                    }
                    if (billIDColIndex != -1)
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[this.ClearManageForm.CurRow, billIDColIndex].Text = billID.ToString();
                    }
                    if (applnoColIndex != -1)
                    {
                        this.FPMainVoucher.ActiveSheet.Cells[this.ClearManageForm.CurRow, applnoColIndex].Text = applno;
                    }
                    this.FPMainVoucher.ActiveSheet.RowHeader.Cells[this.ClearManageForm.CurRow, 0].Text =
                        this.FPMainVoucher.ActiveSheet.RowHeader.Cells[this.ClearManageForm.CurRow, 0].Tag.ToString();

                    //替换附表的BillTypeID等值
                    clearIDColIndex = this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(
                        2, "CLEARID");
                    billIDColIndex = this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(2,
                                                                                                               "BILLID");
                    int billSeqColIndex = this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(
                       2, "BILLSEQ");
                    // Each detail row gets the new voucher's ID in its CLEARID and BILLID columns;
                    // a column missing from the configuration (-1) is skipped.
                    for (int i = 0; i < this.FPDetailVoucher.ActiveSheet.RowCount; i++)
                    {
                        if (clearIDColIndex != -1)
                        {
                            this.FPDetailVoucher.ActiveSheet.Cells[i, clearIDColIndex].Text = clearID.ToString();
                        }
                        if (billIDColIndex != -1)
                        {
                            this.FPDetailVoucher.ActiveSheet.Cells[i, billIDColIndex].Text = billID.ToString();
                        }
                    }
                
                }

                // Ends by going back to single selection on the grid.
                this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.SetSingleSelect();
            }
            catch (Exception err)
            {
                throw err;
            }
          
        }
        #endregion

        /// <summary>
        /// 将新增/导入的划款凭证保存到数据库
        /// </summary>
        /// <param name="curRow">新增/导入的划款凭证在主表中所处的Excel的行数</param>
        /// <returns>返回新保存的划款凭证的ID</returns>
        private int AddBussData(int curRow, BOInvokeResult boInvokeResult)
        {
            try
            {
                //停止编辑单元格的数据，让Spread把最后修改的单元格数据赋给dataset
                this.FPMainVoucher.EditMode = false;
                this.FPDetailVoucher.EditMode = false;
                //检查录入的单据完整性
                string checkLackMsg = "";
                // When a required column is empty, the list of missing items from
                // ValidateMustInputColumns becomes ErrMsg and nothing is saved; the -1 returned
                // marks the failure.
                if (!this.ValidateMustInputColumns(curRow,
                                       (FpSpreadStyle)this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC,
                                       ref checkLackMsg))
                {
                    boInvokeResult.Success=false;
                    boInvokeResult.ErrMsg = checkLackMsg;
                    return -1;
                }

                return SaveBussDataForAddAndImp(curRow, boInvokeResult);
            }
            catch (Exception err)
            {
                // The row index is attached to the exception before it is thrown again to the
                // caller.
                AddExceptionData(this, err, "curRow", curRow);
                throw err;
            }
        }

        /// <summary>
        /// 将新增/导入的划款凭证保存到数据库
        /// </summary>
        /// <param name="curRow">新增/导入的划款凭证在主表中所处的Excel的行数</param>
        /// <returns>返回新保存的划款凭证的ID</returns>
        private int SaveBussDataForAddAndImp(int curRow,BOInvokeResult boInvokeResult)
        {
            try
            {
                string strMsg = "";
                // The form's list of new voucher DTOs is emptied before each save.
                ClearManageForm.ListNewVoucherDTO.Clear();

                List<ClearVoucherModel> tmpVoucherList = new List<ClearVoucherModel>();


                ClearVoucherModel ClearVoucher = null;
                ClearDetailModel ClearVoucherDetail = null;

                // The two model types are resolved by full name and passed to
                // GetColumnInfoAndSetProperyOfDTO, which fills each property from its column.
                System.Type voucherModelType = System.Type.GetType("LANDANEX.RP.Model.Clear.ClearVoucherModel");
                System.Type voucherDetailModelType = System.Type.GetType("LANDANEX.RP.Model.Clear.ClearDetailModel");

                ClearVoucher = new ClearVoucherModel();
                // Columns start at 1, so column 0, which holds the action ID or the selection
                // mark, is never copied into the model.
                for (int j = 1; j < base.FPMainVoucher.ActiveSheet.ColumnCount; j++)
                {
                    //取出UI界面上的值，并设置给DTO
                    base.GetColumnInfoAndSetProperyOfDTO((VoucherDTO)ClearVoucher, voucherModelType,
                                                          base.FPMainVoucher, curRow, j, 1);
                }

                // Every row of the detail sheet becomes its own ClearDetailModel in the voucher's
                // ClearDetailModelList.
                for (int i = 0; i < base.FPDetailVoucher.ActiveSheet.RowCount; i++)
                {
                    ClearVoucherDetail = new ClearDetailModel();
                    for (int j = 1; j < base.FPDetailVoucher.ActiveSheet.ColumnCount; j++)
                    {
                        base.GetColumnInfoAndSetProperyOfDTO((VoucherDTO)ClearVoucherDetail,
                                                             voucherDetailModelType, base.FPDetailVoucher, i, j, 2);
                    }
                    ClearVoucher.ClearDetailModelList.Add(ClearVoucherDetail);
                }

                // Create reports success as a bool and fills strMsg on failure; both outcomes are
                // copied into boInvokeResult.
                bool ret =ClearManageForm.ClearManagerUIC.ClearManageService.Create(ClearVoucher, ref strMsg);
                boInvokeResult.Success = ret;
                if (ret)
                {
                    //把当前的划款凭证对象放入到SPREAD主表的Tag属性中
                    this.FPMainVoucher.ActiveSheet.Rows[this.ClearManageForm.CurRow].Tag = ClearVoucher;
                    return ClearVoucher.CLEARID;
                }
                else
                {
                    boInvokeResult.ErrMsg = strMsg;
                    return -1;
                }
            }
            catch (Exception err)
            {
                AddExceptionData(this, err, "curRow", curRow);
                throw err;
            }
        }

        /// <summary>
        /// 保存单据数据
        /// </summary>
        public void SaveVoucher()
        {
            //删除汇总行
            this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.RemoveSumRow(FPDetailVoucher);
            // The "汇总" totals row is taken out of the detail sheet before Save runs and added back
            // afterwards, so the sheet holds only real detail rows while it is saved.
            this.ClearManageForm.ClearManagerUIC.Save(this.ClearManageForm, this.ClearManageForm.fpMainVoucher, this.ClearManageForm.CurRow, "保存单据时出现错误！");
            //保存完成，再增加"汇总"行
            this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.AddSumRow(FPDetailVoucher);
        }

        #region Delete 删除
        /// <summary>
        /// 删除操作的前界面处理
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns></returns>
        public bool PreDelUI(WFActionDesc actionDesc)
        {
            try
            {
                // Delete is refused while a new, modified or imported voucher is unsaved, when the
                // main sheet has no rows, or when no row is checked in column 0.
                if (this.ClearManageForm.ClearManagerUIC.EditState == EditState.ToAdd)
                {
                    base.ShowInformationMsg(
                        string.Format("请首先保存新增的{0}。", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (this.ClearManageForm.ClearManagerUIC.EditState == EditState.ToModify)
                {
                    base.ShowInformationMsg(
                        string.Format("请首先保存修改的{0}。", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (this.ClearManageForm.ClearManagerUIC.EditState == EditState.ToImport)
                {
                    base.ShowInformationMsg(
                        string.Format("请首先保存导入的{0}。", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    base.ShowInformationMsg(
                        string.Format("没有{0}！", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (!this.HaveCheckedCellsInOnColumn(this.FPMainVoucher, 0))
                {
                    base.ShowInformationMsg(
                        string.
                            Format("请选择要删除的{0}！", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                // An exception here is shown to the user and the delete does not go ahead.
                ShowErrorMsg("删除操作的前界面处理出现错误！", err);
                return false;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>删除成功标志，若成功，当前单据在相应的数据表中删除正确</returns>
        public List<int> Delete(BOInvokeResult boInvokeResult)
        {
            // Returns the IDs that were deleted from the database. The UI is updated only for
            // those rows, and Success is true only when every deletable selected voucher was
            // removed.
            List<int> result = new List<int>();
            try
            {
                int curClearID = -1;
                string strMsg = "";

                //验证选中要删除的数据有无下游的生成的业务单据
                int colSetleNo = this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(1, "SETLNO");
                int colAPPLNO = this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(1, "APPLNO");
                int colBillID = this.ClearManageForm.ClearManagerUIC.BillIDColIndex.Value;
                List<int> delBillIDList = new List<int>();
                List<int> bussinessCreatedBillIDList = new List<int>();
                string strClearIDList = "";
                string sql = "";
                string setleNo = "";
                for (int i = 0; i < base.FPMainVoucher.ActiveSheet.RowCount; i++)
                {
                    // Only rows whose column 0 value converts to true are looked at.
                    if (Convert.ToBoolean(base.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        //获取划款凭证ID
                        curClearID = Convert.ToInt32(this.FPMainVoucher.ActiveSheet.Cells[i, this.ClearManageForm.ClearManagerUIC.BillIDColIndex.Value].Text);

                        //查询被选中的单据是否存在下游业务
                        sql = string.Format("select nvl(t.setlno,' ') from {0}t_rpclearvoucher t where t.clearid={1}", 
                            ClearManageForm.ClearManagerUIC.ClearManageService.Schema, curClearID);
                        setleNo = ClearManageForm.ClearManagerUIC.ClearManageService.FindStringBySQL(sql).Trim();
                        if (!string.IsNullOrEmpty(setleNo))
                        {
                            //存在业务单据，放入存在业务单据的列表中
                            bussinessCreatedBillIDList.Add(curClearID);
                            // The message lists the SETLNO cell text of each blocked row, each
                            // followed by "、".
                            strClearIDList += this.FPMainVoucher.ActiveSheet.Cells[i, colSetleNo].Text;
                            strClearIDList += "、";
                        }
                        else
                        {
                            //加入ID列表
                            delBillIDList.Add(curClearID);
                        }
                    }
                }

                //分析划款凭证是否有业务单据生成
                if (bussinessCreatedBillIDList.Count > 0)
                {
                    //删除当前被选中的最后一个、号
                    strClearIDList = strClearIDList.Remove(strClearIDList.Length - 1, 1);
                    string strTmp = string.Format(
                        "要删除的{0}中存在已经生成结算清单的单据。删除操作不能继续。\r\n\r\n已生成结算清单的单据列表：\r\n{1}。",
                        base.VoucherDefineInfo.VoucherName, strClearIDList);
                    boInvokeResult.ErrMsg = strTmp;
                    boInvokeResult.Success = false;
                    return result;
                }
                else if (delBillIDList.Count > 0)
                {
                    //删除确认提示框
                    if(base.ShowQuestionMsg(string.Format("确定要删除当前的{0}吗？", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName)) == DialogResult.Cancel)
                    {
                        boInvokeResult.Success = false;
                        boInvokeResult.ErrMsg = "没有进行删除。";
                        return result;
                    }

                    //删除数据库中的数据
                    for (int i =0; i<delBillIDList.Count; i++)
                    {
                        // IDs are deleted one at a time. A failure sets Success to false and keeps
                        // only the message of the last failure, while the IDs already deleted stay
                        // in result.
                        if (ClearManageForm.ClearManagerUIC.ClearManageService.DeleteClearData(
                            delBillIDList[i], ref strMsg))
                        {
                            result.Add(Convert.ToInt32(delBillIDList[i]));
                        }
                        else
                        {
                            boInvokeResult.Success = false;
                           boInvokeResult.ErrMsg = strMsg;
                        }
                    }
                }


                //删除单据中的从表数据行
                this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.ClearActiveSheetRow(base.FPDetailVoucher);

                //从界面中删除主表数据
                for (int i = base.FPMainVoucher.ActiveSheet.RowCount - 1; i >= 0; i--)
                {
                    if (Convert.ToBoolean(base.FPMainVoucher.ActiveSheet.Cells[i, 0].Value)
                        && result.Contains(Convert.ToInt32(base.FPMainVoucher.ActiveSheet.Cells[i, colBillID].Text)))
                    {
                        base.FPMainVoucher.ActiveSheet.RemoveRows(i, 1);
                    }
                }

                base.FPMainVoucher.Focus();

                //重新将主表的光标定位到最后一行，并查询相应的明细数据
                if (base.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    int activeRow = base.FPMainVoucher.ActiveSheet.Rows.Count - 1;
                    if (activeRow < 0) activeRow = 0;
                    base.FPMainVoucher.ActiveSheet.ActiveRowIndex = activeRow;
                    base.FPMainVoucher.Focus();
                    this.ClearManageForm.ClearManagerUIC.QueryDetailVouchers(activeRow);
                }
                // When both lists are empty (no checked row matched), the counts are equal and
                // Success becomes true.
                if (result.Count == delBillIDList.Count)
                {
                    boInvokeResult.Success = true;
                }
                return result;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// 删除操作的后界面处理
        /// </summary>
        /// <param name="actionDesc"></param>
        public void DelUI(WFActionDesc actionDesc)
        {
            try
            {
                //删除单据中的从表数据行
                this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.ClearActiveSheetRow(base.FPDetailVoucher);

                //从界面中删除主表数据
                for (int i = base.FPMainVoucher.ActiveSheet.RowCount -1; i >= 0 ; i--)
                {
                    if (Convert.ToBoolean( base.FPMainVoucher.ActiveSheet.Cells[i, 0].Value))
                    {
                        base.FPMainVoucher.ActiveSheet.RemoveRows(i, 1);
                    }
                }

                base.FPMainVoucher.Focus();

                //设置当前状态为浏览状态
                this.ClearManageForm.ClearManagerUIC.EditState = EditState.Browser;
                this.ClearManageForm.sbState.Panels[0].Text = "操作状态：浏览";

                //重新将主表的光标定位，并查询相应的明细数据
                if (base.FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    // DelUI selects the row above the old current row, but never goes below row 0
                    // nor past the remaining rows. For example, CurRow 0 gives row 0.
                    int activeRow = this.ClearManageForm.CurRow - 1;
                    if (activeRow < 0) activeRow = 0;
                    else if (activeRow >= base.FPMainVoucher.ActiveSheet.RowCount) activeRow = base.FPMainVoucher.ActiveSheet.RowCount - 1;
                    base.FPMainVoucher.ActiveSheet.ActiveRowIndex = activeRow;
                    base.FPMainVoucher.Focus();
                    this.ClearManageForm.ClearManagerUIC.QueryDetailVouchers(activeRow);
                    // CurRow is kept in step with the new active row, so later actions work on the
                    // row that is shown.
                    this.ClearManageForm.CurRow = activeRow;
                }

                base.ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
            }
            catch (Exception err)
            {
                throw err;
            }

        }

        #endregion

        #region 批量打印
        /// <summary>
        /// 批量打印
        /// </summary>
        public void Print()
        {
            try
            {
                //选择当前活动Sheet的合法性验证
                if (this.FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    // With no active row nothing is printed.
                    return;
                }

                //获取模板代码
                string templateCode = this.GetTemplateCodeForPrint();
                // An empty template code means the user closed the template dialog without
                // choosing one, and printing stops without a message.
                if (templateCode.Length == 0)
                {
                    return;
                }

                //主表取数SQL
                string sqlMain = this.GetMainSqlForPrint();
                //明细表取数SQL
                string sqlDetail = this.GetDetailSqlForPrint();

                // The WHERE clauses for the main and detail data, the form's Para4 and its MenuID
                // are passed to BasePrint.
                BasePrint myPring = new BasePrint(templateCode,sqlMain,sqlDetail,BussnessForm.Para4,BussnessForm.MenuID);
                myPring.Print();
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// 批量打印预览
        /// </summary>
        public void PrintView()
        {
            try
            {
                //选择当前活动Sheet的合法性验证
                if (this.FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    return;
                }

                //获取模板代码
                string templateCode = this.GetTemplateCodeForPrint();
                if (templateCode.Length == 0)
                {
                    return;
                }

                //主表取数SQL
                string sqlMain = this.GetMainSqlForPrint();
                //明细表取数SQL
                string sqlDetail = this.GetDetailSqlForPrint();

                BasePrint myPring = new BasePrint(templateCode, sqlMain, sqlDetail, BussnessForm.Para4, BussnessForm.MenuID);
                myPring.Prview();
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// With exactly one template for the voucher, its default code is used without a dialog.
        /// Otherwise the user picks one, and any result other than OK gives "".
        /// </summary>
        internal string GetTemplateCodeForPrint()
        {
            ChooseTemplate templateSelect = new ChooseTemplate(VoucherDefineInfo.VoucherID);
            if (templateSelect.TemplateCount == 1)
            {
                return templateSelect.DefaultTemplateCode;
            }
            else if (templateSelect.ShowDialog(ClearManageForm) == DialogResult.OK)
            {
                return templateSelect.SelectTemplateCode;
            }
            return "";
        }

        /// <summary>
        /// Builds the WHERE clause used to select the main data for printing, based on the CLEARID
        /// column of the main layout.
        /// </summary>
        internal string GetMainSqlForPrint()
        {
            int billIDCol = ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(
                1, "CLEARID");
            // When column 0 is a check box column, every checked voucher is printed. If none is
            // checked, -1 is used so the IN list is not empty; for example, checked IDs 12 and 15
            // give " WHERE pm.BILLID IN (12,15)".
            if (base.FPMainVoucher.ActiveSheet.Columns[0].CellType is CheckBoxCellType)
            {
                string strIDs = GetSelectedBillIDs(billIDCol);
                if (strIDs.Length == 0)
                {
                    strIDs = "-1";
                }
                return string.Format(" WHERE pm.BILLID IN ({0})", strIDs);
            }
            else
            {
                int billID;
                // Without check boxes only the active row is printed, and an ID that does not
                // parse as an integer becomes -1.
                if (!int.TryParse(FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRow.Index, billIDCol].Text, out billID))
                {
                    billID = -1;
                }
                return
                    string.Format(" WHERE pm.BILLID = {0}", billID);
            }
        }

        /// <summary>
        /// Builds the WHERE clause for the detail data in the same way as GetMainSqlForPrint, and
        /// returns the same text for the same selection.
        /// </summary>
        internal string GetDetailSqlForPrint()
        {
            int billIDCol = ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(
                1, "CLEARID");
            if (base.FPMainVoucher.ActiveSheet.Columns[0].CellType is CheckBoxCellType)
            {
                string strIDs = GetSelectedBillIDs(billIDCol);
                if (strIDs.Length == 0)
                {
                    strIDs = "-1";
                }
                return string.Format(" WHERE pm.BILLID IN ({0})", strIDs);
            }
            else
            {
                int billID;
                if (!int.TryParse(FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRow.Index, billIDCol].Text, out billID))
                {
                    billID = -1;
                }
                return
                    string.Format(" WHERE pm.BILLID = {0}", billID);
            }
        }

        /// <summary>
        /// Joins the IDs of checked rows with commas and returns "" when there are none. Rows whose
        /// ID text is not an integer are skipped, so an unchecked row or bad text never gets into
        /// the list.
        /// </summary>
        internal string GetSelectedBillIDs(int billIDColIndex)
        {
            System.Text.StringBuilder sb = new StringBuilder();
            int billID;
            for (int i = 0; i < base.FPMainVoucher.ActiveSheet.RowCount; i++)
            {
                if (Convert.ToBoolean(base.FPMainVoucher.ActiveSheet.Cells[i, 0].Value)
                    && int.TryParse(FPMainVoucher.ActiveSheet.Cells[i, billIDColIndex].Text, out billID))
                {
                    sb.Append(billID).Append(",");
                }
            }
            if (sb.Length > 0)
            {
                // The trailing comma after the last ID is removed, so "12,15," becomes "12,15".
                return sb.Remove(sb.Length - 1, 1).ToString();
            }
            return "";
        }
        #endregion

        /// <summary>
        /// 根据当前的活动行获取创建方法的相关历史
        /// </summary>
        public void GetBillHistory()
        {

            if (base.FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                int rowIndex = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                if (rowIndex >= 0)
                {
                    //获取当前活动单据的ID
                    int BillID;
                    int billIDColIndex = this.ClearManageForm.ClearManagerUIC.ClearDataGridStyleUIC.GetFieldVColNo(1,"ClearID");
                    // The voucher ID is converted from the cell's Value, not its Text, in the
                    // column that the lookup of "ClearID" returns.
                    BillID = Convert.ToInt32(base.FPMainVoucher.ActiveSheet.Cells[rowIndex, billIDColIndex].Value);
                
                    int wfDescID = this.WFService.FindWFDescByMenu(this.ClearManageForm.MenuID);

                    HistoryForm fmHistory = new HistoryForm(wfDescID, BillID);
                    fmHistory.ShowDialog();
                }
                else
                {
                    // Row count above zero but no active row: the user is told no voucher is
                    // selected.
                    base.ShowInformationMsg("没有选中的单据！");
                    return;
                }
            }
            else
            {
                base.ShowInformationMsg("请先选择单据！");
                return;
            }
        }

        #region Query 查询
        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            ClearManageForm.ClearManagerUIC.QueryVoucher();
            ClearManageForm.ClearManagerUIC.showAllViewedSum();
        }
        #endregion

        #region 导入

        /// <summary>
        /// 导入操作的前界面处理
        /// </summary>
        /// <param name="actionDesc"></param>
        /// <returns></returns>
        public bool PreImportUI(WFActionDesc actionDesc)
        {
            try
            {
                if (this.ClearManageForm.ClearManagerUIC.EditState == EditState.ToAdd)
                {
                    base.ShowInformationMsg(
                        string.Format("请首先保存新增的{0}。", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (this.ClearManageForm.ClearManagerUIC.EditState == EditState.ToModify)
                {
                    base.ShowInformationMsg(
                        string.Format("请首先保存修改的{0}。", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (this.ClearManageForm.ClearManagerUIC.EditState == EditState.ToImport)
                {
                    base.ShowInformationMsg(
                        string.Format("请首先保存导入的{0}。", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                ShowErrorMsg("导入操作的前界面处理出现错误！", err);
                return false;
            }
        }
        /// <summary>
        /// 导入
        /// </summary>
        /// <returns></returns>
        public List<int> Import(BOInvokeResult boInvokeResult)
        {
            try
            {
                List<int> result = new List<int>();
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.CheckFileExists = true;
                openDialog.DefaultExt = "xml";
                openDialog.Multiselect = true;
                openDialog.Filter = "申请划款凭证文件(*.xml)|*.xml";
                // Cancelling the file dialog counts as success with an empty list and no message.
                if (openDialog.ShowDialog() != DialogResult.OK)
                {
                    boInvokeResult.Success = true;
                    boInvokeResult.ErrMsg = "";
                    return result;
                }

                string[] fileNames = openDialog.FileNames;
                if (fileNames.Length == 0)
                {
                    MessageBox.Show("请选择要导入的划款凭证数据文件！", Resource.AppTitle);
                }

                //导入并把划款凭证保存到数据库中
                ExportForm frm = new ExportForm(fileNames);
                frm.ShowDialog();
                result = frm.BillIDList;
                // A null or empty BillIDList is reported as a failure, since nothing was imported.
                if (result == null || result.Count == 0)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = "没有导入申请划款凭证";
                }
                else
                {
                    boInvokeResult.Success =true;
                }
                return result;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// 导入操作的后界面处理
        /// </summary>
        /// <returns></returns>
        public void ImportUI(WFActionDesc actionDesc)
        {
            try
            {
                //加载单据
                Query();

                //更改编辑状态
                this.ClearManageForm.ClearManagerUIC.EditState = EditState.Browser;
                this.ClearManageForm.sbState.Panels[0].Text = "操作状态：浏览";
            }
            catch (Exception err)
            {
                this.ShowErrorMsg("导入操作的后界面处理出现错误！", err);
            }

        }

        #endregion

        #region 下载

        /// <summary>
        /// 下载
        /// </summary>
        /// <returns></returns>
        public bool PreDownloadUI()
        {
            try
            {
                if (this.ClearManageForm.ClearManagerUIC.EditState == EditState.ToAdd)
                {
                    base.ShowInformationMsg(
                        string.Format("请首先保存新增的{0}。", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (this.ClearManageForm.ClearManagerUIC.EditState == EditState.ToModify)
                {
                    base.ShowInformationMsg(
                        string.Format("请首先保存修改的{0}。", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }
                if (this.ClearManageForm.ClearManagerUIC.EditState == EditState.ToImport)
                {
                    base.ShowInformationMsg(
                        string.Format("请首先保存导入的{0}。", this.ClearManageForm.ClearManagerUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                return true;
            }
            catch (Exception err)
            {
                ShowErrorMsg("下载操作的前界面处理出现错误！", err);
                return false;
            }
        }
        /// <summary>
        /// 下载
        /// </summary>
        /// <returns></returns>
        public List<int> Download(BOInvokeResult boInvokeResult)
        {
            List<int> result = new List<int>(); 

            //导入并把划款凭证保存到数据库中
            ReadClearVoucherForm frm = new ReadClearVoucherForm();
            frm.ShowDialog();
            result = frm.BillIDList;
            if (result == null || result.Count == 0)
            {
                boInvokeResult.Success = false;
                boInvokeResult.ErrMsg = "没有导入申请划款凭证";
            }
            else
            {
                boInvokeResult.Success = true;
            }
            return result;
        }
        /// <summary>
        /// 下载操作的后界面处理
        /// </summary>
        /// <returns></returns>
        public void DownloadUI()
        {
            try
            {
                //加载单据
                Query();

                //更改编辑状态
                this.ClearManageForm.ClearManagerUIC.EditState = EditState.Browser;
                this.ClearManageForm.sbState.Panels[0].Text = "操作状态：浏览";
            }
            catch (Exception err)
            {
                this.ShowErrorMsg("下载操作的后界面处理出现错误！", err);
            }

        }

        #endregion
    }
}
