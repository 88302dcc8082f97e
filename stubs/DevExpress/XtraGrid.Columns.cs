// Stand-in for the DevExpress grid and editors, written for this project from the calls its
// screens make: the columns of a grid view.
using System;
using System.Collections.ObjectModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// What a column allows. A cell can be edited only when its column has CanFocused and has
    /// neither ReadOnly nor NonEditable; FixedWidth stops the user resizing it; CanSorted lets a
    /// click on its header sort the rows. CanMoved and CanDragged are only held.
    /// </summary>
    [Flags]
    public enum ColumnOptions
    {
        CanFocused = 1,
        CanSorted = 2,
        CanMoved = 4,
        CanDragged = 8,
        FixedWidth = 16,
        ReadOnly = 32,
        NonEditable = 64
    }

    /// <summary>
    /// A column of a grid view: which field of the rows it shows (FieldName), its header
    /// (Caption), its place among the shown columns (VisibleIndex; negative hides it) and width.
    /// </summary>
    public class GridColumn
    {
        internal const ColumnOptions DefaultOptions = ColumnOptions.CanFocused | ColumnOptions.CanSorted
            | ColumnOptions.CanMoved | ColumnOptions.CanDragged;

        private string name = "";
        private string caption = "";
        private string fieldName = "";
        private int visibleIndex = -1;
        private int width = 75;
        private int minWidth = 0;
        private ColumnOptions options = DefaultOptions;
        private string styleName = "";
        private RepositoryItem columnEdit;

        private static long stamps;

        internal GridColumnCollection Collection { get; set; }

        /// <summary>
        /// When VisibleIndex was last set: of two shown columns with the same VisibleIndex, the
        /// one set later comes first, as if it had been put in that place.
        /// </summary>
        internal long VisibleIndexStamp { get; private set; }

        internal GridView View
        {
            get { return Collection == null ? null : Collection.View; }
        }

        public string Name
        {
            get { return name; }
            set { name = value ?? ""; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Changed(false); }
        }

        /// <summary>
        /// The name of the field of the data source the column shows.
        /// </summary>
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? ""; Changed(true); }
        }

        /// <summary>
        /// The position of the column among the shown columns; negative hides the column.
        /// </summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; VisibleIndexStamp = ++stamps; Changed(false); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(false); }
        }

        public int MinWidth
        {
            get { return minWidth; }
            set { minWidth = value; Changed(false); }
        }

        public ColumnOptions Options
        {
            get { return options; }
            set { options = value; Changed(false); }
        }

        /// <summary>
        /// The name of a style of the grid's Styles whose colours and font the cells take.
        /// </summary>
        public string StyleName
        {
            get { return styleName; }
            set { styleName = value ?? ""; Changed(false); }
        }

        /// <summary>
        /// The editor of the column's cells; a RepositoryItemComboBox shows them as a drop-down
        /// list of its items.
        /// </summary>
        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set
            {
                if (columnEdit != null)
                {
                    columnEdit.Changed -= ColumnEditChanged;
                }
                columnEdit = value;
                if (columnEdit != null)
                {
                    columnEdit.Changed += ColumnEditChanged;
                }
                Changed(true);
            }
        }

        /// <summary>
        /// The position of the column in the view's Columns; -1 when it is in none. Columns made
        /// from a data source are in the order of its fields.
        /// </summary>
        public int AbsoluteIndex
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        /// <summary>
        /// True when the user may edit the column's cells.
        /// </summary>
        internal bool Editable
        {
            get
            {
                return (options & ColumnOptions.CanFocused) != 0
                    && (options & (ColumnOptions.ReadOnly | ColumnOptions.NonEditable)) == 0;
            }
        }

        internal void SetWidthQuietly(int value)
        {
            width = value;
        }

        private void ColumnEditChanged(object sender, EventArgs e)
        {
            Changed(true);
        }

        private void Changed(bool rebuild)
        {
            if (Collection != null)
            {
                Collection.OnColumnChanged(this, rebuild);
            }
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// The columns of a grid view.
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        internal GridColumnCollection(GridView view)
        {
            View = view;
        }

        internal GridView View { get; private set; }

        /// <summary>
        /// Creates a column, adds it at the end and returns it.
        /// </summary>
        public GridColumn Add()
        {
            GridColumn column = new GridColumn();
            column.VisibleIndex = Count;
            Add(column);
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            View.BeginColumnsUpdate();
            try
            {
                foreach (GridColumn column in columns)
                {
                    Add(column);
                }
            }
            finally
            {
                View.EndColumnsUpdate();
            }
        }

        /// <summary>
        /// The column whose Name is name, or null.
        /// </summary>
        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn column in this)
            {
                if (column.Name == name)
                {
                    return column;
                }
            }
            return null;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (item.Collection != null && item.Collection != this)
            {
                item.Collection.Remove(item);
            }
            base.InsertItem(index, item);
            item.Collection = this;
            View.OnColumnsChanged();
        }

        protected override void SetItem(int index, GridColumn item)
        {
            this[index].Collection = null;
            base.SetItem(index, item);
            item.Collection = this;
            View.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Collection = null;
            base.RemoveItem(index);
            View.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn column in this)
            {
                column.Collection = null;
            }
            base.ClearItems();
            View.OnColumnsChanged();
        }

        internal void OnColumnChanged(GridColumn column, bool rebuild)
        {
            if (rebuild)
            {
                View.OnColumnsChanged();
            }
            else
            {
                View.OnColumnPropertyChanged(column);
            }
        }
    }
}
