/*
 * Adapts the workflow action UIC base to RP forms: the constructor hands the form and both spreads
 * to the base and also keeps the form typed as RPRootForm, so subclasses reach it through
 * BussnessForm without casting.
 */
using FarPoint.Win.Spread;
using LANDANEX.Framework.UI.BussinessBaseForm;
using System.Windows.Forms;
using LANDANEX.Framework;
using LANDANEX.PT.UIControl;

using LANDANEX.RP.UI.BasicForm;
using LANDANEX.PT.FpSpeadControl;

namespace LANDANEX.RP.UI.BasicUIC
{
    /// <summary>
    /// 工作流操作 UIC 基类
    /// </summary>
    public class RPWFActionBaseUIC : WFActionBaseUIC
    {
        private RPRootForm bussnessForm;              // 当前Form引用
        protected RPRootForm BussnessForm
        {
            get { return this.bussnessForm; }
        }

        public RPWFActionBaseUIC(RPRootForm bussnessForm,FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : base(bussnessForm, fpMainVoucher, fpDetailVoucher)
        {
            this.bussnessForm = bussnessForm;
        }
    }
}
