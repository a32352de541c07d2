// Stand-in for the host platform's application context (outside code, not in this repo): the signed-in
// user's business parameters, filled by the sign-in stand-in from the host's settings file (the user's
// name from the platform's user table).
using System;
using System.Data;
using DDTek.Oracle;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.Framework
{
    public class BusinessParameters
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public int MoneyUnits { get; set; }
        public int AcctID { get; set; }
        public string BudgetYear { get; set; }
        public DateTime UserLoginTime { get; set; }
    }

    public static class ApplicationContext
    {
        private static BusinessParameters businessParameters;

        public static BusinessParameters BusinessParameters
        {
            get
            {
                if (businessParameters == null)
                {
                    int userId = int.Parse(AppParameters.Setting("UserID"));
                    DACParameters parameters = new DACParameters();
                    parameters.Add(new OracleParameter("@USERID", OracleDbType.Number) { Value = userId });
                    businessParameters = new BusinessParameters
                    {
                        UserID = userId,
                        UserName = Convert.ToString(DBAccess.ExecuteDataTable(CommandType.Text,
                            "SELECT NAME FROM " + AppParameters.Schema + "T_CAUSER WHERE USERID = ?", parameters, "T_CAUSER").Rows[0][0]),
                        MoneyUnits = int.Parse(AppParameters.Setting("MoneyUnits")),
                        AcctID = int.Parse(AppParameters.Setting("AcctID")),
                        BudgetYear = AppParameters.Setting("BudgetYear"),
                        UserLoginTime = DateTime.Now
                    };
                }
                return businessParameters;
            }
        }
    }
}
