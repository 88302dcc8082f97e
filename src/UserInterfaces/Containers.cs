// Holds a stand-in: ContextMenuLink.ExecuteRecommendedNavigationRoute stands for the pupil screens and
// browsers of the larger program, which are not part of this module.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using SWF = System.Windows.Forms;

using SYMETRO.Data;
using SYMETRO.Entities;

namespace SYMETRO.UserInterfaces
{
    /// <summary>
    /// The host stores its handler in a screen's Close field, and closeControl calls it with that
    /// screen. Because the field is a plain public delegate and not an event, assigning to it with
    /// = replaces every handler added before, including the one AbstractComponentWindow adds with
    /// +=.
    /// </summary>
    public delegate void CloseDelegate(AbstractContainerControl control);
    /// <summary>
    /// Called by unpinControl, and only when no UnpinRequest handler has set Cancel.
    /// </summary>
    public delegate void UnpinDelegate(AbstractContainerControl control);

    /// <summary>
    /// The source entity types a links menu can follow; NONE means the screen has no pupil.
    /// </summary>
    public static class ContextMenuLinkSources
    {
        /// <summary>
        /// ExecuteRecommendedNavigationRoute compares navigationId with this value to choose its
        /// "no pupil chosen" text.
        /// </summary>
        public const int NONE = -1;
    }

    /// <summary>
    /// The links menu of a screen: the entity on show and the routes to the pupil screens.
    /// </summary>
    public class ContextMenuLink : SWF.ContextMenu
    {
        public IIDEntity CurrentEntity { get; set; }
        public int SourceEntityType { get; set; }

        /// <summary>
        /// The date is not passed on, so both overloads show the same message for the same context,
        /// id and caller.
        /// </summary>
        public void ExecuteRecommendedNavigationRoute(int navigationContext, int navigationId, DateTime date, Type caller, bool flag)
        {
            ExecuteRecommendedNavigationRoute(navigationContext, navigationId, caller, flag);
        }

