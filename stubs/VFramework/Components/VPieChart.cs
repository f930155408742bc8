// Stand-in for VFramework, the maker's own framework, which can't be had: the pie chart.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace VFramework.Components
{
    public enum EVOrientation
    {
        /// <summary>
        /// A row for each series.
        /// </summary>
        Horizontal,
    }

    public class VChartSeries
    {
        public string Name;
        public List<double> Data = new List<double>();

        public VChartSeries(string name)
        {
            Name = name;
        }

        internal double Total { get { return Data.Sum(); } }
    }

    /// <summary>
    /// Draws its series as a pie, each slice as deep as SliceRelativeHeight of the pie, with a
    /// legend of the names and values.
    /// </summary>
    public class VPieChart : Control
    {
        private static readonly Color[] Palette = { Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.Gold, Color.MediumPurple, Color.Teal, Color.Sienna, Color.HotPink, Color.Olive, Color.SteelBlue, Color.Gray };

        private VChartSeries[] m_Series;

        public byte Alpha { get; set; } = 255;
        public string NumberFormat { get; set; } = "G";
        public float SliceRelativeHeight { get; set; }
        /// <summary>
        /// The tool tips of the chart; Sklad's screens set none.
        /// </summary>
        public ToolTip ToolTips { get; set; }
        public string SeriesName { get; set; }
        public string SeriesDataName { get; set; }

        public VPieChart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
        }

        /// <summary>
        /// Null clears the chart.
        /// </summary>
        public void SetSeries(VChartSeries[] series)
        {
            m_Series = series;
            Invalidate();
        }

        private string SliceText(VChartSeries series)
        {
            return series.Name + ": " + series.Total.ToString(NumberFormat);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Series == null || m_Series.Length == 0)
                return;
            Graphics g = e.Graphics;
            float legendWidth = ClientSize.Width * 0.4f;
            float size = Math.Min(ClientSize.Width - legendWidth, ClientSize.Height) - 20;
            if (size <= 0)
                return;
            int depth = (int)(size * SliceRelativeHeight);
            RectangleF pie = new RectangleF(10, 10, size, size - depth);
            double total = m_Series.Sum(s => s.Total);
            for (int d = depth; d >= 0; d--)
            {
                if (d == 0)
                {
                    using (Brush background = new SolidBrush(BackColor))
                        g.FillEllipse(background, pie);
                }
                float start = 0;
                for (int i = 0; i < m_Series.Length; i++)
                {
                    float sweep = total > 0 ? (float)(360 * m_Series[i].Total / total) : 0;
                    Color color = Palette[i % Palette.Length];
                    if (d > 0)
                        color = ControlPaint.Dark(color);
                    using (Brush brush = new SolidBrush(Color.FromArgb(Alpha, color)))
                        g.FillPie(brush, pie.X, pie.Y + d, pie.Width, pie.Height, start, sweep);
                    start += sweep;
                }
            }
            float y = 10;
            for (int i = 0; i < m_Series.Length; i++, y += Font.Height + 4)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(Alpha, Palette[i % Palette.Length])))
                    g.FillRectangle(brush, ClientSize.Width - legendWidth, y, Font.Height, Font.Height);
                TextRenderer.DrawText(g, SliceText(m_Series[i]), Font, new Point((int)(ClientSize.Width - legendWidth) + Font.Height + 4, (int)y), ForeColor);
            }
        }

        /// <summary>
        /// Opens a window with the series as a table.
        /// </summary>
        public void ShowSeries(string title, EVOrientation orientation)
        {
            DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            grid.Columns.Add("SeriesName", SeriesName);
            grid.Columns.Add("SeriesData", SeriesDataName);
            foreach (VChartSeries series in m_Series ?? new VChartSeries[0])
                grid.Rows.Add(series.Name, series.Total.ToString(NumberFormat));
            Form form = new Form { Text = title, Size = new Size(400, 350), StartPosition = FormStartPosition.CenterParent };
            form.Controls.Add(grid);
            form.Show(FindForm());
        }

        /// <summary>
        /// Asks for a file name and saves the chart there as an image.
        /// </summary>
        public void ShowImageExporter()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|BMP (*.bmp)|*.bmp", DefaultExt = "png" })
            {
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                ImageFormat[] formats = { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp };
                using (Bitmap bitmap = new Bitmap(Width, Height))
                {
                    DrawToBitmap(bitmap, new Rectangle(Point.Empty, Size));
                    bitmap.Save(dialog.FileName, formats[dialog.FilterIndex - 1]);
                }
            }
        }
    }
}
