using System.Collections.Generic;
using LANDANEX.Framework.DTO;

namespace LANDANEX.RP.Model.Clear
{
    /// <summary>
    /// 清算凭证(T_RPCLEARVOUCHER)主单及其明细
    /// </summary>
    public class ClearVoucherModel : VoucherDTO
    {
        private List<ClearDetailModel> clearDetailModelList = new List<ClearDetailModel>();

        public int CLEARID { get; set; }
        public string APPLNO { get; set; }
        public string DIGEST { get; set; }
        public string FILLDATE { get; set; }
        public string FILLPERSON { get; set; }
        public string PAYDATE { get; set; }
        public int PAYPERSON { get; set; }
        public string PAYNAME { get; set; }
        public string PAYBANKNAME { get; set; }
        public string PAYBANKNO { get; set; }
        public string PAYACCOUNT { get; set; }
        public string RECINAME { get; set; }
        public string RECIBANKNAME { get; set; }
        public string RECIBANKNO { get; set; }
        public string RECIACCOUNT { get; set; }
        public string VOUHERSTATE { get; set; }
        public string QUNTSTATE { get; set; }
        public string SETLNO { get; set; }
        public string T01 { get; set; }
        public string T02 { get; set; }
        public string T03 { get; set; }
        public string T04 { get; set; }
        public string T05 { get; set; }
        public string T06 { get; set; }
        public string T07 { get; set; }
        public string T08 { get; set; }
        public string T09 { get; set; }
        public string T10 { get; set; }
        public decimal N01 { get; set; }
        public decimal N02 { get; set; }
        public decimal N03 { get; set; }
        public decimal N04 { get; set; }
        public decimal N05 { get; set; }
        public decimal N06 { get; set; }
        public decimal N07 { get; set; }
        public decimal N08 { get; set; }
        public decimal N09 { get; set; }
        public decimal N10 { get; set; }

        public List<ClearDetailModel> ClearDetailModelList
        {
            get { return clearDetailModelList; }
        }
    }
}
