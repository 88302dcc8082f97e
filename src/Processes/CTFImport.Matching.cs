using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml.XPath;
using System.Xml.Xsl;

using SYMETRO.Data;
using SYMETRO.Entities;

namespace SYMETRO.Processes
{
    /// <summary>
    /// The matching import: the file's pupils matched to the school's for the user to check on the
    /// matching screen, then imported as the user decided, with a report of what happens to each.
    /// The reports stand in for the report viewer: HTML files opened with the desktop's opener.
    /// </summary>
    public partial class CTFImport
    {
        private const string MSG_OTHER_BIRTH = "The school's pupil with this UPN has another date of birth or gender.";
        private const string MSG_NOT_TO_IMPORT = "The pupil was marked not to be imported.";
        private const string MSG_CONFLICTING = "The pupil conflicts with pupils of the school and no match was chosen.";

        /// <summary>
        /// The Soundex digit of each letter, a to z.
        /// </summary>
        private const string SoundexDigits = "01230120022455012623010202";

        /// <summary>
        /// The file the matching was made for; null once it is imported.
        /// </summary>
        private string matchedFile;

        /// <summary>
        /// The file's pupil of each CTF pupil of the matching.
        /// </summary>
        private readonly Dictionary<Guid, DataRow> filePupils = new Dictionary<Guid, DataRow>();

        /// <summary>
        /// UPN, name, date of birth, gender and outcome of each pupil of the last matched import.
        /// </summary>
        private readonly List<string[]> outcomes = new List<string[]>();

        /// <summary>
        /// The last report written.
        /// </summary>
        public string ReportFile { get; private set; }

        /// <summary>
        /// Matches the file's pupils to the school's pupils, on roll and in pre-admission, for the
        /// matching screen: each gets its positive match (the classic import's), chosen at once,
        /// its potential matches at the stored matching scale, the school's pupils it conflicts
        /// with and its indicator. Matching the same file again keeps what the user decided and
        /// the selected pupil. isPreMatchImport is not used.
        /// </summary>
        public void UpdatePreMatchTag(bool isPreMatchImport, string updateMatchTag, string sourceSchoolNumber, string sourceSchoolName,
            string sourceSchoolLea, XPathDocument doc, XslCompiledTransform xslt, string sourceRegion, string region)
        {
            DataSet file = transformed(doc);
            CTFPupilMatchingCombinationCollection before = matchedFile == ImportInfoEntity.ImportFileAttribute.Value ? CTFPupilMatchingCombinationCollectionData : null;
            CTFPupilMatchingCombinationCollection records = new CTFPupilMatchingCombinationCollection();
            records.IsOnRollImport = updateMatchTag == "T";
            filePupils.Clear();
            foreach (DataRow pupil in file.Tables["Pupil"].Rows)
            {
                CTFMatchingPupilValueCollection record = new CTFMatchingPupilValueCollection(filePupil(pupil));
                matchRecord(record, pupil, ImportInfoEntity.CTFMatchingScale);
                CTFMatchingPupilValueCollection old = before == null ? null : before.GetRecordValueList().Find(value => value.CTFPupil.UPN == record.CTFPupil.UPN
                    && value.CTFPupil.CompleteName == record.CTFPupil.CompleteName && value.CTFPupil.DateOfBirth == record.CTFPupil.DateOfBirth);
                if (old != null)
                {
                    keep(record, old);
                }
                filePupils[record.CTFPupil.GUID] = pupil;
                records.Add(record);
            }
            if (before != null && before.SelectedPupilUPN != "" && records.GetRecordValueList().Exists(record => record.CTFPupil.IsSelectedPupil))
            {
                records.SelectedPupilUPN = before.SelectedPupilUPN;
                records.LatestAction = CTFEnumScreenAction.Matching;
            }
            CTFPupilMatchingCombinationCollectionData = records;
            matchedFile = ImportInfoEntity.ImportFileAttribute.Value;
        }

