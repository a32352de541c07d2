// Stand-in for the host platform's public options (outside code, not in this repo), written from the
// module's callers: a global option (user, menu and application "any") read from the options table.
using System;
using System.Data;
using LANDANEX.DC;

namespace LANDANEX.PT
{
    public static class OptionConfig
    {
        public static string ReadPublicOption(string key)
        {
            DataTable table = Db.Query("SELECT KEYVALUE FROM " + Db.Schema + "T_PUBCONFIG WHERE USERID = '-1' AND APPTYPE = 'EMPTY'"
                + " AND MENUID = '-1' AND LOWER(KEYCODE) = ?", key.ToLower());
            return table.Rows.Count == 0 ? "" : Convert.ToString(table.Rows[0][0]).Trim();
        }
    }
}
