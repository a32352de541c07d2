/*
 * Base Windows form for report screens that hands back the base form's voucher lists and builds
 * its toolbar from the buttons the CA service allows. Subclasses supply their toolbar manager by
 * overriding UtmMain and then call LoadToolBarButtons. That method picks buttons by function ID,
 * or by menu ID when the function ID is -1. RPSelectSourceVoucherRootForm only adds its own
 * designer size and name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using LANDANEX.CA;
using LANDANEX.Framework.UI.BussinessBaseForm;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.Framework.DTO;
using System.Windows.Forms;
using LANDANEX.Framework.UI;

namespace LANDANEX.RP.UI.BasicForm
{
    /// <summary>
    /// 业务基本窗体
    /// </summary>
    public class RPRootForm : BaseForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Returns null unless a subclass overrides it, and that value is passed unchanged to
        /// DynamicAddTools.
        /// </summary>
        protected virtual UltraToolbarsManager UtmMain { get { return null; } }

        #region 构造方法

        public RPRootForm()
        {
            InitializeComponent();
        }
        #endregion


        /// <summary>
        /// 窗体获取子窗体中的新凭证数据
        /// </summary>
        public override List<VoucherDTO> GetNewVoucherDTO()
        {
            return base.ListNewVoucherDTO;
        }

        /// <summary>
        /// 窗体获取子窗体中的老凭证数据
        /// </summary>
        public override List<VoucherDTO> GetOldVoucherDTO()
        {
            return base.ListOldVoucherDTO;
        }


        /// <summary>
        /// 动态加载工具条
        /// </summary>
        protected void LoadToolBarButtons()
        {
            try
            {
                ICAService cs = CAServiceFactory.GetCAService();
                //判断ACFunctionID是否为-1，如果为-1则按菜单加载工具条，否则按功能加载工具条
                DataTable dbtab;
                // -1 selects menu lookup: with ACFunctionID -1 and MenuID 12, buttons are queried
                // for menu 12.
                if (ACFunctionID != -1)
                {
                    dbtab = cs.FindUseableButtonByACFuncID(ACFunctionID);
                }
                else
                {
                    dbtab = cs.FindUseableButtonByMenuID(MenuID);
                }
                DynamicAddTools(this.UtmMain, dbtab);
            }
            catch (Exception err)
            {
                // Errors are shown to the user and not rethrown, so the caller carries on after a
                // failed toolbar load.
                MessageBoxEx.ShowEx(err, Resource.ERROR_RP_10001);
            }
        }

        /// <summary>
        /// 对所使用的资源进行清理
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RPRootForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(752, 571);
            this.Name = "RPRootForm";
            this.Text = "　";
            this.ResumeLayout(false);

        }

        #endregion

    }
    /// <summary>
    /// Adds nothing beyond its own designer layout; toolbar and voucher behaviour are inherited
    /// from RPRootForm.
    /// </summary>
    internal class RPSelectSourceVoucherRootForm : RPRootForm
    {
        private IContainer components;

        public RPSelectSourceVoucherRootForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            base.ClientSize = new Size(717, 578);
            this.Name = "RPSelectSourceVoucherRootForm";
            this.ResumeLayout(false);
        }
    }
}
