// Stand-in for the host platform's data dictionary service (LANDANEX.DC, outside code, not in this repo),
// written from the module's callers: reads the dictionary and the element tables of the seed.
using System.Collections.Generic;
using System.Data;
using LANDANEX.DC.Model.Element;
using LANDANEX.DC.Model.Table;

namespace LANDANEX.DC
{
    public interface IDCService
    {
        DicTable GetSingleTable(int tableId);
        DicTable GetSingleTableByElement(string elementCode);
        DicTableColumn GetSingleTableColumn(int columnId);
        DicElement GetSingleElement(string elementCode);
        ElementItem GetSingleElementItem(string elementCode, int itemId);
        ElementItem GetSingleElementItem(string elementCode, string itemCode);
        List<ElementItem> GetElementItemsByCode(string elementCode);
        List<ExistRefDataTip> TableElementExistRef(int tableId, string elementCode);
    }

    public static class DCServiceFactory
    {
        public static IDCService GetDCService()
        {
            return new DictionaryService();
        }
    }

    internal class DictionaryService : IDCService
    {
        public DicTable GetSingleTable(int tableId)
        {
            DataTable table = Db.Query("SELECT * FROM " + Db.Schema + "T_DICTABLE WHERE TABLEID = ?", tableId);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = table.Rows[0];
            return new DicTable { TableID = tableId, TableCode = Db.Str(row, "TABLECODE"), TableName = Db.Str(row, "TABLENAME") };
        }

        public DicTable GetSingleTableByElement(string elementCode)
        {
            return GetSingleTable(GetSingleElement(elementCode).TableID);
        }

        public DicTableColumn GetSingleTableColumn(int columnId)
        {
            DataTable table = Db.Query("SELECT * FROM " + Db.Schema + "T_DICTABLECOLUMN WHERE COLUMNID = ?", columnId);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = table.Rows[0];
            return new DicTableColumn
            {
                ColumnID = columnId,
                TableID = Db.Int(row, "TABLEID"),
                ColumnCode = Db.Str(row, "COLUMNCODE"),
                ColumnName = Db.Str(row, "COLUMNNAME"),
                DataType = Db.Str(row, "DATATYPE"),
                SourceElement = Db.Str(row, "SOURCEELEMENT"),
                CodeFormat = Db.Str(row, "CODEFORMAT"),
                UseLevel = Db.Int(row, "USELEVEL"),
                SourceColumnID = row["SOURCECOLUMNID"] == System.DBNull.Value ? (int?)null : Db.Int(row, "SOURCECOLUMNID")
            };
        }

        public DicElement GetSingleElement(string elementCode)
        {
            DataTable table = Db.Query("SELECT TABLEID FROM " + Db.Schema + "T_DICELEMENT WHERE ELEMENTCODE = ?", elementCode);
            return new DicElement { ElementCode = elementCode, TableID = table.Rows.Count == 0 ? 0 : Db.Int(table.Rows[0], "TABLEID") };
        }

        public ElementItem GetSingleElementItem(string elementCode, int itemId)
        {
            return FirstItem(Items(elementCode, " AND ITEMID = ?", itemId));
        }

        public ElementItem GetSingleElementItem(string elementCode, string itemCode)
        {
            return FirstItem(Items(elementCode, " AND ITEMCODE = ?", itemCode));
        }

        public List<ElementItem> GetElementItemsByCode(string elementCode)
        {
            return Items(elementCode, " ORDER BY ITEMCODE", null);
        }

        public List<ExistRefDataTip> TableElementExistRef(int tableId, string elementCode)
        {
            List<ExistRefDataTip> tips = new List<ExistRefDataTip>();
            foreach (DataRow row in Db.Query("SELECT COLUMNCODE FROM " + Db.Schema + "T_DICTABLECOLUMN WHERE TABLEID = ? AND SOURCEELEMENT = ?",
                tableId, elementCode).Rows)
            {
                tips.Add(new ExistRefDataTip { ColumnCode = Db.Str(row, "COLUMNCODE") });
            }
            return tips;
        }

        private static ElementItem FirstItem(List<ElementItem> items)
        {
            return items.Count == 0 ? new ElementItem() : items[0];
        }

        private List<ElementItem> Items(string elementCode, string condition, object value)
        {
            List<ElementItem> items = new List<ElementItem>();
            DicTable table = GetSingleTableByElement(elementCode);
            if (table == null)
            {
                return items;
            }
            string sql = "SELECT ITEMID, ITEMCODE, ITEMNAME FROM " + Db.Schema + table.TableCode + " WHERE ELEMENTCODE = ?" + condition;
            DataTable rows = value == null ? Db.Query(sql, elementCode) : Db.Query(sql, elementCode, value);
            foreach (DataRow row in rows.Rows)
            {
                items.Add(new ElementItem
                {
                    ElementItemID = Db.Int(row, "ITEMID"),
                    ElementItemCode = Db.Str(row, "ITEMCODE"),
                    ElemnetItemName = Db.Str(row, "ITEMNAME")
                });
            }
            return items;
        }
    }
}
