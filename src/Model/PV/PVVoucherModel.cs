/*
 * Carries the data of one voucher header. It extends VoucherDTO with a serial ID and number,
 * summary, fill and review dates and people, payer and payee bank details, a state and a
 * generation type, plus a list of PVDetailVoucherModel detail records. Every member is a private
 * field behind a plain get/set property with no validation or conversion, so values come back
 * exactly as they were set. The detail list is the only property with logic: its getter creates an
 * empty list on first read. T01–T10 and N01–N10 are extra string and decimal slots with no
 * behaviour of their own.
 */
using System;
using System.Collections.Generic;

using LANDANEX.Framework.DTO; 

namespace LANDANEX.RP.Model.PV
{ 
	/// <summary>
    /// 预算拨款凭证。
    /// </summary>
    public class PVVoucherModel : VoucherDTO
    {
		/// <summary>
		/// This is an int, so an ID that was never set reads as 0 rather than null; PAYPERSON and
		/// RECIACCOUNTID behave the same way.
		/// </summary>
		private int targpayid;
		/// <summary>
		/// 获取或设置 流水号。
		/// </summary>
		public int TARGPAYID
		{
			get{ return targpayid;}
			set{ targpayid=value;}
		}
		private string targpayno;
		/// <summary>
		/// 获取或设置 单据编号。
		/// </summary>
		public string TARGPAYNO
		{
			get{ return targpayno;}
			set{ targpayno=value;}
		}
		private string digest;
		/// <summary>
		/// 获取或设置 摘要。
		/// </summary>
		public string DIGEST
		{
			get{ return digest;}
			set{ digest=value;}
		}
		/// <summary>
		/// Dates are kept as strings, and nothing here parses or checks their format, so callers
		/// decide the text form, such as yyyy-MM-dd.
		/// </summary>
		private string filldate;
		/// <summary>
		/// 获取或设置 填单日期。
		/// </summary>
		public string FILLDATE
		{
			get{ return filldate;}
			set{ filldate=value;}
		}
		private string fillperson;
		/// <summary>
		/// 获取或设置 填单人。
		/// </summary>
		public string FILLPERSON
		{
			get{ return fillperson;}
			set{ fillperson=value;}
		}
		private string paydate;
		/// <summary>
		/// 获取或设置 复核日期。
		/// </summary>
		public string PAYDATE
		{
			get{ return paydate;}
			set{ paydate=value;}
		}
		/// <summary>
		/// FILLPERSON is a string but this reviewer field is an int, so values cannot be copied
		/// between the two person fields without conversion.
		/// </summary>
		private int payperson;
		/// <summary>
		/// 获取或设置 复核人。
		/// </summary>
		public int PAYPERSON
		{
			get{ return payperson;}
			set{ payperson=value;}
		}
		private string payname;
		/// <summary>
		/// 获取或设置 支付户名。
		/// </summary>
		public string PAYNAME
		{
			get{ return payname;}
			set{ payname=value;}
		}
         /// <summary>
		/// 获取或设置 支付银行名称。
		/// </summary>
		private string paybankname;
		public string PAYBANKNAME
		{
			get{ return paybankname;}
			set{ paybankname=value;}
		}
		private string paybankno;
		/// <summary>
		/// 获取或设置 支付银行行号。
		/// </summary>
		public string PAYBANKNO
		{
			get{ return paybankno;}
			set{ paybankno=value;}
		}
		private string payaccount;
		/// <summary>
		/// 获取或设置 支付银行账号。
		/// </summary>
		public string PAYACCOUNT
		{
			get{ return payaccount;}
			set{ payaccount=value;}
		}
		private string reciname;
		/// <summary>
		/// 获取或设置 收款户名。
		/// </summary>
		public string RECINAME
		{
			get{ return reciname;}
			set{ reciname=value;}
		}
		private string recibankname;
        /// <summary>
        /// 获取或设置 收款银行名称。
        /// </summary>
        public string RECIBANKNAME
		{
			get{ return recibankname;}
			set{ recibankname=value;}
		}
		private string recibankno;
		/// <summary>
		/// 获取或设置 收款银行行号。
		/// </summary>
		public string RECIBANKNO
		{
			get{ return recibankno;}
			set{ recibankno=value;}
		}
		private string reciaccount;
		/// <summary>
		/// 获取或设置 收款银行账号。
		/// </summary>
		public string RECIACCOUNT
		{
			get { return reciaccount; }
			set { reciaccount = value; }
		}

