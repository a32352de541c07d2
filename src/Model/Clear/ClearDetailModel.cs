/*
 * Carries one detail line of a voucher as plain get/set properties over private fields. It holds
 * CLEARITEMID, CLEARID, DIGEST and DIREPAYNO, plus ten string slots T01 to T10 and ten double
 * slots N01 to N10, on top of what VoucherDTO provides. No property checks or converts its value.
 */
#region
using LANDANEX.Framework.DTO;
#endregion

namespace LANDANEX.RP.Model.Clear
{
    /// <summary>
    /// 清算凭证明细数据的类
    /// </summary>
    public class ClearDetailModel : VoucherDTO
    {
#region "自动生成的属性定义"
        /// <summary>
        /// Plain ints with no link between them enforced here; both stay 0 until set.
        /// </summary>
        private int m_clearitemid;
        private int m_clearid;
        private string m_digest;
        /// <summary>
        /// Backs the DIREPAYNO property, which is declared after N10 rather than next to this
        /// field.
        /// </summary>
        private string m_direpayno;
        /// <summary>
        /// After the parameterless constructor, the text slots are null rather than empty strings,
        /// so code that reads them must allow for null.
        /// </summary>
        private string m_t01;
        private string m_t02;
        private string m_t03;
        private string m_t04;
        private string m_t05;
        private string m_t06;
        private string m_t07;
        private string m_t08;
        /// <summary>
        /// The numeric slots are double rather than decimal, so sums carry binary rounding: 0.1
        /// plus 0.2 gives 0.30000000000000004, not 0.3. They start at 0.
        /// </summary>
        private double m_n01;
        private double m_n02;
        private double m_n03;
        private double m_n04;
        private double m_n05;
        private double m_n06;
        private double m_n07;
        private double m_n08;
        private double m_n09;
        /// <summary>
        /// T09, T10 and N10 follow the same defaults as the earlier slots even though they are
        /// declared after N09.
        /// </summary>
        private string m_t09;
        private string m_t10;
        private double m_n10;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public ClearDetailModel()
        {
        }

#region "自动生成的属性方法"
        /// <summary>
        /// Each property reads and writes its field directly with no checks. Any value, including
        /// null strings or negative numbers, is stored as given.
        /// </summary>
        public int CLEARITEMID
        {
            get { return m_clearitemid; }
            set { m_clearitemid = value; }
        }
        public int CLEARID
        {
            get { return m_clearid; }
            set { m_clearid = value; }
        }
        public string DIGEST
        {
            get { return m_digest; }
            set { m_digest = value; }
        }
        public string T01
        {
            get { return m_t01; }
            set { m_t01 = value; }
        }
        public string T02
        {
            get { return m_t02; }
            set { m_t02 = value; }
        }
        public string T03
        {
            get { return m_t03; }
            set { m_t03 = value; }
        }
        public string T04
        {
            get { return m_t04; }
            set { m_t04 = value; }
        }
        public string T05
        {
            get { return m_t05; }
            set { m_t05 = value; }
        }
        public string T06
        {
            get { return m_t06; }
            set { m_t06 = value; }
        }
        public string T07
        {
            get { return m_t07; }
            set { m_t07 = value; }
        }
        public string T08
        {
            get { return m_t08; }
            set { m_t08 = value; }
        }
        public double N01
        {
            get { return m_n01; }
            set { m_n01 = value; }
        }
        public double N02
        {
            get { return m_n02; }
            set { m_n02 = value; }
        }
        public double N03
        {
            get { return m_n03; }
            set { m_n03 = value; }
        }
        public double N04
        {
            get { return m_n04; }
            set { m_n04 = value; }
        }
        public double N05
        {
            get { return m_n05; }
            set { m_n05 = value; }
        }
        public double N06
        {
            get { return m_n06; }
            set { m_n06 = value; }
        }
        public double N07
        {
            get { return m_n07; }
            set { m_n07 = value; }
        }
        public double N08
        {
            get { return m_n08; }
            set { m_n08 = value; }
        }
        public double N09
        {
            get { return m_n09; }
            set { m_n09 = value; }
        }
        public string T09
        {
            get { return m_t09; }
            set { m_t09 = value; }
        }
        public string T10
        {
            get { return m_t10; }
            set { m_t10 = value; }
        }
        public double N10
        {
            get { return m_n10; }
            set { m_n10 = value; }
        }
        public string DIREPAYNO
        {
            get { return m_direpayno; }
            set { m_direpayno = value; }
        }
        #endregion
    }
}
