/*
 * Hosts a screen for exporting Common Transfer Files: the user picks the data sets to include and
 * an effective date, loads the students, optionally marks rows, then runs the export and reviews,
 * saves or prints the students that failed. All data work goes through a hosted
 * SYMETRO.Processes.CTFExport object plus a CTFImport object, which is read only for the school's
 * phase code. The CTF type code chosen at construction and the region read from the export cache
 * are shared state: they decide which group boxes, check boxes, grid columns and tick columns
 * appear and how they are laid out. On Load, CTFExport_Load runs first because InitializeComponent
 * subscribes it before CommonInitialisation adds BrowseStudents_Load. CTFExport_Load creates the
 * processes, and BrowseStudents_Load then populates, binds and arranges the controls. After that,
 * the Refresh and Export buttons drive the student grid and the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing.Text;
using System.Drawing;
using SYMETRO.Entities;

namespace SYMETRO.UserInterfaces
{
    /// <summary>
    /// Description of CTFExport.
    /// </summary>
    public class CTFExport : BasicDetailControl
    {
        /// <summary>
        /// Region codes compared against the value from CTFExportCache.GetSourceSchoolRegion; they
        /// choose the layout branch in BrowseStudents_Load and the tooltip texts in setToolTip. A
        /// region that matches none of them keeps the designer layout.
        /// </summary>
        const string WALES = "WALES";
        const string ENGLAND = "ENG";
        const string N_IRELAND = "NI";
        /// <summary>
        /// Container owning the image list and tooltip, which InitializeComponent creates with it
        /// as owner; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set once in CTFExport_Load; it drives the layout and tooltips, whether a destination LA
        /// is cleared when a destination school is edited, and it is passed to CreateXMLforSYMETRO
        /// and UpdateStudentCMEStatus.
        /// </summary>
        private string region;
        /// <summary>
        /// Index of the exception-log item whose tooltip is showing; together with the tooltip Tag
        /// it stops the same tooltip being shown again on every mouse move.
        /// </summary>
        private int indexException;
        /// <summary>
        /// Cached grid view, reassigned by setupGrid and by the cell-changing handler before use.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.GridView thisView;

        /// <summary>
        /// Returns the Name Of the Host Process
        /// </summary>
        /// <returns>Name Of the Host Process (String[])</returns>
        public static string[] HostedProcessName()
        {
            // Returns a one-element array holding the simple type name of the process class this
            // control hosts.
            return new string[] { typeof(SYMETRO.Processes.CTFExport).Name };
        }

        /// <summary>
        /// CTF disable error message.
        /// </summary>
        string errNotConfigured = "CTF Configuration defaults are not setup";

        /// <summary>
        /// CTF disable error message.
        /// </summary>
        string errMsgMissingDefaults = "Defaults for CTF are not configured, please setup the default folder for CTF Export";

        /// <summary>
        /// CTF disable error caption.
        /// </summary>
        string errCapMissingDefaults = "CTF configuration not done";

        /// <summary>
        /// CTF effectiv date error description.
        /// </summary>
        string m_ErrMsgEffectivDateOutofRange = "Effective Date out of current academic year";

        /// <summary>
        /// Exception log header.
        /// </summary>
        string hdrExceptionLog = "CTF Export Exception Log ";
        //string member to store exception log text file header
        string wrtLineExceptionHdr = "-- CTF Export Exception Log -- ";
        /// <summary>
        /// Filled from the CTF configuration by setSecurityMessage just before a log is saved or
        /// printed, and written as the second line of that log.
        /// </summary>
        string wrtSecurityMessageHdr = "";

        /// <summary>
        /// CTF type code chosen at construction; it stays empty when no type was picked. The code
        /// in this class compares it with "GEN", "CMEL", "CMEJ" and "RULN".
        /// </summary>
        string ctfelectedTypeCode = "";
        /// <summary>
        /// Description of the chosen type, appended in brackets to the control's Text.
        /// </summary>
        string ctfSelectedTypeDescription = "";

        /// <summary>
        /// Repository and default text editor created for gridView1; gridView1 uses
        /// repositoryItemTextEdit1 as its default editor.
        /// </summary>
        DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository3;
        DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private GroupBox groupBoxStudents;
        //-----------------------
        private int m_cmlNoRequiredColIndex = 10;
        /// <summary>
        /// Absolute column index treated as the CMJ not-required tick column for every type other
        /// than CMEL; the CML counterpart above is 10. The mouse handler reads ItemArray[13] and
        /// ItemArray[10] directly, so these indexes must match the position of those fields in the
        /// bound data rows.
        /// </summary>
        private int m_cmjNoRequiredColIndex = 13;
        /// <summary>
        /// Text layouts for custom cell drawing, configured in OnLoad: the first is for
        /// left-aligned text and the second is for the centred tick.
        /// </summary>
        private System.Drawing.StringFormat m_StringFormatMiddleLeft = new System.Drawing.StringFormat();
        private System.Drawing.StringFormat m_stringFormatMiddleCenter = new System.Drawing.StringFormat();
        /// <summary>
        /// Drawn in the Wingdings font by the custom cell painter as the tick mark for a
        /// not-required value of "1".
        /// </summary>
        private string m_TICK_STRING = "ü";
        ///------------------------
        #region controls

        private MaintainedListView maintainedListViewExceptionLog;
        /// <summary>
        /// Supplies image 0 to the log's Save button and image 1 to its Print button, as set in
        /// setupException.
        /// </summary>
        private System.Windows.Forms.ImageList imageListStandard;
        /// <summary>
        /// Shared by the designer tooltips, the exception-log hover tooltip and the student-details
        /// hover tooltip; its Tag holds the text currently shown manually, or null when nothing is
        /// showing.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipCTFExport;
        /// <summary>
        /// Dialog used by saveExceptions to choose the text file for the exception log.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialogCTFExport;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpAttendanceCodes;
        private GroupBox groupBoxOptions;
        private GroupBox groupBoxDataSettings;
        private CheckBox checkBoxWelshDetails;
        private CheckBox checkBoxStudentDetails;
        private CheckBox checkBoxSENHistory;
        private CheckBox checkBoxContacts;
        private CheckBox checkBoxSchoolHistory;
        private CheckBox checkBoxStageAssessments;
        private CheckBox checkBoxAttendance;
        private CheckBox checkBoxStudentAddress;
        private CheckBox checkBoxLookedAfter;
        private CheckBox checkBoxFSMHistory;
        /// <summary>
        /// Bound to Export.ExportedAttribute in bindControlsToAttributes; it starts disabled and is
        /// hidden for the CME types by the two-argument constructor.
        /// </summary>
        private CheckBox checkBoxExported;
        private Label labelView;
        /// <summary>
        /// Bound to Export.EnrolmentStatusAttribute after the enrolment status is defaulted to the
        /// "CURRENT" item.
        /// </summary>
        private ComboBox comboBoxEnrolStatus;
        private GroupBox groupBoxExceptions;
        /// <summary>
        /// These three read-only boxes show counts filled by displayExceptions after an export and
        /// cleared by Refresh.
        /// </summary>
        private TextBox textBoxInvalidStudents;
        private TextBox textBoxProcessedStudents;
        private TextBox textBoxExportStudents;
        private Label labelInvalidStudents;
        private Label labelProcessedStudents;
        private Label labelExportStudents;
        private Button buttonGetStudents;
        private Button buttonRunExport;
        /// <summary>
        /// A new print document is created on each print, reading the temporary log file.
        /// </summary>
        private SYMETRO.Processes.CTFPrintDocument printDialogCTFException;
        private Grid2 gridEditStudents;
        DevExpress.XtraGrid.Views.Grid.GridView gridViewExportStudents;
        /// <summary>
        /// KS1 option, enabled only while assessment data is selected. It is ignored when deciding
        /// whether the data descriptor is shown; in Northern Ireland it is relabelled "Exclude
        /// KS1".
        /// </summary>
        private CheckBox checkBoxTaskTests;
        private CheckBox checkBoxNIDetails;
        private Label labelEffectivDate;
        /// <summary>
        /// Bound to hostedProcess.EffectiveDate; checkEffectivDate validates it against the
        /// academic year.
        /// </summary>
        private TextBox textBoxEffectivDate;
        private Label labelDataDescriptor;
        /// <summary>
        /// Free-text descriptor bound to Setup.DataDescriptorAttribute, visible only while some
        /// visible data check box is unchecked.
        /// </summary>
        private TextBox textBoxDataDescriptor;
        private CheckBox checkBoxProgrammeOfStudy;
        private CheckBox checkBoxExternalExamResults;
        /// <summary>
        /// Created by createProcess during Load; BrowseStudents_Load closes the control if it is
        /// still null.
        /// </summary>
        private SYMETRO.Processes.CTFExport hostedProcess;
        /// <summary>
        /// Used here only through SchoolDetailEntity.Phasecode, to decide whether the external exam
        /// results option is offered.
        /// </summary>
        private SYMETRO.Processes.CTFImport hostedProcessImport;

        #endregion
        /// <summary>
        /// font used for wingdings.
        /// </summary>
        protected Font wingdings16Font;

        /// <summary>
        /// Set when the student list must be refreshed.
        /// </summary>
        public static bool CacheUpdated = false;
        /// <summary>
        /// Passed through Cache.UserInterfaceLabel before being shown as the status message after a
        /// successful export.
        /// </summary>
        private static readonly string MESSAGE_COMPLETE = "Export Complete";
        private static readonly string SAVEDIALOGTITLE = "Save Exception log";
        private static readonly string SAVEFILTER = "Text files (*.txt)|*.txt";
        private static readonly string EMPTYSTRING = "";
        private static readonly string MSGUNABLETOPRINT = "Unable to print Document";
        private static readonly string MESSAGE_WAIT = "Please wait while student list is updated with school changes";
        /// <summary>
        /// Column names looked up by ColumnByName in displayStudents, but only when the student
        /// list is non-empty and the grid is bound to it. The two destination names also appear as
        /// literals in the cell-changing handler.
        /// </summary>
        private static readonly string COL_UPN = "gridColumnUPN";
        private static readonly string COL_ULN = "gridColumnULN";
        private static readonly string COL_SURNAME = "gridColumnPreferred Surname";
        private static readonly string COL_FORENAME = "gridColumnPreferred Forename";
        private static readonly string COL_REG_GRP = "gridColumnReg Grp";
        private static readonly string COL_YEAR_GRP = "gridColumnYear Grp";
        private static readonly string COL_YEAR_TAUGHT_IN = "gridColumnYear Taught";
        private static readonly string COL_PREV_DEST = "gridColumnPrevious Destination";
        private static readonly string COL_DEST_SCHOOL = "gridColumnDestination School";
        private static readonly string COL_DEST_LEA = "gridColumnDestination LA/Other";
        private static readonly string COL_DESTINATION = "gridColumnDestination";
        private static readonly string COL_EXPECTED_START_DATE = "gridColumnExpected Start Date";
        private static readonly string COL_CML_NOT_REQD = "gridColumnCML Not Reqd";
        private static readonly string COL_CMJ_NOT_REQD = "gridColumnCMJ Not Reqd";
        private static readonly string COL_DATE_OF_ADMISSION = "gridColumnDate of Admission";
        /// <summary>
        /// Caption and message prefix for the error box shown when populating the cache raises
        /// DatabaseExceptionDuplicateSchool.
        /// </summary>
        private static readonly string ERR_MSG_CACHE_POP = "CTF Export Error";
        private static readonly string ERR_MSG_EXPORT = "Export cannot proceed.\n";
        /// <summary>
        /// Asked before every export; the default button is No, so pressing Enter cancels.
        /// </summary>
        private static readonly string MSGADDRESSTIDYANDMERGE = "CTF Export can cause problems where addresses are untidy or duplicated.\n\nYou may want to check with your System Manager that Address Tidy and Merge has been run recently before you proceed with CTF Export.\n\nDo you want to continue with CTF Export?";
        /// <summary>
        /// Shown, and the export abandoned, when CheckForDuplicateRecords returns 100.
        /// </summary>
        private static readonly string MSG_FOR_DUPLICATE_RECORDS = "This CTF cannot be exported as duplicate Free School Meal entries have been identified in your database.\n\nPlease contact your Support Unit to obtain a patch to fix this issue.";

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CTFExport"/> class.
        /// </summary>
        public CTFExport()
        {
            // The parameterless form asks the user for the CTF type through a modal CTFSelectMenu
            // before any data is loaded.
            InitializeComponent();
            CommonInitialisation();
            setupHelp();
            CTFSelectMenu ctfForm = new CTFSelectMenu("export");
            ctfForm.ShowDialog();
            // An empty code means no type was chosen: the title and type fields stay unset and
            // every group box keeps its designer position.
            if (ctfForm.CTFSelectedTypeCode != "")
            {
                this.Text = this.Text + " (" + ctfForm.CTFSelectedTypeDescription + ")";
                ctfelectedTypeCode = ctfForm.CTFSelectedTypeCode;

                ctfSelectedTypeDescription = ctfForm.CTFSelectedTypeDescription;
                // Any type other than "GEN" hides the data-settings box and moves the other boxes
                // up. For example, options Top becomes 8, students Top becomes 8 + 60 + 8 = 76,
                // and exceptions Top becomes 76 + 377 + 8 = 461.
                if (ctfForm.CTFSelectedTypeCode != "GEN")
                {
                    groupBoxDataSettings.Visible = false;
                    groupBoxOptions.Top = groupBoxDataSettings.Top;
                    groupBoxStudents.Top = groupBoxOptions.Location.Y + groupBoxOptions.Size.Height + 8;
                    groupBoxExceptions.Top = groupBoxStudents.Location.Y + groupBoxStudents.Size.Height + 8;
                }
            }
            
        }

        /// <summary>
        /// Takes the type code and description directly instead of showing the selection dialog.
        /// Besides the same layout change for non-GEN types, it also adapts the options bar and row
        /// selection for the CME types.
        /// </summary>
        public CTFExport(string ctfSelectedTypeCode, string ctfTypeDescription)
        {
            InitializeComponent();
            CommonInitialisation();
            setupHelp();
            if (ctfSelectedTypeCode != "")
            {
                ctfelectedTypeCode = ctfSelectedTypeCode;
                ctfSelectedTypeDescription = ctfTypeDescription;
                this.Text = this.Text + " (" + ctfSelectedTypeDescription + ")";
                if (ctfSelectedTypeCode != "GEN")
                {
                    groupBoxDataSettings.Visible = false;
                    groupBoxOptions.Top = groupBoxDataSettings.Top;
                    groupBoxStudents.Top = groupBoxOptions.Location.Y + groupBoxOptions.Size.Height + 8;
                    groupBoxExceptions.Top = groupBoxStudents.Location.Y + groupBoxStudents.Size.Height + 8;
                }
                // CME types hide the view filter and the "already exported" option and move
                // Refresh left to (250, 23). The grid is set to single-row selection for these
                // types and to multi-row selection for all others.
                if (ctfelectedTypeCode == "CMEL" || ctfelectedTypeCode == "CMEJ")
                {
                    labelView.Visible = false;
                    comboBoxEnrolStatus.Visible = false;
                    checkBoxExported.Visible = false;
                    buttonGetStudents.Location = new Point(250, 23);
                    gridEditStudents.MultiRowSelect = false;
                }
                else
                {
                    gridEditStudents.MultiRowSelect = true;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CTFExport"/> class.
        /// </summary>
        /// <param name="title">The current instance name.</param>
        public CTFExport(string title)
            : this()
        {
            // Chains to the parameterless constructor, so the type dialog still appears, then
            // replaces the whole Text, including any " (description)" suffix that was added.
            this.Text = title;
            setupHelp();
        }

        /// <summary>
        /// Initialisation shared by all constructors.
        /// </summary>
        private void CommonInitialisation()
        {
            // Subscribed after InitializeComponent has already added CTFExport_Load, so on Load
            // the processes are created before this handler needs them.
            this.Load += new EventHandler(BrowseStudents_Load);
            this.Enabled = true;
            // Re-enables the client panel that InitializeComponent leaves disabled;
            // BrowseStudents_Load disables it again when no export folder is configured.
            pnlClient.Enabled = true;
            InterfaceManager = new UserInterfaceManager(this, !DesignMode);
        }

        /// <summary>
        /// Dispose of the resources (other than memory) used by the <see cref="CTFExport"/>.
        /// </summary>
        /// <param name="disposing">
        /// Dispose of the resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The Wingdings font exists only after a non-design-mode OnLoad, so it may be null
            // here; the component container owns the image list and tooltip.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && wingdings16Font != null)
            {
                wingdings16Font.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Windows Forms designer layout. Besides creating and placing the controls, it wires the
        /// Export and Refresh clicks, the three grid events, the exception-log toolbar, the
        /// assessments check box, the panel Enter event and CTFExport_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CTFExport));
            this.persistentRepository3 = new DevExpress.XtraEditors.Repository.PersistentRepository();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemLookUpAttendanceCodes = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBoxStudents = new GroupBox();
            this.buttonRunExport = new Button();
            this.gridEditStudents = new Grid2();
            this.gridViewExportStudents = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBoxOptions = new GroupBox();
            this.labelEffectivDate = new Label();
            this.textBoxEffectivDate = new TextBox();
            this.buttonGetStudents = new Button();
            this.checkBoxExported = new CheckBox();
            this.labelView = new Label();
            this.comboBoxEnrolStatus = new ComboBox();
            this.groupBoxDataSettings = new GroupBox();
            this.checkBoxTaskTests = new CheckBox();
            this.checkBoxAttendance = new CheckBox();
            this.checkBoxLookedAfter = new CheckBox();
            this.checkBoxStageAssessments = new CheckBox();
            this.checkBoxSchoolHistory = new CheckBox();
            this.checkBoxContacts = new CheckBox();
            this.checkBoxFSMHistory = new CheckBox();
            this.checkBoxStudentAddress = new CheckBox();
            this.checkBoxSENHistory = new CheckBox();
            this.checkBoxStudentDetails = new CheckBox();
            this.checkBoxWelshDetails = new CheckBox();
            this.labelDataDescriptor = new Label();
            this.textBoxDataDescriptor = new TextBox();
            this.groupBoxExceptions = new GroupBox();
            this.textBoxInvalidStudents = new TextBox();
            this.textBoxProcessedStudents = new TextBox();
            this.textBoxExportStudents = new TextBox();
            this.labelInvalidStudents = new Label();
            this.labelProcessedStudents = new Label();
            this.labelExportStudents = new Label();
            this.maintainedListViewExceptionLog = new MaintainedListView();
            this.imageListStandard = new System.Windows.Forms.ImageList(this.components);
            this.toolTipCTFExport = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialogCTFExport = new System.Windows.Forms.SaveFileDialog();
            this.checkBoxNIDetails = new CheckBox();
            this.checkBoxProgrammeOfStudy = new CheckBox();
            this.checkBoxExternalExamResults = new CheckBox();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpAttendanceCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.groupBoxStudents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEditStudents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExportStudents)).BeginInit();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxDataSettings.SuspendLayout();
            this.groupBoxExceptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarRight
            // 
            this.toolBarRight.Location = new System.Drawing.Point(553, 24);
            this.toolBarRight.Name = "toolBarRight";
            this.toolBarRight.Size = new System.Drawing.Size(232, 24);
            // 
            // toolBarLeft
            // 
            this.toolBarLeft.Location = new System.Drawing.Point(0, 24);
            this.toolBarLeft.Name = "toolBarLeft";
            this.toolBarLeft.Size = new System.Drawing.Size(770, 24);
            this.toolBarLeft.Visible = false;
            // 
            // toolBarButtonNew
            // 
            this.toolBarButtonNew.ToolTipText = "";
            this.toolBarButtonNew.Visible = false;
            // 
            // toolBarButtonOpen
            // 
            this.toolBarButtonOpen.ToolTipText = "Open selected Contact";
            this.toolBarButtonOpen.Visible = false;
            // 
            // toolBarButtonSave
            // 
            this.toolBarButtonSave.ToolTipText = "Save this Contact";
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(768, 24);
            this.labelTitle.Text = "Export CTF";
            // 
            // LinkBar
            // 
            this.LinkBar.Name = "LinkBar";
            this.LinkBar.Size = new System.Drawing.Size(744, 20);
            this.LinkBar.TabIndex = 2;
            // 
            // pnlClient
            // 
            this.pnlClient.BackColor = System.Drawing.SystemColors.Window;
            this.pnlClient.Controls.Add(this.groupBoxExceptions);
            this.pnlClient.Controls.Add(this.groupBoxDataSettings);
            this.pnlClient.Controls.Add(this.groupBoxOptions);
            this.pnlClient.Controls.Add(this.groupBoxStudents);
            this.pnlClient.Enabled = false;
            this.pnlClient.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlClient.Location = new System.Drawing.Point(1, 73);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(700, 1126);
            this.pnlClient.TabIndex = 3;
            this.pnlClient.Enter += new System.EventHandler(this.pnlClient_Enter);
            // 
            // toolBarButtonAddToFavourites
            // 
            this.toolBarButtonAddToFavourites.DropDownMenu = this.ContextMenuLink;
            this.toolBarButtonAddToFavourites.ImageIndex = 22;
            // 
            // toolBarButtonLinks
            // 
            this.toolBarButtonLinks.Enabled = true;
            this.toolBarButtonLinks.Pushed = false;
            // 
            // toolBarButtonTools
            // 
            this.toolBarButtonTools.ImageIndex = 21;
            // 
            // toolBarButtonDelete
            // 
            this.toolBarButtonDelete.ImageIndex = 19;
            // 
            // linksPanel
            // 
            this.linksPanel.BackColor = System.Drawing.Color.FromArgb(1, 72, 178);
            this.linksPanel.Location = new System.Drawing.Point(670, 73);
            this.linksPanel.Name = "linksPanel";
            this.linksPanel.Size = new System.Drawing.Size(98, 1127);
            // 
            // linksButton
            // 
            this.linksButton.Name = "linksButton";
            // 
            // persistentRepository3
            // 
            this.persistentRepository3.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.Properties.AllowFocused = false;
            this.repositoryItemTextEdit1.Properties.AutoHeight = false;
            this.repositoryItemTextEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            // 
            // repositoryItemLookUpAttendanceCodes
            // 
            this.repositoryItemLookUpAttendanceCodes.Name = "repositoryItemLookUpAttendanceCodes";
            this.repositoryItemLookUpAttendanceCodes.Properties.AllowFocused = false;
            this.repositoryItemLookUpAttendanceCodes.Properties.AutoHeight = false;
            this.repositoryItemLookUpAttendanceCodes.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.repositoryItemLookUpAttendanceCodes.Properties.ButtonsBorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.repositoryItemLookUpAttendanceCodes.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
            this.repositoryItemLookUpAttendanceCodes.Properties.PopupControlsBorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.repositoryItemLookUpAttendanceCodes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // gridView1
            // 
            this.gridView1.DefaultEdit = this.repositoryItemTextEdit1;
            this.gridView1.Name = "gridView1";
            this.gridView1.VertScrollTipFieldName = null;
            // 
            // groupBoxStudents
            // 
            this.groupBoxStudents.AllowShadingWhenParentIsGroupBox = false;
            this.groupBoxStudents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxStudents.BackColor = System.Drawing.SystemColors.Window;
            this.groupBoxStudents.BorderColor = System.Drawing.Color.Empty;
            this.groupBoxStudents.BorderWidth = 1;
            this.groupBoxStudents.Controls.Add(this.buttonRunExport);
            this.groupBoxStudents.Controls.Add(this.gridEditStudents);
            this.groupBoxStudents.DrawBorder = false;
            this.groupBoxStudents.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.TitleBar;
            this.groupBoxStudents.LargeImage = false;
            this.groupBoxStudents.Location = new System.Drawing.Point(9, 270);
            this.groupBoxStudents.Name = "groupBoxStudents";
            this.groupBoxStudents.NoEdit = false;
            this.groupBoxStudents.NoUIModify = false;
            this.groupBoxStudents.OriginalText = "Students";
            this.groupBoxStudents.PanelColour = System.Drawing.Color.Empty;
            this.groupBoxStudents.Size = new System.Drawing.Size(685, 377);
            this.groupBoxStudents.TabIndex = 2;
            this.groupBoxStudents.TabStop = false;
            this.groupBoxStudents.Text = "Students";
            this.groupBoxStudents.TitleImage = ButtonImage.None;
            // 
            // buttonRunExport
            // 
            this.buttonRunExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRunExport.BackColor = System.Drawing.Color.Transparent;
            this.buttonRunExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRunExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonRunExport.Image")));
            this.buttonRunExport.Location = new System.Drawing.Point(536, 348);
            this.buttonRunExport.Name = "buttonRunExport";
            this.buttonRunExport.NoEdit = false;
            this.buttonRunExport.NoUIModify = false;
            this.buttonRunExport.OriginalText = "&Export CTF";
            this.buttonRunExport.Size = new System.Drawing.Size(96, 23);
            this.buttonRunExport.TabIndex = 1;
            this.buttonRunExport.Text = "&Export CTF";
            this.buttonRunExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTipCTFExport.SetToolTip(this.buttonRunExport, "Creates CTF and saves it.");
            this.buttonRunExport.UseVisualStyleBackColor = false;
            this.buttonRunExport.Click += new System.EventHandler(this.buttonRunExport_Click);
            // 
            // gridEditStudents
            // 
            this.gridEditStudents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.gridEditStudents.Attribute = null;
            this.gridEditStudents.CausesValidation = false;
            this.gridEditStudents.Description = "";
            this.gridEditStudents.Location = new System.Drawing.Point(8, 17);
            this.gridEditStudents.MainView = this.gridViewExportStudents;
            this.gridEditStudents.MultiRowSelect = true;
            this.gridEditStudents.Name = "gridEditStudents";
            this.gridEditStudents.Size = new System.Drawing.Size(624, 325);
            this.gridEditStudents.Styles.AddReplace("Editable", new DevExpress.Utils.ViewStyle("Editable", "", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", (DevExpress.Utils.StyleOptions.StyleEnabled
                | DevExpress.Utils.StyleOptions.UseBackColor
                | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis
                | DevExpress.Utils.StyleOptions.UseDrawFocusRectangle
                | DevExpress.Utils.StyleOptions.UseFont
                | DevExpress.Utils.StyleOptions.UseForeColor
                | DevExpress.Utils.StyleOptions.UseHorzAlignment
                | DevExpress.Utils.StyleOptions.UseImage
                | DevExpress.Utils.StyleOptions.UseVertAlignment
                | DevExpress.Utils.StyleOptions.UseWordWrap), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, ((System.Drawing.Image)(null)), System.Drawing.Color.Empty, System.Drawing.Color.Empty));
            this.gridEditStudents.Styles.AddReplace("ReadOnly", new DevExpress.Utils.ViewStyle("ReadOnly", "", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", (DevExpress.Utils.StyleOptions.StyleEnabled
                | DevExpress.Utils.StyleOptions.UseBackColor
                | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis
                | DevExpress.Utils.StyleOptions.UseDrawFocusRectangle
                | DevExpress.Utils.StyleOptions.UseFont
                | DevExpress.Utils.StyleOptions.UseForeColor
                | DevExpress.Utils.StyleOptions.UseHorzAlignment
                | DevExpress.Utils.StyleOptions.UseImage
                | DevExpress.Utils.StyleOptions.UseVertAlignment
                | DevExpress.Utils.StyleOptions.UseWordWrap), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, ((System.Drawing.Image)(null)), System.Drawing.Color.Empty, System.Drawing.Color.Empty));
            this.gridEditStudents.Styles.AddReplace("Invalid", new DevExpress.Utils.ViewStyle("Invalid", "", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", (DevExpress.Utils.StyleOptions.StyleEnabled
                | DevExpress.Utils.StyleOptions.UseBackColor
                | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis
                | DevExpress.Utils.StyleOptions.UseDrawFocusRectangle
                | DevExpress.Utils.StyleOptions.UseFont
                | DevExpress.Utils.StyleOptions.UseForeColor
                | DevExpress.Utils.StyleOptions.UseHorzAlignment
                | DevExpress.Utils.StyleOptions.UseImage
                | DevExpress.Utils.StyleOptions.UseVertAlignment
                | DevExpress.Utils.StyleOptions.UseWordWrap), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, ((System.Drawing.Image)(null)), System.Drawing.Color.Empty, System.Drawing.Color.Empty));
            this.gridEditStudents.TabIndex = 0;
            this.gridEditStudents.Text = "gridEditStudents";
            // 
            // gridViewExportStudents
            // 
            this.gridViewExportStudents.BehaviorOptions = (DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.AutoSelectAllInEditor
                | DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.AutoMoveRowFocus
                | DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.AllowIncrementalSearch
                | DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.AutoPopulateColumns
                | DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.FocusLeaveOnTab
                | DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.SmartVertScrollBar
                | DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.ImmediateUpdateRowPosition
                | DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.AutoUpdateTotalSummary);
            this.gridViewExportStudents.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewExportStudents.MenuOptions = (DevExpress.XtraGrid.Views.Grid.MenuOptionsFlags.ShowColumnsMenu
                | DevExpress.XtraGrid.Views.Grid.MenuOptionsFlags.ShowFooterMenu);
            this.gridViewExportStudents.Name = "gridViewExportStudents";
            this.gridViewExportStudents.VertScrollTipFieldName = null;
            this.gridViewExportStudents.ViewOptions = (DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowHorzLines
                | DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowVertLines
                | DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowIndicator
                | DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowColumns
                | DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowDetailButtons
                | DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowHorzScrollBar
                | DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowVertScrollBar
                | DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowFilterPanel);
            this.gridViewExportStudents.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewExportStudents_CellValueChanging);
            this.gridViewExportStudents.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewExportStudents_CustomDrawCell);
            this.gridViewExportStudents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewExportStudents_MouseDown);
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.AllowShadingWhenParentIsGroupBox = false;
            this.groupBoxOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOptions.BackColor = System.Drawing.SystemColors.Window;
            this.groupBoxOptions.BorderColor = System.Drawing.Color.Empty;
            this.groupBoxOptions.BorderWidth = 1;
            this.groupBoxOptions.Controls.Add(this.labelEffectivDate);
            this.groupBoxOptions.Controls.Add(this.textBoxEffectivDate);
            this.groupBoxOptions.Controls.Add(this.buttonGetStudents);
            this.groupBoxOptions.Controls.Add(this.checkBoxExported);
            this.groupBoxOptions.Controls.Add(this.labelView);
            this.groupBoxOptions.Controls.Add(this.comboBoxEnrolStatus);
            this.groupBoxOptions.DrawBorder = false;
            this.groupBoxOptions.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.TitleBar;
            this.groupBoxOptions.LargeImage = false;
            this.groupBoxOptions.Location = new System.Drawing.Point(9, 203);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.NoEdit = false;
            this.groupBoxOptions.NoUIModify = false;
            this.groupBoxOptions.OriginalText = "Student Options";
            this.groupBoxOptions.PanelColour = System.Drawing.Color.Empty;
            this.groupBoxOptions.Size = new System.Drawing.Size(685, 60);
            this.groupBoxOptions.TabIndex = 1;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Student Options";
            this.groupBoxOptions.TitleImage = ButtonImage.None;
            // 
            // labelEffectivDate
            // 
            this.labelEffectivDate.BackColor = System.Drawing.Color.Transparent;
            this.labelEffectivDate.Location = new System.Drawing.Point(28, 23);
            this.labelEffectivDate.Name = "labelEffectivDate";
            this.labelEffectivDate.NoAlign = false;
            this.labelEffectivDate.NoEdit = false;
            this.labelEffectivDate.NoUIModify = false;
            this.labelEffectivDate.OriginalText = "Effective Date";
            this.labelEffectivDate.Size = new System.Drawing.Size(77, 16);
            this.labelEffectivDate.TabIndex = 0;
            this.labelEffectivDate.Text = "Effective Date";
            this.toolTipCTFExport.SetToolTip(this.labelEffectivDate, "Student statuses available for CTF export.");
            // 
            // textBoxEffectivDate
            // 
            this.textBoxEffectivDate.Attribute = null;
            this.textBoxEffectivDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxEffectivDate.CausesValidation = false;
            this.textBoxEffectivDate.CurrentItem = -1;
            this.textBoxEffectivDate.Description = "";
            this.textBoxEffectivDate.Location = new System.Drawing.Point(111, 23);
            this.textBoxEffectivDate.Name = "textBoxEffectivDate";
            this.textBoxEffectivDate.ReadOnlyPermanently = false;
            this.textBoxEffectivDate.Size = new System.Drawing.Size(123, 20);
            this.textBoxEffectivDate.TabIndex = 1;
            this.textBoxEffectivDate.TabStop = false;
            // 
            // buttonGetStudents
            // 
            this.buttonGetStudents.BackColor = System.Drawing.Color.Transparent;
            this.buttonGetStudents.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGetStudents.Image = ((System.Drawing.Image)(resources.GetObject("buttonGetStudents.Image")));
            this.buttonGetStudents.Location = new System.Drawing.Point(591, 16);
            this.buttonGetStudents.Name = "buttonGetStudents";
            this.buttonGetStudents.NoEdit = false;
            this.buttonGetStudents.NoUIModify = false;
            this.buttonGetStudents.OriginalText = "&Refresh Students";
            this.buttonGetStudents.Size = new System.Drawing.Size(128, 23);
            this.buttonGetStudents.TabIndex = 5;
            this.buttonGetStudents.Text = "&Refresh Students";
            this.buttonGetStudents.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTipCTFExport.SetToolTip(this.buttonGetStudents, "Refreshes the student detail grid.");
            this.buttonGetStudents.UseVisualStyleBackColor = false;
            this.buttonGetStudents.Click += new System.EventHandler(this.buttonGetStudents_Click);
            // 
            // checkBoxExported
            // 
            this.checkBoxExported.Attribute = null;
            this.checkBoxExported.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxExported.CausesValidation = false;
            this.checkBoxExported.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxExported.Description = "";
            this.checkBoxExported.Enabled = false;
            this.checkBoxExported.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxExported.Location = new System.Drawing.Point(459, 10);
            this.checkBoxExported.Name = "checkBoxExported";
            this.checkBoxExported.ReadOnly = false;
            this.checkBoxExported.Size = new System.Drawing.Size(107, 38);
            this.checkBoxExported.TabIndex = 4;
            this.checkBoxExported.TabStop = false;
            this.checkBoxExported.Text = "&Include students already exported";
            this.checkBoxExported.UseVisualStyleBackColor = false;
            // 
            // labelView
            // 
            this.labelView.BackColor = System.Drawing.Color.Transparent;
            this.labelView.Location = new System.Drawing.Point(240, 23);
            this.labelView.Name = "labelView";
            this.labelView.NoAlign = false;
            this.labelView.NoEdit = false;
            this.labelView.NoUIModify = false;
            this.labelView.OriginalText = "View";
            this.labelView.Size = new System.Drawing.Size(32, 16);
            this.labelView.TabIndex = 2;
            this.labelView.Text = "View";
            this.toolTipCTFExport.SetToolTip(this.labelView, "Student statuses available for CTF export.");
            // 
            // comboBoxEnrolStatus
            // 
            this.comboBoxEnrolStatus.Attribute = null;
            this.comboBoxEnrolStatus.CausesValidation = false;
            this.comboBoxEnrolStatus.Description = "";
            this.comboBoxEnrolStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEnrolStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnrolStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEnrolStatus.HideInactiveItems = true;
            this.comboBoxEnrolStatus.Location = new System.Drawing.Point(275, 21);
            this.comboBoxEnrolStatus.Name = "comboBoxEnrolStatus";
            this.comboBoxEnrolStatus.ReadOnly = false;
            this.comboBoxEnrolStatus.Size = new System.Drawing.Size(175, 21);
            this.comboBoxEnrolStatus.TabIndex = 3;
            // 
            // groupBoxDataSettings
            // 
            this.groupBoxDataSettings.AllowShadingWhenParentIsGroupBox = false;
            this.groupBoxDataSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDataSettings.BackColor = System.Drawing.SystemColors.Window;
            this.groupBoxDataSettings.BorderColor = System.Drawing.Color.Empty;
            this.groupBoxDataSettings.BorderWidth = 1;
            this.groupBoxDataSettings.Controls.Add(this.checkBoxNIDetails);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxTaskTests);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxAttendance);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxLookedAfter);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxStageAssessments);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxSchoolHistory);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxContacts);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxFSMHistory);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxStudentAddress);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxSENHistory);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxProgrammeOfStudy);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxExternalExamResults);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxStudentDetails);
            this.groupBoxDataSettings.Controls.Add(this.checkBoxWelshDetails);
            this.groupBoxDataSettings.Controls.Add(this.labelDataDescriptor);
            this.groupBoxDataSettings.Controls.Add(this.textBoxDataDescriptor);
            this.groupBoxDataSettings.DrawBorder = false;
            this.groupBoxDataSettings.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.TitleBar;
            this.groupBoxDataSettings.LargeImage = false;
            this.groupBoxDataSettings.Location = new System.Drawing.Point(9, 8);
            this.groupBoxDataSettings.Name = "groupBoxDataSettings";
            this.groupBoxDataSettings.NoEdit = false;
            this.groupBoxDataSettings.NoUIModify = false;
            this.groupBoxDataSettings.OriginalText = "Data to be Exported";
            this.groupBoxDataSettings.PanelColour = System.Drawing.Color.Empty;
            this.groupBoxDataSettings.Size = new System.Drawing.Size(685, 187);
            this.groupBoxDataSettings.TabIndex = 0;
            this.groupBoxDataSettings.TabStop = false;
            this.groupBoxDataSettings.Text = "Data to be Exported";
            this.groupBoxDataSettings.TitleImage = ButtonImage.None;
            // 
            // checkBoxTaskTests
            // 
            this.checkBoxTaskTests.Attribute = null;
            this.checkBoxTaskTests.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxTaskTests.CausesValidation = false;
            this.checkBoxTaskTests.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxTaskTests.Description = "";
            this.checkBoxTaskTests.Enabled = false;
            this.checkBoxTaskTests.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTaskTests.Location = new System.Drawing.Point(238, 57);
            this.checkBoxTaskTests.Name = "checkBoxTaskTests";
            this.checkBoxTaskTests.ReadOnly = false;
            this.checkBoxTaskTests.Size = new System.Drawing.Size(160, 16);
            this.checkBoxTaskTests.TabIndex = 6;
            this.checkBoxTaskTests.Text = "Include KS1 Tasks/Tests";
            this.checkBoxTaskTests.Visible = false;
            // 
            // checkBoxAttendance
            // 
            this.checkBoxAttendance.Attribute = null;
            this.checkBoxAttendance.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAttendance.CausesValidation = false;
            this.checkBoxAttendance.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxAttendance.Description = "";
            this.checkBoxAttendance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxAttendance.Location = new System.Drawing.Point(10, 80);
            this.checkBoxAttendance.Name = "checkBoxAttendance";
            this.checkBoxAttendance.ReadOnly = false;
            this.checkBoxAttendance.Size = new System.Drawing.Size(160, 16);
            this.checkBoxAttendance.TabIndex = 7;
            this.checkBoxAttendance.Text = "Attendance Summary";
            this.checkBoxAttendance.UseVisualStyleBackColor = false;
            // 
            // checkBoxProgrammeOfStudy
            // 
            this.checkBoxProgrammeOfStudy.Attribute = null;
            this.checkBoxProgrammeOfStudy.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxProgrammeOfStudy.CausesValidation = false;
            this.checkBoxProgrammeOfStudy.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxProgrammeOfStudy.Description = "";
            this.checkBoxProgrammeOfStudy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxProgrammeOfStudy.Location = new System.Drawing.Point(238, 78);
            this.checkBoxProgrammeOfStudy.Name = "checkBoxProgrammeOfStudy";
            this.checkBoxProgrammeOfStudy.ReadOnly = false;
            this.checkBoxProgrammeOfStudy.AutoSize = true;
            this.checkBoxProgrammeOfStudy.Size = new System.Drawing.Size(160, 16);
            this.checkBoxProgrammeOfStudy.TabIndex = 10;
            this.checkBoxProgrammeOfStudy.Text = "Programme of Study(PoS)\r\nAssessments";
            this.checkBoxProgrammeOfStudy.UseVisualStyleBackColor = false;
            // 
            // checkBoxExternalExamResults
            // 
            this.checkBoxExternalExamResults.Attribute = null;
            this.checkBoxExternalExamResults.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxExternalExamResults.CausesValidation = false;
            this.checkBoxExternalExamResults.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxExternalExamResults.Description = "";
            this.checkBoxExternalExamResults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxExternalExamResults.Location = new System.Drawing.Point(680, 20);
            this.checkBoxExternalExamResults.Name = "checkBoxExternalExamResults";
            this.checkBoxExternalExamResults.ReadOnly = false;
            this.checkBoxExternalExamResults.Size = new System.Drawing.Size(160, 16);
            this.checkBoxExternalExamResults.TabIndex = 11;
            this.checkBoxExternalExamResults.Text = "External Exam Results";
            this.checkBoxExternalExamResults.UseVisualStyleBackColor = false;
            // 
            // checkBoxLookedAfter
            // 
            this.checkBoxLookedAfter.Attribute = null;
            this.checkBoxLookedAfter.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxLookedAfter.CausesValidation = false;
            this.checkBoxLookedAfter.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxLookedAfter.Description = "";
            this.checkBoxLookedAfter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxLookedAfter.Location = new System.Drawing.Point(680, 20);
            this.checkBoxLookedAfter.Name = "checkBoxLookedAfter";
            this.checkBoxLookedAfter.ReadOnly = false;
            this.checkBoxLookedAfter.Size = new System.Drawing.Size(160, 16);
            this.checkBoxLookedAfter.TabIndex = 8;
            this.checkBoxLookedAfter.Text = "Looked After";
            this.checkBoxLookedAfter.UseVisualStyleBackColor = false;
            // 
            // checkBoxStageAssessments
            // 
            this.checkBoxStageAssessments.Attribute = null;
            this.checkBoxStageAssessments.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxStageAssessments.CausesValidation = false;
            this.checkBoxStageAssessments.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxStageAssessments.Description = "";
            this.checkBoxStageAssessments.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxStageAssessments.Location = new System.Drawing.Point(238, 42);
            this.checkBoxStageAssessments.Name = "checkBoxStageAssessments";
            this.checkBoxStageAssessments.ReadOnly = false;
            this.checkBoxStageAssessments.Size = new System.Drawing.Size(160, 16);
            this.checkBoxStageAssessments.TabIndex = 5;
            this.checkBoxStageAssessments.Text = "Assessment Data";
            this.checkBoxStageAssessments.UseVisualStyleBackColor = false;
            this.checkBoxStageAssessments.CheckedChanged += new System.EventHandler(this.checkBoxStageAssessments_CheckedChanged);
            // 
            // checkBoxSchoolHistory
            // 
            this.checkBoxSchoolHistory.Attribute = null;
            this.checkBoxSchoolHistory.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSchoolHistory.CausesValidation = false;
            this.checkBoxSchoolHistory.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxSchoolHistory.Description = "";
            this.checkBoxSchoolHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSchoolHistory.Location = new System.Drawing.Point(464, 50);
            this.checkBoxSchoolHistory.Name = "checkBoxSchoolHistory";
            this.checkBoxSchoolHistory.ReadOnly = false;
            this.checkBoxSchoolHistory.Size = new System.Drawing.Size(160, 16);
            this.checkBoxSchoolHistory.TabIndex = 6;
            this.checkBoxSchoolHistory.Text = "School History";
            this.checkBoxSchoolHistory.UseVisualStyleBackColor = false;
            // 
            // checkBoxContacts
            // 
            this.checkBoxContacts.Attribute = null;
            this.checkBoxContacts.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxContacts.CausesValidation = false;
            this.checkBoxContacts.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxContacts.Description = "";
            this.checkBoxContacts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxContacts.Location = new System.Drawing.Point(464, 20);
            this.checkBoxContacts.Name = "checkBoxContacts";
            this.checkBoxContacts.ReadOnly = false;
            this.checkBoxContacts.Size = new System.Drawing.Size(160, 16);
            this.checkBoxContacts.TabIndex = 2;
            this.checkBoxContacts.Text = "Student Contacts";
            this.checkBoxContacts.UseVisualStyleBackColor = false;
            // 
            // checkBoxFSMHistory
            // 
            this.checkBoxFSMHistory.Attribute = null;
            this.checkBoxFSMHistory.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxFSMHistory.CausesValidation = false;
            this.checkBoxFSMHistory.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxFSMHistory.Description = "";
            this.checkBoxFSMHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxFSMHistory.Location = new System.Drawing.Point(680, 20);
            this.checkBoxFSMHistory.Name = "checkBoxFSMHistory";
            this.checkBoxFSMHistory.ReadOnly = false;
            this.checkBoxFSMHistory.Size = new System.Drawing.Size(160, 16);
            this.checkBoxFSMHistory.TabIndex = 3;
            this.checkBoxFSMHistory.Text = "FSM History";
            this.checkBoxFSMHistory.UseVisualStyleBackColor = false;
            // 
            // checkBoxStudentAddress
            // 
            this.checkBoxStudentAddress.Attribute = null;
            this.checkBoxStudentAddress.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxStudentAddress.CausesValidation = false;
            this.checkBoxStudentAddress.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxStudentAddress.Description = "";
            this.checkBoxStudentAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxStudentAddress.Location = new System.Drawing.Point(238, 20);
            this.checkBoxStudentAddress.Name = "checkBoxStudentAddress";
            this.checkBoxStudentAddress.ReadOnly = false;
            this.checkBoxStudentAddress.Size = new System.Drawing.Size(160, 16);
            this.checkBoxStudentAddress.TabIndex = 1;
            this.checkBoxStudentAddress.Text = "Student Address";
            this.checkBoxStudentAddress.UseVisualStyleBackColor = false;
            // 
            // checkBoxSENHistory
            // 
            this.checkBoxSENHistory.Attribute = null;
            this.checkBoxSENHistory.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSENHistory.CausesValidation = false;
            this.checkBoxSENHistory.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxSENHistory.Description = "";
            this.checkBoxSENHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSENHistory.Location = new System.Drawing.Point(10, 50);
            this.checkBoxSENHistory.Name = "checkBoxSENHistory";
            this.checkBoxSENHistory.ReadOnly = false;
            this.checkBoxSENHistory.Size = new System.Drawing.Size(160, 16);
            this.checkBoxSENHistory.TabIndex = 4;
            this.checkBoxSENHistory.Text = "SEN Information";
            this.checkBoxSENHistory.UseVisualStyleBackColor = false;
            // 
            // checkBoxStudentDetails
            // 
            this.checkBoxStudentDetails.Attribute = null;
            this.checkBoxStudentDetails.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxStudentDetails.CausesValidation = false;
            this.checkBoxStudentDetails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxStudentDetails.Description = "";
            this.checkBoxStudentDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxStudentDetails.Location = new System.Drawing.Point(10, 20);
            this.checkBoxStudentDetails.Name = "checkBoxStudentDetails";
            this.checkBoxStudentDetails.ReadOnly = false;
            this.checkBoxStudentDetails.Size = new System.Drawing.Size(160, 16);
            this.checkBoxStudentDetails.TabIndex = 0;
            this.checkBoxStudentDetails.Text = "Student Basic Details";
            this.checkBoxStudentDetails.UseVisualStyleBackColor = false;
            // 
            // checkBoxWelshDetails
            // 
            this.checkBoxWelshDetails.Attribute = null;
            this.checkBoxWelshDetails.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxWelshDetails.CausesValidation = false;
            this.checkBoxWelshDetails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxWelshDetails.Description = "";
            this.checkBoxWelshDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxWelshDetails.Location = new System.Drawing.Point(464, 80);
            this.checkBoxWelshDetails.Name = "checkBoxWelshDetails";
            this.checkBoxWelshDetails.ReadOnly = false;
            this.checkBoxWelshDetails.Size = new System.Drawing.Size(160, 16);
            this.checkBoxWelshDetails.TabIndex = 9;
            this.checkBoxWelshDetails.Text = "NAW Details";
            this.checkBoxWelshDetails.UseVisualStyleBackColor = false;
            this.checkBoxWelshDetails.Visible = false;
            // 
            // labelDataDescriptor
            // 
            this.labelDataDescriptor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelDataDescriptor.BackColor = System.Drawing.Color.Transparent;
            this.labelDataDescriptor.Location = new System.Drawing.Point(12, 125);
            this.labelDataDescriptor.Name = "labelDataDescriptor";
            this.labelDataDescriptor.NoAlign = false;
            this.labelDataDescriptor.NoEdit = false;
            this.labelDataDescriptor.NoUIModify = false;
            this.labelDataDescriptor.OriginalText = "Optional Data Descriptor for a partial CTF - Please enter free text e.g. Update to KS2 assessments for QCDA, which will appear in the DataDescriptor tag within the CTF header.";
            this.labelDataDescriptor.Size = new System.Drawing.Size(297, 55);
            this.labelDataDescriptor.TabIndex = 5;
            this.labelDataDescriptor.Text = "Optional Data Descriptor for a partial CTF - Please enter free text e.g. Update to KS2 assessments for QCDA, which will appear in the DataDescriptor tag within the CTF header.";
            // 
            // textBoxDataDescriptor
            // 
            this.textBoxDataDescriptor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxDataDescriptor.Attribute = null;
            this.textBoxDataDescriptor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxDataDescriptor.CausesValidation = false;
            this.textBoxDataDescriptor.CurrentItem = -1;
            this.textBoxDataDescriptor.Description = "";
            this.textBoxDataDescriptor.Location = new System.Drawing.Point(315, 125);
            this.textBoxDataDescriptor.Multiline = true;
            this.textBoxDataDescriptor.Name = "textBoxDataDescriptor";
            this.textBoxDataDescriptor.ReadOnlyPermanently = false;
            this.textBoxDataDescriptor.Size = new System.Drawing.Size(320, 55);
            this.textBoxDataDescriptor.TabIndex = 12;
            // 
            // groupBoxExceptions
            // 
            this.groupBoxExceptions.AllowShadingWhenParentIsGroupBox = false;
            this.groupBoxExceptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxExceptions.BackColor = System.Drawing.SystemColors.Window;
            this.groupBoxExceptions.BorderColor = System.Drawing.Color.Empty;
            this.groupBoxExceptions.BorderWidth = 1;
            this.groupBoxExceptions.Controls.Add(this.textBoxInvalidStudents);
            this.groupBoxExceptions.Controls.Add(this.textBoxProcessedStudents);
            this.groupBoxExceptions.Controls.Add(this.textBoxExportStudents);
            this.groupBoxExceptions.Controls.Add(this.labelInvalidStudents);
            this.groupBoxExceptions.Controls.Add(this.labelProcessedStudents);
            this.groupBoxExceptions.Controls.Add(this.labelExportStudents);
            this.groupBoxExceptions.Controls.Add(this.maintainedListViewExceptionLog);
            this.groupBoxExceptions.DrawBorder = false;
            this.groupBoxExceptions.GroupBoxStyle = GroupBox.GroupBoxStyleEnum.TitleBar;
            this.groupBoxExceptions.LargeImage = false;
            this.groupBoxExceptions.Location = new System.Drawing.Point(9, 655);
            this.groupBoxExceptions.Name = "groupBoxExceptions";
            this.groupBoxExceptions.NoEdit = false;
            this.groupBoxExceptions.NoUIModify = false;
            this.groupBoxExceptions.OriginalText = "Exception Log";
            this.groupBoxExceptions.PanelColour = System.Drawing.Color.Empty;
            this.groupBoxExceptions.Size = new System.Drawing.Size(685, 240);
            this.groupBoxExceptions.TabIndex = 3;
            this.groupBoxExceptions.TabStop = false;
            this.groupBoxExceptions.Text = "Exception Log";
            this.groupBoxExceptions.TitleImage = ButtonImage.None;
            // 
            // textBoxInvalidStudents
            // 
            this.textBoxInvalidStudents.Attribute = null;
            this.textBoxInvalidStudents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxInvalidStudents.CausesValidation = false;
            this.textBoxInvalidStudents.CurrentItem = -1;
            this.textBoxInvalidStudents.Description = "";
            this.textBoxInvalidStudents.Location = new System.Drawing.Point(591, 24);
            this.textBoxInvalidStudents.Name = "textBoxInvalidStudents";
            this.textBoxInvalidStudents.ReadOnly = true;
            this.textBoxInvalidStudents.ReadOnlyPermanently = true;
            this.textBoxInvalidStudents.Size = new System.Drawing.Size(40, 20);
            this.textBoxInvalidStudents.TabIndex = 5;
            this.textBoxInvalidStudents.TabStop = false;
            this.textBoxInvalidStudents.Text = "";
            this.toolTipCTFExport.SetToolTip(this.textBoxInvalidStudents, "A count of the number of students whose details have not been exported. ");
            // 
            // textBoxProcessedStudents
            // 
            this.textBoxProcessedStudents.Attribute = null;
            this.textBoxProcessedStudents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxProcessedStudents.CausesValidation = false;
            this.textBoxProcessedStudents.CurrentItem = -1;
            this.textBoxProcessedStudents.Description = "";
            this.textBoxProcessedStudents.Location = new System.Drawing.Point(352, 24);
            this.textBoxProcessedStudents.Name = "textBoxProcessedStudents";
            this.textBoxProcessedStudents.ReadOnly = true;
            this.textBoxProcessedStudents.ReadOnlyPermanently = true;
            this.textBoxProcessedStudents.Size = new System.Drawing.Size(40, 20);
            this.textBoxProcessedStudents.TabIndex = 3;
            this.textBoxProcessedStudents.TabStop = false;
            this.textBoxProcessedStudents.Text = "";
            this.toolTipCTFExport.SetToolTip(this.textBoxProcessedStudents, "Count of the original number of students at the start of the CTF export process.");
            // 
            // textBoxExportStudents
            // 
            this.textBoxExportStudents.Attribute = null;
            this.textBoxExportStudents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExportStudents.CausesValidation = false;
            this.textBoxExportStudents.CurrentItem = -1;
            this.textBoxExportStudents.Description = "";
            this.textBoxExportStudents.Location = new System.Drawing.Point(143, 24);
            this.textBoxExportStudents.Name = "textBoxExportStudents";
            this.textBoxExportStudents.ReadOnly = true;
            this.textBoxExportStudents.ReadOnlyPermanently = true;
            this.textBoxExportStudents.Size = new System.Drawing.Size(40, 20);
            this.textBoxExportStudents.TabIndex = 1;
            this.textBoxExportStudents.TabStop = false;
            this.textBoxExportStudents.Text = "";
            this.toolTipCTFExport.SetToolTip(this.textBoxExportStudents, "The count of the number of students in current CTF export file.");
            // 
            // labelInvalidStudents
            // 
            this.labelInvalidStudents.BackColor = System.Drawing.Color.Transparent;
            this.labelInvalidStudents.Location = new System.Drawing.Point(408, 24);
            this.labelInvalidStudents.Name = "labelInvalidStudents";
            this.labelInvalidStudents.NoAlign = false;
            this.labelInvalidStudents.NoEdit = false;
            this.labelInvalidStudents.NoUIModify = false;
            this.labelInvalidStudents.OriginalText = "Number of students not exported:";
            this.labelInvalidStudents.Size = new System.Drawing.Size(176, 16);
            this.labelInvalidStudents.TabIndex = 4;
            this.labelInvalidStudents.Text = "Number of students not exported:";
            // 
            // labelProcessedStudents
            // 
            this.labelProcessedStudents.BackColor = System.Drawing.Color.Transparent;
            this.labelProcessedStudents.Location = new System.Drawing.Point(191, 24);
            this.labelProcessedStudents.Name = "labelProcessedStudents";
            this.labelProcessedStudents.NoAlign = false;
            this.labelProcessedStudents.NoEdit = false;
            this.labelProcessedStudents.NoUIModify = false;
            this.labelProcessedStudents.OriginalText = "Number of students processed:";
            this.labelProcessedStudents.Size = new System.Drawing.Size(168, 16);
            this.labelProcessedStudents.TabIndex = 2;
            this.labelProcessedStudents.Text = "Number of students processed:";
            // 
            // labelExportStudents
            // 
            this.labelExportStudents.BackColor = System.Drawing.Color.Transparent;
            this.labelExportStudents.Location = new System.Drawing.Point(11, 24);
            this.labelExportStudents.Name = "labelExportStudents";
            this.labelExportStudents.NoAlign = false;
            this.labelExportStudents.NoEdit = false;
            this.labelExportStudents.NoUIModify = false;
            this.labelExportStudents.OriginalText = "Number of students in file:";
            this.labelExportStudents.Size = new System.Drawing.Size(136, 16);
            this.labelExportStudents.TabIndex = 0;
            this.labelExportStudents.Text = "Number of students in file:";
            // 
            // maintainedListViewExceptionLog
            // 
            this.maintainedListViewExceptionLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.maintainedListViewExceptionLog.Attribute = null;
            this.maintainedListViewExceptionLog.AutoResetToolBarWidth = true;
            this.maintainedListViewExceptionLog.BackColor = System.Drawing.Color.Transparent;
            this.maintainedListViewExceptionLog.CausesValidation = false;
            this.maintainedListViewExceptionLog.Description = "";
            this.maintainedListViewExceptionLog.InfomationDomain = InformationDomainEnum.None;
            this.maintainedListViewExceptionLog.Location = new System.Drawing.Point(11, 48);
            this.maintainedListViewExceptionLog.Name = "maintainedListViewExceptionLog";
            this.maintainedListViewExceptionLog.Size = new System.Drawing.Size(619, 184);
            this.maintainedListViewExceptionLog.TabIndex = 6;
            this.maintainedListViewExceptionLog.TabStop = false;
            this.toolTipCTFExport.SetToolTip(this.maintainedListViewExceptionLog, "Details of the students not exported and the CTF export error description.");
            this.maintainedListViewExceptionLog.ToolBarButtonClicked += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.maintainedListViewExceptionLog_ToolBarButtonClicked);
            // 
            // imageListStandard
            // 
            this.imageListStandard.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListStandard.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStandard.ImageStream")));
            this.imageListStandard.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStandard.Images.SetKeyName(0, "");
            this.imageListStandard.Images.SetKeyName(1, "");
            // 
            // checkBoxNIDetails
            // 
            this.checkBoxNIDetails.Attribute = null;
            this.checkBoxNIDetails.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxNIDetails.CausesValidation = false;
            this.checkBoxNIDetails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxNIDetails.Description = "";
            this.checkBoxNIDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxNIDetails.Location = new System.Drawing.Point(237, 40);
            this.checkBoxNIDetails.Name = "checkBoxNIDetails";
            this.checkBoxNIDetails.ReadOnly = false;
            this.checkBoxNIDetails.Size = new System.Drawing.Size(160, 16);
            this.checkBoxNIDetails.TabIndex = 4;
            this.checkBoxNIDetails.Text = "NI Details";
            this.checkBoxNIDetails.Visible = false;
            // 
            // CTFExport
            // 
            this.ForeColor = System.Drawing.Color.FromArgb(33, 93, 198);
            this.Name = "CTFExport";
            this.Size = new System.Drawing.Size(768, 1200);
            this.Load += new System.EventHandler(this.CTFExport_Load);
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpAttendanceCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.groupBoxStudents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEditStudents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExportStudents)).EndInit();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxDataSettings.PerformLayout();
            this.groupBoxDataSettings.ResumeLayout(false);
            this.groupBoxExceptions.ResumeLayout(false);
            this.groupBoxExceptions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region OnLoad method

        /// <summary>
        /// Populates the export cache and creates the processes.
        /// </summary>
        private void CTFExport_Load(object sender, EventArgs e)
        {
            // Nothing is loaded at design time, so hostedProcess stays null there.
            if (this.DesignMode == false)
            {
                // Resets the Initialised flag of SYMETRO.Entities.CTFExportCache before the
                // Processes cache is populated.
                SYMETRO.Entities.CTFExportCache.Initialised = false;
                // Only DatabaseExceptionDuplicateSchool is caught here; any other exception
                // propagates. If the duplicate exception arises before createProcess,
                // hostedProcess stays null and BrowseStudents_Load then takes its closing branch.
                try
                {
                    SYMETRO.Processes.CTFExportCache.Populate();
                    // The region is read before the processes are created and is reused for the
                    // whole lifetime of the control.
                    region = SYMETRO.Processes.CTFExportCache.GetSourceSchoolRegion();
                    createProcess();
                    // The import process is populated only so that its school phase code can be
                    // read during layout.
                    hostedProcessImport.Populate();
                    this.LinkBar.Configure();
                    // checkEffectivDate becomes the attribute's validation delegate. It compares
                    // against the academic year bounds, which the following call loads, so those
                    // bounds exist before any validation runs.
                    hostedProcess.EffectiveDate.ValidationDelegate += new Valid(checkEffectivDate);
                    hostedProcess.GetAcademicYearStartDateAndEndDate();
                }
                catch (DatabaseExceptionDuplicateSchool exception)
                {
                    // The duplicate-school message is prefixed with "Export cannot proceed." and
                    // the control closes itself once the box is dismissed.
                    MessageBox.Show(ERR_MSG_EXPORT + exception.Message, ERR_MSG_CACHE_POP, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close(this);
                }
            }
        }

        /// <summary>
        /// Event fires when form has loaded.
        /// </summary>
        /// <param name="e">
        /// A <see cref="EventArgs"/> that contains event data.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first; the drawing resources below are then prepared for the
            // custom cell painter, and the font is released in Dispose.
            base.OnLoad(e);

            if (this.DesignMode == false)
            {
                this.wingdings16Font = new Font("Wingdings", 16);

                // Left aligned, vertically centred, no wrapping, with an ellipsis where text
                // overflows; used for every ordinary cell drawn by the custom painter.
                this.m_StringFormatMiddleLeft.Alignment = StringAlignment.Near;
                this.m_StringFormatMiddleLeft.FormatFlags = StringFormatFlags.NoWrap;
                this.m_StringFormatMiddleLeft.LineAlignment = StringAlignment.Center;
                this.m_StringFormatMiddleLeft.Trimming = StringTrimming.EllipsisCharacter;
                //
                this.m_stringFormatMiddleCenter.Alignment = StringAlignment.Center;
                // Same settings but horizontally centred; used only for the tick glyph.
                this.m_stringFormatMiddleCenter.FormatFlags = StringFormatFlags.NoWrap;
                this.m_stringFormatMiddleCenter.LineAlignment = StringAlignment.Center;
                this.m_stringFormatMiddleCenter.Trimming = StringTrimming.EllipsisCharacter;
            }
        }
        #endregion

        #region Events

        #region Control Events

        /// <summary>
        /// Main setup once the processes exist: it loads the data, binds the controls, applies the
        /// region layout and wires user-input handling. If hostedProcess is null (design mode or a
        /// failed load), the control closes instead.
        /// </summary>
        private void BrowseStudents_Load(object sender, EventArgs e)
        {
            if (DesignMode == false && hostedProcess != null)
            {
                // Binds the date box to the effective-date attribute with the label text as its
                // caption, then defaults it to today in the current culture's short date format.
                this.textBoxEffectivDate.Initialise(hostedProcess.EffectiveDate, labelEffectivDate.Text);
                this.textBoxEffectivDate.Text = DateTime.Now.ToShortDateString();
                //Populate CTF classes
                if (ctfelectedTypeCode == "CMEL" || ctfelectedTypeCode == "CMEJ")
                {
                    // CME types populate through populateCME with the type code; every other type
                    // uses the plain populate.
                    populateCME(ctfelectedTypeCode);
                }
                else
                {
                    populate();
                }

                // With no export folder configured the user is told and the panel and print button
                // are disabled, but the rest of the setup still runs.
                if (hostedProcess.Setup.ExportPathAttribute.IsNull)
                {
                    MessageBox.Show(errMsgMissingDefaults, errCapMissingDefaults, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    pnlClient.Enabled = false;
                    toolBarButtonPrint.Enabled = false;
                    Cache.StatusMessage(errNotConfigured, UserMessageEventEnum.Error);
                }

                // The link context menu works against the export entity, with no particular source
                // type.
                ContextMenuLink.CurrentEntity = hostedProcess.Export;
                ContextMenuLink.SourceEntityType = ContextMenuLinkSources.NONE;

                // Binding also calls displayStudents, so the grid shows whatever the populate call
                // above loaded.
                bindControlsToAttributes();
                toolBarButtonLinks.Enabled = true;
                HelpFileName = "ctf.chm";
                HelpIndex = 9002;

                // Adds the exception-log columns and hover handlers, and relabels the log's
                // toolbar buttons as Save and Print.
                setupException();
                setToolTip(region);

                // Each region branch moves check boxes into free slots, shows or hides region-only
                // options and rebuilds the tab order as chains of TabIndex + 1.
                switch (region)
                {
                    case WALES:
                        checkBoxWelshDetails.Visible = true;
                        checkBoxAttendance.Location = new Point(680, 50);
                        checkBoxLookedAfter.Location = new Point(10, 80);
                        checkBoxWelshDetails.Location = new Point(238, 80);
                        checkBoxProgrammeOfStudy.Location = new Point(465,80);
                        // For the phase codes PS, NS and MP the external exam results option is
                        // hidden; for any other code it is parked at (680, 80).
                        if (hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "PS" || hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "NS" || hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "MP")
                        {
                            checkBoxExternalExamResults.Visible = false;
                        }
                        else
                        {
                            checkBoxExternalExamResults.Location = new Point(680, 80);
                        }
                        break;
                    // England starts from Contacts at TabIndex 2 and Task Tests at 6, giving
                    // Looked After 3 and School History 7. Without exam results the chain
                    // continues Attendance 8, Programme of Study 9, FSM 10; with them it is
                    // External Exams 8, Attendance 9, Programme of Study 10, FSM 11.
                    case ENGLAND:
                        checkBoxTaskTests.Visible = true;
                        checkBoxFSMHistory.Location = new Point(464, 80);
                        checkBoxLookedAfter.TabIndex = checkBoxContacts.TabIndex + 1;
                        checkBoxSchoolHistory.TabIndex = checkBoxTaskTests.TabIndex + 1;
                        if (hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "PS" || hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "NS" || hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "MP")
                        {
                            checkBoxExternalExamResults.Visible = false;
                            checkBoxAttendance.TabIndex = checkBoxSchoolHistory.TabIndex + 1;
                            checkBoxProgrammeOfStudy.TabIndex = checkBoxAttendance.TabIndex + 1;
                            checkBoxFSMHistory.TabIndex = checkBoxProgrammeOfStudy.TabIndex + 1;
                        }
                        else
                        {
                            // Placed at Looked After's X and School History's Y; with the designer
                            // positions that is (680, 50) in England.
                            checkBoxExternalExamResults.Location = new Point(checkBoxLookedAfter.Location.X, checkBoxSchoolHistory.Location.Y);
                            checkBoxExternalExamResults.TabIndex = checkBoxSchoolHistory.TabIndex + 1;
                            checkBoxAttendance.TabIndex = checkBoxExternalExamResults.TabIndex + 1;
                            checkBoxProgrammeOfStudy.TabIndex = checkBoxAttendance.TabIndex + 1;
                            checkBoxFSMHistory.TabIndex = checkBoxProgrammeOfStudy.TabIndex + 1;
                        }
                        break;
                    // Northern Ireland moves assessments to (464, 80), puts the relabelled KS1
                    // option 15 px below it at (464, 95), hides Programme of Study and hides the
                    // NI details box while ticking it, so its bound attribute is always selected.
                    case N_IRELAND:
                        checkBoxStageAssessments.Location = new Point(464, 80);
                        checkBoxTaskTests.Visible = true;
                        checkBoxTaskTests.Text = "Exclude KS1";
                        checkBoxTaskTests.Location = new Point(checkBoxStageAssessments.Location.X, checkBoxStageAssessments.Location.Y + 15);
                        checkBoxProgrammeOfStudy.Visible = false;
                        checkBoxNIDetails.Visible = false;
                        checkBoxNIDetails.Checked = true;
                        // Here the phase codes compared are "0" and "1". In that case External
                        // Exams keeps its designer TabIndex of 11, so the chain below runs SEN 12
                        // to the descriptor 19; otherwise it runs External Exams 3, SEN 4, Looked
                        // After 5, through to the descriptor at 11.
                        if (hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "0" || hostedProcessImport.SchoolDetailEntity.Phasecode.ToString() == "1")
                        {
                            checkBoxExternalExamResults.Visible = false;
                        }
                        else
                        {
                            checkBoxExternalExamResults.Location = new Point(680, 20);
                            checkBoxExternalExamResults.TabIndex = checkBoxContacts.TabIndex + 1;
                        }
                        checkBoxSENHistory.TabIndex = checkBoxExternalExamResults.TabIndex + 1;
                        // Looked After takes Student Address's X and SEN's Y, which is (238, 50)
                        // with designer positions; the descriptor box below is aligned to that
                        // same X.
                        checkBoxLookedAfter.Location = new Point(checkBoxStudentAddress.Location.X, checkBoxSENHistory.Location.Y);
                        checkBoxLookedAfter.TabIndex = checkBoxSENHistory.TabIndex + 1;
                        checkBoxSchoolHistory.TabIndex = checkBoxLookedAfter.TabIndex + 1;
                        checkBoxAttendance.TabIndex = checkBoxSchoolHistory.TabIndex + 1;
                        checkBoxFSMHistory.Location = new Point(238, 80);
                        checkBoxFSMHistory.TabIndex = checkBoxAttendance.TabIndex + 1;
                        checkBoxStageAssessments.TabIndex = checkBoxFSMHistory.TabIndex + 1;
                        checkBoxTaskTests.TabIndex = checkBoxStageAssessments.TabIndex + 1;
                        textBoxDataDescriptor.TabIndex = checkBoxTaskTests.TabIndex + 1;
                        labelDataDescriptor.Text = "Optional Data Descriptor for a partial CTF";
                        labelDataDescriptor.AutoSize = true;
                        textBoxDataDescriptor.Location = new Point(checkBoxLookedAfter.Location.X, textBoxDataDescriptor.Location.Y);
                        textBoxDataDescriptor.Description = "Please enter free text. E.g. Update to pupil contacts.  This text will appear in the DataDescriptor tag within the CTF header and";
                        break;
                }
                // Every user input reported by the interface manager re-runs the descriptor
                // visibility check.
                InterfaceManager.SetUserInputHandler(new EventHandler(UserInputEvent), true);
                // Initial descriptor check, made after the region layout because it depends on
                // which check boxes are visible.
                setVisibilityForDataDescriptor();
                // Student details has a long tooltip, so it gets a manual hover handler on the
                // group box.
                groupBoxDataSettings.MouseMove += new MouseEventHandler(groupBoxDataSettings_MouseMove);
            }
            else
            {
                // Reached in design mode or when the processes were never created.
                this.Close(this);
            }
        }
        #endregion

        #region Grid Events
        /// <summary>
        /// Cell value changing event .
        /// </summary>
        private void gridViewExportStudents_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs args)
        {
            // Clears the status line, then records the focused row and scroll position so they can
            // be restored after the bulk update below.
            Cache.StatusMessage("", UserMessageEventEnum.OK);
            thisView = gridViewExportStudents;
            int selectedRow = thisView.FocusedRowHandle;
            int topRowIndex = thisView.TopRowIndex;
            thisView.IsRowSelected(0);
            // With nothing selected, the focused row is selected so the destination clearing below
            // covers at least that row.
            if (thisView.GetSelectedRows() == null || thisView.GetSelectedRows().Length <= 0)
            {
                thisView.SelectRow(thisView.FocusedRowHandle);
            }
            int[] selectedRows = thisView.GetSelectedRows();

            // The two destinations are kept mutually exclusive across every selected row. Editing
            // the LA clears the school, and editing the school clears the LA except in Northern
            // Ireland, where both may be kept.
            if (args.Column.Name.Equals("gridColumnDestination LA/Other") || args.Column.Name.Equals("gridColumnDestination School"))
            {
                foreach(int handle in thisView.GetSelectedRows())
                { 
                    System.Data.DataRow dr = thisView.GetDataRow(handle);
                    if (dr != null)
                    {
                        switch (args.Column.Name)
                        {
                            case "gridColumnDestination LA/Other":
                                dr["Destination School"] = DBNull.Value;
                                break;
                            case "gridColumnDestination School":
                                if (region != N_IRELAND)
                                {
                                    dr["Destination LA/Other"] = DBNull.Value;
                                }
                                break;
                        }
                    }
                    
                }
                // Restores the focused row and top row that were saved before the loop, so the
                // grid does not jump.
                thisView.SelectRow(selectedRow);
                thisView.FocusedRowHandle = selectedRow;
                thisView.TopRowIndex = topRowIndex;
            }
            // Passes null arguments; the handler only re-evaluates whether the data descriptor is
            // shown.
            UserInputEvent(sender, null);
        }

        /// <summary>
        /// Draws the cells, showing a tick for the not required column.
        /// </summary>
        private void gridViewExportStudents_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs args)
        {
            // Paints every cell itself and sets Handled, so the grid's default painting never
            // runs, even for rows with no data row, which are left blank.
            DataRow row = gridViewExportStudents.GetDataRow(args.RowHandle);
            // The drawing area is grown by one pixel on each side; bounds (10, 20, 50, 16) become
            // (9, 19, 52, 18).
            Rectangle rectangle = new Rectangle(args.Bounds.X - 1, args.Bounds.Y - 1, args.Bounds.Width + 2, args.Bounds.Height + 2);
            string strValue = args.CellValue.ToString();
            if (row != null)
            {
                // For CMEL the tick column is absolute index 10; for every other type it is index
                // 13. A value of "1" draws the Wingdings tick centred, and any other value leaves
                // the cell empty.
                if (ctfelectedTypeCode == "CMEL" && args.Column.AbsoluteIndex != m_cmlNoRequiredColIndex)
                {
                    args.Graphics.DrawString(strValue, this.Font, SystemBrushes.WindowText, rectangle, m_StringFormatMiddleLeft);
                }
                else if (ctfelectedTypeCode == "CMEL" && args.Column.AbsoluteIndex == m_cmlNoRequiredColIndex)
                {
                    if (strValue.ToLower() == "1")
                    {
                        args.Graphics.DrawString(m_TICK_STRING, wingdings16Font, SystemBrushes.WindowText, rectangle, m_stringFormatMiddleCenter);
                    }
                }
                else if (args.Column.AbsoluteIndex != m_cmjNoRequiredColIndex)
                {
                    args.Graphics.DrawString(strValue, this.Font, SystemBrushes.WindowText, rectangle, m_StringFormatMiddleLeft);
                }
                else if (args.Column.AbsoluteIndex == m_cmjNoRequiredColIndex)
                {
                    if (strValue.ToLower() == "1")
                    {
                        args.Graphics.DrawString(m_TICK_STRING, wingdings16Font, SystemBrushes.WindowText, rectangle, m_stringFormatMiddleCenter);
                    }
                }
            }
            args.Handled = true;
        }

        /// <summary>
        /// Toggles the not required flag of the clicked row.
        /// </summary>
        private void gridViewExportStudents_MouseDown(object sender, MouseEventArgs args)
        {
            // The right button is ignored, so it cannot toggle a flag.
            if (args.Button == MouseButtons.Right)
            {
                return;
            }
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo;
            hitInfo = gridViewExportStudents.CalcHitInfo(new System.Drawing.Point(args.X, args.Y));
            // Only a click inside a data cell counts, not on headers, the indicator or empty
            // space.
            if (hitInfo.InRowCell)
            {
                DevExpress.XtraGrid.Columns.GridColumn gridColumn = hitInfo.Column;
                // Clicking the tick column flips its value between "1" and "0". Any value other
                // than "1", including an empty one, becomes "1". The current value is read from
                // the row's ItemArray at the same position as the column index.
                if (ctfelectedTypeCode == "CMEL")
                {
                    if (gridColumn.AbsoluteIndex == m_cmlNoRequiredColIndex)
                    {
                        object notRequiredValue = gridViewExportStudents.GetDataRow(hitInfo.RowHandle).ItemArray[10];
                        if (notRequiredValue.ToString() == "1")
                        {
                            gridViewExportStudents.SetRowCellValue(hitInfo.RowHandle, gridColumn, "0");
                        }
                        else
                        {
                            gridViewExportStudents.SetRowCellValue(hitInfo.RowHandle, gridColumn, "1");
                        }
                    }
                }
                else
                {
                    if (gridColumn.AbsoluteIndex == m_cmjNoRequiredColIndex)
                    {
                        object notRequiredValue = gridViewExportStudents.GetDataRow(hitInfo.RowHandle).ItemArray[13];
                        if (notRequiredValue.ToString() == "1")
                        {
                            gridViewExportStudents.SetRowCellValue(hitInfo.RowHandle, gridColumn, "0");
                        }
                        else
                        {
                            gridViewExportStudents.SetRowCellValue(hitInfo.RowHandle, gridColumn, "1");
                        }
                    }
                }
            }
        }

        #endregion

        #region Button Events
        /// <summary>
        /// Refresh button events.
        /// </summary>
        private void buttonGetStudents_Click(object sender, EventArgs e)
        {
            // Refresh proceeds only if the effective date lies within the academic year; otherwise
            // checkEffectivDate records the failure text and nothing changes here.
            if (checkEffectivDate())
            {
                // Clears the previous run's exception log and counters before reloading.
                maintainedListViewExceptionLog.Items.Clear();
                textBoxExportStudents.Text = "";
                textBoxInvalidStudents.Text = "";
                textBoxProcessedStudents.Text = "";
                display();
                // Export and the grid are enabled only when at least one student was found.
                if (hostedProcess.Export.Students.Value.Count > 0)
                {
                    buttonRunExport.Enabled = true;
                    gridEditStudents.Enabled = true;
                }
                else
                {
                    buttonRunExport.Enabled = false;
                    gridEditStudents.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Export button event.
        /// </summary>
        private void buttonRunExport_Click(object sender, EventArgs e)
        {
            // The user must confirm first, and the default button is No.
            if (MessageBox.Show(MSGADDRESSTIDYANDMERGE,
                "SYMETRO.Net",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2)
                == DialogResult.No)
            {
                return;
            }
            // A result of 100 from the duplicate check stops the export before any file is
            // written.
            if (hostedProcess.CheckForDuplicateRecords() == 100)
            {
                MessageBox.Show(MSG_FOR_DUPLICATE_RECORDS, "SYMETRO.Net", MessageBoxButtons.OK);
                return;
            }
            Cursor sourceCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            Cache.StatusMessage("", UserMessageEventEnum.OK);
            // A null return is treated as success; any other result leaves the grid enabled and
            // puts hostedProcess.Error.Message on the status line.
            if (hostedProcess.CreateXMLforSYMETRO(region, ctfelectedTypeCode) == null)
            {
                // Lists each exported file on its own line, or "No Files Exported." when the list
                // is empty.
                string strFilesCreated = "";
                foreach (string exportedFile in hostedProcess.ExportedFiles)
                {
                    strFilesCreated = strFilesCreated + exportedFile + "\n";
                }
                if(MessageBox.Show(strFilesCreated == "" ? "No Files Exported." : strFilesCreated, "Export complete.  CTF file(s) created:" , MessageBoxButtons.OK) == DialogResult.OK)
                {
                    // After a CME export the students' CME status is updated for the region and
                    // type.
                    if (ctfelectedTypeCode == "CMEL" || ctfelectedTypeCode == "CMEJ")
                    {
                        hostedProcess.UpdateStudentCMEStatus(region, ctfelectedTypeCode);
                    }
                    // Shows the exceptions, scrolls to them and disables Export and the grid until
                    // the next Refresh.
                    displayExceptions();
                    base.LinkBar.NavigateTo(groupBoxExceptions);
                    Cache.StatusMessage(Cache.UserInterfaceLabel(MESSAGE_COMPLETE), UserMessageEventEnum.OK);
                    buttonRunExport.Enabled = false;
                    gridEditStudents.Enabled = false;
                }
                
            }
            else
            {
                Cache.StatusMessage(hostedProcess.Error.Message, UserMessageEventEnum.Error);
            }
            // The saved cursor is restored on both the success and the error path.
            this.Cursor = sourceCursor;
        }

        /// <summary>
        /// Save/Export button event.
        /// </summary>
        private void maintainedListViewExceptionLog_ToolBarButtonClicked(object sender, ToolBarButtonClickEventArgs e)
        {
            // setupException relabels the Add button as Save and the Edit button as Print.
            if (e.Button == maintainedListViewExceptionLog.toolBarButtonAdd)
            {
                saveExceptions();
            }
            else if (e.Button == maintainedListViewExceptionLog.toolBarButtonEdit)
            {
                printExceptions();
            }
        }

        #endregion

        #region Tab Events

        /// <summary>
        /// Repopulates CTF.
        /// </summary>
        private void pnlClient_Enter(object sender, EventArgs e)
        {
            // When the static CacheUpdated flag is set, the grid is rebound to the current student
            // list and its columns refitted. This method only reads the flag, so the rebind
            // repeats on every entry while the flag stays true.
            if (CacheUpdated)
            {
                Cursor sourceCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                Cache.StatusMessage(MESSAGE_WAIT, UserMessageEventEnum.OK);
                this.gridEditStudents.Attribute = hostedProcess.Export.Students;
                this.setupGrid();

                Cache.StatusMessage("", UserMessageEventEnum.OK);
                this.Cursor = sourceCursor;
            }
            // Also drops a stale exception tooltip if the cursor is no longer over the log.
            hideToolTipForException();
        }

        #endregion

        #region Control events

        #region MouseMove event
        /// <summary>
        /// Handles Listview MouseHoverEvent.
        /// </summary>
        /// <param name="sender">The event raiser</param>
        /// <param name="e">The MouseEventArgs</param>
        private void listViewMaintained_MouseMove(object sender, MouseEventArgs e)
        {
            // The tooltip appears only over the error-description cell, identified by its trimmed
            // text equalling the ErrMessage of the exception stored in the item's Tag. It is shown
            // for 5000 ms, 10 px right of and below the cursor, and only when the item or text
            // differs from what is already showing. Anywhere else, the tooltip is hidden and its
            // Tag cleared.
            if (maintainedListViewExceptionLog.Items.Count > 0)
            {
                ListViewHitTestInfo info = maintainedListViewExceptionLog.listViewMaintained.HitTest(e.Location);
                if (info.Item != null)
                {
                    ListViewItem item = info.Item;
                    ListViewItem.ListViewSubItem subItem = info.SubItem;
                    if (subItem != null)
                    {
                        if (((CTFExportException)item.Tag).ErrMessage.Trim() == subItem.Text.Trim())
                        {
                            if (toolTipCTFExport.Tag == null || indexException != item.Index || toolTipCTFExport.Tag.ToString().Trim() != subItem.Text.Trim())
                            {
                                indexException = info.Item.Index;
                                toolTipCTFExport.Tag = subItem.Text;
                                toolTipCTFExport.Show(subItem.Text, maintainedListViewExceptionLog.listViewMaintained, e.Location.X + 10, e.Location.Y + 10, 5000);
                            }
                            return;
                        }
                    }
                }
            }
            toolTipCTFExport.Hide(maintainedListViewExceptionLog.listViewMaintained);
            toolTipCTFExport.Tag = null;
        }

        ///<summary>
        ///Hides the tool tip on the exception log grid
        ///</summary>
        private void hideToolTipForException()
        {
            // Converts the cursor to group-box coordinates and compares the child under it by
            // name; if that is not the log, the manual tooltip is hidden and its Tag reset.
            Point pt = groupBoxExceptions.PointToClient(Cursor.Position);
            Control childAtPoint = groupBoxExceptions.GetChildAtPoint(pt);
            if (childAtPoint == null || childAtPoint.Name != maintainedListViewExceptionLog.Name)
            {
                toolTipCTFExport.Hide(maintainedListViewExceptionLog.listViewMaintained);
                toolTipCTFExport.Tag = null;

            }
        }

        /// <summary>
        /// Handles group box focus event
        /// </summary>
        /// <param name="sender">The event raiser</param>
        /// <param name="e">EventArgs</param>
        private void groupBoxExceptions_MouseLeave(object sender, EventArgs e)
        {
            //Removes old tooltip if left group box
            hideToolTipForException();
        }

        #endregion
        #endregion

        #endregion

        #region methods

        #region principle

        /// <summary>
        /// Binds controls to attributes.
        /// </summary>
        private void bindControlsToAttributes()
        {
            // Each data-set check box is bound to the matching selection attribute on the export
            // setup, so ticking a box changes what CreateXMLforSYMETRO includes.
            checkBoxStudentDetails.Attribute = hostedProcess.Setup.BasicSelectedAttribute;
            checkBoxLookedAfter.Attribute = hostedProcess.Setup.LookedAfterSelectedAttribute;
            checkBoxStudentAddress.Attribute = hostedProcess.Setup.AddressSelectedAttribute;
            checkBoxSchoolHistory.Attribute = hostedProcess.Setup.SchoolHistorySelectedAttribute;
            checkBoxSENHistory.Attribute = hostedProcess.Setup.SenSelectedAttribute;
            checkBoxContacts.Attribute = hostedProcess.Setup.ContactSelectedAttribute;
            checkBoxAttendance.Attribute = hostedProcess.Setup.AttendanceSelectedAttribute;
            checkBoxWelshDetails.Attribute = hostedProcess.Setup.WelshSelectedAttribute;
            checkBoxStageAssessments.Attribute = hostedProcess.Setup.AssessmentSelectedAttribute;
            checkBoxTaskTests.Attribute = hostedProcess.Setup.KS1TestsSelectedAttribute;
            // Mirrors the assessments checked-changed handler, so the KS1 option starts enabled
            // only when assessments are already selected.
            checkBoxTaskTests.Enabled = hostedProcess.Setup.AssessmentSelected;
            checkBoxExported.Attribute = hostedProcess.Export.ExportedAttribute;
            // The export's enrolment status is set to the "CURRENT" item before the combo is
            // bound, so the combo opens on that value.
            hostedProcess.Export.EnrolmentStatus = CTFExportCache.GetCTFEnrolmentStatuses().ItemByCode("CURRENT");
            comboBoxEnrolStatus.Attribute = hostedProcess.Export.EnrolmentStatusAttribute;

            //Added for N.Ireland
            checkBoxNIDetails.Attribute = hostedProcess.Setup.NISelectedAttribute;
            checkBoxFSMHistory.Attribute = hostedProcess.Setup.FSMHistorySelectedAttribute;
            checkBoxExternalExamResults.Attribute = hostedProcess.Setup.ExternalExamResultsSelectedAttribute;

            //Added for Data Descriptor
            textBoxDataDescriptor.Attribute = hostedProcess.Setup.DataDescriptorAttribute;

            //added for Programme of Study
            checkBoxProgrammeOfStudy.Attribute = hostedProcess.Setup.ProgrammeOfStudySelectedAttribute;

            //Added for effectiv date
            this.textBoxEffectivDate.Attribute = hostedProcess.EffectiveDate;
            //Set gridEditStudents.Editor mode to 'PopulateMode.ListOnly'. Implemented
            //this change because grid editor resets itself to 'PopulateMode.CurrentItem'
            //when "Export CTF" is clicked; This fixes the problem.
            ((GridAttributeEditor2)this.gridEditStudents.Editor).Mode = PopulateMode.ListOnly;
            // Runs after the editor mode is set to ListOnly, so the grid is filled in list mode.
            displayStudents();
        }

        /// <summary>
        /// Populates attributes.
        /// </summary>
        private void populate()
        {
            hostedProcess.Populate();
        }


        /// <summary>
        /// Populates  atrributes for CME.
        /// </summary>
        /// <param name="exportType">CTF Type</param>
        private void populateCME(string exportType)
        {
            hostedProcess.populateCME(exportType);
        }
        /// <summary>
        /// Setup help.
        /// </summary>
        private void setupHelp()
        {
            // The same help file and index are set again in BrowseStudents_Load.
            HelpFileName = "ctf.chm";
            this.HelpIndex = 9002;
        }

        private void createProcess()
        {
            // Called once from CTFExport_Load; each call would replace both processes with new,
            // unpopulated instances.
            hostedProcess = new SYMETRO.Processes.CTFExport();
            hostedProcessImport = new SYMETRO.Processes.CTFImport();

        }

        /// <summary>
        /// Setup grid.
        /// </summary>
        private void setupGrid()
        {
            // Rebinds the cached view to the grid's main view and sizes every column to its
            // content.
            thisView = this.gridEditStudents.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            thisView.BestFitColumns();
        }

        /// <summary>
        /// Setup exception.
        /// </summary>
        private void setupException()
        {
            // The log's toolbar has Save using image 0 and Print using image 1; its Delete button
            // is hidden.
            maintainedListViewExceptionLog.toolBarVertical.ImageList = this.imageListStandard;
            maintainedListViewExceptionLog.NewItemButton.ImageIndex = 0;
            maintainedListViewExceptionLog.EditItemButton.ImageIndex = 1;
            maintainedListViewExceptionLog.DeleteItemButton.Visible = false;
            maintainedListViewExceptionLog.NewItemButton.Text = "Save";
            maintainedListViewExceptionLog.EditItemButton.Text = "Print";

            // Seven columns whose order must match the string array built in displayExceptions:
            // UPN, surname, forename, gender, date of birth, error, file name.
            ColumnHeader columnHeaderUpn = new ColumnHeader();
            ColumnHeader columnHeaderSurname = new ColumnHeader();
            ColumnHeader columnHeaderForename = new ColumnHeader();
            ColumnHeader columnHeaderGender = new ColumnHeader();
            ColumnHeader columnHeaderDob = new ColumnHeader();
            ColumnHeader columnHeaderErrDescr = new ColumnHeader();
            ColumnHeader columnHeaderFileName = new ColumnHeader();

            columnHeaderUpn.Text = Cache.UserInterfaceLabel("UPN");
            columnHeaderSurname.Text = Cache.UserInterfaceLabel("Preferred Surname");
            columnHeaderForename.Text = Cache.UserInterfaceLabel("Preferred Forename");
            columnHeaderGender.Text = Cache.UserInterfaceLabel("Gender");
            columnHeaderDob.Text = Cache.UserInterfaceLabel("Date of Birth");
            columnHeaderErrDescr.Text = Cache.UserInterfaceLabel("Error Description");
            columnHeaderFileName.Text = Cache.UserInterfaceLabel("File Name");

            columnHeaderUpn.Width = 100;
            columnHeaderSurname.Width = 110;
            columnHeaderForename.Width = 110;
            columnHeaderGender.Width = 52;
            columnHeaderDob.Width = 78;
            columnHeaderErrDescr.Width = 200;
            columnHeaderFileName.Width = 200;

            // Existing columns are removed first so the seven are not added twice.
            maintainedListViewExceptionLog.ClearColumns();
            maintainedListViewExceptionLog.AddColumn(columnHeaderUpn);
            maintainedListViewExceptionLog.AddColumn(columnHeaderSurname);
            maintainedListViewExceptionLog.AddColumn(columnHeaderForename);
            maintainedListViewExceptionLog.AddColumn(columnHeaderGender);
            maintainedListViewExceptionLog.AddColumn(columnHeaderDob);
            maintainedListViewExceptionLog.AddColumn(columnHeaderErrDescr);
            maintainedListViewExceptionLog.AddColumn(columnHeaderFileName);

            maintainedListViewExceptionLog.toolBarVertical.Enabled = true;
            // Hover and leave handlers for the exception tooltip are attached here rather than in
            // InitializeComponent.
            maintainedListViewExceptionLog.listViewMaintained.MouseMove += new MouseEventHandler(listViewMaintained_MouseMove);
            groupBoxExceptions.MouseLeave += new EventHandler(groupBoxExceptions_MouseLeave);
        }


        /// <summary>
        /// Refresh the list.
        /// </summary>
        private void display()
        {
            // CME types reload the whole process through populateCME; all other types only fetch
            // students again, keeping the setup as it is.
            Cursor sourceCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            if (ctfelectedTypeCode == "CMEL" || ctfelectedTypeCode == "CMEJ")
            {
                populateCME(ctfelectedTypeCode);
            }
            else
            {
                hostedProcess.GetStudents();
            }
            displayStudents();
                       
            string Description = string.Empty;
            // The status line reflects the count: 0 gives "No matches found", 1 gives "1 match
            // found" and 27 gives "27 matches found".
            switch (hostedProcess.Export.Students.Value.Count)
            {
                case 0:
                    Description = "No matches found";
                    break;
                case 1:
                    Description = "1 match found";
                    break;
                default:
                    Description = hostedProcess.Export.Students.Value.Count.ToString() + " matches found";
                    break;
            }
            Cache.StatusMessage(Description, UserMessageEventEnum.OK);
            Cursor = sourceCursor;
        }

        /// <summary>
        /// Populates data grid view.
        /// </summary>
        private void displayStudents()
        {
            // With no students, header columns are built by hand and the grid is unbound, so the
            // captions still show; otherwise the grid is bound to the student list attribute.
            if (hostedProcess.Export.Students.Value.Count == 0)
            {
                buildDataHeader(hostedProcess.Export.Students.ShowPrevious);
                gridEditStudents.Attribute = null;
                gridEditStudents.DataSource = null;
            }
            else
            {
                gridEditStudents.Attribute = hostedProcess.Export.Students;
            }
            setupGrid();
            
            int headerCount = gridEditStudents.gridViewMain.Columns.Count;

            int columnCount = (gridEditStudents.MainView as DevExpress.XtraGrid.Views.Grid.GridView).Columns.Count;

            DevExpress.XtraGrid.Views.Grid.GridView gridView = gridEditStudents.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            // Column rules apply only to a non-empty, bound list, because the names looked up here
            // exist only in that case.
            if (hostedProcess.Export.Students.Value.Count > 0 && columnCount > 0)
            {
                // The registration group, year group and year taught columns are made both
                // read-only and non-editable.
                gridView.Columns.ColumnByName(COL_REG_GRP).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly; //Ensure column is not editable
                gridView.Columns.ColumnByName(COL_REG_GRP).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable; //Ensure column is not editable
                gridView.Columns.ColumnByName(COL_YEAR_GRP).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly; //Ensure column is not editable
                gridView.Columns.ColumnByName(COL_YEAR_GRP).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable; //Ensure column is not editable
                gridView.Columns.ColumnByName(COL_YEAR_TAUGHT_IN).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.ReadOnly; //Ensure column is not editable
                gridView.Columns.ColumnByName(COL_YEAR_TAUGHT_IN).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable; //Ensure column is not editable
                gridView.BehaviorOptions |= DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.ImmediateUpdateRowPosition;

                // Identity columns and the destination school column cannot be edited in the grid.
                gridView.Columns.ColumnByName(COL_UPN).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable; //Ensure column is not editable
                gridView.Columns.ColumnByName(COL_ULN).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable; //Ensure column is not editable
                gridView.Columns.ColumnByName(COL_SURNAME).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable; //Ensure column is not editable
                gridView.Columns.ColumnByName(COL_FORENAME).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable; //Ensure column is not editable
                gridView.Columns.ColumnByName(COL_DEST_SCHOOL).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable; //Ensure column is not editable
                
                DevExpress.XtraGrid.Columns.GridColumn tmpColumn;
                // When the CML not-required column exists, both not-required columns are given a
                // fixed width.
                tmpColumn = gridView.Columns.ColumnByName(COL_CML_NOT_REQD);
                if (tmpColumn != null)
                {
                    gridView.Columns.ColumnByName(COL_CML_NOT_REQD).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.FixedWidth; //Ensure fixed for CMF    
                    gridView.Columns.ColumnByName(COL_CMJ_NOT_REQD).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.FixedWidth; //Ensure fixed for CMF
                }                
                tmpColumn = gridView.Columns.ColumnByName(COL_PREV_DEST);
                if (tmpColumn != null)
                {
                    gridView.Columns.ColumnByName(COL_PREV_DEST).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable; //Ensure column is not editable
                }
                tmpColumn = gridView.Columns.ColumnByName(COL_DEST_LEA);
                if (tmpColumn != null)
                {
                    gridView.Columns.ColumnByName(COL_DEST_LEA).Options |= DevExpress.XtraGrid.Columns.ColumnOptions.NonEditable; //Ensure column is not editable
                }
                gridView.BehaviorOptions |= DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags.AutoSelectAllInEditor;
                // The ULN column is shown only for the "RULN" type.
                if (ctfelectedTypeCode != "RULN")
                {
                    gridView.Columns.ColumnByName(COL_ULN).VisibleIndex = -1;
                }
                // CMEL-only columns are hidden for other types, but only when the bound data has a
                // Destination column.
                if (ctfelectedTypeCode != "CMEL" && gridView.Columns.ColumnByName(COL_DESTINATION) != null) 
                {
                    gridView.Columns.ColumnByName(COL_CML_NOT_REQD).VisibleIndex = -1;
                    gridView.Columns.ColumnByName(COL_EXPECTED_START_DATE).VisibleIndex = -1;
                    gridView.Columns.ColumnByName(COL_DESTINATION).VisibleIndex = -1; 
                }
                // CMJ-only columns are hidden for other types when the CMJ column is present.
                if (ctfelectedTypeCode != "CMEJ" && gridView.Columns.ColumnByName(COL_CMJ_NOT_REQD) != null)
                {
                    gridView.Columns.ColumnByName(COL_CMJ_NOT_REQD).VisibleIndex = -1;
                    gridView.Columns.ColumnByName(COL_DATE_OF_ADMISSION).VisibleIndex = -1;
                }
                // Both CME types hide all three previous and next destination columns.
                if (ctfelectedTypeCode == "CMEL" || ctfelectedTypeCode == "CMEJ")
                { 
                    gridView.Columns.ColumnByName(COL_PREV_DEST).VisibleIndex = -1;
                    gridView.Columns.ColumnByName(COL_DEST_LEA).VisibleIndex = -1; 
                    gridView.Columns.ColumnByName(COL_DEST_SCHOOL).VisibleIndex = -1; 
                }                
                if (gridView.GetSelectedRows() != null)
                {
                    //Ensures the first student record is not selected, which would lead to export without them.
                    gridView.UnselectRow(0);
                    gridView.MoveFirst();
                }
            }
        }

        /// <summary>
        /// Displayes exceptions.
        /// </summary>
        private void displayExceptions()
        {
            // Rebuilds the exception log from hostedProcess.Exceptions and fills the three count
            // boxes.
            int index = 0;
            //Display Export Students and Processed Students
            int invalidStudents = 0;

            this.maintainedListViewExceptionLog.BeginUpdate();
            this.maintainedListViewExceptionLog.Items.Clear();
            foreach (CTFExportException ctfException in hostedProcess.Exceptions)
            {
                // A date of birth whose short date text is "01/01/1900" is shown blank. The
                // comparison is textual, so it matches only when the current culture formats that
                // date exactly so.
                this.maintainedListViewExceptionLog.Items.Add(
                    new ListViewItem(new string[] {  
                        ctfException.UPN,
                        ctfException.Surname,
                        ctfException.Forename,
                        ctfException.Gender,
                        (ctfException.DOB.ToShortDateString() != "01/01/1900" ? ctfException.DOB.ToShortDateString() : ""),
                        ctfException.ErrMessage,
                        ctfException.FileName
                    })
                );
                // The exception object is kept in the Tag, which the hover handler reads to
                // recognise the error cell.
                this.maintainedListViewExceptionLog.Items[index].Tag = ctfException;
                index++;
            }
            this.maintainedListViewExceptionLog.EndUpdate();
            this.textBoxExportStudents.Text = hostedProcess.StudentsExported.ToString();
            this.textBoxProcessedStudents.Text = hostedProcess.StudentsSelected.ToString();
            // Students not exported equals students selected minus students exported; for example,
            // 30 selected and 27 exported gives 3.
            invalidStudents = hostedProcess.StudentsSelected - hostedProcess.StudentsExported;
            this.textBoxInvalidStudents.Text = invalidStudents.ToString();

            // Save and Print are enabled only when there is at least one exception.
            if (hostedProcess.Exceptions.Count > 0)
            {
                maintainedListViewExceptionLog.EditItemButton.Enabled = true;
                maintainedListViewExceptionLog.NewItemButton.Enabled = true;
            }
            else
            {
                maintainedListViewExceptionLog.EditItemButton.Enabled = false;
                maintainedListViewExceptionLog.NewItemButton.Enabled = false;
            }
        }

        /// <summary>
        /// Set Security Message.
        /// </summary>
        private void setSecurityMessage()
        {
            // Loads a fresh configuration on every call to read its security message.
            SYMETRO.Processes.CTFConfiguration ctfSetup = new SYMETRO.Processes.CTFConfiguration();
            ctfSetup.Populate();
            wrtSecurityMessageHdr = ctfSetup.ConfigurationSettingEntity.SecurityMessage;
        }

        /// <summary>
        /// Save exception.
        /// </summary>
        private void saveExceptions()
        {
            // Writes the exception log to a user-chosen text file as fixed-width columns. Nothing
            // is written if the dialog is cancelled.
            saveFileDialogCTFExport.Title = SAVEDIALOGTITLE;
            saveFileDialogCTFExport.Filter = SAVEFILTER;
            setSecurityMessage();
            if (saveFileDialogCTFExport.ShowDialog() == DialogResult.OK)
            {
                string criteria = EMPTYSTRING;
                int index = 1;
                CTFFileFormat ctfFile = new CTFFileFormat();

                // The header text is assigned only when CreateColumns returns false.
                if (!ctfFile.CreateColumns(7))
                {
                    ctfFile.Header = this.hdrExceptionLog + "\r\n";
                } 

                ctfFile.Footer = "\r\n\r\n";

                // The number
                ctfFile[0].ColumnName2 = "No.";
                // The seven columns are 3, 15, 25, 6, 10, 35 and 20 characters wide, and the name
                // and error columns wrap. Each definition also increments NoOfColumns.
                ctfFile[0].MaxLength = 3;
                ctfFile[0].Length = 3;
                ctfFile[0].Alignment = Column.AlignmentTypeEnum.Right;
                ctfFile[0].DataType = Column.ColumnDataTypeEnum.Character;
                ctfFile.NoOfColumns++;

                // The UPN
                ctfFile[1].ColumnName2 = "UPN";
                ctfFile[1].MaxLength = 15;
                ctfFile[1].Length = 15;
                ctfFile[1].Alignment = Column.AlignmentTypeEnum.Left;
                ctfFile[1].DataType = Column.ColumnDataTypeEnum.Character;
                ctfFile.NoOfColumns++;

                // The name
                ctfFile[2].ColumnName2 = "Name";
                ctfFile[2].MaxLength = 25;
                ctfFile[2].Length = 25;
                ctfFile[2].Alignment = Column.AlignmentTypeEnum.Left;
                ctfFile[2].DataType = Column.ColumnDataTypeEnum.Character;
                ctfFile[2].WrapText = true;
                ctfFile.NoOfColumns++;

                // The gender
                ctfFile[3].ColumnName2 = "Gender";
                ctfFile[3].MaxLength = 6;
                ctfFile[3].Length = 6;
                ctfFile[3].Alignment = Column.AlignmentTypeEnum.Left;
                ctfFile[3].DataType = Column.ColumnDataTypeEnum.Character;
                ctfFile.NoOfColumns++;

                // The DOB
                ctfFile[4].ColumnName2 = "DOB";
                ctfFile[4].MaxLength = 10;
                ctfFile[4].Length = 10;
                ctfFile[4].Alignment = Column.AlignmentTypeEnum.Right;
                ctfFile[4].DataType = Column.ColumnDataTypeEnum.Character;
                ctfFile.NoOfColumns++;

                // Error message
                ctfFile[5].ColumnName2 = "Error Comments";
                ctfFile[5].MaxLength = 35;
                ctfFile[5].Length = 35;
                ctfFile[5].Alignment = Column.AlignmentTypeEnum.Left;
                ctfFile[5].DataType = Column.ColumnDataTypeEnum.Character;
                ctfFile[5].WrapText = true;
                ctfFile.NoOfColumns++;

                // The file name
                ctfFile[6].ColumnName2 = "File Name";
                ctfFile[6].MaxLength = 20;
                ctfFile[6].Length = 20;
                ctfFile[6].Alignment = Column.AlignmentTypeEnum.Left;
                ctfFile[6].DataType = Column.ColumnDataTypeEnum.Character;
                ctfFile.NoOfColumns++;

                // Columns are separated by three spaces.
                ctfFile.DeLimiter = "   ";

                // CreateText overwrites any existing file with the chosen name.
                System.IO.StreamWriter sw = System.IO.File.CreateText(saveFileDialogCTFExport.FileName);
                // The file holds the log title, the security message, a blank line, the header,
                // the column headings, and then one line per exception.
                sw.WriteLine(wrtLineExceptionHdr);
                sw.WriteLine(wrtSecurityMessageHdr);
                sw.WriteLine("");
                sw.WriteLine(ctfFile.Header);
                sw.WriteLine(ctfFile.GetColumnHeaderString());

                index = 1;
                foreach (CTFExportException ctfException in hostedProcess.Exceptions)
                {
                    // Rows are numbered from 1, and the name is written as "Surname, Forename".
                    // Unlike the on-screen list, the date of birth is always written, even the
                    // 1900 placeholder.
                    ctfFile[0].ColValue = index.ToString().Trim();
                    ctfFile[1].ColValue = ctfException.UPN;
                    ctfFile[2].ColValue = ctfException.Surname.ToString().Trim() + ", " + ctfException.Forename.ToString().Trim();
                    ctfFile[3].ColValue = ctfException.Gender.ToString().Trim();
                    ctfFile[4].ColValue = ctfException.DOB.ToShortDateString().Trim();
                    ctfFile[5].ColValue = ctfException.ErrMessage.ToString().Trim();
                    ctfFile[6].ColValue = ctfException.FileName.ToString().Trim();

                    index++;
                    sw.WriteLine(ctfFile.GetColumnString());
                }

                sw.Close();
            }
        }

        /// <summary>
        /// Print exception.
        /// </summary>
        private void printExceptions()
        {
            // Builds the same fixed-width log as saveExceptions, except that the header carries no
            // trailing line break, and writes it to a temporary file for printing.
            string criteria = EMPTYSTRING;
            int index = 1;

            // The security message is reloaded so the printout carries the current configuration
            // text.
            setSecurityMessage();

            CTFFileFormat ctfFile = new CTFFileFormat();

            if (!ctfFile.CreateColumns(7))
            {
                ctfFile.Header = hdrExceptionLog;
            }

            ctfFile.Footer = "\r\n\r\n";

            // The number
            ctfFile[0].ColumnName2 = "No.";
            ctfFile[0].MaxLength = 3;
            ctfFile[0].Length = 3;
            ctfFile[0].Alignment = Column.AlignmentTypeEnum.Right;
            ctfFile[0].DataType = Column.ColumnDataTypeEnum.Character;
            ctfFile.NoOfColumns++;

            // The UPN
            ctfFile[1].ColumnName2 = "UPN";
            ctfFile[1].MaxLength = 15;
            ctfFile[1].Length = 15;
            ctfFile[1].Alignment = Column.AlignmentTypeEnum.Left;
            ctfFile[1].DataType = Column.ColumnDataTypeEnum.Character;
            ctfFile.NoOfColumns++;

            // The name
            ctfFile[2].ColumnName2 = "Name";
            ctfFile[2].MaxLength = 25;
            ctfFile[2].Length = 25;
            ctfFile[2].Alignment = Column.AlignmentTypeEnum.Left;
            ctfFile[2].DataType = Column.ColumnDataTypeEnum.Character;
            ctfFile[2].WrapText = true;
            ctfFile.NoOfColumns++;

            // The gender
            ctfFile[3].ColumnName2 = "Gender";
            ctfFile[3].MaxLength = 6;
            ctfFile[3].Length = 6;
            ctfFile[3].Alignment = Column.AlignmentTypeEnum.Left;
            ctfFile[3].DataType = Column.ColumnDataTypeEnum.Character;
            ctfFile.NoOfColumns++;

            // The DOB
            ctfFile[4].ColumnName2 = "DOB";
            ctfFile[4].MaxLength = 10;
            ctfFile[4].Length = 10;
            ctfFile[4].Alignment = Column.AlignmentTypeEnum.Right;
            ctfFile[4].DataType = Column.ColumnDataTypeEnum.Character;
            ctfFile.NoOfColumns++;

            // Error message
            ctfFile[5].ColumnName2 = "Error Comments";
            ctfFile[5].MaxLength = 35;
            ctfFile[5].Length = 35;
            ctfFile[5].Alignment = Column.AlignmentTypeEnum.Left;
            ctfFile[5].DataType = Column.ColumnDataTypeEnum.Character;
            ctfFile[5].WrapText = true;
            ctfFile.NoOfColumns++;

            // The file name
            ctfFile[6].ColumnName2 = "File Name";
            ctfFile[6].MaxLength = 20;
            ctfFile[6].Length = 20;
            ctfFile[6].Alignment = Column.AlignmentTypeEnum.Left;
            ctfFile[6].DataType = Column.ColumnDataTypeEnum.Character;
            ctfFile.NoOfColumns++;

            ctfFile.DeLimiter = "   ";


            StreamWriter sw;
            //create the temporary text file
            string temp = System.IO.Path.GetTempFileName();
            
            //use StreamWriter to write to the file
            sw = System.IO.File.CreateText(temp);

            // Same line order as the saved file: title, security message, blank line, header,
            // column headings, then one numbered line per exception.
            sw.WriteLine(wrtLineExceptionHdr);
            sw.WriteLine(wrtSecurityMessageHdr);
            sw.WriteLine("");
            sw.WriteLine(ctfFile.Header);
            sw.WriteLine(ctfFile.GetColumnHeaderString());

            index = 1;
            foreach (CTFExportException ctfException in hostedProcess.Exceptions)
            {
                ctfFile[0].ColValue = index.ToString().Trim();
                ctfFile[1].ColValue = ctfException.UPN;
                ctfFile[2].ColValue = ctfException.Surname.ToString().Trim() + ", " + ctfException.Forename.ToString().Trim();
                ctfFile[3].ColValue = ctfException.Gender.ToString().Trim();
                ctfFile[4].ColValue = ctfException.DOB.ToShortDateString().Trim();
                ctfFile[5].ColValue = ctfException.ErrMessage.ToString().Trim();
                ctfFile[6].ColValue = ctfException.FileName.ToString().Trim();

                index++;
                sw.WriteLine(ctfFile.GetColumnString());
            }
            sw.Close();

            // A new print document reads the temporary file and prints it in landscape.
            printDialogCTFException = new SYMETRO.Processes.CTFPrintDocument();
            printDialogCTFException.Filename = temp;

            // A print failure shows an error and then clears the status line. The temporary file
            // is deleted afterwards whether or not printing succeeded.
            try
            {
                printDialogCTFException.PrintingDocument(SYMETRO.Processes.CTFPrintDocument.PrintOrientationEnum.Landscape);
            }
            catch (Exception exception)
            {
                Cache.StatusMessage(MSGUNABLETOPRINT + exception.Message, UserMessageEventEnum.Error);
                MessageBox.Show(MSGUNABLETOPRINT, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cache.StatusMessage("", UserMessageEventEnum.OK);
            }  
            //now delete the file...
            System.IO.File.Delete(temp);
           
        }

        /// <summary>
        /// Setup tooltip.
        /// </summary>
        private void setToolTip(string region)
        {
            // Tooltip contents depend on the region. A region matching none of the three codes
            // gets only the tooltips shared by all regions.
            if (region == N_IRELAND)
            {
                toolTipCTFExport.SetToolTip(checkBoxAttendance, "Includes the following:\n\r  Year Data\r\n      Year\r\n      ELB\r\n      Establishment Number\r\n      School Name\r\n      Sessions Possible\r\n      Sessions Attended\r\n      Sessions Unauthorised\r\n      Sessions Authorised  ");
                toolTipCTFExport.SetToolTip(checkBoxTaskTests, "Additional assessment option to exclude\r\nKey Stage 1");

                toolTipCTFExport.SetToolTip(checkBoxStageAssessments, "Includes the following:\r\n  Key Stage Information\r\n   Stage Description\r\n   Stage Assessment\r\n   Aspect Code\r\n   Aspect Name\r\n   Result Grade\r\n   Result Date");
                toolTipCTFExport.SetToolTip(checkBoxLookedAfter, "Includes the following:\r\n  In Care\r\n  Care Authority\r\n  Living Arrangement");
                toolTipCTFExport.SetToolTip(checkBoxExternalExamResults, "Includes the following:\r\n  QAN\r\n  Subject\r\n  Level\r\n  Board\r\n  DENInumber\r\n  SchoolName\r\n  ResultDate\r\n  ResultGrade");
            }
            else if (region == ENGLAND || region == WALES)
            {
                toolTipCTFExport.SetToolTip(checkBoxAttendance, "Includes the following:\n\r  Year Data\r\n      Year\r\n      LEA\r\n      Establishment Number\r\n      School Name\r\n      Sessions Possible\r\n      Sessions Authorised\r\n      Sessions Attended\r\n      Sessions Unauthorised");
                toolTipCTFExport.SetToolTip(checkBoxLookedAfter, "Includes the following:\r\n  In Care\r\n  Care Authority");
                toolTipCTFExport.SetToolTip(checkBoxStageAssessments, "Includes the following:\r\n  Key Stage Information\r\n      Stage Description\r\n         Stage Assessment\r\n         Locale\r\n         Year\r\n         KS Subject\r\n         Method\r\n         Component\r\n         Result Status\r\n         Result Qualifier\r\n         Result\r\n         Result Date");
                toolTipCTFExport.SetToolTip(checkBoxProgrammeOfStudy, "Includes the following:\r\n  Supplier\r\n  Result Date\r\n  Grade");
                toolTipCTFExport.SetToolTip(checkBoxExternalExamResults, "Includes the following:\r\n  SuppID\r\n  Board\r\n  Level\r\n  Subject\r\n  ResultType\r\n  Gradeset\r\n  AspectName\r\n  LEA\r\n  Estab\r\n  Month\r\n  Year\r\n  Result");
            }
            // Contacts, address, SEN, Welsh, NI and FSM tooltips are the same for every region.
            toolTipCTFExport.SetToolTip(checkBoxContacts, "Includes the following:\r\n  Order\r\n  Title\r\n  Surname\r\n  Forename\r\n  Middle names\r\n  Gender\r\n  Relationship\r\n  Address\r\n  Phones\r\n  Email");
            toolTipCTFExport.SetToolTip(checkBoxStudentAddress, "Includes the following:\r\n  BS7666 Address Information\r\n      SAON\r\n      PAON\r\n      Street\r\n      Locality\r\n      Town\r\n      County\r\n      PostCode\r\n      Country\r\n");
            if (region == N_IRELAND)
            {
                toolTipCTFExport.SetToolTip(checkBoxSchoolHistory, "Includes the following:\r\n  School Information\r\n      ELB Number\r\n      Establishment Number\r\n      School name\r\n      Entry Date\r\n      Leaving Date\r\n      Leaving Reason\r\n      Last School\r\n      School Phase\r\n      School Governance");
            }
            else if (region == ENGLAND || region == WALES)
            {
                toolTipCTFExport.SetToolTip(checkBoxSchoolHistory, "Includes the following:\r\n  School Information\r\n      LEA Number\r\n      Establishment Number\r\n      School name\r\n      Entry Date\r\n      Leaving Date\r\n      Leaving Reason\r\n      Last School");
            }
            toolTipCTFExport.SetToolTip(checkBoxSENHistory, "Includes the following:\r\n  SEN History\r\n      SEN Basic Details - (Start Date and SEN Provision)\r\n      SEN Needs (SEN Type Rank, SEN Type)");
            if (region == N_IRELAND)
            {
                toolTipCTFExport.SetToolTip(checkBoxStudentDetails, "Includes the following:\r\n  UPN\r\n  Unique Learner Number\r\n  Preferred Surname\r\n  Former Surname\r\n  Preferred Forename\r\n  Middle Names\r\n  National Curriculum Year\r\n  Ethnicity\r\n  Languages Information (Language Type and Languages)\r\n  Medical Flag\r\n  Phones\r\n  Email");
            }
            else if (region == ENGLAND || region == WALES)
            {
                // England adds a Disabilities line to the student details list, and Wales does
                // not.
                toolTipCTFExport.SetToolTip(checkBoxStudentDetails, "Includes the following:\r\n  UPN\r\n  Unique Learner Number\r\n  Former UPN\r\n  Preferred Surname\r\n  Former Surname\r\n  Preferred Forename\r\n  Middle Names\r\n  National Curriculum Year\r\n  Ethnicity\r\n  Ethnicity Source\r\n  Languages Information (Language Type and Languages)\r\n  Medical Flag\r\n"
                    + (region == ENGLAND ? "  Disabilities\r\n" : "")
                    + "  Enrolment Status\r\n  Phones\r\n  Email");
            }
            toolTipCTFExport.SetToolTip(checkBoxWelshDetails, "Includes the following:\r\n  Speak Welsh\r\n  National Identity\r\n  SEN Curriculum and Teaching Methods\r\n  SEN Grouping and Support\r\n  SEN Specialised Resources\r\n  SEN Advice and Assessment");
            toolTipCTFExport.SetToolTip(checkBoxNIDetails, "Includes the following:\r\n  UCI");
            toolTipCTFExport.SetToolTip(checkBoxFSMHistory, "Includes the following:\r\n  FSM Review Date\r\n  FSM Start Date\r\n  FSM End Date");
        }

        /// <summary>
        /// Enables the KS1 option only while assessments are ticked. Unticking assessments also
        /// clears a ticked KS1 option and its bound attribute directly.
        /// </summary>
        private void checkBoxStageAssessments_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox CheckBoxSender = (CheckBox)sender;
            checkBoxTaskTests.Enabled = CheckBoxSender.Checked ? true : false;
            if (CheckBoxSender.Checked == false && checkBoxTaskTests.Checked)
            {
                checkBoxTaskTests.Checked = false;
                hostedProcess.Setup.KS1TestsSelectedAttribute.Value = false;
            }
        }

        /// <summary>
        /// Appends a grid column named "gridColumn" plus the field name, placed after the existing
        /// columns. Read-only columns are fixed width, use the "ReadOnly" style and cannot be
        /// sorted; editable ones are sortable. The move flag adds CanMoved, and hideColumn gives it
        /// VisibleIndex -1.
        /// </summary>
        private void addColumnToGrid(string columnCaption, string fieldName, bool readOnly, bool allowMove, bool hideColumn, int minWidth, int width)
        {
            DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn.Caption = columnCaption;
            gridColumn.Name = "gridColumn" + fieldName;
            gridColumn.FieldName = fieldName;
            gridColumn.VisibleIndex = gridViewExportStudents.Columns.Count;
            gridColumn.Width = width;
            gridColumn.MinWidth = minWidth;
            if (readOnly)
            {
                gridColumn.Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.FixedWidth;
                gridColumn.StyleName = "ReadOnly";
            }
            else
            {
                gridColumn.Options = DevExpress.XtraGrid.Columns.ColumnOptions.CanFocused | DevExpress.XtraGrid.Columns.ColumnOptions.CanSorted;
            }
            if (allowMove)
            {
                gridColumn.Options |= DevExpress.XtraGrid.Columns.ColumnOptions.CanMoved;
            }
            if (hideColumn)
            {
                gridColumn.VisibleIndex = -1;
            }

            this.gridViewExportStudents.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            gridColumn});
        }
        /// <summary>
        /// Adds or replaces four styles on the grid: Editable, EditedCell (red text on the window
        /// colour), FocusedRow (system highlight colours) and ReadOnly (the configured read-only
        /// colours).
        /// </summary>
        private void addColumnStyles(Grid2 grid)
        {
            grid.Styles.AddReplace("Editable", new DevExpress.Utils.ViewStyle("Editable", "", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", (DevExpress.Utils.StyleOptions.StyleEnabled
                | DevExpress.Utils.StyleOptions.UseBackColor
                | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis
                | DevExpress.Utils.StyleOptions.UseDrawFocusRectangle
                | DevExpress.Utils.StyleOptions.UseFont
                | DevExpress.Utils.StyleOptions.UseForeColor
                | DevExpress.Utils.StyleOptions.UseHorzAlignment
                | DevExpress.Utils.StyleOptions.UseImage
                | DevExpress.Utils.StyleOptions.UseVertAlignment
                | DevExpress.Utils.StyleOptions.UseWordWrap), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Empty, System.Drawing.Color.Empty));
            grid.Styles.AddReplace("EditedCell", new DevExpress.Utils.ViewStyle("EditedCell", "", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", (DevExpress.Utils.StyleOptions.StyleEnabled
                | DevExpress.Utils.StyleOptions.UseBackColor
                | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis
                | DevExpress.Utils.StyleOptions.UseDrawFocusRectangle
                | DevExpress.Utils.StyleOptions.UseFont
                | DevExpress.Utils.StyleOptions.UseForeColor
                | DevExpress.Utils.StyleOptions.UseHorzAlignment
                | DevExpress.Utils.StyleOptions.UseImage
                | DevExpress.Utils.StyleOptions.UseVertAlignment
                | DevExpress.Utils.StyleOptions.UseWordWrap), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.SystemColors.Window, System.Drawing.Color.Red));
            grid.Styles.AddReplace("FocusedRow", new DevExpress.Utils.ViewStyle("FocusedRow", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.None, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Highlight, System.Drawing.SystemColors.HighlightText));
            grid.Styles.AddReplace("ReadOnly", new DevExpress.Utils.ViewStyle("ReadOnly", "", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", (DevExpress.Utils.StyleOptions.StyleEnabled
                | DevExpress.Utils.StyleOptions.UseBackColor
                | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis
                | DevExpress.Utils.StyleOptions.UseDrawFocusRectangle
                | DevExpress.Utils.StyleOptions.UseFont
                | DevExpress.Utils.StyleOptions.UseForeColor
                | DevExpress.Utils.StyleOptions.UseHorzAlignment
                | DevExpress.Utils.StyleOptions.UseImage
                | DevExpress.Utils.StyleOptions.UseVertAlignment
                | DevExpress.Utils.StyleOptions.UseWordWrap), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, UserInterfaceConfiguration.ReadOnlyBackgroundColour, UserInterfaceConfiguration.EditableControlForeColour));
        }


        /// <summary>
        /// Builds the grid header columns for an empty student list.
        /// </summary>
        private void buildDataHeader(bool toShowPrevious)
        {

            // Rebuilds the empty-list header. Six base columns come first, with UPN hidden, then
            // CML, CMJ or previous-destination columns depending on the type; every column is
            // read-only.
            addColumnStyles(this.gridEditStudents);

            this.gridViewExportStudents.Columns.Clear();
            addColumnToGrid("UPN", "Upn", true, false, true, 0, 25);
            addColumnToGrid("Surname", "Surname", true, false, false, 50, 50);
            addColumnToGrid("Forename", "Forename", true, false, false, 50, 50);
            addColumnToGrid("Reg Group", "RegGroup", true, false, false, 30, 30);
            addColumnToGrid("Year Group", "YearGroup", true, false, false, 30, 30);
            addColumnToGrid("Year Taught", "YearTaught", true, false, false, 30, 30);
            if (ctfelectedTypeCode == "CMEL")
            {
                //Transfer
                addColumnToGrid("CML Not Reqd", "CMLNotReqd", true, false, false, 80, 80);
                addColumnToGrid("Destination", "Destination", true, false, false, 80, 80);
                addColumnToGrid("Expected Start Date", "ExpectedStartDate", true, false, false, 80, 80);
            }
            else if (ctfelectedTypeCode == "CMEJ")
            {
                //Joining
                addColumnToGrid("CMJ Not Reqd", "CMJNotReqd", true, false, false, 80, 80);
                addColumnToGrid("Date Of Admission", "DateOfAdmission", true, false, false, 80, 80);
            }
            else if (toShowPrevious == true)
            {
                //Update Previous year
                addColumnToGrid("Previous Destination", "PreviousDestination", true, false, false, 80, 80);
                addColumnToGrid("Destination LA/Other", "LEA", true, false, false, 80, 80);
                addColumnToGrid("Destination School", "School", true, false, false, 80, 80);
            }
         }

        /// <summary>
        /// Inclusive at both ends: a date equal to the academic year start or end passes. On
        /// failure it sets the attribute's failure text and returns false. It serves both as the
        /// validation delegate and as the Refresh guard.
        /// </summary>
        private bool checkEffectivDate()
        {
            //Checks out of academic year
            if (hostedProcess.EffectiveDate.Value.CompareTo(hostedProcess.AcademicYearStartDate) >= 0 && hostedProcess.EffectiveDate.Value.CompareTo(hostedProcess.AcademicYearEndDate) <= 0)
            {
                return true;
            }
            hostedProcess.EffectiveDate.ValidationFailureDescription = m_ErrMsgEffectivDateOutofRange;
            return false;
        }

        /// <summary>
        /// The descriptor is shown when any visible check box in the data box, other than the KS1
        /// option, is unchecked, meaning a partial CTF. When the whole box is hidden for non-GEN
        /// types, every child reads as not visible, so the descriptor is hidden.
        /// </summary>
        private void setVisibilityForDataDescriptor()
        {
            foreach (Control c in groupBoxDataSettings.Controls)
            {
                if ((c is CheckBox) && c != checkBoxTaskTests && c.Visible == true && ((CheckBox)c).Checked == false)
                {
                    showHideDataDescriptorControls(true);
                    return;
                }
            }
            showHideDataDescriptorControls(false);
        }

        /// <summary>
        /// Acts only when the requested state differs from the descriptor's current visibility,
        /// shifting every control in the box. Hiding moves them down and showing moves them up by
        /// 25 px, plus 15 px more for those below the first row and those below the KS1 option. A
        /// first-row control at Y = 20 just gains 25 to reach 45. The thresholds read positions of
        /// controls that move in the same loop, so the outcome depends on the order of the Controls
        /// collection.
        /// </summary>
        private void showHideDataDescriptorControls(bool showHide)
        {
            foreach (Control c in groupBoxDataSettings.Controls)
            {
                if (showHide == false && textBoxDataDescriptor.Visible == true)
                {
                    //move the controls down
                    if (c.Location.Y > checkBoxStudentDetails.Location.Y + checkBoxStudentDetails.Height)
                    {
                        c.Location = new Point(c.Location.X, c.Location.Y + 15);
                    }
                    c.Location = new Point(c.Location.X, c.Location.Y + 25);
                    if (c.Location.Y > checkBoxTaskTests.Location.Y + checkBoxTaskTests.Height)
                    {
                        c.Location = new Point(c.Location.X, c.Location.Y + 15);
                    }
                }
                else if (showHide && (textBoxDataDescriptor.Visible == false))
                {
                    //move the controls up
                    if (c.Location.Y > checkBoxStudentDetails.Location.Y + checkBoxStudentDetails.Height)
                    {
                        c.Location = new Point(c.Location.X, c.Location.Y - 15);
                    }
                    c.Location = new Point(c.Location.X, c.Location.Y - 25);
                    if (c.Location.Y > checkBoxTaskTests.Location.Y + checkBoxStageAssessments.Height)
                    {
                        c.Location = new Point(c.Location.X, c.Location.Y - 15);
                    }
                }
            }
            // Visibility is changed only after the moves, because the guards above test the old
            // visibility.
            textBoxDataDescriptor.Visible = showHide;
            labelDataDescriptor.Visible = showHide;
        }

        /// <summary>
        /// Called by the interface manager on any user input and by the cell-changing handler; it
        /// only refreshes the descriptor's visibility.
        /// </summary>
        protected void UserInputEvent(object sender, System.EventArgs args)
        {
            setVisibilityForDataDescriptor();
        }
        /// <summary>
        /// Shows the student-details tooltip manually for 5000 ms while the cursor is over that
        /// check box, once per entry, using the tooltip Tag as the "already shown" marker. Leaving
        /// the box hides it and clears the Tag, which the exception-log tooltip also uses.
        /// </summary>
        private void groupBoxDataSettings_MouseMove(object sender, MouseEventArgs e)
        {
            Point pt = groupBoxDataSettings.PointToClient(Cursor.Position);
            Control childAtPoint = groupBoxDataSettings.GetChildAtPoint(pt);
            string text = toolTipCTFExport.GetToolTip(checkBoxStudentDetails);
            if (childAtPoint != null && childAtPoint == checkBoxStudentDetails)
            {
                if (toolTipCTFExport.Tag == null)
                {
                    toolTipCTFExport.Show(text, groupBoxDataSettings, e.Location.X + 10, e.Location.Y + 10, 5000);
                    toolTipCTFExport.Tag = text;
                }
            }
            else
            {
                if (toolTipCTFExport.Tag != null)
                {
                    toolTipCTFExport.Hide(groupBoxDataSettings);
                    toolTipCTFExport.Tag = null;
                }
            }
        }
        #endregion

        #endregion
    }

}