        /// <summary>
        /// Fills the matching record of a pupil of the file. A pupil whose surname, forename, date
        /// of birth or gender is missing is invalid (red). Otherwise its candidates are its positive
        /// match and the pupils of the same date of birth and gender whose names fit the scale;
        /// it conflicts with the pupils the classic match found more than one of, or with the
        /// positive match of another date of birth or gender.
        /// </summary>
        private void matchRecord(CTFMatchingPupilValueCollection record, DataRow pupil, int scale)
        {
            if (!complete(pupil))
            {
                CTFPupilErrorInformation error = filePupil(pupil);
                error.ErrorMessege = MSG_INCOMPLETE;
                record.ErrorForCTFPupil.Add(error);
                record.DisplayItemRecordColor = CTFEnumRecordColor.Red;
                return;
            }
            List<DataRow> found = match(pupil);
            foreach (DataRow row in Database.Table("Pupil").Rows)
            {
                bool positive = found.Count == 1 && found[0] == row;
                if (row.RowState != DataRowState.Deleted && (positive || (sameBirth(row, pupil) && namesFit(pupil, row, scale))))
                {
                    CTFMatchingPupilInformation candidate = schoolPupil(row);
                    candidate.IsPositiveMatchPupil = positive;
                    CTFPupilErrorInformation mismatch = record.CollectErrorInformationForMatchingPupil(candidate);
                    candidate.ErrorMessege = mismatch == null ? "" : mismatch.ErrorMessege;
                    record.MatchingPupils.Add(candidate);
                }
            }
            foreach (DataRow row in found)
            {
                if (found.Count > 1 || !sameBirth(row, pupil))
                {
                    CTFPupilErrorInformation error = schoolPupil(row);
                    error.ErrorMessege = found.Count > 1 ? MSG_AMBIGUOUS : MSG_OTHER_BIRTH;
                    record.ErrorForCTFPupil.Add(error);
                }
            }
            record.AttachMatch(record.PositiveMatch, false);

            bool alternatives = record.MatchingPupils.Count > (record.PositiveMatch == null ? 0 : 1);
            bool conflicts = record.ErrorForCTFPupil.Count > 0;
            if (record.PositiveMatch != null)
            {
                record.DisplayItemRecordColor = conflicts ? CTFEnumRecordColor.Green_Red
                    : alternatives ? CTFEnumRecordColor.Green_DefaultedWithAlternatives : CTFEnumRecordColor.GreenOnly;
            }
            else if (conflicts)
            {
                record.DisplayItemRecordColor = alternatives ? CTFEnumRecordColor.Red_DefaultedWithAlternatives : CTFEnumRecordColor.Red_Blue;
            }
            else
            {
                record.DisplayItemRecordColor = alternatives ? CTFEnumRecordColor.Blue_Defaulted_WithAlternatives : CTFEnumRecordColor.Blue;
            }
        }

        /// <summary>
        /// Keeps what the user decided for a pupil at the last matching of its file (a chosen
        /// pupil while it is still a candidate, a new pupil or one not to import) and whether it
        /// is the selected pupil.
        /// </summary>
        private static void keep(CTFMatchingPupilValueCollection record, CTFMatchingPupilValueCollection before)
        {
            record.CTFPupil.IsSelectedPupil = before.CTFPupil.IsSelectedPupil;
            CTFMatchingPupilInformation chosen = before.MatchedPupil == null ? null
                : record.MatchingPupils.Find(pupil => pupil.Person_ID == before.MatchedPupil.Person_ID);
            bool decided = before.MatchedPupil != before.PositiveMatch || before.CTFPupil.IsInvalidPupil;
            if (decided && (chosen == null) == (before.MatchedPupil == null))
            {
                record.AttachMatch(chosen, before.CTFPupil.IsInvalidPupil);
            }
        }

