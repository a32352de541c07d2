using System.Collections.Generic;
using LANDANEX.Framework.DTO;
namespace LANDANEX.RP.Model.DV
{
    /// <summary>
    /// Data carrier for one direct payment voucher, extending VoucherDTO. The properties only store
    /// values; nothing here checks formats or ranges.
    /// </summary>
    public class DVVoucherModel:VoucherDTO
    {
        #region  私有成员

        /// <summary>
        /// 收付款ID
        /// </summary>
        private int  direpayid;
        /// <summary>
        /// 收付款单据号
        /// </summary>
        private string direpayno;
        /// <summary>
        /// 摘要
        /// </summary>
        private string digest;
        /// <summary>
        /// 填报日期
        /// </summary>
        private string filldate;
        /// <summary>
        /// 填报人
        /// </summary>
        private string fillperson;
        /// <summary>
        /// 付款日期
        /// </summary>
        private string paydate;
        /// <summary>
        /// 付款人
        /// </summary>
        private int payperson;
        /// <summary>
        /// 付款人姓名
        /// </summary>
        private string payname;
        /// <summary>
        /// 付款单位开户行名称
        /// </summary>
        private string paybankname;
        /// <summary>
        /// 付款单位开户银行行号
        /// </summary>
        private string paybankno;
        /// <summary>
        /// 付款单位账号
        /// </summary>
        private string payaccount;
        /// <summary>
        /// 收款人名称
        /// </summary>
        private string reciname;
        /// <summary>
        /// 收款人开户行名称
        /// </summary>
        private string recibankname;
        /// <summary>
        /// 收款人开户银行行号
        /// </summary>
        private string recibankno;
        /// <summary>
        /// 收款人账户
        /// </summary>
        private string reciaccount;
        /// <summary>
        /// 单据状态
        /// </summary>
        private string vouherstate;
        /// <summary>
        /// 数量状态
        /// </summary>
        private string quntstate;
        /// <summary>
        /// 结算方式
        /// </summary>
        private string settletype;
        /// <summary>
        /// 直接支付补零标志 
        /// </summary>
        private int  direzeroaccount;
        /// <summary>
        /// 制单模式
        /// </summary>
        private string billgentype;


        /// <summary>
        /// T01
        /// </summary>
        private string  t01;
        /// <summary>
        /// T02
        /// </summary>
        private string t02;
        /// <summary>
        /// T03
        /// </summary>
        private string t03;
        /// <summary>
        /// T04
        /// </summary>
        private string t04;
        /// <summary>
        /// T05
        /// </summary>
        private string t05;
        /// <summary>
        /// T06
        /// </summary>
        private string t06;
        /// <summary>
        /// T07
        /// </summary>
        private string t07;
        /// <summary>
        /// T08
        /// </summary>
        private string t08;
        /// <summary>
        /// T09
        /// </summary>
        private string t09;
        /// <summary>
        /// T10
        /// </summary>
        private string t10;
        /// <summary>
        /// N01
        /// </summary>
        private decimal  n01;
        /// <summary>
        /// N02
        /// </summary>
        private decimal n02;
        /// <summary>
        /// N03
        /// </summary>
        private decimal n03;
        /// <summary>
        /// N04
        /// </summary>
        private decimal n04;
        /// <summary>
        /// N05
        /// </summary>
        private decimal n05;
        /// <summary>
        /// N06
        /// </summary>
        private decimal n06;
        /// <summary>
        /// N07
        /// </summary>
        private decimal n07;
        /// <summary>
        /// N08
        /// </summary>
        private decimal n08;
        /// <summary>
        /// N09
        /// </summary>
        private decimal n09;
        /// <summary>
        /// N10
        /// </summary>
        private decimal n10;

        /// <summary>
        /// 收付款明细详细信息
        /// </summary>
        private List<DVDetailVoucherModel> dVDetailVoucherModelList;


        #endregion


        #region 公共属性

