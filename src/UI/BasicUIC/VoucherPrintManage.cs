using System;
using System.Collections.Generic;
using System.Data;
using DDTek.Oracle;
using LANDANEX.DC.Model.Table;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.Report.FastReportNet;
using LANDANEX.VM.Model;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.RP.UI.BasicUIC
{
    /// <summary>
    /// 单据的一种打印格式（凭证打印配置）：Para1 为其打印模板名。
    /// </summary>
    public class VoucherPrint
    {
        private int m_voucherprintid;
        private string m_name;
        private string m_para1;

        public int VoucherPrintID
        {
            get { return m_voucherprintid; }
            set { m_voucherprintid = value; }
        }
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public string Para1
        {
            get { return m_para1; }
            set { m_para1 = value; }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// 凭证打印管理器：一种单据的打印格式，按主键打印或预览单据。
    /// 打印模板的主、子查询以 pm.BILLID 为单据主键。
    /// </summary>
    public class VoucherPrintManage
    {
        private readonly BaseForm form;
        private readonly VmVoucherDefine voucherDefine;
        private readonly SortedList<int, VoucherPrint> voucherPrintList = new SortedList<int, VoucherPrint>();

        /// <summary>
        /// 打印前由调用者补充模板中的特殊值（如打印日期）。
        /// </summary>
        public event SetSpecialValuesEventHandle SetSpecialValues;

        public VoucherPrintManage(BaseForm form, VmVoucherDefine voucherDefine, DicTable tableDefine)
        {
            this.form = form;
            this.voucherDefine = voucherDefine;
            DACParameters parameters = new DACParameters();
            parameters.Add(new OracleParameter("@VOUCHERID", OracleDbType.Number) { Value = voucherDefine.VoucherID });
            foreach (DataRow row in DBAccess.ExecuteDataTable(CommandType.Text, "SELECT VOUCHERPRINTID, NAME, PARA1 FROM " + AppParameters.Schema
                + "T_PTVOUCHERPRINT WHERE VOUCHERID = ?", parameters, "T_PTVOUCHERPRINT").Rows)
            {
                VoucherPrint voucherPrint = new VoucherPrint { VoucherPrintID = Convert.ToInt32(row[0]), Name = Convert.ToString(row[1]), Para1 = Convert.ToString(row[2]) };
                voucherPrintList.Add(voucherPrint.VoucherPrintID, voucherPrint);
            }
        }

        public VmVoucherDefine VoucherDefine
        {
            get { return voucherDefine; }
        }

        /// <summary>
        /// 本单据的打印格式，按 VoucherPrintID 排序。
        /// </summary>
        public SortedList<int, VoucherPrint> VoucherPrintList
        {
            get { return voucherPrintList; }
        }

        public bool CanPrintVoucher(int voucherPrintID)
        {
            return voucherPrintList.ContainsKey(voucherPrintID);
        }

        public void PreviewVoucherByKeyColumn(int voucherPrintID, List<int> keyValues, string orderColumn)
        {
            CreatePrint(voucherPrintID, keyValues, orderColumn).Prview();
        }

        public void PrintVoucherByKeyColumn(int voucherPrintID, List<int> keyValues, string orderColumn)
        {
            CreatePrint(voucherPrintID, keyValues, orderColumn).Print();
        }

        public void ReleaseEventRegist()
        {
            SetSpecialValues = null;
        }

        // 主单据先按 orderColumn（有时）再按主键排序。
        private BasePrint CreatePrint(int voucherPrintID, List<int> keyValues, string orderColumn)
        {
            VoucherPrint voucherPrint = voucherPrintList[voucherPrintID];
            string where = " WHERE pm.BILLID IN (" + string.Join(",", keyValues) + ")";
            BasePrint print = new BasePrint(voucherPrint.Para1, where + " ORDER BY " + (string.IsNullOrEmpty(orderColumn) ? "" : "pm." + orderColumn + ", ") + "pm.BILLID",
                where + " ORDER BY pm.BILLID", "1", form.MenuID);
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (SetSpecialValues != null)
            {
                SetSpecialValues(new SetSpecialValuesArgs(values, 1), voucherPrint);
            }
            print.SetValues(values);
            return print;
        }
    }
}
