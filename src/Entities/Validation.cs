/*
 * Validation failures: each ValidationError pairs an attribute with the message shown, and
 * ValidationErrors keeps them in a typed list over CollectionBase.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace SYMETRO.Entities
{
    /// <summary>
    /// A rule that a value breaks, with the message the user sees.
    /// </summary>
    public class ValidationError
    {
        public ValidationError(AbstractAttribute attribute, string message)
        {
            Attribute = attribute;
            Message = message;
        }

        public AbstractAttribute Attribute { get; private set; }
        public string Message { get; private set; }
    }

    public class ValidationErrors : CollectionBase
    {
        public void Add(ValidationError error)
        {
            List.Add(error);
        }

        /// <summary>
        /// The indexer compiles under the name Items because its default name, Item, would clash
        /// with the Item method below.
        /// </summary>
        [IndexerName("Items")]
        public ValidationError this[int index]
        {
            get { return (ValidationError)List[index]; }
        }

        public ValidationError Item(int index)
        {
            return this[index];
        }
    }
}
