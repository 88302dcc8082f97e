/*
 * Wraps the Windows Forms controls the screens use. Label, Button, Panel and GroupBox only add
 * settable properties, which nothing here reads. TextBox, CheckBox and ComboBox bind to an
 * attribute. Setting Attribute unhooks the old attribute's AttributeValueChanged, hooks the new
 * one and shows its value. The user's input then goes back through TrySetText or ObjectValue, and
 * attribute changes come back through the handler. StatusMessageBar hooks the static
 * Cache.StatusMessageChanged when it is built and unhooks it when disposed.
 */
using System;
using System.Drawing;
using SWF = System.Windows.Forms;

using SYMETRO.Entities;

namespace SYMETRO.UserInterfaces
{
    /// <summary>
    /// A control bound to an attribute: it shows the attribute's value and writes the user's input
    /// back to it.
    /// </summary>
    public interface ISIMSControl
    {
        AbstractAttribute Attribute { get; set; }
        string Description { get; set; }
    }

    public enum ButtonImage
    {
        None
    }

    public class Label : SWF.Label
    {
        public bool NoAlign { get; set; }
        public bool NoEdit { get; set; }
        public bool NoUIModify { get; set; }
        public string OriginalText { get; set; }
    }

    public class Button : SWF.Button
    {
        public bool NoEdit { get; set; }
        public bool NoUIModify { get; set; }
        public string OriginalText { get; set; }
    }

    public class Panel : SWF.Panel
    {
        public bool Shaded { get; set; }
    }

    public class GroupBox : SWF.GroupBox
    {
        public enum GroupBoxStyleEnum
        {
            DefaultWithTitle,
            Styled,
            TitleBar,
            Transparent
        }

        public bool AllowShadingWhenParentIsGroupBox { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public bool DrawBorder { get; set; }
        public GroupBoxStyleEnum GroupBoxStyle { get; set; }
        public bool LargeImage { get; set; }
        public bool NoEdit { get; set; }
        public bool NoUIModify { get; set; }
        public string OriginalText { get; set; }
        public Color PanelColour { get; set; }
        public ButtonImage TitleImage { get; set; }
    }

    /// <summary>
    /// A text box bound to a string, date or number attribute.
    /// </summary>
    public class TextBox : SWF.TextBox, ISIMSControl
    {
        private AbstractAttribute attribute;
        /// <summary>
        /// True while the box and its attribute are updating each other. Otherwise a typed change
        /// would come back as a value change, and a value change would be typed back in again.
        /// </summary>
        private bool writing;

        public TextBox()
        {
            Description = "";
        }

        public string Description { get; set; }
        public int CurrentItem { get; set; }

        public bool ReadOnlyPermanently
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }

        public AbstractAttribute Attribute
        {
            get { return attribute; }
            set
            {
                if (attribute != null)
                {
                    attribute.AttributeValueChanged -= attributeValueChanged;
                }
                attribute = value;
                if (attribute != null)
                {
                    attribute.AttributeValueChanged += attributeValueChanged;
                    // The flag stops OnTextChanged from feeding the attribute's own text straight
                    // back into it.
                    writing = true;
                    Text = attribute.Text;
                    writing = false;
                }
            }
        }

        public void Initialise(AbstractAttribute attribute, string description)
        {
            Description = description;
            attribute.Description = description;
            Attribute = attribute;
        }

        /// <summary>
        /// Takes the typed text into the attribute and validates it; null when it is valid.
        /// </summary>
        public ValidationError ValidateAttribute()
        {
            if (attribute == null)
            {
                return null;
            }
            // Text the attribute refuses gets an error built from Description; for example, "Date
            // of birth" gives "Date of birth is not valid." Text it takes is then checked by
            // Validate.
            ValidationError error = attribute.TrySetText(Text) ? attribute.Validate() : new ValidationError(attribute, Description + " is not valid.");
            BackColor = error == null ? SystemColors.Window : UserInterfaceConfiguration.InvalidColour;
            return error;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Typing only colours the box; the error itself comes from ValidateAttribute. Text
            // that is not taken or not valid turns the background InvalidColour.
            if (attribute != null && !writing)
            {
                writing = true;
                bool taken = attribute.TrySetText(Text);
                writing = false;
                BackColor = taken && attribute.Valid() ? SystemColors.Window : UserInterfaceConfiguration.InvalidColour;
            }
            base.OnTextChanged(e);
        }

        private void attributeValueChanged(object sender, AttributeValueChangedEventArgs args)
        {
            // Skipped when the change came from this box's own OnTextChanged.
            if (!writing)
            {
                writing = true;
                Text = attribute.Text;
                writing = false;
            }
        }
    }

    /// <summary>
    /// A check box bound to a boolean attribute; binding it to an attribute enables it.
    /// </summary>
    public class CheckBox : SWF.CheckBox, ISIMSControl
    {
        private AbstractAttribute attribute;

        public CheckBox()
        {
            Description = "";
        }

        public string Description { get; set; }

        public bool ReadOnly
        {
            get { return !AutoCheck; }
            // Read-only keeps the box enabled but stops clicks from toggling it.
            set { AutoCheck = !value; }
        }

