/*
 * Subclass of DVSourceSumBaseUIC that passes every constructor argument to the base unchanged. Its
 * only addition is APPLID as the key field name of the source detail voucher.
 */
using System;
using System.Collections.Generic;

using LANDANEX.PT.UIControl;
using LANDANEX.RP.UI.DV.UIC.DVSourceSumUIC;
using LANDANEX.RP.BLL;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.Framework;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.RP.Model.DV;
using Raltetec.Tools.DAC;


namespace LANDANEX.RP.UI.DV.UIC.DVSourceSumUIC
{
    /// <summary>
    /// 国库集中支付 的 支付申请
    /// </summary>
    internal class DVZFSQSourceSumUIC : DVSourceSumBaseUIC
    {
        public DVZFSQSourceSumUIC(DVSelectSourceVoucherForm selectSourceVoucherForm, DVManageUIC dvManageUIC,
            string dataRight, List<int> preWFDescList, int sourceVoucherId, string billGenType)
            : base(selectSourceVoucherForm, dvManageUIC, dataRight, preWFDescList, sourceVoucherId, billGenType)
        {

        }

        internal override string GetDetailVoucherKeyFieldName()
        {
            try
            {
                // For this source type the detail key column name is fixed, not taken from
                // configuration.
                return "APPLID";
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }





    }
}
