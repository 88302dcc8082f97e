/*
 * Shows lists of objects and edits them through a tool bar. A MaintainedListView combines a
 * sortable details list with a right-docked vertical tool bar of Add, Edit and Delete buttons, and
 * re-raises the list's and bar's events as its own. Setting its Attribute makes
 * MaintainedListViewEditor rebuild the rows from the attribute's collection. Each row keeps its
 * source object in Tag. SENUtilities relies on that Tag: it picks the object to select after a row
 * is removed, and it selects a row again by object identity after a refresh.
 */
using System;
using System.Collections;
using System.Drawing;
using SWF = System.Windows.Forms;

using SYMETRO.Entities;
using SYMETRO.UserInterfaces;

namespace SYMETRO
{
    /// <summary>
    /// The program's list view: details view, full-row selection, and sorting by a clicked column
    /// when AutoSort is on.
    /// </summary>
    public class ListView : SWF.ListView, ISIMSControl
    {
        /// <summary>
        /// -1 matches no real column, so the first click on any column always sorts ascending.
        /// </summary>
        private int sortColumn = -1;
        private bool sortDescending;

        public ListView()
        {
            View = SWF.View.Details;
            FullRowSelect = true;
            HideSelection = false;
            Description = "";
        }

        public AbstractAttribute Attribute { get; set; }
        public bool AutoSort { get; set; }
        public object CurrentItem { get; set; }
        public object CustomDrawHandler { get; set; }
        public string Description { get; set; }
        public bool DrawAllItems { get; set; }
        public bool NoEdit { get; set; }
        public bool NoUIModify { get; set; }
        public object UserSort { get; set; }

        /// <summary>
        /// Selects the first item, also in a list not shown yet: Mono's list keeps a selection only
        /// once its window exists.
        /// </summary>
        public void SelectFirstItem()
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            if (Items.Count > 0)
            {
                // Clearing first matters when MultiSelect is on; otherwise rows selected earlier
                // would stay selected beside the first one.
                SelectedItems.Clear();
                Items[0].Selected = true;
                // Focusing the item as well makes keyboard navigation start from the first row.
                Items[0].Focused = true;
            }
        }

        protected override void OnColumnClick(SWF.ColumnClickEventArgs e)
        {
            if (AutoSort)
            {
                // A click on the column already sorted flips the direction; a click on another
                // column starts ascending. For example, column 2 clicked three times gives
                // ascending, descending, ascending, and then column 0 gives ascending.
                sortDescending = e.Column == sortColumn && !sortDescending;
                sortColumn = e.Column;
                // The sorter's fields are readonly, so each click builds a new one; assigning it
                // makes the list re-sort at once.
                ListViewItemSorter = new ColumnSorter(sortColumn, sortDescending);
            }
            // The ColumnClick event is still raised whether AutoSort is on or not, and only after
            // the rows are sorted.
            base.OnColumnClick(e);
        }

        private class ColumnSorter : IComparer
        {
            private readonly int column;
            private readonly bool descending;

            public ColumnSorter(int column, bool descending)
            {
                this.column = column;
                this.descending = descending;
            }

            public int Compare(object x, object y)
            {
                // Compares the text of the sorted column case-insensitively in the current
                // culture, so "apple" sorts before "Banana"; descending just negates the result.
                int result = string.Compare(text((SWF.ListViewItem)x), text((SWF.ListViewItem)y), StringComparison.CurrentCultureIgnoreCase);
                return descending ? -result : result;
            }

            private string text(SWF.ListViewItem item)
            {
                // Index 0 is the item's own text. A row with fewer sub-items than the column
                // counts as an empty string, so in ascending order it sorts before rows that have
                // text.
                return column < item.SubItems.Count ? item.SubItems[column].Text : "";
            }
        }
    }

    public class Button : SYMETRO.UserInterfaces.Button
    {
        public Button()
        {
            // Blank caches its lists by count and size, so every Button shares the same image list
            // instance.
            ImageList = CheckBoxListViewImages.CreateButtonImageList();
        }
    }
}

