/*
 * Loads the CTF settings row into attributes, so a settings screen can edit, validate, undo and
 * save them. The constructor fills one dictionary, keyed by column name, with a BooleanAttribute
 * for each bool column, string attributes for the two folders and the security message, and a
 * lookup for the attendance source; the named properties only read that dictionary. Changed, Valid
 * and UndoChanges walk all its entries, and CopyTo writes each one back to the row column of the
 * same name, storing the attendance source as its code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace SYMETRO.Entities
{
    /// <summary>
    /// A source the export collects attendance from.
    /// </summary>
    public class CTFAttendanceSource
    {
        public CTFAttendanceSource(string code, string description)
        {
            Code = code;
            Description = description;
        }

        public string Code { get; private set; }
        public string Description { get; private set; }

        /// <summary>
        /// Sources are equal when their codes are, whatever their descriptions. The lookup
        /// attribute's equality test relies on this.
        /// </summary>
        public override bool Equals(object other)
        {
            CTFAttendanceSource source = other as CTFAttendanceSource;
            return source != null && source.Code == Code;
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

    /// <summary>
    /// The CTF settings: folders, security message, the data areas an import and an export take
    /// by default, and the attendance source. Each attribute carries one column of the store's
    /// CTFSettings row.
    /// </summary>
    public class CTFConfigurationSetting
    {
        /// <summary>
        /// CopyTo uses each key as a column name, so every key must be a column of the row it
        /// writes to.
        /// </summary>
        private readonly Dictionary<string, AbstractAttribute> columns = new Dictionary<string, AbstractAttribute>();
        private readonly IList<CTFAttendanceSource> attendanceSources;

        public CTFConfigurationSetting(DataRow row, IList<CTFAttendanceSource> attendanceSources)
        {
            this.attendanceSources = attendanceSources;
            // Every bool column becomes a flag, so a flag property only works when its column
            // exists and is bool.
            foreach (DataColumn column in row.Table.Columns)
            {
                if (column.DataType == typeof(bool))
                {
                    // A DBNull or non-bool cell gives false.
                    columns[column.ColumnName] = new BooleanAttribute(row[column] is bool && (bool)row[column]);
                }
            }
            // The folder and message entries are added after the flags and take the key if a
            // column of that name was also bool.
            columns["ImportFolder"] = folder(row["ImportFolder"], "CTF import directory");
            columns["ExportFolder"] = folder(row["ExportFolder"], "CTF export directory");
            // `as string` gives null for DBNull, and StringAttribute turns that into ""; the
            // message is limited to 300 characters.
            StringAttribute securityMessage = new StringAttribute(row["SecurityMessage"] as string, 300);
            securityMessage.Description = "Security Message";
            columns["SecurityMessage"] = securityMessage;
            // The cast to the non-generic IList succeeds only when the list object also implements
            // it, as List<T> does; otherwise it throws InvalidCastException.
            LookupAttribute attendance = new LookupAttribute((System.Collections.IList)attendanceSources);
            // No source matching leaves the value null. Nothing breaks out of the loop, so among
            // sources sharing a code the last one is chosen.
            foreach (CTFAttendanceSource source in attendanceSources)
            {
                if (source.Code == row["AttendanceSource"] as string)
                {
                    attendance.Value = source;
                }
            }
            // Setting Value moved the attribute off its null baseline; this makes the loaded
            // source the baseline, so Changed is false right after loading.
            attendance.ClearChangeFlag();
            columns["AttendanceSource"] = attendance;
        }

        /// <summary>
        /// A folder is valid when it is empty or exists.
        /// </summary>
        private static StringAttribute folder(object value, string description)
        {
            StringAttribute attribute = new StringAttribute(value as string);
            attribute.Description = description;
            attribute.ValidationFailureDescription = "The " + description + " does not exist.";
            // Added rules run on empty values too, hence the IsNull test: an empty folder is
            // allowed. Directory.Exists reads a relative path against the process's current
            // directory.
            attribute.ValidationDelegate += delegate { return attribute.IsNull || Directory.Exists(attribute.Value); };
            return attribute;
        }

        private BooleanAttribute flag(string column)
        {
            // A column that is missing from the dictionary throws KeyNotFoundException here.
            return (BooleanAttribute)columns[column];
        }

        public StringAttribute ImportFolderAttribute { get { return (StringAttribute)columns["ImportFolder"]; } }
        public StringAttribute ExportFolderAttribute { get { return (StringAttribute)columns["ExportFolder"]; } }
        public StringAttribute SecurityMessageAttribute { get { return (StringAttribute)columns["SecurityMessage"]; } }
        /// <summary>
        /// This reads the AttendanceSource column.
        /// </summary>
        public LookupAttribute CollectAttendanceExportAttribute { get { return (LookupAttribute)columns["AttendanceSource"]; } }

        public BooleanAttribute BasicDetailsAttribute { get { return flag("BasicDetails"); } }
        public BooleanAttribute StudentAddressAttribute { get { return flag("StudentAddress"); } }
        public BooleanAttribute ContactsAttribute { get { return flag("Contacts"); } }
        public BooleanAttribute AttendanceAttribute { get { return flag("Attendance"); } }
        public BooleanAttribute LookedAfterAttribute { get { return flag("LookedAfter"); } }
        public BooleanAttribute SchoolHistoryAttribute { get { return flag("SchoolHistory"); } }
        public BooleanAttribute SenHistoryAttribute { get { return flag("SenHistory"); } }
        public BooleanAttribute StageAssessmentsAttribute { get { return flag("StageAssessments"); } }
        public BooleanAttribute WelshDetailsAttribute { get { return flag("WelshDetails"); } }
        /// <summary>
        /// The import flags read columns named without "Import", for example FSMHistory and
        /// KeyStage1Test.
        /// </summary>
        public BooleanAttribute FSMHistoryImportAttribute { get { return flag("FSMHistory"); } }
        public BooleanAttribute KeyStage1TestImportAttribute { get { return flag("KeyStage1Test"); } }
        public BooleanAttribute OverwriteAssessmentAttribute { get { return flag("OverwriteAssessment"); } }
        public BooleanAttribute NIDetailsAttribute { get { return flag("NIDetails"); } }
        public BooleanAttribute ProgrammeOfStudyAttribute { get { return flag("ProgrammeOfStudy"); } }
        public BooleanAttribute ExternalExamResultsAttribute { get { return flag("ExternalExamResults"); } }

        public BooleanAttribute BasicDetailsExportAttribute { get { return flag("BasicDetailsExport"); } }
        public BooleanAttribute StudentAddressExportAttribute { get { return flag("StudentAddressExport"); } }
        public BooleanAttribute ContactsExportAttribute { get { return flag("ContactsExport"); } }
        public BooleanAttribute AttendanceExportAttribute { get { return flag("AttendanceExport"); } }
        public BooleanAttribute LookedAfterExportAttribute { get { return flag("LookedAfterExport"); } }
        public BooleanAttribute SchoolHistoryExportAttribute { get { return flag("SchoolHistoryExport"); } }
        public BooleanAttribute SenHistoryExportAttribute { get { return flag("SenHistoryExport"); } }
        public BooleanAttribute StageAssessmentsExportAttribute { get { return flag("StageAssessmentsExport"); } }
        public BooleanAttribute WelshDetailsExportAttribute { get { return flag("WelshDetailsExport"); } }
        public BooleanAttribute FSMHistoryExportAttribute { get { return flag("FSMHistoryExport"); } }
        public BooleanAttribute KeyStage1TestExportAttribute { get { return flag("KeyStage1TestExport"); } }
        public BooleanAttribute NIDetailsExportAttribute { get { return flag("NIDetailsExport"); } }
        public BooleanAttribute ProgrammeOfStudyExportAttribute { get { return flag("ProgrammeOfStudyExport"); } }
        /// <summary>
        /// Reads the ExternalExamResultsExport column; the property name is spelled as it stands.
        /// </summary>
        public BooleanAttribute ExternaExamResultsExportAttribute { get { return flag("ExternalExamResultsExport"); } }

        public string SecurityMessage
        {
            get { return SecurityMessageAttribute.Value; }
        }

        public bool StageAssessments
        {
            get { return StageAssessmentsAttribute.Value; }
        }

        public bool StageAssessmentsExport
        {
            get { return StageAssessmentsExportAttribute.Value; }
        }

        /// <summary>
        /// Returns true at the first changed attribute.
        /// </summary>
        public bool Changed()
        {
            foreach (AbstractAttribute attribute in columns.Values)
            {
                if (attribute.Changed())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false at the first invalid attribute; the error itself is not kept.
        /// </summary>
        public bool Valid()
        {
            foreach (AbstractAttribute attribute in columns.Values)
            {
                if (!attribute.Valid())
                {
                    return false;
                }
            }
            return true;
        }

        public void UndoChanges()
        {
            // Each attribute that differs from its baseline raises its change event.
            foreach (AbstractAttribute attribute in columns.Values)
            {
                attribute.UndoChanges();
            }
        }

        /// <summary>
        /// Writes the settings into the store's row.
        /// </summary>
        public void CopyTo(DataRow row)
        {
            foreach (KeyValuePair<string, AbstractAttribute> column in columns)
            {
                CTFAttendanceSource source = column.Value.ObjectValue as CTFAttendanceSource;
                // A selected source is written as its code; any other value is written as it
                // stands, with null written as DBNull.Value. The baselines are not reset, so
                // Changed stays true after copying.
                row[column.Key] = source != null ? source.Code : column.Value.ObjectValue ?? DBNull.Value;
            }
        }
    }
}
