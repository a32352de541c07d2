/*
 * On load the form calls LoadToolBarButtons, and it creates a ClearManageUIC bound to itself only
 * when Para1 equals "ClearManageUIC". Otherwise ClearManagerUIC stays null. UtmMain hands the
 * inherited form the designer-built toolbar manager.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinSchedule;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using System.Data.SqlTypes;

using LANDANEX.RP.UI.BasicForm;
using LANDANEX.RP.UI.Clear.UIC;
using LANDANEX.RP.UI.BasicUIC;

namespace LANDANEX.RP.UI.CLEAR.Forms
{
    public partial class ClearManageForm
     : LANDANEX.RP.UI.BasicForm.RPDetailRootForm
    {
        public ClearManageForm()
        {
            // InitializeComponent also wires the Load handler, so without this call
            // ClearManageForm_Load never runs.
            InitializeComponent();
        }

        internal LANDANEX.RP.UI.Clear.UIC.ClearManageUIC ClearManagerUIC
        {
            get { return clearManagerUIC; }
        }

        protected override UltraToolbarsManager UtmMain
        {
            get { return this.utmMain; }
        }

        private void ClearManageForm_Load(object sender, EventArgs e)
        {
            this.LoadToolBarButtons();

            // This is an exact, case-sensitive string comparison, so any other value, including
            // null, skips creating the UIC.
            if (this.Para1 == "ClearManageUIC")
            {
                clearManagerUIC = new ClearManageUIC(this);
            }

        }
    }
}
