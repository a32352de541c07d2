/*
 * Runs the manual-entry variant of the source-voucher selection form. It hides the source and
 * summing panels and lays out the main voucher's columns in groupVoucherDataGrid as label/value
 * cell pairs, with GroupCount pairs per row. InitializeUI builds that grid, unlocks the value
 * cells, stamps the fill date and person, and then calls ActiveSheet_CellChanged once; that
 * handler's finally block is what attaches the CellChanged, KeyPress and EditModeOn handlers, and
 * EndUI removes them again. Entering edit mode opens element pickers, and picking a receiver name
 * fills the receiver bank cells from a database row. Changing the payer name cell fills the payer
 * bank cells the same way.
 */
namespace LANDANEX.RP.UI.PV.UIC.PVSourceSumUIC
{
    using FarPoint.Win.Spread;
    using LANDANEX.DC;
    using LANDANEX.Framework;
    using LANDANEX.PT.FpSpeadControl;
    using LANDANEX.RP.UI.PV.Forms;
    using Raltetec.Tools.UtilityLib;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    internal class PVMenualSourceSumUIC : PVSourceSumBaseUIC
    {
        /// <summary>
        /// Cached grid coordinates of the payer and receiver fields in groupVoucherDataGrid. A null
        /// field means the position has not been looked up yet. Each row or column half is filled
        /// by its own property getter the first time it is read.
        /// </summary>
        private int? mPayBankNameColIndex;
        private int? mPayBankNameRowIndex;
        private int? mPayBankNOColIndex;
        private int? mPayBankNORowIndex;
        private int? mPayAccountColIndex;
        private int? mPayAccountRowIndex;
        private int? mPayNameColIndex;
        private int? mPayNameRowIndex;
        private int? mReciNameColIndex;
        private int? mReciNameRowIndex;
        private int? mReciBankNameColIndex;
        private int? mReciBankNameRowIndex;
        private int? mReciBankNOColIndex;
        private int? mReciBankNORowIndex;
        private int? mReciAccountColIndex;
        private int? mReciAccountRowIndex;
        /// <summary>
        /// Element table codes used to build the account lookup queries. The payer one starts as ""
        /// from the constructor because its getter tests Length, which would throw on null.
        /// </summary>
        private string mPayNameElementTableName;
        private string mReciNameElementTableName;
        /// <summary>
        /// Each coordinate property calls GetFieldVColNo for its field code with the current
        /// GroupCount, keeps only the half it names (column here, row in the RowIndex properties)
        /// and reuses the cached value afterwards. A layout change after the first read is
        /// therefore not picked up.
        /// </summary>
        public int? PayNameColIndex
        {
            get
            {
                // Only the first read reaches the style helper. The result is stored even if the
                // helper returns an out-of-range index.
                if (!this.mPayNameColIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYNAME", GroupCount, out rowid, out colid);
                    this.mPayNameColIndex = new int?(colid);
                }
                return this.mPayNameColIndex;
            }
        }

        public int? PayBankNameColIndex
        {
            get
            {
                if (!this.mPayBankNameColIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNAME", GroupCount, out rowid, out colid);
                    this.mPayBankNameColIndex = new int?(colid);
                }
                return this.mPayBankNameColIndex;
            }
        }

        public int? PayBankNOColIndex
        {
            get
            {
                if (!this.mPayBankNOColIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNO", GroupCount, out rowid, out colid);
                    this.mPayBankNOColIndex = new int?(colid);
                }
                return this.mPayBankNOColIndex;
            }
        }

        public int? PayAccountColIndex
        {
            get
            {
                if (!this.mPayAccountColIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYACCOUNT", GroupCount, out rowid, out colid);
                    this.mPayAccountColIndex = new int?(colid);
                }
                return this.mPayAccountColIndex;
            }
        }

        public int? ReciNameColIndex
        {
            get
            {
                if (!this.mReciNameColIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECINAME", GroupCount, out rowid, out colid);
                    this.mReciNameColIndex = new int?(colid);
                }
                return this.mReciNameColIndex;
            }
        }

        public int? ReciBankNameColIndex
        {
            get
            {
                if (!this.mReciBankNameColIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNAME", GroupCount, out rowid, out colid);
                    this.mReciBankNameColIndex = new int?(colid);
                }
                return this.mReciBankNameColIndex;
            }
        }

        public int? ReciBankNOColIndex
        {
            get
            {
                if (!this.mReciBankNOColIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNO", GroupCount, out rowid, out colid);
                    this.mReciBankNOColIndex = new int?(colid);
                }
                return this.mReciBankNOColIndex;
            }
        }

        public int? ReciAccountColIndex
        {
            get
            {
                if (!this.mReciAccountColIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIACCOUNT", GroupCount, out rowid, out colid);
                    this.mReciAccountColIndex = new int?(colid);
                }
                return this.mReciAccountColIndex;
            }
        }

        /// <summary>
        /// Row counterpart of PayNameColIndex. It repeats the same GetFieldVColNo lookup but caches
        /// the row output instead of the column.
        /// </summary>
        public int? PayNameRowIndex
        {
            get
            {
                if (!this.mPayNameRowIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYNAME", GroupCount, out rowid, out colid);
                    this.mPayNameRowIndex = new int?(rowid);
                }
                return this.mPayNameRowIndex;
            }
        }

        public int? PayBankNameRowIndex
        {
            get
            {
                if (!this.mPayBankNameRowIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNAME", GroupCount, out rowid, out colid);
                    this.mPayBankNameRowIndex = new int?(rowid);
                }
                return this.mPayBankNameRowIndex;
            }
        }

        public int? PayBankNORowIndex
        {
            get
            {
                if (!this.mPayBankNORowIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYBANKNO", GroupCount, out rowid, out colid);
                    this.mPayBankNORowIndex = new int?(rowid);
                }
                return this.mPayBankNORowIndex;
            }
        }

        public int? PayAccountRowIndex
        {
            get
            {
                if (!this.mPayAccountRowIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "PAYACCOUNT", GroupCount, out rowid, out colid);
                    this.mPayAccountRowIndex = new int?(rowid);
                }
                return this.mPayAccountRowIndex;
            }
        }

