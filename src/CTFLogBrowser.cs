/*
 * A date-range browser over export log entries: the user picks start and end dates, searches
 * through a hosted BrowseCTFLog process, sees the results in a four-column list view and can save
 * them to a fixed-width text file. The constructors build the controls and then bind two
 * DateAttribute objects to the date text boxes. The hosted process is created only in the Load
 * handler, so Search and SaveLogDetailInFile depend on Load having run first. Both the list view
 * and the saved file are built from the process's LogEventCollection. Selecting a row raises
 * StudentSelect with the CTFLogEvent stored in that row's Tag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Security.Permissions;
using SYMETRO.Entities;
using SYMETRO.Processes;

namespace SYMETRO.UserInterfaces
{
    /// <summary>
    /// Export Log Browser 
    /// </summary>
    public class CTFLogBrowser : SYMETRO.UserInterfaces.BasicBrowserControl
    {

        #region Attributes

        /// <summary>
        /// Backing delegate for the StudentSelect event. The add and remove accessors swap it
        /// without locks, and onStudentSelect and SelectItem invoke it directly; it is null while
        /// nobody is subscribed.
        /// </summary>
        private SYMETRO.Entities.IIDEntityEventHandler StudentSelectEventHandlers;
        // Messages
        private static readonly string MESSAGE_PRINTERROR = "Unable to print Document";
        /// <summary>
        /// Every message here is passed through Cache.UserInterfaceLabel before it is shown. The
        /// file-open message has the exception's Message appended to it.
        /// </summary>
        private static readonly string MESSAGE_FILEOPENERROR = "Unable to open temporary File";
        private static readonly string MESSAGE_COLUMNERROR = "Could not instantiate Column variables.";
        private static readonly string MESSAGE_VALID_DATE = "Date range not valid";
        /// <summary>
        /// Two filter pairs for the save dialog; SaveLog sets FilterIndex 1, and because
        /// FilterIndex is 1-based that preselects the txt entry.
        /// </summary>
        private static readonly string SAVEFILTER = "txt files (*.txt)|*.txt|All files (*.*)|*.*";

        /// <summary>
        /// Used The Print Tools And Button For The Document Print.
        /// </summary>
        private ToolBarButton toolBarButtonPrintLog;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label labelStartDate;
        private TextBox textBoxStartDate;
        private TextBox textBoxEndDate;
        private Label labelEndDate;
        private ToolBarButton toolBarButtonSave;
        private System.Windows.Forms.ColumnHeader columnHeaderFilename;
        private System.Windows.Forms.ColumnHeader columnHeaderCreationDate;
        private System.Windows.Forms.ColumnHeader columnHeaderPupilNum; 
        private System.Windows.Forms.ColumnHeader columnHeaderDestinationSchool;
        private System.Windows.Forms.ToolTip toolTipExportHistorylog;
        /// <summary>
        /// Public so callers can read or set the range; Search sends both Values to the hosted
        /// process, and CommonInitialisation limits both to the database date range.
        /// </summary>
        public SYMETRO.Entities.DateAttribute startDateAttribute;
        public SYMETRO.Entities.DateAttribute endDateAttribute;
        /// <summary>
        /// Null until CTFLogBrowser_Load runs, because the constructors do not create it.
        /// </summary>
        private SYMETRO.Processes.BrowseCTFLog hostedProcess;


        #endregion

        #region Events

        /// <summary>
        /// This event occurs when the user wants to view students.
        /// </summary>
        public event SYMETRO.Entities.IIDEntityEventHandler StudentSelect
        {
            // Lock-free subscribe: read the current list, combine the new handler into it, and
            // store the result only if the field still holds what was read. CompareExchange
            // returns the value it actually found; if another thread changed the field in between,
            // that value differs from the one read, and the loop retries with the newer list.
            add
            {
                SYMETRO.Entities.IIDEntityEventHandler oldStudentSelect;
                SYMETRO.Entities.IIDEntityEventHandler newStudentSelect = StudentSelectEventHandlers;
                do
                {
                    oldStudentSelect = newStudentSelect;
                    SYMETRO.Entities.IIDEntityEventHandler comb = (SYMETRO.Entities.IIDEntityEventHandler)System.Delegate.Combine(oldStudentSelect, value);
                    newStudentSelect = Interlocked.CompareExchange(ref StudentSelectEventHandlers, comb, oldStudentSelect);
                } while (newStudentSelect != oldStudentSelect);
            }

            // Same compare-and-swap loop as add, but using Delegate.Remove. When the last handler
            // is removed the result is null, so the null checks before invocation skip raising the
            // event.
            remove
            {
                SYMETRO.Entities.IIDEntityEventHandler oldStudentSelect;
                SYMETRO.Entities.IIDEntityEventHandler newStudentSelect = StudentSelectEventHandlers;
                do
                {
                    oldStudentSelect = newStudentSelect;
                    SYMETRO.Entities.IIDEntityEventHandler rem = (SYMETRO.Entities.IIDEntityEventHandler)System.Delegate.Remove(oldStudentSelect, value);
                    newStudentSelect = Interlocked.CompareExchange(ref StudentSelectEventHandlers, rem, oldStudentSelect);
                } while (newStudentSelect != oldStudentSelect);
            }
        }

        #endregion

        #region Host Processes

        #region HostedProcessName

        /// <summary>
        /// Gets the names of the processes to be hosted.
        /// </summary>
        public static string[] HostedProcessName()
        {
            // A one-element array holding the hosted process type's name, "BrowseCTFLog".
            return new string[] { typeof(BrowseCTFLog).Name };
        }

        #endregion

        #endregion
        
        #region Constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        public CTFLogBrowser()
        {
            // InitializeComponent must come first, because CommonInitialisation uses the text
            // boxes and labels that it creates.
            InitializeComponent();
            CommonInitialisation();
            setupHelp();
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public CTFLogBrowser(string title)
        {
            InitializeComponent();
            CommonInitialisation();
            // Set after initialisation so the caller's title replaces whatever the base control or
            // the designer assigned.
            Text = title;
            setupHelp();
        }

        /// <summary>
        /// Do Common Initialisation for Constructors
        /// </summary>
        private void CommonInitialisation()
        {
            // Skipped in the designer so no attributes are built or bound there.
            if (!DesignMode)
            {

                // Default Data and bind controls to attributes
                startDateAttribute = new SYMETRO.Entities.DateAttribute(System.DateTime.Now, System.DateTime.Now, InformationDomainEnum.Other);
                endDateAttribute = new SYMETRO.Entities.DateAttribute(System.DateTime.Now, System.DateTime.Now, InformationDomainEnum.Other);

                // The bounds are rebuilt from year, month and day only, which drops any time of
                // day. For example, a DBMinDate of 13:45 on some day becomes midnight of that same
                // day.
                startDateAttribute.MinValue = new DateTime(Cache.DBMinDate.Year, Cache.DBMinDate.Month, Cache.DBMinDate.Day);
                startDateAttribute.MaxValue = new DateTime(Cache.DBMaxDate.Year, Cache.DBMaxDate.Month, Cache.DBMaxDate.Day);

                endDateAttribute.MinValue = new DateTime(Cache.DBMinDate.Year, Cache.DBMinDate.Month, Cache.DBMinDate.Day);
                endDateAttribute.MaxValue = new DateTime(Cache.DBMaxDate.Year, Cache.DBMaxDate.Month, Cache.DBMaxDate.Day);
                // Both attributes were constructed with Now, but their Value is then reset to
                // DateTime.Today (midnight), so the initial range is today to today.
                startDateAttribute.Value = DateTime.Today;
                endDateAttribute.Value = DateTime.Today;

                // Each box receives its attribute and its label text; bindControlsToAttributes
                // then assigns the same attribute through the Attribute property.
                textBoxStartDate.Initialise(startDateAttribute, labelStartDate.Text);
                textBoxEndDate.Initialise(endDateAttribute, labelEndDate.Text);

                // Bind attributes to controls
                bindControlsToAttributes();
            }
        }

        /// <summary>
        /// Binds attributes to controls
        /// </summary>
        private void bindControlsToAttributes()
        {
            textBoxStartDate.Attribute = startDateAttribute;
            textBoxEndDate.Attribute = endDateAttribute;            
        }

        /// <summary>
        /// Called when the user control loads for the first time
        /// </summary>
        private void CTFLogBrowser_Load(object sender, System.EventArgs e)
        {
            // Keeps the browser from auto-hiding while it is loaded; the Enter and Leave handlers
            // turn the setting off and on again.
            UserInterfaceConfiguration.AutohideBrowsers = false;
            if (!DesignMode)
            {
                // Instantiate hosted process
                hostedProcess = new BrowseCTFLog();
            }
        }
        #endregion

        #region Clean up any resources being used
        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base control
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The list view's column order (file name, creation date, destination,
        /// pupil count) must match the sub-item order built in Populate. Save and Preview Log are
        /// added to the left toolbar disabled, and Preview Log is also hidden. Both date boxes
        /// route KeyPress to CTFLogBrowser_KeyPress. labelEndDate is added to the control itself,
        /// not to panelBottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelStartDate = new Label();
            this.textBoxStartDate = new TextBox();
            this.textBoxEndDate = new TextBox();
            this.labelEndDate = new Label();
            this.toolBarButtonSave = new ToolBarButton();
            this.columnHeaderFilename = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCreationDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPupilNum = new System.Windows.Forms.ColumnHeader();
            this.toolBarButtonPrintLog = new ToolBarButton();
            this.columnHeaderDestinationSchool = new System.Windows.Forms.ColumnHeader();
            this.toolTipExportHistorylog = new System.Windows.Forms.ToolTip(this.components);
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(744, 26);
            this.labelTitle.Text = "Export Log Browser";
            // 
            // toolBarRight
            // 
            this.toolBarRight.AutoSize = true;
            this.toolBarRight.BackColor = System.Drawing.SystemColors.Window;
            this.toolBarRight.Location = new System.Drawing.Point(638, 26);
            this.toolBarRight.Name = "toolBarRight";
            this.toolBarRight.Size = new System.Drawing.Size(106, 26);
            // 
            // toolBarButtonClose
            // 
            this.toolBarButtonClose.ImageIndex = 8;
            // 
            // toolBarLeft
            // 
            this.toolBarLeft.BackColor = System.Drawing.SystemColors.Window;
            this.toolBarLeft.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonSave,
            this.toolBarButtonPrintLog});
            this.toolBarLeft.ButtonSize = new System.Drawing.Size(72, 22);
            this.toolBarLeft.Location = new System.Drawing.Point(0, 26);
            this.toolBarLeft.Name = "toolBarLeft";
            this.toolBarLeft.Size = new System.Drawing.Size(742, 26);
            this.toolBarLeft.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarLeft_ButtonClick);
            // 
            // toolBarButtonOpen
            // 
            this.toolBarButtonOpen.ImageIndex = 4;
            this.toolBarButtonOpen.Visible = false;
            // 
            // toolBarButtonPrint
            // 
            this.toolBarButtonPrint.ImageIndex = 5;
            // 
            // listViewBrowser
            // 
            this.listViewBrowser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFilename,
            this.columnHeaderCreationDate,
            this.columnHeaderDestinationSchool,
            this.columnHeaderPupilNum});
            this.listViewBrowser.Location = new System.Drawing.Point(2, 48);
            this.listViewBrowser.Name = "listViewBrowser";
            this.listViewBrowser.Size = new System.Drawing.Size(740, 457);
            this.toolTipExportHistorylog.SetToolTip(this.listViewBrowser, "Export History Log Details");
            this.listViewBrowser.SelectedIndexChanged += new System.EventHandler(this.listViewBrowser_SelectedIndexChanged);
            // 
            // toolBarButtonAdvancedSearch
            // 
            this.toolBarButtonAdvancedSearch.ImageIndex = 1;
            // 
            // toolBarButtonSearch
            // 
            this.toolBarButtonSearch.ImageIndex = 7;
            this.toolBarButtonSearch.ToolTipText = "Search for Export Log";
            // 
            // toolBarButtonMinimize
            // 
            this.toolBarButtonMinimize.ImageIndex = 25;
            // 
            // toolBarButtonHelp
            // 
            this.toolBarButtonHelp.ImageIndex = 13;
            // 
            // toolBarButtonNext
            // 
            this.toolBarButtonNext.ImageIndex = 12;
            // 
            // toolBarButtonPrevious
            // 
            this.toolBarButtonPrevious.ImageIndex = 11;
            // 
            // toolBarButtonLinks
            // 
            this.toolBarButtonLinks.ImageIndex = 14;
            this.toolBarButtonLinks.Visible = false;
            // 
            // toolBarButtonView
            // 
            this.toolBarButtonView.ImageIndex = 18;
            // 
            // toolBarButtonTools
            // 
            this.toolBarButtonTools.ImageIndex = 21;
            // 
            // toolBarButtonDelete
            // 
            this.toolBarButtonDelete.ImageIndex = 19;
            // 
            // toolBarButtonNew
            // 
            this.toolBarButtonNew.ImageIndex = 2;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.SystemColors.Window;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(744, 52);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.textBoxStartDate);
            this.panelBottom.Controls.Add(this.textBoxEndDate);
            this.panelBottom.Controls.Add(this.labelStartDate);
            this.panelBottom.Location = new System.Drawing.Point(0, 53);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(744, 507);
            this.panelBottom.Controls.SetChildIndex(this.labelStartDate, 0);
            this.panelBottom.Controls.SetChildIndex(this.textBoxEndDate, 0);
            this.panelBottom.Controls.SetChildIndex(this.textBoxStartDate, 0);
            this.panelBottom.Controls.SetChildIndex(this.listViewBrowser, 0);
            this.linksButton.BackColor = System.Drawing.SystemColors.Window;
            this.linksButton.ContextMenu = this.ContextMenuLink;
            this.linksButton.Location = new System.Drawing.Point(576, 27);
            this.linksButton.Name = "linksButton";
            this.linksButton.TabIndex = 17;
            // 
            // labelStartDate
            // 
            this.labelStartDate.BackColor = System.Drawing.Color.Transparent;
            this.labelStartDate.Location = new System.Drawing.Point(108, 18);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.NoAlign = false;
            this.labelStartDate.NoEdit = false;
            this.labelStartDate.NoUIModify = false;
            this.labelStartDate.OriginalText = "Start Date";
            this.labelStartDate.Size = new System.Drawing.Size(60, 16);
            this.labelStartDate.TabIndex = 13;
            this.labelStartDate.Text = "Start Date";
            // 
            // textBoxStartDate
            // 
            this.textBoxStartDate.Attribute = null;
            this.textBoxStartDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxStartDate.CausesValidation = false;
            this.textBoxStartDate.CurrentItem = -1;
            this.textBoxStartDate.Description = "";
            this.textBoxStartDate.Location = new System.Drawing.Point(168, 16);
            this.textBoxStartDate.Name = "textBoxStartDate";
            this.textBoxStartDate.ReadOnlyPermanently = false;
            this.textBoxStartDate.Size = new System.Drawing.Size(128, 20);
            this.textBoxStartDate.TabIndex = 14;
            this.textBoxStartDate.TabStop = false;
            this.textBoxStartDate.Text = "";
            this.toolTipExportHistorylog.SetToolTip(this.textBoxStartDate, "Start Date");
            this.textBoxStartDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CTFLogBrowser_KeyPress);
            // 
            // textBoxEndDate
            // 
            this.textBoxEndDate.Attribute = null;
            this.textBoxEndDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxEndDate.CausesValidation = false;
            this.textBoxEndDate.CurrentItem = -1;
            this.textBoxEndDate.Description = "";
            this.textBoxEndDate.Location = new System.Drawing.Point(480, 16);
            this.textBoxEndDate.Name = "textBoxEndDate";
            this.textBoxEndDate.ReadOnlyPermanently = false;
            this.textBoxEndDate.Size = new System.Drawing.Size(128, 20);
            this.textBoxEndDate.TabIndex = 16;
            this.textBoxEndDate.TabStop = false;
            this.textBoxEndDate.Text = "";
            this.toolTipExportHistorylog.SetToolTip(this.textBoxEndDate, "End Date");
            this.textBoxEndDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CTFLogBrowser_KeyPress);
            // 
            // labelEndDate
            // 
            this.labelEndDate.BackColor = System.Drawing.Color.Transparent;
            this.labelEndDate.Location = new System.Drawing.Point(424, 69);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.NoAlign = false;
            this.labelEndDate.NoEdit = false;
            this.labelEndDate.NoUIModify = false;
            this.labelEndDate.OriginalText = "End Date";
            this.labelEndDate.Size = new System.Drawing.Size(54, 16);
            this.labelEndDate.TabIndex = 15;
            this.labelEndDate.Text = "End Date";
            // 
            // toolBarButtonSave
            // 
            this.toolBarButtonSave.Enabled = false;
            this.toolBarButtonSave.ImageIndex = 3;
            this.toolBarButtonSave.Text = "Save";
            this.toolBarButtonSave.ToolTipText = "Save the Log into a Disk File";
            // 
            // columnHeaderFilename
            // 
            this.columnHeaderFilename.Text = "File Name";
            this.columnHeaderFilename.Width = 400;
            // 
            // columnHeaderCreationDate
            // 
            this.columnHeaderCreationDate.Text = "File Creation Date";
            this.columnHeaderCreationDate.Width = 125;
            // 
            // columnHeaderPupilNum
            // 
            this.columnHeaderPupilNum.Text = "Pupil Count";
            this.columnHeaderPupilNum.Width = 125;
            // 
            // toolBarButtonPrintLog
            // 
            this.toolBarButtonPrintLog.Enabled = false;
            this.toolBarButtonPrintLog.ImageIndex = 17;
            this.toolBarButtonPrintLog.Text = "Preview Log";
            this.toolBarButtonPrintLog.ToolTipText = "Preview  Log File ";
            this.toolBarButtonPrintLog.Visible = false;
            // 
            // columnHeaderDestinationSchool
            // 
            this.columnHeaderDestinationSchool.Text = "Destination";
            this.columnHeaderDestinationSchool.Width = 191;
            // 
            // CTFLogBrowser
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelEndDate);
            this.Name = "CTFLogBrowser";
            this.Size = new System.Drawing.Size(744, 560);
            this.Load += new System.EventHandler(this.CTFLogBrowser_Load);
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.Controls.SetChildIndex(this.labelEndDate, 0);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region OnStudentSelect

        /// <summary>
        /// Call to invoke the StudentSelect event
        /// </summary>
        public void SelectStudent(SYMETRO.Entities.CTFLogEvent logEvent)
        {
            // Wraps the log event in the same argument type that SelectItem uses, then raises the
            // event through the overridable onStudentSelect.
            SYMETRO.Entities.IIDEntityEventArgs args = new SYMETRO.Entities.IIDEntityEventArgs(logEvent);
            onStudentSelect(args);
        }

        /// <summary>
        /// Raised when the user has request to view Pupil.
        /// </summary>
        protected virtual void onStudentSelect(SYMETRO.Entities.IIDEntityEventArgs args)
        {
            // The wait cursor is shown only while the handlers run; the cursor saved beforehand is
            // put back afterwards.
            Cursor oldcursor = Cursor;
            Cursor = Cursors.WaitCursor;
            // Needed because the backing field is null when nobody is subscribed.
            if (this.StudentSelectEventHandlers != null)
            {
                this.StudentSelectEventHandlers(this, args);
            }
            Cursor = oldcursor;
        }

        #endregion

        #region toolBarLeft_ButtonClick
        /// <summary>
        /// Handler for Button clicks on the left hand side toolbar
        /// </summary>
        private void toolBarLeft_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Independent checks: the clicked button can match at most one of these branches.
            if (e.Button == this.toolBarButtonSearch)
            {
                Search();
            }
            if (e.Button == this.toolBarButtonOpen)
            {
                PossibleSelectionMade();
            }

            // Control the save event
            if (e.Button == this.toolBarButtonSave)
            {
                SaveLog();
            }

            // Control the Print Event
            if (e.Button == this.toolBarButtonPrintLog)
            {
                PreviewLog();
            }
        }
        #endregion

        #region CTFLogBrowser_KeyPress
        private void CTFLogBrowser_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Search when the Enter key is pressed within a text box
            char key = e.KeyChar;
            // Keys.Return is 13, a carriage return, so pressing Enter in either date box runs the
            // search and then auto-hides the browser.
            if (key == (char)Keys.Return)
            {
                Search();
                AutoHideBrowser();
            }
        }
        #endregion

        #region listViewBrowser_Click
        private void listViewBrowser_Click(object sender, System.EventArgs e)
        {
            // Shares the selection path with the other list handlers, so a click raises
            // StudentSelect only if a row is selected.
            PossibleSelectionMade();
        }
        #endregion

        #region CTFLogBrowser_Enter
        private void CTFLogBrowser_Enter(object sender, System.EventArgs e)
        {
            // Enter and Leave switch the global auto-hide setting so the browser stays visible
            // while it has focus.
            UserInterfaceConfiguration.AutohideBrowsers = false;
        }
        #endregion

        #region CTFLogBrowser_Leave
        private void CTFLogBrowser_Leave(object sender, System.EventArgs e)
        {
            UserInterfaceConfiguration.AutohideBrowsers = true;
        }
        #endregion

        #region listViewBrowser_SelectedIndexChanged

        /// <summary>
        /// Called When the Selection On The List View Changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewBrowser_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared; PossibleSelectionMade
            // ignores that case.
            PossibleSelectionMade();
        }

        #endregion

        #region listViewBrowser_ItemActivate
        private void listViewBrowser_ItemActivate(object sender, System.EventArgs e)
        {
            // Resets the link menu's source to NONE whenever an item is activated.
            ContextMenuLink.SourceEntityType = ContextMenuLinkSources.NONE;
        }
        #endregion

#region listViewBrowser_DoubleClick

        /// <summary>
        /// Called When the List View is double clicked
        /// </summary>
        private void listViewBrowser_DoubleClick(object sender, System.EventArgs e)
        {
            PossibleSelectionMade();
        }

#endregion

        #region Search
        /// <summary>
        /// Called to search for items based on user refinements
        /// </summary>
        public void Search()
        {
            // Both dates are validated before either is used. If either fails, one status message
            // is shown and the method returns without querying, so the list keeps its previous
            // results.
            ValidationError startDateError = textBoxStartDate.ValidateAttribute();
            ValidationError endDateError = textBoxEndDate.ValidateAttribute();
            if (startDateError != null || endDateError != null)
            {
                Cache.StatusMessage(Cache.UserInterfaceLabel(MESSAGE_VALID_DATE), UserMessageEventEnum.ErrorEvent);
                return;
            }
            else
            {
                // Cursor.Current shows the wait cursor while the query and list rebuild run; it is
                // set back to Default only at the end of this branch.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                this.startDateAttribute.ClearChangeFlag();
                this.endDateAttribute.ClearChangeFlag();
                 
                // Search and populates collection based on Date  
                hostedProcess.Populate(startDateAttribute.Value, endDateAttribute.Value);

                // UpdateListView fills the list inside BeginUpdate/EndUpdate and sets the Open
                // button. Populate then clears the list and rebuilds it again from the same
                // collection.
                UpdateListView();
                Populate();

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region PreviewLog
        /// <summary>
        /// Preview Log Details 
        /// </summary>
        public void PreviewLog()
        {
            // Link to Help 
            HelpFileName = "CTF.chm";
            // Sets the same help file and index as setupHelp; nothing else happens when Preview
            // Log is clicked.
            HelpIndex = 9007;
        }
        #endregion

        #region SaveLog
        /// <summary>
        /// Save The Log To a Text File
        /// </summary>
        public void SaveLog()
        {
            // The dialog is local to this method. If the user cancels, no file is created or
            // written.
            System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = SAVEFILTER;
            saveFileDialog.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            saveFileDialog.RestoreDirectory = true;
            if(saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                SaveLogDetailInFile(saveFileDialog.FileName);
            }
            
        }
        /// <summary>
        /// Save the Log Details To CSV text file
        /// </summary>
        /// <param name="Filename"></param>
        public bool SaveLogDetailInFile(string Filename)
        {
            // Returns false with a status message when the file cannot be created for a security
            // reason, a missing directory or a bad path argument. Any other exception from
            // CreateText propagates to the caller.
            System.IO.StreamWriter sw;
            // Create the output file
            try
            {
                // CreateText creates the file or overwrites an existing one, so even if a later
                // step fails, an empty or truncated file is left on disk.
                sw = System.IO.File.CreateText(Filename);
            }
            catch (System.Security.SecurityException ex)
            {
                Cache.StatusMessage(Cache.UserInterfaceLabel(MESSAGE_FILEOPENERROR) + ex.Message, UserMessageEventEnum.ErrorEvent);
                return false;
            }
            catch (System.IO.DirectoryNotFoundException ex)
            {
                Cache.StatusMessage(Cache.UserInterfaceLabel(MESSAGE_FILEOPENERROR) + ex.Message, UserMessageEventEnum.ErrorEvent);
                return false;
            }
            catch (System.ArgumentException ex)
            {
                Cache.StatusMessage(Cache.UserInterfaceLabel(MESSAGE_FILEOPENERROR) + ex.Message, UserMessageEventEnum.ErrorEvent);
                return false;
            }

            
            // Column definitions are filled in below; if CreateColumns reports failure, the writer
            // is closed so the handle is not left open.
            CTFFileFormat cff = new CTFFileFormat();

            // Create the Columns required for the Log File
            if (!cff.CreateColumns(7))
            {
                Cache.StatusMessage(Cache.UserInterfaceLabel(MESSAGE_COLUMNERROR), UserMessageEventEnum.ErrorEvent);
                sw.Close();
                return false;
            }

            // The header of the file
            cff.Header = "Export Log \r\n";

            // The Footer of the file
            cff.Footer = "\r\n\r\n";

            // File Name Column
            cff[0].ColumnName2 = "File Name";
            // Each column gets matching MaxLength and Length, and NoOfColumns is incremented once
            // per configured column. Four columns are configured in total: widths 30, 15, 30 and
            // 3, with File Name left-aligned and the others centered.
            cff[0].MaxLength = 30;
            cff[0].Length = 30;
            cff[0].Alignment = Column.AlignmentTypeEnum.Left;
            cff[0].DataType = Column.ColumnDataTypeEnum.AlphaNumeric;
            cff.NoOfColumns++;

            cff[1].ColumnName2 = "Creation Date";
            cff[1].MaxLength = 15;
            cff[1].Length = 15;
            cff[1].Alignment = Column.AlignmentTypeEnum.Center;
            cff[1].DataType = Column.ColumnDataTypeEnum.AlphaNumeric;
            cff.NoOfColumns++;

            cff[2].ColumnName2 = "Destination School";
            cff[2].MaxLength = 30;
            cff[2].Length = 30;
            cff[2].Alignment = Column.AlignmentTypeEnum.Center;
            cff[2].DataType = Column.ColumnDataTypeEnum.AlphaNumeric;
            cff.NoOfColumns++;

            cff[3].ColumnName2 = "Pupil Count";
            // Pupil Count is 3 characters wide.
            cff[3].MaxLength = 3;
            cff[3].Length = 3;
            cff[3].Alignment = Column.AlignmentTypeEnum.Center;
            cff[3].DataType = Column.ColumnDataTypeEnum.AlphaNumeric;
            cff.NoOfColumns++;

            // The delimiter between the columns
            cff.DeLimiter = "   ";

            // The finally block closes the writer even if a write or the enumeration throws. In
            // that case the exception propagates and true is not returned.
            try
            {
                // Write the file so far
                sw.WriteLine(cff.Header);
                // Header already ends with CRLF, so WriteLine adds a blank line after it. Then
                // comes the column header line, followed by one line per log event in collection
                // order.
                sw.WriteLine(cff.GetColumnHeaderString());

                // The details of the log
                foreach (CTFLogEvent cLog in hostedProcess.LogEventCollection)
                {
                    // Each event's values are put into the shared column objects and formatted
                    // with GetColumnString before the next event overwrites them.
                    cff[0].ColValue = cLog.FileName.ToString().Trim();
                    // ToShortDateString uses the current culture, so the date format in the file
                    // depends on the machine's settings.
                    cff[1].ColValue = cLog.CreationDate.ToShortDateString();
                    cff[2].ColValue = cLog.DestinationSch.ToString().Trim();
                    cff[3].ColValue = cLog.PupilCnt.ToString().Trim();
              
                    sw.WriteLine(cff.GetColumnString());
                }
            }
            finally
            {
                sw.Close();
            }
            return true;
        }
        #endregion

        #region UpdateListView

        /// <summary>
        /// Called to Update the Search Result
        /// </summary>
        public void UpdateListView()
        {

            // BeginUpdate suspends repainting while Populate rebuilds the rows; calling EndUpdate
            // in finally guarantees repainting resumes even if Populate throws.
            listViewBrowser.BeginUpdate();

            try
            {
                Populate();
            }
            finally
            {
                // Focus moves to the list only when there are results to act on.
                if (listViewBrowser.Items.Count > 0)
                {
                    listViewBrowser.Focus();
                }

                toolBarButtonOpen.Enabled = listViewBrowser.Items.Count > 0;
                listViewBrowser.EndUpdate();
            }
        }
        #endregion
		
        #region Populate
        /// <summary>
        /// Populates the query results control.
        /// </summary>
        private void Populate()
        {
            // firstItem stays true only while no row has been added. After the loop, a false value
            // means at least one row exists, which enables Save.
            bool firstItem = true;
            listViewBrowser.Items.Clear();
            ContextMenuLink.SourceEntityType = ContextMenuLinkSources.NONE;

            foreach (CTFLogEvent aCtfLog in hostedProcess.LogEventCollection)
            {
                // Sub-items follow the column order set in InitializeComponent. The Tag keeps the
                // CTFLogEvent so SelectItem can recover it later.
                System.Windows.Forms.ListViewItem item = new ListViewItem(new string[] { aCtfLog.FileName, aCtfLog.CreationDate.ToShortDateString(), aCtfLog.DestinationSch, aCtfLog.PupilCnt.ToString() });
                item.Tag = aCtfLog;
                listViewBrowser.Items.Add(item);

                // Make sure the first student can have the Link and Save Button enabled
                if (firstItem == true)
                {
                    firstItem = false;
                }
            }    
            if (!firstItem == true)
            {
                toolBarButtonSave.Enabled = true;
            }
            listViewBrowser.SelectFirstItem();
            
            // With an empty result, Open and Save are both disabled and the method returns early.
            if (listViewBrowser.Items.Count == 0)
            {
                toolBarButtonOpen.Enabled = false;
                toolBarButtonSave.Enabled = false;
                return;
            }

            ContextMenuLink.SourceEntityType = ContextMenuLinkSources.NONE;
        }
        #endregion

        #region PossibleSelectionMade
        /// <summary>
        /// Selects an item.
        /// </summary>
        private void PossibleSelectionMade()
        {

            // Only the first selected item is used. With no selection nothing happens, which also
            // covers the case where the selection was just cleared.
            if (listViewBrowser.SelectedItems.Count > 0)
            {
                SelectItem(listViewBrowser.SelectedItems[0]);
                // Select returns focus to the list after the StudentSelect handlers have run.
                listViewBrowser.Select();
            }
        }
        #endregion

        #region SelectItem
        /// <summary>
        /// Selects an item.
        /// </summary>
        private void SelectItem(System.Windows.Forms.ListViewItem item)
        {
            // Tag holds the CTFLogEvent set in Populate, so this cast relies on CTFLogEvent being
            // an IIDEntity. Handlers are invoked directly here rather than through
            // onStudentSelect, so no wait cursor is shown.
            SYMETRO.Entities.IIDEntity aIID = (SYMETRO.Entities.IIDEntity)item.Tag;
            if (StudentSelectEventHandlers != null)
            {
                StudentSelectEventHandlers(this, new SYMETRO.Entities.IIDEntityEventArgs(aIID));
            }
        }
        #endregion

        /// <summary>
        /// Called to initialise help associated with this control.
        /// </summary>
        private void setupHelp()
        {

            // Link to Help 
            HelpFileName = "CTF.chm";
            // The help file and index used by this browser; PreviewLog sets the same two values.
            HelpIndex = 9007;
        }
    }
}
