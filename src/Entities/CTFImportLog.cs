using System;
using System.Data;

namespace SYMETRO.Entities
{
    /// <summary>
    /// One import in the import history log: when it ran, the school that sent the file, the
    /// file and its counts of pupils.
    /// </summary>
    public class CTFImportLog : IIDEntity
    {
        public CTFImportLog(DataRow row)
        {
            ID = (int)row["LogID"];
            EventDate = (DateTime)row["EventDate"];
            SchoolName = Convert.ToString(row["SchoolName"]);
            SchoolCode = Convert.ToString(row["SchoolCode"]);
            Filename = Convert.ToString(row["Filename"]);
            PupilInFile = row["PupilInFile"] is int ? (int)row["PupilInFile"] : 0;
            PupilAdded = row["PupilAdded"] is int ? (int)row["PupilAdded"] : 0;
            PupilProcessed = row["PupilProcessed"] is int ? (int)row["PupilProcessed"] : 0;
        }

        /// <summary>
        /// The LogID of the import in the store.
        /// </summary>
        public int ID { get; private set; }
        public DateTime EventDate { get; private set; }
        public string SchoolName { get; private set; }

        /// <summary>
        /// The sending school's LA and establishment number.
        /// </summary>
        public string SchoolCode { get; private set; }
        public string Filename { get; private set; }
        public int PupilInFile { get; private set; }
        public int PupilAdded { get; private set; }
        public int PupilProcessed { get; private set; }
    }
}
