/*
 * Shows two pie charts over a chosen date period: quantities sold per product, and amounts paid
 * per customer. Each chart is built from a DataView that is filtered by date and sorted by its
 * key. Consecutive rows with the same key are summed, the totals are sorted in descending order,
 * and the top ten are kept with the rest merged into one "Other" slice. A period change updates
 * the label and rebuilds only the chart on the selected tab. A tab switch rebuilds with the stored
 * period. Each chart's Tag records the period it was drawn for, so an unchanged period is skipped.
 * OnLoad must run first, because it creates the views and caches the column ordinals that the
 * chart builders read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VFramework;
using VFramework.Components;
using VFramework.Dialogs;
using System.Data;
using System.Globalization;

namespace Statistics {
	partial class frmStatistics : ModuleForm {
		#region Members

		/// <summary>
		/// The ten largest totals each get their own slice, and all remaining totals share one
		/// "Other" slice, so a chart has at most 11 slices.
		/// </summary>
		const int TopRecordCount = 10;
		/// <summary>
		/// Both dates are formatted with the DataView's # date literal syntax, in the invariant
		/// culture that it reads them in; the upper bound is exclusive, so a sale exactly at toDate
		/// is not counted.
		/// </summary>
		const string FilterTemplate = "[Date] >= #{0:yyyy-MM-dd HH:mm:ss}# AND [Date] < #{1:yyyy-MM-dd HH:mm:ss}#";

		/// <summary>
		/// This pair of bounds is what UpdatePeriodText shows as "The whole period".
		/// </summary>
		static readonly DateTime MinDate = VMonthCalendar.MinDate;
		static readonly DateTime MaxDate = VMonthCalendar.MaxDate;

		/// <summary>
		/// Sorted by key in OnLoad, so equal barcodes or clients sit next to each other and the
		/// aggregation loops can group them in one pass.
		/// </summary>
		DataView m_ProductSalesQuantity;
		DataView m_CustomersIncomeFrom;
		/// <summary>
		/// Both arrays are indexed by tab.SelectedIndex, so their order must match the tab pages:
		/// products at 0, customers at 1.
		/// </summary>
		VPieChart[] m_Charts;
		UpdateChartDelegate[] m_UpdateChartMethods;

		/// <summary>
		/// These hold the last period received from the selector, so a tab switch can build the
		/// newly shown chart for the same period.
		/// </summary>
		DateTime m_FromDate = DateTime.MinValue;
		DateTime m_ToDate = DateTime.MinValue;

		int m_SaleDetailsBarcodeIndex;
		int m_SaleDetailsNameIndex;
		int m_SaleDetailsQuantityIndex;

		int m_CustomerNameIndex;
		int m_CustomerPaidIndex;

		private delegate void UpdateChartDelegate(DateTime fromDate, DateTime toDate);

		#endregion

		/// <summary>
		/// The arrays are filled after InitializeComponent because the chart fields are null until
		/// then.
		/// </summary>
		public frmStatistics() {
			InitializeComponent();

			m_Charts = new VPieChart[] { pcProductsSoldQuantities, pcCustomersIncomeFrom };
			m_UpdateChartMethods = new UpdateChartDelegate[] {
				UpdateProductsSoldQuantitiesChart,
				UpdateCustomersIncomeFromChart
			};
		}

		protected override void Localize() {
			base.Localize();

			this.pcProductsSoldQuantities.SeriesName = VLoc.Get("Name");
			this.pcProductsSoldQuantities.SeriesDataName = VLoc.Get("Quantity");
			
			this.pcCustomersIncomeFrom.SeriesName = VLoc.Get("Name");
			this.pcCustomersIncomeFrom.SeriesDataName = VLoc.Get("Income from");
		}

		/// <summary>
		/// The tables are looked up by localized names, but their columns are looked up by fixed
		/// names.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			
			DataTable saleDetails = m_Module.DataSet.Tables[VLoc.Get("Sale Details")];
			this.m_SaleDetailsBarcodeIndex = saleDetails.Columns["Barcode"].Ordinal;
			this.m_SaleDetailsNameIndex = saleDetails.Columns["Name"].Ordinal;
			this.m_SaleDetailsQuantityIndex = saleDetails.Columns["Quantity"].Ordinal;

			this.m_ProductSalesQuantity = new DataView(saleDetails);
			this.m_ProductSalesQuantity.Sort = "Barcode";
			
			DataTable sales = m_Module.DataSet.Tables[VLoc.Get("Sales")];
			this.m_CustomerNameIndex = sales.Columns["Client"].Ordinal;
			this.m_CustomerPaidIndex = sales.Columns["Paid"].Ordinal;

			this.m_CustomersIncomeFrom = new DataView(sales);
			this.m_CustomersIncomeFrom.Sort = "Client";

			// Initial render of charts
			psPeriod.SelectedIndex = 3; // The whole period
		}

		/// <summary>
		/// Returns true only when the chart's Tag is a VPeriodInfo with exactly these bounds; a
		/// null Tag forces a rebuild.
		/// </summary>
		private bool IsChartValid(VPieChart chart, DateTime fromDate, DateTime toDate) {
			VPeriodInfo pi = chart.Tag as VPeriodInfo;
			if (pi == null) {
				return false;
			}

			return pi.Start == fromDate && pi.End == toDate;
		}

		/// <summary>
		/// Chooses the shortest label for the range. For example, 1 to 31 March of one year gives
		/// the month-and-year form, 1 January to 31 December gives "Year: " and the year, and equal
		/// dates give one long date.
		/// </summary>
		private void UpdatePeriodText(DateTime fromDate, DateTime toDate) {
			m_FromDate = fromDate;
			m_ToDate = toDate;

			if (fromDate == MinDate && toDate == MaxDate) {
				lblPeriod.Text = VLoc.Get("The whole period");
				return;
			}

			int year = fromDate.Year;
			int month = fromDate.Month;
			int day = fromDate.Day;
			int year2 = toDate.Year;
			int month2 = toDate.Month;
			int day2 = toDate.Day;

			CultureInfo uiCulture = CultureInfo.CurrentUICulture;

			if (year == year2) {
				if (month == month2) {
					if (day == day2) {
						this.lblPeriod.Text = fromDate.ToString("D", uiCulture);
						return;
					} else if (day == 1 && uiCulture.Calendar.GetDaysInMonth(year, month) == day2) {
						this.lblPeriod.Text = fromDate.ToString("y", uiCulture);
						return;
					}
				}
				// A range from 1 January to the last day of the same year's last month is shown as
				// the year.
				if (month == 1 && day == 1 && uiCulture.Calendar.GetMonthsInYear(year) == month2 && uiCulture.Calendar.GetDaysInMonth(year2, month2) == day2) {
					this.lblPeriod.Text = VLoc.Get("Year") + ": " + year;
					return;
				}
			}

			this.lblPeriod.Text = fromDate.ToString("D", uiCulture) + " - " + toDate.ToString("D", uiCulture);
		}
		
		/// <summary>
		/// Example: sorted rows A:2, A:3, B:1 give A=5 and B=1, and after sorting A comes first.
		/// </summary>
		private void UpdateProductsSoldQuantitiesChart(DateTime fromDate, DateTime toDate) {
			if (IsChartValid(this.pcProductsSoldQuantities, fromDate, toDate)) {
				return;
			}

			// The dates are formatted in the invariant culture so the filter text does not depend
			// on the user's locale.
			this.m_ProductSalesQuantity.RowFilter = string.Format(CultureInfo.InvariantCulture, FilterTemplate, fromDate, toDate);
			VProductInfo productInfo = null;
			List<VProductInfo> products = new List<VProductInfo>();

			int rowCount = this.m_ProductSalesQuantity.Count;
			// An empty period clears the chart and forgets the period it was drawn for, so that
			// period is built again when it is chosen next.
			if (rowCount == 0) {
				pcProductsSoldQuantities.SetSeries(null);
				pcProductsSoldQuantities.Tag = null;
				return;
			}

			for (int i = 0; i < rowCount; i++) {
				DataRowView row = this.m_ProductSalesQuantity[i];
				string barcode = (string)row[m_SaleDetailsBarcodeIndex];
				if (productInfo == null || barcode != productInfo.Barcode) {
					productInfo = new VProductInfo(barcode, (string)row[m_SaleDetailsNameIndex]);
					products.Add(productInfo);
				}

				// Unboxing requires the column to hold float values; any other type or DBNull
				// throws InvalidCastException.
				productInfo.Quantity += (float)row[m_SaleDetailsQuantityIndex];
			}

			products.Sort();
			rowCount = products.Count;

			// Example: 14 products give an array of 11; indices 0–9 are named slices, index 10
			// starts "Other", and products 11–13 are added into slot 10.
			VChartSeries[] series = new VChartSeries[Math.Min(rowCount, TopRecordCount + 1)];
			for (int i = 0; i < rowCount; i++) {
				productInfo = products[i];
				if (i < TopRecordCount) {
					series[i] = new VChartSeries(productInfo.Name);
					series[i].Data.Add(productInfo.Quantity);
				} else if (i == TopRecordCount) {
					series[i] = new VChartSeries(VLoc.Get("Other"));
					series[i].Data.Add(productInfo.Quantity);
				} else {
					series[TopRecordCount].Data[0] += productInfo.Quantity;
				}
			}

			pcProductsSoldQuantities.SetSeries(series);
			this.pcProductsSoldQuantities.Tag = new VPeriodInfo(fromDate, toDate);
		}

		/// <summary>
		/// Works like the product chart, but groups by client and sums the decimal Paid column.
		/// </summary>
		private void UpdateCustomersIncomeFromChart(DateTime fromDate, DateTime toDate) {
			if (IsChartValid(this.pcCustomersIncomeFrom, fromDate, toDate)) {
				return;
			}

			this.m_CustomersIncomeFrom.RowFilter = string.Format(CultureInfo.InvariantCulture, FilterTemplate, fromDate, toDate);
			VCustomerInfo incomeInfo = null;
			List<VCustomerInfo> incomes = new List<VCustomerInfo>();

			int rowCount = this.m_CustomersIncomeFrom.Count;
			if (rowCount == 0) {
				pcCustomersIncomeFrom.SetSeries(null);
				pcCustomersIncomeFrom.Tag = null;
				return;
			}

			for (int i = 0; i < rowCount; i++) {
				DataRowView row = this.m_CustomersIncomeFrom[i];
				string name = (string)row[m_CustomerNameIndex];
				if (incomeInfo == null || name != incomeInfo.Name) {
					incomeInfo = new VCustomerInfo(name);
					incomes.Add(incomeInfo);
				}

				incomeInfo.Paid += (decimal)row[m_CustomerPaidIndex];
			}

			incomes.Sort();
			rowCount = incomes.Count;

			// Totals beyond the eleventh are summed as decimal and converted to double once, then
			// added to the "Other" slice.
			bool hasOthers = false;
			decimal othersPaid = 0;
			VChartSeries[] series = new VChartSeries[Math.Min(rowCount, TopRecordCount + 1)];
			for (int i = 0; i < rowCount; i++) {
				incomeInfo = incomes[i];
				if (i < TopRecordCount) {
					series[i] = new VChartSeries(incomeInfo.Name);
					series[i].Data.Add((double)incomeInfo.Paid);
				} else if (i == TopRecordCount) {
					series[i] = new VChartSeries(VLoc.Get("Other"));
					series[i].Data.Add((double)incomeInfo.Paid);
				} else {
					hasOthers = true;
					othersPaid += incomeInfo.Paid;
				}
			}

			if (hasOthers) {
				series[TopRecordCount].Data[0] += (double)othersPaid;
			}

			pcCustomersIncomeFrom.SetSeries(series);
			this.pcCustomersIncomeFrom.Tag = new VPeriodInfo(fromDate, toDate);
		}

		/// <summary>
		/// Used for both the print title and the table title, so it reflects the selected tab and
		/// the current period label.
		/// </summary>
		private string GetReportTitle() {
			return this.tab.SelectedTab.Text + ", " + this.lblPeriod.Text;
		}

		#region Event Handlers

		/// <summary>
		/// Only the visible chart is rebuilt here; the other chart is rebuilt when its tab is
		/// selected.
		/// </summary>
		private void psPeriod_PeriodChanged(object sender, VPeriodChangedEventArgs e) {
			DateTime fromDate = e.FromDate;
			DateTime toDate = e.ToDate;
			UpdatePeriodText(fromDate, toDate);
			m_UpdateChartMethods[tab.SelectedIndex](fromDate, toDate);
		}
				
		/// <summary>
		/// The print, export and table buttons all act on the chart of the selected tab.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e) {
			VPrintDialog pd = new VPrintDialog();
			pd.ShowPrint(m_Charts[tab.SelectedIndex], GetReportTitle());
		}

		private void btnExport_Click(object sender, EventArgs e) {
			m_Charts[tab.SelectedIndex].ShowImageExporter();
		}

		private void btnTable_Click(object sender, EventArgs e) {
			this.m_Charts[tab.SelectedIndex].ShowSeries(GetReportTitle(), EVOrientation.Horizontal);
		}

		/// <summary>
		/// Uses the stored period; if that chart was already drawn for it, IsChartValid makes this
		/// a no-op.
		/// </summary>
		private void tab_SelectedIndexChanged(object sender, EventArgs e) {
			m_UpdateChartMethods[tab.SelectedIndex](m_FromDate, m_ToDate);
		}

		#endregion
	}

	/// <summary>
	/// Per-product running total; the negated CompareTo makes List.Sort place the largest quantity
	/// first.
	/// </summary>
	class VProductInfo : IComparable<VProductInfo> {
		public string Barcode;
		public string Name; 
		public float Quantity;

		public VProductInfo(string barcode, string name) {
			Barcode = barcode;
			Name = name;
			Quantity = 0;
		}

		public int CompareTo(VProductInfo other) {
			return -this.Quantity.CompareTo(other.Quantity);
		}

		public override string ToString() {
			return Barcode + ", " + Name + ": " + Quantity;
		}

		/// <summary>
		/// Equality and hashing use only the barcode.
		/// </summary>
		public override int GetHashCode() {
			return this.Barcode.GetHashCode();
		}

		public override bool Equals(object obj) {
			VProductInfo pi = obj as VProductInfo;
			return pi == null ? false : Barcode == pi.Barcode;
		}
	}

	/// <summary>
	/// Per-customer running total; the negated CompareTo sorts the highest amount paid first.
	/// </summary>
	class VCustomerInfo : IComparable<VCustomerInfo> {
		public string Name;
		public decimal Paid;

		public VCustomerInfo(string name) {
			Name = name;
			Paid = 0;
		}

		public int CompareTo(VCustomerInfo other) {
			return -this.Paid.CompareTo(other.Paid);
		}
	}

	/// <summary>
	/// Records the bounds a chart was last built for, stored in the chart's Tag.
	/// </summary>
	class VPeriodInfo {
		public DateTime Start;
		public DateTime End;

		public VPeriodInfo(DateTime start, DateTime end) {
			Start = start;
			End = end;
		}

		/// <summary>
		/// Two instances are equal when both bounds match.
		/// </summary>
		public override bool Equals(object obj) {
			VPeriodInfo pi = obj as VPeriodInfo;
			return pi == null ? false : Start == pi.Start && End == pi.End;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}
