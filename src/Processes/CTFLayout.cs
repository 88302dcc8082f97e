using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using SYMETRO.Data;

namespace SYMETRO.Processes
{
    /// <summary>
    /// The header of a CTF file, as the export fills it.
    /// </summary>
    public class CTFHeader
    {
        public string CTFversion { get; set; }
        /// <summary>
        /// "full" or "partial".
        /// </summary>
        public string DocumentQualifier { get; set; }
        /// <summary>
        /// Written only when given.
        /// </summary>
        public string DataDescriptor { get; set; }
        public string SupplierID { get; set; }
        public string SourceLEA { get; set; }
        public string SourceEstab { get; set; }
        public string SourceSchoolName { get; set; }
        public string AcademicYear { get; set; }
        /// <summary>
        /// Written (as SuppInfo/DENInumber) only when given.
        /// </summary>
        public string SourceDENInumber { get; set; }
        public string DestLEA { get; set; }
        public string DestEstab { get; set; }
        /// <summary>
        /// Written (as SuppInfo/DENInumber) only when given.
        /// </summary>
        public string DestDENInumber { get; set; }
    }

    /// <summary>
    /// One store table's share of a data area: where its rows and columns sit in a CTF Pupil element.
    /// </summary>
    public class CTFPart
    {
        /// <summary>
        /// The data area flag name; null for the pupil's identity, which is always written.
        /// </summary>
        public readonly string Area;
        public readonly string Table;
        /// <summary>
        /// The path from Pupil to the element of one row; null when the columns sit in Pupil itself
        /// (the Pupil table).
        /// </summary>
        public readonly string RowPath;
        /// <summary>
        /// Each column's path from the row element. A path starting "../" sits in the row's parent,
        /// which rows with the same such values share (KeyStage/Stage).
        /// </summary>
        public readonly string[] Paths;
        /// <summary>
        /// The store columns, in the order of Paths: each is named after its last element.
        /// </summary>
        public readonly string[] Columns;

        public CTFPart(string area, string table, string rowPath, params string[] paths)
        {
            Area = area;
            Table = table;
            RowPath = rowPath;
            Paths = paths;
            Columns = paths.Select(path => path.Substring(path.LastIndexOf('/') + 1)).ToArray();
        }
    }

    /// <summary>
    /// The CTF file layout shared by the export and the import: the data areas, the writing of a
    /// CTF document from the store and the reading of one into rows of the store.
    /// </summary>
    public static class CTFLayout
    {
        public const string DocumentName = "Common Transfer File";
        public const string PreviousStylesheet = "CTFPrevious.xsl";
        public const string CurrentStylesheet = "CTFCurrent.xsl";

        /// <summary>
        /// The data area flag names (the columns of CTFSettings).
        /// </summary>
        public static readonly string[] Areas = {
            "BasicDetails", "StudentAddress", "Contacts", "Attendance", "LookedAfter", "SchoolHistory",
            "SenHistory", "StageAssessments", "WelshDetails", "FSMHistory", "NIDetails", "ProgrammeOfStudy",
            "ExternalExamResults"
        };

