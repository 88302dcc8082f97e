/*
 * Runs the main window on a fresh test database, checks that a status message shows in its status
 * bar, then clicks every entry of the first menu and checks which screens are left open.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

using SYMETRO.Entities;

namespace SYMETRO.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainWindowShowsTheStatusMessagesAndEachMenuEntryOpensItsScreen()
        {
            Ui.Run(delegate
            {
                TestDatabase.Fresh();
                Program main = new Program();
                main.Show();
                Cache.StatusMessage("Export complete.", UserMessageEventEnum.OK);
                // Pending window messages are processed here, before the status bar text is read.
                Application.DoEvents();
                StatusBar status = null;
                foreach (Control control in main.Controls)
                {
                    // If several status bars exist, the last one wins; if there are none, status
                    // stays null and the assertion below throws.
                    status = control as StatusBar ?? status;
                }
                Assert.Equal("Export complete.", status.Text);
                using (new Answer("OK"))
                using (new Answer("Select"))
                {
                    foreach (ToolStripItem item in ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems)
                    {
                        item.PerformClick();
                    }
                }
                // The comparison is ordered, so the expected types must follow the order of the
                // visible owned windows, each identified by the type of its first control.
                Assert.Equal(new[] { typeof(UserInterfaces.CTFImportDetail), typeof(UserInterfaces.CTFExport), typeof(UserInterfaces.CTFConfiguration),
                    typeof(UserInterfaces.CTFExportLogBrowserDetail), typeof(UserInterfaces.CTFImportLogBrowser) },
                    main.OwnedForms.OfType<UserInterfaces.AbstractComponentWindow>().Where(window => window.Visible).Select(window => window.Controls[0].GetType()));
            });
        }
    }
}
