using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SYMETRO.Entities;

namespace SYMETRO.UserInterfaces
{
    /// <summary>
    /// How a grid shows its attribute: as a list to choose rows from, or as rows to edit.
    /// </summary>
    public enum PopulateMode
    {
        ListOnly,
        Full,
        CurrentItem
    }

    /// <summary>
    /// Copies a grid's attribute into the grid.
    /// </summary>
    public class GridAttributeEditor2
    {
        private readonly Grid2 grid;

        public GridAttributeEditor2(Grid2 grid)
        {
            this.grid = grid;
            Mode = PopulateMode.Full;
        }

        public PopulateMode Mode { get; set; }

        /// <summary>
        /// Rebuilds the grid's columns from the attribute's rows: a DataTable, DataView or list.
        /// A column whose ExtendedProperties hold "Items" (a list) is edited with a drop-down
        /// of those items, after an empty one.
        /// </summary>
        public void CopyAttributeToControl()
        {
            object rows = grid.Attribute == null ? null : grid.Attribute.ObjectValue;
            grid.gridViewMain.Columns.Clear();
            grid.DataSource = rows;
            DataTable table = rows is DataView ? ((DataView)rows).Table : rows as DataTable;
            if (table == null)
            {
                return;
            }
            foreach (GridColumn column in grid.gridViewMain.Columns)
            {
                IList items = table.Columns.Contains(column.FieldName) ? table.Columns[column.FieldName].ExtendedProperties["Items"] as IList : null;
                if (items != null)
                {
                    RepositoryItemComboBox combo = new RepositoryItemComboBox();
                    combo.Properties.Items.Add(new ComboBoxItem(null));
                    foreach (object item in items)
                    {
                        combo.Properties.Items.Add(new ComboBoxItem(item));
                    }
                    column.ColumnEdit = combo;
                }
            }
        }
    }

    /// <summary>
    /// A grid bound to an attribute that holds rows.
    /// </summary>
    public class Grid2 : GridControl, ISIMSControl, ISupportInitialize
    {
        private AbstractAttribute attribute;

        public Grid2()
        {
            Editor = new GridAttributeEditor2(this);
            Description = "";
            gridViewMain.BehaviorOptions |= BehaviorOptionsFlags.AutoPopulateColumns;
            InnerGrid.CellValueChanged += delegate
            {
                if (CellValueChanged != null)
                {
                    CellValueChanged(this, EventArgs.Empty);
                }
            };
        }

        /// <summary>
        /// Raised when a cell's value has been changed and stored in its row.
        /// </summary>
        public event EventHandler CellValueChanged;

        public string Description { get; set; }
        public bool HideInactiveValues { get; set; }
        public GridAttributeEditor2 Editor { get; private set; }

        public GridView gridViewMain
        {
            get { return (GridView)MainView; }
        }

        public bool MultiRowSelect
        {
            get { return InnerGrid.MultiSelect; }
            set { InnerGrid.MultiSelect = value; }
        }

        /// <summary>
        /// Setting an attribute shows its rows; null leaves the grid's columns as they are.
        /// </summary>
        public AbstractAttribute Attribute
        {
            get { return attribute; }
            set
            {
                attribute = value;
                if (attribute != null)
                {
                    Editor.CopyAttributeToControl();
                }
            }
        }
    }
}
