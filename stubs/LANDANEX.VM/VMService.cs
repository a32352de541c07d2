// Stand-in for the host platform's voucher-definition service (LANDANEX.VM, outside code, not in this
// repo), written from the module's callers: reads the voucher definitions and shown columns of the seed.
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using LANDANEX.DC;
using LANDANEX.VM.Model;

[assembly: InternalsVisibleTo("LANDANEX.PT")]
[assembly: InternalsVisibleTo("LANDANEX.FM")]

namespace LANDANEX.VM
{
    public interface IVMService
    {
        VmVoucherDefine GetSingleVoucherDefineByID(int voucherId);
        List<VmVoucherMainShow> GetVoucherMainShow(int voucherId);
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
            return Define<VmVoucherDefine>(voucherId);
        }

        public List<VmVoucherMainShow> GetVoucherMainShow(int voucherId)
        {
            return Shows(voucherId, VmType.Main);
        }

        internal static T Define<T>(int voucherId) where T : VmVoucherDefine, new()
        {
            DataTable table = Db.Query("SELECT * FROM " + Db.Schema + "T_VMVOUCHERDEFINE WHERE VOUCHERID = ?", voucherId);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = table.Rows[0];
            return new T
            {
                VoucherID = voucherId,
                VoucherName = Db.Str(row, "VOUCHERNAME"),
                VoucherCaption = Db.Str(row, "VOUCHERCAPTION"),
                VoucherMainTable = Db.Int(row, "VOUCHERMAINTABLE"),
                VoucherDetailTable = Db.Int(row, "VOUCHERDETAILTABLE"),
                VoucherStyle = Db.Int(row, "VOUCHERSTYLE")
            };
        }

        internal static List<VmVoucherMainShow> Shows(int voucherId, VmType type)
        {
            List<VmVoucherMainShow> shows = new List<VmVoucherMainShow>();
            foreach (DataRow row in Db.Query("SELECT * FROM " + Db.Schema + "T_VMVOUCHERSHOW WHERE VOUCHERID = ? AND VMTYPE = ? ORDER BY SHOWORDER",
                voucherId, (int)type).Rows)
            {
                shows.Add(new VmVoucherMainShow
                {
                    ColumnID = Db.Int(row, "COLUMNID"),
                    ShowWidth = Db.Int(row, "SHOWWIDTH"),
                    ShowStyle = Db.Int(row, "SHOWSTYLE"),
                    InputStyle = Db.Int(row, "INPUTSTYLE"),
                    IsReadOnly = Db.Int(row, "ISREADONLY"),
                    IsMustInput = Db.Int(row, "ISMUSTINPUT"),
                    IsQuery = Db.Int(row, "ISQUERY"),
                    DefaultValue = Db.Str(row, "DEFAULTVALUE"),
                    FColCode = Db.Str(row, "FCOLCODE")
                });
            }
            return shows;
        }
    }
}
