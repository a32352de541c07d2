/*
 * Declares the event-handler signatures used while printing vouchers, each taking an argument
 * object plus the VoucherPrint that raises it, and the internal YTLY enum.
 */
using System.Data;
using HongXin.TMS.DevLibrary;

namespace LANDANEX.RP.UI.BasicUIC
{
    #region 材料管理打印
    public delegate void SetSpecialValuesEventHandle(SetSpecialValuesArgs e, VoucherPrint vp);
    public delegate void VoucherAfterPrintEventHandle(AfterPrintArgs e, VoucherPrint vp);
    public delegate void VoucherAfterPrintOnePageEventHandle(AfterPrintOnePageArgs e, VoucherPrint vp);
    public delegate void VoucherBeforePrintEventHandle(BeforePrintArgs e, VoucherPrint vp);
    /// <summary>
    /// Only this handler also receives a cached DataTable of print data.
    /// </summary>
    public delegate void VoucherBeforePrintOnePageEventHandle(BeforePrintOnePageArgs e, VoucherPrint vp, DataTable cachedPrintData);
    public delegate void VoucherPrintErrorEventHandle(PrintErrorArgs e, VoucherPrint vp);
    #endregion

    internal enum YTLY
    {
        XMMC = 0,
        YT = 1,
        Custom = 2,
        GS = 3
    }
}
