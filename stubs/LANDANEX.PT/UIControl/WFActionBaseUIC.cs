// Stand-in for the host platform's base of a screen's workflow-action controller (outside code, not in this
// repo), written from the module's *WFAction*UIC classes: the form and its main / detail grids, the platform
// services, the voucher definition of the form's MainBillTypeID, message boxes, and the grid helpers those
// classes call. Grid columns are described by the ColumnInfo in each column header's Tag (FpSpreadStyle);
// column 0 of the main grid is the tick column.
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.Framework.DTO;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.VM;
using LANDANEX.VM.Model;
using LANDANEX.WF;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

namespace LANDANEX.PT.UIControl
{
    public class WFActionBaseUIC
    {
        private VmVoucherDefine voucherDefineInfo;
        private DicTable voucherMainTableDefine;

        public WFActionBaseUIC(BaseForm baseBussnessForm, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
        {
            BaseBussnessForm = baseBussnessForm;
            FPMainVoucher = fpMainVoucher;
            FPDetailVoucher = fpDetailVoucher;
            EditState = EditState.Browse;
        }

        protected BaseForm BaseBussnessForm { get; private set; }
        protected FpSpread FPMainVoucher { get; private set; }
        protected FpSpread FPDetailVoucher { get; private set; }
        protected EditState EditState { get; set; }

        protected IDCService DCService
        {
            get { return DCServiceFactory.GetDCService(); }
        }

        protected IVMService VMService
        {
            get { return VMServiceFactory.GetVMService(); }
        }

        protected IWFService WFService
        {
            get { return WFServiceFactory.GetWFService(); }
        }

        protected VmVoucherDefine VoucherDefineInfo
        {
            get
            {
                if (voucherDefineInfo == null)
                {
                    voucherDefineInfo = VMService.GetSingleVoucherDefineByID(BaseBussnessForm.MainBillTypeID);
                }
                return voucherDefineInfo;
            }
        }

        protected DicTable VoucherMainTableDefine
        {
            get
            {
                if (voucherMainTableDefine == null)
                {
                    voucherMainTableDefine = DCService.GetSingleTable(VoucherDefineInfo.VoucherMainTable);
                }
                return voucherMainTableDefine;
            }
        }

        private DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBoxEx.Show(BaseBussnessForm, text, BaseBussnessForm.Text, buttons, icon, defaultButton);
        }

