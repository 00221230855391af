// Stand-in for the FastReport .NET preview window and its MSChart object: one window that shows the
// report's visible texts and logo, its rows in a grid, and its chart filled from the rows.
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Linq;

namespace FastReport.MSChart
{
    // The chart model that the callers set up (Mono's System.Windows.Forms.DataVisualization is not implemented).
    public class Axis
    {
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        /// <summary>
        /// Interval and LabelStyle.Angle are stored but ChartView never reads them, so labels are
        /// neither spaced nor rotated, unlike the MS Chart axis, which applies both.
        /// </summary>
        public double Interval { get; set; }
    }

    public class LabelStyle
    {
        public int Angle { get; set; }
    }

    public class ChartArea
    {
        public Axis AxisX { get; } = new Axis();
    }

    public class Series
    {
        public string Name;
        public string YColumn;
        public readonly List<KeyValuePair<string, double>> Points = new List<KeyValuePair<string, double>>();
    }

    public class Chart
    {
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea> { new ChartArea() };
        public List<Series> Series { get; } = new List<Series>();
    }

    public class MSChartObject : Base
    {
        public Chart Chart { get; } = new Chart();
        internal string XColumn;

        internal MSChartObject(XElement e)
        {
            Name = (string)e.Attribute("Name");
            XColumn = (string)e.Attribute("XColumn");
            foreach (XElement s in e.Elements("Series"))
                Chart.Series.Add(new Series { Name = (string)s.Attribute("Name"), YColumn = (string)s.Attribute("YColumn") });
        }
    }

    /// <summary>Draws the chart's series as bars, one group per X value.</summary>
    public class ChartView : Control
    {
        public Chart Chart { get; }

        internal ChartView(Chart chart)
        {
            Chart = chart;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Chart.Series.Count == 0 || Chart.Series[0].Points.Count == 0)
                return;
            int groups = Chart.Series[0].Points.Count, bars = Chart.Series.Count;
            double max = Math.Max(1, Chart.Series.SelectMany(s => s.Points).Max(p => p.Value));
            float w = (float)Width / groups, h = Height - 20;
            Brush[] brushes = { Brushes.SteelBlue, Brushes.IndianRed, Brushes.SeaGreen };
            for (int i = 0; i < groups; i++)
            {
                for (int j = 0; j < bars; j++)
                {
                    float bh = (float)(Chart.Series[j].Points[i].Value / max * h);
                    e.Graphics.FillRectangle(brushes[j % brushes.Length], i * w + j * w / bars, h - bh, w / bars - 1, bh);
                }
                e.Graphics.DrawString(Chart.Series[0].Points[i].Key, Font, Brushes.Black, i * w, h);
            }
        }
    }
}

namespace FastReport
{
    using FastReport.MSChart;

    internal class PreviewForm : Form
    {
        internal PreviewForm(Report report)
        {
            Text = "Preview - " + report.Name;
            Size = new Size(800, 600);
            FlowLayoutPanel page = new FlowLayoutPanel { Name = "Page1", Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            foreach (Base o in report.Objects)
            {
                if (!o.Visible)
                    continue;
                // Everything is laid out on one page, so [Page] always becomes 1, whereas
                // FastReport gives each prepared page its own number.
                if (o is TextObject)
                    page.Controls.Add(new Label { Name = o.Name, AutoSize = true, Text = report.Expand(((TextObject)o).Text).Replace("[Page]", "1") });
                else if (o is PictureObject && ((PictureObject)o).Image != null)
                    page.Controls.Add(new PictureBox { Name = o.Name, Image = ((PictureObject)o).Image, SizeMode = PictureBoxSizeMode.AutoSize });
                else if (o is DataBand)
                {
                    DataGridView grid = new DataGridView { Name = o.Name, Width = 760, Height = 300, ReadOnly = true, AllowUserToAddRows = false };
                    // The grid always shows report.Data and ignores the band's DataSource, while a
                    // FastReport DataBand prints the rows of its own data source.
                    grid.DataSource = report.Data;
                    page.Controls.Add(grid);
                }
                else if (o is MSChartObject)
                {
                    MSChartObject chart = (MSChartObject)o;
                    foreach (Series s in chart.Chart.Series)
                    {
                        s.Points.Clear();
                        foreach (DataRow row in report.Data.Rows)
                            s.Points.Add(new KeyValuePair<string, double>(Convert.ToString(row[chart.XColumn]), Convert.ToDouble(row[s.YColumn])));
                    }
                    page.Controls.Add(new ChartView(chart.Chart) { Name = o.Name, Size = new Size(760, 300) });
                }
            }
            Controls.Add(page);
        }
    }
}
