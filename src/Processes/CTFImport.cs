using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;

using SYMETRO.Data;
using SYMETRO.Entities;

namespace SYMETRO.Processes
{
    /// <summary>
    /// The import of a CTF file into the store: the settings it starts from, the matching of the
    /// file's pupils to the school's, the log of each import and the enrolment of the pupils it put
    /// on roll. The data areas are stored by the Save methods (CTFImport.DataAreas.cs); the
    /// matching import is in CTFImport.Matching.cs.
    /// </summary>
    public partial class CTFImport
    {
        public const string OnRoll = "OnRoll";
        public const string PreAdmission = "PreAdmission";

        private const string MSG_INCOMPLETE = "The pupil's surname, forename, date of birth or gender is missing.";
        private const string MSG_AMBIGUOUS = "More than one pupil of the school has this surname, forename, date of birth and gender.";
        private const string MSG_EXISTING = "The pupil is already in the school: data for existing pupils is not imported.";
        private const string MSG_NOT_FOUND = "The pupil is not in the school: new pupils are not added.";

        /// <summary>
        /// The import types that take only the assessments of their own stage.
        /// </summary>
        private static readonly string[] assessmentTypes = { "PupKS1", "PupKS2", "PupKS3", "PupPHO", "PupFSP", "PupWNT" };

        private string stylesheet;
        private XPathDocument fileDocument;
        private DataSet fileRows;
        private string importType = "";
        private string sourceSchoolCode;
        private string sourceSchoolName;
        private int logId = -1;

        /// <summary>
        /// The file's pupils the import takes (their position in the file) and the school's
        /// pupils they are (PersonID).
        /// </summary>
        private readonly Dictionary<int, int> takenPupils = new Dictionary<int, int>();
        private readonly List<CTFException> pendingExceptions = new List<CTFException>();
        private readonly List<int> addedContacts = new List<int>();
        private readonly List<int> pupilsPutOnRoll = new List<int>();

        public CTFSchoolDetail SchoolDetailEntity { get; private set; }
        public CTFImportInfo ImportInfoEntity { get; private set; }
        public List<CTFAdmissionType> CTFAdmissionTypesEntity { get; private set; }
        public List<CTFPreAdmissionGroup> PreAdmissionGroupsEntitys { get; private set; }
        public CTFImportLogDetail ImportLogDetailEntity { get; private set; }
        public List<CTFException> ExceptionsEntitys { get; private set; }
        public CTFEnrollments EnrollmentsEntitys { get; private set; }
        public CTFPupilMatchingCombinationCollection CTFPupilMatchingCombinationCollectionData { get; private set; }

        /// <summary>
        /// Only files this school sent itself may be imported.
        /// </summary>
        public bool PermitAutoImportOnly { get; private set; }

        /// <summary>
        /// The import type of the file the user browsed to.
        /// </summary>
        public string CTFSelectedType { get; set; }

        /// <summary>
        /// Loads this school's details, the settings of an import and the lookups. It does not
        /// check that the school's record is single; CTFExportCache.Populate does.
        /// </summary>
        public void Populate()
        {
            DataTable schools = Database.Table("School");
            SchoolDetailEntity = new CTFSchoolDetail(schools.Rows.Count > 0 ? schools.Rows[0] : schools.NewRow());
            DataRow settings = Database.Table("CTFSettings").Rows[0];
            ImportInfoEntity = new CTFImportInfo(settings);
            PermitAutoImportOnly = settings["PermitAutoImportOnly"] is bool && (bool)settings["PermitAutoImportOnly"];

            List<DataRow> types = new List<DataRow>();
            foreach (DataRow type in Database.Table("AdmissionType").Rows)
            {
                types.Add(type);
            }
            types.Sort(delegate (DataRow one, DataRow other) { return ((int)one["Sequence"]).CompareTo((int)other["Sequence"]); });
            CTFAdmissionTypesEntity = new List<CTFAdmissionType>();
            foreach (DataRow type in types)
            {
                CTFAdmissionTypesEntity.Add(new CTFAdmissionType(Convert.ToString(type["Description"])));
            }

            PreAdmissionGroupsEntitys = new List<CTFPreAdmissionGroup>();
            foreach (DataRow group in Database.Table("PreAdmissionGroup").Rows)
            {
                PreAdmissionGroupsEntitys.Add(new CTFPreAdmissionGroup(group));
            }
            ImportLogDetailEntity = new CTFImportLogDetail("", 0, 0);
            ExceptionsEntitys = new List<CTFException>();
            EnrollmentsEntitys = new CTFEnrollments(new List<string>(enrolStatusNames().Values));
        }

        public void Populate(IIDEntity entity)
        {
            Populate();
        }

