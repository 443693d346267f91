// Stand-in for the DevExpress chart control (DevExpress.XtraCharts): ChartControl draws each visible
// series as a line in its view's colour, from its points or from the DataSource members that the
// series names, on an XY diagram that may be rotated (argument axis upright) and reversed. Styling
// settings are kept and not drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Line, ScatterLine }

    public enum ScaleType { Auto, Numerical }

    public enum AxisAlignment { Near, Far }

    public class SeriesViewBase : ISupportInitialize
    {
        public Color Color { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MarkerOptions
    {
        public Color BorderColor { get; set; }
        public bool BorderVisible { get; set; }
        public Color Color { get; set; }
    }

    public class LineSeriesView : SeriesViewBase
    {
        public DefaultBoolean EnableAntialiasing { get; set; }
        public MarkerOptions LineMarkerOptions { get; } = new MarkerOptions();
        public DefaultBoolean MarkerVisibility { get; set; }
    }

    public class ScatterLineSeriesView : LineSeriesView { }

    public class SeriesPoint
    {
        public SeriesPoint(double argument, object[] values)
        {
            NumericalArgument = argument;
            Values = values.Select(Convert.ToDouble).ToArray();
        }

        public double NumericalArgument { get; }
        public double[] Values { get; }
    }

    public class Series : ISupportInitialize
    {
        public Series() : this(string.Empty, ViewType.Line) { }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = viewType == ViewType.ScatterLine ? new ScatterLineSeriesView() : new LineSeriesView();
        }

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public SeriesViewBase View { get; set; }
        public object DataSource { get; set; }
        public string ArgumentDataMember { get; set; }
        public List<string> ValueDataMembers { get; } = new List<string>();
        public ScaleType ArgumentScaleType { get; set; }
        public ScaleType ValueScaleType { get; set; }
        public string CrosshairLabelPattern { get; set; }
        public List<SeriesPoint> Points { get; } = new List<SeriesPoint>();
        public bool CheckableInLegend { get; set; }
        public bool CheckedInLegend { get; set; }
        public DefaultBoolean LabelsVisibility { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// (argument, value) pairs: from each DataSource item's members named by ArgumentDataMember
        /// and the first ValueDataMembers entry (matched without regard to case), else from Points.
        /// </summary>
        internal List<PointF> GetPoints()
        {
            IEnumerable items = DataSource as IEnumerable;
            if (items == null || ArgumentDataMember == null || ValueDataMembers.Count == 0)
                return Points.Select(p => new PointF((float)p.NumericalArgument, (float)p.Values[0])).ToList();
            List<PointF> points = new List<PointF>();
            // Every argument has to convert to a number here, whatever ArgumentScaleType says.
            // DevExpress can also plot text or dates as arguments.
            foreach (object item in items)
            {
                PropertyDescriptorCollection members = TypeDescriptor.GetProperties(item);
                points.Add(new PointF(Convert.ToSingle(members.Find(ArgumentDataMember, true).GetValue(item)),
                    Convert.ToSingle(members.Find(ValueDataMembers[0], true).GetValue(item))));
            }
            return points;
        }
    }

    public class AxisTitle
    {
        public StringAlignment Alignment { get; set; }
        public Font Font { get; set; }
        public string Text { get; set; }
        public DefaultBoolean Visibility { get; set; }
    }

    public class WholeRange
    {
        public bool AutoSideMargins { get; set; }
        public double SideMarginsValue { get; set; }
    }

    public class Axis
    {
        public bool Reverse { get; set; }
        public AxisTitle Title { get; } = new AxisTitle();
        public string VisibleInPanesSerializable { get; set; }
        public WholeRange WholeRange { get; } = new WholeRange();
        public AxisAlignment Alignment { get; set; }
    }

    public class XYDiagramPane
    {
        public DefaultBoolean EnableAxisXScrolling { get; set; }
        public DefaultBoolean EnableAxisXZooming { get; set; }
        public DefaultBoolean EnableAxisYScrolling { get; set; }
        public DefaultBoolean EnableAxisYZooming { get; set; }
    }

    public class XYDiagram : ISupportInitialize
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();
        /// <summary>True puts the argument axis (X) upright and the value axis (Y) across.</summary>
        public bool Rotated { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ChartControl : Control
    {
        public ChartControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public List<Series> Series { get; } = new List<Series>();
        public XYDiagram Diagram { get; set; } = new XYDiagram();

        /// <summary>
        /// This stub draws only a grey frame, one polyline per series (a small circle for a lone
        /// point), the value at each end of both axes, and the titles joined on one line below.
        /// DevExpress also draws tick labels along the axes, gridlines and a legend.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = new Rectangle(50, 10, Math.Max(Width - 70, 1), Math.Max(Height - 50, 1));
            e.Graphics.DrawRectangle(Pens.Gray, area);
            var lines = Series.Where(s => s.Visible).Select(s => new { s.View.Color, Points = s.GetPoints() }).Where(l => l.Points.Count > 0).ToList();
            if (lines.Count == 0)
                return;
            List<PointF> all = lines.SelectMany(l => l.Points).ToList();
            float minX = all.Min(p => p.X), maxX = Math.Max(all.Max(p => p.X), minX + 1e-3F);
            float minY = all.Min(p => p.Y), maxY = Math.Max(all.Max(p => p.Y), minY + 1e-3F);
            Func<PointF, PointF> place = p =>
            {
                float fx = (p.X - minX) / (maxX - minX), fy = (p.Y - minY) / (maxY - minY);
                if (Diagram.AxisX.Reverse) fx = 1 - fx;
                if (Diagram.AxisY.Reverse) fy = 1 - fy;
                return Diagram.Rotated
                    ? new PointF(area.Left + fy * area.Width, area.Bottom - fx * area.Height)
                    : new PointF(area.Left + fx * area.Width, area.Bottom - fy * area.Height);
            };
            // Every series whose view colour is left empty (alpha 0) is drawn in the control's
            // ForeColor here. DevExpress gives each such series its own palette colour instead.
            foreach (var line in lines)
                using (Pen pen = new Pen(line.Color.A == 0 ? ForeColor : line.Color, 2))
                {
                    PointF[] points = line.Points.Select(place).ToArray();
                    if (points.Length > 1)
                        e.Graphics.DrawLines(pen, points);
                    else
                        e.Graphics.DrawEllipse(pen, points[0].X - 2, points[0].Y - 2, 4, 4);
                }
            // The ends of both axes, and the axis titles.
            foreach (PointF end in new[] { new PointF(minX, minY), new PointF(maxX, maxY) })
            {
                PointF at = place(end);
                e.Graphics.DrawString(end.X.ToString("0.##"), Font, Brushes.Black, Diagram.Rotated ? 2 : at.X - 10, Diagram.Rotated ? at.Y - 6 : area.Bottom + 2);
                e.Graphics.DrawString(end.Y.ToString("0.##"), Font, Brushes.Black, Diagram.Rotated ? at.X - 10 : 2, Diagram.Rotated ? area.Bottom + 2 : at.Y - 6);
            }
            string titles = string.Join("   ", new[] { Diagram.AxisX.Title.Text, Diagram.AxisY.Title.Text }.Where(t => !string.IsNullOrEmpty(t)));
            e.Graphics.DrawString(titles, Font, Brushes.Gray, area.Left, area.Bottom + 18);
        }
    }
}
