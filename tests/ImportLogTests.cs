/*
 * Tests the Import History Log screen from start to end. importTwice builds two CTF files in one
 * store, then imports both through the Import CTF screen into a second fresh store, so that store
 * holds two log records, the first backdated to FirstDay. Each test then opens the log screen,
 * either from the main menu or directly. It searches a date range and checks either the list rows,
 * read through rows, or the HTML report, read through report. The range searches use FirstDay as
 * their start date, and the reports depend on the BROWSER variable set in the constructor.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

using SYMETRO.Data;
using SYMETRO.Entities;
using SYMETRO.Processes;
using SYMETRO.UserInterfaces;
using SWF = System.Windows.Forms;

namespace SYMETRO.Tests
{
    public class ImportLogTests
    {
        /// <summary>
        /// The day of the first import; it is logged at 23:30.
        /// </summary>
        private static readonly DateTime FirstDay = DateTime.Today.AddDays(-3);

        /// <summary>
        /// xUnit creates a new instance for every test, so this runs before each one; the variable
        /// is process-wide and stays set afterwards.
        /// </summary>
        public ImportLogTests()
        {
            // The desktop's opener hands reports to this command instead of a browser.
            Environment.SetEnvironmentVariable("BROWSER", "true");
        }

        /// <summary>
        /// The pupil's values are given by column position, so the call depends on the Pupil
        /// table's column order. The contact's PersonID is read back from the added row, which
        /// links the contact to that pupil.
        /// </summary>
        private static DataRow pupil(string upn, string surname, string gender, string contact)
        {
            DataRow row = Database.Table("Pupil").Rows.Add(null, upn, null, null, surname, "Sam", new DateTime(2015, 3, 4), gender);
            DataRow parent = Database.Table("Contact").NewRow();
            parent["PersonID"] = row["PersonID"];
            parent["Forename"] = contact;
            parent["Surname"] = surname;
            parent["Relationship"] = "Parent";
            parent["Town"] = "Hilltown";
            parent["PhoneNo"] = "0123";
            Database.Table("Contact").Rows.Add(parent);
            return row;
        }

        /// <summary>
        /// Imports two files that school 823 1111 sent through the Import CTF screen into a fresh
        /// store: Smith with his contact Mary, logged three days ago; then Jones with his contact
        /// Tom and Brown, who has no gender and is not imported, today.
        /// </summary>
        private static void importTwice()
        {
            // This first fresh store only sends: its pupils exist just long enough for the two
            // documents to be built from them.
            TestDatabase.Fresh();
            CTFHeader header = new CTFHeader
            {
                CTFversion = "18.0",
                DocumentQualifier = "full",
                SupplierID = "Tests",
                SourceLEA = "823",
                SourceEstab = "1111",
                SourceSchoolName = "Hill Primary",
                AcademicYear = "2026",
                DestLEA = "823",
                DestEstab = "2104"
            };
            DataRow[][] files = { new[] { pupil("A123456789010", "Smith", "M", "Mary") },
                new[] { pupil("A123456789011", "Jones", "M", "Tom"), pupil("A123456789012", "Brown", "", "Ann") } };
            // The documents are kept as XML text, so they no longer depend on the sending store
            // once Fresh is called again.
            string[] documents = files.Select(pupils => CTFLayout.CreateDocument(header, pupils, CTFLayout.Areas, true).OuterXml).ToArray();
            // The second Fresh gives the receiving store. The folder it returns is set as the
            // import folder, which the import screen needs configured.
            string folder = TestDatabase.Fresh();
            TestDatabase.Set("CTFSettings", "ImportFolder", folder);
            for (int i = 0; i < documents.Length; i++)
            {
                // The name joins the sending LA and school, the type, the receiving LA and school,
                // and a sequence number; i = 0 gives 8231111_CTF_8232104_001.xml.
                string path = Path.Combine(folder, "8231111_CTF_8232104_00" + (i + 1) + ".xml");
                File.WriteAllText(path, documents[i]);
                // Each file gets its own GEN screen. Admission index 2 places new pupils On-Roll.
                CTFImportDetail screen = new CTFImportDetail("GEN", "Full CTF import");
                Ui.Show(screen);
                Screen.Get<SWF.ComboBox>(screen, "comboBoxAdmissionType").SelectedIndex = 2;
                Screen.Get<SWF.TextBox>(screen, "textBoxFileLocation").Text = path;
                // The two Answer objects live only around the click and answer the message boxes
                // the import raises with OK or Yes.
                using (new Answer("OK"))
                using (new Answer("Yes"))
                {
                    Screen.Call(screen, "buttonProceedForMatch_Click", null, EventArgs.Empty);
                }
                // The backdating happens before the second import writes its own record, so the
                // second record keeps today's date.
                if (i == 0)
                {
                    TestDatabase.Set("CTFImportLog", "EventDate", FirstDay.AddHours(23.5));
                }
            }
        }

        /// <summary>
        /// Opens the log screen without the main menu, under the title the menu gives it.
        /// </summary>
        private static CTFImportLogBrowser open()
        {
            CTFImportLogBrowser screen = new CTFImportLogBrowser("Import History Log");
            Ui.Show(screen);
            return screen;
        }

        /// <summary>
        /// A ToolBarButton has no PerformClick of its own, because its clicks are delivered by its
        /// ToolBar; the owning tool bar is therefore passed along with the button.
        /// </summary>
        private static void click(CTFImportLogBrowser screen, string button)
        {
            Screen.Click(Screen.Get<SWF.ToolBar>(screen, "toolBarLeft"), Screen.Get<SWF.ToolBarButton>(screen, button));
        }

        /// <summary>
        /// A ListView item's first sub-item is the item itself, so each array starts with the item
        /// text, which is the date column here.
        /// </summary>
        private static string[][] rows(CTFImportLogBrowser screen)
        {
            return Screen.Get<SWF.ListView>(screen, "listViewBrowser").Items.Cast<SWF.ListViewItem>()
                .Select(item => item.SubItems.Cast<SWF.ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray()).ToArray();
        }

        /// <summary>
        /// With BROWSER set to true, opening a report shows nothing, so the test reads the HTML
        /// from the file the hosted process names.
        /// </summary>
        private static string report(CTFImportLogBrowser screen)
        {
            return File.ReadAllText(Screen.Get<SYMETRO.Processes.CTFImportLog>(screen, "hostedProcess").ReportFile);
        }

        [Fact]
        public void TheMenuOpensTheLogAndASearchListsTheImportsOfTheRange()
        {
            Ui.Run(delegate
            {
                importTwice();
                Program main = new Program();
                main.Show();
                // The entry sits in the first menu of the strip. The ampersand in its text marks
                // the access key, so the match must include it.
                SWF.ToolStripMenuItem menu = (SWF.ToolStripMenuItem)main.MainMenuStrip.Items[0];
                menu.DropDownItems.Cast<SWF.ToolStripItem>().Single(item => item.Text == "Import History &Log").PerformClick();
                // The click opens the log as a form owned by the main window, with the browser
                // control as its first child.
                AbstractComponentWindow window = main.OwnedForms.OfType<AbstractComponentWindow>().Single();
                CTFImportLogBrowser screen = (CTFImportLogBrowser)window.Controls[0];
                Assert.Equal("Import History Log", window.Text);
                // Printing stays off until a search has filled the list.
                Assert.False(Screen.Get<SWF.ToolBarButton>(screen, "toolBarButtonPrintLog").Enabled);

                // With the start date left as it is, the search lists only today's import, the
                // second file, with 2 and 1 in its last two cells.
                click(screen, "toolBarButtonSearch");
                Assert.Equal(new[] { DateTime.Today.ToShortDateString(), "Hill Primary", "8231111", "8231111_CTF_8232104_002.xml", "2", "1" },
                    rows(screen).Single());
                Assert.True(Screen.Get<SWF.ToolBarButton>(screen, "toolBarButtonPrintLog").Enabled);

                SWF.TextBox start = Screen.Get<SWF.TextBox>(screen, "textBoxStartDate");
                start.Text = FirstDay.ToShortDateString();
                // A key other than Enter, here 'x', does not search, so the single row stays.
                // Enter then searches from FirstDay and lists both imports, oldest first, with
                // dates shown without their time.
                Screen.Call(screen, "CTFLogBrowser_KeyPress", start, new SWF.KeyPressEventArgs('x'));
                Assert.Single(rows(screen));
                Screen.Call(screen, "CTFLogBrowser_KeyPress", start, new SWF.KeyPressEventArgs('\r'));
                Assert.Equal(new[] { FirstDay.ToShortDateString() + " 8231111_CTF_8232104_001.xml 1 1", DateTime.Today.ToShortDateString() + " 8231111_CTF_8232104_002.xml 2 1" },
                    rows(screen).Select(row => string.Join(" ", row[0], row[3], row[4], row[5])));
            });
        }

        [Fact]
        public void AnInvalidRangeIsRefusedAndLeavesNoRows()
        {
            Ui.Run(delegate
            {
                importTwice();
                CTFImportLogBrowser screen = open();
                SWF.TextBox start = Screen.Get<SWF.TextBox>(screen, "textBoxStartDate");
                // Both text that is no date and a date in 1899 are refused. Before each one, a
                // valid search fills two rows, so the empty list afterwards shows that the refused
                // search cleared it. The status is emptied just before, so the message can only
                // come from this search.
                foreach (string text in new[] { "not a date", new DateTime(1899, 12, 31).ToShortDateString() })
                {
                    start.Text = FirstDay.ToShortDateString();
                    click(screen, "toolBarButtonSearch");
                    Assert.Equal(2, rows(screen).Length);
                    start.Text = text;
                    Cache.StatusMessage("");
                    click(screen, "toolBarButtonSearch");
                    Assert.Equal("Date range is not valid.", Cache.LastStatusMessage);
                    Assert.Empty(rows(screen));
                }
            });
        }

        [Fact]
        public void PreviewOpensTheLogReportOfTheRange()
        {
            Ui.Run(delegate
            {
                importTwice();
                CTFImportLogBrowser screen = open();
                // Starting the range on FirstDay takes in both records, so the report covers both
                // files.
                Screen.Get<SWF.TextBox>(screen, "textBoxStartDate").Text = FirstDay.ToShortDateString();
                click(screen, "toolBarButtonSearch");
                click(screen, "toolBarButtonPrintLog");
                string html = report(screen);
                // The report carries a school name that neither file sent, the sensitivity note
                // and one row per file ending in its counts. Only the second file, which refused
                // one pupil, gets a list of pupils not imported.
                foreach (string text in new[] { "CTF Import History Log", "Riverside Primary School", "This report contains sensitive information.",
                    "<td>Hill Primary</td><td>8231111</td><td>8231111_CTF_8232104_001.xml</td><td>1</td><td>1</td><td>1</td>",
                    "<td>8231111_CTF_8232104_002.xml</td><td>2</td><td>1</td><td>1</td>", "Pupils not imported from 8231111_CTF_8232104_002.xml",
                    "<td>A123456789012</td><td>Brown</td>" })
                {
                    Assert.Contains(text, html);
                }
                // Splitting on the heading and skipping the first piece leaves one piece per
                // occurrence: text holding the heading once splits into two pieces, so one
                // remains.
                Assert.Single(html.Split(new[] { "Pupils not imported" }, StringSplitOptions.None).Skip(1));
            });
        }

        [Fact]
        public void TheContactsReportShowsTheContactsTheSelectedImportAdded()
        {
            Ui.Run(delegate
            {
                importTwice();
                CTFImportLogBrowser screen = open();
                Screen.Get<SWF.TextBox>(screen, "textBoxStartDate").Text = FirstDay.ToShortDateString();
                click(screen, "toolBarButtonSearch");
                SWF.ToolBarButton contacts = Screen.Get<SWF.ToolBarButton>(screen, "toolBarButtonContactReport");
                // The contacts report needs a selected row. Index 0 is the older import, because
                // the list runs oldest first.
                Assert.False(contacts.Enabled);
                SWF.ListView list = Screen.Get<SWF.ListView>(screen, "listViewBrowser");
                list.Items[0].Selected = true;
                Assert.True(contacts.Enabled);
                click(screen, "toolBarButtonContactReport");
                string html = report(screen);
                Assert.Contains("Contacts added by the import of 8231111_CTF_8232104_001.xml from Hill Primary (8231111)", html);
                Assert.Contains("<td>Sam Smith</td><td>Mary Smith</td><td>Parent</td><td>Hilltown</td><td>0123</td>", html);
                // That contact was added only by the second import, so its absence shows the
                // report keeps to the selected one.
                Assert.DoesNotContain("Tom", html);
                list.Items[0].Selected = false;
                Assert.False(contacts.Enabled);
            });
        }
    }
}
