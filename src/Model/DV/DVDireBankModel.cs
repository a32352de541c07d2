/*
 * Holds one row of the direct-payment zero-balance account table as plain fields behind same-named
 * upper-case properties: the item's identity and tree position, its names, and the account's
 * display name, bank and number. It does no validation or conversion, and since it does not derive
 * from VoucherDTO, RPBaseUIC's grid-to-DTO setter, which takes a VoucherDTO, cannot fill it.
 */
namespace LANDANEX.RP.Model.DV
{
    /// <summary>
    /// 直接支付零余额账户(T_DICBASEDIREBANK)的一行
    /// </summary>
    public class DVDireBankModel
    {
#region "自动生成的属性定义"
        /// <summary>
        /// 0 until set, since int fields start at zero.
        /// </summary>
        private int m_itemid;
        private string m_elementcode;
        private string m_itemcode;
        private string m_itemname;
        private string m_shortname;
        private string m_wholename;
        /// <summary>
        /// LEVELNO and ISLEAF are ints; ISLEAF is not a bool, so any int can be stored and no 0/1
        /// rule is enforced here.
        /// </summary>
        private int m_levelno;
        private int m_isleaf;
        /// <summary>
        /// Held as a string code, not as an ITEMID int; nothing here checks that it matches another
        /// row.
        /// </summary>
        private string m_superitemcode;
        /// <summary>
        /// The zero-balance account as shown, with its bank, bank code and account number.
        /// </summary>
        private string m_diredispname;
        private string m_direbankname;
        private string m_direbankcode;
        /// <summary>
        /// Account number kept as a string, so leading zeros are preserved.
        /// </summary>
        private string m_direaccount;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public DVDireBankModel()
        {
        }

#region "自动生成的属性方法"
        public int ITEMID
        {
            get { return m_itemid; }
            set { m_itemid = value; }
        }
        public string ELEMENTCODE
        {
            get { return m_elementcode; }
            set { m_elementcode = value; }
        }
        public string ITEMCODE
        {
            get { return m_itemcode; }
            set { m_itemcode = value; }
        }
        public string ITEMNAME
        {
            get { return m_itemname; }
            set { m_itemname = value; }
        }
        public string SHORTNAME
        {
            get { return m_shortname; }
            set { m_shortname = value; }
        }
        public string WHOLENAME
        {
            get { return m_wholename; }
            set { m_wholename = value; }
        }
        public int LEVELNO
        {
            get { return m_levelno; }
            set { m_levelno = value; }
        }
        public int ISLEAF
        {
            get { return m_isleaf; }
            set { m_isleaf = value; }
        }
        public string SUPERITEMCODE
        {
            get { return m_superitemcode; }
            set { m_superitemcode = value; }
        }
        public string DIREDISPNAME
        {
            get { return m_diredispname; }
            set { m_diredispname = value; }
        }
        public string DIREBANKNAME
        {
            get { return m_direbankname; }
            set { m_direbankname = value; }
        }
        public string DIREBANKCODE
        {
            get { return m_direbankcode; }
            set { m_direbankcode = value; }
        }
        public string DIREACCOUNT
        {
            get { return m_direaccount; }
            set { m_direaccount = value; }
        }
        #endregion
    }
}
