namespace LANDANEX.RP.Model.DV
{
    /// <summary>
    /// 直接支付零余额账户(T_DICBASEDIREBANK)的一行
    /// </summary>
    public class DVDireBankModel
    {
        public int ITEMID { get; set; }
        public string ELEMENTCODE { get; set; }
        public string ITEMCODE { get; set; }
        public string ITEMNAME { get; set; }
        public string SHORTNAME { get; set; }
        public string WHOLENAME { get; set; }
        public int LEVELNO { get; set; }
        public int ISLEAF { get; set; }
        public string SUPERITEMCODE { get; set; }
        public string DIREDISPNAME { get; set; }
        public string DIREBANKNAME { get; set; }
        public string DIREBANKCODE { get; set; }
        public string DIREACCOUNT { get; set; }
    }
}
