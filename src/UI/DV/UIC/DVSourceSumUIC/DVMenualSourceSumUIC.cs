/*
 * Runs the manual-entry mode of the source-voucher selection form, where vouchers are typed
 * straight into a grouped grid and nothing is summed from business vouchers. InitializeUI hides
 * the summing panels and builds the grid from the main voucher's columns. It then unlocks the
 * value cells, fills the PAY* cells from the DIREZEROACCOUNT item, and prefills the RECI* and
 * DIGEST cells with the item that has the smallest code. Last, it attaches three grid handlers,
 * which EndUI detaches again. While the user edits, the edit-mode handler opens item pickers and
 * fills the RECI* cells, the cell-change handler refreshes the PAY* cells, and Enter steps between
 * value cells. Most cell writes are queued through SetCellTextAndTag with BeginInvoke, and field
 * positions are looked up once and cached in the nullable fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.DC;
using Infragistics.Win;
using LANDANEX.RP.Model.DV;
using FarPoint.Win.Spread;
using LANDANEX.Framework;
using LANDANEX.PT.FpSpeadControl.util;
using Raltetec.Tools.UtilityLib;
using System.Data.Common;
namespace LANDANEX.RP.UI.DV.UIC.DVSourceSumUIC
{
    /// <summary>
    /// 手工录入凭证
    /// </summary>
    internal class DVMenualSourceSumUIC : DVSourceSumBaseUIC
    {
        /// <summary>
        /// Table code of the SUPPLIER element, filled on the first read of
        /// ReciNameElementTableName; null or empty means it has not been looked up yet.
        /// </summary>
        private String mReciNameElementTableName;
        private String mDigestElementTableName;
        /// <summary>
        /// Row and column positions of the RECI* and DIGEST fields in the group grid. Null means
        /// not yet looked up; once set, a position is kept for the life of this object and is not
        /// recomputed.
        /// </summary>
        private int? mReciNameRowIndex = null;
        private int? mReciBankNameRowIndex = null;
        private int? mReciBankNORowIndex = null;
        private int? mReciAccountRowIndex = null;
        private int? mReciNameColIndex = null;
        private int? mReciBankNameColIndex = null;
        private int? mReciBankNOColIndex = null;
        private int? mReciAccountColIndex = null;
        private int? mDigestRowIndex = null;
        private int? mDigestColIndex = null;
        /// <summary>
        /// 所属科目表名称
        /// </summary> 
        public String ReciNameElementTableName
        {
            get
            {
                // The lookup runs only while the cached code is null or empty, so a lookup that
                // returns an empty code is repeated on every read.
                if (String.IsNullOrEmpty(mReciNameElementTableName))
                {
                    // The table code is joined to the schema prefix to name the table in the SQL
                    // built by InitializeUI and by the RECINAME branch of the edit handler.
                    mReciNameElementTableName = this.DCService.GetSingleTableByElement("SUPPLIER").TableCode;
                }
                return mReciNameElementTableName;
            }
        }
        /// <summary>
        /// 所属科目表名称
        /// </summary>
        public String DigestElementTableName
        {
            get
            {
                // Same lazy lookup as above, for the PURPOSEOFFUND element whose table prefills
                // the DIGEST cell.
                if (String.IsNullOrEmpty(mDigestElementTableName))
                {
                    mDigestElementTableName = this.DCService.GetSingleTableByElement("PURPOSEOFFUND").TableCode;
                }
                return mDigestElementTableName;
            }
        }
        /// <summary>
        /// 收款单位名称Col下标
        /// </summary>
        public int? ReciNameColIndex
        {
            get
            {
                // GetFieldVColNo returns both the row and the column of the field, but only the
                // column is kept here; ReciNameRowIndex repeats the same lookup to get the row.
                if (!mReciNameColIndex.HasValue)
                {
                    Int32 col, row;
                    // GroupCount is passed so the lookup uses the same grouping the grid was built
                    // with in InitializeUI.
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "RECINAME", GroupCount, out row, out col);
                    mReciNameColIndex = col;
                }
                return mReciNameColIndex;
            }
        }
        /// <summary>
        /// 收款单位开户银行名称Col下标
        /// </summary>
        public int? ReciBankNameColIndex
        {
            get
            {
                if (!mReciBankNameColIndex.HasValue)
                {
                    Int32 col, row;
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNAME", GroupCount, out row, out col);
                    mReciBankNameColIndex = col;
                }
                return mReciBankNameColIndex;
            }
        }
        /// <summary>
        /// 收款单位开户银行行号
        /// </summary>
        public int? ReciBankNOColIndex
        {
            get
            {
                if (!mReciBankNOColIndex.HasValue)
                {
                    Int32 col, row;
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNO", GroupCount, out row, out col);
                    mReciBankNOColIndex = col;
                }
                return mReciBankNOColIndex;
            }
        }
        /// <summary>
        /// 收款单位账号
        /// </summary>
        public int? ReciAccountColIndex
        {
            get
            {
                // Same pattern as ReciNameColIndex; the column and row getters of a field each run
                // their own lookup, so first reading both costs two calls.
                if (!mReciAccountColIndex.HasValue)
                {
                    int col, row;
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIACCOUNT", GroupCount, out row, out col);
                    mReciAccountColIndex = col;
                }
                return mReciAccountColIndex;
            }
        }
        /// <summary>
        /// 收款单位名称Row下标
        /// </summary>
        public int? ReciNameRowIndex
        {
            get
            {
                // Row counterpart of ReciNameColIndex, with its own lookup and cache.
                if (!mReciNameRowIndex.HasValue)
                {
                    Int32 col, row;
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "RECINAME", GroupCount, out row, out col);
                    mReciNameRowIndex = row;
                }
                return mReciNameRowIndex;
            }
        }
        /// <summary>
        /// 收款单位开户银行名称Row下标
        /// </summary>
        public int? ReciBankNameRowIndex
        {
            get
            {
                if (!mReciBankNameRowIndex.HasValue)
                {
                    Int32 col, row;
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNAME", GroupCount, out row, out col);
                    mReciBankNameRowIndex = row;
                }
                return mReciBankNameRowIndex;
            }
        }
        /// <summary>
        /// 收款单位开户银行行号Row下标
        /// </summary>
        public int? ReciBankNORowIndex
        {
            get
            {
                if (!mReciBankNORowIndex.HasValue)
                {
                    Int32 col, row;
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNO", GroupCount, out row, out col);
                    mReciBankNORowIndex = row;
                }
                return mReciBankNORowIndex;
            }
        }
        /// <summary>
        /// 收款单位账号Row下标
        /// </summary>
        public int? ReciAccountRowIndex
        {
            get
            {
                if (!mReciAccountRowIndex.HasValue)
                {
                    Int32 col, row;
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIACCOUNT", GroupCount, out row, out col);
                    mReciAccountRowIndex = row;
                }
                return mReciAccountRowIndex;
            }
        }
        /// <summary>
        /// 用途
        /// </summary>
        public int? DigestRowIndex
        {
            get
            {
                // Row of the DIGEST field, which receives the PURPOSEOFFUND item name in
                // InitializeUI and in the edit handler.
                if (!mDigestRowIndex.HasValue)
                {
                    Int32 col, row;
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "DIGEST", GroupCount, out row, out col);
                    mDigestRowIndex = row;
                }
                return mDigestRowIndex;
            }
        }
        /// <summary>
        /// 用途
        /// </summary>
        public int? DigestColIndex
        {
            get
            {
                if (!mDigestColIndex.HasValue)
                {
                    Int32 col, row;
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "DIGEST", GroupCount, out row, out col);
                    mDigestColIndex = col;
                }
                return mDigestColIndex;
            }
        }
        /// <summary>
        /// 手工录入凭证汇总器构造器
        /// </summary>
        public DVMenualSourceSumUIC(DVSelectSourceVoucherForm selectSourceVoucherForm, DVManageUIC dvManageUIC, string dataRight
            , List<int> preWFDescList, int sourceVoucherId, string billGenType)
            : base(selectSourceVoucherForm, dvManageUIC, dataRight, preWFDescList, sourceVoucherId, billGenType)
        {
        }

        /// <summary>
        /// 初始化对象
        /// </summary>
        internal override void InitializeUI()
        {
            // Any exception is passed on to the caller, and the three handlers at the end are then
            // not attached.
            try
            {
                //参数设置不需要
                this.DVSelectSourceVoucherForm.grpSumElement.Visible = false;
                //主凭证录入数据不需要
                this.DVSelectSourceVoucherForm.pnlSourceVoucherDataGrid.Visible = false;
                // With both panels hidden, the splitter between them is disabled as well.
                this.DVSelectSourceVoucherForm.pnlVoucherSetting.Visible = false;
                this.DVSelectSourceVoucherForm.splitter2.Enabled = false;

                #region 设置DataGrid

                // Keyed by the main voucher's column index, so the SortedList hands the columns to
                // SetGroupVoucherDataGrid in their left-to-right order.
                SortedList<int, ColumnInfo> displayColumns = new SortedList<int, ColumnInfo>();
                String codeValue = "";

                // The loop starts at column 1, so column 0 of the main voucher sheet never becomes
                // a group field. Every other header cell in row 0 must carry a ColumnInfo tag, or
                // the cast throws.
                for (Int32 i = 1; i < this.DVManageUIC.FPMainVoucher.ActiveSheet.ColumnCount; i++)
                {
                    codeValue = ((ColumnInfo) this.DVManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag)
                        .DicColumn.ColumnCode;

                    // DIREPAYNO and BILLGENTYPE get no cell in the group grid.
                    if (codeValue != "DIREPAYNO" && codeValue != "BILLGENTYPE")
                    {
                        displayColumns.Add(i, (ColumnInfo)this.DVManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag);
                    }
                }

                // Builds the group grid from the chosen columns, GroupCount label/value pairs per
                // row, for the current user and menu.
                this.DVManageUIC.DVDataGridStyleUIC.SetGroupVoucherDataGrid(this.DVManageUIC.FPMainVoucher
                    , this.DVSelectSourceVoucherForm.groupVoucherDataGrid, GroupCount, true
                    , LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, MenuId, displayColumns);
                int j = 1;
                // Each row holds GroupCount pairs: the even column j-1 is a label whose Tag is the
                // field's ColumnInfo, and the odd column j holds the value. With GroupCount 3, j
                // takes 1, 3 and 5, so those cells are unlocked and the ColumnInfo tags in 0, 2
                // and 4 are marked not read-only.
                for (int i = 0; i < this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount; i++)
                {
                    j = 1;
                    for (; j < GroupCount * 2; )
                    {
                        //凭证分组录入
                        if (this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j - 1].Tag != null)
                        {
                            (this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j - 1].Tag as ColumnInfo).VmMainShow.IsReadOnly = 0;
                        }
                        // The value cell is unlocked even when its label has no tag, so empty
                        // slots are editable too.
                        this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j].Locked = false;
                        j += 2;
                    }
                }

                // 绑定收款行科目
                int row = 0, col = 0;
                // Finds the DIREZEROACCOUNT cell; its Tag, when set, is an ElementItem whose id
                // selects the bank record copied into the PAY* cells.
                this.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "DIREZEROACCOUNT", GroupCount, out row, out col);
                // 绑定付款行科目
                int payNameRow = 0, payNameCol = 0, payBankNameRow = 0, payBankNameCol = 0
                    , payBankNORow = 0, payBankNOCol = 0, payAccountRow = 0, payAccountCol = 0;
                this.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYNAME", GroupCount, out payNameRow, out payNameCol);
                this.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNAME", GroupCount, out payBankNameRow, out payBankNameCol);
                this.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNO", GroupCount, out payBankNORow, out payBankNOCol);
                this.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYACCOUNT", GroupCount, out payAccountRow, out payAccountCol);

                // These writes run before the CellChanged handler is attached at the end, so they
                // do not trigger it.
                if (this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[row, col].Tag != null)
                {
                    Int32  direBankId = ( this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[row, col].Tag as ElementItem).ElementItemID;
                    // The record's ITEMNAME, DIREBANKNAME, DIREBANKCODE and DIREACCOUNT go into
                    // the PAYNAME, PAYBANKNAME, PAYBANKNO and PAYACCOUNT cells in that order.
                    DVDireBankModel dvDireBank = this.DVManageUIC.DVManageService.FindDVDireBank(direBankId);
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payNameRow, payNameCol].Text = dvDireBank.ITEMNAME;
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payBankNameRow, payBankNameCol].Text = dvDireBank.DIREBANKNAME;
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payBankNORow, payBankNOCol].Text = dvDireBank.DIREBANKCODE;
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payAccountRow, payAccountCol].Text = dvDireBank.DIREACCOUNT;
                }
                else
                {
                    // With no item in DIREZEROACCOUNT, all four PAY* cells are blanked so no
                    // earlier text remains.
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payNameRow, payNameCol].Text = "";
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payBankNameRow, payBankNameCol].Text = "";
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payBankNORow, payBankNOCol].Text = "";
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payAccountRow, payAccountCol].Text = "";
                }

                //收款单位
                String elementCode = String.Format(
                                         "select * from {0}{1} where itemcode=(select min(itemcode) from {0}{1} where elementcode='{2}')"
                                         , Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema
                                         , ReciNameElementTableName
                                         , "SUPPLIER");
                // The query takes the SUPPLIER item with the smallest itemcode from the
                // schema-prefixed table. With items 001 and 002, row 001 prefills the RECI* cells;
                // an empty result leaves those cells untouched.
                DataTable dt = this.DVManageUIC.DVManageService.FindDataBySQL(elementCode);
                // 单元格宽度
                float width = 0;
                int newRow = 0, newCol = 0;
                String text="";
                FpSpread fsdata = this.DVSelectSourceVoucherForm.groupVoucherDataGrid;
                // Cell writes go through this delegate with BeginInvoke, which queues
                // SetCellTextAndTag on the grid's UI thread. The writes therefore run after
                // InitializeUI returns, in the order they were queued.
                SetCellText cellText = new SetCellText(SetCellTextAndTag);
                if (dt.Rows.Count > 0)
                {
                    // The nullable positions are cast to int here; the getters fill them from the
                    // grid on first read.
                    newRow = (int)ReciBankNORowIndex;
                    newCol = (int)ReciBankNOColIndex;
                    text = dt.Rows[0]["RECIBANKNO"].ToString();
                    ((System.Windows.Forms.Control)fsdata).BeginInvoke(cellText, fsdata, newRow, newCol
                        , text, null);
                    // This width is measured before the queued write has run, so it reflects the
                    // cell's current text; SetCellTextAndTag sizes the column again once the new
                    // text is in.
                    width = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[newCol].GetPreferredWidth();
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[newCol].Width = width;

                    newRow = (int)ReciBankNameRowIndex;
                    newCol = (int)ReciBankNameColIndex;
                    text = dt.Rows[0]["RECIBANKNAME"].ToString();
                    ((System.Windows.Forms.Control)fsdata).BeginInvoke(cellText, fsdata, newRow, newCol
                        , text, null);
                    width = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[newCol].GetPreferredWidth();
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[newCol].Width = width;

                    newRow = (int)ReciAccountRowIndex;
                    newCol = (int)ReciAccountColIndex;
                    text = dt.Rows[0]["RECIACCOUNT"].ToString();
                    ((System.Windows.Forms.Control)fsdata).BeginInvoke(cellText, fsdata, newRow, newCol
                        , text, null);
                    width = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[newCol].GetPreferredWidth();
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[newCol].Width = width;

                    // 收款单位
                    newRow = (int)ReciNameRowIndex;
                    // Each RECI* write passes a null tag, so only the text is set and any tag
                    // already on these cells is cleared.
                    newCol = (int)ReciNameColIndex;
                    text = dt.Rows[0]["RECIName"].ToString();

                    ((System.Windows.Forms.Control)fsdata).BeginInvoke(cellText, fsdata, newRow, newCol
                        , text, null);
                    width = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[newCol].GetPreferredWidth();
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[newCol].Width = width;

                }

                // 绑定用途

                elementCode = String.Format(
                                         "select * from {0}{1} where itemcode=(select min(itemcode) from {0}{1} where elementcode='{2}')"
                                         , Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema
                                         , DigestElementTableName
                                         , "PURPOSEOFFUND");
                // Same smallest-itemcode rule for PURPOSEOFFUND; its ITEMNAME goes into the DIGEST
                // cell, and nothing is written when the table is empty.
                DataTable purposeDt = this.DVManageUIC.DVManageService.FindDataBySQL(elementCode);

                if (purposeDt.Rows.Count > 0)
                {
                    newRow = (int)DigestRowIndex;
                    newCol = (int)DigestColIndex;
                    text = purposeDt.Rows[0]["ITEMNAME"].ToString();

                    ((System.Windows.Forms.Control)fsdata).BeginInvoke(cellText, fsdata, newRow, newCol
                        , text, null);
                    width = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[newCol].GetPreferredWidth();
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[newCol].Width = width;
                }

                #endregion 设置DataGrid

                // The handlers are attached last so the setup writes above do not fire them; EndUI
                // removes the same three.
                this.DVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn += new EventHandler(grdMainVoucher_EditModeOn);
                this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.CellChanged += new SheetViewEventHandler(GroupVoucherDataGrid_CellChanged);
                this.DVSelectSourceVoucherForm.groupVoucherDataGrid.KeyPress += new KeyPressEventHandler(groupVoucherDataGrid_KeyPress);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 汇总结束释放对象
        /// </summary>
        internal override void EndUI()
        {
            // Detaches the edit, cell-change and key-press handlers attached in InitializeUI. These use the
            // same method targets, so -= finds the matching delegates.
            this.DVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn -= new EventHandler(grdMainVoucher_EditModeOn);
            this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.CellChanged -= new SheetViewEventHandler(GroupVoucherDataGrid_CellChanged);
            this.DVSelectSourceVoucherForm.groupVoucherDataGrid.KeyPress -= new KeyPressEventHandler(groupVoucherDataGrid_KeyPress);
        }

        /// <summary>
        /// 汇总业务凭证细表数据到凭证主表-每一行都是一张凭证
        /// </summary>
        /// <param name="sumData">汇总凭证数据</param>
        /// <param name="bussnessVoucherdetailDataSQL">业务凭证主表数据SQL</param>
        /// <param name="bussnessMainVoucherSumColumnInfos">业务凭证主表数据列</param>
        internal override void SumSourceVoucherData(ref DataTable sumData, ref String bussnessVoucherdetailDataSQL, ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            //无需汇总
        }

        /// <summary>
        /// 汇总前检验是否存在数据
        /// </summary>
        /// <returns></returns>
        internal override bool ValidateHaveSumData()
        {
            // Always true, since this mode queries no source rows that the check could find
            // missing.
            return true;
        }

        /// <summary>
        /// 查询凭证数据
        /// </summary>
        internal override void QuerySourceVoucher()
        {

        }
       
        #region 组维护相关事件

        /// <summary>
        /// 分组凭证录入单元格编辑时间
        /// </summary>
        private void grdMainVoucher_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                FpSpread fs = this.DVSelectSourceVoucherForm.groupVoucherDataGrid;
                // The Tag of the cell to the left of the active one holds the field's ColumnInfo,
                // following the label/value pairing from InitializeUI. A null tag means a slot
                // with no field, and the edit goes ahead with no picker.
                Object obj = fs.ActiveSheet.Cells[fs.ActiveSheet.ActiveCell.Row.Index, fs.ActiveSheet.ActiveCell.Column.Index - 1].Tag;
                if (obj == null)
                {
                    return;
                }

                ColumnInfo column = (ColumnInfo)obj;
                // Fields marked ForbidModify open no picker and edit as a plain cell.
                if (column.ForbidModify == true)
                {
                    return;
                }

                // These positions are reused below; in the RECINAME branch they are overwritten
                // with the RECI* positions.
                Int32 aciveRow = fs.ActiveSheet.ActiveCell.Row.Index;
                Int32 aciveColumn = fs.ActiveSheet.ActiveCell.Column.Index;

                // The three branches are tried in order. A RECINAME or DIGEST field that has the
                // extended-reference input style, is not read-only and has a source element takes
                // this first branch.
                if (column.VmMainShow.InputStyle == (Int32)InputStyle.扩展参照输入 && column.VmMainShow.IsReadOnly == 0
                && column.DicColumn.SourceElement.Length > 0)
                {
                    string value = "";
                    object tag = null;
                    // On OK the picker has already put its text and tag into the cell. They are
                    // read back, editing is cancelled, and the same values are written again
                    // through the queue so they land after the grid leaves edit mode.
                    if (this.DVManageUIC.DVDataGridStyleUIC.SelElementItemByForm(fs, aciveRow, aciveColumn, column) == DialogResult.OK)
                    {
                        value = fs.ActiveSheet.Cells[aciveRow, aciveColumn].Text;
                        tag = fs.ActiveSheet.Cells[aciveRow, aciveColumn].Tag;
                        fs.ActiveSheet.Columns[aciveColumn].ResetWidth();
                        fs.CancelCellEditing();
                        SetCellText cellText = new SetCellText(SetCellTextAndTag);
                        this.DVSelectSourceVoucherForm.BeginInvoke(cellText, fs, aciveRow, aciveColumn
                        , value, tag);
                    }
                    else
                    {
                        // On any other dialog result the cell's text and tag are both cleared.
                        value = "";
                        tag = null;
                        fs.CancelCellEditing();
                        SetCellText cellText = new SetCellText(SetCellTextAndTag);
                        ((System.Windows.Forms.Control)fs).BeginInvoke(cellText, fs, aciveRow, aciveColumn
                            , value, tag);
                    }
                }
                else if (column.DicColumn.ColumnCode.ToUpper() == "RECINAME" && fs.ActiveSheet.ActiveCell.Text.Length == 0)
                {
                    String newValue = "";
                    object newTag = null;
                    // The SUPPLIER picker opens only when the cell is empty. CodeType on the
                    // shared ColumnInfo is set to 1 beforehand and stays set afterwards.
                    column.DicColumn.CodeType = 1;
                    if (this.DVManageUIC.RPDataGridStyleUIC.SelElementItemByForm(fs, aciveRow, aciveColumn, column, "SUPPLIER") == DialogResult.OK)
                    {
                        newValue = fs.ActiveSheet.Cells[aciveRow, aciveColumn].Text;
                        newTag = fs.ActiveSheet.Cells[aciveRow, aciveColumn].Tag;
                    }
                    // Editing is ended before the write is queued, so the queued write applies to
                    // a cell that is no longer in edit mode.
                    fs.CancelCellEditing();
                    SetCellText cellText = new SetCellText(SetCellTextAndTag);
                    ((System.Windows.Forms.Control)fs).BeginInvoke(cellText, fs, aciveRow, aciveColumn
                        , newValue, newTag);

                    // A picked item's id selects its row in the SUPPLIER table, whose RECI*
                    // columns fill the four receiver cells. A cancelled picker leaves newTag null
                    // and skips this.
                    if (newTag != null)
                    {
                        ElementItem tag = (ElementItem)newTag;
                        // ITEMID is matched against the picked item's ElementItemID in the
                        // schema-prefixed SUPPLIER table.
                        String sql = string.Format("SELECT * FROM {0}{1} WHERE ITEMID={2}", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, ReciNameElementTableName, tag.ElementItemID);
                        DataTable reciDt = this.DVManageUIC.DVManageService.FindDataBySQL(sql);

                        
                        float width = 0;

                        if (reciDt.Rows.Count > 0)
                        {
                            // These four writes are queued after the write of the picked item and
                            // run in that order. Each passes a null tag, including the write to
                            // the RECINAME cell.
                            aciveRow = (int)ReciBankNORowIndex;
                            aciveColumn = (int)ReciBankNOColIndex;
                            newValue = reciDt.Rows[0]["RECIBANKNO"].ToString();

                            ((System.Windows.Forms.Control)fs).BeginInvoke(cellText, fs, aciveRow, aciveColumn
                        , newValue, null);
                            // As in InitializeUI, this width is taken before the queued write
                            // runs; SetCellTextAndTag resizes the column again afterwards.
                            width = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[aciveColumn].GetPreferredWidth();
                            this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[aciveColumn].Width = width;

                            aciveRow = (int)ReciBankNameRowIndex;
                            aciveColumn = (int)ReciBankNameColIndex;
                            newValue = reciDt.Rows[0]["RECIBANKNAME"].ToString();

                            ((System.Windows.Forms.Control)fs).BeginInvoke(cellText, fs, aciveRow, aciveColumn
                                , newValue, null);
                            width = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[aciveColumn].GetPreferredWidth();
                            this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[aciveColumn].Width = width;

                            aciveRow = (int)ReciAccountRowIndex;
                            aciveColumn = (int)ReciAccountColIndex;
                            newValue = reciDt.Rows[0]["RECIACCOUNT"].ToString();
                            ((System.Windows.Forms.Control)fs).BeginInvoke(cellText, fs, aciveRow, aciveColumn
                              , newValue, null);
                            width = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[aciveColumn].GetPreferredWidth();
                            this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[aciveColumn].Width = width;

                            aciveRow = (int)ReciNameRowIndex;
                            aciveColumn = (int)ReciNameColIndex;
                            newValue = reciDt.Rows[0]["RECIName"].ToString();
                            ((System.Windows.Forms.Control)fs).BeginInvoke(cellText, fs, aciveRow, aciveColumn
                              , newValue, null);
                            width = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[aciveColumn].GetPreferredWidth();
                            this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[aciveColumn].Width = width;
                        }
                    }
                    // Editing is cancelled again after the writes are queued, so the grid does not
                    // stay in edit mode on the active cell.
                    fs.CancelCellEditing();
                }
                else if (column.DicColumn.ColumnCode.ToUpper() == "DIGEST" && fs.ActiveSheet.ActiveCell.Text.Length == 0)
                {
                    String newValue = "";
                    object newTag = null;
                    // Same empty-cell rule as RECINAME, with the PURPOSEOFFUND picker. Here the
                    // picked text and tag are read from the active cell, which is the cell at
                    // aciveRow and aciveColumn.
                    column.DicColumn.CodeType = 1;
                    if (this.DVManageUIC.RPDataGridStyleUIC.SelElementItemByForm(fs, aciveRow, aciveColumn, column, "PURPOSEOFFUND") == DialogResult.OK)
                    {
                        newValue = fs.ActiveSheet.ActiveCell.Text;
                        newTag = fs.ActiveSheet.ActiveCell.Tag;
                    }
                    fs.CancelCellEditing();
                    SetCellText cellText = new SetCellText(SetCellTextAndTag);
                    ((System.Windows.Forms.Control)fs).BeginInvoke(cellText, fs, aciveRow, aciveColumn
                       , newValue, newTag);

                    fs.CancelCellEditing();
                }
            }
            catch (Exception ex)
            {
                // Errors from any branch are shown as a message instead of thrown, so the grid
                // stays usable.
                ShowErrorMsg(Resource.ERROR_PV_61013, ex);
            }
        }

        /// <summary>
        /// 右下角数据区按键事件
        /// </summary>
        private void groupVoucherDataGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region 回车跳到下一行第一列

            // With no rows there is no active cell to move from.
            if (this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount == 0)
            {
                return;
            }

            int aciveRow = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveRowIndex;
            int aciveColumn = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumnIndex;

            // Only Enter in a value cell (odd column) moves the focus; Enter in a label cell and
            // all other keys are left to the grid.
            if (aciveColumn % 2 == 1 && e.KeyChar == '\r')
            {
                // The last value column in a row is GroupCount*2-1. With GroupCount 3, Enter in
                // column 5 gives 5+1 = 6, so focus moves to column 1 of the next row, while Enter
                // in column 3 moves to column 5.
                if (aciveColumn + 1 == GroupCount * 2)
                {
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveRowIndex = aciveRow + 1;
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumnIndex = 1;
                    return;
                }

                this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumnIndex = aciveColumn + 2;
            }
            #endregion
        }
        
       
        #region 事件处理

        /// <summary>
        /// Refreshes the four PAY* cells from the bank record when the DIREZEROACCOUNT cell changes
        /// and holds an item.
        /// </summary>
        internal void GroupVoucherDataGrid_CellChanged(object sender, SheetViewEventArgs e)
        {
            try
            {
                // All three handlers are removed first because setting the PAY* cells below raises
                // CellChanged again. The finally block adds them back whatever happens, so each
                // stays attached once.
                this.DVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn -= new EventHandler(grdMainVoucher_EditModeOn);
                this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.CellChanged -= new SheetViewEventHandler(GroupVoucherDataGrid_CellChanged);
                this.DVSelectSourceVoucherForm.groupVoucherDataGrid.KeyPress -= new KeyPressEventHandler(groupVoucherDataGrid_KeyPress);
                // 绑定付款行科目
                int eleRow = 0, eleCol = 0;
                this.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "DIREZEROACCOUNT", GroupCount, out eleRow, out eleCol);
                // Only a change to the DIREZEROACCOUNT cell itself, with a tag set, is acted on.
                // Clearing that cell leaves the PAY* cells as they are, while InitializeUI blanks
                // them in that case.
                if (e.Row == eleRow && e.Column == eleCol &&  this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[eleRow, eleCol].Tag != null)
                {
                    int payNameRow = 0, payNameCol = 0, payBankNameRow = 0, payBankNameCol = 0
                , payBankNORow = 0, payBankNOCol = 0, payAccountRow = 0, payAccountCol = 0;
                    this.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYNAME", GroupCount, out payNameRow, out payNameCol);
                    this.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNAME", GroupCount, out payBankNameRow, out payBankNameCol);
                    this.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNO", GroupCount, out payBankNORow, out payBankNOCol);
                    this.DVManageUIC.DVDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYACCOUNT", GroupCount, out payAccountRow, out payAccountCol);
                    // The tag is read as an ElementItem; a tag of another type or a missing bank
                    // record throws, and the catch below shows the message.
                    Int32 direBankId = (this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[eleRow, eleCol].Tag as ElementItem).ElementItemID;
                    DVDireBankModel dvDireBank = this.DVManageUIC.DVManageService.FindDVDireBank(direBankId);
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payNameRow, payNameCol].Text = dvDireBank.ITEMNAME;
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payBankNameRow, payBankNameCol].Text = dvDireBank.DIREBANKNAME;
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payBankNORow, payBankNOCol].Text = dvDireBank.DIREBANKCODE;
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[payAccountRow, payAccountCol].Text = dvDireBank.DIREACCOUNT;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMsg("设置付款账户信息时出现错误！", ex);
            }
            finally
            {
                this.DVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn += new EventHandler(grdMainVoucher_EditModeOn);
                this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.CellChanged += new SheetViewEventHandler(GroupVoucherDataGrid_CellChanged);
                this.DVSelectSourceVoucherForm.groupVoucherDataGrid.KeyPress += new KeyPressEventHandler(groupVoucherDataGrid_KeyPress);
            }
        }

       
        /// <summary>
        /// 委托实现设置单元格的值和TAG
        /// </summary>
        /// <param name="fsdata">FarPoint</param>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="text">值</param>
        /// <param name="tag">Tag</param>
        private void SetCellTextAndTag(FpSpread fsdata,int row,int col,String text,object tag)
        {
            // Called through BeginInvoke from InitializeUI and the edit handler; a null tag clears
            // whatever tag the cell had.
            fsdata.ActiveSheet.Cells[row, col].Text = text;
            fsdata.ActiveSheet.Cells[row, col].Tag = tag;
            // The column is resized after the text is set, so a long bank name or account widens
            // its column to fit.
            float width = fsdata.ActiveSheet.Columns[col].GetPreferredWidth();
            fsdata.ActiveSheet.Columns[col].Width = width;
        }
        #endregion

        /// <summary>
        /// 委托-设置Cell的值和Tag
        /// </summary>
        /// <param name="fsdata">FarPoint实体</param>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="text">值</param>
        /// <param name="tag">Tag值</param>
        private delegate void SetCellText(FpSpread fsdata, int row, int col, String text, object tag);
        #endregion
    }
}
