using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYMETRO.UserInterfaces
{
    public partial class CTFPupilMathchingUserControl
    {
        /// <summary>
        /// Repaints the control when it is enabled or disabled, as Windows does. Mono repaints
        /// through Refresh, which this control overrides to rebuild its grid: every message box
        /// the grid shows disables the form while it is open, and the rebuild would lose the
        /// selected row and the pupil in the panes.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate(true);
        }

        /// <summary>
        /// Mono clips a centred link label's text to an area measured off centre, so the
        /// Indicator heading takes its text's size and its header cell centres it. Mono also
        /// leaves docked cells out of a panel's scroll area, so the grid's scroll area is set
        /// to the height of its rows at every layout.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();
            linkLabelIndicator.Dock = DockStyle.None;
            linkLabelIndicator.Anchor = AnchorStyles.None;
            linkLabelIndicator.AutoSize = true;
            ctfMatchingTableLayoutPanelControl.Layout += delegate
            {
                ctfMatchingTableLayoutPanelControl.AutoScrollMinSize = new Size(0, ctfMatchingTableLayoutPanelControl.GetPreferredSize(Size.Empty).Height);
            };
        }
    }
}
