/*
 * Drives the CTF export history screen against a fresh test database that holds two real export
 * files. twoFiles runs the export process to build the log. open reaches the screen through the
 * main window's menu, and search types a start date into the browser and presses its Search
 * button. rows and pupils read list views cell by cell. Each test calls twoFiles before open.
 * Which file is selected in the browser list decides which pupils the detail pane shows.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

using SYMETRO.Data;
using SYMETRO.Entities;
using SYMETRO.UserInterfaces;
using SWF = System.Windows.Forms;

namespace SYMETRO.Tests
{
    public class ExportLogTests
    {
        /// <summary>
        /// An export of three pupils to two schools; the file of the first school is dated three
        /// days ago.
        /// </summary>
        private static void twoFiles()
        {
            // Fresh gives a folder for the test; the export writes under its "out" subfolder,
            // which must exist and be set as ExportFolder before CreateXMLforSYMETRO runs.
            string folder = Path.Combine(TestDatabase.Fresh(), "out");
            Directory.CreateDirectory(folder);
            TestDatabase.Set("CTFSettings", "ExportFolder", folder);
            Pupils.GoesTo(Pupils.Add("A123456789012", "Smith", "OnRoll"), "823", "2105", "Hill School");
            DataRow jones = Pupils.Add("B123456789012", "Jones", "OnRoll");
            // Jones gets a birth date of its own, so the pupil rows differ. Brown keeps the
            // default that Pupils.Add gives, which SelectingAFileListsItsPupils expects to be 4
            // March 2015.
            jones["DOB"] = new DateTime(2014, 1, 2);
            Pupils.GoesTo(jones, "823", "2106", "Dale School");
            Pupils.GoesTo(Pupils.Add("C123456789012", "Brown", "OnRoll"), "823", "2106", "Dale School");
            // The process loads its data with Populate and then writes one file per destination:
            // one for Hill School (823 2105) and one for Dale School (823 2106). It also records
            // both in CTFExportLog.
            SYMETRO.Processes.CTFExport process = new SYMETRO.Processes.CTFExport();
            process.Populate();
            process.CreateXMLforSYMETRO("ENG", "GEN");
            // Only the Hill School entry ends up backdated, as the search test shows. A range from
            // five to one days ago lists that file alone, while a range ending today lists both.
            TestDatabase.Set("CTFExportLog", "CreationDate", DateTime.Today.AddDays(-3));
        }

        /// <summary>
        /// Opens the screen from the main window's menu.
        /// </summary>
        private static CTFExportLogBrowserDetail open()
        {
            Program main = new Program();
            main.Show();
            // The menu item is found by its caption text, ampersand included, and clicked in code.
            Screen.Get<SWF.ToolStripMenuItem>(main, "menuCTF").DropDownItems.Cast<SWF.ToolStripItem>().First(item => item.Text == "Export &History Log").PerformClick();
            SWF.Application.DoEvents();
            // The menu click must open exactly one component window holding the screen; Single
            // fails the test if none or several are open.
            return Ui.openForms().OfType<AbstractComponentWindow>().Single().Controls.OfType<CTFExportLogBrowserDetail>().Single();
        }

        /// <summary>
        /// Searches the files of the last given number of days.
        /// </summary>
        private static CTFLogBrowser search(CTFExportLogBrowserDetail screen, int days)
        {
            CTFLogBrowser browser = Screen.Get<CTFLogBrowser>(screen, "exportBrowse");
            // The end date box is left alone here, so the search uses whatever end date the screen
            // sets by default.
            Screen.Get<SWF.TextBox>(browser, "textBoxStartDate").Text = DateTime.Today.AddDays(-days).ToShortDateString();
            Screen.Click(Screen.Get<SWF.ToolBar>(browser, "toolBarLeft"), Screen.Get<SWF.ToolBarButton>(browser, "toolBarButtonSearch"));
            return browser;
        }

        private static string[][] rows(SWF.ListView list)
        {
            // Each item becomes an array of its subitem texts, and the first subitem is the item's
            // own text, so row[0] is the first column.
            return list.Items.Cast<SWF.ListViewItem>().Select(item => item.SubItems.Cast<SWF.ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray()).ToArray();
        }

        private static string[][] pupils(CTFExportLogBrowserDetail screen)
        {
            // The detail pane of the screen (exportBasic) holds the list of pupils in the
            // currently chosen file.
            return rows(Screen.Get<SWF.ListView>(Screen.Get<CTFExportLogDetail>(screen, "exportBasic"), "ListViewExportLog"));
        }

        [Fact]
        public void SearchListsTheFilesOfTheRangeByButtonOrEnterAndRefusesAnInvalidDate()
        {
            Ui.Run(delegate
            {
                twoFiles();
                CTFExportLogBrowserDetail screen = open();
                CTFLogBrowser browser = Screen.Get<CTFLogBrowser>(screen, "exportBrowse");
                SWF.TextBox start = Screen.Get<SWF.TextBox>(browser, "textBoxStartDate");
                SWF.TextBox end = Screen.Get<SWF.TextBox>(browser, "textBoxEndDate");
                start.Text = DateTime.Today.AddDays(-5).ToShortDateString();
                end.Text = DateTime.Today.AddDays(-1).ToShortDateString();
                Screen.Click(Screen.Get<SWF.ToolBar>(browser, "toolBarLeft"), Screen.Get<SWF.ToolBarButton>(browser, "toolBarButtonSearch"));
                SWF.ListView files = Screen.Get<SWF.ListView>(browser, "listViewBrowser");
                // Only the Hill School file matches, dated three days ago. The columns are file
                // name, creation date, destination school and pupil count. Dale School's file is
                // dated today, which falls outside a range ending yesterday.
                Assert.Equal(new[] { new[] { "8232104_CTF_8232105_001.xml", DateTime.Today.AddDays(-3).ToShortDateString(), "Hill School", "1" } }, rows(files));

                end.Text = DateTime.Today.ToShortDateString();
                // Enter in a date box runs the same search as the button. With the range widened
                // to today, Dale School follows Hill School with its 2 pupils.
                Screen.Call(browser, "CTFLogBrowser_KeyPress", end, new SWF.KeyPressEventArgs('\r'));
                Assert.Equal(new[] { "Hill School", "Dale School" }, rows(files).Select(row => row[2]));
                Assert.Equal("2", rows(files)[1][3]);

                start.Text = "not a date";
                Screen.Call(browser, "CTFLogBrowser_KeyPress", start, new SWF.KeyPressEventArgs('\r'));
                // An unparsable start date gives this status message and no new search.
                Assert.Equal("Date range not valid", Cache.LastStatusMessage);
                // The two rows from the previous search stay in the list.
                Assert.Equal(2, files.Items.Count);
            });
        }

        [Fact]
        public void SelectingAFileListsItsPupils()
        {
            Ui.Run(delegate
            {
                twoFiles();
                CTFExportLogBrowserDetail screen = open();
                CTFLogBrowser browser = search(screen, 5);
                // After a search, the detail pane already shows the first listed file's pupils
                // with no row selected. The columns are surname, forename, UPN, gender and birth
                // date.
                Assert.Equal(new[] { "Smith" }, pupils(screen).Select(row => row[0]));
                Screen.Get<SWF.ListView>(browser, "listViewBrowser").Items[1].Selected = true;
                // The birth date is compared on the first ten characters of DateTime.ToString,
                // since the list shows it in that shortened form.
                Assert.Equal(new[] { new[] { "Jones", "Sam", "B123456789012", "F", new DateTime(2014, 1, 2).ToString().Substring(0, 10) }, new[] { "Brown", "Sam", "C123456789012", "F", new DateTime(2015, 3, 4).ToString().Substring(0, 10) } },
                    pupils(screen));
            });
        }

        [Fact]
        public void SaveWritesTheListedFilesToATextFile()
        {
            Ui.Run(delegate
            {
                twoFiles();
                CTFLogBrowser browser = search(open(), 5);
                // The log text file is written beside the test database.
                string file = Path.Combine(Path.GetDirectoryName(Database.FileName), "log.txt");
                // The save dialog is answered by typing the path into the last combo box whose
                // type is exactly ComboBox; the GetType check skips derived combo types.
                using (new Answer("Save", form => form.Controls.OfType<SWF.ComboBox>().Last(box => box.GetType() == typeof(SWF.ComboBox)).Text = file))
                {
                    Screen.Click(Screen.Get<SWF.ToolBar>(browser, "toolBarLeft"), Screen.Get<SWF.ToolBarButton>(browser, "toolBarButtonSave"));
                }
                string[] lines = File.ReadAllLines(file);
                Assert.Equal("Export Log ", lines[0]);
                Assert.Equal(new[] { "File", "Name", "Creation", "Date", "Destination", "School", "Pup" }, lines[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                Assert.Equal(new[] { "8232104_CTF_8232106_001.xml", DateTime.Today.ToShortDateString(), "Dale", "School", "2" }, lines[5].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            });
        }

        [Fact]
        public void PreviewOpensTheReportSortedByTheClickedColumn()
        {
            Ui.Run(delegate
            {
                twoFiles();
                // Deletes and commits the Pupil row at index 2 after the export has already logged
                // it.
                Database.Table("Pupil").Rows[2].Delete();
                Database.Commit();
                Environment.SetEnvironmentVariable("BROWSER", "true");
                CTFExportLogBrowserDetail screen = open();
                Screen.Get<SWF.ListView>(search(screen, 5), "listViewBrowser").Items[1].Selected = true;
                CTFExportLogDetail detail = Screen.Get<CTFExportLogDetail>(screen, "exportBasic");
                SWF.ToolBar toolBar = Screen.Get<SWF.ToolBar>(detail, "toolBarLeft");
                Screen.Click(toolBar, Screen.Get<SWF.ToolBarButton>(detail, "toolBarButtonPriview"));
                // The preview writes its report to a file, and the test reads that file through
                // the browse process the detail pane holds.
                string report = File.ReadAllText(Screen.Get<SYMETRO.Processes.BrowseCTFLog>(detail, "browseProcess").ReportFile);
                Assert.Contains("Destination: 823 2106 Dale School", report);
                Assert.Contains("From: 1 River Lane, Anytown AN1 2BC", report);
                Assert.Contains("<td>Brown, Sam</td><td>C123456789012</td><td>" + new DateTime(2015, 3, 4).ToShortDateString() + "</td><td>F</td><td>Yes</td>", report);
                // Without a column click, Brown is listed before Jones.
                Assert.True(report.IndexOf("Brown, Sam") < report.IndexOf("Jones, Sam"));

                // Clicking column 4, the birth date, reorders the list. Jones (2014) now comes
                // before Brown (2015), which is ascending date order.
                Screen.Call(Screen.Get<SWF.ListView>(detail, "ListViewExportLog"), "OnColumnClick", new SWF.ColumnClickEventArgs(4));
                Screen.Click(toolBar, Screen.Get<SWF.ToolBarButton>(detail, "toolBarButtonPriview"));
                report = File.ReadAllText(Screen.Get<SYMETRO.Processes.BrowseCTFLog>(detail, "browseProcess").ReportFile);
                Assert.True(report.IndexOf("Jones, Sam") < report.IndexOf("Brown, Sam"));
            });
        }

        [Fact]
        public void ClosingTheDetailBringsAFreshOneAndClosingTheBrowserClosesTheScreen()
        {
            Ui.Run(delegate
            {
                twoFiles();
                CTFExportLogBrowserDetail screen = open();
                CTFLogBrowser browser = search(screen, 5);
                CTFExportLogDetail detail = Screen.Get<CTFExportLogDetail>(screen, "exportBasic");
                // Closing the detail pane swaps in a new, empty detail control. Selecting the
                // second file then fills it with Dale School's two pupils.
                Screen.Click(Screen.Get<SWF.ToolBar>(detail, "toolBarRight"), detail.toolBarButtonClose);
                Assert.NotSame(detail, Screen.Get<CTFExportLogDetail>(screen, "exportBasic"));
                Assert.Empty(pupils(screen));
                Screen.Get<SWF.ListView>(browser, "listViewBrowser").Items[1].Selected = true;
                Assert.Equal(2, pupils(screen).Length);

                SWF.Form window = screen.FindForm();
                // Closing the browser hides the whole window, not just the browser pane.
                Screen.Click(Screen.Get<SWF.ToolBar>(browser, "toolBarRight"), browser.toolBarButtonClose);
                Assert.False(window.Visible);
            });
        }
    }
}
