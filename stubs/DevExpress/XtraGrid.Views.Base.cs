// Stand-in for the DevExpress grid and editors, written for this project from the calls its
// screens make: the base of grid views and the arguments of their events.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A way of showing a grid's rows; GridControl.MainView holds one.
    /// </summary>
    public class BaseView : Component
    {
        public string Name { get; set; }

        /// <summary>
        /// The grid that shows this view, or null.
        /// </summary>
        public GridControl GridControl { get; internal set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>
    /// A cell's value being changed by the user: the row, the column and the new value.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    /// <summary>
    /// A cell about to be drawn. Its background and grid lines are already drawn; a handler
    /// that draws the content itself sets Handled, otherwise the grid draws the value.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, object cellValue, GridColumn column, int rowHandle)
        {
            Graphics = graphics;
            Bounds = bounds;
            CellValue = cellValue;
            Column = column;
            RowHandle = rowHandle;
        }

        public Graphics Graphics { get; private set; }

        /// <summary>
        /// The cell's area inside its grid lines.
        /// </summary>
        public Rectangle Bounds { get; private set; }

        /// <summary>
        /// The cell's value; DBNull.Value when it has none.
        /// </summary>
        public object CellValue { get; private set; }

        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }
}
