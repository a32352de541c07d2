/*
 * Lists the templates of one template type in a five-column grid and lets the user pick, rename or
 * delete one. The constructor stores the UIC and the type, and the Load event then fills the grid
 * through the UIC's service: name, public flag, creator name, plus hidden template id and creator
 * id. The toolbar and double-click handlers route to Import, Modify, Delete or close. Modify and
 * Delete act only when the hidden creator id equals the current user's id. After the service call
 * they reload the grid, sharing the CurRow index between Modify and RefreshData.
 */
#region 引用
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using LANDANEX.Framework;
using Raltetec.Tools.UtilityLib;
using Raltetec.Tools.DAC;
#endregion

namespace LANDANEX.RP.UI.BasicForm
{
    /// <summary>
    ///  窗体名称:RPTemplateMaintain
    ///  功能说明:模板维护界面
    /// </summary>
    public partial class RPTemplateMaintain : LANDANEX.RP.UI.BasicForm.RPRootForm
    {
        /// <summary>
        /// InitializeComponent runs first so the grid exists; the UIC and type are stored before
        /// the Load event, because LoadAllTemplate reads both.
        /// </summary>
        public RPTemplateMaintain(LANDANEX.RP.UI.BasicUIC.RPManageBaseUIC rpmanageUIC,int rptemplatetype)
        {
            InitializeComponent();
            RPManageUIC = rpmanageUIC;
            RPTemplateType = rptemplatetype;
        }

        #region 属性
        private LANDANEX.RP.UI.BasicUIC.RPManageBaseUIC m_rpManageUIC;
        public LANDANEX.RP.UI.BasicUIC.RPManageBaseUIC RPManageUIC
        {
            get { return m_rpManageUIC; }
            set { m_rpManageUIC = value; }
        }

        private int m_rpTemplateType;
        public int RPTemplateType
        {
            get { return m_rpTemplateType; }
            set { m_rpTemplateType = value; }
        }
        #endregion

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RPTemplateMaintain_Load(object sender, EventArgs e)
        {
            LoadAllTemplate();
        }

