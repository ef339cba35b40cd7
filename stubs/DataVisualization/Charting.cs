// Stand-in for System.Windows.Forms.DataVisualization.Charting (Chart, ChartArea, Legend, Series,
// DataPoint, tooltips): only the members WeixinCustomerAddStatForm calls. The chart draws each series
// as a polyline over its chart area's X range; the legend lists the series names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Spline, Column, Bar }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum ChartValueType { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time, DateTimeOffset }
    public enum ChartElementType { Nothing, Title, PlottingArea, Axis, TickMarks, Gridlines, StripLines, AxisLabelImage, AxisLabels, AxisTitle, ScrollBarThumbTracker, ScrollBarSmallDecrement, ScrollBarSmallIncrement, ScrollBarLargeDecrement, ScrollBarLargeIncrement, ScrollBarZoomReset, DataPoint, DataPointLabel, LegendArea, LegendTitle, LegendHeader, LegendItem, Annotation }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.Gray;
    }

    public class Axis
    {
        public double Maximum { get; set; } = double.NaN;
        public double Minimum { get; set; } = double.NaN;
        public Grid MajorGrid { get; } = new Grid();
    }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public string Name { get; set; } = "";
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[] { 0 };
    }

    public class DataPointCustomProperties
    {
        public bool IsVisibleInLegend { get; set; } = true;
    }

    public class DataPointCollection : List<DataPoint>
    {
        /// <summary>
        /// Adds one point per item of the data source: X from the xField, Y from the (comma separated) yFields.
        /// Items are DataRow-like (indexer by column name) or objects with properties of those names.
        /// </summary>
        public void DataBind(IEnumerable dataSource, string xField, string yFields, string otherFields)
        {
            Clear();
            foreach (object item in dataSource)
            {
                DataPoint p = new DataPoint();
                p.XValue = Convert.ToDouble(read(item, xField));
                string[] ys = yFields.Split(',');
                p.YValues = new double[ys.Length];
                for (int i = 0; i < ys.Length; i++)
                    p.YValues[i] = Convert.ToDouble(read(item, ys[i].Trim()));
                Add(p);
            }
        }

        private static object read(object item, string field)
        {
            PropertyInfo indexer = item.GetType().GetProperty("Item", new Type[] { typeof(string) });
            if (indexer != null)
                return indexer.GetValue(item, new object[] { field });
            return item.GetType().GetProperty(field).GetValue(item, null);
        }
    }

    public class Series
    {
        private static readonly Color[] palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Teal, Color.Crimson, Color.SlateGray };
        private static int next_color;

        public Series() : this("") { }

        public Series(string name)
        {
            Name = name;
            Color = palette[next_color++ % palette.Length];
        }

        public string Name { get; set; }
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public Color Color { get; set; }
        public Color MarkerColor { get; set; }
        public Color MarkerBorderColor { get; set; }
        public int MarkerSize { get; set; } = 5;
        public MarkerStyle MarkerStyle { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public DataPointCustomProperties EmptyPointStyle { get; } = new DataPointCustomProperties();
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class NamedCollection<T> : List<T>
    {
        private readonly Func<T, string> name_;

        internal NamedCollection(Func<T, string> name)
        {
            name_ = name;
        }

        public T this[string name]
        {
            get
            {
                foreach (T t in this)
                    if (name_(t) == name)
                        return t;
                throw new ArgumentException("没有这个名字: " + name);
            }
        }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; }
        public int PointIndex { get; set; }
        public Series Series { get; set; }
    }

    public class ToolTipEventArgs : EventArgs
    {
        public ToolTipEventArgs(int x, int y, string text, HitTestResult result)
        {
            X = x;
            Y = y;
            Text = text;
            HitTestResult = result;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        public string Text { get; set; }
        public HitTestResult HitTestResult { get; private set; }
    }

    public class Chart : Control, ISupportInitialize
    {
        private readonly ToolTip tip_ = new ToolTip();
        private string last_tip_;

        public Chart()
        {
            Series = new NamedCollection<Series>(s => s.Name);
            ChartAreas = new NamedCollection<ChartArea>(a => a.Name);
            Legends = new NamedCollection<Legend>(l => l.Name);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public NamedCollection<Series> Series { get; private set; }
        public NamedCollection<ChartArea> ChartAreas { get; private set; }
        public NamedCollection<Legend> Legends { get; private set; }

        public event EventHandler<ToolTipEventArgs> GetToolTipText;

        public void BeginInit() { }

        public void EndInit() { }

        private RectangleF plot()
        {
            return new RectangleF(40, 10, Math.Max(1, Width - 200), Math.Max(1, Height - 40));
        }

        private void range(out double x0, out double x1, out double y1)
        {
            x0 = double.MaxValue; x1 = double.MinValue; y1 = 1;
            foreach (Series s in Series)
                foreach (DataPoint p in s.Points)
                {
                    x0 = Math.Min(x0, p.XValue);
                    x1 = Math.Max(x1, p.XValue);
                    y1 = Math.Max(y1, p.YValues[0]);
                }
            if (ChartAreas.Count > 0)
            {
                if (!double.IsNaN(ChartAreas[0].AxisX.Minimum)) x0 = ChartAreas[0].AxisX.Minimum;
                if (!double.IsNaN(ChartAreas[0].AxisX.Maximum)) x1 = ChartAreas[0].AxisX.Maximum;
            }
            if (x0 > x1) { x0 = 0; x1 = 1; }
            if (x1 == x0) x1 = x0 + 1;
        }

        private PointF map(DataPoint p, RectangleF r, double x0, double x1, double y1)
        {
            return new PointF((float)(r.Left + (p.XValue - x0) / (x1 - x0) * r.Width), (float)(r.Bottom - p.YValues[0] / y1 * r.Height));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RectangleF r = plot();
            double x0, x1, y1;
            range(out x0, out x1, out y1);
            e.Graphics.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
            e.Graphics.DrawString(x0.ToString(), Font, Brushes.Black, r.Left, r.Bottom + 2);
            e.Graphics.DrawString(x1.ToString(), Font, Brushes.Black, r.Right - 20, r.Bottom + 2);
            e.Graphics.DrawString(y1.ToString(), Font, Brushes.Black, 2, r.Top);
            int legend_y = 10;
            foreach (Series s in Series)
            {
                using (Pen pen = new Pen(s.Color, 2))
                using (Brush brush = new SolidBrush(s.Color))
                {
                    List<PointF> pts = new List<PointF>();
                    foreach (DataPoint p in s.Points)
                        pts.Add(map(p, r, x0, x1, y1));
                    if (pts.Count > 1)
                        e.Graphics.DrawLines(pen, pts.ToArray());
                    foreach (PointF pt in pts)
                        e.Graphics.FillEllipse(brush, pt.X - s.MarkerSize / 2f, pt.Y - s.MarkerSize / 2f, s.MarkerSize, s.MarkerSize);
                    e.Graphics.FillRectangle(brush, r.Right + 10, legend_y + 4, 10, 6);
                    e.Graphics.DrawString(s.Name, Font, Brushes.Black, r.Right + 24, legend_y);
                    legend_y += 16;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (GetToolTipText == null)
                return;
            RectangleF r = plot();
            double x0, x1, y1;
            range(out x0, out x1, out y1);
            HitTestResult hit = new HitTestResult();
            foreach (Series s in Series)
                for (int i = 0; i < s.Points.Count; i++)
                {
                    PointF pt = map(s.Points[i], r, x0, x1, y1);
                    if (Math.Abs(pt.X - e.X) <= 4 && Math.Abs(pt.Y - e.Y) <= 4)
                    {
                        hit.ChartElementType = ChartElementType.DataPoint;
                        hit.PointIndex = i;
                        hit.Series = s;
                    }
                }
            ToolTipEventArgs args = new ToolTipEventArgs(e.X, e.Y, "", hit);
            GetToolTipText(this, args);
            if (args.Text != last_tip_)
            {
                last_tip_ = args.Text;
                tip_.SetToolTip(this, args.Text);
            }
        }
    }
}