        public int? ReciNameRowIndex
        {
            get
            {
                if (!this.mReciNameRowIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECINAME", GroupCount, out rowid, out colid);
                    this.mReciNameRowIndex = new int?(rowid);
                }
                return this.mReciNameRowIndex;
            }
        }

        public int? ReciBankNameRowIndex
        {
            get
            {
                if (!this.mReciBankNameRowIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNAME", GroupCount, out rowid, out colid);
                    this.mReciBankNameRowIndex = new int?(rowid);
                }
                return this.mReciBankNameRowIndex;
            }
        }

        public int? ReciBankNORowIndex
        {
            get
            {
                if (!this.mReciBankNORowIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIBANKNO", GroupCount, out rowid, out colid);
                    this.mReciBankNORowIndex = new int?(rowid);
                }
                return this.mReciBankNORowIndex;
            }
        }

        public int? ReciAccountRowIndex
        {
            get
            {
                if (!this.mReciAccountRowIndex.HasValue)
                {
                    int colid;
                    int rowid;
                    this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "RECIACCOUNT", GroupCount, out rowid, out colid);
                    this.mReciAccountRowIndex = new int?(rowid);
                }
                return this.mReciAccountRowIndex;
            }
        }

        /// <summary>
        /// Resolves the table that holds LIQUBANK element items. ActiveSheet_CellChanged queries
        /// that table by ITEMID to fill the payer bank cells.
        /// </summary>
        public string PayNameElementTableName
        {
            get
            {
                // An empty string marks "not yet resolved". A resolved empty TableCode would be
                // looked up again on every read.
                if (this.mPayNameElementTableName.Length == 0)
                {
                    this.mPayNameElementTableName = base.DCService.GetSingleTableByElement("LIQUBANK").TableCode;
                }
                return this.mPayNameElementTableName;
            }
        }

        /// <summary>
        /// Resolves the table that holds BASEACCOUNT element items. The receiver-name branch of
        /// grdMainVoucher_EditModeOn queries that table by ITEMID.
        /// </summary>
        public string ReciNameElementTableName
        {
            get
            {
                if (string.IsNullOrEmpty(this.mReciNameElementTableName))
                {
                    this.mReciNameElementTableName = base.DCService.GetSingleTableByElement("BASEACCOUNT").TableCode;
                }
                return this.mReciNameElementTableName;
            }
        }

        public PVMenualSourceSumUIC(PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC, Dictionary<string, string> elementDataRight, List<int> preWFDescList, int sourceVoucherId, string billGenType) : base(selectSourceVoucherForm, pvManageUIC, elementDataRight, preWFDescList, sourceVoucherId, billGenType)
        {
            // Required before PayNameElementTableName is read, since that getter calls Length
            // without a null check.
            this.mPayNameElementTableName = "";
        }

        /// <summary>
        /// Sets up the manual-entry grid and wires its events. It must run before any user editing,
        /// because the grid handlers only exist after the closing ActiveSheet_CellChanged call.
        /// </summary>
        internal override void InitializeUI()
        {
            try
            {
                PVSelectSourceVoucherForm.grpSumElement.Visible = false;
                PVSelectSourceVoucherForm.pnlSourceVoucherDataGrid.Visible = false;
                PVSelectSourceVoucherForm.pnlVoucherSetting.Visible = false;
                PVSelectSourceVoucherForm.splMid.Enabled = false;
                // Column metadata for the group grid, keyed by the main voucher's column index.
                // Column 0 is skipped by starting the loop at 1, and TARGPAYNO and BILLGENTYPE are
                // left out so they never get a cell pair. Every header tag read here must be a
                // ColumnInfo, or the cast throws.
                SortedList<int, LANDANEX.PT.FpSpeadControl.ColumnInfo> cInfos = new SortedList<int, LANDANEX.PT.FpSpeadControl.ColumnInfo>();
                string mText = "";
                for (int i = 1; i < this.PVManageUIC.FPMainVoucher.ActiveSheet.ColumnCount; i++)
                {
                    mText = ((LANDANEX.PT.FpSpeadControl.ColumnInfo)this.PVManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag).DicColumn.ColumnCode;
                    if ((mText != "TARGPAYNO") && (mText != "BILLGENTYPE"))
                    {
                        cInfos.Add(i, (LANDANEX.PT.FpSpeadControl.ColumnInfo)this.PVManageUIC.FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, i].Tag);
                    }
                }
                this.PVManageUIC.RPDataGridStyleUIC.SetGroupVoucherDataGrid(this.PVManageUIC.FPMainVoucher, PVSelectSourceVoucherForm.groupVoucherDataGrid, GroupCount, true, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, this.MenuId, cInfos);
                // Walks every row of the group grid over its GroupCount label/value pairs. The
                // label sits at j-1 and the value at j. For example, GroupCount 3 gives j = 1, 3,
                // 5, which covers the pairs (0,1), (2,3) and (4,5).
                int j = 1;
                for (int i = 0; i < PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount; i++)
                {
                    for (j = 1; j < (this.GroupCount * 2); j += 2)
                    {
                        // Label cells without a ColumnInfo tag are skipped. Their value cell is
                        // still unlocked on the next line.
                        if (PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j - 1].Tag != null)
                        {
                            ((LANDANEX.PT.FpSpeadControl.ColumnInfo)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j - 1].Tag).VmMainShow.IsReadOnly = 0;
                        }
                        PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j].Locked = false;
                    }
                }
                int rid = 0;
                int cid = 0;
                // GetFieldVColNo reuses rid and cid as out parameters, so each lookup overwrites
                // the previous coordinates before the cell write that follows it.
                this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "FILLDATE", GroupCount, out rid, out cid);
                // The fill date is written as text in yyyy-MM-dd form, for example 2000-01-31,
                // taken from the local clock.
                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rid, cid].Text = DateTime.Now.ToString("yyyy-MM-dd");
                this.PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, "FILLPERSON", GroupCount, out rid, out cid);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[rid, cid].Text = LANDANEX.Framework.ApplicationContext.BusinessParameters.UserName;

                // A synthetic change event for the payer-name cell. Its finally block attaches the
                // three grid handlers, and if the cell already carries an element tag the payer
                // bank cells are filled at once. PayNameRowIndex and PayNameColIndex must resolve
                // here, since .Value throws on null.
                ActiveSheet_CellChanged(PVSelectSourceVoucherForm.groupVoucherDataGrid, new SheetViewEventArgs(this.PayNameRowIndex.Value, this.PayNameColIndex.Value)); 
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Detaches the same three handlers that ActiveSheet_CellChanged attaches. Removal uses new
        /// delegates with the same target and method, which match the subscribed ones.
        /// </summary>
        internal override void EndUI()
        {
            PVSelectSourceVoucherForm.groupVoucherDataGrid.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(groupVoucherDataGrid_KeyPress);
            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.CellChanged -= new FarPoint.Win.Spread.SheetViewEventHandler(this.ActiveSheet_CellChanged);
            PVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn -= new EventHandler(this.grdMainVoucher_EditModeOn);
        }

        internal override void SumSourceVoucherData(ref DataTable sumData, ref string bussnessVoucherdetailDataSQL, ref SortedList<string, LANDANEX.PT.FpSpeadControl.ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
        }

        internal override bool ValidateHaveSumData()
        {
            return true;
        }

        internal override void QuerySourceVoucher()
        {
        }

        /// <summary>
        /// Runs when a group-grid cell enters edit mode. It decides from the label cell's
        /// ColumnInfo whether to open a picker, and which one. Picked values are written back
        /// through BeginInvoke, so the write happens after CancelCellEditing has finished and is
        /// not overwritten by the editor.
        /// </summary>
        private void grdMainVoucher_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                FpSpread grd = PVSelectSourceVoucherForm.groupVoucherDataGrid;
                // The ColumnInfo lives on the label cell one column to the left of the edited
                // value cell, following the pairing set up in InitializeUI.
                object columnInfoObject = grd.ActiveSheet.Cells[grd.ActiveSheet.ActiveCell.Row.Index, grd.ActiveSheet.ActiveCell.Column.Index - 1].Tag;
                if (columnInfoObject == null) return;
                LANDANEX.PT.FpSpeadControl.ColumnInfo columnInfo = (LANDANEX.PT.FpSpeadControl.ColumnInfo)columnInfoObject;
                if (columnInfo.ForbidModify) return;
                int RowIndex = grd.ActiveSheet.ActiveCell.Row.Index;
                int ColIndex = grd.ActiveSheet.ActiveCell.Column.Index;
                string ElementValueName;
                object Value;
                // Branch 1 handles element-coded columns (InputStyle 2) that InitializeUI made
                // writable. The generic picker fills the cell, and the result is then re-applied
                // after editing ends.
                if (columnInfo.VmMainShow.InputStyle == 2
                    && columnInfo.VmMainShow.IsReadOnly == 0)
                {
                    ElementValueName = "";
                    Value = null;
                    if (this.PVManageUIC.RPDataGridStyleUIC.SelElementItemByForm(grd, RowIndex, ColIndex, columnInfo) == DialogResult.OK)
                    {
                        ElementValueName = grd.ActiveSheet.Cells[RowIndex, ColIndex].Text;
                        Value = grd.ActiveSheet.Cells[RowIndex, ColIndex].Tag;
                        // The picker has already written the cell. Text and Tag are read back so
                        // the deferred write can restore them once the edit is cancelled.
                        grd.ActiveSheet.Columns[ColIndex].ResetWidth();
                        grd.CancelCellEditing();
                        PVMenualSourceSumUIC.SetCellText SetCellTextAndTagHandler = new PVMenualSourceSumUIC.SetCellText(SetCellTextAndTag);
                        PVSelectSourceVoucherForm.BeginInvoke(SetCellTextAndTagHandler, new object[] { grd, RowIndex, ColIndex, ElementValueName, Value });
                    }
                    else
                    {
                        ElementValueName = "";
                        Value = null;
                        grd.CancelCellEditing();
                        PVMenualSourceSumUIC.SetCellText SetCellTextAndTagHandler = new PVMenualSourceSumUIC.SetCellText(SetCellTextAndTag);
                        PVSelectSourceVoucherForm.BeginInvoke(SetCellTextAndTagHandler, new object[] { grd, RowIndex, ColIndex, ElementValueName, Value });
                    }
                }
                else if (columnInfo.DicColumn.ColumnCode.ToUpper() == "RECINAME" && grd.ActiveSheet.ActiveCell.Text.Length == 0)
                {
                    ElementValueName = "";
                    Value = null;
                    columnInfo.DicColumn.CodeType = 1;
                    if (this.PVManageUIC.RPDataGridStyleUIC.SelElementItemByForm(grd, RowIndex, ColIndex, columnInfo, "BASEACCOUNT") == DialogResult.OK)
                    {
                        ElementValueName = grd.ActiveSheet.Cells[RowIndex, ColIndex].Text;
                        Value = grd.ActiveSheet.Cells[RowIndex, ColIndex].Tag;
                    }
                    grd.CancelCellEditing();
                    PVMenualSourceSumUIC.SetCellText SetCellTextAndTagHandler = new PVMenualSourceSumUIC.SetCellText(SetCellTextAndTag);
                    grd.BeginInvoke(SetCellTextAndTagHandler, new object[] { grd, RowIndex, ColIndex, ElementValueName, Value });
                    // Only a confirmed pick continues to the account lookup. Value is cast to
                    // ElementItem, so the picker must have left an ElementItem in the Tag.
                    if (Value != null)
                    {
                        ElementItem item = (ElementItem)Value;
                        // The schema prefix is joined directly to the table code, then filtered by
                        // the picked item's id.
                        string sqlSelectAccountInfo = string.Format("SELECT * FROM {0}{1} WHERE ITEMID={2}", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, this.ReciNameElementTableName, item.ElementItemID);
                        DataTable dtAccount = PVManageUIC.PVManageService.FindDataBySQL(sqlSelectAccountInfo);
                        float te = 0;
                        // Only the first returned row is used. With no rows, only the picked name
                        // stays in the cell.
                        if (dtAccount.Rows.Count > 0)
                        {
                            ElementValueName = dtAccount.Rows[0]["WHOLENAME"].ToString();
                            // Queued after the first deferred write, so when both run in posting
                            // order, WHOLENAME replaces the picked text. The tag argument is null.
                            grd.BeginInvoke(SetCellTextAndTagHandler, new object[] { grd, RowIndex, ColIndex, ElementValueName, null });
                            te = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[ColIndex].GetPreferredWidth();
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[ColIndex].Width = te;

                            // RowIndex and ColIndex are reused to point at each receiver bank cell
                            // in turn. The widths set directly here are applied again by
                            // SetCellTextAndTag when the queued writes run.
                            RowIndex = (int)this.ReciBankNORowIndex;
                            ColIndex = (int)this.ReciBankNOColIndex;
                            ElementValueName = dtAccount.Rows[0]["UNITBANKCODE"].ToString();
                            grd.BeginInvoke(SetCellTextAndTagHandler, new object[] { grd, RowIndex, ColIndex, ElementValueName, null });
                            te = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[ColIndex].GetPreferredWidth();
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[ColIndex].Width = te;

                            RowIndex = (int)this.ReciBankNameRowIndex;
                            ColIndex = (int)this.ReciBankNameColIndex;
                            ElementValueName = dtAccount.Rows[0]["UNITBANKNAME"].ToString();
                            grd.BeginInvoke(SetCellTextAndTagHandler, new object[] { grd, RowIndex, ColIndex, ElementValueName, null });
                            te = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[ColIndex].GetPreferredWidth();
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[ColIndex].Width = te;

                            RowIndex = (int)this.ReciAccountRowIndex;
                            ColIndex = (int)this.ReciAccountColIndex;
                            ElementValueName = dtAccount.Rows[0]["UNITACCOUNT"].ToString();
                            grd.BeginInvoke(SetCellTextAndTagHandler, new object[] { grd, RowIndex, ColIndex, ElementValueName, null });
                            te = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[ColIndex].GetPreferredWidth();
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[ColIndex].Width = te;
                        }
                    }
                    grd.CancelCellEditing();
                }
                else if (columnInfo.DicColumn.ColumnCode.ToUpper() == "DIGEST" && grd.ActiveSheet.ActiveCell.Text.Length == 0)
                {
                    ElementValueName = "";
                    Value = null;
                    columnInfo.DicColumn.CodeType = 1;
                    if (this.PVManageUIC.RPDataGridStyleUIC.SelElementItemByForm(grd, RowIndex, ColIndex, columnInfo, "PURPOSEOFFUND") == DialogResult.OK)
                    {
                        ElementValueName = grd.ActiveSheet.Cells[RowIndex, ColIndex].Text;
                        Value = grd.ActiveSheet.Cells[RowIndex, ColIndex].Tag;
                    }
                    grd.CancelCellEditing();
                    PVMenualSourceSumUIC.SetCellText SetCellTextAndTagHandler = new PVMenualSourceSumUIC.SetCellText(SetCellTextAndTag);
                    grd.BeginInvoke(SetCellTextAndTagHandler, new object[] { grd, RowIndex, ColIndex, ElementValueName, Value });
                    grd.CancelCellEditing();
                }
            }
            catch (Exception ex)
            {
                // Any failure in the three branches is shown to the user rather than rethrown.
                ShowErrorMsg(Resource.ERROR_PV_61013, ex);
            }
        }

        /// <summary>
        /// Reacts to group-grid cell changes. Only a change to the payer-name cell that carries an
        /// element tag has any effect: it fills the payer name, bank name, bank number and account
        /// from that element's row in the LIQUBANK table.
        /// </summary>
        private void ActiveSheet_CellChanged(object sender, SheetViewEventArgs e)
        {
            try
            {
                // All three handlers are detached while this method writes cells, so those writes
                // cannot re-enter it or the edit-mode handler. Because removal comes first, the
                // re-attachment in finally never stacks duplicate subscriptions.
                PVSelectSourceVoucherForm.groupVoucherDataGrid.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(groupVoucherDataGrid_KeyPress);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.CellChanged -= new FarPoint.Win.Spread.SheetViewEventHandler(this.ActiveSheet_CellChanged);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn -= new EventHandler(this.grdMainVoucher_EditModeOn);
                if (e.Row == this.PayNameRowIndex.Value)
                {
                    // The tag is only present after a pick in grdMainVoucher_EditModeOn. Typed
                    // text alone leaves it null, so nothing is filled.
                    if (e.Column == this.PayNameColIndex.Value
                        && PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[e.Row, e.Column].Tag != null)
                    {
                        ElementItem item = (ElementItem)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[e.Row, e.Column].Tag;
                        string sqlselect = string.Format("SELECT * FROM {0}{1} WHERE ITEMID={2}", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, this.PayNameElementTableName, item.ElementItemID);
                        // Only the first matching row is used. With no rows, the cells stay as
                        // they were.
                        DataTable dt = this.PVManageUIC.PVManageService.FindDataBySQL(sqlselect);
                        if (dt.Rows.Count > 0)
                        {
                            //往来单位全称
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[e.Row, e.Column].Text = dt.Rows[0]["LIQUDISPNAME"].ToString();
                            // Each written cell's column is refitted to its new text so long names
                            // stay visible.
                            float te = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[e.Column].GetPreferredWidth();
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[e.Column].Width = te;

                            //支出银行
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[this.PayBankNameRowIndex.Value, this.PayBankNameColIndex.Value].Text = dt.Rows[0]["LIQUBANKNAME"].ToString();
                            te = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[this.PayBankNameColIndex.Value].GetPreferredWidth();
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[this.PayBankNameColIndex.Value].Width = te;

                            //支出行号
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[this.PayBankNORowIndex.Value, this.PayBankNOColIndex.Value].Text = dt.Rows[0]["LIQUBANKCODE"].ToString();
                            te = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[this.PayBankNOColIndex.Value].GetPreferredWidth();
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[this.PayBankNOColIndex.Value].Width = te;

                            //支出账号
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[this.PayAccountRowIndex.Value, this.PayAccountColIndex.Value].Text = dt.Rows[0]["LIQUACCOUNT"].ToString();
                            te = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[this.PayAccountColIndex.Value].GetPreferredWidth();
                            PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Columns[this.PayAccountColIndex.Value].Width = te;
                        }
                    }
                }
            }
            catch { }
            finally
            {
                PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.CellChanged += new FarPoint.Win.Spread.SheetViewEventHandler(this.ActiveSheet_CellChanged);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(groupVoucherDataGrid_KeyPress);
                PVSelectSourceVoucherForm.groupVoucherDataGrid.EditModeOn += new EventHandler(this.grdMainVoucher_EditModeOn);
            }
        }

        /// <summary>
        /// Enter moves the cursor to the next value cell. All other keys are left to the grid.
        /// </summary>
        private void groupVoucherDataGrid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Guards the active-index reads against an empty grid.
            if (PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount == 0) return;
            int ActiveRowIndex = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveRowIndex;
            int ActiveColumnIndex = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumnIndex;
            if (e.KeyChar == '\r')
            {
                this.MoveNextCell(ActiveColumnIndex, ActiveRowIndex);
            }
        }

        /// <summary>
        /// Target of the SetCellText delegate that grdMainVoucher_EditModeOn queues with
        /// BeginInvoke. It sets text before tag and then widens or narrows the column to fit.
        /// </summary>
        private void SetCellTextAndTag(FarPoint.Win.Spread.FpSpread fsdata, int row, int col, string text, object tag)
        {
            fsdata.ActiveSheet.Cells[row, col].Text = text;
            fsdata.ActiveSheet.Cells[row, col].Tag = tag;
            float te = fsdata.ActiveSheet.Columns[col].GetPreferredWidth();
            fsdata.ActiveSheet.Columns[col].Width = te;
        }

        /// <summary>
        /// Moves only from value cells, which are the odd columns. From a label cell it does
        /// nothing. For GroupCount 3, column 1 goes to 3 and column 3 goes to 5, while column 5
        /// satisfies 5 + 1 == 6 and wraps to column 1 of the next row.
        /// </summary>
        private void MoveNextCell(int curColumn, int curRow)
        {
            if (curColumn % 2 == 1)
            {
                if (curColumn + 1 == this.GroupCount * 2)
                {
                    // No check is made against RowCount, so pressing Enter on the last value cell
                    // of the last row sets an index one past the final row.
                    PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveRowIndex = curRow + 1;
                    PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumnIndex = 1;
                }
                else
                {
                    PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.ActiveColumnIndex = curColumn + 2;
                }
            }
        }

        /// <summary>
        /// Signature matches SetCellTextAndTag, so BeginInvoke can pass the grid, coordinates, text
        /// and tag as an object array.
        /// </summary>
        private delegate void SetCellText(FpSpread fsdata, int row, int col, string text, object tag);
    }
}
