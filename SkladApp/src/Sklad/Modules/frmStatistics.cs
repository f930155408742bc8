/*
 * Shows three pie charts of sales for a period chosen in psPeriod: quantity sold per product,
 * income per product from sale detail totals, and amounts paid per customer from sales. A period
 * change stores the dates and the label text, then rebuilds only the chart on the selected tab.
 * Switching tabs rebuilds the newly shown chart from the stored dates. Each chart's Tag holds the
 * VPeriodInfo it was built for, so unchanged periods are skipped. Each build filters a sorted
 * DataView, sums consecutive rows sharing a key, sorts the totals descending and keeps the top ten
 * plus an "Other" slice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

using VFramework;
using VFramework.Components;
using VFramework.Dialogs;

namespace Sklad.Modules
{
    internal partial class frmStatistics : ModuleForm
    {
        /// <summary>
        /// Bounds of the calendar; UpdatePeriodText treats a range with exactly these two ends as
        /// the whole period.
        /// </summary>
        private static readonly DateTime MinDate = VMonthCalendar.MinDate;
        private static readonly DateTime MaxDate = VMonthCalendar.MaxDate;

        /// <summary>
        /// Number of largest entries drawn as their own slices; any further entries are merged into
        /// one extra "Other" slice, so a chart has at most TopRecordsCount + 1 slices.
        /// </summary>
        private const int TopRecordsCount = 10;

        /// <summary>
        /// One filtered view per chart, each sorted on its grouping key so rows with the same key
        /// sit next to each other, which the summing loops depend on. The two product views share
        /// the sale details table but keep separate filters.
        /// </summary>
        private DataView m_ProductSoldQuantityView;
        private DataView m_ProductsIncomeFromView;
        private DataView m_CustomersIncomeFromView;

        /// <summary>
        /// Indexed by tab.SelectedIndex in the button handlers, so its order must match the order
        /// the tab pages are added to tab: sold quantities, product income, customer income.
        /// </summary>
        private VPieChart[] m_Charts;

        /// <summary>
        /// Last period from psPeriod, kept so tab_SelectedIndexChanged can build the newly shown
        /// chart for the same range; default DateTime values until the first PeriodChanged.
        /// </summary>
        private DateTime m_FromDate;
        private DateTime m_ToDate;

        /// <summary>
        /// Column ordinals cached in OnLoad so the loops read row values by index instead of by
        /// name.
        /// </summary>
        private int m_SaleDetailsBarcodeIndex;
        private int m_SaleDetailsNameIndex;
        private int m_SaleDetailsQuantityIndex;
        private int m_SaleDetailsTotalIndex;

        private int m_CustomerNameIndex;
        private int m_CustomerPaidIndex;

        public frmStatistics()
        {
            InitializeComponent();
            // Built after InitializeComponent, which creates the chart controls; before that call
            // the fields are null.
            m_Charts = new VPieChart[] { pcProductsSoldQuantities, pcProductsIncomeFrom, pcCustomersIncomeFrom };
        }

        protected override void Localize()
        {
            base.Localize();

            pcProductsSoldQuantities.SeriesName = VLoc.Get("Name");
            pcProductsSoldQuantities.SeriesDataName = VLoc.Get("Quantity");

            pcProductsIncomeFrom.SeriesName = VLoc.Get("Name");
            pcProductsIncomeFrom.SeriesDataName = VLoc.Get("Income from");

            pcCustomersIncomeFrom.SeriesName = VLoc.Get("Name");
            pcCustomersIncomeFrom.SeriesDataName = VLoc.Get("Income from");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The table is found by its localized name while columns use fixed names; if either is
            // missing, the indexer returns null and reading Ordinal throws NullReferenceException.
            DataTable detailsTable = m_Module.DataSet.Tables[VLoc.Get("Sale Details")];
            m_SaleDetailsBarcodeIndex = detailsTable.Columns["Barcode"].Ordinal;
            m_SaleDetailsNameIndex = detailsTable.Columns["Name"].Ordinal;
            m_SaleDetailsQuantityIndex = detailsTable.Columns["Quantity"].Ordinal;

            m_ProductSoldQuantityView = new DataView(detailsTable);
            // Sorting on Barcode groups each product's rows together; the chart builder starts a
            // new record each time the barcode changes.
            m_ProductSoldQuantityView.Sort = "Barcode";

            m_SaleDetailsTotalIndex = detailsTable.Columns["Total"].Ordinal;

            m_ProductsIncomeFromView = new DataView(detailsTable);
            m_ProductsIncomeFromView.Sort = "Barcode";


            DataTable salesTable = m_Module.DataSet.Tables[VLoc.Get("Sales")];
            m_CustomerNameIndex = salesTable.Columns["Client"].Ordinal;
            m_CustomerPaidIndex = salesTable.Columns["Paid"].Ordinal;

            m_CustomersIncomeFromView = new DataView(salesTable);
            // Sorted by Client so each customer's sales are consecutive for the grouping in
            // UpdateCustomersIncomeFromChart.
            m_CustomersIncomeFromView.Sort = "Client";

            // Charts are built only from PeriodChanged and tab changes, so this selection is what
            // can start the first build, through psPeriod_PeriodChanged if the selector raises
            // that event here.
            psPeriod.SelectedIndex = 3;
        }

        /// <summary>
        /// Rebuilds only the chart on the visible tab; the others are built when their tab is
        /// selected. An index outside 0 to 2 does nothing.
        /// </summary>
        private void UpdateChart(DateTime fromDate, DateTime toDate)
        {
            switch (tab.SelectedIndex)
            {
                case 0: UpdateProductsSoldQuantitiesChart(fromDate, toDate); break;
                case 1: UpdateProductsIncomeFromChart(fromDate, toDate); break;
                case 2: UpdateCustomersIncomeFromChart(fromDate, toDate); break;
            }
        }

        private void UpdateProductsSoldQuantitiesChart(DateTime fromDate, DateTime toDate)
        {
            // Skips rebuilding when the chart's Tag already records this exact period.
            if (IsChartValid(pcProductsSoldQuantities, fromDate, toDate)) { return; }

            // Half-open range: rows at fromDate are included and rows at toDate excluded. Dates
            // are written in a fixed invariant format inside # delimiters, the DataView filter
            // syntax for date literals.
            m_ProductSoldQuantityView.RowFilter = string.Format(CultureInfo.InvariantCulture, "[Date] >= #{0:yyyy-MM-dd HH:mm:ss}# AND [Date] < #{1:yyyy-MM-dd HH:mm:ss}#", fromDate, toDate);

            VProductInfo record = null;
            List<VProductInfo> records = new List<VProductInfo>();
            int count = m_ProductSoldQuantityView.Count;

            // An empty period clears the chart and its Tag, so a later call with the same period
            // queries again instead of being treated as already built.
            if (count == 0)
            {
                pcProductsSoldQuantities.SetSeries(null);
                pcProductsSoldQuantities.Tag = null;
                return;
            }

            for (int i = 0; i < count; i++)
            {
                DataRowView rowView = m_ProductSoldQuantityView[i];
                string barcode = (string)rowView[m_SaleDetailsBarcodeIndex];
                // Because the view is sorted by barcode, a new record starts only when the barcode
                // differs from the previous row's; the name comes from the first row of each
                // group.
                if (record == null || barcode != record.Barcode)
                {
                    record = new VProductInfo(barcode, (string)rowView[m_SaleDetailsNameIndex]);
                    records.Add(record);
                }
                // Unboxing requires the Quantity value to be a boxed float; DBNull or another
                // numeric type throws InvalidCastException.
                record.Quantity += (float)rowView[m_SaleDetailsQuantityIndex];
            }

            // Largest quantity first, so the first TopRecordsCount entries are the biggest
            // sellers; equal quantities keep no fixed order since List.Sort is not stable.
            records.Sort(new VProductInfoByQuantityComparer());
            count = records.Count;

            // With 14 products the array has Math.Min(14, 11) = 11 slots: indexes 0 to 9 hold the
            // top ten, index 10 starts "Other" with the 11th product, and products 12 to 14 are
            // added to it. With 4 products it has 4 slots and no "Other".
            var series = new VChartSeries[Math.Min(count, TopRecordsCount + 1)];
            for (int i = 0; i < count; i++)
            {
                record = records[i];
                if (i < TopRecordsCount)
                {
                    series[i] = new VChartSeries(record.Name);
                    series[i].Data.Add(record.Quantity);
                }
                else if (i == TopRecordsCount)
                {
                    series[i] = new VChartSeries(VLoc.Get("Other"));
                    series[i].Data.Add(record.Quantity);
                }
                else
                {
                    // Adds to the single data value of the "Other" slice created when i equalled
                    // TopRecordsCount.
                    series[TopRecordsCount].Data[0] += record.Quantity;
                }
            }

            pcProductsSoldQuantities.SetSeries(series);
            // Records the period the chart now shows, for IsChartValid.
            pcProductsSoldQuantities.Tag = new VPeriodInfo(fromDate, toDate);
        }

        private void UpdateProductsIncomeFromChart(DateTime fromDate, DateTime toDate)
        {
            if (IsChartValid(pcProductsIncomeFrom, fromDate, toDate)) { return; }

            m_ProductsIncomeFromView.RowFilter = string.Format(CultureInfo.InvariantCulture, "[Date] >= #{0:yyyy-MM-dd HH:mm:ss}# AND [Date] < #{1:yyyy-MM-dd HH:mm:ss}#", fromDate, toDate);

            VProductInfo record = null;
            List<VProductInfo> records = new List<VProductInfo>();
            int count = m_ProductsIncomeFromView.Count;

            if (count == 0)
            {
                pcProductsIncomeFrom.SetSeries(null);
                pcProductsIncomeFrom.Tag = null;
                return;
            }

            for (int i = 0; i < count; i++)
            {
                DataRowView rowView = m_ProductsIncomeFromView[i];
                string barcode = (string)rowView[m_SaleDetailsBarcodeIndex];
                if (record == null || barcode != record.Barcode)
                {
                    record = new VProductInfo(barcode, (string)rowView[m_SaleDetailsNameIndex]);
                    records.Add(record);
                }
                // Total values must be boxed decimals; the sum stays decimal and is converted to
                // double only when building the series.
                record.Income += (decimal)rowView[m_SaleDetailsTotalIndex];
            }

            records.Sort(new VProductInfoByIncomeComparer());
            count = records.Count;

            var series = new VChartSeries[Math.Min(count, TopRecordsCount + 1)];
            for (int i = 0; i < count; i++)
            {
                record = records[i];

                // Chart data is added as double, so for the "Other" slice each product's income is
                // converted first and then summed as a double.
                double income = (double)record.Income;

                if (i < TopRecordsCount)
                {
                    series[i] = new VChartSeries(record.Name);
                    series[i].Data.Add(income);
                }
                else if (i == TopRecordsCount)
                {
                    series[i] = new VChartSeries(VLoc.Get("Other"));
                    series[i].Data.Add(income);
                }
                else
                {
                    series[TopRecordsCount].Data[0] += income;
                }
            }

            pcProductsIncomeFrom.SetSeries(series);
            pcProductsIncomeFrom.Tag = new VPeriodInfo(fromDate, toDate);
        }
        
        private void UpdateCustomersIncomeFromChart(DateTime fromDate, DateTime toDate)
        {
            if (IsChartValid(pcCustomersIncomeFrom, fromDate, toDate)) { return; }

            m_CustomersIncomeFromView.RowFilter = string.Format(CultureInfo.InvariantCulture, "[Date] >= #{0:yyyy-MM-dd HH:mm:ss}# AND [Date] < #{1:yyyy-MM-dd HH:mm:ss}#", fromDate, toDate);

            VCustomerInfo record = null;
            List<VCustomerInfo> records = new List<VCustomerInfo>();
            int count = m_CustomersIncomeFromView.Count;

            if (count == 0)
            {
                pcCustomersIncomeFrom.SetSeries(null);
                pcCustomersIncomeFrom.Tag = null;
                return;
            }

            for (int i = 0; i < count; i++)
            {
                DataRowView rowView = m_CustomersIncomeFromView[i];
                string name = (string)rowView[m_CustomerNameIndex];
                // Groups by client name, so different customers sharing a name are summed into one
                // record.
                if (record == null || name != record.Name)
                {
                    record = new VCustomerInfo(name);
                    records.Add(record);
                }
                // Paid must be a boxed decimal, or the unboxing throws InvalidCastException.
                record.Paid += (decimal)rowView[m_CustomerPaidIndex];
            }

            // Uses VCustomerInfo.CompareTo, which orders by Paid, largest first.
            records.Sort();
            count = records.Count;

            // Payments past the first eleven customers are summed here as decimal and added to
            // "Other" once after the loop. For 13 customers, others holds the 12th and 13th
            // payments.
            bool hasOthers = false;
            decimal others = 0;
            var series = new VChartSeries[Math.Min(count, TopRecordsCount + 1)];
            for (int i = 0; i < count; i++)
            {
                record = records[i];
                if (i < TopRecordsCount)
                {
                    series[i] = new VChartSeries(record.Name);
                    series[i].Data.Add((double)record.Paid);
                }
                else if (i == TopRecordsCount)
                {
                    series[i] = new VChartSeries(VLoc.Get("Other"));
                    series[i].Data.Add((double)record.Paid);
                }
                else
                {
                    hasOthers = true;
                    others += record.Paid;
                }
            }
            if (hasOthers)
            {
                series[TopRecordsCount].Data[0] += (double)others;
            }

            pcCustomersIncomeFrom.SetSeries(series);
            pcCustomersIncomeFrom.Tag = new VPeriodInfo(fromDate, toDate);
        }

        /// <summary>
        /// Returns true only when the chart was last built for exactly these two dates; a chart
        /// with no Tag, including after an empty result, counts as not built. Only the period is
        /// compared, not the underlying rows.
        /// </summary>
        private bool IsChartValid(VPieChart chart, DateTime fromDate, DateTime toDate)
        {
            VPeriodInfo periodInfo = chart.Tag as VPeriodInfo;
            if (periodInfo == null)
            {
                return false;
            }
            return periodInfo.Start == fromDate && periodInfo.End == toDate;
        }

        /// <summary>
        /// Also stores the dates for tab switches, then picks the shortest label: whole period, one
        /// day, one whole month, one whole year, or else both dates in long date form.
        /// </summary>
        private void UpdatePeriodText(DateTime fromDate, DateTime toDate)
        {
            m_FromDate = fromDate;
            m_ToDate = toDate;

            if (fromDate == MinDate && toDate == MaxDate)
            {
                lblPeriod.Text = VLoc.Get("The whole period");
                return;
            }

            int fromYear = fromDate.Year;
            int fromMonth = fromDate.Month;
            int fromDay = fromDate.Day;

            int toYear = toDate.Year;
            int toMonth = toDate.Month;
            int toDay = toDate.Day;

            // Month lengths and months per year come from the UI culture's calendar, the same
            // culture used for formatting.
            CultureInfo culture = CultureInfo.CurrentUICulture;

            if (fromYear == toYear)
            {
                // Example: a range from the 1st to the 31st of a 31-day month gives fromDay 1 and
                // toDay equal to the month length, so the label uses the month-and-year pattern
                // "y"; equal days give the long date "D".
                if (fromMonth == toMonth)
                {
                    if (fromDay == toDay)
                    {
                        lblPeriod.Text = fromDate.ToString("D", culture);
                        return;
                    }
                    else if (fromDay == 1 && (culture.Calendar.GetDaysInMonth(fromYear, fromMonth) == toDay))
                    {
                        lblPeriod.Text = fromDate.ToString("y", culture);
                        return;
                    }
                }
                else if (fromMonth == 1 && fromDay == 1 && (culture.Calendar.GetMonthsInYear(fromYear) == toMonth) && (culture.Calendar.GetDaysInMonth(toYear, toMonth) == toDay))
                {
                    // Reached when the range runs from 1 January to the last day of the year's
                    // last month.
                    lblPeriod.Text = VLoc.Get("Year") + ": " + fromYear;
                    return;
                }
            }

            // Fallback for every other range, including ranges spanning years or covering part of
            // a month.
            lblPeriod.Text = fromDate.ToString("D", culture) + " - " + toDate.ToString("D", culture);
        }

        /// <summary>
        /// Heading for printing and the table view: the selected tab's caption, then the period
        /// label.
        /// </summary>
        private string GetReportTitle()
        {
            return tab.SelectedTab.Text + ", " + this.lblPeriod.Text;
        }

        private void psPeriod_PeriodChanged(object sender, VPeriodChangedEventArgs e)
        {
            // The label and stored dates are updated before the chart, so later tab switches use
            // this period.
            UpdatePeriodText(e.FromDate, e.ToDate);
            UpdateChart(e.FromDate, e.ToDate);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            VPrintDialog dialog = new VPrintDialog();
            // Prints the chart for the visible tab; the second argument is passed as null.
            dialog.ShowPrint(m_Charts[tab.SelectedIndex], null, GetReportTitle());
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            m_Charts[tab.SelectedIndex].ShowImageExporter();
        }

        private void btnTable_Click(object sender, EventArgs e)
        {
            m_Charts[tab.SelectedIndex].ShowSeries(GetReportTitle(), EVOrientation.Horizontal);
        }

        private void tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the period stored by UpdatePeriodText; a chart already built for that period is
            // skipped by IsChartValid.
            UpdateChart(m_FromDate, m_ToDate);
        }
    }

    /// <summary>
    /// Per-product running totals while grouping sale details. Equality and hash use Barcode only,
    /// and CompareTo orders by Quantity descending; the charts sort with the explicit comparers
    /// below instead.
    /// </summary>
    internal class VProductInfo : IComparable<VProductInfo>
    {
        public string Barcode;
        public string Name;
        public float Quantity;
        public decimal Income;

        public VProductInfo(string barcode, string name)
        {
            this.Barcode = barcode;
            this.Name = name;
            this.Quantity = 0;
            this.Income = 0;
        }

        public int CompareTo(VProductInfo other)
        {
            return -Quantity.CompareTo(other.Quantity);
        }

        public override string ToString()
        {
            return Barcode + ", " + Name + ": " + Quantity;
        }

        public override int GetHashCode()
        {
            return Barcode.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            VProductInfo other = obj as VProductInfo;
            if (other == null)
            {
                return false;
            }
            return Barcode == other.Barcode;
        }
    }

    internal class VProductInfoByQuantityComparer : IComparer<VProductInfo>
    {
        /// <summary>
        /// Compares y to x, so larger quantities sort first.
        /// </summary>
        public int Compare(VProductInfo x, VProductInfo y)
        {
            return y.Quantity.CompareTo(x.Quantity);
        }
    }

    /// <summary>
    /// Same descending order by Income, used for the product income chart.
    /// </summary>
    internal class VProductInfoByIncomeComparer : IComparer<VProductInfo>
    {
        public int Compare(VProductInfo x, VProductInfo y)
        {
            return y.Income.CompareTo(x.Income);
        }
    }

    /// <summary>
    /// Per-customer running total of Paid; CompareTo puts larger payments first, which the
    /// parameterless records.Sort() relies on.
    /// </summary>
    internal class VCustomerInfo : IComparable<VCustomerInfo>
    {
        public string Name;
        public decimal Paid;

        public VCustomerInfo(string name)
        {
            this.Name = name;
            this.Paid = 0;
        }

        public int CompareTo(VCustomerInfo other)
        {
            return -Paid.CompareTo(other.Paid);
        }
    }

    /// <summary>
    /// Stored in a chart's Tag to mark which period its data covers; Equals compares both ends.
    /// </summary>
    internal class VPeriodInfo
    {
        public DateTime Start;
        public DateTime End;

        public VPeriodInfo(DateTime start, DateTime end)
        {
            this.Start = start;
            this.End = end;
        }

        public override bool Equals(object obj)
        {
            VPeriodInfo other = obj as VPeriodInfo;
            if (other == null)
            {
                return false;
            }
            return Start == other.Start && End == other.End;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
