/*
 * Keeps the same voucher tip settings as RPVoucherSetting but under PV-specific keys, so a user's
 * payment-order settings never overwrite the general ones. For example, user u01's type is stored
 * under RP_VS_PV_YTLX_u01.
 */
using LANDANEX.RP.UI.BasicUIC;

namespace LANDANEX.RP.UI.PV.UIC
{
    /// <summary>
    /// 支付令基本信息类
    /// </summary>
    internal class PVVoucherSetting:RPVoucherSetting
    {
        /// <summary>
        /// 从RPAppSetting保存读取YTLY值所用的标识串
        /// </summary>
        internal override string YTLX_SettingID
        {
            get { return "RP_VS_PV_YTLX_" + this.UserID; }
        }
        /// <summary>
        /// 从RPAppSetting保存读取CustomYT值所用的标识串
        /// </summary>
        internal override string CusotmYT_SettingID
        {
            get { return "RP_VS_PV_YTCustom_" + this.UserID; }
        }
        /// <summary>
        /// 从RPAppSetting保存读取YTGSID值所用的标识串
        /// </summary>
        internal override string YTGSID_SettingID
        {
            get { return "RP_VS_PV_YTGSID_" + this.UserID; }
        }
        public PVVoucherSetting(string userID)
            : base(userID)
        { }
    }
}
