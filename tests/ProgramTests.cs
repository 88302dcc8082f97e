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
                StatusStrip status = null;
                foreach (Control control in main.Controls) {
                    status = control as StatusStrip ?? status;
                }
                Assert.Equal("Export complete.", status.Items[0].Text);
                Assert.NotNull(main.MainMenuStrip);
            });
        }
    }
}
