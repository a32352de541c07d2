// Stand-in for the host platform's voucher serial-number rule (outside code, not in this repo), written
// from the module's BOs: getVchSerialNo(rule, table, column) gives a new number on each call, as long as
// the column it is written to: the date (yyyyMMdd, or yyMMdd for columns shorter than 12) and a counter,
// never a number already in that column nor one given before.
using System;
using System.Collections.Generic;
using System.Data;
using DDTek.Oracle;
using LANDANEX.PT.RULE.VchSerialRule.BPO;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.PT.RULE.VchSerialRule.BPO
{
    public interface IVchSerialRuleBPO
    {
        string getVchSerialNo(int ruleId, string tableName, string columnName);
    }
}

namespace LANDANEX.PT.RULE.VchSerialRule
{
    public static class VchSerialRuleFactory
    {
        public static IVchSerialRuleBPO CreateVchSerialRuleBPO()
        {
            return new VchSerialRuleBPO();
        }
    }

    internal class VchSerialRuleBPO : IVchSerialRuleBPO
    {
        private static readonly Dictionary<string, long> lastGiven = new Dictionary<string, long>();

        public string getVchSerialNo(int ruleId, string tableName, string columnName)
        {
            DACParameters parameters = new DACParameters();
            parameters.Add(new OracleParameter("@SCHEMA", OracleDbType.VarChar) { Value = AppParameters.Setting("Schema") });
            parameters.Add(new OracleParameter("@TABLE", OracleDbType.VarChar) { Value = tableName });
            parameters.Add(new OracleParameter("@COLUMN", OracleDbType.VarChar) { Value = columnName });
            int length = Convert.ToInt32(DBAccess.ExecuteDataTable(CommandType.Text,
                "SELECT CHARACTER_MAXIMUM_LENGTH FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = LOWER(?) AND TABLE_NAME = LOWER(?) AND UPPER(COLUMN_NAME) = UPPER(?)",
                parameters, "COLUMNS").Rows[0][0]);
            string prefix = DateTime.Today.ToString(length >= 12 ? "yyyyMMdd" : "yyMMdd");

            parameters = new DACParameters();
            parameters.Add(new OracleParameter("@PREFIX", OracleDbType.VarChar) { Value = prefix + "%" });
            string sql = string.Format("SELECT MAX({0}) FROM {1}{2} WHERE {0} LIKE ?", columnName, AppParameters.Schema, tableName);
            object max = DBAccess.ExecuteDataTable(CommandType.Text, sql, parameters, tableName).Rows[0][0];
            long next = max == DBNull.Value ? 1 : long.Parse(Convert.ToString(max).Substring(prefix.Length)) + 1;

            string key = (tableName + "." + columnName + "." + prefix).ToUpperInvariant();
            long given;
            if (lastGiven.TryGetValue(key, out given) && given >= next)
            {
                next = given + 1;
            }
            lastGiven[key] = next;
            return prefix + next.ToString().PadLeft(length - prefix.Length, '0');
        }
    }
}
