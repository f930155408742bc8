/*
 * Tests the statistics screens against the shipped data file, with sale rows added in memory. Open
 * binds a module to the data set and takes the newest open window as its form. Slices reads the
 * chart by opening its table window and closing it again. The tab and the period combo keep their
 * selection between assertions, so later checks build on earlier choices.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sklad.Modules;
using VFramework;
using VFramework.Database;
using Xunit;

public class StatisticsTests
{
    /// <summary>
    /// Noon falls inside every period that includes today. TwoYearsAgo is left out by the periods
    /// narrower than the whole period.
    /// </summary>
    private static readonly DateTime Noon = DateTime.Today.AddHours(12);
    private static readonly DateTime TwoYearsAgo = DateTime.Today.AddYears(-2);

    /// <summary>
    /// The shipped data file: the schema the program starts with.
    /// </summary>
    internal static VLocalizableDatabase Database()
    {
        return new VLocalizableDatabase(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sklad.xml"));
    }

    /// <summary>
    /// Opens the current chart's slices as a table, as the Table button does, and reads them.
    /// </summary>
    internal static string[] Slices(Form statistics)
    {
        UI.Find<Button>(statistics, "btnTable").PerformClick();
        // The table window is taken to be the newest open form, and each row's first two cells
        // give a slice's name and value.
        Form table = Application.OpenForms.Cast<Form>().Last();
        DataGridView grid = table.Controls.OfType<DataGridView>().Single();
        string[] slices = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value).ToArray();
        table.Close();
        return slices;
    }

    private static Form Open(VModule module, VLocalizableDatabase database)
    {
        module.DataSet = database;
        module.Show();
        return Application.OpenForms.Cast<Form>().Last();
    }

    private static string[] Expected(string first, int from, int to, Func<int, string> slice, string other)
    {
        // Builds the expected ranking: the optional first slice, then slice(to) down to
        // slice(from), then Other. For example, "P1=102" with 4 and 12 gives P1, P12, P11 ... P4
        // and Other: eleven entries, ten ranked slices plus the merged rest.
        return new[] { first }.Where(s => s != null).Concat(Enumerable.Range(from, to - from + 1).Reverse().Select(slice)).Concat(new[] { "Other=" + other }).ToArray();
    }

    [Fact]
    public void TheTopTenOfEachTabAreSummedRankedAndTheRestMergedIntoOther()
    {
        VLocalizableDatabase database = Database();
        // Product Pi sells 2i in quantity and 20i in income today, and customer Ci pays i today.
        for (int i = 1; i <= 12; i++)
        {
            // Two rows of each product, so that its slice is their sum.
            database.Tables["Sale Details"].Rows.Add("B" + i, "P" + i, (float)i, 10m * i, Noon);
            database.Tables["Sale Details"].Rows.Add("B" + i, "P" + i, (float)i, 10m * i, Noon);
            database.Tables["Sales"].Rows.Add("C" + i, (decimal)i, Noon);
        }
        // P1 gains 100 only over the whole period, C1 pays a second time today, and C2's payment
        // of 1000 lies two years back.
        database.Tables["Sale Details"].Rows.Add("B1", "P1", 100f, 1000m, TwoYearsAgo);
        database.Tables["Sales"].Rows.Add("C1", 20m, Noon);
        database.Tables["Sales"].Rows.Add("C2", 1000m, TwoYearsAgo);
        Form form = Open(new VStatistics(), database);
        try
        {
            Assert.Equal("The whole period", UI.Find<Label>(form, "lblPeriod").Text);
            // Over the whole period P1 leads with 2+100=102, P12 to P4 follow with 24 down to 8,
            // and Other merges P3 and P2: 6+4=10.
            Assert.Equal(Expected("P1=102", 4, 12, i => "P" + i + "=" + 2 * i, "10"), Slices(form));

            // Today leaves out the sale of two years ago.
            UI.Find<ComboBox>(form, "psPeriod").SelectedIndex = 0;
            // P1 drops to 2, so P12 to P3 fill the top ten and Other is P2 plus P1: 4+2=6.
            Assert.Equal(Expected(null, 3, 12, i => "P" + i + "=" + 2 * i, "6"), Slices(form));

            UI.Find<TabControl>(form, "tab").SelectedIndex = 1;
            // The income tab keeps the Today period: P12 to P3 at 20i each, and Other is 40+20=60,
            // both in the current culture's currency.
            Assert.Equal(Expected(null, 3, 12, i => "P" + i + "=" + (20.0 * i).ToString("C"), 60.0.ToString("C")), Slices(form));

            // C1 paid twice today: 1 and 20.
            UI.Find<TabControl>(form, "tab").SelectedIndex = 2;
            // C1 leads with 21, then C12 to C4. Other is C3 plus C2, 3+2=5, because C2's 1000 is
            // outside today.
            Assert.Equal(Expected("C1=" + 21.0.ToString("C"), 4, 12, i => "C" + i + "=" + ((double)i).ToString("C"), 5.0.ToString("C")), Slices(form));
        }
        finally
        {
            form.Close();
        }
    }

    [Fact]
    public void APeriodWithNoSalesClearsTheChartUntilOneWithSalesIsChosen()
    {
        VLocalizableDatabase database = Database();
        database.Tables["Sale Details"].Rows.Add("B1", "Bread", 3f, 6m, TwoYearsAgo);
        database.Tables["Sales"].Rows.Add("C1", 6m, TwoYearsAgo);
        string[] quantity = { "Bread=3" }, income = { "Bread=" + 6.0.ToString("C") }, paid = { "C1=" + 6.0.ToString("C") };
        // Each tab of this screen, and of the older one in namespace Statistics.
        foreach (var (module, tabs) in new (VModule, string[][])[] { (new VStatistics(), new[] { quantity, income, paid }), (new Statistics.VStatistics(), new[] { quantity, paid }) })
        {
            Form form = Open(module, database);
            try
            {
                ComboBox period = UI.Find<ComboBox>(form, "psPeriod");
                for (int tab = 0; tab < tabs.Length; tab++)
                {
                    UI.Find<TabControl>(form, "tab").SelectedIndex = tab;
                    Assert.Equal(tabs[tab], Slices(form));
                    // Index 2, the current year, leaves out the two-year-old sale and empties the
                    // chart. Index 3 brings the sale back, and since the loop ends there, the next
                    // tab starts with it in view.
                    period.SelectedIndex = 2;
                    Assert.Empty(Slices(form));
                    period.SelectedIndex = 3;
                    Assert.Equal(tabs[tab], Slices(form));
                }
            }
            finally
            {
                form.Close();
            }
        }
    }

    [Fact]
    public void EachPeriodIsCaptionedByItsSpan()
    {
        Form form = Open(new VStatistics(), Database());
        try
        {
            ComboBox period = UI.Find<ComboBox>(form, "psPeriod");
            Label caption = UI.Find<Label>(form, "lblPeriod");
            // The captions follow the current UI culture: the long date for index 0 and the
            // year-month pattern for index 1.
            CultureInfo culture = CultureInfo.CurrentUICulture;
            period.SelectedIndex = 0;
            Assert.Equal(DateTime.Today.ToString("D", culture), caption.Text);
            period.SelectedIndex = 1;
            Assert.Equal(DateTime.Today.ToString("y", culture), caption.Text);
            period.SelectedIndex = 2;
            Assert.Equal("Year: " + DateTime.Today.Year, caption.Text);
            period.SelectedIndex = 3;
            Assert.Equal("The whole period", caption.Text);
        }
        finally
        {
            form.Close();
        }
    }
}