        /// <summary>
        /// Whether the names of a pupil of the school fit a pupil of the file at a matching scale
        /// (the texts of CTFMatchingScaleUserControl), each scale taking those of the scales below:
        /// 1 the same surname and forename, the forename of the file may hold the school's middle
        /// names; 2 a similar surname with a similar forename; 3 a similar surname or a similar
        /// forename; 4 a surname and a forename starting with the same letters.
        /// </summary>
        private static bool namesFit(DataRow pupil, DataRow row, int scale)
        {
            string surname = letters(text(pupil, "Surname"));
            string forename = letters(text(pupil, "Forename"));
            string schoolSurname = letters(text(row, "Surname"));
            string schoolForename = letters(text(row, "Forename"));
            if (surname == schoolSurname && (forename == schoolForename || forename == schoolForename + letters(text(row, "MiddleNames"))))
            {
                return true;
            }
            bool similarSurname = similar(surname, schoolSurname);
            bool similarForename = similar(forename, schoolForename);
            return (scale >= 2 && similarSurname && similarForename) || (scale >= 3 && (similarSurname || similarForename))
                || (scale >= 4 && sameInitial(surname, schoolSurname) && sameInitial(forename, schoolForename));
        }

        private static bool sameInitial(string name, string other)
        {
            return name.Length > 0 && other.Length > 0 && name[0] == other[0];
        }

        /// <summary>
        /// Whether two names are similar: one starts with the other (Ben, Benjamin) or they sound
        /// alike (Abbot, Abott: the same Soundex code).
        /// </summary>
        private static bool similar(string name, string other)
        {
            return name.Length > 0 && other.Length > 0 && (name.StartsWith(other) || other.StartsWith(name) || soundex(name) == soundex(other));
        }

        private static string soundex(string name)
        {
            StringBuilder code = new StringBuilder().Append(name[0]);
            char last = SoundexDigits[name[0] - 'a'];
            foreach (char letter in name.Substring(1))
            {
                char digit = SoundexDigits[letter - 'a'];
                if (digit != '0' && digit != last)
                {
                    code.Append(digit);
                }
                if (letter != 'h' && letter != 'w')
                {
                    last = digit;
                }
            }
            return (code + "000").Substring(0, 4);
        }

        /// <summary>
        /// A name's letters a to z, in lower case.
        /// </summary>
        private static string letters(string name)
        {
            StringBuilder kept = new StringBuilder();
            foreach (char letter in name.ToLowerInvariant())
            {
                if (letter >= 'a' && letter <= 'z')
                {
                    kept.Append(letter);
                }
            }
            return kept.ToString();
        }

        private static CTFPupilInformation filePupil(DataRow pupil)
        {
            CTFPupilInformation information = new CTFPupilInformation(text(pupil, "UPN"), text(pupil, "FormerUPN"), text(pupil, "Surname"),
                text(pupil, "Forename"), pupil["DOB"] is DateTime ? (DateTime)pupil["DOB"] : DateTime.MinValue, text(pupil, "Gender"));
            information.MiddleNames = text(pupil, "MiddleNames");
            return information;
        }

        private static CTFMatchingPupilInformation schoolPupil(DataRow row)
        {
            CTFMatchingPupilInformation information = new CTFMatchingPupilInformation((int)row["PersonID"], text(row, "UPN"), text(row, "FormerUPN"),
                text(row, "Surname"), text(row, "Forename"), row["DOB"] is DateTime ? (DateTime)row["DOB"] : DateTime.MinValue, text(row, "Gender"));
            information.MiddleNames = text(row, "MiddleNames");
            information.IsOnRoll = text(row, "Status") != PreAdmission;
            return information;
        }

