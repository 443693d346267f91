/*
 * Defines a scheduler report whose two-column detail band holds a one-row, three-cell table and a
 * rotated line chart of temperature against depth. InitializeComponent builds these controls
 * between matching BeginInit and EndInit calls, and the chart field is public so other code can
 * reach it.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler.Reporting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SmartView {
	public class Report : XtraSchedulerReport {
		private DevExpress.XtraReports.UI.DetailBand Detail;
		public DevExpress.XtraReports.UI.XRChart XrChart1;
		private DevExpress.XtraReports.UI.XRTable xrTable1;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
		private System.ComponentModel.IContainer components = null;

		public Report() : base() {
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
			DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.SeriesPoint seriesPoint1 = new DevExpress.XtraCharts.SeriesPoint(0D, new object[] { ((object)(1.2D)) });
			DevExpress.XtraCharts.SeriesPoint seriesPoint2 = new DevExpress.XtraCharts.SeriesPoint(1D, new object[] { ((object)(1.9D)) });
			DevExpress.XtraCharts.SeriesPoint seriesPoint3 = new DevExpress.XtraCharts.SeriesPoint(2D, new object[] { ((object)(4.6D)) });
			DevExpress.XtraCharts.SeriesPoint seriesPoint4 = new DevExpress.XtraCharts.SeriesPoint(3D, new object[] { ((object)(5.7D)) });
			DevExpress.XtraCharts.SeriesPoint seriesPoint5 = new DevExpress.XtraCharts.SeriesPoint(4D, new object[] { ((object)(8.9D)) });
			DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.XrChart1 = new DevExpress.XtraReports.UI.XRChart();
			this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
			this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
			this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
			((System.ComponentModel.ISupportInitialize)(this.XrChart1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			this.xrTable1,
			this.XrChart1});
			this.Detail.HeightF = 1260.852F;
			this.Detail.MultiColumn.ColumnCount = 2;
			this.Detail.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnCount;
			this.Detail.Name = "Detail";
			this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// XrChart1
			// 
			this.XrChart1.BorderColor = System.Drawing.Color.Black;
			this.XrChart1.Borders = DevExpress.XtraPrinting.BorderSide.None;
			xyDiagram1.AxisX.Reverse = true;
			xyDiagram1.AxisX.Title.Alignment = System.Drawing.StringAlignment.Far;
			xyDiagram1.AxisX.Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			xyDiagram1.AxisX.Title.Text = "Глубина, м";
			xyDiagram1.AxisX.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
			xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
			xyDiagram1.AxisX.WholeRange.AutoSideMargins = false;
			xyDiagram1.AxisX.WholeRange.SideMarginsValue = 0D;
			xyDiagram1.AxisY.Alignment = DevExpress.XtraCharts.AxisAlignment.Far;
			xyDiagram1.AxisY.Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			xyDiagram1.AxisY.Title.Text = "Температура, °C";
			xyDiagram1.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
			xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
			xyDiagram1.DefaultPane.EnableAxisXScrolling = DevExpress.Utils.DefaultBoolean.False;
			xyDiagram1.DefaultPane.EnableAxisXZooming = DevExpress.Utils.DefaultBoolean.False;
			xyDiagram1.DefaultPane.EnableAxisYScrolling = DevExpress.Utils.DefaultBoolean.False;
			xyDiagram1.DefaultPane.EnableAxisYZooming = DevExpress.Utils.DefaultBoolean.False;
			xyDiagram1.Rotated = true;
			this.XrChart1.Diagram = xyDiagram1;
			this.XrChart1.ImageType = DevExpress.XtraReports.UI.ChartImageType.Bitmap;
			this.XrChart1.Legend.Name = "Default Legend";
			this.XrChart1.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
			this.XrChart1.LocationFloat = new DevExpress.Utils.PointFloat(53.125F, 512.0833F);
			this.XrChart1.Name = "XrChart1";
			series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
			series1.CheckableInLegend = false;
			series1.CheckedInLegend = false;
			series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
			series1.Name = "Ряд 1";
			series1.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
			seriesPoint1,
			seriesPoint2,
			seriesPoint3,
			seriesPoint4,
			seriesPoint5});
			lineSeriesView1.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
			lineSeriesView1.LineMarkerOptions.BorderColor = System.Drawing.Color.Transparent;
			lineSeriesView1.LineMarkerOptions.BorderVisible = false;
			lineSeriesView1.LineMarkerOptions.Color = System.Drawing.Color.Transparent;
			lineSeriesView1.MarkerVisibility = DevExpress.Utils.DefaultBoolean.False;
			series1.View = lineSeriesView1;
			this.XrChart1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
			series1};
			this.XrChart1.SizeF = new System.Drawing.SizeF(215.625F, 748.769F);
			// 
			// xrTable1
			// 
			this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(10.0001F, 110.4167F);
			this.xrTable1.Name = "xrTable1";
			this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
			this.xrTableRow1});
			this.xrTable1.SizeF = new System.Drawing.SizeF(300F, 25F);
			// 
			// xrTableRow1
			// 
			this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
			this.xrTableCell1,
			this.xrTableCell2,
			this.xrTableCell3});
			this.xrTableRow1.Name = "xrTableRow1";
			this.xrTableRow1.Weight = 1D;
			// 
			// xrTableCell1
			// 
			this.xrTableCell1.Multiline = true;
			this.xrTableCell1.Name = "xrTableCell1";
			this.xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrTableCell1.Text = "xrTableCell1";
			this.xrTableCell1.Weight = 1D;
			// 
			// xrTableCell2
			// 
			this.xrTableCell2.Multiline = true;
			this.xrTableCell2.Name = "xrTableCell2";
			this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrTableCell2.Text = "xrTableCell2";
			this.xrTableCell2.Weight = 1D;
			// 
			// xrTableCell3
			// 
			this.xrTableCell3.Multiline = true;
			this.xrTableCell3.Name = "xrTableCell3";
			this.xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrTableCell3.Text = "xrTableCell3";
			this.xrTableCell3.Weight = 1D;
			// 
			// Report
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
			this.Detail});
			this.Version = "18.1";
			((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.XrChart1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
	}
}
