using System;
using System.Collections.Generic;
using System.Data;

namespace SYMETRO.Entities
{
    public enum CTFDestinationStatus
    {
        Unchanged,
        New,
        Added,
        Modified
    }

    /// <summary>
    /// An alternative destination of a CTF: a code that stands in for a school's LA and
    /// establishment number, with its description.
    /// </summary>
    public class CTFDestination
    {
        public CTFDestination(string code, string description, CTFDestinationStatus status)
        {
            CodeAttribute = new StringAttribute(code, 7);
            CodeAttribute.Required = true;
            CodeAttribute.Description = "Code";
            DescriptionAttribute = new StringAttribute(description, 50);
            DescriptionAttribute.Description = "Description";
            Status = status;
            ValidationErrors = new ValidationErrors();
        }

        /// <summary>
        /// A copy to edit; it remembers the destination it was copied from.
        /// </summary>
        public CTFDestination(CTFDestination source) : this(source.CodeAttribute.Value, source.DescriptionAttribute.Value, source.Status)
        {
            Source = source;
        }

        public StringAttribute CodeAttribute { get; private set; }
        public StringAttribute DescriptionAttribute { get; private set; }
        public CTFDestinationStatus Status { get; set; }
        public CTFDestination Source { get; private set; }

        /// <summary>
        /// The code the store holds the destination under; null until it is saved.
        /// </summary>
        public string StoredCode { get; set; }
        public ValidationErrors ValidationErrors { get; private set; }

        public bool Valid()
        {
            ValidationErrors = new ValidationErrors();
            foreach (AbstractAttribute attribute in new AbstractAttribute[] { CodeAttribute, DescriptionAttribute })
            {
                ValidationError error = attribute.Validate();
                if (error != null)
                {
                    ValidationErrors.Add(error);
                }
            }
            return ValidationErrors.Count == 0;
        }

        public override string ToString()
        {
            return CodeAttribute.Value;
        }
    }

    /// <summary>
    /// The alternative destinations, as the attribute a maintained list shows.
    /// </summary>
    public class CTFDestinationCollection : AbstractAttribute
    {
        private readonly List<CTFDestination> deleted = new List<CTFDestination>();

        public CTFDestinationCollection() : base(new List<CTFDestination>(), InformationDomainEnum.DataEntry)
        {
        }

        public List<CTFDestination> Value
        {
            get { return (List<CTFDestination>)ObjectValue; }
        }

        public List<CTFDestination> Deleted
        {
            get { return deleted; }
        }

        public override bool Changed()
        {
            if (deleted.Count > 0)
            {
                return true;
            }
            foreach (CTFDestination destination in Value)
            {
                if (destination.Status == CTFDestinationStatus.Added || destination.Status == CTFDestinationStatus.Modified)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the destination's code is free: 1 when another destination has it, 2 when it is
        /// the LA and establishment number of a school in the database, 3 when it is the number of
        /// an LA in the database, 0 when it is free.
        /// </summary>
        public int UniqueDestination(CTFDestination destination, bool isNew)
        {
            string code = destination.CodeAttribute.Value.Trim();
            foreach (CTFDestination other in Value)
            {
                bool itself = other == destination || (!isNew && other == destination.Source);
                if (!itself && other.Status != CTFDestinationStatus.New && string.Equals(other.CodeAttribute.Value.Trim(), code, StringComparison.OrdinalIgnoreCase))
                {
                    return 1;
                }
            }
            foreach (string table in new string[] { "School", "FeederSchool" })
            {
                foreach (DataRow school in SYMETRO.Data.Database.Table(table).Rows)
                {
                    if (code == Convert.ToString(school["LEA"]) + Convert.ToString(school["Estab"]))
                    {
                        return 2;
                    }
                }
            }
            foreach (string table in new string[] { "School", "FeederSchool" })
            {
                foreach (DataRow school in SYMETRO.Data.Database.Table(table).Rows)
                {
                    if (code == Convert.ToString(school["LEA"]))
                    {
                        return 3;
                    }
                }
            }
            return 0;
        }
    }
}
