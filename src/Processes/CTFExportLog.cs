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
    /// The export log's files, by the date they were written, and the report of one file.
    /// </summary>
    public class BrowseCTFLog
    {
        public BrowseCTFLog()
        {
            LogEventCollection = new List<CTFLogEvent>();
        }

        public List<CTFLogEvent> LogEventCollection { get; private set; }

        /// <summary>
        /// The HTML file the last report was written to.
        /// </summary>
        public string ReportFile { get; private set; }

        /// <summary>
        /// Lists the files written from the start date to the end date, both days included,
        /// oldest first.
        /// </summary>
        public void Populate(DateTime start, DateTime end)
        {
            LogEventCollection = new List<CTFLogEvent>();
            foreach (DataRow file in Database.Table("CTFExportLog").Rows)
            {
                DateTime created = ((DateTime)file["CreationDate"]).Date;
                if (created >= start.Date && created <= end.Date)
                {
                    LogEventCollection.Add(new CTFLogEvent(file));
                }
            }
            LogEventCollection.Sort(delegate (CTFLogEvent one, CTFLogEvent other) { return one.CreationDate.CompareTo(other.CreationDate); });
        }

        /// <summary>
        /// Writes the report of a file's pupils (in the order of their table) and of its
        /// destination as an HTML file and opens it.
        /// </summary>
        public void GenerateReport(DataTable pupils, DataTable destination)
        {
            DataRow school = destination.Rows[0];
            StringBuilder html = CTFReport.Page("CTF Export Log");
            html.Append("<p>File: " + CTFReport.Encode(school["filename"]) + "<br>Destination: " + CTFReport.Encode(school["dest_lea_number"])
                + " " + CTFReport.Encode(school["dest_school_number"]) + " " + CTFReport.Encode(school["lea_school_name"]) + "</p>\n");
            html.Append("<p>From: " + CTFReport.Encode(school["address"]) + " " + CTFReport.Encode(school["post_code"])
                + "<br>Telephone: " + CTFReport.Encode(school["telephone_no"]) + " Fax: " + CTFReport.Encode(school["fax_number"])
                + " Email: " + CTFReport.Encode(school["email_address"]) + "</p>\n");
            html.Append("<table>\n<tr><th>Name</th><th>UPN</th><th>Date of Birth</th><th>Gender</th><th>Deleted</th></tr>\n");
            foreach (DataRow pupil in pupils.Rows)
            {
                html.Append("<tr><td>" + CTFReport.Encode(pupil["name"]) + "</td><td>" + CTFReport.Encode(pupil["unique_pupil_no"]) + "</td><td>"
                    + (pupil["dob"] is DateTime ? ((DateTime)pupil["dob"]).ToShortDateString() : "") + "</td><td>" + CTFReport.Encode(pupil["gender"])
                    + "</td><td>" + CTFReport.Encode(pupil["deleted"]) + "</td></tr>\n");
            }
            html.Append("</table>\n</body></html>\n");
            ReportFile = Path.Combine(Path.GetTempPath(), "CTFExportLog.html");
            File.WriteAllText(ReportFile, html.ToString(), Encoding.UTF8);
            CTFReport.Open(ReportFile);
        }
    }

    /// <summary>
    /// The pupils of one exported file and where the file went.
    /// </summary>
    public class DetailCTFLog
    {
        public DetailCTFLog()
        {
            LogEventCollection = new List<CTFLogDetail>();
        }

        public List<CTFLogDetail> LogEventCollection { get; private set; }
        public CTFLogSchoolDetail SchoolDetail { get; private set; }

        /// <summary>
        /// Loads the pupils of the file (a CTFLogEvent) in the order they were written.
        /// </summary>
        public void Populate(IIDEntity entity)
        {
            LogEventCollection = new List<CTFLogDetail>();
            foreach (DataRow pupil in Database.Table("CTFExportLogPupil").Rows)
            {
                if ((int)pupil["FileID"] == entity.ID)
                {
                    LogEventCollection.Add(new CTFLogDetail(pupil, Database.Table("Pupil").Rows.Find(pupil["PersonID"]) == null));
                }
            }
            SchoolDetail = new CTFLogSchoolDetail(Database.Table("CTFExportLog").Rows.Find(entity.ID), Database.Table("School").Rows[0]);
        }
    }
}
