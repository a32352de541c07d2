// Stand-in for the host platform's workflow service (outside code, not in this repo), written from the
// module's callers. Workflow descriptions, predecessors, states and actions come from the platform tables of
// the seed (T_WFDESC, T_WFPRE, T_WFSTATE, T_WFACTIONDESC; a menu's workflow and default action from T_CAMENU).
// Each bill's place in its workflow is one T_WFDTO row (STATEID, STATUS 0 pending / 1 done / 2 void, OWNER who
// started it, CALLER who acted last, BILLDATE it started); DoWFAction moves it and writes T_WFHISTORY.
// The Find*SQL methods return a bare "SELECT BILLID ..." that the module puts inside IN (...) or joins with
// INTERSECT; their values are ids and dates, formatted from typed arguments.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using DDTek.Oracle;
using LANDANEX.WF.Model;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.WF
{
    public interface IWFService
    {
        int FindWFDescByMenu(int menuId);
        WFDesc FindWFDescByID(int wfDescId);
        List<WFPre> FindPreWFDesc(int wfDescId);
        WFActionDesc FindActionDesc(int actionDescId);
        List<WFActionDesc> FindActionDescByWFDesc(int wfDescId);
        WFActionDesc FindDefaultActionDescByMenuId(int menuId);
        string FindBillListByWFDescSQL(int wfDescId);
        string FindCompleteVoucherByWFDescSQL(List<int> wfDescIds);
        string FindVoucherByActionSQL(int actionDescId);
        string FindCompleteVoucherByActionSQL(int actionDescId);
        string FindBillListByDateSQL(int wfDescId, string startDate, string endDate);
        string FindBillListByCallerSQL(int wfDescId, int userId);
        string FindBillListByOwnerSQL(int wfDescId, int userId);
        List<int> DoWFAction(List<int> billIds, int menuId, int userId, int actionDescId, out bool success, out string errMsg);
        List<int> DoWFAction(List<int> billIds, WFDesc wfDesc, int userId, int actionDescId, ref bool success, ref string errMsg);
    }

    public static class WFServiceFactory
    {
        public static IWFService GetWFService()
        {
            return new WFService();
        }
    }

    internal class WFService : IWFService
    {
        private const string ActionColumns =
            "ACTIONDESCID, WFDESCID, NAME, TYPE, FINISH, FROMSTATE, TOSTATE, SAVEWAIT, PREUI, BO, UI FROM {S}T_WFACTIONDESC";

        private static DataTable Query(string sql, params object[] values)
        {
            return DBAccess.ExecuteDataTable(CommandType.Text, sql.Replace("{S}", AppParameters.Schema), Parameters(values), "T");
        }

        private static void Execute(string sql, params object[] values)
        {
            DBAccess.ExecuteNonQuery(CommandType.Text, sql.Replace("{S}", AppParameters.Schema), Parameters(values), false);
        }

        private static DACParameters Parameters(object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
            {
                parameters.Add(new OracleParameter("@P", value is string ? OracleDbType.NVarChar : OracleDbType.Number) { Value = value });
            }
            return parameters;
        }

        private static int Int(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        private static string Sql(string format, params object[] values)
        {
            return string.Format(CultureInfo.InvariantCulture, format.Replace("{S}", AppParameters.Schema), values);
        }

        private static WFActionDesc ToAction(DataRow row)
        {
            return new WFActionDesc
            {
                ActionDescID = Int(row["ACTIONDESCID"]),
                WFDescID = Int(row["WFDESCID"]),
                Name = Convert.ToString(row["NAME"]),
                Type = Int(row["TYPE"]),
                Finish = Int(row["FINISH"]),
                FromState = Int(row["FROMSTATE"]),
                ToState = Int(row["TOSTATE"]),
                SaveWait = Int(row["SAVEWAIT"]),
                PreUI = Convert.ToString(row["PREUI"]),
                BO = Convert.ToString(row["BO"]),
                UI = Convert.ToString(row["UI"])
            };
        }

        public int FindWFDescByMenu(int menuId)
        {
            DataTable table = Query("SELECT WFDESCID FROM {S}T_CAMENU WHERE MENUID = ? AND WFDESCID IS NOT NULL", menuId);
            return table.Rows.Count == 0 ? -1 : Int(table.Rows[0][0]);
        }

        public WFDesc FindWFDescByID(int wfDescId)
        {
            DataTable table = Query("SELECT WFDESCID, NAME FROM {S}T_WFDESC WHERE WFDESCID = ?", wfDescId);
            return table.Rows.Count == 0 ? null : new WFDesc { WFDescID = Int(table.Rows[0][0]), Name = Convert.ToString(table.Rows[0][1]) };
        }

        public List<WFPre> FindPreWFDesc(int wfDescId)
        {
            List<WFPre> list = new List<WFPre>();
            foreach (DataRow row in Query("SELECT PREWFDESCID FROM {S}T_WFPRE WHERE WFDESCID = ? ORDER BY PREWFDESCID", wfDescId).Rows)
            {
                list.Add(new WFPre { PreWFDescID = Int(row[0]) });
            }
            return list;
        }

        public WFActionDesc FindActionDesc(int actionDescId)
        {
            DataTable table = Query("SELECT " + ActionColumns + " WHERE ACTIONDESCID = ?", actionDescId);
            return table.Rows.Count == 0 ? null : ToAction(table.Rows[0]);
        }

        public List<WFActionDesc> FindActionDescByWFDesc(int wfDescId)
        {
            List<WFActionDesc> list = new List<WFActionDesc>();
            foreach (DataRow row in Query("SELECT " + ActionColumns + " WHERE WFDESCID = ? ORDER BY ACTIONDESCID", wfDescId).Rows)
            {
                list.Add(ToAction(row));
            }
            return list;
        }

        public WFActionDesc FindDefaultActionDescByMenuId(int menuId)
        {
            DataTable table = Query("SELECT ACTIONDESCID FROM {S}T_CAMENU WHERE MENUID = ? AND ACTIONDESCID IS NOT NULL", menuId);
            return table.Rows.Count == 0 ? null : FindActionDesc(Int(table.Rows[0][0]));
        }

        public string FindBillListByWFDescSQL(int wfDescId)
        {
            return Sql("SELECT BILLID FROM {S}T_WFDTO WHERE WFDESCID = {0} AND STATUS <> 2", wfDescId);
        }

        // "" when no bill of these workflows is done, so the caller can write 1=0 instead of an empty IN.
        public string FindCompleteVoucherByWFDescSQL(List<int> wfDescIds)
        {
            if (wfDescIds == null || wfDescIds.Count == 0)
            {
                return "";
            }
            string sql = Sql("SELECT BILLID FROM {S}T_WFDTO WHERE WFDESCID IN ({0}) AND STATUS = 1", string.Join(",", wfDescIds));
            return DBAccess.GetInteger("SELECT COUNT(*) FROM (" + sql + ") t") == 0 ? "" : sql;
        }

        // Bills waiting for the action: they stand in the state the action starts from.
        public string FindVoucherByActionSQL(int actionDescId)
        {
            return Sql("SELECT d.BILLID FROM {S}T_WFDTO d, {S}T_WFACTIONDESC a WHERE a.ACTIONDESCID = {0} AND d.WFDESCID = a.WFDESCID AND d.STATEID = a.FROMSTATE", actionDescId);
        }

        // Bills the action has done: they stand in the state the action leads to.
        public string FindCompleteVoucherByActionSQL(int actionDescId)
        {
            return Sql("SELECT d.BILLID FROM {S}T_WFDTO d, {S}T_WFACTIONDESC a WHERE a.ACTIONDESCID = {0} AND d.WFDESCID = a.WFDESCID AND d.STATEID = a.TOSTATE", actionDescId);
        }

        // Bills that entered the workflow from startDate (inclusive) to endDate (exclusive), both yyyy-MM-dd.
        public string FindBillListByDateSQL(int wfDescId, string startDate, string endDate)
        {
            return Sql("SELECT BILLID FROM {S}T_WFDTO WHERE WFDESCID = {0} AND BILLDATE >= '{1:yyyy-MM-dd}' AND BILLDATE < '{2:yyyy-MM-dd}'",
                wfDescId, DateTime.ParseExact(startDate, "yyyy-MM-dd", CultureInfo.InvariantCulture), DateTime.ParseExact(endDate, "yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        public string FindBillListByCallerSQL(int wfDescId, int userId)
        {
            return Sql("SELECT BILLID FROM {S}T_WFDTO WHERE WFDESCID = {0} AND CALLER = {1}", wfDescId, userId);
        }

        public string FindBillListByOwnerSQL(int wfDescId, int userId)
        {
            return Sql("SELECT BILLID FROM {S}T_WFDTO WHERE WFDESCID = {0} AND OWNER = {1}", wfDescId, userId);
        }

        public List<int> DoWFAction(List<int> billIds, int menuId, int userId, int actionDescId, out bool success, out string errMsg)
        {
            success = Move(billIds, userId, actionDescId, out errMsg);
            return billIds;
        }

        public List<int> DoWFAction(List<int> billIds, WFDesc wfDesc, int userId, int actionDescId, ref bool success, ref string errMsg)
        {
            success = Move(billIds, userId, actionDescId, out errMsg);
            return billIds;
        }

        // A start action puts the bills into the workflow; any other action moves bills that stand in its
        // from-state to its to-state, and refuses all of them if one stands elsewhere.
        private bool Move(List<int> billIds, int userId, int actionDescId, out string errMsg)
        {
            WFActionDesc action = FindActionDesc(actionDescId);
            if (action == null)
            {
                errMsg = "找不到工作流动作（" + actionDescId + "）。";
                return false;
            }
            if (action.Type != 2)
            {
                foreach (int billId in billIds)
                {
                    DataTable state = Query("SELECT STATEID FROM {S}T_WFDTO WHERE WFDESCID = ? AND BILLID = ?", action.WFDescID, billId);
                    if (state.Rows.Count == 0 || Int(state.Rows[0][0]) != action.FromState)
                    {
                        errMsg = string.Format("单据（{0}）当前的状态不能执行“{1}”。", billId, action.Name);
                        return false;
                    }
                }
            }
            int status = Int(Query("SELECT STATUS FROM {S}T_WFSTATE WHERE STATEID = ?", action.ToState).Rows[0][0]);
            DateTime now = DateTime.Now;
            foreach (int billId in billIds)
            {
                if (action.Type == 2)
                {
                    Execute("DELETE FROM {S}T_WFDTO WHERE WFDESCID = ? AND BILLID = ?", action.WFDescID, billId);
                    Execute("INSERT INTO {S}T_WFDTO (WFDESCID, BILLID, STATUS, STATEID, OWNER, CALLER, BILLDATE) VALUES (?, ?, ?, ?, ?, ?, ?)",
                        action.WFDescID, billId, status, action.ToState, userId, userId, now.ToString("yyyy-MM-dd"));
                }
                else
                {
                    Execute("UPDATE {S}T_WFDTO SET STATEID = ?, STATUS = ?, CALLER = ? WHERE WFDESCID = ? AND BILLID = ?",
                        action.ToState, status, userId, action.WFDescID, billId);
                }
                Execute("INSERT INTO {S}T_WFHISTORY (HISTORYID, WFDESCID, BILLID, ACTIONDESCID, USERID, ACTDATE, FROMSTATE, TOSTATE) " +
                    "VALUES ({S}S_WFHISTORY.NEXTVAL, ?, ?, ?, ?, ?, ?, ?)",
                    action.WFDescID, billId, action.ActionDescID, userId, now.ToString("yyyy-MM-dd HH:mm:ss"), action.FromState, action.ToState);
            }
            errMsg = "";
            return true;
        }
    }
}
