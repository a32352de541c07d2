// Stand-in for the host platform's data dictionary model (LANDANEX.DC, outside code, not in this repo),
// written from the module's callers: tables, their columns, elements and element items (an item can be
// saved in a condition template, which is binary-serialised).
using System;

namespace LANDANEX.DC
{
    [Serializable]
    public class ElementItem
    {
        public int ElementItemID { get; set; }
        public string ElementItemCode { get; set; }
        public string ElemnetItemName { get; set; }
    }

    public class DicElement
    {
        public string ElementCode { get; set; }
        public int TableID { get; set; }
    }

    public enum DisplayStyles
    {
        CodeOnly = 1,
        NameOnly = 2,
        CodeAndName = 3
    }

    public enum InputStyles
    {
        EditableNoCheck = 3
    }
}

namespace LANDANEX.DC.Model.Table
{
    public class DicTable
    {
        public int TableID { get; set; }
        public string TableCode { get; set; }
        public string TableName { get; set; }
    }

    public class DicTableColumn
    {
        public int ColumnID { get; set; }
        public int TableID { get; set; }
        public string ColumnCode { get; set; }
        public string ColumnName { get; set; }
        public string DataType { get; set; }
        public string SourceElement { get; set; }
        public string CodeFormat { get; set; }
        public int CodeType { get; set; }
        public int UseLevel { get; set; }
        public int? SourceColumnID { get; set; }
    }
}

namespace LANDANEX.DC.Model.Element
{
    public class ExistRefDataTip
    {
        public string ColumnCode { get; set; }
    }
}

namespace LANDANEX.DC.Model.VM
{
    public enum EnumInputStyle
    {
        DicCodeList = 1,
        DicCodeSelect = 2
    }
}
