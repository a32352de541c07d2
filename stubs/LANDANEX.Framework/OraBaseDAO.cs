// Stand-in for the host platform's Oracle DAO base class (outside code, not in this repo), written from
// the module's DALs: schema prefix, sequence numbers, server date, transactions and DataRow readers.
using System;
using System.Data;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.Framework.DAL
{
    public class OraBaseDAO
    {
        public string Schema
        {
            get { return AppParameters.Schema; }
        }

        public int GetSNO(string sequenceName)
        {
            return DBAccess.GetInteger(string.Format("SELECT {0}{1}.NEXTVAL FROM DUAL", Schema, sequenceName));
        }

        public string GetCurDate()
        {
            return DBAccess.GetString("SELECT DATE_FORMAT(SYSDATE, '%Y-%m-%d') FROM DUAL");
        }

        public string GetCurDateTime()
        {
            return DBAccess.GetString("SELECT DATE_FORMAT(SYSDATE, '%Y-%m-%d %H:%i:%s') FROM DUAL");
        }

        public void BeginTransaction()
        {
            DBAccess.BeginTransaction();
        }

        public void CommitTranction()
        {
            DBAccess.CommitTransaction();
        }

        public void RollbackTranction()
        {
            DBAccess.RollbackTransaction();
        }

        private static object Field(DataRow row, object column)
        {
            object value = column is int ? row[(int)column] : row[(string)column];
            return value == DBNull.Value || Convert.ToString(value).Trim() == "" ? null : value;
        }

        public int GetIntFieldValue(DataRow row, object column)
        {
            object value = Field(row, column);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public decimal GetDecimalFieldValue(DataRow row, object column)
        {
            object value = Field(row, column);
            return value == null ? 0 : Convert.ToDecimal(value);
        }

        public string GetStringFieldValue(DataRow row, object column)
        {
            object value = Field(row, column);
            return value == null ? null : Convert.ToString(value);
        }
    }
}
