/*
 * Starts the program: Main turns on visual styles and runs a main window whose CTF menu holds five
 * screens. Each menu entry keeps a factory delegate rather than a built screen, so a screen is
 * only created when its entry is clicked. The status bar listens for status messages for as long
 * as the window exists.
 */
using System;
using System.Windows.Forms;

using SYMETRO.Entities;
using SYMETRO.UserInterfaces;

namespace SYMETRO
{
    /// <summary>
    /// The program's start: the main window with a menu of the CTF screens and a status bar that
    /// shows the status messages.
    /// </summary>
    public class Program : Form
    {
        private readonly MenuStrip menu = new MenuStrip();
        private readonly ToolStripMenuItem menuCTF = new ToolStripMenuItem("&CTF");
        private readonly StatusMessageBar statusBar = new StatusMessageBar();

        public Program()
        {
            Text = Cache.ApplicationName;
            Width = 1000;
            Height = 720;
            IsMdiContainer = false;
            menu.Items.Add(menuCTF);
            Controls.Add(statusBar);
            Controls.Add(menu);
            MainMenuStrip = menu;
            addScreen("&Import CTF", delegate
            {
                CTFImportDetail import = new CTFImportDetail();
                // Go to Browser on the matching screen leads to the pupil browsers of the larger program.
                import.NavigateToBrowsers += delegate (object context, EventArgs e)
                {
                    import.ContextMenuLink.ExecuteRecommendedNavigationRoute((int)context, ContextMenuLinkSources.NONE, typeof(CTFImportDetail), true);
                };
                return import;
            });
            addScreen("&Export CTF", delegate { return new CTFExport(); });
            addScreen("CTF &Configuration", delegate { return new CTFConfiguration(); });
            addScreen("Export &History Log", delegate { return new CTFExportLogBrowserDetail(); });
            addScreen("Import History &Log", delegate { return new CTFImportLogBrowser("Import History Log"); });
        }

        private void addScreen(string text, Func<AbstractContainerControl> screen)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Click += delegate
            {
                // The factory runs again at every click, so each click opens a new window around a
                // new screen instead of reusing an earlier one.
                AbstractComponentWindow window = new AbstractComponentWindow(screen());
                window.Owner = this;
            };
            menuCTF.DropDownItems.Add(item);
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Program());
        }
    }
}
