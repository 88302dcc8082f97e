/*
 * Holds an entity's values so controls can bind to them, notice when they change and validate
 * them. Every write goes through ObjectValue: the kind's ConvertValue turns the incoming value
 * into the attribute's type, an equal result is dropped silently, and any other result is stored
 * and raises AttributeValueChanged with the old and new values. The value held at construction, or
 * at the last ClearChangeFlag, is the baseline that Changed compares against and UndoChanges
 * restores. Validate tries Required, then the kind's CheckValue, then each added rule, and returns
 * the first failure. Each subclass adds a typed Value and may override conversion, IsNull, Text
 * and TrySetText.
 */
using System;
using System.Collections;
using System.Globalization;

namespace SYMETRO.Entities
{
    /// <summary>
    /// How strictly a value bound to a control is treated.
    /// </summary>
    public enum InformationDomainEnum
    {
        None,
        Global,
        DataEntry,
        MustHaveValidValue,
        Other
    }

    /// <summary>
    /// A validation rule added to an attribute; false means the value is not valid.
    /// </summary>
    public delegate bool Valid();

    public class AttributeValueChangedEventArgs : EventArgs
    {
        public AttributeValueChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public delegate void AttributeValueChangedHandler(object sender, AttributeValueChangedEventArgs args);

    /// <summary>
    /// A value of an entity that a control can be bound to. It remembers the value it was loaded
    /// with, so it knows whether it has changed, and validates itself.
    /// </summary>
    public abstract class AbstractAttribute
    {
        /// <summary>
        /// The current value, always already converted, except the constructor's value, which is
        /// stored as given.
        /// </summary>
        private object value;
        /// <summary>
        /// The baseline for Changed and UndoChanges; it moves only in the constructor and in
        /// ClearChangeFlag.
        /// </summary>
        private object originalValue;

        public event AttributeValueChangedHandler AttributeValueChanged;
        public event Valid ValidationDelegate;

        /// <summary>
        /// Both fields start equal, so a new attribute reports no change.
        /// </summary>
        protected AbstractAttribute(object value, InformationDomainEnum domain)
        {
            this.value = value;
            this.originalValue = value;
            InformationDomain = domain;
            Description = "";
            Visible = true;
        }

        public string Description { get; set; }
        public bool Required { get; set; }
        public bool Visible { get; set; }
        public string ValidationFailureDescription { get; set; }
        public InformationDomainEnum InformationDomain { get; set; }

        /// <summary>
        /// The value as the bound controls see it.
        /// </summary>
        public object ObjectValue
        {
            get { return value; }
            set
            {
                // Conversion comes before the equality test, so a StringAttribute holding "" that
                // is given null or DBNull converts to "" and raises no event.
                object newValue = ConvertValue(value);
                // The static object.Equals compares boxed values by value, so setting an
                // IntegerAttribute that holds 5 to 5 again raises no event.
                if (Equals(newValue, this.value))
                {
                    return;
                }
                object oldValue = this.value;
                this.value = newValue;
                if (AttributeValueChanged != null)
                {
                    AttributeValueChanged(this, new AttributeValueChangedEventArgs(oldValue, newValue));
                }
            }
        }

        /// <summary>
        /// Turns a value given by a control or the store into the attribute's own type.
        /// </summary>
        protected virtual object ConvertValue(object newValue)
        {
            // DBNull becomes null, so a null from the store and a cleared value compare equal.
            return newValue is DBNull ? null : newValue;
        }

        public virtual bool IsNull
        {
            // An empty string also counts as null, so a Required string set to "" fails
            // validation.
            get { return value == null || (value is string && ((string)value).Length == 0); }
        }

        public virtual bool Changed()
        {
            // Setting a value back to its original makes Changed false again.
            return !Equals(value, originalValue);
        }

        public void ClearChangeFlag()
        {
            originalValue = value;
        }

