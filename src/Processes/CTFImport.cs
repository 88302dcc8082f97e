using System;

using SYMETRO.Entities;

namespace SYMETRO.Processes {
    /// <summary>
    /// The import of a CTF file into the store.
    /// </summary>
    public partial class CTFImport {
        public CTFSchoolDetail SchoolDetailEntity { get; private set; }

        /// <summary>
        /// Loads this school's details. It does not check that the school's record is single;
        /// CTFExportCache.Populate does.
        /// </summary>
        public void Populate() {
            System.Data.DataTable schools = SYMETRO.Data.Database.Table("School");
            SchoolDetailEntity = new CTFSchoolDetail(schools.Rows.Count > 0 ? schools.Rows[0] : schools.NewRow());
        }
    }
}
