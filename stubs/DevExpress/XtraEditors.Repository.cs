// Stand-in for the DevExpress grid and editors, written for this project from the calls its
// screens make: the in-place editors a grid column or view can name. They hold what is set;
// only the combo box's items change what the grid shows.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// A set of editors kept together for a form.
    /// </summary>
    public class PersistentRepository : Component
    {
        private readonly RepositoryItemCollection items = new RepositoryItemCollection();

        public RepositoryItemCollection Items
        {
            get { return items; }
        }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }

    /// <summary>
    /// An editor a grid column edits its cells with.
    /// </summary>
    public class RepositoryItem : Component
    {
        public string Name { get; set; }

        /// <summary>
        /// Raised when a change alters how a column using this editor looks.
        /// </summary>
        internal event EventHandler Changed;

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemTextEditProperties
    {
        public bool AllowFocused { get; set; }
        public bool AutoHeight { get; set; }
        public BorderStyles BorderStyle { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem, ISupportInitialize
    {
        private readonly RepositoryItemTextEditProperties properties;

        public RepositoryItemTextEdit()
        {
            properties = CreateProperties();
        }

        internal virtual RepositoryItemTextEditProperties CreateProperties()
        {
            return new RepositoryItemTextEditProperties();
        }

        public RepositoryItemTextEditProperties Properties
        {
            get { return properties; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemLookUpEditProperties : RepositoryItemTextEditProperties
    {
        public BorderStyles ButtonsBorderStyle { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public BorderStyles PopupControlsBorderStyle { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemTextEdit
    {
        internal override RepositoryItemTextEditProperties CreateProperties()
        {
            return new RepositoryItemLookUpEditProperties();
        }

        public new RepositoryItemLookUpEditProperties Properties
        {
            get { return (RepositoryItemLookUpEditProperties)base.Properties; }
        }
    }

    public class RepositoryItemComboBoxProperties
    {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();

        public ComboBoxItemCollection Items
        {
            get { return items; }
        }
    }

    /// <summary>
    /// A drop-down list editor: a grid column using it shows its cells as a combo box of the
    /// items' values.
    /// </summary>
    public class RepositoryItemComboBox : RepositoryItem
    {
        private readonly RepositoryItemComboBoxProperties properties = new RepositoryItemComboBoxProperties();

        public RepositoryItemComboBox()
        {
            properties.Items.Changed += delegate { OnChanged(); };
        }

        public RepositoryItemComboBoxProperties Properties
        {
            get { return properties; }
        }
    }
}
