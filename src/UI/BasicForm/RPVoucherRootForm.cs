/*
 * Parameterless constructor that builds the designer layout of the voucher form.
 */
using System.Windows.Forms;

namespace LANDANEX.RP.UI.BasicForm
{
    public partial class RPVoucherRootForm : LANDANEX.RP.UI.BasicForm.RPRootForm
    {
        public RPVoucherRootForm()
        {
            InitializeComponent();
        }
    }
}