        /// <summary>
        /// 收付款ID
        /// </summary>
        public int DIREPAYID
        {
            // Plain pass-through. The same pattern holds for every scalar property below.
            get { return direpayid; }
            set { direpayid = value; }
        }
        /// <summary>
        /// 收付款单据号
        /// </summary>
        public string DIREPAYNO
        {
            get { return direpayno; }
            set { direpayno = value; }
        }
        /// <summary>
        /// 摘要
        /// </summary>
        public string DIGEST
        {
            get { return digest; }
            set { digest = value; }
        }
        /// <summary>
        /// 填报日期
        /// </summary>
        public string FILLDATE
        {
            get { return filldate; }
            set { filldate = value; }
        }
        /// <summary>
        /// 填报人
        /// </summary>
        public string FILLPERSON
        {
            get { return fillperson; }
            set { fillperson = value; }
        }
        /// <summary>
        /// 付款日期
        /// </summary>
        public string PAYDATE
        {
            get { return paydate; }
            set { paydate = value; }
        }
        /// <summary>
        /// 付款人
        /// </summary>
        public int PAYPERSON
        {
            get { return payperson; }
            set { payperson = value; }
        }
        /// <summary>
        /// 付款人姓名
        /// </summary>
        public string PAYNAME
        {
            get { return payname; }
            set { payname = value; }
        }
        /// <summary>
        /// 付款单位开户行名称
        /// </summary>
        public string PAYBANKNAME
        {
            get { return paybankname; }
            set { paybankname = value; }
        }
        /// <summary>
        /// 付款单位开户银行行号
        /// </summary>
        public string PAYBANKNO
        {
            get { return paybankno; }
            set { paybankno = value; }
        }
        /// <summary>
        /// 付款单位账号
        /// </summary>
        public string PAYACCOUNT
        {
            get { return payaccount; }
            set { payaccount = value; }
        }
        /// <summary>
        /// 收款人名称
        /// </summary>
        public string RECINAME
        {
            get { return reciname; }
            set { reciname = value; }
        }
        /// <summary>
        /// 收款人开户行名称
        /// </summary>
        public string RECIBANKNAME
        {
            get { return recibankname; }
            set { recibankname = value; }
        }
        /// <summary>
        /// 收款人开户银行行号
        /// </summary>
        public string RECIBANKNO
        {
            get { return recibankno; }
            set { recibankno = value; }
        }
        /// <summary>
        /// 收款人账户
        /// </summary>
        public string RECIACCOUNT
        {
            get { return reciaccount; }
            set { reciaccount = value; }
        }
        /// <summary>
        /// 单据状态
        /// </summary>
        public string VOUHERSTATE
        {
            get { return vouherstate; }
            set { vouherstate = value; }
        }
        /// <summary>
        /// 数量状态
        /// </summary>
        public string QUNTSTATE
        {
            get { return quntstate; }
            set { quntstate = value; }
        }
        /// <summary>
        /// 结算方式
        /// </summary>
        public string SETTLETYPE
        {
            get { return settletype; }
            set { settletype = value; }
        }
        /// <summary>
        /// 制单模式
        /// </summary>
        public string BILLGENTYPE
        {
            get { return billgentype; }
            set { billgentype = value; }
        }
        /// <summary>
        /// 直接支付补零标志
        /// </summary>
        public int DIREZEROACCOUNT
        {
            get { return direzeroaccount; }
            set { direzeroaccount = value; }
        }

        /// <summary>
        /// N10
        /// </summary>
        public decimal N10
        {
            get { return n10; }
            set { n10 = value; }
        }
        /// <summary>
        /// N09
        /// </summary>
        public decimal N09
        {
            get { return n09; }
            set { n09 = value; }
        }
        /// <summary>
        /// N08
        /// </summary>
        public decimal N08
        {
            get { return n08; }
            set { n08 = value; }
        }
        /// <summary>
        /// N07
        /// </summary>
        public decimal N07
        {
            get { return n07; }
            set { n07 = value; }
        }
        /// <summary>
        /// N06
        /// </summary>
        public decimal N06
        {
            get { return n06; }
            set { n06 = value; }
        }
        /// <summary>
        /// N05
        /// </summary>
        public decimal N05
        {
            get { return n05; }
            set { n05 = value; }
        }
        /// <summary>
        /// N04
        /// </summary>
        public decimal N04
        {
            get { return n04; }
            set { n04 = value; }
        }
        /// <summary>
        /// N03
        /// </summary>
        public decimal N03
        {
            get { return n03; }
            set { n03 = value; }
        }
        /// <summary>
        /// N02
        /// </summary>
        public decimal N02
        {
            get { return n02; }
            set { n02 = value; }
        }
        /// <summary>
        /// N01
        /// </summary>
        public decimal N01
        {
            get { return n01; }
            set { n01 = value; }
        }
        /// <summary>
        /// T10
        /// </summary>
        public string T10
        {
            get { return t10; }
            set { t10 = value; }
        }
        /// <summary>
        /// T09
        /// </summary>
        public string T09
        {
            get { return t09; }
            set { t09 = value; }
        }
        /// <summary>
        /// T08
        /// </summary>
        public string T08
        {
            get { return t08; }
            set { t08 = value; }
        }
        /// <summary>
        /// T07
        /// </summary>
        public string T07
        {
            get { return t07; }
            set { t07 = value; }
        }
        /// <summary>
        /// T06
        /// </summary>
        public string T06
        {
            get { return t06; }
            set { t06 = value; }
        }
        /// <summary>
        /// T05
        /// </summary>
        public string T05
        {
            get { return t05; }
            set { t05 = value; }
        }
        /// <summary>
        /// T04
        /// </summary>
        public string T04
        {
            get { return t04; }
            set { t04 = value; }
        }
        /// <summary>
        /// T03
        /// </summary>
        public string T03
        {
            get { return t03; }
            set { t03 = value; }
        }
        /// <summary>
        /// T02
        /// </summary>
        public string T02
        {
            get { return t02; }
            set { t02 = value; }
        }
        /// <summary>
        /// T01
        /// </summary>
        public string T01
        {
            get { return t01; }
            set { t01 = value; }
        }

        /// <summary>
        /// 收付款明细详细信息
        /// </summary>
        public List<DVDetailVoucherModel> DvDetailVoucherModelList
        {
            // The getter never returns null. The first read creates an empty list and keeps it, so
            // callers can Add without a null check.
            get
            {
                // Assigning null through the setter is allowed. The next read replaces it with a
                // new empty list.
                if (this.dVDetailVoucherModelList == null)
                {
                    dVDetailVoucherModelList = new List<DVDetailVoucherModel>();
                }
                return dVDetailVoucherModelList;
            }
            // The list is stored by reference. Later changes made by the caller to that list show
            // through this voucher.
            set { dVDetailVoucherModelList = value; }
        }


        #endregion

    }
}
