using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.XPath;
using System.Xml.Xsl;

using SYMETRO.Data;
using SYMETRO.Entities;

namespace SYMETRO.Processes
{
    /// <summary>
    /// The data areas of an import: each Save method copies its area's rows of the file into the
    /// store for the pupils UpdateMatchTag took. Data is only added: a value the school holds is
    /// kept, and a row the school holds already is not added again.
    /// </summary>
    public partial class CTFImport
    {
        public void SaveStudentAttendance(XPathDocument doc, XslCompiledTransform xslt)
        {
            copyArea(doc, "Attendance");
        }

        public void SaveStudentSENHistory(XPathDocument doc, XslCompiledTransform xslt, string sourceRegionCode, string region)
        {
            copyArea(doc, "SenHistory");
        }

        /// <summary>
        /// The schools the pupils attended before; where new pupils go was settled when they were
        /// added.
        /// </summary>
        public void SaveStudentSchoolHistory(string onRoll, int preAdmissionGroupId, XPathDocument doc, XslCompiledTransform xslt)
        {
            copyArea(doc, "SchoolHistory");
        }

        /// <summary>
        /// The stage assessments: for an assessment type only those of its stage (PupKS1 takes
        /// KS1); without KS1 when Exclude KS1 is ticked. An assessment the pupil holds already
        /// (same stage, year, subject, method and component) is replaced when Overwrite is
        /// ticked, else kept.
        /// </summary>
        public void SaveStudentAssessment(XPathDocument doc, XslCompiledTransform xslt, string sourceSchoolLea, string academicYear)
        {
            string stage = Array.IndexOf(assessmentTypes, importType) >= 0 ? importType.Substring(3) : null;
            string[] key = { "Stage", "Year", "Subject", "Method", "Component" };
            DataTable store = Database.Table("StageAssessment");
            foreach (DataRow row in fileRowsOf(doc, "StageAssessment"))
            {
                if ((stage != null && text(row, "Stage") != stage) || (ImportInfoEntity.ExcludeKeyStage1Assessments && text(row, "Stage") == "KS1"))
                {
                    continue;
                }
                List<DataRow> held = heldRows(store, takenPupils[(int)row["PersonID"]], row, key);
                if (held.Count > 0 && !ImportInfoEntity.OverwriteStageAssessments)
                {
                    continue;
                }
                held.ForEach(old => old.Delete());
                copyRow(store, row, CTFLayout.PartsOf("StageAssessments")[0].Columns);
            }
        }

        public void SaveStudentContactForVersion5(string onRoll, XPathDocument doc, XslCompiledTransform xslt)
        {
            foreach (DataRow contact in copyArea(doc, "Contacts"))
            {
                addedContacts.Add((int)contact["ContactID"]);
            }
        }

        public void SaveStudentContact(string onRoll, XPathDocument doc, XslCompiledTransform xslt)
        {
            SaveStudentContactForVersion5(onRoll, doc, xslt);
        }

        /// <summary>
        /// The ticked ones of basic details (with UPN and ULN), address, looked after, Welsh
        /// details (only from a Welsh LA into a Welsh school), free school meals and programme of
        /// study.
        /// </summary>
        public void SaveStudentBasicDetailsForVersion5(string onRoll, XPathDocument doc, XslCompiledTransform xslt, string sourceRegionCode, string region)
        {
            if (ImportInfoEntity.BasicDetails)
            {
                copyPart(doc, CTFLayout.Parts[0]);
                copyArea(doc, "BasicDetails");
            }
            if (ImportInfoEntity.StudentAddress)
            {
                copyArea(doc, "StudentAddress");
            }
            if (ImportInfoEntity.LookedAfter)
            {
                copyArea(doc, "LookedAfter");
            }
            if (ImportInfoEntity.WelshDetails && sourceRegionCode == "WALES" && region == "WALES")
            {
                copyArea(doc, "WelshDetails");
            }
            if (ImportInfoEntity.FSMHistory)
            {
                copyArea(doc, "FSMHistory");
            }
            if (ImportInfoEntity.ProgrammeOfStudyAttribute.Value)
            {
                copyArea(doc, "ProgrammeOfStudy");
            }
        }

