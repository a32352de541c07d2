/*
 * Base controller that ties a business form to its main and detail FpSpread grids, supplies
 * platform service accessors, and lazily loads the voucher definition for the form's
 * MainBillTypeID and then its main and detail table definitions from it. QueryAndShowVoucher fills
 * a grid from a DataTable by column code, and GetColumnInfoAndSetProperyOfDTO copies one cell back
 * onto a VoucherDTO property by the same code. The data-right and filter methods build SQL
 * condition fragments that GetQueryWhereForMainDetailVoucher joins into one where clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using LANDANEX.CA;
using LANDANEX.DC;
using LANDANEX.DC.Model.Element;
using LANDANEX.DC.Model.Table;
using LANDANEX.Framework;
using LANDANEX.Framework.DTO;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.UIControl;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using LANDANEX.WF;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

namespace LANDANEX.RP.UI.BasicUIC
{
    /// <summary>
    /// 收付款界面控制器的基类：窗体与主、子单据表格，平台服务，窗体 MainBillTypeID 对应的单据定义，
    /// 信息提示，以及查询、数据权限和表格显示的公共方法。
    /// </summary>
    public class RPBaseUIC
    {
        private readonly RPRootForm bussnessForm;
        private readonly FpSpread fpMainVoucher;
        private readonly FpSpread fpDetailVoucher;
        private VmVoucherDefine voucherDefineInfo;
        private DicTable voucherMainTableDefine;
        private DicTable voucherDetailTableDefine;
        private EditState editState;
        private RPManageDataGridStyleUIC rpDataGridStyleUIC;

        /// <summary>
        /// 子类中的 ApplicationContext 指平台的应用上下文（同时引用 System.Windows.Forms 时不再有歧义）。
        /// </summary>
        protected static class ApplicationContext
        {
            /// <summary>
            /// Forwards to the platform's value on each read; nothing is cached.
            /// </summary>
            public static BusinessParameters BusinessParameters
            {
                get { return LANDANEX.Framework.ApplicationContext.BusinessParameters; }
            }
        }

        public RPBaseUIC(RPRootForm bussnessForm, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
        {
            this.bussnessForm = bussnessForm;
            this.fpMainVoucher = fpMainVoucher;
            this.fpDetailVoucher = fpDetailVoucher;
            // Every controller starts in Browse.
            EditState = EditState.Browse;
        }

        #region 属性
        internal RPRootForm BussnessForm
        {
            get { return bussnessForm; }
        }

        internal FpSpread FPMainVoucher
        {
            get { return fpMainVoucher; }
        }

        internal FpSpread FPDetailVoucher
        {
            get { return fpDetailVoucher; }
        }

        /// <summary>
        /// 当前的编辑状态（浏览、新增、修改……）。
        /// </summary>
        internal EditState EditState
        {
            get { return editState; }
            set { editState = value; }
        }

        /// <summary>
        /// 主、子单据表格的样式（由子类创建）。
        /// </summary>
        internal RPManageDataGridStyleUIC RPDataGridStyleUIC
        {
            get { return rpDataGridStyleUIC; }
            set { rpDataGridStyleUIC = value; }
        }

        /// <summary>
        /// 平台生成的查询语句中主表的别名。
        /// </summary>
        internal string TableAliaseName
        {
            get { return "t"; }
        }

        internal IDCService DCService
        {
            // Asks the factory on each access; any caching is up to the factory.
            get { return DCServiceFactory.GetDCService(); }
        }

        internal IVMService VMService
        {
            get { return VMServiceFactory.GetVMService(); }
        }

        internal IWFService WFService
        {
            get { return WFServiceFactory.GetWFService(); }
        }

        internal ICAService CAService
        {
            get { return CAServiceFactory.GetCAService(); }
        }

        /// <summary>
        /// 单据定义及其主、子表：缺省为窗体 MainBillTypeID 对应的单据定义。
        /// </summary>
        internal VmVoucherDefine VoucherDefineInfo
        {
            get
            {
                // Loaded on first read; setting null makes the next read query VMService again.
                if (voucherDefineInfo == null)
                {
                    voucherDefineInfo = VMService.GetSingleVoucherDefineByID(bussnessForm.MainBillTypeID);
                }
                return voucherDefineInfo;
            }
            set { voucherDefineInfo = value; }
        }

        internal DicTable VoucherMainTableDefine
        {
            get
            {
                if (voucherMainTableDefine == null)
                {
                    // Reads VoucherDefineInfo, so the first access may load the definition too;
                    // replacing VoucherDefineInfo later does not clear this cached table, which
                    // must be set to null as well to follow the new definition.
                    voucherMainTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherMainTable);
                }
                return voucherMainTableDefine;
            }
            set { voucherMainTableDefine = value; }
        }

        internal DicTable VoucherDetailTableDefine
        {
            get
            {
                if (voucherDetailTableDefine == null)
                {
                    voucherDetailTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherDetailTable);
                }
                return voucherDetailTableDefine;
            }
            set { voucherDetailTableDefine = value; }
        }
        #endregion

        #region 信息提示
        internal void ShowInformationMsg(string text)
        {
            MessageBoxEx.Show(bussnessForm, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        internal void ShowExclamationMsg(string text)
        {
            MessageBoxEx.Show(bussnessForm, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shows the same Warning icon as ShowExclamationMsg.
        /// </summary>
        internal void ShowWarningMsg(string text)
        {
            MessageBoxEx.Show(bussnessForm, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        internal void ShowErrorMsg(string text)
        {
            MessageBoxEx.Show(bussnessForm, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal void ShowErrorMsg(string text, Exception ex)
        {
            MessageBoxEx.ShowEx(bussnessForm, ex, text, Resource.AppTitle, MessageBoxIcon.Error);
        }

        internal DialogResult ShowQuestionMsg(string text)
        {
            // OK and Cancel, with OK as default.
            return ShowQuestionMsg(text, MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1);
        }

        internal DialogResult ShowQuestionMsg(string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return MessageBoxEx.Show(bussnessForm, text, Resource.AppTitle, buttons, MessageBoxIcon.Question, defaultButton);
        }

        /// <summary>
        /// 把出错时的现场值记入异常（键为“类名.名称”）。
        /// </summary>
        internal void AddExceptionData(object sender, Exception exception, string name, object value)
        {
            // With sender a DPCQManageBO and name billId the key is DPCQManageBO.billId; a second
            // value under the same key replaces the first.
            exception.Data[sender.GetType().Name + "." + name] = value;
        }
        #endregion

        #region 表格
        private static string ColumnCode(ColumnInfo info)
        {
            // Dictionary column code first, otherwise the detail-config code.
            return info.DicColumn != null ? info.DicColumn.ColumnCode : info.VmDetailCfg.FColCode;
        }

        /// <summary>
        /// 用查询结果替换表格中的行：表头 Tag 中有列信息的列取同名字段，编码列取“字段_1”（文本），
        /// 其 Tag 取“字段_2”（ID）；行只读，勾选列除外。
        /// </summary>
        internal void QueryAndShowVoucher(FpSpread grid, DataTable data)
        {
            SheetView sheet = grid.ActiveSheet;
            // Setting zero first drops the old rows before the new count is applied.
            sheet.RowCount = 0;
            sheet.RowCount = data.Rows.Count;
            // Column 0 is skipped here and left unlocked below, so it keeps whatever the caller
            // puts there, such as the check column.
            for (int column = 1; column < sheet.ColumnCount; column++)
            {
                ColumnInfo info = sheet.ColumnHeader.Cells[0, column].Tag as ColumnInfo;
                if (info == null)
                {
                    continue;
                }
                string code = ColumnCode(info);
                // With code DEPT, a table with DEPT_1 and DEPT_2 but no DEPT is coded: text from
                // DEPT_1, Tag from DEPT_2; a plain DEPT column always wins.
                bool coded = !data.Columns.Contains(code) && data.Columns.Contains(code + "_1");
                if (!coded && !data.Columns.Contains(code))
                {
                    continue;
                }
                for (int row = 0; row < data.Rows.Count; row++)
                {
                    // Convert.ToString turns DBNull into an empty string, so null fields show as
                    // blank cells.
                    sheet.Cells[row, column].Text = Convert.ToString(data.Rows[row][coded ? code + "_1" : code], CultureInfo.InvariantCulture);
                    // Without a _2 column the cell Tag is not touched.
                    if (coded && data.Columns.Contains(code + "_2"))
                    {
                        sheet.Cells[row, column].Tag = data.Rows[row][code + "_2"];
                    }
                }
            }
            for (int row = 0; row < sheet.RowCount; row++)
            {
                // Locks the row, then unlocks only its first cell.
                sheet.Rows[row].Locked = true;
                sheet.Cells[row, 0].Locked = false;
            }
        }

        /// <summary>
        /// 由表格一格设置单据对象的同名属性：编码列取 Tag 中的 ID，其他列取格中的值。
        /// </summary>
        internal void GetColumnInfoAndSetProperyOfDTO(VoucherDTO dto, Type dtoType, FpSpread grid, int row, int col, int gridType)
        {
            ColumnInfo info = grid.ActiveSheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
            // Needs DicColumn; columns known only through VmDetailCfg, which QueryAndShowVoucher
            // still fills, are skipped here.
            System.Reflection.PropertyInfo property = info == null || info.DicColumn == null ? null : dtoType.GetProperty(info.DicColumn.ColumnCode,
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            if (property == null || !property.CanWrite)
            {
                return;
            }
            Cell cell = grid.ActiveSheet.Cells[row, col];
            // No SourceElement: the cell text. Otherwise an ElementItem Tag gives its
            // ElementItemID, and any other Tag, such as an ID from a _2 column, is used as is.
            object value = string.IsNullOrEmpty(info.DicColumn.SourceElement) ? (object)cell.Text
                : cell.Tag is ElementItem ? ((ElementItem)cell.Tag).ElementItemID : cell.Tag;
            // Unwraps nullable types, so an int? property is converted as int.
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type == typeof(string))
            {
                // Null or DBNull becomes null; anything else becomes its text, empty text
                // included.
                property.SetValue(dto, value == null || value == DBNull.Value ? null : text, null);
            }
            else if (!string.IsNullOrEmpty(text.Trim()))
            {
                // Blank text leaves the property unchanged. Otherwise the text is parsed as a
                // decimal with NumberStyles.Any and converted: 1,234.50 into a decimal property
                // gives 1234.50, and 12.5 into an int gives 12 by banker's rounding; text that is
                // not a number throws.
                property.SetValue(dto, Convert.ChangeType(decimal.Parse(text, NumberStyles.Any, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture), null);
            }
        }
        #endregion

        #region 查询条件与数据权限
        /// <summary>
        /// 用户在菜单上的全部数据权限，作为表 tableId（别名 alias）的条件：
        /// "" 为不受限，"none" 为菜单设了数据权限而用户没有任何权限。
        /// </summary>
        internal string GetUserAllDataRight(int userId, int menuId, string alias, int tableId)
        {
            List<string> conditions = new List<string>();
            // No element codes yields an empty string, meaning no restriction.
            foreach (string elementCode in CAService.FindAllElementCodesOfDataRightFieldInOneMenu(menuId))
            {
                string itemIds = CAService.FindDataRight(userId, menuId, elementCode);
                if (itemIds.Length == 0)
                {
                    // One element without granted items ends the whole check with none, discarding
                    // conditions already built.
                    return "none";
                }
                foreach (ExistRefDataTip column in DCService.TableElementExistRef(tableId, elementCode))
                {
                    // With items 3,7 and columns A and B referring to the element, alias t gives
                    // t.A IN (3,7) AND t.B IN (3,7) after the join.
                    conditions.Add(alias + "." + column.ColumnCode + " IN (" + itemIds + ")");
                }
            }
            return string.Join(" AND ", conditions.ToArray());
        }

        /// <summary>
        /// 主单据的数据权限条件；用户没有权限时为 "1=0"。
        /// </summary>
        internal string GetUserDataRightForMainVoucher(int userId, int menuId, string alias, int tableId, int billTypeId)
        {
            string dataRight = GetUserAllDataRight(userId, menuId, alias, tableId);
            // 1=0 makes the query return nothing; an empty string passes through as no
            // restriction.
            return dataRight == "none" ? "1=0" : dataRight;
        }

        /// <summary>
        /// 主单据查询的 Where：界面查询条件，且 alias.keyColumnName 在 billIds（ID 列表或子查询；空为查不到）中，且符合数据权限。
        /// </summary>
        internal string GetQueryWhereForMainDetailVoucher(string alias, string keyColumnName, string billIds, string dataRight, string queryDomain)
        {
            // A given queryDomain is used as is, so it must bring its own where; otherwise where
            // 1=1 lets every later part begin with AND. Example: alias t, key BILLID, billIds 5,9
            // and dataRight t.A IN (3) give where 1=1 AND t.BILLID IN (5,9) AND (t.A IN (3)).
            StringBuilder where = new StringBuilder(string.IsNullOrEmpty(queryDomain) ? " where 1=1 " : queryDomain);
            where.Append(string.IsNullOrEmpty(billIds) ? " AND 1=0" : " AND " + alias + "." + keyColumnName + " IN (" + billIds + ")");
            if (!string.IsNullOrEmpty(dataRight))
            {
                where.Append(" AND (").Append(dataRight).Append(")");
            }
            return where.ToString();
        }

        /// <summary>
        /// 分组表格（标签格 Tag 为列信息，其右一格为值）中字段 columnCode 的值格，没有时为 null。
        /// </summary>
        private static Cell GroupValueCell(FpSpreadStyle gridStyle, FpSpread groupGrid, string columnCode, int groupCount)
        {
            int row, column;
            gridStyle.GetFieldVColNo(groupGrid, columnCode, groupCount, out row, out column);
            // A negative row from GetFieldVColNo is taken as field not found.
            return row < 0 ? null : groupGrid.ActiveSheet.Cells[row, column];
        }

        /// <summary>
        /// 分组表格中的过滤列是否都有值；没有时提示用户并返回 false。
        /// </summary>
        internal bool MainVoucherFilterColumnsHaveValues(List<string> filterColumns, FpSpreadStyle gridStyle, FpSpread groupGrid, int groupCount)
        {
            foreach (string columnCode in filterColumns)
            {
                Cell cell = GroupValueCell(gridStyle, groupGrid, columnCode, groupCount);
                // Fields missing from the grid are passed over; only present but blank ones fail.
                if (cell != null && cell.Text.Trim().Length == 0)
                {
                    // The label is the cell just left of the value cell.
                    ShowExclamationMsg("请先指定“" + groupGrid.ActiveSheet.Cells[cell.Row.Index, cell.Column.Index - 1].Text + "”！");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 由分组表格中过滤列的值生成来源单据（别名 alias）的条件：编码列按 ID，其他列按文本。
        /// </summary>
        internal string GenerateWhereStringByMainVoucherInfo(FpSpreadStyle gridStyle, List<string> filterColumns, FpSpread groupGrid, int groupCount, string alias)
        {
            List<string> conditions = new List<string>();
            foreach (string columnCode in filterColumns)
            {
                Cell cell = GroupValueCell(gridStyle, groupGrid, columnCode, groupCount);
                // Missing and blank fields are skipped, so blanks add no condition;
                // MainVoucherFilterColumnsHaveValues is the check that rejects them.
                if (cell == null || cell.Text.Trim().Length == 0)
                {
                    continue;
                }
                string field = alias + "." + columnCode + " = ";
                if (cell.Tag is ElementItem)
                {
                    conditions.Add(field + ((ElementItem)cell.Tag).ElementItemID);
                }
                else if (cell.Tag is ValueType)
                {
                    // Other value-type Tags are written as Int64; a decimal 3.7 becomes 4 by
                    // rounding.
                    conditions.Add(field + Convert.ToInt64(cell.Tag));
                }
                else
                {
                    // Text is quoted with single quotes doubled: a'b becomes 'a''b'.
                    conditions.Add(field + "'" + cell.Text.Replace("'", "''") + "'");
                }
            }
            // Example: X holding ElementItem 12 and Y holding text abc give t.X = 12 AND t.Y =
            // 'abc'; no usable fields give an empty string.
            return string.Join(" AND ", conditions.ToArray());
        }
        #endregion
    }
}
