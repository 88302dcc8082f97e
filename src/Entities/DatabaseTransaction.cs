using System;
using SYMETRO.Data;

namespace SYMETRO.Entities
{
    /// <summary>
    /// A unit of work on the store: Commit writes what changed since the last commit, RollBack
    /// (or disposing without a commit) throws it away.
    /// </summary>
    public class DatabaseTransaction : IDisposable
    {
        private bool finished;

        public void Commit()
        {
            Database.Commit();
            finished = true;
        }

        public void RollBack()
        {
            Database.RollBack();
            finished = true;
        }

        public void Dispose()
        {
            if (!finished)
            {
                RollBack();
            }
        }
    }

    /// <summary>
    /// Thrown when the store does not hold exactly one record of this school.
    /// </summary>
    public class DatabaseExceptionDuplicateSchool : Exception
    {
        public DatabaseExceptionDuplicateSchool(int count)
            : base(count == 0 ? "The school's details are missing from the database." : "The school's details are held " + count + " times in the database.")
        {
        }
    }
}
