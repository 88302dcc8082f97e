using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

using SYMETRO.Data;
using SYMETRO.Entities;

namespace SYMETRO.Processes
{
    /// <summary>
    /// The export of the school's pupils to CTF files: it lists the pupils by enrolment status and
    /// effective date, writes one file per destination into the export folder and records each file
    /// and its pupils in the export log.
    /// </summary>
    public class CTFExport
    {
        private const string ENGLAND = "ENG";
        private const string WALES = "WALES";
        private const string N_IRELAND = "NI";
        private const string SUPPLIER = "SYMETRO";
        /// <summary>
        /// The establishment number of a file addressed to an LA rather than to a school.
        /// </summary>
        private const string LA_ESTAB = "LLLL";
        /// <summary>
        /// The data areas of a CME return.
        /// </summary>
        private static readonly string[] CMEAreas = { "BasicDetails", "StudentAddress", "Contacts" };

        private readonly Dictionary<DataRow, int> personIds = new Dictionary<DataRow, int>();
        private readonly List<int> exportedIds = new List<int>();

        public CTFExport()
        {
            EffectiveDate = new DateAttribute(DateTime.Today, DateTime.Today, InformationDomainEnum.MustHaveValidValue);
            ExportedFiles = new List<string>();
            Exceptions = new List<CTFExportException>();
            GetAcademicYearStartDateAndEndDate();
        }

        /// <summary>
        /// The date the pupils are listed at; it must lie in the current academic year.
        /// </summary>
        public DateAttribute EffectiveDate { get; private set; }
        public DateTime AcademicYearStartDate { get; private set; }
        public DateTime AcademicYearEndDate { get; private set; }
        public CTFExportSetup Setup { get; private set; }
        public CTFExportEntity Export { get; private set; }

        /// <summary>
        /// The names of the files the last export wrote.
        /// </summary>
        public List<string> ExportedFiles { get; private set; }
        public List<CTFExportException> Exceptions { get; private set; }
        public int StudentsSelected { get; private set; }
        public int StudentsExported { get; private set; }

        /// <summary>
        /// Why the last export failed; null when it did not.
        /// </summary>
        public Exception Error { get; private set; }

        /// <summary>
        /// The current academic year: 1 September to 31 August.
        /// </summary>
        public void GetAcademicYearStartDateAndEndDate()
        {
            int year = DateTime.Today.Month >= 9 ? DateTime.Today.Year : DateTime.Today.Year - 1;
            AcademicYearStartDate = new DateTime(year, 9, 1);
            AcademicYearEndDate = new DateTime(year + 1, 8, 31);
        }

        /// <summary>
        /// Loads the data areas from the configuration's export defaults and lists the pupils.
        /// </summary>
        public void Populate()
        {
            load();
            GetStudents();
        }

        /// <summary>
        /// Lists the pupils of the chosen enrolment status at the effective date, without those
        /// already exported unless they are asked for.
        /// </summary>
        public void GetStudents()
        {
            List<int> exported = new List<int>(previousDestinations().Keys);
            string status = Export.EnrolmentStatus == null ? "CURRENT" : Export.EnrolmentStatus.Code;
            listStudents("GEN", delegate (DataRow pupil)
            {
                if (!Export.ExportedAttribute.Value && exported.Contains((int)pupil["PersonID"]))
                {
                    return false;
                }
                bool onRoll = onRollAt(pupil, EffectiveDate.Value);
                bool leaver = leftThisYear(pupil);
                return status == "CURRENT" ? onRoll : status == "LEAVERS" ? leaver : onRoll || leaver;
            });
        }

        /// <summary>
        /// Lists the pupils of a CME return not yet returned: for CMEL the pupils who left this
        /// academic year, for CMEJ those admitted this academic year, by the effective date.
        /// </summary>
        public void populateCME(string exportType)
        {
            if (Setup == null)
            {
                load();
            }
            List<int> returned = new List<int>();
            foreach (DataRow row in Database.Table("CMEReturn").Rows)
            {
                if ((string)row["CTFType"] == exportType)
                {
                    returned.Add((int)row["PersonID"]);
                }
            }
            listStudents(exportType, delegate (DataRow pupil)
            {
                if (returned.Contains((int)pupil["PersonID"]))
                {
                    return false;
                }
                if (exportType == "CMEL")
                {
                    return leftThisYear(pupil);
                }
                return Convert.ToString(pupil["Status"]) != "PreAdmission" && pupil["AdmissionDate"] is DateTime
                    && (DateTime)pupil["AdmissionDate"] >= AcademicYearStartDate && (DateTime)pupil["AdmissionDate"] <= EffectiveDate.Value;
            });
        }

