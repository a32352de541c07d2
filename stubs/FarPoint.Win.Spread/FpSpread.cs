// Stand-in for the FarPoint Spread grid (outside library, not in this repo): the grid control, shown with a
// WinForms DataGridView, and its Excel import/export through NPOI, written from its callers in src/.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FarPoint.Excel;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace FarPoint.Excel
{
    /// <summary>
    /// Imitates the Spread grid control on a WinForms DataGridView in virtual mode. The inner Grid
    /// reads and writes cell text through the active SheetView, and sheet changes come back through
    /// SheetChanged to rebuild columns, rebuild rows, reset headers or repaint. Excel files are
    /// written as HSSF workbooks and read through NPOI's WorkbookFactory.
    /// </summary>
    [Flags]
    public enum ExcelSaveFlags { SaveCustomColumnHeaders = 1, SaveAsFiltered = 2, SaveAsViewed = 4 }
}

namespace FarPoint.Win.Spread
{
    public enum ScrollBarPolicy { AsNeeded, Never, Always }
    public enum SplitBoxPolicy { AsNeeded, Never }

    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public delegate void EditorNotifyEventHandler(object sender, EditorNotifyEventArgs e);

    public class CellClickEventArgs : EventArgs
    {
        internal CellClickEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public class EditorNotifyEventArgs : EventArgs
    {
        internal EditorNotifyEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        internal SelectionChangedEventArgs(CellRange range) { Range = range; }
        public CellRange Range { get; private set; }
    }

    public class TipAppearance
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
    }

    public class SheetViewCollection
    {
        readonly FpSpread owner;
        internal readonly List<SheetView> List = new List<SheetView>();
        internal SheetViewCollection(FpSpread owner) { this.owner = owner; }

        public void AddRange(SheetView[] sheets) { foreach (SheetView s in sheets) Add(s); }

        internal void Add(SheetView s)
        {
            s.Owner = owner;
            List.Add(s);
            if (owner.ActiveSheet == null) owner.ActiveSheet = s;
        }

        internal void Clear() { List.Clear(); owner.ActiveSheet = null; }
    }

    public class FpSpread : Control, ISupportInitialize
    {
        readonly Grid grid;
        SheetView active;
        ScrollBarPolicy hbar, vbar;
        object dataSource;
        bool repaint;

        public FpSpread()
        {
            grid = new Grid(this) { Dock = DockStyle.Fill };
            Controls.Add(grid);
            Sheets = new SheetViewCollection(this);
        }

        public event CellClickEventHandler CellClick;
        public event CellClickEventHandler CellDoubleClick;
        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler EditModeOn;
        public event EditorNotifyEventHandler ButtonClicked;

        public SheetViewCollection Sheets { get; private set; }
        public string About { get; set; }
        public TipAppearance TextTipAppearance { get; set; }
        /// <summary>
        /// The stub stores this value but nothing reads it. In Spread it controls the split box on
        /// the row scroll bar.
        /// </summary>
        public SplitBoxPolicy RowSplitBoxPolicy { get; set; }
        /// <summary>
        /// AsNeeded and Always both map to the DataGridView's bars here, and those appear only when
        /// content overflows. Spread's Always keeps the bar shown even when nothing overflows.
        /// </summary>
        public ScrollBarPolicy HorizontalScrollBarPolicy { get { return hbar; } set { hbar = value; SetScrollBars(); } }
        public ScrollBarPolicy VerticalScrollBarPolicy { get { return vbar; } set { vbar = value; SetScrollBars(); } }

        public SheetView ActiveSheet
        {
            get { return active; }
            set { active = value; grid.Rebuild(true); }
        }

        public bool EditMode
        {
            get { return grid.IsCurrentCellInEditMode; }
            set { if (value) grid.BeginEdit(true); else grid.EndEdit(); }
        }

