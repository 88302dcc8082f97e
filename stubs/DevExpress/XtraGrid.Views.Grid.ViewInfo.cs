// Stand-in for the DevExpress grid and editors, written for this project from the calls its
// screens make: what lies under a point of a grid view.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// The answer of GridView.CalcHitInfo: whether the point is on a data cell, and the row and
    /// column under it (GridControl.InvalidRowHandle and null when there is none).
    /// </summary>
    public class GridHitInfo
    {
        internal GridHitInfo(bool inRowCell, int rowHandle, GridColumn column)
        {
            InRowCell = inRowCell;
            RowHandle = rowHandle;
            Column = column;
        }

        public bool InRowCell { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
    }
}
