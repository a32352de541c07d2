// Stand-in for the host platform's voucher data-transfer base class (outside code, not in this repo):
// the element and budget fields that every module voucher model inherits, as the module reads them.
namespace LANDANEX.Framework.DTO
{
    public class VoucherDTO
    {
        public int PAYTYPE { get; set; }
        public int BDGALLOW { get; set; }
        public int FUNDSOURCE { get; set; }
        public int FUNDSOURCETYPE { get; set; }
        public int BDGTYPE { get; set; }
        public int BDGLEVEL { get; set; }
        public int EXPTYPE { get; set; }
        public int EXPECONOMIC { get; set; }
        public int EXPFUNC { get; set; }
        public int FUNDTYPE { get; set; }
        public int BDGAGENCY { get; set; }
        public int CCID { get; set; }
        public int BDGSECTOR { get; set; }
        public int PLANGENTYPE { get; set; }
        public int AGENCYBANK { get; set; }
        public int CLEARINGBANK { get; set; }
        public int PLANTYPE { get; set; }
        public int BILLID { get; set; }
        public int BILLSEQ { get; set; }
        public int E01 { get; set; }
        public int E02 { get; set; }
        public int E03 { get; set; }
        public int E04 { get; set; }
        public int E05 { get; set; }
        public int E06 { get; set; }
        public int E07 { get; set; }
        public int E08 { get; set; }
        public int E09 { get; set; }
        public int E10 { get; set; }
        public string BDGYEAR { get; set; }
        public string BDGDOCNO { get; set; }
        public string SENDDOCTIME { get; set; }
        public string PROGRAMCODE { get; set; }
        public string PROGRAMNAME { get; set; }
        public decimal AMT { get; set; }
    }
}
