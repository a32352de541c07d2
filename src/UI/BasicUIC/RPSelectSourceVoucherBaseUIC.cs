/*
 * Base controller for choosing source vouchers: it keeps the owning form, the selection form and a
 * table alias name, and passes the selection form and two spread grids to RPBaseUIC. At
 * construction it takes the menu ID from the owning form and loads the predecessor workflow
 * descriptions for that menu through WFService. Subclasses reach this state through the protected
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.RP.BLL.PV;
using FarPoint.Win.Spread;
using LANDANEX.RP.UI.DV.UIC;
using LANDANEX.WF.Model;
using LANDANEX.RP.BLL.DV;
using LANDANEX.RP.Model.DV;
using LANDANEX.RP.Model;
using LANDANEX.PT;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.RP.UI.DV.UIC.DVSourceSumUIC;

namespace LANDANEX.RP.UI.BasicUIC
{
    internal class RPSelectSourceVoucherBaseUIC : RPBaseUIC
    {
        #region Private Fields

        private RPRootForm ownerForm;
        private RPSelectSourceVoucherRootForm rpSelectSourceVoucherForm;

        private int menuId;
        private string tableAliaseName;
        private string dataRight;

        /// <summary>
        /// Filled once in the constructor, and subclasses may replace it through PreWFDesc.
        /// </summary>
        private List<WFPre> preWFDesc;

        #endregion Private Fields

        #region Protected Properties

        protected RPRootForm OwnerForm
        {
            get { return ownerForm; }
        }

        private RPSelectSourceVoucherRootForm RPSelectSourceVoucherForm
        {
            get { return rpSelectSourceVoucherForm; }
        }

        protected int MenuId
        {
            get { return menuId; }
        }

        protected List<WFPre> PreWFDesc
        {
            get { return preWFDesc; }
            set { preWFDesc = value; }
        }

        protected string DataRight
        {
            get { return dataRight; }
            set { dataRight = value; }
        }

        #endregion Protected Properties

        #region Internal Properties

        /// <summary>
        /// Fixed at 3 for every instance, whatever the forms or grids hold.
        /// </summary>
        public int GroupCount
        {
            get { return 3; }
        }

        #endregion Internal Properties

        #region Contructors

        /// <summary>
        /// The base class gets the selection form, not the owning form, so the owning form is
        /// reachable only through OwnerForm.
        /// </summary>
        internal RPSelectSourceVoucherBaseUIC(RPRootForm ownerForm, RPSelectSourceVoucherRootForm rpSelectVoucherForm, string tableAliaseName, FpSpread fpMainVoucher, FpSpread fpDetailVoucher)
            : base(rpSelectVoucherForm, fpMainVoucher, fpDetailVoucher)
        {
            try
            {
                this.ownerForm = ownerForm;
                this.rpSelectSourceVoucherForm = rpSelectVoucherForm;

                this.tableAliaseName = tableAliaseName;

                // The menu ID has to be set before the workflow lookup, which reads it through
                // MenuId.
                menuId = ownerForm.MenuID;
                // Two-step lookup: first the workflow description tied to the menu, then its
                // predecessor descriptions.
                preWFDesc = WFService.FindPreWFDesc(WFService.FindWFDescByMenu(MenuId));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion Contructors

        #region Protected Delegates

        /// <summary>
        /// Callback signature that takes a cell's text along with an accompanying tag object.
        /// </summary>
        protected delegate void SetCellText(string text, object tag);

        #endregion Protected Delegates
    }
}
