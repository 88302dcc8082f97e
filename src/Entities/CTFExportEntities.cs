using System;
using System.Collections.Generic;
using System.Data;

namespace SYMETRO.Entities
{
    /// <summary>
    /// Which of the school's pupils the export lists: CURRENT (on roll at the effective date),
    /// LEAVERS (left this academic year by the effective date) or ALL (both).
    /// </summary>
    public class CTFEnrolmentStatus
    {
        public CTFEnrolmentStatus(string code, string description)
        {
            Code = code;
            Description = description;
        }

        public string Code { get; private set; }
        public string Description { get; private set; }

        public override bool Equals(object other)
        {
            CTFEnrolmentStatus status = other as CTFEnrolmentStatus;
            return status != null && status.Code == Code;
        }

        public override int GetHashCode()
        {
            return Code.GetHashCode();
        }

        public override string ToString()
        {
            return Description;
        }
    }

    public class CTFEnrolmentStatuses : List<CTFEnrolmentStatus>
    {
        /// <summary>
        /// The status of that code, or null.
        /// </summary>
        public CTFEnrolmentStatus ItemByCode(string code)
        {
            return Find(delegate (CTFEnrolmentStatus status) { return status.Code == code; });
        }
    }

    /// <summary>
    /// The data areas an export writes, the data descriptor of a partial file and the folder the
    /// files go to. The areas start from the configuration's export defaults.
    /// </summary>
    public class CTFExportSetup
    {
        public CTFExportSetup(CTFConfigurationSetting settings)
        {
            BasicSelectedAttribute = copy(settings.BasicDetailsExportAttribute);
            AddressSelectedAttribute = copy(settings.StudentAddressExportAttribute);
            ContactSelectedAttribute = copy(settings.ContactsExportAttribute);
            AttendanceSelectedAttribute = copy(settings.AttendanceExportAttribute);
            LookedAfterSelectedAttribute = copy(settings.LookedAfterExportAttribute);
            SchoolHistorySelectedAttribute = copy(settings.SchoolHistoryExportAttribute);
            SenSelectedAttribute = copy(settings.SenHistoryExportAttribute);
            AssessmentSelectedAttribute = copy(settings.StageAssessmentsExportAttribute);
            KS1TestsSelectedAttribute = copy(settings.KeyStage1TestExportAttribute);
            WelshSelectedAttribute = copy(settings.WelshDetailsExportAttribute);
            FSMHistorySelectedAttribute = copy(settings.FSMHistoryExportAttribute);
            NISelectedAttribute = copy(settings.NIDetailsExportAttribute);
            ProgrammeOfStudySelectedAttribute = copy(settings.ProgrammeOfStudyExportAttribute);
            ExternalExamResultsSelectedAttribute = copy(settings.ExternaExamResultsExportAttribute);
            DataDescriptorAttribute = new StringAttribute("", 200);
            ExportPathAttribute = new StringAttribute(settings.ExportFolderAttribute.Value);
        }

        private static BooleanAttribute copy(BooleanAttribute setting)
        {
            return new BooleanAttribute(setting.Value);
        }

        public BooleanAttribute BasicSelectedAttribute { get; private set; }
        public BooleanAttribute AddressSelectedAttribute { get; private set; }
        public BooleanAttribute ContactSelectedAttribute { get; private set; }
        public BooleanAttribute AttendanceSelectedAttribute { get; private set; }
        public BooleanAttribute LookedAfterSelectedAttribute { get; private set; }
        public BooleanAttribute SchoolHistorySelectedAttribute { get; private set; }
        public BooleanAttribute SenSelectedAttribute { get; private set; }
        public BooleanAttribute AssessmentSelectedAttribute { get; private set; }
        public BooleanAttribute KS1TestsSelectedAttribute { get; private set; }
        public BooleanAttribute WelshSelectedAttribute { get; private set; }
        public BooleanAttribute FSMHistorySelectedAttribute { get; private set; }
        public BooleanAttribute NISelectedAttribute { get; private set; }
        public BooleanAttribute ProgrammeOfStudySelectedAttribute { get; private set; }
        public BooleanAttribute ExternalExamResultsSelectedAttribute { get; private set; }
        public StringAttribute DataDescriptorAttribute { get; private set; }
        public StringAttribute ExportPathAttribute { get; private set; }

