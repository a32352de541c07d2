/*
 * Holds one print field mapping: a column index and name, plus a template control name and a
 * dictionary column name. The constructor sets all four values once, and they are read only
 * through getters.
 */
namespace LANDANEX.RP.UI.BasicUIC
{
    public class PrintFieldMapping
    {
        private int columnId;

        public int ColumnId
        {
            get { return columnId; }
        }
        private string columnName;

        public string ColumnName
        {
            get { return columnName; }
        }

        private string tempCtrlName;

        public string TempCtrlName
        {
            get { return tempCtrlName; }
        }
        private string dicColumnName;

        public string DicColumnName
        {
            get { return dicColumnName; }
        }
        /// <summary>
        /// No checks are made, so null or duplicate names are stored as given.
        /// </summary>
        public PrintFieldMapping(int columnId, string columnName,string tempCtrlName,string dicColumnName)
        {
            this.columnId = columnId;
            this.columnName = columnName;
            this.tempCtrlName = tempCtrlName;
            this.dicColumnName = dicColumnName;
        }
    }
}
