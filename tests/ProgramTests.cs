/*
 * Runs the program's entry point on a temporary copy of the shipped data file and uses its main
 * window as a user would. It opens the statistics screen and the sale-price inspection and checks
 * each one against the rows added here.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sklad.Modules;
using VFramework.Database;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void TheMainWindowOpensEachModuleOverTheDataFile()
    {
        VLocalizableDatabase database = StatisticsTests.Database();
        database.Tables["Sale Details"].Rows.Add("B1", "Bread", 2f, 3m, DateTime.Now);
        database.Tables["Products"].Rows.Add("B1", "Bread", 5f, "pcs", 1.20m, 1.50m);
        string file = Path.GetTempFileName();
        database.WriteXml(file, XmlWriteMode.WriteSchema);
        try
        {
            // The entry point gets the file path as its only argument. Each step waits until a
            // different window is on top, so closing the statistics window hands the next click
            // back to the main window.
            UI.Run(() => typeof(VStatistics).Assembly.EntryPoint.Invoke(null, new object[] { new[] { file } }),
                main => UI.Click(main, "Statistics"),
                statistics =>
                {
                    Assert.Equal(new[] { "Bread=2" }, StatisticsTests.Slices(statistics));
                    statistics.Close();
                },
                main => UI.Click(main, "Inspections"),
                select => UI.Find<Button>(select, "btnSalePrices").PerformClick(),
                inspection =>
                {
                    Assert.Equal(1.50m, inspection.Controls.OfType<DataGridView>().Single().Rows[0].Cells["Price"].Value);
                    inspection.Close();
                },
                main => main.Close());
        }
        finally
        {
            File.Delete(file);
        }
    }
}