        /// <summary>
        /// Whether enrolment statuses were edited and not saved.
        /// </summary>
        public bool Changed()
        {
            return EnrollmentsEntitys.Changed();
        }

        public bool Valid()
        {
            return true;
        }

        /// <summary>
        /// Transforms the files of the previous CTF version.
        /// </summary>
        public void InitializeCTFVersionPrevNAWXSLFilePaths()
        {
            stylesheet = CTFLayout.StylesheetPath(CTFLayout.PreviousStylesheet);
        }

        /// <summary>
        /// Transforms the files of the current CTF version.
        /// </summary>
        public void InitializeCTFVersionCurrNAWXSLFilePaths()
        {
            stylesheet = CTFLayout.StylesheetPath(CTFLayout.CurrentStylesheet);
        }

        /// <summary>
        /// The region of the LA that sent a file: NI for the Northern Ireland boards ("00..."),
        /// WALES for the Welsh LAs (660 to 681), else ENG.
        /// </summary>
        public string GetSourceSchoolRegionCode(string sourceSchoolLea)
        {
            int lea;
            if (sourceSchoolLea.StartsWith("00"))
            {
                return "NI";
            }
            return int.TryParse(sourceSchoolLea, out lea) && lea >= 660 && lea <= 681 ? "WALES" : "ENG";
        }

        /// <summary>
        /// 100 when a pupil's free school meal entries hold the same start date twice, which
        /// stops an import; else 0.
        /// </summary>
        public int CheckForDuplicateRecords()
        {
            HashSet<string> seen = new HashSet<string>();
            foreach (DataRow instance in Database.Table("FSMinstance").Rows)
            {
                if (instance.RowState != DataRowState.Deleted && !seen.Add(instance["PersonID"] + "|" + instance["FSMstartDate"]))
                {
                    return 100;
                }
            }
            return 0;
        }

        /// <summary>
        /// Stores the matching scale as the new default.
        /// </summary>
        public void SaveMatchingScaleDetails(int scale)
        {
            Database.Table("CTFSettings").Rows[0]["MatchingScale"] = scale;
            Database.Commit();
            ImportInfoEntity.CTFMatchingScale = scale;
        }

        /// <summary>
        /// The classic matching of the file's pupils to the school's: by UPN, else by surname,
        /// forename, date of birth and gender; the pupils found are taken as the import type
        /// allows (take). An assessment type ticks Assessment Data again, which the screen
        /// unticked, so that its assessments are saved. Each pupil not taken is recorded as an
        /// exception.
        /// </summary>
        public void UpdateMatchTag(string updateMatchTag, string sourceSchoolNumber, string sourceSchoolName, string sourceSchoolLea,
            int preAdmissionGroupId, XPathDocument doc, XslCompiledTransform xslt, string sourceRegion, string region, string ctfTypeCode)
        {
            DataSet file = transformed(doc);
            begin(ctfTypeCode, sourceSchoolLea, sourceSchoolNumber, sourceSchoolName);

            int processed = 0;
            int added = 0;
            foreach (DataRow pupil in file.Tables["Pupil"].Rows)
            {
                if (!complete(pupil))
                {
                    except(pupil, MSG_INCOMPLETE);
                    continue;
                }
                processed++;
                List<DataRow> found = match(pupil);
                DataRow existing = found.Count == 1 ? found[0] : null;
                if (found.Count > 1)
                {
                    except(pupil, MSG_AMBIGUOUS);
                }
                else if (refusal(existing) != null)
                {
                    except(pupil, refusal(existing));
                }
                else if (take(pupil, existing, updateMatchTag == "T", preAdmissionGroupId))
                {
                    added++;
                }
            }
            ImportLogDetailEntity = new CTFImportLogDetail(Path.GetFileName(ImportInfoEntity.ImportFileAttribute.Value), file.Tables["Pupil"].Rows.Count, processed);
            ImportLogDetailEntity.NewPupilAttribute.Value = added;
        }

        /// <summary>
        /// Starts an import of a type from a school: nothing taken yet.
        /// </summary>
        private void begin(string ctfTypeCode, string sourceSchoolLea, string sourceSchoolNumber, string sourceSchoolName)
        {
            importType = ctfTypeCode;
            sourceSchoolCode = sourceSchoolLea + sourceSchoolNumber;
            this.sourceSchoolName = sourceSchoolName;
            takenPupils.Clear();
            pendingExceptions.Clear();
            addedContacts.Clear();
            pupilsPutOnRoll.Clear();
            if (Array.IndexOf(assessmentTypes, ctfTypeCode) >= 0)
            {
                ImportInfoEntity.StageAssessmentsAttribute.Value = true;
            }
        }

