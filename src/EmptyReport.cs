/*
 * Scheduler report whose constructor only runs designer setup, giving one empty detail band.
 */
using DevExpress.XtraScheduler.Reporting;

namespace SmartView {
    public partial class EmptyReport : XtraSchedulerReport {
        public EmptyReport() {
            InitializeComponent();
        }
    }
}
