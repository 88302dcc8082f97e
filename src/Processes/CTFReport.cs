using System;
using System.ComponentModel;
using System.Diagnostics;

using SYMETRO.Entities;

namespace SYMETRO.Processes {
    /// <summary>
    /// Stand-in for the report viewer: a report is an HTML file, opened with the desktop's
    /// opener (xdg-open where the system's own opening of a file is refused, as under Mono);
    /// without an opener the status bar tells where the report is.
    /// </summary>
    internal static class CTFReport {
        public static void Open(string file) {
            foreach (ProcessStartInfo start in new ProcessStartInfo[] { new ProcessStartInfo(file), new ProcessStartInfo("xdg-open", "\"" + file + "\"") }) {
                try {
                    using (Process.Start(start)) {
                    }
                    return;
                } catch (Win32Exception) {
                }
            }
            Cache.StatusMessage("The report is in " + file, UserMessageEventEnum.Warning);
        }
    }
}