        /// <summary>
        /// Integer account key stored next to the RECIACCOUNT text; nothing in this class keeps the
        /// two in step.
        /// </summary>
        private int reciaccountid;
        public int RECIACCOUNTID
        {
            get { return this.reciaccountid; }
            set { this.reciaccountid = value; }
        }

		/// <summary>
		/// The state is a free string, and no set of allowed values is checked here.
		/// </summary>
		private string vouherstate;
		/// <summary>
		/// 获取或设置 状态。
		/// </summary>
		public string VOUHERSTATE
		{
			get{ return vouherstate;}
			set{ vouherstate=value;}
		}
        /// <summary>
        /// The documented values "1" and "2" are not enforced, so any string, including null, is
        /// accepted.
        /// </summary>
        private string billgentype;
        /// <summary>
        /// 单据生成类型：1、人工；2、转换
        /// </summary>
        public string BILLGENTYPE
        {
            get { return this.billgentype; }
            set { this.billgentype = value; }
        }
        private List<PVDetailVoucherModel> pvDetailVoucherModelList;
        /// <summary>
        /// 获取或设置 分单据模型。
        /// </summary>
        public List<PVDetailVoucherModel> PvDetailVoucherModelList
        {
            get
            {
                // Because of this lazy creation the getter never returns null. Reading the list
                // after it was set to null gives a fresh empty list, so callers can call Add
                // without a null check.
                if (this.pvDetailVoucherModelList == null)
                {
                    this.pvDetailVoucherModelList = new List<PVDetailVoucherModel>();
                }
                return this.pvDetailVoucherModelList;
            }
            set 
            {
                // The given list reference itself is stored, so later changes made through the
                // caller's reference show up here too. Null is accepted and is replaced with an
                // empty list on the next read.
                this.pvDetailVoucherModelList = value; 
            }
        }

        /// <summary>
        /// The string slots T01–T10 stay null until they are set.
        /// </summary>
        private string t01;

        public string T01
        {
            get { return t01; }
            set { t01 = value; }
        }
        private string t02;

        public string T02
        {
            get { return t02; }
            set { t02 = value; }
        }
        private string t03;

        public string T03
        {
            get { return t03; }
            set { t03 = value; }
        }
        private string t04;

        public string T04
        {
            get { return t04; }
            set { t04 = value; }
        }
        private string t05;

        public string T05
        {
            get { return t05; }
            set { t05 = value; }
        }
        private string t06;

        public string T06
        {
            get { return t06; }
            set { t06 = value; }
        }
        private string t07;

        public string T07
        {
            get { return t07; }
            set { t07 = value; }
        }
        private string t08;

        public string T08
        {
            get { return t08; }
            set { t08 = value; }
        }
        private string t09;

        public string T09
        {
            get { return t09; }
            set { t09 = value; }
        }
        private string t10;

        public string T10
        {
            get { return t10; }
            set { t10 = value; }
        }

        /// <summary>
        /// The decimal slots N01–N10 default to 0, so an unset value cannot be told apart from an
        /// explicit zero.
        /// </summary>
        private Decimal n01;

        public Decimal N01
        {
            get { return n01; }
            set { n01 = value; }
        }
        private Decimal n02;

        public Decimal N02
        {
            get { return n02; }
            set { n02 = value; }
        }
        private Decimal n03;

        public Decimal N03
        {
            get { return n03; }
            set { n03 = value; }
        }
        private Decimal n04;

        public Decimal N04
        {
            get { return n04; }
            set { n04 = value; }
        }
        private Decimal n05;

        public Decimal N05
        {
            get { return n05; }
            set { n05 = value; }
        }
        private Decimal n06;

        public Decimal N06
        {
            get { return n06; }
            set { n06 = value; }
        }
        private Decimal n07;

        public Decimal N07
        {
            get { return n07; }
            set { n07 = value; }
        }
        private Decimal n08;

        public Decimal N08
        {
            get { return n08; }
            set { n08 = value; }
        }
        private Decimal n09;

        public Decimal N09
        {
            get { return n09; }
            set { n09 = value; }
        }
        private Decimal n10;

        public Decimal N10
        {
            get { return n10; }
            set { n10 = value; }
        }
    }
}
