/*
 * Holds one clearing voucher header as plain fields, each exposed through a get/set property of
 * the same name in upper case, plus a list of detail lines. Nothing is validated or converted:
 * dates and most codes are strings, amounts are decimals, and the detail list is created with the
 * object. Because it derives from VoucherDTO, RPBaseUIC.GetColumnInfoAndSetProperyOfDTO can fill
 * its properties from grid cells by matching column codes to property names, ignoring case.
 */
#region
using System.Collections.Generic;
using LANDANEX.Framework.DTO;
#endregion

namespace LANDANEX.RP.Model.Clear
{
    /// <summary>
    /// 清算凭证(T_RPCLEARVOUCHER)主单及其明细
    /// </summary>
    public class ClearVoucherModel : VoucherDTO
    {
#region "自动生成的属性定义"
        /// <summary>
        /// The header of a clearing voucher; its lines are in ClearDetailModelList.
        /// </summary>
        private int m_clearid;
        private string m_applno;
        private string m_digest;
        /// <summary>
        /// Both FILLDATE and PAYDATE are stored as strings, so any date format is accepted and none
        /// is checked here.
        /// </summary>
        private string m_filldate;
        private string m_fillperson;
        private string m_paydate;
        /// <summary>
        /// An int, unlike the string FILLPERSON; when set from a grid, its value is parsed as a
        /// decimal and converted, so 12.5 becomes 12 under banker's rounding.
        /// </summary>
        private int m_payperson;
        private string m_payname;
        private string m_paybankname;
        private string m_paybankno;
        private string m_payaccount;
        private string m_reciname;
        private string m_recibankname;
        private string m_recibankno;
        private string m_reciaccount;
        /// <summary>
        /// Grid values reach this field only when a column's code equals VOUHERSTATE ignoring case,
        /// so renaming the property cuts that link.
        /// </summary>
        private string m_vouherstate;
        private string m_quntstate;
        /// <summary>
        /// SETLNO, like APPLNO, is a plain string with no format rule in this class.
        /// </summary>
        private string m_setlno;
        /// <summary>
        /// T01 to T10 are free text slots and N01 to N10 decimal slots; they map one to one to the
        /// properties below.
        /// </summary>
        private string m_t01;
        private string m_t02;
        private string m_t03;
        private string m_t04;
        private string m_t05;
        private string m_t06;
        private string m_t07;
        private string m_t08;
        private string m_t09;
        private string m_t10;
        /// <summary>
        /// Unset decimal slots read as 0, so an empty slot and a stored zero look the same; a blank
        /// grid cell leaves a slot untouched rather than resetting it.
        /// </summary>
        private decimal m_n01;
        private decimal m_n02;
        private decimal m_n03;
        private decimal m_n04;
        private decimal m_n05;
        private decimal m_n06;
        private decimal m_n07;
        private decimal m_n08;
        private decimal m_n09;
        private decimal m_n10;
        /// <summary>
        /// Initialised here and never reassigned, so ClearDetailModelList is never null.
        /// </summary>
        private List<ClearDetailModel> m_cleardetailmodellist = new List<ClearDetailModel>();
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public ClearVoucherModel()
        {
        }

#region "自动生成的属性方法"
        /// <summary>
        /// 0 until set, since int fields start at zero.
        /// </summary>
        public int CLEARID
        {
            get { return m_clearid; }
            set { m_clearid = value; }
        }
        /// <summary>
        /// For string properties such as this one, a grid cell whose value is null or DBNull sets
        /// null, and any other value sets its text, an empty one included.
        /// </summary>
        public string APPLNO
        {
            get { return m_applno; }
            set { m_applno = value; }
        }
        public string DIGEST
        {
            get { return m_digest; }
            set { m_digest = value; }
        }
        public string FILLDATE
        {
            get { return m_filldate; }
            set { m_filldate = value; }
        }
        public string FILLPERSON
        {
            get { return m_fillperson; }
            set { m_fillperson = value; }
        }
        public string PAYDATE
        {
            get { return m_paydate; }
            set { m_paydate = value; }
        }
        public int PAYPERSON
        {
            get { return m_payperson; }
            set { m_payperson = value; }
        }
        public string PAYNAME
        {
            get { return m_payname; }
            set { m_payname = value; }
        }
        public string PAYBANKNAME
        {
            get { return m_paybankname; }
            set { m_paybankname = value; }
        }
        public string PAYBANKNO
        {
            get { return m_paybankno; }
            set { m_paybankno = value; }
        }
        public string PAYACCOUNT
        {
            get { return m_payaccount; }
            set { m_payaccount = value; }
        }
        public string RECINAME
        {
            get { return m_reciname; }
            set { m_reciname = value; }
        }
        public string RECIBANKNAME
        {
            get { return m_recibankname; }
            set { m_recibankname = value; }
        }
        public string RECIBANKNO
        {
            get { return m_recibankno; }
            set { m_recibankno = value; }
        }
        public string RECIACCOUNT
        {
            get { return m_reciaccount; }
            set { m_reciaccount = value; }
        }
        public string VOUHERSTATE
        {
            get { return m_vouherstate; }
            set { m_vouherstate = value; }
        }
        /// <summary>
        /// QUNTSTATE is held as free text; no set of allowed values is enforced here.
        /// </summary>
        public string QUNTSTATE
        {
            get { return m_quntstate; }
            set { m_quntstate = value; }
        }
        public string SETLNO
        {
            get { return m_setlno; }
            set { m_setlno = value; }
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
        /// <summary>
        /// Setting N01 from a grid parses the cell text with NumberStyles.Any, so a value such as
        /// 1,234.50 arrives as 1234.50.
        /// </summary>
        public decimal N01
        {
            get { return m_n01; }
            set { m_n01 = value; }
        }
        public decimal N02
        {
            get { return m_n02; }
            set { m_n02 = value; }
        }
        public decimal N03
        {
            get { return m_n03; }
            set { m_n03 = value; }
        }
        public decimal N04
        {
            get { return m_n04; }
            set { m_n04 = value; }
        }
        public decimal N05
        {
            get { return m_n05; }
            set { m_n05 = value; }
        }
        public decimal N06
        {
            get { return m_n06; }
            set { m_n06 = value; }
        }
        public decimal N07
        {
            get { return m_n07; }
            set { m_n07 = value; }
        }
        public decimal N08
        {
            get { return m_n08; }
            set { m_n08 = value; }
        }
        public decimal N09
        {
            get { return m_n09; }
            set { m_n09 = value; }
        }
        public decimal N10
        {
            get { return m_n10; }
            set { m_n10 = value; }
        }
        /// <summary>
        /// Get-only: lines are added to or removed from this list, but the list itself cannot be
        /// replaced.
        /// </summary>
        public List<ClearDetailModel> ClearDetailModelList
        {
            get { return m_cleardetailmodellist; }
        }
        #endregion
    }
}
