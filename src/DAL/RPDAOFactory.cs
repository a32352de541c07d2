/*
 * Returns a new data access object on every call, typed as its IDAL interface; DPCQManageBO's
 * constructor takes its DAL from GetDPCQVoucherDAL, so the class returned there is the one its
 * transactions and inserts run on.
 */
using LANDANEX.RP.DAL.Clear;
using LANDANEX.RP.DAL.DPCQ;
using LANDANEX.RP.DAL.DV;
using LANDANEX.RP.DAL.PV;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.IDAL.Clear;
using LANDANEX.RP.IDAL.DPCQ;
using LANDANEX.RP.IDAL.DV;
using LANDANEX.RP.IDAL.PV;

namespace LANDANEX.RP.DAL
{
    /// <summary>
    /// 收付款模块数据访问对象工厂
    /// </summary>
    internal static class RPDAOFactory
    {
        public static IRPBaseDAO GetRPBaseDAO()
        {
            return new RPOraBaseDAL();
        }

        public static IPVVoucherDAL GetPVVoucherDAL()
        {
            return new OraPVVoucherDAL();
        }

        public static IDVVoucherDAL GetDVVoucherDAL()
        {
            return new OraDVVoucherDAL();
        }

        public static IDPCQVoucherDAL GetDPCQVoucherDAL()
        {
            return new OraDPCQVoucherDAL();
        }

        public static IClearVoucherDAL GetClearVoucherDAL()
        {
            return new OraClearVoucherDAL();
        }
    }
}
