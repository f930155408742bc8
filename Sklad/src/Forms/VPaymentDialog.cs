/*
 * Asks how much a client paid toward a total and returns the accepted amount, or decimal.MinValue
 * when the input box is cancelled. The prompt repeats while the sum is below the total, unless the
 * sum is zero or the user confirms a partial payment. Any remainder or change is then shown.
 */
using System;
using System.Windows.Forms;

using VFramework;
using VFramework.Dialogs;

namespace Sklad.Forms
{
    public abstract class VPaymentDialog
    {
        public abstract bool AskForPaidSum { get; set; }
        public abstract string ProductName { get; }

        public decimal Show(decimal total, bool showDontAskAgainCheckBox)
        {
            decimal paid = default(decimal);
            do
            {
                string verificationText = showDontAskAgainCheckBox ? VLoc.Get("Don't ask again") : null;
                object input = VInputBox.Show(VLoc.Get("Amount paid"), verificationText, typeof(decimal), total);
                if (input == null)
                    return decimal.MinValue;
                paid = (decimal)input;

                // With a total of 100, entering 40 and answering No asks again; answering Yes
                // keeps 40 and later reports 60 remaining.
                if (paid == 0 || (paid < total && VMessageBox.Show(VLoc.Get("The client pays part of the sum and will pay the rest later ?"), ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                    break;
            }
            while (paid < total);

            if (paid < total)
            {
                VMessageBox.Show(String.Format(VLoc.Get("Remaining amount to be paid") + ": {0:C}", total - paid), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (paid > total)
            {
                VMessageBox.Show(String.Format(VLoc.Get("Odd Money") + ": {0:C}", paid - total), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Overpayment is capped at the total: entering 120 on a total of 100 shows 20 as
                // change and returns 100.
                paid = total;
            }

            // Stop asking for the paid sum if the user chose "Don't ask again".
            if (VInputBox.VerificationChecked)
                AskForPaidSum = false;

            return paid;
        }
    }
}
