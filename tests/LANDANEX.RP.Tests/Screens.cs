using System;
using System.Collections.Generic;
using System.Linq;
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

        private static int answering;
        private static Timer watchdog;

        public static BaseForm Open(int menuId)
        {
            Messages.Clear();
            if (watchdog == null)
            {
                // Outside a click, a dialog that nobody answers (say, a confirmation when a test closes a
                // screen) would wait for ever: a message box is answered with its first button, any other
                // dialog cancelled.
                watchdog = new Timer { Interval = 200 };
                watchdog.Tick += delegate
                {
                    foreach (Form open in new List<Form>(OpenForms()))
                    {
                        if (answering == 0 && open.Modal && open.Visible)
                        {
                            string text = MessageText(open);
                            if (text != null)
                            {
                                Messages.Add(text);
                            }
                            Close(open);
                        }
                    }
                };
                watchdog.Start();
            }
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

        // A dialog still open this long after it was answered, or whose answer threw, fails the click, named,
        // instead of holding the run.
        private static readonly TimeSpan LeftOpenLimit = TimeSpan.FromMinutes(1);

        public static void WhileDialogs(Func<Form, bool> answer, Action action)
        {
            Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
            List<string> leftOpen = new List<string>();
            EventHandler poll = null;
            poll = delegate
            {
                foreach (Form open in new List<Form>(OpenForms()))
                {
                    if (!open.Modal || !open.Visible)
                    {
                        continue;
                    }
                    DateTime since;
                    if (seen.TryGetValue(open, out since))
                    {
                        if (DateTime.Now - since > LeftOpenLimit)
                        {
                            leftOpen.Add(open.GetType().Name + " “" + open.Text + "”");
                            seen[open] = DateTime.Now;
                            Close(open);
                        }
                        continue;
                    }
                    seen[open] = DateTime.Now;
                    string text = MessageText(open);
                    if (text != null)
                    {
                        Messages.Add(text);
                    }
                    // a timer of its own answers the dialogs that this answer opens in turn
                    Timer nested = new Timer { Interval = 50 };
                    nested.Tick += poll;
                    nested.Start();
                    try
                    {
                        if ((answer == null || !answer(open)) && text != null)
                        {
                            FirstButton(open).PerformClick();
                        }
                    }
                    catch (Exception failure)
                    {
                        leftOpen.Add(open.GetType().Name + " “" + open.Text + "” (" + failure.Message + ")");
                        Close(open);
                    }
                    finally
                    {
                        nested.Dispose();
                    }
                }
            };
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += poll;
            timer.Start();
            answering++;
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                answering--;
                timer.Dispose();
            }
            if (leftOpen.Count > 0)
            {
                throw new InvalidOperationException("dialog left open or failed by the answer: " + string.Join(", ", leftOpen));
            }
        }

        // Closes a dialog the way the watchdog does: a message box with its first button, any other cancelled.
        private static void Close(Form open)
        {
            if (MessageText(open) != null)
            {
                FirstButton(open).PerformClick();
            }
            else
            {
                open.DialogResult = DialogResult.Cancel;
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

        // A control's controls, and theirs, in order.
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control inner in All(control))
                {
                    yield return inner;
                }
            }
        }

        // Answers the print-format dialog (RPSelectPrintManagerForm) with the format at index, or 取消 when index is -1;
        // false for any other form.
        public static bool ChooseFormat(Form dialog, int index)
        {
            if (dialog.Name != "RPSelectPrintManagerForm")
            {
                return false;
            }
            if (index >= 0)
            {
                ((ComboBox)dialog.Controls.Find("cboVoucherType", true)[0]).SelectedIndex = index;
            }
            ((Button)dialog.Controls.Find(index >= 0 ? "btnOK" : "btnCancel", true)[0]).PerformClick();
            return true;
        }

        // The first page of the stand-in's preview window (no printer here), the window closed; null for other forms.
        public static System.Drawing.Bitmap PreviewPage(Form dialog)
        {
            PictureBox page = All(dialog).OfType<PictureBox>().FirstOrDefault();
            if (page != null)
            {
                dialog.Close();
            }
            return page == null ? null : (System.Drawing.Bitmap)page.Image;
        }

        // A folder under the temporary folder, emptied, for the files one test writes and reads back.
        public static string TempFolder(string name)
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
            if (System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.Delete(folder, true);
            }
            System.IO.Directory.CreateDirectory(folder);
            return folder;
        }

        // Answers Mono's open or save file dialog with these files (true); false for any other form.
        public static bool ChooseFiles(Form dialog, params string[] paths)
        {
            ComboBox name = null;
            Button open = null;
            foreach (Control control in dialog.Controls)
            {
                if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    name = (ComboBox)control;
                }
                if (control is Button && (control.Text == "Open" || control.Text == "Save"))
                {
                    open = (Button)control;
                }
            }
            if (name == null || open == null)
            {
                return false;
            }
            name.Text = paths.Length == 1 ? paths[0] : "\"" + string.Join("\" \"", paths) + "\"";
            open.PerformClick();
            return true;
        }
    }

    // The test FTP server (Debian's python3-pyftpdlib), started once per test run on the address and account
    // in Host.settings (FtpHost, FtpPort, FtpUser, FtpPassword); Start returns the folder it serves, emptied.
    internal static class Ftp
    {
        private static string folder;

        public static string Start()
        {
            if (folder != null)
            {
                return folder;
            }
            Func<string, string> setting = Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Setting;
            string dir = Screens.TempFolder("rp-ftp-" + setting("FtpPort"));
            System.Diagnostics.Process server = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/usr/bin/python3",
                string.Format("-m pyftpdlib -i {0} -p {1} -u {2} -P {3} -w -d {4}", setting("FtpHost"), setting("FtpPort"), setting("FtpUser"), setting("FtpPassword"), dir))
                { UseShellExecute = false, RedirectStandardError = true });
            server.ErrorDataReceived += delegate { };
            server.BeginErrorReadLine();
            EventHandler stop = delegate
            {
                if (!server.HasExited)
                {
                    server.Kill();
                }
            };
            AppDomain.CurrentDomain.DomainUnload += stop;
            AppDomain.CurrentDomain.ProcessExit += stop;
            for (int i = 0; ; i++)
            {
                try
                {
                    new System.Net.Sockets.TcpClient(setting("FtpHost"), int.Parse(setting("FtpPort"))).Close();
                    break;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    if (i == 100 || server.HasExited)
                    {
                        throw;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            return folder = dir;
        }
    }
}
