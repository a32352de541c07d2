// Stand-in for the host platform's access-control service (outside code, not in this repo), written from the
// module's callers. The signed-in user (UserID in the host's settings) may use the buttons T_CARIGHT grants on
// a menu; T_CAMENUBUTTON says which method or workflow action (T_WFACTIONDESC) each button of a menu runs.
// Data rights are element items per user, menu and element (T_CADATARIGHT).
using System.Collections.Generic;
using System.Data;
using DDTek.Oracle;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.CA
{
    public interface ICAService
    {
        DataTable FindUseableButtonByMenuID(int menuId);
        DataTable FindUseableButtonByACFuncID(int acFunctionId);
        List<string> FindAllElementCodesOfDataRightFieldInOneMenu(int menuId);
        string FindDataRight(int userId, int menuId, string elementCode);
    }

    public static class CAServiceFactory
    {
        public static ICAService GetCAService()
        {
            return new CAService();
        }
    }

    internal class CAService : ICAService
    {
        // One row per usable button: BUTTONID, NAME (the action's name for a workflow button), METHOD, ACTIONDESCID.
        private const string ButtonSql =
            "SELECT b.BUTTONID, NVL(a.NAME, b.NAME) AS NAME, m.METHOD, m.ACTIONDESCID " +
            "FROM {S}T_CAMENUBUTTON m JOIN {S}T_CABUTTON b ON b.BUTTONID = m.BUTTONID " +
            "JOIN {S}T_CARIGHT r ON r.MENUID = m.MENUID AND r.BUTTONID = m.BUTTONID " +
            "LEFT JOIN {S}T_WFACTIONDESC a ON a.ACTIONDESCID = m.ACTIONDESCID WHERE r.USERID = ? AND ";

        private static DataTable Query(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
            {
                parameters.Add(new OracleParameter("@P", value is string ? OracleDbType.NVarChar : OracleDbType.Number) { Value = value });
            }
            return DBAccess.ExecuteDataTable(CommandType.Text, sql.Replace("{S}", AppParameters.Schema), parameters, "T_CABUTTON");
        }

        private static int UserID
        {
            get { return int.Parse(AppParameters.Setting("UserID")); }
        }

        public DataTable FindUseableButtonByMenuID(int menuId)
        {
            return Query(ButtonSql + "m.MENUID = ? ORDER BY m.SEQ", UserID, menuId);
        }

        public DataTable FindUseableButtonByACFuncID(int acFunctionId)
        {
            return Query(ButtonSql + "m.MENUID IN (SELECT MENUID FROM {S}T_CAMENU WHERE ACFUNCTIONID = ?) ORDER BY m.SEQ", UserID, acFunctionId);
        }

        public List<string> FindAllElementCodesOfDataRightFieldInOneMenu(int menuId)
        {
            List<string> codes = new List<string>();
            foreach (DataRow row in Query("SELECT DISTINCT ELEMENTCODE FROM {S}T_CADATARIGHT WHERE MENUID = ? ORDER BY ELEMENTCODE", menuId).Rows)
            {
                codes.Add(row[0].ToString());
            }
            return codes;
        }

        // The element item ids the user may see, comma-separated; "" when the user has none.
        public string FindDataRight(int userId, int menuId, string elementCode)
        {
            List<string> ids = new List<string>();
            foreach (DataRow row in Query("SELECT ITEMID FROM {S}T_CADATARIGHT WHERE USERID = ? AND MENUID = ? AND ELEMENTCODE = ? ORDER BY ITEMID",
                userId, menuId, elementCode).Rows)
            {
                ids.Add(row[0].ToString());
            }
            return string.Join(",", ids);
        }
    }
}
