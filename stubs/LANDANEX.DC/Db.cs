// Stand-in plumbing shared by the platform's dictionary, voucher-definition, grid and formula stand-ins
// (outside code, not in this repo): reads the seed tables through DBAccess, values bound to "?" in order.
using System.Data;
using System.Runtime.CompilerServices;
using DDTek.Oracle;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

[assembly: InternalsVisibleTo("LANDANEX.VM")]
[assembly: InternalsVisibleTo("LANDANEX.PT")]
[assembly: InternalsVisibleTo("LANDANEX.FM")]

namespace LANDANEX.DC
{
    internal static class Db
    {
        internal static string Schema
        {
            get { return AppParameters.Schema; }
        }

        internal static DataTable Query(string sql, params object[] values)
        {
            DACParameters parameters = new DACParameters();
            foreach (object value in values)
            {
                parameters.Add(new OracleParameter("@P", value is string ? OracleDbType.VarChar : OracleDbType.Number) { Value = value });
            }
            return DBAccess.ExecuteDataTable(CommandType.Text, sql, parameters, "T");
        }

        internal static int Int(DataRow row, string column)
        {
            return row[column] == System.DBNull.Value ? 0 : System.Convert.ToInt32(row[column]);
        }

        internal static string Str(DataRow row, string column)
        {
            return row[column] == System.DBNull.Value ? null : System.Convert.ToString(row[column]);
        }
    }
}
