using System.Data;
using System.Linq;
using System.Windows.Forms;
using Sklad.Modules;
using VFramework.Database;
using Xunit;

public class InspectionTests
{
    [Fact]
    public void EachBasisShowsItsOwnPriceColumnAndClosingTheDialogOpensNothing()
    {
        VLocalizableDatabase database = StatisticsTests.Database();
        DataTable products = database.Tables["Products"];
        // Values go in column order: barcode, name, quantity, unit, delivery price, sale price.
        products.Rows.Add("B1", "Bread", 5f, "pcs", 1.20m, 1.50m);
        products.Rows.Add("B2", "Milk", 3f, "l", 0.90m, 1.10m);
        VInspection module = new VInspection { DataSet = database, Database = database };
        // For each basis: the button on the choosing dialog, the column expected last, and a text
        // the screen's caption must contain. Availability shows only the four common columns.
        var cases = new[] { ("btnDeliveryPrices", "Delivery Price", "Delivery prices"), ("btnSalePrices", "Price", "Sale prices"), ("btnProductAvailability", "Unit", "Product Availability") };
        foreach (var (button, lastColumn, basis) in cases)
        {
            // The screen is modeless, so it is the one window still open when Show returns; Single
            // also proves the choosing dialog closed.
            Form screen = UI.Run(module.Show, dialog => UI.Find<Button>(dialog, button).PerformClick()).Single();
            DataGridView grid = screen.Controls.OfType<DataGridView>().Single();
            string[] columns = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName).ToArray();
            Assert.Equal(new[] { "Barcode", "Name", "Quantity", "Unit" }, columns.Take(4));
            Assert.Equal(lastColumn, columns.Last());
            Assert.Equal(lastColumn == "Unit" ? 4 : 5, columns.Length);
            // Row 1, Milk, is compared so that the grid is seen to keep the table's order.
            Assert.Equal(products.Rows[1][lastColumn], grid.Rows[1].Cells[columns.Length - 1].Value);
            Assert.True(grid.ReadOnly);
            Assert.Contains(basis, screen.Text);
            screen.Close();
        }
        // Closing the choosing dialog without a choice leaves no window open.
        Assert.Empty(UI.Run(module.Show, dialog => dialog.Close()));
    }
}
