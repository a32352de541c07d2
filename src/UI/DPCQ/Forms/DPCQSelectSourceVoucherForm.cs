/*
 * A voucher-selection dialog built on RPSelectSourceVoucherRootForm whose constructor lays out the
 * designer controls, then gives the base form a fixed bill type ID.
 */
using Infragistics.Win.UltraWinStatusBar;
using LANDANEX.RP.UI.BasicForm;
using Infragistics.Win.UltraWinToolbars;

namespace LANDANEX.RP.UI.DPCQ.Forms
{
    /// <summary>
    /// 清算额度凭证选择源凭证form
    /// </summary>
    internal partial class DPCQSelectSourceVoucherForm : RPSelectSourceVoucherRootForm
    {
        /// <summary>
        /// 源凭证  单据类型ID
        /// </summary>
        public const int DPCQSourceVoucherId = 525;

        

        #region 构造函数及初始化
        /// <summary>
        /// 初始化构造函数
        /// </summary>
        public DPCQSelectSourceVoucherForm()
        {
            // Builds the toolbar, both grids and four filter radio buttons, with rdall checked by
            // default.
            InitializeComponent();
            this.MainBillTypeID = DPCQSourceVoucherId;
        }

        #endregion
    }
}