namespace SYMETRO.UserInterfaces
{
    /// <summary>
    /// Gives the columns of one item of a maintained list; null leaves the item out.
    /// </summary>
    public delegate object[] MaintainedListViewDisplayItemDelegate(object item);

    /// <summary>
    /// The vertical tool bar beside a maintained list.
    /// </summary>
    public class VerticalToolBar : SWF.ToolBar
    {
        public VerticalToolBar()
        {
            Dock = SWF.DockStyle.Right;
            Appearance = SWF.ToolBarAppearance.Flat;
            TextAlign = SWF.ToolBarTextAlign.Right;
            Wrappable = true;
            Divider = false;
        }

        /// <summary>
        /// Relays the buttons out after a button's text changed.
        /// </summary>
        public void UITextChanged(SWF.ToolBarButton button)
        {
            // Measures every button, not only the one that changed, because the bar must fit its
            // widest text.
            int widest = 0;
            foreach (SWF.ToolBarButton each in Buttons)
            {
                widest = Math.Max(widest, SWF.TextRenderer.MeasureText(each.Text ?? "", Font).Width);
            }
            // Adds a 30-pixel margin, and the bar only grows: a widest text of 70 pixels gives at
            // least 100, and a shorter text later leaves the width as it is.
            Width = Math.Max(Width, widest + 30);
            Invalidate();
        }
    }

    /// <summary>
    /// Copies a maintained list's attribute (a collection) into its rows.
    /// </summary>
    public class MaintainedListViewEditor
    {
        private readonly MaintainedListView owner;

        public MaintainedListViewEditor(MaintainedListView owner)
        {
            this.owner = owner;
        }

        public void CopyAttributeToControl()
        {
            SWF.ListView list = owner.listViewMaintained;
            // BeginUpdate and EndUpdate bracket the refill so the list repaints once, not once per
            // row.
            list.BeginUpdate();
            // The rows are cleared even when the attribute is null or not a collection, so such a
            // value leaves the list empty.
            list.Items.Clear();
            IEnumerable items = owner.Attribute == null ? null : owner.Attribute.ObjectValue as IEnumerable;
            if (items != null)
            {
                foreach (object item in items)
                {
                    // Without a delegate, each item becomes a single column holding its own text.
                    object[] columns = owner.PopulateDelegate == null ? new object[] { item } : owner.PopulateDelegate(item);
                    if (columns == null)
                    {
                        continue;
                    }
                    // The first value becomes the row text and the rest become sub-items.
                    // Convert.ToString turns null values into empty strings.
                    SWF.ListViewItem row = new SWF.ListViewItem(Convert.ToString(columns[0]));
                    for (int i = 1; i < columns.Length; i++)
                    {
                        row.SubItems.Add(Convert.ToString(columns[i]));
                    }
                    // The source object, not its column values, is kept so that selection code can
                    // find the row by reference.
                    row.Tag = item;
                    list.Items.Add(row);
                }
            }
            list.EndUpdate();
        }
    }

    /// <summary>
    /// A list with a vertical tool bar of Add, Edit and Delete buttons.
    /// </summary>
    public class MaintainedListView : SWF.UserControl, ISIMSControl
    {
        public SYMETRO.ListView listViewMaintained;
        public VerticalToolBar toolBarVertical;
        public SWF.ToolBarButton toolBarButtonAdd;
        public SWF.ToolBarButton toolBarButtonEdit;
        public SWF.ToolBarButton toolBarButtonDelete;
        private AbstractAttribute attribute;

        public event EventHandler ListDoubleClicked;
        public event EventHandler SelectedIndexChanged;
        public event SWF.ToolBarButtonClickEventHandler ToolBarButtonClicked;

