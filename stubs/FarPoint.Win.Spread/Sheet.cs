// Stand-in for the FarPoint Spread grid (outside library, not in this repo): the sheet and cell model,
// written from its callers in src/.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread.Model
{
    /// <summary>
    /// Imitates Spread's sheet model. A SheetView keeps lists of Row and Column objects, and the
    /// cell indexer creates a Cell for a row and column pair the first time it is read. Each change
    /// calls Changed or CellDataChanged with a code that tells the owning FpSpread what to do: 0
    /// rebuilds columns and rows, 1 rebuilds rows, 2 repaints and 3 resets the column headers.
    /// </summary>
    public enum ReferenceStyle { A1, R1C1 }

    public class CellRange
    {
        internal CellRange(int row) { Row = row; }
        public int Row { get; private set; }
    }
}

namespace FarPoint.Win.Spread.CellType
{
    public abstract class BaseCellType
    {
        internal virtual string Format(object v) { return v == null ? "" : Convert.ToString(v); }
        internal virtual object Parse(string s) { return s; }
    }

    public class TextCellType : BaseCellType
    {
        public int MaxLength { get; set; } = 255;
    }

    public class CheckBoxCellType : BaseCellType
    {
        /// <summary>
        /// ThreeState is stored but never read, so the check box column only ever toggles between
        /// true and false. Spread's three-state check box also has an indeterminate state.
        /// </summary>
        public bool ThreeState { get; set; }
        internal override string Format(object v) { return v is bool ? ((bool)v ? "True" : "False") : base.Format(v); }
        internal override object Parse(string s)
        {
            bool b; double d;
            if (bool.TryParse(s, out b)) return b;
            if (double.TryParse(s, out d)) return d != 0;
            return null;
        }
    }

    public class NumberCellType : BaseCellType
    {
        public int DecimalPlaces { get; set; } = 2;
        public double MaximumValue { get; set; } = 99999999999999;
        public double MinimumValue { get; set; } = -99999999999999;
        internal override string Format(object v)
        {
            double d;
            return v != null && double.TryParse(Convert.ToString(v), out d) ? d.ToString("F" + DecimalPlaces) : base.Format(v);
        }
        internal override object Parse(string s)
        {
            double d;
            if (!double.TryParse(s, NumberStyles.Number, null, out d)) return null;
            return Math.Max(MinimumValue, Math.Min(MaximumValue, Math.Round(d, DecimalPlaces)));
        }
    }
}

namespace FarPoint.Win.Spread
{
    public enum OperationMode { Normal, RowMode, SingleSelect }
    public enum CellHorizontalAlignment { General, Center }
    public enum CellVerticalAlignment { Center }

    public delegate void SheetViewEventHandler(object sender, SheetViewEventArgs e);

    public class SheetViewEventArgs : EventArgs
    {
        public SheetViewEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public class Cell
    {
        internal readonly SheetView Sheet;
        readonly Row row;
        readonly Column col;
        object value, tag;
        bool? locked;
        BaseCellType type;

        internal Cell(SheetView sheet, Row row, Column col) { Sheet = sheet; this.row = row; this.col = col; }

        public Row Row { get { return row; } }
        public Column Column { get { return col; } }
        bool IsHeader { get { return row == null || col == null; } }

        public object Value
        {
            get { return value; }
            set { if (!Equals(this.value, value)) { this.value = value; Changed(true); } }
        }

        public string Text
        {
            get { return CellType == null ? (value == null ? "" : Convert.ToString(value)) : CellType.Format(value); }
            set { Value = CellType == null ? value : CellType.Parse(value); }
        }

        public object Tag
        {
            get { return tag; }
            set { if (!Equals(tag, value)) { tag = value; Changed(false); } }
        }

        public bool Locked
        {
            get { return locked ?? (row != null && row.LockedSet.HasValue ? row.LockedSet.Value : col != null && col.Locked); }
            set { locked = value; }
        }

        public BaseCellType CellType
        {
            get { return type ?? (IsHeader ? null : col.CellType); }
            set { type = value; Sheet.Changed(2); }
        }

        internal void Clear(bool dataOnly)
        {
            value = tag = null;
            if (!dataOnly) { locked = null; type = null; }
        }

        void Changed(bool shown)
        {
            if (!IsHeader) Sheet.CellDataChanged(this);
            else if (shown) Sheet.Changed(row == null ? 3 : 2);
        }
    }

    public class Row
    {
        internal readonly SheetView Sheet;
        internal readonly Dictionary<Column, Cell> Cells = new Dictionary<Column, Cell>();
        internal readonly Cell Header;
        internal bool? LockedSet;

        internal Row(SheetView sheet) { Sheet = sheet; Header = new Cell(sheet, this, null); }

