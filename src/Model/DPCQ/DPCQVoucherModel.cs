/*
 * Holds an id, a number and a DIREPAYNO value as plain get/set properties on top of VoucherDTO.
 * The parameterless constructor leaves the id at 0 and both strings null.
 */
#region
using LANDANEX.Framework.DTO;
#endregion

namespace LANDANEX.RP.Model.DPCQ
{
    /// <summary>
    /// 补助、超权处理凭证信息数据类
    /// </summary>
    public class DPCQVoucherModel : VoucherDTO
    {
        //
        // 自动生成的属性定义
        //
        private int m_dpcqid;
        private string m_dpcqno;
        private string m_direpayno;

        public int DPCQID
        {
            get { return m_dpcqid; }
            set { m_dpcqid = value; }
        }
        public string DPCQNO
        {
            get { return m_dpcqno; }
            set { m_dpcqno = value; }
        }
        public string DIREPAYNO
        {
            get { return m_direpayno; }
            set { m_direpayno = value; }
        }

        public DPCQVoucherModel()
        {
        }
    }
}
