/*
 * Builds per-user setting keys for the DV voucher settings. Each overridden property joins a fixed
 * DV-specific prefix with base.UserID, so every user gets separate YTLX, custom YT and YTGSID
 * entries.
 */
namespace LANDANEX.RP.UI.DV.UIC
{
    using LANDANEX.RP.UI.BasicUIC;

    internal class DVVoucherSetting : RPVoucherSetting
    {
        internal override string YTLX_SettingID
        {
            get
            {
                return ("RP_VS_DV_YTLX_" + base.UserID);
            }
        }

        internal override string CusotmYT_SettingID
        {
            get
            {
                return ("RP_VS_DV_YTCustom_" + base.UserID);
            }
        }

        internal override string YTGSID_SettingID
        {
            get
            {
                return ("RP_VS_DV_YTGSID_" + base.UserID);
            }
        }

        public DVVoucherSetting(string userID) : base(userID)
        {
        }
    }
}
