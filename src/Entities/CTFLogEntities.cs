using System;
using System.Data;

namespace SYMETRO.Entities
{
    /// <summary>
    /// A CTF file the export wrote, as the export log holds it.
    /// </summary>
    public class CTFLogEvent : IIDEntity
    {
        public CTFLogEvent(DataRow file)
        {
            ID = (int)file["FileID"];
            FileName = (string)file["FileName"];
            CreationDate = (DateTime)file["CreationDate"];
            DestinationSch = Convert.ToString(file["Destination"]);
            PupilCnt = (int)file["PupilCount"];
        }

        public int ID { get; private set; }
        public string FileName { get; private set; }
        public DateTime CreationDate { get; private set; }
        public string DestinationSch { get; private set; }
        public int PupilCnt { get; private set; }
    }

    /// <summary>
    /// A pupil of an exported file, with the details the file was written with.
    /// </summary>
    public class CTFLogDetail
    {
        /// <summary>
        /// deleted: whether the pupil's record has since left the store.
        /// </summary>
        public CTFLogDetail(DataRow pupil, bool deleted)
        {
            Surname = Convert.ToString(pupil["Surname"]);
            Forename = Convert.ToString(pupil["Forename"]);
            Upn = Convert.ToString(pupil["UPN"]);
            Gender = Convert.ToString(pupil["Gender"]);
            Dob = pupil["DOB"] is DateTime ? ((DateTime)pupil["DOB"]).ToString() : "";
            Deleted = deleted ? "Yes" : "No";
        }

        public string Surname { get; private set; }
        public string Forename { get; private set; }
        public string Upn { get; private set; }
        public string Gender { get; private set; }

        /// <summary>
        /// The date of birth as the current culture writes a date and time.
        /// </summary>
        public string Dob { get; private set; }
        public string Deleted { get; private set; }

        public string Name
        {
            get { return Surname + ", " + Forename; }
        }
    }

    /// <summary>
    /// What a report of an exported file says of where it went: the destination's numbers and
    /// name, and the address of this school, which sent it.
    /// </summary>
    public class CTFLogSchoolDetail
    {
        public CTFLogSchoolDetail(DataRow file, DataRow school)
        {
            LeaNumber = Convert.ToString(file["DestLEA"]);
            SchoolNumber = Convert.ToString(file["DestEstab"]);
            LeaSchoolName = Convert.ToString(file["Destination"]);
            FileName = Convert.ToString(file["FileName"]);
            Address = Convert.ToString(school["Address"]);
            PostCode = Convert.ToString(school["PostCode"]);
            TelephoneNumber = Convert.ToString(school["Telephone"]);
            FaxNumber = Convert.ToString(school["Fax"]);
            EmailAddress = Convert.ToString(school["Email"]);
        }

        public string LeaNumber { get; private set; }
        public string SchoolNumber { get; private set; }
        public string LeaSchoolName { get; private set; }
        public string FileName { get; private set; }
        public string Address { get; private set; }
        public string PostCode { get; private set; }
        public string TelephoneNumber { get; private set; }
        public string FaxNumber { get; private set; }
        public string EmailAddress { get; private set; }
    }
}
