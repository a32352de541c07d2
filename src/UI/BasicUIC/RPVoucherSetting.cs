/*
 * Holds one user's settings for the payment-voucher tip signature and persists them in the
 * application's AppSetting store. There are three values: a YTLY source type, a custom YT text and
 * a YTGSID colour value. Each is stored under its own key, made from a fixed prefix plus the user
 * ID, and the three key properties are virtual so a subclass can use a separate set of keys. A new
 * instance starts as Custom, with empty custom text and YTGSID -1. LoadVoucherSetting overwrites
 * these from the store, and SaveVoucherSetting writes all three back.
 */
using System;
using Raltetec.Tools.UtilityLib;
namespace LANDANEX.RP.UI.BasicUIC
{
    /// <summary>
    /// 用户支付令提示签名档的设置信息类
    /// </summary>
    internal class RPVoucherSetting
    {
        #region 用户支付令提示签名档设置信息
        /// <summary>
        /// Fixed at construction. All three setting keys are built from it.
        /// </summary>
        private string mUserID;             //用户ID
        private YTLY mYTLY;                 //用途来源类型
        private string mCustomYT;           //自定义用途来源类型用途的值
        /// <summary>
        /// -1 is the constructor default; it changes only when LoadVoucherSetting finds a stored
        /// colour while YTLY is GS, or when the setter is used.
        /// </summary>
        private int mYTGSID;                //签名档颜色
        /// <summary>
        /// 用户ID
        /// </summary>
        internal string UserID
        {
            get { return this.mUserID; }
        }
        /// <summary>
        /// 用户默认的用途显示来源类型
        /// </summary>
        internal LANDANEX.RP.UI.BasicUIC.YTLY YTLY
        {
            get { return this.mYTLY; }
            set { this.mYTLY = value; }
        }
        /// <summary>
        /// 自定义的用途值
        /// </summary>
        internal string CustomYT
        {
            get { return this.mCustomYT; }
            set { this.mCustomYT = value; }
        }
        /// <summary>
        /// 签名档颜色
        /// </summary>
        internal int YTGSID
        {
            get { return this.mYTGSID; }
            set { this.mYTGSID = value; }
        }
        /// <summary>
        /// 从GFMIS.RP.AppSetting保存读取YTLY值所用的标识串
        /// </summary>
        internal virtual string YTLX_SettingID
        {
            // For example, user ID u01 gives the key RP_VS_YTLX_u01.
            get { return "RP_VS_YTLX_" + this.UserID; }
        }
        /// <summary>
        /// 从GFMIS.RP.AppSetting保存读取CustomYT值所用的标识串
        /// </summary>
        internal virtual string CusotmYT_SettingID
        {
            get { return "RP_VS_YTCustom_" + this.UserID; }
        }
        /// <summary>
        /// 从GFMIS.RP.AppSetting保存读取YTGSID值所用的标识串
        /// </summary>
        internal virtual string YTGSID_SettingID
        {
            get { return "RP_VS_YTGSID_" + this.UserID; }
        }
        #endregion 用户支付令提示签名档设置信息

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userID">用户ID</param>
        internal RPVoucherSetting(string userID)
        {
            this.mUserID = userID;
            this.mCustomYT = "";
            this.mYTLY = LANDANEX.RP.UI.BasicUIC.YTLY.Custom;
            this.mYTGSID = -1;
        }
        #endregion 构造函数
        /// <summary>
        /// 从RPAppSetting读取关于支付令提示签名档指定的值，从而初始化该类的值
        /// </summary>
        internal virtual void LoadVoucherSetting()
        {
            string YTLX = Raltetec.Tools.UtilityLib.ApplicationContext.AppSetting.GetAppSetingByName(this.YTLX_SettingID);
            // An empty stored type resets the type and the custom text to defaults and skips the
            // other two keys; YTGSID keeps whatever value it had.
            if (YTLX.Length == 0)
            {
                this.YTLY = LANDANEX.RP.UI.BasicUIC.YTLY.Custom; //如果没有找到第一项的值，全部采用系统默认值
                this.CustomYT = "";
                return;
            }
            // The stored text is the enum's integer value, as written by SaveVoucherSetting.
            // Non-numeric text makes Convert.ToInt32 throw FormatException, which this method does
            // not catch.
            this.YTLY = (YTLY)Convert.ToInt32(YTLX);
            switch (this.YTLY)
            {
                case LANDANEX.RP.UI.BasicUIC.YTLY.Custom:
                    {
                        // Only the Custom type reads the custom text; YTGSID keeps its current
                        // value.
                        this.CustomYT = Raltetec.Tools.UtilityLib.ApplicationContext.AppSetting.GetAppSetingByName(this.CusotmYT_SettingID);
                        break;
                    }
                case LANDANEX.RP.UI.BasicUIC.YTLY.GS:
                    {
                        string color = Raltetec.Tools.UtilityLib.ApplicationContext.AppSetting.GetAppSetingByName(this.YTGSID_SettingID);
                        // An empty stored colour keeps the current YTGSID, which is -1 on a fresh
                        // instance.
                        if (color.Length > 0)
                        {
                            this.YTGSID = Convert.ToInt32(color);
                        }
                        break;
                    }
                default:
                    {
                        // Any other type clears the custom text and leaves YTGSID unchanged.
                        this.CustomYT = "";
                        break;
                    }
            }
        }
        /// <summary>
        /// 保存该类的值到RPAppSetting
        /// </summary>
        internal virtual void SaveVoucherSetting()
        {
            // All three values are written whatever the type, so a GS user's stored custom text
            // and a Custom user's stored colour stay in the store as well.
            Raltetec.Tools.UtilityLib.ApplicationContext.AppSetting.SaveAppSetting(this.YTLX_SettingID, Convert.ToInt32(this.YTLY).ToString());
            Raltetec.Tools.UtilityLib.ApplicationContext.AppSetting.SaveAppSetting(this.CusotmYT_SettingID, this.CustomYT);
            Raltetec.Tools.UtilityLib.ApplicationContext.AppSetting.SaveAppSetting(this.YTGSID_SettingID, this.YTGSID.ToString());
        }

    }
}