        /// <summary>
        /// 100 when a listed pupil has two free school meal entries starting on the same day; 0
        /// otherwise.
        /// </summary>
        public int CheckForDuplicateRecords()
        {
            List<int> listed = new List<int>(personIds.Values);
            List<string> seen = new List<string>();
            foreach (DataRow row in Database.Table("FSMinstance").Rows)
            {
                if (row["PersonID"] is int && listed.Contains((int)row["PersonID"]))
                {
                    string key = row["PersonID"] + "|" + row["FSMstartDate"];
                    if (seen.Contains(key))
                    {
                        return 100;
                    }
                    seen.Add(key);
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes the listed pupils (for a CME return, those not marked Not Reqd) into one CTF file
        /// per destination, with the ticked data areas as the region allows them, and logs each
        /// file. A pupil that cannot be exported goes to Exceptions instead. Null on success,
        /// otherwise the error, which Error also holds.
        /// </summary>
        public Exception CreateXMLforSYMETRO(string region, string ctfTypeCode)
        {
            string type = ctfTypeCode == "" ? "GEN" : ctfTypeCode;
            ExportedFiles = new List<string>();
            Exceptions = new List<CTFExportException>();
            exportedIds.Clear();
            StudentsSelected = 0;
            StudentsExported = 0;
            Error = null;
            try
            {
                string folder = Setup.ExportPathAttribute.Value;
                if (!Directory.Exists(folder))
                {
                    throw new DirectoryNotFoundException("The CTF export directory " + folder + " does not exist.");
                }
                CTFSchoolDetail school = CTFExportCache.SchoolDetail();
                List<string[]> destinations = new List<string[]>();
                Dictionary<string, List<DataRow>> pupils = new Dictionary<string, List<DataRow>>();
                foreach (DataRowView listed in Export.Students.Value)
                {
                    if (isCME(type) && Convert.ToString(listed[notRequiredColumn(type)]) == "1")
                    {
                        continue;
                    }
                    DataRow pupil = Database.Table("Pupil").Rows.Find(personIds[listed.Row]);
                    StudentsSelected++;
                    string problem;
                    string[] destination = destinationOf(listed.Row, type, school, out problem);
                    if (destination == null)
                    {
                        Exceptions.Add(exceptionOf(pupil, problem, ""));
                        continue;
                    }
                    if (!pupils.ContainsKey(destination[0] + destination[1]))
                    {
                        destinations.Add(destination);
                        pupils[destination[0] + destination[1]] = new List<DataRow>();
                    }
                    pupils[destination[0] + destination[1]].Add(pupil);
                }
                foreach (string[] destination in destinations)
                {
                    writeFile(folder, region, type, school, destination, pupils[destination[0] + destination[1]]);
                }
                Database.Commit();
            }
            catch (Exception exception)
            {
                if (!(exception is IOException || exception is UnauthorizedAccessException || exception is XmlException))
                {
                    throw;
                }
                Database.RollBack();
                Error = exception;
                return exception;
            }
            return null;
        }

        /// <summary>
        /// Records the CME return of the listed pupils: those sent in the last export's file and
        /// those marked Not Reqd are left out of the next list of this return.
        /// </summary>
        public void UpdateStudentCMEStatus(string region, string ctfTypeCode)
        {
            DataTable returns = Database.Table("CMEReturn");
            foreach (DataRowView listed in Export.Students.Value)
            {
                int id = personIds[listed.Row];
                bool notRequired = Convert.ToString(listed[notRequiredColumn(ctfTypeCode)]) == "1";
                if (notRequired || exportedIds.Contains(id))
                {
                    returns.Rows.Add(id, ctfTypeCode, notRequired, DateTime.Today);
                }
            }
            Database.Commit();
        }

        private void load()
        {
            CTFConfiguration configuration = new CTFConfiguration();
            configuration.Populate();
            Setup = new CTFExportSetup(configuration.ConfigurationSettingEntity);
            Export = new CTFExportEntity(SYMETRO.Entities.CTFExportCache.GetCTFEnrolmentStatuses());
        }

        /// <summary>
        /// Fills the list with the pupils the filter keeps, in the columns and positions the
        /// export screen reads (CML Not Reqd at 10, CMJ Not Reqd at 13).
        /// </summary>
        private void listStudents(string type, Predicate<DataRow> keep)
        {
            DataTable table = new DataTable("Students");
            foreach (string column in new string[] { "UPN", "ULN", "Preferred Surname", "Preferred Forename", "Reg Grp", "Year Grp",
                "Year Taught", "Previous Destination", "Destination LA/Other", "Destination School", "CML Not Reqd", "Destination",
                "Expected Start Date", "CMJ Not Reqd", "Date of Admission" })
            {
                table.Columns.Add(column, typeof(string));
            }
            Dictionary<int, string> previous = previousDestinations();
            Dictionary<int, DataRow> nextSchools = new Dictionary<int, DataRow>();
            foreach (DataRow next in Database.Table("NextSchool").Rows)
            {
                nextSchools[(int)next["PersonID"]] = next;
            }
            personIds.Clear();
            foreach (DataRow pupil in Database.Table("Pupil").Rows)
            {
                if (!keep(pupil))
                {
                    continue;
                }
                int id = (int)pupil["PersonID"];
                DataRow next = nextSchools.ContainsKey(id) ? nextSchools[id] : null;
                string nextCode = next == null ? "" : Convert.ToString(next["LEA"]) + Convert.ToString(next["Estab"]);
                DataRow row = table.Rows.Add(pupil["UPN"], pupil["UniqueLearnerNumber"], preferred(pupil, "Surname"), preferred(pupil, "Forename"),
                    pupil["RegGroup"], pupil["YearGroup"], pupil["YearTaught"], previous.ContainsKey(id) ? previous[id] : null, next == null ? null : next["LEA"],
                    nextCode.Length == 7 ? nextCode : null, "0", next == null ? null : next["SchoolName"] as string ?? nextCode,
                    next != null && next["ExpectedStartDate"] is DateTime ? ((DateTime)next["ExpectedStartDate"]).ToShortDateString() : null,
                    "0", pupil["AdmissionDate"] is DateTime ? ((DateTime)pupil["AdmissionDate"]).ToShortDateString() : null);
                personIds[row] = id;
            }
            Export.Students.ShowPrevious = !isCME(type);
            Export.Students.Value = new DataView(table);
        }

        /// <summary>
        /// The destination of the last general CTF of each pupil exported so far, by pupil.
        /// </summary>
        private static Dictionary<int, string> previousDestinations()
        {
            Dictionary<int, string> destinations = new Dictionary<int, string>();
            DataTable files = Database.Table("CTFExportLog");
            foreach (DataRow exported in Database.Table("CTFExportLogPupil").Rows)
            {
                DataRow file = files.Rows.Find(exported["FileID"]);
                if (file != null && (string)file["CTFType"] == "GEN")
                {
                    destinations[(int)exported["PersonID"]] = Convert.ToString(file["DestLEA"]) + Convert.ToString(file["DestEstab"]);
                }
            }
            return destinations;
        }

        private static bool onRollAt(DataRow pupil, DateTime date)
        {
            return Convert.ToString(pupil["Status"]) != "PreAdmission" && !(pupil["AdmissionDate"] is DateTime && (DateTime)pupil["AdmissionDate"] > date)
                && !(pupil["LeavingDate"] is DateTime && (DateTime)pupil["LeavingDate"] < date);
        }

        private bool leftThisYear(DataRow pupil)
        {
            return pupil["LeavingDate"] is DateTime && (DateTime)pupil["LeavingDate"] >= AcademicYearStartDate
                && (DateTime)pupil["LeavingDate"] <= EffectiveDate.Value;
        }

        private static string preferred(DataRow pupil, string name)
        {
            string value = Convert.ToString(pupil["Preferred" + name]).Trim();
            return value.Length > 0 ? value : Convert.ToString(pupil[name]);
        }

        private static CTFExportException exceptionOf(DataRow pupil, string problem, string fileName)
        {
            return new CTFExportException(Convert.ToString(pupil["UPN"]), preferred(pupil, "Surname"), preferred(pupil, "Forename"),
                Convert.ToString(pupil["Gender"]), pupil["DOB"] is DateTime ? (DateTime)pupil["DOB"] : new DateTime(1900, 1, 1), problem, fileName);
        }

        private static bool isCME(string type)
        {
            return type == "CMEL" || type == "CMEJ";
        }

        private static string notRequiredColumn(string type)
        {
            return type == "CMEL" ? "CML Not Reqd" : "CMJ Not Reqd";
        }

        /// <summary>
        /// Where a listed pupil's file goes, as LA, establishment and name: a CME return or a ULN
        /// request goes to the school's LA; a general CTF to the destination school, else to the
        /// destination LA or alternative destination recorded for the pupil. Null, with the problem, when there
        /// is none.
        /// </summary>
        private static string[] destinationOf(DataRow listed, string type, CTFSchoolDetail school, out string problem)
        {
            problem = null;
            if (type != "GEN")
            {
                return new string[] { (string)school.LeaNumber, LA_ESTAB, "LA " + school.LeaNumber };
            }
            string code = Convert.ToString(listed["Destination School"]).Trim();
            if (code.Length > 0)
            {
                string name = Convert.ToString(listed["Destination"]);
                return new string[] { code.Substring(0, 3), code.Substring(3), name.Length > 0 ? name : code };
            }
            code = Convert.ToString(listed["Destination LA/Other"]).Trim();
            if (code.Length == 0)
            {
                problem = "No destination given";
                return null;
            }
            foreach (DataRow alternative in Database.Table("CTFDestination").Rows)
            {
                if (string.Equals((string)alternative["Code"], code, StringComparison.OrdinalIgnoreCase))
                {
                    code = (string)alternative["Code"];
                    return new string[] { code.Substring(0, Math.Min(3, code.Length)), code.Substring(Math.Min(3, code.Length)), Convert.ToString(alternative["Description"]) };
                }
            }
            int number;
            if (code.Length == 3 && int.TryParse(code, out number))
            {
                return new string[] { code, LA_ESTAB, "LA " + code };
            }
            problem = "Destination " + code + " is not valid";
            return null;
        }

        /// <summary>
        /// Why a pupil cannot go into a CTF; null when it can.
        /// </summary>
        private static string problemOf(DataRow pupil)
        {
            string upn = Convert.ToString(pupil["UPN"]).Trim();
            if (upn.Length == 0)
            {
                return "UPN is missing";
            }
            if (upn.Length != 13)
            {
                return "UPN is not valid";
            }
            if (!(pupil["DOB"] is DateTime))
            {
                return "Date of birth is missing";
            }
            return null;
        }

        /// <summary>
        /// Whether a data area's box is shown for the region and the school's phase.
        /// </summary>
        private static bool applies(string area, string region, string phase)
        {
            switch (area)
            {
                case "WelshDetails":
                    return region == WALES;
                case "NIDetails":
                    return region == N_IRELAND;
                case "ProgrammeOfStudy":
                    return region != N_IRELAND;
                case "ExternalExamResults":
                    return region == N_IRELAND ? phase != "0" && phase != "1" : phase != "PS" && phase != "NS" && phase != "MP";
            }
            return true;
        }

        /// <summary>
        /// Writes the file of one destination with the pupils that can be exported, and logs it.
        /// </summary>
        private void writeFile(string folder, string region, string type, CTFSchoolDetail school, string[] destination, List<DataRow> pupils)
        {
            List<DataRow> valid = new List<DataRow>();
            List<DataRow> invalid = new List<DataRow>();
            foreach (DataRow pupil in pupils)
            {
                (problemOf(pupil) == null ? valid : invalid).Add(pupil);
            }
            string source = school.LeaNumber + "" + school.SchoolNumber;
            string target = destination[0] + destination[1];
            string destinationDENI = null;
            if (region == N_IRELAND)
            {
                // In Northern Ireland a school's part of the file name is 0, its LA digit, its phase
                // digit and its school number, as the import reads it; the destination's LA and phase
                // are the first two digits of the DENI number its next school records.
                source = "0" + Convert.ToInt32(school.LeaNumber) + school.Phasecode + school.SchoolNumber;
                foreach (DataRow next in Database.Table("NextSchool").Rows)
                {
                    if (next["LEA"] + "" + next["Estab"] == target && valid.Contains(Database.Table("Pupil").Rows.Find(next["PersonID"])))
                    {
                        destinationDENI = next["DENInumber"] as string ?? destinationDENI;
                    }
                }
                if (destinationDENI != null)
                {
                    target = "0" + destinationDENI.Substring(0, 2) + destination[1];
                }
            }
            string fileName = valid.Count == 0 ? "" : nextFileName(folder, source, type == "RULN" ? "ULN" : "CTF", target);
            foreach (DataRow pupil in invalid)
            {
                Exceptions.Add(exceptionOf(pupil, problemOf(pupil), fileName));
            }
            if (valid.Count == 0)
            {
                return;
            }

            List<string> areas = new List<string>();
            bool partial = type != "GEN";
            string phase = Convert.ToString(school.Phasecode);
            foreach (KeyValuePair<string, BooleanAttribute> area in Setup.Areas)
            {
                if (type == "GEN" && applies(area.Key, region, phase))
                {
                    if (area.Value.Value)
                    {
                        areas.Add(area.Key);
                    }
                    else
                    {
                        partial = true;
                    }
                }
            }
            if (isCME(type))
            {
                areas.AddRange(CMEAreas);
            }
            CTFHeader header = new CTFHeader();
            header.CTFversion = Convert.ToString(Database.Table("CTFSettings").Rows[0]["CurrentVersion"]);
            header.DocumentQualifier = partial ? "partial" : "full";
            header.DataDescriptor = partial ? Setup.DataDescriptorAttribute.Value : null;
            header.SupplierID = SUPPLIER;
            header.SourceLEA = (string)school.LeaNumber;
            header.SourceEstab = (string)school.SchoolNumber;
            header.SourceSchoolName = school.SchoolName;
            header.AcademicYear = AcademicYearStartDate.Year.ToString();
            header.DestLEA = destination[0];
            header.DestEstab = destination[1];
            if (region == N_IRELAND)
            {
                // DENI numbers as the import reads them: this school's LA (as a number), phase,
                // governance and school number; the destination's where its next school records one.
                header.SourceDENInumber = Convert.ToInt32(school.LeaNumber) + "" + school.Phasecode + school.Governancecode + school.SchoolNumber;
                // The import knows a Northern Ireland source by an LA of three digits that starts 00.
                header.SourceLEA = Convert.ToInt32(school.LeaNumber).ToString("000");
                header.DestDENInumber = destinationDENI ?? header.DestDENInumber;
            }
            bool ks1 = region == N_IRELAND ? !Setup.KS1TestsSelectedAttribute.Value : Setup.KS1TestsSelectedAttribute.Value;
            XmlDocument document = CTFLayout.CreateDocument(header, valid, areas, ks1);
            if (isCME(type))
            {
                addCMEDetails(document, type, valid);
            }
            document.Save(Path.Combine(folder, fileName));

            DataRow file = Database.Table("CTFExportLog").Rows.Add(null, fileName, DateTime.Now, type, destination[0], destination[1], destination[2], valid.Count);
            foreach (DataRow pupil in valid)
            {
                Database.Table("CTFExportLogPupil").Rows.Add(file["FileID"], pupil["PersonID"], pupil["UPN"], preferred(pupil, "Surname"),
                    preferred(pupil, "Forename"), pupil["Gender"], pupil["DOB"]);
                exportedIds.Add((int)pupil["PersonID"]);
            }
            ExportedFiles.Add(fileName);
            StudentsExported += valid.Count;
        }

        /// <summary>
        /// The return's own values of each pupil: where a leaver goes and from when, or when a
        /// joiner was admitted.
        /// </summary>
        private static void addCMEDetails(XmlDocument document, string type, List<DataRow> pupils)
        {
            XmlNodeList elements = document.SelectNodes("/CTfile/CTFpupilData/Pupil");
            for (int i = 0; i < pupils.Count; i++)
            {
                XmlElement cme = (XmlElement)elements[i].AppendChild(document.CreateElement("CME"));
                if (type == "CMEJ")
                {
                    appendDate(cme, "DateOfAdmission", pupils[i]["AdmissionDate"]);
                    continue;
                }
                foreach (DataRow next in Database.Table("NextSchool").Rows)
                {
                    if ((int)next["PersonID"] == (int)pupils[i]["PersonID"])
                    {
                        cme.AppendChild(document.CreateElement("Destination")).InnerText = next["SchoolName"] as string ?? next["LEA"] + "" + next["Estab"];
                        appendDate(cme, "ExpectedStartDate", next["ExpectedStartDate"]);
                    }
                }
            }
        }

        private static void appendDate(XmlElement parent, string name, object date)
        {
            if (date is DateTime)
            {
                parent.AppendChild(parent.OwnerDocument.CreateElement(name)).InnerText = ((DateTime)date).ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// LLLSSSS_TTT_LLLSSSS_NNN.xml with the first sequence number not in the folder or the log.
        /// </summary>
        private static string nextFileName(string folder, string source, string fileType, string destination)
        {
            for (int number = 1; ; number++)
            {
                string name = source + "_" + fileType + "_" + destination + "_" + number.ToString("000") + ".xml";
                bool logged = false;
                foreach (DataRow file in Database.Table("CTFExportLog").Rows)
                {
                    logged |= (string)file["FileName"] == name;
                }
                if (!logged && !File.Exists(Path.Combine(folder, name)))
                {
                    return name;
                }
            }
        }
    }
}
