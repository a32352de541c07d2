// Stand-in for the host platform's grid-layout types (LANDANEX.PT.FpSpeadControl, outside code, not in
// this repo), written from the module's callers: what a grid column header's Tag holds, and the
// enumerations the module casts to grid and column indexes.
using System;
using System.Collections.Generic;
using LANDANEX.DC;
using LANDANEX.DC.Model.Table;
using LANDANEX.VM.Model;

namespace LANDANEX.PT.FpSpeadControl
{
    public class ColumnInfo
    {
        public DicTableColumn DicColumn { get; set; }
        public VmVoucherMainShow VmMainShow { get; set; }
        public VmDetailCfg VmDetailCfg { get; set; }
        public bool ForbidModify { get; set; }
    }

    public enum ColumnType
    {
        Main = 1,
        Detail = 2
    }

    public enum EnumVoucherGridType
    {
        Main = 1,
        Detail = 2
    }

    public enum FixColumn
    {
        colCheckRecord = 0,
        colCurrentRecord = 0
    }

    public enum DetailRowState
    {
        Unchanged = 0,
        Old = 0,
        View = 0,
        InDatabase = 0,
        Add = 1,
        New = 1
    }

    public enum CellTypeEnum
    {
        ComboBoxCustomCell = 1
    }

    public class SetElementItemListEventArgs : EventArgs
    {
        public ColumnInfo ColInfo { get; set; }
        public List<ElementItem> ElementItemList { get; set; }
    }

    public delegate void SetElementItemListEventHandler(SetElementItemListEventArgs e);
}

namespace LANDANEX.PT.FpSpeadControl.util
{
    public enum InputStyle
    {
        扩展参照输入 = 2
    }
}
