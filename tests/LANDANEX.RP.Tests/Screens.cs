using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.Launcher;

namespace LANDANEX.RP.Tests
{
    // Drives the module's screens the way a user does from the launcher: opens a menu's form, clicks its
    // toolbar tools, and answers the dialogs that come up (message boxes and the module's own dialogs).
    internal static class Screens
    {
        // The texts of the message boxes shown since the last Open.
        public static readonly List<string> Messages = new List<string>();

        public static BaseForm Open(int menuId)
        {
            Messages.Clear();
            BaseForm form = MainForm.CreateMenuForm(menuId);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // Clicks the toolbar tool with this caption; while the click runs, each modal dialog that opens is
        // handed to answer (message boxes are recorded in Messages and, when answer is null or returns
        // false, closed with their first button).
        public static void Click(Form form, string caption, Func<Form, bool> answer = null)
        {
            ToolStripItem tool = FindTool(form, caption);
            if (tool == null)
            {
                throw new ArgumentException("no tool " + caption + " on " + form.Name);
            }
            WhileDialogs(answer, tool.PerformClick);
        }

        public static void WhileDialogs(Func<Form, bool> answer, Action action)
        {
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form open in new List<Form>(OpenForms()))
                {
                    if (!open.Modal || !open.Visible || seen.Contains(open))
                    {
                        continue;
                    }
                    seen.Add(open);
                    string text = MessageText(open);
                    if (text != null)
                    {
                        Messages.Add(text);
                    }
                    if ((answer == null || !answer(open)) && text != null)
                    {
                        FirstButton(open).PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                timer.Stop();
            }
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form open in Application.OpenForms)
            {
                yield return open;
            }
        }

        // The text of a message box (Mono draws it from a private field), or null for other forms.
        public static string MessageText(Form form)
        {
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? null : (string)field.GetValue(form);
        }

        public static Button FirstButton(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                Button button = control as Button ?? FirstButton(control);
                if (button != null)
                {
                    return button;
                }
            }
            return null;
        }

        public static ToolStripItem FindTool(Control parent, string caption)
        {
            foreach (Control control in parent.Controls)
            {
                ToolStrip strip = control as ToolStrip;
                if (strip != null)
                {
                    foreach (ToolStripItem item in strip.Items)
                    {
                        if (item.Text == caption && item.Available)
                        {
                            return item;
                        }
                    }
                }
                ToolStripItem found = FindTool(control, caption);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
