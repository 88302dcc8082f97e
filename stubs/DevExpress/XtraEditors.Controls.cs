// Stand-in for the DevExpress grid and editors, written for this project from the calls its
// screens make: editor border styles and the items of a combo box editor.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        Flat
    }

    public enum PopupBorderStyles
    {
        Simple
    }

    public enum TextEditStyles
    {
        Standard
    }

    /// <summary>
    /// One choice of a combo box editor.
    /// </summary>
    public class ComboBoxItem
    {
        public ComboBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }

    /// <summary>
    /// The choices of a combo box editor. A grid column using the editor shows them in its
    /// drop-down list (items whose Value is null are left out of the list).
    /// </summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<ComboBoxItem> items = new List<ComboBoxItem>();

        internal event EventHandler Changed;

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Adds a choice; a value that is not a ComboBoxItem is wrapped in one.
        /// </summary>
        public ComboBoxItem Add(object value)
        {
            ComboBoxItem item = value as ComboBoxItem ?? new ComboBoxItem(value);
            items.Add(item);
            OnChanged();
            return item;
        }

        public void Remove(ComboBoxItem item)
        {
            if (items.Remove(item))
            {
                OnChanged();
            }
        }

        public void Clear()
        {
            items.Clear();
            OnChanged();
        }

        public IEnumerator GetEnumerator()
        {
            // A copy, so that a caller may remove the item it found after the loop.
            return items.ToArray().GetEnumerator();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
