// Stand-in for the DevExpress reports (DevExpress.XtraReports.UI, XtraPrinting and the scheduler
// report base class): a report is a tree of bands and controls that keeps its settings; it renders
// nothing, and its preview is a window with the report's charts drawn by the ChartControl stand-in.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPrinting
{
    public enum TextAlignment { TopLeft }

    public enum BorderSide { None }

    public class PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
            Dpi = dpi;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
        public float Dpi { get; }
    }
}

namespace DevExpress.XtraReports.UI
{
    public enum MultiColumnMode { None, UseColumnCount }

    public enum ChartImageType { Metafile, Bitmap }

    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter }

    public enum SnappingMode { None }

    public class XRControl : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public PaddingInfo Padding { get; set; }
        public List<XRControl> Controls { get; } = new List<XRControl>();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MultiColumn
    {
        public int ColumnCount { get; set; }
        public MultiColumnMode Mode { get; set; }
    }

    public class Band : XRControl
    {
        public float HeightF { get; set; }
        public float Dpi { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public MultiColumn MultiColumn { get; } = new MultiColumn();
    }

    public class DetailBand : Band { }

    public class ChartLegend
    {
        public string Name { get; set; }
        public DefaultBoolean Visibility { get; set; }
    }

    public class XRChart : XRControl
    {
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public XYDiagram Diagram { get; set; } = new XYDiagram();
        public ChartImageType ImageType { get; set; }
        public ChartLegend Legend { get; } = new ChartLegend();
        public List<Series> Series { get; } = new List<Series>();
        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set { Series.Clear(); Series.AddRange(value); }
        }
    }

    public class XRTable : XRControl
    {
        public List<XRTableRow> Rows { get; } = new List<XRTableRow>();
    }

    public class XRTableRow : XRControl
    {
        public List<XRTableCell> Cells { get; } = new List<XRTableCell>();
        public double Weight { get; set; }
    }

    public class XRTableCell : XRControl
    {
        public bool Multiline { get; set; }
        public string Text { get; set; }
        public double Weight { get; set; }
    }

    public class DesignerOptions
    {
        public bool ShowDesignerHints { get; set; }
        public bool ShowExportWarnings { get; set; }
        public bool ShowPrintingWarnings { get; set; }
    }

    public class XlsExportOptions
    {
        public bool ExportHyperlinks { get; set; }
        public bool RasterizeImages { get; set; }
    }

    public class ExportOptions
    {
        public XlsExportOptions Xls { get; } = new XlsExportOptions();
        public XlsExportOptions Xlsx { get; } = new XlsExportOptions();
    }

    public class XtraReport : Component, ISupportInitialize
    {
        public List<Band> Bands { get; } = new List<Band>();
        public DesignerOptions DesignerOptions { get; } = new DesignerOptions();
        public ExportOptions ExportOptions { get; } = new ExportOptions();
        public float Dpi { get; set; }
        public Margins Margins { get; set; }
        public int PageHeight { get; set; }
        public int PageWidth { get; set; }
        public PaperKind PaperKind { get; set; }
        public ReportUnit ReportUnit { get; set; }
        public float SnapGridSize { get; set; }
        public SnappingMode SnappingMode { get; set; }
        public string Version { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Opens a window that draws the report's charts.</summary>
        public void ShowPreview()
        {
            // This stub shows a plain form with no pages, tables or text, and every chart is
            // docked to fill the same area. DevExpress builds the report document and shows its
            // pages in a print preview window.
            Form preview = new Form { Text = "Предварительный просмотр", Size = new Size(500, 700) };
            foreach (XRChart chart in Bands.SelectMany(b => b.Controls).OfType<XRChart>())
            {
                ChartControl control = new ChartControl { Dock = DockStyle.Fill, Diagram = chart.Diagram };
                control.Series.AddRange(chart.Series);
                preview.Controls.Add(control);
            }
            preview.Show();
        }
    }
}

namespace DevExpress.XtraScheduler.Reporting
{
    public class XtraSchedulerReport : XtraReports.UI.XtraReport { }
}
