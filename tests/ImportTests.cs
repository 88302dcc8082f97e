/*
 * Tests the Import CTF screen against CTF files built during the same run. fileFromAnotherSchool
 * fills a sending store with pupils whose columns carry recognisable values, writes their CTF into
 * the import folder of a fresh receiving store, and keeps the sending data in sender. Each test
 * opens the screen for one import type and takes the file by browsing, typing or setting the path.
 * It then clicks Import through import, which answers the message boxes and returns their texts.
 * Results are read back from the receiving store, often after TestDatabase.Reload, and compared
 * with the values fill wrote. printed checks printouts by finding a new PDF under the user's PDF
 * folder and converting it with pdftotext.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

using SYMETRO.Data;
using SYMETRO.Entities;
using SYMETRO.Processes;
using SYMETRO.UserInterfaces;
using SWF = System.Windows.Forms;

namespace SYMETRO.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// The birth date of every pupil that pupil builds; the duplicate Free School Meal rows
        /// reuse it.
        /// </summary>
        private static readonly DateTime Born = new DateTime(2015, 3, 4);
        /// <summary>
        /// Static, so it outlives each call. fileFromAnotherSchool sets it, and the last test reads
        /// it to compare the receiving store against what was sent.
        /// </summary>
        private static DataSet sender;

        /// <summary>
        /// Adds a pupil to the store; a full one has a value, ending in its surname, in every
        /// column of every data area, and a KS1 and a KS2 assessment.
        /// </summary>
        private static DataRow pupil(string upn, string surname, bool full)
        {
            DataTable pupils = Database.Table("Pupil");
            DataRow row = pupils.NewRow();
            // Filling comes first so that the identifying columns set next overwrite the filler
            // values.
            if (full)
            {
                fill(row, surname);
            }
            row["UPN"] = upn;
            row["Surname"] = surname;
            row["Forename"] = "Sam";
            row["DOB"] = Born;
            row["Gender"] = "F";
            pupils.Rows.Add(row);
            // The filter includes full, so a pupil that is not full gets no child rows. Parts
            // without a RowPath are columns of the Pupil row itself and were filled above.
            foreach (CTFPart part in CTFLayout.Parts.Where(part => full && part.RowPath != null))
            {
                DataRow child = Database.Table(part.Table).NewRow();
                fill(child, surname);
                child["PersonID"] = row["PersonID"];
                Database.Table(part.Table).Rows.Add(child);
                // The stored row becomes the KS2 assessment. A copy of its values, with index 1
                // set to KS1, is added as a second row; this relies on Stage being at index 1, and
                // every other value, PersonID included, is shared.
                if (part.Table == "StageAssessment")
                {
                    child["Stage"] = "KS2";
                    Database.Table(part.Table).Rows.Add(child.ItemArray.Select((value, i) => i == 1 ? "KS1" : value).ToArray());
                }
            }
            return row;
        }

        /// <summary>
        /// Every DateTime column gets 1 September 2020 and every string column gets its name, a
        /// space and the tag, so Town filled for Smith reads "Town Smith". Columns of other types
        /// keep their value.
        /// </summary>
        private static void fill(DataRow row, string tag)
        {
            foreach (DataColumn column in row.Table.Columns)
            {
                if (column.DataType == typeof(DateTime))
                {
                    row[column] = new DateTime(2020, 9, 1);
                }
                else if (column.DataType == typeof(string))
                {
                    row[column] = column.ColumnName + " " + tag;
                }
            }
        }

        /// <summary>
        /// Writes a CTF of full pupils that school 823 1111 sends to this school, into the import
        /// folder of a fresh store of this school; the file's path. The sending store stays in
        /// sender.
        /// </summary>
        private static string fileFromAnotherSchool(string type, Action<CTFHeader> change, params string[] surnames)
        {
            TestDatabase.Fresh();
            // The UPN ends in the pupil's index, so the first surname gets A123456789010. Later
            // tests reuse that UPN to put the same pupil in the receiving store.
            DataRow[] pupils = surnames.Select((surname, i) => pupil("A12345678901" + i, surname, true)).ToArray();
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
            // The hook lets a test alter the header before the document is built from it.
            if (change != null)
            {
                change(header);
            }
            XmlDocument document = CTFLayout.CreateDocument(header, pupils, CTFLayout.Areas, true);
            // The sending store is kept before the second Fresh call, for the comparison in
            // EveryDataAreaOfAnExportedFileReachesAFreshStore.
            sender = Database.Data;
            string folder = TestDatabase.Fresh();
            TestDatabase.Set("CTFSettings", "ImportFolder", folder);
            // The default header with type CTF gives 8231111_CTF_8232104_001.xml. The destination
            // part is written out, so changing DestLEA or DestEstab in the hook does not alter the
            // name.
            string path = Path.Combine(folder, header.SourceLEA + header.SourceEstab + "_" + type + "_8232104_001.xml");
            document.Save(path);
            return path;
        }

        /// <summary>
        /// A copy of a CTF file with one element's text changed.
        /// </summary>
        private static string changed(string path, string xpath, string text, string name)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);
            // SelectSingleNode takes only the first match and returns null when nothing matches,
            // so the assignment then throws.
            document.SelectSingleNode(xpath).InnerText = text;
            // The copy goes beside the original, so it stays in the configured import folder.
            string copy = Path.Combine(Path.GetDirectoryName(path), name);
            document.Save(copy);
            return copy;
        }

        private static CTFImportDetail open(string type, string description)
        {
            CTFImportDetail screen = new CTFImportDetail(type, description);
            Ui.Show(screen);
            return screen;
        }

        private static T get<T>(CTFImportDetail screen, string name)
        {
            return Screen.Get<T>(screen, name);
        }

        /// <summary>
        /// Picks a file in the open dialog of Browse.
        /// </summary>
        private static void browse(CTFImportDetail screen, string path)
        {
            // The callback receives the Open dialog and types the path into it; the using block
            // limits this answer to the one Browse click.
            using (new Answer("Open", delegate (SWF.Form dialog) { fileName(dialog, path); }))
            {
                get<SWF.Button>(screen, "buttonCTFFile").PerformClick();
            }
        }

        /// <summary>
        /// Types a file name into a file dialog: its one editable drop-down.
        /// </summary>
        private static void fileName(SWF.Form dialog, string path)
        {
            // Only direct children are searched, and GetType() must equal ComboBox exactly, so
            // derived combo boxes are skipped. The DropDown style is the editable kind, unlike
            // DropDownList.
            foreach (SWF.Control control in dialog.Controls)
            {
                if (control.GetType() == typeof(SWF.ComboBox) && ((SWF.ComboBox)control).DropDownStyle == SWF.ComboBoxStyle.DropDown)
                {
                    control.Text = path;
                }
            }
        }

        /// <summary>
        /// Places new pupils (1 Pre-Admission, 2 On-Roll), takes the file and clicks Import CTF,
        /// answering the address question Yes; the texts of the other message boxes.
        /// </summary>
        private static string import(CTFImportDetail screen, string path, int placeIn)
        {
            // Index 0 is the blank entry, used by the types whose admission combo is disabled.
            get<SWF.ComboBox>(screen, "comboBoxAdmissionType").SelectedIndex = placeIn;
            get<SWF.TextBox>(screen, "textBoxFileLocation").Text = path;
            using (Answer boxes = new Answer("OK"))
            using (new Answer("Yes"))
            {
                Screen.Call(screen, "buttonProceedForMatch_Click", null, EventArgs.Empty);
                // The texts are read inside the using block, before the Answer is disposed.
                return boxes.Text;
            }
        }

        private static DataRow stored(string surname)
        {
            // Returns null when no pupil has the surname and throws when two do.
            return Database.Table("Pupil").Rows.Cast<DataRow>().SingleOrDefault(row => (string)row["Surname"] == surname);
        }

        /// <summary>
        /// A part's values for a pupil (by surname) in a store, one line a row, sorted.
        /// </summary>
        private static string[] values(DataSet store, CTFPart part, string surname)
        {
            // The pupil is found by surname, so the surname must be unique in that store.
            DataRow person = store.Tables["Pupil"].Rows.Cast<DataRow>().Single(row => (string)row["Surname"] == surname);
            // A part without a RowPath is columns of the Pupil row; any other part is rows of its
            // own table that point at the pupil through PersonID.
            IEnumerable<DataRow> rows = part.RowPath == null ? new[] { person }
                : store.Tables[part.Table].Rows.Cast<DataRow>().Where(row => row["PersonID"].Equals(person["PersonID"]));
            // Convert.ToString turns DBNull into an empty string. Sorting the lines makes the
            // comparison ignore row order, so stores holding the KS1 and KS2 rows in different
            // orders still match.
            return rows.Select(row => string.Join("|", part.Columns.Select(column => Convert.ToString(row[column])))).OrderBy(line => line).ToArray();
        }

        [Fact]
        public void TheMenuOpensImportCTFForTheChosenType()
        {
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                Program main = new Program();
                main.Show();
                SWF.ToolStripMenuItem menu = (SWF.ToolStripMenuItem)main.MainMenuStrip.Items[0];
                // A fresh store has no import folder, so the not-configured box appears and is
                // answered OK. The Select answer picks the fourth type, clearing the selection
                // first so that it is the only one chosen.
                using (Answer notConfigured = new Answer("OK"))
                using (new Answer("Select", delegate (SWF.Form dialog)
                {
                    if (dialog is CTFSelectMenu)
                    {
                        SWF.ListView types = Screen.Get<SWF.ListView>(dialog, "listViewSelects");
                        types.SelectedItems.Clear();
                        types.Items[3].Selected = true;
                    }
                }))
                {
                    menu.DropDownItems.Cast<SWF.ToolStripItem>().Single(item => item.Text == "&Import CTF").PerformClick();
                    Assert.Contains("Defaults for CTF are not configured, please setup the default folder for CTF Import", notConfigured.Text);
                }
                AbstractComponentWindow window = main.OwnedForms.OfType<AbstractComponentWindow>().Single();
                CTFImportDetail screen = (CTFImportDetail)window.Controls[0];
                // The fourth type is Add missing ULNs; its screen stays disabled while no folder
                // is set.
                Assert.Equal("Import CTF (Add missing ULNs)", window.Text);
                Assert.StartsWith("• Only ULNs will be added.", get<SWF.Label>(screen, "labelCTFinfo").Text);
                Assert.False(get<SWF.ComboBox>(screen, "comboBoxAdmissionType").Enabled);
                Assert.False(Screen.Get<SWF.Panel>(screen, "pnlClient").Enabled);
                Assert.Equal("CTF configuration defaults are not set up", Cache.LastStatusMessage);
                // Closing the window empties the status message the screen had set.
                window.Close();
                Assert.Equal("", Cache.LastStatusMessage);
            });
        }

        [Fact]
        public void TheTypeAndTheRegionDecideTheTextAndControls()
        {
            Ui.Run(delegate
            {
                string folder = TestDatabase.Fresh();
                TestDatabase.Set("CTFSettings", "ImportFolder", folder);
                // GEN's empty text makes its StartsWith check pass for any label.
                string[][] types = {
                    new[] { "GEN", "" }, new[] { "PupAdd", "• New pupils and their data will be added." },
                    new[] { "PupExt", "• Data will only be added for existing pupils." }, new[] { "PupKS1", "• Only KS1 will be added." },
                    new[] { "EXR", "• Only exam results will be added." }
                };
                foreach (string[] type in types)
                {
                    CTFImportDetail screen = open(type[0], type[0]);
                    // Among these types, GEN and PupAdd enable the admission combo. The
                    // single-area types PupKS1 and EXR disable the data area group and leave no
                    // box both ticked and enabled.
                    bool addsPupils = type[0] == "GEN" || type[0] == "PupAdd";
                    bool singleArea = type[0] == "PupKS1" || type[0] == "EXR";
                    SWF.GroupBox areas = get<SWF.GroupBox>(screen, "groupBoxContainers");
                    Assert.StartsWith(type[1], get<SWF.Label>(screen, "labelCTFinfo").Text);
                    Assert.Equal(addsPupils, get<SWF.ComboBox>(screen, "comboBoxAdmissionType").Enabled);
                    Assert.Equal(!singleArea, areas.Enabled);
                    Assert.Equal(!singleArea, areas.Controls.OfType<SWF.CheckBox>().Any(box => box.Checked && box.Enabled));
                }
                CTFImportDetail england = open("GEN", "Full CTF import");
                Assert.False(get<SWF.CheckBox>(england, "checkBoxWelshDetails").Visible);
                Assert.False(get<SWF.CheckBox>(england, "checkBoxExternalExamResults").Visible);
                // Region WALES with phase SS shows the Welsh details and external exam result
                // boxes, which a fresh store hides. The setting takes effect for a screen opened
                // after it is set.
                TestDatabase.Set("School", "Region", "WALES");
                TestDatabase.Set("School", "Phase", "SS");
                CTFImportDetail wales = open("GEN", "Full CTF import");
                Assert.True(get<SWF.CheckBox>(wales, "checkBoxWelshDetails").Visible);
                Assert.True(get<SWF.CheckBox>(wales, "checkBoxExternalExamResults").Visible);
            });
        }

        [Fact]
        public void BrowsingOrTypingTakesOnlyAFileNamedForThisSchool()
        {
            Ui.Run(delegate
            {
                string path = fileFromAnotherSchool("CTF", header => header.DataDescriptor = "Year 6 leavers", "Smith");
                // Both copies hold the same valid CTF, so their refusal comes from the name alone.
                // One lacks the CTF name pattern; the other names destination 8239999 instead of
                // 8232104.
                string notes = Path.Combine(Path.GetDirectoryName(path), "notes.xml");
                string elsewhere = Path.Combine(Path.GetDirectoryName(path), "8231111_CTF_8239999_001.xml");
                File.Copy(path, notes);
                File.Copy(path, elsewhere);
                CTFImportDetail screen = open("GEN", "Full CTF import");
                SWF.Button importButton = get<SWF.Button>(screen, "buttonProceedForMatch");
                get<SWF.ComboBox>(screen, "comboBoxAdmissionType").SelectedIndex = 2;
                browse(screen, notes);
                Assert.Equal("Select a valid CTF file to proceed", Cache.LastStatusMessage);
                browse(screen, elsewhere);
                Assert.Equal("This CTF is not meant for this school. Please check the destination LA and school number.", Cache.LastStatusMessage);
                Assert.False(importButton.Enabled);
                browse(screen, path);
                SWF.TextBox location = get<SWF.TextBox>(screen, "textBoxFileLocation");
                Assert.Equal(path, location.Text);
                Assert.True(importButton.Enabled);
                // The data descriptor set through the header hook is shown once a valid file is
                // taken.
                Assert.Equal("Year 6 leavers", get<SWF.TextBox>(screen, "textBoxDataDescriptor").Text);
                Assert.True(get<SWF.TextBox>(screen, "textBoxDataDescriptor").Visible);

                // Typed paths are checked on key up: any key, here L, makes the screen check the
                // path again, and the button follows the result.
                location.Text = notes;
                Screen.Call(screen, "textBoxFileLocation_KeyUp", location, new SWF.KeyEventArgs(SWF.Keys.L));
                Assert.False(importButton.Enabled);
                location.Text = path;
                Screen.Call(screen, "textBoxFileLocation_KeyUp", location, new SWF.KeyEventArgs(SWF.Keys.L));
                Assert.True(importButton.Enabled);
            });
        }

        [Fact]
        public void ImportRefusesAFileWithAWrongHeader()
        {
            Ui.Run(delegate
            {
                string path = fileFromAnotherSchool("CTF", null, "Smith");
                // Each case changes one element of the valid file and gives the xpath, the new
                // text and the expected message. A message may come from a box or from the status
                // bar, so both are searched.
                string[][] cases = {
                    new[] { "//DocumentName", "Pupil list", "This file is not a CTF" },
                    new[] { "//SupplierID", "", "Header information missing. File can't be imported." },
                    new[] { "//DestSchool/Estab", "9999", "This CTF is not meant for this school. Please check the destination LA and school number." },
                    new[] { "//CTFversion", "16.0", "The file you are trying to import is version 16.0 which is older than the expected version 17.0 or 18.0" },
                    new[] { "//CTFversion", "19.0", "The file you are trying to import is version 19.0 which is newer than the expected version 17.0 or 18.0" }
                };
                CTFImportDetail screen = open("GEN", "Full CTF import");
                for (int i = 0; i < cases.Length; i++)
                {
                    // Emptying the status first keeps a previous case's message from matching.
                    Cache.StatusMessage("");
                    // Copies are named _002 to _006 (i + 2), which leaves the original _001
                    // untouched and keeps every copy distinct.
                    string boxes = import(screen, changed(path, cases[i][0], cases[i][1], "8231111_CTF_8232104_00" + (i + 2) + ".xml"), 2);
                    Assert.Contains(cases[i][2], boxes + Cache.LastStatusMessage);
                }
                // With PermitAutoImportOnly on, even the unchanged file is refused; the setting is
                // reset before the next check.
                TestDatabase.Set("CTFSettings", "PermitAutoImportOnly", true);
                import(open("GEN", "Full CTF import"), path, 2);
                Assert.Equal("The selected XML file is not from this school.", Cache.LastStatusMessage);
                TestDatabase.Set("CTFSettings", "PermitAutoImportOnly", false);
                // Two identical FSMinstance rows dated Born make duplicate Free School Meal
                // entries. The import then reports them and the Pupil table stays empty.
                Database.Table("FSMinstance").Rows.Add(7, Born, DBNull.Value);
                Database.Table("FSMinstance").Rows.Add(7, Born, DBNull.Value);
                Assert.Contains("duplicate Free School Meal entries", import(open("GEN", "Full CTF import"), path, 2));
                Assert.Equal(0, Database.Table("Pupil").Rows.Count);
            });
        }

        [Fact]
        public void ClassicImportAddsTheNewPupilsAndLogsTheImport()
        {
            Ui.Run(delegate
            {
                string path = fileFromAnotherSchool("CTF", null, "Smith", "Jones", "Brown");
                // The third pupil's Gender is blanked in a copy, so the import refuses that pupil.
                path = changed(path, "//Pupil[3]/Gender", "", "8231111_CTF_8232104_002.xml");
                // A non-full pupil with the second pupil's UPN is committed to the receiving
                // store, so the import meets it as an existing pupil.
                pupil("A123456789011", "Jones", false);
                Database.Commit();
                CTFImportDetail screen = open("GEN", "Full CTF import");
                // The effective date becomes the admission date of pupils added On-Roll.
                get<SWF.TextBox>(screen, "textBoxEffectiveDate").Text = new DateTime(2026, 9, 1).ToShortDateString();
                import(screen, path, 2);
                Assert.Equal("Import complete", Cache.LastStatusMessage);
                // The file has three pupils: two are processed (the new one and the existing one),
                // one is new, and the refused pupil is the only exception.
                Assert.Equal(new[] { "3", "2", "1" }, new[] { "textBoxPupilinFile", "textBoxPupilProcessed", "textBoxNewPupil" }.Select(name => get<SWF.TextBox>(screen, name).Text));
                SWF.ListView exceptions = get<MaintainedListView>(screen, "maintainedListViewException").listViewMaintained;
                Assert.Equal(new[] { "Brown" }, exceptions.Items.Cast<SWF.ListViewItem>().Select(item => item.SubItems[1].Text));

                TestDatabase.Reload();
                // The new pupil is On-Roll with the effective date and admission number 000001,
                // and has the address the file sent. The existing pupil gains the file's
                // ethnicity, which pupil never gave it.
                DataRow smith = stored("Smith");
                Assert.Equal(new object[] { CTFImport.OnRoll, new DateTime(2026, 9, 1), "000001" }, new[] { smith["Status"], smith["AdmissionDate"], smith["AdmissionNo"] });
                Assert.Equal("Town Smith", Database.Table("Address").Rows[0]["Town"]);
                Assert.Null(stored("Brown"));
                Assert.Equal("Ethnicity Jones", stored("Jones")["Ethnicity"]);
                // The log records 3 in the file, 1 added and 2 processed. Each added contact gets
                // a CTFImportContact row with the same ContactID, in the same order. The sending
                // school becomes a feeder school.
                DataRow log = Database.Table("CTFImportLog").Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "Hill Primary", "8231111", "8231111_CTF_8232104_002.xml", 3, 1, 2 },
                    new[] { "SchoolName", "SchoolCode", "Filename", "PupilInFile", "PupilAdded", "PupilProcessed" }.Select(column => log[column]));
                Assert.Equal(1, Database.Table("CTFImportException").Rows.Count);
                Assert.Equal(Database.Table("Contact").Rows.Cast<DataRow>().Select(row => row["ContactID"]), Database.Table("CTFImportContact").Rows.Cast<DataRow>().Select(row => row["ContactID"]));
                Assert.Equal("Hill Primary", Database.Table("FeederSchool").Rows[0]["SchoolName"]);
            });
        }

        [Fact]
        public void PreAdmissionPlacesNewPupilsInTheChosenGroup()
        {
            Ui.Run(delegate
            {
                string path = fileFromAnotherSchool("CTF", null, "Smith");
                CTFImportDetail screen = open("GEN", "Full CTF import");
                SWF.ComboBox placeIn = get<SWF.ComboBox>(screen, "comboBoxAdmissionType");
                MaintainedListView groups = get<MaintainedListView>(screen, "maintainedListViewPreAdmission");
                Assert.Equal(new[] { "", "Pre-Admission", "On-Roll" }, placeIn.Items.Cast<CTFAdmissionType>().Select(type => type.Description));
                // On-Roll shows the effective date and disables the group list. Pre-Admission does
                // the opposite and preselects the Reception September intake group.
                placeIn.SelectedIndex = 2;
                Assert.True(get<SWF.TextBox>(screen, "textBoxEffectiveDate").Visible);
                Assert.False(groups.Enabled);
                placeIn.SelectedIndex = 1;
                Assert.False(get<SWF.TextBox>(screen, "textBoxEffectiveDate").Visible);
                Assert.True(groups.Enabled);
                Assert.Equal("Reception September intake", groups.SelectedItems[0].Text);
                import(screen, path, 1);
                // After a Pre-Admission import, the enrolment status editor stays hidden, unlike
                // after an On-Roll import.
                Assert.False(get<SWF.GroupBox>(screen, "groupBoxEditOnRoll").Visible);
                TestDatabase.Reload();
                Assert.Equal(new object[] { CTFImport.PreAdmission, 1 }, new[] { stored("Smith")["Status"], stored("Smith")["PreAdmissionGroupId"] });
            });
        }

        [Fact]
        public void OnlyTheTickedDataAreasAreImported()
        {
            Ui.Run(delegate
            {
                string path = fileFromAnotherSchool("CTF", null, "Smith");
                // With OverwriteAssessment on, the overwrite box starts ticked. Unticking the
                // assessments box also unticks and disables it.
                TestDatabase.Set("CTFSettings", "OverwriteAssessment", true);
                CTFImportDetail screen = open("GEN", "Full CTF import");
                SWF.CheckBox assessments = get<SWF.CheckBox>(screen, "checkBoxStageAssessments");
                SWF.CheckBox overwrite = get<SWF.CheckBox>(screen, "checkBoxOverwriteAssessment");
                Assert.True(assessments.Enabled && assessments.Checked && overwrite.Checked);
                assessments.Checked = false;
                Assert.False(overwrite.Checked || overwrite.Enabled);
                get<SWF.CheckBox>(screen, "checkBoxContacts").Checked = false;
                get<SWF.CheckBox>(screen, "checkBoxProgrammeOfStudy").Checked = false;
                import(screen, path, 2);
                TestDatabase.Reload();
                // Contacts, assessments and programmes of study were unticked and none arrive,
                // while the still-ticked address area brings its one row.
                Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { "Contact", "StageAssessment", "ProgrammeOfStudy", "Address" }.Select(table => Database.Table(table).Rows.Count));
            });
        }

        [Fact]
        public void TheEnrolmentStatusOfTheNewPupilsIsEditedAndSaved()
        {
            Ui.Run(delegate
            {
                string path = fileFromAnotherSchool("CTF", null, "Smith");
                CTFImportDetail screen = open("GEN", "Full CTF import");
                import(screen, path, 2);
                Assert.True(get<SWF.GroupBox>(screen, "groupBoxEditOnRoll").Visible);
                // The grid control wraps a DataGridView. Cells 0, 1 and 5 hold the added pupil's
                // UPN, surname and admission number, and cell 6 the enrolment status edited below.
                SWF.DataGridView cells = get<Grid2>(screen, "gridControlEnrollmentStatus").Controls.OfType<SWF.DataGridView>().Single();
                Assert.Equal(new object[] { "A123456789010", "Smith", "000001" }, new[] { 0, 1, 5 }.Select(column => cells.Rows[0].Cells[column].Value));
                SWF.ToolBarButton save = get<SWF.ToolBarButton>(screen, "toolBarButtonEnrollmentStatusSave");
                // Save stays off until a cell is edited.
                Assert.False(save.Enabled);
                cells.Rows[0].Cells[6].Value = "Guest";
                Assert.True(save.Enabled);
                using (new Answer("Yes"))
                {
                    // After Yes confirms the save, Guest is stored as G.
                    Screen.Click(get<SWF.ToolBar>(screen, "toolBarEnrollmentStatus"), save);
                }
                Assert.Equal("Students enrolment status updated.", Cache.LastStatusMessage);
                TestDatabase.Reload();
                Assert.Equal("G", stored("Smith")["EnrolStatus"]);

                // An unsaved edit is saved when a search starts and Yes is answered: Single
                // registration is stored as C.
                cells.Rows[0].Cells[6].Value = "Single registration";
                using (new Answer("Yes"))
                {
                    screen.Search(null);
                }
                TestDatabase.Reload();
                Assert.Equal("C", stored("Smith")["EnrolStatus"]);
            });
        }

        [Fact]
        public void TheExceptionLogIsSavedPrintedAndExplained()
        {
            Ui.Run(delegate
            {
                string path = fileFromAnotherSchool("CTF", null, "Smith");
                // The same pupil already sits in the receiving store, so PupAdd logs the file's
                // one pupil as an exception.
                pupil("A123456789010", "Smith", false);
                Database.Commit();
                CTFImportDetail screen = open("PupAdd", "Add new pupils");
                import(screen, path, 2);
                MaintainedListView exceptions = get<MaintainedListView>(screen, "maintainedListViewException");
                string saved = Path.Combine(Path.GetDirectoryName(path), "exceptions.txt");
                // The list's new-item button saves the log as text through a Save dialog; its
                // edit-item button prints it.
                using (new Answer("Save", delegate (SWF.Form dialog) { fileName(dialog, saved); }))
                {
                    Screen.Click(exceptions.toolBarVertical, exceptions.NewItemButton);
                }
                string text = File.ReadAllText(saved);
                foreach (string line in new[] { "-- CTF Import Exception Log -- ", "This report contains sensitive information.", "Import File: 8231111_CTF_8232104_001.xml", "Smith, Sam" })
                {
                    Assert.Contains(line, text);
                }
                // A unique security message marks this run's printout, so printed can find the
                // page among older PDFs.
                string run = Guid.NewGuid().ToString("N");
                TestDatabase.Set("CTFSettings", "SecurityMessage", run);
                // The pattern allows any run of spaces between the row number, UPN and name,
                // because pdftotext -layout pads columns with spaces.
                Assert.Matches("1 +A123456789010 +Smith, Sam", printed(() => Screen.Click(exceptions.toolBarVertical, exceptions.EditItemButton), run));
                SWF.ListView list = exceptions.listViewMaintained;
                // The mouse is placed two pixels inside the sixth cell's bounds; the screen keeps
                // that row's explanation in the tool tip's Tag.
                System.Drawing.Rectangle cell = list.Items[0].SubItems[5].Bounds;
                Screen.Call(screen, "listViewMaintained_MouseMove", list, new SWF.MouseEventArgs(SWF.MouseButtons.None, 0, cell.X + 2, cell.Y + 2, 0));
                Assert.Equal("The pupil is already in the school: data for existing pupils is not imported.", Screen.Get<SWF.ToolTip>(screen, "toolTipCTFImport").Tag);
            });
        }

        /// <summary>
        /// Prints with the given click; the text of the new page under ~/PDF that holds the given text.
        /// </summary>
        private static string printed(Action print, string text)
        {
            // Prints are looked for as PDF files in a PDF folder under the Personal folder. Files
            // present before the click are left out.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            print();
            string pages = null;
            // Polls up to 100 times at 200 ms, about 20 seconds, converting each new PDF to text
            // and taking the first page set that holds the marker. It returns null if none appears
            // in time.
            for (int wait = 0; wait < 100 && pages == null; wait++)
            {
                System.Threading.Thread.Sleep(200);
                pages = Directory.GetFiles(folder).Except(before).Select(pdf =>
                {
                    System.Diagnostics.Process reader = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                    // pdftotext gives the letters "ff" as their one-character ligature.
                    return reader.StandardOutput.ReadToEnd().Replace("\uFB00", "ff");
                }).FirstOrDefault(page => page.Contains(text));
            }
            return pages;
        }

        [Fact]
        public void TheValidationErrorsAreShownSavedPrintedInFullAndClosed()
        {
            Ui.Run(delegate
            {
                string run = Guid.NewGuid().ToString("N");
                // Every line starts with the unique run id. The 51st line gets 300 extra
                // characters, so it wraps when printed.
                string[] lines = Enumerable.Range(1, 100).Select(i => run + " error " + i).ToArray();
                lines[50] += new string('x', 300) + " end";
                string file = Path.Combine(TestDatabase.Fresh(), "errors.txt");
                File.WriteAllLines(file, lines);
                ErrorDialog dialog = new ErrorDialog(file);
                dialog.Show();
                string saved = Path.Combine(Path.GetDirectoryName(file), "saved.txt");
                using (new Answer("Save", delegate (SWF.Form box) { fileName(box, saved); }))
                {
                    Screen.Get<SWF.Button>(dialog, "buttonSave").PerformClick();
                }
                // Save writes the lines back unchanged.
                Assert.Equal(lines, File.ReadAllLines(saved));
                // Searching for the last line means the whole file was printed. Removing line
                // breaks and form feeds must then give the lines joined with nothing between them,
                // so the printout holds no header, page number or other text.
                string text = printed(() => Screen.Get<SWF.Button>(dialog, "buttonPrint").PerformClick(), lines[99]);
                // A wrapped line goes on at the start of the next printed line.
                Assert.Equal(string.Concat(lines), text.Replace("\n", "").Replace("\f", ""));
                Screen.Get<SWF.Button>(dialog, "buttonClose").PerformClick();
                // Closing both hides the dialog and deletes the file it was given.
                Assert.False(dialog.Visible || File.Exists(file));
            });
        }

        [Fact]
        public void EachSingleAreaTypeAddsOnlyItsDataForExistingPupils()
        {
            Ui.Run(delegate
            {
                string path = fileFromAnotherSchool("CTF", null, "Smith", "Jones");
                pupil("A123456789010", "Smith", false);
                Database.Commit();
                // Each type reads a copy whose name carries its own code in place of CTF. PupRULN
                // keeps CTF, so it reads the original file, which already exists.
                foreach (string[] type in new[] { new[] { "PupKS2", "KS2" }, new[] { "PupRULN", "CTF" }, new[] { "EXR", "OTH" } })
                {
                    string file = path.Replace("_CTF_", "_" + type[1] + "_");
                    if (!File.Exists(file))
                    {
                        File.Copy(path, file);
                    }
                    import(open(type[0], type[0]), file, 0);
                }
                // After the three imports, Smith has only the KS2 assessment, the ULN and one exam
                // result. His ethnicity and address are still missing.
                TestDatabase.Reload();
                DataRow smith = stored("Smith");
                Assert.Equal("KS2", Database.Table("StageAssessment").Rows.Cast<DataRow>().Single()["Stage"]);
                Assert.Equal("UniqueLearnerNumber Smith", smith["UniqueLearnerNumber"]);
                Assert.Equal(1, Database.Table("ExamResult").Rows.Count);
                Assert.True(smith.IsNull("Ethnicity"));
                Assert.Equal(0, Database.Table("Address").Rows.Count);

                import(open("PupExt", "Add data for existing pupils"), path, 0);
                TestDatabase.Reload();
                Assert.Equal("Ethnicity Smith", stored("Smith")["Ethnicity"]);
                Assert.Equal(new[] { 1, 2, 1 }, new[] { "Address", "StageAssessment", "Pupil" }.Select(table => Database.Table(table).Rows.Count));
                Assert.True(Database.Table("CTFImportException").Rows.Cast<DataRow>().All(row => (string)row["Surname"] == "Jones"
                    && (string)row["Comments"] == "The pupil is not in the school: new pupils are not added."));
            });
        }

        [Fact]
        public void AssessmentsAreKeptOrOverwrittenAndKS1ExcludedAsTheSettingsSay()
        {
            Ui.Run(delegate
            {
                string path = fileFromAnotherSchool("CTF", null, "Smith");
                // The receiving store holds Smith with a KS2 assessment whose Result is Old.
                DataRow held = Database.Table("StageAssessment").NewRow();
                fill(held, "Smith");
                held["PersonID"] = pupil("A123456789010", "Smith", false)["PersonID"];
                held["Stage"] = "KS2";
                held["Result"] = "Old";
                Database.Table("StageAssessment").Rows.Add(held);
                // With KeyStage1Test on, the file's KS1 row is not added, so a single assessment
                // row remains through both imports.
                TestDatabase.Set("CTFSettings", "KeyStage1Test", true);
                import(open("PupExt", "Add data for existing pupils"), path, 0);
                // Without OverwriteAssessment the held result is kept; with it, the file's result
                // replaces it in the same row.
                Assert.Equal("Old", Database.Table("StageAssessment").Rows.Cast<DataRow>().Single()["Result"]);
                TestDatabase.Set("CTFSettings", "OverwriteAssessment", true);
                import(open("PupExt", "Add data for existing pupils"), path, 0);
                Assert.Equal("Result Smith", Database.Table("StageAssessment").Rows.Cast<DataRow>().Single()["Result"]);
            });
        }

        [Fact]
        public void EveryDataAreaOfAnExportedFileReachesAFreshStore()
        {
            Ui.Run(delegate
            {
                // A different sending school gives the file name 6814001_CTF_8232104_001.xml.
                string path = fileFromAnotherSchool("CTF", header => { header.SourceLEA = "681"; header.SourceEstab = "4001"; }, "Smith");
                // Wales with phase SS shows the Welsh area boxes too, so more areas are offered
                // for import.
                TestDatabase.Set("School", "Region", "WALES");
                TestDatabase.Set("School", "Phase", "SS");
                import(open("GEN", "Full CTF import"), path, 2);
                foreach (CTFPart part in CTFLayout.Parts)
                {
                    // For each part, the sorted lines from the sending store must equal those in
                    // the receiving store, except NIDetails, which is asserted to differ.
                    string[] expected = values(sender, part, "Smith");
                    if (part.Area == "NIDetails")
                    {
                        Assert.NotEqual(expected, values(Database.Data, part, "Smith"));
                    }
                    else
                    {
                        Assert.Equal(expected, values(Database.Data, part, "Smith"));
                    }
                }
            });
        }
    }
}
