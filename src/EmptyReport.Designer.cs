namespace SmartView {
    partial class EmptyReport {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Dpi = 254F;
            Detail.HeightF = 254F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // EmptyReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail });
            DesignerOptions.ShowDesignerHints = false;
            DesignerOptions.ShowExportWarnings = false;
            DesignerOptions.ShowPrintingWarnings = false;
            Dpi = 254F;
            ExportOptions.Xls.ExportHyperlinks = false;
            ExportOptions.Xls.RasterizeImages = false;
            ExportOptions.Xlsx.ExportHyperlinks = false;
            ExportOptions.Xlsx.RasterizeImages = false;
            Margins = new System.Drawing.Printing.Margins(254, 254, 254, 254);
            PageHeight = 3560;
            PageWidth = 2270;
            PaperKind = System.Drawing.Printing.PaperKind.APlus;
            ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            SnapGridSize = 25F;
            SnappingMode = DevExpress.XtraReports.UI.SnappingMode.None;
            Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }

        #endregion

        public DevExpress.XtraReports.UI.DetailBand Detail;
    }
}