        public int Index { get; internal set; }
        public object Tag { get; set; }
        /// <summary>
        /// Nothing reads this value, so cell content keeps the grid's default vertical placement.
        /// Spread aligns cells by this setting.
        /// </summary>
        public CellVerticalAlignment VerticalAlignment { get; set; }
        public bool Locked { get { return LockedSet ?? false; } set { LockedSet = value; } }

        internal Cell Get(Column c)
        {
            Cell cell;
            if (!Cells.TryGetValue(c, out cell)) Cells[c] = cell = new Cell(Sheet, this, c);
            return cell;
        }
    }

    public class Column
    {
        internal readonly SheetView Sheet;
        internal readonly Cell Header;
        float width = 60;
        bool visible = true;
        BaseCellType type;
        CellHorizontalAlignment align;

        internal Column(SheetView sheet, int index) { Sheet = sheet; Index = index; Header = new Cell(sheet, null, this); }

        public int Index { get; internal set; }
        public bool Locked { get; set; }
        /// <summary>
        /// Nothing reads Resizable, so the user can drag any column's width. In Spread, false stops
        /// the user from resizing that column.
        /// </summary>
        public bool Resizable { get; set; } = true;
        public string Label { get { return Header.Text; } set { Header.Text = value; } }
        public float Width { get { return width; } set { width = value; Sheet.Changed(0); } }
        public bool Visible { get { return visible; } set { visible = value; Sheet.Changed(0); } }
        public BaseCellType CellType { get { return type; } set { type = value; Sheet.Changed(0); } }
        public CellHorizontalAlignment HorizontalAlignment { get { return align; } set { align = value; Sheet.Changed(0); } }

        public void ResetWidth() { Width = 60; }

        public float GetPreferredWidth()
        {
            Font f = Sheet.Owner != null ? Sheet.Owner.Font : System.Windows.Forms.Control.DefaultFont;
            int w = System.Windows.Forms.TextRenderer.MeasureText(Label, f).Width;
            foreach (Row r in Sheet.RowList)
            {
                Cell c;
                if (r.Cells.TryGetValue(this, out c)) w = Math.Max(w, System.Windows.Forms.TextRenderer.MeasureText(c.Text, f).Width);
            }
            return w + 8;
        }
    }

    public class Cells
    {
        readonly SheetView sheet;
        readonly int kind;
        internal Cells(SheetView sheet, int kind) { this.sheet = sheet; this.kind = kind; }

        public Cell this[int row, int column]
        {
            get
            {
                if (kind == 1) return sheet.ColList[column].Header;
                if (kind == 2) return sheet.RowList[row].Header;
                return sheet.RowList[row].Get(sheet.ColList[column]);
            }
        }

        public Cell Get(int row, int column) { return this[row, column]; }
    }

    public class Rows
    {
        readonly SheetView sheet;
        internal Rows(SheetView sheet) { this.sheet = sheet; }
        public Row this[int index] { get { return sheet.RowList[index]; } }
        public int Count { get { return sheet.RowCount; } set { sheet.RowCount = value; } }
        public void Add(int row, int count) { sheet.AddRows(row, count); }
        public void Remove(int row, int count) { sheet.RemoveRows(row, count); }
    }

    public class Columns
    {
        readonly SheetView sheet;
        internal Columns(SheetView sheet) { this.sheet = sheet; }
        public Column this[int index] { get { return sheet.ColList[index]; } }
        public Column Get(int index) { return this[index]; }
    }

    public class RowHeaderColumns
    {
        public Column Default { get; private set; }
        internal RowHeaderColumns(SheetView sheet) { Default = new Column(sheet, -1); }
    }

    public class ColumnHeader
    {
        internal ColumnHeader(SheetView sheet) { Cells = new Cells(sheet, 1); }
        public Cells Cells { get; private set; }
    }

    public class RowHeader
    {
        internal RowHeader(SheetView sheet) { Cells = new Cells(sheet, 2); Columns = new RowHeaderColumns(sheet); }
        public Cells Cells { get; private set; }
        public RowHeaderColumns Columns { get; private set; }
    }

    public class AlternatingRow
    {
        public Color BackColor { get; set; }
    }

    public class AlternatingRows
    {
        readonly AlternatingRow[] rows = { new AlternatingRow(), new AlternatingRow() };
        public AlternatingRow this[int index] { get { return rows[index % 2]; } }
        public AlternatingRow Get(int index) { return this[index]; }
    }

    public class SheetView : ISupportInitialize
    {
        internal FpSpread Owner;
        internal readonly List<Row> RowList = new List<Row>();
        internal readonly List<Column> ColList = new List<Column>();
        int activeRow, activeCol, frozenCols, frozenRows;
        OperationMode mode;

        public SheetView()
        {
            Cells = new Cells(this, 0);
            Rows = new Rows(this);
            Columns = new Columns(this);
            ColumnHeader = new ColumnHeader(this);
            RowHeader = new RowHeader(this);
            AlternatingRows = new AlternatingRows();
        }

