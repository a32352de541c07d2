// Stand-in for the Raltetec message box helper (outside library, not in this repo), written from its callers:
// the overloads the module calls, shown with the standard WinForms MessageBox; an exception's message is
// appended to the given text.
using System;
using System.Windows.Forms;

namespace Raltetec.Tools.UtilityLib.UI.ExceptionHandling
{
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(Exception exception, string text)
        {
            return ShowEx(null, exception, text, "", MessageBoxIcon.Error);
        }

        public static DialogResult ShowEx(Exception exception, string text)
        {
            return ShowEx(null, exception, text, "", MessageBoxIcon.Error);
        }

        public static DialogResult ShowEx(IWin32Window owner, Exception exception, string text, string caption, MessageBoxIcon icon)
        {
            string message = string.IsNullOrEmpty(text) ? exception.Message : text + "\r\n\r\n" + exception.Message;
            return MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, icon);
        }
    }
}
