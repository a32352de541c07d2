/*
 * Runs a modal dialog in which the user picks how source vouchers are gathered and summed, then
 * hands the summed data back to the caller. SelectSourceVoucher stores the element data rights and
 * shows the dialog. The form's Load handler clears the grids and builds one radio option per Para2
 * entry plus a manual option, then checks the first one. That check creates or reuses a
 * PVSourceSumBaseUIC through reflection, and the toolbar delegates query, select-all and clear to
 * it. After OK passes validation and closes the dialog, SelectSourceVoucher asks that controller
 * to sum the data, while purpose settings and query templates are saved as the user edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

using LANDANEX.DC;
using LANDANEX.Framework;
using LANDANEX.PT.DC;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.RP.BLL.PV;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.RP.UI.PV.Forms;
using LANDANEX.RP.UI.DV.UIC;
using LANDANEX.RP.UI.PV.UIC.PVSourceSumUIC;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace LANDANEX.RP.UI.PV.UIC
{
    /// <summary>
    /// Passes the owner form, the dialog, the manage UIC's table alias and the two source grids to
    /// the base class, and keeps exactly one active sum controller plus a cache of earlier ones.
    /// </summary>
    class PVSelectSourceVoucherUIC : LANDANEX.RP.UI.BasicUIC.RPSelectSourceVoucherBaseUIC
    {
        #region Fields...

        private PVSelectSourceVoucherForm pvSelectSourceVoucherForm;
        private PVManageUIC pvManageUIC;
        private IPVManageService pvManageService;
        /// <summary>
        /// The sum controller for the currently checked source option; it is replaced on every
        /// option switch and must exist before the toolbar or SelectSourceVoucher use it, which the
        /// Load handler ensures by checking the first option.
        /// </summary>
        private PVSourceSumBaseUIC pvSourceSumBaseUIC;

        /// <summary>
        /// Keyed by controller type, option name, voucher define ID and generation type, so
        /// returning to an option reuses the controller built earlier instead of creating another
        /// by reflection.
        /// </summary>
        private Dictionary<string, PVSourceSumBaseUIC> pvSourceSumUICCache;
        /// <summary>
        /// Set by SelectSourceVoucher and handed to a controller's constructor only when that
        /// controller is first created; a cached controller is not given a newer dictionary.
        /// </summary>
        private Dictionary<string, string> mElementDataRight;

        #endregion

        #region Properties...

        public PVSelectSourceVoucherForm PVSelectSourceVoucherForm
        {
            get { return pvSelectSourceVoucherForm; }
        }

        private PVManageUIC PVManageUIC
        {
            get { return pvManageUIC; }
        }

        internal PVSourceSumBaseUIC PVSourceSumBaseUIC
        {
            get { return pvSourceSumBaseUIC; }
            set { pvSourceSumBaseUIC = value; }
        }

        private Dictionary<string, PVSourceSumBaseUIC> PVSourceSumUICCache
        {
            get { return pvSourceSumUICCache; }
            set { pvSourceSumUICCache = value; }
        }

        private Dictionary<string, string> ElementDataRight
        {
            get { return mElementDataRight; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The table alias and the service both come from the manage UIC, so it must be fully built
        /// before this dialog controller is constructed.
        /// </summary>
        internal PVSelectSourceVoucherUIC(PVManageForm ownerForm, PVSelectSourceVoucherForm selectSourceVoucherForm, PVManageUIC pvManageUIC)
            : base(ownerForm, selectSourceVoucherForm, pvManageUIC.TableAliaseName, selectSourceVoucherForm.grdSourceVoucherMain, selectSourceVoucherForm.grdSourceVoucherDetail)
        {
            this.pvSelectSourceVoucherForm = selectSourceVoucherForm;
            this.pvManageUIC = pvManageUIC;
            this.pvManageService = pvManageUIC.PVManageService;
            pvSourceSumUICCache = new Dictionary<string, PVSourceSumBaseUIC>();

            PVSelectSourceVoucherForm.Load += new EventHandler(selectSourceVoucherForm_Load);
            PVSelectSourceVoucherForm.utmToolBar.ToolClick += new ToolClickEventHandler(utmToolBar_ToolClick);
            FPDetailVoucher.EditModeOn += new EventHandler(FPDetailVoucher_EditModeOn);
            // Three radio buttons and the custom text share one handler that reads the current
            // control states rather than the sender, so the two CheckedChanged events raised by
            // one radio switch both store the same result.
            pvSelectSourceVoucherForm.optYTLY_XMMC.CheckedChanged += new EventHandler(YTLX_InfoChanged);
            pvSelectSourceVoucherForm.optYTLY_Custom.CheckedChanged += new EventHandler(YTLX_InfoChanged);
            pvSelectSourceVoucherForm.optYTLY_GS.CheckedChanged += new EventHandler(YTLX_InfoChanged);
            pvSelectSourceVoucherForm.txtYTLY_Custom.TextChanged += new EventHandler(YTLX_InfoChanged);
            pvSelectSourceVoucherForm.txtAbst.EditorButtonClick += new EditorButtonEventHandler(txtAbst_EditorButtonClick);
        }

        #endregion Constructor

        #region Methods...

        /// <summary>
        /// The three ref arguments are filled only when the dialog ends with OK; on any other
        /// result they come back exactly as passed in.
        /// </summary>
        public DialogResult SelectSourceVoucher(Dictionary<string, string> elementDataRight, ref DataTable sumData, ref string bussnessVoucherdetailDataSQL,
            ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            try
            {
                // Must be stored before ShowDialog, because the Load handler creates the first sum
                // controller and passes this dictionary to its constructor.
                this.mElementDataRight = elementDataRight;

                // Blocks until the toolbar handler sets the form's DialogResult and closes it.
                DialogResult result = PVSelectSourceVoucherForm.ShowDialog(this.OwnerForm);
                if (result == DialogResult.OK)
                {
                    //汇总各种来源
                    this.PVSourceSumBaseUIC.SumSourceVoucherData(ref sumData, ref bussnessVoucherdetailDataSQL, ref bussnessMainVoucherSumColumnInfos);
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion Methods...

        #region Event Handlers...

        private void selectSourceVoucherForm_Load(object sender, EventArgs e)
        {
            try
            {
                // ClearRange removes the values and setting the row count to zero removes the
                // rows, so no rows from an earlier showing remain in either grid.
                FPMainVoucher.ActiveSheet.ClearRange(0, 0, FPMainVoucher.ActiveSheet.RowCount, FPMainVoucher.ActiveSheet.ColumnCount, false);
                FPMainVoucher.ActiveSheet.Rows.Count = 0;
                FPDetailVoucher.ActiveSheet.ClearRange(0, 0, FPDetailVoucher.ActiveSheet.RowCount, FPDetailVoucher.ActiveSheet.ColumnCount, false);
                FPDetailVoucher.ActiveSheet.Rows.Count = 0;

                //加载来源汇总方式
                //加载来源明细汇总
                PVSelectSourceVoucherForm.SumDetailCheckbox.AutoSize = true;
                PVSelectSourceVoucherForm.SumDetailCheckbox.Name = "chkSumDetail";
                PVSelectSourceVoucherForm.SumDetailCheckbox.Size = new System.Drawing.Size(72, 16);
                PVSelectSourceVoucherForm.SumDetailCheckbox.TabIndex = 0;
                PVSelectSourceVoucherForm.SumDetailCheckbox.Text = "来源明细";
                PVSelectSourceVoucherForm.toolTip.SetToolTip(PVSelectSourceVoucherForm.SumDetailCheckbox, "按来源单的明细记录汇总，一条明细记录生成一张凭证");
                PVSelectSourceVoucherForm.SumDetailCheckbox.UseVisualStyleBackColor = true;
                // The handler is attached before Checked is set to false, but setting false on an
                // unchecked box raises no event, so the other grouping checkboxes are not touched
                // here.
                PVSelectSourceVoucherForm.SumDetailCheckbox.CheckedChanged += new System.EventHandler(chkSumDetail_CheckedChanged);
                PVSelectSourceVoucherForm.SumDetailCheckbox.Checked = false;

                // Builds the source options and checks the first, which raises
                // SumSourceTypeChanged and creates the controller before the user can reach any
                // toolbar button.
                this.SetSumSourceTypeOptionalControl();
                //在窗体加载时导入用户之前选择的汇总条件
                this.LoadPVVoucherSetting();
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg(LANDANEX.RP.UI.Resource.ERROR_PV_61007, ex);
            }
        }

        /// <summary>
        /// Raised both for the button that loses its check and for the one that gains it; only the
        /// newly checked button does any work.
        /// </summary>
        private void SumSourceTypeChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton radioButton = (RadioButton)sender;
                if (radioButton.Checked)
                {
                    #region 根据选择的汇总类型，创建具体的汇总控制器
                    if (this.PVSourceSumBaseUIC != null)
                    {
                        // The previous controller is told to end its UI first, since every
                        // controller drives the same dialog controls.
                        this.PVSourceSumBaseUIC.EndUI();
                    }

                    WFDescToVoucherDesc wfDescToVoucherDesc = null;
                    string sourceSumUIC = "";
                    int voucherDefineID = -1;
                    List<int> preWfList = null;
                    string billGenType = "";
                    // The manual option is found by the name given to it in
                    // SetSumSourceTypeOptionalControl; its Tag is an empty string, so it cannot go
                    // through the cast in the other branch.
                    if (radioButton.Name == "optMenual")
                    {
                        // Manual mode uses a fixed controller type with no voucher define (-1), no
                        // pre-flow list and generation type "0".
                        sourceSumUIC = "LANDANEX.RP.UI.PV.UIC.PVSourceSumUIC.PVMenualSourceSumUIC";
                        voucherDefineID = -1;
                        preWfList = null;
                        billGenType = "0";

                        //启用、禁用和保存、导入模板按钮
                        this.PVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["SaveTemplate"].SharedProps.Enabled = true;
                        this.PVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["LoadTemplate"].SharedProps.Enabled = true;
                    }
                    else
                    {
                        // Configured options carry the WFDescToVoucherDesc parsed from Para2,
                        // which supplies the controller type name and its constructor arguments.
                        wfDescToVoucherDesc = (WFDescToVoucherDesc)radioButton.Tag;
                        sourceSumUIC = wfDescToVoucherDesc.SourceSumUIC; //UIC的位置
                        voucherDefineID = wfDescToVoucherDesc.VoucherDefine.VoucherID; //所选凭证类型
                        preWfList = wfDescToVoucherDesc.PreWFDescList; //前流程
                        billGenType = wfDescToVoucherDesc.BillGenType;

                        //启用、禁用和保存、导入模板按钮
                        this.PVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["SaveTemplate"].SharedProps.Enabled = false;
                        this.PVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["LoadTemplate"].SharedProps.Enabled = false;
                    }

                    //创建一个汇总控制器，并且定望向这个汇总控制器
                    string cacheKey = string.Format("{0}|{1}|{2}|{3}", sourceSumUIC, radioButton.Name, voucherDefineID, billGenType);
                    if (!PVSourceSumUICCache.ContainsKey(cacheKey))
                    {
                        // Type.GetType with a namespace-qualified name without an assembly
                        // resolves only types in the calling assembly or mscorlib; the type needs
                        // a public constructor taking these six arguments in this order and must
                        // derive from PVSourceSumBaseUIC, or the cast below throws.
                        object createObj = Assembly.GetAssembly(Type.GetType(sourceSumUIC)).CreateInstance(sourceSumUIC, true,
    BindingFlags.Instance | BindingFlags.Public, null, new object[]
                                                { this.PVSelectSourceVoucherForm, this.PVManageUIC, this.ElementDataRight, preWfList, voucherDefineID, billGenType }, null, null);

                        this.PVSourceSumUICCache.Add(cacheKey, (PVSourceSumBaseUIC)createObj);
                        this.PVSourceSumBaseUIC = (PVSourceSumBaseUIC)createObj;
                    }
                    else
                    {
                        this.PVSourceSumBaseUIC = this.PVSourceSumUICCache[cacheKey];
                    }
                    #endregion

                    //根据汇总类型初始化UI
                    this.PVSourceSumBaseUIC.InitializeUI();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every action except OK, Cancel and AdjustAccount is delegated to the active sum
        /// controller, and any exception is shown as an error message rather than propagated.
        /// </summary>
        private void utmToolBar_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                switch (e.Tool.Key)
                {
                    case "Query":
                        this.PVSourceSumBaseUIC.QuerySourceVoucher(); //执行查询
                        break;
                    case "OK":
                        //先验证有无可用于汇总的数据
                        if (!this.PVSourceSumBaseUIC.ValidateHaveSumData())
                        {
                            this.ShowExclamationMsg("没有要汇总的数据！");
                            return;
                        }

                        //验证凭证摘要是否已经指定
                        if (this.PVSelectSourceVoucherForm.optYTLY_GS.Checked)
                        {
                            // A formula purpose needs both the formula ID in the Tag and non-blank
                            // text; LoadPVVoucherSetting and YTLX_InfoChanged clear both when no
                            // formula applies.
                            if (this.PVSelectSourceVoucherForm.txtAbst.Tag == null || this.PVSelectSourceVoucherForm.txtAbst.Text.Trim().Length == 0)
                            {
                                this.ShowExclamationMsg("未指定用途公式！");
                                return;
                            }
                        }

                        // Ending with OK makes ShowDialog in SelectSourceVoucher return and
                        // triggers the summing there.
                        this.PVSelectSourceVoucherForm.DialogResult = DialogResult.OK;
                        this.PVSelectSourceVoucherForm.Close();
                        break;
                    case "Cancel":
                        this.PVSelectSourceVoucherForm.DialogResult = DialogResult.Cancel;
                        this.PVSelectSourceVoucherForm.Close();
                        break;
                    case "btnSelAll":
                        this.PVSourceSumBaseUIC.FPMainVoucher_SelectAll(); //全选
                        break;
                    case "btnClearAll":
                        this.PVSourceSumBaseUIC.FPMainVoucher_ClearAll(); //清空
                        break;
                    case "AdjustAccount":
                        // Shown modally over the selection dialog, so the user returns to the same
                        // selection afterwards.
                        new AdjustUnitAccount().ShowDialog(this.PVSelectSourceVoucherForm);
                        break;
                    case "SaveTemplate":
                        this.SaveNewTemplate();
                        break;
                    case "LoadTemplate":
                        //载入模板信息
                        ImportTemplateInfo();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg(LANDANEX.RP.UI.Resource.ERROR_PV_61008, ex);
            }
        }

        /// <summary>
        /// Matching the tooltip, detail-level summing turns off every other grouping element; the
        /// sender is skipped, and every other control in the panel is cast to CheckBox.
        /// </summary>
        private void chkSumDetail_CheckedChanged(object sender, EventArgs e)
        {
            if (PVSelectSourceVoucherForm.SumDetailCheckbox.Checked)
            {
                foreach (Control panelControl in PVSelectSourceVoucherForm.pnlSumElement.Controls)
                {
                    if (!panelControl.Equals(sender))
                    {
                        ((CheckBox)panelControl).Checked = false;
                        ((CheckBox)panelControl).Enabled = false;
                    }
                }
            }
            else
            {
                // Unchecking restores the normal state, which in this branch also needs each other
                // control's Tag to be a ColumnInfo.
                foreach (Control panelControl in PVSelectSourceVoucherForm.pnlSumElement.Controls)
                {
                    if (!panelControl.Equals(sender))
                    {

                        #region 收款账户一定会是汇总的条件之一
                        // The receiving account is kept checked and locked, so it remains a
                        // grouping condition.
                        if (((ColumnInfo)panelControl.Tag).DicColumn.ColumnCode == "RECIACCOUNT")
                        {
                            ((CheckBox)panelControl).Checked = true;
                            ((CheckBox)panelControl).Enabled = false;
                        }
                        else
                        {
                            ((CheckBox)panelControl).Checked = false;
                            ((CheckBox)panelControl).Enabled = true;
                        }
                        #endregion
                    }
                }
            }
        }

        private void FPDetailVoucher_EditModeOn(object sender, EventArgs e)
        {
            try
            {
                // Row 0 of the column header holds the column's ColumnInfo; columns without one
                // are not editable through this path.
                if (FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, FPDetailVoucher.ActiveSheet.ActiveColumnIndex].Tag == null)
                {
                    return;
                }

                ColumnInfo ci = (ColumnInfo)FPDetailVoucher.ActiveSheet.ColumnHeader.Cells[0, FPDetailVoucher.ActiveSheet.ActiveColumnIndex].Tag;
                // The code is upper-cased first, so "reciname" and "RECINAME" both select the
                // receiving-account editor in the active controller.
                if (ci.VmDetailCfg.FColCode.ToUpper() == "RECINAME" || ci.VmDetailCfg.FColCode.ToUpper() == "RECIACCOUNT")
                {
                    this.PVSourceSumBaseUIC.EditReciAccount();
                }
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg("修改收款账户时出现错误！", ex);
            }
        }

        /// <summary>
        /// Maps the checked purpose radio to a YTLY mode and saves the setting after every change,
        /// even when no radio is checked.
        /// </summary>
        private void YTLX_InfoChanged(object sender, EventArgs e)
        {
            if (this.PVSelectSourceVoucherForm.optYTLY_XMMC.Checked)
            {
                this.PVManageUIC.PVVoucherSetting.YTLY = YTLY.XMMC;
                this.PVManageUIC.PVVoucherSetting.CustomYT = "";
                // Leaving formula mode clears the formula box, so an old formula ID is not carried
                // into a later OK check.
                PVSelectSourceVoucherForm.txtAbst.Tag = null;
                PVSelectSourceVoucherForm.txtAbst.Text = "";
            }
            else if (this.PVSelectSourceVoucherForm.optYTLY_Custom.Checked)
            {
                this.PVManageUIC.PVVoucherSetting.YTLY = YTLY.Custom;
                this.PVManageUIC.PVVoucherSetting.CustomYT = this.PVSelectSourceVoucherForm.txtYTLY_Custom.Text;
                PVSelectSourceVoucherForm.txtAbst.Tag = null;
                PVSelectSourceVoucherForm.txtAbst.Text = "";
            }
            else if (this.PVSelectSourceVoucherForm.optYTLY_GS.Checked)
            {
                this.PVManageUIC.PVVoucherSetting.YTLY = YTLY.GS;
                this.PVManageUIC.PVVoucherSetting.CustomYT = "";
                // Clearing the custom text raises TextChanged, which re-enters this handler while
                // GS is still checked.
                this.PVSelectSourceVoucherForm.txtYTLY_Custom.Text = "";
                if (((PVSelectSourceVoucherForm.txtAbst.Tag == null) || (PVSelectSourceVoucherForm.txtAbst.Text.Trim().Length == 0)))
                {
                    // The formula picker is offered only when the ACCTABST element has at least
                    // one item.
                    if (this.DCService.GetElementItemsByCode("ACCTABST").Count > 0)
                    {
                        this.SelectYTGS();
                        if (PVSelectSourceVoucherForm.txtAbst.Tag != null)
                        {
                            // The Tag holds the element item ID that SelectYTGS wrote; it stays
                            // null if nothing was picked.
                            this.PVManageUIC.PVVoucherSetting.YTGSID = Convert.ToInt32(PVSelectSourceVoucherForm.txtAbst.Tag);
                        }
                    }
                }
            }
            // Runs on every call whichever branch was taken, so each edit to the purpose controls
            // is stored at once.
            this.PVManageUIC.PVVoucherSetting.SaveVoucherSetting();
        }

        private void txtAbst_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            // If the picker returns nothing, the Tag keeps its earlier value and the stored YTGSID
            // is not changed.
            this.SelectYTGS();
            if (PVSelectSourceVoucherForm.txtAbst.Tag != null)
            {
                this.PVManageUIC.PVVoucherSetting.YTGSID = Convert.ToInt32(PVSelectSourceVoucherForm.txtAbst.Tag);
            }
        }
     
        #endregion

        #region 载入配置文件
        //设置来源单的汇总模式可用的控制
        private void SetSumSourceTypeOptionalControl()
        {
            // Parses Para2 into one WFDescToVoucherDesc per non-empty entry, validating each part,
            // then rebuilds the source radio buttons from them and selects the first.
            try
            {
                #region 得到当前用户该业务单据的可用汇总模式

                // Para2设置格式 : 前流程标识1_前流程标识2*单据定义ID*生成类型*汇总模式UIC*类型名称@...
                string[] sourceSumTypes = this.PVManageUIC.pvManageForm.Para2.Split('@');
                int preWfClassID = -1;
                int billClassID = -1;
                WFDescToVoucherDesc wordFlowToVoucherInfo = null;
                List<WFDescToVoucherDesc> wordFlowToVoucherInfos = new List<WFDescToVoucherDesc>();

                List<int> preWfList = new List<int>();

                // These are the pre-flow IDs defined for the business voucher; every pre-flow ID
                // in Para2 must be among them, or configuration loading stops with an exception.
                for (int i = 0; i < this.PreWFDesc.Count; i++)
                {
                    preWfList.Add(this.PreWFDesc[i].PreWFDescID.Value);
                }


                for (int i = 0; i < sourceSumTypes.Length; i++)
                {
                    if (sourceSumTypes[i].Length != 0)
                    {
                        wordFlowToVoucherInfo = new WFDescToVoucherDesc();
                        string[] splitSumType = sourceSumTypes[i].Split('*');
                        string[] splitPreWf = splitSumType[0].Split('_');

                        #region 前置环节及校验
                        if (splitPreWf.Length == 0)
                        {
                            throw new Exception("系统配置错误：前流程与来源单据关系 中的 流程定义 没有找到！");
                        }

                        for (int j = 0; j < splitPreWf.Length; j++)
                        {
                            // With "3_5" the IDs 3 and 5 are checked in turn; a non-numeric or
                            // empty segment makes Convert.ToInt32 throw.
                            preWfClassID = Convert.ToInt32(splitPreWf[j]);
                            if (preWfList.Contains(preWfClassID))
                            {
                                wordFlowToVoucherInfo.PreWFDescList.Add(preWfClassID);
                            }
                            else
                            {
                                throw new Exception("系统配置错误：前流程与来源单据关系 中的 前流程，没有包含在业务单据的 前流程定义 中！");
                            }
                        }
                        #endregion

                        billClassID = Convert.ToInt32(splitSumType[1]);

                        if (splitSumType[4].Length > 0)
                        {
                            wordFlowToVoucherInfo.TypeName = splitSumType[4];
                        }
                        else
                        {
                            throw new Exception("系统配置错误：前流程与来源单据关系 中的 类型名称 没有找到！");
                        }

                        #region 取得单据定义
                        // The voucher define is looked up by the second part; a missing define
                        // aborts the whole load rather than skipping the entry.
                        wordFlowToVoucherInfo.VoucherDefine = this.VMService.GetSingleVoucherDefineByID(billClassID);
                        if (wordFlowToVoucherInfo.VoucherDefine == null)
                        {
                            throw new Exception("系统配置错误：前流程与来源单据关系 中的 单据定义 没有找到！");
                        }
                        #endregion

                        //取得单到凭证的生成类型
                        wordFlowToVoucherInfo.BillGenType = splitSumType[2];

                        //取得汇总控制器
                        wordFlowToVoucherInfo.SourceSumUIC = splitSumType[3];
                        if (string.IsNullOrEmpty(wordFlowToVoucherInfo.SourceSumUIC))
                        {
                            throw new Exception("系统配置错误：前流程与来源单据关系 中的 来源单据汇总控制器 的定义没有找到！");
                        }
                        wordFlowToVoucherInfos.Add(wordFlowToVoucherInfo);
                    }
                }
           
                #endregion

                RadioButton currOption = null;
                RadioButton preOption = null;

                // Options are rebuilt from scratch on each load, so buttons from an earlier
                // showing are removed first.
                PVSelectSourceVoucherForm.pnlSumSourceType.Controls.Clear(); //清除上次设置
                // Buttons sit in one row at y = 5, the first at x = 20 and each next one 10 pixels
                // past the previous right edge; a first button 60 wide puts the second at x = 90.
                for (int i = 0; i < wordFlowToVoucherInfos.Count; i++)
                {
                    #region .创建对应选项
                    currOption = new RadioButton();
                    currOption.Tag = wordFlowToVoucherInfos[i];
                    currOption.AutoSize = true;
                    currOption.Text = wordFlowToVoucherInfos[i].TypeName;
                    // Names run opt0, opt1 and so on by position, and this name is part of the
                    // controller cache key.
                    currOption.Name = string.Format("opt{0}", i);
                    if (i == 0)
                    {
                        currOption.Location = new System.Drawing.Point(20, 5);
                    }
                    else
                    {
                        currOption.Location = new System.Drawing.Point(preOption.Left + preOption.Size.Width + 10, 5);
                    }
                    currOption.TabIndex = i;
                    currOption.UseVisualStyleBackColor = true;
                    currOption.Checked = false;
                    currOption.Enabled = true;
                    currOption.CheckedChanged += new EventHandler(SumSourceTypeChanged);

                    this.PVSelectSourceVoucherForm.pnlSumSourceType.Controls.Add(currOption);
                    preOption = currOption;
                    #endregion
                }

                #region //创建手工输入的选项
                // The manual option is appended after the configured ones, with TabIndex equal to
                // their count, and starts at x = 20 when Para2 yields none.
                currOption = new RadioButton();
                currOption.Tag = "";
                currOption.AutoSize = true;
                currOption.Text = "手工输入";
                currOption.Name = "optMenual";
                if (preOption == null)
                {
                    currOption.Location = new System.Drawing.Point(20, 5);
                }
                else
                {
                    currOption.Location = new System.Drawing.Point(preOption.Left + preOption.Size.Width + 10, 5);
                }
                currOption.TabIndex = wordFlowToVoucherInfos.Count;
                currOption.UseVisualStyleBackColor = true;
                currOption.Checked = false;
                currOption.Enabled = true;
                currOption.CheckedChanged += new EventHandler(SumSourceTypeChanged);

                this.PVSelectSourceVoucherForm.pnlSumSourceType.Controls.Add(currOption);
                #endregion 创建手工输入的选项

                //默认选择第一个
                ((RadioButton)PVSelectSourceVoucherForm.pnlSumSourceType.Controls[0]).Checked = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 载入模板设置
        /// <summary>
        /// 保存用户的条件模板
        /// </summary>
        private void SaveNewTemplate()
        {
            // Nothing is saved unless the name dialog returns OK and passes CheckValid; templates
            // are saved as type 0, the same type the loader opens.
            RPTemplate newTemplate = new RPTemplate();
            string msg = "";
            if (newTemplate.ShowDialog() == DialogResult.OK && newTemplate.CheckValid())
            {
                //获取当前参数设置界面值
                byte[] TEMPLATECONTENT = GetTemplateContentBytes();

                RPTemplateDTO templateDTO = new RPTemplateDTO();
                templateDTO.TEMPLATENAME = newTemplate.txtName.Text;
                templateDTO.TEMPLATETYPE = 0;
                templateDTO.ISPUBLIC = newTemplate.comIspublic.Text;
                templateDTO.CREATEUSER = ApplicationContext.BusinessParameters.UserID;
                templateDTO.TEMPLATECONTENT = TEMPLATECONTENT;

                // A positive ID means this user already has a type 0 template with that name;
                // overwriting replaces only its content, not its public flag.
                int templateID = pvManageService.CheckUserRepeatTemplate(0, newTemplate.txtName.Text, ApplicationContext.BusinessParameters.UserID);
                //新建模板时发现重复，覆盖之
                if (templateID > 0)
                {
                    if (MessageBox.Show("当前用户已建立此模板，是否覆盖？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        if (pvManageService.UpdateTemplateContent(templateID, TEMPLATECONTENT, ref msg))
                        {
                            MessageBox.Show("更新模板内容成功", "提示");
                        }
                        else
                        {
                            MessageBox.Show(msg, "错误提示");
                        }
                    }
                }
                else//新模板
                {
                    if (pvManageService.CreateTemplate(templateDTO, ref msg))
                    {
                        MessageBox.Show("保存模板成功！", "提示");
                    }
                    else
                    {
                        MessageBox.Show(msg, "错误提示");
                    }
                }
            }
        }
        /// <summary>
        /// 将用户设置的查询条件转换成二进制流
        /// </summary>
        /// <returns></returns>
        private byte[] GetTemplateContentBytes()
        {
            // Collects the filled condition cells of the group grid into a serialized list, keyed
            // by field code, so a template can be restored by field name.
            string dataValue;
            ColumnInfo dataColumnInfo = null;

            List<RPSelectSourceCellData> cellDataList = new List<RPSelectSourceCellData>();
            // 一列为一组 
            for (int i = 0; i < PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount; i++)
            {
                // Each group uses two columns: column j*2 holds the field label with its
                // ColumnInfo and column j*2+1 holds the value; with GroupCount 2 a row reads
                // columns 0 and 1, then 2 and 3.
                for (int j = 0; j < PVSourceSumBaseUIC.GroupCount; j++)
                {
                    dataValue = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j * 2 + 1].Text;
                    dataColumnInfo = (ColumnInfo)PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j * 2].Tag;

                    RPSelectSourceCellData cellData = new RPSelectSourceCellData();
                    cellData.FieldText = dataValue;
                    cellData.FieldTag = PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[i, j * 2 + 1].Tag;
                    if (dataColumnInfo == null)
                    {
                        // Stops scanning the rest of the current row at the first label without a
                        // ColumnInfo, then continues with the next row.
                        break;
                    }
                    cellData.Fieldname = dataColumnInfo.DicColumn.ColumnCode;
                    cellDataList.Add(cellData);
                }
            }

            MemoryStream MemoryStreamObject = new MemoryStream();//创建内存流   
            BinaryFormatter SerializeObject = new BinaryFormatter();//创建序列化对象   
            // The loader reads this stream back as the same List<RPSelectSourceCellData> type.
            SerializeObject.Serialize(MemoryStreamObject, cellDataList);//序列化对象   
            byte[] b = MemoryStreamObject.ToArray();
            MemoryStreamObject.Close();

            return b;
        }

        private void ImportTemplateInfo()
        {
            RPTemplateMaintain temlateMaintain = new RPTemplateMaintain(this.PVManageUIC, 0);
            if (temlateMaintain.ShowDialog() == DialogResult.OK)
            {
                //取得活动数据的TemplateID
                int index = temlateMaintain.grdTemplate.ActiveSheet.ActiveRowIndex;
                // Column 3 of the active row in the template maintenance grid holds the template
                // ID.
                int TemplateID = Convert.ToInt32(temlateMaintain.grdTemplate.ActiveSheet.Cells[index, 3].Text);
                RPTemplateDTO templateDTO = pvManageService.GetTemplateInfo(TemplateID);

                MemoryStream ms = new MemoryStream(templateDTO.TEMPLATECONTENT);
                BinaryFormatter bFormatter = new BinaryFormatter();
                // The deserializer uses RPSelectSourceCellDataBinder, and the result is cast back
                // to the list type written by GetTemplateContentBytes.
                bFormatter.Binder = new RPSelectSourceCellDataBinder();
                List<RPSelectSourceCellData> cellDataList = (List<RPSelectSourceCellData>)bFormatter.Deserialize(ms);
                ms.Close();

                int vRowNo, vColNo;
                foreach (RPSelectSourceCellData cellData in cellDataList)
                {
                    // Each saved value is placed at the cell that GetFieldVColNo finds for its
                    // field code, not at a stored row and column.
                    PVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(PVSelectSourceVoucherForm.groupVoucherDataGrid, cellData.Fieldname, PVSourceSumBaseUIC.GroupCount, out vRowNo, out vColNo);
                    PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[vRowNo, vColNo].Text = cellData.FieldText;
                    PVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[vRowNo, vColNo].Tag = cellData.FieldTag;
                }
            }
        }
        #endregion

        #region 用途设置
        /// <summary>
        /// 加载凭证设置
        /// </summary>
        private void LoadPVVoucherSetting()
        {
            // Restores the saved purpose mode into the controls; each radio check raises
            // YTLX_InfoChanged, which saves the setting again.
            switch (this.PVManageUIC.PVVoucherSetting.YTLY)
            {
                case YTLY.XMMC:
                    PVSelectSourceVoucherForm.txtYTLY_Custom.Text = "";
                    PVSelectSourceVoucherForm.optYTLY_XMMC.Checked = true;
                    break;

                case YTLY.Custom:
                    // The text is set before the radio is checked, so the handler raised by the
                    // check reads the restored custom text rather than an empty box.
                    PVSelectSourceVoucherForm.txtYTLY_Custom.Text = this.PVManageUIC.PVVoucherSetting.CustomYT;
                    PVSelectSourceVoucherForm.optYTLY_Custom.Checked = true;
                    break;

                case YTLY.GS:
                    ElementItem ytgsItem = this.DCService.GetSingleElementItem("ACCTABST", this.PVManageUIC.PVVoucherSetting.YTGSID);
                    // An ID of -1 or an empty name means the stored formula ID no longer resolves,
                    // so the box is cleared and OK will ask for a formula.
                    if (ytgsItem.ElementItemID == -1 || ytgsItem.ElemnetItemName == null || ytgsItem.ElemnetItemName.Length == 0)
                    {
                        PVSelectSourceVoucherForm.txtAbst.Text = "";
                        PVSelectSourceVoucherForm.txtAbst.Tag = null;
                    }
                    else
                    {
                        PVSelectSourceVoucherForm.txtAbst.Text = ytgsItem.ElemnetItemName;
                        // The box is filled before the GS radio is checked, so the handler raised
                        // by the check sees a formula and does not open the picker.
                        PVSelectSourceVoucherForm.txtAbst.Tag = this.PVManageUIC.PVVoucherSetting.YTGSID;
                    }
                    PVSelectSourceVoucherForm.optYTLY_GS.Checked = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 选择用途公式
        /// </summary>
        private void SelectYTGS()
        {
            ElementItem ytgsItem = new ElementItem();
            // The picker is limited to the current account; a null ElementItemCode means nothing
            // was chosen, and the box keeps its current text and Tag.
            ytgsItem = PTElement.GetSingleElementItemByForm("ACCTABST", -1, -1, ApplicationContext.BusinessParameters.AcctID);
            if (ytgsItem.ElementItemCode != null)
            {
                PVSelectSourceVoucherForm.txtAbst.Tag = ytgsItem.ElementItemID;
                PVSelectSourceVoucherForm.txtAbst.Text = ytgsItem.ElemnetItemName;
            }
        }
        #endregion
    }
}
