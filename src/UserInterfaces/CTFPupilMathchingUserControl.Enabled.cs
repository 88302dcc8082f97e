using System;

namespace SYMETRO.UserInterfaces {
    public partial class CTFPupilMathchingUserControl {
        /// <summary>
        /// Repaints the control when it is enabled or disabled, as Windows does. Mono repaints
        /// through Refresh, which this control overrides to rebuild its grid: every message box
        /// the grid shows disables the form while it is open, and the rebuild would lose the
        /// selected row and the pupil in the panes.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e) {
            Invalidate(true);
        }
    }
}
