/*
 * Specializes the shared source-voucher selection form by setting its MainBillTypeID to the
 * constant 525 in the constructor.
 */
using System.Windows.Forms;

namespace LANDANEX.RP.UI.Clear.Forms
{
    internal partial class ClearSelectSourceVoucherForm : LANDANEX.RP.UI.BasicForm.RPSelectSourceVoucherRootForm
    {
        public const int sourceVoucherId = 525;

        public ClearSelectSourceVoucherForm()
        {
            InitializeComponent();


            this.MainBillTypeID = sourceVoucherId;
        }
    }
}
