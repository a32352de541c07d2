// Stand-in for the host platform's digest formulas (LANDANEX.FM, outside code, not in this repo), written
// from the module's callers: an ACCTABST element item carries a formula, a text in which {FIELD} stands
// for the value of the model's property FIELD and {MONTH} for the given month.
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using LANDANEX.DC;

namespace LANDANEX.FM.BLL.BaseInfo
{
    public class FMAcctAbstBO
    {
        public string GetAcctAbst<T>(int acctAbstId, T model, string month, string loginTime, ref string result)
        {
            string table = DCServiceFactory.GetDCService().GetSingleTableByElement("ACCTABST").TableCode;
            DataTable formulas = Db.Query("SELECT FORMULA FROM " + Db.Schema + table + " WHERE ITEMID = ?", acctAbstId);
            result = formulas.Rows.Count == 0 ? "" : Db.Str(formulas.Rows[0], "FORMULA") ?? "";
            return Regex.Replace(result, @"\{(\w+)\}", match =>
            {
                if (match.Groups[1].Value == "MONTH")
                {
                    return month;
                }
                PropertyInfo property = typeof(T).GetProperty(match.Groups[1].Value);
                return property == null ? "" : Convert.ToString(property.GetValue(model, null));
            });
        }
    }
}