        protected void ShowInformationMsg(string text)
        {
            Show(text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        protected void ShowExclamationMsg(string text)
        {
            Show(text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        protected void ShowWarningMsg(string text)
        {
            Show(text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        protected void ShowErrorMsg(string text)
        {
            Show(text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        protected void ShowErrorMsg(string text, Exception exception)
        {
            MessageBoxEx.ShowEx(BaseBussnessForm, exception, text, BaseBussnessForm.Text, MessageBoxIcon.Error);
        }

        protected DialogResult ShowQuestionMsg(string text)
        {
            return Show(text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        protected DialogResult ShowQuestionMsg(string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return Show(text, buttons, MessageBoxIcon.Question, defaultButton);
        }

        protected DialogResult ShowQuestionMsg(string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            return Show(text, buttons, icon, defaultButton);
        }

        // Records a local value on the exception, under the reporting object's type name.
        protected void AddExceptionData(object sender, Exception exception, string name, object value)
        {
            exception.Data[sender.GetType().Name + "." + name] = value;
        }

        // Sets the DTO property named by the column's code from the cell: an element column gives the id of
        // the ElementItem in the cell's Tag, any other column the cell's value (its text for a string).
        protected void GetColumnInfoAndSetProperyOfDTO(VoucherDTO dto, Type dtoType, FpSpread grid, int row, int col, int gridType)
        {
            ColumnInfo columnInfo = grid.ActiveSheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
            if (columnInfo == null || columnInfo.DicColumn == null)
            {
                return;
            }
            PropertyInfo property = dtoType.GetProperty(columnInfo.DicColumn.ColumnCode,
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null || !property.CanWrite)
            {
                return;
            }
            Cell cell = grid.ActiveSheet.Cells[row, col];
            object value;
            if (!string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement))
            {
                value = cell.Tag is ElementItem ? ((ElementItem)cell.Tag).ElementItemID : cell.Tag;
            }
            else
            {
                value = property.PropertyType == typeof(string) ? cell.Text : cell.Value ?? cell.Text;
            }
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type == typeof(string))
            {
                property.SetValue(dto, value == null ? null : text, null);
            }
            else if (!string.IsNullOrEmpty(text.Trim()))
            {
                property.SetValue(dto, Convert.ChangeType(value is string ? decimal.Parse(text, NumberStyles.Any, CultureInfo.InvariantCulture) : value,
                    type, CultureInfo.InvariantCulture), null);
            }
        }

        // Fills one DTO from a main-grid row and then a detail-grid row (the detail's values win).
        protected void GetCurrentVoucherDTOInfo(VoucherDTO dto, Type dtoType, int mainRow, int detailRow)
        {
            for (int col = 1; col < FPMainVoucher.ActiveSheet.ColumnCount; col++)
            {
                GetColumnInfoAndSetProperyOfDTO(dto, dtoType, FPMainVoucher, mainRow, col, 1);
            }
            for (int col = 1; col < FPDetailVoucher.ActiveSheet.ColumnCount; col++)
            {
                GetColumnInfoAndSetProperyOfDTO(dto, dtoType, FPDetailVoucher, detailRow, col, 2);
            }
        }

        protected int GetCurrentBillId(string columnCode, int row, FpSpreadStyle gridStyle)
        {
            return Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[row, gridStyle.GetFieldVColNo(1, columnCode)].Text);
        }

        // False, with the names of the empty must-input columns of the main-grid row in message, when any is empty.
        protected bool ValidateMustInputColumns(int row, FpSpreadStyle gridStyle, ref string message)
        {
            string missing = "";
            for (int col = 1; col < FPMainVoucher.ActiveSheet.ColumnCount; col++)
            {
                ColumnInfo columnInfo = FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, col].Tag as ColumnInfo;
                if (columnInfo == null || columnInfo.VmMainShow == null || columnInfo.VmMainShow.IsMustInput != 1)
                {
                    continue;
                }
                Cell cell = FPMainVoucher.ActiveSheet.Cells[row, col];
                bool empty = string.IsNullOrEmpty(columnInfo.DicColumn.SourceElement) ? cell.Text.Trim() == "" : cell.Tag == null || cell.Tag.ToString() == "";
                if (empty)
                {
                    missing += "\r\n" + FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, col].Text;
                }
            }
            if (missing.Length == 0)
            {
                return true;
            }
            message = "以下必须录入的项目没有录入：" + missing;
            return false;
        }

        protected bool HaveCheckedCellsInOnColumn(FpSpread grid, int col)
        {
            for (int row = 0; row < grid.ActiveSheet.RowCount; row++)
            {
                if (Convert.ToBoolean(grid.ActiveSheet.Cells[row, col].Value))
                {
                    return true;
                }
            }
            return false;
        }

        // Ends a row's add or modify: clears the action id in column 0 and locks the row but its tick cell.
        protected void ClearActionColumnAndSetCurrentRowReadonly(int row)
        {
            FPMainVoucher.ActiveSheet.Cells[row, 0].Text = "";
            FPMainVoucher.ActiveSheet.Rows[row].Locked = true;
            FPMainVoucher.ActiveSheet.Cells[row, 0].Locked = false;
        }

        // Before an action on the ticked bills (Check: forward, Down: back): something is ticked and the user agrees.
        protected bool UnivPreCheckUI(string voucherName, string actionName)
        {
            if (!HaveCheckedCellsInOnColumn(FPMainVoucher, 0))
            {
                ShowInformationMsg(string.Format("请选择要{0}的{1}！", actionName, voucherName));
                return false;
            }
            return ShowQuestionMsg(string.Format("确定要对选中的{0}执行“{1}”吗？", voucherName, actionName),
                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }

        protected bool UnivPreDownUI(string voucherName, string actionName)
        {
            return UnivPreCheckUI(voucherName, actionName);
        }

        // After an action on the ticked bills: they have left the list shown, so their rows go.
        protected void UnivCheckUI(string actionName)
        {
            for (int row = FPMainVoucher.ActiveSheet.RowCount - 1; row >= 0; row--)
            {
                if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[row, 0].Value))
                {
                    FPMainVoucher.ActiveSheet.RemoveRows(row, 1);
                }
            }
            if (FPMainVoucher.ActiveSheet.RowCount > 0)
            {
                FPMainVoucher.ActiveSheet.ActiveRowIndex = 0;
                BaseBussnessForm.CurRow = 0;
            }
            else
            {
                BaseBussnessForm.CurRow = -1;
                if (FPDetailVoucher != null)
                {
                    FPDetailVoucher.ActiveSheet.RowCount = 0;
                }
            }
        }

        protected void UnivDownUI(string actionName)
        {
            UnivCheckUI(actionName);
        }
    }
}