        /// <summary>
        /// The parts of a Pupil element, in the order they are written.
        /// </summary>
        public static readonly CTFPart[] Parts = {
            new CTFPart(null, "Pupil", null, "UPN", "UniqueLearnerNumber"),
            new CTFPart("NIDetails", "Pupil", null, "UCI"),
            new CTFPart(null, "Pupil", null, "Surname", "Forename", "DOB", "Gender"),
            new CTFPart("BasicDetails", "Pupil", null,
                "BasicDetails/FormerUPN", "BasicDetails/PreferredSurname", "BasicDetails/FormerSurname",
                "BasicDetails/PreferredForename", "BasicDetails/MiddleNames", "BasicDetails/NCyearActual",
                "BasicDetails/Ethnicity", "BasicDetails/EthnicitySource", "BasicDetails/Languages/Type/LanguageType",
                "BasicDetails/Languages/Type/Language", "BasicDetails/MedicalFlag",
                "BasicDetails/Disabilities/Disability", "BasicDetails/EnrolStatus",
                "Phones/Phone/TelephoneType", "Phones/Phone/PhoneNo", "Email"),
            new CTFPart("LookedAfter", "Pupil", null,
                "LookedAfter/InCare", "LookedAfter/CareAuthority", "LookedAfter/LivingArrangement"),
            new CTFPart("SenHistory", "SEN", "SENhistory/SEN", "StartDate", "SENprovision"),
            new CTFPart("SenHistory", "SENneed", "SENhistory/SENneeds/SENneed", "SENtypeRank", "SENtype"),
            new CTFPart("StudentAddress", "Address", "Address",
                "BS7666Address/SAON", "BS7666Address/PAON", "BS7666Address/Street", "BS7666Address/Locality",
                "BS7666Address/Town", "BS7666Address/County", "PostCode", "Country"),
            new CTFPart("Contacts", "Contact", "Contacts/Contact",
                "Order", "Title", "Surname", "Forename", "MiddleNames", "Gender", "Relationship",
                "Address/BS7666Address/SAON", "Address/BS7666Address/PAON", "Address/BS7666Address/Street",
                "Address/BS7666Address/Locality", "Address/BS7666Address/Town", "Address/BS7666Address/County",
                "Address/PostCode", "Address/Country", "Phones/Phone/TelephoneType", "Phones/Phone/PhoneNo", "Email"),
            new CTFPart("Attendance", "YearData", "Attendance/YearData",
                "Year", "LEA", "Estab", "SchoolName", "SessionsPossible", "SessionsAuthorised", "SessionsAttended",
                "SessionsUnauthorised"),
            new CTFPart("StageAssessments", "StageAssessment", "StageAssessments/KeyStage/StageAssessment",
                "../Stage", "Locale", "Year", "Subject", "Method", "Component", "ResultStatus", "ResultQualifier",
                "Result", "ResultDate", "AspectCode", "AspectName"),
            new CTFPart("SchoolHistory", "SchoolHistory", "SchoolHistory/School",
                "LEA", "Estab", "SchoolName", "EntryDate", "LeavingDate", "LeavingReason", "LastSchool",
                "SchoolPhase", "SchoolGovernance"),
            new CTFPart("WelshDetails", "Pupil", null,
                "NAW/SpeakWelsh", "NAW/NationalIdentity", "NAW/SENcurriculumAndTeachingMethods",
                "NAW/SENgroupingAndSupport", "NAW/SENspecialisedResources", "NAW/SENadviceAndAssessment"),
            new CTFPart("FSMHistory", "Pupil", null, "FSMhistory/FSMreviewDate"),
            new CTFPart("FSMHistory", "FSMinstance", "FSMhistory/FSMinstance", "FSMstartDate", "FSMendDate"),
            new CTFPart("ProgrammeOfStudy", "ProgrammeOfStudy", "ProgrammesOfStudy/ProgrammeOfStudy",
                "Supplier", "ResultDate", "Grade"),
            new CTFPart("ExternalExamResults", "ExamResult", "ExternalExamResults/ExamResult",
                "SuppID", "Board", "Level", "Subject", "ResultType", "Gradeset", "AspectName", "LEA", "Estab",
                "Month", "Year", "Result", "QAN", "DENInumber", "SchoolName", "ResultDate", "ResultGrade")
        };

        /// <summary>
        /// The parts of one data area.
        /// </summary>
        public static CTFPart[] PartsOf(string area)
        {
            return Parts.Where(part => part.Area == area).ToArray();
        }

        /// <summary>
        /// The path of a stylesheet in the program folder's Data folder.
        /// </summary>
        public static string StylesheetPath(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        /// <summary>
        /// Builds a CTF document holding the given pupils with the named data areas read from the store.
        /// </summary>
        public static XmlDocument CreateDocument(CTFHeader header, IEnumerable<DataRow> pupils, ICollection<string> areas, bool includeKeyStage1)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement root = Append(document, "CTfile");
            WriteHeader(Append(root, "Header"), header);
            XmlElement pupilData = Append(root, "CTFpupilData");

            CTFPart[] parts = Parts.Where(part => part.Area == null || (areas != null && areas.Contains(part.Area))).ToArray();
            Dictionary<string, ILookup<object, DataRow>> rows = new Dictionary<string, ILookup<object, DataRow>>();
            foreach (CTFPart part in parts)
            {
                if (part.RowPath != null && !rows.ContainsKey(part.Table))
                {
                    rows[part.Table] = Database.Table(part.Table).Rows.Cast<DataRow>()
                        .Where(row => row.RowState != DataRowState.Deleted)
                        .ToLookup(row => row["PersonID"]);
                }
            }

            foreach (DataRow pupil in pupils)
            {
                XmlElement element = Append(pupilData, "Pupil");
                foreach (CTFPart part in parts)
                {
                    if (part.RowPath == null)
                    {
                        WriteColumns(element, part, pupil);
                        continue;
                    }
                    foreach (DataRow row in rows[part.Table][pupil["PersonID"]])
                    {
                        if (!includeKeyStage1 && part.Table == "StageAssessment" && Text(row, "Stage") == "KS1")
                        {
                            continue;
                        }
                        WriteColumns(RowElement(element, part, row), part, row);
                    }
                }
            }
            return document;
        }

