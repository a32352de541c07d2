// Stand-in for the host platform's edit states (outside code, not in this repo), written from the module's
// callers. The module names one state by several names (View/Browse/Browser, Add/Append/ToAdd,
// Edit/Modify/ToModify, Import/ToImport), set in one class and tested in another: each group is one value.
namespace LANDANEX.PT.UIControl
{
    public enum EditState
    {
        View = 0,
        Browse = View,
        Browser = View,
        Add = 1,
        Append = Add,
        ToAdd = Add,
        Edit = 2,
        Modify = Edit,
        ToModify = Edit,
        Import = 3,
        ToImport = Import,
        Delete = 4,
        Parse = 5
    }
}