        /// <summary>
        /// Only a DataTable is taken here, and its values are copied into the active sheet once.
        /// Spread binds the sheet to its source, so later changes there do not reach this grid in
        /// the stub.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                DataTable t = value as DataTable;
                if (t == null) return;
                if (active == null) Sheets.Add(new SheetView());
                SheetView s = active;
                s.ColumnCount = t.Columns.Count;
                s.RowCount = 0;
                s.RowCount = t.Rows.Count;
                for (int c = 0; c < t.Columns.Count; c++)
                {
                    s.Columns[c].Width = 60;
                    if (s.DataAutoHeadings) s.Columns[c].Label = t.Columns[c].ColumnName;
                    for (int r = 0; r < t.Rows.Count; r++)
                        s.Cells[r, c].Value = t.Rows[r][c] == DBNull.Value ? null : t.Rows[r][c];
                }
            }
        }

        public void CancelCellEditing()
        {
            bool editing = grid.IsCurrentCellInEditMode;
            grid.CancelEdit();
            grid.EndEdit();
            if (editing) grid.Focus();
        }

        public bool SaveExcel(string fileName, ExcelSaveFlags flags)
        {
            HSSFWorkbook wb = new HSSFWorkbook();
            // SaveAsFiltered is never checked, so every row is written. In Spread that flag saves
            // only the rows left after filtering.
            bool viewed = (flags & ExcelSaveFlags.SaveAsViewed) != 0;
            foreach (SheetView s in Sheets.List)
            {
                string name = s.SheetName;
                ISheet ws = wb.CreateSheet(string.IsNullOrEmpty(name) || wb.GetSheet(name) != null ? "Sheet" + (wb.NumberOfSheets + 1) : name);
                int top = 0;
                if ((flags & ExcelSaveFlags.SaveCustomColumnHeaders) != 0)
                {
                    IRow hr = ws.CreateRow(top++);
                    for (int c = 0; c < s.ColumnCount; c++) hr.CreateCell(c).SetCellValue(s.ColumnHeader.Cells[0, c].Text);
                }
                for (int r = 0; r < s.RowCount; r++)
                {
                    IRow xr = ws.CreateRow(top + r);
                    for (int c = 0; c < s.ColumnCount; c++)
                    {
                        Cell cell = s.Cells[r, c];
                        object v = cell.Value;
                        if (v == null) continue;
                        ICell xc = xr.CreateCell(c);
                        if (!viewed && v is bool) xc.SetCellValue((bool)v);
                        else if (!viewed && (v is double || v is decimal || v is int || v is long || v is float || v is short)) xc.SetCellValue(Convert.ToDouble(v));
                        else xc.SetCellValue(cell.Text);
                    }
                }
                for (int c = 0; c < s.ColumnCount; c++)
                {
                    ws.SetColumnWidth(c, (int)(s.Columns[c].Width * 40));
                    ws.SetColumnHidden(c, !s.Columns[c].Visible);
                }
            }
            using (FileStream f = File.Create(fileName)) wb.Write(f);
            return true;
        }

        public bool OpenExcel(string fileName)
        {
            IWorkbook wb;
            using (FileStream f = File.OpenRead(fileName)) wb = WorkbookFactory.Create(f);
            Sheets.Clear();
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                ISheet ws = wb.GetSheetAt(i);
                SheetView s = new SheetView { SheetName = ws.SheetName };
                int cols = 0;
                for (int r = 0; r <= ws.LastRowNum; r++)
                    if (ws.GetRow(r) != null) cols = Math.Max(cols, ws.GetRow(r).LastCellNum);
                s.ColumnCount = cols;
                s.RowCount = ws.LastRowNum + 1;
                for (int r = 0; r <= ws.LastRowNum; r++)
                {
                    IRow xr = ws.GetRow(r);
                    if (xr == null) continue;
                    foreach (ICell xc in xr.Cells) s.Cells[r, xc.ColumnIndex].Value = ExcelValue(xc);
                }
                Sheets.Add(s);
            }
            if (wb.NumberOfSheets > 0) ActiveSheet = Sheets.List[wb.ActiveSheetIndex];
            return true;
        }

        static object ExcelValue(ICell c)
        {
            // Formula cells come in as their cached results, so the sheet keeps no formulas.
            // Spread imports the formulas themselves.
            NPOI.SS.UserModel.CellType t = c.CellType == NPOI.SS.UserModel.CellType.Formula ? c.CachedFormulaResultType : c.CellType;
            switch (t)
            {
                case NPOI.SS.UserModel.CellType.Numeric: return DateUtil.IsCellDateFormatted(c) ? (object)c.DateCellValue : c.NumericCellValue;
                case NPOI.SS.UserModel.CellType.Boolean: return c.BooleanCellValue;
                case NPOI.SS.UserModel.CellType.String: return c.StringCellValue;
                default: return null;
            }
        }

        void SetScrollBars()
        {
            bool h = hbar != ScrollBarPolicy.Never, v = vbar != ScrollBarPolicy.Never;
            grid.ScrollBars = h && v ? ScrollBars.Both : h ? ScrollBars.Horizontal : v ? ScrollBars.Vertical : ScrollBars.None;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            grid.Focus();
        }

        internal void SheetChanged(SheetView s, int what, int row, int column)
        {
            if (s != active) return;
            if (what < 2) grid.Rebuild(what == 0);
            else if (what == 3) grid.SetHeaders();
            else if (!repaint && IsHandleCreated)
            {
                repaint = true;
                BeginInvoke(new MethodInvoker(() => { repaint = false; grid.Invalidate(); }));
            }
        }

        internal void ShowActive(SheetView s) { if (s == active) grid.ShowActive(); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { OnKeyPress(e); }
        internal void RaiseCellClick(int r, int c, bool dbl) { CellClickEventHandler h = dbl ? CellDoubleClick : CellClick; if (h != null) h(this, new CellClickEventArgs(r, c)); }
        internal void RaiseSelectionChanged(int r) { if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs(new CellRange(r))); }
        internal void RaiseEditModeOn() { if (EditModeOn != null) EditModeOn(this, EventArgs.Empty); }
        internal void RaiseButtonClicked(int r, int c) { if (ButtonClicked != null) ButtonClicked(this, new EditorNotifyEventArgs(r, c)); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        class Grid : DataGridView
        {
            readonly FpSpread sp;
            bool quiet;
            int frozenRows;

            public Grid(FpSpread sp)
            {
                this.sp = sp;
                VirtualMode = true;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                AllowUserToResizeRows = false;
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                RowHeadersWidth = 44;
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            }

            SheetView S { get { return sp.active; } }

            internal void Rebuild(bool columns)
            {
                quiet = true;
                try
                {
                    SheetView s = S;
                    if (s == null) { RowCount = 0; ColumnCount = 0; return; }
                    if (columns) SetColumns(s);
                    int n = ColumnCount == 0 ? 0 : s.RowCount;
                    if (RowCount != n) RowCount = n;
                    for (int r = 0; r < RowCount && r < Math.Max(frozenRows, s.FrozenRowCount); r++) Rows[r].Frozen = r < s.FrozenRowCount;
                    frozenRows = s.FrozenRowCount;
                    SelectionMode = s.OperationMode != OperationMode.Normal ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
                    ShowActive();
                }
                finally { quiet = false; }
                Invalidate();
            }

            internal void SetHeaders()
            {
                for (int i = 0; i < ColumnCount && i < S.ColumnCount; i++)
                    Columns[i].HeaderText = S.ColList[i].Label.Length > 0 ? S.ColList[i].Label : Letters(i);
            }

            void SetColumns(SheetView s)
            {
                while (Columns.Count > s.ColumnCount) Columns.RemoveAt(Columns.Count - 1);
                for (int i = 0; i < s.ColumnCount; i++)
                {
                    Column c = s.ColList[i];
                    bool check = c.CellType is CheckBoxCellType;
                    if (i == Columns.Count || (Columns[i] is DataGridViewCheckBoxColumn) != check)
                    {
                        DataGridViewColumn dc = check ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                        if (i == Columns.Count) Columns.Add(dc);
                        else { Columns.RemoveAt(i); Columns.Insert(i, dc); }
                    }
                    DataGridViewColumn col = Columns[i];
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    col.ReadOnly = check;
                    col.Width = Math.Max(5, (int)c.Width);
                    col.Visible = c.Visible;
                    col.Frozen = i < s.FrozenColumnCount;
                    col.DefaultCellStyle.Alignment = c.HorizontalAlignment == CellHorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                        : c.CellType is NumberCellType ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
                    TextCellType t = c.CellType as TextCellType;
                    if (col is DataGridViewTextBoxColumn) ((DataGridViewTextBoxColumn)col).MaxInputLength = t != null ? t.MaxLength : 32767;
                }
                SetHeaders();
            }

            static string Letters(int i)
            {
                string s = "";
                for (i++; i > 0; i = (i - 1) / 26) s = (char)('A' + (i - 1) % 26) + s;
                return s;
            }

            internal void ShowActive()
            {
                SheetView s = S;
                if (s == null || !IsHandleCreated) return;
                int r = s.ActiveRowIndex, c = s.ActiveColumnIndex;
                if (r < 0 || c < 0 || r >= RowCount || c >= ColumnCount) return;
                if (!Columns[c].Visible)
                {
                    DataGridViewColumn v = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                    if (v == null) return;
                    c = v.Index;
                }
                if (CurrentCell != null && CurrentCell.RowIndex == r && CurrentCell.ColumnIndex == c) return;
                bool q = quiet;
                quiet = true;
                try { CurrentCell = this[c, r]; }
                finally { quiet = q; }
            }

            protected override void OnHandleCreated(EventArgs e)
            {
                base.OnHandleCreated(e);
                BeginInvoke(new MethodInvoker(ShowActive));
            }

            bool IsCheck(int c) { return S.ColList[c].CellType is CheckBoxCellType; }
            bool InData(int r, int c) { return S != null && r >= 0 && c >= 0 && r < S.RowCount && c < S.ColumnCount; }

            protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
            {
                if (!InData(e.RowIndex, e.ColumnIndex)) return;
                Cell cell;
                S.RowList[e.RowIndex].Cells.TryGetValue(S.ColList[e.ColumnIndex], out cell);
                object v = cell == null ? null : cell.Value;
                if (IsCheck(e.ColumnIndex)) e.Value = v is bool && (bool)v;
                else e.Value = cell == null ? "" : cell.Text;
            }

            protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
            {
                if (!InData(e.RowIndex, e.ColumnIndex) || IsCheck(e.ColumnIndex)) return;
                Cell cell = S.Cells[e.RowIndex, e.ColumnIndex];
                string text = Convert.ToString(e.Value);
                if (text != cell.Text) cell.Text = text;
            }

            protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
            {
                if (!InData(e.RowIndex, e.ColumnIndex) || IsCheck(e.ColumnIndex) || S.Cells[e.RowIndex, e.ColumnIndex].Locked || S.OperationMode == OperationMode.SingleSelect) { e.Cancel = true; return; }
                base.OnCellBeginEdit(e);
                BeginInvoke(new MethodInvoker(sp.RaiseEditModeOn));
            }

            protected override void OnCurrentCellChanged(EventArgs e)
            {
                base.OnCurrentCellChanged(e);
                if (quiet || CurrentCell == null || S == null || CurrentCell.RowIndex == S.ActiveRowIndex && CurrentCell.ColumnIndex == S.ActiveColumnIndex) return;
                S.MoveActive(CurrentCell.RowIndex, CurrentCell.ColumnIndex);
                sp.RaiseSelectionChanged(CurrentCell.RowIndex);
            }

            protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
            {
                base.OnCellMouseDown(e);
                if (e.Clicks == 1 && InData(e.RowIndex, e.ColumnIndex)) sp.RaiseCellClick(e.RowIndex, e.ColumnIndex, false);
            }

            protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
            {
                base.OnCellMouseClick(e);
                int r = e.RowIndex, c = e.ColumnIndex;
                if (e.Button != MouseButtons.Left || !InData(r, c) || !IsCheck(c) || S.Cells[r, c].Locked || S.OperationMode == OperationMode.SingleSelect) return;
                Cell cell = S.Cells[r, c];
                cell.Value = !(cell.Value is bool && (bool)cell.Value);
                sp.RaiseButtonClicked(r, c);
            }

            protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
            {
                base.OnCellMouseDoubleClick(e);
                if (!InData(e.RowIndex, e.ColumnIndex)) return;
                sp.RaiseCellClick(e.RowIndex, e.ColumnIndex, true);
                if (!IsCurrentCellInEditMode && CurrentCell != null && CurrentCell.RowIndex == e.RowIndex && CurrentCell.ColumnIndex == e.ColumnIndex) BeginEdit(true);
            }

            protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
            {
                base.OnColumnWidthChanged(e);
                if (!quiet && S != null && e.Column.Index < S.ColumnCount)
                {
                    quiet = true;
                    S.ColList[e.Column.Index].Width = e.Column.Width;
                    quiet = false;
                }
            }

            protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
            {
                base.OnCellFormatting(e);
                if (!InData(e.RowIndex, e.ColumnIndex)) return;
                Color back = S.AlternatingRows[e.RowIndex].BackColor;
                if (!back.IsEmpty) e.CellStyle.BackColor = back;
            }

            protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
            {
                base.OnCellPainting(e);
                if (e.ColumnIndex != -1 || e.RowIndex < 0 || S == null || e.RowIndex >= S.RowCount) return;
                e.PaintBackground(e.ClipBounds, false);
                string text = S.RowList[e.RowIndex].Header.Text;
                TextRenderer.DrawText(e.Graphics, text.Length > 0 ? text : (e.RowIndex + 1).ToString(), Font, e.CellBounds, ForeColor);
                e.Handled = true;
            }

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                base.OnKeyPress(e);
                if (e.KeyChar != '\r') sp.RaiseKeyPress(e);
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                if (keyData != Keys.Enter) return base.ProcessDialogKey(keyData);
                EndEdit();
                sp.RaiseKeyPress(new KeyPressEventArgs('\r'));
                return true;
            }

            protected override bool ProcessDataGridViewKey(KeyEventArgs e)
            {
                return e.KeyData == Keys.Enter ? ProcessDialogKey(Keys.Enter) : base.ProcessDataGridViewKey(e);
            }
        }
    }
}