        /// <summary>
        /// Turns a CTF document into rows of the store (not added to it) with the given stylesheet.
        /// Each row's PersonID is its pupil's 1-based position in the file.
        /// </summary>
        public static DataSet ReadPupils(XPathDocument document, string stylesheetPath)
        {
            if (!File.Exists(stylesheetPath))
            {
                throw new FileNotFoundException("Stylesheet not found.", stylesheetPath);
            }
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(stylesheetPath, XsltSettings.Default, new XmlUrlResolver());
            StringWriter output = new StringWriter(CultureInfo.InvariantCulture);
            transform.Transform(document, null, output);

            DataSet rows = Database.Data.Clone();
            rows.ReadXml(new StringReader(output.ToString()), XmlReadMode.IgnoreSchema);
            return rows;
        }

        private static void WriteHeader(XmlElement header, CTFHeader values)
        {
            Append(header, "DocumentName", DocumentName);
            Append(header, "CTFversion", values.CTFversion);
            Append(header, "DateTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
            Append(header, "DocumentQualifier", values.DocumentQualifier);
            if (!string.IsNullOrEmpty(values.DataDescriptor))
            {
                Append(header, "DataDescriptor", values.DataDescriptor);
            }
            Append(header, "SupplierID", values.SupplierID);

            XmlElement source = Append(header, "SourceSchool");
            Append(source, "LEA", values.SourceLEA);
            Append(source, "Estab", values.SourceEstab);
            Append(source, "SchoolName", values.SourceSchoolName);
            Append(source, "AcademicYear", values.AcademicYear);
            if (!string.IsNullOrEmpty(values.SourceDENInumber))
            {
                Append(Append(source, "SuppInfo"), "DENInumber", values.SourceDENInumber);
            }

            XmlElement dest = Append(header, "DestSchool");
            Append(dest, "LEA", values.DestLEA);
            Append(dest, "Estab", values.DestEstab);
            if (!string.IsNullOrEmpty(values.DestDENInumber))
            {
                Append(Append(dest, "SuppInfo"), "DENInumber", values.DestDENInumber);
            }
        }

        /// <summary>
        /// Appends the element of one row, under a parent shared with the rows of the same "../" values.
        /// </summary>
        private static XmlElement RowElement(XmlElement pupil, CTFPart part, DataRow row)
        {
            string[] steps = part.RowPath.Split('/');
            XmlElement parent = pupil;
            for (int i = 0; i < steps.Length - 2; i++)
            {
                parent = Child(parent, steps[i]);
            }
            if (steps.Length > 1)
            {
                string name = steps[steps.Length - 2];
                int[] shared = Enumerable.Range(0, part.Paths.Length).Where(i => part.Paths[i].StartsWith("../")).ToArray();
                XmlElement match = parent.ChildNodes.OfType<XmlElement>().FirstOrDefault(element => element.Name == name
                    && shared.All(i => Value(element, part.Columns[i]) == Text(row, part.Columns[i])));
                if (match == null)
                {
                    match = Append(parent, name);
                    foreach (int i in shared)
                    {
                        AppendValue(match, part.Columns[i], Text(row, part.Columns[i]));
                    }
                }
                parent = match;
            }
            return Append(parent, steps[steps.Length - 1]);
        }

        private static void WriteColumns(XmlElement element, CTFPart part, DataRow row)
        {
            for (int i = 0; i < part.Paths.Length; i++)
            {
                if (!part.Paths[i].StartsWith("../"))
                {
                    AppendValue(element, part.Paths[i], Text(row, part.Columns[i]));
                }
            }
        }

        /// <summary>
        /// Appends a value at a path, reusing the elements on its way; an empty value is left out.
        /// </summary>
        private static void AppendValue(XmlElement element, string path, string value)
        {
            if (value == null)
            {
                return;
            }
            string[] steps = path.Split('/');
            for (int i = 0; i < steps.Length - 1; i++)
            {
                element = Child(element, steps[i]);
            }
            Append(element, steps[steps.Length - 1], value);
        }

        /// <summary>
        /// A column's value as the CTF writes it (dates yyyy-MM-dd); null when empty.
        /// </summary>
        private static string Text(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row.IsNull(column))
            {
                return null;
            }
            object value = row[column];
            string text = value is DateTime
                ? ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture);
            return text.Trim().Length == 0 ? null : text;
        }

        private static string Value(XmlElement element, string name)
        {
            return element[name] == null ? null : element[name].InnerText;
        }

        private static XmlElement Child(XmlElement parent, string name)
        {
            return parent[name] ?? Append(parent, name);
        }

        private static XmlElement Append(XmlNode parent, string name, string value = null)
        {
            XmlDocument document = parent as XmlDocument ?? parent.OwnerDocument;
            XmlElement element = document.CreateElement(name);
            if (value != null)
            {
                element.InnerText = value;
            }
            parent.AppendChild(element);
            return element;
        }
    }
}