        public event SheetViewEventHandler CellChanged;

        public string SheetName { get; set; }
        /// <summary>
        /// The reference style is stored but ignored, and default column headers are always
        /// letters. In Spread, R1C1 shows numbered column headers.
        /// </summary>
        public ReferenceStyle ReferenceStyle { get; set; }
        public bool AutoUpdateNotes { get; set; }
        public bool DataAutoHeadings { get; set; } = true;
        public AlternatingRows AlternatingRows { get; private set; }
        public Cells Cells { get; private set; }
        public Rows Rows { get; private set; }
        public Columns Columns { get; private set; }
        public ColumnHeader ColumnHeader { get; private set; }
        public RowHeader RowHeader { get; private set; }

        public OperationMode OperationMode { get { return mode; } set { mode = value; Changed(0); } }
        public int FrozenColumnCount { get { return frozenCols; } set { frozenCols = value; Changed(0); } }
        public int FrozenRowCount { get { return frozenRows; } set { frozenRows = value; Changed(1); } }

        public int RowCount
        {
            get { return RowList.Count; }
            set
            {
                if (value < RowList.Count) RemoveRows(value, RowList.Count - value);
                else AddRows(RowList.Count, value - RowList.Count);
            }
        }

        public int ColumnCount
        {
            get { return ColList.Count; }
            set
            {
                for (int i = value; i < ColList.Count; i++)
                {
                    foreach (Row r in RowList) r.Cells.Remove(ColList[i]);
                    ColList[i].Index = -1;
                }
                if (value < ColList.Count) ColList.RemoveRange(value, ColList.Count - value);
                while (ColList.Count < value) ColList.Add(new Column(this, ColList.Count));
                Changed(0);
            }
        }

        public int ActiveRowIndex
        {
            get { return Math.Min(activeRow, RowCount - 1); }
            set { SetActiveCell(value, activeCol); }
        }

        public int ActiveColumnIndex
        {
            get { return Math.Min(activeCol, ColumnCount - 1); }
            set { SetActiveCell(activeRow, value); }
        }

        public Cell ActiveCell
        {
            get { return ActiveRowIndex < 0 || ActiveColumnIndex < 0 ? null : Cells[ActiveRowIndex, ActiveColumnIndex]; }
        }

        public Row ActiveRow { get { return ActiveRowIndex < 0 ? null : RowList[ActiveRowIndex]; } }
        public Column ActiveColumn { get { return ActiveColumnIndex < 0 ? null : ColList[ActiveColumnIndex]; } }

        public void SetActiveCell(int row, int column)
        {
            activeRow = Math.Max(0, row);
            activeCol = Math.Max(0, column);
            if (Owner != null) Owner.ShowActive(this);
        }

        internal void MoveActive(int row, int column) { activeRow = row; activeCol = column; }

        internal void AddRows(int row, int count)
        {
            RowList.InsertRange(row, new Row[count]);
            for (int i = row; i < RowList.Count; i++)
            {
                if (i < row + count) RowList[i] = new Row(this);
                RowList[i].Index = i;
            }
            Changed(1);
        }

        public void RemoveRows(int row, int count)
        {
            for (int i = row; i < row + count; i++) RowList[i].Index = -1;
            RowList.RemoveRange(row, count);
            for (int i = row; i < RowList.Count; i++) RowList[i].Index = i;
            if (activeRow >= RowCount) activeRow = Math.Max(0, RowCount - 1);
            Changed(1);
        }

        public void ClearRange(int row, int column, int rowCount, int columnCount, bool dataOnly)
        {
            for (int r = row; r < row + rowCount && r < RowCount; r++)
                for (int c = column; c < column + columnCount && c < ColumnCount; c++)
                {
                    Cell cell;
                    if (RowList[r].Cells.TryGetValue(ColList[c], out cell)) cell.Clear(dataOnly);
                }
            Changed(2);
        }

        public void SetText(int row, int column, string value) { Cells[row, column].Text = value; }

        public void Reset()
        {
            RowList.Clear();
            ColList.Clear();
            activeRow = activeCol = frozenCols = frozenRows = 0;
            mode = OperationMode.Normal;
            DataAutoHeadings = true;
            AlternatingRows = new AlternatingRows();
            Changed(0);
        }

        internal void Changed(int what)
        {
            if (Owner != null) Owner.SheetChanged(this, what, -1, -1);
        }

        internal void CellDataChanged(Cell cell)
        {
            int r = cell.Row.Index, c = cell.Column.Index;
            if (r < 0 || c < 0) return;
            if (Owner != null) Owner.SheetChanged(this, 2, r, c);
            if (CellChanged != null) CellChanged(this, new SheetViewEventArgs(r, c));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
