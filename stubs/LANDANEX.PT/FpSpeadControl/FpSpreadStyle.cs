// Stand-in for the host platform's grid helper (LANDANEX.PT.FpSpeadControl, outside code, not in this
// repo), written from the module's callers: lays out a voucher's main and detail grids from its
// definition (a ColumnInfo in each column header's Tag, column 0 left for the tick; a grid given no query
// panel is a picking list, read-only but for its plain editable columns), builds the query controls,
// finds columns by field name, generates the SELECTs (a coded column comes back as CODE_1, the item text,
// and CODE_2, the item id; a detail column with no dictionary column as '' as CODE) and offers the row,
// cell and element-picker helpers (on a voucher grid, editing a coded column opens the picker).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.DC.Model.VM;
using LANDANEX.PT.DC;
using LANDANEX.VM;
using LANDANEX.VM.Model;

namespace LANDANEX.PT.FpSpeadControl
{
    public class FpSpreadStyle
    {
        private const string SumRowText = "合计";
        private readonly IDCService dc = DCServiceFactory.GetDCService();
        private readonly List<Control> queryInputs = new List<Control>();
        private readonly FpSpread main;
        private readonly FpSpread detail;
        private readonly int voucherId;

        public event SetElementItemListEventHandler SetElementItemList;

        public FpSpreadStyle(FpSpread fs1, FpSpread fs2, TableLayoutPanel tp, int tid1, int vid1, int mid)
        {
            main = fs1;
            detail = fs2;
            voucherId = vid1;
            Layout(fs1, VmType.Main, tp == null);
            Layout(fs2, VmType.Detail, tp == null);
            if (tp != null)
            {
                BuildQueryControls(tp);
            }
        }

        public FpSpreadStyle(int tid1, int tid2, int vid1, int vid2, int mid)
        {
            voucherId = vid1;
        }

        public FpSpread DetailVoucherCtrl
        {
            get { return detail; }
        }

        private static bool Coded(DicTableColumn column)
        {
            return column != null && !string.IsNullOrEmpty(column.SourceElement) && column.CodeFormat != "####";
        }

        private static string Code(ColumnInfo info)
        {
            return info.DicColumn != null ? info.DicColumn.ColumnCode : info.VmDetailCfg.FColCode;
        }

        private static string ShowText(ColumnInfo info, ElementItem item)
        {
            switch (info.VmMainShow.ShowStyle)
            {
                case (int)DisplayStyles.CodeOnly:
                    return item.ElementItemCode;
                case (int)DisplayStyles.NameOnly:
                    return item.ElemnetItemName;
                default:
                    return "[" + item.ElementItemCode + "]" + item.ElemnetItemName;
            }
        }

        private static string Quote(string text)
        {
            return text.Replace("'", "''");
        }

        private List<ColumnInfo> Columns(int voucher, VmType type)
        {
            List<ColumnInfo> columns = new List<ColumnInfo>();
            foreach (VmVoucherMainShow show in VoucherDefineService.Shows(voucher, type))
            {
                ColumnInfo info = new ColumnInfo { VmMainShow = show };
                info.DicColumn = show.ColumnID > 0 ? dc.GetSingleTableColumn(show.ColumnID) : null;
                if (type == VmType.Detail)
                {
                    info.VmDetailCfg = new VmDetailCfg { FColCode = show.FColCode, IsReadOnly = show.IsReadOnly };
                }
                columns.Add(info);
            }
            return columns;
        }

        private void Layout(FpSpread grid, VmType type, bool locked)
        {
            if (grid == null)
            {
                return;
            }
            List<ColumnInfo> columns = Columns(voucherId, type);
            SheetView sheet = grid.ActiveSheet;
            sheet.RowCount = 0;
            sheet.ColumnCount = columns.Count + 1;
            sheet.Columns[0].Visible = false;
            for (int i = 0; i < columns.Count; i++)
            {
                Column column = sheet.Columns[i + 1];
                sheet.ColumnHeader.Cells[0, i + 1].Text = columns[i].DicColumn != null ? columns[i].DicColumn.ColumnName : Code(columns[i]);
                sheet.ColumnHeader.Cells[0, i + 1].Tag = columns[i];
                column.Visible = columns[i].VmMainShow.ShowWidth > 0;
                if (column.Visible)
                {
                    column.Width = columns[i].VmMainShow.ShowWidth;
                }
                column.CellType = new TextCellType();
                column.Locked = locked && (columns[i].VmMainShow.InputStyle != 0 || columns[i].VmMainShow.IsReadOnly != 0);
            }
            if (!locked)
            {
                grid.EditModeOn += PickOnEdit;
            }
        }

