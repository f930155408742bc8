// Stand-in for VFramework, the maker's own framework, which can't be had: its message box.
using System.Windows.Forms;

namespace VFramework.Dialogs
{
    public static class VMessageBox
    {
        public static void ShowError(string text)
        {
            MessageBox.Show(text, VLoc.Get("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
