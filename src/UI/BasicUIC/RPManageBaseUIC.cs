using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DDTek.Oracle;
using FarPoint.Win.Spread;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.PT.Report.FastReportNet;
using LANDANEX.PT.UIControl;
using LANDANEX.RP.BLL;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.WF.Model;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.RP.UI.BasicUIC
{
    /// <summary>
    /// 单据管理界面控制器的基类：待办/已办单据，保存（触发工作流动作），打印，新增时的主单据处理。
    /// </summary>
    public class RPManageBaseUIC : RPBaseUIC
    {
        private readonly IRPManageService rpManageService = RPBOFactory.GetRPManageService();
        private List<string> filterColumns;
        private VoucherPrintManage voucherPrintManage;
        private DateTime printDatetime;

        public RPManageBaseUIC(RPRootForm bussnessForm, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : base(bussnessForm, fpMainVoucher, fpDetailVoucher)
        {
        }

        internal IRPManageService RPmanageService
        {
            get { return rpManageService; }
        }

        /// <summary>
        /// 当前主单据表格中主键列的序号（子类必须重写）。
        /// </summary>
        protected virtual int? KeyColIndex
        {
            get { throw new NotImplementedException("子类必须重写属性 KeyColIndex ！"); }
        }

        /// <summary>
        /// 打印时主单据的排序列：为 null 时按主键排序，否则先按此列再按主键排序。
        /// </summary>
        protected virtual string PrintOrderColumn
        {
            get { return null; }
        }

        /// <summary>
        /// 打印日期，由选择打印格式的对话框设置。
        /// </summary>
        protected DateTime PrintDatetime
        {
            get { return printDatetime; }
            set { printDatetime = value; }
        }

        /// <summary>
        /// 主单据中的编码列：选择来源单据时按它们分组过滤。
        /// </summary>
        internal List<string> FilterColumns
        {
            get
            {
                if (filterColumns == null)
                {
                    filterColumns = new List<string>();
                    for (int column = 1; column < FPMainVoucher.ActiveSheet.ColumnCount; column++)
                    {
                        ColumnInfo info = FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, column].Tag as ColumnInfo;
                        if (info != null && info.DicColumn != null && !string.IsNullOrEmpty(info.DicColumn.SourceElement))
                        {
                            filterColumns.Add(info.DicColumn.ColumnCode);
                        }
                    }
                }
                return filterColumns;
            }
        }

        private VoucherPrintManage VoucherPrintManage
        {
            get
            {
                if (voucherPrintManage == null)
                {
                    voucherPrintManage = new VoucherPrintManage(BussnessForm, VoucherDefineInfo, VoucherMainTableDefine);
                    voucherPrintManage.SetSpecialValues += VoucherPrintManage_SetSpecialValues;
                }
                return voucherPrintManage;
            }
        }

        #region 待办、已办单据
        /// <summary>
        /// 设置查询类型：按菜单的缺省工作流动作显示“待…”、“已…”两个选项（缺省为待办），动作 ID 记入 panel.Tag。
        /// </summary>
        internal void SetVoucherQueryType(Panel panel, RadioButton optUndo, RadioButton optDone)
        {
            WFActionDesc action = WFService.FindDefaultActionDescByMenuId(BussnessForm.MenuID);
            panel.Tag = action == null ? 0 : action.ActionDescID;
            optUndo.Text = "待" + (action == null ? "办" : action.Name);
            optDone.Text = "已" + (action == null ? "办" : action.Name);
            optUndo.Checked = true;
        }

        /// <summary>
        /// 等待动作 actionDescID 的（undo）或已执行该动作的（done）单据 ID，以逗号分隔；没有时为 ""。
        /// </summary>
        internal string GetVoucherBillIDList(int menuId, int actionDescID, int userId, bool undo, bool done)
        {
            if (!undo && !done)
            {
                return "";
            }
            string sql = undo ? WFService.FindVoucherByActionSQL(actionDescID) : WFService.FindCompleteVoucherByActionSQL(actionDescID);
            List<string> billIds = new List<string>();
            foreach (DataRow row in RPmanageService.FindDataBySQL(sql).Rows)
            {
                billIds.Add(Convert.ToString(row[0]));
            }
            return string.Join(",", billIds.ToArray());
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存：取新增、修改时记在当前行勾选列（Tag 或文本）中的工作流动作 ID，请平台执行该动作。
        /// </summary>
        public virtual void Save(BaseForm form, FpSpread fpMainVoucher, int curRow, string errMsg)
        {
            try
            {
                if (EditState == EditState.View)
                {
                    ShowInformationMsg(Resource.INFO_RP_10003);
                    return;
                }
                Cell cell = fpMainVoucher.ActiveSheet.Cells[curRow, 0];
                string actionDescID = cell.Tag != null && cell.Tag.ToString().Length > 0 ? cell.Tag.ToString() : cell.Text;
                if (actionDescID.Length == 0)
                {
                    ShowErrorMsg("保存方法没有取得动作定义流水号，因此不能继续。");
                    return;
                }
                form.RaiseInvokeWorkflowAction(form, form.MenuID, ApplicationContext.BusinessParameters.UserID, Convert.ToInt32(actionDescID));
            }
            catch (Exception e)
            {
                ShowErrorMsg(errMsg, e);
            }
        }
        #endregion

        #region 新增时的主单据
        /// <summary>
        /// 用分组表格（标签格 Tag 为列信息，其右一格为值）中的值填写主单据第 row 行的同名列。
        /// </summary>
        internal void ResetMainVoucher(FpSpreadStyle gridStyle, FpSpread mainGrid, FpSpread groupGrid, int row, int groupCount)
        {
            SheetView group = groupGrid.ActiveSheet;
            for (int groupRow = 0; groupRow < group.RowCount; groupRow++)
            {
                for (int groupColumn = 0; groupColumn + 1 < group.ColumnCount; groupColumn += 2)
                {
                    ColumnInfo info = group.Cells[groupRow, groupColumn].Tag as ColumnInfo;
                    int column = info == null ? -1 : gridStyle.GetFieldVColNo(1, info.DicColumn.ColumnCode);
                    if (column != -1)
                    {
                        mainGrid.ActiveSheet.Cells[row, column].Text = group.Cells[groupRow, groupColumn + 1].Text;
                        mainGrid.ActiveSheet.Cells[row, column].Tag = group.Cells[groupRow, groupColumn + 1].Tag;
                    }
                }
            }
        }

        /// <summary>
        /// 子单据表格是否只读。
        /// </summary>
        internal void SetDetailVoucherControlRealonly(bool readOnly)
        {
            for (int row = 0; row < FPDetailVoucher.ActiveSheet.RowCount; row++)
            {
                FPDetailVoucher.ActiveSheet.Rows[row].Locked = readOnly;
            }
        }
        #endregion

        #region 取消修改
        /// <summary>
        /// 把查得的主单据（data 的第一行）放回主单据第 row 行并锁定：每列放到同编码的列；元素列查询为
        /// “编码_1”（显示值）和“编码_2”（编号，放在 Tag 中）两列。data 没有行时 Rows[0] 抛出异常。
        /// </summary>
        internal void ShowStoredMainVoucher(DataTable data, int row)
        {
            for (int col = 0; col < data.Columns.Count; col++)
            {
                string code = data.Columns[col].ColumnName;
                bool isId = code.EndsWith("_2");
                int sheetCol = RPDataGridStyleUIC.GetFieldVColNo((int)ColumnType.Main, code.EndsWith("_1") || isId ? code.Substring(0, code.Length - 2) : code);
                if (sheetCol == -1) continue;
                if (isId)
                {
                    FPMainVoucher.ActiveSheet.Cells[row, sheetCol].Tag = data.Rows[0][col];
                    continue;
                }
                string text = data.Rows[0][col].ToString();
                if (!text.Equals("[]"))
                {
                    FPMainVoucher.ActiveSheet.Cells[row, sheetCol].Text = text;
                }
                FPMainVoucher.ActiveSheet.Cells[row, sheetCol].Locked = true;
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// 预览勾选的单据；ecdemic 时可选“本地单位标准格式、外地单位电汇格式”。
        /// </summary>
        public virtual void Preview(bool ecdemic)
        {
            PrintVouchers(ecdemic, true);
        }

        /// <summary>
        /// 打印勾选的单据；ecdemic 时可选“本地单位标准格式、外地单位电汇格式”。
        /// </summary>
        public virtual void Print(bool ecdemic)
        {
            PrintVouchers(ecdemic, false);
        }

        private void PrintVouchers(bool ecdemic, bool preview)
        {
            string action = preview ? "预览" : "打印";
            try
            {
                if (EditState != EditState.Browse)
                {
                    ShowInformationMsg("单据尚未保存不能" + action + "！");
                    return;
                }
                SheetView sheet = FPMainVoucher.ActiveSheet;
                List<int> keys = new List<int>();
                for (int row = 0; row < sheet.RowCount; row++)
                {
                    if (Convert.ToBoolean(sheet.Cells[row, 0].Value) && sheet.Cells[row, KeyColIndex.Value].Text.Length > 0)
                    {
                        keys.Add(Convert.ToInt32(sheet.Cells[row, KeyColIndex.Value].Text));
                    }
                }
                if (keys.Count == 0)
                {
                    ShowInformationMsg("请选择要" + action + "的数据。");
                    return;
                }
                RPSelectPrintManagerForm dialog = new RPSelectPrintManagerForm(VoucherDefineInfo.VoucherID, VoucherPrintManage.VoucherPrintList, ecdemic);
                if (dialog.ShowDialog(BussnessForm) != DialogResult.OK)
                {
                    return;
                }
                PrintDatetime = dialog.PrintDate;
                Dictionary<int, List<int>> printKeys = new Dictionary<int, List<int>>();
                if (dialog.EcdemicUnitChecked)
                {
                    // 本地单位用标准格式（YSBKPZ.TIC），外地单位用电汇格式（YSBKPZ_DH.TIC）。
                    int standard = FindVoucherPrintID("YSBKPZ.TIC"), wire = FindVoucherPrintID("YSBKPZ_DH.TIC");
                    if (standard == -1 || wire == -1)
                    {
                        ShowInformationMsg("无法找到" + (standard == -1 ? "标准" : "电汇") + "格式的打印定义！\r\n请检查凭证打印配置。");
                        return;
                    }
                    foreach (int key in keys)
                    {
                        int voucherPrintID = IsEcdemicUnit(key) ? wire : standard;
                        if (!printKeys.ContainsKey(voucherPrintID))
                        {
                            printKeys.Add(voucherPrintID, new List<int>());
                        }
                        printKeys[voucherPrintID].Add(key);
                    }
                }
                else if (dialog.SelectedVoucherPrint == null)
                {
                    ShowInformationMsg("没有可用的打印格式！\r\n请检查凭证打印配置。");
                    return;
                }
                else
                {
                    printKeys.Add(dialog.SelectedVoucherPrint.VoucherPrintID, keys);
                }
                foreach (KeyValuePair<int, List<int>> print in printKeys)
                {
                    if (preview)
                    {
                        VoucherPrintManage.PreviewVoucherByKeyColumn(print.Key, print.Value, PrintOrderColumn);
                    }
                    else
                    {
                        VoucherPrintManage.PrintVoucherByKeyColumn(print.Key, print.Value, PrintOrderColumn);
                    }
                }
            }
            catch (Exception err)
            {
                ShowErrorMsg(action + "时出现错误！", err);
            }
        }

        private int FindVoucherPrintID(string para1)
        {
            foreach (VoucherPrint voucherPrint in VoucherPrintManage.VoucherPrintList.Values)
            {
                if (string.Equals(voucherPrint.Para1, para1, StringComparison.OrdinalIgnoreCase))
                {
                    return voucherPrint.VoucherPrintID;
                }
            }
            return -1;
        }

        // 单据的预算单位是否外地单位。
        private bool IsEcdemicUnit(int key)
        {
            ColumnInfo keyColumn = (ColumnInfo)FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, KeyColIndex.Value].Tag;
            DACParameters parameters = new DACParameters();
            parameters.Add(new OracleParameter("@KEY", OracleDbType.Number) { Value = key });
            DataTable table = DBAccess.ExecuteDataTable(CommandType.Text, string.Format("SELECT u.ISECDEMIC FROM {0}T_DICBASEUNIT u, {0}{1} t WHERE u.ITEMID = t.BDGAGENCY AND t.{2} = ?",
                AppParameters.Schema, VoucherMainTableDefine.TableCode, keyColumn.DicColumn.ColumnCode), parameters, "T_DICBASEUNIT");
            return table.Rows.Count > 0 && table.Rows[0][0] != DBNull.Value && Convert.ToInt32(table.Rows[0][0]) != 0;
        }

        /// <summary>
        /// 打印前为打印格式补充特殊值（子类重写）。
        /// </summary>
        protected virtual void VoucherPrintManage_SetSpecialValues(SetSpecialValuesArgs e, VoucherPrint vp)
        {
        }

        internal void PrintSet()
        {
            ForSelectedVoucherPrint(BasePrint.PageSetup);
        }

        internal void PrintOffsetSet()
        {
            ForSelectedVoucherPrint(BasePrint.OffsetSet);
        }

        internal void DesignTemplate()
        {
            ForSelectedVoucherPrint(BasePrint.DesignTemplate);
        }

        /// <summary>
        /// 选择打印格式（同打印），对其打印模板（Para1）执行 action；取消时什么也不做。
        /// </summary>
        private void ForSelectedVoucherPrint(Action<string> action)
        {
            RPSelectPrintManagerForm dialog = new RPSelectPrintManagerForm(VoucherDefineInfo.VoucherID, VoucherPrintManage.VoucherPrintList, false);
            if (dialog.ShowDialog(BussnessForm) != DialogResult.OK)
            {
                return;
            }
            if (dialog.SelectedVoucherPrint == null)
            {
                ShowInformationMsg("没有可用的打印格式！\r\n请检查凭证打印配置。");
                return;
            }
            action(dialog.SelectedVoucherPrint.Para1);
        }
        #endregion
    }
}
