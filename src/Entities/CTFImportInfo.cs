/*
 * Gathers the options of one CTF import from a settings row, wrapping each one in an attribute
 * object a screen can edit. The constructor must run first: it builds every attribute, and the
 * bool and string properties below read those attributes each time they are called, so a value
 * changed through an attribute shows in its property. DataDescriptorFromImportFile reads the
 * chosen file's header and, as a side effect, shows or hides DataDescriptorAttribute to match what
 * it found.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;

namespace SYMETRO.Entities
{
    /// <summary>
    /// What one import takes: the file, where new pupils go and the data areas, which start from
    /// the import defaults of the CTF settings; and the settings the import follows.
    /// </summary>
    public class CTFImportInfo
    {
        public CTFImportInfo(DataRow settings)
        {
            // Each flag starts from its settings column, and a DBNull value gives an unticked
            // option.
            AttendanceAttribute = flag(settings, "Attendance");
            BasicDetailsAttribute = flag(settings, "BasicDetails");
            ContactsAttribute = flag(settings, "Contacts");
            LookedAfterAttribute = flag(settings, "LookedAfter");
            SchoolHistoryAttribute = flag(settings, "SchoolHistory");
            SenHistoryAttribute = flag(settings, "SenHistory");
            StageAssessmentsAttribute = flag(settings, "StageAssessments");
            OverwriteStageAssessmentsAttribute = flag(settings, "OverwriteAssessment");
            ExcludeKeyStage1AssessmentsAttribute = flag(settings, "KeyStage1Test");
            StudentAddressAttribute = flag(settings, "StudentAddress");
            WelshDetailsAttribute = flag(settings, "WelshDetails");
            NiContainerAttribute = flag(settings, "NIDetails");
            FSMHistoryAttribute = flag(settings, "FSMHistory");
            ProgrammeOfStudyAttribute = flag(settings, "ProgrammeOfStudy");
            ExternalExamResultsAttribute = flag(settings, "ExternalExamResults");

            // The `as` cast hands StringAttribute null when the column is DBNull or holds anything
            // but a string.
            ImportFolderAttribute = new StringAttribute(settings["ImportFolder"] as string);
            ImportFileAttribute = new StringAttribute();
            ImportFileAttribute.Description = "CTF file";
            // The check re-reads the attribute's current value each time it runs, so it follows
            // later edits and tests the disk at validation time rather than at construction.
            ImportFileAttribute.ValidationDelegate += delegate { return ImportFileAttribute.IsNull || File.Exists(ImportFileAttribute.Value); };
            DataDescriptorAttribute = new StringAttribute();
            DataDescriptorAttribute.Visible = false;
            EffectiveDateAttribute = new DateAttribute(DateTime.Today, DateTime.MinValue, InformationDomainEnum.DataEntry);
            EffectiveDateAttribute.Description = "Effective date";
            // These bounds come from Cache and hold the date to what the store can keep,
            // 1900-01-01 to 2079-06-06.
            EffectiveDateAttribute.MinValue = Cache.DBMinDate;
            EffectiveDateAttribute.MaxValue = Cache.DBMaxDate;

            // DBNull or a non-bool value gives false, so the user matches pupils first unless the
            // setting is explicitly true.
            ClassicCTF = settings["ClassicCTF"] is bool && (bool)settings["ClassicCTF"];
            // Only a boxed int is used; DBNull, and also a long or decimal column value, fall back
            // to scale 1.
            CTFMatchingScale = settings["MatchingScale"] is int ? (int)settings["MatchingScale"] : 1;
            // Convert.ToString turns DBNull into an empty string, so the version properties are
            // never null from a null column.
            PreviousVersion = Convert.ToString(settings["PreviousVersion"]);
            CurrentVersion = Convert.ToString(settings["CurrentVersion"]);
        }

        /// <summary>
        /// Reads one bool column into a new attribute; a missing column makes the DataRow indexer
        /// throw, while DBNull gives false.
        /// </summary>
        private static BooleanAttribute flag(DataRow settings, string column)
        {
            return new BooleanAttribute(settings[column] is bool && (bool)settings[column]);
        }

        public BooleanAttribute AttendanceAttribute { get; private set; }
        public BooleanAttribute BasicDetailsAttribute { get; private set; }
        public BooleanAttribute ContactsAttribute { get; private set; }
        public BooleanAttribute LookedAfterAttribute { get; private set; }
        public BooleanAttribute SchoolHistoryAttribute { get; private set; }
        public BooleanAttribute SenHistoryAttribute { get; private set; }
        public BooleanAttribute StageAssessmentsAttribute { get; private set; }
        public BooleanAttribute OverwriteStageAssessmentsAttribute { get; private set; }
        public BooleanAttribute ExcludeKeyStage1AssessmentsAttribute { get; private set; }
        public BooleanAttribute StudentAddressAttribute { get; private set; }
        public BooleanAttribute WelshDetailsAttribute { get; private set; }
        public BooleanAttribute NiContainerAttribute { get; private set; }
        public BooleanAttribute FSMHistoryAttribute { get; private set; }
        public BooleanAttribute ProgrammeOfStudyAttribute { get; private set; }
        public BooleanAttribute ExternalExamResultsAttribute { get; private set; }

        public StringAttribute ImportFolderAttribute { get; private set; }

        /// <summary>
        /// The CTF file; valid when it is empty or exists.
        /// </summary>
        public StringAttribute ImportFileAttribute { get; private set; }

        /// <summary>
        /// The file's data descriptor; visible when the file has one.
        /// </summary>
        public StringAttribute DataDescriptorAttribute { get; private set; }

        /// <summary>
        /// The date new pupils go on roll.
        /// </summary>
        public DateAttribute EffectiveDateAttribute { get; private set; }

        /// <summary>
        /// These getters go through the attributes on every call rather than copying values in the
        /// constructor.
        /// </summary>
        public bool Attendance { get { return AttendanceAttribute.Value; } }
        public bool BasicDetails { get { return BasicDetailsAttribute.Value; } }
        public bool Contacts { get { return ContactsAttribute.Value; } }
        public bool LookedAfter { get { return LookedAfterAttribute.Value; } }
        public bool SchoolHistory { get { return SchoolHistoryAttribute.Value; } }
        public bool SenHistory { get { return SenHistoryAttribute.Value; } }
        public bool StageAssessments { get { return StageAssessmentsAttribute.Value; } }
        public bool OverwriteStageAssessments { get { return OverwriteStageAssessmentsAttribute.Value; } }
        public bool ExcludeKeyStage1Assessments { get { return ExcludeKeyStage1AssessmentsAttribute.Value; } }
        public bool StudentAddress { get { return StudentAddressAttribute.Value; } }
        public bool WelshDetails { get { return WelshDetailsAttribute.Value; } }
        public bool FSMHistory { get { return FSMHistoryAttribute.Value; } }

        public string ImportFolder { get { return ImportFolderAttribute.Value; } }

        /// <summary>
        /// True imports in one step with the classic matching; false lets the user match first.
        /// </summary>
        public bool ClassicCTF { get; private set; }

        /// <summary>
        /// The matching scale, 1 to 4.
        /// </summary>
        public int CTFMatchingScale { get; set; }

        public string PreviousVersion { get; private set; }
        public string CurrentVersion { get; private set; }

        /// <summary>
        /// Whether new pupils go on roll (true) or into a pre-admission group.
        /// </summary>
        public bool IsCTFOnRoll { get; set; }

        /// <summary>
        /// The DataDescriptor of a CTF file's header; empty when the file has none or cannot be
        /// read. The descriptor shows only when there is one.
        /// </summary>
        public string DataDescriptorFromImportFile(string fileName)
        {
            // Starts empty so that a blank name, a read failure or a header without the element
            // all end with an empty result and a hidden descriptor.
            string descriptor = "";
            if (fileName.Length > 0)
            {
                try
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, loading does not fetch DTDs or other external resources
                    // named in the file.
                    document.XmlResolver = null;
                    document.Load(fileName);
                    // The path ignores the root element's name: in a file whose root holds
                    // Header/DataDescriptor with text "CTF", the result is "CTF".
                    XmlNode node = document.SelectSingleNode("/*/Header/DataDescriptor");
                    descriptor = node == null ? "" : node.InnerText;
                }
                catch (IOException)
                {
                }
                catch (XmlException)
                {
                }
            }
            // Visibility is reset on every call, so choosing a second file without a descriptor
            // hides one shown for the first.
            DataDescriptorAttribute.Visible = descriptor.Length > 0;
            return descriptor;
        }
    }
}
