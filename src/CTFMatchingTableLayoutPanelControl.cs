using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
namespace SYMETRO.UserInterfaces
{
    /// <summary>
    /// A grid with one matching row per record. Column 0 holds the row's label with its RowGuid,
    /// and the row's last row is a filler. It handles selection and a context menu built per click.
    /// </summary>
    public class CTFMatchingTableLayoutPanelControl : TableLayoutPanel
    {
        /// <summary>
        /// This width is reserved as right padding so the vertical scroll bar never covers the last
        /// column.
        /// </summary>
        public readonly int VertScrollWidth = SystemInformation.VerticalScrollBarWidth;
        private Control m_Selectedcontrol;
        public CTFMatchingTableLayoutPanelControl()
        {
            //Basic properties for Table Layout Panel
            ResizeRedraw = true;
            HorizontalScroll.Visible = false;
            HorizontalScroll.Enabled = false;
            DoubleBuffered = true;
            Padding = new System.Windows.Forms.Padding(0, 0, VertScrollWidth, 0);
            configureContextMenu();
        }
        
        /// <summary>
        /// Maps a column index to the menu items offered for that column. The AddAsNewPupil event
        /// expects key 0 to be filled before anyone subscribes.
        /// </summary>
        private readonly Dictionary<int, ToolStripMenuItem[]> m_RecordLevelMenuItems =
            new Dictionary<int, ToolStripMenuItem[]>();
        public Dictionary<int, ToolStripMenuItem[]> RecordLevelMenuItems
        {
            get { return m_RecordLevelMenuItems; }
        }
        /// <summary>
        /// Gets value abt Vertical Scrol Bar
        /// </summary>
        public bool VerScrollBar
        {
            get { return VScroll; }
        }
        /// <summary>
        /// Gets or sets the SelectedControl in the TableLayoutPanel
        /// </summary>
        public Control SelectedControl
        {
            get
            {
                return m_Selectedcontrol;
            }
            set
            {
                int selectedControlrow = 0;
                // The previous button is deselected first. Its Leave handler is removed, its type
                // colour restored, and its row borders reset to 1.
                if (m_Selectedcontrol is CTFMatchingPupilIndicatorButtonControl)
                {
                    CTFMatchingPupilIndicatorButtonControl prevCntrl = (CTFMatchingPupilIndicatorButtonControl)m_Selectedcontrol;
                    m_Selectedcontrol.Leave -= new EventHandler(m_Selectedcontrol_LostFocus);
                    prevCntrl.BackColor = prevCntrl.OriginalBackColor;
                    selectedControlrow = GetRow(prevCntrl);
                    makeRowSelection(false, selectedControlrow);
                }
                // Passing null only clears the field. The visual deselection above has already
                // run.
                if (value == null)
                    m_Selectedcontrol = value;
                else if (value is CTFMatchingPupilIndicatorButtonControl)
                {
                    ((CTFMatchingPupilIndicatorButtonControl)value).BackColor = CTFMatchingPupilIndicatorButtonControl.SelectionBackColor;
                    m_Selectedcontrol = value;
                    selectedControlrow = GetRow(value);
                    // Focus must come before makeRowSelection. That method skips the focused
                    // button, so only its row neighbours get the thick border, and the Leave
                    // handler thickens this one once focus moves away.
                    m_Selectedcontrol.Focus();
                    makeRowSelection(true, selectedControlrow);
                    m_Selectedcontrol.Leave += new EventHandler(m_Selectedcontrol_LostFocus);
                }
                else if (value is CTFMatchingLabelIndicatorControl)
                {
                    // Clicking a row label selects the button in column 1 of the same row through
                    // a recursive call.
                    SelectedControl = GetControlFromPosition(1, GetRow(value));
                    SelectedControl.Focus();
                }
            }
        }
        /// <summary>
        /// Event Handler delegate for control's lostfocus event
        /// </summary>
        /// <param name="sender">Object that raised this event</param>
        /// <param name="e">EventArguement</param>
        private void m_Selectedcontrol_LostFocus(object sender, EventArgs e)
        {
            ((CTFMatchingPupilIndicatorButtonControl)m_Selectedcontrol).FlatAppearance.BorderSize = 2;
        }
        /// <summary>
        /// Gets all control list from CTFMatchingPupilIndicatorButtonControl type from a single row.
        /// </summary>
        /// <param name="rowIndex">Row number to be focussed from the tableLayoutPanel</param>
        /// <param name="startColumn">Starting column index to start the search</param>
        /// <returns>A list of controls on first found position in the row uptill end of the 
        /// row of that type</returns>
        public System.Collections.Generic.List<CTFMatchingPupilIndicatorButtonControl> 
        GetAllControlsFromARow(int rowIndex, int startColumn)
        { 
            System.Collections.Generic.List<CTFMatchingPupilIndicatorButtonControl> targetControlsList =
                new System.Collections.Generic.List<CTFMatchingPupilIndicatorButtonControl>();
            // Empty cells and cells of other types are skipped. The result is in column order.
            for (int colIndex = startColumn; colIndex < ColumnCount; colIndex++)
            {
                CTFMatchingPupilIndicatorButtonControl ctrl = GetControlFromPosition(colIndex, rowIndex)
                    as CTFMatchingPupilIndicatorButtonControl;
                if (ctrl != null)
                    targetControlsList.Add(ctrl);
            }
            return targetControlsList;
        }
        /// <summary>
        /// Gets all controls from a single column only.
        /// </summary>
        /// <param name="colIndex">The column index from where to pick up controls</param>
        /// <returns>List of CTFMatchingPupilIndicatorButtonControl types in success, else empty list</returns>
        public System.Collections.Generic.List<CTFMatchingPupilIndicatorButtonControl>
            GetAllControlsFromAColumn(int colIndex)
        {
            System.Collections.Generic.List<CTFMatchingPupilIndicatorButtonControl> targetControlsList =
                new System.Collections.Generic.List<CTFMatchingPupilIndicatorButtonControl>();
            foreach (Control ctrl in Controls)
            {
                // Buttons that span columns are matched on their starting column only.
                if (ctrl is CTFMatchingPupilIndicatorButtonControl && (GetColumn(ctrl) == colIndex))
                    targetControlsList.Add((CTFMatchingPupilIndicatorButtonControl)ctrl);
            }
            return targetControlsList;
        }
        /// <summary>
        /// Changes the border of the selected control area to make the selection look more prominent,
        /// saves lot of cost in term of Draw operations, which were being raised in both context menu opening
        /// and SelectedControl(property)Set call; Looks good and bug free.
        /// </summary>
        /// <param name="select">true for selecting, false for de-selecting</param>
        /// <param name="rowIndex">Row Number to Select</param>
        private void makeRowSelection(bool select, int rowIndex)
        {
            // Only runs when there are more than two rows. Column 0, which holds the row label, is
            // left out of the search.
            if (RowCount > 2)
            {
                int selectionBorder = (select) ? 2 : 1;
                System.Collections.Generic.List<CTFMatchingPupilIndicatorButtonControl> targetList
                                   = GetAllControlsFromARow(rowIndex, 1);
                targetList.ForEach((cntr) =>
                {
                    // When selecting, the focused button keeps its border. When deselecting, every
                    // button is reset to 1.
                    if (!cntr.Focused || !select)
                        cntr.FlatAppearance.BorderSize = selectionBorder;
                });
            }
        }
        /// <summary>
        /// Clears the TableLayoutpanel collection
        /// </summary>
        public void Clear()
        {
            //Loop to destory all controls in the panel
            for (int ctrlCntr = Controls.Count - 1; ctrlCntr >= 0; ctrlCntr--)
            {
                // The loop walks backwards because Dispose also removes the control from this
                // collection. Controls tagged "Static" survive a clear.
                if (Controls[ctrlCntr].Tag == null || Controls[ctrlCntr].Tag.ToString() != "Static")
                {
                    Controls[ctrlCntr].Visible = false;
                    Controls[ctrlCntr].Dispose();
                }
            }
            //Getting rid of selection
            m_Selectedcontrol = null;
            // This leaves a single full-height row, so any static controls that remain still have
            // a row to sit in.
            RowStyles.Clear();
            RowCount = 1;
            RowStyles.Add(new RowStyle(SizeType.Percent, 100));
        }
        /// <summary>
        /// Create a new row and add a default blank princible control to the same row
        /// so that the total height of the rows do not exceed the height of the control.
        /// </summary>
        public void AddBoundaries()
        {
            //Adding a row anda filler label to the end of it, to push the prinicpal wrapper control.
            RowCount += 1;
            // A filler on a new last row that spans five columns and absorbs the leftover height.
            Label lblBoundary = new Label();
            lblBoundary.Margin = new Padding(0, 0, 0, 0);
            lblBoundary.Padding = new Padding(0, 0, 0, 0);
            lblBoundary.BackColor = BackColor;
            // The filler is 15 pixels high when the content is taller than the visible area, and 0
            // otherwise.
            lblBoundary.Size = (ClientRectangle.Height < DisplayRectangle.Height)
                ? new Size(0, 15) : new Size(0, 0);
            lblBoundary.Dock = DockStyle.Fill;
            Controls.Add(lblBoundary);
            SetColumn(lblBoundary, 0);
            SetColumnSpan(lblBoundary, 5);
            SetRow(lblBoundary, RowCount - 1);
        }
        /// <summary>
        /// Assumes by default the match pupil guid is in the first column
        /// </summary>
        /// <param name="rowGuid">the matchPupil Guid</param>
        /// <returns>the TableLayoutPanelCellPosition object containing the row and column numbers</returns>
        public TableLayoutPanelCellPosition GetRowPossitionFromRowGUID(Guid rowGuid)
        {
            TableLayoutPanelCellPosition targetPosition = new TableLayoutPanelCellPosition();
            // The last row is the filler and is skipped. When nothing matches, the default
            // position (0, 0) is returned.
            for (int rowCntr = 0; rowCntr < RowCount - 1; rowCntr++)
            {
                CTFMatchingLabelIndicatorControl tempCntrl = GetControlFromPosition(0, rowCntr)
                    as CTFMatchingLabelIndicatorControl;
                if (tempCntrl != null && tempCntrl.RowGuid == rowGuid)
                {
                    targetPosition = GetPositionFromControl(tempCntrl);
                    break;
                }
            }
            return targetPosition;
        }
        /// <summary>
        /// Removes the Row from the TableLayoutPanel, with Sclling off and en
        /// only few methods are called which need reconfiguration but are kept as is to actually
        /// complete what it does.
        /// </summary>
        /// <param name="index">Index of the row to be removed</param>
        public void RemoveRow(int index)
        {
            // Layout stays suspended and scrolling stays off while cells are removed and the rows
            // below are moved up.
            SuspendLayout();
            AutoScroll = false;
            for (int colIndex = 0; colIndex < ColumnCount; colIndex++)
            {
                Control targetControl = GetControlFromPosition(colIndex, index);
                if (Controls.Contains(targetControl))
                {
                    Controls.Remove(targetControl);
                    targetControl.Dispose();
                }
            }
            if (RowCount > 0)
                RowCount -= 1;
            // Every control below the removed row moves up one. For example, removing row 2 puts
            // row 5 into row 4.
            foreach (Control ctrl in Controls)
            {
                int ctrlRow = GetRow(ctrl);
                if (ctrlRow > index)
                    SetRow(ctrl, ctrlRow - 1);
            }
            ResumeLayout(true);
            AutoScroll = true;
            // When everything fits without scrolling, bottom padding is added as well as right
            // padding.
            if (ClientRectangle.Height >= DisplayRectangle.Height)
                Padding = new System.Windows.Forms.Padding(0, 0, VertScrollWidth, VertScrollWidth);
        }
        /// <summary>
        /// Event - Add as new Pupil
        /// </summary>
        public event EventHandler AddAsNewPupil
        {
            // Handlers attach to the first item of the column-0 list. The dictionary indexer
            // throws if key 0 is missing.
            add
            {
                ((ToolStripMenuItem)m_RecordLevelMenuItems[0].GetValue(0)).Click += value;
            }
            remove
            {
                ((ToolStripMenuItem)m_RecordLevelMenuItems[0].GetValue(0)).Click -= value;
            }
        }
        #region ContextMenu Configurations
        /// <summary>
        /// Configure the context menu
        /// </summary>
        private void configureContextMenu()
        {
            ContextMenuStrip = new ContextMenuStrip();
            // Removing before adding keeps exactly one Opening subscription.
            ContextMenuStrip.Opening -= new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
            ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
            ContextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(ContextMenuStrip_Closed);
            ContextMenuStrip.Opacity = 0.9;
            ContextMenuStrip.BackColor = System.Drawing.Color.Lavender;
            ContextMenuStrip.DropShadowEnabled = true;
        }
        /// <summary>
        /// Event Handler for the CtxMenu Closed event
        /// Clearing all the items on closed event to prevent memory overflow exception.
        /// </summary>
        /// <param name="sender">Sender of the object, raised this event</param>
        /// <param name="e">EvenArguement, Useless foe both controls, just for consistency</param>
        public void ContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // The shared items are detached after each showing, so the next opening can add them
            // again.
            ContextMenuStrip.Items.Clear();
        }
        /// <summary>
        /// Event Handler for the CtxMenu Opening event
        /// </summary>
        /// <param name="sender">Sender of the object, raised this event</param>
        /// <param name="e">EventArguement, Useless foe both controls, just for consistency</param>
        public void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip.Items.Clear();
            // The control under the mouse decides which items are shown. If no control is there,
            // the menu ends up empty.
            Control ctrl = GetChildAtPoint(PointToClient(Cursor.Position));
            ContextMenuStrip.Opening -= new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
            ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
            if (ctrl != null)
            {
                // Column 4 of the clicked row holds either a button or a status label, and that
                // decides the menu.
                string selectedPupilText = GetControlFromPosition(4, GetRow(ctrl)).Text;
                int ctrlCol = GetColumn(ctrl);
                // When column 4 holds a button, the clicked column's whole item list is offered.
                if (GetControlFromPosition(4, GetRow(ctrl)) is CTFMatchingPupilIndicatorButtonControl)
                {
                    if (m_RecordLevelMenuItems.ContainsKey(ctrlCol))
                        ContextMenuStrip.Items.AddRange(m_RecordLevelMenuItems[ctrlCol]);
                }
                else
                {
                    // For a status row, only clicks in column 1 get a menu.
                    if (GetControlFromPosition(4, GetRow(ctrl)) is CTFMatchingLabelIndicatorControl
                        && ctrlCol == 1)
                    {
                        // The "will not be imported" status offers item 0 of column 1's list, and
                        // the new-pupil status offers item 1.
                        if (selectedPupilText == CTFPupilMathchingUserControl.S_PupilWillNotImported)
                        {
                            if (m_RecordLevelMenuItems.ContainsKey(ctrlCol)
                                && m_RecordLevelMenuItems[ctrlCol].Length > 0)
                                ContextMenuStrip.Items.Add(m_RecordLevelMenuItems[ctrlCol].GetValue(0) as ToolStripMenuItem);
                        }
                        else if (selectedPupilText == CTFPupilMathchingUserControl.S_NEW_PUPIL
                               && m_RecordLevelMenuItems.ContainsKey(ctrlCol)
                                && m_RecordLevelMenuItems[ctrlCol].Length > 1)
                            ContextMenuStrip.Items.Add(m_RecordLevelMenuItems[ctrlCol].GetValue(1) as ToolStripMenuItem);
                    }
                }
                // The Tag tells the menu item handlers which control was right-clicked.
                ContextMenuStrip.Tag = ctrl;
                ctrl.ContextMenuStrip = ContextMenuStrip;
            }
            // An empty menu is cancelled so no blank popup appears.
            if (ContextMenuStrip.Items.Count < 1)
            {
                ContextMenuStrip.Hide();
                e.Cancel = true;
            }
            else
                e.Cancel = false;
        }
        #endregion
    }
}