        /// <summary>
        /// 工具栏点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void utmToolBar_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Keys match the tool keys set in the designer, including the lower-case "close"; any
            // other key falls through and does nothing.
            switch (e.Tool.Key)
            {
                case "Import":
                    // Import is refused on an empty grid; otherwise setting DialogResult to OK
                    // ends a modal showing of this form with the active row left as the selection.
                    if (grdTemplate.ActiveSheet.RowCount <= 0)
                    {
                        MessageBoxEx.Show(this, "无模板数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    this.DialogResult = DialogResult.OK;
                    break;
                case "Modify":
                    Modify();
                    break;
                case "Delete":
                    Delete();
                    break;
                case "close":
                    this.Close();
                    break;
            }
        }


        /// <summary>
        /// 单元格双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdTemplate_CellDoubleClick(object sender, FarPoint.Win.Spread.CellClickEventArgs e)
        {
            // Double-click does the same as Import, but guards on the active row index rather than
            // the row count.
            if (grdTemplate.ActiveSheet.ActiveRowIndex < 0)
            {
                MessageBoxEx.Show(this, "请选择模板！","提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 加载模板
        /// </summary>
        private void LoadAllTemplate()
        {
            try
            {
                List<LANDANEX.RP.UI.BasicUIC.RPTemplateDTO> templatelist = new List<LANDANEX.RP.UI.BasicUIC.RPTemplateDTO>();
                // The service result replaces the empty list created just above.
                templatelist = RPManageUIC.RPmanageService.QueryAllTemplate(RPTemplateType);
                int i = 0;
                // RowCount is sized to the list before the cells are written, so an empty list
                // leaves zero rows and the active-row step below is skipped.
                grdTemplate.ActiveSheet.RowCount = templatelist.Count;
                foreach (LANDANEX.RP.UI.BasicUIC.RPTemplateDTO templateentity in templatelist)
                {
                    // Example: a template with CREATEUSER 12 gets the looked-up user name in
                    // column 2 and "12" in hidden column 4, while its TEMPLATEID goes to hidden
                    // column 3; Modify and Delete read those hidden ids back.
                    grdTemplate.ActiveSheet.Cells[i, 0].Text = templateentity.TEMPLATENAME;
                    grdTemplate.ActiveSheet.Cells[i, 1].Text = templateentity.ISPUBLIC;
                    // GetUserName runs one database query per row.
                    grdTemplate.ActiveSheet.Cells[i, 2].Text = GetUserName(templateentity.CREATEUSER);
                    grdTemplate.ActiveSheet.Cells[i, 3].Text = templateentity.TEMPLATEID.ToString();
                    grdTemplate.ActiveSheet.Cells[i, 4].Text = templateentity.CREATEUSER.ToString();
                    i++;
                }
                if (grdTemplate.ActiveSheet.RowCount > 0)
                {
                    // Making the first row active gives Import, Modify and Delete a target right
                    // after loading.
                    grdTemplate.ActiveSheet.ActiveRowIndex = 0;
                }

            }
            catch (Exception ex)
            {
                // Any failure from the service or the query is passed on to the caller of
                // LoadAllTemplate.
                throw ex;
            }
        }

        /// <summary>
        /// 修改方法
        /// </summary>
        private void Modify()
        {
            // The row is kept in CurRow so RefreshData can clear the header mark on the same row
            // after a successful update.
            CurRow = grdTemplate.ActiveSheet.ActiveRowIndex;
            if (CurRow < 0)
            {
                MessageBoxEx.Show(this, "请选择修改行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string createuserid = grdTemplate.ActiveSheet.Cells[CurRow, 4].Text;
            // An empty creator-id cell, or one holding a different user id, leads to the
            // owner-only message; text that is not a number makes Convert.ToInt32 throw.
            if (!string.IsNullOrEmpty(createuserid)
                && Convert.ToInt32(createuserid) == LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID)
            {
                // The asterisk in the row header marks which row is being edited while the dialog
                // is open.
                grdTemplate.ActiveSheet.RowHeader.Cells[CurRow, 0].Text = "*";

                string templatename = grdTemplate.ActiveSheet.Cells[CurRow, 0].Text;
                string ispublic = grdTemplate.ActiveSheet.Cells[CurRow, 1].Text;
                int templateid = Convert.ToInt32(grdTemplate.ActiveSheet.Cells[CurRow, 3].Text);

                // The edit dialog starts out filled with the row's current name and public flag.
                RPTemplate rpTemplate = new RPTemplate(templatename, ispublic);

                // Because of the short-circuit, CheckValid runs only when the dialog returned OK.
                if (rpTemplate.ShowDialog() == DialogResult.OK && rpTemplate.CheckValid())
                {
                    string strMsg = "";
                    // The new values come from the dialog's name box and public-flag combo; on
                    // failure strMsg carries the service's message for the error box.
                    if (RPManageUIC.RPmanageService.UpdateTemplteNameOrPublic(RPTemplateType, templateid, rpTemplate.txtName.Text, rpTemplate.comIspublic.Text, ref strMsg))
                    {
                        MessageBox.Show("更新模板成功！", "提示");
                        RefreshData();
                        // The reload sets the first row active, so the edited template is found
                        // again by its id and made the active row.
                        SetCurRow(templateid.ToString());
                    }
                    else
                    {
                        MessageBoxEx.Show(strMsg, "更新错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // On cancel, or a name refused by CheckValid, the header mark is removed and the
                    // grid is not reloaded.
                    grdTemplate.ActiveSheet.RowHeader.Cells[CurRow, 0].Text = "";
                    return;
                }

            }
            else
            {
                MessageBoxEx.Show(this, "只有创建此模板的用户才能对其编辑！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }

        /// <summary>
        /// 删除方法
        /// </summary>
        private void Delete()
        {
            string strMsg = "";

            CurRow = grdTemplate.ActiveSheet.ActiveRowIndex;

            if (CurRow < 0)
            {
                MessageBoxEx.Show("请选择删除行！", "删除错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string createuserid = grdTemplate.ActiveSheet.Cells[CurRow,4].Text;
            if (!string.IsNullOrEmpty(createuserid)
                && Convert.ToInt32(createuserid) == LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID)
            {
                // Only a Yes answer deletes; No leaves the grid untouched.
                if (MessageBoxEx.Show(this, "确实要删除选择的的模板信息吗？", "删除模板",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    int templateid = Convert.ToInt32(grdTemplate.ActiveSheet.Cells[CurRow, 3].Text);
                    if (RPManageUIC.RPmanageService.DeleteTemplate(templateid, ref strMsg))
                    {
                        // The grid is rebuilt after deleting, and the active row goes back to the
                        // first row.
                        LoadAllTemplate();
                    }
                    else
                    {
                        MessageBoxEx.Show(strMsg, "删除错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBoxEx.Show(this, "只有创建此模板的用户才能删除此模板！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData()
        {
            // The mark is cleared at the row index saved by Modify before the grid is rebuilt.
            grdTemplate.ActiveSheet.RowHeader.Cells[CurRow, 0].Text = "";
            LoadAllTemplate();
        }

        /// <summary>
        /// 设置焦点行
        /// </summary>
        /// <param name="templateid"></param>
        private void SetCurRow(string templateid)
        {
            // Rows are scanned in order, comparing hidden column 3's value with the id string; the
            // first match becomes the active row.
            for (int i = 0; i <= grdTemplate.ActiveSheet.RowCount; i++)
            {
                if (grdTemplate.ActiveSheet.Cells[i, 3].Value.ToString() == templateid)
                {
                    grdTemplate.ActiveSheet.ActiveRowIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 根据userid获取username
        /// </summary>
        /// <param name="userid"></param>
        private string GetUserName(int userid)
        {
            string username = "";
            // The schema prefix is put straight in front of the table name; with an example schema
            // "RP." and user id 7 the text reads "select name from RP.T_CAUSER where USERID=7".
            string strSql = string.Format("select name from {0}T_CAUSER where USERID={1}", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, userid);
            DataTable dt = DBAccess.ExecuteDataTable(CommandType.Text, strSql, "RPTemplate");
            // With no matching user row, an empty name is shown in the grid.
            if (dt.Rows.Count > 0)
            {
                username = dt.Rows[0][0].ToString();
            }
            return username;
        }


        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="text"></param>
        protected void ShowInformationMsg(string text)
        {
            // The message box uses the application title from Resource as its caption.
            MessageBoxEx.Show(this, text, Resource.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
