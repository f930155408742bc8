// Stand-in for VFramework, the maker's own framework, which can't be had: its input box.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace VFramework.Dialogs
{
    public static class VInputBox
    {
        /// <summary>
        /// Whether the check box of the last input box was ticked; false when it had none.
        /// </summary>
        public static bool VerificationChecked { get; private set; }

        /// <summary>
        /// Returns the typed value converted to type, or null when cancelled; text that does not
        /// convert is refused. The check box is shown only when verificationText is not null.
        /// </summary>
        public static object Show(string prompt, string verificationText, Type type, object defaultValue)
        {
            using (Form form = new Form { Text = prompt, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(300, 120) })
            {
                Label label = new Label { Text = prompt, Location = new Point(10, 10), AutoSize = true };
                TextBox textBox = new TextBox { Text = Convert.ToString(defaultValue, CultureInfo.CurrentCulture), Location = new Point(10, 32), Width = 280 };
                CheckBox checkBox = new CheckBox { Text = verificationText, Location = new Point(10, 58), AutoSize = true, Visible = verificationText != null };
                Button ok = new Button { Text = VLoc.Get("OK"), Location = new Point(130, 88) };
                Button cancel = new Button { Text = VLoc.Get("Cancel"), Location = new Point(212, 88), DialogResult = DialogResult.Cancel };
                object value = null;
                ok.Click += delegate
                {
                    try
                    {
                        value = Convert.ChangeType(textBox.Text, type, CultureInfo.CurrentCulture);
                        form.DialogResult = DialogResult.OK;
                    }
                    catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                    {
                        VMessageBox.ShowError(VLoc.Get("Invalid value") + ": " + textBox.Text);
                    }
                };
                form.Controls.AddRange(new Control[] { label, textBox, checkBox, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                DialogResult result = form.ShowDialog();
                VerificationChecked = verificationText != null && checkBox.Checked;
                return result == DialogResult.OK ? value : null;
            }
        }
    }
}
