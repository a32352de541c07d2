/*
 * Returns a new instance of the matching internal business class on every call, typed only as its
 * service interface; the base class RPBaseBO itself serves as the general manage service.
 */
using LANDANEX.RP.BLL.Clear;
using LANDANEX.RP.BLL.DPCQ;
using LANDANEX.RP.BLL.DV;
using LANDANEX.RP.BLL.PV;

namespace LANDANEX.RP.BLL
{
    /// <summary>
    /// 收付款模块业务服务工厂
    /// </summary>
    internal static class RPBOFactory
    {
        public static IRPManageService GetRPManageService()
        {
            return new RPBaseBO();
        }

        public static IPVManageService GetPVManageService()
        {
            return new PVManageBO();
        }

        public static IDVManageService GetDVManageService()
        {
            return new DVManageBO();
        }

        public static IDPCQManageService GetDPCQManageService()
        {
            return new DPCQManageBO();
        }

        public static IClearManageService GetClearManageService()
        {
            return new ClearManageBO();
        }
    }
}