        public void SaveStudentBasicDetails(string onRoll, XPathDocument doc, XslCompiledTransform xslt)
        {
            SaveStudentBasicDetailsForVersion5(onRoll, doc, xslt, SchoolDetailEntity.Region, SchoolDetailEntity.Region);
        }

        public void SaveStudentExamResultForVersion5(string onRoll, XPathDocument doc, XslCompiledTransform xslt)
        {
            copyArea(doc, "ExternalExamResults");
        }

        /// <summary>
        /// Records the sending school as a feeder school, once.
        /// </summary>
        public void AddFeederSchool(string lea, string schoolNumber, string schoolName, string deniNumber)
        {
            DataTable feeders = Database.Table("FeederSchool");
            foreach (DataRow feeder in feeders.Rows)
            {
                if (feeder.RowState != DataRowState.Deleted && text(feeder, "LEA") == lea && text(feeder, "Estab") == schoolNumber)
                {
                    return;
                }
            }
            feeders.Rows.Add(lea, schoolNumber, schoolName, deniNumber);
        }

        /// <summary>
        /// Copies the parts of a data area; the rows added.
        /// </summary>
        private List<DataRow> copyArea(XPathDocument doc, string area)
        {
            List<DataRow> added = new List<DataRow>();
            foreach (CTFPart part in CTFLayout.PartsOf(area))
            {
                added.AddRange(copyPart(doc, part));
            }
            return added;
        }

        /// <summary>
        /// Copies a part: its columns into the pupil where the pupil has no value, or its rows
        /// the pupil does not hold; the rows added.
        /// </summary>
        private List<DataRow> copyPart(XPathDocument doc, CTFPart part)
        {
            List<DataRow> added = new List<DataRow>();
            DataTable store = Database.Table(part.Table);
            foreach (DataRow row in fileRowsOf(doc, part.Table))
            {
                if (part.RowPath == null)
                {
                    DataRow pupil = store.Rows.Find(takenPupils[(int)row["PersonID"]]);
                    foreach (string column in part.Columns)
                    {
                        if (!row.IsNull(column) && text(pupil, column) == "")
                        {
                            pupil[column] = row[column];
                        }
                    }
                }
                else if (heldRows(store, takenPupils[(int)row["PersonID"]], row, part.Columns).Count == 0)
                {
                    added.Add(copyRow(store, row, part.Columns));
                }
            }
            return added;
        }

        /// <summary>
        /// The file's rows of a table that belong to the pupils taken.
        /// </summary>
        private List<DataRow> fileRowsOf(XPathDocument doc, string table)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in transformed(doc).Tables[table].Rows)
            {
                if (takenPupils.ContainsKey((int)row["PersonID"]))
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// A pupil's rows in the store whose given columns hold the file row's values.
        /// </summary>
        private static List<DataRow> heldRows(DataTable store, int personId, DataRow row, string[] columns)
        {
            List<DataRow> held = new List<DataRow>();
            foreach (DataRow other in store.Rows)
            {
                if (other.RowState != DataRowState.Deleted && (int)other["PersonID"] == personId
                    && Array.TrueForAll(columns, column => Equals(other[column], row[column])))
                {
                    held.Add(other);
                }
            }
            return held;
        }

        private DataRow copyRow(DataTable store, DataRow row, string[] columns)
        {
            DataRow copy = store.NewRow();
            copy["PersonID"] = takenPupils[(int)row["PersonID"]];
            foreach (string column in columns)
            {
                copy[column] = row[column];
            }
            store.Rows.Add(copy);
            return copy;
        }
    }
}
