using System.Windows.Forms;
using Xunit;

using SYMETRO.Entities;

namespace SYMETRO.Tests {
    public class ProgramTests {
        [Fact]
        public void MainWindowShowsTheStatusMessages() {
            Ui.Run(delegate {
                Program main = new Program();
                main.Show();
                Cache.StatusMessage("Export complete.", UserMessageEventEnum.OK);
                Application.DoEvents();
                StatusBar status = null;
                foreach (Control control in main.Controls) {
                    status = control as StatusBar ?? status;
                }
                Assert.Equal("Export complete.", status.Text);
                Assert.NotNull(main.MainMenuStrip);
            });
        }
    }
}
