using LANDANEX.Framework.DTO;

namespace LANDANEX.RP.Model.DV
{
    /// <summary>
    /// 直接支付清算明细
    /// </summary>
    public class DVDetailVoucherModel : VoucherDTO
    {
        #region 属性=====================================================================
        /// <summary>
        /// 记录ID
        /// </summary>
        private int direpayitemid = 0;
        /// <summary>
        /// 记录ID 
        /// </summary>
        public int DIREPAYITEMID
        {
            get { return this.direpayitemid; }
            set { this.direpayitemid = value; }
        }

        /// <summary>
        /// 授权支付表的记录ID 
        /// </summary>
        private int direpayid = 0;
        /// <summary>
        /// 授权支付表的记录ID 
        /// </summary>
        public int DIREPAYID
        {
            get { return this.direpayid; }
            set { this.direpayid = value; }
        }

        /// <summary>
        /// 摘要（即用途）
        /// </summary>
        private string digest = null;
        /// <summary>
        /// 摘要（即用途) 
        /// </summary>
        public string DIGEST
        {
            get { return this.digest; }
            set { this.digest = value; }
        }

        /// <summary>
        /// 用款计划的ID 
        /// </summary>
        private int applid = 0;
        /// <summary>
        /// 用款计划的ID 
        /// </summary>
        public int APPLID
        {
            get { return this.applid; }
            set { this.applid = value; }
        }

        /// <summary>
        /// 资金性质（即资金来源）
        /// </summary>
        private int fundsourceclass = 0;
        /// <summary>
        /// 资金性质（即资金来源） 
        /// </summary>
        public int FUNDSOURCECLASS
        {
            get { return this.fundsourceclass; }
            set { this.fundsourceclass = value; }
        }

        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        private string t01 = null;
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        public string T01
        {
            get { return this.t01; }
            set { this.t01 = value; }
        }
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        private string t02 = null;
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        public string T02
        {
            get { return this.t02; }
            set { this.t02 = value; }
        }
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        private string t03 = null;
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        public string T03
        {
            get { return this.t03; }
            set { this.t03 = value; }
        }
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        private string t04 = null;
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        public string T04
        {
            get { return this.t04; }
            set { this.t04 = value; }
        }
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        private string t05 = null;
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        public string T05
        {
            get { return this.t05; }
            set { this.t05 = value; }
        }
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        private string t06 = null;
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        public string T06
        {
            get { return this.t06; }
            set { this.t06 = value; }
        }
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        private string t07 = null;
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        public string T07
        {
            get { return this.t07; }
            set { this.t07 = value; }
        }
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        private string t08 = null;
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        public string T08
        {
            get { return this.t08; }
            set { this.t08 = value; }
        }
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        private string t09 = null;
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        public string T09
        {
            get { return this.t09; }
            set { this.t09 = value; }
        }
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        private string t10 = null;
        /// <summary>
        /// 文字虚拟字段10 
        /// </summary>
        public string T10
        {
            get { return t10; }
            set { t10 = value; }
        }

        /// <summary>
        /// 金额虚拟字段10
        /// </summary>
        private decimal n01 = 0;
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        public decimal N01
        {
            get { return n01; }
            set { n01 = value; }
        }
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        private decimal n02 = 0;
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        public decimal N02
        {
            get { return n02; }
            set { n02 = value; }
        }
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        private decimal n03 = 0;
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        public decimal N03
        {
            get { return n03; }
            set { n03 = value; }
        }
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        private decimal n04 = 0;
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        public decimal N04
        {
            get { return n04; }
            set { n04 = value; }
        }
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        private decimal n05 = 0;
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        public decimal N05
        {
            get { return n05; }
            set { n05 = value; }
        }
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        private decimal n06 = 0;
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        public decimal N06
        {
            get { return n06; }
            set { n06 = value; }
        }
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        private decimal n07 = 0;
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        public decimal N07
        {
            get { return n07; }
            set { n07 = value; }
        }
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        private decimal n08 = 0;
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        public decimal N08
        {
            get { return n08; }
            set { n08 = value; }
        }
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        private decimal n09 = 0;
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        public decimal N09
        {
            get { return n09; }
            set { n09 = value; }
        }
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        private decimal n10 = 0;
        /// <summary>
        /// 金额虚拟字段10 
        /// </summary>
        public decimal N10
        {
            get { return n10; }
            set { n10 = value; }
        }
        #endregion=======================================================================
    }
}
