// Stand-in for VFramework, the maker's own framework, which can't be had: printing a control.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace VFramework.Dialogs
{
    public class VPrintDialog
    {
        public void ShowPrint(Control control, string title)
        {
            ShowPrint(control, null, title);
        }

        /// <summary>
        /// Shows a print preview of the title, the subtitle when there is one, and the control's
        /// picture; with no printer installed it shows the error.
        /// </summary>
        public void ShowPrint(Control control, string subtitle, string title)
        {
            using (Bitmap picture = new Bitmap(control.Width, control.Height))
            using (PrintDocument document = new PrintDocument { DocumentName = title })
            using (PrintPreviewDialog preview = new PrintPreviewDialog { Document = document })
            {
                control.DrawToBitmap(picture, new Rectangle(Point.Empty, control.Size));
                document.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    Rectangle bounds = e.MarginBounds;
                    string text = subtitle == null ? title : title + Environment.NewLine + subtitle;
                    using (Font font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
                    {
                        e.Graphics.DrawString(text, font, Brushes.Black, bounds);
                        int top = bounds.Top + (int)e.Graphics.MeasureString(text, font, bounds.Width).Height + 10;
                        float scale = Math.Min(1f, Math.Min((float)bounds.Width / picture.Width, (float)(bounds.Bottom - top) / picture.Height));
                        e.Graphics.DrawImage(picture, bounds.Left, top, picture.Width * scale, picture.Height * scale);
                    }
                };
                try
                {
                    if (PrinterSettings.InstalledPrinters.Count == 0)
                        throw new InvalidPrinterException(document.PrinterSettings);
                    preview.ShowDialog(control.FindForm());
                }
                catch (InvalidPrinterException ex)
                {
                    VMessageBox.ShowError(ex.Message);
                }
            }
        }
    }
}
