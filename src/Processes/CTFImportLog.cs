using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

using SYMETRO.Data;
using SYMETRO.Entities;

namespace SYMETRO.Processes
{
    /// <summary>
    /// The import history log: the imports logged in a date range, the report of that range and
    /// the report of the contacts one import added. The reports stand in for the report viewer:
    /// they are HTML files opened with the desktop's opener.
    /// </summary>
    public class CTFImportLog
    {
        public CTFImportLog()
        {
            CTFImportLogsEntitys = new List<SYMETRO.Entities.CTFImportLog>();
        }

        public List<SYMETRO.Entities.CTFImportLog> CTFImportLogsEntitys { get; private set; }

        /// <summary>
        /// The HTML file the last report was written to.
        /// </summary>
        public string ReportFile { get; private set; }

        /// <summary>
        /// Lists the imports logged from the start date to the end date, both days included,
        /// oldest first.
        /// </summary>
        public void Populate(DateTime start, DateTime end)
        {
            CTFImportLogsEntitys = logs(start, end);
        }

        /// <summary>
        /// Writes the report of the imports logged from the start date to the end date, with the
        /// pupils each did not import, and opens it.
        /// </summary>
        public void GenerateReport(DateTime start, DateTime end)
        {
            StringBuilder html = heading("CTF Import History Log");
            html.Append("<p>Imports from " + start.ToShortDateString() + " to " + end.ToShortDateString() + "</p>\n");
            List<SYMETRO.Entities.CTFImportLog> imports = logs(start, end);
            html.Append("<table>\n" + tableRow("th", "Date", "Sending School", "School No", "Filename", "Pupils in File", "Pupils Processed", "Pupils Added"));
            foreach (SYMETRO.Entities.CTFImportLog log in imports)
            {
                html.Append(tableRow("td", log.EventDate.ToString("g"), log.SchoolName, log.SchoolCode, log.Filename, log.PupilInFile.ToString(),
                    log.PupilProcessed.ToString(), log.PupilAdded.ToString()));
            }
            html.Append("</table>\n");
            foreach (SYMETRO.Entities.CTFImportLog log in imports)
            {
                StringBuilder exceptions = new StringBuilder();
                foreach (DataRow exception in Database.Table("CTFImportException").Rows)
                {
                    if (exception["LogID"].Equals(log.ID))
                    {
                        exceptions.Append(tableRow("td", exception["UPN"], exception["Surname"], exception["Forename"], exception["Gender"],
                            exception["DOB"] is DateTime ? ((DateTime)exception["DOB"]).ToShortDateString() : "", exception["Comments"]));
                    }
                }
                if (exceptions.Length > 0)
                {
                    html.Append("<h2>Pupils not imported from " + CTFReport.Encode(log.Filename) + " (" + log.EventDate.ToString("g") + ")</h2>\n<table>\n");
                    html.Append(tableRow("th", "UPN", "Surname", "Forename", "Gender", "Date of Birth", "Comments") + exceptions + "</table>\n");
                }
            }
            open("CTFImportLog.html", html);
        }

        /// <summary>
        /// Writes the report of the contacts an import added, with the pupil each belongs to,
        /// and opens it.
        /// </summary>
        public void ContactReport(SYMETRO.Entities.CTFImportLog log)
        {
            StringBuilder html = heading("CTF Import Contacts Report");
            html.Append("<p>Contacts added by the import of " + CTFReport.Encode(log.Filename) + " from " + CTFReport.Encode(log.SchoolName)
                + " (" + CTFReport.Encode(log.SchoolCode) + ") on " + log.EventDate.ToString("g") + "</p>\n");
            html.Append("<table>\n" + tableRow("th", "Pupil", "Contact", "Relationship", "Address", "Telephone", "Email"));
            foreach (DataRow added in Database.Table("CTFImportContact").Rows)
            {
                DataRow contact = added["LogID"].Equals(log.ID) ? Database.Table("Contact").Rows.Find(added["ContactID"]) : null;
                if (contact != null)
                {
                    DataRow pupil = Database.Table("Pupil").Rows.Find(contact["PersonID"]);
                    html.Append(tableRow("td", pupil == null ? "" : join(" ", pupil, "Forename", "Surname"), join(" ", contact, "Title", "Forename", "MiddleNames", "Surname"),
                        contact["Relationship"], join(", ", contact, "SAON", "PAON", "Street", "Locality", "Town", "County", "PostCode", "Country"),
                        contact["PhoneNo"], contact["Email"]));
                }
            }
            html.Append("</table>\n");
            open("CTFImportContacts.html", html);
        }

        private static List<SYMETRO.Entities.CTFImportLog> logs(DateTime start, DateTime end)
        {
            List<SYMETRO.Entities.CTFImportLog> found = new List<SYMETRO.Entities.CTFImportLog>();
            foreach (DataRow log in Database.Table("CTFImportLog").Rows)
            {
                DateTime day = ((DateTime)log["EventDate"]).Date;
                if (day >= start.Date && day <= end.Date)
                {
                    found.Add(new SYMETRO.Entities.CTFImportLog(log));
                }
            }
            found.Sort(delegate (SYMETRO.Entities.CTFImportLog one, SYMETRO.Entities.CTFImportLog other)
            {
                int order = one.EventDate.CompareTo(other.EventDate);
                return order != 0 ? order : one.ID.CompareTo(other.ID);
            });
            return found;
        }

        /// <summary>
        /// The start of a report: its title, this school and the security message of the settings.
        /// </summary>
        private static StringBuilder heading(string title)
        {
            DataRow school = Database.Table("School").Rows[0];
            StringBuilder html = CTFReport.Page(title);
            html.Append("<p>" + CTFReport.Encode(school["SchoolName"]) + " (" + CTFReport.Encode(school["LEA"]) + " " + CTFReport.Encode(school["Estab"])
                + ")<br>" + CTFReport.Encode(Database.Table("CTFSettings").Rows[0]["SecurityMessage"]) + "</p>\n");
            return html;
        }

        private static string tableRow(string cell, params object[] values)
        {
            StringBuilder html = new StringBuilder("<tr>");
            foreach (object value in values)
            {
                html.Append("<" + cell + ">" + CTFReport.Encode(value) + "</" + cell + ">");
            }
            return html.Append("</tr>\n").ToString();
        }

        /// <summary>
        /// The row's values of the columns that have one, joined by the separator.
        /// </summary>
        private static string join(string separator, DataRow row, params string[] columns)
        {
            List<string> values = new List<string>();
            foreach (string column in columns)
            {
                if (Convert.ToString(row[column]).Trim() != "")
                {
                    values.Add(Convert.ToString(row[column]).Trim());
                }
            }
            return string.Join(separator, values);
        }

        /// <summary>
        /// Writes a report into the temporary folder and opens it.
        /// </summary>
        private void open(string name, StringBuilder html)
        {
            ReportFile = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(ReportFile, html.Append("</body></html>\n").ToString(), Encoding.UTF8);
            CTFReport.Open(ReportFile);
        }
    }
}
