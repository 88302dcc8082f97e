/*
 * Tests the matching step of CTF import end to end with xUnit, clicking through the screens as a
 * user would. Each test builds a fresh store and a 55-pupil transfer file, opens the import
 * screen, proceeds to the matching grid, and then clicks, chooses, refreshes or imports. file()
 * writes the document and seeds 17 school pupils whose differences from the file's pupils make
 * each grid case appear. open, proceed and start wrap the screen steps, while cell, text, pane,
 * items, choose and menu read or drive the grid of the page shown. matched runs the same matching
 * through CTFImport with no screen, so match lists and indicator colours can be checked at each
 * scale. Every test runs inside Ui.Run, and Answer objects held in using blocks give the replies
 * to the prompts the screens raise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.XPath;
using Xunit;

using SYMETRO.Data;
using SYMETRO.Entities;
using SYMETRO.Processes;
using SYMETRO.UserInterfaces;
using SWF = System.Windows.Forms;

namespace SYMETRO.Tests
{
    /// <summary>
    /// The file's pupils are numbered 0 to 54, and the matching results come back in that order. So
    /// records[i], and grid row i on the first page, both belong to file pupil i, and the
    /// assertions rely on that.
    /// </summary>
    public class MatchingTests
    {
        /// <summary>
        /// The names (surname, forename, gender) of the first pupils of the file; the others are
        /// NewtonN, Sam. Pupil 10 shares pupil 9's date of birth; pupil 5 has no gender.
        /// </summary>
        private static readonly string[][] Named = {
            new[] { "Abbot", "Ben", "M" }, new[] { "Hughes", "Sally-Anne", "F" }, new[] { "Green", "Gail", "F" }, new[] { "Grey", "Paul", "M" },
            new[] { "Redd", "Rose", "F" }, new[] { "Blank", "Beth", "" }, new[] { "Lee", "Kim", "F" }, new[] { "Stone", "Tom", "M" },
            new[] { "Patel", "Ravi", "M" }, new[] { "Twin", "Amy", "F" }, new[] { "Twin", "Ann", "F" }
        };

        static MatchingTests()
        {
            // The desktop's opener shows reports in the browser $BROWSER names: none in the tests.
            Environment.SetEnvironmentVariable("BROWSER", "true");
        }

        private static DateTime born(int pupil)
        {
            // Pupils are seven days apart, so born(2) falls 14 days after born(0). No two numbers
            // share a birth date, which is why file() passes 9 for pupil 10 to give the twins one
            // date.
            return new DateTime(2016, 1, 4).AddDays(7 * pupil);
        }

        private static string upn(int pupil)
        {
            // "D12" zero-pads to twelve digits, so upn(8) is "N000000000008", the value the pupil
            // pane shows for Patel, Ravi.
            return "N" + pupil.ToString("D12");
        }

        private static DataRow pupil(string upn, string surname, string forename, string gender, DateTime dob, string status)
        {
            // Adds the row to the in-memory Pupil table without committing it. Callers set further
            // columns on the returned row, and file() commits once, after every school pupil is in
            // place.
            DataRow row = Database.Table("Pupil").NewRow();
            row["UPN"] = upn;
            row["Surname"] = surname;
            row["Forename"] = forename;
            row["Gender"] = gender;
            row["DOB"] = dob;
            row["Status"] = status;
            Database.Table("Pupil").Rows.Add(row);
            return row;
        }

        /// <summary>
        /// Writes a CTF of 55 pupils that school 823 1111 sends, into the import folder of a fresh
        /// store of this school that chose the matching import, and gives the school 17 pupils:
        /// some the file's, some near misses; the file's path.
        /// </summary>
        private static string file()
        {
            // The 55 rows built next only feed CTFLayout. The second Fresh call comes before the
            // school's pupils are added, and the pre-import report test finds just 17 stored
            // pupils after a reload.
            TestDatabase.Fresh();
            List<DataRow> pupils = Enumerable.Range(0, 55).Select(i =>
            {
                // From pupil 11 on, the name is "Newton" plus the number, female for even numbers
                // and male for odd ones. So Newton52 is F, like the school pupil that holds
                // upn(52).
                string[] name = i < Named.Length ? Named[i] : new[] { "Newton" + i, "Sam", i % 2 == 0 ? "F" : "M" };
                // Status stays null for the file's pupils; only the school's pupils carry OnRoll
                // or PreAdmission. Twin, Ann takes born(9), so from scale 2 up her only candidate
                // is Twin, Amy, whose UPN belongs to pupil 9.
                return pupil(upn(i), name[0], name[1], name[2], born(i == 10 ? 9 : i), null);
            }).ToList();
            // Only pupil 0 carries an ethnicity. The extended-import test looks for it on
            // whichever school pupil the user chose for that row, Abott, Benjamin.
            pupils[0]["Ethnicity"] = "WBRI";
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
            System.Xml.XmlDocument document = CTFLayout.CreateDocument(header, pupils, CTFLayout.Areas, true);
            // Fresh also returns the folder that is stored as the import folder, so the file is
            // saved where the settings point.
            string folder = TestDatabase.Fresh();
            TestDatabase.Set("CTFSettings", "ImportFolder", folder);
            TestDatabase.Set("CTFSettings", "ClassicCTF", false);
            // The name joins the source LEA and establishment, "CTF", the destination LEA and
            // establishment, and a sequence number, all taken from the header above.
            string path = Path.Combine(folder, "8231111_CTF_8232104_001.xml");
            document.Save(path);

            string onRoll = CTFImport.OnRoll;
            // The first three rows share Abbot, Ben's birth date and gender and differ more and
            // more in name; the scale test shows scales 2, 3 and 4 admitting them one by one. The
            // next two have his name but a birth date one day later or the other gender, and
            // appear at no scale.
            pupil(null, "Abott", "Benjamin", "M", born(0), onRoll);
            pupil(null, "Abbot", "Bob", "M", born(0), onRoll);
            pupil(null, "Adams", "Bill", "M", born(0), onRoll);
            pupil(null, "Abbot", "Ben", "M", born(0).AddDays(1), onRoll);
            pupil(null, "Abbot", "Ben", "F", born(0), onRoll);
            // A pre-admission pupil with no UPN whose middle name is Anne. She is the only
            // candidate for Hughes, Sally-Anne at every scale, scale 1 included.
            pupil(null, "Hughes", "Sally", "F", born(1), CTFImport.PreAdmission)["MiddleNames"] = "Anne";
            // Same UPN and details as file pupil 2, which makes the plain positive match, coloured
            // GreenOnly.
            pupil(upn(2), "Green", "Gail", "F", born(2), onRoll);
            // Paul Grey has no UPN here but the same details. He becomes the positive match, his
            // MatchedPupil is not on roll, and the report marks him "(pre-admission)".
            pupil(null, "Grey", "Paul", "M", born(3), CTFImport.PreAdmission);
            // The UPN matches pupil 4, but the birth is a year later, so the row is matched yet
            // carries an error (Green_Red).
            pupil(upn(4), "Redd", "Rose", "F", born(4).AddYears(1), onRoll);
            // Two identical rows for Kim Lee leave pupil 6 with no MatchedPupil and the colour
            // Red_DefaultedWithAlternatives.
            pupil(null, "Lee", "Kim", "F", born(6), onRoll);
            pupil(null, "Lee", "Kim", "F", born(6), onRoll);
            // Both rows hold upn(7), and neither has Tom Stone's details, so pupil 7 is coloured
            // Red_Blue and both names appear in its errors.
            pupil(upn(7), "Other", "One", "F", born(7).AddYears(2), onRoll);
            pupil(upn(7), "Other", "Two", "M", born(7).AddYears(2), onRoll);
            // Ravi Patel matches exactly by UPN. Ravinder, with no UPN, is an extra candidate from
            // scale 2, and his tooltip reports that UPN and Forename differ.
            pupil(upn(8), "Patel", "Ravi", "M", born(8), onRoll);
            pupil(null, "Patel", "Ravinder", "M", born(8), onRoll);
            // Matches pupil 9 by UPN. Twin, Amy is also the candidate for pupil 10, which the
            // double-click test moves her to.
            pupil(upn(9), "Twin", "Amy", "F", born(9), onRoll);
            // Lies on page two, where row 2 shows it matched by UPN.
            pupil(upn(52), "Newton52", "Sam", "F", born(52), onRoll);
            // The commit makes these 17 rows the school's pupils, which the screen and later
            // reloads read.
            Database.Commit();
            return path;
        }

        private static T get<T>(object owner, string name)
        {
            return Screen.Get<T>(owner, name);
        }

        /// <summary>
        /// Opens Import CTF for a type, answering the matching scale prompt No.
        /// </summary>
        private static CTFImportDetail open(string type)
        {
            CTFImportDetail screen = new CTFImportDetail(type, type);
            // The prompt comes up while Ui.Show paints the screen, so the Answer must be in scope
            // before Show. Answering No keeps scale 2, which the assertion checks.
            using (Answer prompt = new Answer("No"))
            {
                Ui.Show(screen);
                painted(prompt);
                Assert.StartsWith("Common Transfer File: Matching Scale 2 selected.", prompt.Text);
            }
            return screen;
        }

        /// <summary>
        /// Lets the screen paint until it has asked for the matching scale.
        /// </summary>
        private static void painted(Answer prompt)
        {
            // At most 250 passes of 20 ms, about five seconds. If the prompt never comes, the loop
            // just ends, and the caller's assertion on the prompt text reports it.
            for (int wait = 0; wait < 250 && prompt.Seen.Count == 0; wait++)
            {
                // DoEvents runs the queued paint and whatever the screen raises during it on this
                // thread.
                SWF.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Types the file's path, places new pupils on roll and clicks Proceed For Match & Import.
        /// </summary>
        private static CTFPupilMathchingUserControl proceed(CTFImportDetail screen, string path)
        {
            SWF.ComboBox placeIn = get<SWF.ComboBox>(screen, "comboBoxAdmissionType");
            // Index 2 is chosen only when the list is enabled; a disabled list is set to its first
            // item instead.
            placeIn.SelectedIndex = placeIn.Enabled ? 2 : 0;
            SWF.TextBox location = get<SWF.TextBox>(screen, "textBoxFileLocation");
            location.Text = path;
            // Setting Text does not raise KeyUp, so the handler is called directly, letting the
            // screen react to the path as it would to typing.
            Screen.Call(screen, "textBoxFileLocation_KeyUp", location, new SWF.KeyEventArgs(SWF.Keys.L));
            get<SWF.Button>(screen, "buttonProceedForMatch").PerformClick();
            // The grid is read after the click, so the control returned holds this file's matches.
            return matchingOf(screen);
        }

        /// <summary>
        /// Makes the file and the school's pupils, opens Import CTF for a type and proceeds.
        /// </summary>
        private static CTFImportDetail start(string type)
        {
            // file() comes first because it resets the store and the settings the screen then
            // opens on.
            string path = file();
            CTFImportDetail screen = open(type);
            proceed(screen, path);
            return screen;
        }

        private static CTFPupilMathchingUserControl matchingOf(CTFImportDetail screen)
        {
            return get<CTFPupilMathchingUserControl>(screen, "cTFPupilMathchingUserControl");
        }

        private static CTFMatchingTableLayoutPanelControl grid(CTFPupilMathchingUserControl matching)
        {
            return get<CTFMatchingTableLayoutPanelControl>(matching, "ctfMatchingTableLayoutPanelControl");
        }

        private static SWF.Control cell(CTFPupilMathchingUserControl matching, int column, int row)
        {
            // Column comes before row. As the assertions read the grid, column 0 is the indicator,
            // 1 the file's pupil, 2 the positive match, 3 the potential matches and 4 the
            // selection.
            return grid(matching).GetControlFromPosition(column, row);
        }

        /// <summary>
        /// The text of a cell with the count of its second line, if any.
        /// </summary>
        private static string text(CTFPupilMathchingUserControl matching, int column, int row)
        {
            SWF.Control control = cell(matching, column, row);
            // For example, the potential-matches cell of row 0 holds "Abott, Benjamin" and a child
            // line "[1]", giving "Abott, Benjamin [1]". A cell with no child controls yields only
            // its trimmed text.
            return string.Join(" ", new[] { control.Text.Trim() }.Concat(control.Controls.Cast<SWF.Control>().Select(line => line.Text)));
        }

        private static void click(CTFPupilMathchingUserControl matching, int column, int row)
        {
            // Calls the click handler with the cell as sender, which selects that row and fills
            // the lists and panes for it.
            Screen.Call(matching, "control_Click", cell(matching, column, row), EventArgs.Empty);
        }

        private static string[] items(CTFPupilMathchingUserControl matching, string list)
        {
            return get<SWF.ListView>(matching, list).Items.Cast<SWF.ListViewItem>().Select(item => item.Text).ToArray();
        }

        /// <summary>
        /// The rows of a pupil pane: its heading, then name: value.
        /// </summary>
        private static string[] pane(CTFPupilMathchingUserControl matching, string name)
        {
            CTFPupilDetailsControl details = get<CTFPupilDetailsControl>(matching, name);
            // Empty subitems are dropped before joining, so a field with no value reads as its
            // name alone: "Former UPN", or "UPN" for a pupil without one, but "UPN: N000000000008"
            // when it is set.
            return new[] { get<SWF.Label>(details, "labelType").Text }.Concat(details.ListViewDetails.Items.Cast<SWF.ListViewItem>()
                .Select(item => string.Join(": ", item.SubItems.Cast<SWF.ListViewItem.ListViewSubItem>().Select(sub => sub.Text).Where(part => part != "")))).ToArray();
        }

        /// <summary>
        /// Double-clicks a pupil of the potential matches list of the row shown.
        /// </summary>
        private static void choose(CTFPupilMathchingUserControl matching, string name)
        {
            SWF.ListView potential = get<SWF.ListView>(matching, "listViewPotentialMatches");
            // Single throws when the name is missing or listed twice, so a wrong candidate list
            // fails here. The handler then acts on the selected item.
            potential.Items.Cast<SWF.ListViewItem>().Single(item => item.Text == name).Selected = true;
            Screen.Call(matching, "listView_DoubleClick", potential, EventArgs.Empty);
        }

        /// <summary>
        /// Clicks an item of the context menu of a cell.
        /// </summary>
        private static void menu(CTFPupilMathchingUserControl matching, int column, int row, string item)
        {
            // The menu items act on the cell stored in the strip's Tag, so the Tag is set before
            // the click. Each column has its own list of items, and the text must match exactly
            // one of them.
            grid(matching).ContextMenuStrip.Tag = cell(matching, column, row);
            grid(matching).RecordLevelMenuItems[column].Single(menuItem => menuItem.Text == item).PerformClick();
        }

        /// <summary>
        /// Matches the file with a process as the screen does, at a scale.
        /// </summary>
        private static List<CTFMatchingPupilValueCollection> matched(string path, int scale)
        {
            CTFImport process = new CTFImport();
            // Populate and the path setup must come before the file path and scale are set.
            // UpdatePreMatchTag then reads the file through the XPathDocument and fills the
            // combination collection returned below.
            process.Populate();
            process.InitializeCTFVersionCurrNAWXSLFilePaths();
            process.ImportInfoEntity.ImportFileAttribute.Value = path;
            process.ImportInfoEntity.CTFMatchingScale = scale;
            process.UpdatePreMatchTag(false, "T", "1111", "Hill Primary", "823", new XPathDocument(path), null, "ENG", "ENG");
            // One record per file pupil, in file order, which is why the tests index records by
            // pupil number.
            return process.CTFPupilMatchingCombinationCollectionData.GetRecordValueList();
        }

        private static string[] reportRows(CTFImportDetail screen)
        {
            string report = File.ReadAllText(get<CTFImport>(screen, "hostedProcess").ReportFile);
            // Skip(2) drops the text ahead of the first row and the first row itself, leaving the
            // 55 pupil rows. Cell tags become "|" and entities are decoded, e.g.
            // "N000000000000|Abbot, Ben|date|M|New pupil, placed on roll".
            return report.Split(new[] { "<tr>" }, StringSplitOptions.None).Skip(2)
                .Select(row => System.Net.WebUtility.HtmlDecode(row.Replace("</td><td>", "|").Replace("<td>", "").Replace("</td></tr>", ""))).ToArray();
        }

        [Fact]
        public void ProceedShowsTheMatchingGridPageByPage()
        {
            Ui.Run(delegate
            {
                string path = file();
                CTFPupilMathchingUserControl matching = proceed(open("GEN"), path);
                Assert.True(matching.Parent.Visible);
                Assert.Equal("Total Pupils In CTF File: 55", get<SWF.Label>(matching, "labelTotal").Text);
                // Page one shows file pupils 0 to 49 yet has 51 rows, and page two shows 50 to 54
                // in 6 rows, so each page carries one row beyond its pupils.
                Assert.Equal(51, grid(matching).RowCount);
                // Abbot, Ben has no positive match and one potential match (scale 2), so he
                // defaults to a new pupil.
                Assert.Equal(new[] { "Abbot, Ben", "No data found", "Abott, Benjamin [1]", "New Pupil" }, new[] { 1, 2, 3, 4 }.Select(column => text(matching, column, 0)));
                Assert.Equal(new[] { "Grey, Paul [1]", "Grey, Paul" }, new[] { 2, 4 }.Select(column => text(matching, column, 3)));
                // Rows 2 to 9, skipping Grey's row, which is checked above. Column 4 shows the
                // chosen pupil, or the state that blocks a choice for Blank, Lee and Stone.
                Assert.Equal(new[] { "Green, Gail", "Redd, Rose", "Invalid Pupil", "Conflicting Pupil", "Conflicting Pupil", "Patel, Ravi", "Twin, Amy" },
                    Enumerable.Range(2, 8).Where(row => row != 3).Select(row => text(matching, 4, row)));
                Assert.Equal(CTFMatchingLabelIndicatorControl.Pattern.TwoColorPatternGreenRed, ((CTFMatchingLabelIndicatorControl)cell(matching, 0, 4)).DefaultPatternType);

                SWF.Button next = get<SWF.Button>(matching, "buttonNextPage");
                SWF.Button previous = get<SWF.Button>(matching, "buttonPreviousPage");
                Assert.False(previous.Enabled);
                next.PerformClick();
                // Page two holds pupils 50 to 54. Newton52 is row 2 because rows restart at 0 on
                // every page.
                Assert.Equal(6, grid(matching).RowCount);
                Assert.Equal("Newton50, Sam", text(matching, 1, 0));
                Assert.Equal("Newton52, Sam", text(matching, 4, 2));
                Assert.False(next.Enabled);
                previous.PerformClick();
                Assert.Equal("Abbot, Ben", text(matching, 1, 0));
            });
        }

        /// <summary>
        /// Whether a cell of the grid has a real height and lies within the grid's view.
        /// </summary>
        private static bool shown(CTFPupilMathchingUserControl matching, int column, int row)
        {
            System.Drawing.Rectangle bounds = cell(matching, column, row).Bounds;
            // A cell counts as shown only when it is taller than 60 and lies wholly inside the
            // grid's client area, so a row scrolled half out of view does not pass.
            return bounds.Height > 60 && grid(matching).ClientRectangle.Contains(bounds);
        }

        [Fact]
        public void TheWheelScrollsThePageToItsLastRow()
        {
            Ui.Run(delegate
            {
                CTFPupilMathchingUserControl matching = matchingOf(start("GEN"));
                Assert.True(Enumerable.Range(0, 5).All(column => shown(matching, column, 0)));
                // Up to 50 notches, each with a delta of -120, which scrolls down by one notch.
                // Row 49 holds the last pupil of page one.
                for (int turn = 0; turn < 50 && !shown(matching, 1, 49); turn++)
                {
                    Screen.Call(grid(matching), "OnMouseWheel", new SWF.MouseEventArgs(SWF.MouseButtons.None, 0, 0, 0, -120));
                }
                Assert.True(Enumerable.Range(0, 5).All(column => shown(matching, column, 49)));
            });
        }

        [Fact]
        public void EachScaleWidensThePotentialMatchesOfTheSameBirth()
        {
            Ui.Run(delegate
            {
                string path = file();
                string[][] expected = {
                    new string[0], new[] { "Abott, Benjamin" }, new[] { "Abott, Benjamin", "Abbot, Bob" }, new[] { "Abott, Benjamin", "Abbot, Bob", "Adams, Bill" }
                };
                // Only the name rule widens with the scale. Hughes is found from scale 1, while
                // Twin, Amy for pupil 10 and Ravinder for pupil 8 join only from scale 2.
                for (int scale = 1; scale <= 4; scale++)
                {
                    List<CTFMatchingPupilValueCollection> records = matched(path, scale);
                    Assert.Equal(expected[scale - 1], records[0].MatchingPupils.Select(pupil => pupil.CompleteName));
                    Assert.Equal("Hughes, Sally", records[1].MatchingPupils.Single().CompleteName);
                    Assert.Equal(scale > 1 ? 1 : 0, records[10].MatchingPupils.Count);
                    Assert.Equal(new[] { "Patel, Ravi" }.Concat(scale > 1 ? new[] { "Patel, Ravinder" } : new string[0]), records[8].MatchingPupils.Select(pupil => pupil.CompleteName));
                }
            });
        }

        [Fact]
        public void TheIndicatorTellsThePositiveMatchTheAlternativesAndTheConflicts()
        {
            Ui.Run(delegate
            {
                List<CTFMatchingPupilValueCollection> records = matched(file(), 2);
                // Read against the school's pupils at scale 2: rows 0, 1 and 10 have only
                // candidates, rows 2, 3 and 9 a clean match, row 4 a match with an error, and rows
                // 5, 6 and 7 an invalid or conflicting pupil. Row 8 has a match plus a candidate,
                // and row 11 has nothing.
                Assert.Equal(new[] {
                    CTFEnumRecordColor.Blue_Defaulted_WithAlternatives, CTFEnumRecordColor.Blue_Defaulted_WithAlternatives, CTFEnumRecordColor.GreenOnly,
                    CTFEnumRecordColor.GreenOnly, CTFEnumRecordColor.Green_Red, CTFEnumRecordColor.Red, CTFEnumRecordColor.Red_DefaultedWithAlternatives,
                    CTFEnumRecordColor.Red_Blue, CTFEnumRecordColor.Green_DefaultedWithAlternatives, CTFEnumRecordColor.GreenOnly,
                    CTFEnumRecordColor.Blue_Defaulted_WithAlternatives, CTFEnumRecordColor.Blue
                }, records.Take(12).Select(record => record.DisplayItemRecordColor).ToArray());
                // Blank, Beth is invalid because her gender is the empty string.
                Assert.Equal(new[] { "The pupil's surname, forename, date of birth or gender is missing." }, records[5].ErrorForCTFPupil.Select(error => error.ErrorMessege));
                Assert.Equal(new[] { "Other, One", "Other, Two" }, records[7].ErrorForCTFPupil.Select(error => error.CompleteName));
                Assert.Equal("The school's pupil with this UPN has another date of birth or gender.", records[4].ErrorForCTFPupil.Single().ErrorMessege);
                Assert.Equal("Redd, Rose", records[4].MatchedPupil.CompleteName);
                // Grey, Paul is a positive match even though he is pre-admission.
                Assert.False(records[3].MatchedPupil.IsOnRoll);
                // The two Lee rows leave no match chosen at all.
                Assert.Null(records[6].MatchedPupil);
            });
        }

        [Fact]
        public void ARowShowsItsPupilAndCandidatesAndHowTheyDiffer()
        {
            Ui.Run(delegate
            {
                CTFPupilMathchingUserControl matching = matchingOf(start("GEN"));
                // Row 8 is Patel, Ravi: the UPN match goes to the positive list and Ravinder to
                // the potential list.
                click(matching, 1, 8);
                Assert.Equal(new[] { "Patel, Ravi" }, items(matching, "listViewPositiveMatch"));
                Assert.Equal(new[] { "Patel, Ravinder" }, items(matching, "listViewPotentialMatches"));
                Assert.Equal(new[] { "CTF Pupil Details", "UPN: N000000000008", "Former UPN", "Surname: Patel", "Forename: Ravi", "Middle Names",
                    "Date of Birth: " + born(8).ToShortDateString(), "Gender: M" }, pane(matching, "ctfPupilDisplay"));
                // Until a candidate is selected, the related pane shows an empty heading and "No
                // data found.".
                Assert.Equal(new[] { "", "No data found." }, pane(matching, "ctfPupilRelatedInformationControl"));

                SWF.ListView potential = get<SWF.ListView>(matching, "listViewPotentialMatches");
                potential.Items[0].Selected = true;
                Assert.Equal("Admitted Pupil Details", pane(matching, "ctfPupilRelatedInformationControl")[0]);
                // The tooltip is built in the hover handler, so it is only checked after the call.
                Screen.Call(matching, "listViewPotentialMatches_ItemMouseHover", potential, new SWF.ListViewItemMouseHoverEventArgs(potential.Items[0]));
                Assert.EndsWith("Mismatch: UPN, Forename differ", potential.Items[0].ToolTipText);

                // The conflicting row lists one error line per school pupil that holds upn(7), and
                // it shows the navigate link.
                click(matching, 1, 7);
                string[] errors = pane(matching, "ctfPupilRelatedInformationControl");
                Assert.Equal("Error found for CTF Pupil", errors[0]);
                Assert.StartsWith("Other, One: More than one pupil of the school has", errors[1]);
                Assert.StartsWith("Other, Two: ", errors[2]);
                Assert.True(get<SWF.LinkLabel>(matching, "linkLabelNavigate").Visible);
                // Clicking a potential-matches cell shows that candidate; Abott, Benjamin has no
                // UPN, so that line is only "UPN".
                click(matching, 3, 0);
                Assert.Equal(new[] { "Admitted Pupil Details", "UPN", "Former UPN", "Surname: Abott", "Forename: Benjamin" }, pane(matching, "ctfPupilRelatedInformationControl").Take(5));
            });
        }

        [Fact]
        public void DoubleClickChoosesAMatchAndAPupilChosenForAnotherRowAsksFirst()
        {
            Ui.Run(delegate
            {
                CTFPupilMathchingUserControl matching = matchingOf(start("GEN"));
                click(matching, 1, 0);
                choose(matching, "Abott, Benjamin");
                Assert.Equal("Abott, Benjamin", text(matching, 4, 0));
                Assert.Equal("Matched On-Roll Pupil Details", pane(matching, "ctfPupilRelatedInformationControl")[0]);

                // Twin, Ann's only candidate, Twin, Amy, is already the match for row 9, so
                // choosing her asks first.
                click(matching, 1, 10);
                using (Answer keep = new Answer("No"))
                {
                    choose(matching, "Twin, Amy");
                    Assert.Contains("Selected pupil is already matched for CTF Pupil Twin, Amy.", keep.Text);
                }
                // Answering No leaves both rows as they were.
                Assert.Equal(new[] { "Twin, Amy", "New Pupil" }, new[] { 9, 10 }.Select(row => text(matching, 4, row)));
                using (new Answer("Yes"))
                {
                    choose(matching, "Twin, Amy");
                }
                // Answering Yes moves Twin, Amy to row 10 and turns row 9 into a new pupil. A
                // pupil is kept for one row only, as Single confirms.
                Assert.Equal(new[] { "New Pupil", "Twin, Amy" }, new[] { 9, 10 }.Select(row => text(matching, 4, row)));
                Assert.Equal("Twin, Ann", matching.DataSource.AllMatchedPupilsCollection.Single(record => record.MatchedPupil.CompleteName == "Twin, Amy").CTFPupil.CompleteName);
            });
        }

        [Fact]
        public void TheRowMenuAddsAsNewDoesNotImportOrRemovesTheSelection()
        {
            Ui.Run(delegate
            {
                CTFPupilMathchingUserControl matching = matchingOf(start("GEN"));
                // Newton11 has no candidates: "Do not import" marks it, and "Add as a new pupil"
                // turns it back.
                menu(matching, 1, 11, "Do not import this pupil");
                Assert.Equal("Pupil will not import", text(matching, 4, 11));
                menu(matching, 1, 11, "Add as a new pupil");
                Assert.Equal("New Pupil", text(matching, 4, 11));
                // Removing a clean UPN match makes the row a new pupil. Removing Redd's match
                // brings back the conflict her date error raises.
                menu(matching, 4, 2, "Remove selection");
                Assert.Equal("New Pupil", text(matching, 4, 2));
                menu(matching, 4, 4, "Remove selection");
                Assert.Equal("Conflicting Pupil", text(matching, 4, 4));
                // Green and Redd are gone from the matched collection, and the rest stay in row
                // order.
                Assert.Equal(new[] { "Grey, Paul", "Patel, Ravi", "Twin, Amy", "Newton52, Sam" }, matching.DataSource.AllMatchedPupilsCollection.Select(record => record.MatchedPupil.CompleteName));
            });
        }

        [Fact]
        public void TheIndicatorLegendAndTheReadOnlyScaleOpenFromTheirLinks()
        {
            Ui.Run(delegate
            {
                CTFPupilMathchingUserControl matching = matchingOf(start("GEN"));
                List<string> seen = new List<string>();
                using (new Answer("-", delegate (SWF.Form dialog)
                {
                    // Each dialog's title and the texts of its first control's children are
                    // recorded before it is closed, so both links can be checked from one list.
                    seen.Add(dialog.Text + ": " + string.Join("|", dialog.Controls[0].Controls.Cast<SWF.Control>().Select(control => control.Text)));
                    dialog.Close();
                }))
                {
                    Screen.Call(matching, "linkLabelIndicator_LinkClicked", null, null);
                    Screen.Call(matching, "linkLabelScalePrecision_LinkClicked", null, null);
                }
                Assert.Contains(seen, text => text.StartsWith("CTF Matching Indicators: ") && text.Contains("|Valid CTF record for a new pupil.|"));
                Assert.Contains(seen, text => text.StartsWith("CTF Matching Scale - Read Only: "));
            });
        }

        [Fact]
        public void AScaleChangedAtThePromptIsStoredAndWidensTheMatches()
        {
            Ui.Run(delegate
            {
                string path = file();
                CTFImportDetail screen = new CTFImportDetail("GEN", "GEN");
                // The first Answer takes the scale prompt and the second the scale dialog. Only
                // the CTFMatchingPrecisionControl dialog gets its button clicked.
                using (new Answer("Yes"))
                using (Answer scale = new Answer("Set Scale", delegate (SWF.Form dialog)
                {
                    if (dialog is CTFMatchingPrecisionControl)
                    {
                        SWF.Control scales = dialog.Controls[0];
                        get<SWF.Button>(scales, "buttonMarkerFirstChar").PerformClick();
                    }
                }))
                {
                    Ui.Show(screen);
                    painted(scale);
                    Assert.Contains("Selecting scale 4 will set the CTF Matching Screen to include:", scale.Text);
                }
                // A reload shows that the chosen scale was written to the store, not only kept on
                // the screen.
                TestDatabase.Reload();
                Assert.Equal(4, Database.Table("CTFSettings").Rows[0]["MatchingScale"]);
                CTFPupilMathchingUserControl matching = proceed(screen, path);
                // At scale 4, Abott, Benjamin, Abbot, Bob and Adams, Bill all qualify, hence
                // "[3]".
                Assert.Equal("Abott, Benjamin [3]", text(matching, 3, 0));
                Assert.Equal(4, matching.ScalePrecision);
            });
        }

        [Fact]
        public void ThePreImportReportTellsWhatHappensToEachPupilAndStoresNothing()
        {
            Ui.Run(delegate
            {
                CTFImportDetail screen = start("GEN");
                CTFPupilMathchingUserControl matching = matchingOf(screen);
                // Row 11 is marked before the preview, so the report shows the user's choice as
                // well as the invalid and conflicting rows.
                menu(matching, 1, 11, "Do not import this pupil");
                get<SWF.Button>(screen, "buttonPreviewReport").PerformClick();
                string[] rows = reportRows(screen);
                Assert.Equal(55, rows.Length);
                Assert.Equal("N000000000000|Abbot, Ben|" + born(0).ToShortDateString() + "|M|New pupil, placed on roll", rows[0]);
                Assert.EndsWith("|Matched to Grey, Paul (pre-admission)", rows[3]);
                Assert.EndsWith("|Not imported: The pupil's surname, forename, date of birth or gender is missing.", rows[5]);
                Assert.EndsWith("|Not imported: The pupil conflicts with pupils of the school and no match was chosen.", rows[7]);
                Assert.EndsWith("|Not imported: The pupil was marked not to be imported.", rows[11]);
                TestDatabase.Reload();
                // Still the 17 school pupils after the preview.
                Assert.Equal(17, Database.Table("Pupil").Rows.Count);
            });
        }

        [Fact]
        public void ImportCTFImportsThePupilsAsMatchedLogsItAndShowsTheLogs()
        {
            Ui.Run(delegate
            {
                CTFImportDetail screen = start("GEN");
                CTFPupilMathchingUserControl matching = matchingOf(screen);
                // Hughes is matched to the pre-admission pupil instead of being added.
                click(matching, 1, 1);
                choose(matching, "Hughes, Sally");
                menu(matching, 1, 11, "Do not import this pupil");
                using (new Answer("Yes"))
                {
                    get<SWF.Button>(screen, "buttonImport").PerformClick();
                }
                Assert.Equal("CTF Import Report", Path.GetFileName(get<CTFImport>(screen, "hostedProcess").ReportFile).Substring(0, 17));
                Assert.Contains("Abbot, Ben|" + born(0).ToShortDateString() + "|M|New pupil, placed on roll", string.Join("\n", reportRows(screen)));
                Assert.True(get<SWF.GroupBox>(screen, "groupBoxExceptionLog").Visible && get<SWF.GroupBox>(screen, "groupBoxEditOnRoll").Visible);
                // The four exceptions are Blank (no gender), Lee (duplicates), Stone (upn(7)
                // conflict) and Newton11 (marked not to import).
                Assert.Equal(4, get<MaintainedListView>(screen, "maintainedListViewException").listViewMaintained.Items.Count);
                Assert.Equal(44, get<Grid2>(screen, "gridControlEnrollmentStatus").Controls.OfType<SWF.DataGridView>().Single().Rows.Count);

                TestDatabase.Reload();
                // 55 pupils, minus 4 exceptions, minus 7 matched rows (pupils 1, 2, 3, 4, 8, 9 and
                // 52), leaves 44 new pupils; 17 + 44 = 61.
                Assert.Equal(61, Database.Table("Pupil").Rows.Count);
                Assert.Equal(new[] { 55, 44, 54 }, new[] { "PupilInFile", "PupilAdded", "PupilProcessed" }.Select(column => (int)Database.Table("CTFImportLog").Rows[0][column]));
                Assert.Equal(new[] { "Blank", "Lee", "Stone", "Newton11" }, Database.Table("CTFImportException").Rows.Cast<DataRow>().Select(row => row["Surname"]));
                // Hughes is not duplicated, Newton11 was not added, and Newton12 was added once.
                Assert.Equal(new[] { 1, 0, 1 }, new[] { "Hughes", "Newton11", "Newton12" }.Select(surname => Database.Table("Pupil").Rows.Cast<DataRow>().Count(row => (string)row["Surname"] == surname)));

                using (new Answer("Yes"))
                {
                    // Importing the same file again adds no pupils.
                    get<SWF.Button>(screen, "buttonImport").PerformClick();
                }
                TestDatabase.Reload();
                Assert.Equal(61, Database.Table("Pupil").Rows.Count);
            });
        }

        [Fact]
        public void ExtendedAndFullImportsAddTheFilesDataToThePupilsTheUserChoseAndAddingNewPupilsDoesNot()
        {
            Ui.Run(delegate
            {
                foreach (string type in new[] { "PupExt", "GEN", "PupAdd" })
                {
                    // start resets the store each time, so the three types run independently.
                    CTFImportDetail screen = start(type);
                    CTFPupilMathchingUserControl matching = matchingOf(screen);
                    click(matching, 1, 0);
                    choose(matching, "Abott, Benjamin");
                    using (new Answer("Yes"))
                    {
                        get<SWF.Button>(screen, "buttonImport").PerformClick();
                    }
                    TestDatabase.Reload();
                    DataRow[] pupils = Database.Table("Pupil").Rows.Cast<DataRow>().ToArray();
                    // For GEN and PupAdd, 55 minus 3 exceptions minus 7 matches (0, 2, 3, 4, 8, 9,
                    // 52) gives 45 new pupils, 62 in all. PupExt adds none.
                    Assert.Equal(type == "PupExt" ? 17 : 62, pupils.Length);
                    // The ethnicity reaches the chosen pupil under PupExt and GEN but not under
                    // PupAdd.
                    Assert.Equal(type == "PupAdd" ? new object[0] : new object[] { "Abott" }, pupils.Where(row => Equals(row["Ethnicity"], "WBRI")).Select(row => row["Surname"]));
                    // Row 10 is Twin, Ann, a new pupil, which PupExt reports as not added.
                    Assert.Equal(type == "PupExt", reportRows(screen)[10].Contains("The pupil is not in the school: new pupils are not added."));
                }
            });
        }

        [Fact]
        public void RefreshReadsTheSchoolAgainAndKeepsTheMatchesAndTheSelectedPupil()
        {
            Ui.Run(delegate
            {
                CTFImportDetail screen = start("GEN");
                CTFPupilMathchingUserControl matching = matchingOf(screen);
                click(matching, 1, 0);
                choose(matching, "Abott, Benjamin");
                // Manual choices on rows 0, 2 and 8 are made before the refresh, and clicking
                // column 2 of row 1 selects Hughes.
                menu(matching, 1, 2, "Do not import this pupil");
                menu(matching, 4, 8, "Remove selection");
                click(matching, 2, 1);
                // Added after matching, so the refresh must read the store again to match row 12
                // by UPN.
                pupil(upn(12), "Newton12", "Sam", "F", born(12), CTFImport.OnRoll);
                Database.Commit();
                get<SWF.Button>(screen, "buttonRefresh").PerformClick();
                Assert.Equal(new[] { "Abott, Benjamin", "New Pupil", "Pupil will not import", "New Pupil", "Newton12, Sam" },
                    new[] { 0, 1, 2, 8, 12 }.Select(row => text(matching, 4, row)));
                Assert.Equal(1, grid(matching).GetRow(grid(matching).SelectedControl));
                Assert.Equal(upn(1), matching.DataSource.SelectedPupilUPN);
            });
        }

        [Fact]
        public void EditPupilAndGoToBrowserLeadToThePupilScreens()
        {
            Ui.Run(delegate
            {
                string path = file();
                Program main = new Program();
                main.Show();
                SWF.ToolStripMenuItem menu = (SWF.ToolStripMenuItem)main.MainMenuStrip.Items[0];
                using (Answer prompt = new Answer("No"))
                using (new Answer("Select", delegate (SWF.Form dialog)
                {
                    if (dialog is CTFSelectMenu)
                    {
                        get<SWF.ListView>(dialog, "listViewSelects").Items.Cast<SWF.ListViewItem>().Single(item => item.Text == "Full CTF import").Selected = true;
                    }
                }))
                {
                    menu.DropDownItems.Cast<SWF.ToolStripItem>().Single(item => item.Text == "&Import CTF").PerformClick();
                    painted(prompt);
                }
                // The import screen opens inside a window owned by the main form, whose first
                // control is CTFImportDetail.
                CTFImportDetail screen = (CTFImportDetail)main.OwnedForms.OfType<AbstractComponentWindow>().Single().Controls[0];
                proceed(screen, path);
                CTFPupilMathchingUserControl matching = proceed(screen, path);
                SWF.LinkLabel link = get<SWF.LinkLabel>(matching, "linkLabelNavigate");
                // Selects Grey, Paul, who has no UPN, so the pupil screen's message shows "UPN:"
                // empty.
                click(matching, 4, 3);
                using (Answer pupilScreen = new Answer("OK"))
                {
                    Screen.Call(matching, "linkLabelNavigate_LinkClicked", link, new SWF.LinkLabelLinkClickedEventArgs(link.Links[0], SWF.MouseButtons.Left));
                    Assert.Equal("Common Transfer File: Route 76 from CTFPupilMathchingUserControl\n\nGrey, Paul\nUPN: \nDate of birth: "
                        + born(3).ToShortDateString() + "\nGender: M", pupilScreen.Text);
                }
                using (Answer browser = new Answer("OK"))
                {
                    // The first item of the link's context menu opens the browser with no pupil
                    // chosen.
                    link.ContextMenuStrip.Items[0].PerformClick();
                    Assert.Equal("Common Transfer File: Route 6 from CTFImportDetail\n\nThe browser opens with no pupil chosen.", browser.Text);
                }
            });
        }
    }
}
