// Stand-in for the host platform's workflow service (outside code, not in this repo), written from the
// module's callers: workflow descriptions per menu, read from the platform tables of the seed.
using System.Data;
using DDTek.Oracle;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib.ApplicationContext;

namespace LANDANEX.WF
{
    public interface IWFService
    {
        int FindWFDescByMenu(int menuId);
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
        public int FindWFDescByMenu(int menuId)
        {
            DACParameters parameters = new DACParameters();
            parameters.Add(new OracleParameter("@MENUID", OracleDbType.Number) { Value = menuId });
            DataTable table = DBAccess.ExecuteDataTable(CommandType.Text,
                "SELECT WFDESCID FROM " + AppParameters.Schema + "T_WFDESC WHERE MENUID = ?", parameters, "T_WFDESC");
            return table.Rows.Count == 0 ? -1 : System.Convert.ToInt32(table.Rows[0][0]);
        }
    }
}
