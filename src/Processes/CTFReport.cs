using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Text;

using SYMETRO.Entities;

namespace SYMETRO.Processes
{
    /// <summary>
    /// The reports' page head and text, and a stand-in for the report viewer: a report is an HTML
    /// file, opened with the desktop's opener (xdg-open where the system's own opening of a file is
    /// refused, as under Mono); without an opener the status bar tells where the report is.
    /// </summary>
    internal static class CTFReport
    {
        /// <summary>
        /// The start of a report's HTML page: its head with the style of the reports, and its title.
        /// </summary>
        public static StringBuilder Page(string title)
        {
            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + Encode(title) + "</title>\n");
            html.Append("<style>body{font-family:sans-serif} table{border-collapse:collapse} th,td{border:1px solid #999;padding:2px 8px;text-align:left}</style>\n");
            return html.Append("</head><body>\n<h1>" + Encode(title) + "</h1>\n");
        }

        public static string Encode(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        public static void Open(string file)
        {
            foreach (ProcessStartInfo start in new ProcessStartInfo[] { new ProcessStartInfo(file), new ProcessStartInfo("xdg-open", "\"" + file + "\"") })
            {
                try
                {
                    using (Process.Start(start))
                    {
                    }
                    return;
                }
                catch (Win32Exception)
                {
                }
            }
            Cache.StatusMessage("The report is in " + file, UserMessageEventEnum.Warning);
        }
    }
}
