using System;
using System.Data;

using SYMETRO.Data;
using SYMETRO.Entities;

namespace SYMETRO.Processes
{
    /// <summary>
    /// Reads the school's details for the screens; the school's own record must be single.
    /// </summary>
    public class CTFExportCache
    {
        public static void Populate()
        {
            SchoolDetail();
            SYMETRO.Entities.CTFExportCache.Initialised = true;
        }

        /// <summary>
        /// The region of this school: ENG, WALES or NI.
        /// </summary>
        public static string GetSourceSchoolRegion()
        {
            return SchoolDetail().Region;
        }

        /// <summary>
        /// This school's record, read from the store.
        /// </summary>
        public static CTFSchoolDetail SchoolDetail()
        {
            DataTable schools = Database.Table("School");
            if (schools.Rows.Count != 1)
            {
                throw new DatabaseExceptionDuplicateSchool(schools.Rows.Count);
            }
            return new CTFSchoolDetail(schools.Rows[0]);
        }
    }
}
