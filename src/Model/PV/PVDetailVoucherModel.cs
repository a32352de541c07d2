/*
 * Holds one voucher detail record as a plain data object that extends VoucherDTO with its own
 * identifiers, text values and decimal amounts. Each private field is exposed through one public
 * property with an upper-case name, and every getter and setter only reads or writes its own
 * field. There are no checks, conversions or links between properties, so calls can come in any
 * order.
 */
using LANDANEX.Framework.DTO;
namespace LANDANEX.RP.Model.PV
{
    /// <summary>
    /// Because it derives from VoucherDTO, an instance can be passed wherever a VoucherDTO is
    /// expected and carries that base type's members as well.
    /// </summary>
    public class PVDetailVoucherModel : VoucherDTO
    {
        #region Fields
        /// <summary>
        /// Integer fields default to 0, so reading a property before it is assigned returns 0, the
        /// same value as an explicit zero.
        /// </summary>
        private int targpayitemid;
        private int targpayid;
        private string digest;
        private int billdetaillid;
        private int unitbankid;
        /// <summary>
        /// Ten string slots, t01 to t10, each start as null and are stored exactly as assigned, so
        /// code that reads them must allow for null.
        /// </summary>
        private string t01;
        private string t02;
        private string t03;
        private string t04;
        private string t05;
        private string t06;
        private string t07;
        private string t08;
        private string t09;
        private string t10;
        /// <summary>
        /// Ten decimal slots, n01 to n10, each start at 0m; decimal keeps base-ten digits exactly,
        /// so 0.1m plus 0.2m gives exactly 0.3m.
        /// </summary>
        private decimal n01;
        private decimal n02;
        private decimal n03;
        private decimal n04;
        private decimal n05;
        private decimal n06;
        private decimal n07;
        private decimal n08;
        private decimal n09;
        private decimal n10;
        private int reciaccountid;
        private string reciAccount;
        #endregion

        #region Properties
        public int TARGPAYITEMID
        {
            get { return targpayitemid; }
            set { targpayitemid = value; }
        }
        public int TARGPAYID
        {
            get { return targpayid; }
            set { targpayid = value; }
        }
        public string DIGEST
        {
            get { return digest; }
            set { digest = value; }
        }
        public int BILLDETAILLID
        {
            get { return billdetaillid; }
            set { billdetaillid = value; }
        }
        public int UNITBANKID
        {
            get { return unitbankid; }
            set { unitbankid = value; }
        }
        /// <summary>
        /// The numbered properties are declared from N10 down to N01, and later from T10 down to
        /// T01; each one maps only to the field with the same number.
        /// </summary>
        public decimal N10
        {
            get { return n10; }
            set { n10 = value; }
        }

        public decimal N09
        {
            get { return n09; }
            set { n09 = value; }
        }

        public decimal N08
        {
            get { return n08; }
            set { n08 = value; }
        }

        public decimal N07
        {
            get { return n07; }
            set { n07 = value; }
        }

        public decimal N06
        {
            get { return n06; }
            set { n06 = value; }
        }

        public decimal N05
        {
            get { return n05; }
            set { n05 = value; }
        }

        public decimal N04
        {
            get { return n04; }
            set { n04 = value; }
        }

        public decimal N03
        {
            get { return n03; }
            set { n03 = value; }
        }

        public decimal N02
        {
            get { return n02; }
            set { n02 = value; }
        }

        public decimal N01
        {
            get { return n01; }
            set { n01 = value; }
        }

        public string T10
        {
            get { return t10; }
            set { t10 = value; }
        }

        public string T09
        {
            get { return t09; }
            set { t09 = value; }
        }

        public string T08
        {
            get { return t08; }
            set { t08 = value; }
        }

        public string T07
        {
            get { return t07; }
            set { t07 = value; }
        }

        public string T06
        {
            get { return t06; }
            set { t06 = value; }
        }

        public string T05
        {
            get { return t05; }
            set { t05 = value; }
        }

        public string T04
        {
            get { return t04; }
            set { t04 = value; }
        }

        public string T03
        {
            get { return t03; }
            set { t03 = value; }
        }

        public string T02
        {
            get { return t02; }
            set { t02 = value; }
        }

        public string T01
        {
            get { return t01; }
            set { t01 = value; }
        }

        /// <summary>
        /// RECIACCOUNTID and RECIACCOUNT are stored separately, so setting one never updates or
        /// checks the other.
        /// </summary>
        public int RECIACCOUNTID
        {
            get { return reciaccountid; }
            set { reciaccountid = value; }
        }
        /// <summary>
        /// Backed by the mixed-case field reciAccount, whose value is returned unchanged, including
        /// null.
        /// </summary>
        public string RECIACCOUNT
        {
            get { return reciAccount; }
            set { reciAccount = value; }
        }
        #endregion
    }
}
