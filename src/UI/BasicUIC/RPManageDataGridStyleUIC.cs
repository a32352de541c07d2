/*
 * Defines a spread-grid style class that only adds behaviour on top of FpSpreadStyle. When given a
 * second grid, it puts that grid's active sheet into row selection mode.
 */
namespace LANDANEX.RP.UI.BasicUIC
{
    using FarPoint.Win.Spread;
    using FarPoint.Win.Spread.CellType;
    using LANDANEX.DC;
    using LANDANEX.Framework;
    using LANDANEX.PT.FpSpeadControl;
    using System.Windows.Forms;
    using Raltetec.Tools.UtilityLib;

    internal class RPManageDataGridStyleUIC : FpSpreadStyle
    {
        public RPManageDataGridStyleUIC(FpSpread fs1, FpSpread fs2, TableLayoutPanel tp, int tid1, int vid1, int mid) : base(fs1, fs2, tp, tid1, vid1, mid)
        {
            // The second grid is optional. A null fs2 simply skips the row-mode switch.
            if (fs2 != null)
            {
                fs2.ActiveSheet.OperationMode = OperationMode.RowMode;
            }
        }

        public RPManageDataGridStyleUIC(int tid1, int tid2, int vid1, int vid2, int mid) : base(tid1, tid2, vid1, vid2, mid)
        {
        }
    }
}