        /// <summary>
        /// The import of the file's pupils as the user matched them: one with a chosen pupil is
        /// that pupil of the school; one without is new, unless it is invalid, the user chose not
        /// to import it or it conflicts with the school's pupils. As in the classic import, the
        /// import type decides which are taken (refusal). A new pupil added is then matched to the
        /// pupil it became, so that importing again does not add it twice. With reportOnly nothing
        /// is stored: the Pre CTF Import Report tells what the import would do with each pupil.
        /// </summary>
        public void UpdatePostMatchTag(string updateMatchTag, string sourceSchoolNumber, string sourceSchoolName, string sourceSchoolLea,
            int preAdmissionGroupId, string sourceRegion, string region, bool reportOnly, string ctfTypeCode)
        {
            begin(ctfTypeCode, sourceSchoolLea, sourceSchoolNumber, sourceSchoolName);
            outcomes.Clear();
            int processed = 0;
            int added = 0;
            foreach (CTFMatchingPupilValueCollection record in CTFPupilMatchingCombinationCollectionData.GetRecordValueList())
            {
                DataRow pupil = filePupils[record.CTFPupil.GUID];
                CTFMatchingBasePupilInformation matched = record.MatchedPupil;
                DataRow existing = matched == null ? null : Database.Table("Pupil").Rows.Find(matched.Person_ID);
                string reason = matched != null ? refusal(existing)
                    : record.DisplayItemRecordColor == CTFEnumRecordColor.Red ? MSG_INCOMPLETE
                    : record.CTFPupil.IsInvalidPupil ? MSG_NOT_TO_IMPORT
                    : record.ErrorForCTFPupil.Count > 0 ? MSG_CONFLICTING : refusal(null);
                string outcome = matched == null ? "" : "Matched to " + matched.CompleteName + (matched.IsOnRoll ? " (on roll)" : " (pre-admission)");
                if (reason != null)
                {
                    outcome += (matched == null ? "Not imported: " : "; not imported: ") + reason;
                }
                else if (matched == null)
                {
                    outcome = updateMatchTag == "T" ? "New pupil, placed on roll" : "New pupil, placed in pre-admission group " + groupName(preAdmissionGroupId);
                }
                if (record.DisplayItemRecordColor != CTFEnumRecordColor.Red)
                {
                    processed++;
                }
                if (!reportOnly)
                {
                    if (reason != null)
                    {
                        except(pupil, reason);
                    }
                    else if (take(pupil, existing, updateMatchTag == "T", preAdmissionGroupId))
                    {
                        added++;
                        record.AttachMatch(schoolPupil(Database.Table("Pupil").Rows.Find(takenPupils[(int)pupil["PersonID"]])), false);
                    }
                }
                outcomes.Add(new string[] { record.CTFPupil.UPN, record.CTFPupil.CompleteName,
                    record.CTFPupil.DateOfBirth == DateTime.MinValue ? "" : record.CTFPupil.DateOfBirth.ToShortDateString(), record.CTFPupil.Gender, outcome });
            }
            if (reportOnly)
            {
                openReport("Pre CTF Import Report");
                return;
            }
            ImportLogDetailEntity = new CTFImportLogDetail(Path.GetFileName(ImportInfoEntity.ImportFileAttribute.Value), outcomes.Count, processed);
            ImportLogDetailEntity.NewPupilAttribute.Value = added;
            matchedFile = null;
        }

        private string groupName(int groupId)
        {
            CTFPreAdmissionGroup group = PreAdmissionGroupsEntitys.Find(candidate => candidate.GroupId == groupId);
            return group == null ? "" : group.GroupName;
        }

        /// <summary>
        /// Opens the report of the last matched import.
        /// </summary>
        public void OpenReportInIE()
        {
            openReport("CTF Import Report");
        }

        /// <summary>
        /// Writes the outcome of each pupil as an HTML report in the temporary folder and opens it
        /// with the desktop's opener; without one the status bar tells where the report is.
        /// </summary>
        private void openReport(string title)
        {
            StringBuilder html = CTFReport.Page(title).Append("<p>");
            html.Append(CTFReport.Encode("From " + sourceSchoolName + " (" + sourceSchoolCode + "), file "
                + Path.GetFileName(ImportInfoEntity.ImportFileAttribute.Value) + ", " + DateTime.Now));
            html.Append("</p><table><tr><th>UPN</th><th>Name</th><th>Date of Birth</th><th>Gender</th><th>Outcome</th></tr>");
            foreach (string[] row in outcomes)
            {
                html.Append("<tr>");
                foreach (string cell in row)
                {
                    html.Append("<td>").Append(CTFReport.Encode(cell)).Append("</td>");
                }
                html.Append("</tr>");
            }
            ReportFile = Path.Combine(Path.GetTempPath(), title + " " + DateTime.Now.ToString("yyyyMMdd HHmmss") + ".html");
            File.WriteAllText(ReportFile, html.Append("</table></body></html>").ToString());
            CTFReport.Open(ReportFile);
        }
    }
}
