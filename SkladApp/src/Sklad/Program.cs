using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using VFramework;
using VFramework.Database;

using Sklad.Modules;

namespace Sklad
{
    internal static class Program
    {
        /// <summary>
        /// Reads the data file (the first argument, else Sklad.xml beside the program) and opens a
        /// main window with a button per module.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string fileName = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sklad.xml");
            VLocalizableDatabase database = new VLocalizableDatabase(fileName);
            VModule[] modules = { new VStatistics { DataSet = database }, new VInspection { DataSet = database, Database = database } };

            Form mainForm = new Form { Text = VLoc.Get("Sklad"), ClientSize = new Size(240, 20 + 58 * modules.Length), StartPosition = FormStartPosition.CenterScreen };
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            foreach (VModule module in modules)
            {
                Button button = new Button { Text = module.ModuleName, Size = new Size(212, 48) };
                button.Click += delegate { module.Show(); };
                panel.Controls.Add(button);
            }
            mainForm.Controls.Add(panel);
            Application.Run(mainForm);
        }
    }
}
