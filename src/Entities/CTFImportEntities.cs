using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace SYMETRO.Entities
{
    /// <summary>
    /// The state of the import screen: Import and Preview are the post-match import and the
    /// pre-import report.
    /// </summary>
    public enum CTFEnumScreenAction
    {
        None,
        Start,
        Restore,
        Matching,
        POSTMATCH,
        PREMATCHREPORT,
        PREMATCHIMPORT,
        Import = POSTMATCH,
        Preview = PREMATCHREPORT
    }

    /// <summary>
    /// The lists of a matching record; CTFPupil to MatchedPupil are the matching grid's columns 1
    /// to 4.
    /// </summary>
    public enum CTFEnumRecordStatus
    {
        PotentialMatch,
        CTFPupil,
        PreAdmissionMatches,
        OnRollMatches,
        MatchedPupil
    }

    /// <summary>
    /// The indicator of a matching record.
    /// </summary>
    public enum CTFEnumRecordColor
    {
        GreenOnly,
        Green_DefaultedWithAlternatives,
        Red,
        Red_DefaultedWithAlternatives,
        Blue,
        Blue_Defaulted_WithAlternatives,
        Red_Blue,
        Green_Red
    }

    /// <summary>
    /// Where new pupils go: the blank first entry is no choice.
    /// </summary>
    public class CTFAdmissionType
    {
        public CTFAdmissionType(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// A pre-admission group new pupils can be placed in.
    /// </summary>
    public class CTFPreAdmissionGroup
    {
        public CTFPreAdmissionGroup(DataRow row)
        {
            GroupId = (int)row["GroupId"];
            GroupName = Convert.ToString(row["GroupName"]);
            AdmitDate = row["AdmitDate"] is DateTime ? (DateTime)row["AdmitDate"] : DateTime.MinValue;
            Year = Convert.ToString(row["Year"]);
        }

        public int GroupId { get; private set; }
        public string GroupName { get; private set; }
        public DateTime AdmitDate { get; private set; }
        public string Year { get; private set; }
    }

    /// <summary>
    /// A pupil of a CTF file the import did not take, with the reason.
    /// </summary>
    public class CTFException
    {
        public CTFException(string upn, string surname, string forename, string gender, DateTime dob, string comments)
        {
            UPN = upn;
            Surname = surname;
            Forename = forename;
            Gender = gender;
            DOB = dob;
            Comments = comments;
        }

        public string UPN { get; private set; }
        public string Surname { get; private set; }
        public string Forename { get; private set; }
        public string Gender { get; private set; }

        /// <summary>
        /// DateTime.MinValue when the file gives none.
        /// </summary>
        public DateTime DOB { get; private set; }
        public string Comments { get; private set; }
    }

    /// <summary>
    /// The counts of one import and its file.
    /// </summary>
    public class CTFImportLogDetail
    {
        public CTFImportLogDetail(string importFileName, int total, int processed)
        {
            ImportFileName = importFileName;
            TotalPupilAttribute = new IntegerAttribute(total, InformationDomainEnum.None);
            ProcessedPupilAttribute = new IntegerAttribute(processed, InformationDomainEnum.None);
            NewPupilAttribute = new IntegerAttribute(0, InformationDomainEnum.None);
        }

        public string ImportFileName { get; private set; }

        /// <summary>
        /// The pupils in the file.
        /// </summary>
        public IntegerAttribute TotalPupilAttribute { get; private set; }

        /// <summary>
        /// The pupils whose details are valid.
        /// </summary>
        public IntegerAttribute ProcessedPupilAttribute { get; private set; }

        /// <summary>
        /// The pupils added to the school.
        /// </summary>
        public IntegerAttribute NewPupilAttribute { get; private set; }
    }

    /// <summary>
    /// The pupils an import put on roll, as rows of a grid whose enrolment status can be edited.
    /// </summary>
    public class CTFEnrollments : AbstractAttribute
    {
        public const string EnrolmentStatusColumn = "Enrolment Status";

        private readonly Dictionary<DataRow, int> people = new Dictionary<DataRow, int>();

        public CTFEnrollments(IList statuses) : base(table(statuses), InformationDomainEnum.DataEntry)
        {
        }

        private static DataTable table(IList statuses)
        {
            DataTable rows = new DataTable("Enrollments");
            foreach (string column in new string[] { "UPN", "Legal Surname", "Legal Forename", "Gender", "DOB", "Admission No.", EnrolmentStatusColumn })
            {
                rows.Columns.Add(column, column == "DOB" ? typeof(DateTime) : typeof(string));
            }
            rows.Columns[EnrolmentStatusColumn].ExtendedProperties["Items"] = statuses;
            return rows;
        }

        public DataTable Rows
        {
            get { return (DataTable)ObjectValue; }
        }

        public ICollection Value
        {
            get { return Rows.Rows; }
        }

        public void Add(int personId, params object[] values)
        {
            DataRow row = Rows.Rows.Add(values);
            people[row] = personId;
            row.AcceptChanges();
        }

        /// <summary>
        /// The store's PersonID of a row.
        /// </summary>
        public int PersonID(DataRow row)
        {
            return people[row];
        }

        /// <summary>
        /// Whether a row was edited, also one still being edited in the grid.
        /// </summary>
        public override bool Changed()
        {
            foreach (DataRow row in Rows.Rows)
            {
                if (row.RowState != DataRowState.Unchanged || row.HasVersion(DataRowVersion.Proposed))
                {
                    return true;
                }
            }
            return false;
        }

        public void ClearChangeFlags()
        {
            Rows.AcceptChanges();
        }
    }
}
