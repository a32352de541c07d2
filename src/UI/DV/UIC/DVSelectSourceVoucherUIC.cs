/*
 * Runs the modal dialog that picks source vouchers and sums them into a DV voucher. The
 * constructor wires up the form's events. It then reads the owner form's Para2 setting and builds
 * one radio button per voucher definition, plus a manual-entry button. Checking a button creates a
 * DVSourceSumBaseUIC subclass by reflection, or reuses one from a cache keyed by type name and
 * voucher define id, and that controller becomes the one that toolbar actions go to.
 * SelectSourceVoucher shows the dialog and, on OK, has the active controller fill the caller's ref
 * outputs. The YTLY option controls write straight back to the DVManageUIC's DVVoucherSetting and
 * save it on every change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using LANDANEX.RP.UI.BasicForm;
using LANDANEX.RP.UI.DV.UIC;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.RP.Model.DV;
using LANDANEX.RP.BLL.DV;
using LANDANEX.RP.BLL.PV;
using LANDANEX.DC;
using LANDANEX.PT;
using LANDANEX.PT.FpSpeadControl;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using LANDANEX.RP.UI.DV.UIC.DVSourceSumUIC;

namespace LANDANEX.RP.UI.DV.UIC
{
    /// <summary>
    /// Dialog controller. It holds one active summing controller at a time and routes the dialog's
    /// toolbar, option and template actions to it or to the shared voucher setting.
    /// </summary>
    internal class DVSelectSourceVoucherUIC : RPSelectSourceVoucherBaseUIC
    {
        #region Private Fields

        private DVSelectSourceVoucherForm dvSelectSourceVoucherForm;

        #region 服务类

        /// <summary>
        /// Owner controller. Its DVVoucherSetting, RPDataGridStyleUIC and form parameters are read
        /// and written throughout this class.
        /// </summary>
        private DVManageUIC dvManageUIC;

        /// <summary>
        /// Taken from dvManageUIC in the constructor and used only for the template create, update
        /// and lookup calls.
        /// </summary>
        private IDVManageService dvManageService;

        #endregion 服务类

        /// <summary>
        /// Controller for the currently checked source-type button. It is null until the first
        /// button is checked, and that already happens inside the constructor.
        /// </summary>
        private DVSourceSumBaseUIC dvSourceSumBaseUIC;

        /// <summary>
        /// Key is "typeName|voucherDefineId". Controllers get DataRight when they are constructed,
        /// so the cache is cleared whenever DataRight changes.
        /// </summary>
        private Dictionary<string, DVSourceSumBaseUIC> dvSourceSumUICCache;

        #endregion Private Fields

        #region Public Properties

        public DVSelectSourceVoucherForm DVSelectSourceVoucherForm
        {
            get { return dvSelectSourceVoucherForm; }
        }

        private DVManageUIC DVManageUIC
        {
            get { return dvManageUIC; }
        }

        internal DVSourceSumBaseUIC DVSourceSumBaseUIC
        {
            get { return dvSourceSumBaseUIC; }
            set { dvSourceSumBaseUIC = value; }
        }

        private Dictionary<string, DVSourceSumBaseUIC> DVSourceSumUICCache
        {
            get { return dvSourceSumUICCache; }
            set { dvSourceSumUICCache = value; }
        }

        #endregion Public Properties

        #region Constructors

		/// <summary>
		/// Order matters: the cache must exist before SetSumSourceTypeOptionalControl runs, because
		/// checking the first button there immediately calls SumSourceTypeChanged, which reads and
		/// fills the cache.
		/// </summary>
		internal DVSelectSourceVoucherUIC(DVManageForm ownerForm, DVSelectSourceVoucherForm selectSourceVoucherForm, DVManageUIC dvManageUIC)
            : base(ownerForm, selectSourceVoucherForm, dvManageUIC.TableAliaseName, selectSourceVoucherForm.grdSourceVoucherMain, selectSourceVoucherForm.grdSourceVoucherDetail)
        {
            this.dvSelectSourceVoucherForm = selectSourceVoucherForm;
            this.dvManageUIC = dvManageUIC;
            this.dvManageService = dvManageUIC.DVManageService;

            this.dvSourceSumUICCache = new Dictionary<string, DVSourceSumBaseUIC>();

            this.DVSelectSourceVoucherForm.Load += new System.EventHandler(selectSourceVoucherForm_Load);

            this.DVSelectSourceVoucherForm.utmToolBar.ToolClick += new ToolClickEventHandler(utmToolBar_ToolClick);

            // All five inputs share one handler. The custom text box raises it on every keystroke,
            // so the setting is saved once per character typed.
            this.DVSelectSourceVoucherForm.optYTLY_XMMC.CheckedChanged += new EventHandler(YTLX_InfoChanged);
            this.DVSelectSourceVoucherForm.optYTLY_YT.CheckedChanged += new EventHandler(YTLX_InfoChanged);
            this.DVSelectSourceVoucherForm.optYTLY_Custom.CheckedChanged += new EventHandler(YTLX_InfoChanged);
            this.DVSelectSourceVoucherForm.txtYTLY_Custom.TextChanged += new EventHandler(YTLX_InfoChanged);
            this.DVSelectSourceVoucherForm.optYTLY_GS.CheckedChanged += new EventHandler(YTLX_InfoChanged);

            this.DVSelectSourceVoucherForm.txtAbst.EditorButtonClick += new EditorButtonEventHandler(txtAbst_EditorButtonClick);

            // Builds the source-type buttons and checks the first one, so an active
            // DVSourceSumBaseUIC exists before the dialog is first shown.
            SetSumSourceTypeOptionalControl();
        }

        #endregion Constructors

        #region Private/Internal Methods

        /// <summary>
        /// Returns the dialog result. The ref arguments are changed only when the result is OK, in
        /// which case the active controller writes the summed rows, the detail SQL and the column
        /// infos into them.
        /// </summary>
        public DialogResult SelectSourceVoucher(string dataRight, ref DataTable sumData, ref string bussnessVoucherdetailDataSQL, ref SortedList<string, ColumnInfo> bussnessMainVoucherSumColumnInfos)
        {
            try
            {
                // object.Equals treats two nulls as equal, so passing null again when DataRight is
                // already null does not reset anything.
                bool dataRightChanged = !object.Equals(DataRight, dataRight);
                DataRight = dataRight;

                if (dataRightChanged)
                {
                    DVSourceSumUICCache.Clear();
                    // Re-raises the change for the checked button. The old controller gets EndUI,
                    // and because the cache was just cleared, a new controller is built with the
                    // new DataRight.
                    foreach (Control ctrl in this.DVSelectSourceVoucherForm.pnlSumSourceType.Controls)
                    {
                        RadioButton checkedButton = ctrl as RadioButton;
                        if (checkedButton != null && checkedButton.Checked)
                        {
                            SumSourceTypeChanged(checkedButton, EventArgs.Empty);
                        }
                    }
                }

                List<int> preWFDescIdList = new List<int>();

                // Blocks until a toolbar action sets DialogResult and closes the form, or until
                // the user closes it.
                DialogResult result = DVSelectSourceVoucherForm.ShowDialog(OwnerForm);

                if (result == DialogResult.OK)
                {
                    // Uses whichever controller belongs to the button that was checked when OK was
                    // pressed.
                    DVSourceSumBaseUIC.SumSourceVoucherData(ref sumData, ref bussnessVoucherdetailDataSQL, ref bussnessMainVoucherSumColumnInfos);
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Empties both voucher grids, clearing the cells and then setting the row count to zero,
        /// and then restores the saved YTLY choice into the option controls. Failures are shown as
        /// a message and do not propagate.
        /// </summary>
        private void selectSourceVoucherForm_Load(object sender, EventArgs e)
        {
            try
            {
                FPMainVoucher.ActiveSheet.ClearRange(0, 0, FPMainVoucher.ActiveSheet.RowCount, FPMainVoucher.ActiveSheet.ColumnCount, false);
                FPMainVoucher.ActiveSheet.Rows.Count = 0;
                FPDetailVoucher.ActiveSheet.ClearRange(0, 0, FPDetailVoucher.ActiveSheet.RowCount, FPDetailVoucher.ActiveSheet.ColumnCount, false);
                FPDetailVoucher.ActiveSheet.Rows.Count = 0;
                // Checking an option here raises YTLX_InfoChanged, so restoring the setting also
                // writes it back and saves it.
                LoadPVVoucherSetting();
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg(Resource.ERROR_PV_61007, ex);
            }
        }

        /// <summary>
        /// Handles CheckedChanged for every generated button, and the constructor and
        /// SelectSourceVoucher also call it directly. Only the button that became checked acts. It
        /// ends the previous controller's UI, works out the controller type, voucher define id,
        /// pre-workflow ids and bill generation type, then gets or creates the controller and
        /// initializes its UI.
        /// </summary>
        private void SumSourceTypeChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton rdobtn = (RadioButton)sender;

                // The event raised when a button loses its check is ignored, so one switch does
                // the work only once.
                if (rdobtn.Checked)
                {
                    // Null only on the very first selection.
                    if (DVSourceSumBaseUIC != null)
                    {
                        DVSourceSumBaseUIC.EndUI();
                    }

                    string ucbasedName = "";
                    int voucherDefineId = -1;
                    List<int> preWFDescIdList = null;
                    string billGenType = "";

                    // The manual button is recognised by its control name, because its Tag is an
                    // empty string and not a WFDescToVoucherDesc. Only manual mode enables the
                    // template tools.
                    if (rdobtn.Name == "optMenual")
                    {
                        ucbasedName = "LANDANEX.RP.UI.DV.UIC.DVSourceSumUIC.DVMenualSourceSumUIC";
                        voucherDefineId = -1;
                        preWFDescIdList = null;
                        billGenType = "0";

                        DVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["SaveTemplate"].SharedProps.Enabled = true;
                        DVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["LoadTemplate"].SharedProps.Enabled = true;
                    }
                    else
                    {
                        // Tag was set to the parsed Para2 entry in
                        // SetSumSourceTypeOptionalControl.
                        WFDescToVoucherDesc wfDescToVD = (WFDescToVoucherDesc)rdobtn.Tag;

                        ucbasedName = wfDescToVD.SourceSumUIC;
                        voucherDefineId = wfDescToVD.VoucherDefine.VoucherID;
                        preWFDescIdList = wfDescToVD.PreWFDescList;
                        billGenType = wfDescToVD.BillGenType;

                        DVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["SaveTemplate"].SharedProps.Enabled = false;
                        DVSelectSourceVoucherForm.utmToolBar.Toolbars[0].Tools["LoadTemplate"].SharedProps.Enabled = false;
                    }

                    // For example, the manual button gives
                    // "LANDANEX.RP.UI.DV.UIC.DVSourceSumUIC.DVMenualSourceSumUIC|-1".
                    string cacheKey = ucbasedName + "|" + voucherDefineId;

                    if (!DVSourceSumUICCache.ContainsKey(cacheKey))
                    {
                        // Type.GetType with a name that is not assembly-qualified only searches
                        // the calling assembly and mscorlib. If the type is not found it returns
                        // null, and GetAssembly then throws.
                        Assembly asm = Assembly.GetAssembly(Type.GetType(ucbasedName));
                        // Case-insensitive lookup of a public instance constructor that takes
                        // these six arguments in this order.
                        object obj = asm.CreateInstance(
                            ucbasedName,
                            true,
                            BindingFlags.Instance | BindingFlags.Public,
                            null,
                            new object[] { DVSelectSourceVoucherForm, DVManageUIC, DataRight, preWFDescIdList, voucherDefineId, billGenType },
                            null,
                            new object[] { });

                        // The cached instance keeps its state, so going back to a button later
                        // reuses the same controller.
                        DVSourceSumUICCache.Add(cacheKey, (DVSourceSumBaseUIC)obj);

                        DVSourceSumBaseUIC = (DVSourceSumBaseUIC)obj;
                    }
                    else
                    {
                        DVSourceSumBaseUIC = DVSourceSumUICCache[cacheKey];
                    }
                    // Runs on both the new and the cached path, so a reused controller rebuilds
                    // its UI each time it is selected.
                    DVSourceSumBaseUIC.InitializeUI();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Toolbar Functionality

        /// <summary>
        /// Most keys go to the active controller. Any exception is shown with ERROR_PV_61008 and
        /// does not propagate.
        /// </summary>
        private void utmToolBar_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                switch (e.Tool.Key)
                {
                    #region 查询

                    case "Query":
                        DVSourceSumBaseUIC.QuerySourceVoucher();
                        break;

                    #endregion 查询

                    #region 确定

                    // The dialog closes with OK only after both checks pass: there must be data to
                    // sum, and the controller's own validation must succeed. Only then does
                    // SelectSourceVoucher run the summation.
                    case "OK":
                        if (!DVSourceSumBaseUIC.ValidateHaveSumData())
                        {
                            this.ShowExclamationMsg("没有要汇总的数据！");
                            return;
                        }

                        if (!DVSourceSumBaseUIC.UnitFuncValidate())
                        {
                            return;
                        }

                        this.DVSelectSourceVoucherForm.DialogResult = DialogResult.OK;

                        this.DVSelectSourceVoucherForm.Close();
                        break;

                    #endregion 确定

                    #region 取消

                    case "Cancel":
                        this.DVSelectSourceVoucherForm.DialogResult = DialogResult.Cancel;
                        this.DVSelectSourceVoucherForm.Close();
                        break;

                    #endregion 取消

                    #region 全部选择

                    case "btnSelAll":
                        DVSourceSumBaseUIC.FPMainVoucher_SelectAll();
                        break;

                    #endregion 全部选择

                    #region 清除选择

                    case "btnClearAll":
                        DVSourceSumBaseUIC.FPMainVoucher_ClearAll();
                        break;

                    #endregion 清除选择

                    #region 保存模板

                    // Reachable only in manual mode, since SumSourceTypeChanged disables both
                    // template tools for the other source types.
                    case "SaveTemplate":
                        SaveNewTemplate();
                        break;

                    #endregion 保存模板

                    #region 调用模板

                    case "LoadTemplate":
                        ImportTemplateInfo();
                        break;

                        #endregion 调用模板
                }
            }
            catch (Exception ex)
            {
                this.ShowErrorMsg(Resource.ERROR_PV_61008, ex);
            }
        }

        #endregion Toolbar Functionality

        /// <summary>
        /// 用途方式发生改变触发
        /// </summary>
        private void YTLX_InfoChanged(object sender, EventArgs e)
        {
            // The first checked option wins. XMMC and YT clear the custom text and the selected
            // abstract. Custom copies the text box into CustomYT. GS clears the custom text and,
            // if no abstract is selected yet, opens the picker. The handler also runs when an
            // option becomes unchecked, and it saves every time.
            if (this.DVSelectSourceVoucherForm.optYTLY_XMMC.Checked)
            {
                this.DVManageUIC.DVVoucherSetting.YTLY = YTLY.XMMC;
                this.DVManageUIC.DVVoucherSetting.CustomYT = "";
                this.DVSelectSourceVoucherForm.txtAbst.Tag = null;
                this.DVSelectSourceVoucherForm.txtAbst.Text = "";
            }
            else if (this.DVSelectSourceVoucherForm.optYTLY_YT.Checked)
            {
                this.DVManageUIC.DVVoucherSetting.YTLY = YTLY.YT;
                this.DVManageUIC.DVVoucherSetting.CustomYT = "";
                this.DVSelectSourceVoucherForm.txtAbst.Tag = null;
                this.DVSelectSourceVoucherForm.txtAbst.Text = "";
            }
            else if (this.DVSelectSourceVoucherForm.optYTLY_Custom.Checked)
            {
                this.DVManageUIC.DVVoucherSetting.YTLY = YTLY.Custom;
                this.DVManageUIC.DVVoucherSetting.CustomYT = this.DVSelectSourceVoucherForm.txtYTLY_Custom.Text;
                this.DVSelectSourceVoucherForm.txtAbst.Tag = null;
                this.DVSelectSourceVoucherForm.txtAbst.Text = "";
            }
            else if (this.DVSelectSourceVoucherForm.optYTLY_GS.Checked)
            {
                this.DVManageUIC.DVVoucherSetting.YTLY = YTLY.GS;
                this.DVManageUIC.DVVoucherSetting.CustomYT = "";
                // Clearing a non-empty custom text raises TextChanged, which re-enters this
                // handler before this call continues.
                this.DVSelectSourceVoucherForm.txtYTLY_Custom.Text = "";
                // An abstract that is already chosen, with both a Tag and text, is kept, and the
                // picker is not opened.
                if (this.DVSelectSourceVoucherForm.txtAbst.Tag == null || this.DVSelectSourceVoucherForm.txtAbst.Text.Trim().Length == 0)
                {
                    SelectYTGS();
                    if (this.DVSelectSourceVoucherForm.txtAbst.Tag != null)
                    {
                        // Tag holds the ElementItemID that SelectYTGS stored.
                        this.DVManageUIC.DVVoucherSetting.YTGSID = Convert.ToInt32(this.DVSelectSourceVoucherForm.txtAbst.Tag);
                    }
                }
            }
            
            this.DVManageUIC.DVVoucherSetting.SaveVoucherSetting();
        }

        /// <summary>
        /// Always opens the picker. It only updates the in-memory setting; SaveVoucherSetting is
        /// called from YTLX_InfoChanged.
        /// </summary>
        private void txtAbst_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            SelectYTGS();
            if (this.DVSelectSourceVoucherForm.txtAbst.Tag != null)
            {
                this.DVManageUIC.DVVoucherSetting.YTGSID = Convert.ToInt32(this.DVSelectSourceVoucherForm.txtAbst.Tag);
            }
        }

        /// <summary>
        /// Parses Para2 into groups separated by '@'. Each group has '*' fields: pre-workflow ids
        /// joined by '_', voucher define id, bill generation type, controller type name and button
        /// text. For example "12_13*101*1*Ns.SomeSumUIC*Label" gives pre ids 12 and 13 and voucher
        /// define 101. It then lays out one radio button per run of entries with the same voucher
        /// define, adds the manual button last and checks the first button. Exceptions are rethrown
        /// to the constructor.
        /// </summary>
        private void SetSumSourceTypeOptionalControl()
        {
            try
            {
                string sumSourceType = this.DVManageUIC.dvManageForm.Para2;

                // Splitting an empty string yields one empty element, so an empty Para2 counts as
                // one group.
                string[] sumSourceTypeGroup = sumSourceType.Split('@');

                // The count is taken from the raw split, so empty groups count toward the match
                // even though the loop below skips them.
                if (PreWFDesc.Count != sumSourceTypeGroup.Length)
                {
                    throw new Exception("系统配置(Para2)错误：前流程定义的个数 不等于 前流程与来源单据关系 的个数！");
                }

                int iPreWFID = -1;
                int iVoucherDefineID = -1;

                WFDescToVoucherDesc wfhvType;

                List<WFDescToVoucherDesc> listWFhvType = new List<WFDescToVoucherDesc>();

                List<int> listPreWFID = new List<int>();

                for (int i = 0; i < PreWFDesc.Count; i++)
                {
                    listPreWFID.Add(PreWFDesc[i].PreWFDescID.Value);
                }

                for (int i = 0; i < sumSourceTypeGroup.Length; i++)
                {
                    if (sumSourceTypeGroup[i].Length == 0)
                    {
                        continue;
                    }
                    wfhvType = new WFDescToVoucherDesc();

                    string[] groupInfo = sumSourceTypeGroup[i].Split('*');

                    string[] preIDGroup = groupInfo[0].Split('_');

                    if (preIDGroup.Length == 0)
                    {
                        throw new Exception("系统配置错误：前流程与来源单据关系 中的 流程定义 没有找到！");
                    }
                    for (int j = 0; j < preIDGroup.Length; j++)
                    {
                        // Each id must parse as an integer and must appear among the business
                        // voucher's PreWFDesc ids; otherwise an exception is thrown.
                        iPreWFID = Convert.ToInt32(preIDGroup[j]);
                        if (listPreWFID.Contains(iPreWFID))
                        {
                            wfhvType.PreWFDescList.Add(iPreWFID);
                        }
                        else
                        {
                            throw new Exception("系统配置错误：前流程与来源单据关系 中的 前流程，没有包含在业务单据的 前流程定义 中！");
                        }
                    }

                    iVoucherDefineID = Convert.ToInt32(groupInfo[1]);

                    // Each group needs at least five fields. With fewer, groupInfo[4] throws
                    // IndexOutOfRangeException.
                    if (groupInfo[4].Length > 0)
                    {
                        wfhvType.TypeName = groupInfo[4];
                    }
                    else
                    {
                        throw new Exception("系统配置错误：前流程与来源单据关系 中的 类型名称 没有找到！");
                    }

                    // The voucher define must exist; otherwise an exception is thrown.
                    wfhvType.VoucherDefine = this.VMService.GetSingleVoucherDefineByID(iVoucherDefineID);
                    if (wfhvType.VoucherDefine == null)
                    {
                        throw new Exception("系统配置(Para2)错误：前流程与来源单据关系 中的单据定义无法找到！");
                    }

                    wfhvType.BillGenType = groupInfo[2];
                    wfhvType.SourceSumUIC = groupInfo[3];
                    if (string.IsNullOrEmpty(wfhvType.SourceSumUIC))
                    {
                        throw new Exception("系统配置(Para2)错误：前流程与来源单据关系 中的来源单据汇总控制器的定义无法找到！");
                    }

                    listWFhvType.Add(wfhvType);
                }

                RadioButton newrdoButton = null;
                RadioButton rdoButton       = null;

                this.DVSelectSourceVoucherForm.pnlSumSourceType.Controls.Clear();

                int tempVoucherDefineID = 0;

                // Only neighbouring entries with the same VoucherID are merged, and the first
                // entry of the run becomes the button's Tag. For ids 101, 101, 102 this gives two
                // buttons; for 101, 102, 101 it gives three. tempVoucherDefineID starts at 0, so
                // the first entry gets a button unless its id is 0.
                for (int i = 0; i < listWFhvType.Count; i++)
                {
                    if (listWFhvType[i].VoucherDefine.VoucherID != tempVoucherDefineID)
                    {
                        newrdoButton = new RadioButton();
                        newrdoButton.Tag = listWFhvType[i];
                        newrdoButton.AutoSize = true;
                        newrdoButton.Text = listWFhvType[i].TypeName;
                        // SumSourceTypeChanged treats any button named optMenual as manual, so a
                        // TypeName of "Menual" would take the manual branch.
                        newrdoButton.Name = string.Format("opt{0}", listWFhvType[i].TypeName);
                        if (i == 0)
                        {
                            newrdoButton.Location = new System.Drawing.Point(20, 5);
                        }
                        else
                        {
                            // Buttons sit in one row at y=5, each placed 10 pixels after the right
                            // edge of the previous button; AutoSize sets the widths.
                            newrdoButton.Location = new System.Drawing.Point(rdoButton.Left + rdoButton.Size.Width + 10, 5);
                        }
                        newrdoButton.TabIndex = i;
                        newrdoButton.UseVisualStyleBackColor = true;
                        newrdoButton.Checked = false;
                        newrdoButton.Enabled = true;
                        newrdoButton.CheckedChanged += new EventHandler(SumSourceTypeChanged);

                        this.DVSelectSourceVoucherForm.pnlSumSourceType.Controls.Add(newrdoButton);

                        rdoButton = newrdoButton;
                    }
                    tempVoucherDefineID = listWFhvType[i].VoucherDefine.VoucherID;
                }

                // The manual-entry button comes last, with TabIndex equal to the number of parsed
                // entries. After it is added, the first button in the panel is checked, which
                // builds and initializes the first controller.
                newrdoButton = new RadioButton();
                newrdoButton.Tag = "";
                newrdoButton.AutoSize = true;
                newrdoButton.Text = "手工输入";
                newrdoButton.Name = "optMenual";
                newrdoButton.Location = new System.Drawing.Point(rdoButton.Left + rdoButton.Size.Width + 10, 5);
                newrdoButton.TabIndex = listWFhvType.Count;
                newrdoButton.UseVisualStyleBackColor = true;
                newrdoButton.Checked = false;
                newrdoButton.Enabled = true;
                newrdoButton.CheckedChanged += new EventHandler(SumSourceTypeChanged);

                this.DVSelectSourceVoucherForm.pnlSumSourceType.Controls.Add(newrdoButton);

                ((RadioButton)this.DVSelectSourceVoucherForm.pnlSumSourceType.Controls[0]).Checked = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 单据模板处理

        /// <summary>
        /// Saves the group grid as template type 1 for the current user. If this user already has a
        /// template with the same name, only its content is replaced, and only after the user
        /// confirms. Otherwise a new template row is created. Service failures are shown with the
        /// message the service returns.
        /// </summary>
        private void SaveNewTemplate()
        {
            RPTemplate template = new RPTemplate();
            string message = "";

            if (template.ShowDialog() == DialogResult.OK)
            {
                if (template.CheckValid())
                {
                    // The content is serialized before the duplicate check, so the same bytes are
                    // used for either update or create.
                    byte[] templateContent = GetTemplateContentBytes();

                    RPTemplateDTO rtDTO = new RPTemplateDTO();
                    rtDTO.TEMPLATENAME = template.txtName.Text;
                    rtDTO.TEMPLATETYPE = 1;
                    rtDTO.ISPUBLIC = template.comIspublic.Text;
                    rtDTO.CREATEUSER = LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID;
                    rtDTO.TEMPLATECONTENT = templateContent;
                    int templateId = dvManageService.CheckUserRepeatTemplate(1, template.txtName.Text, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID);
                    if (templateId > 0)
                    {
                        if (MessageBox.Show("当前用户已建立此模板，是否覆盖？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            if (dvManageService.UpdateTemplateContent(templateId, templateContent, ref message))
                            {
                                MessageBox.Show("更新模板内容成功", "提示");
                            }
                            else
                            {
                                MessageBox.Show(message, "错误提示");
                            }
                        }
                    }
                    else
                    {
                        if (dvManageService.CreateTemplate(rtDTO, ref message))
                        {
                            MessageBox.Show("保存模板成功！", "提示");
                        }
                        else
                        {
                            MessageBox.Show(message, "错误提示");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The group grid stores each group as a column pair: column 2i holds a ColumnInfo in its
        /// Tag, and column 2i+1 holds the value's text and tag. With GroupCount 3, the pairs are
        /// columns (0,1), (2,3) and (4,5). Each filled pair becomes one RPSelectSourceCellData,
        /// keyed by the column code, and the list is binary-serialized into the returned byte
        /// array.
        /// </summary>
        private byte[] GetTemplateContentBytes()
        {
            string strTemp;
            ColumnInfo vColInfo = null;

            List<RPSelectSourceCellData> listDatas = new List<RPSelectSourceCellData>();

            for (int j = 0; j < this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.RowCount; j++)
            {
                for (int i = 0; i < DVSourceSumBaseUIC.GroupCount; i++)
                {
                    strTemp = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[j, i * 2 + 1].Text;
                    vColInfo = (ColumnInfo)this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[j, i * 2].Tag;

                    RPSelectSourceCellData vCellData = new RPSelectSourceCellData();
                    vCellData.FieldText = strTemp;
                    vCellData.FieldTag = this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[j, i * 2 + 1].Tag;
                    // A pair with no ColumnInfo ends that row. Later pairs in the same row are
                    // skipped, and the next row is still read.
                    if (vColInfo == null)
                    {
                        break;
                    }
                    else
                    {
                        vCellData.Fieldname = vColInfo.DicColumn.ColumnCode;
                    }
                    listDatas.Add(vCellData);
                }
            }

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            bf.Serialize(ms, listDatas);
            byte[] byteContent = ms.ToArray();
            ms.Close();

            return byteContent;
        }

        /// <summary>
        /// Opens the type-1 template list. On OK it loads the chosen template, deserializes its
        /// cell list and writes each cell's text and tag back into the group grid at the row and
        /// column that GetFieldVColNo finds for the stored field name.
        /// </summary>
        private void ImportTemplateInfo()
        {
            RPTemplateMaintain template = new RPTemplateMaintain(this.DVManageUIC, 1);
            if (template.ShowDialog() == DialogResult.OK)
            {
                int iCurrRowIndex = template.grdTemplate.ActiveSheet.ActiveRowIndex;

                // Column 3 of the template list holds the template id.
                int templateID = Convert.ToInt32(template.grdTemplate.ActiveSheet.Cells[iCurrRowIndex, 3].Text);  //RPTemplateID

                RPTemplateDTO rtDTO = dvManageService.GetTemplateInfo(templateID);

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Types in the stored bytes are resolved through RPSelectSourceCellDataBinder
                // during deserialization.
                bf.Binder = new RPSelectSourceCellDataBinder();
                System.IO.MemoryStream ms = new System.IO.MemoryStream(rtDTO.TEMPLATECONTENT);
                List<RPSelectSourceCellData> listDatas = (List<RPSelectSourceCellData>)bf.Deserialize(ms);
                ms.Close();

                int iRow = 0, iColumn = 0;

                foreach (RPSelectSourceCellData vCellData in listDatas)
                {
                    // The same GroupCount column-pair layout used when saving is passed in to
                    // locate the field.
                    this.DVManageUIC.RPDataGridStyleUIC.GetFieldVColNo(this.DVSelectSourceVoucherForm.groupVoucherDataGrid, vCellData.Fieldname, DVSourceSumBaseUIC.GroupCount, out iRow, out iColumn);
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[iRow, iColumn].Text = vCellData.FieldText;
                    this.DVSelectSourceVoucherForm.groupVoucherDataGrid.ActiveSheet.Cells[iRow, iColumn].Tag = vCellData.FieldTag;
                }
            }
        }
        #endregion 单据模板处理

        /// <summary>
        /// 加载缺省用途方式设置
        /// </summary>
        private void LoadPVVoucherSetting()
        {
            // Each case checks its option, which raises YTLX_InfoChanged, saves the setting and
            // may change it. For Custom, CustomYT is read into a local first, because checking the
            // option copies the still-old text box into CustomYT; setting the text afterwards puts
            // the saved value back. For GS, txtAbst is filled before the option is checked, so the
            // handler sees a Tag and does not open the picker.
            switch (this.DVManageUIC.DVVoucherSetting.YTLY)
            {
                case YTLY.XMMC:
                    this.DVSelectSourceVoucherForm.optYTLY_XMMC.Checked = true;
                    this.DVSelectSourceVoucherForm.txtYTLY_Custom.Text = "";
                    break;
                case YTLY.YT:
                    this.DVSelectSourceVoucherForm.optYTLY_YT.Checked = true;
                    this.DVSelectSourceVoucherForm.txtYTLY_Custom.Text = "";
                    break;
                case YTLY.Custom:
                    string customYT = this.DVManageUIC.DVVoucherSetting.CustomYT;
                    this.DVSelectSourceVoucherForm.optYTLY_Custom.Checked = true;
                    this.DVSelectSourceVoucherForm.txtYTLY_Custom.Text = customYT;
                    break;
                case YTLY.GS:
                    ElementItem item = this.DCService.GetSingleElementItem("ACCTABST", this.DVManageUIC.DVVoucherSetting.YTGSID);
                    // An element id of 0 or -1, or an empty name, counts as no saved abstract, and
                    // the field is left empty.
                    if (item.ElementItemID == 0 || item.ElementItemID == -1 || string.IsNullOrEmpty(item.ElemnetItemName))
                    {
                        this.DVSelectSourceVoucherForm.txtAbst.Text = "";
                        this.DVSelectSourceVoucherForm.txtAbst.Tag = null;
                    }
                    else
                    {
                        this.DVSelectSourceVoucherForm.txtAbst.Text = item.ElemnetItemName;
                        this.DVSelectSourceVoucherForm.txtAbst.Tag = this.DVManageUIC.DVVoucherSetting.YTGSID;
                    }
                    this.DVSelectSourceVoucherForm.optYTLY_GS.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Opens the element picker for "ACCTABST" in the current account. A null ElementItemCode
        /// means nothing was chosen, and then txtAbst keeps its previous Tag and text.
        /// </summary>
        private void SelectYTGS()
        {
            ElementItem item = new ElementItem();

            item = LANDANEX.PT.DC.PTElement.GetSingleElementItemByForm("ACCTABST", -1, -1, LANDANEX.Framework.ApplicationContext.BusinessParameters.AcctID);

            if (item.ElementItemCode != null)
            {
                this.DVSelectSourceVoucherForm.txtAbst.Tag = item.ElementItemID;
                this.DVSelectSourceVoucherForm.txtAbst.Text = item.ElemnetItemName;
            }
        }

        #endregion Private/Internal Methods
    }
}