        public void UndoChanges()
        {
            // This goes through ObjectValue, so the restored value is converted again and the
            // change event fires if the value differed.
            ObjectValue = originalValue;
        }

        public bool Valid()
        {
            return Validate() == null;
        }

        /// <summary>
        /// The first rule the value breaks, or null when it is valid.
        /// </summary>
        public virtual ValidationError Validate()
        {
            // Required is checked first. When the value is null, CheckValue is skipped, but the
            // added rules below still run, so a rule has to cope with an empty value.
            if (Required && IsNull)
            {
                return new ValidationError(this, Description + " must be entered.");
            }
            if (!IsNull)
            {
                string message = CheckValue();
                if (message != null)
                {
                    return new ValidationError(this, message);
                }
            }
            if (ValidationDelegate != null)
            {
                // Each rule is called on its own, in the order it was added, so every result is
                // seen; invoking the multicast delegate directly would return only the last rule's
                // result.
                foreach (Valid rule in ValidationDelegate.GetInvocationList())
                {
                    if (!rule())
                    {
                        // ?? binds more loosely than +, so the text is
                        // ValidationFailureDescription when it is set, else Description followed
                        // by " is not valid.".
                        return new ValidationError(this, ValidationFailureDescription ?? Description + " is not valid.");
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The kind's own rule on a value that is set; null when it keeps it.
        /// </summary>
        protected virtual string CheckValue()
        {
            return null;
        }

        /// <summary>
        /// The text a control shows for the value.
        /// </summary>
        public virtual string Text
        {
            get { return value == null ? "" : value.ToString(); }
        }

        /// <summary>
        /// Takes a value typed by the user; false when the text is no value of this kind.
        /// </summary>
        public virtual bool TrySetText(string text)
        {
            // The base kind accepts any text; ConvertValue decides what is stored.
            ObjectValue = text;
            return true;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class StringAttribute : AbstractAttribute
    {
        public StringAttribute() : this("")
        {
        }

        public StringAttribute(string value) : this(value, 0)
        {
        }

        /// <summary>
        /// A null value becomes "", so Value is never null; maxLength 0 means no limit, because
        /// CheckValue tests MaxLength &gt; 0.
        /// </summary>
        public StringAttribute(string value, int maxLength) : base(value ?? "", InformationDomainEnum.DataEntry)
        {
            MaxLength = maxLength;
        }

        public int MaxLength { get; set; }

        public string Value
        {
            get { return (string)ObjectValue; }
            set { ObjectValue = value; }
        }

        protected override object ConvertValue(object newValue)
        {
            // Values that are not strings are stored as their ToString text, so 42 becomes "42".
            return newValue == null || newValue is DBNull ? "" : newValue.ToString();
        }

        protected override string CheckValue()
        {
            // With MaxLength 7, "ABCDEFGH" (8 characters) fails, while 7 characters pass.
            if (MaxLength > 0 && Value.Length > MaxLength)
            {
                return Description + " must not be longer than " + MaxLength + " characters.";
            }
            return null;
        }
    }

    public class BooleanAttribute : AbstractAttribute
    {
        public BooleanAttribute() : this(false)
        {
        }

        public BooleanAttribute(bool value) : base(value, InformationDomainEnum.DataEntry)
        {
        }

        public bool Value
        {
            get { return (bool)ObjectValue; }
            set { ObjectValue = value; }
        }

        public override bool IsNull
        {
            // A flag is never null, so Required never fails and no "must be entered" error arises.
            get { return false; }
        }

        protected override object ConvertValue(object newValue)
        {
            // Null and DBNull become false; anything else goes through Convert.ToBoolean, which
            // turns the string "True" into true and throws FormatException on a string it cannot
            // parse.
            return newValue != null && !(newValue is DBNull) && Convert.ToBoolean(newValue);
        }
    }

    public class IntegerAttribute : AbstractAttribute
    {
        public IntegerAttribute(int value, InformationDomainEnum domain) : base(value, domain)
        {
        }

        public int Value
        {
            get { return (int)ObjectValue; }
            set { ObjectValue = value; }
        }

        public override bool IsNull
        {
            get { return false; }
        }

        protected override object ConvertValue(object newValue)
        {
            // Null and DBNull become 0, which IsNull treats as a real value.
            return newValue == null || newValue is DBNull ? 0 : Convert.ToInt32(newValue);
        }

        public override bool TrySetText(string text)
        {
            int number;
            // When the text is not an integer, for example "12a", the value stays as it was.
            if (!int.TryParse(text, out number))
            {
                return false;
            }
            Value = number;
            return true;
        }
    }

    /// <summary>
    /// A date; DateTime.MinValue stands for no date.
    /// </summary>
    public class DateAttribute : AbstractAttribute
    {
        /// <summary>
        /// The attribute starts with no date (DateTime.MinValue), and the range allows any date, so
        /// CheckValue passes until MinValue or MaxValue is narrowed.
        /// </summary>
        public DateAttribute(InformationDomainEnum domain) : base(DateTime.MinValue, domain)
        {
            MinValue = DateTime.MinValue;
            MaxValue = DateTime.MaxValue;
            // Only MustHaveValidValue makes the date required, so a required date fails until one
            // is set.
            Required = domain == InformationDomainEnum.MustHaveValidValue;
        }

        /// <summary>
        /// defaultValue is the date the attribute goes back to when it is cleared.
        /// </summary>
        public DateAttribute(DateTime value, DateTime defaultValue, InformationDomainEnum domain) : this(domain)
        {
            DefaultValue = defaultValue;
            // The value is converted and stored, then ClearChangeFlag makes it the baseline, so
            // the new attribute reports no change.
            ObjectValue = value;
            ClearChangeFlag();
        }

        public DateTime DefaultValue { get; set; }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }

        public DateTime Value
        {
            get { return (DateTime)ObjectValue; }
            set { ObjectValue = value; }
        }

        public override bool IsNull
        {
            // A DateTime.MinValue value counts as no date. The one-argument constructor leaves
            // DefaultValue at DateTime.MinValue, so there clearing the text empties the date.
            get { return Value == DateTime.MinValue; }
        }

        protected override object ConvertValue(object newValue)
        {
            // Convert.ToDateTime parses strings with the current culture.
            return newValue == null || newValue is DBNull ? DateTime.MinValue : Convert.ToDateTime(newValue);
        }

        protected override string CheckValue()
        {
            // Both bounds are inclusive, and CheckValue runs only when a date is set.
            if (Value < MinValue || Value > MaxValue)
            {
                return Description + " must lie between " + MinValue.ToShortDateString() + " and " + MaxValue.ToShortDateString() + ".";
            }
            return null;
        }

        public override string Text
        {
            get { return IsNull ? "" : Value.ToShortDateString(); }
        }

        public override bool TrySetText(string text)
        {
            // Blank or whitespace text sets DefaultValue rather than DateTime.MinValue.
            if (text.Trim().Length == 0)
            {
                Value = DefaultValue;
                return true;
            }
            DateTime date;
            // The current culture decides the day and month order, so "03/05/2021" can be read
            // either way depending on it.
            if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                return false;
            }
            // The time part is dropped, so "03/05/2021 14:30" stores that day at midnight.
            Value = date.Date;
            return true;
        }
    }

    /// <summary>
    /// A value chosen from a list of items.
    /// </summary>
    public class LookupAttribute : AbstractAttribute
    {
        /// <summary>
        /// Starts with no value, so IsNull is true; the value is not checked against Items.
        /// </summary>
        public LookupAttribute(IList items) : base(null, InformationDomainEnum.DataEntry)
        {
            Items = items;
        }

        public IList Items { get; set; }

        public object Value
        {
            get { return ObjectValue; }
            set { ObjectValue = value; }
        }
    }
}