        /// <summary>
        /// Stand-in for the pupil screens and browsers of the larger program, which are not part of
        /// this module: it names the route and shows the pupil's record from the store.
        /// </summary>
        public void ExecuteRecommendedNavigationRoute(int navigationContext, int navigationId, Type caller, bool flag)
        {
            // This default text is chosen before the lookup and is replaced when a row is found.
            // For example, an id of 42 with no row gives "No pupil record 42 is held.", and an id
            // of -1 gives the browser text unless a Pupil row has the key -1.
            string record = navigationId == ContextMenuLinkSources.NONE ? "The browser opens with no pupil chosen." : "No pupil record " + navigationId + " is held.";
            // Rows.Find searches on the table's primary key and returns null when no row has that
            // key. It throws if the table has no primary key.
            DataRow pupil = Database.Table("Pupil").Rows.Find(navigationId);
            if (pupil != null)
            {
                // DOB is formatted only when the column holds a DateTime, so a DBNull value gives
                // an empty date. The other columns are joined as text, so a DBNull value there
                // also gives an empty string.
                record = pupil["Surname"] + ", " + pupil["Forename"] + "\nUPN: " + pupil["UPN"] + "\nDate of birth: "
                    + (pupil["DOB"] is DateTime ? ((DateTime)pupil["DOB"]).ToShortDateString() : "") + "\nGender: " + pupil["Gender"];
            }
            // A null caller gives an empty name. The message box is modal and returns only when
            // the user presses OK.
            SWF.MessageBox.Show("Route " + navigationContext + " from " + (caller == null ? "" : caller.Name) + "\n\n" + record,
                Cache.ApplicationName, SWF.MessageBoxButtons.OK, SWF.MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// The bar of links to the group boxes of a detail screen.
    /// </summary>
    public class LinkBar : SWF.FlowLayoutPanel
    {
        public LinkBar()
        {
            // Keeps every link on one row instead of starting new rows.
            WrapContents = false;
        }

        /// <summary>
        /// Offers a link to each visible group box of the screen's client panel.
        /// </summary>
        public void Configure()
        {
            // The bar is cleared first, so calling Configure again replaces the links instead of
            // adding them a second time.
            Controls.Clear();
            // The bar only fills when its parent is a detail screen. BasicDetailControl adds its
            // LinkBar to its own Controls, so this holds from the screen's construction onwards.
            BasicDetailControl screen = Parent as BasicDetailControl;
            if (screen == null)
            {
                return;
            }
            // Only direct children of the client panel are checked, in the order of its Controls
            // collection. A group box nested inside another control gets no link.
            foreach (SWF.Control control in screen.pnlClient.Controls)
            {
                // Visible reads false while any parent is hidden. If Configure runs before the
                // screen is shown, no group box passes this test and the bar stays empty. Group
                // boxes without a caption are skipped.
                if (control is SWF.GroupBox && control.Visible && control.Text.Length > 0)
                {
                    // Copying the box into this local makes each click handler keep its own group
                    // box, not the loop's last one.
                    SWF.Control target = control;
                    SWF.LinkLabel link = new SWF.LinkLabel();
                    link.Text = control.Text;
                    link.AutoSize = true;
                    link.LinkClicked += delegate { NavigateTo(target); };
                    Controls.Add(link);
                }
            }
        }

        /// <summary>
        /// Scrolls the target into view and puts the focus on it.
        /// </summary>
        public void NavigateTo(SWF.Control target)
        {
            // The loop walks up from the target's parent to the nearest ancestor with AutoScroll
            // on, and only that ancestor scrolls. For a group box on a detail screen, that
            // ancestor is pnlClient.
            for (SWF.Control parent = target.Parent; parent != null; parent = parent.Parent)
            {
                SWF.ScrollableControl scrollable = parent as SWF.ScrollableControl;
                if (scrollable != null && scrollable.AutoScroll)
                {
                    scrollable.ScrollControlIntoView(target);
                    break;
                }
            }
            target.Focus();
        }
    }

    /// <summary>
    /// A screen of the program: title, tool bars, links menu and the means to close or unpin it.
    /// Close and Unpin are what the host does when the screen asks to close or to leave its
    /// container; CloseRequest lets the screen refuse to close.
    /// </summary>
    public class AbstractContainerControl : SWF.UserControl
    {
        /// <summary>
        /// Close and Unpin are plain delegate fields, so whoever holds the screen can set them or
        /// call them directly.
        /// </summary>
        public CloseDelegate Close;
        public UnpinDelegate Unpin;

        /// <summary>
        /// When CloseRequest has any subscriber, RequestClose no longer calls QueryCloseContainer.
        /// The handlers decide through the Cancel flag they share.
        /// </summary>
        public event CancelEventHandler CloseRequest;
        public event CancelEventHandler UnpinRequest;

        protected SWF.Label labelTitle;
        protected SWF.Button linksButton;
        protected SWF.ToolBar toolBarLeft;
        protected SWF.ToolBar toolBarRight;
        public SWF.ToolBarButton toolBarButtonClose;
        protected SWF.ToolBarButton toolBarButtonNew;
        protected SWF.ToolBarButton toolBarButtonOpen;
        protected SWF.ToolBarButton toolBarButtonPrint;
        protected SWF.ToolBarButton toolBarButtonDelete;
        protected SWF.ToolBarButton toolBarButtonTools;
        protected SWF.ToolBarButton toolBarButtonLinks;

        public AbstractContainerControl()
        {
            // The constructor creates the shared parts but neither places them nor adds them to
            // Controls. BasicDetailControl and BasicBrowserControl lay them out in their own
            // constructors.
            ContextMenuLink = new ContextMenuLink();
            labelTitle = new SWF.Label();
            labelTitle.Font = new Font(SWF.Control.DefaultFont, FontStyle.Bold);
            linksButton = new SWF.Button();
            linksButton.Text = "Links";
            linksButton.Visible = false;
            toolBarLeft = newToolBar();
            toolBarRight = newToolBar();
            toolBarButtonNew = new SWF.ToolBarButton("New");
            toolBarButtonOpen = new SWF.ToolBarButton("Open");
            toolBarButtonPrint = new SWF.ToolBarButton("Print");
            toolBarButtonDelete = new SWF.ToolBarButton("Delete");
            toolBarButtonDelete.Visible = false;
            toolBarButtonTools = new SWF.ToolBarButton("Tools");
            toolBarButtonTools.Visible = false;
            toolBarButtonLinks = new SWF.ToolBarButton("Links");
            toolBarButtonClose = new SWF.ToolBarButton("Close");
            toolBarButtonClose.ToolTipText = "Close";
            // This wires the click to a virtual method, so a subclass override receives the Close
            // and Pin clicks instead of this handler.
            toolBarRight.ButtonClick += toolBarRight_ButtonClick;
        }

        /// <summary>
        /// Both tool bars get the same settings: undocked, flat, not wrapping, and with 72 by 22
        /// buttons whose text sits right of the image.
        /// </summary>
        private static SWF.ToolBar newToolBar()
        {
            SWF.ToolBar toolBar = new SWF.ToolBar();
            toolBar.Dock = SWF.DockStyle.None;
            toolBar.Appearance = SWF.ToolBarAppearance.Flat;
            toolBar.TextAlign = SWF.ToolBarTextAlign.Right;
            toolBar.Divider = false;
            toolBar.Wrappable = false;
            toolBar.ButtonSize = new Size(72, 22);
            return toolBar;
        }

        public ContextMenuLink ContextMenuLink { get; private set; }

        /// <summary>
        /// The screen's title, which its title label shows.
        /// </summary>
        public override string Text
        {
            // Control's own constructor may use Text before labelTitle exists. While the label is
            // null, the value goes to the base property; after that, the title label holds the
            // screen's title.
            get { return labelTitle == null ? base.Text : labelTitle.Text; }
            set
            {
                if (labelTitle == null)
                {
                    base.Text = value;
                }
                else
                {
                    labelTitle.Text = value;
                }
            }
        }

        public string HelpFileName { get; set; }
        public int HelpIndex { get; set; }

        /// <summary>
        /// Whether the screen may close; a screen with unsaved data asks the user.
        /// </summary>
        public virtual bool QueryCloseContainer()
        {
            // By default a screen always allows closing. Subclasses override this to ask about
            // unsaved data.
            return true;
        }

        /// <summary>
        /// Asks the screen whether it may close: through CloseRequest when someone listens,
        /// else through QueryCloseContainer.
        /// </summary>
        public bool RequestClose()
        {
            // Cancel starts false, so a CloseRequest subscriber that leaves it untouched allows
            // the close. The method returns true when the screen may close.
            CancelEventArgs args = new CancelEventArgs();
            if (CloseRequest != null)
            {
                CloseRequest(this, args);
            }
            else
            {
                args.Cancel = !QueryCloseContainer();
            }
            return !args.Cancel;
        }

        protected void closeControl()
        {
            // Nothing is asked here. In an AbstractComponentWindow, the Close handler closes the
            // form, and OnFormClosing then asks through RequestClose.
            if (Close != null)
            {
                Close(this);
            }
        }

        protected void unpinControl()
        {
            // Unlike closing, unpinning has no virtual fallback: with no UnpinRequest handler it
            // goes ahead whenever Unpin is set.
            CancelEventArgs args = new CancelEventArgs();
            if (UnpinRequest != null)
            {
                UnpinRequest(this, args);
            }
            if (!args.Cancel && Unpin != null)
            {
                Unpin(this);
            }
        }

        protected virtual void toolBarRight_ButtonClick(object sender, SWF.ToolBarButtonClickEventArgs e)
        {
            // The base handler reacts only to the Close button. Overrides call it after checking
            // their own buttons.
            if (e.Button == toolBarButtonClose)
            {
                closeControl();
            }
        }
    }

    /// <summary>
    /// A detail screen: title, tool bars, link bar and the client panel holding the screen's
    /// group boxes.
    /// </summary>
    public class BasicDetailControl : AbstractContainerControl
    {
        public LinkBar LinkBar;
        protected internal SWF.Panel pnlClient;
        protected SWF.Panel linksPanel;
        public SWF.ToolBarButton toolBarButtonPinned;
        protected SWF.ToolBarButton toolBarButtonSave;
        protected SWF.ToolBarButton toolBarButtonUndo;
        protected SWF.ToolBarButton toolBarButtonSeperator;
        protected SWF.ToolBarButton toolBarButtonAddToFavourites;

        public BasicDetailControl()
        {
            // The layout is fixed from the top down: the title takes 0 to 24, the tool bars 24 to
            // 50, the link bar 52 to 72 and the client panel starts at 73. All are 744 wide, and
            // only the client panel is anchored to grow with the screen.
            SuspendLayout();
            labelTitle.Location = new Point(0, 0);
            labelTitle.Size = new Size(744, 24);
            toolBarLeft.Location = new Point(0, 24);
            toolBarLeft.Size = new Size(600, 26);
            toolBarRight.Location = new Point(600, 24);
            toolBarRight.Size = new Size(144, 26);
            LinkBar = new LinkBar();
            LinkBar.Location = new Point(0, 52);
            LinkBar.Size = new Size(744, 20);
            pnlClient = new SWF.Panel();
            pnlClient.Location = new Point(0, 73);
            pnlClient.Size = new Size(744, 400);
            // AutoScroll here is what lets LinkBar.NavigateTo scroll a group box into view.
            pnlClient.AutoScroll = true;
            pnlClient.Anchor = SWF.AnchorStyles.Top | SWF.AnchorStyles.Bottom | SWF.AnchorStyles.Left | SWF.AnchorStyles.Right;
            linksPanel = new SWF.Panel();
            linksPanel.Visible = false;
            toolBarButtonSave = new SWF.ToolBarButton("Save");
            toolBarButtonSave.Enabled = false;
            toolBarButtonUndo = new SWF.ToolBarButton("Undo");
            toolBarButtonUndo.Enabled = false;
            toolBarButtonSeperator = new SWF.ToolBarButton();
            toolBarButtonSeperator.Style = SWF.ToolBarButtonStyle.Separator;
            toolBarButtonPinned = new SWF.ToolBarButton("Unpin");
            toolBarButtonAddToFavourites = new SWF.ToolBarButton("Favourites");
            toolBarButtonAddToFavourites.Visible = false;
            // The buttons appear in this order. The separator stands between Undo and Print, and
            // Save and Undo start disabled.
            toolBarLeft.Buttons.AddRange(new SWF.ToolBarButton[] { toolBarButtonNew, toolBarButtonOpen, toolBarButtonSave, toolBarButtonUndo, toolBarButtonSeperator, toolBarButtonPrint, toolBarButtonDelete });
            toolBarRight.Buttons.AddRange(new SWF.ToolBarButton[] { toolBarButtonLinks, toolBarButtonTools, toolBarButtonAddToFavourites, toolBarButtonPinned, toolBarButtonClose });
            Controls.AddRange(new SWF.Control[] { pnlClient, LinkBar, linksPanel, linksButton, toolBarRight, toolBarLeft, labelTitle });
            ResumeLayout(false);
        }

        public UserInterfaceManager InterfaceManager { get; set; }
        public bool ExtendWindowDynamicallyForLinkBarHyperlinks { get; set; }

        /// <summary>
        /// The links panel is given no size or place here. This property only shows or hides it.
        /// </summary>
        public bool HasLinkPanel
        {
            get { return linksPanel.Visible; }
            set { linksPanel.Visible = value; }
        }

        public bool LinkBarVisible
        {
            get { return LinkBar.Visible; }
            set { LinkBar.Visible = value; }
        }

        /// <summary>
        /// The Unpin button starts the unpin request, and the base handler then deals with Close.
        /// </summary>
        protected override void toolBarRight_ButtonClick(object sender, SWF.ToolBarButtonClickEventArgs e)
        {
            if (e.Button == toolBarButtonPinned)
            {
                unpinControl();
            }
            base.toolBarRight_ButtonClick(sender, e);
        }
    }

    /// <summary>
    /// A browser: the search tool bar on top and the list of what was found below.
    /// </summary>
    public class BasicBrowserControl : AbstractContainerControl
    {
        protected SWF.Panel panelTop;
        protected SWF.Panel panelBottom;
        protected SYMETRO.ListView listViewBrowser;
        protected SWF.ToolBarButton toolBarButtonSearch;
        protected SWF.ToolBarButton toolBarButtonAdvancedSearch;
        protected SWF.ToolBarButton toolBarButtonSeparator1;
        protected SWF.ToolBarButton toolBarButtonView;
        protected SWF.ToolBarButton toolBarButtonNext;
        protected SWF.ToolBarButton toolBarButtonPrevious;
        protected SWF.ToolBarButton toolBarButtonSeparator2;
        protected SWF.ToolBarButton toolBarButtonMinimize;
        protected SWF.ToolBarButton toolBarButtonHelp;

        public BasicBrowserControl()
        {
            SuspendLayout();
            panelTop = new SWF.Panel();
            // The top panel is docked and 52 high. The title and both tool bars are placed inside
            // it, so their locations are measured from its corner.
            panelTop.Dock = SWF.DockStyle.Top;
            panelTop.Size = new Size(744, 52);
            panelBottom = new SWF.Panel();
            panelBottom.Location = new Point(0, 53);
            panelBottom.Size = new Size(744, 400);
            labelTitle.Location = new Point(0, 0);
            labelTitle.Size = new Size(744, 24);
            toolBarLeft.Location = new Point(0, 26);
            toolBarLeft.Size = new Size(600, 26);
            toolBarRight.Location = new Point(600, 26);
            toolBarRight.Size = new Size(144, 26);
            listViewBrowser = new SYMETRO.ListView();
            listViewBrowser.MultiSelect = false;
            toolBarButtonSearch = new SWF.ToolBarButton("Search");
            toolBarButtonAdvancedSearch = new SWF.ToolBarButton("Advanced");
            toolBarButtonAdvancedSearch.Visible = false;
            toolBarButtonSeparator1 = new SWF.ToolBarButton();
            toolBarButtonSeparator1.Style = SWF.ToolBarButtonStyle.Separator;
            toolBarButtonView = new SWF.ToolBarButton("View");
            toolBarButtonNext = new SWF.ToolBarButton("Next");
            toolBarButtonNext.Visible = false;
            toolBarButtonPrevious = new SWF.ToolBarButton("Previous");
            toolBarButtonPrevious.Visible = false;
            toolBarButtonSeparator2 = new SWF.ToolBarButton();
            toolBarButtonSeparator2.Style = SWF.ToolBarButtonStyle.Separator;
            // New, Open and Print are created by the base class and stay in the bar, but are
            // hidden in browsers.
            toolBarButtonNew.Visible = false;
            toolBarButtonOpen.Visible = false;
            toolBarButtonPrint.Visible = false;
            toolBarButtonMinimize = new SWF.ToolBarButton("Minimise");
            toolBarButtonMinimize.Visible = false;
            toolBarButtonHelp = new SWF.ToolBarButton("Help");
            toolBarButtonHelp.Visible = false;
            toolBarLeft.Buttons.AddRange(new SWF.ToolBarButton[] { toolBarButtonSearch, toolBarButtonAdvancedSearch, toolBarButtonSeparator1, toolBarButtonView, toolBarButtonPrevious, toolBarButtonNext, toolBarButtonSeparator2, toolBarButtonNew, toolBarButtonOpen, toolBarButtonPrint, toolBarButtonDelete });
            toolBarRight.Buttons.AddRange(new SWF.ToolBarButton[] { toolBarButtonLinks, toolBarButtonTools, toolBarButtonHelp, toolBarButtonMinimize, toolBarButtonClose });
            panelTop.Controls.AddRange(new SWF.Control[] { linksButton, toolBarRight, toolBarLeft, labelTitle });
            panelBottom.Controls.Add(listViewBrowser);
            Controls.AddRange(new SWF.Control[] { panelBottom, panelTop });
            ResumeLayout(false);
        }

        public bool Minimised { get; set; }
        public bool NeverHideBrowser { get; set; }

        /// <summary>
        /// Hides the browser after a choice, unless it is told never to hide.
        /// </summary>
        protected void AutoHideBrowser()
        {
            // The browser hides only when it is not marked NeverHideBrowser and the configuration
            // turns on auto-hiding. The method only sets the Minimised flag.
            if (!NeverHideBrowser && UserInterfaceConfiguration.AutohideBrowsers)
            {
                Minimised = true;
            }
        }
    }

    /// <summary>
    /// A window that holds one screen over a status bar of its messages: it opens at the top of
    /// the desktop's working area, as wide as that and no higher, closes when the screen asks to,
    /// and asks the screen before it closes.
    /// </summary>
    public class AbstractComponentWindow : SWF.Form
    {
        /// <summary>
        /// The window keeps the screen so it can ask it before closing.
        /// </summary>
        private readonly AbstractContainerControl control;

        public AbstractComponentWindow(AbstractContainerControl control)
        {
            this.control = control;
            // Removing the screen from its old parent first moves it into this window.
            if (control.Parent != null)
            {
                control.Parent.Controls.Remove(control);
            }
            // A screen with an empty title gives the window the program's name.
            Text = control.Text.Length > 0 ? control.Text : Cache.ApplicationName;
            SWF.StatusBar statusBar = new StatusMessageBar();
            // The client area first gets the screen's height plus the status bar's. Bounds then
            // sets the width to the working area's and caps the height at the working area's, so a
            // window taller than the desktop is cut to fit it.
            ClientSize = new Size(control.Width, control.Height + statusBar.Height);
            Rectangle area = SWF.Screen.PrimaryScreen.WorkingArea;
            StartPosition = SWF.FormStartPosition.Manual;
            Bounds = new Rectangle(area.Location, new Size(area.Width, Math.Min(Height, area.Height)));
            // The status bar is added after the screen, so it is docked first. The filling screen
            // then takes the space that is left.
            control.Dock = SWF.DockStyle.Fill;
            control.Visible = true;
            Controls.Add(control);
            Controls.Add(statusBar);
            // Closing the form runs OnFormClosing, which asks RequestClose. A screen that asks to
            // close can therefore still refuse.
            control.Close += delegate { Close(); };
            // Building the window also shows it, without blocking.
            Show();
        }

        protected override void OnFormClosing(SWF.FormClosingEventArgs e)
        {
            // If the close was already cancelled, the screen is not asked. A refusal from the
            // screen cancels the close before the FormClosing event is raised.
            if (!e.Cancel && !control.RequestClose())
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// A dialog: a workspace holding the client panel and the panel of OK and Cancel buttons,
    /// over a status bar. The dialogs place them.
    /// </summary>
    public class AbstractDialogWindow : SWF.Form
    {
        protected SWF.Panel pnlClient;
        protected SWF.Panel panelWorkspace;
        protected SWF.Panel pnlButtons;
        protected SWF.Button btnOk;
        protected SWF.Button btnCancel;
        protected SWF.StatusBar statusBar;

        public AbstractDialogWindow()
        {
            SuspendLayout();
            FormBorderStyle = SWF.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = SWF.FormStartPosition.CenterParent;
            statusBar = new StatusMessageBar();
            panelWorkspace = new SWF.Panel();
            pnlClient = new SWF.Panel();
            pnlButtons = new SWF.Panel();
            btnOk = new SWF.Button();
            btnOk.Text = "OK";
            // With these DialogResult values and the Accept and Cancel buttons, Enter and Escape
            // as well as clicks close a modal dialog with OK or Cancel. The panels are given no
            // size or place here.
            btnOk.DialogResult = SWF.DialogResult.OK;
            btnCancel = new SWF.Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = SWF.DialogResult.Cancel;
            pnlButtons.Controls.AddRange(new SWF.Control[] { btnOk, btnCancel });
            panelWorkspace.Controls.AddRange(new SWF.Control[] { pnlButtons, pnlClient });
            Controls.AddRange(new SWF.Control[] { panelWorkspace, statusBar });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ResumeLayout(false);
        }
    }
}