        public bool AssessmentSelected
        {
            get { return AssessmentSelectedAttribute.Value; }
        }

        /// <summary>
        /// Each data area (named as CTFSettings names it) with its flag.
        /// </summary>
        public Dictionary<string, BooleanAttribute> Areas
        {
            get
            {
                Dictionary<string, BooleanAttribute> areas = new Dictionary<string, BooleanAttribute>();
                areas["BasicDetails"] = BasicSelectedAttribute;
                areas["StudentAddress"] = AddressSelectedAttribute;
                areas["Contacts"] = ContactSelectedAttribute;
                areas["Attendance"] = AttendanceSelectedAttribute;
                areas["LookedAfter"] = LookedAfterSelectedAttribute;
                areas["SchoolHistory"] = SchoolHistorySelectedAttribute;
                areas["SenHistory"] = SenSelectedAttribute;
                areas["StageAssessments"] = AssessmentSelectedAttribute;
                areas["WelshDetails"] = WelshSelectedAttribute;
                areas["FSMHistory"] = FSMHistorySelectedAttribute;
                areas["NIDetails"] = NISelectedAttribute;
                areas["ProgrammeOfStudy"] = ProgrammeOfStudySelectedAttribute;
                areas["ExternalExamResults"] = ExternalExamResultsSelectedAttribute;
                return areas;
            }
        }
    }

    /// <summary>
    /// The pupils listed for export, as rows a grid shows: the columns the export screen names,
    /// in the positions it reads them.
    /// </summary>
    public class CTFStudentsAttribute : AbstractAttribute
    {
        public CTFStudentsAttribute() : base(null, InformationDomainEnum.None)
        {
        }

        public DataView Value
        {
            get { return (DataView)ObjectValue; }
            set { ObjectValue = value; }
        }

        /// <summary>
        /// Whether the list carries the previous and new destinations of each pupil (every type
        /// but the CME returns).
        /// </summary>
        public bool ShowPrevious { get; set; }
    }

    /// <summary>
    /// What the export lists: its pupils and the filters they were chosen by.
    /// </summary>
    public class CTFExportEntity : IIDEntity
    {
        public CTFExportEntity(CTFEnrolmentStatuses statuses)
        {
            Students = new CTFStudentsAttribute();
            ExportedAttribute = new BooleanAttribute(false);
            EnrolmentStatusAttribute = new LookupAttribute(statuses);
            EnrolmentStatus = statuses.ItemByCode("CURRENT");
        }

        public int ID
        {
            get { return 0; }
        }

        public CTFStudentsAttribute Students { get; private set; }

        /// <summary>
        /// True lists also the pupils already exported with this type.
        /// </summary>
        public BooleanAttribute ExportedAttribute { get; private set; }
        public LookupAttribute EnrolmentStatusAttribute { get; private set; }

        public CTFEnrolmentStatus EnrolmentStatus
        {
            get { return (CTFEnrolmentStatus)EnrolmentStatusAttribute.Value; }
            set { EnrolmentStatusAttribute.Value = value; }
        }
    }

    /// <summary>
    /// A pupil an export left out, with the reason and the file it was left out of.
    /// </summary>
    public class CTFExportException
    {
        public CTFExportException(string upn, string surname, string forename, string gender, DateTime dob, string errMessage, string fileName)
        {
            UPN = upn;
            Surname = surname;
            Forename = forename;
            Gender = gender;
            DOB = dob;
            ErrMessage = errMessage;
            FileName = fileName;
        }

        public string UPN { get; private set; }
        public string Surname { get; private set; }
        public string Forename { get; private set; }
        public string Gender { get; private set; }

        /// <summary>
        /// 01/01/1900 when the date of birth is not known.
        /// </summary>
        public DateTime DOB { get; private set; }
        public string ErrMessage { get; private set; }
        public string FileName { get; private set; }
    }
}