        public AbstractAttribute Attribute
        {
            get { return attribute; }
            set
            {
                if (attribute != null)
                {
                    attribute.AttributeValueChanged -= attributeValueChanged;
                }
                attribute = value;
                if (attribute != null)
                {
                    attribute.AttributeValueChanged += attributeValueChanged;
                    // A null value converts to false. If that changes Checked, OnCheckedChanged
                    // writes the boolean back into the attribute.
                    Checked = Convert.ToBoolean(attribute.ObjectValue);
                    Enabled = true;
                }
            }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (attribute != null)
            {
                attribute.ObjectValue = Checked;
            }
            base.OnCheckedChanged(e);
        }

        private void attributeValueChanged(object sender, AttributeValueChangedEventArgs args)
        {
            // No guard is needed here. Setting Checked to the value it already has raises no
            // CheckedChanged, so the round trip stops after one pass.
            Checked = Convert.ToBoolean(attribute.ObjectValue);
        }
    }

    /// <summary>
    /// A drop-down list bound to a lookup attribute: the selected item is the attribute's value.
    /// </summary>
    public class ComboBox : SWF.ComboBox, ISIMSControl
    {
        private AbstractAttribute attribute;

        public ComboBox()
        {
            Description = "";
            // DropDownList allows only the listed items, so the attribute only ever receives a
            // list item or null.
            DropDownStyle = SWF.ComboBoxStyle.DropDownList;
        }

        public string Description { get; set; }
        public bool HideInactiveItems { get; set; }

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        public void Populate(object[] items)
        {
            Items.Clear();
            Items.AddRange(items);
        }

        public AbstractAttribute Attribute
        {
            get { return attribute; }
            set
            {
                if (attribute != null)
                {
                    attribute.AttributeValueChanged -= attributeValueChanged;
                }
                attribute = value;
                if (attribute == null)
                {
                    return;
                }
                LookupAttribute lookup = attribute as LookupAttribute;
                // Lookup items fill the list only when it is empty. Items given earlier through
                // Populate are kept instead.
                if (Items.Count == 0 && lookup != null && lookup.Items != null)
                {
                    foreach (object item in lookup.Items)
                    {
                        Items.Add(item);
                    }
                }
                attribute.AttributeValueChanged += attributeValueChanged;
                // An attribute with no value takes the current selection, which is null when
                // nothing is selected. Its change flag is then cleared.
                if (attribute.ObjectValue == null)
                {
                    attribute.ObjectValue = SelectedItem;
                    attribute.ClearChangeFlag();
                }
                else
                {
                    showValue();
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (attribute != null)
            {
                // When the attribute then reports the change, showValue finds the same index and
                // does not set it again.
                attribute.ObjectValue = SelectedItem;
            }
            base.OnSelectedIndexChanged(e);
        }

        private void attributeValueChanged(object sender, AttributeValueChangedEventArgs args)
        {
            showValue();
        }

        /// <summary>
        /// Draws an item's text when the list is owner-drawn.
        /// </summary>
        protected override void OnDrawItem(SWF.DrawItemEventArgs e)
        {
            // The index is -1 when there is no item to draw, as for an empty selection. Then only
            // the background and focus rectangle are drawn.
            e.DrawBackground();
            if (e.Index >= 0)
            {
                SWF.TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                    SWF.TextFormatFlags.Left | SWF.TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        private void showValue()
        {
            object value = attribute.ObjectValue;
            for (int i = 0; i < Items.Count; i++)
            {
                // The static Equals also matches null with null, so a null value selects a null
                // item.
                if (Equals(Items[i], value))
                {
                    // Setting the index only when it differs avoids another SelectedIndexChanged,
                    // which would write the same value back into the attribute.
                    if (SelectedIndex != i)
                    {
                        SelectedIndex = i;
                    }
                    return;
                }
            }
            // A value not in the list clears the selection. If the index changes,
            // OnSelectedIndexChanged sets the attribute to null.
            SelectedIndex = -1;
        }
    }

    /// <summary>
    /// A window's status bar: it shows each status message (Cache.StatusMessage) sent while it
    /// exists, errors in red.
    /// </summary>
    public class StatusMessageBar : SWF.StatusBar
    {
        public StatusMessageBar()
        {
            // The static event holds a reference to the bar until Dispose unhooks it.
            Cache.StatusMessageChanged += showStatus;
        }

        private void showStatus(object sender, EventArgs e)
        {
            Text = Cache.LastStatusMessage;
            // Four message kinds are shown in dark red; every other kind uses the default text
            // colour.
            ForeColor = Cache.LastStatusKind == UserMessageEventEnum.Error || Cache.LastStatusKind == UserMessageEventEnum.Erroneous
                || Cache.LastStatusKind == UserMessageEventEnum.ErrorEvent || Cache.LastStatusKind == UserMessageEventEnum.CriticalSystemFailure
                ? Color.DarkRed : SWF.Control.DefaultForeColor;
        }

        protected override void Dispose(bool disposing)
        {
            Cache.StatusMessageChanged -= showStatus;
            base.Dispose(disposing);
        }
    }
}
