// Stand-in for the Raltetec data-access component (outside library, not in this repo), written from its
// callers in the module. The Oracle server is replaced by MariaDB with each session in sql_mode=ORACLE,
// reached through MySqlConnector; the module's SQL is sent as written, "?" markers bound in order.
using System;
using System.Collections.Generic;
using System.Data;
using DDTek.Oracle;
using MySqlConnector;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace Raltetec.Tools.DAC
{
    public class DACParameters : List<OracleParameter>
    {
    }

    public static class DBAccess
    {
        private static MySqlConnection connection;
        private static MySqlTransaction transaction;

        private static MySqlCommand CreateCommand(CommandType commandType, string sql, DACParameters parameters)
        {
            if (connection == null || connection.State != ConnectionState.Open)
            {
                MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
                builder.Server = AppParameters.Setting("Host");
                builder.Port = uint.Parse(AppParameters.Setting("Port"));
                builder.UserID = AppParameters.Setting("User");
                builder.Password = AppParameters.Setting("Password");
                builder.Database = AppParameters.Setting("Schema");
                builder.CharacterSet = "utf8mb4";
                builder.AllowUserVariables = true;
                connection = new MySqlConnection(builder.ConnectionString);
                connection.Open();
                transaction = null;
                new MySqlCommand("SET SESSION sql_mode=ORACLE", connection).ExecuteNonQuery();
            }
            MySqlCommand command = new MySqlCommand(sql, connection, transaction);
            command.CommandType = commandType;
            if (parameters != null)
            {
                foreach (OracleParameter parameter in parameters)
                {
                    command.Parameters.Add(new MySqlParameter { Value = ToValue(parameter) });
                }
            }
            return command;
        }

        private static object ToValue(OracleParameter parameter)
        {
            object value = parameter.Value;
            if (value == null || value == DBNull.Value)
            {
                return DBNull.Value;
            }
            switch (parameter.OracleDbType)
            {
                case OracleDbType.Int32:
                case OracleDbType.Integer:
                    return Convert.ToInt32(value);
                case OracleDbType.Int64:
                    return Convert.ToInt64(value);
                default:
                    return value;
            }
        }

        public static DataTable ExecuteDataTable(CommandType commandType, string sql, DACParameters parameters, string tableName)
        {
            DataTable table = new DataTable(tableName);
            using (MySqlDataReader reader = CreateCommand(commandType, sql, parameters).ExecuteReader())
            {
                table.Load(reader);
            }
            return table;
        }

        public static DataTable ExecuteDataTable(CommandType commandType, string sql, string tableName)
        {
            return ExecuteDataTable(commandType, sql, null, tableName);
        }

        public static DataTable ExecuteTextDataTable(string sql, string tableName)
        {
            return ExecuteDataTable(CommandType.Text, sql, null, tableName);
        }

        public static int ExecuteNonQuery(CommandType commandType, string sql, DACParameters parameters, bool isProcedureCache)
        {
            return CreateCommand(commandType, sql, parameters).ExecuteNonQuery();
        }

        public static int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(CommandType.Text, sql, null, false);
        }

        // The first column of the first row; a query that returns no row is an error, a NULL is null.
        private static object GetScalar(string sql)
        {
            object value = CreateCommand(CommandType.Text, sql, null).ExecuteScalar();
            if (value == null)
            {
                throw new InvalidOperationException("The query returned no row: " + sql);
            }
            return value == DBNull.Value ? null : value;
        }

        public static string GetString(string sql)
        {
            object value = GetScalar(sql);
            return value == null ? "" : Convert.ToString(value);
        }

        public static int GetInteger(string sql)
        {
            object value = GetScalar(sql);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public static decimal GetDecimal(string sql)
        {
            object value = GetScalar(sql);
            return value == null ? 0 : Convert.ToDecimal(value);
        }

        public static void BeginTransaction()
        {
            CreateCommand(CommandType.Text, "SELECT 1 FROM DUAL", null).ExecuteScalar();
            transaction = connection.BeginTransaction();
        }

        public static void CommitTransaction()
        {
            transaction.Commit();
            transaction = null;
        }

        public static void RollbackTransaction()
        {
            transaction.Rollback();
            transaction = null;
        }
    }
}
