/*
 * Exercises the CTF export screen and the export process end to end against a fresh test database.
 * The tests cover opening from the menu, refreshing the pupil grid, data-area ticks,
 * per-destination file writing, exception logging, Northern Ireland DENI numbers and the stops for
 * duplicate meal entries or a missing folder. configured points the export at a folder beside the
 * database; open builds and shows the screen for a CTF type; grid and listed read the bound pupil
 * rows; click presses a button and pumps messages; export presses Run Export while Answer scopes
 * reply to the dialogs the run raises. Most tests call TestDatabase.Fresh, then configured, then
 * add pupils before opening the screen.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

using SYMETRO.Data;
using SYMETRO.Entities;
using SYMETRO.UserInterfaces;
using SWF = System.Windows.Forms;

namespace SYMETRO.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Sets an export folder beside the database; the folder.
        /// </summary>
        private static string configured()
        {
            // An "out" folder next to the database file serves as the export folder. Without this
            // setting, the screen opens disabled, as the first test shows.
            string folder = Path.Combine(Path.GetDirectoryName(Database.FileName), "out");
            Directory.CreateDirectory(folder);
            TestDatabase.Set("CTFSettings", "ExportFolder", folder);
            return folder;
        }

        private static CTFExport open(string type)
        {
            // The same type code is passed for both constructor arguments.
            CTFExport screen = new CTFExport(type, type);
            Ui.Show(screen);
            return screen;
        }

        private static SWF.DataGridView grid(CTFExport screen)
        {
            // Grid2 wraps the DataGridView as its first child control, and the test reads the
            // wrapped grid directly.
            return (SWF.DataGridView)Screen.Get<Grid2>(screen, "gridEditStudents").Controls[0];
        }

        private static string[] listed(CTFExport screen, string column)
        {
            // Values come from each row's bound DataRowView rather than the cell text.
            // Convert.ToString turns null and DBNull into empty strings.
            return grid(screen).Rows.Cast<SWF.DataGridViewRow>().Select(row => Convert.ToString(((DataRowView)row.DataBoundItem)[column])).ToArray();
        }

        private static void click(CTFExport screen, string button)
        {
            Screen.Get<SWF.Button>(screen, button).PerformClick();
            // DoEvents lets messages posted by the click run before the caller asserts.
            SWF.Application.DoEvents();
        }

        /// <summary>
        /// Types a value into a cell of the student grid as a user does.
        /// </summary>
        /// <summary>
        /// Exports with Yes to the address question; the text of the files box.
        /// </summary>
        private static string export(CTFExport screen)
        {
            // Two Answer scopes are held across the click: Yes for the question asked first, and
            // OK for the box that then lists the files. Its text joins the file names with
            // newlines, as ExportWritesAFilePerDestination shows.
            using (new Answer("Yes"))
            using (Answer files = new Answer("OK"))
            {
                click(screen, "buttonRunExport");
                return files.Text;
            }
        }

        [Fact]
        public void TheMenuOpensTheScreenAfterTheTypeMenuAndSaysWhenNoFolderIsSet()
        {
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                Pupils.Add("A123456789012", "Smith", "OnRoll");
                Program main = new Program();
                main.Show();
                SWF.ToolStripMenuItem menu = Screen.Get<SWF.ToolStripMenuItem>(main, "menuCTF");
                // The selection dialog opened by the menu gets its list cleared and item 2
                // selected, so only one type is chosen. The screen caption below shows it is the
                // CME Joiners Return.
                using (new Answer("Select", delegate (SWF.Form form)
                {
                    if (form is CTFSelectMenu)
                    {
                        Screen.Get<SWF.ListView>(form, "listViewSelects").SelectedItems.Clear();
                        Screen.Get<SWF.ListView>(form, "listViewSelects").Items[2].Selected = true;
                    }
                }))
                using (Answer box = new Answer("OK"))
                {
                    menu.DropDownItems.Cast<SWF.ToolStripItem>().First(item => item.Text == "&Export CTF").PerformClick();
                    // With no export folder set, an OK box explains the missing defaults while the
                    // screen still opens.
                    Assert.Contains("Defaults for CTF are not configured, please setup the default folder for CTF Export", box.Text);
                }
                CTFExport screen = Ui.openForms().OfType<AbstractComponentWindow>().Single().Controls.OfType<CTFExport>().Single();
                Assert.Equal("Export CTF (CME Joiners Return)", screen.Text);
                // The unconfigured screen hides its data settings and disables its client panel.
                Assert.False(Screen.Get<SWF.GroupBox>(screen, "groupBoxDataSettings").Visible);
                Assert.False(Screen.Get<SWF.Panel>(screen, "pnlClient").Enabled);
                Assert.Equal("CTF Configuration defaults are not setup", Cache.LastStatusMessage);

                configured();
                screen = open("GEN");
                Assert.True(Screen.Get<SWF.Panel>(screen, "pnlClient").Enabled);
                Assert.Equal(new[] { "Smith" }, listed(screen, "Preferred Surname"));
                Assert.Equal("Current", Screen.Get<SWF.ComboBox>(screen, "comboBoxEnrolStatus").Text);
                Assert.True(Screen.Get<SWF.CheckBox>(screen, "checkBoxTaskTests").Visible);
                // The ULN column is hidden for a GEN export and shown for RULN, as the two opens
                // show.
                Assert.False(grid(screen).Columns.Cast<SWF.DataGridViewColumn>().Single(column => column.DataPropertyName == "ULN").Visible);
                screen = open("RULN");
                Assert.True(grid(screen).Columns.Cast<SWF.DataGridViewColumn>().Single(column => column.DataPropertyName == "ULN").Visible);
            });
        }

        [Fact]
        public void ExportWritesAFilePerDestinationAndLogsThePupilsItCannotExport()
        {
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                string folder = configured();
                DataRow smith = Pupils.Add("A123456789012", "Smith", "OnRoll");
                Pupils.GoesTo(smith, "823", "2105", "Hill School");
                // Jones goes to the code "abroad" with no estab and no school name. The file is
                // named with the upper-case code ABROAD, and the log takes the destination name
                // from the CTFDestination row added below.
                Pupils.GoesTo(Pupils.Add("B123456789012", "Jones", "OnRoll"), "abroad", "", null);
                // Brown's UPN "BAD" is malformed, and Green below gets no destination at all.
                // These are the two pupils the exception log reports.
                Pupils.GoesTo(Pupils.Add("BAD", "Brown", "OnRoll"), "823", "", null);
                Pupils.Add("C123456789012", "Green", "OnRoll");
                Database.Table("CTFDestination").Rows.Add("ABROAD", "Moved abroad");
                Database.Commit();
                CTFExport screen = open("GEN");
                string files = export(screen);

                // The OK box lists the written files one per line.
                Assert.Contains("8232104_CTF_8232105_001.xml\n8232104_CTF_ABROAD_001.xml", files);
                Assert.Equal(new[] { "8232104_CTF_8232105_001.xml", "8232104_CTF_ABROAD_001.xml" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
                // Only Smith goes into the Hill School file.
                Assert.Equal("A123456789012", XDocument.Load(Path.Combine(folder, "8232104_CTF_8232105_001.xml")).Descendants("Pupil").Single().Element("UPN").Value);
                SWF.ListView log = Screen.Get<MaintainedListView>(screen, "maintainedListViewExceptionLog").listViewMaintained;
                // Column 5 of the exception log holds the reason each pupil was left out.
                Assert.Equal(new[] { "No destination given", "UPN is not valid" }, log.Items.Cast<SWF.ListViewItem>().Select(item => item.SubItems[5].Text));
                // Of the 4 pupils processed, 2 are exported and 2 are invalid.
                Assert.Equal("2", Screen.Get<SWF.TextBox>(screen, "textBoxExportStudents").Text);
                Assert.Equal("4", Screen.Get<SWF.TextBox>(screen, "textBoxProcessedStudents").Text);
                Assert.Equal("2", Screen.Get<SWF.TextBox>(screen, "textBoxInvalidStudents").Text);
                // After a run, the Run Export button stays disabled.
                Assert.False(Screen.Get<SWF.Button>(screen, "buttonRunExport").Enabled);
                Assert.Equal("Export Complete", Cache.LastStatusMessage);
                // Reloading shows what the export committed: one log row per file, and one log
                // pupil row for each exported pupil.
                TestDatabase.Reload();
                Assert.Equal(new object[] { "Hill School", "Moved abroad" }, Database.Table("CTFExportLog").Rows.Cast<DataRow>().Select(row => row["Destination"]));
                Assert.Equal(2, Database.Table("CTFExportLogPupil").Rows.Count);
            });
        }

        [Fact]
        public void TheFilesDialogListsTheExportedFilesUnderItsCaptionAndClosesWithOK()
        {
            Ui.Run(delegate
            {
                string[] names = { "8232104_CTF_8232105_001.xml", "8232104_CTF_ABROAD_001.xml" };
                CTFExportFilesDialog dialog = new CTFExportFilesDialog();
                // Display fills the list from the names before the dialog is shown.
                dialog.Display(new System.Collections.ArrayList(names));
                SWF.ListView files = Screen.Get<SWF.ListView>(dialog, "ListViewExportFiles");
                using (new Answer("OK"))
                {
                    Assert.Equal(SWF.DialogResult.OK, dialog.ShowDialog());
                }
                // The caption sits on the list's parent control, not on the list itself.
                Assert.Equal("Export complete.  CTF file(s) created:", files.Parent.Text);
                Assert.Equal(names, files.Items.Cast<SWF.ListViewItem>().Select(item => item.Text));
            });
        }

        [Fact]
        public void RefreshRefusesADateOutsideTheYearAndListsThePupilsOfTheChosenView()
        {
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                configured();
                Pupils.Add("A123456789012", "Smith", "OnRoll");
                CTFExport screen = open("GEN");
                // Jones (Left) and Young (PreAdmission) are added after the screen has opened, so
                // only a refresh can list them.
                Pupils.Add("B123456789012", "Jones", "Left");
                Pupils.Add("C123456789012", "Young", "PreAdmission");
                SWF.TextBox date = Screen.Get<SWF.TextBox>(screen, "textBoxEffectivDate");
                date.Text = DateTime.Today.AddYears(-1).ToShortDateString();
                // Clearing the status first proves the refused refresh sets no message of its own.
                Cache.StatusMessage("");
                click(screen, "buttonGetStudents");
                Assert.Equal(new[] { "Smith" }, listed(screen, "Preferred Surname"));
                Assert.Equal("", Cache.LastStatusMessage);
                // A date a year back is refused: the box is coloured invalid and the grid keeps
                // only Smith from when the screen opened.
                Assert.Equal(UserInterfaceConfiguration.InvalidColour, date.BackColor);

                date.Text = DateTime.Today.ToShortDateString();
                click(screen, "buttonGetStudents");
                // With today's date, the default Current view lists Smith and Jones but not the
                // pre-admission pupil Young.
                Assert.Equal(new[] { "Smith", "Jones" }, listed(screen, "Preferred Surname"));
                Assert.Equal("2 matches found", Cache.LastStatusMessage);
                // Enrolment status index 1 narrows the list to Jones alone. The message uses the
                // singular for one match.
                Screen.Get<SWF.ComboBox>(screen, "comboBoxEnrolStatus").SelectedIndex = 1;
                click(screen, "buttonGetStudents");
                Assert.Equal(new[] { "Jones" }, listed(screen, "Preferred Surname"));
                Assert.Equal("1 match found", Cache.LastStatusMessage);
            });
        }

        [Fact]
        public void UntickingADataAreaShowsTheDataDescriptorAndAssessmentsRuleKS1()
        {
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                configured();
                CTFExport screen = open("GEN");
                SWF.TextBox descriptor = Screen.Get<SWF.TextBox>(screen, "textBoxDataDescriptor");
                SWF.CheckBox contacts = Screen.Get<SWF.CheckBox>(screen, "checkBoxContacts");
                Assert.False(descriptor.Visible);
                // Unticking any data area shows the data descriptor box and clears the matching
                // setting in the hosted process.
                contacts.Checked = false;
                Assert.True(descriptor.Visible);
                Assert.False(Screen.Get<SYMETRO.Processes.CTFExport>(screen, "hostedProcess").Setup.ContactSelectedAttribute.Value);
                contacts.Checked = true;
                Assert.False(descriptor.Visible);

                SWF.CheckBox ks1 = Screen.Get<SWF.CheckBox>(screen, "checkBoxTaskTests");
                ks1.Checked = true;
                // With stage assessments unticked, KS1 tests are disabled and their setting
                // cleared, even though KS1 was ticked just before.
                Screen.Get<SWF.CheckBox>(screen, "checkBoxStageAssessments").Checked = false;
                Assert.False(ks1.Enabled);
                Assert.False(Screen.Get<SYMETRO.Processes.CTFExport>(screen, "hostedProcess").Setup.KS1TestsSelectedAttribute.Value);
            });
        }

        [Fact]
        public void TheExceptionLogIsSavedWithTheSecurityMessageAndPrinted()
        {
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                string folder = configured();
                // The long surname forces the wrap checked below. With no destination, the pupil
                // lands in the exception log.
                Pupils.Add("A123456789012", "Montgomery-Fotheringham", "OnRoll");
                CTFExport screen = open("GEN");
                export(screen);
                MaintainedListView log = Screen.Get<MaintainedListView>(screen, "maintainedListViewExceptionLog");
                string file = Path.Combine(folder, "log.txt");
                // The file name is set on the screen's own save dialog, so the Save answer only
                // has to confirm it.
                Screen.Get<SWF.SaveFileDialog>(screen, "saveFileDialogCTFExport").FileName = file;
                using (new Answer("Save"))
                {
                    // The button named Add saves the log to a text file.
                    Screen.Click(log.toolBarVertical, log.toolBarButtonAdd);
                }
                string[] lines = File.ReadAllLines(file);
                Assert.Equal("-- CTF Export Exception Log -- ", lines[0]);
                Assert.Equal("This report contains sensitive information.", lines[1]);
                Assert.StartsWith("No.   UPN               Name                        Gender", lines[4]);
                // The name is wider than its column and wraps whole onto the next line.
                Assert.Equal("  1   A123456789012     Montgomery-Fotheringham,    F        03/04/2015   No destination given", lines[6]);
                Assert.Equal("                        Sam", lines[7]);

                string printed = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
                int before = Directory.Exists(printed) ? Directory.GetFiles(printed).Length : 0;
                // The button named Edit prints the log. Afterwards the test waits up to 100 checks
                // of 200 ms (20 s) for a new file in the Personal folder's PDF subfolder.
                Screen.Click(log.toolBarVertical, log.toolBarButtonEdit);
                for (int wait = 0; wait < 100 && (!Directory.Exists(printed) || Directory.GetFiles(printed).Length == before); wait++)
                {
                    System.Threading.Thread.Sleep(200);
                }
                Assert.True(Directory.GetFiles(printed).Length > before);
            });
        }

        [Fact]
        public void NotReqdCellsToggleAndKeepThePupilOutOfTheCMEReturn()
        {
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                string folder = configured();
                Pupils.GoesTo(Pupils.Add("A123456789012", "Smith", "Left"), "823", "2105", "Hill School");
                Pupils.Add("B123456789012", "Jones", "Left");
                Pupils.Add("C123456789012", "Green", "OnRoll");
                // A CMEL screen lists only pupils with Left status, so Green is not shown.
                CTFExport screen = open("CMEL");
                Assert.Equal(new[] { "Smith", "Jones" }, listed(screen, "Preferred Surname"));
                SWF.DataGridView students = grid(screen);
                int column = students.Columns.Cast<SWF.DataGridViewColumn>().First(c => c.DataPropertyName == "CML Not Reqd").Index;
                // Each mouse down lands 5 pixels inside the Not Reqd cell and toggles it. Row 0 is
                // clicked twice and ends unticked; row 1 is clicked once and ends ticked.
                foreach (int row in new[] { 0, 1, 0 })
                {
                    System.Drawing.Rectangle cell = students.GetCellDisplayRectangle(column, row, false);
                    Screen.Call(students, "OnMouseDown", new SWF.MouseEventArgs(SWF.MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0));
                }
                Assert.Equal(new[] { "0", "1" }, listed(screen, "CML Not Reqd"));
                // The CME file's name carries LLLL where a destination file would carry an estab.
                // It holds only Smith, since Jones is marked Not Reqd.
                Assert.Contains("8232104_CTF_823LLLL_001.xml", export(screen));
                XElement pupil = XDocument.Load(Path.Combine(folder, "8232104_CTF_823LLLL_001.xml")).Descendants("Pupil").Single();
                Assert.Equal("Hill School", pupil.Element("CME").Element("Destination").Value);
                // A pupil marked Not Reqd is left out without being counted as invalid.
                Assert.Equal("0", Screen.Get<SWF.TextBox>(screen, "textBoxInvalidStudents").Text);
                click(screen, "buttonGetStudents");
                // After the export, a refresh finds no pupils, because Smith was exported and
                // Jones is marked Not Reqd.
                Assert.Equal("No matches found", Cache.LastStatusMessage);
            });
        }

        [Fact]
        public void EachClickOnANotReqdCellTogglesIt()
        {
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                configured();
                // For the CMEJ view, Smith is given today as admission date before the screen
                // opens.
                Pupils.Add("A123456789012", "Smith", "OnRoll")["AdmissionDate"] = DateTime.Today;
                Database.Commit();
                CTFExport screen = open("CMEJ");
                SWF.DataGridView students = grid(screen);
                // The cell rectangle is taken once, since toggling does not move the grid.
                System.Drawing.Rectangle cell = students.GetCellDisplayRectangle(students.Columns.Cast<SWF.DataGridViewColumn>().First(c => c.DataPropertyName == "CMJ Not Reqd").Index, 0, false);
                foreach (string ticked in new[] { "1", "0", "1" })
                {
                    Screen.Call(students, "OnMouseDown", new SWF.MouseEventArgs(SWF.MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0));
                    Assert.Equal(new[] { ticked }, listed(screen, "CMJ Not Reqd"));
                }
            });
        }

        [Fact]
        public void AnNIExportCarriesTheDENINumbersTheDestinationSchoolChecks()
        {
            Ui.Run(delegate
            {
                // The first School row is rewritten as a Northern Ireland school with the given
                // codes and committed; the delegate is called only after Fresh.
                Action<string, string, string, string> school = delegate (string lea, string estab, string phase, string governance)
                {
                    DataRow row = Database.Table("School").Rows[0];
                    row["Region"] = "NI";
                    row["LEA"] = lea;
                    row["Estab"] = estab;
                    row["Phase"] = phase;
                    row["Governance"] = governance;
                    Database.Commit();
                };
                TestDatabase.Fresh();
                string folder = configured();
                school("5", "5555", "1", "2");
                Pupils.GoesTo(Pupils.Add("A123456789012", "Smith", "OnRoll"), "004", "2104", "Lough School");
                // The next school's DENI number is set explicitly.
                TestDatabase.Set("NextSchool", "DENInumber", "4132104");
                export(open("GEN"));
                string file = Directory.GetFiles(folder).Single();
                Assert.Equal("0515555_CTF_0412104_001.xml", Path.GetFileName(file));
                // The file carries two DENI numbers, in this order: the source school's, then the
                // next school's value set above.
                Assert.Equal(new[] { "5125555", "4132104" }, XDocument.Load(file).Descendants("DENInumber").Select(deni => deni.Value));

                TestDatabase.Fresh();
                // A fresh database is set up as the destination school the export named, and then
                // imports the file that was just written.
                school("4", "2104", "1", "3");
                TestDatabase.Set("CTFSettings", "ImportFolder", folder);
                CTFImportDetail import = new CTFImportDetail("GEN", "Full CTF import");
                Ui.Show(import);
                // Index 2 of the admission types is chosen before matching starts.
                Screen.Get<SWF.ComboBox>(import, "comboBoxAdmissionType").SelectedIndex = 2;
                Screen.Get<SWF.TextBox>(import, "textBoxFileLocation").Text = file;
                using (new Answer("OK"))
                using (new Answer("Yes"))
                {
                    // The match step is invoked directly. OK and Yes answer the dialogs it raises.
                    Screen.Call(import, "buttonProceedForMatch_Click", null, EventArgs.Empty);
                }
                Assert.Equal("Import complete", Cache.LastStatusMessage);
                Assert.Equal("Smith", Database.Table("Pupil").Rows[0]["Surname"]);
            });
        }

        [Fact]
        public void FilesHoldTheTickedDataAreasAsTheRegionAllowsAndAreNumberedPerDestination()
        {
            // This test runs without Ui.Run and drives the export process directly, with no
            // screen.
            TestDatabase.Fresh();
            string folder = configured();
            DataRow pupil = Pupils.Add("A123456789012", "Smith", "OnRoll");
            pupil["UCI"] = "U1";
            pupil["SpeakWelsh"] = "Y";
            Pupils.GoesTo(pupil, "823", "2105", "Hill School");
            // The contact row and the two stage assessments give the contacts and stages areas
            // something to export.
            Database.Table("Contact").Rows.Add(null, pupil["PersonID"], "1", "Mrs", "Smith");
            Database.Table("StageAssessment").Rows.Add(pupil["PersonID"], "KS1");
            Database.Table("StageAssessment").Rows.Add(pupil["PersonID"], "KS2");
            Database.Commit();
            Func<string, string, Action<SYMETRO.Processes.CTFExport>, XElement> export = delegate (string region, string type, Action<SYMETRO.Processes.CTFExport> choose)
            {
                SYMETRO.Processes.CTFExport process = new SYMETRO.Processes.CTFExport();
                process.Populate();
                // Export.ExportedAttribute is set to true before GetStudents, and choose then
                // changes the setup before the file is written.
                process.Export.ExportedAttribute.Value = true;
                process.GetStudents();
                choose(process);
                // CreateXMLforSYMETRO returns null when it succeeds; each run writes exactly one
                // file here, named in ExportedFiles.
                Assert.Null(process.CreateXMLforSYMETRO(region, type));
                return XDocument.Load(Path.Combine(folder, process.ExportedFiles.Single())).Root;
            };
            Func<XElement, string[]> stages = file => file.Descendants("Stage").Select(stage => stage.Value).ToArray();

            XElement england = export("ENG", "GEN", process => { });
            Assert.Equal("full", england.Element("Header").Element("DocumentQualifier").Value);
            Assert.Equal("2105", england.Element("Header").Element("DestSchool").Element("Estab").Value);
            // By default an English export leaves out the contacts' absence: contacts are present,
            // only KS2 is exported, and no UCI or NAW element appears.
            Assert.Equal(new[] { "KS2" }, stages(england));
            Assert.NotNull(england.Descendants("Contacts").SingleOrDefault());
            Assert.Empty(england.Descendants("UCI").Concat(england.Descendants("NAW")));

            // Turning contacts off, turning KS1 on and giving a descriptor marks the document
            // partial. It carries both stages and no contacts.
            XElement partial = export("ENG", "GEN", process =>
            {
                process.Setup.ContactSelectedAttribute.Value = false;
                process.Setup.KS1TestsSelectedAttribute.Value = true;
                process.Setup.DataDescriptorAttribute.Value = "Assessments only";
            });
            Assert.Equal("partial", partial.Element("Header").Element("DocumentQualifier").Value);
            Assert.Equal("Assessments only", partial.Element("Header").Element("DataDescriptor").Value);
            Assert.Equal(new[] { "KS1", "KS2" }, stages(partial));
            Assert.Empty(partial.Descendants("Contacts"));

            // A Northern Ireland export carries both stages and the UCI, and a Welsh export
            // carries SpeakWelsh.
            XElement ni = export("NI", "GEN", process => { });
            Assert.Equal(new[] { "KS1", "KS2" }, stages(ni));
            Assert.Equal("U1", ni.Descendants("UCI").Single().Value);
            Assert.Equal("Y", export("WALES", "GEN", process => { }).Descendants("SpeakWelsh").Single().Value);
            // Repeated exports to the same destination are numbered 001, 002 and 003. The prefix
            // filter leaves out files named under any other prefix.
            Assert.Equal(new[] { "8232104_CTF_8232105_001.xml", "8232104_CTF_8232105_002.xml", "8232104_CTF_8232105_003.xml" },
                Directory.GetFiles(folder).Select(Path.GetFileName).Where(name => name.StartsWith("8232104")).OrderBy(name => name));

            // A RULN export uses LLLL as the estab, has no contacts, and puts ULN in place of CTF
            // in the file name.
            XElement request = export("ENG", "RULN", process => { });
            Assert.Equal("LLLL", request.Element("Header").Element("DestSchool").Element("Estab").Value);
            Assert.Empty(request.Descendants("Contacts"));
            Assert.True(File.Exists(Path.Combine(folder, "8232104_ULN_823LLLL_001.xml")));
        }

        [Fact]
        public void TheExportStopsAtNoForDuplicateMealEntriesAndForAMissingFolder()
        {
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                string folder = configured();
                Pupils.GoesTo(Pupils.Add("A123456789012", "Smith", "OnRoll"), "823", "2105", "Hill School");
                // Two identical FSMinstance rows make a duplicate free school meal entry.
                Database.Table("FSMinstance").Rows.Add(1, DateTime.Today);
                Database.Table("FSMinstance").Rows.Add(1, DateTime.Today);
                Database.Commit();
                CTFExport screen = open("GEN");
                // Answering No to the duplicate warning stops the export.
                using (Answer question = new Answer("No"))
                {
                    click(screen, "buttonRunExport");
                    Assert.Contains("Do you want to continue with CTF Export?", question.Text);
                }
                // Answering Yes to the question leads to an OK box about the duplicates, and the
                // export still writes nothing.
                using (new Answer("Yes"))
                using (Answer box = new Answer("OK"))
                {
                    click(screen, "buttonRunExport");
                    Assert.Contains("duplicate Free School Meal entries have been identified", box.Text);
                }
                Assert.Empty(Directory.GetFiles(folder));

                Database.Table("FSMinstance").Rows[1].Delete();
                Database.Commit();
                // With the duplicate removed, deleting the export folder is the only thing left
                // that stops the run.
                Directory.Delete(folder);
                using (new Answer("Yes"))
                {
                    click(screen, "buttonRunExport");
                }
                Assert.Equal("The CTF export directory " + folder + " does not exist.", Cache.LastStatusMessage);
                // A missing folder stops the export before anything is logged.
                Assert.Empty(Database.Table("CTFExportLog").Rows);
            });
        }
    }
}