        private void BuildQueryControls(TableLayoutPanel panel)
        {
            panel.Controls.Clear();
            foreach (ColumnInfo info in Columns(voucherId, VmType.Main))
            {
                if (info.VmMainShow.IsQuery != 1 || info.DicColumn == null)
                {
                    continue;
                }
                Control input = new TextBox();
                if (Coded(info.DicColumn))
                {
                    ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ElemnetItemName" };
                    box.Items.Add("");
                    box.Items.AddRange(dc.GetElementItemsByCode(info.DicColumn.SourceElement).ToArray());
                    input = box;
                }
                input.Tag = info;
                input.Dock = DockStyle.Fill;
                Panel cell = new Panel { Dock = DockStyle.Fill, Height = 26 };
                cell.Controls.Add(input);
                cell.Controls.Add(new Label { Text = info.DicColumn.ColumnName, Dock = DockStyle.Left, Width = 90, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
                int count = queryInputs.Count;
                panel.RowCount = Math.Max(panel.RowCount, count / panel.ColumnCount + 1);
                panel.Controls.Add(cell, count % panel.ColumnCount, count / panel.ColumnCount);
                queryInputs.Add(input);
            }
        }

        public string GetQueryCondtion(string tableAliaseName)
        {
            StringBuilder where = new StringBuilder(" where 1=1 ");
            foreach (Control input in queryInputs)
            {
                DicTableColumn column = ((ColumnInfo)input.Tag).DicColumn;
                string field = " and " + tableAliaseName + "." + column.ColumnCode;
                ElementItem item = input is ComboBox ? ((ComboBox)input).SelectedItem as ElementItem : null;
                string text = input.Text.Trim();
                decimal number;
                if (item != null)
                {
                    where.Append(field).Append(column.DataType == "S" ? " = '" + Quote(item.ElementItemCode) + "'" : " = " + item.ElementItemID);
                }
                else if (input is TextBox && column.DataType == "S" && text.Length > 0)
                {
                    where.Append(field).Append(" like '%").Append(Quote(text)).Append("%'");
                }
                else if (input is TextBox && decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                {
                    where.Append(field).Append(" = ").Append(number.ToString(CultureInfo.InvariantCulture));
                }
            }
            return where.ToString();
        }

        private string Select(string tableCode, int voucher, VmType type, string alias, string where)
        {
            StringBuilder columns = new StringBuilder();
            StringBuilder joins = new StringBuilder();
            foreach (ColumnInfo info in Columns(voucher, type))
            {
                DicTableColumn column = info.DicColumn;
                if (column == null)
                {
                    columns.Append(", '' as ").Append(Code(info));
                    continue;
                }
                string field = alias + "." + column.ColumnCode;
                if (!Coded(column))
                {
                    columns.Append(", ").Append(field);
                    continue;
                }
                string item = "E_" + column.ColumnCode;
                string text = info.VmMainShow.ShowStyle == (int)DisplayStyles.CodeOnly ? item + ".ITEMCODE"
                    : info.VmMainShow.ShowStyle == (int)DisplayStyles.NameOnly ? item + ".ITEMNAME"
                    : "CASE WHEN " + item + ".ITEMID IS NOT NULL THEN '[' || " + item + ".ITEMCODE || ']' || " + item + ".ITEMNAME END";
                columns.AppendFormat(", {0} AS {1}_1, {2}.ITEMID AS {1}_2", text, column.ColumnCode, item);
                joins.AppendFormat(" LEFT JOIN {0}{1} {2} ON {2}.{3} = {4}", Db.Schema, dc.GetSingleTableByElement(column.SourceElement).TableCode,
                    item, column.DataType == "S" ? "ITEMCODE" : "ITEMID", field);
            }
            return "SELECT " + columns.ToString(2, columns.Length - 2) + " FROM " + Db.Schema + tableCode + " " + alias + joins + " " + where;
        }

        public string DynamicSql(DicTable tableDefine, int voucherTypeId, string tableAliaseName, string where)
        {
            return Select(tableDefine.TableCode, voucherTypeId, VmType.Main, tableAliaseName, where);
        }

        public string DynamicSqlA(DicTable tableDefine, int voucherTypeId, string tableAliaseName, string where)
        {
            return DynamicSql(tableDefine, voucherTypeId, tableAliaseName, where);
        }

        public string DynamicSqlDetail(int voucherTypeId, string tableAliaseName, string where)
        {
            string tableCode = dc.GetSingleTable(VoucherDefineService.Define<VmVoucherDefine>(voucherTypeId).VoucherDetailTable).TableCode;
            return Select(tableCode, voucherTypeId, VmType.Detail, tableAliaseName, where);
        }

        public string DynamicSqlDetailA(int voucherTypeId, string tableAliaseName, string where)
        {
            return DynamicSqlDetail(voucherTypeId, tableAliaseName, where);
        }

        public int GetFieldVColNo(int voucherGridType, string fieldName)
        {
            FpSpread grid = voucherGridType == (int)ColumnType.Detail ? detail : main;
            for (int column = 1; grid != null && column < grid.ActiveSheet.ColumnCount; column++)
            {
                ColumnInfo info = grid.ActiveSheet.ColumnHeader.Cells[0, column].Tag as ColumnInfo;
                if (info != null && string.Equals(Code(info), fieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return column;
                }
            }
            return -1;
        }

        public int GetFieldVColNo(VmType voucherGridType, string fieldName)
        {
            return GetFieldVColNo((int)voucherGridType, fieldName);
        }

        public void GetFieldVColNo(FpSpread groupGrid, string fieldName, int groupCount, out int rowIndex, out int columnIndex)
        {
            SheetView sheet = groupGrid.ActiveSheet;
            for (rowIndex = 0; rowIndex < sheet.RowCount; rowIndex++)
            {
                for (columnIndex = 0; columnIndex + 1 < sheet.ColumnCount; columnIndex += 2)
                {
                    ColumnInfo info = sheet.Cells[rowIndex, columnIndex].Tag as ColumnInfo;
                    if (info != null && string.Equals(Code(info), fieldName, StringComparison.OrdinalIgnoreCase))
                    {
                        columnIndex++;
                        return;
                    }
                }
            }
            rowIndex = columnIndex = -1;
        }

        private void FillGroup(FpSpread groupGrid, int groupCount, bool editable, SortedList<int, ColumnInfo> columns, FpSpread mainGrid, int row)
        {
            SheetView sheet = groupGrid.ActiveSheet;
            sheet.RowCount = 0;
            sheet.ColumnCount = groupCount * 2;
            sheet.RowCount = (columns.Count + groupCount - 1) / groupCount;
            for (int i = 0; i < columns.Count; i++)
            {
                ColumnInfo info = columns.Values[i];
                Cell label = sheet.Cells[i / groupCount, i % groupCount * 2];
                Cell value = sheet.Cells[i / groupCount, i % groupCount * 2 + 1];
                label.Text = info.DicColumn.ColumnName;
                label.Tag = info;
                label.Locked = true;
                value.Locked = !editable || info.VmMainShow.IsReadOnly != 0;
                if (mainGrid != null)
                {
                    Cell source = mainGrid.ActiveSheet.Cells[row, columns.Keys[i]];
                    value.Text = source.Text;
                    value.Tag = source.Tag is ValueType && Coded(info.DicColumn)
                        ? dc.GetSingleElementItem(info.DicColumn.SourceElement, Convert.ToInt32(source.Tag)) : source.Tag;
                }
            }
            for (int column = 0; column < sheet.ColumnCount; column++)
            {
                sheet.Columns[column].Width = column % 2 == 0 ? 90 : 150;
            }
        }

        public void SetGroupVoucherDataGrid(FpSpread mainGrid, FpSpread groupGrid, int groupCount, bool editable, int rowIndex, SortedList<int, ColumnInfo> columns)
        {
            FillGroup(groupGrid, groupCount, editable, columns, mainGrid, rowIndex);
        }

        public void SetGroupVoucherDataGrid(FpSpread mainGrid, FpSpread groupGrid, int groupCount, bool editable, int userId, int menuId, SortedList<int, ColumnInfo> columns)
        {
            FillGroup(groupGrid, groupCount, editable, columns, null, -1);
        }

        public void SetGroupVoucherDataGridForQueryDomain(int sourceVoucherId, FpSpread groupGrid, int groupCount, bool editable, int userId, int menuId)
        {
            SortedList<int, ColumnInfo> columns = new SortedList<int, ColumnInfo>();
            foreach (ColumnInfo info in Columns(sourceVoucherId, VmType.Main))
            {
                if (info.VmMainShow.IsQuery == 1)
                {
                    columns.Add(columns.Count, info);
                }
            }
            FillGroup(groupGrid, groupCount, editable, columns, null, -1);
        }

        public DialogResult SelElementItemByForm(FpSpread grid, int row, int column, ColumnInfo columnInfo, string elementCode = null)
        {
            SetElementItemListEventArgs e = new SetElementItemListEventArgs { ColInfo = columnInfo };
            e.ElementItemList = dc.GetElementItemsByCode(elementCode ?? columnInfo.DicColumn.SourceElement);
            if (SetElementItemList != null)
            {
                SetElementItemList(e);
            }
            ElementItem item = PTElement.Pick(columnInfo.DicColumn.ColumnName, e.ElementItemList);
            if (item == null)
            {
                return DialogResult.Cancel;
            }
            grid.ActiveSheet.Cells[row, column].Tag = item;
            grid.ActiveSheet.Cells[row, column].Text = columnInfo.DicColumn.CodeType == 1 ? item.ElemnetItemName : ShowText(columnInfo, item);
            return DialogResult.OK;
        }

        private void PickOnEdit(object sender, EventArgs e)
        {
            FpSpread grid = (FpSpread)sender;
            SheetView sheet = grid.ActiveSheet;
            ColumnInfo info = sheet.ColumnHeader.Cells[0, sheet.ActiveColumnIndex].Tag as ColumnInfo;
            if (info != null && !info.ForbidModify && info.VmMainShow.InputStyle == (int)EnumInputStyle.DicCodeSelect && Coded(info.DicColumn))
            {
                grid.CancelCellEditing();
                SelElementItemByForm(grid, sheet.ActiveRowIndex, sheet.ActiveColumnIndex, info);
            }
        }

        public void SetSingleSelect()
        {
            main.ActiveSheet.OperationMode = OperationMode.SingleSelect;
        }

        public void SetCheckCellType(FpSpread grid)
        {
            Column column = grid.ActiveSheet.Columns[(int)FixColumn.colCheckRecord];
            grid.ActiveSheet.ColumnHeader.Cells[0, column.Index].Text = "选择";
            column.CellType = new CheckBoxCellType();
            column.Visible = true;
            column.Width = 40;
            column.Locked = true;
        }

        public void SetCheckCellType(FpSpread grid, int column)
        {
            grid.ActiveSheet.Columns[column].CellType = new CheckBoxCellType();
            grid.ActiveSheet.Columns[column].Locked = false;
        }

        public void ClearActiveSheetRow(FpSpread grid)
        {
            grid.ActiveSheet.RowCount = 0;
        }

        public void EditModeoff_MainVoucher()
        {
            main.EditMode = false;
        }

        public void SetRowReadOnly(FpSpread grid, int row)
        {
            for (int column = 0; column < grid.ActiveSheet.ColumnCount; column++)
            {
                grid.ActiveSheet.Cells[row, column].Locked = true;
            }
        }

        public void SetCellReadOnly(FpSpread grid, int row, int column, bool readOnly)
        {
            grid.ActiveSheet.Cells[row, column].Locked = readOnly;
        }

        public void SetRowNewState(int voucherGridType, int row)
        {
            SheetView sheet = (voucherGridType == (int)ColumnType.Detail ? detail : main).ActiveSheet;
            sheet.RowHeader.Cells[row, (int)FixColumn.colCurrentRecord].Text = "*";
            for (int column = 1; column < sheet.ColumnCount; column++)
            {
                ColumnInfo info = sheet.ColumnHeader.Cells[0, column].Tag as ColumnInfo;
                if (info != null && info.VmMainShow.IsReadOnly != 0)
                {
                    sheet.Cells[row, column].Locked = true;
                }
            }
        }

        // Fills a new row like fromRow: the values a user enters are copied; the read-only ones (ids, numbers,
        // what the system sets) start as in any new row, empty or their default.
        public void CopyValuesFromOneRow(int voucherGridType, int fromRow, int toRow)
        {
            SheetView sheet = (voucherGridType == (int)ColumnType.Detail ? detail : main).ActiveSheet;
            for (int column = 1; column < sheet.ColumnCount; column++)
            {
                ColumnInfo info = sheet.ColumnHeader.Cells[0, column].Tag as ColumnInfo;
                if (info != null && info.VmMainShow.IsReadOnly != 0)
                {
                    if (info.DicColumn != null && !string.IsNullOrEmpty(info.VmMainShow.DefaultValue))
                    {
                        SetValue(sheet, toRow, column, info.DicColumn.SourceElement, info.VmMainShow.DefaultValue);
                    }
                    continue;
                }
                sheet.Cells[toRow, column].Text = sheet.Cells[fromRow, column].Text;
                sheet.Cells[toRow, column].Tag = sheet.Cells[fromRow, column].Tag;
            }
        }

        private void SetValue(SheetView sheet, int row, int column, string elementCode, string value)
        {
            ColumnInfo info = (ColumnInfo)sheet.ColumnHeader.Cells[0, column].Tag;
            value = value == "@TODAY" ? DateTime.Today.ToString("yyyy-MM-dd") : value;
            if (!Coded(info.DicColumn))
            {
                sheet.Cells[row, column].Text = value;
                return;
            }
            ElementItem item = dc.GetSingleElementItem(elementCode, value);
            sheet.Cells[row, column].Tag = item.ElementItemCode == null ? null : item;
            sheet.Cells[row, column].Text = item.ElementItemCode == null ? "" : ShowText(info, item);
        }

        public void SetDefaultValue(int voucherGridType, int row)
        {
            SheetView sheet = (voucherGridType == (int)ColumnType.Detail ? detail : main).ActiveSheet;
            for (int column = 1; column < sheet.ColumnCount; column++)
            {
                ColumnInfo info = sheet.ColumnHeader.Cells[0, column].Tag as ColumnInfo;
                if (info != null && info.DicColumn != null && !string.IsNullOrEmpty(info.VmMainShow.DefaultValue))
                {
                    SetValue(sheet, row, column, info.DicColumn.SourceElement, info.VmMainShow.DefaultValue);
                }
            }
        }

        public void SetMainVoucherDefaultValue(int row, string columnCode, string elementCode, string value)
        {
            int column = GetFieldVColNo((int)ColumnType.Main, columnCode);
            if (column != -1)
            {
                ColumnInfo info = (ColumnInfo)main.ActiveSheet.ColumnHeader.Cells[0, column].Tag;
                SetValue(main.ActiveSheet, row, column, elementCode, value.Length > 0 ? value : info.VmMainShow.DefaultValue ?? "");
            }
        }

        public void RemoveSumRow(FpSpread grid)
        {
            for (int row = grid.ActiveSheet.RowCount - 1; row >= 0; row--)
            {
                if (grid.ActiveSheet.RowHeader.Cells[row, 0].Text == SumRowText)
                {
                    grid.ActiveSheet.RemoveRows(row, 1);
                }
            }
        }

        public void AddSumRow(FpSpread grid)
        {
            RemoveSumRow(grid);
            SheetView sheet = grid.ActiveSheet;
            int sumRow = sheet.RowCount;
            sheet.RowCount = sumRow + 1;
            sheet.RowHeader.Cells[sumRow, 0].Text = SumRowText;
            sheet.Rows[sumRow].Locked = true;
            for (int column = 1; column < sheet.ColumnCount; column++)
            {
                ColumnInfo info = sheet.ColumnHeader.Cells[0, column].Tag as ColumnInfo;
                if (info == null || info.DicColumn == null || info.DicColumn.DataType != "L")
                {
                    continue;
                }
                decimal sum = 0, value;
                for (int row = 0; row < sumRow; row++)
                {
                    sum += decimal.TryParse(sheet.Cells[row, column].Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
                }
                sheet.Cells[sumRow, column].Text = sum.ToString("0.00", CultureInfo.InvariantCulture);
            }
        }
    }
}