        /// <summary>
        /// Why the import type leaves out a pupil of the file that is the school's pupil existing,
        /// or a new one when existing is null: a full import (GEN, PupAdd or none) adds new pupils,
        /// PupAdd leaves the existing ones alone, the other types take existing pupils only. Null
        /// when the pupil is taken.
        /// </summary>
        private string refusal(DataRow existing)
        {
            bool fullImport = importType == "" || importType == "GEN" || importType == "PupAdd";
            if (existing != null && importType == "PupAdd")
            {
                return MSG_EXISTING;
            }
            return existing == null && !fullImport ? MSG_NOT_FOUND : null;
        }

        /// <summary>
        /// Takes a pupil of the file: a new one is added, placed on roll at the effective date or
        /// in the pre-admission group (true); an existing one is the school's pupil, PupRULN adding
        /// its missing ULN here.
        /// </summary>
        private bool take(DataRow pupil, DataRow existing, bool onRoll, int preAdmissionGroupId)
        {
            if (existing == null)
            {
                takenPupils[(int)pupil["PersonID"]] = addPupil(pupil, onRoll, preAdmissionGroupId);
                return true;
            }
            if (importType != "PupRULN")
            {
                takenPupils[(int)pupil["PersonID"]] = (int)existing["PersonID"];
            }
            else if (text(existing, "UniqueLearnerNumber") == "" && text(pupil, "UniqueLearnerNumber") != "")
            {
                existing["UniqueLearnerNumber"] = pupil["UniqueLearnerNumber"];
            }
            return false;
        }

        /// <summary>
        /// Whether a pupil of the file has its surname, forename, date of birth and gender.
        /// </summary>
        private static bool complete(DataRow pupil)
        {
            return text(pupil, "Surname") != "" && text(pupil, "Forename") != "" && !pupil.IsNull("DOB") && text(pupil, "Gender") != "";
        }

        /// <summary>
        /// The school's pupils a pupil of the file is: the one with its UPN, else those with its
        /// surname, forename, date of birth and gender.
        /// </summary>
        private static List<DataRow> match(DataRow pupil)
        {
            List<DataRow> found = new List<DataRow>();
            List<DataRow> school = new List<DataRow>();
            foreach (DataRow row in Database.Table("Pupil").Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    school.Add(row);
                }
            }
            string upn = text(pupil, "UPN");
            if (upn != "")
            {
                found = school.FindAll(row => string.Equals(text(row, "UPN"), upn, StringComparison.OrdinalIgnoreCase));
            }
            if (found.Count == 0)
            {
                found = school.FindAll(row => same(row, pupil, "Surname") && same(row, pupil, "Forename") && sameBirth(row, pupil));
            }
            return found;
        }

        /// <summary>
        /// Whether a pupil of the school has the date of birth and gender of a pupil of the file.
        /// </summary>
        private static bool sameBirth(DataRow row, DataRow pupil)
        {
            return same(row, pupil, "Gender") && row["DOB"] is DateTime && ((DateTime)row["DOB"]).Date == ((DateTime)pupil["DOB"]).Date;
        }

