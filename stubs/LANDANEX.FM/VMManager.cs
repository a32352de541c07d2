// Stand-in for the FM voucher manager's view of the voucher definitions (LANDANEX.FM.VMManager, outside
// code, not in this repo), written from its caller (PVCheckUpForm): the same definitions as LANDANEX.VM.
namespace LANDANEX.FM.VMManager.Model
{
    public class VmVoucherDefine : LANDANEX.VM.Model.VmVoucherDefine
    {
    }
}

namespace LANDANEX.FM.VMManager
{
    using LANDANEX.FM.VMManager.Model;

    public interface IVMService
    {
        VmVoucherDefine GetSingleVoucherDefineByID(int voucherId);
    }

    public static class VMServiceFactory
    {
        public static IVMService GetVMService()
        {
            return new VoucherDefineService();
        }
    }

    internal class VoucherDefineService : IVMService
    {
        public VmVoucherDefine GetSingleVoucherDefineByID(int voucherId)
        {
            return LANDANEX.VM.VoucherDefineService.Define<VmVoucherDefine>(voucherId);
        }
    }
}
