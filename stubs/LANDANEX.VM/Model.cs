// Stand-in for the host platform's voucher-definition model (LANDANEX.VM, outside code, not in this
// repo), written from the module's callers: a voucher's tables and the columns its grids show.
namespace LANDANEX.VM.Model
{
    public enum VmType
    {
        Main = 1,
        Detail = 2
    }

    public class VmVoucherDefine
    {
        public int VoucherID { get; set; }
        public string VoucherName { get; set; }
        public string VoucherCaption { get; set; }
        public int VoucherMainTable { get; set; }
        public int VoucherDetailTable { get; set; }
        public int VoucherStyle { get; set; }
    }

    public class VmVoucherMainShow
    {
        public int ColumnID { get; set; }
        public int ShowWidth { get; set; }
        public int ShowStyle { get; set; }
        public int InputStyle { get; set; }
        public int IsReadOnly { get; set; }
        public int IsMustInput { get; set; }
        public int IsQuery { get; set; }
        public string DefaultValue { get; set; }
        internal string FColCode;
    }

    public class VmDetailCfg
    {
        public string FColCode { get; set; }
        public int IsReadOnly { get; set; }
    }
}

namespace LANDANEX.VM.Model.DBO
{
    public enum EnumVoucherStyle
    {
        MultiRow = 2
    }
}
