// Stand-in for the DevExpress grid and editors, written for this project from the calls its
// screens make: the grid control, built on a WinForms DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows the rows of its DataSource (a DataTable, DataView or IList) through its MainView, a
    /// GridView whose columns say which fields are shown and how. A DataGridView fills the
    /// control and does the showing, selecting and editing.
    /// When the data source is set (or RefreshDataSource is called), columns are made from its
    /// fields if the view has none and AutoPopulateColumns is set, or if no column of the view
    /// names a field. Changes to the view's columns show at once.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// The row handle that stands for no row.
        /// </summary>
        public const int InvalidRowHandle = int.MinValue;

        private readonly GridTable grid;
        private readonly ViewStyleCollection styles = new ViewStyleCollection();
        private BaseView mainView;
        private object dataSource;
        private int updateCount;
        private bool rebuilding;
        private bool applying;
        private Control editingControl;
        private object editingValue;

        public GridControl()
        {
            grid = new GridTable();
            grid.Dock = DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = true;
            grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            grid.BackgroundColor = SystemColors.Window;
            grid.RowHeadersWidth = 24;
            grid.CellPainting += GridCellPainting;
            grid.MouseDown += GridMouseDown;
            grid.EditingControlShowing += GridEditingControlShowing;
            grid.CellEndEdit += GridCellEndEdit;
            grid.CurrentCellDirtyStateChanged += GridCurrentCellDirtyStateChanged;
            grid.CellClick += GridCellClick;
            grid.CellDoubleClick += GridCellDoubleClick;
            grid.DataError += GridDataError;
            grid.ColumnWidthChanged += GridColumnWidthChanged;
            Controls.Add(grid);
            styles.Changed += delegate { ApplyColumns(); };
            MainView = new GridView();
        }

        /// <summary>
        /// The rows shown: a DataTable, DataView or IList, or null.
        /// </summary>
        [DefaultValue(null)]
        public virtual object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RefreshDataSource();
            }
        }

        /// <summary>
        /// The view the rows are shown through; a new grid has a GridView of its own.
        /// </summary>
        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value)
                {
                    return;
                }
                if (mainView != null && mainView.GridControl == this)
                {
                    mainView.GridControl = null;
                }
                mainView = value;
                if (mainView != null)
                {
                    if (mainView.GridControl != null && mainView.GridControl != this)
                    {
                        mainView.GridControl.MainView = null;
                    }
                    mainView.GridControl = this;
                }
                RefreshDataSource();
            }
        }

        /// <summary>
        /// The named cell styles; a column takes the back colour, fore colour and font of the
        /// style its StyleName names.
        /// </summary>
        public ViewStyleCollection Styles
        {
            get { return styles; }
        }

        /// <summary>
        /// The DataGridView that shows the rows.
        /// </summary>
        protected internal DataGridView InnerGrid
        {
            get { return grid; }
        }

        /// <summary>
        /// Binds the data source again: makes columns from its fields when the view has none (and
        /// AutoPopulateColumns is set) or none of them names a field, then shows the rows
        /// through the view's columns.
        /// </summary>
        public void RefreshDataSource()
        {
            GridView view = mainView as GridView;
            if (view != null)
            {
                string[] fields = FieldNames(dataSource);
                bool noColumns = view.Columns.Count == 0;
                bool noFields = true;
                foreach (GridColumn column in view.Columns)
                {
                    if (column.FieldName.Length > 0)
                    {
                        noFields = false;
                    }
                }
                if (fields.Length > 0 && ((noColumns && view.Has(BehaviorOptionsFlags.AutoPopulateColumns)) || (!noColumns && noFields)))
                {
                    rebuilding = true;
                    try
                    {
                        view.PopulateColumns(fields);
                    }
                    finally
                    {
                        rebuilding = false;
                    }
                }
            }
            Rebuild(false);
        }

        /// <summary>
        /// Holds the grid's layout until the matching EndUpdate, which lays it out and redraws it.
        /// Changes made in between take effect at once.
        /// </summary>
        public void BeginUpdate()
        {
            if (updateCount++ == 0)
            {
                grid.SuspendLayout();
            }
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                grid.ResumeLayout();
                grid.Invalidate();
            }
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            grid.BackgroundColor = BackColor;
        }

        internal string[] FieldNames(object source)
        {
            if (source == null)
            {
                return new string[0];
            }
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(source);
            string[] names = new string[properties.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = properties[i].Name;
            }
            return names;
        }

        internal void OnColumnsChanged(GridView view)
        {
            if (view == mainView && !rebuilding)
            {
                Rebuild(true);
            }
        }

        internal void OnColumnChanged(GridView view, GridColumn column)
        {
            if (view == mainView && !rebuilding)
            {
                ApplyColumns();
            }
        }

        internal void OnViewOptionsChanged(GridView view)
        {
            if (view == mainView)
            {
                ApplyViewOptions(view);
            }
        }

        /// <summary>
        /// Makes the DataGridView's columns again from the view's and binds the data source.
        /// When only the columns changed, the selection, current row and scroll position stay.
        /// </summary>
        private void Rebuild(bool keepRows)
        {
            GridView view = mainView as GridView;
            int[] selected = null;
            int focused = InvalidRowHandle;
            int top = 0;
            if (keepRows && view != null)
            {
                selected = view.GetSelectedRows();
                focused = view.FocusedRowHandle;
                top = view.TopRowIndex;
            }
            rebuilding = true;
            try
            {
                if (grid.IsCurrentCellInEditMode && !grid.EndEdit())
                {
                    grid.CancelEdit();
                }
                // A DataGridView scrolled to the right keeps its scroll position when its columns
                // go and then fails to draw fewer columns, so it scrolls back first.
                grid.ScrollHome();
                grid.DataSource = null;
                grid.Columns.Clear();
                if (view != null)
                {
                    foreach (GridColumn column in DisplayOrder(view))
                    {
                        grid.Columns.Add(CreateColumn(column));
                    }
                    ApplyViewOptions(view);
                }
                grid.DataSource = dataSource;
                ApplyColumns();
            }
            finally
            {
                rebuilding = false;
            }
            if (selected != null)
            {
                view.FocusedRowHandle = focused;
                view.TopRowIndex = top;
                grid.ClearSelection();
                foreach (int handle in selected)
                {
                    view.SelectRow(handle);
                }
            }
        }

        private static DataGridViewColumn CreateColumn(GridColumn column)
        {
            DataGridViewColumn gridColumn;
            RepositoryItemComboBox comboBox = column.ColumnEdit as RepositoryItemComboBox;
            if (comboBox != null)
            {
                DataGridViewComboBoxColumn comboColumn = new DataGridViewComboBoxColumn();
                foreach (ComboBoxItem item in comboBox.Properties.Items)
                {
                    if (item.Value != null && !(item.Value is DBNull))
                    {
                        comboColumn.Items.Add(item.Value);
                    }
                }
                gridColumn = comboColumn;
            }
            else
            {
                gridColumn = new DataGridViewTextBoxColumn();
            }
            gridColumn.Tag = column;
            gridColumn.DataPropertyName = column.FieldName;
            return gridColumn;
        }

        /// <summary>
        /// The view's columns in the order they are shown: the shown ones by VisibleIndex (on a
        /// tie the one placed last first), then the hidden ones in the order of Columns.
        /// </summary>
        private static List<GridColumn> DisplayOrder(GridView view)
        {
            List<GridColumn> order = new List<GridColumn>(view.Columns);
            order.Sort(delegate (GridColumn x, GridColumn y)
            {
                int result = (x.VisibleIndex < 0).CompareTo(y.VisibleIndex < 0);
                if (result == 0 && x.VisibleIndex >= 0)
                {
                    result = x.VisibleIndex.CompareTo(y.VisibleIndex);
                    if (result == 0)
                    {
                        result = y.VisibleIndexStamp.CompareTo(x.VisibleIndexStamp);
                    }
                }
                return result != 0 ? result : x.AbsoluteIndex.CompareTo(y.AbsoluteIndex);
            });
            return order;
        }

        /// <summary>
        /// Gives each DataGridView column the caption, visibility, width, editability and style of
        /// its view column. The DataGridView's columns are made in the order they are shown, so
        /// when a VisibleIndex changes that order they are made again.
        /// </summary>
        private void ApplyColumns()
        {
            List<GridColumn> shown = new List<GridColumn>();
            applying = true;
            try
            {
                ApplyColumns(shown);
            }
            finally
            {
                applying = false;
            }
            GridView view = mainView as GridView;
            if (view != null && !rebuilding)
            {
                List<GridColumn> order = DisplayOrder(view).FindAll(delegate (GridColumn column) { return column.VisibleIndex >= 0; });
                bool same = order.Count == shown.Count;
                for (int i = 0; same && i < shown.Count; i++)
                {
                    same = order[i] == shown[i];
                }
                if (!same)
                {
                    Rebuild(true);
                }
            }
        }

        private void ApplyColumns(List<GridColumn> shown)
        {
            foreach (DataGridViewColumn gridColumn in grid.Columns)
            {
                GridColumn column = gridColumn.Tag as GridColumn;
                if (column == null)
                {
                    continue;
                }
                gridColumn.HeaderText = column.Caption;
                gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                gridColumn.Width = Math.Max(gridColumn.MinimumWidth, column.Width);
                gridColumn.Resizable = (column.Options & ColumnOptions.FixedWidth) != 0 ? DataGridViewTriState.False : DataGridViewTriState.True;
                gridColumn.SortMode = (column.Options & ColumnOptions.CanSorted) != 0 ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                gridColumn.ReadOnly = !column.Editable;
                gridColumn.DefaultCellStyle = CellStyle(column.StyleName);
                gridColumn.Visible = column.VisibleIndex >= 0;
                if (gridColumn.Visible)
                {
                    shown.Add(column);
                }
            }
        }

        /// <summary>
        /// A column the user resizes keeps its new width.
        /// </summary>
        private void GridColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            GridColumn column = e.Column.Tag as GridColumn;
            if (!applying && column != null)
            {
                column.SetWidthQuietly(e.Column.Width);
            }
        }

        private DataGridViewCellStyle CellStyle(string styleName)
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            ViewStyle style = styles[styleName];
            if (style != null)
            {
                if (style.Uses(StyleOptions.UseBackColor) && !style.BackColor.IsEmpty)
                {
                    cellStyle.BackColor = style.BackColor;
                }
                if (style.Uses(StyleOptions.UseForeColor) && !style.ForeColor.IsEmpty)
                {
                    cellStyle.ForeColor = style.ForeColor;
                }
                if (style.Uses(StyleOptions.UseFont) && style.Font != null)
                {
                    cellStyle.Font = style.Font;
                }
            }
            return cellStyle;
        }

        private void ApplyViewOptions(GridView view)
        {
            grid.ColumnHeadersVisible = view.Has(ViewOptionsFlags.ShowColumns);
            grid.RowHeadersVisible = view.Has(ViewOptionsFlags.ShowIndicator);
            bool horz = view.Has(ViewOptionsFlags.ShowHorzScrollBar);
            bool vert = view.Has(ViewOptionsFlags.ShowVertScrollBar);
            grid.ScrollBars = horz && vert ? ScrollBars.Both : horz ? ScrollBars.Horizontal : vert ? ScrollBars.Vertical : ScrollBars.None;
            bool horzLines = view.Has(ViewOptionsFlags.ShowHorzLines);
            bool vertLines = view.Has(ViewOptionsFlags.ShowVertLines);
            grid.CellBorderStyle = horzLines && vertLines ? DataGridViewCellBorderStyle.Single
                : horzLines ? DataGridViewCellBorderStyle.SingleHorizontal
                : vertLines ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            grid.StandardTab = view.Has(BehaviorOptionsFlags.FocusLeaveOnTab);
        }

        private GridColumn ColumnAt(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < grid.Columns.Count ? grid.Columns[columnIndex].Tag as GridColumn : null;
        }

        private void GridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridView view = mainView as GridView;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view == null || !view.HasCustomDrawCell || e.RowIndex < 0 || column == null)
            {
                return;
            }
            e.PaintBackground(e.ClipBounds, true);
            Rectangle bounds = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.Graphics, bounds, e.Value ?? DBNull.Value, column, e.RowIndex);
            view.RaiseCustomDrawCell(args);
            if (!args.Handled)
            {
                e.PaintContent(e.ClipBounds);
            }
            e.Handled = true;
        }

        private void GridMouseDown(object sender, MouseEventArgs e)
        {
            GridView view = mainView as GridView;
            if (view != null)
            {
                view.RaiseMouseDown(e);
            }
        }

        /// <summary>
        /// Follows the editor of the cell being edited, so that CellValueChanging is raised as its
        /// value changes.
        /// </summary>
        private void GridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DetachEditor();
            editingControl = e.Control;
            editingControl.KeyDown += EditorKeyDown;
            System.Windows.Forms.ComboBox comboBox = editingControl as System.Windows.Forms.ComboBox;
            if (comboBox != null)
            {
                editingValue = grid.CurrentCell == null ? null : grid.CurrentCell.Value;
                comboBox.SelectedIndexChanged += EditorValueChanged;
            }
            else
            {
                editingValue = editingControl.Text;
                editingControl.TextChanged += EditorValueChanged;
                GridView view = mainView as GridView;
                System.Windows.Forms.TextBox textBox = editingControl as System.Windows.Forms.TextBox;
                if (textBox != null && view != null && view.Has(BehaviorOptionsFlags.AutoSelectAllInEditor))
                {
                    textBox.SelectAll();
                }
            }
        }

        private void EditorValueChanged(object sender, EventArgs e)
        {
            GridView view = mainView as GridView;
            DataGridViewCell cell = grid.CurrentCell;
            if (view == null || cell == null || editingControl == null)
            {
                return;
            }
            System.Windows.Forms.ComboBox comboBox = editingControl as System.Windows.Forms.ComboBox;
            object value = comboBox != null ? comboBox.SelectedItem : editingControl.Text;
            if (Equals(value, editingValue))
            {
                return;
            }
            editingValue = value;
            GridColumn column = ColumnAt(cell.ColumnIndex);
            if (column != null)
            {
                view.RaiseCellValueChanging(new CellValueChangedEventArgs(cell.RowIndex, column, value));
            }
        }

        /// <summary>
        /// Enter stores the value being edited, also where the editor gets the key itself rather
        /// than the grid.
        /// </summary>
        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter && grid.IsCurrentCellInEditMode)
            {
                e.Handled = true;
                grid.EndEdit();
            }
        }

        private void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DetachEditor();
        }

        private void DetachEditor()
        {
            if (editingControl != null)
            {
                editingControl.KeyDown -= EditorKeyDown;
                System.Windows.Forms.ComboBox comboBox = editingControl as System.Windows.Forms.ComboBox;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= EditorValueChanged;
                }
                else
                {
                    editingControl.TextChanged -= EditorValueChanged;
                }
                editingControl = null;
                editingValue = null;
            }
        }

        /// <summary>
        /// A choice made in a drop-down list is stored at once.
        /// </summary>
        private void GridCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewComboBoxCell)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// A click on an editable drop-down cell opens its editor; a double click opens the
        /// editor of any editable cell.
        /// </summary>
        private void GridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Control.ModifierKeys == Keys.None
                && grid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && !grid.Columns[e.ColumnIndex].ReadOnly)
            {
                grid.BeginEdit(false);
            }
        }

        private void GridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !grid.Columns[e.ColumnIndex].ReadOnly)
            {
                grid.BeginEdit(true);
            }
        }

        /// <summary>
        /// A value the grid cannot show or store (such as one missing from a drop-down list)
        /// leaves the cell as it was rather than raising an error dialog.
        /// </summary>
        private void GridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// The DataGridView with three keyboard and mouse behaviours made certain: a click with
        /// Ctrl adds the row to the selection or takes it out, keeping the other selected rows;
        /// a click on the current cell opens no editor, so each click reaches the view's
        /// MouseDown handlers; Enter stores the value being edited.
        /// </summary>
        private class GridTable : DataGridView
        {
            /// <summary>
            /// Mono opens the editor of the current cell when it is clicked again, whatever the
            /// edit mode; here a click only makes the cell current.
            /// </summary>
            protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
            {
                return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, false);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                HitTestInfo hit = HitTest(e.X, e.Y);
                List<int> selected = null;
                if (MultiSelect && e.Button == MouseButtons.Left && (ModifierKeys & Keys.Control) != 0 && hit.RowIndex >= 0
                    && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader))
                {
                    selected = new List<int>();
                    foreach (DataGridViewRow row in Rows)
                    {
                        if (row.Selected)
                        {
                            selected.Add(row.Index);
                        }
                    }
                    if (!selected.Remove(hit.RowIndex))
                    {
                        selected.Add(hit.RowIndex);
                    }
                }
                base.OnMouseDown(e);
                if (selected != null)
                {
                    foreach (DataGridViewRow row in Rows)
                    {
                        bool select = selected.Contains(row.Index);
                        if (row.Selected != select)
                        {
                            row.Selected = select;
                        }
                    }
                }
            }

            /// <summary>
            /// Makes the first cell current, which scrolls the grid back to its first column.
            /// </summary>
            internal void ScrollHome()
            {
                foreach (DataGridViewColumn column in Columns)
                {
                    if (column.Visible && Rows.Count > 0)
                    {
                        ProcessHomeKey(Keys.Control | Keys.Home);
                        return;
                    }
                }
            }

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (keyData == Keys.Enter && IsCurrentCellInEditMode)
                {
                    EndEdit();
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }
}