        private static bool same(DataRow one, DataRow other, string column)
        {
            return string.Equals(text(one, column), text(other, column), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Adds a pupil of the file to the school, on roll or in a pre-admission group; its PersonID.
        /// </summary>
        private int addPupil(DataRow pupil, bool onRoll, int preAdmissionGroupId)
        {
            DataTable pupils = Database.Table("Pupil");
            DataRow row = pupils.NewRow();
            foreach (string column in new string[] { "UPN", "UniqueLearnerNumber", "Surname", "Forename", "DOB", "Gender" })
            {
                row[column] = pupil[column];
            }
            if (onRoll)
            {
                int number = 0;
                foreach (DataRow other in pupils.Rows)
                {
                    int admissionNo;
                    if (other.RowState != DataRowState.Deleted && int.TryParse(text(other, "AdmissionNo"), out admissionNo))
                    {
                        number = Math.Max(number, admissionNo);
                    }
                }
                row["Status"] = OnRoll;
                row["AdmissionDate"] = ImportInfoEntity.EffectiveDateAttribute.Value;
                row["AdmissionNo"] = (number + 1).ToString("000000");
            }
            else
            {
                row["Status"] = PreAdmission;
                row["PreAdmissionGroupId"] = preAdmissionGroupId;
            }
            pupils.Rows.Add(row);
            if (onRoll)
            {
                pupilsPutOnRoll.Add((int)row["PersonID"]);
            }
            return (int)row["PersonID"];
        }

        private void except(DataRow pupil, string comments)
        {
            pendingExceptions.Add(new CTFException(text(pupil, "UPN"), text(pupil, "Surname"), text(pupil, "Forename"), text(pupil, "Gender"),
                pupil["DOB"] is DateTime ? (DateTime)pupil["DOB"] : DateTime.MinValue, comments));
        }

        /// <summary>
        /// The file's rows of the store, transformed once for each document.
        /// </summary>
        private DataSet transformed(XPathDocument doc)
        {
            if (doc != fileDocument)
            {
                fileRows = CTFLayout.ReadPupils(doc, stylesheet);
                fileDocument = doc;
            }
            return fileRows;
        }

        private static string text(DataRow row, string column)
        {
            return row.IsNull(column) ? "" : Convert.ToString(row[column]).Trim();
        }

        /// <summary>
        /// Records the last import in the import history log: the sending school, the file, the
        /// counts, the pupils not taken and the contacts added.
        /// </summary>
        public void InsertImportLogEntry()
        {
            DataTable logs = Database.Table("CTFImportLog");
            DataRow log = logs.NewRow();
            log["EventDate"] = DateTime.Now;
            log["SchoolName"] = sourceSchoolName;
            log["SchoolCode"] = sourceSchoolCode;
            log["Filename"] = ImportLogDetailEntity.ImportFileName;
            log["PupilInFile"] = ImportLogDetailEntity.TotalPupilAttribute.Value;
            log["PupilAdded"] = ImportLogDetailEntity.NewPupilAttribute.Value;
            log["PupilProcessed"] = ImportLogDetailEntity.ProcessedPupilAttribute.Value;
            logs.Rows.Add(log);
            logId = (int)log["LogID"];
            foreach (CTFException exception in pendingExceptions)
            {
                Database.Table("CTFImportException").Rows.Add(logId, exception.UPN, exception.Surname, exception.Forename, exception.Gender,
                    exception.DOB == DateTime.MinValue ? (object)DBNull.Value : exception.DOB, exception.Comments);
            }
            foreach (int contact in addedContacts)
            {
                Database.Table("CTFImportContact").Rows.Add(logId, contact);
            }
            Database.Commit();
        }

        /// <summary>
        /// Reads the exceptions of the last logged import.
        /// </summary>
        public void GetExceptionLog()
        {
            foreach (DataRow row in Database.Table("CTFImportException").Rows)
            {
                if ((int)row["LogID"] == logId)
                {
                    ExceptionsEntitys.Add(new CTFException(text(row, "UPN"), text(row, "Surname"), text(row, "Forename"), text(row, "Gender"),
                        row["DOB"] is DateTime ? (DateTime)row["DOB"] : DateTime.MinValue, text(row, "Comments")));
                }
            }
        }

        /// <summary>
        /// The pupils the last import put on roll, with their enrolment status.
        /// </summary>
        public void GetEnrollmentDetails()
        {
            Dictionary<string, string> statuses = enrolStatusNames();
            EnrollmentsEntitys = new CTFEnrollments(new List<string>(statuses.Values));
            foreach (int id in pupilsPutOnRoll)
            {
                DataRow pupil = Database.Table("Pupil").Rows.Find(id);
                string status = text(pupil, "EnrolStatus");
                EnrollmentsEntitys.Add(id, pupil["UPN"], pupil["Surname"], pupil["Forename"], pupil["Gender"], pupil["DOB"], pupil["AdmissionNo"],
                    statuses.ContainsKey(status) ? statuses[status] : (object)DBNull.Value);
            }
        }

        /// <summary>
        /// Stores the enrolment statuses as edited.
        /// </summary>
        public void SaveEnrollmentDetails()
        {
            Dictionary<string, string> statuses = enrolStatusNames();
            foreach (DataRow row in EnrollmentsEntitys.Rows.Rows)
            {
                row.EndEdit();
                object code = DBNull.Value;
                foreach (KeyValuePair<string, string> status in statuses)
                {
                    if (status.Value == text(row, CTFEnrollments.EnrolmentStatusColumn))
                    {
                        code = status.Key;
                    }
                }
                Database.Table("Pupil").Rows.Find(EnrollmentsEntitys.PersonID(row))["EnrolStatus"] = code;
            }
            Database.Commit();
            EnrollmentsEntitys.ClearChangeFlags();
        }

        /// <summary>
        /// The enrolment statuses, code to description.
        /// </summary>
        private static Dictionary<string, string> enrolStatusNames()
        {
            Dictionary<string, string> statuses = new Dictionary<string, string>();
            foreach (DataRow status in Database.Table("EnrolStatus").Rows)
            {
                statuses[(string)status["Code"]] = Convert.ToString(status["Description"]);
            }
            return statuses;
        }
    }
}
