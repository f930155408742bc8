// Stand-in for VFramework, the maker's own framework, which can't be had: the period list.
using System;
using System.Windows.Forms;

namespace VFramework.Components
{
    /// <summary>
    /// Today, This month, This year or The whole period; a day runs to 23:59:59 of its last day.
    /// </summary>
    public class VPeriodSelector : ComboBox
    {
        public event EventHandler<VPeriodChangedEventArgs> PeriodChanged;

        public VPeriodSelector()
        {
            Items.AddRange(new object[] { VLoc.Get("Today"), VLoc.Get("This month"), VLoc.Get("This year"), VLoc.Get("The whole period") });
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            DateTime today = DateTime.Today;
            DateTime fromDate, nextDate;
            switch (SelectedIndex)
            {
                case 0: fromDate = today; nextDate = today.AddDays(1); break;
                case 1: fromDate = new DateTime(today.Year, today.Month, 1); nextDate = fromDate.AddMonths(1); break;
                case 2: fromDate = new DateTime(today.Year, 1, 1); nextDate = fromDate.AddYears(1); break;
                case 3: OnPeriodChanged(VMonthCalendar.MinDate, VMonthCalendar.MaxDate); return;
                default: return;
            }
            OnPeriodChanged(fromDate, nextDate.AddSeconds(-1));
        }

        private void OnPeriodChanged(DateTime fromDate, DateTime toDate)
        {
            PeriodChanged?.Invoke(this, new VPeriodChangedEventArgs(fromDate, toDate));
        }
    }

    public class VPeriodChangedEventArgs : EventArgs
    {
        public DateTime FromDate { get; }
        public DateTime ToDate { get; }

        public VPeriodChangedEventArgs(DateTime fromDate, DateTime toDate)
        {
            FromDate = fromDate;
            ToDate = toDate;
        }
    }

    public static class VMonthCalendar
    {
        /// <summary>
        /// The calendar's bounds, which the period selector gives for the whole period.
        /// </summary>
        public static readonly DateTime MinDate = DateTimePicker.MinimumDateTime;
        public static readonly DateTime MaxDate = DateTimePicker.MaximumDateTime;
    }
}
