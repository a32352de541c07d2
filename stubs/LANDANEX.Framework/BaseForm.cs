// Stand-in for the host platform's business form base class (outside code, not in this repo), written from
// the module's forms. The platform creates a module form, sets the menu's settings on it, gives it the
// menu's workflow-action object (WFActionUIC, built by the host with ctor(form)), shows it and drives it:
// DynamicAddTools shows the usable CA buttons on the form's toolbar and routes their clicks here. A plain
// button calls its configured method on the action object; a workflow action runs PreUI (false stops),
// then the BO step (for add and modify only when the form's save raises RaiseInvokeWorkflowAction), moves
// the returned bills in the workflow, then runs UI. Each method is found by name and given the arguments
// its parameters ask for (the WFActionDesc, the BOInvokeResult).
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using LANDANEX.Framework.DTO;
using LANDANEX.WF;
using LANDANEX.WF.Model;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;

namespace LANDANEX.Framework.UI.BussinessBaseForm
{
    public class BaseForm : Form
    {
        private readonly Dictionary<string, DataRow> buttons = new Dictionary<string, DataRow>();
        private readonly List<VoucherDTO> listNewVoucherDTO = new List<VoucherDTO>();
        private readonly List<VoucherDTO> listOldVoucherDTO = new List<VoucherDTO>();

        public int MenuID { get; set; }
        public int ACFunctionID { get; set; }
        public int MainBillTypeID { get; set; }
        public string Para1 { get; set; }
        public string Para2 { get; set; }
        public string Para3 { get; set; }
        public string Para4 { get; set; }
        public int CurRow { get; set; }
        public object WFActionUIC { get; set; }

        public List<VoucherDTO> ListNewVoucherDTO
        {
            get { return listNewVoucherDTO; }
        }

        public List<VoucherDTO> ListOldVoucherDTO
        {
            get { return listOldVoucherDTO; }
        }

        public virtual List<VoucherDTO> GetNewVoucherDTO()
        {
            return listNewVoucherDTO;
        }

        public virtual List<VoucherDTO> GetOldVoucherDTO()
        {
            return listOldVoucherDTO;
        }

        public void ShowHelp()
        {
            MessageBoxEx.Show(this, "“" + Text + "”暂无帮助。", "帮助", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Each row (BUTTONID, NAME, METHOD, ACTIONDESCID) reveals the designer tool whose Tag is the button id,
        // else the one keyed by its name, else adds a tool of that name to the first toolbar.
        public void DynamicAddTools(UltraToolbarsManager manager, DataTable table)
        {
            if (manager == null)
            {
                return;
            }
            foreach (DataRow row in table.Rows)
            {
                string name = Convert.ToString(row["NAME"]);
                ToolBase tool = null;
                foreach (ToolBase each in manager.Tools)
                {
                    if (each.Tag != null && each.Tag.ToString() == Convert.ToString(row["BUTTONID"]))
                    {
                        tool = each;
                    }
                }
                if (tool == null && manager.Tools.Exists(name))
                {
                    tool = manager.Tools[name];
                }
                if (tool == null)
                {
                    tool = new ButtonTool(name);
                    manager.Tools.Add(tool);
                    tool.SharedProps.Caption = name;
                    manager.Toolbars[0].Tools.Add(new ButtonTool(name));
                }
                tool.SharedProps.Enabled = true;
                tool.SharedProps.Visible = true;
                buttons[tool.Key] = row;
            }
            manager.ToolClick += Manager_ToolClick;
        }

        private void Manager_ToolClick(object sender, ToolClickEventArgs e)
        {
            DataRow row;
            if (!buttons.TryGetValue(e.Tool.Key, out row))
            {
                return;
            }
            try
            {
                if (WFActionUIC == null)
                {
                    MessageBoxEx.Show(this, "菜单没有配置业务操作类，不能执行“" + e.Tool.Key + "”。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (row["ACTIONDESCID"] == DBNull.Value)
                {
                    Call(this, Convert.ToString(row["METHOD"]), null, null);
                }
                else
                {
                    WFActionDesc action = WFServiceFactory.GetWFService().FindActionDesc(Convert.ToInt32(row["ACTIONDESCID"]));
                    if (!false.Equals(Call(this, action.PreUI, action, null)) && action.SaveWait != 1)
                    {
                        RunAction(this, ApplicationContext.BusinessParameters.UserID, action);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowEx(this, ex, "", Text, MessageBoxIcon.Error);
            }
        }

        public void RaiseInvokeWorkflowAction(BaseForm form, int menuId, int userId, int actionDescId)
        {
            RunAction(form, userId, WFServiceFactory.GetWFService().FindActionDesc(actionDescId));
        }

        private static void RunAction(BaseForm form, int userId, WFActionDesc action)
        {
            BOInvokeResult result = new BOInvokeResult { Success = true, ErrMsg = "" };
            List<int> billIds = Call(form, action.BO, action, result) as List<int>;
            if (!result.Success)
            {
                MessageBoxEx.Show(form, action.Name + "失败！\r\n\r\n" + result.ErrMsg, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (billIds != null && billIds.Count > 0)
            {
                bool success;
                string errMsg;
                WFServiceFactory.GetWFService().DoWFAction(billIds, form.MenuID, userId, action.ActionDescID, out success, out errMsg);
                if (!success)
                {
                    MessageBoxEx.Show(form, errMsg, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            Call(form, action.UI, action, result);
        }

        private static object Call(BaseForm form, string methodName, WFActionDesc action, BOInvokeResult result)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                return null;
            }
            MethodInfo method = form.WFActionUIC.GetType().GetMethod(methodName);
            if (method == null)
            {
                throw new MissingMethodException(form.WFActionUIC.GetType().FullName, methodName);
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] arguments = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                arguments[i] = type == typeof(WFActionDesc) ? action : type == typeof(BOInvokeResult) ? (object)result : null;
            }
            try
            {
                return method.Invoke(form.WFActionUIC, arguments);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