        public MaintainedListView()
        {
            Description = "";
            Editor = new MaintainedListViewEditor(this);
            listViewMaintained = new SYMETRO.ListView();
            listViewMaintained.Dock = SWF.DockStyle.Fill;
            // Only one row can be selected at a time.
            listViewMaintained.MultiSelect = false;
            // The inner list's events are re-raised with this control as the sender, so
            // subscribers see the maintained list rather than its inner list.
            listViewMaintained.DoubleClick += delegate (object sender, EventArgs e)
            {
                if (ListDoubleClicked != null)
                {
                    ListDoubleClicked(this, e);
                }
            };
            listViewMaintained.SelectedIndexChanged += delegate (object sender, EventArgs e)
            {
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, e);
                }
            };
            toolBarButtonAdd = new SWF.ToolBarButton("Add");
            toolBarButtonEdit = new SWF.ToolBarButton("Edit");
            toolBarButtonDelete = new SWF.ToolBarButton("Delete");
            toolBarVertical = new VerticalToolBar();
            // The buttons appear in this order, top to bottom.
            toolBarVertical.Buttons.AddRange(new SWF.ToolBarButton[] { toolBarButtonAdd, toolBarButtonEdit, toolBarButtonDelete });
            toolBarVertical.ButtonClick += delegate (object sender, SWF.ToolBarButtonClickEventArgs e)
            {
                if (ToolBarButtonClicked != null)
                {
                    ToolBarButtonClicked(this, e);
                }
            };
            // Docking is laid out from the last-added control backwards, so the bar claims the
            // right edge first and the filling list takes the rest.
            Controls.Add(listViewMaintained);
            Controls.Add(toolBarVertical);
        }

        public string Description { get; set; }
        public bool AutoResetToolBarWidth { get; set; }
        public InformationDomainEnum InfomationDomain { get; set; }
        public MaintainedListViewDisplayItemDelegate PopulateDelegate { get; set; }
        public MaintainedListViewEditor Editor { get; private set; }

        public AbstractAttribute Attribute
        {
            get { return attribute; }
            // Every assignment refills the rows, including null, which empties the list.
            set
            {
                attribute = value;
                Editor.CopyAttributeToControl();
            }
        }

        public SWF.ToolBarButton NewItemButton
        {
            get { return toolBarButtonAdd; }
        }

        public SWF.ToolBarButton EditItemButton
        {
            get { return toolBarButtonEdit; }
        }

        public SWF.ToolBarButton DeleteItemButton
        {
            get { return toolBarButtonDelete; }
        }

        public SWF.ListView.ColumnHeaderCollection Columns
        {
            get { return listViewMaintained.Columns; }
        }

        public SWF.ListView.ListViewItemCollection Items
        {
            get { return listViewMaintained.Items; }
        }

        public SWF.ListView.SelectedListViewItemCollection SelectedItems
        {
            get { return listViewMaintained.SelectedItems; }
        }

        public void AddColumn(SWF.ColumnHeader column)
        {
            listViewMaintained.Columns.Add(column);
        }

        public void ClearColumns()
        {
            listViewMaintained.Columns.Clear();
        }

        /// <summary>
        /// Pair BeginUpdate with EndUpdate around batch changes to the rows, or the list stops
        /// repainting.
        /// </summary>
        public void BeginUpdate()
        {
            listViewMaintained.BeginUpdate();
        }

        public void EndUpdate()
        {
            listViewMaintained.EndUpdate();
        }
    }

    /// <summary>
    /// Keeping the selection of a maintained list across a refresh.
    /// </summary>
    public static class SENUtilities
    {
        /// <summary>
        /// The item to select once the given item is gone: the next one, else the one before.
        /// </summary>
        public static object FindNewActiveObject(SWF.ListViewItem item)
        {
            // Call this while the item is still in its list, since the method reads its ListView
            // and Index.
            SWF.ListView list = item.ListView;
            int index = item.Index;
            // With three rows, removing index 2 gives the Tag of row 1. Removing index 0 gives the
            // Tag of row 1. Removing the only row gives null.
            if (index + 1 < list.Items.Count)
            {
                return list.Items[index + 1].Tag;
            }
            return index > 0 ? list.Items[index - 1].Tag : null;
        }

        public static void HighlightObject(MaintainedListView list, object item)
        {
            foreach (SWF.ListViewItem row in list.Items)
            {
                // This is a reference comparison, so the object must be the same instance stored
                // in Tag. Every other row is deselected, and a null object clears the selection.
                bool found = item != null && row.Tag == item;
                row.Selected = found;
                if (found)
                {
                    row.Focused = true;
                    // Scrolls the list so the selected row can be seen.
                    row.EnsureVisible();
                }
            }
        }
    }
}
