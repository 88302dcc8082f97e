// Stand-in for the DevExpress grid and editors, written for this project from the calls its
// screens make: the grid view, which lays the rows out in a table of columns.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// How the view behaves. AutoPopulateColumns makes columns from the data source when the
    /// view has none; AutoSelectAllInEditor selects the text of a cell when its editing starts;
    /// FocusLeaveOnTab lets Tab leave the grid. The rest are only held.
    /// </summary>
    [Flags]
    public enum BehaviorOptionsFlags
    {
        AllowIncrementalSearch = 1,
        AutoMoveRowFocus = 2,
        AutoPopulateColumns = 4,
        AutoSelectAllInEditor = 8,
        AutoUpdateTotalSummary = 16,
        FocusLeaveOnTab = 32,
        ImmediateUpdateRowPosition = 64,
        SmartVertScrollBar = 128
    }

    public enum GroupFooterShowMode
    {
        Hidden
    }

    /// <summary>
    /// Which menus the view offers; only held.
    /// </summary>
    [Flags]
    public enum MenuOptionsFlags
    {
        ShowColumnsMenu = 1,
        ShowFooterMenu = 2
    }

    /// <summary>
    /// What the view shows: column headers, the row indicator, grid lines and scroll bars.
    /// ShowDetailButtons and ShowFilterPanel are only held.
    /// </summary>
    [Flags]
    public enum ViewOptionsFlags
    {
        ShowColumns = 1,
        ShowDetailButtons = 2,
        ShowFilterPanel = 4,
        ShowHorzLines = 8,
        ShowHorzScrollBar = 16,
        ShowIndicator = 32,
        ShowVertLines = 64,
        ShowVertScrollBar = 128
    }

    /// <summary>
    /// The rows of a grid's data source in a table of columns. A row handle is the index of a
    /// row among the rows as the grid shows them (after sorting); GridControl.InvalidRowHandle
    /// stands for no row.
    /// </summary>
    public class GridView : BaseView, ISupportInitialize
    {
        private readonly GridColumnCollection columns;
        private BehaviorOptionsFlags behaviorOptions = BehaviorOptionsFlags.AutoPopulateColumns;
        private ViewOptionsFlags viewOptions = ViewOptionsFlags.ShowColumns | ViewOptionsFlags.ShowIndicator
            | ViewOptionsFlags.ShowHorzLines | ViewOptionsFlags.ShowVertLines
            | ViewOptionsFlags.ShowHorzScrollBar | ViewOptionsFlags.ShowVertScrollBar;
        private int columnsUpdate;
        private bool columnsChanged;

        public GridView()
        {
            columns = new GridColumnCollection(this);
        }

        /// <summary>
        /// Raised while the user changes a cell's value, before the value is stored.
        /// </summary>
        public event CellValueChangedEventHandler CellValueChanging;

        /// <summary>
        /// Raised for each data cell drawn.
        /// </summary>
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        /// <summary>
        /// Raised when a mouse button is pressed over the grid; the point is in the grid's
        /// client coordinates, as CalcHitInfo takes it.
        /// </summary>
        public event MouseEventHandler MouseDown;

        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        public BehaviorOptionsFlags BehaviorOptions
        {
            get { return behaviorOptions; }
            set { behaviorOptions = value; OptionsChanged(); }
        }

        public ViewOptionsFlags ViewOptions
        {
            get { return viewOptions; }
            set { viewOptions = value; OptionsChanged(); }
        }

        public MenuOptionsFlags MenuOptions { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public RepositoryItem DefaultEdit { get; set; }
        public string VertScrollTipFieldName { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Replaces the columns with one for each field name: Name is "gridColumn" and the field
        /// name, FieldName and Caption the field name, in the fields' order.
        /// </summary>
        internal void PopulateColumns(string[] fieldNames)
        {
            BeginColumnsUpdate();
            try
            {
                columns.Clear();
                for (int i = 0; i < fieldNames.Length; i++)
                {
                    GridColumn column = new GridColumn();
                    column.Name = "gridColumn" + fieldNames[i];
                    column.FieldName = fieldNames[i];
                    column.Caption = fieldNames[i];
                    column.VisibleIndex = i;
                    columns.Add(column);
                }
            }
            finally
            {
                EndColumnsUpdate();
            }
        }

        /// <summary>
        /// The DataRow behind the row, or null when there is no such row or it is not a DataRow.
        /// </summary>
        public DataRow GetDataRow(int rowHandle)
        {
            object item = GetRow(rowHandle);
            DataRowView view = item as DataRowView;
            return view != null ? view.Row : item as DataRow;
        }

        private object GetRow(int rowHandle)
        {
            DataGridView grid = Grid;
            return IsValid(grid, rowHandle) ? grid.Rows[rowHandle].DataBoundItem : null;
        }

        /// <summary>
        /// Stores the value in the row's field of the column and redraws the row.
        /// </summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            DataGridView grid = Grid;
            if (!IsValid(grid, rowHandle) || column == null)
            {
                return;
            }
            object item = grid.Rows[rowHandle].DataBoundItem;
            DataRow row = GetDataRow(rowHandle);
            if (row != null && column.FieldName.Length > 0 && row.Table.Columns.Contains(column.FieldName))
            {
                row[column.FieldName] = value ?? DBNull.Value;
            }
            else if (item != null && !(item is DataRowView) && column.FieldName.Length > 0)
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(column.FieldName, true);
                if (property != null && !property.IsReadOnly)
                {
                    property.SetValue(item, value);
                }
            }
            else
            {
                DataGridViewColumn gridColumn = FindColumn(column);
                if (gridColumn != null)
                {
                    grid.Rows[rowHandle].Cells[gridColumn.Index].Value = value;
                }
            }
            grid.InvalidateRow(rowHandle);
        }

        /// <summary>
        /// The handles of the selected rows, lowest first; an empty array when none is selected.
        /// </summary>
        public int[] GetSelectedRows()
        {
            List<int> rows = new List<int>();
            DataGridView grid = Grid;
            if (grid != null)
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    if (row.Selected && !row.IsNewRow)
                    {
                        rows.Add(row.Index);
                    }
                }
            }
            return rows.ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            DataGridView grid = Grid;
            return IsValid(grid, rowHandle) && grid.Rows[rowHandle].Selected;
        }

        public void SelectRow(int rowHandle)
        {
            DataGridView grid = Grid;
            if (IsValid(grid, rowHandle))
            {
                grid.Rows[rowHandle].Selected = true;
            }
        }

        public void UnselectRow(int rowHandle)
        {
            DataGridView grid = Grid;
            if (IsValid(grid, rowHandle))
            {
                grid.Rows[rowHandle].Selected = false;
            }
        }

        /// <summary>
        /// The row of the current cell. Setting it moves the current cell to that row; with
        /// multiple selection the selected rows stay as they were.
        /// </summary>
        public int FocusedRowHandle
        {
            get
            {
                DataGridView grid = Grid;
                if (grid == null || grid.CurrentCell == null)
                {
                    return GridControl.InvalidRowHandle;
                }
                return grid.CurrentCell.RowIndex;
            }
            set
            {
                DataGridView grid = Grid;
                if (!IsValid(grid, value) || (grid.CurrentCell != null && grid.CurrentCell.RowIndex == value))
                {
                    return;
                }
                DataGridViewColumn first = null;
                foreach (DataGridViewColumn gridColumn in grid.Columns)
                {
                    if (gridColumn.Visible && (first == null || gridColumn.DisplayIndex < first.DisplayIndex))
                    {
                        first = gridColumn;
                    }
                }
                if (first == null)
                {
                    return;
                }
                int[] selected = GetSelectedRows();
                grid.CurrentCell = grid.Rows[value].Cells[first.Index];
                if (grid.MultiSelect)
                {
                    grid.ClearSelection();
                    foreach (int handle in selected)
                    {
                        grid.Rows[handle].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// The first row shown at the top of the grid.
        /// </summary>
        public int TopRowIndex
        {
            get
            {
                DataGridView grid = Grid;
                return grid == null || grid.FirstDisplayedScrollingRowIndex < 0 ? 0 : grid.FirstDisplayedScrollingRowIndex;
            }
            set
            {
                DataGridView grid = Grid;
                if (IsValid(grid, value))
                {
                    try
                    {
                        grid.FirstDisplayedScrollingRowIndex = value;
                    }
                    catch (InvalidOperationException)
                    {
                        // The grid has no room to show rows yet.
                    }
                }
            }
        }

        /// <summary>
        /// Moves the current cell to the first row and scrolls to it.
        /// </summary>
        public void MoveFirst()
        {
            FocusedRowHandle = 0;
            TopRowIndex = 0;
        }

        /// <summary>
        /// Sizes the shown columns, except fixed-width ones, to their headers and values.
        /// </summary>
        public void BestFitColumns()
        {
            DataGridView grid = Grid;
            if (grid == null)
            {
                return;
            }
            foreach (DataGridViewColumn gridColumn in grid.Columns)
            {
                GridColumn column = gridColumn.Tag as GridColumn;
                if (column != null && gridColumn.Visible && (column.Options & ColumnOptions.FixedWidth) == 0)
                {
                    grid.AutoResizeColumn(gridColumn.Index, DataGridViewAutoSizeColumnMode.AllCells);
                    column.SetWidthQuietly(gridColumn.Width);
                }
            }
        }

        /// <summary>
        /// What lies under the point, given in the grid's client coordinates.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            DataGridView grid = Grid;
            if (grid == null)
            {
                return new GridHitInfo(false, GridControl.InvalidRowHandle, null);
            }
            DataGridView.HitTestInfo hit = grid.HitTest(point.X, point.Y);
            int rowHandle = hit.RowIndex >= 0 ? hit.RowIndex : GridControl.InvalidRowHandle;
            GridColumn column = hit.ColumnIndex >= 0 ? grid.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            bool inRowCell = hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0 && column != null;
            return new GridHitInfo(inRowCell, rowHandle, column);
        }

        internal bool HasCustomDrawCell
        {
            get { return CustomDrawCell != null; }
        }

        internal void RaiseCellValueChanging(CellValueChangedEventArgs e)
        {
            CellValueChanging?.Invoke(this, e);
        }

        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            CustomDrawCell?.Invoke(this, e);
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        internal bool Has(BehaviorOptionsFlags flag)
        {
            return (behaviorOptions & flag) != 0;
        }

        internal bool Has(ViewOptionsFlags flag)
        {
            return (viewOptions & flag) != 0;
        }

        internal void BeginColumnsUpdate()
        {
            columnsUpdate++;
        }

        internal void EndColumnsUpdate()
        {
            columnsUpdate--;
            if (columnsUpdate == 0 && columnsChanged)
            {
                OnColumnsChanged();
            }
        }

        internal void OnColumnsChanged()
        {
            if (columnsUpdate > 0)
            {
                columnsChanged = true;
                return;
            }
            columnsChanged = false;
            if (GridControl != null)
            {
                GridControl.OnColumnsChanged(this);
            }
        }

        internal void OnColumnPropertyChanged(GridColumn column)
        {
            if (columnsUpdate > 0)
            {
                columnsChanged = true;
                return;
            }
            if (GridControl != null)
            {
                GridControl.OnColumnChanged(this, column);
            }
        }

        private void OptionsChanged()
        {
            if (GridControl != null)
            {
                GridControl.OnViewOptionsChanged(this);
            }
        }

        private DataGridView Grid
        {
            get { return GridControl != null && GridControl.MainView == this ? GridControl.InnerGrid : null; }
        }

        private DataGridViewColumn FindColumn(GridColumn column)
        {
            DataGridView grid = Grid;
            if (grid != null && column != null)
            {
                foreach (DataGridViewColumn gridColumn in grid.Columns)
                {
                    if (gridColumn.Tag == column)
                    {
                        return gridColumn;
                    }
                }
            }
            return null;
        }

        private static bool IsValid(DataGridView grid, int rowHandle)
        {
            return grid != null && rowHandle >= 0 && rowHandle < grid.Rows.Count && !grid.Rows[rowHandle].IsNewRow;
        }
    }
}
