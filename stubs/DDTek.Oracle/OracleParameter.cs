// Stand-in for the DataDirect Oracle provider's parameter types (outside library, not in this repo).
// Written from the module's DAL code: a parameter is a name (a label only), a declared type, its size,
// precision and scale, and a value; the Raltetec DBAccess stand-in binds them to "?" markers in order.
namespace DDTek.Oracle
{
    public enum OracleDbType
    {
        Char, NChar, VarChar, Varchar2, NVarChar, Number, Decimal, Integer, Int32, Int64, LongRaw
    }

    public class OracleParameter
    {
        public OracleParameter(string parameterName, OracleDbType oracleDbType)
        {
            ParameterName = parameterName;
            OracleDbType = oracleDbType;
        }

        public OracleParameter(string parameterName, OracleDbType oracleDbType, int size)
            : this(parameterName, oracleDbType)
        {
            Size = size;
        }

        public string ParameterName { get; set; }
        public OracleDbType OracleDbType { get; set; }
        public int Size { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public object Value { get; set; }
    }
}
