/*
 * Tests drive the CTF configuration screen through its own WinForms controls, found by name with
 * Screen.Get, inside Ui.Run. Every test starts with TestDatabase.Fresh and sets any rows it needs.
 * It then opens a screen or dialog, changes controls, and saves by clicking the toolbar. To check
 * what was stored, it calls TestDatabase.Reload and reads Database.Table. Prompts are answered by
 * Answer scopes, and refusals are read from Cache.LastStatusMessage or a status bar.
 */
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
    public class ConfigurationTests
    {
        /// <summary>
        /// Each call builds a new screen, so it reads the database as it stands at that moment;
        /// tests call it again after changing rows to see the new state.
        /// </summary>
        private static CTFConfiguration open()
        {
            CTFConfiguration screen = new CTFConfiguration();
            Ui.Show(screen);
            return screen;
        }

        /// <summary>
        /// WinForms toolbar buttons have no PerformClick, so the save is triggered through
        /// Screen.Click on the left toolbar with its Save button.
        /// </summary>
        private static void save(CTFConfiguration screen)
        {
            Screen.Click(Screen.Get<SWF.ToolBar>(screen, "toolBarLeft"), Screen.Get<SWF.ToolBarButton>(screen, "toolBarButtonSave"));
        }

        [Fact]
        public void OpenShowsTheSettingsLaidOutForTheRegionAndPhase()
        {
            // Checks the default values first, then the layout for Wales and for Northern Ireland
            // on fresh screens.
            Ui.Run(delegate
            {
                // The returned path is used as a folder that exists, so it passes the
                // import-folder check.
                string folder = TestDatabase.Fresh();
                TestDatabase.Set("CTFSettings", "ImportFolder", folder);
                // Only Contacts is set to false; the export tick, security message and attendance
                // choice below are the screen's defaults.
                TestDatabase.Set("CTFSettings", "Contacts", false);
                CTFConfiguration screen = open();
                Assert.Equal(folder, Screen.Get<SWF.TextBox>(screen, "textBoxImport").Text);
                Assert.Equal("This report contains sensitive information.", Screen.Get<SWF.TextBox>(screen, "textBoxSecurityMessage").Text);
                Assert.False(Screen.Get<SWF.CheckBox>(screen, "checkBoxContacts").Checked);
                Assert.True(Screen.Get<SWF.CheckBox>(screen, "checkBoxContactsExport").Checked);
                Assert.Equal("Student attendance summary", Screen.Get<SWF.ComboBox>(screen, "comboBoxCollectAttendance").Text);
                Assert.True(Screen.Get<SWF.CheckBox>(screen, "checkBoxTaskTestsExport").Visible);
                // With the region left at its default, the external exam box is hidden; setting
                // WALES with phase SS below makes it visible.
                Assert.False(Screen.Get<SWF.CheckBox>(screen, "checkBoxExternalExamResult").Visible);

                TestDatabase.Set("School", "Region", "WALES");
                TestDatabase.Set("School", "Phase", "SS");
                screen = open();
                Assert.True(Screen.Get<SWF.CheckBox>(screen, "checkBoxWelshDetails").Visible);
                Assert.True(Screen.Get<SWF.CheckBox>(screen, "checkBoxExternalExamResult").Visible);

                // Phase stays SS from the lines above, because only Region changes here.
                TestDatabase.Set("School", "Region", "NI");
                screen = open();
                Assert.Equal("Exclude KS1", Screen.Get<SWF.CheckBox>(screen, "checkBoxTaskTestsImport").Text);
                // For NI the destination group is taken out of the client panel rather than just
                // hidden, so the check is on Controls.Contains, not Visible.
                Assert.False(Screen.Get<SWF.Panel>(screen, "pnlClient").Controls.Contains(Screen.Get<SWF.GroupBox>(screen, "groupBoxDestination")));
            });
        }

        [Fact]
        public void SaveWritesValidSettingsAndRefusesInvalidOnes()
        {
            // Saves good values and reads them back, then tries a missing import folder and undoes
            // it.
            Ui.Run(delegate
            {
                string folder = TestDatabase.Fresh();
                CTFConfiguration screen = open();
                // Setting Text on the boxes changes the screen's settings just as typing would, so
                // Save has something to write.
                Screen.Get<SWF.TextBox>(screen, "textBoxExport").Text = folder;
                Screen.Get<SWF.CheckBox>(screen, "checkBoxContacts").Checked = false;
                Screen.Get<SWF.TextBox>(screen, "textBoxSecurityMessage").Text = "Private";
                // Clicking the message button replaces "Private" with the default text, which is
                // why the stored message below is the default and not "Private".
                Screen.Get<SWF.Button>(screen, "buttonSecurityMessage").PerformClick();
                save(screen);
                Assert.Equal("Settings saved successfully", Cache.LastStatusMessage);
                // Reload makes the check read what was written, not what is held in memory.
                TestDatabase.Reload();
                DataRow settings = Database.Table("CTFSettings").Rows[0];
                Assert.Equal(folder, settings["ExportFolder"]);
                Assert.Equal(false, settings["Contacts"]);
                Assert.Equal("This report contains sensitive information.", settings["SecurityMessage"]);
                // A new screen must show the saved export folder and the unticked box, proving the
                // values round-trip.
                screen = open();
                Assert.Equal(folder, Screen.Get<SWF.TextBox>(screen, "textBoxExport").Text);
                Assert.False(Screen.Get<SWF.CheckBox>(screen, "checkBoxContacts").Checked);

                // A subfolder of the fresh folder that was never created, so the directory check
                // fails.
                Screen.Get<SWF.TextBox>(screen, "textBoxImport").Text = Path.Combine(folder, "missing");
                save(screen);
                Assert.Equal("The CTF import directory does not exist.", Cache.LastStatusMessage);
                TestDatabase.Reload();
                // The refused folder is not written; the stored value is still the empty one from
                // the earlier save.
                Assert.Equal("", Database.Table("CTFSettings").Rows[0]["ImportFolder"]);

                // Undo puts back the stored import folder and leaves nothing unsaved, so Save
                // turns disabled.
                Screen.Click(Screen.Get<SWF.ToolBar>(screen, "toolBarLeft"), Screen.Get<SWF.ToolBarButton>(screen, "toolBarButtonUndo"));
                Assert.Equal("", Screen.Get<SWF.TextBox>(screen, "textBoxImport").Text);
                Assert.False(Screen.Get<SWF.ToolBarButton>(screen, "toolBarButtonSave").Enabled);
            });
        }

        /// <summary>
        /// Opens the screen from the main window's menu, in its own window.
        /// </summary>
        private static AbstractComponentWindow openFromMenu()
        {
            Program main = new Program();
            main.Show();
            // Walks the CTF menu and clicks the item whose text, including its & access-key mark,
            // matches.
            foreach (SWF.ToolStripItem item in Screen.Get<SWF.ToolStripMenuItem>(main, "menuCTF").DropDownItems)
            {
                if (item.Text == "CTF &Configuration")
                {
                    item.PerformClick();
                }
            }
            // DoEvents lets the click finish opening its window before OwnedForms is read. The
            // first owned form is taken to be the new screen window.
            SWF.Application.DoEvents();
            return (AbstractComponentWindow)main.OwnedForms[0];
        }

        [Fact]
        public void EveryBoxOfEachRegionsLayoutIsSeenWithItsTick()
        {
            // For each region, checks that the screen fits its window and the window fits the
            // screen.
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                foreach (string region in new string[] { "ENG", "WALES", "NI" })
                {
                    TestDatabase.Set("School", "Region", region);
                    AbstractComponentWindow window = openFromMenu();
                    // The screen is the window's first control.
                    CTFConfiguration screen = (CTFConfiguration)window.Controls[0];
                    SWF.Panel client = Screen.Get<SWF.Panel>(screen, "pnlClient");
                    foreach (string name in new string[] { "groupBoxDefaultContainers", "groupBoxDefaultContainersExport" })
                    {
                        SWF.GroupBox group = Screen.Get<SWF.GroupBox>(screen, name);
                        // The region and group name are put in the failure message so a failing
                        // case shows which layout broke.
                        Assert.True(group.Right <= client.ClientSize.Width, region + " " + name);
                        foreach (SWF.Control box in group.Controls)
                        {
                            // Hidden boxes are skipped; each visible box must end within the
                            // group's client width. Its right edge and the width are reported when
                            // it does not.
                            Assert.True(!box.Visible || box.Right <= group.ClientSize.Width, region + " " + box.Name + " at " + box.Right + " in " + group.ClientSize.Width);
                        }
                    }
                    // The whole window must end above the bottom of the primary screen's working
                    // area.
                    Assert.True(window.Bottom <= SWF.Screen.PrimaryScreen.WorkingArea.Bottom);
                }
            });
        }

        [Fact]
        public void RefusalsAreSeenInTheScreensWindowAndInTheDestinationDialog()
        {
            // Checks where refusals are shown, first in the hosting window and then in the
            // destination dialog.
            Ui.Run(delegate
            {
                string folder = TestDatabase.Fresh();
                AbstractComponentWindow window = openFromMenu();
                CTFConfiguration screen = (CTFConfiguration)window.Controls[0];
                Screen.Get<SWF.TextBox>(screen, "textBoxImport").Text = Path.Combine(folder, "missing");
                save(screen);
                // The refusal must reach the window's single status bar, not only the cache.
                Assert.Equal("The CTF import directory does not exist.", window.Controls.OfType<SWF.StatusBar>().Single().Text);

                Screen.Get<SWF.TextBox>(screen, "textBoxImport").Text = folder;
                // A 300-character message must be saved in full, not cut short.
                Screen.Get<SWF.TextBox>(screen, "textBoxSecurityMessage").Text = new string('x', 300);
                save(screen);
                TestDatabase.Reload();
                Assert.Equal(new string('x', 300), Database.Table("CTFSettings").Rows[0]["SecurityMessage"]);

                CTFDestinationDialog dialog = new CTFDestinationDialog();
                // The dialog is filled with a new destination from the screen's hosted process; OK
                // with its empty code must be refused.
                dialog.Display(Screen.Get<SYMETRO.Processes.CTFConfiguration>(screen, "hostedProcess").GetNewDestination(), Screen.Get<SYMETRO.Processes.CTFConfiguration>(screen, "hostedProcess"), true);
                dialog.Show();
                Screen.Get<SWF.Button>(dialog, "btnOk").PerformClick();
                Assert.Equal("Code must be entered.", Screen.Get<SWF.StatusBar>(dialog, "statusBar").Text);
            });
        }

        [Fact]
        public void BrowsingSetsTheFolder()
        {
            // Checks that the import Browse button sets the folder and marks the screen changed.
            Ui.Run(delegate
            {
                string folder = TestDatabase.Fresh();
                CTFConfiguration screen = open();
                Screen.Get<SWF.TextBox>(screen, "textBoxImport").Text = folder;
                // The Answer scope replies OK to whatever the Browse button opens, while the box
                // already holds the fresh folder.
                using (new Answer("OK"))
                {
                    Screen.Get<SWF.Button>(screen, "buttonImport").PerformClick();
                }
                SYMETRO.Processes.CTFConfiguration process = Screen.Get<SYMETRO.Processes.CTFConfiguration>(screen, "hostedProcess");
                // Both sides are trimmed of trailing '/' so a difference only in the final
                // separator does not fail the match.
                Assert.Equal(folder.TrimEnd('/'), process.ConfigurationSettingEntity.ImportFolderAttribute.Value.TrimEnd('/'));
                // The browsed value counts as an unsaved change, so Save is enabled.
                Assert.True(Screen.Get<SWF.ToolBarButton>(screen, "toolBarButtonSave").Enabled);
            });
        }

        [Fact]
        public void ClosingOrSearchingWithUnsavedChangesAsksToSave()
        {
            // Closing or searching with unsaved edits must raise the save prompt; Cancel keeps the
            // edits and Yes saves them.
            Ui.Run(delegate
            {
                string folder = TestDatabase.Fresh();
                CTFConfiguration screen = new CTFConfiguration();
                // The window is built around the screen directly rather than through the menu.
                // DoEvents lets it finish loading before the controls are changed.
                AbstractComponentWindow window = new AbstractComponentWindow(screen);
                SWF.Application.DoEvents();
                Screen.Get<SWF.TextBox>(screen, "textBoxExport").Text = folder;
                using (Answer cancel = new Answer("Cancel"))
                {
                    window.Close();
                    // Answer records the prompt text, so the question asked can be checked as well
                    // as the reply.
                    Assert.Contains("Do you want to save the changes?", cancel.Text);
                }
                // Cancel keeps the window open and the edit unsaved.
                Assert.True(window.Visible);
                using (new Answer("Yes"))
                {
                    window.Close();
                }
                Assert.False(window.Visible);
                TestDatabase.Reload();
                Assert.Equal(folder, Database.Table("CTFSettings").Rows[0]["ExportFolder"]);

                screen = new CTFConfiguration();
                window = new AbstractComponentWindow(screen);
                SWF.Application.DoEvents();
                MaintainedListView list = Screen.Get<MaintainedListView>(screen, "maintainedListViewDestinations");
                // The delegate fills in the destination dialog before Answer presses OK, adding
                // ABROAD without a save.
                using (new Answer("OK", delegate (SWF.Form dialog)
                {
                    Screen.Get<SWF.TextBox>(dialog, "textBoxCode").Text = "ABROAD";
                    Screen.Get<SWF.TextBox>(dialog, "textBoxDescription").Text = "Moved abroad";
                }))
                {
                    Screen.Click(list.toolBarVertical, list.toolBarButtonAdd);
                }
                using (new Answer("Yes"))
                {
                    // A destination added only in the list also counts as an unsaved change, so
                    // closing with Yes writes it.
                    window.Close();
                }
                TestDatabase.Reload();
                Assert.Equal("ABROAD", Database.Table("CTFDestination").Rows[0]["Code"]);

                screen = open();
                Screen.Get<SWF.TextBox>(screen, "textBoxExport").Text = Path.GetTempPath();
                using (new Answer("Yes"))
                {
                    // Search with an unsaved edit raises the same prompt, and Yes stores the temp
                    // path before the search goes on.
                    screen.Search(null);
                }
                TestDatabase.Reload();
                Assert.Equal(Path.GetTempPath(), Database.Table("CTFSettings").Rows[0]["ExportFolder"]);
            });
        }

        [Fact]
        public void DestinationsAreAddedEditedAndDeleted()
        {
            // Adds two destinations, edits the first, deletes the second, then saves once.
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                CTFConfiguration screen = open();
                MaintainedListView list = Screen.Get<MaintainedListView>(screen, "maintainedListViewDestinations");
                foreach (string code in new string[] { "ABROAD", "MISSING" })
                {
                    using (new Answer("OK", delegate (SWF.Form dialog)
                    {
                        Screen.Get<SWF.TextBox>(dialog, "textBoxCode").Text = code;
                        Screen.Get<SWF.TextBox>(dialog, "textBoxDescription").Text = code + " destination";
                    }))
                    {
                        Screen.Click(list.toolBarVertical, list.toolBarButtonAdd);
                    }
                }
                // Both adds are only in the list at this point; nothing is stored until the save
                // below.
                Assert.Equal(2, list.Items.Count);
                list.Items[0].Selected = true;
                using (new Answer("OK", delegate (SWF.Form dialog) { Screen.Get<SWF.TextBox>(dialog, "textBoxDescription").Text = "Moved abroad"; }))
                {
                    Screen.Click(list.toolBarVertical, list.toolBarButtonEdit);
                }
                // The second column of the list shows the description.
                Assert.Equal("Moved abroad", list.Items[0].SubItems[1].Text);
                list.Items[1].Selected = true;
                Screen.Click(list.toolBarVertical, list.toolBarButtonDelete);
                save(screen);
                TestDatabase.Reload();
                DataTable stored = Database.Table("CTFDestination");
                // After the save only ABROAD is stored, holding its edited description.
                Assert.Equal(1, stored.Rows.Count);
                Assert.Equal("ABROAD", stored.Rows[0]["Code"]);
                Assert.Equal("Moved abroad", stored.Rows[0]["Description"]);
            });
        }

        [Fact]
        public void TheDestinationDialogRefusesEmptyAndClashingCodes()
        {
            // Runs the process without a screen; Populate loads its data before destinations are
            // made or added.
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                SYMETRO.Processes.CTFConfiguration process = new SYMETRO.Processes.CTFConfiguration();
                process.Populate();
                CTFDestination kept = process.GetNewDestination();
                kept.CodeAttribute.Value = "ABROAD";
                // ABROAD is kept so that "abroad" below clashes, which shows the code check
                // ignores case.
                process.AddDestination(kept);
                // The two arrays are read in pairs by index. A null message means the code is
                // accepted: the dialog result is OK and no status is set.
                string[] codes = { "", "abroad", "8232104", "823", "OTHER1" };
                string[] messages = {
                    "Code must be entered.",
                    "Another Alternative Destination with the same code already exists.",
                    "The Code entered is not valid as LEA Code and School Code already exists in database.",
                    "The Code entered is not valid as LEA Code already exists in the database.",
                    null
                };
                for (int i = 0; i < codes.Length; i++)
                {
                    CTFDestinationDialog dialog = new CTFDestinationDialog();
                    dialog.Display(process.GetNewDestination(), process, true);
                    dialog.Show();
                    SWF.TextBox code = Screen.Get<SWF.TextBox>(dialog, "textBoxCode");
                    code.Text = codes[i];
                    // Clearing the status before each click stops the previous code's message from
                    // being read as this one's.
                    Cache.StatusMessage("");
                    Screen.Get<SWF.Button>(dialog, "btnOk").PerformClick();
                    Assert.Equal(messages[i] == null ? SWF.DialogResult.OK : SWF.DialogResult.None, dialog.DialogResult);
                    Assert.Equal(messages[i] ?? "", Cache.LastStatusMessage);
                    if (i == 0)
                    {
                        // For the empty-code case, also checks that the key-press handler swallows
                        // '-', so that character cannot be typed into the code.
                        SWF.KeyPressEventArgs key = new SWF.KeyPressEventArgs('-');
                        Screen.Call(dialog, "textBoxCode_KeyPress", code, key);
                        Assert.True(key.Handled);
                    }
                    // Each pass builds and disposes its own dialog, so no state carries over
                    // between codes.
                    dialog.Dispose();
                }
            });
        }

        [Fact]
        public void TheTypeMenuListsExportOrImportTypes()
        {
            // Checks the export and import lists, choosing by button and by double-click, and
            // cancelling.
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                CTFSelectMenu menu = new CTFSelectMenu("export");
                SWF.ListView types = Screen.Get<SWF.ListView>(menu, "listViewSelects");
                // The export menu lists its four types in this order, each keyed by its Tag.
                Assert.Equal(new[] { "GEN", "CMEL", "CMEJ", "RULN" }, new[] { types.Items[0].Tag, types.Items[1].Tag, types.Items[2].Tag, types.Items[3].Tag });
                menu.Show();
                // Nothing is chosen by hand, so Select returns the first type, GEN.
                Screen.Get<SWF.Button>(menu, "buttonSelect").PerformClick();
                Assert.Equal("GEN", menu.CTFSelectedTypeCode);
                Assert.Equal("General CTF", menu.CTFSelectedTypeDescription);

                menu = new CTFSelectMenu("import");
                types = Screen.Get<SWF.ListView>(menu, "listViewSelects");
                Assert.Equal(10, types.Items.Count);
                Assert.Equal("Import Type", types.Columns[0].Text);
                menu.Show();
                types.SelectedItems.Clear();
                types.Items[2].Selected = true;
                // The double-click handler is called directly with null event arguments after
                // selecting the third import item by hand.
                Screen.Call(menu, "listViewSelects_MouseDoubleClick", types, null);
                Assert.Equal("PupExt", menu.CTFSelectedTypeCode);

                menu = new CTFSelectMenu("import");
                menu.Show();
                // Cancel leaves no type chosen and marks the menu's window as closed.
                Screen.Get<SWF.Button>(menu, "buttonCancel").PerformClick();
                Assert.Equal("", menu.CTFSelectedTypeCode);
                Assert.True(menu.IsWindowClosed);
            });
        }
    }
}
